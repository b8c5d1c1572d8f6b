/*
 * Supplies static helpers for document-entry forms. It looks up agreed prices and discounts for a
 * product line, customer discount multipliers and tax rates, and checks customer, department, task
 * and department-route codes, showing a message box when a check fails. It also rounds quantities,
 * derives standard and unit costs from server data or BOM rows, and removes system menu items from
 * a form. Most lookups build a parameter dictionary whose first entry has an operation name as its
 * key and an empty value, then send it to "Mrpcond.rem" or "MrpABA.rem" through
 * CDataSetDataManager. Master rows are read either from the locally cached CUST, DEPT, DEPT_RO and
 * PHASE tables or through CommonHelper.GetPrdtByPrd_No.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public partial class MrpComm
    {
        /// <summary>
        /// Looks up a price with PRICE_ID fixed at "3" and the caller's Bil_Type. Returns true
        /// whenever the server returns at least one row, even if its price and discount are zero.
        /// Up_DefB_Check does not require a positive value, unlike Up_Def_Check.
        /// </summary>
        public static bool Up_DefB_Check(string Bil_ID, string Bil_Type, string Cus_NO, string Cur_ID, string Prd_No, string Prd_Mark, string ZC_NO, string rUnit, string Sup_Prd_No, decimal Qty, DateTime Bil_DD, out decimal Up_Rtn, out decimal Dis_Rtn, out bool isUnitofUp_Def, string sCus_Area = null)
        {
            bool found = false;
            Up_Rtn = 0m;
            Dis_Rtn = 0m;
            isUnitofUp_Def = false;
            string cusArea = sCus_Area;
            // An empty currency is sent as "000000", so a blank currency and that code pick the
            // same price records.
            if (Cur_ID.Length == 0)
            {
                Cur_ID = "000000";
            }
            bool flag2 = Bil_ID.Equals("TW") || Bil_ID.Equals("PO");
            string prdKnd = "";
            // The product row supplies the product kind (IDX1) and the package sizes used for QTY2
            // and QTY3.
            DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(Prd_No);
            prdKnd = prdtByPrd_No["IDX1"].ToString();
            DataRow custRow;
            // The customer's area is read from the cached CUST table only when the caller passed
            // none, so a caller-supplied area always takes precedence.
            if (string.IsNullOrEmpty(cusArea) && Cus_NO.Length > 0)
            {
                custRow = new DataAssistant().LocalDataAssistant("CUST").Find(Cus_NO);
                if (custRow != null)
                {
                    cusArea = custRow["CUS_ARE"].ToString();
                }
            }

            decimal qty2 = 0.0m;
            decimal qty3 = 0.0m;
            // Converts the quantity into the second package unit, but only if that unit is named
            // and its size is positive, which also prevents division by zero. For example, Qty 24
            // with PK2_QTY 12 sends QTY2 = 2, and without a second unit QTY2 stays 0.
            if (prdtByPrd_No["PK2_UT"].ToString().Length > 0 && Convert2Decimal(prdtByPrd_No["PK2_QTY"]) > 0.0m)
            {
                qty2 = Qty / Convert2Decimal(prdtByPrd_No["PK2_QTY"]);
            }

            if (prdtByPrd_No["PK3_UT"].ToString().Length > 0 && Convert2Decimal(prdtByPrd_No["PK3_QTY"]) > 0.0m)
            {
                qty3 = Qty / Convert2Decimal(prdtByPrd_No["PK3_QTY"]);
            }

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("Up_DefB_Check", "");
            parameters.Add("PRICE_ID", "3");
            parameters.Add("BIL_TYPE", Bil_Type);
            parameters.Add("CUS_NO", Cus_NO);
            parameters.Add("CUR_ID", Cur_ID);
            parameters.Add("CUS_ARE", cusArea);
            parameters.Add("PRD_NO", Prd_No);
            parameters.Add("PRD_MARK", Prd_Mark);
            parameters.Add("UNIT", rUnit);
            parameters.Add("SUP_PRD_NO", Sup_Prd_No);
            parameters.Add("ZC_NO", ZC_NO);
            parameters.Add("PRD_KND", prdKnd);
            parameters.Add("QTY", Qty);
            parameters.Add("QTY2", qty2);
            parameters.Add("QTY3", qty3);
            parameters.Add("BIL_DD", Bil_DD);
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
            // Only the first returned row is used. ISUNITOFUP_DEF counts as true only for the
            // exact string "T".
            if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
            {
                DataRow upRow = dataSet.Tables[0].Rows[0];
                Up_Rtn = Convert2Decimal(upRow["UP_RTN"]);
                Dis_Rtn = Convert2Decimal(upRow["DIS_CNT"]);
                isUnitofUp_Def = upRow["ISUNITOFUP_DEF"].ToString().Equals("T");
                found = true;
            }

            return found;
        }

        /// <summary>
        /// Returns a multiplier for prices, not a percentage. An OBJ_ID of "3" with price_ID "2"
        /// gives 1, and otherwise RTO_DISCNT is scaled down, so 95 becomes 0.95.
        /// </summary>
        public static decimal GetRto_Discnt(string Cus_NO, string price_ID)
        {
            decimal result = 0.0m;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("GetCustbyCus_NO", "");
            parameters.Add("CUS_NO", Cus_NO);
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("MrpABA.rem", parameters);
            if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
            {
                DataTable dataTable = dataSet.Tables[0];
                DataRow dataRow = dataTable.Rows[0];
                if (dataRow != null)
                {
                    if (dataRow["OBJ_ID"].ToString().Equals("3") && price_ID.Equals("2"))
                    {
                        result = 1.00m;
                    }
                    else
                    {
                        result = Convert2Decimal(dataRow["RTO_DISCNT"]) * 0.01m;
                    }
                }
            }

            // A missing customer or a zero rate becomes 1, so multiplying a price by this result
            // never sets it to zero.
            if (result == 0.0m)
            {
                result = 1.00m;
            }

            return result;
        }

        /// <summary>
        /// Resolves the price and discount for a line and returns true only when either one is
        /// positive. When GetOfDUp_Def is set, DUp_Def_Check is tried first and its price is scaled
        /// by GetRto_Discnt. Otherwise, or if that check finds nothing, the UP_DEF_CHECK_NEW query
        /// is run. When the server returns a second table, Qty_DZList is refilled from it.
        /// </summary>
        public static bool Up_Def_Check(string Bil_ID, string BIL_TYPE, string Cus_NO, string Cur_ID, string Prd_No, string Prd_Mark, string BZ_Knd, string rUnit, string Sup_Prd_No, decimal Qty, DateTime Bil_DD, out decimal Up_Rtn, out decimal Dis_Rtn, DataTable Qty_DZList, out bool Flag, bool GetOfDUp_Def = false, decimal OldQty = 0.0m, string sCus_Area = null)
        {
            bool found = false;
            Up_Rtn = 0.0m;
            Dis_Rtn = 0.0m;
            if (Cur_ID.Length == 0)
            {
                Cur_ID = "000000";
            }

            Flag = false;
            string cusArea = sCus_Area;
            // The bill ID is matched by substring against this comma list, so "SO" gives PRICE_ID
            // "1" and any other ID gives "2". An empty Bil_ID also gives "1", because every string
            // contains the empty string.
            string saleBilIds = "SA,SB,SD,SO,SR,LN,LB,QC,CK";
            string priceId;
            if (saleBilIds.Contains(Bil_ID))
            {
                priceId = "1";
            }
            else
            {
                priceId = "2";
            }

            // DUp_Def_Check resets Up_Rtn and Dis_Rtn to zero when it finds nothing. The fallback
            // query below then overwrites them, so a failed first attempt leaves no leftover
            // values.
            if (GetOfDUp_Def && DUp_Def_Check(Bil_ID, BIL_TYPE, Cus_NO, Cur_ID, Prd_No, Prd_Mark, BZ_Knd, rUnit, Sup_Prd_No, Qty, Bil_DD, out Up_Rtn, out Dis_Rtn, Qty_DZList, out Flag, cusArea))
            {
                found = true;
                // The customer discount multiplier is applied only on this path. A price found by
                // the fallback query below is returned unscaled.
                Up_Rtn *= GetRto_Discnt(Cus_NO, priceId);
                return found;
            }

            string prdKnd = "";
            DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(Prd_No);
            prdKnd = prdtByPrd_No["IDX1"].ToString();
            DataRow custRow;
            if (string.IsNullOrEmpty(cusArea) && Cus_NO.Length > 0)
            {
                custRow = new DataAssistant().LocalDataAssistant("CUST").Find(Cus_NO);
                if (custRow != null)
                {
                    cusArea = custRow["CUS_ARE"].ToString();
                }
            }

            decimal qty2 = 0.0m;
            decimal qty3 = 0.0m;
            if (prdtByPrd_No["PK2_UT"].ToString().Length > 0 && Convert2Decimal(prdtByPrd_No["PK2_QTY"]) > 0.0m)
            {
                qty2 = Qty / Convert2Decimal(prdtByPrd_No["PK2_QTY"]);
            }

            if (prdtByPrd_No["PK3_UT"].ToString().Length > 0 && Convert2Decimal(prdtByPrd_No["PK3_QTY"]) > 0.0m)
            {
                qty3 = Qty / Convert2Decimal(prdtByPrd_No["PK3_QTY"]);
            }

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("UP_DEF_CHECK_NEW", "");
            parameters.Add("PRICE_ID", priceId);
            parameters.Add("BIL_TYPE", BIL_TYPE);
            parameters.Add("CUS_NO", Cus_NO);
            parameters.Add("CUR_ID", Cur_ID);
            parameters.Add("CUS_ARE", cusArea);
            parameters.Add("PRD_NO", Prd_No);
            parameters.Add("PRD_MARK", Prd_Mark);
            parameters.Add("UNIT", rUnit);
            parameters.Add("SUP_PRD_NO", Sup_Prd_No);
            parameters.Add("BZ_KND", BZ_Knd);
            parameters.Add("PRD_KND", prdKnd);
            parameters.Add("QTY", Qty);
            parameters.Add("QTY2", qty2);
            parameters.Add("QTY3", qty3);
            parameters.Add("BIL_DD", Bil_DD);
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
            if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
            {
                DataRow upRow = dataSet.Tables[0].Rows[0];
                Up_Rtn = Convert2Decimal(upRow["UP_RTN"]);
                Dis_Rtn = Convert2Decimal(upRow["DIS_CNT"]);
                upRow["ISUNITOFUP_DEF"].ToString().Equals("T");
                // A second result table holds extra rows, which replace the caller's Qty_DZList in
                // place. A null list is skipped through the null-conditional calls.
                if (dataSet.Tables.Count > 1)
                {
                    Qty_DZList?.Clear();
                    Qty_DZList?.Merge(dataSet.Tables[1]);
                }

                // A returned row with both price and discount at zero counts as not found. The
                // caller then gets false, with both out values at zero.
                if (Up_Rtn > 0.0m || Dis_Rtn > 0.0m)
                {
                    found = true;
                }
            }

            return found;
        }

        /// <summary>
        /// Runs the same lookup as Up_Def_Check, with identical parameter rules, under the
        /// DUP_DEF_CHECK operation. Up_Def_Check calls this first when asked. It returns true only
        /// for a positive price or discount, and when a second table comes back it replaces the
        /// contents of Qty_DZList.
        /// </summary>
        public static bool DUp_Def_Check(string Bil_ID, string Bil_Type, string Cus_NO, string Cur_ID, string Prd_No, string Prd_Mark, string BZ_Knd, string rUnit, string Sup_Prd_No, decimal Qty, DateTime Bil_DD, out decimal Up_Rtn, out decimal Dis_Rtn, DataTable Qty_DZList, out bool Flag, string sCus_Area = null)
        {
            bool found = false;
            if (Cur_ID.Length == 0)
            {
                Cur_ID = "000000";
            }

            Up_Rtn = 0.0m;
            Dis_Rtn = 0.0m;
            Flag = false;
            string cusArea = sCus_Area;
            // The same substring rule applies: sale-type bill IDs send PRICE_ID "1" and all others
            // send "2".
            string saleBilIds = "SA,SB,SD,SO,SR,LN,LB,QC,CK";
            string priceId = string.Empty;
            if (saleBilIds.Contains(Bil_ID))
            {
                priceId = "1";
            }
            else
            {
                priceId = "2";
            }

            string prdKnd = "";
            DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(Prd_No);
            prdKnd = prdtByPrd_No["IDX1"].ToString();
            DataRow custRow;
            if (string.IsNullOrEmpty(cusArea) && Cus_NO.Length > 0)
            {
                custRow = new DataAssistant().LocalDataAssistant("CUST").Find(Cus_NO);
                if (custRow != null)
                {
                    cusArea = custRow["CUS_ARE"].ToString();
                }
            }

            decimal qty2 = 0.0m;
            decimal qty3 = 0.0m;
            if (prdtByPrd_No["PK2_UT"].ToString().Length > 0 && Convert2Decimal(prdtByPrd_No["PK2_QTY"]) > 0.0m)
            {
                qty2 = Qty / Convert2Decimal(prdtByPrd_No["PK2_QTY"]);
            }

            if (prdtByPrd_No["PK3_UT"].ToString().Length > 0 && Convert2Decimal(prdtByPrd_No["PK3_QTY"]) > 0.0m)
            {
                qty3 = Qty / Convert2Decimal(prdtByPrd_No["PK3_QTY"]);
            }

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("DUP_DEF_CHECK", "");
            parameters.Add("PRICE_ID", priceId);
            parameters.Add("BIL_TYPE", Bil_Type);
            parameters.Add("CUS_NO", Cus_NO);
            parameters.Add("CUR_ID", Cur_ID);
            parameters.Add("CUS_ARE", cusArea);
            parameters.Add("PRD_NO", Prd_No);
            parameters.Add("PRD_MARK", Prd_Mark);
            parameters.Add("UNIT", rUnit);
            parameters.Add("SUP_PRD_NO", Sup_Prd_No);
            parameters.Add("BZ_KND", BZ_Knd);
            parameters.Add("PRD_KND", prdKnd);
            parameters.Add("QTY", Qty);
            parameters.Add("QTY2", qty2);
            parameters.Add("QTY3", qty3);
            parameters.Add("BIL_DD", Bil_DD);
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
            if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
            {
                DataRow upRow = dataSet.Tables[0].Rows[0];
                Up_Rtn = Convert2Decimal(upRow["UP_RTN"]);
                Dis_Rtn = Convert2Decimal(upRow["DIS_CNT"]);
                if (dataSet.Tables.Count > 1)
                {
                    // Clear comes before Merge so that rows from an earlier lookup do not build up
                    // in the caller's table.
                    Qty_DZList?.Clear();
                    Qty_DZList?.Merge(dataSet.Tables[1]);
                }

                if (Up_Rtn > 0.0m || Dis_Rtn > 0.0m)
                {
                    found = true;
                }
            }

            return found;
        }

        public static decimal GetRTO_TAX(string rCUS_NO, string rPRD_NO)
        {
            return SPC_TAX(rCUS_NO, rPRD_NO);
        }

        /// <summary>
        /// Picks a tax rate by trying sources in the order given in _option, where ';' separates
        /// entries. "1" is this row's RTO_TAX and "2" is the configured lookup in SPC_TAX. Each
        /// source is consulted only while the rate is still zero, so the first nonzero one wins.
        /// For example, "2;1" prefers the looked-up rate and falls back to the row.
        /// </summary>
        public static decimal GetRTO_TAX_EX(string _option, DataRow _dr, string rCUS_NO, string rPRD_NO)
        {
            // The row's rate is read before the options are parsed, so _dr must have an RTO_TAX
            // column even when option "1" is not used.
            decimal rowRtoTax = CommonHelper.Convert2Decimal(_dr["RTO_TAX"]);
            // An empty option string means row first, then lookup. Unrecognised entries are
            // ignored by the switch.
            if (_option == "")
            {
                _option = "1;2";
            }

            string option = "";
            decimal rtoTax = 0.0m;
            string[] options = _option.Split(';');
            foreach (string item in options)
            {
                option = item;
                switch (option)
                {
                    case "1":
                        if (rtoTax == 0.0m)
                        {
                            rtoTax = rowRtoTax;
                        }
                        break;
                    case "2":
                        if (rtoTax == 0.0m)
                        {
                            rtoTax = GetRTO_TAX(rCUS_NO, rPRD_NO);
                        }
                        break;
                }
            }

            return rtoTax;
        }

        /// <summary>
        /// Walks the company's SELTAX list in order. "1" means the customer-product rate, "2" the
        /// product's SPC_TAX and "3" the customer's RTO_TAX, and the first nonzero rate stops the
        /// loop. For example, with SELTAX "2;3", a product rate of 0 and a customer rate of 5, the
        /// result is 5. An empty product number or empty SELTAX returns 0 without any lookup.
        /// </summary>
        public static decimal SPC_TAX(string rCUS_NO, string rPRD_NO)
        {
            decimal result = 0.0m;
            if (rPRD_NO.Length == 0 || CompHelper.Information.CompanyInfo.SELTAX.Length == 0)
            {
                return result;
            }

            string[] selTaxSources = CompHelper.Information.CompanyInfo.SELTAX.Split(';');
            for (int i = 0; i < selTaxSources.Length; i++)
            {
                if (selTaxSources[i].Equals("1"))
                {
                    DataRow prdtCusRow = GetdrFromPrdt_Cus(rPRD_NO, rCUS_NO);
                    if (prdtCusRow != null)
                    {
                        result = Convert2Decimal(prdtCusRow["RTO_TAX"]);
                    }
                }
                else if (selTaxSources[i].Equals("2"))
                {
                    DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(rPRD_NO);
                    if (prdtByPrd_No != null)
                    {
                        result = Convert2Decimal(prdtByPrd_No["SPC_TAX"]);
                    }
                }
                else if (selTaxSources[i].Equals("3"))
                {
                    DataRow custByCus_No = GetCustByCus_No(rCUS_NO);
                    if (custByCus_No != null)
                    {
                        result = Convert2Decimal(custByCus_No["RTO_TAX"]);
                    }
                }

                // A source with no row or a zero rate leaves the result at zero, so the loop goes
                // on to the next source.
                if (result != 0.0m)
                {
                    break;
                }
            }

            return result;
        }

        public static DataRow GetCustByCus_No(string rCus_NO)
        {
            return new DataAssistant().LocalDataAssistant("CUST").Find(rCus_NO);
        }

        /// <summary>
        /// Fetches the warehouse tree data for rWH from the server. The result is returned as is,
        /// and may be null.
        /// </summary>
        public static PriratecDataSet fn_GetWhTree(string rWH)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("fn_GetWhTree", "");
            parameters.Add("WH", rWH);
            return CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
        }

        /// <summary>
        /// Returns the rows of the warehouse tree for rWH with the row for rWH itself removed, so
        /// only the other warehouses remain. Returns null when the server sends no data set.
        /// </summary>
        public static DataTable GetWH_DW(string rWH)
        {
            DataTable dataTable = null;
            PriratecDataSet dataSet = fn_GetWhTree(rWH);
            if (dataSet != null)
            {
                dataTable = dataSet.Tables[0];
                for (int i = 0; i <= dataTable.Rows.Count - 1; i++)
                {
                    if (dataTable.Rows[i]["WH"].ToString().Equals(rWH))
                    {
                        // Only the first matching row is removed. The break also stops the loop
                        // from going on with indexes that shifted after RemoveAt.
                        dataTable.Rows.RemoveAt(i);
                        break;
                    }
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Returns the first row found for the plan number, or null when nothing matches.
        /// </summary>
        public static DataRow MF_JHFindKey(string rJH_NO)
        {
            DataRow result = null;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("Tbl_Mf_JHFindKey", "");
            parameters.Add("JH_NO", rJH_NO);
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
            if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
            {
                result = dataSet.Tables[0].Rows[0];
            }

            return result;
        }

        /// <summary>
        /// Returns the first row found for the manufacturing order number, or null when nothing
        /// matches.
        /// </summary>
        public static DataRow MF_MOFindKey(string rMO_NO)
        {
            DataRow result = null;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("Tbl_Mf_MOFindKey", "");
            parameters.Add("MO_NO", rMO_NO);
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
            if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
            {
                result = dataSet.Tables[0].Rows[0];
            }

            return result;
        }

        /// <summary>
        /// Returns true for a usable customer, or when no customer number is given. The checks run
        /// in order: the customer exists, it has a non-empty CHK_MAN (only if that column exists),
        /// its OBJ_ID is not "2", and the posting date is not after END_DD. Only the message for
        /// the first failing check is shown.
        /// </summary>
        public static bool CusNoExists(string rCus_NO, DateTime PS_DD)
        {
            bool result = true;
            if (rCus_NO.Length > 0)
            {
                DataRow custRow = new DataAssistant().LocalDataAssistant("CUST").Find(rCus_NO);
                if (custRow == null)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CUSNO_NOTEXIST"]);
                    result = false;
                }
                else if (custRow.Table.Columns.Contains("CHK_MAN") && custRow["CHK_MAN"].ToString().Length == 0)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CUSNO_NOTCHK"]);
                    result = false;
                }
                else if (custRow["OBJ_ID"].ToString().Equals("2"))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CUSNO_NOT2"]);
                    result = false;
                }
                else if (MrpConvert.DatetimeNotZero(custRow["END_DD"]) && PS_DD > MrpConvert.AsDatetime(custRow["END_DD"]))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CUSNO_END"]);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Performs the same checks as CusNoExists, except that customers with OBJ_ID "1" are
        /// rejected instead of "2", each with its own message.
        /// </summary>
        public static bool CusNoExists_23(string rCus_NO, DateTime PS_DD)
        {
            bool result = true;
            if (rCus_NO.Length > 0)
            {
                DataRow custRow = new DataAssistant().LocalDataAssistant("CUST").Find(rCus_NO);
                if (custRow == null)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CUSNO_NOTEXIST"]);
                    result = false;
                }
                else if (custRow.Table.Columns.Contains("CHK_MAN") && custRow["CHK_MAN"].ToString().Length == 0)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CUSNO_NOTCHK"]);
                    result = false;
                }
                else if (custRow["OBJ_ID"].ToString().Equals("1"))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CUSNO_NO1TEXIST"]);
                    result = false;
                }
                else if (MrpConvert.DatetimeNotZero(custRow["END_DD"]) && PS_DD > MrpConvert.AsDatetime(custRow["END_DD"]))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CUSNO_END"]);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the row's task against the PHASE table for its case. A row counts as valid when
        /// it has no TASK_ID column, or its TASK_ID is empty or "0". When SetOldValue is true, a
        /// failed check writes iOldTASK_ID back into the row.
        /// </summary>
        public static bool ValidateTASK_ID(DataRow dr, string iOldTASK_ID, string sOS_DDFldName, bool SetOldValue)
        {
            bool result = true;
            bool isValid = true;
            if (!dr.Table.Columns.Contains("TASK_ID"))
            {
                return result;
            }

            if (dr["TASK_ID"].ToString().Length == 0)
            {
                return result;
            }

            if (dr["TASK_ID"].ToString().Equals("0"))
            {
                return result;
            }

            // The case number comes from CAS_NO, then from SO_CAS_NO when that column exists.
            // Without a case number the task cannot be looked up.
            string casNo = dr["CAS_NO"].ToString();
            if (casNo.Length == 0 && dr.Table.Columns.Contains("SO_CAS_NO"))
            {
                casNo = dr["SO_CAS_NO"].ToString();
            }

            if (casNo.Length == 0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["MRP.HINT.CAS_NOFIRST"]);
                // On this path the old value is restored even when it is empty. After a failed
                // PHASE check it is restored only if it is non-empty.
                if (SetOldValue)
                {
                    dr["TASK_ID"] = iOldTASK_ID;
                }

                result = false;
                return result;
            }

            Convert.ToInt32(dr["TASK_ID"]);
            string taskId = dr["TASK_ID"].ToString();
            // The PHASE lookup takes two keys in this order: task ID, then case number. The task
            // must exist and its PERIOD_ID must be exactly "T".
            DataRow phaseRow = new DataAssistant().LocalDataAssistant("PHASE").Find(taskId, casNo);
            if (phaseRow == null)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["MRP.HINT.TASKNOTEXISTS,PARAM=" + casNo + ",PARAM=" + taskId]);
                isValid = false;
            }
            else if (!phaseRow["PERIOD_ID"].Equals("T"))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["MRP.HINT.PERIODNOTT,PARAM=" + taskId]);
                isValid = false;
            }

            if (SetOldValue && !isValid && iOldTASK_ID.Length > 0)
            {
                dr["TASK_ID"] = iOldTASK_ID;
            }

            result = isValid;
            return result;
        }

        /// <summary>
        /// Returns true when the department is invalid, and false for a valid or empty code. A
        /// missing department prompts only when Prompt is set, but the stop-date and
        /// production-type failures always show a message. The stop date is checked only when PS_DD
        /// is after ZeroDate.
        /// </summary>
        public static bool DepIsInValid(string Dep_Value, bool Prompt, DateTime PS_DD, MAKE_ID MK_ID)
        {
            bool result = false;
            if (Dep_Value.Length == 0)
            {
                return result;
            }

            DataRow deptRow = new DataAssistant().LocalDataAssistant("DEPT").Find(Dep_Value);
            if (deptRow == null)
            {
                result = true;
                if (result && Prompt)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.DEP_NOTEXIST,PARAM=" + Dep_Value]);
                }
            }
            else if (PS_DD > MrpComm.ZeroDate() && MrpConvert.DatetimeNotZero(deptRow["STOP_DD"]) && PS_DD > MrpConvert.AsDatetime(deptRow["STOP_DD"]))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["FIX.MF_FX.DEP_STOP,PARAM=" + Dep_Value]);
                result = true;
            }
            else
            {
                // MAKE_ID "2" is rejected for SC, and "1" or empty is rejected for GL.
                // MAKE_ID.SC_GL matches neither branch, so it accepts any type.
                string makeId = deptRow["MAKE_ID"].ToString();
                if (MK_ID == MAKE_ID.SC && makeId.Equals("2"))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MRP.HINT.DEPNOTSC,PARAM=" + Dep_Value]);
                    result = true;
                }
                else if (MK_ID == MAKE_ID.GL && (makeId.Equals("1") || makeId.Length == 0))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MRP.HINT.DEPNOTGL,PARAM=" + Dep_Value]);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Derives a unit price by dividing the total cost by the quantity converted to unit "1".
        /// For example, a cost of 120 over a converted quantity of 12 gives 10. A zero converted
        /// quantity returns 0 instead of dividing.
        /// </summary>
        public static decimal GetUp_Main(string sPrd_No, string sUnit, decimal sQty, decimal sCst)
        {
            decimal result = 0.0m;
            decimal unitQty = CommonHelper.GetUnitQty(sPrd_No, sQty, sUnit, "1");
            if (unitQty != 0.0m)
            {
                result = sCst / unitQty;
            }

            return result;
        }

        /// <summary>
        /// Asks the server for a standard unit cost. An empty product number, or a bill date not
        /// after ZeroDate, returns 0 without calling the server.
        /// </summary>
        public static decimal GenCst_UnitFromCst_STD(string rWH, string rPrd_No, string rPrd_Mark, DateTime rBil_DD, string sIdNo)
        {
            decimal result = 0.0m;
            if (rPrd_No.Length == 0 || rBil_DD <= ZeroDate())
            {
                return result;
            }

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("GenCst_UnitFromCst_STD", "");
            parameters.Add("WH", rWH);
            parameters.Add("PRD_NO", rPrd_No);
            parameters.Add("PRD_MARK", rPrd_Mark);
            parameters.Add("BIL_DD", rBil_DD);
            parameters.Add("ID_NO", sIdNo);
            result = CDecimalDataManager.GetDecimal("Mrpcond.rem", parameters);
            return result;
        }

        /// <summary>
        /// Passes ZeroDate and MAKE_ID.SC_GL, so the stop-date and production-type checks are
        /// skipped and only the department's existence is tested.
        /// </summary>
        public static bool DepIsInValid(string Dep_Value, bool Prompt)
        {
            return DepIsInValid(Dep_Value, Prompt, ZeroDate(), MAKE_ID.SC_GL);
        }

        /// <summary>
        /// Same as the two-argument overload, but with prompting off, so a missing department
        /// returns true with no message.
        /// </summary>
        public static bool DepIsInValid(string Dep_Value)
        {
            return DepIsInValid(Dep_Value, false, ZeroDate(), MAKE_ID.SC_GL);
        }

        /// <summary>
        /// Returns true, and shows a message, when a non-empty department route code is not found
        /// in the cached DEPT_RO table. An empty code returns false without a lookup.
        /// </summary>
        public static bool DepRo_NoIsValid(string DepRo_No)
        {
            bool result = false;
            if (DepRo_No.Length == 0)
            {
                return result;
            }

            DataRow depRoRow = new DataAssistant().LocalDataAssistant("DEPT_RO").Find(DepRo_No);
            if (depRoRow == null)
            {
                result = true;
            }

            if (result)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.DEPNONOTEXISTS"]);
            }

            return result;
        }

        /// <summary>
        /// Maps a unit selector to the product's unit name: "1" gives UT, "2" gives PK2_UT and "3"
        /// gives PK3_UT. Any other selector, or an unknown product, gives an empty string.
        /// </summary>
        public static string Unit_Name(string rPRD_NO, string AUnit)
        {
            string result = string.Empty;
            DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(rPRD_NO);
            if (prdtByPrd_No != null)
            {
                switch (AUnit)
                {
                    case "1":
                        result = prdtByPrd_No["UT"].ToString();
                        break;
                    case "2":
                        result = prdtByPrd_No["PK2_UT"].ToString();
                        break;
                    case "3":
                        result = prdtByPrd_No["PK3_UT"].ToString();
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// The arguments are passed in reordered form, so iPRD_POI becomes the decimal-place count
        /// and iROUNDBYPOINT becomes the rounding kind for FLOAT_CUT.
        /// </summary>
        public static decimal fRoundbyPrdPoint(decimal dQty, int iROUNDBYPOINT, int iPRD_POI)
        {
            return FLOAT_CUT(dQty, iPRD_POI, iROUNDBYPOINT);
        }

        /// <summary>
        /// Rounds VALUES to POINTER decimal places: KIND 1 rounds to nearest, 2 rounds up with
        /// Ceiling, and 3 rounds down with Floor. For example, 2.345 with POINTER 2 gives 2.35 for
        /// KIND 2 and 2.34 for KIND 3. Zero is returned unchanged.
        /// </summary>
        public static decimal FLOAT_CUT(decimal VALUES, int POINTER, int KIND)
        {
            decimal scale;
            decimal result = VALUES;
            if (VALUES == 0.0m)
            {
                return result;
            }

            // Math.Round on a decimal rounds midpoints to even by default, so 2.345 becomes 2.34
            // and 2.355 becomes 2.36.
            if (KIND == 1 && POINTER >= 0)
            {
                result = Math.Round(VALUES, POINTER);
                return result;
            }

            // Scaling by a power of ten lets the whole-number Ceiling and Floor act at any digit.
            // A negative POINTER scales down, so 1234 with POINTER -1 and KIND 3 gives 123.4,
            // floored to 123, and returns 1230.
            scale = Convert.ToDecimal(Math.Pow(10.0, POINTER));
            VALUES *= scale;
            switch (KIND)
            {
                case 1:
                    VALUES = Math.Round(VALUES) / scale;
                    break;
                case 2:
                    VALUES = Math.Ceiling(VALUES) / scale;
                    break;
                case 3:
                    VALUES = Math.Floor(VALUES) / scale;
                    break;
            }

            result = VALUES;
            return result;
        }

        /// <summary>
        /// Returns 1, 0 or -1 as a decimal, according to whether f1 is greater than, equal to or
        /// less than f2.
        /// </summary>
        public static decimal CompareFloat(decimal f1, decimal f2)
        {
            decimal result = 0.0m;
            if (f1 > f2)
            {
                result = 1.00m;
            }
            else if (f1 == f2)
            {
                result = 0.0m;
            }
            else
            {
                result = -1.00m;
            }

            return result;
        }

        /// <summary>
        /// Reads a BOM row and returns its UP_STD, setting the five cost parts to per-unit values.
        /// The first table is used if it has rows, otherwise the second one. If the effective
        /// quantity is not positive, every output stays 0.
        /// </summary>
        public static decimal GetUpCstFromBomForLGF(string ID_NO, string rPrd_No, string rPrd_Mark, string rWH, string rUnit, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT)
        {
            decimal result = 0.0m;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("GetUpCstFromBomForLGF", "");
            parameters.Add("ID_NO", ID_NO);
            parameters.Add("PRD_NO", rPrd_No);
            parameters.Add("PRD_MARK", rPrd_Mark);
            parameters.Add("WH", rWH);
            CST_STD_ML = 0.0m;
            CST_SMAN = 0.0m;
            CST_SPRD = 0.0m;
            CST_SMAK = 0.0m;
            CST_SOUT = 0.0m;
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
            if (dataSet != null)
            {
                DataTable bomTable;
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    bomTable = dataSet.Tables[0];
                }
                else
                {
                    bomTable = dataSet.Tables[1];
                }

                if (bomTable.Rows.Count > 0)
                {
                    DataRow bomRow = bomTable.Rows[0];
                    decimal bomQty;
                    bomQty = Convert2Decimal(bomRow["QTY"]);
                    // The BOM quantity is converted to the caller's unit before the fixed loss is
                    // added, so both are in the same unit.
                    if (!bomRow["UNIT"].ToString().Equals(rUnit))
                    {
                        bomQty = ReCalcQTY(rPrd_No, bomRow["UNIT"].ToString(), rUnit, bomQty);
                    }

                    bomQty += Convert2Decimal(bomRow["QTY_LOST_FIX"]);
                    // For example, QTY 10 plus QTY_LOST_FIX 2 gives 12, and a CST_ML of 60 becomes
                    // a CST_STD_ML of 5. UP_STD itself is returned without this division.
                    if (bomQty > 0.0m)
                    {
                        result = Convert2Decimal(bomRow["UP_STD"]);
                        CST_STD_ML = Convert2Decimal(bomRow["CST_ML"]) / bomQty;
                        CST_SMAN = Convert2Decimal(bomRow["CST_MAN"]) / bomQty;
                        CST_SPRD = Convert2Decimal(bomRow["CST_PRD"]) / bomQty;
                        CST_SMAK = Convert2Decimal(bomRow["CST_MAK"]) / bomQty;
                        CST_SOUT = Convert2Decimal(bomRow["CST_OUT"]) / bomQty;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same table choice as GetUpCstFromBomForLGF: the first table if it has rows,
        /// otherwise the second. It returns only the first row's UP_STD, or 0 when neither table
        /// has a row.
        /// </summary>
        public static decimal GetUpCstFromBom(string ID_NO, string rPrd_No, string rPrd_Mark, string rWH, string rUnit)
        {
            decimal result = 0.0m;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("GetUpCstFromBom", "");
            parameters.Add("ID_NO", ID_NO);
            parameters.Add("PRD_NO", rPrd_No);
            parameters.Add("PRD_MARK", rPrd_Mark);
            parameters.Add("WH", rWH);
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
            if (dataSet != null)
            {
                DataTable bomTable;
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    bomTable = dataSet.Tables[0];
                }
                else
                {
                    bomTable = dataSet.Tables[1];
                }

                if (bomTable.Rows.Count > 0)
                {
                    DataRow bomRow = bomTable.Rows[0];
                    result = Convert2Decimal(bomRow["UP_STD"]);
                }
            }

            return result;
        }

        /// <summary>
        /// Rounds to a whole number using the decimal default of midpoint to even, so 2.5 gives 2
        /// and 3.5 gives 4.
        /// </summary>
        public static decimal GetInt(decimal rQTY)
        {
            return Math.Round(rQTY, 0);
        }

        /// <summary>
        /// Removes the last two items of the form's system menu by position. Reading form.Handle
        /// creates the window handle if it does not exist yet.
        /// </summary>
        public static void DisableFormSysMenuButton(Form form)
        {
            nint hwnd = form.Handle;
            nint systemMenu = GetSystemMenu(hwnd, bRevert: false);
            int menuItemCount = GetMenuItemCount(systemMenu);
            // The last item is removed first, so the index of the second-to-last item is still
            // valid for the next call. In the reverse order, the second removal would point past
            // the end of the menu.
            RemoveMenu(systemMenu, menuItemCount - 1, MF_BYPOSITION);
            RemoveMenu(systemMenu, menuItemCount - 2, MF_BYPOSITION);
        }
    }
}
