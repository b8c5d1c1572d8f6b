/*
 * Shows a touch-style login dialog with an on-screen keypad, three language buttons and company
 * and site pickers, and hands the signed-in user back through its properties and DialogResult. On
 * load, the UI culture picks a language button, which reloads resources and relabels the controls.
 * The keypad buttons append to whichever text box last took focus. When the connection state is
 * offline, OK checks the typed credentials against a locally stored data set; online, it checks
 * the adapter MAC address and then the credentials through "User.rem" calls before filling the
 * user fields. A successful online login also writes the configured system address into the
 * current user's Internet zone map, and the caller reads LoginAction, HasChangeLang and the user
 * properties once the dialog closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Priratec.Common;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// Holds the result of one login attempt: the fields start unset, are filled by btnOK_Click or
	/// copied from a nested CMLogin in btnChange_Click, and are read by the caller after ShowDialog
	/// returns.
	/// </summary>
	public class CMLoginTouch : CForm
	{
		/// <summary>
		/// Holds "ZH-CN", "ZH-TW" or "EN-US" after ReadSelectedLanguage runs, or CMLogin's value
		/// after a mode switch; otherwise it keeps whatever the caller set.
		/// </summary>
		private string _language;
		/// <summary>
		/// Set by the caller before showing, shown in lblCompNo, replaced by the company picker,
		/// sent with every online check, and overwritten by the server's COMPNO after a successful
		/// online login.
		/// </summary>
		private string _compNo;
		private string _loginId;
		private string _userId;
		private string _userName;
		private string _dep;
		/// <summary>
		/// Filled only on the offline path and in the untrimmed form, even though the comparison
		/// used the trimmed text.
		/// </summary>
		private string _password;
		private string _depUp;
		private bool _enableUnicode;
		/// <summary>
		/// Decides what btnChange_Click does: true closes this dialog with ChangeMode, false opens
		/// CMLogin in place of this form.
		/// </summary>
		private bool _popUp;
        /// <summary>
        /// Becomes true when a login ends with a language that differs, ignoring case, from
        /// _oldLangId. For example, a caller-set "EN-US" followed by logging in with btnLang0
        /// marked gives "ZH-CN", so this is set.
        /// </summary>
        private bool m_hasChangeLang = false;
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

		public bool EnableUnicode
		{
			get { return _enableUnicode; }
			set { _enableUnicode = value; }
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

        public bool PopUp
        {
            get { return _popUp; }
            set { _popUp = value; }
        }

		public string PassWord
		{
			get { return _password; }
			set { _password = value; }
		}

        /// <summary>
        /// Target of the keypad and clear buttons. It starts as a detached box that is not on the
        /// form, so taps change nothing visible until an Enter handler points it at txtUserNo or
        /// txtPswd.
        /// </summary>
        TextBox m_TxtToType = new TextBox();

		/// <summary>
		/// Starts as Exit; only btnChange_Click in pop-up mode changes it, to ChangeMode.
		/// </summary>
		private ELoginAction _loginAction = ELoginAction.Exit;

		public ELoginAction LoginAction
		{
			get { return _loginAction; }
		}

        /// <summary>
        /// Snapshot of the caller's Language taken at load. If the caller never set Language it is
        /// null, and CaseInsensitiveComparer then treats any selected code as different.
        /// </summary>
        string _oldLangId = null;

		public CMLoginTouch()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Maps the UI culture name to a language button: "en-US" selects btnLang2, "zh-TW" selects
		/// btnLang1, and any other name, for example "ja-JP", falls to btnLang0. The button handler
		/// both marks the choice and relabels the form.
		/// </summary>
		private void CMLoginTouch_Load(object sender, System.EventArgs e)
		{
			txtUserNo.Select();

            switch (Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "en-US":
                case "EN-US":
                    btnLang2_Click(sender, e);
                    break;
                case "zh-TW":
                case "ZH-TW":
                    btnLang1_Click(sender, e);
                    break;
                default:
                    btnLang0_Click(sender, e);
                    break;
            }
            lblCompNo.Text = _compNo;

            // Offline login needs no company or site selection, so those controls are hidden.
            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Offline)
            {
                lblComp.Visible = false;
                lblCompNo.Visible = false;
                btnComp.Visible = false;
                btnSite.Visible = false;
                btnComp.Visible = false;
            }

            // Taken after the button handlers run, but they do not touch _language, so this is
            // still the caller's value.
            _oldLangId = _language;
            ConfigHelper.AppSettings["DefaultLogin"] = "Touch";
		}
        /// <summary>
        /// Returns the first DNS address for this host whose text is non-empty, which may be IPv4
        /// or IPv6 depending on the order DNS gives. If the list is empty, the machine name is
        /// returned instead.
        /// </summary>
        private string GetIpAddress()
        {
            string ip = Environment.MachineName;
            IPHostEntry IH = Dns.GetHostEntry(Environment.MachineName);
            IPAddress[] IpA = IH.AddressList;

            for (int i = 0; i < IpA.Length; i++)
            {
                if (IpA[i] != null && IpA[i].ToString().Length > 0)
                {
                    ip = IpA[i].ToString();
                    break;
                }
            }
            return ip;
        }
		/// <summary>
		/// Shared by the digit and point keys: the button's caption is the character typed, so
		/// relabelling a key changes what it enters. The caret is then moved to the end.
		/// </summary>
		private void btnNum_Click(object sender, EventArgs e)
		{
			Button btn = sender as Button;
			if (btn != null)
			{
				m_TxtToType.Text += btn.Text;
				//将光标移回文本框末尾
				m_TxtToType.Focus();
				m_TxtToType.SelectionStart = m_TxtToType.Text.Length;
			}
		}

		/// <summary>
		/// Empties the current keypad target, the same as btnClear_Click.
		/// </summary>
		private void cButtonXP14_Click(object sender, EventArgs e)
		{
			m_TxtToType.Text = "";
		}

		/// <summary>
		/// A 64-bit process starts osk.exe by name. A 32-bit process tries WINDIR\sysnative first,
		/// which on 64-bit Windows reaches the native System32 past file-system redirection, then
		/// system32, then the bare name. Disposing the Process object releases only its handle, and
		/// focus returns to txtUserNo afterwards.
		/// </summary>
		private void btnOSK_Click(object sender, EventArgs e)
		{
            if (IntPtr.Size == 8)
            {
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = "osk.exe";
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    p.Start();
                }
            }
            else if (IntPtr.Size == 4)
            {
                string winDir = Environment.GetEnvironmentVariable("WINDIR");
                string osk = null;

                if (osk == null)
                {
                    osk = Path.Combine(Path.Combine(winDir, "sysnative"), "osk.exe");
                    if (!File.Exists(osk)) { osk = null; }
                }
                if (osk == null)
                {
                    osk = Path.Combine(Path.Combine(winDir, "system32"), "osk.exe");
                    if (!File.Exists(osk)) { osk = null; }
                }
                if (osk == null)
                {
                    osk = "osk.exe";
                }
                Process.Start(osk);
            }
            txtUserNo.Focus();
		}
		/// <summary>
		/// Runs one login attempt. Success sets DialogResult.OK, which closes the modal dialog;
		/// each failure shows a message, clears the password and refocuses the user field. An empty
		/// user number stops before any check.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            if (!string.IsNullOrEmpty(txtUserNo.Text))
            {
                if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Offline)
                {
                    // The file name comes from the trimmed user number, so "1001" gives
                    // "InitData.1001". A name containing characters invalid in file names skips
                    // loading and is reported like a missing file.
                    string offlineFileName = "InitData." + txtUserNo.Text.Trim();
                    DataSet ds = null;
                    if (offlineFileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
                    {
                        ds = Priratec.Common.CommonVar.StorageFile.LoadDataSetFromFile(offlineFileName);
                    }

                    if (ds != null)
                    {
                        // Only the first AUTH row is checked: the user number must match exactly
                        // after trimming, and the decoded stored password is compared ignoring
                        // case against the trimmed typed one.
                        DataTable dt = ds.Tables["AUTH"];
                        DataRow dr = dt.Rows[0];
                        if (dr["LoginUser"].ToString().Equals(txtUserNo.Text.Trim()) && CaseInsensitiveComparer.Default.Compare(Priratec.Common.Utility.Security.DecodingPswd(dr["LoginPswd"].ToString()), txtPswd.Text.Trim()) == 0)
                        {
                            string compNo = dr["CompNo"].ToString();
                            string loginId = dr["LoginID"].ToString();
                            string loginUser = dr["LoginUser"].ToString();
                            string userDep = dr["UserDep"].ToString();
                            string userDepUp = dr["UserDepUp"].ToString();
                            string userDesc = dr["UserDesc"].ToString();
 
                            // Registers the offline user as the current login user, using the
                            // row's company, ids, description and departments with the typed
                            // password. Resources are not reset on this path.
                            ApplicationHelper.InitializeLoginUser(compNo, "########", "", "", "", loginId, loginUser, userDesc, txtPswd.Text, "0", "0", userDep, userDepUp, false, "");

                            ConfigHelper.AppSettings["DefaultLogin"] = "Touch";

                            ReadSelectedLanguage();

                            if (CaseInsensitiveComparer.Default.Compare(_oldLangId, _language) != 0)
                            {
                                m_hasChangeLang = true;
                            }

                            _password = txtPswd.Text;
                            this.DialogResult = DialogResult.OK;
                            return;
                        }
                        else
                        {
                            CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.LOGINFAIL"]);
                            txtPswd.ResetText();
                            txtUserNo.Focus();
                            return;
                        }
                    }
                    else
                    {
                        // Shown when no offline data set could be loaded for this user number.
                        CMessageBox.Show("找不到离线用户资料");
                        txtPswd.ResetText();
                        txtUserNo.Focus();
                        return;
                    }
                }

                // Starts as a single space, so if WMI is unavailable the IsNullOrEmpty test below
                // still passes and the server check runs with a space. With several IP-enabled
                // adapters the last one enumerated wins, and colons become hyphens, so 00:1A:2B
                // becomes 00-1A-2B.
                string _macAddress = " ";
                try
                {
                using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                using (ManagementObjectCollection moc = mc.GetInstances())
                {
                    foreach (ManagementObject mo in moc)
                    {
                        if ((bool)mo["IPEnabled"])
                        {
                            _macAddress = mo["MacAddress"].ToString().Replace(':', '-');
                        }
                        mo.Dispose();
                    }
                }
                }
                catch (NotImplementedException)
                {
                    // Mono has no WMI: the address stays unknown, as CMLogin leaves it.
                }

                if (!string.IsNullOrEmpty(_macAddress))
                {
                    Dictionary<string, object> dataParams = new Dictionary<string, object>();
                    dataParams["CHECKMACADDRESS"] = "T";
                    dataParams["MACADDRESS"] = _macAddress;
                    dataParams["USERID"] = txtUserNo.Text;
                    dataParams["COMPNO"] = _compNo;

                    // LoginUserHelper.LOGINID is given this marker before each of the two
                    // pre-login "User.rem" calls.
                    LoginUserHelper.LOGINID = "SkipLoginCheck";
                    // CHECKMACADDRESS "T" turns the boolean query into the address check; false
                    // blocks the login and appends the address to the error message.
                    bool hasAddress = CBooleanDataManager.GetBoolean("User.rem", dataParams);

                    if (!hasAddress)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.MACADDRERROR"] + _macAddress);
                        txtPswd.ResetText();
                        txtUserNo.Focus();
                        return;
                    }
                }

                // LOGIN is sent as a key with a null value. USERID and PSWD go untrimmed, unlike
                // the offline path. After a success, the same dictionary gains MACHINENAME, IP and
                // MACADDRESS and is reused for the detail call.
                Dictionary<string, object> paramaters = new Dictionary<string, object>();
                paramaters["LOGIN"] = null;
                paramaters["USERID"] = txtUserNo.Text;
                paramaters["PSWD"] = txtPswd.Text;
                paramaters["COMPNO"] = _compNo;

                LoginUserHelper.LOGINID = "SkipLoginCheck";
                bool success = CBooleanDataManager.GetBoolean("User.rem", paramaters);
                if (success)
                {
                    paramaters["MACHINENAME"] = Environment.MachineName;
                    paramaters["IP"] = this.GetIpAddress();
                    paramaters["MACADDRESS"] = _macAddress;

                    Dictionary<string, object> dictionary = CDictionaryDataManager.GetDictionary("User.rem", paramaters);
                    // These are direct casts: a missing key throws, and a null ENABLEUNICODE
                    // throws on unboxing. COMPNO replaces whatever company was picked in the form.
                    this._compNo = (string)dictionary["COMPNO"];
                    this._loginId = (string)dictionary["LOGINID"];
                    this._userId = (string)dictionary["USERID"];
                    this._userName = (string)dictionary["USERNAME"];
                    this._dep = (string)dictionary["DEP"];
                    this._depUp = (string)dictionary["DEPUP"];
                    this._enableUnicode = (bool)dictionary["ENABLEUNICODE"];

                    ReadSelectedLanguage();
                    // Unlike the offline path, resources are reloaded here for the selected code.
                    ApplicationHelper.ResetResource(_language);

                    if (CaseInsensitiveComparer.Default.Compare(_oldLangId, _language) != 0)
                    {
                        m_hasChangeLang = true;
                    }

                    // 将站点加入IE的受信任站点
                    String siteAddress = ConfigHelper.AppSettings["SystemAddress"].ToString();
                    if (!String.IsNullOrEmpty(siteAddress))
                    {
                        bool isIP = false;
                        RegistryKey UserCuWeebKey = Registry.CurrentUser;
                        try
                        {
                            Uri RootUri = new Uri(siteAddress);
                            string UriSchame = RootUri.Scheme;
                            string UriHost = RootUri.Host;
                            isIP = Regex.IsMatch(UriHost, "^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");
                            if (!isIP)
                            {
                                RegistryKey UserUriKey = UserCuWeebKey.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\" + UriHost, RegistryKeyPermissionCheck.ReadWriteSubTree);
                                UserUriKey.SetValue(UriSchame, "2", RegistryValueKind.DWord);
                                UserUriKey.Close();
                            }
                            else
                            {
                                // Scans the existing RangeN subkeys. A key whose :Range value
                                // equals the host ends the scan; otherwise the highest N seen is
                                // kept so the new key becomes RangeN+1. For example, Range1 and
                                // Range3 give Range4, and no Ranges key at all gives Range1.
                                RegistryKey UserRnageKey = UserCuWeebKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Ranges");
                                int rangIndex = 0;
                                bool isExist = false;
                                if (UserRnageKey != null)
                                {
                                    string[] RangeNames = UserRnageKey.GetSubKeyNames();
                                    UserRnageKey.Close();
                                    RegistryKey tempKey = null;
                                    for (int i = 0; i < RangeNames.Length; i++)
                                    {
                                        tempKey = UserCuWeebKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Ranges\" + RangeNames[i]);
                                        
                                        if (tempKey.GetValue(":Range") != null && tempKey.GetValue(":Range").ToString() == UriHost)
                                        {
                                            isExist = true;
                                            tempKey.Close();
                                            break;
                                        }
                                        tempKey.Close();
                                        int curIndex;
                                        // Subkey names without a numeric suffix after "Range" are
                                        // left out of the maximum.
                                        if (int.TryParse(RangeNames[i].Replace("Range", ""), out curIndex) && curIndex > rangIndex)
                                        {
                                            rangIndex = curIndex;
                                        }
                                    }
                                }

                                if (!isExist)
                                {
                                    RegistryKey UserRnageHostKey = UserCuWeebKey.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Ranges\" + "Range" + (rangIndex + 1), RegistryKeyPermissionCheck.ReadWriteSubTree);
                                    // "*" applies zone 2 to every scheme for this address, and
                                    // ":Range" holds the address itself.
                                    UserRnageHostKey.SetValue("*", "2", RegistryValueKind.DWord);
                                    UserRnageHostKey.SetValue(":Range", UriHost, RegistryValueKind.String);
                                    UserRnageHostKey.Close();
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // Closes the HKEY_CURRENT_USER handle on every path. Any exception in
                            // URI parsing or registry access is swallowed above, so the login
                            // still succeeds.
                            UserCuWeebKey.Close();
                        }
                    }
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.LOGINFAIL"]);
                    this.txtPswd.ResetText();
                    this.txtUserNo.Focus();
                }
            }
            else
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.USERISEMPTY"]);
                this.txtUserNo.Focus();
            }
		}
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

		/// <summary>
		/// Makes the entered box the keypad target and highlights it. Each Enter handler resets
		/// only the other box's colour, so the two handlers work as a pair.
		/// </summary>
		private void txtUserName_Enter(object sender, EventArgs e)
		{
			txtPswd.BackColor = Color.White;
			m_TxtToType = sender as TextBox;
			m_TxtToType.BackColor = Color.MistyRose;
		}

		private void txtPassword_Enter(object sender, EventArgs e)
		{
			txtUserNo.BackColor = Color.White;
			m_TxtToType = sender as TextBox;
			m_TxtToType.BackColor = Color.MistyRose;
		}

		/// <summary>
		/// When the environment dialog returns OK, the whole application exits after the alert
		/// instead of continuing the login.
		/// </summary>
		private void btnSite_Click(object sender, EventArgs e)
		{
			CMEnvironment em = new CMEnvironment();
			if (em.ShowDialog() == DialogResult.OK)
			{
				CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.LOGIN.CONN_ALERT"]);
				Application.Exit();
			}
		}

        // The language whose button is marked blue; none marked keeps the current one.
        private void ReadSelectedLanguage()
        {
            // These codes are upper case, while the buttons pass lower- or mixed-case codes to
            // ResetResource; the later comparisons ignore case.
            if (btnLang0.ForeColor == Color.Blue)
            {
                _language = "ZH-CN";
            }
            else if (btnLang1.ForeColor == Color.Blue)
            {
                _language = "ZH-TW";
            }
            else if (btnLang2.ForeColor == Color.Blue)
            {
                _language = "EN-US";
            }
        }

        /// <summary>
        /// Each language button marks itself blue and the other two black; that colour is the only
        /// record of the choice that ReadSelectedLanguage reads at login. It then reloads resources
        /// and relabels the form.
        /// </summary>
        private void btnLang0_Click(object sender, EventArgs e)
        {
            btnLang1.ForeColor = Color.Black;
            btnLang2.ForeColor = Color.Black;
            btnLang0.ForeColor = Color.Blue;

            ApplicationHelper.ResetResource("zh-CN");
            this.ResetForm();
        }

        private void btnLang1_Click(object sender, EventArgs e)
        {
            btnLang0.ForeColor = Color.Black;
            btnLang2.ForeColor = Color.Black;
            btnLang1.ForeColor = Color.Blue;

            ApplicationHelper.ResetResource("zh-TW");
            ResetForm();
        }

        private void btnLang2_Click(object sender, EventArgs e)
        {
            btnLang0.ForeColor = Color.Black;
            btnLang1.ForeColor = Color.Black;
            btnLang2.ForeColor = Color.Blue;

            ApplicationHelper.ResetResource("en-US");
            ResetForm();
        }

        /// <summary>
        /// Reapplies form resources to the listed captioned controls under the current UI culture.
        /// lblCompNo, both text boxes and the digit keys are not included, so the typed text and
        /// the company number survive a language switch.
        /// </summary>
        private void ResetForm()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMLoginTouch));
            resources.ApplyResources(this.lblComp, "lblComp");
            resources.ApplyResources(this.lblUser, "lblUser");
            resources.ApplyResources(this.lblPassword, "lblPassword");
            resources.ApplyResources(this.btnComp, "btnComp");
            resources.ApplyResources(this.btnSite, "btnSite");
            resources.ApplyResources(this.cLabel1, "cLabel1");
            resources.ApplyResources(this.btnLang0, "btnLang0");
            resources.ApplyResources(this.btnLang1, "btnLang1");
            resources.ApplyResources(this.btnLang2, "btnLang2");
            resources.ApplyResources(this.btnOK, "btnOK");
            resources.ApplyResources(this.btnClose, "btnClose");
            resources.ApplyResources(this.btnClear, "btnClear");
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            m_TxtToType.Text = "";
        }

        /// <summary>
        /// Cancelling the picker leaves both _compNo and the label unchanged.
        /// </summary>
        private void btnComp_Click(object sender, EventArgs e)
        {
            using (CMComp comp = new CMComp())
            {
                if (comp.ShowDialog() == DialogResult.OK)
                {
                    this._compNo = comp.CompNo;
                    this.lblCompNo.Text = comp.CompNo;
                }

            }
        }

        /// <summary>
        /// In pop-up mode the switch is handed back to the caller as DialogResult.Yes. Otherwise
        /// this form hides, runs CMLogin modally and copies its user fields and language on OK, but
        /// not its company. On any other result, CMLogin's LoginAction chooses the next step:
        /// ChangeComp opens the company picker, ChangeMode shows this form again, and Exit cancels.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (PopUp)
            {
                this._loginAction = ELoginAction.ChangeMode;
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                this.Hide();
                CMLogin cm = new CMLogin();
                cm.CompNo = _compNo;
                if (cm.ShowDialog(this) == DialogResult.OK)
                {
                    this._loginId = cm.LoginId;
                    this._userId = cm.UserId;
                    this._userName = cm.UserName;
                    this._dep = cm.Dep;
                    this._depUp = cm.DepUp;
                    this._enableUnicode = cm.EnableUnicode;
                    this._language = cm.Language;
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    if (cm.LoginAction == ELoginAction.ChangeComp)
                    {
                        btnComp_Click(sender, e);
                    }
                    else if (cm.LoginAction == ELoginAction.ChangeMode)
                    {
                        this.Show();
                    }
                    else if (cm.LoginAction == ELoginAction.Exit)
                    {
                        btnClose_Click(sender, e);
                    }

                }
                cm.Dispose();

            }
        }

        /// <summary>
        /// Releases the designer's component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer-created components; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private CPanel cPanel3;
        private CPanel cPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CButtonXP btnSite;
        private CLabel lblCompNo;
        private CLabel lblComp;
        private CButtonXP btnComp;
        private CLabel lblUser;
        private CTextBox txtUserNo;
        private CLabel lblPassword;
        private CTextBox txtPswd;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CButtonXP btnNum1;
        private CButtonXP btnNum2;
        private CButtonXP btnNum3;
        private CButtonXP btnNum4;
        private CButtonXP btnNum5;
        private CButtonXP btnNum6;
        private CButtonXP btnNum7;
        private CButtonXP btnNum8;
        private CButtonXP btnNum9;
        private CButtonXP btnNum0;
        private CButtonXP btnNumPoint;
        private CButtonXP btnClear;
        private CButtonXP btnOK;
        private CButtonXP btnClose;
        private CButtonXP btnOSK;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private CButtonXP btnLang0;
        private CButtonXP btnLang1;
        private CButtonXP btnLang2;
        private CGroupBox cGroupBox2;
        private CGroupBox cGroupBox1;
        private CLabel cLabel1;
        private CButtonXP btnChange;

        /// <summary>
        /// Builds two stacked group boxes. The upper one holds the company, user and password rows,
        /// the site and company buttons spanning two rows, and the language row. The lower one
        /// holds a 6×3 keypad grid: digits fill columns 0 to 2 plus 0 and the point in column 3;
        /// Clear sits in column 3, row 2; OK, Close and OSK occupy column 4; and Change sits at
        /// column 5, row 2.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMLoginTouch));
            this.cPanel1 = new CPanel();
            this.cPanel3 = new CPanel();
            this.cGroupBox2 = new CGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOSK = new CButtonXP();
            this.btnNum1 = new CButtonXP();
            this.btnNum2 = new CButtonXP();
            this.btnNum3 = new CButtonXP();
            this.btnNum4 = new CButtonXP();
            this.btnNum5 = new CButtonXP();
            this.btnNum6 = new CButtonXP();
            this.btnNum7 = new CButtonXP();
            this.btnNum8 = new CButtonXP();
            this.btnNum9 = new CButtonXP();
            this.btnClear = new CButtonXP();
            this.btnNum0 = new CButtonXP();
            this.btnNumPoint = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.btnClose = new CButtonXP();
            this.btnChange = new CButtonXP();
            this.cPanel2 = new CPanel();
            this.cGroupBox1 = new CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCompNo = new CLabel();
            this.lblComp = new CLabel();
            this.lblUser = new CLabel();
            this.txtUserNo = new CTextBox();
            this.lblPassword = new CLabel();
            this.txtPswd = new CTextBox();
            this.btnSite = new CButtonXP();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnLang0 = new CButtonXP();
            this.btnLang1 = new CButtonXP();
            this.btnLang2 = new CButtonXP();
            this.cLabel1 = new CLabel();
            this.btnComp = new CButtonXP();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(189, 222, 231);
            this.cPanel1.Controls.Add(this.cPanel3);
            this.cPanel1.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(189, 222, 231);
            this.cPanel3.Controls.Add(this.cGroupBox2);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.Controls.Add(this.btnOSK, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnNum1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNum2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNum3, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNum4, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNum5, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNum6, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNum7, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnNum8, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnNum9, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnClear, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnNum0, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNumPoint, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnOK, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnClose, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnChange, 5, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnOSK
            // 
            this.btnOSK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOSK.Image = global::Priratec.Windows.Forms.Properties.Resources.keyboard;
            resources.ApplyResources(this.btnOSK, "btnOSK");
            this.btnOSK.Name = "btnOSK";
            this.btnOSK.UseVisualStyleBackColor = true;
            this.btnOSK.Click += new System.EventHandler(this.btnOSK_Click);
            // 
            // btnNum1
            // 
            this.btnNum1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNum1, "btnNum1");
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.UseVisualStyleBackColor = true;
            this.btnNum1.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnNum2
            // 
            this.btnNum2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNum2, "btnNum2");
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.UseVisualStyleBackColor = true;
            this.btnNum2.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnNum3
            // 
            this.btnNum3.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNum3, "btnNum3");
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.UseVisualStyleBackColor = true;
            this.btnNum3.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnNum4
            // 
            this.btnNum4.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNum4, "btnNum4");
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.UseVisualStyleBackColor = true;
            this.btnNum4.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnNum5
            // 
            this.btnNum5.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNum5, "btnNum5");
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.UseVisualStyleBackColor = true;
            this.btnNum5.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnNum6
            // 
            this.btnNum6.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNum6, "btnNum6");
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.UseVisualStyleBackColor = true;
            this.btnNum6.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnNum7
            // 
            this.btnNum7.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNum7, "btnNum7");
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.UseVisualStyleBackColor = true;
            this.btnNum7.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnNum8
            // 
            this.btnNum8.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNum8, "btnNum8");
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.UseVisualStyleBackColor = true;
            this.btnNum8.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnNum9
            // 
            this.btnNum9.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNum9, "btnNum9");
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.UseVisualStyleBackColor = true;
            this.btnNum9.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnClear
            // 
            this.btnClear.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnNum0
            // 
            this.btnNum0.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNum0, "btnNum0");
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.UseVisualStyleBackColor = true;
            this.btnNum0.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnNumPoint
            // 
            this.btnNumPoint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNumPoint, "btnNumPoint");
            this.btnNumPoint.Name = "btnNumPoint";
            this.btnNumPoint.UseVisualStyleBackColor = true;
            this.btnNumPoint.Click += new System.EventHandler(this.btnNum_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnChange
            // 
            this.btnChange.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.Name = "btnChange";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(189, 222, 231);
            this.cPanel2.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            // The counts stood in the form resources (LayoutSettings), which Mono cannot apply; lblCompNo and flowLayoutPanel1 span columns 1-4.
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.Controls.Add(this.lblCompNo, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblComp, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblUser, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtUserNo, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPswd, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnSite, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnComp, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblCompNo
            // 
            resources.ApplyResources(this.lblCompNo, "lblCompNo");
            this.tableLayoutPanel1.SetColumnSpan(this.lblCompNo, 4);
            this.lblCompNo.Name = "lblCompNo";
            this.lblCompNo.UseCompatibleTextRendering = true;
            // 
            // lblComp
            // 
            resources.ApplyResources(this.lblComp, "lblComp");
            this.lblComp.Name = "lblComp";
            this.lblComp.UseCompatibleTextRendering = true;
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.Name = "lblUser";
            this.lblUser.UseCompatibleTextRendering = true;
            // 
            // txtUserNo
            // 
            resources.ApplyResources(this.txtUserNo, "txtUserNo");
            this.txtUserNo.Name = "txtUserNo";
            this.txtUserNo.Enter += new System.EventHandler(this.txtUserName_Enter);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.UseCompatibleTextRendering = true;
            // 
            // txtPswd
            // 
            resources.ApplyResources(this.txtPswd, "txtPswd");
            this.txtPswd.Name = "txtPswd";
            this.txtPswd.UseSystemPasswordChar = true;
            this.txtPswd.Enter += new System.EventHandler(this.txtPassword_Enter);
            // 
            // btnSite
            // 
            this.btnSite.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSite, "btnSite");
            this.btnSite.Name = "btnSite";
            this.tableLayoutPanel1.SetRowSpan(this.btnSite, 2);
            this.btnSite.UseVisualStyleBackColor = true;
            this.btnSite.Click += new System.EventHandler(this.btnSite_Click);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 4);
            this.flowLayoutPanel1.Controls.Add(this.btnLang0);
            this.flowLayoutPanel1.Controls.Add(this.btnLang1);
            this.flowLayoutPanel1.Controls.Add(this.btnLang2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnLang0
            // 
            this.btnLang0.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnLang0, "btnLang0");
            this.btnLang0.Name = "btnLang0";
            this.btnLang0.UseVisualStyleBackColor = true;
            this.btnLang0.Click += new System.EventHandler(this.btnLang0_Click);
            // 
            // btnLang1
            // 
            this.btnLang1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnLang1, "btnLang1");
            this.btnLang1.Name = "btnLang1";
            this.btnLang1.UseVisualStyleBackColor = true;
            this.btnLang1.Click += new System.EventHandler(this.btnLang1_Click);
            // 
            // btnLang2
            // 
            this.btnLang2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnLang2, "btnLang2");
            this.btnLang2.Name = "btnLang2";
            this.btnLang2.UseVisualStyleBackColor = true;
            this.btnLang2.Click += new System.EventHandler(this.btnLang2_Click);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // btnComp
            // 
            this.btnComp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnComp, "btnComp");
            this.btnComp.Name = "btnComp";
            this.tableLayoutPanel1.SetRowSpan(this.btnComp, 2);
            this.btnComp.UseVisualStyleBackColor = true;
            this.btnComp.Click += new System.EventHandler(this.btnComp_Click);
            // 
            // CMLoginTouch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMLoginTouch";
            this.Load += new System.EventHandler(this.CMLoginTouch_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
