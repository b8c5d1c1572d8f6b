/*
 * Hosts the main shell window. The constructor builds an empty menu table keyed by program code,
 * creates the designer controls and owner-draws the tab strip with a close box on every tab after
 * the first. InitializeMain runs after login and does the rest of the setup. It chooses the online
 * or offline menu panel from the connection state, hides the navigation area in embedded
 * (SetParentMode) or POS mode, builds the navigation bar and opens the default program. A mouse
 * release on a tab's close box is forwarded to tlClose_Click. InitializeMain reads PrdType,
 * DefaultPGM and DefaultUser, so callers must set them before it runs.
 */
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Priratec.Global;
using System.Collections.Concurrent;

#pragma warning disable CS0169
#pragma warning disable CS0414
#pragma warning disable CS0168
#pragma warning disable CS0219
namespace Priratec.Windows.Forms
{
    public partial class CMMain : Form
    {
        #region DLL Import

        /// <summary>
        /// 用来将将子窗口父窗口设置为指定的窗口
        /// </summary>
        /// <param name="hWndChild"></param> 子窗口的句柄
        /// <param name="hWndNewParent"></param> 父窗口的句柄
        /// <returns>返回值(int类型):如果函数成功，返回值为该子窗口的原父窗口句柄。如果函数失败，返回值为NULL。</returns>
        [DllImport("user32.dll", EntryPoint = "SetParent")]
        public static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        /// <summary> 
        /// 向一个或多个窗口传递一个消息。 
        /// </summary> 
        /// <param name="hwnd">其窗口程序接收消息的窗口的刷新（注：如果为0XFFFF当前系统中的所有的顶级窗口都会收到消息，但是消息不会传递 </param> 
        /// <param name="msg">指定被发送的消息</param> 
        /// <param name="wParam">指定附加的消息指定信息</param> 
        /// <param name="lParam">指定附加的消息指定信息</param> 
        /// <returns></returns> 
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hwnd, int msg, int wParam, ref COPYDATASTRUCT2 IParam);
        #endregion
        /// <summary>
        /// Side length in pixels of the square close box on each tab. The same value sets the drawn
        /// box, the hit-test box and the tab padding, so drawing and clicking line up.
        /// </summary>
        const int CLOSE_SIZE = 14;

        public static bool svLogin = false;
        Dictionary<string, Dictionary<string, string>> _reportTypeMenus;

        private FormInfo _currentFormInfo = null;
        public FormInfo CurrentFormInfo
        {
            get { return _currentFormInfo; }
        }

        private Dictionary<string, FormInfo> _userControlHt = new Dictionary<string, FormInfo>();
        private Dictionary<string, Assembly> _assemblyHt = new Dictionary<string, Assembly>();
        private Dictionary<string, Priratec.Windows.Forms.Collections.CMenuStripItemCollection> _menuItemsHt = new Dictionary<string, Priratec.Windows.Forms.Collections.CMenuStripItemCollection>();

        private ToolStripMenuItem _groupMenuItem = null;
        private bool m_hasChangeLang = false;

        private System.Drawing.Font _systemFont = AppTheme.Font;
        private bool m_SetParentMode = false;
        /// <summary>
        /// Setting true hides the navigation panel, control panel, menu, toolbar, status strip and
        /// tabs in one step. Setting false makes nothing visible again, so those controls stay
        /// hidden until other code shows them.
        /// </summary>
        public bool SetParentMode
        {
            get { return m_SetParentMode; }
            set
            {
                m_SetParentMode = value;
                if (m_SetParentMode)
                {
                    pnlAll.Visible = panControlPanel.Visible = mnuMain.Visible = tlMain.Visible = tssMain.Visible = tabPage.Visible = false;
                }
            }
        }
        private bool _isCompBoss = false;
        private List<string> _lstLicenseBuy = new List<string>();

        private List<OutlookBand> OutlookList = new List<OutlookBand>();
        #region 声明
        CMFlowMenu m_CMFlowMenu = new CMFlowMenu();
        XmlDocument _xmlDoc = null;
        XmlDocument _xmlDoc1 = null;

        private string m_PrdType;
        /// <summary>
        /// A case-insensitive match on "POS" overwrites any earlier DefaultPGM with POSSale. A
        /// later DefaultPGM assignment overrides it in turn, so the order of the two assignments
        /// matters.
        /// </summary>
        public string PrdType
        {
            get { return m_PrdType; }
            set
            {
                m_PrdType = value;
                if (String.Compare(m_PrdType, "POS", true) == 0)
                {
                    m_DefaultPGM = "POSSale";
                }
            }
        }

        /// <summary>
        /// May hold a program code followed by "[,]" and a menu level. For example, "SO01[,]2"
        /// makes InitializeMain open SO01 with level "2" and rewrite this field to "SO01".
        /// </summary>
        private string m_DefaultPGM;
        public string DefaultPGM
        {
            get { return m_DefaultPGM; }
            set { m_DefaultPGM = value; }
        }

        private string m_DefaultCompNo;
        public string DefaultCompNo
        {
            get { return m_DefaultCompNo; }
            set { m_DefaultCompNo = value; }
        }

        private string m_DefaultDep;
        public string DefaultDep
        {
            get { return m_DefaultDep; }
            set { m_DefaultDep = value; }
        }
        private string m_DefaultUser;
        public string DefaultUser
        {
            get { return m_DefaultUser; }
            set { m_DefaultUser = value; }
        }
        private string m_DefaultPassword;
        public string DefaultPassword
        {
            get { return m_DefaultPassword; }
            set { m_DefaultPassword = value; }
        }

        private int m_PriratecHanle;
        public int PriratecHandle
        {
            get { return m_PriratecHanle; }
            set { m_PriratecHanle = value; }
        }
        #endregion

        //RSA私鑰(XML)(不得更改)
        private string RsaPrivateKey = @"RSA_PRIVATE_KEY_PLACEHOLDER";

        private string _loginType = "Group";
        private string _langId = "0";
        /// <summary>
        /// InitializeMain copies this into m_FlowRoleId once, so a role assigned after that call
        /// does not reach the flow fields.
        /// </summary>
        private string _roleId = "0";
        private string _caseId = "";
        private string m_FlowUser = "";
        private string m_FlowRoleId = "";
        private string m_PosPgm = "";

        #region 用來紀錄OutLook Bar點哪個Page
        /// <summary>
        /// InitializeMain fills these from the DefaultGroup and DefaultModule settings only for
        /// non-POS, non-embedded sessions and only when DefaultGroup is non-empty. A DefaultModule
        /// set without a DefaultGroup is ignored.
        /// </summary>
        private string curCategroy = "";
        private string curModule = "";
        #endregion

        private string _usrNm = string.Empty;
        private string _usrId = string.Empty;
        private bool m_isCustHd = true;
        private int _selectCompIndex = -1;
        private string m_LoginTypeName = string.Empty;
        private string m_compName = string.Empty;
        private string _urlBI = string.Empty;

        private int _formTitleHeight;
        private bool _isopenning;
        private AppContainer _ecContainer;
        private bool _createProcess;

        private string _posIndustryMode;
        private bool m_IsAutoLogin = false;
        public bool IsAutoLogin
        {
            get { return m_IsAutoLogin; }
            set { m_IsAutoLogin = value; }
        }

        public bool IsCloud { get; set; }

        private DataTable _dtMenu = null;

        #region 控制項
        private System.ComponentModel.IContainer components;
        private StatusStrip tssMain;
        private ToolStripStatusLabel lblLogInfo;
        private MenuStrip mnuMain;
        private CMenuStripManager menuStripManager1;
        private ToolStrip tlMain;
        private ToolStripComboBox tlSelectForm;
        private ToolStripSeparator toolStripSeparator1;
        private CPanel panMain;
        private ToolStripButton tlClose;
        private CPanel panControlPanel;
        private System.Windows.Forms.Timer tmQuickLoopProcess;
        private System.Windows.Forms.Timer tmSlowLoopProcess;
        private Panel pnlAll;
        private ToolStripButton Arrow;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbOSK;
        private CPanel pnlPos;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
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
        private TableLayoutPanel tableLayoutPanel5;
        private PictureBox pbSale;
        private PictureBox pbTouch;
        private PictureBox pbSB;
        private PictureBox pbPC;
        private PictureBox pbIC;
        private PictureBox pbDef;
        private PictureBox pbCard;
        private PictureBox pbMember;
        private PictureBox pbJB;
        private PictureBox pbClose;
        private CTabControl tabPage;
        private CLabel lblIzQuick;
        private CLabel lblSoQuick;
        private CLabel lblPosQuick;
        private PictureBox pbIzQuick;
        private PictureBox pbSoQuick;
        private PictureBox pbPosQuick;
        private ToolStripButton tsbIE;
        private ToolStripButton tsbCache;
        private Panel pnlOffline;
        private Panel pnlOnline;
        private ToolStripLabel tslLicenseHint;
        private ToolStripComboBox tscbSelectComp;
        private ToolStripLabel tslSelectComp;
        private ToolStripButton tsbReset;
        private ToolStripButton tsbHelp;
        private ToolStripButton tsB2cReset;
        private CListBox menu_list;
        private CPanel pnl_menu;
        private Panel pnlPosNew;
        private Panel panel3;
        private PictureBox pictureBox1;
        private Panel panel2;
        private PictureBox titlePOS0;
        private Panel panel1;
        private PictureBox titlePOS2;
        private PictureBox titlePOS1;
        private ToolStripButton tsbTest;
        private ToolStripButton tsbBI;
        private CPanel pnlBottom;
        private CPanel pnlBottomRight;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbFont;
        private ToolStripButton tsbDownload;
        #endregion

        #region Function

        //建構子
        public CMMain()
        {
            // The menu table is keyed on PGM, so adding a second row with the same program code
            // throws a ConstraintException instead of listing it twice. SORT is Int16, which
            // limits sort values to -32768..32767.
            _dtMenu = new DataTable();
            _dtMenu.Columns.Add("PGM", typeof(string));
            _dtMenu.Columns.Add("NAME", typeof(string));
            _dtMenu.Columns.Add("PY", typeof(string));
            _dtMenu.Columns.Add("SORT", typeof(Int16));
            _dtMenu.PrimaryKey = new DataColumn[] { _dtMenu.Columns["PGM"] };
            // This call creates the designer controls, so every line below that touches panMain,
            // tabPage, tsbIE or the toolbar fonts must stay after it.
            InitializeComponent();
            panMain.Dock = DockStyle.Fill;

            // m_SetParentMode is still false during construction, so this branch always runs.
            // Setting SetParentMode later does not remove the owner-draw wiring.
            if (!m_SetParentMode)
            {
                tabPage.DrawItem += new DrawItemEventHandler(tabPage_DrawItem);
                tabPage.DrawMode = TabDrawMode.OwnerDrawFixed;
                // Horizontal padding of CLOSE_SIZE widens each tab so the close box fits beside
                // the text. FontSetup replaces this with 20 when the theme is large.
                tabPage.Padding = new Point(CLOSE_SIZE, 0);
                // The close-box test runs on mouse release, through the handler named
                // tabPage_MouseDown.
                tabPage.MouseUp += new MouseEventHandler(tabPage_MouseDown);
            }
            // A configured online service address hides the tsbIE button. An empty or missing
            // setting leaves the button shown.
            if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]))
            {
                tsbIE.Visible = false;
            }

            FontSetup();
            this.tsbFont.Click += new EventHandler(TsbFont_Click);
        }   //End Function

        /// <summary>
        /// Reads AppTheme on every call, so calling it again applies a changed theme font to the
        /// toolbar, pickers, menu list, tabs and status label, and refreshes _systemFont.
        /// </summary>
        private void FontSetup()
        {
            _systemFont = AppTheme.Font;
            this.tlMain.Font = AppTheme.Font;
            this.tlSelectForm.Font = AppTheme.Font;
            this.tslSelectComp.Font = AppTheme.Font;
            this.tscbSelectComp.Font = AppTheme.Font;
            this.menu_list.Font = AppTheme.Font;
            this.tabPage.Font = AppTheme.Font;
            this.lblLogInfo.Font = AppTheme.Font;
            if (AppTheme.IsLarge)
            {
                this.tabPage.Padding = new Point(20, 0);
            }
        }

        /// <summary>
        /// 關閉Page CLOSE按鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabPage_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Any exception while painting is swallowed, so a failure leaves that tab partly or
            // wholly unpainted instead of crashing the window.
            try
            {
                // This tab rectangle positions the text, and after offsetting it becomes the close
                // box.
                Rectangle btnRect = tabPage.GetTabRect(e.Index);
                Brush tabText = SystemBrushes.ControlText;
                // The selected tab gets a light gray background with blue text. Other tabs get
                // white with the system text color.
                if (e.Index == tabPage.SelectedIndex)
                {
                    e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
                    tabText = Brushes.Blue;
                }
                else
                {
                    e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                }

                e.Graphics.DrawString(tabPage.TabPages[e.Index].Text, tabPage.Font, tabText, btnRect.X + 2, btnRect.Y + 4);

                // The first tab, index 0, never gets a close box, so the home page cannot be
                // closed from the tab strip.
                if (e.Index != 0)//非首页
                {
                    using (Pen LinePen = new Pen(Color.Black))
                    {
                        // Worked example: a tab at X=100, Y=2, Width=80 gives a 14x14 box at
                        // X=163, Y=4, ending 3 pixels inside the tab's right edge.
                        // tabPage_MouseDown repeats this same arithmetic for its hit test.
                        btnRect.Offset(btnRect.Width - 17, 2);
                        btnRect.Width = CLOSE_SIZE;
                        btnRect.Height = CLOSE_SIZE;
                        e.Graphics.DrawRectangle(LinePen, btnRect);
                    }
                    // The theme color appears whenever the state has the Selected flag. Any other
                    // state gets dark gray.
                    Color BackColor = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? AppTheme.ButtonDefaultForeColor : Color.DarkGray;
                    using (Brush lpBrush = new SolidBrush(BackColor))
                    {
                        e.Graphics.FillRectangle(lpBrush, btnRect);
                    }

                    using (Pen linePen = new Pen(Color.White))
                    {
                        // Two white diagonals, inset 3 pixels from the box corners, draw the X
                        // mark.
                        Point point11 = new Point(btnRect.X + 3, btnRect.Y + 3);
                        Point point12 = new Point(btnRect.X + btnRect.Width - 3, btnRect.Y + btnRect.Height - 3);
                        e.Graphics.DrawLine(linePen, point11, point12);
                        Point point21 = new Point(btnRect.X + 3, btnRect.Y + btnRect.Height - 3);
                        Point point22 = new Point(btnRect.X + btnRect.Width - 3, btnRect.Y + 3);
                        e.Graphics.DrawLine(linePen, point21, point22);
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Page_Close按鈕的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabPage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The hit test uses the selected tab's rectangle. By release time the press has
                // already selected the tab under the cursor.
                int x = e.X, y = e.Y;
                Rectangle closeButton = tabPage.GetTabRect(tabPage.SelectedIndex);
                // When the program picker has no selection and has an item at the selected tab's
                // index, the picker is synced to that index and the menu list is hidden. This
                // pairs picker item i with tab i.
                if (tlSelectForm.SelectedIndex == -1 && tlSelectForm.ComboBox.Items.Count > tabPage.SelectedIndex)
                {
                    tlSelectForm.SelectedIndex = tabPage.SelectedIndex;
                    pnl_menu.Visible = false;
                    menu_list.Visible = false;
                }
                closeButton.Offset(closeButton.Width - 17, 2);
                closeButton.Width = CLOSE_SIZE;
                closeButton.Height = CLOSE_SIZE;
                // Strict comparisons exclude the box's border pixels. With the example box
                // spanning X=163..177, a release at x=163 does not close the tab, but x=164 does.
                bool isClose = x > closeButton.X && x < closeButton.Right && y > closeButton.Y && y < closeButton.Bottom;
                if (isClose)
                {
                    // Closing is delegated to tlClose_Click, which receives the tab control as
                    // sender along with the mouse arguments.
                    tlClose_Click(sender, e);
                }
            }
        }

        #region 畫面的Function
        //程式最初的設定
        private void InitializeMain()
        {
            //解使用者目錄架構
            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Online)
            {
                // Online POS sessions hide the navigation panel, but the flow menu is still docked
                // into pnlOnline below.
                if (String.Compare(m_PrdType, "POS", true) == 0)
                {
                    pnlAll.Visible = false;
                }
                pnlOffline.Visible = false;
                pnlOnline.Visible = true;
                pnlOnline.Dock = DockStyle.Fill;

                // The flow menu instance is created with the form and here docked to fill the
                // online panel.
                m_CMFlowMenu.Dock = DockStyle.Fill;
                m_CMFlowMenu.Parent = pnlOnline;
                pnlOnline.Controls.Add(m_CMFlowMenu);

            }
            else
            {
                pnlOnline.Visible = false;
                pnlOffline.Visible = true;
                pnlOffline.Dock = DockStyle.Fill;
            }

            // The program picker is set up before the outlook bar and before the default program
            // opens.
            SetSelectForm(); //設定選單金鑰匙

            // Embedded mode takes precedence over POS and hides both panels whatever the product
            // type. Only non-POS, non-embedded sessions make pnlAll visible.
            if (m_SetParentMode)
            {
                pnlAll.Visible = false;
                panControlPanel.Visible = false;
            }
            else if (String.Compare(m_PrdType, "POS", true) != 0)
            {
                if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["DefaultGroup"]))
                {

                    curCategroy = ConfigHelper.AppSettings["DefaultGroup"];
                    curModule = ConfigHelper.AppSettings["DefaultModule"];
                }
                pnlAll.Visible = true;
            }

            // Language ids 0, 1 and 2 get an editable picker so a program can be typed in. Every
            // other id gets a list-only picker.
            if (LanguageHelper.CurrentLangID == "0" || LanguageHelper.CurrentLangID == "1" || LanguageHelper.CurrentLangID == "2")
            {
                tlSelectForm.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                tlSelectForm.DropDownStyle = ComboBoxStyle.DropDownList;
            }

            // The flow identity is captured from the current role and the logged-in user at this
            // moment.
            m_FlowRoleId = _roleId;
            m_FlowUser = LoginUserHelper.USERID;


            // The navigation bar must exist before the default program opens below.
            CreateOutlookBar();

            //根據登入畫面 直接開啟相關頁面
            if (!string.IsNullOrEmpty(m_DefaultPGM) && !string.IsNullOrEmpty(m_DefaultUser))
            {
                string menuLevel = string.Empty;
                // The index must be above 0, so a value that starts with "[,]" is passed whole to
                // OpenForm with an empty level.
                int index = m_DefaultPGM.IndexOf("[,]");
                if (index > 0)
                {
                    menuLevel = m_DefaultPGM.Substring(index + 3, m_DefaultPGM.Length - index - 3);
                    m_DefaultPGM = m_DefaultPGM.Substring(0, index);
                }
                // Auto-open needs both a default program and a default user. Without either one,
                // no program tab opens at startup.
                OpenForm(m_DefaultPGM, menuLevel);
            }

            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Online)
            {
                // The user type name is fetched only when online. Offline it keeps its earlier
                // value, which is empty on the first run.
                m_LoginTypeName = GetUserType();
            }

            SetShowInfo("");
            // The quick timer is enabled last, so its checks start only after the menus and the
            // default program are in place.
            tmQuickLoopProcess.Enabled = true; //啟動Timer檢查資料
        }   //End Function
        /// <summary>
        /// The body is empty, so closing the form runs no cleanup of its own here.
        /// </summary>
        private void CMMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }
        #endregion
        #endregion
    }
}
