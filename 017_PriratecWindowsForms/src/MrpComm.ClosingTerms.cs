/*
 * Computes closing dates and bill due dates from payment terms, converts dates to and from ISO
 * week numbering, and wraps several data lookups. Each term calculation takes a Cls_Mth_Rec by ref
 * and reads the transaction date from MyDate1 along with the term fields. Depending on the term,
 * it writes a closing date back into MyDate1, a due date into MyDate2 and a display text into
 * LabStr; Get_Mth_DD chooses the calculation from Cls_ID. Month steps clamp the day to the target
 * month's length through CntMaxDay. The week-based term relies on DecodeDateWeek, WeeksInAYear and
 * EncodeDateWeek, which share one Monday-first week numbering anchored on Thursday. The remaining
 * methods send parameter dictionaries to "Mrpcond.rem" through the data managers, or read local
 * lookup tables for products, currency names and exchange rates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// MrpComm 的摘要说明。
    /// </summary>
    public partial class MrpComm
    {
        /// <summary>
        /// 根据结账条件获取账期和票据到期日
        /// 結帳日期≤　　　　自指定日起加 (30或31、60、90、120)　　　　例：結帳日期≤13 到期日為 (30或31、60、90、120) 起
        /// 結帳日期＞　　　　自指定日起加 (60、90、120、150)　　　　　　例：結帳日期 &gt;13 到期日為  (60、90、120、150) 起
        /// </summary>
        /// <param name="My_Cls_Mth2"></param>
        /// <returns></returns>
        public static bool Get_Mth_DD2(ref Cls_Mth_Rec My_Cls_Mth2)
        {
            // Two stages run in sequence. Cls_DD moves MyDate1 to the closing date, then Chk_DD
            // moves from that new closing date to the due date in MyDate2. The values 30 and 31
            // mean one calendar month, and 60, 90 and 120 mean two, three and four months. Any
            // other value, including 0 and negatives, is a literal day count.
            int MyDay, MyMonth, MyYear;
            int add_dd1 = My_Cls_Mth2.Cls_DD;
            int add_dd2 = My_Cls_Mth2.Chk_DD;
            try
            {
                // Only this first decode is guarded; a throw returns false with the record
                // untouched. Exceptions from the later EncodeDate calls and DateTime constructors
                // are not caught here and reach the caller.
                DecodeDate(My_Cls_Mth2.MyDate1, out MyYear, out MyMonth, out MyDay);
            }
            catch
            {
                return false;
            }
            // curday is preset to 31 before each CntMaxDay call, which supplies the day limit of
            // the target month. When MyDay exceeds that limit, the day is clamped to it, so
            // January 31 plus one month becomes the last day of February.
            int curday = 31;
            switch (add_dd1)
            {
                case 30:
                case 31:
                    //自指定日起加30或31日
                    if (MyMonth < 12)
                    {
                        curday = 31;
                        CntMaxDay(MyYear, MyMonth + 1, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate1 = new DateTime(MyYear, MyMonth + 1, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate1 = new DateTime(MyYear, MyMonth + 1, MyDay);
                        }
                    }
                    else
                    {
                        // December rolls into January of the next year with the same day. January
                        // has 31 days, so no clamp is needed.
                        My_Cls_Mth2.MyDate1 = new DateTime(MyYear + 1, 1, MyDay);
                    }
                    break;
                // Months 11 and 12 cross the year end. (MyMonth + 2) % 12 maps November to 1 and
                // December to 2 in MyYear + 1.
                case 60:
                    //自指定日起加60日
                    if (MyMonth >= 11)
                    {
                        curday = 31;
                        // Worked case: a closing date of December 31 with Cls_DD 60 asks CntMaxDay
                        // for February of the next year. Since 31 is above 28 or 29, the result is
                        // the last day of that February.
                        CntMaxDay(MyYear + 1, (MyMonth + 2) % 12, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate1 = new DateTime(MyYear + 1, (MyMonth + 2) % 12, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate1 = new DateTime(MyYear + 1, (MyMonth + 2) % 12, MyDay);
                        }
                    }
                    else
                    {
                        curday = 31;
                        CntMaxDay(MyYear, MyMonth + 2, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate1 = new DateTime(MyYear, MyMonth + 2, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate1 = new DateTime(MyYear, MyMonth + 2, MyDay);
                        }
                    }
                    break;
                case 90:
                    //自指定日起加90日
                    if (MyMonth >= 10)
                    {
                        // Months 10 to 12 wrap into the next year: (10+3)%12 = 1, (11+3)%12 = 2
                        // and (12+3)%12 = 3. Earlier months stay in the same year with MyMonth +
                        // 3.
                        curday = 31;
                        CntMaxDay(MyYear + 1, (MyMonth + 3) % 12, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate1 = EncodeDate(MyYear + 1, (MyMonth + 3) % 12, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate1 = EncodeDate(MyYear + 1, (MyMonth + 3) % 12, MyDay);
                        }
                    }
                    else
                    {
                        curday = 31;
                        CntMaxDay(MyYear, MyMonth + 3, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate1 = EncodeDate(MyYear, MyMonth + 3, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate1 = EncodeDate(MyYear, MyMonth + 3, MyDay);
                        }
                    }
                    break;
                case 120:
                    //自指定日起加120日
                    if (MyMonth >= 9)
                    {
                        // Months 9 to 12 wrap, mapping 9 to 1 up to 12 to 4 of the next year. For
                        // example, September 30 moves to January 30, with no clamp because January
                        // has 31 days.
                        curday = 31;
                        CntMaxDay(MyYear + 1, (MyMonth + 4) % 12, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate1 = EncodeDate(MyYear + 1, (MyMonth + 4) % 12, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate1 = EncodeDate(MyYear + 1, (MyMonth + 4) % 12, MyDay);
                        }
                    }
                    else
                    {
                        curday = 31;
                        CntMaxDay(MyYear, MyMonth + 4, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate1 = EncodeDate(MyYear, MyMonth + 4, curday);
                        }
                        else 
                        {
                            My_Cls_Mth2.MyDate1 = EncodeDate(MyYear, MyMonth + 4, MyDay);
                        }
                    }
                    break;
                default:
                    //自指定日起加若干天
                    My_Cls_Mth2.MyDate1 = My_Cls_Mth2.MyDate1.AddDays(add_dd1);
                    break;
            }
            //取到期日
            DecodeDate(My_Cls_Mth2.MyDate1, out MyYear, out MyMonth, out MyDay);
            // This stage starts from the already shifted MyDate1, decoded again just above, so the
            // due date counts from the closing date rather than the original transaction date.
            // That second decode is not inside a try.
            switch (add_dd2)
            {
                case 30:
                case 31:
                    //今日起加30或31日
                    if (MyMonth < 12)
                    {
                        curday = 31;
                        CntMaxDay(MyYear, MyMonth + 1, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear, MyMonth + 1, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear, MyMonth + 1, MyDay);
                        }
                    }
                    else
                    {
                        // December again rolls into January of the next year, keeping the day
                        // unclamped because January has 31 days.
                        My_Cls_Mth2.MyDate2 = EncodeDate(MyYear + 1, 1, MyDay);
                    }

                    break;
                case 60:
                    //今日起加60日
                    if (MyMonth >= 11)
                    {
                        curday = 31;
                        // Worked case: closing date November 30 with Chk_DD 60. MyMonth 11 takes
                        // this branch and the target is month (13)%12 = 1 of the next year. Since
                        // 30 is at most 31, the due date is January 30.
                        CntMaxDay(MyYear + 1, (MyMonth + 2) % 12, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 2) % 12, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 2) % 12, MyDay);
                        }
                    }
                    else
                    {
                        curday = 31;
                        CntMaxDay(MyYear, MyMonth + 2, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear, MyMonth + 2, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear, MyMonth + 2, MyDay);
                        }
                    }
                    break;
                case 90:
                    //今日起加90日 
                    if (MyMonth >= 10)
                    {
                        curday = 31;
                        // Same three-month wrap as the closing stage, but the result goes into
                        // MyDate2 and MyDate1 stays as the closing date.
                        CntMaxDay(MyYear + 1, (MyMonth + 3) % 12, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 3) % 12, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 3) % 12, MyDay);
                        }
                    }
                    else
                    {
                        curday = 31;
                        CntMaxDay(MyYear, MyMonth + 3, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear, MyMonth + 3, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear, MyMonth + 3, MyDay);
                        }
                    }
                    break;
                case 120:
                    //今日起加120日
                    if (MyMonth >= 9)
                    {
                        curday = 31;
                        CntMaxDay(MyYear + 1, (MyMonth + 4) % 12, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 4) % 12, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 4) % 12, MyDay);
                        }
                    }
                    else
                    {
                        curday = 31;
                        CntMaxDay(MyYear, MyMonth + 4, out curday);
                        if (MyDay > curday)
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear, MyMonth + 4, curday);
                        }
                        else
                        {
                            My_Cls_Mth2.MyDate2 = EncodeDate(MyYear, MyMonth + 4, MyDay);
                        }
                    }
                    break;
                default:
                    //今日起加若干天
                    My_Cls_Mth2.MyDate2 = My_Cls_Mth2.MyDate1.AddDays(add_dd2);
                    break;
            }
            // LabStr is replaced, not appended to, holding the closing date followed by the due
            // date in the current culture's short date format.
            My_Cls_Mth2.LabStr = "结帐期:" + My_Cls_Mth2.MyDate1.ToShortDateString();
            My_Cls_Mth2.LabStr = My_Cls_Mth2.LabStr + "票据到期日:" + My_Cls_Mth2.MyDate2.ToShortDateString();
            return true;
        }

        /// <summary>
        /// 根据结账条件获取账期和票据到期日
        /// 交易日期≤　　　　自指定日期起之当月份與次月份　　　　例：交易日期≤15 之期日為當月及次月之(00、12、14、23、24 或 28 日)
        /// 交易日期　＞　　 自指定日期起之次月份與次次月份　　 例：交易日期&gt; 15 之到期日為(00、12、14、23、24 或 28 日)
        /// </summary>
        /// <param name="My_Cls_Mth1"></param>
        /// <returns></returns>
        public static bool Get_Mth_DD35(ref Cls_Mth_Rec My_Cls_Mth1)
        {//返回要求的日期
            // No date arithmetic happens here: the due date equals the transaction date, MyDate1
            // is left as it is, and the method always returns true.
            My_Cls_Mth1.MyDate2 = My_Cls_Mth1.MyDate1;
            // Only the first character of Cls_ID is tested. Get_Mth_DD routes "3", "5" and "8"
            // here, and "5" falls to the default so LabStr keeps its previous value. Get_Mth_DD
            // returns before this point for an empty Cls_ID, which Substring could not handle.
            switch (My_Cls_Mth1.Cls_ID.Substring(0, 1))
            {
                case "3":
                    My_Cls_Mth1.LabStr = "现金交易"; break;
                case "8":
                    My_Cls_Mth1.LabStr = "付款方式:"; break;
                default:
                    break;

            }

            return true;
        }

        /// <summary>
        /// 根据结账条件获取帐期和票据到期日
        /// 依結帳月份前後推之結帳本身次月　　　　　例：6月間進貨在次月15日結帳或15日後結帳到期日=9月6日
        /// 當月（結帳本身次月）期限　　　　　　　　例：6月間進貨在10日前結帳，半個月到期，到期日為6月22日
        /// 交易日後之次月（結帳本身次月）期限　　　例：
        ///  6月間進貨（7月結帳）15日之前進貨在22日到期，15日之後進貨在次月7日到期
        /// </summary>
        /// <param name="My_Cls_Mth1"></param>
        /// <returns></returns>
        public static bool Get_Mth_DD6(ref Cls_Mth_Rec My_Cls_Mth1)
        {
            //定义区间天数
            int PreDD1 = My_Cls_Mth1.PreDD1;
            // PreDD1 is the day-of-month threshold. PreDD2 and PreDD3 give the month offset and
            // target day for dates on or before it, and EndDD2 and EndDD3 do the same for later
            // dates. Chk_DD adds days to the closing date; when it is 0, Chk_DD2 and Chk_DD3 give
            // a month offset and day for the due date instead.
            int PreDD2 = My_Cls_Mth1.PreDD2;
            int PreDD3 = My_Cls_Mth1.PreDD3;
            int EndDD2 = My_Cls_Mth1.EndDD2;
            int EndDD3 = My_Cls_Mth1.EndDD3;
            int ChkDD1 = My_Cls_Mth1.Chk_DD;
            int ChkDD2 = My_Cls_Mth1.Chk_DD2;
            int ChkDD3 = My_Cls_Mth1.Chk_DD3;
            int MyDay, MyMonth, MyYear;
            try
            {
                DecodeDate(My_Cls_Mth1.MyDate1, out MyYear, out MyMonth, out MyDay);
            }
            catch
            {
                // A failed decode returns false before any field of the record has been changed.
                return false;
            }
            int curday;
            //返回要求的日期
            if (MyDay <= PreDD1)
            {   
                //前半月
                MyMonth = MyMonth + PreDD2;
                // The formula handles any number of extra years. For example, month 11 plus PreDD2
                // 3 gives 14: the year grows by (14-1)/12 = 1 and the month becomes (13 % 12) + 1
                // = 2.
                if (MyMonth > 12)
                {//超一年回算
                    MyYear = MyYear + (MyMonth - 1) / 12;
                    MyMonth = (MyMonth - 1) % 12 + 1;
                }
                // A target day of 30 or 31 means the last day of the month, replaced by the
                // CntMaxDay result. So 31 in April gives 30, and 30 in February gives 28 or 29.
                if (PreDD3 == 30 || PreDD3 == 31)
                {
                    curday = 31;
                    CntMaxDay(MyYear, MyMonth, out curday);
                    PreDD3 = curday;
                }
                // Day 29 in February becomes that February's limit, which is 28 in a non-leap
                // year. Day 29 in other months is left as it is.
                if (PreDD3 == 29 && MyMonth == 2)
                {
                    curday = 29;
                    CntMaxDay(MyYear, MyMonth, out curday);
                    PreDD3 = curday;
                }
                // Any other day the month lacks, or a value such as 0 or 32, makes EncodeDate
                // throw. False is then returned and MyDate1 and MyDate2 keep their input values.
                try
                {
                    My_Cls_Mth1.MyDate1 = EncodeDate(MyYear, MyMonth, PreDD3);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                //后半月
                MyMonth = MyMonth + EndDD2;
                // Worked case: transaction date June 20 with PreDD1 15 lands here because 20 is
                // greater than 15. With EndDD2 1 and EndDD3 7, the closing date becomes July 7.
                if (MyMonth > 12)
                {//超一年回算
                    MyYear = MyYear + (MyMonth - 1) / 12;
                    MyMonth = (MyMonth - 1) % 12 + 1;
                }
                if (EndDD3 == 30 || EndDD3 == 31)
                {
                    curday = 31;
                    CntMaxDay(MyYear, MyMonth, out curday);
                    EndDD3 = curday;
                }
                if (EndDD3 == 29 && MyMonth == 2)
                {
                    curday = 29;
                    CntMaxDay(MyYear, MyMonth, out curday);
                    EndDD3 = curday;
                }
                try
                {
                    My_Cls_Mth1.MyDate1 = EncodeDate(MyYear, MyMonth, EndDD3);
                }
                catch
                {
                    return false;
                }
            }

            // The due date defaults to the closing date when neither Chk_DD nor Chk_DD3 is
            // positive.
            My_Cls_Mth1.MyDate2 = My_Cls_Mth1.MyDate1;
            //加天算到期日
            if (ChkDD1 > 0)
            {
                // Chk_DD takes precedence, and Chk_DD2 and Chk_DD3 are ignored whenever it is
                // positive. For example, a closing date of July 7 with Chk_DD 15 gives a due date
                // of July 22.
                My_Cls_Mth1.MyDate2 = My_Cls_Mth1.MyDate1.AddDays(ChkDD1);
            }
            else if(ChkDD3 > 0)
            {//直接设置日期
                try
                {
                    // The new closing date is decoded so that Chk_DD2 counts months from the
                    // closing month, not from the transaction month.
                    DecodeDate(My_Cls_Mth1.MyDate1, out MyYear, out MyMonth, out MyDay);
                }
                catch
                {
                    return false;
                }
                MyMonth = MyMonth + ChkDD2;
                if (MyMonth > 12)
                {
                    MyYear = MyYear + (MyMonth - 1) / 12;
                    MyMonth = (MyMonth - 1) % 12 + 1;
                }
                if (ChkDD3 == 30 || ChkDD3 == 31)
                {
                    curday = 31;
                    CntMaxDay(MyYear, MyMonth, out curday);
                    ChkDD3 = curday;
                }
                if (ChkDD3 == 29 && MyMonth == 2)
                {
                    curday = 29;
                    CntMaxDay(MyYear, MyMonth, out curday);
                    ChkDD3 = curday;
                }
                try
                {
                    // A failure here is swallowed: MyDate2 stays equal to the closing date and the
                    // method still returns true.
                    My_Cls_Mth1.MyDate2 = EncodeDate(MyYear, MyMonth, ChkDD3);
                }
                catch { }
            }
            // The label is rebuilt from the final closing and due dates, in the same format as
            // Get_Mth_DD2.
            My_Cls_Mth1.LabStr = "结帐期:" + My_Cls_Mth1.MyDate1.ToShortDateString();
            My_Cls_Mth1.LabStr = My_Cls_Mth1.LabStr + "票据到期日:" + My_Cls_Mth1.MyDate2.ToShortDateString();
            return true;
        }
        /// <summary>
        /// 将DateTime类型转换成周表示方式
        /// </summary>
        /// <param name="dttime"></param>
        /// <param name="AYear"></param>
        /// <param name="AWeekOfYear"></param>
        /// <param name="ADayOfWeek"></param>
        /// <returns></returns>
        public static bool DecodeDateWeek(DateTime dttime, out int AYear, out int AWeekOfYear, out int ADayOfWeek)
        {
            //ISO 8601(与EncodeDateWeek一致):周一至周日为一周，周所属的年与周序取该周的星期四
            DateTime Thursday = dttime.AddDays(3 - ((int)dttime.DayOfWeek + 6) % 7);
            // (DayOfWeek + 6) % 7 maps Monday to 0 through Sunday to 6, so adding 3 minus that
            // value lands on the Thursday of the same Monday-to-Sunday week. For a Sunday, 3 - 6 =
            // -3 reaches the preceding Thursday.
            AYear = Thursday.Year;
            // The year and week number follow that Thursday. If January 1 is a Friday, its
            // Thursday is December 31 of the previous year, with day of year 365 or 366, and
            // (364)/7+1 or (365)/7+1 both give week 53.
            AWeekOfYear = (Thursday.DayOfYear - 1) / 7 + 1;
            // .NET numbers Sunday as 0, so it is remapped to 7, giving Monday 1 through Sunday 7.
            ADayOfWeek = dttime.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)dttime.DayOfWeek;

            // The method always returns true; the result is there only for symmetry with
            // TryEncodeDateWeek.
            return true;
        }

        public static int GetYearWeekCount(int strYear)
        {
            DateTime YearBeginCorrectly0 = DateTime.Parse(strYear.ToString() + "-01-01");
            // FirstDayOfWeek is the .NET DayOfWeek value of January 1: 0 for Sunday through 6 for
            // Saturday. The week count equals the number of Thursdays in the year.
            int FirstDayOfWeek = Convert.ToInt32(YearBeginCorrectly0.DayOfWeek);
            //ISO 8601 周数(与EncodeDateWeek一致)=年内星期四的个数，首个星期四为第(11-FirstDayOfWeek)%7+1天
            int WeekCount;
            if (FirstDayOfWeek == 1)
            {
                DateTime NewYearInDecember = YearBeginCorrectly0.AddYears(1);
                DateTime YearEndCorrectly = NewYearInDecember.AddDays(-1);
                int DaysOfYear1 = YearEndCorrectly.DayOfYear;
                // When January 1 is a Monday, the first Thursday is January 4, so both 365 and 366
                // days give (361 or 362)/7+1 = 52. The general formula below yields the same
                // result, since (11-1)%7+1 = 4.
                WeekCount = (DaysOfYear1 - 4) / 7 + 1;
                return WeekCount;
            }

            DateTime YearBeginCorrectly = YearBeginCorrectly0.AddYears(1);
            // The day of year of December 31 is the year's length, 365 or 366.
            int DaysOfYear = YearBeginCorrectly.AddDays(-1).DayOfYear;
            // (11 - FirstDayOfWeek) % 7 + 1 is the day of year of the first Thursday. For a year
            // starting on Thursday this is 1, and 365 days give (364)/7+1 = 53. For a leap year
            // starting on Wednesday it is 2, and (366-2)/7+1 = 53; the same start in a non-leap
            // year gives 52.
            int WeekCount2 = (DaysOfYear - (11 - FirstDayOfWeek) % 7 - 1) / 7 + 1;

            return WeekCount2;
        }

        /// <summary>
        /// 计算指定年周数量。
        /// </summary>
        /// <param name="AYear"></param>
        /// <returns>周数</returns>
        public static int WeeksInAYear(int AYear)
        {
            // Delegates directly, so both names return the same ISO week count.
            return GetYearWeekCount(AYear);            
        }

        /// <summary>
        /// 验证输入的年周日是否有效(周一到周日)。
        /// </summary>
        /// <param name="AYear"></param>
        /// <param name="AWeekOfYear"></param>
        /// <param name="ADayOfWeek"></param>
        /// <returns></returns>
        public static bool IsValidDateWeek(int AYear, int AWeekOfYear, int ADayOfWeek)
        {
            // The year must be in 1 to 9999, the week in 1 to that year's ISO week count, and the
            // day in 1 (Monday) to 7 (Sunday). Because of short-circuit evaluation, WeeksInAYear
            // runs only after the year has passed its range check.
            return
                (AYear >= 1) && (AYear <= 9999) &&
                (AWeekOfYear >= 1) && (AWeekOfYear <= WeeksInAYear(AYear)) &&
                (ADayOfWeek >= 1) && (ADayOfWeek <= 7);         
        }

        public static bool TryEncodeDateWeek(int AYear, int AWeekOfYear, int ADayOfWeek, out DateTime AValue)
        {
            bool tryResult = IsValidDateWeek(AYear, AWeekOfYear, ADayOfWeek);
            // AValue is always assigned January 1 of AYear, so that is what callers see in AValue
            // when false is returned.
            AValue = EncodeDate(AYear, 1, 1);
            if (tryResult)
            {
                AValue = EncodeDate(AYear, 1, 1);

                int CurWeekDay = (int)AValue.DayOfWeek;
                // This is the offset from the Monday of week 1, counting (AWeekOfYear - 1) whole
                // weeks plus ADayOfWeek - 1 days.
                int AddingDayCount = (AWeekOfYear - 1) * 7 + ADayOfWeek - 1;

                // If January 1 is a Friday (5) or Saturday (6), week 1 starts on the following
                // Monday. That is 8 - 5 = 3 days later (January 4) or 8 - 6 = 2 days later
                // (January 3).
                if(CurWeekDay.Equals(5) || CurWeekDay.Equals(6) || CurWeekDay.Equals(7))
                {
                    AddingDayCount =  AddingDayCount + 8 - CurWeekDay;
                }
                else
                {
                    // Otherwise the Monday of week 1 is on or before January 1. A Tuesday (2)
                    // steps back 1 day to December 31, and a Sunday (0) steps forward 1 day to
                    // January 2.
                    AddingDayCount = AddingDayCount - CurWeekDay + 1;
                }

                // Worked case: January 1 is a Wednesday, with week 2 and day 3. The offset is 7 +
                // 2 = 9, then 9 - 3 + 1 = 7, giving January 8, a Wednesday, matching what
                // DecodeDateWeek returns for that date.
                AValue = AValue.AddDays(AddingDayCount);                
            }

            return tryResult;
        }

        /// <summary>
        /// 将周表示方式转成DateTime
        /// </summary>
        /// <param name="AYear"></param>
        /// <param name="AWeekOfYear"></param>
        /// <param name="ADayOfWeek"></param>
        /// <returns></returns>
        public static DateTime EncodeDateWeek(int AYear, int AWeekOfYear, int ADayOfWeek)
        {
            DateTime result;

            // Any invalid year, week or day is reported as ArgumentOutOfRangeException with the
            // parameter name "ADayOfWeek", whichever part actually failed.
            if (!TryEncodeDateWeek(AYear, AWeekOfYear, ADayOfWeek, out result))
                throw new ArgumentOutOfRangeException("ADayOfWeek");
            return result;
        }

        /// <summary>
        /// 根据结账条件获取帐期和票据到期日
        /// 依結帳月份前後推之結帳本身次月　　　　　例：6月間進貨在次月15日結帳或15日後結帳到期日=9月6日
        /// 當月（結帳本身次月）期限　　　　　　　　例：6月間進貨在10日前結帳，半個月到期，到期日為6月22日
        /// 交易日後之次月（結帳本身次月）期限　　　例：
        ///  6月間進貨（7月結帳）15日之前進貨在22日到期，15日之後進貨在次月7日到期
        /// </summary>
        /// <param name="My_Cls_Mth1"></param>
        /// <returns></returns>
        public static bool Get_Mth_DD7(ref Cls_Mth_Rec My_Cls_Mth1)
        {
            //定义区间天数
            int PreDD1 = My_Cls_Mth1.PreDD1;
            // This uses the same fields as Get_Mth_DD6 read as weeks. PreDD1 is compared with the
            // ISO weekday (1 Monday to 7 Sunday), PreDD2 and EndDD2 are week offsets, and PreDD3
            // and EndDD3 are target weekdays. The Chk fields keep their day and month meaning.
            int PreDD2 = My_Cls_Mth1.PreDD2;
            int PreDD3 = My_Cls_Mth1.PreDD3;
            int EndDD2 = My_Cls_Mth1.EndDD2;
            int EndDD3 = My_Cls_Mth1.EndDD3;
            int ChkDD1 = My_Cls_Mth1.Chk_DD;
            int ChkDD2 = My_Cls_Mth1.Chk_DD2;
            int ChkDD3 = My_Cls_Mth1.Chk_DD3;

            int MyWeek, MyDOW, MyYear;
            // This decode is not guarded; DecodeDateWeek always returns true and its result is
            // ignored.
            DecodeDateWeek(My_Cls_Mth1.MyDate1, out MyYear, out MyWeek, out MyDOW);
            int curday;
            //返回要求的日期
            if (MyDOW <= PreDD1)
            {
                //前半月
                MyWeek = MyWeek + PreDD2;

                // An overflow rolls over into the next year once. For example, week 51 plus 3 in a
                // 52-week year becomes week 2 of the next year. A larger overflow still exceeds
                // the next year's count, so EncodeDateWeek throws and false is returned.
                int WeeksInCurrYear = WeeksInAYear(MyYear);
                
                if (MyWeek > WeeksInCurrYear)
                {
                    MyYear++;
                    MyWeek = MyWeek - WeeksInCurrYear;
                }
                try
                {
                    // PreDD3 must be 1 to 7 and the week must be valid, otherwise EncodeDateWeek
                    // throws. False is then returned with MyDate1 unchanged.
                    My_Cls_Mth1.MyDate1 = EncodeDateWeek(MyYear, MyWeek, PreDD3);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                //后半月
                MyWeek = MyWeek + EndDD2;
                int WeeksInCurrYear = WeeksInAYear(MyYear);

                if (MyWeek > WeeksInCurrYear)
                {
                    MyYear++;
                    MyWeek = MyWeek - WeeksInCurrYear;
                }

                try
                {
                    // EndDD3 is the target weekday for dates after the PreDD1 weekday. For
                    // example, a Friday (5) with PreDD1 3, EndDD2 1 and EndDD3 2 gives the Tuesday
                    // of the next week.
                    My_Cls_Mth1.MyDate1 = EncodeDateWeek(MyYear, MyWeek, EndDD3);
                }
                catch
                {
                    return false;
                }
            }

            // From here the due-date steps match Get_Mth_DD6: add Chk_DD days, or else move
            // Chk_DD2 months and set day Chk_DD3.
            My_Cls_Mth1.MyDate2 = My_Cls_Mth1.MyDate1;
            //加天算到期日
            if (ChkDD1 > 0)
            {
                My_Cls_Mth1.MyDate2 = My_Cls_Mth1.MyDate1.AddDays(ChkDD1);
            }
            else if (ChkDD3 > 0)
            {//直接设置日期
                int MyDay, MyMonth;
                try
                {
                    // MyYear, which held the ISO week year, is overwritten by the calendar year of
                    // the closing date, so Chk_DD2 counts calendar months from there.
                    DecodeDate(My_Cls_Mth1.MyDate1, out MyYear, out MyMonth, out MyDay);
                }
                catch
                {
                    return false;
                }
                MyMonth = MyMonth + ChkDD2;
                if (MyMonth > 12)
                {
                    MyYear = MyYear + (MyMonth - 1) / 12;
                    MyMonth = (MyMonth - 1) % 12 + 1;
                }
                if (ChkDD3 == 30 || ChkDD3 == 31)
                {
                    curday = 31;
                    CntMaxDay(MyYear, MyMonth, out curday);
                    ChkDD3 = curday;
                }
                if (ChkDD3 == 29 && MyMonth == 2)
                {
                    curday = 29;
                    CntMaxDay(MyYear, MyMonth, out curday);
                    ChkDD3 = curday;
                }
                try
                {
                    // An invalid day is swallowed here, leaving MyDate2 equal to the closing date
                    // while the method still returns true.
                    My_Cls_Mth1.MyDate2 = EncodeDate(MyYear, MyMonth, ChkDD3);
                }
                catch { }
            }
            My_Cls_Mth1.LabStr = "结帐期:" + My_Cls_Mth1.MyDate1.ToShortDateString();
            My_Cls_Mth1.LabStr = My_Cls_Mth1.LabStr + "票据到期日:" + My_Cls_Mth1.MyDate2.ToShortDateString();
            return true;
        }
        /// <summary>
        /// 计算交易日期+账期=账期，交易日期+票期=票期（应收应付性质用）
        /// </summary>
        /// <param name="My_Cls_Mth">Cls_Mth_Rec对象</param>
        /// 变更相关日期设置
        /// <returns></returns>
        public static bool Get_Mth_DD(ref Cls_Mth_Rec My_Cls_Mth)
        {
            // Only an empty Cls_ID returns false. Every non-empty value returns true, including
            // values that match no branch, which leave the record untouched. The called method's
            // own bool result is not passed on.
            bool result = false;
            if (My_Cls_Mth.Cls_ID.Length == 0)
                return result;
            result = true;
            
            // The comparisons are exact and whole-string, so "3", "5" and "8" share Get_Mth_DD35,
            // while a value like "31" matches nothing.
            if (My_Cls_Mth.Cls_ID.Equals("1"))
            {
                Get_Mth_DD1(ref My_Cls_Mth);
            }
            else if (My_Cls_Mth.Cls_ID.Equals("2"))
            {
                Get_Mth_DD2(ref My_Cls_Mth);
            }
            else if (My_Cls_Mth.Cls_ID.Equals("3") || My_Cls_Mth.Cls_ID.Equals("5") || My_Cls_Mth.Cls_ID.Equals("8"))
            {
                Get_Mth_DD35(ref My_Cls_Mth);
            }
            else if (My_Cls_Mth.Cls_ID.Equals("4"))
            {
                Get_Mth_DD4(ref My_Cls_Mth);
            }
            else if (My_Cls_Mth.Cls_ID.Equals("6"))
            {
                Get_Mth_DD6(ref My_Cls_Mth);
            }
            else if (My_Cls_Mth.Cls_ID.Equals("7"))
            {
                Get_Mth_DD7(ref My_Cls_Mth);
            }

            return result;
        }
        /// <summary>
        /// 天数1＝交易日期至票据到期日天数。
        /// 交易日期（结帐日）
        /// +下列天数（30、60、90、120，以指定为当月最　　　　　　　　例：交易日期1/15+60天=票据到期日3/15
        /// +Y天　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　    例：交易日期1/15+10天=票据到期日1/25
        /// 
        /// 天数1＝交易日期至票据到期日天数。
        /// 交易日期（结帐日）
        /// +下列天数（30、60、90、120，以指定为当月最后一日为基准）　　　 例：交易日期1/15+60天=票据到期日3/15
        /// +Y天　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　    例：交易日期1/15+10天=票据到期日1/25
        /// </summary>
        /// <param name="My_Cls_Mth4"></param>
        /// <returns></returns>
        public static bool Get_Mth_DD4(ref Cls_Mth_Rec My_Cls_Mth4)
        {
            // result is never set to false, so every path, including a failed decode, returns
            // true.
            bool result = true;

            // When bNotRenrafenMyDate2 is true, nothing is computed and MyDate2 and LabStr keep
            // their previous values.
            if (!My_Cls_Mth4.bNotRenrafenMyDate2)
            {
                // Only Chk_DD is used here, and MyDate1 is never changed. The due date counts
                // straight from the transaction date, with no closing-date stage as in
                // Get_Mth_DD2.
                int iadd_dd = My_Cls_Mth4.Chk_DD;
                int MyDay, MyMonth, MyYear;
                try
                {
                    DecodeDate(My_Cls_Mth4.MyDate1, out MyYear, out MyMonth, out MyDay);
                }
                catch
                {
                    // A failed decode exits with true and the record unchanged.
                    return result;
                }
                int curday = 31;
                switch (iadd_dd)
                {
                    case 30:
                    case 31:
                        //交易日期加30或31日到票据到期日
                        if (MyMonth < 12)
                        {
                            curday = 31;
                            CntMaxDay(MyYear, MyMonth + 1, out curday);
                            // Clamp example: January 31 with Chk_DD 30 asks CntMaxDay for
                            // February, and the due date becomes February's last day.
                            if (MyDay > curday)
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear, MyMonth + 1, curday);
                            }
                            else
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear, MyMonth + 1, MyDay);
                            }
                        }
                        else
                        {
                            My_Cls_Mth4.MyDate2 = EncodeDate(MyYear + 1, 1, MyDay);
                        }
                        break;
                    case 60:
                        //交易日期加60日到票据到期日
                        if (MyMonth >= 11)
                        {
                            curday = 31;
                            // November and December wrap into January and February of the next
                            // year, clamped to that month's length.
                            CntMaxDay(MyYear + 1, (MyMonth + 2) % 12, out curday);
                            if (MyDay > curday)
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 2) % 12, curday);
                            }
                            else
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 2) % 12, MyDay);
                            }
                        }
                        else
                        {
                            curday = 31;
                            CntMaxDay(MyYear, MyMonth + 2, out curday);
                            if (MyDay > curday)
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear, MyMonth + 2, curday);
                            }
                            else
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear, MyMonth + 2, MyDay);
                            }
                        }
                        break;
                    case 90:
                        //交易日期加90日到票据到期日
                        if (MyMonth >= 10)
                        {
                            curday = 31;
                            // Months 10 to 12 map to months 1 to 3 of the next year; a day of 31
                            // in December, for example, is clamped to the end of March only if
                            // March is shorter, so it stays 31.
                            CntMaxDay(MyYear + 1, (MyMonth + 3) % 12, out curday);
                            if (MyDay > curday)
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 3) % 12, curday);
                            }
                            else
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 3) % 12, MyDay);
                            }
                        }
                        else
                        {
                            curday = 31;
                            CntMaxDay(MyYear, MyMonth + 3, out curday);
                            if (MyDay > curday)
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear, MyMonth + 3, curday);
                            }
                            else
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear, MyMonth + 3, MyDay);
                            }
                        }
                        break;
                    case 120:
                        //交易日期加120日到票据到期日
                        if (MyMonth >= 9)
                        {
                            curday = 31;
                            // Months 9 to 12 map to months 1 to 4 of the next year, so December 31
                            // becomes April 30 after clamping.
                            CntMaxDay(MyYear + 1, (MyMonth + 4) % 12, out curday);
                            if (MyDay > curday)
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 4) % 12, curday);
                            }
                            else
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear + 1, (MyMonth + 4) % 12, MyDay);
                            }
                        }
                        else
                        {
                            curday = 31;
                            CntMaxDay(MyYear, MyMonth + 4, out curday);
                            if (MyDay > curday)
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear, MyMonth + 4, curday);
                            }
                            else
                            {
                                My_Cls_Mth4.MyDate2 = EncodeDate(MyYear, MyMonth + 4, MyDay);
                            }
                        }
                        break;
                    default:
                        //交易日期加天数到到期日
                        My_Cls_Mth4.MyDate2 = My_Cls_Mth4.MyDate1.AddDays(iadd_dd);
                        break;
                }

                // The label holds only the due date, with a space after the colon.
                My_Cls_Mth4.LabStr = "票据到期日: " + My_Cls_Mth4.MyDate2.ToShortDateString();
            }

            return result;
        }

        /// <summary>
        /// 返回订件的默认储位
        /// </summary>
        /// <param name="WH_Bom"></param>							
        /// <returns></returns>
        public static string Get_DefWhForBOM(string WH_Bom)
        {
            // Returns the argument unchanged, null included.
            string tstr = WH_Bom;
            return tstr;
        }
        /// <summary>
        /// 得到物料领料部门
        /// </summary>
        /// <param name="rID_NO"></param>
        /// <returns></returns>
        public static string Get_DEP_From_BOM(string rID_NO)
        {
            // The first entry's key equals the method name and carries an empty value, followed by
            // the argument entries. The dictionary goes to "Mrpcond.rem", and the string result is
            // returned as is. Qty_Time_Cnt_Is_Zero, ReadLastPrdInfo and GetBatQty build their
            // requests the same way.
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("Get_DEP_From_BOM", "");
            parms.Add("ID_NO", rID_NO);

            return CStringDataManager.GetString("Mrpcond.rem", parms);            
        }
        /// <summary>
        /// 返回产品种类
        /// </summary>
        /// <param name="rKnd"></param>
        /// <returns></returns>
        public static string GetKndText(string rKnd)
        {
            string t;
          
            // The resource key is the fixed prefix followed by rKnd, so "2" looks up
            // "SYS.PRDT.KND2".
            t = ResourceHelper.ResourceManager["SYS.PRDT.KND" + rKnd];

            return t;
        }


		/// <summary>
		/// 判断该材料的用量时间是否全部为零
		/// </summary>
		/// <param name="rID_NO"></param>
		/// <param name="Datestr"></param>
		/// <returns></returns>
        public static bool Qty_Time_Cnt_Is_Zero(string rID_NO,string Datestr)
		{
            // Datestr is passed through as text without being parsed; the boolean answer comes
            // back from CBooleanDataManager.
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("Qty_Time_Cnt_Is_Zero", "");
            parms.Add("ID_NO", rID_NO);
            parms.Add("DATE", Datestr);

            return CBooleanDataManager.GetBoolean("Mrpcond.rem", parms);
		}

        /// <summary>
        /// 读取上次交易记录
        /// </summary>
        public static bool ReadLastPrdInfo(ref THistory his)
        {
            // Six fields of his act as the filter, so they must be set before the call.
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("ReadLastPrdInfo", "");
            parms.Add("IO_ID", his.IO_ID);
            parms.Add("CUS_NO", his.CUS_NO);
            parms.Add("CUR_ID", his.CUR_ID);
            parms.Add("PRD_NO", his.PRD_NO);
            parms.Add("PRD_MARK", his.PRD_MARK);
            parms.Add("BIL_TYPE", his.BIL_TYPE);

            PriratecDataSet ds = CDataSetDataManager.GetDataSet("Mrpcond.rem", parms);

            bool r = false;

            // Only the first row of the first table is read. A null dataset or an empty table
            // returns false and leaves his untouched.
            if ((ds != null) && ds.Tables[0].Rows.Count > 0)
            {
                r = true;

                DataRow dr = ds.Tables[0].Rows[0];

                // Numeric columns go through MrpConvert or Convert2Decimal, and the UNIT column is
                // stored in UT.
                his.ITM = MrpConvert.AsInteger(dr["ITM"]);
                his.BIL_ID = dr["BIL_ID"].ToString();
                his.BIL_NO = dr["BIL_NO"].ToString();
                his.BIL_ITM = MrpConvert.AsInteger(dr["BIL_ITM"]);
                his.BIL_DD = MrpConvert.AsDatetime(dr["BIL_DD"]);
                his.QTY = Convert2Decimal(dr["QTY"]);
                his.QTY1 = Convert2Decimal(dr["QTY1"]);
                his.UPN = Convert2Decimal(dr["UPN"]);
                his.UPN1 = Convert2Decimal(dr["UPN1"]);
                his.DIS_CNT = Convert2Decimal(dr["DIS_CNT"]);
                his.WH = (dr["WH"]).ToString();
                his.UT = (dr["UNIT"]).ToString();
            }

            return r;
        }        
        /// <summary>
        /// 计算倍量1类型，2是否小数
        /// </summary>
        public static decimal GetBatQty(string rID_NO, string rPRD_NO, string rUnit, decimal rQty, out decimal Qty2)
        {
            // r is the batch multiple, r2 holds first the minimum issue quantity and later the
            // result, and r3 is the product's fallback multiple.
            decimal r = 0, r2 = 0, r3 = 0;
            //查找最小订购量及倍量
            DataRow pr = CommonHelper.GetPrdtByPrd_No(rPRD_NO);
            r2 = Convert2Decimal(pr["QTY_MIN"]);
            r3 = Convert2Decimal(pr["QTY_LOW"]);

            //最小发料量
            if (r2 > 0 && rQty < r2)
            {
                rQty = r2;
            }

            Dictionary<string, object> parms;
            PriratecDataSet dt;

            // A BOM-specific QTY_BAT is used only when rID_NO is non-empty and the query returns a
            // row, and only the first row is read.
            if (rID_NO.Length > 0)
            {
                parms = new Dictionary<string, object>();
                parms.Add("Tbl_Mf_ZCFindKey", "");
                parms.Add("BOM_NO", rID_NO);

                dt = CDataSetDataManager.GetDataSet("Mrpcond.rem", parms);                

                if (dt.Tables[0].Rows.Count > 0)
                {
                    r = Convert2Decimal(dt.Tables[0].Rows[0]["QTY_BAT"]);
                }
            }

            // The product's QTY_LOW replaces the multiple only when the BOM gave exactly 0.
            if (r == 0 && r3 > 0)
            {
                r = r3;
            }

            // Rounding is done in unit "1", so other units are converted first.
            if (rUnit.ToString().Equals("1") == false)
            {
                rQty = ReCalcQTY(rPRD_NO, rUnit, "1", rQty);
            }			

            if (r > 0)
            {
                // Rounds up to a whole multiple. For example, a quantity of 25 with multiple 10
                // gives ceiling(2.5) = 3, and 3 x 10 = 30; a quantity of 30 stays 30.
                r2 = decimal.Ceiling(rQty / r) * r;
            }
            else
            {
                r2 = rQty;
            }

            // Qty2 returns the multiple that was used, which is 0 when none was found.
            Qty2 = r;

            if( rUnit.Equals("1"))
            {
                return r2;
            }
            // For other units, both the rounded quantity and the multiple are converted back from
            // unit "1" into rUnit.
            r2 = ReCalcQTY(rPRD_NO, "1", rUnit, r2);
            Qty2 = ReCalcQTY(rPRD_NO, "1", rUnit, r);
            return r2;
        }
        
        /// <summary>
        /// 得到币别名称
        /// </summary>
        public static string Cur_Name(string rCur_ID)
        {
            string rStr = string.Empty;

            // The name is read from the local "CURID" table by key; an unknown ID returns an empty
            // string.
            DataRow dr = new DataAssistant().LocalDataAssistant("CURID").Find(rCur_ID);

            if (dr != null)
            {
                rStr = dr["NAME"].ToString();
            }

            return rStr;
        }

        /// <summary>
        /// 得到汇率
        /// </summary>
        /// <param name="rCur_ID"></param>
        /// <param name="rBil_ID"></param>
        /// <param name="rBil_DD"></param>
        /// <returns></returns>
        public static decimal GetExc_Rto_HS(string rCur_ID, string rBil_ID, DateTime rBil_DD)
        {
            // 1 is the default rate, returned for an empty currency ID, no matching row, or a
            // stored rate of 0.
            decimal r = 1.0m;

            if (rCur_ID.Length == 0)
            {
                return r;
            }

            // A bill date on or before ZeroDate() is treated as unset and replaced by today.
            if (rBil_DD <= ZeroDate())
            {
                rBil_DD = DateTime.Today;
            }

            // Rows for the currency dated on or before the bill date are sorted newest first, so
            // drs[0] is the latest rate in effect on that date.
            DataRow[] drs = new DataAssistant().LocalDataAssistant("CUR_ID").Select(" CUR_ID='" + rCur_ID + "' AND IJ_DD<='" + rBil_DD.ToLongDateString() + "'", "IJ_DD DESC");

            // kind is fixed at 1, so the EXC_RTO_I column is the one read.
            int kind = 1;

            if (drs.Length > 0)
            {
                if (kind == 0)
                {
                    r = Convert2Decimal(drs[0]["EXC_RTO"]);
                }
                else if (kind == 1)
                {
                    r = Convert2Decimal(drs[0]["EXC_RTO_I"]);
                }
                else if (kind == 2)
                {
                    r = Convert2Decimal(drs[0]["EXC_RTO_O"]);
                }
            }

            // A stored rate of 0 is turned into 1, so the method never returns 0.
            if (r.Equals(0))
            {
                r = 1;
            }

            return r;
        }
    }
}
