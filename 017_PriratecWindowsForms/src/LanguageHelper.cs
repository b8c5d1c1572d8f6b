/*
 * Builds the list of supported languages the first time CurrentLanguage or CurrentLangID is read.
 * It uses SupportLanguage.xml beside the executing assembly, or an embedded five-language XML when
 * the file is absent. Each child element of the root becomes a LangInfo, with the element name as
 * tag and its LangID and Caption attributes. CurrentLangID matches the thread's UI culture name
 * against those tags. SupportLanguages stays null until one of those two properties has been read.
 */
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using Priratec.Windows.Forms.Design;
using System.Threading;

namespace Priratec.Windows.Forms
{
    public class LanguageHelper
    {
        /// <summary>
        /// Computed once when the type initialises, from the folder of the running assembly.
        /// </summary>
        private static string _xmlPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\SupportLanguage.xml";
        private static List<LangInfo> _supportLanguages = null;
        /// <summary>
        /// Does not trigger loading, so it returns null before the first read of CurrentLanguage or
        /// CurrentLangID.
        /// </summary>
        public static List<LangInfo> SupportLanguages
        {
            get
            {
                return _supportLanguages;
            }
        }
        public class LangInfo
        {
            private string m_LangTag;
            private string m_LangID;
            private string m_LangCaption;

            public string LangTag
            {
                get { return m_LangTag; }
            }
            public string LangID
            {
                get { return m_LangID; }
            }
            public string LangCaption
            {
                get { return m_LangCaption; }
            }
            public LangInfo(string langTag, string langID, string langCaption)
            {
                m_LangTag = langTag;
                m_LangID = langID;
                m_LangCaption = langCaption;
            }
        }

        public static string CurrentLanguage
        {
            get
            {
                if (_supportLanguages == null)
                {
                    LoadXML();
                }

                // The name comes from the thread's UI culture, for example "zh-TW", and not from
                // the loaded list; reading it only forces the list to load.
                return Thread.CurrentThread.CurrentUICulture.Name.ToString();
            }
        }
        public static string CurrentLangID
        {
            get
            {
                if (_supportLanguages == null)
                {
                    LoadXML();
                }

                // Exact, case-sensitive tag match. A culture such as "en-GB" with no matching
                // element falls through to "0".
                LangInfo info = _supportLanguages.Find(delegate(LangInfo info2)
                {
                    return info2.LangTag == LanguageHelper.CurrentLanguage;
                });

                if (info != null)
                {
                    return info.LangID;
                }
                return "0";
            }
        }

        private static void LoadXML()
        {
            XmlDocument xmlDoc = null;
            if (File.Exists(_xmlPath))
            {
                xmlDoc = XmlDocumentHelper.Load(_xmlPath);
            }
            else
            {
                xmlDoc = new XmlDocument();
                // Used only when the file is missing; it lists zh-CN, zh-TW, en-US, vi-VN and
                // th-TH with LangIDs 0 to 4.
                xmlDoc.LoadXml(@"<SupportLanguage><zh-CN Caption=""简体中文"" LangID=""0""></zh-CN><zh-TW Caption=""繁體中文"" LangID=""1""></zh-TW><en-US Caption=""English(United States)"" LangID=""2""></en-US><vi-VN Caption=""tiếng Việt"" LangID=""3""></vi-VN><th-TH Caption=""ประเทศไทย"" LangID=""4""></th-TH></SupportLanguage>");
            }

            // Each load replaces the list rather than appending to it.
            _supportLanguages = new List<LangInfo>();

            foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                // An element without a LangID or Caption attribute makes the indexer return null,
                // and reading Value then throws a NullReferenceException.
                _supportLanguages.Add(new LangInfo(node.Name,
                                                   node.Attributes["LangID"].Value,
                                                   node.Attributes["Caption"].Value));
            }
        }

    }//LanguageHelper
}
