/*
 * Helpers for document-editing forms that work on ADO.NET DataRows and DataTables. They fill
 * customer product numbers onto a detail row, strip blank detail rows and renumber a sequence
 * column, convert quantities and unit prices between a product's main and package units, and build
 * package-count text. Most lookups create a new DataAssistant and call LocalDataAssistant(name)
 * with Find or Select on a locally held data source, while some queries go as SQL text to the
 * "Query_Service.rem" data manager. Product lookup by customer number or by barcode tries several
 * sources in turn and opens a chooser form when more than one candidate remains; cancelling that
 * form yields a one-column row holding "cancel" instead of null. The rest are configuration checks
 * read from company property tables, a select-list builder and an RSA helper that returns hex
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using Priratec.Global;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        #region 根据传入客户产品编码带出差异单品牌与物料号
        /// <summary>
        /// 根据传入客户产品编码带出差异单品牌与物料号
        /// </summary>
        /// <param name="cusno">客户编号</param>
        /// <param name="objDRV">当前选中行</param>
        public static void setSuperNo(string cusno, DataRow objDRV)
        {
            // area stays empty when the customer is not in the local CUST data, and is then passed
            // on empty to the lookup.
            string area = string.Empty;
            // An empty customer number leaves the row untouched.
            if (string.IsNullOrEmpty(cusno))
            {
                return;
            }
            // The key array holds just the customer number; a null result is handled by the check
            // below.
            DataRow custDr = new DataAssistant().LocalDataAssistant("CUST").Find(new object[] { cusno });
            if (custDr != null)
            {
                area = custDr["CUS_ARE"].ToString();
            }
            if (!string.IsNullOrEmpty(cusno) || !string.IsNullOrEmpty(area))
            {
                // Candidate customer product rows come from the row's PRD_NO and PRD_MARK plus the
                // customer and its area; below only STOP_DD, SUP_PRD_NO, SUP_PRD_NAME and
                // SUP_PRD_MARK are read from them.
                DataTable sDt = CommonHelper.GetPrdtCus1SupPrdNo1(objDRV["PRD_NO"].ToString(), cusno, area, objDRV["PRD_MARK"].ToString());
                DataRow[] sfdr;
                DataRow sDr;
                // A candidate is active when STOP_DD is null or later than now, compared against
                // the current time formatted as "yyyy-MM-dd HH:mm:ss". When no candidate is active
                // the else branch blanks the supplier fields.
                if (sDt.Select("STOP_DD IS NULL OR STOP_DD>'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'").Length > 0)
                {
                    // An existing supplier number is kept if it matches an active candidate;
                    // otherwise the first active candidate replaces it.
                    if (!string.IsNullOrEmpty(objDRV["SUP_PRD_NO"].ToString()))
                    {
                        // Single quotes in the existing value are doubled so the DataTable filter
                        // expression parses.
                        sfdr = sDt.Select("(STOP_DD IS NULL OR STOP_DD>'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "') AND SUP_PRD_NO='" + objDRV["SUP_PRD_NO"].ToString().Replace("'", "''") + "'");
                        if (sfdr.Length > 0)
                        {
                            // The name and mark columns are optional on the target table, so each
                            // is written only if present; the source name column is SUP_PRD_NAME,
                            // the target SUP_PRD_NM.
                            objDRV["SUP_PRD_NO"] = sfdr[0]["SUP_PRD_NO"];
                            if (objDRV.Table.Columns.Contains("SUP_PRD_NM"))
                            {
                                objDRV["SUP_PRD_NM"] = sfdr[0]["SUP_PRD_NAME"];
                            }
                            if (objDRV.Table.Columns.Contains("SUP_PRD_MARK"))
                            {
                                objDRV["SUP_PRD_MARK"] = sfdr[0]["SUP_PRD_MARK"];
                            }
                        }
                        else
                        {
                            // Index 0 exists because the outer check found at least one active
                            // row. Example: existing "A1" with active candidates "B2" and "C3"
                            // gives the row the "B2" number, name and mark.
                            sDr = sDt.Select("STOP_DD IS NULL OR STOP_DD>'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'")[0];
                            objDRV["SUP_PRD_NO"] = sDr["SUP_PRD_NO"];
                            if (objDRV.Table.Columns.Contains("SUP_PRD_NM"))
                            {
                                objDRV["SUP_PRD_NM"] = sDr["SUP_PRD_NAME"];
                            }
                            if (objDRV.Table.Columns.Contains("SUP_PRD_MARK"))
                            {
                                objDRV["SUP_PRD_MARK"] = sDr["SUP_PRD_MARK"];
                            }
                        }
                    }
                    else
                    {
                        // With no existing supplier number, the first active candidate is taken.
                        sDr = sDt.Select("STOP_DD IS NULL OR STOP_DD>'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'")[0];
                        objDRV["SUP_PRD_NO"] = sDr["SUP_PRD_NO"];
                        if (objDRV.Table.Columns.Contains("SUP_PRD_NM"))
                        {
                            objDRV["SUP_PRD_NM"] = sDr["SUP_PRD_NAME"];
                        }
                        if (objDRV.Table.Columns.Contains("SUP_PRD_MARK"))
                        {
                            objDRV["SUP_PRD_MARK"] = sDr["SUP_PRD_MARK"];
                        }
                    }
                }
                else
                {
                    // Cleared with empty strings, not DBNull.
                    objDRV["SUP_PRD_NO"] = "";
                    if (objDRV.Table.Columns.Contains("SUP_PRD_NM"))
                    {
                        objDRV["SUP_PRD_NM"] = "";
                    }
                    if (objDRV.Table.Columns.Contains("SUP_PRD_MARK"))
                    {
                        objDRV["SUP_PRD_MARK"] = "";
                    }
                }
            }
        }
        #endregion

        #region 数据完整性处理
        /// <summary>
        /// 当所有指定列的值都为空时，删除该行，如果需要则重排ITM
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="tableName"></param>
        /// <param name="columns"></param>
        /// <param name="settle"></param>
        /// <param name="isAllNull">isAllNull为ture则删除该指定列都为空的行，否则删除任意指定列为空的行</param>
        public static void ComposeData(DataSet ds, string tableName, string[] columns, bool settle, bool isAllNull)
        {
            // A table name not in the DataSet makes the call do nothing.
            if (ds.Tables.Contains(tableName))
            {
                // hasNull is set by any blank cell in any row, deleted or not, and alone gates
                // renumbering; in all-null mode a row with one blank and one filled column sets it
                // without being deleted.
                bool hasNull = false;
                DataTable dt = ds.Tables[tableName];
                // Walks backwards because Delete on an Added row removes it from Rows at once,
                // which would shift the indices of rows a forward loop has not reached.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    bool hasValue = false;
                    bool noValue = false;
                    // Rows already marked Deleted are skipped; reading their current values would
                    // throw.
                    if (dt.Rows[i].RowState != DataRowState.Deleted)
                    {
                        foreach (string column in columns)
                        {
                            // Listed columns missing from the table are ignored; if none exist,
                            // hasValue stays false.
                            if (dt.Columns.Contains(column))
                            {
                                // A cell counts as blank when it is DBNull or only whitespace
                                // after Trim.
                                if (dt.Rows[i][column] == DBNull.Value || string.IsNullOrEmpty(dt.Rows[i][column].ToString().Trim()))
                                {
                                    hasNull = true;
                                    noValue = true;
                                    // All-null mode keeps scanning in case a later column has a
                                    // value; any-null mode stops at the first blank.
                                    if (isAllNull)
                                    {
                                        continue;
                                    }
                                    else
                                        break;
                                }
                                else
                                    hasValue = true;
                            }
                        }

                        // Example with columns {PRD_NO, QTY} and a row PRD_NO="P1", QTY null:
                        // any-null mode deletes it, all-null mode keeps it.
                        if (isAllNull == false)
                        {
                            if (noValue == true)
                            {
                                dt.Rows[i].Delete();
                            }
                        }
                        else
                        {
                            // All-null mode deletes rows with no filled listed column, which
                            // includes every live row when none of the listed columns exist.
                            if (hasValue == false)
                                dt.Rows[i].Delete();
                        }
                    }
                }

                // Renumbering needs both a blank seen and settle set.
                if (hasNull && settle)
                {
                    if (dt.Columns.Contains("ITM"))
                    {
                        int p = 1;
                        // Empty filter, sorted by ITM, current rows only, so deleted rows drop
                        // out; values are reassigned 1,2,3 in their existing order, e.g. remaining
                        // ITM 1,3,4 become 1,2,3. A DBNull ITM makes Convert.ToInt32 throw.
                        foreach (DataRow row in dt.Select("", "ITM", DataViewRowState.CurrentRows))
                        {
                            // Only differing values are written, so rows already numbered right
                            // keep their row state.
                            if (Convert.ToInt32(row["ITM"]) != p)
                            {
                                row["ITM"] = p;
                            }
                            p++;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Asks the "User.rem" boolean data manager with the key HasFxSpcPswd set to "T" and
        /// returns its answer.
        /// </summary>
        public static bool HasFxSpcPswd(string usr)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["HasFxSpcPswd"] = "T";
            return CBooleanDataManager.GetBoolean("User.rem", dic);
        }
        /// <summary>
        /// Same request with RECHK carrying reGet.
        /// </summary>
        public static bool HasFxSpcPswd(string usr, bool reGet)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["HasFxSpcPswd"] = "T";
            dic["RECHK"] = reGet;
            return CBooleanDataManager.GetBoolean("User.rem", dic);
        }

        /// <summary>
        /// 当所有指定列的值都为空时，删除该行，不管数据中是否完整地生成指定列都为空的行，如果需要则重排ITM
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="tableName"></param>
        /// <param name="filter"></param>
        /// <param name="settle"></param>
        public static void ComposeData(DataSet ds, string tableName, string filter, bool settle)
        {
            // Unlike the column overloads, rows to drop are chosen by a DataTable filter
            // expression.
            if (ds.Tables.Contains(tableName))
            {
                bool hasNull = false;
                DataTable dt = ds.Tables[tableName];
                // Select with only a filter returns current rows, so rows already deleted are not
                // matched again.
                DataRow[] drs = dt.Select(filter);
                for (int i = drs.Length - 1; i >= 0; i--)
                {
                    drs[i].Delete();
                    // Here hasNull just means at least one row was deleted.
                    hasNull = true;
                }

                if (hasNull)
                {
                    if (settle)
                    {
                        if (dt.Columns.Contains("ITM"))
                        {
                            int p = 1;
                            // Same 1,2,3 renumbering of ITM over current rows as the column-based
                            // overload.
                            foreach (DataRow row in dt.Select("", "ITM", DataViewRowState.CurrentRows))
                            {
                                if (Convert.ToInt32(row["ITM"]) != p)
                                {
                                    row["ITM"] = p;
                                }
                                p++;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 当所有指定列的值都为空时，删除该行，如果需要则重排ITM
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="tableName"></param>
        /// <param name="columns"></param>
        public static void ComposeData(DataSet ds, string tableName, string[] columns)
        {
            // Any-null mode with renumbering: a row goes if any listed column is blank.
            ComposeData(ds, tableName, columns, true, false);
        }

        /// <summary>
        /// 当所有指定列的值都为空时，删除该行，如果需要则重排ITM
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="tableName"></param>
        /// <param name="columns"></param>
        public static void ComposeData(DataSet ds, string tableName, string[] columns, bool isAllNull)
        {
            // Renumbering is always on; isAllNull picks between all-blank and any-blank deletion.
            ComposeData(ds, tableName, columns, true, isAllNull);
        }

        /// <summary>
        /// 当所有指定列的值都为空时，删除该行，如果需要则重排ITM
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="tableName"></param>
        /// <param name="columns"></param>
        /// <param name="settle"></param>
        /// <param name="isAllNull">isAllNull为ture则删除该指定列都为空的行，否则删除任意指定列为空的行</param>
        /// <param name="itmCol">指定列为指定列名(自动累加)</param>
        public static void ComposeData(DataSet ds, string tableName, string itmCol, string[] columns, bool settle, bool isAllNull)
        {
            // Same rules as the five-argument overload, except the sequence column is itmCol
            // instead of ITM.
            if (ds.Tables.Contains(tableName))
            {
                bool hasNull = false;
                DataTable dt = ds.Tables[tableName];
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    bool hasValue = false;
                    bool noValue = false;
                    if (dt.Rows[i].RowState != DataRowState.Deleted)
                    {
                        foreach (string column in columns)
                        {
                            if (dt.Columns.Contains(column))
                            {
                                // No Trim here, so a whitespace-only cell counts as a value in
                                // this overload.
                                if (dt.Rows[i][column] == DBNull.Value || string.IsNullOrEmpty(dt.Rows[i][column].ToString()))
                                {
                                    hasNull = true;
                                    noValue = true;

                                    if (isAllNull)
                                    {
                                        continue;
                                    }
                                    else
                                        break;
                                }
                                else
                                    hasValue = true;
                            }
                        }

                        if (isAllNull == false)
                        {
                            if (noValue == true)
                                dt.Rows[i].Delete();

                        }
                        else
                        {
                            if (hasValue == false)
                                dt.Rows[i].Delete();
                        }
                    }
                }

                if (hasNull && settle)
                {
                    // If itmCol is not a column of the table, no renumbering happens.
                    if (dt.Columns.Contains(itmCol))
                    {
                        int p = 1;
                        foreach (DataRow row in dt.Select("", itmCol, DataViewRowState.CurrentRows))
                        {
                            if (Convert.ToInt32(row[itmCol]) != p)
                            {
                                row[itmCol] = p;
                            }
                            p++;
                        }
                    }
                }
            }
        }
        #endregion

        #region 单位转换

        /// <summary>
        /// Fixed column names UNIT and PRD_NO.
        /// </summary>
        public static void UnitConversion(DataTable dataTable, EUnitConversionType type, string[] qtyColumns, string[] upColumns)
        {
            UnitConversionWithCol(dataTable, type, qtyColumns, upColumns, "UNIT", "PRD_NO");
        }


        /// <summary>
        /// Unit codes "2" and "3" use the product's PK2_QTY and PK3_QTY as factors and any other
        /// code uses 1. Quantity columns are multiplied by the source factor and price columns
        /// divided by it, so quantity times price stays the same.
        /// </summary>
        public static void UnitConversionWithCol(DataTable dataTable, EUnitConversionType type, string[] qtyColumns, string[] upColumns, string unitField, string prdField)
        {
            if (dataTable.Columns.Contains(unitField) && dataTable.Columns.Contains(prdField))
            {
                // The unit column gets a 10-character limit before unit names are written into it
                // below.
                dataTable.Columns[unitField].MaxLength = 10;
                // Select with no arguments takes an array of current rows, so edits below do not
                // disturb the loop.
                DataRow[] drs = dataTable.Select();

                foreach (DataRow dr in drs)
                {
                    string prdNo = dr[prdField].ToString();
                    // Rows whose product is not in the local PRDT data are left unchanged.
                    DataRow prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { prdNo });
                    if (prdt != null)
                    {
                        string orgUnit = dr[unitField].ToString().Trim();
                        string dfu_ut = prdt["DFU_UT"].ToString().Trim();
                        // An empty pack quantity counts as 1; a stored zero is used as is and
                        // would make the price division throw DivideByZeroException.
                        decimal pk2Qty = string.IsNullOrEmpty(prdt["PK2_QTY"].ToString()) ? 1 : Convert.ToDecimal(prdt["PK2_QTY"]);
                        decimal pk3Qty = string.IsNullOrEmpty(prdt["PK3_QTY"].ToString()) ? 1 : Convert.ToDecimal(prdt["PK3_QTY"]);


                        switch (type)
                        {
                            // MainUnit converts only package units. Example: PK2_QTY 12, unit "2",
                            // QTY 5, price 24 gives QTY 60 and price 2, then the unit becomes "1".
                            case EUnitConversionType.MainUnit:
                                if (orgUnit == "2" || orgUnit == "3")
                                {
                                    foreach (string singleColumn in qtyColumns)
                                    {
                                        if (dr[singleColumn].ToString().Length > 0)
                                            dr[singleColumn] = Convert.ToDecimal(dr[singleColumn]) * (orgUnit == "2" ? pk2Qty : (orgUnit == "3" ? pk3Qty : 1));
                                    }
                                    foreach (string singleColumn in upColumns)
                                    {
                                        if (dr[singleColumn].ToString().Length > 0)
                                            dr[singleColumn] = Convert.ToDecimal(dr[singleColumn]) / (orgUnit == "2" ? pk2Qty : (orgUnit == "3" ? pk3Qty : 1));
                                    }
                                    orgUnit = "1";
                                }
                                break;
                            // MetricUnit converts to the product's default unit DFU_UT via
                            // quantity × factor(source) / factor(DFU_UT).
                            case EUnitConversionType.MetricUnit:
                                if (orgUnit.Equals(dfu_ut))
                                {
                                    // This break leaves the switch only, so the unit name is still
                                    // written below.
                                    break;
                                }

                                // Example: unit "2" with PK2_QTY 12 to DFU_UT "3" with PK3_QTY 48:
                                // QTY 8 becomes 8×12/48 = 2.
                                foreach (string singleColumn in qtyColumns)
                                {
                                    if (dr[singleColumn].ToString().Length > 0)
                                        dr[singleColumn] = Convert.ToDecimal(dr[singleColumn]) * (orgUnit == "2" ? pk2Qty : (orgUnit == "3" ? pk3Qty : 1)) / (dfu_ut == "2" ? pk2Qty : (dfu_ut == "3" ? pk3Qty : 1));
                                }
                                // Prices go the other way: with the same factors, 60 becomes
                                // 60/12×48 = 240.
                                foreach (string singleColumn in upColumns)
                                {
                                    if (dr[singleColumn].ToString().Length > 0)
                                        dr[singleColumn] = Convert.ToDecimal(dr[singleColumn]) / (orgUnit == "2" ? pk2Qty : (orgUnit == "3" ? pk3Qty : 1)) * (dfu_ut == "2" ? pk2Qty : (dfu_ut == "3" ? pk3Qty : 1));
                                }

                                orgUnit = dfu_ut;
                                break;
                        }

                        // The unit column, read as a code above, is overwritten with the unit's
                        // name from PRDT (PK2_UT, PK3_UT, or UT for any other code), so afterwards
                        // it holds names, not codes.
                        if (orgUnit == "2")
                        {
                            dr[unitField] = prdt["PK2_UT"];
                        }
                        else if (orgUnit == "3")
                        {
                            dr[unitField] = prdt["PK3_UT"];
                        }
                        else
                        {
                            dr[unitField] = prdt["UT"];
                        }
                    }
                }

                // Commits every pending change in the table, including any adds or deletes made
                // before this call, so the rows end as Unchanged.
                dataTable.AcceptChanges();
            }
        }
        #endregion

        #region 包装单位
        /// <summary>
        /// 将table中数量转成包装单位数量和主单位数量显示
        /// 料号主档pk2 = 1 and pk3 = 1 时：不处理
        /// 料号主档pk2 = 1 and pk3 ≠ 1,有值 时：
        /// 数量大于pk3：XX箱XX包XX公斤
        /// 数量小于pk3：XX包XX公斤
        /// 料号主档pk2 ≠ 1 and pk3 = 1,有值时
        /// 数量大于等pk2	：XXX箱zz公斤
        /// 数量小于pk2	：YYY公斤
        /// </summary>
        /// <param name="DataTable">调用DataSet中的单据明细表</param>
        /// <param name="qtyColumns">单据明细数量字段</param>
        /// <param name="pkQtyColumns">单据明细包装数量字符串</param>
        public static void PkUtConversion(DataTable DataTable, string[] qtyColumns, string[] pkQtyColumns)
        {
            // pkQtyColumns must line up by index with qtyColumns; each text column receives the
            // package breakdown of its quantity column.
            if (DataTable.Columns.Contains("UNIT") && DataTable.Columns.Contains("PRD_NO"))
            {
                DataTable.Columns["UNIT"].MaxLength = 10;
                foreach (DataRow dr in DataTable.Rows)
                {
                    string prdNo = dr["PRD_NO"].ToString();
                    DataRow prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { prdNo });
                    if (prdt != null)
                    {
                        // Empty pack quantities count as 1; below, 0 and 1 both mean the level is
                        // not used.
                        decimal pk2Qty = string.IsNullOrEmpty(prdt["PK2_QTY"].ToString()) ? 1 : Convert.ToDecimal(prdt["PK2_QTY"]);
                        decimal pk3Qty = string.IsNullOrEmpty(prdt["PK3_QTY"].ToString()) ? 1 : Convert.ToDecimal(prdt["PK3_QTY"]);
                        decimal pk2 = 0, Uint = 0, Forms = 0, Units, pksUnit;
                        // Three-level text when PK3_QTY is a real factor, two-level when only
                        // PK2_QTY is, and nothing written when both are 0 or 1.
                        if (pk3Qty != 1 && pk3Qty != 0)
                        {
                            for (int i = 0; i < qtyColumns.Length; i++)
                            {
                                if (dr[qtyColumns[i]].ToString().Length > 0)
                                {
                                    // Example: PK3_QTY 100, PK2_QTY 10, quantity 235 gives
                                    // "2"+PK3_UT+";", then "3"+PK2_UT+";", then "5"+UT. The first
                                    // piece replaces the column's text; later pieces append.
                                    Uint = decimal.Parse(dr[qtyColumns[i]].ToString()) / pk3Qty;
                                    //商品数量大于等于包装转换系数，此处为n箱包装（客户端显示时需加，和公斤）
                                    //数量小于包装转换系数，不显示                                            
                                    if (Uint != 0 && decimal.Truncate(Uint) != 0)
                                    {
                                        dr[pkQtyColumns[i]] = String.Format("{0:F0}", decimal.Truncate(Uint)) + prdt["PK3_UT"].ToString() + ";";
                                    }
                                    //把数量先除以包装转换系数，取余数
                                    Units = decimal.Remainder(Convert.ToDecimal(dr[qtyColumns[i]]), pk3Qty);
                                    //如果余数大于0且pk2大于1，在除以pk2,为n包。如果pk2＝1,此处为公求
                                    if (Units != 0 && pk2Qty != 1 && pk2Qty != 0)
                                    {
                                        pk2 = Units / pk2Qty;
                                        //如果整数大于0，pk2单位
                                        if (decimal.Truncate(pk2) != 0)
                                        {
                                            dr[pkQtyColumns[i]] = dr[pkQtyColumns[i]] + String.Format("{0:F0}", decimal.Truncate(pk2)) + prdt["PK2_UT"].ToString() + ";";
                                        }
                                        //取出周期数外的余数，pk2=1时，此处为公斤数量
                                        pksUnit = decimal.Remainder(Units, pk2Qty);
                                        // Fractions are cut off, so a remainder of 0.4 writes
                                        // nothing.
                                        if (pksUnit > 0 && decimal.Truncate(pksUnit) != 0)
                                        {
                                            dr[pkQtyColumns[i]] = dr[pkQtyColumns[i]] + String.Format("{0:F0}", decimal.Truncate(pksUnit)) + prdt["UT"].ToString();
                                        }

                                    }
                                    else if (Units > 0 && decimal.Truncate(Units) != 0)
                                    {
                                        dr[pkQtyColumns[i]] = dr[pkQtyColumns[i]] + String.Format("{0:F0}", decimal.Truncate(Units)) + prdt["UT"].ToString();
                                    }
                                }
                            }
                        }
                        else if (pk2Qty != 1 && pk2Qty != 0)
                        {
                            for (int i = 0; i < qtyColumns.Length; i++)
                            {
                                if (dr[qtyColumns[i]].ToString().Length > 0)
                                {
                                    // Example: PK2_QTY 12, quantity 30 gives "2"+PK2_UT, then
                                    // "6"+UT appended with no separator.
                                    pk2 = (!string.IsNullOrEmpty(dr[qtyColumns[i]].ToString()) ? Convert.ToDecimal(dr[qtyColumns[i]]) : 0) / pk2Qty;
                                    //数量大于等于pk2转换系数，此处为包装单位
                                    if (decimal.Truncate(pk2) != 0)
                                    {
                                        dr[pkQtyColumns[i]] = String.Format("{0:F0}", decimal.Truncate(pk2)) + prdt["PK2_UT"].ToString();
                                    }
                                    Forms = (!string.IsNullOrEmpty(dr[qtyColumns[i]].ToString()) ? Convert.ToDecimal(dr[qtyColumns[i]]) : 0) % pk2Qty;
                                    if (Forms > 0 && decimal.Truncate(Forms) != 0)
                                    {
                                        dr[pkQtyColumns[i]] = dr[pkQtyColumns[i]] + String.Format("{0:F0}", decimal.Truncate(Forms)) + prdt["UT"].ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                // Commits all pending changes, as in the unit conversion.
                DataTable.AcceptChanges();
            }
        }
        #endregion

        #region 获取单头单据表数据
        /// <summary>
        /// 从本机通过仓库编号得到仓库档的数据
        /// </summary>
        /// <param name="wh_No">仓库编号</param>
        /// <returns></returns>
        public static DataRow GetMY_WHFromLocal(string wh_No)
        {
            // Each of these lookups creates a new DataAssistant and returns the matching local row
            // for the single key, which callers check for null.
            return new DataAssistant().LocalDataAssistant("MY_WH").Find(new object[] { wh_No });
        }

        /// <summary>
        /// 从本机通过部门编号得到部门档的数据
        /// </summary>
        /// <param name="dep_No">部门编号</param>
        /// <returns></returns>
        public static DataRow GetDEPFromLocal(string dep_No)
        {
            return new DataAssistant().LocalDataAssistant("DEPT").Find(new object[] { dep_No });
        }
        /// <summary>
        /// 从本机通过会计科目编号得到会计科目档的数据
        /// </summary>
        /// <param name="accNo">会计科目编号</param>
        /// <returns></returns>
        public static DataRow GetAccnFromLocal(string accNo)
        {
            return new DataAssistant().LocalDataAssistant("ACCN").Find(new object[] { accNo });
        }

        /// <summary>
        /// 从本机通过业务员编号得到业务员档的数据
        /// </summary>
        /// <param name="sal_No">业务员编号</param>
        /// <returns></returns>
        public static DataRow GetSalmFromLocal(string sal_No)
        {
            return new DataAssistant().LocalDataAssistant("SALM").Find(new object[] { sal_No });
        }
        /// <summary>
        /// True only when the salesperson exists and has a non-empty DUT_OT_D before today.
        /// </summary>
        public static bool IsSalmOutFromLocal(string sal_No)
        {
            DataRow dr = null;
            bool result = false;
            dr = new DataAssistant().LocalDataAssistant("SALM").Find(new object[] { sal_No });
            if (dr != null && dr["DUT_OT_D"] != null && !string.IsNullOrEmpty(dr["DUT_OT_D"].ToString()))
            {
                DateTime endDate = Convert.ToDateTime(dr["DUT_OT_D"]);
                // Compared to today's date, so a DUT_OT_D of today still counts as active; e.g.
                // yesterday's date returns true.
                if (endDate.CompareTo(DateTime.Now.Date) < 0)
                {
                    result = true;
                }
            }
            return result;
        }
        #endregion

        #region 共用校验
        /// <summary>
        /// 是否可以修改客户代码
        /// </summary>
        /// <returns></returns>
        public static bool IsCanModifyCusNo(string bilId, DataTable bodyTable, bool isChangeCusNo)
        {
            // False only when the customer is being changed and the body already has a row with a
            // non-empty PRD_NO.
            bool result = true;
            if (isChangeCusNo)
            {
                // "T" applies the rule to every document type; any other value is searched as text
                // for bilId.
                string chkCusNoNotAllow = Priratec.Global.CompHelper.Information.DRP_Prop["CHK_CUSNONOTALLOW"].ToString();
                if (chkCusNoNotAllow == "T")
                {
                    // ISNULL maps null PRD_NO to '' so rows with no product are not counted.
                    if (bodyTable.Select("ISNULL(PRD_NO,'') <> ''").Length > 0)
                    {
                        result = false;
                    }
                }
                else if (chkCusNoNotAllow.Contains(bilId))
                {
                    if (bodyTable.Select("ISNULL(PRD_NO,'') <> ''").Length > 0)
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 参数CHK_CUSTCXGL中是否包含指定的单别
        /// </summary>
        /// <param name="bil_id"></param>
        /// <returns></returns>
        public static bool IsChkCustcxgl(string bil_id)
        {
            bool result = false;
            string CHK_CUSTCXGL = Priratec.Global.CompHelper.Information.DRP_Prop["CHK_CUSTCXGL"].ToString();
            // Substring match on the setting; an empty bil_id gives IndexOf 0 and so returns true.
            if (CHK_CUSTCXGL.IndexOf(bil_id) != -1)
            {
                result = true;
            }
            else if (CHK_CUSTCXGL.Equals("T"))
            {
                result = true;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 根据query语句中的displayViewField中字段顺序生成一个sql语句的String
        /// </summary>
        /// <param name="dictField"></param>
        /// <param name="displayViewField"></param>
        /// <returns></returns>
        public static string GetSelectFieldByView(Dictionary<string, string> dictField, string displayViewField)
        {
            // No mandatory fields, no companion fields and no report column filter.
            return GetSelectFieldByView(dictField, displayViewField, "", null, null);
        }

        /// <summary>
        /// 根据query语句中的displayViewField中字段顺序生成一个sql语句的String(displayMustField中字段会默认添加在最后)
        /// </summary>
        /// <param name="dictField"></param>
        /// <param name="displayViewField"></param>
        /// <returns></returns>
        public static string GetSelectFieldByView(Dictionary<string, string> dictField, string displayViewField, string displayMustField, Dictionary<string,string> togetherField, DataTable reportDt)
        {
            // dic records names already placed so each field is emitted once.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string strList = "";
            // Newlines become commas and the text is wrapped in commas so each name can be matched
            // whole as ",NAME,".
            string testStr = "," + displayViewField.ToString().Replace("\n", ",") + ",";
            if (reportDt != null)
            {
                // With a report table, view names not among its columns are removed; Replace drops
                // every occurrence of that token.
                string[] splits = testStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < splits.Length; i++)
                {
                    if (!string.IsNullOrEmpty(splits[i]) && !reportDt.Columns.Contains(splits[i]))
                    {
                        testStr = testStr.Replace("," + splits[i] + ",", ",");
                    }
                }
            }
            // Mandatory fields are appended after the view fields, joined by the trailing comma
            // left on testStr.
            displayMustField = displayMustField.Replace('\n', ',');
            testStr = testStr.TrimStart(',');
            testStr += displayMustField;
            // togetherField maps a field to companion fields appended at the end, e.g. view "A,B"
            // with {B: "C"} becomes A,B,C.
            if (togetherField != null && togetherField.Count > 0)
            {
                string[] splits = testStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < splits.Length; i++)
                {
                    if(togetherField.ContainsKey(splits[i]))
                    {
                        testStr = testStr + "," + togetherField[splits[i]] + ",";
                    }
                }

            }
            // Names not in dictField are skipped; the result keeps a trailing comma.
            string[] strs = testStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strs.Length; i++)
            {
                string str = strs[i];
                if (!dic.ContainsKey(str))
                {
                    dic.Add(str, str);
                    if (dictField.ContainsKey(str))
                    {
                        // After entries at token positions 10, 20 and so on a newline is added;
                        // the position counts all tokens, skipped or repeated ones included.
                        if (i != 0 && i % 10 == 0)
                        {
                            strList += dictField[str].ToString() + "," + Environment.NewLine;
                        }
                        else
                        {
                            strList += dictField[str].ToString() + ",";
                        }
                    }
                }
            }
            return strList;
        }

        #region 公用加密
        /// <summary>
        /// 加密方法
        /// </summary>
        /// <param name="encryptString"></param>
        /// <param name="xmlPublicKey"></param>
        /// <returns></returns>
        public static string EncryptRSA(string encryptString, string xmlPublicKey)
        {
            // Uses the machine key store; the 1024 size only matters until FromXmlString loads the
            // given public key.
            CspParameters param = new CspParameters();
            param.Flags = CspProviderFlags.UseMachineKeyStore;
            // Block sizes 117 and 128 fit a 1024-bit key with PKCS#1 v1.5 padding, which is what
            // Encrypt(..., false) selects: 128 bytes minus 11 of padding.
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(1024, param);

            try
            {
                byte[] EncryptArray;
                string Temp = "";
                //计算给定字符串有多少字节。
                //UTF-8 编码字节顺序标记为三个字节长，再加上特殊字符最少一个字节，因此使用 UTF-8 编码的字符串最少需要四个字节。
                byte[] ConvertArray = new byte[117];
                byte[] source = Encoding.UTF8.GetBytes(encryptString);

                RSA.FromXmlString(xmlPublicKey);
                double length = source.Length;
                // Plaintext under 117 bytes is encrypted in one call; exactly 117 goes through the
                // loop as one block.
                if (length < 117)
                {
                    EncryptArray = RSA.Encrypt(source, false);
                    Temp = BitConverter.ToString(EncryptArray).Replace("-", string.Empty);
                }
                else
                {
                    // Example: 300 bytes gives ceil(300/117) = 3 blocks of 117, 117 and 66 bytes,
                    // and 384 output bytes.
                    int minloop = (int)Math.Ceiling(length / 117);
                    EncryptArray = new Byte[minloop * 128];
                    for (int i = 0; i < minloop; i++)
                    {

                        if (i < minloop - 1)
                        {
                            Array.Copy(source, i * 117, ConvertArray, 0, 117);
                        }
                        else
                        {
                            // The last block gets an array of the exact remaining size so no bytes
                            // from the previous block are encrypted.
                            ConvertArray = new byte[source.Length - i * 117];
                            Array.Copy(source, i * 117, ConvertArray, 0, source.Length - i * 117);
                        }

                        Array.Copy(RSA.Encrypt(ConvertArray, false), 0, EncryptArray, i * 128, 128);
                    }
                    // Uppercase hex without dashes, 256 characters per block.
                    Temp = BitConverter.ToString(EncryptArray).Replace("-", string.Empty);
                }

                return Temp;
            }
            catch
            {
                // Any exception, such as a malformed key XML, returns an empty string.
                return string.Empty;
            }
            finally
            {
                // Clear releases the provider's key resources on every path.
                RSA.Clear();
            }
        }
        #endregion

        #region 共用根据UD数据源名和主键得到数据的方法
        /// <summary>
        /// 根据UD中的“数据源名”并由此找到LocalData,由传入的键值数组查出本机数据库中的数据，然后取得相应的返回值，并将值返回
        /// </summary>
        /// <param name="enumLocalDataName">LocalData数据源名枚举（即UD中的数据源名）</param>
        /// <param name="keyValueArr">查主数据表的主键数组值</param>
        /// <param name="returnFieldName">返回值的字段名</param>
        /// <returns></returns>
        public static string GetFieldNameByLocalData(EnumLocalDataName enumLocalDataName, string[] keyValueArr, string returnFieldName)
        {
            // Returns an empty string when no row matches.
            string result = string.Empty;
            // The enum name, upper-cased, is used as the local data source name.
            string enumStr = enumLocalDataName.ToString().ToUpper();
            // The key strings are passed in order as the primary key values.
            DataRow dr = new DataAssistant().LocalDataAssistant(enumStr).Find(keyValueArr.Cast<object>().ToArray());
            if (dr != null)
            {
                result = dr[returnFieldName].ToString();
            }
            return result;
        }

        /// <summary>
        /// 根据客户编号从本机代码表里获取客户档信息
        /// </summary>
        /// <param name="cus_No"></param>
        /// <returns></returns>
        public static DataRow GetCustFromLocal(string cus_No)
        {
            // Returns the local CUST row for the customer number.
            return new DataAssistant().LocalDataAssistant("CUST").Find(new object[] { cus_No });
        }
        #endregion 

        #region 根据客户代码和产品代码得到指定产品
        [STAThread]
        public static DataRow GetPrdtByCust(string cusNO, string prdNO)
        {
            // prdNO is the customer's own product number, matched against SUP_PRD_NO.
            DataRow dr = null;
            DataRow[] results = null;
            string sql = string.Empty;

            // An empty product number returns null; an empty customer number also ends with null
            // because both searches need a customer.
            if (prdNO.Length == 0)
            {
                return dr;
            }

            //在客户匹配产品档中搜索客户料号
            if (cusNO.Length != 0)
            {
                //按“客户+客户料号”搜索
                sql = @"select C.PRD_MARK,p.UT,p.PK2_UT,p.PK3_UT,p.BAR_CODE,p.UPR,p.MRK,p.IDX1,p.UPR,p.VALID_DAYS,p.PRD_NO,c.SUP_PRD_NO,c.SUP_PRD_MARK,c.SUP_PRD_NAME,p.SPC,p.REM,p.NAME,p.WH,p.DFU_UT,p.BAR_CODE,p.CHK_RTN FROM PRDT as p
                INNER JOIN PRDT_CUS1 as c ON p.PRD_NO=c.PRD_NO 
                where c.CUS_NO='" + cusNO.Replace("'", "''") + "' and c.SUP_PRD_NO='" + prdNO.Replace("'", "''") + "' and (p.NOUSE_DD is NULL or p.NOUSE_DD > GETDATE()) and (c.STOP_DD IS NULL OR c.STOP_DD>GETDATE()) ";
                results = GetDataRow(sql);
                if (results.Length > 0)
                {
                    return ResultDataRow(results, cusNO, prdNO, false);
                }

                //按“客户地区+客户料号”搜索
                sql = @"SELECT C.PRD_MARK,p.UT,p.PK2_UT,p.PK3_UT,p.BAR_CODE,p.UPR,p.MRK,p.IDX1,p.UPR,p.VALID_DAYS,p.PRD_NO,c.SUP_PRD_NO,c.SUP_PRD_MARK,c.SUP_PRD_NAME,p.SPC,p.REM,p.NAME,p.WH,p.DFU_UT,p.BAR_CODE,p.CHK_RTN FROM PRDT as p
                INNER JOIN PRDT_CUS1 as c ON p.PRD_NO=c.PRD_NO and c.AREA_NO in(SELECT CUS_ARE FROM CUST where CUS_NO='" + cusNO.Replace("'", "''") + @"')
                where c.SUP_PRD_NO='" + prdNO.Replace("'", "''") + "' and (p.NOUSE_DD is NULL or p.NOUSE_DD > GETDATE()) and (c.STOP_DD IS NULL OR c.STOP_DD>GETDATE()) ";
                results = GetDataRow(sql);
                if (results.Length > 0)
                {
                    return ResultDataRow(results, cusNO, prdNO, true);
                }
            }
            return null;
        }


        [STAThread]
        static DataRow ResultDataRow(DataRow[] drs, string cusNO, string supPrdNO, bool isByArea)
        {
            // With exactly one match the row is returned after merging in PRDT data; with several,
            // the CMBarcodeCust form picks one.
            DataRow newDr = null;
            if (drs.Length == 1)
            {
                newDr = drs[0];

                DataRow prdtDr = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { newDr["PRD_NO"] });

                if (prdtDr != null)
                {
                    // PRDT columns missing from the query result are added to the result table and
                    // copied, so the caller gets the full product data on one row.
                    foreach (DataColumn dr in prdtDr.Table.Columns)
                    {
                        if (!newDr.Table.Columns.Contains(dr.ColumnName))
                        {
                            newDr.Table.Columns.Add(dr.ColumnName, dr.DataType);
                            newDr[dr.ColumnName] = prdtDr[dr.ColumnName];
                        }
                    }
                }


                return newDr;
            }

            // OK returns the form's DrPrd; cancel returns a row in a new one-column table holding
            // "cancel", which callers can tell apart from null.
            using (CMBarcodeCust showForm = new CMBarcodeCust())
            {
                showForm.CUS_NO = cusNO;
                showForm.SUP_PRD_NO = supPrdNO;
                showForm.IsByArea = isByArea;
                if (showForm.ShowDialog() == DialogResult.OK)
                {
                    newDr = showForm.DrPrd;
                }
                else
                {

                    DataTable dt = new DataTable();
                    dt.Columns.Add("cancel");
                    newDr = dt.Rows.Add(new object[] { "cancel" });

                }
            }
            return newDr;
        }

        #region 公用方法
        /// <summary>
        /// Builds a de-duplicated list of quoted column values with quotes doubled, e.g. O'K and A
        /// give 'O''K','A'.
        /// </summary>
        private static string GetColumnValue(DataRow[] drs, string column)
        {
            List<string> listStr = new List<string>();
            string singleValue = string.Empty;

            foreach (DataRow dr in drs)
            {
                singleValue = "'" + dr[column].ToString().Replace("'", "''") + "'";
                if (!listStr.Contains(singleValue))
                {
                    listStr.Add(singleValue);
                }
            }

            return string.Join(",", listStr.ToArray());
        }

        /// <summary>
        /// Sends the SQL as SQLSTRING to "Query_Service.rem" and returns the rows of its first
        /// table.
        /// </summary>
        private static DataRow[] GetDataRow(string sql)
        {
            DataRow[] drs = null;

            drs = CDataSetDataManager.GetDataSet("Query_Service.rem", new Dictionary<string, object>() { { "SQLSTRING", sql } }).Tables[0].Select();

            return drs;
        }
        #endregion

        #endregion

        #region 根据条码（主条码或者辅条码）得到指定产品
        /// <summary>
        /// 根据条码（主条码或者辅条码）得到指定产品DataRow
        /// </summary>
        /// <param name="bar_Code">产品条码</param>
        /// <returns></returns>
        public static DataRow GetPrdtByBar_Code(string bar_Code)
        {
            // Looks up without the chooser form.
            return GetPrdtByBar_Code(bar_Code, false);
        }

        /// <summary>
        /// 根据条码（主条码或者辅条码）得到指定产品DataRow
        /// </summary>
        /// <param name="bar_Code">产品条码</param>
        /// <returns></returns>
        public static DataRow GetPrdtByBar_Code(string bar_Code, bool showBarForm)
        {
            // A null or empty barcode returns null.
            DataRow dr = null;
            if (!string.IsNullOrEmpty(bar_Code))
            {
                DataRow[] results = null;
                DataRow[] drs = null;

                if (showBarForm)
                {
                    // The chooser path gathers products whose main BAR_CODE matches, from the
                    // local PRDT data.
                    results = new DataAssistant().LocalDataAssistant("PRDT").Select("BAR_CODE = '" + bar_Code.Replace("'", "''") + "'");
                    // The barcode table is read from the server when there is no offline
                    // connection string and the company flag OL_PRDT_BARCODE is not "T"; otherwise
                    // from local data.
                    if (string.IsNullOrEmpty(Priratec.Global.ConnectionHelper.OffLineConnString) && Priratec.Global.CompHelper.Information.SPC_Comp["OL_PRDT_BARCODE"].ToString() != "T")
                    {
                        drs = CDataSetDataManager.GetDataSet("Query_Service.rem", new Dictionary<string, object>() { { "SQLSTRING", "SELECT * FROM PRDT_BARCODE WHERE BAR_CODE='" + bar_Code.Replace("'", "''") + "'" } }).Tables[0].Select();
                    }
                    else
                    {
                        drs = new DataAssistant().LocalDataAssistant("PRDT_BARCODE").Select("BAR_CODE = '" + bar_Code.Replace("'", "''") + "'");
                    }

                    // Candidates are keyed "PRD_NO^PRD_MARK", with an empty mark for main-barcode
                    // hits. Example: PRDT gives P1 and the barcode table P1 with mark M, so "P1^"
                    // and "P1^M" are two candidates.
                    List<string> listStrs = new List<string>();
                    foreach (DataRow row in results)
                    {
                        if (!listStrs.Contains(string.Format("{0}^{1}", row["PRD_NO"], "")))
                        {
                            listStrs.Add(string.Format("{0}^{1}", row["PRD_NO"], ""));
                        }
                    }
                    foreach (DataRow row in drs)
                    {
                        if (!listStrs.Contains(string.Format("{0}^{1}", row["PRD_NO"], row["PRD_MARK"])))
                        {
                            listStrs.Add(string.Format("{0}^{1}", row["PRD_NO"], row["PRD_MARK"]));
                        }
                    }

                    // The form opens only for two or more distinct candidates; cancel yields the
                    // "cancel" row.
                    if (listStrs.Count > 1)
                    {
                        using (CMBarcodePrdt showForm = new CMBarcodePrdt(bar_Code))
                        {
                            if (showForm.ShowDialog() == DialogResult.OK)
                            {
                                dr = showForm.DrPrdt;
                            }
                            else
                            {
                                DataTable dt = new DataTable();
                                dt.Columns.Add("cancel");
                                dr = dt.Rows.Add(new object[] { "cancel" });
                            }
                        }
                    }
                    // With zero or one candidate no form is shown and the normal lookup runs,
                    // reusing drs and results.
                    if (dr != null)
                    {
                        return dr;
                    }

                }


                // drs is still null only when showBarForm is false.
                if (drs == null)
                {
                    if (string.IsNullOrEmpty(Priratec.Global.ConnectionHelper.OffLineConnString) && Priratec.Global.CompHelper.Information.SPC_Comp["OL_PRDT_BARCODE"].ToString() != "T")
                    {
                        drs = CDataSetDataManager.GetDataSet("Query_Service.rem", new Dictionary<string, object>() { { "SQLSTRING", "SELECT * FROM PRDT_BARCODE WHERE BAR_CODE='" + bar_Code.Replace("'", "''") + "'" } }).Tables[0].Select();
                    }
                    else
                    {
                        drs = new DataAssistant().LocalDataAssistant("PRDT_BARCODE").Select("BAR_CODE = '" + bar_Code.Replace("'", "''") + "'");
                    }
                }

                // The first barcode-table row wins; its product row comes from the local PRDT
                // data.
                if (drs.Length > 0)
                {
                    string prdNo = drs[0]["PRD_NO"].ToString();
                    string markStr = drs[0]["PRD_MARK"].ToString();
                    string batStr = drs[0]["BAT_NO"].ToString();
                    string validStr = drs[0]["VALID_DD"].ToString();
                    dr = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { prdNo });
                    if (dr != null)
                    {
                        DataTable tempDT = new DataTable();
                        // For each non-empty PRD_MARK, BAT_NO or VALID_DD, the row is copied into
                        // a clone of its table with that column added, so the local PRDT table is
                        // not altered. Each step clones the previous copy, so earlier added
                        // columns carry over.
                        if (!string.IsNullOrEmpty(markStr))
                        {
                            tempDT = dr.Table.Clone();
                            tempDT.Columns.Add("PRD_MARK");
                            tempDT.ImportRow(dr);
                            dr = tempDT.Rows[0];
                            dr["PRD_MARK"] = markStr;
                        }
                        if (!string.IsNullOrEmpty(batStr))
                        {
                            tempDT = dr.Table.Clone();
                            tempDT.Columns.Add("BAT_NO");
                            tempDT.ImportRow(dr);
                            dr = tempDT.Rows[0];
                            dr["BAT_NO"] = batStr;
                        }
                        if (!string.IsNullOrEmpty(validStr))
                        {
                            tempDT = dr.Table.Clone();
                            tempDT.Columns.Add("VALID_DD");
                            tempDT.ImportRow(dr);
                            dr = tempDT.Rows[0];
                            dr["VALID_DD"] = validStr;
                        }
                    }
                }
                // Fallback when no barcode-table row matched or its product is not in PRDT: first
                // main BAR_CODE match, reusing results if already loaded.
                if (dr == null && !string.IsNullOrEmpty(bar_Code))
                {
                    if (results == null)
                    {
                        results = new DataAssistant().LocalDataAssistant("PRDT").Select("BAR_CODE = '" + bar_Code.Replace("'", "''") + "'");
                    }
                    if (results.Length > 0)
                    {
                        dr = results[0];
                    }
                }
            }
            // null when nothing matched.
            return dr;
        }
        #endregion
    }
}
