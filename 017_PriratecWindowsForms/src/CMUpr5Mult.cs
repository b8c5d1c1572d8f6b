/*
 * Lets the user pick a set of customers or areas and a set of products or index classes, then
 * writes a value type, an optional quantity and optional start and end dates into every matching
 * row of a caller-supplied table. On OK, btnOk_Click builds customer, area, product and index row
 * arrays. The filters run on local caches, or through remote queries for the subordinate and
 * area-stock modes. The handler walks every customer-or-area by product-or-index pair, finds
 * matching rows in a copy of SourceDt and edits them. When Type is 1 or 2, it sends the changes to
 * one of two remoting services chosen by Pgm. The caller must set SourceDt, and usually Type,
 * before showing the form; the check-box, Leave and button handlers keep the condition inputs
 * enabled, cleared and mutually exclusive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    public partial class CMUpr5Mult : CMForm
    {
        /// <summary>
        /// Table holding the rows to update; btnOk_Click merges it into a new PriratecDataSet and
        /// edits the rows of that set, so the changes sent to the server come from the merged set.
        /// </summary>
        private DataTable sourceDt;
        private string m_tableName;

        /// <summary>
        /// Must be set before OK is pressed; while it is null, btnOk_Click returns at once and the
        /// dialog stays open.
        /// </summary>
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

        /// <summary>
        /// Set by the constructor; on save, "DRPDEF" sends changes to Upr5_Def.rem and "DRPDEF1" to
        /// Upr5_Def1.rem, while any other value saves nothing but still closes with OK.
        /// </summary>
        private string m_pgm;
        public string Pgm
        {
            get { return m_pgm; }
            set { m_pgm = value; }
        }

        /// <summary>
        /// Only the values 1 and 2 make btnOk_Click match and update rows; any other value skips
        /// the whole update block and still returns DialogResult.OK.
        /// </summary>
        private int m_type;

        public int Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        /// <summary>
        /// Row filter applied to txtBilType whenever chkBilType changes state; an empty or null
        /// value leaves the box's existing filter in place.
        /// </summary>
        public string bilTypeQW;
        /// <summary>
        /// Stores pgm before InitializeComponent. At run time, when the company property
        /// FINDBILL_ROLE reads "T", it replaces the rights passed in with those looked up for pgm.
        /// </summary>
        public CMUpr5Mult(string pgm, AdvanceRights  formRights,CPropertyDataHelper propertyHelper)
            : base(pgm, formRights,propertyHelper)
        {
            m_pgm = pgm;
            InitializeComponent();
            if (!DesignMode)
            {
                if (CompHelper.Information.DRP_Prop["FINDBILL_ROLE"].ToString() == "T")
                {
                    this.FormRights = CommonHelper.GetFormRights(pgm);
                }
            }
        }
        /// <summary>
        /// Validates the inputs and builds the condition row arrays. It then updates the matching
        /// rows of the SourceDt copy and saves them. Each failed check shows a resource message and
        /// returns with the dialog still open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (SourceDt == null)
            {
                return;
            }
            // At least one of the six condition boxes must be ticked; the value-side boxes
            // (quantity, dates) do not count.
            if (!chkArea.Checked && !chkCust.Checked && !chkIndx.Checked && !chkBilType.Checked
                && !chkPmark.Checked&& !chkPrdNo.Checked)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CONDITIONNOTNULL"]);
                return;
            }
            // The start date text is checked whether or not chkDateB is ticked, so an empty start
            // date blocks OK even when dates are not being written.
            if (string.IsNullOrEmpty(txtDateB.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.UPR4_DEF.S_DDNOTNULL"]);
                return;
            }
            // The end date is optional; the comparison is a strict >, so an end equal to the start
            // passes and only an earlier end is refused.
            if (!string.IsNullOrEmpty(txtDateE.Text))
            {
                if (Convert.ToDateTime(txtDateB.Text) > Convert.ToDateTime(txtDateE.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MON.ME_ROLE.DATE_RANGE"]);
                    return;
                }
            }

            // Area-stock mode filters areas by equality with the start area, so that box must not
            // be empty.
            if (chkArea.Checked && chkAreaPrdt.Checked)
            {
                if (string.IsNullOrEmpty(txtAreaB.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.AREANULL"]);
                    return;
                }
            }
            // A product range needs its lower bound; the upper bound may be left empty.
            if (chkPrdNo.Checked)
            {
                if (string.IsNullOrEmpty(txtPrdNoB.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.UPR4_DEF.PRD_NONOTNULL"]);
                    return;
                }
            }
            // Load clears the selection to index -1, so the user must pick a value type; both a
            // null and an empty SelectedValue are refused.
            if (lstVtype.SelectedValue == null )
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.V_TYPEISNULL"]);
                return;

            }
            else if(string.IsNullOrEmpty(lstVtype.SelectedValue.ToString()))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.V_TYPEISNULL"]);
                return;
            }

            // Any exception from the remote loads, the filter expressions or the Convert calls is
            // shown as a message, and the dialog stays open because DialogResult is not set.
            try
            {
                // "1<>1" matches no rows, so an unticked condition gives an empty array rather
                // than the whole cache.
                string wheres = "1<>1";
                if (chkCust.Checked)
                {
                    // Subordinate mode asks the server for the customers returned by
                    // GetCustChkWhere for the start customer and quotes them into an IN list,
                    // doubling single quotes; for example, rows A01 and A02 give CUS_NO IN
                    // ('A01','A02'), and no rows falls back to 1<>1.
                    if (chkCusInc.Checked)
                    {
                        string sqlCus = "SELECT CUS_NO FROM CUST WHERE " + CommonHelper.GetCustChkWhere("CUS_NO", txtCustB.Text.Trim(), false);
                        Dictionary<string, object> collectCus = new Dictionary<string, object>();
                        Priratec.Common.CommonVar.PriratecDataSet custDataSet = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", sqlCus, collectCus);
                        DataRow[] custDr = custDataSet.Tables[0].Select();
                        for (int i = 0; i < custDr.Length; i++)
                        {
                            if (i == 0)
                            {
                                wheres = "'" + custDr[i]["CUS_NO"].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                wheres = wheres + ",'" + custDr[i]["CUS_NO"].ToString().Replace("'", "''") + "'";
                            }
                        }
                   
                        wheres = custDr.Length > 0 ? string.Format("CUS_NO IN ({0})", wheres) : "1<>1";
                    }
                    else
                    {
                        // Starting the list with '' keeps NOT IN valid when txtCustN is blank; for
                        // example, "C1;C2;" splits into C1, C2 and an empty entry, which is
                        // skipped, giving NOT IN ('','C1','C2').
                        string custWhere = "''";
                        string[] tmp = txtCustN.Text.Split(';');
                        for (int i = 0; i < tmp.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(tmp[i]))
                            {
                                custWhere += ",'" + tmp[i].Replace("'", "''") + "'";
                            }
                        }
                        // The lower bound is always present; the upper bound is added only when
                        // txtCustE has text.
                        wheres = " CUS_NO>='" + txtCustB.Text.Replace("'", "''") + "' AND CUS_NO NOT IN (" + custWhere + ")";
                        if (!string.IsNullOrEmpty(txtCustE.Text))
                        {
                            wheres += " AND CUS_NO<='" + txtCustE.Text.Replace("'", "''") + "'";
                        }

                        // Rows whose OBJ_ID is '2' are always left out of the customer range.
                        wheres += " AND OBJ_ID <> '2' "; ;
                    }
                }
                // The filter is evaluated by DataTable.Select on the local CUST data, not on the
                // database.
                DataRow[] cusdr = this.DataAssistant.LocalDataAssistant("CUST").Select(wheres);

                // Resets the filter so the customer expression is not reused for areas.
                wheres = "1<>1";
                if (chkArea.Checked)
                {
                    // txtAreaB may hold several codes separated by ';'. Each becomes a quoted
                    // item, so "N1;N2" turns into 'N1','N2' before fn_GetSubArea expands it with
                    // flag "Y". The returned SQL is then run on the server.
                    if (chkAreaInc.Checked)
                    {
                        string sqlAreaCon = CommonHelper.fn_GetSubArea("'" + txtAreaB.Text.Replace("'", "''").Replace(";", "','") + "'", "Y");
                        Dictionary<string, object> collectAreaCon = new Dictionary<string, object>();
                        Priratec.Common.CommonVar.PriratecDataSet areaConDataSet = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", sqlAreaCon, collectAreaCon);
                        DataRow[] areaConDr = areaConDataSet.Tables[0].Select();
                        for (int i = 0; i < areaConDr.Length; i++)
                        {
                            if (i == 0)
                            {
                                wheres = "'" + areaConDr[i]["AREA_NO"].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                wheres += ",'" + areaConDr[i]["AREA_NO"].ToString().Replace("'", "''") + "'";
                            }
                        }

                        wheres = areaConDr.Length > 0 ? string.Format("AREA_NO IN ({0})", wheres) : "1<>1";
                    }
                    else if (chkAreaPrdt.Checked)
                    {
                        // Area-stock mode uses only the start area with equality; the check
                        // handler hides the end-area box in this mode.
                        wheres = " AREA_NO='" + txtAreaB.Text.Replace("'", "''") + "'";
                    }
                    else
                    {
                        // A plain range with an exclusion list, built the same way as the customer
                        // range.
                        wheres = " AREA_NO>='" + txtAreaB.Text.Replace("'", "''") + "'";
                        if (!string.IsNullOrEmpty(txtAreaE.Text))
                        {
                            wheres += " AND AREA_NO<='" + txtAreaE.Text.Replace("'", "''") + "'";
                        }

                        string areaWhere = "''";
                        string[] tmp = txtAreaN.Text.Split(';');
                        for (int i = 0; i < tmp.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(tmp[i]))
                            {
                                areaWhere += ",'" + tmp[i].Replace("'", "''") + "'";
                            }
                        }
                        wheres += " AND AREA_NO NOT IN (" + areaWhere + ")";
                    }
                }
                // After this select, wheres still holds the area expression, and the area-stock
                // query below embeds it in its own WHERE clause.
                DataRow[] areadr = this.DataAssistant.LocalDataAssistant("AREA").Select(wheres);

                DataRow[] prddr = null;
                if (chkAreaPrdt.Checked )
                {
                    // Lists each product and mark pair stocked in warehouses tied through MY_WH
                    // and CUST to the chosen area. It keeps only products still in use (NOUSE_DD
                    // empty or later than now), and only positive PRDT1 quantities unless chkPrdt1
                    // is ticked. GROUP BY returns each pair once, and the PRD_MARK column is read
                    // later in the loop.
                    string areaPrdNo = "SELECT P.PRD_NO, P1.PRD_MARK FROM  PRDT1 P1" +
                    " JOIN PRDT P ON P.PRD_NO = P1.PRD_NO" +
                    " LEFT JOIN MY_WH M ON P1.WH=M.WH" +
                    " LEFT JOIN CUST C ON M.CUS_NO=C.CUS_NO" +
                    " LEFT JOIN AREA A ON C.CUS_ARE=A.AREA_NO" +
                    " WHERE " + wheres + (chkPrdt1.Checked ? "" : " AND P1.QTY > 0") + " AND (P.NOUSE_DD IS NULL OR P.NOUSE_DD>getdate()) " +
                    " GROUP BY P.PRD_NO,P1.PRD_MARK";

                    // The SQL text is passed to Query_Service.rem under the key SQLSTRING.
                    Dictionary<string, object> dicparmter = new Dictionary<string, object>();
                    dicparmter.Add("SQLSTRING", areaPrdNo);
                    var prdTable = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", dicparmter);
                    prddr = prdTable.Tables[0].Select();
                }
                else
                {
                    // Without chkPrdNo the filter stays 1<>1, so prddr is empty and the index
                    // classes drive the inner loop.
                    wheres = "1<>1";
                    if (chkPrdNo.Checked)
                    {
                        string prdWhere = "''";
                        string[] tmp = txtPrdNoN.Text.Split(';');
                        for (int i = 0; i < tmp.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(tmp[i]))
                            {
                                prdWhere += ",'" + tmp[i].Replace("'", "''") + "'";
                            }
                        }
                        wheres = " PRD_NO>='" + txtPrdNoB.Text.Replace("'", "''") + "' AND PRD_NO NOT IN (" + prdWhere + ")";
                        if (!string.IsNullOrEmpty(txtPrdNoE.Text))
                        {
                            wheres += " AND PRD_NO<='" + txtPrdNoE.Text.Replace("'", "''") + "'";
                        }
                        // Products whose NOUSE_DD is set and not later than the current local
                        // time, written as text, are left out.
                        wheres += " AND (NOUSE_DD IS NULL  OR NOUSE_DD > '" + DateTime.Now.ToString() + "')";
                    }
                    prddr = this.DataAssistant.LocalDataAssistant("PRDT").Select(wheres);
                }

                wheres = "1<>1";
                if (chkIndx.Checked)
                {
                   
                    // GetSubIdxbyLocalFile returns the subordinate index classes of the start
                    // class; their IDX_NO values form the IN list, or 1<>1 when there are none.
                    if (chkIdxInc.Checked)
                    {
                        DataRow[] subIdxDr = CommonHelper.GetSubIdxbyLocalFile(txtIndxB.Text).Select();
                        for (int i = 0; i < subIdxDr.Length; i++)
                        {
                            if (i == 0)
                            {
                                wheres = "'" + subIdxDr[i]["IDX_NO"].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                wheres += ",'" + subIdxDr[i]["IDX_NO"].ToString().Replace("'", "''") + "'";
                            }
                        }

                        wheres = subIdxDr.Length > 0 ? string.Format("IDX_NO IN ({0})", wheres) : "1<>1";
                    }
                    else
                    {
                        // A range of index classes with an exclusion list, the same shape as the
                        // customer and area ranges.
                        wheres = " IDX_NO>='" + txtIndxB.Text.Replace("'", "''") + "'";
                        if (!string.IsNullOrEmpty(txtIndxE.Text))
                        {
                            wheres += " AND IDX_NO<='" + txtIndxE.Text.Replace("'", "''") + "'";
                        }

                        string idxWhere = "''";
                        string[] tmp = txtIndxN.Text.Split(';');
                        for (int i = 0; i < tmp.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(tmp[i]))
                            {
                                idxWhere += ",'" + tmp[i].Replace("'", "''") + "'";
                            }
                        }
                        wheres += " AND IDX_NO NOT IN (" + idxWhere + ")";
                    }
                }
                DataRow[] idxdr = this.DataAssistant.LocalDataAssistant("INDX").Select(wheres);


                // Outer loop count: the customers if any matched, otherwise the areas, otherwise
                // 1, so the loop still runs once for conditions on products only. For example, 3
                // customers give 3; no customers and 4 areas give 4.
                int cusCount = 1;
                if (cusdr.Length > 0)
                {
                    cusCount = cusdr.Length;
                }
                else if (areadr.Length > 0)
                {
                    cusCount = areadr.Length;
                }
                // The inner count prefers products over index classes in the same way; 3 customers
                // by 5 products run the loop body 15 times.
                int prdCount = 1;
                if (prddr.Length > 0)
                {
                    prdCount = prddr.Length;
                }
                else if (idxdr.Length > 0)
                {
                    prdCount = idxdr.Length;
                }
                if (m_type == 1 || m_type == 2)
                {
                    // chkBilType and chkPmark clear their boxes when unticked, so empty text here
                    // means that condition is not applied.
                    string billtype = txtBilType.Text;
                    string prdMark = txtPmark.Text;
                    string custNo = "";
                    string prdNo = "";
                    string idx = "";
                    string areno = "";
                    decimal qty = 0;
                    decimal up = 0;
                    string vType = "";

                    Dictionary<string, object> dicValues = new Dictionary<string, object>();
                    // Sent with the update call; BATCH is always an empty string here.
                    dicValues.Add("BATCH", "");

                    // Rows are matched and edited in this merged set, and only its changes are
                    // saved.
                    PriratecDataSet tempDs = new PriratecDataSet();
                    tempDs.Merge(sourceDt);
                    for (int cusIndex = 0; cusIndex < cusCount; cusIndex++)
                    {
                        for (int prdIndex = 0; prdIndex < prdCount; prdIndex++)
                        {
                            // Cleared on every pair so that a code from the previous pair cannot
                            // leak into this filter.
                            custNo = "";
                            prdNo = "";
                            idx = "";
                            areno = "";
                            // Only one of the customer and area arrays drives cusCount, so at most
                            // one of custNo and areno is set for an index.
                            if (cusdr.Length > cusIndex)
                            {
                                custNo = cusdr[cusIndex]["CUS_NO"].ToString();
                            }
                            else if (areadr.Length > cusIndex)
                            {
                                areno = areadr[cusIndex]["AREA_NO"].ToString();
                            }
                            if (prddr.Length > prdIndex)
                            {
                                prdNo = prddr[prdIndex]["PRD_NO"].ToString();
                                // Only rows from the area-stock query carry PRD_MARK; when
                                // present, it replaces the mark typed in txtPmark.
                                if(prddr[prdIndex].Table.Columns.Contains("PRD_MARK"))
                                    prdMark = prddr[prdIndex]["PRD_MARK"].ToString();
                            }
                            else if (idxdr.Length > prdIndex)
                            {
                                idx = idxdr[prdIndex]["IDX_NO"].ToString();
                            }
                            // The pair is skipped when no customer, area, product, index or bill
                            // type is set. This stops a bare " 1=1 " filter, possibly with only a
                            // mark, from selecting and updating large parts of the table.
                            if (!string.IsNullOrEmpty(custNo) || !string.IsNullOrEmpty(areno) || !string.IsNullOrEmpty(prdNo) || !string.IsNullOrEmpty(idx) || !string.IsNullOrEmpty(billtype))
                            {
                                // Builds an AND chain over the source columns; for example, custNo
                                // C1 and prdNo P9 give " 1=1  AND CUS_NO='C1' AND PRD_NO='P9'".
                                // Index classes are matched against the IDX1 column.
                                string w = " 1=1 ";
                                if (!string.IsNullOrEmpty(custNo))
                                {
                                    w += " AND CUS_NO='" + custNo.Replace("'", "''") + "'";
                                }
                                if (!string.IsNullOrEmpty(prdNo))
                                {
                                    w = w + " AND PRD_NO='" + prdNo.Replace("'", "''") + "'";
                                }
                                if (!string.IsNullOrEmpty(idx))
                                {
                                    w = w + " AND IDX1='" + idx.Replace("'", "''") + "'";
                                }
                                if (!string.IsNullOrEmpty(areno))
                                {
                                    w = w + " AND AREA_NO='" + areno.Replace("'", "''") + "'";
                                }
                                if (!string.IsNullOrEmpty(billtype))
                                {
                                    w = w + " AND BIL_TYPE='" + billtype.Replace("'", "''") + "'";
                                }
                                if (!string.IsNullOrEmpty(prdMark))
                                {
                                    w = w + " AND PRD_MARK='" + prdMark.Replace("'", "''") + "'";
                                }
                                DataRow[] dr = tempDs.Tables[0].Select(w);
                                if (dr.Length > 0)
                                {
                                    foreach (DataRow row in dr)
                                    {
                                        // The quantity is written to the VALUE column, and only
                                        // when its box is ticked and has text.
                                        if (chkQty.Checked && !string.IsNullOrEmpty(txtQty.Text))
                                        {
                                            qty = Convert.ToDecimal(this.txtQty.Text);
                                            row["VALUE"] = qty;
                                        }
                                        if (chkUp.Checked && !string.IsNullOrEmpty(txtUp.Text))
                                        {
                                            up = Convert.ToDecimal(this.txtUp.Text);
                                            row["UP"] = up;
                                        }
                                        // The value type passed validation earlier, so every
                                        // matched row gets V_TYPE set to "0" or "1" from
                                        // LoadDropList.
                                        if (lstVtype.SelectedValue != null)
                                        {
                                            vType = lstVtype.SelectedValue.ToString();
                                            row["V_TYPE"] = vType;
                                        }
                                        // Each date is written only when its own check box is
                                        // ticked; validation alone does not cause a write.
                                        if (chkDateB.Checked && !string.IsNullOrEmpty(txtDateB.Text))
                                        {
                                            row["S_DD"] = Convert.ToDateTime(txtDateB.Text);
                                        }
                                        if (chkDateE.Checked && !string.IsNullOrEmpty(txtDateE.Text))
                                        {
                                            row["E_DD"] = Convert.ToDateTime(txtDateE.Text);
                                        }
                                    }

                                }
                            }
                        }
                    }
                    // GetChanges returns null when no row was modified, and then no service is
                    // called.
                    if (tempDs.GetChanges() != null)
                    {
                        if (m_pgm == "DRPDEF")
                        {
                            CDataSetDataManager.UpdateDataSet("Upr5_Def.rem", tempDs.GetChanges(), dicValues);
                        }
                        else if (m_pgm == "DRPDEF1")
                        {
                            CDataSetDataManager.UpdateDataSet("Upr5_Def1.rem", tempDs.GetChanges(), dicValues);
                        }
                    }
                }
                // Reached even when no rows matched or Type is not 1 or 2, so OK does not mean
                // that anything was saved.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Returns Cancel to the caller without touching SourceDt.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Returns the distinct currency codes and names, plus an extra '000000' row, as a result
        /// table named CUR_ID loaded through Query_Service.rem.
        /// </summary>
        private PriratecDataSet GetCurId()
        {
            string sqlstr = "SELECT DISTINCT CUR_ID,NAME FROM CUR_ID " +
                            "union all SELECT '000000' as CUR_ID,'000000' as NAME ";
            return CQueryDataManager.DoSQLString("Query_Service.rem", "", "CUR_ID", sqlstr, "");
        }

        /// <summary>
        /// Shared CheckedChanged handler that dispatches on the sender's Name, so renaming a
        /// control in the designer moves it to the default case. Setting Checked on another box
        /// inside a case fires this handler again for that box.
        /// </summary>
        private void chkCust_CheckedChanged(object sender, EventArgs e)
        {
            CCheckBox chk = (CCheckBox)sender;
            string key = chk.Name;
            switch (key)
            {
                case "chkCust":
                    // The customer inputs, including the subordinate option, are enabled exactly
                    // while chkCust is ticked.
                    txtCustB.Enabled = txtCustE.Enabled = txtCustN.Enabled = chkCusInc.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        // Customer and area conditions are exclusive; unticking chkArea re-enters
                        // this handler and clears the area inputs.
                        this.chkArea.Checked = false;
                    }
                    else
                    {
                        txtCustB.Text = "";
                        txtCustE.Text = "";
                        txtCustN.Text = "";
                        // Unticking chkCusInc runs Chkidx, which restores the range layout of the
                        // customer row.
                        chkCusInc.Checked = false;
                    }
                    break;
                case "chkPrdNo":
                    this.txtPrdNoB.Enabled = this.txtPrdNoE.Enabled = this.txtPrdNoN.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        // Product range, index classes and area-stock products are mutually
                        // exclusive; each tick clears the other two, along with the stock-shortage
                        // option.
                        this.chkIndx.Checked = false;
                        chkAreaPrdt.Checked = false;
                        this.chkPrdt1.Checked = false ;
                    }
                    else
                    {
                        this.txtPrdNoB.Text = "";
                        this.txtPrdNoE.Text = "";
                        txtPrdNoN.Text = "";
                    }
                    break;
                case "chkBilType":
                    // The filter is set before the box is enabled, so the first query already uses
                    // it.
                    if (!string.IsNullOrEmpty(bilTypeQW))
                    {
                        this.txtBilType.RowFilter =bilTypeQW;
                    }
                    txtBilType.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        txtBilType.Text = "";
                    }
                    break;
                case "chkPmark":
                    this.txtPmark.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        this.txtPmark.Text = string.Empty;
                    }
                    break;
                case "chkIndx":
                    txtIndxB.Enabled = this.txtIndxE.Enabled = this.txtIndxN.Enabled = chkIdxInc.Enabled = chk.Checked;
                    if (chk.Checked)
                    {
                        this.chkPrdNo.Checked = false;
                        chkAreaPrdt.Checked = false;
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
                    // Area-stock, stock-shortage and subordinate options are available only while
                    // an area condition is on.
                    chkPrdt1.Enabled = chkAreaPrdt.Enabled = txtAreaB.Enabled = txtAreaE.Enabled = this.txtAreaN.Enabled = chkAreaInc.Enabled= chk.Checked;
                    if (chk.Checked)
                    {
                        this.chkCust.Checked = false;
                    }
                    else
                    {
                        txtAreaB.Text = "";
                        txtAreaE.Text = "";
                        txtAreaN.Text = "";
                        // Unticking the area also drops its dependent options, which keeps
                        // area-stock mode from running without an area.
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
                    // Unticking clears the text, so btnOk_Click sees an empty box and writes no
                    // VALUE.
                    this.txtQty.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        this.txtQty.Text = string.Empty;
                    }
                    break;
                case "chkUp":
                    this.txtUp.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        this.txtUp.Text = string.Empty;
                    }
                    break;
                case "chkDisCnt":
                    this.txtDisCnt.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        this.txtDisCnt.Text = string.Empty;
                    }
                    break;
                case "chkAreaPrdt":
                    // In area-stock mode only the start area is used, so the end-area box and its
                    // label are hidden; the product-range, index and mark conditions are also
                    // cleared.
                    this.cLabel10.Visible = this.txtAreaE.Visible = !chk.Checked;
                    if (chk.Checked)
                    {
                        this.chkPrdNo.Checked = false;
                        this.chkIndx.Checked = false;
                        this.chkPmark.Checked = false;
                    }
                    break;
                // The date boxes are only enabled or disabled here; btnOk_Click reads the check
                // boxes again before writing S_DD or E_DD.
                case "chkDateB":
                    this.txtDateB.Enabled = chk.Checked;
                    break;
                case "chkDateE":
                    this.txtDateE.Enabled = chk.Checked;
                    break;
                default:
                    // Among the boxes wired to this handler, chkIndx1 is the one without a case of
                    // its own; it toggles and clears the txtIndex1 pair.
                    this.txtIndex1B.Enabled = this.txtIndex1E.Enabled = chk.Checked;
                    if (!chk.Checked)
                    {
                        this.txtIndex1B.Text = string.Empty;
                        this.txtIndex1E.Text = string.Empty;
                    }
                    break; 
            }
        }


        /// <summary>
        /// Context-menu handler for the product boxes; each item's Tag holds the target box. Item 0
        /// opens the standard query form, and the other item opens the CMQWinEditPrdt picker.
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
                    using (CMQWinEditPrdt win = new CMQWinEditPrdt(this.PGM, FormRights, PropertyDataHelper))
                    {
                        CTextBox4Button ctb = (CTextBox4Button)mi.Tag;
                        if (ctb.Name == "txtPrdNoN")
                        {
                            // Multi-select is turned on only for the box named txtPrdNoN.
                            win.MutiSelect = true;
                        }
                        else
                        {
                            win.MutiSelect = false;
                        }
                        if (win.ShowDialog() == DialogResult.OK)
                        {
                            // The picked rows are merged into a new DataSet, and the box text is
                            // rebuilt only when a table came back.
                            DataSet tempDs = new DataSet();
                            tempDs.Merge(win.SelectRow);
                            if (tempDs.Tables.Count > 0)
                            {
                                ctb.Text = string.Empty;
                                foreach (DataRow row in tempDs.Tables[0].Rows)
                                {
                                    // In multi-select mode each code gets a trailing ';', for
                                    // example "P1;P2;", and a code already present with its ';' is
                                    // not added twice.
                                    if (ctb.Text.IndexOf(row["PRD_NO"].ToString() + ";") == -1)
                                    {
                                        ctb.Text += row["PRD_NO"].ToString();
                                        if (win.MutiSelect)
                                        {
                                            ctb.Text += ";";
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
        /// Shared Leave handler for the five start boxes. It copies the start value into an empty
        /// end box, so typing C100 in txtCustB and leaving makes the range C100 to C100. An end box
        /// that already holds text is left as it is.
        /// </summary>
        private void txtCustB_Leave(object sender, EventArgs e)
        {
            CTextBox4Button ctBox = (CTextBox4Button)sender;
            CTextBox4Button endBox = null;
            switch (ctBox.Name)
            {
                case "txtCustB":
                    endBox = this.txtCustE;
                    break;
                case "txtPrdNoB":
                    endBox = this.txtPrdNoE;
                    break;
                case "txtIndxB":
                    endBox = this.txtIndxE;
                    break;
                case "txtAreaB":
                    endBox = this.txtAreaE;
                    break;
                case "txtIndex1B":
                    endBox = this.txtIndex1E;
                    break;
            }
            if (endBox != null)
            {
                if (string.IsNullOrEmpty(endBox.Text))
                {
                    endBox.Text = ctBox.Text;
                }
            }
        }

        /// <summary>
        /// Opens a multi-select list limited to the current customer range, with the same bound as
        /// both a local row filter and a server WHERE. An empty start box yields CUS_NO &gt;= '',
        /// and the text is replaced only when the dialog returns Yes.
        /// </summary>
        private void txtCustN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm frm = new CMultiSelectForm())
            {
                frm.QueryWinID = this.txtCustN.QueryWinID;
                frm.RowFilter = "CUS_NO >= '" + txtCustB.Text.Replace("'", "''") + "'";
                frm.SQLWhere = "CUS_NO >= '" + txtCustB.Text.Replace("'", "''") + "'";
                if (!string.IsNullOrEmpty(txtCustE.Text))
                {
                    frm.RowFilter += " AND CUS_NO <= '" + txtCustE.Text.Replace("'", "''") + "'";
                    frm.SQLWhere += " AND CUS_NO <= '" + txtCustE.Text.Replace("'", "''") + "'";
                }
                frm.CreateByTextBox = true;
                // Passes the current exclusion list in so the dialog can start from it.
                frm.ReturnValue = this.txtCustN.Text;
                frm.DisplayFields = new string[] { "CUS_NO", "NAME" };
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    txtCustN.Text = frm.ReturnValue;
                }
            }
        }

        /// <summary>
        /// Product version of the same exclusion picker, bounded by txtPrdNoB and txtPrdNoE.
        /// </summary>
        private void txtPrdNoN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm frm = new CMultiSelectForm())
            {
                frm.QueryWinID = this.txtPrdNoN.QueryWinID;
                frm.RowFilter = "PRD_NO >= '" + txtPrdNoB.Text.Replace("'", "''") + "'";
                frm.SQLWhere = "PRD_NO >= '" + txtPrdNoB.Text.Replace("'", "''") + "'";
                if (!string.IsNullOrEmpty(txtPrdNoE.Text))
                {
                    frm.RowFilter += " AND PRD_NO <= '" + txtPrdNoE.Text.Replace("'", "''") + "'";
                    frm.SQLWhere += " AND PRD_NO <= '" + txtPrdNoE.Text.Replace("'", "''") + "'";
                }
                frm.CreateByTextBox = true;
                frm.ReturnValue = this.txtPrdNoN.Text;
                frm.DisplayFields = new string[] { "PRD_NO", "NAME" };

                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    txtPrdNoN.Text = frm.ReturnValue;
                }
            }
        }

        /// <summary>
        /// Formats a customer value through the local CUST data using its SNM field.
        /// </summary>
        private void txtCustB_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("CUST").FormatString("SNM", e);
        }

        /// <summary>
        /// Attaches a two-item context menu to each product bound box, with every item's Tag set to
        /// its own box for prdNo_MenuItemClick. It fills the value-type list, clears the selection
        /// so a choice is required, and presets the dates to the current month.
        /// </summary>
        private void CMUpr5Mult_Load(object sender, EventArgs e)
        {
            this.txtPrdNoB.PopupMenu = new CContextMenu();
            this.txtPrdNoB.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_ALL"], prdNo_MenuItemClick);
            this.txtPrdNoB.PopupMenu.MenuItems[0].Tag = this.txtPrdNoB;
            this.txtPrdNoB.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_WH"], prdNo_MenuItemClick);
            this.txtPrdNoB.PopupMenu.MenuItems[1].Tag = this.txtPrdNoB;

            this.txtPrdNoE.PopupMenu = new CContextMenu();
            this.txtPrdNoE.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_ALL"], prdNo_MenuItemClick);
            this.txtPrdNoE.PopupMenu.MenuItems[0].Tag = this.txtPrdNoE;
            this.txtPrdNoE.PopupMenu.MenuItems.Add(ResourceCenter.ResourceManager["INV.DRPT_QUERY.PRDT_WH"], prdNo_MenuItemClick);
            this.txtPrdNoE.PopupMenu.MenuItems[1].Tag = this.txtPrdNoE;
            LoadDropList();
            lstVtype.SelectedIndex = -1;
            // The month is not zero-padded, so for example month 3 gives "-3-01", which the Value
            // setter must parse.
            txtDateB.Value = DateTime.Now.Year + "-" + DateTime.Now.Month + "-01";
            // The first of the month plus one month minus one day gives the last day; in a 30-day
            // month that is day 30.
            txtDateE.Value = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-01").AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// Builds a two-row source with VNO "0" and "1" and localized names; the selected VNO is
        /// what btnOk_Click writes into V_TYPE.
        /// </summary>
        private void LoadDropList()
        {
            DataTable typeDt = new DataTable();
            DataColumn col_type = new DataColumn("VNO", typeof(string));
            DataColumn col_text = new DataColumn("NAME", typeof(string));
            typeDt.Columns.Add(col_type);
            typeDt.Columns.Add(col_text);
            DataRow row_Type = typeDt.NewRow();
            row_Type["VNO"] = "0";
            row_Type["NAME"] = ResourceHelper.ResourceManager["INV.DRPTT.FIXVALUE"];
            typeDt.Rows.Add(row_Type);
            DataRow row_Type1 = typeDt.NewRow();
            row_Type1["VNO"] = "1";
            row_Type1["NAME"] = ResourceHelper.ResourceManager["INV.DRPTT.RATEVALUE"];
            typeDt.Rows.Add(row_Type1);
            this.lstVtype.DataSource = typeDt.DefaultView;
            this.lstVtype.DisplayMember = "NAME";
            this.lstVtype.ValueMember = "VNO";
        }
        #region 是否显示所属条件处理

        /// <summary>
        /// Switches a condition row between subordinate mode and range mode. It always clears the
        /// start, end and exclusion texts first. When checked, it hides the end box, the exclusion
        /// box and three labels, and moves the check box to (col,row) spanning two columns. When
        /// unchecked, it moves the box back to (col1,row1) with span 1 and shows the controls
        /// again.
        /// </summary>
        private void Chkidx(CCheckBox chk, CTextBox4Button tb1, CTextBox4Button tb2, CTextBox4Button tb3, CLabel lbl1, CLabel lbl2, CLabel lbl3,int col,int row,int col1,int row1)
        {
            tb1.Text = tb2.Text = tb3.Text = "";

            if (chk.Checked)
            {
                tb2.Visible = tb3.Visible = lbl1.Visible = lbl2.Visible = lbl3.Visible = false;
                // The layout is changed only when the start box already sits in a parent.
                if (tb1.Parent != null)
                { (tb1.Parent as TableLayoutPanel).SetColumnSpan(chk, 2);
                    (tb1.Parent as TableLayoutPanel).SetColumn(chk, col);
                    (tb1.Parent as TableLayoutPanel).SetRow(chk, row);
                }
            }
            else
            {
                // The start box takes the end box's width again when the range layout comes back.
                tb1.Width = tb2.Width;
                if (tb1.Parent != null)
                {
                    (tb1.Parent as TableLayoutPanel).SetColumnSpan(chk, 1);
                    (tb1.Parent as TableLayoutPanel).SetColumn(chk, col1);
                    (tb1.Parent as TableLayoutPanel).SetRow(chk, row1);
                }
                tb2.Visible = tb3.Visible = lbl1.Visible = lbl2.Visible= lbl3.Visible = true;
            }

        }
        private void chkCusInc_CheckedChanged(object sender, EventArgs e)
        {
            // The customer row uses cells (2,0) in subordinate mode and (7,0) in range mode,
            // matching the designer's column for chkCusInc.
            Chkidx(sender as CCheckBox, txtCustB, txtCustE, txtCustN, cLabel7, cLabel11, cLabel13,2,0,7,0);
        }

        private void chkIdxInc_CheckedChanged(object sender, EventArgs e)
        {
            // Index-class row: cell (2,5) in subordinate mode, back to (7,5) in range mode.
            Chkidx(sender as CCheckBox, txtIndxB, txtIndxE, txtIndxN, cLabel9, cLabel16, cLabel15,2, 5, 7, 5);
        }

        private void chkAreaInc_CheckedChanged(object sender, EventArgs e)
        {
            // Area row: cell (2,6) in subordinate mode, back to (7,6) in range mode.
            Chkidx(sender as CCheckBox, txtAreaB, txtAreaE, txtAreaN, cLabel10, cLabel17, cLabel6,2, 6, 7, 6);
        }
        #endregion

        #region 赋值处理
        /// <summary>
        /// Unlike the customer and product pickers, each bound is added only when its box has text.
        /// " AND " is inserted only between two bounds, so with both boxes empty the list is
        /// unfiltered.
        /// </summary>
        private void txtIndxN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm frm = new CMultiSelectForm())
            {
                frm.QueryWinID = this.txtIndxN.QueryWinID;
                if (!string.IsNullOrEmpty(txtIndxB.Text))
                {
                    frm.RowFilter = "IDX_NO >= '" + txtIndxB.Text.Replace("'", "''") + "'";
                    frm.SQLWhere = "IDX_NO >= '" + txtIndxB.Text.Replace("'", "''") + "'";
                }
                if (!string.IsNullOrEmpty(txtIndxE.Text))
                {
                    frm.RowFilter += (string.IsNullOrEmpty(frm.RowFilter) ? "" : " AND ") + "IDX_NO <= '" + txtIndxE.Text.Replace("'", "''") + "'";
                    frm.SQLWhere += (string.IsNullOrEmpty(frm.SQLWhere) ? "" : " AND ") + "IDX_NO <= '" + txtIndxE.Text.Replace("'", "''") + "'";
                }
                
                frm.CreateByTextBox = true;
                frm.ReturnValue = this.txtIndxN.Text;
                frm.DisplayFields = new string[] { "IDX_NO", "NAME" };
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    txtIndxN.Text = frm.ReturnValue;
                }
            }
        }

        /// <summary>
        /// Area exclusion picker built the same way as the index one; its result replaces txtAreaN
        /// only when the dialog returns Yes.
        /// </summary>
        private void txtAreaN_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm frm = new CMultiSelectForm())
            {
                frm.QueryWinID = this.txtAreaN.QueryWinID;
                if (!string.IsNullOrEmpty(txtAreaB.Text))
                {
                    frm.RowFilter = "AREA_NO >= '" + txtAreaB.Text.Replace("'", "''") + "'";
                    frm.SQLWhere = "AREA_NO >= '" + txtAreaB.Text.Replace("'", "''") + "'";
                }
                if (!string.IsNullOrEmpty(txtAreaE.Text))
                {
                    frm.RowFilter += (string.IsNullOrEmpty(frm.RowFilter) ? "" : " AND ") + "AREA_NO <= '" + txtAreaE.Text.Replace("'", "''") + "'";
                    frm.SQLWhere += (string.IsNullOrEmpty(frm.SQLWhere) ? "" : " AND ") + "AREA_NO <= '" + txtAreaE.Text.Replace("'", "''") + "'";
                }
               
                frm.CreateByTextBox = true;
                frm.ReturnValue = this.txtAreaN.Text;
                frm.DisplayFields = new string[] { "AREA_NO", "NAME" };
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    txtAreaN.Text = frm.ReturnValue;
                }
            }
        }
     
        #endregion
    }
}
