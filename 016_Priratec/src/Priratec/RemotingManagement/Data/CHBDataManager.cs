/*
 * Wrapper for the IHBData service, shaped like the IDBData one but without paging. Load forwards
 * the parameter dictionary and the OnlyFillSchema flag, and Save forwards a changed data set. Both
 * use the IHBData object cached for objectName and put the company key (COMPNO, "/", DEP) and the
 * login id in front.
 */
using System.Collections.Generic;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 工單基本資料批次新增刪除修改遠程創建
    /// </summary>
    public static class CHBDataManager
    {
        /// <summary>
        /// 載入應用程序資料，工程名_命名空間名_物件名Server
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">LinkHashMap 參數: oauth plugin bilType</param>
        /// <param name="OnlyFillSchema">是否只擷取Schema</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet Load(string objectName, Dictionary<string, object> parameters, bool OnlyFillSchema)
        {
            // The object is cached under "IHBData_" plus objectName, so Load and Save with the
            // same name reach the same object.
            IHBData hbData = RemotingFactory.GetHBData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = hbData.Load(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameters, OnlyFillSchema);

            return result;
        }

        /// <summary>
        /// 儲存應用程序資料，工程名_命名空間名_物件名Server
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="changeData">變更資料集</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet Save(string objectName, PriratecDataSet changeData)
        {
            IHBData hbData = RemotingFactory.GetHBData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = hbData.Save(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, changeData);

            return result;
        }
    }
}
