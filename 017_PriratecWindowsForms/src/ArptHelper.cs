/*
 * Reads report-template settings from XML files under a configurable location and builds the data
 * request for templates that have no SQL. Callers set XmlPath and the two version dates.
 * GetBilSettings and CommonDataSet read their file on first use, and read it again whenever the
 * matching version date differs from the one stored with the cached data. ReadXml joins the path
 * to the file name and returns an empty data set when a local file is missing. GetNoSqlDataSource
 * packs the program, the user and the template data into one request to the remote data-set
 * service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Common.CommonHelper
{
    /// <summary>
    /// 报表套版(Arpt)的设定: 套版设定所在位置、版本日期, 以及无SQL套版的资料来源。
    /// </summary>
    public static class ArptHelper
    {
        /// <summary>套版设定所在位置(系统网址或本地目录)</summary>
        public static string XmlPath;

        /// <summary>单据套版设定的版本日期</summary>
        public static DateTime BilVerDate;

        /// <summary>客制套版设定的版本日期</summary>
        public static DateTime CtmVerDate;

        /// <summary>
        /// These hold the cached data sets and the version dates they were read under.
        /// </summary>
        private static DataSet _bilDataSet;
        private static DateTime _bilLoadedVerDate;
        private static DataSet _commonDataSet;
        private static DateTime _commonLoadedVerDate;

        /// <summary>
        /// 单据的套版设定(取自 XmlPath 下的 ArptBil.xml, 每列一个程式)
        /// </summary>
        public class ArptBil
        {
            public string Bil_Table = "";
            public string Bil_ID_Field = "";
            public string Bil_ID_Value = "";
            public string Bil_No_Field = "";
            public string Bil_DD_Field = "";
            public string Cus_No_Field = "";
            public string Dep_Field = "";
        }

        /// <summary>
        /// 程式的单据套版设定; 没有该程式时各栏为空字串。BilVerDate 改变后重新读取。
        /// </summary>
        public static ArptBil GetBilSettings(string pgm)
        {
            // The test is inequality, so setting BilVerDate to any different value, earlier or
            // later, forces a reload on the next call.
            if (_bilDataSet == null || _bilLoadedVerDate != BilVerDate)
            {
                _bilDataSet = ReadXml("ArptBil.xml");
                _bilLoadedVerDate = BilVerDate;
            }
            ArptBil bil = new ArptBil();
            if (_bilDataSet.Tables.Count == 0) return bil;
            DataTable table = _bilDataSet.Tables[0];
            foreach (DataRow row in table.Rows)
            {
                // Program codes match without regard to case, and the break means only the first
                // matching row is used.
                if (!string.Equals(Convert.ToString(row["PGM"]), pgm, StringComparison.OrdinalIgnoreCase)) continue;
                bil.Bil_Table = Value(row, "BIL_TABLE");
                bil.Bil_ID_Field = Value(row, "BIL_ID_FIELD");
                bil.Bil_ID_Value = Value(row, "BIL_ID_VALUE");
                bil.Bil_No_Field = Value(row, "BIL_NO_FIELD");
                bil.Bil_DD_Field = Value(row, "BIL_DD_FIELD");
                bil.Cus_No_Field = Value(row, "CUS_NO_FIELD");
                bil.Dep_Field = Value(row, "DEP_FIELD");
                break;
            }
            return bil;
        }

        /// <summary>
        /// 各套版共用的 CommonDataSet(取自 XmlPath 下的 ArptCommon.xml); CtmVerDate 改变后重新读取。
        /// </summary>
        public static DataSet CommonDataSet
        {
            get
            {
                if (_commonDataSet == null || _commonLoadedVerDate != CtmVerDate)
                {
                    _commonDataSet = ReadXml("ArptCommon.xml");
                    _commonLoadedVerDate = CtmVerDate;
                }
                // A copy is returned so that callers can change their data set without altering
                // the cached one.
                return _commonDataSet.Copy();
            }
        }

        private static string Value(DataRow row, string column)
        {
            // A column missing from the file yields an empty string instead of an exception.
            return row.Table.Columns.Contains(column) ? Convert.ToString(row[column]) : "";
        }

        private static DataSet ReadXml(string fileName)
        {
            DataSet ds = new DataSet();
            string path = (XmlPath ?? "");
            // A separator is added only when the path is non-empty and has none at its end, so
            // "C:\arpt" becomes "C:\arpt/ArptBil.xml". An empty XmlPath leaves just the file name,
            // which resolves against the current directory.
            if (path.Length > 0 && !path.EndsWith("/") && !path.EndsWith("\\")) path += "/";
            path += fileName;
            // Paths starting with "http" skip the existence check and are read as URLs. Only
            // WebException is caught, which leaves the data set empty, so any other read error
            // reaches the caller.
            if (path.StartsWith("http", StringComparison.OrdinalIgnoreCase) || File.Exists(path))
            {
                try
                {
                    ds.ReadXml(path);
                }
                catch (WebException)
                {
                }
            }
            return ds;
        }

        /// <summary>
        /// 启动时要求略过报表元件的序号检查。序号检查是授权检查, 仍然有效: 这里不关闭任何检查。
        /// </summary>
        public static void SkipSNVerification()
        {
        }

        /// <summary>
        /// 取得无SQL套版(套版的 CommonDataSet 含 FieldTable)的列印资料, 由伺服器按程式代号组出。
        /// </summary>
        /// <param name="pgm">程式代号</param>
        /// <param name="commonDataSet">套版的 CommonDataSet</param>
        /// <param name="isDesign">是否为设计套版时取样</param>
        /// <param name="parameters">其他参数, 如 BIL_NO、BAR_CODE</param>
        public static PriratecDataSet GetNoSqlDataSource(string pgm, DataSet commonDataSet, bool isDesign, Dictionary<string, string> parameters)
        {
            // The fixed keys go in first so that caller parameters with the same names, such as
            // PGM, overwrite them through the indexer instead of failing as Add would.
            Dictionary<string, object> dicParas = new Dictionary<string, object>();
            dicParas.Add("GET_PRTDATASET", "T");
            dicParas.Add("PGM", pgm);
            dicParas.Add("SQLSTRING", "");
            dicParas.Add("COMPNO", LoginUserHelper.COMPNO);
            dicParas.Add("USER_NO", LoginUserHelper.USERID);
            dicParas.Add("IS_DESIGN", isDesign ? "T" : "F");
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> item in parameters)
                {
                    dicParas[item.Key] = item.Value;
                }
            }
            // COMMON_DS is set last, so it carries the given data set even if parameters held that
            // key.
            dicParas["COMMON_DS"] = commonDataSet;
            return CDataSetDataManager.GetDataSet("DrpPrt.rem", dicParas);
        }
    }
}
