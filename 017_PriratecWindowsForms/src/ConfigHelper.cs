/*
 * Keeps application settings as key/value pairs in a Config.xml file beside the executing
 * assembly. The static constructor creates the file with an empty appSettings section if it is
 * absent, then loads it. LoadSettings reads every add element into a shared NameValueCollection
 * exposed by AppSettings, and SaveSettings merges that collection back into the file. Callers
 * change the collection through AppSettings and then call SaveSettings; calling LoadSettings in
 * between replaces the collection and drops unsaved changes.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.IO;
using System.Reflection;

namespace Priratec.Windows.Forms
{
    public static class ConfigHelper
    {
        static string _appFile;
        static NameValueCollection _appSettingsCol;

        static ConfigHelper()
        {
            string tmpPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _appFile = tmpPath + @"\Config.xml";
            if (!File.Exists(_appFile))
            {
                XmlDocument _xdoc = new XmlDocument();
                _xdoc.LoadXml("<configuration><appSettings></appSettings></configuration>");
                _xdoc.Save(_appFile);
            }
            LoadSettings();
        }
        /// <summary>
        /// 集合属性
        /// </summary>
        public static NameValueCollection AppSettings
        {
            get
            {
                if (_appSettingsCol == null)
                {
                    LoadSettings();
                }
                return _appSettingsCol;
            }
        }
        public static void LoadSettings()
        {
            _appSettingsCol = new NameValueCollection();
            XmlDocument xDoc = new XmlDocument();
            try
            {
                xDoc.Load(_appFile);
            }
            catch
            {
                // A file that cannot be loaded is treated as empty. It is written out only when
                // missing, so an existing unreadable file is left on disk as it is.
                xDoc.LoadXml("<configuration><appSettings></appSettings></configuration>");
                if (!File.Exists(_appFile))
                    xDoc.Save(_appFile);
            }
            XmlNodeList xNodeList = xDoc.SelectNodes("/configuration/appSettings/add");
            foreach (XmlNode xNode in xNodeList)
            {
                // SystemAddress values get a trailing slash when they are non-empty and lack one,
                // so abc becomes abc/. Repeated keys are joined by NameValueCollection.Add into
                // one comma-separated value.
                if (xNode.Attributes["key"].Value == "SystemAddress" && xNode.Attributes["value"].Value != "" && !xNode.Attributes["value"].Value.EndsWith("/"))
                {
                    _appSettingsCol.Add(xNode.Attributes["key"].Value, xNode.Attributes["value"].Value + "/");        
                }
                else
                {
                    _appSettingsCol.Add(xNode.Attributes["key"].Value, xNode.Attributes["value"].Value);
                }
            }
        }
        /// <summary>
        /// 保存节点内容。
        /// </summary>
        public static void SaveSettings()
        {
            // Without a loaded collection nothing is written.
            if (_appSettingsCol != null)
            {

                XmlDocument xDoc = new XmlDocument();
                try
                {
                    if (!string.IsNullOrEmpty(_appFile))
                    {
                        System.Security.Permissions.FileIOPermission fiop = new System.Security.Permissions.FileIOPermission(System.Security.Permissions.FileIOPermissionAccess.AllAccess, _appFile);

                        fiop.Assert();
                        // The file is re-read from disk, so parts of it outside the appSettings
                        // entries, and non-element children such as comments, survive the rewrite.
                        xDoc.Load(_appFile);
                        XmlNode xNode = xDoc.DocumentElement.SelectSingleNode("appSettings");
                        XmlElement xElem1;
                        if (xNode == null)
                        {
                            xElem1 = xDoc.CreateElement("appSettings");
                            xDoc.DocumentElement.AppendChild(xElem1);
                            // LastChild is the appSettings element just appended.
                            xNode = xDoc.DocumentElement.LastChild;
                        }
                        // Get xNode node's all children nodes
                        XmlNodeList xNodeList = xNode.ChildNodes;
                        //Remove nodes that not defined in collections
                        for (int i = 0; i <= xNodeList.Count - 1; )
                        {
                            // ChildNodes is live, so removing a node shifts the next one into
                            // index i. The index therefore only advances past nodes that are kept
                            // or are not elements.
                            XmlNode __node = xNodeList.Item(i);
                            if (__node.NodeType != XmlNodeType.Element)
                            {
                                i++;
                                continue;
                            }
                            string tmpKey = __node.Attributes["key"].Value;
                            // Entries whose key is missing from the collection, or whose value
                            // there is null, are removed from the file.
                            if (_appSettingsCol[tmpKey] == null)
                            {
                                xNode.RemoveChild(__node);
                            }
                            else
                            {
                                i++;
                            }
                        }

                        //Replace or add nodes
                        bool _isFind;
                        foreach (string key in _appSettingsCol.AllKeys)
                        {
                            _isFind = false;
                            // A matching key gets its value overwritten in place, which also ends
                            // the inner search.
                            foreach (XmlNode __node in xNodeList)
                            {
                                if (__node.NodeType != XmlNodeType.Element)
                                {
                                    continue;
                                }
                                string tmpKey = __node.Attributes["key"].Value;
                                if (key == tmpKey)
                                {
                                    //Replace 
                                    __node.Attributes["value"].Value = _appSettingsCol[key].ToString();
                                    _isFind = true;
                                    break;
                                }
                            }

                            if (!_isFind)
                            {
                                // Keys present in the collection with a null value are neither
                                // added nor kept.
                                if (_appSettingsCol[key] != null)
                                {
                                    //Add
                                    XmlElement _xElem1 = xDoc.CreateElement("add");
                                    _xElem1.SetAttribute("key", key);
                                    _xElem1.SetAttribute("value", _appSettingsCol[key].ToString());
                                    xNode.AppendChild(_xElem1);
                                }
                            }
                        }

                        xDoc.Save(_appFile);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while loading, merging or saving is rethrown as an
                    // ApplicationException carrying the path, with the original as its inner
                    // exception.
                    throw new ApplicationException("File do not exist.(" + _appFile + ")", ex);
                }

            }
        }
    }
}
