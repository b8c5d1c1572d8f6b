/*
 * A modal dialog for choosing the login mode: btnOK_Click turns the checked radio button into
 * "Online" or "OfflinePos", stores it in loginMode and sets DialogResult to OK, which closes a
 * dialog shown with ShowDialog so the caller can read LoginMode.
 */
namespace Priratec.Windows.Forms
{
    using Priratec;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class CMMode : CForm
    {
        private IContainer components;
        private CButtonXP btnOK;
        private CButtonXP cButtonXP1;
        private CLabel cLabel1;
        private CLine cLine1;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private string loginMode;
        private CRadioButton rb1;
        private CRadioButton rb2;

        public CMMode()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // rb1 starts checked in InitializeComponent; if neither button is checked, loginMode
            // keeps its previous value.
            if (this.rb1.Checked)
            {
                this.loginMode = "Online";
            }
            else if (this.rb2.Checked)
            {
                this.loginMode = "OfflinePos";
            }
            base.DialogResult = DialogResult.OK;
        }

        private void cButtonXP1_Click(object sender, EventArgs e)
        {
            // Cancel leaves loginMode as it was, so LoginMode is null unless it was set earlier.
            base.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Priratec.Windows.Forms.CMMode));
            this.cPanel1 = new CPanel();
            this.rb2 = new CRadioButton();
            this.rb1 = new CRadioButton();
            this.cLabel1 = new CLabel();
            this.cLine1 = new CLine();
            this.cPanel2 = new CPanel();
            this.cButtonXP1 = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            base.SuspendLayout();
            this.cPanel1.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel1.Controls.Add(this.rb2);
            this.cPanel1.Controls.Add(this.rb1);
            this.cPanel1.Controls.Add(this.cLabel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            resources.ApplyResources(this.rb2, "rb2");
            this.rb2.Name = "rb2";
            this.rb2.UseCompatibleTextRendering = true;
            this.rb2.UseVisualStyleBackColor = true;
            this.rb1.Checked = true;
            resources.ApplyResources(this.rb1, "rb1");
            this.rb1.Name = "rb1";
            this.rb1.TabStop = true;
            this.rb1.UseCompatibleTextRendering = true;
            this.rb1.UseVisualStyleBackColor = true;
            this.cLabel1.BorderColor = Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cLine1, "cLine1");
            this.cLine1.Name = "cLine1";
            this.cPanel2.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel2.Controls.Add(this.cButtonXP1);
            this.cPanel2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            this.cButtonXP1.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(this.cButtonXP1, "cButtonXP1");
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            this.cButtonXP1.Click += new EventHandler(this.cButtonXP1_Click);
            this.btnOK.AdjustImageLocation = new Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Flat;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.cPanel2);
            base.Controls.Add(this.cLine1);
            base.Controls.Add(this.cPanel1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "CMMode";
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F8)
            {
                // The key is still passed to the base handler afterwards, and its return value
                // decides whether the key counts as handled.
                this.btnOK.PerformClick();
            }
            else if (keyData == Keys.Escape)
            {
                this.cButtonXP1.PerformClick();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public string LoginMode
        {
            get
            {
                return this.loginMode;
            }
            set
            {
                this.loginMode = value;
            }
        }
    }
}
