/*
 * Forwards a report-template request to a remote print-data object, which the factory resolves by
 * name. The call sends a company/department key built from the current company info and the
 * logged-in user's ID, followed by the caller's arguments. The server's Hashtable is returned
 * unchanged.
 */
using System.Collections;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 套版打印遠程創建
    /// </summary>
    public static class CPrintDataManager
    {
        /// <summary>
        /// 取得套版
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="pgm">程式名稱</param>
        /// <param name="langId">語系</param>
        /// <param name="modId">套版代號</param>
        /// <param name="args">参数</param>
        /// <returns>Hashtable</returns>
        public static Hashtable GetAcReport(string objectName, string pgm, string langId, string modId, System.Collections.Generic.Dictionary<string, object> args)
        {
            // This class keeps no proxy between calls, so each call asks the factory again.
            IPrintData printData = RemotingFactory.GetPrintData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            Hashtable result = printData.GetAcReport(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, pgm, langId, modId, args);

            return result;
        }
    }
}
