/*
 * Starts the Windows Forms client, allowing one running instance per Windows user through a named
 * mutex. Main reads command-line switches and app settings to choose the language, login mode and
 * server address, and can show environment setup and run an assembly update check. It then either
 * runs the main form through Start or relaunches itself when something changed. A second instance
 * instead saves the requested program to an XML file and messages the running window. With -A and
 * -HANDLE, an HTTP listener forwards local "postmessage" requests to the main form as WM_COPYDATA,
 * and Start registers Application_ThreadException to turn resource-coded exception messages into
 * dialogs, browser pages, restarts, logout or log entries.
 */
using System; using System.Collections; using System.Collections.Generic; using System.Data.SqlClient; using System.IO; using System.Net; using System.Text; using System.Windows.Forms; using Priratec.Windows.Forms.Helpers; using UserControlsLoader; using Priratec.Global; using Priratec.Common.CommonVar; using Priratec.Win32; using System.Threading; using System.Reflection; using System.Collections.Specialized; using System.Xml; using Priratec.Common.Utility; using System.Drawing; using Priratec.Windows.Forms.ResourceMng; using Microsoft.Win32; using System.Diagnostics; using System.Timers; using System.Globalization;
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Holds process-wide state that Main, the HTTP callback and the exception handler share: the
    /// main form, the instance mutex and the listener.
    /// </summary>
    static class Program
    {
        #region Variables
        /// <summary>
        /// 自定義消息、用於通知控件窗口被丟掉了
        /// </summary>
        public const int WM_ALIOPEN = 0x0709;//報文編號（用於過其他程式）
        /// <summary>
        /// HR案件專用：全螢幕開啟及關閉，依照參數-HR44開啟
        /// </summary>
        public static bool IsHrCaseFullScreen = false;
        /// <summary>
        /// Assigned only in Start, so it stays null until the main form exists; the HTTP callback,
        /// the logout helper and the exception handler all check it before use.
        /// </summary>
        private static CMMain _mainForm = null;
        internal static CMMain MainForm { get { return _mainForm; } }

        /// <summary>
        /// Created owned in Main. It is released when Main finishes, or released and set to null
        /// just before Application.Restart so the restarted process can own it.
        /// </summary>
        internal static Mutex _mutex;

        /// <summary>
        /// HTTP伺不器
        /// </summary>
        private static HttpListener listener;
        #endregion

        /// <summary>
        /// 參數傳送：Priratec ERP => AliOnlineERP.exe => AliOnlineERP SDK.dll -->EPORTAL
        /// </summary>
        /// <param name="ar"></param>
        private static void HttpMainProcess(IAsyncResult ar)
        {
            // Completes the accept that BeginGetContext started, on a thread-pool thread rather
            // than the UI thread.
            HttpListenerContext context = listener.EndGetContext(ar);

            // Re-arms the listener at once so the next request is accepted while this one is
            // handled; without it only one request would ever be served.
            listener.BeginGetContext(HttpMainProcess, null); 

            HttpListenerResponse response = context.Response;
            response.AddHeader("Server", "ONLINEERP.EXE HTTP Server V1.0.0");
            HttpListenerRequest request = context.Request;
            string path = request.Url.LocalPath;

            // Drops one leading separator so the first split segment is the command name, e.g.
            // "/postmessage" becomes "postmessage".
            if (path.StartsWith("/") || path.StartsWith("\\")) path = path.Substring(1);

            StringBuilder buffer = new StringBuilder("HttpRequest Output:");
            buffer.AppendLine(path);

            // Splits into at most two parts, command and remainder, e.g. "postmessage/a/b" gives
            // ["postmessage", "a/b"].
            string[] urls = path.Split(new char[] { '/', '\\' }, 2);

            // Only local requests act, and only once Start has created the form; any other request
            // still gets the plain-text echo below.
            if (_mainForm != null && urls.Length > 0 && request.IsLocal)
            {
                string url = urls[0].ToLower();
                //傳送訊息： http://127.0.0.1:9800/postmessage?OPENFORM=AACZ020&FLAGTEST=TRUE
                if (url.ToLower() == "postmessage")
                {
                    // A missing OPENFORM key yields null, which the IsNullOrEmpty check skips.
                    string openForm = request.QueryString["OPENFORM"];
                    //取得視窗：
                    if (!string.IsNullOrEmpty(openForm) && _mainForm.IsHandleCreated)
                    {
                        // The prefix marks the text as an open-form command for the main form's
                        // WM_COPYDATA handling, e.g. OPENFORM=ABC is sent as "OPENFORM:ABC".
                        openForm = "OPENFORM:" + openForm;
                        Trace.WriteLine("Program.HttpMainProcess.Data=" + openForm);
                        //發送訊號：
                        byte[] data = Encoding.Default.GetBytes(openForm);
                        COPYDATASTRUCT cds;
                        cds.dwData = (IntPtr)100;
                        cds.lpData = openForm;
                        // cData is the default-encoding byte length plus one, leaving room for a
                        // terminating null.
                        cds.cData = data.Length + 1;
                        // SendMessage blocks this thread-pool thread until the UI thread has
                        // processed the message.
                        User32.SendMessage(_mainForm.Handle, User32.WM_COPYDATA, 0, ref cds);
                    }
                }
            }

            // The reply is always "HttpRequest Output:", the path and a timestamp, whether or not
            // a message was sent.
            buffer.AppendLine(DateTime.Now.ToString());

            response.ContentType = "text/plain;charset=UTF-8";
            byte[] outputBuffer = Encoding.UTF8.GetBytes(buffer.ToString());
            try
            {
                // Disposing the output stream finishes the response; a write failure, such as a
                // client that already disconnected, is only traced.
                using (Stream output = response.OutputStream)
                {
                    output.Write(outputBuffer, 0, outputBuffer.Length);
                }
            }
            catch (Exception error)
            {
                Trace.WriteLine("Program.HttpMainProcess.Error=" + error.Message);
            }
        }

        /// <summary>
        /// 應用程式的主進入點。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //限制某電腦使用者，只能啟用一個程式
            _mutex = new Mutex(true, Application.ProductName + "-" + Environment.UserName, out bool createdNew);
            // The mutex name joins product name and user name, so each Windows user gets one
            // instance while other users on the same machine can run their own; when it already
            // exists, the else branch hands the request to the running copy.
            if (createdNew)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Arguments are copied into a list so they can be searched with Contains and
                // IndexOf; the original array is still used for the relaunch.
                var argList = new List<string>();
                if (args != null && args.Length > 0)
                {
                    argList.AddRange(args);
                }

                #region 參數判斷
                // -Q skips environment setup, but the auto-login branch below resets it to false.
                bool isQuitEnvironment = argList.Contains("-Q");   //強制不執行環境設定
                bool isPOS = argList.Contains("-P");               //是否要使用POS模式

                // Becomes true when the update check reports an upgrade or the browser-emulation
                // registry values are rewritten; then the process relaunches instead of calling
                // Start.
                bool upgrade = false;//升級程式

                string localPath = string.Empty;
                string systemAddress = "";
                string selectLanguage = "";
                // Fallback language, replaced by the UI culture when SelectLanguage is unset and
                // by the Language setting when that is present.
                string language = "ZH-CN";

                #region 系統資料變數
                string defaultCompNo = ConfigHelper.AppSettings["DefaultComp"];
                string defaultDep = ConfigHelper.AppSettings["DefaultDep"];
                string defaultUser = string.Empty;
                string defaultPassword = string.Empty;
                #endregion

                #region 語系設定
                selectLanguage = ConfigHelper.AppSettings["SelectLanguage"];

                // When no SelectLanguage is stored, it is derived from the UI culture:
                // "zh-Hans-CN" becomes "zh-CN", "zh-HK" becomes "zh-TW", and "en-US" stays as it
                // is.
                if (string.IsNullOrEmpty(selectLanguage))
                {
                    selectLanguage = Thread.CurrentThread.CurrentUICulture.Name;

                    if (selectLanguage.StartsWith("zh-Hans"))
                    {
                        selectLanguage = "zh-CN";
                    }

                    if (selectLanguage.StartsWith("zh-") && (selectLanguage != "zh-CN"))
                    {
                        selectLanguage = "zh-TW";
                    }
                    language = selectLanguage.ToUpper();

                    if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["Language"]))
                    {
                        // Appends the configured Language with its first part lowercased, e.g.
                        // culture zh-TW and Language "EN-US" give "zh-TW,en-US"; Language is read
                        // as two hyphen-separated parts.
                        selectLanguage = selectLanguage + "," + ConfigHelper.AppSettings["Language"].Split('-')[0].ToLower() + '-' + ConfigHelper.AppSettings["Language"].Split('-')[1];
                    }
                    // Storing the result means later starts skip this derivation.
                    ConfigHelper.AppSettings["SelectLanguage"] = selectLanguage;
                }

                // A configured Language wins for the UI language even when SelectLanguage was
                // already stored.
                if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["Language"]))
                {
                    language = ConfigHelper.AppSettings["Language"];
                }
                #endregion

                #region 系統字型設定
                ApplicationHelper.SetupSystemFont();
                #endregion

                #region 語系設定
                // Culture is set here, before any form or message box is created, so resources
                // load in the chosen UI language.
                InitializeCultureInfo(language);
                #endregion

                #region 背景啟動參數
                //預設登陸方式：
                //是否採用離線登入
                bool isOffLineLogin = argList.Contains("-OFFLINE");
                //是否採用自動登入
                bool isAutoLogin = argList.Contains("-A");
                // Zero means no handle was passed; Start uses a nonzero value to turn on
                // SetParentMode.
                int priratecHandle = 0;
                string pAutoOpenPgm = GetPgmByArgs(ref argList);
                // In offline mode the second argument is taken as the user name, e.g. "-OFFLINE
                // user1" gives user1.
                if (isOffLineLogin && argList.Count > 1)
                {
                    defaultUser = argList[1];
                }

                if (argList.Contains("-HR44"))
                {
                    IsHrCaseFullScreen = true;
                }
                else
                {
                    IsHrCaseFullScreen = false;
                }

                // Auto-login runs only outside POS and offline modes, and only while no listener
                // exists yet.
                if (!isPOS && !isOffLineLogin && isAutoLogin && listener == null)
                {
                    int n = argList.IndexOf("-A");
                    if (n > -1)
                    {
                        try
                        {
                            // Reads three values after -A: company, user and password. With "-A
                            // C01 u1" only, the company and user are set, the password read
                            // throws, and the error is just traced.
                            defaultCompNo = argList[n + 1];
                            defaultUser = argList[n + 2];
                            defaultPassword = argList[n + 3];
                        }
                        catch (Exception error)
                        {
                            Trace.WriteLine("ONLINE.Program.-A Error=" + error.Message);
                        }
                    }

                    // -HANDLE starts the HTTP listener on port 9800 for any host name, then reads
                    // the next argument as the integer handle; a missing or non-numeric value
                    // leaves it 0 while the listener keeps running.
                    if ((n = argList.IndexOf("-HANDLE")) > -1)
                    {
                        listener = new HttpListener();
                        string httpIP = "http://+:9800/";
                        listener.Prefixes.Add(httpIP);
                        listener.Start();
                        listener.BeginGetContext(HttpMainProcess, null);
                        try
                        { 
                            priratecHandle = Convert.ToInt32(argList[n + 1]); 
                        }
                        catch (Exception error)
                        {
                            Trace.WriteLine("ONLINE.Program.-Handle Error=" + error.Message);
                        }                       
                    }

                    // Auto-login always goes through the welcome and update path, even when -Q was
                    // given.
                    isQuitEnvironment = false;
                }
                #endregion

                #region 原只採用安裝環境設定網站設定(現可在SYSUserSetForm維護)
                // Falls back to siteUrl.xml beside the executable only when no SystemAddress is
                // stored.
                if (String.IsNullOrEmpty(ConfigHelper.AppSettings["SystemAddress"]))
                {
                    //判定執行程式的路徑，是否有網站設定檔
                    var xmlPath = Application.StartupPath + "\\siteUrl.xml";
                    if (System.IO.File.Exists(xmlPath))
                    {
                        var ds = new System.Data.DataSet();
                        ds.ReadXml(xmlPath);
                        ds.AcceptChanges();
                        //確定含有資料，再把登入資料設定進系統：
                        if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                        {
                            if (!ds.Tables[0].Rows[0]["UrlAdr"].ToString().EndsWith("/"))
                            {
                                ds.Tables[0].Rows[0]["UrlAdr"] = ds.Tables[0].Rows[0]["UrlAdr"].ToString() + "/";
                            }
                            ConfigHelper.AppSettings["SystemAddress"] = ds.Tables[0].Rows[0]["UrlAdr"].ToString();
                        }
                    }
                }
                #endregion

                #region 環境設定作業
                // With -Q, only paths and address are resolved; the welcome form, update check and
                // .DAT file are skipped.
                if (isQuitEnvironment)
                {
                    // localPath always ends in a backslash, so file names from the update manifest
                    // can be appended directly.
                    localPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\";
                    systemAddress = ConfigHelper.AppSettings["SystemAddress"];
                }
                //採用線上
                else 
                {
                    //1.從安裝參數指定資料庫環境(使用此方式登入，將採單機模式)
                    if (isOffLineLogin || (ConfigHelper.AppSettings["ISOFFLINE"] == "T"))
                    { ConnectionHelper.CurrentState = ConnectionState.Standalone; }

                    //2.彈出welcome視窗(裡面設定連線資料庫設置)
                    using (CMInitialize welcome = new CMInitialize())
                    {
                        // The welcome form is shown non-modally and DoEvents lets it paint before
                        // the blocking network work starts.
                        welcome.Show();
                        Application.DoEvents();
                        //如果有輸入環境設定，則不採用安裝環境設定：
                        if (String.IsNullOrEmpty(ConfigHelper.AppSettings["SystemAddress"]) && !OpenEnvironment(welcome))
                        {
                            //結束應用程式
                            return;
                        }
                        // Read after the environment dialog, which may have just stored
                        // SystemAddress.
                        localPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\";
                        systemAddress = ConfigHelper.AppSettings["SystemAddress"];

                        #region 檢查檔案及更新
                        //系統檢查檔案更新資訊
                        if (ConnectionHelper.CurrentState != ConnectionState.Standalone)
                        {
                            try
                            {
                                // If the network check fails, the launcher in the parent folder is
                                // started with -R and Main returns without running the main form.
                                if (!ApplicationHelper.CheckNet(String.Empty, 10))
                                {
                                    string securityPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\..\OnlineLauncher.exe";
                                    if (System.IO.File.Exists(securityPath))
                                    {
                                        System.Diagnostics.Process.Start(securityPath, "-R");
                                    }
                                    return;
                                }

                                // Probes the server's login page with a 500000 ms timeout; the
                                // response is closed at once because only reachability counts, and
                                // a failure raises WebException, handled below.
                                HttpWebRequest loginHttpWebRequest = HttpWebRequest.Create(systemAddress + @"//Login.aspx") as HttpWebRequest;
                                loginHttpWebRequest.Timeout = 500000;
                                loginHttpWebRequest.GetResponse().Close();

                                // Decides per manifest node whether to check it. A node whose
                                // Download attribute is IfNotExist or Always, or whose FileName is
                                // one of the two named zips, returns true. Otherwise any child
                                // .dll found locally returns false unless its setting, keyed by
                                // name without ".dll", holds a date no more than 90 days old.
                                AssemblyCensor.CheckDownload = n =>
                                {
                                    var checkDownload = true;
                                    if (n.Attributes["Download"] != null)
                                    {
                                        if (n.Attributes["Download"].Value == "IfNotExist" || n.Attributes["Download"].Value == "Always")
                                        {
                                            checkDownload = false;
                                        }
                                    }
                                    if (checkDownload && (n.Attributes["FileName"].Value == "DRPWINSPC.zip" || n.Attributes["FileName"].Value == "ONLINEERP.zip"))
                                    {
                                        checkDownload = false;
                                    }
                                    if (checkDownload)
                                    {
                                        foreach (XmlNode file in n.ChildNodes)
                                        {
                                            // The file name is the text of the child node's first
                                            // child element.
                                            string fileName = file.ChildNodes[0].InnerText;
                                            if (fileName.EndsWith(".dll") && System.IO.File.Exists(localPath + fileName))
                                            {
                                                fileName = fileName.Substring(0, fileName.Length - 4);
                                                if (ConfigHelper.AppSettings[fileName] != null)
                                                {
                                                    //90天
                                                    if (Convert.ToDateTime(ConfigHelper.AppSettings[fileName]) >= DateTime.Today.AddDays(-90))
                                                    {
                                                        continue;
                                                    }
                                                }
                                                return false;
                                            }
                                        }
                                    }
                                    return true;
                                };

                                // The language argument joins both values, e.g.
                                // "ZH-TW;zh-TW,en-US"; the product type is "POS" or empty, and the
                                // return value sets the upgrade flag.
                                upgrade = AssemblyCensor.Checkup(systemAddress, localPath, language + (selectLanguage == null ? "" : ";" + selectLanguage), AssemblyCensor.BrowserType.WinForm, isPOS ? "POS" : "");
                            }
                            catch (WebException webError)
                            {
                                // The network message follows the UI culture and defaults to
                                // Simplified Chinese; for an HTTP error status it is replaced with
                                // an environment-reset message chosen by the language value
                                // instead.
                                var errorMessage = string.Format("WEB站点: {0}\r\n网络出现异常,请检查", systemAddress);
                                if (CaseInsensitiveComparer.Default.Compare(Thread.CurrentThread.CurrentUICulture.Name, "ZH-TW") == 0)
                                {
                                    errorMessage = string.Format("WEB站點: {0}\r\n網路出現異常,請檢查", systemAddress);
                                }
                                else if (CaseInsensitiveComparer.Default.Compare(Thread.CurrentThread.CurrentUICulture.Name, "EN-US") == 0)
                                {
                                    errorMessage = string.Format("WEB Site: {0}\r\nNetwork error,pls check your web site.", systemAddress);
                                }

                                if (webError.Status == WebExceptionStatus.ProtocolError)
                                {
                                    errorMessage = "环境异常，请重新做环境设定";
                                    if (CaseInsensitiveComparer.Default.Compare(language, "ZH-TW") == 0)
                                    {
                                        errorMessage = "環境異常，請重新做環境設定";
                                    }
                                    else if (CaseInsensitiveComparer.Default.Compare(language, "EN-US") == 0)
                                    {
                                        errorMessage = "Environment error, please reset the environment settings.";
                                    }
                                }

                                // After the message, the launcher is started with -R and the
                                // server's user-settings page opens in Internet Explorer; Main
                                // then returns without running the main form.
                                CMessageBox.Show(errorMessage);
                                var securityPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\..\OnlineLauncher.exe";
                                if (System.IO.File.Exists(securityPath))
                                {
                                    System.Diagnostics.Process.Start(securityPath, "-R");
                                }
                                Process localhostuser = new Process();
                                localhostuser.StartInfo.FileName = "IEXPLORE.EXE";
                                localhostuser.StartInfo.Arguments = systemAddress + @"SYSUserSet.aspx";
                                localhostuser.Start();
                                return;
                            }
                            catch (Exception appError)
                            {
                                var errorMessage = string.Empty;
                                // An ApplicationException shows only its own message; for other
                                // exceptions a localized header is added only for ZH-TW or EN-US,
                                // so other languages get just the message.
                                if (!(appError is ApplicationException))
                                {
                                    if (CaseInsensitiveComparer.Default.Compare(language, "ZH-TW") == 0)
                                    {
                                        errorMessage = string.Format("WEB站點: {0}\r\n\r\nERP系統設置有問題，請重新設置！", systemAddress);
                                    }
                                    else if (CaseInsensitiveComparer.Default.Compare(language, "EN-US") == 0)
                                    {
                                        errorMessage = string.Format("WEB Site: {0}\r\n\r\nSettings Error,Please Reset!", systemAddress);
                                    }
                                }

                                errorMessage += "\r\n" + appError.Message;

                                CMessageBox.Show(errorMessage);

                                var securityPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\..\OnlineLauncher.exe";
                                if (System.IO.File.Exists(securityPath))
                                {
                                    System.Diagnostics.Process.Start(securityPath, "-R");
                                }
                                Process localhostuser = new Process();
                                localhostuser.StartInfo.FileName = "IEXPLORE.EXE";
                                localhostuser.StartInfo.Arguments = systemAddress + @"SYSUserSet.aspx";
                                localhostuser.Start();
                                return;
                            }
                        }
                        #endregion
                        // Stores localPath in a .DAT file under the local application data folder,
                        // overwriting it on every online start, standalone included, that gets
                        // past the checks.
                        using (StreamWriter localPathFile = File.CreateText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\ONLINEERP.DAT"))
                        {
                            localPathFile.Write(localPath);
                        }
                    }
                }
                #endregion
                #endregion

                #region 將此程式加入機碼中, 作為HTML Control的IE控制項版本
                try
                {
                    // Writes both the native and the WOW6432Node registry views so 32-bit and
                    // 64-bit processes both see the setting.
                    string[] wow = new string[] { "", @"\WOW6432Node" };
                    string value = "11001";
                    foreach (string s in wow)
                    {
                        RegistryKey localMachine = Registry.LocalMachine;
                        RegistryKey regKeyAppVersion =
                            localMachine.OpenSubKey(@"SOFTWARE" + s + @"\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION", true);
                        string v;
                        // Convert.ToString turns a missing value into an empty string, so an
                        // absent entry counts as different and gets written.
                        v = Convert.ToString(regKeyAppVersion.GetValue("ONLINEERP64.exe"));
                        if (string.IsNullOrEmpty(v) || v != value)
                        {
                            // Each rewrite sets upgrade, so the process relaunches; any exception
                            // here, such as a missing key or no write access to the machine hive,
                            // is ignored.
                            regKeyAppVersion.SetValue("ONLINEERP64.exe", value, RegistryValueKind.DWord);
                            upgrade = true;
                        }
                        v = Convert.ToString(regKeyAppVersion.GetValue("ONLINEERP.exe"));
                        if (string.IsNullOrEmpty(v) || v != value)
                        {
                            regKeyAppVersion.SetValue("ONLINEERP.exe", value, RegistryValueKind.DWord);
                            upgrade = true;
                        }
                    }
                }
                catch { }
                #endregion

                // Start blocks in Application.Run until the main form closes.
                if (!upgrade)
                {
                    //傳入參數，將採啟動畫面        
                    Start(localPath, systemAddress, language, isPOS ? "POS" : "", defaultCompNo, defaultDep, defaultUser, defaultPassword, isAutoLogin, pAutoOpenPgm, priratecHandle);
                }
                else
                {
                    Assembly ass = Assembly.GetEntryAssembly();

                    string exeFile = ass.GetName().Name + ".exe";
                    string argString = string.Empty;
                    // Rebuilds the original arguments, quoting those without a dash, e.g.
                    // {"-A","C01","my user"} becomes "-A \"C01\" \"my user\" ".
                    foreach (string arg in args)
                    {
                        if (!arg.StartsWith("-"))
                        {
                            argString += string.Format("\"{0}\" ", arg);
                        }
                        else
                        {
                            argString += arg + " ";
                        }
                    }
                    Trace.WriteLine("Online.Program.Main.Process.Args=" + argString);
                    // The entry exe's own path (localPath + exeFile on Windows): Mono takes the "\\" that localPath ends in as part of the file name.
                    Process.Start(ass.Location, argString);
                }

                // Reached after the main form closes or after the relaunch was started, giving up
                // this instance's ownership.
                if (_mutex != null)
                {
                    _mutex.ReleaseMutex();
                }
            }
            else
            {
                //程式已開啟：將要開啟的畫面交給已開啟的程式
                var argList = new List<string>();
                if (args != null && args.Length > 0)
                {
                    argList.AddRange(args);
                    // The second instance forwards only a program picked by GetPgmByArgs; an empty
                    // result skips the file and the message.
                    string jumpPgm = GetPgmByArgs(ref argList);
                    if (!string.IsNullOrEmpty(jumpPgm) && jumpPgm.Trim() != "")
                    {
                        try
                        {
                            XmlDocument jumpXml = new XmlDocument();
                            // The program name is wrapped in a one-element XML document, saved
                            // next to the executing assembly before the message is sent.
                            jumpXml.LoadXml("<?xml version=\"1.0\" standalone=\"yes\"?><ROOT> <JUMPPGM PGM='" + jumpPgm + "' /></ROOT>");
                            jumpXml.Save(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "aliJumpPgmXml.xml"));
                            // FindWindow matches the exact window title and returns zero when
                            // nothing matches, in which case no message is sent; any failure in
                            // this block is ignored.
                            int handle = (int)User32.FindWindow(null, "ONLINE ERP");
                            if (handle > 0)
                            {
                                User32.SendMessage(new IntPtr(handle), WM_ALIOPEN, 1, 147147147);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Brings the running instance forward whether or not a program was forwarded.
                CInteraction.AppActivate("ONLINE ERP");
            }
        }

        /// <summary>
        /// Picks the program to open. Without -HANDLE but with -R, it is the first argument, e.g.
        /// ["ABC","-R"] gives "ABC". Otherwise it is the argument after -R, as long as -R is not
        /// first, e.g. [..., "-HANDLE","5","-R","ABC"] gives "ABC". A result starting with "-"
        /// becomes empty, so ["-R","ABC"] without -HANDLE gives "". The list is not changed.
        /// </summary>
        private static string GetPgmByArgs(ref List<string> pList)
        {
            string result = "";
            if (!pList.Contains("-HANDLE") && pList.Contains("-R"))
            {
                result = pList[0];
            }
            else
            {
                int indexR = pList.IndexOf("-R");
                if (indexR > 0 && indexR + 1 < pList.Count)
                {
                    result = pList[indexR + 1];
                }
            }
            if (result.StartsWith("-"))
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// 開始執行：啟動ALIOL的視窗
        /// </summary>
        /// <param name="localPath">local的路徑</param>
        /// <param name="systemAddress">cloud的IP</param>
        /// <param name="language">語言別</param>
        /// <param name="prdType">AliOnline：POS表示使用POS模式</param>
        /// <param name="priratecHandle">priratec的主程式ID</param>
        private static void Start(string localPath, string systemAddress, string language, string prdType, string defaultCompNo, string defaultDep, string defaultUser, string defaultPassword, bool pIsAutoLogin, string pAutoOpenPgm, int priratecHandle)
        {
            // Configuration is initialized before CMMain is constructed so the form starts with
            // the server address, local path and language in place.
            ApplicationHelper.InitializeConfiguration("ERP", systemAddress, localPath, language);
            // Removing before adding keeps the handler attached only once, even if Start runs
            // again in the same process.
            Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            //開啟程式視窗：
            _mainForm = new CMMain();
            _mainForm.PrdType = prdType;
            // Standalone mode opens the sale program by default unless a program was requested on
            // the command line.
            if (ConnectionHelper.CurrentState == ConnectionState.Standalone)
            {
                _mainForm.DefaultPGM = "POSSale";
            }

            _mainForm.DefaultCompNo = defaultCompNo;
            _mainForm.DefaultDep = defaultDep;
            _mainForm.DefaultUser = defaultUser;
            _mainForm.DefaultPassword = defaultPassword;
            _mainForm.PriratecHandle = priratecHandle;
            _mainForm.IsAutoLogin = pIsAutoLogin;
            //回傳值為外部參數：
            if (pAutoOpenPgm.Trim() != "")
            {
                //開啟：
                _mainForm.DefaultPGM = pAutoOpenPgm;
                // Parent mode is on only when a nonzero handle came with -HANDLE.
                _mainForm.SetParentMode = !(priratecHandle == 0);
            }

            // Message boxes are tied to the main form before the message loop starts.
            CMessageBox.SetMainForm(_mainForm);
            Application.Run(_mainForm);
        }

        /// <summary>
        /// Lets BeginInvoke queue InvokeLogoutSystem onto the main form's UI thread.
        /// </summary>
        private delegate void InvokeDelegate();

        /// <summary>
        /// Runs on the UI thread through BeginInvoke, so logout happens after the exception handler
        /// has returned.
        /// </summary>
        private static void InvokeLogoutSystem()
        {
            if (_mainForm != null)
            {
                _mainForm.LogoutSystem();
            }
        }

        /// <summary>
        /// 主程式的全域找不到的錯誤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Checks the outer exception's message against exact resource codes first, then
            // unwraps one level of InnerException for the authorization-prefix and general cases.
            Exception error = e.Exception;
            #region 判斷讀取資料庫連線不成功
            //讀取資料庫連線不成功
            if (error.Message == "RCID=COMMON.HINT.DATABASEINVALID")
            {
                // The resource key is the message without "RCID=", e.g.
                // "RCID=COMMON.HINT.DATABASEINVALID" looks up "COMMON.HINT.DATABASEINVALID".
                CMessageBox.Show(ResourceHelper.ResourceManager[error.Message.Replace("RCID=", "")]);
                if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["SystemAddress"]))
                {
                    Process localhostuser = new Process();
                    localhostuser.StartInfo.FileName = "IEXPLORE.EXE";
                    localhostuser.StartInfo.Arguments = ConfigHelper.AppSettings["SystemAddress"] + @"SYSUserSet.aspx";
                    localhostuser.Start();
                }
                // Kill ends the process at once, with no further cleanup or message handling.
                Process.GetCurrentProcess().Kill();
                return;
            }
            #region 公司別無法使用
            if (error.Message == "RCID=COMMON.HINT.COMPNOINVALID")
            {
                CMessageBox.Show(ResourceHelper.ResourceManager[error.Message.Replace("RCID=", "")]);
                // Clears the login id and releases the mutex before Restart so the new process can
                // own it; setting it null stops a later call from releasing it twice.
                LoginUserHelper.LOGINID = string.Empty;
                if (_mutex != null)
                {
                    _mutex.ReleaseMutex();
                    _mutex = null;
                }
                System.Windows.Forms.Application.Restart();
                return;
            }
            #endregion
            #region 已超過試用期限或檢查次數
            // Registration and trial errors open the server's registration page and then end the
            // process.
            if (error.Message == "RCID=COMMON.HINT.REGERRKEY" || error.Message == "RCID=COMMON.HINT.REGERRMSG_MAC" || error.Message == "RCID=COMMON.HINT.REGERRMSG_INVALID" || error.Message == "RCID=SYS.REGISTER.REGCHECK_ERR"
                || error.Message.Contains("SYS.REGISTER.RESULT11"))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager[error.Message.Replace("RCID=", "")]);
                if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["SystemAddress"]))
                {
                    Process localhostuser = new Process();
                    localhostuser.StartInfo.FileName = "IEXPLORE.EXE";
                    localhostuser.StartInfo.Arguments = ConfigHelper.AppSettings["SystemAddress"] + @"Public/Register.aspx";
                    localhostuser.Start();
                }
                Process.GetCurrentProcess().Kill();
                return;
            }
            #endregion
            #endregion
            // Only one level is unwrapped; deeper inner exceptions are not examined.
            if (error.InnerException != null)
            {
                error = error.InnerException;
            }
            // IndexOf(...) == 0 tests that the message starts with the code, so a message with
            // extra text after the code still matches here.
            if (error.Message.IndexOf("RCID=COMMON.HINT.AUTHTIMEOUT") == 0 ||
                error.Message.IndexOf("RCID=COMMON.HINT.AUTHVIOLATION") == 0 ||
                error.Message.IndexOf("RCID=COMMON.HINT.AUTHFORCEOUT") == 0 ||
                error.Message.IndexOf("RCID=COMMON.HINT.AUTHINVALID") == 0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager[error.Message.Replace("RCID=", "")]);
                if (_mainForm != null)
                {
                    // Logout is queued rather than run inline; with no main form, the login id is
                    // cleared and the application restarts.
                    _mainForm.BeginInvoke(new InvokeDelegate(InvokeLogoutSystem));
                }
                else
                {
                    LoginUserHelper.LOGINID = string.Empty;
                    System.Windows.Forms.Application.Restart();
                }
            }
            else
            {
                // Every error except the bill-closed message first tries to lock the current
                // form's key control.
                if (error.Message != ResourceCenter.ResourceManager["COMMON.HINT.HASCLOSEBILL"])
                {
                    LockKey();
                }

                // A SqlException with Number -2 is a command timeout and gets its own message plus
                // the full detail.
                if (error is SqlException && (error as SqlException).Number == -2)
                {
                    CMessageBox.ShowDetail(ResourceHelper.ResourceManager["COMMON.HINT.SQL_TIMEOUT_MESSAGE"], CExceptionHelper.GetExceptionMessage(error));
                    LogError(CExceptionHelper.GetExceptionMessage(error));
                }
                //檢查版控問題
                else if (error.Message.Contains("SYS.REGISTER"))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager[error.Message]);
                    LogError(CExceptionHelper.GetExceptionMessage(error));
                }
                else if (error is BadImageFormatException)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.UNSUPPORT_X64"]);
                    LogError(CExceptionHelper.GetExceptionMessage(error));
                }
                else if (error.Message.Contains("Current error in CRMClientSink.ProcessMessage()"))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.BARBOX.ERROR38"]);
                    LogError(CExceptionHelper.GetExceptionMessage(error));
                }
                else
                {
                    // Long messages are cut for the dialog, e.g. an 80-character message shows its
                    // first 50 characters plus "...", while the full exception text is still
                    // passed as detail and logged.
                    var errorMessage = ResourceHelper.ResourceManager[error.Message];
                    if (errorMessage.Length > 50)
                    {
                        errorMessage = errorMessage.Substring(0, 50) + "...";
                    }
                    CMessageBox.ShowDetail(CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE") + "\r\n\r\n" + errorMessage, CExceptionHelper.GetExceptionMessage(error));
                    LogError(CExceptionHelper.GetExceptionMessage(error));
                }
            }
        }

        /// <summary>
        /// Shows the environment dialog modally over the given form and returns true only when it
        /// closes with OK; the dialog is disposed either way.
        /// </summary>
        private static bool OpenEnvironment(Form parent)
        {
            using (CMEnvironment env = new CMEnvironment())
            {
                env.StartPosition = FormStartPosition.CenterScreen;
                env.Text = "ONLINE ERP";
                env.ShowInTaskbar = false;
                if (env.ShowDialog(parent) == DialogResult.OK)
                {
                    return true;
                }
            }
            return false;
        }

        private static void InitializeCultureInfo(string language)
        {
            // Formatting culture is always en-US, so dates and numbers parse and print the same
            // way whichever UI language is chosen.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            // Comparison ignores case, so "zh-tw" matches; any value other than ZH-TW or EN-US,
            // such as "JA-JP", falls back to zh-CN.
            if (CaseInsensitiveComparer.Default.Compare(language, "ZH-TW") == 0)
            {
                CultureInfo tw = new CultureInfo("zh-TW");
                Thread.CurrentThread.CurrentUICulture = tw;
            }
            else if (CaseInsensitiveComparer.Default.Compare(language, "EN-US") == 0)
            {
                CultureInfo us = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = us;
            }
            else
            {
                CultureInfo cn = new CultureInfo("zh-CN");
                Thread.CurrentThread.CurrentUICulture = cn;
            }
        }

        private static void LogError(string error)
        {
            // The log sits in the startup folder; a new file first gets a "Create Log" header
            // line, and each entry is then a timestamp, the text and a blank line.
            var filePath = Path.GetFullPath(Application.StartupPath + "\\error.log");
            if (!File.Exists(filePath))
            {
                using (StreamWriter createFile = File.CreateText(filePath))
                {
                    createFile.WriteLine(string.Format("{0} Create Log", DateTime.Now.ToString()));
                }
            }
            using (StreamWriter writerFile = File.AppendText(filePath))
            {
                writerFile.WriteLine(DateTime.Now.ToString());
                writerFile.WriteLine(error);
                writerFile.WriteLine();
            }
        }

        /// <summary>
        /// Only when ErrorReadOnly is "T" does it disable the current form's key control, and only
        /// when that control is a CBaseKEY; it returns true just in that case.
        /// </summary>
        private static bool LockKey()
        {
            if (XmlConfig.AppSettings["ErrorReadOnly"] == "T")
            {
                if (_mainForm.CurrentFormInfo != null)
                {
                    CUserControl ctl = _mainForm.CurrentFormInfo.Control as CUserControl;
                    if (ctl != null)
                    {
                        var bctl = ctl.KeyControl as CBaseKEY;
                        if (bctl != null)
                        {
                            bctl.Enabled = false;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
