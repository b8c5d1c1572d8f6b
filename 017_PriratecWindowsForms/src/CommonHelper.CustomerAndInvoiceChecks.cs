/*
 * Static helpers for bill and master-data checks, amount rounding, company-number checksums, SQL
 * fragment building and report printing. Most remote lookups build a string-keyed request
 * dictionary naming an action and call a data manager with a ".rem" service name. Local lookups go
 * through DataAssistant tables or CLocalDataManager SQLite queries. The methods share no mutable
 * state of their own; they read global settings from CompHelper.Information, LoginUserHelper and
 * CompInfo.CaseID. IsUseCusPg gates both GetCusPgWhere and GetCusPgData, and GetCWInfoTable
 * applies GetCWInfo to each row; the rest stand alone. Text placed into SQL literals has single
 * quotes doubled first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Design;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using ConnectionState = Priratec.Global.ConnectionState;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 通用函数
    /// </summary>
    public static partial class CommonHelper
    {
        //检查TABLE中是否存在满足CONDITION的记录
        public static bool ExistsWithTable(string tblName, string condition)
        {
            // The first key names the server action; its value is empty because only the key
            // selects it. The table name and condition travel as-is, so the caller supplies a
            // complete condition expression.
            Dictionary<string, object> reqData = new Dictionary<string, object>();
            reqData.Add("ExistsWithTable", "");
            reqData.Add("TBLNAME", tblName);
            reqData.Add("CONDITION", condition);
            return CBooleanDataManager.GetBoolean("MRPHelper.rem", reqData);
        }

        /// <summary>
        /// 取结账日期控制字符串中第pItm位的值
        /// </summary>
        /// <param name="pItm">位置(从1开始)</param>
        /// <param name="pChkClsDate">控制字符串</param>
        /// <returns>对应位置的值，默认为"1"</returns>
        public static string GetChkClsDateValue(int pItm, string pChkClsDate)
        {
            // Default "1" is returned whenever the requested position is missing, except for
            // position 2, which falls back to position 1.
            string retVal = "1";
            // pItm is 1-based and must be at least 1; a non-null string with pItm of 0 or less
            // makes Substring throw.
            if (pChkClsDate != null && pChkClsDate.Length >= pItm)
            {
                retVal = pChkClsDate.Substring(pItm - 1, 1);
            }
            else if (pItm == 2)
            {
                // Recursing with position 1 means a one-character string such as "0" answers
                // position 2 with "0" too. A null or empty string still ends at "1", because
                // position 1 then takes the final else branch.
                retVal = GetChkClsDateValue(1, pChkClsDate);
            }
            else
            {
                retVal = "1";
            }
            return retVal;
        }

        /// <summary>
        /// 按进位方式计算金额
        /// </summary>
        /// <param name="_type">1:无条件进位 2:无条件舍去 其他:四舍五入</param>
        /// <param name="_poi">小数位数</param>
        /// <param name="_amt">金额</param>
        /// <returns>计算后的金额</returns>
        public static decimal ComputeAmt(string _type, int _poi, decimal _amt)
        {
            // Example for _poi 2 and _amt 1.231: type "1" gives Ceiling(123.1)/100 = 1.24, and
            // type "2" gives Floor(123.1)/100 = 1.23. For any other type, 1.235 rounds away from
            // zero to 1.24.
            switch (_type)
            {
                case "1":
                    if (_poi > 0)
                    {
                        // Scaling by 10^_poi moves the wanted decimals left of the point so
                        // Ceiling can act on them. Ceiling moves toward positive infinity, so
                        // -1.231 becomes -1.23, not -1.24.
                        decimal scale = Convert.ToDecimal(Math.Pow(10d, _poi));
                        _amt = Math.Ceiling(_amt * scale) / scale;
                    }
                    else
                    {
                        // A _poi of 0 or below rounds up to a whole number rather than to tens or
                        // hundreds.
                        _amt = Math.Ceiling(_amt);
                    }
                    break;
                case "2":
                    if (_poi > 0)
                    {
                        decimal scale = Convert.ToDecimal(Math.Pow(10d, _poi));
                        // Floor also works toward negative infinity, so -1.231 truncates to -1.24
                        // under type "2".
                        _amt = Math.Floor(_amt * scale) / scale;
                    }
                    else
                    {
                        _amt = Math.Floor(_amt);
                    }
                    break;
                default:
                    // Math.Round accepts only 0 to 28 decimals here, so a negative _poi throws in
                    // this branch, unlike types "1" and "2".
                    _amt = Math.Round(_amt, _poi, MidpointRounding.AwayFromZero);
                    break;
            }
            return _amt;
        }

        /// <summary>
        /// 检查统一编号
        /// </summary>
        /// <param name="arg_CompanyNo">统一编号</param>
        /// <returns>是否合法</returns>
        public static bool ChkUnino(string arg_CompanyNo)
        {
            // Only the first eight characters are checked; extra characters after them are
            // ignored.
            int[] weights = new int[] { 1, 2, 1, 2, 1, 2, 4, 1 };
            int sum = 0;
            // A null argument throws here, because Length is read before any null check.
            if (arg_CompanyNo.Length < weights.Length)
            {
                return false;
            }
            for (int i = 0; i < weights.Length; i++)
            {
                if (arg_CompanyNo[i] < '0' || arg_CompanyNo[i] > '9') return false;
                int product = (arg_CompanyNo[i] - '0') * weights[i];
                // Summing the two decimal digits of each product folds it to one or two digits;
                // for example, 4 x 7 = 28 gives 2 + 8 = 10.
                int digitSum = product / 10 + product % 10;
                // A digit sum of exactly 10 (only from 4 x 7 at position 7) counts as 1. Example
                // "12345675": the digit sums 1,4,3,8,5,3,10,5 add up here to 30, so the number
                // passes.
                sum += digitSum == 10 ? 1 : digitSum;
            }
            // When the seventh digit is '7', a sum one above a multiple of ten is also accepted.
            return sum % 10 == 0 || (arg_CompanyNo[6] == '7' && (sum - 1) % 10 == 0);
        }

        /// <summary>
        /// 检查公司统一编号(8位数字)
        /// </summary>
        /// <param name="CompanyId">统一编号</param>
        /// <returns>是否合法</returns>
        public static bool CheckCompanyN(string CompanyId)
        {
            // Unlike ChkUnino, null input returns false, and surrounding spaces are trimmed before
            // the length check, which needs exactly eight characters.
            if (CompanyId == null || CompanyId.Trim().Length != 8)
            {
                return false;
            }
            int companyNo;
            CompanyId = CompanyId.Trim();
            // NumberStyles.None rejects signs, spaces and separators, so only eight plain digits
            // get past here.
            if (!int.TryParse(CompanyId, System.Globalization.NumberStyles.None, null, out companyNo))
            {
                return false;
            }
            int[] weights = new int[] { 1, 2, 1, 2, 1, 2, 4, 1 };
            int digitSum;
            int sum = 0;
            int product = 0;
            for (int i = 0; i < weights.Length; i++)
            {
                int digit = Convert.ToInt32(CompanyId.Substring(i, 1));
                product = digit * weights[i];
                digitSum = product / 10 + product % 10;
                // Here a digit sum of 10 is added as 10. So "12345675" totals 39 rather than 30,
                // and it passes only through the seventh-digit rule below.
                sum += digitSum;
            }
            if (sum % 10 == 0)
            {
                return true;
            }
            // With a '7' in the seventh place, a total ending in 9 is accepted. For "12345675", 39
            // % 10 is 9.
            if (CompanyId.Substring(6, 1) == "7" && sum % 10 == 9)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取指定店编号下的停用日期的sql过滤条件
        /// </summary>
        /// <param name="cpn">Component类对象，需为CGridTextBox4ButtonColumn和CTextBox4Button对象</param>
        /// <param name="bilID">单据类型</param>
        /// <param name="bilDD">开立日期</param>
        public static void SetPrdNouseFilter(Component cpn, string bilID, DateTime bilDD)
        {
            // Only the two button-column and button-textbox types are handled; any other component
            // is left untouched.
            string cpRowFilter = string.Empty;
            if (cpn is CGridTextBox4ButtonColumn)
            {
                cpRowFilter = (cpn as CGridTextBox4ButtonColumn).RowFilter;
            }
            else if (cpn is CTextBox4Button)
            {
                cpRowFilter = (cpn as CTextBox4Button).RowFilter;
            }
            else
            {
                return;
            }

            // bilID may carry a second part after ';'. For example, "SA;2" gives bill id "SA" and
            // a type filter "2" that is matched with LIKE against SA_TYPE.
            string[] arrBilID = bilID.Split(';');
            string bil_id = arrBilID[0];
            string sa_type = string.Empty;
            if (arrBilID.Length > 1)
            {
                sa_type = arrBilID[1];
            }
            // The product table name is chosen in order: the per-user table, then the shared table
            // if PRDT is published, then the department table if LOGIN_DEP is set. The last
            // applicable choice wins.
            string sTable = "[PRDT_" + LoginUserHelper.USERID + "]";

            if (LocalDataHelper.LocalDataItems["PRDT"].IsPublish)
            {
                sTable = "[PRDT]";
            }
            if (LoginUserHelper.ExtendedProperties.ContainsKey("LOGIN_DEP"))
                sTable = "[PRDT__" + LoginUserHelper.ExtendedProperties["LOGIN_DEP"].ToString() + "]";
            // The stop date is the earliest NOUSE_DD in PRD_YWLX for a route whose YWLX row has
            // this bill id. Failing that, the product row's own NOUSE_DD is used. Failing both,
            // the bill date plus one day is used, so products with no stop date always pass.
            string prdCounterFilter = " where ifnull(ifnull((select PY.NOUSE_DD from PRD_YWLX PY inner join YWLX Y on Y.YW_NO=PY.YW_NO and Y.BIL_ID='" + bil_id.Replace("'", "''") + "'";
            if (!string.IsNullOrEmpty(sa_type))
            {
                prdCounterFilter = prdCounterFilter + " and (Y.SA_TYPE is null or Y.SA_TYPE like '%" + sa_type.Replace("'", "''") + "%')";
            }

            // Both sides are strings formatted with the system DATEPATTERN. A product is kept when
            // its stop date is on or after the bill date.
            prdCounterFilter = prdCounterFilter + " where PY.PRD_NO=" + sTable + ".PRD_NO order by PY.NOUSE_DD limit 1)," + sTable + ".NOUSE_DD),'" + bilDD.AddDays(1).ToString(CompHelper.Information.SystemInfo.DATEPATTERN) + "')>='" + bilDD.ToString(CompHelper.Information.SystemInfo.DATEPATTERN) + "'";

            // The RowFilter read at the start is written back unchanged. The new condition goes
            // only into CustomLocalDataJoin, so repeated calls replace the earlier condition
            // instead of stacking on it.
            if (cpn is CGridTextBox4ButtonColumn)
            {
                (cpn as CGridTextBox4ButtonColumn).RowFilter = cpRowFilter;//返回原始的过滤条件
                (cpn as CGridTextBox4ButtonColumn).CustomLocalDataJoin = prdCounterFilter;
            }
            else if (cpn is CTextBox4Button)
            {
                (cpn as CTextBox4Button).RowFilter = cpRowFilter;
                (cpn as CTextBox4Button).CustomLocalDataJoin = prdCounterFilter;
            }
        }

        /// <summary>
        /// 获取指定单别下的料品停用日期
        /// </summary>
        /// <param name="bil_id">单别</param>
        /// <param name="prd_no">料品</param>
        /// <param name="bilDd">开立日期</param>
        /// <returns>ture更新，false不更新</returns>
        public static bool CheckPrdtNouseDDByID(string bil_id, string prd_no, string bilDd)
        {
            bool retVal = true;
            // Offline, no check is made and the product is treated as usable.
            if (ConnectionHelper.CurrentState == ConnectionState.Offline)
                return true;

            string NoussDd = "";
            string[] arrBilID = bil_id.Split(';');
            bil_id = arrBilID[0];
            string sa_type = string.Empty;
            if (arrBilID.Length > 1)
            {
                sa_type = arrBilID[1];
            }
            string sTable = "[PRDT_" + LoginUserHelper.USERID + "]";

            if (LocalDataHelper.LocalDataItems["PRDT"].IsPublish)
            {
                sTable = "[PRDT]";
            }
            if (LoginUserHelper.ExtendedProperties.ContainsKey("LOGIN_DEP"))
                sTable = "[PRDT__" + LoginUserHelper.ExtendedProperties["LOGIN_DEP"].ToString() + "]";

            string sql = "BIL_ID='" + bil_id.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(sa_type))
            {
                sql = sql + " and (SA_TYPE is null or SA_TYPE like '%" + sa_type.Replace("'", "''") + "%')";
            }

            // This is the same stop-date lookup as in SetPrdNouseFilter: the earliest route stop
            // date for the bill id and type, else the product's own NOUSE_DD. It is read here as a
            // single value for one product.
            string StrSql = "select ifnull((select PY.NOUSE_DD from PRD_YWLX PY inner join YWLX Y on Y.YW_NO=PY.YW_NO and Y.BIL_ID='" + bil_id.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(sa_type))
            {
                StrSql = StrSql + " and (Y.SA_TYPE is null or Y.SA_TYPE like '%" + sa_type.Replace("'", "''") + "%')";
            }

            StrSql = StrSql + " where PY.PRD_NO=P.PRD_NO order by PY.NOUSE_DD limit 1),P.NOUSE_DD) as NOUSE_DD from " + sTable + " P where P.PRD_NO='" + prd_no.Replace("'", "''") + "'";

            // The query runs against the local SQLite data, not the server.
            System.Data.DataSet dsTemp = CLocalDataManager.GetSQLiteForSql(StrSql);
            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                NoussDd = dsTemp.Tables[0].Rows[0]["NOUSE_DD"].ToString();
            }
            // A product not found, or one without any stop date, counts as usable. So does an
            // empty bill date.
            if (String.IsNullOrEmpty(NoussDd)) return retVal;
            if (String.IsNullOrEmpty(bilDd)) return retVal;

            // Both strings must parse as dates, or Convert.ToDateTime throws. A stop date on or
            // before the bill date blocks the product; so a stop date equal to the bill date
            // returns false.
            if (Convert.ToDateTime(NoussDd) <= Convert.ToDateTime(bilDd))
                return false;
            return retVal;
        }
        /// <summary>
        /// 获取成本加权单价  用于采购验退收货单获取成本加权单价
        /// </summary>
        public static void GetCWInfo(DataRow _dr, string prd_no, string prd_mark)
        {
            // Does nothing unless the case id is "148".
            if (CompInfo.CaseID != "148") return;

            string _wh = "";
            // The warehouse comes from WH if that column exists, otherwise from WH1, otherwise it
            // stays empty and still goes into the condition.
            if (_dr.Table.Columns.Contains("WH"))
            {
                _wh = _dr["WH"].ToString();
            }
            else if (_dr.Table.Columns.Contains("WH1"))
            {
                _wh = _dr["WH1"].ToString();
            }

            Dictionary<string, Object> _dic = new Dictionary<string, object>();
            _dic["GET_PRDT_CW_YS"] = "";
            // Product, mark and warehouse are combined into a WHERE fragment that starts with AND,
            // for the server to append to its own query.
            _dic["SQLWhere"] = " AND PRD_NO='" + (prd_no ?? string.Empty).Replace("'", "''") + "' AND PRD_MARK='" + (prd_mark ?? string.Empty).Replace("'", "''") + "' AND WH='" + _wh.Replace("'", "''") + "'";
            PriratecDataSet yssetttingds = CDataSetDataManager.GetDataSet("TELRAVAN.rem", _dic);
            if (yssetttingds != null && yssetttingds.Tables[0].Rows.Count > 0)
            {
                // Only the first returned row is used. Each target column is written only if the
                // row's table has it.
                if (_dr.Table.Columns.Contains("CW_NO")) _dr["CW_NO"] = yssetttingds.Tables[0].Rows[0]["CW_NO"];
                if (_dr.Table.Columns.Contains("CW_NM")) _dr["CW_NM"] = yssetttingds.Tables[0].Rows[0]["CW_NM"];
            }
            else
            {
                // When nothing matches, the fields are cleared so that values from an earlier
                // product do not remain.
                if (_dr.Table.Columns.Contains("CW_NO")) _dr["CW_NO"] = "";
                if (_dr.Table.Columns.Contains("CW_NM")) _dr["CW_NM"] = "";
            }
        }

        /// <summary>
        /// The table must have PRD_NO and PRD_MARK columns. One server request is made per row.
        /// </summary>
        public static void GetCWInfoTable(DataTable _dt)
        {
            if (CompInfo.CaseID != "148") return;
            // Select() returns an array of the current rows, so the loop does not iterate the live
            // Rows collection while GetCWInfo writes to it.
            DataRow[] _drarr = _dt.Select();
            foreach (DataRow _dr in _drarr)
            {
                GetCWInfo(_dr, _dr["PRD_NO"].ToString(), _dr["PRD_MARK"].ToString());
            }
        }
        //TF_BAR 和 TF_BAR_REC 验证退货数量是否小于原始数量
        public static bool CheckAmt_Dis(DataRow _row, string OS_Field, string QTY_Field, string QTY_ORG_Field, string AMT_DIS_Field)
        {
            bool ret = true;
            // Existing rows are checked only in a table named TF_BAR. In other tables only newly
            // added rows are checked.
            if (_row.RowState == DataRowState.Added || _row.Table.TableName == "TF_BAR")
            {
                // If any of the four named columns is missing, the row passes without checks.
                if (_row.Table.Columns.Contains(QTY_Field) && _row.Table.Columns.Contains(QTY_ORG_Field) && _row.Table.Columns.Contains(AMT_DIS_Field) && _row.Table.Columns.Contains(OS_Field))
                {
                    string v_OS = Convert.ToString(_row[OS_Field]);
                    decimal _DIS_AMT = Convert2Decimal(_row[AMT_DIS_Field]);
                    // The check applies only when the source field is non-empty and the discount
                    // amount is non-zero. Convert.ToString turns DBNull into "", so a null source
                    // skips the check.
                    if (v_OS != "" && _DIS_AMT != 0)
                    {
                        decimal _qty = Convert2Decimal(_row[QTY_Field]);
                        decimal _org = Convert2Decimal(_row[QTY_ORG_Field]);
                        // The row fails when its quantity is below the original quantity; an equal
                        // or larger quantity passes.
                        if (_qty < _org)
                        {
                            ret = false;
                        }
                    }
                }
            }


            return ret;
        }

        public static bool CheckTB_Rec(DataRow _row, string OS_Field, string QTY_Field, string QTY_ORG_Field)
        {
            bool ret = true;


            // This is the same quantity rule as CheckAmt_Dis, but without the row-state or
            // discount conditions.
            if (_row.Table.Columns.Contains(QTY_Field) && _row.Table.Columns.Contains(QTY_ORG_Field) && _row.Table.Columns.Contains(OS_Field))
            {
                string v_OS = Convert.ToString(_row[OS_Field]);
                if (v_OS != "")
                {
                    decimal _qty = Convert2Decimal(_row[QTY_Field]);
                    decimal _org = Convert2Decimal(_row[QTY_ORG_Field]);
                    if (_qty < _org)
                    {
                        ret = false;
                    }
                }
            }


            return ret;
        }

        //获取第key行的属性
        public static string Analy_CHBKEY_Property(string propertyStr, string key)
        {
            string ckbKey = string.Empty;
            // Both Windows and Unix line endings are accepted as row separators.
            string[] rowItems = propertyStr.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);//根据换行符将字符串分割成数组
            foreach (string rowItem in rowItems)
            {
                // The match is a plain substring test, and the first matching line wins. A key
                // "A1" therefore also matches a line containing "A10".
                if (rowItem.Contains(key))
                {
                    string[] strs = rowItem.Split(',');
                    // The fifth comma-separated field is returned. A matching line with fewer than
                    // five fields throws IndexOutOfRangeException.
                    ckbKey = strs[4];
                    break;
                }
            }
            // Returns an empty string when no line contains the key.
            return ckbKey;
        }

        /// <summary>
        /// ActiveReport9单据打印
        /// </summary>
        /// <param name="pPrintBilNos">单据列表集合，保存在"MASTER_01_NO"中</param>
        /// <param name="_htRpt">打印单据保存在Hashtable中</param>
        /// <param name="pIsQuickPrint">是否快速打印</param>
        /// <returns>打印结果</returns>
        public static string PrintActiveReprot9(List<string> pPrintBilNos, Hashtable _htRpt, bool pIsQuickPrint, string typeId, string printName)
        {
            // An empty return value means every print call finished. Otherwise the message of the
            // first exception is returned and the remaining bills are not printed.
            String _reStr = string.Empty;
            try
            {
                // Type "4" reports are stored as SectionDocument. Every other type is cast to
                // PageDocument, so a hashtable entry of the other kind fails the cast.
                if (typeId.Equals("4")) // 标签直接1次性打印，无需部分打印
                {
                    if (pIsQuickPrint)
                    {
                        foreach (var ret in pPrintBilNos)
                        {
                            // Quick print does no null check. A bill number missing from the
                            // hashtable ends the whole loop through the exception handler.
                            GrapeCity.ActiveReports.Document.SectionDocument report = (GrapeCity.ActiveReports.Document.SectionDocument)_htRpt[ret];
                            //打印之前指定打印机
                            report.Printer.PrinterName = printName;
                            GrapeCity.ActiveReports.PrintExtension.Print(report, false, true, false);/* 快速打印 */
                        }
                    }
                    else
                    {
                        foreach (var ret in pPrintBilNos)
                        {
                            // The slower path waits 200 ms before each bill and silently skips
                            // bill numbers that have no report.
                            System.Threading.Thread.Sleep(200);
                            var item = _htRpt[ret];
                            if (item != null)
                            {
                                GrapeCity.ActiveReports.Document.SectionDocument report = (GrapeCity.ActiveReports.Document.SectionDocument)item;
                                //打印之前指定打印机
                                report.Printer.PrinterName = printName;
                                GrapeCity.ActiveReports.PrintExtension.Print(report, false, true, false);/* 快速打印 */
                            }
                        }
                    }
                }
                else
                {
                    if (pIsQuickPrint)
                    {
                        foreach (var ret in pPrintBilNos)
                        {
                            GrapeCity.ActiveReports.Document.PageDocument report = (GrapeCity.ActiveReports.Document.PageDocument)_htRpt[ret];
                            //打印之前指定打印机
                            report.Printer.PrinterName = printName;
                            GrapeCity.ActiveReports.PrintExtension.Print(report, false, true, false);/* 快速打印 */
                        }
                    }
                    else
                    {
                        foreach (var ret in pPrintBilNos)
                        {
                            System.Threading.Thread.Sleep(200);
                            var item = _htRpt[ret];
                            if (item != null)
                            {
                                GrapeCity.ActiveReports.Document.PageDocument report = (GrapeCity.ActiveReports.Document.PageDocument)item;
                                //打印之前指定打印机
                                report.Printer.PrinterName = printName;
                                GrapeCity.ActiveReports.PrintExtension.Print(report, false, true, false);/* 快速打印 */
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is reduced to its message; the stack trace is not kept.
                _reStr = ex.Message.ToString();
            }
            return _reStr;
        }


        /// <summary>
        /// 获取下级机构[原存储过程fn_GetSubArea]
        /// </summary>
        public static string fn_GetSubArea(string area_no, string containsSelf)
        {
            string str = string.Empty;
            if (!string.IsNullOrEmpty(area_no))
            {
                string areaList = area_no;
                // One pair of enclosing single quotes is removed first, so both "A01,A02" and
                // "'A01,A02'" become the list "'A01','A02'".
                if (areaList.Length >= 2 && areaList.StartsWith("'") && areaList.EndsWith("'"))
                {
                    areaList = areaList.Substring(1, areaList.Length - 2);
                }
                area_no = "'" + areaList.Replace("'", "''").Replace(",", "','") + "'";
                // "Y" includes the given areas themselves as well as their subordinates; "N"
                // returns only subordinates. Any other value leaves the result empty.
                if (containsSelf == "Y")
                {
                    str = "(SELECT AREA_DW AS AREA_NO FROM AREA_CHK WHERE AREA_UP IN(" + area_no + ") OR AREA_DW IN (" + area_no + "))";
                }
                else if (containsSelf == "N")
                {
                    str = "(SELECT AREA_DW AS AREA_NO FROM AREA_CHK WHERE AREA_UP IN(" + area_no + "))";
                }
            }
            return str;
        }

        /// <summary>
        /// 获取下级部门[原存储过程]
        /// </summary>
        public static string fn_GetSubDeptTree(string dep_no, string containsSelf = "Y")
        {
            string str = string.Empty;
            if (!string.IsNullOrEmpty(dep_no))
            {
                // Codes here are separated by ';', not ','. For example, "D1;D2" becomes
                // "'D1','D2'".
                dep_no = dep_no.Replace("'", "''").Replace(";", "','");
                dep_no = "'" + dep_no + "'";
                if (containsSelf == "Y")
                {
                    str = "(SELECT DEP_DW AS DEP_NO FROM DEPT_CHK WHERE DEP_UP IN(" + dep_no + ") OR DEP_DW IN (" + dep_no + "))";
                }
                else if (containsSelf == "N")
                {
                    str = "(SELECT DEP_DW AS DEP_NO FROM DEPT_CHK WHERE DEP_UP IN(" + dep_no + "))";
                }
            }
            return str;
        }

        /// <summary>
        /// 获取下级业务
        /// </summary>
        public static string fn_GetSubCUSTTREE(string begin_cus_no, string end_cus_no, string obj_id, string containsSelf = "Y")
        {
            string str = string.Empty;
            // end_cus_no is used without a null check, so it must be non-null whenever
            // begin_cus_no is non-empty.
            if (!string.IsNullOrEmpty(begin_cus_no))
            {
                begin_cus_no = begin_cus_no.Replace("'", "''").Replace(";", "','");
                begin_cus_no = "'" + begin_cus_no + "'";
                end_cus_no = end_cus_no.Replace("'", "''").Replace(";", "','");
                end_cus_no = "'" + end_cus_no + "'";
                obj_id = (obj_id ?? string.Empty).Replace("'", "''");
                if (containsSelf == "Y")
                {
                    // The first half selects customers whose parent code lies in the range, and
                    // the second half those whose own code does. UNION ALL keeps duplicates, so a
                    // customer that meets both conditions appears twice.
                    str = "SELECT A.CUST_DW CUS_NO FROM CUST_CHK A LEFT JOIN CUST B ON A.CUST_DW=B.CUS_NO " +
                           "WHERE A.CUST_UP BETWEEN " + begin_cus_no + " AND " + end_cus_no + " AND (B.OBJ_ID='3' OR B.OBJ_ID='" + obj_id + "') UNION ALL " +
                           "SELECT A.CUST_DW CUS_NO FROM CUST_CHK A LEFT JOIN CUST B ON A.CUST_DW=B.CUS_NO " +
                           "WHERE A.CUST_DW BETWEEN " + begin_cus_no + " AND " + end_cus_no + " AND (B.OBJ_ID='3' OR B.OBJ_ID='" + obj_id + "')";
                }
                else if (containsSelf == "N")
                {
                    str = "SELECT A.CUST_DW CUS_NO FROM CUST_CHK A LEFT JOIN CUST B ON A.CUST_DW=B.CUS_NO " +
                           "WHERE A.CUST_UP BETWEEN " + begin_cus_no + " AND " + end_cus_no + " AND (B.OBJ_ID='3' OR B.OBJ_ID='" + obj_id + "')";
                }
            }
            return str;
        }

        public static void getCompUniNo(ref string unino, ref string name, string dep, string compNo)
        {
            Dictionary<string, object> reqData = new Dictionary<string, object>();
            reqData.Add("CMPNO_UNINO", CompHelper.Information.CompanyInfo.COMPNO);

            // The request asks the tax service for the company's list of department-to-number
            // rows.
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("DrpTaxAa.rem", reqData);
            //如果是单公司，返回
            if (ds.Tables[0].Rows.Count == 1)
            {
                return;
            }

            string depTemp = dep;  //递归寻找
            while (true)
            {
                // The first row for the current department is used; its UNI_NO and NAME are
                // written to the ref arguments.
                DataRow[] dr1 = ds.Tables[0].Select("DEP='" + (depTemp ?? string.Empty).Replace("'", "''") + "'");
                if (dr1.Length > 0)
                {
                    unino = dr1[0]["UNI_NO"].ToString();
                    name = dr1[0]["NAME"].ToString();
                    break;
                }
                else
                {
                    // If no row matches, the walk moves to the parent department read from the
                    // local DEPT data. It stops with the arguments unchanged once a department is
                    // unknown or has an empty UP. The walk assumes the UP chain reaches an empty
                    // value.
                    DataRow dr = new DataAssistant().LocalDataAssistant("DEPT").Find(depTemp);
                    if (dr == null)
                        return;
                    string depUp = dr["UP"].ToString();
                    if (String.IsNullOrEmpty(depUp)) return;
                    depTemp = depUp;
                }
            }
        }
        /// <summary>
        /// 采购带出总账判断
        /// </summary>
        public static string GETFootstr(string prdno, string taxrto)
        {
            DataAssistant prdAss = new DataAssistant();
            // The product comes from the local PRDT data and is looked up by primary key.
            DataRow prdRow = prdAss.LocalDataAssistant("PRDT").Find(new object[] { prdno });
            if (prdRow != null)
            {
                if (prdRow.Table.Columns.Contains("CHK_TAX"))
                {
                    decimal taxRto = 0;
                    // A tax rate that does not parse counts as 0.
                    decimal.TryParse(taxrto, out taxRto);
                    // A positive tax rate gives "TX" whatever CHK_TAX holds. At zero, CHK_TAX "T"
                    // gives "" and any other value gives "TZ".
                    if (taxRto > 0)
                        return "TX";
                    else
                    {
                        if (prdRow["CHK_TAX"].ToString() == "T")
                            return "";
                        else
                            return "TZ";
                    }
                }
                else
                    return "TX";

            }
            return "TX";
        }
        /// <summary>
        /// 默认是否可带出单据属性
        /// </summary>
        public static bool CANGETUP(string _ID, string UPCHANG_FORCUST)
        {
            string typename = string.Empty;
            // Each known id maps to one digit that is looked for in the setting string. For
            // example, "BILDD" against "13" gives false, and "CUST" against "13" gives true.
            switch (_ID)
            {
                case "CUST":
                    typename = "1";
                    break;
                case "BILDD":
                    typename = "2";
                    break;
                case "BILTYPE":
                    typename = "3";
                    break;
                case "CURID":
                    typename = "4";
                    break;
            }
            // For an unknown id, typename stays empty, and IndexOf("") returns 0, so the answer is
            // true. A null setting string throws.
            if (UPCHANG_FORCUST.IndexOf(typename) > -1)
                return true;
            else
                return false;
        }

        public static bool chkELINVByCust(string cusno)
        { 
            // COUNT(*) always returns one row, so Rows[0] exists. The count is non-zero only when
            // an EL_STR setting with SPC_ID 'T' exists and the customer has FP_TYPE above zero.
            string condion = " SELECT COUNT(*) FROM ELINV_SET WHERE CTRL_ID='EL_STR' AND SPC_ID='T'  AND (SELECT COUNT(*) FROM CUST WHERE CUS_NO='" + (cusno ?? string.Empty).Replace("'", "''") + "' AND FP_TYPE >0) >0 ";
            Dictionary<string, object> reqdata = new Dictionary<string, object>();
            reqdata.Add("SQLSTRING", condion); 
            PriratecDataSet ssds = CDataSetDataManager.GetDataSet("Query_Service.rem", reqdata);
            if (ssds != null)
            {
                // A data set that comes back non-null must contain a table; otherwise Tables[0]
                // throws.
                if(Convert.ToInt32(ssds.Tables[0].Rows[0][0].ToString())>0)
                    return true;
                else
                    return false;
            }
            return false;
        }

        public static string GETFP_TYPE(string cusno)
        {
            // Returns the FP_TYPE text, or an empty string when the customer or the result is
            // missing.
            string ret=string.Empty;
            string condion = "SELECT FP_TYPE FROM CUST WHERE CUS_NO='" + (cusno ?? string.Empty).Replace("'", "''") + "'";
            Dictionary<string, object> reqdata = new Dictionary<string, object>();
            reqdata.Add("SQLSTRING", condion); 
            PriratecDataSet ssds = CDataSetDataManager.GetDataSet("Query_Service.rem", reqdata);
            if (ssds != null)
            {
                if(ssds.Tables[0].Rows.Count>0)
                      ret=ssds.Tables[0].Rows[0]["FP_TYPE"].ToString();
            }
            return ret;
        }
        /// <summary>
        /// 判断业务停用日
        /// </summary>
        public static bool CHKCUSTSTOP_DD(string _cust)
        {
            // No customer counts as not stopped.
            if (string.IsNullOrEmpty(_cust))
                return true;
            LocalDataAssistant cust = new DataAssistant().LocalDataAssistant("CUST");
            DataRow cusRow = cust.Find(new object[] { _cust });
            // A code not found in the local CUST data counts as stopped, because execution reaches
            // the final return false.
            if (cusRow != null)
            {
                if (cusRow["END_DD"] != DBNull.Value)
                {
                    // The round trip through ToShortDateString drops the time, so the comparison
                    // is date-only. On the END_DD day itself the customer already counts as
                    // stopped.
                    if (DateTime.Compare(Convert.ToDateTime(DateTime.Now.ToShortDateString()), Convert.ToDateTime(cusRow["END_DD"].ToString())) < 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return true;
            }
            return false; ;
        }

        /// <summary>
        /// 判断所有表身是否是单一币种
        /// </summary>
        public static bool chkBILCURID(DataSet dataSet, string HTable, string curid, bool Istrans, string RecordStyle)
        {
            // A null expected currency is treated as empty, matching the normalised blank rows
            // below.
            if (curid == null) curid = "";
            // A missing table, an empty table, or a table without a CUR_ID column is treated as
            // single-currency.
            if (!dataSet.Tables.Contains(HTable)) return true;
            if (dataSet.Tables[HTable].Rows.Count <= 0) return true;
            if (!dataSet.Tables[HTable].Columns.Contains("CUR_ID")) return true;
            foreach (DataRow row in dataSet.Tables[HTable].Rows)
                if (row.RowState != DataRowState.Deleted && string.IsNullOrEmpty(row["CUR_ID"].ToString())) row["CUR_ID"] = string.Empty;
            // DefaultView shows current rows by default, so deleted rows do not count toward the
            // distinct currencies.
            DataTable dtGroup = dataSet.Tables[HTable].DefaultView.ToTable(true, new string[] { "CUR_ID" });
            if (dtGroup.Rows.Count > 1)
                return false;
            else
            {
                // With record style "0", a single currency passes without comparing it to curid.
                if (RecordStyle == "0")
                    return true;
                // When Istrans is set, that single currency must equal curid. For example, rows
                // all blank and curid null pass, while rows "USD" and curid "RMB" fail.
                if (Istrans == true)
                {
                    foreach (DataRow r in dtGroup.Rows)
                    {
                        if (r["CUR_ID"].ToString() != curid)
                            return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// 获取客户发票类型
        /// </summary>
        public static string GETCUSTFP_TYPE(string cusno)
        {
            // Same query and result as GETFP_TYPE: the FP_TYPE text, or empty.
            string ret = string.Empty;
            string condion = "SELECT FP_TYPE FROM CUST WHERE CUS_NO='" + (cusno ?? string.Empty).Replace("'", "''") + "'";
            Dictionary<string, object> reqdata = new Dictionary<string, object>();
            reqdata.Add("SQLSTRING", condion);
            PriratecDataSet ssds = CDataSetDataManager.GetDataSet("Query_Service.rem", reqdata);
            if (ssds != null)
            {
                if (ssds.Tables[0].Rows.Count > 0)
                    ret = ssds.Tables[0].Rows[0]["FP_TYPE"].ToString();
            }
            return ret;
        }
        /// <summary>
        /// 获取以登录人所在的部门为上级的部门，检验部门是否在群组中
        /// </summary>
        /// <param name="_dep">登录人部门</param>
        /// <param name="_dep_group">群组</param>
        public static string CheckGroupDep(string _dep, string _dep_group)
        {
            string _str = "";
            // "" means the department is accepted, and "1" means it is not. Empty inputs are
            // accepted without any query, but null inputs still go to the server as empty strings.
            if (_dep == "" || _dep_group == "")
            {
                return _str;
            }
            // The department must exist in DEPT and belong to the tree that fn_GetDepTree returns
            // for the group.
            string _condion = "SELECT DEP FROM DEPT WHERE DEP='" + (_dep ?? string.Empty).Replace("'", "''") + "' AND DEP IN (SELECT DEP FROM fn_GetDepTree('" + (_dep_group ?? string.Empty).Replace("'", "''") + "'))";
            Dictionary<string, object> _dic = new Dictionary<string, object>();
            _dic.Add("SQLSTRING", _condion);
            PriratecDataSet _sds = CDataSetDataManager.GetDataSet("Query_Service.rem", _dic);
            // A null result is treated like no matching row and rejects the department.
            if (_sds == null || _sds.Tables[0].Rows.Count == 0)
            {
                _str = "1";
            }
            return _str;
        }

        /// <summary>
        /// 获取以登录人所在的部门为上级的部门所拥有的仓库，检验仓库是否在群组中
        /// </summary>
        /// <param name="_wh">仓库</param>
        /// <param name="_dep_group">群组</param>
        public static string CheckGroupWh(string _wh, string _dep_group)
        {
            string _str = "";
            if (_wh == "" || _dep_group == "")
            {
                // Uses the same "" (accepted) and "1" (rejected) convention as CheckGroupDep.
                return _str;
            }
            // A warehouse with no department passes; otherwise its department must lie in the
            // group's tree.
            string _condion = "SELECT WH FROM MY_WH WHERE WH='" + (_wh ?? string.Empty).Replace("'", "''") + "' AND (ISNULL(DEP,'')='' OR DEP IN (SELECT DEP FROM fn_GetDepTree('" + (_dep_group ?? string.Empty).Replace("'", "''") + "')))";
            Dictionary<string, object> _dic = new Dictionary<string, object>();
            _dic.Add("SQLSTRING", _condion);
            PriratecDataSet _sds = CDataSetDataManager.GetDataSet("Query_Service.rem", _dic);
            if (_sds == null || _sds.Tables[0].Rows.Count == 0)
            {
                _str = "1";
            }
            return _str;
        }


        /// <summary>
        /// 按字长截取字符串
        /// </summary>
        /// <param name="oriStr">原始字符串</param>
        /// <param name="len">截取长度</param>
        /// <returns>截取后的字符串</returns>
        public static string SubString(string oriStr, int len)
        {
            string _SubStr = string.Empty;
            int _index = 0;

            bool chk_SYS_OPT_UNICODE = CompHelper.EnableUnicode;
            // Without Unicode, the length counts in bytes: any character above 127 takes two. For
            // example, "ab中c" with len 3 counts 1, 2, then 4 and stops, returning "ab".
            if (!chk_SYS_OPT_UNICODE)
            {
                for (int i = 0; i < oriStr.Length; i++)
                {
                    if (oriStr[i] > (char)127) _index += 2;
                    else _index++;
                    // The check comes before appending, so a two-byte character that would pass
                    // the limit is dropped whole, not split.
                    if (_index > len) break;
                    _SubStr += oriStr[i];
                }
            }
            else
            {
                // With Unicode enabled, len counts characters and a plain prefix is taken.
                if (oriStr.Length > len)
                    _SubStr = oriStr.Substring(0, len);
                else
                    _SubStr = oriStr;
            }
            return _SubStr;
        }

        /// <summary>
        /// 判断当前单据资料是否受供应商评鉴控制
        /// </summary>
        public static bool IsUseCusPg(string bilID)
        {
            // Supplier evaluation applies only in modes "1" and "2"; any other value turns it off.
            if (CompHelper.Information.DRP_Prop["CONTROL_GYPG_SUN"].ToString().Equals("1") || CompHelper.Information.DRP_Prop["CONTROL_GYPG_SUN"].ToString().Equals("2"))
            {
                string controlBill = CompHelper.Information.DRP_Prop["CONTROL_BILL_SUN"].ToString();
                if (string.IsNullOrEmpty(controlBill))
                    return false;
                string controlBillNo = string.Empty;
                // Bill ids map to control digits. S7/P7 and S8/P8 share digit 6, and unlisted ids
                // return false below.
                switch (bilID)
                {
                    case "FE":
                    case "12":
                    case "HP":
                        controlBillNo = "1";
                        break;
                    case "SQ":
                    case "QS":
                    case "PO":
                        controlBillNo = "2";
                        break;
                    case "13":
                    case "HT":
                        controlBillNo = "3";
                        break;
                    case "TW":
                        controlBillNo = "4";
                        break;
                    case "S9":
                    case "P9":
                        controlBillNo = "5";
                        break;
                    case "S7":
                    case "P7":
                        controlBillNo = "6";
                        break;
                    case "S8":
                    case "P8":
                        controlBillNo = "6";
                        break;
                    default:
                        controlBillNo = "";
                        break;
                }
                if (string.IsNullOrEmpty(controlBillNo))
                    return false;
                // Wrapping the setting in ';' matches whole entries. For example, "1;6" with P8
                // (digit 6) tests ";1;6;" for ";6;" and returns true, while a "16" entry would not
                // match ";6;".
                if (!(";" + controlBill + ";").Contains(";" + controlBillNo + ";"))
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取供应商性质资料设置的where条件
        /// </summary>
        public static string GetCusPgWhere(string bilID, string bilDep)
        {
            string cusPgWhere = string.Empty;
            // A WHERE clause is built only in mode "2"; mode "1" and unmanaged bills give an empty
            // string.
            if (IsUseCusPg(bilID) && CompHelper.Information.DRP_Prop["CONTROL_GYPG_SUN"].ToString().Equals("2"))
            {
                string dep = string.Empty;
                // With SUPPLIERPAT "1", the department is the value GetDepUp returns for the
                // bill's department. An empty bill department adds no department condition.
                if (CompHelper.Information.DRP_Prop["SUPPLIERPAT"].ToString().Equals("1"))
                {
                    if (!string.IsNullOrEmpty(bilDep))
                        dep = " and DEP='" + GetDepUp(bilDep).Replace("'", "''") + "'";
                }
                else
                {
                    // Otherwise the first department with an empty UP is used. If there is none,
                    // "1<>1" is added so the subquery matches nothing.
                    DataRow[] rows = new DataAssistant().LocalDataAssistant("__SKIPGROUP__DEPT").Select("isnull(UP,'')=''");
                    if (rows.Length > 0)
                    {
                        dep = " and DEP='" + rows[0]["DEP"].ToString().Replace("'", "''") + "'";
                    }
                    else
                    {
                        dep = dep + " and 1<>1";
                    }
                }

                // The clause keeps evaluation results '1' and '3' that have no end date or end
                // today or later. A null END_DD is replaced by getdate()+1 so that it always
                // passes.
                cusPgWhere = "CUS_NO in (select CUS_NO from CUS_PG where PGJG in ('1','3') and isnull(END_DD,getdate()+1)>='" + DateTime.Today.ToString("yyyy-MM-dd") + "'" + dep + ")";
            }
            return cusPgWhere;
        }

        /// <summary>
        /// 获取客户供应商性质资料设置
        /// </summary>
        /// <param name="bilID">单据类型</param>
        /// <param name="cusNo">客商编号</param>
        /// <param name="bilDep">部门</param>
        public static PriratecDataSet GetCusPgData(string bilID, string cusNo, string bilDep)
        {
            if (IsUseCusPg(bilID))
            {
                // With SUPPLIERPAT "1" and no department, no request is sent and null is returned.
                if (string.IsNullOrEmpty(bilDep) && CompHelper.Information.DRP_Prop["SUPPLIERPAT"].ToString().Equals("1"))
                    return null;
                Dictionary<string, Object> _dic = new Dictionary<string, object>();
                _dic["GET_CUS_PG"] = "T";
                _dic["CUS_NO"] = cusNo;
                _dic["DEP"] = bilDep;
                // Returns the service's data set; null means either the bill is not under
                // supplier-evaluation control or the department is missing.
                return CDataSetDataManager.GetDataSet("Cust.rem", _dic);
            }
            return null;
        }
    }
}
