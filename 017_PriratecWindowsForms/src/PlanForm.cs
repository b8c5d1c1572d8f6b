/*
 * Borderless, topmost window with two grouped progress bars that the caller drives directly
 * through the public fields. The cancel button only raises a flag that the caller reads through
 * Cancel; the form never closes itself. Hiding one group halves the window height and docks the
 * other to fill it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class PlanForm : CForm
    {
        private CPanel panel1;
        public CGroupBox Group1;
        public CGroupBox Group2;
        public CProgressBar ProgressBar1;
        public CProgressBar ProgressBar2;
        public CButtonXP btnCancel;
        private bool _cancel;

        public PlanForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanForm));
            this.panel1 = new CPanel();
            this.Group2 = new CGroupBox();
            this.ProgressBar2 = new CProgressBar();
            this.Group1 = new CGroupBox();
            this.ProgressBar1 = new CProgressBar();
            this.btnCancel = new CButtonXP();
            this.panel1.SuspendLayout();
            this.Group2.SuspendLayout();
            this.Group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.Group2);
            this.panel1.Controls.Add(this.Group1);
            this.panel1.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // Group2
            // 
            this.Group2.Controls.Add(this.ProgressBar2);
            resources.ApplyResources(this.Group2, "Group2");
            this.Group2.Name = "Group2";
            this.Group2.TabStop = false;
            this.Group2.VisibleChanged += new System.EventHandler(this.Group2_VisibleChanged);
            // 
            // ProgressBar2
            // 
            resources.ApplyResources(this.ProgressBar2, "ProgressBar2");
            this.ProgressBar2.Name = "ProgressBar2";
            // 
            // Group1
            // 
            this.Group1.Controls.Add(this.ProgressBar1);
            resources.ApplyResources(this.Group1, "Group1");
            this.Group1.Name = "Group1";
            this.Group1.TabStop = false;
            this.Group1.VisibleChanged += new System.EventHandler(this.Group1_VisibleChanged);
            // 
            // ProgressBar1
            // 
            resources.ApplyResources(this.ProgressBar1, "ProgressBar1");
            this.ProgressBar1.Name = "ProgressBar1";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PlanForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PlanForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            this.Group2.ResumeLayout(false);
            this.Group1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void Group1_VisibleChanged(object sender, EventArgs e)
        {

            // Halves the height each time the group is hidden, e.g. 200 becomes 100. Showing the
            // group again does not restore it.
            if (!this.Group1.Visible && this.Visible)
            {
                this.Height = this.Height / 2;
                this.Group2.Dock = DockStyle.Fill;
            }
        }

        private void Group2_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Group2.Visible && this.Visible)
            {
                this.Height = this.Height / 2;
                this.Group1.Dock = DockStyle.Fill;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The flag never resets, so Cancel stays true for the rest of the form's life.
            _cancel = true;
        }

        public bool Cancel
        {
            get
            {
                return _cancel;
            }
        }
    }
}
