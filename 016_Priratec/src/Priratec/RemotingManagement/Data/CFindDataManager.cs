using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 查詢模塊數據處理,POS取庫存用到 遠程創建對象
    /// </summary>
    public static class CFindDataManager
    {
        /// <summary>
        /// 以欄位名稱檢索清單, POS取庫存用到
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="pgm">程式名</param>
        /// <param name="Table">名稱清單</param>
        /// <param name="sqlStr">關鍵字, ""表示任何字元</param>
        /// <param name="sqlOrderby">排序表達示</param>
        /// <param name="rowsPerPage">每一頁筆數, null自動查詢</param>
        /// <param name="currentPage">要顯示第幾次</param>
        /// <param name="totalPageCount">總分頁數</param>
        /// <param name="totalRowCount">總筆數</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet DoSQLPaging(string objectName, string pgm, string Table, string sqlStr, string sqlOrderby, long rowsPerPage, long currentPage, ref int totalPageCount, ref int totalRowCount)
        {
            IFindData findData = RemotingFactory.GetFindData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = findData.DoSQLPaging(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, pgm, Table, sqlStr, sqlOrderby, rowsPerPage, currentPage, ref totalPageCount, ref totalRowCount);

            return result;
        }
    }
}
