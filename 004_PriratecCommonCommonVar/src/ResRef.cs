namespace Priratec.Common.CommonVar
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Text;
    using System.Text.RegularExpressions;

    public class ResRef
    {
        private string baseName;
        private Assembly assembly;
        private ResourceManager resourceManager;
        public static ResRef Resource;

        public ResourceManager ResMgr
        {
            get
            {
                return this.resourceManager;
            }
        }

        public string this[string key]
        {
            get
            {
                string str = this.Translate(key);
                if (!string.IsNullOrEmpty(str))
                {
                    return str;
                }
                return key;
            }
        }

        public string this[string key, params object[] args]
        {
            get
            {
                string str = string.Format(CultureInfo.CurrentUICulture, this.Translate(key), args);
                if (!string.IsNullOrEmpty(str))
                {
                    return str;
                }
                return key;
            }
        }

        private string Translate(string key)
        {
            StringBuilder builder = new StringBuilder();
            if (key.IndexOf("RCID=") == 0)
            {
                key = key.Substring(5);
            }
            if ((key.Length > 0) && (key.LastIndexOf(";") == (key.Length - 1)))
            {
                key = key.Substring(0, key.Length - 1);
            }
            string[] strArrayValue = null;
            if (key.IndexOf(";") >= 0)
            {
                strArrayValue = key.Split(new char[] { ';' });
                for (int i = 0; i < strArrayValue.Length; i++)
                {
                    if (strArrayValue[i].IndexOf("RCID=") == 0)
                    {
                        strArrayValue[i] = strArrayValue[i].Substring(5);
                    }
                }
            }
            else
            {
                strArrayValue = new string[] { key };
            }
            foreach (string str2 in strArrayValue)
            {
                if (builder.Length > 0)
                {
                    builder.Append("\n");
                }
                string str3 = str2.ToUpper();
                int index = str3.IndexOf("TEXT=");
                int startIndex = str3.IndexOf("PARAM=");
                string str4 = string.Empty;
                if ((index > startIndex) && (startIndex > 0))
                {
                    str4 = str2.Substring(startIndex + 6, index - (startIndex + 6));
                }
                else if (startIndex > 0)
                {
                    str4 = str2.Substring(startIndex + 6);
                }
                string str5 = string.Empty;
                if (startIndex > 0)
                {
                    str5 = str2.Substring(0, startIndex - 1);
                }
                else if (index > 0)
                {
                    str5 = str2.Substring(0, index - 1);
                }
                else
                {
                    str5 = str2;
                }
                try
                {
                    if (string.IsNullOrEmpty(this.resourceManager.GetString(str5, CultureInfo.CurrentCulture)))
                    {
                        if (index > 0)
                        {
                            builder.Append(str2.Substring(index + 5));
                        }
                        else
                        {
                            builder.Append(str5);
                        }
                    }
                    else
                    {
                        string str6 = str4.ToUpper();
                        if (((startIndex > 0) && !string.IsNullOrEmpty(str4)) && (str6.IndexOf("PARAM=") >= 0))
                        {
                            str4 = Regex.Replace(str4, "PARAM=", "^", RegexOptions.IgnoreCase);
                            string[] strArray = str4.Split(new char[] { '^' });
                            for (int i = 0; i < (strArray.Length - 1); i++)
                            {
                                strArray[i] = strArray[i].Substring(0, strArray[i].Length - 1);
                            }
                            builder.Append(string.Format(this.resourceManager.GetString(str5, CultureInfo.CurrentCulture), strArray));
                        }
                        else if (!string.IsNullOrEmpty(str4))
                        {
                            builder.Append(string.Format(this.resourceManager.GetString(str5, CultureInfo.CurrentCulture), str4));
                        }
                        else
                        {
                            builder.Append(this.resourceManager.GetString(str5, CultureInfo.CurrentCulture));
                        }
                    }
                }
                catch
                {
                }
            }
            return builder.ToString();
        }

        public ResRef()
        {
            this.baseName = "Localize";
            this.assembly = Assembly.GetExecutingAssembly();
            this.resourceManager = new ResourceManager(this.baseName, this.assembly);
        }

        public ResRef(string baseName, Assembly assembly, string dictKeysName)
        {
            this.baseName = baseName;
            this.assembly = assembly;
            this.resourceManager = new ResourceManager(this.baseName, this.assembly);
        }
    }
}
