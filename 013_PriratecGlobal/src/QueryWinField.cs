/*
 * Describes how a field links to query windows. It holds IDs, table, key and parent field names,
 * and a SQL function name. It also holds a dictionary of query window IDs, created once per
 * instance.
 */
using System.Collections.Generic;

namespace Priratec.Global
{
    public class QueryWinField
    {
        private string _fieldID;
        private string _localDataID;
        private string _tableName;
        private string _pkFieldName;
        private string _upFieldName;
        private string _sqlfuncname;
        private Dictionary<string, string> _querywinid;

        /// <summary>
        /// All strings start empty rather than null, and the dictionary is created here.
        /// </summary>
        public QueryWinField()
        {
            _fieldID = string.Empty;
            _localDataID = string.Empty;
            _tableName = string.Empty;
            _pkFieldName = string.Empty;
            _upFieldName = string.Empty;
            _sqlfuncname = string.Empty;
            _querywinid = new Dictionary<string, string>();
        }


        public string FieldID
        {
            get { return _fieldID; }
            set { _fieldID = value; }
        }

        public string LocalDataID
        {
            get { return _localDataID; }
            set { _localDataID = value; }
        }

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public string PkFieldName
        {
            get { return _pkFieldName; }
            set { _pkFieldName = value; }
        }

        public string UpFieldName
        {
            get { return _upFieldName; }
            set { _upFieldName = value; }
        }

        public string SqlFuncName
        {
            get { return _sqlfuncname; }
            set { _sqlfuncname = value; }
        }




        /// <summary>
        /// There is no setter, so callers add to or remove from this one dictionary rather than
        /// replacing it.
        /// </summary>
        public Dictionary<string, string> QueryWinID
        {
            get { return _querywinid; }
        }
    }
}
