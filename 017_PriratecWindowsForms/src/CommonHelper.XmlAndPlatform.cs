/*
 * Static helpers for a Windows Forms client. They convert between a DataTable and XML text, run
 * SQL through remoting query services, and check posting-closure dates, phone-number uniqueness
 * and document scan state. Several helpers read company switches from
 * CompHelper.Information.SPC_Comp, where "T" means on, to choose the HY or fake platform and to
 * post form data over HTTP. They also read the local network MAC address through WMI and the
 * database server time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Priratec.Common.CommonVar;
using System.Data;
using System.IO;
using System.Xml;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using System.Net;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Management;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        #region XML 字符串和DataTable相互转换
        public static string ConvertDataTableToXML(DataTable dt)
        {
            // The result stays empty only if WriteXml writes nothing; any write failure is
            // rethrown to the caller.
            string xmlString = "";
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(memoryStream, Encoding.Default))
                {
                    try
                    {
                        // The table is written into the memory stream, which is then rewound and
                        // read back as bytes so it can be decoded with the same Encoding.Default
                        // the writer used.
                        dt.WriteXml(writer);
                        byte[] arr = new byte[(int)memoryStream.Length];
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        memoryStream.Read(arr, 0, (int)memoryStream.Length);
                        xmlString = Encoding.Default.GetString(arr);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            return xmlString;
        }

        public static DataTable ConvertXMLToDataSet(string data)
        {
            // Null is returned for null or empty input, for unparseable XML, and when the first
            // table is missing or has zero rows, so callers must check for null rather than for an
            // empty table.
            DataTable dt = null;
            if (!String.IsNullOrEmpty(data))
            {
                using (StringReader stringReader = new StringReader(data))
                {
                    using (XmlTextReader reader = new XmlTextReader(stringReader))
                    {
                        // With no resolver the reader fetches no external DTDs or entities that
                        // the XML text refers to.
                        reader.XmlResolver = null;
                        try
                        {
                            DataSet ds = new DataSet();
                            // ReadXml can create several tables, but only Tables[0] is returned;
                            // any other tables are dropped.
                            ds.ReadXml(reader);
                            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) 
                                dt = ds.Tables[0];
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return dt;
        }
        #endregion

        /// <summary>
        /// 取得IN查询的串
        /// </summary>
        public static string GetSqlInString(string connection, string sql)
        {
            Dictionary<string, object> pars = new Dictionary<string, object>();
            pars.Add("SQLSTRING", sql);
            pars.Add("CONNECTION", connection);
            
            // The SQL runs through the Query_Service.rem remoting service against the named
            // connection; only the first column of each result row is used.
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Query_Service.rem", pars);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dataSet.Tables[0].Rows)
            {
                if (sb.Length > 0)
                    sb.Append(",");
                // Each value is escaped and single-quoted, and values are joined by commas, so
                // rows A and B give 'A','B'.
                sb.Append("'" + EscapeSqlLiteral(dr[0].ToString()) + "'");
            }

            // With no rows the result is '' rather than an empty string, so text like IN (...)
            // built from it stays valid SQL.
            return sb.Length > 0 ? sb.ToString() : "''";
        }


        public static bool Check_ZZ_Date(string dep, DateTime bilDd, bool isOffline)
        {
            // With no offline connection string configured the closure check is skipped and the
            // date counts as open.
            if (string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
                return true;

            // Two statements in one batch return two tables: the department's closure-check flag
            // and the latest closing date in POS_ZZ_DATE.
            string sqlCommand = "SELECT TOP 1 CHK_ZZ_DD FROM WEBPOS_DEP WHERE DEP='" + EscapeSqlLiteral(dep) + "';SELECT MAX(ZZ_DD) FROM POS_ZZ_DATE WHERE DEP='" + EscapeSqlLiteral(dep) + "';";
            // isOffline only picks which configured query endpoint runs the batch.
            using (PriratecDataSet dsTemp = Priratec.RemotingManagement.Data.CQueryDataManager.DoSQLString(XmlConfig.AppSettings[isOffline ? "QueryObjectUri_OfflineMode" : "QueryObjectUri"], "", "", sqlCommand, ""))
            {
                // False is returned only when the flag is "T", a latest closing date exists and
                // the bill date is not after it; a closing date on the 10th blocks bills dated on
                // or before the 10th, and any other result is true.
                if (dsTemp.Tables[0].Rows.Count > 0 && dsTemp.Tables[0].Rows[0][0].ToString() == "T" 
                    && dsTemp.Tables[1].Rows.Count > 0 && !string.IsNullOrEmpty(dsTemp.Tables[1].Rows[0][0].ToString())
                    && Convert.ToDateTime(dsTemp.Tables[1].Rows[0][0]) >= bilDd)
                    return false;
            }

            return true;
        }

        //判断是否要做HY平台
        public static bool EnableHYPlatform
        {
            get
            {
                // It reads the same MOBILE_SCANHY switch as IsUseHyPlatForm.
                return CompHelper.Information.SPC_Comp["MOBILE_SCANHY"].ToString() == "T";
            }
        }

        public static PriratecDataSet GetHYPlatformData(string sqlString)
        {
            int totalPages, totalRows;
            // Passing -1 for both paging arguments and an empty orderBy requests the query under
            // the table name TMPTAB; the page and row totals are thrown away.
            return GetHYPlatformData("TMPTAB", sqlString, "", -1, -1, out totalPages, out totalRows);
        }

        public static PriratecDataSet GetHYPlatformData(string tableName, string sqlString, string orderBy, int rowPerPage, int curPage, out int totalPages, out int totalRows)
        {
            // The HY client is built from the HYFAKE_URL company setting on every call.
            HyPlatFormLocal hy = new HyPlatFormLocal(CompHelper.Information.SPC_Comp["HYFAKE_URL"].ToString());
            return hy.GetSqlData(tableName, sqlString, orderBy, rowPerPage, curPage, out totalPages, out totalRows);
        }

        public static string GetScanHYData(Dictionary<string, string> parameters)
        {
            string UseHy = CompHelper.Information.SPC_Comp["MOBILE_SCANHY"].ToString();
            string ScanHyAddr = CompHelper.Information.SPC_Comp["SCAN_HY_ADDR"].ToString();
            string ScanHyAdm = CompHelper.Information.SPC_Comp["SCAN_HY_ADMIN"].ToString();
            string ScanHyPwd = CompHelper.Information.SPC_Comp["SCAN_HY_ADPWD"].ToString();            

            StringBuilder posturl = new StringBuilder();
            posturl.Append("");

            HttpWebRequest httpWebRequest = WebRequest.Create(posturl.ToString()) as HttpWebRequest;
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";
            // The body is written only when parameters exist; the first pair has no leading '&'
            // and every later pair does, so {a:1,b:2} gives a=1&b=2.
            if (parameters != null && parameters.Count > 0)
            {
                StringBuilder urlParameter = new StringBuilder();
                int i = 0;
                foreach (string key in parameters.Keys)
                {
                    if (i > 0)
                        urlParameter.AppendFormat("&{0}={1}", HttpUtility.UrlEncode(key), HttpUtility.UrlEncode(parameters[key]));
                    else
                    {
                        urlParameter.AppendFormat("{0}={1}", HttpUtility.UrlEncode(key), HttpUtility.UrlEncode(parameters[key]));
                        i++;
                    }
                }
                // ASCII is enough because UrlEncode output holds only ASCII characters.
                byte[] data = Encoding.ASCII.GetBytes(urlParameter.ToString());                
                using (Stream reqstream = httpWebRequest.GetRequestStream())
                {
                    reqstream.Write(data, 0, data.Length);
                }
            }
            httpWebRequest.Headers.GetValues("Content-Type");
            
            // The response body is decoded as UTF-8 and returned as raw text.
            using (Stream responseStream = httpWebRequest.GetResponse().GetResponseStream())
            {
                using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    return streamReader.ReadToEnd();
                }
            }            
        }

        /// <summary>
        /// 是否要走HY平台
        /// </summary>
        public static bool IsUseHyPlatForm()
        {
            if (CompHelper.Information.SPC_Comp["MOBILE_SCANHY"].ToString() == "T")
                return true;
            return false;
        }

        /// <summary>
        /// 是否要走虚拟平台
        /// </summary>
        public static bool IsUseFakePlatForm()
        {
            if (CompHelper.Information.SPC_Comp["MOBILE_SCANFAKE"].ToString() == "T")
                return true;
            return false;
        }

        /// <summary>
        /// 检查单据日期是否已扎帐
        /// </summary>
        public static bool Check_ZZ_Date(string dep, DateTime bilDd, bool isOffline,string bilId)
        {
            if (string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
                return true;

            string sqlCommand = "SELECT TOP 1 CHK_ZZ_DD,CHK_ZZ_DD1 FROM WEBPOS_DEP WHERE DEP='" + EscapeSqlLiteral(dep) + "';SELECT MAX(ZZ_DD) FROM POS_ZZ_DATE WHERE DEP='" + EscapeSqlLiteral(dep) + "';";
            using (PriratecDataSet dsTemp = Priratec.RemotingManagement.Data.CQueryDataManager.DoSQLString(XmlConfig.AppSettings[isOffline ? "QueryObjectUri_OfflineMode" : "QueryObjectUri"], "", "", sqlCommand, ""))
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    // An empty CHK_ZZ_DD1 means no document type is subject to closure, so the
                    // date counts as open.
                    if ( string.IsNullOrEmpty(dsTemp.Tables[0].Rows[0]["CHK_ZZ_DD1"].ToString()))
                        return true;

                    // An empty bilId skips the check. Otherwise the check applies only when bilId
                    // appears in CHK_ZZ_DD1 as a substring, such as "SO" within "SO,PO".
                    if (!string.IsNullOrEmpty(bilId))
                    {
                        if (!dsTemp.Tables[0].Rows[0]["CHK_ZZ_DD1"].ToString().Contains(bilId))
                            return true;
                    }
                    else
                        return true;
                }

                // If the department row is missing, the first condition fails here and the method
                // returns true; otherwise the date rule is the same as in the three-argument
                // overload.
                if (dsTemp.Tables[0].Rows.Count > 0 && dsTemp.Tables[0].Rows[0][0].ToString() == "T"
                    && dsTemp.Tables[1].Rows.Count > 0 && !string.IsNullOrEmpty(dsTemp.Tables[1].Rows[0][0].ToString())
                    && Convert.ToDateTime(dsTemp.Tables[1].Rows[0][0]) >= bilDd)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 验证会员卡手机号码是否已存在
        /// </summary>
        /// <param name="tel"></param>
        public static bool Check_Tel(string tel)
        {
            // When the DRP property CELL_NO_NOREPEAT is not "T", duplicate numbers are allowed and
            // false is returned without any query.
            if (CompHelper.Information.DRP_Prop["CELL_NO_NOREPEAT"].ToString() == "T")
            {
                string sqlCommand = "SELECT CELL_NO FROM POSCARD WHERE CELL_NO='"+EscapeSqlLiteral(tel)+"'";
                using (PriratecDataSet dsTemp = Priratec.RemotingManagement.Data.CQueryDataManager.DoSQLString(XmlConfig.AppSettings["QueryObjectUri"], "", "", sqlCommand, ""))
                {
                    // True means the number is already used by a card.
                    if (dsTemp.Tables[0].Rows.Count > 0)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// It returns the MAC of the first IP-enabled adapter that WMI lists, with colons turned
        /// into hyphens, so "AA:BB" gives "AA-BB"; it returns null when none is found or WMI
        /// throws.
        /// </summary>
        public static string GetMacAddr()
        {
            string macAddress = null;
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                using (ManagementObjectCollection moc = mc.GetInstances())
                foreach (ManagementObject mo in moc)
                {
                    if (Convert.ToBoolean(mo["IPEnabled"]))
                    {
                        macAddress = mo["MacAddress"].ToString();
                        macAddress = macAddress.Replace(':', '-');
                    }
                    // Each adapter object is disposed as soon as it has been read, including those
                    // that are skipped.
                    mo.Dispose();

                    if (!string.IsNullOrEmpty(macAddress))
                        break;
                }
            }
            catch
            {

            }
            return macAddress;
        }

        /// <summary>
        /// 检查该单据是否正在审核中
        /// </summary>
        /// <param name="tabName">数据库表名</param>
        /// <param name="sqlWhere">条件,可传入否</param>
        public static bool IsScanning(string tabName, string sqlWhere)
        {
            // The request to BizData.rem is chosen by the CHECK_SCAN_ID flag, and the service's
            // boolean answer is returned unchanged.
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras["CHECK_SCAN_ID"] = "T";
            paras["TAB_NAME"] = tabName;
            paras["SQL_WHERE"] = sqlWhere;
            return CBooleanDataManager.GetBoolean("BizData.rem", paras);
        }

        /// <summary>
        /// 取得数据库时间
        /// </summary>
        /// <returns>数据库时间</returns>
        public static DateTime GetServerDate()
        {
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras["GET_DATE"] = "T";
            // The service returns a list whose first item is the database time; the cast throws if
            // that item is not a DateTime, and indexing throws if the list is empty.
            return (DateTime)CArrayListDataManager.GetArrayList("BizData.rem", paras)[0];
        }
    }
}
