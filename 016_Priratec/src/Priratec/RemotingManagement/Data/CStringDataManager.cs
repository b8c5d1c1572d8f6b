/*
 * Calls string-returning operations on a remote object resolved by name. GetString sends a
 * parameter dictionary, and UpdateString sends a value plus the dictionary. Both lead with the
 * company number and department joined by a slash and the logged-in user ID, and both return the
 * server's string unchanged.
 */
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 商業邏輯處理對象遠程創建，處理类型为string方法的类
    /// </summary>
    public static class CStringDataManager
    {
        /// <summary>
        /// GetString 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">参数</param>
        /// <returns>string</returns>
        public static string GetString(string objectName, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            IStringData stringData = RemotingFactory.GetStringData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            string result = stringData.GetString(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameters);

            // The returned string goes back to the caller without any checking.
            return result;
        }

        /// <summary>
        /// UpdateString 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="value">值</param>
        /// <param name="parameters">参数</param>
        /// <returns>string</returns>
        public static string UpdateString(string objectName, string value, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // UpdateString passes value as its own argument even when the same value is also in
            // the dictionary, as CMAuditingMob does with MOB_ID.
            IStringData stringData = RemotingFactory.GetStringData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            string result = stringData.UpdateString(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, value, parameters);

            return result;
        }
    }
}
