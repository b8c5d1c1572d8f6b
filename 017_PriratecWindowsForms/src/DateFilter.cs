/*
 * Shows a caption and two optional date pickers, and turns whichever dates are filled in into text
 * conditions on a caller-given field. CustomFormat keeps both pickers on one format, and that
 * format decides whether the end bound is stretched to the end of its day. The three condition
 * builders share one shape: an optional leading AND, a start clause, then an end clause. They read
 * the pickers' text directly, so ClearText or an empty picker makes a side drop out.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace Priratec.Windows.Forms
{
    public partial class DateFilter : CContainer
    {
        public DateFilter()
        {
            // The column styles only exist after InitializeComponent, so the width change below
            // must follow it.
            InitializeComponent();
            //非中文语言时，标题列宽度由120加宽为150
            if (Thread.CurrentThread.CurrentUICulture.ToString() != "zh-TW" &&
                Thread.CurrentThread.CurrentUICulture.ToString() != "zh-CN")
            {
                ((TableLayoutPanel)this.tableLayoutPanel1).ColumnStyles[0].Width = 150;
            }
        }

        /// <summary>
        /// 过滤条件标题
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Localizable(true), Description("过滤条件标题名称")]
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        [Category("OnlineERP"), Browsable(true), Localizable(true), Description("过滤条件标题名称2")]
        public string LblTO
        {
            get { return lblTo.Text; }
            set { lblTo.Text = value; }
        }

        /// <summary>
        /// EndDateText compares against this exact string, so any other format, even another
        /// date-only one, returns the end picker's text unchanged.
        /// </summary>
        string customFormat = "yyyy-MM-dd";
        [Category("OnlineERP"), Browsable(true), Description("指定日期和时间格式,只允许设定yyyy-MM-dd 或 yyyy-MM-dd HH:mm:ss")]
        public string CustomFormat
        {
            get { return customFormat; }
            // Both pickers get the format, so the shown text and the text used in conditions
            // follow the same pattern.
            set
            {
                customFormat = value;
                ddtStart.CustomFormat = customFormat;
                ddtEnd.CustomFormat = customFormat;
            }
        }

        [Browsable(false)]
        public string StartDateText
        {
            get { return ddtStart.Text; }
            set { ddtStart.Text = value; }
        }

        [Browsable(false)]
        public string EndDateText
        {
            get
            {
                //只有日期格式时，结束日期包含当天全部时间，即日期+23:59:59；包含时间的格式按原值返回
                if (customFormat == "yyyy-MM-dd" && ddtEnd.Text.Length > 0)
                {
                    // The time part is replaced by 23:59:59, so a <= comparison also keeps records
                    // stamped later on that same day instead of stopping at midnight.
                    string endTime = Convert.ToDateTime(ddtEnd.Value).ToString("yyyy-MM-dd");
                    endTime += " 23:59:59";
                    return endTime;
                }
                else { return ddtEnd.Text; }
            }
            set
            {
                ddtEnd.Text = value;
            }
        }

        [Browsable(false)]
        public bool IsEmpty
        {
            // This is false as soon as either side is filled, so a half-open range still counts as
            // a filter.
            get { return string.IsNullOrEmpty(ddtStart.Text) && string.IsNullOrEmpty(ddtEnd.Text); }
        }

        /// <summary>
        /// After this, IsEmpty is true and every condition builder returns an empty string.
        /// </summary>
        public void ClearText()
        {
            ddtStart.Text = string.Empty;
            ddtEnd.Text = string.Empty;
        }

        /// <summary>
        /// 获取SQL
        /// </summary>
        /// <param name="fldName">字段名</param>
        /// <param name="containEnd">SQL语句是否包含开始处的"AND"</param>
        /// <returns>语句</returns>
        public string GetCondition(string fldName, bool containEnd)
        {
            // With only a start date and containEnd true, the result is " AND  fld >= 'start' ".
            // With both dates, the end clause is joined by its own AND, so the leading AND appears
            // at most once. With no dates, it returns empty.
            string result = string.Empty;
            if (!string.IsNullOrEmpty(ddtStart.Text))
            {
                if (containEnd)
                {
                    result += " AND ";
                }
                result += string.Format(" {0} >= '{1}' ", fldName, this.StartDateText);
            }
            if (!string.IsNullOrEmpty(ddtEnd.Text))
            {
                // A non-empty result means the start clause is already written, so AND joins the
                // two clauses instead of leading the string.
                if (!string.IsNullOrEmpty(result))
                {
                    result += string.Format(" AND {0} <= '{1}' ", fldName, this.EndDateText);
                }
                else
                {
                    if (containEnd)
                    {
                        result += " AND ";
                    }
                    result += string.Format(" {0} <= '{1}' ", fldName, this.EndDateText);
                }
            }
            return result;
        }

        public string GetCondition(string fldName)
        {
            // Defaults to a leading AND so the result can be appended after an existing condition.
            return GetCondition(fldName, true);
        }

        /// <summary>
        /// 获取FOR Sql使用的SQL
        /// </summary>
        /// <param name="fldName">字段名</param>
        /// <param name="containEnd">SQL语句是否包含开始处的"AND"</param>
        /// <returns>语句</returns>
        public string GetConditionForSql(string fldName, bool containEnd)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(ddtStart.Text))
            {
                if (containEnd)
                {
                    result += " AND ";
                }
                // A null field is swapped for the cast constant before comparing, so null rows are
                // judged against that constant instead of being dropped by the comparison. The end
                // clause uses a different constant.
                result += string.Format(" ISNULL({0},CAST( '9999-12-31' AS DATETIME)) >= '{1}' ", fldName, this.StartDateText);
            }
            if (!string.IsNullOrEmpty(ddtEnd.Text))
            {
                if (!string.IsNullOrEmpty(result))
                {
                    result += string.Format(" AND ISNULL({0},CAST( '1753-01-01' AS DATETIME)) <= '{1}' ", fldName, this.EndDateText);
                }
                else
                {
                    if (containEnd)
                    {
                        result += " AND ";
                    }
                    result += string.Format(" ISNULL({0},CAST( '1753-01-01' AS DATETIME)) <= '{1}' ", fldName, this.EndDateText);
                }
            }
            return result;
        }

        public string GetConditionForLocal(string fldName, bool containEnd)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(ddtStart.Text))
            {
                if (containEnd)
                {
                    result += " AND ";
                }
                // Unlike GetConditionForSql, no null-replacement function is used: the explicit OR
                // IS NULL makes rows with a null field pass every bound that is set.
                result += string.Format(" ({0} >= '{1}' OR {0} IS NULL) ", fldName, this.StartDateText);
            }
            if (!string.IsNullOrEmpty(ddtEnd.Text))
            {
                if (!string.IsNullOrEmpty(result))
                {
                    result += string.Format(" AND ({0} <= '{1}' OR {0} IS NULL) ", fldName, this.EndDateText);
                }
                else
                {
                    if (containEnd)
                    {
                        result += " AND ";
                    }
                    result += string.Format(" ({0} <= '{1}' OR {0} IS NULL) ", fldName, this.EndDateText);
                }
            }
            return result;
        }

    }
}
