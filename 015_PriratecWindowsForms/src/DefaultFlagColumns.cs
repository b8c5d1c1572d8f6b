/*
 * Lists the status-flag columns that can be filtered on, and turns a flag choice into a SQL
 * condition. Each CFlagColumn holds a column name, four display strings and two condition
 * templates. GetSqlWhere picks one template and puts the real column name into it. The display
 * strings are fetched from CResourceManager once, when DefaultFlagColumns is first used.
 */
using Priratec.Windows.Forms.ResourceMng;
using System;
using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
    internal static class DefaultFlagColumns
    {
        internal static List<CFlagColumn> Columns;
        static DefaultFlagColumns()
        {
            Columns = new List<CFlagColumn>();
            // The resource keys are requested in the order 1, 2, 4, 3, so Resource[2] holds the
            // key ending in 4 and Resource[3] the key ending in 3. In SqlFormat, index 0 tests for
            // a non-empty value and index 1 for an empty one.
            Columns.Add(new CFlagColumn
            {
                ColumnName = "CHK_MAN",
                Resource = new string[] { CResourceManager.GetValue("CHBFINDFORM.FLAG_CHK_MAN1"), CResourceManager.GetValue("CHBFINDFORM.FLAG_CHK_MAN2"), CResourceManager.GetValue("CHBFINDFORM.FLAG_CHK_MAN4"), CResourceManager.GetValue("CHBFINDFORM.FLAG_CHK_MAN3") },
                SqlFormat = new String[] { "ISNULL({0},'')<>''", "ISNULL({0},'')=''" }
            });

            Columns.Add(new CFlagColumn
            {
                ColumnName = "SCAN_USR",
                Resource = new string[] { CResourceManager.GetValue("CHBFINDFORM.FLAG_SCAN_USR1"), CResourceManager.GetValue("CHBFINDFORM.FLAG_SCAN_USR2"), CResourceManager.GetValue("CHBFINDFORM.FLAG_SCAN_USR4"), CResourceManager.GetValue("CHBFINDFORM.FLAG_SCAN_USR3") },
                SqlFormat = new String[] { "ISNULL({0},'')<>''", "ISNULL({0},'')=''" }
            });

            Columns.Add(new CFlagColumn
            {
                ColumnName = "LOCK_MAN",
                Resource = new string[] { CResourceManager.GetValue("CHBFINDFORM.FLAG_LOCK_MAN1"), CResourceManager.GetValue("CHBFINDFORM.FLAG_LOCK_MAN2"), CResourceManager.GetValue("CHBFINDFORM.FLAG_LOCK_MAN4"), CResourceManager.GetValue("CHBFINDFORM.FLAG_LOCK_MAN3") },
                SqlFormat = new String[] { "ISNULL({0},'')<>''", "ISNULL({0},'')=''" }
            });

            Columns.Add(new CFlagColumn
            {
                ColumnName = "MODIFY_MAN",
                Resource = new string[] { CResourceManager.GetValue("CHBFINDFORM.FLAG_MODIFY_MAN1"), CResourceManager.GetValue("CHBFINDFORM.FLAG_MODIFY_MAN2"), CResourceManager.GetValue("CHBFINDFORM.FLAG_MODIFY_MAN4"), CResourceManager.GetValue("CHBFINDFORM.FLAG_MODIFY_MAN3") },
                SqlFormat = new String[] { "ISNULL({0},'')<>''", "ISNULL({0},'')=''" }
            });

            Columns.Add(new CFlagColumn
            {
                ColumnName = "POS_MAN",
                Resource = new string[] { CResourceManager.GetValue("CHBFINDFORM.FLAG_POS_MAN1"), CResourceManager.GetValue("CHBFINDFORM.FLAG_POS_MAN2"), CResourceManager.GetValue("CHBFINDFORM.FLAG_POS_MAN4"), CResourceManager.GetValue("CHBFINDFORM.FLAG_POS_MAN3") },
                SqlFormat = new String[] { "ISNULL({0},'')<>''", "ISNULL({0},'')=''" }
            });

            // PRT_SW tests for the value 'Y' rather than for any non-empty value. Index 1 is still
            // the negation of index 0.
            Columns.Add(new CFlagColumn
            {
                ColumnName = "PRT_SW",
                Resource = new string[] { CResourceManager.GetValue("CHBFINDFORM.FLAG_PRT_SW1"), CResourceManager.GetValue("CHBFINDFORM.FLAG_PRT_SW2"), CResourceManager.GetValue("CHBFINDFORM.FLAG_PRT_SW4"), CResourceManager.GetValue("CHBFINDFORM.FLAG_PRT_SW3") },
                SqlFormat = new String[] { "ISNULL({0},'')='Y'", "ISNULL({0},'')<>'Y'" }
            });
        }
    }

    /// <summary>
    /// The display name is the column name followed by "__FLAG", for example CHK_MAN__FLAG.
    /// </summary>
    public class CFlagColumn
    {
        const string displayNameFormat = "{0}__FLAG";

        public string DisplayName
        {
            get { return string.Format(displayNameFormat, ColumnName); }
        }

        string columnName;

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        string[] resource;

        public string[] Resource
        {
            get { return resource; }
            set { resource = value; }
        }

        string[] sqlFormat;

        public string[] SqlFormat
        {
            get { return sqlFormat; }
            set { sqlFormat = value; }
        }

        /// <summary>
        /// A true flag selects SqlFormat[1] and false selects SqlFormat[0]; DisplayName is replaced
        /// by ColumnName before formatting. Example: for CHK_MAN, GetSqlWhere("A.CHK_MAN__FLAG",
        /// false) gives "ISNULL(A.CHK_MAN,'')&lt;&gt;''" and true gives "ISNULL(A.CHK_MAN,'')=''".
        /// A columnName without DisplayName in it is used unchanged, and a null columnName throws.
        /// </summary>
        public string GetSqlWhere(string columnName, bool flag)
        {
            return string.Format(flag ? SqlFormat[1] : SqlFormat[0], columnName.Replace(DisplayName, ColumnName));
        }
    }
}
