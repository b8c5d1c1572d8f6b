/*
 * A borderless popup that shows read-only, multi-line Content text inside a group box whose
 * caption is Title, with one close button below it. Pressing Escape at run time clicks that
 * button, which sets DialogResult to Cancel; a form shown with ShowDialog closes when this
 * happens. StartPosition is Manual, so the caller has to set Location before showing it.
 */
namespace Priratec.Design.UI
{
    using Priratec.Design.ResourceMng;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class HelperForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel panel2;
        private System.Windows.Forms.TextBox txtContent;
        private GroupBox gcTitle;
        private FlatButton btnCancel;

        public string Content
        {
            get
            {
                return this.txtContent.Text;
            }
            set
            {
                this.txtContent.Text = value;
            }
        }

        public string Title
        {
            get
            {
                return this.gcTitle.Text;
            }
            set
            {
                this.gcTitle.Text = value;
            }
        }

        public HelperForm()
        {
            this.InitializeComponent();
            // The localized caption must be set after InitializeComponent, because it replaces the
            // designer's fixed button text.
            this.btnCancel.Text = CResourceManager.GetValue("HELPERFORM.ESC");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel2 is docked to the bottom at 30 px high and panel1 fills the rest, with the text
        /// box filling the group box inside it.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.gcTitle = new GroupBox();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.panel2 = new Panel();
            this.btnCancel = new FlatButton();
            this.panel1.SuspendLayout();
            this.gcTitle.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.gcTitle);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(350, 0xcb);
            this.panel1.TabIndex = 0;
            this.gcTitle.Controls.Add(this.txtContent);
            this.gcTitle.Dock = DockStyle.Fill;
            this.gcTitle.Location = new Point(0, 0);
            this.gcTitle.Name = "gcTitle";
            this.gcTitle.Size = new Size(0x15c, 0xc9);
            this.gcTitle.TabIndex = 1;
            this.gcTitle.TabStop = false;
            this.txtContent.BorderStyle = BorderStyle.FixedSingle;
            this.txtContent.Dock = DockStyle.Fill;
            this.txtContent.Location = new Point(3, 0x11);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.ScrollBars = ScrollBars.Vertical;
            this.txtContent.Size = new Size(0x156, 0xb5);
            this.txtContent.TabIndex = 0;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 0xcb);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(350, 30);
            this.panel2.TabIndex = 1;
            this.btnCancel.Location = new Point(270, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x1a);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Esc关闭";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            base.ClientSize = new Size(350, 0xe9);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.panel2);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "HelperForm";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "HelperForm";
            this.panel1.ResumeLayout(false);
            this.gcTitle.ResumeLayout(false);
            this.gcTitle.PerformLayout();
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape is handled here so it works even while the read-only text box has focus, and
            // returning true consumes the key. The check is skipped in design mode so the designer
            // keeps its own key handling.
            if (!this.DesignMode && (keyData == Keys.Escape))
            {
                this.btnCancel.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
