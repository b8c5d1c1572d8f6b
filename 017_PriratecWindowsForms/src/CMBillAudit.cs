/*
 * Lets the user approve or reject one bill with a remark. Each time the form is shown or hidden,
 * bCanAuditBill asks Auditing.rem whether the current user may audit the bill and enables or
 * disables the inputs to match. OK checks again, sends the decision and remark, and on success
 * sets m_Result and hides the form. The host must set m_bilId, m_bilNo and any m_errorMsg before
 * showing the form, because the check runs on VisibleChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    public partial class CMBillAudit : CAssistantForm
    {
        /// <summary>
        /// This becomes true only after a successful update, and Cancel sets it back to false.
        /// </summary>
        bool _bResult = false;
        string _errorMsg = string.Empty;
        string _bilNo = string.Empty;
        string _bilId = string.Empty;
        public CMBillAudit()
        {
            InitializeComponent();
        }

        public string m_errorMsg
        {
            get
            {
                return _errorMsg;
            }
            set
            {
                _errorMsg = value;
            }
        }
        public string m_bilNo
        {
            set
            {
                _bilNo = value;
            }
        }
        public string m_bilId
        {
            set
            {
                _bilId = value;
            }
        }

        public bool m_Result
        {
            get
            {
                return _bResult;
            }
        }

        bool bCanAuditBill()
        {
            lblMsg.Text = string.Empty;
            // A non-empty m_errorMsg blocks auditing without calling the service. The inputs keep
            // whatever Enabled state they had before.
            if (m_errorMsg != string.Empty)
            {
                lblMsg.Text = m_errorMsg;
                return false;
            }
            Dictionary<string, object> inpdic = new Dictionary<string, object>();
            inpdic.Add("BIL_ID", _bilId);
            inpdic.Add("BIL_NO", _bilNo);
            inpdic.Add("USR", Priratec.Global.LoginUserHelper.USERID);

            inpdic.Add("BilAssAudit", "T");
            Boolean ret = Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("Auditing.rem", inpdic);
            if (!ret)  lblMsg.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.BILLAUD"];

            if (ret == false)
            {
                 btnOK.Enabled = false;
                txtRem.Enabled = false;
                txtTypeNo.Enabled = false;
                txtTypeYes.Enabled = false;
            }
            else
            {
                btnOK.Enabled = true;
                txtRem.Enabled = true;
                txtTypeNo.Enabled = true;
                txtTypeYes.Enabled = true;
            }
            return ret;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.bCanAuditBill())
            {
                Dictionary<string, object> inpdic = new Dictionary<string, object>();
                inpdic.Add("BIL_ID", _bilId);
                inpdic.Add("BIL_NO", _bilNo);
                inpdic.Add("USR", Priratec.Global.LoginUserHelper.USERID);

                inpdic.Add("BilAssAudit", "T");
                // Anything other than a checked Yes, including neither button checked, is sent as
                // 2.
                inpdic.Add("State", txtTypeYes.Checked ? 1 : 2);
                inpdic.Add("REM", txtRem.Text);
                inpdic["PLAT_FORM"] ="ONLINE";
                Boolean ret = Priratec.RemotingManagement.Data.CBooleanDataManager.UpdateBoolean("Auditing.rem", true, inpdic);

                if (ret)
                {
                    lblMsg.Text = "审核成功！";
                    _bResult = true;
                    // Hiding raises VisibleChanged, which runs bCanAuditBill again and clears
                    // lblMsg.
                    this.Visible = false;
                    return;
                }
                else
                {
                    lblMsg.Text = "审核失败！";
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _bResult = false;
            this.Visible = false;
        }

        private void CMBillAudit_VisibleChanged(object sender, EventArgs e)
        {
            // This runs on both show and hide, so it calls the service each time.
            this.bCanAuditBill();
        }
    }
}
