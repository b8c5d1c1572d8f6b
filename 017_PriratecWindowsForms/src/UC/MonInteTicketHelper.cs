/*
 * Talks to an invoicing machine's HTTP service and turns each reply into a ReturnMessage. Most
 * public calls serialize their input as JSON and post it as the single form field inputJson. The
 * endpoint URL comes from INV_NO_PARAM through GetRow, keyed by company, machine number,
 * department and a per-service PARAM_NO. Replies then pass the same gate: empty text, text without
 * braces, or text that parses to null fails, and otherwise a service-specific return code sets
 * RetIsSucess. Overloads that take a department first refill the static dtDep and dtParam tables,
 * which getUpDep then walks up to find the nearest ancestor department that has parameters.
 */
namespace Priratec.Windows.Forms.UC
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Newtonsoft.Json;
    using Priratec.Common.Utility;
    using System.Data;
    using static Priratec.Global.CompHelper;
    using Priratec.Common.CommonVar;
    /// <summary>
    /// 防伪税控机对接操作
    /// </summary>
    public class MonInteTicketHelper
    {
        /// <summary>
        /// 连接Http超时时长
        /// </summary>
        private const int defaultTimeOut = 30;
        /// <summary>
        /// 机构資料
        /// </summary>
        private static DataTable dtDep;
        /// <summary>
        /// INV_NO_PARAM資料
        /// </summary>
        private static DataTable dtParam;
        #region 基础接口
        /// <summary>
        /// 防伪税控机开票接口
        /// </summary>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <returns>返回值</returns>
        public static ReturnMessage Open(string taxMNO)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();
            // Starts as failure, so every early return below reports RetIsSucess false; only the
            // return-code check near the end can flip it.
            retMsg.RetIsSucess = false;

            // PARAM_NO "01" selects this service's URL. GetRow returns password, URL and
            // auto-upload flag in slots 0, 1 and 2; all three stay null when no row comes back.
            string[] rowInfo = GetRow("01", taxMNO);
            // The stored password is passed through Security.DecodingCompData with the company
            // number before it goes into the request.
            string certPassWord = rowInfo[0];
            //解密证书密码
            certPassWord = Security.DecodingCompData(certPassWord, Information.CompanyInfo.COMPNO);
            //URL
            string url = rowInfo[1];
            //254需求自动开票
            string autoUpload = rowInfo[2];

            //添加传入参数 序列化成为JSON格式
            string strJson = string.Empty;
            // GetRow has already mapped the stored flag to "1" when it was "T" and "0" otherwise,
            // so one of those two strings reaches Convert2Short. This call uses the JsonHelper
            // extension, so its date settings apply, unlike the methods that call JsonConvert
            // directly.
            strJson = new MonInteTicketEntity.Open_In
            {
                certPassWord = certPassWord,
                uploadInvoiceAuto = CommonHelper.Convert2Short(autoUpload)
            }.SerializeObject();

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");
            //设置请求参数
            System.Collections.Generic.IDictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
            // Every request in this class that carries input sends the whole JSON document in this
            // one field named inputJson.
            parameters.Add("inputJson", strJson);
            //调用逻辑
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);
            // An empty reply returns failure with RetMsg left unset, so the caller gets no text to
            // show.
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否包含出错信息
            if (writeInfoCard.IndexOf("出错信息") > -1)
            {
                // This marker check runs before IsJson, so an error text that happens to contain
                // braces is still reported verbatim rather than parsed.
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                // IsJson only looks for braces, so any plain-text reply without both '{' and '}'
                // ends here and is shown to the caller as is.
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.Open_Out open_Out =
                JsonHelper.DeserializeObject<MonInteTicketEntity.Open_Out>(writeInfoCard);
            // Null means the reply deserialized to nothing, for example the JSON literal null; a
            // fixed message is returned instead.
            if (open_Out == null)
            {
                retMsg.RetMsg = "税控机访问不到！";
                return retMsg;
            }
            //有效期内
            if (open_Out.RetCode == 1010)
            {
                // Code 1010 gets its own fixed message and returns before RetOpen_Out is filled,
                // so callers see no reply object for it.
                retMsg.RetMsg = "税控机开票接口不在有效服务期内，请与Online服务人员联系！";
                return retMsg;
            }
            // Only 1011, 3001 and 3011 count as success. Any other code falls through with
            // RetIsSucess still false but with the device's message and reply object attached.
            if (open_Out.RetCode == 1011 || open_Out.RetCode == 3001 || open_Out.RetCode == 3011)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = open_Out.RetMsg;
            // Only RetOpen_Out is filled for this call; the other Ret*_Out properties of the
            // result stay null.
            retMsg.RetOpen_Out = open_Out;
            
            return retMsg;
        }
        /// <summary>
        /// 防伪税控机开票接口打开发票机到开票机
        /// </summary>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        public static void OpenByTask(string taxMNO)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();
            retMsg.RetIsSucess = false;

            // Same lookup and payload as Open, with PARAM_NO "01" and the decoded password and
            // auto-upload flag.
            string[] rowInfo = GetRow("01", taxMNO);
            string certPassWord = rowInfo[0];
            //解密证书密码
            certPassWord = Security.DecodingCompData(certPassWord, Information.CompanyInfo.COMPNO);
            //URL
            string url = rowInfo[1];
            //254需求自动开票
            string autoUpload = rowInfo[2];

            //添加传入参数 序列化成为JSON格式
            string strJson = string.Empty;
            strJson = new MonInteTicketEntity.Open_In
            {
                certPassWord = certPassWord,
                uploadInvoiceAuto = CommonHelper.Convert2Short(autoUpload)
            }.SerializeObject();

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");
            //设置请求参数
            System.Collections.Generic.IDictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
            parameters.Add("inputJson", strJson);
            //调用逻辑
            HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);
            // The reply from Post is not read, so this method reports no outcome at all; callers
            // that need the result use Open.
            return;
        }
        /// <summary>
        /// 取得URL
        /// </summary>
        /// <param name="no">服务方法REQUEST_NO</param>
        /// <param name="taxMNO">分机协议号</param>
        /// <returns></returns>
        private static string[] GetRow(string no, string taxMNO)
        {
            // Resolves the three values for one service from the session's company and department.
            string COMPNO = Information.CompanyInfo.COMPNO;
            string DEP = Information.CompanyInfo.DEP;
            // Slot 0 holds the password, slot 1 the URL and slot 2 the auto-upload flag; all stay
            // null if the query yields no row.
            string[] rowInfo = new string[3];
            // A session department of exactly "########" is replaced by a department whose UP is
            // null or empty, that is, one with no parent in DEPT; if several qualify, GetString
            // decides which one comes back.
            if (DEP == "########")
            {
                DEP = CommonHelper.GetString("SELECT DEP FROM DEPT where isnull(UP,'')='' ");
            }
            // Three scalar subqueries each take the TOP 1 PARAM_VALUE for the same company,
            // machine and department, with PARAM_NO 'certPassWord', the service code in no, and
            // 'uploadInvoiceAuto'. The outer SELECT has no FROM, so it yields one row even when
            // nothing matches, and a missing value comes back as NULL. @taxMNO is declared int, so
            // taxMNO must convert to an integer. Every embedded value goes through EscapeQuote.
            string strSql = "DECLARE @compno varchar(10)  DECLARE @taxMNO int\r\n            SET @compno='" + EscapeQuote(COMPNO) + "'\r\n            SET @taxMNO = '" + EscapeQuote(taxMNO) + "'           \r\n            select(select TOP 1 PARAM_VALUE from INV_NO_PARAM where COMPNO=@compno and TAX_MACHINENO=@taxMNO and DEP='" + EscapeQuote(DEP) + "' AND PARAM_NO = 'certPassWord')Pwd,\r\n            (select TOP 1 PARAM_VALUE from INV_NO_PARAM where COMPNO=@compno and TAX_MACHINENO=@taxMNO and DEP='" + EscapeQuote(DEP) + "' AND PARAM_NO = '" + EscapeQuote(no) + "')URL,\r\n            (select TOP 1 PARAM_VALUE from INV_NO_PARAM where COMPNO=@compno and TAX_MACHINENO=@taxMNO and DEP='" + EscapeQuote(DEP) + "' AND PARAM_NO = 'uploadInvoiceAuto')AutoUpload ";
            DataRow Row = CommonHelper.GetDataRowByFirst(strSql, true);
            if (Row == null)
            {
                return rowInfo;
            }
            // A NULL column arrives as DBNull, whose ToString is an empty string, so an
            // unconfigured password or URL becomes "" rather than null.
            rowInfo[0] = Row["Pwd"].ToString();
            rowInfo[1] = Row["URL"].ToString();
            // Only the exact stored value "T" enables auto upload; "t", "Y" or an empty value all
            // give "0".
            rowInfo[2] = Row["AutoUpload"].ToString() == "T" ? "1" : "0";
               
            return rowInfo;
        }
        /// <summary>
        /// 取得URL
        /// </summary>
        /// <param name="no">服务方法REQUEST_NO</param>
        /// <param name="taxMNO">分机协议号</param>
        /// <param name="curDEP">发票机构</param>
        /// <returns></returns>
        private static string[] GetRow(string no, string taxMNO, string curDEP)
        {
            // Same lookup as the other GetRow, except that the department comes from the caller
            // and is first moved up the DEPT tree to the nearest department that has parameters.
            string COMPNO = Information.CompanyInfo.COMPNO;
            string[] rowInfo = new string[3];
            #region 包含父部门取值处理
            string strSql = string.Empty;
            strSql = "SELECT DEP,UP,GROUP_ID FROM DEPT ";
            // The whole DEPT table is read on every call, because getUpDep needs DEP, UP and
            // GROUP_ID for each department.
            PriratecDataSet depSDS = CommonHelper.GetDataSet(strSql);
            
            string COMPNOone = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;//01公司编号
            // Lists the departments with at least one INV_NO_PARAM row for this company; getUpDep
            // treats a department in this list as configured.
            strSql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeQuote(COMPNOone) + "'";
            PriratecDataSet depSDSone = CommonHelper.GetDataSet(strSql, true);
            // The static tables are replaced only when both queries return rows. Otherwise they
            // keep whatever an earlier call stored, and curDEP is used unchanged.
            if (depSDS.Tables[0].Rows.Count > 0 && depSDSone.Tables[0].Rows.Count > 0)
            {
                dtDep = depSDS.Tables[0];
                dtParam = depSDSone.Tables[0];
                // If no configured department is found, getUpDep returns "", and the query below
                // then matches DEP=''.
                curDEP = getUpDep(curDEP);
            }
            #endregion
            // Identical to the query in the other overload, with the resolved curDEP in place of
            // the session department.
            string strSql1 = "DECLARE @compno varchar(10)  DECLARE @taxMNO int\r\n            SET @compno='" + EscapeQuote(COMPNO) + "'\r\n            SET @taxMNO = '" + EscapeQuote(taxMNO) + "'           \r\n            select(select TOP 1 PARAM_VALUE from INV_NO_PARAM where COMPNO=@compno and TAX_MACHINENO=@taxMNO and DEP='" + EscapeQuote(curDEP) + "' AND PARAM_NO = 'certPassWord')Pwd,\r\n            (select TOP 1 PARAM_VALUE from INV_NO_PARAM where COMPNO=@compno and TAX_MACHINENO=@taxMNO and DEP='" + EscapeQuote(curDEP) + "' AND PARAM_NO = '" + EscapeQuote(no) + "')URL,\r\n            (select TOP 1 PARAM_VALUE from INV_NO_PARAM where COMPNO=@compno and TAX_MACHINENO=@taxMNO and DEP='" + EscapeQuote(curDEP) + "' AND PARAM_NO = 'uploadInvoiceAuto')AutoUpload ";
            DataRow Row = CommonHelper.GetDataRowByFirst(strSql1, true);
            if (Row == null)
            {
                return rowInfo;
            }
            rowInfo[0] = Row["Pwd"].ToString();
            rowInfo[1] = Row["URL"].ToString();
            rowInfo[2] = Row["AutoUpload"].ToString() == "T" ? "1" : "0";

            return rowInfo;
        }
        /// <summary>
        /// 监测开发票标准是否有变化
        /// </summary>
        /// <param name="infoKind">发票版本</param>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <returns>返回值</returns>
        public static ReturnMessage IsExistTax(int infoKind, string taxMNO)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();

            string strJson = string.Empty;
            // Only infoKind is sent. As in Open, the JsonHelper extension does the serializing.
            strJson = new MonInteTicketEntity.IsExistTax_In { infoKind = infoKind }.SerializeObject();

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");
            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);

            //URL
            string url = GetRow("02", taxMNO)[1];

            // The URL comes from GetRow with PARAM_NO "02"; only slot 1 of its result is used.
            // With no URL configured, "" is what reaches Post.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            // Unlike Open and AddInvoiceTax, this method has no error-marker check; any reply
            // without braces is reported verbatim as the message.
            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.IsExistTax_Out isExistTax_Out =
                JsonHelper.DeserializeObject<MonInteTicketEntity.IsExistTax_Out>(writeInfoCard);
            // A null parse returns failure with RetMsg left unset.
            if (isExistTax_Out == null)
            {
                return retMsg;
            }

            // Codes 3011 and 1011 count as success. Any other code keeps RetIsSucess false but
            // still carries the device message and the reply object.
            if (isExistTax_Out.RetCode == 3011 || isExistTax_Out.RetCode == 1011)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = isExistTax_Out.RetMsg;
            retMsg.RetIsExistTax_Out = isExistTax_Out;

            return retMsg;
        }
        /// <summary>
        /// 监测开发票标准是否有变化
        /// </summary>
        /// <param name="infoKind">发票版本</param>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <param name="dep">发票机构</param>
        /// <returns>返回值</returns>
        public static ReturnMessage IsExistTax(int infoKind, string taxMNO,string dep)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();

            string strJson = string.Empty;
            strJson = new MonInteTicketEntity.IsExistTax_In { infoKind = infoKind }.SerializeObject();

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");
            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);
            //URL
            string url = GetRow("02", taxMNO, dep)[1];
            // The URL comes from the department-aware GetRow, which also overwrites the shared
            // dtDep and dtParam. Reply handling matches the overload above.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.IsExistTax_Out isExistTax_Out =
                JsonHelper.DeserializeObject<MonInteTicketEntity.IsExistTax_Out>(writeInfoCard);
            if (isExistTax_Out == null)
            {
                return retMsg;
            }

            if (isExistTax_Out.RetCode == 3011 || isExistTax_Out.RetCode == 1011)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = isExistTax_Out.RetMsg;
            retMsg.RetIsExistTax_Out = isExistTax_Out;

            return retMsg;
        }
        /// <summary>
        /// 监测开发票标准是否有变化
        /// </summary>
        /// <param name="infoKind">发票版本</param>
        /// <param name="url">URL</param>
        /// <returns>返回值</returns>
        public static ReturnMessage IsExistTaxByURL(int infoKind, string url)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();

            string strJson = string.Empty;
            strJson = new MonInteTicketEntity.IsExistTax_In { infoKind = infoKind }.SerializeObject();

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");
            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);

            // Posts directly to the URL the caller supplies, so this method makes no INV_NO_PARAM
            // or DEPT query. Success codes match the other IsExistTax overloads.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.IsExistTax_Out isExistTax_Out =
                JsonHelper.DeserializeObject<MonInteTicketEntity.IsExistTax_Out>(writeInfoCard);
            if (isExistTax_Out == null)
            {
                return retMsg;
            }

            if (isExistTax_Out.RetCode == 3011 || isExistTax_Out.RetCode == 1011)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = isExistTax_Out.RetMsg;
            retMsg.RetIsExistTax_Out = isExistTax_Out;

            return retMsg;
        }
        /// <summary>
        /// 异常作废
        /// </summary>
        /// <param name="paramIn">输入接口CancelTax_In</param>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <returns>返回值</returns>
        public static ReturnMessage CancelTax(MonInteTicketEntity.CancelTax_In paramIn, string taxMNO)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();

            string strJson = string.Empty;
            // JsonConvert is called with default settings here, so any dates in paramIn are
            // written in Json.NET's ISO form rather than JsonHelper's "yyyy-MM-dd HH:mm:ss".
            strJson = JsonConvert.SerializeObject(paramIn);

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");
            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);
            //URL
            string url = GetRow("03", taxMNO)[1];
            // PARAM_NO "03" selects the cancel URL.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.CancelTax_Out cancelTax_Out = JsonConvert.DeserializeObject<MonInteTicketEntity.CancelTax_Out>(writeInfoCard);
            if (cancelTax_Out == null)
            {
                return retMsg;
            }
            // Success codes here are 6011 and 9000. Both differ from those of the open, check and
            // invoice services.
            if (cancelTax_Out.RetCode == 6011 || cancelTax_Out.RetCode == 9000)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = cancelTax_Out.RetMsg;
            retMsg.RetCancelTax_Out = cancelTax_Out;

            return retMsg;
        }
        /// <summary>
        /// 异常作废
        /// </summary>
        /// <param name="paramIn">输入接口CancelTax_In</param>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <param name="dep">发票机构</param>
        /// <returns>返回值</returns>
        public static ReturnMessage CancelTax(MonInteTicketEntity.CancelTax_In paramIn, string taxMNO,string dep)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();

            string strJson = string.Empty;
            strJson = JsonConvert.SerializeObject(paramIn);

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");
            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);
            //URL
            string url = GetRow("03", taxMNO, dep)[1];
            // The department-aware GetRow resolves the URL and refreshes dtDep and dtParam;
            // everything else matches the overload above.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.CancelTax_Out cancelTax_Out = JsonConvert.DeserializeObject<MonInteTicketEntity.CancelTax_Out>(writeInfoCard);
            if (cancelTax_Out == null)
            {
                return retMsg;
            }
            if (cancelTax_Out.RetCode == 6011 || cancelTax_Out.RetCode == 9000)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = cancelTax_Out.RetMsg;
            retMsg.RetCancelTax_Out = cancelTax_Out;

            return retMsg;
        }
        /// <summary>
        /// 税控机调用打印超时时间
        /// </summary>
        /// <param name="taxMNO">协议号</param>
        /// <returns>超时时间</returns>
        private static int pViewTime(string taxMNO)
        {
            // Reads the print timeout stored under PARAM_NO 'tax_printTimeOut' for the session
            // company, department and machine.
            string COMPNO = Information.CompanyInfo.COMPNO;
            string DEP = Information.CompanyInfo.DEP;
            string strSql = string.Empty;
            // Same "########" substitution as GetRow, so both lookups resolve the department the
            // same way.
            if (DEP == "########")
            {
                DEP = CommonHelper.GetString("SELECT DEP FROM DEPT where isnull(UP,'')='' ");
            }
            // Unlike GetRow, this query has no TOP 1; if several rows match, which one GetInt
            // reads is up to GetInt.
            strSql = "select PARAM_VALUE from INV_NO_PARAM where COMPNO='" + EscapeQuote(COMPNO) + "' AND DEP='" + EscapeQuote(DEP) + "' AND Tax_MachineNO='" + EscapeQuote(taxMNO) + "' AND PARAM_NO = 'tax_printTimeOut' ";
            return CommonHelper.GetInt(strSql, true);
        }
        /// <summary>
        /// 税控机调用打印超时时间
        /// </summary>
        /// <param name="taxMNO">协议号</param>
        /// <param name="curDEP">发票机构</param>
        /// <returns>超时时间</returns>
        private static int pViewTime(string taxMNO,string curDEP)
        {
            string COMPNO = Information.CompanyInfo.COMPNO;
            #region 包含父部门取值处理
            string strSql = string.Empty;
            strSql = "SELECT DEP,UP,GROUP_ID FROM DEPT";
            PriratecDataSet depSDS = CommonHelper.GetDataSet(strSql);
            
            string COMPNOone = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;//01公司编号
            strSql = "SELECT DISTINCT DEP FROM INV_NO_PARAM WHERE COMPNO='" + EscapeQuote(COMPNOone) + "'";
            PriratecDataSet depSDSone = CommonHelper.GetDataSet(strSql, true);
            // Same parent-department resolution as GetRow's department overload, writing to the
            // same static tables before the timeout query runs.
            if (depSDS.Tables[0].Rows.Count > 0 && depSDSone.Tables[0].Rows.Count > 0)
            {
                dtDep = depSDS.Tables[0];
                dtParam = depSDSone.Tables[0];
                curDEP = getUpDep(curDEP);
            }
            #endregion
            strSql = "select PARAM_VALUE from INV_NO_PARAM where COMPNO='" + EscapeQuote(COMPNO) + "' AND DEP='" + EscapeQuote(curDEP) + "' AND Tax_MachineNO='" + EscapeQuote(taxMNO) + "' AND PARAM_NO = 'tax_printTimeOut' ";
            return CommonHelper.GetInt(strSql, true);
        }
        /// <summary>
        /// 发票打印
        /// </summary>
        /// <param name="paramIn">输入接口PrintTax_In</param>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <returns>返回值</returns>
        public static ReturnMessage PrintTax(MonInteTicketEntity.PrintTax_In paramIn, string taxMNO)
        {

            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();

            string strJson = string.Empty;
            strJson = JsonConvert.SerializeObject(paramIn);

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");
            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);
            //设置请求时间
            int intTimeOut = 24 * 3600;
            // The default wait is 24 * 3600 = 86400, in the same unit Post uses for
            // defaultTimeOut's 30. A configured tax_printTimeOut above 0 replaces it; 0 or a
            // negative value keeps the default.
            int viewTime = pViewTime(taxMNO);
            if (viewTime > 0)
            {
                intTimeOut = viewTime;
            }
            //URL
            string url = GetRow("04", taxMNO)[1];
            // PARAM_NO "04" selects the print URL. The longer timeout computed above is passed
            // here instead of defaultTimeOut.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, intTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.PrintTax_Out printTax_Out = JsonConvert.DeserializeObject<MonInteTicketEntity.PrintTax_Out>(writeInfoCard);
            if (printTax_Out == null)
            {
                return retMsg;
            }
            // Success is inverted compared with the other services: every code except 5013 counts
            // as success, including an absent or zero code.
            if (printTax_Out.RetCode != 5013)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = printTax_Out.RetMsg;
            retMsg.RetPrintTax_Out = printTax_Out;

            return retMsg;
        }
        /// <summary>
        /// 发票开票
        /// </summary>
        /// <param name="paramIn">输入接口InvoiceTax_In</param>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <returns>返回值</returns>
        public static ReturnMessage AddInvoiceTax(MonInteTicketEntity.InvoiceTax_In paramIn, string taxMNO)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();

            string strJson = string.Empty;
            strJson = JsonConvert.SerializeObject(paramIn);

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");
            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);
            //URL
            string url = GetRow("05", taxMNO)[1];
            // PARAM_NO "05" selects the invoice URL. As in Open, the reply is checked for the
            // error marker before the JSON test.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否包含出错信息
            if (writeInfoCard.IndexOf("出错信息") > -1)
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.InvoiceTax_Out invoiceTax_Out = JsonConvert.DeserializeObject<MonInteTicketEntity.InvoiceTax_Out>(writeInfoCard);
            if (invoiceTax_Out == null)
            {
                return retMsg;
            }
            // Only 4011 counts as success; other codes return the device message with RetIsSucess
            // false.
            if (invoiceTax_Out.RetCode == 4011)
            {
                retMsg.RetIsSucess = true;
                #region 为演示环境加一个发票号码
                // When CaseID is "999", a single number from GetInvNO overwrites both infoTypeCode
                // and infoNumber, replacing what the device returned. This happens only after a
                // 4011 reply.
                if (CompInfo.CaseID=="999")
                {
                    string invNo = CommonHelper.GetInvNO();
                    invoiceTax_Out.infoTypeCode = invNo;
                    invoiceTax_Out.infoNumber = invNo;                    
                }
                #endregion
            }
            //正常返回
            retMsg.RetMsg = invoiceTax_Out.RetMsg;
            retMsg.RetInvoiceTax_Out = invoiceTax_Out;

            return retMsg;
        }
        /// <summary>
        /// 发票开票
        /// </summary>
        /// <param name="paramIn">输入接口InvoiceTax_In</param>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <param name="dep">发票机构</param>
        /// <returns>返回值</returns>
        public static ReturnMessage AddInvoiceTax(MonInteTicketEntity.InvoiceTax_In paramIn, string taxMNO,string dep)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();

            string strJson = string.Empty;
            strJson = JsonConvert.SerializeObject(paramIn);

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");
            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);
            //URL
            string url = GetRow("05", taxMNO,dep)[1];
            // Department-aware URL lookup; reply handling matches the overload above, including
            // the error-marker check and the CaseID "999" override.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否包含出错信息
            if (writeInfoCard.IndexOf("出错信息") > -1)
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.InvoiceTax_Out invoiceTax_Out = JsonConvert.DeserializeObject<MonInteTicketEntity.InvoiceTax_Out>(writeInfoCard);
            if (invoiceTax_Out == null)
            {
                return retMsg;
            }
            if (invoiceTax_Out.RetCode == 4011)
            {
                retMsg.RetIsSucess = true;
                #region 为演示环境加一个发票号码
                if (CompInfo.CaseID == "999")
                {
                    string invNo = CommonHelper.GetInvNO();
                    invoiceTax_Out.infoTypeCode = invNo;
                    invoiceTax_Out.infoNumber = invNo;
                }
                #endregion
            }
            //正常返回
            retMsg.RetMsg = invoiceTax_Out.RetMsg;
            retMsg.RetInvoiceTax_Out = invoiceTax_Out;

            return retMsg;
        }
        /// <summary>
        /// 发票开票异步返回异常或结果信息
        /// </summary>
        /// <param name="paramIn">输入接口InvoiceTaxAsyn_In</param>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <returns>返回值</returns>
        public static ReturnMessage AddInvoiceTaxAsy(MonInteTicketEntity.InvoiceTaxAsyn_In paramIn, string taxMNO)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();
            retMsg.RetIsSucess = false;

            Encoding encoding = Encoding.GetEncoding("utf-8");
            string strJson = string.Empty;
            strJson = JsonConvert.SerializeObject(paramIn);

            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);
            //URL
            string url = GetRow("06", taxMNO)[1];
            // PARAM_NO "06" selects the async-result URL. Unlike AddInvoiceTax, there is no
            // error-marker check here.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.InvoiceTaxAsyn_Out invoiceTaxAsyn_Out = JsonConvert.DeserializeObject<MonInteTicketEntity.InvoiceTaxAsyn_Out>(writeInfoCard);
            if (invoiceTaxAsyn_Out == null)
            {
                return retMsg;
            }
            // Only 9000 counts as success for this service.
            if (invoiceTaxAsyn_Out.RetCode == 9000)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = invoiceTaxAsyn_Out.RetMsg;
            retMsg.RetInvoiceTaxAsyn_Out = invoiceTaxAsyn_Out;

            return retMsg;
        }
        /// <summary>
        /// 发票查询
        /// </summary>
        /// <param name="infoBillNumber">条单号，即为机台料件</param>
        /// <param name="taxMNO"></param>
        /// <returns>返回值</returns>
        public static ReturnMessage InvoiceQuery(string infoBillNumber, string taxMNO)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();
            retMsg.RetIsSucess = false;

            Encoding encoding = Encoding.GetEncoding("utf-8");
            string strJson = string.Empty;
            // Only infoBillNumber is sent, serialized with JsonConvert's default settings.
            strJson = JsonConvert.SerializeObject(new MonInteTicketEntity.InvoiceQuery_In { infoBillNumber = infoBillNumber });

            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);
            //URL
            string url = GetRow("07", taxMNO)[1];
            // PARAM_NO "07" selects the query URL.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.InvoiceQuery_Out invoiceQuery_Out = JsonConvert.DeserializeObject<MonInteTicketEntity.InvoiceQuery_Out>(writeInfoCard);
            if (invoiceQuery_Out == null)
            {
                return retMsg;
            }
            // 4011 is the success code here, the same value AddInvoiceTax checks for.
            if (invoiceQuery_Out.RetCode == 4011)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = invoiceQuery_Out.RetMsg;
            retMsg.RetInvoiceQuery_Out = invoiceQuery_Out;

            return retMsg;
        }
        /// <summary>
        /// 发票查询
        /// </summary>
        /// <param name="infoBillNumber">条单号，即为机台料件</param>
        /// <param name="taxMNO"></param>
        /// <param name="dep">机构代号</param>
        /// <returns>返回值</returns>
        public static ReturnMessage InvoiceQuery(string infoBillNumber, string taxMNO, string dep)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();
            retMsg.RetIsSucess = false;

            Encoding encoding = Encoding.GetEncoding("utf-8");
            string strJson = string.Empty;
            strJson = JsonConvert.SerializeObject(new MonInteTicketEntity.InvoiceQuery_In { infoBillNumber = infoBillNumber });

            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);
            //URL
            string url = GetRow("07", taxMNO,dep)[1];
            // Department-aware URL lookup that also refreshes dtDep and dtParam; otherwise
            // identical to the overload above.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.InvoiceQuery_Out invoiceQuery_Out = JsonConvert.DeserializeObject<MonInteTicketEntity.InvoiceQuery_Out>(writeInfoCard);
            if (invoiceQuery_Out == null)
            {
                return retMsg;
            }
            if (invoiceQuery_Out.RetCode == 4011)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = invoiceQuery_Out.RetMsg;
            retMsg.RetInvoiceQuery_Out = invoiceQuery_Out;

            return retMsg;
        }
        /// <summary>
        /// 关闭开票设备。
        /// </summary>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <returns>返回值</returns>
        public static ReturnMessage CloseCard(string taxMNO)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();

            //定义传入参数的编码
            Encoding encoding = Encoding.GetEncoding("utf-8");

            //URL
            string url = GetRow("08", taxMNO)[1];
            // PARAM_NO "08" selects the close URL. No request body is built: null goes to Post in
            // place of the parameter dictionary.
            string writeInfoCard = HttpWebRequestHelper.Post(url, null, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.CloseCard_Out closeCard_Out = JsonConvert.DeserializeObject<MonInteTicketEntity.CloseCard_Out>(writeInfoCard);
            if (closeCard_Out == null)
            {
                return retMsg;
            }
            // Only 9000 counts as success; any other parsed code keeps RetIsSucess false.
            if (closeCard_Out.RetCode == 9000)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = closeCard_Out.RetMsg;
            retMsg.RetCloseCard_Out = closeCard_Out;

            return retMsg;
        }

        /// <summary>
        /// 发票PDF返回路径
        /// </summary>
        /// <param name="paramIn">输入接口QuereyPDF_In</param>
        /// <param name="taxMNO">税控机机头增值税税控默认透传参数</param>
        /// <returns>返回值</returns>
        public static ReturnMessage QuereyPDF(MonInteTicketEntity.QuereyPDF_In paramIn, string taxMNO)
        {
            //设置返回变量信息
            ReturnMessage retMsg = new ReturnMessage();

            string strJson = string.Empty;
            strJson = JsonConvert.SerializeObject(paramIn);

            //设置请求参数
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("inputJson", strJson);

            Encoding encoding = Encoding.GetEncoding("utf-8");

            //URL
            string url = GetRow("09", taxMNO)[1];
            // PARAM_NO "09" selects the PDF URL.
            string writeInfoCard = HttpWebRequestHelper.Post(url, parameters, encoding, defaultTimeOut);

            retMsg.RetIsSucess = false;
            if (writeInfoCard.Length == 0)
            {
                return retMsg;
            }
            //校验返回值是否为JSON数据格式，如果不是打印返回值
            if (!IsJson(writeInfoCard))
            {
                retMsg.RetMsg = writeInfoCard;
                return retMsg;
            }

            //解析返回的Json信息
            MonInteTicketEntity.QuereyPDF_Out quereyPDF_Out = JsonConvert.DeserializeObject<MonInteTicketEntity.QuereyPDF_Out>(writeInfoCard);
            if (quereyPDF_Out == null)
            {
                return retMsg;
            }
            // Only 2100 counts as success for the PDF lookup.
            if (quereyPDF_Out.RetCode == 2100)
            {
                retMsg.RetIsSucess = true;
            }
            //正常返回
            retMsg.RetMsg = quereyPDF_Out.RetMsg;
            retMsg.RetQuereyPDF_Out = quereyPDF_Out;

            return retMsg;
        }
        #endregion

        #region 公共信息处理
        /// <summary>
        /// 判断返回数据是否是Json格式
        /// </summary>
        /// <param name="content">比对串</param>
        /// <returns>true:是 false:否</returns>
        private static bool IsJson(string content)
        {
            // Blank or whitespace-only text is never treated as JSON.
            if (content.Trim().Length == 0)
            {
                return false;
            }
            // A loose test: any text with both a '{' and a '}' anywhere passes, in any order, so
            // "}x{" returns true while a bare array "[1]" returns false. Real parsing happens
            // afterwards in the caller.
            if (content.IndexOf("{") > -1 && content.IndexOf("}") > -1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        /// <param name="value">原字符串</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeQuote(string value)
        {
            // Null becomes an empty string and each single quote is doubled, so "a'b" becomes
            // "a''b". The value then stays inside its quoted literal both in SQL text and in
            // DataTable.Select filters.
            return (value ?? string.Empty).Replace("'", "''");
        }
        #endregion

        #region 机构处理
        /// <summary>
        /// 向上找到符合条件的机构
        /// </summary>
        /// <param name="dep">部门</param>
        /// <returns>符合条件的机构</returns>
        public static string getUpDep(string dep)
        {
            // Depends on dtDep and dtParam having been filled by a department-aware GetRow or
            // pViewTime call; until then it returns "" for any input.
            if (dtDep != null && dtDep.Rows.Count > 0)
            {
                string up = "";
                // A department flagged GROUP_ID='Y' is a stopping point: it is returned only if it
                // has parameters itself. Otherwise the search ends with "" without climbing
                // further.
                DataRow[] rows = dtDep.Select("DEP='" + EscapeQuote(dep) + "' AND GROUP_ID='Y'");
                if (rows.Length > 0)
                {//发现底部机构
                    DataRow[] pRow = dtParam.Select("DEP='" + EscapeQuote(dep) + "'");
                    if (pRow.Length > 0)
                    {
                        return dep;
                    }
                }
                else
                {
                    // Any other department returns itself when it has parameters, or else recurses
                    // into its UP parent. Example: C with UP B, B with UP A, only A in dtParam,
                    // none flagged Y, gives C → B → A and returns "A".
                    rows = dtDep.Select("DEP='" + EscapeQuote(dep) + "'");
                    if (rows.Length > 0)
                    {//发现机构
                        DataRow[] pRow = dtParam.Select("DEP='" + EscapeQuote(dep) + "'");
                        if (pRow.Length > 0)
                        {
                            return dep;
                        }
                        up = rows[0]["UP"].ToString();
                        if (!string.IsNullOrEmpty(up))
                        {//递归上级机构
                            return getUpDep(up);
                        }
                    }
                }
            }
            // Reached when dep is not in DEPT, when a flagged department has no parameters, or
            // when the top is reached with no configured department.
            return "";
        }
        #endregion
    }
}
