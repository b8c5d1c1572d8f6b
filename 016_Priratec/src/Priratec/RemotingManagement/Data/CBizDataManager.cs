/*
 * Client-side entry points for business services. Each public method gets a service object for
 * objectName from RemotingFactory.GetBizData and forwards its own arguments to it. In front of
 * those arguments it passes a company key built as COMPNO, "/", DEP, followed by the login id, and
 * it returns the service's answer unchanged. GetNo also passes the user id as its last argument.
 * Nothing is kept here between calls, because caching and the choice between a remote proxy and a
 * local instance happen inside RemotingFactory. If the factory yields null, for example when no
 * ServiceAddress is configured, the forwarded call throws NullReferenceException.
 */
using System;
using System.Collections;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 商业邏輯處理對象遠程創建
    /// </summary>
    public static class CBizDataManager
    {
        /// <summary>
        /// 取得進銷存單號
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="bilNo">單號，空白表示新增時產生單號</param>
        /// <param name="bilDate">日期</param>
        /// <param name="bilType">來源單別</param>
        /// <param name="bilDep">來源廠別[原來是bilDep][暫時使用depNo]</param>
        /// <returns>商業單號</returns>
        public static string GetNo(string objectName, string bilNo, DateTime bilDate, string bilType, string bilDep)
        {
            // The factory caches this object under "IBizData_" plus objectName, so repeated calls
            // with the same name reuse one instance instead of creating a new one each time.
            IBizData bizData = RemotingFactory.GetBizData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            string result = bizData.GetNo(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, bilNo, bilDate, bilType, bilDep, LoginUserHelper.USERID);

            // The number comes straight from the service. For example, with COMPNO "C1" and DEP
            // "D2" the service received "C1/D2" as its company key. This method adds no check of
            // its own, so an empty bilNo is passed on as it is.
            return result;
        }

        /// <summary>
        /// 初始產品正常銷售價
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="prd_no">產品編號</param>
        /// <param name="cus_no">客戶編號</param>
        /// <param name="priceDate">價格日期</param>
        /// <returns>銷售價格</returns>
        public static decimal GetCustPrice(string objectName, string prd_no, string cus_no, DateTime priceDate)
        {
            // This uses the same cached lookup as GetNo, so every GetCustPrice overload and
            // GetPrice share one IBizData object per objectName.
            IBizData bizData = RemotingFactory.GetBizData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            decimal result = bizData.GetCustPrice(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, prd_no, cus_no, priceDate);

            return result;
        }

        /// <summary>
        /// 初始產品正常銷售價
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="prd_no">產品編號</param>
        /// <param name="cus_no">客戶編號</param>
        /// <param name="priceDate">價格日期</param>
        /// <returns>銷售價格列表</returns>
        public static ArrayList GetCustPrice(string objectName, ArrayList prd_no, string cus_no, DateTime priceDate)
        {
            // This overload takes a list of product numbers and returns a list, so several
            // products are priced in one call. The element types of both lists are decided by the
            // service, not here.
            IBizData bizData = RemotingFactory.GetBizData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            ArrayList result = bizData.GetCustPrice(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, prd_no, cus_no, priceDate);

            return result;
        }

        /// <summary>
        /// 初始產品正常銷售價
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="prd_no">產品編號</param>
        /// <param name="pmark">屬性編號</param>
        /// <param name="cus_no">客戶編號</param>
        /// <param name="priceDate">價格日期</param>
        /// <returns>銷售價格列表</returns>
        public static decimal GetCustPrice(string objectName, string prd_no, string pmark, string cus_no, DateTime priceDate)
        {
            // This overload differs from the single-product one only in passing pmark between the
            // product number and the customer number.
            IBizData bizData = RemotingFactory.GetBizData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            decimal result = bizData.GetCustPrice(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, prd_no, pmark, cus_no, priceDate);

            return result;
        }

        /// <summary>
        /// 初始產品正常銷售價 ** 已淘汰
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="prd_no">產品編號ArrayList</param>
        /// <param name="pmark">屬性編號ArrayList</param>
        /// <param name="cus_no">客戶編號</param>
        /// <param name="priceDate">價格日期</param>
        /// <returns>ArrayList</returns>
        public static ArrayList GetCustPrice(string objectName, ArrayList prd_no, ArrayList pmark, string cus_no, DateTime priceDate)
        {
            // Both lists are forwarded unchanged. How prd_no and pmark entries are paired, and
            // what happens when their counts differ, is decided by the service.
            IBizData bizData = RemotingFactory.GetBizData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            ArrayList result = bizData.GetCustPrice(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, prd_no, pmark, cus_no, priceDate);

            return result;
        }

        /// <summary>
        /// 初始產品正常銷售價 ** 新报价服务
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="parameter">参数</param>
        /// <returns>Hashtable[Key_N,item]，Key_N：N为递增序号，返回数据集</returns>
        public static Hashtable GetPrice(string objectName, System.Collections.Generic.Dictionary<string, object> parameter)
        {
            // GetPrice takes a free-form dictionary instead of fixed arguments, so the keys it
            // must contain are defined on the service side.
            IBizData bizData = RemotingFactory.GetBizData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            Hashtable result = bizData.GetPrice(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, parameter);

            return result;
        }
    }
}
