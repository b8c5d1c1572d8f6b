/*
 * Event data passed between a query window and its handler for paged loading. It carries the
 * paging counters, the DataSet that receives the rows, and the table name, SQL text and sort order
 * used for the query. Each member is a plain read-write property over its own field, so the class
 * computes nothing. In particular, TotalPages is not derived from TotalRows and RowsPerPage and
 * must be set by whoever fills in the results.
 */
using System;
using System.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CustomQueryWinDataEventHandler 委派事件
    /// </summary>
    public class CustomQueryWinDataEventArgs:EventArgs
    {
        /// <summary>
        /// Until someone sets them, the counters start at zero and the DataSet and strings start as
        /// null.
        /// </summary>
        private int pintRowsPerPage;
        private int pintCurrentPage;
        private int pintTotalPages;
        private int pintTotalRows;
        private DataSet pds;

        /// <summary>
        /// 每页笔数
        /// </summary>
        public int RowsPerPage
        {
            set { this.pintRowsPerPage = value; }
            get { return this.pintRowsPerPage; }
        }

        /// <summary>
        /// 当前页
        /// </summary>
        public int CurrentPage
        {
            set { this.pintCurrentPage = value; }
            get { return this.pintCurrentPage; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPages
        {
            set { this.pintTotalPages = value; }
            get { return this.pintTotalPages; }
        }

        /// <summary>
        /// 总笔数
        /// </summary>
        public int TotalRows
        {
            set { this.pintTotalRows = value; }
            get { return this.pintTotalRows; }
        }

        /// <summary>
        /// DataSource
        /// </summary>
        public DataSet DataSource
        {
            set { this.pds = value; }
            get { return this.pds; }
        }

        private string mstrTableName;
        /// <summary>
        /// 资料表名称
        /// </summary>
        public string TableName
        {
            get { return mstrTableName; }
            set { mstrTableName = value; }
        }

        private string mstrSqlString;
        /// <summary>
        /// Sql String
        /// </summary>
        public string SqlString
        {
            get { return mstrSqlString; }
            set { mstrSqlString = value; }
        }

        private string mstrOrderby;
        /// <summary>
        /// 排序
        /// </summary>
        public string Orderby
        {
            get { return mstrOrderby; }
            set { mstrOrderby = value; }
        }

        /// <summary>
        /// Defaults to false until set. Nothing in this class reads it, so its effect depends
        /// entirely on the code that raises and handles the event.
        /// </summary>
        private bool mblnIsHandle;
        /// <summary>
        /// 本次事件是否由本windows固定函式(例如: firstpage,prepage,nextpage, lastpage...)处理
        /// </summary>
        public bool IsHandle
        {
            set { mblnIsHandle = value; }
            get { return mblnIsHandle; }
        }
    }
}
