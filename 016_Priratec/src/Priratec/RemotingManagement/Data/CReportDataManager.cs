/*
 * Loads report data from a remote report-data object resolved by name. It sends the
 * company/department key and the logged-in user ID ahead of the SQL string and the parameter
 * dictionary.
 */
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 報表數據遠程創建（設有ReportAddress時連到報表服務器）
    /// </summary>
    public static class CReportDataManager
    {
        /// <summary>
        /// 載入報表數據
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="sqlString">查詢語句</param>
        /// <param name="parameters">参数</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet Load(string objectName, string sqlString, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // The factory decides which server the report object lives on, and this method only
            // forwards the call to it.
            IReportData reportData = RemotingFactory.GetReportData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = reportData.Load(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, sqlString, parameters);

            return result;
        }
    }
}
