/*
 * Wrapper over the ICustomData service contract, marked obsolete. Each method fetches the cached
 * service object through RemotingFactory.GetCustomData and forwards the call with the company key
 * (COMPNO, "/", DEP) and the login id in front of its own arguments. Load, LoadArrayList and
 * LoadString send only a parameter dictionary, while Save and SaveString also send a changed
 * PriratecDataSet. Both the class and the factory method carry ObsoleteAttribute, so every use
 * raises a compiler warning naming the typed interfaces to use instead. No state is held here.
 */
using System;
using System.Collections;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 商业邏輯處理對象遠程創建，處理多个方法的类
    /// </summary>
    [Obsolete("该ICustomData接口已过期，请使用IBooleanData,IIntegerData,IStringData,IDataSetData,IDecimalData,IHashtableData 或 IArrayListData接口或它们对应的方法来代换。")]
    public static class CCustomDataManager
    {
        /// <summary>
        /// Load 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空间名_物件名Server</param>
        /// <param name="ht">参数</param>
        /// <returns>数据集</returns>
        public static PriratecDataSet Load(string objectName, System.Collections.Generic.Dictionary<string, object> ht)
        {
            // One ICustomData object per objectName is cached under "ICustomData_" plus
            // objectName, and all five methods reuse it. When the settings give no ServiceAddress,
            // that cached value is null and the call below throws NullReferenceException.
            ICustomData customData = RemotingFactory.GetCustomData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = customData.Load(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, ht);

            return result;
        }

        /// <summary>
        /// LoadArrayList 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="ht">参数</param>
        /// <returns>ArrayList</returns>
        public static ArrayList LoadArrayList(string objectName, System.Collections.Generic.Dictionary<string, object> ht)
        {
            // This is the same cached instance as in Load; only the shape of the returned value
            // differs.
            ICustomData customData = RemotingFactory.GetCustomData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            ArrayList result = customData.LoadArrayList(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, ht);

            return result;
        }

        /// <summary>
        /// LoadString 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="ht">参数</param>
        /// <returns>LoadString</returns>
        public static string LoadString(string objectName, System.Collections.Generic.Dictionary<string, object> ht)
        {
            // The dictionary is passed through untouched, so the keys it must contain are set by
            // the service.
            ICustomData customData = RemotingFactory.GetCustomData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            string result = customData.LoadString(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, ht);

            return result;
        }

        /// <summary>
        /// Save 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="changeData">变更数据</param>
        /// <param name="ht">参数</param>
        /// <returns>数据集</returns>
        public static PriratecDataSet Save(string objectName, PriratecDataSet changeData, System.Collections.Generic.Dictionary<string, object> ht)
        {
            // The service receives changeData first and the parameter dictionary after it, the
            // same order as this method's signature.
            ICustomData customData = RemotingFactory.GetCustomData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = customData.Save(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, changeData, ht);

            return result;
        }

        /// <summary>
        /// SaveString 相关
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="ht">参数</param>
        /// <param name="changeData">变更数据</param>
        /// <returns>string</returns>
        public static string SaveString(string objectName, PriratecDataSet changeData, System.Collections.Generic.Dictionary<string, object> ht)
        {
            // Arguments reach the service as changeData, then ht, matching the order in which this
            // method declares them.
            ICustomData customData = RemotingFactory.GetCustomData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            string result = customData.SaveString(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, changeData, ht);

            return result;
        }
    }
}
