/*
 * Loads local-data definitions from an XML file into a static dictionary keyed by data set name,
 * and returns entries by name or by query item ID. LoadXML walks each LocalData/LocalDataItem
 * node, builds QueryItem objects with their SqlDataSource, and stores one LocalDataItem for each
 * data set. The SPC_PSWD data set, together with ConnectionHelper.OffLineConnString, sets
 * CheckSpcPswd, which can force later SQLite items to be published. GetItemByID returns a detached
 * copy that holds just the one matching query item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Priratec.Common.CommonVar;
namespace Priratec.Global
{
    public static class LocalDataHelper
    {
        /// <summary>
        /// Shared by LoadXML, GetItem and GetItemByID. LocalDataItems exposes the same instance, so
        /// callers can change it directly.
        /// </summary>
        private static Dictionary<string, LocalDataItem> _localdataitemdict= new Dictionary<string, LocalDataItem>();

        public static Dictionary<string, LocalDataItem> LocalDataItems
        {
            get { return _localdataitemdict; }
        }

        /// <summary>
        /// Set to ten years after the moment the type is first initialized, until a caller assigns
        /// a value.
        /// </summary>
        private static DateTime _versiondate = System.DateTime.Now.AddYears(10);

        public static DateTime VersionDate
        {
            get { return _versiondate; }
            set { _versiondate = value; }
        }

        /// <summary>
        /// LoadXML only ever sets this to true and never clears it. A true value left over from an
        /// earlier load therefore still applies to the next load.
        /// </summary>
        public static bool CheckSpcPswd = false;


        /// <summary>
        /// 读取基础数据列表,如果读取失败,则抛出异常
        /// </summary>
        /// <param name="xmldocPath"></param>
        public static void LoadXML(string xmldocPath)
        {
            // Any exception in the block, including a missing attribute, is wrapped into the
            // XmlException below.
            try
            {
                // Cleared before the file is read. If reading then fails, the entries built before
                // the failure stay in the dictionary.
                _localdataitemdict.Clear();

                XmlDocument xmldoc = XmlDocumentHelper.Load(xmldocPath);

                XmlNodeList nodelist = xmldoc.SelectNodes("/LocalData/LocalDataItem");
                foreach (XmlNode itemnode in nodelist)
                {
                    string dataset = "";
                    ArrayList queryitems = new ArrayList();
                    string ispublish = "";
                    string issqlite = "";

                    foreach (XmlNode mainnode in itemnode.ChildNodes)
                    {
                        switch (mainnode.Name)
                        {
                            case "DataSetName":
                                dataset = mainnode.InnerText;
                                // Only when the offline connection string is null or empty.
                                // ConnectionHelper.OffLineConnString must therefore be set before
                                // LoadXML for this test to take effect.
                                if (dataset == "SPC_PSWD" && string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
                                {
                                    CheckSpcPswd = true;
                                }
                                break;
                            case "QueryItems":
                                foreach (XmlNode subitemnode in mainnode.ChildNodes)
                                {
                                    // LocalDataID and IsSelected are required, because a missing
                                    // one throws when .Value is read. IsSelected is true only for
                                    // the exact text "T", so "t" or "Y" gives false.
                                    QueryItem qitem = new QueryItem(subitemnode.Attributes["LocalDataID"].Value, subitemnode.Attributes["IsSelected"].Value == "T" ? true : false);

                                    if (subitemnode.Attributes["IsRequire"] != null)
                                    {
                                        qitem.IsRequire = subitemnode.Attributes["IsRequire"].Value == "T";
                                    }

                                    if (subitemnode.Attributes["IsOffline"] != null)
                                    {
                                        qitem.IsOffline = subitemnode.Attributes["IsOffline"].Value == "T";
                                    }

                                    if (subitemnode.Attributes["CaseId"] != null)
                                    {
                                        qitem.CaseId = subitemnode.Attributes["CaseId"].Value;
                                    }

                                    #region DataSource
                                    SqlDataSource dataSource = new SqlDataSource();
                                    foreach (XmlNode child in subitemnode.ChildNodes)
                                    {
                                        // Child element names are matched case-insensitively
                                        // through ToLower, unlike the case-sensitive top-level
                                        // names above.
                                        if (child.Name != null)
                                            switch (child.Name.ToLower())
                                            {
                                                case "table":
                                                    dataSource.Table = child.InnerText;
                                                    break;
                                                case "sqlstring":
                                                    dataSource.SQLString = child.InnerText;
                                                    break;
                                                case "sqlorderby":
                                                    dataSource.SQLOrderby = child.InnerText;
                                                    // Adds the keyword when it is missing. For example,
                                                    // "BIL_NO DESC" becomes "order by BIL_NO DESC",
                                                    // while "ORDER BY BIL_NO" matches after ToLower and
                                                    // is kept as it is.
                                                    if (!string.IsNullOrEmpty(dataSource.SQLOrderby) && dataSource.SQLOrderby.ToLower().IndexOf("order by") < 0)
                                                    {
                                                        dataSource.SQLOrderby = string.Format("order by {0}", dataSource.SQLOrderby);
                                                    }
                                                    break;
                                                case "timestamp":
                                                    // Both the Field and Table attributes must be
                                                    // present, because a missing one throws and aborts
                                                    // the whole load.
                                                    qitem.StampField = child.Attributes["Field"].Value.Trim();
                                                    qitem.DeleteTable = child.Attributes["Table"].Value.Trim();
                                                    break;
                                                case "pinyinfields":
                                                    qitem.PinyinFields = child.InnerText;
                                                    break;
                                                case "autocompletefields":
                                                    qitem.AutoCompleteFields = child.InnerText;
                                                    break;
                                                case "seedfindfields":
                                                    qitem.SeedFindFields = child.InnerText;
                                                    break;
                                            }
                                    }
                                    // The CONNECTION attribute is optional; without it the data
                                    // source keeps its empty default.
                                    if (subitemnode.Attributes["CONNECTION"] != null)
                                    {
                                        dataSource.CONNECTION = subitemnode.Attributes["CONNECTION"].Value;
                                    }
                                    #endregion

                                    qitem.DataSource = dataSource;

                                    queryitems.Add(qitem);
                                }
                                break;
                            case "IsPublish":
                                ispublish = mainnode.InnerText;
                                break;
                            case "IsSQLite":
                                issqlite = mainnode.InnerText;
                                break;
                        }
                    }

                    // Items with no DataSetName, or with no query items, are dropped without any
                    // error.
                    if (!string.IsNullOrEmpty(dataset) && queryitems.Count > 0)
                    {
                        // The flag is read after the item's children are parsed. An item whose
                        // DataSetName is SPC_PSWD is therefore already affected, but items read
                        // before it are not, unless the flag was left on from an earlier load.
                        if (CheckSpcPswd && issqlite == "T" && dataset != "ACCN")
                        {
                            ispublish = "T";
                        }
                        LocalDataItem item = new LocalDataItem(dataset, queryitems, ispublish == "T", issqlite == "T");
                        // The indexer overwrites, so a repeated data set name keeps the last
                        // definition in the file.
                        _localdataitemdict[dataset] = item;
                    }
                }
            }
            catch (Exception ex)
            {
                // The path is appended straight after the message text, and the original exception
                // is kept as InnerException.
                throw new System.Xml.XmlException("An error occured in the LoadXML method." + xmldocPath, ex);
            }
        }

        /// <summary>
        /// 按数据集名称得到对数值的数据项集
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns></returns>
        public static LocalDataItem GetItem(string dataset)
        {
            // The 13 characters removed are exactly the length of the prefix. A null dataset
            // throws here.
            if (dataset.StartsWith("__SKIPGROUP__"))
                dataset = dataset.Substring(13);

            // A name that is not found returns null rather than throwing.
            if (_localdataitemdict.ContainsKey(dataset))
                return _localdataitemdict[dataset];
            else
                return null;
        }

        /// <summary>
        /// 按LocalDataID得到对数值的数据项集
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static LocalDataItem GetItemByID(string id)
        {
            LocalDataItem item = null;

            // With an empty dictionary the loops are skipped and null is returned.
            if (_localdataitemdict.Count > 0)
            {

                foreach (KeyValuePair<string, LocalDataItem> pair in LocalDataItems)
                {
                    LocalDataItem g = (LocalDataItem)pair.Value;

                    for (int i = 0; i < g.QueryItems.Count; i++)
                    {

                        // Stripped inside the loop, but after the first pass the prefix is gone,
                        // so later passes leave id unchanged.
                        if (id.StartsWith("__SKIPGROUP__"))
                            id = id.Substring(13);

                        // The first match found while enumerating the dictionary wins, and the
                        // break below stops both loops.
                        if (((QueryItem)g.QueryItems[i]).LocalDataID.Equals(id))
                        {
                            // Fields are copied into new QueryItem and SqlDataSource objects, so
                            // changes to the result do not touch the entry kept in the dictionary.
                            QueryItem newitem = new QueryItem(((QueryItem)g.QueryItems[i]).LocalDataID, ((QueryItem)g.QueryItems[i]).IsSelected);
                            newitem.IsRequire = ((QueryItem)g.QueryItems[i]).IsRequire;
                            newitem.IsOffline = ((QueryItem)g.QueryItems[i]).IsOffline;

                            SqlDataSource dataSource = new SqlDataSource();
                            dataSource.Table = ((QueryItem)g.QueryItems[i]).DataSource.Table;
                            dataSource.SQLString = ((QueryItem)g.QueryItems[i]).DataSource.SQLString;
                            dataSource.SQLOrderby = ((QueryItem)g.QueryItems[i]).DataSource.SQLOrderby;
                            dataSource.CONNECTION = ((QueryItem)g.QueryItems[i]).DataSource.CONNECTION;

                            newitem.Condition = ((QueryItem)g.QueryItems[i]).Condition;
                            newitem.DeleteTable = ((QueryItem)g.QueryItems[i]).DeleteTable;
                            newitem.StampField = ((QueryItem)g.QueryItems[i]).StampField;

                            newitem.PinyinFields = ((QueryItem)g.QueryItems[i]).PinyinFields;
                            newitem.AutoCompleteFields = ((QueryItem)g.QueryItems[i]).AutoCompleteFields;
                            newitem.SeedFindFields = ((QueryItem)g.QueryItems[i]).SeedFindFields;
                            newitem.CaseId = ((QueryItem)g.QueryItems[i]).CaseId;

                            newitem.DataSource = dataSource;

                            ArrayList qitemList = new ArrayList();

                            qitemList.Add(newitem);

                            // The copy keeps the group's name and flags but holds only the matched
                            // query item.
                            item = new LocalDataItem(g.DataSetName, qitemList, g.IsPublish, g.IsSQLite);

                            break;
                        }
                    }

                    // Stops the outer loop once the inner loop has found a match.
                    if (item != null)
                    {
                        break;
                    }
                }
            }

            return item;
        }
    }
}
