/*
 * Provides static lookups for invoicing: finding which department's invoice parameters apply,
 * reading tax-type data, reading licence figures through CStringDataManager, and checking whether
 * bills already carry active interfaced invoices. Department resolution loads DEPT, plus the
 * departments that own INV_NO_PARAM rows for the current company, into the shared static tables
 * dtDep and dtParam. It then calls getUpDep, which climbs the UP chain. Several parameter readers
 * repeat that load and then query INV_NO_PARAM with the resolved department. The other methods
 * build one SQL string from escaped values, run it through CommonHelper, and map the result to a
 * flag, number or string array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Global.CompHelper;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using CMessageBox = Priratec.Windows.Forms.CMessageBox;

namespace Priratec.Windows.Forms.UC
{
    public partial class MonInteBLL
    {
        /// <summary>
        /// Returns true only when both lookup tables have rows and getUpDep finds this department,
        /// or an ancestor, that owns parameters. If either table is empty, the method returns false
        /// without calling getUpDep.
        /// </summary>
        public static bool Check00_IsExistCurrenDep(string DEP)
        {
            bool isExist = false;
            //查询出部门信息

            string strDepSql = string.Empty;
            // Loads the full department tree (code, parent code, group flag) so getUpDep can walk
            // it in memory instead of querying once per level.
            strDepSql = @"SELECT DEP,UP,GROUP_ID FROM DEPT";
            PriratecDataSet Ds_dep = CommonHelper.GetDataSet(strDepSql, false);
            string compno = Information.CompanyInfo.COMPNO;
            // Only the distinct departments that have invoice parameters for the current company
            // are needed, because getUpDep only tests whether a department appears here.
            strDepSql = @"SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(compno) + "'";
            PriratecDataSet Ds_Param = CommonHelper.GetDataSet(strDepSql, true);
            // The shared tables are replaced only when both queries return rows. Otherwise dtDep
            // and dtParam keep whatever they held before, and this method reports false.
            if (Ds_dep.Tables[0].Rows.Count > 0 && Ds_Param.Tables[0].Rows.Count > 0)
            {
                dtDep = Ds_dep.Tables[0];
                dtParam = Ds_Param.Tables[0];
                if (!string.IsNullOrEmpty(MonInteBLL.getUpDep(DEP)))
                {
                    isExist = true;
                }
            }
            return isExist;
        }
        /// <summary>
        /// Uses the same load-then-resolve sequence as Check00_IsExistCurrenDep, but returns the
        /// resolved department code itself. It returns an empty string when either table is empty
        /// or when no department in the chain owns parameters.
        /// </summary>
        public static string GetDep(string DEP)
        {
            string retDEP = string.Empty;
            //查询出部门信息
            string strDepSql = string.Empty;
            strDepSql = @"SELECT DEP,UP,GROUP_ID FROM DEPT";
            PriratecDataSet Ds_dep = CommonHelper.GetDataSet(strDepSql, false);
            string compno = Information.CompanyInfo.COMPNO;
            strDepSql = @"SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(compno) + "'";
            PriratecDataSet Ds_Param = CommonHelper.GetDataSet(strDepSql, true);
            if (Ds_dep.Tables[0].Rows.Count > 0 && Ds_Param.Tables[0].Rows.Count > 0)
            {
                dtDep = Ds_dep.Tables[0];
                dtParam = Ds_Param.Tables[0];
                return MonInteBLL.getUpDep(DEP);
            }
            return "";
        }
        /// <summary>
        /// Resolves a department to the nearest department that owns INV_NO_PARAM rows, using the
        /// static tables the callers loaded. dtParam must be filled whenever dtDep is, because only
        /// dtDep is null-checked. For example, if D2 has UP D1, D1 has UP D0, and only D0 appears
        /// in dtParam, then getUpDep("D2") recurses twice and returns "D0".
        /// </summary>
        public static string getUpDep(string dep)
        {
            if (dtDep != null && dtDep.Rows.Count > 0)
            {
                string Up_dep = "";
                // A department flagged GROUP_ID='Y' is a stopping point. It is returned only if it
                // owns parameters itself, and its UP is never followed, so a group without
                // parameters resolves to an empty string.
                DataRow[] drGroups = dtDep.Select("DEP='" + EscapeSql(dep) + "' AND GROUP_ID='Y'");
                if (drGroups.Length > 0)
                {
                    DataRow[] drParam = dtParam.Select("DEP='" + EscapeSql(dep) + "'");

                    if (drParam.Length > 0)
                    {
                        return dep;
                    }
                }
                else
                {
                    // Not a group row: if the department is unknown to DEPT, nothing matches and
                    // the method falls through to the empty result.
                    DataRow[] drDeps = dtDep.Select("DEP='" + EscapeSql(dep) + "'");
                    if (drDeps.Length > 0)
                    {
                        DataRow[] drParam = dtParam.Select("DEP='" + EscapeSql(dep) + "'");
                        if (drParam.Length > 0)
                        {
                            return dep;
                        }
                        else
                        {
                            // The first matching DEPT row supplies the parent code, so duplicate
                            // DEP rows beyond the first are ignored.
                            Up_dep = drDeps[0]["UP"].ToString();
                            // An empty UP ends the climb with an empty result. Recursion continues
                            // until it reaches a department with parameters, a group, an unknown
                            // code or a blank parent.
                            if (!string.IsNullOrEmpty(Up_dep))
                            {
                                return getUpDep(Up_dep);
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 获取单据是否为负单据
        /// </summary>
        public static int GetData_By_INV_ID(string inv_no, string bil_no)
        {
            string sql = string.Empty;
            // A non-empty invoice number takes priority, and bil_no is then ignored. Both branches
            // search the main table and the asynchronous table through UNION ALL.
            if (inv_no.Length > 0)
            {
                // In INV_NO, only uncancelled rows with JSINTERFACE_FLAG 'T' count, while
                // INV_NO_ASYNC rows are taken without those filters.
                sql = @"SELECT inv_id FROM inv_no WHERE INV_NO='" + EscapeSql(inv_no) + @"'  and isnull(CANCEL_DD,'')='' and isnull(JSINTERFACE_FLAG,'')='T'
                UNION ALL SELECT inv_id FROM INV_NO_ASYNC WHERE INV_NO = '"+EscapeSql(inv_no)+@"' ";
            }
            else
            {
                // The bill type is the first two characters of bil_no, so bil_no must be at least
                // two characters long when inv_no is empty, or Substring throws.
                string bil_id = bil_no.Substring(0, 2);
                sql = @"SELECT inv_id FROM inv_no where BIL_ID='" + EscapeSql(bil_id) + "' AND BIL_NO='" + EscapeSql(bil_no) + "' and isnull(CANCEL_DD,'')='' and isnull(JSINTERFACE_FLAG,'')='T' ";
                sql += " union all ";
                sql += " select inv_id from inv_no_async where BIL_ID='" + EscapeSql(bil_id) + "' AND BIL_NO='" + EscapeSql(bil_no) + "'";
            }
            string inv_id = CommonHelper.GetString(sql);
            // Maps the invoice type id to the integer the callers expect: "32" gives 0, "31" gives
            // 2, "39" gives 51, and an empty or any other id gives -1.
            if (inv_id.Length == 0)
                return -1;
            else if (inv_id=="32")
                return 0;
            else if (inv_id=="31")
                return 2;
            else if(inv_id=="39")
                return 51;
            else
                return -1;
        }
        /// <summary>
        /// 获取单据是否为负单据
        /// </summary>
        public static int GetData_By_INV_ID(string inv_no, string bil_no,string itm)
        {
            string sql = string.Empty;
            if (inv_no.Length > 0)
            {
                sql = @"SELECT inv_id FROM inv_no WHERE INV_NO='" + EscapeSql(inv_no) + @"'  and isnull(CANCEL_DD,'')='' and isnull(JSINTERFACE_FLAG,'')='T'
                UNION ALL SELECT inv_id FROM INV_NO_ASYNC WHERE INV_NO = '" + EscapeSql(inv_no) + @"' ";
            }
            else
            {
                // bil_no must again be at least two characters long, because its prefix becomes
                // the line's BIL_ID filter.
                string bil_id = bil_no.Substring(0, 2);
                sql = @" select inv_id from inv_no_async a left join inv_no1_async b on a.INFOBILLNUMBER=b.INFOBILLNUMBER "
                     + " where b.BIL_ID='" + EscapeSql(bil_id) + "' AND b.BIL_NO='" + EscapeSql(bil_no) + "' AND b.BIL_ITM='" + EscapeSql(itm) + "'";
            }
            string inv_id = CommonHelper.GetString(sql);
            if (inv_id.Length == 0)
                return -1;
            else if (inv_id == "32")
                return 0;
            else if (inv_id == "31")
                return 2;
            else if (inv_id == "39")
                return 51;
            else
                return -1;
        }

        /// <summary>
        /// 获取税务编码
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public static string GetTaxCode(string no)
        {
            // Reads the tax classification code stored for the given FPTAX_TYPE_NO.
            string sql = @"SELECT FPTAX_TYPE_NO1 from TAX_TYPE WHERE FPTAX_TYPE_NO='" + EscapeSql(no) + "'";
            string str = CommonHelper.GetString(sql);
            // Codes shorter than 19 characters are right-padded with '0', so "1010101" becomes
            // "1010101000000000000". PadRight never truncates, so longer codes pass through
            // unchanged.
            if (str.Length != 19)
            {
                str= str.PadRight(19, '0');
            }
            return str;
        }
        /// <summary>
        /// 获取税务编码
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public static string[] GetTaxType(string no)
        {
            // The rate is converted to decimal(11,2) in SQL, so its string always carries two
            // decimal places. Index 0 holds the rate, 1 YHZC_FLAG and 2 YHZC_NR.
            string sql = @"SELECT Convert(decimal(11,2),TAX_RTO) AS TAX_RTO,YHZC_FLAG,YHZC_NR from TAX_TYPE WHERE FPTAX_TYPE_NO='" + EscapeSql(no) + "'";
            DataRow dr= CommonHelper.GetDataRowByFirst(sql);
            // When no row matches, the caller receives an array of three null elements rather than
            // null.
            string[] str = new string[3];
            if (dr == null)
            {
                return str;
            }
            str[0] = dr[0].ToString();
            str[1] = dr[1].ToString();
            str[2] = dr[2].ToString();
            return str;
        }
        /// <summary>
        /// 通过税务编码获取税务类型
        /// </summary>
        /// <param name="prd_no"></param>
        /// <returns></returns>
        public static string[] GetData_ByTaxCode_Tax(string prd_no)
        {
            // Because of the LEFT JOIN, a product whose TAXCODE has no TAX_TYPE row still returns
            // a row. Its rate and flag columns are then DBNull and become empty strings through
            // ToString.
            string sql = @" SELECT p.TAXCODE,"
                       + " Convert(decimal(11,2),t.TAX_RTO),t.YHZC_FLAG,t.YHZC_NR FROM PRDT p "
                       + " left JOIN TAX_TYPE t on p.TAXCODE = t.FPTAX_TYPE_NO "
                       + " where p.PRD_NO='" + EscapeSql(prd_no) + "'";
            DataRow dr = CommonHelper.GetDataRowByFirst(sql);
            // Slot 0 is the product's tax code; slots 1 to 3 mirror GetTaxType's rate, flag and
            // content. All four slots stay null when the product is not found.
            string[] str = new string[4];
            if (dr == null)
            {
                return str;
            }
            str[0] = dr[0].ToString();
            str[1] = dr[1].ToString();
            str[2] = dr[2].ToString();
            str[3] = dr[3].ToString();
            return str;
        }

        /// <summary>
        /// 通过发票类别编码获取税务类型
        /// </summary>
        /// <param name="idx1"></param>
        /// <returns></returns>
        public static string[] GetINDX1_ByTaxCode_Tax(string idx1)
        {
            string strSql = string.Empty;
            // The WHERE filter on i.IDX1 discards rows without a matching INDX1, so the LEFT JOIN
            // here returns only tax types linked to that category.
            strSql = @" SELECT t.FPTAX_TYPE_NO,"
                   + " Convert(decimal(11,2),t.TAX_RTO),t.YHZC_FLAG,t.YHZC_NR FROM TAX_TYPE t "
                   + " LEFT join INDX1 i ON i.FPTAX_TYPE_NO = t.FPTAX_TYPE_NO "
                   + " where i.IDX1 = '" + EscapeSql(idx1) + "'";

            DataRow dr = CommonHelper.GetDataRowByFirst(strSql);
            // Same four-slot layout as GetData_ByTaxCode_Tax, with the FPTAX_TYPE_NO reached
            // through the category in slot 0. All slots stay null when nothing matches.
            string[] str = new string[4];
            if (dr == null)
            {
                return str;
            }
            str[0] = dr[0].ToString();
            str[1] = dr[1].ToString();
            str[2] = dr[2].ToString();
            str[3] = dr[3].ToString();
            return str;

        }

        /// <summary>
        /// 检查授权模块
        /// </summary>
        private static void Check_Auth_Ticket()
        {
            // The request is identified by a dictionary whose key and value are both the request
            // name. The returned string is discarded, so only the call itself matters;
            // Ticket_Is_Expire makes this call first.
            Dictionary<string, object> dicParamList = new Dictionary<string, object>();
            dicParamList.Add("Check_Auth_Ticket", "Check_Auth_Ticket");
            CStringDataManager.GetString("SYSINV_PARAM.rem", dicParamList);
        }

        /// <summary>
        /// 获取合同截止时间
        /// </summary>
        /// <returns></returns>
        public static string GetTicket_Expire_Time()
        {
            // Returns the raw string from the service unchanged, with no parsing.
            Dictionary<string, object> dicParamList = new Dictionary<string, object>();
            dicParamList.Add("Get_Ticket_InvDD", "Get_Ticket_InvDD");
            string retV = CStringDataManager.GetString("SYSINV_PARAM.rem", dicParamList);
            return retV;
        }
        /// <summary>
        /// 获取最大开票额度
        /// </summary>
        /// <returns></returns>
        public static int GetTicket_InvNum()
        {
            Dictionary<string, object> dicParamList = new Dictionary<string, object>();
            dicParamList.Add("Get_Ticket_Inv_Num", "Get_Ticket_Inv_Num");
            string retV = CStringDataManager.GetString("SYSINV_PARAM.rem", dicParamList);
            // The string is converted with Convert2Int, and IsPassUser treats a resulting 0
            // specially.
            int reInv = CommonHelper.Convert2Int(retV);
            return reInv;
        }
        /// <summary>
        /// 获取当前开票额度
        /// </summary>
        /// <returns></returns>
        private static int GetCurrent_InvNum()
        {
            string sql = string.Empty;
            // Counts distinct (TaxCode, Tax_MachineNO) pairs among TaxCode parameter rows. The
            // CASE only passes PARAM_VALUE through, because the inner WHERE already keeps only
            // TaxCode rows. Company and department are not filtered.
            sql = @"select COUNT(*) from (SELECT TaxCode,Tax_MachineNO"
                        + @"  from(select (case param_no when 'TaxCode' then param_value end)TaxCode,Tax_MachineNO from INV_NO_PARAM where param_no='TaxCode')t "
                        + @"GROUP BY TaxCode,Tax_MachineNO)t1 ";
            return CommonHelper.GetInt(sql, true);
        }

        /// <summary>
        /// 获取当前税控开票额度
        /// </summary>
        /// <returns></returns>
        public static int GetCurrent_InvNum_Row(string taxCode, string taxMNO)
        {
            string compno = Information.CompanyInfo.COMPNO;
            string dep = Information.CompanyInfo.DEP;
            string sql = string.Empty;
            // Counts how many existing pairs equal the requested tax code and machine number,
            // which is 0 or 1 after the GROUP BY.
            sql = @"select COUNT(*) from(
            SELECT * from (select(case param_no when 'TaxCode' then param_value end)TaxCode, Tax_MachineNO from INV_NO_PARAM where param_no = 'TaxCode')t
            GROUP BY TaxCode, Tax_MachineNO )t1
            where taxCode = '" + EscapeSql(taxCode) + @"' AND Tax_MachineNO='" + EscapeSql(taxMNO) + "' ";
            int curren_num = GetCurrent_InvNum();
            int rowCount = CommonHelper.GetInt(sql, true);
            // A pair not yet registered would add one more, so the count is raised by one. With
            // three registered pairs, a new pair returns 4 and an existing one returns 3.
            if (rowCount == 0)
            {
                curren_num++;
            }
            return curren_num;
        }

        /// <summary>
        /// 获取当前税控开票额度
        /// </summary>
        /// <returns></returns>
        public static int GetCurrent_InvNum_Row(string taxCode, string taxMNO, string dep)
        {
            string compno = Information.CompanyInfo.COMPNO;
            string sql = string.Empty;
            sql = @"select COUNT(*) from(
            SELECT * from (select(case param_no when 'TaxCode' then param_value end)TaxCode, Tax_MachineNO from INV_NO_PARAM where param_no = 'TaxCode')t
            GROUP BY TaxCode, Tax_MachineNO )t1
            where taxCode = '" + EscapeSql(taxCode) + @"' AND Tax_MachineNO='" + EscapeSql(taxMNO) + "' ";
            int curren_num = GetCurrent_InvNum();
            int rowCount = CommonHelper.GetInt(sql, true);
            if (rowCount == 0)
            {
                curren_num++;
            }
            return curren_num;
        }

        /// <summary>
        /// 获取是否允许开票
        /// </summary>
        /// <returns></returns>
        public static bool IsPassUser(out int tick_invNum)
        {
            // Reads the licensed count first and hands it back through the out parameter, so
            // callers can show it whatever the outcome.
            tick_invNum = GetTicket_InvNum();
            // Returns true when the registered pair count exceeds the licensed count, or when the
            // licensed count is 0. With a limit of 5, six pairs give true and five give false.
            if (GetCurrent_InvNum() > tick_invNum || tick_invNum == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取合同是否到期
        /// </summary>
        /// <returns></returns>
        public static bool Ticket_Is_Expire(bool isShowMessage)
        {
            // The authorisation call runs before the remaining-days request, so each expiry check
            // triggers both service calls in that order.
            Check_Auth_Ticket();
            Dictionary<string, object> dicParamList = new Dictionary<string, object>();
            dicParamList.Add("Get_Ticket_Days", "Get_Ticket_Days");
            string expire_days = CStringDataManager.GetString("SYSINV_PARAM.rem", dicParamList);
            int expDay = 0;
            expDay = CommonHelper.Convert2Int(expire_days);
            // Zero or negative remaining days counts as expired and returns true. From 1 to 29
            // days the method returns false but can warn. At 30 or more it returns false silently.
            // Messages appear only when isShowMessage is set.
            if (expDay <= 0)
            {
                if (isShowMessage)
                {
                    CMessageBox.Show("集成开票合约已到期！ ", "提示");
                }
                return true;
            }
            else if (expDay < 30)
            {
                if (isShowMessage)
                {
                    CMessageBox.Show("集成开票合约将在" + expDay.ToString() + "天后到期！", "提示");
                }
                return false;
            }
            return false;

        }

        /// <summary>
        /// 获取计量单位名称
        /// </summary>
        /// <returns></returns>
        public static string GetUnitName(string prd_no, string unit)
        {
            // A blank unit code returns an empty name before any product lookup, and unit must not
            // be null because Trim is called on it.
            if (unit.Trim().Length == 0)
            {
                return string.Empty;
            }
            string unitName = string.Empty;
            // Looks the product up through the local PRDT data. Unit code "1" selects UT, "2"
            // PK2_UT and "3" PK3_UT. An unknown product or any other code returns an empty string.
            DataRow dr = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_no);
            if (dr != null)
            {
                if (unit == "1")
                {
                    return dr["UT"].ToString();
                }
                else if (unit == "2")
                {
                    return dr["PK2_UT"].ToString();
                }
                else if (unit == "3")
                {
                    return dr["PK3_UT"].ToString();
                }
            }
            return unitName;
        }
        /// <summary>
        /// 是否转自动开票发票
        /// </summary>
        /// <param name="bil_id"></param>
        /// <param name="bil_no"></param>
        public static int IsTurn(string bil_id, string bil_no)
        {
            string sql = string.Empty;
            int fpAmt = 0;
            // Each bill type reads its own header or line table. For ER the result is a summed
            // amount rather than turn_id, and any unlisted bill type returns 0 without querying.
            switch (bil_id)
            {
                case "SA":
                case "SB":
                case "SD":
                    sql = "SELECT turn_id from MF_PSS where PS_ID='" + bil_id + "' and PS_NO='" + EscapeSql(bil_no) + "'";
                    fpAmt = CommonHelper.GetInt(sql);
                    break;
                case "LN":
                case "LB":
                    sql = "SELECT turn_id from MF_BLN where BL_ID='" + bil_id + "' and BL_NO='" + EscapeSql(bil_no) + "'";
                    fpAmt = CommonHelper.GetInt(sql);
                    break;
                case "ER":
                    sql = "SELECT sum(isnull(AMTN_NET_FP,0)) from TF_EXP where EP_ID='" + bil_id + "' and EP_NO='" + EscapeSql(bil_no) + "'";
                    fpAmt = CommonHelper.GetInt(sql);
                    break;
            }
            return fpAmt;
        }

        /// <summary>
        /// 是否已开过发票
        /// </summary>
        /// <param name="inv_no"></param>
        /// <param name="bil_id"></param>
        /// <param name="bil_no"></param>
        /// <returns></returns>
        public static bool IsJS_interface(string inv_no, string bil_id, string bil_no)
        {
            // True only when the given invoice number is an uncancelled, interfaced invoice
            // recorded for exactly this bill type and number.
            string sql = @"SELECT COUNT(*) FROM INV_NO WHERE INV_NO='" + EscapeSql(inv_no)
                       + @"'  AND JSINTERFACE_FLAG='T' AND isnull(cancel_dd ,'')='' AND BIL_ID='" + EscapeSql(bil_id) + "' AND BIL_NO='" + EscapeSql(bil_no) + "' ";

            int count = CommonHelper.GetInt(sql);
            return (count > 0);
        }


        /// <summary>
        /// 设置清单按钮
        /// </summary>
        /// <param name="bil_id"></param>
        /// <param name="bil_no"></param>
        public static void SetListButton(CButtonXP button, string bil_id, string bil_no)
        {
            // The button is enabled only when the bill has at least one uncancelled interfaced
            // invoice with SALIST_FLAG '1'; otherwise it is disabled.
            string sql = @"SELECT COUNT(*) from INV_NO where jsinterface_flag='T' and SALIST_FLAG='1' AND isnull(cancel_dd ,'')='' AND BIL_ID='" + EscapeSql(bil_id) + "' AND BIL_NO='" + EscapeSql(bil_no) + "'";
            int count = CommonHelper.GetInt(sql);
            if (count > 0)
            {
                button.Enabled = true;
            }
            else
            {
                button.Enabled = false;
            }
        }

        /// <summary>
        /// 判断清单
        /// </summary>
        /// <param name="inv_no"></param>
        /// <returns></returns>
        public static DataRow GetSaList(string inv_no)
        {
            // Returns the invoice code and number of the first interfaced invoice flagged with
            // SALIST_FLAG '1'. It returns null when the data set, its first table or its rows are
            // missing. Cancelled invoices are not excluded here.
            string sql = @"SELECT INV_CODE,INV_NO from INV_NO where INV_NO='" + EscapeSql(inv_no) + "' and jsinterface_flag='T' and SALIST_FLAG='1' ";
            PriratecDataSet Ds = CommonHelper.GetDataSet(sql);
            if (Ds == null)
                return null;
            DataTable dt = Ds.Tables[0];
            if (dt == null)
                return null;
            if (dt.Rows.Count == 0)
                return null;
            else
                return dt.Rows[0];
        }

        /// <summary>
        /// 根据单号判断是否已做废发票（多条时，先做废发票，再重开）
        /// 有开票远京发票逻辑，只要有一条就不修改
        /// </summary>
        /// <param name="bil_id"></param>
        /// <param name="bil_no"></param>
        /// <param name="itm">明细序号</param>
        /// <returns>true 已作废 false 未作废</returns>
        public static bool IsAllowModify(string bil_id, string bil_no, string itm)
        {
            string sql = string.Empty;
            // Modification is allowed by default. Each known bill type joins its own header table
            // to INV_NO and forbids changes when any uncancelled interfaced invoice is linked
            // while the header still holds an invoice number. Unlisted bill types are always
            // allowed.
            bool isAllowModify = true;
            int num = 0;
            switch (bil_id)
            {
                case "SA":
                case "SB":
                case "SD":
                case "SO":
                case "SR":
                    // The filters on i.JSINTERFACE_FLAG and i.CANCEL_DD drop unmatched rows, so
                    // the LEFT JOIN acts as an inner join and only linked invoices are counted.
                    sql = @"SELECT COUNT(*) FROM MF_PSS m
                    LEFT JOIN INV_NO i ON i.BIL_ID= m.PS_ID AND i.BIL_NO=m.PS_NO
                    WHERE isnull(m.INV_NO,'')!='' AND i.JSINTERFACE_FLAG='T' and isnull(i.CANCEL_DD,'')='' 
                    AND i.BIL_ID = '" + bil_id + "' AND i.BIL_NO = '" + EscapeSql(bil_no) + "' ";
                    num = CommonHelper.GetInt(sql);
                    if (num > 0)
                    {
                        isAllowModify = false;
                    }
                    break;
                case "LN":
                case "LB":
                    sql = @"SELECT count(*) FROM MF_BLN m
                    left JOIN INV_NO i ON i.BIL_ID = m.BL_ID AND i.BIL_NO = m.BL_NO
                    where isnull(m.INV_NO, '')!= '' AND i.JSINTERFACE_FLAG = 'T' and isnull(i.CANCEL_DD, '')= ''
                    and i.BIL_ID = '" + bil_id + "' AND i.BIL_NO = '" + EscapeSql(bil_no) + "'";
                    num = CommonHelper.GetInt(sql);
                    if (num > 0)
                    {
                        isAllowModify = false;
                    }
                    break;
                case "ER":
                    // ER is the only case checked per detail line: the count is narrowed to the
                    // line number passed in itm.
                    sql = @"SELECT COUNT(*) FROM TF_EXP t
                    LEFT JOIN INV_NO i ON i.BIL_ID = t.EP_ID AND i.BIL_NO = t.EP_NO
                    where isnull(t.INV_NO, '') != '' AND i.JSINTERFACE_FLAG = 'T' and isnull(i.CANCEL_DD, '') = ''
                    and i.BIL_ID = '" + bil_id + "' AND i.BIL_NO = '" + EscapeSql(bil_no) + "' AND t.ITM ='" + EscapeSql(itm) + "'";
                    num = CommonHelper.GetInt(sql);
                    if (num > 0)
                    {
                        isAllowModify = false;
                    }
                    break;
                case "LX":
                case "2":
                    sql = @"SELECT count(*) FROM MF_LS m
                    left JOIN INV_NO i ON i.BIL_ID = m.LS_ID AND i.BIL_NO = m.LS_NO
                    where isnull(m.INV_NO, '')!= '' AND i.JSINTERFACE_FLAG = 'T' and isnull(i.CANCEL_DD, '')= ''
                    and i.BIL_ID = '" + bil_id + "' AND i.BIL_NO = '" + EscapeSql(bil_no) + "'";
                    num = CommonHelper.GetInt(sql);
                    if (num > 0)
                    {
                        isAllowModify = false;
                    }
                    break;
                case "LO":
                case "LZ":
                    sql = @"SELECT count(*) FROM MF_LZ m
                    left JOIN INV_NO i ON i.BIL_ID = m.LZ_ID AND i.BIL_NO = m.LZ_NO
                    where isnull(m.INV_NO, '')!= '' AND i.JSINTERFACE_FLAG = 'T' and isnull(i.CANCEL_DD, '')= ''
                    and i.BIL_ID = '" + bil_id + "' AND i.BIL_NO = '" + EscapeSql(bil_no) + "'";
                    num = CommonHelper.GetInt(sql);
                    if (num > 0)
                    {
                        isAllowModify = false;
                    }
                    break;
                case "OW":
                case "OD":
                    sql = @"SELECT count(*) FROM MF_MFIN m
                    left JOIN INV_NO i ON i.BIL_ID = m.OW_ID AND i.BIL_NO = m.OW_NO
                    where isnull(m.INV_NO, '')!= '' AND i.JSINTERFACE_FLAG = 'T' and isnull(i.CANCEL_DD, '')= ''
                    and i.BIL_ID = '" + bil_id + "' AND i.BIL_NO = '" + EscapeSql(bil_no) + "'";
                    num = CommonHelper.GetInt(sql);
                    if (num > 0)
                    {
                        isAllowModify = false;
                    }
                    break;
                case "OT":
                case "OI":
                    sql = @"SELECT count(*) FROM MF_MOUT m
                    left JOIN INV_NO i ON i.BIL_ID = m.OT_ID AND i.BIL_NO = m.OT_NO
                    where isnull(m.INV_NO, '')!= '' AND i.JSINTERFACE_FLAG = 'T' and isnull(i.CANCEL_DD, '')= ''
                    and i.BIL_ID = '" + bil_id + "' AND i.BIL_NO = '" + EscapeSql(bil_no) + "'";
                    num = CommonHelper.GetInt(sql);
                    if (num > 0)
                    {
                        isAllowModify = false;
                    }
                    break;
            }
            return isAllowModify;
        }

        /// <summary>
        /// 在后台线程中按税控机号开票
        /// </summary>
        /// <param name="taxMNO"></param>
        public static void OpenByTask(string taxMNO)
        {

                // The work is queued on the thread pool and the method returns at once, so the
                // caller is not blocked and has no way to learn when the work finishes or whether
                // it succeeded.
                System.Threading.ThreadPool.QueueUserWorkItem(delegate
                {

                    MonInteTicketHelper.OpenByTask( taxMNO);
                                                        
                    
                });
        }

        /// <summary>
        /// 查询系统参数是否支持多个税控开票
        /// </summary>
        /// <returns>是否支持多个税控开票</returns>
        public static bool IsOpenTicketByOne(string taxMNO)
        {
            // 公司
            string compno = Information.CompanyInfo.COMPNO;
            // 单位
            string dep = Information.CompanyInfo.DEP;
            // This placeholder department code is replaced before the query, so parameters are
            // looked up under the substitute code instead.
            if (dep == "########")
            {
                dep = "00000000";
            }
            //查询系统参数是否支持多个税控开票
            string strSql = "SELECT isnull(PARAM_VALUE,0) from INV_NO_PARAM where COMPNO='" + EscapeSql(compno) + "' and dep = '" + EscapeSql(dep) + "' and TAX_MACHINENO='" + EscapeSql(taxMNO) + "' AND PARAM_NO = 'openTicketByOne' ";
            // Only the exact value "T" enables the option. A missing row, NULL (which isnull turns
            // into 0) or any other value gives false.
            string str = CommonHelper.GetString(strSql, true);
            return (str == "T");
        }

        /// <summary>
        /// Resolves the supplied department through getUpDep before reading the same parameter, so
        /// a child department inherits the nearest ancestor's setting. If resolution yields an
        /// empty string, the query runs with an empty department.
        /// </summary>
        public static bool IsOpenTicketByOne(string taxMNO,string dep)
        {
            // 公司
            string compno = Information.CompanyInfo.COMPNO;
            
            //查询出部门信息
            string strDepSql = "SELECT DEP,UP,GROUP_ID FROM DEPT";
            PriratecDataSet Ds_dep = CommonHelper.GetDataSet(strDepSql, false);
            string compno2 = Information.CompanyInfo.COMPNO;
            strDepSql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(compno2) + "'";
            PriratecDataSet Ds_Param = CommonHelper.GetDataSet(strDepSql, true);
            // When either table is empty, the department is used exactly as passed, without
            // resolution.
            if (Ds_dep.Tables[0].Rows.Count > 0 && Ds_Param.Tables[0].Rows.Count > 0)
            {
                dtDep = Ds_dep.Tables[0];
                dtParam = Ds_Param.Tables[0];
                dep = MonInteBLL.getUpDep(dep);
            }
            
            //查询系统参数是否支持多个税控开票
            string strSql = "SELECT isnull(PARAM_VALUE,0) from INV_NO_PARAM where COMPNO='" + EscapeSql(compno) + "' and dep = '" + EscapeSql(dep) + "' and TAX_MACHINENO='" + EscapeSql(taxMNO) + "' AND PARAM_NO = 'openTicketByOne' ";
            string str = CommonHelper.GetString(strSql, true);
            return (str == "T");
        }

        /// <summary>
        /// 查询系统参数金额相差（小时）
        /// </summary>
        /// <returns>参数数值</returns>
        public static int GetInvnoParamByHD(string taxMNO)
        {
            // 公司
            string compno = Information.CompanyInfo.COMPNO;
            // 单位
            string dep = Information.CompanyInfo.DEP;
            // Same placeholder substitution as IsOpenTicketByOne before reading the InvAmtnDif
            // parameter for this machine.
            if (dep == "########")
            {
                dep = "00000000";
            }
            //查询系统参数金额相差
            string strSql = "SELECT isnull(PARAM_VALUE,0) from INV_NO_PARAM where COMPNO='" + EscapeSql(compno) + "' and dep = '" + EscapeSql(dep) + "' and TAX_MACHINENO='" + EscapeSql(taxMNO) + "' AND PARAM_NO = 'InvAmtnDif' ";
            string str = CommonHelper.GetString(strSql, true);
            // The stored value is converted with Convert2Int. A NULL value becomes 0 through
            // isnull in the query.
            return CommonHelper.Convert2Int(str);
        }

        /// <summary>
        /// Overload that resolves the given department through the shared tables, as in
        /// IsOpenTicketByOne, before reading InvAmtnDif.
        /// </summary>
        public static int GetInvnoParamByHD(string taxMNO,string dep)
        {
            // 公司
            string compno = Information.CompanyInfo.COMPNO;
            //查询出部门信息
            string strDepSql = "SELECT DEP,UP,GROUP_ID FROM DEPT";
            PriratecDataSet Ds_dep = CommonHelper.GetDataSet(strDepSql, false);
            string compno2 = Information.CompanyInfo.COMPNO;
            strDepSql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(compno2) + "'";
            PriratecDataSet Ds_Param = CommonHelper.GetDataSet(strDepSql,true);
            if (Ds_dep.Tables[0].Rows.Count > 0 && Ds_Param.Tables[0].Rows.Count > 0)
            {
                dtDep = Ds_dep.Tables[0];
                dtParam = Ds_Param.Tables[0];
                dep = MonInteBLL.getUpDep(dep);
            }
            
            //查询系统参数金额相差
            string strSql = "SELECT isnull(PARAM_VALUE,0) from INV_NO_PARAM where COMPNO='" + EscapeSql(compno) + "' and dep = '" + EscapeSql(dep) + "' and TAX_MACHINENO='" + EscapeSql(taxMNO) + "' AND PARAM_NO = 'InvAmtnDif' ";
            string str = CommonHelper.GetString(strSql, true);
            return CommonHelper.Convert2Int(str);
        }


        /// <summary>
        /// 根据参数代号查询系统参数值
        /// </summary>
        /// <returns>参数数值</returns>
        public static string GetValueByParamNO(string taxMNO, string dep,string param_no)
        {
            string retStr = "";
            // 公司
            string compno = Information.CompanyInfo.COMPNO;
           
            //查询出部门信息
            string strDepSql = "SELECT DEP,UP,GROUP_ID FROM DEPT";
            PriratecDataSet Ds_dep = CommonHelper.GetDataSet(strDepSql, false);
            string compno2 = Information.CompanyInfo.COMPNO;
            strDepSql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(compno2) + "'";
            PriratecDataSet Ds_Param = CommonHelper.GetDataSet(strDepSql, true);
            if (Ds_dep.Tables[0].Rows.Count > 0 && Ds_Param.Tables[0].Rows.Count > 0)
            {
                dtDep = Ds_dep.Tables[0];
                dtParam = Ds_Param.Tables[0];
                dep = MonInteBLL.getUpDep(dep);
            }

            //查询系统参数值
            string strSql = "SELECT top 1 PARAM_VALUE from INV_NO_PARAM where COMPNO='" + EscapeSql(compno) + "' and dep = '" + EscapeSql(dep) + "' and TAX_MACHINENO='" + EscapeSql(taxMNO) + "' AND PARAM_NO = '" + EscapeSql(param_no) + "' ";
            retStr = CommonHelper.GetString(strSql, true);
            return retStr;
        }

        /// <summary>
        /// 查询系统参数是否停用集成开票
        /// </summary>
        /// <returns>是否停用集成开票</returns>
        public static bool GetInvnoParamByStop()
        {
            // 公司
            string compno = Information.CompanyInfo.COMPNO;
            // 单位
            string dep = Information.CompanyInfo.DEP;
            // Same placeholder substitution as the other current-department readers.
            if (dep == "########")
            {
                dep = "00000000";
            }
            //查询系统参数是否停用集成开票
            string strSql = string.Empty;
            // Counts stop_id rows whose value is 'F' or NULL, since isnull maps NULL to 'F'.
            strSql = @"SELECT count(*) FROM INV_NO_PARAM where COMPNO = '" + EscapeSql(compno) + "' AND DEP = '" + EscapeSql(dep) + "' AND PARAM_NO = 'stop_id' AND isnull(PARAM_VALUE,'F')= 'F'";
            int count = CommonHelper.GetInt(strSql, true);
            // Returns true when no such row exists. This happens when stop_id is set to a value
            // other than 'F', and also when the department has no stop_id row at all.
            return (count == 0);
        }

        /// <summary>
        /// Same test as the parameterless overload, but for a department resolved through getUpDep.
        /// When either lookup table is empty, the department is used as passed.
        /// </summary>
        public static bool GetInvnoParamByStop(string dep)
        {
            // 公司
            string compno = Information.CompanyInfo.COMPNO;
            string sql = string.Empty;
            //查询出部门信息
            sql = @"SELECT DEP,UP,GROUP_ID FROM DEPT ";
            PriratecDataSet Ds_dep = CommonHelper.GetDataSet(sql, false);
            string compno2 = Information.CompanyInfo.COMPNO;
            sql = @"SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeSql(compno2) + "'";
            PriratecDataSet Ds_Param = CommonHelper.GetDataSet(sql, true);
            if (Ds_dep.Tables[0].Rows.Count > 0 && Ds_Param.Tables[0].Rows.Count > 0)
            {
                dtDep = Ds_dep.Tables[0];
                dtParam = Ds_Param.Tables[0];
                dep = MonInteBLL.getUpDep(dep);
            }

            //查询系统参数是否停用集成开票
            sql = @"SELECT count(*) FROM INV_NO_PARAM where COMPNO = '" + EscapeSql(compno) +
                @"' AND DEP = '" + EscapeSql(dep) + "' AND PARAM_NO = 'stop_id' AND isnull(PARAM_VALUE,'F')= 'F'";
            int count = CommonHelper.GetInt(sql, true);
            return (count == 0);
        }

    }
}
