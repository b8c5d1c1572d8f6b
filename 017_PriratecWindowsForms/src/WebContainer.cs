/*
 * Hosts a web page for the current program (PGM) in an embedded WebBrowser. On Load it picks one
 * target: an IE download page, an error page when rights are missing or a CUST_YG row matches the
 * user, a QR-code page for online upgrade, or an automatic-login address carrying an encoded key,
 * language and font size. Results are read and written through the hidden page elements
 * ClientOutputPGM and ClientOutputParameters. After each completed load an unload handler is
 * attached, so a page that closes itself also closes the host. ReloadPage asks the loaded page to
 * switch program through its toPgm script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using System.Diagnostics;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public partial class WebContainer : CUserControl
    {
        public override string OutputPGM
        {
            get
            {
                // Returns null if the browser has been disposed, no document is loaded, or the
                // page has no element with this id. The setter does nothing in the same cases.
                if (webBrowser1 != null && webBrowser1.Document != null && webBrowser1.Document.GetElementById("ClientOutputPGM") != null)
                {
                    return webBrowser1.Document.GetElementById("ClientOutputPGM").GetAttribute("value");
                }
                return null;
            }
            set
            {
                if (webBrowser1 != null && webBrowser1.Document != null && webBrowser1.Document.GetElementById("ClientOutputPGM") != null)
                {
                    webBrowser1.Document.GetElementById("ClientOutputPGM").SetAttribute("value", value);
                }
            }
        }

        public override string OutputParameters
        {
            get
            {
                // Follows the same null rules as OutputPGM, but uses the ClientOutputParameters
                // element.
                if (webBrowser1 != null && webBrowser1.Document != null && webBrowser1.Document.GetElementById("ClientOutputParameters") != null)
                {
                    return webBrowser1.Document.GetElementById("ClientOutputParameters").GetAttribute("value");
                }
                return null;
            }
            set
            {
                if (webBrowser1 != null && webBrowser1.Document != null && webBrowser1.Document.GetElementById("ClientOutputParameters") != null)
                {
                    webBrowser1.Document.GetElementById("ClientOutputParameters").SetAttribute("value", value);
                }
            }
        }

        public override void CloseOnBrower()
        {
            // After this call webBrowser1 is null, so the Output properties return null and
            // ReloadPage cannot be used.
            webBrowser1.Dispose();
            webBrowser1 = null;
            base.CloseOnBrower();
        }

        public WebContainer()
        {
            InitializeComponent();
        }

        private void WebContainer_Load(object sender, EventArgs e)
        {
            Trace.WriteLine("正在加载WebContainer。。。");
            //权限比较
            Dictionary<string, object> dicSearch = new Dictionary<string, object>();
            dicSearch["GET_NORMAL_RIGHTS"] = "T";
            dicSearch["PGM"] = PGM;

            // Programs in this list, and any PGM starting with SHOW_DEF_WC, are granted access
            // without a rights check.
            bool isRight = false;
            List<string> WC = new List<string>() { "SHOW_DEF_WC", "ONLINEVS_CLIENTMNG_WEB" };
            //SHOW_DEF_WC 用户手册不需要检查权限
            //ONLINEVS_CLIENTMNG_WEB 在线升级
            if (WC.Contains(PGM))
                isRight = true;

            if (PGM.StartsWith("SHOW_DEF_WC"))
                isRight = true;

            // Because || short-circuits, the remote rights query runs only for programs that are
            // not exempt.
            isRight = isRight || CBooleanDataManager.GetBoolean("Query_Service.rem", dicSearch);

            //先获取地址
            string systemAddress = XmlConfig.AppSettings["SystemAddress"];
            // Adds a trailing slash so each page path below joins the base address with exactly
            // one slash.
            if (systemAddress.EndsWith("/") == false) systemAddress += "/";
            Dictionary<string, object> dicSearchIE = new Dictionary<string, object>();
            dicSearchIE["GET_APPSETTING_VALUE"] = "T";
            string uselocalIELib = CStringDataManager.GetString("SComp.rem", dicSearchIE);

            // The browser-version check comes before the rights check, so a browser older than
            // version 8 always gets the download page unless the setting is "T".
            if (uselocalIELib != "T" && webBrowser1.Version.Major < 8)
            {
                //转到WEB
                webBrowser1.Navigate(systemAddress + "public/DownLoadIE.aspx?FromWinExe=T");
                webBrowser1.ScriptErrorsSuppressed = false;
            }
            else if ((isRight == false) & FormRights.Query == RangeRightsType.BLANK)
            {
                //转到WEB
                webBrowser1.Navigate(systemAddress + "public/ErrRights.htm");
                webBrowser1.ScriptErrorsSuppressed = false;
            }
            else
            {
                DataRow cust_yg = null;
                // For DRPCUST_YG, USERID is split at its last hyphen and looked up in CUST_YG with
                // the key (text after, text before). For example, "A-B-7" gives {"7","A-B"}. A
                // matching row blocks the page. A USERID whose only hyphen is at index 0 skips the
                // lookup.
                if (PGM == "DRPCUST_YG" && LoginUserHelper.USERID.IndexOf('-') > 0)
                {
                    cust_yg = DataAssistant.LocalDataAssistant("CUST_YG").Find(new object[] { LoginUserHelper.USERID.Substring(LoginUserHelper.USERID.LastIndexOf('-') + 1, LoginUserHelper.USERID.Length - LoginUserHelper.USERID.LastIndexOf('-') - 1),
                        LoginUserHelper.USERID.Substring(0, LoginUserHelper.USERID.LastIndexOf('-')) });
                }

                if (cust_yg != null)
                {
                    //转到WEB
                    webBrowser1.Navigate(systemAddress + "public/ErrRights.htm");
                    webBrowser1.ScriptErrorsSuppressed = false;
                }
                else if (PGM == "ONLINEVS_CLIENTMNG_WEB")//在线升级客户端管理
                {
                    string source = LoginUserHelper.USERID + "|" + CompHelper.Information.CompanyInfo.COMPNO + "|" + CompHelper.Information.CompanyInfo.DEP;
                    string winkey = Security.EncodingCompData(source, "ONLINE");
                    string url = systemAddress + "public/OnlineSvQrcode.aspx?winKey=" + winkey;
                    webBrowser1.Navigate(url);
                    webBrowser1.ScriptErrorsSuppressed = false;
                }
                else
                {
                    // The key packs login id, menu, role, login type, the current local time,
                    // InputParameters and department, separated by '|', before it is encoded.
                    string xx = LoginUserHelper.LOGINID + "|" + MenuID + "|" + UserRoleId.ToString() + "|" + LoginType + "|" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "|" + InputParameters + "|" + CompHelper.Information.CompanyInfo.DEP;
                    string winKey = Security.EncodingCompData(xx, "ONLINE");

                    string webAddress = "login.aspx?type=AUTO&lanid=" + GetLanId() + "&winKey=" + winKey;

                    if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]))
                        webAddress += "&onlinesvc=T";

                    // Font size is 14 by default, 15 for the large theme and 13 for the small one.
                    // IsLarge is checked first.
                    string fs = "14";
                    if (AppTheme.IsLarge)
                        fs = "15";
                    else if (AppTheme.IsSmall)
                        fs = "13";

                    webAddress += "&fontsize=" + fs;

                    webBrowser1.Refresh(WebBrowserRefreshOption.Completely);
                    webBrowser1.Navigate(systemAddress + webAddress);
                    // Script errors are hidden only on the auto-login page. The other branches
                    // leave them visible.
                    webBrowser1.ScriptErrorsSuppressed = true;
                }
            }

            webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);
        }

        private string GetLanId()
        {
           return LanguageHelper.CurrentLanguage.ToLower();
        }
     

        void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // This runs after every completed load, so each newly loaded document's window gets
            // its own unload handler.
            webBrowser1.Document.Window.Unload += new HtmlElementEventHandler(Window_Unload);
        }
        void Window_Unload(object sender, HtmlElementEventArgs e)
        {
            try
            {
                // A null Document at unload is treated as the page closing itself. The code
                // expects the grandparent control to hold a ToolStrip tlMain with a tlClose
                // button. Any exception, including a missing control, is swallowed.
                if (webBrowser1.Document == null)
                {
                    //close 
                    ToolStripButton closeToolStripButton = (((ToolStrip)Parent.Parent.Controls["tlMain"]).Items["tlClose"] as ToolStripButton);
                    closeToolStripButton.PerformClick();
                }
            }
            catch (Exception)
            {
            }
        }
        void g_NewWindow2(ref object ppDisp, ref bool Cancel)
        {
            Trace.WriteLine("窗口IEFORM开启！");
            // Opens an IEForm and returns its browser's Application through ppDisp, so the new
            // window loads in that form.
            IEForm g = new IEForm();
            ppDisp = ((SHDocVw.WebBrowser)g.webBrowser.ActiveXInstance).Application;
            g.Show();
        }

        public void ReloadPage()
        {
            string js = "toPgm('" + ToJsString(MenuID) + "','" + ToJsString(InputParameters) + "');";
            webBrowser1.Document.InvokeScript("eval", new object[] { js });
        }

        private static string ToJsString(object value)
        {
            // Backslashes are escaped first so the backslashes added for quotes and line breaks
            // are not doubled. For example, O'Neil becomes O\'Neil, which fits inside the
            // single-quoted script arguments.
            return Convert.ToString(value).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
