/*
 * Calls a remote JSON API whose address is given in the constructor. It checks an app key, obtains
 * and caches a token, looks up a card name, and runs paged SQL queries whose result is rebuilt
 * into a PriratecDataSet. Every reply is an ApiJson envelope whose RESULT must be "T"; otherwise
 * its ERRORMSG is returned or thrown. Authenticated calls build headers through GetHead, which
 * pulls a token from a static cache shared by all instances. When such a call fails with an HTTP
 * error status, the cache is cleared so the next call requests a new token.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Data;
using Priratec.Common.CommonVar;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Priratec.Global;
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 和舆平台
    /// </summary>
    public class HyPlatFormLocal
    {
        /// <summary>
        /// A single instance for the whole process; it holds the cached token with its creation
        /// time and also serves as the lock object for GetTokenKey and ResetTokenKey.
        /// </summary>
        private static clsHyFakeTokenKey m_clsHyFakeTokenKey = new clsHyFakeTokenKey();
        private string BaseUrl = "";

        public HyPlatFormLocal(string pUrl)
        {
            BaseUrl = pUrl;
        }
        /// <summary>
        /// 检查AppKey
        /// </summary>
        /// <param name="pAppKey">pAppKey</param>
        /// <returns></returns>
        public string CheckAppKey(string pAppKey)
        {
            // An empty result means the key was accepted; otherwise the server's error message is
            // returned, not thrown.
            string Result = "";
            
            string url = this.GetUrl("AuthApi", "CheckAppKey");

            GetPostLocal handle = new GetPostLocal();
            string strJson = handle.DoPost(url, ConvertDictToJson(new Dictionary<string, string> { { "APP_KEY", pAppKey ?? "" } }), 15000, null);
            ApiJson<string> ApiJsonClass = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiJson<string>>(strJson);
            if (ApiJsonClass.RESULT != "T")
            {
                Result = ApiJsonClass.ERRORMSG;
            }
            return Result;
        }
        /// <summary>
        /// 获取平台通行证
        /// </summary>
        /// <param name="pAppKey">pAppKey</param>
        /// <returns>TOKENKEY</returns>
        public string GetTokenKey(string pAppKey)
        {
            lock (m_clsHyFakeTokenKey)
            {
                // A new token is requested when none is cached or the cached one is older than 50
                // minutes. Example: for a token generated at 10:00, at 10:49 the check is 10:50 <
                // 10:49, which is false, so the cached token is reused; at 10:51 it is true and a
                // new one is fetched.
                if (string.IsNullOrEmpty(m_clsHyFakeTokenKey.TokenKey) || m_clsHyFakeTokenKey.GenTime.AddMinutes(50) < System.DateTime.Now)
                {
                    //2.直接请求Token
                    string url = this.GetUrl("AuthApi", "GetToken");
                    GetPostLocal handle = new GetPostLocal();

                    // This call uses a 5 second timeout, shorter than the 15 seconds of the other
                    // requests; while it runs, the lock makes other threads wait for the same
                    // token.
                    string strJson = handle.DoPost(url, ConvertDictToJson(new Dictionary<string, string> { { "APP_KEY", pAppKey ?? "" } }), 5000, null);
                    ApiJson<string> ApiJsonClass = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiJson<string>>(strJson);
                    if (ApiJsonClass.RESULT != "T")
                    {
                        // On failure the cache is left unchanged and the error propagates to
                        // GetHead's caller.
                        throw new Exception(ApiJsonClass.ERRORMSG);
                    }
                    else
                    {
                        m_clsHyFakeTokenKey.TokenKey = ApiJsonClass.DATA;
                        m_clsHyFakeTokenKey.GenTime = System.DateTime.Now;
                    }
                }
                return m_clsHyFakeTokenKey.TokenKey;
            }
        }
        /// <summary>
        /// Only clears the token; the empty value alone makes the next GetTokenKey fetch a new one,
        /// whatever GenTime holds.
        /// </summary>
        public void ResetTokenKey()
        {
            lock (m_clsHyFakeTokenKey)
            {
                m_clsHyFakeTokenKey.TokenKey = "";
            } 
        }
        public string GetPosCardName(string pCardNo)
        {
            try
            {
                string url = this.GetUrl("PosCardApi", "GetPosCardName");
                url = url + "?CardNo=" + pCardNo;
                GetPostLocal handle = new GetPostLocal();
                // GetHead runs before the request and may itself fetch a token, so a token failure
                // surfaces here as an exception from GetTokenKey.
                string strJson = handle.DoGet(url, 15000, GetHead());
                ApiJson<string> ApiJsonClass = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiJson<string>>(strJson);
                if (ApiJsonClass.RESULT != "T")
                {
                    throw new Exception(ApiJsonClass.ERRORMSG);
                }

                return ApiJsonClass.DATA;
            }
            catch (Exception ex)
            {
                // The token is cleared only for an exception of exactly type WebException with
                // Status ProtocolError, meaning the server answered with an error status such as
                // 401. Timeouts and envelope failures leave the token cached. The exception is
                // then rethrown.
                if (ex.GetType() == typeof(WebException))
                {
                    WebException webEx = ex as WebException;
                    if (webEx.Status == WebExceptionStatus.ProtocolError)
                    {
                        this.ResetTokenKey();
                    }
                }
                throw ex;
            }
        }

        public PriratecDataSet GetSqlData(string tableName, string sqlString, string orderBy, int rowPerPage, int curPage, out int totalPageCount, out int totalRowCount)
        {
            try
            {
                string url = this.GetUrl("QueryApi", "GetSqlData");

                GetPostLocal handle = new GetPostLocal();
                totalPageCount = 0;
                totalRowCount = 0;
                PriratecDataSet clsDataSet = new PriratecDataSet();

                Dictionary<string, string> paramDict = new Dictionary<string, string>();
                paramDict["TABLENAME"] = tableName ?? "";
                paramDict["SQL_STRING"] = sqlString ?? "";
                paramDict["ORDERBY"] = orderBy ?? "";
                paramDict["ROW_PER_PAGE"] = rowPerPage.ToString();
                paramDict["CUR_PAGE"] = curPage.ToString();
                string strParamJson = ConvertDictToJson(paramDict);
                string strJson = handle.DoPost(url, strParamJson, 15000, GetHead());
                ApiJson<string> ApiJsonClass = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiJson<string>>(strJson);
                if (ApiJsonClass.RESULT != "T")
                {
                    throw new Exception(ApiJsonClass.ERRORMSG);
                }
                // DATA is itself a JSON string, so the dataset description is deserialized a
                // second time; TotalPages and TotalRows come straight from it.
                DyDataSetJson dataSetJson = Newtonsoft.Json.JsonConvert.DeserializeObject<DyDataSetJson>(ApiJsonClass.DATA);
                totalPageCount = dataSetJson.TotalPages;
                totalRowCount = dataSetJson.TotalRows;
                System.Data.DataTable dataTable = null;
                Dictionary<string, DataTable> dataTableDic = new Dictionary<string, DataTable>();
                // Creates one empty table per listed name and indexes it by name so the schema
                // loop below can find it; a schema entry naming an unlisted table throws
                // KeyNotFoundException.
                foreach (string ttbName in dataSetJson.TableNameList)
                {
                    dataTable = new DataTable();
                    dataTable.TableName = ttbName;
                    clsDataSet.Tables.Add(dataTable);
                    dataTableDic[ttbName] = dataTable;
                }
                foreach (DataSchema dataSchema in dataSetJson.DataSchemaList)
                {
                    dataTable = dataTableDic[dataSchema.TableName];
                    // TypeName must be a name that Type.GetType can resolve, such as System.Int32
                    // or System.String.
                    dataTable.Columns.Add(dataSchema.ColumnName, System.Type.GetType(dataSchema.TypeName));
                }
                JObject dataSetJObject = dataSetJson.DataSetDataJson;
                JArray tablesArray = JArray.Parse(dataSetJObject["Tables"].ToString());
                foreach (JToken dataTableJToken in tablesArray)
                {
                    // Rows are loaded only for the table whose name equals tableName; other listed
                    // tables keep their columns but stay empty.
                    if (dataTableJToken["TableName"].ToString() == tableName)
                    {
                        JArray rowsJArray = JArray.Parse(dataTableJToken["Rows"].ToString());
                        foreach (JToken dataRowJToken in rowsJArray)
                        {
                            System.Data.DataRow dataRow = clsDataSet.Tables[tableName].NewRow();
                            foreach (DataColumn col in clsDataSet.Tables[tableName].Columns)
                            {
                                //避免上BYTE栏位变为[]
                                if (dataRowJToken[col.ColumnName] != null)
                                {
                                    // String columns take the text even when it is empty. Other
                                    // columns are set only for non-empty text, which DataRow
                                    // converts to the column type, so an empty Int32 value stays
                                    // DBNull instead of failing conversion.
                                    if (col.DataType == typeof(System.String))
                                    {
                                        dataRow[col.ColumnName] = dataRowJToken[col.ColumnName].ToString();
                                    }
                                    else if (dataRowJToken[col.ColumnName].ToString() != "")
                                    {
                                        dataRow[col.ColumnName] = dataRowJToken[col.ColumnName].ToString();
                                    }
                                }
                            }
                            clsDataSet.Tables[tableName].Rows.Add(dataRow);
                        }
                    }
                }
                // Marks every loaded row Unchanged so the result does not look like pending
                // inserts.
                clsDataSet.AcceptChanges();
                return clsDataSet;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(WebException))
                {
                    WebException webEx = ex as WebException;
                    if (webEx.Status == WebExceptionStatus.ProtocolError)
                    {
                        this.ResetTokenKey();
                    }
                }
                throw ex;
            }
        }

        private WebHeaderCollection GetHead()
        {
            WebHeaderCollection pHeader = new WebHeaderCollection();
            // The app key comes from CompHelper.Information.SPC_Comp["HYFAKE_APPKEY"], and the
            // token is sent after the word Basic in the Authorization header.
            pHeader[HttpRequestHeader.Authorization] = "Basic " + GetTokenKey(Priratec.Global.CompHelper.Information.SPC_Comp["HYFAKE_APPKEY"].ToString());
            pHeader["API_LANG_ID"] = this.GetLangId();
            return pHeader;
        }

        /// <summary>
        /// Maps LanguageHelper.CurrentLangID to the API_LANG_ID header: "1" gives zh-tw, "2" gives
        /// en-us, and anything else gives zh-cn.
        /// </summary>
        private string GetLangId()
        {
            switch (LanguageHelper.CurrentLangID)
            {
                case "1":
                    return "zh-tw";
                case "2":
                    return "en-us";
                default:
                    return "zh-cn";
            }
        }

        private string GetUrl(string pController, string pAction)
        {
            string Url = this.BaseUrl;
            if (!Url.StartsWith("http"))
            {
                Url = "http://" + Url;
            }
            if (!Url.EndsWith("/") && !Url.EndsWith("\\"))
            {
                Url = Url + "/";
            }
            Url = Url + "api/" + pController + "/" + pAction;
            return Url;
        }
        private string ConvertDictToJson(Dictionary<string, string> pDict)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(pDict);
        }
    }

    /// <summary>
    /// Reply envelope shared by every API call here; the code treats only RESULT "T" as success.
    /// </summary>
    public class ApiJson<T>
    {
        public ApiJson(string pResult, string pErrorMsg, T pData)
        {
            this.RESULT = pResult;
            this.ERRORMSG = pErrorMsg;
            this.DATA = pData;
        }
        /// <summary>
        /// T 或 F
        /// </summary>
        public string RESULT { get; set; }
        /// <summary>
        /// 异常消息
        /// </summary>
        public string ERRORMSG { get; set; }
        /// <summary>
        /// 返回值
        /// </summary>
        public T DATA { get; set; }
    }

    /// <summary>
    /// Shape of the DATA string from GetSqlData: paging totals, table names, column schemas, and
    /// the raw data as a JObject with a Tables array of TableName and Rows.
    /// </summary>
    public class DyDataSetJson
    {
        public int TotalPages { get; set; }
        public int TotalRows { get; set; }
        public int RowPerPage { get; set; }
        public int CurrentPage { get; set; }
        public List<string> TableNameList { get; set; }
        public List<DataSchema> DataSchemaList { get; set; }
        public JObject DataSetDataJson { get; set; }
    }

    public class DataSchema
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string TypeName { get; set; }
    }

    /// <summary>
    /// Cache entry held by the static field above; GenTime is the local time the token was
    /// received.
    /// </summary>
    public class clsHyFakeTokenKey
    {
        public string TokenKey { get; set; }
        public System.DateTime GenTime { get; set; }
    }
}
