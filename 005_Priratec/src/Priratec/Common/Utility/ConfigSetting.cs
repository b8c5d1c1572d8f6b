/*
 * Edits an XML configuration file and reads connection and application settings. The constructor
 * loads the file into a document that SetConfigration, SetReport, SetRemoting and
 * SetRemotingFormatter change only in memory. Elements are found or created through GetXmlElement
 * or GetElement. Save writes the document back to the same path while impersonating a Windows
 * account. The static members work apart from that document: two read an appSettings
 * ConnectionString and decode its password, and the rest read or write an executable's appSettings
 * and connectionStrings through ConfigurationManager.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Configuration;

namespace Priratec.Common.Utility
{
	/// <summary>
	/// ConfigSetting 的摘要描述。
	/// </summary>
	public class ConfigSetting
	{
		private XmlDocument _xmlDoc;
		private string _path;


		public ConfigSetting(string path)
		{
			_path = path;
			_xmlDoc = new XmlDocument();
			_xmlDoc.Load(path);
		}
		
		/// <summary>
		/// 驗證Windows帳號是否正確
		/// </summary>
		/// <param name="windowUser">Windows帳號</param>
		/// <param name="windowPwd">密碼</param>
		/// <param name="windowDomain">網域名稱</param>
		/// <returns></returns>
		public bool CheckWindowUser(string windowUser, string windowPwd, string windowDomain)
		{
			Impersonate iClass = new Impersonate();
			bool isLogon=false;
			try
			{
				// Impersonate.Logon takes the domain before the password, unlike this method's
				// parameter order; Logout in finally runs whether Logon succeeds, fails or throws.
				isLogon = iClass.Logon(windowUser, windowDomain, windowPwd);
			}
			finally
			{
				iClass.Logout();
			}
			return isLogon;
		}
		
		public void SetConfigration(string settingName, string settingValue)
		{
			
			//<appSettings>
			//<add key="WindowUser" value="administrator" />
			XmlElement root = _xmlDoc.DocumentElement; 
			// Without a condition, GetXmlElement searches the whole document with // and takes the
			// first match. The last call writes settingName as an attribute on the first add
			// element found: SetConfigration("WindowUser","u") yields WindowUser="u" there.
			XmlElement itemAppSettings = this.GetXmlElement(root,"appSettings","");
			XmlElement itemXmlSetting = this.GetXmlElement(itemAppSettings,"add","");
			XmlElement itemWindowUser = this.GetXmlElement(itemXmlSetting,settingName,settingValue);
			
		}


		/// <summary>
		/// 設定Report Server
		/// </summary>
		/// <param name="settingKeyString"></param>
		/// <param name="settingValueString"></param>
		public void SetReport(string settingKeyString, string settingValueString)
		{
			//<appSettings>
			//<add key="ReportServer" value="http://localhost/reportserver$developer$reports/" />
		
			XmlElement root = _xmlDoc.DocumentElement; 
			// Paths are relative here: appSettings directly under the root, then the add whose key
			// equals settingKeyString. A bare add is appended when none exists and both attributes
			// are then set, so the call updates or adds one entry.
			XmlElement itemAppSettings = this.GetElement(root, "appSettings","");
            XmlElement itemReportServer = this.GetElement(itemAppSettings, "add", "@key='" + settingKeyString + "'");
			itemReportServer.SetAttribute("key", settingKeyString);
			itemReportServer.SetAttribute("value", settingValueString);
		}

		/// <summary>
		/// Remoting需要的參數
		/// </summary>
		/// <param name="modeStr"></param>
		/// <param name="typeStr"></param>
		/// <param name="uriStr"></param>
		public void SetRemoting(string modeStr, string typeStr, string uriStr)
		{
			//<system.runtime.remoting>
			//<add key="wellknown" value="<wellknown mode="SingleCall" type="Priratec.Remoting.Server.RemotingAccxToFile, Priratec.Remoting.Server" objectUri="RemotingAccxToFile.soap" />" />
			
			XmlElement root = _xmlDoc.DocumentElement; 
			XmlElement itemAppSettings =this.GetElement(root, "system.runtime.remoting", "");
            XmlElement app = GetElement(itemAppSettings, "application", "");
            XmlElement srv = GetElement(app, "service", "");
            // Entries are matched by type, so a repeat call with the same type updates mode and
            // objectUri of that wellknown element; missing ancestors are created.
            XmlElement wk = GetElement(srv, "wellknown", "@type='" + typeStr + "'");
			wk.SetAttribute("mode", modeStr);
			wk.SetAttribute("type", typeStr);
			wk.SetAttribute("objectUri", uriStr);
		}

		/// <summary>
		/// Without a condition, returns the first elementName element anywhere in the document, or
		/// appends a new one to xmlElement. With a condition, elementName is an attribute name and
		/// condition is written as its value on xmlElement, which is returned.
		/// </summary>
		private XmlElement GetXmlElement(XmlElement xmlElement, string elementName, string condition)
		{
			XmlElement returnElement;
			if (string.IsNullOrEmpty(condition))
			{
				XmlNodeList nodeList = xmlElement.SelectNodes("//" + elementName);
				if (nodeList != null && nodeList.Count > 0)
				{
					returnElement = (XmlElement)nodeList[0];
				}
				else
				{
					XmlElement itemElement =_xmlDoc.CreateElement(elementName);
					xmlElement.AppendChild(itemElement);
					returnElement =itemElement;
				}
			}
			else
			{
				if (string.IsNullOrEmpty(xmlElement.GetAttribute(elementName)))
				{
					xmlElement.SetAttribute(elementName, condition);
					returnElement =xmlElement;
				}
				else if (!string.IsNullOrEmpty(xmlElement.GetAttribute(elementName)) || xmlElement.GetAttribute(elementName) != condition)
				{
					if (!xmlElement.HasAttribute(elementName))
					{	
						XmlElement itemElement =_xmlDoc.CreateElement(xmlElement.LocalName);
						itemElement.SetAttribute(elementName, condition);
						returnElement = itemElement;
						xmlElement.ParentNode.AppendChild(itemElement);
					}
					else
					{
						xmlElement.SetAttribute(elementName, condition);
						returnElement = xmlElement;
					}
				}
				else
				{
					returnElement = xmlElement;
				}
			}

			return returnElement;
		}

        /// <summary>
        /// 套用XPath，取得單一節點
        /// </summary>
        /// <param name="xe"></param>
        /// <param name="ElementName"></param>
        /// <param name="Condition"></param>
        /// <returns></returns>
        private XmlElement GetElement(XmlElement xe, string ElementName, string Condition)
        {
            // Builds an XPath relative to xe: ("add", "@key='X'") becomes add[@key='X'].
            if (string.IsNullOrEmpty(Condition))
                Condition = ElementName;
            else
                Condition = ElementName + "[" + Condition + "]";
            XmlNode node = xe.SelectSingleNode(Condition);
            if (node == null)
            {
                // The new element carries no attributes from Condition; callers set them
                // afterwards, and LastChild is the element just appended.
                XmlElement e = xe.OwnerDocument.CreateElement(ElementName);
                xe.AppendChild(e);
                node = xe.LastChild;
            }
            return (XmlElement)node;
        }

        public bool Save(string windowUser, string windowPwd, string windowDomain)
        {
            bool retVal = false;
            Impersonate iClass = new Impersonate();
            try
            {
                bool isLogon = iClass.Logon(windowUser, windowDomain, windowPwd);
                if (isLogon)
                {
                    // Setting Archive alone replaces every existing flag, clearing ReadOnly so the
                    // save can overwrite the file.
                    if ((File.GetAttributes(_path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(_path, FileAttributes.Archive);
                    }
                    _xmlDoc.Save(_path);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                iClass.Logout();
            }

            // False only when Logon returns false; exceptions from logon or saving reach the
            // caller after Logout runs.
            return retVal;

        }

		public static string GetWebConfigConnectionString()
		{
			string ConnectionString = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"];
			if (ConnectionString == null)
				ConnectionString = "";
			else
			{
				// Example: "Server=s;Pwd=abc;Uid=u" splits into "Server=s;Pwd=", password "abc"
				// and ";Uid=u", and the decoded password goes between them. The pwd= match ignores
				// case; a missing setting or no pwd= yields an empty string.
				int i = ConnectionString.ToLower().IndexOf("pwd=");
				if (i < 0)
					ConnectionString = "";
				else
				{
					string temps = ConnectionString.Substring(0,i + 4).Trim();
					ConnectionString =ConnectionString.Substring(i + 4,ConnectionString.Length - i -4).Trim(); 
					i = ConnectionString.ToLower().IndexOf(";");
					string pwd,temps1;
					// With no ';' after the password, the whole remainder is the password and a
					// ';' is appended.
					if (i < 0)
					{
						pwd = ConnectionString;
						temps1 = ";";
					}
					else
					{
						pwd = ConnectionString.Substring(0, i).Trim();
						temps1 = ConnectionString.Substring(i ,ConnectionString.Length - i).Trim();
					}
					if(!string.IsNullOrEmpty(pwd))
						pwd = Priratec.Common.Utility.Security.DecodingPswd(pwd);
					ConnectionString = temps + pwd + temps1;
				}
			}
			return ConnectionString;
		}


		// 取得Web.Config檔案的Connection String資訊
		public static string GetWebConfigConnectionString(string configPath)
		{
			// 讀取要轉換的XML檔案
			XmlDocument doc = new XmlDocument();
			doc.Load(configPath);
			XmlNode node = doc.SelectSingleNode("//appSettings");
			// The // path searches the whole document, not only below appSettings; a file with no
			// appSettings element leaves node null and this line throws.
			XmlElement itemAppSettings = node.SelectSingleNode("//add[@key='ConnectionString']") as XmlElement;
			string ConnectionString = string.Empty;
			if (itemAppSettings != null)
			{
				ConnectionString = itemAppSettings.GetAttribute("value");;
				if (ConnectionString == null)
					ConnectionString = "";
				else
				{
					// Same splitting and decoding as the parameterless overload.
					int i = ConnectionString.ToLower().IndexOf("pwd=");
					if (i < 0)
						ConnectionString = "";
					else
					{
						string temps = ConnectionString.Substring(0,i + 4).Trim();
						ConnectionString =ConnectionString.Substring(i + 4,ConnectionString.Length - i -4).Trim(); 
						i = ConnectionString.ToLower().IndexOf(";");
						string pwd,temps1;
						if (i < 0)
						{
							pwd = ConnectionString;
							temps1 = ";";
						}
						else
						{
							pwd = ConnectionString.Substring(0, i).Trim();
							temps1 = ConnectionString.Substring(i ,ConnectionString.Length - i).Trim();
						}
						if(!string.IsNullOrEmpty(pwd))
							pwd = Priratec.Common.Utility.Security.DecodingPswd(pwd);
						ConnectionString = temps + pwd + temps1;
					}
				}
			}
			return ConnectionString;
		}	

		/// <summary>
		/// 設定Remoting共用的序列化格式
		/// </summary>
		/// <param name="formatType"></param>
		public void SetRemotingFormatter(EFormatType formatType)
		{
			// Changes only the ref of the first server formatter, and only when that attribute
			// exists; nothing is created.
			XmlNodeList serverFormatters = _xmlDoc.SelectNodes("/configuration/system.runtime.remoting/application/channels/channel/serverProviders/formatter");

			if (serverFormatters != null && serverFormatters.Count > 0)
				if (serverFormatters[0].Attributes["ref"] != null)
					serverFormatters[0].Attributes["ref"].Value = (formatType == EFormatType.Binary ? "binary" : "soap");
		}

        /// <summary>
        /// 格式化類型
        /// </summary>
		public enum EFormatType
		{
			Binary=0,
			Soap=1
		}

		/// <summary>
		/// Opens the configuration of the executable at exePath, updates the key or adds it, and
		/// Save writes the file.
		/// </summary>
		public static void SetAppSetting(string exePath, string key, string value)
		{
			Configuration cfa = System.Configuration.ConfigurationManager.OpenExeConfiguration(exePath);
			if (cfa.AppSettings.Settings[key] != null)
				cfa.AppSettings.Settings[key].Value = value;
			else
				cfa.AppSettings.Settings.Add(key, value);

			cfa.Save();
		}

		public static string GetAppSetting(string exePath, string key)
		{
			Configuration cfa = ConfigurationManager.OpenExeConfiguration(exePath);
			// Returns an empty string, not null, when the key is absent.
			if (cfa.AppSettings.Settings[key] != null)
				return cfa.AppSettings.Settings[key].Value;

			return "";
		}

		public static void SetConnectionSetting(string exePath, string name, string connectionString)
		{
			Configuration cfa = ConfigurationManager.OpenExeConfiguration(exePath);
			// Same update-or-add pattern as SetAppSetting, for connectionStrings.
			if (cfa.ConnectionStrings.ConnectionStrings[name] != null)
				cfa.ConnectionStrings.ConnectionStrings[name].ConnectionString = connectionString;
			else
				cfa.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings(name, connectionString));

			cfa.Save();
		}

		public static string GetConnectionSetting(string exePath, string name)
		{
			Configuration cfa = ConfigurationManager.OpenExeConfiguration(exePath);
			if (cfa.ConnectionStrings.ConnectionStrings[name] != null)
				return cfa.ConnectionStrings.ConnectionStrings[name].ConnectionString;

			return "";
		}
	}
}
