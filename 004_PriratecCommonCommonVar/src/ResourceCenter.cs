/*
 * Serves localized strings for modules from file-based .resources sets, with an optional XML table
 * whose per-culture attributes override them. LoadXML builds the single shared instance and
 * rebuilds it only when the requested culture name differs. Callers read that instance through the
 * static ResourceManager property and its indexers. GetResource parses the same RCID=/PARAM=/TEXT=
 * key syntax as ResRef, looks each message key up through GetResourceValue and joins the results
 * with newlines. The override document sits in a static field, so each construction replaces it
 * for all callers.
 */
namespace Priratec.Common.CommonVar
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Xml;

    public sealed class ResourceCenter
    {
        /// <summary>
        /// This is null until LoadXML first runs, so before then ResourceManager returns null and
        /// any indexer call on it throws.
        /// </summary>
        private static ResourceCenter instance;
        /// <summary>
        /// Maps each ModulID attribute value to its ResourceManager; a later node with the same
        /// ModulID replaces the earlier one.
        /// </summary>
        private Hashtable resourceManagers;
        private CultureInfo currentCultureInfo;
        private static XmlDocument resourceValueDocument;

        /// <summary>
        /// Each ResourceData node needs BaseName and ModulID attributes, because a missing
        /// attribute makes .Value throw. That failure, like any other here, is rethrown as
        /// ApplicationException naming the base path.
        /// </summary>
        internal ResourceCenter(string resourceBasePath, string systemResourceFileName, string resourceValueFileName, CultureInfo cultureInfo)
        {
            try
            {
                string name = cultureInfo.Name;
                this.resourceManagers = new Hashtable();
                XmlDocument document = XmlDocumentHelper.Load(systemResourceFileName);
                foreach (XmlNode node in document.SelectNodes("/Resource/ResourceData"))
                {
                    // Probes "{path}/{BaseName}.{culture}.resources". If the file is absent, zh-HK
                    // and zh-MO fall back to zh-TW, other zh names to zh-CN, and everything else
                    // to en-US; so zh-SG resolves to zh-CN and fr-FR to en-US. A module with no
                    // file even after the fallback gets no manager.
                    string path = string.Format("{0}/{1}.{2}.resources", resourceBasePath, node.Attributes["BaseName"].Value, name);
                    if (!File.Exists(path))
                    {
                        if (name.ToLower().StartsWith("zh"))
                        {
                            if ((name.ToLower() == "zh-hk") || (name.ToLower() == "zh-mo"))
                            {
                                name = "zh-TW";
                            }
                            else
                            {
                                name = "zh-CN";
                            }
                        }
                        else
                        {
                            name = "en-US";
                        }
                        path = string.Format("{0}/{1}.{2}.resources", resourceBasePath, node.Attributes["BaseName"].Value, name);
                    }
                    if (File.Exists(path))
                    {
                        // The file check only decides whether the module is registered. The
                        // manager itself is built from BaseName and the folder alone and chooses
                        // the culture on each lookup.
                        ResourceManager manager = System.Resources.ResourceManager.CreateFileBasedResourceManager(node.Attributes["BaseName"].Value, resourceBasePath, null);
                        if (manager != null)
                        {
                            this.resourceManagers[node.Attributes["ModulID"].Value] = manager;
                        }
                    }
                }
                this.currentCultureInfo = cultureInfo;
                if (string.IsNullOrEmpty(resourceValueFileName))
                {
                    // An empty file name clears the shared override document, so overrides from an
                    // earlier load stop applying.
                    resourceValueDocument = null;
                }
                else
                {
                    resourceValueDocument = XmlDocumentHelper.Load(resourceValueFileName);
                }
            }
            catch (Exception exception)
            {
                throw new ApplicationException("An error occured in loading Xml File in " + resourceBasePath, exception);
            }
        }

        /// <summary>
        /// Tries the override XML first, reading the attribute named after the current UI culture
        /// in upper case, so zh-TW reads ZH-TW. Any failure in that step is ignored, and the
        /// resource files are consulted instead.
        /// </summary>
        private string GetResourceValue(string key)
        {
            string value = string.Empty;
            if (resourceValueDocument != null)
            {
                try
                {
                    XmlElement element = resourceValueDocument.DocumentElement.SelectSingleNode("ResourceData[@Key='" + key + "']") as XmlElement;
                    if (element != null)
                    {
                        value = element.GetAttribute(Thread.CurrentThread.CurrentUICulture.Name.ToUpper());
                    }
                }
                catch
                {
                }
            }
            if (string.IsNullOrEmpty(value))
            {
                ResourceManager manager = null;
                string[] strArray = key.Split(new char[] { '.' });
                // A three-part key "Module.Group.Name" selects the manager registered for Module
                // and asks it for "Group.Name"; an unknown module leaves the value empty. Any
                // other key is tried against every manager in Hashtable order, which is
                // unspecified, and the first non-empty answer wins.
                if (strArray.Length == 3)
                {
                    if (this.resourceManagers.ContainsKey(strArray[0]))
                    {
                        manager = (ResourceManager)this.resourceManagers[strArray[0]];
                    }
                    string str = strArray[1] + "." + strArray[2];
                    if (manager != null)
                    {
                        value = manager.GetString(str, Thread.CurrentThread.CurrentUICulture);
                    }
                }
                else
                {
                    foreach (DictionaryEntry entry in this.resourceManagers)
                    {
                        manager = (ResourceManager)entry.Value;
                        try
                        {
                            value = manager.GetString(key, Thread.CurrentThread.CurrentUICulture);
                        }
                        catch
                        {
                        }
                        if ((value != null) && (value.Length > 0))
                        {
                            break;
                        }
                    }
                }
            }
            if (value == null)
            {
                value = string.Empty;
            }
            // Escapes ' as \' and " as \", so It's becomes It\'s. This applies to override and
            // resource-file text alike.
            return value.ToString().Replace("'", @"\'").Replace("\"", @"\""");
        }

        /// <summary>
        /// Rebuilds only when there is no instance or the culture name differs, ignoring case. A
        /// call with the same culture but other files keeps the old instance. A failing constructor
        /// throws before assignment, so the previous instance stays in place.
        /// </summary>
        public static void LoadXML(string resourceBasePath, string systemResourceFileName, string resourceValueFileName, CultureInfo cultureInfo)
        {
            if ((instance == null) || (instance.CurrentCultureInfo == null))
            {
                instance = new ResourceCenter(resourceBasePath, systemResourceFileName, resourceValueFileName, cultureInfo);
            }
            else if (!cultureInfo.Name.ToLower().Equals(instance.CurrentCultureInfo.Name.ToLower()))
            {
                instance = new ResourceCenter(resourceBasePath, systemResourceFileName, resourceValueFileName, cultureInfo);
            }
        }

        public static ResourceCenter ResourceManager
        {
            get
            {
                return instance;
            }
        }

        public string this[string resourceKey]
        {
            get
            {
                return this.GetResource(resourceKey);
            }
        }

        public string this[string resourceKey, bool includeMsgBoxId]
        {
            get
            {
                return this.GetResource(resourceKey, includeMsgBoxId);
            }
        }

        public string this[string resourceKey, params object[] args]
        {
            get
            {
                return string.Format(CultureInfo.CurrentUICulture, this.GetResource(resourceKey), args);
            }
        }

        public string this[string resourceKey, bool includeMsgBoxId, params object[] args]
        {
            get
            {
                // The composed text, fallbacks included, is used as a composite format, so it must
                // contain only valid {n} placeholders for args.
                return string.Format(CultureInfo.CurrentUICulture, this.GetResource(resourceKey, includeMsgBoxId), args);
            }
        }

        public CultureInfo CurrentCultureInfo
        {
            get
            {
                return this.currentCultureInfo;
            }
        }

        public string GetResource(string resourceKey)
        {
            return this.GetResource(resourceKey, false);
        }

        /// <summary>
        /// Returns "" for an empty key, and returns the key unchanged when it has no '.' after
        /// position 0, before any RCID= stripping. Plain text therefore passes through without a
        /// lookup. A null key throws at Length.
        /// </summary>
        public string GetResource(string resourceKey, bool includeMsgBoxId)
        {
            StringBuilder sb = new StringBuilder();
            if (resourceKey.Length <= 0)
            {
                return sb.ToString();
            }
            if (resourceKey.IndexOf('.') < 1)
            {
                return resourceKey;
            }
            if (resourceKey.IndexOf("RCID=") == 0)
            {
                resourceKey = resourceKey.Substring(5);
            }
            if (resourceKey.LastIndexOf(";") == (resourceKey.Length - 1))
            {
                resourceKey = resourceKey.Substring(0, resourceKey.Length - 1);
            }
            string[] strArrayValue = null;
            if (resourceKey.IndexOf(";") >= 0)
            {
                strArrayValue = resourceKey.Split(new char[] { ';' });
                for (int i = 0; i < strArrayValue.Length; i++)
                {
                    if (strArrayValue[i].IndexOf("RCID=") == 0)
                    {
                        if (strArrayValue[i].Length > 5)
                        {
                            strArrayValue[i] = strArrayValue[i].Substring(5);
                        }
                        else
                        {
                            // A bare "RCID=" segment becomes empty and is skipped by the loop
                            // below, so it adds no blank line.
                            strArrayValue[i] = "";
                        }
                    }
                }
            }
            else
            {
                strArrayValue = new string[] { resourceKey };
            }
            foreach (string message in strArrayValue)
            {
                if (message.Length == 0)
                {
                    continue;
                }
                if (sb.Length > 0)
                {
                    sb.Append("\n");
                }
                string upperMessage = message.ToUpper();
                int index = upperMessage.IndexOf("TEXT=");
                int startIndex = upperMessage.IndexOf("PARAM=");
                string paramText = string.Empty;
                if ((index > startIndex) && (startIndex > 0))
                {
                    paramText = message.Substring(startIndex + 6, index - (startIndex + 6));
                }
                else if (startIndex > 0)
                {
                    paramText = message.Substring(startIndex + 6);
                }
                string messageKey = string.Empty;
                if (startIndex > 0)
                {
                    messageKey = message.Substring(0, startIndex - 1);
                }
                else if (index > 0)
                {
                    messageKey = message.Substring(0, index - 1);
                }
                else
                {
                    messageKey = message;
                }
                // A failure for one message, such as a template with malformed braces, drops only
                // that message; its newline separator is already in sb.
                try
                {
                    string resourceText = this.GetResourceValue(messageKey);
                    // When the text is missing and includeMsgBoxId is true, the TEXT= remainder is
                    // shown if present, otherwise the message key. When includeMsgBoxId is false,
                    // the final else shows the message key and the TEXT= part is ignored.
                    if (includeMsgBoxId && ((resourceText == null) || (resourceText.Length == 0)))
                    {
                        if (index > 0)
                        {
                            sb.Append(message.Substring(index + 5));
                        }
                        else
                        {
                            sb.Append(messageKey);
                        }
                    }
                    else if (!string.IsNullOrEmpty(resourceText))
                    {
                        int paramIndex;
                        string upperParamText = paramText.ToUpper();
                        if (((startIndex > 0) && !string.IsNullOrEmpty(paramText)) && (upperParamText.IndexOf("PARAM=") >= 0))
                        {
                            paramText = Regex.Replace(paramText, "PARAM=", "^", RegexOptions.IgnoreCase);
                            string[] strArray = paramText.Split(new char[] { '^' });
                            for (paramIndex = 0; paramIndex < (strArray.Length - 1); paramIndex++)
                            {
                                strArray[paramIndex] = strArray[paramIndex].Substring(0, strArray[paramIndex].Length - 1);
                            }
                            for (paramIndex = 0; paramIndex < strArray.Length; paramIndex++)
                            {
                                // Any placeholder the template lacks is appended as ";{n}", so
                                // every value appears. The template "Saved" with values A and B
                                // becomes "Saved;{0};{1}" and prints "Saved;A;B".
                                if (resourceText.IndexOf("{" + paramIndex + "}") == -1)
                                {
                                    resourceText = resourceText + ";{" + paramIndex + "}";
                                }
                            }
                            sb.Append(string.Format(resourceText, strArray));
                        }
                        else if (!string.IsNullOrEmpty(paramText))
                        {
                            // A single value follows the same rule: "Saved" with PARAM=A becomes
                            // "Saved;{0}" and prints "Saved;A".
                            if (resourceText.IndexOf("{0}") == -1)
                            {
                                resourceText = resourceText + ";{0}";
                            }
                            sb.Append(string.Format(resourceText, paramText));
                        }
                        else
                        {
                            sb.Append(resourceText);
                        }
                    }
                    else
                    {
                        sb.Append(messageKey);
                    }
                }
                catch
                {
                }
            }
            return sb.ToString();
        }
    }
}
