/*
 * Wraps one remote call that returns an ArrayList. The factory supplies an object for the named
 * server, and the call passes the company/department string, the login id and the caller's
 * parameters. Nothing is caught, so failures from the factory or the remote call reach the caller.
 */
using System.Collections;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 商業邏輯處理對象遠程創建，處理类型为ArrayList方法的类
    /// </summary>
    public static class CArrayListDataManager
    {
        /// <summary>
        /// GetArrayList 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">参数</param>
        /// <returns>ArrayList</returns>
        public static ArrayList GetArrayList(string objectName, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // objectName selects which server object the factory resolves.
            IArrayListData arrayListData = RemotingFactory.GetArrayListData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            ArrayList result = arrayListData.GetArrayList(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameters);

            // The server's list is returned as received, with no null check.
            return result;
        }
    }
}
