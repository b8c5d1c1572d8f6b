/*
 * Builds SQL filter fragments and code lists that limit data to what the logged-in user may see,
 * and applies read/write rights to form controls. Both GetSQLWhere4SunSystem overloads read the
 * user's company number, user id, department and upper department from LoginUserHelper. They
 * escape these with EscapeSqlLiteral and return a fragment beginning with " and ", for the caller
 * to append to an existing WHERE clause. GetCust, GetPreCust, GetSubCust and GetBACC each load a
 * permitted set and a full set in one Report.rem call. They return either the permitted codes or,
 * when those exceed 80% of all codes, the codes not permitted, with an out flag telling which.
 * GetFormRights fetches a program's rights through User.rem, and SetupRights hides or locks
 * controls and grid columns for a rights type.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement;
using CommonVar = Priratec.Common.CommonVar;


namespace Priratec.Windows.Forms
{
    /// <Description>
    /// 这个静态类完成一些通用的帮助功能
    /// <Description>
    public static partial class CommonHelper
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a row filter for the current login user as a fragment starting with " and ",
        /// built by the switch on rrt. tableName, if given, becomes a column prefix through the {0}
        /// placeholder. aryDeproNo lists DEPRO_NO values whose DEP rows come from DEPRO_SET. It
        /// must be non-null for every case that reads its Length. A rrt value matched by no case
        /// returns an empty string, which adds no filter.
        /// </summary>
        public static string GetSQLWhere4SunSystem(CommonVar.Rights.RangeRightsType rrt, string[] aryDeproNo, string tableName)
        {
            // All four user values are escaped once here, because each one is pasted directly into
            // quoted SQL literals below.
            string sCOMPNO = EscapeSqlLiteral(LoginUserHelper.COMPNO);
            string sUSERID = EscapeSqlLiteral(LoginUserHelper.USERID);
            string sDEP = EscapeSqlLiteral(LoginUserHelper.DEP);
            string sDEPUP = EscapeSqlLiteral(LoginUserHelper.DEPUP);
            if (aryDeproNo != null)
            {
                // The DEPRO_NO values are escaped element by element into a new array, since each
                // one becomes its own quoted literal in the DEPRO_SET subquery.
                aryDeproNo = Array.ConvertAll<string, string>(aryDeproNo, EscapeSqlLiteral);
            }
            // Turns a table alias into a column prefix, e.g. "a" gives "a." and then a.DEP. With
            // null or empty, {0} formats as nothing and the bare column names are used.
            if (!string.IsNullOrEmpty(tableName))
            {
                tableName += ".";
            }
            string strIsNull = string.Empty;
            // When the user's department equals its upper department, rows with a null or empty
            // DEP also pass. This extra OR term is spliced only into the cases that use the
            // subtree function.
            if(sDEP==sDEPUP)
            {
                // The prefix is substituted here already, so later concatenations into another
                // format string carry a finished column name, e.g. " or isnull(a.DEP,'')=''".
                strIsNull =string.Format(" or isnull({0}DEP,'')=''",tableName);
            }
            System.Text.StringBuilder strb = new System.Text.StringBuilder();
            // Every case that combines terms wraps them in one pair of parentheses after " and ".
            // This keeps the ORs from escaping into the caller's other AND conditions.
            switch (rrt)
            {
                // Own department, any department returned by fn_GetSubDeptTree for it, and
                // optionally empty DEP. With DEP D01 equal to DEPUP and alias a, this gives " and
                // (a.DEP='D01' OR a.DEP in (...) or isnull(a.DEP,'')='')". The subquery text goes
                // through GetSqlInString before it is placed in the IN list.
                case CommonVar.Rights.RangeRightsType.DeptSub:                    
                    strb.Append(
                        string.Format(
                            " and ({0}DEP='" + sDEP + "' OR {0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")",tableName)
                        +strIsNull+")"
                    );
                    break;
                // Only rows of exactly the user's department; no parentheses are needed because
                // there is a single term.
                case CommonVar.Rights.RangeRightsType.Dept:
                    strb.Append(string.Format(" and {0}DEP='" + sDEP + "'",tableName));
                    break;
                // Only departments mapped from the given DEPRO_NO values.
                case CommonVar.Rights.RangeRightsType.DeptSet:
                    // An empty array yields " and 1<>1", which no row satisfies, so an empty set
                    // grants nothing rather than everything.
                    if (aryDeproNo.Length > 0)
                    {
                        // The loop writes a comma before every element except the first. For
                        // {"P1","P2"} this gives "select DEP from DEPRO_SET where DEPRO_NO in
                        // ('P1','P2')".
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" and {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")",tableName));
                    }
                    else
                    {
                        strb.Append(" and 1<>1");
                    }
                    break;
                // The user's own rows plus rows of every user returned by fn_GetUsrTree for this
                // company and user.
                case CommonVar.Rights.RangeRightsType.UsrSub:
                    strb.Append(string.Format(" and ({0}USR='" + sUSERID + "' OR {0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "')))",tableName));
                    break;                    
                // Only rows whose USR is the login user.
                case CommonVar.Rights.RangeRightsType.Usr:                    
                    strb.Append(string.Format(" and {0}USR='" + sUSERID + "'", tableName));
                    break;
                // Subtree departments OR the DEPRO_SET departments. The group is opened in the
                // first append and closed by the final ")" whether or not the set part was added.
                case CommonVar.Rights.RangeRightsType.DeptSub_DeptSet:                    
                    strb.Append(
                            string.Format(
                                " and ({0}DEP='" + sDEP + "' OR {0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")",tableName)
                            +strIsNull);
                    // With an empty array the set term is simply left out, so the filter reduces
                    // to the subtree part; unlike the DeptSet case it does not become 1<>1.
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")",tableName));
                    }
                    // Closes the parenthesis opened in the first append of this case; it must run
                    // on both branches or the SQL would be unbalanced.
                    strb.Append(")");
                    break;
                // Department subtree OR user subtree, in one format call. Here strIsNull is
                // concatenated into the format string, which works because its prefix is already
                // filled in.
                case CommonVar.Rights.RangeRightsType.DeptSub_UsrSub:
                    strb.Append(
                        string.Format(
                            " and ({0}DEP='" + sDEP + "' OR {0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")"+strIsNull
                            + " or ({0}USR='" + sUSERID + "' OR {0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "'))))",tableName));
                    break;                
                // Department subtree OR the user's own rows.
                case CommonVar.Rights.RangeRightsType.DeptSub_Usr:                    
                    strb.Append(
                        string.Format(
                            " and ({0}DEP='" + sDEP + "' OR {0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")"+strIsNull
                            + " or {0}USR='" + sUSERID + "')",tableName));
                    break;
                // Own department OR DEPRO_SET departments; an empty array leaves " and (DEP='x')".
                case CommonVar.Rights.RangeRightsType.Dept_DeptSet:
                    strb.Append(string.Format(" and ({0}DEP='" + sDEP + "'",tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")",tableName));
                    }
                    strb.Append(")");
                    break;
                // Own department OR users from fn_GetUsrTree. There is no direct USR equality term
                // here, so the user's own rows match only through that function's result.
                case CommonVar.Rights.RangeRightsType.Dept_UsrSub:
                    strb.Append(string.Format(" and ({0}DEP='" + sDEP + "' or {0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "')))",tableName));                 
                    break;
                // Own department OR the user's own rows.
                case CommonVar.Rights.RangeRightsType.Dept_Usr:
                    strb.Append(string.Format(" and ({0}DEP='" + sDEP + "' or {0}USR='" + sUSERID + "')",tableName));
                    break;                 
                // User subtree OR DEPRO_SET departments. The group stays open until the closing
                // ")" after the optional set term.
                case CommonVar.Rights.RangeRightsType.DeptSet_UsrSub:
                    strb.Append(string.Format(" and ({0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "'))",tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")",tableName));
                    }
                    strb.Append(")");
                    break;
                // The user's own rows OR DEPRO_SET departments.
                case CommonVar.Rights.RangeRightsType.DeptSet_Usr:
                    strb.Append(string.Format(" and ({0}USR='" + sUSERID + "'",tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")",tableName));
                    }
                    strb.Append(")");
                    break;
                // Department subtree, optional empty DEP, user subtree, and optionally the
                // DEPRO_SET departments. No direct DEP equality term exists, so the own department
                // matches only through the subtree function's result.
                case CommonVar.Rights.RangeRightsType.DeptSub_DeptSet_UsrSub:
                    strb.Append(
                        string.Format(
                            " and ({0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")" + strIsNull
                            + " or {0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "'))",tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")",tableName));
                    }
                    strb.Append(")");
                    break;
                // Like the previous case but with the user's own rows instead of the user subtree.
                case CommonVar.Rights.RangeRightsType.DeptSub_DeptSet_Usr:
                    strb.Append(
                        string.Format(
                            " and ({0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")" + strIsNull
                            + " or {0}USR='" + sUSERID + "'",tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")",tableName));
                    }
                    strb.Append(")");
                    break;
                // Own department OR user subtree OR DEPRO_SET departments; the set term is dropped
                // when the array is empty.
                case CommonVar.Rights.RangeRightsType.Dept_DeptSet_UsrSub:
                    strb.Append(
                            string.Format(" and ({0}DEP='" + sDEP + "' or {0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "'))",tableName));                      
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")",tableName));
                    }
                    strb.Append(")");
                    break;
                // Own department OR the user's own rows OR DEPRO_SET departments.
                case CommonVar.Rights.RangeRightsType.Dept_DeptSet_Usr:
                    strb.Append(string.Format(" and ({0}DEP='" + sDEP + "' or {0}USR='" + sUSERID + "'",tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")",tableName));
                    }
                    strb.Append(")");
                    break;
                // No range rights: " and 1<>1" makes the whole query return no rows.
                case CommonVar.Rights.RangeRightsType.None:
                    strb.Append(" and 1<>1");
                    break;
            }
            // Each case appends at most once per clause part, so the result is a single fragment
            // or, for an unmatched rrt, an empty string.
            return strb.ToString();
        }

        /// <summary>
        /// Same filter as the enum overload, but selected by the type's name as a string. Matching
        /// is exact and case-sensitive, so "deptsub" or a name with spaces hits no case and returns
        /// an empty string. Both overloads build identical SQL, so a change to one case must be
        /// made in both.
        /// </summary>
        public static string GetSQLWhere4SunSystem(string rrt, string[] aryDeproNo, string tableName)
        {
            string sCOMPNO = EscapeSqlLiteral(LoginUserHelper.COMPNO);
            string sUSERID = EscapeSqlLiteral(LoginUserHelper.USERID);
            string sDEP = EscapeSqlLiteral(LoginUserHelper.DEP);
            string sDEPUP = EscapeSqlLiteral(LoginUserHelper.DEPUP);
            if (aryDeproNo != null)
            {
                aryDeproNo = Array.ConvertAll<string, string>(aryDeproNo, EscapeSqlLiteral);
            }
            if (!string.IsNullOrEmpty(tableName))
            {
                tableName += ".";
            }
            string strIsNull = string.Empty;
            // Same empty-DEP rule as the enum overload: it applies only when department and upper
            // department are equal after escaping.
            if (sDEP == sDEPUP)
            {
                strIsNull = string.Format(" or isnull({0}DEP,'')=''", tableName);
            }
            System.Text.StringBuilder strb = new System.Text.StringBuilder();
            // The case labels spell the enum member names, so the two overloads stay aligned only
            // if the names match exactly.
            switch (rrt)
            {
                case "DeptSub":
                    strb.Append(
                        string.Format(
                            " and ({0}DEP='" + sDEP + "' OR {0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")", tableName)
                        + strIsNull + ")"
                    );
                    break;
                case "Dept":
                    strb.Append(string.Format(" and {0}DEP='" + sDEP + "'", tableName));
                    break;
                // Needs a non-null aryDeproNo; an empty array again yields 1<>1.
                case "DeptSet":
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" and {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")", tableName));
                    }
                    else
                    {
                        strb.Append(" and 1<>1");
                    }
                    break;
                case "UsrSub":
                    strb.Append(string.Format(" and ({0}USR='" + sUSERID + "' OR {0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "')))", tableName));
                    break;
                case "Usr":
                    strb.Append(string.Format(" and {0}USR='" + sUSERID + "'", tableName));
                    break;
                // Set term optional; the closing ")" below is always appended.
                case "DeptSub_DeptSet":
                    strb.Append(
                            string.Format(
                                " and ({0}DEP='" + sDEP + "' OR {0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")", tableName)
                            + strIsNull);
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")", tableName));
                    }
                    strb.Append(")");
                    break;
                case "DeptSub_UsrSub":
                    strb.Append(
                        string.Format(
                            " and ({0}DEP='" + sDEP + "' OR {0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")" + strIsNull
                            + " or ({0}USR='" + sUSERID + "' OR {0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "'))))", tableName));
                    break;
                case "DeptSub_Usr":
                    strb.Append(
                        string.Format(
                            " and ({0}DEP='" + sDEP + "' OR {0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")" + strIsNull
                            + " or {0}USR='" + sUSERID + "')", tableName));
                    break;
                case "Dept_DeptSet":
                    strb.Append(string.Format(" and ({0}DEP='" + sDEP + "'", tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")", tableName));
                    }
                    strb.Append(")");
                    break;
                case "Dept_UsrSub":
                    strb.Append(string.Format(" and ({0}DEP='" + sDEP + "' or {0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "')))", tableName));
                    break;
                case "Dept_Usr":
                    strb.Append(string.Format(" and ({0}DEP='" + sDEP + "' or {0}USR='" + sUSERID + "')", tableName));
                    break;
                case "DeptSet_UsrSub":
                    strb.Append(string.Format(" and ({0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "'))", tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")", tableName));
                    }
                    strb.Append(")");
                    break;
                case "DeptSet_Usr":
                    strb.Append(string.Format(" and ({0}USR='" + sUSERID + "'", tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")", tableName));
                    }
                    strb.Append(")");
                    break;
                case "DeptSub_DeptSet_UsrSub":
                    strb.Append(
                        string.Format(
                            " and ({0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")" + strIsNull
                            + " or {0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "'))", tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")", tableName));
                    }
                    strb.Append(")");
                    break;
                case "DeptSub_DeptSet_Usr":
                    strb.Append(
                        string.Format(
                            " and ({0}DEP in (" + GetSqlInString("", "select DEP from dbo.fn_GetSubDeptTree('" + sDEP + "')") + ")" + strIsNull
                            + " or {0}USR='" + sUSERID + "'", tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")", tableName));
                    }
                    strb.Append(")");
                    break;
                case "Dept_DeptSet_UsrSub":
                    strb.Append(
                            string.Format(" and ({0}DEP='" + sDEP + "' or {0}USR in (select USR from fn_GetUsrTree('" + sCOMPNO + "','" + sUSERID + "'))", tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")", tableName));
                    }
                    strb.Append(")");
                    break;
                case "Dept_DeptSet_Usr":
                    strb.Append(string.Format(" and ({0}DEP='" + sDEP + "' or {0}USR='" + sUSERID + "'", tableName));
                    if (aryDeproNo.Length > 0)
                    {
                        string sqlDepSet = "select DEP from DEPRO_SET where DEPRO_NO in (";
                        for (int i = 0; i < aryDeproNo.Length; i++)
                        {
                            if (i > 0) sqlDepSet += ",";
                            sqlDepSet = sqlDepSet + "'" + aryDeproNo[i] + "'";
                        }
                        sqlDepSet += ")";
                        strb.Append(string.Format(" or {0}DEP in (" + GetSqlInString("", sqlDepSet) + ")", tableName));
                    }
                    strb.Append(")");
                    break;
                // The string "None" blocks all rows the same way as the enum value.
                case "None":
                    strb.Append(" and 1<>1");
                    break;
            }
            return strb.ToString();
        }

        /// <summary>
        /// Loads the rights record for program pgm through User.rem with PGM as the only parameter,
        /// then converts its PSWD and DEPRO_NOS values into AdvanceRights.
        /// </summary>
        public static CommonVar.Rights.AdvanceRights GetFormRights(string pgm)
        {
            Dictionary<string, object> dicParas = new Dictionary<string, object>();
            dicParas["PGM"] = pgm;
            Dictionary<string, object> dicUserRights = CDictionaryDataManager.GetDictionary("User.rem", dicParas);
            // Both keys must exist in the returned dictionary, because the Dictionary indexer
            // throws KeyNotFoundException for a missing key.
            return CommonVar.Rights.GetAdvanceRights(dicUserRights["PSWD"].ToString(), dicUserRights["DEPRO_NOS"].ToString());
        }

        /// <summary>
        /// Applies one rights type to a mixed array of WinForms controls and grid column style
        /// objects. Null entries and objects of other types are skipped. Rights types other than
        /// NoAccess and ReadOnly change nothing.
        /// </summary>
        public static void SetupRights(object[] senders, CommonVar.Rights.ReadWriteRightsType type)
        {
            foreach (object objCtrl in senders)
            {
                if (objCtrl != null)
                {
                    switch (type)
                    {
                        // NoAccess hides a control, or marks a column style as hidden.
                        case Rights.ReadWriteRightsType.NoAccess:
                            if (objCtrl is Control)
                                (objCtrl as Control).Visible = false;
                            else if (objCtrl is CColumnStyleInfo)
                                (objCtrl as CColumnStyleInfo).ColumnState = EColumnState.Hidden;
                            break;
                        // ReadOnly disables a control only while it is visible. A control already
                        // hidden, e.g. by an earlier NoAccess call, keeps its state.
                        case Rights.ReadWriteRightsType.ReadOnly:
                            if (objCtrl is Control)
                            {
                                // For a column style, OutOfPSWD is set together with the column's
                                // ReadOnly flag.
                                if ((objCtrl as Control).Visible)
                                    (objCtrl as Control).Enabled = false;
                            }
                            else if (objCtrl is CColumnStyleInfo)
                            {
                                (objCtrl as CColumnStyleInfo).OutOfPSWD = true;
                                (objCtrl as CColumnStyleInfo).ColumnStyle.ReadOnly = true;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the customers the user may see as a ';'-separated list. custList optionally
        /// narrows the permitted set and may hold the token IsNull; it must be non-null because
        /// IndexOf and Length are called on it. isIn is true when the result is an inclusion list
        /// and false when it lists customers to exclude.
        /// </summary>
        public static string GetCust(string custList, out bool isIn)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            //加载数据集
            StringBuilder sb = new StringBuilder();
            bool flag = false;
            // Records whether the caller asked for the IsNull token, so it can be added back to an
            // inclusion result after the query strips it.
            bool isNull = custList.IndexOf("IsNull") >= 0 ? true : false;

            string sql = string.Empty;
            string sql2 = string.Empty;

            // Permitted customers come from fn_GetCUST for the login user. custList is escaped
            // first and then turned into an IN list. For "C1;C2;IsNull" this gives "IN
            // ('C1','C2','')", because removing IsNull leaves an empty literal. An empty custList
            // adds no WHERE.
            sql = "SELECT CUS_NO FROM fn_GetCUST('" + EscapeSqlLiteral(LoginUserHelper.USERID) + "')" + (custList.Length > 0 ? " WHERE CUS_NO IN ('" + EscapeSqlLiteral(custList).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            // The second statement loads every customer, the base that the 80% rule compares
            // against.
            sql2 = "SELECT CUS_NO FROM CUST";
            // Names the two result tables in order, and the code below reads them by these names.
            // The two SELECTs are sent as one batch joined by ';'.
            p["TABLENAME"] = "CUST_IN,CUST_ALL";
            DataSet ds = CReportDataManager.Load("Report.rem", sql + ";" + sql2, p);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt1 = ds.Tables["CUST_IN"];
                // The first column is made the key so Rows.Find can test membership below; this
                // needs its values to be unique.
                dt1.PrimaryKey = new DataColumn[] { dt1.Columns[0] };
                DataTable dt2 = ds.Tables["CUST_ALL"];

                // With no customers at all, flag becomes false and the result stays empty.
                if (dt2.Rows.Count > 0)
                {
                    // Inclusion mode when permitted rows are at most 80% of all rows. With 100
                    // customers, 80 permitted gives a list of those 80 with isIn true. With 81
                    // permitted it switches to exclusion, listing the other 19 with isIn false.
                    flag = dt1.Rows.Count <= dt2.Rows.Count * 0.8 ? true : false;

                    if (flag)
                    {
                        foreach (DataRow drCUST in dt1.Rows)
                        {
                            if (sb.Length > 0)
                                sb.Append(';');
                            sb.Append(drCUST["CUS_NO"].ToString());
                        }
                    }
                    else if (dt2.Rows.Count > dt1.Rows.Count)
                    {
                        // Exclusion mode lists each customer missing from the permitted table.
                        // When permitted rows are not fewer than all rows, this block is skipped
                        // and an empty string with isIn false is returned.
                        foreach (DataRow drCUST in dt2.Rows)
                        {
                            if (dt1.Rows.Find(drCUST["CUS_NO"].ToString()) == null)
                            {
                                if (sb.Length > 0)
                                    sb.Append(';');
                                sb.Append(drCUST["CUS_NO"].ToString());
                            }
                        }
                    }

                    // IsNull is appended only in inclusion mode; an exclusion list never carries
                    // the token.
                    if (flag)
                    {
                        if (isNull)
                        {
                            if (sb.Length > 0)
                                sb.Append(';');
                            sb.Append("IsNull");
                        }
                    }
                }
                else
                    flag = false;

                // The DataSet is disposed only when it was returned with tables; the result string
                // is already built, so disposing loses nothing.
                ds.Dispose();
            }
            // isIn stays false when nothing was loaded, so the caller gets an empty string flagged
            // as exclusion.
            isIn = flag;
            return sb.ToString();
        }

        /// <summary>
        /// Same inclusion or exclusion logic as GetCust, but permitted and total sets also cover
        /// PRE_CUST entries. The ';' list, IsNull handling, the 80% rule and isIn work as in
        /// GetCust.
        /// </summary>
        public static string GetPreCust(string custList, out bool isIn)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            //加载数据集
            StringBuilder sb = new StringBuilder();
            bool flag = false;
            bool isNull = custList.IndexOf("IsNull") >= 0 ? true : false;

            string sql = string.Empty;
            string sql2 = string.Empty;

            // UNION merges the user's customers from fn_GetCUST with those from ufn_GetPRECUST for
            // company and user. UNION removes duplicates, which keeps the CUST_IN key below
            // unique. The optional custList filter is applied to the merged derived table.
            sql = "SELECT CUS_NO FROM " +
                " (SELECT CUS_NO FROM fn_GetCUST('" + EscapeSqlLiteral(LoginUserHelper.USERID) + "') UNION " +
                "SELECT CUS_NO FROM ufn_GetPRECUST('" + EscapeSqlLiteral(LoginUserHelper.COMPNO) + "','" + EscapeSqlLiteral(LoginUserHelper.USERID) + "')) AS CUS" + (custList.Length > 0 ? " WHERE CUS_NO IN ('" + EscapeSqlLiteral(custList).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            // UNION ALL keeps duplicates, so a number found in both CUST and PRE_CUST is counted
            // twice in the base for the 80% test.
            sql2 = "SELECT CUS_NO FROM CUST UNION ALL SELECT CUS_NO FROM PRE_CUST";
            p["TABLENAME"] = "CUST_IN,CUST_ALL";
            DataSet ds = CReportDataManager.Load("Report.rem", sql + ";" + sql2, p);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt1 = ds.Tables["CUST_IN"];
                dt1.PrimaryKey = new DataColumn[] { dt1.Columns[0] };
                DataTable dt2 = ds.Tables["CUST_ALL"];

                if (dt2.Rows.Count > 0)
                {
                    // Same 80% rule: the permitted count is compared with the combined row count
                    // of CUST and PRE_CUST.
                    flag = dt1.Rows.Count <= dt2.Rows.Count * 0.8 ? true : false;

                    if (flag)
                    {
                        foreach (DataRow drCUST in dt1.Rows)
                        {
                            if (sb.Length > 0)
                                sb.Append(';');
                            sb.Append(drCUST["CUS_NO"].ToString());
                        }
                    }
                    else if (dt2.Rows.Count > dt1.Rows.Count)
                    {
                        foreach (DataRow drCUST in dt2.Rows)
                        {
                            if (dt1.Rows.Find(drCUST["CUS_NO"].ToString()) == null)
                            {
                                if (sb.Length > 0)
                                    sb.Append(';');
                                sb.Append(drCUST["CUS_NO"].ToString());
                            }
                        }
                    }

                    if (flag)
                    {
                        if (isNull)
                        {
                            if (sb.Length > 0)
                                sb.Append(';');
                            sb.Append("IsNull");
                        }
                    }
                }
                else
                    flag = false;

                ds.Dispose();
            }
            isIn = flag;
            return sb.ToString();
        }

        /// <summary>
        /// Returns subordinate customers between custBegin and custEnd as an inclusion or exclusion
        /// list, in the same form as GetCust. type "1" selects one kind of link and any other value
        /// the second kind. custBegin and custEnd are escaped before being quoted.
        /// </summary>
        public static string GetSubCust(string custBegin, string custEnd, string custList, out bool isIn, string type)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            //加载数据集
            StringBuilder sb = new StringBuilder();
            bool flag = false;
            bool isNull = custList.IndexOf("IsNull") >= 0 ? true : false;

            string sql = string.Empty;
            string sql2 = string.Empty;

            // type is reduced to "1" or "2" before it reaches fn_GetSUBCUST. UP is also selected,
            // but only the first column, CUS_NO, becomes the key.
            sql = "SELECT CUS_NO,UP FROM fn_GetSUBCUST('" + EscapeSqlLiteral(custBegin) + "','" + EscapeSqlLiteral(custEnd) + "','" + (type == "1" ? "1" : "2") + "')" + (custList.Length > 0 ? " WHERE CUS_NO IN ('" + EscapeSqlLiteral(custList).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            // The base set follows type: "1" keeps customers whose OBJ_ID is 1 or 3, anything else
            // keeps OBJ_ID 2 or 3.
            sql2 = "SELECT CUS_NO FROM CUST WHERE " + (type == "1" ? " OBJ_ID='1' OR OBJ_ID='3' " : " OBJ_ID='2' OR OBJ_ID='3' ");
            p["TABLENAME"] = "CUST_IN,CUST_ALL";
            DataSet ds = CReportDataManager.Load("Report.rem", sql + ";" + sql2, p);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt1 = ds.Tables["CUST_IN"];
                dt1.PrimaryKey = new DataColumn[] { dt1.Columns[0] };
                DataTable dt2 = ds.Tables["CUST_ALL"];

                if (dt2.Rows.Count > 0)
                {
                    // The 80% rule compares subordinate customers with all customers of the chosen
                    // OBJ_ID kinds, not with the whole CUST table.
                    flag = dt1.Rows.Count <= dt2.Rows.Count * 0.8 ? true : false;

                    if (flag)
                    {
                        foreach (DataRow drCUST in dt1.Rows)
                        {
                            if (sb.Length > 0)
                                sb.Append(';');
                            sb.Append(drCUST["CUS_NO"].ToString());
                        }
                    }
                    else if (dt2.Rows.Count > dt1.Rows.Count)
                    {
                        foreach (DataRow drCUST in dt2.Rows)
                        {
                            if (dt1.Rows.Find(drCUST["CUS_NO"].ToString()) == null)
                            {
                                if (sb.Length > 0)
                                    sb.Append(';');
                                sb.Append(drCUST["CUS_NO"].ToString());
                            }
                        }
                    }

                    if (flag)
                    {
                        if (isNull)
                        {
                            if (sb.Length > 0)
                                sb.Append(';');
                            sb.Append("IsNull");
                        }
                    }
                }
                else
                    flag = false;

                ds.Dispose();
            }
            isIn = flag;
            return sb.ToString();
        }

        /// <summary>
        /// Same pattern as GetCust for bank accounts: permitted BACC_NO values come from fn_GetBACC
        /// for the login user and are compared with the whole BACC table. The parameter keeps the
        /// name custList but holds account numbers, and IsNull is handled the same way.
        /// </summary>
        public static string GetBACC(string custList, out bool isIn)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            //加载数据集
            StringBuilder sb = new StringBuilder();
            bool flag = false;
            bool isNull = custList.IndexOf("IsNull") >= 0 ? true : false;

            string sql = string.Empty;
            string sql2 = string.Empty;

            // The IN list is built the same way as for customers: escaped, ';' turned into "','",
            // IsNull removed.
            sql = "SELECT BACC_NO FROM fn_GetBACC('" + EscapeSqlLiteral(LoginUserHelper.USERID) + "')" + (custList.Length > 0 ? " WHERE BACC_NO IN ('" + EscapeSqlLiteral(custList).Replace(";", "','").Replace("IsNull", "") + "')" : "");
            sql2 = "SELECT BACC_NO FROM BACC";
            // Table names differ from the customer methods, and the lookups below must use BACC_IN
            // and BACC_ALL to match.
            p["TABLENAME"] = "BACC_IN,BACC_ALL";
            DataSet ds = CReportDataManager.Load("Report.rem", sql + ";" + sql2, p);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt1 = ds.Tables["BACC_IN"];
                dt1.PrimaryKey = new DataColumn[] { dt1.Columns[0] };
                DataTable dt2 = ds.Tables["BACC_ALL"];

                if (dt2.Rows.Count > 0)
                {
                    // With 10 accounts and 8 permitted, 8 <= 8 gives an inclusion list. With 9
                    // permitted it gives an exclusion list of the single remaining account.
                    flag = dt1.Rows.Count <= dt2.Rows.Count * 0.8 ? true : false;

                    if (flag)
                    {
                        foreach (DataRow drBACC in dt1.Rows)
                        {
                            if (sb.Length > 0)
                                sb.Append(';');
                            sb.Append(drBACC["BACC_NO"].ToString());
                        }
                    }
                    else if (dt2.Rows.Count > dt1.Rows.Count)
                    {
                        foreach (DataRow drBACC in dt2.Rows)
                        {
                            if (dt1.Rows.Find(drBACC["BACC_NO"].ToString()) == null)
                            {
                                if (sb.Length > 0)
                                    sb.Append(';');
                                sb.Append(drBACC["BACC_NO"].ToString());
                            }
                        }
                    }

                    if (flag)
                    {
                        if (isNull)
                        {
                            if (sb.Length > 0)
                                sb.Append(';');
                            sb.Append("IsNull");
                        }
                    }
                }
                else
                    flag = false;

                ds.Dispose();
            }
            isIn = flag;
            return sb.ToString();
        }
    }
}
