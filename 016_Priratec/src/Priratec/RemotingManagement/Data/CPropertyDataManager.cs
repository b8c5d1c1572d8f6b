/*
 * Loads and saves per-user property data for a program through a remote property-data object
 * resolved by name. Both methods lead the call with two values from shared global state. The first
 * is the company number and department joined by a slash, so company "01" and department "A" give
 * "01/A". The second is the logged-in user's ID.
 */
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 用戶屬性遠程創建
    /// </summary>
    public static class CPropertyDataManager
    {
        /// <summary>
        /// 載入用戶屬性
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="pgm">程式名稱</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet Load(string objectName, string pgm)
        {
            // Load passes only the program name after the company key and user ID.
            IPropertyData propertyData = RemotingFactory.GetPropertyData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = propertyData.Load(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, pgm);

            return result;
        }

        /// <summary>
        /// 儲存用戶屬性
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="changeData">變更資料集</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet Save(string objectName, PriratecDataSet changeData)
        {
            // Save sends the caller's change set as it is and hands back whatever data set the
            // server returns.
            IPropertyData propertyData = RemotingFactory.GetPropertyData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = propertyData.Save(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, changeData);

            return result;
        }
    }
}
