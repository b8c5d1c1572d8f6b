/*
 * Bulk-edits the rows of a caller-supplied DataTable and sends the changed rows to a remote update
 * service. The caller sets SourceDt and Type before the form loads. INVUpBatch_Load uses Type to
 * set up the controls. The shared checkbox handler enables the inputs behind each checkbox and
 * keeps some filters mutually exclusive. On OK, btnOk_Click validates the input, then resolves
 * matching customers or areas and products or index entries from local caches or remote queries.
 * For each customer/product pairing it selects matching rows in a merged copy, overwrites the
 * chosen fields, and posts only the changes; for Type 9 it skips the edit and returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;


using Priratec.Global;
using Priratec.Common.CommonVar;
using CommonVar = Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using System.Data;


namespace Priratec.Windows.Forms
{
    public partial class CMUpMult : CMForm
    {
        /// <summary>
        /// Rows to edit. btnOk_Click merges this table into a new dataset and edits that copy. When
        /// it is null, OK does nothing and the dialog stays open.
        /// </summary>
        DataTable sourceDt;
        string m_tableName;
        string m_pgm;
        /// <summary>
        /// Selects the behaviour in Load and OK: which company flag shows the department box, which
        /// customer query window and OBJ_ID exclusion apply, which update service is called, and
        /// whether editing is skipped (value 9). Unset, it is 0 and takes the default branches.
        /// </summary>
        int m_type;
        /// <summary>
        /// Optional row filter. The checkbox handler copies it into txtBilType.RowFilter each time
        /// chkBilType is toggled, but only when it is non-empty.
        /// </summary>
        public string bilTypeQW;

        public DataTable SourceDt
        {
            get { return sourceDt; }
            set { sourceDt = value; }
        }

        public string TableName
        {
            get { return m_tableName; }
            set { m_tableName = value; }
        }

        public string Pgm
        {
            get { return m_pgm; }
            set { m_pgm = value; }
        }

        /// <summary>
        /// Must be assigned before the form's Load event, because INVUpBatch_Load reads it once to
        /// configure the controls; btnOk_Click reads it again at click time.
        /// </summary>
        public int Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Stores the program id before building the controls so later code can use m_pgm.
        /// </summary>
        public CMUpMult(string pgm, CommonVar.Rights.AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
		{
            m_pgm = pgm;
			InitializeComponent();
            // When the DRP property FINDBILL_ROLE is "T" outside design mode, the rights passed to
            // the base constructor are replaced by rights looked up again for this program id.
            if (!this.DesignMode && CompHelper.Information.DRP_Prop["FINDBILL_ROLE"].ToString() == "T")
            {
                FormRights = CommonHelper.GetFormRights(pgm);
            }
        }

        /// <summary>
        /// Validates in a fixed order and stops at the first failure with a message, leaving the
        /// dialog open. It then builds the match lists, edits the merged rows, and sends the
        /// changes. DialogResult becomes OK only if no exception was raised.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (sourceDt == null)
                return;

            // At least one of the eight row-selection checkboxes must be on. The field checkboxes
            // (quantity, price, discount, currency, dates) do not count as a condition here.
            if (!chkArea.Checked
                && !chkCust.Checked
                && !chkIndx.Checked
                && !chkBilType.Checked
                && !chkPmark.Checked
                && !chkPrdNo.Checked
                && !chkCntDateB.Checked
                && !chkCntDateE.Checked)
            {
                CMessageBox.Show("条件不能为空！");
                return;
            }

            // The start date is required even when chkDateB is unchecked, although it is written
            // to rows only when chkDateB is checked.
            if (string.IsNullOrEmpty(txtDateB.Text))
            {
                CMessageBox.Show("启用日期不能为空");
                return;
            }

            // The end date is optional. When it is given it must not precede the start date; both
            // texts are parsed with Convert.ToDateTime.
            if (!string.IsNullOrEmpty(txtDateE.Text) && Convert.ToDateTime(txtDateB.Text) > Convert.ToDateTime(txtDateE.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["MON.ME_ROLE.DATE_RANGE"]);
                return;
            }

            //如果是按区域执销则区域一定要填写
            if (this.chkArea.Checked && this.chkAreaPrdt.Checked && string.IsNullOrEmpty(txtAreaB.Text))
            {
                CMessageBox.Show("区域不能为空");
                return;
            }

            //如果是按货品执销
            if (this.chkPrdNo.Checked && string.IsNullOrEmpty(txtPrdNoB.Text))
            {
                CMessageBox.Show("货品不能为空");
                return;
            }

            // The department box is visible only when Load found the company flag for this Type
            // set to "T". In that case an empty value blocks OK, and the value later becomes a DEP
            // filter on every match.
            if (ctxt4butGroup.Visible && string.IsNullOrEmpty(ctxt4butGroup.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.JC_JT_PROP.DEP_FGSISNULL"]);
                return;
            }

            // Outside Type 9, at least one value to write must be present. A checked, non-empty
            // quantity passes without parsing. Otherwise a checked unit price that parses to a
            // non-zero decimal passes, and failing that a checked non-zero discount. For example,
            // quantity unchecked, price "0" and discount "0.9": the price test fails on zero, the
            // discount test passes.
            if (m_type != 9)
            {
                decimal dec = 0;
                //标准单价，折扣，数量不能为空，且数值是数值类型
                if (!chkQty.Checked || string.IsNullOrEmpty(txtQty.Text))
                {
                    dec = 0;

                    // TryParse writes 0 into dec on failure, so the zero test and the parse test
                    // both reject the input; dec is reset before the discount test for the same
                    // reason.
                    if (!chkUp.Checked || !decimal.TryParse(txtUp.Text.Trim(), out dec) || dec == 0)
                    {
                        dec = 0;
                        if (!chkDisCnt.Checked || !decimal.TryParse(txtDisCnt.Text.Trim(), out dec) || dec == 0)
                        {
                            CMessageBox.Show(ResourceHelper.ResourceManager["MTN.HINT.INVADIDDATA"] + ResourceHelper.ResourceManager["MTN.HINT.UPANDDISERROR"]);
                            return;
                        }
                    }                    
                }
            }
            

            //根据条件找出客户，区域，货品，单别的数据
            
            try
            {
                // "1<>1" is a filter no row satisfies, so an unchecked customer condition yields
                // an empty drCust rather than every customer.
                String strtmpwhere = "1<>1";
                #region 客户条件
                if (chkCust.Checked)
                {
                    // Include mode asks the remote report service for the customers that
                    // CommonHelper.GetCustChkWhere derives from the start code. It then builds a
                    // quoted IN list, doubling any apostrophes; an empty result falls back to the
                    // match-nothing filter.
                    if (chkCusInc.Checked)
                    {
                        string sqlcust="SELECT CUS_NO FROM CUST WHERE " + CommonHelper.GetCustChkWhere("CUS_NO", txtCustB.Text.Trim(), false);
                        Dictionary<string, Object> d = new Dictionary<string, Object>();
                        PriratecDataSet ds = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", sqlcust, d);
                        DataRow[] drcs = ds.Tables[0].Select();
                        for (int i = 0; i < drcs.Length; i++)
                        {
                            if (i == 0)
                            {
                                strtmpwhere = "'" + drcs[i]["CUS_NO"].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                strtmpwhere += ",'" + drcs[i]["CUS_NO"].ToString().Replace("'", "''") + "'";
                            }
                        }
                        strtmpwhere = drcs.Length > 0 ? string.Format("CUS_NO IN ({0})", strtmpwhere) : "1<>1";
                    }
                    else
                    {
                        // The list starts with an empty quoted code so the NOT IN clause stays
                        // valid when txtCustN is empty. For example, "C01;C02;" splits into "C01",
                        // "C02" and "", the blank is skipped, and the list becomes '', 'C01',
                        // 'C02'.
                        string strcustnoN = "''";
                        string[] strcustarrN = txtCustN.Text.Split(';');
                        for (int i = 0; i < strcustarrN.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(strcustarrN[i]))
                            {
                                strcustnoN += ",'" + strcustarrN[i].Replace("'", "''") + "'";
                            }
                        }
                        //客户起始条件
                        strtmpwhere = " CUS_NO>='" + txtCustB.Text.Replace("'", "''") + "' AND CUS_NO NOT IN (" + strcustnoN + ")";
                        //客户结束条件
                        if (!string.IsNullOrEmpty(txtCustE.Text))
                        {
                            strtmpwhere = strtmpwhere + " AND CUS_NO<='" + txtCustE.Text.Replace("'", "''") + "'";
                        }

                        // Types 2, 3 and 6 drop customers with OBJ_ID '1', all other types drop
                        // OBJ_ID '2'. This matches Load, which points the customer boxes at CUST2
                        // for those same three types.
                        if (m_type == 2 || m_type == 3 || m_type == 6)
                        {
                            strtmpwhere += " AND OBJ_ID <> '1' ";
                        }
                        else
                        {
                            strtmpwhere += " AND OBJ_ID <> '2' ";
                        }
                    }
                }
                
                // The customer filter runs against the locally cached CUST table through
                // DataTable.Select, not against the database.
                DataRow[] drCust = DataAssistant.LocalDataAssistant("CUST").Select(strtmpwhere);

                #endregion
                #region 区域条件

                //区域条件
                strtmpwhere = "1<>1";
                if (chkArea.Checked)
                {
                    if (chkAreaInc.Checked)
                    {
                        // The area text may hold several codes separated by semicolons. Each ";"
                        // becomes "','" inside outer quotes, so "A1;A2" becomes 'A1','A2'; that
                        // list goes to CommonHelper.fn_GetSubArea with "Y", and the AREA_NO values
                        // returned become the IN list.
                        string sqlarea = CommonHelper.fn_GetSubArea("'" + txtAreaB.Text.Replace("'", "''").Replace(";", "','") + "'", "Y");
                        Dictionary<string, Object> d = new Dictionary<string, Object>();
                        PriratecDataSet ds = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", sqlarea, d);
                        DataRow[] dra = ds.Tables[0].Select();
                        for (int i = 0; i < dra.Length; i++)
                        {
                            if (i == 0)
                            {
                                strtmpwhere = "'" + dra[i]["AREA_NO"].ToString() + "'";
                            }
                            else
                            {
                                strtmpwhere += ",'" + dra[i]["AREA_NO"].ToString() + "'";
                            }
                        }
                        strtmpwhere = dra.Length > 0 ? string.Format("AREA_NO IN ({0})", strtmpwhere) : "1<>1";
                    }
                    else if (chkAreaPrdt.Checked)
                    {
                        // Area-product mode matches exactly one area, the start code; the checkbox
                        // handler hides the end box in this mode.
                        strtmpwhere = " AREA_NO='" + txtAreaB.Text.Replace("'", "''") + "'";
                    }
                    else
                    {
                        // Range mode: the start code is a lower bound and a non-empty end code an
                        // upper bound, and then the excluded codes are removed.
                        strtmpwhere = " AREA_NO>='" + txtAreaB.Text + "'";
                        if (!string.IsNullOrEmpty(txtAreaE.Text))
                        {
                            strtmpwhere = strtmpwhere + " AND AREA_NO<='" + txtAreaE.Text + "'";
                        }

                        // Every split piece is quoted, blanks included, so an empty txtAreaN
                        // yields a list holding one empty code. For example, "A3;A4" yields
                        // 'A3','A4'.
                        String strAreaNoN = "";
                        String[] strAreaArrN = txtAreaN.Text.Split(';');
                        for (int i = 0; i < strAreaArrN.Length; i++)
                        {
                            if (i == 0)
                            {
                                strAreaNoN = strAreaNoN + "'" + strAreaArrN[i] + "'";
                            }
                            else
                            {
                                strAreaNoN = strAreaNoN + ",'" + strAreaArrN[i] + "'";
                            }
                        }
                        strtmpwhere = strtmpwhere + " AND AREA_NO NOT IN (" + strAreaNoN + ")";
                    }
                }
                // drArea is filled even when customers were found, but the row loop below uses
                // areas only when drCust is empty.
                DataRow[] drArea = DataAssistant.LocalDataAssistant("AREA").Select(strtmpwhere);

                DataRow[] drPrdt=null;
                // The checkbox handler clears chkAreaPrdt whenever chkArea is cleared, so on this
                // path strtmpwhere still holds the area condition just built. That condition is
                // embedded in the SQL, where AREA_NO resolves to the joined AREA table.
                if (chkAreaPrdt.Checked)
                {
                    // Lists each product and mark in PRDT1 whose warehouse belongs to a customer
                    // in the chosen area. Rows with zero or negative quantity are dropped unless
                    // chkPrdt1 is checked, and products past their NOUSE_DD are excluded; GROUP BY
                    // removes duplicate product/mark pairs.
                    string strtmp = "SELECT P.PRD_NO, P1.PRD_MARK FROM " +
                                    " PRDT1 P1 " +
                                    " JOIN PRDT P ON P.PRD_NO = P1.PRD_NO" +
                                    " LEFT JOIN MY_WH M ON P1.WH=M.WH" +
                                    " LEFT JOIN CUST C ON M.CUS_NO=C.CUS_NO" +
                                    " LEFT JOIN AREA A ON C.CUS_ARE=A.AREA_NO" +
                                    " WHERE " + strtmpwhere + (chkPrdt1.Checked ? "" : " AND P1.QTY > 0") + " AND (P.NOUSE_DD IS NULL OR P.NOUSE_DD>getdate()) " +
                                    " GROUP BY P.PRD_NO,P1.PRD_MARK";
                    Dictionary<string, Object> d = new Dictionary<string, Object>();
                    d.Add("SQLSTRING", strtmp);
                    // The query runs on the remote query service, passed under the SQLSTRING key.
                    // Its rows carry PRD_MARK, which the edit loop uses as a per-product mark
                    // filter.
                    PriratecDataSet ds = CDataSetDataManager.GetDataSet("Query_Service.rem", d);
                    drPrdt = ds.Tables[0].Select();
                }
                else
                {
                    strtmpwhere = "1<>1";
                    if (chkPrdNo.Checked)
                    {
                        //商品条件
                        String strtmp = "''";
                        String[] strarrN = txtPrdNoN.Text.Split(';');
                        for (int i = 0; i < strarrN.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(strarrN[i]))
                            {
                                strtmp += ",'" + strarrN[i].Replace("'", "''") + "'";
                            }
                        }

                        // Product range mode uses the same leading empty code as the customer
                        // list, so the NOT IN clause is valid with no exclusions.
                        strtmpwhere = " PRD_NO>='" + txtPrdNoB.Text.Replace("'", "''") + "' AND PRD_NO NOT IN (" + strtmp + ")";
                        if (!string.IsNullOrEmpty(txtPrdNoE.Text))
                        {
                            strtmpwhere = strtmpwhere + " AND PRD_NO<='" + txtPrdNoE.Text.Replace("'", "''") + "'";
                        }
                        // Products whose no-use date has passed are left out. The cut-off is the
                        // current time formatted with DateTime.ToString in the current culture.
                        strtmpwhere = strtmpwhere + " AND (NOUSE_DD IS NULL " + " OR NOUSE_DD > '" + DateTime.Now.ToString() + "')";
                    }
                    drPrdt = DataAssistant.LocalDataAssistant("PRDT").Select(strtmpwhere);
                }
                


                #endregion
                #region 单别条件
                //单别条件
                strtmpwhere = "";
                // The index condition starts empty rather than "1<>1"; an empty result is swapped
                // for the match-nothing filter when INDX is queried.
                if (chkIndx.Checked)
                {
                    if (chkIdxInc.Checked)
                    {
                        // Include mode takes the index codes that
                        // CommonHelper.GetSubIdxbyLocalFile derives from the start code. Each code
                        // is followed by a comma, and the last comma is cut off with Substring.
                        DataRow[] drs = CommonHelper.GetSubIdxbyLocalFile(txtIndxB.Text).Select();
                        for (int i = 0; i < drs.Length; i++)
                        {
                            strtmpwhere = strtmpwhere + "'" + drs[i]["IDX_NO"].ToString() + "',";
                        }
                        // With no rows, the Substring would run on an empty string, so the empty
                        // case is tested first and leaves the condition blank.
                        strtmpwhere = drs.Length > 0 ? string.Format("IDX_NO IN ({0})", strtmpwhere.Substring(0, strtmpwhere.Length - 1)) : "";
                    }
                    else
                    {
                        strtmpwhere = " IDX_NO>='" + txtIndxB.Text + "'";
                        if (!string.IsNullOrEmpty(txtIndxE.Text))
                        {
                            strtmpwhere = strtmpwhere + " AND IDX_NO<='" + txtIndxE.Text + "'";
                        }

                        // Exclusions are added only when txtIndxN has text. The trailing comma of
                        // the built list is removed the same way as in include mode.
                        if (!string.IsNullOrEmpty(txtIndxN.Text))
                        {
                            String strN = "";
                            String[] strarr = txtIndxN.Text.Split(';');
                            for (int i = 0; i < strarr.Length; i++)
                            {
                                strN = strN + "'" + strarr[i] + "',";
                            }
                            strtmpwhere = strtmpwhere + " AND IDX_NO NOT IN (" + strN.Substring(0, strN.Length - 1) + ")";
                        }
                    }
                }
                // drTrn is used only when drPrdt is empty. The handler already keeps chkIndx apart
                // from chkPrdNo and chkAreaPrdt.
                DataRow[] drTrn = DataAssistant.LocalDataAssistant("INDX").Select(string.IsNullOrEmpty(strtmpwhere) ? "1<>1" : strtmpwhere);

                #endregion
                
                //查出符合条件的用户，区域，商品，生成相应的行数，以便进行赋值
                int drCustCount=1;
                // Each outer pass stands for one customer, or one area when no customer matched.
                // With neither, the count stays 1, so the loop still runs once without a customer
                // or area filter.
                if (drCust.Length > 0)
                {
                    drCustCount = drCust.Length;
                }
                else if (drArea.Length > 0)
                {
                    drCustCount = drArea.Length;
                }

                // Same rule for the inner loop: products first, then index rows, else a single
                // pass. For example, 3 customers and 2 products give 6 Select calls on the merged
                // table.
                int drPrdtCount = 1;
                if (drPrdt.Length > 0)
                {
                    drPrdtCount = drPrdt.Length;
                }
                else if (drTrn.Length > 0)
                {
                    drPrdtCount = drTrn.Length;
                }

                //界面输入值
                if (m_type != 9)
                {

                    // These values are read once before the loops. pmark alone can change inside
                    // the loop, when product rows carry their own mark.
                    String bil_type = txtBilType.Text;
                    String pmark = txtPmark.Text;
                    String cur_id = String.Empty;
                    String cntddBB = txtCntDateB_B.Text;
                    String cntddBE = txtCntDateB_E.Text;
                    String cntddEB = txtCntDateE_B.Text;
                    String cntddEE = txtCntDateE_E.Text;
                    Decimal qty = 0;
                    Decimal discnt = 0;
                    Decimal up = 0;
                    

                    String strCus_no = String.Empty;
                    String strPrdt_no = String.Empty;
                    String strIdx_no = String.Empty;
                    String strArea_no = String.Empty;

                    // The header sent with the update holds one BATCH entry with an empty value.
                    Dictionary<string, object> header = new Dictionary<string, object>();
                    header.Add("BATCH", "");

                    // 开始组织数据
                    PriratecDataSet sds = new PriratecDataSet();

                    // Rows are edited in this dataset. DataSet.Merge keeps each row's RowState, so
                    // rows already changed in sourceDt are also returned by GetChanges and sent.
                    sds.Merge(sourceDt);

                    // 变量第一层循环，根据客户决定大层级
                    for (int i = 0; i < drCustCount; i++)
                    {
                        // Every pass rebuilds the four key values from scratch so a code from the
                        // previous pairing never leaks into this one.
                        for (int drind = 0; drind < drPrdtCount; drind++)
                        {                        
                            //区域，货品，单别，客户的组合
                            string where = string.Empty;
                            DataRow dr = null;
                            strCus_no = string.Empty;
                            strArea_no = string.Empty;
                            strPrdt_no = string.Empty;
                            strIdx_no = string.Empty;
                            // Customers take precedence over areas for index i. Because the counts
                            // come from the same arrays, index i is always inside whichever array
                            // sets drCustCount.
                            if(drCust.Length>i)
                            {
                                strCus_no=drCust[i]["CUS_NO"].ToString();
                            }
                            else if(drArea.Length>i)
                            {
                                strArea_no=drArea[i]["AREA_NO"].ToString();
                            }

                            if(drPrdt.Length>drind)
                            {
                                strPrdt_no = drPrdt[drind]["PRD_NO"].ToString();
                                // Rows from the area-product query carry PRD_MARK. Each such row
                                // replaces pmark, so the mark filter follows the product instead
                                // of the typed mark.
                                if (drPrdt[drind].Table.Columns.Contains("PRD_MARK"))
                                {
                                    pmark = drPrdt[drind]["PRD_MARK"].ToString();
                                }
                            }
                            else if(drTrn.Length>drind)
                            {
                                strIdx_no = drTrn[drind]["IDX_NO"].ToString();
                            }
                            
                            String wh = "";

                            // The filter starts with either the department condition or an
                            // always-true placeholder so every later clause can be added with a
                            // leading AND. For example, customer C01 and product P1 give " 1 = 1
                            // AND CUS_NO='C01' AND PRD_NO='P1'".
                            if (ctxt4butGroup.Visible)
                            {
                                wh = " DEP='" + ctxt4butGroup.Text + "' ";
                            }
                            else
                            {
                                wh = " 1 = 1  ";
                            }

                            if (!string.IsNullOrEmpty(strCus_no))
                            {
                                wh = wh + " AND CUS_NO='" + strCus_no + "'";
                            }

                            if (!string.IsNullOrEmpty(strPrdt_no))
                            {
                                wh = wh + " AND PRD_NO='" + strPrdt_no + "'";
                            }
                            if (!string.IsNullOrEmpty(strIdx_no))
                            {
                                wh = wh + " AND KND='" + strIdx_no + "'";
                            }

                            if (!string.IsNullOrEmpty(strArea_no))
                            {
                                wh = wh + " AND CUS_ARE='" + strArea_no + "'";
                            }
                            if (!String.IsNullOrEmpty(bil_type))
                            {
                                wh = wh + " AND BIL_TYPE='" + bil_type + "'";
                            }

                            if (!String.IsNullOrEmpty(pmark))
                            {
                                wh = wh + " AND PRD_MARK='" + pmark + "'";
                            }

                            if (chkCntDateB.Checked)
                            {
                                if (!String.IsNullOrEmpty(cntddBB))
                                {
                                    wh = wh + " AND S_DD >= '" + cntddBB + "'";
                                }
                                if (!String.IsNullOrEmpty(cntddBE))
                                {
                                    wh = wh + " AND S_DD <= '" + cntddBE + "'";
                                }
                            }

                            //合约结束日
                            if (chkCntDateE.Checked)
                            {
                                if (!String.IsNullOrEmpty(cntddEB))
                                {
                                    wh = wh + " AND E_DD >= '" + cntddEB + "'";
                                }
                                if (!String.IsNullOrEmpty(cntddEE))
                                {
                                    wh = wh + " AND E_DD <= '" + cntddEE + "'";
                                }
                            }

                            // DataTable.Select needs every referenced column (CUS_NO, PRD_NO, KND,
                            // CUS_ARE and the others added) to exist in the source table. A
                            // missing column throws, and the catch shows that message.
                            DataRow[] findRow = sds.Tables[0].Select(wh);
                            if (findRow.Length > 0)
                            {
                                //找到数据根据参数在原sds中循环修改数据
                                    foreach (DataRow myDr in findRow)
                                    {
                                        // Only fields whose checkbox is on and whose input is
                                        // non-empty are written, and the same value goes to every
                                        // matched row. The text is converted again for each row.
                                        if (chkQty.Checked && !string.IsNullOrEmpty(txtQty.Text))
                                        {
                                            qty = Convert.ToDecimal(txtQty.Text);
                                            //数量
                                            myDr["QTY"] = qty;
                                        }

                                        if (chkDisCnt.Checked && !string.IsNullOrEmpty(txtDisCnt.Text))
                                        {
                                            discnt = Convert.ToDecimal(txtDisCnt.Text);
                                            myDr["DIS_CNT"] = discnt;
                                        }
                                        if (chkUp.Checked && !string.IsNullOrEmpty(txtUp.Text))
                                        {
                                            up = Convert.ToDecimal(txtUp.Text);
                                            myDr["UP"] = up;
                                        }
                                        // Unchecking ChkCurId sets SelectedIndex to -1, which
                                        // leaves SelectedValue null, so the currency is then left
                                        // alone.
                                        if (ChkCurId.Checked && lstCurId.SelectedValue!=null)
                                        {
                                            cur_id = lstCurId.SelectedValue.ToString();
                                            myDr["CUR_ID"] = cur_id;
                                        }

                                        // The start date was required by validation but is written
                                        // only when chkDateB is checked; the end date likewise
                                        // needs chkDateE.
                                        if (chkDateB.Checked && !string.IsNullOrEmpty(txtDateB.Text))
                                        {
                                            myDr["S_DD"] = Convert.ToDateTime(txtDateB.Text);
                                        }

                                        if (chkDateE.Checked && !string.IsNullOrEmpty(txtDateE.Text))
                                        {
                                            myDr["E_DD"] = Convert.ToDateTime(txtDateE.Text);
                                        }

                                        //赋值完毕
                                    }
                                }
                            }
                        }

                    // 变更DataSource之后请求远程方法执行事务
                    if (sds.GetChanges() != null)
                    {                                          
                        //以UDF1作为region名称
                        if (m_type == 5 || m_type == 6)
                        {
                            // GetChanges is evaluated again for the call, so only added, edited or
                            // deleted rows are sent. Types 5 and 6 go to UpDef1.rem, every other
                            // type to Up_def.rem.
                            CDataSetDataManager.UpdateDataSet("UpDef1.rem", sds.GetChanges(), header);
                        }
                        else
                        {
                            CDataSetDataManager.UpdateDataSet("Up_def.rem", sds.GetChanges(), header); 
                        }
                    }
                }
                // Reached also when no row matched or Type is 9. The caller receives OK in either
                // case without any update having been sent.
                DialogResult = DialogResult.OK;
            }
            catch(Exception ex)
            {
                // Any failure in lookups, filtering, conversion or the remote update ends up here.
                // The message is shown, DialogResult is not set, and the dialog stays open.
                CMessageBox.Show(ex.Message);
            }
            
        }

        /// <summary>
        /// btnCancel also has DialogResult.Cancel set in InitializeComponent; this handler sets the
        /// same result on the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult=DialogResult.Cancel;
        }

        /// <summary>
        /// Returns every distinct currency plus an extra fixed row added by UNION ALL. The result
        /// table is named CUR_ID, which Load reads by that name.
        /// </summary>
        private PriratecDataSet GetCurId()
        {
            string strSql = @"SELECT DISTINCT CUR_ID,NAME FROM CUR_ID union all SELECT '000000' as CUR_ID,'000000' as NAME ";

            return CQueryDataManager.DoSQLString("Query_Service.rem", "", "CUR_ID", strSql, "");
        }

        /// <summary>
        /// Runs once when the form loads, after the caller has set Type; all type-dependent setup
        /// happens here.
        /// </summary>
        private void INVUpBatch_Load(object sender, EventArgs e)
        {
            // Each product box gets a two-item menu. Each item's Tag holds the box, so
            // prdNo_MenuItemClick knows which box to fill; item 0 and item 1 lead to different
            // selection windows.
            txtPrdNoB.PopupMenu = new CContextMenu();
            txtPrdNoB.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_ALL"], new EventHandler(prdNo_MenuItemClick));
            txtPrdNoB.PopupMenu.MenuItems[0].Tag = txtPrdNoB;
            txtPrdNoB.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_WH"], new EventHandler(prdNo_MenuItemClick));
            txtPrdNoB.PopupMenu.MenuItems[1].Tag = txtPrdNoB;

            txtPrdNoE.PopupMenu = new CContextMenu();
            txtPrdNoE.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_ALL"], new EventHandler(prdNo_MenuItemClick));
            txtPrdNoE.PopupMenu.MenuItems[0].Tag = txtPrdNoE;
            txtPrdNoE.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_WH"], new EventHandler(prdNo_MenuItemClick));
            txtPrdNoE.PopupMenu.MenuItems[1].Tag = txtPrdNoE;

            // Each type reads a company flag. Types 1 and 5 share a flag, as do 2 and 6, and 4 and
            // any unlisted type. When the flag is "T", the department box appears prefilled with
            // the login user's root department, which btnOk_Click then requires and filters on.
            switch (this.m_type)
            {
                case 1:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_O"].Equals("T"))
                    {
                        this.cLabel43.Visible = true;
                        this.ctxt4butGroup.Visible = true;
                        this.ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 2:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_I"].Equals("T"))
                    {
                        this.cLabel43.Visible = true;
                        this.ctxt4butGroup.Visible = true;
                        this.ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 3:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_T"].Equals("T"))
                    {
                        this.cLabel43.Visible = true;
                        this.ctxt4butGroup.Visible = true;
                        this.ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 4:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_M"].Equals("T"))
                    {
                        this.cLabel43.Visible = true;
                        this.ctxt4butGroup.Visible = true;
                        this.ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 5:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_O"].Equals("T"))
                    {
                        this.cLabel43.Visible = true;
                        this.ctxt4butGroup.Visible = true;
                        this.ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 6:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_I"].Equals("T"))
                    {
                        this.cLabel43.Visible = true;
                        this.ctxt4butGroup.Visible = true;
                        this.ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                default:
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_M"].Equals("T"))
                    {
                        this.cLabel43.Visible = true;
                        this.ctxt4butGroup.Visible = true;
                        this.ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
            }

            // Type 9 relabels the quantity checkbox and disables the currency, price, discount and
            // bill type options. Quantity rights come from the Amount right here instead of QTY.
            if (m_type == 9) //修改执销账单的时候只能修改数量
            {
                this.chkQty.Text = ResourceHelper.ResourceManager["MON.ME_ROLE.AMTN_ME"];
                ChkCurId.Enabled = false;
                chkUp.Enabled = false;
                chkDisCnt.Enabled = false;
                chkBilType.Enabled = false;
                CommonHelper.SetupRights(new object[] { txtQty }, this.FormRights.Amount);
            }
            else
            {
                // Other types disable chkIndx1 and bind the currency list to the CUR_ID table from
                // GetCurId, showing NAME and returning CUR_ID as the value.
                chkIndx1.Enabled = false;
                PriratecDataSet sdCurID = GetCurId();
                lstCurId.DataSource = sdCurID.Tables["CUR_ID"];

                lstCurId.DisplayMember = "NAME";
                lstCurId.ValueMember = "CUR_ID";

                // A disabled currency list is cleared so no value is selected while ChkCurId is
                // off.
                if (!lstCurId.Enabled)
                {
                    lstCurId.SelectedIndex = -1;
                }

                CommonHelper.SetupRights(new object[] { txtQty }, this.FormRights.QTY);
            }
            
            // Unit price rights are applied for every type, including Type 9 where the price
            // checkbox is disabled.
            CommonHelper.SetupRights(new object[] { txtUp }, this.FormRights.UnitPrice);
            // Dates default to the current month. The start is built from the year, the month and
            // "-01" without zero padding. The end is the first of the next month minus one day in
            // yyyy-MM-dd, so month 4 ends on day 30.
            txtDateB.Value = DateTime.Now.Year + "-" + DateTime.Now.Month + "-01";
            txtDateE.Value = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-01").AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");

            this.txtCntDateB_B.Value = DateTime.Now.Year + "-" + DateTime.Now.Month + "-01";
            this.txtCntDateB_E.Value = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-01").AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
            this.txtCntDateE_B.Value = DateTime.Now.Year + "-" + DateTime.Now.Month + "-01";
            this.txtCntDateE_E.Value = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-01").AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
            //如果是2，则客户应该用2
            if (m_type == 2 || m_type == 3 || m_type == 6)
            {
                // Types 2, 3 and 6 switch the customer boxes to the CUST2 query window and label,
                // matching the OBJ_ID rule in btnOk_Click.
                this.chkCust.Text = ResourceCenter.ResourceManager["INV.DRPSO.CUST1"];
                txtCustB.QueryWinID = "CUST2";
                txtCustE.QueryWinID = "CUST2";
                txtCustN.QueryWinID = "CUST2";
            }
            else
            {
                this.chkCust.Text = ResourceCenter.ResourceManager["INV.DRPSO.CUST"];
                txtCustB.QueryWinID = "CUST1";
                txtCustE.QueryWinID = "CUST1";
                txtCustN.QueryWinID = "CUST1";
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler for most checkboxes, which branches on the sender's Name.
        /// It enables the related inputs and clears them on uncheck so stale values never reach the
        /// filters. Setting another box's Checked re-enters this handler for that box, which then
        /// clears its own inputs.
        /// </summary>
        private void chkCust_CheckedChanged(object sender, EventArgs e)
        {
            CCheckBox chk = (CCheckBox)sender;

            switch (chk.Name)
            {
                case "chkCust":
                    // Include mode is offered only while the customer condition is on.
                    txtCustB.Enabled = txtCustE.Enabled = txtCustN.Enabled = chkCusInc.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        // The customer and area conditions exclude each other, which keeps the
                        // outer loop to one kind of row.
                        chkArea.Checked = false;
                    }
                    else
                    {
                        txtCustB.Text = string.Empty;
                        txtCustE.Text = string.Empty;
                        txtCustN.Text = string.Empty;
                        chkCusInc.Checked = false;
                    }
                    break;
                case "chkPrdNo":
                    // The product range, index and area-product modes exclude each other. Each one
                    // clears the other two and chkPrdt1.
                    txtPrdNoB.Enabled = txtPrdNoE.Enabled = txtPrdNoN.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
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
                    // bilTypeQW is applied before enabling so the bill type query window uses it
                    // from the first open.
                    if (!string.IsNullOrEmpty(bilTypeQW))
                    {
                        txtBilType.RowFilter = bilTypeQW;
                    }
                    txtBilType.Enabled = chk.Checked;

                    if (!chk.Checked)
                    {
                        txtBilType.Text = string.Empty;
                    }
                    break;
                case "chkPmark":
                    txtPmark.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtPmark.Text = string.Empty;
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
                        txtIndxB.Text = string.Empty;
                        txtIndxE.Text = string.Empty;
                        txtIndxN.Text = string.Empty;
                        chkIdxInc.Checked = false;
                    }
                    break;
                case "chkArea":
                    // Every area option, including area-product mode and chkPrdt1, is usable only
                    // while chkArea is checked. Unchecking clears them all.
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
                // The Name test is case-sensitive; this branch matches the control named with a
                // capital C.
                case "ChkCurId":
                    if (!chk.Checked)
                    {
                        lstCurId.SelectedIndex=-1;
                    }
                    lstCurId.Enabled = chk.Checked;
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
                    // Area-product mode uses only the start area, so the end box and its label are
                    // hidden. The mode also clears the product, index and mark conditions.
                    cLabel10.Visible = txtAreaE.Visible = !chk.Checked;
                    if (chk.Checked)
                    {
                        chkPrdNo.Checked = false;
                        chkIndx.Checked = false;
                        chkPmark.Checked = false;
                    }
                    break;
                case "chkDateB":
                    txtDateB.Enabled = chk.Checked;
                    break;
                case "chkDateE":
                    txtDateE.Enabled = chk.Checked;
                    break;
                case "chkCntDateB":
                    this.txtCntDateB_B.Enabled = this.txtCntDateB_E.Enabled = chk.Checked;
                    break;
                case "chkCntDateE":
                    txtCntDateE_B.Enabled = txtCntDateE_E.Enabled = chk.Checked;
                    break;
                default:
                    // Among the boxes wired to this handler in InitializeComponent, only chkIndx1
                    // reaches this branch. It enables and clears the txtIndex1B/txtIndex1E pair.
                    txtIndex1B.Enabled = txtIndex1E.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtIndex1B.Text = string.Empty;
                        txtIndex1E.Text = string.Empty;
                    }
                    break;

            }
        }

        /// <summary>
        /// Menu item 0 opens the box's own query window. Any other index opens the CMQWinEditPrdt
        /// window and writes the chosen product codes into the box held in the item's Tag.
        /// </summary>
        private void prdNo_MenuItemClick(object sender, EventArgs e)
        {
            MenuItem mnuItem = sender as MenuItem;
            if (mnuItem != null)
            {
                //所有货品
                if (mnuItem.Index == 0)
                {
                    ((CTextBox4Button)mnuItem.Tag).ShowQueryForm(false);
                }
                else //在库货品
                {
                    CTextBox4Button txtPrdNo = (CTextBox4Button)mnuItem.Tag;
                    using (CMQWinEditPrdt frm = new CMQWinEditPrdt(this.PGM, this.FormRights, this.PropertyDataHelper))
                    {
                        // Load attaches these menus only to txtPrdNoB and txtPrdNoE, so with those
                        // boxes MutiSelect is false.
                        if (txtPrdNo.Name == "txtPrdNoN")
                        {
                            frm.MutiSelect = true;
                        }
                        else
                        {
                            frm.MutiSelect = false;
                        }
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // SelectRow is merged into a new DataSet so its rows can be read from
                            // Tables[0]. Nothing is written when the merge yields no table.
                            DataSet ds = new DataSet();
                            ds.Merge(frm.SelectRow);
                            if (ds.Tables.Count > 0)
                            {
                                txtPrdNo.Text = string.Empty;
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    // The box is cleared first and codes are appended. The
                                    // duplicate test looks for "code;", so it has effect only in
                                    // multi-select mode, where each code is followed by ";",
                                    // giving for example "P1;P2;".
                                    if (txtPrdNo.Text.IndexOf(dr["PRD_NO"].ToString() + ";") == -1)
                                    {
                                        txtPrdNo.Text += dr["PRD_NO"].ToString();
                                        if (frm.MutiSelect)
                                        {
                                            txtPrdNo.Text += ";";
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
        /// Shared Leave handler for the start boxes. When the paired end box is empty it receives
        /// the start code, so entering C01 alone makes the range C01 to C01.
        /// </summary>
        private void txtCustB_Leave(object sender, EventArgs e)
        {
            CTextBox4Button txtB = (CTextBox4Button)sender;
            CTextBox4Button txtE = null;
            if (txtB.Name == "txtCustB")
            {
                txtE = txtCustE;
            }
            else if (txtB.Name == "txtPrdNoB")
            {
                txtE = txtPrdNoE;
            }
            else if (txtB.Name == "txtIndxB")
            {
                txtE = txtIndxE;
            }
            else if (txtB.Name == "txtAreaB")
            {
                txtE = txtAreaE;
            }
            else if (txtB.Name == "txtIndex1B")
            {
                txtE = txtIndex1E;
            }
            if (txtE != null && string.IsNullOrEmpty(txtE.Text))
            {
                txtE.Text = txtB.Text;
            }
        }

        /// <summary>
        /// Only a sender named txtCntDateB_E or txtCntDateE_E copies its text into the matching
        /// start box, and only when that box is empty. Any other sender leaves txtE null and
        /// nothing changes.
        /// </summary>
        private void txtDateB_Leave(object sender, EventArgs e)
        {
            CDateTimeTextBox txtB = (CDateTimeTextBox)sender;
            CDateTimeTextBox txtE = null;

            if (txtB.Name == "txtCntDateB_E")
            {
                txtE = txtCntDateB_B;
            }
            else if (txtB.Name == "txtCntDateE_E")
            {
                txtE = txtCntDateE_B;
            }

            if (txtE != null && string.IsNullOrEmpty(txtE.Text))
            {
                txtE.Text = txtB.Text;
            }
        }

        /// <summary>
        /// Opens a multi-select list limited to the current customer range, with the start code as
        /// lower bound even when empty.
        /// </summary>
        private void txtCustN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm frm = new CMultiSelectForm())
            {
                frm.QueryWinID = "CUST1";
                frm.RowFilter = "CUS_NO >= '" + txtCustB.Text + "'";
                frm.SQLWhere = "CUS_NO >= '" + txtCustB.Text + "'";
                if (!string.IsNullOrEmpty(txtCustE.Text))
                {
                    frm.RowFilter = frm.RowFilter + " AND CUS_NO <= '" + txtCustE.Text + "'";
                    frm.SQLWhere = frm.SQLWhere + " AND CUS_NO <= '" + txtCustE.Text + "'";
                }
                frm.CreateByTextBox = true;
                // The current exclusion text goes into ReturnValue before the window opens.
                frm.ReturnValue = txtCustN.Text;
                frm.DisplayFields = new string[] { "CUS_NO", "NAME" };
                // The text is replaced only when the window returns Yes, not OK; any other result
                // keeps the previous exclusions.
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    txtCustN.Text = frm.ReturnValue;
                }
            }
        }

        /// <summary>
        /// Same flow as the customer exclusion picker, for products in the PRDT2 window limited to
        /// the current product range.
        /// </summary>
        private void txtPrdNoN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm frm = new CMultiSelectForm())
            {
                frm.QueryWinID = "PRDT2";
                frm.RowFilter = "PRD_NO >= '" + txtPrdNoB.Text + "'";
                frm.SQLWhere = "PRD_NO >= '" + txtPrdNoB.Text + "'";
                if (!string.IsNullOrEmpty(txtPrdNoE.Text))
                {
                    frm.RowFilter = frm.RowFilter + " AND PRD_NO <= '" + txtPrdNoE.Text + "'";
                    frm.SQLWhere = frm.SQLWhere + " AND PRD_NO <= '" + txtPrdNoE.Text + "'";
                }
                frm.CreateByTextBox = true;
                frm.ReturnValue = txtPrdNoN.Text;
                frm.DisplayFields = new string[] { "PRD_NO", "NAME" };
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    txtPrdNoN.Text = frm.ReturnValue;
                }
            }
        }

        /// <summary>
        /// Formats the box's value with the SNM field of the locally cached CUST table.
        /// </summary>
        private void txtCustB_FormatString(object sender, ConvertEventArgs e)
        {
            DataAssistant.LocalDataAssistant("CUST").FormatString("SNM", e);
        }

        /// <summary>
        /// Switches a condition row between range mode and include mode. The first three ints give
        /// the checkbox's column and row when checked, the last two when unchecked. For example,
        /// chkCusInc moves from cell (7,0) to (2,0) spanning two columns, where cLabel7 and
        /// txtCustE were hidden.
        /// </summary>
        private void Chkidx(CCheckBox chk, CTextBox4Button tb1, CTextBox4Button tb2, CTextBox4Button tb3, CLabel lbl1, CLabel lbl2, CLabel lbl3,int col,int row,int col1,int row1)
        {
            // All three boxes are cleared on every toggle, because include mode reads only the
            // start box and range mode must not inherit a code chosen for include mode.
            tb1.Text = tb2.Text = tb3.Text = "";
            if (chk.Checked)
            {
                // The layout is changed only when the start box has a parent, which is then cast
                // to TableLayoutPanel.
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
                // Unchecking gives the start box the end box's width again before the hidden
                // controls are shown.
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

        /// <summary>
        /// Customer row: checked goes to cell (2,0), unchecked back to (7,0).
        /// </summary>
        private void chkCusInc_CheckedChanged(object sender, EventArgs e)
        {
            Chkidx(sender as CCheckBox, txtCustB, txtCustE, txtCustN, cLabel7, cLabel11, cLabel13,2,0,7,0);
        }

        private void chkIdxInc_CheckedChanged(object sender, EventArgs e)
        {
            Chkidx(sender as CCheckBox, txtIndxB, txtIndxE, txtIndxN, cLabel9, cLabel16, cLabel15,2,5,7,5);
        }

        private void chkAreaInc_CheckedChanged(object sender, EventArgs e)
        {
            Chkidx(sender as CCheckBox, txtAreaB, txtAreaE, txtAreaN, cLabel10, cLabel17, cLabel6,2,6,7,6);
        }

        /// <summary>
        /// Index exclusion picker. Unlike the customer picker, it adds each bound only when present
        /// and joins two bounds with AND.
        /// </summary>
        private void txtIndxN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm frm = new CMultiSelectForm())
            {
                frm.QueryWinID = "INDX";
                if (!string.IsNullOrEmpty(txtIndxB.Text))
                {
                    frm.RowFilter = "IDX_NO >= '" + txtIndxB.Text + "'";
                    frm.SQLWhere = "IDX_NO >= '" + txtIndxB.Text + "'";
                }
                if (!string.IsNullOrEmpty(txtIndxE.Text))
                {
                    // When only the end code is given, the filter starts directly with the upper
                    // bound instead of a dangling AND.
                    frm.RowFilter = (string.IsNullOrEmpty(frm.RowFilter) ? "" : frm.RowFilter + " AND ") + "IDX_NO <= '" + txtIndxE.Text + "'";
                    frm.SQLWhere = (string.IsNullOrEmpty(frm.SQLWhere) ? "" : frm.SQLWhere + " AND ") + "IDX_NO <= '" + txtIndxE.Text + "'";
                }
                frm.CreateByTextBox = true;
                frm.ReturnValue = txtIndxN.Text;
                frm.DisplayFields = new string[] { "IDX_NO", "NAME" };
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    txtIndxN.Text = frm.ReturnValue;
                }
            }
        }

        /// <summary>
        /// Area exclusion picker, built the same way from whichever area bounds are filled.
        /// </summary>
        private void txtAreaN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm frm = new CMultiSelectForm())
            {
                frm.QueryWinID = "AREA_ALL";
                if (!string.IsNullOrEmpty(txtAreaB.Text))
                {
                    frm.RowFilter = "AREA_NO >= '" + txtAreaB.Text + "'";
                    frm.SQLWhere = "AREA_NO >= '" + txtAreaB.Text + "'";
                }
                if (!string.IsNullOrEmpty(txtAreaE.Text))
                {
                    frm.RowFilter = (string.IsNullOrEmpty(frm.RowFilter) ? "" : frm.RowFilter + " AND ") + "AREA_NO <= '" + txtAreaE.Text + "'";
                    frm.SQLWhere = (string.IsNullOrEmpty(frm.SQLWhere) ? "" : frm.SQLWhere + " AND ") + "AREA_NO <= '" + txtAreaE.Text + "'";
                }
                frm.CreateByTextBox = true;
                frm.ReturnValue = txtAreaN.Text;
                frm.DisplayFields = new string[] { "AREA_NO", "NAME" };
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    txtAreaN.Text = frm.ReturnValue;
                }
            }
        }

        /// <summary>
        /// The DEPT query window and its row filter are reset each time the box gains focus, so the
        /// lookup always uses them.
        /// </summary>
        private void ctxt4butGroup_Enter(object sender, EventArgs e)
        {
            //多单身调整QW
            ctxt4butGroup.QueryWinID = "DEPT";
            ctxt4butGroup.RowFilter = " ISNULL(GROUP_ID,'')='Y' OR UP IS NULL ";
        }

        /// <summary>
        /// Formats the department code with the NAME field of the locally cached DEPT table.
        /// </summary>
        private void ctxt4butGroup_FormatString(object sender, ConvertEventArgs e)
        {
            DataAssistant.LocalDataAssistant("DEPT").FormatString("NAME", e);
        }

        /// <summary>
        /// On leaving the box, the code is checked against the DEPT cache. The check is given a
        /// message made of the code in brackets followed by the NO_DEP resource text.
        /// </summary>
        private void ctxt4butGroup_Leave(object sender, EventArgs e)
        {
            DataAssistant.LocalDataAssistant("DEPT").IsExists(sender, new object[] { ctxt4butGroup.Text }, string.Format("[{0}]{1}", ctxt4butGroup.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_DEP"]));
        }
    }
}
