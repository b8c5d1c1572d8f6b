/*
 * Loads and saves data sets on a remote data object named by the caller, and the request is
 * further described by a free-form parameter dictionary. Each call asks the factory for the
 * object, then sends the company/department key and the logged-in user ID before the caller's
 * data. Callers mark a request with keys in the dictionary, as CMINVNoChkCode does with
 * GET_CHECK_CODE for both load and save.
 */
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 遠程數據對象遠程創建
    /// </summary>
    public static class CRemotingDataManager
    {
        /// <summary>
        /// Load 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">参数</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet Load(string objectName, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            IRemotingData remotingData = RemotingFactory.GetRemotingData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = remotingData.Load(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameters);

            return result;
        }

        /// <summary>
        /// Save 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="changeData">变更数据</param>
        /// <param name="parameters">参数</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet Save(string objectName, PriratecDataSet changeData, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // Save forwards the change set and the parameters together and returns the data set
            // the server produces.
            IRemotingData remotingData = RemotingFactory.GetRemotingData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = remotingData.Save(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, changeData, parameters);

            return result;
        }
    }
}
