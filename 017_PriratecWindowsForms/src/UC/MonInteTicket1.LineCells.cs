/*
 * Keeps the amount columns of the current invoice line in cDataGrid1 consistent after the user
 * edits a cell or picks a tax code or product from a lookup, then refreshes the total labels. Each
 * handler reads the bound row through the grid's BindingContext. BilTaxID selects the arithmetic:
 * with 1 or 2 the gross AMT leads and net and tax are split out of it, and with 3 the net AMTN_NET
 * leads and tax is added on top. Results are rounded to two decimals and written back into the
 * row. Most paths end in SetTotal, and the lookup handlers may also commit the data set and copy
 * its first table into Prdt_result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonHelper;
using Priratec.Common.CommonVar;
using Priratec.Design;
using Priratec.Interface;

namespace Priratec.Windows.Forms.UC
{
    public partial class MonInteTicket1 : CMForm, IDesDesign
    {
        #region TAX_ExitCell
        /// <summary>
        /// Runs when the user leaves the TAX cell. Under BilTaxID 1 or 2 the gross AMT stays fixed
        /// and the net absorbs the change. Under 3 the net stays fixed and AMT is rebuilt. Other
        /// BilTaxID values change no cell, but the totals are still refreshed.
        /// </summary>
        private void TAX_ExitCell(object sender, CColumnEventArgs e)
        {
            string enterValue = e.EnterValue.ToString();
            string exitValue = e.ExitValue.ToString();
            // Enter and exit values are compared as text, so "13" against "13.00" counts as a
            // change and runs the recalculation. Identical text returns before the row is touched
            // or the totals refresh.
            if (enterValue == exitValue)
            {
                return;
            }

            // Current of the currency manager for the grid's source and member is the line being
            // edited. The cast requires the grid to be bound to a DataView-backed list.
            DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
            decimal AMT = CommonHelper.Convert2Decimal(drv["AMT"].ToString());
            decimal AMTN_NET = CommonHelper.Convert2Decimal(drv["AMTN_NET"].ToString());
            decimal TAX = CommonHelper.Convert2Decimal(exitValue);
            // All results in this handler are rounded to two decimal places.
            int round_wth_1 = 2;
            switch (BilTaxID)
            {
                case 1:
                case 2:
                    // Example: AMT 113.00 with a new TAX of 13.00 gives AMTN_NET 100.00.
                    AMTN_NET = AMT - TAX;
                    AMTN_NET = decimal.Round(AMTN_NET, round_wth_1);
                    drv["AMTN_NET"] = AMTN_NET;
                    break;
                case 3:
                    // Example: AMTN_NET 100.00 with a new TAX of 13.00 gives AMT 113.00.
                    AMT = AMTN_NET + TAX;
                    AMT = decimal.Round(AMT, round_wth_1);
                    drv["AMT"] = AMT;
                    break;
            }

            // The grid's data source must be a PriratecDataSet here, because its first table is
            // handed to SetTotal.
            PriratecDataSet objds = cDataGrid1.DataSource as PriratecDataSet;
            // SetTotal re-sums every live row in the table, not just the edited one, so the labels
            // reflect the whole document.
            SetTotal(objds.Tables[0]);
        }
        #endregion

        #region AMTN_NET_ExitCell
        /// <summary>
        /// Runs when the user leaves the AMTN_NET cell and rebuilds the dependent cells from the
        /// new net value. Under BilTaxID 1 or 2 only TAX changes, as the difference from the fixed
        /// gross. Under 3, UP, TAX and AMT are all recomputed forward from the net.
        /// </summary>
        private void AMTN_NET_ExitCell(object sender, CColumnEventArgs e)
        {
            string enterValue = e.EnterValue.ToString();
            string exitValue = e.ExitValue.ToString();
            if (enterValue == exitValue)
            {
                return;
            }

            DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
            int round_wth_1 = 2;
            decimal AMT = CommonHelper.Convert2Decimal(drv["AMT"].ToString());
            decimal UP = CommonHelper.Convert2Decimal(drv["UP"].ToString());
            decimal TAX = CommonHelper.Convert2Decimal(drv["TAX"].ToString());
            decimal QTY = CommonHelper.Convert2Decimal(drv["QTY"].ToString());
            decimal TAX_RTO = CommonHelper.Convert2Decimal(drv["TAX_RTO"].ToString());
            decimal AMTN_NET = CommonHelper.Convert2Decimal(exitValue);
            switch (BilTaxID)
            {
                case 1:
                case 2:
                    // Example: AMT 113.00 and a new net of 100.00 give TAX 13.00.
                    TAX = AMT - AMTN_NET;
                    TAX = decimal.Round(TAX, round_wth_1);
                    drv["TAX"] = TAX;
                    break;
                case 3:
                    // A zero quantity leaves UP as it was and avoids dividing by zero. TAX and AMT
                    // are still recomputed.
                    if (QTY != 0)
                    {
                        // UP is rounded, so UP times QTY can differ from the net. Example: a net
                        // of 100.00 over QTY 3 gives UP 33.33, whose product with 3 is 99.99.
                        UP = AMTN_NET / QTY;
                        UP = decimal.Round(UP, round_wth_1);
                        drv["UP"] = UP;
                    }

                    // TAX_RTO is a percentage. Example: a net of 100.00 at 13 gives TAX 13.00.
                    TAX = AMTN_NET * (TAX_RTO / 100);
                    TAX = decimal.Round(TAX, round_wth_1);
                    drv["TAX"] = TAX;

                    // The gross is the rounded net plus the rounded tax, so AMT equals AMTN_NET
                    // plus TAX exactly.
                    AMT = AMTN_NET + TAX;
                    AMT = decimal.Round(AMT, round_wth_1);
                    drv["AMT"] = AMT;
                    break;
            }
            PriratecDataSet objds = cDataGrid1.DataSource as PriratecDataSet;
            SetTotal(objds.Tables[0]);
        }
        #endregion

        #region AMT_ExitCell
        /// <summary>
        /// Runs when the user leaves the AMT cell. Under BilTaxID 1 or 2 the typed value is a
        /// tax-inclusive gross and is split into net and tax. Under 3 it is spread into UP, and the
        /// net and tax are rebuilt from that UP.
        /// </summary>
        private void AMT_ExitCell(object sender, CColumnEventArgs e)
        {
            string enterValue = e.EnterValue.ToString();
            string exitValue = e.ExitValue.ToString();
            if (enterValue == exitValue)
            {
                return;
            }

            DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
            decimal UP = CommonHelper.Convert2Decimal(drv["UP"].ToString());
            decimal QTY = CommonHelper.Convert2Decimal(drv["QTY"].ToString());
            decimal AMT = CommonHelper.Convert2Decimal(exitValue);
            decimal TAX_RTO = CommonHelper.Convert2Decimal(drv["TAX_RTO"].ToString());
            int round_wth_1 = 2;
            // These zero defaults remain only when BilTaxID matches no case, and in that case
            // nothing is written.
            decimal WITAMT = 0.00000000M;
            decimal TAX = 0.00000000M;
            switch (BilTaxID)
            {
                case 1:
                case 2:
                    // With QTY 0 the stored UP is left unchanged.
                    if (QTY != 0)
                    {
                        // Example: AMT 113.00 over QTY 2 gives UP 56.50.
                        UP = AMT / QTY;
                        UP = decimal.Round(UP, round_wth_1);
                        drv["UP"] = UP;
                    }

                    // The gross is divided by one plus the rate. Example: 113.00 / 1.13 gives a
                    // net of 100.00.
                    WITAMT = AMT / (1 + TAX_RTO / 100);
                    WITAMT = decimal.Round(WITAMT, round_wth_1);
                    drv["AMTN_NET"] = WITAMT;
                    // Tax is taken as the remainder of the gross after the rounded net, so net
                    // plus tax always adds back to the typed AMT. Example: 113.00 - 100.00 =
                    // 13.00.
                    TAX = AMT - WITAMT;
                    TAX = decimal.Round(TAX, round_wth_1);
                    drv["TAX"] = TAX;
                    break;
                case 3:
                    if (QTY != 0)
                    {
                        // A blank or whitespace-only exit value sets UP to 0. Otherwise the typed
                        // amount is divided by the quantity.
                        UP = exitValue.Trim().Length == 0 ? 0 : CommonHelper.Convert2Decimal(exitValue) / QTY;
                        UP = decimal.Round(UP, round_wth_1);
                        drv["UP"] = UP;
                    }

                    // The net is rebuilt from the rounded UP, so it can drift from the typed
                    // amount. Example: 100.00 over QTY 3 gives UP 33.33, and then a net of 99.99.
                    WITAMT = UP * QTY;
                    WITAMT = decimal.Round(WITAMT, round_wth_1);
                    drv["AMTN_NET"] = WITAMT;

                    // Example: a net of 99.99 at 13 gives 12.9987, rounded to 13.00. In this
                    // branch the AMT cell keeps the typed value, and only UP, AMTN_NET and TAX are
                    // rewritten.
                    TAX = WITAMT * TAX_RTO / 100;
                    TAX = decimal.Round(TAX, round_wth_1);
                    drv["TAX"] = TAX;
                    break;
            }
            PriratecDataSet objds = cDataGrid1.DataSource as PriratecDataSet;
            SetTotal(objds.Tables[0]);
        }
        #endregion

        #region SetTotal
        /// <summary>
        /// Sums the net and tax of every live row in dt and shows the net, tax and gross totals in
        /// the labels. The gross total is also passed through CommonHelper.MoneyToUpper, and the
        /// result goes to cLab_amt_b. Nothing in the table is changed.
        /// </summary>
        private void SetTotal(DataTable dt)
        {
            decimal AMT = 0;
            decimal TAX = 0;
            decimal AMTS = 0;
            // Select with no arguments returns the table's current rows without any filter or
            // sort.
            DataRow[] rows = dt.Select();

            foreach (DataRow r in rows)
            {
                // Reading the current values of a deleted DataRow throws, so rows in the Deleted
                // state are skipped.
                if (r.RowState != DataRowState.Deleted)
                {
                    AMT += CommonHelper.Convert2Decimal(r["AMTN_NET"]);
                    TAX += CommonHelper.Convert2Decimal(r["TAX"]);
                }
            }
            // The gross is summed from the unrounded totals before any rounding, so it is not
            // built from the already rounded net and tax.
            AMTS = AMT + TAX;

            // Math.Round on a decimal rounds half to even by default. Example: 2.345 becomes 2.34,
            // and 2.355 becomes 2.36.
            AMT = Math.Round(AMT, 2);
            TAX = Math.Round(TAX, 2);
            AMTS = Math.Round(AMTS, 2);
            // ToString uses the current culture, so the decimal separator on the labels follows
            // the machine's settings.
            this.cLab_amt_net.Text = AMT.ToString();
            this.cLab_tax.Text = TAX.ToString();
            this.cLab_amt_s.Text = AMTS.ToString();
            this.cLab_amt_b.Text = CommonHelper.MoneyToUpper(AMTS.ToString());
        }
        #endregion

        #region QTY_ExitCell
        /// <summary>
        /// Runs when the user leaves the QTY cell and recomputes the line's amounts from UP and the
        /// new quantity. Under BilTaxID 1 or 2 the gross is built first and then split into net and
        /// tax. Under 3 the net is built first and tax is added on top.
        /// </summary>
        private void QTY_ExitCell(object sender, CColumnEventArgs e)
        {
            string enterValue = e.EnterValue.ToString();
            string exitValue = e.ExitValue.ToString();
            if (enterValue == exitValue)
            {
                return;
            }

            // A new quantity of zero returns at once. The row's amounts stay as they were and the
            // totals are not refreshed.
            if (CommonHelper.Convert2Decimal(exitValue) == 0)
            {
                return;
            }
            // With no data source there is no current row to edit, so the handler stops.
            if (cDataGrid1.DataSource == null)
            {
                return;
            }

            DataRowView drv = null;
            // drv stays null if the binding lookup yields null, and the field reads below require
            // a row.
            if ((this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember]) != null)
            {
                drv = (DataRowView)(this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current);
            }
            decimal UP = CommonHelper.Convert2Decimal(drv["UP"].ToString());
            decimal QTY = CommonHelper.Convert2Decimal(exitValue);
            decimal AMT = 0;
            decimal TAX_RTO = CommonHelper.Convert2Decimal(drv["TAX_RTO"].ToString());
            decimal AMTN_NET = 0;
            decimal TAX = 0;
            int round_wth_1 = 2;
            switch (BilTaxID)
            {
                case 1:
                case 2:
                    if (QTY != 0)
                    {
                        // Example: UP 56.50 times QTY 2 gives AMT 113.00.
                        AMT = UP * QTY;
                        AMT = decimal.Round(AMT, round_wth_1);
                        drv["AMT"] = AMT;
                    }
                    // Example: 113.00 / (1 + 13 / 100) gives a net of 100.00, and the tax is then
                    // the 13.00 remainder.
                    AMTN_NET = AMT / (1 + TAX_RTO / 100);
                    AMTN_NET = decimal.Round(AMTN_NET, round_wth_1);
                    drv["AMTN_NET"] = AMTN_NET;
                    TAX = AMT - AMTN_NET;
                    TAX = decimal.Round(TAX, round_wth_1);
                    drv["TAX"] = TAX;
                    break;
                case 3:
                    if (QTY != 0)
                    {
                        // Example: UP 10.00 times QTY 3 gives a net of 30.00.
                        AMTN_NET = UP * QTY;

                        AMTN_NET = decimal.Round(AMTN_NET, round_wth_1);
                        drv["AMTN_NET"] = AMTN_NET;
                    }
                    // Example: a net of 30.00 at 13 gives TAX 3.90, and the gross becomes 33.90.
                    TAX = AMTN_NET * TAX_RTO / 100;
                    TAX = decimal.Round(TAX, round_wth_1);
                    drv["TAX"] = TAX;

                    AMT = AMTN_NET + TAX;
                    AMT = decimal.Round(AMT, round_wth_1);
                    drv["AMT"] = AMT;
                    break;
            }
            PriratecDataSet objds = cDataGrid1.DataSource as PriratecDataSet;
            SetTotal(objds.Tables[0]);
        }
        #endregion

        #region TAXCODE_ExitCell
        /// <summary>
        /// Runs when the user leaves the TAXCODE cell. It looks the code up in the TAX_TYPE table,
        /// copies the rate and the two YHZC fields into the row, and recomputes net and tax. It
        /// commits the grid's data set, may snapshot the grid table into Prdt_result, and refreshes
        /// the totals.
        /// </summary>
        private void TAXCODE_ExitCell(object sender, CColumnEventArgs e)
        {
            string enterValue = e.EnterValue.ToString();
            string exitValue = e.ExitValue.ToString();
            if (enterValue == exitValue)
            {
                return;
            }
            DataRowView drv = (DataRowView)(this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current);
            string FPTAX_TYPE_NO = exitValue;
            DataTable dt = this.TAX_TYPE;
            DataRow[] rows = null;
            // The exit value is placed between single quotes in a DataTable filter expression, so
            // it is matched as a string literal against FPTAX_TYPE_NO.
            rows = dt.Select("FPTAX_TYPE_NO='" + FPTAX_TYPE_NO + "'");
            int round_wth_2 = 2;
            decimal TAX_RTO = 0.00000000M;

            // When no tax type matches, the row keeps its old rate and amounts. Control goes
            // straight on to the snapshot and the totals.
            if (rows != null && rows.Length > 0)
            {
                // The rate is rounded to two decimals before it is stored. Example: 13.005 becomes
                // 13.00 under half-to-even rounding.
                TAX_RTO = decimal.Round(CommonHelper.Convert2Decimal(rows[0]["TAX_RTO"]), round_wth_2);
                drv["TAX_RTO"] = TAX_RTO;
                drv["YHZC_FLAG"] = rows[0]["YHZC_FLAG"];
                drv["YHZC_NR"] = rows[0]["YHZC_NR"];
                decimal AMTN_NET = CommonHelper.Convert2Decimal(drv["AMTN_NET"].ToString());
                // The rate is read back from the row, so later steps use the value as the column
                // stored it.
                TAX_RTO = CommonHelper.Convert2Decimal(drv["TAX_RTO"].ToString());
                // A first tax figure taken from the existing net. Under BilTaxID 1 or 2 it is
                // replaced below by the remainder of the gross.
                decimal TAX = AMTN_NET * TAX_RTO / 100;
                TAX = decimal.Round(TAX, round_wth_2);
                drv["TAX"] = TAX;

                decimal UP = CommonHelper.Convert2Decimal(drv["UP"].ToString());
                decimal QTY = CommonHelper.Convert2Decimal(drv["QTY"].ToString());
                decimal AMT = CommonHelper.Convert2Decimal(drv["AMT"].ToString());
                decimal WITAMT = 0.00000000M;
                decimal WITAX = TAX;
                switch (BilTaxID)
                {
                    case 1:
                    case 2:
                        // Example: AMT 113.00 at a new rate of 13 gives a net of 100.00 and TAX
                        // 13.00, so the gross itself is not changed.
                        WITAMT = AMT / (1 + TAX_RTO / 100);
                        WITAMT = decimal.Round(WITAMT, round_wth_2);
                        drv["AMTN_NET"] = WITAMT;

                        WITAX = AMT - WITAMT;
                        WITAX = decimal.Round(WITAX, round_wth_2);
                        drv["TAX"] = WITAX;
                        break;

                    case 3:
                        // Under BilTaxID 3 only AMTN_NET is rewritten here, as UP times QTY. TAX
                        // keeps the value computed above from the row's earlier net, and AMT is
                        // not touched.
                        WITAMT = UP * QTY;
                        WITAMT = decimal.Round(WITAMT, round_wth_2);
                        drv["AMTN_NET"] = WITAMT;
                        break;
                }
                PriratecDataSet objds = cDataGrid1.DataSource as PriratecDataSet;
                // AcceptChanges commits pending edits, so rows become Unchanged and rows marked
                // Deleted are removed from the tables.
                objds.AcceptChanges();
                SetTotal(objds.Tables[0]);
            }

            // The grid table is copied into Prdt_result when PrdtCount is at most 8, or when
            // SALIST_FLAG is anything other than 1.
            if (PrdtCount <= 8 || this.SALIST_FLAG != 1)
            {
                DataSet objgds = cDataGrid1.DataSource as DataSet;
                // These early returns also skip the final SetTotal, so the labels are not
                // refreshed when the grid has no table or no rows.
                if (objgds == null || objgds.Tables.Count == 0)
                    return;
                objgds.AcceptChanges();
                DataTable objgdt = objgds.Tables[0];
                if (objgdt == null || objgdt.Rows.Count == 0)
                    return;
                this.Prdt_result.Clear();
                // DataTable.Copy clones both the schema and the rows, so later grid edits do not
                // alter the snapshot held in Prdt_result.
                this.Prdt_result = (objgdt.Copy());
            }

            // The totals are recomputed again after the commit, whether or not a tax type was
            // found.
            PriratecDataSet tpds = cDataGrid1.DataSource as PriratecDataSet;
            tpds.AcceptChanges();
            SetTotal(tpds.Tables[0]);
        }
        #endregion

        #region TAXCODE_DataLoad
        /// <summary>
        /// Runs after a tax code is picked in the lookup column's query window. It reads the first
        /// selected row's FPTAX_TYPE_NO and copies the matching rate and YHZC fields into the
        /// current line. Unlike the TAXCODE exit handler, it does not recompute net or tax.
        /// </summary>
        private void TAXCODE_DataLoad(object sender, System.EventArgs e)
        {
            // The sender must be the CGridTextBox4ButtonColumn whose QueryWinDS holds the lookup
            // result. A missing data set, table or row ends the handler with nothing changed.
            DataSet objds = (sender as CGridTextBox4ButtonColumn).QueryWinDS;
            if (null == objds || 0 >= objds.Tables.Count)
                return;
            DataTable objdt = objds.Tables[0];
            if (null == objdt || 0 >= objdt.Rows.Count)
                return;

            DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;

            // Only the first row of the lookup result is used. Any further selected rows are
            // ignored.
            string FPTAX_TYPE_NO = objdt.Rows[0]["FPTAX_TYPE_NO"].ToString();
            DataTable dt = this.TAX_TYPE;
            DataRow[] rows = null;
            rows = dt.Select("FPTAX_TYPE_NO='" + FPTAX_TYPE_NO + "'");

            int round_wth_2 = 2;
            decimal TAX_RTO = 0.00000000M;
            // When the code is not in TAX_TYPE, the row is left unchanged, and the handler goes on
            // to the snapshot and the totals.
            if (rows != null && rows.Length > 0)
            {
                TAX_RTO = decimal.Round(CommonHelper.Convert2Decimal(rows[0]["TAX_RTO"]), round_wth_2);
                drv["TAX_RTO"] = TAX_RTO;
                drv["YHZC_FLAG"] = rows[0]["YHZC_FLAG"];
                drv["YHZC_NR"] = rows[0]["YHZC_NR"];
                decimal Tax_Rto = CommonHelper.Convert2Decimal(drv["TAX_RTO"].ToString());

                // AMT is only re-rounded to two decimals. Example: 113.456 becomes 113.46, while
                // AMTN_NET and TAX keep their current values.
                decimal amt = CommonHelper.Convert2Decimal(drv["AMT"].ToString());
                amt = decimal.Round(amt, round_wth_2);
                drv["AMT"] = amt;

            }
            // This is the same snapshot rule as in the TAXCODE exit handler. Its early returns
            // skip the totals refresh.
            if (PrdtCount <= 8 || this.SALIST_FLAG != 1)
            {
                DataSet objgds = cDataGrid1.DataSource as DataSet;
                if (objgds == null || objgds.Tables.Count == 0)
                    return;
                objgds.AcceptChanges();
                DataTable objgdt = objgds.Tables[0];
                if (objgdt == null || objgdt.Rows.Count == 0)
                    return;
                this.Prdt_result.Clear();
                this.Prdt_result = (objgdt.Copy());
            }

            // The data source must be a PriratecDataSet for its first table to reach SetTotal.
            PriratecDataSet objds1 = cDataGrid1.DataSource as PriratecDataSet;
            SetTotal(objds1.Tables[0]);
        }
        #endregion

        #region PRD_NAME_DataLoad
        /// <summary>
        /// Runs after a product is picked by PRD_NO in the lookup window. It fills the line's
        /// product, name, spec, tax code, rate, YHZC fields and unit, then recomputes the amounts
        /// from the new rate. The department-specific TAX_TYPE_DEP row wins over the product-level
        /// tax data when one exists.
        /// </summary>
        private void PRD_NAME_DataLoad(object sender, System.EventArgs e)
        {
            DataSet objds = (sender as CGridTextBox4ButtonColumn).QueryWinDS;
            if (null == objds || 0 >= objds.Tables.Count)
                return;
            DataTable objdt = objds.Tables[0];
            if (null == objdt || 0 >= objdt.Rows.Count)
                return;

            DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;


            string PRD_NO = objdt.Rows[0]["PRD_NO"].ToString();
            DataRow drVal = null;

            // The product is found by primary key in the locally cached PRDT table. A key that is
            // not cached yields null.
            drVal = this.DataAssistant.LocalDataAssistant("PRDT").Find(new object[] { PRD_NO });
            // An unknown product returns before anything is written, so the row and the totals
            // stay as they were.
            if (drVal == null)
            {
                return;
            }
            drv["PRD_NO"] = drVal["PRD_NO"];


            // An empty department result skips the TAX_TYPE_DEP query and falls back to the
            // product-level tax data.
            string Tdepnos = MonInteBLL.GetDep(DEP);
            if (!string.IsNullOrEmpty(Tdepnos))
            {
                string sql = "";
                // Single quotes in the product and department values are doubled, so each value
                // stays inside its SQL string literal.
                sql = "SELECT FPTAX_TYPE_NO,INV_NAME,GG_XINGHAO FROM TAX_TYPE_DEP WHERE PRD_NO='" + drVal["PRD_NO"].ToString().Replace("'", "''") + "'" +
                                    " AND DEP='" + Tdepnos.Replace("'", "''") + "'";
                DataRow dr = CommonHelper.GetDataRowByFirst(sql);
                if (dr != null)
                {
                    // The columns are read by position, in the order of the SELECT list: tax code,
                    // invoice name, then spec.
                    drv["TAXCODE"] = dr[0].ToString();
                    drv["PRD_NAME"] = dr[1].ToString();
                    drv["SPC"] = dr[2].ToString();

                    // GetTaxType's array is used as rate, flag and content, so it must hold at
                    // least three entries.
                    string[] objTaxType = MonInteBLL.GetTaxType(dr[0].ToString());
                    drv["TAX_RTO"] = objTaxType[0];
                    drv["YHZC_FLAG"] = objTaxType[1];
                    drv["YHZC_NR"] = objTaxType[2];
                }
                else
                {
                    // GetData_ByTaxCode_Tax's array is used as tax code, rate, flag and content,
                    // so it needs four entries. In this path the spec comes from the cached
                    // product row.
                    string[] objdatas = MonInteBLL.GetData_ByTaxCode_Tax(PRD_NO);
                    drv["SPC"] = drVal["SPC"];
                    drv["TAXCODE"] = objdatas[0];
                    drv["TAX_RTO"] = objdatas[1];
                    drv["YHZC_FLAG"] = objdatas[2];
                    drv["YHZC_NR"] = objdatas[3];
                }
            }
            else
            {
                string[] objdatas = MonInteBLL.GetData_ByTaxCode_Tax(PRD_NO);
                drv["SPC"] = drVal["SPC"];
                drv["TAXCODE"] = objdatas[0];
                drv["TAX_RTO"] = objdatas[1];
                drv["YHZC_FLAG"] = objdatas[2];
                drv["YHZC_NR"] = objdatas[3];
            }

            // The invoice unit is resolved from the product number and its DFU_UT value from the
            // cached product row.
            drv["UNIT_FP"] = MonInteBLL.GetUnitName(drVal["PRD_NO"].ToString(), drVal["DFU_UT"].ToString());



            int round_wth_2 = 2;
            decimal AMTN_NET = CommonHelper.Convert2Decimal(drv["AMTN_NET"].ToString());
            decimal WITAMT = 0;
            decimal TAX_RTO = CommonHelper.Convert2Decimal(drv["TAX_RTO"].ToString());
            decimal AMT = CommonHelper.Convert2Decimal(drv["AMT"].ToString());
            decimal QTY = CommonHelper.Convert2Decimal(drv["QTY"].ToString());
            decimal UP = CommonHelper.Convert2Decimal(drv["UP"].ToString());
            decimal TAX = 0;
            // The recalculation that follows uses whichever rate was just written, and it runs the
            // same way whichever lookup path supplied that rate.
            switch (BilTaxID)
            {
                case 1:
                case 2:
                    if (QTY != 0)
                    {
                        // Here UP is stored unrounded, unlike in the cell-exit handlers. Example:
                        // 100.00 over QTY 3 keeps 33.333…
                        UP = AMT / QTY;
                        drv["UP"] = UP;
                    }
                    // Example: AMT 100.00 at a rate of 13 gives 88.4955…, rounded to 88.50, and
                    // the tax remainder is 11.50.
                    WITAMT = AMT / (1 + TAX_RTO / 100);
                    WITAMT = decimal.Round(WITAMT, round_wth_2);
                    drv["AMTN_NET"] = WITAMT;

                    TAX = AMT - WITAMT;
                    TAX = decimal.Round(TAX, round_wth_2);
                    drv["TAX"] = TAX;

                    // Net plus tax is written back as AMT. After the rounding this equals the
                    // original gross to two decimals.
                    AMT = WITAMT + TAX;
                    AMT = decimal.Round(AMT, round_wth_2);
                    drv["AMT"] = AMT;
                    break;
                case 3:
                    if (QTY != 0)
                    {
                        // Under BilTaxID 3, UP comes from the existing net. A zero quantity leaves
                        // UP unchanged.
                        UP = AMTN_NET / QTY;
                        drv["UP"] = UP;
                    }
                    AMTN_NET = decimal.Round(AMTN_NET, round_wth_2);
                    drv["AMTN_NET"] = AMTN_NET;

                    // Example: a net of 88.50 at 13 gives 11.505, which rounds half to even to
                    // 11.50, so AMT becomes 100.00.
                    TAX = AMTN_NET * TAX_RTO / 100;
                    TAX = decimal.Round(TAX, round_wth_2);
                    drv["TAX"] = TAX;

                    AMT = AMTN_NET + TAX;
                    AMT = decimal.Round(AMT, round_wth_2);
                    drv["AMT"] = AMT;
                    break;
            }
            // This is the same snapshot rule as in the tax code handlers. Its early returns skip
            // the totals refresh.
            if (PrdtCount <= 8 || this.SALIST_FLAG != 1)
            {
                DataSet objgds = cDataGrid1.DataSource as DataSet;
                if (objgds == null || objgds.Tables.Count == 0)
                    return;
                objgds.AcceptChanges();
                DataTable objgdt = objgds.Tables[0];
                if (objgdt == null || objgdt.Rows.Count == 0)
                    return;
                this.Prdt_result.Clear();
                this.Prdt_result = (objgdt.Copy());
            }

            PriratecDataSet objds1 = cDataGrid1.DataSource as PriratecDataSet;
            SetTotal(objds1.Tables[0]);
        }
        #endregion

        #region PRD_NAME_DataLoad1
        /// <summary>
        /// A variant of PRD_NAME_DataLoad keyed by IDX1. It reads the INDX1 cache and the
        /// TAX_TYPE_DEP1 table, stores IDX1 in the PRD_NO column, and clears SPC and UNIT_FP. The
        /// amounts are then recomputed exactly as in the PRD_NAME_DataLoad path.
        /// </summary>
        private void PRD_NAME_DataLoad1(object sender, System.EventArgs e)
        {
            DataSet objds = (sender as CGridTextBox4ButtonColumn).QueryWinDS;
            if (null == objds || 0 >= objds.Tables.Count)
                return;
            DataTable objdt = objds.Tables[0];
            if (null == objdt || 0 >= objdt.Rows.Count)
                return;

            DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;


            string IDX1 = objdt.Rows[0]["IDX1"].ToString();
            int round_wth_2 = 2;

            // The lookup is made by primary key in the locally cached INDX1 table.
            DataRow drVal = this.DataAssistant.LocalDataAssistant("INDX1").Find(new object[] { IDX1 });
            // When IDX1 is not cached, no field is filled, but unlike PRD_NAME_DataLoad the
            // amounts are still recomputed from the row's current rate.
            if (drVal != null)
            {
                drv["PRD_NO"] = drVal["IDX1"];

                string sql = "";
                string Tdepnos = MonInteBLL.GetDep(DEP);
                if (!string.IsNullOrEmpty(Tdepnos))
                {
                    // Single quotes in the department and IDX1 values are doubled, so each value
                    // stays inside its SQL literal.
                    sql = "SELECT INV_NAME,FPTAX_TYPE_NO FROM TAX_TYPE_DEP1 WHERE DEP='" + Tdepnos.Replace("'", "''") + "' AND IDX1='" + IDX1.Replace("'", "''") + "'";
                    DataRow dr = CommonHelper.GetDataRowByFirst(sql);
                    if (dr != null)
                    {
                        // The columns are taken by position: invoice name first, then tax code.
                        drv["PRD_NAME"] = dr[0];
                        drv["TAXCODE"] = dr[1];

                        string[] objTaxType = MonInteBLL.GetTaxType(dr[1].ToString());
                        drv["TAX_RTO"] = objTaxType[0];
                        drv["YHZC_FLAG"] = objTaxType[1];
                        drv["YHZC_NR"] = objTaxType[2];
                    }
                    else
                    {
                        string[] objdatas = MonInteBLL.GetINDX1_ByTaxCode_Tax(IDX1);
                        drv["TAXCODE"] = objdatas[0];
                        // In the fallback path the rate is rounded to two decimals before it is
                        // stored. The GetTaxType path stores the rate as returned.
                        drv["TAX_RTO"] = decimal.Round(CommonHelper.Convert2Decimal(objdatas[1]), round_wth_2);
                        drv["YHZC_FLAG"] = objdatas[2];
                        drv["YHZC_NR"] = objdatas[3];
                    }
                }
                else
                {
                    string[] objdatas = MonInteBLL.GetINDX1_ByTaxCode_Tax(IDX1);
                    drv["TAXCODE"] = objdatas[0];
                    drv["TAX_RTO"] = decimal.Round(CommonHelper.Convert2Decimal(objdatas[1]), round_wth_2);
                    drv["YHZC_FLAG"] = objdatas[2];
                    drv["YHZC_NR"] = objdatas[3];
                }

                // This path has no spec or unit source, so both cells are cleared to DBNull rather
                // than left with an earlier product's values.
                drv["SPC"] = System.DBNull.Value;
                drv["UNIT_FP"] = System.DBNull.Value;

            }

            decimal AMTN_NET = CommonHelper.Convert2Decimal(drv["AMTN_NET"].ToString());
            decimal WITAMT = 0.00000000M;
            decimal TAX_RTO = CommonHelper.Convert2Decimal(drv["TAX_RTO"].ToString());
            decimal AMT = CommonHelper.Convert2Decimal(drv["AMT"].ToString());
            decimal QTY = CommonHelper.Convert2Decimal(drv["QTY"].ToString());
            decimal UP = CommonHelper.Convert2Decimal(drv["UP"].ToString());
            decimal TAX = 0.00000000M;
            // The BilTaxID arithmetic is identical to PRD_NAME_DataLoad. See the worked numbers
            // there.
            switch (BilTaxID)
            {
                case 1:
                case 2:
                    if (QTY != 0)
                    {
                        UP = AMT / QTY;
                        drv["UP"] = UP;
                    }
                    WITAMT = AMT / (1 + TAX_RTO / 100);
                    WITAMT = decimal.Round(WITAMT, round_wth_2);
                    drv["AMTN_NET"] = WITAMT;

                    TAX = AMT - WITAMT;
                    TAX = decimal.Round(TAX, round_wth_2);
                    drv["TAX"] = TAX;

                    AMT = WITAMT + TAX;
                    AMT = decimal.Round(AMT, round_wth_2);
                    drv["AMT"] = AMT;
                    break;
                case 3:
                    if (QTY != 0)
                    {
                        UP = AMTN_NET / QTY;
                        drv["UP"] = UP;
                    }
                    AMTN_NET = decimal.Round(AMTN_NET, round_wth_2);
                    drv["AMTN_NET"] = AMTN_NET;

                    TAX = AMTN_NET * TAX_RTO / 100;
                    TAX = decimal.Round(TAX, round_wth_2);
                    drv["TAX"] = TAX;

                    AMT = AMTN_NET + TAX;
                    AMT = decimal.Round(AMT, round_wth_2);
                    drv["AMT"] = AMT;
                    break;
            }

            // This is the same conditional snapshot into Prdt_result. Its early returns skip
            // SetTotal.
            if (PrdtCount <= 8 || this.SALIST_FLAG != 1)
            {
                DataSet objgds = cDataGrid1.DataSource as DataSet;
                if (objgds == null || objgds.Tables.Count == 0)
                    return;
                objgds.AcceptChanges();
                DataTable objgdt = objgds.Tables[0];
                if (objgdt == null || objgdt.Rows.Count == 0)
                    return;
                this.Prdt_result.Clear();
                this.Prdt_result = (objgdt.Copy());
            }

            PriratecDataSet objds1 = cDataGrid1.DataSource as PriratecDataSet;
            SetTotal(objds1.Tables[0]);
        }
        #endregion

        #region PRD_NAME_DataLoad2
        /// <summary>
        /// Combines the two product lookups. CurMenuNum 1 takes the PRD_NO path and 2 takes the
        /// IDX1 path. Any other value fills nothing and only recomputes the amounts and totals from
        /// the row as it stands.
        /// </summary>
        private void PRD_NAME_DataLoad2(object sender, System.EventArgs e)
        {
            DataSet objds = (sender as CGridTextBox4ButtonColumn).QueryWinDS;
            if (null == objds || 0 >= objds.Tables.Count)
                return;
            DataTable objdt = objds.Tables[0];
            if (null == objdt || 0 >= objdt.Rows.Count)
                return;

            DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
            int round_wth_2 = 2;
            string PRD_NO = null;
            // The lookup window's result must carry the PRD_NO column when CurMenuNum is 1, and
            // the IDX1 column when it is 2.
            switch (this.CurMenuNum)
            {
                case 1:
                    PRD_NO = objdt.Rows[0]["PRD_NO"].ToString();
                    DataRow drVal = null;

                    // When the product is not cached, the handler returns before any write or
                    // totals refresh, as PRD_NAME_DataLoad does.
                    drVal = this.DataAssistant.LocalDataAssistant("PRDT").Find(new object[] { PRD_NO });
                    if (drVal == null)
                    {
                        return;
                    }
                    drv["PRD_NO"] = drVal["PRD_NO"];

                    string sql = "";
                    string Tdepnos = MonInteBLL.GetDep(DEP);
                    if (!string.IsNullOrEmpty(Tdepnos))
                    {
                        // This is the same department-specific query as in PRD_NAME_DataLoad.
                        // Positions 0 to 2 are the tax code, name and spec.
                        sql = "SELECT FPTAX_TYPE_NO,INV_NAME,GG_XINGHAO FROM TAX_TYPE_DEP WHERE PRD_NO='" + drVal["PRD_NO"].ToString().Replace("'", "''") + "'" +
                                            " AND DEP='" + Tdepnos.Replace("'", "''") + "'";
                        DataRow dr = CommonHelper.GetDataRowByFirst(sql);
                        if (dr != null)
                        {
                            drv["TAXCODE"] = dr[0].ToString();
                            drv["PRD_NAME"] = dr[1].ToString();
                            drv["SPC"] = dr[2].ToString();

                            string[] objTaxType = MonInteBLL.GetTaxType(dr[0].ToString());
                            drv["TAX_RTO"] = objTaxType[0];
                            drv["YHZC_FLAG"] = objTaxType[1];
                            drv["YHZC_NR"] = objTaxType[2];
                        }
                        else
                        {
                            string[] objdatas = MonInteBLL.GetData_ByTaxCode_Tax(PRD_NO);
                            drv["SPC"] = drVal["SPC"];
                            drv["TAXCODE"] = objdatas[0];
                            drv["TAX_RTO"] = objdatas[1];
                            drv["YHZC_FLAG"] = objdatas[2];
                            drv["YHZC_NR"] = objdatas[3];
                        }
                    }
                    else
                    {
                        string[] objdatas = MonInteBLL.GetData_ByTaxCode_Tax(PRD_NO);
                        drv["SPC"] = drVal["SPC"];
                        drv["TAXCODE"] = objdatas[0];
                        drv["TAX_RTO"] = objdatas[1];
                        drv["YHZC_FLAG"] = objdatas[2];
                        drv["YHZC_NR"] = objdatas[3];
                    }

                    drv["UNIT_FP"] = MonInteBLL.GetUnitName(drVal["PRD_NO"].ToString(), drVal["DFU_UT"].ToString());
                    break;
                case 2:
                    string IDX1 = objdt.Rows[0]["IDX1"].ToString();
                    // drVal was declared in the case 1 section, but a switch block is one scope in
                    // C#, so case 2 reuses the variable after assigning it.
                    drVal = null;

                    // When IDX1 is not cached, nothing is filled, and the recalculation below
                    // still runs.
                    drVal = this.DataAssistant.LocalDataAssistant("INDX1").Find(new object[] { IDX1 });
                    if (drVal != null)
                    {
                        drv["PRD_NO"] = drVal["IDX1"];

                        string Tdepnos2 = MonInteBLL.GetDep(DEP);
                        if (!string.IsNullOrEmpty(Tdepnos2))
                        {
                            string sqli = "SELECT INV_NAME,FPTAX_TYPE_NO FROM TAX_TYPE_DEP1 WHERE DEP='" + Tdepnos2.Replace("'", "''") +
                                               "' AND IDX1='" + IDX1.Replace("'", "''") + "'";
                            DataRow dr = CommonHelper.GetDataRowByFirst(sqli);
                            if (dr != null)
                            {
                                drv["PRD_NAME"] = dr[0];
                                drv["TAXCODE"] = dr[1];

                                string[] objTaxType = MonInteBLL.GetTaxType(dr[1].ToString());
                                drv["TAX_RTO"] = objTaxType[0];
                                drv["YHZC_FLAG"] = objTaxType[1];
                                drv["YHZC_NR"] = objTaxType[2];
                            }
                            else
                            {
                                string[] objdatas = MonInteBLL.GetINDX1_ByTaxCode_Tax(IDX1);
                                drv["TAXCODE"] = objdatas[0];
                                drv["TAX_RTO"] = decimal.Round(CommonHelper.Convert2Decimal(objdatas[1]), round_wth_2);
                                drv["YHZC_FLAG"] = objdatas[2];
                                drv["YHZC_NR"] = objdatas[3];
                            }
                        }
                        else
                        {
                            string[] objdatas = MonInteBLL.GetINDX1_ByTaxCode_Tax(IDX1);
                            drv["TAXCODE"] = objdatas[0];
                            drv["TAX_RTO"] = decimal.Round(CommonHelper.Convert2Decimal(objdatas[1]), round_wth_2);
                            drv["YHZC_FLAG"] = objdatas[2];
                            drv["YHZC_NR"] = objdatas[3];
                        }

                        // The IDX1 path has no spec or unit, so both are cleared to DBNull.
                        drv["SPC"] = System.DBNull.Value;
                        drv["UNIT_FP"] = System.DBNull.Value;
                    }
                    break;
            }

            // The values are read after the lookup has written them, so TAX_RTO here is the newly
            // assigned rate.
            decimal AMTN_NET = CommonHelper.Convert2Decimal(drv["AMTN_NET"].ToString());
            decimal WITAMT = 0;
            decimal TAX_RTO = CommonHelper.Convert2Decimal(drv["TAX_RTO"].ToString());
            decimal AMT = CommonHelper.Convert2Decimal(drv["AMT"].ToString());
            decimal QTY = CommonHelper.Convert2Decimal(drv["QTY"].ToString());
            decimal UP = CommonHelper.Convert2Decimal(drv["UP"].ToString());
            decimal TAX = 0;
            // This follows the same BilTaxID rules and rounding as the other product loaders, with
            // UP left unrounded.
            switch (BilTaxID)
            {
                case 1:
                case 2:
                    if (QTY != 0)
                    {
                        UP = AMT / QTY;
                        drv["UP"] = UP;
                    }
                    WITAMT = AMT / (1 + TAX_RTO / 100);
                    WITAMT = decimal.Round(WITAMT, round_wth_2);
                    drv["AMTN_NET"] = WITAMT;

                    TAX = AMT - WITAMT;
                    TAX = decimal.Round(TAX, round_wth_2);
                    drv["TAX"] = TAX;

                    AMT = WITAMT + TAX;
                    AMT = decimal.Round(AMT, round_wth_2);
                    drv["AMT"] = AMT;
                    break;
                case 3:
                    if (QTY != 0)
                    {
                        UP = AMTN_NET / QTY;
                        drv["UP"] = UP;
                    }
                    AMTN_NET = decimal.Round(AMTN_NET, round_wth_2);
                    drv["AMTN_NET"] = AMTN_NET;

                    TAX = AMTN_NET * TAX_RTO / 100;
                    TAX = decimal.Round(TAX, round_wth_2);
                    drv["TAX"] = TAX;

                    AMT = AMTN_NET + TAX;
                    AMT = decimal.Round(AMT, round_wth_2);
                    drv["AMT"] = AMT;
                    break;
            }
            // The snapshot rule and the early returns are the same as in the other loaders.
            if (PrdtCount <= 8 || this.SALIST_FLAG != 1)
            {
                DataSet objgds = cDataGrid1.DataSource as DataSet;
                if (objgds == null || objgds.Tables.Count == 0)
                    return;
                objgds.AcceptChanges();
                DataTable objgdt = objgds.Tables[0];
                if (objgdt == null || objgdt.Rows.Count == 0)
                    return;
                this.Prdt_result.Clear();
                this.Prdt_result = (objgdt.Copy());
            }
            // The data source must be a PriratecDataSet for the totals refresh.
            PriratecDataSet objgds2 = cDataGrid1.DataSource as PriratecDataSet;
            SetTotal(objgds2.Tables[0]);
        }
        #endregion
    }
}
