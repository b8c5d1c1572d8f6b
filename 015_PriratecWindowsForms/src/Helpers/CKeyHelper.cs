/*
 * Static helpers for a Windows Forms layer. They find the first IKey control nested inside a
 * container, and scan SQL text for colon-prefixed parameters, either listing them or replacing
 * them with NULL. They also split arithmetic or comparison expressions into parallel operand and
 * operator arrays, and pick a language-specific DEFINE extended property from a DataColumn. The
 * methods share no state. The two SQL methods use the same token rule: a colon starts a name,
 * which ends at a space, ')', '>', '<', ',' or another colon.
 */
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Interface;
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Priratec.Windows.Forms.Helpers
{
    /// <summary>
    /// IKey的操作類
    /// </summary>
	public static class CKeyHelper
	{
        /// <summary>
        /// 檢查控件內部(Panel、GroudBox等容器類型)是否存在IKey類,如果存在則返回True
        /// </summary>
        public static IKey IsExistKey(Control ctrl)
        {
            // Searches depth-first in child order, testing each child before its own children, and
            // the first match ends the search at every level; ctrl itself is never tested, and
            // null is returned when no descendant implements IKey.
            IKey IsIKey = null;
            if (ctrl.Controls.Count > 0)
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    IsIKey = childCtrl as IKey;
                    if (IsIKey != null)
                    {
                        break;
                    }
                    else
                    {
                        if (childCtrl.Controls.Count > 0)
                        {
                            IsIKey = IsExistKey(childCtrl);
                            if (IsIKey != null)
                            {
                                break;
                            }
                        }
                    }                
                }
            }
            return IsIKey;
        }

        /// <summary>
        /// 將SQL語句的:Contion改為NULL
        /// 確保最後一個字符是空格符，從而分析可以正確結束。
        /// </summary>
        /// <param name="sqlContent"></param>
        /// <returns></returns>
        public static string ChangeToNull(string sqlContent)
        {
            // The appended space makes a parameter at the very end still meet a terminator, and
            // the final Trim removes that padding again.
            string sql = sqlContent + " ";
            // Padding each line break with spaces lets a name that ends a line stop at a space
            // terminator.
            sql = sql.Replace("\r\n", " \r\n ");
            for (int i = 0; i < sql.Length; i++)
            {
                if (sql[i] == Convert.ToChar(':'))
                {
                    int start = i;
                    string tempvalue = sql[i].ToString();
                    while ((i = i + 1) < sql.Length)
                    {
                        if (sql[i] == Convert.ToChar(':'))
                        {
                            // Back-to-back names such as ":A:B " have no terminator between them,
                            // so the first is replaced up to the second colon and start and i move
                            // onto that colon (4 is the length of "NULL"); ":A:B " becomes "NULL:B
                            // ", then "NULLNULL ".
                            sql = sql.Substring(0, start) + "NULL" + sql.Substring(i);
                            i = start = start + 4;
                            tempvalue = sql[i].ToString();
                        }
                        else if (sql[i] == Convert.ToChar(' ')
                            || sql[i] == Convert.ToChar(')')
                            || sql[i] == Convert.ToChar('>')
                            || sql[i] == Convert.ToChar('<')
                            || sql[i] == Convert.ToChar(','))
                        {
                            // The terminator itself is kept, and i lands on it so the for loop
                            // steps past it; "id=:ID)" becomes "id=NULL)".
                            sql = sql.Substring(0, start) + "NULL" + sql.Substring(i);
                            i = start + 4;
                            break;
                        }
                        else
                        {
                            tempvalue += sql[i].ToString();
                        }
                    }
                }
            }
            return sql.Trim();
        }

        /// <summary>
        /// 獲得SQL語句的參數
        /// </summary>
        /// <param name="sqlContent"></param>
        /// <returns></returns>
        public static ArrayList GetParameters(string sqlContent)
        {
            ArrayList parameters = new ArrayList();
            // Each name is stored with its leading colon, at most once, in order of first
            // appearance; "a=:A and b=:B or c=:A" yields ":A", ":B", and text without a colon
            // yields an empty list.
            string sql = sqlContent + " ";
            sql = sql.Replace("\r\n", " \r\n ");
            for (int i = 0; i < sql.Length; i++)
            {
                if (sql[i] == Convert.ToChar(':'))//找到SQL的關注目標
                {
                    string tempvalue = sql[i].ToString();
                    while ((i = i + 1) < sql.Length)
                    {
                        if (sql[i] == Convert.ToChar(':'))
                        {
                            // A second colon ends the current name without a terminator, so it is
                            // saved and a new name starts at that colon.
                            if (!parameters.Contains(tempvalue))
                            {
                                parameters.Add(tempvalue);
                            }
                            tempvalue = sql[i].ToString();
                        }
                        else if (sql[i] == Convert.ToChar(' ')
                            || sql[i] == Convert.ToChar(')')
                            || sql[i] == Convert.ToChar('>')
                            || sql[i] == Convert.ToChar('<')
                            || sql[i] == Convert.ToChar(','))
                        {
                            // A repeated name is not added again; either way scanning resumes
                            // after the terminator.
                            if (parameters.Contains(tempvalue))
                            {
                                break;
                            }
                            parameters.Add(tempvalue);
                            break;
                        }
                        else
                        {
                            tempvalue += sql[i].ToString();
                        }
                    }
                }
            }
            return parameters;
        }

        /// <summary>
        /// 分割value對象,然後返回數組
        /// </summary>
        /// <param name="value">需要分割的字符串對象</param>
        /// <param name="contentList">分割後需要放入的字符串對象</param>
        /// <param name="linkSignList">分割後需要放入的連接符</param>
        public static void SplitContentToArrayForArithmetic(string value, string[] contentList, string[] linkSignList)
        {
            // Operators are marked by a preceding colon, so "A:+B:*C" fills contentList with
            // "A","B","C" and linkSignList with "+","*"; the caller supplies both arrays,
            // contentList one slot per operand and linkSignList one per operator.
            StringBuilder contentBuilder = new StringBuilder();
            int j = 0;
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == ':')
                {
                    // The colon is skipped; if the character after it is not an operator, both
                    // characters are dropped from the output.
                    i++;
                    if (value[i] == '+' || value[i] == '-' || value[i] == '*' || value[i] == '/' || value[i] == '>' || value[i] == '<' || value[i] == '=')
                    {
                        StringBuilder linkSignBuilder = new StringBuilder(value[i].ToString());

                        if (value[i] == '>' || value[i] == '<' || value[i] == '=')
                        {
                            // Two comparison characters in a row, such as ">=" or "<>", form one
                            // operator, but only while another content slot remains after the
                            // current one.
                            if (j + 1 < contentList.Length)
                            {
                                if (value[i + 1] == '>' || value[i + 1] == '<' || value[i + 1] == '=')
                                {
                                    linkSignBuilder.Append(value[++i].ToString());
                                }
                            }                                  
                        }

                        contentList[j] = contentBuilder.ToString();
                        linkSignList[j] = linkSignBuilder.ToString();
                        if (j + 1 < contentList.Length)
                        {
                            // The next operand is cleared up front so an expression ending in an
                            // operator leaves "" there instead of an earlier value.
                            contentList[j+1] = string.Empty;                       
                        }

                        j++;

                        contentBuilder = new StringBuilder();

                    }
                }
                else
                {
                    // The last character is written straight into contentList because no later
                    // operator will flush the builder.
                    if (i == value.Length - 1)
                    {
                        contentList[j] = contentBuilder.ToString() + value[i].ToString();
                    }
                    else
                    {
                        contentBuilder.Append(value[i].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 按運算符分割value對象(運算符前不需要冒號)
        /// </summary>
        /// <param name="value">需要分割的字符串對象</param>
        /// <param name="contentList">分割後需要放入的字符串對象</param>
        /// <param name="linkSignList">分割後需要放入的連接符</param>
        internal static void SplitArithmeticTokens(string value, string[] contentList, string[] linkSignList)
        {
            // Same splitting as SplitContentToArrayForArithmetic but every operator character
            // counts without a colon: "A+B>=C" gives "A","B","C" and "+",">="; likewise "A*-1"
            // gives "A","","1" and "*","-".
            StringBuilder contentBuilder = new StringBuilder();
            int j = 0;
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '+' || value[i] == '-' || value[i] == '*' || value[i] == '/' || value[i] == '>' || value[i] == '<' || value[i] == '=')
                {
                    StringBuilder linkSignBuilder = new StringBuilder(value[i].ToString());

                    if (value[i] == '>' || value[i] == '<' || value[i] == '=')
                    {
                        if (j + 1 < contentList.Length)
                        {
                            if (value[i + 1] == '>' || value[i + 1] == '<' || value[i + 1] == '=')
                            {
                                linkSignBuilder.Append(value[++i].ToString());
                            }
                        }
                    }

                    contentList[j] = contentBuilder.ToString();
                    linkSignList[j] = linkSignBuilder.ToString();
                    if (j + 1 < contentList.Length)
                    {
                        contentList[j + 1] = string.Empty;
                    }

                    j++;

                    contentBuilder = new StringBuilder();
                }
                else
                {
                    if (i == value.Length - 1)
                    {
                        contentList[j] = contentBuilder.ToString() + value[i].ToString();
                    }
                    else
                    {
                        contentBuilder.Append(value[i].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 获得指定列的DEFINE扩展属性的值(根据系统使用的语言获取扩展属性值)
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        internal static string GetLocalizedDefine(DataColumn column)
        {
            string _DEFINEString = "";

            // Only the presence of the "DEFINE" key is checked; the value actually read is the
            // DEFINE_GB, DEFINE_BIG5 or DEFINE_ENG entry chosen by the UI collation, with English
            // as the fallback for any other collation, and a column without "DEFINE" gives an
            // empty string.
            if (column.ExtendedProperties.ContainsKey("DEFINE"))
            {
                if (Priratec.Global.CollationHelper.UICollation == Priratec.Global.ECollation.GB)
                {
                    _DEFINEString = column.ExtendedProperties["DEFINE_GB"].ToString();
                }
                else if (Priratec.Global.CollationHelper.UICollation == Priratec.Global.ECollation.BIG5)
                {
                    _DEFINEString = column.ExtendedProperties["DEFINE_BIG5"].ToString();
                }
                else
                {
                    _DEFINEString = column.ExtendedProperties["DEFINE_ENG"].ToString();
                }
            }

            return _DEFINEString;
        }
    }
}
