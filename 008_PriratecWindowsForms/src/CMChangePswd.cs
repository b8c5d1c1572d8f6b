/*
 * Changes the user's password. The dialog first checks two rules locally. It then sends the old
 * and new passwords, with the user, company and department, to the server through
 * CStringDataManager.GetString, whose returned string is the outcome. F8 and Esc reach the same
 * click handlers as the buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Priratec.RemotingManagement.Data;

using Priratec.Global;
using Priratec.Common.Utility;

namespace Priratec.Windows.Forms
{
    public partial class CMChangePswd : CForm
    {
        private string _userId;
        private string _compNo;
        private string _dep;
        public CMChangePswd(string userId,string compNo,string dep)
        {
            _userId = userId;
            _compNo = compNo;
            _dep = dep;
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This check runs first, so three empty boxes are rejected here as an unchanged
            // password before the confirmation test.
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
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["RENRAFEN_PSWD"] = "T";
            args["PSWD_OLD"] = txtPswdOld.Text;
            args["PSWD_NEW"] = txtPswdNew.Text;
            args["USER_ID"] = _userId;
            args["COMPNO"] = _compNo;
            args["DEP"] = _dep;
            // A null or empty reply means success, and any other text is an error.
            string errString = CStringDataManager.GetString("User.rem",args);
            if (!String.IsNullOrEmpty(errString))
            {
                // Replies that start with RCID= are looked up as resource keys for a localized
                // message, and anything else is shown as sent. On any error DialogResult stays
                // unset, so the dialog stays open for another try.
                if (errString.StartsWith("RCID="))
                    CMessageBox.Show(ResourceHelper.ResourceManager[errString]);
                else
                    CMessageBox.Show(errString, "error");
            }
            else
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PSWD.PWD_UPD_SUCC"]);
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F8)
            {
                // PerformClick runs btnOK_Click, so F8 goes through the same checks as the button.
                btnOK.PerformClick();
                return true;
            }
            else if (keyData == Keys.Escape)
            {
                btnCancel.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
