/*
 * Opens a dialog that applies one set of values to many rows of a caller-supplied table at once.
 * The caller sets SourceDt and Type before showing the form. On OK, btnOk_Click first validates
 * the criteria. It then builds a customer-or-area list and a product-or-index list from local data
 * files or server queries, pairs every entry of the first list with every entry of the second, and
 * writes quantity, unit price, value type and dates into the matching rows. The changes are posted
 * through an update service chosen by the program code given to the constructor. A shared checkbox
 * handler enables, clears and mutually excludes the criteria groups, and other handlers fill end
 * boxes and semicolon-separated exclusion lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Helpers;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public partial class CMUpr4Mult : CMForm
    {
        /// <summary>
        /// Row filter given to the bill-type lookup box whenever chkBilType changes. The default
        /// "1&lt;&gt;1" is false for every row, so unless a caller assigns another condition, the
        /// filter matches no row.
        /// </summary>
        public string bilTypeQW = "1<>1";
        /// <summary>
        /// 本地数据集(用来redata查询条件)
        /// </summary>
        private DataTable sourceDt = null;
        /// <summary>
        /// 本地数据集
        /// </summary>
        public DataTable SourceDt
        {
            get { return sourceDt; }
            set { sourceDt = value; }
        }

        /// <summary>
        /// 物料Table
        /// </summary>
        private string m_tableName = "DRPT_DR";
        /// <summary>
        /// 物料Table
        /// </summary>
        public string TableName
        {
            get { return m_tableName; }
            set { m_tableName = value; }
        }

        /// <summary>
        /// Program code from the constructor. btnOk_Click saves only when it is "DRPDEF" or
        /// "DRPDEF1", and each of these maps to its own update service.
        /// </summary>
        private string m_pgm = "";
        /// <summary>
        /// 来源单止
        /// </summary>
        public string Pgm
        {
            get { return m_pgm; }
            set { m_pgm = value; }
        }

        /// <summary>
        /// Only values 1 and 2 make btnOk_Click edit and save rows. Any other value still runs
        /// validation and the lookups, then closes with DialogResult.OK without changing anything.
        /// </summary>
        private int m_type;
        /// <summary>
        /// 基准类型(0:折扣单;1:价格目录,2:标准价格,3:内购标准价格,5:限制购买,6:信用额度,7:加急费用,8折扣查询,9:推荐折扣,11:收款目标,
        /// 12:订金目标,13:佣金目标,18:销售配额标准,19:销售配额目标,20:售点目标)
        /// </summary>
        public int Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public CMUpr4Mult(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper) :
            base(pgm, formRights, propertyHelper)
        {
            // Kept so btnOk_Click can pick the update service after the base constructor has also
            // received pgm.
            this.m_pgm = pgm;
            InitializeComponent();

            // Outside the designer, when the company property FINDBILL_ROLE is "T", the rights
            // passed in are replaced by the rights looked up for pgm.
            if (!DesignMode && Global.CompHelper.Information.DRP_Prop["FINDBILL_ROLE"].ToString() == "T")
                FormRights = CommonHelper.GetFormRights(pgm);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Without a source table there is nothing to edit, so the click is ignored silently
            // and the dialog stays open.
            if (sourceDt == null)
                return;

            //检查查询条件
            if (chkArea.Checked == false && chkCust.Checked == false && chkIndx.Checked == false && chkBilType.Checked ==false && chkPmark.Checked ==false && chkPrdNo.Checked == false)
            {
                // Reached when none of the area, customer, index, bill type, mark or product
                // criteria is ticked. The value fields on their own select no rows.
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CONDITIONNOTNULL"]);
                return;
            }
            // The begin date is required even though it is written only when chkDateB is ticked.
            // The Load handler fills it with the first day of the current month.
            if (string.IsNullOrEmpty(txtDateB.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.UPR4_DEF.S_DDNOTNULL"]);
                return;
            }
            // An empty end date is accepted as open-ended. Otherwise both texts are parsed and the
            // begin must not be later than the end.
            if (!string.IsNullOrEmpty(txtDateE.Text))
            {
                //结束日期要大于开始日期
                if (Convert.ToDateTime(txtDateB.Text) > Convert.ToDateTime(txtDateE.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MON.ME_ROLE.DATE_RANGE"]);
                    return;
                }
            }
            // Area-with-stock mode matches one exact area code, so it needs a begin area.
            if (chkArea.Checked && chkAreaPrdt.Checked && string.IsNullOrEmpty(txtAreaB.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.AREANULL"]);
                return;
            }
            if (chkPrdNo.Checked && string.IsNullOrEmpty(txtPrdNoB.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.UPR4_DEF.PRD_NONOTNULL"]);
                return;
            }
            // SelectedValue is "0" or "1" from LoadDropList. Load clears the selection, so the
            // user must pick one explicitly.
            if (lstVtype.SelectedValue == null || String.IsNullOrEmpty(lstVtype.SelectedValue.ToString()))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.V_TYPEISNULL"]);
                return;
            }

            //取出数据从资料文件
            //客户依索引码
            try
            {
                // Each lookup filter starts as "1<>1", which no row satisfies. An unticked
                // criterion therefore yields an empty row array rather than every row.
                string wstrFilter = "1<>1";

                if (chkCust.Checked)
                {
                    if (chkCusInc.Checked)//含下层
                    {
                        // With sub-levels included, the customer codes come from a server query
                        // built from the begin code and are joined into an IN list. If the query
                        // returns no rows, the filter stays "1<>1" and no customer is selected.
                        string strSQL = "SELECT CUS_NO FROM CUST WHERE " + CommonHelper.GetCustChkWhere("CUS_NO", txtCustB.Text.Trim(), false);
                        Dictionary<string, object> p = new Dictionary<string, object>();
                        PriratecDataSet dsChkCus = CReportDataManager.Load("Report.rem", strSQL, p);
                        DataRow[] drChkCus = dsChkCus.Tables[0].Select();
                        // The first code opens the list and later ones are appended after commas.
                        // For example, rows C1 and C2 give 'C1','C2', which becomes CUS_NO IN
                        // ('C1','C2').
                        for (int i = 0; i < drChkCus.Length; i++)
                        {
                            if (i == 0)
                                wstrFilter = "'" + drChkCus[i]["CUS_NO"].ToString().Replace("'", "''") + "'";
                            else
                                wstrFilter = wstrFilter + ",'" + drChkCus[i]["CUS_NO"].ToString().Replace("'", "''") + "'";
                        }
                        if (drChkCus.Length > 0)
                            wstrFilter = string.Format("CUS_NO IN ({0})", wstrFilter);
                    }
                    else
                    {
                        // noIN starts with an empty-string entry so the NOT IN list is never
                        // empty. "C01;C02;" splits into C01, C02 and a trailing empty item; the
                        // empty item is skipped, giving '','C01','C02'.
                        string noIN = "''";
                        string[] custN = txtCustN.Text.Split(';');
                        for (int i = 0; i < custN.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(custN[i]))
                            {
                                noIN = noIN + ",'" + custN[i].Replace("'", "''") + "'";
                            }
                        }
                        // Single quotes are doubled so codes that contain them stay inside the
                        // DataTable filter literals.
                        wstrFilter = " CUS_NO>='" + txtCustB.Text.Replace("'", "''") + "' AND CUS_NO NOT IN (" + noIN + ")";
                        if (!string.IsNullOrEmpty(txtCustE.Text))
                        {
                            wstrFilter = wstrFilter + " AND CUS_NO<='" + txtCustE.Text.Replace("'", "''") + "'";
                        }
                        // Customers whose OBJ_ID is '2' are kept out of the range.
                        wstrFilter += " AND OBJ_ID <> '2' "; //Mantis0000173: 轻型系统删除受客户取消字段影响，增加判断轻型客户过滤已取消的客户数据
                    }
                }
                // Filters the locally cached CUST table. With the untouched default filter, this
                // returns an empty array.
                DataRow[] drCust = DataAssistant.LocalDataAssistant("CUST").Select(wstrFilter);

                //条件判断
                wstrFilter = "1<>1";
                if (chkArea.Checked)
                {
                    if (chkAreaInc.Checked)//含下层
                    {
                        // The semicolon-separated begin text becomes a quoted list, so A1;A2 turns
                        // into 'A1','A2'. That list is passed with "Y" to fn_GetSubArea, whose SQL
                        // runs on the server; the resulting AREA_NO rows form an IN list.
                        string strSQL = CommonHelper.fn_GetSubArea("'" + txtAreaB.Text.Replace("'", "''").Replace(";", "','") + "'", "Y");

                        Dictionary<string, object> p = new Dictionary<string, object>();
                        PriratecDataSet dsArea = CReportDataManager.Load("Report.rem", strSQL, p);

                        DataRow[] drSubArea = dsArea.Tables[0].Select();
                        for (int i = 0; i < drSubArea.Length; i++)
                        {
                            if (i == 0)
                                wstrFilter = "'" + drSubArea[i]["AREA_NO"].ToString() + "'";
                            else
                                wstrFilter = wstrFilter + ",'" + drSubArea[i]["AREA_NO"].ToString() + "'";
                        }
                        if (drSubArea.Length > 0)
                            wstrFilter = string.Format("AREA_NO IN ({0})", wstrFilter);
                    }
                    else
                    {
                        // Area-with-stock mode uses one exact area, which matches the end box
                        // being hidden in that mode.
                        if (chkAreaPrdt.Checked)
                        {
                            wstrFilter = " AREA_NO='" + txtAreaB.Text.Replace("'", "''") + "'";
                        }
                        else
                        {
                            // Otherwise the filter is a begin-to-end range with the
                            // semicolon-separated exclusions added as NOT IN, built the same way
                            // as for customers.
                            wstrFilter = " AREA_NO>='" + txtAreaB.Text + "'";
                            if (!string.IsNullOrEmpty(txtAreaE.Text))
                            {
                                wstrFilter = wstrFilter + " AND AREA_NO<='" + txtAreaE.Text + "'";
                            }
                            string noIN = "''";
                            string[] gAreano = txtAreaN.Text.Split(';');
                            for (int i = 0; i < gAreano.Length; i++)
                            {
                                if (!string.IsNullOrEmpty(gAreano[i]))
                                {
                                    noIN = noIN + ",'" + gAreano[i] + "'";
                                }
                            }
                            wstrFilter = wstrFilter + " AND AREA_NO NOT IN (" + noIN + ")";
                        }
                    }
                }
                // drArea is read later only when no customer rows were found, since customers take
                // precedence on the first side of the pairing.
                DataRow[] drArea = DataAssistant.LocalDataAssistant("AREA").Select(wstrFilter);
                DataRow[] drProductIn = null;
                // In area-with-stock mode the product list ignores the product and index criteria,
                // which the checkbox handler unticks. It comes from a server query over PRDT1
                // stock rows joined through warehouse, customer and area, limited by the area
                // filter just built.
                if (chkAreaPrdt.Checked)
                {
                    // Unless chkPrdt1 is ticked, only stock rows with QTY above zero count.
                    // Products whose NOUSE_DD has passed are dropped, and GROUP BY makes each row
                    // a distinct product and mark pair.
                    string strSQL = "SELECT P.PRD_NO, P1.PRD_MARK " +
                              "FROM  PRDT1 P1 " +
                              "JOIN PRDT P ON P.PRD_NO = P1.PRD_NO " +
                              "LEFT JOIN MY_WH M ON P1.WH=M.WH " +
                              "LEFT JOIN CUST C ON M.CUS_NO=C.CUS_NO " +
                              "LEFT JOIN AREA A ON C.CUS_ARE=A.AREA_NO " +
                              "WHERE " + wstrFilter + (chkPrdt1.Checked ? "" : " AND P1.QTY > 0") +
                              " AND (P.NOUSE_DD IS NULL OR P.NOUSE_DD>getdate()) " +
                              " GROUP BY P.PRD_NO,P1.PRD_MARK";
                    Dictionary<string, object> p = new Dictionary<string, object>();
                    p.Add("SQLSTRING", strSQL);
                    // The SQL text travels in the SQLSTRING parameter to the query service. The
                    // first table of the result supplies the product rows.
                    PriratecDataSet dsArea = CDataSetDataManager.GetDataSet("Query_Service.rem", p);
                    drProductIn = dsArea.Tables[0].Select();
                }
                else
                {
                    // Otherwise products come from the local PRDT table by range with exclusions.
                    // The NOUSE_DD rule is checked against the current time in DateTime.ToString
                    // form.
                    wstrFilter = "1<>1";
                    if (chkPrdNo.Checked)
                    {
                        string noIN = "''";
                        string[] noN = txtPrdNoN.Text.Split(';');
                        for (int i = 0; i < noN.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(noN[i]))
                            {
                                noIN = noIN + ",'" + noN[i].Replace("'", "''") + "'";
                            }
                        }
                        wstrFilter = " PRD_NO>='" + txtPrdNoB.Text.Replace("'", "''") + "' AND PRD_NO NOT IN (" + noIN + ")";

                        if (!string.IsNullOrEmpty(txtPrdNoE.Text))
                        {
                            wstrFilter = wstrFilter + " AND PRD_NO<='" + txtPrdNoE.Text.Replace("'", "''") + "'";
                        }

                        wstrFilter = wstrFilter + " AND (NOUSE_DD IS NULL " + " OR NOUSE_DD > '" + DateTime.Now.ToString() + "')";
                    }
                    drProductIn = DataAssistant.LocalDataAssistant("PRDT").Select(wstrFilter);
                }
                //商品分类
                //索引码一依索引码
                wstrFilter = "1<>1";
                if (chkIndx.Checked)
                {
                    if (chkIdxInc.Checked)//含下层
                    {
                        // Sub-index codes for the begin code come from the local file helper, and
                        // their IDX_NO values form an IN list.
                        DataTable wdt = CommonHelper.GetSubIdxbyLocalFile(txtIndxB.Text);
                        DataRow[] drIdx = wdt.Select();
                        for (int i = 0; i < drIdx.Length; i++)
                        {
                            if (i == 0)
                                wstrFilter = "'" + drIdx[i]["IDX_NO"].ToString() + "'";
                            else
                                wstrFilter = wstrFilter + ",'" + drIdx[i]["IDX_NO"].ToString() + "'";
                        }
                        if (drIdx.Length > 0)
                            wstrFilter = string.Format("IDX_NO IN ({0})", wstrFilter);
                    }
                    else
                    {
                        // Without sub-levels this is a begin-to-end range minus the
                        // semicolon-separated exclusions.
                        wstrFilter = " IDX_NO>='" + txtIndxB.Text + "'";
                        if (!string.IsNullOrEmpty(txtIndxE.Text))
                        {
                            wstrFilter = wstrFilter + " AND IDX_NO<='" + txtIndxE.Text + "'";
                        }
                        string noIN = "''";
                        string[] id1N = txtIndxN.Text.Split(';');
                        for (int i = 0; i < id1N.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(id1N[i]))
                            {
                                noIN = noIN + ",'" + id1N[i] + "'";
                            }
                        }
                        wstrFilter = wstrFilter + " AND IDX_NO NOT IN (" + noIN + ")";
                    }

                }

                // Index rows are used on the product side only when no product rows were found.
                DataRow[] drIdx1 = DataAssistant.LocalDataAssistant("INDX").Select(wstrFilter);

                // Customers take precedence over areas. An empty side still counts as one pass so
                // the other side is processed. For example, 3 customers and no products or index
                // codes give ICustN 3 and IPrdtN 1: three filters, each with only CUS_NO.
                int ICustN = 1;
                if (drCust.Length > 0)
                {
                    ICustN = drCust.Length;
                }
                else if (drArea.Length > 0)
                {
                    ICustN = drArea.Length;
                }

                // Same rule on the product side: products first, then index codes, otherwise one
                // pass with no product key.
                int IPrdtN = 1;
                if (drProductIn.Length > 0)
                {
                    IPrdtN = drProductIn.Length;
                }
                else if (drIdx1.Length > 0)
                {
                    IPrdtN = drIdx1.Length;
                }

                string strCustNo, strPrdtNo, strIdx1, strAreaNo, strBillType;
                strBillType = txtBilType.Text;
                // strPmark starts as the typed mark. Each product row that has a PRD_MARK column
                // overwrites it, and that value is kept for later pairs.
                string strPmark = txtPmark.Text;
                string Pgm = this.m_type.ToString();
                decimal decVcnt = 0;
                decimal decUP = 0;
                string StrDate = "";
                string EndDate = "";
                string strVtype = "";
                
                // Extra parameter sent with the update call; BATCH is passed empty.
                Dictionary<string, object> p1 = new Dictionary<string, object>();
                p1.Add("BATCH", "");

                #region 销售订单折价单
                if (m_type == 1 || m_type == 2)//价格目录 拟用
                {
                    // sourceDt is merged into a new dataset. Edits are made to the rows of that
                    // merged set, and only its GetChanges are sent to the server.
                    PriratecDataSet dsUpr4Bil = new PriratecDataSet();
                    dsUpr4Bil.Merge(sourceDt);
                    for (int i = 0; i < ICustN; i++)
                    {
                        for (int j = 0; j < IPrdtN; j++)
                        {
                            // Keys are reset on every pass. The else-if branches set at most one
                            // of customer or area, and at most one of product or index.
                            strCustNo = strIdx1 = strPrdtNo = strAreaNo = null;
                            if (drCust.Length > i)
                            {
                                strCustNo = drCust[i]["CUS_NO"].ToString();
                            }
                            else if (drArea.Length > i)
                            {
                                strAreaNo = drArea[i]["AREA_NO"].ToString();
                            }

                            if (drProductIn.Length > j)
                            {
                                strPrdtNo = drProductIn[j]["PRD_NO"].ToString();
                                if (drProductIn[j].Table.Columns.Contains("PRD_MARK"))
                                {
                                    strPmark = drProductIn[j]["PRD_MARK"].ToString();
                                }
                            }
                            else if (drIdx1.Length > j)
                            {
                                strIdx1 = drIdx1[j]["IDX_NO"].ToString();
                            }

                            // A pair with no customer, area, product, index or bill type is
                            // skipped, so the filter never narrows rows by the mark alone or by
                            // nothing.
                            if (!string.IsNullOrEmpty(strCustNo) || !string.IsNullOrEmpty(strAreaNo)
                                 || !string.IsNullOrEmpty(strPrdtNo) || !string.IsNullOrEmpty(strIdx1) || !string.IsNullOrEmpty(strBillType))
                            {
                                // Example: customer C1, product P1 and bill type T give " 1=1  AND
                                // CUS_NO='C1' AND PRD_NO='P1' AND BIL_TYPE='T'", with PRD_MARK
                                // added when a mark is set.
                                wstrFilter = " 1=1 ";
                                if (!string.IsNullOrEmpty(strCustNo))
                                {
                                    wstrFilter = wstrFilter + " AND CUS_NO='" + strCustNo + "'";
                                }
                                if (!string.IsNullOrEmpty(strPrdtNo))
                                {
                                    wstrFilter = wstrFilter + " AND PRD_NO='" + strPrdtNo + "'";
                                }
                                if (!string.IsNullOrEmpty(strIdx1))
                                {
                                    wstrFilter = wstrFilter + " AND IDX1='" + strIdx1 + "'";
                                }
                                if (!string.IsNullOrEmpty(strAreaNo))
                                {
                                    wstrFilter = wstrFilter + " AND AREA_NO='" + strAreaNo + "'";
                                }
                                if (!string.IsNullOrEmpty(strBillType))
                                {
                                    wstrFilter = wstrFilter + " AND BIL_TYPE='" + strBillType.Replace("'", "''") + "'";
                                }
                                if (!String.IsNullOrEmpty(strPmark))
                                {
                                    wstrFilter = wstrFilter + " AND PRD_MARK='" + strPmark + "'";
                                }
                                // One pair can match several rows, for instance rows differing in
                                // columns not in the filter. Every matched row gets the same
                                // edits.
                                DataRow[] drUpr4Bil = dsUpr4Bil.Tables[0].Select(wstrFilter);
                                if (drUpr4Bil.Length > 0)
                                {
                                    //添加或修改
                                    foreach (DataRow drSaleBil2B in drUpr4Bil)
                                    {
                                        //判断是否修改折扣单价
                                        if (chkQty.Checked && !string.IsNullOrEmpty(txtQty.Text))
                                        {
                                            // Each edit applies only when its checkbox is ticked
                                            // and its box is non-empty. The decimal text is parsed
                                            // again for every row.
                                            decVcnt = Convert.ToDecimal(this.txtQty.Text);
                                            drSaleBil2B["VALUE"] = decVcnt;
                                        }
                                        if (chkUp.Checked && !string.IsNullOrEmpty(txtUp.Text))
                                        {
                                            decUP = Convert.ToDecimal(this.txtUp.Text);
                                            drSaleBil2B["UP"] = decUP;
                                        }

                                        // Validation already required a selection, so V_TYPE is
                                        // written for every matched row.
                                        if (lstVtype.SelectedValue != null )
                                        {
                                            strVtype = lstVtype.SelectedValue.ToString();
                                            drSaleBil2B["V_TYPE"] = strVtype;
                                        }
                                        //日期范围
                                        if (chkDateB.Checked && !string.IsNullOrEmpty(txtDateB.Text))
                                        {
                                            // Dates are written only when their checkbox is
                                            // ticked. The begin date is required, but it is
                                            // written only when chkDateB is ticked.
                                            drSaleBil2B["S_DD"] = Convert.ToDateTime(txtDateB.Text); ;
                                        }
                                        if (chkDateE.Checked && !string.IsNullOrEmpty(txtDateE.Text))
                                        {
                                            drSaleBil2B["E_DD"] = Convert.ToDateTime(this.txtDateE.Text);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //跟新数据库
                    if (dsUpr4Bil.GetChanges() != null)
                    {
                        // Only these two program codes have an update service. For other codes the
                        // edits stay in the merged set and are not saved.
                        if (this.m_pgm == "DRPDEF")
                        {
                            CDataSetDataManager.UpdateDataSet("Upr4_Def.rem", dsUpr4Bil.GetChanges(), p1);
                        }
                        else if (this.m_pgm == "DRPDEF1")
                        {
                            CDataSetDataManager.UpdateDataSet("Upr4_Def1.rem", dsUpr4Bil.GetChanges(), p1);
                        }
                    }
                }
                #endregion
                // Set only when everything above finished without an exception. An exception's
                // message is shown instead, and the dialog stays open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception expt)
            {
                CMessageBox.Show(expt.Message);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private PriratecDataSet GetCurId()
        {
            // The list of distinct currency ids and names gets one extra row whose id and name are
            // both '000000'.
            string sql = "SELECT DISTINCT CUR_ID,NAME FROM CUR_ID " +
                         "union all SELECT '000000' as CUR_ID,'000000' as NAME ";
            return CQueryDataManager.DoSQLString("Query_Service.rem", "", "CUR_ID", sql, "");

        }
        /// <summary>
        /// 选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkCust_CheckedChanged(object sender, EventArgs e)
        {
            // Shared handler for most criteria checkboxes, dispatched by control Name. Setting
            // another box's Checked raises this handler for that box, which then clears its own
            // fields, so exclusions cascade.
            CCheckBox chk = sender as CCheckBox;
            switch (chk.Name)
            {
                case "chkCust":
                    // The customer boxes and the sub-level checkbox follow this box's state.
                    txtCustB.Enabled = txtCustE.Enabled = txtCustN.Enabled = chkCusInc.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        // Customer and area criteria are mutually exclusive on the first side of
                        // the pairing.
                        chkArea.Checked = false;

                    }
                    else
                    {
                        // Unticking clears the texts, so stale codes can't reach btnOk_Click.
                        txtCustB.Text = string.Empty;
                        txtCustE.Text = string.Empty;
                        txtCustN.Text = string.Empty;
                        chkCusInc.Checked = false;
                    }
                    break;
                case "chkPrdNo":
                    txtPrdNoB.Enabled = txtPrdNoE.Enabled = txtPrdNoN.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        // Product range, index and area-with-stock are mutually exclusive ways to
                        // build the product side.
                        chkIndx.Checked = false;
                        chkAreaPrdt.Checked = false;
                        chkPrdt1.Checked = false;
                    }
                    else
                    {
                        txtPrdNoB.Text = string.Empty;
                        txtPrdNoE.Text = string.Empty;
                        txtPrdNoN.Text = string.Empty;
                    }
                    break;
                case "chkBilType":
                    // The lookup filter is refreshed on every toggle from bilTypeQW, which callers
                    // may change after construction.
                    if (!string.IsNullOrEmpty(this.bilTypeQW))
                    {
                        this.txtBilType.RowFilter = this.bilTypeQW;
                    }
                    txtBilType.Enabled = chk.Checked;
                    if (!chk.Checked)
                        txtBilType.Text = string.Empty;
                    break;
                case "chkPmark":
                    txtPmark.Enabled = chk.Checked;
                    if (!chk.Checked)
                        txtPmark.Text = string.Empty;
                    break;
                case "chkIndx":
                    // Index boxes and the sub-level checkbox follow this box, and ticking it
                    // unticks the other product-side modes.
                    txtIndxB.Enabled = txtIndxE.Enabled = txtIndxN.Enabled = chkIdxInc.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        chkPrdNo.Checked = false;
                        chkAreaPrdt.Checked = false;
                        chkPrdt1.Checked = false;
                    }
                    else
                    {
                        txtIndxB.Text = string.Empty;
                        txtIndxE.Text = string.Empty;
                        txtIndxN.Text = string.Empty;
                        chkIdxInc.Checked = false;
                    }
                    break;
                case "chkArea":
                    // chkPrdt1 and chkAreaPrdt depend on an area being chosen, so they are enabled
                    // only while this box is ticked and are unticked with it.
                    chkPrdt1.Enabled = chkAreaPrdt.Enabled = txtAreaB.Enabled = txtAreaE.Enabled = txtAreaN.Enabled = chkAreaInc.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        chkCust.Checked = false;
                    }
                    else
                    {
                        txtAreaB.Text = string.Empty;
                        txtAreaE.Text = string.Empty;
                        txtAreaN.Text = string.Empty;
                        chkAreaPrdt.Checked = false;
                        chkPrdt1.Checked = false;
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
                        txtQty.Text = string.Empty;
                    }
                    break;
                case "chkUp":
                    txtUp.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtUp.Text = string.Empty;
                    }
                    break;
                case "chkDisCnt":
                    txtDisCnt.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtDisCnt.Text = string.Empty;
                    }
                    break;
                case "chkAreaPrdt":
                    // In exact-area mode the end box and its label are hidden. The mark criterion
                    // is unticked because each stock row supplies its own PRD_MARK.
                    cLabel10.Visible = txtAreaE.Visible = chk.Checked == false;
                    if (chk.Checked)
                    {
                        chkPrdNo.Checked = false;
                        chkIndx.Checked = false;
                        chkPmark.Checked = false;
                    }
                    break;
                case "chkDateB":
                    // The date box is editable only while its checkbox is ticked. Its text is
                    // kept, because btnOk_Click always needs a begin date.
                    this.txtDateB.Enabled = chk.Checked;
                    break;
                case "chkDateE":
                    this.txtDateE.Enabled = chk.Checked;
                    break;
                // Of the boxes wired to this handler, only chkIndx1 reaches this branch. It
                // enables and clears the txtIndex1 range.
                default:
                    txtIndex1B.Enabled = txtIndex1E.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtIndex1B.Text = string.Empty;
                        txtIndex1E.Text = string.Empty;
                    }
                    break;
            }
        }

        private void prdNo_MenuItemClick(object sender, EventArgs e)
        {
            // Tag holds the text box the menu was built for. Item 0 opens that box's own query
            // window, and item 1 opens the product selection form.
            MenuItem item = sender as MenuItem;
            if (item != null)
            {
                if (item.Index == 0)
                {
                    ((CTextBox4Button)item.Tag).ShowQueryForm(false);
                }
                else
                {
                    using (CMQWinEditPrdt wForm = new CMQWinEditPrdt(this.PGM, this.FormRights, this.PropertyDataHelper))
                    {
                        CTextBox4Button wtb = (CTextBox4Button)item.Tag;
                        // Multi-select is turned on only for the exclusion box. The begin and end
                        // boxes take one code.
                        if (wtb.Name == "txtPrdNoN")
                        {
                            wForm.MutiSelect = true;
                        }
                        else
                        {
                            wForm.MutiSelect = false;
                        }
                        if (wForm.ShowDialog() == DialogResult.OK)
                        {
                            DataSet SelSet = new DataSet();
                            // The selected rows are merged into a fresh DataSet, then the box is
                            // cleared and refilled. In multi-select each code is followed by ';',
                            // e.g. P1;P2;, and the IndexOf check skips a code already present with
                            // ';'.
                            SelSet.Merge(wForm.SelectRow);
                            if (SelSet.Tables.Count > 0)
                            {
                                wtb.Text = string.Empty;
                                foreach (DataRow wRow in SelSet.Tables[0].Rows)
                                {
                                    if (wtb.Text.IndexOf(wRow["PRD_NO"].ToString() + ";") == -1)
                                    {
                                        wtb.Text += wRow["PRD_NO"].ToString();
                                        if (wForm.MutiSelect)
                                            wtb.Text += ";";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared Leave handler for the begin boxes. It fills an empty end box with the begin code,
        /// so leaving txtCustB with C100 and no end gives the range C100 to C100.
        /// </summary>
        private void txtCustB_Leave(object sender, EventArgs e)
        {//给起始客户（索引码）赋值给结束客户

            CTextBox4Button txtBegin = sender as CTextBox4Button;
            CTextBox4Button txtEnd = null;

            switch (txtBegin.Name)
            {
                case "txtCustB":
                    txtEnd = txtCustE;
                    break;
                case "txtPrdNoB":
                    txtEnd = txtPrdNoE;
                    break;
                case "txtIndxB":
                    txtEnd = txtIndxE;
                    break;
                case "txtAreaB":
                    txtEnd = txtAreaE;
                    break;
                case "txtIndex1B":
                    txtEnd = txtIndex1E;
                    break;
                default:
                    break;
            }
            // A non-empty end box is never overwritten, and an unknown sender leaves txtEnd null
            // so nothing changes.
            if (txtEnd != null)
            {
                if (string.IsNullOrEmpty(txtEnd.Text))
                {
                    txtEnd.Text = txtBegin.Text;
                }
            }
        }

        private void txtCustN_ButtonClick(object sender, EventArgs e)
        {
            // Opens a multi-select customer list limited to the current range. The current
            // exclusion text is passed in as ReturnValue, and only DialogResult.Yes writes the
            // result back.
            using (CMultiSelectForm f = new CMultiSelectForm())
            {
                f.QueryWinID = "CUST1";
                // With an empty begin box the condition is CUS_NO >= '', which every code passes.
                f.RowFilter = "CUS_NO >= '" + txtCustB.Text + "'";
                f.SQLWhere = "CUS_NO >= '" + txtCustB.Text + "'";
                if (!string.IsNullOrEmpty(this.txtCustE.Text))
                {
                    f.RowFilter += " AND CUS_NO <= '" + this.txtCustE.Text + "'";
                    f.SQLWhere += " AND CUS_NO <= '" + this.txtCustE.Text + "'";
                }
                f.CreateByTextBox = true;
                f.ReturnValue = this.txtCustN.Text;
                f.DisplayFields = new string[] { "CUS_NO", "NAME" };
                if (f.ShowDialog() == DialogResult.Yes)
                {
                    this.txtCustN.Text = f.ReturnValue;
                }
            }
        }
        /// <summary>
        /// 商品排除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPrdNoN_ButtonClick(object sender, EventArgs e)
        {
            // Same pattern for product exclusions, limited to the product begin-to-end range.
            using (CMultiSelectForm f = new CMultiSelectForm())
            {
                f.QueryWinID = "PRDT2";
                f.RowFilter = "PRD_NO >= '" + txtPrdNoB.Text + "'";
                f.SQLWhere = "PRD_NO >= '" + txtPrdNoB.Text + "'";
                if (!string.IsNullOrEmpty(this.txtPrdNoE.Text))
                {
                    f.RowFilter += " AND PRD_NO <= '" + this.txtPrdNoE.Text + "'";
                    f.SQLWhere += " AND PRD_NO <= '" + this.txtPrdNoE.Text + "'";
                }
                f.CreateByTextBox = true;
                f.ReturnValue = this.txtPrdNoN.Text;
                f.DisplayFields = new string[] { "PRD_NO", "NAME" };
                if (f.ShowDialog() == DialogResult.Yes)
                {
                    this.txtPrdNoN.Text = f.ReturnValue;
                }
            }
        }

        private void txtCustB_FormatString(object sender, ConvertEventArgs e)
        {
            // Formats the bound value through the local CUST data using its SNM field.
            this.DataAssistant.LocalDataAssistant("CUST").FormatString("SNM", e);
        }

        private void CMUpr4Mult_Load(object sender, EventArgs e)
        {
            //增加右键选项
            txtPrdNoB.PopupMenu = new CContextMenu();
            // Each item's Tag records the owning box, so the shared prdNo_MenuItemClick knows
            // which box to fill. Item 0 lists all products and item 1 lists by warehouse.
            txtPrdNoB.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_ALL"], new EventHandler(prdNo_MenuItemClick));
            txtPrdNoB.PopupMenu.MenuItems[0].Tag = txtPrdNoB;
            txtPrdNoB.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_WH"], new EventHandler(prdNo_MenuItemClick));
            txtPrdNoB.PopupMenu.MenuItems[1].Tag = txtPrdNoB;

            txtPrdNoE.PopupMenu = new CContextMenu();
            txtPrdNoE.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_ALL"], new EventHandler(prdNo_MenuItemClick));
            txtPrdNoE.PopupMenu.MenuItems[0].Tag = txtPrdNoE;
            txtPrdNoE.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_WH"], new EventHandler(prdNo_MenuItemClick));
            txtPrdNoE.PopupMenu.MenuItems[1].Tag = txtPrdNoE;
            // The list must be loaded before its selection is cleared on the next line.
            LoadDropList();
            // No value type is preselected, so btnOk_Click refuses to run until the user picks
            // one.
            this.lstVtype.SelectedIndex = -1;
            // The begin date is day 01 of the current month. The month isn't zero-padded, so month
            // 3 yields year-3-01.
            this.txtDateB.Value = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01";
            // The end date is that first day plus one month minus one day, which is the last day
            // of the current month (e.g. 30 for a 30-day month), formatted yyyy-MM-dd.
            this.txtDateE.Value = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01").AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// 下拉选项加载
        /// </summary>

        private void LoadDropList()
        {
            // Builds a two-row table in memory with VNO "0" and "1" and localized names.
            // ValueMember VNO makes SelectedValue the code that btnOk_Click writes into V_TYPE.
            DataTable dtVtype = new DataTable();
            DataColumn dcVNO = new DataColumn("VNO", typeof(string));
            DataColumn dcNAME = new DataColumn("NAME", typeof(string));
            dtVtype.Columns.Add(dcVNO);
            dtVtype.Columns.Add(dcNAME);
            DataRow drVcnt = dtVtype.NewRow();
            drVcnt["VNO"] = "0";
            drVcnt["NAME"] = ResourceHelper.ResourceManager["INV.DRPTT.FIXVALUE"];
            dtVtype.Rows.Add(drVcnt);
            DataRow drProduct = dtVtype.NewRow();
            drProduct["VNO"] = "1";
            drProduct["NAME"] = ResourceHelper.ResourceManager["INV.DRPTT.RATEVALUE"];
            dtVtype.Rows.Add(drProduct);

            this.lstVtype.DataSource = dtVtype.DefaultView;
            this.lstVtype.DisplayMember = "NAME";
            this.lstVtype.ValueMember = "VNO";
        }

        //含下层 自动切换（客户、商品分类、区域）
        private void Chkidx(CCheckBox chk, CTextBox4Button tb1, CTextBox4Button tb2, CTextBox4Button tb3,
                            CLabel lbl1, CLabel lbl2, CLabel lbl3, int col, int row,int col1 ,int row1)
        {
            // All three boxes are cleared on every toggle, so codes typed in one mode don't carry
            // into the other.
            tb1.Text = tb2.Text = tb3.Text = "";
            if (chk.Checked)//选中
            {
                // When ticked, only the begin box stays visible. The checkbox moves to cell
                // col,row and spans two columns, taking the place of the hidden label.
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
                // When unticked, the begin box takes the end box's width, the checkbox returns to
                // cell col1,row1 with span 1, and the hidden controls reappear.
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
            // For customers, ticking moves the checkbox to column 2 row 0 (cLabel7's cell), and
            // unticking returns it to column 7 row 0, its cell in the layout.
            Chkidx(sender as CCheckBox, txtCustB, txtCustE, txtCustN, cLabel7, cLabel11, cLabel13, 2, 0,7,0);
        }

        private void chkIdxInc_CheckedChanged(object sender, EventArgs e)
        {
            // Index row 5: the checkbox sits in column 2 when ticked and in column 7 when
            // unticked.
            Chkidx(sender as CCheckBox, txtIndxB, txtIndxE, txtIndxN, cLabel9, cLabel16, cLabel15, 2, 5,7,5);
        }

        private void chkAreaInc_CheckedChanged(object sender, EventArgs e)
        {
            // Area row 6, with the same columns as the other two groups.
            Chkidx(sender as CCheckBox, txtAreaB, txtAreaE, txtAreaN, cLabel10, cLabel17, cLabel6, 2, 6,7,6);
        }

        private void txtIndxN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm f = new CMultiSelectForm())
            {
                f.QueryWinID = "INDX";

                // Here the begin box is optional. " AND " is inserted only when both bounds exist,
                // so with only the end Z9 the filter is IDX_NO <= 'Z9'.
                if (!string.IsNullOrEmpty(txtIndxB.Text))
                {
                    f.RowFilter = "IDX_NO >= '" + txtIndxB.Text + "'";
                    f.SQLWhere = "IDX_NO >= '" + txtIndxB.Text + "'";
                }
                if (!string.IsNullOrEmpty(this.txtIndxE.Text))
                {
                    f.RowFilter += (string.IsNullOrEmpty(txtIndxB.Text) ? "" : " AND ") + "IDX_NO <= '" + this.txtIndxE.Text + "'";
                    f.SQLWhere += (string.IsNullOrEmpty(txtIndxB.Text) ? "" : " AND ") + "IDX_NO <= '" + this.txtIndxE.Text + "'";
                }
                f.CreateByTextBox = true;
                f.ReturnValue = this.txtIndxN.Text;
                f.DisplayFields = new string[] { "IDX_NO", "NAME" };
                if (f.ShowDialog() == DialogResult.Yes)
                {
                    this.txtIndxN.Text = f.ReturnValue;
                }
            }
        }

        private void txtAreaN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm f = new CMultiSelectForm())
            {
                f.QueryWinID = "AREA_ALL";
                // Same optional-bound rule as the index list. With both boxes empty, no range
                // condition is set on the form.
                if (!string.IsNullOrEmpty(this.txtAreaB.Text))
                {
                    f.RowFilter = "AREA_NO >= '" + txtAreaB.Text + "'";
                    f.SQLWhere = "AREA_NO >= '" + txtAreaB.Text + "'";
                }
                if (!string.IsNullOrEmpty(this.txtAreaE.Text))
                {
                    f.RowFilter += (string.IsNullOrEmpty(this.txtAreaB.Text) ? "" : " AND ") + "AREA_NO <= '" + this.txtAreaE.Text + "'";
                    f.SQLWhere += (string.IsNullOrEmpty(this.txtAreaB.Text) ? "" : " AND ") + "AREA_NO <= '" + this.txtAreaE.Text + "'";
                }

                f.CreateByTextBox = true;
                // The current exclusion text is handed in and replaced only when the form returns
                // DialogResult.Yes.
                f.ReturnValue = this.txtAreaN.Text;
                f.DisplayFields = new string[] { "AREA_NO", "NAME" };
                if (f.ShowDialog() == DialogResult.Yes)
                {
                    this.txtAreaN.Text = f.ReturnValue;
                }
            }
        }
    }
}
