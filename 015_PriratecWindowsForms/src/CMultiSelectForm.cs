/*
 * Runs a two-list picker dialog that returns a semicolon-separated set of values. The rows come
 * either from the table the caller passes in or from a query-window configuration that DoSQLPaging
 * loads. BindData splits those rows into an available table and a selected table with the same
 * Index/Text/Value shape. The move handlers copy rows between the two tables, FilterItems narrows
 * one list by text, and the context menu reorders selected rows. On load, optional quick-filter
 * radio buttons are built, and choosing one reloads and rebinds through mnuRefresh_Click.
 * Confirming joins the selected Values into returnValue and sets DialogResult to Yes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ControlUtils;
using Priratec.Global;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    #region class CMultiSelectForm

    public class CMultiSelectForm : CForm
    {
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CButtonXP btnClose;
        private CButtonXP btnSubmit;
        private CListBox lstUnSelect;
        private CListBox lstSelect;
        private CGroupBox gbUnSelect;
        private CGroupBox gbSelect;
        private ContextMenu cmSelect;
        private MenuItem mnuUp;
        private MenuItem mnuDown;
        private MenuItem mnuTop;
        private MenuItem mnuBottom;
        /// <summary>
        /// Source table whose rows become list items; either set by the caller or replaced by
        /// DoSQLPaging.
        /// </summary>
        private DataTable dataSource;
        /// <summary>
        /// Semicolon-separated values that serve both ways: on bind they pick the rows that start
        /// in the selected list, and on submit they are rebuilt from the selected list.
        /// </summary>
        private string returnValue = string.Empty;
        /// <summary>
        /// Column whose string form becomes each item's Value; if empty after loading, DoSQLPaging
        /// falls back to the first primary-key column or the first column.
        /// </summary>
        private string selectField = string.Empty;
        /// <summary>
        /// Columns whose values GetDisplayText combines into an item's Text; BindData is skipped
        /// while this is null or empty.
        /// </summary>
        private string[] displayFields;
        private string displayFormat = string.Empty;
        /// <summary>
        /// Backing tables for the two lists; both are recreated by every BindData call and keyed on
        /// Value.
        /// </summary>
        private DataTable unSelectTable;
        private DataTable selectTable;
        /// <summary>
        /// Key into QueryWinHelper.ItemManager; required for loading when CreateByTextBox is set.
        /// </summary>
        private string queryWinID = string.Empty;
        /// <summary>
        /// Extra filter used only for non-local sources, combined with the quick filter.
        /// </summary>
        private string sqlWhere = string.Empty;
        /// <summary>
        /// Extra row filter used only for local-file sources, combined with the source's own filter
        /// and the quick filter.
        /// </summary>
        private string rowFilter = string.Empty;
        private string pgm = string.Empty;
        /// <summary>
        /// Condition of the checked quick-filter button; empty for the "all" button, whose Tag is
        /// an empty string.
        /// </summary>
        private string quickFilter = string.Empty;
        /// <summary>
        /// Expanded height restored by btnTurnOn1_Click; recalculated on load from the last row of
        /// generated quick-filter buttons.
        /// </summary>
        private int quickConditionHeight = 16;
        private string quickCondition = string.Empty;
        /// <summary>
        /// Set by DoSQLPaging once a configured source yields a table, so Load does not fetch
        /// again.
        /// </summary>
        private bool isDataLoaded;

        /// <summary>
        /// Selects the query-window configuration that DoSQLPaging and the quick-filter layout
        /// read.
        /// </summary>
        public String QueryWinID
        {
            get
            {
                return this.queryWinID;
            }
            set
            {
                this.queryWinID = value;
            }
        }

        /// <summary>
        /// Appended with AND to the local source's filter; has no effect on SQL sources.
        /// </summary>
        public String RowFilter
        {
            get
            {
                return this.rowFilter;
            }
            set
            {
                this.rowFilter = value;
            }
        }
        /// <summary>
        /// Starting WHERE fragment for SQL sources before the quick filter and department filter
        /// are added.
        /// </summary>
        public String SQLWhere
        {
            get
            {
                return this.sqlWhere;
            }
            set
            {
                this.sqlWhere = value;
            }
        }
        /// <summary>
        /// 要显示的顯示字段
        /// </summary>
        public String DisplayFormat
        {
            get
            {
                return this.displayFormat;
            }
            set
            {
                this.displayFormat = value;
            }
        }

        /// <summary>
        /// 返回的值
        /// </summary>
        public String ReturnValue
        {
            get
            {
                return this.returnValue;
            }
            set
            {
                this.returnValue = value;
            }
        }

        /// <summary>
        /// 數據源
        /// </summary>
        public DataTable DataSource
        {
            get
            {
                return this.dataSource;
            }
            set
            {
                this.dataSource = value;
            }
        }

        /// <summary>
        /// 選中的值顯示的字段
        /// </summary>
        public String SelectField
        {
            get
            {
                return this.selectField;
            }
            set
            {
                this.selectField = value;
            }
        }

        /// <summary>
        /// 顯示的字段名
        /// </summary>
        public String[] DisplayFields
        {
            get
            {
                return this.displayFields;
            }
            set
            {
                this.displayFields = value;
            }
        }
        /// <summary>
        /// Stored value only; no shown method reads it.
        /// </summary>
        public string PGM
        {
            get
            {
                return this.pgm;
            }
            set { this.pgm = value; }
        }
        /// <summary>
        /// When true, Load and refresh fetch data themselves through DoSQLPaging instead of relying
        /// on DataSource.
        /// </summary>
        public bool CreateByTextBox;
        /// <summary>
        /// 窗口初始化
        /// </summary>
        public CMultiSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 多選窗口參數重置
        /// </summary>
        /// <param name="DataSource">數據源</param>
        /// <param name="SelectField">選中值顯示的字段</param>
        /// <param name="DisplayFields">顯示的字段</param>
        /// <param name="DisplayFormat">顯示字段的格式</param>
        /// <param name="Value">多選的值集合</param>
        public CMultiSelectForm(DataTable DataSource, String SelectField, String[] DisplayFields, String DisplayFormat, String Value)
        {
            InitializeComponent();
            // Fields are only stored here; nothing is bound until Load calls BindData.
            this.dataSource = DataSource;
            this.selectField = SelectField;
            this.displayFields = DisplayFields;
            this.displayFormat = DisplayFormat;
            this.returnValue = Value;
        }
        /// <summary>
        /// When true, BindData adds a synthetic "IsNull" item so a missing value can be picked like
        /// any other.
        /// </summary>
        private bool hasNullValue;
        public bool HasNullValue
        {
            get { return this.hasNullValue; }
            set { this.hasNullValue = value; }
        }
        /// <summary>
        /// Controls declared here and near the end of the class are created and laid out in
        /// InitializeComponent.
        /// </summary>
        CPanel panMain;
        CGroupBox gbCustomCondition;
        CButtonXP btnSearch;
        CLabel lblCondition;
        CTextBox txtCondition;
        CCheckBox chkFuzzy;
        CRadioButton rdoSelect;
        CRadioButton rdoUnSelect;
        CInertButton btnTurnOn;
        CPanel cPanel3;
        CPanel panBotton;
        CButtonXP btnAllUnSelect;
        CButtonXP btnUnSelect;
        CButtonXP btnSelect;
        CButtonXP btnAllSelect;
        CPanel panSelect;
        CPanel panUnSelect;
        /// <summary>
        /// 窗口次化专用方法
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new CPanel();
            this.panMain = new CPanel();
            this.cPanel4 = new CPanel();
            this.cPanel3 = new CPanel();
            this.panBotton = new CPanel();
            this.btnAllUnSelect = new CButtonXP();
            this.btnUnSelect = new CButtonXP();
            this.btnSelect = new CButtonXP();
            this.btnAllSelect = new CButtonXP();
            this.panUnSelect = new CPanel();
            this.gbUnSelect = new CGroupBox();
            this.lstUnSelect = new CListBox();
            this.panSelect = new CPanel();
            this.gbSelect = new CGroupBox();
            this.lstSelect = new CListBox();
            this.cmSelect = new ContextMenu();
            this.mnuTop = new MenuItem();
            this.mnuUp = new MenuItem();
            this.mnuDown = new MenuItem();
            this.mnuBottom = new MenuItem();
            this.panCustomCondition = new CPanel();
            this.gbQuickCondition = new CGroupBox();
            this.btnTurnOn1 = new CInertButton();
            this.rdoAll = new CRadioButton();
            this.gbCustomCondition = new CGroupBox();
            this.btnTurnOn = new CInertButton();
            this.btnSearch = new CButtonXP();
            this.lblCondition = new CLabel();
            this.txtCondition = new CTextBox();
            this.chkFuzzy = new CCheckBox();
            this.rdoSelect = new CRadioButton();
            this.rdoUnSelect = new CRadioButton();
            this.cPanel2 = new CPanel();
            this.btnClose = new CButtonXP();
            this.btnSubmit = new CButtonXP();
            this.mnuMain = new CMainMenu();
            this.mnuRefresh = new MenuItem();
            this.cPanel1.SuspendLayout();
            this.panMain.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.panBotton.SuspendLayout();
            this.panUnSelect.SuspendLayout();
            this.gbUnSelect.SuspendLayout();
            this.panSelect.SuspendLayout();
            this.gbSelect.SuspendLayout();
            this.panCustomCondition.SuspendLayout();
            this.gbQuickCondition.SuspendLayout();
            this.gbCustomCondition.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.panMain);
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Dock = DockStyle.Fill;
            this.cPanel1.Location = new Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new Size(526, 422);
            this.cPanel1.TabIndex = 99;
            // 
            // panMain
            // 
            this.panMain.BackColor = Color.FromArgb(241, 241, 241);
            this.panMain.BorderStyle = BorderStyle.FixedSingle;
            this.panMain.Controls.Add(this.cPanel4);
            this.panMain.Controls.Add(this.panCustomCondition);
            this.panMain.Controls.Add(this.gbCustomCondition);
            this.panMain.Dock = DockStyle.Fill;
            this.panMain.Location = new Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new Size(526, 386);
            this.panMain.TabIndex = 99;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel4.Controls.Add(this.cPanel3);
            this.cPanel4.Dock = DockStyle.Fill;
            this.cPanel4.Location = new Point(0, 124);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new Size(524, 260);
            this.cPanel4.TabIndex = 31;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.panBotton);
            this.cPanel3.Controls.Add(this.panUnSelect);
            this.cPanel3.Controls.Add(this.panSelect);
            this.cPanel3.Dock = DockStyle.Fill;
            this.cPanel3.Location = new Point(0, 0);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new Size(524, 260);
            this.cPanel3.TabIndex = 29;
            // 
            // panBotton
            // 
            this.panBotton.BackColor = Color.FromArgb(241, 241, 241);
            this.panBotton.Controls.Add(this.btnAllUnSelect);
            this.panBotton.Controls.Add(this.btnUnSelect);
            this.panBotton.Controls.Add(this.btnSelect);
            this.panBotton.Controls.Add(this.btnAllSelect);
            this.panBotton.Dock = DockStyle.Fill;
            this.panBotton.Location = new Point(240, 0);
            this.panBotton.Name = "panBotton";
            this.panBotton.Size = new Size(44, 260);
            this.panBotton.TabIndex = 5;
            // 
            // btnAllUnSelect
            // 
            this.btnAllUnSelect.AdjustImageLocation = new Point(0, 0);
            this.btnAllUnSelect.Location = new Point(9, 197);
            this.btnAllUnSelect.Name = "btnAllUnSelect";
            this.btnAllUnSelect.Size = new Size(24, 26);
            this.btnAllUnSelect.TabIndex = 3;
            this.btnAllUnSelect.Text = "|<";
            this.btnAllUnSelect.Click += new EventHandler(this.btnAllUnSelect_Click);
            // 
            // btnUnSelect
            // 
            this.btnUnSelect.AdjustImageLocation = new Point(0, 0);
            this.btnUnSelect.Location = new Point(9, 163);
            this.btnUnSelect.Name = "btnUnSelect";
            this.btnUnSelect.Size = new Size(24, 26);
            this.btnUnSelect.TabIndex = 2;
            this.btnUnSelect.Text = "<";
            this.btnUnSelect.Click += new EventHandler(this.btnUnSelect_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.AdjustImageLocation = new Point(0, 0);
            this.btnSelect.Location = new Point(9, 103);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(24, 26);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = ">";
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // btnAllSelect
            // 
            this.btnAllSelect.AdjustImageLocation = new Point(0, 0);
            this.btnAllSelect.Location = new Point(9, 69);
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Size = new Size(24, 25);
            this.btnAllSelect.TabIndex = 0;
            this.btnAllSelect.Text = ">|";
            this.btnAllSelect.Click += new EventHandler(this.btnAllSelect_Click);
            // 
            // panUnSelect
            // 
            this.panUnSelect.BackColor = Color.FromArgb(241, 241, 241);
            this.panUnSelect.Controls.Add(this.gbUnSelect);
            this.panUnSelect.Dock = DockStyle.Left;
            this.panUnSelect.Location = new Point(0, 0);
            this.panUnSelect.Name = "panUnSelect";
            this.panUnSelect.Size = new Size(240, 260);
            this.panUnSelect.TabIndex = 3;
            // 
            // gbUnSelect
            // 
            this.gbUnSelect.Controls.Add(this.lstUnSelect);
            this.gbUnSelect.Dock = DockStyle.Fill;
            this.gbUnSelect.Location = new Point(0, 0);
            this.gbUnSelect.Name = "gbUnSelect";
            this.gbUnSelect.Size = new Size(240, 260);
            this.gbUnSelect.TabIndex = 0;
            this.gbUnSelect.TabStop = false;
            this.gbUnSelect.Text = "可选项";
            // 
            // lstUnSelect
            // 
            this.lstUnSelect.Dock = DockStyle.Fill;
            this.lstUnSelect.HorizontalScrollbar = true;
            this.lstUnSelect.ItemHeight = 16;
            this.lstUnSelect.Location = new Point(3, 18);
            this.lstUnSelect.Name = "lstUnSelect";
            this.lstUnSelect.SelectionMode = SelectionMode.MultiExtended;
            this.lstUnSelect.Size = new Size(234, 239);
            this.lstUnSelect.TabIndex = 0;
            this.lstUnSelect.DoubleClick += new EventHandler(this.lstUnSelect_DoubleClick);
            this.lstUnSelect.KeyDown += new KeyEventHandler(this.lstUnSelect_KeyDown);
            // 
            // panSelect
            // 
            this.panSelect.BackColor = Color.FromArgb(241, 241, 241);
            this.panSelect.Controls.Add(this.gbSelect);
            this.panSelect.Dock = DockStyle.Right;
            this.panSelect.Location = new Point(284, 0);
            this.panSelect.Name = "panSelect";
            this.panSelect.Size = new Size(240, 260);
            this.panSelect.TabIndex = 4;
            // 
            // gbSelect
            // 
            this.gbSelect.Controls.Add(this.lstSelect);
            this.gbSelect.Dock = DockStyle.Fill;
            this.gbSelect.Location = new Point(0, 0);
            this.gbSelect.Name = "gbSelect";
            this.gbSelect.Size = new Size(240, 260);
            this.gbSelect.TabIndex = 0;
            this.gbSelect.TabStop = false;
            this.gbSelect.Text = "已选项";
            // 
            // lstSelect
            // 
            this.lstSelect.ContextMenu = this.cmSelect;
            this.lstSelect.Dock = DockStyle.Fill;
            this.lstSelect.HorizontalScrollbar = true;
            this.lstSelect.ItemHeight = 16;
            this.lstSelect.Location = new Point(3, 18);
            this.lstSelect.Name = "lstSelect";
            this.lstSelect.SelectionMode = SelectionMode.MultiExtended;
            this.lstSelect.Size = new Size(234, 239);
            this.lstSelect.TabIndex = 0;
            this.lstSelect.DoubleClick += new EventHandler(this.lstSelect_DoubleClick);
            this.lstSelect.KeyDown += new KeyEventHandler(this.lstSelect_KeyDown);
            // 
            // cmSelect
            // 
            this.cmSelect.MenuItems.AddRange(new MenuItem[] {
            this.mnuTop,
            this.mnuUp,
            this.mnuDown,
            this.mnuBottom});
            this.cmSelect.Popup += new EventHandler(this.cmSelect_Popup);
            // 
            // mnuTop
            // 
            this.mnuTop.Index = 0;
            this.mnuTop.Text = "置顶";
            this.mnuTop.Click += new EventHandler(this.mnuMove_Click);
            // 
            // mnuUp
            // 
            this.mnuUp.Index = 1;
            this.mnuUp.Text = "上移";
            this.mnuUp.Click += new EventHandler(this.mnuMove_Click);
            // 
            // mnuDown
            // 
            this.mnuDown.Index = 2;
            this.mnuDown.Text = "下移";
            this.mnuDown.Click += new EventHandler(this.mnuMove_Click);
            // 
            // mnuBottom
            // 
            this.mnuBottom.Index = 3;
            this.mnuBottom.Text = "置底";
            this.mnuBottom.Click += new EventHandler(this.mnuMove_Click);
            // 
            // panCustomCondition
            // 
            this.panCustomCondition.BackColor = Color.FromArgb(241, 241, 241);
            this.panCustomCondition.Controls.Add(this.gbQuickCondition);
            this.panCustomCondition.Dock = DockStyle.Top;
            this.panCustomCondition.Location = new Point(0, 77);
            this.panCustomCondition.Name = "panCustomCondition";
            this.panCustomCondition.Size = new Size(524, 47);
            this.panCustomCondition.TabIndex = 30;
            this.panCustomCondition.Visible = false;
            // 
            // gbQuickCondition
            // 
            this.gbQuickCondition.Controls.Add(this.btnTurnOn1);
            this.gbQuickCondition.Controls.Add(this.rdoAll);
            this.gbQuickCondition.Dock = DockStyle.Fill;
            this.gbQuickCondition.Location = new Point(0, 0);
            this.gbQuickCondition.Name = "gbQuickCondition";
            this.gbQuickCondition.Size = new Size(524, 47);
            this.gbQuickCondition.TabIndex = 0;
            this.gbQuickCondition.TabStop = false;
            this.gbQuickCondition.Text = "过滤区域";
            // 
            // btnTurnOn1
            // 
            this.btnTurnOn1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnTurnOn1.Location = new Point(500, -1);
            this.btnTurnOn1.Name = "btnTurnOn1";
            this.btnTurnOn1.Size = new Size(16, 15);
            this.btnTurnOn1.TabIndex = 3;
            this.btnTurnOn1.Text = "-";
            this.btnTurnOn1.Click += new EventHandler(this.btnTurnOn1_Click);
            // 
            // rdoAll
            // 
            this.rdoAll.Checked = true;
            this.rdoAll.Location = new Point(16, 15);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rdoAll.Size = new Size(70, 26);
            this.rdoAll.TabIndex = 0;
            this.rdoAll.TabStop = true;
            this.rdoAll.Tag = "";
            this.rdoAll.Text = "所有";
            this.rdoAll.UseCompatibleTextRendering = true;
            this.rdoAll.CheckedChanged += new EventHandler(this.QuickFilter_CheckedChanged);
            // 
            // gbCustomCondition
            // 
            this.gbCustomCondition.Controls.Add(this.btnTurnOn);
            this.gbCustomCondition.Controls.Add(this.btnSearch);
            this.gbCustomCondition.Controls.Add(this.lblCondition);
            this.gbCustomCondition.Controls.Add(this.txtCondition);
            this.gbCustomCondition.Controls.Add(this.chkFuzzy);
            this.gbCustomCondition.Controls.Add(this.rdoSelect);
            this.gbCustomCondition.Controls.Add(this.rdoUnSelect);
            this.gbCustomCondition.Dock = DockStyle.Top;
            this.gbCustomCondition.Location = new Point(0, 0);
            this.gbCustomCondition.Name = "gbCustomCondition";
            this.gbCustomCondition.Size = new Size(524, 77);
            this.gbCustomCondition.TabIndex = 28;
            this.gbCustomCondition.TabStop = false;
            this.gbCustomCondition.Text = "查找";
            // 
            // btnTurnOn
            // 
            this.btnTurnOn.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnTurnOn.Location = new Point(500, 0);
            this.btnTurnOn.Name = "btnTurnOn";
            this.btnTurnOn.Size = new Size(16, 15);
            this.btnTurnOn.TabIndex = 11;
            this.btnTurnOn.Text = "-";
            this.btnTurnOn.Click += new EventHandler(this.btnTurnOn_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.AdjustImageLocation = new Point(0, 0);
            this.btnSearch.Location = new Point(453, 44);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(56, 25);
            this.btnSearch.TabIndex = 10;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // lblCondition
            // 
            this.lblCondition.BorderColor = Color.Empty;
            this.lblCondition.Location = new Point(16, 43);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Size = new Size(64, 25);
            this.lblCondition.TabIndex = 9;
            this.lblCondition.Text = "查找内容";
            this.lblCondition.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCondition.UseCompatibleTextRendering = true;
            // 
            // txtCondition
            // 
            this.txtCondition.BorderColor = Color.Empty;
            this.txtCondition.Enter2Tab = true;
            this.txtCondition.FormatNullText = true;
            this.txtCondition.Location = new Point(80, 44);
            this.txtCondition.Name = "txtCondition";
            this.txtCondition.Size = new Size(367, 22);
            this.txtCondition.TabIndex = 8;
            // 
            // chkFuzzy
            // 
            this.chkFuzzy.Checked = true;
            this.chkFuzzy.CheckState = CheckState.Checked;
            this.chkFuzzy.Location = new Point(343, 17);
            this.chkFuzzy.Name = "chkFuzzy";
            this.chkFuzzy.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkFuzzy.Size = new Size(104, 26);
            this.chkFuzzy.TabIndex = 7;
            this.chkFuzzy.Text = "模糊查询";
            this.chkFuzzy.UseCompatibleTextRendering = true;
            // 
            // rdoSelect
            // 
            this.rdoSelect.Location = new Point(162, 17);
            this.rdoSelect.Name = "rdoSelect";
            this.rdoSelect.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rdoSelect.Size = new Size(140, 26);
            this.rdoSelect.TabIndex = 6;
            this.rdoSelect.Text = "已选项区";
            this.rdoSelect.UseCompatibleTextRendering = true;
            // 
            // rdoUnSelect
            // 
            this.rdoUnSelect.Checked = true;
            this.rdoUnSelect.Location = new Point(16, 17);
            this.rdoUnSelect.Name = "rdoUnSelect";
            this.rdoUnSelect.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rdoUnSelect.Size = new Size(140, 26);
            this.rdoUnSelect.TabIndex = 5;
            this.rdoUnSelect.TabStop = true;
            this.rdoUnSelect.Text = "可选项区";
            this.rdoUnSelect.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel2.BorderStyle = BorderStyle.FixedSingle;
            this.cPanel2.Controls.Add(this.btnClose);
            this.cPanel2.Controls.Add(this.btnSubmit);
            this.cPanel2.Dock = DockStyle.Bottom;
            this.cPanel2.Location = new Point(0, 386);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new Size(526, 36);
            this.cPanel2.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new Point(0, 0);
            this.btnClose.Location = new Point(283, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 27);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new Point(0, 0);
            this.btnSubmit.BtnStyle = XPStyle.Primary;
            this.btnSubmit.Location = new Point(160, 4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(80, 27);
            this.btnSubmit.TabIndex = 0;
            this.btnSubmit.Text = "确定";
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // mnuRefresh
            // 
            this.mnuMain.MenuItems.AddRange(new MenuItem[] { this.mnuRefresh });
            this.mnuRefresh.Index = 0;
            this.mnuRefresh.Text = "刷新数据";
            this.mnuRefresh.Click += new EventHandler(this.mnuRefresh_Click);
            // 
            // CMultiSelectForm
            // 
            this.ClientSize = new Size(526, 422);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(542, 482);
            this.Menu = this.mnuMain;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(542, 482);
            this.Name = "CMultiSelectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.SubmitForm += new EventHandler(this.btnSubmit_Click);
            this.CloseForm += new EventHandler(this.btnClose_Click);
            this.Load += new EventHandler(this.CMultiSelectForm_Load);
            this.cPanel1.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.panBotton.ResumeLayout(false);
            this.panUnSelect.ResumeLayout(false);
            this.gbUnSelect.ResumeLayout(false);
            this.panSelect.ResumeLayout(false);
            this.gbSelect.ResumeLayout(false);
            this.panCustomCondition.ResumeLayout(false);
            this.gbQuickCondition.ResumeLayout(false);
            this.gbCustomCondition.ResumeLayout(false);
            this.gbCustomCondition.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 結構初始化
        /// </summary>
        /// <param name="table"></param>
        private void BindData(DataTable table)
        {
            //申明表結構
            this.unSelectTable = new DataTable("UnSelectDt");
            // CaseSensitive makes values differing only in letter case distinct keys; with Value
            // as primary key, a second row with the same Value string throws ConstraintException
            // on Add.
            this.unSelectTable.CaseSensitive = true;
            this.unSelectTable.Columns.Add("Index", typeof(Int32));
            this.unSelectTable.Columns.Add("Text", typeof(String));
            this.unSelectTable.Columns.Add("Value", typeof(String));
            this.unSelectTable.PrimaryKey = new DataColumn[] { this.unSelectTable.Columns["Value"] };

            this.selectTable = new DataTable("SelectDt");
            this.selectTable.CaseSensitive = true;
            this.selectTable.Columns.Add("Index", typeof(Int32));
            this.selectTable.Columns.Add("Text", typeof(String));
            this.selectTable.Columns.Add("Value", typeof(String));
            this.selectTable.PrimaryKey = new DataColumn[] { this.selectTable.Columns["Value"] };

            // Both tables were just created, so these clears run on empty tables.
            this.selectTable.Clear();
            this.unSelectTable.Clear();
            DataRow teCreateRow = null;
            // With no preset selection every row goes to the available list; otherwise preset
            // values are matched first and excluded from the available list afterwards.
            if (this.returnValue.Length > 0)
            {
                ArrayList p3Value = new ArrayList();
                //*********考虑到値可能在數據源其,所以要先過濾值,加入已選項中{============
                foreach (String v in this.returnValue.Split(';'))
                {
                    System.Text.StringBuilder sbFind = new System.Text.StringBuilder(this.selectField);
                    // "IsNull" is not looked up in the source; it is only recorded so the
                    // synthetic item below lands on the selected side.
                    if (v.Equals("IsNull"))
                    {
                        p3Value.Add(v);
                    }
                    else
                    {
                        // Builds a Select expression; string and DateTime columns are quoted with
                        // doubled single quotes, others are inserted raw, e.g. Code with O'Neil
                        // gives Code='O''Neil', and Qty with 5 gives Qty=5.
                        if (table.Columns[this.selectField].DataType == typeof(string) || table.Columns[this.selectField].DataType == typeof(DateTime))
                        {
                            sbFind.Append("='" + EscapeQuote(v) + "'");
                        }
                        else
                        {
                            sbFind.Append("=" + v);
                        }
                        DataRow[] arrFindRows = table.Select(sbFind.ToString());
                        if (arrFindRows != null && arrFindRows.Length > 0)
                        {
                            teCreateRow = this.selectTable.NewRow();
                            // Index numbers rows from 1 in insertion order; moved rows keep it,
                            // which is what lets the sorted available view restore their position.
                            teCreateRow["Index"] = this.selectTable.Rows.Count + 1;
                            teCreateRow["Text"] = this.GetDisplayText(arrFindRows[0]);
                            teCreateRow["Value"] = arrFindRows[0][this.selectField].ToString();
                            this.selectTable.Rows.Add(teCreateRow);
                            // Records the raw token, which the second pass compares against each
                            // row's value string to keep that row out of the available list.
                            p3Value.Add(v);
                        }
                    }
                }
                if (hasNullValue)
                {
                    // Puts the synthetic entry on the selected side only if "IsNull" was among the
                    // preset tokens.
                    DataTable dtnew = p3Value.Contains("IsNull") ? this.selectTable : this.unSelectTable;
                    teCreateRow = dtnew.NewRow();
                    teCreateRow["Index"] = dtnew.Rows.Count + 1;
                    teCreateRow["Text"] = "IsNull";
                    teCreateRow["Value"] = "IsNull";
                    dtnew.Rows.Add(teCreateRow);
                }
                //*********考虑到値可能在數據源其,所以要先過濾值,加入已選項中}============
                foreach (DataRow row in table.Rows)
                {
                    String p4CheckValue = row[this.selectField].ToString();
                    if (!p3Value.Contains(p4CheckValue))
                    {
                        teCreateRow = this.unSelectTable.NewRow();
                        teCreateRow["Index"] = this.unSelectTable.Rows.Count + 1;
                        teCreateRow["Text"] = this.GetDisplayText(row);
                        teCreateRow["Value"] = row[this.selectField].ToString();
                        this.unSelectTable.Rows.Add(teCreateRow);
                    }
                }
            }
            else
            {
                if (hasNullValue)
                {
                    teCreateRow = this.unSelectTable.NewRow();
                    teCreateRow["Index"] = this.selectTable.Rows.Count + 1;
                    teCreateRow["Text"] = "IsNull";
                    teCreateRow["Value"] = "IsNull";
                    this.unSelectTable.Rows.Add(teCreateRow);
                }
                foreach (DataRow row in table.Rows)
                {
                    teCreateRow = this.unSelectTable.NewRow();
                    teCreateRow["Index"] = this.unSelectTable.Rows.Count + 1;
                    teCreateRow["Text"] = this.GetDisplayText(row);
                    teCreateRow["Value"] = row[this.selectField].ToString();
                    this.unSelectTable.Rows.Add(teCreateRow);
                }
            }
            // Accepting marks every row unchanged so later Delete calls followed by AcceptChanges
            // remove rows outright.
            this.unSelectTable.AcceptChanges();
            this.selectTable.AcceptChanges();
            // Only the available view is sorted by Index; the selected table keeps insertion
            // order, which is the order the user arranges and the order submitted.
            this.unSelectTable.DefaultView.Sort = "Index";
            this.lstSelect.DataSource = this.selectTable;
            this.lstSelect.DisplayMember = "Text";
            this.lstSelect.ValueMember = "Value";

            // Binding the DefaultView lets the double-click handler index
            // unSelectTable.DefaultView directly with the list's SelectedIndex.
            this.lstUnSelect.DataSource = this.unSelectTable.DefaultView;
            this.lstUnSelect.DisplayMember = "Text";
            this.lstUnSelect.ValueMember = "Value";
            this.lstSelect.Refresh();
            this.lstUnSelect.Refresh();
        }
        /// <summary>
        /// Applies the search text as a RowFilter on the Text column of whichever list the radio
        /// buttons target and clears the filter on the other list, so only one side is filtered at
        /// a time.
        /// </summary>
        private void FilterItems()
        {
            if (this.lstUnSelect.DataSource != null && this.lstSelect.DataSource != null)
            {
                DataView FReadyTitle = this.lstUnSelect.DataSource as DataView;
                // The selected list is bound to the table itself, so its CurrencyManager list is
                // the table's DefaultView, which is the view the list displays.
                DataView FSelectTitle = ((this.BindingContext[this.lstSelect.DataSource] as CurrencyManager).List) as DataView;
                string searchText = EscapeQuote(this.txtCondition.Text);
                if (this.rdoUnSelect.Checked)
                {
                    FSelectTitle.RowFilter = "";
                    if (this.txtCondition.Text != "")
                    {
                        // Fuzzy mode matches a substring, e.g. "ab" gives Text Like '%ab%' with
                        // the text escaped by SingleSelectForm.EscapeLikeValue; exact mode gives
                        // Text ='ab' with quotes doubled. Empty text clears the filter.
                        FReadyTitle.RowFilter = this.chkFuzzy.Checked ? "Text Like '%" + SingleSelectForm.EscapeLikeValue(this.txtCondition.Text) + "%'" : "Text ='" + searchText + "'";
                    }
                    else
                    {
                        FReadyTitle.RowFilter = "";
                    }
                }
                else
                {
                    FReadyTitle.RowFilter = "";
                    if (this.txtCondition.Text != "")
                    {
                        FSelectTitle.RowFilter = this.chkFuzzy.Checked ? "Text Like '%" + SingleSelectForm.EscapeLikeValue(this.txtCondition.Text) + "%'" : "Text ='" + searchText + "'";
                    }
                    else
                    {
                        FSelectTitle.RowFilter = "";
                    }
                }
            }
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted filter or SQL literal, e.g. O'K
        /// becomes O''K; null passes through.
        /// </summary>
        private static string EscapeQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Produces an item's Text by joining the display columns with "-", e.g. Code A1 and Name
        /// Bolt give A1-Bolt; a non-empty displayFormat replaces that, with {n} taking the nth
        /// display column, so "{1} ({0})" gives Bolt (A1).
        /// </summary>
        private string GetDisplayText(DataRow row)
        {
            Int32 count = this.displayFields.Length;
            String[] values = new String[count];
            System.Text.StringBuilder strDisplay = new System.Text.StringBuilder();
            for (int i = 0; i < count; i++)
            {
                values[i] = row[this.displayFields[i]].ToString();
                if (strDisplay.Length == 0)
                {
                    strDisplay.Append(values[i]);
                }
                else
                {
                    strDisplay.Append("-" + values[i]);
                }
            }
            if (this.displayFormat.Length > 0)
            {
                return String.Format(this.displayFormat, values);
            }
            else
            {
                return strDisplay.ToString();
            }
        }
        /// <summary>
        /// 切換快速過濾條件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuickFilter_CheckedChanged(object sender, EventArgs e)
        {
            // A radio change fires for the button losing the check as well as the one gaining it;
            // only the newly checked one triggers a reload.
            CRadioButton button = (CRadioButton)sender;
            if (button.Checked)
            {
                // The button's Tag holds the filter condition; the "all" button's empty Tag clears
                // the quick filter.
                this.quickCondition = button.Tag.ToString();
                this.quickFilter = this.quickCondition;
                // Refreshing rebuilds both lists from returnValue, so moves made since the last
                // submit are not carried over.
                this.mnuRefresh_Click(sender, e);
            }
        }
        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CMultiSelectForm_Load(object sender, EventArgs e)
        {
            // Quick-filter buttons are generated only when the configured query window defines at
            // least one quick filter.
            if (!String.IsNullOrEmpty(this.queryWinID))
            {
                QueryWinItem item = QueryWinHelper.ItemManager[this.queryWinID];
                if (item != null && item.QuickFilters.Count > 0)
                {
                    int FWidth = this.panCustomCondition.ClientRectangle.Width;
                    using (Graphics g = this.CreateGraphics())
                    {
                        //橫排佈局
                        //-----------{ 加入默認的條件
                        Point FStartP = new Point(this.rdoAll.Location.X + this.rdoAll.Width + 4, this.rdoAll.Location.Y);
                        for (int i = 0; i < item.QuickFilters.Count; i++)
                        {
                            string text = string.Empty;
                            if (ResourceHelper.ResourceManager != null)
                            {
                                // A localized title is preferred; the raw title is used when there
                                // is no resource manager or the lookup comes back empty.
                                text = ResourceHelper.ResourceManager[item.QuickFilters[i].Title, false];
                            }
                            if (text == null || text.Length == 0)
                            {
                                text = item.QuickFilters[i].Title;
                            }
                            // Width is the measured text plus 24 px; a button that would pass the
                            // panel's right edge wraps to a new row 24 px lower at the "all"
                            // button's X.
                            int FWidthTmp = Convert.ToInt32(g.MeasureString(text, this.Font).Width) + 24;
                            if (FWidth < FStartP.X + FWidthTmp)
                            {
                                FStartP = new Point(this.rdoAll.Location.X, FStartP.Y + 24);
                            }
                            CRadioButton FButton = new CRadioButton();
                            FButton.Location = FStartP;
                            FButton.Size = new Size(FWidthTmp, 24);
                            FButton.TabStop = true;
                            FButton.Tag = item.QuickFilters[i].Condition;
                            FButton.Text = text;
                            // Checked is set before the CheckedChanged handler is attached, so a
                            // preset quick filter only records its condition here and does not
                            // trigger a reload during Load.
                            if (item.QuickFilters[i].Checked)
                            {
                                this.rdoAll.Checked = false;
                                FButton.Checked = item.QuickFilters[i].Checked;
                                this.quickCondition = FButton.Tag.ToString();
                                this.quickFilter = this.quickCondition;
                            }
                            FButton.CheckedChanged += new System.EventHandler(this.QuickFilter_CheckedChanged);
                            this.gbQuickCondition.Controls.Add(FButton);
                            // Advances past the button plus a 4 px gap, e.g. X 90 and width 74
                            // give the next X as 168.
                            FStartP = new Point(FStartP.X + FWidthTmp + 4, FStartP.Y);
                        }
                        //-----------} 加入默認的條件
                        this.quickConditionHeight = FStartP.Y + 26;
                        this.panCustomCondition.Visible = true;
                    }
                }
            }
            // isDataLoaded stops a second fetch when data was already loaded before the form was
            // shown.
            if (this.CreateByTextBox && !this.isDataLoaded)
            {
                if (this.queryWinID.Length > 0)
                {
                    DoSQLPaging(false);
                }
                else
                {
                    CMessageBox.Show("Error, the QueryWinID is empty.");
                }
            }
            // Binding needs a source, a value column and at least one display column; otherwise
            // the whole content panel is disabled rather than showing empty lists.
            if (this.dataSource != null && this.selectField.Length > 0 && this.displayFields != null && this.displayFields.Length > 0)
            {
                this.BindData(this.dataSource);
            }
            else
            {
                this.cPanel1.Enabled = false;
            }
            //本地化文字
            this.btnSubmit.Text = CResourceManager.GetValue("CQUERYFORM.SELECTBUTTONTEXT");
            this.btnClose.Text = CResourceManager.GetValue("CQUERYFORM.CLOSEBUTTONTEXT");
            this.gbSelect.Text = CResourceManager.GetValue("CMULTISELECTFORM.SELECTEDTEXT");
            this.gbUnSelect.Text = CResourceManager.GetValue("CMULTISELECTFORM.UNSELECTTEXT");
            this.mnuTop.Text = CResourceManager.GetValue("CMULTISELECTFORM.TOPTEXT");
            this.mnuUp.Text = CResourceManager.GetValue("CMULTISELECTFORM.UPTEXT");
            this.mnuDown.Text = CResourceManager.GetValue("CMULTISELECTFORM.DOWNTEXT");
            this.mnuBottom.Text = CResourceManager.GetValue("CMULTISELECTFORM.BOTTOMTEXT");
            this.gbCustomCondition.Text = CResourceManager.GetValue("CMULTISELECTFORM.GBCUSTOMCONDITION");
            this.rdoSelect.Text = CResourceManager.GetValue("CMULTISELECTFORM.RDOSELECT");
            this.rdoUnSelect.Text = CResourceManager.GetValue("CMULTISELECTFORM.RDOUNSELECT");
            this.chkFuzzy.Text = CResourceManager.GetValue("CMULTISELECTFORM.CHKFUZZY");
            this.lblCondition.Text = CResourceManager.GetValue("CMULTISELECTFORM.LBLCONDITION");
            this.btnSearch.Text = CResourceManager.GetValue("CMULTISELECTFORM.BTNSEARCH");
            this.mnuRefresh.Text = CResourceManager.GetValue("CQUERYFORM.MNUREFRESH");
            this.gbQuickCondition.Text = CResourceManager.GetValue("CQUERYFORM.CUSTOMCONDITION");
            this.rdoAll.Text = CResourceManager.GetValue("CQUERYFORM.ALL");

        }
        /// <summary>
        /// Puts focus on the select-all button each time the dialog is activated.
        /// </summary>
        protected override void OnActivated(EventArgs e)//得到焦點
        {
            base.OnActivated(e);
            this.btnAllSelect.Focus();
        }
        /// <summary>
        /// Fills dataSource from the query-window configuration and then defaults displayFields and
        /// selectField from the loaded table when they are unset. isRefresh forces the local data
        /// to reload before reading.
        /// </summary>
        protected virtual void DoSQLPaging(bool isRefresh)
        {
            this.isDataLoaded = false;
            String[] arrCol = null;
            LocalDataItem mDataItem = null;
            // isDataLoaded stays false when no configuration exists for queryWinID or no table
            // comes back.
            if (this.queryWinID != null && QueryWinHelper.ItemManager[this.queryWinID] != null)
            {
                QueryWinItem mItm = QueryWinHelper.ItemManager[this.queryWinID];
                if (mItm.SourceType == ESourceType.LOCALFILE)
                {
                    if (!string.IsNullOrEmpty(mItm.PageFields))
                    {
                        // PageFields, when present, later becomes the display column list if the
                        // caller gave none.
                        arrCol = mItm.PageFields.Split(new char[] { ',' });
                    }
                    LocalDataSource mds = (LocalDataSource)mItm.DataSource;
                    mDataItem = LocalDataHelper.GetItemByID(((LocalDataSource)mItm.DataSource).LocalDataID);
                    SqlDataSource mSds = ((QueryItem)mDataItem.QueryItems[0]).DataSource;
                    QueryItem mQItm = (QueryItem)mDataItem.QueryItems[0];
                    // When SeedFindFields is set, the local definition's SQL is run through
                    // CQueryDataHelper with the combined filter instead of reading cached local
                    // data.
                    if (!string.IsNullOrEmpty(mQItm.SeedFindFields))
                    {
                        string FTable = mQItm.DataSource.Table;
                        string FSQLString = mQItm.DataSource.SQLString;
                        string FSQLOrderBy = mQItm.DataSource.SQLOrderby;
                        String FRowFilter = "";
                        if (!String.IsNullOrEmpty(mds.RowFilter))
                        {
                            FRowFilter += mds.RowFilter;
                        }
                        if (!String.IsNullOrEmpty(this.rowFilter))
                        {
                            if (!String.IsNullOrEmpty(FRowFilter))
                            {
                                FRowFilter += " AND ";
                            }
                            FRowFilter += this.rowFilter;
                        }
                        if (!string.IsNullOrEmpty(this.quickFilter))
                        {
                            if (!String.IsNullOrEmpty(FRowFilter))
                            {
                                FRowFilter += " AND ";
                            }
                            // Filters join with AND and the quick filter is parenthesized, e.g.
                            // A=1, B=2 and C=3 give A=1 AND B=2 AND (C=3).
                            FRowFilter += "(" + this.quickFilter + ")";
                        }
                        mSds = new SqlDataSource();
                        mSds.Table = FTable;
                        mSds.SQLString = FSQLString;
                        mSds.SQLOrderby = FSQLOrderBy;
                        CQueryDataHelper cqdh = new CQueryDataHelper("", mSds, FRowFilter, string.Empty, null);
                        this.dataSource = cqdh.GetData().Tables[0];
                    }
                    else if (mDataItem.IsSQLite && string.IsNullOrEmpty(mQItm.SeedFindFields) && !mQItm.IsOffline)
                    {
                        // A refresh reloads the local data item before the query is run against
                        // it.
                        if (isRefresh)
                        {
                            CLocalDataManager.ReloadLocalDataItem(mQItm.LocalDataID, false);
                        }
                        String rowFilter = mds.RowFilter;
                        if (this.rowFilter != null && this.rowFilter.Length > 0)
                        {
                            if (rowFilter.Length > 0)
                            {
                                // Here the source filter is parenthesized, e.g. A=1, B=2 and quick
                                // C=3 give (A=1)  AND B=2 AND (C=3).
                                rowFilter = "(" + rowFilter + ")  AND ";
                            }
                            rowFilter += this.rowFilter;
                        }
                        if (!string.IsNullOrEmpty(this.quickFilter))
                        {
                            if (rowFilter.Length > 0)
                            {
                                rowFilter += " AND ";
                            }
                            rowFilter = rowFilter + "(" + this.quickFilter + ")";
                        }
                        // The last boolean argument is false only for local data IDs starting with
                        // __SKIPGROUP__.
                        this.dataSource = LocalDataSqlite.QueryTable(mQItm, rowFilter, "", mDataItem.IsPublish, !mQItm.LocalDataID.StartsWith("__SKIPGROUP__"), 0);
                    }
                    else
                    {
                        // The local file is saved and loaded again when refreshing, when the data
                        // set is not cached yet, or when it lacks the source table.
                        if (isRefresh || CLocalDataManager.GetLocalDataSet(mDataItem.DataSetName) == null || !CLocalDataManager.GetLocalDataSet(mDataItem.DataSetName).Tables.Contains(mSds.Table))
                        {
                            CLocalDataManager.SaveLocalFile(mDataItem);
                        }
                        DataTable FTable = CLocalDataManager.GetLocalDataSet(mDataItem.DataSetName).Tables[mSds.Table];
                        String rowFilter = mds.RowFilter;
                        if (this.rowFilter != null && this.rowFilter.Length > 0)
                        {
                            if (rowFilter.Length > 0)
                            {
                                rowFilter = "(" + rowFilter + ")  AND ";
                            }
                            rowFilter += this.rowFilter;
                        }
                        if (!string.IsNullOrEmpty(this.quickFilter))
                        {
                            if (rowFilter.Length > 0)
                            {
                                rowFilter += " AND ";
                            }
                            rowFilter = rowFilter + "(" + this.quickFilter + ")";
                        }

                        if (rowFilter.Length > 0)
                        {
                            // With a filter, matching rows are imported into an empty clone, so
                            // the cached table itself is not filtered or altered.
                            this.dataSource = FTable.Clone();
                            DataRow[] arr = FTable.Select(rowFilter, "", DataViewRowState.CurrentRows);
                            foreach (DataRow r in arr)
                            {
                                this.dataSource.ImportRow(r);
                            }
                            this.dataSource.AcceptChanges();
                        }
                        else
                        {
                            // With no filter, the cached table itself is used directly.
                            this.dataSource = FTable;
                        }
                    }
                }
                else
                {
                    String findFilter = this.sqlWhere;
                    if (!string.IsNullOrEmpty(this.quickFilter))
                    {
                        if (findFilter.Length > 0)
                        {
                            findFilter += " AND ";
                        }
                        findFilter = findFilter + "(" + this.quickFilter + ")";
                    }
                    SqlDataSource mSds = (SqlDataSource)mItm.DataSource;
                    string FTable = mSds.Table;
                    string Fsql = mSds.SQLString;
                    string ForderBy = mSds.SQLOrderby;
                    string p6Con = mSds.CONNECTION;
                    // The department filter is added after the quick filter, so it applies on top
                    // of the caller's and the quick conditions.
                    CQueryDataHelper.AppendDepartmentFilter(FTable, ref findFilter);
                    //補充應用程式的值
                    if (Fsql.IndexOf("@USR") > 0)
                    {
                        Fsql = Fsql.Replace("@USR", "'" + EscapeQuote(LoginUserHelper.USERID) + "'");
                    }
                    if (Fsql.IndexOf("@COMPNO") > 0)
                    {
                        Fsql = Fsql.Replace("@COMPNO", "'" + EscapeQuote(LoginUserHelper.COMPNO) + "'");
                    }
                    if (Fsql.IndexOf("@DATETIME") > 0)
                    {
                        Fsql = Fsql.Replace("@DATETIME", "'" + DateTime.Now.ToString() + "'");
                    }
                    if (Fsql.IndexOf("@DATE") > 0)
                    {
                        Fsql = Fsql.Replace("@DATE", "'" + DateTime.Now.ToShortDateString() + "'");
                    }
                    // A fresh SqlDataSource carries the substituted SQL, so the configured source
                    // object keeps its placeholder text.
                    mSds = new SqlDataSource();
                    mSds.Table = FTable;
                    mSds.SQLString = Fsql;
                    mSds.SQLOrderby = ForderBy;
                    mSds.CONNECTION = p6Con;
                    CQueryDataHelper FQDH = new CQueryDataHelper("", mSds, findFilter, string.Empty, null);
                    this.dataSource = FQDH.GetData().Tables[0];
                }
                if (this.dataSource != null)
                {
                    this.isDataLoaded = true;
                }
            }
            if (this.dataSource != null)
            {
                if (this.displayFields == null || this.displayFields.Length == 0)
                {
                    // With no display columns given, every column is shown, unless PageFields
                    // supplied a shorter list.
                    String[] FDisColumns = new String[this.dataSource.Columns.Count];
                    for (int i = 0; i < FDisColumns.Length; i++)
                    {
                        FDisColumns[i] = this.dataSource.Columns[i].ColumnName;
                    }
                    this.displayFields = FDisColumns;
                    if (arrCol != null && arrCol.Length > 0)
                    {
                        this.displayFields = arrCol;
                    }
                }
                if (this.displayFields != null)
                {
                    // Names go through the localizer as one newline-joined string and are split
                    // back, so the count stays the same only if the result keeps one line per
                    // name.
                    this.displayFields = ControlHelper.LocalizeColumnNames(string.Join("\n", this.displayFields), mDataItem).Split(new char[] { '\n' });
                }
                if (this.selectField.Length == 0)
                {
                    // A first primary-key column is preferred as the value column; otherwise the
                    // first column is used.
                    if (this.dataSource.PrimaryKey != null && this.dataSource.PrimaryKey.Length > 0)
                    {
                        this.selectField = this.dataSource.PrimaryKey[0].ColumnName;
                    }
                    else
                    {
                        this.selectField = this.dataSource.Columns[0].ColumnName;
                    }
                }
            }
        }
        /// <summary>
        /// 選中列表項目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstUnSelect_DoubleClick(object sender, EventArgs e)
        {
            // Moves the focused item from the available list to the end of the selected list.
            if (this.lstUnSelect.SelectedIndex > -1)
            {
                // The list is bound to this same DefaultView, so the list index addresses the
                // view's sorted and filtered rows.
                DataRow teCreateRow = null, FFindRow = this.unSelectTable.DefaultView[this.lstUnSelect.SelectedIndex].Row;//取出所對應的DataRow
                teCreateRow = this.selectTable.NewRow();
                teCreateRow["Index"] = FFindRow["Index"];
                teCreateRow["Text"] = FFindRow["Text"];
                teCreateRow["Value"] = FFindRow["Value"];
                this.selectTable.Rows.Add(teCreateRow);
                // Delete plus AcceptChanges removes the row from the table; the copy keeps Index
                // so the sorted view puts it back in its original place if it is returned later.
                FFindRow.Delete();
                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }
        /// <summary>
        /// 取消選中的明細指定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstSelect_DoubleClick(object sender, EventArgs e)
        {
            // Reverse of the double-click above: the focused selected item goes back to the
            // available list, where the Index sort restores its place.
            if (this.lstSelect.SelectedIndex > -1)
            {
                DataRow teCreateRow = null, FDeleteRow = (((this.BindingContext[this.lstSelect.DataSource] as CurrencyManager).List) as DataView)[this.lstSelect.SelectedIndex].Row;
                teCreateRow = this.unSelectTable.NewRow();
                teCreateRow["Index"] = FDeleteRow["Index"];
                teCreateRow["Text"] = FDeleteRow["Text"];
                teCreateRow["Value"] = FDeleteRow["Value"];
                this.unSelectTable.Rows.Add(teCreateRow);
                FDeleteRow.Delete();
                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }
        /// <summary>
        /// 當前可選區的所有明細轉到已選區
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            // Moves every row the available view currently shows; rows hidden by an active search
            // filter stay put.
            if (this.unSelectTable.Rows.Count > 0)
            {
                DataRow teCreateRow = null;
                DataView dv = ((this.BindingContext[this.lstUnSelect.DataSource] as CurrencyManager).List) as DataView;
                foreach (DataRowView drv in dv)
                {
                    teCreateRow = this.selectTable.NewRow();
                    teCreateRow["Index"] = drv["Index"];
                    teCreateRow["Text"] = drv["Text"];
                    teCreateRow["Value"] = drv["Value"];
                    this.selectTable.Rows.Add(teCreateRow);
                    drv.Delete();
                }
                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }
        /// <summary>
        /// 當前選中的可選區的明細轉到已選區
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Rows are collected first and deleted afterwards, because deleting inside the loop
            // would shift the view positions that SelectedIndices still point to.
            if (this.lstUnSelect.SelectedIndices.Count > 0)
            {
                DataRow teCreateRow = null;
                DataRow[] arrDelteRow = new DataRow[this.lstUnSelect.SelectedIndices.Count];
                DataView dv = ((this.BindingContext[this.lstUnSelect.DataSource] as CurrencyManager).List) as DataView;
                for (int i = 0; i < this.lstUnSelect.SelectedIndices.Count; i++)
                {
                    DataRow teFind = dv[this.lstUnSelect.SelectedIndices[i]].Row;
                    teCreateRow = this.selectTable.NewRow();
                    teCreateRow["Index"] = teFind["Index"];
                    teCreateRow["Text"] = teFind["Text"];
                    teCreateRow["Value"] = teFind["Value"];
                    this.selectTable.Rows.Add(teCreateRow);
                    arrDelteRow[i] = teFind;
                }
                foreach (DataRow rInfo in arrDelteRow)
                {
                    rInfo.Delete();
                }
                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }
        /// <summary>
        /// 當前選中的已選區的明細轉到可選區
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnSelect_Click(object sender, EventArgs e)
        {
            // Same two-phase move as btnSelect_Click in the other direction; returned rows re-sort
            // by their kept Index.
            if (this.lstSelect.SelectedIndices.Count > 0)
            {
                DataRow teCreateRow = null;
                DataRow[] arrDelteRow = new DataRow[this.lstSelect.SelectedIndices.Count];
                DataView dv = ((this.BindingContext[this.lstSelect.DataSource] as CurrencyManager).List) as DataView;
                for (int i = 0; i < this.lstSelect.SelectedIndices.Count; i++)
                {
                    DataRowView teFind = dv[this.lstSelect.SelectedIndices[i]];
                    teCreateRow = this.unSelectTable.NewRow();
                    teCreateRow["Index"] = teFind["Index"];
                    teCreateRow["Text"] = teFind["Text"];
                    teCreateRow["Value"] = teFind["Value"];
                    this.unSelectTable.Rows.Add(teCreateRow);
                    arrDelteRow[i] = teFind.Row;
                }
                foreach (DataRow rInfo in arrDelteRow)
                {
                    rInfo.Delete();
                }
                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }
        /// <summary>
        /// 當前已選區的所有明細轉到可選區
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllUnSelect_Click(object sender, EventArgs e)
        {
            // Moves every row the selected view shows; rows hidden by a filter on the selected
            // list remain selected.
            if (this.selectTable.Rows.Count > 0)
            {
                DataView dv = ((this.BindingContext[this.lstSelect.DataSource] as CurrencyManager).List) as DataView;
                DataRow teCreateRow = null;
                foreach (DataRowView drv in dv)
                {
                    teCreateRow = this.unSelectTable.NewRow();
                    teCreateRow["Index"] = drv["Index"];
                    teCreateRow["Text"] = drv["Text"];
                    teCreateRow["Value"] = drv["Value"];
                    this.unSelectTable.Rows.Add(teCreateRow);
                    drv.Delete();
                }
                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }
        /// <summary>
        /// 返回用戶確認選中的明細値
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Joins Values in displayed order, e.g. A then B gives "A;B"; an empty list gives an
            // empty string. Rows hidden by a filter on the selected list are not included.
            this.returnValue = string.Empty;
            DataView dv = ((this.BindingContext[this.lstSelect.DataSource] as CurrencyManager).List) as DataView;
            foreach (DataRowView drv in dv)
            {
                if (this.returnValue.Length > 0)
                {
                    this.returnValue = this.returnValue + ";" + drv["Value"].ToString();
                }
                else
                {
                    this.returnValue = drv["Value"].ToString();
                }
            }
            // Wired to the button and to the form's SubmitForm event; callers read ReturnValue
            // after a Yes result.
            this.DialogResult = DialogResult.Yes;
        }
        /// <summary>
        /// 放棄選擇
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Also raised by the form's CloseForm event; returnValue is left unchanged.
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// 選中可選區的明細
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstUnSelect_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like a double-click, moving the focused item to the other list.
            if (e.KeyData == Keys.Enter)
            {
                this.lstUnSelect_DoubleClick(this.lstUnSelect, EventArgs.Empty);
            }
        }
        /// <summary>
        /// //取消已選區的明細選中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstSelect_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                this.lstSelect_DoubleClick(this.lstSelect, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 已選明細順序排列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMove_Click(object sender, EventArgs e)
        {
            // Reorders the focused selected row by copying it, deleting the original and inserting
            // the copy at a new position, e.g. rows A,B,C with B and Up give B,A,C.
            if (this.lstSelect.SelectedIndex > -1)
            {
                DataView dv = ((this.BindingContext[this.lstSelect.DataSource] as CurrencyManager).List) as DataView;
                // Converts the view position into a table position, since InsertAt works on table
                // rows.
                int index = this.selectTable.Rows.IndexOf(dv[this.lstSelect.SelectedIndex].Row);
                DataRow row = this.selectTable.NewRow();
                foreach (DataColumn dc in this.selectTable.Columns)
                {
                    row[dc] = this.selectTable.Rows[index][dc];
                }
                // Deselects the row before its deletion so the list does not keep a selection on a
                // removed item.
                this.lstSelect.SetSelected(this.lstSelect.SelectedIndex, false);
                this.selectTable.Rows[index].Delete();
                this.selectTable.AcceptChanges();
                if (sender == this.mnuTop)
                {
                    this.selectTable.Rows.InsertAt(row, 0);
                    index = 0;
                }
                else if (sender == this.mnuUp)
                {
                    // The popup handler keeps Up disabled on the first row and Down on the last,
                    // which keeps these positions inside the table.
                    this.selectTable.Rows.InsertAt(row, index - 1);
                    index -= 1;
                }
                else if (sender == this.mnuDown)
                {
                    this.selectTable.Rows.InsertAt(row, index + 1);
                    index += 1;
                }
                else if (sender == this.mnuBottom)
                {
                    this.selectTable.Rows.Add(row);
                    index = this.selectTable.Rows.Count - 1;
                }
                this.selectTable.AcceptChanges();
                // Clears every selection, then finds the copied row's new position in the view,
                // which is what the list indexes.
                for (int i = 0; i < this.lstSelect.Items.Count; i++)
                {
                    this.lstSelect.SetSelected(i, false);
                }
                for (int i = 0; i < dv.Count; i++)
                {
                    if (dv[i].Row == row)
                    {
                        index = i;
                        break;
                    }
                }
                this.lstSelect.SetSelected(index, true);
            }
        }
        /// <summary>
        /// 已選目前出現右鍵菜單時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmSelect_Popup(object sender, EventArgs e)
        {
            // Enables menu items by position: the first row cannot go up or to the top, the last
            // cannot go down or to the bottom, and nothing is enabled without a focused item.
            if (this.lstSelect.SelectedIndex > -1)
            {
                if (this.lstSelect.SelectedIndex == 0)
                {
                    this.mnuTop.Enabled = false;
                    this.mnuUp.Enabled = false;
                    this.mnuDown.Enabled = true;
                    this.mnuBottom.Enabled = true;
                }
                else if (this.lstSelect.SelectedIndex == this.selectTable.Rows.Count - 1)
                {
                    this.mnuTop.Enabled = true;
                    this.mnuUp.Enabled = true;
                    this.mnuDown.Enabled = false;
                    this.mnuBottom.Enabled = false;
                }
                else
                {
                    this.mnuTop.Enabled = true;
                    this.mnuUp.Enabled = true;
                    this.mnuDown.Enabled = true;
                    this.mnuBottom.Enabled = true;
                }
            }
            else
            {
                this.mnuTop.Enabled = false;
                this.mnuUp.Enabled = false;
                this.mnuDown.Enabled = false;
                this.mnuBottom.Enabled = false;
            }
        }
        /// <summary>
        /// 隱藏查詢區域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTurnOn_Click(object sender, EventArgs e)
        {
            // The button's caption doubles as the state: "-" collapses the search box to 16 px and
            // "+" restores 72 px.
            switch (this.btnTurnOn.Text)
            {
                case "+":
                    this.gbCustomCondition.Height = 72;
                    this.btnTurnOn.Text = "-";
                    break;
                case "-":
                    this.gbCustomCondition.Height = 16;
                    this.btnTurnOn.Text = "+";
                    break;
            }
        }
        /// <summary>
        /// 按查找內容過濾項目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Searching only sets view filters; the underlying tables and the selection are
            // untouched.
            this.FilterItems();
        }

        CPanel cPanel4;


        CPanel panCustomCondition;
        CGroupBox gbQuickCondition;
        CInertButton btnTurnOn1;
        CRadioButton rdoAll;
        /// <summary>
        /// Refetches data when the form loads its own data and rebuilds both lists; also called
        /// after a quick filter changes.
        /// </summary>
        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            if (this.CreateByTextBox)
            {
                if (this.queryWinID.Length > 0)
                {
                    DoSQLPaging(true);
                }
                else
                {
                    CMessageBox.Show("Error, the QueryWinID is empty.");
                }
            }
            if (this.dataSource != null && this.selectField.Length > 0 && this.displayFields != null && this.displayFields.Length > 0)
            {
                this.BindData(this.dataSource);
            }
        }
        /// <summary>
        /// 隐藏快增條件按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTurnOn1_Click(object sender, EventArgs e)
        {
            // Same caption toggle as btnTurnOn_Click, expanding to the height computed from the
            // generated quick-filter rows.
            switch (this.btnTurnOn1.Text)
            {
                case "+":
                    this.panCustomCondition.Height = this.quickConditionHeight;
                    this.btnTurnOn1.Text = "-";
                    break;
                case "-":
                    this.panCustomCondition.Height = 16;
                    this.btnTurnOn1.Text = "+";
                    break;
            }
        }

        CMainMenu mnuMain;


        MenuItem mnuRefresh;

    }
    #endregion

}
