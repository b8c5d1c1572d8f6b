/*
 * Dialog for changing a user's password. btnOK_Click first rejects a new password equal to the old
 * one, then a confirmation that differs. It then sends both passwords, with the user, company and
 * department kept from the constructor, to CStringDataManager.GetString under "User.rem", and
 * reads the returned string as the outcome. Only an empty or null reply sets DialogResult to OK.
 * ProcessCmdKey routes F8 and Esc into the same button clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Global.IO;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public class CMChangePswd : CForm
    {
        private string _userId;
        private string _compNo;
        private string _dep;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private CTextBox txtPswdConfirm;
        private CTextBox txtPswdNew;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CTextBox txtPswdOld;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;

        /// <summary>
        /// The fields are stored before InitializeComponent, but nothing in the layout reads them;
        /// only btnOK_Click uses them.
        /// </summary>
        public CMChangePswd(string userId, string compNo, string dep)
        {
            _userId = userId;
            _compNo = compNo;
            _dep = dep;
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Because this test runs before the confirmation test, old "abc" with new "abc" stops
            // here, and no server call is made.
            if (txtPswdOld.Text == txtPswdNew.Text)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PSWD.NEW_PSWD_ERROR"]);
                return;
            }
            if (txtPswdConfirm.Text != txtPswdNew.Text)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["PSWD.CONFIRM_PSWD_ERROR"]);
                return;
            }
            // A fresh dictionary is built on each click, so no value carries over between tries,
            // and the box text is sent as typed, untrimmed.
            Dictionary<string, object> paramDict = new Dictionary<string, object>();
            paramDict["RENRAFEN_PSWD"] = "T";
            paramDict["PSWD_OLD"] = txtPswdOld.Text;
            paramDict["PSWD_NEW"] = txtPswdNew.Text;
            paramDict["USER_ID"] = _userId;
            paramDict["COMPNO"] = _compNo;
            paramDict["DEP"] = _dep;

            String retmsg = CStringDataManager.GetString("User.rem", paramDict);
            if (!String.IsNullOrEmpty(retmsg))
            {
                // The whole reply, prefix included, is the resource key: a reply of "RCID=X" is
                // looked up as "RCID=X". Both error branches leave DialogResult unset, so the
                // dialog stays open for another attempt.
                if (retmsg.StartsWith("RCID="))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager[retmsg]);
                }
                else
                {
                    CMessageBox.Show(retmsg, "error");
                }
            }
            else
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PSWD.PWD_UPD_SUCC"]);
                DialogResult = DialogResult.OK;
            } 
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true consumes the key, so the focused text box never receives F8 or Esc.
            if (keyData == Keys.F8)
            {
                btnOK.PerformClick();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                btnCancel.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, size and position come from the form's resource file through ApplyResources. The
        /// Click wiring at the end is what makes the buttons, F8 and Esc reach the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMChangePswd));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.txtPswdConfirm = new CTextBox();
            this.txtPswdNew = new CTextBox();
            this.cLabel1 = new CLabel();
            this.cLabel2 = new CLabel();
            this.cLabel3 = new CLabel();
            this.txtPswdOld = new CTextBox();
            this.cPanel1 = new CPanel();
            this.cPanel2 = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtPswdConfirm, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPswdNew, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPswdOld, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtPswdConfirm
            // 
            this.txtPswdConfirm.BorderColor = Color.Empty;
            this.txtPswdConfirm.Enter2Tab = true;
            this.txtPswdConfirm.FormatNullText = true;
            resources.ApplyResources(this.txtPswdConfirm, "txtPswdConfirm");
            this.txtPswdConfirm.Name = "txtPswdConfirm";
            this.txtPswdConfirm.UseSystemPasswordChar = true;
            // 
            // txtPswdNew
            // 
            this.txtPswdNew.BorderColor = Color.Empty;
            this.txtPswdNew.Enter2Tab = true;
            this.txtPswdNew.FormatNullText = true;
            resources.ApplyResources(this.txtPswdNew, "txtPswdNew");
            this.txtPswdNew.Name = "txtPswdNew";
            this.txtPswdNew.UseSystemPasswordChar = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtPswdOld
            // 
            this.txtPswdOld.BorderColor = Color.Empty;
            this.txtPswdOld.Enter2Tab = true;
            this.txtPswdOld.FormatNullText = true;
            resources.ApplyResources(this.txtPswdOld, "txtPswdOld");
            this.txtPswdOld.Name = "txtPswdOld";
            this.txtPswdOld.UseSystemPasswordChar = true;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Highlight;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // CMChangePswd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "CMChangePswd";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
