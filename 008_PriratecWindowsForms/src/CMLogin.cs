/*
 * Runs the login dialog of a Windows Forms client. On load it fills the site address, company,
 * department and language choices, and it may submit saved credentials at once. On submit it
 * either matches a locally stored offline record, or calls the server services "User.rem" and
 * "SComp.rem", optionally after an external login service configured as OnlineSvcAddress. The
 * private fields _compNo, _depGroup, _isGroupMode and _isSV_Old are shared state that LoadComp,
 * LoadDep, the combo handlers and btnSubmit_Click read and write in turn. A successful login
 * copies the session values into fields exposed as properties and closes with DialogResult.OK; Yes
 * plus LoginAction asks the caller for a mode or company change, and Cancel means exit.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

using Priratec.Global;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.OnlineSvc;
using UserControlsLoader;
using System.Text;
using System.Threading;
using Priratec.Windows.Forms.Design;
using ConnectionState = Priratec.Global.ConnectionState;

namespace Priratec.Windows.Forms
{
    public class CMLogin : CDialogForm
    {
        /// <summary>
        /// Read by the caller when the dialog closes with DialogResult.Yes: btnComp_Click sets
        /// ChangeComp and btnTouch_Click sets ChangeMode. The default Exit stays when neither ran.
        /// </summary>
        private ELoginAction _loginAction = ELoginAction.Exit;


        public ELoginAction LoginAction
        {
            get { return _loginAction; }

        }

        /// <summary>
        /// Filled from the LICENSE_HINT entry of the final login dictionary; stays empty until an
        /// online login succeeds.
        /// </summary>
        private string _licenseHint = string.Empty;

        public string LicenseHint
        {
            get { return _licenseHint; }

        }
        /// <summary>
        /// Set only when the login reply contains RPT_TYPE_MENU, which is requested by sending
        /// ReportManager.GetNameField() as GET_TYPE_MENU; otherwise it stays null.
        /// </summary>
        public string ReportTypeMenuString { get; private set; }

        /// <summary>
        /// Set only when the server reply contains POS_INDUSTRY_MODE; null otherwise.
        /// </summary>
        public string PosIndustryMode { get; private set ; }

        /// <summary>
        /// Copied from AUTO_HIDE_PP in the final login dictionary.
        /// </summary>
        string _autoHidePP = string.Empty;

        public string AutoHidePP
        {
            get { return _autoHidePP; }

        }


        /// <summary>
        /// Language key of the selected combo item, upper-cased at login (for example "zh-CN"
        /// becomes "ZH-CN"); the touch login can also overwrite it.
        /// </summary>
        private string _language;
        /// <summary>
        /// Current company number. LoadComp seeds it from the first company row when it is empty,
        /// ccmComp, the company dialogs and the login service change it, and the COMPNO returned by
        /// the server replaces it at the end of a successful login.
        /// </summary>
        private string _compNo;
        /// <summary>
        /// Department chosen in group mode. It is cleared on every company change so LoadDep picks
        /// the first department of the new company, and it is sent as DEP only when _isGroupMode is
        /// true.
        /// </summary>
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

        /// <summary>
        /// Loaded by SetCaseId at form load and overwritten by the login result; the value "221"
        /// raises the password box limit to 50 characters.
        /// </summary>
        private string _caseId;

        private bool _enableUnicode;

        /// <summary>
        /// When true, the touch button closes this dialog with ChangeMode instead of opening the
        /// touch login itself.
        /// </summary>
        private bool _popUp;
        /// <summary>
        /// When true and a user id is preset, the load handler fills in the credentials and submits
        /// at once; it also adds AUTOLOGIN to the login request unless IsCloud is set.
        /// </summary>
        private bool _autoLogin;
        /// <summary>
        /// Set at login when the chosen language differs from _oldLangId, and set every time the
        /// offline checkbox toggles, so the caller knows resources were reloaded.
        /// </summary>
        private bool m_hasChangeLang = false;
        /// <summary>
        /// Copy of _language taken at the end of CMLogin_Load; the language comparison after login
        /// uses it as the baseline.
        /// </summary>
        private string _oldLangId;
        /// <summary>
        /// Company list exposed through CompList. It is built from the login service's companies
        /// when a service is used, and otherwise taken from the server's COMP_LIST table.
        /// </summary>
        private DataTable _dtCompList;
        /// <summary>
        /// True when LoginCompMode is "3" or "4". It decides whether the chosen department or the
        /// literal "########" is sent as DEP, and it is handed to the company picker.
        /// </summary>
        private bool _isGroupMode;

        private System.ComponentModel.IContainer components = null;
        private CButtonXP btnSubmit;
        private CButtonXP btnExit;
        private CTextBox txtPswd;
        private CTextBox txtUserNo;
        private CLabel lblPswd;
        private CLabel lblUserNo;
        private System.Windows.Forms.Label lblCompNo;
        private CButtonXP btnComp;
        private CComboBox ccmbLang;
        private CCheckBox chkSaveUsrId;
        private CComboBox ccmEnvironment;
        private CComboBox ccmComp;
        private CLabel lblLang;
        private CLabel lblComp2;
        private CLabel lblEnvironment;
        private CCheckBox cckbOffLogin;
        private System.Windows.Forms.Panel panel1;
        private CRadioButton rbRole0;
        private CLabel cLabel1;
        private CRadioButton rbRole1;
        private CRadioButton rbRole3;
        private CRadioButton rbRole2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CTextBox txtEnvironment;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel lblValidCode;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel pnlValidCode;
        private CTextBox txtValidCode;
        private CPictureBox picValidCode;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.LinkLabel lnkValidCode;
        private CButtonXP btnSysAdr;
        private CButtonXP btnLangAdd;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private CLabel lblDep;
        private CComboBox cbDep;
        private CButtonXP btnTouch;

        public bool AutoLogin
        {
            get { return _autoLogin; }
            set { _autoLogin = value; }
        }

        public bool HasChangeLang
        {
            get { return m_hasChangeLang; }
            set { m_hasChangeLang = value; }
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
            get { return _depGroup; }
            set { _depGroup = value; }
        }

        public string DepRoot
        {
            get { return _depRoot; }
            set { _depRoot = value; }
        }

        public string DepRo
        {
            get { return _depRo; }
            set { _depRo = value; }
        }

        public string DepAndDown
        {
            get { return _depAndDown; }
            set { _depAndDown = value; }
        }
        public bool EnableUnicode
        {
            get { return _enableUnicode; }
            set { _enableUnicode = value; }
        }

        public string CaseId
        {
            get { return _caseId; }
        }

        public string LoginId
        {
            get { return _loginId; }
            set { _loginId = value; }
        }

        public string UserId
        {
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
            get { return _password; }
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

        string _stepShow;
        public string STEPSHOW
        {
            get { return _stepShow; }
            set { _stepShow = value; }
        }


        /// <summary>
        /// Maps the role radio buttons to a login type: rbRole0 or rbRole1 gives "Group", rbRole2
        /// gives "Cust", and anything else, rbRole3 included, gives "Supplier".
        /// </summary>
        public string LoginType
        {
            get
            {
                if (rbRole0.Checked || rbRole1.Checked)
                    return "Group";
                else if (rbRole2.Checked)
                    return "Cust";
                else
                    return "Supplier";
            }
        }


        /// <summary>
        /// Returns the checked role index as text. With no button checked it falls back to "0",
        /// which matches rbRole0, the button the designer checks by default.
        /// </summary>
        public string LoginTypeId
        {
            get
            {
                if (rbRole0.Checked) return "0";
                if (rbRole1.Checked) return "1";
                if (rbRole2.Checked) return "2";
                if (rbRole3.Checked) return "3";
                return "0";
            }
        }


        public string RoleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        public bool PopUp
        {
            get { return _popUp; }
            set { _popUp = value; }
        }

        public bool ChkSmallFont { get; set;}

        /// <summary>
        /// Null before a successful online login. When the list comes from the login service, each
        /// row gets DEP "########" and a COMPNO+DEP primary key.
        /// </summary>
        public DataTable CompList
        {
            get { return _dtCompList; }
        }

        /// <summary>
        /// Keeps the AUTOLOGIN flag out of the login request even when AutoLogin is true.
        /// </summary>
        public bool IsCloud { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CMLogin()
        {
            // Builds the designer controls and wires most event handlers; CMLogin_Load and
            // LoadComp hook the remaining ones later.
            InitializeComponent();

            // Set after InitializeComponent so that this fixed size overrides the size applied
            // from resources.
            this.Size = new System.Drawing.Size(750, 410);
        }


        /// <summary>
        /// Stores the site address in the SystemAddress setting and writes the settings out at
        /// once. Used when the environment box or the login service supplies a URL, and before the
        /// app exits on a site switch.
        /// </summary>
        private void SaveInfo(string _address)
        {
            ConfigHelper.AppSettings["SystemAddress"] = _address;
            ConfigHelper.SaveSettings();
        }

        /// <summary>
        /// Records which generation of login service answered. Empty means it has not been probed
        /// yet, "T" means the probe returned an empty body (the old service), and "F" means
        /// anything else. CallSV_GetErpUsr sets it and btnSubmit_Click reads it afterwards, so that
        /// call must come first.
        /// </summary>
        private string _isSV_Old = "";
        /// <summary>
        /// Login entry point, reached from the submit button, the base form's SubmitForm event,
        /// auto-login and the id-code shortcut. Online, it checks the network card, may ask the
        /// user to pick a company, and then checks the captcha. Offline, it matches a stored
        /// record. Online, it may consult the login service, checks the password through User.rem,
        /// handles a forced password change, fetches the session values and registers the site in
        /// the zone map. Each failure shows a message and returns without setting DialogResult, so
        /// the dialog stays open.
        /// </summary>
        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Trace.WriteLine("ONLINESV btnSubmit_Click in");
            string strMacAddress = "";
            if (ConnectionHelper.CurrentState == ConnectionState.Online)
            {
                #region 检查网卡
                try
                {
                    // Queries WMI for the network adapter configurations. The MAC of the last
                    // IP-enabled adapter in the enumeration wins, with colons replaced by hyphens.
                    // Any WMI failure is swallowed and leaves the address empty, which skips the
                    // MAC check below.
                    using (System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration"))
                    using (System.Management.ManagementObjectCollection moc2 = mc.GetInstances())
                    {
                        foreach (System.Management.ManagementObject mo in moc2)
                        {
                            if ((bool)mo["IPEnabled"])
                            {
                                strMacAddress = mo["MacAddress"].ToString().Replace(':', '-');
                            }
                            mo.Dispose();
                        }
                    }
                }
                catch (Exception)
                {
                }

                // Resolves the typed user number, possibly through the login service; this first
                // call also sets _isSV_Old.
                string _userNo = CallSV_GetErpUsr();
                System.Diagnostics.Trace.WriteLine("ONLINESV SetUserNo 01 _userNo=" + _userNo);
                // The MAC check runs only when an address was found. The server's boolean for this
                // MAC, user and company decides whether the login continues.
                if (!string.IsNullOrEmpty(strMacAddress))
                {
                    Dictionary<string, object> parameters = new Dictionary<string, object>();
                    parameters["CHECKMACADDRESS"] = "T";
                    parameters["MACADDRESS"] = strMacAddress;
                    parameters["USERID"] = _userNo;
                    parameters["COMPNO"] = _compNo;
                    // Set before each anonymous server call in this form, so the data managers
                    // accept a request from a user who has not logged in yet.
                    LoginUserHelper.LOGINID = "SkipLoginCheck";
                    bool isPass = CBooleanDataManager.GetBoolean("User.rem", parameters);
                    if (!isPass)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.MACADDRERROR"] + strMacAddress);
                        txtPswd.ResetText();
                        txtUserNo.Focus();
                        return;
                    }
                }
                #endregion

                // Saves the address shown in the read-only environment box before any further
                // server call.
                if (!string.IsNullOrEmpty(txtEnvironment.Text))
                    SaveInfo(txtEnvironment.Text);

                //未使用登录服务器且帐套下拉框不可见时，到后台查询用户关联的帐套，由用户选择帐套后再验证
                if (ccmComp.Visible == false 
                    && string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]))
                {
                    // Asks SComp.rem for the companies linked to this user and password. ROLE_ID
                    // is "0" only for rbRole0 and "1" for every other role, and an empty first
                    // table aborts the login.
                    Dictionary<string, object> parameters = new Dictionary<string, object>();
                    parameters["GET_USER_COMP"] = "";
                    parameters["USERID"] = _userNo;
                    parameters["PSWD"] = txtPswd.Text;
                    if (rbRole0.Checked || rbRole1.Checked) 
                        parameters["LOGIN_TYPE"] = "Group";
                    else if (rbRole2.Checked)
                        parameters["LOGIN_TYPE"] = "Cust"; 
                    else if(rbRole3.Checked)
                        parameters["LOGIN_TYPE"] = "Supplier";
                    parameters["ROLE_ID"] = rbRole0.Checked ? "0" : "1";

                    LoginUserHelper.LOGINID = "SkipLoginCheck";

                    PriratecDataSet sds = CDataSetDataManager.GetDataSet("SComp.rem", parameters);
                    if (sds.Tables[0].Rows.Count == 0)
                    {
                        CMessageBox.Show("找不到相关联的帐套资料");
                        return;
                    }
                    else
                    {
                        // The user picks a company and department. OK replaces _compNo and
                        // _depGroup for the request below; cancelling aborts the login.
                        using (var ff = new CMComp())
                        {
                            ff.IsGroupMode = _isGroupMode;
                            ff.CompNo = _compNo;
                            ff.Dep = _depGroup;
                            ff.DataSource = sds;
                            if (ff.ShowDialog() == DialogResult.OK)
                            {
                                _compNo = ff.CompNo;
                                _depGroup = ff.Dep;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }
            }

            //验证码验证失败，后续不执行
            if (picValidCode.Visible && picValidCode.Tag != null && txtValidCode.Text != picValidCode.Tag.ToString())
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PSWD_REG.VALIDATE_ERROR"]);
                txtValidCode.Focus();
                return;
            }

            CommonHelper.ClearSpcUseOldSh(); //当WMS使用OldSH的功能卡时，无法同时使用标准版的SH，在此清空

            // Everything below needs a non-blank user number; a blank one only shows a hint.
            if (!string.IsNullOrEmpty(txtUserNo.Text.Trim()))
            {

                // The saved id is trimmed at the end only, so leading spaces are kept. An ISSAVE
                // of "F" is what makes the load handler leave the user box empty next time.
                if (chkSaveUsrId.Checked)
                {
                    ConfigHelper.AppSettings["SAVEUSERID"] = txtUserNo.Text.TrimEnd(); //把本次输入的用户名写到配置文件中，注意要去掉使用客户名最后的空格
                    ConfigHelper.AppSettings["ISSAVE"] = "T";
                }
                else
                {
                    ConfigHelper.AppSettings["SAVEUSERID"] = string.Empty;
                    ConfigHelper.AppSettings["ISSAVE"] = "F";
                }

                // Called again because this path also runs offline; online it reuses the cached
                // _isSV_Old, so the service is not probed twice.
                string _userNo = CallSV_GetErpUsr();
                System.Diagnostics.Trace.WriteLine("ONLINESV SetUserNo 02 _userNo=" + _userNo);
                // Remembers the chosen role so the load handler can check the same radio button
                // next time; with no button checked, the previous value stays.
                if (rbRole0.Checked)
                {
                    ConfigHelper.AppSettings["USER_ROLE_ID"] = "0";
                }
                else
                    if (rbRole1.Checked)
                    {
                        ConfigHelper.AppSettings["USER_ROLE_ID"] = "1";
                    }
                    else
                        if (rbRole2.Checked)
                        {
                            ConfigHelper.AppSettings["USER_ROLE_ID"] = "2";
                        }
                        else
                            if (rbRole3.Checked)
                            {
                                ConfigHelper.AppSettings["USER_ROLE_ID"] = "3";
                            }
                ConfigHelper.SaveSettings();
                #region 文件保存用户信息，即离线模式下进行处理
                // An offline login reads a local file named "InitData." followed by the user
                // number and compares it with the first AUTH row: the user number must match
                // exactly, and the decoded password must match the trimmed input, ignoring case. A
                // match fills the session fields and closes with OK without any server call. A
                // mismatch or a missing file clears the password.
                if (ConnectionHelper.CurrentState == ConnectionState.Offline)
                {
                    DataSet sdsXML = StorageFile.LoadDataSetFromFile("InitData." + _userNo);
                    if (sdsXML != null)//有记录离线资讯
                    {
                        DataTable dtAuth = sdsXML.Tables["AUTH"];
                        DataRow drAuth = dtAuth.Rows[0];
                        if (drAuth["LoginUser"].ToString().Equals(_userNo) &&
                            System.Collections.CaseInsensitiveComparer.Default.Compare(Security.DecodingPswd(drAuth["LoginPswd"].ToString()), this.txtPswd.Text.Trim()) == 0)//用户名密码正确
                        {
                            _compNo = drAuth["CompNo"].ToString();
                            _loginId = drAuth["LoginID"].ToString();
                            _userId = drAuth["LoginUser"].ToString();
                            _dep = drAuth["UserDep"].ToString();
                            _depUp = drAuth["UserDepUp"].ToString();
                            _userName = drAuth["UserDesc"].ToString();
                            this.DialogResult = DialogResult.OK;
                            return;
                        }
                        else//用户名密码错误
                        {
                            CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PWDERROR"]);
                            this.txtPswd.ResetText();
                            this.txtUserNo.Focus();
                            return;
                        }
                    }
                    else//没有记录离线资讯
                    {
                        CMessageBox.Show("找不到离线用户资料");
                        this.txtPswd.ResetText();
                        this.txtUserNo.Focus();
                        return;
                    }
                }
                #endregion

                // lastcomp holds the company returned by the login service and os_userno the user
                // it maps to. Both stay empty when no service address is configured, and the later
                // steps branch on them.
                string lastcomp = "";
                string os_userno = ""; //oltp_opworker
                DataTable dtComp = new DataTable("COMP");
                dtComp.Columns.AddRange(new DataColumn[] { new DataColumn("COMPNO"), new DataColumn("NAME"), new DataColumn("DEP") });
                // Rows added from the service fill only COMPNO and NAME, so DEP takes this
                // default.
                dtComp.Columns["DEP"].DefaultValue = "########";

                if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]))
                {
                    //如果存在登录服务器，登录服务器需要检查License(开号段)
                    XmlDocument xmldoc = new XmlDocument();

                    // With the old service, the plain XML is escaped and RSA-encrypted with the
                    // public key, and the reply is RSA-decrypted. With the new service,
                    // CallSV_GetLoginInfo Base64-encodes the request before encrypting it, and its
                    // reply is parsed as plain XML.
                    if (_isSV_Old == "T")
                    {
                        OnlineClock os = new OnlineClock();
                        os.Url = ConfigHelper.AppSettings["OnlineSvcAddress"] + "\\public\\OnlineClock.asmx";

                        string loginParam = string.Format("<ROOT><USR>{0}</USR> <PWD>{1}</PWD></ROOT>", System.Security.SecurityElement.Escape(_userNo), System.Security.SecurityElement.Escape(txtPswd.Text));
                        string result = os.GetLoginInfo(OSHelper.EncryptRSA(loginParam, OSHelper.RsaPublicKey));
                        xmldoc.LoadXml(OSHelper.DecryptRSA(result, OSHelper.RsaKey));
                    }
                    else
                    {
                        string result = this.CallSV_GetLoginInfo(_userNo);
                        xmldoc.LoadXml(result);
                    }

                    // A missing RESULT node means the call failed. A RESULT other than "T" shows
                    // the service's MESSAGE and aborts.
                    XmlNode xn = xmldoc.DocumentElement.SelectSingleNode("RESULT");
                    if (xn != null)
                    {
                        if (xn.InnerText == "T")
                        {
                            XmlNode xn2 = xmldoc.DocumentElement.SelectSingleNode("PARAMETER");

                            os_userno = xn2.SelectSingleNode("ERP_USR").InnerText;
                            lastcomp = xn2.SelectSingleNode("COMPNO").InnerText;

                            // The first child of each COMP node is taken as the company number and
                            // the second as its name.
                            foreach (XmlNode xnNode in xn2.SelectNodes("COMP"))
                            {
                                DataTable dt = dtComp;
                                dt.Rows.Add(xnNode.ChildNodes[0].InnerText, xnNode.ChildNodes[1].InnerText);
                            }
                            //让用户选择公司
                            if (dtComp.Rows.Count > 1)
                            {
                                PriratecDataSet _sds = new PriratecDataSet();
                                _sds.Tables.Add(dtComp);
                                using (var ff = new CMComp())
                                {
                                    ff.DataSource = _sds;
                                    if (ff.ShowDialog(this) == DialogResult.OK)
                                    {
                                        _compNo = ff.CompNo;
                                    }
                                    else
                                        return;
                                }

                            }
                            else if (dtComp.Rows.Count == 1)
                            {
                                _compNo = dtComp.Rows[0]["COMPNO"].ToString();
                            }

                            // Only the new service is read for ERP_URL; a non-empty value replaces
                            // the environment address and is saved.
                            if (_isSV_Old == "F")
                            {
                                string erp_url = xn2.SelectSingleNode("ERP_URL").InnerText;
                                if (!string.IsNullOrEmpty(erp_url))
                                {
                                    txtEnvironment.Text = erp_url;
                                    SaveInfo(erp_url);
                                }
                            }
                        }
                        else
                        {
                            CMessageBox.Show(xmldoc.DocumentElement.SelectSingleNode("MESSAGE").InnerText);
                            return;
                        }
                    }
                    else
                    {
                        CMessageBox.Show("调用接口失败");
                        return;
                    }

                }

                // Parameters for the boolean password check. LOGIN is a key-only flag, USERID
                // prefers the user returned by the service, OS_USERID carries lastcomp, and DEP is
                // "########" outside group mode.
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters["LOGIN"] = null;
                if (_autoLogin && !IsCloud)
                    parameters["AUTOLOGIN"] = _autoLogin;
                parameters["USERID"] = string.IsNullOrEmpty(os_userno) ? _userNo : os_userno;
                parameters["OS_USERID"] = lastcomp;
                parameters["PSWD"] = this.txtPswd.Text;
                parameters["COMPNO"] = this._compNo;
                if (_isGroupMode)
                    parameters["DEP"] = this._depGroup;
                else
                    parameters["DEP"] = "########";

                // Asks the server to count failed attempts only for direct logins, and only while
                // a captcha code exists but its panel is still hidden. Once the panel is shown,
                // the local captcha check above applies instead.
                if (string.IsNullOrEmpty(lastcomp) && picValidCode.Tag != null && !picValidCode.Visible)
                {
                    parameters["CHECK_LOGIN_LIMIT"] = "T";
                }

                LoginUserHelper.LOGINID = "SkipLoginCheck";

                bool isPass = false;
                try
                {
                    // When the login service returned a user, User.rem is not asked and the
                    // password counts as accepted.
                    if (!string.IsNullOrEmpty(os_userno))
                        isPass = true;
                    else
                        isPass = CBooleanDataManager.GetBoolean("User.rem", parameters);
                }
                catch (Exception ex)
                {
                    // Server errors arrive as exception messages that start with "RCID=". The two
                    // fail-limit codes reveal the captcha panel; the lock and directory-failure
                    // codes clear the password. The AD_SUCCESS prefix counts as a pass and the
                    // text after the colon becomes USERID. Any other exception is rethrown to the
                    // caller.
                    if (ex.Message == "RCID=LOGIN_FAIL_LIMIT")
                    {
                        lblValidCode.Visible = pnlValidCode.Visible = true;
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PSWD_REG.VALICODE_REQUIRD"]);
                        txtValidCode.Focus();
                        return;
                    }
                    else if (ex.Message == "RCID=SYS.HINT.USER_LOCK")
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.USER_LOCK"]);
                        txtPswd.Text = "";
                        txtPswd.Focus();
                        return;
                    }
                    else if (ex.Message == "RCID=LOGIN_FAIL_LIMIT2")
                    {
                        this.lblValidCode.Visible = this.pnlValidCode.Visible = true;
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PWDERROR"]);
                        txtPswd.Text = "";
                        txtPswd.Focus();
                        return;
                    }
                    else if (ex.Message == "RCID=COMMON.LOGIN.AD_FAILED")
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.AD_FAILED"]);
                        txtPswd.Text = "";
                        txtPswd.Focus();
                        return;
                    }
                    else if (ex.Message == "RCID=COMMON.LOGIN.AD_NOTFOUND")
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.AD_NOTFOUND"]);
                        txtPswd.Text = "";
                        txtPswd.Focus();
                        return;
                    }
                    else if (ex.Message.StartsWith("RCID=COMMON.LOGIN.AD_ERR_MSG:"))
                    {
                        CMessageBox.Show(ex.Message.Replace("RCID=COMMON.LOGIN.AD_ERR_MSG:", ""));
                        txtPswd.Text = "";
                        txtPswd.Focus();
                        return;
                    }
                    else if (ex.Message.StartsWith("RCID=COMMON.LOGIN.AD_SUCCESS:"))
                    {
                        isPass = true;
                        parameters["USERID"] = ex.Message.Replace("RCID=COMMON.LOGIN.AD_SUCCESS:", "");
                    }
                    else
                    {
                        throw ex;
                    }
                }

                // The same parameter dictionary is reused, so USERID, COMPNO and DEP from the
                // check above flow into the next calls.
                if (isPass)//如果登录密码正确
                {
                    parameters["GET_LOGIN_PARAMS"] = "T";
                    if (rbRole0.Checked)
                        parameters["ROLE_ID"] = "0";
                    else if (rbRole1.Checked)
                        parameters["ROLE_ID"] = "1";
                    else if (rbRole2.Checked)
                        parameters["ROLE_ID"] = "2";
                    else if (rbRole3.Checked)
                        parameters["ROLE_ID"] = "3";
                    // Layout of the reply: element 0 is the role key or a negative error code,
                    // element 1 is a flag that forces a password change, and an optional element 2
                    // replaces USERID. A code of -1 means a wrong login type and -2 means the user
                    // is already logged in.
                    ArrayList _AL = CArrayListDataManager.GetArrayList("User.rem", parameters);
                    int _result = Convert.ToInt16(_AL[0]);
                    if (_AL.Count > 2)
                        parameters["USERID"] = _AL[2].ToString();

                    if (_result == -1)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.LOGIN.LOGIN_TYPE_ERROR"]);
                        return;
                    }
                    if (_result == -2)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.USER_HAS_LOGIN"]);
                        return;
                    }
                    else if(Convert.ToBoolean(_AL[1]))
                    {
                        using (CMChangePswd ff = new CMChangePswd(parameters["USERID"].ToString(), _compNo, parameters["DEP"].ToString()))
                        {
                            if (ff.ShowDialog() == DialogResult.OK)
                                this.txtPswd.ResetText();
                            return;
                        }
                    }
                    else
                    {
                        // Any other code becomes the role key. Machine name, IP and MAC are added
                        // so the session call below receives them.
                        _roleId = _result.ToString();//记录下角色Pkey
                        parameters["MACHINENAME"] = System.Environment.MachineName;
                        parameters["IP"] = GetIpAddress();
                        parameters["MACADDRESS"] = strMacAddress;
                    }

                    #region 记录浏览记录
                    // Reset before every attempt and set true only when the service's
                    // authorisation page returns an empty body. A non-empty body is shown to the
                    // user and aborts; a request error propagates out of the handler.
                    CMMain.svLogin = false;
                    if (!string.IsNullOrEmpty(lastcomp))
                    {
                        //访问验证页面
                        string validResult = string.Empty;
                        HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(ConfigHelper.AppSettings["OnlineSvcAddress"] + "\\public\\VerifyHdl.ashx?type=authorize&compno=" + lastcomp + "&subcompno=" + CompNo);
                        myRequest.Credentials = CredentialCache.DefaultCredentials;
                        using (HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse())
                        {
                            using (Stream stream = myResponse.GetResponseStream())
                            {
                                using (StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8")))
                                {
                                    validResult = reader.ReadToEnd();
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(validResult))//如session不一致，返回提示文字，不往下执行登录操作
                        {
                            CMessageBox.Show(validResult);
                            return;
                        }
                        else
                            CMMain.svLogin = true;
                    }
                    #endregion

                    // The final User.rem call returns the session values. Each cast to string or
                    // bool throws if its key is missing or holds another type, so the server must
                    // send every one of these keys.
                    parameters["GET_TYPE_MENU"] = ReportManager.GetNameField();

                    Dictionary<string, object> result = CDictionaryDataManager.GetDictionary("User.rem", parameters);

                    _compNo = (string)result["COMPNO"];
                    _depGroup = (string)result["DEP_GROUP"];
                    _depRoot = (string)result["DEP_ROOT"];
                    _depRo = (string)result["DEP_RO"];
                    _depAndDown = (string)result["DEP_AND_DOWN"];
                    _loginId = (string)result["LOGINID"];
                    _userId = (string)result["USERID"];
                    _userName = (string)result["USERNAME"];
                    _dep = (string)result["DEP"];
                    _depUp = (string)result["DEPUP"];
                    _enableUnicode = (bool)result["ENABLEUNICODE"];
                    _caseId = (string)result["CASEID"];
                    _licenseHint = (string)result["LICENSE_HINT"];
                    _autoHidePP = (string)result["AUTO_HIDE_PP"];
                    ChkSmallFont = result["CHK_SMALL_FONT"].ToString() == "T";
                    if (result.ContainsKey("POS_INDUSTRY_MODE"))
                    {
                        PosIndustryMode = result["POS_INDUSTRY_MODE"].ToString();
                    }

                    // With the login service, the local company table becomes the list: every DEP
                    // is set to "########" and a COMPNO+DEP key is added. Otherwise the server's
                    // COMP_LIST table is used as returned.
                    if (!string.IsNullOrEmpty(lastcomp))
                    {
                        _dtCompList = dtComp;

                        if (!_dtCompList.Columns.Contains("DEP"))
                            _dtCompList.Columns.Add("DEP");
                        foreach (DataRow dr in _dtCompList.Rows)
                        {
                            dr["DEP"] = "########";
                        }

                        _dtCompList.PrimaryKey = new DataColumn[] { _dtCompList.Columns["COMPNO"], _dtCompList.Columns["DEP"] };
                    }
                    else
                    {
                        _dtCompList = result["COMP_LIST"] as DataTable;
                    }

                    _stepShow = (string)result["STEP_SHOW"];

                    System.Diagnostics.Trace.WriteLine(string.Format("CompNO:{0};LoginId:{1};UserId:{2};UserName:{3};Dep:{4};DepUp:{5};", _compNo, _loginId, _userId, _userName, _dep, _depUp));

                    if (result.ContainsKey("RPT_TYPE_MENU"))
                    {
                        ReportTypeMenuString = result["RPT_TYPE_MENU"].ToString();
                    }

                    // Takes the language from the combo, upper-cases it and reloads resources. A
                    // value that differs from _oldLangId, ignoring case, sets HasChangeLang.
                    KeyValuePair<string, string> kvp = (KeyValuePair<string, string>)ccmbLang.SelectedItem;
                    this._language = kvp.Key.ToUpper();
                    ApplicationHelper.ResetResource(kvp.Key.ToUpper());
                    if (System.Collections.CaseInsensitiveComparer.Default.Compare(this._oldLangId, this._language) != 0)
                    {
                        m_hasChangeLang = true;
                    }

                    _password = this.txtPswd.Text;

                    // In full-screen HR mode, stores the user number and the trimmed password,
                    // protected with Windows DPAPI for the current user and Base64-encoded;
                    // CMLogin_Load reverses this to auto-submit.
                    if (Program.IsHrCaseFullScreen)
                    {
                        ConfigHelper.AppSettings["HR_USR_ID"] = _userNo;
                        ConfigHelper.AppSettings["HR_USR_PWD"] = Convert.ToBase64String(System.Security.Cryptography.ProtectedData.Protect(Encoding.UTF8.GetBytes(this.txtPswd.Text.Trim()), null, System.Security.Cryptography.DataProtectionScope.CurrentUser));
                        ConfigHelper.SaveSettings();
                    }

                    #region 把登录地址加到信任站点里面去
                    // Registers the site's host in the current user's Internet Settings zone map
                    // with zone value 2. Any URI or registry error is swallowed so the login still
                    // completes, and the root key is closed in finally.
                    string domainUrl = this.txtEnvironment.Text;

                    if (!String.IsNullOrEmpty(domainUrl))
                    {
                        bool trustIE = false;
                        RegistryKey ierk = Registry.CurrentUser;
                        try
                        {
                            Uri address = new Uri(domainUrl);
                            string scheme = address.Scheme;   //协议
                            string host = address.Host;     //主机
                            // Matches dotted IPv4 hosts made of four parts between 0 and 255 with
                            // no leading zeros. Named hosts go under Domains, keyed by host, with
                            // the scheme as the value name; IP hosts go under Ranges.
                            var reg = new System.Text.RegularExpressions.Regex(@"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");
                            trustIE = reg.IsMatch(host);

                            if (!trustIE)
                            {
                                RegistryKey rk = ierk.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\" + host, RegistryKeyPermissionCheck.ReadWriteSubTree);
                                rk.SetValue(scheme, "2", RegistryValueKind.DWord);
                                rk.Close();
                            }
                            else
                            {
                                // Looks for an existing Range subkey whose ":Range" value equals
                                // the host. If none matches, it creates the number after the
                                // highest numeric suffix it saw. Example: Range1 and Range3
                                // present without a match give Count 3, and a new Range4 gets "*"
                                // set to 2.
                                RegistryKey rk = ierk.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Ranges");
                                int Count = 0;
                                bool isExit = false;
                                if (rk != null)
                                {
                                    string[] names = rk.GetSubKeyNames();
                                    rk.Close();
                                    RegistryKey childrk = null;
                                   
                                    for (int i = 0; i < names.Length; i++)
                                    {
                                        childrk = ierk.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Ranges\" + names[i]);
                                        if (childrk.GetValue(":Range") != null && childrk.GetValue(":Range").ToString() == host)
                                        {
                                            isExit = true;
                                            childrk.Close();
                                            break;
                                        }
                                        childrk.Close();
                                        int rangeNo;
                                        if (int.TryParse(names[i].Replace("Range", ""), out rangeNo) && rangeNo > Count)
                                            Count = rangeNo;
                                    }
                                }

                                if(!isExit)
                                {
                                    RegistryKey rk1 = ierk.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Ranges\Range" + (Count + 1), RegistryKeyPermissionCheck.ReadWriteSubTree);
                                    rk1.SetValue("*", "2", RegistryValueKind.DWord);
                                    rk1.SetValue(":Range", host, RegistryValueKind.String);
                                    rk1.Close();
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            ierk.Close();
                        }

                    }
                    #endregion

                    // Success: closing with OK lets the caller read the public session properties.
                    this.DialogResult = DialogResult.OK;
                }
                else //如果登录密码错误
                {
                    // Wrong password: clears the field and, when the captcha box is visible, draws
                    // a fresh code so the next attempt needs a new one.
                    CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PWDERROR"]);
                    this.txtPswd.ResetText();
                    this.txtPswd.Focus();
                    if (txtValidCode.Visible)
                    {
                        CreateImage(RandomNum());
                    }
                }
            }
            else
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.USERISEMPTY"]);
                this.txtPswd.Focus();
            }
        }

        /// <summary>
        /// Cancel tells the caller the user chose to exit. It is also reached from the base form's
        /// CloseForm event and from the touch login's Exit action.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region 产生4位随机数验证码
        /// <summary>
        /// Builds a four-digit string in which no digit equals the one before it; a repeat restarts
        /// the whole method. After the first digit, each step reseeds Random from the step index,
        /// the previous digit and the current ticks, then sleeps 10 ms. Example: digits 5, 8, 8
        /// trigger a restart, while 5, 8, 1, 8 is accepted.
        /// </summary>
        private string RandomNum()
        {
            string _num = "";
            int _length = 4;
            string _BaseList = "0,1,2,3,4,5,6,7,8,9";
            string[] _Base = _BaseList.Split(',');
            int _randTemp = -1;

            Random _rand = new Random();
            for (int i = 1; i < _length + 1; i++)
            {
                if (_randTemp != -1)
                {
                    _rand = new Random(i * _randTemp * ((int)DateTime.Now.Ticks));//初始化随机类
                    System.Threading.Thread.Sleep(10);//线程暂停10毫秒，防止生成相同随机数
                }

                int _t = _rand.Next(10);
                if (_randTemp != -1 && _randTemp == _t)
                {
                    return RandomNum();
                }
                _randTemp = _t;
                _num += _Base[_t];
            }
            return _num;
        }
        #endregion

        #region 绘制4为随机验证码图形
        /// <summary>
        /// 绘制4为随机验证码图形
        /// </summary>
        /// <param name="checkCode">验证码字符串</param>
        private void CreateImage(string checkCode)
        {
            // The width is 14 px per character, so four digits give a 56×22 bitmap; characters are
            // drawn 12 px apart starting at x=3.
            int _iWidth = checkCode.Length * 14;//定义图片宽度
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(_iWidth, 22);//实例化位图对象
            Graphics g = Graphics.FromImage(image);//实例化图形对象
            g.Clear(Color.White);//图形对象的底色为白色

            Color[] c = { Color.Black, Color.Red, Color.DarkBlue, Color.Green, Color.Orange, Color.Brown, Color.DarkCyan, Color.Purple };//定义随机颜色集合
            string[] font = { "Verdana", "Microsoft Sans Serif", "Comic Sans MS", "Arial", "宋体" };//定义字体集合

            // Fifty light-gray one-pixel rectangles are scattered as noise before the digits are
            // drawn.
            Random rand = new Random();//实例化随机数对象
            //产生50个随机点
            for (int i = 0; i < 50; i++)
            {
                int x = rand.Next(image.Width);//设定x坐标
                int y = rand.Next(image.Height);//设定y坐标
                using (Pen p = new Pen(Color.LightGray, 0))
                    g.DrawRectangle(p, x, y, 1, 1);//绘制验证码干扰点
            }

            for (int i = 0; i < checkCode.Length; i++)
            {
                // Each character gets a color index from 0 to 6 and a font index from 0 to 4; its
                // font and brush are disposed in the same iteration.
                int cindex = rand.Next(7);//设定验证码颜色索引
                int findex = rand.Next(5);//设定验证码字体索引
                Font f = new System.Drawing.Font(font[findex], 11, System.Drawing.FontStyle.Bold);//设置文本对象的字体样式
                Brush b = new System.Drawing.SolidBrush(c[cindex]);//设置文本画刷

                int _xHeight = 2;//垂直位置
                if ((i + 1) % 2 == 0)//是否为偶数个字符
                    _xHeight = 2;
                else
                    _xHeight = 2;
                g.DrawString(checkCode.Substring(i, 1), f, b, 3 + (i * 12), _xHeight);//绘制文本信息
                f.Dispose();
                b.Dispose();
            }
            using (Pen border = new Pen(Color.Black, 0))
                g.DrawRectangle(border, 0, 0, image.Width - 1, image.Height - 1);//绘制矩形边框
            g.Dispose();//消除图形对象占用的空间信息
            // Tag holds the plain code that btnSubmit_Click compares against. The previous image
            // is disposed only after the new one is assigned, so the control never shows a
            // disposed bitmap.
            picValidCode.Tag = checkCode;//获取验证码字符串
            Image oldImage = picValidCode.Image;
            picValidCode.Image = image;//显示图片
            if (oldImage != null)
                oldImage.Dispose();
        }
        #endregion

        /// <summary>
        /// Load order matters here. The site list is filled before its change handler is hooked,
        /// and companies are loaded before the language list. The language is captured into
        /// _oldLangId only after it is set, and the saved user and role are restored before any
        /// auto-submit. DPI scaling and tab order come last.
        /// </summary>
        private void CMLogin_Load(object sender, EventArgs e)
        {
            // Online, and without support for the old POS version, both the touch login button and
            // the offline checkbox are hidden.
            if (ConnectionHelper.CurrentState == ConnectionState.Online && (!ApplicationHelper.SupportOldPosVersion))
            {
                btnTouch.Visible = cckbOffLogin.Visible = false;
            }

            // GetSysAdr runs before the change handler is attached, so selecting the configured
            // address here does not trigger the site-switch prompt.
            GetSysAdr();

            //设置域名下拉框的事件处理
            ccmEnvironment.SelectedIndexChanged += ccmEnvironment_SelectedIndexChanged;
            //初始帐套名称
            if (ConnectionHelper.CurrentState == ConnectionState.Online)
            {
                // LoadComp can throw, and the exception leaves the Load handler. The captcha image
                // and its refresh link are set up unless the server marks SKIP_LOGIN_VALIDATE as
                // "T"; without an image, Tag stays null and neither captcha check applies.
                DataSet s = LoadComp();
                if (!s.ExtendedProperties.ContainsKey("SKIP_LOGIN_VALIDATE") || s.ExtendedProperties["SKIP_LOGIN_VALIDATE"].ToString() != "T")
                {
                    CreateImage(RandomNum());
                    lnkValidCode.Click += (a, b) => { CreateImage(RandomNum()); };
                }
            }
            else {
                // Checking the box raises cckbOffLogin_CheckedChanged, which re-initializes the
                // configuration in offline mode.
                cckbOffLogin.Checked = true;
            }

            InitLanguate();

            this.txtUserNo.Focus();

            // Shows the company number; offline it comes from the first row of the locally stored
            // CompData COMP table when that table has rows.
            this.lblCompNo.Text = _compNo;
            if (ConnectionHelper.CurrentState == ConnectionState.Offline)
            {
                this.btnComp.Visible = false;
                DataSet offLineComp = StorageFile.LoadDataSetFromFile("CompData");
                if (offLineComp != null && offLineComp.Tables.Contains("COMP") && offLineComp.Tables["COMP"].Rows.Count > 0)
                    this.lblCompNo.Text = offLineComp.Tables["COMP"].Rows[0]["COMPNO"].ToString();
            }
            this._oldLangId = this._language;

            ConfigHelper.AppSettings["DefaultLogin"] = "Stardard";
            // ISSAVE missing or set to anything but "F" counts as saving, so the box is checked on
            // first run.
            this.chkSaveUsrId.Checked = ConfigHelper.AppSettings["ISSAVE"] != "F";
            if (this.chkSaveUsrId.Checked)
            {
                this.txtUserNo.Text = ConfigHelper.AppSettings["SAVEUSERID"];
            }
            else
            {
                this.txtUserNo.Text = string.Empty;
            }
            if (ConfigHelper.AppSettings["USER_ROLE_ID"] == "0")
                rbRole0.Checked = true;
            else if (ConfigHelper.AppSettings["USER_ROLE_ID"] == "1")
                rbRole1.Checked = true;
            else if (ConfigHelper.AppSettings["USER_ROLE_ID"] == "2")
                rbRole2.Checked = true;
            else if (ConfigHelper.AppSettings["USER_ROLE_ID"] == "3")
                rbRole3.Checked = true;


            //如果是全屏人事登录
            if (Program.IsHrCaseFullScreen)
            {
                // Full-screen HR mode fills in the stored credentials and submits at once when a
                // user id is stored.
                this.txtUserNo.Text = ConfigHelper.AppSettings["HR_USR_ID"];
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
                    this.btnSubmit_Click(this.btnSubmit, EventArgs.Empty);
                }
            }
            else if (_autoLogin && _userId != "")
            {
                // Auto-login takes the preset UserId and PassWord properties and submits them.
                this.txtUserNo.Text = _userId;
                this.txtPswd.Text = _password;
                if (_userId != "")
                {
                    this.btnSubmit_Click(this.btnSubmit, EventArgs.Empty);
                }
            }

            #region 解决当非100%时，登录界面排版问题
            // When ScareDpiHelp.ScaleDipPro is 120 or more, the form is scaled, and a few widths
            // and offsets are adjusted by fixed pixel amounts.
            if (ScareDpiHelp.ScaleDipPro >= 120)
            {
                this.BackgroundImageLayout = ImageLayout.Stretch;
                ScareDpiHelp.ScaleCtrl(this);
                this.Width += 10;
                this.btnSysAdr.Width = this.btnSysAdr.Width + 10;
                this.btnComp.Width = this.btnComp.Width + 10;
                this.tableLayoutPanel2.Top -= 20;
                this.panel1.Top -= 20;
            }
            #endregion
            new TabIndexSetup(this).LookupTabIndex();
            // Runs after layout: asks the server for the case id, and case "221" raises the
            // password limit to 50 characters.
            SetCaseId();
            if (_caseId == "221")
            {
                txtPswd.MaxLength = 50;
            }
        }

        /// <summary>
        /// Re-applies localized texts from the form's resources to the listed controls after a
        /// language switch. Each control's current Visible state is restored because ApplyResources
        /// may reset it. When LanguageHelper.CurrentLangID converts to 3 or more, en-US resources
        /// are applied over the first pass.
        /// </summary>
        private void ResetForm()
        {
            var resources = new ComponentResourceManager(typeof(CMLogin));
            var list = new System.Collections.Generic.List<Control> { 
                this.btnExit, this.btnSubmit, lblUserNo, lblPswd, lblLang,  cckbOffLogin,
                lblEnvironment, lblComp2, btnSysAdr, chkSaveUsrId, btnTouch, rbRole0, rbRole1, rbRole2, rbRole3, cLabel1, btnLangAdd, lblValidCode ,lnkValidCode
            };

            System.Globalization.CultureInfo cuiInfo = new System.Globalization.CultureInfo("en-US");
            list.ForEach(u =>
            {
                bool visible = u.Visible;
                resources.ApplyResources(u, u.Name);
                if (CommonHelper.Convert2Int(LanguageHelper.CurrentLangID) >= 3)
                {
                    resources.ApplyResources(u, u.Name, cuiInfo);
                }
                if (u.Visible != visible)
                    u.Visible = visible;
            });
        }

        /// <summary>
        /// Fetches the company and department dataset from SComp.rem and configures the controls
        /// from its LoginCompMode property. Modes "3" and "4" turn on group mode. Modes "2" and
        /// "4", or a configured login service, hide the company, department and role controls, and
        /// a service also hides the site row. Otherwise companies fill ccmComp, and mode "3" also
        /// fills departments. A failure shows a diagnostic box and rethrows. The dataset is
        /// returned so the caller can read SKIP_LOGIN_VALIDATE.
        /// </summary>
        private DataSet LoadComp()
        {
            // The handler is detached while rebinding, so clearing and refilling the data source
            // does not run ccmComp_SelectedIndexChanged against a half-built list.
            ccmComp.SelectedIndexChanged -= ccmComp_SelectedIndexChanged;
            ccmComp.DataSource = null;
            Dictionary<string, object> _param = new Dictionary<string, object>();
            _param["GETCOMPLIST"] = null;
            LoginUserHelper.LOGINID = "SkipLoginCheck";
            PriratecDataSet _data = new PriratecDataSet();
            try
            {
                _data = CDataSetDataManager.GetDataSet("SComp.rem", _param);
            }
            catch (Exception ex)
            {
                MessageBox.Show("CMLogin.LoadComp().Remoting(SComp.rem) 异常，\r\n请检查Remoting配置是否正确，并检查 CommonVar.dll 的版本号是否一致.\r\n*************************************\r\n异常讯息=" + ex.Message);
                throw ex;
            }
            if (_data.ExtendedProperties["LoginCompMode"].ToString() == "3" || _data.ExtendedProperties["LoginCompMode"].ToString() == "4")
                _isGroupMode = true;
            //使用登录服务器或帐套模式为2、4时，隐藏帐套及部门选择
            if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]) || 
                ( _data.ExtendedProperties["LoginCompMode"].ToString().Equals("2")
                ||_data.ExtendedProperties["LoginCompMode"].ToString().Equals("4")
                ))
            {
                this.lblComp2.Visible = false;
                this.ccmComp.Visible = false;
                this.lblDep.Visible = false;
                this.cbDep.Visible = false;

                this.btnComp.Visible = false;
                if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]))
                {
                    this.lblEnvironment.Visible = this.txtEnvironment.Visible = this.btnSysAdr.Visible = false;
                }
                this.cLabel1.Visible = this.rbRole0.Visible = this.rbRole1.Visible = this.rbRole2.Visible = this.rbRole3.Visible = false;
            }
            else
            {
                if (!_data.ExtendedProperties["LoginCompMode"].ToString().Equals("3"))
                {
                    this.lblDep.Visible = false;
                    this.cbDep.Visible = false;
                }
                // Only this branch clears the LOGINID marker set above.
                LoginUserHelper.LOGINID = string.Empty;
                DataTable _dt = new DataTable();
                _dt.Columns.Add("COMPNO");
                _dt.Columns.Add("NAME");
                _dt.PrimaryKey = new DataColumn[] { _dt.Columns["COMPNO"] };
                // Only rows whose DEP is "########" become combo entries, shown as "COMPNO-NAME";
                // the first of them fills _compNo when nothing was chosen before.
                foreach (DataRow _dr in _data.Tables[0].Select("DEP='########'"))
                {
                    if (string.IsNullOrEmpty(_compNo))
                    {
                        _compNo = _dr["COMPNO"].ToString();
                    }
                    DataRow _row = _dt.NewRow();
                    _row["COMPNO"] = _dr["COMPNO"];
                    _row["NAME"] = _dr["COMPNO"].ToString() + "-" + _dr["NAME"].ToString();
                    _dt.Rows.Add(_row);
                }
                ccmComp.DataSource = _dt;
                ccmComp.ValueMember = "COMPNO";
                ccmComp.DisplayMember = "NAME";
                // If _compNo is not in the list, the selection stays at -1, so the first item is
                // selected and becomes _compNo before the handler is re-attached.
                ccmComp.SelectedValue = _compNo;
                ccmComp.SelectedIndexChanged -= ccmComp_SelectedIndexChanged;
                if (ccmComp.Items.Count > 0 && ccmComp.SelectedIndex == -1)
                {
                    ccmComp.SelectedIndex = 0;
                    _compNo = ccmComp.SelectedValue.ToString();
                }
                ccmComp.SelectedIndexChanged += ccmComp_SelectedIndexChanged;

                if (_data.ExtendedProperties["LoginCompMode"].ToString().Equals("3"))
                {
                    // cbDep.Tag keeps the full dataset so that LoadDep can filter it again on
                    // every company change.
                    cbDep.Tag = _data;
                    this.LoadDep();
                }
            }
            return _data;
        }

        /// <summary>
        /// Changing the company clears the department, so LoadDep defaults to the first department
        /// row of the new company.
        /// </summary>
        private void ccmComp_SelectedIndexChanged(object sender, EventArgs e)
        {
            _compNo = this.ccmComp.SelectedValue.ToString();
            this._depGroup = string.Empty;
            this.LoadDep();
        }

        /// <summary>
        /// Rebuilds the department list for the current _compNo from the dataset in cbDep.Tag. If
        /// Tag is not such a dataset, the list is left untouched, but the handler is still
        /// re-attached. Display text: COMPNO "A01", DEP "D1" and NAME "Sales" give "A01/D1-Sales",
        /// while DEP "########" gives "A01-Sales".
        /// </summary>
        private void LoadDep()
        {
            this.cbDep.SelectedIndexChanged -= CbDep_SelectedIndexChanged;
            PriratecDataSet _data = this.cbDep.Tag as PriratecDataSet;
            if (_data != null)
            {
                this.cbDep.DataSource = null;
                DataTable _dt = new DataTable();
                _dt.Columns.Add("COMPNO");
                _dt.Columns.Add("DEP");
                _dt.Columns.Add("NAME");
                _dt.PrimaryKey = new DataColumn[] { _dt.Columns["COMPNO"], _dt.Columns["DEP"] };
                foreach (DataRow _dr in _data.Tables[0].Select("COMPNO='" + _compNo + "'"))
                {
                    if (string.IsNullOrEmpty(this._depGroup))
                    {
                        this._depGroup = _dr["DEP"].ToString();
                    }
                    DataRow _row = _dt.NewRow();
                    _row["COMPNO"] = _dr["COMPNO"];
                    _row["DEP"] = _dr["DEP"];
                    string _sql = _dr["COMPNO"].ToString();
                    if (!(_dr["DEP"].ToString().Equals("########")))
                    {
                        _sql = _sql + "/" + _dr["DEP"].ToString();
                    }
                    _sql = _sql + "-" + _dr["NAME"].ToString();
                    _row["NAME"] = _sql;
                    _dt.Rows.Add(_row);
                }

                cbDep.DataSource = _dt;
                cbDep.ValueMember = "DEP";
                cbDep.DisplayMember = "NAME";
                // A _depGroup that matches no entry falls back to the first entry.
                cbDep.SelectedValue = this._depGroup;
                if (cbDep.Items.Count > 0 && this.cbDep.SelectedIndex < 0)
                {
                    cbDep.SelectedIndex = 0;
                    this._depGroup = cbDep.SelectedValue.ToString();
                }
            }

            this.cbDep.SelectedIndexChanged += CbDep_SelectedIndexChanged;
        }

        /// <summary>
        /// Keeps _depGroup in step with the user's department choice, so the login request sends it
        /// as DEP in group mode.
        /// </summary>
        private void CbDep_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._depGroup = cbDep.SelectedValue.ToString();
        }




        /// <summary>
        /// 获取本机的IP
        /// </summary>
        /// <returns></returns>
        private string GetIpAddress()
        {
            // Resolves the machine's own addresses through DNS. The last IPv4 address in the list
            // wins; only when there is none is the last other address returned, or an empty
            // string.
            System.Net.IPHostEntry host = System.Net.Dns.GetHostEntry(System.Environment.MachineName);
            System.Net.IPAddress[] _IPAddArr = host.AddressList;
            string _sIP = string.Empty, _sIP6 = string.Empty;
            bool _bIPV4Addr = false;
            for (int i = 0; i < _IPAddArr.Length; i++)
            {
                if (_IPAddArr[i] != null && _IPAddArr[i].ToString().Length > 0)
                {
                    if (_IPAddArr[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        _bIPV4Addr = true;
                        _sIP = _IPAddArr[i].ToString();
                    }
                    else
                    {
                        _sIP6 = _IPAddArr[i].ToString();
                    }
                }
            }
            if (_bIPV4Addr == false)
            {
                return _sIP6;
            }
            return _sIP;
        }

        /// <summary>
        /// Fills the language combo and returns the same dictionary. Offline it offers three fixed
        /// languages. Online it reads SupportLanguage.xml under the site address: a non-empty
        /// SelectLanguage setting limits the entries to the names it lists, and an empty one lists
        /// all of them and hides the add button. An element name that appears twice makes Add
        /// throw, and an empty result falls back to zh-CN.
        /// </summary>
        private Dictionary<string, string> InitLanguate()
        {
            Dictionary<string, string> langDic = new Dictionary<string, string>();
            if (ConnectionHelper.CurrentState == ConnectionState.Offline)
            {
                langDic.Add("zh-CN", "简体中文");
                langDic.Add("zh-TW", "繁體中文");
                langDic.Add("en-US", "English(United States)");
            }
            else
            {
                //读取配置文件
                string address = ConfigHelper.AppSettings["SystemAddress"] + "UserControls/SupportLanguage.xml";
                XmlDocument xml = new XmlDocument();
                // Loads synchronously from the site address; a failure throws out of the load
                // handler.
                xml.Load(address);

                List<string> oldLangs = null;

                if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["SelectLanguage"]))
                    oldLangs = new List<string>(ConfigHelper.AppSettings["SelectLanguage"].Split(new char[] { ',' }));
                else
                    btnLangAdd.Visible = false;

                foreach (XmlNode n in xml.ChildNodes)
                {
                    if (n.Name == "SupportLanguage")
                    {
                        foreach (XmlNode l in n.ChildNodes)
                        {
                            if (oldLangs == null || oldLangs.Contains(l.Name))
                            {
                                langDic.Add(l.Name, l.Attributes["Caption"].Value);
                            }
                        }

                        break;
                    }
                }
            }
            ccmbLang.Items.Clear();

            if (langDic.Count == 0)
                langDic.Add("zh-CN", "简体中文");

            if (langDic.Count > 0)
            {
                foreach (KeyValuePair<string, string> kvp in langDic)
                {
                    ccmbLang.Items.Add(kvp);
                }
                ccmbLang.DisplayMember = "Value";
            }


            // Preselects by the thread's UI culture: en-US and zh-TW map to themselves, and every
            // other culture maps to zh-CN. KeyValuePair compares by value, so the new pair finds
            // the stored item; if it is not found, the first item is selected. Setting the
            // selection raises ccmbLang_SelectedIndexChanged.
            KeyValuePair<string, string> find = new KeyValuePair<string, string>();

            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "en-US":
                case "EN-US":
                    if (langDic.ContainsKey("en-US"))
                        find = new KeyValuePair<string, string>("en-US", langDic["en-US"]);
                    break;
                case "zh-TW":
                case "ZH-TW":
                    if (langDic.ContainsKey("zh-TW"))
                        find = new KeyValuePair<string, string>("zh-TW", langDic["zh-TW"]);
                    break;
                default:
                    if (langDic.ContainsKey("zh-CN"))
                        find = new KeyValuePair<string, string>("zh-CN", langDic["zh-CN"]);
                    break;
            }

            if (!string.IsNullOrEmpty(find.Key) && !string.IsNullOrEmpty(find.Value))
                ccmbLang.SelectedItem = find;
            else
                ccmbLang.SelectedIndex = 0;

            return langDic;
        }

        /// <summary>
        /// 获取网站地址
        /// </summary>
        private void GetSysAdr()
        {
            // Fills the environment combo from siteUrl.xml beside the executable, appending "/" to
            // each UrlAdr. A missing file leaves the list empty and nothing selected. The
            // configured SystemAddress is preselected and copied to the text box; when none is
            // configured, the first entry is selected instead.
            ccmEnvironment.Items.Clear();
            string SysPath = System.Windows.Forms.Application.StartupPath + @"\siteUrl.xml";
            if (System.IO.File.Exists(SysPath))
            {
                DataSet sds = new DataSet();
                sds.ReadXml(SysPath);
                sds.AcceptChanges();
                foreach (DataRow ddr in sds.Tables[0].Rows)
                {
                    if (!ddr["UrlAdr"].ToString().EndsWith("/"))
                        ddr["UrlAdr"] = ddr["UrlAdr"].ToString() + "/";

                    ccmEnvironment.Items.Add(ddr["UrlAdr"]);
                }
            }

            if (ccmEnvironment.Items.Count > 0)
            {
                string name = GetWebAddress();
                if (name != null)
                {
                    if (name.Length > 0)
                    {
                        ccmEnvironment.SelectedItem = name;
                        txtEnvironment.Text = name;
                    }
                    else
                        this.ccmEnvironment.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Choosing an address other than the configured one asks for confirmation. OK with a
        /// reachable site saves it and exits the app; an unreachable site clears the company combo.
        /// Cancel restores the configured selection. The handler is detached around each change
        /// made in code, so it does not re-enter.
        /// </summary>
        void ccmEnvironment_SelectedIndexChanged(object sender, EventArgs e)
        {
            //域名限制 登录站点地址和另外站点地址不同不允许登录
            if (ConfigHelper.AppSettings["SystemAddress"] != ccmEnvironment.SelectedItem.ToString())
            {
                if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.SITE_ALERT"], "", MessageBoxButtons.OKCancel).ToString() == "OK")
                {
                    ccmEnvironment.SelectedIndexChanged -= ccmEnvironment_SelectedIndexChanged;
                    if (CheckSystemAddress(ccmEnvironment.SelectedItem.ToString())) { SaveInfo(ccmEnvironment.SelectedItem.ToString()); Application.Exit(); }
                    else
                    {
                        ccmComp.SelectedIndexChanged -= ccmComp_SelectedIndexChanged;
                        ccmComp.DataSource = null;
                        ccmComp.Items.Clear();
                        ccmEnvironment.SelectedIndexChanged += ccmEnvironment_SelectedIndexChanged;
                    }
                }
                else
                {
                    ccmEnvironment.SelectedIndexChanged -= ccmEnvironment_SelectedIndexChanged;
                    ccmEnvironment.SelectedItem = ConfigHelper.AppSettings["SystemAddress"];
                    ccmEnvironment.SelectedIndexChanged += ccmEnvironment_SelectedIndexChanged;
                }

            }
        }

        /// <summary>
        /// 获取配置的网站地址
        /// </summary>
        /// <returns></returns>
        private string GetWebAddress()
        {
            // Returns the configured address, or an empty string when none is set; never null.
            string Address = string.Empty;
            if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["SystemAddress"]))
            {
                Address = ConfigHelper.AppSettings["SystemAddress"];
            }
            return Address;
        }

        /// <summary>
        /// 登录界面域名设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSysAdr_Click(object sender, EventArgs e)
        {
            // When OnlineLauncher.exe exists in the parent folder, it is started with the selected
            // language key. Otherwise the environment dialog runs, and OK exits the app after a
            // notice.
            string spath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\..\\OnlineLauncher.exe";
            if (System.IO.File.Exists(spath))
            {
                KeyValuePair<string, string> kvp = (KeyValuePair<string, string>)ccmbLang.SelectedItem;
                System.Diagnostics.Process.Start(spath, "-R -L:" + kvp.Key);
            }
            else
            {
                CMEnvironment ce = new CMEnvironment();
                if (ce.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.CONN_ALERT"]);
                    Application.Exit();
                }
            }

        }

        /// <summary>
        /// 检查链接地址是否错误
        /// </summary>
        /// <returns></returns>
        private bool CheckSystemAddress(string SystemAddress)
        {
            // Treats the address as valid if Version.xml under it loads and every recognized
            // element carries its attributes. Any exception, whether from the network, the XML or
            // a missing attribute, shows a message and returns false. The parsed VersionInfo is
            // not returned.
            string Address = string.Empty;
            try
            {
                Address = SystemAddress;
                // Adds the trailing slash, so "x" and "x/" both load "x/Version.xml".
                if (Address.LastIndexOf("/") != Address.Length - 1)
                {
                    Address += "/";
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Address + "Version.xml");
                XmlNodeList nodeList = xmldoc.DocumentElement.ChildNodes;
                VersionInfo version = new VersionInfo();
                foreach (XmlNode xn in nodeList)
                {
                    switch (xn.Name)
                    {
                        case "DotNet":
                            version.DotNetVer = xn.Attributes["Version"].Value;
                            break;
                        case "MDAC":
                            version.MDACRequire = xn.Attributes["Require"].Value == "T";
                            version.MDACVer = xn.Attributes["Version"].Value;
                            break;
                        case "MSMDAC":
                            version.MSMDACUrl = xn.Attributes["Url"].Value;
                            break;
                        case "MSDotNet":
                            version.MSDotNetUrl = xn.Attributes["Url"].Value;
                            break;
                        case "CookieFile":
                            version.CookieFile = xn.Attributes["Url"].Value;
                            break;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Address = string.Empty;
                CMessageBox.Show("站点地址输入错误或暂时无法连接！\r\n" + ex.Message, "", MessageBoxButtons.OK);
                return false;
            }
        }

        /// <summary>
        /// Asks User.rem anonymously for CASEID. Errors are shown in a plain box and swallowed,
        /// leaving _caseId as it was.
        /// </summary>
        private void SetCaseId()
        {
            try
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param["GET_CASEID"] = "T";
                LoginUserHelper.LOGINID = "SkipLoginCheck";
                Dictionary<string, object> _dicComp = CDictionaryDataManager.GetDictionary("User.rem", param);
                if (_dicComp != null && _dicComp.Count > 0)
                {
                    _caseId = _dicComp["CASEID"].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// In pop-up mode the caller handles the switch, so this closes with Yes and ChangeMode.
        /// Otherwise this form hides and runs the touch login modally. OK copies its session values
        /// and closes with OK; any other result is routed by its LoginAction: ChangeComp closes
        /// through btnComp_Click, ChangeMode shows this form again centred, and Exit cancels.
        /// </summary>
        private void btnTouch_Click(object sender, EventArgs e)
        {

            if (PopUp)
            {
                this._loginAction = ELoginAction.ChangeMode;
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            }
            else
            {
                this.Hide();
                CMLoginTouch ctouch = new CMLoginTouch();
                ctouch.CompNo = _compNo;

                if (ctouch.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    _loginId = ctouch.LoginId;
                    _userId = ctouch.UserId;
                    _userName = ctouch.UserName;
                    _dep = ctouch.Dep;
                    _depUp = ctouch.DepUp;
                    _enableUnicode = ctouch.EnableUnicode;
                    _language = ctouch.Language;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    if (ctouch.LoginAction == ELoginAction.ChangeComp)
                        btnComp_Click(sender, e);
                    else if (ctouch.LoginAction == ELoginAction.ChangeMode)
                    {
                        this.StartPosition = FormStartPosition.CenterScreen;
                        this.Show();
                    }
                    else if (ctouch.LoginAction == ELoginAction.Exit)
                        btnExit_Click(sender, e);
                }
                ctouch.Dispose();
            }
        }

        private void btnComp_Click(object sender, EventArgs e)
        {
            // The caller sees DialogResult.Yes and reads LoginAction to learn that a company
            // change was requested.
            _loginAction = ELoginAction.ChangeComp;
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }


        #region 界面操作
        /// <summary>
        /// 语言选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ccmbLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resets resources for the selected key and picks the matching background. The named
            // languages match in either lower or upper case; other keys are passed through
            // unchanged. ResetForm then re-applies texts, and at high DPI the user and password
            // boxes take the language combo's width.
            KeyValuePair<string, string> kvp = (KeyValuePair<string, string>)ccmbLang.SelectedItem;
            switch (kvp.Key)
            {
                case "en-US":
                case "EN-US":
                    ApplicationHelper.ResetResource("en-US");
                    this.BackgroundImage = Priratec.Windows.Forms.Properties.Resources.LoginBG_2;
                    break;
                case "zh-TW":
                case "ZH-TW":
                    ApplicationHelper.ResetResource("zh-TW");
                    this.BackgroundImage = Priratec.Windows.Forms.Properties.Resources.LoginBG_1;
                    break;
                case "vi-VN":
                case "VI-VN":
                    ApplicationHelper.ResetResource("vi-VN");
                    this.BackgroundImage = Priratec.Windows.Forms.Properties.Resources.LoginBG_0;
                    break;
                case "zh-CN":
                case "ZH-CN":
                    ApplicationHelper.ResetResource("zh-CN");
                    this.BackgroundImage = Priratec.Windows.Forms.Properties.Resources.LoginBG_0;
                    break;
                default:
                    ApplicationHelper.ResetResource(kvp.Key);
                    this.BackgroundImage = Priratec.Windows.Forms.Properties.Resources.LoginBG_0;
                    break;
            }
            ResetForm();
            if (ScareDpiHelp.ScaleDipPro >= 120)
            {
                txtUserNo.Width = ccmbLang.Width;
                txtPswd.Width = ccmbLang.Width;
            }
        }

        /// <summary>
        /// Switches ConnectionHelper between offline and online and hides the company panel
        /// offline. It then re-initializes the configuration with the saved language, or "ZH-CN"
        /// when none is saved. Going online reloads the company list and shows a network error
        /// instead of throwing. ISOFFLINE stores the first letter of the upper-cased bool: true
        /// becomes "TRUE", then "T".
        /// </summary>
        private void cckbOffLogin_CheckedChanged(object sender, EventArgs e)
        {

            if (cckbOffLogin.Checked)
            {
                ConnectionHelper.CurrentState = ConnectionState.Offline;
                this.panel1.Visible = false;
            }
            else
            {
                ConnectionHelper.CurrentState = ConnectionState.Online;
                this.panel1.Visible = true;
            }

            string curDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\";
            string addr = ConfigHelper.AppSettings["SystemAddress"];
            string lang = "ZH-CN";
            if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["Language"]))
                lang = ConfigHelper.AppSettings["Language"];
            ApplicationHelper.HasSetuped = false;
            ApplicationHelper.InitializeConfiguration("ERP", addr, curDir, lang);
            if (!this.cckbOffLogin.Checked)
            {
                try
                {
                    this.LoadComp();
                }
                catch (System.Exception ex)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.TB_YC.ERR_NETWORK"] + "\r\n" + ex.Message);
                }
            }
            this.HasChangeLang = true;
            ConfigHelper.AppSettings["ISOFFLINE"] = this.cckbOffLogin.Checked.ToString().ToUpper().Substring(0, 1);
            ConfigHelper.SaveSettings();
        }

        /// <summary>
        /// 由输入的工号自动填充工号及密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUserNo_Leave(object sender, EventArgs e)
        {
            // Runs only when the text differs from OldText, is non-empty, and a company is known.
            // A CASEID of "999" in the reply treats the entry as an id code: the returned user and
            // password are filled in and submit is clicked.
            if (txtUserNo.OldText != txtUserNo.Text && txtUserNo.Text != string.Empty && !string.IsNullOrEmpty(this._compNo))
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param["CHK_IDCODE"] = "T";
                param["COMP_NO"] = this._compNo;
                param["ID_CODE"] = txtUserNo.Text.Trim();
                LoginUserHelper.LOGINID = "SkipLoginCheck";
                Dictionary<string, object> dicCaseId = CDictionaryDataManager.GetDictionary("User.rem", param);
                if (dicCaseId != null && dicCaseId.Count > 0 && dicCaseId["CASEID"].ToString() == "999")
                {
                    txtUserNo.Text = dicCaseId["USR"].ToString();
                    txtPswd.Text = dicCaseId["PWD"].ToString();
                    btnSubmit.PerformClick();
                }

            }
        }
        #endregion

        private void CMLogin_Shown(object sender, EventArgs e)
        {
            // Focuses the password box when a saved user id was filled in, and the user box
            // otherwise.
            if (chkSaveUsrId.Checked && !string.IsNullOrEmpty(txtUserNo.Text))
                txtPswd.Focus();
            else
                txtUserNo.Focus();
        }

        private void btnLangAdd_Click(object sender, EventArgs e)
        {
            // Reachable only when SelectLanguage is non-empty, because InitLanguate hides the
            // button otherwise. On OK the selection is joined with commas and
            // AssemblyCensor.Checkup is called with the current language in front of the list. The
            // setting is then saved and the combo rebuilt.
            using (var ff = new CMLanguageSelect())
            {
                ff.SelectLanguage = new List<string>(ConfigHelper.AppSettings["SelectLanguage"].Split(new char[] { ',' }));
                if (ff.ShowDialog(this) == DialogResult.OK)
                {
                    string langs = string.Join(",", ff.SelectLanguage.ToArray());
                    AssemblyCensor.Checkup(ConfigHelper.AppSettings["SystemAddress"],Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\",
                              LanguageHelper.CurrentLanguage + ";" + langs, AssemblyCensor.BrowserType.Zip, "ERP", "Resource.zip");
                    ConfigHelper.AppSettings["SelectLanguage"] = langs;
                    ConfigHelper.SaveSettings();
                    InitLanguate();
                }
            }
        }
        /// <summary>
        /// 调用服务获取公司中的绑定员工并返回
        /// </summary>
        /// <returns></returns>
        private string CallSV_GetErpUsr()
        {   
            // Returns the typed user number with its end trimmed unless a login service is
            // configured. The first call per form probes ClearCache.ashx and caches the outcome in
            // _isSV_Old, and a request error propagates. For the new service it sends a Base64,
            // RSA-encrypted GET_ERP_USR request and adopts RESULT as the user number unless RESULT
            // is "F" or missing.
            string _userNo = txtUserNo.Text.TrimEnd();
            if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]))
            {
                if (string.IsNullOrEmpty(_isSV_Old))
                {
                    //调用接口判断是否使用的是新版服务
                    HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(ConfigHelper.AppSettings["OnlineSvcAddress"] + "\\public\\ClearCache.ashx?is2020=T");
                    myRequest.Credentials = CredentialCache.DefaultCredentials;
                    string validResult3 = string.Empty;
                    using (HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse())
                    {
                        using (Stream stream = myResponse.GetResponseStream())
                        {
                            using (StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8")))
                            {
                                validResult3 = reader.ReadToEnd();
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(validResult3))
                    {
                        _isSV_Old = "T";
                    }
                    else
                        _isSV_Old = "F";

                }
                if (_isSV_Old != "T")
                {
                    //拼接调用参数
                    string param = string.Format("<ROOT><USR>{0}</USR><ACTION>GET_ERP_USR</ACTION></ROOT>", _userNo);
                    //Base64编码
                    byte[] bytes = Encoding.UTF8.GetBytes(param);
                    param = Convert.ToBase64String(bytes);
                    OnlineClock os = new OnlineClock();
                    os.Url = ConfigHelper.AppSettings["OnlineSvcAddress"] + "\\public\\OnlineClock.asmx";
                    string result = os.GetLoginInfo(OSHelper.EncryptRSA(param, OSHelper.RsaPublicKey));
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(result);
                    XmlNode xn = xmldoc.DocumentElement.SelectSingleNode("RESULT");
                    if (xn != null)
                    {
                        if(xn.InnerText != "F")
                            _userNo= xn.InnerText;
                    }
                }
            }
            return _userNo;
        }

        private string CallSV_GetLoginInfo(string _userNo)
        {
            // Sends the typed user number, end-trimmed, and the password to the service's
            // GetLoginInfo: both are XML-escaped, then Base64-encoded and RSA-encrypted. The reply
            // is returned unparsed for btnSubmit_Click to load.
            string loginParam = string.Format("<ROOT><USR>{0}</USR> <PWD>{1}</PWD></ROOT>", System.Security.SecurityElement.Escape(txtUserNo.Text.TrimEnd()), System.Security.SecurityElement.Escape(txtPswd.Text));
            byte[] bytes = Encoding.UTF8.GetBytes(loginParam);
            loginParam = Convert.ToBase64String(bytes);
            OnlineClock os = new OnlineClock();
            os.Url = ConfigHelper.AppSettings["OnlineSvcAddress"] + "\\public\\OnlineClock.asmx";
            string result = os.GetLoginInfo(OSHelper.EncryptRSA(loginParam, OSHelper.RsaPublicKey));
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, applies localized resources, places them in table
        /// and flow panels, and wires the button, combo, checkbox and form events. The base form's
        /// SubmitForm and CloseForm events route to btnSubmit_Click and btnExit_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMLogin));
            this.btnExit = new CButtonXP();
            this.btnSubmit = new CButtonXP();
            this.lblUserNo = new CLabel();
            this.lblPswd = new CLabel();
            this.txtUserNo = new CTextBox();
            this.txtPswd = new CTextBox();
            this.lblCompNo = new System.Windows.Forms.Label();
            this.btnSysAdr = new CButtonXP();
            this.btnTouch = new CButtonXP();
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
            this.btnLangAdd = new CButtonXP();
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
            // panMain
            // 
            this.panMain.BackColor = System.Drawing.Color.Transparent;
            this.panMain.Controls.Add(this.tableLayoutPanel2);
            this.panMain.Controls.Add(this.panel1);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // btnExit
            // 
            this.btnExit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnExit.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new System.Drawing.Point(0, 0);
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
            this.lblUserNo.ForeColor = System.Drawing.Color.White;
            this.lblUserNo.Name = "lblUserNo";
            this.lblUserNo.UseCompatibleTextRendering = true;
            // 
            // lblPswd
            // 
            resources.ApplyResources(this.lblPswd, "lblPswd");
            this.lblPswd.BorderColor = System.Drawing.Color.Empty;
            this.lblPswd.ForeColor = System.Drawing.Color.White;
            this.lblPswd.Name = "lblPswd";
            this.lblPswd.UseCompatibleTextRendering = true;
            // 
            // txtUserNo
            // 
            this.txtUserNo.BorderColor = System.Drawing.Color.Empty;
            this.txtUserNo.Enter2Tab = true;
            this.txtUserNo.FormatNullText = true;
            resources.ApplyResources(this.txtUserNo, "txtUserNo");
            this.txtUserNo.Name = "txtUserNo";
            this.txtUserNo.Leave += new System.EventHandler(this.txtUserNo_Leave);
            // 
            // txtPswd
            // 
            this.txtPswd.BorderColor = System.Drawing.Color.Empty;
            this.txtPswd.Enter2Tab = true;
            this.txtPswd.FormatNullText = true;
            resources.ApplyResources(this.txtPswd, "txtPswd");
            this.txtPswd.Name = "txtPswd";
            // 
            // lblCompNo
            // 
            resources.ApplyResources(this.lblCompNo, "lblCompNo");
            this.lblCompNo.ForeColor = System.Drawing.Color.White;
            this.lblCompNo.Name = "lblCompNo";
            // 
            // btnSysAdr
            // 
            this.btnSysAdr.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSysAdr.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.btnSysAdr, "btnSysAdr");
            this.btnSysAdr.Name = "btnSysAdr";
            this.btnSysAdr.UseVisualStyleBackColor = false;
            this.btnSysAdr.Click += new System.EventHandler(this.btnSysAdr_Click);
            // 
            // btnTouch
            // 
            this.btnTouch.AdjustImageLocation = new System.Drawing.Point(0, 0);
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
            this.chkSaveUsrId.ForeColor = System.Drawing.Color.White;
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
            this.lblComp2.ForeColor = System.Drawing.Color.White;
            this.lblComp2.Name = "lblComp2";
            this.lblComp2.UseCompatibleTextRendering = true;
            // 
            // lblEnvironment
            // 
            resources.ApplyResources(this.lblEnvironment, "lblEnvironment");
            this.lblEnvironment.AutoEllipsis = true;
            this.lblEnvironment.BackColor = System.Drawing.Color.Transparent;
            this.lblEnvironment.BorderColor = System.Drawing.Color.Empty;
            this.lblEnvironment.ForeColor = System.Drawing.Color.White;
            this.lblEnvironment.Name = "lblEnvironment";
            this.lblEnvironment.UseCompatibleTextRendering = true;
            // 
            // lblLang
            // 
            resources.ApplyResources(this.lblLang, "lblLang");
            this.lblLang.AutoEllipsis = true;
            this.lblLang.BackColor = System.Drawing.Color.Transparent;
            this.lblLang.BorderColor = System.Drawing.Color.Empty;
            this.lblLang.ForeColor = System.Drawing.Color.White;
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
            this.cckbOffLogin.ForeColor = System.Drawing.Color.White;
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
            this.lblDep.ForeColor = System.Drawing.Color.White;
            this.lblDep.Name = "lblDep";
            this.lblDep.UseCompatibleTextRendering = true;
            // 
            // txtEnvironment
            // 
            this.txtEnvironment.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.txtEnvironment.BorderColor = System.Drawing.Color.Empty;
            this.txtEnvironment.Enter2Tab = true;
            this.txtEnvironment.FormatNullText = true;
            resources.ApplyResources(this.txtEnvironment, "txtEnvironment");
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
            this.cLabel1.ForeColor = System.Drawing.Color.White;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // rbRole0
            // 
            resources.ApplyResources(this.rbRole0, "rbRole0");
            this.rbRole0.Checked = true;
            this.rbRole0.ForeColor = System.Drawing.Color.White;
            this.rbRole0.Name = "rbRole0";
            this.rbRole0.TabStop = true;
            this.rbRole0.UseCompatibleTextRendering = true;
            this.rbRole0.UseVisualStyleBackColor = true;
            // 
            // rbRole1
            // 
            resources.ApplyResources(this.rbRole1, "rbRole1");
            this.rbRole1.ForeColor = System.Drawing.Color.White;
            this.rbRole1.Name = "rbRole1";
            this.rbRole1.UseCompatibleTextRendering = true;
            this.rbRole1.UseVisualStyleBackColor = true;
            // 
            // rbRole2
            // 
            resources.ApplyResources(this.rbRole2, "rbRole2");
            this.rbRole2.ForeColor = System.Drawing.Color.White;
            this.rbRole2.Name = "rbRole2";
            this.rbRole2.UseCompatibleTextRendering = true;
            this.rbRole2.UseVisualStyleBackColor = true;
            // 
            // rbRole3
            // 
            resources.ApplyResources(this.rbRole3, "rbRole3");
            this.rbRole3.ForeColor = System.Drawing.Color.White;
            this.rbRole3.Name = "rbRole3";
            this.rbRole3.UseCompatibleTextRendering = true;
            this.rbRole3.UseVisualStyleBackColor = true;
            // 
            // lblValidCode
            // 
            resources.ApplyResources(this.lblValidCode, "lblValidCode");
            this.lblValidCode.BorderColor = System.Drawing.Color.Empty;
            this.lblValidCode.ForeColor = System.Drawing.Color.White;
            this.lblValidCode.Name = "lblValidCode";
            this.lblValidCode.UseCompatibleTextRendering = true;
            // 
            // txtValidCode
            // 
            this.txtValidCode.BorderColor = System.Drawing.Color.Empty;
            this.txtValidCode.Enter2Tab = true;
            this.txtValidCode.FormatNullText = true;
            resources.ApplyResources(this.txtValidCode, "txtValidCode");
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
            this.btnLangAdd.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnLangAdd.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.btnLangAdd, "btnLangAdd");
            this.btnLangAdd.Name = "btnLangAdd";
            this.btnLangAdd.UseVisualStyleBackColor = false;
            this.btnLangAdd.Click += new System.EventHandler(this.btnLangAdd_Click);
            // 
            // CMLogin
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
    }
}
