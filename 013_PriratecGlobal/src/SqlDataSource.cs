/*
 * A serializable IDataSource that holds a table name, a connection, a SQL string and an ORDER BY
 * clause. LoadXML fills these, and GetItemByID copies all four.
 */
namespace Priratec.Global
{
    using System;

    [Serializable]
    public class SqlDataSource : IDataSource
    {
        /// <summary>
        /// Every field starts empty, so unset values read as empty strings rather than null.
        /// </summary>
        private string _tablename = string.Empty;
        private string _con = string.Empty;
        private string _sqlString = string.Empty;
        private string _sql_orderby = string.Empty;
 
        public SqlDataSource()
        {
        }


        public string Table
        {
            get { return _tablename; }
            set { _tablename = value; }
        }
 
        public string CONNECTION
        {
            get { return _con; }
            set { _con = value; }
        }

        public string SQLString
        {
            get { return _sqlString; }
            set { _sqlString = value; }
        }


        /// <summary>
        /// After LoadXML, a non-empty value always contains "order by", because the keyword is
        /// added when the file text lacks it.
        /// </summary>
        public string SQLOrderby
        {
            get { return _sql_orderby; }
            set { _sql_orderby = value; }
        }


    }
}
