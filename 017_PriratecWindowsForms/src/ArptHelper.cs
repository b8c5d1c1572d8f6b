using System;
using System.Collections.Generic;
using System.Data;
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
            dicParas["COMMON_DS"] = commonDataSet;
            return CDataSetDataManager.GetDataSet("DrpPrt.rem", dicParas);
        }
            /// <summary>单据套版设定: 程式代号对应的单据表、单据别与单号等栏位 (ArptBil.xml 的一列)</summary>
        public class ArptBil
        {
            public string Bil_Table = string.Empty;
            public string Bil_ID_Field = string.Empty;
            public string Bil_ID_Value = string.Empty;
            public string Bil_No_Field = string.Empty;
            public string Bil_DD_Field = string.Empty;
            public string Cus_No_Field = string.Empty;
            public string Dep_Field = string.Empty;
        }

        private static System.Xml.XmlDocument _bilSettings;
        private static DateTime _bilSettingsDate;

        /// <summary>
        /// 程式代号的单据套版设定, 读自 XmlPath 下的 ArptBil.xml
        /// (&lt;ArptBil&gt;&lt;BIL PGM="" BIL_TABLE="" BIL_ID_FIELD="" BIL_ID_VALUE="" BIL_NO_FIELD="" BIL_DD_FIELD="" CUS_NO_FIELD="" DEP_FIELD=""/&gt;...);
        /// 版本日期 BilVerDate 变更后重读。没有设定时各栏位为空字串。
        /// </summary>
        public static ArptBil GetBilSettings(string pgm)
        {
            ArptBil bil = new ArptBil();
            if (_bilSettings == null || _bilSettingsDate != BilVerDate)
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.Load((XmlPath ?? string.Empty) + "ArptBil.xml");
                _bilSettings = doc;
                _bilSettingsDate = BilVerDate;
            }
            foreach (System.Xml.XmlElement node in _bilSettings.GetElementsByTagName("BIL"))
            {
                if (string.Equals(node.GetAttribute("PGM"), pgm, StringComparison.OrdinalIgnoreCase))
                {
                    bil.Bil_Table = node.GetAttribute("BIL_TABLE");
                    bil.Bil_ID_Field = node.GetAttribute("BIL_ID_FIELD");
                    bil.Bil_ID_Value = node.GetAttribute("BIL_ID_VALUE");
                    bil.Bil_No_Field = node.GetAttribute("BIL_NO_FIELD");
                    bil.Bil_DD_Field = node.GetAttribute("BIL_DD_FIELD");
                    bil.Cus_No_Field = node.GetAttribute("CUS_NO_FIELD");
                    bil.Dep_Field = node.GetAttribute("DEP_FIELD");
                    break;
                }
            }
            return bil;
        }
    }
}
