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
    }
}
