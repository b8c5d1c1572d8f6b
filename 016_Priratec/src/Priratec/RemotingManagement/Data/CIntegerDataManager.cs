/*
 * GetInteger and UpdateInteger forward to the methods of the same name on the IIntegerData object
 * cached for objectName. Each puts the company key (COMPNO, "/", DEP) and the login id before its
 * own arguments.
 */
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 商業邏輯處理對象遠程創建，處理类型为int方法的类
    /// </summary>
    public static class CIntegerDataManager
    {
        /// <summary>
        /// GetInteger 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">参数</param>
        /// <returns>int</returns>
        public static int GetInteger(string objectName, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // There is one IIntegerData per objectName, kept under "IIntegerData_" plus
            // objectName. If that entry is null, the next line throws NullReferenceException.
            IIntegerData integerData = RemotingFactory.GetIntegerData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            int result = integerData.GetInteger(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameters);

            return result;
        }

        /// <summary>
        /// UpdateInteger 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameters">参数</param>
        /// <param name="value">值</param>
        /// <returns>int</returns>
        public static int UpdateInteger(string objectName, int value, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            // UpdateInteger sends value before the parameter dictionary, in that order, and
            // returns whatever integer the service returns.
            IIntegerData integerData = RemotingFactory.GetIntegerData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            int result = integerData.UpdateInteger(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, value, parameters);

            return result;
        }
    }
}
