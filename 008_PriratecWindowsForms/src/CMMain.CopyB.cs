/*
 * Builds the application's main window: it draws closable tabs, runs a login dialog when the form
 * loads, and then lays out the menu panels for the chosen product and connection state. Main_Load
 * picks an offline, touch or standard login and passes the result to
 * ApplicationHelper.InitializeLoginUser. It then calls InitializeMain, which reads the PrdType,
 * DefaultPGM and DefaultUser values, so callers must set them before the form loads. After a
 * standard login the form may show a licence hint, open the SYSPP or STEP_SHOW menu entries, and
 * fill a company selector. Login results are kept in private fields such as _roleId, which
 * Main_Load sets and InitializeMain copies into the flow fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Net;
using System.Xml.Serialization;
using System.Web;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

using Priratec.Base;
using Priratec.Web.Data;
using Priratec.Common.Utility;
using Priratec.Windows.Forms.Collections;
using Priratec.Global;
using Priratec.Utility;
using Priratec.Common.CommonVar;
using Priratec.Business;
using Priratec.Business.Data;
using Priratec.Business.BusTemplate;
using Priratec.ERP.EOT;
using System.Linq;
using Priratec.Utility.License;

using Priratec.Web.Utility;
namespace Priratec.Windows.Forms
{
    public partial class CMMain : Form
    {
        #region Properties

        /// <summary>
        /// Side length in pixels of the square close box drawn on each tab. It is also used as the
        /// tab's horizontal padding, so every header has room for the box.
        /// </summary>
        private const int CLOSE_SIZE = 12;
        private Dictionary<string, FormInfo> _userControlHt = new Dictionary<string, FormInfo>();
        private Dictionary<string, Assembly> _assemblyHt = new Dictionary<string, Assembly>();
        /// <summary>
        /// Menu item collections keyed by string. After a standard login, Main_Load scans them for
        /// the SYSPP and STEP_SHOW entries and takes the first collection that holds each one.
        /// </summary>
        private Dictionary<string, CMenuStripItemCollection> _menuItemsHt = new Dictionary<string, CMenuStripItemCollection>();
        /// <summary>
        /// Font given to user controls that the form hosts, such as the HR sign control shown in
        /// full-screen mode.
        /// </summary>
        private Font _systemFont = new Font("Arial", 8.5f);
        private ToolStripMenuItem _groupMenuItem = null;
        private FormInfo _currentFormInfo = null;
        private bool m_hasChangeLang = false;
        /// <summary>
        /// Created with the form. InitializeMain docks it in pnlOnline only when the connection is
        /// online, and Main_Load calls ChangeLang and CheckRight on it only in that state.
        /// </summary>
        private CMFlowMenu m_CMFlowMenu = new CMFlowMenu();
        /// <summary>
        /// Set once at the end of Main_Load from CheckIsCompBoss.
        /// </summary>
        private bool _isCompBoss = false;
        private string RsaPrivateKey = "RSA_PRIVATE_KEY_PLACEHOLDER";
        /// <summary>
        /// Menu lookup table whose columns and primary key are built in the constructor.
        /// </summary>
        private DataTable _dtMenu;
        private bool _isopenning;
        private AppContainer _ecContainer;
        private string _posIndustryMode;
        private bool _createProcess;
        /// <summary>
        /// Defaults used until a login fills these fields. Main_Load falls back to "Group" and "0"
        /// again when the standard login dialog returns empty values.
        /// </summary>
        private string _loginType = "Group";
        private string _langId = "0";
        private string _roleId = "0";
        private string m_FlowUser = "";
        private string m_FlowRoleId = "";
        private string m_PosPgm = "";
        /// <summary>
        /// A case ID of "81" keeps the company selector hidden after login.
        /// </summary>
        private string _caseId = "";
        /// <summary>
        /// Stays -1 until the company combo box is first entered.
        /// </summary>
        private int _selectCompIndex = -1;
        private string m_LoginTypeName = string.Empty;
        private string m_compName = string.Empty;
        #endregion
        #region 宣告連線變數
        public static bool svLogin = false;
        private List<string> _lstLicenseBuy;
        #endregion

        #region 宣告常數

        List<OutlookBand> OutlookList;
        XmlDocument _xmlDoc = null;
        XmlDocument _xmlDoc1 = null;
        string curCategroy = "";
        string curModule = "";

        /// <summary>
        /// Compared case-insensitively with "POS" to choose the POS layout and its default program.
        /// </summary>
        private string m_PrdType = null;
        private string m_DefaultPGM = null;
        private string m_DefaultCompNo = null;
        private string m_DefaultDep = null;
        private string m_DefaultUser = null;
        private string m_DefaultPassword = null;
        private bool m_IsAutoLogin = false;
        private bool m_isCustHd = true;

        /// <summary>
        /// Setting "POS", in any letter case (for example "pos"), also sets DefaultPGM to
        /// "POSSale". A DefaultPGM assigned before PrdType is therefore overwritten, while one
        /// assigned after it is kept.
        /// </summary>
        public string PrdType
        {
            get { return m_PrdType; }
            set
            {
                m_PrdType = value;
                if (CaseInsensitiveComparer.Default.Compare(m_PrdType, "POS") == 0)
                {
                    m_DefaultPGM = "POSSale";
                }
            }
        }
        /// <summary>
        /// May carry parameters after a "[,]" separator. InitializeMain splits them off before
        /// opening the program, and it opens the program only when DefaultUser is also set.
        /// </summary>
        public string DefaultPGM
        {
            get { return m_DefaultPGM; }
            set { m_DefaultPGM = value; }
        }
        public string DefaultCompNo
        {
            get { return m_DefaultCompNo; }
            set { m_DefaultCompNo = value; }
        }
        public string DefaultDep
        {
            get { return m_DefaultDep; }
            set { m_DefaultDep = value; }
        }
        public string DefaultUser
        {
            get { return m_DefaultUser; }
            set { m_DefaultUser = value; }
        }
        public string DefaultPassword
        {
            get { return m_DefaultPassword; }
            set { m_DefaultPassword = value; }
        }
        /// <summary>
        /// Passed to CMLogin only when true and cleared after a successful standard login. While it
        /// is true, the version check request after login is skipped.
        /// </summary>
        public bool IsAutoLogin
        {
            get { return m_IsAutoLogin; }
            set { m_IsAutoLogin = value; }
        }

        /// <summary>
        /// Cloud login
        /// </summary>
        public bool IsCloud { set; get; }

        #endregion

        #region Controls
        private System.Windows.Forms.StatusStrip tssMain;
        private System.Windows.Forms.ToolStripStatusLabel lblLogInfo;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripStatusLabel lblUrlInfo;
        private CMenuStripManager menuStripManager1;
        private System.Windows.Forms.ToolStrip tlMain;
        private System.Windows.Forms.ToolStripComboBox tlSelectForm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private CPanel panMain;
        private System.Windows.Forms.ToolStripButton tlClose;
        private CPanel panControlPanel;
        private System.Windows.Forms.Timer tmQuickLoopProcess;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer tmSlowLoopProcess;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.ToolStripButton Menu1;
        private System.Windows.Forms.ToolStripButton Menu2;
        private System.Windows.Forms.ToolStripButton Menu3;
        private System.Windows.Forms.ToolStripButton Menu5;
        private System.Windows.Forms.ToolStripButton Menu6;
        private System.Windows.Forms.ToolStripButton Arrow;
        private System.Windows.Forms.ToolStripButton Menu10;
        private System.Windows.Forms.ToolStripButton Menu4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbOSK;
        private CPanel pnlPos;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CLabel cLabel5;
        private CLabel cLabel6;
        private CLabel cLabel7;
        private CLabel cLabel8;
        private CLabel cLabel9;
        private CLabel cLabel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.PictureBox pbSale;
        private System.Windows.Forms.PictureBox pbTouch;
        private System.Windows.Forms.PictureBox pbSB;
        private System.Windows.Forms.PictureBox pbPC;
        private System.Windows.Forms.PictureBox pbIC;
        private System.Windows.Forms.PictureBox pbDef;
        private System.Windows.Forms.PictureBox pbCard;
        private System.Windows.Forms.PictureBox pbMember;
        private System.Windows.Forms.PictureBox pbJB;
        private System.Windows.Forms.PictureBox pbClose;
        private CTabControl tabPage;
        private System.Windows.Forms.ToolStripButton Menu7;
        private System.Windows.Forms.ToolStripButton Menu8;
        private System.Windows.Forms.ToolStripButton Menu9;
        private CLabel lblIzQuick;
        private CLabel lblSoQuick;
        private CLabel lblPosQuick;
        private System.Windows.Forms.PictureBox pbIzQuick;
        private System.Windows.Forms.PictureBox pbSoQuick;
        private System.Windows.Forms.PictureBox pbPosQuick;
        private System.Windows.Forms.ToolStripButton tsbIE;
        private System.Windows.Forms.ToolStripButton tsbCache;
        private System.Windows.Forms.Panel pnlOffline;
        private System.Windows.Forms.Panel pnlOnline;
        private System.Windows.Forms.ToolStripButton Menu11;
        private System.Windows.Forms.ToolStripButton Menu12;
        private System.Windows.Forms.ToolStripLabel tslLicenseHint;
        private System.Windows.Forms.ToolStripComboBox tscbSelectComp;
        private System.Windows.Forms.ToolStripLabel tslSelectComp;
        private System.Windows.Forms.ToolStripButton tsbReset;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.ToolStripButton Menuwx;
        private System.Windows.Forms.ToolStripButton tsB2cReset;
        private CListBox menu_list;
        private CPanel pnl_menu;
        private System.Windows.Forms.ToolStripButton Menudd;
        private System.Windows.Forms.Panel pnlPosNew;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox titlePOS0;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox titlePOS2;
        private System.Windows.Forms.PictureBox titlePOS1;
        private System.Windows.Forms.ToolStripButton tsbTest;
        private System.Windows.Forms.ToolStripButton Menusw;
        private System.Windows.Forms.ToolStripButton Menurn;
        #endregion

        #region Constructor
        /// <summary>
        /// 初始化 Main 之類別實體。
        /// </summary>
        public CMMain()
        {
            // Menu lookup table with PGM as its primary key, so adding a second row with the same
            // PGM is rejected instead of creating a duplicate entry. It is built before
            // InitializeComponent runs.
            _dtMenu = new DataTable();
            
            this._dtMenu.Columns.Add("PGM", typeof(string));
            this._dtMenu.Columns.Add("NAME", typeof(string));
            this._dtMenu.Columns.Add("PY", typeof(string));
            this._dtMenu.Columns.Add("SORT", typeof(Int16));
            this._dtMenu.PrimaryKey = new DataColumn[] { this._dtMenu.Columns["PGM"] };

            InitializeComponent();
            panMain.Dock = DockStyle.Fill;


            // Widen tab header and draw close button
            this.tabPage.DrawItem += new DrawItemEventHandler(this.tabPage_DrawItem);
            // Owner drawing is needed for the DrawItem handler to paint the headers. A padding of
            // CLOSE_SIZE pixels widens every header so the text and the close box both fit.
            this.tabPage.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabPage.Padding = new System.Drawing.Point(CLOSE_SIZE, 0);

            // The handler named for MouseDown is attached to MouseUp, so it runs after the click
            // has already changed the selected tab.
            this.tabPage.MouseUp += new MouseEventHandler(tabPage_MouseDown);
        }
        private void tabPage_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Paints each tab header: the selected one on light gray with blue text, the others on
            // white. Every tab except index 0 also gets a 12 by 12 close box with a white X.
            // Exceptions raised while painting are caught and ignored.
            try
            {
                //取得某item的大小
                Rectangle rect = tabPage.GetTabRect(e.Index);
                //文字色彩
                Brush tc = SystemBrushes.ControlText;
                //當為selected時，改變item色彩及文字色彩
                if (e.Index == tabPage.SelectedIndex)
                {
                    e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
                    tc = Brushes.Blue;
                }
                else
                {
                    e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                }
                //畫出字串
                e.Graphics.DrawString(this.tabPage.TabPages[e.Index].Text, this.Font, tc,
                    rect.X + 2, rect.Y + 2);
                //繪製關閉按鈕，排除ManSys頁籤
                if (e.Index != 0)
                {
                    //繪製外框
                    using (Pen borderPen = new Pen(Color.Black))
                    {
                        // For a tab at X=100, Y=0 with width 80, the box moves to X=165, Y=2 and
                        // spans to 177 and 14. The X lines then run from (168,5) to (174,11) and
                        // from (168,11) to (174,5). tabPage_MouseDown repeats this offset for its
                        // hit test, so the two must stay in step.
                        rect.Offset(rect.Width - 15, 2);
                        rect.Width = CLOSE_SIZE;
                        rect.Height = CLOSE_SIZE;
                        e.Graphics.DrawRectangle(borderPen, rect);
                    }
                    //close按鈕色彩 selected為深紅色,nonselect為灰色
                    Color closeBrushColor = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Color.DarkRed : Color.DarkGray;
                    using (Brush closebrush = new SolidBrush(closeBrushColor))
                    {
                        e.Graphics.FillRectangle(closebrush, rect);
                    }
                    //並繪製close系統文字
                    using (Pen xsign = new Pen(Color.White))
                    {
                        Point p11 = new Point(rect.X + 3, rect.Y + 3);
                        Point p12 = new Point(rect.X + rect.Width - 3, rect.Y + rect.Height - 3);
                        e.Graphics.DrawLine(xsign, p11, p12);
                        Point p21 = new Point(rect.X + 3, rect.Y + rect.Height - 3);
                        Point p22 = new Point(rect.X + rect.Width - 3, rect.Y + 3);
                        e.Graphics.DrawLine(xsign, p21, p22);
                    }
                    //off memory used
                    e.Graphics.Dispose();
                }
            }
            catch (Exception Err)
            {

            }
        }
        private void tabPage_MouseDown(object sender, MouseEventArgs e)
        {
            // Handles a left-button release on the tab strip. If tlSelectForm has no selection and
            // holds enough items, it is synced to the selected tab and the menu list is hidden.
            // The handler then closes the tab through tlClose_Click when the pointer lies inside
            // the close box.
            if (e.Button == MouseButtons.Left)
            {
                int x = e.X;
                int y = e.Y;

                // Uses the selected tab's rectangle rather than the one under the pointer. Because
                // this runs on MouseUp, the click has already selected that tab.
                Rectangle DefaultArea = this.tabPage.GetTabRect(this.tabPage.SelectedIndex);
                if (tlSelectForm.SelectedIndex == -1
                    && (tlSelectForm.ComboBox.Items.Count > this.tabPage.SelectedIndex))
                {
                    tlSelectForm.SelectedIndex = this.tabPage.SelectedIndex;
                    pnl_menu.Visible = false;
                    menu_list.Visible = false;
                }
                DefaultArea.Offset(DefaultArea.Width - 15, 2);
                DefaultArea.Width = CLOSE_SIZE;
                DefaultArea.Height = CLOSE_SIZE;
                // Strict comparisons leave out the box's border pixels. With the box at 165..177
                // by 2..14, a release at (170,8) closes the tab, but one at (165,8) does not.
                bool xIsInClose = x > DefaultArea.X && x < DefaultArea.Right && y > DefaultArea.Y && y < DefaultArea.Bottom;
                if (xIsInClose)
                {
                    tlClose_Click(sender, e);
                }
            }
        }
        #endregion

        #region Private Method

        #region Init
        /// <summary>
        /// 起始化程式畫面代碼
        /// </summary>
        private void InitializeMain()
        {
            // Lays out the shell after login. When online, pnlOnline is shown and hosts the flow
            // menu; otherwise pnlOffline is shown. POS products hide pnlAll only in the online
            // branch, and non-POS products show it again further down.
            if (ConnectionHelper.CurrentState == ConnectionState.Online)
            {
                #region Hide Menu
                {
                    if (CaseInsensitiveComparer.Default.Compare(m_PrdType, "POS") == 0)
                    {
                        pnlAll.Visible = false;
                    }

                    // 線上狀態，隱藏下方頁籤
                    this.pnlOffline.Visible = false;
                    this.pnlOnline.Visible = true;
                    this.pnlOnline.Dock = DockStyle.Fill;
                    this.m_CMFlowMenu.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.m_CMFlowMenu.Parent = this.pnlOnline;
                    this.pnlOnline.Controls.Add(this.m_CMFlowMenu);
                }
                #endregion
            }
            else
            {
                //離線狀態，選單disable
                this.pnlOnline.Visible = false;
                this.pnlOffline.Visible = true;
                this.pnlOffline.Dock = System.Windows.Forms.DockStyle.Fill;
            }

            //人力小作業預設顯示中文功能名稱 menulist
            SetSelectForm();
            // Non-POS products take the starting group and module from the DefaultGroup and
            // DefaultModule settings, but only when DefaultGroup is non-empty. DefaultModule is
            // then read even if it is empty.
            if (CaseInsensitiveComparer.Default.Compare(m_PrdType, "POS") != 0)
            {
                if (!String.IsNullOrEmpty(ConfigHelper.AppSettings["DefaultGroup"]))
                {
                    curCategroy = ConfigHelper.AppSettings["DefaultGroup"];
                    curModule = ConfigHelper.AppSettings["DefaultModule"];
                }
            }

            if (CaseInsensitiveComparer.Default.Compare(m_PrdType, "POS") != 0)
            {
                pnlAll.Visible = true;
            } 
            // Language IDs "0", "1" and "2" get an editable drop-down in the program selector. Any
            // other ID gets a list-only drop-down.
            if (LanguageHelper.CurrentLangID == "0" 
                || LanguageHelper.CurrentLangID == "1" 
                || LanguageHelper.CurrentLangID == "2")
            {
                tlSelectForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            }
            else
            {
                tlSelectForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            }
            //流程會用到
            m_FlowRoleId = _roleId;
            // Reads _roleId and LoginUserHelper.USERID, which Main_Load sets before each call, so
            // InitializeMain has to run after InitializeLoginUser.
            m_FlowUser = Priratec.Global.LoginUserHelper.USERID;

            CreateOutlookBar();

            // A default program opens only when both DefaultPGM and DefaultUser are set.
            if (!String.IsNullOrEmpty(m_DefaultPGM) && !String.IsNullOrEmpty(m_DefaultUser))
            {
                string param = string.Empty;

                // The split happens only when the separator index is above 0. For example,
                // "ABC[,]x=1" gives index 3, param Substring(6, 3) = "x=1" and program "ABC". A
                // separator at position 0 is left in the name.
                int index = m_DefaultPGM.IndexOf("[,]");
                if (index > 0)
                {
                    param = m_DefaultPGM.Substring(index + 3, m_DefaultPGM.Length - index - 3);
                    m_DefaultPGM = m_DefaultPGM.Substring(0, index);
                }
                OpenForm(m_DefaultPGM, param);
            }

            
            // The user type name is looked up only while online; offline it keeps its previous
            // value.
            if (ConnectionHelper.CurrentState == ConnectionState.Online)
            {
                m_LoginTypeName = GetUserType();
            }
            SetShowInfo("");
            // The quick loop timer starts only here, after the layout is built and any default
            // program has opened.
            tmQuickLoopProcess.Enabled = true;
        }
        #endregion

        #region 關閉視窗前清資料
        private void CMMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        #endregion

        #region Main_Load
        /// <summary>
        /// Decides how the user logs in, then builds the shell. Offline with a DefaultUser set, it
        /// rebuilds the login from locally stored data; otherwise the DefaultLogin setting picks
        /// the touch dialog or the standard dialog. A missing offline file, or a cancelled dialog,
        /// closes the form before InitializeMain runs, and a cancelled dialog also clears LOGINID.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            #region 登入設定

            // A company already recorded for the logged-in user replaces DefaultCompNo, so it
            // prefills the login dialog.
            if (!string.IsNullOrEmpty(LoginUserHelper.COMPNO))
            {
                this.m_DefaultCompNo = LoginUserHelper.COMPNO;
            }
            if (ConnectionHelper.CurrentState == ConnectionState.Offline 
                && !String.IsNullOrEmpty(m_DefaultUser))
            {
                // Loads the data set stored under "InitData." plus the trimmed user ID and uses
                // only the first AUTH row. The department group is passed as "########", and role
                // and login type are passed as "0".
                DataSet dsInitData = Priratec.Common.CommonVar.StorageFile.LoadDataSetFromFile("InitData." + m_DefaultUser.Trim());
                if (dsInitData != null)
                {
                    DataTable dtAuth = dsInitData.Tables["AUTH"];
                    DataRow dr = dtAuth.Rows[0];
                    string CompNo = dr["CompNo"].ToString();
                    string LoginID = dr["LoginID"].ToString();
                    string LoginUser = dr["LoginUser"].ToString();
                    string Dep = dr["UserDep"].ToString();
                    string DepUp = dr["UserDepUp"].ToString();
                    string UserDesc = dr["UserDesc"].ToString();
                    ApplicationHelper.InitializeLoginUser(CompNo, "########", "", "", "", LoginID, LoginUser, UserDesc, "", "0", "0", Dep, DepUp, false, "");
                }
                else
                {
                    CMessageBox.Show("找不到离线用户资料");
                    this.Close();
                    return;
                }
                InitializeMain();
            }
            else
            {
                // 依Config內設定登入畫面
                string defaultLogin = ConfigHelper.AppSettings["DefaultLogin"];
                // A DefaultLogin value of exactly "Touch" selects the touch dialog. A touch login
                // always sets role "0", login type "Group" and an empty case ID.
                if (defaultLogin == "Touch")
                {
                    using (CMLoginTouch ALogin = new CMLoginTouch())
                    {
                        ALogin.CompNo = m_DefaultCompNo;
                        ALogin.UserId = m_DefaultUser;
                        if (ALogin.ShowDialog(this) == DialogResult.OK)
                        {
                            ApplicationHelper.InitializeLoginUser(ALogin.CompNo, "########", "", "", "", ALogin.LoginId,
                                ALogin.UserId, ALogin.UserName, ALogin.PassWord, "0", "0", ALogin.Dep, ALogin.DepUp,
                                ALogin.EnableUnicode, "");
                            this.m_hasChangeLang = ALogin.HasChangeLang;
                            _roleId = "0";
                            _loginType = "Group";
                            _caseId = "";
                            InitializeMain();
                        }
                        else
                        {
                            Priratec.Global.LoginUserHelper.LOGINID = "";
                            Close();
                            return;
                        }
                    }
                }
                else
                {
                    using (CMLogin ALogin = new CMLogin())
                    {
                        ALogin.CompNo = m_DefaultCompNo;
                        ALogin.DepGroup = m_DefaultDep;
                        ALogin.UserId = m_DefaultUser;
                        ALogin.PassWord = m_DefaultPassword;
                        if (IsAutoLogin)
                        {
                            ALogin.AutoLogin = IsAutoLogin;
                        }
                        ALogin.IsCloud = this.IsCloud;
                        // Captured before the dialog so it can be compared with the state
                        // afterwards. If the state differs, HasSetuped is reset to false below.
                        ConnectionState oldState = ConnectionHelper.CurrentState;

                        if (ALogin.ShowDialog(this) == DialogResult.OK)
                        {
                            if (ConnectionHelper.CurrentState != ConnectionState.Offline && !IsAutoLogin)
                            {
                                // Queries Login.aspx with CheckDictDate=T and the URL-encoded
                                // company and department group, timing out after 60000 ms (60 s).
                                // Only a body exactly equal to "False" opens CMVersionError; a
                                // WebException leaves the body empty, so no dialog appears.
                                HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(ConfigHelper.AppSettings["SystemAddress"] + @"\Login.aspx?CheckDictDate=T&CompNo=" + HttpUtility.UrlEncode(ALogin.CompNo) + "&Dep=" + HttpUtility.UrlEncode(ALogin.DepGroup));
                                httpRequest.Timeout = 60000;
                                // The system default proxy is used, with the default credentials,
                                // only when it is a WebProxy instance.
                                System.Net.WebProxy webProxy = System.Net.WebRequest.DefaultWebProxy as System.Net.WebProxy;
                                if (webProxy != null)
                                {
                                    webProxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                                    httpRequest.Proxy = webProxy;
                                }

                                string retvalue = string.Empty;
                                try
                                {
                                using (HttpWebResponse retWebResponse = (HttpWebResponse)httpRequest.GetResponse())
                                {
                                    using (Stream responseStream = retWebResponse.GetResponseStream())
                                    {
                                        Encoding encoding = Encoding.GetEncoding("utf-8");
                                        using (StreamReader reader = new StreamReader(responseStream, encoding))
                                        {
                                            // Appends text until the reader reports the end of the
                                            // stream, so retvalue holds the whole response body.
                                            do
                                            {
                                                retvalue = retvalue + reader.ReadToEnd();
                                            } while (!reader.EndOfStream);
                                        }
                                    }
                                }
                                }
                                catch (WebException)
                                {
                                    retvalue = string.Empty;
                                }
                                if (retvalue == "False")
                                {
                                    using (CMVersionError cmError = new CMVersionError(ALogin.CompNo, ALogin.DepGroup))
                                    {
                                        cmError.ShowDialog(this);
                                    }
                                }

                            }
                            IsAutoLogin = false;
                            // 離線狀態改變，重查訂閱資訊
                            if (oldState != ConnectionHelper.CurrentState)
                            {
                                ApplicationHelper.HasSetuped = false;
                            }
                            ApplicationHelper.InitializeLoginUser(ALogin.CompNo, ALogin.DepGroup, ALogin.DepRoot, 
                                                        ALogin.DepRo, ALogin.DepAndDown, ALogin.LoginId, 
                                                        ALogin.UserId, ALogin.UserName, ALogin.PassWord,  
                                                        ALogin.RoleId, ALogin.LoginTypeId, ALogin.Dep, ALogin.DepUp, ALogin.EnableUnicode, ALogin.CaseId);
                            // Computed before _roleId is overwritten. It compares the previous
                            // role with the new one, so a role switch counts as a language change
                            // even when the dialog reports none. Empty role and login type values
                            // fall back to "0" and "Group".
                            this.m_hasChangeLang = ALogin.HasChangeLang || _roleId != ALogin.RoleId;
                            _roleId = string.IsNullOrEmpty(ALogin.RoleId) ? "0" : ALogin.RoleId;
                            _loginType = string.IsNullOrEmpty(ALogin.LoginType) ? "Group" : ALogin.LoginType;
                            _caseId = ALogin.CaseId;
                            _posIndustryMode = ALogin.PosIndustryMode;
                            InitializeMain();

                            // In HR full-screen mode, the sign control is loaded by reflection
                            // from the DRPWINSPC assembly and shown in a modal CMHRFullScreen
                            // window. Once that window closes, the login ID is cleared and the
                            // main form closes, skipping the licence, menu and company steps.
                            if (Program.IsHrCaseFullScreen)
                            {
                                using (CMHRFullScreen sf = new CMHRFullScreen())
                                {

                                Assembly DLLHRSIGN = Assembly.Load("DRPWINSPC");
                                Type TYPEHRSIGN = DLLHRSIGN.GetType("Priratec.Windows.Forms.INVTISignHR");
                                CUserControl ucHRSIGN = (CUserControl)Activator.CreateInstance(TYPEHRSIGN);
                                ucHRSIGN.PGM = "INVTI_SIGN";
                                ucHRSIGN.Para = "";
                                ucHRSIGN.ProduceID = "ERP";
                                ucHRSIGN.InputParameters = "";
                                ucHRSIGN.Font = _systemFont;
                                ucHRSIGN.Dock = DockStyle.Fill;
                                ucHRSIGN.UserRoleId = "0";
                                ucHRSIGN.LoginType = "Group";
                                ucHRSIGN.MenuID = "&pgm=INVTI_SIGN";
                                sf.Controls.Add(ucHRSIGN);

                                sf.ShowDialog();
                                }
                                Priratec.Global.LoginUserHelper.LOGINID = "";
                                Close();
                                return;
                            }

                            if (m_CMFlowMenu != null && ConnectionHelper.CurrentState == ConnectionState.Online)
                            {
                                m_CMFlowMenu.ChangeLang();
                            }

                            // LicenseHint is a comma list whose first item picks the message and
                            // whose second item fills its first placeholder. NOTIFYREG and
                            // NOTIFYINVALID therefore need at least two items, and any other first
                            // item hides the label.
                            string[] str = ALogin.LicenseHint.Split(',');
                            this.tslLicenseHint.Visible = true;
                            this.tslLicenseHint.Text = "";
                            if (str[0] == "NOTIFYREG")
                            {
                                this.tslLicenseHint.Text = string.Format(ResourceHelper.ResourceManager["SYS.LICENSE.NOTIFYREG"], str[1], "");
                            }
                            else if (str[0] == "NOTIFYINVALID")
                            {
                                this.tslLicenseHint.Text = string.Format(ResourceHelper.ResourceManager["SYS.LICENSE.NOTIFYINVALID"], str[1], "");
                            }
                            else
                            {
                                this.tslLicenseHint.Visible = false;
                            }
                            // Removes the anchor tags but keeps the link text. It expects one "<a
                            // ...>...</a>" anchor whose opening tag holds the first ">". For
                            // example, "A<a h>B</a>C" gives "A" + "B" + "C" = "ABC".
                            if (!string.IsNullOrEmpty(this.tslLicenseHint.Text))
                            {
                                int tmpi = this.tslLicenseHint.Text.IndexOf(">") + 1;
                                this.tslLicenseHint.Text = this.tslLicenseHint.Text.Substring(0, this.tslLicenseHint.Text.IndexOf("<a")) + this.tslLicenseHint.Text.Substring(tmpi, this.tslLicenseHint.Text.IndexOf("</a>") - tmpi) + this.tslLicenseHint.Text.Substring(this.tslLicenseHint.Text.IndexOf("</a>") + 4);
                            }

                            // Any value other than "T", including an empty one, opens SYSPP from
                            // the first menu collection that contains it. Nothing opens when no
                            // collection holds that entry.
                            if (ALogin.AutoHidePP != "T")
                            {
                                CMenuStripItem ch = null;
                                foreach (KeyValuePair<string, CMenuStripItemCollection> keyPairs in _menuItemsHt)
                                {
                                    if (keyPairs.Value.Contains("SYSPP"))
                                    {
                                        ch = keyPairs.Value["SYSPP"];
                                        break;
                                    }
                                }
                                if (ch != null)
                                {
                                    this.CreateFormInfo(ch, "");
                                }
                            }

                            // STEP_SHOW opens only when the flag is exactly "T".
                            if (ALogin.STEPSHOW == "T")
                            {
                                CMenuStripItem csh = null;
                                foreach (KeyValuePair<string, CMenuStripItemCollection> keyPairs in _menuItemsHt)
                                {
                                    if (keyPairs.Value.Contains("STEP_SHOW"))
                                    {
                                        csh = keyPairs.Value["STEP_SHOW"];
                                        break;
                                    }
                                }
                                if (csh != null)
                                {
                                    this.CreateFormInfo(csh, "");
                                }
                            }

                            // Reapplies the label's resource text, then hides the label and the
                            // combo box until a list with more than one company is bound.
                            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(CMMain));
                            resources.ApplyResources(this.tslSelectComp, "tslSelectComp");
                            this.tslSelectComp.Visible = false;
                            this.tscbSelectComp.Visible = false;
                            if (_caseId != "81")
                            {
                                DataTable dtbCompList = ALogin.CompList;
                                // The handlers are detached while the data source is reset and the
                                // selection is set, so these changes do not run
                                // tscbSelectComp_SelectedIndexChanged. They are attached again
                                // only when the list holds more than one company.
                                this.tscbSelectComp.SelectedIndexChanged -= new System.EventHandler(this.tscbSelectComp_SelectedIndexChanged);
                                this.tscbSelectComp.Enter -= new System.EventHandler(this.tscbSelectComp_Enter);
                                this.tscbSelectComp.ComboBox.DataSource = null;
                                if (dtbCompList != null && dtbCompList.Rows.Count > 1)
                                {
                                    this.tscbSelectComp.ComboBox.DataSource = dtbCompList;
                                    // Uses the KEY_NO column as the value when the table has it,
                                    // otherwise COMPNO.
                                    this.tscbSelectComp.ComboBox.ValueMember = dtbCompList.Columns.Contains("KEY_NO") ? "KEY_NO" : "COMPNO";
                                    this.tscbSelectComp.ComboBox.DisplayMember = "NAME";
                                    // The value to select is the company number, followed by "/"
                                    // and the department group unless the group is "########". For
                                    // example, company "01" with group "A1" selects "01/A1".
                                    string tmpIndex = ALogin.CompNo;
                                    if (!ALogin.DepGroup.Equals("########"))
                                        tmpIndex = tmpIndex + "/" + ALogin.DepGroup;
                                    this.tscbSelectComp.ComboBox.Show();
                                    this.tscbSelectComp.ComboBox.SelectedValue = tmpIndex;
                                    this.tscbSelectComp.SelectedIndexChanged += new System.EventHandler(this.tscbSelectComp_SelectedIndexChanged);
                                    this.tscbSelectComp.Enter += new System.EventHandler(this.tscbSelectComp_Enter);
                                    this.tslSelectComp.Visible = true;
                                    this.tscbSelectComp.Visible = true;
                                }
                            }
                        }
                        else
                        {
                            Priratec.Global.LoginUserHelper.LOGINID = "";
                            Close();
                            return;
                        }
                    }
                }
                // Runs after a touch or standard login but not after an offline restore: while
                // online, the login ID is updated and the flow menu checks its rights.
                if (ConnectionHelper.CurrentState == ConnectionState.Online)
                {
                    ApplicationHelper.UpdateLoginID();
                    if (m_CMFlowMenu != null)
                    {
                        this.m_CMFlowMenu.CheckRight();
                    }
                }
            }
            #endregion

            #region 欄位大小修正
            
            // Scales the list's item height for the screen DPI and caps it at 256.
            int itemheight = ScareDpiHelp.ChangToScale(menu_list.ItemHeight);
            if (itemheight > 256)
            {
                itemheight = 256;
            }
            this.menu_list.ItemHeight = itemheight;
            // Evaluated after every login path, once the shell has been built.
            _isCompBoss = this.CheckIsCompBoss();
            #endregion
        }

        /// <summary>
        /// Keeps the index that was selected when the box gained focus, so the earlier choice stays
        /// available in _selectCompIndex after the selection changes.
        /// </summary>
        private void tscbSelectComp_Enter(object sender, EventArgs e)
        {
            _selectCompIndex = tscbSelectComp.SelectedIndex;
        }
        #endregion
        #endregion
    }
}
