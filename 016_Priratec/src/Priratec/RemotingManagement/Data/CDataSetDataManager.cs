/*
 * Wraps the two remote dataset calls on a named server object: one fetches a dataset and one sends
 * changed rows. Both ask the factory for the object on each call and prefix the company/department
 * string and login id before the caller's arguments. The update returns whatever dataset the
 * server gives back, and exceptions propagate unchanged.
 */
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 商業邏輯處理對象遠程創建，處理类型为PriratecDataSet方法的类
    /// </summary>
    public static class CDataSetDataManager
    {
        /// <summary>
        /// GetDataSet 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">参数</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet GetDataSet(string objectName, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // A new factory request is made per call, so nothing is reused between GetDataSet and
            // UpdateDataSet.
            IDataSetData dataSetData = RemotingFactory.GetDataSetData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = dataSetData.GetDataSet(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameters);

            return result;
        }

        /// <summary>
        /// UpdateDataSet 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="changeData">变更数据</param>
        /// <param name="parameters">参数</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet UpdateDataSet(string objectName, PriratecDataSet changeData, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // changeData is passed to the server as given, between the login id and the
            // parameters.
            IDataSetData dataSetData = RemotingFactory.GetDataSetData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = dataSetData.UpdateDataSet(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, changeData, parameters);

            // The caller receives the server's dataset, not the changeData it passed in.
            return result;
        }
    }
}
