/*
 * Drives a modal audit dialog for one bill. The caller sets BilId, BilNo, AuditType, IsDTLC and
 * optionally DataSource, BilDataSource and BilDataMember before showing it, because Load reads
 * them. Load fills the next-step combo from the "DS_FLOW" data set held in DataSource and builds
 * the caption. OK either re-fetches DataSource and reloads it when the chosen step has a deeper
 * route, or sends one parameter dictionary to "Auditing.rem" through
 * CStringDataManager.UpdateString. m_AuditType is shared state: LoadData can switch it to 1, and
 * that changes both the caption and the action that OK sends.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using System.Text;

#endregion

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 單據審核窗口
    /// </summary>
    public partial class CMAuditingSub : CMForm
    {
        /// <summary>
        /// 单据ID
        /// </summary>
        private string m_BilId;
        /// <summary>
        /// 单据号
        /// </summary>
        private string m_BilNo;
        /// <summary>
        /// 审核状态
        /// </summary>
        private int m_AuditType;
        /// <summary>
        /// 方案审核专用
        /// </summary>
        private bool m_IsDTLC = false;

        /// <summary>
        /// 审核相关数据
        /// </summary>
        public Dictionary<string, object> DataSource { set; get; }

        /// <summary>
        /// 单据数据
        /// </summary>
        public DataSet BilDataSource { set; get; }

        /// <summary>
        /// 单据数据主表名
        /// </summary>
        public string BilDataMember { set; get; }


        /// <summary>
        /// 构造器
        /// </summary>
        public CMAuditingSub()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 单据ID
        /// </summary>
        public string BilId
        {
            set { m_BilId = value; }
            get { return m_BilId; }
        }

        /// <summary>
        /// 单据号
        /// </summary>
        public string BilNo
        {
            set { m_BilNo = value; }
            get { return m_BilNo; }
        }

        /// <summary>
        /// 审核状态
        /// 0--审核同意, 1--审核不同意, 2--反审核
        /// </summary>
        public int AuditType
        {
            // btnOK_Click acts only on 0, 1 and 2. Any other value still gets the default caption
            // in Load, but OK then sends no action key.
            get { return m_AuditType; }
            set { this.m_AuditType = value; }
        }

        /// <summary>
        /// 是否方案确认审核
        /// </summary>
        public bool IsDTLC
        {
            // Together with AuditType, this decides whether groupBox2 (the rb1/rb2 choice and
            // txtShUsr) is shown.
            set { this.m_IsDTLC = value; }
            get { return m_IsDTLC; }
        }

        private void CMAuditSub_Load(object sender, EventArgs e)
        {
            // LoadData runs before the caption switch, so a switch of m_AuditType to 1 inside
            // LoadData is already reflected in the caption and in groupBox2's visibility.
            if (DataSource != null)
            {
                LoadData(sender, e);
            }
            else
            {
                groupBox3.Visible = false;
            }
            // The number is matched as text, and default shares the "0" branch. In the format, {1}
            // is the localized resource text and {0} is the bill number.
            switch (this.m_AuditType.ToString())
            {
                case "0":
                default:
                    this.Text = string.Format("审核同意-{1}:{0}", this.m_BilNo, ResourceHelper.ResourceManager["SYS.CHKSTATUSLIST.MYBILNOPASS"]);
                    break;
                case "1":
                    this.Text = string.Format("审核不同意-{1}:{0}", this.m_BilNo, ResourceHelper.ResourceManager["SYS.CHKSTATUSLIST.MYBILNOPASS"]);
                    break;
                case "2":
                    this.Text = string.Format("反审核-{1}:{0}", this.m_BilNo, ResourceHelper.ResourceManager["SYS.CHKSTATUSLIST.MYBILNOPASS"]);
                    break;
            }
            groupBox2.Visible = this.m_IsDTLC && this.m_AuditType != 2;
        }

        /// <summary>
        /// Fills lstNextItm and lblNextChkMan from DataSource. The dictionary indexer throws if a
        /// key such as "ROUTE_ID", "NEXT_ITM", "NEXT_CHKMAN_NAME", "NEXT_CHK_END" or "LAST_STATE"
        /// is absent. btnOK_Click calls this again after re-fetching DataSource.
        /// </summary>
        private void LoadData(object sender, EventArgs e)
        {
            int intRouteID = Convert.ToInt32(DataSource["ROUTE_ID"]);
            int intNextItm = Convert.ToInt32(DataSource["NEXT_ITM"]);
            //修改為用戶名稱
            string sNextChkMan = DataSource["NEXT_CHKMAN_NAME"].ToString();
            string sNextChkEnd = DataSource["NEXT_CHK_END"].ToString();
            // The handler stays detached while binding and selecting, so setting DataSource or
            // SelectedValue does no checker lookup. It is reattached at the end. Because the -=
            // always comes before the +=, repeated calls still leave exactly one subscription.
            lstNextItm.SelectedIndexChanged -= lstNextItm_SelectedIndexChanged;

            // Only state "L" shows the next-step group. Any other state hides groupBox3.
            if (DataSource["LAST_STATE"].ToString() == "L")
            {
                var ds = DataSource["DS_FLOW"] as DataSet;
                if (DataSource["ROUTE_ID"] != null)
                {
                    DataView tf_shlc_rView = ds.Tables["TF_SHLC_R"].DefaultView;
                    // RowFilter is set on the table's DefaultView, so the filter stays on that
                    // shared view. For example, a route of 5 gives the filter ROUTE_ID = '5'.
                    tf_shlc_rView.RowFilter = "ROUTE_ID = '" + Convert.ToInt32(DataSource["ROUTE_ID"]) + "'";
                    lstNextItm.DataSource = tf_shlc_rView;
                    lstNextItm.DataMember = "TF_SHLC_R";
                    lstNextItm.DisplayMember = "NAME";
                    lstNextItm.ValueMember = "SH_ITM";
                    // If a next step is already fixed (NEXT_ITM of 0 or more) or an end flag is
                    // present, the choice is displayed and then locked. NEXT_ITM -1 with an empty
                    // end flag falls to the default taken from FOV_ID.
                    if (intNextItm >= 0 || !string.IsNullOrEmpty(sNextChkEnd))
                    {
                        lstNextItm.SelectedValue = intNextItm.ToString();
                        lblNextChkMan.Text = sNextChkMan;
                        if (!string.IsNullOrEmpty(sNextChkEnd))
                        {
                                lblNextChkMan.Text = "终审";
                        }
                       
                        lstNextItm.Enabled = false;
                    }
                    else
                    {
                       string defaultItem = string.Empty;
                       // The default comes from the first MF_SHLC row when the route matches it,
                       // and otherwise from the first TF_SHLC row for the route. MF_SHLC must have
                       // at least one row.
                       if (intRouteID.ToString() == ds.Tables["MF_SHLC"].Rows[0]["ROUTE_ID"].ToString())
                       {
                           defaultItem = ds.Tables["MF_SHLC"].Rows[0]["FOV_ID"].ToString();
                       }
                       else
                       {
                           DataRow[] dr = ds.Tables["TF_SHLC"].Select("ISNULL(ROUTE_ID, '') = '" + intRouteID + "'");
                           if (dr.Length > 0)
                           {
                               defaultItem = dr[0]["FOV_ID"].ToString();
                           }
                       }
                       if (string.IsNullOrEmpty(defaultItem) || defaultItem == "1")
                       {
                           // The event is detached at this point, so the handler is called
                           // directly to fill the checker label for item 0.
                           lstNextItm.SelectedIndex = 0;
                           this.lstNextItm_SelectedIndexChanged(sender, e);
                       }
                       else if (defaultItem == "2")
                       {
                           this.lstNextItm.SelectedIndex = -1;
                           this.lblNextChkMan.Text = "审核不同意";
                           this.lstNextItm.Enabled = false;
                           // FOV_ID "2" forces a deny. As a result, OK sends DENY_BILL_AUDIT and
                           // its remark check uses SHNOTAGREE_CTRL.
                           m_AuditType = 1;
                       }
                       else if (defaultItem == "3")
                       {
                           // FOV_ID "3" marks the final step with nothing selected. Any FOV_ID
                           // other than empty or "1" to "3" leaves the combo enabled with the
                           // binding's own selection.
                           this.lstNextItm.SelectedIndex = -1;
                           this.lblNextChkMan.Text = "终审";
                           this.lstNextItm.Enabled = false;
                       }
                    }
                }
                else if (intNextItm >= 0)
                {
                    // Without ROUTE_ID, the unfiltered TF_SHLC table is bound and shows N_NAME
                    // instead of NAME.
                    lstNextItm.DataSource = ds.Tables["TF_SHLC"];
                    lstNextItm.DataMember = "TF_SHLC";
                    lstNextItm.DisplayMember = "N_NAME";
                    lstNextItm.ValueMember = "SH_ITM";
                    lstNextItm.SelectedValue = intNextItm;
                    lblNextChkMan.Text = sNextChkMan;
                    lstNextItm.Enabled = false;
                }
                else
                {
                    lstNextItm.SelectedValue = intNextItm.ToString();
                    lblNextChkMan.Text = sNextChkMan;
                    if (!string.IsNullOrEmpty(sNextChkEnd))
                    {
                        lblNextChkMan.Text = "终审";
                    }
                    lstNextItm.Enabled = false;
                }
            }
            else
            {
                groupBox3.Visible = false;
            }
            lstNextItm.SelectedIndexChanged += lstNextItm_SelectedIndexChanged;
        }

        /// <summary>
        /// Sets the checker label from the TF_SHLC_R row that matches the current route and the
        /// selected SH_ITM. If no row matches, the label keeps its old text.
        /// </summary>
        private void lstNextItm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstNextItm.SelectedValue.ToString() != "")
            {
                DataSet ds = DataSource["DS_FLOW"] as DataSet;
                DataRow[] findRow = ds.Tables["TF_SHLC_R"].Select("ROUTE_ID = '" + DataSource["ROUTE_ID"].ToString() + "' AND SH_ITM = '" + lstNextItm.SelectedValue.ToString() +"'");
                if (findRow.Length > 0)
                {
                    //修改為用戶名稱
                    lblNextChkMan.Text = findRow[0]["CHK_MAN_NAME"].ToString();
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Stays -1 when there is no DataSource, and that value is sent as NEXT_ITM.
            int intNextItm = -1;

            if (DataSource != null)
            {
                intNextItm = CommonHelper.Convert2Int(lstNextItm.SelectedValue);
                DataSet ds = DataSource["DS_FLOW"] as DataSet;
                // The deep-step remapping only runs when the flow data has TF_SHLC_R, that table
                // has a DEEP_SH_ITM column, and a route is set.
                if (ds != null && ds.Tables.Contains("TF_SHLC_R") && DataSource["ROUTE_ID"] != null)
                {
                    if (ds.Tables["TF_SHLC_R"].Columns.Contains("DEEP_SH_ITM"))
                    {
                        DataRow[] selRow = ds.Tables["TF_SHLC_R"].Select("ROUTE_ID = '" + DataSource["ROUTE_ID"].ToString() + "' AND SH_ITM = '" + intNextItm + "'");
                        if (selRow.Length > 0)
                        {
                            // The chosen step is replaced by its DEEP_SH_ITM. An empty value maps
                            // to -1; for example, a DEEP_SH_ITM of "7" sends 7.
                            if (selRow[0]["DEEP_SH_ITM"].ToString() == "")
                            {
                                intNextItm = -1;
                            }
                            else
                            {
                                intNextItm = CommonHelper.Convert2Int(selRow[0]["DEEP_SH_ITM"].ToString());
                            }
                            // A non-empty DEEP_NEXT_ROUTE does not submit anything. It asks
                            // "Auditing.rem" for fresh flow data using REGET_SH_ITM, reloads the
                            // combo and returns, so the user has to press OK again.
                            if (selRow[0]["DEEP_NEXT_ROUTE"].ToString() != "")
                            {
                                Dictionary<string, object> dicIn = new Dictionary<string, object>();
                                dicIn.Add("CHECK_ROUTE", "");
                                dicIn.Add("DS_BILL", this.BilDataSource);
                                dicIn.Add("MF_TABLE", this.BilDataMember);
                                dicIn.Add("BIL_ID", this.BilId);
                                dicIn.Add("BIL_NO", this.BilNo);
                                dicIn.Add("REGET_SH_ITM", intNextItm.ToString());

                                this.DataSource = CDictionaryDataManager.GetDictionary("Auditing.rem", dicIn);
                                LoadData(sender, e);
                                return;
                            }
                        }
                    }
                }
            }

            string sRem = "";
            // Runs only when the remark is blank. The company setting for the current audit type
            // decides the outcome: "2" asks for confirmation, "3" blocks the submit, and any other
            // value goes ahead.
            if (txtRem.Text.Trim() == "")
            {
                if (m_AuditType == 2)
                {
                    sRem = CompHelper.Information.SPC_Comp["FSHBIL_CTRL"].ToString();
                }
                else if (m_AuditType == 1)
                {
                    sRem = CompHelper.Information.SPC_Comp["SHNOTAGREE_CTRL"].ToString();
                }
                else if (m_AuditType == 0)
                {
                    sRem = CompHelper.Information.SPC_Comp["SHAGREE_CTRL"].ToString();
                }
                if (sRem == "2")
                {
                    if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.ASKSHREM_NULL"], "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                else if (sRem == "3")
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.SHREM_NULL"]);
                    return;
                }
            }
            Dictionary<string, object> dicPar = new Dictionary<string, object>();
            string sSucessMsg = "COMMON.AUDIT.AUDIT_SUCCESS";
            string sFailMsg = "COMMON.HINT.APPROVE_FAILED";

            if (m_AuditType == 0)
            {
                // The action key carries an empty value. rb1 sends type "0". rb2 sends type "1"
                // plus SH_USR taken from txtShUsr.
                dicPar["APPROVE_BILL_AUDIT"] = "";
                if (this.rb1.Checked)
                {
                    dicPar["APPROVE_BILL_AUDIT_TYPE"] = "0";
                }
                else
                {
                    dicPar["APPROVE_BILL_AUDIT_TYPE"] = "1";
                    dicPar["SH_USR"] = this.txtShUsr.Text;
                }
            }
            else if (m_AuditType == 1)
            {
                dicPar["DENY_BILL_AUDIT"] = "";
            }
            else if (m_AuditType == 2)
            {
                dicPar["ROLLBACK_BILL_AUDIT"] = "";
                sSucessMsg = "COMMON.AUDIT.ROLLBACK_SUCCESS";
                sFailMsg = "COMMON.HINT.ROLLBACK_FAILED";
            }

            // These common parameters are sent for every audit type.
            dicPar["PLAT_FORM"] = "ONLINE";
            dicPar["BIL_ID"] = m_BilId;
            dicPar["BIL_NO"] = m_BilNo;
            dicPar["USR"] = LoginUserHelper.USERID;
            dicPar["REM"] = this.txtRem.Text;
            dicPar["NEXT_ITM"] = intNextItm;

            var result = CStringDataManager.UpdateString("Auditing.rem", "", dicPar);
            // An empty result means success.
            if (!string.IsNullOrEmpty(result))
            {
                // A "#VOHERR#" prefix still counts as success. The rest of the result is used as a
                // resource key for an extra message, and the dialog closes with OK.
                if (result.StartsWith("#VOHERR#"))
                {
                    result = result.Replace("#VOHERR#", "");
                    CMessageBox.Show(ResourceHelper.ResourceManager[sSucessMsg] + "\n" + ResourceHelper.ResourceManager[result]);
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // On failure, the failure text and the text looked up from the result key are
                    // joined, and the dialog stays open.
                    CMessageBox.Show(ResourceHelper.ResourceManager[sFailMsg] + ResourceHelper.ResourceManager[result]);                          
                }
            }
            else
            {
                CMessageBox.Show(ResourceHelper.ResourceManager[sSucessMsg]);
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Closing comes from btnCancel's DialogResult.Cancel, which the designer sets; this
        /// handler adds nothing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 需要審核權限則啟用上級代審輸入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb1_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise this handler, so txtShUsr is enabled exactly when rb1 is
            // not checked.
            this.txtShUsr.Enabled = !this.rb1.Checked;
        }

        /// <summary>
        /// UKey加密加密用戶密碼
        /// </summary>
        /// <param name="pwd">原加密字符串</param>
        /// <returns>新加密字符串</returns>
        public string UKeyEncryptStrUKey(string pwd)
        {
            // Shifts each char up by its index plus 36. For example, "ab" gives chars 133 and 135.
            // With an odd length, the last char is then moved back by length plus 36, so "abc"
            // ends with 'b' (99+2+36-3-36=98). An empty string comes back empty.
            StringBuilder builder = new StringBuilder(pwd);
            int length = pwd.Length;

            for (int i = 0; i < length; i++)
            {
                builder[i] = (char)(builder[i] + i + 36);
            }

            if (length % 2 == 1)
            {
                builder[length - 1] = (char)(builder[length - 1] - length - 36);
            }
            return builder.ToString();
        }
    }
}
