/*
 * Wraps the two remote dictionary calls on a named server object: one reads a dictionary and one
 * sends a dictionary value. Each method asks the factory for the object, then calls it with the
 * company number and department joined by "/", the login id and the caller's arguments. Results
 * are returned as the server gives them, and exceptions are not caught.
 */
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 商業邏輯處理對象遠程創建，處理类型为Dictionary方法的类
    /// </summary>
    public static class CDictionaryDataManager
    {
        /// <summary>
        /// GetDictionary 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">参数</param>
        /// <returns>Dictionary</returns>
        public static System.Collections.Generic.Dictionary<string, object> GetDictionary(string objectName, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // The object is requested anew for every call; the class holds no state.
            IDictionaryData dictionaryData = RemotingFactory.GetDictionaryData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            System.Collections.Generic.Dictionary<string, object> result = dictionaryData.GetDictionary(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameters);

            // A null or empty result from the server passes straight through to the caller.
            return result;
        }

        /// <summary>
        /// UpdateDictionary 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="value">值</param>
        /// <param name="parameters">参数</param>
        /// <returns>Dictionary</returns>
        public static System.Collections.Generic.Dictionary<string, object> UpdateDictionary(string objectName, System.Collections.Generic.Dictionary<string, object> value, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // The same factory call as GetDictionary; only the remote method differs.
            IDictionaryData dictionaryData = RemotingFactory.GetDictionaryData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            System.Collections.Generic.Dictionary<string, object> result = dictionaryData.UpdateDictionary(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, value, parameters);

            // The returned dictionary is whatever the server's update returns; it is not the value
            // passed in.
            return result;
        }
    }
}
