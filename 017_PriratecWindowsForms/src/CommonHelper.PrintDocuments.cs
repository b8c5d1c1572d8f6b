/*
 * Builds SQL fragments and customer-hierarchy lookups, and turns DRP_RPT report layouts plus bill
 * data into ActiveReports documents ready for printing. GetPrintDoc picks one of four ways to get
 * a document per bill number: rebuild the layout locally with data from the DrpPrt.rem service,
 * run it against the offline database, decode base64 documents returned by the remoting print
 * manager, or download them over HTTP from the ArptData.aspx page. GetPrintDocNew instead builds
 * one document for a batch of bills, merging repeated bill numbers, repeating rows by their copy
 * counts and filling tagged fields. GetPrtTypeId reads the print mode of a layout, and
 * ChkCARRIERID1Format checks code formats by type number.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing.Printing;
using System.Net;

using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using Priratec.ActiveReport;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 本程序聚合各单据管理共同使用的函数集。
    /// </summary>
    public static partial class CommonHelper
    {
        #region SQL方法

        /// <summary>
        /// 取得客户权限表
        /// </summary>
        /// <param name="chkTbl">权限表类型 DEPT_CHK员工，BUYER_CHK客戶，VENDOR_CHK供应商</param>
        /// <param name="rootId">客户MAS_CUS资料</param>
        /// <returns></returns>
        public static string GetCTENAME_POS(string chkTbl, string rootId = "")
        {
            // A null chkTbl throws NullReferenceException here. Matching ignores case because of
            // ToUpper, so "dept_chk" also builds the CTE.
            switch (chkTbl.ToUpper())
            {
                case "DEPT_CHK":
                    // The start department is the login user's DEP, replaced by the LOGIN_DEP
                    // extended property when that key exists.
                    string DEP = LoginUserHelper.DEP;
                    if (LoginUserHelper.ExtendedProperties.ContainsKey("LOGIN_DEP"))
                    {
                        DEP = LoginUserHelper.ExtendedProperties["LOGIN_DEP"].ToString();
                    }
                    // The anchor row sets both DEP_DW and DEP_UP to the start department. Each
                    // recursive step adds departments whose UP equals a DEP_DW already found, and
                    // copies DEP_UP unchanged. For example, starting at D1 with D2 under D1 and D3
                    // under D2 yields DEP_DW values D1, D2 and D3, all with DEP_UP D1. Only the
                    // WITH clause is returned, so the caller must append its own SELECT that reads
                    // DEPT_CHK.
                    string sqlstr = "with DEPT_CHK(DEP_DW ,DEP_NAME,DEP_UP ) AS ( \n" +
                                        "  Select DEP,NAME  as DEP_NAME,DEP \n" +
                                        "  FROM [DEPT]  WHERE DEP='" + EscapeSqlValue(DEP) + "' \n" +
                                        "  UNION ALL \n" +
                                        "  SELECT D.[DEP],NAME  as DEP_NAME,W.DEP_UP \n" +
                                        "  FROM [DEPT] D \n" +
                                        "  INNER JOIN DEPT_CHK W ON D.UP=W.DEP_DW ) \n";
                    return sqlstr;
                // Buyer, vendor and any other type get an empty string, so callers receive no CTE
                // for them.
                case "BUYER_CHK":
                    return "";
                case "VENDOR_CHK":
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Writes customer-number-to-master pairs into the caller's dictionary by walking MAS_CUS
        /// links among rows of the local CUST table. Only rows with a non-empty, non-null MAS_CUS
        /// take part.
        /// </summary>
        public static void GetSubCustLocal(string cusB, string cusE, string type, ref System.Collections.Generic.Dictionary<string, string> list)
        {
            // listCust_Tree grows as rows are read, and SetCustList walks only the nodes already
            // in it. The master recorded for a customer can therefore depend on the order of the
            // selected rows.
            System.Collections.Generic.List<CustTree> listCust_Tree = new System.Collections.Generic.List<CustTree>();
            DataRow[] drCustData = null;
            // With no range given, customers are filtered only by OBJ_ID being '3' or the given
            // type. With a range but no type, they are filtered only by CUS_NO between cusB and
            // cusE inclusive; with both, by type and range. One empty bound with a type set still
            // takes the third branch: cusB "" and cusE "C999" selects CUS_NO from "" to "C999" by
            // string comparison.
            if (string.IsNullOrEmpty(cusB) && string.IsNullOrEmpty(cusE))
            {
                drCustData = new DataAssistant().LocalDataAssistant("CUST").Select(" MAS_CUS <>'' and MAS_CUS IS NOT NULL  AND (OBJ_ID='3' or OBJ_ID='" + EscapeSqlValue(type) + "')");
            }
            else if (string.IsNullOrEmpty(type))
            {
                drCustData = new DataAssistant().LocalDataAssistant("CUST").Select(" MAS_CUS <>'' and MAS_CUS IS NOT NULL   AND CUS_NO >='" + EscapeSqlValue(cusB) + "' AND CUS_NO <='" + EscapeSqlValue(cusE) + "' ");
            }
            else
            {
                drCustData = new DataAssistant().LocalDataAssistant("CUST").Select(" MAS_CUS <>'' and MAS_CUS IS NOT NULL  AND (OBJ_ID='3' or OBJ_ID='" + EscapeSqlValue(type) + "')  AND CUS_NO >='" + EscapeSqlValue(cusB) + "' AND CUS_NO <='" + EscapeSqlValue(cusE) + "' ");
            }
            // Find matches a node whose Value equals the row's MAS_CUS. Each CUS_NO is added to
            // that node's Child list once. A repeated CUS_NO under the same node is skipped and
            // does not rewrite the dictionary.
            foreach (DataRow drCurRow in drCustData)
            {
                CustTree curCust = listCust_Tree.Find(obj => { return obj.Value == drCurRow["MAS_CUS"].ToString(); });
                if (curCust != null)
                {
                    if (!curCust.Child.Contains(drCurRow["CUS_NO"].ToString()))
                    {
                        curCust.Child.Add(drCurRow["CUS_NO"].ToString());
                        SetCustList(list, listCust_Tree, drCurRow["CUS_NO"].ToString(), drCurRow["MAS_CUS"].ToString());
                    }
                }
                else
                {
                    // A MAS_CUS with no matching node creates a new node from the row's CUS_NO and
                    // MAS_CUS before the customer is mapped.
                    listCust_Tree.Add(new CustTree(drCurRow["CUS_NO"].ToString(), drCurRow["MAS_CUS"].ToString()));
                    SetCustList(list, listCust_Tree, drCurRow["CUS_NO"].ToString(), drCurRow["MAS_CUS"].ToString());
                }
            }            
        }

        /// <summary>
        /// Resolves masNo upward: it looks for a node whose Value equals masNo and has a non-empty
        /// Parent, and if one is found, calls itself with that Parent in place of masNo. The walk
        /// stops at a master with no such node, at a node that is its own parent, or when the
        /// parent is cusNo itself; the master reached becomes list[cusNo]. For example, with a node
        /// Value M, Parent P and no node for P, the call (C, M) recurses to (C, P) and stores C →
        /// P.
        /// </summary>
        private static void SetCustList(System.Collections.Generic.Dictionary<string, string> list, System.Collections.Generic.List<CustTree> listCust, string cusNo,string masNo)
        {
            CustTree curCust = listCust.Find(obj => { return obj.Value == masNo && !string.IsNullOrEmpty(obj.Parent); });
            //防止客户资料关系有误导致死循环,因此进行跳出检测
            if (curCust != null && curCust.Value != curCust.Parent && cusNo != curCust.Parent)
            {
                SetCustList(list, listCust, cusNo, curCust.Parent);
            }
            else
            {
                // Inserts or overwrites, so a later resolution for the same customer number
                // replaces an earlier one.
                if (!list.ContainsKey(cusNo))
                {
                    list.Add(cusNo, masNo);
                }
                else
                {
                    list[cusNo] = masNo;
                }
            }
        }

        #endregion

        #region Report
        /// <summary>
        /// 取得列印的Document
        /// </summary>
        /// <param name="dt">dataTable必传参数BIL_NO与COPYS两个栏位，其他栏位如果在报表中找到会随动態栏位一起作为参数传递</param>
        /// <param name="pgm">报表程式名称</param>
        /// <param name="mobId">报表MOD_ID值</param>
        /// <param name="langId">报表資料库语系</param>
        /// <param name="ht">其他自定义参数</param>
        /// <returns>Key值：为单据单号</returns>
        public static System.Collections.Hashtable GetPrintDoc(DataTable dt, string pgm, string mobId, string langId, System.Collections.Generic.Dictionary<string, object> ht)
        {
            // Results are keyed by BIL_NO with a Document value, plus the special keys
            // NODATA_SKIP_PRT or ERROR in some branches. Where Hashtable.Add is used, a dt holding
            // the same BIL_NO twice makes Add throw ArgumentException.
            System.Collections.Hashtable htReturn = new System.Collections.Hashtable();
            #region 增加客户端模式
            // The table's ExtendedProperties are checked first, and CLIENT_MODE wins over
            // OFFLINE_MODE. Only when neither is present do the configuration setting and
            // IS_REMOTING choose between remoting and HTTP.
            if (dt.ExtendedProperties.ContainsKey("CLIENT_MODE"))
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // The layout is fetched and loaded again for every row, so each bill gets its
                    // own ReportBase instance and data binding.
                    ReportBase arReport = new ReportBase();
                    //重组报表
                    System.Collections.Generic.Dictionary<string, object> ht1 = new System.Collections.Generic.Dictionary<string, object>();
                    // Rows[0] is read directly below. When DRP_RPT has no row for this pgm, MOD_ID
                    // and LANG_ID, the indexer throws instead of skipping the bill.
                    ht1["SQLSTRING"] = "SELECT CONTENT,TYPE_ID FROM DRP_RPT WHERE PGM ='" + EscapeSqlValue(pgm) + "' AND MOD_ID ='" + EscapeSqlValue(mobId) + "' AND LANG_ID ='" + EscapeSqlValue(langId) + "'";
                    System.Data.DataSet openDs = CDataSetDataManager.GetDataSet("Query_Service.rem", ht1);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The layout text is written as Unicode, flushed and rewound to position 0
                        // before LoadLayoutExtend reads it. Without the Flush or the rewind, the
                        // loader would read an empty or partial stream.
                        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(ms, System.Text.Encoding.Unicode))
                        {
                            writer.Write(openDs.Tables[0].Rows[0]["CONTENT"].ToString());
                            writer.Flush();
                            ms.Position = 0;
                            arReport.LoadLayoutExtend(ms);
                        }
                    }
                    //取单据报表数据
                    System.Collections.Generic.Dictionary<string, object> ht2 = new System.Collections.Generic.Dictionary<string, object>();
                    ht2["GET_PRTDATASET"] = "T";
                    ht2["PGM"] = pgm;
                    // The data query is the SQL stored in the layout's SqlDBDataSource, sent to
                    // DrpPrt.rem with the bill number, company and user. For any other data source
                    // type the as-cast yields null, and reading SQL then throws.
                    ht2["SQLSTRING"] = (arReport.DataSource as DataDynamics.ActiveReports.DataSources.SqlDBDataSource).SQL;
                    ht2["BIL_NO"] = dr["BIL_NO"].ToString();
                    ht2["COMPNO"] = LoginUserHelper.COMPNO;
                    ht2["USER_NO"] = LoginUserHelper.USERID;
                    // Only the optional keys listed here are copied from ht into the data request.
                    // Other entries of ht are not forwarded in this mode.
                    if (ht.ContainsKey("LOCAL_SOURCE_SQL"))
                    {
                        ht2["LOCAL_SOURCE_SQL"] = ht["LOCAL_SOURCE_SQL"];
                    }
                    //传递单据类型
                    if (ht.ContainsKey("BIL_PGM"))
                    {
                        ht2["BIL_PGM"] = ht["BIL_PGM"];
                    }
                    if (ht.ContainsKey("PDA_BIL_NO"))
                    {
                        ht2["PDA_BIL_NO"] = ht["PDA_BIL_NO"];
                    }
                    if (ht.ContainsKey("SCAN_WH"))
                    {
                        ht2["SCAN_WH"] = ht["SCAN_WH"];
                    }
                    if (ht.ContainsKey("ISMERGE"))
                    {
                        ht2["ISMERGE"] = ht["ISMERGE"];
                    }
                    PriratecDataSet ds = CDataSetDataManager.GetDataSet("DrpPrt.rem", ht2);
                    // The skip flag is recorded even when the same dataset also has tables. Once
                    // any row reports it, it stays set in the result.
                    if (ds != null && ds.ExtendedProperties.ContainsKey("NODATA_SKIP_PRT") && ds.ExtendedProperties["NODATA_SKIP_PRT"].ToString() == "T")
                    {
                        htReturn["NODATA_SKIP_PRT"] = "T";
                    }
                    // A null or table-less dataset leaves this bill out of the result without an
                    // error.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        arReport.DataSource = ds;
                        arReport.DataMember = ds.Tables[0].TableName;
                        arReport.ParameterValue = dr["BIL_NO"].ToString();
                        // Rights is passed from the dataset to the report through ExtendParameter,
                        // which is created only when Rights is present.
                        if (ds.ExtendedProperties.ContainsKey("Rights"))
                        {
                            arReport.ExtendParameter = new System.Collections.Hashtable();
                            arReport.ExtendParameter["Rights"] = ds.ExtendedProperties["Rights"];
                        }
                        arReport.SetLicense(CompHelper.Information.DRP_Prop["DataDynamicsARLic"].ToString());
                        arReport.Run();
                        htReturn.Add(dr["BIL_NO"].ToString(), arReport.Document);
                    }
                }
            }
            #endregion
            #region 离线模式
            else if (dt.ExtendedProperties.ContainsKey("OFFLINE_MODE"))
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Offline mode reads only CONTENT, from the offline database. A null result
                    // skips the bill silently.
                    object openDs = Priratec.Global.SqlHelper.ExecuteScalar(Priratec.Global.ConnectionHelper.OffLineConnString, System.Data.CommandType.Text, "SELECT CONTENT FROM DRP_RPT WHERE PGM ='" + EscapeSqlValue(pgm) + "' AND MOD_ID ='" + EscapeSqlValue(mobId) + "' AND LANG_ID ='" + EscapeSqlValue(langId) + "'");
                    if (openDs != null)
                    {
                        ReportBase arReport = new ReportBase();
                        //重组报表
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Unlike client mode, the offline layout text is written as UTF-8.
                            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(ms, System.Text.Encoding.UTF8))
                            {
                                writer.Write(openDs);
                                writer.Flush();
                                ms.Position = 0;
                                arReport.LoadLayoutExtend(ms);
                            }
                        }
                        arReport.ParameterValue = dr["BIL_NO"].ToString();
                        arReport.ExtendParameter = new System.Collections.Hashtable();
                        // No dataset is attached here. The report gets the offline connection
                        // string, the bill number as ParameterValue, and CompNo and UserNo as
                        // extra parameters.
                        arReport.ConnString = Priratec.Global.ConnectionHelper.OffLineConnString;
                        arReport.ExtendParameter["CompNo"] = LoginUserHelper.COMPNO;
                        arReport.ExtendParameter["UserNo"] = LoginUserHelper.USERID;
                        arReport.SetLicense(CompHelper.Information.DRP_Prop["DataDynamicsARLic"].ToString());
                        arReport.Run();
                        htReturn.Add(dr["BIL_NO"].ToString(), arReport.Document);
                    }
                }
            }
            #endregion
            #region Remoting模式  and IIS模式 //新增IIS取数选项,Remoting模式为原来逻辑,修改前一律按Remoting模式
            else if ((XmlConfig.AppSettings.ContainKey("GetReportWithRemoting") && XmlConfig.AppSettings["GetReportWithRemoting"] == "T") || (ht.ContainsKey("IS_REMOTING") && ht["IS_REMOTING"].ToString() == "T"))
            {
                // These flags are written into the caller's ht, so they stay set after the call
                // returns.
                ht["TOBASE64"] = "T";
                ht["GETPAPER"] = "T";
                System.Collections.Hashtable printDocs = (System.Collections.Hashtable)CPrintDataManager.GetAcReport("DrpPrt.rem", pgm, langId, mobId, ht);
                System.Collections.IDictionaryEnumerator iEnu = printDocs.GetEnumerator();
                //如果是无数据跳过打印，则直接返回
                if (printDocs.ContainsKey("NODATA_SKIP_PRT"))
                {
                    return printDocs;
                }
                while (iEnu.MoveNext())
                {
                    // An ERROR entry is copied through unchanged. Every other value is a
                    // '^'-separated string: base64 document, paper kind name, height, width.
                    if (iEnu.Key.ToString() == "ERROR")
                    {
                        htReturn[iEnu.Key] = iEnu.Value;
                    }
                    else
                    {
                        string[] strTemp = iEnu.Value.ToString().Split(new char[] { '^' });
                        string filter = strTemp[0];
                        string customForm = strTemp[1];
                        // float.Parse(string) follows the current culture's number format,
                        // including its decimal separator.
                        float height = float.Parse(strTemp[2]);
                        float width = float.Parse(strTemp[3]);
                        using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(filter)))
                        {
                            memoryStream.Seek(0, SeekOrigin.Begin);
                            DataDynamics.ActiveReports.Document.Document doc = new DataDynamics.ActiveReports.Document.Document();
                            doc.Load(memoryStream);
                            //解决前台撤销后,后台保存的rpx吧纸张类型设为CUSTOM的问题
                            try
                            {
                                PaperKind paperKind = PaperKind.A4;
                                try
                                {
                                    // An unknown or empty paper kind name makes Enum.Parse throw,
                                    // and the paper falls back to A4.
                                    paperKind = (PaperKind)Enum.Parse(typeof(PaperKind), customForm);
                                }
                                catch (Exception ex)
                                {
                                    paperKind = PaperKind.A4;
                                }
                                doc.Printer.PaperKind = paperKind;
                                // PaperSize takes hundredths of an inch, so a width of 8.5 becomes
                                // 850 and a height of 11 becomes 1100 for the custom ARPrintForm
                                // size.
                                if (doc.Printer.PaperKind == PaperKind.Custom)
                                {
                                    doc.Printer.PaperSize = new PaperSize("ARPrintForm", Convert.ToInt32(width * 100), Convert.ToInt32(height * 100));
                                }
                            }
                            catch
                            {
                                //如果出错考虑这个单据是不是字符型
                            }
                            // Keys here are the ones the service returned.
                            htReturn[iEnu.Key] = doc;
                        }
                    }
                }

            }
            #endregion
            else
            {
                // Up to five extra parameters, EXT_PARA1 to EXT_PARA5, are appended as URL-encoded
                // query values; missing or empty ones are left out. EXT_PARA2 = "a b" alone adds
                // "&EXT_PARA2=a+b".
                string cExtPara = "";
                for (int i = 1; i <= 5; i++)
                {
                    if (ht.ContainsKey("EXT_PARA" + i.ToString()) && !string.IsNullOrEmpty(ht["EXT_PARA" + i.ToString()].ToString()))
                    {
                        cExtPara += "&EXT_PARA" + i.ToString() + "=" + System.Web.HttpUtility.UrlEncode(ht["EXT_PARA" + i.ToString()].ToString());
                    }
                }
                foreach (DataRow dr in dt.Rows)
                {
                    string sysUrl = XmlConfig.AppSettings["SystemAddress"];
                    // Only the bill number and the extra parameters are URL-encoded. pgm, mobId,
                    // langId, user and company go in as they stand, and the page path is appended
                    // directly to SystemAddress.
                    String strUrl = sysUrl + string.Format("Public\\ArptData.aspx?compNo={0}&pgm={1}&modId={2}&bilNo={3}&lang={4}&usr={5}", Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO, pgm, mobId, System.Web.HttpUtility.UrlEncode(dr["BIL_NO"].ToString()), langId, LoginUserHelper.USERID) + cExtPara;
                    WebRequest request = null;
                    WebResponse response = null;
                    // A WebException is retried with no pause until five seconds have passed since
                    // startTime, which is set before the first attempt. Any other exception from
                    // Create or GetResponse propagates at once.
                    DateTime startTime = DateTime.Now;
                    while (response == null)
                    {
                        try
                        {
                            request = WebRequest.Create(strUrl);
                            response = request.GetResponse();
                        }
                        catch (System.Net.WebException webEx)
                        {
                            // fs holds the body of the error response, if one exists, so the
                            // server's message can be raised instead of the bare WebException.
                            string fs = string.Empty;

                            System.IO.Stream responseStream = null;
                            System.IO.StreamReader responseReader = null;
                            try
                            {
                                // webEx.Response is null when no response arrived. The exception
                                // that follows is swallowed by the catch below, leaving fs empty.
                                responseStream = webEx.Response.GetResponseStream();
                                responseReader = new System.IO.StreamReader(responseStream);
                                fs = responseReader.ReadToEnd();
                            }
                            catch
                            {
                                //没有响应流时不读取信息
                            }
                            finally
                            {
                                if (responseReader != null)
                                {
                                    responseReader.Close();
                                }
                                if (responseStream != null)
                                {
                                    responseStream.Close();
                                }
                            }
                            // The failed request is aborted and dropped before the next attempt,
                            // and GC.Collect runs a collection.
                            response = null;
                            request.Abort();
                            request = null;
                            GC.Collect();
                            // After the five-second window, an empty body rethrows the original
                            // WebException with its stack. A non-empty body is raised as a
                            // PriratecException carrying the server text.
                            if (startTime.AddSeconds(5) < DateTime.Now)
                            {
                                if (string.IsNullOrEmpty(fs))
                                {
                                    throw;
                                }
                                else
                                {
                                    throw new PriratecException(fs);
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    try
                    {
                        //读取数据然后转为Document
                        using (MemoryStream stream = new MemoryStream())
                        {
                            // The response is copied into a MemoryStream in 1024-byte blocks until
                            // ReadBytes returns an empty array at end of stream. Document.Load
                            // then gets a seekable copy rewound to position 0.
                            Stream responseStream = response.GetResponseStream();
                            BinaryWriter writerReader = new BinaryWriter(stream);
                            BinaryReader reader = new BinaryReader(responseStream);
                            while (true)
                            {
                                byte[] bt = reader.ReadBytes(1024);
                                if (bt.Length <= 0)
                                {
                                    break;
                                }
                                writerReader.Write(bt);
                                writerReader.Flush();
                            }
                            stream.Seek(0, SeekOrigin.Begin);
                            DataDynamics.ActiveReports.Document.Document doc = new DataDynamics.ActiveReports.Document.Document();
                            doc.Load(stream);
                            htReturn.Add(dr["BIL_NO"].ToString(), doc);
                        }
                    }
                    finally
                    {
                        // Runs once per row, closing the response and aborting the request even
                        // when loading the document fails.
                        response.Close();
                        response = null;
                        request.Abort();
                        request = null;
                        GC.Collect();
                    }
                }
            }
            return htReturn;
        }

        /// <summary>
        /// 取得列印的Document
        /// </summary>
        /// <param name="dt">dataTable只传参数BIL_NO和COPYS，参数多的单据前端取local数据集剔除数据集中不用的列存储到DataTable中然后传过来扫描的单据只能是单张</param>
        /// <param name="ht">其他自定义参数</param>
        /// <param name="pErrMsg">错误信息</param>
        /// <returns>列印的Document</returns>
        public static DataDynamics.ActiveReports.Document.Document GetPrintDocNew(DataTable dt, System.Collections.Generic.Dictionary<string, object> ht, ref string pErrMsg)
        {
            #region Remoting模式  and IIS模式 //新增IIS取数选项,Remoting模式为原来逻辑,修改前一律按Remoting模式
            
            // These flags are written into the caller's ht, which is then sent to DrpPrt.rem, so
            // they stay set after the call.
            ht["TOBASE64"] = "T";
            ht["GETPAPER"] = "T";
            ht["GET_LOCALDS_PRTRPT"] = "T";//用该标识传参数过来直接返回reportStr字符串
            ht["USR"] = Priratec.Global.LoginUserHelper.USERID;
            string reportStr = CStringDataManager.GetString("DrpPrt.rem", ht);
            // A reply starting with '#' is an error. The rest is used as a resource key, so "#KEY"
            // sets pErrMsg to the text stored under KEY and returns null.
            if (reportStr.StartsWith("#"))
            {
                pErrMsg = ResourceCenter.ResourceManager[reportStr.Remove(0, 1)];
                return null;
            }
            // The license is set before the layout loads. LoadLayout is used here, not the
            // LoadLayoutExtend call of GetPrintDoc.
            ReportBase arReport = new ReportBase();
            arReport.SetLicense(CompHelper.Information.DRP_Prop["DataDynamicsARLic"].ToString());
            //重组报表
            using (MemoryStream ms = new MemoryStream())
            {
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(ms, System.Text.Encoding.UTF8))
                {
                    writer.Write(reportStr);
                    writer.Flush();
                    ms.Position = 0;
                    arReport.LoadLayout(ms);
                }
            }
            string pgm = "";
            if (ht.ContainsKey("PGM"))
            {
                pgm = ht["PGM"].ToString();
            }
            #region 查询当前报表对应的数据集
            System.Collections.Generic.Dictionary<string, string> list = new System.Collections.Generic.Dictionary<string, string>();
            //合并重复单号的份数
            foreach (DataRow dr in dt.Rows)
            {
                // For these four programs, the BIL_NO column of the caller's table is overwritten
                // in place with BAR_CODE. The table must therefore have a BAR_CODE column.
                if (pgm == "BILLBAR_PRINT_BOX" || pgm == "BILLBAR_PRINT" || pgm == "BARPRINT_TSC" || pgm == "PDA_PAKREC")
                {
                    dr["BIL_NO"] = dr["BAR_CODE"];  //前端会将BIL_NO和BAR_CODE对调,此处兼容处理
                }

                // Repeated bill numbers are merged by adding their COPYS through Convert2Int. Rows
                // A with 2 copies and A with 3 copies leave one entry, A = "5".
                if (!list.ContainsKey(dr["BIL_NO"].ToString()))
                {
                    list.Add(dr["BIL_NO"].ToString(), dr["COPYS"].ToString());
                }
                else
                {
                    list[dr["BIL_NO"].ToString()] = Convert.ToString(Convert2Int(list[dr["BIL_NO"].ToString()]) + Convert2Int(dr["COPYS"].ToString()));
                }
            }
            // The layout must use a SqlDBDataSource, since its SQL is the template for every data
            // request. Any other source ends with the ZPL content error message.
            DataDynamics.ActiveReports.DataSources.SqlDBDataSource dbDs = arReport.DataSource as DataDynamics.ActiveReports.DataSources.SqlDBDataSource;
            if (dbDs == null)
            {
                pErrMsg = ResourceCenter.ResourceManager["INV.BARPRINT.ZPL_CONTENT_ERROR"];
                return null;
            }
            PriratecDataSet dsPrint = null;
            try
            {
                System.Collections.Generic.Dictionary<string, object> dictPara = new System.Collections.Generic.Dictionary<string, object>();
                dictPara["GET_RPT_DATADS"] = "T";
                dictPara["TABLENAME"] = "PRT_DATA";
                dictPara["USR"] = Priratec.Global.LoginUserHelper.USERID;
                foreach (System.Collections.Generic.KeyValuePair<string, string> kv in list)
                {
                    // Each bill starts again from the layout SQL. "<%" becomes "@" and "%>" is
                    // dropped, so a placeholder <%BIL_NO%> turns into @BIL_NO before substitution.
                    string sql = Convert.ToString(dbDs.SQL);
                    sql = sql.Replace("<%", "@").Replace("%>", "");
                    // The bill key is escaped, quoted and split on ';' and '^' into a quoted list.
                    // If EscapeSqlValue leaves those characters as they are, "A;B^C" becomes
                    // 'A','B','C'. EXT_PARA1 to EXT_PARA5 from ht are quoted the same way, split
                    // on '^' only.
                    sql = sql.Replace("@BIL_NO", "'" + EscapeSqlValue(kv.Key).Replace(";", "','").Replace("^", "','") + "'");
                    for (int i = 1; i <= 5; i++)
                    {
                        if (ht.ContainsKey("EXT_PARA" + i))
                        {
                            sql = sql.Replace("@EXT_PARA" + i, "'" + EscapeSqlValue(ht["EXT_PARA" + i].ToString()).Replace("^", "','") + "'");
                        }
                    }
                    dictPara["SQL"] = sql;
                    // The same dictPara is reused for every bill; only SQL changes between calls.
                    var sds = CDataSetDataManager.GetDataSet("DrpPrt.rem", dictPara);
                    // Clone copies the first result's structure without rows, so dsPrint starts
                    // empty. Later results are imported into that first table.
                    if (dsPrint == null)//复制一份同样的数据集表结构
                    {
                        dsPrint = sds.Clone();
                    }
                    // Each row of the bill's result is imported copys times, and any value below 1
                    // prints once. Three copies of a two-row result give six rows.
                    int copys = Convert2Int(kv.Value);
                    if (copys < 1) { copys = 1; }
                    foreach (DataRow dr in sds.Tables[0].Rows)
                    {
                        for (int i = 1; i <= copys; i++)
                        {
                            dsPrint.Tables[0].ImportRow(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or running the queries, including a null sds, ends
                // with the SQL error text followed by the full exception text.
                pErrMsg = ResourceCenter.ResourceManager["SYS.HINT.CHKSQLERROR3"] + ex.ToString();
                return null;
            }
            // An empty batch gives the no-data message instead of a blank document.
            if (dsPrint == null || dsPrint.Tables[0].Rows.Count <= 0)
            {
                pErrMsg = ResourceCenter.ResourceManager["SYS.HINT.NODATA_SQLERR"];
                return null;
            }
            #endregion
            // Sections named "AUTO" are renamed "auto" plus their index, so the third section
            // becomes "auto2". Charts in every section are bound directly to the merged dataset.
            for (int i = 0; i < arReport.Sections.Count; i++)
            {
                if (arReport.Sections[i].Name == "AUTO")
                {
                    arReport.Sections[i].Name = "auto" + i.ToString();
                }
                for (int j = 0; j < arReport.Sections[i].Controls.Count; j++)
                {
                    if (arReport.Sections[i].Controls[j] is DataDynamics.ActiveReports.ChartControl)
                    {
                        ((DataDynamics.ActiveReports.ChartControl)arReport.Sections[i].Controls[j]).DataSource = dsPrint;
                    }
                    else if (arReport.Sections[i].Controls[j] is DataDynamics.ActiveReports.TextBox || arReport.Sections[i].Controls[j] is DataDynamics.ActiveReports.Label)
                    {
                        // TextBox and Label controls tagged USR, COMP_NO, COMP_NAME or PRINT_NOW
                        // get the user name, company number, company name or current time. Other
                        // tags, or an empty value, leave the design text in place.
                        if (arReport.Sections[i].Controls[j].Tag != null)
                        {
                            string tagValue = arReport.Sections[i].Controls[j].Tag.ToString();
                            string text = "";
                            switch (tagValue)
                            {
                                case "USR":
                                    text = LoginUserHelper.USERNAME;
                                    break;
                                case "COMP_NO":
                                    CompanyInfo companyInfo = Priratec.Global.CompHelper.Information.CompanyInfo;
                                    text = companyInfo.COMPNO;
                                    break;
                                case "COMP_NAME":
                                    text = Priratec.Global.CompHelper.Information.CompanyInfo.NAME;
                                    break;
                                case "PRINT_NOW":
                                    text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    break;
                            }
                            if (!string.IsNullOrEmpty(text))
                            {
                                if (arReport.Sections[i].Controls[j] is DataDynamics.ActiveReports.TextBox)
                                {
                                    ((DataDynamics.ActiveReports.TextBox)arReport.Sections[i].Controls[j]).Text = text;
                                }
                                else if (arReport.Sections[i].Controls[j] is DataDynamics.ActiveReports.Label)
                                {
                                    ((DataDynamics.ActiveReports.Label)arReport.Sections[i].Controls[j]).Text = text;
                                }
                            }
                        }
                    }
                }
            }
            //替换数据源
            arReport.DataSource = dsPrint;
            // PRT_DATA is the TABLENAME sent with each data request. The binding is set after the
            // chart and text changes above and before Run.
            arReport.DataMember = "PRT_DATA";
            arReport.Run();
            // After Run, a paper named ARCUSTOMFORM in any letter case is replaced by an
            // ARPrintForm size built from the document's width and height times 100. Any error
            // here is ignored, and the document is returned as run.
            try//自定义纸张规格时重设纸张名称
            {
                if (arReport.Document.Printer.PaperSize.PaperName.ToString().ToUpper() == "ARCUSTOMFORM")
                {
                    arReport.Document.Printer.PaperSize = new PaperSize("ARPrintForm", Convert.ToInt32(arReport.Document.Printer.PaperWidth * 100), Convert.ToInt32(arReport.Document.Printer.PaperHeight * 100));
                }
            }
            catch (Exception ex) { }
            return arReport.Document;
            #endregion
        }

        /// <summary>
        /// 获取打印模式
        /// </summary>
        /// <param name="pPgm"></param>
        /// <param name="pMobId"></param>
        /// <param name="pLangId"></param>
        /// <returns></returns>
        public static string GetPrtTypeId(string pPgm, string pMobId, string pLangId)
        {
            string strReturn = "";            
            System.Collections.Generic.Dictionary<string, object> ht1 = new System.Collections.Generic.Dictionary<string, object>();
            // The CASE returns '4' when both OBJECTURI and TYPE_ID are null or empty, otherwise
            // TYPE_ID, with '1' only for a null TYPE_ID. OBJECTURI 'x' with TYPE_ID NULL gives
            // '1', while OBJECTURI 'x' with TYPE_ID '' gives ''.
            ht1["SQLSTRING"] = "SELECT (CASE WHEN ISNULL(OBJECTURI,'')='' AND ISNULL(TYPE_ID,'')='' THEN '4' ELSE ISNULL(TYPE_ID,'1') END) AS TYPE_ID FROM DRP_RPT WHERE PGM ='" + EscapeSqlValue(pPgm) + "' AND MOD_ID ='" + EscapeSqlValue(pMobId) + "' AND LANG_ID ='" + EscapeSqlValue(pLangId) + "'";
            System.Data.DataSet openDs = CDataSetDataManager.GetDataSet("Query_Service.rem", ht1);
            // Only the first matching row is read; no match throws with the resource message.
            if (openDs == null || openDs.Tables[0].Rows.Count <= 0)
            {
                throw new Priratec.Common.Utility.PriratecException(ResourceHelper.ResourceManager["PDA.HINT.TBNULL_ERR"]);//报表设置错误，无报表模板数据！    
            }

            strReturn = openDs.Tables[0].Rows[0]["TYPE_ID"].ToString();
            return strReturn;
        }
        #endregion

        #region CARRIER_ID1验证，从打印角度出发，计价类型是计量单位重量的验证计量单位重量的内容

        /// <summary>
        /// 判断CARRIER_ID1的格式是否是符合1或者3类型的格式
        /// </summary>
        /// <param name="str"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool ChkCARRIERID1Format(string str, int id)
        {
            // id 1 requires '/' followed by exactly seven characters that are uppercase letters,
            // digits, '.', '+' or '-', as in "/AB12.3+".
            if (id == 1)
            {
                if (!str.StartsWith("/") || str.Length != 8)
                {
                    return false;
                }
                char[] letter = str.ToCharArray();
                for (int i = 1; i < str.Length; i++)
                {
                    if (!char.IsUpper(letter[i]) && !char.IsNumber(letter[i]) && letter[i] != '.' && letter[i] != '+' && letter[i] != '-')
                    {
                        return false;
                    }
                }
            }
            else if (id == 3)
            {
                // id 3 requires sixteen characters, two uppercase letters then fourteen digits, as
                // in "AB12345678901234".
                if (str.Length != 16)
                {
                    return false;
                }
                char[] letter = str.ToCharArray();
                for (int i = 0; i < 2; i++)
                {
                    if (!char.IsUpper(letter[i]))
                    {
                        return false;
                    }
                }
                for (int i = 2; i < str.Length; i++)
                {
                    if (!char.IsNumber(letter[i]))
                    {
                        return false;
                    }
                }
            }
            else if (id == 100)
            {
                // id 100 requires three to seven digits, so "123" passes and "12" or "12A" fails.
                if (str.Length < 3 || str.Length > 7)
                {
                    return false;
                }
                char[] letter = str.ToCharArray();
                for (int i = 0; i < str.Length; i++)
                {
                    if (!char.IsNumber(letter[i]))
                    {
                        return false;
                    }
                }
            }
            // Any other id is accepted without checks. char.IsUpper and char.IsNumber are Unicode
            // tests, so non-ASCII letters and numerals also pass. A null str throws for ids 1, 3
            // and 100.
            return true;
        }
        #endregion
    }
}
