/*
 * Settings live in memory as a NameValueCollection mirroring the add elements under
 * configuration/appSettings in Config.xml. The static constructor runs before any member is used:
 * it makes sure the file exists, then fills the collection. Callers change AppSettings and then
 * call SaveSettings, which loads the file again and syncs it to the collection. Running
 * LoadSettings again discards in-memory edits that were never saved.
 */
using System;
using System.Collections.Specialized;
using System.Security.Permissions;
using System.Xml;
using System.IO;
using System.Reflection;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 用於修改xml configuration的程式
    /// </summary>  
    public static class ConfigHelper
    {
        static private string sFilePath;
        static private NameValueCollection _appSettings;

        static ConfigHelper()
        {
            string exePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The file sits beside the executing assembly, not in the current working directory.
            sFilePath = exePath + "\\Config.xml";

            if (!File.Exists(sFilePath))
            {
                // A missing file gets an empty skeleton so that LoadSettings always finds a
                // document to parse.
                XmlDocument _xmlDoc = new XmlDocument();
                _xmlDoc.LoadXml("<configuration><appSettings></appSettings></configuration>");
                _xmlDoc.Save(sFilePath);
            }
            LoadSettings();
        }

        /// <summary>
        /// Settings read from Config.xml, loaded on first access if needed
        /// </summary>
        static public NameValueCollection AppSettings
        {
            get
            {
                if (_appSettings == null)
                {
                    LoadSettings();
                }
                return _appSettings;
            }
        }

        /// <summary>
        /// Read Config value to AppSettings
        /// </summary>
        static public void LoadSettings()
        {
            // A new collection replaces the old one, so entries removed from the file do not
            // linger in memory.
            _appSettings = new NameValueCollection();
            XmlDocument XDMyRuleDom = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched.
            XDMyRuleDom.XmlResolver = null;
            XDMyRuleDom.Load(sFilePath);
            XmlNodeList TempFilterNodes = XDMyRuleDom.SelectNodes("/configuration/appSettings/add");
            foreach (XmlNode node in TempFilterNodes)
            {
                // Each add element must carry both key and value attributes, or the dereference
                // throws. Repeated keys are merged by NameValueCollection into one comma-joined
                // value, and saving writes that joined value back.
                _appSettings.Add(node.Attributes["key"].Value, node.Attributes["value"].Value);
            }
        }

        /// <summary>
        /// Save AppSettings to Config.xml
        /// </summary>
        static public void SaveSettings()
        {
            if (_appSettings != null)
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                try
                {
                    if (!string.IsNullOrEmpty(sFilePath))
                    {
                        FileIOPermission fp = new FileIOPermission(FileIOPermissionAccess.AllAccess, sFilePath);
                        fp.Assert();
                        xDoc.Load(sFilePath);

                        //開啟appSettings
                        XmlNode appSettingNode = xDoc.DocumentElement.SelectSingleNode("appSettings");
                        if (appSettingNode == null)
                        {
                            XmlElement newSetting = xDoc.CreateElement("appSettings");
                            xDoc.DocumentElement.AppendChild(newSetting);
                            // LastChild is the element just appended, so later steps work on the
                            // new node.
                            appSettingNode = xDoc.DocumentElement.LastChild;
                        }

                        XmlNodeList addList = appSettingNode.ChildNodes;

                        //Check need delete
                        int i = 0;
                        // ChildNodes is live, so RemoveChild shifts later items down and i
                        // advances only when a node is kept. Example: the file has A and B, memory
                        // has A and C. A is kept (i=1), then B is removed and the count drops to
                        // 1, ending the loop.
                        while (i <= addList.Count - 1)
                        {
                            XmlNode addNode = addList.Item(i);
                            if (addNode.Name != "add" || addNode.Attributes["key"] == null)
                            {
                                i++;
                                continue;
                            }
                            var key = addNode.Attributes["key"].Value;
                            // The indexer returns null for an absent key, and also for a key
                            // stored with a null value, so both kinds of node are removed.
                            if (_appSettings[key] == null)
                            {
                                appSettingNode.RemoveChild(addNode);
                            }
                            else
                            {
                                i++;
                            }
                        }

                        //加至appSetting Add 節點
                        foreach (string Key in _appSettings.AllKeys)
                        {
                            bool isExist = false;
                            foreach (XmlNode XNode in addList)
                            {
                                if (XNode.Name != "add" || XNode.Attributes["key"] == null)
                                {
                                    continue;
                                }
                                string Attrvalue = XNode.Attributes["key"].Value;
                                if (Key == Attrvalue)
                                {
                                    // Surviving nodes all have non-null values after the delete
                                    // pass, so this overwrites A with its current value.
                                    XNode.Attributes["value"].Value = _appSettings[Key].ToString();
                                    isExist = true;
                                    break;
                                }
                            }

                            // Keys with no matching node, such as C in the example, are appended
                            // as new add elements.
                            if (!isExist && _appSettings[Key] != null)
                            {
                                XmlElement newNode = xDoc.CreateElement("add");

                                newNode.SetAttribute("key", Key);
                                newNode.SetAttribute("value", _appSettings[Key].ToString());
                                appSettingNode.AppendChild(newNode);
                            }
                        }
                        xDoc.Save(sFilePath);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in loading, editing or saving surfaces as one
                    // ApplicationException that carries the path and keeps the original error as
                    // its inner exception.
                    throw new ApplicationException("File do not exist.(" + sFilePath + ")", ex);
                }
            }
        }
    }
}
