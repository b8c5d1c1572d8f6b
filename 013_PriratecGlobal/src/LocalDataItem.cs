/*
 * Holds the data types built by LocalDataHelper.LoadXML. A LocalDataItem names a data set, holds
 * its list of QueryItem objects and carries publish and SQLite flags. Each QueryItem holds a local
 * data ID, selection and requirement flags, field lists and the SqlDataSource its data comes from.
 * Both are serializable, and several QueryItem flags are marked Bindable for data binding.
 */
using System.Collections;
using System.ComponentModel;
namespace Priratec.Global
{
    using System;

    [Serializable]
    public class LocalDataItem
    {
        private string _dataset = string.Empty;
        /// <summary>
        /// An untyped ArrayList whose elements LocalDataHelper casts to QueryItem. The list passed
        /// in is stored as it is, without copying.
        /// </summary>
        private ArrayList _items;
        private bool _ispublish;
        private bool _issqlite;

        /// <summary>
        /// issqlite defaults to false when the argument is omitted.
        /// </summary>
        public LocalDataItem(string dataset, ArrayList items, bool ispublish, bool issqlite= false)
        {
            this._dataset = dataset;
            _items = items;
            this._ispublish = ispublish;
            _issqlite = issqlite;
        }

        public string DataSetName
        {
            get { return _dataset; }
        }

        public ArrayList QueryItems
        {
            get { return _items; }
        }
        public bool IsPublish
        {
            get { return _ispublish; }
        }

        /// <summary>
        /// Unlike the other properties, this flag can be changed after construction.
        /// </summary>
        public bool IsSQLite
        {
            get { return _issqlite; }
            set { _issqlite = value; }
        }




    }

    [Serializable]
    public class QueryItem
    {
        private string _localdataid;
        private bool _isselected;
        private bool _isrequire;
        private bool _isoffline;
        private string _cond;
        private string _stampfield;
        private string _deletetable;
        private string _pinyinfields;
        private string _autocompletefields;
        private string _seedfindfields;

        /// <summary>
        /// Stays null until it is assigned; LoadXML and GetItemByID always assign it.
        /// </summary>
        private SqlDataSource _dataSource;

        private string _caseid;

        /// <summary>
        /// Every string field except CaseId starts empty. CaseId and DataSource stay null until
        /// they are set.
        /// </summary>
        public QueryItem(string localdataid, bool isselected)
        {
            _localdataid = localdataid;
            _isselected = isselected;
            _cond = string.Empty;
            _stampfield = string.Empty;
            _deletetable = string.Empty;
            _pinyinfields = string.Empty;
            _autocompletefields = string.Empty;
            _seedfindfields = string.Empty;
        }

        public string LocalDataID
        {
            get { return _localdataid; }
        }

        public SqlDataSource DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }


        public string StampField
        {
            get { return _stampfield; }
            set { _stampfield = value; }
        }

        public string DeleteTable
        {
            get { return _deletetable; }
            set { _deletetable = value; }
        }
        /// <summary>
        /// Bindable(true) marks these properties for data binding in designers.
        /// </summary>
        [Bindable(true)]
        public bool IsSelected
        {
            get { return _isselected; }
            set { _isselected = value; }
        }
        [Bindable(true)]
        public bool IsRequire
        {
            get { return _isrequire; }
            set { _isrequire = value; }
        }
        [Bindable(true)]
        public bool IsOffline
        {
            get { return _isoffline; }
            set { _isoffline = value; }
        }
         
        [Bindable(true)]
        public string Condition
        {
            get { return _cond; }
            set { _cond = value; }
        }

        public string PinyinFields
        {
            get { return _pinyinfields; }
            set { _pinyinfields = value; }
        }

        public string AutoCompleteFields
        {
            get { return _autocompletefields; }
            set { _autocompletefields = value; }
        }

        public string SeedFindFields
        {
            get { return _seedfindfields; }
            set { _seedfindfields = value; }
        }

        public string CaseId
        {
            get { return _caseid; }
            set { _caseid = value; }
        }
    }
}
