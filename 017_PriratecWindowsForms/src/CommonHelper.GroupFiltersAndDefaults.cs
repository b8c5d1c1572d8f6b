/*
 * Static helpers that add data-scope conditions to SQL text, pick a default warehouse and clear
 * cached field definitions, plus a private JSON POST call. The SQL helpers build strings by
 * concatenation and pass user values through EscapeSqlLiteral before quoting them.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using Priratec.Global;
using Priratec.PLM.Design.CommonVar;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 通用函数: 部门群组条件、客户(含下级)条件、预设仓库、栏位定义快取, 以及会员平台(EZR)接口呼叫。
    /// </summary>
    public static partial class CommonHelper
    {
        /// <summary>
        /// 以部门群组登入时, 在 sqlWhere 后加上 tableName.DEP 属于群组部门树(fn_GetDepTree)的条件;
        /// allowEmptyDep 为 true 时部门为空的资料(如共用的货品、仓库)也保留。未以群组登入时不变。
        /// </summary>
        public static void SetGroupSqlWhere(string tableName, bool allowEmptyDep, ref string sqlWhere)
        {
            // Without a department group nothing is added. The added text starts with AND, so
            // sqlWhere must already hold a condition.
            if (string.IsNullOrEmpty(LoginUserHelper.DEPGROUP)) return;
            string depField = tableName + ".DEP";
            string depTree = "SELECT DEP FROM fn_GetDepTree('" + EscapeSqlLiteral(LoginUserHelper.DEPGROUP) + "')";
            // With tableName "PRDT", group "G1" and allowEmptyDep true this appends " AND
            // (ISNULL(PRDT.DEP,'')='' OR PRDT.DEP IN (SELECT DEP FROM fn_GetDepTree('G1')))".
            if (allowEmptyDep)
                sqlWhere += " AND (ISNULL(" + depField + ",'')='' OR " + depField + " IN (" + depTree + "))";
            else
                sqlWhere += " AND " + depField + " IN (" + depTree + ")";
        }

        /// <summary>
        /// 客户及其下级客户(代号以该客户代号开头)的条件, 如 CUS_NO LIKE 'C1%'。
        /// </summary>
        /// <param name="fieldName">客户代号栏位</param>
        /// <param name="cusNo">客户代号</param>
        /// <param name="unicode">以 N'' 字串比较</param>
        public static string GetCustChkWhere(string fieldName, string cusNo, bool unicode)
        {
            // LIKE wildcards in the code are bracketed so they match literally; '[' is replaced
            // first so the brackets added for % and _ are not escaped again. A cusNo of "C_1"
            // gives "CUS_NO LIKE 'C[_]1%'", which matches C_1 and C_100 but not CX1; a null code
            // gives "LIKE '%'".
            string pattern = EscapeSqlLiteral(cusNo ?? "").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
            return fieldName + " LIKE " + (unicode ? "N'" : "'") + pattern + "%'";
        }

        /// <summary>
        /// 单身的预设仓库: 依序取来源仓库、程式设定的预设仓库、来源的预设仓库、货品档的仓库。
        /// </summary>
        /// <param name="ioType">出入库别(O 出库, I 入库)</param>
        /// <param name="dep">部门</param>
        /// <param name="cusNo">客户</param>
        /// <param name="prdNo">货品代号</param>
        /// <param name="propertyWh">程式设定的预设仓库</param>
        /// <param name="sourceWh">来源仓库</param>
        /// <param name="sourceDefaultWh">来源的预设仓库</param>
        public static string GetDefaultWh(string ioType, string dep, string cusNo, string prdNo, string propertyWh, string sourceWh, string sourceDefaultWh)
        {
            // The first non-empty source wins; empty strings count as missing.
            if (!string.IsNullOrEmpty(sourceWh)) return sourceWh;
            if (!string.IsNullOrEmpty(propertyWh)) return propertyWh;
            if (!string.IsNullOrEmpty(sourceDefaultWh)) return sourceDefaultWh;
            // Only when all three are empty is the product looked up in the local PRDT data by
            // prdNo; a missing product or a table without WH yields "".
            DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(prdNo);
            if (drPrdt != null && drPrdt.Table.Columns.Contains("WH")) return drPrdt["WH"].ToString();
            return "";
        }

        /// <summary>
        /// 清除已载入的栏位定义(DefineInfo.xml、MobileDefineInfo.xml), 下次使用时重新读取。
        /// </summary>
        public static void ClearDefTd()
        {
            DefineHelper.DefineInfo = null;
            MobileDefineHelper.DefineInfo = null;
        }

        /// <summary>
        /// 呼叫会员平台接口: 以 POST 送出 JSON(表头带 AppId、Token、TypeId), 传回接口的 JSON 结果。
        /// </summary>
        private static JObject GetEzrData(string appId, string token, string url, int typeID, string json)
        {
            // The JSON is sent as UTF-8, and ContentLength is its byte count, not its character
            // count: two Chinese characters take 6 bytes.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            request.Headers["AppId"] = appId;
            request.Headers["Token"] = token;
            request.Headers["TypeId"] = typeID.ToString();
            byte[] body = Encoding.UTF8.GetBytes(json);
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            // GetResponse throws on an HTTP error status, and JObject.Parse throws unless the
            // reply is a JSON object; neither exception is caught here.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return JObject.Parse(reader.ReadToEnd());
            }
        }
    }
}
