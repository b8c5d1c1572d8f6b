/*
 * Recalculates money columns on the rows of a detail DataTable so that per-row values add up to
 * totals rounded at the document level. It reads a percentage (DIS_CNT), a flat amount
 * (AMT_DIS_CNT) and an exchange ratio (EXC_RTO) from a header row. RecalcuTax moves the rounding
 * difference of tax into one chosen row. RecalcuAMTN_NET rescales converted net and tax columns
 * when the ratio is not 1, and flags in RUN_CALC_TAX_BY_AMT whether it changed them. Recalcu_ZDZK
 * fills the *_ZDZK columns with per-row discount portions. All three edit rows in place and take
 * rounding digits from the owning PriratecDataSet.
 */
using System;
using System.Linq;
using Priratec.Common.CommonVar;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Data;
using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        /// <summary>
        /// 重算小計
        /// </summary>
        public static void RecalcuTax(System.Data.DataTable dataTable, string _taxId, string amtField, string amtnNetField, string taxField, string taxRtoField)
        {
            // Returns without touching rows if any of the net, tax or rate columns is missing, or
            // if the tax id is "1". So only ids "2" and "3" reach the switch below, and any other
            // id passes through it unchanged.
            if (!dataTable.Columns.Contains(amtnNetField) || !dataTable.Columns.Contains(taxField) || !dataTable.Columns.Contains(taxRtoField) || _taxId == "1") return;

            // _dis_cnt is used as a percentage of the amount kept; _amt_dis_cnt is a flat amount
            // taken off after that percentage is applied.
            decimal _dis_cnt = 0;
            decimal _amt_dis_cnt = 0;

            if (dataTable.DataSet.Tables[0].Columns.Contains("DIS_CNT"))
            {
                // Header values come from the first row of Tables[0] in the same DataSet, so that
                // table needs a row whenever it has these columns.
                _dis_cnt = Convert2Decimal(dataTable.DataSet.Tables[0].Rows[0]["DIS_CNT"]);
            }
            // A zero or absent percentage means no percentage discount (100), and a negative value
            // counts as a reduction from 100, e.g. -15 becomes 85.
            if (_dis_cnt == 0) _dis_cnt = 100;
            if (_dis_cnt < 0) _dis_cnt = 100 + _dis_cnt;
            if (dataTable.DataSet.Tables[0].Columns.Contains("AMT_DIS_CNT"))
            {
                _amt_dis_cnt = Convert2Decimal(dataTable.DataSet.Tables[0].Rows[0]["AMT_DIS_CNT"]);
            }

            // The cast throws InvalidCastException unless the table's DataSet is a
            // PriratecDataSet; its digit settings control every Math.Round below.
            int _digitAMT = ((global::Priratec.Common.CommonVar.PriratecDataSet)dataTable.DataSet).DecimalDigits.POI_AMT;
            int _digitTAX = ((global::Priratec.Common.CommonVar.PriratecDataSet)dataTable.DataSet).DecimalDigits.POI_TAX;
            // The ratio defaults to 1 and is read from the first row of the first parent
            // relation's table when that table has EXC_RTO. A zero ratio is kept at 1 so converted
            // totals are not multiplied to zero, and any exception while reading it leaves the
            // default.
            decimal _excratio = 1;
            try
            {
                if (dataTable.ParentRelations != null && dataTable.ParentRelations.Count > 0 && dataTable.ParentRelations[0].ParentTable.Rows.Count > 0 && dataTable.ParentRelations[0].ParentTable.Columns.Contains("EXC_RTO"))
                {
                    _excratio = Convert2Decimal(dataTable.ParentRelations[0].ParentTable.Rows[0]["EXC_RTO"]);
                    if (_excratio == 0) _excratio = 1;
                }
            }
            catch { }

            decimal _amtnNetTotal = 0;
            decimal _taxTotal = 0;
            decimal _taxNetTotal = 0;
            decimal _taxRto = 0;
            decimal _taxTotal2 = 0;
            decimal _amtTotal = 0;

            DataRow[] drs;
            // ISNULL maps null rates to 0, so only rows with a real non-zero rate are selected.
            drs = dataTable.Select(string.Format("ISNULL({0},0)<>0", taxRtoField));
            if (drs.Length > 0)
            {
                // The first selected row's rate becomes the reference rate for every total below.
                for (int i = 0; i < drs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(drs[i][taxRtoField].ToString()))
                    {
                        _taxRto = Convert.ToDecimal(drs[i][taxRtoField]);
                        break;
                    }
                }
            }
            foreach (DataRow dr in drs)
            {
                // Rows whose rate differs from the reference rate are skipped. Example: rates 5,
                // 5, 0 and 10 leave the 0 row out through the Select and skip the 10 row here, so
                // only the two 5% rows are summed.
                if (!string.IsNullOrEmpty(dr[taxRtoField].ToString())) { if (_taxRto != Convert.ToDecimal(dr[taxRtoField])) continue; }
                else if (_taxRto != 0) continue;
                if (!string.IsNullOrEmpty(dr[amtnNetField].ToString()))
                {
                    _amtnNetTotal += Convert.ToDecimal(dr[amtnNetField]);
                }
                if (!string.IsNullOrEmpty(dr[amtField].ToString()))
                {
                    // _taxNetTotal is the amount total converted by the exchange ratio; _amtTotal
                    // below is the same column unconverted.
                    _taxNetTotal += Convert.ToDecimal(dr[amtField]) * _excratio;
                }
                if (!string.IsNullOrEmpty(dr[amtField].ToString()))
                {
                    _amtTotal += Convert.ToDecimal(dr[amtField]);
                }
                if (!string.IsNullOrEmpty(dr[taxField].ToString()))
                {
                    _taxTotal += Convert.ToDecimal(dr[taxField]);
                }
            }

            // Folds the flat amount into an effective percentage. Example: amount total 1000,
            // percentage 90, flat 50 gives (900 - 50) / 1000 × 100 = 85.
            if (_amt_dis_cnt != 0 && _amtTotal != 0)
            {
                _dis_cnt = ((Math.Round((_amtTotal * _dis_cnt) / 100, _digitAMT, MidpointRounding.AwayFromZero) - _amt_dis_cnt) / _amtTotal) * 100;
            }
            // The derived value is normalised again, because a flat amount larger than the kept
            // share makes it negative.
            if (_dis_cnt < 0) _dis_cnt = 100 + _dis_cnt;
            if (_dis_cnt == 0) _dis_cnt = 100;
            
            // Nothing is adjusted when the converted total is zero or negative. That includes the
            // case where no row passed the rate filter.
            if (_taxNetTotal <= 0) return;

            switch (_taxId)
            {
                case "3":
                    // Expected tax is net total × rate / 100, divided by the percentage share and
                    // rounded to the system-wide tax digits rather than the dataset's. Example:
                    // net 1000, rate 5, percentage 100 gives 50.
                    decimal _taxX = Convert2Decimal((_amtnNetTotal * _taxRto / 100) / (_dis_cnt / 100), Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_TAX, MidpointRounding.AwayFromZero);
                    decimal _taxTotal3 = _taxX;
                    for (int i = 0; i < drs.Length; i++)
                    {
                        // Subtracts each same-rate row's booked tax, so _taxTotal3 ends as
                        // expected tax minus booked tax. Example: booked 16.67 three times against
                        // 50 leaves -0.01.
                        if (Convert2Decimal(drs[i][taxRtoField]) != _taxRto) continue;
                        _taxTotal3 -= Convert2Decimal(drs[i][taxField]);
                        int _itm = Convert.ToInt32(drs[i]["ITM"].ToString());
                    }
                    // Scales the residual by 100 / _dis_cnt and rounds again; at 100 the value is
                    // unchanged.
                    if (_dis_cnt != 0) _taxTotal3 = Convert2Decimal(_taxTotal3 / _dis_cnt * 100, Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_TAX, MidpointRounding.AwayFromZero);

                    if (_taxTotal3 != 0)
                    {
                        DataRow[] drs2 = null;
                        // When the DataSet's DRPPOS property is "T", rows with both amount and tax
                        // negative are preferred as the target. Otherwise, or if none exist, rated
                        // rows are sorted by amount descending, so drs2[0] holds the largest
                        // amount.
                        if (dataTable.DataSet.ExtendedProperties.ContainsKey("DRPPOS") && dataTable.DataSet.ExtendedProperties["DRPPOS"].ToString() == "T")
                        {
                            drs2 = dataTable.Select(string.Format("ISNULL({0},0) < 0 AND ISNULL({1},0) < 0", amtField, taxField));
                            if (drs2.Length <= 0)
                            {
                                drs2 = dataTable.Select(string.Format("ISNULL({0},0)<>0", taxRtoField), amtField + " DESC");
                            }
                        }
                        else
                        {
                            drs2 = dataTable.Select(string.Format("ISNULL({0},0)<>0", taxRtoField), amtField + " DESC");
                        }
                        if (drs2.Length > 0)
                        {
                            // Several rows may share that amount, so the highest ITM among rated
                            // rows with it is taken and the row is fetched again by ITM. Example:
                            // ITM 1, 2, 3 with amounts 500, 300, 500 picks ITM 3. The table needs
                            // an ITM column for these filters.
                            decimal _amt33 = Convert2Decimal(drs2[0][amtField]);
                            int _itm22 = 0;
                            foreach (DataRow drr in dataTable.Select(string.Format("ISNULL({0},0)<>0", taxRtoField)))
                            {
                                if (Convert2Decimal(drr[amtField]) == _amt33 && Convert2Int(drr["ITM"]) > _itm22)
                                {
                                    _itm22 = Convert2Int(drr["ITM"]);
                                }
                            }
                            drs2 = dataTable.Select("ITM=" + _itm22);
                            if (drs2.Length > 0)
                            {
                                // The whole residual goes into this single row's tax.
                                drs2[0][taxField] = Convert2Decimal(drs2[0][taxField]) + _taxTotal3;

                                // This check only needs the DRPPOS key to exist, whatever its
                                // value. The same residual is then taken off the row's amount and
                                // net, so net plus tax stays the same.
                                if (dataTable.DataSet.ExtendedProperties.ContainsKey("DRPPOS"))
                                {
                                    drs2[0][amtField] = Convert2Decimal(drs2[0][amtField]) - _taxTotal3;
                                    drs2[0][amtnNetField] = Convert2Decimal(drs2[0][amtnNetField]) - _taxTotal3;
                                }
                            }

                        }
                        
                    }
                    break;
                case "2":

                    // x is the correction added to one row's tax; its sign is the opposite of the
                    // net excess found below.
                    decimal x = 0;
                    if (_dis_cnt > 0)
                    {
                        // With a positive percentage, the discounted converted amount is split
                        // into net by dividing by 1 + rate / 100. The discounted row nets are
                        // subtracted, and the gap is scaled back to the undiscounted level.
                        // Example: converted 1050, rate 5, percentage 100 gives net 1000; row nets
                        // of 999.99 leave 0.01, so x is -0.01.
                        decimal _taxTotal2_1 = Math.Round(_taxNetTotal * _dis_cnt / 100, _digitAMT, MidpointRounding.AwayFromZero);
                        _taxTotal2 = Math.Round(_taxTotal2_1 / (1 + _taxRto / 100), _digitAMT, MidpointRounding.AwayFromZero) - Math.Round((_amtnNetTotal * _dis_cnt / 100), _digitAMT, MidpointRounding.AwayFromZero);
                        _taxTotal2 = Math.Round(_taxTotal2 / _dis_cnt * 100, _digitAMT, MidpointRounding.AwayFromZero);
                        x = -1 * _taxTotal2;                        
                    }
                    else
                    {
                        // A percentage that is still not positive after normalisation skips the
                        // discount scaling and compares the undiscounted figures directly.
                        _taxTotal2 = Math.Round(_taxNetTotal / (1 + _taxRto / 100), _digitAMT, MidpointRounding.AwayFromZero) - _amtnNetTotal;
                        x = -1 * _taxTotal2;
                        
                    }

                    if (x != 0)
                    {
                        DataRow[] drs2 = null;
                        // The target row is chosen exactly as in case "3": negative rows under
                        // DRPPOS "T", else the largest amount, with ties broken by the highest
                        // ITM.
                        if (dataTable.DataSet.ExtendedProperties.ContainsKey("DRPPOS") && dataTable.DataSet.ExtendedProperties["DRPPOS"].ToString() == "T")
                        {
                            drs2 = dataTable.Select(string.Format("ISNULL({0},0) < 0 AND ISNULL({1},0) < 0", amtField, taxField));
                            if (drs2.Length <= 0)
                            {
                                drs2 = dataTable.Select(string.Format("ISNULL({0},0)<>0", taxRtoField), amtField + " DESC");
                            }
                        }
                        else
                        {
                            drs2 = dataTable.Select(string.Format("ISNULL({0},0)<>0", taxRtoField), amtField + " DESC");
                        }
                        
                        if (drs2.Length > 0)
                        {
                            decimal _amt33 = Convert2Decimal(drs2[0][amtField]);
                            int _itm22 = 0;
                            foreach (DataRow drr in dataTable.Select(string.Format("ISNULL({0},0)<>0", taxRtoField)))
                            {
                                if (Convert2Decimal(drr[amtField]) == _amt33 && Convert2Int(drr["ITM"]) > _itm22)
                                {
                                    _itm22 = Convert2Int(drr["ITM"]);
                                }
                            }
                            drs2 = dataTable.Select("ITM=" + _itm22);
                            if (drs2.Length > 0)
                            {
                                // After moving x into the tax, net is recomputed as converted
                                // amount minus tax. For this row, net plus tax then equals amount
                                // × ratio.
                                drs2[0][taxField] = Convert2Decimal(drs2[0][taxField]) + x;
                                drs2[0][amtnNetField] = Convert2Decimal(drs2[0][amtField]) * _excratio - Convert2Decimal(drs2[0][taxField]);
                            }

                        }
                        
                    }
                    
                    break;
            }
        }

        /// <summary>
        /// Recomputes converted net and tax from the discounted amount total and spreads rounding
        /// differences across the rate-filtered rows. It then writes "T" or "F" to the table's
        /// RUN_CALC_TAX_BY_AMT property. An early return leaves that property as it was.
        /// </summary>
        public static void RecalcuAMTN_NET(System.Data.DataTable dataTable, string _taxId, string amtField, string amtnNetField, string taxField, string taxRtoField)
        {
            // Unlike RecalcuTax, tax id "1" is not excluded; it has its own case below.
            if (!dataTable.Columns.Contains(amtnNetField) || !dataTable.Columns.Contains(taxField) || !dataTable.Columns.Contains(taxRtoField)) return;

            decimal _dis_cnt = 0;
            decimal _amt_dis_cnt = 0;

            if (dataTable.DataSet.Tables[0].Columns.Contains("DIS_CNT"))
            {
                _dis_cnt = Convert2Decimal(dataTable.DataSet.Tables[0].Rows[0]["DIS_CNT"]);
            }
            if (_dis_cnt == 0) _dis_cnt = 100;
            if (_dis_cnt < 0) _dis_cnt = 100 + _dis_cnt;
            if (dataTable.DataSet.Tables[0].Columns.Contains("AMT_DIS_CNT"))
            {
                _amt_dis_cnt = Convert2Decimal(dataTable.DataSet.Tables[0].Rows[0]["AMT_DIS_CNT"]);
            }

            int _digitAMT = ((global::Priratec.Common.CommonVar.PriratecDataSet)dataTable.DataSet).DecimalDigits.POI_AMT;
            int _digitTAX = ((global::Priratec.Common.CommonVar.PriratecDataSet)dataTable.DataSet).DecimalDigits.POI_TAX;
            // _digitWBA controls the rounding of the discounted amount total at the step after the
            // percentage is applied.
            int _digitWBA = ((global::Priratec.Common.CommonVar.PriratecDataSet)dataTable.DataSet).DecimalDigits.POI_WBA;
            decimal _excratio = 1;
            try
            {
                if (dataTable.ParentRelations != null && dataTable.ParentRelations.Count > 0 && dataTable.ParentRelations[0].ParentTable.Rows.Count > 0 && dataTable.ParentRelations[0].ParentTable.Columns.Contains("EXC_RTO"))
                {
                    _excratio = Convert2Decimal(dataTable.ParentRelations[0].ParentTable.Rows[0]["EXC_RTO"]);
                    if (_excratio == 0) _excratio = 1;
                }
            }
            catch { }
            decimal _amtnNetTotal = 0;
            decimal _amtnNetTotal2 = 0;
            decimal _taxTotal = 0;
            decimal _amtTotal = 0;
            decimal _taxRto = 0;
            decimal x = 0;
            decimal y_amtnNetTotal = 0;
            decimal x_amt = 0;
            decimal y_taxTotal = 0;
            string runCalcTaxByAmt = "F";
            // The header row is read directly, so Tables[0] must have a row and a CUR_ID column.
            DataRow drMaster = dataTable.DataSet.Tables[0].Rows[0];

            // With no currency id, or a ratio of exactly 1, no converted values need rescaling and
            // the method stops.
            if (drMaster["CUR_ID"].ToString() == "" || _excratio == 1) return;

            DataRow[] drs;
            // The reference rate and same-rate filtering work as in RecalcuTax.
            drs = dataTable.Select(string.Format("ISNULL({0},0)<>0", taxRtoField));
            if (drs.Length > 0)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(drs[i][taxRtoField].ToString()))
                    {
                        _taxRto = Convert.ToDecimal(drs[i][taxRtoField]);
                        break;
                    }
                }
            }
            foreach (DataRow dr in drs)
            {
                if (!string.IsNullOrEmpty(dr[taxRtoField].ToString())) { if (_taxRto != Convert.ToDecimal(dr[taxRtoField])) continue; }
                else if (_taxRto != 0) continue;
                if (!string.IsNullOrEmpty(dr[amtnNetField].ToString()))
                {
                    _amtnNetTotal += Convert.ToDecimal(dr[amtnNetField]);
                }
                if (!string.IsNullOrEmpty(dr[amtField].ToString()))
                {
                    // _amtnNetTotal2 is only used by the guard before the switch.
                    _amtnNetTotal2 += Convert.ToDecimal(dr[amtField]) * _excratio;
                }
                if (!string.IsNullOrEmpty(dr[amtField].ToString()))
                {
                    // For id "3" the amount is grossed up by the rate, e.g. 1000 at rate 5 adds
                    // 1050; other ids add the plain amount.
                    if (_taxId == "3")
                        // X 含稅
                        _amtTotal += Convert.ToDecimal(dr[amtField]) * (1 + (_taxRto / 100));
                    else
                        // X 未稅
                        _amtTotal += Convert.ToDecimal(dr[amtField]);
                }
                if (!string.IsNullOrEmpty(dr[taxField].ToString()))
                {
                    _taxTotal += Convert.ToDecimal(dr[taxField]);
                }
            }

            // Same effective-percentage derivation as in RecalcuTax, but for id "3" it runs on the
            // grossed-up total.
            if (_amt_dis_cnt != 0 && _amtTotal != 0)
            {
                _dis_cnt = ((Math.Round((_amtTotal * _dis_cnt) / 100, _digitAMT, MidpointRounding.AwayFromZero) - _amt_dis_cnt) / _amtTotal) * 100;
            }
            if (_dis_cnt < 0) _dis_cnt = 100 + _dis_cnt;
            if (_dis_cnt == 0) _dis_cnt = 100;

            // Applies the effective percentage to the total, e.g. 1050 at 85 gives 892.5, rounded
            // to _digitWBA.
            _amtTotal = Convert2Decimal(_amtTotal * _dis_cnt / 100, _digitWBA, MidpointRounding.AwayFromZero);

            // A non-positive converted total stops the method before the flag is written.
            if (_amtnNetTotal2 <= 0) return;

            switch (_taxId)
            {
                case "1":
                    // Id "1": the target net is the discounted total × ratio. If the row nets
                    // disagree, every selected row is rescaled in proportion to its current net,
                    // and the last row takes the remainder so the sum equals x exactly. Example:
                    // nets 333.33, 333.33, 333.34 with x 1002 give 334.00, 334.00 and 334.00.
                    x = Convert2Decimal(_amtTotal * _excratio, _digitAMT, MidpointRounding.AwayFromZero);
                    if (x != _amtnNetTotal)
                    {
                        runCalcTaxByAmt = "T";
                        for (int i = 0; i < drs.Length; i++)
                        {
                            if (i != drs.Length - 1)
                            {
                                decimal x1 = Convert2Decimal((Convert2Decimal(drs[i][amtnNetField]) / _amtnNetTotal) * x, _digitAMT, MidpointRounding.AwayFromZero);
                                drs[i][amtnNetField] = x1;
                                y_amtnNetTotal += x1;
                            }
                            else drs[i][amtnNetField] = x - y_amtnNetTotal;
                        }

                    }
                    break;
                case "2":
                    // Id "2": the converted gross total is split into net (x / (1 + rate / 100))
                    // and tax (the rest). Example: 1050 at rate 5 gives 1000 and 50. y1 and z1 are
                    // the gaps to the booked sums.
                    x = Convert2Decimal(_amtTotal * _excratio, _digitAMT, MidpointRounding.AwayFromZero);
                    decimal x1_2 = Convert2Decimal(x / (1 + _taxRto / 100), _digitAMT, MidpointRounding.AwayFromZero);
                    decimal x_taxTotal = x - x1_2;
                    decimal y1 = x1_2 - _amtnNetTotal;
                    decimal z1 = x_taxTotal - _taxTotal;
                    int _itm = 0;
                    if (y1 != 0)
                    {
                        runCalcTaxByAmt = "T";

                        // Scans from the last row back for the first row whose net stays positive
                        // after adding y1, and gives it the whole gap. If none qualifies, _itm
                        // stays 0 and the first row takes it.
                        for (int i = drs.Length - 1; i >= 0; i--)
                        {
                            if (Convert2Decimal(drs[i][amtnNetField]) + y1 > 0)
                            {
                                _itm = i;
                                break;
                            }
                        }
                        drs[_itm][amtnNetField] = Convert2Decimal(drs[_itm][amtnNetField]) + y1;
                    }
                    _itm = 0;
                    // The tax gap is placed the same way, on the tax column, and the search index
                    // is reset first.
                    if (z1 != 0)
                    {
                        runCalcTaxByAmt = "T";
                        for (int i = drs.Length - 1; i >= 0; i--)
                        {
                            if (Convert2Decimal(drs[i][taxField]) + z1 > 0)
                            {
                                _itm = i;
                                break;
                            }
                        }
                        drs[_itm][taxField] = Convert2Decimal(drs[_itm][taxField]) + z1;
                    }
                    
                    break;
                case "3":
                    // Id "3": the converted gross total is split into net, and tax is recomputed
                    // from that net at tax digits. Example: 31500 at rate 5 gives net 30000 and
                    // tax 1500.
                    decimal x2 = Convert2Decimal(_amtTotal * _excratio, _digitAMT, MidpointRounding.AwayFromZero);
                    decimal x1_3 = Convert2Decimal(x2 / (1 + _taxRto / 100), _digitAMT, MidpointRounding.AwayFromZero);
                    decimal x_taxTotal2 = Convert2Decimal(x1_3 * _taxRto / 100, _digitTAX, MidpointRounding.AwayFromZero);
                    

                    // Rows get shares of x1_3 in proportion to their current net, and the last row
                    // takes the remainder. A zero net total gives each earlier row 0, so the last
                    // row gets all of it.
                    if (x1_3 != _amtnNetTotal)
                    {
                        runCalcTaxByAmt = "T";
                        for (int i = 0; i < drs.Length; i++)
                        {
                            if (i != drs.Length - 1)
                            {
                                decimal x1 = _amtnNetTotal == 0 ? 0 : Convert2Decimal((Convert2Decimal(drs[i][amtnNetField]) / _amtnNetTotal) * x1_3, _digitAMT, MidpointRounding.AwayFromZero);
                                drs[i][amtnNetField] = x1;
                                y_amtnNetTotal += x1;
                            }
                            else drs[i][amtnNetField] = x1_3 - y_amtnNetTotal;
                        }
                        
                    }
                    // Tax is spread the same proportional way against x_taxTotal2, rounded to tax
                    // digits.
                    if (x_taxTotal2 != _taxTotal)
                    {
                        runCalcTaxByAmt = "T";
                        for (int i = 0; i < drs.Length; i++)
                        {
                            if (i != drs.Length - 1)
                            {
                                decimal x1 = _taxTotal == 0 ? 0 : Convert2Decimal((Convert2Decimal(drs[i][taxField]) / _taxTotal) * x_taxTotal2, _digitTAX, MidpointRounding.AwayFromZero);
                                drs[i][taxField] = x1;
                                y_taxTotal += x1;
                            }
                            else drs[i][taxField] = x_taxTotal2 - y_taxTotal;
                        }

                    }
                    break;
            }
            
            // "T" means at least one case above rewrote a net or tax value.
            dataTable.ExtendedProperties["RUN_CALC_TAX_BY_AMT"] = runCalcTaxByAmt;

        }

        /// <summary>
        /// 重算_ZDZK欄位
        /// </summary>
        public static void Recalcu_ZDZK(System.Data.DataTable bodyTable, System.Data.DataTable headtable, string _amtField, string _amtnNetField, string _taxField, string _taxRtoField, string _cstField)
        {
            // Needs at least one header row and one body row. TAX_ID comes from the first header
            // row, and a blank id counts as "1".
            if (headtable.Select().Length == 0 || bodyTable.Select().Length == 0) return;
            DataRow m = headtable.Select()[0];
            string _taxId = m["TAX_ID"].ToString();
            if (string.IsNullOrWhiteSpace(_taxId)) _taxId = "1";
            

            if (!bodyTable.Columns.Contains(_amtnNetField) || !bodyTable.Columns.Contains(_taxField) || !bodyTable.Columns.Contains(_taxRtoField)) return;

            // The output columns are addressed by fixed names, so the body table must contain them
            // and an ITM column for the tie-break sorts.
            string _amt_zdzk = "AMT_ZDZK";
            string _amt_zdzke = "AMT_ZDZKE";
            string _amtn_net_zdzk = "AMTN_NET_ZDZK";
            string _tax_zdzk = "TAX_ZDZK";
            string _dis_cnt = "DIS_CNT";
            string _amt_dis_cnt = "AMT_DIS_CNT";

            decimal dis_cnt = 0;
            decimal amt_dis_cnt = 0;
            // Here the ratio comes straight from the given header table rather than a parent
            // relation; zero is kept at 1.
            decimal _excratiom = 1;
            if (headtable.Columns.Contains("EXC_RTO"))
            {
                _excratiom = Convert2Decimal(m["EXC_RTO"]);
                if (_excratiom == 0) _excratiom = 1;
            }
            if (headtable.Columns.Contains(_dis_cnt))
            {
                dis_cnt = Convert2Decimal(m[_dis_cnt]);
            }
            if (headtable.Columns.Contains(_amt_dis_cnt))
            {
                amt_dis_cnt = Convert2Decimal(m[_amt_dis_cnt]);
            }

            // The negative check runs before the zero check, so -100 becomes 0 and then 100.
            if (dis_cnt < 0) dis_cnt = 100 + dis_cnt;
            if (dis_cnt == 0) dis_cnt = 100;
            int _digitAMT = ((global::Priratec.Common.CommonVar.PriratecDataSet)bodyTable.DataSet).DecimalDigits.POI_AMT;
            int _digitTAX = ((global::Priratec.Common.CommonVar.PriratecDataSet)bodyTable.DataSet).DecimalDigits.POI_TAX;


            decimal _amtn_net_total = 0;
            decimal _tax_total = 0;
            decimal _amt_total = 0;
            decimal _tax_rto = 0;
            // If any rated row has a rate other than the first one found, the flag turns false and
            // the per-row pass uses each row's own rate.
            bool _tax_rto_all_same = true;
            DataRow[] drs;
            drs = bodyTable.Select(string.Format("ISNULL({0},0)<>0", _taxRtoField));
            if (drs.Length > 0)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(drs[i][_taxRtoField].ToString()))
                    {
                        _tax_rto = Convert.ToDecimal(drs[i][_taxRtoField]);
                        break;
                    }
                }
            }
            if (bodyTable.Select(string.Format("ISNULL({0},0)<>0 AND ISNULL({0},0)<>" + Convert.ToString(_tax_rto), _taxRtoField)).Length > 0) _tax_rto_all_same = false;

            // Every row's outputs are cleared first, so they stay null when no discount applies.
            // These totals cover all rows, whatever their rate.
            foreach (DataRow dr in bodyTable.Select(""))
            {
                dr[_amt_zdzk] = DBNull.Value;
                dr[_amt_zdzke] = DBNull.Value;
                dr[_amtn_net_zdzk] = DBNull.Value;
                dr[_tax_zdzk] = DBNull.Value;

                if (!string.IsNullOrEmpty(dr[_amtnNetField].ToString()))
                {
                    _amtn_net_total += Convert.ToDecimal(dr[_amtnNetField]);
                }

                if (!string.IsNullOrEmpty(dr[_amtField].ToString()))
                {
                    _amt_total += Convert.ToDecimal(dr[_amtField]);
                }

                if (!string.IsNullOrEmpty(dr[_taxField].ToString()))
                {
                    _tax_total += Convert.ToDecimal(dr[_taxField]);
                }
            }

            // Effective percentage after folding in the flat amount, e.g. total 1000, percentage
            // 90, flat 50 gives 85. It is used only for the expected totals further down.
            decimal _new_amt_zdzk_rto = dis_cnt;

                if (_amt_total != 0 && amt_dis_cnt != 0 )
                _new_amt_zdzk_rto = ((Math.Round((_amt_total * dis_cnt) / 100, _digitAMT, MidpointRounding.AwayFromZero) - amt_dis_cnt) / _amt_total) * 100;

                // Works only when there is some discount: a percentage other than 100 or a
                // non-zero flat amount.
                if (!(dis_cnt == 100 && amt_dis_cnt == 0))
                {
                    decimal _amt_total_2 = 0;
                    decimal _amtn_net_zdzk_total = 0;
                    decimal _amt_total_3 = 0;
                    decimal _amt_zdzke_total = 0;
                    foreach (DataRow dr in bodyTable.Select(""))
                    {
                        // Rows with a null amount are skipped, so their AMT_ZDZK and AMT_ZDZKE
                        // stay null.
                        if (dr[_amtField] == DBNull.Value) continue;

                        // AMT_ZDZK first holds the kept share, amount × percentage / 100.
                        // AMT_ZDZKE holds the row's slice of the flat amount in proportion to its
                        // amount. Example: flat 50, total 1000, row 300 gives 15.
                        if (dis_cnt != 100)
                            dr[_amt_zdzk] = Math.Round(Convert2Decimal(dr[_amtField]) * dis_cnt / 100, _digitAMT, MidpointRounding.AwayFromZero);
                        else
                            dr[_amt_zdzk] = dr[_amtField];
                        if (amt_dis_cnt != 0 && _amt_total != 0)
                            dr[_amt_zdzke] = Math.Round((amt_dis_cnt * Convert2Decimal(dr[_amtField])) / _amt_total, _digitAMT, MidpointRounding.AwayFromZero);
                        else
                            dr[_amt_zdzke] = DBNull.Value;
                        _amt_total_2 += Convert2Decimal(dr[_amt_zdzk]);
                        _amt_zdzke_total += Convert2Decimal(dr[_amt_zdzke]);
                    }
                    // Rounding leftovers of both shares go to the row with the largest amount,
                    // highest ITM on ties. The kept shares then sum to round(total × percentage /
                    // 100), and the slices sum to the flat amount.
                    DataRow[] dra = bodyTable.Select("", _amtField + " DESC,ITM DESC");
                    if (dra.Length > 0)
                    {
                        decimal _amt_zdzk_diff = Math.Round((_amt_total * dis_cnt) / 100, _digitAMT, MidpointRounding.AwayFromZero) - _amt_total_2;
                        if (_amt_zdzk_diff != 0)
                        {
                            dra[0][_amt_zdzk] = Convert2Decimal(dra[0][_amt_zdzk]) + _amt_zdzk_diff;
                        }

                        _amt_zdzk_diff = amt_dis_cnt - _amt_zdzke_total;
                        if (_amt_zdzk_diff != 0)
                        {
                            dra[0][_amt_zdzke] = Convert2Decimal(dra[0][_amt_zdzke]) + _amt_zdzk_diff;
                        }
                    }

                    foreach (DataRow dr in bodyTable.Select(""))
                    {
                        decimal amt_zdzk = Convert2Decimal(dr[_amt_zdzk]);
                        decimal amt_zdzke = Convert2Decimal(dr[_amt_zdzke]);

                        // With mixed rates, each row's own rate replaces the shared one.
                        if (!_tax_rto_all_same)
                        {
                            _tax_rto = Convert2Decimal(dr[_taxRtoField]);
                        }

                        // Id "1" books the discounted, converted amount entirely as net with zero
                        // tax.
                        if (_taxId == "1")
                        {
                            dr[_amtn_net_zdzk] = Math.Round((amt_zdzk - amt_zdzke) * _excratiom, _digitAMT, MidpointRounding.AwayFromZero);
                            dr[_tax_zdzk] = 0;
                        }
                        else if (_taxId == "2")
                        {
                            // Id "2" treats the discounted amount as tax-inclusive. Example: kept
                            // 900, slice 45, ratio 1, rate 5 gives 855, net 814.29 and tax 40.71.
                            dr[_amtn_net_zdzk] = Math.Round((amt_zdzk - amt_zdzke) * _excratiom / (1 + _tax_rto / 100), _digitAMT, MidpointRounding.AwayFromZero);
                            dr[_tax_zdzk] = Math.Round((amt_zdzk - amt_zdzke) * _excratiom, _digitAMT, MidpointRounding.AwayFromZero) - Convert2Decimal(dr[_amtn_net_zdzk]);
                        }
                        else if (_taxId == "3")
                        {
                            // Id "3" books the discounted amount as net and adds tax at the rate,
                            // rounded to tax digits.
                            dr[_amtn_net_zdzk] = Math.Round((amt_zdzk - amt_zdzke) * _excratiom, _digitAMT, MidpointRounding.AwayFromZero);
                            dr[_tax_zdzk] = Math.Round((amt_zdzk - amt_zdzke) * _excratiom * _tax_rto / 100, _digitTAX, MidpointRounding.AwayFromZero);
                        }
                        _amtn_net_zdzk_total += Convert2Decimal(dr[_amtn_net_zdzk]);
                        // _amt_total_3 accumulates the per-row tax values, not amounts.
                        _amt_total_3 += Convert2Decimal(dr[_tax_zdzk]);
                    }

                    decimal _amtn_net_zdzk_diff = 0;
                    decimal _tax_zdzk_diff = 0;
                    decimal _amtn_net_zdzk2 = 0;
                    string _filter = "";
                    string _sortstr = _amtField + " DESC,ITM DESC";
                    if (_taxId == "1" || _taxId == "3")
                    {
                        // Ids "1" and "3" compare the row nets with total × effective percentage ×
                        // ratio. For "3", the row taxes are also compared with the booked tax
                        // total scaled by the same percentage.
                        _amtn_net_zdzk2 = Math.Round((_amt_total * _new_amt_zdzk_rto / 100) * _excratiom, _digitAMT, MidpointRounding.AwayFromZero);
                        _amtn_net_zdzk_diff = _amtn_net_zdzk2 - _amtn_net_zdzk_total;
                        if (_taxId == "3")
                        {
                            _tax_zdzk_diff = Math.Round((_tax_total * _new_amt_zdzk_rto / 100), _digitTAX, MidpointRounding.AwayFromZero) - _amt_total_3;
                        }
                    }
                    else if (_taxId == "2")
                    {
                        // Id "2" targets the booked net total scaled by the effective percentage.
                        // The tax correction is the negative of the net correction, so each
                        // corrected pair keeps its sum. Only rated rows can receive it.
                        _amtn_net_zdzk2 = Math.Round((_amtn_net_total * _new_amt_zdzk_rto / 100), _digitAMT, MidpointRounding.AwayFromZero);
                        _amtn_net_zdzk_diff = _amtn_net_zdzk2 - _amtn_net_zdzk_total;
                        _tax_zdzk_diff = -1 * _amtn_net_zdzk_diff;
                        _filter = _taxRtoField + " >0 ";
                    }
                    if (_amtn_net_zdzk_diff != 0)
                    {
                        // The net correction goes to the largest-amount row within the filter; the
                        // tax correction below is always limited to rated rows.
                        dra = bodyTable.Select(_filter, _sortstr);
                        if (dra.Length > 0)
                        {
                            dra[0][_amtn_net_zdzk] = Convert2Decimal(dra[0][_amtn_net_zdzk]) + _amtn_net_zdzk_diff;
                        }
                    }
                    if (_tax_zdzk_diff != 0)
                    {
                        dra = bodyTable.Select(_taxRtoField + " >0 ", _sortstr);
                        if (dra.Length > 0)
                        {
                            dra[0][_tax_zdzk] = Convert2Decimal(dra[0][_tax_zdzk]) + _tax_zdzk_diff;
                        }
                    }

                    // Each non-zero value becomes its complement, original minus discounted, i.e.
                    // the discount portion. Example: amount 300 at 90% gives a kept share of 270,
                    // so AMT_ZDZK becomes 30; a value of 0 stays 0. AMT_ZDZKE is left as the flat
                    // slice.
                    foreach (DataRow dr in bodyTable.Select(""))
                    {
                        if (Convert2Decimal(dr[_amt_zdzk]) != 0)
                        {
                            dr[_amt_zdzk] = Convert2Decimal(dr[_amtField]) - Convert2Decimal(dr[_amt_zdzk]);
                        }
                        if (Convert2Decimal(dr[_amtn_net_zdzk]) != 0)
                        {
                            dr[_amtn_net_zdzk] = Convert2Decimal(dr[_amtnNetField]) - Convert2Decimal(dr[_amtn_net_zdzk]);
                        }
                        if (Convert2Decimal(dr[_tax_zdzk]) != 0)
                        {
                            dr[_tax_zdzk] = Convert2Decimal(dr[_taxField]) - Convert2Decimal(dr[_tax_zdzk]);
                        }
                        // When a cost column is named, it gets the row's net minus the updated
                        // AMTN_NET_ZDZK. Example: net 300 and discounted net 255 give a portion of
                        // 45, so the cost is 255.
                        if (!string.IsNullOrWhiteSpace(_cstField))
                        {
                            dr[_cstField] = Convert2Decimal(dr[_amtnNetField]) - Convert2Decimal(dr[_amtn_net_zdzk]);
                        }
                    }


                }
            
        }
    }
}
