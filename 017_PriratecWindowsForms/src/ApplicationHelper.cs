/*
 * Prepares a Windows Forms client and keeps it running: it sets culture and fonts, loads resource,
 * app, query and local-data XML files, configures .NET Remoting, installs a global UI exception
 * handler and records the logged-in user. The static flag HasSetuped is shared by the
 * configuration and login methods. It makes repeat calls skip the heavy loading until the company,
 * department group, login or user changes. InitializeLoginUser reads settings such as
 * LocalDataInterval from XmlConfig, which InitializeAppConfig fills, so configuration is expected
 * to run first. Three System.Threading timers run as self-rearming one-shots: each tick stops its
 * timer, does its work, then schedules the next single fire in a finally block, so ticks of one
 * timer do not overlap.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Common.CommonHelper;
using Priratec.PLM.Design.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.ResourceMng;
using ConnectionState = Priratec.Global.ConnectionState;
using MessageBox = System.Windows.Forms.MessageBox;
using Thread = System.Threading.Thread;
using Timer = System.Threading.Timer;

#endregion

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 應用程式載入會用到的方法
    /// </summary>
    public sealed class ApplicationHelper
    {
        /// <summary>
        /// Result of the most recent login ping. It starts true and only LoginIDProcessTimer_Tick
        /// changes it: true after a successful request, false after a WebException, and unchanged
        /// after any other error.
        /// </summary>
        public static bool ServerConectioning => _serverConectioning;
        /// <summary>
        /// Milliseconds between background saves of local data. InitializeLoginUser overwrites it
        /// with the LocalDataInterval setting, read in seconds and multiplied by 1000 only when a
        /// new timer is created; for example "600" becomes 600000 ms.
        /// </summary>
        private static int _localDataInterval = 3600000;
        /// <summary>
        /// Delay in milliseconds from the end of one login ping to the start of the next.
        /// </summary>
        private static int RunLoginIDInterval = 60000;
        /// <summary>
        /// Held for the whole of BackgroupProcessTimer_Tick so that a direct call to that public
        /// method cannot run at the same time as a timer tick.
        /// </summary>
        private static object ThreadLock = new object();
        private static bool _serverConectioning = true;

        /// <summary>
        /// A 64-bit process has 8-byte pointers, so this reports the bitness of the running process
        /// rather than of the operating system.
        /// </summary>
        public static bool Is64Bit => IntPtr.Size == 8;

        #region 是否支援客製EPOS 0.0與1.0

        /// <summary>
        /// Set by InitializeConfiguration for product "ERP" when online without an offline
        /// connection string, from the CHECK_OLD_POS query; it stays false if that query fails.
        /// </summary>
        public static bool SupportOldPosVersion = false;

        #endregion

        #region .Net Framework SP

        private static bool HasCheckDotNetSP = false;

        #endregion

        #region 遠端服務伺服器通道(RM）

        /// <summary>
        /// Becomes true only once remoting configuration has registered at least one channel; until
        /// then every InitializeRemotingConfig call runs RemotingConfiguration.Configure again.
        /// </summary>
        public static bool ChannelsHasSetuped = false;
        /// <summary>
        /// Shared gate: when true, both configuration methods and the loading part of
        /// InitializeLoginUser do nothing. InitializeLoginUser clears it on a change of company,
        /// department group, login or user, and sets it after local data is loaded.
        /// </summary>
        public static bool HasSetuped = false;
        /// <summary>
        /// Guards InitializeExceptionHandler separately from HasSetuped, so the handler is attached
        /// once no matter how the login state changes.
        /// </summary>
        private static bool HasSetuped1 = false;

        #endregion

        #region 重設語系檔資訊

        /// <summary>
        /// Saved by InitializeResource so that ResetResource can reload the same files for a new
        /// language; ResetResource skips the reload while this is empty.
        /// </summary>
        private static string ResourceFileFolder;
        private static string ResourceDataFile;

        #region 背景程序逾時期間

        /// <summary>
        /// One-shot timer behind the login ping; UpdateLoginID replaces it and each tick re-arms
        /// it.
        /// </summary>
        private static Timer LoginIDProcessTimer;

        /// <summary>
        /// Restarts the login ping only while the connection state is Online. Any existing timer is
        /// stopped and disposed, and a new one fires at once on a thread-pool thread. When offline
        /// nothing changes, so a timer that is already running keeps its schedule.
        /// </summary>
        public static void UpdateLoginID()
        {
            if (ConnectionHelper.CurrentState == ConnectionState.Online)
            {
                if (LoginIDProcessTimer != null)
                {
                    // A due time of Infinite stops the timer; the period argument has no effect
                    // because the timer never fires again.
                    LoginIDProcessTimer.Change(Timeout.Infinite, RunLoginIDInterval);  //停止Timer
                    LoginIDProcessTimer.Dispose();
                }

                // Started once the field holds it: the first tick reads the field at once.
                LoginIDProcessTimer = new Timer(LoginIDProcessTimer_Tick, null, Timeout.Infinite, Timeout.Infinite);
                // Due time 0 with no period gives one immediate tick; every later tick is
                // scheduled by the tick itself.
                LoginIDProcessTimer.Change(0, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Sends a GET request to SysMessageHelper.ashx under SystemAddress, passing the login id
        /// and NOUPTIMEOUT=T when no offline connection string is set (F otherwise). It records
        /// reachability in _serverConectioning, raises OnLoginIDUpdated whatever the outcome, and
        /// schedules the next ping RunLoginIDInterval ms after this one ends.
        /// </summary>
        private static void LoginIDProcessTimer_Tick(object sender)
        {
            try
            {
                // Keeps the timer idle while the request runs, which can take up to the 10-second
                // request timeout.
                LoginIDProcessTimer.Change(Timeout.Infinite, RunLoginIDInterval);  //停止Timer

                var systemAddress = XmlConfig.AppSettings["SystemAddress"];
                var url = systemAddress + "public/SysMessageHelper.ashx?NOUPTIMEOUT=" +
                          (string.IsNullOrEmpty(ConnectionHelper.OffLineConnString) ? "T" : "F") +
                          "&loginid=" + LoginUserHelper.LOGINID;

                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Credentials = CredentialCache.DefaultCredentials;
                request.Timeout = 10000;

                // The system default proxy is only used when it is a WebProxy; it is then given
                // the current user's credentials. Otherwise the request keeps its own proxy
                // setting.
                var proxy = WebRequest.DefaultWebProxy as WebProxy;
                if (proxy != null)
                {
                    proxy.Credentials = CredentialCache.DefaultCredentials;
                    request.Proxy = proxy;
                }

                // The response body is never read: the ping counts as successful if GetResponse
                // returns without throwing.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    response.Close();
                }

                _serverConectioning = true;
            }
            catch (Exception ex)
            {
                // Only network or HTTP failures mark the server unreachable; other exceptions are
                // logged but leave the previous flag value.
                if (ex is WebException)
                {
                    _serverConectioning = false;
                }

                // Logs the inner exception's message when there is one, otherwise the exception's
                // own message.
                LogEvent(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
            }
            finally
            {
                try
                {
                    // The timer state is null, so handlers receive a null sender. They run on a
                    // thread-pool thread, and any exception they throw is swallowed so that the
                    // re-arm below still happens.
                    OnLoginIDUpdated?.Invoke(sender, EventArgs.Empty);
                }
                catch
                {
                }

                // Schedules one more tick. The 60-second gap counts from the end of this tick, so
                // a slow request pushes later pings back instead of stacking them.
                LoginIDProcessTimer.Change(RunLoginIDInterval, Timeout.Infinite);
            }
        }

        #endregion

        /// <summary>
        /// One-shot timer that periodically saves every local data item; it is created by
        /// InitializeLoginUser and re-armed by BackgroupProcessTimer_Tick.
        /// </summary>
        private static Timer BackgroupProcessTimer;

        /// <summary>
        /// 設定系統字型
        /// </summary>
        public static void SetupSystemFont()
        {
            // LCID 1028 is zh-TW. This checks CurrentCulture, not CurrentUICulture;
            // InitializeCultureInfo always sets CurrentCulture to en-US, so the result depends on
            // whether that method has already run.
            var isTW = Thread.CurrentThread.CurrentCulture.LCID == 1028;

            // The normal font is the fallback used when DefaultFont is missing or empty.
            AppTheme.Font = isTW ? AppTheme.NormalFont_TW : AppTheme.NormalFont;

            if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["DefaultFont"]))
            {
                // The four preset names choose a theme font. Any other value is parsed by
                // FontConverter, for example "Arial, 10pt"; a value that does not convert to a
                // Font leaves AppTheme.Font null, and an unparsable string makes the conversion
                // throw.
                switch (ConfigHelper.AppSettings["DefaultFont"])
                {
                    case "Small":
                        AppTheme.Font = isTW ? AppTheme.SmallFont_TW : AppTheme.SmallFont;
                        break;
                    case "Normal":
                        AppTheme.Font = isTW ? AppTheme.NormalFont_TW : AppTheme.NormalFont;
                        break;
                    case "Large":
                        AppTheme.Font = isTW ? AppTheme.LargeFont_TW : AppTheme.LargeFont;
                        break;
                    case "ExtraLarge":
                        AppTheme.Font = isTW ? AppTheme.ExtraLargeFont_TW : AppTheme.ExtraLargeFont;
                        break;
                    default:
                        var fc = new FontConverter();
                        AppTheme.Font =
                            fc.ConvertFromString(ConfigHelper.AppSettings["DefaultFont"]) as Font;
                        break;
                }
            }
        }

        /// <summary>
        /// 無法判斷IIS, 呼叫URL若不是web site, 則會返回Exception錯誤碼
        /// </summary>
        /// <param name="url">要判斷的網址URL</param>
        /// <param name="timeout">timeout時間(秒), 預設3秒</param>
        /// <returns>回復成功返回true, 逾時或失敗返回false</returns>
        public static bool CheckNet(string url = "", int timeout = 3)
        {
            // Reports reachability by returning true or by throwing; this code path never returns
            // false.
            var result = true;

            // With no url, the probe target comes from SystemAddress, looked up first in
            // ConfigHelper and then in XmlConfig. If neither holds a value, the method returns
            // true without sending any request.
            if (string.IsNullOrEmpty(url))
            {
                var systemAddress = ConfigHelper.AppSettings["SystemAddress"];
                if (string.IsNullOrEmpty(systemAddress))
                {
                    systemAddress = Priratec.Common.CommonVar.XmlConfig.AppSettings["SystemAddress"];
                }

                if (string.IsNullOrEmpty(systemAddress))
                {
                    return result;
                }

                url = systemAddress + "\\public\\PDA_Update.js";
            }

            try
            {
                var webreq = WebRequest.Create(url) as HttpWebRequest;
                // The timeout is given in seconds; the default of 3 becomes 3000 ms.
                webreq.Timeout = timeout * 1000;
                // A HEAD request fetches headers only, so the probe does not download the file
                // body.
                webreq.Method = "head";

                using (var response = webreq.GetResponse() as HttpWebResponse)
                {
                }
            }
            catch (WebException e)
            {
                // A WebException that carries a response, such as an HTTP 404, still proves the
                // server answered, so the result is true. Without a response (a timeout, a
                // name-lookup failure or a refused connection) a new, empty WebException is
                // thrown. Other exception types propagate unchanged.
                result = e.Response != null;

                if (!result)
                {
                    throw new WebException();
                }
            }

            return result;
        }

        /// <summary>
        /// Raised after every login ping, successful or not, on the timer's thread-pool thread; UI
        /// handlers must marshal to the UI thread themselves.
        /// </summary>
        [Browsable(false)]
        public static event EventHandler OnLoginIDUpdated;

        /// <summary>
        /// 重設語系
        /// </summary>
        public static void ResetResource(string language)
        {
            try
            {
                // The reload runs only when the requested language differs from the current UI
                // culture name, ignoring case, so "zh-tw" against the current "zh-TW" does
                // nothing.
                if (CaseInsensitiveComparer.Default.Compare(Thread.CurrentThread.CurrentUICulture.Name, language) !=
                    0)
                {
                    InitializeCultureInfo(language);
                    if (!string.IsNullOrEmpty(ResourceFileFolder))
                    {
                        // The reload uses the file paths saved by InitializeResource and does not
                        // pass the custom resource file.
                        ResourceHelper.LoadXML(ResourceFileFolder, ResourceDataFile,
                                               Thread.CurrentThread.CurrentUICulture);
                    }

                    // The timestamp is refreshed even when no files were reloaded, once the
                    // culture has changed.
                    ResourceHelper.VersionDate = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so callers cannot tell that the
                // language switch failed.
                CMessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 初始化登入資訊

        /// <summary>
        /// 初始化登入資訊
        /// </summary>
        /// <param name="compNo">公司代號</param>
        /// <param name="depGroup">頁面群組集團代號</param>
        /// <param name="depRoot">群組可見最上層集團代號</param>
        /// <param name="depRo">登入者對應部門可看的集團代號範圍</param>
        /// <param name="depAndDown">由巡覽窗進入時做為部門可看資料範圍</param>
        /// <param name="loginId">登入者代號</param>
        /// <param name="userId">登入者代號</param>
        /// <param name="userName">登入者名稱</param>
        /// <param name="password">登入者密碼</param>
        /// <param name="roleId">登入者角色代號</param>
        /// <param name="loginModeId">作業模式</param>
        /// <param name="dep">登入者部門</param>
        /// <param name="depUp">登入者上層部門</param>
        /// <param name="enableUnicode">是否為統一編碼</param>
        public static void InitializeLoginUser(string compNo, string depGroup, string depRoot, string depRo, string depAndDown,
                                                   string loginId, string userId, string userName, string password,
                                                   string roleId,
                                                   string loginModeId, string dep, string depUp, bool enableUnicode, string caseId)
        {
            // Each check compares an argument with the value that is still current, before the
            // assignments below overwrite it, so this block must stay ahead of them. Any
            // difference clears HasSetuped and forces the loading section at the end of the method
            // to run again.
            if (compNo != CompHelper.Information.CompanyInfo.COMPNO)
            {
                HasSetuped = false;
            }

            if (depGroup != CompHelper.Information.CompanyInfo.DEP)
            {
                HasSetuped = false;
            }

            if (loginId != LoginUserHelper.LOGINID)
            {
                HasSetuped = false;
            }

            if (userId != LoginUserHelper.USERID)
            {
                HasSetuped = false;
            }

            #region 每次切換公司要重新初始化一次

            var info = CompHelper.Information.CompanyInfo;

            // Company data is rebuilt only when the company or the department group changes. The
            // fresh CompInfo gets empty voucher and property containers and then imports a
            // one-column row holding just DEP.
            if (info.COMPNO != compNo ||
                CompHelper.Information.CompanyInfo.DEP != depGroup)
            {
                CompHelper.Information = new CompInfo(compNo);
                CompHelper.Information.VoucherInfo = new VoucherInfo();
                CompHelper.Information.DRP_Prop = new Hashtable();

                var dtComp = new DataTable();
                dtComp.Columns.Add("DEP");
                var drComp = dtComp.NewRow();
                drComp["DEP"] = depGroup;

                dtComp.Rows.Add(drComp);
                CompHelper.Information.Import(drComp, null);
            }

            #endregion

            // These assignments run on every call, even when the loading section below is skipped.
            CompHelper.EnableUnicode = enableUnicode;

            LoginUserHelper.LOGINID = loginId;
            LoginUserHelper.USERID = userId;
            LoginUserHelper.USERNAME = userName;
            LoginUserHelper.DEP = dep;
            LoginUserHelper.DEPUP = depUp;
            LoginUserHelper.COMPNO = compNo;
            LoginUserHelper.LOGINMODE = loginModeId;
            LoginUserHelper.ROLEID = roleId;
            LoginUserHelper.DEPGROUP = depGroup;
            LoginUserHelper.DEPROOT = depRoot;
            LoginUserHelper.DEPRO = depRo;
            LoginUserHelper.DEPANDDOWN = depAndDown;

            // The old entry is removed first so that Add never meets an existing key.
            if (LoginUserHelper.ExtendedProperties.ContainsKey("PASSWORD"))
            {
                LoginUserHelper.ExtendedProperties.Remove("PASSWORD");
            }

            LoginUserHelper.ExtendedProperties.Add("PASSWORD", password);

            // Group information is refreshed on every call, before the HasSetuped check.
            CLocalDataManager.UpdateGroupInfo();
            if (!HasSetuped)
            {
                // Offline path: the login id is replaced with "SkipLoginCheck", local files are
                // loaded once and the method returns early. It therefore sets up no timers and no
                // case id, and does not attach the load-data handler.
                if (ConnectionHelper.CurrentState == ConnectionState.Offline)
                {
                    LoginUserHelper.LOGINID = "SkipLoginCheck";
                    CLocalDataManager.LoadLocalFile();
                    HasSetuped = true;
                    return;
                }

                var dtbeginTimer = DateTime.Now;
                // Removing before adding keeps exactly one subscription, however many times this
                // section runs.
                CLocalDataManager.OnLoadData -= CLocalDataManager_OnLoadData;
                CLocalDataManager.OnLoadData += CLocalDataManager_OnLoadData;

                // TryParse writes 0 when the setting is missing or not a number, which selects the
                // direct LoadLocalFile path further down.
                int.TryParse(XmlConfig.AppSettings["LocalDataInterval"], out _localDataInterval);
                // The old timer is stopped and the field cleared, so that a new timer is created
                // below with the newly read interval.
                if (BackgroupProcessTimer != null)
                {
                    BackgroupProcessTimer.Change(Timeout.Infinite, _localDataInterval); //停止Timer
                    BackgroupProcessTimer = null;
                }
                Trace.Write("ContainerTimeSpan-BackgroupProcessTimer:" + DateTime.Now.Subtract(dtbeginTimer).TotalMilliseconds);

                #region 清除記憶體Timer

                // ClearMemoryInterval is read in seconds. A value of 0, a negative value or an
                // invalid one leaves any existing memory timer untouched and creates none.
                if (XmlConfig.AppSettings["ClearMemoryInterval"] != null)
                {
                    int.TryParse(XmlConfig.AppSettings["ClearMemoryInterval"], out _clearMemoryInterval);

                    if (_clearMemoryInterval > 0)
                    {
                        // Converts to milliseconds, for example 300 becomes 300000. The new timer
                        // fires once after that delay and then re-arms itself.
                        _clearMemoryInterval *= 1000;
                        if (ClearMemoryProcessTimer != null)
                        {
                            ClearMemoryProcessTimer.Dispose();
                        }
                        ClearMemoryProcessTimer = new Timer(ClearMemoryProcessTimer_Tick, null, _clearMemoryInterval,
                                                            Timeout.Infinite);
                    }
                }

                #endregion

                // Dropping this item keeps it out of the collection that the background save loop
                // iterates.
                LocalDataHelper.LocalDataItems.Remove("PMARK_CHK");
                if (string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
                {
                    // When online, the case id comes from the server as the first ';'-separated
                    // field, so a reply of "A;B" sets CaseID to "A". An empty reply leaves both
                    // CaseID and QueryWinHelper.Version unchanged.
                    var caseData = CStringDataManager.GetString("BizData.rem",
                        new Dictionary<string, object>() {{"GET_CASE_ID", ""}});

                    if (!string.IsNullOrEmpty(caseData))
                    {
                        var sourceArray = caseData.Split(';');
                        CompInfo.CaseID = sourceArray[0];
                        QueryWinHelper.Version = "2.0";
                    }
                }
                else
                {
                    // With an offline connection string, the caseId argument is used as given and
                    // no server query is made.
                    QueryWinHelper.Version = "2.0";
                    CompInfo.CaseID = caseId;
                }

                LocalDataFileFormt.CDSFormat = CDSFormat.SCD;
                if (LocalDataFileFormt.CDSFormat == CDSFormat.CDS)
                {
                    var loginid = LoginUserHelper.USERID;
                    if (LoginUserHelper.ExtendedProperties.ContainsKey("LOGIN_DEP"))
                    {
                        loginid = "#" + LoginUserHelper.ExtendedProperties["LOGIN_DEP"].ToString() + "#";
                    }

                    var path = CLocalDataManager.GetFilePath() + "PRDT_BARCODE_" + loginid + ".cds";
                    if (File.Exists(path))
                    {
                        var ds = new DataSet();
                        var content = File.ReadAllText(path);
                        using (var reader = new MemoryStream(Encoding.UTF8.GetBytes(content)))
                        {
                            ds.ReadXmlSchema(reader);
                        }

                        if (ds.Tables.Count > 0)
                        {
                            // The cached barcode file is deleted when its schema's first table
                            // lacks an ITM column or its primary key does not have exactly four
                            // columns. The file name uses the user id, or "#" + LOGIN_DEP + "#"
                            // when that property exists.
                            if (!ds.Tables[0].Columns.Contains("ITM") || ds.Tables[0].PrimaryKey.Length != 4)
                            {
                                File.Delete(path);
                            }
                        }
                    }
                }

                dtbeginTimer = DateTime.Now;
                // An interval of zero or less loads local files synchronously and starts no timer.
                // Otherwise LoadLocalFileNonUpdate runs and a background timer starts, first
                // firing after 5 seconds.
                if (_localDataInterval <= 0)
                {
                    CLocalDataManager.LoadLocalFile();
                }
                else
                {
                    CLocalDataManager.LoadLocalFileNonUpdate();
                    if (BackgroupProcessTimer == null)
                    {
                        // The seconds-to-milliseconds conversion happens only here, when a new
                        // timer is created; the interval was freshly re-read above, so it is not
                        // multiplied twice.
                        _localDataInterval *= 1000;
                        BackgroupProcessTimer = new Timer(BackgroupProcessTimer_Tick, null, 5000, Timeout.Infinite);
                    }
                }

                // Marking setup done makes later calls with the same company, group, login and
                // user skip this whole section.
                HasSetuped = true;

                Trace.Write("ContainerTimeSpan-LoadLocalFile:" + DateTime.Now.Subtract(dtbeginTimer).TotalMilliseconds);
            }
        }

        #endregion

        #region 清除記憶體

        /// <summary>
        /// Milliseconds between memory trims, taken from ClearMemoryInterval in seconds.
        /// </summary>
        private static int _clearMemoryInterval;
        private static Timer ClearMemoryProcessTimer;

        /// <summary>
        /// Passing -1 for both sizes asks Windows to trim the working set of the process as far as
        /// it can.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        private static extern int SetProcessWorkingSetSize(
            IntPtr process,
            int minSize,
            int maxSize);

        /// <summary>
        /// Stops the timer, runs ClearMemory, logs any failure and then schedules the next single
        /// run, using the same stop–work–re-arm pattern as the other timers.
        /// </summary>
        private static void ClearMemoryProcessTimer_Tick(object sender)
        {
            try
            {
                ClearMemoryProcessTimer.Change(Timeout.Infinite, _clearMemoryInterval); //停止Timer
                ClearMemory();
            }
            catch (Exception ex)
            {
                LogEvent(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
            }
            finally
            {
                if (ClearMemoryProcessTimer != null)
                {
                    ClearMemoryProcessTimer.Change(_clearMemoryInterval, Timeout.Infinite);
                }
            }
        }

        #endregion

        #region 區域檔案處理（每X分鐘更新本機端資料）server端的cds檔

        /// <summary>
        /// Saves every entry of LocalDataHelper.LocalDataItems through CLocalDataManager, pausing
        /// 200 ms between items. An exception on one item ends the round, so the remaining items
        /// wait for the next tick. The finally block schedules the next run _localDataInterval ms
        /// later.
        /// </summary>
        public static void BackgroupProcessTimer_Tick(Object sender)
        {
            lock (ThreadLock)
            {
                try
                {
                    //停止Timer
                    BackgroupProcessTimer.Change(Timeout.Infinite, _localDataInterval);
                    foreach (var localDataItem in LocalDataHelper.LocalDataItems)
                    {
                        CLocalDataManager.SaveLocalFile(localDataItem.Value);
                        Thread.Sleep(200);
                    }
                }
                catch (Exception ex)
                {
                    LogEvent(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                }
                finally
                {
                    // The null check covers a tick that starts after InitializeLoginUser has
                    // cleared the field while replacing the timer.
                    if (BackgroupProcessTimer != null)
                    {
                        BackgroupProcessTimer.Change(_localDataInterval, Timeout.Infinite);
                    }
                }
            }
        }

        /// <summary>
        /// Writes an Error entry under source "Priratec" in the Application log and creates the
        /// source first if it is missing. Any failure, such as lacking rights to create the source,
        /// is swallowed, so logging never throws.
        /// </summary>
        private static void LogEvent(string message)
        {
            try
            {
                if (!EventLog.SourceExists("Priratec"))
                {
                    EventLog.CreateEventSource("Priratec", "Application");
                }

                EventLog.WriteEntry("Priratec", message, EventLogEntryType.Error);
            }
            catch
            {
            }
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes for use inside a SQL string literal, and turns null into an
            // empty string: a'b becomes a''b.
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Runs before each local data item is loaded and adjusts its filter or column list by
        /// LocalDataID. Department-scoped items keep rows whose DEP is empty or equals the user's
        /// department; USERVIEW does the same with USR_NO and the user id. Items with other ids are
        /// left unchanged.
        /// </summary>
        private static void CLocalDataManager_OnLoadData(object sender, QueryItem queryItem)
        {
            switch (queryItem.LocalDataID)
            {
                case "UPPOS_ZD":
                    queryItem.Condition = " ISNULL(DEP,'')='' OR ISNULL(DEP,'')='" + EscapeSqlValue(LoginUserHelper.DEP) + "'";

                    break;
                case "UPPOS_DEF":
                    queryItem.Condition = " ISNULL(DEP,'')='' OR ISNULL(DEP,'')='" + EscapeSqlValue(LoginUserHelper.DEP) + "'";

                    break;
                case "UPPOS_DEFTP":
                    queryItem.Condition = " ISNULL(UPPOS_DEFTP.DEP,'')='' OR ISNULL(UPPOS_DEFTP.DEP,'')='" +
                                          EscapeSqlValue(LoginUserHelper.DEP) + "'";

                    break;
                case "UPPOS_ACT":
                    queryItem.Condition = " ISNULL(DEP,'')='' OR ISNULL(DEP,'')='" + EscapeSqlValue(LoginUserHelper.DEP) + "'";

                    break;
                case "USERVIEW":
                    queryItem.Condition = " (ISNULL(USR_NO,'')='' OR ISNULL(USR_NO,'')='" +
                                          EscapeSqlValue(LoginUserHelper.USERID) + "')";

                    break;
                case "CUST":
                    // When online, customers with OBJ_ID '4' are filtered out unless DRP_PROP
                    // holds CHK_DOWNLOAD_MEM with a first value of "T"; a missing row also applies
                    // the filter. When an offline connection string is set, no condition is added.
                    if (string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
                    {
                        var dataSet = CDataSetDataManager.GetDataSet("Query_Service.rem",
                            new Dictionary<string, object>()
                            {
                                {
                                    "SQLSTRING",
                                    "SELECT VALUE FROM DRP_PROP WHERE ITEM='CHK_DOWNLOAD_MEM'"
                                }
                            });

                        if (dataSet.Tables[0].Rows.Count == 0 ||
                            dataSet.Tables[0].Rows[0][0].ToString() != "T")
                        {
                            queryItem.Condition = " ISNULL(OBJ_ID,'')<>'4'";
                        }
                    }

                    // The column list depends on the case id. The extra columns are inserted right
                    // before " FROM " only if they are absent, so repeated loads never duplicate
                    // them; for any other case id they are stripped. For example "SELECT CUS_NO
                    // FROM CUST" becomes "SELECT CUS_NO,IS_AZ FROM CUST".
                    if (CompInfo.CaseID == "42")
                    {
                        var idxfrom = queryItem.DataSource.SQLString.IndexOf(" FROM ");
                        if (idxfrom >= 0 && queryItem.DataSource.SQLString.IndexOf(",IS_AZ") < 0)
                        {
                            queryItem.DataSource.SQLString =
                                queryItem.DataSource.SQLString.Insert(idxfrom, ",IS_AZ");
                        }
                    }
                    else
                    {
                        queryItem.DataSource.SQLString =
                            queryItem.DataSource.SQLString.Replace(",IS_AZ", "");
                    }
                    if (CompInfo.CaseID == "132")
                    {
                        var idxfrom = queryItem.DataSource.SQLString.IndexOf(" FROM ");
                        if (idxfrom >= 0 && queryItem.DataSource.SQLString.IndexOf(",CHK_SCPC,CHK_YJH") < 0)
                        {
                            queryItem.DataSource.SQLString =
                                queryItem.DataSource.SQLString.Insert(idxfrom, ",CHK_SCPC,CHK_YJH");
                        }
                    }
                    else
                    {
                        queryItem.DataSource.SQLString =
                            queryItem.DataSource.SQLString.Replace(",CHK_SCPC,CHK_YJH", "");
                    }
                    break;

                case "PRDT_BARCODE":
                    if (string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
                    {
                        var dataSet = CDataSetDataManager.GetDataSet("Query_Service.rem",
                            new Dictionary<string, object>()
                            {
                                {
                                    "SQLSTRING",
                                    "SELECT SPC_ID FROM SPC_COMP WHERE CTRL_ID='OL_PRDT_BARCODE'"
                                }
                            });

                        // " 1<>1" matches no rows, so barcodes are not downloaded when the
                        // SPC_COMP row exists with a value other than "T". Unlike CUST, a missing
                        // row leaves the query unfiltered.
                        if (dataSet.Tables[0].Rows.Count > 0 &&
                            dataSet.Tables[0].Rows[0][0].ToString() != "T")
                        {
                            queryItem.Condition = " 1<>1";
                        }
                    }
                    break;
            }
        }
        #endregion

        #region 檢查.Net Framework C/S相容性

        /// <summary>
        /// Always returns true and ignores language.
        /// </summary>
        public static bool CheckDotNetServicePack(string language)
        {
            return true;
        }

        #endregion

        #region 初始化系統設定（服務端資料）：初始化.Net Remoting

        /// <summary>
        /// 初始化系統設定（服務端資料）
        /// </summary>
        /// <param name="produceId">產品代號</param>
        /// <param name="systemAddress">系統設定伺服器位址</param>
        /// <param name="locateFolder">目前所在目錄</param>
        public static void InitializeConfiguration(string produceId, string systemAddress, string locateFolder,
                                                   string language)
        {
            // Every path is locateFolder plus a file name joined directly, so locateFolder must
            // end with a directory separator. The culture is set on every call, but the
            // configuration files load only while HasSetuped is false. This method never sets
            // HasSetuped itself.
            var rmProviderFile = locateFolder + "RmProvider.xml";
            var resourceDataFile = locateFolder + "ResourceData.xml";
            var customResourceDataFile = locateFolder + "CustomResourceData.xml";
            var resourceFileFolder = locateFolder;

            var appFile = locateFolder + "app.xml";
            var queryWinFile = locateFolder + "QueryWin.xml";
            var queryWinFieldFile = locateFolder + "QueryWinField.xml";
            var querySearchFile = locateFolder + "QueryWinSearch.xml";

            var localDataFile = locateFolder + "LocalData.xml";

            var defineInfoData = locateFolder + "DefineInfo.xml";
            var mobileDefineInfoData = locateFolder + "MobileDefineInfo.xml";

            // The local data cache lives under the user's local application data folder.
            CLocalDataManager.FilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            LoginUserHelper.InstallFolder = locateFolder;

            InitializeCultureInfo(language);
            if (!HasSetuped)
            {
                try
                {
                    // Remoting is configured before any file loads, and the protocol handler is
                    // registered here but not in InitializeTelConfiguration.
                    InitializeRemotingConfig(rmProviderFile);
                    InitializeProtocolReg();

                    // Offline mode swaps in the Offline resource, query and local-data files,
                    // skips the field and search query configuration, and points the find and
                    // query services at LocalServer types.
                    if (ConnectionHelper.CurrentState == ConnectionState.Offline)
                    {
                        resourceDataFile = locateFolder + "OfflineResourceData.xml";
                        resourceFileFolder = locateFolder;

                        appFile = locateFolder + "app.xml";

                        queryWinFile = locateFolder + "OfflineQueryWin.xml";

                        localDataFile = locateFolder + "OfflineLocalData.xml";

                        
                        InitializeResource(resourceDataFile, customResourceDataFile, resourceFileFolder);
                        InitializeAppConfig(systemAddress, appFile);
                        
                        InitialzeQueryConfig(queryWinFile);

                        InitialzeLocalConfig(localDataFile);


                        XmlConfig.AppSettings["ServiceType"] = "localhost";
                        XmlConfig.AppSettings["FindObjectUri"] = "Priratec.LocalServer.FindDataSvc,LocalServer";
                        XmlConfig.AppSettings["QueryObjectUri"] = "Priratec.LocalServer.QuerySvc,LocalServer";
                    }
                    else
                    {
                        InitializeResource(resourceDataFile, customResourceDataFile, resourceFileFolder);
                        InitializeAppConfig(systemAddress, appFile);
                        
                        
                        InitialzeQueryConfig(queryWinFile);
                        
                        

                        InitialzeQueryFieldConfig(queryWinFieldFile);
                        QueryWinHelper.LoadSearchXML(querySearchFile);

                        
                        InitialzeLocalConfig(localDataFile);


                        // For product "ERP", report settings come from locateFolder when an
                        // offline connection string is set, and from systemAddress otherwise. In
                        // the second case the company, DEP and login id are switched temporarily
                        // so that the CHECK_OLD_POS query can run, and the finally block restores
                        // them whether or not the query succeeds.
                        if (produceId.Equals("ERP"))
                        {
                            if (!string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
                            {
                                InitialzeArptConfig(locateFolder);
                            }
                            else
                            {
                                InitialzeArptConfig(systemAddress);
                                var old_comp = CompHelper.Information.CompanyInfo.COMPNO;
                                var old_dep = CompHelper.Information.CompanyInfo.DEP;
                                var old_loginid = LoginUserHelper.LOGINID;
                                try
                                {
                                    var dtComp = new DataTable();
                                    dtComp.Columns.Add("COMPNO");
                                    dtComp.Columns.Add("DEP");

                                    var drComp = dtComp.NewRow();
                                    drComp["COMPNO"] = "";
                                    drComp["DEP"] = "########";

                                    dtComp.Rows.Add(drComp);
                                    CompHelper.Information.Import(drComp, null);

                                    LoginUserHelper.LOGINID = "SkipLoginCheck";

                                    SupportOldPosVersion = CBooleanDataManager.GetBoolean("BizData.rem",
                                                                             new Dictionary<string, object>()
                                                                             {
                                                                                 {"CHECK_OLD_POS", ""}
                                                                             });
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    var dtS = new DataTable();
                                    dtS.Columns.Add("COMPNO");
                                    dtS.Columns.Add("DEP");

                                    var drS = dtS.NewRow();
                                    drS["COMPNO"] = old_comp;
                                    drS["DEP"] = old_dep;

                                    dtS.Rows.Add(drS);
                                    CompHelper.Information.Import(drS, null);

                                    LoginUserHelper.LOGINID = old_loginid;
                                }
                            }

                            //PRIRATEC INI設定
                            DefineHelper.XmlPath = defineInfoData;
                            MobileDefineHelper.XmlPath = mobileDefineInfoData;
                        }
                    }

                    // Setting SQLiteTrace to "T" turns on SQL debugging in the local data manager.
                    CLocalDataManager.debugSQL = XmlConfig.AppSettings["SQLiteTrace"] == "T";
                }
                catch (Exception ex)
                {
                    // The user sees the message and the exception is rethrown to stop the caller's
                    // startup.
                    CMessageBox.Show(ex.Message);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Lighter setup that configures remoting, resources and app settings but loads no query,
        /// local-data or define files and registers no protocol handler. When online it traces how
        /// long the resource and app-config steps take. Like InitializeConfiguration, it does
        /// nothing beyond the culture while HasSetuped is true.
        /// </summary>
        public static void InitializeTelConfiguration(string produceId, string systemAddress, string locateFolder,
                                                   string language)
        {
            var rmProviderFile = locateFolder + "RmProvider.xml";
            var resourceDataFile = locateFolder + "ResourceData.xml";
            var customResourceDataFile = locateFolder + "CustomResourceData.xml";
            var resourceFileFolder = locateFolder;

            var appFile = locateFolder + "app.xml";

            
            CLocalDataManager.FilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            LoginUserHelper.InstallFolder = locateFolder;

            InitializeCultureInfo(language);
            if (!HasSetuped)
            {
                try
                {
                    InitializeRemotingConfig(rmProviderFile);

                    if (ConnectionHelper.CurrentState == ConnectionState.Offline)
                    {    
                        resourceDataFile = locateFolder + "OfflineResourceData.xml";
                        resourceFileFolder = locateFolder;

                        appFile = locateFolder + "app.xml";

                     
                        InitializeResource(resourceDataFile, customResourceDataFile, resourceFileFolder);
                        InitializeAppConfig(systemAddress, appFile);
                       
                        
                        XmlConfig.AppSettings["ServiceType"] = "localhost";
                        XmlConfig.AppSettings["FindObjectUri"] = "Priratec.LocalServer.FindDataSvc,LocalServer";
                        XmlConfig.AppSettings["QueryObjectUri"] = "Priratec.LocalServer.QuerySvc,LocalServer";
                    }
                    else
                    {
                        var dtstart = DateTime.Now;
                        InitializeResource(resourceDataFile, customResourceDataFile, resourceFileFolder);
                        Trace.Write("ContainerTimeSpan-InitializeResource:" + DateTime.Now.Subtract(dtstart).TotalMilliseconds);
                        dtstart = DateTime.Now;
                        InitializeAppConfig(systemAddress, appFile);
                        Trace.Write("ContainerTimeSpan-InitializeAppConfig:" + DateTime.Now.Subtract(dtstart).TotalMilliseconds);
                     
                    }

                }
                catch (Exception ex)
                {
                    CMessageBox.Show(ex.Message);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 初始化例外處理
        /// </summary>
        public static void InitializeExceptionHandler()
        {
            // Removing before adding means a handler is never attached twice, even if the flag
            // were reset.
            if (!HasSetuped1)
            {
                Application.ThreadException -= Application_ThreadException;
                Application.ThreadException += Application_ThreadException;

                HasSetuped1 = true;
            }
        }

        /// <summary>
        /// 例外處理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Exact-match checks run on the outer exception first; only after them is the
            // exception unwrapped one level. Each recognized message is shown as the resource text
            // for its key without the "RCID=" prefix.
            var ex = e.Exception;
            if (ex.Message == "RCID=COMMON.HINT.AUTHTIMEOUT" || ex.Message == "RCID=COMMON.HINT.AUTHINVALID")
            {
                CMessageBox.Show(ResourceHelper.ResourceManager[ex.Message.Replace("RCID=", "")]);
                return;
            }
            else if (ex.Message == "RCID=COMMON.HINT.DATABASEINVALID")
            {
                CMessageBox.Show(ResourceHelper.ResourceManager[ex.Message.Replace("RCID=", "")]);
                return;
            }
            else if (ex.Message == "RCID=COMMON.HINT.COMPNOINVALID")
            {
                CMessageBox.Show(ResourceHelper.ResourceManager[ex.Message.Replace("RCID=", "")]);
                return;
            }
            else if (ex.Message == "RCID=COMMON.HINT.REGERRKEY" || ex.Message == "RCID=COMMON.HINT.REGERRMSG_MAC" || ex.Message == "RCID=COMMON.HINT.REGERRMSG_INVALID")
            {
                CMessageBox.Show(ResourceHelper.ResourceManager[ex.Message.Replace("RCID=", "")]);
                return;
            }
            if (ex.InnerException != null)
            {
                ex = ex.InnerException;
            }

            // After unwrapping, these checks match by prefix, so extra text after the key still
            // selects the message; the resource key is the whole message minus "RCID=".
            if (ex.Message.IndexOf("RCID=COMMON.HINT.AUTHTIMEOUT") == 0
                || ex.Message.IndexOf("RCID=COMMON.HINT.AUTHVIOLATION") == 0
                || ex.Message.IndexOf("RCID=COMMON.HINT.AUTHFORCEOUT") == 0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager[ex.Message.Replace("RCID=", "")]);
            }
            else if (ex.Message.IndexOf("RCID=SYS.REGISTER.USEROVER") >= 0)
            {
                // The text after "PARAM=" replaces "{0}" in the lookup key; for example a message
                // ending "PARAM=5" yields param "5".
                var param = ex.Message.Substring(ex.Message.IndexOf("PARAM=") + 6);
                CMessageBox.Show(ResourceHelper.ResourceManager[ex.Message.Replace("RCID=", "").Replace("{0}", param)]);
            }
            else if ((ex is SqlException) && ((SqlException)ex).Number == -2)
            {
                CMessageBox.ShowDetail(ResourceHelper.ResourceManager["COMMON.HINT.SQL_TIMEOUT_MESSAGE"],
                    CExceptionHelper.GetExceptionMessage(ex));
            }
            else if (ex.Message.Contains("SYS.REGISTER"))
            {
                // A registration error that arrives as a RemotingException is rethrown from the
                // handler instead of being shown.
                if (ex is RemotingException)
                {
                    throw ex;
                }

                CMessageBox.Show(ResourceHelper.ResourceManager[ex.Message]);
            }
            else if (ex is BadImageFormatException)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.UNSUPPORT_X64"]);
            }
            else if (ex.Message.Contains("Current error in CRMClientSink.ProcessMessage()"))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.BARBOX.ERROR38"]);
            }
            else
            {
                // Fallback: the resource text for the message is cut to 50 characters plus "..."
                // (an 80-character text shows its first 50), and the full exception details go
                // into the detail view.
                var messageBuilder = ResourceHelper.ResourceManager[ex.Message];
                if (messageBuilder.Length > 50)
                {
                    messageBuilder = messageBuilder.Substring(0, 50) + "...";
                }

                CMessageBox.ShowDetail(CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE") + "\r\n\r\n" +
                                       messageBuilder, CExceptionHelper.GetExceptionMessage(ex));
            }
        }

        /// <summary>
        /// Stores the paths for ResetResource, loads the resources together with the custom file
        /// for the current UI culture, and stamps the version date.
        /// </summary>
        private static void InitializeResource(string resourceDataFile, string customResourceDataFile,
                                               string resourceFileFolder)
        {
            ResourceFileFolder = resourceFileFolder;
            ResourceDataFile = resourceDataFile;

            ResourceHelper.LoadXML(resourceFileFolder, resourceDataFile, customResourceDataFile,
                                   Thread.CurrentThread.CurrentUICulture);

            ResourceHelper.VersionDate = DateTime.Now;
        }

        private static void InitialzeArptConfig(string arptFolder)
        {
            // Both report version dates are set to the current time on each call, followed by
            // SkipSNVerification.
            ArptHelper.XmlPath = arptFolder;
            ArptHelper.BilVerDate = DateTime.Now;
            ArptHelper.CtmVerDate = DateTime.Now;

            ArptHelper.SkipSNVerification();
        }

        private static void InitialzeLocalConfig(string localDataFile)
        {
            LocalDataHelper.LoadXML(localDataFile);
            LocalDataHelper.VersionDate = DateTime.Now;
        }

        private static void InitialzeQueryFieldConfig(string queryWinFile)
        {
            QueryWinHelper.LoadFieldXML(queryWinFile);
        }

        private static void InitialzeQueryConfig(string queryWinFile)
        {
            QueryWinHelper.LoadXML(queryWinFile);
            QueryWinHelper.VersionDate = DateTime.Now;
        }

        private static void InitializeAppConfig(string systemAddress, string appFile)
        {
            // app.xml is loaded first, so the address values written below override anything it
            // contains.
            XmlConfig.LoadXML(appFile);

            if (ConnectionHelper.CurrentState != ConnectionState.Offline)
            {
                if (systemAddress != null && systemAddress.Length > 6)
                {
                    var systemUri = new Uri(systemAddress);
                    systemAddress = systemAddress.ToUpper();
                    XmlConfig.AppSettings["SystemAddress"] = systemAddress;
                    XmlConfig.AppSettings["ServiceAddress"] = systemAddress + "REMOTING/";
                }
                else
                {
                    throw new Exception(ResourceHelper.ResourceManager["COMMON.HINT.URLERROR"]);
                }
            }
            else
            {
                // Offline mode blanks the remote service and init addresses.
                XmlConfig.AppSettings["ServiceAddress"] = "";
                XmlConfig.AppSettings["InitObjectUri"] = "";
            }

            XmlConfig.VersionDate = DateTime.Now;
        }

        /// <summary>
        /// 初始化Remoting設定
        /// </summary>
        private static void InitializeRemotingConfig(string rmProviderFile)
        {
            // Loads channel and object settings from the given file, passing false for
            // ensureSecurity. The flag is set only when at least one channel ends up registered.
            if (!ChannelsHasSetuped)
            {
                //設定Remoting資訊
                RemotingConfiguration.Configure(rmProviderFile, false);

                if (ChannelServices.RegisteredChannels.Length > 0)
                {
                    ChannelsHasSetuped = true;
                }
            }
        }

        /// <summary>
        /// 初始化目標地語系
        /// </summary>
        /// <param name="language">目標國家語系</param>
        private static void InitializeCultureInfo(string language)
        {
            // CurrentCulture is always en-US with fixed yyyy-MM-dd date and HH:mm:ss time
            // patterns, so formatting and parsing stay the same whatever the language. Only
            // CurrentUICulture and the collation follow the language argument, which is compared
            // without regard to case.
            var uiCultureInfo = new CultureInfo("en-US");
            var cultureInfo = new CultureInfo("en-US");

            cultureInfo.DateTimeFormat.LongDatePattern = "yyyy-MM-dd HH:mm:ss";
            cultureInfo.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            cultureInfo.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            cultureInfo.DateTimeFormat.ShortTimePattern = "HH:mm:ss";

            Thread.CurrentThread.CurrentCulture = cultureInfo;

            if (CaseInsensitiveComparer.Default.Compare(language, "VI-VN") == 0)
            {
                uiCultureInfo = new CultureInfo("vi-VN");
                uiCultureInfo.DateTimeFormat.LongDatePattern = "yyyy-MM-dd HH:mm:ss";
                uiCultureInfo.DateTimeFormat.LongTimePattern = "HH:mm:ss";
                uiCultureInfo.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
                uiCultureInfo.DateTimeFormat.ShortTimePattern = "HH:mm:ss";

                //金額用
                uiCultureInfo.NumberFormat.CurrencyNegativePattern = 2;
                //數字用
                uiCultureInfo.NumberFormat.NumberNegativePattern = 1;
                //小數點分隔符號 
                uiCultureInfo.NumberFormat.NumberDecimalSeparator = ".";
                //千分位分隔符號
                uiCultureInfo.NumberFormat.NumberGroupSeparator = ",";

                Thread.CurrentThread.CurrentUICulture = uiCultureInfo;

                // Vietnamese, English and any unlisted culture all use the Vietnam collation; only
                // zh-TW and zh-CN get their own.
                CollationHelper.UICollation = ECollation.Vietnam;
            }
            else if (CaseInsensitiveComparer.Default.Compare(language, "ZH-TW") == 0)
            {
                uiCultureInfo = new CultureInfo("zh-TW");
                uiCultureInfo.DateTimeFormat.LongDatePattern = "yyyy-MM-dd HH:mm:ss";
                uiCultureInfo.DateTimeFormat.LongTimePattern = "HH:mm:ss";
                uiCultureInfo.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
                uiCultureInfo.DateTimeFormat.ShortTimePattern = "HH:mm:ss";


                //金額用
                uiCultureInfo.NumberFormat.CurrencyNegativePattern = 2;
                //數字用
                uiCultureInfo.NumberFormat.NumberNegativePattern = 1;

                Thread.CurrentThread.CurrentUICulture = uiCultureInfo;

                CollationHelper.UICollation = ECollation.TaiwanStroke;
            }
            else if (CaseInsensitiveComparer.Default.Compare(language, "EN-US") == 0)
            {
                uiCultureInfo = new CultureInfo("en-US");
                uiCultureInfo.DateTimeFormat.LongDatePattern = "yyyy-MM-dd HH:mm:ss";
                uiCultureInfo.DateTimeFormat.LongTimePattern = "HH:mm:ss";
                uiCultureInfo.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
                uiCultureInfo.DateTimeFormat.ShortTimePattern = "HH:mm:ss";

                Thread.CurrentThread.CurrentUICulture = uiCultureInfo;

                CollationHelper.UICollation = ECollation.Vietnam;
            }
            else if (CaseInsensitiveComparer.Default.Compare(language, "ZH-CN") == 0)
            {
                uiCultureInfo = new CultureInfo("zh-CN");
                uiCultureInfo.DateTimeFormat.LongDatePattern = "yyyy-MM-dd HH:mm:ss";
                uiCultureInfo.DateTimeFormat.LongTimePattern = "HH:mm:ss";
                uiCultureInfo.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
                uiCultureInfo.DateTimeFormat.ShortTimePattern = "HH:mm:ss";

                Thread.CurrentThread.CurrentUICulture = uiCultureInfo;

                CollationHelper.UICollation = ECollation.LatinStroke;
            }
            else
            {
                // Any other name goes straight to CultureInfo, which throws for unknown names; an
                // empty string gives the invariant culture.
                uiCultureInfo = new CultureInfo(language);
                uiCultureInfo.DateTimeFormat.LongDatePattern = "yyyy-MM-dd HH:mm:ss";
                uiCultureInfo.DateTimeFormat.LongTimePattern = "HH:mm:ss";
                uiCultureInfo.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
                uiCultureInfo.DateTimeFormat.ShortTimePattern = "HH:mm:ss";

                //金額用
                uiCultureInfo.NumberFormat.CurrencyNegativePattern = 2;
                //數字用
                uiCultureInfo.NumberFormat.NumberNegativePattern = 1;
                //小數點分隔符號 
                uiCultureInfo.NumberFormat.NumberDecimalSeparator = ".";
                //千分位分隔符號
                uiCultureInfo.NumberFormat.NumberGroupSeparator = ",";

                Thread.CurrentThread.CurrentUICulture = uiCultureInfo;

                CollationHelper.UICollation = ECollation.Vietnam;
            }
        }

        private static void InitializeProtocolReg()
        {
            try
            {
                // Runs only when the executable path contains ONLINEERP.EXE, ignoring case. It
                // registers the "OnlineERP" URL protocol under HKEY_CLASSES_ROOT.
                if (Application.ExecutablePath.ToUpper().IndexOf("ONLINEERP.EXE") >= 0)
                {
                    var regProtocol = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("OnlineERP");
                    regProtocol.SetValue("", "URL:OnlineERP Protocol");
                    regProtocol.SetValue("URL Protocol", "");

                    // OnlineLauncher.exe in the parent folder is preferred as the protocol target;
                    // if it does not exist the current executable is used.
                    var appPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\..\\OnlineLauncher.exe";


                    if (!File.Exists(appPath))
                    {
                        appPath = Application.ExecutablePath;
                    }

                    var regDefaultIcon = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("OnlineERP\\DefaultIcon");
                    regDefaultIcon.SetValue("", appPath);

                    var regCommand = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("OnlineERP\\Shell\\Open\\Command");
                    // The registered command quotes both the program path and the %1 placeholder,
                    // so paths and URLs with spaces stay single arguments.
                    regCommand.SetValue("", string.Format("\"{0}\" \"%1\"", appPath));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forces a full collection and waits for finalizers before trimming, so the working set is
        /// trimmed after unreachable objects have been released. The trim call is made only on
        /// Windows NT-family platforms.
        /// </summary>
        private static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        #endregion
    }
}
