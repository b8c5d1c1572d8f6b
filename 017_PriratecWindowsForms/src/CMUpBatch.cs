/*
 * Batch-creates pricing rows, or per-box rules when Type is 9, from ranges of customers or areas
 * crossed with ranges of products or mid-categories. btnOk_Click checks the ticked conditions and
 * turns each one into a filter string. It selects matching rows from locally cached tables (CUST,
 * AREA, PRDT, INDX, INDX1) or from remoting queries. It then adds one new row per combination to a
 * dataset loaded from a remoting service and sends back only the changes. Type must be set before
 * the form loads, because INVUpBatch_Load and btnOk_Click both branch on it to choose controls,
 * lookup windows, price id and service. A shared CheckedChanged handler enables, clears and keeps
 * apart the paired inputs, and Chkidx reshapes the layout when an include-sub-items box toggles.
 */
#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Windows.Forms.Helpers;

using Priratec.RemotingManagement.Data;
using Priratec.Global;
#endregion

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Modal dialog built on CMForm; the caller sets Type, and optionally bilTypeQW, before showing
    /// it, then reads DialogResult, which is OK only after a save.
    /// </summary>
    public   class CMUpBatch : Priratec.Windows.Forms.CMForm
    {
        /// <summary>
        /// Holds designer components; Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CPanel pnlTop;
        private CGroupBox cGroupBox1;
        private CCheckBox chkArea;
        private CCheckBox chkIndx;
        private CCheckBox chkPmark;
        private CCheckBox chkBilType;
        private CCheckBox chkPrdNo;
        private CCheckBox chkCust;
        private CPanel pnlBottom;
        private CTextBox4Button txtAreaE;
        private CTextBox4Button txtAreaB;
        private CTextBox4Button txtIndxE;
        private CTextBox4Button txtIndxB;
        private CTextBox4Button txtBilType;
        private CTextBox4Button txtPrdNoN;
        private CTextBox4Button txtPrdNoE;
        private CTextBox4Button txtPrdNoB;
        private CTextBox4Button txtCustN;
        private CTextBox4Button txtCustE;
        private CTextBox4Button cTextBox4Button6;
        private CTextBox4Button cTextBox4Button5;
        private CTextBox4Button cTextBox4Button4;
        private CTextBox4Button txtCustB;
        private CLabel cLabel12;
        private CLabel cLabel11;
        private CLabel cLabel10;
        private CLabel cLabel9;
        private CLabel cLabel8;
        private CLabel cLabel7;
        private CLabel cLabel14;
        private CLabel cLabel13;
        private CButtonXP btnCancel;
        private CButtonXP btnOk;
        private CTextBox txtPmark;
        private CLabel cLabel4;
        private CTextBox4Button txtIndex1E;
        private CTextBox4Button txtIndex1B;
        private CCheckBox chkIndx1;
        private CCheckBox chkAreaPrdt;
        private CCheckBox chkPrdt1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CGroupBox cGroupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CCheckBox ChkCurId;
        private CDateTimeTextBox txtDateE;
        private CComboBox lstCurId;
        private CLabel cLabel3;
        private CCheckBox chkQty;
        private CDateTimeTextBox txtDateB;
        private CTextBox txtQty;
        private CLabel cLabel2;
        private CCheckBox chkUp;
        private CLabel cLabel1;
        private CTextBox txtUp;
        private CTextBox txtDisCnt;
        private CCheckBox chkDisCnt;
        private CCheckBox chkCusInc;
        private CCheckBox chkIdxInc;
        private CCheckBox chkAreaInc;
        private CLabel cLabel16;
        private CLabel cLabel17;
        private CTextBox4Button txtIndxN;
        private CTextBox4Button txtAreaN;
        private CLabel cLabel15;
        private CLabel cLabel6;
        private CTextBox4Button ctxt4butGroup;
        private CLabel cLabel43;

        /// <summary>
        /// 调整类型 1=订购减让 2=薪货调整 3=订购成本 4=薪货成本 5=订购内外销 6=薪货内外销
        /// </summary>
        private int m_type;
        /// <summary>
        /// Selects the batch mode. The code handles 1 to 6 and 9. Any other value reaches the
        /// default branch in INVUpBatch_Load and leaves priceId empty in btnOk_Click, which then
        /// loads from Up_def.rem.
        /// </summary>
        public int Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        private string m_tableName;
        public string TableName
        {
            get { return m_tableName; }
            set { m_tableName = value; }
        }

        /// <summary>
        /// Program id passed to the constructor; copied here before InitializeComponent runs.
        /// </summary>
        private string m_pgm;
        public string Pgm
        {
            get { return m_pgm; }
            set { m_pgm = value; }
        }

        /// <summary>
        /// Optional row filter for the bill-type lookup; the chkBilType branch of
        /// chkCust_CheckedChanged copies it to txtBilType.RowFilter whenever that box toggles and
        /// this is non-empty.
        /// </summary>
        public string bilTypeQW;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer pattern: managed components are freed only on an explicit dispose, never
            // from a finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 建構子
        /// </summary>
        public CMUpBatch(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base( pgm, formRights, propertyHelper)
        {
            m_pgm = pgm;
            InitializeComponent();
            // When the company DRP_Prop setting FINDBILL_ROLE equals "T", the rights passed in are
            // replaced by ones fetched for the program id; the DesignMode test keeps this lookup
            // out of design time.
            if (!DesignMode && CompHelper.Information.DRP_Prop["FINDBILL_ROLE"].ToString() == "T")
            {
                FormRights = CommonHelper.GetFormRights(pgm);
            }
        }
        #region Event
        /// <summary>
        /// Runs in three stages: input checks that return early with a message, building of the
        /// customer/area and product/mid-category row sets, and a type-specific save loop. Any
        /// exception lands in the catch, which shows its message and leaves the dialog open.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // At least one of these six condition boxes must be ticked; chkIndx1 and chkAreaPrdt
            // do not count toward this rule.
            if (!chkArea.Checked && !chkCust.Checked && !chkIndx.Checked && !chkPrdNo.Checked && !chkBilType.Checked && !chkPmark.Checked)
            {
                CMessageBox.Show("条件不能为空！");
                return;
            }
            // A start date is required for every type, because it becomes BDATE or S_DD on each
            // new row.
            if (string.IsNullOrEmpty(txtDateB.Text))
            {
                CMessageBox.Show("启用日期不能为空");
                return;
            }
            // The end date is optional, but when given it must not come before the start date;
            // equal dates pass.
            if (!string.IsNullOrEmpty(txtDateE.Text) && Convert.ToDateTime(txtDateB.Text) > Convert.ToDateTime(txtDateE.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["MON.ME_ROLE.DATE_RANGE"]);
                return;
            }
            // An area code is demanded only when area and area-product are both ticked, since that
            // mode matches one exact AREA_NO.
            if (chkArea.Checked && chkAreaPrdt.Checked && string.IsNullOrEmpty(txtAreaB.Text))
            {
                CMessageBox.Show("区域不能为空");
                return;
            }
            if (chkIndx.Checked && string.IsNullOrEmpty(txtIndxB.Text))
            {
                CMessageBox.Show("中类不能为空");
                return;
            }
            if (chkPmark.Checked && string.IsNullOrEmpty(txtPmark.Text))
            {
                CMessageBox.Show("货品特征不能为空");
                return;
            }
            if (chkBilType.Checked && string.IsNullOrEmpty(txtBilType.Text))
            {
                CMessageBox.Show("单据类别不能为空");
                return;
            }
            if (chkPrdNo.Checked && string.IsNullOrEmpty(txtPrdNoB.Text))
            {
                CMessageBox.Show("货品不能为空");
                return;
            }
            if (chkCust.Checked && string.IsNullOrEmpty(txtCustB.Text))
            {
                CMessageBox.Show("客户不能为空");
                return;
            }
            // The department box is only made visible in INVUpBatch_Load by a company flag, so
            // this check applies only in that setup.
            if (ctxt4butGroup.Visible && string.IsNullOrEmpty(ctxt4butGroup.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.JC_JT_PROP.DEP_FGSISNULL"]);
                return;
            }
            // For non-9 types, at least one value must be supplied: a quantity with text, a
            // non-zero unit price, or a non-zero discount. Example: quantity off, price ticked
            // with "0", discount ticked with "5" passes at the discount test; if all three fail,
            // the combined hint is shown.
            if (m_type != 9)
            {
                decimal rslt = 0;
                // rslt is reset before each TryParse; only its zero test matters here, and the
                // parsed numbers are read again later with Convert.ToDecimal.
                if (!(chkQty.Checked && !string.IsNullOrEmpty(txtQty.Text)))
                {
                    rslt = 0;
                    if (!(chkUp.Checked && decimal.TryParse(txtUp.Text.Trim(), out rslt) && rslt != 0))
                    {
                        rslt = 0;
                        if (!(chkDisCnt.Checked && decimal.TryParse(txtDisCnt.Text.Trim(), out rslt) && rslt != 0))
                        {
                            CMessageBox.Show(ResourceHelper.ResourceManager["MTN.HINT.INVADIDDATA"] + ResourceHelper.ResourceManager["MTN.HINT.UPANDDISERROR"]);
                            return;
                        }
                    }
                } 
            }
            try
            {
                // The always-false filter "1<>1" makes Select return no rows, so an unticked
                // customer condition yields an empty drsCus.
                string whereStr = "1<>1";
                if (chkCust.Checked)
                {
                    // With sub-customers included, the server query supplies the codes, which are
                    // joined into a quoted IN list with quotes doubled. Example: rows A01 and A02
                    // give CUS_NO IN ('A01','A02').
                    if (chkCusInc.Checked)
                    {
                        string sqlstr = "SELECT CUS_NO FROM CUST WHERE " + CommonHelper.GetCustChkWhere("CUS_NO", txtCustB.Text.Trim(), false);
                        Dictionary<string, Object> dicParam = new Dictionary<string, Object>();
                        PriratecDataSet dscust = CReportDataManager.Load("Report.rem", sqlstr, dicParam);
                        DataRow[] drs = dscust.Tables[0].Select();
                        for (int i = 0; i < drs.Length; i++)
                        {
                            if (i == 0)
                            {
                                whereStr = "'" + drs[i]["CUS_NO"].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                whereStr = whereStr + ",'" + drs[i]["CUS_NO"].ToString().Replace("'", "''") + "'";
                            }
                        }
                        // If the server returned nothing, the filter falls back to always-false
                        // instead of an empty IN ().
                        whereStr = drs.Length > 0 ? string.Format("CUS_NO IN ({0})", whereStr) : "1<>1";
                    }
                    else
                    {
                        // noList starts with '' so the NOT IN list is never empty. Example:
                        // "C1;C2;" gives '','C1','C2', and the empty piece after the last
                        // semicolon is skipped.
                        string noList = "''";
                        foreach (string str in txtCustN.Text.Split(';'))
                        {
                            if (!string.IsNullOrEmpty(str))
                            {
                                noList = noList + ",'" + str.Replace("'", "''") + "'";
                            }
                        }
                        // The lower bound is inclusive and always present; the upper bound is
                        // added only when txtCustE has text.
                        whereStr = " CUS_NO>='" + txtCustB.Text.Replace("'", "''") + "' AND CUS_NO NOT IN (" + noList + ")";
                        if (!string.IsNullOrEmpty(txtCustE.Text))
                        {
                            whereStr = whereStr + " AND CUS_NO<='" + txtCustE.Text.Replace("'", "''") + "'";
                        }
                        // Types 2, 3 and 6 leave out customers whose OBJ_ID is '1'; every other
                        // type leaves out OBJ_ID '2', matching the CUST2/CUST1 lookup choice made
                        // in INVUpBatch_Load.
                        if (m_type == 2 || m_type == 3 || m_type == 6)//客户为薪货
                        {
                            whereStr += " AND OBJ_ID <> '1' ";
                        }
                        else
                        {
                            whereStr += " AND OBJ_ID <> '2' ";
                        }                      
                    }
                }
                // The filter runs against the local CUST cache, so even codes found by the server
                // query survive only if they are present in that cache.
                DataRow[] drsCus = this.DataAssistant.LocalDataAssistant("CUST").Select(whereStr);

                whereStr = "1<>1";
                if (chkArea.Checked)//选择区域
                {
                    if (chkAreaInc.Checked)
                    {
                        // txtAreaB may hold several codes separated by semicolons. Quotes are
                        // doubled first, then each semicolon becomes a quote-comma-quote pair.
                        // Example: "N1;N2" is passed as 'N1','N2' to fn_GetSubArea along with "Y".
                        string sqlstr = CommonHelper.fn_GetSubArea("'" + txtAreaB.Text.Replace("'", "''").Replace(";", "','") + "'", "Y");
                        Dictionary<string, Object> dicParam = new Dictionary<string, Object>();
                        PriratecDataSet dsarea = CReportDataManager.Load("Report.rem", sqlstr, dicParam);
                        DataRow[] drs = dsarea.Tables[0].Select();
                        for (int i = 0; i < drs.Length; i++)
                        {
                            if (i == 0)
                            {
                                whereStr = "'" + drs[i]["AREA_NO"].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                whereStr = whereStr + ",'" + drs[i]["AREA_NO"].ToString().Replace("'", "''") + "'";
                            }
                        }
                        whereStr = drs.Length > 0 ? string.Format("AREA_NO IN ({0})", whereStr) : "1<>1";
                    }
                    else
                    {
                        // Area-product mode matches exactly one area; the end and exclusion boxes
                        // are not used.
                        if (chkAreaPrdt.Checked)
                        {
                            whereStr = " AREA_NO='" + txtAreaB.Text.Replace("'", "''") + "'";
                        }
                        else
                        {
                            whereStr = " AREA_NO>='" + txtAreaB.Text.Replace("'", "''") + "'";
                            if (!string.IsNullOrEmpty(txtAreaE.Text))
                            {
                                whereStr = whereStr + " AND AREA_NO<='" + txtAreaE.Text.Replace("'", "''") + "'";
                            }
                            // Unlike the customer list, empty pieces are kept, so an empty
                            // txtAreaN splits to one "" and, once the trailing comma is cut, gives
                            // NOT IN (''). The list is therefore never empty.
                            string aNoList = "";
                            foreach (string str in txtAreaN.Text.Split(';'))
                            {
                                aNoList = aNoList + "'" + str.Replace("'", "''") + "',";
                            }
                            whereStr = whereStr + " AND AREA_NO NOT IN (" + aNoList.Substring(0, aNoList.Length - 1) + ")";
                        }
                    }
                }
                // drsArea only drives the loops when drsCus is empty, because customers take
                // precedence when counts are computed.
                DataRow[] drsArea = this.DataAssistant.LocalDataAssistant("AREA").Select(whereStr);

                DataRow[] drsPrd = null;
                // In area-product mode, products come from a server query over stock rows joined
                // to warehouse, customer and area. The area filter built just above becomes its
                // WHERE clause, so whereStr must not be reset between the two blocks.
                if (chkAreaPrdt.Checked)
                {
                    // Unless chkPrdt1 is ticked, only stock rows with QTY > 0 qualify. Products
                    // with a past NOUSE_DD are dropped, and grouping yields each product/mark pair
                    // once, so a product can appear once per mark.
                    string str = "SELECT P.PRD_NO, P1.PRD_MARK FROM  PRDT1 P1  JOIN PRDT P ON P.PRD_NO = P1.PRD_NO LEFT JOIN MY_WH M ON P1.WH=M.WH LEFT JOIN CUST C ON M.CUS_NO=C.CUS_NO LEFT JOIN AREA A ON C.CUS_ARE=A.AREA_NO WHERE " + whereStr + (chkPrdt1.Checked ? "" : " AND P1.QTY > 0") + " AND (P.NOUSE_DD IS NULL OR P.NOUSE_DD>getdate())  GROUP BY P.PRD_NO,P1.PRD_MARK";
                    Dictionary<string, object> dicParam = new Dictionary<string, object>();
                    dicParam.Add("SQLSTRING", str);
                    // The SQL text is sent through the SQLSTRING parameter; the rows carry a
                    // PRD_MARK column that the price loop later reads per row.
                    PriratecDataSet da = CDataSetDataManager.GetDataSet("Query_Service.rem", dicParam);
                    drsPrd = da.Tables[0].Select();
                }
                else
                {
                    // Outside area-product mode, products are selected from the local PRDT cache,
                    // and an unticked product condition gives an empty set.
                    whereStr = "1<>1";//货品的范围
                    if (chkPrdNo.Checked)
                    {
                        string noList = "''";
                        foreach (string no in txtPrdNoN.Text.Split(';'))
                        {
                            if (!string.IsNullOrEmpty(no))
                            {
                                noList = noList + ",'" + no.Replace("'", "''") + "'";
                            }
                        }
                        // Same exclusion-list pattern as for customers: the leading '' keeps NOT
                        // IN valid when txtPrdNoN is empty.
                        whereStr = " PRD_NO>='" + txtPrdNoB.Text.Replace("'", "''") + "' AND PRD_NO NOT IN (" + noList + ")";
                        if (!string.IsNullOrEmpty(txtPrdNoE.Text))
                        {
                            whereStr = whereStr + " AND PRD_NO<='" + txtPrdNoE.Text.Replace("'", "''") + "'";
                        }
                        // Keeps products with no NOUSE_DD or one later than now; the current time
                        // is inserted as text in the current culture's format.
                        whereStr = whereStr + " AND ( NOUSE_DD IS NULL  OR NOUSE_DD > '" + DateTime.Now.ToString() + "')";
                    }
                    drsPrd = this.DataAssistant.LocalDataAssistant("PRDT").Select(whereStr);
                }


                // Mid-category range, read from the local INDX cache; unticked gives no rows.
                whereStr = "1<>1"; //中类的范围
                if (chkIndx.Checked)
                {
                    if (chkIdxInc.Checked)
                    {
                        // Sub-categories come from a local helper table, and their IDX_NO values
                        // are joined into an IN list the same way as the customer and area codes.
                        DataRow[] drs = CommonHelper.GetSubIdxbyLocalFile(txtIndxB.Text).Select();
                        for (int i = 0; i < drs.Length; i++)
                        {
                            if (i == 0)
                            {
                                whereStr = "'" + drs[i]["IDX_NO"].ToString() + "'";
                            }
                            else
                            {
                                whereStr = whereStr + ",'" + drs[i]["IDX_NO"].ToString() + "'";
                            }
                        }
                        whereStr = drs.Length > 0 ? string.Format("IDX_NO IN ({0})", whereStr) : "1<>1";
                    }
                    else
                    {
                        whereStr = " IDX_NO>='" + txtIndxB.Text + "'";
                        if (!string.IsNullOrEmpty(txtIndxE.Text))
                        {
                            whereStr = whereStr + " AND IDX_NO<='" + txtIndxE.Text + "'";
                        }
                        // Same split-and-trim pattern as the area exclusions; an empty txtIndxN
                        // produces NOT IN ('').
                        string idxList = "";
                        foreach (string str in txtIndxN.Text.Split(';'))
                        {
                            idxList = idxList + "'" + str + "',";
                        }
                        whereStr = whereStr + " AND IDX_NO NOT IN (" + idxList.Substring(0, idxList.Length - 1) + ")";
                    }
                }
                DataRow[] drsIdx = this.DataAssistant.LocalDataAssistant("INDX").Select(whereStr);
                // Customers win over areas. Examples: 3 customers and 4 areas give 3; no customers
                // and 4 areas give 4; neither gives 1, so one row is still made with empty CUS_NO
                // and AREA_NO.
                int cusCount = 1;
                if (drsCus.Length > 0)
                {
                    cusCount = drsCus.Length;
                }
                else if(drsArea.Length>0)
                {
                    cusCount = drsArea.Length;
                }
                // Products win over mid-categories, with the same fallback to 1. The rows created
                // are cusCount × prdIdxCount, for example 3 × 5 = 15, and that is multiplied again
                // by idxCount for type 9.
                int prdIdxCount = 1;
                if (drsPrd.Length > 0)
                {
                    prdIdxCount = drsPrd.Length;
                }
                else if (drsIdx.Length > 0)
                {
                    prdIdxCount = drsIdx.Length;
                }

                // Type 9 writes per-box rules through Me_Role.rem instead of price rows.
                if (m_type == 9)//产品客户每单箱数
                {
                    //客户每箱数范围
                    whereStr = "1<>1";
                    // With chkIndx1 unticked the filter stays always-false, so the empty check
                    // below stops the batch.
                    if (chkIndx1.Checked)
                    {
                        whereStr = " IDX1>='" + txtIndex1B.Text + "'";
                        if (!string.IsNullOrEmpty(txtIndex1E.Text))
                        {
                            whereStr = whereStr + " AND IDX1<='" + txtIndex1E.Text + "'";
                        }
                    }
                    // At least one INDX1 row is required; otherwise the batch stops before
                    // anything is built.
                    DataRow[] drsIdx1 = this.DataAssistant.LocalDataAssistant("INDX1").Select(whereStr);
                    if (drsIdx1.Length == 0)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["MON.HINT.IDXNONULL"]);
                        return;
                    }
                    // Because an empty result was rejected just above, idxCount always ends up
                    // equal to drsIdx1.Length.
                    int idxCount = 1;
                    idxCount = drsIdx1.Length > 0 ? drsIdx1.Length : idxCount;

                    // Text that is not a number makes Convert.ToDecimal throw, and the outer catch
                    // shows the message without saving.
                    decimal qty = 0;
                    if (!string.IsNullOrEmpty(txtQty.Text))
                    {
                        qty = Convert.ToDecimal(txtQty.Text);
                    }
                    DateTime bDate = Convert.ToDateTime(txtDateB.Text);
                    string pmark = txtPmark.Text;

                    // BATCH is empty and SQLWHERE is always-false, so no existing rule rows are
                    // asked for; new rows are added to the table this load returns.
                    Dictionary<string, object> dicParam = new Dictionary<string, object>();
                    dicParam.Add("BATCH", "");
                    dicParam.Add("SQLWHERE", "1<>1");
                    PriratecDataSet dsME = CDataSetDataManager.GetDataSet("Me_Role.rem", dicParam);
                    // The starting ITM comes from the same service and parameters and is
                    // post-incremented per row, so ITM values are consecutive. Example: 10 gives
                    // 10, 11, 12 for three rows.
                    int itm = CIntegerDataManager.GetInteger("Me_Role.rem", dicParam);
                    for (int i = 0; i < cusCount; i++)
                    {
                        for (int j = 0; j < prdIdxCount; j++)
                        {
                            for (int k = 0; k < idxCount; k++)
                            {                           
                                string areaNo = "", cusNo = "", prdNo = "", prdId = "", idxNo = "", idx1 = "";
                                // When drsCus has rows, cusCount equals its length, so the area
                                // branch is reached only when there are no customers; the same
                                // holds for products and mid-categories below.
                                if (drsCus.Length > i)
                                {
                                    cusNo = drsCus[i]["CUS_NO"].ToString();
                                }
                                else if (drsArea.Length > i)
                                {
                                    areaNo = drsArea[i]["AREA_NO"].ToString();
                                }
                                if (drsPrd.Length > j)
                                {
                                    prdNo = drsPrd[j]["PRD_NO"].ToString();
                                }
                                else if (drsIdx.Length > j)
                                {
                                    idxNo = drsIdx[j]["IDX_NO"].ToString();
                                }
                                
                                if(drsIdx1.Length>k)
                                {
                                    idx1 = drsIdx1[k]["IDX1"].ToString();
                                }
                                // Each INDX1 row can forbid combinations. Because any return here
                                // happens before UpdateDataSet, a single conflict discards the
                                // whole batch, including rows already added in earlier iterations.
                                if (!string.IsNullOrEmpty(idx1))
                                {
                                    // CHK_COMP "T" rejects pairing this IDX1 with any customer or
                                    // area.
                                    if (drsIdx1[k]["CHK_COMP"].ToString() == "T")//每箱数在客户、部门类中唯一
                                    {
                                        if (!string.IsNullOrEmpty(cusNo) || !string.IsNullOrEmpty(areaNo))
                                        {
                                            CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["MON.ME_ROLE.IDXALERT1"], idx1));
                                            return;
                                        }
                                    }
                                    // CHK_SUM "T" rejects pairing this IDX1 with a product, a
                                    // mid-category or a product mark.
                                    if (drsIdx1[k]["CHK_SUM"].ToString() == "T")//每箱数在货品编号、货品中类中唯一
                                    {
                                        if (!string.IsNullOrEmpty(prdNo) || !string.IsNullOrEmpty(idxNo) || !string.IsNullOrEmpty(pmark))
                                        {
                                            CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["MON.ME_ROLE.IDXALERT2"], idx1));
                                            return;
                                        }
                                    }
                                }
                                DataRow drME = dsME.Tables[0].NewRow();
                                // Post-increment: the row takes the current number and the next
                                // row gets one more.
                                drME["ITM"] = itm++;
                                drME["BDATE"] = bDate;
                                // An empty end date is stored as DBNull, so the rule has no end
                                // date.
                                if (!string.IsNullOrEmpty(txtDateE.Text))
                                {
                                    drME["EDATE"] = Convert.ToDateTime(txtDateE.Text);
                                }
                                else
                                {
                                    drME["EDATE"] = DBNull.Value;
                                }
                                drME["PRD_NO"] = prdNo;
                                drME["PRD_MARK"] = pmark;
                                drME["AMTN_ME"] = qty;
                                drME["IDX_NO"] = idxNo;
                                drME["IDX1"] = idx1;
                                drME["CUS_NO"] = cusNo;
                                drME["AREA_NO"] = areaNo;

                                dsME.Tables[0].Rows.Add(drME);
                            }
                        }
                    }
                    // Only added rows are sent, using the same parameters as the load.
                    if (dsME.GetChanges() != null)
                    {
                        CDataSetDataManager.UpdateDataSet("Me_Role.rem", dsME.GetChanges(), dicParam);
                    }
                }
                else
                {
                    // In the price branch, empty quantity, discount and price boxes become 0; text
                    // that is not a number throws into the outer catch.
                    decimal qty = 0;
                    if (!string.IsNullOrEmpty(txtQty.Text))
                    {
                        qty = Convert.ToDecimal(txtQty.Text);

                    }
                    decimal disCnt = 0;
                    if (!string.IsNullOrEmpty(txtDisCnt.Text))
                    {
                        disCnt = Convert.ToDecimal(txtDisCnt.Text);
                    }
                    decimal up = 0;
                    if (!string.IsNullOrEmpty(txtUp.Text))
                    {
                        up = Convert.ToDecimal(txtUp.Text);
                    }

                    DateTime sDate = Convert.ToDateTime(txtDateB.Text);
                    string bilType = txtBilType.Text;                    
                    string curId = "";
                    // With no currency selected, which is what unticking ChkCurId causes, the code
                    // falls back to "000000"; GetCurId also adds that code as a list entry.
                    if (this.lstCurId.SelectedValue != null)
                    {
                        curId = this.lstCurId.SelectedValue.ToString();
                    }
                    else
                    {
                        curId = "000000";
                    }
                    string pmark = txtPmark.Text;
                    // supPrd and bzKnd stay empty; they exist to fill their key positions in the
                    // duplicate check and their columns in the new row.
                    string supPrd = "";
                    string bzKnd = "";
                    
                    string priceId = "";
                    // Maps type to price id: 1 and 5 give "1", 2 and 6 give "2", 3 and 4 give
                    // their own number, and any other value leaves it empty.
                    if (m_type==1 || m_type ==5)//订购
                    {
                        priceId = "1";                    
                    }
                    else if (m_type == 2 || m_type == 6)
                    {
                        priceId = "2";
                    }
                    else if (m_type == 3 || m_type == 4)
                    {
                        priceId = m_type.ToString();
                    }
                    Dictionary<string, object> dicParam = new Dictionary<string, object>();
                    dicParam.Add("BATCH", "");
                    dicParam["PRICE_ID"] = priceId;
                    PriratecDataSet dsUp = new PriratecDataSet();
                    // Types 5 and 6 load from UpDef1.rem and all others from Up_def.rem; the save
                    // below repeats the same choice so rows go back to the service they came from.
                    if (m_type == 5 || m_type == 6)
                    {
                        dsUp = CDataSetDataManager.GetDataSet("UpDef1.rem", dicParam);
                    }
                    else
                    {
                        dsUp = CDataSetDataManager.GetDataSet("Up_def.rem", dicParam);
                    }


                    for (int i = 0; i < cusCount; i++)
                    {
                        for (int j = 0; j < prdIdxCount; j++)
                        {
                            string areaNo = "", cusNo = "", prdNo = "", knd = "";
                            if (drsCus.Length > i)
                            {
                                cusNo = drsCus[i]["CUS_NO"].ToString();
                            }
                            else if (drsArea.Length > i)
                            {
                                areaNo = drsArea[i]["AREA_NO"].ToString();
                            }
                            // Rows from the area-product stock query carry PRD_MARK, which
                            // overwrites pmark with that row's mark in place of the txtPmark text.
                            if (drsPrd.Length > j)
                            {
                                prdNo = drsPrd[j]["PRD_NO"].ToString();
                                if (drsPrd[j].Table.Columns.Contains("PRD_MARK"))
                                {
                                    pmark = drsPrd[j]["PRD_MARK"].ToString();
                                }
                            }
                            else if (drsIdx.Length > j )
                            {
                                knd = drsIdx[j]["IDX_NO"].ToString();
                            }
                            string depNo = "";
                            // A department is written only when the field was shown by the company
                            // flag; otherwise DEP stays empty.
                            if(this.ctxt4butGroup.Visible)
                            {
                                depNo=this.ctxt4butGroup.Text;
                            }
                            // Rows.Find needs the table's primary key to be these twelve columns
                            // in this order. Rows added earlier in this loop are searched too, so
                            // a repeated combination also stops the batch, and nothing from the
                            // batch is saved.
                            if (dsUp.Tables[0].Rows.Find(new object[] { depNo, cusNo, curId, prdNo, pmark, bzKnd, knd, qty, sDate, bilType, supPrd, areaNo }) != null)
                            {
                                CMessageBox.Show("资料已存在");
                                return;
                            }
                            // UNIT is fixed at "1", F_DD is left null, and the current user and
                            // today's date are stamped as checker.
                            DataRow drUp = dsUp.Tables[0].NewRow();
                            drUp["DEP"] = depNo;
                            drUp["CUS_NO"] = cusNo;
                            drUp["CUR_ID"] = curId;
                            drUp["PRD_NO"] = prdNo;
                            drUp["PRD_MARK"] = pmark;
                            drUp["BZ_KND"] = bzKnd;
                            drUp["KND"] = knd;
                            drUp["QTY"] = qty;
                            drUp["S_DD"] = sDate;
                            drUp["BIL_TYPE"] = bilType;
                            drUp["SUP_PRD_NO"] = supPrd;
                            drUp["CUS_ARE"] = areaNo;
                            drUp["UP"] = up;
                            drUp["DIS_CNT"] = disCnt;
                            drUp["F_DD"] = DBNull.Value;
                            drUp["UNIT"] = "1";
                            drUp["CHK_MAN"] = LoginUserHelper.USERID;
                            drUp["CHK_DATE"] = DateTime.Today;

                            // An empty end date is stored as DBNull in E_DD.
                            if (!string.IsNullOrEmpty(txtDateE.Text))
                            {
                                drUp["E_DD"] = Convert.ToDateTime(txtDateE.Text);
                            }
                            else
                            {
                                drUp["E_DD"] = DBNull.Value;
                            }
                            drUp["USR"] = LoginUserHelper.USERID;
                            dsUp.Tables[0].Rows.Add(drUp);
                        }
                    }
                    // Only new rows are sent, and the service choice must match the one used to
                    // load dsUp.
                    if (dsUp.GetChanges() != null)
                    {
                        if (m_type == 5 || m_type == 6)
                        {
                            CDataSetDataManager.UpdateDataSet("UpDef1.rem", dsUp.GetChanges(), dicParam);
                        }
                        else
                        {
                            CDataSetDataManager.UpdateDataSet("Up_def.rem", dsUp.GetChanges(), dicParam);
                        }
                       
                    }
                }
                // Reached only after a save with no exception; setting DialogResult closes the
                // modal dialog.
                this.DialogResult = DialogResult.OK;                
            }
            catch (Exception ex)
            {
                // Failures from parsing, queries or the save end here; the dialog stays open for
                // correction.
                CMessageBox.Show(ex.Message);
            }
                        
        }

        /// <summary>
        /// btnCancel also has DialogResult Cancel set in the designer, so this line repeats that
        /// result.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion 

        /// <summary>
        /// Returns the distinct currencies plus an extra "000000" row with the same name, in a
        /// table named CUR_ID that INVUpBatch_Load binds by that name.
        /// </summary>
        private PriratecDataSet GetCurId()
        {
            string strsql = "SELECT DISTINCT CUR_ID,NAME FROM CUR_ID union all SELECT '000000' as CUR_ID,'000000' as NAME ";
            return CQueryDataManager.DoSQLString("Query_Service.rem", string.Empty, "CUR_ID", strsql, string.Empty);
        }

        /// <summary>
        /// Runs once when the form loads. It wires product pop-up menus, enables or disables
        /// controls by type, applies rights, sets default dates for the current month, and chooses
        /// the customer lookup and department visibility.
        /// </summary>
        private void INVUpBatch_Load(object sender, EventArgs e)
        {
            // Each product box gets a two-item menu whose Tag holds the box, so the shared handler
            // knows which box to fill. Item 0 opens the standard lookup and item 1 the
            // warehouse-product picker.
            txtPrdNoB.PopupMenu = new CContextMenu();
            txtPrdNoB.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_ALL"], new System.EventHandler(prdNo_MenuItemClick));    //全部货品
            txtPrdNoB.PopupMenu.MenuItems[0].Tag = txtPrdNoB;
            txtPrdNoB.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_WH"], new System.EventHandler(prdNo_MenuItemClick));  //仓库设定货品
            txtPrdNoB.PopupMenu.MenuItems[1].Tag = txtPrdNoB;

            txtPrdNoE.PopupMenu = new CContextMenu();
            txtPrdNoE.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_ALL"], new System.EventHandler(prdNo_MenuItemClick));    //全部货品
            txtPrdNoE.PopupMenu.MenuItems[0].Tag = txtPrdNoE;            
            txtPrdNoE.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_WH"], new System.EventHandler(prdNo_MenuItemClick));  //仓库设定货品
            txtPrdNoE.PopupMenu.MenuItems[1].Tag = txtPrdNoE;

            // Type 9 has no currency, price, discount or bill type, so those boxes are disabled;
            // the quantity label is reworded and its rights follow Amount.
            if (m_type == 9)//产品客户每单箱数
            {
                chkQty.Text = Priratec.Global.ResourceHelper.ResourceManager["MON.ME_ROLE.AMTN_ME"];
                ChkCurId.Enabled = false;                
                chkUp.Enabled = false;
                chkDisCnt.Enabled = false;
                chkBilType.Enabled = false;
                CommonHelper.SetupRights(new object[] { txtQty }, FormRights.Amount);
            }
            else
            {
                // Price types disable the INDX1 condition and bind the currency list. When the
                // list starts disabled its selection is cleared, so btnOk_Click falls back to
                // "000000".
                chkIndx1.Enabled = false;                
                DataSet ds = GetCurId();
                this.lstCurId.DataSource = ds.Tables["CUR_ID"];
                this.lstCurId.DisplayMember = "NAME";
                this.lstCurId.ValueMember = "CUR_ID";
                if (!lstCurId.Enabled)
                {
                    this.lstCurId.SelectedIndex = -1;
                }
                CommonHelper.SetupRights(new object[] { txtQty }, FormRights.QTY);
            }
            // Unit-price rights apply to every type, though the price box is only usable outside
            // type 9.
            CommonHelper.SetupRights(new object[] { txtUp }, FormRights.UnitPrice);
            // Start defaults to day 1 of the current month, written without zero padding
            // (year-3-01 style). The end date adds one month and subtracts a day: for a 30-day
            // month, day 1 plus one month minus one day gives day 30.
            this.txtDateB.Value = DateTime.Now.Year + "-" + DateTime.Now.Month + "-01";
            this.txtDateE.Value = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-01").AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
            // Types 2, 3 and 6 switch all three customer boxes to the CUST2 lookup and an
            // alternate label, matching the OBJ_ID rule in btnOk_Click.
            if (m_type == 2 || m_type == 3 || m_type == 6)//客户为薪货
            {
                this.chkCust.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.DRPSO.CUST1"];
                this.txtCustB.QueryWinID = "CUST2";
                this.txtCustE.QueryWinID = "CUST2";
                this.txtCustN.QueryWinID = "CUST2";
            }
            else
            {
                this.chkCust.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.DRPSO.CUST"];
                this.txtCustB.QueryWinID = "CUST1";
                this.txtCustE.QueryWinID = "CUST1";
                this.txtCustN.QueryWinID = "CUST1";
            }
            // Each type reads its own company flag: 1 and 5 share _O, 2 and 6 share _I, 3 uses _T,
            // and 4 and all other values use _M. A "T" shows the department field, prefilled with
            // the user's DEPROOT, and that turns on its check and DEP value at OK time.
            switch (m_type)
            {
                case 1:

                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_O"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT; 
                    }
                    break;
                case 2:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_I"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 3:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_T"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 4:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_M"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 5:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_O"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 6:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_I"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                default:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_M"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler for twelve checkboxes, chosen by control name; chkIndx1
        /// has no case of its own and falls to default. Ticking enables the paired inputs.
        /// Unticking disables them and clears their text so stale values never reach btnOk_Click.
        /// </summary>
        private void chkCust_CheckedChanged(object sender, EventArgs e)
        {
            CCheckBox chk = (CCheckBox)sender;
            switch (chk.Name)
            {
                case "chkCust":
                    // Customer and area are mutually exclusive. Ticking one unticks the other,
                    // which fires this handler again for that box and clears its inputs.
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
                        chkCusInc.Checked = false;
                    }
                    break;
                case "chkPrdNo":
                    // Product, mid-category and area-product exclude each other; chkPrdt1 is also
                    // unticked because it only applies with area-product.
                    txtPrdNoB.Enabled = txtPrdNoE.Enabled = txtPrdNoN.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        chkIndx.Checked = false;
                        chkAreaPrdt.Checked = false;
                        chkPrdt1.Checked = false;                       
                    }
                    else
                    {
                        txtPrdNoB.Text = "";
                        txtPrdNoE.Text = "";
                        txtPrdNoN.Text = "";
                    }
                    break;
                case "chkBilType":
                    // The filter is reapplied on every toggle before the box is enabled, so a
                    // bilTypeQW set after load still takes effect.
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
                        chkAreaPrdt.Checked = false;
                        chkPrdt1.Checked = false;                       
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
                    // The area box also gates area-product, the stock option and the
                    // include-sub-areas box; unticking resets all three.
                    chkPrdt1.Enabled=chkAreaPrdt.Enabled=txtAreaB.Enabled = txtAreaE.Enabled = txtAreaN.Enabled = chkAreaInc.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        chkCust.Checked = false;
                    }
                    else
                    {
                        txtAreaB.Text = "";
                        txtAreaE.Text = "";
                        txtAreaN.Text = "";
                        chkAreaPrdt.Checked = false;
                        chkPrdt1.Checked = false;
                        chkAreaInc.Checked = false;
                    }
                    break;
                case "ChkCurId":
                    // Clearing the selection makes btnOk_Click use "000000" for CUR_ID.
                    if (!chk.Checked)
                    {
                        this.lstCurId.SelectedIndex =-1;
                    }                    
                    this.lstCurId.Enabled = chk.Checked;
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
                    // Area-product matches a single area, so the end box and its label are hidden.
                    // Ticking it unticks product, mid-category and product mark; unticking it does
                    // not tick them again.
                    cLabel10.Visible = txtAreaE.Visible = !chk.Checked;
                    if (chk.Checked)
                    {
                        chkPrdNo.Checked = false;
                        chkIndx.Checked = false;
                        chkPmark.Checked = false;
                    }
                    break;
                    
                // Reached by chkIndx1, the only wired box without a case; it enables or clears the
                // INDX1 range.
                default:
                    txtIndex1B.Enabled = txtIndex1E.Enabled =chk.Checked ;
                    if (!chk.Checked)
                    {
                        txtIndex1B.Text = "";
                        txtIndex1E.Text = "";
                    }
                    break;
            }
            
        }

        /// <summary>
        /// Fills the product box stored in the menu item's Tag. Item 0 opens that box's own query
        /// form; item 1 opens the warehouse-product picker and writes the selected codes back.
        /// </summary>
        void prdNo_MenuItemClick(object sender, EventArgs e)//货品开窗选择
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
                    using (CMQWinEditPrdt mf = new CMQWinEditPrdt(PGM, FormRights, PropertyDataHelper))
                    {
                        CTextBox4Button tb = (CTextBox4Button)mi.Tag;
                        if (tb.Name == "txtPrdNoN")
                        {
                            // Multi-select is turned on only when the target is the exclusion box
                            // txtPrdNoN.
                            mf.MutiSelect = true;
                        }
                        else
                        {
                            mf.MutiSelect = false;
                        }
                        if (mf.ShowDialog() == DialogResult.OK)
                        {
                            DataSet ds = new DataSet();
                            // The selected rows are merged into a fresh DataSet before reading,
                            // and the box is emptied first. In multi-select mode each code is
                            // followed by ";", so the IndexOf test skips repeats: picking A, B and
                            // A again gives "A;B;". Single mode adds no separator.
                            ds.Merge(mf.SelectRow);
                            if (ds.Tables.Count>0)
                            {
                                tb.Text = "";
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    if (tb.Text.IndexOf(dr["PRD_NO"].ToString()+";")==-1)
                                    {
                                        tb.Text += dr["PRD_NO"].ToString();
                                        if (mf.MutiSelect)
                                        {
                                            tb.Text += ";";
                                        }
                                    }                                     
                                }
                            }
                            
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Shared Leave handler for the five start boxes. When the matching end box is empty, it
        /// gets the start value, giving a one-item range by default. Example: start "C100" with a
        /// blank end sets the end to "C100".
        /// </summary>
        private void txtCustB_Leave(object sender, EventArgs e)//栏位联动
        {
            CTextBox4Button t=(CTextBox4Button)sender;
            CTextBox4Button t1=null;
            if (t.Name == "txtCustB")
            {
                t1 = txtCustE ;
            }
            else if (t.Name == "txtPrdNoB")
            {
                t1 = txtPrdNoE;
            }
            else if (t.Name == "txtIndxB")
            {
                t1 = txtIndxE;
            }
            else if (t.Name == "txtAreaB")
            {
                t1 = txtAreaE;
            }
            else if (t.Name == "txtIndex1B")
            {
                t1 = txtIndex1E;
            }
            if (t1 != null && string.IsNullOrEmpty(t1.Text))
            {
                t1.Text = t.Text;
            }
        }

        /// <summary>
        /// Opens a multi-select list of customers limited to the current start/end range. RowFilter
        /// uses the raw text and SQLWhere uses doubled quotes. The current exclusions are passed
        /// in, and the result is kept only when the dialog returns Yes.
        /// </summary>
        private void txtCustN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm mf = new CMultiSelectForm())
            {
                mf.QueryWinID = "CUST1";
                // The lower bound is always added; with an empty start, CUS_NO >= '' leaves the
                // list unbounded below.
                mf.RowFilter = "CUS_NO >= '" + txtCustB.Text + "'";
                mf.SQLWhere = "CUS_NO >= '" + txtCustB.Text.Replace("'", "''") + "'";
                if (!string.IsNullOrEmpty(txtCustE.Text))
                {
                    mf.RowFilter = mf.RowFilter + " AND CUS_NO <= '" + txtCustE.Text + "'";
                    mf.SQLWhere = mf.SQLWhere + " AND CUS_NO <= '" + txtCustE.Text.Replace("'", "''") + "'";
                }
                mf.CreateByTextBox = true;
                mf.ReturnValue = this.txtCustN.Text;
                mf.DisplayFields = new string[] { "CUS_NO", "NAME" };
                if (mf.ShowDialog() == DialogResult.Yes)
                {
                    this.txtCustN.Text = mf.ReturnValue;
                }
            }
        }

        /// <summary>
        /// Same pattern as the customer exclusion picker, applied to products through the PRDT2
        /// lookup.
        /// </summary>
        private void txtPrdNoN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm mf = new CMultiSelectForm())
            {
                mf.QueryWinID = "PRDT2";
                mf.RowFilter = "PRD_NO >= '" + txtPrdNoB.Text + "'";
                mf.SQLWhere = "PRD_NO >= '" + txtPrdNoB.Text.Replace("'", "''") + "'";
                if (!string.IsNullOrEmpty(txtPrdNoE.Text))
                {
                    mf.RowFilter = mf.RowFilter + " AND PRD_NO <= '" + txtPrdNoE.Text + "'";
                    mf.SQLWhere = mf.SQLWhere + " AND PRD_NO <= '" + txtPrdNoE.Text.Replace("'", "''") + "'";
                }
                mf.CreateByTextBox = true;
                mf.ReturnValue = this.txtPrdNoN.Text;
                mf.DisplayFields = new string[] { "PRD_NO", "NAME" };
                if (mf.ShowDialog() == DialogResult.Yes)
                {
                    this.txtPrdNoN.Text = mf.ReturnValue;
                }
            }
        }

        private void txtCustB_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("CUST").FormatString("SNM", e);
        }
        /// <summary>
        /// 各个radio选项checkbox选择事件
        /// </summary>
        private void Chkidx(CCheckBox chk, CTextBox4Button tb1, CTextBox4Button tb2, CTextBox4Button tb3, CLabel lbl1, CLabel lbl2, CLabel lbl3, int col, int row, int col1, int row1)
        {
            // Toggles a range row between include-sub-items mode and range mode. All three boxes
            // are cleared first, so switching modes never keeps old codes.
            tb1.Text = tb2.Text = tb3.Text = "";
            if (chk.Checked)
            {
                // In include mode only the start box stays visible. The checkbox moves to col/row
                // and spans two cells, taking the space of the hidden label and end box.
                tb2.Visible = tb3.Visible = lbl1.Visible = lbl2.Visible = lbl3.Visible = false;
                // The layout calls run only when the start box sits in a parent, which is cast to
                // TableLayoutPanel.
                if (tb1.Parent != null)
                {
                    (tb1.Parent as TableLayoutPanel).SetColumnSpan(chk, 2);
                    (tb1.Parent as TableLayoutPanel).SetColumn(chk, col);
                    (tb1.Parent as TableLayoutPanel).SetRow(chk, row);
                }
            }
            else
            {
                // Restores the start box to the end box's width before the range controls
                // reappear.
                tb1.Width = tb2.Width;               
                if (tb1.Parent != null)
                {
                    (tb1.Parent as TableLayoutPanel).SetColumnSpan(chk, 1);
                    (tb1.Parent as TableLayoutPanel).SetColumn(chk, col1);
                    (tb1.Parent as TableLayoutPanel).SetRow(chk, row1);
                }
                tb2.Visible = tb3.Visible = lbl1.Visible = lbl2.Visible = lbl3.Visible=true;
            }
        }

        private void chkCusInc_CheckedChanged(object sender, EventArgs e)
        {
            // Customer row: in include mode the box moves to column 2 of row 0, and back to column
            // 7 otherwise.
            Chkidx(sender as CCheckBox, txtCustB, txtCustE, txtCustN, cLabel7, cLabel11, cLabel13,2,0,7,0);
        }

        private void chkIdxInc_CheckedChanged(object sender, EventArgs e)
        {
            // Mid-category row 5, using the same column pair of 2 and 7.
            Chkidx(sender as CCheckBox, txtIndxB, txtIndxE, txtIndxN,cLabel9,cLabel16,cLabel15,2, 5,7,5);
        }

        private void chkAreaInc_CheckedChanged(object sender, EventArgs e)
        {
            // Area row 6, using the same column pair; cLabel10 here is also hidden by area-product
            // mode.
            Chkidx(sender as CCheckBox, txtAreaB, txtAreaE, txtAreaN,cLabel10,cLabel17,cLabel6,2, 6,7,6);
        }

        /// <summary>
        /// Mid-category exclusion picker. Bounds are added only when present, and AND is used only
        /// when a previous part exists. Example: end "M5" alone gives IDX_NO &lt;= 'M5'.
        /// </summary>
        private void txtIndxN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm mf = new CMultiSelectForm())
            {
                mf.QueryWinID = "INDX";
                if (!string.IsNullOrEmpty(txtIndxB.Text))
                {
                    mf.RowFilter = "IDX_NO >= '" + txtIndxB.Text + "'";
                    mf.SQLWhere = "IDX_NO >= '" + txtIndxB.Text.Replace("'", "''") + "'";
                }
                if (!string.IsNullOrEmpty(txtIndxE.Text))
                {
                    mf.RowFilter = (string.IsNullOrEmpty(mf.RowFilter) ? "" : mf.RowFilter + " AND ") + "IDX_NO <= '" + txtIndxE.Text + "'";
                    mf.SQLWhere = (string.IsNullOrEmpty(mf.SQLWhere) ? "" : mf.SQLWhere + " AND ") + "IDX_NO <= '" + txtIndxE.Text.Replace("'", "''") + "'";
                }
                mf.CreateByTextBox = true;
                mf.ReturnValue = this.txtIndxN.Text;
                mf.DisplayFields = new string[] { "IDX_NO", "NAME" };
                if (mf.ShowDialog() == DialogResult.Yes)
                {
                    this.txtIndxN.Text = mf.ReturnValue;
                }
            }
        }

        /// <summary>
        /// Area exclusion picker, built the same way as the mid-category one, using the AREA_ALL
        /// lookup.
        /// </summary>
        private void txtAreaN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm mf = new CMultiSelectForm())
            {
                mf.QueryWinID = "AREA_ALL";
                if (!string.IsNullOrEmpty(txtAreaB.Text))
                {
                    mf.RowFilter = "AREA_NO >= '" + txtAreaB.Text + "'";
                    mf.SQLWhere = "AREA_NO >= '" + txtAreaB.Text.Replace("'", "''") + "'";
                }
                if (!string.IsNullOrEmpty(txtAreaE.Text))
                {
                    mf.RowFilter = (string.IsNullOrEmpty(mf.RowFilter) ? "" : mf.RowFilter + " AND ") + "AREA_NO <= '" + txtAreaE.Text + "'";
                    mf.SQLWhere = (string.IsNullOrEmpty(mf.SQLWhere) ? "" : mf.SQLWhere + " AND ") + "AREA_NO <= '" + txtAreaE.Text.Replace("'", "''") + "'";
                }
                mf.CreateByTextBox = true;
                mf.ReturnValue = this.txtAreaN.Text;
                mf.DisplayFields = new string[] { "AREA_NO", "NAME" };
                if (mf.ShowDialog() == DialogResult.Yes)
                {
                    this.txtAreaN.Text = mf.ReturnValue;
                }
            }
        }

        private void ctxt4butGroup_Enter(object sender, EventArgs e)
        {
            // Reset on every entry, so the department lookup lists rows whose GROUP_ID is 'Y' or
            // whose UP is null.
            ctxt4butGroup.QueryWinID = "DEPT";
            ctxt4butGroup.RowFilter = " ISNULL(GROUP_ID,'')='Y' OR UP IS NULL ";
        }

        private void ctxt4butGroup_FormatString(object sender, ConvertEventArgs e)
        {
            // Shows the department's NAME for the code typed in the box.
            this.DataAssistant.LocalDataAssistant("DEPT").FormatString("NAME", e);
        }

        private void ctxt4butGroup_Leave(object sender, EventArgs e)
        {
            // On leaving the box, the code is checked against the local DEPT cache; the message
            // passed prefixes the code in brackets.
            this.DataAssistant.LocalDataAssistant("DEPT").IsExists(sender, new object[]{ctxt4butGroup.Text},
                 string.Format("[{0}]{1}", ctxt4butGroup.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_DEP"]));
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMUpBatch));
            this.pnlTop = new CPanel();
            this.cGroupBox2 = new CGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ChkCurId = new CCheckBox();
            this.txtDateE = new CDateTimeTextBox();
            this.lstCurId = new CComboBox();
            this.chkQty = new CCheckBox();
            this.txtDateB = new CDateTimeTextBox();
            this.txtQty = new CTextBox();
            this.cLabel2 = new CLabel();
            this.chkUp = new CCheckBox();
            this.cLabel1 = new CLabel();
            this.txtUp = new CTextBox();
            this.txtDisCnt = new CTextBox();
            this.chkDisCnt = new CCheckBox();
            this.cLabel3 = new CLabel();
            this.ctxt4butGroup = new CTextBox4Button();
            this.cLabel43 = new CLabel();
            this.cGroupBox1 = new CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtIndxN = new CTextBox4Button();
            this.chkCust = new CCheckBox();
            this.cLabel4 = new CLabel();
            this.txtCustB = new CTextBox4Button();
            this.txtIndex1E = new CTextBox4Button();
            this.txtIndex1B = new CTextBox4Button();
            this.cLabel7 = new CLabel();
            this.chkIndx1 = new CCheckBox();
            this.txtCustE = new CTextBox4Button();
            this.cLabel11 = new CLabel();
            this.txtCustN = new CTextBox4Button();
            this.txtPmark = new CTextBox();
            this.txtAreaE = new CTextBox4Button();
            this.cLabel10 = new CLabel();
            this.cLabel13 = new CLabel();
            this.cLabel9 = new CLabel();
            this.txtAreaB = new CTextBox4Button();
            this.cLabel14 = new CLabel();
            this.txtIndxE = new CTextBox4Button();
            this.chkPrdNo = new CCheckBox();
            this.cLabel12 = new CLabel();
            this.chkArea = new CCheckBox();
            this.txtPrdNoB = new CTextBox4Button();
            this.txtIndxB = new CTextBox4Button();
            this.cLabel8 = new CLabel();
            this.txtPrdNoE = new CTextBox4Button();
            this.txtBilType = new CTextBox4Button();
            this.txtPrdNoN = new CTextBox4Button();
            this.chkBilType = new CCheckBox();
            this.chkIndx = new CCheckBox();
            this.chkPmark = new CCheckBox();
            this.chkCusInc = new CCheckBox();
            this.chkIdxInc = new CCheckBox();
            this.chkAreaInc = new CCheckBox();
            this.chkAreaPrdt = new CCheckBox();
            this.chkPrdt1 = new CCheckBox();
            this.cLabel16 = new CLabel();
            this.cLabel17 = new CLabel();
            this.txtAreaN = new CTextBox4Button();
            this.cLabel15 = new CLabel();
            this.cLabel6 = new CLabel();
            this.cTextBox4Button6 = new CTextBox4Button();
            this.cTextBox4Button5 = new CTextBox4Button();
            this.cTextBox4Button4 = new CTextBox4Button();
            this.pnlBottom = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOk = new CButtonXP();
            this.pnlTop.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTop.Controls.Add(this.cGroupBox2);
            this.pnlTop.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ChkCurId, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtDateE, 4, 4);
            this.tableLayoutPanel2.Controls.Add(this.lstCurId, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkQty, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtDateB, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.txtQty, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.chkUp, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtUp, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtDisCnt, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.chkDisCnt, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel3, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.ctxt4butGroup, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel43, 0, 5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ChkCurId
            // 
            resources.ApplyResources(this.ChkCurId, "ChkCurId");
            this.ChkCurId.Name = "ChkCurId";
            this.ChkCurId.UseCompatibleTextRendering = true;
            this.ChkCurId.UseVisualStyleBackColor = true;
            this.ChkCurId.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // txtDateE
            // 
            this.txtDateE.Checked = false;
            resources.ApplyResources(this.txtDateE, "txtDateE");
            this.txtDateE.DataMember = "";
            this.txtDateE.DateRangeStartID = "";
            this.txtDateE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDateE.Name = "txtDateE";
            this.txtDateE.ShowCheckBox = true;
            this.txtDateE.Value = "2021-12-08";
            // 
            // lstCurId
            // 
            resources.ApplyResources(this.lstCurId, "lstCurId");
            this.lstCurId.FormattingEnabled = true;
            this.lstCurId.Name = "lstCurId";
            // 
            // chkQty
            // 
            resources.ApplyResources(this.chkQty, "chkQty");
            this.chkQty.Name = "chkQty";
            this.chkQty.UseCompatibleTextRendering = true;
            this.chkQty.UseVisualStyleBackColor = true;
            this.chkQty.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // txtDateB
            // 
            this.txtDateB.Checked = false;
            resources.ApplyResources(this.txtDateB, "txtDateB");
            this.txtDateB.DataMember = "";
            this.txtDateB.DateRangeStartID = "";
            this.txtDateB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDateB.Name = "txtDateB";
            this.txtDateB.ShowCheckBox = true;
            this.txtDateB.Value = "2021-12-08";
            // 
            // txtQty
            // 
            this.txtQty.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtQty, "txtQty");
            this.txtQty.Enter2Tab = true;
            this.txtQty.FormatNullText = true;
            this.txtQty.Name = "txtQty";
            this.txtQty.TextDataType = EDataType.Decimal;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // chkUp
            // 
            resources.ApplyResources(this.chkUp, "chkUp");
            this.chkUp.Name = "chkUp";
            this.chkUp.UseCompatibleTextRendering = true;
            this.chkUp.UseVisualStyleBackColor = true;
            this.chkUp.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtUp
            // 
            this.txtUp.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtUp, "txtUp");
            this.txtUp.Enter2Tab = true;
            this.txtUp.FormatNullText = true;
            this.txtUp.Name = "txtUp";
            this.txtUp.TextDataType = EDataType.Decimal;
            // 
            // txtDisCnt
            // 
            this.txtDisCnt.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtDisCnt, "txtDisCnt");
            this.txtDisCnt.Enter2Tab = true;
            this.txtDisCnt.FormatNullText = true;
            this.txtDisCnt.Name = "txtDisCnt";
            this.txtDisCnt.TextDataType = EDataType.Decimal;
            // 
            // chkDisCnt
            // 
            resources.ApplyResources(this.chkDisCnt, "chkDisCnt");
            this.chkDisCnt.Name = "chkDisCnt";
            this.chkDisCnt.UseCompatibleTextRendering = true;
            this.chkDisCnt.UseVisualStyleBackColor = true;
            this.chkDisCnt.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // ctxt4butGroup
            // 
            this.ctxt4butGroup.BackColor = System.Drawing.SystemColors.Window;
            this.ctxt4butGroup.BilNo = null;
            this.ctxt4butGroup.BlankSearchType = EBlankSearchType.All;
            this.ctxt4butGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctxt4butGroup.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctxt4butGroup.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctxt4butGroup.ConditionType = EConditionType.Normal;
            this.ctxt4butGroup.CustomLocalDataJoin = null;
            this.ctxt4butGroup.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctxt4butGroup, "ctxt4butGroup");
            this.ctxt4butGroup.Name = "ctxt4butGroup";
            this.ctxt4butGroup.QueryWinID = "DEPT";
            this.ctxt4butGroup.SearchCaseSensitive = false;
            this.ctxt4butGroup.TabStop = false;
            this.ctxt4butGroup.Enter += new System.EventHandler(this.ctxt4butGroup_Enter);
            this.ctxt4butGroup.Leave += new System.EventHandler(this.ctxt4butGroup_Leave);
            this.ctxt4butGroup.FormatString += new System.Windows.Forms.ConvertEventHandler(this.ctxt4butGroup_FormatString);
            // 
            // cLabel43
            // 
            resources.ApplyResources(this.cLabel43, "cLabel43");
            this.cLabel43.BorderColor = System.Drawing.Color.Empty;
            this.cLabel43.Name = "cLabel43";
            this.cLabel43.UseCompatibleTextRendering = true;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel1);
            this.cGroupBox1.Controls.Add(this.cTextBox4Button6);
            this.cGroupBox1.Controls.Add(this.cTextBox4Button5);
            this.cGroupBox1.Controls.Add(this.cTextBox4Button4);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtIndxN, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkCust, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtCustB, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtIndex1E, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtIndex1B, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cLabel7, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkIndx1, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtCustE, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel11, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCustN, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPmark, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtAreaE, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel10, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel13, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel9, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtAreaB, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel14, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtIndxE, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkPrdNo, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel12, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkArea, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNoB, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtIndxB, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel8, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNoE, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtBilType, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNoN, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkBilType, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkIndx, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkPmark, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkCusInc, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkIdxInc, 7, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkAreaInc, 7, 6);
            this.tableLayoutPanel1.Controls.Add(this.chkAreaPrdt, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.chkPrdt1, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.cLabel16, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel17, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtAreaN, 5, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel15, 6, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 6, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtIndxN
            // 
            this.txtIndxN.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxN.BilNo = null;
            this.txtIndxN.BlankSearchType = EBlankSearchType.All;
            this.txtIndxN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxN.ConditionType = EConditionType.Normal;
            this.txtIndxN.CustomLocalDataJoin = null;
            this.txtIndxN.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndxN, "txtIndxN");
            this.txtIndxN.Name = "txtIndxN";
            this.txtIndxN.QueryWinID = "INDX";
            this.txtIndxN.SearchCaseSensitive = false;
            this.txtIndxN.TabStop = false;
            this.txtIndxN.ButtonClick += new System.EventHandler(this.txtIndxN_ButtonClick);
            // 
            // chkCust
            // 
            resources.ApplyResources(this.chkCust, "chkCust");
            this.chkCust.Name = "chkCust";
            this.chkCust.UseCompatibleTextRendering = true;
            this.chkCust.UseVisualStyleBackColor = true;
            this.chkCust.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtCustB
            // 
            this.txtCustB.BackColor = System.Drawing.SystemColors.Window;
            this.txtCustB.BilNo = null;
            this.txtCustB.BlankSearchType = EBlankSearchType.All;
            this.txtCustB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCustB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCustB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCustB.ConditionType = EConditionType.Normal;
            this.txtCustB.CustomLocalDataJoin = null;
            this.txtCustB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCustB, "txtCustB");
            this.txtCustB.Name = "txtCustB";
            this.txtCustB.QueryWinID = "CUST1";
            this.txtCustB.SearchCaseSensitive = false;
            this.txtCustB.TabStop = false;
            this.txtCustB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // txtIndex1E
            // 
            this.txtIndex1E.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndex1E.BilNo = null;
            this.txtIndex1E.BlankSearchType = EBlankSearchType.All;
            this.txtIndex1E.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndex1E.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndex1E.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndex1E.ConditionType = EConditionType.Normal;
            this.txtIndex1E.CustomLocalDataJoin = null;
            this.txtIndex1E.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndex1E, "txtIndex1E");
            this.txtIndex1E.Name = "txtIndex1E";
            this.txtIndex1E.QueryWinID = "INDX1";
            this.txtIndex1E.SearchCaseSensitive = false;
            this.txtIndex1E.TabStop = false;
            // 
            // txtIndex1B
            // 
            this.txtIndex1B.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndex1B.BilNo = null;
            this.txtIndex1B.BlankSearchType = EBlankSearchType.All;
            this.txtIndex1B.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndex1B.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndex1B.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndex1B.ConditionType = EConditionType.Normal;
            this.txtIndex1B.CustomLocalDataJoin = null;
            this.txtIndex1B.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndex1B, "txtIndex1B");
            this.txtIndex1B.Name = "txtIndex1B";
            this.txtIndex1B.QueryWinID = "INDX1";
            this.txtIndex1B.SearchCaseSensitive = false;
            this.txtIndex1B.TabStop = false;
            this.txtIndex1B.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // chkIndx1
            // 
            resources.ApplyResources(this.chkIndx1, "chkIndx1");
            this.chkIndx1.Name = "chkIndx1";
            this.chkIndx1.UseCompatibleTextRendering = true;
            this.chkIndx1.UseVisualStyleBackColor = true;
            this.chkIndx1.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // txtCustE
            // 
            this.txtCustE.BackColor = System.Drawing.SystemColors.Window;
            this.txtCustE.BilNo = null;
            this.txtCustE.BlankSearchType = EBlankSearchType.All;
            this.txtCustE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCustE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCustE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCustE.ConditionType = EConditionType.Normal;
            this.txtCustE.CustomLocalDataJoin = null;
            this.txtCustE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCustE, "txtCustE");
            this.txtCustE.Name = "txtCustE";
            this.txtCustE.QueryWinID = "CUST1";
            this.txtCustE.SearchCaseSensitive = false;
            this.txtCustE.TabStop = false;
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // txtCustN
            // 
            this.txtCustN.BackColor = System.Drawing.SystemColors.Window;
            this.txtCustN.BilNo = null;
            this.txtCustN.BlankSearchType = EBlankSearchType.All;
            this.txtCustN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCustN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCustN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCustN.ConditionType = EConditionType.Normal;
            this.txtCustN.CustomLocalDataJoin = null;
            this.txtCustN.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCustN, "txtCustN");
            this.txtCustN.MultiSelect = true;
            this.txtCustN.Name = "txtCustN";
            this.txtCustN.QueryWinID = "CUST1";
            this.txtCustN.SearchCaseSensitive = false;
            this.txtCustN.TabStop = false;
            this.txtCustN.ButtonClick += new System.EventHandler(this.txtCustN_ButtonClick);
            // 
            // txtPmark
            // 
            this.txtPmark.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtPmark, "txtPmark");
            this.txtPmark.Enter2Tab = true;
            this.txtPmark.FormatNullText = true;
            this.txtPmark.Name = "txtPmark";
            // 
            // txtAreaE
            // 
            this.txtAreaE.BackColor = System.Drawing.SystemColors.Window;
            this.txtAreaE.BilNo = null;
            this.txtAreaE.BlankSearchType = EBlankSearchType.All;
            this.txtAreaE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAreaE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAreaE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAreaE.ConditionType = EConditionType.Normal;
            this.txtAreaE.CustomLocalDataJoin = null;
            this.txtAreaE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtAreaE, "txtAreaE");
            this.txtAreaE.Name = "txtAreaE";
            this.txtAreaE.QueryWinID = "AREA_ALL";
            this.txtAreaE.SearchCaseSensitive = false;
            this.txtAreaE.TabStop = false;
            // 
            // cLabel10
            // 
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // txtAreaB
            // 
            this.txtAreaB.BackColor = System.Drawing.SystemColors.Window;
            this.txtAreaB.BilNo = null;
            this.txtAreaB.BlankSearchType = EBlankSearchType.All;
            this.txtAreaB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAreaB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAreaB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAreaB.ConditionType = EConditionType.Normal;
            this.txtAreaB.CustomLocalDataJoin = null;
            this.txtAreaB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtAreaB, "txtAreaB");
            this.txtAreaB.Name = "txtAreaB";
            this.txtAreaB.QueryWinID = "AREA_ALL";
            this.txtAreaB.SearchCaseSensitive = false;
            this.txtAreaB.TabStop = false;
            this.txtAreaB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // cLabel14
            // 
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // txtIndxE
            // 
            this.txtIndxE.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxE.BilNo = null;
            this.txtIndxE.BlankSearchType = EBlankSearchType.All;
            this.txtIndxE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxE.ConditionType = EConditionType.Normal;
            this.txtIndxE.CustomLocalDataJoin = null;
            this.txtIndxE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndxE, "txtIndxE");
            this.txtIndxE.Name = "txtIndxE";
            this.txtIndxE.QueryWinID = "INDX";
            this.txtIndxE.SearchCaseSensitive = false;
            this.txtIndxE.TabStop = false;
            // 
            // chkPrdNo
            // 
            resources.ApplyResources(this.chkPrdNo, "chkPrdNo");
            this.chkPrdNo.Name = "chkPrdNo";
            this.chkPrdNo.UseCompatibleTextRendering = true;
            this.chkPrdNo.UseVisualStyleBackColor = true;
            this.chkPrdNo.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // chkArea
            // 
            resources.ApplyResources(this.chkArea, "chkArea");
            this.chkArea.Name = "chkArea";
            this.chkArea.UseCompatibleTextRendering = true;
            this.chkArea.UseVisualStyleBackColor = true;
            this.chkArea.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // txtPrdNoB
            // 
            this.txtPrdNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoB.BilNo = null;
            this.txtPrdNoB.BlankSearchType = EBlankSearchType.All;
            this.txtPrdNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoB.ConditionType = EConditionType.Normal;
            this.txtPrdNoB.CustomLocalDataJoin = null;
            this.txtPrdNoB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNoB, "txtPrdNoB");
            this.txtPrdNoB.Name = "txtPrdNoB";
            this.txtPrdNoB.QueryWinID = "PRDT2";
            this.txtPrdNoB.SearchCaseSensitive = false;
            this.txtPrdNoB.TabStop = false;
            this.txtPrdNoB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // txtIndxB
            // 
            this.txtIndxB.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxB.BilNo = null;
            this.txtIndxB.BlankSearchType = EBlankSearchType.All;
            this.txtIndxB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxB.ConditionType = EConditionType.Normal;
            this.txtIndxB.CustomLocalDataJoin = null;
            this.txtIndxB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndxB, "txtIndxB");
            this.txtIndxB.Name = "txtIndxB";
            this.txtIndxB.QueryWinID = "INDX";
            this.txtIndxB.SearchCaseSensitive = false;
            this.txtIndxB.TabStop = false;
            this.txtIndxB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // txtPrdNoE
            // 
            this.txtPrdNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoE.BilNo = null;
            this.txtPrdNoE.BlankSearchType = EBlankSearchType.All;
            this.txtPrdNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoE.ConditionType = EConditionType.Normal;
            this.txtPrdNoE.CustomLocalDataJoin = null;
            this.txtPrdNoE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNoE, "txtPrdNoE");
            this.txtPrdNoE.Name = "txtPrdNoE";
            this.txtPrdNoE.QueryWinID = "PRDT2";
            this.txtPrdNoE.SearchCaseSensitive = false;
            this.txtPrdNoE.TabStop = false;
            // 
            // txtBilType
            // 
            this.txtBilType.BackColor = System.Drawing.SystemColors.Window;
            this.txtBilType.BilNo = null;
            this.txtBilType.BlankSearchType = EBlankSearchType.All;
            this.txtBilType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBilType.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBilType.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBilType.ConditionType = EConditionType.Normal;
            this.txtBilType.CustomLocalDataJoin = null;
            this.txtBilType.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBilType, "txtBilType");
            this.txtBilType.Name = "txtBilType";
            this.txtBilType.QueryWinID = "BIL_SPC4";
            this.txtBilType.SearchCaseSensitive = false;
            this.txtBilType.SQLWhere = "BIL_ID=\'SA\' and SPC_ID=\'OB\'";
            this.txtBilType.TabStop = false;
            // 
            // txtPrdNoN
            // 
            this.txtPrdNoN.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoN.BilNo = null;
            this.txtPrdNoN.BlankSearchType = EBlankSearchType.All;
            this.txtPrdNoN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoN.ConditionType = EConditionType.Normal;
            this.txtPrdNoN.CustomLocalDataJoin = null;
            this.txtPrdNoN.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNoN, "txtPrdNoN");
            this.txtPrdNoN.MultiSelect = true;
            this.txtPrdNoN.Name = "txtPrdNoN";
            this.txtPrdNoN.QueryWinID = "PRDT2";
            this.txtPrdNoN.SearchCaseSensitive = false;
            this.txtPrdNoN.TabStop = false;
            this.txtPrdNoN.ButtonClick += new System.EventHandler(this.txtPrdNoN_ButtonClick);
            // 
            // chkBilType
            // 
            resources.ApplyResources(this.chkBilType, "chkBilType");
            this.chkBilType.Name = "chkBilType";
            this.chkBilType.UseCompatibleTextRendering = true;
            this.chkBilType.UseVisualStyleBackColor = true;
            this.chkBilType.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkIndx
            // 
            resources.ApplyResources(this.chkIndx, "chkIndx");
            this.chkIndx.Name = "chkIndx";
            this.chkIndx.UseCompatibleTextRendering = true;
            this.chkIndx.UseVisualStyleBackColor = true;
            this.chkIndx.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkPmark
            // 
            resources.ApplyResources(this.chkPmark, "chkPmark");
            this.chkPmark.Name = "chkPmark";
            this.chkPmark.UseCompatibleTextRendering = true;
            this.chkPmark.UseVisualStyleBackColor = true;
            this.chkPmark.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkCusInc
            // 
            resources.ApplyResources(this.chkCusInc, "chkCusInc");
            this.chkCusInc.Name = "chkCusInc";
            this.chkCusInc.UseCompatibleTextRendering = true;
            this.chkCusInc.UseVisualStyleBackColor = true;
            this.chkCusInc.CheckedChanged += new System.EventHandler(this.chkCusInc_CheckedChanged);
            // 
            // chkIdxInc
            // 
            resources.ApplyResources(this.chkIdxInc, "chkIdxInc");
            this.chkIdxInc.Name = "chkIdxInc";
            this.chkIdxInc.UseCompatibleTextRendering = true;
            this.chkIdxInc.UseVisualStyleBackColor = true;
            this.chkIdxInc.CheckedChanged += new System.EventHandler(this.chkIdxInc_CheckedChanged);
            // 
            // chkAreaInc
            // 
            resources.ApplyResources(this.chkAreaInc, "chkAreaInc");
            this.chkAreaInc.Name = "chkAreaInc";
            this.chkAreaInc.UseCompatibleTextRendering = true;
            this.chkAreaInc.UseVisualStyleBackColor = true;
            this.chkAreaInc.CheckedChanged += new System.EventHandler(this.chkAreaInc_CheckedChanged);
            // 
            // chkAreaPrdt
            // 
            resources.ApplyResources(this.chkAreaPrdt, "chkAreaPrdt");
            this.tableLayoutPanel1.SetColumnSpan(this.chkAreaPrdt, 2);
            this.chkAreaPrdt.Name = "chkAreaPrdt";
            this.chkAreaPrdt.UseCompatibleTextRendering = true;
            this.chkAreaPrdt.UseVisualStyleBackColor = true;
            this.chkAreaPrdt.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkPrdt1
            // 
            resources.ApplyResources(this.chkPrdt1, "chkPrdt1");
            this.tableLayoutPanel1.SetColumnSpan(this.chkPrdt1, 2);
            this.chkPrdt1.Name = "chkPrdt1";
            this.chkPrdt1.UseCompatibleTextRendering = true;
            this.chkPrdt1.UseVisualStyleBackColor = true;
            // 
            // cLabel16
            // 
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.BorderColor = System.Drawing.Color.Empty;
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // cLabel17
            // 
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // txtAreaN
            // 
            this.txtAreaN.BackColor = System.Drawing.SystemColors.Window;
            this.txtAreaN.BilNo = null;
            this.txtAreaN.BlankSearchType = EBlankSearchType.All;
            this.txtAreaN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAreaN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAreaN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAreaN.ConditionType = EConditionType.Normal;
            this.txtAreaN.CustomLocalDataJoin = null;
            this.txtAreaN.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtAreaN, "txtAreaN");
            this.txtAreaN.Name = "txtAreaN";
            this.txtAreaN.QueryWinID = "AREA_ALL";
            this.txtAreaN.SearchCaseSensitive = false;
            this.txtAreaN.TabStop = false;
            this.txtAreaN.ButtonClick += new System.EventHandler(this.txtAreaN_ButtonClick);
            // 
            // cLabel15
            // 
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cTextBox4Button6
            // 
            this.cTextBox4Button6.BackColor = System.Drawing.SystemColors.Window;
            this.cTextBox4Button6.BilNo = null;
            this.cTextBox4Button6.BlankSearchType = EBlankSearchType.All;
            this.cTextBox4Button6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTextBox4Button6.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.cTextBox4Button6.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.cTextBox4Button6.ConditionType = EConditionType.Normal;
            this.cTextBox4Button6.CustomLocalDataJoin = null;
            this.cTextBox4Button6.CustomQueryWinItem = null;
            resources.ApplyResources(this.cTextBox4Button6, "cTextBox4Button6");
            this.cTextBox4Button6.Name = "cTextBox4Button6";
            this.cTextBox4Button6.SearchCaseSensitive = false;
            this.cTextBox4Button6.TabStop = false;
            // 
            // cTextBox4Button5
            // 
            this.cTextBox4Button5.BackColor = System.Drawing.SystemColors.Window;
            this.cTextBox4Button5.BilNo = null;
            this.cTextBox4Button5.BlankSearchType = EBlankSearchType.All;
            this.cTextBox4Button5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTextBox4Button5.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.cTextBox4Button5.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.cTextBox4Button5.ConditionType = EConditionType.Normal;
            this.cTextBox4Button5.CustomLocalDataJoin = null;
            this.cTextBox4Button5.CustomQueryWinItem = null;
            resources.ApplyResources(this.cTextBox4Button5, "cTextBox4Button5");
            this.cTextBox4Button5.Name = "cTextBox4Button5";
            this.cTextBox4Button5.SearchCaseSensitive = false;
            this.cTextBox4Button5.TabStop = false;
            // 
            // cTextBox4Button4
            // 
            this.cTextBox4Button4.BackColor = System.Drawing.SystemColors.Window;
            this.cTextBox4Button4.BilNo = null;
            this.cTextBox4Button4.BlankSearchType = EBlankSearchType.All;
            this.cTextBox4Button4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTextBox4Button4.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.cTextBox4Button4.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.cTextBox4Button4.ConditionType = EConditionType.Normal;
            this.cTextBox4Button4.CustomLocalDataJoin = null;
            this.cTextBox4Button4.CustomQueryWinItem = null;
            resources.ApplyResources(this.cTextBox4Button4, "cTextBox4Button4");
            this.cTextBox4Button4.Name = "cTextBox4Button4";
            this.cTextBox4Button4.SearchCaseSensitive = false;
            this.cTextBox4Button4.TabStop = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = XPStyle.Focused2;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // CMUpBatch
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMUpBatch";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.INVUpBatch_Load);
            this.pnlTop.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
