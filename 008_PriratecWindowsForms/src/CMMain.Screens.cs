/*
 * Hosts module screens inside the main window. Menu clicks and programmatic calls go through
 * CreateFormInfoNew, which loads a screen's assembly once into _assemblyHt, creates the control,
 * and registers it in three places under one key: _userControlHt, the tab list tlSelectForm, and
 * tabPage at the same index. The selection handlers and tlClose_Click rely on those two lists
 * staying index-aligned and on _currentFormInfo pointing at the shown entry. All screens whose PGM
 * starts with "EC->" share one AppContainer that runs the external assistant; switching between
 * them restarts its executable with the program name and the running window's handle instead of
 * swapping controls. Items tagged NEWFRAME open a browser with RSA-encrypted login data, and
 * LogoutSystem empties all this state before reloading the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Win32;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Helpers;
using Process = System.Diagnostics.Process;
using Microsoft.Win32;

namespace Priratec.Windows.Forms
{
    public partial class CMMain : Form
    {
        #region tlClose_Click
        /// <summary>
        /// Closes the entry selected in tlSelectForm together with the tab page at the same index;
        /// the entry at index 0 can never be closed because of the &gt; 0 test.
        /// </summary>
        private void tlClose_Click(object sender, EventArgs e)
        {
            if (tlSelectForm.SelectedIndex > 0)
            {
                var item = tlSelectForm.SelectedItem as FormInfo;
                var isCancelClose = false;
                // Only a CUserControl can report unsaved edits, so the shared assistant container
                // and other controls skip the prompt.
                var control = item.Control as CUserControl; 
                if (control != null && control.Modified)
                {
                    if (m_SetParentMode)
                    {
                        // In set-parent mode the screen may sit behind others, so it is raised to
                        // be visible while the prompt asks about it.
                        control.BringToFront();
                    }
                    if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CHECKEDITDATASETALERT"],
                        ResourceHelper.ResourceManager["COMMON.HINT.ALERT"], 
                        MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        isCancelClose = true;
                    }
                }
                if (!isCancelClose)
                {
                    if (control != null)
                    {
                        // CloseOnBrower runs for every CUserControl that is being closed, whether
                        // or not it was modified.
                        control.CloseOnBrower();
                    }
                    if (_userControlHt.ContainsKey(item.Key))
                    {
                        _userControlHt.Remove(item.Key);
                        // All assistant tabs point at the same _ecContainer, so it is never
                        // disposed here. Instead the assistant executable is started again with
                        // -FROMERP -D and the handle of its running main window, and the container
                        // stays available for the remaining assistant tabs.
                        if (item.Control != _ecContainer)
                        {
                            item.Dispose();
                        }
                        else
                        {
                            ProcessStartInfo info = new ProcessStartInfo(_ecContainer.AppFilename, "-FROMERP -D " + _ecContainer.AppProcess.MainWindowHandle.ToInt64());
                            Process.Start(info);
                        }
                    }
                    // The tab page is removed by tabPage.SelectedIndex, which matches the removed
                    // list entry only while both controls sit on the same index. The last
                    // remaining entry is then selected.
                    tlSelectForm.Items.Remove(item);
                    tabPage.TabPages.RemoveAt(tabPage.SelectedIndex);
                    tlSelectForm.SelectedIndex = tlSelectForm.Items.Count - 1;
                }
                // Refreshed even when the close was cancelled, so _currentFormInfo always equals
                // the selected entry after this handler.
                _currentFormInfo = tlSelectForm.SelectedItem as FormInfo;
            }  
        }
        #endregion

        #region 當tlSelectForm選項改變時
        /// <summary>
        /// Switches the visible screen when the tab list selection changes, and moves tabPage to
        /// the same index.
        /// </summary>
        private void tlSelectForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tlSelectForm.SelectedItem == null)
                return;
            // When the old and new entries are both assistant tabs they share _ecContainer, so
            // hiding it and showing it again is skipped and only _currentFormInfo moves.
            if (_currentFormInfo.Control == _ecContainer && _currentFormInfo.Control == (tlSelectForm.SelectedItem as FormInfo).Control)
            {
                _currentFormInfo = tlSelectForm.SelectedItem as FormInfo;
            }
            else
            {
                _currentFormInfo.Control.Hide();
                _currentFormInfo = tlSelectForm.SelectedItem as FormInfo;
                _currentFormInfo.Control.Show();
                _currentFormInfo.Control.BringToFront();
            }
            tabPage.SelectedIndex = tlSelectForm.SelectedIndex;
            // The shared container shows one program at a time, so a change of program is handed
            // to the running assistant. For example, PGM "EC->ORDERS" with a main-window handle of
            // 1234 starts the executable with "-FROMERP ORDERS 1234".
            if (_currentFormInfo.Control is AppContainer && _ecContainer.PGM != _currentFormInfo.PGM)
            {
                _ecContainer.PGM = _currentFormInfo.PGM;
                ProcessStartInfo info = new ProcessStartInfo(_ecContainer.AppFilename, "-FROMERP " + _currentFormInfo.PGM.Replace("EC->", "") + " " + _ecContainer.AppProcess.MainWindowHandle.ToInt64());
                Process.Start(info);
            }
            // Runs on every selection, including re-selecting the same assistant tab.
            SetShowInfo(_currentFormInfo.PGM);
        }
        #endregion

        #region 当TabPage选项改变时
        /// <summary>
        /// Mirror of the tab list handler for clicks on the tab strip. It copies the tab index into
        /// tlSelectForm and then swaps the visible control the same way.
        /// </summary>
        private void tabPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early while tabs are cleared or nothing is selected, because
            // _currentFormInfo and the selected item are dereferenced below.
            if (tabPage.TabPages.Count <= 0 || tabPage.SelectedTab == null || tlSelectForm.SelectedItem == null)
                return;
            
            if (_currentFormInfo.Control == _ecContainer && _currentFormInfo.Control == (tlSelectForm.SelectedItem as FormInfo).Control)
            {
                tlSelectForm.SelectedIndex = tabPage.SelectedIndex;
                _currentFormInfo = tlSelectForm.SelectedItem as FormInfo;
            }
            else
            {
                // The old control is hidden before the list index changes, since _currentFormInfo
                // still refers to it at this point.
                _currentFormInfo.Control.Hide();
                tlSelectForm.SelectedIndex = tabPage.SelectedIndex;
                _currentFormInfo = tlSelectForm.SelectedItem as FormInfo;
                _currentFormInfo.Control.Show();
                _currentFormInfo.Control.BringToFront();
            }
            // Same program hand-off to the running assistant as in
            // tlSelectForm_SelectedIndexChanged.
            if (_currentFormInfo.Control is AppContainer && _ecContainer.PGM != _currentFormInfo.PGM)
            {
                _ecContainer.PGM = _currentFormInfo.PGM;
                ProcessStartInfo info = new ProcessStartInfo(_ecContainer.AppFilename, "-FROMERP " + _currentFormInfo.PGM.Replace("EC->", "") + " " + _ecContainer.AppProcess.MainWindowHandle.ToInt64());
                Process.Start(info);
            }
            SetShowInfo(_currentFormInfo.PGM);
        }
        #endregion

        #region menuStripManager OnMenuStripItemClick
        /// <summary>
        /// Every menu click opens its screen with empty input parameters; the handler returns false
        /// for all items.
        /// </summary>
        private bool menuStripManager1_MenuClick(CMenuStripItem menuStripItem)
        {
            CreateFormInfo(menuStripItem, string.Empty);
            return false;
        }
        #endregion

        #region OpenForm
        /// <summary>
        /// Searches every menu's item collection for the program code. The first menu that contains
        /// it wins, and when none does, the NOPGM message formatted with the code is shown.
        /// </summary>
        internal void OpenForm(string pgm, string inputparam)
        {
            foreach (var menuname in _menuItemsHt.Keys)
            {
                if (_menuItemsHt[menuname].Contains(pgm))
                {
                    CreateFormInfo(_menuItemsHt[menuname][pgm], inputparam);
                    return;
                }
            }
            CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.NOPGM"], pgm));
        }

        /// <summary>
        /// Same lookup as OpenForm, but pKeyId is appended to the registry key, so one screen can
        /// be open in several tabs, one per key. pTitle replaces the menu text as the tab title.
        /// </summary>
        internal void OpenFormNewPage(string pgm, string inputparam, string pKeyId, string pTitle)
        {
            foreach (var menuname in _menuItemsHt.Keys)
            {
                if (_menuItemsHt[menuname].Contains(pgm))
                {
                    CreateFormInfoNew(_menuItemsHt[menuname][pgm], inputparam, pKeyId, pTitle);
                    return;
                }
            }
            CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.NOPGM"], pgm));
        }
        #endregion

        #region OpenDialog
        /// <summary>
        /// Opens a menu screen in a modal 480 by 320 dialog centred on the main window. It is not
        /// added to _userControlHt or the tab list, so every call creates a new instance.
        /// </summary>
        internal void OpenDialog(string pgm)
        {
            CMenuStripItem item = null;
            foreach (var menuname in _menuItemsHt.Keys)
            {
                if (_menuItemsHt[menuname].Contains(pgm))
                {
                    item = _menuItemsHt[menuname][pgm];                    
                    break;
                }
            }
            if (item != null)
            {
                using (Form dialog = new Form())
                {
                    dialog.Size = new Size(480, 320);
                    dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                    dialog.StartPosition = FormStartPosition.CenterParent;

                    // Shares the _assemblyHt cache with CreateFormInfoNew, so each assembly is
                    // loaded once. Unlike that method, this path never runs the license check.
                    Assembly aLibrary;
                    if (_assemblyHt.ContainsKey(item.AssemblyName))
                    {
                        aLibrary = _assemblyHt[item.AssemblyName];
                    }
                    else
                    {
                        aLibrary = Assembly.Load(item.AssemblyName);
                        _assemblyHt[item.AssemblyName] = aLibrary;
                    }

                    var type = aLibrary.GetType(item.ClassName);

                    var control = (CUserControl)Activator.CreateInstance(type);
                    control.PGM = item.PGM;
                    control.ProduceID = "ERP";
                    control.Font = _systemFont;
                    control.Dock = DockStyle.Fill;

                    // The using block disposes the dialog once ShowDialog returns, and with it the
                    // hosted control.
                    dialog.Controls.Add(control);
                    dialog.ShowDialog(this);                    
                }
            }
            else
            {
                CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.NOPGM"], pgm));
            }
        }
        #endregion

        #region LogoutSystem
        /// <summary>
        /// Resets the shell to a logged-out state and rebuilds it through Main_Load.
        /// </summary>
        public void LogoutSystem()
        {
            PrepareQuit();
            // Menus, the tab list, the open-screen table and all tabs are cleared before the
            // reload, so Main_Load starts from empty collections. Open screens are dropped without
            // the unsaved-edit prompt that tlClose_Click gives.
            mnuMain.Items.Clear();
            tlSelectForm.Items.Clear();
            this._userControlHt.Clear();
            this._currentFormInfo = null;
            this.tabPage.TabPages.Clear();
            // Only products other than POS have the flow menu and control panel. The flow menu is
            // re-initialised while the connection is still open, pnlAll is hidden, and
            // panControlPanel is put back into panMain.
            if(m_PrdType != "POS")
            {
                if (m_CMFlowMenu != null && ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.AlreadyOpen)
                {
                    m_CMFlowMenu.InitData();
                }
                pnlAll.Visible = false;
                panMain.Controls.Add(panControlPanel);
            }
            _menuItemsHt.Clear();
            OutlookList.Clear();
            _dtMenu.Clear();
            // _assemblyHt is not cleared here, so assemblies loaded before logout are reused, and
            // the license check in CreateFormInfoNew does not run again for them.
            CLocalDataManager.ClearAll();

            // Main_Load is called directly with null arguments once all the state above is empty.
            Main_Load(null, null);
        }
        #endregion


        #region 创建窗体
        
        /// <summary>
        /// Opens a menu screen in its default single tab, with an empty key id and no title
        /// override.
        /// </summary>
        private void CreateFormInfo(CMenuStripItem menuStripItem, string inputParameters)
        {
            CreateFormInfoNew(menuStripItem, inputParameters,"","");
        }
        /// <summary>
        /// Central path for opening screens. It handles special program codes first. It then
        /// creates or re-selects a tabbed screen keyed by assembly, class, menu id and optional
        /// pKeyId, or, for NEWFRAME tags, opens a browser page.
        /// </summary>
        private void CreateFormInfoNew(CMenuStripItem menuStripItem, string inputParameters,string pKeyId, string pTitle)
        {
            // Items with neither an assembly nor a program code are ignored.
            if (string.IsNullOrEmpty(menuStripItem.AssemblyName) && string.IsNullOrEmpty(menuStripItem.PGM))
                return;

            // Computed before the special cases; an "EC->" prefix routes the item to the shared
            // assistant container below.
            bool isEC = menuStripItem.PGM.StartsWith("EC->");

            //-------------------特殊处理Begin-----------------
            if (menuStripItem.PGM == "QDXYTEL")
            {
                return;
            }
            if (menuStripItem.PGM == "ERPAPI_SET")
            {
                CommonHelper.LaunchErpApi();
                return;
            }
            if (menuStripItem.PGM == "##LOGOUT##")
            {
                // FROM_WEB means a web page reported an expired login, so logout runs with the
                // timeout message and no confirmation.
                if (inputParameters == "FROM_WEB")
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["RCID=COMMON.HINT.AUTHTIMEOUT"]);
                    LogoutSystem();
                    return;
                }
                else if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.LOGOUTALERT"],
                             ResourceHelper.ResourceManager["COMMON.HINT.ALERT"],
                             MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // After a confirmed logout the method does not return, so execution goes on to
                    // the assembly and NEWFRAME checks with the logout item.
                    LogoutSystem();
                }
                else
                {
                    return;
                }
            }
            //-------------------特殊处理End-----------------
            if (!string.IsNullOrEmpty(menuStripItem.AssemblyName) &&
                !string.IsNullOrEmpty(menuStripItem.ClassName))
            {
                //选单查询后菜单功能参数
                var menuItemId = menuStripItem.ID;
                // Custom query screens share one class, so the id carried in inputParameters gives
                // each query its own tab key.
                if (menuStripItem.ClassName == "Priratec.Windows.Forms.RPTCusQry")
                {
                    try
                    {
                        // Only input of the form ^id[,]... is parsed. With ^ at 0 the substring
                        // starts at 1 and its length is the [,] position minus 1, so "^42[,]x"
                        // gives "42" and menuItemId becomes "CUSTOM_ID42".
                        if (inputParameters.IndexOf('^') == 0 && inputParameters.IndexOf("[,]") > 0)
                        {
                            var id = inputParameters.Substring(inputParameters.IndexOf('^') + 1,
                                                                inputParameters.IndexOf("[,]") - 1);
                            menuItemId = "CUSTOM_ID" + id;
                            if (!string.IsNullOrEmpty(id))
                            {
                                // The query name, looked up by the trimmed id, becomes the tab
                                // title when it is non-empty. Any failure in parsing or lookup is
                                // swallowed, and menuItemId may already have changed by then.
                                var htSend = new Dictionary<string, object>();
                                htSend["GET_NAME_BYID"] = "T";
                                htSend["ID"] = id.Trim();
                                var custName = CStringDataManager.GetString("MySql.rem", htSend);
                                if (!string.IsNullOrEmpty(custName))
                                {
                                    pTitle = custName;
                                }
                            }
                        }
                    }
                    catch 
                    {
                    }
                }

                // Registry key for the open screen, for example "A,B.C,ID1", or "A,B.C,ID1,K9"
                // with pKeyId K9. The same key re-selects the existing tab instead of creating
                // another.
                var formInfoKey = menuStripItem.AssemblyName + "," + menuStripItem.ClassName + "," + menuItemId;
                if (!string.IsNullOrEmpty(pKeyId))
                {
                    formInfoKey = formInfoKey + "," + pKeyId;
                }
                if (!_userControlHt.ContainsKey(formInfoKey))
                {
                    // These availability checks run only when the screen is not open yet. ACCAMAK
                    // is refused when the inventory setting is "2", and QUA_CONF or CONSIGN_CONF
                    // when the processing-confirmation flow is "1".
                    if (menuStripItem.PGM == "ACCAMAK" && string.Compare(GetCompInvID(), "2") == 0)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.YXPC"]);
                        return;
                    }
                    if (menuStripItem.PGM == "QUA_CONF" || menuStripItem.PGM == "CONSIGN_CONF")
                    {
                        if (string.Compare(GetCompJgCfmFlow(), "1") == 0)
                        {
                            CMessageBox.Show("当前系统使用的加工确认流程不为 2. 分配加工师-质检确认-配送发货，不能使用该功能");
                            return;
                        }
                    }

                    SetShowInfo(menuStripItem.PGM);

                    Control control = null;
                    if (isEC)
                    {

                        string ecexe = "";
                        // In a 64-bit process (IntPtr.Size 8) the key is read under Wow6432Node,
                        // the 32-bit registry view. The executable path is the SystemPath value
                        // plus the fixed file name, and a missing key or value means the assistant
                        // is reported as not installed.
                        using (var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE" + (IntPtr.Size == 8 ? @"\Wow6432Node" : "") + @"\ONLINEEC\EC"))
                        {
                            if (rk != null)
                            {
                                ecexe = Convert.ToString(rk.GetValue("SystemPath"));
                                if (!string.IsNullOrEmpty(ecexe))
                                    ecexe += @"\ONLINEEC.EXE";
                            }
                        }
                        if (string.IsNullOrEmpty(ecexe))
                        {
                            CMessageBox.Show("系統沒有安裝ONLINEEC电商助理客户端");
                            return;
                        }

                        // Only one assistant process is hosted. The first assistant item starts it
                        // with company number, user id, password and program, and later items pass
                        // their program to the running instance through its main-window handle.
                        if (_ecContainer == null)
                        {
                            _ecContainer = new AppContainer();
                            _ecContainer.Dock = DockStyle.Fill;
                            _ecContainer.AppFilename = ecexe;
                            _ecContainer.AppArguments = string.Format("-FROMERP {0} {1} {2} {3}", LoginUserHelper.COMPNO, LoginUserHelper.USERID, LoginUserHelper.ExtendedProperties["PASSWORD"], menuStripItem.PGM.Replace("EC->", ""));
                            _ecContainer.Start();
                            // A process that is missing or has already exited right after Start is
                            // reported as an upgraded client. The container is discarded, so the
                            // next click tries a fresh start.
                            if (_ecContainer.AppProcess == null || _ecContainer.AppProcess.HasExited)
                            {
                                CMessageBox.Show("EC客户端程序已升级,请重新打开EC客户端,获取最新的程序,请先关闭ERP客户端!", "警告!");
                                _ecContainer = null;
                                return;
                            }
                        }
                        else
                        {
                            ProcessStartInfo info = new ProcessStartInfo(_ecContainer.AppFilename, "-FROMERP " + menuStripItem.PGM.Replace("EC->", "") + " " + _ecContainer.AppProcess.MainWindowHandle.ToInt64());
                            Process.Start(info);
                        }
                        _ecContainer.PGM = menuStripItem.PGM;
                        // Different assistant menu items get different keys but the same control,
                        // which is why the selection and close handlers treat _ecContainer
                        // specially.
                        control = _ecContainer;
                    }
                    else
                    {
                        Assembly aLibrary;
                        if (_assemblyHt.ContainsKey(menuStripItem.AssemblyName))
                        {
                            aLibrary = _assemblyHt[menuStripItem.AssemblyName];
                        }
                        else
                        {
                            // Runs only on the first load of each assembly and only when
                            // _lstLicenseBuy exists. It receives the server address, the program
                            // directory with a trailing backslash, both language settings joined
                            // by a semicolon, and the dll file name.
                            if (_lstLicenseBuy != null)
                            {
                                UserControlsLoader.AssemblyCensor.Checkup(ConfigHelper.AppSettings["SystemAddress"], Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\",
                                   LanguageHelper.CurrentLanguage + ";" + ConfigHelper.AppSettings["SelectLanguage"],
                                   UserControlsLoader.AssemblyCensor.BrowserType.ERP,
                                   "ERP", menuStripItem.AssemblyName + ".dll");
                            }
                            aLibrary = Assembly.Load(menuStripItem.AssemblyName);
                            _assemblyHt[menuStripItem.AssemblyName] = aLibrary;
                        }

                        var type = aLibrary.GetType(menuStripItem.ClassName);
                        var para = "";

                        #region 小工具开启，传递参数
                        if (!string.IsNullOrEmpty(menuStripItem.Tag))
                        {
                            // DRPBAR tools refuse administrators and the case that IsChwCtrl
                            // reports. For all but the two print items, their Tag replaces the
                            // input parameters, with "^,FROM_POSYM" appended when the call came
                            // with FROM_POSYM.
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

                                if (menuStripItem.ID != "SUPP_PRINT_P" && menuStripItem.ID != "BILLBAR_PRINT_BOX_P")
                                {

                                    if (!string.IsNullOrEmpty(inputParameters) && inputParameters == "FROM_POSYM")
                                    {
                                        inputParameters = menuStripItem.Tag.ToString() + "^,FROM_POSYM";

                                    }
                                    else
                                    {
                                        inputParameters = menuStripItem.Tag.ToString();
                                    }
                                }
                            }
                            else if (menuStripItem.Tag.ToUpper().IndexOf("PARA=") >= 0)
                            { 
                                // The search runs on the upper-cased Tag but the cut is taken from
                                // the original, so case is kept. For Tag "x.aspx?PARA=A1&B=2",
                                // index is 12 and para becomes "A1&B=2", then, cut before the
                                // first &, "A1".
                                var index = menuStripItem.Tag.ToUpper().IndexOf("PARA=") + 5;
                                if (index >= 5)
                                {
                                    para = menuStripItem.Tag.Substring(index, menuStripItem.Tag.Length - index);
                                    index = para.IndexOf("&");
                                    if (index > -1)
                                    {
                                        para = para.Substring(0, index);
                                    }
                                }
                            }
                        }
                        #endregion

                        // The width is set before docking; Dock Fill then sizes the control once
                        // it is added to a panel.
                        var clos = (CUserControl) Activator.CreateInstance(type);
                        control = clos;
                        clos.Width = panMain.Width;
                        //套版编辑系统,窗口打开方式必须为同一进程,援引套版编辑系统中SYSAREDITORSETGLOBALVAR.SETMEG套用页小工具
                        clos.PGM = menuStripItem.PGM == "SYSAREDITOR9" ? "SYSAREDITOR" : menuStripItem.PGM;
                        clos.Para = para;
                        clos.ProduceID = "ERP";
                        // Input containing .aspx after its first character is URL-encoded before
                        // it reaches the screen; other input is passed unchanged.
                        if (inputParameters.ToLower().IndexOf(".aspx") > 0)
                        {
                            clos.InputParameters = System.Web.HttpUtility.UrlEncode(inputParameters);
                        }
                        else
                        {
                            clos.InputParameters = inputParameters;
                        }
                        clos.Font = _systemFont;
                        clos.Dock = DockStyle.Fill;
                        clos.UserRoleId = _roleId;
                        clos.LoginType = _loginType;

                        // MenuID takes the raw Tag unless the Tag carries PARA=, in which case the
                        // program code is used.
                        if (string.IsNullOrEmpty(menuStripItem.Tag) || menuStripItem.Tag.ToUpper().IndexOf("PARA=") < 0)
                        {
                            clos.MenuID = menuStripItem.Tag;
                        }
                        else
                        {
                            clos.MenuID = menuStripItem.PGM;
                        }
                        // The template editor is shown in its own maximised window and never
                        // registered, so each click opens another window and no tab is created.
                        if (clos.PGM == "SYSAREDITOR")
                        {
                            var form = new Form { Text = @"套版编辑", WindowState = FormWindowState.Maximized, Controls = { clos } };
                            form.Show();
                            return;
                        }
                    }
                    var item = new FormInfo
                    {
                        Key = formInfoKey,
                        PGM = menuStripItem.PGM,
                        Title = menuStripItem.Text,
                        Control = control
                    };
                    // A caller-supplied title, or the query name found above, replaces the menu
                    // text.
                    if (!string.IsNullOrEmpty(pTitle))
                    {
                        item.Title = pTitle;
                    }

                    // The control is attached through its Win32 parent handle. Removing the Resize
                    // handler before adding it keeps exactly one subscription however many screens
                    // are opened. The height leaves _formTitleHeight free for the title area.
                    if (m_SetParentMode)
                    {
                        _currentFormInfo = item;
                        panMain.Resize -= new EventHandler(panMain_Resize);
                        panMain.Resize += new EventHandler(panMain_Resize);
                        IntPtr hWnd = control.Handle;
                        User32.SetParent(hWnd, this.panMain.Handle);
                        User32.MoveWindow(control.Handle, 0, 0,
                           panMain.ClientRectangle.Width, panMain.ClientRectangle.Height - _formTitleHeight, true);
                    }
                    try
                    {
                        // Adding the control can raise errors from the screen's own loading, so it
                        // is wrapped. The target is panMain when that panel is visible and pnlPos
                        // otherwise.
                        if (control.Parent == null && !SetParentMode)
                        {
                            
                            if(panMain.Visible)
                            {
                                panMain.Controls.Add(control);
                              
                            }
                            else
                            {
                                pnlPos.Controls.Add(control);
                                
                            }
                                
                        }
                            
                    }
                    catch (Exception exp)
                    {
                        // Messages starting with RCID= or containing SYS.REGISTER are resource
                        // keys: the control is disposed and the localised text shown, and an
                        // expired-login key also logs out. Any other error shows its details. In
                        // every case no tab is created.
                        if ((exp.Message.StartsWith("RCID=") || exp.Message.Contains("SYS.REGISTER")) && !control.IsDisposed)
                        {
                            control.Dispose();
                            CMessageBox.Show(ResourceHelper.ResourceManager[exp.Message]);
                            if (exp.Message.StartsWith("RCID=COMMON.HINT.AUTHTIMEOUT"))
                                LogoutSystem();
                        }
                        else
                        {
                            if (control != _ecContainer && !control.IsDisposed)
                                control.Dispose();
                            CMessageBox.ShowDetail(exp.Message, CExceptionHelper.GetExceptionMessage(exp));
                        }
                        return;
                    }
                    // The list entry and the tab page are added together and the new entry
                    // selected, keeping tlSelectForm and tabPage on matching indexes. The key is
                    // stored last.
                    tlSelectForm.Items.Add(item);
                    var tabpage = new TabPage();
                    tabpage.Text = item.Title;
                    tabpage.Name = item.Key;
                    tabPage.TabPages.Add(tabpage);
                    tlSelectForm.SelectedItem = item;
                    _userControlHt[formInfoKey] = item;
                }
                else
                {
                    // Re-opening an existing screen. An assistant tab is sent the new program, the
                    // entry is selected, and a CUserControl receives the new input parameters.
                    var item = _userControlHt[formInfoKey];
                    var container = item.Control as AppContainer;
                    if (container != null)
                    {
                        container.PGM = menuStripItem.PGM;
                        ProcessStartInfo info = new ProcessStartInfo(container.AppFilename, "-FROMERP " + menuStripItem.PGM.Replace("EC->", "") + " " + container.AppProcess.MainWindowHandle.ToInt64());
                        Process.Start(info);
                    }
                    tlSelectForm.SelectedItem = item;
                    var customControl = item.Control as CUserControl;
                    if (customControl != null)
                    {
                        customControl.InputParameters = inputParameters;
                        if (SetParentMode)
                        {
                            User32.MoveWindow(customControl.Handle, 0, 0,
                                panMain.ClientRectangle.Width, panMain.ClientRectangle.Height - _formTitleHeight, true);
                        }
                    }
                    var webpage = item.Control as WebContainer;
                    if (webpage != null && !string.IsNullOrEmpty(inputParameters))
                    {
                        // A WebContainer reloads only when new input was given.
                        webpage.ReloadPage();
                    }
                }
            }
            else if (menuStripItem.Tag != null && !string.IsNullOrEmpty(menuStripItem.Tag.ToString()) && menuStripItem.Tag.ToString().ToUpper().StartsWith("NEWFRAME"))
            {
                // The connection database string and the browser choice are fetched from the
                // server before the URL is built.
                var htSend = new Dictionary<string, object>();
                htSend["GETCONNDBANDSYSCONNDB"] = "T";
                var conndb = CStringDataManager.GetString("User.rem", htSend);

                htSend.Clear();
                htSend["INTERNETPRINT"] = "T";
                var blowser = CStringDataManager.GetString("User.rem", htSend);


                // Substring(9) skips the eight letters of NEWFRAME and one separator, so
                // "NEWFRAME:page.aspx" yields "page.aspx".
                string frameUrl = menuStripItem.Tag.ToString().Substring(9);   
                string baseUrl = XmlConfig.AppSettings["SystemAddress"];
                if (!baseUrl.EndsWith("/"))
                {
                    baseUrl += "/";
                }
                // Adds ? when the page has no query yet, otherwise &, so the appended parameters
                // join the existing query.
                if (frameUrl.IndexOf("?")<0)
                {
                    frameUrl += "?";
                }
                else
                {
                    frameUrl += "&";
                }
                // authcontent is the RSA hex of company number, user id, password, language id,
                // role id, login mode, current time and department, joined by commas. CONNDB is
                // encrypted the same way.
                frameUrl = frameUrl + "opentype=new&PGM=" + menuStripItem.PGM + "&authcontent=" + EncryptRSA(CompHelper.Information.CompanyInfo.COMPNO + "," + LoginUserHelper.USERID + "," + LoginUserHelper.ExtendedProperties["PASSWORD"].ToString()
                    + "," + _langId + "," + LoginUserHelper.ROLEID + "," + LoginUserHelper.LOGINMODE + "," + DateTime.Now.ToString() + "," + CompHelper.Information.CompanyInfo.DEP, RsaPrivateKey) + "&CONNDB=" + EncryptRSA(conndb, RsaPrivateKey);
                string browserUrl="IEXPLORE.EXE";
                // Settings "2", "3" and "4" select other browser executables; any other value,
                // including an empty reply, keeps the default.
                if(blowser=="2")
                {
                    browserUrl = "chrome.exe";
                }
                else if(blowser=="3")
                {
                    browserUrl = "firefox.exe";
                }
                else if(blowser=="4")
                {
                    browserUrl = "360se.exe";
                }else
                {
                    browserUrl = "IEXPLORE.EXE";
                }
                try
                {
                    var P = new Process
                    {
                        StartInfo =
                        {
                            FileName = browserUrl,
                            Arguments = baseUrl + frameUrl
                        }
                    };
                    P.Start();
                }
                catch(Exception)
                {
                    // If the chosen browser cannot start, the same URL is opened once with the
                    // default executable; a failure there is not caught.
                    browserUrl = "IEXPLORE.EXE";
                    var P = new Process
                    {
                        StartInfo =
                        {
                            FileName = browserUrl,
                            Arguments = baseUrl + frameUrl
                        }
                    };
                    P.Start();
                }

            }
        }
        #endregion
        #region panmain_resize空间随之改变
        private void panMain_Resize(object sender, EventArgs e)
        {
            // Subscribed only in set-parent mode; keeps the current screen filling the panel minus
            // _formTitleHeight.
            if (_currentFormInfo != null && _currentFormInfo.Control != null)
            {
                _currentFormInfo.Control.Height = panMain.ClientSize.Height - _formTitleHeight;
                _currentFormInfo.Control.Width = panMain.ClientSize.Width;
            }
        }
        #endregion

        /// <summary>
        /// Opens a screen from an explicit dll, class and program code without a menu item. It
        /// keeps the availability checks and the assembly cache, but has no assistant, DRPBAR,
        /// license-check, URL-encoding, set-parent or error handling, and its FormInfo gets no PGM.
        /// </summary>
        public void CreateFormNoMenu(string pDllName, string pClassName, string pPgm, string pText, string pTagPara, string inputParameters)
        {
            if (!string.IsNullOrEmpty(pDllName) &&
                !string.IsNullOrEmpty(pClassName))
            {
                // The key uses pPgm in place of a menu id, so it matches a menu-opened tab only
                // when that item's id equals the program code.
                var formInfoKey = pDllName + "," + pClassName + "," + pPgm;
                if (!_userControlHt.ContainsKey(formInfoKey))
                {
                    if (pPgm == "ACCAMAK" && string.Compare(this.GetCompInvID(), "2") == 0)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.YXPC"]);
                        return;
                    }
                    if (pPgm == "QUA_CONF" || pPgm == "CONSIGN_CONF")
                    {
                        if (string.Compare(GetCompJgCfmFlow(), "1") == 0)
                        {
                            CMessageBox.Show("当前系统使用的加工确认流程不为 2. 分配加工师-质检确认-配送发货，不能使用该功能");
                            return;
                        }
                    }
                    SetShowInfo(pPgm);
                    Assembly aLibrary;
                    if (_assemblyHt.ContainsKey(pDllName))
                    {
                        aLibrary = _assemblyHt[pDllName];
                    }
                    else
                    {
                        aLibrary = Assembly.Load(pDllName);
                        _assemblyHt[pDllName] = aLibrary;
                    }

                    var type = aLibrary.GetType(pClassName);
                    var para = "";
                    // Same PARA= extraction as in CreateFormInfoNew.
                    if (!string.IsNullOrEmpty(pTagPara) && pTagPara.ToUpper().IndexOf("PARA=") >= 0)
                    {
                        var index = pTagPara.ToUpper().IndexOf("PARA=") + 5;
                        if (index >= 5)
                        {
                            para = pTagPara.Substring(index, pTagPara.Length - index);
                            index = para.IndexOf("&");
                            if (index > -1)
                            {
                                para = para.Substring(0, index);
                            }
                        }
                    }

                    var control = (CUserControl)Activator.CreateInstance(type);
                    control.Width = panMain.Width;
                    control.PGM = pPgm;
                    control.Para = para;
                    control.ProduceID = "ERP";
                    control.InputParameters = inputParameters;
                    control.Font = _systemFont;
                    control.Dock = DockStyle.Fill;
                    control.UserRoleId = _roleId;
                    control.LoginType = _loginType;
                    if (string.IsNullOrEmpty(pTagPara) || pTagPara.ToUpper().IndexOf("PARA=") < 0)
                    {
                        control.MenuID = pTagPara;
                    }
                    else
                    {
                        control.MenuID = pPgm;
                    }
                    var item = new FormInfo
                    {
                        Key = formInfoKey,
                        Title = pText,
                        Control = control
                    };
                    if (panMain.Visible)
                    {
                        panMain.Controls.Add(control);
                    }
                    else
                    {
                        pnlPos.Controls.Add(control);
                    }
                    tlSelectForm.Items.Add(item);
                    var tabpage = new TabPage();
                    tabpage.Text = item.Title;
                    tabpage.Name = item.Key;
                    tabPage.TabPages.Add(tabpage);
                    tlSelectForm.SelectedItem = item;
                    _userControlHt[formInfoKey] = item;
                }
                else
                {
                    // An existing entry only receives the new input parameters and is selected
                    // again.
                    var item = _userControlHt[formInfoKey];
                    var customControl = item.Control as CUserControl;
                    customControl.InputParameters = inputParameters;
                    tlSelectForm.SelectedItem = item;
                }
            }
        }
        #region 获取盘点参数
        /// <summary>
        /// 获取盘点参数
        /// </summary>
        private string GetCompInvID()
        {
            // Sends an empty request to ACCAmak.rem; callers treat a reply of "2" as blocking
            // ACCAMAK.
            Dictionary<string, object> htSend = new Dictionary<string, object>();
            return CStringDataManager.GetString("ACCAmak.rem", htSend);
        }
        #endregion
        #region 得到加工确认流程
        /// <summary>
        /// 得到加工确认流程
        /// </summary>
        private string GetCompJgCfmFlow()
        {
            Dictionary<string, object> htSend = new Dictionary<string, object>();
            // The GET_JGCFMFLOW flag asks the same service for the confirmation flow; a reply of
            // "1" blocks QUA_CONF and CONSIGN_CONF.
            htSend["GET_JGCFMFLOW"] = "T";
            return CStringDataManager.GetString("ACCAmak.rem", htSend);
        }
        #endregion
        #region RSA加密法
        /// <summary>
        /// Encrypts UTF-8 text with a 1024-bit RSA key loaded from XML, using PKCS#1 v1.5 padding
        /// (fOAEP false), and returns uppercase hex without dashes. If anything throws, an empty
        /// string is returned.
        /// </summary>
        private string EncryptRSA(string encryptString, string xmlPublicKey)
        {
            var cspParam = new CspParameters();
            cspParam.Flags = CspProviderFlags.UseMachineKeyStore;
            // Each block holds at most 117 input bytes (128 minus 11 bytes of padding) and
            // encrypts to 128 bytes.
            var algorithm = new RSACryptoServiceProvider(1024, cspParam);
            try
            {
                byte[] cipherBytes;
                //1024bit 密钥/8 = 128bytes,
                //128bytes -11字节填充 = 117字节
                //因此长度大于117，说明在加密块，大于128，则加密后的二进制大于128字节
                //每117个字节加密一次，然后把每个加密的数组组合在一起
                //最终的长度 = (密钥/8)*N
                string encrypedStr = "";
                byte[] splitBytes = new byte[117];
                var contents = Encoding.UTF8.GetBytes(encryptString);
                algorithm.FromXmlString(xmlPublicKey);//加载公钥
                var length = (double)contents.Length;
                // Input shorter than 117 bytes, including empty text, is a single block and gives
                // 256 hex characters.
                if (length < 117)
                {
                    cipherBytes = algorithm.Encrypt(contents, false);//加密
                    encrypedStr = BitConverter.ToString(cipherBytes).Replace("-", string.Empty);//10进制转16进制
                }
                else
                {
                    //多次加密计算
                    var blockCount = (int)Math.Ceiling(length / 117);
                    //需要128倍的长度返回
                    cipherBytes = new byte[blockCount * 128];
                    // For 300 bytes, blockCount is 3: blocks of 117, 117 and 66 bytes produce 384
                    // output bytes, or 768 hex characters. Exactly 117 bytes also takes this path,
                    // as one full last block.
                    for (int i = 0; i < blockCount; i++)
                    {
                        //前几位分128字节取
                        if (i < blockCount - 1)
                        {
                            // Full blocks reuse splitBytes. The last block gets a new array of
                            // exactly the remaining length, so no leftover bytes are encrypted.
                            Array.Copy(contents, i * 117, splitBytes, 0, 117);
                        }
                        else
                        {
                            //最后一位加密原始数组长度-前几位加密的原始数组长度
                            splitBytes = new byte[contents.Length - i * 117];
                            Array.Copy(contents, i * 117, splitBytes, 0, contents.Length - i * 117);
                        }
                        // Each encrypted block is copied to offset i*128, keeping the blocks in
                        // input order.
                        Array.Copy(algorithm.Encrypt(splitBytes, false), 0, cipherBytes, i * 128, 128);
                    }
                    //转16进制
                    encrypedStr = BitConverter.ToString(cipherBytes).Replace("-", string.Empty);
                }
                return encrypedStr;
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                // Clear releases the key resources on every path, including the fallback.
                algorithm.Clear();
            }
        }
        #endregion
    }
}
