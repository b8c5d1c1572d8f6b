/*
 * Gathers shared form helpers: a stock sufficiency check, byte-length string measuring and
 * cutting, a dual-unit cost price conversion, an SQL condition builder and a reconciliation
 * lookup. CheckWh nets each body row's new quantity against its original quantity under a PRD_NO,
 * PRD_MARK, WH, CHUW, BAT_NO and RK_DD key. It sends the non-zero totals to the server through
 * GetDataSet with "wh.rem" and attaches any returned row errors to the quantity column of the
 * matching body rows. CutByteString counts a character above code 255 as two bytes, and it first
 * asks Encoding.Default whether any cut is needed. The rest read settings from
 * CompHelper.Information or query through GetString.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Web;

using Microsoft.VisualBasic;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Design;
using Priratec.Windows.Forms;
using Priratec.Design;
using Newtonsoft.Json;
using Priratec.Common.Utility;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Common函數幫助類，用於處理可能會重復使用的方法函數
    /// </summary>
    public static partial class CommonHelper
    {
        /// <summary>
        /// 檢查庫存數量是否足夠，不足時在單身數量欄位設置錯誤信息
        /// </summary>
        public static string CheckWh(bool isDel, DataTable dtHead, DataTable dtBody, string fieldNamePrdNo, string fieldNamePrdMark, string fieldNameWh, string fieldNameChuw, string fieldNameBatNo, string fieldNameRkDD, string fieldNameQty, string fieldNameUnit, bool onlyCheckChuw, bool isQtyOut)
        {
            // Stays empty unless the server reports an over-quantity message, so an empty return
            // means no shortage was found or the check was skipped.
            string errorMsg = "";
            // Without a head row there is no document to check.
            if (dtHead.Rows.Count == 0)
                return "";

            // If either company flag is not "T", a check limited to CHUW returns at once, while a
            // full check goes on.
            if (CompHelper.Information.SPC_Comp["ChkWHCW"].ToString() != "T"
                || CompHelper.Information.SPC_Comp["ChkWHCWOUT_CTRL"].ToString() != "T")
            {
                if (onlyCheckChuw)
                    return "";
            }

            // Only the non-outbound path looks at the head state; with isQtyOut true, every row is
            // summed whatever the head's state.
            if (!isQtyOut)
            {
                DataRow headRow = dtHead.Rows[0];
                // A head row that was never saved returns empty, so this path does not check new
                // documents.
                if (headRow.RowState == DataRowState.Added)
                    return "";

                string chkMan = string.Empty;
                if (dtHead.Columns.Contains("CHK_MAN"))
                {
                    // On delete the pre-edit CHK_MAN value is used, so an approval cleared in the
                    // same edit still counts.
                    if (isDel)
                        chkMan = headRow["CHK_MAN", DataRowVersion.Original].ToString();
                    else
                        chkMan = headRow["CHK_MAN"].ToString();
                }
                else
                {
                    // A head with no CHK_MAN column is treated as approved, so the check
                    // continues.
                    chkMan = "1";
                }

                // An unapproved head is checked further only when CHKQTY_KC is "2" or "4"; any
                // other value returns empty.
                if (string.IsNullOrEmpty(chkMan))
                {
                    string chkQtyKc = CompHelper.Information.CompanyInfo.CHKQTY_KC;
                    if (chkQtyKc != "2" && chkQtyKc != "4")
                        return "";
                }
            }

            // 按貨品、特征、庫位、儲位、批號、入庫日匯總數量
            DataTable dtSum = new DataTable();
            dtSum.Columns.Add("PRD_NO");
            dtSum.Columns.Add("PRD_MARK");
            dtSum.Columns.Add("WH");
            dtSum.Columns.Add("CHUW");
            dtSum.Columns.Add("BAT_NO");
            dtSum.Columns.Add("RK_DD");
            dtSum.Columns.Add("QTY", typeof(decimal));
            // The six-column key lets Rows.Find merge body rows that share all six values, so each
            // combination holds one net quantity.
            dtSum.PrimaryKey = new DataColumn[] { dtSum.Columns["PRD_NO"], dtSum.Columns["PRD_MARK"], dtSum.Columns["WH"], dtSum.Columns["CHUW"], dtSum.Columns["BAT_NO"], dtSum.Columns["RK_DD"] };

            // A body row can add its current quantity, subtract its original quantity, or do both
            // when it is Modified.
            foreach (DataRow drBody in dtBody.Rows)
            {
                // Added and Modified rows add their current values, except on delete, where only
                // the original values count.
                if (!isDel && (drBody.RowState == DataRowState.Added || drBody.RowState == DataRowState.Modified))
                {
                    string rkDd = string.Empty;
                    // Dates are reduced to yyyy-MM-dd so times on the same day share one key and
                    // line up with the original-version key. With no field name or a blank value,
                    // the key part is empty.
                    if (!string.IsNullOrEmpty(fieldNameRkDD) && drBody[fieldNameRkDD].ToString() != "")
                    {
                        rkDd = Convert.ToDateTime(drBody[fieldNameRkDD]).ToString("yyyy-MM-dd");
                    }
                    string prdNo = drBody[fieldNamePrdNo].ToString();
                    string prdMark = drBody[fieldNamePrdMark].ToString();
                    string wh = drBody[fieldNameWh].ToString();
                    string chuw = drBody[fieldNameChuw].ToString();
                    string batNo = drBody[fieldNameBatNo].ToString();

                    DataRow sumRow = dtSum.Rows.Find(new object[] { prdNo, prdMark, wh, chuw, batNo, rkDd });
                    if (sumRow == null)
                    {
                        sumRow = dtSum.NewRow();
                        sumRow["PRD_NO"] = prdNo;
                        sumRow["PRD_MARK"] = prdMark;
                        sumRow["WH"] = wh;
                        sumRow["CHUW"] = chuw;
                        sumRow["BAT_NO"] = batNo;
                        sumRow["RK_DD"] = rkDd;
                        dtSum.Rows.Add(sumRow);
                    }
                    // The row quantity goes through GetUnitQty with the row's unit and the product
                    // number before it is added to the running total for its key.
                    sumRow["QTY"] = Convert2Decimal(sumRow["QTY"])
                        + GetUnitQty(sumRow["PRD_NO"].ToString(), Convert2Decimal(drBody[fieldNameQty]), drBody[fieldNameUnit].ToString(), "1");
                }

                // This subtracts the original quantity under the original key. Example: a row
                // edited from 10 to 12 in the same WH nets +2. A row of 5 moved from WH A to WH B
                // gives A −5 and B +5.
                if (isDel || drBody.RowState == DataRowState.Modified || drBody.RowState == DataRowState.Deleted)
                {
                    string oldRkDd = string.Empty;
                    if (!string.IsNullOrEmpty(fieldNameRkDD) && drBody[fieldNameRkDD, DataRowVersion.Original].ToString() != "")
                    {
                        oldRkDd = Convert.ToDateTime(drBody[fieldNameRkDD, DataRowVersion.Original]).ToString("yyyy-MM-dd");
                    }
                    string oldPrdNo = drBody[fieldNamePrdNo, DataRowVersion.Original].ToString();
                    string oldPrdMark = drBody[fieldNamePrdMark, DataRowVersion.Original].ToString();
                    string oldWh = drBody[fieldNameWh, DataRowVersion.Original].ToString();
                    string oldChuw = drBody[fieldNameChuw, DataRowVersion.Original].ToString();
                    string oldBatNo = drBody[fieldNameBatNo, DataRowVersion.Original].ToString();

                    DataRow oldSumRow = dtSum.Rows.Find(new object[] { oldPrdNo, oldPrdMark, oldWh, oldChuw, oldBatNo, oldRkDd });
                    if (oldSumRow == null)
                    {
                        oldSumRow = dtSum.NewRow();
                        oldSumRow["PRD_NO"] = oldPrdNo;
                        oldSumRow["PRD_MARK"] = oldPrdMark;
                        oldSumRow["WH"] = oldWh;
                        oldSumRow["CHUW"] = oldChuw;
                        oldSumRow["BAT_NO"] = oldBatNo;
                        oldSumRow["RK_DD"] = oldRkDd;
                        dtSum.Rows.Add(oldSumRow);
                    }
                    oldSumRow["QTY"] = Convert2Decimal(oldSumRow["QTY"])
                        - GetUnitQty(oldSumRow["PRD_NO"].ToString(), Convert2Decimal(drBody[fieldNameQty, DataRowVersion.Original]), drBody[fieldNameUnit, DataRowVersion.Original].ToString(), "1");
                }
            }

            // A key that nets to zero, such as an edit that changed no key field and no quantity
            // (+10 −10), is dropped so it is not sent. Deleting an Added DataRow removes it from
            // the table, so the Count below excludes it.
            foreach (DataRow zeroRow in dtSum.Select("QTY=0"))
            {
                zeroRow.Delete();
            }

            // The server is queried only when at least one non-zero key remains.
            if (dtSum.Rows.Count > 0)
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param["CHECK_WH"] = "T";
                param["CHECK_DATA"] = dtSum;
                param["ONLY_CHECK_CHUW"] = onlyCheckChuw;
                param["IS_QTY_OUT"] = isQtyOut;
                DataSet dsResult = CDataSetDataManager.GetDataSet("wh.rem", param);
                // A non-empty OVER_QTY extended property is a format string and signals a
                // shortage.
                string overQtyMsg = dsResult.ExtendedProperties["OVER_QTY"].ToString();
                if (!string.IsNullOrEmpty(overQtyMsg))
                {
                    // The array order fixes placeholders {0} to {5}, used both in the overall
                    // message and in each result row's RowError.
                    object[] hintArgs = new object[]
                    {
                        ResourceHelper.ResourceManager["COMMON.HINT.PRD_NO"],
                        ResourceHelper.ResourceManager["COMMON.HINT.BAT_NO"],
                        ResourceHelper.ResourceManager["COMMON.HINT.IN_WH"],
                        ResourceHelper.ResourceManager["COMMON.HINT.DE_QTY"],
                        ResourceHelper.ResourceManager["COMMON.HINT.LESS_THAN"],
                        ResourceHelper.ResourceManager["INV.PRDT1_CW.CHUW"]
                    };
                    errorMsg = string.Format(overQtyMsg, hintArgs);

                    // Only result rows that carry a RowError are mapped back to the body.
                    foreach (DataRow drResult in dsResult.Tables[0].Rows)
                    {
                        if (string.IsNullOrEmpty(drResult.RowError))
                            continue;

                        // Builds a DataTable.Select expression that doubles single quotes in each
                        // value. IsNull on CHUW and BAT_NO lets null body values match the empty
                        // strings sent in the key.
                        string filter = fieldNamePrdNo + "='" + drResult["PRD_NO"].ToString().Replace("'", "''") + "' and "
                            + fieldNamePrdMark + "='" + drResult["PRD_MARK"].ToString().Replace("'", "''") + "' and "
                            + fieldNameWh + "='" + drResult["WH"].ToString().Replace("'", "''") + "' and isnull("
                            + fieldNameChuw + ",'')='" + drResult["CHUW"].ToString().Replace("'", "''") + "' and isnull("
                            + fieldNameBatNo + ",'')='" + drResult["BAT_NO"].ToString().Replace("'", "''") + "'";
                        // The date condition is added only when a receipt-date field was given,
                        // matching how the key was built while summing.
                        if (!string.IsNullOrEmpty(fieldNameRkDD))
                        {
                            filter = filter + " and isnull(" + fieldNameRkDD + ",'')='" + drResult["RK_DD"].ToString() + "'";
                        }
                        foreach (DataRow drError in dtBody.Select(filter))
                        {
                            // The same formatted error goes on the quantity column of every body
                            // row that matches the key.
                            drError.SetColumnError(fieldNameQty, string.Format(drResult.RowError, hintArgs));
                        }
                    }
                }
            }
            return errorMsg;
        }

        /// <summary>
        /// 取得字符串的字節長度，非ASCII字符按兩個字節計算
        /// </summary>
        public static int GetByteLenth(string str)
        {
            // ASCIIEncoding turns each non-ASCII character into '?' (63), and each 63 byte is
            // counted twice.
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] bytes = encoding.GetBytes(str);
            int length = 0;
            for (int i = 0; i <= bytes.Length - 1; i++)
            {
                if (bytes[i] == 63)
                {
                    length++;
                }
                length++;
            }
            // Each real '?' in the input was also counted twice, so one is taken back. Example:
            // "a中?" gives bytes 97,63,63, a count of 1+2+2=5, minus 1 for the literal '?', so 4.
            foreach (char c in str)
            {
                if (c == '?')
                {
                    length--;
                }
            }
            return length;
        }

        /// <summary>
        /// 按字節長度截取字符串
        /// </summary>
        public static string CutByteString(string str, int len)
        {
            string result = string.Empty;
            if (string.IsNullOrEmpty(str))
                return result;

            // No cut is made when Encoding.Default reports the whole string fits in len bytes.
            int byteCount = Encoding.Default.GetByteCount(str);
            if (byteCount > len)
            {
                int count = 0;
                int cutLength = 0;
                // Stops before a wide character that would pass len. Example "ab中d": with len 3, 中
                // reaches 4 > 3, so "ab" is returned; with len 4 it reaches 4 == len, so "ab中" is
                // returned.
                for (int i = 0; i < str.Length; i++)
                {
                    if (Convert.ToInt32(str[i]) > 255)
                        count += 2;
                    else
                        count++;

                    if (count > len)
                    {
                        cutLength = i;
                        break;
                    }
                    if (count == len)
                    {
                        cutLength = i + 1;
                        break;
                    }
                }
                // If the loop ends without reaching len, cutLength stays 0 and an empty string is
                // returned.
                if (cutLength >= 0)
                {
                    result = str.Substring(0, cutLength);
                }
            }
            else
            {
                result = str;
            }
            return result;
        }

        /// <summary>
        /// 從指定字節位置開始，按字節長度截取字符串
        /// </summary>
        public static string CutByteString(string str, int startIndex, int len)
        {
            string result = string.Empty;
            if (string.IsNullOrEmpty(str))
                return result;

            int byteCount = Encoding.Default.GetByteCount(str);
            // A zero start delegates to the prefix overload; a start at or past the total byte
            // count returns empty.
            if (startIndex == 0)
                return CutByteString(str, len);
            if (startIndex >= byteCount)
                return result;

            int endByte = startIndex + len;
            int count = 0;
            int startChar = 0;
            int charLength = 0;
            // Finds the first character at the start byte. When the start falls inside a wide
            // character, that character is included and endByte drops by one. Example "中ab" with
            // start 1, len 2: startChar 0, endByte 2, result "中".
            for (int i = 0; i < str.Length; i++)
            {
                if (Convert.ToInt32(str[i]) > 255)
                    count += 2;
                else
                    count++;

                if (count > startIndex)
                {
                    startChar = i;
                    endByte = startIndex + len - 1;
                    break;
                }
                if (count == startIndex)
                {
                    startChar = i + 1;
                    break;
                }
            }

            // If the requested range reaches the end of the string, the rest from startChar is
            // returned. Otherwise a second scan finds the end character using the same
            // two-bytes-above-255 rule. Example "ab中d" with start 2, len 2: startChar 2, endChar
            // 3, result "中".
            if (startIndex + len <= byteCount)
            {
                int endCount = 0;
                int endChar = 0;
                for (int i = 0; i < str.Length; i++)
                {
                    if (Convert.ToInt32(str[i]) > 255)
                        endCount += 2;
                    else
                        endCount++;

                    if (endCount > endByte)
                    {
                        endChar = i;
                        break;
                    }
                    if (endCount == endByte)
                    {
                        endChar = i + 1;
                        break;
                    }
                }
                charLength = endChar - startChar;
            }
            else
            {
                charLength = str.Length - startChar;
            }

            if (charLength >= 0)
            {
                result = str.Substring(startChar, charLength);
            }
            return result;
        }

        /// <summary>
        /// 取得標準成本單價，貨品為雙單位時按數量換算
        /// </summary>
        public static decimal GetStdCstUP1(DataRow _dr, string _quotetype, Hashtable _ht)
        {
            // A missing UP value converts to 0 and is returned as is, and the zero test comes
            // first so IsPrdtUT2 is not called.
            decimal up = Convert.ToDecimal(_ht["UP"]);
            if (up != 0
                && _dr.Table.Columns.Contains("PRD_NO")
                && IsPrdtUT2(_dr["PRD_NO"].ToString(), _quotetype)
                && _dr.Table.Columns.Contains("QTY")
                && _dr.Table.Columns.Contains("QTY1")
                && Convert2Decimal(_dr["QTY1"]) != 0)
            {
                // Scales the price by QTY/QTY1 for a dual-unit product. Example: UP 10, QTY 6,
                // QTY1 3 gives 20; when QTY1 is 0 the price is returned unchanged.
                up = up * Convert2Decimal(_dr["QTY"]) / Convert2Decimal(_dr["QTY1"]);
            }
            return up;
        }

        /// <summary>
        /// 取得標準成本單價，貨品為雙單位時按數量換算
        /// </summary>
        public static decimal GetStdCstUP1(DataRow _dr, string _quotetype, decimal _up, string _prd_no)
        {
            // Works like the Hashtable overload, but the price and product number come from the
            // caller, so the row needs only QTY and QTY1.
            decimal up = _up;
            if (up != 0
                && IsPrdtUT2(_prd_no, _quotetype)
                && _dr.Table.Columns.Contains("QTY")
                && _dr.Table.Columns.Contains("QTY1")
                && Convert2Decimal(_dr["QTY1"]) != 0)
            {
                up = up * Convert2Decimal(_dr["QTY"]) / Convert2Decimal(_dr["QTY1"]);
            }
            return up;
        }

        /// <summary>
        /// 取得價格檢查(CHK_PC/CHK_TW)的SQL條件
        /// </summary>
        public static string GetCHK_PCTWSQLStr(string _typeID, string _prdt_cus_tbl, string _prdt_tbl, string _cust_tbl, string value_str)
        {
            string sqlStr = "";
            string flag = CompHelper.Information.SystemInfo.TI_FLAG;
            string defaultValue = CompHelper.Information.CompanyInfo.CHK_PC;
            string fieldName = "CHK_PC";
            // "TW" switches to T7_FLAG, CHK_TW and the CHK_TW column; any other type ID uses
            // TI_FLAG and CHK_PC. Empty settings fall back to "1".
            if (_typeID == "TW")
            {
                flag = CompHelper.Information.SystemInfo.T7_FLAG;
                defaultValue = CompHelper.Information.CompanyInfo.CHK_TW;
                fieldName = "CHK_TW";
            }
            if (string.IsNullOrEmpty(flag))
                flag = "1";
            if (string.IsNullOrEmpty(defaultValue))
                defaultValue = "1";

            // Flag "1" tries the product-customer table, then the product table, then the customer
            // table, then the default. Flag "2" checks the customer table before the product
            // table. Any other flag returns an empty string.
            if (flag == "1")
            {
                // value_str follows IN as given, so it must already be a parenthesised list, for
                // example ('1','2').
                sqlStr = string.Format(" (CASE WHEN ISNULL({1}.{0},'') <> '' THEN {1}.{0} WHEN ISNULL({2}.{0},'') <> ''  THEN {2}.{0} WHEN ISNULL({3}.{0},'')<>'' THEN {3}.{0} ELSE '{4}' END) IN {5} ",
                    fieldName, _prdt_cus_tbl, _prdt_tbl, _cust_tbl, defaultValue, value_str);
            }
            else if (flag == "2")
            {
                sqlStr = string.Format(" (CASE WHEN ISNULL({1}.{0},'') <> '' THEN {1}.{0}  WHEN ISNULL({3}.{0},'')<>'' THEN {3}.{0} WHEN ISNULL({2}.{0},'') <> ''  THEN {2}.{0} ELSE '{4}' END) IN {5} ",
                    fieldName, _prdt_cus_tbl, _prdt_tbl, _cust_tbl, defaultValue, value_str);
            }
            return sqlStr;
        }

        /// <summary>
        /// 是否已有對帳記錄
        /// </summary>
        public static bool HasTransDZ(string tblname, string sqlwhere)
        {
            bool hasDz = false;
            // Both arguments are inserted as given, so the caller must pass a table name and a
            // WHERE condition that are valid SQL text.
            string sql = "SELECT TOP 1 DZ_USR FROM " + tblname + " WHERE " + sqlwhere + " AND DZ_USR<>'' ";
            string dzUsr = GetString(sql);
            // Any non-empty DZ_USR value on a matching row counts as a reconciliation record.
            if (!string.IsNullOrEmpty(dzUsr))
            {
                hasDz = true;
            }
            return hasDz;
        }

        private static IStringData _stringProxy = null;
        private static IDataSetData _dataSetProxy = null;
        private static string m_UseOldSh = "";

        public enum EUnitConversionType
        {
            MainUnit,
            BilUnit,
            MetricUnit
        };

        public enum EnumLocalDataName
        {
            Cust,
            SALM,
            PRDT
        };
    }
}
