/*
 * Rebuilds closure tables that list every superior/subordinate pair of a tree stored as key and
 * parent columns in the local SQLite database. ProcessCheckTable rebuilds one named check table
 * from every row. ProcessAllChecks first turns the current user's permission settings into an IN
 * filter, then rebuilds only from the permitted roots. Both paths end in RebuildHierarchyTable,
 * which loads the tree and walks it depth-first through AddHierarchyRows into an in-memory table.
 * Only after that does it delete the old check table and insert the new rows, and any failure is
 * rethrown with the hierarchy's label in the message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using Priratec.Global;

namespace Priratec.Windows.Forms
{
    internal sealed class HierarchyRebuilder
    {
        /// <summary>
        /// Unknown names match no test, and nothing is rebuilt. Each call passes, in order, the
        /// source table, key column, parent column, check table, superior column, subordinate
        /// column, direct-flag column and the label used in error messages.
        /// </summary>
        public static void ProcessCheckTable(string tableName)
        {
            if (tableName == "DEPT_CHK")
            {
                RebuildHierarchy("DEPT", "DEP", "UP", "DEPT_CHK", "DEP_UP", "DEP_DW", "DRC", "部门");
            }
            if (tableName == "SALM_CHK")
            {
                RebuildHierarchy("SALM", "SAL_NO", "UP_SAL_NO", "SALM_CHK", "SAL_UP", "SAL_DW", "DRC", "业务员");
            }
            if (tableName == "CUST_CHK")
            {
                // Customers with OBJ_ID '4' are kept out of the loaded tree, so they never appear
                // in the check table as superior or subordinate.
                RebuildHierarchyTable("CUST", "CUS_NO", "MAS_CUS", "CUST_CHK", "CUST_UP", "CUST_DW", "DRC", " AND OBJ_ID <> '4' ", "", "", "客户");
            }
            if (tableName == "AREA_CHK")
            {
                RebuildHierarchy("AREA", "AREA_NO", "AREA_UP", "AREA_CHK", "AREA_UP", "AREA_DW", "DRC", "区域");
            }
            if (tableName == "PSWD_CHK")
            {
                // Users are limited to the login company, whose number is quote-escaped before it
                // goes inside the literal. Only this table takes the PSWD_CHK branch with its
                // self-parent check.
                RebuildHierarchyTable("PSWD", "USR", "MNG", "PSWD_CHK", "USR_UP", "USR_DW", "DRC", string.Format(" AND COMPNO='{0}'", EscapeSql(Priratec.Global.LoginUserHelper.COMPNO)), "", "", "用户");
            }
            if (tableName == "MY_W_CHK")
            {
                RebuildHierarchy("MY_WH", "WH", "UP_WH", "MY_W_CHK", "WH_UP", "WH_DW", "DRC", "仓库");
            }
            if (tableName == "INDX_CHK")
            {
                RebuildHierarchy("INDX", "IDX_NO", "IDX_UP", "INDX_CHK", "IDX_UP", "IDX_DW", "DRC", "中类");
            }
            if (tableName == "QA_KND_CHK")
            {
                RebuildHierarchy("QA_KND", "KND_NO", "UP", "QA_KND_CHK", "KND_NO_UP", "KND_NO_DW", "DRC", "客户问题");
            }
        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a '...' literal, both in SQL
        /// and in DataTable.Select filters; null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Each key is a control id and each value a per-user table name. A value is read only when
        /// FX_SPC_PSWD has a row for the current user and that control id. The column read is p,
        /// except for the three tables that name it differently. For p "DEP" and values D01 and D02
        /// the result is DEP IN('','D01','D02'). With no values it returns an empty string, which
        /// callers treat as no restriction.
        /// </summary>
        private static string BuildInClause(Dictionary<string, string> list, string p)
        {
            List<string> lst = new List<string>();
            foreach (KeyValuePair<string, string> keyPair in list)
            {
                string strSql = "SELECT SPC_ID FROM FX_SPC_PSWD WHERE USR='" + EscapeSql(LoginUserHelper.USERID) + "' AND CTRL_ID='" + keyPair.Key + "'";
                if (LocalDataSqlite.ExecuteScalarQuery(strSql) != null)
                {

                    string colName = p;
                    if (keyPair.Value == "SPC_PRE_CUST_SAL" || keyPair.Value == "SPC_SALM_SAL")
                    {
                        colName = "SAL";
                    }
                    else if (keyPair.Value == "SPC_PRE_CUST_ARE")
                    {
                        colName = "CUS_ARE";
                    }
                    else if (keyPair.Value == "SPC_PRDT_IDX1")
                    {
                        colName = "IDX1";
                    }

                    strSql = "SELECT " + colName + " FROM " + keyPair.Value + " WHERE USR='" + EscapeSql(LoginUserHelper.USERID) + "'";
                    object obj = LocalDataSqlite.ExecuteScalarQuery(strSql);
                    if (obj != null)
                    {
                        if (!lst.Contains(obj.ToString()))
                        {
                            lst.Add(obj.ToString());
                        }
                    }
                }

            }
            if (lst.Count == 0)
            {
                return "";
            }
            // The leading empty literal lets every value be appended with a leading comma, so the
            // first value needs no special case.
            string strValue = p + " IN('" + "'";
            lst.ForEach(delegate(string str) { strValue += ",'" + EscapeSql(str) + "'"; });
            strValue += ")";
            return strValue;
        }

        /// <summary>
        /// Each group maps control ids to the permission tables that can supply roots for one
        /// hierarchy. If a group's clause comes back empty, that check table is left untouched. The
        /// clause is passed as condition2, so the whole tree is still loaded but only matching rows
        /// become roots. The check table then holds just the permitted roots and everything below
        /// them.
        /// </summary>
        public static void ProcessAllChecks()
        {
            string strValue;
            Dictionary<string, string> lst = new Dictionary<string, string>();
            lst.Add("CUST_DEP_LOW", "SPC_CUST_DEP");
            lst.Add("PRE_CUST_DEP_LOW", "SPC_PRE_CUST_DEP");
            lst.Add("DEPT_DEP_LOW", "SPC_DEPT_DEP");
            lst.Add("MY_WH_DEP_LOW", "SPC_MY_WH_DEP");
            lst.Add("SALM_DEP_LOW", "SPC_SALM_DEP");
            lst.Add("YG_DEP_LOW", "SPC_MY_YG_DEP");
            lst.Add("PSWD_DEP_LOW", "SPC_DB_PSWD_DEP");
            lst.Add("PRDT_DEP_LOW", "SPC_PRDT_DEP");

            lst.Add("BACC_DEP_LOW", "SPC_BACC_DEP");
            lst.Add("CTYPE_DEP_LOW", "SPC_CTYPE_DEP");


            strValue = BuildInClause(lst, "DEP");
            if (!string.IsNullOrEmpty(strValue))
            {
                RebuildHierarchyTable("DEPT", "DEP", "UP", "DEPT_CHK", "DEP_UP", "DEP_DW", "DRC", "", strValue, "", "部门");
            }

            Dictionary<string, string> lst1 = new Dictionary<string, string>();
            lst1.Add("CUST_SAL_NO_LOW", "SPC_CUST_SAL");
            lst1.Add("PRE_CUST_SAL_NO_LOW", "SPC_PRE_CUST_SAL");
            lst1.Add("SALM_SAL_NO_LOW", "SPC_SALM_SAL");
            strValue = BuildInClause(lst1, "SAL_NO");
            if (!string.IsNullOrEmpty(strValue))
            {
                RebuildHierarchyTable("SALM", "SAL_NO", "UP_SAL_NO", "SALM_CHK", "SAL_UP", "SAL_DW", "DRC", "", strValue, "", "业务员");
            }

            Dictionary<string, string> lst2 = new Dictionary<string, string>();
            lst2.Add("CUST_AREA_NO_LOW", "SPC_CUST_AREA");
            lst2.Add("PRE_CUST_AREA_NO_LOW", "SPC_PRE_CUST_ARE");
            strValue = BuildInClause(lst2, "AREA_NO");
            if (!string.IsNullOrEmpty(strValue))
            {
                RebuildHierarchyTable("AREA", "AREA_NO", "AREA_UP", "AREA_CHK", "AREA_UP", "AREA_DW", "DRC", "", strValue, "", "区域");
            }

            Dictionary<string, string> lst3 = new Dictionary<string, string>();
            lst3.Add("MY_WH_WH_LOW", "SPC_MY_WH_WH");
            strValue = BuildInClause(lst3, "WH");
            if (!string.IsNullOrEmpty(strValue))
            {
                RebuildHierarchyTable("MY_WH", "WH", "UP_WH", "MY_W_CHK", "WH_UP", "WH_DW", "DRC", "", strValue, "", "仓库");
            }

            Dictionary<string, string> lst4 = new Dictionary<string, string>();
            lst4.Add("PRDT_IDX_NO_LOW", "SPC_PRDT_IDX1");
            strValue = BuildInClause(lst4, "IDX_NO");
            if (!string.IsNullOrEmpty(strValue))
            {
                RebuildHierarchyTable("INDX", "IDX_NO", "IDX_UP", "INDX_CHK", "IDX_UP", "IDX_DW", "DRC", "", strValue, "", "中类");
            }

        }
        /// <summary>
        /// Rebuilds using every row as a root, with no SQL filter and no root filter.
        /// </summary>
        public static void RebuildHierarchy(string tableName, string name0, string name1, string name2, string name3, string name4, string drcName, string function)
        {
            RebuildHierarchyTable(tableName, name0, name1, name2, name3, name4, drcName, "", "", "", function);
        }
        /// <summary>
        /// name0 is the key column and name1 its parent column in tableName. name3, name4 and
        /// drcName are the superior, subordinate and direct-flag columns of check table name2.
        /// condition is appended after WHERE 1= 1, so it must be empty or begin with AND.
        /// condition2 is a DataTable.Select filter that picks the roots, and an empty string
        /// selects every row.
        /// </summary>
        public static void RebuildHierarchyTable(string tableName, string name0, string name1, string name2, string name3, string name4, string drcName, string condition, string condition2, string condition3, string function)
        {
            DataTable dtMaster = new DataTable();
            DataTable dtDetail = new DataTable();
            string strSql;
            if (name2 == "PSWD_CHK")
            {
                try
                {
                    //先对根
                    strSql = "SELECT " + name0 + "," + name1 + " FROM " + tableName + " WHERE 1= 1 " + condition + " ORDER BY " + name0;
                    dtMaster = LocalDataSqlite.FillDataSet(strSql, MissingSchemaAction.Add).Tables[0];
                    StringBuilder sb = new StringBuilder();
                    //对用户程序来说,固定USR 的上属不能为USR自己;

                    DataRow[] rows = dtMaster.Select(name0 + "=" + name1);
                    foreach (DataRow dr in rows)
                    {
                        sb.Append("【" + dr[name0].ToString() + "】的上属是自己！");
                    }

                    if (sb.Length > 0)
                    {
                        throw new Exception(sb.ToString());
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("重整{0}上下属关系出现错误{1}", function, e.Message));
                }
                try
                {
                    strSql = "SELECT " + name3 + "," + name4 + "," + drcName + " FROM " + name2 + " WHERE 1<>1";
                    // WHERE 1<>1 returns no rows, only the check table's columns. AddWithKey also
                    // brings the table's primary key, which the two-value Rows.Find in
                    // AddHierarchyRows relies on.
                    dtDetail = LocalDataSqlite.FillDataSet(strSql, MissingSchemaAction.AddWithKey).Tables[0];

                    // Here every user becomes a root; condition2 is not applied.
                    foreach (DataRow dr in dtMaster.Rows)
                    {
                        string name = dr[name0].ToString();
                        AddHierarchyRows(name, name, true, dtMaster, name0, name1, dtDetail, name3, name4, drcName);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("重整{0}上下属关系出现错误{1}", function, e.Message));
                }

            }
            else
            {
                try
                {
                    strSql = "SELECT " + name0 + "," + name1 + " FROM " + tableName + " WHERE 1= 1 " + condition + " ORDER BY " + name0;
                    dtMaster = LocalDataSqlite.FillDataSet(strSql, MissingSchemaAction.Add).Tables[0];
                    strSql = "SELECT " + name3 + "," + name4 + "," + drcName + " FROM " + name2 + " WHERE 1<>1";
                    dtDetail = LocalDataSqlite.FillDataSet(strSql, MissingSchemaAction.AddWithKey).Tables[0];

                    DateTime dtTime = DateTime.Now;
                    // Only rows that pass condition2 become roots, but descendants are looked up
                    // in the full dtMaster.
                    foreach (DataRow dr in dtMaster.Select(condition2))
                    {
                        string name = dr[name0].ToString();
                        AddHierarchyRows(name, name, true, dtMaster, name0, name1, dtDetail, name3, name4, drcName);
                    }
                    System.Diagnostics.Trace.WriteLine("__Make_ChkTable:" + tableName + ":" + DateTime.Now.Subtract(dtTime).TotalMilliseconds);

                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("重整{0}上下属关系出现错误{1}", function, e.Message));
                }
            }
            {
                //先删除已有的数据。
                try
                {
                    // The delete runs only after the whole new set is built in memory. A cycle or
                    // a load error therefore leaves the existing check table as it was.
                    strSql = "DELETE FROM " + name2 + "";
                    LocalDataSqlite.ExecuteCommand(strSql, false);
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("重整{0}上下属关系出现错误{1}", function, e.Message));
                }
                //取完所有记录后，将其写入到表中。
                try
                {
                    LocalDataSqlite.InsertRows(dtDetail, name2);
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("重整{0}上下属关系出现错误{1}", function, e.Message));
                }
            }
        }

        /// <summary>
        /// Walks depth-first from root and adds a (root, current) row for every node below it.
        /// isFirst is true only on the call made at the root itself, so direct children get "T" in
        /// the direct-flag column and deeper levels get "F". For A above B above C, root A yields
        /// (A,B,T) and (A,C,F).
        /// </summary>
        private static void AddHierarchyRows(string current, string root, bool isFirst, DataTable dtMaster, string name0, string name1, DataTable dtDetail, string name3, string name4, string drcName)
        {
            if (current != root)
            {
                // A pair that is already present means the walk has returned to a node it already
                // reached from this root. If A and B each name the other as parent, root A adds
                // (A,B), passes through A again and meets (A,B) a second time, which throws.
                if (dtDetail.Rows.Find(new object[] { root, current }) != null)
                {
                    throw new Exception("【" + root + "】出现死循环，请检查！");
                }

                DataRow newRow = dtDetail.NewRow();
                newRow[name3] = root;
                newRow[name4] = current;
                newRow[drcName] = isFirst ? "T" : "F";
                dtDetail.Rows.Add(newRow);
                isFirst = false;
            }

            DataRow[] ArrChildId = null;
            // Children are the rows whose parent column equals current. The value is quote-escaped
            // because it sits inside a filter literal.
            ArrChildId = dtMaster.Select(name1 + "='" + EscapeSql(current) + "'");
            if (ArrChildId != null && ArrChildId.Length > 0)
            {
                foreach (DataRow dr in ArrChildId)
                {
                    string childId = dr[name0].ToString();
                    if (childId == current)
                    {
                        continue;
                    }
                    AddHierarchyRows(childId, root, isFirst, dtMaster, name0, name1, dtDetail, name3, name4, drcName);
                }
            }
        }
    }

}
