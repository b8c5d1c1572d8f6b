/*
 * Builds, on first use of the class, a table of built-in lookup queries keyed by column name. Each
 * query returns one aliased value for the code held in that column. Every entry is marked
 * IsDefault, which keeps it out of the string that SqlColumnListToDBString writes.
 */
using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
    internal static class DefaultCustomSqls
    {
        /// <summary>
        /// The field is internal and reassignable, and every caller gets the same entry objects, so
        /// a change made to one entry is seen everywhere.
        /// </summary>
        internal static Dictionary<string, CCustomSql> Definitions;

        static DefaultCustomSqls()
        {
            // Dictionary.Add throws on a duplicate key, so each key must be unique. An exception
            // in this constructor would make the class unusable, with every access throwing
            // TypeInitializationException.
            Definitions = new Dictionary<string, CCustomSql>();

            // The {0} placeholder is left for a caller to fill. The AS alias in each query is the
            // same text as the SqlColumnName of its single column.
            Definitions.Add("CUS_NO", new CCustomSql
            {
                SqlString = "SELECT NAME AS _CUS_NAME_ FROM CUST WHERE CUS_NO=:{0}",
                ColumnCollection = new List<Collections.CCustomColumn>
                {
                    new Collections.CCustomColumn{HeaderText="客户名称",SqlColumnName="_CUS_NAME_"}
                },
                IsDefault = true
            });

            Definitions.Add("SAL_NO", new CCustomSql
            {
                SqlString = "SELECT NAME AS _SAL_NAME_ FROM SALM WHERE SAL_NO=:{0}",
                ColumnCollection = new List<Collections.CCustomColumn>
                {
                    new Collections.CCustomColumn{HeaderText="业务名称",SqlColumnName="_SAL_NAME_"}
                },
                IsDefault = true
            });

            Definitions.Add("DEP", new CCustomSql
            {
                SqlString = "SELECT NAME AS _DEP_NAME_ FROM DEPT WHERE DEP=:{0}",
                ColumnCollection = new List<Collections.CCustomColumn>
                {
                    new Collections.CCustomColumn{HeaderText="部门名称",SqlColumnName="_DEP_NAME_"}
                },
                IsDefault = true
            });

            // Reuses the DEP query and alias; only the header text differs.
            Definitions.Add("PO_DEP", new CCustomSql
            {
                SqlString = "SELECT NAME AS _DEP_NAME_ FROM DEPT WHERE DEP=:{0}",
                ColumnCollection = new List<Collections.CCustomColumn>
                {
                    new Collections.CCustomColumn{HeaderText="采购部门名称",SqlColumnName="_DEP_NAME_"}
                },
                IsDefault = true
            });

            // USR, CHK_MAN and POS_MAN all query the same table by USR, each under its own alias.
            Definitions.Add("USR", new CCustomSql
            {
                SqlString = "SELECT NAME AS _USR_NAME_ FROM DB_PSWD WHERE USR=:{0}",
                ColumnCollection = new List<Collections.CCustomColumn>
                {
                    new Collections.CCustomColumn{HeaderText="制单人名称",SqlColumnName="_USR_NAME_"}
                },
                IsDefault = true
            });

            Definitions.Add("CHK_MAN", new CCustomSql
            {
                SqlString = "SELECT NAME AS _CHK_MAN_NAME_ FROM DB_PSWD WHERE USR=:{0}",
                ColumnCollection = new List<Collections.CCustomColumn>
                {
                    new Collections.CCustomColumn{HeaderText="审核人名称",SqlColumnName="_CHK_MAN_NAME_"}
                },
                IsDefault = true
            });

            Definitions.Add("POS_MAN", new CCustomSql
            {
                SqlString = "SELECT NAME AS _POS_MAN_NAME_ FROM DB_PSWD WHERE USR=:{0}",
                ColumnCollection = new List<Collections.CCustomColumn>
                {
                    new Collections.CCustomColumn{HeaderText="过账人名称",SqlColumnName="_POS_MAN_NAME_"}
                },
                IsDefault = true
            });

            // The only built-in entry that sets IsChildTable.
            Definitions.Add("ACC_NO", new CCustomSql
            {
                SqlString = "SELECT NAME AS _ACC_NAME_ FROM ACCN WHERE ACC_NO=:{0}",
                ColumnCollection = new List<Collections.CCustomColumn>
                {
                    new Collections.CCustomColumn{HeaderText="科目名称",SqlColumnName="_ACC_NAME_"}
                },
                IsDefault = true,
                IsChildTable = true
            });
        }
    }
}
