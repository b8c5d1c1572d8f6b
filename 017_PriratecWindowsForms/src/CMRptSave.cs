/*
 * Collects a report code, name, shared flag and default flag in a modal dialog, exposing them
 * through properties read straight from the controls. The caller sets UserNo, m_PGM, TypeId and
 * optionally RptNoOld before showing it. On OK, a blank code is rejected, and a new or changed
 * code is checked remotely; the dialog closes with OK only if both checks pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 报表另存
    /// </summary>
    public partial class CMRptSave : CMForm
    {
        public string RptNo
        {
            get { return txtRptNo.Text; }
            set { txtRptNo.Text = value; }
        }

        public string RptName
        {
            get { return txtRptName.Text; }
            set { txtRptName.Text = value; }
        }

        public bool IsCommon
        {
            get { return cbCommon.Checked; }
            set { cbCommon.Checked = value; }
        }

        public bool IsDefault
        {
            get { return cbDefault.Checked; }
            set { cbDefault.Checked = value; }
        }

        /// <summary>
        /// These form the lookup key on OK, so set them before showing the dialog.
        /// </summary>
        public string UserNo = "";
        /// <summary>
        /// Empty means no previous code, so the duplicate check always runs; an unchanged code
        /// skips it.
        /// </summary>
        public string RptNoOld = "";
        public string TypeId = "";
        public string m_PGM = "";

        public CMRptSave()
        {
            InitializeComponent();
        }

        private void CMRptSave_Load(object sender, EventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtRptNo.Text.Trim()))
            {
                CMessageBox.Show("报表代号不能为空");
                return;
            }
            else if (string.IsNullOrEmpty(RptNoOld) || txtRptNo.Text != RptNoOld)
            {
                var param = new Dictionary<string, object>() 
                    { { "USER_NO", UserNo }, { "PGM", m_PGM }, { "TYPE_ID", TypeId }, { "RPT_NO", txtRptNo.Text } };
                // True means the code is already taken, and the dialog stays open.
                bool b = Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("UserRpt.rem", param);
                if (b == true)
                {
                    CMessageBox.Show("报表代号已存在！");
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
