/*
 * Wrapper for the IDBData service. Load fetches a page of data and Save sends changes back. Both
 * go through the object RemotingFactory caches for objectName, and both put the company key
 * (COMPNO, "/", DEP) and the login id in front of the call. Load passes totalPageCount and
 * totalRowCount by reference, so the values they hold on entry are sent and whatever the service
 * writes into them reaches the caller's variables.
 */
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 資料基本資料批次新增刪除修改遠程創建
    /// </summary>
    public static class CDBDataManager
    {
        /// <summary>
        /// 載入應用程序資料，工程名_命名空間名_物件名Server
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">LinkHashMap 參數: oauth plugin bilType</param>
        /// <param name="currentPage">目前分頁</param>
        /// <param name="rowsPerPage">每一頁筆數</param>
        /// <param name="totalPageCount">總分頁數，為負數表示未啟用分頁</param>
        /// <param name="totalRowCount">總筆數，為負數表示未啟用分頁</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet Load(string objectName, System.Collections.Generic.Dictionary<string, object> parameters, long currentPage, long rowsPerPage, ref int totalPageCount, ref int totalRowCount)
        {
            // Load and Save share one IDBData object per objectName, kept in the factory cache
            // under "IDBData_" plus objectName.
            IDBData dbData = RemotingFactory.GetDBData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = dbData.Load(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameters, currentPage, rowsPerPage, ref totalPageCount, ref totalRowCount);

            return result;
        }

        /// <summary>
        /// 儲存應用程序資料，工程名_命名空間名_物件名Server
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="changeData">變更數據集</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet Save(string objectName, PriratecDataSet changeData)
        {
            // A null from the factory, for example when no ServiceAddress is configured, makes the
            // call below throw NullReferenceException.
            IDBData dbData = RemotingFactory.GetDBData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = dbData.Save(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, changeData);

            return result;
        }
    }
}
