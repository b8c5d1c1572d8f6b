/*
 * Describes a user-defined lookup query with its output columns, and converts lists of these to
 * and from one flat string. DBStringToCustomSqlList rebuilds a list from that string.
 * SqlColumnListToDBString writes one back, keeping only non-default entries whose Public flag
 * matches its argument. Records are separated by the vertical-tab character, fields by ';', column
 * parts by '|' and name/alias pairs by '^', so no stored text may contain these characters.
 */
using Priratec.Windows.Forms.Collections;
using System.Collections.Generic;
using System.Text;

namespace Priratec.Windows.Forms
{
    public class CCustomSql
    {
        /// <summary>
        /// Set on built-in entries. SqlColumnListToDBString never writes an entry that has this
        /// set.
        /// </summary>
        bool isDefault;

        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }
        bool isChildTable;

        public bool IsChildTable
        {
            get { return isChildTable; }
            set { isChildTable = value; }
        }
        string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        string sqlSrting;

        public string SqlString
        {
            get { return sqlSrting; }
            set { sqlSrting = value; }
        }
        List<CCustomColumn> columnCollection;

        public List<CCustomColumn> ColumnCollection
        {
            get { return columnCollection; }
            set { columnCollection = value; }
        }
        bool checkUpdate;

        public bool Public
        {
            get { return checkUpdate; }
            set { checkUpdate = value; }
        }

        /// <summary>
        /// The column list starts empty rather than null, so the parser and other callers can add
        /// columns straight away.
        /// </summary>
        public CCustomSql()
        {
            this.columnCollection = new List<CCustomColumn>();
        }

        /// <summary>
        /// Ignores the instance it is called on and returns a new object built from src. Each
        /// column is recreated, so editing the copy's columns leaves src untouched. A null src, or
        /// a null column list on src, throws NullReferenceException.
        /// </summary>
        public CCustomSql Copy(CCustomSql src)
        {
            CCustomSql item = new CCustomSql
            {
                IsDefault = src.IsDefault,
                IsChildTable = src.IsChildTable,
                Name = src.Name,
                SqlString = src.SqlString,
                Public = src.Public
            };
            src.ColumnCollection.ForEach(c => item.ColumnCollection.Add(new CCustomColumn
            {
                HeaderText = c.HeaderText,
                SqlColumnName = c.SqlColumnName,
                FromSql = c.FromSql,
                Public = c.Public,
                Content = c.Content,
                DataType = c.DataType
            }));
            return item;
        }

        /// <summary>
        /// The given list is cleared first, even when the string is null or empty. Example:
        /// "SEL^Alias;TF;c1|Head^COL|Text;" gives SqlString "SEL", Name "Alias", Public true,
        /// IsChildTable false, and one column with Content "c1", HeaderText "Head", SqlColumnName
        /// "COL" and DataType Text.
        /// </summary>
        public static void DBStringToCustomSqlList(string _tmpCustomSqlStr, List<CCustomSql> _customSqlList)
        {
            _customSqlList.Clear();
            if (!string.IsNullOrEmpty(_tmpCustomSqlStr))
            {
                var SqlArray = _tmpCustomSqlStr.Split('\x0b');
                foreach (var item in SqlArray)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        var customSql = new CCustomSql();
                        _customSqlList.Add(customSql);

                        var itemArray = item.Split(';');
                        for (int i = 0; i < itemArray.Length; i++)
                        {
                            if (i == 0)
                            {
                                // Without a '^', Name stays null. Any text after a second '^' is
                                // dropped.
                                if (itemArray[i].IndexOf("^") >= 0)//加别名引用
                                {
                                    var sqlNameArray = itemArray[i].Split('^');
                                    customSql.SqlString = sqlNameArray[0];
                                    customSql.Name = sqlNameArray[1];
                                }
                                else
                                {
                                    customSql.SqlString = itemArray[i];
                                }
                            }
                            else if (i == 1)
                            {
                                // The two-letter form holds Public and then IsChildTable. Any
                                // other length sets only Public, which is true just for "T", and
                                // IsChildTable stays false.
                                if (itemArray[i].Length == 2)
                                {
                                    customSql.Public = itemArray[i][0] == 'T';
                                    customSql.IsChildTable = itemArray[i][1] == 'T';
                                }
                                else
                                {
                                    customSql.Public = itemArray[i] == "T";
                                }
                            }
                            else if (!string.IsNullOrEmpty(itemArray[i]))
                            {
                                // Empty fields are skipped, which absorbs the trailing ';' the
                                // writer puts after every column.
                                var column = new CCustomColumn();
                                customSql.ColumnCollection.Add(column);

                                // A column needs at least three '|' parts. With fewer, indexing
                                // throws IndexOutOfRangeException and parsing stops with the list
                                // partly filled.
                                var titleArray = itemArray[i].Split('|');
                                column.Content = titleArray[0];
                                var columnNameArray = titleArray[1].Split('^');
                                column.HeaderText = columnNameArray[0];
                                if(columnNameArray.Length > 1)//判断别名
                                {
                                    column.SqlColumnName = columnNameArray[1];
                                }

                                // A type name that matches no case leaves DataType at its default
                                // value.
                                switch (titleArray[2])
                                {
                                    case "Text":
                                        column.DataType = ECustomColumnDataType.Text;
                                        break;
                                    case "ATM_Decimal":
                                        column.DataType = ECustomColumnDataType.ATM_Decimal;
                                        break;
                                    case "UP_Decimal":
                                        column.DataType = ECustomColumnDataType.UP_Decimal;
                                        break;
                                    case "TAX_Decimal":
                                        column.DataType = ECustomColumnDataType.TAX_Decimal;
                                        break;
                                    case "QTY_Decimal":
                                        column.DataType = ECustomColumnDataType.QTY_Decimal;
                                        break;
                                    case "Percent":
                                        column.DataType = ECustomColumnDataType.Percent;
                                        break;
                                    case "WarnSign":
                                        column.DataType = ECustomColumnDataType.WarnSign;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null or empty list, or one with no matching entry, gives an empty string. The flags
        /// are always written as two letters, which the reader handles in its two-letter branch.
        /// </summary>
        public static string SqlColumnListToDBString(bool _public, List<CCustomSql> _customSqlList)
        {
            var str = new StringBuilder();
            if (_customSqlList != null && _customSqlList.Count > 0)
            {
                for (int j = 0; j < _customSqlList.Count; j++)
                {
                    var sql = _customSqlList[j];
                    // Default entries are left out. Each call writes only the public group or only
                    // the private group, so the two groups end up in separate strings.
                    if (sql.IsDefault == false && sql.Public == _public)
                    {
                        if (str.Length > 0)
                            str.Append("\x000B");

                        // '^' is written even when Name is null, so a null Name reads back as an
                        // empty string. SqlColumnName round-trips the same way.
                        str.Append(sql.SqlString + "^" + sql.Name + ";");
                        str.Append((sql.Public ? "T" : "F") + (sql.IsChildTable ? "T" : "F") + ";");
                        foreach (var column in sql.ColumnCollection)
                        {
                            // DataType is written by its enum name, and these are the same names
                            // the reader switches on.
                            str.AppendFormat("{0}|{1}|{2};", column.Content, column.HeaderText + "^" + column.SqlColumnName, column.DataType.ToString());
                        }
                    }
                }
            }
            return str.ToString();
        }
    }
}
