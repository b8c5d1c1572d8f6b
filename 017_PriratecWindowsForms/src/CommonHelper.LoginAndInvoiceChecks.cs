/*
 * A static helper gathers checks used by entry forms. Some read locally cached tables through
 * DataAssistant: a product's stop date, a product's kind, and an indicator tree. LoginValidate
 * calls the "User.rem" service and may also call an online HTTP endpoint. The two invoice-number
 * methods call "DrpTaxAa.rem" and keep an INV_NO table merged into the form's EditDataSet. The
 * header check loads that table when it is absent, and the body check prunes rows no longer used
 * and adds new ones. Both report back to the caller only by setting CHBKEY.CanSave to false, after
 * a message box or a Yes/No question.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using Priratec.Common.Utility;
using System.Windows.Forms;
using System.Web.Services;
using Priratec.Global;
using Priratec.Common.CommonVar;
using OnlineVerify;
using System.Web.Services.Protocols;
using System.Net;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        #region 接口
        public static bool ImportDefaultUserAlert()
        {
            Dictionary<string, object> parms = new Dictionary<string, object>();
            // The only parameter sent is UPDATE_USER_ALERT = "T"; the result is whatever boolean
            // CBooleanDataManager.UpdateBoolean returns for "AccessTemplate.rem", called with
            // false as its second argument.
            parms["UPDATE_USER_ALERT"] = "T";
            return CBooleanDataManager.UpdateBoolean("AccessTemplate.rem", false, parms);
        }

        /// <summary>
        /// 单身数据是否已存在
        /// </summary>
        /// <param name="bodyDt"></param>
        /// <param name="sourceFieldValue"></param>
        /// <param name="bodyField"></param>
        /// <returns></returns>
        public static bool IsExistRecordInBody(DataTable bodyDt, string[] sourceFieldValue, string[] bodyField)
        {
            // A null table or arrays of different lengths give false at once; a null
            // sourceFieldValue or bodyField array would throw here instead.
            if (bodyDt != null && sourceFieldValue.Length == bodyField.Length)
            {
                DataRow[] bodyRows = bodyDt.Select();
                foreach (DataRow dataRow in bodyRows)
                {
                    // Only rows in the Added state are compared, so rows loaded from the database
                    // never count as a match, and values of deleted rows are never read.
                    if (dataRow.RowState == DataRowState.Added)
                    {
                        int matchNum = 0;
                        for (int j = 0; j < bodyField.Length; j++)
                        {
                            // Each cell is compared by its string form, so a DBNull cell reads as
                            // "" and matches only an empty value. Example: fields
                            // {"PRD_NO","UNIT"} and values {"A01","1"}; an added row holding A01
                            // and 1 reaches matchNum 2 and returns true.
                            if (dataRow[bodyField[j]].ToString() == sourceFieldValue[j])
                            {
                                matchNum++;
                            }
                        }
                        // Every listed column must match. With two empty arrays, matchNum 0 equals
                        // length 0, so any added row returns true.
                        if (matchNum == bodyField.Length)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region 产品停用日期
        /// <summary>
        /// 检查产品是否已经超过停用日期，未超过返回TRUE
        /// </summary>
        /// <returns></returns>
        public static bool CheckPrdtNouseDD(string prdNo, string bilDd)
        {
            DataAssistant assistant = new DataAssistant();
            // Looks the product up by key in the locally cached PRDT table.
            DataRow dataRow = assistant.LocalDataAssistant("PRDT").Find(prdNo);
            // A product not found in the cache gives false, the same as an expired one.
            if (dataRow != null)
            {
                // An empty NOUSE_DD means the product has no stop date and is always usable.
                if (!string.IsNullOrEmpty(dataRow["NOUSE_DD"].ToString()))
                {
                    // The stop date itself still counts as usable. With NOUSE_DD 2024-05-31, a
                    // bilDd of 2024-05-31 gives true and 2024-06-01 gives false. A bilDd that
                    // Convert.ToDateTime cannot parse throws FormatException.
                    if (Convert.ToDateTime(dataRow["NOUSE_DD"]) >= Convert.ToDateTime(bilDd))
                        return true;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 添加树形结构获取指标树形表
        //由于编号与指标共用一表代码，导至原调用代码修改量太大。故在此做个修改为GetSubIndxbyLocalFile，用于指标编号的调用
        public static DataTable GetSubIdxbyLocalFile(string idxNo)
        {
            // LEVEL is the depth below the requested node, with 0 for that node. PATH is the chain
            // of IDX_NO values from that node, each closed by a dot.
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("IDX_NO", typeof(String));
            dtResult.Columns.Add("IDX_UP", typeof(String));
            dtResult.Columns.Add("NAME", typeof(String));
            dtResult.Columns.Add("LEVEL", typeof(Int32));
            dtResult.Columns.Add("PATH", typeof(String));
            // With no idxNo, every INDX row is copied flat with LEVEL and PATH left null, and no
            // recursion happens.
            if (string.IsNullOrEmpty(idxNo))
            {
                DataRow[] dr = new DataAssistant().LocalDataAssistant("INDX").Select("");
                foreach (var t in dr)
                {
                    DataRow row = dtResult.NewRow();
                    row["IDX_NO"] = t["IDX_NO"];
                    row["IDX_UP"] = t["IDX_UP"];
                    row["NAME"] = t["NAME"];
                    row["LEVEL"] = System.DBNull.Value;
                    row["PATH"] = System.DBNull.Value;
                    dtResult.Rows.Add(row);
                }
            }
            else
            {
                // Takes the rows whose IDX_NO equals the argument as the roots of the result.
                DataRow[] dr = new DataAssistant().LocalDataAssistant("INDX").Select(string.Format(" IDX_NO = '{0}' ", idxNo));
                foreach (var t in dr)
                {
                    DataRow row = dtResult.NewRow();
                    row["IDX_NO"] = t["IDX_NO"];
                    row["IDX_UP"] = t["IDX_UP"];
                    row["NAME"] = t["NAME"];
                    row["LEVEL"] = 0;
                    // Example: idxNo "A" gives LEVEL 0 and PATH ".A.".
                    row["PATH"] = "." + t["IDX_NO"].ToString() + ".";
                    dtResult.Rows.Add(row);
                    if (t["IDX_NO"] != null && !String.IsNullOrEmpty(t["IDX_NO"].ToString()))
                    {
                        // The children are added right after their parent, so the table lists the
                        // tree in depth-first order.
                        GetSubIndxRow(t["IDX_NO"].ToString(), dtResult, 0, row["PATH"].ToString());
                    }
                }
            }
            return dtResult;
        }
        /// <summary>
        /// Appends each row whose IDX_UP equals idxNo with LEVEL level+1 and PATH path plus its own
        /// number and a dot, then descends into it before the next sibling. Example: under ".A." at
        /// level 0, child B becomes LEVEL 1, ".A.B.", and B's child C becomes LEVEL 2, ".A.B.C.".
        /// The walk ends only at nodes with no children.
        /// </summary>
        private static void GetSubIndxRow(string idxNo, DataTable dt, int level, string path)
        {
            // Each call creates a new DataAssistant and queries the cached INDX table again.
            DataRow[] dr = new DataAssistant().LocalDataAssistant("INDX").Select(string.Format(" IDX_UP = '{0}' ", idxNo));
            foreach (var t in dr)
            {
                DataRow row = dt.NewRow();
                row["IDX_NO"] = t["IDX_NO"];
                row["IDX_UP"] = t["IDX_UP"];
                row["NAME"] = t["NAME"];
                row["LEVEL"] = level + 1;
                row["PATH"] = path + t["IDX_NO"].ToString() + ".";
                dt.Rows.Add(row);
                if (t["IDX_NO"] != null && !String.IsNullOrEmpty(t["IDX_NO"].ToString()))
                {
                    GetSubIndxRow(t["IDX_NO"].ToString(), dt, System.Convert.ToInt32(row["LEVEL"]), row["PATH"].ToString());
                }
            }
        }
        #endregion
        #region 获取产品是否为总号流水控制库位
        /// <summary>
        /// 判断商品是否使用总号
        /// </summary>
        /// <param name="prdNo"></param>
        /// <returns></returns>
        public static bool IsCaluPrdtTotal(string prdNo, string knd)
        {
            bool main = false;
            // knd is a semicolon-separated list, and the appended ";" makes the last entry end
            // like the others. Example: knd "1;3" becomes "1;3;", and a product with KND "3" finds
            // "3;" at a position >= 0, so the result is true.
            knd = knd + ";";
            // An unknown product leaves main false.
            DataRow dataRow = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { prdNo });
            if (dataRow != null && dataRow["KND"] != null && knd.IndexOf(dataRow["KND"].ToString() + ";") >= 0)
            {
                main = true;
            }

            return main;
        }
        #endregion

        #region 在线登录校验
        /// <summary>
        /// 在线登录时验证
        /// </summary>
        public static bool LoginValidate()
        {
            #region 跳过登录、本机数据登录、在线许可登录
            //跳过登录直接登录
            if (LoginUserHelper.LOGINID == "SkipLoginCheck")
            {
                // Only a LOGINID of "SkipLoginCheck" goes through validation; any other LOGINID
                // returns true at once with no server call.
                Dictionary<string, object> parms = null;
                parms = new Dictionary<string, object>();
                //员工部门
                parms["POS_DEP"] = LoginUserHelper.DEP;
                //是否发送登录日志信息
                parms["LOGIN"] = null;
                //用户编号
                parms["USERID"] = LoginUserHelper.USERID;
                //用户密码
                parms["PSWD"] = (((Dictionary<string, object>)(LoginUserHelper.ExtendedProperties))["PASSWORD"] == null) ? "" : ((Dictionary<string, object>)(LoginUserHelper.ExtendedProperties))["PASSWORD"].ToString();
                //帐套编号
                parms["COMPNO"] = LoginUserHelper.COMPNO;

                // The first call to "User.rem" checks the department, user ID, password and
                // company number; the password comes from ExtendedProperties["PASSWORD"], with ""
                // when that entry is null.
                bool isValid = CBooleanDataManager.GetBoolean("User.rem", parms);

                #region 许可在线验证部分
                // A false answer skips the whole block and falls to the error message and a false
                // return.
                if (isValid)
                {
                    //在线授权服务公司编号
                    if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcCompNo"]))
                    {
                        // OS_USERID is put into the same parms dictionary, so the second
                        // "User.rem" call also receives it.
                        parms["OS_USERID"] = ConfigHelper.AppSettings["OnlineSvcCompNo"];
                        //在线授权服务器地址
                        if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]))
                        {
                            #region 获得“在线授权服务公司编号”所属帐套所使用许可的URL并打开
                            // The request goes to the configured address with type=authorize, the
                            // configured company number and the current COMPNO. The body is read
                            // to the end and dropped, so only the request itself has an effect. A
                            // WebException from GetResponse leaves LoginValidate without returning
                            // a value.
                            HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(ConfigHelper.AppSettings["OnlineSvcAddress"] + @"\public\VerifyHdl.ashx?type=authorize&compno=" + ConfigHelper.AppSettings["OnlineSvcCompNo"] + "&subcompno=" + LoginUserHelper.COMPNO + "");
                            Request.Credentials = CredentialCache.DefaultCredentials;

                            using (HttpWebResponse Response = (HttpWebResponse)Request.GetResponse())
                            using (var t = Response.GetResponseStream())
                            using (StreamReader reader = new StreamReader(t, Encoding.GetEncoding("utf-8")))
                            {
                                reader.ReadToEnd();
                            }
                            #endregion
                        }
                    }
                    // The same dictionary is reused with these added entries, so the second call
                    // is a lookup of login details rather than a plain check.
                    parms["GET_LOGIN_PARAMS"] = "T";
                    parms["ROLE_ID"] = "0";
                    parms["MACHINENAME"] = Environment.MachineName;

                    // 获取当前计算机名
                    string IP = Environment.MachineName;
                    // 通过计算机名获取当前IP的详细信息
                    System.Net.IPHostEntry ipEntiry = Dns.GetHostEntry(Environment.MachineName);
                    // 获取当前IP 
                    System.Net.IPAddress[] address = ipEntiry.AddressList;

                    // Takes the first address whose text is not empty, in the order DNS returns
                    // them, so it may be IPv6 or IPv4. If none qualifies, IP keeps the machine
                    // name.
                    for (int i = 0; i < address.Length; i++)
                    {
                        if ((address[i] != null) && (address[i].ToString().Length > 0))
                        {
                            // 得到当前获取的IP中的一个非空的值就跳出循环
                            IP = address[i].ToString();
                            break;
                        }
                    }
                    parms["IP"] = IP;

                    // The result must hold COMPNO, LOGINID, USERID and USERNAME as strings. A
                    // missing key throws KeyNotFoundException, and a non-string value fails the
                    // cast.
                    Dictionary<string, object> result = CDictionaryDataManager.GetDictionary("User.rem", parms);

                    // The global login values are overwritten. Unless the service returns
                    // "SkipLoginCheck" as LOGINID, later calls of this method return true at once.
                    LoginUserHelper.COMPNO = (string)result["COMPNO"];
                    LoginUserHelper.LOGINID = (string)result["LOGINID"];
                    LoginUserHelper.USERID = (string)result["USERID"];
                    LoginUserHelper.USERNAME = (string)result["USERNAME"];
                    return true;
                }
                #endregion
                // Reached only when the first "User.rem" call returns false.
                CMessageBox.Show("用户在线验证失败");
                return false;
            }
            else
            {
                return true;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Splits s on ';' into a table with ID as the 1-based position in text and NAME as the
        /// piece; ss[num - 1] is the same string as temp.
        /// </summary>
        public static DataTable ConvertToTableByRes(string s)
        {

            // Example: "A;B;" gives rows (1,A), (2,B) and (3,""). An empty s still gives one row
            // (1,""), and a null s throws.
            string[] ss = s.Split(';');


            DataTable Dt = new DataTable();
            Dt.Columns.Add("ID");
            Dt.Columns.Add("NAME");

            int num = 1;

            foreach (string temp in ss)
            {
                DataRow dr = Dt.NewRow();
                dr["ID"] = num.ToString();
                dr["NAME"] = ss[num - 1];
                Dt.Rows.Add(dr);

                num++;
            }
            return Dt;
        }

        #region 检查发票号码是否重复
        /// <summary>
        /// 检查校验发票号码
        /// </summary>
        /// <param name="chbkey1"></param>
        /// <param name="psIdField"></param>
        /// <param name="psNoField"></param>
        public static void CanSaveByInvNOHeader(CHBKEY chbkey1, string psIdField, string psNoField)
        {
            // Table 0 of EditDataSet is the header. For MF_POS the department column is PO_DEP,
            // otherwise DEP. Rows[0] throws if the header table is empty.
            string tmpStr = (chbkey1.EditDataSet.Tables[0].TableName == "MF_POS") ? "PO_DEP" : "DEP";
            System.Data.DataRow dataRow = chbkey1.EditDataSet.Tables[0].Rows[0];

            //如果开启了合并部门
            bool bGroup = IsOpenGroupId();
            // A deleted or detached header is not checked and leaves CanSave unchanged.
            if (dataRow.RowState != DataRowState.Deleted && dataRow.RowState != DataRowState.Detached)
            {
                string m_sInvNo = dataRow["INV_NO"].ToString();
                // With no invoice number there is nothing to check, and the service is not called.
                if (String.IsNullOrEmpty(m_sInvNo))
                {
                    return;
                }
                // A psIdField ending in "_ID" names a column whose value is the bill ID. Any other
                // value, such as "SA", is used directly as the ID.
                string psId = (psIdField.EndsWith("_ID")) ? dataRow[psIdField].ToString() : psIdField;
                string psNo = dataRow[psNoField].ToString();
                string psDep = dataRow[tmpStr].ToString();

                #region 检验发票号码是否重复
                Dictionary<string, object> parameters;
                // The INV_NO table is fetched from "DrpTaxAa.rem" only while the dataset lacks it.
                // After the merge, later calls, including CanSaveByInvNoBodyRow, use the merged
                // copy.
                if (!chbkey1.EditDataSet.Tables.Contains("INV_NO"))
                {
                    parameters = new Dictionary<string, object>();
                    parameters["INV_NO"] = m_sInvNo;
                    parameters["BIL_ID"] = psId;
                    parameters["BIL_NO"] = psNo;
                    Priratec.Common.CommonVar.PriratecDataSet sunDataSet = Priratec.RemotingManagement.Data.CRemotingDataManager.Load("DrpTaxAa.rem", parameters);
                    chbkey1.EditDataSet.Merge(sunDataSet);
                }
                if (chbkey1.EditDataSet.Tables.Contains("INV_NO"))
                {
                    // The filter uses only TAX_ID2 not 'D' and the bill ID, and only the first row
                    // found, dts[0], is compared with the header.
                    System.Data.DataRow[] dts = chbkey1.EditDataSet.Tables["INV_NO"].Select("TAX_ID2 <> 'D' and BIL_ID='" + psId + "'");
                    //非作废的发票
                    if (dts.Length > 0)
                    {
                        //值不等时的判断
                        if (dataRow.Table.Columns.Contains("CUS_NO") && dts[0]["CUS_NO"].ToString() != dataRow["CUS_NO"].ToString())
                        {
                            // A different customer brings up a Yes/No question; No blocks the save
                            // and ends the method, and Yes goes on to the department check.
                            System.Windows.Forms.DialogResult cusResult = Priratec.Windows.Forms.CMessageBox.Show(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_CUSNO"], Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.ALERT"], System.Windows.Forms.MessageBoxButtons.YesNo);
                            if (cusResult == System.Windows.Forms.DialogResult.No)
                            {
                                chbkey1.CanSave = false;
                                return;
                            }
                        }

                        // When merged departments are on, program INVIK silently copies the header
                        // department onto the invoice row and every other program is blocked. When
                        // they are off, the user chooses with Yes/No.
                        if (dataRow.Table.Columns.Contains(tmpStr) && dts[0]["DEP"].ToString() != psDep)
                        {
                            if (bGroup)
                            {
                                if (chbkey1.Pgm == "INVIK")
                                {
                                    dts[0]["DEP"] = psDep;
                                }
                                else
                                {
                                    CMessageBox.Show(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_DEPT"]);
                                    chbkey1.CanSave = false;
                                    return;
                                }
                            }
                            else
                            {
                                DialogResult reValue1 = Priratec.Windows.Forms.CMessageBox.Show(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_DEPT1"], Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.YesNo);
                                if (reValue1 == DialogResult.No)
                                {
                                    chbkey1.CanSave = false;
                                    return;
                                }
                            }
                        }
                    }
                }
                #endregion
                Dictionary<string, object> parms = new Dictionary<string, object>();
                parms["INV_NO"] = m_sInvNo;
                parms["DEP_NEW"] = psDep;
                // An Added row has no Original version, so the new department is sent twice.
                // Example: a saved header moved from D01 to D02 sends DEP_OLD D01 and DEP_NEW D02.
                parms["DEP_OLD"] = (dataRow.RowState == DataRowState.Added) ? psDep : dataRow[tmpStr, DataRowVersion.Original].ToString();
                parms["BIL_ID"] = psId;
                parms["BIL_NO"] = psNo;
                parms["ISGROUP"] = bGroup;
                // Only the strings "1" and "D" affect saving; any other reply lets the save go on
                // without a message.
                string result = Priratec.RemotingManagement.Data.CStringDataManager.GetString("DrpTaxAa.rem", parms);
                if (result == "1")
                {
                    // Each code in these lists is preceded by a comma, so a code that is found
                    // sits at index 1 or later and passes the "> 0" test. Example: "SB" in
                    // ",SA,SB,..." is at index 4. An empty psId gives IndexOf 0 and matches
                    // neither list.
                    string strNoSysInvoker = ",SA" + ",SB" + ",SD" + ",SR" + ",SO" + ",LZ" + ",LO" + ",IK" + ",OT" + ",OI";
                    string stcInvokerExt = ",PC" + ",PB" + ",PD" + ",PR" + ",PO" + ",LP" + ",LI";
                    // && binds tighter than ||, so the test reads: (CHK_INV_NO longer than one
                    // character, ending in "T", and psId in the first list) or (CHK_INV_NO
                    // starting with "T" and psId in the second list). Example: "FT" with SA, or
                    // "TF" with PC, asks Yes/No; any other combination blocks the save outright.
                    if ((Priratec.Global.CompHelper.Information.CompanyInfo.CHK_INV_NO.Length > 1 && Priratec.Global.CompHelper.Information.CompanyInfo.CHK_INV_NO.EndsWith("T"))
                        && strNoSysInvoker.IndexOf(psId) > 0
                        || Priratec.Global.CompHelper.Information.CompanyInfo.CHK_INV_NO.Length > 0
                        && Priratec.Global.CompHelper.Information.CompanyInfo.CHK_INV_NO.StartsWith("T")
                        && stcInvokerExt.IndexOf(psId) > 0)
                    {
                        DialogResult reValue = Priratec.Windows.Forms.CMessageBox.Show(m_sInvNo + Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_REDONE"], "Alert", System.Windows.Forms.MessageBoxButtons.YesNo);
                        if (reValue == DialogResult.No)
                        {
                            chbkey1.CanSave = false;
                            return;
                        }
                    }
                    else
                    {
                        Priratec.Windows.Forms.CMessageBox.Show(m_sInvNo + Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_EXISTS"]);
                        chbkey1.CanSave = false;
                        return;
                    }
                }
                else if (result == "D")
                {
                    // A "D" reply blocks the save with no question, and the method ends after it.
                    Priratec.Windows.Forms.CMessageBox.Show(m_sInvNo + Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_EXISTS1"]);
                    chbkey1.CanSave = false;
                }
            }
        }

        /// <summary>
        /// 检查校验发票号码
        /// </summary>
        /// <param name="chbkey1"></param>
        /// <param name="bodyTalbeName"></param>
        /// <param name="_psId"></param>
        /// <param name="_psNo"></param>
        /// <param name="bil_DD"></param>
        public static void CanSaveByInvNoBodyRow(CHBKEY chbkey1, string bodyTalbeName, string _psId, string _psNo, DateTime bil_DD)
        {
            // This first pass prunes INV_NO. Any live invoice row whose number no longer appears
            // in a body row, and whose TAX_ID2 is not "D", is deleted. Select() returns an array
            // snapshot, so deleting inside the loop does not disturb the iteration.
            if (chbkey1.EditDataSet.Tables.Contains("INV_NO"))
            {
                foreach (System.Data.DataRow row in chbkey1.EditDataSet.Tables["INV_NO"].Select())
                {
                    if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                    {
                        string InvNo = row["INV_NO"].ToString();
                        // Apostrophes are doubled so the number stays a valid filter literal; the
                        // table named bodyTalbeName must exist.
                        System.Data.DataRow[] dts = chbkey1.EditDataSet.Tables[bodyTalbeName].Select("INV_NO = '" + row["INV_NO"].ToString().Replace("'", "''") + "'");
                        if (dts.Length <= 0 && row["TAX_ID2"].ToString() != "D")
                        {
                            row.Delete();
                        }
                    }
                }
            }

            // checkIDs1 marks bill types whose invoices get INV_ID "31" and the customer on the
            // buyer side. checkIDs2 is the list used for the "T"-prefix duplicate rule.
            string checkIDs1 = ",ER" + ",E1";
            string checkIDs2 = ",EP" + ",E2" + ",BX";
            bool isInvPos1 = checkIDs1.IndexOf(_psId) > 0;
            bool addFlag = false;
            //增加--非开票客户标志
            bool noTaxCustFlag = chbkey1.EditDataSet.Tables.Contains("TF_BX");

            string msgStr = "";
            // For BT bills, each body row's ADD_ID sets the direction for that row. "BT" is
            // appended to one list each time, and the row's INV_BIL_ID and INV_BIL_NO replace
            // _psId and _psNo for that row and those after it.
            bool isBtBill = _psId == "BT";
            // Select() with no arguments returns only current rows, so deleted body rows are never
            // visited.
            foreach (System.Data.DataRow dataRow in chbkey1.EditDataSet.Tables[bodyTalbeName].Select())
            {
                if (isBtBill)
                {
                    if (dataRow["ADD_ID"].ToString() == "+")
                    {
                        isInvPos1 = true;
                        checkIDs1 = checkIDs1 + ",BT";
                    }
                    else
                    {
                        isInvPos1 = false;
                        checkIDs2 = checkIDs2 + ",BT";
                    }
                    // addFlag keeps TAX_ID1 at "1" for BT bills even when tax is recalculated.
                    addFlag = true;
                    _psId = dataRow["INV_BIL_ID"].ToString();
                    _psNo = dataRow["INV_BIL_NO"].ToString();
                }
                bool bGroup1 = IsOpenGroupId();

                // DEP_OLD uses the Original version for rows already saved, so the service can see
                // a department change on an existing row.
                string tmpStr = (dataRow.RowState == DataRowState.Added) ? dataRow["DEP"].ToString() : dataRow["DEP", DataRowVersion.Original].ToString();

                string psInvNo = dataRow["INV_NO"].ToString();

                if (String.IsNullOrEmpty(psInvNo))
                {
                    // Rows without an invoice number get neither a duplicate check nor an INV_NO
                    // row.
                    continue;
                }

                #region 检验发票号码是否重复
                Dictionary<string, object> parms;
                parms = new Dictionary<string, object>();
                parms["INV_NO"] = dataRow["INV_NO"].ToString();
                parms["DEP_NEW"] = dataRow["DEP"].ToString();
                parms["DEP_OLD"] = tmpStr;
                parms["BIL_ID"] = _psId;
                parms["BIL_NO"] = _psNo;
                parms["ISGROUP"] = bGroup1;
                // The reply is handled as in the header check, except that "D" also returns at
                // once. The first blocked row therefore stops the check of the remaining rows.
                string result = Priratec.RemotingManagement.Data.CStringDataManager.GetString("DrpTaxAa.rem", parms);
                if (result == "1")
                {
                    if ((Priratec.Global.CompHelper.Information.CompanyInfo.CHK_INV_NO.Length > 1 && Priratec.Global.CompHelper.Information.CompanyInfo.CHK_INV_NO.EndsWith("T")) && checkIDs1.IndexOf(_psId) > 0 || Priratec.Global.CompHelper.Information.CompanyInfo.CHK_INV_NO.Length > 0 && Priratec.Global.CompHelper.Information.CompanyInfo.CHK_INV_NO.StartsWith("T") && checkIDs2.IndexOf(_psId) > 0)
                    {
                        DialogResult reValue = Priratec.Windows.Forms.CMessageBox.Show(dataRow["INV_NO"].ToString() + Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_REDONE"], "Alert", System.Windows.Forms.MessageBoxButtons.YesNo);
                        if (reValue == DialogResult.No)
                        {
                            chbkey1.CanSave = false;
                            return;
                        }
                    }
                    else
                    {
                        Priratec.Windows.Forms.CMessageBox.Show(dataRow["INV_NO"].ToString() + Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_EXISTS"]);
                        chbkey1.CanSave = false;
                        return;
                    }
                }
                else if (result == "D")
                {
                    Priratec.Windows.Forms.CMessageBox.Show(dataRow["INV_NO"].ToString() + Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_EXISTS1"]);
                    chbkey1.CanSave = false;
                    return;
                }
                #endregion


                // Always true at this point, because rows with an empty number were skipped above.
                if (!String.IsNullOrEmpty(psInvNo))
                {
                    //增加矩阵单税码重算到单身部分
                    bool reCalcuTax = false;
                    // UP_KND "2" turns on tax recalculation. This flips TAX_ID1 from the body's
                    // TAX_ID and fills UNI_NO and CMP_ADR in place of NSR_CODE and RUN_ADR.
                    if (Priratec.Global.CompHelper.Information.CompanyInfo.UP_KND == "2")
                    {
                        reCalcuTax = true;
                    }
                    DataRow dr = null;
                    // The fetch reuses the parms from the duplicate check. Only the INV_NO table
                    // is merged, with AddWithKey so its primary key comes along; Rows.Find below
                    // throws MissingPrimaryKeyException on a table without one.
                    if (!chbkey1.EditDataSet.Tables.Contains("INV_NO"))
                    {
                        Priratec.Common.CommonVar.PriratecDataSet sunDataSet = Priratec.RemotingManagement.Data.CRemotingDataManager.Load("DrpTaxAa.rem", parms);
                        if (sunDataSet.Tables.Contains("INV_NO"))
                        {
                            chbkey1.EditDataSet.Merge(sunDataSet.Tables["INV_NO"], false, System.Data.MissingSchemaAction.AddWithKey);
                        }
                    }
                    if (chbkey1.EditDataSet.Tables.Contains("INV_NO"))
                    {
                        // The key values are given in the order invoice number, bill ID, bill
                        // number, and must follow the order of the table's primary key columns.
                        object[] keys = new object[] { psInvNo, _psId, _psNo };
                        dr = chbkey1.EditDataSet.Tables["INV_NO"].Rows.Find(keys);
                        if (dr == null)
                        {
                            dr = chbkey1.EditDataSet.Tables["INV_NO"].NewRow();
                            dr["INV_NO"] = psInvNo;
                            dr["BIL_ID"] = _psId;
                            dr["BIL_NO"] = _psNo;
                            // "31" when this bill type is in checkIDs1 (or a BT row has ADD_ID
                            // "+"), otherwise "21".
                            dr["INV_ID"] = (isInvPos1) ? "31" : "21";
                            dr["INV_DD"] = bil_DD;
                            DateTime cTime = bil_DD;
                            // With TIM_TAX "1", an odd month moves to the next month, so two-month
                            // periods fall on the even month. Example: March becomes April and
                            // April stays; November becomes December, so the year never rolls
                            // over.
                            if (Priratec.Global.CompHelper.Information.CompanyInfo.TIM_TAX == "1" && cTime.Month % 2 > 0)
                            {
                                cTime = cTime.AddMonths(1);
                            }
                            if (Priratec.Global.CompHelper.Information.CompanyInfo.MNY_ID == "1")
                            {
                                // With MNY_ID "1", 1911 is taken from the year before combining.
                                // Example: April 2024 gives (2024-1911)*100+4 = 11304, while the
                                // other branch gives 202404.
                                dr["INV_YM"] = Convert.ToString((cTime.Year - 1911) * 100 + cTime.Month);
                            }
                            else
                            {
                                dr["INV_YM"] = Convert.ToString(cTime.Year * 100 + cTime.Month);
                            }
                            // If the dataset has a TF_BX table, the invoice gets no customer and
                            // INV_TT "2", and the customer lookup below is skipped.
                            dr["CUS_NO"] = noTaxCustFlag ? "" : dataRow["CUS_NO"].ToString();
                            dr["DEP"] = dataRow["DEP"].ToString();
                            // AMT comes from AMTN when the body has it, else from AMTN_NET, else
                            // it is left unset.
                            if (dataRow.Table.Columns.Contains("AMTN"))
                            {
                                dr["AMT"] = Convert2Decimal(dataRow["AMTN"]);
                            }
                            else if (dataRow.Table.Columns.Contains("AMTN_NET"))
                            {
                                dr["AMT"] = Convert2Decimal(dataRow["AMTN_NET"]);
                            }
                            dr["TAX"] = 0;
                            // Example: with recalculation on, a non-BT bill and body TAX_ID "1",
                            // the result is "2"; every other case gives "1".
                            dr["TAX_ID1"] = (reCalcuTax && !addFlag) ? ((dataRow["TAX_ID"].ToString() == "1") ? "2" : "1") : "1";
                            dr["TAX_ID2"] = "1";
                            dr["INV_NR"] = "";
                            dr["INV_TT"] = noTaxCustFlag ? "2" : "1";

                            #region 写公司别信息
                            if (!String.IsNullOrEmpty(dr["CUS_NO"].ToString()))
                            {
                                Dictionary<string, object> parameters = new Dictionary<string, object>();
                                // The statement takes FP_NAME over NAME and ADR1 over ADR2 when
                                // they are not empty, and joins BANK for the bank name;
                                // apostrophes in the customer number are doubled.
                                String strCommand =
                                    @"SELECT CUS_NO
                                        ,NSR_CODE,UNI_NO 
                                       ,(CASE WHEN ISNULL(CUST.FP_NAME,'') = '' THEN CUST.NAME ELSE CUST.FP_NAME END ) AS DW_NAME
                                        ,(CASE WHEN ISNULL(CONVERT(VARCHAR(500),CUST.ADR1),'') = '' THEN CUST.ADR2 ELSE CUST.ADR1 END ) AS ZC_ADR
                                        ,CUST.TEL1 AS ZC_TEL,CUST.ID_CODE,BANK.NAME AS KH_BANK
                                         FROM CUST  LEFT JOIN BANK ON CUST.BANK_NO = BANK.BNK_NO 
                                        WHERE CUS_NO = '" + dr["CUS_NO"].ToString().Replace("'", "''") + "'";
                                parameters.Add("CARD_SQL", strCommand);
                                Priratec.Common.CommonVar.PriratecDataSet dataSet = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("CUST.REM", parameters);
                                if ((dataSet != null && dataSet.Tables.Count > 0) && dataSet.Tables[0].Rows.Count > 0)
                                {
                                    DataRow tmpRow = dataSet.Tables[0].Rows[0];
                                    // For the "31" direction the customer fills the buyer (BUY)
                                    // fields. Otherwise it fills the payer/seller (PAY/SAL)
                                    // fields.
                                    if (isInvPos1)
                                    {
                                        dr["TITLE_BUY"] = tmpRow["DW_NAME"].ToString();
                                        dr["UNI_NO_BUY"] = reCalcuTax ? tmpRow["UNI_NO"].ToString() : tmpRow["NSR_CODE"].ToString();
                                        dr["BUY_ADR"] = tmpRow["ZC_ADR"].ToString();
                                        dr["BUY_TEL"] = tmpRow["ZC_TEL"].ToString();
                                        dr["BUY_KH_BANK"] = tmpRow["KH_BANK"].ToString();
                                        dr["BUY_ID_CODE"] = tmpRow["ID_CODE"].ToString();
                                    }
                                    else
                                    {
                                        dr["TITLE_PAY"] = tmpRow["DW_NAME"].ToString();
                                        dr["UNI_NO_PAY"] = reCalcuTax ? tmpRow["UNI_NO"].ToString() : tmpRow["NSR_CODE"].ToString();
                                        dr["SAL_ADR"] = tmpRow["ZC_ADR"].ToString();
                                        dr["SAL_TEL"] = tmpRow["ZC_TEL"].ToString();
                                        dr["SAL_KH_BANK"] = tmpRow["KH_BANK"].ToString();
                                        dr["SAL_ID_CODE"] = tmpRow["ID_CODE"].ToString();
                                    }
                                }
                            }
                            // The company's own data goes into the side opposite the customer, so
                            // the two blocks never overwrite each other.
                            if (isInvPos1)
                            {

                                dr["UNI_NO_PAY"] = reCalcuTax ? Priratec.Global.CompHelper.Information.CompanyInfo.UNI_NO : Priratec.Global.CompHelper.Information.CompanyInfo.NSR_CODE;
                                dr["TITLE_PAY"] = Priratec.Global.CompHelper.Information.CompanyInfo.NAME;
                                dr["SAL_ADR"] = reCalcuTax ? Priratec.Global.CompHelper.Information.CompanyInfo.CMP_ADR : Priratec.Global.CompHelper.Information.CompanyInfo.RUN_ADR;
                                dr["SAL_TEL"] = Priratec.Global.CompHelper.Information.CompanyInfo.TEL1;
                                dr["SAL_KH_BANK"] = Priratec.Global.CompHelper.Information.CompanyInfo.KH_BANK;
                                dr["SAL_ID_CODE"] = Priratec.Global.CompHelper.Information.CompanyInfo.ID_CODE;
                            }
                            else
                            {
                                dr["UNI_NO_BUY"] = reCalcuTax ? Priratec.Global.CompHelper.Information.CompanyInfo.UNI_NO : Priratec.Global.CompHelper.Information.CompanyInfo.NSR_CODE;
                                dr["TITLE_BUY"] = Priratec.Global.CompHelper.Information.CompanyInfo.NAME;
                                dr["BUY_ADR"] = reCalcuTax ? Priratec.Global.CompHelper.Information.CompanyInfo.CMP_ADR : Priratec.Global.CompHelper.Information.CompanyInfo.RUN_ADR;
                                dr["BUY_TEL"] = Priratec.Global.CompHelper.Information.CompanyInfo.TEL1;
                                dr["BUY_KH_BANK"] = Priratec.Global.CompHelper.Information.CompanyInfo.KH_BANK;
                                dr["BUY_ID_CODE"] = Priratec.Global.CompHelper.Information.CompanyInfo.ID_CODE;
                            }
                            #endregion
                            // The new row enters the table as Added, so it is saved with the rest
                            // of EditDataSet.
                            chbkey1.EditDataSet.Tables["INV_NO"].Rows.Add(dr);
                        }
                        else
                        {
                            // An invoice row that already exists is reused: its CANCEL_DD is
                            // cleared, and an empty TAX_ID2 becomes "1".
                            dr["CANCEL_DD"] = DBNull.Value;
                            if (String.IsNullOrEmpty(dr["TAX_ID2"].ToString()))
                            {
                                dr["TAX_ID2"] = "1";
                            }
                            // A different customer asks Yes/No; No blocks the save and ends the
                            // method.
                            if (dataRow.Table.Columns.Contains("CUS_NO") && dataRow["CUS_NO"].ToString() != dr["CUS_NO"].ToString())
                            {
                                System.Windows.Forms.DialogResult cusResult = Priratec.Windows.Forms.CMessageBox.Show(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_CUSNO"], Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.ALERT"], System.Windows.Forms.MessageBoxButtons.YesNo);
                                if (cusResult == System.Windows.Forms.DialogResult.No)
                                {
                                    chbkey1.CanSave = false;
                                    return;
                                }
                            }
                            // A department mismatch with merged departments on blocks the save at
                            // once. With them off, the row is marked with RowError and the loop
                            // goes on, so every mismatched row is marked before a single question.
                            if (dataRow.Table.Columns.Contains("DEP") && dataRow["DEP"].ToString() != dr["DEP"].ToString())
                            {
                                if (IsOpenGroupId())
                                {
                                    Priratec.Windows.Forms.CMessageBox.Show(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_DEPT"]);
                                    chbkey1.CanSave = false;
                                    return;
                                }
                                dataRow.RowError = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_DEPT1"];
                                msgStr = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_DEPT1"];
                            }
                        }
                    }
                }
            }

            // The one question after the loop comes from any marked row; No sets CanSave to false.
            // RowError stays on the rows either way.
            if (!String.IsNullOrEmpty(msgStr))
            {
                DialogResult reValue1 = Priratec.Windows.Forms.CMessageBox.Show(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_DEPT1"], Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.YesNo);
                if (reValue1 == DialogResult.No)
                {
                    chbkey1.CanSave = false;
                }
            }
        }
        #endregion

        #region 产品最小销量 && 最小库存单位请购量
        /// <summary>
        /// 产品最小销量
        /// </summary>
        public static string ChkQtyMin(DataTable dtBody)
        {
            // The whole body table and the localized message template are passed to "Prdt.rem",
            // and the service's string reply is returned unchanged; the quantity comparison is
            // done by the service, not here.
            string msgStr = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["SYS.PRDTASST.SHOW_MSG"];
            Dictionary<String, Object> alParams = new Dictionary<string, object>();
            alParams.Add("CHECK_PRDT1", dtBody);
            alParams.Add("SHOW_MSG", msgStr);
            return Priratec.RemotingManagement.Data.CCustomDataManager.LoadString("Prdt.rem", alParams);
        }
        #endregion
    }
}
