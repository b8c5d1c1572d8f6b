/*
 * Shows the audit record of one bill: its overall status, final reviewer and close date in
 * read-only text boxes, plus two read-only grids of audit steps and flow handling. BilID and BilNo
 * must be set before the form loads, because the load handler sends them to "Auditing.rem". The
 * handler works out the status, adds a user name to each audit row, translates the flow values
 * through the resource manager, and refreshes both grids from the same dataset. Each grid's
 * AfterRefresh handler then widens its columns.
 */
namespace Priratec.Windows.Forms
{
    using Priratec.Common.CommonVar;
    using Priratec.Global;
    using Priratec.RemotingManagement.Data;
    using Priratec.Windows.Forms;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// 审核信息
    /// </summary>
    public partial class CMAuditingInfo : CMDialogForm
    {
        private string m_BilID;
        /// <summary>
        /// 单据ID
        /// </summary>
        public string BilID
        {
            get { return m_BilID; }
            set { m_BilID = value; }
        }

        private string m_BilNo;
        /// <summary>
        /// 单据号
        /// </summary>
        public string BilNo
        {
            get { return m_BilNo; }
            set { m_BilNo = value; }
        }

        /// <summary>
        /// 主键对象
        /// </summary>
        public CBaseKEY ChbKey { get; set; }

        /// <summary>
        /// 审核信息
        /// </summary>
        public CMAuditingInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Climbs the parent chain until it finds a CUserControl and returns that control's
        /// m_IsAutoEnd. It returns false once a control has no parent. For example, a text box
        /// inside a panel inside a CUserControl takes that CUserControl's flag.
        /// </summary>
        private bool ChkIsAuto(Control pControl)
        {
            bool reBol = false;
            CUserControl fa = pControl as CUserControl;
            if (null != fa)
            {
                reBol = fa.m_IsAutoEnd;
            }
            else if (null != pControl.Parent)
            {
                reBol = ChkIsAuto(pControl.Parent);
            }
            return reBol;
        }

        private void CMAuditingInfo_Load(object sender, EventArgs e)
        {
            bool isAuto = false;
            // isAuto stays false when no key or no key parent is set.
            if (null != ChbKey && null != ChbKey.Parent)
            {
                isAuto = ChkIsAuto(ChbKey.Parent);
            }
            Dictionary<string, object> _oPar = new Dictionary<string, object>();
            _oPar.Add("GET_FINISH_INFO", "");
            _oPar.Add("BIL_ID", m_BilID);
            _oPar.Add("BIL_NO", m_BilNo);
            PriratecDataSet _oPriratecDataSet = CRemotingDataManager.Load("Auditing.rem", _oPar);

            #region 单据审核状态
            // The status is set only when SH_DJ has at least one row; otherwise all three text
            // boxes stay empty. Order of checks: no SH_LIST rows and not automatic gives 未审核; a
            // filled USR_CLOSE or automatic end gives a final state; anything else gives 审核中.
            if (_oPriratecDataSet.Tables["SH_DJ"].Rows.Count > 0)
            {
                if (_oPriratecDataSet.Tables["SH_LIST"].Rows.Count == 0 && !isAuto)
                {
                    txtStatus.Text = "未审核";
                }
                else if (!string.IsNullOrEmpty(_oPriratecDataSet.Tables["SH_DJ"].Rows[0]["USR_CLOSE"].ToString()) || isAuto)
                {
                    // Automatic end wins over the YN flag. Reviewer and date are still copied from
                    // SH_DJ, so they may be empty in the automatic case.
                    if (isAuto)
                    {
                        txtStatus.Text = "自动终审";
                    }
                    else if (_oPriratecDataSet.Tables["SH_DJ"].Rows[0]["YN"].ToString()=="Y")
                    {
                        txtStatus.Text = "已终审";
                    }
                    else
                    {
                        txtStatus.Text = "未通过";
                    }
                    txtChkMan.Text = _oPriratecDataSet.Tables["SH_DJ"].Rows[0]["USR_CLOSE"].ToString();
                    txtClsDate.Text = _oPriratecDataSet.Tables["SH_DJ"].Rows[0]["CHK_DD"].ToString();
                }
                else
                {
                    txtStatus.Text = "审核中";
                }
            }
            #endregion

            // NAME does not come from the server. It is added here because cDataGrid1 lists it in
            // DisplayFields.
            _oPriratecDataSet.Tables["SH_LIST"].Columns.Add("NAME");//增加用户名称
            _oPriratecDataSet.Tables["SH_LIST"].Columns["NAME"].ReadOnly = false;
            foreach (DataRow _ORow in _oPriratecDataSet.Tables["SH_LIST"].Rows)
            {
                _ORow["NAME"] = GetUsrName(_ORow["CHK_MAN"].ToString());
                // For case "120", a non-empty CHK_MAN1 replaces the name already taken from
                // CHK_MAN.
                if (CompInfo.CaseID == "120")
                {
                    if (string.IsNullOrEmpty(_ORow["CHK_MAN1"].ToString()))
                    {
                        _ORow["NAME"] = GetUsrName(_ORow["CHK_MAN"].ToString());
                    }
                    else
                    {

                        _ORow["NAME"] = GetUsrName(_ORow["CHK_MAN1"].ToString());
                    }
                }
                // The column check comes first, so datasets without IS_REMODIFY skip the row
                // lookup. A row marked "T" with a non-empty REM gets its text wrapped in the
                // resource format string.
                if (_oPriratecDataSet.Tables["SH_LIST"].Columns.Contains("IS_REMODIFY") && _ORow["IS_REMODIFY"].ToString() == "T"
                    && !string.IsNullOrEmpty(_ORow["REM"].ToString()))
                {
                    _ORow["REM"] = string.Format(
                        ResourceCenter.ResourceManager["SYS.SYSAUDITBILLLIST1.REMODIFY"],
                        _ORow["REM"].ToString());
                }
            }
            foreach (DataRow _ORow in _oPriratecDataSet.Tables["FLOW"].Rows)
            {
                // HDL_STATE and HDL_MAN hold resource keys, which are replaced by their resource
                // text for display.
                _ORow["HDL_STATE"] = ResourceCenter.ResourceManager[_ORow["HDL_STATE"].ToString()];
                _ORow["HDL_MAN"] = ResourceCenter.ResourceManager[_ORow["HDL_MAN"].ToString()];
            }
            // Both grids receive the whole dataset and each picks its table through DataMember:
            // SH_LIST for the first grid, FLOW for the second.
            cDataGrid1.RefreshDBGrid(_oPriratecDataSet);

            cDataGrid2.RefreshDBGrid(_oPriratecDataSet);
        }

        /// <summary>
        /// Makes one remoting call per user id, so loading costs one request per SH_LIST row, or
        /// two for case "120".
        /// </summary>
        private string GetUsrName(string uid)
        {
            Dictionary<string, object> _oPar = new Dictionary<string, object>();
            _oPar.Add("PSWD", "T");
            _oPar.Add("USR", uid);
            return CStringDataManager.GetString("SFindData.rem", _oPar);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Turns off cell values for every row of the audit-step grid.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            e.EnableCellValue = false;
        }


        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            // Assumes the table style has already been built and contains a REM column style.
            CGridTextBoxColumn REMColumnStyle = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["REM"];
            REMColumnStyle.Width = 300;
        }

	private void cDataGrid2_AfterRefresh(object sender, EventArgs e)
        {
            CGridTextBoxColumn REMColumnStyle= (CGridTextBoxColumn )cDataGrid2.DBGridTableStyle.GridColumnStyles["REM"];            
            REMColumnStyle.Width =300;
			
            // The date column gets the common datetime width plus 20.
            cDataGrid2.DBGridTableStyle.GridColumnStyles["HDL_DATE"].Width=CompHelper.Information.ColumnWidthInfo.COMMON.DATETIME+20;
        }   
    }
}
