/*
 * Fetches startup data for a program. It obtains the cached IInitData for objectName and forwards
 * the program name and licence module, together with the company key (COMPNO, "/", DEP), the login
 * id and the user id.
 */
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 初始模塊遠程對象處理
    /// </summary>
    public static class CInitDataManager
    {
        /// <summary>
        /// 初始化遠程
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="pgm">&nbsp;程式名稱</param>
        /// <param name="licModule">&nbsp;授權模塊</param>
        /// <returns>&nbsp;PriratecDataSet</returns>
        public static PriratecDataSet GetData(string objectName, string pgm, int licModule)
        {
            // Later calls reuse the factory's "IInitData_" plus objectName entry instead of
            // creating a new object.
            IInitData initData = RemotingFactory.GetInitData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = initData.GetData(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, LoginUserHelper.USERID, pgm, licModule);

            return result;
        }
    }
}
