/*
 * Wraps the two untyped remote calls on a named server object: one reads an object and one sends a
 * value. Both get the object from the factory per call and lead with the company/department string
 * and the login id. Callers must cast the returned object themselves, and exceptions reach them
 * unchanged.
 */
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 商業邏輯處理對象遠程創建，處理类型为object方法的类
    /// </summary>
    public static class CObjectDataManager
    {
        /// <summary>
        /// GetObject 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">参数</param>
        /// <returns>object</returns>
        public static object GetObject(string objectName, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // The factory resolves objectName to the server object that handles untyped reads and
            // updates.
            IObjectData objectData = RemotingFactory.GetObjectData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            object result = objectData.GetObject(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameters);

            // The result is returned without any cast, so the caller must know its type.
            return result;
        }

        /// <summary>
        /// UpdateObject 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="value">值</param>
        /// <param name="parameters">参数</param>
        /// <returns>object</returns>
        public static object UpdateObject(string objectName, object value, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // A new factory request is made per call, as in GetObject.
            IObjectData objectData = RemotingFactory.GetObjectData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            object result = objectData.UpdateObject(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, value, parameters);

            // The server's reply to the update is returned and may differ from the value sent.
            return result;
        }
    }
}
