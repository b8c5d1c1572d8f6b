/*
 * Builds per-user data-restriction fragments for report SQL, and wires lookup text boxes used as
 * report conditions. GetSpcCtrlSqlWhere returns WHERE text. It either calls server table functions
 * directly (short mode) or builds value lists per dimension. The GetSpcCtrlSqlInnerJoinStr and
 * GetSpcCtrlSqlInnerJoinSpcpStr families return JOIN text against SPC_PSWD_TEMP or the SPCP_*
 * tables, and some overloads also return a WHERE fragment through an out parameter. Each of these
 * builders, and RunUpdateSpcPswdTemp, first asks the "Report.rem" service whether RPT_SPC_CTRL is
 * on; all but GetSpcCtrlSqlWhere also do nothing when compBoss is "T". SetupConditionCtrl packs
 * settings into a text box Tag, which the click and leave handlers read back.
 */
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Stateless holder of static helpers; every member reads the logged-in user from
    /// LoginUserHelper rather than taking it as a parameter, so results depend on who is logged in
    /// at call time.
    /// </summary>
    public sealed class CommonRptHelper
    {
        /// <summary>
        /// Each dictionary entry maps a restriction dimension to the column expression(s) it limits
        /// in the caller's query. The result is a run of " AND (...)" fragments, or "" when
        /// RPT_SPC_CTRL is off. If any lookup reports an IN restriction with an empty list, a
        /// message is shown and the literal "F" is returned instead of SQL, so a result of "F" must
        /// not be appended to a query.
        /// </summary>
        public static string GetSpcCtrlSqlWhere(Dictionary<CommonRptHelper.SpcType, string> _dict)
        {
            // One builder collects the fragments of all entries, in the dictionary's enumeration
            // order.
            StringBuilder sqlWhere = new StringBuilder();
            // Stays empty unless some dimension fails; a non-empty value ends the loop at once.
            string spcResult = string.Empty;
            if (CommonRptHelper.IsOpenSpcCtrl())
            {
                // RPT_SQL_MODE "1" selects the short form, which pushes the list lookup into the
                // database; the null test keeps ToString from being called on a missing property
                // value.
                if (Priratec.Global.CompHelper.Information.DRP_Prop["RPT_SQL_MODE"] != null && Priratec.Global.CompHelper.Information.DRP_Prop["RPT_SQL_MODE"].ToString() == "1")
                {
                    sqlWhere = CommonRptHelper.GetSpcCtrlSqlWhereByShort(_dict);
                }
                else
                {
                    // spcValue and isIn carry the current dimension's result from the CommonHelper
                    // lookup to the shared tail of the loop body; isIn picks IN versus NOT IN in
                    // GetSpcSqlWhere.
                    string spcValue = string.Empty;
                    bool isIn = false;
                    // Every SpcType member has a case below, so each entry with a declared key
                    // performs exactly one lookup before the shared tail runs.
                    foreach (KeyValuePair<CommonRptHelper.SpcType, string> pair in _dict)
                    {
                        switch (pair.Key)
                        {
                            case CommonRptHelper.SpcType.DEP:
                                // The returned string is read by GetSpcSqlWhere as a ';'-separated
                                // list. An empty list with isIn true stops the whole build; an
                                // empty list with isIn false just adds no restriction for this
                                // entry.
                                spcValue = CommonHelper.GetDept("", false, out isIn);
                                if (spcValue.Length == 0 && isIn)
                                {
                                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.DEPTPSWDERROR"]);
                                    spcResult = "F";
                                }
                                break;
                            // Same pattern as DEP; CUST and CUST1 differ only in the lookup used,
                            // and both share the customer message key.
                            case CommonRptHelper.SpcType.CUST:
                                spcValue = CommonHelper.GetCust("", out isIn);
                                if (spcValue.Length == 0 && isIn)
                                {
                                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.CUSTPSWDERROR"]);
                                    spcResult = "F";
                                }
                                break;
                            case CommonRptHelper.SpcType.CUST1:
                                // CUST1 takes its list from GetPreCust instead of GetCust, so the
                                // same column can be limited by a different customer set.
                                spcValue = CommonHelper.GetPreCust("", out isIn);
                                if (spcValue.Length == 0 && isIn)
                                {
                                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.CUSTPSWDERROR"]);
                                    spcResult = "F";
                                }
                                break;
                            // Product dimension follows the same empty-list rule and has its own
                            // message key.
                            case CommonRptHelper.SpcType.PRDT:
                                spcValue = CommonHelper.GetPrdt("", out isIn);
                                if (spcValue.Length == 0 && isIn)
                                {
                                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.PRDTPSWDERROR"]);
                                    spcResult = "F";
                                }
                                break;
                            // Sales dimension; like DEP, WH and YG, it passes false as the extra
                            // argument to its lookup.
                            case CommonRptHelper.SpcType.SALM:
                                spcValue = CommonHelper.GetSalm("", false, out isIn);
                                if (spcValue.Length == 0 && isIn)
                                {
                                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.SALMPSWDERROR"]);
                                    spcResult = "F";
                                }
                                break;
                            // Warehouse dimension uses a COMMON.HINT message key, where the other
                            // cases use INV.HINT keys.
                            case CommonRptHelper.SpcType.WH:
                                spcValue = CommonHelper.GetWH("", false, out isIn);
                                if (spcValue.Length == 0 && isIn)
                                {
                                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.WHPSWDERROR"]);
                                    spcResult = "F";
                                }
                                break;
                            // Index dimension, looked up through GetIndx1.
                            case CommonRptHelper.SpcType.INDX:
                                spcValue = CommonHelper.GetIndx1("", out isIn);
                                if (spcValue.Length == 0 && isIn)
                                {
                                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.INDX1PSWDERROR"]);
                                    spcResult = "F";
                                }
                                break;
                            // Bank-account dimension, with its own message key.
                            case CommonRptHelper.SpcType.BACC:
                                spcValue = CommonHelper.GetBACC("", out isIn);
                                if (spcValue.Length == 0 && isIn)
                                {
                                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.BACCPSWDER"]);
                                    spcResult = "F";
                                }
                                break;
                            // Employee dimension; its message key is INV.HINT.YG_POWER.
                            case CommonRptHelper.SpcType.YG:
                                spcValue = CommonHelper.GetYg("", false, out isIn);
                                if (spcValue.Length == 0 && isIn)
                                {
                                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.YG_POWER"]);
                                    spcResult = "F";
                                }
                                break;
                            // POS-card dimension, the last member of SpcType.
                            case CommonRptHelper.SpcType.POSCARD:
                                spcValue = CommonHelper.GetPoscard("", out isIn);
                                if (spcValue.Length == 0 && isIn)
                                {
                                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.POS_POWER"]);
                                    spcResult = "F";
                                }
                                break;
                        }
                        // Returning here discards the fragments already built for earlier entries;
                        // the caller only sees "F".
                        if (!string.IsNullOrEmpty(spcResult))
                            return spcResult;
                        // An empty list with isIn false reaches this test and adds nothing,
                        // leaving the column unrestricted.
                        if (spcValue.Length > 0)
                        {
                            // For example, column "A.CUS_NO", list "C1;C2" and isIn true append "
                            // AND (A.CUS_NO  IN ('C1','C2') OR ISNULL(A.CUS_NO,'')='')".
                            sqlWhere.Append(CommonRptHelper.GetSpcSqlWhere(pair.Value, spcValue, isIn));
                        }
                    }
                }
            }
            return sqlWhere.ToString();
        }
        /// <summary>
        /// Short form: each fragment calls a database table function with the escaped user id, so
        /// no list is fetched to the client. CUST, CUST1 and PRDT first run one query through
        /// IsNeedSpcCtrl and add their fragment only when it finds rows. All other dimensions are
        /// always added. Every fragment also keeps rows whose column is NULL or empty.
        /// </summary>
        private static StringBuilder GetSpcCtrlSqlWhereByShort(
          Dictionary<CommonRptHelper.SpcType, string> _dict)
        {
            // Reused for the three probe queries; each probe is sent to the server by
            // IsNeedSpcCtrl.
            string sqlString = string.Empty;
            StringBuilder sqlWhere = new StringBuilder();
            foreach (KeyValuePair<CommonRptHelper.SpcType, string> pair in _dict)
            {
                switch (pair.Key)
                {
                    case CommonRptHelper.SpcType.DEP:
                        // With column "A.DEP" and user U1 this appends " AND (A.DEP IN (SELECT DEP
                        // FROM FN_GETDEPT('U1')) OR ISNULL(A.DEP,'') = '')". pair.Value is
                        // inserted as SQL text, not as a quoted literal.
                        sqlWhere.Append(string.Format(" AND ({0} IN (SELECT DEP FROM FN_GETDEPT('{1}')) OR ISNULL({0},'') = '')", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)));
                        break;
                    case CommonRptHelper.SpcType.CUST:
                        // The probe looks for any FX_SPC_PSWD row for the user with one of the
                        // customer control ids and a non-blank SPC_ID. With no such row, no
                        // customer filter is added at all.
                        sqlString = string.Format("SELECT 1 FROM FX_SPC_PSWD WHERE USR ='{0}' AND CTRL_ID IN ('CUST_DEP','CUST_SAL_NO','CUST_AREA_NO','CUST_CUS_NO','CUST_USR_NO','CUST_OBJ_ID2') AND ISNULL(SPC_ID,'') <> '' ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID));
                        if (CommonRptHelper.IsNeedSpcCtrl(sqlString))
                        {
                            // Added only after the probe found rows; it keeps rows whose customer
                            // is returned by FN_GETCUST for the user, or whose customer column is
                            // empty.
                            sqlWhere.Append(string.Format(" AND ({0} IN (SELECT CUS_NO FROM FN_GETCUST('{1}')) OR ISNULL({0},'') = '')", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)));
                        }
                        break;
                    case CommonRptHelper.SpcType.CUST1:
                        // The CUST1 probe checks the PRE_CUST_* control ids rather than the CUST_*
                        // ones used above.
                        sqlString = string.Format("SELECT 1 FROM FX_SPC_PSWD WHERE USR ='{0}' AND CTRL_ID IN ('PRE_CUST_DEP','PRE_CUST_SAL_NO','PRE_CUST_AREA_NO','PRE_CUST_CUS_NO','PRE_CUST_USR_NO') AND ISNULL(SPC_ID,'') <> '' ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID));
                        if (CommonRptHelper.IsNeedSpcCtrl(sqlString))
                        {
                            // Allowed customers are the union of FN_GETCUST for the user and
                            // UFN_GETPRECUST for the company and user. Here the empty-column test
                            // comes first inside the parentheses.
                            sqlWhere.Append(string.Format(" AND ( ISNULL({0},'') = '' OR ({0} IN (SELECT CUS_NO FROM FN_GETCUST('{1}') UNION SELECT CUS_NO FROM UFN_GETPRECUST('{2}','{1}'))))", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), CommonRptHelper.EscapeSqlText(LoginUserHelper.COMPNO)));
                        }
                        break;
                    case CommonRptHelper.SpcType.PRDT:
                        // The product probe covers the department, index, kind and product-number
                        // control ids.
                        sqlString = string.Format("SELECT 1 FROM FX_SPC_PSWD WHERE USR ='{0}' AND CTRL_ID IN ('PRDT_DEP','PRDT_IDX_NO','PRDT_KND','PRDT_PRD_NO') AND ISNULL(SPC_ID,'') <> '' ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID));
                        if (CommonRptHelper.IsNeedSpcCtrl(sqlString))
                        {
                            sqlWhere.Append(string.Format(" AND ({0} IN (SELECT PRD_NO FROM FN_GETPRDT('{1}')) OR ISNULL({0},'') = '')", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)));
                        }
                        break;
                    case CommonRptHelper.SpcType.SALM:
                        // Sales, warehouse, index, bank, employee and card fragments are added
                        // unconditionally, each through its own table function.
                        sqlWhere.Append(string.Format(" AND ({0} IN (SELECT SAL_NO FROM FN_GETSALM('{1}')) OR ISNULL({0},'') = '')", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)));
                        break;
                    case CommonRptHelper.SpcType.WH:
                        sqlWhere.Append(string.Format(" AND ({0} IN (SELECT WH FROM fn_GetMY_WH('{1}')) OR ISNULL({0},'') = '')", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)));
                        break;
                    case CommonRptHelper.SpcType.INDX:
                        sqlWhere.Append(string.Format(" AND ({0} IN (SELECT IDX1 FROM fn_GetINDX1('{1}')) OR ISNULL({0},'') = '')", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)));
                        break;
                    case CommonRptHelper.SpcType.BACC:
                        sqlWhere.Append(string.Format(" AND ({0} IN (SELECT BACC_NO FROM fn_GetBACC('{1}')) OR ISNULL({0},'') = '')", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)));
                        break;
                    case CommonRptHelper.SpcType.YG:
                        sqlWhere.Append(string.Format(" AND ({0} IN (SELECT YG_NO FROM fn_GetYG('{1}')) OR ISNULL({0},'') = '')", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)));
                        break;
                    case CommonRptHelper.SpcType.POSCARD:
                        sqlWhere.Append(string.Format(" AND ({0} IN (SELECT CARD_NO FROM fn_GetPosCard('{1}')) OR ISNULL({0},'') = '')", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)));
                        break;
                }
            }
            // Returned as a StringBuilder; GetSpcCtrlSqlWhere turns it into the final string.
            return sqlWhere;
        }
        /// <summary>
        /// Sends the given SQL text under key SQL_STRING to the "Report.rem" service. Returns true
        /// only when the first returned table has at least one row; a null result or a result
        /// without tables gives false.
        /// </summary>
        public static bool IsNeedSpcCtrl(string sqlString)
        {
            bool isNeedSpcCtrl = false;
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["SQL_STRING"] = sqlString;
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Report.rem", dictionary);
            if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
            {
                isNeedSpcCtrl = true;
            }
            return isNeedSpcCtrl;
        }
        /// <summary>
        /// One service round trip per call, asking for CTRL_ID RPT_SPC_CTRL; only the exact string
        /// "T" counts as on, so null, "" or "t" all mean off.
        /// </summary>
        public static bool IsOpenSpcCtrl()
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["CTRL_ID"] = "RPT_SPC_CTRL";
            return CStringDataManager.GetString("Report.rem", dictionary) == "T";
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, for example
        /// O'Neil becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// Turns a ';'-separated value list into restriction text for one or more columns. With a
        /// '|' in _columnType, the columns are alternatives: a row passes if any one column
        /// matches. Otherwise the columns are split on ';' and every one of them must match. In
        /// both shapes, an empty column also passes.
        /// </summary>
        private static string GetSpcSqlWhere(string _columnType, string _spcResult, bool _isIn)
        {
            string sqlWhere = string.Empty;
            // '|' takes precedence; a string containing both '|' and ';' is split on '|' only.
            if (_columnType.IndexOf("|") >= 0)
            {
                foreach (string column in _columnType.Split('|'))
                {
                    // Slots 0 and 3 both hold the column, once for the IN test and once for the
                    // empty test.
                    object[] formatArgs = new object[4]
                    {
            column,
            null,
            null,
            null
                    };
                    // isIn false produces "NOT IN", turning the list into an exclusion list.
                    formatArgs[1] = _isIn ? "" : "NOT";
                    // Quotes are doubled, then each ';' becomes "','" to form the inner part of an
                    // IN list, and every "IsNull" text is removed. For example "A;IsNull" becomes
                    // "A','" and the clause reads IN ('A','').
                    formatArgs[2] = _spcResult.Replace("'", "''").Replace(";", "','").Replace("IsNull", "");
                    formatArgs[3] = column;
                    // Each column adds an OR branch, so with "X.C|Y.C" and list "A" the string
                    // becomes " OR (X.C  IN ('A') OR ISNULL(X.C,'')='') OR (Y.C ...)".
                    sqlWhere += string.Format(" OR ({0} {1} IN ('{2}') OR ISNULL({3},'')='')", formatArgs);
                }
                // The always-false "1 <> 1" seeds the group so the first generated " OR" parses;
                // the whole group is then ANDed onto the query.
                sqlWhere = string.Format(" AND ( 1 <> 1 {0} )", sqlWhere);
            }
            else
            {
                // Without '|', a single column name also lands here as a one-item split.
                foreach (string column in _columnType.Split(';'))
                {
                    object[] formatArgs = new object[4]
                    {
            column,
            null,
            null,
            null
                    };
                    formatArgs[1] = _isIn ? "" : "NOT";
                    formatArgs[2] = _spcResult.Replace("'", "''").Replace(";", "','").Replace("IsNull", "");
                    formatArgs[3] = column;
                    // Each column contributes its own AND term, so with two columns a row must
                    // satisfy both.
                    sqlWhere += string.Format(" AND ({0} {1} IN ('{2}') OR ISNULL({3},'')='')", formatArgs);
                }
            }
            return sqlWhere;
        }
        /// <summary>
        /// Skipped when RPT_SPC_CTRL is off or compBoss is "T". Otherwise it sends the dimension
        /// map to the "SpcPswdTemp.rem" service, keyed by enum member name, and the call is made
        /// only for its effect on the server since the returned string is ignored.
        /// </summary>
        public static void RunUpdateSpcPswdTemp(
          Dictionary<SpcPswdHelper.SpcTempType, string> dictSpcType, string compBoss)
        {
            if (!CommonRptHelper.IsOpenSpcCtrl() || !(compBoss != "T"))
                return;
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            foreach (KeyValuePair<SpcPswdHelper.SpcTempType, string> keyValuePair in dictSpcType)
            {
                // Enum ToString yields the member name, so ClassNo is sent under key "ClassNo";
                // later entries with the same name would overwrite earlier ones.
                dictionary[keyValuePair.Key.ToString()] = keyValuePair.Value;
            }
            // A caller may pass its own SET_SPC_PSWD_TEMP entry; only when absent is "T" supplied.
            if (!dictionary.ContainsKey("SET_SPC_PSWD_TEMP"))
            {
                dictionary["SET_SPC_PSWD_TEMP"] = "T";
            }
            CStringDataManager.GetString("SpcPswdTemp.rem", dictionary);
        }
        /// <summary>
        /// Returns INNER JOIN text that limits the caller's query to rows whose column values
        /// appear in SPC_PSWD_TEMP for the current user. CTRL_ID is the enum member's integer
        /// value, and the alias is SPT_ followed by the member name. ClassNo, CustomerNo, SalesNo
        /// and WarehouseNo accept two columns separated by ',', ';' or '|'. Returns an empty
        /// builder when control is off or compBoss is "T".
        /// </summary>
        public static StringBuilder GetSpcCtrlSqlInnerJoinStr(
          Dictionary<SpcPswdHelper.SpcTempType, string> _dict, string compBoss)
        {
            StringBuilder sqlWhere = new StringBuilder();
            if (!CommonRptHelper.IsOpenSpcCtrl() || !(compBoss != "T"))
                return sqlWhere;
            foreach (KeyValuePair<SpcPswdHelper.SpcTempType, string> pair in _dict)
            {
                switch (pair.Key)
                {
                    case SpcPswdHelper.SpcTempType.ClassNo:
                        // Empty items are dropped, so "A.DEP," counts as one column and takes the
                        // single-column join below.
                        string[] valueItems1 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        // Only the first two items are used; a third column is ignored in this
                        // overload.
                        if (valueItems1.Length > 1)
                        {
                            // Pairs every stored value of this user and CTRL_ID with every other
                            // one, itself included. This lets one join test two columns at once:
                            // each column must hold one of the stored values.
                            string inSql3 = " SELECT A.USR,A.CTRL_ID,A.CTRL_VALUE AS CTRL_VALUE_A,B.CTRL_VALUE AS CTRL_VALUE_B " + Environment.NewLine + " FROM SPC_PSWD_TEMP A" + Environment.NewLine + " LEFT JOIN  SPC_PSWD_TEMP B ON A.USR = B.USR AND A.CTRL_ID = B.CTRL_ID" + Environment.NewLine + " WHERE A.USR = '{0}' AND B.CTRL_ID='{1}' ";
                            string subQuery = string.Format(inSql3, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.ClassNo));
                            // Each column is wrapped in ISNULL(...,''), so a NULL column matches
                            // only a stored empty value.
                            sqlWhere.Append(string.Format(" INNER JOIN  ({0}) SPT_{1} ON  SPT_{1}.CTRL_VALUE_A = ISNULL({2},'')  AND SPT_{1}.CTRL_VALUE_B =ISNULL({3},'')", subQuery, SpcPswdHelper.SpcTempType.ClassNo, valueItems1[0], valueItems1[1]));
                            // Breaks out of the switch so the single-column join below is not
                            // appended as well.
                            break;
                        }
                        // Single column: rows whose column value has no SPC_PSWD_TEMP entry for
                        // the user and CTRL_ID are dropped by the INNER JOIN; pair.Value is
                        // inserted as an SQL expression.
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.ClassNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.ClassNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.CustomerNo:
                        string[] valueItems2 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems2.Length > 1)
                        {
                            string inSql = " SELECT A.USR,A.CTRL_ID,A.CTRL_VALUE AS CTRL_VALUE_A,B.CTRL_VALUE AS CTRL_VALUE_B " + Environment.NewLine + " FROM SPC_PSWD_TEMP A" + Environment.NewLine + " LEFT JOIN  SPC_PSWD_TEMP B ON A.USR = B.USR AND A.CTRL_ID = B.CTRL_ID" + Environment.NewLine + " WHERE A.USR = '{0}' AND B.CTRL_ID='{1}' ";
                            string subQuery = string.Format(inSql, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CustomerNo));
                            sqlWhere.Append(string.Format(" INNER JOIN  ({0}) SPT_{1} ON  SPT_{1}.CTRL_VALUE_A = ISNULL({2},'')  AND SPT_{1}.CTRL_VALUE_B =ISNULL({3},'')", subQuery, SpcPswdHelper.SpcTempType.CustomerNo, valueItems2[0], valueItems2[1]));
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.CustomerNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CustomerNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.PreCustomerNo:
                        // PreCustomerNo, ProductNo and the remaining members are never split;
                        // pair.Value is used whole as one expression.
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.PreCustomerNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.PreCustomerNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.ProductNo:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.ProductNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.ProductNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.SalesNo:
                        string[] valueItems3 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems3.Length > 1)
                        {
                            string inSql2 = " SELECT A.USR,A.CTRL_ID,A.CTRL_VALUE AS CTRL_VALUE_A,B.CTRL_VALUE AS CTRL_VALUE_B " + Environment.NewLine + " FROM SPC_PSWD_TEMP A" + Environment.NewLine + " LEFT JOIN  SPC_PSWD_TEMP B ON A.USR = B.USR AND A.CTRL_ID = B.CTRL_ID" + Environment.NewLine + " WHERE A.USR = '{0}' AND B.CTRL_ID='{1}' ";
                            string subQuery = string.Format(inSql2, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.SalesNo));
                            sqlWhere.Append(string.Format(" INNER JOIN  ({0}) SPT_{1} ON  SPT_{1}.CTRL_VALUE_A = ISNULL({2},'')  AND SPT_{1}.CTRL_VALUE_B =ISNULL({3},'')", subQuery, SpcPswdHelper.SpcTempType.SalesNo, valueItems3[0], valueItems3[1]));
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.SalesNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.SalesNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.WarehouseNo:
                        string[] valueItems4 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems4.Length > 1)
                        {
                            string inSql4 = " SELECT A.USR,A.CTRL_ID,A.CTRL_VALUE AS CTRL_VALUE_A,B.CTRL_VALUE AS CTRL_VALUE_B " + Environment.NewLine + " FROM SPC_PSWD_TEMP A" + Environment.NewLine + " LEFT JOIN  SPC_PSWD_TEMP B ON A.USR = B.USR AND A.CTRL_ID = B.CTRL_ID" + Environment.NewLine + " WHERE A.USR = '{0}' AND B.CTRL_ID='{1}' ";
                            string subQuery = string.Format(inSql4, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.WarehouseNo));
                            sqlWhere.Append(string.Format(" INNER JOIN  ({0}) SPT_{1} ON  SPT_{1}.CTRL_VALUE_A = ISNULL({2},'')  AND SPT_{1}.CTRL_VALUE_B =ISNULL({3},'')", subQuery, SpcPswdHelper.SpcTempType.WarehouseNo, valueItems4[0], valueItems4[1]));
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.WarehouseNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.WarehouseNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.Idx1Idx2Idx3:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.Idx1Idx2Idx3, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.Idx1Idx2Idx3)));
                        break;
                    case SpcPswdHelper.SpcTempType.BankAccount:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.BankAccount, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.BankAccount)));
                        break;
                    case SpcPswdHelper.SpcTempType.EmployeeNumber:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.EmployeeNumber, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.EmployeeNumber)));
                        break;
                    case SpcPswdHelper.SpcTempType.CardNumber:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.CardNumber, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CardNumber)));
                        break;
                }
            }
            return sqlWhere;
        }
        /// <summary>
        /// Same joins as the two-argument overload, except that two or more columns produce one
        /// LEFT JOIN per column, aliased SPT_&lt;Member&gt;_&lt;index&gt;. The matching test is
        /// appended to ctrlSqlwhere, so a row passes when any one column has a stored value.
        /// ctrlSqlwhere must reach the caller's WHERE clause, because the LEFT JOINs alone remove
        /// no rows. _htParam is read with ContainsKey, so it must not be null.
        /// </summary>
        public static StringBuilder GetSpcCtrlSqlInnerJoinStr(
          Dictionary<SpcPswdHelper.SpcTempType, string> _dict,
          string compBoss,
          out string ctrlSqlwhere, Hashtable _htParam)
        {
            // Reset so the out value is "" whenever control is off or compBoss is "T".
            ctrlSqlwhere = "";
            StringBuilder sqlWhere = new StringBuilder();
            if (!CommonRptHelper.IsOpenSpcCtrl() || !(compBoss != "T"))
                return sqlWhere;
            foreach (KeyValuePair<SpcPswdHelper.SpcTempType, string> pair in _dict)
            {
                switch (pair.Key)
                {
                    case SpcPswdHelper.SpcTempType.ClassNo:
                        string[] valueItems1 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        // Unlike the two-argument overload, every item is used here, not just the
                        // first two.
                        if (valueItems1.Length > 1)
                        {
                            string indexStr1 = "";
                            string ctrlSqlwhere1 = " AND ( ";
                            for (int index = 0; index < valueItems1.Length; ++index)
                            {
                                // With "A.DEP;B.DEP" this adds LEFT JOINs SPT_ClassNo_0 on A.DEP
                                // and SPT_ClassNo_1 on B.DEP. ctrlSqlwhere gains " AND (
                                // ISNULL(SPT_ClassNo_0.CTRL_VALUE,'') <> '' OR
                                // ISNULL(SPT_ClassNo_1.CTRL_VALUE,'') <> ''  ) ".
                                indexStr1 = indexStr1 + string.Format("  LEFT JOIN  SPC_PSWD_TEMP SPT_{0}_{1} ON  SPT_{0}_{1}.CTRL_VALUE={2} AND  SPT_{0}_{1}.USR = '{3}' AND SPT_{0}_{1}.CTRL_ID='{4}' ", SpcPswdHelper.SpcTempType.ClassNo, index, valueItems1[index], CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.ClassNo)) + Environment.NewLine;
                                // Only the first term omits OR, so the parenthesized list stays
                                // well formed.
                                if (index == 0)
                                    ctrlSqlwhere1 += string.Format(" ISNULL(SPT_{0}_{1}.CTRL_VALUE,'') <> '' ", SpcPswdHelper.SpcTempType.ClassNo, index);
                                else
                                    ctrlSqlwhere1 += string.Format(" OR ISNULL(SPT_{0}_{1}.CTRL_VALUE,'') <> '' ", SpcPswdHelper.SpcTempType.ClassNo, index);
                            }
                            string matchWhere = ctrlSqlwhere1 + " ) ";
                            sqlWhere.Append(indexStr1);
                            // += lets several multi-column dimensions each add their own AND
                            // group.
                            ctrlSqlwhere += matchWhere;
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.ClassNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.ClassNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.CustomerNo:
                        string[] valueItems2 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems2.Length > 1)
                        {
                            string indexStr1 = "";
                            string ctrlSqlwhere1 = " AND ( ";
                            for (int index = 0; index < valueItems2.Length; ++index)
                            {
                                indexStr1 = indexStr1 + string.Format("  LEFT JOIN  SPC_PSWD_TEMP SPT_{0}_{1} ON  SPT_{0}_{1}.CTRL_VALUE={2} AND  SPT_{0}_{1}.USR = '{3}' AND SPT_{0}_{1}.CTRL_ID='{4}' ", SpcPswdHelper.SpcTempType.CustomerNo, index, valueItems2[index], CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CustomerNo)) + Environment.NewLine;
                                if (index == 0)
                                    ctrlSqlwhere1 += string.Format(" ISNULL(SPT_{0}_{1}.CTRL_VALUE,'') <> '' ", SpcPswdHelper.SpcTempType.CustomerNo, index);
                                else
                                    ctrlSqlwhere1 += string.Format(" OR ISNULL(SPT_{0}_{1}.CTRL_VALUE,'') <> '' ", SpcPswdHelper.SpcTempType.CustomerNo, index);
                            }
                            string matchWhere = ctrlSqlwhere1 + " ) ";
                            sqlWhere.Append(indexStr1);
                            ctrlSqlwhere += matchWhere;
                            break;
                        }
                        // For programs REP_IJLIST and REP_IJSTAT (compared case-insensitively), a
                        // single customer column gets a LEFT JOIN that removes no rows and adds no
                        // ctrlSqlwhere term. Every other caller gets the INNER JOIN.
                        if (_htParam.ContainsKey("PGM"))
                        {
                            if (_htParam["PGM"].ToString().ToUpper() == "REP_IJLIST" || _htParam["PGM"].ToString().ToUpper() == "REP_IJSTAT")
                                sqlWhere.Append(string.Format(" LEFT JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.CustomerNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CustomerNo)));
                            else
                                sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.CustomerNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CustomerNo)));
                        }
                        else
                            sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.CustomerNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CustomerNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.PreCustomerNo:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.PreCustomerNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.PreCustomerNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.ProductNo:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.ProductNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.ProductNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.SalesNo:
                        string[] valueItems3 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        // Sales columns get one more alternative than the other dimensions: a row
                        // also passes when every sales column is NULL or empty.
                        if (valueItems3.Length > 1)
                        {
                            string indexStr1 = "";
                            string ctrlSqlwhere1 = " AND ( ";
                            string allEmptyWhere = "";
                            for (int index = 0; index < valueItems3.Length; ++index)
                            {
                                indexStr1 = indexStr1 + string.Format("  LEFT JOIN  SPC_PSWD_TEMP SPT_{0}_{1} ON  SPT_{0}_{1}.CTRL_VALUE={2} AND  SPT_{0}_{1}.USR = '{3}' AND SPT_{0}_{1}.CTRL_ID='{4}' ", SpcPswdHelper.SpcTempType.SalesNo, index, valueItems3[index], CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.SalesNo)) + Environment.NewLine;
                                if (index == 0)
                                {
                                    ctrlSqlwhere1 += string.Format("  ISNULL(SPT_{0}_{1}.CTRL_VALUE,'') <> ''  ", SpcPswdHelper.SpcTempType.SalesNo, index);
                                    // allEmptyWhere ANDs one emptiness test per column; the first
                                    // term has no leading AND.
                                    allEmptyWhere += string.Format("  ISNULL({0},'') = '' ", valueItems3[index]);
                                }
                                else
                                {
                                    ctrlSqlwhere1 += string.Format(" OR ISNULL(SPT_{0}_{1}.CTRL_VALUE,'') <> ''  ", SpcPswdHelper.SpcTempType.SalesNo, index, valueItems3[index]);
                                    allEmptyWhere += string.Format(" AND ISNULL({0},'') = '' ", valueItems3[index]);
                                }
                            }
                            // For columns X and Y the group ends as "... OR
                            // ISNULL(SPT_SalesNo_1.CTRL_VALUE,'') <> '' OR (  ISNULL(X,'') = ''
                            // AND ISNULL(Y,'') = '' ) ) ".
                            string ctrlSqlwhere2 = ctrlSqlwhere1 + string.Format(" OR ({0}) ", allEmptyWhere);
                            string ctrlSqlwhere3 = ctrlSqlwhere2 + " ) ";
                            sqlWhere.Append(indexStr1);
                            ctrlSqlwhere += ctrlSqlwhere3;
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.SalesNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.SalesNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.WarehouseNo:
                        string[] valueItems4 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        // Warehouse columns follow the ClassNo pattern: any one matching column is
                        // enough, with no all-empty alternative.
                        if (valueItems4.Length > 1)
                        {
                            string indexStr1 = "";
                            string ctrlSqlwhere1 = " AND ( ";
                            for (int index = 0; index < valueItems4.Length; ++index)
                            {
                                indexStr1 = indexStr1 + string.Format("  LEFT JOIN  SPC_PSWD_TEMP SPT_{0}_{1} ON  SPT_{0}_{1}.CTRL_VALUE={2} AND  SPT_{0}_{1}.USR = '{3}' AND SPT_{0}_{1}.CTRL_ID='{4}' ", SpcPswdHelper.SpcTempType.WarehouseNo, index, valueItems4[index], CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.WarehouseNo)) + Environment.NewLine;
                                if (index == 0)
                                    ctrlSqlwhere1 += string.Format(" ISNULL(SPT_{0}_{1}.CTRL_VALUE,'') <> '' ", SpcPswdHelper.SpcTempType.WarehouseNo, index);
                                else
                                    ctrlSqlwhere1 += string.Format(" OR ISNULL(SPT_{0}_{1}.CTRL_VALUE,'') <> '' ", SpcPswdHelper.SpcTempType.WarehouseNo, index);
                            }
                            string matchWhere = ctrlSqlwhere1 + " ) ";
                            sqlWhere.Append(indexStr1);
                            ctrlSqlwhere += matchWhere;
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.WarehouseNo, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.WarehouseNo)));
                        break;
                    case SpcPswdHelper.SpcTempType.Idx1Idx2Idx3:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.Idx1Idx2Idx3, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.Idx1Idx2Idx3)));
                        break;
                    case SpcPswdHelper.SpcTempType.BankAccount:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.BankAccount, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.BankAccount)));
                        break;
                    case SpcPswdHelper.SpcTempType.EmployeeNumber:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.EmployeeNumber, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.EmployeeNumber)));
                        break;
                    case SpcPswdHelper.SpcTempType.CardNumber:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPC_PSWD_TEMP SPT_{0} ON  SPT_{0}.CTRL_VALUE={1} AND  SPT_{0}.USR = '{2}' AND SPT_{0}.CTRL_ID='{3}'", SpcPswdHelper.SpcTempType.CardNumber, pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CardNumber)));
                        break;
                }
            }
            return sqlWhere;
        }
        /// <summary>
        /// Delegates with an empty Hashtable, so there is no PGM entry and a single customer column
        /// always gets an INNER JOIN.
        /// </summary>
        public static StringBuilder GetSpcCtrlSqlInnerJoinStr(
          Dictionary<SpcPswdHelper.SpcTempType, string> _dict,
          string compBoss,
          out string ctrlSqlwhere)
        {
            Hashtable _htParam = new Hashtable();
            return CommonRptHelper.GetSpcCtrlSqlInnerJoinStr(_dict, compBoss, out ctrlSqlwhere, _htParam);
        }
        /// <summary>
        /// Joins the user's SPCP_* tables directly instead of SPC_PSWD_TEMP. In every join, a table
        /// row whose value is '###@' matches any column value, so such a row makes that dimension
        /// unrestricted. Multi-column dimensions use only the first two items, as in the
        /// SPC_PSWD_TEMP version.
        /// </summary>
        public static StringBuilder GetSpcCtrlSqlInnerJoinSpcpStr(
          Dictionary<SpcPswdHelper.SpcTempType, string> _dict,
          string compBoss)
        {
            StringBuilder sqlWhere = new StringBuilder();
            if (!CommonRptHelper.IsOpenSpcCtrl() || !(compBoss != "T"))
                return sqlWhere;
            foreach (KeyValuePair<SpcPswdHelper.SpcTempType, string> pair in _dict)
            {
                switch (pair.Key)
                {
                    case SpcPswdHelper.SpcTempType.ClassNo:
                        string[] valueItems1 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems1.Length > 1)
                        {
                            // Pairs each of the user's departments with each other one, itself
                            // included, so two department columns can be tested in one join.
                            string inSql3 = " SELECT A.USR,A.DEP AS DEP_A,B.DEP AS DEP_B " + Environment.NewLine + " FROM SPCP_DEPT A" + Environment.NewLine + " LEFT JOIN  SPCP_DEPT B ON A.USR = B.USR " + Environment.NewLine + " WHERE A.USR = '{0}' ";
                            string subQuery = string.Format(inSql3, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.ClassNo));
                            // Each column must equal a paired department, or the paired side must
                            // be '###@'. The alias is fixed as SPCP_DEPT_UN, so a given query can
                            // use this join only once.
                            sqlWhere.Append(string.Format(" INNER JOIN  ({0}) SPCP_DEPT_UN ON  ( SPCP_DEPT_UN.DEP_A = ISNULL({1},'')  OR ISNULL(SPCP_DEPT_UN.DEP_A,'') = '###@'  )  AND ( SPCP_DEPT_UN.DEP_B =ISNULL({2},'')  OR ISNULL(SPCP_DEPT_UN.DEP_B,'') = '###@'  )", subQuery, valueItems1[0], valueItems1[1]));
                            break;
                        }
                        // AND binds tighter than OR, so the condition reads as (this user and this
                        // department) or a '###@' row; the join alias is the table name itself.
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_DEPT SPCP_DEPT ON (SPCP_DEPT.USR = '{0}' AND SPCP_DEPT.DEP={1} ) OR ISNULL(SPCP_DEPT.DEP,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.CustomerNo:
                        string[] valueItems2 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems2.Length > 1)
                        {
                            string inSql3 = " SELECT A.USR,A.CUS_NO AS CUS_NO_A,B.CUS_NO AS CUS_NO_B " + Environment.NewLine + " FROM SPCP_CUST A" + Environment.NewLine + " LEFT JOIN  SPCP_CUST B ON A.USR = B.USR " + Environment.NewLine + " WHERE A.USR = '{0}' ";
                            string subQuery = string.Format(inSql3, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CustomerNo));
                            sqlWhere.Append(string.Format(" INNER JOIN  ({0}) SPCP_CUST_UN ON  ( SPCP_CUST_UN.CUS_NO_A = ISNULL({1},'')  OR ISNULL(SPCP_CUST_UN.CUS_NO_A,'') = '###@'  )  AND (SPCP_CUST_UN.CUS_NO_B =ISNULL({2},'')  OR ISNULL(SPCP_CUST_UN.CUS_NO_B,'') = '###@' )", subQuery, valueItems2[0], valueItems2[1]));
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_CUST SPCP_CUST ON ( SPCP_CUST.USR = '{0}' AND SPCP_CUST.CUS_NO={1} ) OR ISNULL(SPCP_CUST.CUS_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.PreCustomerNo:
                        // Customers from SPCP_CUST and SPCP_PRE_CUST are merged, then DISTINCT
                        // ensures that a customer in both tables joins only once, so report rows
                        // are not duplicated.
                        sqlWhere.Append(string.Format(" INNER JOIN  (SELECT DISTINCT CUS_NO FROM (SELECT CUS_NO FROM SPCP_CUST WHERE SPCP_CUST.USR = '{0}' UNION ALL SELECT CUS_NO FROM SPCP_PRE_CUST WHERE SPCP_PRE_CUST.USR = '{0}' ) CUST_ALL) CUST1 ON ( CUST1.CUS_NO={1} OR ISNULL(CUST1.CUS_NO,'') = '###@' ) ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.ProductNo:
                        // Product, index, bank, employee and card joins all follow the
                        // single-column pattern, with their own SPCP_* table and key column.
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_PRDT SPCP_PRDT ON (SPCP_PRDT.USR = '{0}' AND  SPCP_PRDT.PRD_NO={1} ) OR ISNULL(SPCP_PRDT.PRD_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.SalesNo:
                        string[] valueItems3 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems3.Length > 1)
                        {
                            // Same two-column pairing as departments, here over the user's
                            // SPCP_SALM rows.
                            string inSql3 = " SELECT A.USR,A.SAL_NO AS SAL_NO_A,B.SAL_NO AS SAL_NO_B " + Environment.NewLine + " FROM SPCP_SALM A" + Environment.NewLine + " LEFT JOIN  SPCP_SALM B ON A.USR = B.USR " + Environment.NewLine + " WHERE A.USR = '{0}' ";
                            string subQuery = string.Format(inSql3, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CustomerNo));
                            sqlWhere.Append(string.Format(" INNER JOIN  ({0}) SPCP_SALM_UN ON  ( SPCP_SALM_UN.SAL_NO_A = ISNULL({1},'')  OR ISNULL(SPCP_SALM_UN.SAL_NO_A,'') = '###@'  ) AND ( SPCP_SALM_UN.SAL_NO_B =ISNULL({2},'')  OR ISNULL(SPCP_SALM_UN.SAL_NO_B,'') = '###@'  )", subQuery, valueItems3[0], valueItems3[1]));
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_SALM SPCP_SALM ON ( SPCP_SALM.USR = '{0}' AND  SPCP_SALM.SAL_NO={1}  ) OR ISNULL(SPCP_SALM.SAL_NO,'') = '###@' ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.WarehouseNo:
                        string[] valueItems4 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems4.Length > 1)
                        {
                            // Same two-column pairing over SPCP_MY_WH, aliased SPCP_MY_WH_UN.
                            string inSql3 = " SELECT A.USR,A.WH AS WH_A,B.WH AS WH_B " + Environment.NewLine + " FROM SPCP_MY_WH A" + Environment.NewLine + " LEFT JOIN  SPCP_MY_WH B ON A.USR = B.USR " + Environment.NewLine + " WHERE A.USR = '{0}' ";
                            string subQuery = string.Format(inSql3, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), Convert.ToInt32(SpcPswdHelper.SpcTempType.CustomerNo));
                            sqlWhere.Append(string.Format(" INNER JOIN  ({0}) SPCP_MY_WH_UN ON ( SPCP_MY_WH_UN.WH_A = ISNULL({1},'') OR ISNULL(SPCP_MY_WH_UN.WH_A,'') = '###@'  ) AND (SPCP_MY_WH_UN.WH_B =ISNULL({2},'')  OR ISNULL(SPCP_MY_WH_UN.WH_B,'') = '###@'  )", subQuery, valueItems4[0], valueItems4[1]));
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_MY_WH SPCP_MY_WH ON ( SPCP_MY_WH.USR = '{0}' AND  SPCP_MY_WH.WH={1}  ) OR ISNULL(SPCP_MY_WH.WH,'') = '###@' ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.Idx1Idx2Idx3:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_INDX1 SPCP_INDX1 ON ( SPCP_INDX1.USR = '{0}' AND SPCP_INDX1.IDX1={1} ) OR ISNULL(SPCP_INDX1.IDX1,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.BankAccount:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_BACC SPCP_BACC ON ( SPCP_BACC.USR = '{0}' AND  SPCP_BACC.BACC_NO={1} ) OR ISNULL(SPCP_BACC.BACC_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.EmployeeNumber:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_MF_YG SPCP_MF_YG ON ( SPCP_MF_YG.USR = '{0}' AND  SPCP_MF_YG.YG_NO={1}  ) OR ISNULL(SPCP_MF_YG.YG_NO,'') = '###@' ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.CardNumber:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_POSCARD SPCP_POSCARD ON ( SPCP_POSCARD.USR = '{0}' AND  SPCP_POSCARD.CARD_NO={1} ) OR ISNULL(SPCP_POSCARD.CARD_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                }
            }
            return sqlWhere;
        }
        /// <summary>
        /// Delegates with an empty Hashtable, so a single customer column always gets an INNER
        /// JOIN.
        /// </summary>
        public static StringBuilder GetSpcCtrlSqlInnerJoinSpcpStr(
          Dictionary<SpcPswdHelper.SpcTempType, string> _dict,
          string compBoss,
          out string ctrlSqlwhere)
        {
            Hashtable _htParam = new Hashtable();
            return CommonRptHelper.GetSpcCtrlSqlInnerJoinSpcpStr(_dict, compBoss, out ctrlSqlwhere, _htParam);
        }
        /// <summary>
        /// SPCP counterpart of the four-argument SPC_PSWD_TEMP builder. Multi-column dimensions
        /// become one LEFT JOIN per column plus an "any column matched" group in ctrlSqlwhere. The
        /// SalesNo group also accepts rows whose sales columns are all empty. Returns empty text
        /// and an empty ctrlSqlwhere when control is off or compBoss is "T".
        /// </summary>
        public static StringBuilder GetSpcCtrlSqlInnerJoinSpcpStr(
          Dictionary<SpcPswdHelper.SpcTempType, string> _dict,
          string compBoss,
          out string ctrlSqlwhere, Hashtable _htParam)
        {
            ctrlSqlwhere = "";
            StringBuilder sqlWhere = new StringBuilder();
            if (!CommonRptHelper.IsOpenSpcCtrl() || !(compBoss != "T"))
                return sqlWhere;
            foreach (KeyValuePair<SpcPswdHelper.SpcTempType, string> pair in _dict)
            {
                switch (pair.Key)
                {
                    case SpcPswdHelper.SpcTempType.ClassNo:
                        string[] valueItems1 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems1.Length > 1)
                        {
                            string indexStr1 = "";
                            string ctrlSqlwhere1 = " AND ( ";
                            for (int index = 0; index < valueItems1.Length; ++index)
                            {
                                // Aliases are SPCP_DEPT_<index>, so columns "A.DEP,B.DEP" give
                                // SPCP_DEPT_0 and SPCP_DEPT_1. A '###@' row joins for any column
                                // value, which makes the <> '' test true for that alias.
                                indexStr1 = indexStr1 + string.Format("  LEFT JOIN  SPCP_DEPT SPCP_DEPT_{0} ON  ( SPCP_DEPT_{0}.DEP={1} AND   SPCP_DEPT_{0}.USR = '{2}' ) OR ISNULL(SPCP_DEPT_{0}.DEP,'') = '###@'    ", index, valueItems1[index], CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)) + Environment.NewLine;
                                if (index == 0)
                                {
                                    ctrlSqlwhere1 += string.Format(" ISNULL(SPCP_DEPT_{0}.DEP,'') <> '' ", index);
                                }
                                else
                                {
                                    ctrlSqlwhere1 += string.Format(" OR ISNULL(SPCP_DEPT_{0}.DEP,'') <> '' ", index);
                                }
                            }
                            // The group is closed here and ANDed onto any groups earlier
                            // dimensions added to ctrlSqlwhere.
                            string matchWhere = ctrlSqlwhere1 + " ) ";
                            sqlWhere.Append(indexStr1);
                            ctrlSqlwhere += matchWhere;
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_DEPT SPCP_DEPT ON ( SPCP_DEPT.USR = '{0}' AND SPCP_DEPT.DEP={1} ) OR ISNULL(SPCP_DEPT.DEP,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.CustomerNo:
                        string[] valueItems2 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems2.Length > 1)
                        {
                            string indexStr1 = "";
                            string ctrlSqlwhere1 = " AND ( ";
                            for (int index = 0; index < valueItems2.Length; ++index)
                            {
                                // Customer aliases are SPCP_CUST_<index>; the WHERE group checks
                                // CUS_NO rather than a CTRL_VALUE column.
                                indexStr1 = indexStr1 + string.Format("  LEFT JOIN  SPCP_CUST SPCP_CUST_{0} ON  ( SPCP_CUST_{0}.CUS_NO={1} AND   SPCP_CUST_{0}.USR = '{2}' ) OR ISNULL(SPCP_CUST_{0}.CUS_NO,'') = '###@' ", index, valueItems2[index], CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)) + Environment.NewLine;
                                if (index == 0)
                                    ctrlSqlwhere1 += string.Format(" ISNULL(SPCP_CUST_{0}.CUS_NO,'') <> '' ", index);
                                else
                                    ctrlSqlwhere1 += string.Format(" OR ISNULL(SPCP_CUST_{0}.CUS_NO,'') <> '' ", index);
                            }
                            string matchWhere = ctrlSqlwhere1 + " ) ";
                            sqlWhere.Append(indexStr1);
                            ctrlSqlwhere += matchWhere;
                            break;
                        }
                        // PGM REP_IJLIST or REP_IJSTAT turns the single-column customer join into
                        // a LEFT JOIN that keeps every row; any other PGM value, or no PGM at all,
                        // keeps the INNER JOIN.
                        if (_htParam.ContainsKey("PGM"))
                        {
                            if (_htParam["PGM"].ToString().ToUpper() == "REP_IJLIST" || _htParam["PGM"].ToString().ToUpper() == "REP_IJSTAT")
                                sqlWhere.Append(string.Format(" LEFT JOIN  SPCP_CUST SPCP_CUST ON  ( SPCP_CUST.CUS_NO={0}  AND  SPCP_CUST.USR = '{1}' ) OR　ISNULL(SPCP_CUST.CUS_NO,'') = '###@'  ", pair.Value, CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)));
                            else
                                sqlWhere.Append(string.Format(" INNER JOIN  SPCP_CUST SPCP_CUST ON ( SPCP_CUST.USR = '{0}' AND SPCP_CUST.CUS_NO={1} ) OR ISNULL(SPCP_CUST.CUS_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        }
                        else
                            sqlWhere.Append(string.Format(" INNER JOIN  SPCP_CUST SPCP_CUST ON ( SPCP_CUST.USR = '{0}' AND SPCP_CUST.CUS_NO={1} ) OR ISNULL(SPCP_CUST.CUS_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.PreCustomerNo:
                        // Same merged, de-duplicated customer set as in the two-argument SPCP
                        // builder.
                        sqlWhere.Append(string.Format(" INNER JOIN  (SELECT DISTINCT CUS_NO FROM (SELECT CUS_NO FROM SPCP_CUST WHERE SPCP_CUST.USR = '{0}' UNION ALL SELECT CUS_NO FROM SPCP_PRE_CUST WHERE SPCP_PRE_CUST.USR = '{0}' ) CUST_ALL) CUST1 ON ( CUST1.CUS_NO={1} OR ISNULL(CUST1.CUS_NO,'') = '###@' ) ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.ProductNo:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_PRDT SPCP_PRDT ON ( SPCP_PRDT.USR = '{0}' AND  SPCP_PRDT.PRD_NO={1} ) OR ISNULL(SPCP_PRDT.PRD_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.SalesNo:
                        string[] valueItems3 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems3.Length > 1)
                        {
                            string indexStr1 = "";
                            string ctrlSqlwhere1 = " AND ( ";
                            string allEmptyWhere = "";
                            for (int index = 0; index < valueItems3.Length; ++index)
                            {
                                // Sales aliases are SPCP_SALM_<index>; each alias also accepts a
                                // '###@' row.
                                indexStr1 = indexStr1 + string.Format("  LEFT JOIN  SPCP_SALM SPCP_SALM_{0} ON  ( SPCP_SALM_{0}.SAL_NO={1} AND   SPCP_SALM_{0}.USR = '{2}' ) OR ISNULL(SPCP_SALM_{0}.SAL_NO,'') = '###@'    ", index, valueItems3[index], CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)) + Environment.NewLine;
                                if (index == 0)
                                {
                                    ctrlSqlwhere1 += string.Format(" ISNULL(SPCP_SALM_{0}.SAL_NO,'') <> '' ", index);
                                    allEmptyWhere += string.Format("  ISNULL({0},'') = '' ", valueItems3[index]);
                                }
                                else
                                {
                                    ctrlSqlwhere1 += string.Format(" OR ISNULL(SPCP_SALM_{0}.SAL_NO,'') <> '' ", index);
                                    allEmptyWhere += string.Format(" AND ISNULL({0},'') = '' ", valueItems3[index]);
                                }
                            }
                            // The all-empty alternative means a row with no sales person in any
                            // listed column still passes.
                            string ctrlSqlwhere2 = ctrlSqlwhere1 + string.Format(" OR ({0}) ", allEmptyWhere);
                            string ctrlSqlwhere3 = ctrlSqlwhere2 + " ) ";
                            sqlWhere.Append(indexStr1);
                            ctrlSqlwhere += ctrlSqlwhere3;
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_SALM SPCP_SALM ON ( SPCP_SALM.USR = '{0}' AND SPCP_SALM.SAL_NO={1} ) OR ISNULL(SPCP_SALM.SAL_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.WarehouseNo:
                        string[] valueItems4 = pair.Value.Split(new string[3]
                        {
              ",",
              ";",
              "|"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        if (valueItems4.Length > 1)
                        {
                            string indexStr1 = "";
                            string ctrlSqlwhere1 = " AND ( ";
                            for (int index = 0; index < valueItems4.Length; ++index)
                            {
                                // Warehouse aliases are SPCP_MY_WH_<index>, and the group has no
                                // all-empty alternative.
                                indexStr1 = indexStr1 + string.Format("  LEFT JOIN  SPCP_MY_WH SPCP_MY_WH_{0} ON  ( SPCP_MY_WH_{0}.WH={1} AND SPCP_MY_WH_{0}.USR = '{2}' )  OR ISNULL(SPCP_MY_WH_{0}.WH,'') = '###@'   ", index, valueItems4[index], CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID)) + Environment.NewLine;
                                if (index == 0)
                                {
                                    ctrlSqlwhere1 += string.Format(" ISNULL(SPCP_MY_WH_{0}.WH,'') <> '' ", index);
                                }
                                else
                                {
                                    ctrlSqlwhere1 += string.Format(" OR ISNULL(SPCP_MY_WH_{0}.WH,'') <> '' ", index);
                                }
                            }
                            string matchWhere = ctrlSqlwhere1 + " ) ";
                            sqlWhere.Append(indexStr1);
                            ctrlSqlwhere += matchWhere;
                            break;
                        }
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_MY_WH SPCP_MY_WH ON ( SPCP_MY_WH.USR = '{0}' AND  SPCP_MY_WH.WH={1} ) OR ISNULL(SPCP_MY_WH.WH,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.Idx1Idx2Idx3:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_INDX1 SPCP_INDX1 ON ( SPCP_INDX1.USR = '{0}' AND  SPCP_INDX1.IDX1={1} ) OR ISNULL(SPCP_INDX1.IDX1,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.BankAccount:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_BACC SPCP_BACC ON ( SPCP_BACC.USR = '{0}' AND  SPCP_BACC.BACC_NO={1} ) OR ISNULL(SPCP_BACC.BACC_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.EmployeeNumber:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_MF_YG SPCP_MF_YG ON  ( SPCP_MF_YG.USR = '{0}' AND  SPCP_MF_YG.YG_NO={1}  ) OR ISNULL(SPCP_MF_YG.YG_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                    case SpcPswdHelper.SpcTempType.CardNumber:
                        sqlWhere.Append(string.Format(" INNER JOIN  SPCP_POSCARD SPCP_POSCARD ON ( SPCP_POSCARD.USR = '{0}' AND  SPCP_POSCARD.CARD_NO={1}  ) OR ISNULL(SPCP_POSCARD.CARD_NO,'') = '###@'  ", CommonRptHelper.EscapeSqlText(LoginUserHelper.USERID), pair.Value));
                        break;
                }
            }
            return sqlWhere;
        }
        /// <summary>
        /// Convenience form: no row filter, no select field, no display field list, and no empty
        /// choice in the selector.
        /// </summary>
        public static void SetupConditionCtrl(
          CTextBox4Button textBox4Button,
          string queryWinID,
          ComboBox underComboBox)
        {
            CommonRptHelper.SetupConditionCtrl(textBox4Button, queryWinID, underComboBox, "", "", null, false);
        }
        /// <summary>
        /// Four settings are packed into Tag as "combo|T-or-F|displayFields|selectField", and
        /// textBox4Button_ButtonClick splits them back by position. None of them may contain '|',
        /// or the positions shift. rowFilter becomes both the local RowFilter and the SQLWhere
        /// passed to the selector.
        /// </summary>
        public static void SetupConditionCtrl(
          CTextBox4Button textBox4Button,
          string queryWinID,
          ComboBox underComboBox,
          string rowFilter,
          string selectField,
          string displayFields,
          bool hasNullValue)
        {
            // A null combo gives an empty first slot, so the click handler skips the
            // first-value-only check; a null displayFields formats as an empty slot.
            textBox4Button.Tag = string.Format("{0}|{1}|{2}|{3}", new object[4]
            {
        underComboBox == null ? "" : underComboBox.Name,
        hasNullValue.ToString().ToUpper().Substring(0, 1),
        displayFields,
        selectField
            });
            textBox4Button.QueryWinID = queryWinID;
            textBox4Button.RowFilter = rowFilter;
            textBox4Button.SQLWhere = rowFilter;
            // ReturnFieldName is also the column that the Leave handler filters on when the data
            // has no single-column primary key.
            textBox4Button.ReturnFieldName = selectField;
            // Removing before adding keeps a repeated setup on the same box from attaching the
            // handler twice; removing a handler that was never attached has no effect.
            textBox4Button.ButtonClick -= new EventHandler(CommonRptHelper.textBox4Button_ButtonClick);
            textBox4Button.ButtonClick += new EventHandler(CommonRptHelper.textBox4Button_ButtonClick);
            textBox4Button.Leave -= new EventHandler(CommonRptHelper.textBox4Button_Leave);
            textBox4Button.Leave += new EventHandler(CommonRptHelper.textBox4Button_Leave);
        }
        /// <summary>
        /// On leaving the box with changed text, checks each ';'-separated key against the local
        /// data behind QueryWinID. It shows a message and stops at the first key that is not found.
        /// Non-local sources, an empty QueryWinID or unchanged text skip the check.
        /// </summary>
        private static void textBox4Button_Leave(object sender, EventArgs e)
        {
            CTextBox4Button cddls = sender as CTextBox4Button;
            if (string.IsNullOrEmpty(cddls.QueryWinID) || !(cddls.Text != cddls.OldText))
                return;
            // The item is found by QueryWinID; an unknown id or a non-local source ends the check
            // without a message.
            QueryWinItem queryWinItem = QueryWinHelper.ItemManager[cddls.QueryWinID];
            if (queryWinItem == null || queryWinItem.SourceType != ESourceType.Local)
                return;
            string localId = (queryWinItem.DataSource as LocalDataSource).LocalDataID;
            // FillSchema is what provides the primary key and column names used below.
            DataSet dataInfo = new DataAssistant().LocalDataAssistant(localId).FillSchema(true);
            string text = cddls.Text;
            char[] separators = new char[1] { ';' };
            // Empty pieces, such as the one after a trailing ';', are skipped.
            foreach (string key in text.Split(separators))
            {
                if (!string.IsNullOrEmpty(key))
                {
                    // A single-column primary key allows a direct Find by key; composite keys or
                    // no key fall back to a filtered Select.
                    if (dataInfo.Tables[0].PrimaryKey != null && dataInfo.Tables[0].PrimaryKey.Length == 1)
                    {
                        if (new DataAssistant().LocalDataAssistant(localId).Find(new object[1]
                        {
              key
                        }) == null)
                        {
                            // Break, not return: only the first missing key is reported, and the
                            // keys after it are not checked.
                            CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.NONOTEXIST"], key));
                            break;
                        }
                    }
                    else
                    {
                        // The box's own RowFilter is kept and ANDed with the key test, so a key
                        // outside the filter also counts as missing.
                        string rowFilter = cddls.RowFilter;
                        if (!string.IsNullOrEmpty(rowFilter))
                            rowFilter += " AND ";
                        string filterKey = key.Replace("'", "''");
                        // With RowFilter "STOP='F'", ReturnFieldName "CUS_NO" and key "C'1" the
                        // filter is "STOP='F' AND  CUS_NO='C''1' ". Without ReturnFieldName, the
                        // first column of the table is used.
                        string keyFilter = !string.IsNullOrEmpty(cddls.ReturnFieldName) ? rowFilter + string.Format(" {0}='{1}' ", cddls.ReturnFieldName, filterKey) : rowFilter + string.Format(" {0}='{1}' ", dataInfo.Tables[0].Columns[0].ColumnName, filterKey);
                        if (new DataAssistant().LocalDataAssistant(localId).Select(keyFilter).Length == 0)
                        {
                            CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.NONOTEXIST"], key));
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens the multi-select form with the box's stored settings and writes the chosen value
        /// back to the text only when the dialog returns Yes. A sibling ComboBox named in the first
        /// Tag slot with SelectedIndex 1 limits the result to the first chosen value.
        /// </summary>
        private static void textBox4Button_ButtonClick(object sender, EventArgs e)
        {
            CTextBox4Button cddls = sender as CTextBox4Button;
            using (CMultiSelectForm cmsf = new CMultiSelectForm())
            {
                // Tag must hold the four '|'-separated slots written by SetupConditionCtrl; fewer
                // slots would make the indexing below fail.
                string[] tagParts = cddls.Tag.ToString().Split('|');
                bool firstValueOnly = false;
                // The combo is looked up by name among the box's siblings in its parent; if no
                // such control exists or it is not a ComboBox, the flag stays false.
                if (!string.IsNullOrEmpty(tagParts[0]) && cddls.Parent.Controls[tagParts[0]] is ComboBox)
                    firstValueOnly = (cddls.Parent.Controls[tagParts[0]] as ComboBox).SelectedIndex == 1;
                bool hasNullValue = tagParts[1] == "T";
                string displayFields = tagParts[2];
                string selectField = tagParts[3];
                if (!string.IsNullOrEmpty(selectField))
                    cmsf.SelectField = selectField;
                if (!string.IsNullOrEmpty(displayFields))
                    cmsf.DisplayFields = displayFields.Split(',');
                cmsf.HasNullValue = hasNullValue;
                cmsf.QueryWinID = cddls.QueryWinID;
                cmsf.RowFilter = cddls.RowFilter;
                cmsf.SQLWhere = cddls.SQLWhere;
                cmsf.CreateByTextBox = true;
                // The current text is passed in so the dialog can start from the existing
                // selection.
                cmsf.ReturnValue = cddls.Text;
                // Any result other than Yes, including Cancel, leaves the text as it was.
                if (cmsf.ShowDialog() != DialogResult.Yes)
                    return;
                string returnVal = cmsf.ReturnValue;
                if (!string.IsNullOrEmpty(returnVal) && firstValueOnly)
                {
                    // With "A;B;C" and the combo at index 1, only "A" is written back.
                    string[] returnValues = returnVal.Split(';');
                    if (returnValues.Length > 0)
                        returnVal = returnValues[0];
                }
                cddls.Text = returnVal;
            }
        }
        /// <summary>
        /// Variant that reads a five-slot Tag: first-value flag, empty-value flag, display fields,
        /// select field, and the name of a report condition control. When a condition name is
        /// given, that control decides the flag instead of the first slot. It needs the box's
        /// container to be a CUserControl whose KeyControl is a CReportKEY.
        /// </summary>
        private static void textBox4Button2_ButtonClick(object sender, EventArgs e)
        {
            CTextBox4Button cddls = sender as CTextBox4Button;
            using (CMultiSelectForm cmsf = new CMultiSelectForm())
            {
                string[] tagParts = cddls.Tag.ToString().Split('|');
                // The stored flag applies only when the fifth slot is empty.
                bool firstValueOnly = tagParts[0] == "T";
                bool hasNullValue = tagParts[1] == "T";
                string displayFields = tagParts[2];
                string selectField = tagParts[3];
                string conditionName = tagParts[4];
                if (!string.IsNullOrEmpty(conditionName))
                {
                    CReportKEY reportKey = (cddls.GetContainerControl() as CUserControl).KeyControl as CReportKEY;
                    // The named condition control is cast to CComboBox; SelectedIndex 1 means
                    // first value only, and any other index clears the flag.
                    if (((CComboBox)reportKey.GetConditionCtrl(conditionName)).SelectedIndex == 1)
                        firstValueOnly = true;
                    else
                        firstValueOnly = false;
                }
                if (!string.IsNullOrEmpty(selectField))
                    cmsf.SelectField = selectField;
                if (!string.IsNullOrEmpty(displayFields))
                    cmsf.DisplayFields = displayFields.Split(',');
                cmsf.HasNullValue = hasNullValue;
                cmsf.QueryWinID = cddls.QueryWinID;
                cmsf.RowFilter = cddls.RowFilter;
                cmsf.SQLWhere = cddls.SQLWhere;
                cmsf.CreateByTextBox = true;
                cmsf.ReturnValue = cddls.Text;
                if (cmsf.ShowDialog() != DialogResult.Yes)
                    return;
                string returnVal = cmsf.ReturnValue;
                // The same first-value trimming as in the other click handler: a ';'-separated
                // result is cut to its first item.
                if (!string.IsNullOrEmpty(returnVal) && firstValueOnly)
                {
                    string[] returnValues = returnVal.Split(';');
                    if (returnValues.Length > 0)
                        returnVal = returnValues[0];
                }
                cddls.Text = returnVal;
            }
        }

        /// <summary>
        /// Dimension keys for GetSpcCtrlSqlWhere. Every member has its own case in both the short
        /// and the list-based branch, and each key selects one CommonHelper lookup or one database
        /// table function.
        /// </summary>
        public enum SpcType
        {
            DEP,
            CUST1,
            CUST,
            SALM,
            PRDT,
            WH,
            INDX,
            BACC,
            YG,
            POSCARD,
        }
    }
}
