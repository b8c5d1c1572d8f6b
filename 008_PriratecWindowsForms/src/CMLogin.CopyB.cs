/*
 * Runs the login dialog: it collects a user ID, password, login role, language and site address,
 * and in some modes a company and department. It then signs the user in against remote services or
 * against a local offline file. Load fills the site, company and language lists, restores saved
 * settings and may submit on its own. The submit handler works in stages: MAC binding, company
 * choice, an optional online service, then three User.rem requests. The first checks the
 * credentials, the second returns status and the password-change flag, and the third returns the
 * login details. On success it fills the private fields that the public properties expose and sets
 * DialogResult OK. _compNo and _depGroup are shared by the company and department pickers and the
 * submit path, and picValidCode.Tag holds the code the user must type.
 */
using System.ComponentModel;
using System;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Xml;
using System.Net;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Microsoft.Win32;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using System.Reflection;
using System.Net.Sockets;
using System.Threading;
using UserControlsLoader;
using ConnectionState = Priratec.Global.ConnectionState;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// Summary description for CMLogin.
	/// </summary>
	public class CMLogin : CDialogForm
    {
        #region 私有变量

        private CLabel lblUserNo;
        /// <summary>
        /// Holds the upper-cased key of the language picked at submit, for example "ZH-CN"; it is
        /// also filled from the touch login dialog.
        /// </summary>
        private string _language;
        private string _compNo;
        private string _depGroup;
        private string _depRoot;
        private string _depRo;
        private string _depAndDown;
        private string _loginId;
        private string _userId;
        private string _userName;
        private string _password;
        private string _dep;
        private string _depUp;
        private string _roleId;
        private string _caseId;
        private bool _enableUnicode;
        private bool _popUp;
        private bool _autoLogin;        //启动程序直接以此用户登入,支持全屏模式
        private bool m_hasChangeLang = false;
        /// <summary>
        /// Captured from _language at the end of Load's early steps; after a successful login it is
        /// compared case-insensitively with the new language to decide HasChangeLang.
        /// </summary>
        private string _oldLangId;
        /// <summary>
        /// Company list handed back through CompList: in the online-service path it is built from
        /// the service reply with DEP forced to "########" and a COMPNO+DEP key, otherwise it is
        /// whatever COMP_LIST the login call returned.
        /// </summary>
        private DataTable _dtCompList = null;
        /// <summary>
        /// Starts as Exit and changes only when the touch button (in PopUp mode) or the company
        /// button ends the dialog with DialogResult Yes, so the caller can tell which step to run
        /// next.
        /// </summary>
        private ELoginAction _loginAction = ELoginAction.Exit;
        /// <summary>
        /// Copied from the STEP_SHOW entry of the final login dictionary.
        /// </summary>
        private string _stepShow;
        private bool _isLoginByIDCode;
        /// <summary>
        /// Filled from LICENSE_HINT on a successful remote login; empty until then.
        /// </summary>
        private string _licenseHint = string.Empty;
        private string _autoHidePP = string.Empty;
        /// <summary>
        /// Set in LoadComp when the server reports LoginCompMode "3" or "4"; it decides whether
        /// submit sends the chosen department or "########" as DEP, and it is passed on to the
        /// company picker.
        /// </summary>
        private bool _isGroupMode;

        #endregion
        /// <summary>
        /// InitializeComponent applies the resource layout first, so the fixed size set after it
        /// overrides any size from resources.
        /// </summary>
        public CMLogin()
        {
            InitializeComponent();
            base.Size = new Size(711, 395);
        }
        #region 公共属性
        /// <summary>
        /// POS机行业模式
        /// </summary>
        public string PosIndustryMode
        { get; private set; }

        /// <summary>
        /// 是否自动登录
        /// </summary>
        public bool AutoLogin
        {
            // Read in Load: together with a non-empty UserId it makes Load fill the fields and
            // submit at once; on submit it is only sent to the server when IsCloud is false.
            get { return _autoLogin; }
            set { _autoLogin = value; }
        }
        /// <summary>
        /// 是否修改语言
        /// </summary>
        public bool HasChangeLang
        {
            // Set after a login whose language differs from the one at load, and also by every
            // offline-mode toggle, so callers re-apply resources.
            get { return this.m_hasChangeLang; }
            set { this.m_hasChangeLang = value; }
        }
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }
        public string CompNo
        {
            get { return _compNo; }
            set { _compNo = value; }
        }
        public string DepGroup
        {
            get { return this._depGroup; }
            set { this._depGroup = value; }
        }
        /// <summary>
        /// 登入模式中有选择到部门群组连续登入的是该群组中的最顶层部门
        /// </summary>
        public string DepRoot
        {
            get { return this._depRoot; }
            set { this._depRoot = value; }
        }
        /// <summary>
        /// 登入模式中有选择到部门群组连续登入的是该群组中的交集部门，彼此没有上下包含的关系
        /// </summary>
        public string DepRo
        {
            get { return this._depRo; }
            set { this._depRo = value; }
        }
        /// <summary>
        /// 登入模式中有选择到部门群组连续登入的是该群组中交集部门及其它们的下级部门
        /// </summary>
        public string DepAndDown
        {
            get { return this._depAndDown; }
            set { this._depAndDown = value; }
        }
        public bool EnableUnicode
        {
            get { return _enableUnicode; }
            set { _enableUnicode = value; }
        }
        /// <summary>
        /// KEY:CaseID
        /// </summary>
        public string CaseId
        { get { return _caseId; } }
        public string LoginId
        {
            // Set from LOGINID on a remote login, from the offline file's LoginID, or from the
            // touch dialog.
            get { return _loginId; }
            set { _loginId = value; }
        }
        public string UserId
        {
            // Filled from the server reply on success; a caller can also preset it with AutoLogin
            // to make Load submit without user input.
            get { return _userId; }
            set { _userId = value; }
        }
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        public string PassWord
        {
            // Holds the typed password after a successful remote login; a caller can preset it so
            // that Load puts it into the password box for automatic login.
            get { return (_password); }
            set { _password = value; }
        }
        public string Dep
        {
            get { return _dep; }
            set { _dep = value; }
        }
        public string DepUp
        {
            get { return _depUp; }
            set { _depUp = value; }
        }
        public string STEPSHOW
        {
            get { return _stepShow; }
            set { _stepShow = value; }
        }
        /// <summary>
        /// Role radio buttons 0 and 1 both map to "Group" and 2 to "Cust"; any other state,
        /// including none checked, falls through to "Supplier".
        /// </summary>
        public string LoginType
        {
            get
            {
                if (this.rbRole0.Checked == true || this.rbRole1.Checked == true)
                {
                    return "Group";
                }
                else if (rbRole2.Checked == true)
                {
                    return "Cust";
                }
                return "Supplier";
            }
        }
        /// <summary>
        /// 0-职员登入 1-职员登入mobile 2-客户登入 3-供应商登入
        /// </summary>
        public string LoginTypeId
        {
            // Checks the radios in order and returns the first checked index; with none checked it
            // falls back to "0".
            get
            {
                if (this.rbRole0.Checked == true) return "0";
                if (this.rbRole1.Checked == true) return "1";
                if (rbRole2.Checked == true) return "2";
                if (rbRole3.Checked == true) return "3";
                return "0";
            }
        }
        public string RoleId
        {
            // Set on remote login to the numeric status from the second User.rem call, for example
            // "0" when the server returns 0.
            get { return _roleId; }
            set { _roleId = value; }
        }
        public bool PopUp
        {
            get { return _popUp; }
            set { _popUp = value; }
        }
        /// <summary>
        /// Meaningful only when the dialog ended with DialogResult Yes; otherwise it keeps its
        /// initial Exit value.
        /// </summary>
        public ELoginAction LoginAction
        {
            get { return _loginAction; }
        }
        public string LicenseHint
        {
            get { return _licenseHint; }
        }
        public string AutoHidePP
        {
            get { return _autoHidePP; }
        }
        /// <summary>
        /// 三级帐套直接登证时，该三级对应的二级帐套资料
        /// </summary>
        public DataTable CompList { get { return _dtCompList; } }

        /// <summary>
        /// When true, the submit path leaves AUTOLOGIN out of the login request even if AutoLogin
        /// is set.
        /// </summary>
        public bool IsCloud { get; set; }

        #endregion

        /// <summary>
        /// 保存UrlAdr变更
        /// </summary>
        /// <param name="_address"></param>
        private void SaveInfo(string _address)
        {
            // Persists the site address at once; used on submit when the address box is filled and
            // after a site switch has been checked.
            ConfigHelper.AppSettings["SystemAddress"] = _address;
            ConfigHelper.SaveSettings();
        }

        #region 事件处理
        #region btnSubmit_Click 登入确认
        /// <summary>
        /// Remote mode first runs the MAC binding check, saves the address and, when the company
        /// picker is hidden and there is no online service, lets the user pick a company; every
        /// later step can still stop the login by returning before DialogResult is set.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            #region 用户IP地址绑定
            // The MAC binding check and the company lookup below only run for remote connections;
            // offline logins skip straight to the verification code check.
            if (Priratec.Global.ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Remote)
            {
                string macAddress = " ";
                try
                {
                    // Queries WMI for network adapter settings; when several adapters have IP
                    // enabled, the last one enumerated supplies the address. Colons are turned
                    // into hyphens, so "00:1A:2B" becomes "00-1A-2B".
                    using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            if ((bool)mo["IPEnabled"])
                            {
                                macAddress = mo["MacAddress"].ToString().Replace(':', '-');
                            }
                            mo.Dispose();
                        }
                    }
                }
                catch { }
                if (!string.IsNullOrEmpty(macAddress))
                {
                    Dictionary<string, object> macCondition = new Dictionary<string, object>();
                    // CHECKMACADDRESS tells User.rem to answer whether this MAC address is allowed
                    // for the user and company; the raw typed user ID is sent after trimming.
                    macCondition["CHECKMACADDRESS"] = "T";
                    macCondition["MACADDRESS"] = macAddress;
                    macCondition["USERID"] = this.txtUserNo.Text.Trim();
                    macCondition["COMPNO"] = this._compNo;
                    // Marks the request as coming from a not-yet-logged-in client; the same marker
                    // is set before the other pre-login service calls in this form.
                    LoginUserHelper.LOGINID = "SkipLoginCheck";
                    bool checkMac = CBooleanDataManager.GetBoolean("User.rem", macCondition);

                    // A refused address clears the password and stops the login, and the message
                    // shows the address that was checked.
                    if (checkMac == false)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.MACADDRERROR"] + macAddress);
                        this.txtPswd.ResetText();
                        this.txtUserNo.Focus();
                        return;
                    }
                }
                #endregion

                // The address box is read-only and filled from the saved address or site list, so
                // this re-saves the address that is in use.
                if (!string.IsNullOrEmpty(txtEnvironment.Text))
                {
                    SaveInfo(txtEnvironment.Text);
                }

                #region 非直接登入模式需在登入页面上让用户选择并登入的帐套资料并取得
                // When the company picker is hidden (modes 2 or 4) and no online service is
                // configured, the companies linked to this user are fetched and offered in a
                // separate dialog before the login goes on.
                if (ccmComp.Visible == false && string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]))
                {
                    Dictionary<string, object> condition = new Dictionary<string, object>();
                    // GET_USER_COMP with the plain password asks SComp.rem for the companies this
                    // user may enter; LOGIN_TYPE follows the same role mapping as LoginType.
                    condition["GET_USER_COMP"] = "";
                    condition["USERID"] = this.txtUserNo.Text.Trim();
                    condition["PSWD"] = txtPswd.Text;
                    if (this.rbRole0.Checked == true || this.rbRole1.Checked == true)
                    {
                        condition["LOGIN_TYPE"] = "Group";
                    }
                    else if (rbRole2.Checked == true)
                    {
                        condition["LOGIN_TYPE"] = "Cust";
                    }
                    else if (rbRole3.Checked == true)
                    {
                        condition["LOGIN_TYPE"] = "Supplier";
                    }
                    // Only role 0 is sent as "0"; every other role, including customer and
                    // supplier, is sent as "1".
                    condition["ROLE_ID"] = this.rbRole0.Checked ? "0" : "1";

                    LoginUserHelper.LOGINID = "SkipLoginCheck";
                    PriratecDataSet compDS = CDataSetDataManager.GetDataSet("SComp.rem", condition);
                    // An empty first table means the user has no company at all, so the login
                    // stops with a message.
                    if (compDS.Tables[0].Rows.Count == 0)
                    {
                        CMessageBox.Show("找不到相关联的帐套资料");
                        return;
                    }

                    // The picker starts on the current company and department; only OK copies its
                    // choice back, and cancelling ends the login with nothing changed.
                    using (CMComp cmComp = new CMComp { IsGroupMode = _isGroupMode, CompNo = this._compNo, Dep = this._depGroup, DataSource = compDS })
                    {
                        if (cmComp.ShowDialog() == DialogResult.OK)
                        {
                            this._compNo = cmComp.CompNo;
                            this._depGroup = cmComp.Dep;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                #endregion
            }

            //如果有验证码，验证验证码
            if (this.picValidCode.Visible == true && this.picValidCode.Tag != null
                && this.txtValidCode.Text != this.picValidCode.Tag.ToString())
            {
                // Reached when the code image is visible, has a Tag, and the typed text is not an
                // exact, case-sensitive match with the Tag set by CreateImage, for example "0274"
                // against " 0274"; the attempt stops before any settings are saved.
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PSWD_REG.VALIDATE_ERROR"]);
                this.txtValidCode.Focus();
                return;
            }

            CommonHelper.ClearSpcUseOldSh();

            //缓存登录帐号
            if ((txtUserNo.Text.Trim()) != string.Empty)
            {
                // The saved ID and the ISSAVE flag are read back in Load to refill the user box
                // and the checkbox on the next start.
                if (this.chkSaveUsrId.Checked == true)
                {
                    ConfigHelper.AppSettings["SAVEUSERID"] = this.txtUserNo.Text.Trim();
                    ConfigHelper.AppSettings["ISSAVE"] = "T";
                }
                else
                {
                    ConfigHelper.AppSettings["SAVEUSERID"] = string.Empty;
                    ConfigHelper.AppSettings["ISSAVE"] = "F";
                }

                // Saves the chosen role as "0" to "3"; Load reads USER_ROLE_ID to re-check the
                // same radio button.
                if (this.rbRole0.Checked == true)
                {
                    ConfigHelper.AppSettings["USER_ROLE_ID"] = "0";
                }
                else if (this.rbRole1.Checked == true)
                {
                    ConfigHelper.AppSettings["USER_ROLE_ID"] = "1";
                }
                else if (rbRole2.Checked == true)
                {
                    ConfigHelper.AppSettings["USER_ROLE_ID"] = "2";
                }
                else if (rbRole3.Checked == true)
                {
                    ConfigHelper.AppSettings["USER_ROLE_ID"] = "3";
                }

                // Settings are written before authentication, so a failed attempt still updates
                // the saved user ID and role.
                ConfigHelper.SaveSettings();

                if (ConnectionHelper.CurrentState == ConnectionState.Local)
                {
                    // Offline login reads a per-user file named "InitData." plus the trimmed user
                    // ID, for example "InitData.admin".
                    DataSet dsUrLocal = Priratec.Common.CommonVar.StorageFile.LoadDataSetFromFile("InitData." + this.txtUserNo.Text.Trim());
                    if (dsUrLocal != null)
                    {
                        DataTable tableUrLocal = dsUrLocal.Tables["AUTH"];
                        // Uses the first row of the AUTH table. The user ID must match exactly,
                        // while the decoded stored password is compared with the trimmed input
                        // ignoring case, so "Abc" matches "abc".
                        DataRow rowUrLocal = tableUrLocal.Rows[0];
                        if (rowUrLocal["LoginUser"].ToString().Equals(this.txtUserNo.Text.Trim())
                            && string.Compare(Priratec.Common.Utility.Security.DecodingPswd(rowUrLocal["LoginPswd"].ToString()), this.txtPswd.Text.Trim(), true) == 0)
                        {
                            _compNo = rowUrLocal["CompNo"].ToString();
                            _loginId = rowUrLocal["LoginID"].ToString();
                            _userId = rowUrLocal["LoginUser"].ToString();
                            _dep = rowUrLocal["UserDep"].ToString();
                            _depUp = rowUrLocal["UserDepUp"].ToString();
                            _userName = rowUrLocal["UserDesc"].ToString();
                            // Setting DialogResult on a modal form closes it; the caller reads the
                            // login values filled just above.
                            DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PWDERROR"]);
                            this.txtPswd.ResetText();
                            this.txtUserNo.Focus();
                        }
                    }
                    else
                    {
                        CMessageBox.Show("找不到离线用户资料");
                        this.txtPswd.ResetText();
                        this.txtUserNo.Focus();
                    }
                }
                else
                {
                    // onlineUsr and os_compNo stay empty unless the online service below answers
                    // with RESULT "T"; later steps use them to tell a cloud login from a normal
                    // one.
                    string onlineUsr = "";
                    string os_compNo = "";

                    #region 云端登录，取公司及身份信息

                    // Rows from the online reply add only COMPNO and NAME, so the DEP default
                    // "########" fills the third column of each row.
                    DataTable compListFromReg = new DataTable("COMP");
                    compListFromReg.Columns.AddRange(new DataColumn[] {
                        new DataColumn("COMPNO"),
                        new DataColumn("NAME"),
                        new DataColumn("DEP"),
                    });
                    compListFromReg.Columns["DEP"].DefaultValue = "########";

                    if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]))
                    {
                        OnlineSvc.OnlineClock rmt = new OnlineSvc.OnlineClock();
                        // The service URL is the configured OnlineSvcAddress with the relative
                        // path appended.
                        rmt.Url = ConfigHelper.AppSettings["OnlineSvcAddress"] + @"\public\OnlineClock.asmx";

                        // User name and password are XML-escaped, so a password such as "a<b"
                        // cannot break the ROOT element. The text is then encrypted with the
                        // public key, and the reply is decrypted with the private key before
                        // parsing.
                        string credential = string.Format("<ROOT><USR>{0}</USR> <PWD>{1}</PWD></ROOT>", System.Security.SecurityElement.Escape(this.txtUserNo.Text), System.Security.SecurityElement.Escape(this.txtPswd.Text));
                        string rtn = rmt.GetLoginInfo(OSHelper.EncryptRSA(credential, OSHelper.RsaPublicKey));

                        XmlDocument rtnDoc = new XmlDocument();
                        rtnDoc.LoadXml(OSHelper.DecryptRSA(rtn, OSHelper.RsaKey));

                        // A missing RESULT node means the call failed; RESULT "T" carries
                        // PARAMETER data; any other value shows the MESSAGE text and stops.
                        XmlNode statusNode = rtnDoc.DocumentElement.SelectSingleNode("RESULT");
                        if (statusNode != null)
                        {
                            if (statusNode.InnerText == "T")
                            {
                                XmlNode paraNode = rtnDoc.DocumentElement.SelectSingleNode("PARAMETER");
                                // ERP_USR replaces the typed user ID in the login request, and a
                                // non-empty value also counts as already authenticated.
                                onlineUsr = paraNode.SelectSingleNode("ERP_USR").InnerText;
                                //保存回传的帐套
                                os_compNo = paraNode.SelectSingleNode("COMPNO").InnerText;
                                foreach (XmlNode compNode in paraNode.SelectNodes("COMP"))
                                {
                                    // Each COMP node is read by position: the first child is the
                                    // company number and the second the name.
                                    compListFromReg.Rows.Add(new object[] { compNode.ChildNodes[0].InnerText, compNode.ChildNodes[1].InnerText });
                                }
                                // With two or more companies the user must pick one, and
                                // cancelling stops the login. With exactly one, it is taken
                                // without asking. With none, _compNo keeps the value from
                                // LoadComp.
                                if (compListFromReg.Rows.Count > 1)
                                {
                                    PriratecDataSet compDS = new PriratecDataSet();
                                    compDS.Tables.Add(compListFromReg);
                                    using (CMComp cmComp = new CMComp { DataSource = compDS })
                                    {
                                        if (cmComp.ShowDialog(this) == DialogResult.OK)
                                        {
                                            this._compNo = cmComp.CompNo;
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                }
                                else if (compListFromReg.Rows.Count == 1)
                                {
                                    this._compNo = compListFromReg.Rows[0]["COMPNO"].ToString();
                                }
                            }
                            else
                            {
                                CMessageBox.Show(rtnDoc.DocumentElement.SelectSingleNode("MESSAGE").InnerText);
                                return;
                            }
                        }
                        else
                        {
                            CMessageBox.Show("调用接口失败");
                            return;
                        }
                    }
                    #endregion

                    Dictionary<string, object> parameter = new Dictionary<string, object>();
                    // The LOGIN key only needs to be present; it selects the credential check in
                    // User.rem and carries no value.
                    parameter["LOGIN"] = null;

                    if (this._autoLogin && IsCloud == false)
                    {
                        parameter["AUTOLOGIN"] = this._autoLogin;
                    }
                    parameter["USERID"] = (!string.IsNullOrEmpty(onlineUsr)) ? onlineUsr : this.txtUserNo.Text.Trim();
                    // The online company number goes out under OS_USERID; it stays empty for
                    // logins that did not use the online service.
                    parameter["OS_USERID"] = os_compNo;
                    parameter["PSWD"] = txtPswd.Text;
                    parameter["COMPNO"] = this._compNo;
                    // In group mode the department chosen in cbDep is sent; otherwise "########",
                    // which the company and department lists use for the top level.
                    if (this._isGroupMode)
                    {
                        parameter["DEP"] = this._depGroup;
                    }
                    else
                    {
                        parameter["DEP"] = "########";
                    }
                    // Only for non-cloud logins where a code image has been made but its panel is
                    // still hidden; the server then counts failures and may answer with the
                    // LOGIN_FAIL_LIMIT messages handled below.
                    if (string.IsNullOrEmpty(os_compNo) && this.picValidCode.Tag != null && this.picValidCode.Visible == false)
                    {
                        //登录验证码处理规则变更为：密码输错才需要输入验证码，其它情况下不需要
                        parameter["CHECK_LOGIN_LIMIT"] = "T";
                    }

                    LoginUserHelper.LOGINID = "SkipLoginCheck";
                    bool isSuccess = false;
                    try
                    {
                        // When the online service has already returned a user, the service check
                        // is skipped by short-circuit and the login counts as confirmed.
                        isSuccess = (!string.IsNullOrEmpty(onlineUsr)) || CBooleanDataManager.GetBoolean("User.rem", parameter);
                    }
                    catch (Exception exError)
                    {
                        // The server signals too many failures through the exception message.
                        // "RCID=LOGIN_FAIL_LIMIT" shows the code panel and asks for the code, and
                        // "RCID=LOGIN_FAIL_LIMIT2" shows the panel and clears the password. Any
                        // other message is thrown again.
                        if ("RCID=LOGIN_FAIL_LIMIT" == exError.Message)
                        {
                            this.lblValidCode.Visible = this.pnlValidCode.Visible = true;
                            CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PSWD_REG.VALICODE_REQUIRD"]);
                            this.txtValidCode.Focus();
                            return;
                        }
                        else if ("RCID=LOGIN_FAIL_LIMIT2" == exError.Message)
                        {
                            this.lblValidCode.Visible = this.pnlValidCode.Visible = true;
                            CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PWDERROR"]);
                            this.txtPswd.Text = "";
                            this.txtPswd.Focus();
                            return;
                        }
                        throw exError;
                    }

                    if (isSuccess)
                    {
                        // The same dictionary is reused, so this second request carries all
                        // earlier keys plus GET_LOGIN_PARAMS and ROLE_ID.
                        parameter["GET_LOGIN_PARAMS"] = "T";

                        if (this.rbRole0.Checked == true)
                        {
                            parameter["ROLE_ID"] = "0";
                        }
                        else if (this.rbRole1.Checked == true)
                        {
                            parameter["ROLE_ID"] = "1";
                        }
                        else if (rbRole2.Checked == true)
                        {
                            parameter["ROLE_ID"] = "2";
                        }
                        else if (rbRole3.Checked == true)
                        {
                            parameter["ROLE_ID"] = "3";
                        }

                        // Position 0 holds the status, position 1 whether the password must be
                        // changed, and an optional position 2 holds a replacement user ID.
                        ArrayList list = CArrayListDataManager.GetArrayList("User.rem", parameter);
                        int status = Convert.ToInt16(list[0]);

                        //如果是用经营状况分析或经营效果查询的微信账号登录，登录时的userdata是加过密的，用解密方法对userdata数据解密
                        if (parameter["USERID"].ToString().IndexOf('@') > 0 && list.Count > 2)
                        {
                            // Applies only when the user ID has '@' after its first character and
                            // the server sent a third element. For example, "wx@abc" is replaced
                            // by list[2] before the password dialog and the final call use it.
                            parameter["USERID"] = list[2].ToString();
                        }
                        // Status -1 means the chosen login type does not fit this user, and -2
                        // means the user is already logged in; both stop the login.
                        if (status == -1)
                        {
                            CMessageBox.Show(ResourceHelper.ResourceManager["SYS.LOGIN.LOGIN_TYPE_ERROR"]);
                            return;
                        }
                        if (status == -2)
                        {
                            CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.USER_HAS_LOGIN"]);
                            return;
                        }
                        // When the server requires a new password, the change dialog opens and the
                        // login ends in either case, so the user must submit again with the new
                        // password.
                        if (Convert.ToBoolean(list[1]))
                        {
                            using (CMChangePswd cmChangePswd = new CMChangePswd(parameter["USERID"].ToString(), this._compNo, parameter["DEP"].ToString()))
                            {
                                if (cmChangePswd.ShowDialog() == DialogResult.OK)
                                {
                                    this.txtPswd.ResetText();
                                }
                            }
                            return;
                        }
                        // A status that is not negative is kept as the role ID, for example 2
                        // becomes "2".
                        this._roleId = status.ToString();
                        parameter["MACHINENAME"] = Environment.MachineName;
                        parameter["IP"] = GetIpAddress();

                        #region 云端登陆
                        // svLogin is cleared on every successful credential check and set only
                        // after the authorize request for an online company returns without
                        // throwing; the response text is read and then dropped.
                        CMMain.svLogin = false;
                        if (!string.IsNullOrEmpty(os_compNo))
                        {
                            // The authorize URL carries the online company number and the chosen
                            // sub-company as query values.
                            HttpWebRequest reqest = (HttpWebRequest)WebRequest.Create(ConfigHelper.AppSettings["OnlineSvcAddress"] + @"\public\VerifyHdl.ashx?type=authorize&compno=" + os_compNo + "&subcompno=" + this._compNo);
                            reqest.Credentials = CredentialCache.DefaultCredentials;

                            using (HttpWebResponse response = (HttpWebResponse)reqest.GetResponse())
                            using (Stream stream = response.GetResponseStream())
                            using (StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8")))
                            {
                                string html = reader.ReadToEnd();
                            }
                            CMMain.svLogin = true;
                        }
                        #endregion

                        // The third call returns the login details. Each cast expects that key to
                        // be present with a value of that type; a missing key or a different type
                        // throws out of the handler.
                        Dictionary<string, object> login = CDictionaryDataManager.GetDictionary("User.rem", parameter);
                        this._compNo = (string)login["COMPNO"];
                        this._depGroup = (string)login["DEP_GROUP"];
                        this._depRoot = (string)login["DEP_ROOT"];
                        this._depRo = (string)login["DEP_RO"];
                        this._depAndDown = (string)login["DEP_AND_DOWN"];
                        this._loginId = (string)login["LOGINID"];
                        this._userId = (string)login["USERID"];
                        this._userName = (string)login["USERNAME"];
                        this._dep = (string)login["DEP"];
                        this._depUp = (string)login["DEPUP"];
                        this._enableUnicode = (bool)login["ENABLEUNICODE"];
                        this._caseId = (string)login["CASEID"];
                        this._licenseHint = (string)login["LICENSE_HINT"];
                        _autoHidePP = (string)login["AUTO_HIDE_PP"];
                        // POS_INDUSTRY_MODE is optional, so PosIndustryMode stays unset when the
                        // server leaves it out.
                        if (login.ContainsKey("POS_INDUSTRY_MODE"))
                        {
                            this.PosIndustryMode = login["POS_INDUSTRY_MODE"].ToString();
                        }
                        // For online logins the list of companies from the service is handed back.
                        // Each row gets DEP "########" and a two-column key, so the same company
                        // with the same department cannot appear twice.
                        if (!string.IsNullOrEmpty(os_compNo))
                        {
                            this._dtCompList = compListFromReg;
                            if (!this._dtCompList.Columns.Contains("DEP"))
                            {
                                this._dtCompList.Columns.Add("DEP");
                            }
                            foreach (DataRow row in this._dtCompList.Rows)
                            {
                                row["DEP"] = "########";
                            }
                            //主键为COMPNO与DEP两个字段
                            this._dtCompList.PrimaryKey = new DataColumn[] { this._dtCompList.Columns["COMPNO"], this._dtCompList.Columns["DEP"] };
                        }
                        else
                        {
                            // The as-cast leaves CompList null when COMP_LIST is missing or is not
                            // a DataTable.
                            this._dtCompList = login["COMP_LIST"] as DataTable;
                        }

                        this._stepShow = (string)login["STEP_SHOW"];

                        Trace.WriteLine(string.Format("CompNO:{0};LoginId:{1};UserId:{2};UserName:{3};Dep:{4};DepUp:{5};", _compNo, _loginId, _userId, _userName, _dep, _depUp));

                        //处理语言
                        KeyValuePair<string, string> itemLang = (KeyValuePair<string, string>)this.ccmbLang.SelectedItem;
                        // The language key is upper-cased before use, so "zh-TW" is stored and
                        // applied as "ZH-TW".
                        this._language = itemLang.Key.ToUpper();
                        ApplicationHelper.ResetResource(itemLang.Key.ToUpper());

                        // The comparison ignores case, so "zh-CN" at load and "ZH-CN" now do not
                        // count as a change.
                        if (string.Compare(this._oldLangId, this._language, true) != 0)
                        {
                            this.m_hasChangeLang = true;
                        }
                        this._password = this.txtPswd.Text;

                        if (Program.IsHrCaseFullScreen)//如果是人事全屏模式，需要保存用户名和密码
                        {
                            ConfigHelper.AppSettings["HR_USR_ID"] = this.txtUserNo.Text.Trim();
                            // The password is encrypted with Windows data protection for the
                            // current user and stored as Base64; Load reverses this when the HR
                            // full-screen start fills the fields.
                            ConfigHelper.AppSettings["HR_USR_PWD"] = Convert.ToBase64String(System.Security.Cryptography.ProtectedData.Protect(Encoding.UTF8.GetBytes(this.txtPswd.Text.Trim()), null, System.Security.Cryptography.DataProtectionScope.CurrentUser));
                            ConfigHelper.SaveSettings();
                        }

                        #region 记录连接URL的中的IP至内网域中
                        // The site address from the address box is registered in the current
                        // user's Internet Settings zone map. A hostname gets a Domains key, and an
                        // IPv4 address gets a numbered Ranges key.
                        string connUrl = this.txtEnvironment.Text;
                        if (!string.IsNullOrEmpty(connUrl))
                        {
                            bool isIpAddr = false;
                            RegistryKey newReg = Registry.CurrentUser;
                            try
                            {
                                // The Uri constructor throws for text that is not an absolute URL;
                                // the catch below swallows that, so the login still succeeds.
                                var url = new Uri(connUrl);
                                string connUrlScheme = url.Scheme; //从URL中获取通信协议
                                string connUrlHost = url.Host; //从URL中获取主机名或IPv4地址
                                //根据输入链接的URL,判断是否是IP连入方式
                                isIpAddr = System.Text.RegularExpressions.Regex.IsMatch(connUrlHost, @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");
                                if (!isIpAddr)
                                {
                                    //IE版本过低或是不支持IP的域名Zone规则解析,只能把URL中的核心主机名设置进信任列表.
                                    RegistryKey hKey = newReg.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\" + connUrlHost, RegistryKeyPermissionCheck.ReadWriteSubTree);
                                    // The value name is the URL scheme, for example "http", under
                                    // a key named after the host.
                                    hKey.SetValue(connUrlScheme, "2", RegistryValueKind.DWord);
                                    hKey.Close();
                                }
                                else
                                {
                                    //IE版本过低或是不支持IP的域名Zone规则解析,只能把URL中的核心主机名设置进信任列表.
                                    //因为IE需要将输入的URL进行DNS解析,而且解析出的结果,会与注册表中已有的项逐一进行比较确认,确保解析出的结果,是属于插入项的结果.
                                    //这里采用的方式是判断插入项中是否已有该IP定义,如果没有则添加.
                                    RegistryKey hKeyRa = newReg.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Ranges");
                                    // raIdx ends as the largest numeric suffix among existing
                                    // Range keys. With Range1, Range5 and RangeX the result is 5,
                                    // so the new key is Range6 and no existing key is overwritten.
                                    Int32 raIdx = 0;
                                    bool isHas = false;
                                    if (hKeyRa != null)
                                    {
                                        string[] keys = hKeyRa.GetSubKeyNames();
                                        RegistryKey rk = null;
                                        string r = "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\Ranges\\";
                                        //遍历所有的SubKey找是否己存在信任列表中
                                        for (var i = 0; i < keys.Length; i++)
                                        {
                                            rk = newReg.OpenSubKey(r + keys[i]);
                                            // The host is counted as present only when a :Range
                                            // value equals it exactly; once found, the loop stops
                                            // and nothing is written.
                                            if (rk.GetValue(":Range") != null && rk.GetValue(":Range").ToString() == connUrlHost)
                                            {
                                                isHas = true;
                                                rk.Close();
                                                break;
                                            }
                                            rk.Close();
                                            //这里取最大的索引号以确保Key不会重复
                                            Int32 keyIdx;
                                            // Key names without a number after removing "Range"
                                            // are skipped by TryParse and do not change the index.
                                            if (Int32.TryParse(keys[i].Replace("Range", ""), out keyIdx) && keyIdx > raIdx)
                                            {
                                                raIdx = keyIdx;
                                            }
                                        }
                                        hKeyRa.Close();
                                    }
                                    if (!isHas)
                                    {
                                        //最后再进行写入的行为
                                        RegistryKey hKeyRp = newReg.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Ranges\Range" + (raIdx + 1), RegistryKeyPermissionCheck.ReadWriteSubTree);
                                        // The new key stores the address under :Range and sets the
                                        // "*" value, so it applies to any scheme.
                                        hKeyRp.SetValue(@"*", "2", RegistryValueKind.DWord);
                                        hKeyRp.SetValue(":Range", connUrlHost, RegistryValueKind.String);
                                        hKeyRp.Close();
                                    }
                                }
                            }
                            catch (Exception rE)
                            {
                                //IE内核是否缺失,是否支持此类解析等
                            }
                            finally
                            {
                                // The current-user root handle is closed whether or not the
                                // registry work succeeded.
                                newReg.Close();
                            }
                        }

                        #endregion
                        // DialogResult is set only after all the steps above, so any earlier
                        // return leaves the dialog open for another try.
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // A rejected password clears the password box; a new code image is drawn
                        // only when the code box is already visible, so the old code cannot be
                        // reused.
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PWDERROR"]);
                        this.txtPswd.ResetText();
                        this.txtPswd.Focus();
                        if (this.txtValidCode.Visible)
                        {
                            CreateImage(RandomNum());
                        }
                    }
                }
            }
            else
            {
                // An empty user ID saves no settings and sends nothing to the server.
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.USERISEMPTY"]);
                this.txtPswd.Focus();
            }
        }
        #endregion

        #region btnExit_Click 取消
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Cancel closes the dialog without changing LoginAction, which stays Exit unless
            // another button changed it first.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region RandomNum 产生图片中的数字
        /// <summary>
        /// Builds a four-digit code in which no digit equals the one before it. The generator is
        /// reseeded after each digit with the loop index, the previous digit and the clock ticks,
        /// with a 10 ms pause per reseed. If a repeat turns up, for example "3","7","7", the whole
        /// code is rebuilt through a recursive call.
        /// </summary>
        private string RandomNum()
        {
            string randomNo = "";
            int charCount = 4;
            string allCodes = "0,1,2,3,4,5,6,7,8,9";
            string[] allCodeArr = allCodes.Split(',');
            int temLastNo = -1;
            Random r = new Random();
            for (int i = 1; i < charCount + 1; i++)
            {
                if (temLastNo != -1)
                {
                    // The multiplication runs unchecked, so a large tick count wraps around
                    // instead of throwing.
                    r = new Random((i * temLastNo) * ((int)DateTime.Now.Ticks));//初始化随机类
                    Thread.Sleep(10);
                }
                int temindex = r.Next(10);
                if (temLastNo != -1)
                {
                    if (temLastNo == temindex)
                    {
                        return RandomNum();
                    }
                }
                temLastNo = temindex;
                randomNo += allCodeArr[temindex].ToString();
            }
            return randomNo;
        }
        #endregion

        #region 输出图片

        /// <summary>
        /// Draws the code on a bitmap 14 pixels wide per character and 22 high, for example 56 by
        /// 22 for four digits, with 50 light-grey dots, randomly chosen fonts and colours, and a
        /// one-pixel border.
        /// </summary>
        private void CreateImage(string checkCode)
        {
            int iwidth = checkCode.Length * 14;
            Bitmap image = new Bitmap(iwidth, 22);
            Graphics g = Graphics.FromImage(image);
            g.Clear(Color.White);
            //定义颜色
            Color[] c = { Color.Black, Color.Red, Color.DarkBlue, Color.Green, Color.Orange, Color.Brown, Color.DarkCyan, Color.Purple };
            //定义字体
            string[] font = { "Verdana", "Microsoft Sans Serif", "Comic Sans MS", "Arial", "宋体" };
            Random rand = new Random();

            //验证码旁边的小点
            for (int i = 0; i < 50; i++)
            {
                int x = rand.Next(image.Width);
                int y = rand.Next(image.Height);
                using (Pen dotPen = new Pen(Color.LightGray, 0))
                {
                    g.DrawRectangle(dotPen, x, y, 1, 1);
                }
            }

            //验证码
            for (int i = 0; i < checkCode.Length; i++)
            {
                // Each character gets its own font and colour index from the one generator made
                // above.
                int cindex = rand.Next(7);
                int findex = rand.Next(5);

                using (Font f = new System.Drawing.Font(font[findex], 11, System.Drawing.FontStyle.Bold))
                using (Brush b = new System.Drawing.SolidBrush(c[cindex]))
                {
                    int ii = 2;
                    if ((i + 1) % 2 == 0)
                    {
                        ii = 2;
                    }
                    // Characters start at x = 3 and move 12 pixels each, so four digits sit at 3,
                    // 15, 27 and 39 within the 56-pixel image.
                    g.DrawString(checkCode.Substring(i, 1), f, b, 3 + (i * 12), ii);
                }
            }
            using (Pen borderPen = new Pen(Color.Black, 0))
            {
                g.DrawRectangle(borderPen, 0, 0, image.Width - 1, image.Height - 1);
            }

            g.Dispose();

            // The Tag keeps the plain code that submit compares with the typed text.
            this.picValidCode.Tag = checkCode;
            // The old bitmap is disposed only after the new one is assigned, so the picture box is
            // never left showing a disposed image.
            Image oldImage = this.picValidCode.Image;
            this.picValidCode.Image = image;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }

        #endregion
        #region CMLogin_Load Load事件(解除)
        /// <summary>
        /// Order matters here. The site list is filled before its change handler is attached, the
        /// company list loads before the code image is decided, and the language list is built
        /// before saved settings and any automatic submit.
        /// </summary>
        private void CMLogin_Load(object sender, System.EventArgs e)
        {
            // Remote connections hide the touch and offline controls unless the old POS version is
            // supported.
            if (Priratec.Global.ConnectionHelper.CurrentState == ConnectionState.Remote && !ApplicationHelper.SupportOldPosVersion)
            {
                this.btnTouch.Visible = this.cckbOffLogin.Visible = false;
            }
            GetSysAdr();

            // Attached only after GetSysAdr has set the initial selection, so filling the list
            // does not trigger the site-change prompt.
            this.ccmEnvironment.SelectedIndexChanged += new System.EventHandler(this.ccmEnvironment_SelectedIndexChanged);

            if (Priratec.Global.ConnectionHelper.CurrentState == ConnectionState.Remote)
            {
                // LoadComp fills the company and department pickers; its data set also says,
                // through SKIP_LOGIN_VALIDATE, whether a code image is needed at all.
                var dsLocal = LoadComp();

                //登录页面，是否显示验证码
                if (!dsLocal.ExtendedProperties.ContainsKey("SKIP_LOGIN_VALIDATE") ||
                    dsLocal.ExtendedProperties["SKIP_LOGIN_VALIDATE"].ToString() != "T")
                {
                    // A missing property or any value other than "T" creates the code image and
                    // lets the link draw a new one.
                    CreateImage(RandomNum());
                    this.lnkValidCode.Click += (a, b) => { CreateImage(RandomNum()); };
                }
            }
            else
            {
                // Checking the box raises cckbOffLogin_CheckedChanged if it was unchecked, which
                // switches the connection state and reloads the configuration.
                this.cckbOffLogin.Checked = true;
            }

            InitLanguate();
            this.txtUserNo.Focus();
            this.lblCompNo.Text = this._compNo;
            if (ConnectionHelper.CurrentState == ConnectionState.Local)
            {
                this.btnComp.Visible = false;
                // Offline mode shows the first company from the CompData file instead of the
                // remote list.
                DataSet priratecDataSet = Priratec.Common.CommonVar.StorageFile.LoadDataSetFromFile("CompData");
                if (priratecDataSet != null && priratecDataSet.Tables.Contains("COMP") && priratecDataSet.Tables["COMP"].Rows.Count > 0)
                {
                    this.lblCompNo.Text = priratecDataSet.Tables["COMP"].Rows[0]["COMPNO"].ToString();
                }
            }

            // Captured before the user can change the language, so submit can detect a change.
            this._oldLangId = this._language;

            //检查是否有保存系统角色登入的纪录在config
            ConfigHelper.AppSettings["DefaultLogin"] = "Stardard";

            //CaseLogin：Login使用login表定义的程序
            //Stardard：Login使用QueryForm定义的程序

            this.chkSaveUsrId.Checked = ConfigHelper.AppSettings["ISSAVE"] != "F";
            // Any ISSAVE value other than "F", including no value, keeps the checkbox checked and
            // refills the saved user ID.
            if (this.chkSaveUsrId.Checked == true)
            {
                this.txtUserNo.Text = ConfigHelper.AppSettings["SAVEUSERID"];
            }
            else
            {
                this.txtUserNo.Text = String.Empty;
            }

            // An unknown or missing role leaves the designer default, rbRole0, checked.
            if (ConfigHelper.AppSettings["USER_ROLE_ID"] == "0")
            {
                this.rbRole0.Checked = true;
            }
            else if (ConfigHelper.AppSettings["USER_ROLE_ID"] == "1")
            {
                this.rbRole1.Checked = true;
            }
            else if (ConfigHelper.AppSettings["USER_ROLE_ID"] == "2")
            {
                rbRole2.Checked = true;
            }
            else if (ConfigHelper.AppSettings["USER_ROLE_ID"] == "3")
            {
                rbRole3.Checked = true;
            }

            if (Program.IsHrCaseFullScreen)
            {
                //如果启动定义指定为人事全屏模式登入
                this.txtUserNo.Text = ConfigHelper.AppSettings["HR_USR_ID"];
                // The password setting normally holds Base64 text protected for this Windows user.
                // If decoding or unprotecting fails, the raw text stays in the box.
                this.txtPswd.Text = ConfigHelper.AppSettings["HR_USR_PWD"];
                try
                {
                    //密码以当前 Windows 用户的数据保护加密保存；加密前存下的明文照原样使用
                    this.txtPswd.Text = Encoding.UTF8.GetString(System.Security.Cryptography.ProtectedData.Unprotect(Convert.FromBase64String(this.txtPswd.Text), null, System.Security.Cryptography.DataProtectionScope.CurrentUser));
                }
                catch (Exception)
                {
                }
                if (this.txtUserNo.Text != "")
                {
                    // Full-screen HR mode submits at once when a saved user ID exists, skipping
                    // manual input.
                    this.btnSubmit_Click(this.btnSubmit, EventArgs.Empty);
                }
            }
            else if (this._autoLogin && this._userId != "")
            {
                //如果启动定义指定登入模式
                this.txtUserNo.Text = this._userId;
                // AutoLogin copies the preset UserId and PassWord into the boxes and submits, so
                // the caller must set both before showing the dialog.
                this.txtPswd.Text = this._password;
                if (this._userId != "")
                {
                    this.btnSubmit_Click(this.btnSubmit, EventArgs.Empty);
                }
            }

            // At 120 DPI or more, the form is scaled, made 10 pixels wider along with both
            // buttons, and the two upper panels are moved up 20 pixels.
            if (ScareDpiHelp.ScaleDipPro >= 120)
            {
                this.BackgroundImageLayout = ImageLayout.Stretch;
                ScareDpiHelp.ScaleCtrl(this);
                this.Width = this.Width + 10;
                this.btnSysAdr.Width += 10;
                this.btnComp.Width += 10;
                tableLayoutPanel2.Top = tableLayoutPanel2.Top - 20;
                panel1.Top = panel1.Top - 20;
            }

            // Tab order is rebuilt last, after any DPI scaling has moved the controls.
            new TabIndexSetup(this).LookupTabIndex();
        }
        #endregion
        #region ResetForm
        /// <summary>
        /// Re-applies localized resources to the listed controls after a language switch. Language
        /// IDs of 3 and above use the en-US resources. Each control keeps the visibility it had
        /// before, because applying resources may change it.
        /// </summary>
        private void ResetForm()
        {
            ComponentResourceManager _resources = new ComponentResourceManager(typeof(CMLogin));
            List<Control> lctl = new List<Control> {btnExit,btnSubmit,this.lblUserNo,
                                                                       this.lblPswd,
                                                                       this.lblLang,                                                       
                                                                       this.cckbOffLogin,
                                                                       this.lblEnvironment,                                                       
                                                                       this.lblComp2,                                                        
                                                                       this.btnSysAdr,                                                       
                                                                       this.chkSaveUsrId,                                                      
                                                                       this.btnTouch,                                                     
                                                                       this.rbRole0,
                                                                       this.rbRole1,
                                                                       this.rbRole2,
                                                                       this.rbRole3,
                                                                       this.cLabel1,
                                                                       this.btnLangAdd,
                                                                       this.lblValidCode,
                                                                       this.lnkValidCode
                                                                       
                                                                                                                       };
            System.Globalization.CultureInfo _cuiInfo = new System.Globalization.CultureInfo("en-US");
            lctl.ForEach((u) =>
            {
                bool vs = u.Visible;
                _resources.ApplyResources(u, u.Name);
                if (CommonHelper.Convert2Int(LanguageHelper.CurrentLangID) >= 3)//如果是除中,繁,英外的文字,设置成英语区域:EN-US
                    _resources.ApplyResources(u, u.Name,_cuiInfo );
                //ApplyResource重置了可视属性,如果和原定义不一致,需要强制改变一下,否则影响布局
                if (u.Visible != vs) u.Visible = vs;
            });
        }
        #endregion
        #region LoadComp 取得帐套列表
        /// <summary>
        /// Rebuilds the company picker from SComp.rem; the change handler is detached first so that
        /// clearing and refilling does not run LoadDep for half-built data.
        /// </summary>
        private DataSet LoadComp()
        {
            this.ccmComp.SelectedIndexChanged -= ccmComp_SelectedIndexChanged;
            this.ccmComp.DataSource = null;
            Dictionary<string, object> condition = new Dictionary<string, object>();
            condition["GETCOMPLIST"] = null;
            LoginUserHelper.LOGINID = "SkipLoginCheck";
            var ds = CDataSetDataManager.GetDataSet("SComp.rem", condition);
            // LoginCompMode "3" and "4" turn on group mode. "2" and "4", or a configured online
            // service, hide the company and department pickers. "3" keeps the department picker;
            // other modes hide it. A missing LoginCompMode property throws here.
            if (ds.ExtendedProperties["LoginCompMode"].ToString() == "3" || ds.ExtendedProperties["LoginCompMode"].ToString() == "4")
            {
                this._isGroupMode = true;
            }

            if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"])
                || ds.ExtendedProperties["LoginCompMode"].ToString().Equals("2")
                || ds.ExtendedProperties["LoginCompMode"].ToString().Equals("4"))
            {
                this.lblComp2.Visible = false;
                this.ccmComp.Visible = false;
                this.lblDep.Visible = false;
                this.cbDep.Visible = false;
                this.btnComp.Visible = false;
            }
            else
            {
                if (!ds.ExtendedProperties["LoginCompMode"].ToString().Equals("3"))
                {
                    this.lblDep.Visible = false;
                    this.cbDep.Visible = false;
                }
                // The pre-login marker is cleared once the company list is in hand, but only in
                // this branch.
                LoginUserHelper.LOGINID = string.Empty;

                #region 处理帐套列表最顶层的数据
                DataTable data = new DataTable();
                data.Columns.Add("COMPNO");
                data.Columns.Add("NAME");
                data.PrimaryKey = new DataColumn[] { data.Columns["COMPNO"] };
                //过滤出最上层的数据
                foreach (DataRow row in ds.Tables[0].Select("DEP='########'"))
                {
                    // Only rows whose DEP is "########" become companies; the first such row
                    // becomes the default when no company is set yet.
                    if (string.IsNullOrEmpty(this._compNo))
                    {
                        this._compNo = row["COMPNO"].ToString();
                    }
                    DataRow target = data.NewRow();
                    target["COMPNO"] = row["COMPNO"];
                    // The display text is number and name joined by a dash, for example "C01-Head
                    // Office". The COMPNO key makes a duplicate company number throw.
                    target["NAME"] = row["COMPNO"].ToString() + "-" + row["NAME"].ToString();
                    data.Rows.Add(target);
                }

                this.ccmComp.DataSource = data;
                this.ccmComp.ValueMember = "COMPNO";
                this.ccmComp.DisplayMember = "NAME";
                // If the current company is not in the list, the index stays -1 and the first
                // entry is chosen just below.
                this.ccmComp.SelectedValue = this._compNo;
                // The handler is removed again before the single add below, so repeated calls
                // never leave it attached more than once.
                this.ccmComp.SelectedIndexChanged -= ccmComp_SelectedIndexChanged;
                if (this.ccmComp.Items.Count > 0 && this.ccmComp.SelectedIndex == -1)
                {
                    this.ccmComp.SelectedIndex = 0;
                    this._compNo = this.ccmComp.SelectedValue.ToString();
                }
                this.ccmComp.SelectedIndexChanged += ccmComp_SelectedIndexChanged;

                if (ds.ExtendedProperties["LoginCompMode"].ToString().Equals("3"))
                {
                    // The full data set is kept in cbDep.Tag so that LoadDep can filter
                    // departments for whichever company is picked.
                    this.cbDep.Tag = ds;
                    this.LoadDep();
                }
                #endregion
            }

            return ds;
        }

        /// <summary>
        /// A new company clears the department so that LoadDep picks the first department of that
        /// company.
        /// </summary>
        private void ccmComp_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._compNo = this.ccmComp.SelectedValue.ToString();
            this._depGroup = String.Empty;
            this.LoadDep();
        }

        /// <summary>
        /// 取得部门列表
        /// </summary>
        private void LoadDep()
        {
            // Departments come from the data set in cbDep.Tag; if it is missing or not a
            // PriratecDataSet, the list is left as it is and only the handler is re-attached.
            cbDep.SelectedIndexChanged -= CbDep_SelectedIndexChanged;
            PriratecDataSet ds = this.cbDep.Tag as PriratecDataSet;
            if (ds != null)
            {
                this.cbDep.DataSource = null;
                #region 处理帐套列表最顶层的数据
                DataTable data = new DataTable();
                data.Columns.Add("COMPNO");
                data.Columns.Add("DEP");
                data.Columns.Add("NAME");
                data.PrimaryKey = new DataColumn[] { data.Columns["COMPNO"], data.Columns["DEP"] };
                //过滤出当前帐套的数据
                foreach (DataRow row in ds.Tables[0].Select("COMPNO='" + this._compNo + "'"))
                {
                    if (string.IsNullOrEmpty(this._depGroup))
                    {
                        this._depGroup = row["DEP"].ToString();
                    }
                    DataRow target = data.NewRow();
                    target["COMPNO"] = row["COMPNO"];
                    target["DEP"] = row["DEP"];
                    //增加判断部门是否是最顶层开始部门,如果是则不显示.
                    string temStr = row["COMPNO"].ToString();
                    // Top-level rows show only the company, for example "C01-Head Office", while
                    // other rows show "C01/D10-Sales".
                    if (!row["DEP"].ToString().Equals("########"))
                    {
                        temStr = temStr + "/" + row["DEP"].ToString();
                    }
                    temStr = temStr + "-" + row["NAME"].ToString();
                    target["NAME"] = temStr;
                    data.Rows.Add(target);
                }

                this.cbDep.DataSource = data;
                this.cbDep.ValueMember = "DEP";
                this.cbDep.DisplayMember = "NAME";
                this.cbDep.SelectedValue = this._depGroup;
                // If the remembered department is not in this company's list, the first department
                // is selected and stored.
                if (this.cbDep.Items.Count > 0 && this.cbDep.SelectedIndex < 0)
                {
                    this.cbDep.SelectedIndex = 0;
                    this._depGroup = this.cbDep.SelectedValue.ToString();
                }
                #endregion
            }
            cbDep.SelectedIndexChanged += CbDep_SelectedIndexChanged;
        }

        private void CbDep_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the chosen department code, which submit sends as DEP in group mode.
            this._depGroup = this.cbDep.SelectedValue.ToString();
        }
        #endregion
        #region GetIpAddress 获得IP地址
        /// <summary>
        /// Returns the last IPv4 address resolved for this machine name. An IPv6 address is used
        /// only when no IPv4 address exists, for example when the list holds only "fe80::1".
        /// </summary>
        private string GetIpAddress()
        {
            //获得本机局域网IP地址                 
            IPHostEntry ipHostEntry = Dns.GetHostEntry(Environment.MachineName);
            IPAddress[] ip4paddress = ipHostEntry.AddressList;
            string _v4address = string.Empty;
            string _v6address = string.Empty;
            bool helpCondition = false;//可能存在取到V6地址的情况
            for (int i = 0; i < ip4paddress.Length; i++)
            {
                if (ip4paddress[i] != null && ip4paddress[i].ToString().Length > 0)
                {
                    if (ip4paddress[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        helpCondition = true;
                        _v4address = ip4paddress[i].ToString();
                    }
                    else
                    {
                        _v6address = ip4paddress[i].ToString();
                    }
                }
            }
            if (!helpCondition)
            {
                return _v6address;
            }
            return _v4address;
        }
        #endregion

        /// <summary>
        /// 初始化语言
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> InitLanguate()
        {
            // Offline mode offers three fixed languages. Online mode reads SupportLanguage.xml
            // from the site, narrowed to the SelectLanguage setting when it is set; without that
            // setting the add-language button is hidden.
            Dictionary<string, string> languages = new Dictionary<string, string>();
            if (Priratec.Global.ConnectionHelper.CurrentState == ConnectionState.Local)
            {
                //离线
                languages.Add("zh-CN", "简体中文");
                languages.Add("zh-TW", "繁體中文");
                languages.Add("en-US", "English(United States)");
            }
            else
            {
                string url = ConfigHelper.AppSettings["SystemAddress"] + "UserControls/SupportLanguage.xml";
                XmlDocument doc = new XmlDocument();
                doc.Load(url);

                List<string> sels = null;
                if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["SelectLanguage"]))
                {
                    sels = new List<string>(ConfigHelper.AppSettings["SelectLanguage"].Split(','));
                }
                else
                {
                    this.btnLangAdd.Visible = false;
                }

                // Only the first top-level SupportLanguage element is read. Each child element
                // name is a language key, and its Caption attribute is the display text.
                foreach (XmlNode n in doc.ChildNodes)
                {
                    if (n.Name == "SupportLanguage")
                    {
                        foreach (XmlNode node in n.ChildNodes)
                        {
                            if (sels == null || sels.Contains(node.Name))
                            {
                                languages.Add(node.Name, node.Attributes["Caption"].Value);
                            }
                        }
                        break;
                    }
                }
            }

            this.ccmbLang.Items.Clear();
            // An empty result still offers Simplified Chinese, so the combo always has at least
            // one item to select.
            if (languages.Count == 0)
            {
                languages.Add("zh-CN", "简体中文");
            }
            if (languages.Count > 0)
            {
                foreach (KeyValuePair<string, string> item in languages)
                {
                    this.ccmbLang.Items.Add(item);
                }
                this.ccmbLang.DisplayMember = "Value";
            }

            KeyValuePair<string, string> kvp = new KeyValuePair<string, string>();

            // The UI culture chooses the starting language, and any culture other than English or
            // Traditional Chinese falls back to zh-CN. If that language is not offered, the first
            // item is selected.
            switch (Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "en-US":
                case "EN-US":
                    if (!languages.ContainsKey("en-US")) break;
                    kvp = new KeyValuePair<string, string>("en-US", languages["en-US"]);
                    break;
                case "zh-TW":
                case "ZH-TW":
                    if (!languages.ContainsKey("zh-TW")) break;
                    kvp = new KeyValuePair<string, string>("zh-TW", languages["zh-TW"]);
                    break;
                default:
                    if (!languages.ContainsKey("zh-CN")) break;
                    kvp = new KeyValuePair<string, string>("zh-CN", languages["zh-CN"]);
                    break;
            }
            if (!string.IsNullOrEmpty(kvp.Key) && !string.IsNullOrEmpty(kvp.Value))
            {
                // KeyValuePair compares key and value, so this matches the item added above; the
                // selection change also fires ccmbLang_SelectedIndexChanged and reloads resources.
                this.ccmbLang.SelectedItem = kvp;
            }
            else
            {
                this.ccmbLang.SelectedIndex = 0;
            }

            return languages;
        }

        /// <summary>
        /// 取得系统网址
        /// </summary>
        private void GetSysAdr()
        {
            this.ccmEnvironment.Items.Clear();

            string _file = Application.StartupPath + "\\siteUrl.xml";//获取执行目录
            if (File.Exists(_file))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(_file);
                ds.AcceptChanges();

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (!row["UrlAdr"].ToString().EndsWith("/"))
                        row["UrlAdr"] = row["UrlAdr"].ToString() + "/";
                    this.ccmEnvironment.Items.Add(row["UrlAdr"]);
                }
            }

            //程序区域中读取最近一次使用的站台
            if (this.ccmEnvironment.Items.Count > 0)
            {
                // GetWebAddress returns an empty string rather than null. An empty value selects
                // the first site, while a saved address is selected and shown in the address box.
                string _adr = this.GetWebAddress();
                if (_adr != (string)null)
                {
                    if (_adr.Length > 0)
                    {
                        this.ccmEnvironment.SelectedItem = _adr;
                        this.txtEnvironment.Text = _adr;
                    }
                    else
                    {
                        this.ccmEnvironment.SelectedIndex = 0;
                    }
                }
            }
        }
        #region ccmArea_SelectedIndexChanged
        /// <summary>
        /// Choosing a different site asks for confirmation. If the new address answers, it is saved
        /// and the application exits so the next start uses it. Otherwise the company list is
        /// cleared and the handler is attached again.
        /// </summary>
        private void ccmEnvironment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ConfigHelper.AppSettings["SystemAddress"] != this.ccmEnvironment.SelectedItem.ToString())
            {
                if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.SITE_ALERT"], "", MessageBoxButtons.OKCancel).ToString() == "OK")
                {
                    // The handler is detached during the check so that the reset below does not
                    // prompt a second time.
                    this.ccmEnvironment.SelectedIndexChanged -= ccmEnvironment_SelectedIndexChanged;
                    if (CheckSystemAddress(this.ccmEnvironment.SelectedItem.ToString()))
                    {
                        SaveInfo(this.ccmEnvironment.SelectedItem.ToString());
                        Application.Exit();
                    }
                    else
                    {
                        this.ccmComp.SelectedIndexChanged -= ccmComp_SelectedIndexChanged;
                        this.ccmComp.DataSource = null;
                        this.ccmComp.Items.Clear();
                        this.ccmComp.SelectedIndexChanged += ccmComp_SelectedIndexChanged;
                        this.ccmEnvironment.SelectedIndexChanged += ccmEnvironment_SelectedIndexChanged;
                    }
                }
                else
                {
                    // Cancelling restores the saved address with the handler detached, so going
                    // back does not raise the prompt again.
                    this.ccmEnvironment.SelectedIndexChanged -= ccmEnvironment_SelectedIndexChanged;
                    this.ccmEnvironment.SelectedItem = ConfigHelper.AppSettings["SystemAddress"];
                    this.ccmEnvironment.SelectedIndexChanged += ccmEnvironment_SelectedIndexChanged;
                }
            }
        }

        private string GetWebAddress()
        {
            // Returns the saved SystemAddress, or an empty string when none is set.
            string _adress = string.Empty;
            if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["SystemAddress"]))
            {
                _adress = ConfigHelper.AppSettings["SystemAddress"];
            }
            return _adress;
        }
        #endregion ccmArea_SelectedIndexChanged

        #region btnSysAdr_Click 手动修改系统地址
        private void btnSysAdr_Click(object sender, System.EventArgs e)
        {
            // If a launcher exists one folder above the program, it is started with the current
            // language key, for example "-R -L:zh-CN". Otherwise the address dialog is shown, and
            // confirming it exits the application.
            string launcher = Path.GetDirectoryName(Application.ExecutablePath) + @"\..\OnlineLauncher.exe";
            if (File.Exists(launcher))
            {
                var item = (KeyValuePair<string, string>)this.ccmbLang.SelectedItem;
                Process.Start(launcher, "-R -L:" + item.Key);
            }
            else
            {
                using (CMEnvironment frm = new CMEnvironment())
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.CONN_ALERT"]);
                        Application.Exit();
                    }
                }
            }
        }
        #endregion
        #region CheckSystemAddress
        /// <summary>
        /// 检查系统地址输入
        /// </summary>
        /// <param name="SystemAddress"></param>
        /// <returns></returns>
        private bool CheckSystemAddress(string SystemAddress)
        {
            // Adds a trailing slash when needed, then loads Version.xml from the site. The result
            // is true only when the file loads and each recognised node has its expected
            // attributes; any exception shows a message and returns false.
            bool isOK = true;
            string address = string.Empty;
            try
            {
                address = SystemAddress;
                if (address.LastIndexOf("/") != address.Length - 1)
                {
                    address = address + "/";
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(address + @"Version.xml");
                // 取出
                XmlNodeList nodeList = doc.DocumentElement.ChildNodes;
                VersionInfo _VersionInfo = new VersionInfo();

                foreach (XmlNode node in nodeList)
                {
                    switch (node.Name)
                    {
                        case "DotNet":
                            #region .NetFramework
                            _VersionInfo.DotNetVer = node.Attributes["Version"].Value;
                            #endregion
                            break;
                        case "MDAC":
                            #region MDAC
                            _VersionInfo.MDACRequire = (node.Attributes["Require"].Value == "T");
                            _VersionInfo.MDACVer = node.Attributes["Version"].Value;
                            #endregion
                            break;
                        case "MSMDAC":
                            #region 中文MSAC文件来源
                            _VersionInfo.MSMDACUrl = node.Attributes["Url"].Value;
                            #endregion
                            break;
                        case "MSDotNet":
                            #region DotNetFramework文件来源
                            _VersionInfo.MSDotNetUrl = node.Attributes["Url"].Value;
                            #endregion
                            break;
                        case "CookieFile":
                            #region CookieFile文件来源
                            _VersionInfo.CookieFile = node.Attributes["Url"].Value;
                            #endregion
                            break;
                        default:
                            break;
                    }
                }

                isOK = true;
            }
            catch (Exception err)
            {
                address = string.Empty;
                CMessageBox.Show("站点地址输入错误或暂时无法连接！" + "\r\n" + err.Message, "", MessageBoxButtons.OK);
                isOK = false;
            }
            return isOK;
        }
        #endregion
        //使用系统自带的虚拟键盘
        private void btnOSK_Click(object sender, EventArgs e)
        {
            using (Process p = new Process())
            {
                // Starts the Windows on-screen keyboard; disposing the Process object afterwards
                // does not close the keyboard window.
                p.StartInfo.FileName = "osk.exe";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                p.Start();
            }
            this.txtUserNo.Focus();
        }
        #region btnTouch_Click 切换Touch方式
        private void btnTouch_Click(object sender, EventArgs e)
        {
            // When the form is shown as a pop-up, the mode switch is left to the caller through
            // DialogResult Yes and ChangeMode.
            if (PopUp)
            {
                this._loginAction = ELoginAction.ChangeMode;
                this.DialogResult = DialogResult.Yes;
                return;
            }

            this.Hide();
            // The touch dialog takes the current company. On OK its login values are copied and
            // this dialog closes with OK; otherwise its LoginAction chooses between changing
            // company, showing this form again, or exiting.
            using (CMLoginTouch touch = new CMLoginTouch())
            {
                touch.CompNo = _compNo;
                if (touch.ShowDialog(this) == DialogResult.OK)
                {
                    this._loginId = touch.LoginId;
                    this._userId = touch.UserId;
                    this._userName = touch.UserName;
                    this._dep = touch.Dep;
                    this._depUp = touch.DepUp;
                    this._enableUnicode = touch.EnableUnicode;
                    this._language = touch.Language;
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    if (touch.LoginAction == ELoginAction.ChangeComp)
                    {
                        this.btnComp_Click(sender, e);
                    }
                    else if (touch.LoginAction == ELoginAction.ChangeMode)
                    {
                        this.StartPosition = FormStartPosition.CenterScreen;
                        this.Show();
                    }
                    else if (touch.LoginAction == ELoginAction.Exit)
                    {
                        this.btnExit_Click(sender, e);
                    }
                }
            }
        }
        #endregion
        #region btnComp_Click
        private void btnComp_Click(object sender, EventArgs e)
        {
            // DialogResult Yes with ChangeComp asks the caller to run company selection again.
            this._loginAction = ELoginAction.ChangeComp;
            this.DialogResult = DialogResult.Yes;
        }
        #endregion

        private void ccmbLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = (KeyValuePair<string, string>)this.ccmbLang.SelectedItem;
            // Known keys reload resources and pick a background image for that language; any other
            // key reloads its own resources with the default background. The visible texts are
            // then rebuilt by ResetForm.
            switch (item.Key)
            {
                case "en-US":
                case "EN-US":
                    ApplicationHelper.ResetResource("en-US");
                    BackgroundImage = global::Priratec.Windows.Forms.Properties.Resources.LoginBG_2;
                    break;
                case "zh-TW":
                case "ZH-TW":
                    ApplicationHelper.ResetResource("zh-TW");
                    BackgroundImage = global::Priratec.Windows.Forms.Properties.Resources.LoginBG_1;
                    break;
                case "vi-VN":
                case "VI-VN":
                    ApplicationHelper.ResetResource("vi-VN");
                    BackgroundImage = global::Priratec.Windows.Forms.Properties.Resources.LoginBG_0;
                    break;
                case "zh-CN":
                case "ZH-CN":
                    ApplicationHelper.ResetResource("zh-CN");
                    BackgroundImage = global::Priratec.Windows.Forms.Properties.Resources.LoginBG_0;
                    break;
                default:
                    ApplicationHelper.ResetResource(item.Key);
                    BackgroundImage = global::Priratec.Windows.Forms.Properties.Resources.LoginBG_0;
                    break;
            }
            ResetForm();

            // At 120 DPI or more, the user and password boxes are matched to the language combo's
            // width after the new resources apply.
            if (ScareDpiHelp.ScaleDipPro >= 120)
            {
                this.txtUserNo.Width = ccmbLang.Width;
                this.txtPswd.Width = ccmbLang.Width;
            }
        }

        private void cckbOffLogin_CheckedChanged(object sender, EventArgs e)
        {
            // Offline mode hides the site and company panel; online mode shows it again and
            // reloads the company list.
            if (this.cckbOffLogin.Checked)
            {
                ConnectionHelper.CurrentState = ConnectionState.Local;
                panel1.Visible = false;
            }
            else
            {
                ConnectionHelper.CurrentState = ConnectionState.Remote;
                panel1.Visible = true;
            }
            string fileName = (Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + "\\";
            //读取地址
            string systemAddress = ConfigHelper.AppSettings["SystemAddress"];
            string language = "ZH-CN";
            if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["Language"]))
            {
                language = ConfigHelper.AppSettings["Language"];
            }
            ApplicationHelper.HasSetuped = false;
            // The configuration is rebuilt for the new state. Language falls back to "ZH-CN" when
            // none is saved, and HasSetuped is cleared just before.
            ApplicationHelper.InitializeConfiguration("ERP", systemAddress, fileName, language);

            if (!this.cckbOffLogin.Checked)
            {
                try
                {
                    this.LoadComp();
                }
                catch (Exception exc)
                {
                    // A network failure while reloading companies is shown as a message instead of
                    // ending the toggle.
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.TB_YC.ERR_NETWORK"] + "\r\n" + exc.Message);
                }
            }
            this.HasChangeLang = true;
            // Stores "T" or "F", the first letter of the upper-cased boolean text.
            ConfigHelper.AppSettings["ISOFFLINE"] = this.cckbOffLogin.Checked.ToString().ToUpper().Substring(0, 1);
            ConfigHelper.SaveSettings();
        }

        private void txtUserNo_Leave(object sender, EventArgs e)
        {
            // When the user ID has changed and a company is known, the text is sent as an ID code.
            // A reply with CASEID "999" fills in the real user and password and submits at once.
            if (this.txtUserNo.OldText != this.txtUserNo.Text && this.txtUserNo.Text != "" && !string.IsNullOrEmpty(_compNo))
            {
                Dictionary<string, object> p = new Dictionary<string, object>();
                p["CHK_IDCODE"] = "T";
                p["COMP_NO"] = this._compNo;
                p["ID_CODE"] = this.txtUserNo.Text.Trim();
                LoginUserHelper.LOGINID = "SkipLoginCheck";
                var ret = CDictionaryDataManager.GetDictionary("User.rem", p);
                if (ret != null && ret.Count > 0 && ret["CASEID"].ToString() == "999")
                {
                    this.txtUserNo.Text = ret["USR"].ToString();
                    this.txtPswd.Text = ret["PWD"].ToString();
                    this.btnSubmit.PerformClick();
                }
            }
        }

        private void CMLogin_Shown(object sender, EventArgs e)
        {
            // With a remembered user ID, focus goes to the password box; otherwise it goes to the
            // user box.
            if (this.chkSaveUsrId.Checked && this.txtUserNo.Text != "")
            {
                this.txtPswd.Focus();
            }
            else
            {
                this.txtUserNo.Focus();
            }
        }

        private void btnLangAdd_Click(object sender, EventArgs e)
        {
            // Reachable only when SelectLanguage is set, since InitLanguate hides this button
            // otherwise. Resources for the current and selected languages are downloaded before
            // the new list is saved and the language combo is rebuilt.
            using (CMLanguageSelect form = new CMLanguageSelect())
            {
                form.SelectLanguage = new List<string>(ConfigHelper.AppSettings["SelectLanguage"].Split(','));
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    string sel = string.Join(",", form.SelectLanguage.ToArray());
                    //先下载
                    AssemblyCensor.Checkup(ConfigHelper.AppSettings["SystemAddress"], Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\",
                        LanguageHelper.CurrentLanguage + ";" + sel, AssemblyCensor.BrowserType.DotNet, "ERP", "Resource.zip");
                    ConfigHelper.AppSettings["SelectLanguage"] = sel;
                    ConfigHelper.SaveSettings();
                    this.InitLanguate();
                }
            }
        }
        #endregion
        #region Windows Form ComponentDesigner
        /// <summary>
        /// Designer container for components; it is disposed in Dispose below.
        /// </summary>
        private IContainer components = null; // Required designer variable.
        private Button btnSubmit;
        private Button btnExit;
        private CTextBox txtPswd;
        private CTextBox txtUserNo;
        private CLabel lblPswd;
        private Label lblCompNo;
        private Button btnTouch;
        private CButtonXP btnComp;
        private CComboBox ccmbLang;
        private CCheckBox chkSaveUsrId;
        private CComboBox ccmEnvironment;
        private CComboBox ccmComp;
        private CLabel lblLang;
        private CLabel lblComp2;
        private CLabel lblEnvironment;
        private CCheckBox cckbOffLogin;
        private Panel panel1;
        private CRadioButton rbRole0;
        private CLabel cLabel1;
        private CRadioButton rbRole1;
        private CRadioButton rbRole3;
        private CRadioButton rbRole2;
        private TableLayoutPanel tableLayoutPanel1;
        private CTextBox txtEnvironment;
        private TableLayoutPanel tableLayoutPanel2;
        private CLabel lblValidCode;
        private FlowLayoutPanel flowLayoutPanel1;
        private FlowLayoutPanel pnlValidCode;
        private CTextBox txtValidCode;
        private CPictureBox picValidCode;
        private FlowLayoutPanel flowLayoutPanel3;
        private LinkLabel lnkValidCode;
        private Button btnSysAdr;
        private Button btnLangAdd;
        private FlowLayoutPanel flowLayoutPanel4;
        private CLabel lblDep;
        private CComboBox cbDep;


        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, before the base form
            // cleans up.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        // Note: the following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMLogin));
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.lblUserNo = new CLabel();
            this.lblPswd = new CLabel();
            this.txtUserNo = new CTextBox();
            this.txtPswd = new CTextBox();
            this.lblCompNo = new System.Windows.Forms.Label();
            this.btnSysAdr = new System.Windows.Forms.Button();
            this.btnTouch = new System.Windows.Forms.Button();
            this.btnComp = new CButtonXP();
            this.ccmbLang = new CComboBox();
            this.chkSaveUsrId = new CCheckBox();
            this.lblComp2 = new CLabel();
            this.lblEnvironment = new CLabel();
            this.lblLang = new CLabel();
            this.ccmComp = new CComboBox();
            this.ccmEnvironment = new CComboBox();
            this.cckbOffLogin = new CCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblDep = new CLabel();
            this.txtEnvironment = new CTextBox();
            this.cbDep = new CComboBox();
            this.cLabel1 = new CLabel();
            this.rbRole0 = new CRadioButton();
            this.rbRole1 = new CRadioButton();
            this.rbRole2 = new CRadioButton();
            this.rbRole3 = new CRadioButton();
            this.lblValidCode = new CLabel();
            this.txtValidCode = new CTextBox();
            this.picValidCode = new CPictureBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlValidCode = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkValidCode = new System.Windows.Forms.LinkLabel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnLangAdd = new System.Windows.Forms.Button();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picValidCode)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlValidCode.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            //
            this.panButton.BackColor = System.Drawing.Color.Transparent;
            this.panButton.Controls.Add(this.btnTouch);
            this.panButton.Controls.Add(this.btnSubmit);
            this.panButton.Controls.Add(this.btnExit);
            this.panButton.Controls.Add(this.ccmEnvironment);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // 主面板 panMain
            // 			
            this.panMain.BackColor = System.Drawing.Color.Transparent;
            this.panMain.Controls.Add(this.tableLayoutPanel2);
            this.panMain.Controls.Add(this.panel1);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.White;
            this.btnExit.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.Color.White;
            this.btnSubmit.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // lblUserNo
            // 
            resources.ApplyResources(this.lblUserNo, "lblUserNo");
            this.lblUserNo.BorderColor = System.Drawing.Color.Empty;
            this.lblUserNo.Name = "lblUserNo";
            this.lblUserNo.UseCompatibleTextRendering = true;
            // 
            // lblPswd
            // 
            resources.ApplyResources(this.lblPswd, "lblPswd");
            this.lblPswd.BorderColor = System.Drawing.Color.Empty;
            this.lblPswd.Name = "lblPswd";
            this.lblPswd.UseCompatibleTextRendering = true;
            // 
            // txtUserNo
            // 
            this.txtUserNo.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtUserNo, "txtUserNo");
            this.txtUserNo.FormatNullText = true;
            this.txtUserNo.Name = "txtUserNo";
            this.txtUserNo.Leave += new System.EventHandler(this.txtUserNo_Leave);
            // 
            // txtPswd
            // 
            this.txtPswd.BorderColor = System.Drawing.Color.Empty;
            this.txtPswd.FormatNullText = true;
            resources.ApplyResources(this.txtPswd, "txtPswd");
            this.txtPswd.Name = "txtPswd";
            // 
            // lblCompNo
            // 
            resources.ApplyResources(this.lblCompNo, "lblCompNo");
            this.lblCompNo.Name = "lblCompNo";
            // 
            // btnSysAdr
            // 
            this.btnSysAdr.BackColor = System.Drawing.Color.White;
            this.btnSysAdr.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.btnSysAdr, "btnSysAdr");
            this.btnSysAdr.Name = "btnSysAdr";
            this.btnSysAdr.UseVisualStyleBackColor = false;
            this.btnSysAdr.Click += new System.EventHandler(this.btnSysAdr_Click);
            // 
            // btnTouch
            // 
            this.btnTouch.BackColor = System.Drawing.Color.White;
            this.btnTouch.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.btnTouch, "btnTouch");
            this.btnTouch.Name = "btnTouch";
            this.btnTouch.UseVisualStyleBackColor = false;
            this.btnTouch.Click += new System.EventHandler(this.btnTouch_Click);
            // 
            // btnComp
            // 
            this.btnComp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnComp, "btnComp");
            this.btnComp.Name = "btnComp";
            this.btnComp.UseVisualStyleBackColor = true;
            this.btnComp.Click += new System.EventHandler(this.btnComp_Click);
            // 
            // ccmbLang
            // 
            this.ccmbLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccmbLang.FormattingEnabled = true;
            resources.ApplyResources(this.ccmbLang, "ccmbLang");
            this.ccmbLang.Name = "ccmbLang";
            this.ccmbLang.SelectedIndexChanged += new System.EventHandler(this.ccmbLang_SelectedIndexChanged);
            // 
            // chkSaveUsrId
            // 
            resources.ApplyResources(this.chkSaveUsrId, "chkSaveUsrId");
            this.chkSaveUsrId.Name = "chkSaveUsrId";
            this.chkSaveUsrId.UseCompatibleTextRendering = true;
            this.chkSaveUsrId.UseVisualStyleBackColor = true;
            // 
            // lblComp2
            // 
			resources.ApplyResources(this.lblComp2, "lblComp2");
            this.lblComp2.AutoEllipsis = true;
            this.lblComp2.BackColor = System.Drawing.Color.Transparent;
            this.lblComp2.BorderColor = System.Drawing.Color.Empty;
			this.lblComp2.Name = "lblComp2";
            this.lblComp2.UseCompatibleTextRendering = true;
			// 
			// lblEnvironment
			// 
			resources.ApplyResources(this.lblEnvironment, "lblEnvironment");
			this.lblEnvironment.AutoEllipsis = true;
			this.lblEnvironment.BackColor = System.Drawing.Color.Transparent;
            this.lblEnvironment.BorderColor = System.Drawing.Color.Empty;
			this.lblEnvironment.Name = "lblEnvironment";
            this.lblEnvironment.UseCompatibleTextRendering = true;
			// 
			// lblLang
			// 
			resources.ApplyResources(this.lblLang, "lblLang");
			this.lblLang.AutoEllipsis = true;
			this.lblLang.BackColor = System.Drawing.Color.Transparent;
            this.lblLang.BorderColor = System.Drawing.Color.Empty;
			this.lblLang.Name = "lblLang";
            this.lblLang.UseCompatibleTextRendering = true;
            // 
            // ccmComp
            // 
            this.ccmComp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccmComp.FormattingEnabled = true;
            resources.ApplyResources(this.ccmComp, "ccmComp");
            this.ccmComp.Name = "ccmComp";
            // 
            // ccmEnvironment
            // 
            this.ccmEnvironment.DropDownHeight = 160;
            this.ccmEnvironment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccmEnvironment.FormattingEnabled = true;
            resources.ApplyResources(this.ccmEnvironment, "ccmEnvironment");
            this.ccmEnvironment.Name = "ccmEnvironment";
            // 
            // cckbOffLogin
            // 
            resources.ApplyResources(this.cckbOffLogin, "cckbOffLogin");
            this.cckbOffLogin.Name = "cckbOffLogin";
            this.cckbOffLogin.UseCompatibleTextRendering = true;
            this.cckbOffLogin.UseVisualStyleBackColor = true;
            this.cckbOffLogin.CheckedChanged += new System.EventHandler(this.cckbOffLogin_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Controls.Add(this.lblCompNo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblDep, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtEnvironment, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblEnvironment, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSysAdr, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ccmComp, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnComp, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblComp2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbDep, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblDep
            // 
			resources.ApplyResources(this.lblDep, "lblDep");
            this.lblDep.AutoEllipsis = true;
            this.lblDep.BackColor = System.Drawing.Color.Transparent;
            this.lblDep.BorderColor = System.Drawing.Color.Empty;
            this.lblDep.Name = "lblDep";
            this.lblDep.UseCompatibleTextRendering = true;
            // 
            // txtEnvironment
            // 
            this.txtEnvironment.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtEnvironment, "txtEnvironment");
            this.txtEnvironment.FormatNullText = true;
            this.txtEnvironment.Name = "txtEnvironment";
            this.txtEnvironment.ReadOnly = true;
            // 
            // cbDep
            // 
            this.cbDep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDep.FormattingEnabled = true;
            resources.ApplyResources(this.cbDep, "cbDep");
            this.cbDep.Name = "cbDep";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BackColor = System.Drawing.Color.Transparent;
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // rbRole0
            // 
            resources.ApplyResources(this.rbRole0, "rbRole0");
            this.rbRole0.Checked = true;
            this.rbRole0.Name = "rbRole0";
            this.rbRole0.TabStop = true;
            this.rbRole0.UseCompatibleTextRendering = true;
            this.rbRole0.UseVisualStyleBackColor = true;
            // 
            // rbRole1
            // 
            resources.ApplyResources(this.rbRole1, "rbRole1");
            this.rbRole1.Name = "rbRole1";
            this.rbRole1.UseCompatibleTextRendering = true;
            this.rbRole1.UseVisualStyleBackColor = true;
            // 
            // rbRole2
            // 
            resources.ApplyResources(this.rbRole2, "rbRole2");
            this.rbRole2.Name = "rbRole2";
            this.rbRole2.UseCompatibleTextRendering = true;
            this.rbRole2.UseVisualStyleBackColor = true;
            // 
            // rbRole3
            // 
            resources.ApplyResources(this.rbRole3, "rbRole3");
            this.rbRole3.Name = "rbRole3";
            this.rbRole3.UseCompatibleTextRendering = true;
            this.rbRole3.UseVisualStyleBackColor = true;
            // 
            // lblValidCode
            // 
            resources.ApplyResources(this.lblValidCode, "lblValidCode");
            this.lblValidCode.BorderColor = System.Drawing.Color.Empty;
            this.lblValidCode.Name = "lblValidCode";
            this.lblValidCode.UseCompatibleTextRendering = true;
            // 
            // txtValidCode
            // 
            this.txtValidCode.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtValidCode, "txtValidCode");
            this.txtValidCode.FormatNullText = true;
            this.txtValidCode.Name = "txtValidCode";
            // 
            // picValidCode
            // 
            resources.ApplyResources(this.picValidCode, "picValidCode");
            this.picValidCode.Name = "picValidCode";
            this.picValidCode.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblLang, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblValidCode, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblUserNo, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtUserNo, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblPswd, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtPswd, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.pnlValidCode, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel3, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel4, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.rbRole0);
            this.flowLayoutPanel1.Controls.Add(this.rbRole1);
            this.flowLayoutPanel1.Controls.Add(this.rbRole2);
            this.flowLayoutPanel1.Controls.Add(this.rbRole3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // pnlValidCode
            // 
            this.pnlValidCode.Controls.Add(this.txtValidCode);
            this.pnlValidCode.Controls.Add(this.picValidCode);
            this.pnlValidCode.Controls.Add(this.lnkValidCode);
            resources.ApplyResources(this.pnlValidCode, "pnlValidCode");
            this.pnlValidCode.Name = "pnlValidCode";
            // 
            // lnkValidCode
            // 
            resources.ApplyResources(this.lnkValidCode, "lnkValidCode");
            this.lnkValidCode.Name = "lnkValidCode";
            this.lnkValidCode.TabStop = true;
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.chkSaveUsrId);
            this.flowLayoutPanel3.Controls.Add(this.cckbOffLogin);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // flowLayoutPanel4
            // 
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Controls.Add(this.ccmbLang);
            this.flowLayoutPanel4.Controls.Add(this.btnLangAdd);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // btnLangAdd
            // 
            this.btnLangAdd.BackColor = System.Drawing.Color.White;
            this.btnLangAdd.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.btnLangAdd, "btnLangAdd");
            this.btnLangAdd.Name = "btnLangAdd";
            this.btnLangAdd.UseVisualStyleBackColor = false;
            this.btnLangAdd.Click += new System.EventHandler(this.btnLangAdd_Click);
            // 
            // this
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "CMLogin";
            this.SubmitForm += new System.EventHandler(this.btnSubmit_Click);
            this.CloseForm += new System.EventHandler(this.btnExit_Click);
            this.Load += new System.EventHandler(this.CMLogin_Load);
            this.Shown += new System.EventHandler(this.CMLogin_Shown);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picValidCode)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnlValidCode.ResumeLayout(false);
            this.pnlValidCode.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
