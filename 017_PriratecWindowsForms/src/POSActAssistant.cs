/*
 * Computes POS promotions for one bill held in a head/body DataSet: offer prices and discounts,
 * split rows for partial-quantity offers, free gift rows, and pending coupon entries kept in
 * dtDzTemp. GetPosPrice prices one body row in three steps. It gives back the coupon quantity the
 * row took earlier and matches the row against dtDzTemp. It then sends BIL_DATA to the server, or
 * to the local GetAct engine when a working table is passed, and writes prices, gifts and
 * HAS_DZ/HAS_GY_DZ flags back. CalAct runs this over a copy of the bill and merges it back after
 * the user picks gifts. DeleteRows and DeleteDz undo the links, which are comma lists of PRE_ITM
 * such as '-1,3,5'.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Holds one bill's DataSet, grid and owner control plus the dtDzTemp table, so every call on
    /// an instance shares that pending-entry state. The constructor must run before anything else,
    /// because it adds the helper columns that all other methods read and write.
    /// </summary>
    public class POSActAssistant
    {
        #region define
        /// <summary>
        /// Signature of the callback raised at the end of GetPosPrice once a row has been priced
        /// through the service or GetAct. It takes no arguments, so handlers read the updated bill
        /// themselves.
        /// </summary>
        public delegate void AfterGetAct();

        /// <summary>
        /// The numeric value is sent as FLAG and compared in GetAct against (int)Act. In
        /// GetPosPrice, All and UpAndDiscount copy the returned price onto the current row, while
        /// All and Act rebuild gifts, pending entries and split rows.
        /// </summary>
        public enum ECalAction
        {
            /// <summary>
            /// 单价及折扣率促销，可产生券及携带商品的促销
            /// </summary>
            All = 0,

            /// <summary>
            /// 只计算单价及折扣率促销
            /// </summary>
            UpAndDiscount = 1,

            /// <summary>
            /// 只计算产生券及携带商品的促销
            /// </summary>
            Act = 2
        }

        /// <summary>
        /// Invoked only when non-null, and not reached on GetPosPrice's early returns, including
        /// the one taken when the row is priced from dtDzTemp.
        /// </summary>
        public AfterGetAct OnAfterGetAct;

        #region Properties
        /// <summary>
        /// Name of the detail table inside BillDataSet. The constructor adds helper columns only to
        /// the table named when it runs, so pointing this at another table later leaves that table
        /// without them.
        /// </summary>
        public string BodyTableName
        {
            get { return this.bodyTableName; }
            set { this.bodyTableName = value; }
        }
        /// <summary>
        /// Head table name. Row 0 of this table supplies TAX_ID, EXC_RTO, DEP, PO_DEP, CARD_NO and
        /// the key values copied into new gift rows, so it must hold at least one row.
        /// </summary>
        public string HeaderTableName
        {
            get { return this.headTableName; }
            set { this.headTableName = value; }
        }
        /// <summary>
        /// The bill being edited. CalAct replaces its body rows with the computed copy once the
        /// gift dialog is confirmed.
        /// </summary>
        public PriratecDataSet BillDataSet
        {
            get { return this.billDataSet; }
            set { this.billDataSet = value; }
        }
        /// <summary>
        /// Owning control. Its PGM decides where DEP is read from and whether cost is requested.
        /// Its BindingContext supplies the current grid row to DeleteRows and commits pending edits
        /// before gift rows are inserted.
        /// </summary>
        public CUserControl Ower
        {
            get { return this.ower; }
            set { this.ower = value; }
        }
        /// <summary>
        /// Grid showing the body. DeleteRows uses its selection, and the constructor appends the
        /// helper column names to its HideFields.
        /// </summary>
        public CDataGrid CDataGrid
        {
            get { return this.cDataGrid; }
            set { this.cDataGrid = value; }
        }
        /// <summary>
        /// When non-empty, GetPosPrice sends this as CARD_NO in place of the head's CARD_NO.
        /// GetPrice does not use it and reads the head column instead.
        /// </summary>
        public string CardNo
        {
            get
            {
                return cardNo;
            }
            set
            {
                cardNo = value;
            }
        }
        /// <summary>
        /// Sent as CTYPE_NO by GetPosPrice. GetPrice reads CTYPE_NO from the head row instead.
        /// </summary>
        public string CTypeNo
        {
            get
            {
                return cTypeNo;
            }
            set
            {
                cTypeNo = value;
            }
        }
        /// <summary>
        /// Body column summed into AMTN_TOT in GetPosPrice and passed as the amount column to every
        /// RecalcuAmt call. GetZdAct, CalAct and AlertAct sum the fixed AMT column instead.
        /// </summary>
        public string AmtField
        {
            get
            {
                return amtField;
            }
            set
            {
                amtField = value;
            }
        }
        /// <summary>
        /// Net amount column. GetPosPrice adds it to the TaxField value to form each BIL_DATA AMT.
        /// </summary>
        public string AmtnNetField
        {
            get
            {
                return amtnNetField;
            }
            set
            {
                amtnNetField = value;
            }
        }
        /// <summary>
        /// Tax column, added to the net amount for BIL_DATA AMT and passed to RecalcuAmt.
        /// </summary>
        public string TaxField
        {
            get
            {
                return taxField;
            }
            set
            {
                taxField = value;
            }
        }
        #endregion
        #endregion
        #region Val
        /// <summary>
        /// Pending gift and coupon entries keyed by PRE_ITM, numbered MAX+1 from 1. QTY is the part
        /// not yet given to any body row. RecalclateMrkAndIdx takes quantity from it, and
        /// DeleteRows and GetPosPrice give it back using each body row's TEMP_DZ_INFO 'PRE_ITM:qty'
        /// pairs.
        /// </summary>
        private DataTable dtDzTemp;
        /// <summary>
        /// Promotion setup fetched by CalAct. In batch runs GetPosPrice passes it to GetAct as
        /// ACT_DATA, and GetAct reads its UPPOS_ZD table whenever whole-bill offers are evaluated,
        /// so CalAct must have filled it before that path runs.
        /// </summary>
        public PriratecDataSet dsActData;
        private PriratecDataSet billDataSet;
        private CUserControl ower;
        private CDataGrid cDataGrid;
        /// <summary>
        /// The constructor overwrites this and the table and column-name fields below it. Only
        /// cardNo and cTypeNo keep these initial values until their properties are set.
        /// </summary>
        private string bodyTableName = "TF_PSS";
        private string headTableName = "MF_PSS";
        private string cardNo = "";
        private string cTypeNo = "";
        private string amtField = "AMT";
        private string amtnNetField = "AMTN_NET";
        private string taxField = "TAX";

        /// <summary>
        /// Target passed to CDataSetDataManager and CBooleanDataManager: the remoting object name
        /// when online, otherwise the local server type name. It is fixed at construction, so a
        /// later change of connection state is not picked up here.
        /// </summary>
        private string _objectUrl = "";

        /// <summary>
        /// Head EXC_RTO as a decimal. An empty or unparsable value parses to 0 and, like a stored
        /// 0, becomes 1, so it never returns zero: '' gives 1 and '7.1' gives 7.1.
        /// </summary>
        private decimal ExcRto
        {
            get
            {
                decimal excRto = 0;
                decimal.TryParse(this.billDataSet.Tables[this.headTableName].Rows[0]["EXC_RTO"].ToString(), out excRto);
                excRto = excRto == 0 ? 1 : excRto;
                return excRto;
            }
        }
        #endregion
        #region CTOR
        /// <summary>
        /// Stores the bill, table and column names, then makes sure the body table has every helper
        /// column the promotion logic reads and writes. Each column is added only when missing, so
        /// building several assistants over the same DataSet does not fail on duplicate columns.
        /// </summary>
        public POSActAssistant(PriratecDataSet ds, string tableNameHead, string tableNameBody,
            string fieldAmt, string fieldAmtnNet, string fieldTax, CUserControl usercontrol, CDataGrid grid)
        {
            this.billDataSet = ds;
            this.headTableName = tableNameHead;
            this.bodyTableName = tableNameBody;
            this.amtField = fieldAmt;
            amtnNetField = fieldAmtnNet;
            taxField = fieldTax;
            this.cDataGrid = grid;
            this.ower = usercontrol;
            // Columns are added to the live body table. They therefore exist on every row of
            // BillDataSet and on the Copy that CalAct takes later.
            DataTable dtBody = this.billDataSet.Tables[this.bodyTableName];
            if (!dtBody.Columns.Contains("GY_DZ_ITMS"))
            {
                dtBody.Columns.Add("GY_DZ_ITMS", typeof(string));
            }
            if (!dtBody.Columns.Contains("DZ_ITMS"))
            {
                dtBody.Columns.Add("DZ_ITMS", typeof(string));
            }
            if (!dtBody.Columns.Contains("ACT_DSC"))
            {
                dtBody.Columns.Add("ACT_DSC", typeof(string));
            }
            if (!dtBody.Columns.Contains("ACT_REM"))
            {
                dtBody.Columns.Add("ACT_REM", typeof(string));
            }
            if (!dtBody.Columns.Contains("DEF_NO"))
            {
                dtBody.Columns.Add("DEF_NO", typeof(string));
            }
            if (!dtBody.Columns.Contains("ZH_ITMS"))
            {
                dtBody.Columns.Add("ZH_ITMS", typeof(string));
            }
            if (!dtBody.Columns.Contains("ZH_OLD_UP"))
            {
                dtBody.Columns.Add("ZH_OLD_UP", typeof(decimal));
            }
            if (!dtBody.Columns.Contains("ZH_OLD_DIS_CNT"))
            {
                dtBody.Columns.Add("ZH_OLD_DIS_CNT", typeof(decimal));
            }
            if (!dtBody.Columns.Contains("HAS_DZ"))
            {
                dtBody.Columns.Add("HAS_DZ", typeof(string));
            }
            if (!dtBody.Columns.Contains("HAS_GY_DZ"))
            {
                dtBody.Columns.Add("HAS_GY_DZ", typeof(string));
            }
            if (!dtBody.Columns.Contains("IS_ZD_DZ"))
            {
                dtBody.Columns.Add("IS_ZD_DZ", typeof(string));
            }
            if (!dtBody.Columns.Contains("IS_SELECT"))
            {
                dtBody.Columns.Add("IS_SELECT", typeof(string));
            }
            if (!dtBody.Columns.Contains("DOUBLE"))
            {
                dtBody.Columns.Add("DOUBLE", typeof(decimal));
            }
            if (!dtBody.Columns.Contains("TEMP_DZ_INFO"))
            {
                dtBody.Columns.Add("TEMP_DZ_INFO", typeof(string));
            }
            if (!dtBody.Columns.Contains("JF_DISCNT"))
            {
                dtBody.Columns.Add("JF_DISCNT", typeof(string));
            }
            // GY_DZ_ITMS serves as the marker. If it already appears in HideFields, the whole
            // block is treated as present and nothing is appended again.
            if (grid.HideFields.IndexOf("GY_DZ_ITMS") == -1)
            {
                // HideFields is a newline-separated list. A separator is added first so the first
                // new name is not joined onto the last existing one.
                if (!grid.HideFields.EndsWith("\n"))
                {
                    grid.HideFields += "\n";
                }
                // ACT_DSC and ACT_REM are left out of this list, so they stay visible in the grid.
                grid.HideFields += "GY_DZ_ITMS\nDZ_ITMS\nDEF_NO\nZH_ITMS\nZH_OLD_UP\nZH_OLD_DIS_CNT\nHAS_DZ\nHAS_GY_DZ\nIS_ZD_DZ\nIS_SELECT\nDOUBLE\nTEMP_DZ_INFO\nJF_DISCNT";
            }
            // Schema of the pending-entry table. Either PRD_NO (with optional PRD_MARK) or
            // IDX_NO/MARK_NO decides which body rows may take an entry. QTY is the remaining
            // quantity, and UP is the price written onto rows that take it.
            dtDzTemp = new DataTable("DZ");
            dtDzTemp.Columns.Add("PRE_ITM", typeof(int));
            dtDzTemp.Columns.Add("PRD_NO");
            dtDzTemp.Columns.Add("PRD_MARK");
            dtDzTemp.Columns.Add("IDX_NO");
            dtDzTemp.Columns.Add("MARK_NO");
            dtDzTemp.Columns.Add("QTY", typeof(decimal));
            dtDzTemp.Columns.Add("UP", typeof(decimal));
            dtDzTemp.Columns.Add("DZ_ITMS");
            dtDzTemp.Columns.Add("GY_DZ_ITMS");
            dtDzTemp.Columns.Add("DEF_NO");
            dtDzTemp.Columns.Add("IS_ZD_DZ");
            // Chosen once here. GetPrice makes its own online check on every call, and the picture
            // fetch in GetPosPrice always uses POSSale.rem.
            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Online)
            {
                _objectUrl = "POSSale.rem";
            }
            else
            {
                _objectUrl = "Priratec.LocalServer.POSSvc,LocalServer";
            }
        }
        #endregion

        /// <summary>
        /// Deletes the selected or current body rows and undoes the promotions tied to them:
        /// combination prices on sibling rows, coupon quantity taken from dtDzTemp, and gift rows
        /// or flags that referred to them through DeleteDz. Returns '@@' when nothing matched.
        /// Otherwise it returns the string from the last DeleteDz call, which is a PRE_ITM whose
        /// flag was cleared, or ''.
        /// </summary>
        public string DeleteRows()
        {
            List<string> delItms = new List<string>();
            List<DataRow> lstDel = new List<DataRow>();
            // The loop index i into this array is passed to IsSelected as a grid row index, so the
            // grid must list the rows in the same order as Select().
            DataRow[] bodyRows = this.billDataSet.Tables[this.bodyTableName].Select();
            // The current row of the grid's binding is deleted even when it is not highlighted, so
            // a single focused row can be removed without a selection. This needs a current row;
            // drv must not be null.
            DataRowView drv = this.ower.BindingContext[this.cDataGrid.DataSource, this.cDataGrid.DataMember].Current as DataRowView;
            int i;
            for (i = 0; i < bodyRows.Length; i++)
            {
                if (this.cDataGrid.IsSelected(i) || drv.Row == bodyRows[i])
                {
                    // A row with a combination price. Every row sharing the same ZH_ITMS string
                    // returns to the price and discount saved before the combination was applied.
                    if (!string.IsNullOrEmpty(bodyRows[i]["ZH_ITMS"].ToString()))
                    {
                        // ISNULL covers rows whose ZH_ITMS is DBNull. The match is on the whole
                        // list string, for example '-1,4,7', so only rows stamped by the same
                        // offer are reset.
                        DataRow[] pDr = this.billDataSet.Tables[this.bodyTableName].Select("ISNULL(ZH_ITMS,'')='" + bodyRows[i]["ZH_ITMS"].ToString() + "'");
                        foreach (DataRow dr in pDr)
                        {
                            dr["UP"] = dr["ZH_OLD_UP"];
                            dr["DIS_CNT"] = dr["ZH_OLD_DIS_CNT"];
                            dr["ZH_ITMS"] = "";
                            // Recomputes amounts with exchange rate 1 and the head's TAX_ID minus
                            // one, the argument pattern used by most RecalcuAmt calls in this
                            // class.
                            CommonHelper.RecalcuAmt(dr,
                           "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                            this.amtField, this.amtnNetField, this.taxField,
                           "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                           "1", 1, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                            UFChangeMode.None, "1");
                        }
                    }
                    // PRE_ITM is collected, not ITM, because DZ_ITMS and GY_DZ_ITMS lists refer to
                    // rows by PRE_ITM.
                    delItms.Add(bodyRows[i]["PRE_ITM"].ToString());
                    lstDel.Add(bodyRows[i]);
                }
            }

            // '@@' is the marker returned when neither a selected row nor the current row matched.
            if (lstDel.Count == 0)
            {
                return "@@";
            }
            // Coupon quantity goes back to dtDzTemp before Delete, because a deleted row's
            // TEMP_DZ_INFO can no longer be read.
            foreach (DataRow dr in lstDel)
            {
                if (!string.IsNullOrEmpty(dr["TEMP_DZ_INFO"].ToString()))
                {
                    // Split on ':' only, so quantity comes back only when the value holds a single
                    // pair. For example, '3:2' adds 2 back to the dtDzTemp entry with PRE_ITM 3.
                    string[] temp = dr["TEMP_DZ_INFO"].ToString().Split(':');
                    if (temp.Length == 2)
                    {
                        DataRow[] rs = this.dtDzTemp.Select("PRE_ITM=" + temp[0]);
                        if (rs.Length > 0)
                        {
                            rs[0]["QTY"] = CommonHelper.Convert2Decimal(rs[0]["QTY"]) + CommonHelper.Convert2Decimal(temp[1]);
                        }
                    }
                }
                // Delete only marks the rows. DeleteDz then scans with Select(), which skips
                // deleted rows, so the removed rows are not handled again as gift holders.
                dr.Delete();
            }
            // Each call overwrites result, so only the outcome for the last deleted PRE_ITM is
            // returned.
            string result = "";
            foreach (string keyItm in delItms)
            {
                result = this.DeleteDz(keyItm, null);
            }
            return result;
        }

        /// <summary>
        /// Removes gift rows and pending dtDzTemp entries whose DZ_ITMS or GY_DZ_ITMS list contains
        /// keyItm. It clears HAS_DZ/HAS_GY_DZ on the rows those lists named, and reprices bought
        /// rows that had taken quantity from such a list. It works on dtTf when given, otherwise on
        /// the bill body, and returns the PRE_ITM of the last row whose flag it cleared, or ''.
        /// </summary>
        public string DeleteDz(string keyItm, DataTable dtTf)
        {
            string result = "";
            DataTable dt = null;
            if (dtTf != null)
            {
                dt = dtTf;
            }
            else
            {
                dt = this.billDataSet.Tables[this.bodyTableName];
            }
            List<DataRow> lstDzDel = new List<DataRow>();
            List<DataRow> lstGyDzDel = new List<DataRow>();
            List<DataRow> lstIsTemp = new List<DataRow>();

            foreach (DataRow dr in dt.Select())
            {
                // Membership test on a comma list. Lists start with '-1', so every real entry has
                // a leading comma, and the appended comma closes the last entry. For example,
                // '-1,3,5' becomes '-1,3,5,', where ',3,' matches and ',35,' does not.
                if ((dr["DZ_ITMS"].ToString() + ",").IndexOf("," + keyItm + ",") >= 0)
                {
                    // A row with TEMP_DZ_INFO took its DZ_ITMS from a dtDzTemp entry. It is a
                    // bought line, so it is repriced rather than deleted.
                    if (!string.IsNullOrEmpty(dr["TEMP_DZ_INFO"].ToString()))
                    {
                        lstIsTemp.Add(dr);
                    }
                    else
                    {
                        lstDzDel.Add(dr);
                    }
                }
                // Same test for buy-together lists. A row can be added to lstIsTemp by both
                // checks.
                if ((dr["GY_DZ_ITMS"].ToString() + ",").IndexOf("," + keyItm + ",") >= 0)
                {
                    if (!string.IsNullOrEmpty(dr["TEMP_DZ_INFO"].ToString()))
                    {
                        lstIsTemp.Add(dr);
                    }
                    else
                    {
                        lstGyDzDel.Add(dr);
                    }
                }
            }
            // Pending entries created for the same purchase are dropped too, so their quantity
            // cannot be handed to other rows afterwards.
            foreach (DataRow dr in dtDzTemp.Select())
            {
                if ((dr["DZ_ITMS"].ToString() + ",").IndexOf("," + keyItm + ",") >= 0)
                {
                    lstDzDel.Add(dr);
                }
                if ((dr["GY_DZ_ITMS"].ToString() + ",").IndexOf("," + keyItm + ",") >= 0)
                {
                    lstGyDzDel.Add(dr);
                }
            }
            // Flags are cleared while the listed rows are still readable. The Delete calls come
            // afterwards, because a deleted DataRow's values can no longer be read.
            foreach (DataRow dr in lstDzDel)
            {
                // The list string is placed directly into an IN clause. The leading '-1' matches
                // only a row whose PRE_ITM is -1, so a list of just '-1' normally clears nothing.
                DataRow[] pDr = dt.Select("PRE_ITM IN (" + dr["DZ_ITMS"].ToString() + ")");
                foreach (DataRow drPrd in pDr)
                {
                    drPrd["HAS_DZ"] = "";
                    result = drPrd["PRE_ITM"].ToString();
                }
            }
            foreach (DataRow dr in lstGyDzDel)
            {
                DataRow[] pDr = dt.Select("PRE_ITM IN (" + dr["GY_DZ_ITMS"].ToString() + ")");
                foreach (DataRow drPrd in pDr)
                {
                    drPrd["HAS_GY_DZ"] = "";
                    result = drPrd["PRE_ITM"].ToString();
                }
            }
            // Rows that had taken coupon quantity get the ordinary price back from GetPrice (index
            // 0 is UP, index 1 is DIS_CNT) and lose their promotion links. TAX_ID is read from the
            // row's own DataSet, so this also works on CalAct's copy.
            foreach (DataRow dr in lstIsTemp)
            {
                ArrayList al = GetPrice(dr["PRD_NO"].ToString(), dr["PRD_MARK"].ToString());
                dr["UP"] = al[0];
                dr["DIS_CNT"] = al[1];
                dr["TEMP_DZ_INFO"] = "";
                dr["DZ_ITMS"] = "";
                dr["DEF_NO"] = "";
                dr["FREE_ID"] = "F";
                CommonHelper.RecalcuAmt(dr,
               "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                this.amtField, this.amtnNetField, this.taxField,
               "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
               "1", 1, (Convert.ToInt16(dr.Table.DataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                UFChangeMode.None, "1");
            }
            // lstDzDel holds both body rows and dtDzTemp rows; each Delete acts on the row's own
            // table.
            foreach (DataRow dr in lstDzDel)
            {
                dr.Delete();
            }
            foreach (DataRow dr in lstGyDzDel)
            {
                dr.Delete();
            }
            // AcceptChanges removes the deleted dtDzTemp rows for good. RecalclateMrkAndIdx walks
            // Rows by index and reads their values, which would fail on rows that are only marked
            // deleted.
            dtDzTemp.AcceptChanges();
            return result;
        }

        /// <summary>
        /// Overload that always recomputes amounts.
        /// </summary>
        public void GetPosPrice(DataRow dr, ECalAction calAction, DataTable dtTf)
        {
            GetPosPrice(dr, calAction, dtTf, true);
        }

        /// <summary>
        /// Lists pending category or mark entries that still have quantity left and asks the user
        /// to confirm. Returns false only when something was listed and the answer is not Yes;
        /// otherwise true. Entries keyed by PRD_NO are listed only if they also carry IDX_NO or
        /// MARK_NO.
        /// </summary>
        public bool CheckMrkAndIdxDZ()
        {
            StringBuilder sb = new StringBuilder();
            // QTY above zero means some of the entry's quantity was never taken by a body row.
            DataRow[] dzRows = this.dtDzTemp.Select("ISNULL(QTY,0)>0 AND (ISNULL(IDX_NO,'')<>'' OR ISNULL(MARK_NO,'')<>'')");
            foreach (DataRow row in dzRows)
            {
                if (sb.Length > 0)
                {
                    sb.Append("\r\n");
                }
                if (!string.IsNullOrEmpty(row["IDX_NO"].ToString()))
                {
                    string code = row["IDX_NO"].ToString();
                    // The code is replaced by its NAME from the local INDX table when found;
                    // otherwise the raw code is shown.
                    DataRow indx = new DataAssistant().LocalDataAssistant("INDX").Find(new object[] { code });
                    if (indx != null)
                    {
                        code = indx["NAME"].ToString();
                    }
                    // Quantity is formatted with the configured POI_QTY decimal digits, so 2
                    // digits gives format N2. The message pattern comes from resources.
                    sb.Append(string.Format(ResourceHelper.ResourceManager["INV.POS.ALERT_DZ_IDX"],
                        code, string.Format("{0:N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + "}", row["QTY"])));
                }
                if (!string.IsNullOrEmpty(row["MARK_NO"].ToString()))
                {
                    string code = row["MARK_NO"].ToString();
                    DataRow mrk = new DataAssistant().LocalDataAssistant("MARK").Find(new object[] { code });
                    if (mrk != null)
                    {
                        code = mrk["NAME"].ToString();
                    }
                    sb.Append(string.Format(ResourceHelper.ResourceManager["INV.POS.ALERT_DZ_MRK"],
                        code, string.Format("{0:N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + "}", row["QTY"])));
                }
            }
            // An empty message skips the dialog and returns true.
            if (sb.Length > 0 && CMessageBox.Show(sb.ToString(), "", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 返回值 用来判断当前行是否已按券处理
        /// </summary>
        bool RecalclateMrkAndIdx(DataRow currentRow, DataTable dtBody)
        {
            // For each row not yet tied to a promotion, walks the entries in table order and takes
            // what it needs from each match. It stamps the row with the entry's price and links
            // and shrinks the row to the covered quantity. Any uncovered rest moves to another
            // plain row or a new one.
            bool result = false;
            // Only untied rows qualify: no coupon quantity taken, no gift list, no combination
            // price and no gift already granted for them. The array is a snapshot, so rows added
            // below are not revisited in this call.
            DataRow[] bodyRows = dtBody.Select("ISNULL(TEMP_DZ_INFO,'')='' AND " +
                 "ISNULL(DZ_ITMS,'')='' AND " +
                "ISNULL(ZH_ITMS,'')='' AND " +
                "ISNULL(HAS_DZ,'')=''");
            foreach (DataRow dr in bodyRows)
            {
                string mrk = "";
                string idx = "";
                // The product's MRK and IDX1 from the local PRDT table are compared with the
                // entries' MARK_NO and IDX_NO. An unknown product leaves both empty.
                DataRow row = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { dr["PRD_NO"].ToString() });
                if (row != null)
                {
                    mrk = row["MRK"].ToString();
                    idx = row["IDX1"].ToString();
                }
                // qty counts down as entries cover the row and ends as the uncovered part.
                decimal qty = CommonHelper.Convert2Decimal(dr["QTY"]);
                // Maps entry PRE_ITM to the quantity this row takes from it. It becomes
                // TEMP_DZ_INFO below.
                Dictionary<string, decimal> temp = new Dictionary<string, decimal>();
                for (int i = 0; i < dtDzTemp.Rows.Count; i++)
                {
                    DataRow tempRow = dtDzTemp.Rows[i];
                    decimal sqty = CommonHelper.Convert2Decimal(tempRow["QTY"]);
                    // Entries that name a product match on PRD_NO, and also on PRD_MARK unless the
                    // entry's mark is empty. Entries without a product go to the category/mark
                    // test.
                    if (!string.IsNullOrEmpty(tempRow["PRD_NO"].ToString()))
                    {
                        if (dr["PRD_NO"].ToString() == tempRow["PRD_NO"].ToString() &&
                            (string.IsNullOrEmpty(tempRow["PRD_MARK"].ToString()) ||
                            tempRow["PRD_MARK"].ToString() == dr["PRD_MARK"].ToString()) &&
                            sqty > 0)
                        {
                            // Each matching entry overwrites these, so with several matches the
                            // row ends up with the price and links of the last entry used.
                            dr["UP"] = tempRow["UP"];
                            dr["DZ_ITMS"] = tempRow["DZ_ITMS"];
                            dr["GY_DZ_ITMS"] = tempRow["GY_DZ_ITMS"];
                            dr["DEF_NO"] = tempRow["DEF_NO"];
                            dr["IS_ZD_DZ"] = tempRow["IS_ZD_DZ"];
                            // A zero price from the entry marks the row free.
                            if (CommonHelper.Convert2Decimal(dr["UP"]) == 0)
                            {
                                dr["FREE_ID"] = "T";
                            }
                            // Example: a row of QTY 5 and an entry of 3 take all 3, so the entry
                            // becomes 0 and qty becomes 2. A following entry of 4 then gives 2 and
                            // keeps 2.
                            if (sqty <= qty)
                            {
                                tempRow["QTY"] = 0;
                                temp[tempRow["PRE_ITM"].ToString()] = sqty;
                                qty -= sqty;
                            }
                            else
                            {
                                tempRow["QTY"] = sqty - qty;
                                temp[tempRow["PRE_ITM"].ToString()] = qty;
                                qty = 0;
                            }
                        }
                    }
                    else
                    {
                        // An empty IDX_NO or MARK_NO on the entry matches any row, so an entry
                        // with neither set matches every row.
                        bool match = true;
                        if (!string.IsNullOrEmpty(tempRow["IDX_NO"].ToString()) && idx != tempRow["IDX_NO"].ToString())
                        {
                            match = false;
                        }
                        if (!string.IsNullOrEmpty(tempRow["MARK_NO"].ToString()) && mrk != tempRow["MARK_NO"].ToString())
                        {
                            match = false;
                        }
                        // Entries already used up (QTY 0) are skipped.
                        if (match && sqty > 0)
                        {
                            dr["UP"] = tempRow["UP"];
                            dr["DZ_ITMS"] = tempRow["DZ_ITMS"];
                            dr["GY_DZ_ITMS"] = tempRow["GY_DZ_ITMS"];
                            dr["DEF_NO"] = tempRow["DEF_NO"];
                            dr["IS_ZD_DZ"] = tempRow["IS_ZD_DZ"];
                            if (CommonHelper.Convert2Decimal(dr["UP"]) == 0)
                            {
                                dr["FREE_ID"] = "T";
                            }
                            if (sqty <= qty)
                            {
                                tempRow["QTY"] = 0;
                                temp[tempRow["PRE_ITM"].ToString()] = sqty;
                                qty -= sqty;
                            }
                            else
                            {
                                tempRow["QTY"] = sqty - qty;
                                temp[tempRow["PRE_ITM"].ToString()] = qty;
                                qty = 0;
                            }
                        }
                    }
                    // Stops once the row is fully covered; the remaining entries keep their
                    // quantity.
                    if (qty <= 0)
                    {
                        break;
                    }
                }
                // If nothing was taken, the row is left untouched.
                if (temp.Count > 0)
                {
                    string strTempDzInfo = "";
                    foreach (KeyValuePair<string, decimal> kv in temp)
                    {
                        if (strTempDzInfo.Length > 0)
                        {
                            strTempDzInfo += ";";
                        }
                        // Builds 'PRE_ITM:qty' pairs joined by ';'. For example, {1:3, 2:2} gives
                        // '1:3;2:2', which GetPosPrice splits to give the quantities back.
                        strTempDzInfo += kv.Key + ":" + kv.Value;
                    }
                    dr["TEMP_DZ_INFO"] = strTempDzInfo;
                    // qty now holds the uncovered part, so the row keeps only the covered
                    // quantity. A row of 5 with 4 covered becomes 4, and qty is 1.
                    dr["QTY"] = CommonHelper.Convert2Decimal(dr["QTY"]) - qty;
                    CommonHelper.RecalcuAmt(dr,
                       "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                        this.amtField, this.amtnNetField, this.taxField,
                       "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                       "1", 1, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                        UFChangeMode.None, "1");
                    // The uncovered quantity stays on the bill at the normal price. It is added to
                    // an existing plain row of the same product and mark, or a new row is made for
                    // it.
                    if (qty > 0)
                    {
                        // The filter requires an empty DZ_ITMS, so the row just stamped from an
                        // entry is chosen only if that entry's DZ_ITMS was empty.
                        string filter = "PRD_NO='" + dr["PRD_NO"].ToString() + "' AND ISNULL(FREE_ID,'F')='F' AND "
                            + "PRD_MARK='" + dr["PRD_MARK"].ToString() + "'  AND ISNULL(DZ_ITMS,'')='' AND ISNULL(ZH_ITMS,'')=''"
                            + " AND ISNULL(HAS_DZ,'')=''";
                        DataRow[] drB = dr.Table.Select(filter);
                        if (drB.Length > 0)
                        {
                            drB[0]["QTY"] = CommonHelper.Convert2Decimal(drB[0]["QTY"]) + qty;

                            CommonHelper.RecalcuAmt(drB[0],
                            "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                            this.amtField, this.amtnNetField, this.taxField,
                            "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                            "1", 1, (Convert.ToInt16(drB[0].Table.DataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                            UFChangeMode.None, "1");
                        }
                        else
                        {
                            // The new row clones every non-auto-increment column of the covered
                            // row, including its links, which are reset further down.
                            DataRow drNew = dr.Table.NewRow();
                            foreach (DataColumn dc in dr.Table.Columns)
                            {
                                if (!dc.AutoIncrement)
                                {
                                    drNew[dc.ColumnName] = dr[dc.ColumnName];
                                }
                            }
                            int itm = Convert.ToInt32(dr["ITM"]);
                            DataRow[] rsItm = dr.Table.Select("ITM>" + itm.ToString());
                            // Every row with a higher ITM moves up by one to free ITM+1. For
                            // example, a covered row at ITM 3 with rows 4 and 5 makes them 5 and
                            // 6, and the new row gets 4.
                            for (int j = rsItm.Length - 1; j >= 0; j--)
                            {
                                rsItm[j]["ITM"] = Convert.ToInt32(rsItm[j]["ITM"]) + 1;
                            }
                            drNew["ITM"] = itm + 1;
                            dr.Table.Rows.Add(drNew);

                            // The clone inherited the free flag and coupon links, so they are
                            // cleared to make it an ordinary line.
                            drNew["FREE_ID"] = "F";
                            drNew["QTY"] = qty;
                            drNew["ZH_OLD_DIS_CNT"] = DBNull.Value;
                            drNew["ZH_ITMS"] = DBNull.Value;
                            drNew["DEF_NO"] = DBNull.Value;
                            drNew["ZH_ITMS"] = DBNull.Value;
                            drNew["TEMP_DZ_INFO"] = DBNull.Value;
                            drNew["DZ_ITMS"] = DBNull.Value;
                            drNew["HAS_DZ"] = DBNull.Value;
                            // The normal price and discount for the leftover quantity come from
                            // GetPrice.
                            ArrayList al = GetPrice(drNew["PRD_NO"].ToString(), drNew["PRD_MARK"].ToString());
                            drNew["UP"] = al[0];
                            drNew["DIS_CNT"] = al[1];
                            CommonHelper.RecalcuAmt(drNew,
                           "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                            this.amtField, this.amtnNetField, this.taxField,
                           "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                           "1", 1, (Convert.ToInt16(drNew.Table.DataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                            UFChangeMode.None, "1");
                        }
                    }
                    // True only when the row passed in took entry quantity. GetPosPrice then stops
                    // without calling the service.
                    if (currentRow == dr)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取POS的价格，折扣率，赠品行
        /// </summary>
        /// <param name="dr">body row</param>
        public void GetPosPrice(DataRow dr, ECalAction calAction, DataTable dtTf, bool reCalAmt)
        {
            // Steps run in this order: give back the row's earlier coupon quantity, offer the row
            // to RecalclateMrkAndIdx, remove old gifts, send the bill for pricing, write back
            // prices, split rows, gifts and entries, then run RecalclateMrkAndIdx again for the
            // new entries. Deleted or detached rows are skipped because their values cannot be
            // read.
            if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
            {
                return;
            }
            // A free row without TEMP_DZ_INFO is a generated gift line and keeps its zero price.
            if (dr["FREE_ID"].ToString() == "T" && string.IsNullOrEmpty(dr["TEMP_DZ_INFO"].ToString()))
            {
                return;
            }
            // With automatic promotions off, a gift-only call on the live bill does nothing. Calls
            // that pass dtTf, as CalAct does, are not affected.
            if (CompHelper.Information.DRP_Prop["POS_AUTO_ACT"].ToString() == "F" && dtTf == null && calAction == ECalAction.Act)
            {
                return;
            }
            // Gives back every 'PRE_ITM:qty' pair taken earlier so the row can be matched again
            // with its current quantity. For example, '1:3;2:2' adds 3 to entry 1 and 2 to entry
            // 2.
            if (!string.IsNullOrEmpty(dr["TEMP_DZ_INFO"].ToString()))
            {
                string[] groups = dr["TEMP_DZ_INFO"].ToString().Split(';');
                foreach (string g in groups)
                {
                    if (!string.IsNullOrEmpty(g))
                    {
                        string[] temp = g.Split(':');
                        if (temp.Length == 2)
                        {
                            DataRow[] rs = this.dtDzTemp.Select("PRE_ITM=" + temp[0]);
                            if (rs.Length > 0)
                            {
                                rs[0]["QTY"] = CommonHelper.Convert2Decimal(rs[0]["QTY"]) + CommonHelper.Convert2Decimal(temp[1]);
                            }
                        }
                        // Clearing here does not disturb the loop, because the groups were split
                        // out first. The empty TEMP_DZ_INFO and DZ_ITMS let the row pass
                        // RecalclateMrkAndIdx's filter again.
                        dr["TEMP_DZ_INFO"] = "";
                        dr["DZ_ITMS"] = "";
                    }
                }
            }
            // dtTf is CalAct's working copy; without it, the live bill body is used.
            DataTable dtBody = null;
            if (dtTf == null)
            {
                dtBody = this.billDataSet.Tables[this.bodyTableName];
            }
            else
            {
                dtBody = dtTf;
            }
            // If entries now cover this row, its price comes from them and no service call is
            // made.
            if (RecalclateMrkAndIdx(dr, dtBody))
            {
                return;
            }
            if (calAction == ECalAction.All || calAction == ECalAction.Act)
            {
                bool reComputeAct = true;
                // Old gifts are removed only when they will be recomputed: automatic promotions
                // on, or a dtTf call.
                if (CompHelper.Information.DRP_Prop["POS_AUTO_ACT"].ToString() == "F" && dtTf == null)
                {
                    reComputeAct = false;
                }
                if (reComputeAct)
                {
                    // 删除原来自动带出的赠品
                    foreach (DataRow row in dtBody.Select("ISNULL(IS_ZD_DZ,'')<>''"))
                    {
                        row.Delete();
                    }
                    // Automatic whole-bill gifts (IS_ZD_DZ) are deleted first, then gifts and
                    // entries that listed this row's PRE_ITM, so the results below replace them
                    // instead of adding to them.
                    DeleteDz(dr["PRE_ITM"].ToString(), dtTf);
                }
            }

            // The request DataSet carries BIL_DATA, the bill's priceable lines, and an empty
            // DZ_DATA that receives gifts and entries.
            PriratecDataSet ds = new PriratecDataSet();
            #region 组织数据 单笔单据的数据 和 组织 产品组（DZ_ITMS,GY_DZ_ITMS） 数据
            // 组织数据 单笔单据的数据
            DataTable dtBil = new DataTable("BIL_DATA");
            dtBil.Columns.Add("PRE_ITM", typeof(int));
            dtBil.Columns.Add("PRD_NO");
            dtBil.Columns.Add("PRD_MARK");
            dtBil.Columns.Add("IDX_NO");
            dtBil.Columns.Add("MARK_NO");
            dtBil.Columns.Add("QTY", typeof(decimal));
            dtBil.Columns.Add("AMT", typeof(decimal));
            dtBil.Columns.Add("CURRENT");
            dtBil.Columns.Add("UP", typeof(decimal));
            dtBil.Columns.Add("DIS_CNT", typeof(decimal));
            dtBil.Columns.Add("UP_NEW", typeof(decimal));
            dtBil.Columns.Add("DIS_CNT_NEW", typeof(decimal));
            dtBil.Columns.Add("QTY_NEW", typeof(decimal));
            dtBil.Columns.Add("UP_NEW1", typeof(decimal));
            dtBil.Columns.Add("DIS_CNT_NEW1", typeof(decimal));
            dtBil.Columns.Add("QTY_NEW1", typeof(decimal));
            dtBil.Columns.Add("ACT_DSC");
            dtBil.Columns.Add("ACT_REM");
            dtBil.Columns.Add("ZH_ITMS");
            dtBil.Columns.Add("HAS_DZ");
            dtBil.Columns.Add("COST", typeof(decimal));
            dtBil.Columns.Add("WH");
            dtBil.Columns.Add("DEF_NO");
            dtBil.Columns.Add("ITM_POSUP");
            dtBil.Columns.Add("NOJF_ID");
            dtBil.Columns.Add("JF_DISCNT");
            dtBil.Columns.Add("JF_SW");

            // Only plain lines are sent. Free rows, rows with a DZ_ITMS list, rows counted for a
            // buy-together gift and combination-priced rows are left out.
            foreach (DataRow row in dtBody.Select("ISNULL(FREE_ID,'F') <>'T' " +
                "AND ISNULL(DZ_ITMS,'')='' " +
                "AND ISNULL(HAS_GY_DZ,'')='' " +
                "AND ISNULL(ZH_ITMS,'')=''"))
            {
                DataRow drBil = dtBil.NewRow();
                drBil["PRE_ITM"] = row["PRE_ITM"];
                drBil["PRD_NO"] = row["PRD_NO"];
                drBil["PRD_MARK"] = row["PRD_MARK"];
                DataRow prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { row["PRD_NO"] });
                if (prdt != null)
                {
                    drBil["IDX_NO"] = prdt["IDX1"];
                    drBil["MARK_NO"] = prdt["MRK"];
                }
                drBil["QTY"] = row["QTY"];
                // AMT is net plus tax, read as text so an empty value counts as 0.
                decimal amtNet = 0;
                decimal tax = 0;
                decimal.TryParse(row[this.amtnNetField].ToString(), out amtNet);
                decimal.TryParse(row[this.taxField].ToString(), out tax);
                drBil["AMT"] = amtNet + tax;
                drBil["UP"] = row["UP"];
                drBil["DIS_CNT"] = row["DIS_CNT"];
                // Rows are matched to the current one by ITM, not by reference.
                if (dr["ITM"].ToString() == row["ITM"].ToString())
                {
                    drBil["CURRENT"] = "T";
                }
                drBil["HAS_DZ"] = row["HAS_DZ"];
                drBil["WH"] = row["WH"];
                drBil["JF_DISCNT"] = row["JF_DISCNT"];

                dtBil.Rows.Add(drBil);
            }
            // If the filter left out the current row, for example because it has ZH_ITMS, it is
            // still sent, marked CURRENT and with its ZH_ITMS. BIL_DATA therefore always contains
            // a CURRENT row for GetAct.
            if ((dtBil.Select("CURRENT='T'")).Length == 0)
            {
                DataRow drBil = dtBil.NewRow();
                drBil["PRE_ITM"] = dr["PRE_ITM"];
                drBil["PRD_NO"] = dr["PRD_NO"];
                drBil["PRD_MARK"] = dr["PRD_MARK"];
                DataRow prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { dr["PRD_NO"] });
                if (prdt != null)
                {
                    drBil["IDX_NO"] = prdt["IDX1"];
                    drBil["MARK_NO"] = prdt["MRK"];
                }
                drBil["QTY"] = dr["QTY"];
                decimal amtNet = 0;
                decimal tax = 0;
                decimal.TryParse(dr[this.amtnNetField].ToString(), out amtNet);
                decimal.TryParse(dr[this.taxField].ToString(), out tax);
                drBil["AMT"] = amtNet + tax;
                drBil["UP"] = dr["UP"];
                drBil["DIS_CNT"] = dr["DIS_CNT"];
                drBil["CURRENT"] = "T";
                drBil["HAS_DZ"] = dr["HAS_DZ"];
                drBil["ZH_ITMS"] = dr["ZH_ITMS"];
                drBil["WH"] = dr["WH"];
                drBil["JF_DISCNT"] = dr["JF_DISCNT"];
                dtBil.Rows.Add(drBil);
            }
            ds.Merge(dtBil);
            // 组织 产品组（DZ_ITMS,GY_DZ_ITMS） 数据，以获得券
            DataTable dtDz = new DataTable("DZ_DATA");
            // DZ_DATA starts empty. GetAct or the service fills it with gifts and entries, with
            // DOUBLE holding the multiple.
            dtDz.Columns.Add("PRD_NO");
            dtDz.Columns.Add("PRD_MARK");
            dtDz.Columns.Add("IDX_NO");
            dtDz.Columns.Add("MARK_NO");
            dtDz.Columns.Add("QTY", typeof(decimal));
            dtDz.Columns.Add("UP", typeof(decimal));
            dtDz.Columns.Add("DZ_ITMS");
            dtDz.Columns.Add("GY_DZ_ITMS");
            dtDz.Columns.Add("DEF_NO");
            dtDz.Columns.Add("HAS_GY_DZ");
            dtDz.Columns.Add("ACT_DSC");
            dtDz.Columns.Add("ACT_REM");
            dtDz.Columns.Add("IS_ZD_DZ");
            dtDz.Columns.Add("DOUBLE", typeof(decimal));
            ds.Merge(dtDz);
            #endregion

            // get qty,amt

            Dictionary<string, object> paramters = new Dictionary<string, object>();
            // GET_UPPOS marks the request type. FLAG carries the ECalAction value, so Act is sent
            // as 2.
            paramters["GET_UPPOS"] = "T";
            paramters["FLAG"] = (int)calAction;
            // DRPSO and MTNSO bills take the department from PO_DEP. Other bills use the head DEP,
            // or the logged-in user's department when that is blank.
            if ((this.ower.PGM == "DRPSO") || (this.ower.PGM == "MTNSO"))
                paramters["DEP"] = this.billDataSet.Tables[this.headTableName].Rows[0]["PO_DEP"].ToString();
            else if (!string.IsNullOrEmpty(this.billDataSet.Tables[this.headTableName].Rows[0]["DEP"].ToString()))
            {
                paramters["DEP"] = this.billDataSet.Tables[this.headTableName].Rows[0]["DEP"].ToString();
            }
            else
            {
                paramters["DEP"] = LoginUserHelper.DEP;
            }
            paramters["DATASET"] = ds;
            paramters["CTYPE_NO"] = this.cTypeNo;
            // EXC_RTO is sent as raw text, unlike ExcRto, which maps 0 to 1.
            paramters["EXC_RTO"] = this.billDataSet.Tables[this.headTableName].Rows[0]["EXC_RTO"].ToString();
            // A CardNo set on the assistant wins over the head's CARD_NO. With neither, CARD_NO is
            // not sent, and GetAct finds no card class.
            if (!string.IsNullOrEmpty(this.cardNo))
            {
                paramters["CARD_NO"] = this.cardNo;
            }
            else if (this.billDataSet.Tables[this.headTableName].Columns.Contains("CARD_NO"))
            {
                paramters["CARD_NO"] = this.billDataSet.Tables[this.headTableName].Rows[0]["CARD_NO"].ToString();
            }
            // NO_ACT is added under the same condition that skipped removing gifts above.
            if ((CompHelper.Information.DRP_Prop["POS_AUTO_ACT"].ToString() == "F") && (dtTf == null))
            {
                paramters["NO_ACT"] = "T";
            }
            // Totals cover every other current body row, gifts included, using AmtField. The
            // current row is added only for Act; for All or UpAndDiscount GetAct adds it from
            // BIL_DATA. Example: others QTY 2, AMT 100 and current QTY 1, AMT 50 send 3 and 150
            // for Act, and 2 and 100 otherwise.
            decimal amtTot = 0;
            decimal qtyTot = 0;
            foreach (DataRow row in dtBody.Select(""))
            {
                if (dr["ITM"].ToString() != row["ITM"].ToString())
                {
                    if (!string.IsNullOrEmpty(row["QTY"].ToString()))
                    {
                        qtyTot += Convert.ToDecimal(row["QTY"]);
                    }
                    if (!string.IsNullOrEmpty(row[this.amtField].ToString()))
                    {
                        amtTot += Convert.ToDecimal(row[this.amtField]);
                    }
                }
            }
            if (calAction == ECalAction.Act)
            {
                if (!string.IsNullOrEmpty(dr["QTY"].ToString()))
                {
                    qtyTot += Convert.ToDecimal(dr["QTY"]);
                }
                if (!string.IsNullOrEmpty(dr[this.amtField].ToString()))
                {
                    amtTot += Convert.ToDecimal(dr[this.amtField]);
                }
            }
            paramters["AMTN_TOT"] = amtTot;
            paramters["QTY_TOT"] = qtyTot;
            // Cost is requested only for the POSSale and POSSaleBack programs; it feeds CSTN_SAL
            // below.
            if (ower.PGM == "POSSale" || ower.PGM == "POSSaleBack")
            {
                paramters["GET_COST"] = "T";
            }
            PriratecDataSet dsRtn = null;
            // dtTf calls are priced locally. GetAct edits the request tables in place, so dsRtn is
            // the same DataSet that was built above.
            if (dtTf != null)
            {
                paramters["ACT_DATA"] = this.dsActData;
                GetAct(paramters);
                dsRtn = paramters["DATASET"] as PriratecDataSet;
            }
            else
            {
                // Other calls go through CDataSetDataManager to _objectUrl, the remote or local
                // server chosen at construction.
                dsRtn = CDataSetDataManager.GetDataSet(this._objectUrl, paramters);
            }
            // Only the CURRENT row's price is copied here. ZH_OLD_UP and ZH_OLD_DIS_CNT get the
            // same values so DeleteRows can restore them after a combination is broken.
            if (calAction == ECalAction.All || calAction == ECalAction.UpAndDiscount)
            {
                foreach (DataRow row in dsRtn.Tables["BIL_DATA"].Rows)
                {
                    if (row["CURRENT"].ToString() == "T")
                    {
                        dr["UP"] = row["UP"];
                        dr["DIS_CNT"] = row["DIS_CNT"];
                        dr["ZH_ITMS"] = row["ZH_ITMS"];
                        dr["ZH_OLD_UP"] = row["UP"];
                        dr["ZH_OLD_DIS_CNT"] = row["DIS_CNT"];
                    }
                }
            }
            if (calAction == ECalAction.All || calAction == ECalAction.Act)
            {
                // Entries sharing a DEF_NO with any returned row are dropped first, so a
                // recalculation replaces them instead of stacking. AcceptChanges removes them for
                // good before new ones are added.
                if (dtDzTemp != null)
                {
                    // Sorting by IS_ZD_DZ handles rows without the whole-bill flag (empty) before
                    // rows with it.
                    foreach (DataRow tempRow in dsRtn.Tables["DZ_DATA"].Select("", "IS_ZD_DZ"))
                    {
                        DataRow[] dzRows = dtDzTemp.Select("DEF_NO='" + tempRow["DEF_NO"] + "'");
                        foreach (DataRow row in dzRows)
                        {
                            row.Delete();
                        }
                    }
                    dtDzTemp.AcceptChanges();
                }
                foreach (DataRow tempRow in dsRtn.Tables["DZ_DATA"].Select("", "IS_ZD_DZ"))
                {
                    // A returned product with no price becomes a free gift line in the body.
                    // Anything else, a priced product or a category/mark entry, goes to dtDzTemp
                    // to be taken by matching rows later.
                    if (!string.IsNullOrEmpty(tempRow["PRD_NO"].ToString()) &&
                        (string.IsNullOrEmpty(tempRow["UP"].ToString()) || Convert.ToDecimal(tempRow["UP"].ToString()) == 0))
                    {
                        ((CUserControl)ower).BindingContext[this.billDataSet, this.cDataGrid.DataMember].EndCurrentEdit();
                        // The grid's pending edit is committed on the line above, before the table
                        // is renumbered and the row inserted.
                        DataRow drNew = dtBody.NewRow();
                        // The gift goes right after the current row: rows with a higher ITM move
                        // up by one and the gift takes ITM+1. For example, a current row at ITM 2
                        // gives the gift ITM 3, and old rows 3 and 4 become 4 and 5.
                        int itm = Convert.ToInt32(dr["ITM"]);
                        DataRow[] rsItm = dtBody.Select("ITM > " + itm.ToString());
                        for (int j = rsItm.Length - 1; j >= 0; j--)
                        {
                            rsItm[j]["ITM"] = Convert.ToInt32(rsItm[j]["ITM"]) + 1;
                        }
                        drNew["ITM"] = itm + 1;
                        // Body key columns other than ITM are copied from the current row, then
                        // the head's key values from head row 0, so the gift carries the same bill
                        // key.
                        foreach (DataColumn dc in dr.Table.PrimaryKey)
                        {
                            if (dc.ColumnName != "ITM")
                            {
                                drNew[dc.ColumnName] = dr[dc.ColumnName];
                            }
                        }
                        foreach (DataColumn dc in dtBody.DataSet.Tables[this.headTableName].PrimaryKey)
                        {
                            drNew[dc.ColumnName] = dtBody.DataSet.Tables[this.headTableName].Rows[0][dc.ColumnName];
                        }
                        drNew["PRD_NO"] = tempRow["PRD_NO"];
                        drNew["PRD_NO_NO"] = tempRow["PRD_NO"];
                        DataRow prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { tempRow["PRD_NO"].ToString() });
                        if (prdt != null)
                        {
                            drNew["PRD_NAME"] = prdt["NAME"];
                        }
                        drNew["PRD_MARK"] = tempRow["PRD_MARK"];
                        // BreakDownPrd_Mark is called only for a non-empty PRD_MARK.
                        if (!string.IsNullOrEmpty(drNew["PRD_MARK"].ToString()))
                        {
                            PMarkHelper.BreakDownPrd_Mark(drNew);
                        }
                        drNew["QTY"] = tempRow["QTY"];
                        drNew["UP"] = 0;
                        drNew["UNIT"] = "1";
                        drNew["FREE_ID"] = "T";
                        drNew["DZ_ITMS"] = tempRow["DZ_ITMS"];
                        drNew["GY_DZ_ITMS"] = tempRow["GY_DZ_ITMS"];
                        drNew["QTY"] = tempRow["QTY"];
                        // The warehouse comes from the first current row of the live bill body,
                        // even when dtBody is a copy.
                        DataRow[] drNewC = this.billDataSet.Tables[this.bodyTableName].Select();
                        if (drNewC.Length > 0)
                        {
                            drNew["WH"] = drNewC[0]["WH"];
                        }
                        drNew["DEF_NO"] = tempRow["DEF_NO"];
                        drNew["ACT_DSC"] = tempRow["ACT_DSC"];
                        // ACT_REM receives the ACT_DSC text, as it does everywhere in this class.
                        drNew["ACT_REM"] = tempRow["ACT_DSC"];
                        drNew["IS_ZD_DZ"] = tempRow["IS_ZD_DZ"];
                        drNew["DOUBLE"] = tempRow["DOUBLE"];
                        // A 230 by 100 picture is fetched only when the body has a PIC column,
                        // always from POSSale.rem. The first ArrayList element is taken as the
                        // image bytes.
                        if (dtBody.Columns.Contains("PIC"))
                        {
                            Dictionary<string, object> _param = new Dictionary<string, object>();
                            _param["GET_IMG"] = drNew["PRD_NO"];
                            _param["W"] = 230;
                            _param["H"] = 100;
                            ArrayList images = CArrayListDataManager.GetArrayList("POSSale.rem", _param);
                            if (images.Count > 0)
                            {
                                byte[] image = (byte[])(images[0]);
                                drNew["PIC"] = image;
                            }
                        }
                        // InsertAt places the row right after the current row in table order; ITM
                        // alone does not set a row's position.
                        dtBody.Rows.InsertAt(drNew, dtBody.Rows.IndexOf(dr) + 1);
                        CommonHelper.RecalcuAmt(drNew,
                   "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                    this.amtField, this.amtnNetField, this.taxField,
                   "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                   "1", 1, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                    UFChangeMode.None, "1");
                    }
                    else
                    {
                        // A new entry's PRE_ITM is one above the current maximum, or 1 for an
                        // empty table. Entries 1 and 2 give 3.
                        int itm = 1;
                        Object maxItm = dtDzTemp.Compute("MAX(PRE_ITM)", "");
                        if (maxItm != null && maxItm != DBNull.Value)
                        {
                            itm = Convert.ToInt32(maxItm) + 1;
                        }
                        DataRow drTemp = dtDzTemp.NewRow();
                        drTemp["PRE_ITM"] = itm;
                        drTemp["PRD_NO"] = tempRow["PRD_NO"];
                        drTemp["PRD_MARK"] = tempRow["PRD_MARK"];
                        drTemp["IDX_NO"] = tempRow["IDX_NO"];
                        drTemp["MARK_NO"] = tempRow["MARK_NO"];
                        drTemp["QTY"] = tempRow["QTY"];
                        drTemp["UP"] = tempRow["UP"];
                        drTemp["DZ_ITMS"] = tempRow["DZ_ITMS"];
                        drTemp["GY_DZ_ITMS"] = tempRow["GY_DZ_ITMS"];
                        drTemp["DEF_NO"] = tempRow["DEF_NO"];
                        drTemp["IS_ZD_DZ"] = tempRow["IS_ZD_DZ"];
                        dtDzTemp.Rows.Add(drTemp);
                    }

                    // Rows named in the lists are flagged. HAS_DZ goes into BIL_DATA and makes
                    // GetAct's refDz check skip the row, and HAS_GY_DZ keeps the row out of
                    // BIL_DATA. A list of just '-1' flags nothing.
                    foreach (DataRow row in dtBody.Select("PRE_ITM IN (" + tempRow["DZ_ITMS"] + ")"))
                    {
                        row["HAS_DZ"] = "T";
                    }
                    foreach (DataRow row in dtBody.Select("PRE_ITM IN (" + tempRow["GY_DZ_ITMS"] + ")"))
                    {
                        row["HAS_GY_DZ"] = "T";
                    }
                }

                // Lines that received a promotion (DEF_NO) or a gift lose a JF_DISCNT discount
                // unless JF_SW is T. DIS_CNT is emptied and JF_DISCNT set to F before the values
                // are copied back.
                foreach (DataRow row in dsRtn.Tables["BIL_DATA"].Rows)
                {
                    if ((!string.IsNullOrEmpty(row["DEF_NO"].ToString())) || row["HAS_DZ"].ToString() == "T")
                    {
                        if (row["JF_DISCNT"].ToString() == "T" && row["JF_SW"].ToString() != "T")
                        {
                            row["DIS_CNT"] = System.DBNull.Value;
                            row["JF_DISCNT"] = "F";
                        }
                    }
                }
                // Applies every returned line to its body row. UP_NEW/DIS_CNT_NEW form the first
                // offer tier and UP_NEW1/DIS_CNT_NEW1 a second one. A tier with a quantity set
                // covers only that many units and splits the row.
                foreach (DataRow row in dsRtn.Tables["BIL_DATA"].Rows)
                {
                    decimal? up = null;
                    // An empty DIS_CNT_NEW gives 0, meaning no new discount. An empty UP_NEW
                    // leaves up null, meaning no new price; a zero UP_NEW still counts as a price.
                    decimal dis = CommonHelper.Convert2Decimal(row["DIS_CNT_NEW"]);
                    if (!string.IsNullOrEmpty(row["UP_NEW"].ToString()))
                    {
                        up = Convert.ToDecimal(row["UP_NEW"]);
                    }
                    // Only non-free rows with this PRE_ITM qualify. When none does, the else
                    // branch applies the result to the current row itself.
                    DataRow[] rJ = dtBody.Select("ISNULL(FREE_ID,'')<>'T' AND PRE_ITM=" + row["PRE_ITM"].ToString());
                    if (rJ.Length > 0)
                    {
                        if (up.HasValue || dis > 0)
                        {
                            decimal newQty = CommonHelper.Convert2Decimal(row["QTY_NEW"]);
                            // The row splits when the offer covers fewer units than it has. For
                            // example, a row of QTY 5 with QTY_NEW 2 becomes a new row of 2 at the
                            // offer price, and the original keeps 3 at its old price.
                            if (newQty > 0 && Convert.ToDecimal(rJ[0]["QTY"]) != newQty)
                            {
                                DataRow drNew = rJ[0].Table.NewRow();
                                foreach (DataColumn dc in rJ[0].Table.Columns)
                                {
                                    if (!dc.AutoIncrement)
                                    {
                                        drNew[dc.ColumnName] = rJ[0][dc.ColumnName];
                                    }
                                }
                                // The split row is placed after the current row's ITM. That is
                                // right after the bought row only when rJ[0] is the current row.
                                int itm = Convert.ToInt32(dr["ITM"]);
                                DataRow[] rsItm = dtBody.Select("ITM>" + itm.ToString());
                                for (int j = rsItm.Length - 1; j >= 0; j--)
                                {
                                    rsItm[j]["ITM"] = Convert.ToInt32(rsItm[j]["ITM"]) + 1;
                                }
                                drNew["ITM"] = itm + 1;
                                rJ[0].Table.Rows.Add(drNew);
                                // ZH_OLD_UP and ZH_OLD_DIS_CNT take the pre-offer values from
                                // BIL_DATA so DeleteRows can restore them.
                                drNew["ZH_OLD_UP"] = row["UP"];
                                if (up.HasValue)
                                {
                                    drNew["UP"] = up;
                                }
                                drNew["ZH_OLD_DIS_CNT"] = row["DIS_CNT"];
                                if (dis > 0)
                                {
                                    drNew["DIS_CNT"] = dis;
                                }
                                drNew["QTY"] = row["QTY_NEW"];
                                // The combination list is rewritten to name the new row. With
                                // ZH_ITMS '-1,4,7', PRE_ITM 4 and new ITM 9, it becomes '-1,9,7'.
                                drNew["ZH_ITMS"] = row["ZH_ITMS"].ToString().Replace("," + row["PRE_ITM"], "," + drNew["ITM"]);
                                drNew["DEF_NO"] = row["DEF_NO"];
                                // The remaining part leaves the combination, so DeleteRows will
                                // not reset it together with the offer rows.
                                rJ[0]["ZH_ITMS"] = DBNull.Value;
                                rJ[0]["QTY"] = Convert.ToDecimal(rJ[0]["QTY"]) - newQty;
                                // With reCalAmt false the new values are written but amounts are
                                // not recomputed.
                                if (reCalAmt)
                                {
                                    // 重算金额
                                    CommonHelper.RecalcuAmt(drNew,
                                    "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                                   this.amtField, this.amtnNetField, this.taxField,
                                    "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                                    "1", ExcRto, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                                    UFChangeMode.None, "1");
                                    CommonHelper.RecalcuAmt(rJ[0],
                                    "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                                   this.amtField, this.amtnNetField, this.taxField,
                                    "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                                    "1", ExcRto, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                                    UFChangeMode.None, "1");
                                }
                            }
                            else
                            {
                                // The offer covers the whole row, so its price, discount and links
                                // are written onto the row directly.
                                rJ[0]["ZH_OLD_UP"] = row["UP"];
                                if (up.HasValue)
                                {
                                    rJ[0]["UP"] = up;
                                }
                                rJ[0]["ZH_OLD_DIS_CNT"] = row["DIS_CNT"];
                                if (dis > 0)
                                {
                                    rJ[0]["DIS_CNT"] = dis;
                                }
                                rJ[0]["ZH_ITMS"] = row["ZH_ITMS"];
                                rJ[0]["DEF_NO"] = row["DEF_NO"];
                                //重算金额
                                if (reCalAmt)
                                {
                                    CommonHelper.RecalcuAmt(rJ[0],
                                    "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                                   this.amtField, this.amtnNetField, this.taxField,
                                    "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                                    "1", ExcRto, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                                    UFChangeMode.None, "1");
                                }
                            }
                        }
                        else
                        {
                            // With no offer price or discount, the service's UP, DIS_CNT, DEF_NO
                            // and JF_DISCNT are copied back. ITM_POSUP is copied only when the
                            // table is named TF_PSS.
                            rJ[0]["DIS_CNT"] = row["DIS_CNT"];
                            rJ[0]["UP"] = row["UP"];
                            rJ[0]["DEF_NO"] = row["DEF_NO"];
                            rJ[0]["JF_DISCNT"] = row["JF_DISCNT"];
                            if (dtBody.TableName == "TF_PSS")
                            {
                                rJ[0]["ITM_POSUP"] = row["ITM_POSUP"];
                            }
                            //重算金额
                            decimal excRto = 0;
                            // Same rule as ExcRto: a zero or unparsable rate becomes 1.
                            decimal.TryParse(this.billDataSet.Tables[this.headTableName].Rows[0]["EXC_RTO"].ToString(), out excRto);
                            excRto = excRto == 0 ? 1 : excRto;
                            if (reCalAmt)
                            {
                                CommonHelper.RecalcuAmt(rJ[0],
                                "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                               this.amtField, this.amtnNetField, this.taxField,
                                "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                                "1", excRto, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                                UFChangeMode.None, "1");
                            }

                        }
                        // Second tier: a positive UP_NEW1 or DIS_CNT_NEW1 applies, and a zero
                        // price does not count. Unlike the first tier, it splits whenever QTY_NEW1
                        // is positive, even if that equals the row quantity.
                        decimal up_new1 = CommonHelper.Convert2Decimal(row["UP_NEW1"]);
                        decimal dis_new1 = CommonHelper.Convert2Decimal(row["DIS_CNT_NEW1"]);
                        if (up_new1 > 0 || dis_new1 > 0)
                        {
                            decimal newQty = CommonHelper.Convert2Decimal(row["QTY_NEW1"]);
                            if (newQty > 0)
                            {
                                DataRow drNew = rJ[0].Table.NewRow();
                                foreach (DataColumn dc in rJ[0].Table.Columns)
                                {
                                    if (!dc.AutoIncrement)
                                    {
                                        drNew[dc.ColumnName] = rJ[0][dc.ColumnName];
                                    }
                                }
                                int itm = Convert.ToInt32(dr["ITM"]);
                                DataRow[] rsItm = dtBody.Select("ITM>" + itm.ToString());
                                for (int j = rsItm.Length - 1; j >= 0; j--)
                                {
                                    rsItm[j]["ITM"] = Convert.ToInt32(rsItm[j]["ITM"]) + 1;
                                }
                                drNew["ITM"] = itm + 1;
                                rJ[0].Table.Rows.Add(drNew);
                                drNew["ZH_OLD_UP"] = row["UP"];
                                if (up_new1 > 0)
                                {
                                    drNew["UP"] = up_new1;
                                }
                                drNew["ZH_OLD_DIS_CNT"] = row["DIS_CNT"];
                                if (dis_new1 > 0)
                                {
                                    drNew["DIS_CNT"] = dis_new1;
                                }
                                drNew["QTY"] = row["QTY_NEW1"];
                                drNew["ZH_ITMS"] = row["ZH_ITMS"].ToString().Replace("," + row["PRE_ITM"], "," + drNew["ITM"]);
                                drNew["DEF_NO"] = row["DEF_NO"];
                                rJ[0]["ZH_ITMS"] = DBNull.Value;
                                rJ[0]["QTY"] = Convert.ToDecimal(rJ[0]["QTY"]) - newQty;
                                // 重算金额
                                if (reCalAmt)
                                {
                                    CommonHelper.RecalcuAmt(drNew,
                                    "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                                   this.amtField, this.amtnNetField, this.taxField,
                                    "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                                    "1", ExcRto, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                                    UFChangeMode.None, "1");
                                    CommonHelper.RecalcuAmt(rJ[0],
                                    "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                                   this.amtField, this.amtnNetField, this.taxField,
                                    "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                                    "1", ExcRto, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                                    UFChangeMode.None, "1");
                                }
                            }
                            else
                            {
                                rJ[0]["ZH_OLD_UP"] = row["UP"];
                                if (up_new1 > 0)
                                {
                                    rJ[0]["UP"] = up_new1;
                                }
                                rJ[0]["ZH_OLD_DIS_CNT"] = row["DIS_CNT"];
                                if (dis_new1 > 0)
                                {
                                    rJ[0]["DIS_CNT"] = dis_new1;
                                }
                                rJ[0]["ZH_ITMS"] = row["ZH_ITMS"];
                                rJ[0]["DEF_NO"] = row["DEF_NO"];
                                // 重算金额
                                if (reCalAmt)
                                {
                                    CommonHelper.RecalcuAmt(rJ[0],
                                    "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                                   this.amtField, this.amtnNetField, this.taxField,
                                    "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                                    "1", ExcRto, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                                    UFChangeMode.None, "1");
                                }
                            }
                        }
                        // Promotion text is copied only for lines that carry a DEF_NO.
                        if (!string.IsNullOrEmpty(row["DEF_NO"].ToString()))
                        {
                            rJ[0]["ACT_DSC"] = row["ACT_DSC"];
                            rJ[0]["ACT_REM"] = row["ACT_DSC"];
                        }

                        // Cost and the no-points flag are set only on the row being priced.
                        // CSTN_SAL is COST times the QTY that was sent, so cost 3.5 and QTY 4 give
                        // 14.
                        if (row["CURRENT"].ToString() == "T")
                        {
                            if (!string.IsNullOrEmpty(row["COST"].ToString()) && !string.IsNullOrEmpty(row["QTY"].ToString()))
                            {
                                rJ[0]["CSTN_SAL"] = Convert.ToDecimal(row["COST"]) * Convert.ToDecimal(row["QTY"]);
                            }
                            // NOJF_ID takes the service value. It is forced to T when POS_DIS_NOJF
                            // is T and the row ends with a non-zero discount, and set to F when it
                            // is still empty.
                            if (dtBody.TableName == "TF_PSS" && dtBody.Columns.Contains("NOJF_ID"))
                            {
                                rJ[0]["NOJF_ID"] = row["NOJF_ID"];
                                if (CompHelper.Information.DRP_Prop["POS_DIS_NOJF"].ToString() == "T")
                                {
                                    if (!string.IsNullOrEmpty(rJ[0]["DIS_CNT"].ToString()) && Convert.ToDecimal(rJ[0]["DIS_CNT"]) != 0)
                                    {
                                        rJ[0]["NOJF_ID"] = "T";
                                    }
                                }
                                if (string.IsNullOrEmpty(rJ[0]["NOJF_ID"].ToString()))
                                {
                                    rJ[0]["NOJF_ID"] = "F";
                                }
                            }
                        }
                    }
                    else
                    {
                        // No bought row has this PRE_ITM, so the result is applied to the current
                        // row itself.
                        if (up.HasValue || dis > 0)
                        {
                            dr["ZH_OLD_UP"] = row["UP"];
                            if (up.HasValue)
                            {
                                dr["UP"] = up;
                            }
                            dr["ZH_OLD_DIS_CNT"] = row["DIS_CNT"];
                            if (dis > 0)
                            {
                                dr["DIS_CNT"] = dis;
                            }
                            dr["ZH_ITMS"] = row["ZH_ITMS"];
                        }
                        else
                        {
                            dr["DIS_CNT"] = row["DIS_CNT"];
                            dr["UP"] = row["UP"];
                            dr["JF_DISCNT"] = row["JF_DISCNT"];
                        }
                        //重算金额
                        if (reCalAmt)
                        {
                            // The last argument is '1' when an offer price or discount was applied
                            // and '2' otherwise.
                            CommonHelper.RecalcuAmt(dr,
                            "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                           this.amtField, this.amtnNetField, this.taxField,
                            "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                             "1", 1, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                            UFChangeMode.None, (up.HasValue || dis > 0) ? "1" : "2");
                        }
                        if (!string.IsNullOrEmpty(row["DEF_NO"].ToString()))
                        {
                            dr["ACT_DSC"] = row["ACT_DSC"];
                            dr["ACT_REM"] = row["ACT_DSC"];
                        }
                        if (row["CURRENT"].ToString() == "T")
                        {
                            if (!string.IsNullOrEmpty(row["COST"].ToString()) && !string.IsNullOrEmpty(row["QTY"].ToString()))
                            {
                                dr["CSTN_SAL"] = Convert.ToDecimal(row["COST"]) * Convert.ToDecimal(row["QTY"]);
                            }
                            if (dtBody.TableName == "TF_PSS" && dtBody.Columns.Contains("NOJF_ID"))
                            {
                                dr["NOJF_ID"] = row["NOJF_ID"];
                                if (CompHelper.Information.DRP_Prop["POS_DIS_NOJF"].ToString() == "T")
                                {
                                    if (!string.IsNullOrEmpty(dr["DIS_CNT"].ToString()) && Convert.ToDecimal(dr["DIS_CNT"]) != 0)
                                    {
                                        dr["NOJF_ID"] = "T";
                                    }
                                }
                                if (string.IsNullOrEmpty(dr["NOJF_ID"].ToString()))
                                {
                                    dr["NOJF_ID"] = "F";
                                }
                            }
                        }

                    }
                }
                // 更新temp表，计算出足够的券的货号
                if (dsRtn.Tables["DZ_DATA"].Select("").Length > 0)
                {
                    // New entries from DZ_DATA are now handed to untied rows, including the
                    // current row when it matches.
                    this.RecalclateMrkAndIdx(dr, dtBody);
                }
            }
            // Listeners are notified after the write-back; the early returns above skip this.
            if (OnAfterGetAct != null)
            {
                OnAfterGetAct();
            }
        }

        /// <summary>
        /// Rebuilds automatic whole-bill gifts, but only when the body already has such rows. Those
        /// rows are deleted and the service is asked again with the bill totals. Free products come
        /// back as new body rows at the end, and other results as new dtDzTemp entries.
        /// </summary>
        public void GetZdAct()
        {
            DataTable dtBody = this.billDataSet.Tables[this.bodyTableName];
            // With no existing automatic gift rows nothing is requested, so this only refreshes
            // gifts that were granted before.
            DataRow[] rs = dtBody.Select("ISNULL(IS_ZD_DZ,'')<>''");
            if (rs.Length > 0)
            {
                foreach (DataRow dr in rs)
                {
                    dr.Delete();
                }
                // Only an empty DZ_DATA is sent; there are no BIL_DATA lines, just totals and DEP.
                PriratecDataSet ds = new PriratecDataSet();
                DataTable dt = new DataTable("DZ_DATA");
                dt.Columns.Add("PRD_NO");
                dt.Columns.Add("PRD_MARK");
                dt.Columns.Add("IDX_NO");
                dt.Columns.Add("MARK_NO");
                dt.Columns.Add("QTY", typeof(decimal));
                dt.Columns.Add("UP", typeof(decimal));
                dt.Columns.Add("DZ_ITMS");
                dt.Columns.Add("GY_DZ_ITMS");
                dt.Columns.Add("DEF_NO");
                dt.Columns.Add("HAS_GY_DZ");
                dt.Columns.Add("ACT_DSC");
                dt.Columns.Add("ACT_REM");
                dt.Columns.Add("IS_ZD_DZ");
                ds.Merge(dt);
                Dictionary<string, object> paramters = new Dictionary<string, object>();
                // GET_UPPOS_ZD marks this as the whole-bill gift request.
                paramters["GET_UPPOS_ZD"] = "T";
                if ((this.ower.PGM == "DRPSO") || (this.ower.PGM == "MTNSO"))
                    paramters["DEP"] = this.billDataSet.Tables[this.headTableName].Rows[0]["PO_DEP"].ToString();
                else if (!string.IsNullOrEmpty(this.billDataSet.Tables[this.headTableName].Rows[0]["DEP"].ToString()))
                {
                    paramters["DEP"] = this.billDataSet.Tables[this.headTableName].Rows[0]["DEP"].ToString();
                }
                else
                {
                    paramters["DEP"] = LoginUserHelper.DEP;
                }
                paramters["DATASET"] = ds;
                // Rows deleted above are only marked deleted, and Select skips them, so old gifts
                // are not counted. The fixed AMT column is summed, not AmtField.
                decimal amtTot = 0;
                decimal qtyTot = 0;
                foreach (DataRow row in dtBody.Select(""))
                {

                    if (!string.IsNullOrEmpty(row["QTY"].ToString()))
                    {
                        qtyTot += Convert.ToDecimal(row["QTY"]);
                    }
                    if (!string.IsNullOrEmpty(row["AMT"].ToString()))
                    {
                        amtTot += Convert.ToDecimal(row["AMT"]);
                    }

                }


                paramters["AMTN_TOT"] = amtTot;
                paramters["QTY_TOT"] = qtyTot;
                PriratecDataSet dsRtn = CDataSetDataManager.GetDataSet(this._objectUrl, paramters);
                foreach (DataRow tempRow in dsRtn.Tables["DZ_DATA"].Select())
                {
                    if (!string.IsNullOrEmpty(tempRow["PRD_NO"].ToString()))
                    {
                        if (string.IsNullOrEmpty(tempRow["UP"].ToString()) || Convert.ToDecimal(tempRow["UP"].ToString()) == 0)
                        {
                            ((CUserControl)ower).BindingContext[this.billDataSet, this.cDataGrid.DataMember].EndCurrentEdit();
                            DataRow drNew = dtBody.NewRow();
                            // ITM becomes the highest current ITM plus 2, at row index highest
                            // plus 1. For example, highest 5 gives ITM 7 at index 6, and an index
                            // past the end appends the row. An empty body gives ITM 1 at index 0.
                            int itm = 0;
                            DataRow[] rowsItms = dtBody.Select("", "ITM DESC");
                            if (rowsItms.Length > 0)
                            {
                                itm = Convert.ToInt32(rowsItms[0]["ITM"]) + 1;
                            }
                            drNew["ITM"] = itm + 1;
                            // Head key columns except ITM are copied. Unlike GetPosPrice, no body
                            // key values come from a current row.
                            foreach (DataColumn dc in dtBody.DataSet.Tables[this.headTableName].PrimaryKey)
                            {
                                if (dc.ColumnName != "ITM")
                                {
                                    drNew[dc.ColumnName] = dtBody.DataSet.Tables[this.headTableName].Rows[0][dc.ColumnName];
                                }
                            }
                            drNew["PRD_NO"] = tempRow["PRD_NO"];
                            drNew["PRD_NO_NO"] = tempRow["PRD_NO"];
                            DataRow prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { tempRow["PRD_NO"].ToString() });
                            if (prdt != null)
                            {
                                drNew["PRD_NAME"] = prdt["NAME"];
                            }
                            drNew["PRD_MARK"] = tempRow["PRD_MARK"];
                            if (!string.IsNullOrEmpty(drNew["PRD_MARK"].ToString()))
                            {
                                PMarkHelper.BreakDownPrd_Mark(drNew);
                            }
                            drNew["QTY"] = tempRow["QTY"];
                            drNew["UP"] = 0;
                            drNew["UNIT"] = "1";
                            drNew["FREE_ID"] = "T";
                            drNew["DZ_ITMS"] = tempRow["DZ_ITMS"];
                            drNew["GY_DZ_ITMS"] = tempRow["GY_DZ_ITMS"];
                            drNew["QTY"] = tempRow["QTY"];
                            DataRow[] drNewC = dtBody.Select();
                            if (drNewC.Length > 0)
                            {
                                drNew["WH"] = drNewC[0]["WH"];
                            }
                            drNew["DEF_NO"] = tempRow["DEF_NO"];
                            drNew["ACT_DSC"] = tempRow["ACT_DSC"];
                            drNew["ACT_REM"] = tempRow["ACT_DSC"];
                            drNew["IS_ZD_DZ"] = tempRow["IS_ZD_DZ"];
                            dtBody.Rows.InsertAt(drNew, itm);

                            CommonHelper.RecalcuAmt(drNew,
                       "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                        this.amtField, this.amtnNetField, this.taxField,
                       "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                       "1", 1, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                        UFChangeMode.None, "1");
                            // Free gift rows skip the dtDzTemp entry below.
                            continue;
                        }
                    }

                    // Priced products and category/mark results become pending entries numbered
                    // MAX(PRE_ITM)+1.
                    int preItm = 1;
                    Object maxItm = dtDzTemp.Compute("MAX(PRE_ITM)", "");
                    if (maxItm != null && maxItm != DBNull.Value)
                    {
                        preItm = Convert.ToInt32(maxItm) + 1;
                    }
                    DataRow drTemp = dtDzTemp.NewRow();
                    drTemp["PRE_ITM"] = preItm;
                    drTemp["PRD_NO"] = tempRow["PRD_NO"];
                    drTemp["PRD_MARK"] = tempRow["PRD_MARK"];
                    drTemp["IDX_NO"] = tempRow["IDX_NO"];
                    drTemp["MARK_NO"] = tempRow["MARK_NO"];
                    drTemp["QTY"] = tempRow["QTY"];
                    drTemp["UP"] = tempRow["UP"];
                    drTemp["DZ_ITMS"] = tempRow["DZ_ITMS"];
                    drTemp["GY_DZ_ITMS"] = tempRow["GY_DZ_ITMS"];
                    drTemp["DEF_NO"] = tempRow["DEF_NO"];
                    drTemp["IS_ZD_DZ"] = tempRow["IS_ZD_DZ"];
                    dtDzTemp.Rows.Add(drTemp);
                }
            }
        }

        /// <summary>
        /// Local promotion engine used when GetPosPrice gets dtTf. It reads BIL_DATA, the card
        /// class, totals and promotion setup, and walks active offers in priority order. Type 1
        /// offers add gift and entry rows to DZ_DATA. Type 2 and whole-bill offers mark BIL_DATA
        /// with UP_NEW, QTY_NEW, DIS_CNT_NEW, ZH_ITMS and DEF_NO. Whole-bill offers run unless an
        /// applied offer has ZD_SW other than T.
        /// </summary>
        public void GetAct(Dictionary<string, object> parameters)
        {
            DataTable dtDz = ((PriratecDataSet)parameters["DATASET"]).Tables["DZ_DATA"];
            DataTable dtBil = ((PriratecDataSet)parameters["DATASET"]).Tables["BIL_DATA"];
            // Needs a CURRENT row; GetPosPrice always adds one.
            DataRow drBil = dtBil.Select("CURRENT='T'")[0];

            string dep = parameters["DEP"].ToString();
            string cardCls = "";
            LocalDataAssistant lda = new DataAssistant().LocalDataAssistant("POSCARD");
            // Without CARD_NO, or with an unknown card, cardCls stays empty. Card-restricted
            // offers then match only an UPPOS_ACT4 row whose CARD_CLS is empty.
            DataRow poscard = parameters.ContainsKey("CARD_NO") ? lda.Find(new object[] { parameters["CARD_NO"] }) : null;
            if (poscard != null)
            {
                cardCls = poscard["CARD_CLS"].ToString();
            }
            decimal amtTot = 0;
            decimal qtyTot = 0;
            // Missing totals count as 0.
            if (parameters.ContainsKey("AMTN_TOT"))
            {
                amtTot = Convert.ToDecimal(parameters["AMTN_TOT"]);
            }
            if (parameters.ContainsKey("QTY_TOT"))
            {
                qtyTot = Convert.ToDecimal(parameters["QTY_TOT"]);
            }

            // For All and UpAndDiscount, GetPosPrice left the current row out of the totals, so it
            // is added here and its AMT replaced. Examples: QTY 2 and UP 10 give 20; DIS_CNT 80
            // gives 2*10*100/80 = 25; DIS_CNT 0 is treated as 100 and leaves 20.
            if (parameters["FLAG"].ToString() != ((int)ECalAction.Act).ToString() &&
                !string.IsNullOrEmpty(drBil["UP"].ToString()) && !string.IsNullOrEmpty(drBil["QTY"].ToString()))
            {
                qtyTot += Convert.ToDecimal(drBil["QTY"]);
                decimal amt = Convert.ToDecimal(drBil["QTY"]) * Convert.ToDecimal(drBil["UP"]);
                if (!string.IsNullOrEmpty(drBil["DIS_CNT"].ToString()))
                {
                    decimal dis = Convert.ToDecimal(drBil["DIS_CNT"]);
                    if (dis == 0)
                    {
                        dis = 100m;
                    }
                    amt = amt * 100 / dis;
                }
                amtTot += amt;
                drBil["AMT"] = amt;
            }

            // Becomes false when an applied offer has ZD_SW other than T, which skips the
            // whole-bill offers at the end.
            bool allFinish = true;

            // 促销设置
            DataSet dsAct = null;
            // CalAct runs pass their fetched setup; otherwise the five tables are read from the
            // local store and merged.
            if (parameters.ContainsKey("ACT_DATA"))
            {
                dsAct = parameters["ACT_DATA"] as DataSet;
            }
            else
            {
                dsAct = new DataAssistant().LocalDataAssistant("UPPOS_ACT").ExecuteDataSet();
                dsAct.Merge(new DataAssistant().LocalDataAssistant("UPPOS_ACT1").ExecuteDataSet());
                dsAct.Merge(new DataAssistant().LocalDataAssistant("UPPOS_ACT2").ExecuteDataSet());
                dsAct.Merge(new DataAssistant().LocalDataAssistant("UPPOS_ACT3").ExecuteDataSet());
                dsAct.Merge(new DataAssistant().LocalDataAssistant("UPPOS_ACT4").ExecuteDataSet());
            }
            if (dsAct != null)
            {
                // Active offers are those already started, ending today or later (END_DD compared
                // with today's date only), with CHK_MAN filled, and for this department or for all
                // departments. dep is inserted into the filter as text.
                string filter = "(START_DD IS NULL OR START_DD<='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                            + "') AND (END_DD IS NULL OR END_DD>='" + DateTime.Now.ToString("yyyy-MM-dd")
                            + "') AND ISNULL(CHK_MAN,'')<>'' AND (ISNULL(DEP,'')='' OR ISNULL(DEP,'')='"
                            + dep + "')";
                // A copy, so the sort columns added below do not change the setup table.
                DataTable dtAct = dsAct.Tables["UPPOS_ACT"].Copy();
                // 促销明细，具体规定 产品和金额或数量要大于等于促销明细表中标定的值就符合赠送规则(下级明细表)
                DataTable dtAct1 = dsAct.Tables["UPPOS_ACT1"];
                // 促销赠品，记录赠品的信息
                DataTable dtAct2 = dsAct.Tables["UPPOS_ACT2"];
                DataTable dtAct3 = dsAct.Tables["UPPOS_ACT3"];
                // 卡类型
                DataTable dtAct4 = dsAct.Tables["UPPOS_ACT4"];
                // Helper sort keys filled from the details. ITM -1 marks offers with a threshold
                // or a single product detail, so they sort before ordinary offers at ITM 1.
                dtAct.Columns.Add("AMTN_SORT", typeof(decimal));
                dtAct.Columns.Add("QTY_SORT", typeof(decimal));
                dtAct.Columns.Add("QTY_LESS_SORT", typeof(decimal));
                dtAct.Columns.Add("PRD_SORT");
                dtAct.Columns.Add("IDX_SORT");
                dtAct.Columns.Add("ITM", typeof(int));
                foreach (DataRow dr in dtAct.Select())
                {
                    int itm = 1;
                    DataRow[] rows = dtAct1.Select("DEF_NO='" + dr["DEF_NO"] + "'");
                    // An offer with exactly one detail that names a product gets ITM -1 and that
                    // product as PRD_SORT.
                    if (rows.Length == 1 && !string.IsNullOrEmpty(rows[0]["PRD_NO"].ToString()))
                    {
                        itm = -1;
                        dr["PRD_SORT"] = rows[0]["PRD_NO"];
                    }
                    dr["ITM"] = itm;
                }

                // Threshold details (total amount, total quantity or minimum quantity) copy their
                // values into the sort keys. Rows.Find looks the offer up by DEF_NO through the
                // table's primary key.
                foreach (DataRow dr in dtAct1.Select("ISNULL(AMTN_TOT,0)>0 OR ISNULL(QTY_LESS,0)>0 OR ISNULL(QTY_TOT,0)>0"))
                {
                    DataRow drFind = dtAct.Rows.Find(dr["DEF_NO"]);
                    if (drFind != null)
                    {
                        drFind["AMTN_SORT"] = dr["AMTN_TOT"];
                        drFind["QTY_SORT"] = dr["QTY_TOT"];
                        drFind["ITM"] = -1;
                        drFind["QTY_LESS_SORT"] = dr["QTY_LESS"];
                        drFind["PRD_SORT"] = dr["PRD_NO"];
                        drFind["IDX_SORT"] = dr["IDX_NO"];
                    }
                }

                // Price-offer details with a total quantity set QTY_SORT, which type 2 offers also
                // use as their combined minimum.
                foreach (DataRow dr in dtAct3.Select("ISNULL(QTY_TOT,0)>0 "))
                {
                    DataRow drFind = dtAct.Rows.Find(dr["DEF_NO"]);
                    if (drFind != null)
                    {
                        drFind["QTY_SORT"] = dr["QTY_TOT"];
                    }
                }
                // Every GY_SW other than T becomes '', so sorting GY_SW DESC puts buy-together
                // offers first.
                foreach (DataRow dr in dtAct.Select(""))
                {
                    if (dr["GY_SW"].ToString() != "T")
                    {
                        dr["GY_SW"] = "";
                    }
                }
                // State shared across offers. hasGyAct stops type 2 offers after a buy-together
                // gift, and hasDz1 limits repeat passes. dzNoPrdNo and hasIdxMrk1 stop later
                // buy-together offers from reusing a whole-bill or category/mark threshold.
                bool hasGyAct = false;
                bool hasDz1 = false;
                bool dzNoPrdNo = false;
                bool hasIdxMrk1 = false;
                // 根据ACT_TYPE的优先级，进行排序
                foreach (DataRow dr in dtAct.Select(filter, "DEP DESC,GY_SW DESC,ITM,"
                    + "PRD_SORT DESC,IDX_SORT DESC,AMTN_SORT DESC,QTY_SORT DESC,QTY_LESS_SORT DESC,START_DD DESC"))
                {
                    // Type 1 offers grant gifts; any other ACT_TYPE is considered only as type 2
                    // below.
                    if (dr["ACT_TYPE"].ToString() == "1")
                    {
                        // Repeats the same offer while unflagged lines remain. Buy-together offers
                        // run once. The first ordinary offer to grant gets at most two grants, and
                        // later ones one, because hasDz1 stays true for the rest of the call.
                        while (true)
                        {
                            // hasDz means a buy-together offer. refDz, its opposite, makes
                            // ordinary offers skip lines already flagged HAS_DZ or already counted
                            // in this pass.
                            bool hasDz = dr["GY_SW"].ToString() == "T";
                            // 需要考虑以买齐的商品为依据赠送的商品
                            bool refDz = false;
                            if (!hasDz)
                            {
                                refDz = true;
                            }
                            // multiple is how many times the gift quantities are granted; -1 means
                            // not yet set.
                            decimal multiple = -1;
                            bool allAmt = true;
                            List<string> lstUp = new List<string>();
                            // A detail with a total quantity or amount switches to threshold mode,
                            // and only the first such detail's values are used.
                            DataRow[] rowMT = dtAct1.Select("DEF_NO='" + dr["DEF_NO"] + "' AND (ISNULL(QTY_TOT,0)>0 OR ISNULL(AMTN_TOT,0)>0)");
                            if (rowMT.Length > 0)
                            {
                                decimal qtyMt = 0;
                                if (!string.IsNullOrEmpty(rowMT[0]["QTY_TOT"].ToString()))
                                {
                                    qtyMt = Convert.ToDecimal(rowMT[0]["QTY_TOT"]);
                                }
                                decimal amtMt = 0;
                                if (!string.IsNullOrEmpty(rowMT[0]["AMTN_TOT"].ToString()))
                                {
                                    amtMt = Convert.ToDecimal(rowMT[0]["AMTN_TOT"]);
                                }

                                decimal qty = 0;
                                decimal amt = 0;
                                bool matchDz1 = true;
                                // A buy-together offer with a whole-bill threshold uses the bill
                                // totals and adds the offer name to every line. Only one such
                                // offer is granted per call, through dzNoPrdNo.
                                if (hasDz && string.IsNullOrEmpty(rowMT[0]["PRD_NO"].ToString()) && string.IsNullOrEmpty(rowMT[0]["IDX_NO"].ToString())
                                     && string.IsNullOrEmpty(rowMT[0]["MARK_NO"].ToString()))
                                {
                                    if (dzNoPrdNo)
                                    {
                                        break;
                                    }
                                    qty = qtyTot;
                                    amt = amtTot;
                                    matchDz1 = false;
                                    DataRow[] rowBills = dtBil.Select("");
                                    if (rowBills.Length > 0)
                                    {
                                        for (int i = 0; i < rowBills.Length; i++)
                                        {
                                            if (!string.IsNullOrEmpty(dr["NAME"].ToString()))
                                            {
                                                rowBills[i]["ACT_DSC"] = rowBills[i]["ACT_DSC"] + dr["NAME"].ToString() + "\r\n\r\n";
                                                rowBills[i]["ACT_REM"] = rowBills[i]["ACT_DSC"];
                                            }
                                        }
                                    }
                                }
                                // Otherwise each detail adds the quantity and amount of matching
                                // lines, by product or by category/mark. A detail with no matching
                                // line fails the offer.
                                if (matchDz1)
                                {
                                    foreach (DataRow row in dtAct1.Select("DEF_NO='" + dr["DEF_NO"] + "'"))
                                    {
                                        if (!string.IsNullOrEmpty(row["PRD_NO"].ToString()))
                                        {
                                            DataRow[] rs = dtBil.Select("ISNULL(PRD_NO,'')='" + row["PRD_NO"] + "'");
                                            if (rs.Length > 0)
                                            {
                                                // 合计折扣计数
                                                for (int i = 0; i < rs.Length; i++)
                                                {
                                                    if (!string.IsNullOrEmpty(dr["NAME"].ToString()))
                                                    {
                                                        rs[i]["ACT_DSC"] = rs[i]["ACT_DSC"] + dr["NAME"].ToString() + "\r\n\r\n";
                                                        rs[i]["ACT_REM"] = rs[i]["ACT_DSC"];
                                                    }
                                                    // A buy-together offer skips lines when a
                                                    // buy-together gift of the same threshold kind,
                                                    // whole-bill or category/mark, was already granted.
                                                    if (hasDz)
                                                    {
                                                        if ((string.IsNullOrEmpty(rowMT[0]["PRD_NO"].ToString()) && string.IsNullOrEmpty(rowMT[0]["IDX_NO"].ToString()) && string.IsNullOrEmpty(rowMT[0]["MARK_NO"].ToString()) && dzNoPrdNo) ||
                                                              (string.IsNullOrEmpty(rowMT[0]["PRD_NO"].ToString()) && (!string.IsNullOrEmpty(rowMT[0]["IDX_NO"].ToString()) || !string.IsNullOrEmpty(rowMT[0]["MARK_NO"].ToString())) && hasIdxMrk1))
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                    // lstUp stops a line from being counted twice when
                                                    // several details match it.
                                                    if (refDz && (rs[i]["HAS_DZ"].ToString() == "T" || lstUp.Contains(rs[i]["PRE_ITM"].ToString())))
                                                    {
                                                        continue;
                                                    }
                                                    lstUp.Add(rs[i]["PRE_ITM"].ToString());
                                                    decimal rowQty = 0;
                                                    decimal.TryParse(rs[i]["QTY"].ToString(), out rowQty);
                                                    decimal rowAmt = 0;
                                                    decimal.TryParse(rs[i]["AMT"].ToString(), out rowAmt);
                                                    qty += rowQty;
                                                    amt += rowAmt;
                                                }
                                            }
                                            else
                                            {
                                                allAmt = false;
                                            }
                                        }
                                        else
                                        {
                                            string filterIM = "1=1";
                                            if (!string.IsNullOrEmpty(row["IDX_NO"].ToString()))
                                            {
                                                filterIM += " AND ISNULL(IDX_NO,'')='" + row["IDX_NO"] + "'";
                                            }
                                            if (!string.IsNullOrEmpty(row["MARK_NO"].ToString()))
                                            {
                                                filterIM += " AND ISNULL(MARK_NO,'')='" + row["MARK_NO"] + "'";
                                            }
                                            DataRow[] rs = dtBil.Select(filterIM);
                                            if (rs.Length > 0)
                                            {
                                                // 合计折扣计数
                                                for (int i = 0; i < rs.Length; i++)
                                                {
                                                    if (!string.IsNullOrEmpty(dr["NAME"].ToString()))
                                                    {
                                                        rs[i]["ACT_DSC"] = rs[i]["ACT_DSC"] + dr["NAME"].ToString() + "\r\n\r\n";
                                                        rs[i]["ACT_REM"] = rs[i]["ACT_DSC"];
                                                    }
                                                    if (refDz && (rs[i]["HAS_DZ"].ToString() == "T" || lstUp.Contains(rs[i]["PRE_ITM"].ToString())))
                                                    {
                                                        continue;
                                                    }
                                                    if (hasDz)
                                                    {
                                                        if ((string.IsNullOrEmpty(rowMT[0]["PRD_NO"].ToString()) && string.IsNullOrEmpty(rowMT[0]["IDX_NO"].ToString()) && string.IsNullOrEmpty(rowMT[0]["MARK_NO"].ToString()) && dzNoPrdNo) ||
                                                              (string.IsNullOrEmpty(rowMT[0]["PRD_NO"].ToString()) && (!string.IsNullOrEmpty(rowMT[0]["IDX_NO"].ToString()) || !string.IsNullOrEmpty(rowMT[0]["MARK_NO"].ToString())) && hasIdxMrk1))
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                    lstUp.Add(rs[i]["PRE_ITM"].ToString());
                                                    decimal rowQty = 0;
                                                    decimal.TryParse(rs[i]["QTY"].ToString(), out rowQty);
                                                    decimal rowAmt = 0;
                                                    decimal.TryParse(rs[i]["AMT"].ToString(), out rowAmt);
                                                    qty += rowQty;
                                                    amt += rowAmt;
                                                }
                                            }
                                            else
                                            {
                                                allAmt = false;
                                            }
                                        }
                                    }
                                }
                                // Example: thresholds QTY_TOT 3 and AMTN_TOT 100 against 7 units
                                // worth 250 pass. With a detail QTY set, the multiple is the
                                // smaller of (int)(7/3)=2 and (int)(250/100)=2; otherwise it is 1.
                                if (allAmt)
                                {
                                    if (qty < qtyMt || amt < amtMt)
                                    {
                                        allAmt = false;
                                    }
                                    else
                                    {
                                        multiple = 1;
                                        if (!string.IsNullOrEmpty(rowMT[0]["QTY"].ToString()) && Convert.ToDecimal(rowMT[0]["QTY"]) > 0)
                                        {
                                            decimal d = -1;
                                            if (qtyMt != 0)
                                            {
                                                d = (int)(qty / qtyMt);
                                            }
                                            if (amtMt != 0)
                                            {
                                                if (d == -1)
                                                {
                                                    d = (int)(amt / amtMt);
                                                }
                                                else if ((int)(amt / amtMt) < d)
                                                {
                                                    d = (int)(amt / amtMt);
                                                }
                                            }
                                            multiple = d;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without a threshold, each detail needs its own QTY and QTY_LESS
                                // units among matching lines. The multiple is the smallest whole
                                // number of QTY sets across details: 5 of A with QTY 2 and 7 of B
                                // with QTY 3 give min(2,2)=2. A detail with QTY 0 only checks
                                // QTY_LESS.
                                foreach (DataRow row in dtAct1.Select("DEF_NO='" + dr["DEF_NO"] + "'"))
                                {
                                    decimal QTY = 0;
                                    decimal.TryParse(row["QTY"].ToString(), out QTY);
                                    decimal QTY_LESS = 0;
                                    decimal.TryParse(row["QTY_LESS"].ToString(), out QTY_LESS);
                                    if (!string.IsNullOrEmpty(row["PRD_NO"].ToString()))
                                    {
                                        DataRow[] rs = dtBil.Select("ISNULL(PRD_NO,'')='" + row["PRD_NO"] + "'");
                                        if (rs.Length > 0)
                                        {
                                            // 合计折扣计数
                                            decimal qtyTemp = 0;
                                            for (int i = 0; i < rs.Length; i++)
                                            {
                                                if (!string.IsNullOrEmpty(dr["NAME"].ToString()))
                                                {
                                                    rs[i]["ACT_DSC"] = rs[i]["ACT_DSC"] + dr["NAME"].ToString() + "\r\n\r\n";
                                                    rs[i]["ACT_REM"] = rs[i]["ACT_DSC"];
                                                }
                                                if (refDz && (rs[i]["HAS_DZ"].ToString() == "T" || lstUp.Contains(rs[i]["PRE_ITM"].ToString())))
                                                {
                                                    continue;
                                                }
                                                lstUp.Add(rs[i]["PRE_ITM"].ToString());
                                                if (!string.IsNullOrEmpty(rs[i]["QTY"].ToString()))
                                                {
                                                    qtyTemp += Convert.ToDecimal(rs[i]["QTY"]);
                                                }
                                            }
                                            // A shortfall fails the offer, but the remaining
                                            // details are still scanned, so their lines still get
                                            // the offer name in ACT_DSC.
                                            if (QTY > qtyTemp || QTY_LESS > qtyTemp)
                                            {
                                                allAmt = false;
                                                continue;
                                            }
                                            if (multiple == -1)
                                            {
                                                if (QTY == 0)
                                                {
                                                    continue;
                                                }
                                                multiple = (int)(qtyTemp / QTY);
                                                continue;
                                            }
                                            if (QTY == 0)
                                            {
                                                continue;
                                            }
                                            if ((int)(qtyTemp / QTY) < multiple)
                                            {
                                                multiple = (int)(qtyTemp / QTY);
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            allAmt = false;
                                        }
                                    }
                                    else
                                    {
                                        string filterIM = "1=1";
                                        if (!string.IsNullOrEmpty(row["IDX_NO"].ToString()))
                                        {
                                            filterIM += " AND ISNULL(IDX_NO,'')='" + row["IDX_NO"] + "'";
                                        }
                                        if (!string.IsNullOrEmpty(row["MARK_NO"].ToString()))
                                        {
                                            filterIM += " AND ISNULL(MARK_NO,'')='" + row["MARK_NO"] + "'";
                                        }
                                        DataRow[] rs = dtBil.Select(filterIM);
                                        if (rs.Length > 0)
                                        {
                                            // 合计IDX折扣计数
                                            decimal qtyTemp = 0;
                                            for (int i = 0; i < rs.Length; i++)
                                            {
                                                if (!string.IsNullOrEmpty(dr["NAME"].ToString()))
                                                {
                                                    rs[i]["ACT_DSC"] = rs[i]["ACT_DSC"] + dr["NAME"].ToString() + "\r\n\r\n";
                                                    rs[i]["ACT_REM"] = rs[i]["ACT_DSC"];
                                                }
                                                if (refDz && (rs[i]["HAS_DZ"].ToString() == "T" || lstUp.Contains(rs[i]["PRE_ITM"].ToString())))
                                                {
                                                    continue;
                                                }
                                                lstUp.Add(rs[i]["PRE_ITM"].ToString());
                                                if (!string.IsNullOrEmpty(rs[i]["QTY"].ToString()))
                                                {
                                                    qtyTemp += Convert.ToDecimal(rs[i]["QTY"]);
                                                }
                                            }
                                            if (QTY > qtyTemp || QTY_LESS > qtyTemp)
                                            {
                                                allAmt = false;
                                                continue;
                                            }
                                            if (QTY == 0)
                                            {
                                                continue;
                                            }
                                            if (multiple == -1)
                                            {
                                                multiple = (int)(qtyTemp / QTY);
                                                continue;
                                            }
                                            if ((int)(qtyTemp / QTY) < multiple)
                                            {
                                                multiple = (int)(qtyTemp / QTY);
                                            }
                                        }
                                        else
                                        {
                                            allAmt = false;
                                        }
                                    }
                                }
                            }
                            // Offers listed in UPPOS_ACT4 apply only when one of their rows has
                            // the customer's card class.
                            if (dtAct4.Select("DEF_NO='" + dr["DEF_NO"] + "'").Length > 0)
                            {
                                if (dtAct4.Select("DEF_NO='" + dr["DEF_NO"] + "' AND CARD_CLS='" + cardCls + "'").Length == 0)
                                {
                                    allAmt = false;
                                }
                            }
                            // A failed offer leaves the while loop, and the next offer in sort
                            // order is tried.
                            if (!allAmt)
                            {
                                break;
                            }
                            // 进行行的增加 ，是赠品的行
                            foreach (DataRow row in dtAct2.Select("DEF_NO='" + dr["DEF_NO"] + "'"))
                            {
                                decimal qty = 0;
                                if (!string.IsNullOrEmpty(row["QTY"].ToString()))
                                {
                                    qty = Convert.ToDecimal(row["QTY"].ToString());
                                }
                                // Each gift detail becomes a DZ_DATA row with its QTY times the
                                // multiple, so gift QTY 1 with multiple 2 gives 2. Buy-together
                                // gifts list the counted lines in GY_DZ_ITMS, and other gifts in
                                // DZ_ITMS.
                                if (hasDz)
                                {
                                    // Lists start with '-1' so membership tests and IN clauses
                                    // still work when nothing was counted.
                                    string dzItms = "-1";
                                    foreach (string itm in lstUp)
                                    {
                                        dzItms += "," + itm;
                                    }
                                    DataRow drNew = dtDz.NewRow();
                                    drNew["PRD_NO"] = row["PRD_NO"];
                                    drNew["PRD_MARK"] = row["PRD_MARK"];
                                    drNew["IDX_NO"] = row["IDX_NO"];
                                    drNew["MARK_NO"] = row["MARK_NO"];
                                    drNew["QTY"] = qty * multiple;
                                    drNew["UP"] = row["UP"];
                                    drNew["DZ_ITMS"] = "-1";
                                    drNew["GY_DZ_ITMS"] = dzItms;
                                    drNew["DEF_NO"] = dr["DEF_NO"];
                                    drNew["HAS_GY_DZ"] = dr["GY_SW"];
                                    drNew["ACT_DSC"] = dr["NAME"];
                                    drNew["ACT_REM"] = dr["NAME"];
                                    drNew["DOUBLE"] = multiple;
                                    // A whole-bill threshold marks the gift IS_ZD_DZ, which
                                    // GetPosPrice and GetZdAct delete and rebuild as automatic
                                    // gifts.
                                    if (string.IsNullOrEmpty(rowMT[0]["PRD_NO"].ToString()) && string.IsNullOrEmpty(rowMT[0]["IDX_NO"].ToString()) && string.IsNullOrEmpty(rowMT[0]["MARK_NO"].ToString()))
                                    {
                                        drNew["IS_ZD_DZ"] = "T";
                                    }
                                    dtDz.Rows.Add(drNew);
                                    // Records which kind of buy-together threshold was used, so
                                    // later offers of the same kind are blocked.
                                    if (hasDz)
                                    {
                                        if (string.IsNullOrEmpty(rowMT[0]["PRD_NO"].ToString()) && string.IsNullOrEmpty(rowMT[0]["IDX_NO"].ToString()) && string.IsNullOrEmpty(rowMT[0]["MARK_NO"].ToString()))
                                        {
                                            dzNoPrdNo = true;
                                        }
                                        if (string.IsNullOrEmpty(rowMT[0]["PRD_NO"].ToString()) && (!string.IsNullOrEmpty(rowMT[0]["IDX_NO"].ToString()) || !string.IsNullOrEmpty(rowMT[0]["MARK_NO"].ToString())))
                                        {
                                            hasIdxMrk1 = true;
                                        }
                                    }
                                }
                                else
                                {
                                    string dzItms = "-1";
                                    foreach (string itm in lstUp)
                                    {
                                        dzItms += "," + itm;
                                    }
                                    DataRow drNew = dtDz.NewRow();
                                    drNew["PRD_NO"] = row["PRD_NO"];
                                    drNew["PRD_MARK"] = row["PRD_MARK"];
                                    drNew["IDX_NO"] = row["IDX_NO"];
                                    drNew["MARK_NO"] = row["MARK_NO"];
                                    drNew["QTY"] = qty * multiple;
                                    drNew["UP"] = row["UP"];
                                    drNew["DZ_ITMS"] = dzItms;
                                    drNew["GY_DZ_ITMS"] = "-1";
                                    drNew["DEF_NO"] = dr["DEF_NO"];
                                    drNew["HAS_GY_DZ"] = dr["GY_SW"];
                                    drNew["ACT_DSC"] = dr["NAME"];
                                    drNew["ACT_REM"] = dr["NAME"];
                                    drNew["DOUBLE"] = multiple;
                                    dtDz.Rows.Add(drNew);
                                    // Counted lines are flagged HAS_DZ in BIL_DATA, so a repeat
                                    // pass of this offer counts only other lines.
                                    foreach (DataRow billRow in dtBil.Select("PRE_ITM IN (" + dzItms + ")"))
                                    {
                                        billRow["HAS_DZ"] = "T";
                                    }
                                }
                            }
                            // An offer whose ZD_SW is not T blocks whole-bill offers for the rest
                            // of the call.
                            if (dr["ZD_SW"].ToString() != "T")
                            {
                                allFinish = false;
                            }
                            // A buy-together grant ends this offer and turns off type 2 offers.
                            if (hasDz)
                            {
                                hasGyAct = true;
                                break;
                            }
                            // Stops when every line is flagged or the one allowed repeat was
                            // already used.
                            if (dtBil.Select("ISNULL(HAS_DZ,'')=''").Length == 0 || hasDz1)
                            {
                                break;
                            }
                            hasDz1 = true;
                        }
                    }
                    else
                    {
                        // Type 2 price offers are skipped once a buy-together gift was granted.
                        // The first one that qualifies is applied and ends the scan of all offers.
                        if (!hasGyAct && dr["ACT_TYPE"].ToString() == "2")
                        {
                            bool noEnough = true;
                            // upNew collects the PRE_ITMs already taken by this offer, and NOT IN
                            // keeps a line from matching two details.
                            string upNew = "-1";
                            int multiple = -1;
                            decimal qtyAut = 0;
                            decimal qtySort = 0;
                            // QTY_SORT is the combined minimum quantity set from UPPOS_ACT3; 0
                            // means each detail is checked on its own.
                            decimal.TryParse(dr["QTY_SORT"].ToString(), out qtySort);
                            foreach (DataRow row in dtAct3.Select("DEF_NO='" + dr["DEF_NO"] + "'"))
                            {
                                decimal qty = 0;
                                decimal.TryParse(row["QTY"].ToString(), out qty);
                                if (!string.IsNullOrEmpty(row["PRD_NO"].ToString()))
                                {
                                    DataRow[] rs = dtBil.Select("ISNULL(PRD_NO,'')='" + row["PRD_NO"] + "' AND PRE_ITM NOT IN (" + upNew + ")");
                                    if (rs.Length > 0)
                                    {
                                        decimal qtyTemp = 0;
                                        for (int i = 0; i < rs.Length; i++)
                                        {
                                            // Lines already in a combination are passed over.
                                            if (string.IsNullOrEmpty(rs[i]["ZH_ITMS"].ToString()))
                                            {
                                                if (!string.IsNullOrEmpty(rs[i]["QTY"].ToString()))
                                                {
                                                    qtyTemp += Convert.ToDecimal(rs[i]["QTY"]);
                                                    qtyAut += Convert.ToDecimal(rs[i]["QTY"]);
                                                }
                                                upNew += "," + rs[i]["PRE_ITM"];
                                                rs[i]["ACT_DSC"] = dr["NAME"];
                                                rs[i]["ACT_REM"] = dr["NAME"];
                                                decimal up = 0;
                                                decimal.TryParse(row["UP"].ToString(), out up);
                                                rs[i]["UP_NEW"] = up;
                                                // QTY_NEW is set once the running sum exceeds the
                                                // detail QTY. A detail QTY 2 with a line of 3 sets
                                                // QTY_NEW 2, so only 2 units take UP_NEW and
                                                // GetPosPrice splits off the rest.
                                                if (qtyTemp > qty)
                                                {
                                                    rs[i]["QTY_NEW"] = qty;
                                                }
                                                // multiple is the smallest floor(running sum /
                                                // detail QTY) seen; 3 units against QTY 2 give 1.
                                                if (multiple < 0 || multiple > Math.Floor(qtyTemp / qty))
                                                {
                                                    if (qty != 0)
                                                    {
                                                        multiple = (int)Math.Floor(qtyTemp / qty);
                                                    }
                                                }
                                            }
                                        }
                                        // Without a combined minimum (QTY_SORT 0), each detail
                                        // needs its own QTY, and a detail with no line fails. With
                                        // a minimum, only the total qtyAut against QTY_SORT
                                        // decides.
                                        if (qty > qtyTemp && qtySort == 0)
                                        {
                                            noEnough = false;
                                        }
                                    }
                                    else if (qtySort == 0)
                                    {
                                        noEnough = false;
                                    }
                                }
                                else
                                {
                                    string filterIM = "PRE_ITM NOT IN (" + upNew + ")";
                                    if (!string.IsNullOrEmpty(row["IDX_NO"].ToString()))
                                    {
                                        filterIM += " AND ISNULL(IDX_NO,'')='" + row["IDX_NO"] + "'";
                                    }
                                    if (!string.IsNullOrEmpty(row["MARK_NO"].ToString()))
                                    {
                                        filterIM += " AND ISNULL(MARK_NO,'')='" + row["MARK_NO"] + "'";
                                    }
                                    DataRow[] rs = dtBil.Select(filterIM);
                                    if (rs.Length > 0)
                                    {
                                        // 合计IDX折扣计数
                                        decimal qtyTemp = 0;
                                        for (int i = 0; i < rs.Length; i++)
                                        {
                                            if (string.IsNullOrEmpty(rs[i]["ZH_ITMS"].ToString()))
                                            {
                                                if (!string.IsNullOrEmpty(rs[i]["QTY"].ToString()))
                                                {
                                                    qtyTemp += Convert.ToDecimal(rs[i]["QTY"]);
                                                    qtyAut += Convert.ToDecimal(rs[i]["QTY"]);
                                                }
                                                upNew += "," + rs[i]["PRE_ITM"];
                                                rs[i]["ACT_DSC"] = dr["NAME"];
                                                rs[i]["ACT_REM"] = dr["NAME"];
                                                decimal up = 0;
                                                decimal.TryParse(row["UP"].ToString(), out up);
                                                rs[i]["UP_NEW"] = up;
                                                if (qtyTemp > qty)
                                                {
                                                    rs[i]["QTY_NEW"] = qty;
                                                }
                                                if (multiple < 0 || multiple > Math.Floor(qtyTemp / qty))
                                                {
                                                    if (qty != 0)
                                                    {
                                                        multiple = (int)Math.Floor(qtyTemp / qty);
                                                    }
                                                }
                                            }
                                        }
                                        if (qty > qtyTemp && qtySort == 0)
                                        {
                                            noEnough = false;
                                        }
                                    }
                                    else if (qtySort == 0)
                                    {
                                        noEnough = false;
                                    }
                                }
                            }
                            if (dtAct4.Select("DEF_NO='" + dr["DEF_NO"] + "'").Length > 0)
                            {
                                if (dtAct4.Select("DEF_NO='" + dr["DEF_NO"] + "' AND CARD_CLS='" + cardCls + "'").Length == 0)
                                {
                                    noEnough = false;
                                }
                            }
                            // For example, QTY_SORT 5 with 3 matching units fails the offer.
                            if (qtySort > 0 && qtyAut < qtySort)
                            {
                                noEnough = false;
                            }
                            // noEnough stays true while the offer qualifies.
                            if (noEnough)
                            {
                                // Every line given UP_NEW gets the full upNew list as ZH_ITMS and
                                // this DEF_NO, linking them as one combination. QTY_NEW is scaled
                                // by the multiple, so 2 with multiple 1 stays 2.
                                foreach (DataRow billRow in dtBil.Select("UP_NEW IS NOT NULL"))
                                {
                                    billRow["ZH_ITMS"] = upNew;
                                    billRow["DEF_NO"] = dr["DEF_NO"];
                                    if (!string.IsNullOrEmpty(billRow["QTY_NEW"].ToString()))
                                    {
                                        billRow["QTY_NEW"] = Convert.ToDecimal(billRow["QTY_NEW"]) * multiple;
                                    }
                                }
                                if (dr["ZD_SW"].ToString() != "T")
                                {
                                    allFinish = false;
                                }
                                // This break leaves the loop over offers, so no later offer of any
                                // type is evaluated.
                                break;
                            }
                            else
                            {
                                // A failed offer clears its marks on all lines so the next offer
                                // starts clean; ACT_DSC keeps the offer name.
                                foreach (DataRow billRow in dtBil.Rows)
                                {
                                    billRow["QTY_NEW"] = DBNull.Value;
                                    billRow["UP_NEW"] = DBNull.Value;
                                    billRow["ZH_ITMS"] = DBNull.Value;
                                    billRow["DEF_NO"] = DBNull.Value;
                                }
                            }
                        }
                    }
                }
                // Whole-bill offers come from dsActData's UPPOS_ZD table, not from the ACT_DATA
                // argument.
                if (allFinish)
                {
                    // HAS_COUNT marks lines already taken by a whole-bill offer.
                    dtBil.Columns.Add("HAS_COUNT");
                    DataTable dtZd = this.dsActData.Tables["UPPOS_ZD"];
                    // Same active rules as above plus a positive QTY_TOT, which also keeps the
                    // modulo below from dividing by zero.
                    filter = "ISNULL(QTY_TOT,0)>0 AND (START_DD IS NULL OR START_DD<='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                            + "') AND (END_DD IS NULL OR END_DD>='" + DateTime.Now.ToString("yyyy-MM-dd")
                            + "') AND ISNULL(CHK_MAN,'')<>'' AND (ISNULL(DEP,'')='' OR ISNULL(DEP,'')='"
                           + dep + "')";
                    // 对整单促销进行排序

                    foreach (DataRow dr in dtZd.Select(filter, "DEP DESC,AMTN_TOT DESC,QTY_TOT DESC"))
                    {
                        decimal qty = 0;
                        decimal up = 0;
                        decimal dis = 0;
                        decimal.TryParse(dr["QTY_TOT"].ToString(), out qty);
                        decimal.TryParse(dr["UP"].ToString(), out up);
                        decimal.TryParse(dr["DIS_CNT"].ToString(), out dis);
                        string upNew = "-1";
                        // Lines match by product (and mark, if set) or by category/mark; lines
                        // already counted are excluded.
                        string filterZd = "ISNULL(HAS_COUNT,'')<>'T'";
                        if (!string.IsNullOrEmpty(dr["PRD_NO"].ToString()))
                        {
                            filterZd += " AND ISNULL(PRD_NO,'')='" + dr["PRD_NO"] + "'";
                            if (!string.IsNullOrEmpty(dr["PRD_MARK"].ToString()))
                            {
                                filterZd += " AND ISNULL(PRD_MARK,'')='" + dr["PRD_MARK"] + "'";
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(dr["IDX_NO"].ToString()))
                            {
                                filterZd += " AND ISNULL(IDX_NO,'')='" + dr["IDX_NO"] + "'";
                            }
                            if (!string.IsNullOrEmpty(dr["MARK_NO"].ToString()))
                            {
                                filterZd += " AND ISNULL(MARK_NO,'')='" + dr["MARK_NO"] + "'";
                            }
                        }
                        decimal QTY_AUT = 0;
                        foreach (DataRow row in dtBil.Select(filterZd))
                        {
                            if (!string.IsNullOrEmpty(dr["NAME"].ToString()))
                            {
                                // Here the name is appended after a blank line, unlike type 1
                                // offers, which append it followed by one.
                                row["ACT_DSC"] = row["ACT_DSC"] + "\r\n\r\n" + dr["NAME"].ToString();
                                row["ACT_REM"] = row["ACT_DSC"];
                            }
                            if (!string.IsNullOrEmpty(row["QTY"].ToString()))
                            {
                                QTY_AUT += Convert.ToDecimal(row["QTY"]);
                            }
                        }
                        // Only whole sets count: 7 units with QTY_TOT 3 keep 6.
                        if (QTY_AUT >= qty)
                        {
                            QTY_AUT = QTY_AUT - (QTY_AUT % qty);
                            // With SPLIT_ID T the set total is used up line by line. Lines of 4
                            // and 3 against 6 take the first line whole; the second gets QTY_NEW 2
                            // and the loop then stops. Without SPLIT_ID, QTY_AUT is never reduced,
                            // so every matching line takes the offer.
                            foreach (DataRow row in dtBil.Select(filterZd))
                            {
                                if (QTY_AUT <= 0)
                                {
                                    break;
                                }
                                upNew = upNew + "," + row["PRE_ITM"];
                                decimal splitQty = 0;
                                // SPLIT_ID = T 时需要拆分行，这次取零头
                                if (dr["SPLIT_ID"].ToString() == "T" && !string.IsNullOrEmpty(row["QTY"].ToString()))
                                {
                                    decimal rowQty = Convert.ToDecimal(row["QTY"]);
                                    if (QTY_AUT >= rowQty)
                                    {
                                        QTY_AUT -= rowQty;
                                    }
                                    else
                                    {
                                        splitQty = QTY_AUT;
                                        QTY_AUT = 0;
                                    }
                                }
                                // 价格和折扣有一个不为0
                                if (up != 0)
                                {
                                    row["UP_NEW"] = up;
                                }
                                if (dis != 0)
                                {
                                    row["DIS_CNT_NEW"] = dis;
                                }
                                // A line taken whole keeps QTY_NEW empty, so GetPosPrice applies
                                // the offer to all its units.
                                if (splitQty != 0)
                                {
                                    row["QTY_NEW"] = splitQty;
                                }
                                row["HAS_COUNT"] = "T";
                            }
                            // Lines whose DEF_NO equals this offer's DEF_NO get the list of lines
                            // just priced as their ZH_ITMS.
                            foreach (DataRow row in dtBil.Select("ISNULL(DEF_NO,'')='" + dr["DEF_NO"] + "'"))
                            {
                                row["ZH_ITMS"] = upNew;
                            }
                            // Stops as soon as every line has been counted.
                            if (dtBil.Select("ISNULL(HAS_COUNT,'')<>'T'").Length == 0)
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }
        #region POS方法
        /// <summary>
        /// 计算POS商品的促销信息
        /// </summary>
        public void CalAct()
        {
            // 清空temp数据

            CGuageForm frmGauge = new CGuageForm("正在获取促销信息...");
            // Works on a copy of the bill, so the live body changes only after the gift dialog is
            // confirmed. The progress form is disposed in finally, even when a step throws.
            try
            {
            // Pending entries from earlier runs are discarded, so every line is evaluated from
            // scratch.
            if (dtDzTemp != null)
            {
                dtDzTemp.Clear();
            }
            // The progress maximum is the count of current body rows, although only rows passing
            // the filter below advance it.
            frmGauge.Maximum = this.billDataSet.Tables[this.bodyTableName].Select().Length;
            frmGauge.Show();
            Application.DoEvents();
            // 获取POS促销的数据
            Dictionary<string, object> param = new Dictionary<string, object>();
            // Fetches promotion setup into dsActData, which GetAct reads through ACT_DATA and
            // UPPOS_ZD.
            param["GET_ACT_DATA"] = "T";
            if ((this.ower.PGM == "DRPSO") || (this.ower.PGM == "MTNSO"))
                param["DEP"] = this.billDataSet.Tables[this.headTableName].Rows[0]["PO_DEP"].ToString();
            else if (!string.IsNullOrEmpty(this.billDataSet.Tables[this.headTableName].Rows[0]["DEP"].ToString()))
            {
                param["DEP"] = this.billDataSet.Tables[this.headTableName].Rows[0]["DEP"].ToString();
            }
            else
            {
                param["DEP"] = LoginUserHelper.DEP;
            }

            this.dsActData = CDataSetDataManager.GetDataSet(_objectUrl, param);

            frmGauge.Title = "正在计算...";
            Application.DoEvents();
            // 在单据数据的副本上计算促销，确认后再写回
            PriratecDataSet allDataSet = this.billDataSet.Copy();
            // Every row of the copy is marked deleted. Select skips them, so rebuilt rows are
            // numbered from ITM 1 and old gifts take no part.
            DataTable dt = allDataSet.Tables[this.bodyTableName];
            DataRow[] delRows = dt.Select();
            foreach (DataRow x in delRows)
            {
                x.Delete();
            }

            // Promotion links are not copied, so each rebuilt line starts untied; ITM is assigned
            // fresh.
            List<string> strKeys = new List<string>();
            strKeys.Add("ITM");
            strKeys.Add("GY_DZ_ITMS");
            strKeys.Add("DZ_ITMS");
            strKeys.Add("ACT_DSC");
            strKeys.Add("ACT_REM");
            strKeys.Add("HAS_DZ");
            strKeys.Add("DEF_NO");
            strKeys.Add("HAS_GY_DZ");
            // Promotion gifts (free with a DEF_NO) are left out; free rows without a DEF_NO are
            // kept.
            foreach (DataRow drBody in this.billDataSet.Tables[this.bodyTableName].Select("ISNULL(FREE_ID,'F')<>'T' OR (ISNULL(FREE_ID,'F')='T' AND ISNULL(DEF_NO,'')='')"))
            {
                // ITM continues from the highest current ITM in the copy, counting gift rows
                // already added by earlier lines.
                int itm = 1;
                DataRow[] rowsItms = dt.Select("", "ITM DESC");
                if (rowsItms.Length > 0)
                {
                    itm = Convert.ToInt32(rowsItms[0]["ITM"]) + 1;
                }
                DataRow drNew = dt.NewRow();
                foreach (DataColumn dc in drBody.Table.Columns)
                {
                    if (dc.ColumnName == "ITM")
                    {
                        drNew["ITM"] = itm;
                        continue;
                    }
                    if (strKeys.Contains(dc.ColumnName))
                    {
                        continue;
                    }
                    drNew[dc.ColumnName] = drBody[dc.ColumnName];
                }
                dt.Rows.Add(drNew);
                frmGauge.Value += 1;
                Application.DoEvents();
                // Each line is priced as Act with dt as dtTf, so GetAct runs locally and gifts and
                // entries build up as the copy grows line by line.
                GetPosPrice(drNew, ECalAction.Act, dt);
                System.Threading.Thread.Sleep(100);
            }
            // Totals over the copy's non-free lines use the AMT column and feed the whole-bill
            // threshold check below.
            decimal qtyTemp = 0;
            decimal amtTemp = 0;

            // This reduced BIL_DATA is used only for the buy-together check below and is not sent
            // anywhere.
            DataTable dtBil = new DataTable("BIL_DATA");
            dtBil.Columns.Add("PRE_ITM", typeof(int));
            dtBil.Columns.Add("PRD_NO");
            dtBil.Columns.Add("PRD_MARK");
            dtBil.Columns.Add("IDX_NO");
            dtBil.Columns.Add("MARK_NO");
            dtBil.Columns.Add("QTY", typeof(decimal));
            dtBil.Columns.Add("AMT", typeof(decimal));
            dtBil.Columns.Add("CURRENT");
            dtBil.Columns.Add("UP", typeof(decimal));
            dtBil.Columns.Add("DIS_CNT", typeof(decimal));
            dtBil.Columns.Add("UP_NEW", typeof(decimal));
            dtBil.Columns.Add("ACT_DSC");
            dtBil.Columns.Add("ACT_REM");
            dtBil.Columns.Add("ZH_ITMS");
            dtBil.Columns.Add("HAS_DZ");
            dtBil.Columns.Add("COST", typeof(decimal));
            dtBil.Columns.Add("WH");
            foreach (DataRow row in dt.Select("ISNULL(FREE_ID,'F') <>'T'"))
            {
                if (!string.IsNullOrEmpty(row["QTY"].ToString()))
                {
                    qtyTemp += Convert.ToDecimal(row["QTY"]);
                }

                if (!string.IsNullOrEmpty(row["AMT"].ToString()))
                {
                    amtTemp += Convert.ToDecimal(row["AMT"]);
                }
                DataRow dr = dtBil.NewRow();
                dr["PRE_ITM"] = row["PRE_ITM"];
                dr["PRD_NO"] = row["PRD_NO"];
                dr["PRD_MARK"] = row["PRD_MARK"];
                DataRow prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { row["PRD_NO"] });
                if (prdt != null)
                {
                    dr["IDX_NO"] = prdt["IDX1"];
                    dr["MARK_NO"] = prdt["MRK"];
                }
                dr["QTY"] = row["QTY"];
                dr["AMT"] = row["AMT"];
                dr["UP"] = row["UP"];
                dr["DIS_CNT"] = row["DIS_CNT"];
                dr["HAS_DZ"] = row["HAS_DZ"];
                dr["WH"] = row["WH"];
                dtBil.Rows.Add(dr);
            }

            DataTable dtAct = this.dsActData.Tables["UPPOS_ACT"];
            DataTable dtAct1 = this.dsActData.Tables["UPPOS_ACT1"];
            DataTable dtAct2 = this.dsActData.Tables["UPPOS_ACT2"];
            // Buy-together offers in SYS_DATE order. An offer already applied in the copy, meaning
            // a row carries its DEF_NO, is skipped.
            foreach (DataRow dr in dtAct.Select("ISNULL(GY_SW,'')='T'", "SYS_DATE"))
            {
                if (dt.Select("DEF_NO='" + dr["DEF_NO"] + "'").Length > 0)
                {
                    continue;
                }


                // 检查买齐商品是否全部达到
                decimal multiple = -1;
                bool allAmt = true;
                List<string> lstUp = new List<string>();
                // Threshold mode as in GetAct: a threshold with no product, category or mark uses
                // the totals above; otherwise matching lines are summed.
                DataRow[] rowMT = dtAct1.Select("DEF_NO='" + dr["DEF_NO"] + "' AND (ISNULL(QTY_TOT,0)>0 OR ISNULL(AMTN_TOT,0)>0)");
                if (rowMT.Length > 0)
                {
                    decimal qtyMt = 0;
                    if (!string.IsNullOrEmpty(rowMT[0]["QTY_TOT"].ToString()))
                    {
                        qtyMt = Convert.ToDecimal(rowMT[0]["QTY_TOT"]);
                    }
                    decimal amtMt = 0;
                    if (!string.IsNullOrEmpty(rowMT[0]["AMTN_TOT"].ToString()))
                    {
                        amtMt = Convert.ToDecimal(rowMT[0]["AMTN_TOT"]);
                    }
                    decimal qty = 0;
                    decimal amt = 0;
                    if (string.IsNullOrEmpty(rowMT[0]["PRD_NO"].ToString()) && string.IsNullOrEmpty(rowMT[0]["IDX_NO"].ToString())
                        && string.IsNullOrEmpty(rowMT[0]["MARK_NO"].ToString()))
                    {
                        qty = qtyTemp;
                        amt = amtTemp;
                    }
                    else
                    {
                        foreach (DataRow row in dtAct1.Select("DEF_NO='" + dr["DEF_NO"] + "'"))
                        {
                            if (!string.IsNullOrEmpty(row["PRD_NO"].ToString()))
                            {
                                DataRow[] rs = dtBil.Select("ISNULL(PRD_NO,'')='" + row["PRD_NO"] + "'");
                                for (int i = 0; i < rs.Length; i++)
                                {
                                    if (lstUp.Contains(rs[i]["PRE_ITM"].ToString()))
                                    {
                                        continue;
                                    }
                                    decimal rowQty = 0;
                                    decimal.TryParse(rs[i]["QTY"].ToString(), out rowQty);
                                    decimal rowAmt = 0;
                                    decimal.TryParse(rs[i]["AMT"].ToString(), out rowAmt);
                                    qty += rowQty;
                                    amt += rowAmt;
                                }
                            }
                            else
                            {
                                string filterIM = "1=1";
                                if (!string.IsNullOrEmpty(row["IDX_NO"].ToString()))
                                {
                                    filterIM += " AND ISNULL(IDX_NO,'')='" + row["IDX_NO"] + "'";
                                }
                                if (!string.IsNullOrEmpty(row["MARK_NO"].ToString()))
                                {
                                    filterIM += " AND ISNULL(MARK_NO,'')='" + row["MARK_NO"] + "'";
                                }
                                DataRow[] rs = dtBil.Select(filterIM);
                                for (int i = 0; i < rs.Length; i++)
                                {
                                    if (lstUp.Contains(rs[i]["PRE_ITM"].ToString()))
                                    {
                                        continue;
                                    }
                                    decimal rowQty = 0;
                                    decimal.TryParse(rs[i]["QTY"].ToString(), out rowQty);
                                    decimal rowAmt = 0;
                                    decimal.TryParse(rs[i]["AMT"].ToString(), out rowAmt);
                                    qty += rowQty;
                                    amt += rowAmt;
                                }
                            }
                        }
                    }
                    // An offer below its threshold is skipped.
                    if (qty < qtyMt || amt < amtMt)
                    {
                        continue;
                    }

                    // With a detail QTY set, 7 units against QTY_TOT 3 give multiple 2; otherwise
                    // the multiple is 1.
                    multiple = 1;
                    if (!string.IsNullOrEmpty(rowMT[0]["QTY"].ToString()) && Convert.ToDecimal(rowMT[0]["QTY"]) > 0)
                    {
                        decimal d = -1;
                        if (qtyMt != 0)
                        {
                            d = (int)(qty / qtyMt);
                        }
                        if (amtMt != 0)
                        {
                            if (d == -1)
                            {
                                d = (int)(amt / amtMt);
                            }
                            else if ((int)(amt / amtMt) < d)
                            {
                                d = (int)(amt / amtMt);
                            }
                        }
                        multiple = d;
                    }
                }
                else
                {
                    // Without a threshold, a detail with no matching line stops the scan at once,
                    // unlike GetAct, which keeps scanning.
                    foreach (DataRow row in dtAct1.Select("DEF_NO='" + dr["DEF_NO"] + "'"))
                    {
                        decimal QTY = 0;
                        decimal.TryParse(row["QTY"].ToString(), out QTY);
                        decimal QTY_LESS = 0;
                        decimal.TryParse(row["QTY_LESS"].ToString(), out QTY_LESS);
                        if (!string.IsNullOrEmpty(row["PRD_NO"].ToString()))
                        {
                            DataRow[] rs = dtBil.Select("ISNULL(PRD_NO,'')='" + row["PRD_NO"] + "'");
                            if (rs.Length > 0)
                            {
                                // 合计折扣计数
                                decimal prdQty = 0;
                                for (int i = 0; i < rs.Length; i++)
                                {
                                    if (lstUp.Contains(rs[i]["PRE_ITM"].ToString()))
                                    {
                                        continue;
                                    }
                                    lstUp.Add(rs[i]["PRE_ITM"].ToString());
                                    if (!string.IsNullOrEmpty(rs[i]["QTY"].ToString()))
                                    {
                                        prdQty += Convert.ToDecimal(rs[i]["QTY"]);
                                    }
                                }
                                if (QTY > prdQty || QTY_LESS > prdQty)
                                {
                                    allAmt = false;
                                    continue;
                                }
                                if (multiple == -1)
                                {
                                    if (QTY == 0)
                                    {
                                        continue;
                                    }
                                    multiple = (int)(prdQty / QTY);
                                    continue;
                                }
                                if (QTY == 0)
                                {
                                    continue;
                                }
                                if ((int)(prdQty / QTY) < multiple)
                                {
                                    multiple = (int)(prdQty / QTY);
                                    continue;
                                }
                            }
                            else
                            {
                                allAmt = false;
                                break;

                            }
                        }
                        else
                        {
                            string filterIM = "1=1";
                            if (!string.IsNullOrEmpty(row["IDX_NO"].ToString()))
                            {
                                filterIM += " AND ISNULL(IDX_NO,'')='" + row["IDX_NO"] + "'";
                            }
                            if (!string.IsNullOrEmpty(row["MARK_NO"].ToString()))
                            {
                                filterIM += " AND ISNULL(MARK_NO,'')='" + row["MARK_NO"] + "'";
                            }
                            DataRow[] rs = dtBil.Select(filterIM);
                            if (rs.Length > 0)
                            {
                                // 合计IDX折扣计数
                                decimal prdQty = 0;
                                for (int i = 0; i < rs.Length; i++)
                                {
                                    if (lstUp.Contains(rs[i]["PRE_ITM"].ToString()))
                                    {
                                        continue;
                                    }
                                    lstUp.Add(rs[i]["PRE_ITM"].ToString());
                                    if (!string.IsNullOrEmpty(rs[i]["QTY"].ToString()))
                                    {
                                        prdQty += Convert.ToDecimal(rs[i]["QTY"]);
                                    }
                                }
                                if (QTY > prdQty || QTY_LESS > prdQty)
                                {
                                    allAmt = false;
                                    continue;
                                }
                                if (QTY == 0)
                                {
                                    continue;
                                }
                                if (multiple == -1)
                                {
                                    multiple = (int)(prdQty / QTY);
                                    continue;
                                }
                                if ((int)(prdQty / QTY) < multiple)
                                {
                                    multiple = (int)(prdQty / QTY);
                                }
                            }
                            else
                            {
                                allAmt = false;
                                break;

                            }
                        }
                    }
                }
                // Only free gifts (UP empty or 0) are added, multiplied by the multiple and marked
                // IS_SELECT F.
                if (allAmt)
                {
                    // 进行赠品行的增加
                    foreach (DataRow row in dtAct2.Select("DEF_NO='" + dr["DEF_NO"] + "' AND ISNULL(UP,0)=0"))
                    {
                        DataRow drNew = dt.NewRow();
                        int itm = 0;
                        DataRow[] rowsItms = dt.Select("", "ITM DESC");
                        if (rowsItms.Length > 0)
                        {
                            itm = Convert.ToInt32(rowsItms[0]["ITM"]) + 1;
                        }
                        // ITM is the highest plus 2, inserted at index highest plus 1, as in
                        // GetZdAct; an index past the end appends.
                        drNew["ITM"] = itm + 1;
                        foreach (DataColumn dc in this.billDataSet.Tables[this.headTableName].PrimaryKey)
                        {
                            if (dc.ColumnName != "ITM")
                            {
                                drNew[dc.ColumnName] = this.billDataSet.Tables[this.headTableName].Rows[0][dc.ColumnName];
                            }
                        }
                        drNew["PRD_NO"] = row["PRD_NO"];
                        drNew["PRD_NO_NO"] = row["PRD_NO"];
                        DataRow prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { row["PRD_NO"].ToString() });
                        if (prdt != null)
                        {
                            drNew["PRD_NAME"] = prdt["NAME"];
                        }
                        drNew["PRD_MARK"] = row["PRD_MARK"];
                        if (!string.IsNullOrEmpty(drNew["PRD_MARK"].ToString()))
                        {
                            PMarkHelper.BreakDownPrd_Mark(drNew);
                        }
                        decimal qty = 0;
                        if (!string.IsNullOrEmpty(row["QTY"].ToString()))
                        {
                            qty = Convert.ToDecimal(row["QTY"].ToString());
                        }
                        drNew["QTY"] = qty * multiple;
                        drNew["DOUBLE"] = multiple;
                        drNew["UP"] = 0;
                        drNew["UNIT"] = "1";
                        drNew["FREE_ID"] = "T";
                        DataRow[] bodyRows = dt.Select();
                        if (bodyRows.Length > 0)
                        {
                            drNew["WH"] = bodyRows[0]["WH"];
                        }
                        drNew["DEF_NO"] = row["DEF_NO"];
                        drNew["ACT_DSC"] = dr["NAME"];
                        drNew["ACT_REM"] = dr["NAME"];
                        drNew["IS_SELECT"] = "F";
                        dt.Rows.InsertAt(drNew, itm);
                        CommonHelper.RecalcuAmt(drNew,
                   "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                    this.amtField, this.amtnNetField, this.taxField,
                   "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                   "1", 1, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                    UFChangeMode.None, "1");
                    }
                }
            }
            // The progress form closes before the modal dialog; finally still disposes it.
            frmGauge.Close();
            // 选择赠品，并写回单据
            using (POSActDZList1 frmDz = new POSActDZList1(this.dsActData.Tables["UPPOS_ACT"], dt, dtDzTemp.Copy()))
            {
                // Cancel leaves the bill body untouched, though dtDzTemp keeps the entries built
                // during the run.
                if (frmDz.ShowDialog() == DialogResult.OK)
                {
                    List<DataRow> lstDel = new List<DataRow>();
                    // Promotion gifts whose ITM the user did not select are removed. First
                    // HAS_DZ/HAS_GY_DZ are cleared on the lines they listed, while the gift row is
                    // still readable.
                    foreach (DataRow row in dt.Select("ISNULL(FREE_ID,'')='T'  AND ISNULL(DEF_NO,'')<>''"))
                    {
                        int itm = Convert.ToInt32(row["ITM"]);
                        if (!frmDz.ListSelectItem.Contains(itm))
                        {
                            if (!string.IsNullOrEmpty(row["DZ_ITMS"].ToString()))
                            {
                                foreach (DataRow drPrd in dt.Select("PRE_ITM IN (" + row["DZ_ITMS"].ToString() + ")"))
                                {
                                    drPrd["HAS_DZ"] = "";
                                }
                            }
                            if (!string.IsNullOrEmpty(row["GY_DZ_ITMS"].ToString()))
                            {
                                foreach (DataRow drPrd in dt.Select("PRE_ITM IN (" + row["GY_DZ_ITMS"].ToString() + ")"))
                                {
                                    drPrd["HAS_GY_DZ"] = "";
                                }
                            }
                            lstDel.Add(row);
                        }
                    }
                    // For DRPSA bills the TF_PSS_BAR rows are copied and cleared here, then merged
                    // back after the body is replaced.
                    DataTable dtBar = null;
                    if (ower.PGM == "DRPSA")
                    {
                        dtBar = this.billDataSet.Tables["TF_PSS_BAR"].Copy();
                        this.billDataSet.Tables["TF_PSS_BAR"].Clear();
                    }
                    foreach (DataRow row in lstDel)
                    {
                        row.Delete();
                    }
                    // Each selected pending entry (PRE_ITM to quantity) becomes a body line at the
                    // entry's price. The entry's QTY drops by that amount but not below 0, so 3
                    // minus 5 gives 0.
                    foreach (KeyValuePair<int, int> kv in frmDz.ListSelectItemTemp)
                    {
                        int preItm = kv.Key;
                        int selQty = kv.Value;
                        DataRow[] rsTemp = dtDzTemp.Select("PRE_ITM=" + preItm);
                        if (rsTemp.Length > 0)
                        {
                            decimal qtyLeft = 0;
                            decimal.TryParse(rsTemp[0]["QTY"].ToString(), out qtyLeft);
                            qtyLeft -= selQty;
                            rsTemp[0]["QTY"] = qtyLeft > 0 ? qtyLeft : 0;
                        }
                        // ITM and insert position follow the same highest-plus-2 and
                        // highest-plus-1 rule as the gift rows above.
                        DataRow drNew = dt.NewRow();
                        int itm = 0;
                        DataRow[] rowsItms = dt.Select("", "ITM DESC");
                        if (rowsItms.Length > 0)
                        {
                            itm = Convert.ToInt32(rowsItms[0]["ITM"]) + 1;
                        }
                        drNew["ITM"] = itm + 1;
                        foreach (DataColumn dc in this.billDataSet.Tables[this.headTableName].PrimaryKey)
                        {
                            if (dc.ColumnName != "ITM")
                            {
                                drNew[dc.ColumnName] = this.billDataSet.Tables[this.headTableName].Rows[0][dc.ColumnName];
                            }
                        }
                        drNew["PRD_NO"] = rsTemp[0]["PRD_NO"];
                        drNew["PRD_NO_NO"] = rsTemp[0]["PRD_NO"];
                        DataRow prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { rsTemp[0]["PRD_NO"].ToString() });
                        if (prdt != null)
                        {
                            drNew["PRD_NAME"] = prdt["NAME"];
                        }
                        drNew["PRD_MARK"] = rsTemp[0]["PRD_MARK"];
                        if (!string.IsNullOrEmpty(drNew["PRD_MARK"].ToString()))
                        {
                            PMarkHelper.BreakDownPrd_Mark(drNew);
                        }
                        drNew["QTY"] = selQty;
                        drNew["UP"] = rsTemp[0]["UP"];
                        drNew["UNIT"] = "1";
                        DataRow[] bodyRows = dt.Select();
                        if (bodyRows.Length > 0)
                        {
                            drNew["WH"] = bodyRows[0]["WH"];
                        }
                        drNew["DEF_NO"] = rsTemp[0]["DEF_NO"];
                        dt.Rows.InsertAt(drNew, itm);
                        CommonHelper.RecalcuAmt(drNew,
                   "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1",
                    this.amtField, this.amtnNetField, this.taxField,
                   "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT",
                   "1", 1, (Convert.ToInt16(this.billDataSet.Tables[this.headTableName].Rows[0]["TAX_ID"]) - 1),
                    UFChangeMode.None, "1");
                    }
                    // The live body is emptied and refilled from the copy, and Merge brings in the
                    // copy's rows with their row states.
                    this.billDataSet.Tables[this.bodyTableName].Clear();
                    this.billDataSet.Merge(dt);
                    if (dtBar != null)
                    {
                        this.billDataSet.Merge(dtBar);
                    }
                    // Resets the grid's increment counter after the rows were replaced.
                    this.cDataGrid.ResetIncrementValue();
                }
            }
            }
            finally
            {
                frmGauge.Dispose();
            }
        }

        /// <summary>
        /// Used when automatic promotions are off. If the bill has no free line yet and the service
        /// reports an applicable promotion, it asks the user and runs CalAct on Yes. Returns false
        /// only when the user declines; otherwise true, including after CalAct.
        /// </summary>
        public bool AlertAct()
        {
            if (CompHelper.Information.DRP_Prop["POS_AUTO_ACT"].ToString() == "F")
            {
                DataTable dtBody = this.billDataSet.Tables[this.bodyTableName];
                // Any free line, gift or not, skips the check.
                DataRow[] rs = dtBody.Select("ISNULL(FREE_ID,'F')='T'");
                if (rs.Length == 0)
                {
                    PriratecDataSet ds = new PriratecDataSet();
                    DataTable dt = new DataTable("BIL_DATA");
                    dt.Columns.Add("PRE_ITM", typeof(int));
                    dt.Columns.Add("PRD_NO");
                    dt.Columns.Add("PRD_MARK");
                    dt.Columns.Add("IDX_NO");
                    dt.Columns.Add("MARK_NO");
                    dt.Columns.Add("QTY", typeof(decimal));
                    dt.Columns.Add("CURRENT");
                    dt.Columns.Add("UP", typeof(decimal));
                    dt.Columns.Add("DIS_CNT", typeof(decimal));
                    dt.Columns.Add("UP_NEW", typeof(decimal));
                    dt.Columns.Add("ACT_DSC");
                    dt.Columns.Add("ACT_REM");
                    dt.Columns.Add("ZH_ITMS");
                    dt.Columns.Add("HAS_DZ");
                    foreach (DataRow drBody in this.billDataSet.Tables[this.bodyTableName].Select(""))
                    {
                        DataRow dr = dt.NewRow();
                        dr["PRE_ITM"] = drBody["PRE_ITM"];
                        dr["PRD_NO"] = drBody["PRD_NO"];
                        dr["PRD_MARK"] = drBody["PRD_MARK"];
                        DataRow prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { drBody["PRD_NO"] });
                        if (prdt != null)
                        {
                            dr["IDX_NO"] = prdt["IDX1"];
                            dr["MARK_NO"] = prdt["MRK"];
                        }
                        dr["QTY"] = drBody["QTY"];
                        dr["UP"] = drBody["UP"];
                        dr["DIS_CNT"] = drBody["DIS_CNT"];
                        dr["HAS_DZ"] = drBody["HAS_DZ"];
                        dt.Rows.Add(dr);
                    }
                    ds.Merge(dt);
                    Dictionary<string, object> paramters = new Dictionary<string, object>();
                    paramters["CHK_ACT"] = "T";
                    // Unlike GetPosPrice, DEP here is always the logged-in user's department.
                    paramters["DEP"] = LoginUserHelper.DEP;
                    paramters["DATASET"] = ds;

                    decimal amtTot = 0;
                    decimal qtyTot = 0;
                    foreach (DataRow row in dtBody.Select(""))
                    {
                        if (!string.IsNullOrEmpty(row["QTY"].ToString()))
                        {
                            qtyTot += Convert.ToDecimal(row["QTY"]);
                        }
                        if (!string.IsNullOrEmpty(row["AMT"].ToString()))
                        {
                            amtTot += Convert.ToDecimal(row["AMT"]);
                        }
                    }
                    paramters["AMTN_TOT"] = amtTot;
                    paramters["QTY_TOT"] = qtyTot;
                    // The CHK_ACT request is answered with a boolean through CBooleanDataManager.
                    bool hasAct = CBooleanDataManager.GetBoolean(this._objectUrl, paramters);
                    if (hasAct)
                    {
                        if (CMessageBox.Show("单据存在促销规则，是否计算赠品", "提示信息", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            CalAct();
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 获取价格折扣的参考信息
        /// </summary>
        /// <param name="prdNo">货号</param>
        /// <param name="prdMark">料号</param>
        /// <returns>ArrayList 价格 折扣</returns>
        public ArrayList GetPrice(string prdNo, string prdMark)
        {
            // These locals shadow the fields of the same name, so the assistant's CardNo and
            // CTypeNo are not used. Values come from head row 0 when that row and the columns
            // exist; otherwise they stay ''.
            string cTypeNo = "";
            string cardNo = "";
            if (this.billDataSet.Tables[this.headTableName].Rows.Count > 0)
            {
                if (this.billDataSet.Tables[this.headTableName].Columns.Contains("CTYPE_NO"))
                {
                    cTypeNo = this.billDataSet.Tables[this.headTableName].Rows[0]["CTYPE_NO"].ToString();
                }
                if (this.billDataSet.Tables[this.headTableName].Columns.Contains("CARD_NO"))
                {
                    cardNo = this.billDataSet.Tables[this.headTableName].Rows[0]["CARD_NO"].ToString();
                }
            }
            Dictionary<string, object> ht = new Dictionary<string, object>();
            ht["CTYPE_NO"] = cTypeNo;
            ht["CARD_NO"] = cardNo;
            ht["PRD_NO"] = prdNo;
            ht["PRD_MARK"] = prdMark;
            ht["DEP"] = LoginUserHelper.DEP;
            // Online, and not running from an executable path containing onlinepos.exe, goes to
            // POSSale.rem; otherwise the local server is used. Callers read index 0 as UP and
            // index 1 as DIS_CNT.
            return CArrayListDataManager.GetArrayList(ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Online && !Application.ExecutablePath.ToLower().Contains("onlinepos.exe") ? "POSSale.rem" : "Priratec.LocalServer.POSSvc,LocalServer", ht);
        }
        #endregion
    }
}
