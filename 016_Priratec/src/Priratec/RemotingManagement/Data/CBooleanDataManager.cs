/*
 * Wraps two remote boolean calls on a named server object: one reads a flag and one sends a new
 * value. Each method gets its object from the factory and passes the company number and department
 * joined by "/", for example "01/A", followed by the login id. Exceptions are not caught and reach
 * the caller.
 */
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 商業邏輯處理對象遠程創建，處理类型为bool方法的类
    /// </summary>
    public static class CBooleanDataManager
    {
        /// <summary>
        /// GetBoolean 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">参数</param>
        /// <returns>bool</returns>
        public static bool GetBoolean(string objectName, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // The object is requested from the factory again on every call; the methods keep
            // nothing between calls.
            IBooleanData booleanData = RemotingFactory.GetBooleanData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            bool result = booleanData.GetBoolean(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameters);

            return result;
        }

        /// <summary>
        /// UpdateBoolean 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="value">值</param>
        /// <param name="parameters">参数</param>
        /// <returns>bool</returns>
        public static bool UpdateBoolean(string objectName, bool value, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // The value goes after the company string and login id, in front of the caller's
            // parameters.
            IBooleanData booleanData = RemotingFactory.GetBooleanData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            bool result = booleanData.UpdateBoolean(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, value, parameters);

            // The returned boolean comes from the server; its meaning is set by the server object.
            return result;
        }
    }
}
