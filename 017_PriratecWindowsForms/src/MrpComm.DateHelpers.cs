/*
 * Date helpers of MrpComm that its other pieces call and no piece holds (missing from the first
 * commit): split a date into year/month/day, build one, the number of days of a month; the
 * closing-term rule 1 (days after the trade date); and the default warehouse when a BOM line has
 * none.
 */
using System;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public partial class MrpComm
    {
        public static void DecodeDate(DateTime date, out int year, out int month, out int day)
        {
            year = date.Year;
            month = date.Month;
            day = date.Day;
        }

        public static DateTime EncodeDate(int year, int month, int day)
        {
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// 当月天数;月份超过12时顺延到次年
        /// </summary>
        public static void CntMaxDay(int year, int month, out int maxDay)
        {
            if (month > 12)
            {
                year += (month - 1) / 12;
                month = (month - 1) % 12 + 1;
            }
            maxDay = DateTime.DaysInMonth(year, month);
        }

        /// <summary>
        /// 结帐条件1:交易日期加结帐天数为结帐期,结帐期加票据天数为票据到期日
        /// </summary>
        public static bool Get_Mth_DD1(ref Cls_Mth_Rec My_Cls_Mth1)
        {
            My_Cls_Mth1.MyDate1 = My_Cls_Mth1.MyDate1.AddDays(My_Cls_Mth1.Cls_DD);
            My_Cls_Mth1.MyDate2 = My_Cls_Mth1.MyDate1.AddDays(My_Cls_Mth1.Chk_DD);
            My_Cls_Mth1.LabStr = "结帐期:" + My_Cls_Mth1.MyDate1.ToShortDateString();
            My_Cls_Mth1.LabStr = My_Cls_Mth1.LabStr + "票据到期日:" + My_Cls_Mth1.MyDate2.ToShortDateString();
            return true;
        }

        /// <summary>
        /// 登录部门之根部门的仓库
        /// </summary>
        public static string GetWHRoot()
        {
            return GetWHByDep(LoginUserHelper.DEPROOT);
        }
    }
}
