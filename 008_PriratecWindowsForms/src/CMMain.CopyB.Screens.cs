/*
 * Turns menu picks and program codes into hosted screens and keeps the tab strip and the
 * tlSelectForm list in step, so the same index in both means the same screen. Each hosted screen
 * is stored once in _userControlHt under a key built from assembly, class and menu id, so picking
 * it again brings the existing tab back instead of making a new one. Assemblies load once and are
 * kept in _assemblyHt. Items whose PGM starts with "EC->" all share one embedded AppContainer
 * running the shop helper program, which is told which screen to show by starting its executable
 * again with "-FROMERP". Items tagged "NEWFRAME" open a browser with RSA-encrypted login data, and
 * the remaining handlers launch the on-screen keyboard, the web login and the hover images of the
 * POS buttons.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Data;
using Priratec.Global;
using Priratec.PosPlugins;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Authentication;
using Priratec.RemotingManagement.Data;
using Priratec.RemotingManagement.Directory;
using Priratec.RemotingManagement.SQL;
using Priratec.RemotingManagement.Priratec.WebService;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Common;
using Priratec.Windows.Forms.Helpers;
using System.Data.SqlClient;
using System.Threading;
using UserControlsLoader;
using Application = System.Windows.Forms.Application;
using Timer = System.Timers.Timer;

#endregion

namespace Priratec.Windows.Forms
{
    public partial class CMMain
    {
        /// <summary>
        /// Runs when the user picks a tab and moves tlSelectForm to the same index, since both
        /// lists are filled in the same order. Several EC menu items share one _ecContainer
        /// control, so going from one EC tab to another does not hide and show it. The helper
        /// program is told to switch screens instead.
        /// </summary>
        private void tabPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabPage.TabPages.Count > 0 && tabPage.SelectedTab != null && tlSelectForm.SelectedItem != null)
            {
                // The current and newly selected entries both point at the shared EC container:
                // hiding it would blank the very control that must stay visible, so only the
                // selection and _currentFormInfo move.
                if (_currentFormInfo.Control == _ecContainer && _currentFormInfo.Control == (tlSelectForm.SelectedItem as FormInfo).Control)
                {
                    tlSelectForm.SelectedIndex = tabPage.SelectedIndex;
                    _currentFormInfo = tlSelectForm.SelectedItem as FormInfo;
                }
                else
                {
                    //隠藏当前FormInfo
                    _currentFormInfo.Control.Hide();

                    //SelectedIndex里面所有Form已经Load了
                    tlSelectForm.SelectedIndex = tabPage.SelectedIndex;

                    _currentFormInfo = tlSelectForm.SelectedItem as FormInfo;
                    _currentFormInfo.Control.Show();
                    _currentFormInfo.Control.BringToFront();
                }

                // The shared container still shows the screen of the last EC tab. If this tab's
                // PGM differs, the executable is started again with "-FROMERP", the PGM without
                // its "EC->" prefix and the main window handle of the running helper, so the
                // running instance switches screens. For example, "EC->ORDER" sends "-FROMERP
                // ORDER <handle>".
                if (_currentFormInfo.Control is AppContainer && _ecContainer.PGM != _currentFormInfo.PGM)
                {
                    _ecContainer.PGM = _currentFormInfo.PGM;
					System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(_ecContainer.AppFilename, "-FROMERP " + _currentFormInfo.PGM.Replace("EC->", "") + " " + _ecContainer.AppProcess.MainWindowHandle.ToInt64());
                    System.Diagnostics.Process.Start(startInfo);
                }

                // show PGM and EXEFile
                SetShowInfo(_currentFormInfo.PGM);
            }
        }
        //标准菜单的单击事件
        private bool menuStripManager1_MenuClick(CMenuStripItem menuStripItem)
        {
            this.CreateFormInfo(menuStripItem, string.Empty);
            return false;
        }

        /// <summary>
        /// Looks for the program code in each menu group of _menuItemsHt and opens the first match
        /// as a tab through CreateFormInfo. If no group contains it, it shows the "no program" hint
        /// with the code filled in.
        /// </summary>
        internal void OpenForm(string pgm, string inputparam)
        {
            foreach (var item in _menuItemsHt)
            {
                if (item.Value.Contains(pgm))
                {
                    CreateFormInfo(item.Value[pgm], inputparam);
                    return;
                }
            }

            CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.NOPGM"], pgm));
        }


        /// <summary>
        /// Same search as OpenForm, but passes pKeyId and pTitle on. A non-empty pKeyId is added to
        /// the tab key, so one program can have several tabs open at once, one per key id.
        /// </summary>
        internal void OpenFormNewPage(string pgm, string inputparam, string pKeyId, string pTitle)
        {
            foreach (var item in _menuItemsHt)
            {
                if (item.Value.Contains(pgm))
                {
                    CreateFormInfoNew(item.Value[pgm], inputparam, pKeyId, pTitle);
                    return;
                }
            }

            CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.NOPGM"], pgm));
        }

        /// <summary>
        /// Hosts the program's control in a fixed 480x320 modal dialog centred on this window. It
        /// is not added to _userControlHt or the tab strip, so every call builds a fresh control,
        /// and the using block disposes the form and its control once the dialog closes.
        /// </summary>
        internal void OpenDialog(string pgm)
        {
            CMenuStripItem item = null;
            foreach (var menu in _menuItemsHt)
            {
                if (menu.Value.Contains(pgm))
                {
                    item = menu.Value[pgm];
                    break;
                }
            }

            if (item != null)
            {
                using (var form = new Form())
                {
                    form.Size = new Size(480, 320);
                    form.FormBorderStyle = FormBorderStyle.FixedDialog;
                    form.StartPosition = FormStartPosition.CenterParent;
                    Assembly asm;
                    // Assemblies are loaded once and reused from _assemblyHt, the same cache the
                    // tab-opening paths fill.
                    if (_assemblyHt.ContainsKey(item.AssemblyName))
                    {
                        asm = _assemblyHt[item.AssemblyName];
                    }
                    else
                    {
                        asm = Assembly.Load(item.AssemblyName);
                        _assemblyHt[item.AssemblyName] = asm;
                    }

                    var type = asm.GetType(item.ClassName);
                    var uc = (CUserControl) Activator.CreateInstance(type);
                    uc.PGM = item.PGM;
                    uc.ProduceID = "ERP";
                    uc.Font = _systemFont;
                    uc.Dock = DockStyle.Fill;
                    form.Controls.Add(uc);
                    form.ShowDialog(this);
                }
            }
            else
            {
                CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.NOPGM"], pgm));
            }
        }

        private void CreateFormInfo(CMenuStripItem menuStripItem, string inputParameters)
        {
            CreateFormInfoNew(menuStripItem, inputParameters,string.Empty,string.Empty);
        }


        /// <summary>
        /// Central path for opening a menu item. It handles logout first, then either reuses an
        /// open tab found by its key, or builds the EC container or a CUserControl and registers it
        /// as a new tab. Items that have a tag but no assembly or class can instead open a browser
        /// page ("NEWFRAME").
        /// </summary>
        private void CreateFormInfoNew(CMenuStripItem menuStripItem, string inputParameters,string pKeyId,string pTitle)
        {
            // An item with neither assembly nor PGM does nothing. isEC is read here because PGM is
            // known to be non-null only after this check passes at least for PGM-bearing items.
            bool isLogout = string.IsNullOrEmpty(menuStripItem.AssemblyName) && string.IsNullOrEmpty(menuStripItem.PGM);
            if (isLogout) return;
            bool isEC = menuStripItem.PGM.StartsWith("EC->");
            if (menuStripItem.PGM == "QDXYTEL")
            {
                return;
            }
            if (menuStripItem.PGM == "##LOGOUT##")
            {
                // A logout started from a web page skips the confirmation: it clears the login id,
                // closes and drops the single-instance mutex so the restarted process can take it,
                // and restarts the application.
                if (inputParameters == "FROM_WEB")
                {
                    LoginUserHelper.LOGINID = "";
                    Program._mutex.Close();
                    Program._mutex = null;
                    Application.Restart();
                    return;
                }
                if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.LOGOUTALERT"],
                                     ResourceHelper.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.YesNo) ==
                    DialogResult.Yes)
                {
                    // A confirmed logout tears down every open screen and cached menu and lookup
                    // datum, then runs Main_Load again so the login flow starts over inside the
                    // same window. The flow menu is reloaded only outside POS mode and only while
                    // the connection is up.
                    PrepareQuit();

                    mnuMain.Items.Clear();
                    tlSelectForm.Items.Clear();
                    _userControlHt.Clear();
                    tabPage.TabPages.Clear();
                    var isPos = m_PrdType == "POS";
                    if (!isPos)
                    {

                        if (m_CMFlowMenu != null && ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Success)
                        {
                            m_CMFlowMenu.InitData();
                        }
                        pnlAll.Visible = false;
                        panMain.Controls.Add(panControlPanel);
                    }
                    _menuItemsHt.Clear();
                    OutlookList.Clear();
                    _dtMenu.Clear();
                    CLocalDataManager.ClearAll();
                    Main_Load(null, null);
                     
                }
                else
                {
                    return;
                }
            }
            // After a confirmed logout, control falls through to here, and the item is opened only
            // if it also carries an assembly and class, or a tag for the browser branch.
            if (!string.IsNullOrEmpty(menuStripItem.AssemblyName) && !string.IsNullOrEmpty(menuStripItem.ClassName))
            {
        
                // The tab key is "assembly,class,menu id" plus ",pKeyId" when given. Two openings
                // with the same key share one tab.
                var key = menuStripItem.ID;
                // The customer query report gets one tab per customer when its input starts with
                // '^': the text between '^' and the first "[,]" becomes part of the key. For
                // example, "^C001[,]..." gives "CUSTOM_IDC001". Input without "[,]" makes
                // Substring throw, the exception is swallowed and the menu id stays the key.
                if (menuStripItem.ClassName == "Priratec.Windows.Forms.RPTCusQry" )
                {
                    try
                    {
                        if (inputParameters.IndexOf('^') == 0)
                        {
                            key = "CUSTOM_ID" + inputParameters.Substring(inputParameters.IndexOf('^') + 1, inputParameters.IndexOf("[,]") - 1);
                        }
                    }
                    catch { }
                }
                key = menuStripItem.AssemblyName + "," + menuStripItem.ClassName + "," + key;
                if (!string.IsNullOrEmpty(pKeyId))
                {
                    key += "," + pKeyId;
                }
                if (!_userControlHt.ContainsKey(key))
                {
                    #region 若非单PC, 则用户不能进入账务月结
                    // The month-end closing screen is refused when the inventory mode returned by
                    // GetCompInvID is "2".
                    if (menuStripItem.PGM == "ACCAMAK" && string.Compare(GetCompInvID(), "2") == 0)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.YXPC"]);
                        return;
                    }
                    #endregion
                    #region 加工流程不为1时,不能进入生产管理加工确认,外发加工确认
                    // Both processing-confirmation screens are refused when the confirmation flow
                    // from GetCompJgCfmFlow is "1".
                    if (menuStripItem.PGM == "QUA_CONF" || menuStripItem.PGM == "CONSIGN_CONF")
                    {
                        if ( string.Compare(GetCompJgCfmFlow(), "1") == 0 )
                        {
                            CMessageBox.Show("当前系统使用的加工确认流程不为 2. 分配加工师-质检确认-配送发货，不能使用该功能");
                            return;
                        }
                    }
                    #endregion
                    SetShowInfo(menuStripItem.PGM);
                     

                    UserControl userControl = null;
                    //EC执行程序判断
                    if (isEC)
                    {
                        string startfileName = "";
                        // A 64-bit process reads under Wow6432Node, where the helper's 32-bit
                        // install records its folder. An empty or missing SystemPath means the
                        // helper counts as not installed.
                        using (RegistryKey localKey = Registry.LocalMachine.OpenSubKey("SOFTWARE" + (IntPtr.Size == 8 ? "\\Wow6432Node" : "") + "\\ONLINEEC\\EC"))
                        {
                            if(localKey!=null)
                            {
                                startfileName = Convert.ToString(localKey.GetValue("SystemPath"));
                                if (!string.IsNullOrEmpty(startfileName))
                                {
                                    startfileName = startfileName + "\\ONLINEEC.EXE";
                                }
                            }
                        }
                        if (string.IsNullOrEmpty(startfileName))
                        {
                            CMessageBox.Show("系統沒有安裝ONLINEEC电商助理客户端");
                            return;
                        }

                        // The first EC item starts the helper inside a new shared container and
                        // passes company number, user id, the stored password and the PGM without
                        // its "EC->" prefix. If the process is missing or has already exited after
                        // Start, the container is dropped so the next attempt tries again.
                        if (_ecContainer == null)
                        {
                            _ecContainer = new AppContainer();
                            _ecContainer.Dock = DockStyle.Fill;
                            _ecContainer.AppFilename = startfileName;
                            _ecContainer.AppArguments = string.Format("-FROMERP {0} {1} {2} {3}",LoginUserHelper.COMPNO,LoginUserHelper.USERID,LoginUserHelper.ExtendedProperties["PASSWORD"],menuStripItem.PGM.Replace("EC->",""));
                            _ecContainer.Start();
                            if (_ecContainer.AppProcess == null || _ecContainer.AppProcess.HasExited)
                            {
                                CMessageBox.Show("EC客户端程序已升级,请重新打开EC客户端,获取最新的程序,请先关闭ERP客户端!", "警告!");
                                _ecContainer = null;
                                return;
                            }
                               
                        }
                        else
                        {
                            // Later EC items do not start a second embedded helper. Each one
                            // starts the executable with the screen code and the window handle of
                            // the running one, so that instance switches screens.
                            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(_ecContainer.AppFilename, "-FROMERP " + menuStripItem.PGM.Replace("EC->", "") + " " + _ecContainer.AppProcess.MainWindowHandle.ToInt64());
                            System.Diagnostics.Process.Start(startInfo);
                        }
                        _ecContainer.PGM = menuStripItem.PGM;
                        userControl = _ecContainer; 
                    }
                    else
                    {
                        Assembly asm;
                        if (_assemblyHt.ContainsKey(menuStripItem.AssemblyName))
                        {
                            asm = _assemblyHt[menuStripItem.AssemblyName];
                        }
                        else
                        {
                            // Before an assembly's first load, AssemblyCensor.Checkup runs on its
                            // .dll file, but only when _lstLicenseBuy has been set.
                            if (_lstLicenseBuy != null)
                            {
                                AssemblyCensor.Checkup(ConfigHelper.AppSettings["SystemAddress"],
                                                   Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\",
                                                   LanguageHelper.CurrentLanguage + ";" +
                                                   ConfigHelper.AppSettings["SelectLanguage"],
                                                   AssemblyCensor.BrowserType.SLAssist, "ERP",
                                                   menuStripItem.AssemblyName + ".dll"); 
                            }
                            asm = Assembly.Load(menuStripItem.AssemblyName);
                            _assemblyHt[menuStripItem.AssemblyName] = asm;
                        }

                        var type = asm.GetType(menuStripItem.ClassName);
                        string _tagPara = string.Empty;
                        if (!string.IsNullOrEmpty(menuStripItem.Tag))
                        {
                            // Items of the DRPBAR assembly are refused for the company
                            // administrator and when IsChwCtrl reports a block. Their tag replaces
                            // the input parameters. When called with "FROM_POSYM", "^,FROM_POSYM"
                            // is added to it, so tag "X" becomes "X^,FROM_POSYM".
                            if (menuStripItem.AssemblyName == "DRPBAR")
                            {
                                if (_isCompBoss)
                                {
                                    CMessageBox.Show("管理员不能做单!");
                                    return;
                                }
                                if (IsChwCtrl())
                                {
                                    CMessageBox.Show(ResourceHelper.ResourceManager["PDA.HINT.CHUWNOTALLOW"]);
                                    return;
                                }
                                if (!string.IsNullOrEmpty(inputParameters) && inputParameters == "FROM_POSYM")
                                {
                                    inputParameters = menuStripItem.Tag.ToString() + "^,FROM_POSYM";
                                }
                                else
                                {
                                    inputParameters = menuStripItem.Tag.ToString();
                                }
                            }
                            else if (menuStripItem.Tag.ToUpper().IndexOf("PARA=") >= 0)
                            {
                                int idx = menuStripItem.Tag.ToUpper().IndexOf("PARA=") + 5;
                                if (idx >= 5)
                                {
                                    _tagPara = menuStripItem.Tag.Substring(idx, menuStripItem.Tag.Length - idx);
                                    idx = _tagPara.IndexOf("&");
                                    if (idx > -1)
                                    {
                                        _tagPara = _tagPara.Substring(0, idx);
                                    }
                                }
                            }
                        }
                        var uc = (CUserControl) Activator.CreateInstance(type);

                        userControl = uc;

                        uc.Width = panMain.Width;
                        // The menu code SYSAREDITOR9 opens the same editor as SYSAREDITOR.
                        uc.PGM = menuStripItem.PGM == "SYSAREDITOR9" ? "SYSAREDITOR" :  menuStripItem.PGM;
                        uc.Para = _tagPara;
                        uc.ProduceID = "ERP";
                        // Parameters holding a ".aspx" reference after the first character are
                        // URL-encoded before the control gets them, which keeps a page address
                        // with its own query string in one piece.
                        if (inputParameters.ToLower().IndexOf(".aspx") > 0)
                        {
                            uc.InputParameters = HttpUtility.UrlEncode(inputParameters);

                        }
                        else
                        {
                            uc.InputParameters = inputParameters;
                        }
                        uc.Font = _systemFont;

                        uc.Dock = DockStyle.Fill;
                        uc.UserRoleId = _roleId;
                        uc.LoginType = _loginType;
                        // MenuID is the whole tag when the tag carries no "PARA=" section,
                        // otherwise the PGM code.
                        if (string.IsNullOrEmpty(menuStripItem.Tag) || menuStripItem.Tag.ToUpper().IndexOf("PARA=") < 0)
                        {
                            uc.MenuID = menuStripItem.Tag;
                        }
                        else
                        {
                            uc.MenuID = menuStripItem.PGM;
                        }
                        // The layout editor opens in its own maximized window and returns before
                        // any FormInfo is stored, so it gets no tab and each click opens another
                        // window.
                        if (uc.PGM == "SYSAREDITOR")
                        {
                            Form formEditor = new Form();

                            formEditor.Text = "套版编辑";
                            formEditor.WindowState = FormWindowState.Maximized;
                            formEditor.Controls.Add(uc);
                            formEditor.Show();
                            return;
                        }
                    }
                    var formInfo = new FormInfo();
                    formInfo.Key = key;
                    formInfo.PGM = menuStripItem.PGM;
                    if (!string.IsNullOrEmpty(pTitle))
                    {
                        formInfo.Title = pTitle;
                    }
                    else
                    {
                        formInfo.Title = menuStripItem.Text;
                    }
                    formInfo.Control = userControl;
                    try
                    {
                        // The shared EC container may already have a parent from an earlier EC tab
                        // and is then not added again. New controls go into panMain, or into the
                        // POS panel when panMain is hidden.
                        if (userControl.Parent == null)
                        {
                            if (panMain.Visible)
                            {
                                panMain.Controls.Add(userControl);
                            }
                            else
                            {
                                pnlPos.Controls.Add(userControl);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Adding the control can fail with a registration error whose message is
                        // itself a resource key: the control is disposed and the translated text
                        // shown. Either way no tab or key entry is created.
                        if (ex.Message.Contains("SYS.REGISTER") && !userControl.IsDisposed)
                        {
                            userControl.Dispose();
                            CMessageBox.Show(ResourceHelper.ResourceManager[ex.Message]);
                        }
                        else
                        {
                            if (userControl != _ecContainer && !userControl.IsDisposed)
                                userControl.Dispose();
                            CMessageBox.ShowDetail(ex.Message, CExceptionHelper.GetExceptionMessage(ex));
                        }
                        return;
                    }

                    // tlSelectForm and the tab strip get their entries together, so their indexes
                    // keep matching for tabPage_SelectedIndexChanged.
                    tlSelectForm.Items.Add(formInfo);
                    var page = new TabPage();
                    page.Text = formInfo.Title;
                    page.Name = formInfo.Key;
                    tabPage.TabPages.Add(page);

                    tlSelectForm.SelectedItem = formInfo;
                     _userControlHt[key] = formInfo;
                     
                }
                else
                {
                    // The key is already open: that tab is selected again and gets the new input
                    // parameters. An EC container is also told to switch to this item's screen,
                    // and a web container reloads only when parameters were actually passed.
                    var formInfo = _userControlHt[key];

                    var appContainer = formInfo.Control as AppContainer;

                    if (appContainer != null)
                    {
                        appContainer.PGM = menuStripItem.PGM;
						System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(appContainer.AppFilename, "-FROMERP " + menuStripItem.PGM.Replace("EC->", "") + " " + appContainer.AppProcess.MainWindowHandle.ToInt64());
                        System.Diagnostics.Process.Start(startInfo);
                    }


                    tlSelectForm.SelectedItem = formInfo;

                    var userControl = formInfo.Control as CUserControl;
                    if (userControl != null)
                    {
                        userControl.InputParameters = inputParameters;
                    }

                    var webContainer = formInfo.Control as WebContainer;
                    if (webContainer != null && !string.IsNullOrEmpty(inputParameters))
                    {
                        webContainer.ReloadPage();
                    }
                }
            }
            else if (menuStripItem.Tag != null && !string.IsNullOrEmpty(menuStripItem.Tag.ToString()))
            {
                // Tags starting with "NEWFRAME" open a page in an external browser. Substring(9)
                // drops "NEWFRAME" and the one separator after it, so "NEWFRAME:rpt.aspx" leaves
                // "rpt.aspx".
                if(menuStripItem.Tag.ToString().ToUpper().StartsWith("NEWFRAME"))
                {
                    // Two lookups on "User.rem" with different flags fetch the connection string
                    // to forward and the browser choice, and the dictionary is cleared between
                    // them so only one flag is sent each time.
                    Dictionary<string, object> _inputParameters = new Dictionary<string, object>();
                    _inputParameters["GETCONNDBANDSYSCONNDB"] = "T";
                    string _ConnDA = CStringDataManager.GetString("User.rem", _inputParameters);
                    _inputParameters.Clear();
                    _inputParameters["INTERNETPRINT"] = "T";
                    string _InternetPrint = CStringDataManager.GetString("User.rem", _inputParameters);
                    string _url = menuStripItem.Tag.ToString().Substring(9);
                    string _server = CommonVar.XmlConfig.AppSettings["SystemAddress"];
                    if (!_server.EndsWith("/"))
                    {
                        _server += "/";
                    }
                    // The page's own query string decides whether the added parameters start with
                    // '?' or '&'.
                    if (_url.IndexOf("?") < 0)
                    {
                        _url += "?";
                    }
                    else
                    {
                        _url += "&";
                    }
                    // authcontent carries company number, user id, password, language, role, login
                    // mode, current time and department, comma-joined and then encrypted by
                    // EncryptRSA. The connection string is encrypted separately as CONNDB.
                    _url += "opentype=new" + "&PGM=" + menuStripItem.PGM + "&authcontent=" + EncryptRSA(CompHelper.Information.CompanyInfo.COMPNO + "," + LoginUserHelper.USERID + "," + LoginUserHelper.ExtendedProperties["PASSWORD"].ToString() + "," + this._langId + "," + LoginUserHelper.ROLEID + "," + LoginUserHelper.LOGINMODE + "," + DateTime.Now.ToString() + "," + CompHelper.Information.CompanyInfo.DEP, this.RsaPrivateKey) + "&CONNDB=" + EncryptRSA(_ConnDA, this.RsaPrivateKey);
                    string ieName = "IEXPLORE.EXE";
                    // Browser setting "2" is Chrome, "3" Firefox, "4" 360se, and anything else
                    // Internet Explorer. If the chosen browser fails to start, Internet Explorer
                    // is tried with the same URL.
                    if (_InternetPrint == "2")
                    {
                        ieName = "chrome.exe";
                    }
                    else if (_InternetPrint == "3")
                    {
                        ieName = "firefox.exe";
                    }
                    else if (_InternetPrint == "4")
                    {
                        ieName = "360se.exe";
                    }
                    else
                    {
                        ieName = "IEXPLORE.EXE";
                    }
                    try
                    {
                        Process process = new Process();
                        process.StartInfo.FileName = ieName;
                        process.StartInfo.Arguments = _server + _url;
                        process.Start();
                    }
                    catch (Exception ex)
                    {
                        ieName = "IEXPLORE.EXE";
                        Process process = new Process();
                        process.StartInfo.FileName = ieName;
                        process.StartInfo.Arguments = _server + _url;
                        process.Start();
                    }
                }
            }
        }
     
        /// <summary>
        /// Opens a screen straight from an assembly, class and PGM without a menu item. The key is
        /// "dll,class,pgm" and the checks for month-end closing and processing confirmation are the
        /// same, but there is no EC handling, assembly check or DRPBAR rule. An open key only gets
        /// its input parameters refreshed and is selected again.
        /// </summary>
        public void CreateFormNoMenu(string pDllName, string pClassName, string pPgm, string pText, string pTagPara, string inputParameters)
        {
            if (!string.IsNullOrEmpty(pDllName) && !string.IsNullOrEmpty(pClassName))
            {
                var key = pDllName + "," + pClassName + "," + pPgm;
                if (!_userControlHt.ContainsKey(key))
                {
                    #region 若非单PC, 则用户不能进入账务月结
                    if (pPgm == "ACCAMAK" && string.Compare(GetCompInvID(), "2") == 0)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.YXPC"]);
                        return;
                    }
                    #endregion
                    #region 加工流程不为1时,不能进入生产管理加工确认,外发加工确认
                    if (pPgm == "QUA_CONF" || pPgm == "CONSIGN_CONF")
                    {
                        if (string.Compare(GetCompJgCfmFlow(), "1") == 0)
                        {
                            CMessageBox.Show("当前系统使用的加工确认流程不为 2. 分配加工师-质检确认-配送发货，不能使用该功能");
                            return;
                        }
                    }
                    #endregion
                    SetShowInfo(pPgm);
                    
                    Assembly asm;
                    if (_assemblyHt.ContainsKey(pDllName))
                    {
                        asm = _assemblyHt[pDllName];
                    }
                    else
                    {
                        asm = Assembly.Load(pDllName);
                        _assemblyHt[pDllName] = asm;
                    }

                    var type = asm.GetType(pClassName);
                    string _tagPara = string.Empty;
                    if (!string.IsNullOrEmpty(pTagPara) && pTagPara.ToUpper().IndexOf("PARA=") >= 0)
                    {
                        int idx = pTagPara.ToUpper().IndexOf("PARA=") + 5;
                        if (idx >= 5)
                        {
                            _tagPara = pTagPara.Substring(idx, pTagPara.Length - idx);
                            idx = _tagPara.IndexOf("&");
                            if (idx > -1)
                            {
                                _tagPara = _tagPara.Substring(0, idx);
                            }
                        }
                    }
                    var uc = (CUserControl) Activator.CreateInstance(type);
                    uc.Width = panMain.Width;
                    uc.PGM = pPgm;
                    uc.Para = _tagPara;
                    uc.ProduceID = "ERP";
                    uc.InputParameters = inputParameters;
                    uc.Font = _systemFont;

                    uc.Dock = DockStyle.Fill;
                    uc.UserRoleId = _roleId;
                    uc.LoginType = _loginType;
                    if (string.IsNullOrEmpty(pTagPara) || pTagPara.ToUpper().IndexOf("PARA=") < 0)
                    {
                        uc.MenuID = pTagPara;
                    }
                    else
                    {
                        uc.MenuID = pPgm;
                    }
                    var formInfo = new FormInfo();
                    formInfo.Key = key;
                    formInfo.Title = pText;
                    formInfo.Control = uc;
                    if (panMain.Visible)
                    {
                        panMain.Controls.Add(uc);
                    }
                    else
                    {
                        pnlPos.Controls.Add(uc);
                    }
                    tlSelectForm.Items.Add(formInfo);
                    var page = new TabPage();
                    page.Text = formInfo.Title;
                    page.Name = formInfo.Key;
                    tabPage.TabPages.Add(page);

                    tlSelectForm.SelectedItem = formInfo;

                    _userControlHt[key] = formInfo;
                }
                else
                {
                    var formInfo = _userControlHt[key];
                    (formInfo.Control as CUserControl).InputParameters = inputParameters;
                    tlSelectForm.SelectedItem = formInfo;
                }
            }
        }

        #region 若非单PC, 则用户不能进入账务月结
        /// <summary>
        /// 获取当前系统的进销存系统 1 : 单PC : 2 : 联网
        /// </summary>
        /// <returns></returns>
        private string GetCompInvID()
        {
            var _inputParameters = new Dictionary<string, object>();
            return CStringDataManager.GetString("ACCAmak.rem", _inputParameters);
        }
        #endregion

        #region 加工流程不为1时,不能进入生产管理加工确认,外发加工确认
        /// <summary>
        /// Uses the same remote call as GetCompInvID, with the GET_JGCFMFLOW flag asking for the
        /// processing-confirmation flow instead of the inventory mode.
        /// </summary>
        private string GetCompJgCfmFlow()
        {
            var _inputParameters = new Dictionary<string, object>();
            _inputParameters["GET_JGCFMFLOW"] = "T";
            return CStringDataManager.GetString("ACCAmak.rem", _inputParameters);
        }
        #endregion


        /// <summary>
        /// Encrypts UTF-8 text with a 1024-bit RSA key given as XML and returns upper-case hex
        /// without dashes. PKCS#1 v1.5 padding (fOAEP false) allows at most 117 plaintext bytes per
        /// 128-byte block, so longer input is split.
        /// </summary>
        private string EncryptRSA(string encryptString, string xmlPublicKey)
        {
            CspParameters param = new CspParameters();
            param.Flags = CspProviderFlags.UseMachineKeyStore;
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(1024, param);
            try
            {
               

                byte[] PlainTextBArray;
                byte[] CypherTextBArray;
                string Result = "";
                byte[] b = new byte[117];
                PlainTextBArray = System.Text.Encoding.UTF8.GetBytes(encryptString);
                //加载公钥
                RSA.FromXmlString(xmlPublicKey);
                double dd = PlainTextBArray.Length;
                // Input under 117 bytes fits one block: 128 cipher bytes, 256 hex characters.
                if (dd < 117)
                {
                    CypherTextBArray = RSA.Encrypt(PlainTextBArray, false);
                    Result = BitConverter.ToString(CypherTextBArray).Replace("-", string.Empty);

                }
                else
                {
                    // Blocks needed are ceil(length / 117). For example, 300 bytes gives 3 blocks
                    // of 117, 117 and 66 bytes, 384 cipher bytes and 768 hex characters. Exactly
                    // 117 bytes also lands here, as one block.
                    int i = (int)Math.Ceiling(dd / 117);
                    CypherTextBArray = new byte[i * 128];
                    for (int l = 0; l < i; l++)
                    {
                        if (l < i - 1)
                        {
                            Array.Copy(PlainTextBArray, l * 117, b, 0, 117);
                        }
                        else
                        {
                            // The last block gets an array sized to the bytes that are left, so no
                            // zero padding is encrypted with it.
                            b = new byte[PlainTextBArray.Length - l * 117];
                            Array.Copy(PlainTextBArray, l * 117, b, 0, PlainTextBArray.Length - l * 117);
                        }
                        Array.Copy(RSA.Encrypt(b, false), 0, CypherTextBArray, l * 128, 128);
                    }
                    Result = BitConverter.ToString(CypherTextBArray).Replace("-", string.Empty);
                }
                return Result;
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                // Clear releases the provider's key resources on every path.
                RSA.Clear();
            }
        }
        

		/// <summary>
		/// Starts the on-screen keyboard. A 64-bit process can start it by name. A 32-bit process
		/// on 64-bit Windows has its system32 path redirected, so "sysnative" is tried first to
		/// reach the real system folder, then system32, then the bare name.
		/// </summary>
		private void tsbOSK_Click(object sender, EventArgs e)
		{
			if (IntPtr.Size == 8) // 64-bit
			{
				// Disposing the Process object releases only the handle, and the keyboard keeps
				// running.
				using (Process explorer = new Process())
				{
					explorer.StartInfo.FileName = "osk.exe";
					explorer.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					explorer.Start();
				}
			}
			else if (IntPtr.Size == 4) // 32-bit
			{
				var windir = Environment.GetEnvironmentVariable("WINDIR");
				string prog = null;
				if (prog == null)
				{
					prog = Path.Combine(Path.Combine(windir, "sysnative"), "osk.exe");
					if (!File.Exists(prog))
					{
						prog = null;
					}
				}
				if (prog == null)
				{
					prog = Path.Combine(Path.Combine(windir, "system32"), "osk.exe");
					if (!File.Exists(prog))
					{
						prog = null;
					}
				}
				if (prog == null)
				{
					prog = "osk.exe";
				}
				Process.Start(prog);
			}
		}

        /// <summary>
        /// Each POS button keeps the program code to open in its Tag.
        /// </summary>
        private void btnPos_Click(object sender, EventArgs e)
        {
            OpenForm(((Control)sender).Tag.ToString(), string.Empty);
        }

        /// <summary>
        /// Swaps each POS picture box to its "_1" hover image. The quick-access boxes share images
        /// with their main buttons, and other senders are left as they are.
        /// </summary>
        private void pnlSale_MouseEnter(object sender, EventArgs e)
        {
            this.SuspendLayout();
            PictureBox pb = sender as PictureBox;
            if (pb == pbSale || pb == pbPosQuick)
            {
                pb.Image = Properties.Resources.POSSale_1;
            }
            else if (pb == pbCard)
            {
                pb.Image = Properties.Resources.Card_1;
            }
            else if (pb == pbDef)
            {
                pb.Image = Properties.Resources.DEF_1;
            }
            else if (pb == pbIC)
            {
                pb.Image = Properties.Resources.IC_1;
            }
            else if (pb == pbMember)
            {
                pb.Image = Properties.Resources.Member_1;
            }
            else if (pb == pbPC || pb == pbIzQuick)
            {
                pb.Image = Properties.Resources.PC_1;
            }
            else if (pb == pbSB || pb == pbSoQuick)
            {
                pb.Image = Properties.Resources.SB_1;
            }
            else if (pb == pbTouch)
            {
                pb.Image = Properties.Resources.Touch_1;
            }
            else if (pb == pbJB)
            {
                pb.Image = Properties.Resources.JB_1;
            }
            else if (pb == pbClose)
            {
                pb.Image = Properties.Resources.Close_1;
            }
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Puts back the normal image set by the matching branch of pnlSale_MouseEnter. Any new
        /// button must be added to both handlers.
        /// </summary>
        private void pnlSale_MouseLeave(object sender, EventArgs e)
        {
            this.SuspendLayout();
            PictureBox pb = sender as PictureBox;
            if (pb == pbSale || pb == pbPosQuick)
            {
                pb.Image = Properties.Resources.POSSale;
            }
            else if (pb == pbCard)
            {
                pb.Image = Properties.Resources.Card;
            }
            else if (pb == pbDef)
            {
                pb.Image = Properties.Resources.Def;
            }
            else if (pb == pbIC)
            {
                pb.Image = Properties.Resources.IC;
            }
            else if (pb == pbMember)
            {
                pb.Image = Properties.Resources.Member;
            }
            else if (pb == pbPC || pb == pbIzQuick)
            {
                pb.Image = Properties.Resources.PC;
            }
            else if (pb == pbSB || pb == pbSoQuick)
            {
                pb.Image = Properties.Resources.SB;
            }
            else if (pb == pbTouch)
            {
                pb.Image = Properties.Resources.Touch;
            }
            else if (pb == pbJB)
            {
                pb.Image = Properties.Resources.JB;
            }
            else if (pb == pbClose)
            {
                pb.Image = Properties.Resources.Close;
            }
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Opens the web login in Internet Explorer, with the language taken from the UI collation
        /// (traditional and simplified Chinese, English). The server address is concatenated as is,
        /// so it must already end with '/'.
        /// </summary>
        private void tsbIE_Click(object sender, EventArgs e)
        {
            string _server = CommonVar.XmlConfig.AppSettings["SystemAddress"];
            Process process = new Process();
            process.StartInfo.FileName = "IEXPLORE.EXE";
            string url = _server + "login.aspx?type=AUTO&lanid=";
            switch (CollationHelper.UICollation)
            {
                case ECollation.Tw:
                    url += "zh-tw";
                    break;
                case ECollation.En:
                    url += "en-us";
                    break;
                default:
                    url += "zh-cn";
                    break; 
            }
            // winKey joins login id, role, login type, a second-precision timestamp and department
            // with '|', then encodes it with Security.EncodingCompData and "ONLINE" so the page
            // can log in automatically.
            string winKeyArgument = LoginUserHelper.LOGINID + "|" + this._roleId + "|" + this._loginType + "|" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "|" + CompHelper.Information.CompanyInfo.DEP;
            url += "&winKey=" + Security.EncodingCompData(winKeyArgument, "ONLINE"); 

            process.StartInfo.Arguments = url;
            process.Start();
            process.Dispose();
        }
    }
}
