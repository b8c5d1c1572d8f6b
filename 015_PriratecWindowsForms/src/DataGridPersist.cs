/*
 * Converts a CDataGrid's sort order, displayed columns and column widths to and from text made of
 * name=value pairs, each ended by ';'. It also builds a table of field captions and qualified
 * names from filter field definitions. GetFieldInfo writes SortFields first and then one
 * name=width pair per displayed column. SetDisplayField reads that text back to restore the sort
 * and which columns show, and SetFieldWidth reads it to restore widths. GetFieldTable works apart
 * from any grid and takes each field's caption from its title map or from the resource manager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CDataGrid存取工具
    /// </summary>
    public static class DataGridPersist
    {
        /// <summary>
        /// 设置显示字段
        /// </summary>
        /// <param name="grid">CDataGrid</param>
        /// <param name="persisitContent">存取的内容</param>
        public static void SetDisplayField(CDataGrid grid, string persisitContent)
        {
            // success turns false on a malformed pair, and then DisplayFields is left unchanged.
            bool success = true;
            string[] halfcontents = persisitContent.Split(new char[] { ';' });
            if (halfcontents.Length == 0)
            {
                return;
            }
            string displaycontent = string.Empty;
            foreach (string quarterContent in halfcontents)
            {
                // The empty piece after the final ';' ends the loop. An empty piece in the middle
                // also stops it and drops every pair after it.
                if (string.IsNullOrEmpty(quarterContent))
                {
                    break;
                }
                string[] contents = quarterContent.Split(new char[] { '=' });
                if (contents.Length == 2)
                {
                    // SortFields is applied at once, so it takes effect even when a later pair is
                    // malformed.
                    if (contents[0] == "SortFields")
                    {
                        grid.SortFields = contents[1];
                        continue;
                    }
                    // Only the names are kept, each followed by a newline, and widths are ignored
                    // here. Example: "SortFields=A;COL1=80;COL2=120;" sets SortFields to A and
                    // DisplayFields to COL1 and COL2, each followed by a newline.
                    displaycontent += contents[0] + '\n';
                }
                else
                {
                    // A piece without exactly one '=', such as a sort text that itself contains
                    // '=', fails the whole display list.
                    success = false;
                    break;
                }
            }
            if (success)
            {
                grid.DisplayFields = displaycontent;
            }
        }

        /// <summary>
        /// 设置字段宽度
        /// </summary>
        /// <param name="grid">CDataGrid</param>
        /// <param name="persisitContent">存取的内容</param>
        public static void SetFieldWidth(CDataGrid grid, string persisitContent)
        {
            string[] halfcontents = persisitContent.Split(new char[] { ';' });
            if (halfcontents.Length == 0)
            {
                return;
            }
            foreach (string quarterContent in halfcontents)
            {
                // An empty piece returns at once, as in SetDisplayField.
                if (string.IsNullOrEmpty(quarterContent))
                {
                    return;
                }
                string[] contents = quarterContent.Split(new char[] { '=' });
                // Pieces without exactly one '=' are skipped here rather than ending the parse.
                if (contents.Length == 2)
                {
                    if (contents[0] == "SortFields")
                    {
                        // SortFields is set here too, so calling both setters on the same text
                        // applies it twice with the same value.
                        grid.SortFields = contents[1];
                        continue;
                    }
                    // Columns are looked up by name, and names not in the grid are ignored.
                    // Convert.ToInt32 throws on a width that is not a whole number.
                    CColumnStyleInfo style = grid.ColumnStylesInfo[contents[0]];
                    if (style != null)
                    {
                        style.ColumnStyle.Width = Convert.ToInt32(contents[1]);
                    }
                }
            }
        }

        /// <summary>
        /// 获取列表信息
        /// </summary>
        /// <param name="grid">CDataGrid</param>
        /// <returns>列表信息</returns>
        public static string GetFieldInfo(CDataGrid grid)
        {
            StringBuilder result = new StringBuilder(200);

            string formatString = "{0}={1};";

            // SortFields is always written first, even when it is empty, so both readers always
            // find it.
            result.Append(
                string.Format(formatString, "SortFields", grid.SortFields)
                );

            // Column pairs are written only when the grid has display fields. Example: a grid
            // sorted by A that shows COL1 at width 80 gives "SortFields=A;COL1=80;".
            if (grid.DisplayFields.Length > 0)
            {
                foreach (CColumnStyleInfo info in grid.ColumnStylesInfo.GetDisplayList())
                {
                    if (info != null)
                    {
                        result.Append(
                            string.Format(formatString, info.ColumnName, info.ColumnStyle.Width)
                            );
                    }
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 获取字段表
        /// </summary>
        /// <param name="_filterFields">过滤字段集合</param>
        /// <param name="resourceId">资源标识符</param>
        /// <param name="moduleId">模塊标识符</param>
        /// <returns>返回字段显示表</returns>
        public static DataTable GetFieldTable(List<CFilterFields> _filterFields, string resourceId, string moduleId = "")
        {
            // Value is the primary key, so the final loop can skip repeated qualified names with
            // Rows.Find. Pinyin is created but left empty here.
            DataTable fieldsDataTable = new DataTable("ContentSource");
            fieldsDataTable.Columns.Add("Item", typeof(int));
            fieldsDataTable.Columns.Add("Text");
            fieldsDataTable.Columns.Add("Value");
            fieldsDataTable.Columns.Add("Pinyin");
            fieldsDataTable.PrimaryKey = new DataColumn[] { fieldsDataTable.Columns["Value"] };

            // countFields totals the usable names across all entries and bounds the final loop.
            // allFields and displayFields grow in step with it.
            int countFields = 0;

            List<string> allFields = new List<string>();
            List<string> displayFields = new List<string>();
            for (int i = 0; i < _filterFields.Count; i++)
            {
                CFilterFields ff = _filterFields[i];
                string tableName = "SUNTABLE." + ff.TableName;
                string tableNameFlag = "";
                // tableNameFlag starts empty on each pass, so the caption prefix is "H." for a
                // parent entry and "B." otherwise.
                if (tableNameFlag.Length == 0 || tableNameFlag.Equals(tableName))
                {
                    tableNameFlag = ff.IsParent ? "H." : "B.";
                }
                else
                {
                    tableNameFlag += ".";
                }
                string[] tableNamedFields = ff.NameFields.Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
                // NameFields made only of whitespace counts as no fields, even when the split left
                // blank entries.
                int tableNamedFieldsCount = ff.NameFields.Trim().Length == 0 ? 0 : tableNamedFields.Length;
                string[] allDisplayFields = new string[tableNamedFieldsCount];

                countFields += tableNamedFieldsCount;

                for (int j = 0; j < tableNamedFieldsCount; j++)
                {
                    string fn = tableNamedFields[j];
                    // The title map key is the expression with everything up to DISTINCT removed
                    // and then trimmed.
                    if (tableNamedFields[j].LastIndexOf("DISTINCT") != -1)
                    {
                        tableNamedFields[j] = tableNamedFields[j].Substring(fn.LastIndexOf("DISTINCT") + 8).Trim();
                    }

                    if (fn.LastIndexOf("DISTINCT") != -1)
                    {
                        fn = fn.Substring(fn.LastIndexOf("DISTINCT") + 8);
                    }

                    // fn is cut down to a bare name: the text after DISTINCT, then after the last
                    // " AS ", then after the last '.'. Example: "DISTINCT T.CODE AS C" gives the
                    // key "T.CODE AS C" and fn "C", and "H.ITEM_NO" gives fn "ITEM_NO".
                    if (fn.LastIndexOf(" AS ") != -1)
                    {
                        fn = fn.Substring(fn.LastIndexOf(" AS ") + 4);
                    }

                    if (fn.LastIndexOf(".") != -1)
                    {
                        fn = fn.Substring(fn.LastIndexOf(".") + 1);
                    }
                    fn = fn.Trim();

                    // 如果TitleFields中包含此字段的中文状态，则直接转换成中文状态返回
                    if (ff.TitleFields.ContainsKey(tableNamedFields[j]))
                    {
                        allDisplayFields[j] = ff.TitleFields[tableNamedFields[j]].ToString();
                    }
                    else
                    {
                        // 从语言资源文件中获取字段名称
                        string testKey = ff.TableName + "." + fn;
                        // The resource key is TableName.fn, prefixed by moduleId, or failing that
                        // by the part of resourceId before its first dot.
                        if (!string.IsNullOrEmpty(moduleId))
                        {
                            testKey = moduleId + "." + testKey;
                        }
                        else if (!string.IsNullOrEmpty(resourceId) && resourceId.Contains("."))
                        {
                            testKey = resourceId.Split('.')[0] + "." + testKey;
                        }
                        string headerText = Priratec.Global.ResourceHelper.ResourceManager[testKey, false];
                        // A lookup that returns its own key or nothing counts as missing. If
                        // resourceId is set, the key resourceId.fn is tried instead.
                        if ((headerText == testKey || string.IsNullOrEmpty(headerText)) && !string.IsNullOrEmpty(resourceId))
                        {
                            allDisplayFields[j] = Priratec.Global.ResourceHelper.ResourceManager[resourceId + "." + fn, false];
                        }
                        else
                        {
                            allDisplayFields[j] = headerText;
                        }
                    }

                    // The stored value becomes TableName.fn, whatever qualifier or alias the
                    // expression had.
                    tableNamedFields[j] = ff.TableName + "." + fn;
                    if (string.IsNullOrEmpty(allDisplayFields[j]))
                    {
                        // With no caption the text falls back to TableName.fn with no prefix, so
                        // the text equals the value.
                        allDisplayFields[j] = ff.TableName + "." + fn;
                    }
                    else
                    {
                        allDisplayFields[j] = tableNameFlag + allDisplayFields[j];
                    }
                }
                // Adding nothing when the count is zero keeps allFields in line with countFields,
                // even if the split left blank entries.
                allFields.AddRange(tableNamedFieldsCount == 0 ? new string[0] : tableNamedFields);
                displayFields.AddRange(allDisplayFields);
            }

            for (int i = 0; i < countFields; i++)
            {
                // Only the first entry for each qualified name is kept.
                DataRow row = fieldsDataTable.Rows.Find(allFields[i]);
                if (row == null)
                {
                    if (string.IsNullOrEmpty(moduleId))
                    {
                        // Without a moduleId, fields whose caption fell back to their own name are
                        // left out. With a moduleId they are kept. Item holds the position in the
                        // combined list, so its numbers can have gaps.
                        if (displayFields[i].ToString() != allFields[i].ToString())
                        {
                            fieldsDataTable.Rows.Add(i, displayFields[i].ToString(), allFields[i].ToString());
                        }
                    }
                    else
                    {
                        fieldsDataTable.Rows.Add(i, displayFields[i].ToString(), allFields[i].ToString());
                    }
                }
            }
            return fieldsDataTable;
        }
    }
}
