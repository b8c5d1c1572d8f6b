/*
 * Keeps application settings as key/value pairs in a Config.xml file beside the executing
 * assembly, using the appSettings/add layout of a .NET config file. The static constructor creates
 * an empty file if none exists and then loads it, so the path is set and a collection exists
 * before any member runs. Callers read and edit the live collection that AppSettings returns.
 * SaveSettings merges that collection back into the file by dropping, updating and appending add
 * elements, while LoadSettings replaces the collection with the file's current contents.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Specialized;
using System.Xml;
using System.Security.Permissions;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 儲存系統的設定，同時藉由此類別提供統一的存取設定途徑。
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// Full path of the settings file, set once in the static constructor and used by both
        /// loading and saving.
        /// </summary>
        private static string _appFile = null;
        /// <summary>
        /// Settings shared by every caller; LoadSettings replaces it with a new instance and
        /// SaveSettings writes it back to the file.
        /// </summary>
        private static NameValueCollection _appSettingsCol = null;

        static ConfigHelper()
        {
            string dirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The path is joined with a literal backslash, so the file sits in the assembly's own
            // folder.
            _appFile = dirPath + @"\Config.xml";

            // Writing an empty configuration/appSettings skeleton first lets the load below
            // succeed on a first run.
            if (!File.Exists(_appFile))
            {
                XmlDocument xDocument = new XmlDocument();
                xDocument.LoadXml(@"<configuration><appSettings></appSettings></configuration>");
                xDocument.Save(_appFile);
            }

            LoadSettings();
        }

        /// <summary>
        /// 取得應用程式組態檔中的自訂設定
        /// </summary>
        public static NameValueCollection AppSettings
        {
            // Returns the shared instance itself, so calling Add, Set or Remove on it changes what
            // the next SaveSettings writes.
            get
            {
                if (_appSettingsCol == null)
                {
                    LoadSettings();
                }

                return _appSettingsCol;
            }
        }

        /// <summary>
        /// 從指定的檔案中取出系統環境的設定，不過 Config.xml 的格式僅限於如 AppConfig 的設定。
        /// </summary>
        public static void LoadSettings()
        {
            // A new collection on each call discards any edits that were not yet saved.
            _appSettingsCol = new NameValueCollection();

            XmlDocument xDocument = new XmlDocument();
            // With no resolver, loading fetches no external DTDs or entities.
            xDocument.XmlResolver = null;
            xDocument.Load(_appFile);

            XmlNodeList cateNodeList = xDocument.SelectNodes("/configuration/appSettings/add");

            foreach (XmlNode thisNode in cateNodeList)
            {
                if (thisNode.Attributes["key"].Value == "SystemAddress" && !thisNode.Attributes["value"].Value.EndsWith("/"))
                {
                    _appSettingsCol.Add(thisNode.Attributes["key"].Value, thisNode.Attributes["value"].Value + "/");
                }
                else
                {
                    _appSettingsCol.Add(thisNode.Attributes["key"].Value, thisNode.Attributes["value"].Value);
                }
            }//foreach
        }//end of LoadSettings

        /// <summary>
        /// 儲存設定檔
        /// </summary>
        public static void SaveSettings()
        {
            // Does nothing when no settings are held.
            if (_appSettingsCol != null)
            {
                XmlDocument xDocument = new XmlDocument();
                xDocument.XmlResolver = null;

                try
                {
                    if (!String.IsNullOrEmpty(_appFile))
                    {
                        // Asserts full file access for this path before the file is read or
                        // written.
                        FileIOPermission writePerm = new FileIOPermission(FileIOPermissionAccess.AllAccess, _appFile);
                        writePerm.Assert();
                        xDocument.Load(_appFile);

                        // If the root has no appSettings element, one is appended, and LastChild
                        // is then that new element.
                        XmlNode appSettingsNode = xDocument.DocumentElement.SelectSingleNode("appSettings");
                        if (appSettingsNode == null) {
                            XmlElement childNode = xDocument.CreateElement("appSettings");
                            xDocument.DocumentElement.AppendChild(childNode);
                            appSettingsNode = xDocument.DocumentElement.LastChild;
                        }
                        XmlNodeList appSettingsNodeList = appSettingsNode.ChildNodes;
                        // The first pass removes add elements whose key has no value in the
                        // collection. ChildNodes is live, so a removal shifts later nodes down,
                        // and i only advances past a kept node or a non-element node. With A, B, C
                        // and B removed, C moves to index 1 and is checked next.
                        for (int i = 0; i <= appSettingsNodeList.Count - 1; )
                        {
                            XmlNode thatNode = appSettingsNodeList.Item(i);

                            if (thatNode.NodeType != XmlNodeType.Element)
                            {
                                i++;
                                continue;
                            }

                            string nodeKey = thatNode.Attributes["key"].Value;

                            // The indexer yields null both for a missing key and for a key holding
                            // null, so both kinds are dropped from the file.
                            var setKey = _appSettingsCol[nodeKey];

                            if (setKey == null)
                            {
                                appSettingsNode.RemoveChild(thatNode);
                            }
                            else
                            {
                                i++;
                            }
                        }

                        bool isUpdated;

                        // The second pass writes each collection value into the first element with
                        // the same key, or appends a new add element when none matches. The break
                        // leaves any later element with a duplicate key unchanged.
                        foreach (string thisKey in _appSettingsCol.AllKeys)
                        {
                            isUpdated = false;

                            foreach (XmlNode thisNode in appSettingsNodeList)
                            {
                                if (thisNode.NodeType != XmlNodeType.Element)
                                {
                                    continue;
                                }

                                string nodeKey = thisNode.Attributes["key"].Value;

                                if (thisKey == nodeKey)
                                {
                                    thisNode.Attributes["value"].Value = _appSettingsCol[thisKey].ToString();
                                    isUpdated = true;
                                    break;
                                }
                            }

                            if (!isUpdated)
                            {
                                // Keys with null values were already removed in the first pass and
                                // are not added back here.
                                if (_appSettingsCol[thisKey] != null)
                                {
                                    XmlElement childNode = xDocument.CreateElement("add");
                                    childNode.SetAttribute("key", thisKey);
                                    childNode.SetAttribute("value", _appSettingsCol[thisKey].ToString());
                                    appSettingsNode.AppendChild(childNode);
                                }
                            }
                        }

                        xDocument.Save(_appFile);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in loading, editing or saving is rethrown as an
                    // ApplicationException that carries the path, with the original exception as
                    // its inner exception.
                    throw new ApplicationException("File do not exist.(" + _appFile + ")", ex);
                }
            }
        }
    }
}
