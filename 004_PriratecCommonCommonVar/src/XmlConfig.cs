/*
 * Holds appSettings key/value pairs in one process-wide table and can write changed values back to
 * the XML file they came from. The static constructor fills the table from the application's
 * configuration. LoadXML replaces it with the add entries of another file, read from disk or over
 * the network by XmlDocumentHelper, and remembers that path for SaveXML. Every XmlConfig instance
 * uses the same static table, and SaveXML needs a successful LoadXML first.
 */
using System;
using System.Collections;
using System.Configuration; 
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.XPath;

namespace Priratec.Common.CommonVar
{
    public static class XmlDocumentHelper
    {
        /// <summary>
        /// Puts the current user's default credentials on the system default proxy, if there is
        /// one, which changes that shared proxy object, then delegates.
        /// </summary>
        public static XmlDocument Load(string URL)
        {
            IWebProxy proxyObject = null;
            if (WebRequest.DefaultWebProxy != null)
            {
                proxyObject = WebRequest.DefaultWebProxy;
                proxyObject.Credentials = CredentialCache.DefaultCredentials;
            }
            return Load(URL, proxyObject);
        }

        public static XmlDocument Load(string URL, IWebProxy proxyObject)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, external DTDs and entities that the document references are not
            // fetched.
            document.XmlResolver = null;
            if (File.Exists(URL))
            {
                document.Load(URL);
            }
            else
            {
                Uri uri = new Uri(URL);
                // A file URI whose file does not exist throws FileNotFoundException instead of
                // making a network request.
                if (uri.IsFile || (!uri.IsAbsoluteUri && (uri.OriginalString.Length > 0)))
                {
                    if (!File.Exists(URL))
                    {
                        throw new FileNotFoundException(string.Format("File({0}) Isn't Found.", URL));
                    }
                    document.Load(URL);
                }
                else
                {
                    // Other schemes, such as http, are fetched with a 10 s timeout and the user's
                    // credentials; a null proxy keeps the request's default.
                    WebRequest request = WebRequest.Create(URL);
                    request.Timeout = 10000;
                    request.Credentials = CredentialCache.DefaultCredentials;
                    if (proxyObject != null)
                    {
                        request.Proxy = proxyObject;
                    }
                    
                    WebResponse webResponse = request.GetResponse();
                    using (Stream strm = webResponse.GetResponseStream())
                    {
                        document.Load(strm);
                    }
                    webResponse.Close();
                }
            }
            return document;
        }
    }

    public sealed class XmlConfig
    {
        /// <summary>
        /// Key-to-string-value table that every instance reads and writes; LoadXML replaces it
        /// whole.
        /// </summary>
        static Hashtable __Fields;
        static XmlConfig __AppSettings = new XmlConfig();
        private static string sFileName;
        private static DateTime tmVersion = DateTime.Now.AddYears(10);

        static XmlConfig()
        {
            __Fields = new Hashtable();
            foreach (string Key in ConfigurationManager.AppSettings.Keys)
            {
                __Fields.Add(Key, ConfigurationManager.AppSettings[Key]);
            }
        }

        /// <summary>
        /// Builds a new table and swaps it in only after every node is read, so any failure keeps
        /// the old values and path and is rethrown as ApplicationException. Failures include a
        /// missing attribute and a duplicate key rejected by Hashtable.Add.
        /// </summary>
        public static void LoadXML(string sFileName)
        {   
            try
            {
                XmlDocument m_Doc = XmlDocumentHelper.Load(sFileName);
                Hashtable fields = new Hashtable();
                XmlNodeList nodes = m_Doc.SelectNodes("/configuration/appSettings/add");
                foreach (XmlNode node in nodes)
                {
                    fields.Add(node.Attributes["key"].Value, node.Attributes["value"].Value);
                }
                __Fields = fields;
            }
            catch (Exception e)
            {
                throw new ApplicationException("An error occured in loading Xml File in " + sFileName, e);
            }
            XmlConfig.sFileName = sFileName;
        }

        /// <summary>
        /// Rereads the loaded file and rewrites only the value attributes of keys present in both
        /// the file and the table whose non-null value differs, saving only if one changed. Keys
        /// set through the indexer but absent from the file are not added. E.g. a table value
        /// Timeout=30 over a file value of 20 becomes 30.
        /// </summary>
        public static void SaveXML()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                bool bModified = false;
                doc.Load(XmlConfig.sFileName);
                XmlNodeList nodes = doc.SelectNodes("/configuration/appSettings/add");
                foreach (XmlNode node in nodes)
                {
                    string sKey = node.Attributes["key"].Value;
                    string sValue = node.Attributes["value"].Value;
                    if (__Fields.ContainsKey(sKey))
                    {
                        object objValue = __Fields[sKey];
                        if ((objValue == null) || (objValue.ToString() == sValue))
                            continue;
                        node.Attributes["value"].Value = objValue.ToString();
                        bModified = true;
                    }
                }
                if (bModified)
                {
                    doc.Save(XmlConfig.sFileName);
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException("An error occured in saving Xml File in " + XmlConfig.sFileName, e);
            }
        }

        public bool ContainKey(string sKeyName)
        {
            return __Fields.ContainsKey(sKeyName);
        }

        public static XmlConfig AppSettings
        {
            get
            {
                return __AppSettings;
            }
        }

        public static System.DateTime VersionDate
        {
            get
            {
                return tmVersion;
            }
            set
            {
                tmVersion = value;
            }
        }

        public int Count
        {
            get
            {
                return __Fields.Count;
            }
        }

        /// <summary>
        /// Getting a missing or null-valued key throws NullReferenceException naming it; setting
        /// adds or overwrites in memory without saving.
        /// </summary>
        public string this[string Key]
        {
            get
            {
                string Value = (string)__Fields[Key];
                if (Value != null)
                {
                    return Value;
                }
                throw new NullReferenceException(string.Format("Can't find this Element [{0}] in {1} !", Key, sFileName));
            }
            set
            {
                __Fields[Key] = value;
            }
        }
    }
}
