/*
 * Handles the main window's startup login and its company switching. On load it restores an
 * offline user profile from a local file, or shows the touch login or the normal login dialog. For
 * a normal online login it also checks the dictionary version over HTTP. It then passes company,
 * department and role data to ApplicationHelper.InitializeLoginUser and calls InitializeMain,
 * which fills _menuItemsHt for the start-page lookups that follow. Changing the company selector
 * asks the server to switch, tears down open pages and menus, recomputes the department lists with
 * the recursive GetSubDept and reinitialises the same way. _selectCompIndex holds the last
 * accepted selection so that a refused switch can roll back.
 */
namespace Priratec.Windows.Forms
{
    using Priratec;
    using Priratec.Common.CommonVar;
    using Priratec.Common.Utility;
    using Priratec.Global;
    using Priratec.RemotingManagement.Data;
    using Priratec.Win32;
    using Priratec.Windows.Forms.Collections;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    public partial class CMMain : Form
    {
        /// <summary>
        /// Returns every descendant of dep, not dep itself, by following UP links in the local
        /// __SKIPGROUP__DEPT table depth-first. For example, if B and C have UP A and D has UP B,
        /// GetSubDept("A") yields B, D, C in that order. The rows go into a set built from the DEPT
        /// schema, so columns line up for ImportRow.
        /// </summary>
        private DataSet GetSubDept(string dep)
        {
            DataSet set = new DataAssistant().LocalDataAssistant("DEPT").FillSchema(true);
            // Single quotes are doubled so that a code containing an apostrophe still forms a
            // valid filter literal. A null dep becomes empty, which selects rows whose UP is ''.
            foreach (DataRow row in new DataAssistant().LocalDataAssistant("__SKIPGROUP__DEPT").Select("UP='" + (dep ?? string.Empty).Replace("'", "''") + "'"))
            {
                set.Tables[0].ImportRow(row);
                // Each child's subtree is appended right after the child, which gives the
                // depth-first order.
                foreach (DataRow descendantRow in this.GetSubDept(row["DEP"].ToString()).Tables[0].Rows)
                {
                    set.Tables[0].ImportRow(descendantRow);
                }
            }
            return set;
        }

        /// <summary>
        /// Records the index before the user changes it, so that the change handler can put it back
        /// when the switch fails.
        /// </summary>
        private void tscbSelectComp_Enter(object sender, EventArgs e)
        {
            this._selectCompIndex = this.tscbSelectComp.SelectedIndex;
        }

        /// <summary>
        /// After the user confirms, this sends CHANGE_COMP=T with the selected row's COMPNO and DEP
        /// to User.rem. On success it closes every open page, clears menus, tabs and panels, and
        /// recomputes the department-root, DEPRO and department-and-down values. It then
        /// reinitialises the login user and the main window and reopens the start pages. On failure
        /// it shows the error and restores the previous index.
        /// </summary>
        private void tscbSelectComp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CMessageBox.Show(Global.ResourceHelper.ResourceManager["SYS.MAIN.SURE_CHANGE_COMP"], Global.ResourceHelper.ResourceManager["SYS.MAIN.CHANGE_COMP"], MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Dictionary<string, object> extendedProperties = new Dictionary<string, object>
                {
                    { 
                        "CHANGE_COMP",
                        "T"
                    }
                };
                DataRowView selectedItem = this.tscbSelectComp.SelectedItem as DataRowView;
                // The columns are read from the row bound as the selector's DataSource in
                // Main_Load.
                extendedProperties["COMPNO"] = selectedItem["COMPNO"];
                extendedProperties["DEP"] = selectedItem["DEP"];
                Dictionary<string, object> compResult = CDictionaryDataManager.GetDictionary("User.rem", extendedProperties);
                // The handler is detached so that resetting SelectedIndex on the failure path
                // cannot re-enter it and prompt again. Both paths reattach it at the end.
                this.tscbSelectComp.SelectedIndexChanged -= new EventHandler(this.tscbSelectComp_SelectedIndexChanged);
                // An empty ERROR_MSG means the server accepted the switch. Otherwise the value is
                // used as a resource key for the message shown to the user.
                if (string.IsNullOrEmpty(compResult["ERROR_MSG"].ToString()))
                {
                    // Each open CUserControl gets CloseOnBrower before the containers are cleared.
                    // Controls already disposed are skipped.
                    if (_userControlHt != null)
                    {
                        CUserControl uc;
                        foreach (KeyValuePair<string, FormInfo> pair in this._userControlHt)
                        {
                            uc = pair.Value.Control as CUserControl;
                            if ((uc!= null) && !uc.IsDisposed)
                                uc.CloseOnBrower();
                        }
                    }
                    // POS products host their pages in pnlPos and all other products in panMain.
                    if (this.m_PrdType == "POS")
                    {
                        this.pnlPos.Controls.Clear();
                    }
                    else
                    {
                        this.panMain.Controls.Clear();
                    }
                    this.mnuMain.Items.Clear();
                    this.tlSelectForm.Items.Clear();
                    this._userControlHt.Clear();
                    this.tabPage.TabPages.Clear();
                    this._dtMenu.Clear();
                    // The container is stopped, disposed and nulled so that no instance from the
                    // previous company remains after the switch.
                    if (_ecContainer != null)
                    {
                        _ecContainer.Stop();
                        _ecContainer.Dispose();
                        _ecContainer = null;
                    }
                    CommonHelper.ClearSpcUseOldSh();
                    if (this.m_PrdType != "POS")
                    {
                        // The flow menu is reloaded only when online. A reply without
                        // CHK_SMALL_FONT counts as false.
                        if ((this.m_CMFlowMenu != null) && (Global.ConnectionHelper.CurrentState == Global.ConnectionState.Online))
                        {
                            this.m_CMFlowMenu.ChkSmallFont = compResult.ContainsKey("CHK_SMALL_FONT") && (compResult["CHK_SMALL_FONT"].ToString() == "T");
                            this.m_CMFlowMenu.InitData();
                        }
                        this.pnlAll.Visible = false;
                        // panControlPanel is added back because panMain.Controls.Clear above
                        // removed it.
                        this.panMain.Controls.Add(this.panControlPanel);
                    }
                    this._menuItemsHt.Clear();
                    this.OutlookList.Clear();
                    // dep starts as the selected DEP and may be replaced below. The unchanged
                    // selection is still passed second to InitializeLoginUser and the resolved dep
                    // third.
                    string dep = extendedProperties["DEP"].ToString();
                    string depRo = string.Empty;
                    string depAndDown = string.Empty;
                    // For this literal value, dep becomes the first department whose UP is null or
                    // empty, and the DEPRO and department-and-down lists stay empty. Any other
                    // value keeps dep and builds both lists.
                    if (dep.Equals("########"))
                    {
                        DataRow[] rowArray = new DataAssistant().LocalDataAssistant("__SKIPGROUP__DEPT").Select("isnull(UP,'')=''");
                        if (rowArray.Length > 0)
                        {
                            dep = rowArray[0]["DEP"].ToString();
                        }
                    }
                    else
                    {
                        DataSet subDept = this.GetSubDept(dep);
                        if (subDept.Tables.Count > 0)
                        {
                            // depAndDown lists dep followed by each descendant, separated by
                            // semicolons, for example "A;B;D;C".
                            StringBuilder builder = new StringBuilder(dep);
                            foreach (DataRow descendantRow in subDept.Tables[0].Rows)
                            {
                                builder.Append(";" + descendantRow["DEP"].ToString());
                            }
                            depAndDown = builder.ToString();
                        }
                        // ht collects distinct DEPRO_NO values whose DEP is in depAndDown.
                        // depInScope caches a T or F membership result per DEP, so each
                        // department string is tested only once.
                        Hashtable ht = new Hashtable();
                        Hashtable depInScope = new Hashtable();
                        foreach (DataRow deproRow in new DataAssistant().LocalDataAssistant("__SKIPGROUP__DEPRO_SET").Select(""))
                        {
                            // A DEPRO_NO is kept once, as soon as any of its rows has a member
                            // department. Earlier rows with non-member departments do not block
                            // it.
                            if (!ht.ContainsKey(deproRow["DEPRO_NO"].ToString()))
                            {
                                if (!depInScope.ContainsKey(deproRow["DEP"].ToString()))
                                {
                                    // Both the list and the code are wrapped in semicolons so that
                                    // only whole codes match. ";A;B;" contains ";B;" and gives T,
                                    // while the code A1 is not matched inside ";A10;".
                                    depInScope.Add(deproRow["DEP"].ToString(), ((";" + depAndDown + ";").IndexOf(";" + deproRow["DEP"].ToString() + ";") < 0) ? "F" : "T");
                                }
                                if (depInScope[deproRow["DEP"].ToString()].ToString().Equals("T"))
                                {
                                    ht.Add(deproRow["DEPRO_NO"].ToString(), "");
                                }
                            }
                        }
                        // depRo joins the kept DEPRO_NO values with semicolons in Hashtable
                        // enumeration order, not in row order.
                        StringBuilder deproBuilder = new StringBuilder();
                        foreach (DictionaryEntry entry in ht)
                        {
                            if (deproBuilder.Length > 0)
                            {
                                deproBuilder.Append(";");
                            }
                            deproBuilder.Append(entry.Key.ToString());
                        }
                        depRo = deproBuilder.ToString();
                    }
                    // The argument positions match Main_Load's call: DepGroup, DepRoot, DepRo and
                    // DepAndDown there correspond to the selected DEP, dep, depRo and depAndDown
                    // here.
                    // Login, user, password, role and login mode stay those of the current user.
                    // DEP and DEP_UP come from the server reply.
                    ApplicationHelper.InitializeLoginUser(extendedProperties["COMPNO"].ToString(), extendedProperties["DEP"].ToString(), dep, depRo, depAndDown, LoginUserHelper.LOGINID, LoginUserHelper.USERID, LoginUserHelper.USERNAME, LoginUserHelper.ExtendedProperties["PASSWORD"].ToString(), LoginUserHelper.ROLEID, LoginUserHelper.LOGINMODE, compResult["DEP"].ToString(), compResult["DEP_UP"].ToString(), CompHelper.EnableUnicode, Priratec.Common.CommonVar.CompInfo.CaseID);
                    this._caseId = Priratec.Common.CommonVar.CompInfo.CaseID;
                    // InitializeMain must run before the start-page searches because they read
                    // _menuItemsHt.
                    this.InitializeMain();
                    // SYSPP opens unless AUTO_HIDE_PP is T. The first menu collection that
                    // contains the key wins.
                    if (compResult["AUTO_HIDE_PP"].ToString() != "T")
                    {
                        CMenuStripItem items = null;
                        foreach (KeyValuePair<string, CMenuStripItemCollection> pair2 in this._menuItemsHt)
                        {
                            if (pair2.Value.Contains("SYSPP"))
                            {
                                items = pair2.Value["SYSPP"];
                                break;
                            }
                        }
                        if (items != null)
                        {
                            this.CreateFormInfo(items, "");
                        }
                    }
                    // STEP_SHOW opens only when the reply's STEPSHOW is exactly T.
                    if (compResult["STEPSHOW"].ToString() == "T")
                    {
                        CMenuStripItem stepShowItem = null;
                        foreach (KeyValuePair<string, CMenuStripItemCollection> pair3 in this._menuItemsHt)
                        {
                            if (pair3.Value.Contains("STEP_SHOW"))
                            {
                                stepShowItem = pair3.Value["STEP_SHOW"];
                                break;
                            }
                        }
                        if (stepShowItem != null)
                        {
                            this.CreateFormInfo(stepShowItem, "");
                        }
                    }
                    // The new index becomes the accepted selection for the next rollback.
                    this._selectCompIndex = this.tscbSelectComp.SelectedIndex;
                }
                else
                {
                    CMessageBox.Show(Global.ResourceHelper.ResourceManager[compResult["ERROR_MSG"].ToString()]);
                    // The index is restored while the handler is detached, so no second
                    // confirmation appears.
                    this.tscbSelectComp.SelectedIndex = this._selectCompIndex;
                }
                this.tscbSelectComp.SelectedIndexChanged += new EventHandler(this.tscbSelectComp_SelectedIndexChanged);
            }
            else if (this._selectCompIndex >= 0)
            {
                this.tscbSelectComp.SelectedIndexChanged -= new EventHandler(this.tscbSelectComp_SelectedIndexChanged);
                this.tscbSelectComp.SelectedIndex = this._selectCompIndex;
                this.tscbSelectComp.SelectedIndexChanged += new EventHandler(this.tscbSelectComp_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Logs the user in along one of three paths: offline profile, touch dialog or normal
        /// dialog. Each path calls InitializeLoginUser and then InitializeMain. Cancelling a dialog
        /// or missing the offline profile closes the window. After a normal login it runs the
        /// version check, the HR full-screen case, the licence hint, the start pages and the
        /// company selector. All paths that do not close finish by scaling menu_list and computing
        /// _isCompBoss.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            this._usrId = string.Empty;
            this._usrNm = string.Empty;
            // In set-parent mode the title becomes MAIN_READY. The style word is ANDed with the
            // masks, so only their cleared bits change and all other style bits are kept.
            if (this.m_SetParentMode)
            {
                base.Text = "MAIN_READY";
                int windowLong = User32.GetWindowLong(base.Handle, -16);
                User32.SetWindowLong(base.Handle, -16, windowLong & -12582913 & -262145 & -8388609);
            }
            // A company already held by LoginUserHelper becomes the default offered to the login
            // dialogs.
            if (!string.IsNullOrEmpty(Global.LoginUserHelper.COMPNO))
            {
                this.m_DefaultCompNo = Global.LoginUserHelper.COMPNO;
            }
            // The offline path needs m_DefaultUser. The profile file name is "InitData." plus the
            // trimmed user id, so " u01 " gives "InitData.u01".
            if ((Global.ConnectionHelper.CurrentState == Global.ConnectionState.Offline) && !string.IsNullOrEmpty(this.m_DefaultUser))
            {
                DataSet set = Priratec.Common.CommonVar.StorageFile.LoadDataSetFromFile("InitData." + this.m_DefaultUser.Trim());
                if (set == null)
                {
                    CMessageBox.Show("找不到离线用户资料");
                    base.Close();
                    return;
                }
                // Only the first AUTH row is read. Password and case id are passed empty, role and
                // login mode "0", and Unicode false.
                DataTable table = set.Tables["AUTH"];
                DataRow row = table.Rows[0];
                string compNo = row["CompNo"].ToString();
                string loginID = row["LoginID"].ToString();
                string loginUser = row["LoginUser"].ToString();
                string userDep = row["UserDep"].ToString();
                string userDepUp = row["UserDepUp"].ToString();
                string userDesc = row["UserDesc"].ToString();
                ApplicationHelper.InitializeLoginUser(compNo, "########", "", "", "", loginID, loginUser, userDesc, "", "0", "0", userDep, userDepUp, false, "");
                this.InitializeMain();
            }
            else
            {
                Dictionary<string, object> extendedProperties = new Dictionary<string, object>
                {
                    { 
                        "TABLENAME",
                        "GLOBAL_SET"
                    }, 
                    { 
                        "CONNECTION",
                        "SunSystem"
                    }
                };
                // LOGINID is set to the fixed value SkipLoginCheck before the GLOBAL_SET query.
                // The cancel paths below reset it to empty.
                Priratec.Global.LoginUserHelper.LOGINID = "SkipLoginCheck";
                // The BI address is the GLOBAL_SET item AMTXTS_BI. tsbBI is hidden when no row
                // comes back or its value is empty.
                PriratecDataSet globalSet = CReportDataManager.Load("Report.rem", "select VALUE from GLOBAL_SET where item='AMTXTS_BI'", extendedProperties);
                if (globalSet.Tables[0].Rows.Count > 0)
                {
                    this._urlBI = globalSet.Tables[0].Rows[0]["VALUE"].ToString();
                }
                if (string.IsNullOrEmpty(this._urlBI))
                {
                    this.tsbBI.Visible = false;
                }
                // Only the setting value Touch selects the touch dialog. Any other value, or none,
                // uses CMLogin.
                string loginType = ConfigHelper.AppSettings["DefaultLogin"];
                if (loginType == "Touch")
                {
                    using (CMLoginTouch login = new CMLoginTouch())
                    {
                        login.CompNo = this.m_DefaultCompNo;
                        login.UserId = this.m_DefaultUser;
                        if (login.ShowDialog(this) != DialogResult.OK)
                        {
                            Global.LoginUserHelper.LOGINID = string.Empty;
                            base.Close();
                            return;
                        }
                        // Touch login always passes the literal group value, empty department
                        // lists, role and login mode "0", and an empty case id.
                        ApplicationHelper.InitializeLoginUser(login.CompNo, "########", "", "", "", login.LoginId, login.UserId, login.UserName, login.PassWord, "0", "0", login.Dep, login.DepUp, login.EnableUnicode, "");
                        this.m_hasChangeLang = login.HasChangeLang;
                        this._roleId = "0";
                        this._loginType = "Group";
                        this._caseId = "";
                        this.InitializeMain();
                    }
                }
                else
                {
                    using (CMLogin login2 = new CMLogin())
                    {
                        if (this.m_SetParentMode)
                        {
                            login2.Visible = false;
                        }
                        login2.CompNo = this.m_DefaultCompNo;
                        login2.DepGroup = this.m_DefaultDep;
                        login2.UserId = this.m_DefaultUser;
                        login2.PassWord = this.m_DefaultPassword;
                        if (this.IsAutoLogin)
                        {
                            login2.AutoLogin = this.IsAutoLogin;
                        }
                        login2.IsCloud = this.IsCloud;
                        // The state is captured before the dialog, so that a connection-state
                        // change during login resets ApplicationHelper.HasSetuped below.
                        Global.ConnectionState currentState = Global.ConnectionHelper.CurrentState;
                        if (login2.ShowDialog(this) == DialogResult.OK)
                        {
                            if ((Global.ConnectionHelper.CurrentState != Global.ConnectionState.Offline) && !this.IsAutoLogin)
                            {
                                // The version check runs only online and without auto-login. Its
                                // address is SystemAddress plus Login.aspx with CompNo and Dep in
                                // the query, and the timeout of 60000 ms is 60 seconds.
                                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ConfigHelper.AppSettings["SystemAddress"] + @"\Login.aspx?CheckDictDate=T&" + "CompNo=" + System.Web.HttpUtility.UrlEncode(login2.CompNo) + "&" + "Dep=" + System.Web.HttpUtility.UrlEncode(login2.DepGroup));
                                request.Timeout = 60000;
                                // The default proxy is used only when it is a WebProxy instance,
                                // and it is given the current Windows credentials.
                                WebProxy defaultWebProxy = WebRequest.DefaultWebProxy as WebProxy;
                                if (defaultWebProxy != null)
                                {
                                    defaultWebProxy.Credentials = CredentialCache.DefaultCredentials;
                                    request.Proxy = defaultWebProxy;
                                }
                                string dictDateReply = string.Empty;
                                HttpWebResponse response = null;
                                try
                                {
                                    response = (HttpWebResponse)request.GetResponse();
                                    using (Stream responseStream = response.GetResponseStream())
                                    {
                                        Encoding encoding = Encoding.GetEncoding("utf-8");
                                        using (StreamReader reader = new StreamReader(responseStream, encoding))
                                        {
                                            do
                                            {
                                                dictDateReply = dictDateReply + reader.ReadToEnd();
                                            }
                                            while (!reader.EndOfStream);
                                        }
                                    }
                                }
                                catch (WebException)
                                {
                                }
                                finally
                                {
                                    // The response is disposed in finally, so it is released even
                                    // if reading throws.
                                    if (response != null)
                                    {
                                        ((IDisposable)response).Dispose();
                                    }
                                }
                                // Only the exact reply text False opens CMVersionError. Any other
                                // reply lets login continue, and so does closing that dialog.
                                if (dictDateReply == "False")
                                {
                                    using (CMVersionError error = new CMVersionError(login2.CompNo, login2.DepGroup))
                                    {
                                        error.ShowDialog(this);
                                    }
                                }
                            }
                            // Auto-login is cleared after its first use.
                            this.IsAutoLogin = false;
                            if (currentState != Global.ConnectionHelper.CurrentState)
                            {
                                ApplicationHelper.HasSetuped = false;
                            }
                            ApplicationHelper.InitializeLoginUser(login2.CompNo, login2.DepGroup, login2.DepRoot, login2.DepRo, login2.DepAndDown, login2.LoginId, login2.UserId, login2.UserName, login2.PassWord, login2.RoleId, login2.LoginTypeId, login2.Dep, login2.DepUp, login2.EnableUnicode, login2.CaseId);
                            // The language-change flag is also set when the new role differs from
                            // the previous _roleId.
                            this.m_hasChangeLang = login2.HasChangeLang || (this._roleId != login2.RoleId);
                            // An empty RoleId falls back to "0" and an empty LoginType to "Group",
                            // the same values the touch path uses.
                            this._roleId = string.IsNullOrEmpty(login2.RoleId) ? "0" : login2.RoleId;
                            this._loginType = string.IsNullOrEmpty(login2.LoginType) ? "Group" : login2.LoginType;
                            this._caseId = login2.CaseId;
                            this._posIndustryMode = login2.PosIndustryMode;
                            this._reportTypeMenus = ReportManager.TypeMenuString2Dictionary(login2.ReportTypeMenuString);
                            if (this.m_CMFlowMenu != null)
                            {
                                this.m_CMFlowMenu.ChkSmallFont = login2.ChkSmallFont;
                            }
                            this.InitializeMain();
                            // In HR full-screen mode, INVTISignHR is loaded by reflection from
                            // DRPWINSPC and shown modally in CMHRFullScreen. LOGINID is then
                            // cleared and the main window closes. The licence hint, start pages
                            // and company selector are skipped.
                            if (Program.IsHrCaseFullScreen)
                            {
                                CMHRFullScreen screen = new CMHRFullScreen();
                                Assembly assembly = Assembly.Load("DRPWINSPC");
                                Type type = assembly.GetType("Priratec.Windows.Forms.INVTISignHR");
                                CUserControl ctrl2 = (CUserControl)Activator.CreateInstance(type);
                                ctrl2.PGM = "INVTI_SIGN";
                                ctrl2.Para = "";
                                ctrl2.ProduceID = "ERP";
                                ctrl2.InputParameters = "";
                                ctrl2.Font = this._systemFont;
                                ctrl2.Dock = DockStyle.Fill;
                                ctrl2.UserRoleId = "0";
                                ctrl2.LoginType = "Group";
                                ctrl2.MenuID = "&pgm=INVTI_SIGN";
                                screen.Controls.Add(ctrl2);
                                screen.ShowDialog();
                                screen.Dispose();
                                Global.LoginUserHelper.LOGINID = string.Empty;
                                base.Close();
                                return;
                            }
                            if ((this.m_CMFlowMenu != null) && (Global.ConnectionHelper.CurrentState == Global.ConnectionState.Online))
                            {
                                this.m_CMFlowMenu.ChangeLang();
                            }
                            // LicenseHint is split at commas. The first part picks the message,
                            // and the second fills {0} of the resource format with an empty {1}.
                            // For example, "NOTIFYREG,15" formats SYS.LICENSE.NOTIFYREG with "15".
                            string[] strArray = login2.LicenseHint.Split(new char[] { ',' });
                            this.tslLicenseHint.Visible = true;
                            this.tslLicenseHint.Text = "";
                            if (strArray[0] == "NOTIFYREG")
                            {
                                this.tslLicenseHint.Text = string.Format(Global.ResourceHelper.ResourceManager["SYS.LICENSE.NOTIFYREG"], strArray[1], "");
                            }
                            else if (strArray[0] == "NOTIFYINVALID")
                            {
                                this.tslLicenseHint.Text = string.Format(Global.ResourceHelper.ResourceManager["SYS.LICENSE.NOTIFYINVALID"], strArray[1], "");
                            }
                            else
                            {
                                this.tslLicenseHint.Visible = false;
                            }
                            if (!string.IsNullOrEmpty(this.tslLicenseHint.Text))
                            {
                                // Removes the anchor tag and keeps its text: the part before "<a",
                                // the text from the first ">" to "</a>", and the part after
                                // "</a>". For example, "Left <a href=x>Register</a> now" becomes
                                // "Left Register now". The first ">" must belong to the opening
                                // tag.
                                int startIndex = this.tslLicenseHint.Text.IndexOf(">") + 1;
                                this.tslLicenseHint.Text = this.tslLicenseHint.Text.Substring(0, this.tslLicenseHint.Text.IndexOf("<a")) + this.tslLicenseHint.Text.Substring(startIndex, this.tslLicenseHint.Text.IndexOf("</a>") - startIndex) + this.tslLicenseHint.Text.Substring(this.tslLicenseHint.Text.IndexOf("</a>") + 4);
                            }
                            // Same start-page rules as a company switch, with AutoHidePP and
                            // STEPSHOW taken from the login dialog.
                            if (login2.AutoHidePP != "T")
                            {
                                CMenuStripItem ppItem = null;
                                foreach (KeyValuePair<string, CMenuStripItemCollection> pair in this._menuItemsHt)
                                {
                                    if (pair.Value.Contains("SYSPP"))
                                    {
                                        ppItem = pair.Value["SYSPP"];
                                        break;
                                    }
                                }
                                if (ppItem != null)
                                {
                                    this.CreateFormInfo(ppItem, "");
                                }
                            }
                            if (login2.STEPSHOW == "T")
                            {
                                CMenuStripItem stepShowItem = null;
                                foreach (KeyValuePair<string, CMenuStripItemCollection> pair2 in this._menuItemsHt)
                                {
                                    if (pair2.Value.Contains("STEP_SHOW"))
                                    {
                                        stepShowItem = pair2.Value["STEP_SHOW"];
                                        break;
                                    }
                                }
                                if (stepShowItem != null)
                                {
                                    this.CreateFormInfo(stepShowItem, "");
                                }
                            }
                            // The label's resources are applied again and its text is then set
                            // from SYS.WEB.SETCOMPNO. Label and selector stay hidden unless the
                            // list below is shown.
                            var resources = new ComponentResourceManager(typeof(CMMain));
                            resources.ApplyResources(this.tslSelectComp, "tslSelectComp");
                            this.tslSelectComp.Visible = false;
                            this.tscbSelectComp.Visible = false;

                            this.tslSelectComp.Text = Global.ResourceHelper.ResourceManager["SYS.WEB.SETCOMPNO"];
                            // When the case id is "81", the selector is never filled or shown.
                            if(_caseId != "81")
                            {
                            DataTable compInfoData = login2.CompList;
                            // Both handlers are removed before rebinding, so that setting
                            // DataSource and SelectedValue cannot start a company switch. They are
                            // attached again only when the selector is shown, so the -= also
                            // prevents double subscription.
                            this.tscbSelectComp.SelectedIndexChanged -= new EventHandler(this.tscbSelectComp_SelectedIndexChanged);
                            this.tscbSelectComp.Enter -= new EventHandler(this.tscbSelectComp_Enter);
                            this.tscbSelectComp.ComboBox.DataSource = null;
                            // The selector appears only when there is more than one company row.
                            if ((compInfoData != null) && (compInfoData.Rows.Count > 1))
                            {
                                this.tscbSelectComp.ComboBox.DataSource = compInfoData;
                                // KEY_NO is used when present, otherwise COMPNO. The value key is
                                // CompNo, or "CompNo/DepGroup" when a group other than the literal
                                // value was chosen, such as "C01/G2". Values in the bound column
                                // must follow that form to be selected.
                                this.tscbSelectComp.ComboBox.ValueMember = compInfoData.Columns.Contains("KEY_NO") ? "KEY_NO" : "COMPNO";
                                this.tscbSelectComp.ComboBox.DisplayMember = "NAME";
                                string key = login2.CompNo;
                                if (!login2.DepGroup.Equals("########"))
                                {
                                    key = key + "/" + login2.DepGroup;
                                }
                                this.tscbSelectComp.ComboBox.Show();
                                this.tscbSelectComp.ComboBox.SelectedValue = key;
                                this.tscbSelectComp.SelectedIndexChanged += new EventHandler(this.tscbSelectComp_SelectedIndexChanged);
                                this.tscbSelectComp.Enter += new EventHandler(this.tscbSelectComp_Enter);
                                this.tslSelectComp.Visible = true;
                                this.tscbSelectComp.Visible = true;
                            }
                            }
                        }
                        else
                        {
                            Global.LoginUserHelper.LOGINID = string.Empty;
                            base.Close();
                            return;
                        }
                    }
                }
                // Runs only on the dialog paths and only when online after login. The
                // offline-profile path never reaches it.
                if (Global.ConnectionHelper.CurrentState == Global.ConnectionState.Online)
                {
                    ApplicationHelper.UpdateLoginID();
                    if (this.m_CMFlowMenu != null)
                    {
                        this.m_CMFlowMenu.CheckRight();
                    }
                }
            }
            // The item height is scaled for DPI and capped at 0x100, which is 256 pixels.
            int itemHeight = ScareDpiHelp.ChangToScale(this.menu_list.ItemHeight);
            if (itemHeight > 0x100)
            {
                itemHeight = 0x100;
            }
            this.menu_list.ItemHeight = itemHeight;
            // Runs last so that it sees the login state set on whichever path was taken, including
            // the offline profile.
            this._isCompBoss = this.CheckIsCompBoss();
        }
    }
}
