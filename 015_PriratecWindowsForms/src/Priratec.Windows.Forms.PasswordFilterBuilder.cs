/*
 * Builds extra SQL WHERE conditions that narrow a list query to the rows the logged-in user may
 * see. The conditions come from that user's rows in SPC_* permission tables and from settings in
 * FX_SPC_PSWD, all read through LocalDataSqlite. AppendPermissionFilter strips brackets from the
 * table name, maps it to a permission type and calls SpcTempFilter. For each relevant SPC table,
 * SpcTempFilter asks IsSPCTEMP whether the user has rows there, reads the matching lower-level
 * setting with GetSqlStr and, when that is "T", a root code with GetSqlStrFirst. Each restriction
 * becomes an IN or EXISTS subquery keyed on the user id, and the pieces are chained with AND,
 * joined with OR where department and department-group rules or several aliases overlap, and
 * wrapped once as " AND ( 1=1 ... ) ". Per-table existence answers stay in a static dictionary
 * until ClearCache runs, while settings and root codes are read again on every build.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using SpcPswdHelper = Priratec.Common.CommonVar.SpcPswdHelper;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 特權密碼幫助類
    /// </summary>
    internal sealed class PasswordFilterBuilder
    {
        #region 特權數據權限變數定義

        // 使用 IN 條件, 否則使用 EXISTS
        private static bool isUseIN = true;

        // 特殊權限暫存
        private static Dictionary<string, bool> tempSpcPswdDic = new Dictionary<string, bool>();

        #endregion 

        /// <summary>
        /// 清除暫存
        /// </summary>
        internal static void ClearCache()
        {
            // Drops every cached IsSPCTEMP answer, including the false ones, so the next filter
            // build counts the user's rows in each SPC table again. The dictionary is static, so
            // without this call rows added to or removed from those tables would not change the
            // generated filter for the rest of the process lifetime.
            tempSpcPswdDic.Clear();
        }

        /// <summary>
        /// 特殊權限選單判斷
        /// </summary>
        /// <returns></returns>
        public static string AppendPermissionFilter(string tableName, string whereStr)
        {
            // When the special-permission check is off, no query runs and whereStr comes back
            // exactly as passed in. Otherwise the caller's whereStr must already be a condition
            // that a clause starting with " AND" can follow, because the fragment is concatenated
            // with no separator or leading condition of its own.
            if (Priratec.Global.LocalDataHelper.CheckSpcPswd)
            {
                // Collects the single fragment returned by whichever case below matches; it stays
                // empty for any table name outside the list, which is what the length test further
                // down relies on.
                StringBuilder sbSpc = new StringBuilder();
                // Parameter bag handed to SpcTempFilter. Only USR is set here, so the COMPNO and
                // INC_REP lookups in SpcTempFilter find nothing: the company stays empty and the
                // INC_REP switch keeps its default of "F".
                Hashtable tb_Temp_Table = new Hashtable();

                // The user id is stored unescaped; SpcTempFilter doubles its single quotes before
                // it is placed into any SQL literal or cache key.
                tb_Temp_Table["USR"] = Priratec.Global.LoginUserHelper.USERID;

                string tableNameStr = tableName;
                // "[CUST]" becomes "CUST" so bracket-quoted names reach the case labels. TrimStart
                // and TrimEnd remove every leading '[' and trailing ']', not just one. The
                // comparison in the switch is case-sensitive, so "cust" falls through to default
                // and gets no filter.
                tableNameStr = tableNameStr.TrimStart('[').TrimEnd(']');

                // Each case passes the bare table name as the alias, so the generated clause
                // qualifies columns as, for example, CUST.DEP or CUST.SAL. The caller's query must
                // therefore expose that table under exactly that name. Only these twelve names
                // produce a filter.
                switch (tableNameStr)
                {
                    case "CUST"://(客戶)
                        // CUST, DEPT, MY_WH and SALM split the alias on commas and build one OR
                        // group per name. With a single name and no active rules the group is just
                        // ( 1=1 ), so their result is never empty even when nothing restricts the
                        // user; the appended text then accepts every row.
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.CUST, tb_Temp_Table, "CUST").ToString());
                        break;
                    case "DEPT"://(部門設置)
                        // DEPT restricts only by the DEP column, through SPC_DEPT_DEP and the
                        // DEPT_DEP_LOW setting.
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.DEPT, tb_Temp_Table, "DEPT").ToString());
                        break;
                    case "MY_WH"://(倉庫)
                        // MY_WH combines department, department-group, warehouse and salesperson
                        // rules for the warehouse table.
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.MY_WH, tb_Temp_Table, "MY_WH").ToString());
                        break;
                    case "SALM"://(業務設置)
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.SALM, tb_Temp_Table, "SALM").ToString());
                        break;
                    case "PRDT"://(商品建檔)
                        // PRDT and the other single-alias types below may return an empty builder
                        // when the user has no rows in any of their SPC tables.
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.PRDT, tb_Temp_Table, "PRDT").ToString());
                        break;
                    case "INDX1"://(類別資料設置)
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.INDX1, tb_Temp_Table, "INDX1").ToString());
                        break;
                    case "EXPENSE"://(費用單)
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.EXPENSE, tb_Temp_Table, "EXPENSE").ToString());
                        break;
                    case "BACC"://(付款期限設置)
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.BACC, tb_Temp_Table, "BACC").ToString());
                        break;
                    case "CTYPE"://(客戶類型設置)
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.CTYPE, tb_Temp_Table, "CTYPE").ToString());
                        break;
                    case "MF_YG"://(員工設置)
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.MF_YG, tb_Temp_Table, "MF_YG").ToString());
                        break;
                    case "POSCARD"://(現金卡單)
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.POSCARD, tb_Temp_Table, "POSCARD").ToString());
                        break;
                    case "PRE_CUST"://(預計售價)
                        sbSpc.Append(SpcTempFilter(SpcPswdHelper.SpcTempType.PRE_CUST, tb_Temp_Table, "PRE_CUST").ToString());
                        break;
                    // Unlisted table names append nothing and the method returns whereStr
                    // unchanged.
                    default:
                        break;
                }
                // Empty when the default case ran or when a single-alias type such as PRE_CUST,
                // PRDT, INDX1, EXPENSE, BACC, CTYPE, MF_YG or POSCARD found no active rule for the
                // user.
                if (sbSpc.Length > 0)
                {
                    // The built text is passed through LocalDataSqlite.ReplaceIsNullWithIfNull
                    // before it is concatenated; every fragment built below is written with
                    // ISNULL(...) comparisons.
                    whereStr += LocalDataSqlite.ReplaceIsNullWithIfNull(sbSpc.ToString());
                }
            }
            // Returns either the original whereStr or it followed by a single " AND ( 1=1 ... ) "
            // group.
            return whereStr;
        }

        /// <summary>
        /// Returns a StringBuilder holding " AND ( 1=1 ... ) " for the permission type, or an empty
        /// builder when no rule applies. Every rule follows one pattern: IsSPCTEMP says whether the
        /// user has rows in that SPC table; if so, a *_LOW setting read by GetSqlStr chooses
        /// between expanding from one root code through a *_CHK table (value "T") and matching the
        /// user's own listed codes; isUseIN then picks an IN subquery or a correlated EXISTS. alias
        /// names the outer table whose columns are compared as {2} in every template.
        /// </summary>
        private static StringBuilder SpcTempFilter(SpcPswdHelper.SpcTempType spcType, Hashtable paramTable, string alias)
        {
            StringBuilder builder = new StringBuilder();
            // All switch sections share one scope, so these locals are declared once here and
            // reused by every case.
            string s_user_id = "";//登入用戶
            string s_comp_id = "";//登入公司
            bool bo_IsTrue = false;
            string tableName = "";
            string loginType = "";
            // depFilter and deproFilter start empty here, which the single-alias cases MF_YG,
            // PRDT, BACC and CTYPE rely on; the looping cases create fresh ones for every alias.
            StringBuilder depFilter = new StringBuilder();
            StringBuilder deproFilter = new StringBuilder();
            string[] aliasList;

            if (paramTable.ContainsKey("USR"))
            {
                // Single quotes are doubled, so A'B becomes A''B and the value stays inside the
                // '{1}' literals below. The escaped form is also what IsSPCTEMP uses to build its
                // cache key.
                s_user_id = EscapeSql(paramTable["USR"].ToString());
            }
            if (paramTable.ContainsKey("COMPNO"))
            {
                s_comp_id = paramTable["COMPNO"].ToString();
            }

            StringBuilder custFilters;
            int custIndex;
            StringBuilder filterPart;
            string includeLower, rootNo, objIds;
            StringBuilder deptFilters;
            int deptIndex;
            StringBuilder filters, salmFilter;
            int salmIndex;
            StringBuilder deptFilter;
            string flag;
            StringBuilder whFilters;
            int whIndex;
            StringBuilder whFilter;
            string salText, ygFlag, custFlag, salUserText;

            // Any type without a case here leaves builder empty, and the method returns an empty
            // fragment.
            switch (spcType)
            {
                //客戶
                case SpcPswdHelper.SpcTempType.CUST:
                    // Accumulates one group per alias; the groups are joined with OR, so a row
                    // passes when it satisfies every rule written for any one of the aliases.
                    custFilters = new StringBuilder();
                    // "A,B" gives two groups, " ( 1=1 ...rules for A ) OR ( 1=1 ...rules for B )
                    // ". RemoveEmptyEntries discards blanks, so "A,,B" also gives two groups.
                    aliasList = alias.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (custIndex = 0; custIndex < aliasList.Length; custIndex++)
                    {
                        // alias is reassigned so that every template below substitutes the current
                        // name for {2}.
                        alias = aliasList[custIndex];
                        // Fresh builders for each alias keep one alias's clauses out of the next
                        // alias's group.
                        filterPart = new StringBuilder();
                        depFilter = new StringBuilder();
                        deproFilter = new StringBuilder();
                        // 特殊權限  部門
                        tableName = "SPC_CUST_DEP";
                        // IsSPCTEMP answers from its cache after the first alias, but GetSqlStr
                        // and GetSqlStrFirst below query the database again on every iteration.
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            // The *_LOW setting must be exactly "T". An empty string from a
                            // missing FX_SPC_PSWD row, or any other value, selects the user's own
                            // listed departments instead of a hierarchy.
                            includeLower = GetSqlStr("CUST_DEP_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                // Only one root department is taken, because GetSqlStrFirst uses
                                // LIMIT 1. A user with rows for two departments is expanded from
                                // whichever row the query happens to return.
                                rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                                if (isUseIN)
                                {
                                    // Allowed set is every DEP_DW whose DEP_UP equals the root,
                                    // plus the root itself through UNION ALL SELECT '{3}'. For
                                    // example, root D01 with DEPT_CHK rows (D01,D011) and
                                    // (D01,D012) allows D01, D011 and D012. There is no leading
                                    // AND because this piece is combined with the group rule
                                    // below.
                                    depFilter.AppendLine(string.Format(" {2}.DEP IN ( SELECT DEP FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} ) "
                                        , tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    // EXISTS form of the same set. Both sides go through
                                    // ISNULL(...,''), so a row whose DEP is null matches only when
                                    // the set holds a null or empty code.
                                    depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) "
                                        , tableName, s_user_id, alias, rootNo));
                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    // Without lower levels, the allowed departments are just the
                                    // DEP values in the user's SPC_CUST_DEP rows. The table is
                                    // aliased by its own name through "{0} {0}", so {0}.USR refers
                                    // to it.
                                    depFilter.AppendLine(string.Format(" {2}.DEP IN ( SELECT DEP FROM {0} {0} WHERE  {0}.USR='{1}') ",
                                       tableName, s_user_id, alias));
                                }
                                else
                                {
                                    // Correlated EXISTS over the same rows, matching the outer DEP
                                    // to a listed DEP.
                                    depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                        tableName, s_user_id, alias));
                                }
                            }

                        }

                        //DEPRO
                        tableName = "SPC_CUST_DEPRO";
                        // Department-group rule: allowed DEPRO_NO values come from DEPRO_SET,
                        // whose DEP column links each group row to a department.
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            // The group rule reads CUST_DEP_LOW, the same setting as the
                            // department rule, so one setting switches hierarchy expansion for
                            // both.
                            includeLower = GetSqlStr("CUST_DEP_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                // The root is read from the DEPRO_NO column but is expanded
                                // through DEPT_CHK as a department code; the DEPRO_SET rows under
                                // the resulting departments supply the allowed DEPRO_NO values.
                                rootNo = GetSqlStrFirst(tableName, "DEPRO_NO", s_user_id);
                                if (isUseIN)
                                {
                                    // IN form: the outer DEPRO_NO must equal a DEPRO_NO that
                                    // DEPRO_SET assigns to the root or to one of its DEPT_CHK
                                    // children.
                                    deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP) "
                                        , tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    // EXISTS form of the same join, correlated on DEPRO_NO with
                                    // ISNULL on both sides.
                                    deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP " +
                                        " WHERE   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'')  ) "
                                        , tableName, s_user_id, alias, rootNo));

                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    // Without lower levels, the user's DEPRO_NO entries are
                                    // matched to DEPRO_SET.DEP, and the DEPRO_NO of those
                                    // DEPRO_SET rows are compared with the outer column.
                                    deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                            " WHERE  {0}.USR='{1}' AND   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'') ) "
                                            , tableName, s_user_id, alias));
                                }
                                else
                                {
                                    // EXISTS form of the same join, correlated on DEPRO_NO.
                                    deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                        " WHERE  {0}.USR='{1}' AND   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'') ) "
                                        , tableName, s_user_id, alias));
                                }
                            }
                        }

                        // If both rules are present, a row needs only one of them (OR). If only
                        // one is present, that one alone applies. If neither is present, nothing
                        // is added. For example, only depFilter = X gives " AND X  ", with the
                        // empty group piece adding only spaces.
                        if (!string.IsNullOrEmpty(depFilter.ToString()) && !string.IsNullOrEmpty(deproFilter.ToString()))
                        {
                            filterPart.AppendLine(string.Format(" AND ({0} OR {1}) ", depFilter, deproFilter));
                        }
                        else if (!string.IsNullOrEmpty(depFilter.ToString()) || !string.IsNullOrEmpty(deproFilter.ToString()))
                        {
                            // The two pieces are written side by side, so the one that is empty
                            // contributes nothing.
                            filterPart.AppendLine(string.Format(" AND {0} {1} ", depFilter, deproFilter));
                        }

                        //SAL  
                        tableName = "SPC_CUST_SAL";
                        // Salesperson rule: the outer SAL column is compared with SAL_NO codes,
                        // which can be expanded through SALM_CHK from one root.
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            // CUST_SAL_NO_LOW is checked independently of the department setting,
                            // so the salesperson rule can expand while departments do not, or the
                            // other way round.
                            includeLower = GetSqlStr("CUST_SAL_NO_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                rootNo = GetSqlStrFirst(tableName, "SAL_NO", s_user_id);
                                if (isUseIN)
                                {
                                    // Example: root S1 with SALM_CHK row (S1,S2) allows S1 and S2
                                    // in the outer SAL column.
                                    filterPart.AppendLine(string.Format(" AND {2}.SAL IN ( SELECT SAL_NO FROM  (SELECT SAL_DW AS SAL_NO FROM SALM_CHK WHERE SAL_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                                                        tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    // EXISTS form of the same salesperson set, compared through
                                    // ISNULL.
                                    filterPart.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM  (SELECT SAL_DW AS SAL_NO FROM SALM_CHK WHERE SAL_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.SAL_NO,'') =  ISNULL({2}.SAL,'') ) ",
                                                                        tableName, s_user_id, alias, rootNo));
                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    // Direct list: the outer SAL must be one of the SAL_NO values
                                    // in the user's SPC_CUST_SAL rows.
                                    filterPart.AppendLine(string.Format("  AND {2}.SAL IN ( SELECT SAL_NO FROM {0} {0} WHERE  {0}.USR='{1}')",
                                       tableName, s_user_id, alias));
                                }
                                else
                                {
                                    filterPart.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.SAL_NO,'') = ISNULL({2}.SAL,'') )  "
                                        , tableName, s_user_id, alias));

                                }
                            }
                        }

                        // AREA
                        tableName = "SPC_CUST_AREA";
                        // Area rule: the outer CUS_ARE column is compared with AREA_NO codes,
                        // expanded through AREA_CHK when CUST_AREA_NO_LOW is "T".
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            includeLower = GetSqlStr("CUST_AREA_NO_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                // The root area is the AREA_NO of one of the user's SPC_CUST_AREA
                                // rows.
                                rootNo = GetSqlStrFirst(tableName, "AREA_NO", s_user_id);
                                if (isUseIN)
                                {
                                    // Allowed areas are every AREA_DW directly under the root,
                                    // plus the root itself.
                                    filterPart.AppendLine(string.Format(" AND {2}.CUS_ARE IN ( SELECT AREA_NO FROM (SELECT AREA_DW AS AREA_NO FROM AREA_CHK WHERE AREA_UP = '{3}' UNION ALL SELECT '{3}') {0} ) ",
                                       tableName, s_user_id, alias, rootNo, s_comp_id));
                                }
                                else
                                {
                                    filterPart.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT AREA_DW AS AREA_NO FROM AREA_CHK WHERE AREA_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.AREA_NO,'') =  ISNULL({2}.CUS_ARE,'') ) ",
                                        tableName, s_user_id, alias, rootNo, s_comp_id));
                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    // Direct list: the outer CUS_ARE must be one of the user's
                                    // AREA_NO entries.
                                    filterPart.AppendLine(string.Format(" AND {2}.CUS_ARE IN ( SELECT AREA_NO FROM {0} {0} WHERE  {0}.USR='{1}')  ",
                                       tableName, s_user_id, alias));
                                }
                                else
                                {
                                    filterPart.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND   ISNULL({0}.AREA_NO,'') =  ISNULL({2}.CUS_ARE,'') )  ",
                                        tableName, s_user_id, alias));

                                }
                            }
                        }

                        // 特殊權限  客戶
                        tableName = "SPC_CUST_CUST";
                        // Customer rule: the outer CUS_NO is checked against listed customers, or
                        // against the root customer and its CUST_CHK children.
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            includeLower = GetSqlStr("CUST_CUS_NO_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                // The root customer is the CUS_NO of one of the user's
                                // SPC_CUST_CUST rows.
                                rootNo = GetSqlStrFirst(tableName, "CUS_NO", s_user_id);
                                if (isUseIN)
                                {
                                    // Allowed customers are every CUST_DW directly under the root,
                                    // plus the root itself.
                                    filterPart.AppendLine(string.Format(" AND {2}.CUS_NO IN ( SELECT CUS_NO FROM  (SELECT CUST_DW AS CUS_NO FROM CUST_CHK WHERE CUST_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    filterPart.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM  (SELECT CUST_DW AS CUS_NO FROM CUST_CHK WHERE CUST_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.CUS_NO,'') =  ISNULL({2}.CUS_NO,'') ) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    // Direct list: the outer CUS_NO must appear in the user's
                                    // SPC_CUST_CUST rows.
                                    filterPart.AppendLine(string.Format("  AND {2}.CUS_NO IN ( SELECT CUS_NO FROM {0} {0} WHERE  {0}.USR='{1}')  ",
                                       tableName, s_user_id, alias));
                                }
                                else
                                {
                                    filterPart.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND   ISNULL({0}.CUS_NO,'') =  ISNULL({2}.CUS_NO,'') )  ", tableName, s_user_id, alias));

                                }
                            }
                        }

                        // 特殊權限  服務
                        tableName = "SPC_CUST_SRV";
                        // Service rule has no hierarchy branch: the outer SRV_NO must be one
                        // listed for the user.
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            includeLower = GetSqlStr("CUST_USR_NO_LOW", s_user_id);
                            if (isUseIN)
                            {
                                filterPart.AppendLine(string.Format("  AND {2}.SRV_NO IN ( SELECT SRV_NO FROM {0} {0} WHERE  {0}.USR='{1}')",
                                     tableName, s_user_id, alias));
                            }
                            else
                            {
                                filterPart.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND   ISNULL({0}.SRV_NO,'') =  ISNULL({2}.SRV_NO,''))  ",
                                    tableName, s_user_id, alias));
                            }
                        }

                        //對象選項2
                        objIds = GetSqlStr("CUST_OBJ_ID2", s_user_id);
                        // CUST_OBJ_ID2 holds a ";"-separated list of OBJ_ID codes. An empty
                        // setting adds no object rule and also skips the ISCOOP check below, since
                        // that check sits inside this block.
                        if (!string.IsNullOrEmpty(objIds))
                        {
                            // "0" means no object was chosen, so " AND 1<>1 " makes this alias
                            // group match no rows at all.
                            if (objIds == "0") // 未選時就顯示1<>1的條件式
                            {
                                filterPart.AppendLine(" AND 1<>1 ");
                            }
                            else
                            {
                                // Detects a trailing ";". For "A;B;", LastIndexOf gives 3 and 3+1
                                // equals the length 4, so the text is cut to "A;B". For "A;B", the
                                // test compares 2 with 3 and nothing is cut.
                                if (objIds.LastIndexOf(";") + 1 == objIds.Length)//包含最後一個是; 則最後一個;拿掉
                                {
                                    objIds = objIds.Substring(0, objIds.LastIndexOf(";"));
                                }
                                // Each ";" becomes "','", so "A;B" yields OBJ_ID IN ('A','B'), and
                                // a single "A" yields IN ('A').
                                filterPart.AppendLine(string.Format(" AND {0}.OBJ_ID IN ('{1}') ", alias, objIds.Replace(";", "','")));
                            }
                            flag = "F";
                            // INC_REP from the parameter table can bypass the ISCOOP check.
                            // AppendPermissionFilter never sets it, so on that path flag stays "F"
                            // and the CUST_ISCOOP setting decides.
                            if (paramTable.ContainsKey("INC_REP"))
                            {
                                flag = paramTable["INC_REP"].ToString();
                            }
                            if (flag == "F")
                            {
                                flag = GetSqlStr("CUST_ISCOOP", s_user_id);
                                // When CUST_ISCOOP is "T", rows whose ISCOOP is anything other
                                // than "F" are dropped; a null ISCOOP counts as "F" and is kept.
                                if (flag == "T")
                                {
                                    filterPart.AppendLine(string.Format(" AND ISNULL({0}.ISCOOP,'F')='F' ", alias));
                                }
                            }

                        }
                        // The first alias group is written bare and each later one gets a leading
                        // OR. The 1=1 lets every rule start with AND, and an alias with no rules
                        // yields ( 1=1 ), which passes every row.
                        if (custIndex > 0)
                        {
                            custFilters.AppendLine(string.Format(" OR ( 1=1 {0}) ", filterPart));
                        }
                        else
                        {
                            custFilters.AppendLine(string.Format(" ( 1=1 {0}) ", filterPart));
                        }
                    }
                    // The OR groups are wrapped in one " AND ( ... ) " so the OR stays inside
                    // parentheses when the fragment is joined to other conditions. builder is
                    // replaced rather than appended to.
                    filterPart = custFilters;
                    builder = new StringBuilder();
                    builder.AppendLine(string.Format(" AND (  {0} )  ", filterPart));
                    break;
                //預計售價
                case SpcPswdHelper.SpcTempType.PRE_CUST:
                    //部門
                    tableName = "SPC_PRE_CUST_DEP";
                    // PRE_CUST uses one alias and appends each rule straight to builder with its
                    // own AND, so every active rule must hold; there is no department-or-other OR
                    // in this case.
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        // PRE_CUST_DEP_LOW "T" expands the department from one root through
                        // DEPT_CHK; any other value matches the listed DEP values.
                        includeLower = GetSqlStr("PRE_CUST_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                            if (isUseIN)
                            {
                                // Allowed set is the root department plus every DEP_DW directly
                                // under it.
                                builder.AppendLine(string.Format(" AND {2}.DEP IN ( SELECT DEP FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                // Direct list of the user's DEP values from SPC_PRE_CUST_DEP.
                                builder.AppendLine(string.Format(" AND {2}.DEP IN ( SELECT DEP FROM {0} {0} WHERE  {0}.USR='{1}') ",
                                    tableName, s_user_id, alias));
                            }
                            else
                            {
                                builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                    tableName, s_user_id, alias));
                            }
                        }
                    }

                    //SAL
                    tableName = "SPC_PRE_CUST_SAL";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        includeLower = GetSqlStr("PRE_CUST_SAL_NO_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            // The root salesperson is read from the SAL column of SPC_PRE_CUST_SAL
                            // and expanded through SALM_CHK.
                            rootNo = GetSqlStrFirst(tableName, "SAL", s_user_id);
                            if (isUseIN)
                            {
                                builder.AppendLine(string.Format(" AND {2}.SAL IN ( SELECT SAL_NO FROM (SELECT SAL_DW AS SAL_NO FROM SALM_CHK WHERE SAL_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT SAL_DW AS SAL_NO FROM SALM_CHK WHERE SAL_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.SAL_NO,'') =  ISNULL({2}.SAL,'') ) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                // Direct list: the outer SAL must be one of the SAL values in the
                                // user's rows.
                                builder.AppendLine(string.Format("  AND {2}.SAL IN ( SELECT SAL FROM {0} {0} WHERE  {0}.USR='{1}')  "
                                    , tableName, s_user_id, alias));
                            }
                            else
                            {
                                builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.SAL,'') = ISNULL({2}.SAL,'') )  "
                                    , tableName, s_user_id, alias));
                            }
                        }
                    }

                    //AREA
                    tableName = "SPC_PRE_CUST_ARE";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        includeLower = GetSqlStr("PRE_CUST_AREA_NO_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            // The root area is read from the CUS_ARE column of SPC_PRE_CUST_ARE.
                            rootNo = GetSqlStrFirst(tableName, "CUS_ARE", s_user_id);
                            if (isUseIN)
                            {
                                builder.AppendLine(string.Format(" AND {2}.CUS_ARE IN ( SELECT AREA_NO FROM (SELECT AREA_DW AS AREA_NO FROM AREA_CHK WHERE AREA_UP = '{3}' UNION ALL SELECT '{3}') {0} ) ",
                                    tableName, s_user_id, alias, rootNo, s_comp_id));
                            }
                            else
                            {
                                builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT AREA_DW AS AREA_NO FROM AREA_CHK WHERE AREA_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.AREA_NO,'') =  ISNULL({2}.CUS_ARE,'') ) ",
                                    tableName, s_user_id, alias, rootNo, s_comp_id));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                // Direct list: the outer CUS_ARE must be one of the user's CUS_ARE
                                // entries.
                                builder.AppendLine(string.Format("  AND {2}.CUS_ARE IN ( SELECT CUS_ARE FROM {0} {0} WHERE  {0}.USR='{1}')  "
                                    , tableName, s_user_id, alias));
                            }
                            else
                            {
                                builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.CUS_ARE,'') = ISNULL({2}.CUS_ARE,'') )  "
                                    , tableName, s_user_id, alias));
                            }
                        }
                    }

                    //客戶
                    tableName = "SPC_PRE_CUST_CUST";
                    // Customer rule has no hierarchy option here; only listed CUS_NO values pass.
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        if (isUseIN)
                        {
                            builder.AppendLine(string.Format("  AND {2}.CUS_NO IN ( SELECT CUS_NO FROM {0} {0} WHERE  {0}.USR='{1}' )  "
                                 , tableName, s_user_id, alias));
                        }
                        else
                        {
                            builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.CUS_NO,'') = ISNULL({2}.CUS_NO,'') )  "
                              , tableName, s_user_id, alias));
                        }
                    }

                    //服務
                    tableName = "SPC_PRE_CUST_SRV";
                    // Service rule matches SRV_NO directly, without hierarchy expansion.
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        includeLower = GetSqlStr("PRE_CUST_USR_LOW", s_user_id);
                        if (isUseIN)
                        {
                            builder.AppendLine(string.Format("  AND {2}.SRV_NO IN ( SELECT SRV_NO FROM {0} {0} WHERE  {0}.USR='{1}')  "
                                , tableName, s_user_id, alias));
                        }
                        else
                        {
                            builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.SRV_NO,'') = ISNULL({2}.SRV_NO,'') )  "
                               , tableName, s_user_id, alias));
                        }
                    }

                    //人員
                    tableName = "SPC_PRE_CUST_USR";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        // PRE_CUST_USR_LOW "T" expands from one USR_NO root through PSWD_CHK;
                        // otherwise the outer USR must be one of the user's USR_NO entries.
                        includeLower = GetSqlStr("PRE_CUST_USR_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "USR_NO", s_user_id);
                            if (isUseIN)
                            {
                                // Allowed users are every USR_DW directly under the root user,
                                // plus the root itself.
                                builder.AppendLine(string.Format(" AND {2}.USR IN ( SELECT USR FROM (SELECT USR_DW AS USR FROM PSWD_CHK WHERE USR_UP = '{3}' UNION ALL SELECT '{3}') {0} ) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT USR_DW AS USR FROM PSWD_CHK WHERE USR_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.USR,'') =  ISNULL({2}.USR,'') ) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                // Direct list: the outer USR is compared with the USR_NO column of
                                // the user's rows.
                                builder.AppendLine(string.Format("  AND {2}.USR IN ( SELECT USR_NO FROM {0} {0} WHERE  {0}.USR='{1}')  "
                                    , tableName, s_user_id, alias));
                            }
                            else
                            {
                                builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.USR_NO,'') = ISNULL({2}.USR,'') )  "
                                   , tableName, s_user_id, alias));
                            }
                        }
                    }
                    break;
                //部門設置
                case SpcPswdHelper.SpcTempType.DEPT:
                    // DEPT follows the multi-alias pattern with a single department rule for each
                    // alias.
                    deptFilters = new StringBuilder();
                    aliasList = alias.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (deptIndex = 0; deptIndex < aliasList.Length; deptIndex++)
                    {
                        // The current alias fills {2} in the templates for this group.
                        alias = aliasList[deptIndex];
                        deptFilter = new StringBuilder();

                        tableName = "SPC_DEPT_DEP";
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            // DEPT_DEP_LOW "T" expands from one root department through DEPT_CHK;
                            // any other value uses the listed DEP values.
                            includeLower = GetSqlStr("DEPT_DEP_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                                if (isUseIN)
                                {
                                    // Same set as elsewhere: the root plus every DEP_DW whose
                                    // DEP_UP is the root. This piece carries its own AND because
                                    // no group rule is combined with it.
                                    deptFilter.AppendLine(string.Format(" AND {2}.DEP IN (SELECT DEP FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    deptFilter.AppendLine(string.Format(" AND EXISTS (SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    // Direct list of DEP values from the user's SPC_DEPT_DEP rows.
                                    deptFilter.AppendLine(string.Format(" AND {2}.DEP IN ( SELECT DEP FROM {0} {0} WHERE  {0}.USR='{1}') ",
                                      tableName, s_user_id, alias));
                                }
                                else
                                {
                                    deptFilter.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                        tableName, s_user_id, alias));
                                }
                            }

                        }
                        // The first group is written bare and later groups are prefixed with OR,
                        // as in the customer case.
                        if (deptIndex > 0)
                        {
                            deptFilters.AppendLine(string.Format(" OR ( 1=1 {0}) ", deptFilter));
                        }
                        else
                        {
                            deptFilters.AppendLine(string.Format(" ( 1=1 {0}) ", deptFilter));
                        }
                    }
                    deptFilter = deptFilters;
                    builder = new StringBuilder();
                    // One outer " AND ( ... ) " keeps the OR groups together; the final wrap at
                    // the end of the method adds another layer.
                    builder.AppendLine(string.Format(" AND ( {0} )  ", deptFilter));

                    break;
                //倉庫
                case SpcPswdHelper.SpcTempType.MY_WH:
                    // For each alias, warehouse filtering builds a department/department-group
                    // pair combined as in the customer case, then ANDs on the warehouse and
                    // salesperson rules.
                    whFilters = new StringBuilder();
                    aliasList = alias.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (whIndex = 0; whIndex < aliasList.Length; whIndex++)
                    {
                        alias = aliasList[whIndex];
                        whFilter = new StringBuilder();
                        depFilter = new StringBuilder();
                        deproFilter = new StringBuilder();

                        // 特殊權限  部門
                        tableName = "SPC_MY_WH_DEP";
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            // MY_WH_DEP_LOW controls expansion of both this department rule and
                            // the group rule below.
                            includeLower = GetSqlStr("MY_WH_DEP_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                                if (isUseIN)
                                {
                                    // IN form: the outer DEP must be the root department or one of
                                    // its DEPT_CHK children.
                                    depFilter.AppendLine(string.Format(" {2}.DEP IN ( SELECT DEP FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    // Direct list of the user's DEP values in SPC_MY_WH_DEP.
                                    depFilter.AppendLine(string.Format(" {2}.DEP IN ( SELECT DEP FROM {0} {0} WHERE  {0}.USR='{1}') ",
                                     tableName, s_user_id, alias));
                                }
                                else
                                {
                                    depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                        tableName, s_user_id, alias));
                                }
                            }

                        }

                        //DEPRO
                        tableName = "SPC_MY_WH_DEPRO";
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            includeLower = GetSqlStr("MY_WH_DEP_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                rootNo = GetSqlStrFirst(tableName, "DEPRO_NO", s_user_id);
                                if (isUseIN)
                                {
                                    // The group's DEPRO_NO values come from DEPRO_SET rows under
                                    // the root department and its children.
                                    deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP) "
                                        , tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP " +
                                        " WHERE   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'') ) "
                                        , tableName, s_user_id, alias, rootNo));

                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    // Without lower levels, the user's DEPRO_NO entries are
                                    // matched to DEPRO_SET.DEP, and those rows' DEPRO_NO values
                                    // are allowed.
                                    deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                            " WHERE  {0}.USR='{1}') "
                                            , tableName, s_user_id, alias));
                                }
                                else
                                {
                                    deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                        " WHERE  {0}.USR='{1}' AND   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'')  ) "
                                        , tableName, s_user_id, alias));
                                }
                            }
                        }

                        // Same OR-if-both, alone-if-one combination of the department and group
                        // rules, applied to this alias's warehouse group.
                        if (!string.IsNullOrEmpty(depFilter.ToString()) && !string.IsNullOrEmpty(deproFilter.ToString()))
                        {
                            whFilter.AppendLine(string.Format(" AND ({0} OR {1}) ", depFilter, deproFilter));
                        }
                        else if (!string.IsNullOrEmpty(depFilter.ToString()) || !string.IsNullOrEmpty(deproFilter.ToString()))
                        {
                            whFilter.AppendLine(string.Format(" AND {0} {1} ", depFilter, deproFilter));
                        }

                        // 特殊權限  倉庫
                        tableName = "SPC_MY_WH_WH";
                        // Warehouse rule: with MY_WH_WH_LOW "T", the allowed set is the root WH
                        // plus every WH_DW under it in MY_W_CHK.
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            includeLower = GetSqlStr("MY_WH_WH_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                rootNo = GetSqlStrFirst(tableName, "WH", s_user_id);
                                if (isUseIN)
                                {
                                    // Example: root W1 with MY_W_CHK row (W1,W2) allows W1 and W2
                                    // in the outer WH column.
                                    whFilter.AppendLine(string.Format(" AND {2}.WH IN ( SELECT WH FROM (SELECT WH_DW AS WH FROM MY_W_CHK WHERE WH_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    whFilter.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT WH_DW AS WH FROM MY_W_CHK WHERE WH_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.WH,'') =  ISNULL({2}.WH,'') ) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    whFilter.AppendLine(string.Format("  AND {2}.WH IN ( SELECT WH FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.WH,'') = ISNULL({2}.WH,'') )  "
                                        , tableName, s_user_id, alias));
                                }
                                else
                                {
                                    // EXISTS form: the user's SPC_MY_WH_WH rows must include the
                                    // outer WH.
                                    whFilter.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.WH,'') = ISNULL({2}.WH,'') )  "
                                        , tableName, s_user_id, alias));
                                }
                            }
                        }

                        // 特殊權限  業務
                        tableName = "SPC_MY_WH_SAL";
                        // Salesperson rule for warehouses: a warehouse passes when some MY_WH row
                        // with the same WH belongs to a customer, joined on CUS_NO, whose SAL is
                        // in the allowed salesperson set.
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            includeLower = GetSqlStr("MY_WH_SAL_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                rootNo = GetSqlStrFirst(tableName, "SAL", s_user_id);
                                // The text is built as a composite format template, not yet
                                // formatted: {0} is the SPC table name used as a join prefix, {2}
                                // the outer alias and {3} the root salesperson.
                                filterPart = new StringBuilder();
                                filterPart.AppendLine(" AND EXISTS ( SELECT 1 FROM MY_WH {0}_MY_WH ");
                                filterPart.AppendLine(" INNER JOIN CUST {0}_CUST ON  {0}_MY_WH.CUS_NO = {0}_CUST.CUS_NO");
                                filterPart.AppendLine(" INNER JOIN   (SELECT SAL_DW AS SAL_NO FROM SALM_CHK WHERE SAL_UP = '{3}' UNION ALL SELECT '{3}') {0} ON {0}.SAL_NO = {0}_CUST.SAL");
                                filterPart.Append(" WHERE " +
                                       " ISNULL({0}_MY_WH.WH,'') = ISNULL({2}.WH,'') ) ");
                                salText = filterPart.ToString();
                                // With isUseIN, the EXISTS template is discarded and an IN
                                // template over the same joins replaces it; whichever one is kept
                                // is formatted once afterwards.
                                if (isUseIN)
                                {
                                    filterPart = new StringBuilder();
                                    filterPart.AppendLine(" AND {2}.WH IN ( SELECT {0}_MY_WH.WH FROM MY_WH {0}_MY_WH ");
                                    filterPart.AppendLine(" INNER JOIN CUST {0}_CUST ON  {0}_MY_WH.CUS_NO = {0}_CUST.CUS_NO");
                                    filterPart.AppendLine(" INNER JOIN   (SELECT SAL_DW AS SAL_NO FROM SALM_CHK WHERE SAL_UP = '{3}' UNION ALL SELECT '{3}') {0} ON {0}.SAL_NO = {0}_CUST.SAL");
                                    filterPart.Append(") ");
                                    salText = filterPart.ToString();
                                }
                                // string.Format fills the placeholders here, so any literal brace
                                // added to these templates would need to be doubled.
                                whFilter.AppendLine(string.Format(salText, tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                // Without lower levels, the SPC_MY_WH_SAL rows themselves are
                                // joined on SAL. The WHERE names SPC_MY_WH_SAL literally, which
                                // lines up with the {0} alias because tableName holds that same
                                // name.
                                filterPart = new StringBuilder();
                                filterPart.AppendLine(" AND EXISTS ( SELECT 1 FROM MY_WH {0}_MY_WH ");
                                filterPart.AppendLine(" INNER JOIN CUST {0}_CUST ON  {0}_MY_WH.CUS_NO = {0}_CUST.CUS_NO");
                                filterPart.AppendLine(" INNER JOIN {0} {0} ON {0}.SAL = {0}_CUST.SAL");
                                filterPart.Append(" WHERE SPC_MY_WH_SAL.USR='{1}' AND  ISNULL({0}_MY_WH.WH,'') = ISNULL({2}.WH,'') ) ");
                                salUserText = filterPart.ToString();
                                if (isUseIN)
                                {
                                    filterPart = new StringBuilder();
                                    filterPart.AppendLine(" AND {2}.WH IN ( SELECT {0}_MY_WH.WH FROM MY_WH {0}_MY_WH ");
                                    filterPart.AppendLine(" INNER JOIN CUST {0}_CUST ON  {0}_MY_WH.CUS_NO = {0}_CUST.CUS_NO");
                                    filterPart.AppendLine(" INNER JOIN {0} {0} ON {0}.SAL = {0}_CUST.SAL");
                                    filterPart.Append(" WHERE SPC_MY_WH_SAL.USR='{1}') ");
                                    salUserText = filterPart.ToString();
                                }
                                // The placeholders {0}, {1} and {2} are filled from tableName, the
                                // escaped user id and the current alias.
                                whFilter.AppendLine(string.Format(salUserText, tableName, s_user_id, alias));
                            }
                        }

                        // Each warehouse alias group is added as bare or OR-prefixed, as in the
                        // customer case.
                        if (whIndex > 0)
                        {
                            whFilters.AppendLine(string.Format(" OR ( 1=1 {0}) ", whFilter));
                        }
                        else
                        {
                            whFilters.AppendLine(string.Format(" ( 1=1 {0}) ", whFilter));
                        }
                    }
                    whFilter = whFilters;
                    builder = new StringBuilder();
                    // All warehouse groups are wrapped in one " AND ( ... ) ".
                    builder.AppendLine(string.Format(" AND ( {0} )  ", whFilter));


                    break;

                //業務設置
                case SpcPswdHelper.SpcTempType.SALM:
                    // For each alias, the salesperson-master filter builds a
                    // department/department-group pair, then ANDs on the SAL_NO rule and the
                    // customer-service CG_NO rule.
                    filters = new StringBuilder();
                    aliasList = alias.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (salmIndex = 0; salmIndex < aliasList.Length; salmIndex++)
                    {
                        alias = aliasList[salmIndex];
                        salmFilter = new StringBuilder();
                        depFilter = new StringBuilder();
                        deproFilter = new StringBuilder();

                        // 特殊權限  部門
                        tableName = "SPC_SALM_DEP";
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            // SALM_DEP_LOW is shared with the group rule below, as in the other
                            // department/group pairs.
                            includeLower = GetSqlStr("SALM_DEP_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                                if (isUseIN)
                                {
                                    // IN form: the outer DEP must be the root department or one of
                                    // its direct DEPT_CHK children.
                                    depFilter.AppendLine(string.Format(" {2}.DEP IN ( SELECT DEP FROM  (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM  (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    depFilter.AppendLine(string.Format(" {2}.DEP IN ( SELECT DEP FROM {0} {0} WHERE  {0}.USR='{1}') ",
                                       tableName, s_user_id, alias));
                                }
                                else
                                {
                                    depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                        tableName, s_user_id, alias));
                                }
                            }

                        }

                        //DEPRO
                        tableName = "SPC_SALM_DEPRO";
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            includeLower = GetSqlStr("SALM_DEP_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                rootNo = GetSqlStrFirst(tableName, "DEPRO_NO", s_user_id);
                                if (isUseIN)
                                {
                                    // Allowed DEPRO_NO values come from DEPRO_SET rows linked to
                                    // the expanded department set.
                                    deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP ) "
                                        , tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP " +
                                        " WHERE   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'')  ) "
                                        , tableName, s_user_id, alias, rootNo));

                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                            " WHERE  {0}.USR='{1}') "
                                            , tableName, s_user_id, alias));
                                }
                                else
                                {
                                    deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                        " WHERE  {0}.USR='{1}' AND   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'') ) "
                                        , tableName, s_user_id, alias));
                                }
                            }
                        }

                        // Same OR-if-both, alone-if-one combination as in the customer case.
                        if (!string.IsNullOrEmpty(depFilter.ToString()) && !string.IsNullOrEmpty(deproFilter.ToString()))
                        {
                            salmFilter.AppendLine(string.Format(" AND ({0} OR {1}) ", depFilter, deproFilter));
                        }
                        else if (!string.IsNullOrEmpty(depFilter.ToString()) || !string.IsNullOrEmpty(deproFilter.ToString()))
                        {
                            salmFilter.AppendLine(string.Format(" AND {0} {1} ", depFilter, deproFilter));
                        }

                        tableName = "SPC_SALM_SAL";
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            // Here the outer column is SAL_NO, and the root is read from the SAL
                            // column of SPC_SALM_SAL.
                            includeLower = GetSqlStr("SALM_SAL_NO_LOW", s_user_id);
                            if (includeLower == "T")
                            {
                                rootNo = GetSqlStrFirst(tableName, "SAL", s_user_id);
                                if (isUseIN)
                                {
                                    // Allowed set is the root salesperson plus every SAL_DW
                                    // directly under it in SALM_CHK.
                                    salmFilter.AppendLine(string.Format(" AND {2}.SAL_NO IN ( SELECT SAL_NO FROM (SELECT SAL_DW AS SAL_NO FROM SALM_CHK WHERE SAL_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                                else
                                {
                                    salmFilter.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT SAL_DW AS SAL_NO FROM SALM_CHK WHERE SAL_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.SAL_NO,'') =  ISNULL({2}.SAL_NO,'') ) ",
                                        tableName, s_user_id, alias, rootNo));
                                }
                            }
                            else
                            {
                                if (isUseIN)
                                {
                                    // Direct list: the outer SAL_NO must be one of the SAL values
                                    // in the user's rows.
                                    salmFilter.AppendLine(string.Format("  AND {2}.SAL_NO IN ( SELECT SAL FROM {0} {0} WHERE  {0}.USR='{1}')  ",
                                       tableName, s_user_id, alias));
                                }
                                else
                                {
                                    salmFilter.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.SAL,'') = ISNULL({2}.SAL_NO,'') )  ",
                                        tableName, s_user_id, alias));

                                }
                            }
                        }

                        // 特殊權限  客服
                        tableName = "SPC_SALM_CG";
                        // Customer-service rule: the outer CG_NO must be one listed for the user;
                        // there is no hierarchy option.
                        bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                        if (bo_IsTrue)
                        {
                            if (isUseIN)
                            {
                                salmFilter.AppendLine(string.Format("  AND {2}.CG_NO IN ( SELECT CG_NO FROM {0} {0} WHERE  {0}.USR='{1}' )  "
                                    , tableName, s_user_id, alias));
                            }
                            else
                            {
                                salmFilter.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.CG_NO,'') = ISNULL({2}.CG_NO,'') )  "
                                    , tableName, s_user_id, alias));
                            }
                        }
                        // Groups are joined with OR, and the whole set is wrapped in " AND ( ... )
                        // " after the loop.
                        if (salmIndex > 0)
                        {
                            filters.AppendLine(string.Format(" OR ( 1=1 {0}) ", salmFilter));
                        }
                        else
                        {
                            filters.AppendLine(string.Format(" ( 1=1 {0}) ", salmFilter));
                        }
                    }
                    salmFilter = filters;
                    builder = new StringBuilder();
                    builder.AppendLine(string.Format(" AND ( {0} )  ", salmFilter));

                    break;

                //員工設置
                case SpcPswdHelper.SpcTempType.MF_YG:
                    // Employee filter with a single alias: the department/group pair is combined
                    // into builder, then the employee and CG_NO rules are ANDed on.
                    tableName = "SPC_MY_YG_DEP";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        // YG_DEP_LOW controls expansion for both the department rule and the group
                        // rule.
                        includeLower = GetSqlStr("YG_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                            if (isUseIN)
                            {
                                // IN form: the outer DEP must be the root department or one of its
                                // DEPT_CHK children.
                                depFilter.AppendLine(string.Format(" {2}.DEP IN ( SELECT DEP FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                depFilter.AppendLine(string.Format(" {2}.DEP IN ( SELECT DEP FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                     tableName, s_user_id, alias));
                            }
                            else
                            {
                                depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                    tableName, s_user_id, alias));
                            }
                        }

                    }

                    //DEPRO
                    tableName = "SPC_MY_YG_DEPRO";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        includeLower = GetSqlStr("YG_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEPRO_NO", s_user_id);
                            if (isUseIN)
                            {
                                // Allowed DEPRO_NO values come from DEPRO_SET rows under the
                                // expanded department set.
                                deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP) "
                                    , tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP " +
                                    " WHERE   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'')  ) "
                                    , tableName, s_user_id, alias, rootNo));

                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                        " WHERE  {0}.USR='{1}' ) "
                                        , tableName, s_user_id, alias));
                            }
                            else
                            {
                                deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                        " WHERE  {0}.USR='{1}' AND   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'') ) "
                                        , tableName, s_user_id, alias));
                            }
                        }
                    }

                    // Department and group rules are joined with OR when both exist, used alone
                    // when only one does, and skipped when neither does.
                    if (!string.IsNullOrEmpty(depFilter.ToString()) && !string.IsNullOrEmpty(deproFilter.ToString()))
                    {
                        builder.AppendLine(string.Format(" AND ({0} OR {1}) ", depFilter, deproFilter));
                    }
                    else if (!string.IsNullOrEmpty(depFilter.ToString()) || !string.IsNullOrEmpty(deproFilter.ToString()))
                    {
                        builder.AppendLine(string.Format(" AND {0} {1} ", depFilter, deproFilter));
                    }

                    // 特殊權限  員工
                    tableName = "SPC_MY_YG_YG";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        // YG_YG_NO_LOW "T" switches to a recursive walk of MF_YG instead of a
                        // *_CHK lookup table.
                        includeLower = GetSqlStr("YG_YG_NO_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            // The root employee is the YG_NO of one of the user's SPC_MY_YG_YG
                            // rows.
                            rootNo = GetSqlStrFirst(tableName, "YG_NO", s_user_id);
                            if (isUseIN)
                            {
                                // The recursive CTE starts from the root YG_NO and repeatedly adds
                                // every MF_YG employee whose UP is already in the set, to any
                                // depth. UNION, not UNION ALL, drops repeated codes, so a loop in
                                // the UP links ends the recursion. Example: root E1, E2.UP=E1,
                                // E3.UP=E2 gives E1, E2 and E3.
                                builder.AppendLine(string.Format(" AND {2}.YG_NO IN ( WITH RECURSIVE {0}(YG_NO) AS (SELECT '{3}' UNION SELECT {0}_MF_YG.YG_NO FROM MF_YG {0}_MF_YG INNER JOIN {0} ON {0}_MF_YG.UP = {0}.YG_NO) SELECT YG_NO FROM {0}) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                // EXISTS form over the same recursive set, correlated on YG_NO
                                // through ISNULL.
                                builder.AppendLine(string.Format(" AND EXISTS ( WITH RECURSIVE {0}(YG_NO) AS (SELECT '{3}' UNION SELECT {0}_MF_YG.YG_NO FROM MF_YG {0}_MF_YG INNER JOIN {0} ON {0}_MF_YG.UP = {0}.YG_NO) SELECT 1 FROM {0} WHERE  ISNULL({0}.YG_NO,'') =  ISNULL({2}.YG_NO,'') ) ",
                                    tableName, s_user_id, alias, rootNo));

                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                // Direct list: the outer YG_NO must be one of the user's YG_NO
                                // entries.
                                builder.AppendLine(string.Format("  AND {2}.YG_NO IN ( SELECT YG_NO FROM {0} {0} WHERE  {0}.USR='{1}')  "
                                    , tableName, s_user_id, alias));
                            }
                            else
                            {
                                builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.YG_NO,'') = ISNULL({2}.YG_NO,'') )  "
                                    , tableName, s_user_id, alias));
                            }
                        }
                    }

                    // 特殊權限  客服
                    tableName = "SPC_MY_YG_CG";
                    // Customer-service rule for employees: only listed CG_NO values pass.
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        if (isUseIN)
                        {
                            builder.AppendLine(string.Format("  AND {2}.CG_NO IN ( SELECT CG_NO FROM {0} {0} WHERE  {0}.USR='{1}')  "
                                , tableName, s_user_id, alias));
                        }
                        else
                        {
                            builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.CG_NO,'') = ISNULL({2}.CG_NO,'') )  "
                                   , tableName, s_user_id, alias));
                        }
                    }
                    break;

                //使用者
                case SpcPswdHelper.SpcTempType.DB_PSWD:
                    // User-account filter: department and user rules, followed by a login-type
                    // rule built from PSWD_LOGIN_TYPE.
                    tableName = "SPC_DB_PSWD_DEP";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        // PSWD_DEP_LOW "T" expands from one root department through DEPT_CHK.
                        includeLower = GetSqlStr("PSWD_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                            if (isUseIN)
                            {
                                builder.AppendLine(string.Format(" AND {2}.DEP IN ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                    tableName, s_user_id, alias, rootNo));
                            }

                        }
                        else
                        {
                            if (isUseIN)
                            {
                                // Direct list of the user's DEP values in SPC_DB_PSWD_DEP.
                                builder.AppendLine(string.Format(" AND {2}.DEP IN ( SELECT DEP FROM {0} {0} WHERE  {0}.USR='{1}') ",
                                   tableName, s_user_id, alias));
                            }
                            else
                            {
                                builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                    tableName, s_user_id, alias));
                            }
                        }
                    }
                    //人員
                    tableName = "SPC_DB_PSWD_USR";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        // PSWD_USR_LOW "T" expands from one USR_NO root through PSWD_CHK.
                        includeLower = GetSqlStr("PSWD_USR_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "USR_NO", s_user_id);
                            if (isUseIN)
                            {
                                // Allowed users are the root plus every USR_DW directly under it.
                                builder.AppendLine(string.Format(" AND {2}.USR IN ( SELECT USR FROM (SELECT USR_DW AS USR FROM PSWD_CHK WHERE USR_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                    tableName, s_user_id, alias, rootNo, s_comp_id));
                            }
                            else
                            {
                                builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT USR_DW AS USR FROM PSWD_CHK WHERE USR_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.USR,'') =  ISNULL({2}.USR,'') ) ",
                                    tableName, s_user_id, alias, rootNo, s_comp_id));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                builder.AppendLine(string.Format("  AND {2}.USR IN ( SELECT USR FROM {0} {0} WHERE  {0}.USR='{1}')  "
                                    , tableName, s_user_id, alias));
                            }
                            else
                            {
                                // EXISTS form: the outer USR must equal a USR_NO listed in the
                                // user's rows.
                                builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.USR_NO,'') = ISNULL({2}.USR,'') )  "
                                     , tableName, s_user_id, alias));
                            }
                        }
                    }


                    // PSWD_LOGIN_TYPE is read as a four-character T/F string; an empty setting
                    // adds no login-type rule.
                    loginType = GetSqlStr("PSWD_LOGIN_TYPE", s_user_id);
                    if (!string.IsNullOrEmpty(loginType))
                    {
                        // "FFFF" hides every row with 1<>1.
                        if (loginType == "FFFF")
                        {
                            builder.AppendLine(" AND 1<>1 ");
                        }
                        else
                        {
                            // Any length other than 4 is replaced with "TTTF", so the four
                            // Substring calls below cannot run past the end; for example, "TT"
                            // becomes "TTTF".
                            if (loginType.Length != 4)
                            {
                                loginType = "TTTF";
                            }
                            // Characters one to four are taken as the group, salesperson, employee
                            // and customer flags.
                            flag = loginType.Substring(0, 1);
                            salText = loginType.Substring(1, 1);
                            ygFlag = loginType.Substring(2, 1);
                            custFlag = loginType.Substring(3, 1);
                            // Each "F" becomes an empty string, and any other character is kept as
                            // is for the comparisons below.
                            if (flag == "F")
                            {
                                flag = "";
                            }
                            if (salText == "F")
                            {
                                salText = "";
                            }
                            if (ygFlag == "F")
                            {
                                ygFlag = "";
                            }
                            if (custFlag == "F")
                            {
                                custFlag = "";
                            }
                            // The clause is added only when the first character is "T". The test
                            // reads loginType because flag may already have been blanked; with a
                            // first character of "F", no login-type rule is added at all.
                            if (loginType.Substring(0, 1) == "T")
                            {
                                // Example "TFTF": ISGROUP='T' OR ISSALM='' OR ISYG='T' OR
                                // ISCUST='' OR ISCUSTYG=''. Null columns count as 'F', so a
                                // blanked flag matches only a column stored as empty text. The
                                // customer flag is used for both ISCUST and ISCUSTYG.
                                builder.AppendLine(string.Format(" AND (ISNULL({0}.ISGROUP,'F')='{1}' OR ISNULL({0}.ISSALM,'F')='{2}' OR ISNULL({0}.ISYG,'F')='{3}' OR ISNULL({0}.ISCUST,'F')='{4}' OR ISNULL({0}.ISCUSTYG,'F')='{5}')", alias, flag, salText, ygFlag, custFlag, custFlag));

                            }
                        }
                    }
                    break;

                //商品資料
                case SpcPswdHelper.SpcTempType.PRDT:
                    // Product filter: a department/department-group pair, then the category IDX1,
                    // KND, MRK, PRD_NO and XN_NO rules, all joined with AND.
                    tableName = "SPC_PRDT_DEP";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        // PRDT_DEP_LOW controls expansion for both the department rule and the
                        // group rule.
                        includeLower = GetSqlStr("PRDT_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                            if (isUseIN)
                            {
                                // IN form: the outer DEP must be the root department or one of its
                                // DEPT_CHK children.
                                depFilter.AppendLine(string.Format(" {2}.DEP IN ( SELECT DEP FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0}) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                depFilter.AppendLine(string.Format(" {2}.DEP IN ( SELECT DEP FROM {0} {0} WHERE  {0}.USR='{1}') ",
                                        tableName, s_user_id, alias));
                            }
                            else
                            {
                                depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                    tableName, s_user_id, alias));
                            }
                        }

                    }

                    //DEPRO
                    tableName = "SPC_PRDT_DEPRO";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        includeLower = GetSqlStr("PRDT_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEPRO_NO", s_user_id);
                            if (isUseIN)
                            {
                                // Allowed DEPRO_NO values come from DEPRO_SET rows under the
                                // expanded department set.
                                deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP ) "
                                    , tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP " +
                                    " WHERE    ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'')  ) "
                                    , tableName, s_user_id, alias, rootNo));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                        " WHERE  {0}.USR='{1}' ) "
                                        , tableName, s_user_id, alias));
                            }
                            else
                            {
                                deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                  " WHERE  {0}.USR='{1}' AND   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'') ) "
                                  , tableName, s_user_id, alias));
                            }
                        }
                    }

                    // The department and group rules are OR-combined when both exist.
                    if (!string.IsNullOrEmpty(depFilter.ToString()) && !string.IsNullOrEmpty(deproFilter.ToString()))
                    {
                        builder.AppendLine(string.Format(" AND ({0} OR {1}) ", depFilter, deproFilter));
                    }
                    else if (!string.IsNullOrEmpty(depFilter.ToString()) || !string.IsNullOrEmpty(deproFilter.ToString()))
                    {
                        builder.AppendLine(string.Format(" AND {0} {1} ", depFilter, deproFilter));
                    }

                    //IDX1
                    tableName = "SPC_PRDT_IDX1";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        // PRDT_IDX_NO_LOW "T" expands from one root category through INDX_CHK;
                        // otherwise the listed IDX1 values are used.
                        includeLower = GetSqlStr("PRDT_IDX_NO_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "IDX1", s_user_id);
                            if (isUseIN)
                            {
                                // Allowed categories are the root IDX1 plus every IDX_DW directly
                                // under it.
                                builder.AppendLine(string.Format(" AND {2}.IDX1 IN ( SELECT IDX_NO FROM  (SELECT IDX_DW AS IDX_NO FROM INDX_CHK WHERE IDX_UP = '{3}' UNION ALL SELECT '{3}') {0} ) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM  (SELECT IDX_DW AS IDX_NO FROM INDX_CHK WHERE IDX_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.IDX_NO,'') =  ISNULL({2}.IDX1,'') ) ",
                                    tableName, s_user_id, alias, rootNo));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                // Direct list: the outer IDX1 must be one of the user's IDX1
                                // entries.
                                builder.AppendLine(string.Format("  AND {2}.IDX1 IN ( SELECT IDX1 FROM {0} {0} WHERE {0}.USR='{1}' )  "
                                    , tableName, s_user_id, alias));
                            }
                            else
                            {
                                builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.IDX1,'') = ISNULL({2}.IDX1,'') )  "
                                    , tableName, s_user_id, alias));
                            }
                        }
                    }

                    //KND
                    tableName = "SPC_PRDT_KND";
                    // Kind rule: the outer KND must be one listed for the user.
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        if (isUseIN)
                        {
                            builder.AppendLine(string.Format("  AND {2}.KND IN ( SELECT KND FROM  {0} {0} WHERE  {0}.USR='{1}')"
                                , tableName, s_user_id, alias));
                        }
                        else
                        {
                            builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM  {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.KND,'') = ISNULL({2}.KND,'') )"
                                , tableName, s_user_id, alias));
                        }
                    }

                    //MARK
                    tableName = "SPC_PRDT_MARK";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        if (isUseIN)
                        {
                            // The outer MRK column is compared with MARK_NO in the SPC table.
                            builder.AppendLine(string.Format("  AND {2}.MRK IN ( SELECT MARK_NO FROM  {0} {0} WHERE  {0}.USR='{1}') "
                                , tableName, s_user_id, alias));
                        }
                        else
                        {
                            builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM  {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.MARK_NO,'') = ISNULL({2}.MRK,'')) "
                                , tableName, s_user_id, alias));
                        }
                    }

                    //PRD_NO
                    tableName = "SPC_PRDT_PRD_NO";
                    // Product rule: only the PRD_NO values listed for the user pass.
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        if (isUseIN)
                        {
                            builder.AppendLine(string.Format("  AND {2}.PRD_NO IN ( SELECT PRD_NO FROM  {0} {0} WHERE  {0}.USR='{1}') "
                                , tableName, s_user_id, alias));
                        }
                        else
                        {
                            builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM  {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.PRD_NO,'') = ISNULL({2}.PRD_NO,'')) "
                               , tableName, s_user_id, alias));
                        }
                    }

                    //XN
                    tableName = "SPC_PRDT_XN";
                    // XN_NO rule: only the XN_NO values listed for the user pass.
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        if (isUseIN)
                        {
                            builder.AppendLine(string.Format("  AND {2}.XN_NO IN ( SELECT XN_NO FROM  {0} {0} WHERE  {0}.USR='{1}' )"
                               , tableName, s_user_id, alias));
                        }
                        else
                        {
                            builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM  {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.XN_NO,'') = ISNULL({2}.XN_NO,'') )"
                               , tableName, s_user_id, alias));
                        }
                    }
                    break;

                //商品類別
                case SpcPswdHelper.SpcTempType.INDX1:
                    // Category filter: it always uses the EXISTS form regardless of isUseIN and
                    // has no hierarchy option.
                    tableName = "SPC_INDX1_IDX1";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.IDX1,'') = ISNULL({2}.IDX1,'') )  "
                                       , tableName, s_user_id, alias));
                    }
                    break;

                //付款期限設置
                case SpcPswdHelper.SpcTempType.BACC:

                    // Payment-term filter: the department rule here always uses EXISTS, while the
                    // group rule below still follows isUseIN.
                    tableName = "SPC_BACC_DEP";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        includeLower = GetSqlStr("BACC_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                            // Allowed set is the root department plus its direct DEPT_CHK
                            // children.
                            depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                tableName, s_user_id, alias, rootNo));
                        }
                        else
                        {
                            depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                   tableName, s_user_id, alias));
                        }
                    }

                    //DEPRO
                    tableName = "SPC_BACC_DEPRO";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        // BACC_DEP_LOW also controls the group rule's expansion.
                        includeLower = GetSqlStr("BACC_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEPRO_NO", s_user_id);
                            if (isUseIN)
                            {
                                deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP) "
                                    , tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP " +
                                    " WHERE    ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'') ) "
                                    , tableName, s_user_id, alias, rootNo));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                    " WHERE  {0}.USR='{1}' AND ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'') ) "
                                    , tableName, s_user_id, alias));
                            }
                            else
                            {
                                deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                    " WHERE  {0}.USR='{1}' AND ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'') ) "
                                    , tableName, s_user_id, alias));
                            }
                        }
                    }

                    // Department and group rules are OR-combined when both exist, or used alone
                    // when only one does.
                    if (!string.IsNullOrEmpty(depFilter.ToString()) && !string.IsNullOrEmpty(deproFilter.ToString()))
                    {
                        builder.AppendLine(string.Format(" AND ({0} OR {1}) ", depFilter, deproFilter));
                    }
                    else if (!string.IsNullOrEmpty(depFilter.ToString()) || !string.IsNullOrEmpty(deproFilter.ToString()))
                    {
                        builder.AppendLine(string.Format(" AND {0} {1} ", depFilter, deproFilter));
                    }

                    //BACC_NO
                    tableName = "SPC_BACC_BACC_NO";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        // BACC_NO rule: EXISTS only, matching the listed BACC_NO values.
                        builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.BACC_NO,'') = ISNULL({2}.BACC_NO,'') )  "
                                , tableName, s_user_id, alias));
                    }
                    break;

                //客戶類型設置
                case SpcPswdHelper.SpcTempType.CTYPE:
                    // Customer-type filter: only a department/department-group pair; the
                    // department part always uses EXISTS.
                    tableName = "SPC_CTYPE_DEP";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        includeLower = GetSqlStr("CTYPE_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                            // Allowed set is the root department plus its direct DEPT_CHK
                            // children.
                            depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                tableName, s_user_id, alias, rootNo));
                        }
                        else
                        {
                            depFilter.AppendLine(string.Format(" EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                   tableName, s_user_id, alias));
                        }
                    }

                    //DEPRO
                    tableName = "SPC_CTYPE_DEPRO";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        includeLower = GetSqlStr("CTYPE_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEPRO_NO", s_user_id);
                            if (isUseIN)
                            {
                                deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP) "
                                    , tableName, s_user_id, alias, rootNo));
                            }
                            else
                            {
                                deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEP " +
                                    " WHERE    ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'')  ) "
                                    , tableName, s_user_id, alias, rootNo));
                            }
                        }
                        else
                        {
                            if (isUseIN)
                            {
                                deproFilter.AppendLine(string.Format("  {2}.DEPRO_NO IN ( SELECT {0}_DEPRO_SET.DEPRO_NO FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                    " WHERE  {0}.USR='{1}' AND ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'') ) "
                                    , tableName, s_user_id, alias));
                            }
                            else
                            {
                                deproFilter.AppendLine(string.Format("  EXISTS ( SELECT 1 FROM {0} {0} INNER JOIN DEPRO_SET {0}_DEPRO_SET ON {0}_DEPRO_SET.DEP = {0}.DEPRO_NO " +
                                    " WHERE  {0}.USR='{1}' AND   ISNULL({0}_DEPRO_SET.DEPRO_NO,'') =  ISNULL({2}.DEPRO_NO,'')  ) "
                                    , tableName, s_user_id, alias));
                            }
                        }
                    }
                    // Same OR-if-both, alone-if-one combination as in the other department/group
                    // pairs.
                    if (!string.IsNullOrEmpty(depFilter.ToString()) && !string.IsNullOrEmpty(deproFilter.ToString()))
                    {
                        builder.AppendLine(string.Format(" AND ({0} OR {1}) ", depFilter, deproFilter));
                    }
                    else if (!string.IsNullOrEmpty(depFilter.ToString()) || !string.IsNullOrEmpty(deproFilter.ToString()))
                    {
                        builder.AppendLine(string.Format(" AND {0} {1} ", depFilter, deproFilter));
                    }
                    break;

                //現金卡單
                case SpcPswdHelper.SpcTempType.POSCARD:
                    // Cash-card filter: a single department rule, always in EXISTS form, appended
                    // with its own AND.
                    tableName = "SPC_POSCARD_DEP";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        includeLower = GetSqlStr("PSC_DEP_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "DEP", s_user_id);
                            // PSC_DEP_LOW "T" allows the root department and its direct DEPT_CHK
                            // children.
                            builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                tableName, s_user_id, alias, rootNo));
                        }
                        else
                        {
                            builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.DEP,'') =  ISNULL({2}.DEP,'') ) ",
                                tableName, s_user_id, alias));
                        }
                    }
                    break;

                //QA類別
                case SpcPswdHelper.SpcTempType.QA_KND_NO:
                    // QA kind rule: with QAKND_LOW "T", the allowed set is the root KND_NO plus
                    // every KND_NO_DW directly under it in QA_KND_CHK.
                    tableName = "SPC_QA_KND_NO";
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        includeLower = GetSqlStr("QAKND_LOW", s_user_id);
                        if (includeLower == "T")
                        {
                            rootNo = GetSqlStrFirst(tableName, "KND_NO", s_user_id);
                            builder.AppendLine(string.Format(" AND EXISTS ( SELECT 1 FROM (SELECT KND_NO_DW AS KND_NO FROM QA_KND_CHK WHERE KND_NO_UP = '{3}' UNION ALL SELECT '{3}') {0} WHERE  ISNULL({0}.KND_NO,'') =  ISNULL({2}.KND_NO,'') ) ",
                                tableName, s_user_id, alias, rootNo));
                        }
                        else
                        {
                            builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.KND_NO,'') = ISNULL({2}.KND_NO,'') )  "
                                      , tableName, s_user_id, alias));
                        }
                    }
                    break;

                //費用單
                case SpcPswdHelper.SpcTempType.EXPENSE:
                    // 特殊權限  費用
                    tableName = "SPC_EXPENSE_IDX1";
                    // Fee rule: the outer FEE_ID must match a FEE_ID in the user's
                    // SPC_EXPENSE_IDX1 rows.
                    bo_IsTrue = IsSPCTEMP(tableName, s_user_id);
                    if (bo_IsTrue)
                    {
                        builder.AppendLine(string.Format("  AND EXISTS ( SELECT 1 FROM {0} {0} WHERE  {0}.USR='{1}' AND  ISNULL({0}.FEE_ID,'') = ISNULL({2}.FEE_ID,'') )  "
                                      , tableName, s_user_id, alias));
                    }
                    break;

                default:
                    break;
            }

            // Every non-empty result is wrapped once more so its chained " AND ..." clauses follow
            // 1=1. For example, " AND x IN (...) " becomes " AND ( 1=1  AND x IN (...)  ) ". An
            // empty builder is returned untouched, and AppendPermissionFilter treats it as no
            // filter.
            if (!string.IsNullOrEmpty(builder.ToString()))
            {
                filters = builder;
                builder = new StringBuilder();
                builder.AppendLine(string.Format(" AND ( 1=1 {0} ) ", filters));
            }

            return builder;
        }

        //特權暫存表: TheTableName(關聯檔);
        private static bool IsSPCTEMP(string theTableName, string user)
        {
            // The key joins the table name and the already-escaped user id; SPC_CUST_DEP with U1
            // gives SPC_CUST_DEP_U1.
            string s_Key = theTableName + "_" + user;
            // A cached answer, true or false, is returned without touching the database.
            if (tempSpcPswdDic.ContainsKey(s_Key))
            {
                return tempSpcPswdDic[s_Key];
            }
            bool tempResult = false;
            object result = null;
            string  sql_Temp;
            try
            {
                // Counts the user's rows in the SPC table. The table name goes into the SQL text
                // as given, so it has to be one of the fixed SPC_* names used above.
                sql_Temp = string.Format("SELECT COUNT(*) FROM {0} WHERE USR = '{1}'", theTableName, user);
                result = LocalDataSqlite.ExecuteScalarQuery(sql_Temp);
            }
            catch (Exception)
            {
                // The catch only rethrows, so a failed query propagates to the caller of
                // AppendPermissionFilter and nothing is cached for that key.
                throw;
            }
            int count = 0;
            // A null result counts as zero rows; Convert.ToInt32 also accepts a long or other
            // numeric type returned by the provider.
            if (result != null)
            {
                count = Convert.ToInt32(result);
            }
            if (count > 0)
            {
                tempResult = true;
            }
            else
            {
                tempResult = false;
            }
            // Stores the answer, so later changes to that SPC table are not seen until ClearCache
            // runs.
            tempSpcPswdDic[s_Key] = tempResult;

            return tempResult;
        }

        /// <summary>
        /// Reads a single setting: the SPC_ID of the user's FX_SPC_PSWD row whose CTRL_ID equals
        /// the code passed in theTableName, such as CUST_DEP_LOW. Nothing is cached, so every call
        /// queries the database.
        /// </summary>
        private static string GetSqlStr(string theTableName, string user)
        {
            string tempSql = string.Format("SELECT SPC_ID FROM FX_SPC_PSWD WHERE USR = '{0}' AND CTRL_ID = '{1}'", user, theTableName);
            object result = LocalDataSqlite.ExecuteScalarQuery(tempSql);
            string tempStr = "";
            // No row gives null, and the method then returns an empty string, which callers read
            // as "not T" or as no setting.
            if (result != null)
            {
                tempStr = result.ToString(); ;
            }
            return tempStr;
        }

        private static string GetSqlStrFirst(string theTableName, string pKey, string user)
        {
            // Returns the pKey column of one of the user's rows. LIMIT 1 has no ORDER BY, so the
            // query does not fix which row that is. Callers reach this only after IsSPCTEMP found
            // rows.
            string tempSql = string.Format("SELECT {0} FROM {1} WHERE USR = '{2}' LIMIT 1", pKey, theTableName, user);
            object result = LocalDataSqlite.ExecuteScalarQuery(tempSql);
            string tempStr = "";
            if (result != null)
            {
                // Quotes are doubled because the result is embedded as the '{3}' literal in the
                // hierarchy subqueries.
                tempStr = EscapeSql(result.ToString()); ;
            }
            return tempStr;
        }

        // 單引號跳脫, 避免值中斷 SQL 字串
        private static string EscapeSql(string value)
        {
            // A null value passes through as null.
            if (value == null)
            {
                return null;
            }
            // Doubling a single quote is how SQL writes one inside a '...' literal: A'B becomes
            // A''B.
            return value.Replace("'", "''");
        }
    }
}
