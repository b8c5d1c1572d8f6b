/*
 * Static helpers for a Windows Forms client that look up standard costs, warehouse costs, customer
 * prices, tax rates, exchange rates and document numbers from remote data managers, and work out
 * payment and check dates, invoice check codes and chains of ids through parent columns. Most
 * public methods pack named parameters into a dictionary and hand it, with an endpoint name, to a
 * remote manager that returns a decimal, string, boolean, list or DataSet. Costs come back per
 * base unit and are multiplied by the product's PK2_QTY or PK3_QTY when the unit code is "2" or
 * "3". Payment terms are read from the local CUST table and written into a caller's header
 * DataRow. The tree helpers return quoted, comma-joined ids ready for an SQL IN clause.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Priratec.Common.CommonVar;
/// <summary>
/// 剎髦艙ん
/// </summary>
namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {

        #region 鞞梓啟

        #region 俶鏃
        //81978.2.12.14.3.2抄俶鏃MTH6渠梓畠せ腔
        //1.珆爛徊欴畠せ
        //2.賒枳畠せ腔數峈梓畠せ
        private static void ChangePay_mth6(int pay_days, int int_days, int chk_days, DateTime swap_dd, string cls_rem, out DateTime pay_dd, out DateTime chk_dd)
        {
            // Works out a pay date and a check date from a base date swap_dd and a
            // semicolon-separated rule string cls_rem. When cls_rem is null or empty both outputs
            // stay at the current time.
            if (pay_days == 0) { pay_days = 1; }
            pay_dd = DateTime.Now;
            chk_dd = DateTime.Now;
            if (!string.IsNullOrEmpty(cls_rem))
            {
                // Trailing semicolons are trimmed so the split has no empty last item. Field use
                // below: 0 cutoff day, 1 month offset and 2 pay day when on or before the cutoff,
                // 3 month offset and 4 pay day after it, 5 days added for the check date, optional
                // 6 check month offset and 7 check day. Split returns at least one item, so the
                // Length test passes and fewer than six fields throws IndexOutOfRangeException.
                string strValues = cls_rem.TrimEnd(';');
                string[] list = strValues.Split(';');
                int cls_day = 0;
                int cls_mth = 0;
                int swap_day = 0;
                decimal cls_dd = 0;
                decimal swap_dd1 = 0;
                int cls_va = 0;
                int cls_mth2 = 0;
                int chk_dd1 = 0;
                if (list.Length > 0)
                {
                    cls_day = Convert2Int(list[0]);
                    cls_mth = Convert2Int(list[1]);
                    swap_day = Convert2Int(list[3]);
                    cls_dd = Convert.ToDecimal(list[2]);
                    swap_dd1 = Convert.ToDecimal(list[4]);
                    cls_va = Convert2Int(list[5]);
                    if (list.Length > 6) cls_mth2 = Convert2Int(list[6]);
                    if (list.Length > 7) chk_dd1 = Convert2Int(list[7]);
                }
                // A pay day of 0 in either case is read as day 1 of the target month.
                if (cls_dd == 0) { cls_dd = 1; }
                if (swap_dd1 == 0) { swap_dd1 = 1; }
                DateTime new_dt = swap_dd;
                // Example with rule "25;1;10;2;15;0": a base date on day 20 is on or before the
                // cutoff 25, so the pay date is day 10 of the next month. A base date on day 28
                // takes the else branch and pays on day 15 two months later. Field 5 is 0, so the
                // check date equals the pay date.
                if (swap_dd.Day <= cls_day)
                {
                    new_dt = new_dt.AddMonths(cls_mth);
                    // Clamps the pay day to the target month's length, so day 31 in a 30-day month
                    // becomes 30. The date is rebuilt from a year-month-day string with
                    // Convert.ToDateTime, which parses it by the current culture.
                    if (Convert.ToInt32(cls_dd) > GetMonthDays(new_dt)) { cls_dd = Convert.ToDecimal(GetMonthDays(new_dt)); }
                    if (cls_dd < 0) { cls_dd = 1; }
                    if (cls_dd > 0 && Convert.ToInt32(cls_dd) <= GetMonthDays(new_dt))
                        pay_dd = Convert.ToDateTime(new_dt.Year.ToString() + "-" + new_dt.Month.ToString() + "-" + cls_dd.ToString());
                    // A positive field 6 or 7 sets the check date by months from the pay date
                    // instead of by days.
                    if (cls_mth2 > 0 || chk_dd1 > 0)
                    {
                        chk_dd = pay_dd.AddMonths(cls_mth2);
                        if (chk_dd1 > 0)
                        {
                            // A check day of 30 or more means month end: it becomes 31 and is then
                            // cut to the month's length. For example, 30 in February of a non-leap
                            // year ends as 28.
                            if (chk_dd1 >= 30) { chk_dd1 = 31; }
                            if (chk_dd1 > GetMonthDays(chk_dd)) { chk_dd1 = GetMonthDays(chk_dd); }
                            chk_dd = Convert.ToDateTime(chk_dd.Year.ToString() + "-" + chk_dd.Month.ToString() + "-" + chk_dd1.ToString());
                        }
                    }
                    else
                    {
                        // Convert.ToInt16 throws OverflowException when field 5 is outside the
                        // short range.
                        cls_va = Convert.ToInt16(cls_va);
                        if (cls_va == 0)
                        {
                            chk_dd = pay_dd;
                        }
                        else
                        {
                            // The check date is the pay date plus the field-5 day count, and that
                            // count may be negative.
                            chk_dd = pay_dd.AddDays(cls_va);
                        }
                    }
                }
                else
                {
                    // After the cutoff the same steps run with fields 3 and 4 in place of fields 1
                    // and 2.
                    new_dt = new_dt.AddMonths(swap_day);
                    if (Convert.ToInt32(swap_dd1) > GetMonthDays(new_dt)) { swap_dd1 = Convert.ToDecimal(GetMonthDays(new_dt)); }
                    if (swap_dd1 < 0) { swap_dd1 = 1; }
                    if (swap_dd1 > 0 && Convert.ToInt32(swap_dd1) <= GetMonthDays(new_dt))
                        pay_dd = Convert.ToDateTime(new_dt.Year.ToString() + "-" + new_dt.Month.ToString() + "-" + swap_dd1.ToString());
                    cls_va = Convert.ToInt16(cls_va);
                    if (cls_mth2 > 0 || chk_dd1 > 0)
                    {
                        chk_dd = pay_dd.AddMonths(cls_mth2);
                        if (chk_dd1 > 0)
                        {
                            if (chk_dd1 >= 30) { chk_dd1 = 31; }
                            if (chk_dd1 > GetMonthDays(chk_dd)) { chk_dd1 = GetMonthDays(chk_dd); }
                            chk_dd = Convert.ToDateTime(chk_dd.Year.ToString() + "-" + chk_dd.Month.ToString() + "-" + chk_dd1.ToString());
                        }
                    }
                    else
                    {
                        if (cls_va == 0)
                        {
                            chk_dd = pay_dd;
                        }
                        else
                        {
                            chk_dd = pay_dd.AddDays(cls_va);
                        }
                    }
                }

            }
            else
            {
                pay_dd = DateTime.Now;
                chk_dd = DateTime.Now;
            }
        }

        //潔岆覃蚚怀堤菴捩訧
        private static int GetMonthDays(DateTime SelectDate)
        {
            // Returns the day count of the date's month using the Gregorian leap-year rule, which
            // gives the same result as DateTime.DaysInMonth.
            int month = SelectDate.Month;
            int year = SelectDate.Year;
            int MonthDays = 0;
            switch (month)
            {
                case 4:
                case 6:
                case 9:
                case 11:
                    MonthDays = 30;
                    break;
                case 2:
                    // & binds tighter than ||, so this reads (divisible by 4 and not by 100) or
                    // divisible by 400. Year 1900 gets 28 days and 2000 gets 29.
                    if (year % 4 == 0 & year % 100 != 0 || year % 400 == 0)
                    {
                        MonthDays = 29;
                    }
                    else
                    {
                        MonthDays = 28;
                    }
                    break;
                default:
                    MonthDays = 31;
                    break;
            }
            return MonthDays;
        }
        #endregion

        #region 葡
        //潔芞葡
        public static decimal GetUP_STD(string prdNo, string unit, string prdMark, string wh, DateTime ijdd)
        {
            // Takes the base-unit standard cost from the overload below and scales it to the
            // requested unit. Example: a base cost of 2.5 with unit "2" and PK2_QTY 12 returns 30.
            // Any other unit code, a missing product row or an empty pack quantity returns the
            // base cost unchanged.
            decimal retValue = GetUP_STD(prdNo, prdMark, wh, ijdd);
            DataRow drPrdt = GetPrdtByPrd_No(prdNo);
            if (drPrdt != null)
            {
                switch (unit)
                {
                    case "2":
                        if (!string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                        {
                            retValue = retValue * System.Convert.ToDecimal(drPrdt["PK2_QTY"]);
                        }
                        break;
                    case "3":
                        if (!string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                        {
                            retValue = retValue * System.Convert.ToDecimal(drPrdt["PK3_QTY"]);
                        }
                        break;
                }
            }
            return retValue;
        }

        public static decimal GetUP_STD(string prdNo, string unit, string prdMark, string wh)
        {
            // Same unit scaling as the dated overload, but the cost lookup sends no date.
            decimal retValue = GetUP_STD(prdNo, prdMark, wh);
            DataRow drPrdt = GetPrdtByPrd_No(prdNo);
            if (drPrdt != null)
            {
                switch (unit)
                {
                    case "2":
                        if (!string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                        {
                            retValue = retValue * System.Convert.ToDecimal(drPrdt["PK2_QTY"]);
                        }
                        break;
                    case "3":
                        if (!string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                        {
                            retValue = retValue * System.Convert.ToDecimal(drPrdt["PK3_QTY"]);
                        }
                        break;
                }
            }
            return retValue;
        }

        public static decimal GetUP_STD(string prdNo, string prdMark, string wh, DateTime ijdd)
        {
            // The keys PRDNO, PRDMARK, WHNO and DATE are the names the StdCst.rem endpoint
            // receives. It returns one decimal per product, mark and warehouse.
            Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();
            dictSqlPara.Add("PRDNO", prdNo);
            dictSqlPara.Add("PRDMARK", prdMark);
            dictSqlPara.Add("WHNO", wh);
            dictSqlPara.Add("DATE", ijdd);
            return Priratec.RemotingManagement.Data.CDecimalDataManager.GetDecimal("StdCst.rem", dictSqlPara);
        }

        public static decimal GetUP_STD(string prdNo, string prdMark, string wh)
        {
            // Sends the same request without a DATE key.
            Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();
            dictSqlPara.Add("PRDNO", prdNo);
            dictSqlPara.Add("PRDMARK", prdMark);
            dictSqlPara.Add("WHNO", wh);
            return Priratec.RemotingManagement.Data.CDecimalDataManager.GetDecimal("StdCst.rem", dictSqlPara);
        }

        public static void GetUP_STD(DataTable bodyTable, DateTime ijdd)
        {
            // Batch form: builds a parameter table with one row per body row, sends it to
            // StdCst.rem in chunks and writes the results back into bodyTable. Each result is
            // matched by ITM, scaled by pack quantity as in the single-item overloads, and stored
            // as CST_STD_UNIT and CST_STD.
            DataTable ptblLsqty = new DataTable();
            ptblLsqty.Columns.Add("ITM", typeof(int));
            ptblLsqty.Columns.Add("PRDNO");
            ptblLsqty.Columns.Add("PRDMARK");
            ptblLsqty.Columns.Add("WHNO");
            ptblLsqty.Columns.Add("DATE", typeof(DateTime));
            ptblLsqty.Columns.Add("CST_STD_UNIT", typeof(decimal));
            DataRow[] drs = bodyTable.Select();
            for (int i = 0; i < drs.Length; i++)
            {
                ptblLsqty.Rows.Add(new object[]{
                                                drs[i]["ITM"],
                                                drs[i]["PRD_NO"],
                                                drs[i]["PRD_MARK"],
                                                drs[i]["WH"],
                                                ijdd
                                               });
                // Sends after row index 100, 200 and so on, and after the last row. The first
                // chunk therefore holds 101 rows (0 to 100) and later chunks 100 rows each. An
                // empty bodyTable makes no remote call.
                if ((i > 0 && i % 100 == 0) || i == drs.Length - 1)//碰100俶敦蹈婑瓊蹄叩
                {
                    Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();
                    // The whole parameter table travels as one dictionary value, and its
                    // CST_STD_UNIT column is left empty for the endpoint to fill.
                    dictSqlPara["CST_STD_TAB"] = ptblLsqty;
                    PriratecDataSet dsCal = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("StdCst.rem", dictSqlPara);
                    foreach (DataRow row in dsCal.Tables[0].Select())
                    {
                        // ITM is placed unquoted in the filter, so it must be numeric. Only the
                        // first body row with that ITM is updated.
                        DataRow[] drPrds = bodyTable.Select("ITM=" + row["ITM"]);
                        if (drPrds.Length > 0)
                        {
                            decimal std_up = Convert2Decimal(row["CST_STD_UNIT"]);
                            DataRow drPrdt = GetPrdtByPrd_No(row["PRDNO"].ToString());//靡聊⑹滲桶
                            if (drPrdt != null)
                            {
                                // The unit code comes from the body row, but the pack quantity
                                // comes from the product number the endpoint echoes back.
                                switch (drPrds[0]["UNIT"].ToString())
                                {
                                    case "2":
                                        if (!string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                                        {
                                            std_up = std_up * System.Convert.ToDecimal(drPrdt["PK2_QTY"]);
                                        }
                                        break;
                                    case "3":
                                        if (!string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                                        {
                                            std_up = std_up * System.Convert.ToDecimal(drPrdt["PK3_QTY"]);
                                        }
                                        break;
                                }
                            }
                            drPrds[0]["CST_STD_UNIT"] = std_up;
                            // The line total CST_STD is unit cost times QTY and is set only when
                            // QTY is non-empty. CST_STD_UNIT is written either way.
                            if (!string.IsNullOrEmpty(drPrds[0]["QTY"].ToString()))
                            {
                                drPrds[0]["CST_STD"] = System.Convert.ToDecimal(drPrds[0]["CST_STD_UNIT"]) * System.Convert.ToDecimal(drPrds[0]["QTY"]);
                            }
                        }
                    }
                    // Clearing after each send stops rows from one chunk being sent again with the
                    // next.
                    ptblLsqty.Clear();
                }
            }
        }

        /// <summary>
        /// 俶鏃鏃瑩釴葡
        /// </summary>
        /// <param name="prdNo">腕湔</param>
        /// <param name="unit">じ⑵</param>
        /// <param name="prdMark">俴祩</param>
        /// <param name="wh">獂</param>
        /// <param name="batNo">殿鷺11.24.2.9</param>
        /// <param name="bilDd">俶鏃</param>
        /// <returns>釴葡</returns>
        public static decimal GetCost(string prdNo, string prdMark, string wh, string batNo, string unit, DateTime bilDd)
        {
            //俶鏃釴葡湔腕虴鎢俶鏃神鑽
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // Asks Wh.rem for the cost of a product in a warehouse and batch as of bilDd. The
            // GET_COST key is sent with an empty value alongside the lookup keys. The result is
            // scaled by pack quantity like GetUP_STD.
            dictionary["PRD_NO"] = prdNo;
            dictionary["PRD_MARK"] = prdMark;
            dictionary["WH"] = wh;
            dictionary["BAT_NO"] = batNo;
            dictionary["BIL_DD"] = bilDd;
            dictionary["GET_COST"] = "";
            decimal retValue = Priratec.RemotingManagement.Data.CDecimalDataManager.GetDecimal("Wh.rem", dictionary);
            DataRow drPrdt = GetPrdtByPrd_No(prdNo);
            if (drPrdt != null)
            {
                switch (unit)
                {
                    case "2":
                        if (!string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                        {
                            retValue = retValue * System.Convert.ToDecimal(drPrdt["PK2_QTY"]);
                        }
                        break;
                    case "3":
                        if (!string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                        {
                            retValue = retValue * System.Convert.ToDecimal(drPrdt["PK3_QTY"]);
                        }
                        break;
                }
            }
            return retValue;
        }

        #endregion

        #region 芞

        //芞芞麼眳都頗ぅ8faWAY
        //菴懂芞旰芞
        public static string GetCustByCustYg(string ygNo)
        {
            // Returns the part of ygNo before its last hyphen. "C001-03" gives "C001" and "A-B-C"
            // gives "A-B". Null, empty, hyphen-free input and input whose first hyphen is at index
            // 0 ("-X") give an empty string.
            string cusNo = string.Empty;
            if (!string.IsNullOrEmpty(ygNo) && ygNo.IndexOf('-') > 0)
            {
                int index = ygNo.LastIndexOf('-');
                cusNo = ygNo.Substring(0, index);
            }
            return cusNo;
        }

        #endregion

        #region 秞吨
        //⑹腔襠芛梓畠せ絞峈雄秞吨訧殿
        public static void GetPayMthByCusNo(string cusNo, DataRow drMf, DateTime bilDd)
        {
            // cusNo.Trim() throws on null. The method does nothing when the customer is not in the
            // local CUST table or its OBJ_ID is "2". Otherwise it copies payment terms into drMf,
            // then computes and writes the pay date, check date and pay remark.
            if (!string.IsNullOrEmpty(cusNo.Trim()))
            {
                DataRow drCust = new DataAssistant().LocalDataAssistant("CUST").Find(cusNo);
                if (drCust != null)
                {
                    if (drCust["OBJ_ID"].ToString() != "2")//03690.2.12.14.3.2.1.腕智聽跡??秞吨芛梓畠せ陔崝????⑹データ⇔毝?
                    {
                        string payMth = drCust["CLS_MTH"].ToString();//畠せ譏僅
                        string payDys = drCust["CLS_DD"].ToString();//畠せ⑹籵耋
                        string intDys = drCust["MM_END"].ToString();//畠せ⑹籵耋2
                        string chkDay = drCust["CHK_DD"].ToString();//畠せ⑹籵耋3
                        string cls1 = drCust["CLS1"].ToString();//畠せ⑹籵耋4
                        DataRow crMf = drMf;
                        // Blank day fields become "0" so the numeric conversions below see a
                        // number. chkDay is still converted with Convert.ToInt16 outside any try,
                        // so a non-numeric value throws there.
                        if (payDys == null || string.IsNullOrEmpty(payDys)) payDys = "0";
                        if (intDys == null || string.IsNullOrEmpty(intDys)) intDys = "0";
                        if (intDys == null || string.IsNullOrEmpty(intDys)) intDys = "0";
                        if (chkDay == null || string.IsNullOrEmpty(chkDay)) chkDay = "0";
                        crMf["PAY_MTH"] = payMth;
                        crMf["PAY_DAYS"] = payDys;
                        crMf["INT_DAYS"] = intDys;
                        crMf["CHK_DAYS"] = chkDay;
                        // The CLS1 rule text goes to CLS_REM only for payment method "6" and only
                        // when it is at most 80 characters.
                        if (string.Compare("6", payMth) == 0 && cls1.Length <= 80)
                        {
                            crMf["CLS_REM"] = cls1;
                        }
                        DateTime payDd = DateTime.Now;
                        DateTime chkDd = DateTime.Now;
                        string payRem = string.Empty;
                        int payDays = 0;
                        // A non-numeric day count is swallowed and left at 0.
                        try { if (!string.IsNullOrEmpty(payDys)) { payDays = System.Convert.ToInt32(payDys); } }
                        catch { }
                        int intDays = 0;
                        try { if (!string.IsNullOrEmpty(intDys)) { intDays = System.Convert.ToInt32(intDys); } }
                        catch { }
                        // GetPayAndChkDD is given the method code, day counts, the CLS1 rule text
                        // and the bill date. Its dates are stored as short date strings in the
                        // current culture.
                        GetPayAndChkDD(payMth, payDays, intDays, System.Convert.ToInt16(chkDay), cls1, bilDd, out payDd, out chkDd, out payRem);
                        crMf["PAY_DD"] = payDd.ToShortDateString();
                        crMf["CHK_DD"] = chkDd.ToShortDateString();
                        crMf["PAY_REM"] = payRem;
                    }
                }
            }
        }

        public static void GetPayMthByCusNo(string cusNo, DataRow drMf, DateTime bilDd, string type_id)
        {
            // Same as the overload above, but each target column name gets type_id appended, so
            // type_id "2" writes PAY_MTH2, PAY_DD2 and so on. CLS_REM is written without a suffix.
            if (!string.IsNullOrEmpty(cusNo.Trim()))
            {
                DataRow drCust = new DataAssistant().LocalDataAssistant("CUST").Find(cusNo);
                if (drCust != null)
                {
                    if (drCust["OBJ_ID"].ToString() != "2")
                    {
                        string payMth = drCust["CLS_MTH"].ToString();//畠せ譏僅
                        string payDys = drCust["CLS_DD"].ToString();//畠せ⑹籵耋
                        string intDys = drCust["MM_END"].ToString();//畠せ⑹籵耋2
                        string chkDay = drCust["CHK_DD"].ToString();//畠せ⑹籵耋3
                        string cls1 = drCust["CLS1"].ToString();//畠せ⑹籵耋4
                        DataRow crMf = drMf;
                        if (payDys == null || string.IsNullOrEmpty(payDys)) payDys = "0";
                        if (intDys == null || string.IsNullOrEmpty(intDys)) intDys = "0";
                        if (intDys == null || string.IsNullOrEmpty(intDys)) intDys = "0";
                        if (chkDay == null || string.IsNullOrEmpty(chkDay)) chkDay = "0";
                        crMf["PAY_MTH" + type_id] = payMth;
                        crMf["PAY_DAYS" + type_id] = payDys;
                        crMf["INT_DAYS" + type_id] = intDys;
                        crMf["CHK_DAYS" + type_id] = chkDay;
                        if (string.Compare("6", payMth) == 0 && cls1.Length <= 80)
                        {
                            crMf["CLS_REM"] = cls1;
                        }
                        DateTime payDd = DateTime.Now;
                        DateTime chkDd = DateTime.Now;
                        string payRem = string.Empty;
                        int payDays = 0;
                        try { if (!string.IsNullOrEmpty(payDys)) { payDays = System.Convert.ToInt32(payDys); } }
                        catch { }
                        int intDays = 0;
                        try { if (!string.IsNullOrEmpty(intDys)) { intDays = System.Convert.ToInt32(intDys); } }
                        catch { }
                        GetPayAndChkDD(payMth, payDays, intDays, System.Convert.ToInt16(chkDay), cls1, bilDd, out payDd, out chkDd, out payRem);
                        crMf["PAY_DD" + type_id] = payDd.ToShortDateString();
                        crMf["CHK_DD" + type_id] = chkDd.ToShortDateString();
                        crMf["PAY_REM" + type_id] = payRem;
                    }
                }
            }
        }
        #endregion



        #region 渠腢

        public static bool IsPrdtABC(string prdtNo)
        {
            // True only when the product exists in the local PRDT table and its KND is A, B or C,
            // ignoring case. A missing product gives false.
            bool isABC = false;
            DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { prdtNo });
            if (drPrdt != null)
            {
                if (drPrdt["KND"].ToString().ToUpper() == "A"
                    || drPrdt["KND"].ToString().ToUpper() == "B"
                    || drPrdt["KND"].ToString().ToUpper() == "C")
                {
                    isABC = true;
                }
            }
            return isABC;
        }

        public static decimal Calculator(string exp)///輪8.4.18蔚俴
        {
            // Evaluates an arithmetic expression with DataTable.Compute and rounds the result to 8
            // decimals. "(3+4)*2" gives 14. An invalid expression throws, and a null result fails
            // the decimal conversion.
            decimal num = new decimal(0);
            num = System.Math.Round(System.Convert.ToDecimal(new System.Data.DataTable().Compute(exp, "")), 8);
            return num;
        }

        /// <summary>
        /// Computes an invoice check code from the formula in the first BIL_SPC row returned by the
        /// local service. When there is no usable formula result it uses a digit-sum rule. A null
        /// or empty invNo returns an empty string.
        /// </summary>
        public static string CalcCheckCodeOFFLine(string invNo)
        {
            if (!string.IsNullOrEmpty(invNo))
            {
                //build Dictionary as request parameter
                Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();

                dictSqlPara["GET_CHECK_CODE"] = "";

                string strRemotingName = "Priratec.LocalServer.POSSvc,LocalServer";
                PriratecDataSet dsLoad = Priratec.RemotingManagement.Data.CRemotingDataManager.Load(strRemotingName, dictSqlPara);

                if (dsLoad.Tables["BIL_SPC"].Rows.Count > 0)
                {
                    string formula = dsLoad.Tables["BIL_SPC"].Rows[0]["NAME"].ToString();
                    if (!string.IsNullOrEmpty(formula))
                    {
                        // Each letter A to H in the formula is replaced by the invoice character
                        // at index 2 to 9. Example: invNo "AB12345678" and formula "2;A+B*2;7"
                        // become "2;1+2*2;7".
                        if (invNo.Length > 2) { formula = formula.Replace("A", invNo[2].ToString()); }
                        if (invNo.Length > 3) { formula = formula.Replace("B", invNo[3].ToString()); }
                        if (invNo.Length > 4) { formula = formula.Replace("C", invNo[4].ToString()); }
                        if (invNo.Length > 5) { formula = formula.Replace("D", invNo[5].ToString()); }
                        if (invNo.Length > 6) { formula = formula.Replace("E", invNo[6].ToString()); }
                        if (invNo.Length > 7) { formula = formula.Replace("F", invNo[7].ToString()); }
                        if (invNo.Length > 8) { formula = formula.Replace("G", invNo[8].ToString()); }
                        if (invNo.Length > 9) { formula = formula.Replace("H", invNo[9].ToString()); }
                        // The formula has a mode, an expression and an optional second expression.
                        // Fewer than two fields throws IndexOutOfRangeException.
                        string priSec = formula.Split(';')[0];
                        string formulaFir = formula.Split(';')[1];
                        string formulaSec = "";
                        if (formula.Split(';').Length == 3) { formulaSec = formula.Split(';')[2]; }
                        decimal formulaFirVal = Calculator(formulaFir);
                        // Mode "0" returns the value itself, "1" its fractional part and "2" the
                        // remainder by the second expression. In the example, 5 % 7 returns "5".
                        // Any other mode, or mode "2" without a third field, falls through to the
                        // digit sum.
                        if (priSec == "0")
                        {
                            return Convert.ToString(formulaFirVal / 1);
                        }
                        else if (priSec == "1")
                        {
                            return Convert.ToString(formulaFirVal % 1);
                        }
                        else if (priSec == "2")
                        {
                            if (!string.IsNullOrEmpty(formulaSec))
                            {
                                decimal formulaSecVal = Calculator(formulaSec);
                                return Convert.ToString(formulaFirVal % formulaSecVal);
                            }
                        }
                    }
                }
                // Adds up the digits among the first ten characters. Non-digits throw in
                // Convert.ToInt16, the exception is caught, and they add nothing.
                int invSum = 0;
                for (int i = 0; i < 10; i++)
                {
                    if (invNo.Length > i)
                    {
                        try { invSum = invSum + Convert.ToInt16(invNo[i].ToString()); }
                        catch { }
                    }
                }
                // Takes the last digit d of the sum: 0 maps to "5", 9 to "8", otherwise d + d/2
                // with integer division. A sum of 24 gives 4+2=6, so "6". A sum of 36 gives 6+3=9,
                // so "8". A sum of 37 gives 7+3=10, whose last digit 0 maps to "5".
                int invCheckCodeConut = int.Parse(invSum.ToString()[invSum.ToString().Length - 1].ToString());
                if (invCheckCodeConut == 0) { return "5"; }
                else if (invCheckCodeConut == 9) { return "8"; }
                else
                {
                    invCheckCodeConut = invCheckCodeConut + invCheckCodeConut / 2;
                    if (invCheckCodeConut == 0) { return "5"; }
                    else if (invCheckCodeConut == 9) { return "8"; }
                    else if (invCheckCodeConut > 9)
                    {
                        invCheckCodeConut = int.Parse(invCheckCodeConut.ToString()[invCheckCodeConut.ToString().Length - 1].ToString());
                        if (invCheckCodeConut == 0) { return "5"; }
                        else if (invCheckCodeConut == 9) { return "8"; }
                        else { return invCheckCodeConut.ToString(); }
                    }
                    else { return invCheckCodeConut.ToString(); }
                }
            }
            return "";
        }


        //揭燴桶⑼噤數︽俴
        public static string CalcCheckCode(string invNo)
        {
            // Same computation as CalcCheckCodeOFFLine, except for where the formula is loaded
            // from.
            if (!string.IsNullOrEmpty(invNo))
            {
                //build Dictionary as request parameter
                Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();

                dictSqlPara["GET_CHECK_CODE"] = "";
                string strRemotingName = string.Empty;
                // The formula comes from DrpTaxAa.rem only when the connection state is ONLINE and
                // the server connection flag is set. Otherwise it comes from the local service.
                if (Priratec.Global.ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.ONLINE && ApplicationHelper.ServerConectioning)
                {
                    strRemotingName = "DrpTaxAa.rem";//珆俴醴⑼噤數
                }
                else
                {
                    strRemotingName = "Priratec.LocalServer.POSSvc,LocalServer";
                }
                PriratecDataSet dsLoad = Priratec.RemotingManagement.Data.CRemotingDataManager.Load(strRemotingName, dictSqlPara);

                if (dsLoad.Tables["BIL_SPC"].Rows.Count > 0)
                {
                    string formula = dsLoad.Tables["BIL_SPC"].Rows[0]["NAME"].ToString();
                    if (!string.IsNullOrEmpty(formula))
                    {
                        if (invNo.Length > 2) { formula = formula.Replace("A", invNo[2].ToString()); }
                        if (invNo.Length > 3) { formula = formula.Replace("B", invNo[3].ToString()); }
                        if (invNo.Length > 4) { formula = formula.Replace("C", invNo[4].ToString()); }
                        if (invNo.Length > 5) { formula = formula.Replace("D", invNo[5].ToString()); }
                        if (invNo.Length > 6) { formula = formula.Replace("E", invNo[6].ToString()); }
                        if (invNo.Length > 7) { formula = formula.Replace("F", invNo[7].ToString()); }
                        if (invNo.Length > 8) { formula = formula.Replace("G", invNo[8].ToString()); }
                        if (invNo.Length > 9) { formula = formula.Replace("H", invNo[9].ToString()); }
                        string priSec = formula.Split(';')[0];
                        string formulaFir = formula.Split(';')[1];
                        string formulaSec = "";
                        if (formula.Split(';').Length == 3) { formulaSec = formula.Split(';')[2]; }
                        decimal formulaFirVal = Calculator(formulaFir);
                        if (priSec == "0")
                        {
                            return Convert.ToString(formulaFirVal / 1);
                        }
                        else if (priSec == "1")
                        {
                            return Convert.ToString(formulaFirVal % 1);
                        }
                        else if (priSec == "2")
                        {
                            if (!string.IsNullOrEmpty(formulaSec))
                            {
                                decimal formulaSecVal = Calculator(formulaSec);
                                return Convert.ToString(formulaFirVal % formulaSecVal);
                            }
                        }
                    }
                }
                int invSum = 0;
                for (int i = 0; i < 10; i++)
                {
                    if (invNo.Length > i)
                    {
                        try { invSum = invSum + Convert.ToInt16(invNo[i].ToString()); }
                        catch { }
                    }
                }
                // Same digit-sum mapping as the offline version. For example, a last digit of 8
                // gives 8+4=12, so "2".
                int invCheckCodeConut = int.Parse(invSum.ToString()[invSum.ToString().Length - 1].ToString());
                if (invCheckCodeConut == 0) { return "5"; }
                else if (invCheckCodeConut == 9) { return "8"; }
                else
                {
                    invCheckCodeConut = invCheckCodeConut + invCheckCodeConut / 2;
                    if (invCheckCodeConut == 0) { return "5"; }
                    else if (invCheckCodeConut == 9) { return "8"; }
                    else if (invCheckCodeConut > 9)
                    {
                        invCheckCodeConut = int.Parse(invCheckCodeConut.ToString()[invCheckCodeConut.ToString().Length - 1].ToString());
                        if (invCheckCodeConut == 0) { return "5"; }
                        else if (invCheckCodeConut == 9) { return "8"; }
                        else { return invCheckCodeConut.ToString(); }
                    }
                    else { return invCheckCodeConut.ToString(); }
                }
            }
            return "";
        }

        #endregion

        #region 俴祩鞞梓
        /// <summary>
        /// 鞞梓俴祩癐
        /// </summary>
        /// <param name="dataTable">俴祩癐數呺</param>
        /// <param name="parentValue">敘營耋腔硉</param>
        /// <param name="NoField">俴祩腔瀽夔</param>
        /// <param name="UpField">俴祩腔敘夔</param>
        /// <returns>俴祩瓊陓</returns>
        public static string GetTreeString(DataTable dataTable, string parentValue, string NoField, string UpField)
        {
            // Collects parentValue and all of its descendants level by level. Each pass selects
            // rows whose UpField is in the current level, and those rows' NoField values become
            // the next level. It stops when a level has no children. Example: rows B (up A) and C
            // (up B) with parentValue "A" give "'A','B','C'". parentValue may itself be a
            // comma-separated list.
            StringBuilder AllValue = new StringBuilder(parentValue);
            StringBuilder CurrentValue = new StringBuilder(parentValue);
            while (CurrentValue.Length != 0)
            {
                // StringBuilder.Replace changes CurrentValue in place. That is harmless here
                // because it is emptied on the next line before the new level is built.
                DataRow[] Rows = dataTable.Select(UpField + " IN ('" + CurrentValue.Replace(",", "','") + "')");
                CurrentValue.Remove(0, CurrentValue.Length);
                foreach (DataRow Row in Rows)
                {
                    if (CurrentValue.Length > 0)
                        CurrentValue.Append(",");
                    CurrentValue.Append(Row[NoField].ToString());
                    AllValue.Append("," + Row[NoField].ToString());
                }
            }
            // Quotes every collected id by wrapping the whole string and turning each comma into
            // "','". An empty parentValue returns "''".
            AllValue.Insert(0, "'");
            AllValue.Append("'");
            AllValue.Replace(",", "','");
            return AllValue.ToString();
        }

        #endregion

        public static string GetTree2String(string localDataID, string childValue, string NoField, string UpField)
        {
            // Walks upward from childValue through the local table localDataID, recursing on each
            // row's UpField. Example: C (up B), B (up A), A (up empty) gives "'C','B','A'". Only
            // the first matching row is followed because both branches return inside the loop. No
            // match returns "".
            StringBuilder AllValue = new StringBuilder(childValue);
            StringBuilder CurrentValue = new StringBuilder(childValue);           
            DataRow[] Rows = new DataAssistant().LocalDataAssistant(localDataID).Select(NoField + " IN ('" + CurrentValue.Replace(",", "','") + "')");
            foreach (DataRow row in Rows)
            {
                string no = row[NoField].ToString();
                string up = row[UpField].ToString();
                if (string.IsNullOrEmpty(up))
                {
                    return "'" + no + "'";
                }
                else
                {
                    return "'" + no + "'," + GetTree2String(localDataID, up, NoField, UpField);
                }
                    
            }

            return "";
        }


        #region 庛址娩襠政楷ン且寰俴祩と腔鞞梓

        /// <summary>
        /// 芞僅摯侐芞硉腔芞
        /// </summary>
        /// <param name="cusNo">芞僅摯佽</param>
        /// <param name="newDepNo">苤⑯離薹</param>
        /// <param name="oldDepNo">埜⑯離薹</param>
        /// <returns></returns>
        public static string GetAutoNoByPreSupCust(string cusNo, string newDepNo, string oldDepNo)
        {
            // When SUP_SN_SWITCH is "T" and the prefix mode is CUSTDEPPREFIX, the number is
            // rebuilt with newDepNo + SUP_SN_PERFIX as its prefix. Otherwise cusNo is returned
            // unchanged.
            string txtSupNo = cusNo;
            if (Priratec.Global.CompHelper.Information.DRP_Prop["SUP_SN_SWITCH"].ToString() == "T")
            {
                string mod = Priratec.Global.CompHelper.Information.DRP_Prop["CUST_NO_PREFIX_MOD"].ToString();
                string CodePrfix = string.Empty;
                string strSupPre = Priratec.Global.CompHelper.Information.DRP_Prop["SUP_SN_PERFIX"].ToString();
                if (mod.ToUpper().Trim() == "CUSTDEPPREFIX")//⑹"C30302000000000008"МC3034РC300202000000000008ㄛ3033潠癐
                {
                    CodePrfix = newDepNo + strSupPre;
                    // Both conditions together test that cusNo starts with the old department plus
                    // prefix. Example with prefix "S": old "01" and new "02" turn "01S0005" into
                    // "02S0005". A number without the old prefix, such as "X9", gets the new
                    // prefix added in front: "02SX9".
                    if (
                        cusNo.Length >= oldDepNo.Length + strSupPre.Length
                        && cusNo.IndexOf(oldDepNo + strSupPre, 0, oldDepNo.Length + strSupPre.Length) == 0
                        )
                    {
                        txtSupNo = CodePrfix + cusNo.Remove(0, oldDepNo.Length + strSupPre.Length);
                    }
                    else
                    {
                        txtSupNo = CodePrfix + cusNo;
                    }
                }
            }
            return txtSupNo;
        }


        #endregion


        #region 44.4.9葓詢肮薹醃硉ㄛ銒部梑薹to高儂腔薹腔芊湔

        /// <summary>
        /// 怀埥啋肮薹
        /// </summary>
        /// <param name="dep">肮薹</param>
        /// <returns>怀埥啋肮薹</returns>
        public static string GetGroupDep(string dep)
        {
            // Climbs the DEPT hierarchy through UP until it reaches a department with GROUP_ID "Y"
            // or one with no parent, and returns that department's DEP. If the starting department
            // or any parent is missing, it returns "00000000".
            DataRow drDep = new DataAssistant().LocalDataAssistant("DEPT").Find(new object[] { dep });
            while (drDep != null && drDep["GROUP_ID"].ToString() != "Y" && !string.IsNullOrEmpty(drDep["UP"].ToString()))
            {
                drDep = new DataAssistant().LocalDataAssistant("DEPT").Find(new object[] { drDep["UP"].ToString() });
            }
            if (drDep != null)
                return drDep["DEP"].ToString();
            return "00000000";
        }
        #endregion






        #region 鞞梓芸薹政噔諉

        /// <summary>
        /// 鞞梓芸薹政硉鞞梓
        /// </summary>
        /// <param name="prdNoList">芸薹硉</param>
        /// <param name="cusNo">芞</param>
        /// <param name="priceDate">価</param>
        /// <returns>薹LIST</returns>
        public static System.Collections.ArrayList GetCustPrice(ArrayList prdNoList, ArrayList prdMarkList, string cusNo, DateTime priceDate)
        {
            // Passes the product and mark lists, the customer and the price date to the
            // BizData.rem price lookup. Matching results to products is left to that call.
            return Priratec.RemotingManagement.Data.CBizDataManager.GetCustPrice("BizData.rem", prdNoList, prdMarkList, cusNo, priceDate);
        }

        /// <summary>
        /// 鞞梓芸薹政噔諉
        /// </summary>
        /// <param name="prdNoList">芸薹硉</param>
        /// <param name="cusNo">芞</param>
        /// <param name="priceDate">価</param>
        /// <returns>薹LIST</returns>
        public static ArrayList GetCustPrice(ArrayList prdNoList, string cusNo, DateTime priceDate)
        {
            // List form without product marks, forwarded to the same BizData.rem lookup.
            return Priratec.RemotingManagement.Data.CBizDataManager.GetCustPrice("BizData.rem", prdNoList, cusNo, priceDate);
        }

        /// <summary>
        /// 鞞梓芸薹政噔諉
        /// </summary>
        /// <param name="prdNo">芸薹</param>
        /// <param name="cusNo">芞</param>
        /// <param name="priceDate">価</param>
        /// <returns>薹</returns>
        public static decimal GetCustPrice(string prdNo, string cusNo, DateTime priceDate)
        {
            // Single product without a mark. The decimal price comes straight from the remote
            // call.
            return Priratec.RemotingManagement.Data.CBizDataManager.GetCustPrice("BizData.rem", prdNo, cusNo, priceDate);
        }

        /// <summary>
        /// 鞞梓芸薹政噔諉
        /// </summary>
        /// <param name="prdNo">芸薹</param>
        /// <param name="cusNo">芞</param>
        /// <param name="priceDate">価</param>
        /// <returns>薹</returns>
        public static decimal GetCustPrice(string prdNo, string prdMark, string cusNo, DateTime priceDate)
        {
            // Single product with a mark, forwarded unchanged.
            return Priratec.RemotingManagement.Data.CBizDataManager.GetCustPrice("BizData.rem", prdNo, prdMark, cusNo, priceDate);
        }

        #endregion

        #region 單擂ん
        /// <summary>
        /// 單ㄗ硌 1.1.07傖敦
        /// </summary>
        /// <param name="bilNo">桶⑼囨</param>
        /// <param name="bilDate">桶⑼価</param>
        /// <param name="bilType">桶⑼薹</param>
        /// <param name="bilDep">桶⑼肮薹</param>
        /// <returns>桶⑼囨</returns>
        public static string GetSqNo(string bilNo, DateTime bilDate, string bilType, string bilDep)
        {
            // Gets the next document number from BizData.rem for the given number, date, type and
            // department.
            return Priratec.RemotingManagement.Data.CBizDataManager.GetNo("BizData.rem", bilNo, bilDate, bilType, bilDep);
        }

        public static string GetSqNo(string bilNo, DateTime bilDate, string bilType, string bilDep, string other)
        {
            // An empty bilNo returns "" with no remote call. Otherwise the current user id and the
            // bill date as a short date string, in the current culture, are sent to BILN.rem with
            // the extra "other" value.
            if (string.IsNullOrEmpty(bilNo)) { return ""; }
            string strRet = string.Empty;
            Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();
            dictSqlPara["GET_NO"] = "T";
            dictSqlPara["BIL_NO"] = bilNo;
            dictSqlPara["BIL_USR"] = Priratec.Global.LoginUserHelper.USERID;
            dictSqlPara["BIL_DATE"] = bilDate.ToShortDateString();
            dictSqlPara["BIL_TYPE"] = bilType;
            dictSqlPara["BIL_DEP"] = bilDep;
            dictSqlPara["OTHER"] = other;
            strRet = Priratec.RemotingManagement.Data.CStringDataManager.GetString("BILN.rem", dictSqlPara);
            return strRet;
        }

        /// <summary>
        /// 單ㄗ岆瘁腕俋猁82178.2.10.1.12ㄘ
        /// </summary>
        /// <param name="bilId">桶⑼晤</param>
        /// <returns>2018-09-24 bilId >9999.3399.01restriction桶⑼戺腕ㄛ資ModifySqNo⑹ㄗ岆瘁腕俋猁trueㄛ睿跡噟猁祭腕俋猁falseㄘ</returns>
        public static bool SqNoIsCanModify(string bilId)
        {
            //build Dictionary as request parameter
            Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();
            // Returns the boolean that BizData.rem gives for this document id.
            dictSqlPara["BIL_ID"] = bilId;
            return Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("BizData.rem", dictSqlPara);
        }

        //庥囄桶⑼晤殿隙桶⑼囄腔凳鰍

        /// <summary>
        /// SqNo_Code_Mode-殿隙桶⑼囄腔凳鰍(囄炵苀授)
        /// </summary>
        /// <param name="bilId">桶⑼晤</param>
        public static decimal SqNoCodeMode(string bilId)
        {
            //build Dictionary as request parameter
            Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();
            // Sends the same BIL_ID to BizData.rem as SqNoIsCanModify. It differs only by the MODE
            // key and by reading a decimal instead of a boolean.
            dictSqlPara["MODE"] = "T";
            dictSqlPara["BIL_ID"] = bilId;
            return Priratec.RemotingManagement.Data.CDecimalDataManager.GetDecimal("BizData.rem", dictSqlPara);
        } 
        #endregion

        #region 桶⑼盄粥腔號奀
        /// <summary>
        /// 桶⑼盄粥腔號奀？
        /// 杅硌 1.1.07傖敦
        /// </summary>
        /// <param name="Main_No"></param>
        /// <returns></returns>
        public static string SqAcc_No(string Main_No)
        {
            // Increments an alphanumeric code like a counter. A leading space gives room for a
            // carry: "99" becomes " 99", then "100". The space is removed again if no carry
            // reached it, so "12" becomes "13".
            string Result = Main_No;
            if (string.IsNullOrEmpty(Result)) { return Result; }
            Result = " " + Result;
            char[] chr_main_No = Result.ToCharArray();
            chr_main_No = SqAcc_No_Move_No(chr_main_No, chr_main_No.Length - 1);
            // When the carry reaches the space it becomes '1', so the first character is no longer
            // a space and the full array is kept.
            if (chr_main_No.Length > 1 && chr_main_No[0] == ' ')
            {
                Result = new string(chr_main_No, 1, chr_main_No.Length - 1);
            }
            else
            {
                Result = new string(chr_main_No);
            }

            return Result;
        }

        private static char[] SqAcc_No_Move_No(char[] Main_No, int FLen)
        {
            char[] chr_main_No = Main_No;
            for (int i = 0; i <= FLen; i++)
            {
                // Scans leftward from FLen. The first character in 0-8, A-Y or a-y is increased by
                // one and the scan stops. A space becomes '1'. A '9' becomes '0' and the carry
                // recurses one place to its left. Any other character, such as 'Z' or '-', is
                // skipped and the scan goes on to its left, so " Z9" becomes "1Z0".
                int ant_main_No = chr_main_No[FLen - i];
                if (((ant_main_No >= 48) && (ant_main_No < 57)) || ((ant_main_No >= 65) && (ant_main_No < 90)) || ((ant_main_No >= 97) && (ant_main_No < 122)))
                {
                    chr_main_No[FLen - i] = (char)(ant_main_No + 1);
                    break;
                }
                else if (ant_main_No == 32)
                {
                    chr_main_No[FLen - i] = '1';
                    break;
                }
                else if (ant_main_No == 57)
                {
                    chr_main_No[FLen - i] = '0';
                    // The array is changed in place. After the recursive carry the outer loop
                    // stops, so the carry is applied only once.
                    chr_main_No = SqAcc_No_Move_No(chr_main_No, FLen - i - 1);
                    break;
                }
            }
            return chr_main_No;
        }
        #endregion

        #region 婓鞞殿和萸儂薹そ翅癳
        /// <summary>
        /// 和萸儂薹そ翅癳
        /// </summary>
        /// <param name="prdNo">薹</param>
        /// <param name="cusNo">瀱薹奼</param>
        /// <returns>そ翅癳傖</returns>
        public static decimal GetTax(string prdNo, string cusNo)
        {
            // Asks SFindData.rem for the tax rate of a product for a customer. A result of 0 is
            // replaced by the system default PS1_TAX.
            Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();
            dictSqlPara.Add("GET_TAX", "T");
            dictSqlPara.Add("PRD_NO", prdNo);
            dictSqlPara.Add("CUS_NO", cusNo);
            decimal retValue = Priratec.RemotingManagement.Data.CDecimalDataManager.GetDecimal("SFindData.rem", dictSqlPara);
            if (retValue == 0)
            {
                retValue = Priratec.Global.CompHelper.Information.SystemInfo.PS1_TAX;
            }
            return retValue;
        }

        #endregion

        #region 13.11.1.2麼扂腴(菴)硌め
        /// <summary>
        /// 潰僇初潠薹ん瘍ㄛ薹
        /// </summary>
        /// <param name="aryPrdNo">薹LIST</param>
        /// <param name="cusNo">芞</param>
        /// <returns>疏扂腴傖</returns>
        public static ArrayList GetTaxRto(ArrayList aryPrdNo, string cusNo)
        {
            // Sends the whole product list and the customer in one request to Prdt.rem and returns
            // the list it gives back unchanged.
            ArrayList arrRetValue = new ArrayList();
            //build Dictionary as request parameter
            Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();
            dictSqlPara["PRDT_TAX_RTO"] = "";
            dictSqlPara["CUS_NO"] = cusNo;
            dictSqlPara["ARY_PRD_NO"] = aryPrdNo;
            arrRetValue = Priratec.RemotingManagement.Data.CArrayListDataManager.GetArrayList("Prdt.rem", dictSqlPara);
            return arrRetValue;
        }

        #endregion

        #region 睛粽у敦
        public static decimal GetExcRto(string curId, DateTime curDate)
        {
            Dictionary<string, object> dictSqlPara = new Dictionary<string, object>();
            // The currency id is passed as the value of the GETEXC_RTO key, along with the rate
            // date and the fixed rate type EXC_RTO_I.
            dictSqlPara.Add("GETEXC_RTO", curId);
            dictSqlPara.Add("CUR_DATE", curDate);
            dictSqlPara.Add("EXC_RTO_TYPE", "EXC_RTO_I");
            return Priratec.RemotingManagement.Data.CDecimalDataManager.GetDecimal("SCur_id.rem", dictSqlPara);
        }

        #endregion

        #endregion
    }






}
