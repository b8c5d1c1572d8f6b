/*
 * Reads tax-machine, invoice and department parameter data by building SQL text and running it
 * through CommonHelper. EscapeSql doubles the single quotes in each interpolated value. Most
 * queries come in pairs. One overload takes the company and department from CompHelper's current
 * company info. The other takes a dep argument, reloads DEPT and the company's INV_NO_PARAM
 * departments into the shared static dtDep and dtParam, then replaces dep with getUpDep's result.
 * Invoice lookups union the live INV_NO or INV_NO1 tables with their _ASYNC tables, so a number
 * held in either one is found.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Priratec.Global;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms.UC
{
    /// <summary>
    /// ucMonitoringInterface
    /// </summary>
    public partial class MonInteBLL
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null is returned as null, and C# string concatenation then inserts it as
        /// empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// GetMachineNO
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMachineNO()
        {
            string sql = string.Empty;
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            string DEP = CompHelper.Information.CompanyInfo.DEP;
            // The literal ######## from the company info is swapped for 00000000 before the query.
            // Several lookups further down instead swap it for the DEPT row whose UP is empty, so
            // the two groups can end up with different department codes.
            if (DEP == "########")
            {
                DEP = "00000000";
            }
            // Returns the distinct machine numbers for this company and department whose stop_id
            // parameter is 'F' or null. Because of isnull, a row whose DEP is null matches only an
            // empty department string.
            sql = @"SELECT distinct TAX_MACHINENO FROM INV_NO_PARAM where COMPNO='" + EscapeSql(COMPNO) + "' and isnull(DEP, '')= '" + EscapeSql(DEP) + "' and PARAM_NO='stop_id' and isnull(PARAM_VALUE,'F')= 'F'";
            PriratecDataSet sds = CommonHelper.GetDataSet(sql, true);
            // A null data set gives null rather than an empty table, so callers have to handle
            // both a null result and a table with no rows.
            if (sds == null)
            {
                return null;
            }
            else
            {
                // Only the first table of the data set is returned, since the SQL holds a single
                // statement.
                DataTable dt = sds.Tables[0];
                return dt;
            }
        }

        /// <summary>
        /// Runs the same machine query, but the department comes from the argument. It is first
        /// mapped through getUpDep when both DEPT and the company's INV_NO_PARAM departments have
        /// rows, and ######## is swapped for 00000000 afterwards.
        /// </summary>
        public static DataTable GetMachineNO(string dep)
        {
            string sql = string.Empty;
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            //查询部门表
            sql = "SELECT DEP,UP,GROUP_ID FROM DEPT";
            PriratecDataSet sdsDep = CommonHelper.GetDataSet(sql, false);
            //当前公司下拥有进销项参数档的部门
            string COMPNO1 = CompHelper.Information.CompanyInfo.COMPNO;
            sql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(COMPNO1) + "'";
            PriratecDataSet sdsDepPa = CommonHelper.GetDataSet(sql, true);
            // If either query returns no rows, getUpDep is skipped and dep goes into the final
            // query exactly as the caller passed it.
            if (sdsDep.Tables[0].Rows.Count > 0 && sdsDepPa.Tables[0].Rows.Count > 0)
            {
                // dtDep and dtParam are class-level statics assigned just before getUpDep runs.
                // Each dep-taking overload in this file overwrites them, so they hold whatever the
                // most recent call loaded.
                dtDep = sdsDep.Tables[0];
                dtParam = sdsDepPa.Tables[0];
                dep = getUpDep(dep);
            }
            if (dep == "########")
            {
                dep = "00000000";
            }
            sql = @"SELECT distinct TAX_MACHINENO FROM INV_NO_PARAM where COMPNO='" + EscapeSql(COMPNO) + "' and isnull(DEP, '')= '" + EscapeSql(dep) + "' and PARAM_NO='stop_id' and isnull(PARAM_VALUE,'F')= 'F'";
            PriratecDataSet sds = CommonHelper.GetDataSet(sql, true);
            if (sds == null)
            {
                return null;
            }
            else
            {
                DataTable dt = sds.Tables[0];
                return dt;
            }
        }

        /// <summary>
        /// GetDefaultMNO
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultMNO()
        {
            string sql = string.Empty;
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            string DEP = CompHelper.Information.CompanyInfo.DEP;
            if (DEP == "########")
            {
                DEP = "00000000";
            }
            // The invoicer parameter ties a machine to a user by storing the logged-in user's ID
            // in PARAM_VALUE. Unlike the machine list query, these use DEP = without isnull, so
            // rows with a null DEP are not matched.
            string UserID = LoginUserHelper.USERID;
            //匹配开票人
            sql = "SELECT CONVERT(varchar(10), TAX_MACHINENO) FROM INV_NO_PARAM where COMPNO = '" + EscapeSql(COMPNO) + "' AND DEP = '" + EscapeSql(DEP) + "' AND PARAM_NO = 'invoicer' AND PARAM_VALUE = '" + EscapeSql(UserID) + "';";
            //全部非停票号机
            sql += "SELECT CONVERT(varchar(10), TAX_MACHINENO) FROM INV_NO_PARAM where COMPNO = '" + EscapeSql(COMPNO) + "' AND DEP = '" + EscapeSql(DEP) + "' AND PARAM_NO = 'stop_id' AND isnull(PARAM_VALUE,'F')= 'F'";
            // Both statements are sent as one batch joined by a semicolon. The data set therefore
            // returns the invoicer match as Tables[0] and the non-stopped machines as Tables[1],
            // and the order of the two appends above must stay in step with those indexes.
            PriratecDataSet sds = CommonHelper.GetDataSet(sql, true);
            //匹配开票人
            DataTable dtInvoicer = sds.Tables[0];
            //全部非停票号机
            DataTable dtMachine = sds.Tables[1];
            string TAX_MACHINENO = string.Empty;
            string TAX_MACHINENO_Default = string.Empty;
            // When several machines list this user as invoicer, only the first returned row is
            // used.
            if (dtInvoicer != null && dtInvoicer.Rows.Count > 0)
            {
                TAX_MACHINENO = dtInvoicer.Rows[0][0].ToString();
            }
            if (dtMachine != null && dtMachine.Rows.Count > 0)
            {
                // The user's own machine wins only if it is also non-stopped. With an invoicer
                // machine of 3 and non-stopped machines 1 and 3, the result is 3. With an invoicer
                // machine of 5, no match is found and the first non-stopped row, 1, is used.
                if (TAX_MACHINENO.Length > 0)
                {
                    for (int i = 0; i < dtMachine.Rows.Count; i++)
                    {
                        if (dtMachine.Rows[i][0].ToString() == TAX_MACHINENO)
                        {
                            TAX_MACHINENO_Default = TAX_MACHINENO;
                            break;
                        }
                    }
                }

                if (TAX_MACHINENO_Default.Length == 0)
                {
                    TAX_MACHINENO_Default = dtMachine.Rows[0][0].ToString();
                }
            }
            // Returns an empty string when no non-stopped machine exists, even if the user has an
            // invoicer row.
            return TAX_MACHINENO_Default;
        }

        /// <summary>
        /// GetDefaultMNO
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultMNO(string dep)
        {
            string sql = string.Empty;
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;

            //查询部门表
            sql = "SELECT DEP,UP,GROUP_ID FROM DEPT";
            PriratecDataSet sdsDep = CommonHelper.GetDataSet(sql, false);
            //当前公司下拥有进销项参数档的部门
            string COMPNO1 = CompHelper.Information.CompanyInfo.COMPNO;
            sql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(COMPNO1) + "'";
            PriratecDataSet sdsDepPa = CommonHelper.GetDataSet(sql, true);
            // When either table is empty, dep keeps the caller's value.
            if (sdsDep.Tables[0].Rows.Count > 0 && sdsDepPa.Tables[0].Rows.Count > 0)
            {
                dtDep = sdsDep.Tables[0];
                dtParam = sdsDepPa.Tables[0];
                dep = getUpDep(dep);
            }

            // Unlike GetMachineNO(string), no ######## substitution follows getUpDep. The
            // department goes into both queries exactly as getUpDep returned it, or as passed.
            string UserID = LoginUserHelper.USERID;
            //匹配开票人
            sql = "SELECT CONVERT(varchar(10), TAX_MACHINENO) FROM INV_NO_PARAM where COMPNO = '" + EscapeSql(COMPNO) + "' AND DEP = '" + EscapeSql(dep) + "' AND PARAM_NO = 'invoicer' AND PARAM_VALUE = '" + EscapeSql(UserID) + "';";
            //全部非停票号机
            sql += "SELECT CONVERT(varchar(10), TAX_MACHINENO) FROM INV_NO_PARAM where COMPNO = '" + EscapeSql(COMPNO) + "' AND DEP = '" + EscapeSql(dep) + "' AND PARAM_NO = 'stop_id' AND isnull(PARAM_VALUE,'F')= 'F'";
            // The batch again yields the invoicer match in Tables[0] and the non-stopped machines
            // in Tables[1].
            PriratecDataSet sds = CommonHelper.GetDataSet(sql, true);
            //匹配开票人
            DataTable dtInvoicer = sds.Tables[0];
            //全部非停票号机
            DataTable dtMachine = sds.Tables[1];
            string TAX_MACHINENO = string.Empty;
            string TAX_MACHINENO_Default = string.Empty;
            if (dtInvoicer != null && dtInvoicer.Rows.Count > 0)
            {
                TAX_MACHINENO = dtInvoicer.Rows[0][0].ToString();
            }
            // Uses the same selection rule as the parameterless overload. The user's machine is
            // taken if it is non-stopped, otherwise the first non-stopped machine, otherwise an
            // empty string.
            if (dtMachine != null && dtMachine.Rows.Count > 0)
            {
                if (TAX_MACHINENO.Length > 0)
                {
                    for (int i = 0; i < dtMachine.Rows.Count; i++)
                    {
                        if (dtMachine.Rows[i][0].ToString() == TAX_MACHINENO)
                        {
                            TAX_MACHINENO_Default = TAX_MACHINENO;
                            break;
                        }
                    }
                }

                if (TAX_MACHINENO_Default.Length == 0)
                {
                    TAX_MACHINENO_Default = dtMachine.Rows[0][0].ToString();
                }
            }
            return TAX_MACHINENO_Default;
        }

        /// <summary>
        /// GetSaListFlag
        /// </summary>
        /// <param name="inv_no"></param>
        /// <returns></returns>
        public static string GetSaListFlag(string inv_no)
        {
            string sql = string.Empty;
            // The union all lets the flag be read whether the invoice row sits in INV_NO or in
            // INV_NO_ASYNC. The value comes from CommonHelper.GetString over the combined rows.
            sql = @"select SALIST_FLAG from INV_NO where INV_NO='" + EscapeSql(inv_no) + @"' 
            union all select SALIST_FLAG from INV_NO_ASYNC where INV_NO='" + EscapeSql(inv_no) + "'";
            string str = CommonHelper.GetString(sql);
            return str;
        }

        /// <summary>
        /// 根据发票号获取图章ID 蓝票号 生成蓝票时间
        /// </summary>
        /// <param name="inv_no"></param>
        /// <returns></returns>
        public static string[] GetRedInfo(string inv_no)
        {
            string[] red_;
            string sql = string.Empty;
            // Selects the stamp ID and the two linked blue-invoice columns for the given invoice
            // number from the live table, and below from the _ASYNC table as well.
            sql = "SELECT TONGZI_NO,DY_LANPIAO_NO,DY_LANPIAO_DH from INV_NO where INV_NO='" + EscapeSql(inv_no) + "' ";
            //2019-05-26 结账后发票表到副本查询
            sql = sql + " union all SELECT TONGZI_NO,DY_LANPIAO_NO,DY_LANPIAO_DH from INV_NO_ASYNC where INV_NO='" + EscapeSql(inv_no) + "' ";
            DataRow dr = CommonHelper.GetDataRowByFirst(sql);
            if (dr != null)
            {
                // The array order differs from the SELECT order. Index 0 is TONGZI_NO, 1 is
                // DY_LANPIAO_DH and 2 is DY_LANPIAO_NO, and callers must index by this order. A
                // DBNull column becomes an empty string through ToString.
                red_ = new string[] { dr["TONGZI_NO"].ToString(), dr["DY_LANPIAO_DH"].ToString(), dr["DY_LANPIAO_NO"].ToString() };
            }
            else
            {
                // Returns null rather than an empty array when neither table has the invoice.
                red_ = null;
            }
            return red_;
        }
        /// <summary>
        /// 获取发票信息
        /// DT
        /// NO
        /// </summary>
        /// <param name="BIL_ID"></param>
        /// <param name="BIL_NO"></param>
        /// <returns></returns>
        public static int GetData_By_INV_NO_ASYNC(string BIL_ID, string BIL_NO)
        {
            // Counts the INV_NO_ASYNC rows for one bill id and bill number. A result above zero
            // means at least one row for that bill is in INV_NO_ASYNC.
            string sql = "SELECT count(*) from INV_NO_ASYNC where BIL_ID='" + EscapeSql(BIL_ID) + "' AND BIL_NO='" + EscapeSql(BIL_NO) + "'";
            return CommonHelper.GetInt(sql);
        }
        /// <summary>
        /// 获取发票信息
        /// </summary>
        /// <param name="BIL_ID"></param>
        /// <param name="BIL_NO"></param>
        /// <returns></returns>
        public static int GetData_By_INV_NO_ASYNC(string BIL_ID, string BIL_NO, string BIL_ITM)
        {
            string sql = "";
            // With an item number, the count comes from INV_NO1_ASYNC filtered by BIL_ITM as well.
            // With a null or empty item, it falls back to the same header count as the
            // two-argument overload.
            if (!String.IsNullOrEmpty(BIL_ITM)) {
                sql = "SELECT count(*) from INV_NO1_ASYNC where BIL_ID='" + EscapeSql(BIL_ID) + "' AND BIL_NO='" + EscapeSql(BIL_NO) + "' AND BIL_ITM='" + EscapeSql(BIL_ITM) + "'";
            } else {
                sql = "SELECT count(*) from INV_NO_ASYNC where BIL_ID='" + EscapeSql(BIL_ID) + "' AND BIL_NO='" + EscapeSql(BIL_NO) + "'";
            }
            return CommonHelper.GetInt(sql);
        }
        /// <summary>
        /// 获取发票信息  (发票号有值就根据发票号查，发票号没值就根据单据查)
        /// </summary>
        /// <param name="inv_no"></param>
        /// <param name="bil_id"></param>
        /// <param name="bil_no"></param>
        /// <returns></returns>
        public static string[] GetInv_no_ByCode(string inv_no, string bil_id, string bil_no)
        {
            string sql = string.Empty;
            // inv_no takes priority: any non-empty value causes bil_id and bil_no to be ignored.
            if (inv_no.Length > 0)
            {
                // INV_NO rows are limited to those whose CANCEL_DD is null or empty, and they
                // supply '' for INFOBILLNUMBER so both halves of the union have four matching
                // columns. INV_NO_ASYNC rows are not filtered on CANCEL_DD and carry their own
                // INFOBILLNUMBER.
                sql = "SELECT INV_CODE, INV_DD,INV_NO,'' as INFOBILLNUMBER  FROM INV_NO where INV_NO = '" + EscapeSql(inv_no) + "' AND isnull(CANCEL_DD,'')='' ";
                //2019-05-26 结账后发票表到副本查询
                sql = sql + " union all SELECT INV_CODE, INV_DD,INV_NO,INFOBILLNUMBER  FROM INV_NO_ASYNC where INV_NO='" + EscapeSql(inv_no) + "' ";

            }
            else
            {
                sql = "SELECT INV_CODE, INV_DD,INV_NO,'' as INFOBILLNUMBER  FROM INV_NO where BIL_ID = '" + EscapeSql(bil_id) + "' and bil_no = '" + EscapeSql(bil_no) + "' AND isnull(CANCEL_DD,'')='' ";
                //2019-05-26 结账后发票表到副本查询
                sql = sql + " union all SELECT INV_CODE, INV_DD,INV_NO,INFOBILLNUMBER  FROM INV_NO_ASYNC where BIL_ID = '" + EscapeSql(bil_id) + "' and bil_no = '" + EscapeSql(bil_no) + "' ";
            }
            DataRow dr = CommonHelper.GetDataRowByFirst(sql);
            // Always returns a four-element array in the order INV_CODE, INV_DD, INV_NO,
            // INFOBILLNUMBER. When no row is found, all four elements stay null instead of the
            // array itself being null.
            string[] inv_no_Code = new string[4];
            if (dr != null)
            {
                inv_no_Code[0] = dr[0].ToString();
                inv_no_Code[1] = dr[1].ToString();
                inv_no_Code[2] = dr[2].ToString();
                inv_no_Code[3] = dr[3].ToString();
            }
            return inv_no_Code;
        }
        /// <summary>
        /// 获取发票信息  (发票号有值就根据发票号查，发票号没值就根据单据查)
        /// </summary>
        /// <param name="inv_no"></param>
        /// <param name="bil_id"></param>
        /// <param name="bil_no"></param>
        /// <param name="itm"></param>
        /// <returns></returns>
        public static string[] GetInv_no_ByCode(string inv_no, string bil_id, string bil_no, string itm)
        {
            string sql = string.Empty; string sqlItm = "";
            // As in the three-argument overload, a non-empty inv_no wins, and itm only matters for
            // the bill-based path.
            if (inv_no.Length > 0)
            {
                sql = "SELECT INV_CODE, INV_DD,INV_NO,'' as INFOBILLNUMBER  FROM INV_NO where INV_NO = '" + EscapeSql(inv_no) + "' AND isnull(CANCEL_DD,'')='' ";
                //2019-05-26 结账后发票表到副本查询
                sql = sql + " union all SELECT INV_CODE, INV_DD,INV_NO,INFOBILLNUMBER  FROM INV_NO_ASYNC where INV_NO='" + EscapeSql(inv_no) + "' ";
            }
            else
            {
                // By bill, the match goes through INV_NO1 and INV_NO1_ASYNC joined to their
                // headers on INV_NO. The optional BIL_ITM filter is appended to both halves of the
                // union so they select the same bill line.
                if (!String.IsNullOrEmpty(itm))
                {
                    sqlItm = " and A.BIL_ITM='" + EscapeSql(itm) + "'";
                }
                // Because the join is LEFT, a line whose INV_NO has no header still passes the
                // CANCEL_DD test, since isnull turns the missing value into ''. It then yields a
                // row of DBNull columns, which the array below turns into empty strings.
                sql = "SELECT B.INV_CODE, B.INV_DD,B.INV_NO,'' as INFOBILLNUMBER  FROM INV_NO1 A LEFT JOIN INV_NO B ON B.INV_NO=A.INV_NO where A.BIL_ID = '" + EscapeSql(bil_id) + "' and A.bil_no = '" + EscapeSql(bil_no) + "'  AND isnull(B.CANCEL_DD,'')='' " + sqlItm;
                //2019-05-26 结账后发票表到副本查询
                sql = sql + " union all SELECT B.INV_CODE, B.INV_DD,B.INV_NO,B.INFOBILLNUMBER  FROM INV_NO1_ASYNC  A LEFT JOIN INV_NO_ASYNC B ON B.INV_NO=A.INV_NO where A.BIL_ID = '" + EscapeSql(bil_id) + "' and A.bil_no = '" + EscapeSql(bil_no) + "' " + sqlItm;
            }
            DataRow dr = CommonHelper.GetDataRowByFirst(sql);
            // Has the same four-slot layout and null elements on no match as the three-argument
            // overload.
            string[] inv_no_Code = new string[4];
            if (dr != null)
            {
                inv_no_Code[0] = dr[0].ToString();
                inv_no_Code[1] = dr[1].ToString();
                inv_no_Code[2] = dr[2].ToString();
                inv_no_Code[3] = dr[3].ToString();
            }
            return inv_no_Code;
        }

        /// <summary>
        /// GetInvNoGroupBy
        /// </summary>
        /// <returns></returns>
        public static string GetInvNoGroupBy()
        {
            string sql = string.Empty;
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            string DEP = CompHelper.Information.CompanyInfo.DEP;

            // GetDefaultMNO maps ######## to 00000000 when choosing the machine. This method maps
            // it to the DEPT row with an empty UP when reading InvNoGroupBy, so the two steps can
            // use different department codes.
            string TAX_MACHINENO = GetDefaultMNO();
            //如果是第一层,则dep默认value为'########'.修改为INV_NO_PARAM的第一层的dep
            if (DEP == "########")
            {
                sql = "SELECT DEP FROM DEPT where isnull(UP,'')='' ";
                DEP = CommonHelper.GetString(sql);
            }
            // Reads the InvNoGroupBy parameter for one company, department and machine.
            sql = "SELECT PARAM_VALUE FROM  INV_NO_PARAM where COMPNO='" + EscapeSql(COMPNO) + "' and DEP ='" + EscapeSql(DEP) + "' and TAX_MACHINENO='" + EscapeSql(TAX_MACHINENO) + "' AND PARAM_NO = 'InvNoGroupBy' ";
            // The value is trimmed, and anything that trims to nothing makes the method return
            // string.Empty.
            string InvNoGroupBy = CommonHelper.GetString(sql, true).Trim();
            if ((InvNoGroupBy.Length > 0))
            {
                return InvNoGroupBy;
            }
            return string.Empty;
        }
        ///<summary>
        ///GetInvNoGroupBy
        ///</summary>
        public static string GetInvNoGroupBy(string dep)
        {
            string sql = string.Empty;
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;

            // The machine is chosen from the raw dep argument. GetDefaultMNO(dep) does its own
            // DEPT and INV_NO_PARAM load and getUpDep mapping, and the same load is repeated
            // below, overwriting dtDep and dtParam a second time.
            string TAX_MACHINENO = GetDefaultMNO(dep);
            //查询部门表
            sql = "SELECT DEP,UP,GROUP_ID FROM DEPT ";
            PriratecDataSet sdsDep = CommonHelper.GetDataSet(sql, false);
            //当前公司下拥有进销项参数档的部门
            string COMPNO1 = CompHelper.Information.CompanyInfo.COMPNO;
            sql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(COMPNO1) + "'";
            PriratecDataSet sdsDepPa = CommonHelper.GetDataSet(sql, true);
            if (sdsDep.Tables[0].Rows.Count > 0 && sdsDepPa.Tables[0].Rows.Count > 0)
            {
                dtDep = sdsDep.Tables[0];
                dtParam = sdsDepPa.Tables[0];
                dep = getUpDep(dep);
            }
            //如果是第一层,则dep默认value为'########'.修改为INV_NO_PARAM的第一层的dep
            if (dep == "########")
            {
                // After getUpDep, ######## is resolved to the DEPT row with a null or empty UP,
                // matching the parameterless overload.
                sql = "SELECT DEP FROM DEPT where isnull(UP,'')='' ";
                dep = CommonHelper.GetString(sql);
            }
            // The parameter key is InvNoGroupBy, and a blank value yields string.Empty, as in the
            // parameterless overload.
            sql = "SELECT PARAM_VALUE FROM  INV_NO_PARAM where COMPNO='" + EscapeSql(COMPNO) + "' and DEP ='" + EscapeSql(dep) + "' and TAX_MACHINENO='" + EscapeSql(TAX_MACHINENO) + "' AND PARAM_NO = 'InvNoGroupBy' ";
            string InvNoGroupBy = CommonHelper.GetString(sql, true).Trim();
            if ((InvNoGroupBy.Length > 0))
            {
                return InvNoGroupBy;
            }
            return string.Empty;
        }
        /// <summary>
        /// Check03_ByIsOverLimit
        /// </summary>
        /// <param name="invType"></param>
        /// <param name="txtTotalAmt"></param>
        /// <param name="taxMNO"></param>
        /// <returns></returns>
        public static bool Check03_ByIsOverLimit(string invType, string txtTotalAmt, string taxMNO)
        {
            // This non-batch wrapper passes isBat false, so an over-limit amount also shows the
            // message box.
            return Check03_ByIsOverLimit(false, invType, txtTotalAmt, taxMNO);
        }

        /// <summary>
        /// Check03_ByIsOverLimit
        /// </summary>
        /// <param name="invType"></param>
        /// <param name="txtTotalAmt"></param>
        /// <param name="taxMNO"></param>
        /// <returns></returns>
        public static bool Check03_ByIsOverLimit(string invType, string txtTotalAmt, string taxMNO,string dep)
        {
            // This non-batch wrapper with an explicit department forwards to the five-argument
            // overload with isBat false.
            return Check03_ByIsOverLimit(false, invType, txtTotalAmt, taxMNO, dep);
        }
        /// <summary>
        /// Check03_ByIsOverLimit
        /// </summary>
        /// <param name="isBat">是否批量开票过程中</param>
        /// <param name="invType"></param>
        /// <param name="txtTotalAmt"></param>
        /// <param name="taxMNO"></param>
        /// <returns></returns>
        public static bool Check03_ByIsOverLimit(bool isBat, string invType, string txtTotalAmt, string taxMNO)
        {
            string msg = string.Empty;
            string sql = string.Empty;
            // Maps the caller's type code to its INV_NO_PARAM limit key and message: 1 to
            // InvLimit0, 2 to InvLimit2 and 3 to InvLimit51. Any other code is used as the key
            // unchanged and leaves the message empty.
            switch (invType)
            {
                case "1":
                    invType = "InvLimit0";
                    msg = "单据金额超出专用发票限额！";
                    break;
                case "2":
                    invType = "InvLimit2";
                    msg = "单据金额超出普通发票限额！";
                    break;
                case "3":
                    invType = "InvLimit51";
                    msg = "单据金额超出电子发票限额！";
                    break;
                default:
                    break;
            }
            string DEP = CompHelper.Information.CompanyInfo.DEP;
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            //如果是第一层,则dep默认value为'########'.修改为INV_NO_PARAM的第一层的dep
            if (DEP == "########")
            {
                sql = "SELECT DEP FROM DEPT where isnull(UP,'')=''";
                // The top department, meaning the DEPT row with a null or empty UP, replaces
                // ######## before the limit is read.
                DEP = CommonHelper.GetString(sql);
            }
            sql = "SELECT PARAM_VALUE FROM INV_NO_PARAM where PARAM_NO = '" + EscapeSql(invType) + " ' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP ='" + EscapeSql(DEP) + "' and TAX_MACHINENO='" + EscapeSql(taxMNO) + "' ";
            decimal InvLimit0;
            // The limit is read for the chosen key, company, department and the given machine
            // number, not for the default machine.
            InvLimit0 = CommonHelper.GetDecimal(sql, true);
            decimal pam2 = CommonHelper.Convert2Decimal(txtTotalAmt);
            // Only an amount strictly above the limit counts as over. With a limit of 100000, an
            // amount of 100000 returns false and 100000.01 returns true.
            if (pam2 > InvLimit0)
            {
                // In batch mode the same true result is returned, but no dialog is shown.
                if (isBat)
                {
                    return true;
                }
                CMessageBox.Show(msg, "提示");
                return true;
            }
            return false;
        }
        /// <summary>
        /// Check03_ByIsOverLimit
        /// </summary>
        /// <param name="isBat">是否批量开票过程中</param>
        /// <param name="invType"></param>
        /// <param name="txtTotalAmt"></param>
        /// <param name="taxMNO"></param>
        /// <returns></returns>
        public static bool Check03_ByIsOverLimit(bool isBat, string invType, string txtTotalAmt, string taxMNO, string dep)
        {
            string msg = string.Empty;
            string sql = string.Empty;
            // Uses the same type-code mapping as the four-argument overload.
            switch (invType)
            {
                case "1":
                    invType = "InvLimit0";
                    msg = "单据金额超出专用发票限额！";
                    break;
                case "2":
                    invType = "InvLimit2";
                    msg = "单据金额超出普通发票限额！";
                    break;
                case "3":
                    invType = "InvLimit51";
                    msg = "单据金额超出电子发票限额！";
                    break;
                default:
                    break;
            }
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;

            //查询部门表
            sql = "SELECT DEP,UP,GROUP_ID FROM DEPT ";
            PriratecDataSet sdsDep = CommonHelper.GetDataSet(sql, false);
            //当前公司下拥有进销项参数档的部门
            string COMPNO1 = CompHelper.Information.CompanyInfo.COMPNO;
            sql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(COMPNO1) + "'";
            PriratecDataSet sdsDepPa = CommonHelper.GetDataSet(sql, true);
            // Department resolution here is only the getUpDep mapping, with no ########
            // substitution afterwards. The parameterless overload instead replaces ######## with
            // the top DEPT row.
            if (sdsDep.Tables[0].Rows.Count > 0 && sdsDepPa.Tables[0].Rows.Count > 0)
            {
                dtDep = sdsDep.Tables[0];
                dtParam = sdsDepPa.Tables[0];
                dep = getUpDep(dep);
            }
            sql = "SELECT PARAM_VALUE FROM INV_NO_PARAM where PARAM_NO = '" + EscapeSql(invType) + " ' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP ='" + EscapeSql(dep) + "' and TAX_MACHINENO='" + EscapeSql(taxMNO) + "' ";
            decimal InvLimit0;
            InvLimit0 = CommonHelper.GetDecimal(sql, true);
            decimal pam2 = CommonHelper.Convert2Decimal(txtTotalAmt);
            // Uses the same comparison: the result is true only when the amount exceeds the limit,
            // and a dialog is shown only outside batch mode.
            if (pam2 > InvLimit0)
            {
                if (isBat)
                {
                    return true;
                }
                CMessageBox.Show(msg, "提示");
                return true;
            }
            return false;
        }

        /// <summary>
        /// GetData_ByTaxCode
        /// </summary>
        /// <param name="taxMNO"></param>
        /// <returns></returns>
        public static DataRow GetData_ByTaxCode(string taxMNO)
        {
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            string DEP = CompHelper.Information.CompanyInfo.DEP;
            string sql = string.Empty;
            //如果是第一层,则dep默认value为'########'.修改为INV_NO_PARAM的第一层的dep
            if (DEP == "########")
            {
                // ######## becomes the department of the DEPT row whose UP is null or empty.
                sql = "SELECT DEP FROM DEPT where isnull(UP,'')='' ";
                DEP = CommonHelper.GetString(sql);
            }
            // The SELECT has no FROM, so it always returns one row of scalar subqueries. A
            // parameter missing for this machine, company and department gives a null TaxCode or
            // cropName column rather than no row.
            sql = @"SELECT (SELECT PARAM_VALUE from INV_NO_PARAM  where TAX_MACHINENO='" + EscapeSql(taxMNO) + @"' and COMPNO='" + EscapeSql(COMPNO) + @"' and dep='" + EscapeSql(DEP) + @"' and PARAM_NO='TaxCode') TaxCode
            ,(SELECT PARAM_VALUE from INV_NO_PARAM  where TAX_MACHINENO='" + EscapeSql(taxMNO) + @"' and COMPNO='" + EscapeSql(COMPNO) + @"' and dep='" + EscapeSql(DEP) + @"' and PARAM_NO='cropName') cropName ";
            DataRow dr = CommonHelper.GetDataRowByFirst(sql, true);
            return dr;
        }

        /// <summary>
        /// GetData_ByTaxCode
        /// </summary>
        /// <param name="taxMNO"></param>
        /// <returns></returns>
        public static DataRow GetData_ByTaxCode(string taxMNO,string dep)
        {
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            string sql = string.Empty;
            //查询部门表
            sql = "SELECT DEP,UP,GROUP_ID FROM DEPT ";
            PriratecDataSet sdsDep = CommonHelper.GetDataSet(sql, false);
            //当前公司下拥有进销项参数档的部门
            string COMPNO1 = CompHelper.Information.CompanyInfo.COMPNO;
            sql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(COMPNO1) + "'";
            PriratecDataSet sdsDepPa = CommonHelper.GetDataSet(sql, true);
            if (sdsDep.Tables[0].Rows.Count > 0 && sdsDepPa.Tables[0].Rows.Count > 0)
            {
                dtDep = sdsDep.Tables[0];
                dtParam = sdsDepPa.Tables[0];
                dep = getUpDep(dep);
            }
            // Builds the same two-column row as the parameterless overload, for the department
            // that getUpDep returned or that the caller passed.
            sql = @"SELECT (SELECT PARAM_VALUE from INV_NO_PARAM  where TAX_MACHINENO='" + EscapeSql(taxMNO) + @"' and COMPNO='" + EscapeSql(COMPNO) + @"' and dep='" + EscapeSql(dep) + @"' and PARAM_NO='TaxCode') TaxCode
            ,(SELECT PARAM_VALUE from INV_NO_PARAM  where TAX_MACHINENO='" + EscapeSql(taxMNO) + @"' and COMPNO='" + EscapeSql(COMPNO) + @"' and dep='" + EscapeSql(dep) + @"' and PARAM_NO='cropName') cropName ";
            DataRow dr = CommonHelper.GetDataRowByFirst(sql, true);
            return dr;
        }

        /// <summary>
        /// GetData_ByXS
        /// </summary>
        /// <param name="taxMNO"></param>
        /// <returns></returns>
        public static DataRow GetData_ByXS(string taxMNO)
        {
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            string DEP = CompHelper.Information.CompanyInfo.DEP;
            string sql = string.Empty;
            //如果是第一层,则dep默认value为'########'.修改为INV_NO_PARAM的第一层的dep
            if (DEP == "########")
            {
                sql = "SELECT DEP FROM DEPT where isnull(UP,'')='' ";
                // Uses the same top-department substitution as GetData_ByTaxCode.
                DEP = CommonHelper.GetString(sql);
            }
            //[xs,opno,indplno]
            sql = @"SELECT (SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(DEP) + "' and PARAM_NO='cropName')cropName"
            + @"
            ,(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(DEP) + "' and PARAM_NO='TaxCode')TaxCode"
            + @"
            ,(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(DEP) + "' and PARAM_NO='sAddress')sAddress"
            + @"
            ,(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(DEP) + "' and PARAM_NO='sAddressTel')sAddressTel"
            + @"
            ,(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(DEP) + "' and PARAM_NO='sBank')sBank"
            + @"
            ,(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(DEP) + "' and PARAM_NO='sBankCode')sBankCode ";
            // The row carries cropName, TaxCode, sAddress, sAddressTel, sBank and sBankCode. Each
            // comes from a separate subquery against the same machine, company and department, so
            // any one of them can be null on its own.
            DataRow dr = CommonHelper.GetDataRowByFirst(sql, true);
            return dr;
        }

        /// <summary>
        /// GetData_ByXS
        /// </summary>
        /// <param name="taxMNO"></param>
        /// <returns></returns>
        public static DataRow GetData_ByXS(string taxMNO, string dep)
        {
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            string sql = string.Empty;
            //查询部门表
            sql = "SELECT DEP,UP,GROUP_ID FROM DEPT";
            PriratecDataSet sdsDep = CommonHelper.GetDataSet(sql, false);
            //当前公司下拥有进销项参数档的部门
            string COMPNO1 = CompHelper.Information.CompanyInfo.COMPNO;
            sql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(COMPNO1) + "'";
            PriratecDataSet sdsDepPa = CommonHelper.GetDataSet(sql, true);
            // When DEPT or the company's parameter departments are empty, dep is used unmapped in
            // all six subqueries.
            if (sdsDep.Tables[0].Rows.Count > 0 && sdsDepPa.Tables[0].Rows.Count > 0)
            {
                dtDep = sdsDep.Tables[0];
                dtParam = sdsDepPa.Tables[0];
                dep = getUpDep(dep);
            }
            //[xs,opno,indplno]
            sql = @"SELECT (SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(dep) + "' and PARAM_NO='cropName')cropName"
            + @"
            ,(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(dep) + "' and PARAM_NO='TaxCode')TaxCode"
            + @"
            ,(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(dep) + "' and PARAM_NO='sAddress')sAddress"
            + @"
            ,(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(dep) + "' and PARAM_NO='sAddressTel')sAddressTel"
            + @"
            ,(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(dep) + "' and PARAM_NO='sBank')sBank"
            + @"
            ,(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP='" + EscapeSql(dep) + "' and PARAM_NO='sBankCode')sBankCode ";
            // Builds the same six-column single row as the parameterless overload.
            DataRow dr = CommonHelper.GetDataRowByFirst(sql, true);
            return dr;
        }

        /// <summary>
        /// GetData_BySKR
        /// </summary>
        /// <param name="taxMNO"></param>
        /// <returns></returns>
        public static DataRow GetData_BySKR(string taxMNO)
        {
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            string DEP = CompHelper.Information.CompanyInfo.DEP;
            string sql = string.Empty;
            //如果是第一层,则dep默认value为'########'.修改为INV_NO_PARAM的第一层的dep
            if (DEP == "########")
            {
                sql = "SELECT DEP FROM DEPT where isnull(UP,'')='' ";
                DEP = CommonHelper.GetString(sql);
            }
            //[skr,shr]
            sql = "SELECT(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP ='" + EscapeSql(DEP) + "' and PARAM_NO = 'cashier')cashier "
            + "\r\n            "
            + ",(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP = '" + EscapeSql(DEP) + "' and PARAM_NO = 'checker')checker ";
            // Returns two columns, cashier and checker, built the same way. The \r\n literal only
            // adds whitespace to the SQL text. Either column is null when its parameter is not
            // set.
            DataRow dr = CommonHelper.GetDataRowByFirst(sql, true);
            return dr;
        }

        /// <summary>
        /// GetData_BySKR
        /// </summary>
        /// <param name="taxMNO"></param>
        /// <returns></returns>
        public static DataRow GetData_BySKR(string taxMNO, string dep)
        {
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            string sql = string.Empty;
            //查询部门表
            sql = "SELECT DEP,UP,GROUP_ID FROM DEPT ";
            PriratecDataSet sdsDep = CommonHelper.GetDataSet(sql, false);
            //当前公司下拥有进销项参数档的部门
            string COMPNO1 = CompHelper.Information.CompanyInfo.COMPNO;
            sql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(COMPNO1) + "'";
            PriratecDataSet sdsDepPa = CommonHelper.GetDataSet(sql, true);
            // Uses the same shared-static load and getUpDep mapping as the other dep overloads
            // before the cashier and checker lookup.
            if (sdsDep.Tables[0].Rows.Count > 0 && sdsDepPa.Tables[0].Rows.Count > 0)
            {
                dtDep = sdsDep.Tables[0];
                dtParam = sdsDepPa.Tables[0];
                dep = getUpDep(dep);
            }
            //[skr,shr]
            sql = "SELECT(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP ='" + EscapeSql(dep) + "' and PARAM_NO = 'cashier')cashier "
            + "\r\n            "
            + ",(SELECT PARAM_VALUE FROM INV_NO_PARAM where TAX_MACHINENO='" + EscapeSql(taxMNO) + "' and COMPNO='" + EscapeSql(COMPNO) + "' and DEP = '" + EscapeSql(dep) + "' and PARAM_NO = 'checker')checker ";
            // Builds the same cashier and checker row, keyed by the resolved department.
            DataRow dr = CommonHelper.GetDataRowByFirst(sql, true);
            return dr;
        }

        /// <summary>
        /// Check00_IsExistCurrenDep
        /// </summary>
        /// <returns></returns>
        public static bool Check00_IsExistCurrenDep()
        {
            bool Flag = false;
            string COMPNO = CompHelper.Information.CompanyInfo.COMPNO;
            string DEP = CompHelper.Information.CompanyInfo.DEP;
            string sql = string.Empty;
            // The top department is the DEPT row with a null or empty UP. It is fetched first so
            // it can replace ######## inside the COMP query.
            string topDep = CommonHelper.GetString("SELECT DEP FROM DEPT where isnull(UP,'')='' ");
            // The declared variable carries topDep into the CASE. The returned DEP is the current
            // department, or the top department when the stored value is ########.
            sql = @"DECLARE @depNO varchar(8)
            SELECT @depNO = '" + EscapeSql(topDep) + @"'
            SELECT(case when DEP = '########' then @depNO ELSE DEP end) as DEP,NAME FROM COMP
            where COMPNO = '" + EscapeSql(COMPNO) + @"' AND DEP = '" + EscapeSql(DEP) + "'";
            PriratecDataSet sds = CommonHelper.GetDataSet(sql, true);
            DataTable dt = sds.Tables[0];
            // When COMP has no row for the current company and department, the method returns
            // false without counting parameters.
            if (dt == null || dt.Rows.Count == 0)
            {
                return Flag;
            }
            string codes = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                // Each pass overwrites codes rather than appending, so the IN list holds only the
                // last row's DEP. For example, a stored DEP of ######## with a top department of
                // 01 gives '01',.
                codes = @"'" + EscapeSql(dr["DEP"].ToString()) + "',";
            }
            if (codes.Length == 0)
            {
                return Flag;
            }
            // Removes the trailing comma, so '01', becomes '01' for the IN clause.
            codes = codes.Substring(0, codes.Length - 1);
            // The count is not filtered by COMPNO, so a parameter row for that department under
            // any company makes the result true.
            sql = "SELECT COUNT(*) FROM INV_NO_PARAM where DEP in(" + codes + ")";
            string count = CommonHelper.GetString(sql, true);
            // Convert2Int turns the count text into a number, and any count above zero returns
            // true.
            Flag = CommonHelper.Convert2Int(count) > 0 ? true : false;
            return Flag;
        }
    }
}
