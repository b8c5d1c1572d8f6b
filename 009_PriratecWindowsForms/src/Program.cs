/*
 * Starts the Windows Forms app: it registers a custom URL protocol that relaunches this executable
 * with the URL as its argument, then reads the arguments. A first argument using that protocol
 * carries a site address encoded as Base64 UTF-16 text, which is cut back to its folder when it
 * names an .aspx page. A -L: argument picks the UI culture, and -R together with the decoded
 * address decides the flag passed to the CMMain form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;

namespace Priratec.Windows.Forms
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Registration runs on every start, and CreateProtocolReg ignores any failure.
            CreateProtocolReg();
            string siteUrl = "";
            List<string> argsList = new List<string>();
            if (args != null && args.Length > 0)
            {
                argsList.AddRange(args);
                string protocol = "onlineerp://";
                // The prefix match ignores case through ToLower.
                if (args[0].ToLower().StartsWith(protocol))
                {
                    try
                    {
                        // Drops the prefix and any trailing slashes, then decodes the Base64
                        // remainder as UTF-16 text; input that is not valid Base64 leaves the
                        // address empty.
                        siteUrl = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(args[0].Substring(protocol.Length).TrimEnd(new char[] { '/' })));
                    }
                    catch (FormatException)
                    {
                        siteUrl = "";
                    }
                    if (siteUrl.ToLower().IndexOf(".aspx") >= 0)
                    {
                        siteUrl = siteUrl.Substring(0, siteUrl.LastIndexOf("/") + 1);
                    }
                }

                // Only the first -L: argument counts. For example, -L:en-US gives en-US, and a
                // code outside the three listed leaves the UI culture unchanged.
                var langArg = argsList.Find(m => m.StartsWith("-L:"));
                if (!string.IsNullOrEmpty(langArg))
                {
                    var langCode = langArg.Split(':')[1];
                    switch (langCode)
                    {
                        case "zh-CN":
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                            break;
                        case "zh-TW":
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-TW");
                            break;
                        case "en-US":
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                            break;
                    }
                }
            }
            // The first constructor argument is false only when -R is given and no address was
            // decoded.
            CMMain cmForm = new CMMain(!argsList.Contains("-R") || !String.IsNullOrEmpty(siteUrl), siteUrl);
            Application.Run(cmForm);
        }

        /// <summary>
        /// Writes the protocol key under HKEY_CLASSES_ROOT. The empty URL Protocol value marks the
        /// key as a URL scheme, and the open command passes the clicked URL as %1 to this
        /// executable. Writing there can fail without enough rights, and the catch swallows that
        /// failure.
        /// </summary>
        private static void CreateProtocolReg()
        {
            try
            {
                //  建立 HKEY_CLASSES_ROOT\OnlineERP 子機碼
                var key = Registry.ClassesRoot.CreateSubKey("OnlineERP");
                key.SetValue("", "URL:OnlineERP Protocol");
                key.SetValue("URL Protocol", "");
                key.Close();

                key = Registry.ClassesRoot.CreateSubKey("OnlineERP\\DefaultIcon");
                key.SetValue("", Application.ExecutablePath);
                key.Close();

                key = Registry.ClassesRoot.CreateSubKey("OnlineERP\\Shell\\Open\\Command");
                key.SetValue("", string.Format("\"{0}\" \"%1\"", Application.ExecutablePath));
                key.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
