/*
 * Looks up localized text in a ResourceManager using a small key syntax, and falls back to the key
 * or to inline text when nothing is found. Both indexers call Translate, which strips an RCID=
 * prefix and a trailing ';' and splits the key into ';'-separated messages. For each message it
 * cuts out a message key, optional PARAM= values and an optional TEXT= fallback, then joins the
 * per-message results with newline characters. The static Resource slot is null until a caller
 * assigns an instance.
 */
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

        /// <summary>
        /// Returns the key itself whenever Translate yields an empty string, so a non-empty key
        /// never produces an empty result.
        /// </summary>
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
                // Translate's output is used as a composite format with args, so braces in the
                // translated text must be valid placeholders or string.Format throws. An empty
                // translation formats to empty, and the raw key is then returned unformatted.
                string str = string.Format(CultureInfo.CurrentUICulture, this.Translate(key), args);
                if (!string.IsNullOrEmpty(str))
                {
                    return str;
                }
                return key;
            }
        }

        /// <summary>
        /// A null key throws at the first IndexOf. Trace for "Msg1 PARAM=5 TEXT=Failed": PARAM= is
        /// at 5 and TEXT= at 13, so paramText is "5 ", everything between the two markers.
        /// messageKey is "Msg1", because the one character before PARAM= is dropped. TEXT= supplies
        /// "Failed" if Msg1 has no resource.
        /// </summary>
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
            foreach (string message in strArrayValue)
            {
                if (builder.Length > 0)
                {
                    builder.Append("\n");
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
                // Any exception from lookup or formatting, such as a template with more
                // placeholders than values, silently drops this message's text. The newline
                // separator has already been appended.
                try
                {
                    // The lookup uses CurrentCulture, while the formatting indexer uses
                    // CurrentUICulture. When no string is found, the TEXT= remainder is used if
                    // present, otherwise the bare message key.
                    if (string.IsNullOrEmpty(this.resourceManager.GetString(messageKey, CultureInfo.CurrentCulture)))
                    {
                        if (index > 0)
                        {
                            builder.Append(message.Substring(index + 5));
                        }
                        else
                        {
                            builder.Append(messageKey);
                        }
                    }
                    else
                    {
                        string upperParamText = paramText.ToUpper();
                        if (((startIndex > 0) && !string.IsNullOrEmpty(paramText)) && (upperParamText.IndexOf("PARAM=") >= 0))
                        {
                            // For several values, "a PARAM=b" becomes "a ^b" and splits into "a "
                            // and "b". The loop trims the last character from every piece but the
                            // final one, giving {0} = a and {1} = b. The string[] binds to
                            // Format's params object[], so each piece becomes its own argument.
                            paramText = Regex.Replace(paramText, "PARAM=", "^", RegexOptions.IgnoreCase);
                            string[] strArray = paramText.Split(new char[] { '^' });
                            for (int i = 0; i < (strArray.Length - 1); i++)
                            {
                                strArray[i] = strArray[i].Substring(0, strArray[i].Length - 1);
                            }
                            builder.Append(string.Format(this.resourceManager.GetString(messageKey, CultureInfo.CurrentCulture), strArray));
                        }
                        else if (!string.IsNullOrEmpty(paramText))
                        {
                            builder.Append(string.Format(this.resourceManager.GetString(messageKey, CultureInfo.CurrentCulture), paramText));
                        }
                        else
                        {
                            builder.Append(this.resourceManager.GetString(messageKey, CultureInfo.CurrentCulture));
                        }
                    }
                }
                catch
                {
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reads the "Localize" resources embedded in the assembly that contains ResRef, because
        /// GetExecutingAssembly is evaluated inside this constructor.
        /// </summary>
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
