/*
 * Loads query-window settings from XML files into static, process-wide state. QueryWinHelper is a
 * singleton that holds a table of QueryWinItem objects keyed by ID. LoadXML reads the /QueryWin
 * document, may create a QueryWinProvider from an assembly that sits beside the file, and builds
 * each item by passing each child element to a matching private Load helper. LoadFieldXML and
 * LoadSearchXML each clear and refill one static list. QueryWinProvider is the abstract editing
 * hook that the loaded provider type must derive from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Xml;
using Priratec.Common.CommonVar;

namespace Priratec.Global
{
	/// <summary>
	/// 维护查询窗口的公共操作
	/// </summary>
	public sealed class QueryWinHelper
	{
        /// <summary>
        /// Created when the type initializes. The constructor gives it an empty Hashtable, so the
        /// indexer works before any load. LoadXML never clears the table: an item whose ID is
        /// already present replaces the old entry, and all other entries stay.
        /// </summary>
        private static QueryWinHelper _instance = new QueryWinHelper();
        /// <summary>
        /// Defaults to ten years after the moment the type initialized; callers may overwrite it
        /// through VersionDate.
        /// </summary>
        private static DateTime _versionDate = DateTime.Now.AddYears(10);
        /// <summary>
        /// Stays null until LoadXML manages to create a provider. A later load whose provider fails
        /// keeps the previous instance.
        /// </summary>
        private static QueryWinProvider _provider = null;
        /// <summary>
        /// LoadFieldXML clears and refills this same instance, so a reference obtained through
        /// QueryWinField sees every reload.
        /// </summary>
        private static List<QueryWinField> _queryWinFieldList = new List<QueryWinField>();
        /// <summary>
        /// LoadSearchXML clears and refills this same instance, so callers holding the list see
        /// every reload.
        /// </summary>
        private static List<QueryWinSearch> _queryWinSearchList = new List<QueryWinSearch>();
        private static string _version = null;

		/// <summary>
		/// Maps item ID to QueryWinItem. Reading a key that is not present returns null rather than
		/// throwing, so this[id] is null for an unknown ID.
		/// </summary>
		private Hashtable _SortedList;

		/// <summary>
		/// initialize the only one QueryWinHelper instance
		/// </summary>
		public static QueryWinHelper ItemManager
		{
			get
			{
				return _instance;
			}
		}
        /// <summary>
        /// Null until a QueryWin file with a loadable provider has been read by LoadXML.
        /// </summary>
        public static QueryWinProvider Provider
        {
            get
            {
                return _provider;
            }
        }
        public static DateTime VersionDate
        {
            get
            {
                return _versionDate;
            }
            set
            {
                _versionDate = value;
            }
        }
        public static List<QueryWinField> QueryWinField
        {
            get
            {
                return _queryWinFieldList;
            }
        }
        public static List<QueryWinSearch> QueryWinSearch
        {
            get
            {
                return _queryWinSearchList;
            }
        }
        /// <summary>
        /// 版本号
        /// </summary>
        public static string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }
		/// <summary>
		/// 查询窗口项目的列表
		/// </summary>
		public QueryWinItem this[string index]
		{
			get
			{
				return (QueryWinItem)_SortedList[index];
			}
			set
			{
				_SortedList[index] = value;
			}
		}
		/// <summary>
		/// The Private Constructor
		/// </summary>
		private QueryWinHelper()
		{
			// This runs once, from the static initializer of _instance, so the table always starts
			// empty.
			if (_SortedList == null)
			{
				_SortedList = new Hashtable();
			}
		}
        /// <summary>
		/// 加载QueryWinItem信息的Xml文件
		/// </summary>
		/// <param name="path">Xml文件的路径</param>
        public static void LoadXML(string path)
        {
            // Any failure in this block, including a missing file or a missing required attribute
            // on an item, is wrapped below in an XmlException that names the path. Items stored
            // before the failure remain in the table.
            try
            {
                XmlDocument xml = XmlDocumentHelper.Load(path);

                //整体为一个Provider
                XmlNode providerNode = xml.SelectSingleNode("/QueryWin/QueryWinProvider");
                if (providerNode != null)
                {
                    // Provider loading is best effort. A missing attribute, a missing assembly, or
                    // a type that cannot be found (tp is then null) throws here and is swallowed,
                    // so item loading still goes ahead.
                    try
                    {
                        //加载Provider: the assembly beside the file (Mono opens no "file\..\" path)
                        Assembly asm = Assembly.LoadFrom(path.Substring(0, path.LastIndexOfAny(new char[] { '\\', '/' }) + 1) + providerNode.Attributes["AssemblyName"].Value);
                        Type tp = asm.GetType(providerNode.Attributes["TypeName"].Value);
                        // Only a direct subclass qualifies. A type that derives through an
                        // intermediate class is skipped without error, and _provider is left
                        // unchanged.
                        if (tp.BaseType == typeof(QueryWinProvider))
                        {
                            // Activator needs a public parameterless constructor. Without one, the
                            // exception is swallowed by the catch below.
                            _provider = (QueryWinProvider)Activator.CreateInstance(tp);
                        }
                    }
                    catch
                    {
                    }
                }

                //整体为n个QueryWinItem
                XmlNodeList itemNodeList = xml.SelectNodes("/QueryWin/QueryWinItem");
                // Each QueryWinItem element becomes a fresh item. The switch ignores child names
                // it does not know. A repeated scalar element overwrites the earlier value, while
                // Relations and QuickFilters append to the item's collections.
                foreach (XmlNode itemNode in itemNodeList)
                {
                    QueryWinItem item = new QueryWinItem();

                    //QueryWinItem的属性为ID,DataSource,BilNoField,LocateField,PageFields,HideFields,EditorPGM,Relations,QuickFilters
                    foreach (XmlNode node in itemNode.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "ID":
                                item.ID = node.InnerText;
                                break;
                            case "DataSource":
                                LoadSource(item, node);
                                break;
                            case "BilNoField":
                                item.BilNoField = node.InnerText;
                                break;
                            case "LocateField":
                                LoadLocate(item, node);
                                break;
                            case "PageFields":
                                item.PageFields = node.InnerText;
                                break;
                            case "HideFields":
                                item.HideFields = node.InnerText;
                                break;
                            case "ResourceID":
                                item.ResourceID = node.InnerText;
                                break;
                            case "EditorPGM":
                                item.EditorPGM = node.InnerText;
                                // Only the exact, case-sensitive value "T" sets dialog mode; a
                                // missing IsDialog attribute means false.
                                item.EditorIsDialog = node.Attributes["IsDialog"] != null ? node.Attributes["IsDialog"].Value.Equals("T") : false;
                                break;
                            case "Relations":
                                LoadRelations(item, node);
                                break;
                            case "QuickFilters":
                                LoadQuickFilters(item, node);
                                break;
                            case "TreeInfo":
                                LoadTreeInfo(item, node);
                                break;
                        }
                    }

                    //把QueryWinItem添加到列表中
                    ItemManager[item.ID] = item;
                }
            }
            catch (Exception e)
            {
                throw new XmlException("An error occured in loading Xml File in " + path, e);
            }
        }
        /// <summary>
        /// This method is not wrapped in a try block: a missing required attribute throws
        /// NullReferenceException to the caller and leaves the list partly refilled, because it was
        /// cleared first.
        /// </summary>
        public static void LoadFieldXML(string path)
        {
            _queryWinFieldList.Clear();
            XmlDocument xml = XmlDocumentHelper.Load(path);
            XmlNodeList nodes = xml.SelectNodes("/QueryWinFields/QueryWinField");
            foreach (XmlNode node in nodes)
            {
                QueryWinField field = new QueryWinField();
                // All six attributes are read without null checks, so each one is required on
                // every QueryWinField element.
                field.FieldID = node.Attributes["FieldID"].Value;
                field.LocalDataID = node.Attributes["LocalDataID"].Value;
                field.TableName = node.Attributes["TableName"].Value;
                field.PkFieldName = node.Attributes["PkFieldName"].Value;
                field.UpFieldName = node.Attributes["UpFieldName"].Value;
                field.SqlFuncName = node.Attributes["SqlFuncName"].Value;
                XmlNodeList childNodes = node.SelectNodes("QueryWinIDs/QueryWinID");
                // Each QueryWinID child pairs its BilID with its QueryID through the field's
                // QueryWinID indexer; both attributes are required.
                foreach (XmlNode childNode in childNodes) { field.QueryWinID[childNode.Attributes["BilID"].Value] = childNode.Attributes["QueryID"].Value; }
                _queryWinFieldList.Add(field);
            }
        }
        public static void LoadSearchXML(string path)
        {
            _queryWinSearchList.Clear();
            XmlDocument xml = XmlDocumentHelper.Load(path);
            XmlNodeList nodes = xml.SelectNodes("/QueryWinSearches/QueryWinSearch");
            foreach (XmlNode node in nodes)
            {
                QueryWinSearch search = new QueryWinSearch();
                // The semicolon list becomes one ID per entry: "A;B" gives ["A","B"], and a
                // trailing ";" adds an empty string entry.
                search.QueryWinId = new List<string>(node.Attributes["QueryWinID"].Value.ToString().Split(';'));
                search.TitleCN = node.Attributes["TitleCN"].Value;
                search.TitleTW = node.Attributes["TitleTW"].Value;
                search.TitleEN = node.Attributes["TitleEN"].Value;
                search.LocateFields = new List<LocateField>();
                // Every child node is taken as a locate field. Its text is the field name, and it
                // must carry all three title attributes.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    LocateField locateField = new LocateField();
                    locateField.FieldName = childNode.InnerText;
                    locateField.TitleCN = childNode.Attributes["TitleCN"].Value;
                    locateField.TitleTW = childNode.Attributes["TitleTW"].Value;
                    locateField.TitleEN = childNode.Attributes["TitleEN"].Value;
                    search.LocateFields.Add(locateField);
                }
                _queryWinSearchList.Add(search);
            }
        }
        private static void LoadQuickFilters(QueryWinItem item, XmlNode node)
        {
            // Each child becomes one QuickFilter whose text is the filter condition. Title is
            // required.
            if (node.ChildNodes.Count > 0)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    QuickFilter quickFilter = new QuickFilter();
                    XmlNode childNode = node.ChildNodes[i];
                    quickFilter.Title = childNode.Attributes["Title"].Value;
                    quickFilter.Condition = childNode.InnerText;
                    if (childNode.Attributes["Checked"] != null)
                    {
                        // Checked is set only when the attribute exists, and then only the exact
                        // value "T" makes it true. Otherwise the filter keeps its default.
                        quickFilter.Checked = childNode.Attributes["Checked"].Value.ToString() == "T";
                    }
                    item.QuickFilters.Add(quickFilter);
                }
            }
        }
        /// <summary>
        /// KeyName, TitleName and UpName are all required. A second TreeInfo element replaces the
        /// first.
        /// </summary>
        private static void LoadTreeInfo(QueryWinItem item, XmlNode node)
        {
            TreeInfo treeInfo = new TreeInfo();
            treeInfo.KeyName = node.Attributes["KeyName"].Value;
            treeInfo.TitleName = node.Attributes["TitleName"].Value;
            treeInfo.UpName = node.Attributes["UpName"].Value;
            item.TreeInfo = treeInfo;
        }
        private static void LoadSource(QueryWinItem item, XmlNode node)
        {
            // SourceType is required. A value other than SQL, LOCAL or SQLITE matches no case, so
            // the item's DataSource and SourceType are left as they were.
            switch (node.Attributes["SourceType"].Value)
            {
                case "SQL":
                    SqlDataSource source = new SqlDataSource();
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        switch (childNode.Name)
                        {
                            case "Table":
                                source.Table = childNode.InnerText;
                                break;
                            case "SQLString":
                                source.SQLString = childNode.InnerText;
                                break;
                            case "SQLOrderby":
                                source.SQLOrderby = childNode.InnerText;
                                break;
                        }
                    }
                    // CONNECTION is optional; when it is absent, the source keeps its default
                    // connection value.
                    if (node.Attributes["CONNECTION"] != null) { source.CONNECTION = node.Attributes["CONNECTION"].Value; }
                    item.DataSource = source;
                    item.SourceType = ESourceType.Sql;
                    break;
                case "LOCAL":
                    LocalDataSource localSource = new LocalDataSource();
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        switch (childNode.Name)
                        {
                            case "LocalDataID":
                                localSource.LocalDataID = childNode.InnerText;
                                break;
                            case "RowFilter":
                                localSource.RowFilter = childNode.InnerText;
                                // Only the exact, case-sensitive text "GETDATE()" is replaced,
                                // with today's date as a quoted 'yyyy-MM-dd' literal. The date is
                                // fixed at load time and formatted with the current culture's
                                // calendar, so the filter does not advance until the file is
                                // loaded again.
                                localSource.RowFilter = localSource.RowFilter.Replace("GETDATE()", "'" + DateTime.Now.ToString("yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo) + "'");
                                break;
                        }
                    }
                    item.DataSource = localSource;
                    item.SourceType = ESourceType.Local;
                    break;
                case "SQLITE":
                    // SQLITE reads the same child elements as SQL into a SqlDataSource. Only the
                    // SourceType tag below tells the two apart.
                    SqlDataSource sqliteSource = new SqlDataSource();
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        switch (childNode.Name)
                        {
                            case "Table":
                                sqliteSource.Table = childNode.InnerText;
                                break;
                            case "SQLString":
                                sqliteSource.SQLString = childNode.InnerText;
                                break;
                            case "SQLOrderby":
                                sqliteSource.SQLOrderby = childNode.InnerText;
                                break;
                        }
                    }
                    if (node.Attributes["CONNECTION"] != null) { sqliteSource.CONNECTION = node.Attributes["CONNECTION"].Value; }
                    item.DataSource = sqliteSource;
                    item.SourceType = ESourceType.Sqlite;
                    break;
            }
        }
        private static void LoadLocate(QueryWinItem item, XmlNode node)
        {
            // Empty text leaves LocateField as it was instead of creating one, so an empty element
            // does not clear an earlier setting.
            if (node.InnerText.Length > 0)
            {
                item.LocateField = new LocateField();
                item.LocateField.FieldName = node.InnerText;
                if (node.Attributes["DataType"] != null && node.Attributes["DataType"].Value != null)
                {
                    // Only "String" and "Date" are recognised; any other DataType value leaves the
                    // LocateField's default type.
                    switch (node.Attributes["DataType"].Value)
                    {
                        case "String":
                            item.LocateField.DataType = ELocateFieldType.String;
                            break;
                        case "Date":
                            item.LocateField.DataType = ELocateFieldType.Date;
                            break;
                    }
                }
                // IsLike turns on only for the exact text "True"; "true" or "T" leave it off.
                if (node.Attributes["IsLike"] != null && node.Attributes["IsLike"].Value == "True")
                {
                    item.LocateField.IsLike = true;
                }
                if (node.Attributes["DateRange"] != null)
                {
                    // DateRange is stored as raw text and is not parsed here.
                    item.LocateField.DateRange = node.Attributes["DateRange"].Value;
                }
            }
        }
        private static void LoadRelations(QueryWinItem item, XmlNode node)
        {
            // Each child element becomes one ChildTable, appended to the item's ChildTables.
            // Table, FilterFields and RelationFields are read from its children, and any other
            // names are ignored.
            if (node.ChildNodes.Count > 0)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    ChildTable childTable = new ChildTable();
                    XmlNode childNode = node.ChildNodes[i];
                    foreach (XmlNode childNode2 in childNode.ChildNodes)
                    {
                        switch (childNode2.Name)
                        {
                            case "Table":
                                childTable.Table = childNode2.InnerText;
                                break;
                            case "FilterFields":
                                childTable.FilterFields = childNode2.InnerText;
                                break;
                            case "RelationFields":
                                childTable.RelationFields = childNode2.InnerText;
                                break;
                        }
                    }
                    item.ChildTables.Add(childTable);
                }
            }
        }
	}
    /// <summary>
    /// 查询窗口代理类
    /// </summary>
    public abstract class QueryWinProvider
    {
        /// <summary>
        /// Implemented by the provider type that LoadXML creates. It receives the item being
        /// edited, a DataSet and the sender.
        /// </summary>
        public abstract void OnEditing(QueryWinItem item, DataSet ds, object sender);
    }
}
