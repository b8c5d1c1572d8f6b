/*
 * Collects filter choices (customer, area, product, style index, bill type, product mark) and
 * value fields, checks them when OK is clicked, turns each chosen dimension into data rows, and
 * saves one new row per combination through a remote dataset service. Customer rows take priority
 * over area rows and product rows over index rows; the two winning lists are crossed in nested
 * loops, with a third loop over IDX1 rows when Type is 3. Type and Pgm must be set before OK is
 * clicked, because they pick the save branch and the service. The shared CheckedChanged handler
 * enables, clears and mutually excludes the filter groups. The Load handler adds product popup
 * menus, fills the V_TYPE list and sets the dates to the current month.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Common.CommonVar;
using Priratec.Global;
namespace Priratec.Windows.Forms
{
    public partial class CMUpr4Batch : CMForm
    {              
        /// <summary>
        /// Picks the save branch in btnOk_Click: 1 or 2 write rows through the Upr4 services, 3
        /// writes Me_Role rows, and any other value runs the lookups, saves nothing and still
        /// closes the dialog with OK.
        /// </summary>
        private int m_type;
        /// <summary>
        /// Stored and returned through TableName; no other shown code reads it.
        /// </summary>
        private string m_tableName;
        /// <summary>
        /// Set by the constructor and replaceable through Pgm; btnOk_Click compares it with
        /// "DRPDEF" and "DRPDEF1" to choose the load and save service and to decide whether USR and
        /// DEP are filled.
        /// </summary>
        private string m_pgm;
        public int Type
        {
            set { m_type = value; }
            get { return m_type; }
        }
        public string TableName
        {
            set { m_tableName = value; }
            get { return m_tableName; }
        }

        /// <summary>
        /// 程序代码（DRPDEF 业务借贷款异动参数逐笔输入,DRPDEF1 业务借贷款异动参数批量输入）
        /// </summary>
        public string Pgm
        {
            set { m_pgm = value; }
            get { return m_pgm; }
        }

        /// <summary>
        /// When not empty, it is copied into txtBilType.RowFilter each time chkBilType changes,
        /// which narrows the bill types offered in that box.
        /// </summary>
        public string bilTypeQW;

        /// <summary>
        /// The base form gets pgm and the rights first; InitializeComponent must run before
        /// anything touches the controls.
        /// </summary>
        public CMUpr4Batch(string pgm, Priratec.Common.CommonVar.Rights.AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
        {
            m_pgm = pgm;
            InitializeComponent();
            // At design time the designer has no runtime configuration, so the property lookup
            // below is skipped.
            if (!this.DesignMode)
            {
                // When the DRP_Prop entry FINDBILL_ROLE is "T", the rights passed in are replaced
                // with the ones CommonHelper.GetFormRights returns for this program code.
                if (CompHelper.Information.DRP_Prop["FINDBILL_ROLE"].ToString() == "T")
                { this.FormRights = CommonHelper.GetFormRights(pgm); }
            }
        }

        /// <summary>
        /// Runs every validation step first, and each failure shows a message and returns with the
        /// dialog still open. It then resolves the customer, area, product and index rows, writes
        /// rows for each combination and sets DialogResult to OK. Any exception from parsing or a
        /// remote call is caught and shown, and the dialog stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            #region 检查
            // At least one of these six filters must be ticked; chkQty, chkUp, chkDisCnt and
            // chkIndx1 do not count toward this rule.
            if (chkArea.Checked == false && chkCust.Checked == false && chkIndx.Checked == false && chkPrdNo.Checked == false && chkBilType.Checked == false && chkPmark.Checked == false)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CONDITIONNOTNULL"]);
                return;
            }

            // The start date is required because S_DD and BDATE are both parsed from it later.
            if(string.IsNullOrEmpty(txtDateB.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.UPR4_DEF.S_DDNOTNULL"]);
                return;
            }

            // The end date is optional, but when it is present it may not come before the start: a
            // start on the 10th with an end on the 5th of the same month is rejected.
            if (!string.IsNullOrEmpty(txtDateE.Text))
            {
                if (Convert.ToDateTime(txtDateB.Text) > Convert.ToDateTime(txtDateE.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MON.ME_ROLE.DATE_RANGE"]);
                    return;
                }
            }

            // A start area is needed only for single-area and include-sub-area mode. Plain range
            // mode passes with an empty start, which yields AREA_NO>='' and so keeps every area
            // not removed by the end value or the exclusion list.
            if (chkArea.Checked && (chkAreaPrdt.Checked || chkAreaInc.Checked) && string.IsNullOrEmpty(txtAreaB.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.AREANULL"]);
                return;
            }

            // The index, mark, bill type, product and customer checks below all follow one rule: a
            // ticked filter needs a non-empty start or value box.
            if (chkIndx.Checked)
            {
                if (string.IsNullOrEmpty(txtIndxB.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PMARK_SETTING_DETAIL.NEEDCATEGORY"]);
                    return;
                }
            }
            
            if (chkPmark.Checked)
            {
                if (string.IsNullOrEmpty(txtPmark.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.UPR4_DEF.PMARKNOTNULL"]);
                    return;
                }
            }

            if (chkBilType.Checked)
            {
                if (string.IsNullOrEmpty(txtBilType.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.BILLIDNOTNULL"]);
                    return;
                }
            }
            if (chkPrdNo.Checked)
            {
                if (string.IsNullOrEmpty(txtPrdNoB.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.UPR4_DEF.PRD_NONOTNULL"]);
                    return;
                }
            }

            if (chkCust.Checked)
            {
                if (string.IsNullOrEmpty(txtCustB.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CUSNULL"]);
                    return;
                }
            }

            // Load resets SelectedIndex to -1, so this check forces the user to pick one of the
            // two V_TYPE entries.
            if (lstVtype.SelectedValue == null || string.IsNullOrEmpty(lstVtype.SelectedValue.ToString()))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.V_TYPEISNULL"]);
                return;
            }
            #endregion

            try
            {
                #region 获取客户
                // "1<>1" is false for every row, so DataTable.Select returns no rows and an
                // unticked dimension contributes nothing to the loops.
                string custQW = "1<>1";
                if (chkCust.Checked)
                {
                    // Include-sub mode runs the SQL built by CommonHelper.GetCustChkWhere and
                    // lists every returned CUS_NO with its quotes doubled. Two rows A01 and A02
                    // give "CUS_NO IN ('A01','A02')", while zero rows fall back to "1<>1".
                    if (chkCusInc.Checked)
                    {
                        string custSql = "SELECT CUS_NO FROM CUST WHERE " + CommonHelper.GetCustChkWhere("CUS_NO", txtCustB.Text.Trim(), false);
                        Dictionary<string, object> dicParameter = new Dictionary<string, object>();
                        PriratecDataSet custDs = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", custSql, dicParameter);
                        DataRow[] dataRows = custDs.Tables[0].Select();
                        for (int i = 0; i < dataRows.Length; i++)
                        {
                            if (i == 0)
                            {
                                custQW = "'" + dataRows[i]["CUS_NO"].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                custQW = custQW + ",'" + dataRows[i]["CUS_NO"].ToString().Replace("'", "''") + "'";
                            }
                        }
                        custQW = dataRows.Length > 0 ? string.Format("CUS_NO IN ({0})", custQW) : "1<>1";
                    }
                    else
                    {
                        // The exclusion list starts with '' so NOT IN never gets an empty list.
                        // The box is split on ';' and empty pieces are skipped, so "C1;C2;"
                        // becomes "'','C1','C2'".
                        string notIn = "''";
                        string[] qz;
                        qz = txtCustN.Text.Split(';');
                        for (int i = 0; i < qz.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(qz[i]))
                            {
                                notIn = notIn + ",'" + qz[i].Replace("'", "''") + "'";
                            }
                        }

                        custQW = " CUS_NO>='" + txtCustB.Text.Replace("'", "''") + "' AND CUS_NO NOT IN (" + notIn + ")";
                        if (!string.IsNullOrEmpty(txtCustE.Text))
                        {
                            custQW = custQW + " AND CUS_NO<='" + txtCustE.Text.Replace("'", "''") + "'";
                        }

                        // Range mode also drops customers whose OBJ_ID is '2'; include-sub mode
                        // does not add this clause.
                        custQW += " AND OBJ_ID <> '2' ";
                    }
                }
                // The filter runs against the local CUST table held by DataAssistant, and the
                // matching rows drive the outer save loop.
                DataRow[] rowsCust = this.DataAssistant.LocalDataAssistant("CUST").Select(custQW);
                #endregion

                #region 获取区域
                string areaQW = "1<>1";
                if (chkArea.Checked)
                {
                    if (chkAreaInc.Checked)
                    {
                        // Each ';' in the area box becomes "','", so "N1;N2" is passed as
                        // "'N1','N2'". fn_GetSubArea builds the SQL with the "Y" flag, and the
                        // returned AREA_NO rows are listed the same way as the customers above.
                        string areaSql = CommonHelper.fn_GetSubArea("'" + txtAreaB.Text.Replace("'", "''").Replace(";", "','") + "'", "Y");
                        Dictionary<string, object> dicParameter = new Dictionary<string, object>();
                        PriratecDataSet custDs = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", areaSql, dicParameter);
                        DataRow[] dataRows = custDs.Tables[0].Select();
                        for (int i = 0; i < dataRows.Length; i++)
                        {
                            if (i == 0)
                            {
                                areaQW = "'" + dataRows[i]["AREA_NO"].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                areaQW = areaQW + ",'" + dataRows[i]["AREA_NO"].ToString().Replace("'", "''") + "'";
                            }
                        }
                        areaQW = dataRows.Length > 0 ? string.Format("AREA_NO IN ({0})", areaQW) : "1<>1";
                    }
                    else if( chkAreaPrdt.Checked)
                    {
                        // Area-product mode uses a single exact area, which is why the end area
                        // box is hidden while chkAreaPrdt is ticked.
                        areaQW = " AREA_NO='" + txtAreaB.Text.Replace("'", "''") + "'";
                    }
                    else
                    {
                        // Range mode: start bound, optional end bound, then the ';'-separated
                        // exclusions built as for customers.
                        areaQW = " AREA_NO>='" + txtAreaB.Text.Replace("'", "''") + "'";
                        if (!string.IsNullOrEmpty(txtAreaE.Text))
                        {
                            areaQW = areaQW + " AND AREA_NO<='" + txtAreaE.Text.Replace("'", "''") + "'";
                        }
                        string notIn = "''";
                        string[] qz;
                        qz = txtAreaN.Text.Split(';');
                        for (int i = 0; i < qz.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(qz[i]))
                            {
                                notIn = notIn + ",'" + qz[i].Replace("'", "''") + "'";
                            }
                        }
                        areaQW = areaQW + " AND AREA_NO NOT IN (" + notIn + ")";
                    }
                }
                // The area rows are used only when no customer rows were found, because customers
                // take priority in the loops.
                DataRow[] rowsArea = this.DataAssistant.LocalDataAssistant("AREA").Select(areaQW);
                #endregion

                #region 获取商品
                DataRow[] rowsPrdt = null;
                // Area-product mode takes its products from PRDT1 stock rows joined through the
                // warehouse owner to their area, using areaQW as the filter. Without chkPrdt1 only
                // rows with QTY > 0 count, and products whose NOUSE_DD has passed are left out.
                // GROUP BY keeps one row per product and mark, and PRD_MARK later overrides the
                // typed mark.
                if (chkAreaPrdt.Checked)//区域销售的商品 还要起针对商品可交易属性的条件
                {
                    string areaPrdSql = $@"SELECT P.PRD_NO, P1.PRD_MARK FROM  PRDT1 P1 " +
                                        $@" JOIN PRDT P ON P.PRD_NO = P1.PRD_NO " +
                                        $@" LEFT JOIN MY_WH M ON P1.WH=M.WH LEFT JOIN CUST C ON M.CUS_NO=C.CUS_NO LEFT JOIN AREA A ON C.CUS_ARE=A.AREA_NO " +
                                        $@" WHERE {areaQW} {(chkPrdt1.Checked ? "" : " AND P1.QTY > 0")} AND (P.NOUSE_DD IS NULL OR P.NOUSE_DD>getdate()) " +
                                        $@" GROUP BY P.PRD_NO,P1.PRD_MARK";
                    Dictionary<string, object> dicParameter = new Dictionary<string, object>();
                    dicParameter.Add("SQLSTRING", areaPrdSql);
                    // The SQL text goes to Query_Service.rem under the SQLSTRING key, and the rows
                    // come back in the first table.
                    PriratecDataSet dsPRDT = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", dicParameter);
                    rowsPrdt = dsPRDT.Tables[0].Select();
                }
                else
                {
                    // Plain product mode filters the local PRDT table. Start, end and exclusions
                    // work as for customers, and products already past NOUSE_DD are dropped.
                    string prdtQW = "1<>1";
                    if (chkPrdNo.Checked)
                    {
                        string notIn = "''";
                        string[] qz;
                        qz = txtPrdNoN.Text.Split(';');
                        for (int i = 0; i < qz.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(qz[i]))
                            {
                                notIn = notIn + ",'" + qz[i].Replace("'", "''") + "'";
                            }
                        }

                        prdtQW = " PRD_NO>='" + txtPrdNoB.Text.Replace("'", "''") + "' AND PRD_NO NOT IN (" + notIn + ")";
                        if (!string.IsNullOrEmpty(txtPrdNoE.Text))
                        {
                            prdtQW = prdtQW + " AND PRD_NO<='" + txtPrdNoE.Text.Replace("'", "''") + "'";
                        }

                        // The current time goes into the filter text as DateTime.Now.ToString(),
                        // so the comparison depends on the current culture's date format.
                        prdtQW = prdtQW + " AND (NOUSE_DD IS NULL  OR NOUSE_DD > '" + DateTime.Now.ToString() + "')";
                    }
                    rowsPrdt = this.DataAssistant.LocalDataAssistant("PRDT").Select(prdtQW);
                }


                #endregion

                #region 获取商品款式
                string indxQW = "1<>1";
                if (chkIndx.Checked)
                {
                    if (chkIdxInc.Checked)
                    {
                        // Include-sub mode takes the index rows from
                        // CommonHelper.GetSubIdxbyLocalFile and lists their IDX_NO values; an
                        // empty result falls back to "1<>1".
                        DataRow[] rows = CommonHelper.GetSubIdxbyLocalFile(txtIndxB.Text).Select();
                        for (int i = 0; i < rows.Length; i++)
                        {
                            if (i == 0)
                            {
                                indxQW = "'" + rows[i]["IDX_NO"].ToString() + "'";
                            }
                            else
                            {
                                indxQW = indxQW + ",'" + rows[i]["IDX_NO"].ToString() + "'";
                            }
                        }
                        indxQW = rows.Length > 0 ? string.Format("IDX_NO IN ({0})", indxQW) : "1<>1";
                    }
                    else
                    {
                        // Range mode builds start, optional end and ';'-separated exclusions like
                        // the customer filter; these values are inserted without doubling quotes.
                        indxQW = " IDX_NO>='" + txtIndxB.Text + "'";
                        if (!string.IsNullOrEmpty(txtIndxE.Text))
                        {
                            indxQW = indxQW + " AND IDX_NO<='" + txtIndxE.Text + "'";
                        }
                        string notIn = "''";
                        string[] qz = txtIndxN.Text.Split(';');
                        for (int i = 0; i < qz.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(qz[i]))
                            {
                                notIn = notIn + ",'" + qz[i] + "'";
                            }
                        }
                        indxQW = indxQW + " AND IDX_NO NOT IN (" + notIn + ")";
                    }
                }
                // The index rows are used only when no product rows were found.
                DataRow[] rowsIndx = this.DataAssistant.LocalDataAssistant("INDX").Select(indxQW);
                #endregion

               
                // Both counts start at 1 so each loop runs at least once when its dimension is
                // empty. With 3 customers, no products and 4 index rows, the loops make 3 x 4 = 12
                // combinations; with 3 customers and neither products nor index rows, they make 3
                // combinations that carry only CUS_NO.
                int custOrAreaCount = 1, prdtOrIndxCount = 1;
                if (rowsCust.Length > 0)
                {
                    custOrAreaCount = rowsCust.Length;
                }
                else if (rowsArea.Length > 0)
                {
                    custOrAreaCount = rowsArea.Length;
                }

                if (rowsPrdt.Length > 0)
                {
                    prdtOrIndxCount = rowsPrdt.Length;
                }
                else if (rowsIndx.Length > 0)
                {
                    prdtOrIndxCount = rowsIndx.Length;
                }
                // Types 1 and 2 share the Upr4 path; Pgm then picks the service.
                if (m_type == 1 || m_type == 2)
                {
                    #region 获取数据参数
                    // An empty box gives 0; text that is not a number makes Convert.ToDecimal
                    // throw, and the outer catch shows that message.
                    decimal VALUE = 0;//批量客户业务借贷款异动
                    if (!string.IsNullOrEmpty(txtQty.Text))
                    {
                        VALUE = Convert.ToDecimal(txtQty.Text);
                    }

                    decimal DIS_CNT = 0;
                    if (!string.IsNullOrEmpty(txtDisCnt.Text))
                    {
                        DIS_CNT = Convert.ToDecimal(txtDisCnt.Text);
                    }

                    decimal PRC = 0;
                    if (!string.IsNullOrEmpty(txtUp.Text))
                    {
                        PRC = Convert.ToDecimal(txtUp.Text);
                    }

                    // S_DD is written to each new row and also used in the duplicate filter below.
                    DateTime S_DD = Convert.ToDateTime(txtDateB.Text);

                    // V_TYPE becomes "0" or "1", the VNO values filled in by LoadDropList.
                    string V_TYPE = "";
                    if (lstVtype.SelectedValue != null)
                    {
                        V_TYPE = lstVtype.SelectedValue.ToString();
                    }
                    // This is the typed mark, but in the loop it is replaced by PRD_MARK whenever
                    // the product rows come from the area-product query.
                    string PMARK = txtPmark.Text;
                   
                    #endregion

                    #region 保存
                    Dictionary<string, object> dicParameter = new Dictionary<string, object>();
                    // The same dictionary is used to load the existing rows and later to save the
                    // changes.
                    dicParameter.Add("BATCH", "");

                    PriratecDataSet dsTemp = new PriratecDataSet();
                    // The loaded rows form the baseline for the duplicate check. New rows are
                    // added to the same table, so GetChanges later returns only the additions.
                    if (m_pgm == "DRPDEF")//业务借贷款异动参数逐笔输入
                    {
                        dsTemp = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Upr4_def.rem", dicParameter);
                    }
                    else if (m_pgm == "DRPDEF1")//业务借贷款异动参数批量输入
                    {
                        dsTemp = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Upr4_Def1.rem", dicParameter);
                    }
                    for (int i = 0; i < custOrAreaCount; i++)
                    {
                        for (int j = 0; j < prdtOrIndxCount; j++)
                        {
                            string AREA_NO = "", IDX1 = "", PRD_NO = "", CUS_NO = "";
                            // For index i a customer is used if one exists, otherwise an area; for
                            // index j a product, otherwise an index value.
                            if (rowsCust.Length > i)
                            {
                                CUS_NO = rowsCust[i]["CUS_NO"].ToString();
                            }
                            else if (rowsArea.Length > i)
                            {
                                AREA_NO = rowsArea[i]["AREA_NO"].ToString();
                            }

                            if (rowsPrdt.Length > j)
                            {
                                PRD_NO = rowsPrdt[j]["PRD_NO"].ToString();
                                if (rowsPrdt[j].Table.Columns.Contains("PRD_MARK"))
                                { PMARK = rowsPrdt[j]["PRD_MARK"].ToString(); }
                            }
                            else if (rowsIndx.Length > j)
                            {
                                IDX1 = rowsIndx[j]["IDX_NO"].ToString();
                            }

                            #region 判断是否存在相同数据
                            // Rows already loaded and rows added earlier in this loop are both
                            // searched on all six keys, so one repeated combination aborts the
                            // whole batch. Nothing is saved on abort, because the save happens
                            // after the loops.
                            if (dsTemp.Tables[0].Rows.Count > 0)
                            {
                                DataRow[] rowtemp = dsTemp.Tables[0].Select(string.Format(" PRD_NO = '{0}'" +
                                           " AND CUS_NO = '{1}'" +
                                           " AND PRD_MARK = '{2}'" +
                                           " AND S_DD = '{3}'" +
                                           " AND AREA_NO = '{4}'" +
                                           " AND IDX1 = '{5}' ", PRD_NO, CUS_NO, PMARK, S_DD, AREA_NO, IDX1));
                                if (rowtemp.Length > 0)
                                {
                                    CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.DATA_EXIST"]);
                                    return;
                                }
                            }
                            #endregion


                            // A combination with all four keys empty arises only when every lookup
                            // returned no rows; it is skipped rather than saved.
                            if (!string.IsNullOrEmpty(CUS_NO) || !string.IsNullOrEmpty(AREA_NO) || !string.IsNullOrEmpty(PRD_NO) || !string.IsNullOrEmpty(IDX1))
                            {
                                DataRow rowUpr4 = dsTemp.Tables[0].NewRow();
                                rowUpr4["CUS_NO"] = CUS_NO;
                                rowUpr4["V_TYPE"] = V_TYPE;
                                rowUpr4["PRD_NO"] = PRD_NO;
                                rowUpr4["PRD_MARK"] = PMARK;
                                rowUpr4["VALUE"] = VALUE;
                                rowUpr4["S_DD"] = S_DD;
                                rowUpr4["IDX1"] = IDX1;
                                rowUpr4["AREA_NO"] = AREA_NO;
                                // Records the current user and today's date with no time part.
                                rowUpr4["CHK_MAN"] = LoginUserHelper.USERID;
                                rowUpr4["CHK_DATE"] = DateTime.Today;

                                if (!string.IsNullOrEmpty(txtDateE.Text))
                                {
                                    rowUpr4["E_DD"] = Convert.ToDateTime(txtDateE.Text);
                                }
                                else
                                {
                                    rowUpr4["E_DD"] = DBNull.Value;
                                }

                                // Only the DRPDEF service gets the user and department columns.
                                if (m_pgm == "DRPDEF")
                                {
                                    rowUpr4["USR"] = LoginUserHelper.USERID;
                                    rowUpr4["DEP"] = LoginUserHelper.DEP;
                                }

                                dsTemp.Tables[0].Rows.Add(rowUpr4);
                            }
                        }
                    }

                    // GetChanges returns null when no rows were added, and then no call is made.
                    if (dsTemp.GetChanges() != null)
                    {
                        if (m_pgm == "DRPDEF")
                        {
                            Priratec.RemotingManagement.Data.CDataSetDataManager.UpdateDataSet("Upr4_def.rem", dsTemp.GetChanges(), dicParameter);
                        }
                        else if (m_pgm == "DRPDEF1")
                        {
                            Priratec.RemotingManagement.Data.CDataSetDataManager.UpdateDataSet("Upr4_Def1.rem", dsTemp.GetChanges(), dicParameter);
                        }
                    }
                    #endregion
                }
                else if (m_type == 3)
                {
                    #region 我的目标参数设定
                    // Type 3 needs IDX1 rows. With chkIndx1 unticked the filter is "1<>1", the
                    // lookup is empty and the message below stops the save.
                    string indx1Qw = "1<>1";

                    if (chkIndx1.Checked)
                    {
                        indx1Qw = " IDX1>='" + txtIndex1B.Text + "'";
                        if (!string.IsNullOrEmpty(txtIndex1E.Text))
                        {
                            indx1Qw = indx1Qw + " AND IDX1<='" + txtIndex1E.Text + "'";
                        }
                    }
                    DataRow[] rowsIndx1 = this.DataAssistant.LocalDataAssistant("INDX1").Select(indx1Qw);

                    if (rowsIndx1.Length == 0)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["MON.HINT.IDXNONULL"]);
                        return;
                    }

                    // Because the empty case has already returned, this count always ends up equal
                    // to rowsIndx1.Length.
                    int indx1Count = 1;

                    if (rowsIndx1.Length > 0)
                    {
                        indx1Count = rowsIndx1.Length;
                    }

                    #region 获取数据参数
                    // In type 3 the quantity box supplies the AMTN_ME amount; empty text gives 0.
                    decimal AMTN_ME = 0;//我的目标-业绩目标
                    if (!string.IsNullOrEmpty(txtQty.Text))
                    {
                        AMTN_ME = Convert.ToDecimal(txtQty.Text);
                    }

                    DateTime BDATE = Convert.ToDateTime(txtDateB.Text);
                    string PMARK = txtPmark.Text;

                    #endregion

                    #region 保存
                    Dictionary<string, object> dicParameter = new Dictionary<string, object>();
                    dicParameter.Add("BATCH", "");
                    // A false filter loads the Me_Role schema with no rows, so every row in the
                    // table is new. The same dictionary is then passed to GetInteger for the first
                    // ITM and to UpdateDataSet.
                    dicParameter.Add("SQLWHERE", "1<>1");
                    PriratecDataSet dsTemp = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Me_Role.rem", dicParameter);
                    // ITM numbering continues from this value and rises by one per row: a start of
                    // 5 with 6 rows gives 5 to 10.
                    int _ITM = Priratec.RemotingManagement.Data.CIntegerDataManager.GetInteger("Me_Role.rem", dicParameter);
                    // Three nested loops make custOrArea x prdtOrIndx x IDX1 rows: 2 areas, 3
                    // products and 2 IDX1 rows give 12 rows. Unlike types 1 and 2, there is no
                    // duplicate check and no skip of empty keys.
                    for (int i = 0; i < custOrAreaCount; i++)
                    {
                        for (int j = 0; j < prdtOrIndxCount; j++)
                        {
                            for (int c = 0; c < indx1Count; c++)
                            {
                                string AREA_NO = "", IDX1 = "", PRD_NO = "", CUS_NO = "", IDX_NO = "";
                                if (rowsCust.Length > i)
                                {
                                    CUS_NO = rowsCust[i]["CUS_NO"].ToString();
                                }
                                else if (rowsArea.Length > i)
                                {
                                    AREA_NO = rowsArea[i]["AREA_NO"].ToString();
                                }

                                if (rowsPrdt.Length > j)
                                {
                                    PRD_NO = rowsPrdt[j]["PRD_NO"].ToString();
                                }
                                else if (rowsIndx.Length > j)
                                {
                                    IDX_NO = rowsIndx[j]["IDX_NO"].ToString();
                                }

                                if (rowsIndx1.Length > c)
                                {
                                    IDX1 = rowsIndx1[c]["IDX1"].ToString();
                                }

                                #region 判断维度冲突
                                // An IDX1 row with CHK_COMP "T" may not be combined with a
                                // customer or an area, and one with CHK_SUM "T" may not be
                                // combined with a product, an index or a mark. The first conflict
                                // aborts the batch before anything is saved.
                                if (!string.IsNullOrEmpty(IDX1))
                                {
                                    if (rowsIndx1[c]["CHK_COMP"].ToString() == "T")
                                    {
                                        if (!string.IsNullOrEmpty(CUS_NO) || !string.IsNullOrEmpty(AREA_NO))
                                        {
                                            CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["MON.ME_ROLE.IDXALERT1"], IDX1));
                                            return;
                                        }
                                    }
                                    if (rowsIndx1[c]["CHK_SUM"].ToString() == "T")
                                    {
                                        if (!string.IsNullOrEmpty(PRD_NO) || !string.IsNullOrEmpty(IDX_NO) || !string.IsNullOrEmpty(PMARK))
                                        {
                                            CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["MON.ME_ROLE.IDXALERT2"], IDX1));
                                            return;
                                        }
                                    }
                                }
                                #endregion

                                DataRow rowMeRole = dsTemp.Tables[0].NewRow();
                                rowMeRole["ITM"] = _ITM++;
                                rowMeRole["BDATE"] = BDATE;
                                if (!string.IsNullOrEmpty(txtDateE.Text))
                                {
                                    rowMeRole["EDATE"] = Convert.ToDateTime(txtDateE.Text);
                                }
                                else
                                {
                                    rowMeRole["EDATE"] = DBNull.Value;
                                }
                                rowMeRole["PRD_NO"] = PRD_NO;
                                rowMeRole["PRD_MARK"] = PMARK;
                                rowMeRole["AMTN_ME"] = AMTN_ME;
                                rowMeRole["IDX_NO"] = IDX_NO;
                                rowMeRole["IDX1"] = IDX1;
                                rowMeRole["CUS_NO"] = CUS_NO;
                                rowMeRole["AREA_NO"] = AREA_NO;
                                dsTemp.Tables[0].Rows.Add(rowMeRole);
                            }
                        }
                    }

                    if (dsTemp.GetChanges() != null)
                    {
                        Priratec.RemotingManagement.Data.CDataSetDataManager.UpdateDataSet("Me_Role.rem", dsTemp.GetChanges(), dicParameter);
                    }
                    #endregion


                    #endregion
                }

                // DialogResult OK closes the modal dialog. This line is also reached when Type is
                // not 1, 2 or 3.
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The rows built so far live only in the local dataset, so after an error they are
                // dropped along with it.
                CMessageBox.Show(ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// 获取币种
        /// </summary>
        /// <returns></returns>
        private PriratecDataSet GetCurId()
        {

            // Returns the distinct CUR_ID and NAME rows plus one fixed row added by UNION ALL, run
            // through Query_Service.rem by CQueryDataManager.DoSQLString.
            string sql = "SELECT DISTINCT CUR_ID,NAME FROM CUR_ID union all SELECT '000000' as CUR_ID,'000000' as NAME ";
            return Priratec.RemotingManagement.Data.CQueryDataManager.DoSQLString("Query_Service.rem", "", "CUR_ID", sql, "");
        }


        #region (批量客户业务借贷款异动)CheckedChanged
        /// <summary>
        /// One handler serves every filter checkbox the designer wires to it and dispatches on the
        /// sender's Name. chkIndx1 matches no case and reaches default, which toggles the IDX1
        /// range boxes.
        /// </summary>
        private void chkCust_CheckedChanged(object sender, EventArgs e)
        {
            CCheckBox chk = (CCheckBox)sender;
            switch (chk.Name)
            {
                case "chkCust":
                    // Ticking customers unticks areas, which re-enters this handler through the
                    // chkArea case and clears the area inputs, so customer and area filters never
                    // stay ticked together.
                    txtCustB.Enabled = txtCustE.Enabled = txtCustN.Enabled = chkCusInc.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        chkArea.Checked = false;
                    }
                    else
                    {
                        txtCustB.Text = "";
                        txtCustE.Text = "";
                        txtCustN.Text = "";
                        // Unticking chkCusInc fires chkCusInc_CheckedChanged, which restores the
                        // range layout.
                        chkCusInc.Checked = false;
                    }
                    break;
                case "chkPrdNo":
                    txtPrdNoB.Enabled = txtPrdNoE.Enabled = txtPrdNoN.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        // Product, index and area-product sources exclude each other; each uncheck
                        // re-enters this handler for the control being cleared.
                        chkIndx.Checked = false;
                        this.chkAreaPrdt.Checked = false;
                        this.chkPrdt1.Checked = false;
                    }
                    else
                    {
                        txtPrdNoB.Text = "";
                        txtPrdNoE.Text = "";
                        txtPrdNoN.Text = "";
                    }
                    break;

                case "chkBilType":
                    // The row filter is set before the box is enabled, so the first lookup is
                    // already narrowed.
                    if (!string.IsNullOrEmpty(bilTypeQW))
                    {
                        txtBilType.RowFilter = bilTypeQW;
                    }
                    txtBilType.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtBilType.Text = "";
                    }
                    break;
                case "chkPmark":
                    txtPmark.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtPmark.Text = "";
                    }
                    break;
                case "chkIndx":
                    txtIndxB.Enabled = txtIndxE.Enabled = txtIndxN.Enabled = chkIdxInc.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        chkPrdNo.Checked = false;
                        this.chkAreaPrdt.Checked = false;
                        this.chkPrdt1.Checked = false;

                    }
                    else
                    {
                        txtIndxB.Text = "";
                        txtIndxE.Text = "";
                        txtIndxN.Text = "";
                        chkIdxInc.Checked = false;
                    }
                    break;

                case "chkArea":
                    // The area product options are usable only while an area filter is on;
                    // unticking the area clears them along with the area boxes.
                    this.chkPrdt1.Enabled = this.chkAreaPrdt.Enabled = txtAreaB.Enabled = txtAreaE.Enabled = txtAreaN.Enabled = chkAreaInc.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        chkCust.Checked = false;
                    }
                    else
                    {
                        txtAreaB.Text = "";
                        txtAreaE.Text = "";
                        txtAreaN.Text = "";
                        this.chkAreaPrdt.Checked = false;
                        this.chkPrdt1.Checked = false;
                        chkAreaInc.Checked = false;
                    }
                    break;
                case "ChkCurId":
                    if (!chk.Checked)
                    {
                        lstVtype.SelectedIndex = -1;
                    }
                    break;

                case "chkQty":
                    txtQty.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtQty.Text = "";
                    }
                    break;

                case "chkUp":
                    txtUp.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtUp.Text = "";
                    }
                    break;

                case "chkDisCnt":
                    txtDisCnt.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtDisCnt.Text = "";
                    }
                    break;
                case "chkAreaPrdt":
                    // Area-product mode uses one exact area, so the end area box and its label are
                    // hidden. Unticking chkPmark clears the typed mark, leaving PRD_MARK from the
                    // query as the mark source.
                    this.cLabel10.Visible = this.txtAreaE.Visible = !chk.Checked;
                    if (chk.Checked)
                    {
                        this.chkPrdNo.Checked = false;
                        this.chkIndx.Checked = false;
                        this.chkPmark.Checked = false;
                    }
                    break;
                default:
                    // Reached by chkIndx1 and by any other sender whose name matches no case
                    // above.
                    txtIndex1B.Enabled = txtIndex1E.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtIndex1B.Text = "";
                        txtIndex1E.Text = "";
                    }
                    break;
            }
        }
        #endregion

        #region 料号文本框右键菜单生成事件
        /// <summary>
        /// The menu item's Tag holds its target box. Item 0 opens that box's own query form, and
        /// the other item opens CMQWinEditPrdt; multi-select is turned on only when the target is
        /// txtPrdNoN.
        /// </summary>
        private void prdNo_MenuItemClick(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null)
            {
                if (mi.Index == 0)
                {
                    ((CTextBox4Button)mi.Tag).ShowQueryForm(false);
                }
                else
                {
                    using (CMQWinEditPrdt frmEdit = new CMQWinEditPrdt(this.PGM, this.FormRights, this.PropertyDataHelper))
                    {

                        CTextBox4Button txtbox = (CTextBox4Button)mi.Tag;

                        if (txtbox.Name == "txtPrdNoN")
                        {
                            frmEdit.MutiSelect = true;
                        }
                        else
                        {
                            frmEdit.MutiSelect = false;
                        }

                        if (frmEdit.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // Merge gathers the selection into a fresh DataSet so its rows can be
                            // read from the first table. The box is cleared first, and a PRD_NO
                            // already followed by ';' is not added twice; in single-select mode no
                            // separator is written.
                            DataSet ds = new DataSet();
                            ds.Merge(frmEdit.SelectRow);

                            if (ds.Tables.Count > 0)
                            {
                                txtbox.Text = "";
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    if (txtbox.Text.IndexOf(dr["PRD_NO"].ToString() + ";") == -1)
                                    {
                                        txtbox.Text += dr["PRD_NO"].ToString();
                                        if (frmEdit.MutiSelect)
                                        {
                                            txtbox.Text += ";";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 起始字段失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCustB_Leave(object sender, EventArgs e)
        {
            // Shared Leave handler for the five start boxes. When the matching end box is empty it
            // copies the start into it, so one value becomes a one-item range: leaving txtCustB
            // with "C100" and an empty txtCustE sets txtCustE to "C100".
            CTextBox4Button txt_base = (CTextBox4Button)sender;
            CTextBox4Button txt_end = null;

            #region 设置结束字段对应的控件
            switch (txt_base.Name)
            {
                case "txtCustB":
                    txt_end = this.txtCustE;
                    break;
                case "txtPrdNoB":
                    txt_end = this.txtPrdNoE;
                    break;
                case "txtIndxB":
                    txt_end = this.txtIndxE;
                    break;
                case "txtAreaB":
                    txt_end = this.txtAreaE;
                    break;
                case "txtIndex1B":
                    txt_end = this.txtIndex1E;
                    break;
                default:
                    break;
            }
            #endregion

            if (txt_end != null && string.IsNullOrEmpty(txt_end.Text))
            {
                txt_end.Text = txt_base.Text;
            }
        }

        /// <summary>
        /// 多选文本框按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCustN_ButtonClick(object sender, EventArgs e)
        {
            // Opens a multi-select picker limited to the current start and end customers.
            // RowFilter uses the raw text, while SQLWhere doubles single quotes. The current
            // exclusions are passed in through ReturnValue, and the result is copied back only
            // when the dialog returns Yes.
            using (CMultiSelectForm multiSelectForm = new CMultiSelectForm())
            {
                multiSelectForm.QueryWinID = "CUST1";
                multiSelectForm.RowFilter = "CUS_NO >= '" + txtCustB.Text + "'";
                multiSelectForm.SQLWhere = "CUS_NO >= '" + txtCustB.Text.Replace("'", "''") + "'";

                if (!string.IsNullOrEmpty(txtCustE.Text))
                {
                    multiSelectForm.RowFilter += " AND CUS_NO <= '" + txtCustE.Text + "'";
                    multiSelectForm.SQLWhere += " AND CUS_NO <= '" + txtCustE.Text.Replace("'", "''") + "'";
                }

                multiSelectForm.CreateByTextBox = true;
                multiSelectForm.ReturnValue = txtCustN.Text;
                multiSelectForm.DisplayFields = new string[] { "CUS_NO", "NAME" };
                if (multiSelectForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    txtCustN.Text = multiSelectForm.ReturnValue;
                }
            }
        }

        /// <summary>
        /// Same exclusion picker as for customers, limited to the product range and showing PRD_NO
        /// and NAME.
        /// </summary>
        private void txtPrdNoN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm multiSelectForm = new CMultiSelectForm())
            {
                multiSelectForm.QueryWinID = "PRDT2";
                multiSelectForm.RowFilter = "PRD_NO >= '" + txtPrdNoB.Text + "'";
                multiSelectForm.SQLWhere = "PRD_NO >= '" + txtPrdNoB.Text.Replace("'", "''") + "'";

                if (!string.IsNullOrEmpty(txtPrdNoE.Text))
                {
                    multiSelectForm.RowFilter += " AND PRD_NO <= '" + txtPrdNoE.Text + "'";
                    multiSelectForm.SQLWhere += " AND PRD_NO <= '" + txtPrdNoE.Text.Replace("'", "''") + "'";
                }

                multiSelectForm.CreateByTextBox = true;
                multiSelectForm.ReturnValue = txtPrdNoN.Text;
                multiSelectForm.DisplayFields = new string[] { "PRD_NO", "NAME" };
                if (multiSelectForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    txtPrdNoN.Text = multiSelectForm.ReturnValue;
                }
            }
        }

        private void txtCustB_FormatString(object sender, ConvertEventArgs e)
        {
            // Formatting is delegated to the local CUST data with the SNM field.
            this.DataAssistant.LocalDataAssistant("CUST").FormatString("SNM", e);
        }

        private void CMUpr4Batch_Load(object sender, EventArgs e)
        {

            // Each menu item's Tag stores its owning box, so the one shared click handler knows
            // which box to fill.
            txtPrdNoB.PopupMenu = new CContextMenu();
            txtPrdNoB.PopupMenu.MenuItems.Add(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_ALL"], prdNo_MenuItemClick);
            txtPrdNoB.PopupMenu.MenuItems[0].Tag = txtPrdNoB;
            txtPrdNoB.PopupMenu.MenuItems.Add(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_WH"], prdNo_MenuItemClick);
            txtPrdNoB.PopupMenu.MenuItems[1].Tag = txtPrdNoB;

            txtPrdNoE.PopupMenu = new CContextMenu();
            txtPrdNoE.PopupMenu.MenuItems.Add(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_ALL"], prdNo_MenuItemClick);
            txtPrdNoE.PopupMenu.MenuItems[0].Tag = txtPrdNoE;
            txtPrdNoE.PopupMenu.MenuItems.Add(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_WH"], prdNo_MenuItemClick);
            txtPrdNoE.PopupMenu.MenuItems[1].Tag = txtPrdNoE;
            LoadDropList();
            // No V_TYPE is preselected, so btnOk_Click's check makes the user choose one.
            lstVtype.SelectedIndex = -1;
            // The start date is the first day of the current month, built without zero padding, so
            // March gives "-3-01".
            this.txtDateB.Value = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + "01";
            // The end date is the first day of the month plus one month minus one day; for a
            // 30-day month this gives the 30th.
            this.txtDateE.Value= Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + "01").AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");

        }

        /// <summary>
        /// Builds a two-row table, VNO "0" and "1" with localized names, and binds it through
        /// DefaultView. Because ValueMember is VNO, SelectedValue is "0" or "1" and becomes V_TYPE.
        /// </summary>
        private void LoadDropList()
        {
            DataTable rowDate = new DataTable();
            DataColumn NO = new DataColumn("VNO", typeof(string));
            DataColumn NAME = new DataColumn("NAME", typeof(string));
            rowDate.Columns.Add(NO);
            rowDate.Columns.Add(NAME);
            DataRow fixedRow = rowDate.NewRow();
            fixedRow["VNO"] = "0";
            fixedRow["NAME"] = ResourceHelper.ResourceManager["INV.DRPTT.FIXVALUE"]; 
            rowDate.Rows.Add(fixedRow);
            DataRow rateRow = rowDate.NewRow();
            rateRow["VNO"] = "1";
            rateRow["NAME"] = ResourceHelper.ResourceManager["INV.DRPTT.RATEVALUE"]; 
            rowDate.Rows.Add(rateRow);
            this.lstVtype.DataSource = rowDate.DefaultView;
            this.lstVtype.DisplayMember = "NAME";
            this.lstVtype.ValueMember = "VNO";
        }
        #region 根据单选按钮的选择，显示/隐藏起止文本框
        /// <summary>
        /// Every toggle clears all three boxes. When ticked, the end and exclusion boxes and their
        /// three labels are hidden, and the checkbox moves to (col, row) and spans two columns,
        /// into the space the hidden label freed. When unticked, it returns to (col1, row1) with a
        /// span of 1 and everything is shown again.
        /// </summary>
        private void Chkidx(CCheckBox chk, CTextBox4Button tb1, CTextBox4Button tb2, CTextBox4Button tb3, CLabel lbl1, CLabel lbl2, CLabel lbl3
             , int col, int row, int col1, int row1)
        {

            tb1.Text = tb2.Text = tb3.Text = "";
            if (chk.Checked)//范围
            {
                tb2.Visible = tb3.Visible = lbl1.Visible = lbl2.Visible = lbl3.Visible = false;
                if (tb1.Parent != null)
                {
                    (tb1.Parent as TableLayoutPanel).SetColumnSpan(chk, 2);
                    (tb1.Parent as TableLayoutPanel).SetColumn(chk, col);
                    (tb1.Parent as TableLayoutPanel).SetRow(chk, row);
                }
            }
            else
            {
                // tb1 takes tb2's width again so the start box matches the end box once the range
                // layout returns.
                tb1.Width = tb2.Width;
                if (tb1.Parent != null)
                {
                    (tb1.Parent as TableLayoutPanel).SetColumnSpan(chk, 1);
                    (tb1.Parent as TableLayoutPanel).SetColumn(chk, col1);
                    (tb1.Parent as TableLayoutPanel).SetRow(chk, row1);
                }
                tb2.Visible = tb3.Visible = lbl1.Visible = lbl2.Visible = lbl3.Visible = true;
            }
        }


        private void chkCusInc_CheckedChanged(object sender, EventArgs e)
        {
            // The customer include box moves to column 2 of row 0, where the hidden cLabel7 sits,
            // and returns to column 7 when unticked.
            Chkidx(sender as CCheckBox, this.txtCustB, this.txtCustE, this.txtCustN, this.cLabel7, this.cLabel11, this.cLabel13, 2, 0, 7, 0);
        }

        private void chkIdxInc_CheckedChanged(object sender, EventArgs e)
        {
            // The index include box uses row 5: column 2 when ticked, column 7 when unticked.
            Chkidx(sender as CCheckBox, this.txtIndxB, this.txtIndxE, this.txtIndxN, this.cLabel9, this.cLabel16, this.cLabel15, 2, 5, 7, 5);
        }

        private void chkAreaInc_CheckedChanged(object sender, EventArgs e)
        {
            // The area include box uses row 6: column 2 when ticked, column 7 when unticked.
            Chkidx(sender as CCheckBox, this.txtAreaB, this.txtAreaE, this.txtAreaN, this.cLabel10, this.cLabel17, this.cLabel6, 2, 6, 7, 6);
        }

        /// <summary>
        /// Unlike the customer picker, each bound is added only when its box is filled, and " AND "
        /// is inserted only after an earlier clause. With only an end of "I9" the filter is "IDX_NO
        /// &lt;= 'I9'"; with neither box filled it stays empty.
        /// </summary>
        private void txtIndxN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm multiSelectForm = new CMultiSelectForm())
            {
                multiSelectForm.QueryWinID = "INDX";
                if (!string.IsNullOrEmpty(txtIndxB.Text))
                {
                    multiSelectForm.RowFilter = "IDX_NO >= '" + txtIndxB.Text + "'";
                    multiSelectForm.SQLWhere = "IDX_NO >= '" + txtIndxB.Text.Replace("'", "''") + "'";
                }
                if (!string.IsNullOrEmpty(txtIndxE.Text))
                {
                    multiSelectForm.RowFilter += (string.IsNullOrEmpty(multiSelectForm.RowFilter) ? "" : " AND ") + "IDX_NO <= '" + txtIndxE.Text + "'";
                    multiSelectForm.SQLWhere += (string.IsNullOrEmpty(multiSelectForm.SQLWhere) ? "" : " AND ") + "IDX_NO <= '" + txtIndxE.Text.Replace("'", "''") + "'";
                }

                multiSelectForm.CreateByTextBox = true;
                multiSelectForm.ReturnValue = txtIndxN.Text;
                multiSelectForm.DisplayFields = new string[] { "IDX_NO", "NAME" };
                if (multiSelectForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    txtIndxN.Text = multiSelectForm.ReturnValue;
                }
            }
        }

        /// <summary>
        /// Builds its bounds the same way as the index picker, over AREA_ALL and showing AREA_NO
        /// and NAME; the result is written back only on Yes.
        /// </summary>
        private void txtAreaN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm multiSelectForm = new CMultiSelectForm())
            {
                multiSelectForm.QueryWinID = "AREA_ALL";
                if (!string.IsNullOrEmpty(txtAreaB.Text))
                {
                    multiSelectForm.RowFilter = "AREA_NO >= '" + txtAreaB.Text + "'";
                    multiSelectForm.SQLWhere = "AREA_NO >= '" + txtAreaB.Text.Replace("'", "''") + "'";
                }
                if (!string.IsNullOrEmpty(txtAreaE.Text))
                {
                    multiSelectForm.RowFilter += (string.IsNullOrEmpty(multiSelectForm.RowFilter) ? "" : " AND ") + "AREA_NO <= '" + txtAreaE.Text + "'";
                    multiSelectForm.SQLWhere += (string.IsNullOrEmpty(multiSelectForm.SQLWhere) ? "" : " AND ") + "AREA_NO <= '" + txtAreaE.Text.Replace("'", "''") + "'";
                }

                multiSelectForm.CreateByTextBox = true;
                multiSelectForm.ReturnValue = txtAreaN.Text;
                multiSelectForm.DisplayFields = new string[] { "AREA_NO", "NAME" };
                if (multiSelectForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    txtAreaN.Text = multiSelectForm.ReturnValue;
                }
            }
        }

    
        #endregion

    }
}
