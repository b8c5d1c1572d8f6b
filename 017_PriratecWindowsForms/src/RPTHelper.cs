/*
 * Provides static helpers that prepare a DataSet table for templated printing and compute
 * fiscal-period dates. RemoveRepeatData sorts one table by key columns, then blanks chosen columns
 * on each row whose keys equal the previous row's keys. DeleteRowData keeps the current row order,
 * deletes such repeat rows, and can blank columns on the rows it keeps. Both compare keys as
 * strings and change the passed DataSet in place. The two GetFinancialDate overloads run the same
 * date calculation and differ only in where the fiscal start month-day comes from. The remaining
 * methods parse sort-field lists, convert values to decimal and pick a date column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public static class RPTHelper
    {
        /// <summary>
        /// 相同主键的之后字段清空。
        /// originalData可以是已经排序过了的表也可以是未排序的表，内部会进行一次排序。
        /// 函数依赖DataRow.Table属性。
        /// 每一种套打使用此函数的时候均需检查，被清除的字段控件重复打印是否会产生影响。
        /// </summary>
        /// <param name="originalData">套打DataSet</param>
        /// <param name="primaryFields">重复列的主键列表</param>
        /// <param name="repeatFields">重复列列表</param>
        public static void RemoveRepeatData(DataSet originalData, string dataMember,string[] primaryFields, string[] repeatFields)
        {
            // Setting Sort on the table's DefaultView also leaves that sort on the view for later
            // users of the table.
            DataView dataView = originalData.Tables[dataMember].DefaultView;

            // Joins the key names with commas to form the view's sort expression, so {"NO","SEQ"}
            // gives "NO,SEQ"; an empty key array gives an empty sort, and the rows keep their
            // order.
            string sort = "";
            for (int i = 0; i < primaryFields.Length; i++)
            {
                if (!String.IsNullOrEmpty(sort)) {
                    sort += ",";
                }
                sort += primaryFields[i];
            }
            dataView.Sort = sort;

            // ToTable copies the rows in the view's sorted order, and the original rows are then
            // cleared and replaced by merging that copy, so the loop below walks rows with equal
            // keys next to each other.
            DataTable dataTable = dataView.ToTable();
            originalData.Tables[dataMember].Clear();
            originalData.Merge(dataTable);

            string[] primaryValues = new string[primaryFields.Length];
            //标记是否是第一行。
            bool firstRow = true;
            //标记主键是否相同。
            bool repeatRow = false;
            // Rows are only edited here and never added or removed, so enumerating the Rows
            // collection directly is allowed.
            foreach (DataRow dataRow in originalData.Tables[dataMember].Rows)
            {
                //取第一行的主键值。
                if (firstRow)
                {
                    for (int i = 0; i < primaryValues.Length; i++)
                    {
                        if(dataRow.Table.Columns.Contains(primaryFields[i])){
                            primaryValues[i] = dataRow[primaryFields[i]].ToString();
                        }
                    }
                    firstRow = false;
                }
                else 
                {
                    // Starts as a repeat and is reset on the first differing key, so if none of
                    // the key columns exist in the table, every row after the first counts as a
                    // repeat and gets blanked.
                    repeatRow = true;
                    //判断当前行的主键是否与已知行相同。
                    for (int i = 0; i < primaryValues.Length; i++)
                    {
                        if (dataRow.Table.Columns.Contains(primaryFields[i]))
                        {
                            // Keys are compared by their ToString text, so DBNull and an empty
                            // string count as equal, and 1 and "1" match.
                            if (string.Compare(primaryValues[i], dataRow[primaryFields[i]].ToString()) != 0)
                            {
                                repeatRow = false;
                                break;
                            }
                        }
                    }
                    if (repeatRow)
                    {
                        //主键相同则清空指定的字段列表。
                        for (int i = 0; i < repeatFields.Length; i++)
                        {
                            if (dataRow.Table.Columns.Contains(repeatFields[i]))
                            {
                                dataRow[repeatFields[i]] = DBNull.Value;
                            }
                        }
                    }
                    else
                    {//保存当前行的主键值，循继续检查下一行。
                        // A new key group starts here, so its key values become the reference for
                        // the following rows and its own repeat fields stay filled.
                        for (int i = 0; i < primaryValues.Length; i++)
                        {
                            if (dataRow.Table.Columns.Contains(primaryFields[i]))
                            {
                                primaryValues[i] = dataRow[primaryFields[i]].ToString();
                            }
                        }
                        firstRow = false;
                    }
                }
            }
        }

        /// <summary>
        /// 套打删除重复主键列
        /// </summary>
        /// <param name="originalData"></param>
        /// <param name="dataMember">相关表</param>
        /// <param name="primaryFields">主键</param>
        public static void DeleteRowData(DataSet originalData, string dataMember, string[] primaryFields)
        {
            // Passes null for clearFields, so rows with repeated keys are deleted and no columns
            // are blanked.
            DeleteRowData(originalData, dataMember, primaryFields, null);
        }
        /// <summary>
        /// 套打删除重复主键列
        /// </summary>
        /// <param name="originalData"></param>
        /// <param name="dataMember">相关表</param>
        /// <param name="primaryFields">主键</param>
        /// <param name="clearFields">需要清空的列</param>
        public static void DeleteRowData(DataSet originalData, string dataMember, string[] primaryFields, string[] clearFields)
        {
            string[] primaryValues = new string[primaryFields.Length];
            //标记是否是第一行。
            bool firstRow = true;
            //标记主键是否相同。
            bool repetitionRow = false;
            // Copies the rows into an array first because Delete removes newly added rows from the
            // Rows collection, and changing that collection during a foreach over it would throw.
            DataRow[] rows = new DataRow[originalData.Tables[dataMember].Rows.Count];
            originalData.Tables[dataMember].Rows.CopyTo(rows, 0);
            foreach (DataRow dataRow in rows)
            {
                // Unlike RemoveRepeatData, nothing is sorted here, so only consecutive duplicates
                // are caught; with keys A, A, B, A the second row is deleted and the last A is
                // kept.
                if (firstRow)
                {
                    //取主键值。
                    for (int i = 0; i < primaryValues.Length; i++)
                    {
                        if (dataRow.Table.Columns.Contains(primaryFields[i]))
                        {
                            primaryValues[i] = dataRow[primaryFields[i]].ToString();
                        }
                    }
                    //对于主键重复的行清空相应列的值
                    if (clearFields != null)
                    {
                        for (int i = 0; i < clearFields.Length; i++)
                        {
                            if (dataRow.Table.Columns.Contains(clearFields[i]))
                            {
                                dataRow[clearFields[i]] = DBNull.Value;
                            }
                        }
                    }
                    firstRow = false;
                }
                else
                {
                    // As in RemoveRepeatData, key columns missing from the table are skipped, so
                    // with none present every row after the first is deleted.
                    repetitionRow = true;
                    //检查主键是否相同
                    for (int i = 0; i < primaryValues.Length; i++)
                    {
                        if (dataRow.Table.Columns.Contains(primaryFields[i]))
                        {
                            if (String.Compare(primaryValues[i], dataRow[primaryFields[i]].ToString()) != 0)
                            {
                                repetitionRow = false;
                                break;
                            }
                        }
                    }
                    // Deleted rows are not blanked; clearFields are emptied only on the first row
                    // of each key group, which is the row that stays.
                    if (repetitionRow)
                    {
                        //主键相同则删行
                        dataRow.Delete();
                    }
                    else
                    {
                        //保存当前行的主键值，循环继续检查下一行。
                        for (int i = 0; i < primaryValues.Length; i++)
                        {
                            if (dataRow.Table.Columns.Contains(primaryFields[i]))
                            {
                                primaryValues[i] = dataRow[primaryFields[i]].ToString();
                            }
                        }
                        //对于主键不重复的行清空需要清空列的值。
                        if (clearFields != null)
                        {
                            for (int i = 0; i < clearFields.Length; i++)
                            {
                                if (dataRow.Table.Columns.Contains(clearFields[i]))
                                {
                                    dataRow[clearFields[i]] = DBNull.Value;
                                }
                            }
                        }

                        firstRow = false;
                    }
                }
            }
        }

        /// <summary>
        /// 从套打程序使用的排序字段列表中提取字段名列表
        /// </summary>
        /// <param name="sortColumns">排序字段列表，以换行分隔，每项可带以|分隔的后缀</param>
        /// <returns>排序字段列表</returns>
        public static string[] GetColumnFromSortColums(string sortColumns)
        {
            // Dictionary.Add throws ArgumentException on a repeated name, so the list must not
            // name the same field twice, even with different suffixes.
            Dictionary<string, string> columns = new Dictionary<string, string>();
            // Splits on '\n' only, so a '\r' from Windows line endings stays on the name; an empty
            // input gives one empty name.
            string[] splitedSortColumns = sortColumns.Split('\n');
            foreach (string sortColumn in splitedSortColumns)
            {
                if (sortColumn.IndexOf("|") >= 0)
                {
                    // Keeps the text before the first '|', so "AMOUNT|DESC" yields "AMOUNT".
                    columns.Add(sortColumn.Split('|')[0], "");
                }
                else
                {
                    columns.Add(sortColumn, "");
                }
            }

            // The names are copied into an array in the order the dictionary enumerates them.
            string[] result = null;
            if (columns.Count > 0)
            {
                result = new String[columns.Count];
                int i = 0;
                foreach (KeyValuePair<string, string> pair in columns)
                {
                    result[i] = pair.Key;
                    i++;
                }
            }

            return result;
        }

        /// <summary>
        /// 获取所属财年的起始日期
        /// </summary>
        /// <param name="originalData">输入期间时间</param>
        /// <param name="BeginFinancialDate">返回的当期所属财月的开始日期</param>
        /// <returns>返回的当期所属财月的结束日期</returns>
        public static DateTime GetFinancialDate(DateTime originalData, out DateTime BeginFinancialDate)
        {
            // Stays equal to the input when the fiscal year starts on 0101, so in that case the
            // method returns the input unchanged.
            DateTime endFinancialDate = originalData;
            string pFinancialDate = "0101";
            Dictionary<string, object> parmDic = new Dictionary<string, object>();
            parmDic["GET_ACC_MD1"] = "T";
            // The returned text is read as MMdd; an empty result falls back to a fiscal year
            // starting on month 1, day 1.
            pFinancialDate = CStringDataManager.UpdateString("ACCAF.rem", "", parmDic);
            if (String.IsNullOrEmpty(pFinancialDate))
            {
                pFinancialDate = "0101";
            }
            if (pFinancialDate == "0101")
            {
                BeginFinancialDate = new DateTime(originalData.Year, 1, 1);
            }
            else
            {//财年不是从一月份开始，则可能出现跨两年的情况
                // The value needs at least four characters, or Substring throws; a month or day
                // that is not valid in the input's year, such as 0229 in a non-leap year, makes
                // the DateTime constructor throw.
                int mis_month = Convert.ToInt32(pFinancialDate.Substring(0, 2));
                int mis_day = Convert.ToInt32(pFinancialDate.Substring(2, 2));
                // Moves the input back by the start month and day; with start 0401 and an input of
                // month 2, day 15 of year Y, this gives month 11, day 15 of year Y-1.
                endFinancialDate = originalData.AddMonths(1 - mis_month).AddDays(1 - mis_day);
                DateTime tmpDate = new DateTime(originalData.Year, mis_month, mis_day);
                // If the start day in the input's year is still ahead of the input, the fiscal
                // year began a year earlier; in the example above the begin date is month 4, day 1
                // of year Y-1.
                if ((tmpDate).CompareTo(originalData) > 0)
                {//小于输入当前时间说明不跨年了，大于则应该向前一年找
                    tmpDate = tmpDate.AddYears(-1);
                }
                BeginFinancialDate = tmpDate;
            }
            return endFinancialDate;
        }
        /// <summary>
        /// 获取所属财年的起始日期
        /// </summary>
        /// <param name="accMd1">财年起始月日(MMdd)</param>
        /// <param name="originalData">输入期间时间</param>
        /// <param name="BeginFinancialDate">返回的当期所属财月的开始日期</param>
        /// <returns>返回的当期所属财月的结束日期</returns>
        public static DateTime GetFinancialDate(string accMd1, DateTime originalData, out DateTime BeginFinancialDate)
        {
            DateTime endFinancialDate = originalData;
            // Same calculation as the overload above, but the start month-day comes from the
            // caller instead of being fetched.
            if (String.IsNullOrEmpty(accMd1))
            {
                accMd1 = "0101";
            }
            if (accMd1 == "0101")
            {
                BeginFinancialDate = new DateTime(originalData.Year, 1, 1);
            }
            else
            {//财年不是从一月份开始，则可能出现跨两年的情况
                int mis_month = Convert.ToInt32(accMd1.Substring(0, 2));
                int mis_day = Convert.ToInt32(accMd1.Substring(2, 2));
                // With accMd1 "1001" and an input of month 3, day 5 of year Y, this gives month 6,
                // day 5 of year Y-1, and the begin date is month 10, day 1 of year Y-1.
                endFinancialDate = originalData.AddMonths(1 - mis_month).AddDays(1 - mis_day);
                DateTime tmpDate = new DateTime(originalData.Year, mis_month, mis_day);
                if ((tmpDate).CompareTo(originalData) > 0)
                {//小于输入当前时间说明不跨年了，大于则应该向前一年找
                    tmpDate = tmpDate.AddYears(-1);
                }
                BeginFinancialDate = tmpDate;
            }
            return endFinancialDate;
        }

        /// <summary>
        /// 将数据库字段类型转换为decimal型。
        /// </summary>
        public static decimal ConvertToDecimal(object value) {
            // DBNull.Value turns into an empty string, so database nulls come back as 0; a null
            // reference throws on ToString.
            decimal result = new decimal(0);
            // The text is parsed with the current culture by Convert.ToDecimal, and non-numeric
            // text throws FormatException.
            if (!String.IsNullOrEmpty(value.ToString())) {
                result = Convert.ToDecimal(value.ToString());
            }
            return result;
        }
        /// <summary>
        /// 根据结账日修正方式获取相应的财务开始日期
        /// </summary>
        /// <param name="pCbDatePro"></param>
        /// <returns></returns>
        public static string GetCbDateField(string pCbDatePro,string pSourceFix,string pNewFix)
        {
            // Only the code "2" chooses CLS_DATE under the new prefix, so ("2","A","B") gives
            // "B.CLS_DATE"; any other value, including null, gives the source prefix with RP_DD,
            // such as "A.RP_DD".
            if (pCbDatePro == "2")
            {
                return pNewFix + ".CLS_DATE";
            }
            else
            {
                return pSourceFix + ".RP_DD";
            }
        }
    }
}
