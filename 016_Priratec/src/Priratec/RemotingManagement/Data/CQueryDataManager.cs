/*
 * Runs SQL queries on a remote query-data object, either in full or one page at a time. Both
 * methods resolve the object by name through the factory. They send the company/department key and
 * the logged-in user ID ahead of the program, table, SQL text and order expression. The paging
 * method also passes the page size and page number, and it receives the total page and row counts
 * back through its ref arguments.
 */
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using RemotingAccess;

namespace Priratec.RemotingManagement.Data
{
    /// <summary>
    /// 查詢數據遠程創建
    /// </summary>
    public static class CQueryDataManager
    {
        /// <summary>
        /// 以SQL語句查詢
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="pgm">程式名</param>
        /// <param name="table">表名</param>
        /// <param name="sqlStr">SQL語句</param>
        /// <param name="sqlOrderby">排序表達示</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet DoSQLString(string objectName, string pgm, string table, string sqlStr, string sqlOrderby)
        {
            // The SQL text and the order expression are forwarded unchanged, and the server
            // decides how to combine them.
            IQueryData queryData = RemotingFactory.GetQueryData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = queryData.DoSQLString(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, pgm, table, sqlStr, sqlOrderby);

            return result;
        }

        /// <summary>
        /// 以SQL語句分頁查詢
        /// </summary>
        /// <param name="objectName">工程名_命名空間名_物件名Server</param>
        /// <param name="pgm">程式名</param>
        /// <param name="table">表名</param>
        /// <param name="sqlStr">SQL語句</param>
        /// <param name="sqlOrderby">排序表達示</param>
        /// <param name="rowsPerPage">每一頁筆數</param>
        /// <param name="currentPage">要顯示第幾頁</param>
        /// <param name="totalPageCount">總分頁數</param>
        /// <param name="totalRowCount">總筆數</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet DoSQLPaging(string objectName, string pgm, string table, string sqlStr, string sqlOrderby, long rowsPerPage, long currentPage, ref int totalPageCount, ref int totalRowCount)
        {
            // totalPageCount and totalRowCount are passed by ref straight through, so the caller
            // sees whatever the server writes to them once the call returns.
            IQueryData queryData = RemotingFactory.GetQueryData(objectName);

            //第一個參數使用CompanyInfo.COMPNO + "/" + CompanyInfo.DEP
            PriratecDataSet result = queryData.DoSQLPaging(CompHelper.Information.CompanyInfo.COMPNO + "/" + CompHelper.Information.CompanyInfo.DEP, LoginUserHelper.LOGINID, pgm, table, sqlStr, sqlOrderby, rowsPerPage, currentPage, ref totalPageCount, ref totalRowCount);

            return result;
        }
    }
}
