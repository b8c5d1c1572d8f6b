/*
 * Static helpers that fetch report data through remote ".rem" endpoints and work out payment and
 * check dates. Seven list builders share one pattern. Each runs two queries in one batch: the
 * codes the current user may use that match a ';'-separated selection, and every code in the
 * master table. It then returns either the matching codes with isIn true, when they are at most
 * 80% of the master rows, or the master codes they lack, with isIn false. The other query helpers
 * fill a Dictionary of named flags for a remote data manager and pass its answer back.
 * GetPayAndChkDD picks a ChangePay_mth helper by payment-method code to set the pay date, check
 * date and remark; its customer overload first reads the terms from the local CUST table.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;

using Priratec.RemotingManagement.Data;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 常用工具类
    /// </summary>
    public static partial class CommonHelper
    {
        /// <summary>
        /// 获取产品分类列表
        /// </summary>
        /// <param name="idx1List">选择的产品分类</param>
        /// <param name="isIn">反方向结果</param>
        public static string GetIndx1(string idx1List,out bool isIn)
        {
            // Options for the remote loader; in this builder only TABLENAME is set, naming the
            // result tables.
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            StringBuilder builder = new StringBuilder();
            bool closeFlag = false;
            // An "IsNull" entry in the list asks to include rows with no code. It is noted here
            // and stripped from the SQL below. A null list throws a NullReferenceException at this
            // call, so callers must pass at least an empty string.
            bool hasNull = idx1List.IndexOf("IsNull") >= 0;
            string queryString = String.Empty;
            string queryString2 = String.Empty;

            // Example: "A;B;IsNull" becomes IN ('A','B',''). Quotes are doubled first, each ';'
            // becomes "','", and the marker is then removed, which leaves an empty literal. With
            // an empty list there is no WHERE, so every code the user may see is returned.
            queryString = "SELECT IDX1 FROM fn_GetINDX1('" + EscapeSqlValue(LoginUserHelper.USERID) + "')" + (idx1List.Length > 0 ? " WHERE IDX1 IN ('" + EscapeSqlValue(idx1List).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            // Full master list, used as the reference for the 80% rule and for the complement.
            queryString2 = "SELECT IDX1 FROM INDX1";
            // The two names are in the same order as the two statements joined with ';' below. The
            // code reads INDX1_IN as the user's matching codes and INDX1_ALL as the full list.
            dtlTableName["TABLENAME"] = "INDX1_IN,INDX1_ALL";
            DataSet ds = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", queryString + ";" + queryString2, dtlTableName);
            // When nothing comes back, the builder stays empty and isIn ends false.
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables["INDX1_IN"];
                // DataRowCollection.Find needs a primary key and throws MissingPrimaryKeyException
                // without one, so the single code column is made the key before the lookups below.
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                DataTable dt2 = ds.Tables["INDX1_ALL"];
                if (dt2.Rows.Count > 0)
                {
                    // Example: with 10 master codes, 8 matches gives 8 <= 8.0, so the list is sent
                    // with isIn true. 9 matches gives 9 <= 8.0 false, so the one missing code is
                    // sent instead.
                    closeFlag = dt.Rows.Count <= dt2.Rows.Count * 0.8;
                    if (closeFlag)
                    {
                        // Inclusion mode: the matched codes are joined with ';' in row order.
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append(dr["IDX1"].ToString());
                        }
                    }
                    else
                    {
                        // Exclusion mode lists master codes absent from the matches. When the
                        // matches are not fewer than the master rows, nothing is added, so the
                        // result is "" with isIn false.
                        if (dt2.Rows.Count > dt.Rows.Count)
                        {
                            foreach (DataRow dr in dt2.Rows)
                            {
                                // Find looks up the master code in the keyed match table; a null
                                // result means the code was not selected.
                                if (dt.Rows.Find(dr["IDX1"].ToString()) == null)
                                {
                                    if (builder.Length > 0)
                                    {
                                        builder.Append(';');
                                    }
                                    builder.Append(dr["IDX1"].ToString());
                                }
                            }
                        }
                    }
                    // "IsNull" is appended only in inclusion mode; the exclusion list never
                    // carries it.
                    if (closeFlag)
                    {
                        if (hasNull)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append("IsNull");
                        }
                    }
                }
                else
                {
                    // An empty master table gives "" with isIn false, whatever was selected.
                    closeFlag = false;
                }
                ds.Dispose();
            }
            // isIn tells the caller how to read the string: true means keep these codes, false
            // means drop them.
            isIn = closeFlag;
            return builder.ToString();
        }

        /// <summary>
        /// 获取部门列表
        /// </summary>
        /// <param name="deptList">选择的部门</param>
        /// <param name="underling">是否含下级</param>
        /// <param name="isIn">反方向结果</param>
        public static string GetDept(string deptList, bool underling,out bool isIn)
        {
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            StringBuilder builder = new StringBuilder();
            bool closeFlag = false;
            bool hasNull = deptList.IndexOf("IsNull") >= 0;
            string queryString = String.Empty;
            string queryString2 = String.Empty;

            // With underling set, the selection is treated as one department whose whole subtree
            // is wanted.
            if (underling && deptList.Length > 0)
            {
                bool mfFlag = false;
                // The entire deptList string is the key for the local DEPT table, so this branch
                // expects a single code, not a ';' list.
                DataRow dr = new DataAssistant().LocalDataAssistant("DEPT").Find(new object[] { deptList });
                // An empty UP means the department has no parent. mfFlag then switches the query
                // to the whole table. A code missing from the local table leaves mfFlag false.
                if (dr != null && String.IsNullOrEmpty(dr["UP"].ToString()))
                {
                    mfFlag = true;
                }

                // A top-level department reads every DEP in DEPT with no per-user filter. Any
                // other department reads its subtree from fn_GetSubDeptTree, limited to the
                // departments FN_GETDEPT returns for the current user.
                queryString = "SELECT DEP FROM " + (mfFlag ? "DEPT" : "fn_GetSubDeptTree('" + EscapeSqlValue(deptList) + "') WHERE DEP IN (SELECT DEP FROM FN_GETDEPT('" + EscapeSqlValue(LoginUserHelper.USERID) + "'))");
            }
            else
            {
                // Without underling, or with an empty list, the query is built the same way as in
                // GetIndx1.
                queryString = "SELECT DEP FROM FN_GETDEPT('" + EscapeSqlValue(LoginUserHelper.USERID) + "')" + (deptList.Length > 0 ? " WHERE DEP IN ('" + EscapeSqlValue(deptList).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            }
            queryString2 = "SELECT DEP FROM DEPT";
            // DEPT_IN holds the user's matching departments and DEPT_ALL the full DEPT table, read
            // back by these names below.
            dtlTableName["TABLENAME"] = "DEPT_IN,DEPT_ALL";
            DataSet ds = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", queryString + ";" + queryString2, dtlTableName);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables["DEPT_IN"];
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                DataTable dt2 = ds.Tables["DEPT_ALL"];
                // Unlike the other builders, this one also guards against a missing DEPT_ALL
                // table. That case goes to the else branch and returns "".
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    // Same 80% rule as GetIndx1, so the caller gets the shorter form of the filter
                    // for most selections.
                    closeFlag = dt.Rows.Count <= dt2.Rows.Count * 0.8;
                    if (closeFlag)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append(dr["DEP"].ToString());
                        }
                    }
                    else
                    {
                        if (dt2.Rows.Count > dt.Rows.Count)
                        {
                            foreach (DataRow dr in dt2.Rows)
                            {
                                // Departments in DEPT but not in the matched set are listed when
                                // the selection covers more than 80%.
                                if (dt.Rows.Find(dr["DEP"].ToString()) == null)
                                {
                                    if (builder.Length > 0)
                                    {
                                        builder.Append(';');
                                    }
                                    builder.Append(dr["DEP"].ToString());
                                }
                            }
                        }
                    }
                    if (closeFlag)
                    {
                        // The "IsNull" marker from the input survives only when the result is an
                        // inclusion list.
                        if (hasNull)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append("IsNull");
                        }
                    }
                }
                else
                {
                    closeFlag = false;
                }
                ds.Dispose();
            }
            isIn = closeFlag;
            return builder.ToString();
        }

        /// <summary>
        /// 获取仓库列表
        /// </summary>
        /// <param name="whList">选择的仓库</param>
        /// <param name="underling">是否含下级</param>
        /// <param name="isIn">反方向结果</param>
        public static string GetWH(string whList, bool underling, out bool isIn)
        {
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            StringBuilder builder = new StringBuilder();
            bool closeFlag = false;
            bool hasNull = whList.IndexOf("IsNull") >= 0;
            string queryString = String.Empty;
            string queryString2 = String.Empty;

            // Subtree mode for one warehouse, using the local MY_WH table and its UP_WH column to
            // spot a warehouse with no parent.
            if (underling && whList.Length > 0)
            {
                bool mfFlag = false;
                // As in GetDept, the whole whList is used as a single lookup key.
                DataRow dr = new DataAssistant().LocalDataAssistant("MY_WH").Find(new object[] { whList });
                if (dr != null && String.IsNullOrEmpty(dr["UP_WH"].ToString()))
                {
                    mfFlag = true;
                }

                // For a top-level warehouse, every WH in MY_WH is taken. Otherwise the set is the
                // WH_DW values whose WH_UP equals the code, plus the code itself through UNION
                // ALL, kept only where it appears in @GETMYWH.
                queryString = "SELECT WH FROM " + (mfFlag ? "MY_WH" : "(SELECT WH_DW AS WH FROM MY_W_CHK WHERE WH_UP = '" + EscapeSqlValue(whList) + "' UNION ALL SELECT '" + EscapeSqlValue(whList) + "') AS WH WHERE WH IN (SELECT A.WH FROM  @GETMYWH A )");
            }
            else
            {
                // Non-subtree mode: the user's warehouses from fn_GetMY_WH, narrowed to the listed
                // codes when a list is given.
                queryString = "SELECT WH FROM fn_GetMY_WH('" + EscapeSqlValue(LoginUserHelper.USERID) + "')" + (whList.Length > 0 ? " WHERE WH IN ('" + EscapeSqlValue(whList).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            }
            queryString2 = "SELECT WH FROM MY_WH";
            dtlTableName["TABLENAME"] = "WH_IN,WH_ALL";
            // SPCPSWD "T" is passed to the loader only by this builder among the seven.
            dtlTableName["SPCPSWD"] = "T";
            DataSet ds = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", queryString + ";" + queryString2, dtlTableName);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables["WH_IN"];
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                DataTable dt2 = ds.Tables["WH_ALL"];
                if (dt2.Rows.Count > 0)
                {
                    // Example: with 50 warehouses in MY_WH, up to 40 matches are returned as an
                    // inclusion list; 41 or more return the unmatched ones.
                    closeFlag = dt.Rows.Count <= dt2.Rows.Count * 0.8;
                    if (closeFlag)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append(dr["WH"].ToString());
                        }
                    }
                    else
                    {
                        if (dt2.Rows.Count > dt.Rows.Count)
                        {
                            foreach (DataRow dr in dt2.Rows)
                            {
                                // Warehouses absent from WH_IN form the exclusion list.
                                if (dt.Rows.Find(dr["WH"].ToString()) == null)
                                {
                                    if (builder.Length > 0)
                                    {
                                        builder.Append(';');
                                    }
                                    builder.Append(dr["WH"].ToString());
                                }
                            }
                        }
                    }
                    if (closeFlag)
                    {
                        if (hasNull)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append("IsNull");
                        }
                    }
                }
                else
                {
                    closeFlag = false;
                }
                ds.Dispose();
            }
            isIn = closeFlag;
            return builder.ToString();
        }

        /// <summary>
        /// 获取归属人列表
        /// </summary>
        /// <param name="salmList">选择的归属人</param>
        /// <param name="underling">是否含下级</param>
        /// <param name="isIn">反方向结果</param>
        public static string GetSalm(string salmList, bool underling, out bool isIn)
        {
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            StringBuilder builder = new StringBuilder();
            bool closeFlag = false;
            bool hasNull = salmList.IndexOf("IsNull") >= 0;
            string queryString = String.Empty;
            string queryString2 = String.Empty;

            // This builder has no top-level shortcut. With underling and a code, it always reads
            // fn_GetSalmTree for that code, limited to what fn_GetSALM returns for the user.
            if (underling && salmList.Length > 0)
            {
                queryString = "SELECT SAL_NO FROM fn_GetSalmTree('" + EscapeSqlValue(salmList) + "') WHERE SAL_NO IN (SELECT SAL_NO FROM fn_GetSALM('" + EscapeSqlValue(LoginUserHelper.USERID) + "'))";
            }
            else
            {
                // Plain mode matches GetIndx1: the user's codes from fn_GetSALM, filtered by the
                // escaped list with "IsNull" removed.
                queryString = "SELECT SAL_NO FROM fn_GetSALM('" + EscapeSqlValue(LoginUserHelper.USERID) + "')" + (salmList.Length > 0 ? " WHERE SAL_NO IN ('" + EscapeSqlValue(salmList).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            }
            queryString2 = "SELECT SAL_NO FROM SALM";
            dtlTableName["TABLENAME"] = "SALM_IN,SALM_ALL";
            DataSet ds = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", queryString + ";" + queryString2, dtlTableName);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables["SALM_IN"];
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                DataTable dt2 = ds.Tables["SALM_ALL"];
                if (dt2.Rows.Count > 0)
                {
                    // Same 80% threshold. Example: 20 SALM rows and 16 matches gives an inclusion
                    // list, 17 gives an exclusion list.
                    closeFlag = dt.Rows.Count <= dt2.Rows.Count * 0.8;
                    if (closeFlag)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append(dr["SAL_NO"].ToString());
                        }
                    }
                    else
                    {
                        if (dt2.Rows.Count > dt.Rows.Count)
                        {
                            foreach (DataRow dr in dt2.Rows)
                            {
                                // Codes from SALM not found among the matches are collected for
                                // the exclusion form.
                                if (dt.Rows.Find(dr["SAL_NO"].ToString()) == null)
                                {
                                    if (builder.Length > 0)
                                    {
                                        builder.Append(';');
                                    }
                                    builder.Append(dr["SAL_NO"].ToString());
                                }
                            }
                        }
                    }
                    if (closeFlag)
                    {
                        if (hasNull)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append("IsNull");
                        }
                    }
                }
                else
                {
                    closeFlag = false;
                }
                ds.Dispose();
            }
            isIn = closeFlag;
            return builder.ToString();
        }

        /// <summary>
        /// 获取产品列表
        /// </summary>
        /// <param name="prdtList">选择的产品</param>
        /// <param name="isIn">反方向结果</param>
        public static string GetPrdt(string prdtList,out bool isIn)
        {
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            StringBuilder builder = new StringBuilder();
            bool closeFlag = false;
            bool hasNull = prdtList.IndexOf("IsNull") >= 0;
            string queryString = String.Empty;
            string queryString2 = String.Empty;

            // No subtree option here. The user's products from fn_GetPRDT are filtered by the
            // listed PRD_NO values when the list is not empty.
            queryString = "SELECT PRD_NO FROM fn_GetPRDT('" + EscapeSqlValue(LoginUserHelper.USERID) + "')" + (prdtList.Length > 0 ? " WHERE PRD_NO IN ('" + EscapeSqlValue(prdtList).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            queryString2 = "SELECT PRD_NO FROM PRDT";
            dtlTableName["TABLENAME"] = "PRDT_IN,PRDT_ALL";
            DataSet ds = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", queryString + ";" + queryString2, dtlTableName);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables["PRDT_IN"];
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                DataTable dt2 = ds.Tables["PRDT_ALL"];
                if (dt2.Rows.Count > 0)
                {
                    // Large product lists are better sent as the few missing codes: with 1000 PRDT
                    // rows, 950 matches yields only the 50 missing ones, with isIn false.
                    closeFlag = dt.Rows.Count <= dt2.Rows.Count * 0.8;
                    if (closeFlag)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append(dr["PRD_NO"].ToString());
                        }
                    }
                    else
                    {
                        if (dt2.Rows.Count > dt.Rows.Count)
                        {
                            foreach (DataRow dr in dt2.Rows)
                            {
                                // Each PRDT code is checked against the keyed match table.
                                if (dt.Rows.Find(dr["PRD_NO"].ToString()) == null)
                                {
                                    if (builder.Length > 0)
                                    {
                                        builder.Append(';');
                                    }
                                    builder.Append(dr["PRD_NO"].ToString());
                                }
                            }
                        }
                    }
                    if (closeFlag)
                    {
                        if (hasNull)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append("IsNull");
                        }
                    }
                }
                else
                {
                    closeFlag = false;
                }
                ds.Dispose();
            }
            isIn = closeFlag;
            return builder.ToString();
        }

        /// <summary>
        /// 获取员工列表
        /// </summary>
        /// <param name="ygList">选择的员工</param>
        /// <param name="underling">是否含下级</param>
        /// <param name="isIn">反方向结果</param>
        public static string GetYg(string ygList, bool underling, out bool isIn)
        {
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            StringBuilder builder = new StringBuilder();
            bool closeFlag = false;
            bool hasNull = ygList.IndexOf("IsNull") >= 0;
            string queryString = String.Empty;
            string queryString2 = String.Empty;

            // Subtree mode for one employee: the local MF_YG table's UP column decides between the
            // whole table and a tree query.
            if (underling && ygList.Length > 0)
            {
                bool mfFlag = false;
                // The whole ygList string is the lookup key, so a ';' list here finds no row and
                // falls through to the tree query.
                DataRow dr = new DataAssistant().LocalDataAssistant("MF_YG").Find(new object[] { ygList });
                if (dr != null && String.IsNullOrEmpty(dr["UP"].ToString()))
                {
                    mfFlag = true;
                }
                // A top-level employee selects every YG_NO in MF_YG. Otherwise fn_GetYGTree for
                // the code is limited to what fn_GetYG returns for the current user.
                queryString = "SELECT YG_NO FROM " + (mfFlag ? "MF_YG" : "fn_GetYGTree('" + EscapeSqlValue(ygList) + "')  WHERE YG_NO IN (SELECT YG_NO FROM fn_GetYG('" + EscapeSqlValue(LoginUserHelper.USERID) + "'))");
            }
            else
            {
                queryString = "SELECT YG_NO FROM fn_GetYG('" + EscapeSqlValue(LoginUserHelper.USERID) + "')" + (ygList.Length > 0 ? " WHERE YG_NO IN ('" + EscapeSqlValue(ygList).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            }
            queryString2 = "SELECT YG_NO FROM MF_YG";
            dtlTableName["TABLENAME"] = "YG_IN,YG_ALL";
            DataSet ds = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", queryString + ";" + queryString2, dtlTableName);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables["YG_IN"];
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                DataTable dt2 = ds.Tables["YG_ALL"];
                if (dt2.Rows.Count > 0)
                {
                    // Same rule as the other builders, comparing YG_IN against all MF_YG rows.
                    closeFlag = dt.Rows.Count <= dt2.Rows.Count * 0.8;
                    if (closeFlag)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append(dr["YG_NO"].ToString());
                        }
                    }
                    else
                    {
                        if (dt2.Rows.Count > dt.Rows.Count)
                        {
                            foreach (DataRow dr in dt2.Rows)
                            {
                                // Employees in MF_YG that the selection did not match form the
                                // exclusion list.
                                if (dt.Rows.Find(dr["YG_NO"].ToString()) == null)
                                {
                                    if (builder.Length > 0)
                                    {
                                        builder.Append(';');
                                    }
                                    builder.Append(dr["YG_NO"].ToString());
                                }
                            }
                        }
                    }
                    if (closeFlag)
                    {
                        if (hasNull)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append("IsNull");
                        }
                    }
                }
                else
                {
                    closeFlag = false;
                }
                ds.Dispose();
            }
            isIn = closeFlag;
            return builder.ToString();
        }

        /// <summary>
        /// 获取卡号列表
        /// </summary>
        /// <param name="cardList">选择的卡号</param>
        /// <param name="isIn">反方向结果</param>
        public static string GetPoscard(string cardList, out bool isIn)
        {
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            StringBuilder builder = new StringBuilder();
            bool closeFlag = false;
            bool hasNull = cardList.IndexOf("IsNull") >= 0;
            string queryString = String.Empty;
            string queryString2 = String.Empty;


            // The user's cards from fn_GetPosCard, narrowed to the listed CARD_NO values when a
            // list is given.
            queryString = "SELECT CARD_NO FROM fn_GetPosCard('" + EscapeSqlValue(LoginUserHelper.USERID) + "')" + (cardList.Length > 0 ? " WHERE CARD_NO IN ('" + EscapeSqlValue(cardList).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            queryString2 = "SELECT CARD_NO FROM POSCARD";
            // These table names use a POS prefix rather than the column name and must match the
            // lookups just below.
            dtlTableName["TABLENAME"] = "POS_IN,POS_ALL";
            DataSet ds = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", queryString + ";" + queryString2, dtlTableName);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables["POS_IN"];
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                DataTable dt2 = ds.Tables["POS_ALL"];
                if (dt2.Rows.Count > 0)
                {
                    // A full selection, where POS_IN has as many rows as POS_ALL, falls into the
                    // exclusion branch and produces "", with isIn false.
                    closeFlag = dt.Rows.Count <= dt2.Rows.Count * 0.8;
                    if (closeFlag)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            builder.Append(dr["CARD_NO"].ToString());
                        }
                    }
                    else
                    {
                        if (dt2.Rows.Count > dt.Rows.Count)
                        {
                            foreach (DataRow dr in dt2.Rows)
                            {
                                // Master card numbers missing from POS_IN are gathered for the
                                // exclusion list.
                                if (dt.Rows.Find(dr["CARD_NO"].ToString()) == null)
                                {
                                    if (builder.Length > 0)
                                    {
                                        builder.Append(';');
                                    }
                                    builder.Append(dr["CARD_NO"].ToString());
                                }
                            }
                        }
                    }
                    if (closeFlag)
                    {
                        if (hasNull)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(';');
                            }
                            // The marker is re-added so the caller can still include rows with no
                            // card number.
                            builder.Append("IsNull");
                        }
                    }
                }
                else
                {
                    closeFlag = false;
                }
                ds.Dispose();
            }
            isIn = closeFlag;
            return builder.ToString();

        }

        /// <summary>
        /// 是否存在检验单
        /// </summary>
        public static bool IsExistRepNo(string repNo)
        {
            bool existFlag = false;
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            // The repNo value goes through EscapeSqlValue, so an embedded quote is doubled instead
            // of ending the literal.
            dtlTableName["SQL_STRING"] = "SELECT REP_NO  FROM AREP1 WHERE REP_NO='" + EscapeSqlValue(repNo) + "'";

            // Runs the query on the Report.rem endpoint.
            DataSet ds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Report.rem", dtlTableName);
            if (ds != null && ds.Tables.Count > 0)
            {
                // True as soon as AREP1 has at least one row with this REP_NO. A null or
                // table-less result leaves it false.
                existFlag = ds.Tables[0].Rows.Count > 0;
            }
            return existFlag;
        }

        /// <summary>
        /// All six arguments go to DrpSO.rem as named entries, with CHK_CUST_OS_NO "T" as the
        /// request flag. The string the endpoint returns is passed back unchanged.
        /// </summary>
        public static string CheckCustSoNoExist(string cusOsNo, string tabName, string BIL_NOFEILDNAME, string cusNo, string filterId)
        {
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            dtlTableName["CHK_CUST_OS_NO"] = "T";
            dtlTableName["TABLE_NAME"] = tabName;
            dtlTableName["CUST_OS_NO"] = cusOsNo;
            dtlTableName["BIL_NOFEILDNAME"] = BIL_NOFEILDNAME;
            dtlTableName["FILTER_ID"] = filterId;
            dtlTableName["CUS_NO"] = cusNo;

            return Priratec.RemotingManagement.Data.CStringDataManager.GetString("DrpSO.rem", dtlTableName);
        }

        /// <summary>
        /// Shorter overload that sends an empty customer code and a FILTER_ID of "0".
        /// </summary>
        public static string CheckCustSoNoExist(string cusOsNo, string tabName, string BIL_NOFEILDNAME)
        {
            return CheckCustSoNoExist(cusOsNo, tabName, BIL_NOFEILDNAME, "", "0");
        }

        /// <summary>
        /// Sends the bill id and CASN number to PRJCasn.rem with ISEXISTCASNINBILLS "T" and returns
        /// its boolean answer directly.
        /// </summary>
        public static bool IsExistCasnInBills(string bilId, string casnNo)//此方法要在具体得单据保存前调用 单据单体方法适用
        {
            bool returnValue = false;
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            dtlTableName["BIL_ID"] = bilId;
            dtlTableName["CASN_NO"] = casnNo;
            dtlTableName["ISEXISTCASNINBILLS"] = "T";
            returnValue = Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("PRJCasn.rem", dtlTableName);
            return returnValue;
        }

        /// <summary>
        /// A null or empty spcNo returns true at once, without a remote call. Otherwise BilSpc.rem
        /// decides from the type model, bill id, user and spcNo.
        /// </summary>
        public static bool HasRightForBilType(string typeModel, string bilId, string usr, string spcNo)
        {
            if (string.IsNullOrEmpty(spcNo))
            {
                //未启用专属
                return true;
            }
            else
            {
                //已启用专属
                Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
                dtlTableName["CHK_BIL_TYPE"] = "T";
                dtlTableName["TYPE_MODEL"] = typeModel;
                dtlTableName["BIL_ID"] = bilId;
                dtlTableName["USR"] = usr;
                dtlTableName["SPC_NO"] = spcNo;
                return Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("BilSpc.rem", dtlTableName);
            }
        }

        /// <summary>
        /// _key is sent as CTRLID with GET_SPC_PSWD "T", and User.rem's string reply is returned as
        /// is.
        /// </summary>
        public static string GetFxSpcPswdAttr(string _key)
        {
            string returnValue = "";
            Dictionary<string, object> dtlTableName = new Dictionary<string, object>();
            dtlTableName["GET_SPC_PSWD"] = "T";
            dtlTableName["CTRLID"] = _key;
            returnValue = Priratec.RemotingManagement.Data.CStringDataManager.GetString("User.rem", dtlTableName);
            return returnValue;
        }

        /// <summary>
        /// 获取收付日期，对账日期，收付方式
        /// </summary>
        public static void GetPayAndChkDD(string pay_mth, int pay_days, int int_days, int chk_days, string cls_rem, DateTime swap_dd, out DateTime pay_dd, out DateTime chk_dd, out string pay_rem)
        {
            // Method codes are compared as strings. Each branch fills pay_dd and chk_dd through
            // its ChangePay_mth helper before building the remark from them.
            if (pay_mth == "1")
            {
                ChangePay_mth1(pay_days, int_days, chk_days, swap_dd, out pay_dd, out chk_dd);
                // The remark has the form "label:paydate;label:checkdate". ToShortDateString
                // follows the current culture, so its length varies with the user's settings.
                pay_rem = ResourceHelper.ResourceManager["INV.DRPSO.CHECKOUT1"] + ":" + pay_dd.ToShortDateString() + ";" + ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE1"] + ":" + chk_dd.ToShortDateString();
            }
            else if (pay_mth == "2")
            {
                ChangePay_mth2(pay_days, int_days, chk_days, swap_dd, out pay_dd, out chk_dd);
                pay_rem = ResourceHelper.ResourceManager["INV.DRPSO.CHECKOUT1"] + ":" + pay_dd.ToShortDateString() + ";" + ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE1"] + ":" + chk_dd.ToShortDateString();
            }
            else if (pay_mth == "3")
            {
                ChangePay_mth3(pay_days, int_days, chk_days, swap_dd, out pay_dd, out chk_dd);
                // The cash method uses only a fixed label; its dates are the current clock time
                // set by ChangePay_mth3.
                pay_rem = ResourceHelper.ResourceManager["INV.DRPSO.CASH"];
            }
            else if (pay_mth == "4")
            {
                ChangePay_mth4(pay_days, int_days, chk_days, swap_dd, out pay_dd, out chk_dd);
                // Only the check date is shown; ChangePay_mth4 bases it on swap_dd.
                pay_rem = ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE"] + ":" + chk_dd.ToShortDateString();
            }
            else if (pay_mth == "5")
            {
                ChangePay_mth5(pay_days, int_days, chk_days, swap_dd, out pay_dd, out chk_dd);
                // cls_rem is used verbatim and may be null, as in the customer overload below,
                // which passes null.
                pay_rem = cls_rem;
            }
            else if (pay_mth == "6")
            {
                // Method "6" is the only one whose date calculation also receives cls_rem.
                ChangePay_mth6(pay_days, int_days, chk_days, swap_dd, cls_rem, out pay_dd, out chk_dd);
                pay_rem = ResourceHelper.ResourceManager["INV.DRPSO.CHECKOUT1"] + ":" + pay_dd.ToShortDateString() + ";" + ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE1"] + ":" + chk_dd.ToShortDateString();
            }
            else
            {
                // Any other code, including null or empty, gets the method "1" dates with an empty
                // remark.
                ChangePay_mth1(pay_days, int_days, chk_days, swap_dd, out pay_dd, out chk_dd);
                pay_rem = "";
            }
            // The remark is cut to its first 40 characters. The null check is needed because
            // method "5" can leave pay_rem null.
            if (pay_rem != null && pay_rem.Length > 40)
            {
                pay_rem = pay_rem.Substring(0, 40);
            }
        }

        /// <summary>
        /// Customer-based overload: it reads the payment terms from the customer record, then
        /// delegates to the overload above with swap date _nowdate.
        /// </summary>
        public static void GetPayAndChkDD(string cus_no, DateTime _nowdate, decimal amtn, string sige, out string _pay_mth, out int _pay_days, out int _int_days, out int _chk_days,
            out System.DateTime pay_dd, out System.DateTime chk_dd, out string _pay_rem)
        {
            // Looks up the customer in the local CUST table by its key. A missing customer goes to
            // the default branch at the end.
            System.Data.DataRow dr = new DataAssistant().LocalDataAssistant("CUST").Find(new object[] { cus_no });
            if (dr != null)
            {
                _pay_mth = dr["CLS_MTH"].ToString();
                // Blank CLS_DD, MM_END and CHK_DD fields fall back to 1, 30 and 30. A non-numeric
                // value makes Convert.ToInt32 throw.
                _pay_days = !string.IsNullOrEmpty(dr["CLS_DD"].ToString()) ? Convert.ToInt32(dr["CLS_DD"]) : 1;
                _int_days = !string.IsNullOrEmpty(dr["MM_END"].ToString()) ? Convert.ToInt32(dr["MM_END"]) : 30;
                _chk_days = !string.IsNullOrEmpty(dr["CHK_DD"].ToString()) ? Convert.ToInt32(dr["CHK_DD"]) : 30;

                // cls_rem is null here, so a customer with method "5" gets a null remark back.
                CommonHelper.GetPayAndChkDD(_pay_mth, _pay_days, _int_days, _chk_days, null, _nowdate, out pay_dd, out chk_dd, out _pay_rem);
                // For cash customers the remark is replaced with a label plus the amount. sige
                // "IN" picks the MON.RPTEFZL.JFXJ label; any other value picks the ordinary cash
                // label.
                if (_pay_mth == "3")//现金
                {
                    if (sige == "IN")
                    {
                        _pay_rem = ResourceHelper.ResourceManager["MON.RPTEFZL.JFXJ"] + ":" + amtn.ToString(); //借方现金
                    }
                    else
                    {
                        _pay_rem = ResourceHelper.ResourceManager["INV.DRPSO.CASH"] + ":" + amtn.ToString();
                    }
                }
            }
            else
            {
                // With no customer row, method "1" terms are reported, but both dates are simply
                // _nowdate and are not calculated. The remark uses the CHECKOUT and BILLMATURE
                // keys instead of the variants ending in 1.
                _pay_mth = "1";
                _pay_days = 1;
                _int_days = 30;
                _chk_days = 30;
                pay_dd = _nowdate;
                chk_dd = _nowdate;
                _pay_rem = ResourceHelper.ResourceManager["INV.DRPSO.CHECKOUT"] + ":" + pay_dd.ToShortDateString() + ";" + ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE"] + ":" + chk_dd.ToShortDateString();
            }
        }

        /// <summary>
        /// Monthly settlement. int_days is the settlement interval: 30 or 31 means once a month,
        /// any other value means every int_days days starting from day pay_days. pay_days is the
        /// day of the month to pay. chk_days then offsets the check date from the pay date.
        /// </summary>
        private static void ChangePay_mth1(int pay_days, int int_days, int chk_days, DateTime swap_dd, out DateTime pay_dd, out DateTime chk_dd)
        {
            // A zero interval is treated as monthly.
            if (int_days == 0)
            {
                int_days = 30;
            }
            int tmpFlag = 0;

            DateTime tmpDateTime = swap_dd;
            // pay_dd starts at the swap date; the branches below overwrite it.
            pay_dd = swap_dd;
            int SystemDays = GetMonthDays(tmpDateTime);//本月有多少天
            //---------------------- 月结收款日计算 ----------------------
            switch (int_days)
            {
                case 0:
                case 31:
                case 30:

                    // Monthly case, pay day not yet passed. Example: swap on day 10 with pay_days
                    // 25 pays on day 25 of the same month, reduced to SystemDays when the month is
                    // shorter.
                    if (pay_days >= tmpDateTime.Day)//本月未过
                    {
                        if (pay_days > SystemDays)
                        {
                            pay_days = SystemDays;
                        }

                        // The date is built as a "year-month-day" string and parsed back with
                        // Convert.ToDateTime.
                        pay_dd = System.Convert.ToDateTime(
                                tmpDateTime.Year.ToString() + "-" +
                                tmpDateTime.Month.ToString() + "-" +
                                pay_days.ToString());
                    }
                    else
                    {
                        // A pay day of 0 means the end of the month. Example: a swap on day 20
                        // pays on the last day of that month.
                        if (pay_days == 0)
                        {
                            if (int_days == 31 || int_days == 30)
                            {
                                // The first day of the month plus one month minus one day gives
                                // the month's last day, whatever its length.
                                DateTime tmpDateTime1 = new DateTime(tmpDateTime.Year, tmpDateTime.Month, 1);
                                DateTime tmpDateTime2 = tmpDateTime1.AddMonths(1);
                                pay_dd = tmpDateTime2.AddDays(-1);
                            }
                            else if (int_days == 60 || int_days == 90 || int_days == 120)
                            {
                                DateTime tmpDateTime1 = new DateTime(tmpDateTime.Year, tmpDateTime.Month, 1);
                                DateTime tmpDateTime2 = tmpDateTime1.AddMonths(int_days / 30);
                                pay_dd = tmpDateTime2.AddDays(-1);
                            }
                            else
                            {
                                pay_dd = tmpDateTime;
                            }
                        }
                        else
                        {
                            // Pay day already passed: payment moves to pay_days in the next month.
                            // Example: swap on day 20 with pay_days 15 pays on day 15 of the next
                            // month.
                            if (pay_days > SystemDays)
                            {
                                pay_days = SystemDays;
                            }
                            // Clamping also to the next month's length keeps the parsed date
                            // valid. Example: pay_days 30 becomes 28 when the next month has 28
                            // days.
                            int nextMonthDays = DateTime.DaysInMonth(tmpDateTime.AddMonths(1).Year, tmpDateTime.AddMonths(1).Month);
                            if (pay_days > nextMonthDays)
                            {
                                pay_days = nextMonthDays;
                            }
                            pay_dd = System.Convert.ToDateTime(
                                tmpDateTime.AddMonths(1).Year.ToString() + "-" +
                                tmpDateTime.AddMonths(1).Month.ToString() + "-" +
                                pay_days.ToString());//下个月
                        }
                    }
                    break;
                // Interval case. tmpMMEND steps from pay_days + int_days in steps of int_days
                // until it reaches the swap day. Example: int_days 10, pay_days 5, swap on day 18
                // gives 15, then 25.
                default:
                    //本月结算日+间隔天数
                    int tmpMMEND = int_days + pay_days;
                    // Moves tmpMMEND forward one interval at a time until it is not before the
                    // swap day.
                    while (tmpMMEND < tmpDateTime.Day)
                    {
                        tmpMMEND = tmpMMEND + int_days; //超过间隔天数
                    }

                    if (tmpMMEND >= tmpDateTime.Day)
                    {
                        //本月未过结账日 指定结账日
                        if (pay_days >= tmpDateTime.Day)
                        {
                            if (pay_days > SystemDays)
                            {
                                pay_days = SystemDays;
                            }
                            pay_dd = System.Convert.ToDateTime(
                                tmpDateTime.Year.ToString() + "-" +
                                tmpDateTime.Month.ToString() + "-" +
                                pay_days.ToString());
                        }
                        else
                        {
                            //指定结账日为0 本月+结账日天数
                            if (pay_days == 0)
                            {
                                // With no set pay day, payment falls on the swap date itself.
                                pay_dd = tmpDateTime;
                            }
                            else
                            {
                                // An interval date past SystemDays rolls to pay_days in the next
                                // month. Example: swap on day 28 of a 30-day month with int_days
                                // 10 and pay_days 5 gives tmpMMEND 35, so payment is on day 5 of
                                // the next month.
                                if (tmpMMEND > SystemDays)
                                {
                                    if (pay_days > SystemDays)
                                    {
                                        pay_days = SystemDays;
                                    }
                                    int nextMonthDays = DateTime.DaysInMonth(tmpDateTime.AddMonths(1).Year, tmpDateTime.AddMonths(1).Month);
                                    if (pay_days > nextMonthDays)
                                    {
                                        pay_days = nextMonthDays;
                                    }
                                    pay_dd = System.Convert.ToDateTime(
                                        tmpDateTime.AddMonths(1).Year.ToString() + "-" +
                                        tmpDateTime.AddMonths(1).Month.ToString() + "-" +
                                        pay_days.ToString());
                                }
                                else
                                {
                                    // Otherwise payment falls on day tmpMMEND of the current
                                    // month. In the example above, a swap on day 18 pays on day
                                    // 25.
                                    pay_dd = System.Convert.ToDateTime(
                                        tmpDateTime.Year.ToString() + "-" +
                                        tmpDateTime.Month.ToString() + "-" +
                                        tmpMMEND.ToString());
                                }
                            }
                        }
                    }
                    break;
            }

            //-------------- 对账日期计算 --------------

            tmpFlag = chk_days;
            // The check date is counted from pay_dd: 0 keeps the same day.
            switch (tmpFlag)
            {
                case 0://当日
                    chk_dd = pay_dd;
                    break;
                case 30:
                case 31:
                case 60:
                case 90:
                case 120:
                    // Month-like offsets use integer division, so 30 and 31 both add 1 month, 60
                    // adds 2 and 120 adds 4.
                    chk_dd = pay_dd.AddMonths((int)(tmpFlag / 30));
                    break;
                default:
                    // Any other value adds plain days. Example: 45 gives pay_dd plus 45 days.
                    chk_dd = pay_dd.AddDays((int)tmpFlag);
                    break;
            }
        }

        /// <summary>
        /// Day-count terms: the pay date is swap_dd plus pay_days days, and the check date is
        /// chk_days days after that. int_days is not used.
        /// </summary>
        private static void ChangePay_mth2(int pay_days, int int_days, int chk_days, DateTime swap_dd, out DateTime pay_dd, out DateTime chk_dd)
        {
            int tmpFlag = 0;
            DateTime tmpDateTime = swap_dd;

            #region 收付款日期计算
            // Example: swap on day 3 with pay_days 30 gives a pay date 30 days later, which may
            // fall in the next month.
            pay_dd = tmpDateTime.AddDays((int)pay_days);
            #endregion
            #region 对账日计算
            tmpFlag = chk_days;
            switch (tmpFlag)
            {
                case 0://当日
                    chk_dd = pay_dd;
                    break;
                default:
                    chk_dd = pay_dd.AddDays((int)tmpFlag);
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Cash: both dates are the current clock time, not swap_dd, and every day-count argument
        /// is ignored.
        /// </summary>
        private static void ChangePay_mth3(int pay_days, int int_days, int chk_days, DateTime swap_dd, out DateTime pay_dd, out DateTime chk_dd)
        {
            pay_dd = DateTime.Now;
            chk_dd = DateTime.Now;
        }

        /// <summary>
        /// Only the check date is calculated, counted from swap_dd, not from pay_dd. pay_dd stays
        /// at the current clock time.
        /// </summary>
        private static void ChangePay_mth4(int pay_days, int int_days, int chk_days, DateTime swap_dd, out DateTime pay_dd, out DateTime chk_dd)
        {
            pay_dd = DateTime.Now;
            chk_dd = DateTime.Now;
            int tmpFlag = 0;
            DateTime tmpDateTime = swap_dd;


            tmpFlag = chk_days;
            switch (tmpFlag)
            {
                case 0://当日
                    // chk_days 0 means the check date is the swap date; otherwise chk_days days
                    // are added. Example: 15 gives swap_dd plus 15 days.
                    chk_dd = tmpDateTime;
                    break;
                default:
                    chk_dd = tmpDateTime.AddDays((int)tmpFlag);
                    break;
            }
        }

        /// <summary>
        /// Both dates are the current clock time; the caller uses cls_rem as the remark.
        /// </summary>
        private static void ChangePay_mth5(int pay_days, int int_days, int chk_days, DateTime swap_dd, out DateTime pay_dd, out DateTime chk_dd)
        {
            pay_dd = DateTime.Now;
            chk_dd = DateTime.Now;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a SQL string literal. Example:
        /// "a'b" becomes "a''b". A null value is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
