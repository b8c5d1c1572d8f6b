/*
 * Runs a lookup window that loads rows either from a cached local data set or from a paged SQL
 * query, shows them in a grid and an optional tree, and hands the rows the user picks back through
 * QueryWinDS and the DataLoad event. Nothing loads in the constructor. The first Activated (or
 * Shown) calls MakeRadioAll, which reads the QueryWinItem configuration, builds the panels and the
 * single grid in FillData, and fetches rows in LoadData. LoadData builds a SQL WHERE clause or a
 * local query, then calls FillData_DataSet, which composes a DataView row filter and binds the
 * grid, tree and keyword box. Several string fields hold the active filters and are shared by
 * those methods: customfilter/customcolumns for advanced conditions, localfilter for the
 * quick-filter radios, searchfilter for fuzzy search. curPage/totalPage hold the paging state.
 * Closing only hides the form, so one instance and its state are reused across openings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Windows.Forms.ResourceMng;
using Priratec.Windows.Forms.Helpers;
using System.Drawing.Text;
using Priratec.Windows.Forms.Collections;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 速查開窗元件
    /// </summary>
    public class CQueryForm : CDSForm
    {
        /// <summary>
        /// Compared with Message.Msg in ProcessKeyPreview, so the shortcut keys act only on
        /// key-down messages and not on key-up or character messages.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;

        private System.ComponentModel.IContainer components;
        private Priratec.Windows.Forms.CPanel panBottom;
        private Priratec.Windows.Forms.CPagingButton btnPaging;
        private Priratec.Windows.Forms.CPanel panBottomButton;
        private Priratec.Windows.Forms.CButtonXP btnEdit;
        private Priratec.Windows.Forms.CButtonXP btnFilter;
        private Priratec.Windows.Forms.CButtonXP btnOK;
        private Priratec.Windows.Forms.CButtonXP btnClose;
        private Priratec.Windows.Forms.CPanel panTop;
        private Priratec.Windows.Forms.CPanel panTabBody;
        private Priratec.Windows.Forms.CTabControl tabBody;
        private Priratec.Windows.Forms.CPanel panCustomCondition;
        private Priratec.Windows.Forms.CInertButton btnTurnOn;
        private Priratec.Windows.Forms.CGroupBox gbCustomCondition;
        private Priratec.Windows.Forms.CRadioButton rdoAll;
        private Priratec.Windows.Forms.CPanel panCondition;
        private Priratec.Windows.Forms.CPanel panLocate;
        private System.Windows.Forms.Panel panFuzzy;
        private Priratec.Windows.Forms.CButtonXP btnErase;
        private Priratec.Windows.Forms.CButtonXP btnFuzzy;
        private Priratec.Windows.Forms.CLabel lblFuzzy;
        private System.Windows.Forms.TextBox txtFuzzy;
        private System.Windows.Forms.Panel panDate;
        private Priratec.Windows.Forms.CLabel lblSign;
        private Priratec.Windows.Forms.CDateTimePicker txtStartDate;
        private Priratec.Windows.Forms.CDateTimePicker txtEndDate;
        private Priratec.Windows.Forms.CLabel lblDate;
        private System.Windows.Forms.Panel panOther;
        private Priratec.Windows.Forms.CTextBox txtOtherStart;
        private Priratec.Windows.Forms.CLabel lblOther;
        private Priratec.Windows.Forms.CTextBox txtOtherEnd;
        private Priratec.Windows.Forms.CLabel lblSign1;
        private System.Windows.Forms.Panel panKeyword;
        private Priratec.Windows.Forms.CLabel lblKeyword;
        private Priratec.Windows.Forms.DelayedTextBox txtKeyword;
        private System.Windows.Forms.Panel panButton;
        private Priratec.Windows.Forms.CButtonXP btnRefresh;
        private Priratec.Windows.Forms.CButtonXP btnSwap;
        private Priratec.Windows.Forms.CMainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuRefresh;
        private System.Windows.Forms.MenuItem mnuLocal;
        private System.Windows.Forms.MenuItem mnuDownload;
        private System.Windows.Forms.MenuItem mnuExit;
        private Priratec.Windows.Forms.CPanel pnlRight;
        private Priratec.Windows.Forms.CPanel panPad;
        private Priratec.Windows.Forms.CPanel pnlLeft;
        private Priratec.Windows.Forms.CRoundPanel cRoundPanel1;
        private Priratec.Windows.Forms.CPanel cPanel1;
        private Priratec.Windows.Forms.CGroupBox gbAdvCondition;
        private Priratec.Windows.Forms.CPanel pnlCondition;
        private Priratec.Windows.Forms.CPanel cPanel3;
        private Priratec.Windows.Forms.CButtonXP btnConditionBatch;
        private Priratec.Windows.Forms.CButtonXP btnConditionReset;
        private Priratec.Windows.Forms.CLine cLine1;
        private Priratec.Windows.Forms.CButtonXP btnConditionClear;
        private Priratec.Windows.Forms.CButtonXP btnConditionAdd;
        private Priratec.Windows.Forms.CPanel cPanel4;
        private Priratec.Windows.Forms.CButtonXP btnConditionAll;
        private Priratec.Windows.Forms.CButtonXP btnConditionSearch;
        private Priratec.Windows.Forms.CPanel pnlType;
        private Priratec.Windows.Forms.CCheckBox chkDefProgram;
        private Priratec.Windows.Forms.CButtonXP btnDeleteProgram;
        private Priratec.Windows.Forms.CButtonXP btnSaveAsProgram;
        private Priratec.Windows.Forms.CButtonXP btnSaveProgram;
        private Priratec.Windows.Forms.CButtonXP btnAddProgram;
        private Priratec.Windows.Forms.CComboBox cboCondiProgram;
        private Priratec.Windows.Forms.CLabel lblCondiProgram;
        private Priratec.Windows.Forms.CTabControl cTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private Priratec.Windows.Forms.CTreeView cTreeView1;
        private Priratec.Windows.Forms.CPanel cPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Priratec.Windows.Forms.CButtonXP btnClose1;
        private Priratec.Windows.Forms.CButtonXP btnOK1;
        private Priratec.Windows.Forms.CButtonXP btnEdit1;
        private Priratec.Windows.Forms.CTreeViewButton cTreeViewButton1;
        private Priratec.Windows.Forms.CPanel panFill;

        /// <summary>
        /// ID of the local data source named in the configuration; btnRefresh_Click passes it to
        /// the seed registry so that list is reset after each reload.
        /// </summary>
        private string localdataid = string.Empty;
        /// <summary>
        /// Connection name for SQL sources. MakeRadioAll sets it to "LOCAL_SQL" for offline seed
        /// queries, and GetFilterFields then also offers read-only columns.
        /// </summary>
        private string sqlconn = string.Empty;
        /// <summary>
        /// INNER JOIN clauses built by btnConditionSearch_Click from the advanced conditions and
        /// passed to CQueryDataHelper as extra columns text; cleared together with customfilter.
        /// </summary>
        private string customcolumns = string.Empty;
        /// <summary>
        /// WHERE fragment built from the advanced condition panels. While it is non-empty, LoadData
        /// uses it in place of the locate-field and quick-filter clauses. It is cleared by refresh,
        /// by the radio buttons, by the "all" button and after a failed load.
        /// </summary>
        private string customfilter = string.Empty;
        private string hidefields = string.Empty;
        /// <summary>
        /// Row filter taken from the registered local data source; FillData_DataSet ANDs it into
        /// the DataView filter after removing the table-name prefixes.
        /// </summary>
        private string localrowfilter = string.Empty;
        /// <summary>
        /// Localized texts placed before and after the record count in the paging label, e.g.
        /// "[1/3]" + total + 250 + total1.
        /// </summary>
        private string total = string.Empty;
        private string total1 = string.Empty;
        /// <summary>
        /// Condition of the checked quick-filter radio button, applied as a WHERE clause for SQL
        /// sources and as a row filter for local data.
        /// </summary>
        private string localfilter = string.Empty;
        /// <summary>
        /// Fuzzy-search expression built by btnFuzzy_Click; FillData_DataSet always ANDs it into
        /// the DataView row filter, for both kinds of source.
        /// </summary>
        private string searchfilter = string.Empty;
        /// <summary>
        /// Tag of the last checked quick-filter radio. Refresh and erase copy it back into
        /// localfilter so the chosen quick filter survives a reload.
        /// </summary>
        private string customname = string.Empty;
        /// <summary>
        /// Pinyin rules as a comma list of "source1+source2|target". A keyword typed against a
        /// source column is also compared, upper-cased, with the target column.
        /// </summary>
        private string sqlpinyin = string.Empty;
        /// <summary>
        /// Saved grid field layout read in FillData and applied again through DataGridPersist after
        /// the first LoadData.
        /// </summary>
        private string widthString;
        /// <summary>
        /// Range keyword from the locate field ("Year", "Day", "Week", anything else) that FillData
        /// uses to preset the two date pickers.
        /// </summary>
        private string dateRange;
        /// <summary>
        /// Copied from LocateField.IsLike. For a text locate field it hides the end box and turns
        /// the start box into a single LIKE search.
        /// </summary>
        private bool bDateAlways;
        /// <summary>
        /// Set when the user opens a condition dialog, a date drop-down or the grid's advanced
        /// dialog. The next Activated that would auto-refresh clears it and skips that one refresh,
        /// so coming back from such a dialog does not reload the data.
        /// </summary>
        private bool usecond;
        /// <summary>
        /// Becomes true inside the first MakeRadioAll. Until then Activated runs the initial build
        /// instead of refreshing, and later MakeRadioAll calls only refocus the grid.
        /// </summary>
        private bool bInitial;
        /// <summary>
        /// When false, FillData_DataSet rebuilds the tree from the grid's current view and sets it
        /// back to true.
        /// </summary>
        private bool treeloaded;
        /// <summary>
        /// True while the advanced conditions differ from the saved program; ConditionColorChanged
        /// keeps the save button red while it is set.
        /// </summary>
        private bool bConditionChanged;
        /// <summary>
        /// Set false after a day-limit warning. The next Activated, raised when the message box
        /// closes, sets it back to true and returns at once, so closing the warning does not
        /// trigger a refresh.
        /// </summary>
        private bool cmfStop = true;
        /// <summary>
        /// Ensures the high-DPI re-centering in Activated runs only once.
        /// </summary>
        private bool dpiCentered;
        /// <summary>
        /// One-based page number sent to the paging query; reset to 1 whenever filters change.
        /// </summary>
        private int curPage = 1;
        private int totalPage;
        private int totalRecord;
        /// <summary>
        /// Expanded height of the quick-filter panel, measured in FillData from the last row of
        /// radio buttons; the collapsed height is 16 scaled.
        /// </summary>
        private int litPanCustom_Height = 16;
        /// <summary>
        /// Combo index that was last accepted. Selecting the same index again does nothing, and the
        /// combo goes back to this index when a switch is refused.
        /// </summary>
        private int cOldIndex = -1;
        private ESourceType sourceType;
        private LocalDataItem localdataitem;
        private QueryItem querysource;
        private ChildTableCollection qconds;
        private QuickFilterCollection qfilters;
        private TreeInfo qd;
        private QueryGrid mEditGrid;
        private CConditionProgramCollection conditionProgramCollection;
        private CConditionProgram cCurrProgram;
        private ContextMenuStrip cmsGrid;
        private ContextMenuStrip cmsTreeState;
        private CQueryConditionForm frmQueryCondition;
        private CQueryConditionMultiForm frmMultiCondition;
        /// <summary>
        /// Condition-panel controls keyed "Y+X+hash" with zero-padded screen coordinates, so the
        /// sorted order runs top to bottom, then left to right. c_MyKeyDown uses this order for
        /// Enter navigation.
        /// </summary>
        private SortedList dicControl = new SortedList();
        /// <summary>
        /// Handlers that may supply the data set in place of the built-in SQL paging; see LoadData.
        /// </summary>
        private CustomQueryWinDataEventHandler customQueryWinData;

        private IContainerControl icc;

        /// <summary>
        /// 取得或設定 IContainerControl 介面中 Form 的父 ContainerControl。
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(false)]
        public IContainerControl ContainerControl
        {
            get { return icc; }
            set { icc = value; }
        }

        private string bid = string.Empty;
        /// <summary>
        /// 取得或設定目前使用的 BilID
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(false)]
        public string BilID
        {
            get { return bid; }
            set { bid = value; }
        }


        private EConditionType cnt;
        /// <summary>
        /// 查询处理方式
        /// </summary>
        [DefaultValue(false)]
        [Description("查询处理方式")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public EConditionType ConditionType
        {
            get { return cnt; }
            set { cnt = value; }
        }

        private EBlankSearchType bst;
        /// <summary>
        /// 空白字符处理方式
        /// </summary>
        [DefaultValue(false)]
        [Description("空白字符处理方式")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public EBlankSearchType BlankSearchType
        {
            get { return bst; }
            set { bst = value; }
        }

        private bool scs = false;
        /// <summary>
        /// 速查過濾是否區分大小寫
        /// </summary>
        [DefaultValue(false)]
        [Description("速查过滤是否区分大小写")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public bool SearchCaseSensitive
        {
            get { return scs; }
            set { scs = value; }
        }

        private QueryWinItem cqd;
        /// <summary>
        /// 速查視窗資訊
        /// </summary>
        [Browsable(false)]
        public QueryWinItem CustomQueryWinItem
        {
            get { return cqd; }
            set { cqd = value; }
        }

        private CPropertyDataHelper cpdh;
        /// <summary>
        /// 屬性保存物件
        /// </summary>
        [Browsable(false)]
        [Description("屬性保存物件")]
        [DefaultValue(false)]
        [Category("OnlineERP")]
        public CPropertyDataHelper PropertyDataHelper
        {
            get { return cpdh; }
            set { cpdh = value; }
        }


        /// <summary>
        /// 關鍵字
        /// </summary>
        [Description("关键字")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Category("OnlineERP")]
        public string TextKeyword
        {
            get { return txtKeyword.Text; }
            set { this.txtKeyword.Text = value; }
        }

        /// <summary>
        /// 模糊查詢
        /// </summary>
        [Category("OnlineERP")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("模糊查询")]
        public string TextFuzzy
        {
            get { return this.txtFuzzy.Text; }
            set { this.txtFuzzy.Text = value; }            
        }

        private bool _autoRefresh = false;
        /// <summary>
        /// 速查視窗被引用時，是否自動refresh
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("自动刷新")]
        [DefaultValue(false)]
        public bool AutoRefresh
        {
            get { return _autoRefresh; }
            set { _autoRefresh = value; }
        }

        private int rowsPerPage = 2000;
        /// <summary>
        /// 每頁所顯示的記錄數
        /// </summary>
        [Browsable(true)]
        [DefaultValue(2000)]
        [Description("每页所显示的记录数")]
        [Category("OnlineERP")]
        public int RowsPerPage
        {
            get { return rowsPerPage; }
            set{ rowsPerPage = value; }
        }

        private string qwid = string.Empty;
        /// <summary>
        /// QueryWinID
        /// </summary>
        [DefaultValue("")]
        [Description("速查视窗ID")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public string QueryWinID
        {
            get { return qwid; }
            set { qwid = value; }
        }

        private string pgm = string.Empty;
        /// <summary>
        /// PGM Name
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("PGM")]
        public string PGM
        {
            get { return pgm; }
            set { pgm = value; }
        }

        private string table = string.Empty;
        /// <summary>
        /// 資料表
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("表名")]
        public string Table
        {
            get { return table; }
            // The table name is stored after CConvertHelper.DecorateString, and every later table
            // lookup goes through CLocalDataManager.GetTableName on this stored value.
            set { table = CConvertHelper.DecorateString(value); }
        }

        private string res = string.Empty;
        /// <summary>
        /// Resource ID
        /// </summary>
        [DefaultValue("")]
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("资源名称")]
        public string ResourceID
        {
            get { return res; }
            set { res = CConvertHelper.DecorateString(value); }
        }


        private string sql = string.Empty;
        /// <summary>
        /// SQLString Provider
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("查询语句")]
        public string SQLString
        {
            get { return sql; }
            set { sql = value; }
        }

        private string orderby = string.Empty;
        /// <summary>
        /// SQLOrderBy Provider
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("SQL排序")]
        public string SQLOrderby
        {
            get { return orderby; }
            set { orderby = value; }
        }

        private string where = string.Empty;
        /// <summary>
        /// SQL WHERE條件
        /// </summary>
        [Description("SQL条件")]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("OnlineERP")]
        public string SQLWhere
        {
            get { return where; }
            // The value is trimmed before it is stored, so a null assignment throws; callers pass
            // an empty string to clear the condition.
            set { where = value.Trim(); }
        }

        private string sqllocaldatajoin;


        private string pagefields = string.Empty;
        private string locataname = string.Empty;
        /// <summary>
        /// 顯示字段
        /// </summary>
        [Editor("Priratec.Windows.Forms.MultiLineTextEditor",typeof(UITypeEditor))]
        [Description("分页列名(多行编辑)")]
        [Browsable(true)]
        [Category("OnlineERP")]
        public string PageFields
        {
            get { return pagefields; }
            set 
            {
                // Pages are separated by ';' and fields inside a page by '\n'. CRLF is reduced to
                // LF so the later Split('\n') calls do not leave '\r' on field names. Null becomes
                // an empty string, which FillData treats as no tabs.
                if (value != null)
                    pagefields = value.Replace("\r\n", "\n");
                else
                    pagefields = string.Empty;
            }
        }

        /// <summary>
        /// 定位資料屬性
        /// </summary>
        [Description("过滤条件字段名")]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("OnlineERP_LocateField")]
        public string LocateFieldName
        {
            get { return locataname; }
            set { locataname = value; }
        }
        private ELocateFieldType locadatatype = ELocateFieldType.Text;
        [Browsable(true)]
        [Description("过滤条件字段类型")]
        [DefaultValue(ELocateFieldType.Text)]
        [Category("OnlineERP_LocateField")]
        public ELocateFieldType LocateDataType
        {
            get { return locadatatype; }
            set { locadatatype = value; }
        }


        private string editorcode = string.Empty;
        /// <summary>
        /// 编辑器程序代号
        /// </summary>
        [DefaultValue("")]
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("编辑器程序代号")]
        public string EditorPGM
        {
            get { return editorcode; }
            set { editorcode = value; }
        }

        private bool _multiselect = true;
        /// <summary>
        /// 是否多筆選擇
        /// </summary>
        [Category("OnlineERP")]
        [Description("是否多笔记录选择")]
        [Browsable(true)]
        public bool MultiSelect
        {
            get { return _multiselect; }
            set 
            {
                // The change is pushed to every QueryGrid in the control tree only when the value
                // actually changes.
                if (_multiselect != value)
                {
                    _multiselect = value;
                    this.setMultiSelect(this);
                }
            }
        }

        private DataSet qryFormds = null;
        /// <summary>
        /// QueryFormDataSource
        /// </summary>
        [Browsable(false)]
        public DataSet QueryWinDS
        {
            get { return qryFormds; }
            set { qryFormds = value; }
        }

        private string rowfilter = string.Empty;
        private string pre_rowfilter = string.Empty;
        /// <summary>
        /// 過濾條件
        /// </summary>
        [Description("过滤条件")]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("OnlineERP")]
        public string RowFilter
        {
            get { return rowfilter; }
            set
            {
                // The old value is kept so Activated can tell that the filter moved between two
                // non-empty values and re-filter the loaded rows without reloading them.
                this.pre_rowfilter = rowfilter;
                rowfilter = value;
            }
        }


        private string valuemember = string.Empty;
        /// <summary>
        /// ValueMember 欄位
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Category("OnlineERP")]
        [Description("速查值")]
        public string ValueMember
        {
            get { return valuemember; }
            set
            {
                // Applied to every QueryGrid at once when it changes, and applied again on each
                // Activated.
                if (this.valuemember != value)
                {
                    this.valuemember = value;
                    this.setValueMember(this);
                }
            }
        }

        /// <summary>
        /// 自定義本地檔案的Join語法
        /// </summary>
        [Description("自定义本地文件的Join语法")]
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        public string CustomLocalDataJoin
        {
            // Write-only. The text is passed as the join argument when FillData_DataSet queries a
            // SQLite local store.
            set { this.sqllocaldatajoin = value; }
        }

        /// <summary>
        /// Form 載入事件
        /// </summary>
        [Description("Form载入事件")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public new event EventHandler FormLoad;
        /// <summary>
        /// Form 關閉事件
        /// </summary>
        [Browsable(true)]
        [Description("Form关闭事件")]
        [Category("OnlineERP")]
        public new event EventHandler FormClose;
        /// <summary>
        /// 資料載入事件
        /// </summary>
        [Description("数据载入事件")]
        [Browsable(true)]
        [Category("OnlineERP")]
        public new event EventHandler DataLoad;

        /// <summary>
        /// Handlers added here are called in LoadData before the built-in paging query. If one sets
        /// IsHandle, its DataSource, TotalPages and TotalRows are used and DoSQLPaging is skipped.
        /// </summary>
        internal void AddCustomQueryWinDataHandler(CustomQueryWinDataEventHandler handler)
        {
            this.customQueryWinData += handler;
        }

        internal void RemoveCustomQueryWinDataHandler(CustomQueryWinDataEventHandler handler)
        {
            this.customQueryWinData -= handler;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CQueryForm()
        {
            // Only the controls are built here. No data or configuration is read until the first
            // activation.
            this.InitializeComponent();

            this.btnSwap.Click+=new EventHandler(btnSwap_Click);
            // Without an online connection the refresh, paging and condition-panel buttons are
            // disabled. F5 also checks btnRefresh.Enabled before refreshing.
            if (ConnectionHelper.CurrentState != Priratec.Global.ConnectionState.Online)
            {
                this.btnRefresh.Enabled = false;
                this.btnPaging.Enabled = false;
                this.btnFilter.Enabled = false;                
            }
            this.Width = 500;
        }

        #region Component Designer generated code        

        /// <summary>
        /// 设计时用。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panBottom = new Priratec.Windows.Forms.CPanel();
            this.btnPaging = new Priratec.Windows.Forms.CPagingButton();
            this.panBottomButton = new Priratec.Windows.Forms.CPanel();
            this.btnEdit = new Priratec.Windows.Forms.CButtonXP();
            this.btnFilter = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.panTop = new Priratec.Windows.Forms.CPanel();
            this.panTabBody = new Priratec.Windows.Forms.CPanel();
            this.tabBody = new Priratec.Windows.Forms.CTabControl();
            this.panCustomCondition = new Priratec.Windows.Forms.CPanel();
            this.btnTurnOn = new Priratec.Windows.Forms.CInertButton();
            this.gbCustomCondition = new Priratec.Windows.Forms.CGroupBox();
            this.rdoAll = new Priratec.Windows.Forms.CRadioButton();
            this.panCondition = new Priratec.Windows.Forms.CPanel();
            this.panLocate = new Priratec.Windows.Forms.CPanel();
            this.panFuzzy = new System.Windows.Forms.Panel();
            this.btnErase = new Priratec.Windows.Forms.CButtonXP();
            this.btnFuzzy = new Priratec.Windows.Forms.CButtonXP();
            this.lblFuzzy = new Priratec.Windows.Forms.CLabel();
            this.txtFuzzy = new System.Windows.Forms.TextBox();
            this.panDate = new System.Windows.Forms.Panel();
            this.lblSign = new Priratec.Windows.Forms.CLabel();
            this.txtStartDate = new Priratec.Windows.Forms.CDateTimePicker();
            this.txtEndDate = new Priratec.Windows.Forms.CDateTimePicker();
            this.lblDate = new Priratec.Windows.Forms.CLabel();
            this.panOther = new System.Windows.Forms.Panel();
            this.txtOtherStart = new Priratec.Windows.Forms.CTextBox();
            this.lblOther = new Priratec.Windows.Forms.CLabel();
            this.txtOtherEnd = new Priratec.Windows.Forms.CTextBox();
            this.lblSign1 = new Priratec.Windows.Forms.CLabel();
            this.panKeyword = new System.Windows.Forms.Panel();
            this.lblKeyword = new Priratec.Windows.Forms.CLabel();
            this.txtKeyword = new Priratec.Windows.Forms.DelayedTextBox();
            this.panButton = new System.Windows.Forms.Panel();
            this.btnRefresh = new Priratec.Windows.Forms.CButtonXP();
            this.btnSwap = new Priratec.Windows.Forms.CButtonXP();
            this.mainMenu1 = new Priratec.Windows.Forms.CMainMenu();
            this.mnuRefresh = new System.Windows.Forms.MenuItem();
            this.mnuLocal = new System.Windows.Forms.MenuItem();
            this.mnuDownload = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.pnlRight = new Priratec.Windows.Forms.CPanel();
            this.pnlLeft = new Priratec.Windows.Forms.CPanel();
            this.cRoundPanel1 = new Priratec.Windows.Forms.CRoundPanel(this.components);
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.gbAdvCondition = new Priratec.Windows.Forms.CGroupBox();
            this.pnlCondition = new Priratec.Windows.Forms.CPanel();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.btnConditionBatch = new Priratec.Windows.Forms.CButtonXP();
            this.btnConditionReset = new Priratec.Windows.Forms.CButtonXP();
            this.cLine1 = new Priratec.Windows.Forms.CLine();
            this.btnConditionClear = new Priratec.Windows.Forms.CButtonXP();
            this.btnConditionAdd = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.btnConditionAll = new Priratec.Windows.Forms.CButtonXP();
            this.btnConditionSearch = new Priratec.Windows.Forms.CButtonXP();
            this.pnlType = new Priratec.Windows.Forms.CPanel();
            this.chkDefProgram = new Priratec.Windows.Forms.CCheckBox();
            this.btnDeleteProgram = new Priratec.Windows.Forms.CButtonXP();
            this.btnSaveAsProgram = new Priratec.Windows.Forms.CButtonXP();
            this.btnSaveProgram = new Priratec.Windows.Forms.CButtonXP();
            this.btnAddProgram = new Priratec.Windows.Forms.CButtonXP();
            this.cboCondiProgram = new Priratec.Windows.Forms.CComboBox();
            this.lblCondiProgram = new Priratec.Windows.Forms.CLabel();
            this.panPad = new Priratec.Windows.Forms.CPanel();
            this.cTabControl1 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cTreeView1 = new Priratec.Windows.Forms.CTreeView();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose1 = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK1 = new Priratec.Windows.Forms.CButtonXP();
            this.btnEdit1 = new Priratec.Windows.Forms.CButtonXP();
            this.cTreeViewButton1 = new Priratec.Windows.Forms.CTreeViewButton();
            this.panFill = new Priratec.Windows.Forms.CPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mEditDataSet)).BeginInit();
            this.panBottom.SuspendLayout();
            this.panBottomButton.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panTabBody.SuspendLayout();
            this.panCustomCondition.SuspendLayout();
            this.gbCustomCondition.SuspendLayout();
            this.panCondition.SuspendLayout();
            this.panLocate.SuspendLayout();
            this.panFuzzy.SuspendLayout();
            this.panDate.SuspendLayout();
            this.panOther.SuspendLayout();
            this.panKeyword.SuspendLayout();
            this.panButton.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.cRoundPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.gbAdvCondition.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.pnlType.SuspendLayout();
            this.panPad.SuspendLayout();
            this.cTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panBottom.Controls.Add(this.btnPaging);
            this.panBottom.Controls.Add(this.panBottomButton);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 329);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(398, 64);
            this.panBottom.TabIndex = 1;
            // 
            // btnPaging
            // 
            this.btnPaging.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.btnPaging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPaging.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btnPaging.LblPageBar = "";
            this.btnPaging.Location = new System.Drawing.Point(0, 0);
            this.btnPaging.Name = "cPagingButton1";
            this.btnPaging.PageButtonVisible = true;
            this.btnPaging.Size = new System.Drawing.Size(396, 30);
            this.btnPaging.TabIndex = 7;
            this.btnPaging.MoveButton += new MoveButtonEventHandler(this.cPagingButton1_MoveButton);
            // 
            // panBottomButton
            // 
            this.panBottomButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panBottomButton.Controls.Add(this.btnEdit);
            this.panBottomButton.Controls.Add(this.btnFilter);
            this.panBottomButton.Controls.Add(this.btnOK);
            this.panBottomButton.Controls.Add(this.btnClose);
            this.panBottomButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottomButton.Location = new System.Drawing.Point(0, 30);
            this.panBottomButton.Name = "panBottomButton";
            this.panBottomButton.Size = new System.Drawing.Size(396, 32);
            this.panBottomButton.TabIndex = 4;
            // 
            // btnEdit
            // 
            this.btnEdit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnEdit.Location = new System.Drawing.Point(32, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(80, 25);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "F2 编辑";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnFilter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFilter.Location = new System.Drawing.Point(122, 4);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(80, 25);
            this.btnFilter.TabIndex = 1;
            this.btnFilter.Text = "F3 查询方案";
            this.btnFilter.UseVisualStyleBackColor = false;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(210, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "F8 选取";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(298, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 25);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "ESC 关闭";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panTop.Controls.Add(this.panTabBody);
            this.panTop.Controls.Add(this.panCustomCondition);
            this.panTop.Controls.Add(this.panCondition);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(398, 329);
            this.panTop.TabIndex = 0;
            // 
            // panTabBody
            // 
            this.panTabBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panTabBody.Controls.Add(this.tabBody);
            this.panTabBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panTabBody.Location = new System.Drawing.Point(0, 134);
            this.panTabBody.Name = "panTabBody";
            this.panTabBody.Size = new System.Drawing.Size(396, 193);
            this.panTabBody.TabIndex = 3;
            // 
            // tabBody
            // 
            this.tabBody.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBody.ItemSize = new System.Drawing.Size(0, 18);
            this.tabBody.Location = new System.Drawing.Point(0, 0);
            this.tabBody.Name = "tabBody";
            this.tabBody.SelectedIndex = 0;
            this.tabBody.Size = new System.Drawing.Size(396, 193);
            this.tabBody.TabIndex = 2;
            this.tabBody.TabStop = false;
            // 
            // panCustomCondition
            // 
            this.panCustomCondition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panCustomCondition.Controls.Add(this.btnTurnOn);
            this.panCustomCondition.Controls.Add(this.gbCustomCondition);
            this.panCustomCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.panCustomCondition.Location = new System.Drawing.Point(0, 90);
            this.panCustomCondition.Name = "panCustomCondition";
            this.panCustomCondition.Size = new System.Drawing.Size(396, 44);
            this.panCustomCondition.TabIndex = 2;
            this.panCustomCondition.Visible = false;
            // 
            // btnTurnOn
            // 
            this.btnTurnOn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTurnOn.Location = new System.Drawing.Point(384, 0);
            this.btnTurnOn.Name = "btnTurnOn";
            this.btnTurnOn.Size = new System.Drawing.Size(16, 14);
            this.btnTurnOn.TabIndex = 3;
            this.btnTurnOn.Text = "+";
            this.btnTurnOn.Click += new System.EventHandler(this.btnTurnOn_Click);
            // 
            // gbCustomCondition
            // 
            this.gbCustomCondition.Controls.Add(this.rdoAll);
            this.gbCustomCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCustomCondition.Location = new System.Drawing.Point(0, 0);
            this.gbCustomCondition.Name = "gbCustomCondition";
            this.gbCustomCondition.Size = new System.Drawing.Size(396, 44);
            this.gbCustomCondition.TabIndex = 0;
            this.gbCustomCondition.TabStop = false;
            this.gbCustomCondition.Text = "过滤区域";       
            // 
            // rdoAll
            // 
            this.rdoAll.Checked = true;
            this.rdoAll.Location = new System.Drawing.Point(16, 16);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rdoAll.Size = new System.Drawing.Size(56, 24);
            this.rdoAll.TabIndex = 0;
            this.rdoAll.TabStop = true;
            this.rdoAll.Tag = "";
            this.rdoAll.Text = "所有";
            this.rdoAll.UseCompatibleTextRendering = true;
            this.rdoAll.CheckedChanged += new System.EventHandler(this.panRadio_CheckedChanged);
            // 
            // panCondition
            // 
            this.panCondition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panCondition.Controls.Add(this.panLocate);
            this.panCondition.Controls.Add(this.panKeyword);
            this.panCondition.Controls.Add(this.panButton);
            this.panCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.panCondition.Location = new System.Drawing.Point(0, 0);
            this.panCondition.Name = "panCondition";
            this.panCondition.Size = new System.Drawing.Size(396, 90);
            this.panCondition.TabIndex = 0;
            // 
            // panLocate
            // 
            this.panLocate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panLocate.Controls.Add(this.panFuzzy);
            this.panLocate.Controls.Add(this.panDate);
            this.panLocate.Controls.Add(this.panOther);
            this.panLocate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLocate.Location = new System.Drawing.Point(0, 0);
            this.panLocate.Name = "panLocate";
            this.panLocate.Size = new System.Drawing.Size(303, 59);
            this.panLocate.TabIndex = 7;
            // 
            // panFuzzy
            // 
            this.panFuzzy.Controls.Add(this.btnErase);
            this.panFuzzy.Controls.Add(this.btnFuzzy);
            this.panFuzzy.Controls.Add(this.lblFuzzy);
            this.panFuzzy.Controls.Add(this.txtFuzzy);
            this.panFuzzy.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panFuzzy.Location = new System.Drawing.Point(0, 28);
            this.panFuzzy.Name = "panFuzzy";
            this.panFuzzy.Size = new System.Drawing.Size(303, 31);
            this.panFuzzy.TabIndex = 8;
            // 
            // btnErase
            // 
            this.btnErase.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnErase.Location = new System.Drawing.Point(257, 4);
            this.btnErase.Name = "btnErase";
            this.btnErase.Size = new System.Drawing.Size(45, 24);
            this.btnErase.TabIndex = 13;
            this.btnErase.Text = "清空";
            this.btnErase.UseVisualStyleBackColor = true;
            this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
            // 
            // btnFuzzy
            // 
            this.btnFuzzy.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFuzzy.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFuzzy.Location = new System.Drawing.Point(213, 4);
            this.btnFuzzy.Name = "btnFuzzy";
            this.btnFuzzy.Size = new System.Drawing.Size(45, 24);
            this.btnFuzzy.TabIndex = 12;
            this.btnFuzzy.Text = "查找";
            this.btnFuzzy.UseVisualStyleBackColor = true;
            this.btnFuzzy.Click += new System.EventHandler(this.btnFuzzy_Click);
            // 
            // lblFuzzy
            // 
            this.lblFuzzy.BorderColor = System.Drawing.Color.Empty;
            this.lblFuzzy.DataMember = null;
            this.lblFuzzy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblFuzzy.Location = new System.Drawing.Point(0, 4);
            this.lblFuzzy.Name = "lblFuzzy";
            this.lblFuzzy.Size = new System.Drawing.Size(72, 24);
            this.lblFuzzy.TabIndex = 11;
            this.lblFuzzy.Text = "模糊筛选";
            this.lblFuzzy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFuzzy.UseCompatibleTextRendering = true;
            // 
            // txtFuzzy
            // 
            this.txtFuzzy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFuzzy.Location = new System.Drawing.Point(78, 5);
            this.txtFuzzy.Name = "txtFuzzy";
            this.txtFuzzy.Size = new System.Drawing.Size(133, 22);
            this.txtFuzzy.TabIndex = 10;
            this.txtFuzzy.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFuzzy_KeyUp);
            // 
            // panDate
            // 
            this.panDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panDate.Controls.Add(this.lblSign);
            this.panDate.Controls.Add(this.txtStartDate);
            this.panDate.Controls.Add(this.txtEndDate);
            this.panDate.Controls.Add(this.lblDate);
            this.panDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDate.Font = new System.Drawing.Font("Arial", 8.5F);
            this.panDate.Location = new System.Drawing.Point(0, 0);
            this.panDate.Name = "panDate";
            this.panDate.Size = new System.Drawing.Size(303, 59);
            this.panDate.TabIndex = 11;
            this.panDate.Visible = false;
            // 
            // lblSign
            // 
            this.lblSign.BorderColor = System.Drawing.Color.Empty;
            this.lblSign.DataMember = null;
            this.lblSign.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSign.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSign.Location = new System.Drawing.Point(180, 4);
            this.lblSign.Name = "lblSign";
            this.lblSign.Size = new System.Drawing.Size(21, 24);
            this.lblSign.TabIndex = 7;
            this.lblSign.Text = "至";
            this.lblSign.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSign.UseCompatibleTextRendering = true;
            // 
            // txtStartDate
            // 
            this.txtStartDate.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtStartDate.CustomFormat = "yyyy-MM-dd";
            this.txtStartDate.DataMember = null;
            this.txtStartDate.DateRangeStartID = "";
            this.txtStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtStartDate.Location = new System.Drawing.Point(78, 6);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(96, 20);
            this.txtStartDate.TabIndex = 5;
            this.txtStartDate.Value = new System.DateTime(2004, 4, 15, 0, 0, 0, 0);
            this.txtStartDate.DropDown += new System.EventHandler(this.txtStartDate_DropDown);
            // 
            // txtEndDate
            // 
            this.txtEndDate.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEndDate.CustomFormat = "yyyy-MM-dd";
            this.txtEndDate.DataMember = null;
            this.txtEndDate.DateRangeStartID = "txtStartDate";
            this.txtEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEndDate.Location = new System.Drawing.Point(206, 6);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(96, 20);
            this.txtEndDate.TabIndex = 6;
            this.txtEndDate.Value = new System.DateTime(2004, 4, 15, 0, 0, 0, 0);
            this.txtEndDate.DropDown += new System.EventHandler(this.txtStartDate_DropDown);
            // 
            // lblDate
            // 
            this.lblDate.BorderColor = System.Drawing.Color.Empty;
            this.lblDate.DataMember = null;
            this.lblDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDate.Location = new System.Drawing.Point(-1, 6);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(73, 24);
            this.lblDate.TabIndex = 4;
            this.lblDate.Text = "起止日期";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDate.UseCompatibleTextRendering = true;
            // 
            // panOther
            // 
            this.panOther.Controls.Add(this.txtOtherStart);
            this.panOther.Controls.Add(this.lblOther);
            this.panOther.Controls.Add(this.txtOtherEnd);
            this.panOther.Controls.Add(this.lblSign1);
            this.panOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panOther.Location = new System.Drawing.Point(0, 0);
            this.panOther.Name = "panOther";
            this.panOther.Size = new System.Drawing.Size(303, 59);
            this.panOther.TabIndex = 10;
            this.panOther.Visible = false;
            // 
            // txtOtherStart
            // 
            this.txtOtherStart.BorderColor = System.Drawing.Color.Empty;
            this.txtOtherStart.Enter2Tab = true;
            this.txtOtherStart.FormatNullText = true;
            this.txtOtherStart.Location = new System.Drawing.Point(78, 5);
            this.txtOtherStart.Name = "txtOtherStart";
            this.txtOtherStart.Size = new System.Drawing.Size(88, 22);
            this.txtOtherStart.TabIndex = 8;
            // 
            // lblOther
            // 
            this.lblOther.BorderColor = System.Drawing.Color.Empty;
            this.lblOther.DataMember = null;
            this.lblOther.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOther.Location = new System.Drawing.Point(-1, 4);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(61, 24);
            this.lblOther.TabIndex = 4;
            this.lblOther.Text = "起止内容";
            this.lblOther.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOther.UseCompatibleTextRendering = true;
            // 
            // txtOtherEnd
            // 
            this.txtOtherEnd.BorderColor = System.Drawing.Color.Empty;
            this.txtOtherEnd.Enter2Tab = true;
            this.txtOtherEnd.FormatNullText = true;
            this.txtOtherEnd.Location = new System.Drawing.Point(213, 5);
            this.txtOtherEnd.Name = "txtOtherEnd";
            this.txtOtherEnd.Size = new System.Drawing.Size(88, 22);
            this.txtOtherEnd.TabIndex = 9;
            // 
            // lblSign1
            // 
            this.lblSign1.BorderColor = System.Drawing.Color.Empty;
            this.lblSign1.DataMember = null;
            this.lblSign1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSign1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSign1.Location = new System.Drawing.Point(173, 5);
            this.lblSign1.Name = "lblSign1";
            this.lblSign1.Size = new System.Drawing.Size(32, 24);
            this.lblSign1.TabIndex = 10;
            this.lblSign1.Text = "---";
            this.lblSign1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSign1.UseCompatibleTextRendering = true;
            // 
            // panKeyword
            // 
            this.panKeyword.Controls.Add(this.lblKeyword);
            this.panKeyword.Controls.Add(this.txtKeyword);
            this.panKeyword.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panKeyword.Location = new System.Drawing.Point(0, 59);
            this.panKeyword.Name = "panKeyword";
            this.panKeyword.Size = new System.Drawing.Size(303, 31);
            this.panKeyword.TabIndex = 6;
            // 
            // lblKeyword
            // 
            this.lblKeyword.BorderColor = System.Drawing.Color.Empty;
            this.lblKeyword.DataMember = null;
            this.lblKeyword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblKeyword.Location = new System.Drawing.Point(0, 4);
            this.lblKeyword.Name = "lblKeyword";
            this.lblKeyword.Size = new System.Drawing.Size(72, 24);
            this.lblKeyword.TabIndex = 4;
            this.lblKeyword.Text = "关键词:";
            this.lblKeyword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblKeyword.UseCompatibleTextRendering = true;
            // 
            // txtKeyword
            // 
            this.txtKeyword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtKeyword.BindingManager = null;
            this.txtKeyword.Location = new System.Drawing.Point(78, 4);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(224, 22);
            this.txtKeyword.TabIndex = 2;
            this.txtKeyword.TextChanged += new System.EventHandler(this.txtKeyword_TextChanged);
            this.txtKeyword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyUp);
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnRefresh);
            this.panButton.Controls.Add(this.btnSwap);
            this.panButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.panButton.Location = new System.Drawing.Point(303, 0);
            this.panButton.Name = "panButton";
            this.panButton.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.panButton.Size = new System.Drawing.Size(93, 90);
            this.panButton.TabIndex = 5;
            // 
            // btnRefresh
            // 
            this.btnRefresh.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnRefresh.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRefresh.Location = new System.Drawing.Point(2, 5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(85, 24);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "F5 下载";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSwap
            // 
            this.btnSwap.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSwap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnSwap.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSwap.Location = new System.Drawing.Point(2, 32);
            this.btnSwap.Name = "btnSwap";
            this.btnSwap.Size = new System.Drawing.Size(85, 24);
            this.btnSwap.TabIndex = 4;
            this.btnSwap.Text = "<->";
            this.btnSwap.UseVisualStyleBackColor = false;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuRefresh,
            this.mnuLocal,
            this.mnuExit});
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Index = 0;
            this.mnuRefresh.Text = "刷新数据";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // mnuLocal
            // 
            this.mnuLocal.Index = 1;
            this.mnuLocal.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuDownload});
            this.mnuLocal.Text = "本地文件管理";
            // 
            // mnuDownload
            // 
            this.mnuDownload.Index = 0;
            this.mnuDownload.Text = "重新下载";
            this.mnuDownload.Click += new System.EventHandler(this.mnuDownload_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Index = 2;
            this.mnuExit.Text = "退出";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlRight.Controls.Add(this.panTop);
            this.pnlRight.Controls.Add(this.panBottom);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(408, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(398, 393);
            this.pnlRight.TabIndex = 2;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.SteelBlue;
            this.pnlLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLeft.Controls.Add(this.cRoundPanel1);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(6);
            this.pnlLeft.Size = new System.Drawing.Size(408, 393);
            this.pnlLeft.TabIndex = 3;
            this.pnlLeft.Visible = false;
            // 
            // cRoundPanel1
            // 
            this.cRoundPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cRoundPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cRoundPanel1.Controls.Add(this.cPanel1);
            this.cRoundPanel1.Controls.Add(this.cPanel4);
            this.cRoundPanel1.Controls.Add(this.pnlType);
            this.cRoundPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cRoundPanel1.Location = new System.Drawing.Point(6, 6);
            this.cRoundPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cRoundPanel1.Name = "cRoundPanel1";
            this.cRoundPanel1.RoundRadius = 20;
            this.cRoundPanel1.Size = new System.Drawing.Size(394, 379);
            this.cRoundPanel1.TabIndex = 1;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.gbAdvCondition);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 57);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.cPanel1.Size = new System.Drawing.Size(394, 292);
            this.cPanel1.TabIndex = 3;
            // 
            // gbAdvCondition
            // 
            this.gbAdvCondition.Controls.Add(this.pnlCondition);
            this.gbAdvCondition.Controls.Add(this.cPanel3);
            this.gbAdvCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAdvCondition.Location = new System.Drawing.Point(3, 3);
            this.gbAdvCondition.Name = "gbAdvCondition";
            this.gbAdvCondition.Size = new System.Drawing.Size(388, 289);
            this.gbAdvCondition.TabIndex = 0;
            this.gbAdvCondition.TabStop = false;
            this.gbAdvCondition.Text = "依照以下条件进行搜索";            
            // 
            // pnlCondition
            // 
            this.pnlCondition.AutoScroll = true;
            this.pnlCondition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCondition.Location = new System.Drawing.Point(3, 47);
            this.pnlCondition.Name = "pnlCondition";
            this.pnlCondition.Size = new System.Drawing.Size(382, 239);
            this.pnlCondition.TabIndex = 4;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.btnConditionBatch);
            this.cPanel3.Controls.Add(this.btnConditionReset);
            this.cPanel3.Controls.Add(this.cLine1);
            this.cPanel3.Controls.Add(this.btnConditionClear);
            this.cPanel3.Controls.Add(this.btnConditionAdd);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel3.Location = new System.Drawing.Point(3, 18);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(382, 29);
            this.cPanel3.TabIndex = 0;
            // 
            // btnConditionBatch
            // 
            this.btnConditionBatch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnConditionBatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnConditionBatch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnConditionBatch.Location = new System.Drawing.Point(154, 1);
            this.btnConditionBatch.Name = "btnConditionBatch";
            this.btnConditionBatch.Size = new System.Drawing.Size(70, 25);
            this.btnConditionBatch.TabIndex = 8;
            this.btnConditionBatch.TabStop = false;
            this.btnConditionBatch.Text = "批次添加";
            this.btnConditionBatch.UseVisualStyleBackColor = false;
            this.btnConditionBatch.Click += new System.EventHandler(this.btnConditionBatch_Click);
            // 
            // btnConditionReset
            // 
            this.btnConditionReset.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnConditionReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnConditionReset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnConditionReset.Location = new System.Drawing.Point(327, 1);
            this.btnConditionReset.Name = "btnConditionReset";
            this.btnConditionReset.Size = new System.Drawing.Size(50, 25);
            this.btnConditionReset.TabIndex = 3;
            this.btnConditionReset.TabStop = false;
            this.btnConditionReset.Text = "清空";
            this.btnConditionReset.UseVisualStyleBackColor = false;
            this.btnConditionReset.Click += new System.EventHandler(this.btnConditionReset_Click);
            // 
            // cLine1
            // 
            this.cLine1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cLine1.Location = new System.Drawing.Point(0, 27);
            this.cLine1.Name = "cLine1";
            this.cLine1.Size = new System.Drawing.Size(382, 2);
            this.cLine1.TabIndex = 7;
            this.cLine1.Text = "cLine1";
            // 
            // btnConditionClear
            // 
            this.btnConditionClear.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnConditionClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnConditionClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnConditionClear.Location = new System.Drawing.Point(276, 1);
            this.btnConditionClear.Name = "btnConditionClear";
            this.btnConditionClear.Size = new System.Drawing.Size(50, 25);
            this.btnConditionClear.TabIndex = 2;
            this.btnConditionClear.TabStop = false;
            this.btnConditionClear.Text = "移除";
            this.btnConditionClear.UseVisualStyleBackColor = false;
            this.btnConditionClear.Click += new System.EventHandler(this.btnConditionClear_Click);
            // 
            // btnConditionAdd
            // 
            this.btnConditionAdd.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnConditionAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnConditionAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnConditionAdd.Location = new System.Drawing.Point(225, 1);
            this.btnConditionAdd.Name = "btnConditionAdd";
            this.btnConditionAdd.Size = new System.Drawing.Size(50, 25);
            this.btnConditionAdd.TabIndex = 1;
            this.btnConditionAdd.TabStop = false;
            this.btnConditionAdd.Text = "添加";
            this.btnConditionAdd.UseVisualStyleBackColor = false;
            this.btnConditionAdd.Click += new System.EventHandler(this.btnConditionAdd_Click);
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.btnConditionAll);
            this.cPanel4.Controls.Add(this.btnConditionSearch);
            this.cPanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel4.Location = new System.Drawing.Point(0, 349);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(394, 30);
            this.cPanel4.TabIndex = 1;
            // 
            // btnConditionAll
            // 
            this.btnConditionAll.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnConditionAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnConditionAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnConditionAll.Location = new System.Drawing.Point(188, 2);
            this.btnConditionAll.Name = "btnConditionAll";
            this.btnConditionAll.Size = new System.Drawing.Size(70, 25);
            this.btnConditionAll.TabIndex = 6;
            this.btnConditionAll.Text = "全部";
            this.btnConditionAll.UseVisualStyleBackColor = false;
            this.btnConditionAll.Click += new System.EventHandler(this.btnConditionAll_Click);
            // 
            // btnConditionSearch
            // 
            this.btnConditionSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnConditionSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnConditionSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnConditionSearch.Location = new System.Drawing.Point(116, 2);
            this.btnConditionSearch.Name = "btnConditionSearch";
            this.btnConditionSearch.Size = new System.Drawing.Size(70, 25);
            this.btnConditionSearch.TabIndex = 5;
            this.btnConditionSearch.Text = "搜索";
            this.btnConditionSearch.UseVisualStyleBackColor = false;
            this.btnConditionSearch.Click += new System.EventHandler(this.btnConditionSearch_Click);
            // 
            // pnlType
            // 
            this.pnlType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlType.Controls.Add(this.chkDefProgram);
            this.pnlType.Controls.Add(this.btnDeleteProgram);
            this.pnlType.Controls.Add(this.btnSaveAsProgram);
            this.pnlType.Controls.Add(this.btnSaveProgram);
            this.pnlType.Controls.Add(this.btnAddProgram);
            this.pnlType.Controls.Add(this.cboCondiProgram);
            this.pnlType.Controls.Add(this.lblCondiProgram);
            this.pnlType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlType.Location = new System.Drawing.Point(0, 0);
            this.pnlType.Name = "pnlType";
            this.pnlType.Size = new System.Drawing.Size(394, 57);
            this.pnlType.TabIndex = 0;
            // 
            // chkDefProgram
            // 
            this.chkDefProgram.AutoSize = true;
            this.chkDefProgram.Location = new System.Drawing.Point(296, 7);
            this.chkDefProgram.Name = "chkDefProgram";
            this.chkDefProgram.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkDefProgram.Size = new System.Drawing.Size(70, 21);
            this.chkDefProgram.TabIndex = 9;
            this.chkDefProgram.Text = "默认否";
            this.chkDefProgram.UseCompatibleTextRendering = true;
            this.chkDefProgram.UseVisualStyleBackColor = true;
            // 
            // btnDeleteProgram
            // 
            this.btnDeleteProgram.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnDeleteProgram.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnDeleteProgram.Enabled = false;
            this.btnDeleteProgram.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDeleteProgram.Location = new System.Drawing.Point(238, 30);
            this.btnDeleteProgram.Name = "btnDeleteProgram";
            this.btnDeleteProgram.Size = new System.Drawing.Size(50, 25);
            this.btnDeleteProgram.TabIndex = 8;
            this.btnDeleteProgram.TabStop = false;
            this.btnDeleteProgram.Text = "删除";
            this.btnDeleteProgram.UseVisualStyleBackColor = false;
            this.btnDeleteProgram.Click += new System.EventHandler(this.btnDeleteProgram_Click);
            // 
            // btnSaveAsProgram
            // 
            this.btnSaveAsProgram.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSaveAsProgram.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnSaveAsProgram.Enabled = false;
            this.btnSaveAsProgram.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSaveAsProgram.Location = new System.Drawing.Point(187, 30);
            this.btnSaveAsProgram.Name = "btnSaveAsProgram";
            this.btnSaveAsProgram.Size = new System.Drawing.Size(50, 25);
            this.btnSaveAsProgram.TabIndex = 7;
            this.btnSaveAsProgram.TabStop = false;
            this.btnSaveAsProgram.Text = "另存为";
            this.btnSaveAsProgram.UseVisualStyleBackColor = false;
            this.btnSaveAsProgram.Click += new System.EventHandler(this.btnSaveAsProgram_Click);
            // 
            // btnSaveProgram
            // 
            this.btnSaveProgram.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSaveProgram.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnSaveProgram.Enabled = false;
            this.btnSaveProgram.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSaveProgram.Location = new System.Drawing.Point(136, 30);
            this.btnSaveProgram.Name = "btnSaveProgram";
            this.btnSaveProgram.Size = new System.Drawing.Size(50, 25);
            this.btnSaveProgram.TabIndex = 6;
            this.btnSaveProgram.TabStop = false;
            this.btnSaveProgram.Text = "保存";
            this.btnSaveProgram.UseVisualStyleBackColor = false;
            this.btnSaveProgram.Click += new System.EventHandler(this.btnSaveProgram_Click);
            // 
            // btnAddProgram
            // 
            this.btnAddProgram.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnAddProgram.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnAddProgram.Enabled = false;
            this.btnAddProgram.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAddProgram.Location = new System.Drawing.Point(85, 30);
            this.btnAddProgram.Name = "btnAddProgram";
            this.btnAddProgram.Size = new System.Drawing.Size(50, 25);
            this.btnAddProgram.TabIndex = 5;
            this.btnAddProgram.TabStop = false;
            this.btnAddProgram.Text = "新增";
            this.btnAddProgram.UseVisualStyleBackColor = false;
            this.btnAddProgram.Click += new System.EventHandler(this.btnAddProgram_Click);
            // 
            // cboCondiProgram
            // 
            this.cboCondiProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCondiProgram.FormattingEnabled = true;
            this.cboCondiProgram.Location = new System.Drawing.Point(88, 6);
            this.cboCondiProgram.Name = "cboCondiProgram";
            this.cboCondiProgram.Size = new System.Drawing.Size(200, 24);
            this.cboCondiProgram.TabIndex = 1;
            // 
            // lblCondiProgram
            // 
            this.lblCondiProgram.BorderColor = System.Drawing.Color.Empty;
            this.lblCondiProgram.Location = new System.Drawing.Point(6, 5);
            this.lblCondiProgram.Name = "lblCondiProgram";
            this.lblCondiProgram.Size = new System.Drawing.Size(76, 23);
            this.lblCondiProgram.TabIndex = 1;
            this.lblCondiProgram.Text = "方案:";
            this.lblCondiProgram.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCondiProgram.UseCompatibleTextRendering = true;
            // 
            // panPad
            // 
            this.panPad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panPad.Controls.Add(this.pnlRight);
            this.panPad.Controls.Add(this.pnlLeft);
            this.panPad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPad.Location = new System.Drawing.Point(0, 0);
            this.panPad.Name = "panPad";
            this.panPad.Size = new System.Drawing.Size(806, 393);
            this.panPad.TabIndex = 4;
            // 
            // cTabControl1
            // 
            this.cTabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.cTabControl1.Controls.Add(this.tabPage1);
            this.cTabControl1.Controls.Add(this.tabPage2);
            this.cTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTabControl1.Location = new System.Drawing.Point(0, 0);
            this.cTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.cTabControl1.Name = "cTabControl1";
            this.cTabControl1.SelectedIndex = 0;
            this.cTabControl1.Size = new System.Drawing.Size(814, 425);
            this.cTabControl1.TabIndex = 10;
            this.cTabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panPad);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(806, 393);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "平板显示";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage2.Controls.Add(this.cTreeView1);
            this.tabPage2.Controls.Add(this.cPanel2);
            this.tabPage2.Controls.Add(this.cTreeViewButton1);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(806, 393);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "树状显示";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cTreeView1
            // 
            this.cTreeView1.AutoRefresh = true;
            this.cTreeView1.DataGrid = null;
            this.cTreeView1.DataMember = "";
            this.cTreeView1.DataSource = null;
            this.cTreeView1.DisplayField = "";
            this.cTreeView1.DisplayFormat = "";
            this.cTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTreeView1.Location = new System.Drawing.Point(0, 27);
            this.cTreeView1.Name = "cTreeView1";
            this.cTreeView1.PKField = "";
            this.cTreeView1.RelationField = "";
            this.cTreeView1.RowFilter = "";
            this.cTreeView1.Size = new System.Drawing.Size(804, 332);
            this.cTreeView1.TabIndex = 1;
            this.cTreeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.cTreeView1_NodeMouseDoubleClick);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.tableLayoutPanel1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel2.Location = new System.Drawing.Point(0, 359);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(804, 32);
            this.cPanel2.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.Controls.Add(this.btnClose1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnOK1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnEdit1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(804, 32);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnClose1
            // 
            this.btnClose1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnClose1.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnClose1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose1.Location = new System.Drawing.Point(693, 5);
            this.btnClose1.Margin = new System.Windows.Forms.Padding(8, 5, 0, 3);
            this.btnClose1.Name = "btnClose1";
            this.btnClose1.Size = new System.Drawing.Size(80, 25);
            this.btnClose1.TabIndex = 4;
            this.btnClose1.Text = "ESC 关闭";
            this.btnClose1.UseVisualStyleBackColor = false;
            this.btnClose1.Click += new System.EventHandler(this.btnClose1_Click);
            // 
            // btnOK1
            // 
            this.btnOK1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnOK1.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnOK1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK1.Location = new System.Drawing.Point(605, 5);
            this.btnOK1.Margin = new System.Windows.Forms.Padding(8, 5, 0, 3);
            this.btnOK1.Name = "btnOK1";
            this.btnOK1.Size = new System.Drawing.Size(80, 25);
            this.btnOK1.TabIndex = 5;
            this.btnOK1.Text = "F8 选取";
            this.btnOK1.UseVisualStyleBackColor = false;
            this.btnOK1.Click += new System.EventHandler(this.btnOK1_Click);
            // 
            // btnEdit1
            // 
            this.btnEdit1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEdit1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnEdit1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnEdit1.Location = new System.Drawing.Point(517, 5);
            this.btnEdit1.Margin = new System.Windows.Forms.Padding(8, 5, 0, 3);
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(80, 25);
            this.btnEdit1.TabIndex = 6;
            this.btnEdit1.Text = "F2 编辑";
            this.btnEdit1.UseVisualStyleBackColor = false;
            this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // cTreeViewButton1
            // 
            this.cTreeViewButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cTreeViewButton1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cTreeViewButton1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cTreeViewButton1.Location = new System.Drawing.Point(0, 0);
            this.cTreeViewButton1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cTreeViewButton1.Name = "cTreeViewButton1";
            this.cTreeViewButton1.RefreshButtonVisble = false;
            this.cTreeViewButton1.SaveButtonVisble = false;
            this.cTreeViewButton1.Size = new System.Drawing.Size(804, 27);
            this.cTreeViewButton1.TabIndex = 0;
            this.cTreeViewButton1.TreeView = this.cTreeView1;
            this.cTreeViewButton1.TreeViewContainer = null;
            this.cTreeViewButton1.TreeViewButton += new CTreeViewButtonEventHandler(this.cTreeViewButton1_TreeViewButton);
            // 
            // panFill
            // 
            this.panFill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panFill.Controls.Add(this.cTabControl1);
            this.panFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panFill.Location = new System.Drawing.Point(0, 0);
            this.panFill.Margin = new System.Windows.Forms.Padding(0);
            this.panFill.Name = "panFill";
            this.panFill.Size = new System.Drawing.Size(814, 425);
            this.panFill.TabIndex = 11;
            // 
            // CQueryForm
            // 
            this.ClientSize = new System.Drawing.Size(814, 425);
            this.Controls.Add(this.panFill);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximumSize = new System.Drawing.Size(830, 485);
            this.Menu = this.mainMenu1;
            this.Name = "CQueryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Activated+=new System.EventHandler(this.CQueryForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CQueryForm_Closing);
            this.Closed+=new System.EventHandler(this.CQueryForm_Closed);
            this.Deactivate += new System.EventHandler(this.CQueryForm_Deactivate);
            this.Load += new System.EventHandler(this.CQueryForm_Load);
            this.Shown += new System.EventHandler(this.CQueryForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.mEditDataSet)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.panBottomButton.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panTabBody.ResumeLayout(false);
            this.panCustomCondition.ResumeLayout(false);
            this.gbCustomCondition.ResumeLayout(false);
            this.panCondition.ResumeLayout(false);
            this.panLocate.ResumeLayout(false);
            this.panFuzzy.ResumeLayout(false);
            this.panFuzzy.PerformLayout();
            this.panDate.ResumeLayout(false);
            this.panOther.ResumeLayout(false);
            this.panOther.PerformLayout();
            this.panKeyword.ResumeLayout(false);
            this.panKeyword.PerformLayout();
            this.panButton.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.cRoundPanel1.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.gbAdvCondition.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.pnlType.ResumeLayout(false);
            this.pnlType.PerformLayout();
            this.panPad.ResumeLayout(false);
            this.cTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panFill.ResumeLayout(false);
            this.ResumeLayout(false);

        } 
        #endregion

        /// <summary>
        /// 處理 Alt, Ctrl + 一般按鍵
        /// 當 KeyPreview = true 時才作用
        /// 按Enter 預設為 "選取" 按鈕
        /// 但TextBox不算在內
        /// </summary>		
        protected override bool ProcessKeyPreview(ref Message m)
        {            
            // Masking WParam with Keys.KeyCode drops modifier bits, so Ctrl+F8 is handled the same
            // as F8.
            Keys vKeyCode = (Keys)(int)m.WParam & Keys.KeyCode; 
            if (m.Msg == WM_KEYDOWN)
            { 
                switch (vKeyCode)
                {
                    // Enter selects the current rows, except when the fuzzy box has focus (its
                    // KeyUp runs a search) or the advanced condition panel is open (c_MyKeyDown
                    // uses Enter there to move between fields).
                    case Keys.Return:
                        if (!txtFuzzy.Focused && !pnlLeft.Visible)
                        {
                            this.btnOK_Click(this, EventArgs.Empty);
                            return true;
                        }
                        break;
                    case Keys.F8:
                        // cTabControl1 has no parent when there is no tree configuration, because
                        // MakeRadioAll detaches it. Index 1 is the tree tab, so F8 and F2 work on
                        // the selected tree node when that tab is showing.
                        if (this.cTabControl1.Parent != null && this.cTabControl1.SelectedIndex == 1)
                        {
                            this.btnOK1_Click(this, EventArgs.Empty);
                        }
                        else
                        {
                            this.btnOK_Click(this, EventArgs.Empty);
                        }
                        
                        return true;
                    case Keys.Escape:
                        this.btnClose_Click(this, EventArgs.Empty);
                        return true;
                    case Keys.F2:
                        if (this.cTabControl1.Parent != null && this.cTabControl1.SelectedIndex == 1)
                        {
                            this.btnEdit1_Click(this, EventArgs.Empty);
                        }
                        else
                        {
                            this.btnEdit_Click(this, EventArgs.Empty);
                        }
                        return true;
                    // F9 shows or hides the advanced condition panel through the same handler as
                    // btnFilter.
                    case Keys.F9:
                        this.btnFilter_Click(this, EventArgs.Empty);
                        return true;

                    // F5 is consumed even when refresh is disabled, so the key does not reach
                    // other controls.
                    case Keys.F5:
                        if (this.btnRefresh.Enabled)
                            this.btnRefresh_Click(this, EventArgs.Empty);
                        return true;
                    case Keys.F6:
                        this.btnFuzzy_Click(this, EventArgs.Empty);
                        return true;
                }

            }
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Builds the whole window once and then loads the first page. The steps: copy the data
        /// source settings from the configuration, build the panels and grid in FillData, localize
        /// the texts, LoadData, restore the saved grid layout and tree state, load the saved
        /// condition programs, then raise FormLoad. On later calls it only brings the grid to the
        /// front and focuses it.
        /// </summary>
        private void MakeRadioAll()
        {
            if (DesignMode)
                return;

            if (bInitial)
            {
                setControlStatus(this);
                return;
            }
            else
            {
                this.bInitial = true;
            }

            // CustomQueryWinItem wins when set; otherwise the item registered under QueryWinID is
            // used. If neither exists, the values set through the designer properties stay in
            // effect.
            if ((this.qwid != null && QueryWinHelper.ItemManager[qwid] != null) || cqd != null)
            {
                QueryWinItem cqdTemp;
                if (this.cqd == null)
                    cqdTemp = QueryWinHelper.ItemManager[qwid];
                else
                    cqdTemp = this.cqd;

                this.sourceType = cqdTemp.SourceType;
                this.qd = cqdTemp.TreeInfo;

                if (this.sourceType == ESourceType.LocalData)
                {
                    // The registered source's row filter is used only when no custom item was
                    // supplied.
                    if (this.cqd == null)
                        this.localrowfilter =((LocalDataSource)cqdTemp.DataSource).RowFilter;

                    this.localdataid = ((LocalDataSource)cqdTemp.DataSource).LocalDataID;
                    this.localdataitem = LocalDataHelper.GetItemByID(this.localdataid);                    
                    this.querysource = (QueryItem)this.localdataitem.QueryItems[0];

                    // A local source whose query has seed-find fields is switched to SQL mode. It
                    // then reads table, SQL and order-by from the local query item, uses RowFilter
                    // as its WHERE, and goes through the "LOCAL_SQL" connection when the item is
                    // offline.
                    if (!string.IsNullOrEmpty(this.querysource.SeedFindFields))
                    {
                        //种数据改以SQL方式查询
                        this.sourceType = ESourceType.SQLString;

                        this.table = this.querysource.DataSource.Table;
                        this.sql = this.querysource.DataSource.SQLString;
                        this.orderby = this.querysource.DataSource.SQLOrderby;
                        if (!string.IsNullOrEmpty(this.rowfilter))
                            this.where = this.rowfilter;
                        if (this.querysource.IsOffline)
                            this.sqlconn = "LOCAL_SQL";
                    }
                    else
                    {
                        this.table = this.querysource.DataSource.Table;
                        this.sql = this.querysource.DataSource.SQLString;
                        this.orderby = this.querysource.DataSource.SQLOrderby;
                        this.sqlpinyin = this.querysource.PinyinFields;
                    }
                }
                else
                {
                    this.table = ((SqlDataSource)cqdTemp.DataSource).Table;
                    this.sql = ((SqlDataSource)cqdTemp.DataSource).SQLString;
                    this.orderby = ((SqlDataSource)cqdTemp.DataSource).SQLOrderby;
                    this.sqlconn = ((SqlDataSource)cqdTemp.DataSource).CONNECTION;
                }

                // SQL sources hide the refresh button. btnRefresh_Click clears the fuzzy text only
                // while that button is visible.
                if (this.sourceType == ESourceType.SQLString)
                {
                    this.btnRefresh.Visible = false;
                }
                if (cqdTemp.LocateField != null)
                {
                    locataname = cqdTemp.LocateField.FieldName;
                    locadatatype = cqdTemp.LocateField.DataType;
                    bDateAlways = cqdTemp.LocateField.IsLike;
                    dateRange = cqdTemp.LocateField.DateRange;
                }
                // Configuration lists are comma-separated, but the grid and condition code splits
                // on '\n'. For example, "CODE,NAME" becomes "CODE\nNAME". In PageFields only the
                // commas change, so "CODE,NAME;NAME,CODE" gives two tabs with two fields each.
                this.hidefields = cqdTemp.HideFields.Replace(',', '\n');
                this.pagefields = cqdTemp.PageFields.Replace(',', '\n');
                this.res = cqdTemp.ResourceID.Replace(',', '\n');
                this.editorcode = cqdTemp.EditorPGM;
                qconds = cqdTemp.ChildTables;
                if (qconds.Count > 0)
                {
                    foreach (ChildTable chd in qconds)
                    {
                        // Child-table field lists are converted the same way, because
                        // GetFilterFields splits RelationFields on '\n' to build the join
                        // condition.
                        chd.FilterFields = chd.FilterFields.Replace(',', '\n');
                        chd.RelationFields = chd.RelationFields.Replace(',', '\n');
                    }
                }
                qfilters = cqdTemp.QuickFilters;
            }

            this.SuspendLayout();

            // Without tree settings the tab strip is removed and panPad is moved straight into
            // panFill. The F2/F8 handling relies on cTabControl1.Parent being null in this case.
            if (this.qd == null)
            {
                this.panPad.Parent = null;
                this.cTabControl1.Parent = null;
                this.panFill.Controls.Add(this.panPad);
            }
            else
            {
                if (cpdh != null)
                {
                    // For QueryWinID "CUST" the key is "QW_CUST__TVSHOW"; the double underscore
                    // comes from the suffix, which already starts with one. A stored "T" opens on
                    // the tree tab.
                    string tvshow = string.Format("QW_{0}_{1}", qwid, "_TVSHOW");
                    string tvshow2 = Convert.ToString(cpdh.GetNonPGMPropertyData(tvshow));
                    if (tvshow2 == "T")
                        this.cTabControl1.SelectedIndex = 1;
                    cTreeViewButton1.SaveButtonVisble = true;
                }
                else
                {
                    cTreeViewButton1.SaveButtonVisble = false;
                }
                cTreeViewButton1.RefreshButtonVisble = true;
            }

            // FillData must run before LoadData, because it creates mEditGrid, which LoadData and
            // FillData_DataSet bind to.
            this.FillData();

            this.ResumeLayout(false);
            this.Text = CResourceManager.GetValue("CQUERYFORM.FORMTEXT") + this.qwid;          
            tabPage1.Text = CResourceManager.GetValue("CQUERYFORM.TABPAGE1");
            tabPage2.Text = CResourceManager.GetValue("CQUERYFORM.TABPAGE2");
            btnConditionReset.Text =CResourceManager.GetValue("CQUERYFORM.CLEAR");

            this.btnFilter.Text = CResourceManager.GetValue("CQUERYFORM.SEARCHPROGRAM");
            this.btnOK.Text = this.btnOK1.Text =  CResourceManager.GetValue("CQUERYFORM.SELECTBUTTONTEXT");
            this.btnClose.Text = this.btnClose1.Text =  CResourceManager.GetValue("CQUERYFORM.CLOSEBUTTONTEXT");
            this.mnuRefresh.Text = CResourceManager.GetValue("CQUERYFORM.MNUREFRESH");
            this.mnuLocal.Text = CResourceManager.GetValue("CQUERYFORM.MNULOCALDATA");
            this.mnuDownload.Text = CResourceManager.GetValue("CQUERYFORM.MNUDOWNLOAD");
            this.mnuExit.Text = CResourceManager.GetValue("CQUERYFORM.MNUEXIT");

            this.lblSign.Text = CResourceManager.GetValue("CHBFINDFORM.TO");
            if (this.sourceType == ESourceType.LocalData)
            {
                this.btnRefresh.Text = CResourceManager.GetValue("CQUERYFORM.DOWNLOADBUTTONTEXT");
                this.mnuRefresh.Visible = false;
            }
            else
            {
                this.btnRefresh.Text =  CResourceManager.GetValue("CQUERYFORM.REFRESHBUTTONTEXT");
                this.mnuLocal.Visible = false;
            }

            // Both edit buttons are shown only when an edit provider is registered and the
            // configuration names an editor program, the same test btnEdit_Click repeats.
            this.btnEdit.Visible = this.btnEdit1.Visible = Priratec.Global.QueryWinHelper.Provider != null && !string.IsNullOrEmpty(editorcode);
            this.btnEdit.Text = this.btnEdit1.Text =  CResourceManager.GetValue("CQUERYFORM.EDITBUTTONTEXT");
            this.lblKeyword.Text =  CResourceManager.GetValue("CQUERYFORM.KEYWORD");
            this.lblFuzzy.Text =  CResourceManager.GetValue("CQUERYFORM.FUZZY");
            this.lblDate.Text =  CResourceManager.GetValue("CQUERYFORM.DATE");
            this.lblOther.Text =  CResourceManager.GetValue("CQUERYFORM.OTHER");
            this.rdoAll.Text =  CResourceManager.GetValue("CQUERYFORM.ALL");
            this.total = CResourceManager.GetValue("CQUERYFORM.TOTAL");
            this.total1 = CResourceManager.GetValue("CQUERYFORM.RECORD");
            this.gbCustomCondition.Text =  CResourceManager.GetValue("CQUERYFORM.CUSTOMCONDITION");
            this.btnFuzzy.HintText =  CResourceManager.GetValue("CQUERYFORM.FUZZYHINT");
            this.btnErase.HintText =  CResourceManager.GetValue("CQUERYFORM.FUZZYCLEAR");    
            this.btnSwap.Text =  CResourceManager.GetValue("CQUERYFORM.SWAPKEYWORD");
            this.btnFuzzy.Text =  CResourceManager.GetValue("CQUERYFORM.SEARCH");
            this.btnErase.Text =  CResourceManager.GetValue("CQUERYFORM.CLEAR");
            this.gbAdvCondition.Text =  CResourceManager.GetValue("CQUERYFORM.SEARCHBYCONDITION");
            this.lblCondiProgram.Text =  CResourceManager.GetValue("CQUERYFORM.PROGRAM");
            this.chkDefProgram.Text =  CResourceManager.GetValue("CQUERYFORM.DEFAULT");            
            this.btnAddProgram.Text =  CResourceManager.GetValue("CQUERYFORM.NEW");            
            this.btnSaveProgram.Text =  CResourceManager.GetValue("CQUERYFORM.SAVE");
            this.btnSaveAsProgram.Text =  CResourceManager.GetValue("CQUERYFORM.SAVEAS");
            this.btnDeleteProgram.Text =  CResourceManager.GetValue("CQUERYFORM.DELETE");      
            this.btnConditionAll.Text =  CResourceManager.GetValue("CQUERYFORM.WHOLE");
            this.btnConditionSearch.Text =  CResourceManager.GetValue("COMMON.SEARCH");
            this.btnConditionAdd.Text =  CResourceManager.GetValue("CQUERYFORM.ADD");
            this.btnConditionClear.Text =  CResourceManager.GetValue("COMMON.REMOVE");
            this.btnConditionBatch.Text =  CResourceManager.GetValue("CQUERYFORM.BATADD");

            this.txtEndDate.SetupQuickSelectPanel();
            // Pending paint and layout messages are processed before LoadData blocks the UI
            // thread.
            Application.DoEvents();
            // With AutoRefresh true a local source is downloaded again even when a cached copy
            // exists.
            this.LoadData(this.AutoRefresh);

            // The saved width string is applied after LoadData, because the grid columns exist
            // only once data is bound.
            DataGridPersist.SetFieldWidth(mEditGrid, widthString);
            conditionProgramCollection = new CConditionProgramCollection();
            if (cpdh != null)
            {
                string TreeVisible = string.Format("QW_{0}_{1}", qwid, "_TVBTN");
                string TreeVisible2 = Convert.ToString(cpdh.GetNonPGMPropertyData(TreeVisible));
                if (!string.IsNullOrEmpty(TreeVisible2))
                    cTreeViewButton1.ExpandTreeView((ETreeViewExpandState)Convert.ToInt32(TreeVisible2));
                btnAddProgram.Enabled = true;
                btnSaveProgram.Enabled = true;
                btnSaveAsProgram.Enabled = true;
                btnDeleteProgram.Enabled = true;

                // The public programs come first, then a "\v" separator, then the user's own. For
                // example, public "P1" and personal "P2" give "P1\vP2". With no public text the
                // separator is left out and only "P2" remains.
                string strProgram = "";
                string strCompProgram = Convert.ToString(cpdh.GetPublicPropertyData(string.Format("QW_{0}_PROGRAM", qwid)));
                if (!string.IsNullOrEmpty(strCompProgram))
                    strProgram += strCompProgram;
                if (!string.IsNullOrEmpty(strProgram))
                    strProgram += "\v";

                string strLocProgram = Convert.ToString(cpdh.GetPropertyData(string.Format("QW_{0}_PROGRAM", qwid)));
                if (!string.IsNullOrEmpty(strLocProgram))
                    strProgram += strLocProgram;

                if (querysource != null)
                    conditionProgramCollection.TableName = querysource.DataSource.Table;

                conditionProgramCollection.FromDataBaseString(strProgram);
                if (conditionProgramCollection.Count > 0)
                {
                    for (int i = 0; i < conditionProgramCollection.Count; i++)
                    {
                        for (int j = 0; j < conditionProgramCollection[i].ConditionInfo.Count; j++)
                        {
                            // Each saved condition gets its column caption from resources. When
                            // the column name has the form "TABLE.FIELD", the caption is prefixed
                            // "H." for the main table and "B." for any other table. Example:
                            // "ORD.QTY" with main table ORD gets "H." + caption.
                            conditionProgramCollection[i].ConditionInfo[j].ColumnText = ResourceHelper.ResourceManager[conditionProgramCollection[i].ConditionInfo[j].ColumnName];
                            if (this.mEditDataSet != null)
                            {
                                string[] tableCol = conditionProgramCollection[i].ConditionInfo[j].ColumnName.Split('.');
                                if (tableCol.Length == 2)
                                {
                                    if (tableCol[0] == this.table)
                                        conditionProgramCollection[i].ConditionInfo[j].ColumnText = "H." + conditionProgramCollection[i].ConditionInfo[j].ColumnText;
                                    else
                                        conditionProgramCollection[i].ConditionInfo[j].ColumnText = "B." + conditionProgramCollection[i].ConditionInfo[j].ColumnText;
                                    if (this.mEditDataSet.Tables.Contains(tableCol[0]) && this.mEditDataSet.Tables[tableCol[0]].Columns.Contains(tableCol[1]))
                                    {
                                        // The condition's column type is taken from the loaded
                                        // data set when that table and column exist there, so
                                        // condition editors know the data type.
                                        conditionProgramCollection[i].ConditionInfo[j].ColumnType = this.mEditDataSet.Tables[tableCol[0]].Columns[tableCol[1]].DataType;
                                    }
                                }
                            }
                        }
                    }
                }
                // The handler is attached only after DataSource is set, so the binding's own
                // selection change does not load conditions early.
                cboCondiProgram.DisplayMember = "Name";
                cboCondiProgram.DataSource = conditionProgramCollection;
                cboCondiProgram.SelectedIndexChanged += new EventHandler(cboCondiProgram_SelectedIndexChanged);

                if (conditionProgramCollection.Count > 0)
                {
                    string defProgram = Convert.ToString(cpdh.GetPropertyData(string.Format("QW_{0}_DEFAULTPROGRAM", qwid)));
                    if (!string.IsNullOrEmpty(defProgram))
                    {
                        // Every program whose name matches the saved default is flagged and
                        // selected, so with duplicate names the last match stays selected.
                        for (int i = 0; i < conditionProgramCollection.Count; i++)
                        {
                            if (conditionProgramCollection[i].Name == defProgram)
                            {
                                conditionProgramCollection[i].IsDefault = true;
                                cboCondiProgram.SelectedIndex = i;
                            }
                        }
                    }
                    // Called directly so the selected program's conditions are loaded even when
                    // the binding raised no index change.
                    cboCondiProgram_SelectedIndexChanged(this, EventArgs.Empty);
                }
                else
                {
                    // With no saved programs an empty unsaved program is started so the condition
                    // panel can be used at once.
                    CreateConditionProgram();
                }
            }
            if (!_multiselect)
            {
                CurrencyManager cm;
                // An empty DataMember means the grid is bound to the table itself; otherwise the
                // currency manager is looked up by data source plus table name. FillData_DataSet
                // and txtFuzzy_KeyUp use the same lookup.
                if (this.mEditGrid.DataMember.Trim() == string.Empty)
                    cm = (CurrencyManager)this.mEditGrid.BindingContext[this.mEditGrid.DataSource];
                else
                    cm = (CurrencyManager)this.mEditGrid.BindingContext[this.mEditGrid.DataSource, CLocalDataManager.GetTableName(this.table)];
                if (cm != null && cm.List.Count > 0)
                    this.mEditGrid.Select(0);
            }
            OnFormLoad(EventArgs.Empty);
        }

        /// <summary>
        /// 依照設定建立查詢條件區塊與表格
        /// </summary>		
        private void FillData()
        {
            // Presets the date pickers. "Year" gives Jan 1 to Dec 31 of the current year and "Day"
            // gives today to today. "Week" runs Monday to Sunday: (DayOfWeek + 6) % 7 is the
            // number of days since Monday, so Wednesday (3) gives 2 and Sunday (0) gives 6. Any
            // other value gives the last seven days ending today, or one month back when the
            // company setting OL_QWDATE_RANGE is "PRE_MONTH".
            switch (this.dateRange)
            {
                case "Year":
                    this.txtStartDate.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01"));
                    this.txtEndDate.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).AddYears(1).AddDays(-1);
                    break;
                case "Day":
                    this.txtStartDate.Value = DateTime.Today;
                    this.txtEndDate.Value = DateTime.Today;
                    break;
                case "Week":
                    this.txtStartDate.Value = DateTime.Now.AddDays(-((Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d")) + 6) % 7));
                    this.txtEndDate.Value = DateTime.Now.AddDays(-((Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d")) + 6) % 7)).AddDays(6);
                    break;
                default:
                    if (CompHelper.Information.SPC_Comp.ContainsKey("OL_QWDATE_RANGE") && CompHelper.Information.SPC_Comp["OL_QWDATE_RANGE"].ToString() == "PRE_MONTH")
                    {
                        this.txtStartDate.Value = DateTime.Today.AddMonths(-1);
                    }
                    else
                    {
                        this.txtStartDate.Value = DateTime.Today.AddDays(-6);
                    }
                    this.txtEndDate.Value = DateTime.Today;
                    break;
            }

            // A locate field shows either the text range panel or the date panel, and the
            // condition area grows to 90 scaled pixels. Without a locate field the area is 64 and
            // the swap button moves up.
            if (locataname.Length > 0)
            {
                switch (this.locadatatype)
                {
                    case ELocateFieldType.Text:
                        // In LIKE mode the end box and its separator are hidden and the start box
                        // is widened to fill the row.
                        if (bDateAlways)
                        {
                            lblSign1.Visible = false;
                            txtOtherEnd.Visible = false;
                            txtOtherStart.Size = new Size(224, 21);
                        }
                        this.panOther.Visible = true;
                        this.panOther.BringToFront();
                        break;
                    case ELocateFieldType.DateTime:
                        this.panDate.Visible = true;
                        this.panDate.BringToFront();
                        break;
                }
                this.panCondition.Height = global::ControlUtils.ControlHelper.ScaleByDefault(90);
                // At 120 DPI or more the fuzzy row loses 5 pixels so the enlarged condition area
                // still fits.
                if (!this.DesignMode && global::ControlUtils.ControlHelper.GetScreenDpi() >= 120f)
                    this.panFuzzy.Height = this.panFuzzy.Height - 5;
                this.btnSwap.Location = new Point(3, global::ControlUtils.ControlHelper.ScaleByDefault(62));
            }
            else
            {
                this.btnSwap.Location = new Point(3, global::ControlUtils.ControlHelper.ScaleByDefault(36));
                this.panCondition.Height = global::ControlUtils.ControlHelper.ScaleByDefault(64);
            }

            this.panFuzzy.Visible = true;
            this.panFuzzy.BringToFront();

            // Each quick filter becomes a radio button placed left to right after "all". Its width
            // is the measured title width + 24; when it would pass the panel width it starts a new
            // row 24 pixels lower. Example: a 40-pixel title gives a 64-pixel button. If point.X +
            // 64 is greater than the panel width, the button moves to rdoAll's X on the next row.
            if (this.qfilters.Count > 0)
            {
                int fWidth = this.panCustomCondition.ClientRectangle.Width;
                using (Graphics g = this.CreateGraphics())
                {
                    Point point;
                    int index;

                    string title;
                    int size;

                    point = new Point(this.rdoAll.Location.X + this.rdoAll.Width + 4, this.rdoAll.Location.Y);
                    for (index = 0; index < this.qfilters.Count; index++)
                    {
                        // 設定名稱
                        title = string.Empty;
                        if (Priratec.Global.ResourceHelper.ResourceManager != null)
                            title = Priratec.Global.ResourceHelper.ResourceManager[qfilters[index].Title, false];
                        if (title == null || title.Length == 0)
                            title = qfilters[index].Title;

                        // 計算寬度
                        size = Convert.ToInt32(g.MeasureString(title, this.Font).Width) + 24;
                        if (fWidth < point.X + size)
                            point = new Point(this.rdoAll.Location.X, point.Y + 24);

                        // 建立物件
                        CRadioButton rdo = new CRadioButton();
                        rdo.Location = point;
                        rdo.Size = new Size(size, 24);
                        rdo.TabStop = true;
                        rdo.Tag = qfilters[index].Condition;
                        rdo.Text = title;

                        // 是否選取
                        if (qfilters[index].Checked)
                        {
                            this.rdoAll.Checked = false;
                            rdo.Checked = qfilters[index].Checked;
                            this.customname = rdo.Tag.ToString();
                            this.localfilter = this.customname;
                        }

                        rdo.CheckedChanged += new EventHandler(panRadio_CheckedChanged);
                        this.gbCustomCondition.Controls.Add(rdo);
                        point = new Point(point.X + size + 4, point.Y);
                    }

                    // The expanded height is stored for btnTurnOn_Click. The panel starts
                    // collapsed at 16 with the "+" button.
                    this.litPanCustom_Height = global::ControlUtils.ControlHelper.ScaleByDefault(point.Y + 26);
                    this.panCustomCondition.Height = global::ControlUtils.ControlHelper.ScaleByDefault(16);
                    this.panCustomCondition.Visible = true;
                }
            }

            // Local data is loaded all at once, so the page buttons are hidden.
            this.btnPaging.PageButtonVisible = !(this.sourceType == ESourceType.LocalData);
            this.tabBody.TabPages.Clear();

            // 依照指定的欄位塞到TAB中
            ArrayList tabPages = new ArrayList();
            string[] pages = this.pagefields.Split(';');
            // An empty PageFields gives zero tabs. In that case the tab control is hidden and the
            // method returns before any grid is created or the tab-change handler is attached.
            int count = string.IsNullOrEmpty(this.pagefields.Trim()) ? 0 : pages.Length;

            for (int i = 0; i < count; i++)
            {
                tabPages.Add(pages[i]);
            }

            if (tabPages == null || tabPages.Count == 0)
            {
                this.tabBody.Visible = false;
                return;
            }

            for (int i = 0; i < tabPages.Count; i++)
            {
                TabPage tabPage;
                string resourceID;
                string resourceText;

                tabPage = new TabPage();
                tabPage.BackColor = Color.FromArgb(189, 222, 231);
                // The tab caption uses the page's second field when there is one, otherwise its
                // first. For example, "CODE\nNAME" gives the resource "<ResourceID>.NAME", or the
                // raw "NAME" when that resource is missing or only echoes its ID.
                string[] pageParts = tabPages[i].ToString().Split('\n');
                string pageField = pageParts[pageParts.Length > 1 ? 1 : 0];
                resourceID = this.res.Trim() + "." + pageField.Trim();
                resourceText = Priratec.Global.ResourceHelper.ResourceManager[resourceID, false];
                if (resourceText == null || resourceText.Trim().Length == 0 || resourceText.Equals(resourceID))
                    resourceText = pageField;
                tabPage.Text = resourceText;
                tabPage.Name = "pag" + pageField.Trim();
                this.tabBody.TabPages.Add(tabPage);
                // Only the first tab gets a grid. tabBody_SelectedIndexChanged later moves this
                // one grid into whichever tab is selected, and mEditGrid always points to it.
                if (i == 0)
                {
                    QueryGrid datagrid = new QueryGrid();
                    datagrid.FormRights.Field = true;
                    tabPage.Controls.Add(datagrid);
                    datagrid.TabIndex = 0;
                    datagrid.ReadOnly = true;
                    datagrid.Name = "grd" + pageField.Trim();

                    string popupString;
                    // A saved field layout is stored per grid name under
                    // "QW_{QueryWinID}_{gridName}". It overrides the configured fields only when
                    // it yields display fields.
                    if (cpdh != null)
                        popupString = (string)cpdh.GetNonPGMPropertyData(string.Format("QW_{0}_{1}", qwid, datagrid.Name));
                    else
                        popupString = null;

                    widthString = popupString == null ? string.Empty : popupString.Trim();
                    DataGridPersist.SetDisplayField(datagrid, widthString);
                    if (string.IsNullOrEmpty(datagrid.DisplayFields))
                        datagrid.DisplayFields = tabPages[i].ToString();
                    // "__SORT" is always hidden, and the configured hidden fields are appended
                    // after it.
                    datagrid.HideFields = "__SORT";
                    if (!string.IsNullOrEmpty(this.hidefields))
                        datagrid.HideFields += "\n" + this.hidefields;
                    datagrid.ResourceID = this.res;
                    datagrid.Dock = DockStyle.Fill;
                    datagrid.DataMember = CLocalDataManager.GetTableName(this.table);
                    datagrid.PopupMenuItems = 15;
                    datagrid.RowHeadersVisible = true;
                    datagrid.RowHeaderWidth = 44;
                    datagrid.MultiSelect = _multiselect;
                    datagrid.DBGridRowDoubleClick+=new GridDoubleClickEventHandler(grdData_DBGridRowDoubleClick);
                    datagrid.ShowAdvancedDlg+=new EventHandler(grdData_ShowAdvancedDlg);
                    datagrid.DisplayFieldChanged+=new DisplayFieldChangedEventHandler(grdData_DisplayFieldChanged);
                    // The first-column width handler is attached only for SQL sources, and only
                    // when the company case ID equals the value tested here.
                    if (Priratec.Common.CommonVar.CompInfo.CaseID == "132" && sourceType == ESourceType.SQLString)
                    {
                        datagrid.AfterRefresh+=new EventHandler(datagrid_AfterRefresh);
                    }

                    if (cpdh != null)
                    {
                        // The header menu gets a separator plus save- and clear-layout items.
                        // BarBreak starts a new menu column whenever the item count is a non-zero
                        // multiple of PopupMenuItems (15), e.g. at item 15 or 30.
                        datagrid.AfterCreateHeaderContextMenu += delegate(object sender, EventArgs e)
                        {
                            int itemCount = datagrid.HeaderCtxMenu.MenuItems.Count;
                            datagrid.HeaderCtxMenu.MenuItems.Add(new CMenuItem() { Style = EVisualStyle.Plain, Text = "-", BarBreak = itemCount > 0 && itemCount % datagrid.PopupMenuItems == 0, Index = itemCount++ });
                            datagrid.HeaderCtxMenu.MenuItems.Add(new CMenuItem("cms__SaveProp", this.SaveProp_Click) { Style = EVisualStyle.Plain, Text = CResourceManager.GetValue("CQUERYFORM.SAVEPROP"), BarBreak = itemCount > 0 && itemCount % datagrid.PopupMenuItems == 0, Index = itemCount++ });
                            datagrid.HeaderCtxMenu.MenuItems.Add(new CMenuItem("cms__ClearProp", this.ClearProp_Click) { Style = EVisualStyle.Plain, Text = CResourceManager.GetValue("CQUERYFORM.CLEARPROP"), BarBreak = itemCount > 0 && itemCount % datagrid.PopupMenuItems == 0, Index = itemCount++ });
                        };
                    }

                    this.mEditGrid = datagrid;
                }
            }

            // The tab-change handler is attached after all tabs exist, so adding them does not run
            // it.
            this.tabBody.SelectedIndexChanged+=new EventHandler(this.tabBody_SelectedIndexChanged);
            this.SetCmsGridMenu();
        }

        void grdData_DisplayFieldChanged(object sender, CDisplayFieldEventArgs e)
        {
            // The menu is rebuilt and the item for the grid's new first field is checked, so the
            // swap menu and keyword locate stay in step after the user rearranges columns.
            this.SetCmsGridMenu();
            QueryGrid cDataGrid = (QueryGrid)this.tabBody.SelectedTab.Controls[0];
            string[] fields = cDataGrid.DisplayFields.Split('\n');
            if (fields.Length > 0)
            {
                ToolStripItem tsi = this.cmsGrid.Items["cms" + fields[0]];
                if (tsi != null)
                    (tsi as ToolStripMenuItem).Checked = true;
            }
        }

        /// <summary>
        /// Decides on each activation whether to build, reload or re-filter. The order matters:
        /// first a pending day-limit warning returns early, then the first activation builds
        /// everything, then an auto-refresh runs (skipped once after a dialog), and otherwise a
        /// changed RowFilter re-filters in place.
        /// </summary>
        private void CQueryForm_Activated(object sender, EventArgs e)
        {
            if (!cmfStop)
            {
                cmfStop = true;
                return;
            }
            bool needRefresh = false;
            if (this.sourceType == ESourceType.SQLString)
            {
                // A SQL source auto-refreshes when the app setting QueryWinAutoRefresh is "T".
                // When company setting OL_QWDATE_CTRL is "2", the refresh is dropped if the date
                // span is more than OL_QWDATE_NUM - 1 days. Example: with 31, picking the 1st of
                // one month to the 1st of the next (31 days) is more than 30, so there is no
                // refresh.
                if (Priratec.Common.CommonVar.XmlConfig.AppSettings.ContainKey("QueryWinAutoRefresh") && Priratec.Common.CommonVar.XmlConfig.AppSettings["QueryWinAutoRefresh"] == "T")
                    needRefresh = true;
                if (Priratec.Global.CompHelper.Information.SPC_Comp["OL_QWDATE_CTRL"].ToString() == "2" && this.txtEndDate.Visible)
                {
                    int days = Convert.ToInt32(Priratec.Global.CompHelper.Information.SPC_Comp["OL_QWDATE_NUM"]);
                    if (Convert.ToDateTime(txtEndDate.Text).Subtract(Convert.ToDateTime(txtStartDate.Text)).TotalDays > days - 1)
                        needRefresh = false;
                }
            }
            else if (bInitial && this.sourceType == ESourceType.LocalData && string.IsNullOrEmpty(this.querysource.StampField) && !CLocalDataManager.HasCache(this.localdataitem.DataSetName))
            {
                needRefresh = true;
            }

            if (!bInitial)
            {
                this.MakeRadioAll();
            }
            else if (needRefresh || _autoRefresh)
            {
                // A set usecond swallows exactly one refresh and is cleared here.
                if (usecond)
                    usecond = !usecond;
                else
                    this.btnRefresh_Click(this, EventArgs.Empty);
            }
            else if (this.rowfilter != this.pre_rowfilter && !string.IsNullOrEmpty(this.rowfilter) && !string.IsNullOrEmpty(this.pre_rowfilter))
            {
                this.treeloaded = false;
                this.FillData_DataSet();
            }
            this.setValueMember(this);
            this.setControlStatus(this);
            // At 120 DPI or more the form is centered on the primary monitor once, on the first
            // activation.
            if (!dpiCentered && !this.DesignMode)
            {
                dpiCentered = true;
                if (global::ControlUtils.ControlHelper.GetScreenDpi() >= 120f)
                {
                    this.Left = (SystemInformation.PrimaryMonitorSize.Width - this.Width) / 2;
                    this.Top = (SystemInformation.PrimaryMonitorSize.Height - this.Height) / 2;
                }
            }
            this.txtKeyword.Focus();
        }

        private void CQueryForm_Deactivate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 依保存的屬性還原視窗大小與條件區塊狀態
        /// </summary>		
        private void CQueryForm_Load(object sender, EventArgs e)
        {
            // Restores the saved window state before the first activation. A saved condition-panel
            // state of "T" opens the wide layout and skips the saved size. Otherwise
            // "width;height[;dpi]" is applied, and the size is scaled up when the saved DPI is
            // below 120. Example: "500;400;96" sets 500x400 and then scales both.
            if (cpdh != null)
            {
                string state = string.Format("QW_{0}_STATE", qwid);
                string selectstates = Convert.ToString(cpdh.GetPropertyData(state));
                if (selectstates == "T")
                {
                    pnlLeft.Visible = true;
                    this.Width = global::ControlUtils.ControlHelper.ScaleByDpi(900, .4F);
                    this.Left = (SystemInformation.PrimaryMonitorSize.Width - this.Width) / 2;
                    return;
                }
                string propSize = Convert.ToString(cpdh.GetNonPGMPropertyData(string.Format("QW_{0}_{1}", qwid, "_SIZE")));
                if (!string.IsNullOrEmpty(propSize))
                {
                    if (propSize.Split(';').Length >= 2)
                    {
                        int w = Convert.ToInt32(propSize.Split(';')[0]);
                        int h = Convert.ToInt32(propSize.Split(';')[1]);
                        if (this.Width != w) { this.Width = w; }
                        if (this.Height != h) { this.Height = h; }
                        if (propSize.Split(';').Length > 2)
                        {
                            decimal rate = global::ControlUtils.ControlHelper.ToDecimal(propSize.Split(';')[2]);
                            if (rate < 120m)
                            {
                                this.Width = global::ControlUtils.ControlHelper.ScaleByDefault(this.Width);
                                this.Height = global::ControlUtils.ControlHelper.ScaleByDefault(this.Height);
                            }
                        }
                        this.Left = (SystemInformation.PrimaryMonitorSize.Width - this.Width) / 2;
                    }
                }
            }
        }

        /// <summary>
        /// The first fill runs on Activated; Mono raises Activated only under a window manager, so
        /// where none came before the form is shown, the form starts it itself.
        /// </summary>
        private void CQueryForm_Shown(object sender, EventArgs e)
        {
            // Runs the first activation directly when it has not happened before the form is
            // shown; the bInitial check keeps it from running twice.
            if (!bInitial)
                this.CQueryForm_Activated(this, EventArgs.Empty);
        }

        void grdData_ShowAdvancedDlg(object sender, EventArgs e)
        {
            // Makes the next auto-refresh on Activated skip once, so closing the grid's advanced
            // dialog does not reload the data.
            this.usecond = true;
        }

        /// <summary>
        /// Walks the control tree and brings every control whose exact type is QueryGrid to the
        /// front and focuses it. Subclasses are not matched, and a grid's own children are not
        /// searched.
        /// </summary>
        private void setControlStatus(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.GetType().Equals(typeof(QueryGrid)))
                {
                    QueryGrid grid = (QueryGrid)c;
                    if (grid != null)
                    {
                        grid.BringToFront();
                        grid.Focus();
                    }
                }
                else if (c.Controls.Count > 0)
                {
                    this.setControlStatus(c);
                }
            }
        }

        /// <summary>
        /// Same exact-type walk as setControlStatus, pushing ValueMember into each QueryGrid.
        /// </summary>
        private void setValueMember(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.GetType().Equals(typeof(QueryGrid)))
                {
                    ((QueryGrid)c).SetValueMember(this.valuemember);
                }
                else if (c.Controls.Count > 0)
                {
                    this.setValueMember(c);
                }
            }
        }

        private void setMultiSelect(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.GetType().Equals(typeof(QueryGrid)))
                {
                    ((QueryGrid)c).MultiSelect = _multiselect;
                }
                else if (c.Controls.Count > 0)
                {
                    this.setMultiSelect(c);
                }
            }
        }

        /// <summary>
        /// Composes the DataView row filter and binds the grid, tree and keyword box to
        /// mEditDataSet. The filter always starts with RowFilter in parentheses. Local data also
        /// ANDs the source filter and either the advanced filter or the quick filter. Both kinds of
        /// source then AND the fuzzy filter.
        /// </summary>
        private void FillData_DataSet()
        {
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            string pRowFilter = (this.rowfilter == null || this.rowfilter.Trim().Length == 0) ? "" : "(" + this.rowfilter.Trim() + ")";

            string sTableName;
            if (this.sourceType == ESourceType.LocalData)
            {
                sTableName = CLocalDataManager.GetTableName(this.table);
                if (this.localrowfilter.Length > 0)
                {
                    if (pRowFilter.Length > 0)
                        pRowFilter += " AND ";
                    // The table prefix is removed because DataView filters use bare column names.
                    // Example: table ITM with "ITM.CODE='A'" becomes "(CODE='A')".
                    pRowFilter = pRowFilter + "(" + this.localrowfilter.Replace(sTableName + ".", "") + ")";
                }
                // An advanced condition replaces the quick-filter radio condition; the two are
                // never combined.
                if (this.customfilter.Length > 0)
                {
                    if (pRowFilter.Length > 0)
                        pRowFilter += " AND ";
                    pRowFilter = pRowFilter + "(" + this.customfilter.Replace(sTableName + ".", "") + ")";
                }
                else if (this.localfilter.Length > 0)
                {
                    if (pRowFilter.Length > 0)
                        pRowFilter += " AND ";
                    pRowFilter = pRowFilter + "(" + this.localfilter + ")";
                }
                if (this.searchfilter.Length > 0)
                {
                    if (pRowFilter.Length > 0)
                        pRowFilter += " AND ";
                    pRowFilter = pRowFilter + "(" + this.searchfilter + ")";
                }
                // The data source is detached before DataMember changes so the grid does not
                // rebind in between.
                if (this.mEditGrid.DataSource != null) this.mEditGrid.DataSource = null;
                this.mEditGrid.DataMember = sTableName;
                if (localdataitem.IsSQLite)
                {
                    // A SQLite-backed store is queried again with the composed filter, and the
                    // result replaces mEditDataSet before binding. QueryWinIDs with the
                    // "__SKIPGROUP__" prefix pass false for the grouping argument.
                    this.mEditDataSet = LocalDataSqlite.QueryTable(this.querysource, pRowFilter, this.sqllocaldatajoin, localdataitem.IsPublish, !this.qwid.StartsWith("__SKIPGROUP__"), 2000).DataSet;
                }
                // SetDataGridValue receives this flag in the hash together with RowFilter and
                // OrderBy.
                hash.Add("IsLocalData", "T");

            }
            else if (this.searchfilter.Length > 0)
            {
                // For SQL sources only the fuzzy filter is applied here; the other filters are
                // already in the WHERE clause built by LoadData.
                if (pRowFilter.Length > 0)
                    pRowFilter += " AND ";
                pRowFilter = pRowFilter + "(" + this.searchfilter + ")";
            }

            hash.Add("RowFilter", pRowFilter);
            if (this.orderby.Trim() != string.Empty)
                hash.Add("OrderBy", this.orderby);
            if (this.mEditGrid != null)
            {
                try
                {
                    // Case sensitivity follows SearchCaseSensitive. If the table is missing, the
                    // exception is ignored and binding continues.
                    if (scs == true)
                        mEditDataSet.Tables[mEditGrid.DataMember].CaseSensitive = true;
                    else
                        mEditDataSet.Tables[mEditGrid.DataMember].CaseSensitive = false;
                }
                catch { }

                DataSetParamsHandler StartControlDataGrid = new DataSetParamsHandler(this.mEditGrid.SetDataGridValue);
                // The grid is bound through BeginInvoke. DoEvents then lets that queued call run
                // before the tree and the currency manager below read the grid's view.
                this.BeginInvoke(StartControlDataGrid, new object[2] { this.mEditDataSet, hash });

                Application.DoEvents();
            }
            if (this.qd != null && !treeloaded)
            {
                this.cTreeView1.DataMember = CLocalDataManager.GetTableName(this.table);
                this.cTreeView1.PKField = this.qd.KeyName;
                this.cTreeView1.RelationField = this.qd.UpName;
                this.cTreeView1.DisplayField = this.qd.TitleName;

                // The tree is built from a copy of the grid's filtered view, so it shows only the
                // rows that pass the current filter. The copy is made only when treeloaded is
                // false.
                DataView dvTree = this.mEditGrid.DataView;
                DataSet sTree = new DataSet();
                sTree.Tables.Add(dvTree.ToTable());
                this.cTreeView1.DataSource = sTree;
                this.BeginInvoke(new DataBindAction(this.cTreeView1.DataBind));
                this.treeloaded = true;

                Application.DoEvents();
            }
            CurrencyManager cm;
            if (this.mEditGrid.DataMember.Trim() == string.Empty)
            {
                cm = (CurrencyManager)this.mEditGrid.BindingContext[this.mEditGrid.DataSource];
            }
            else
            {
                cm = (CurrencyManager)this.mEditGrid.BindingContext[this.mEditGrid.DataSource, CLocalDataManager.GetTableName(this.table)];
            }

            // The keyword box gets the grid's currency manager. The paging label then reads, for
            // example, "[1/3]" + total + 250 + total1.
            this.txtKeyword.BindingManager = cm;
            totalRecord = this.mEditGrid.Count;
            btnPaging.LblPageBar = "[" + curPage.ToString() + "/" + totalPage.ToString() + "]" + total + totalRecord + total1;
        }
        private void ClearGridData()
        {
            if (this.mEditGrid != null)
            {
                // The table name is kept so later code that uses DataMember, such as the
                // currency-manager lookup, still finds the table while no data is bound.
                string sTableName = this.mEditGrid.DataMember;
                this.mEditGrid.DataSource = null;
                this.mEditGrid.DataMember = sTableName;
            }
        }
        private void OnFormLoad(EventArgs e)
        {
            if (FormLoad != null)
                FormLoad(this, e);
        }

        private void onDataLoad(EventArgs e)
        {
            if (this.DataLoad != null)
                this.DataLoad(this, e);
        }

        private void OnFormClose(EventArgs e)
        {
            if (this.FormClose != null)
                this.FormClose(this, e);
        }

        /// <summary>
        /// 依關鍵字定位表格資料
        /// </summary>
        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Locates rows rather than filtering them. Every row is unselected, and the first row
            // whose first display field starts with the keyword is selected and made current. Date
            // fields are compared as "yyyy-MM-dd" text, so a year-month prefix matches any day of
            // that month. Other values are compared upper-cased unless SearchCaseSensitive is set.
            string sTableName = CLocalDataManager.GetTableName(this.table);

            if (this.tabBody.TabCount > 0 && this.mEditDataSet != null && this.mEditDataSet.Tables[sTableName] != null)
            {
                QueryGrid datagrid = (QueryGrid)this.tabBody.SelectedTab.Controls[0];
                string[] fields = ((QueryGrid)this.tabBody.SelectedTab.Controls[0]).DisplayFields.Split('\n');
                DataView dv = datagrid.DataView;
                bool finded = false;

                if (fields.Length > 0 && dv != null)
                {
                    //指定DisplayFields為日期型態的欄位
                    if (this.mEditDataSet.Tables[sTableName].Columns[fields[0]].DataType.Equals(System.Type.GetType("System.DateTime")))
                    {
                        for (int i = 0; i < dv.Count; i++)
                        {
                            datagrid.UnSelect(i);
                            if (!finded)
                            {
                                if (dv[i][fields[0]] != DBNull.Value)
                                {
                                    DateTime datevalue = (DateTime)dv[i][fields[0]];
                                    if (datevalue.ToString("yyyy-MM-dd").StartsWith(this.txtKeyword.Text))
                                    {
                                        datagrid.Select(i);
                                        // The current row is first set 11 rows past the match and
                                        // then set back to the match itself.
                                        datagrid.CurrentRowIndex = i + 11;
                                        datagrid.CurrentRowIndex = i;
                                        finded = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //指定DisplayFields為數字或文字型態的欄位
                        for (int i = 0; i < dv.Count; i++)
                        {
                            datagrid.UnSelect(i);
                            if (!finded)
                            {
                                if (dv[i][fields[0]] != DBNull.Value)
                                {
                                    if (this.scs)
                                    {
                                        if (dv[i][fields[0]].ToString().StartsWith(this.txtKeyword.Text))
                                        {
                                            datagrid.Select(i);
                                            datagrid.CurrentRowIndex = i + 11;
                                            datagrid.CurrentRowIndex = i;
                                            finded = true;
                                        }
                                    }
                                    else
                                    {
                                        if (dv[i][fields[0]].ToString().ToUpper().StartsWith(this.txtKeyword.Text.ToUpper()))
                                        {
                                            datagrid.Select(i);
                                            datagrid.CurrentRowIndex = i + 11;
                                            datagrid.CurrentRowIndex = i;
                                            finded = true;
                                        }
                                    }

                                    // If the direct comparison fails, each pinyin rule whose
                                    // source list contains the first display field compares its
                                    // target column with the upper-cased keyword. Example: rule
                                    // "NAME|NAME_PY" with keyword "zs" matches NAME_PY "ZSAN".
                                    if (!finded && !string.IsNullOrEmpty(this.sqlpinyin))
                                    {
                                        string[] pinyinregx = this.sqlpinyin.Split(',');
             
                                        foreach (string regx in pinyinregx)
                                        {
                                            List<string> pinyinsources = new List<string>(regx.Split('|')[0].Split('+'));
                                            string pinyintarget = regx.Split('|')[1];
                                            if (pinyinsources.Contains(fields[0]) && dv[i][pinyintarget].ToString().StartsWith(this.txtKeyword.Text.ToUpper()))
                                            {
                                                datagrid.Select(i);
                                                datagrid.CurrentRowIndex = i + 11;
                                                datagrid.CurrentRowIndex = i;
                                                finded = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                this.txtKeyword.Focus();
                // Focus and the caret go back to the end of the text, since selecting rows may
                // have moved focus to the grid.
                this.txtKeyword.SelectionStart = this.txtKeyword.Text.Length;
            }
        }

        /// <summary>
        /// The tab index is also the index into PageFields. The shared grid moves into the selected
        /// tab and takes that page's field list. Here the caption comes from the page's first
        /// field, not the second as in FillData.
        /// </summary>
        private void tabBody_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabBody.TabCount > 0)
            {
                int idx = this.tabBody.SelectedIndex;
                string[] pages = this.pagefields.Split(';');
                string[] fields = pages[idx].Split('\n');
                if (fields.Length > 0)
                {
                    this.mEditGrid.Parent = this.tabBody.SelectedTab;
                    this.mEditGrid.DisplayFields = pages[idx].ToString();
                    this.mEditGrid.RefreshDBGridColumnInfo();
                    this.SetCmsGridMenu();

                    string field = fields[0].Trim();
                    string resourceID = this.res.Trim() + "." + field;
                    string resourceText = Priratec.Global.ResourceHelper.ResourceManager[resourceID, false];
                    if (resourceText == null || resourceText.Trim().Length == 0 || resourceText.Equals(resourceID))
                        resourceText = field;
                    this.tabBody.SelectedTab.Text = resourceText;
                    this.txtKeyword.Focus();
                }
            }
        }

        private void btnSwap_Click(object sender, EventArgs e)
        {
            // A mouse click opens the field menu at the mouse position. A keyboard-raised click,
            // whose arguments carry no mouse data, opens it at an offset from the button's
            // location.
            MouseEventArgs mea = e as MouseEventArgs;
            if (mea != null)
            {
                this.mnuPopUp(mea.X, mea.Y);
                return;
            }
            this.mnuPopUp(btnSwap.Location.X - btnSwap.Width + 5, btnSwap.Location.Y - btnSwap.Height - 7);
        }

        /// <summary>
        /// 載入資料
        /// </summary>
        /// <param name="bRefresh">是否重新下載本地資料</param>
        private void LoadData(bool bRefresh)
        {
            // Fetches rows into mEditDataSet and, on success, calls FillData_DataSet. Local
            // sources read the cached data set (downloading it first if forced or missing). SQL
            // sources build a WHERE clause and run one page of the paging query, or hand the query
            // to a custom handler. The wait cursor is reset in finally even when loading throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string sTableName = CLocalDataManager.GetTableName(this.table);

                if (this.sourceType == ESourceType.LocalData)
                {
                    // The file is downloaded again when forced or when the cached data set or its
                    // table is missing.
                    if (bRefresh || CLocalDataManager.GetLocalDataSet(this.localdataitem.DataSetName) == null || !CLocalDataManager.GetLocalDataSet(this.localdataitem.DataSetName).Tables.Contains(sTableName))
                        CLocalDataManager.SaveLocalFile(this.localdataitem, CLocalDataManager.LoadDataAction.ALL, true);

                    // A QueryWinID starting with "__SKIPGROUP__" reads a separately cached data
                    // set stored under that prefix.
                    if (this.qwid.StartsWith("__SKIPGROUP__"))
                        this.mEditDataSet = CLocalDataManager.GetLocalDataSet("__SKIPGROUP__" + this.localdataitem.DataSetName);
                    else
                        this.mEditDataSet = CLocalDataManager.GetLocalDataSet(this.localdataitem.DataSetName);

                    // Local data is one page, so the page counter shows 1.
                    this.totalPage = 1;
                }
                else
                {
                    #region 查询字串收集
                    // LOGINUSER 目前登入的系統帳號
                    if (this.sql.IndexOf("@USR") > 0)
                        this.sql = this.sql.Replace("@USR", "'" + LoginUserHelper.USERID + "'");
                    //目前正在作業的營運中心
                    if (this.sql.IndexOf("@COMPNO") > 0)
                        this.sql = this.sql.Replace("@COMPNO", "'" + LoginUserHelper.COMPNO + "'");
                    // @USR and @COMPNO are written into the stored SQL itself and so are replaced
                    // only once. @DATETIME and @DATE are replaced only in this copy, so they get a
                    // fresh value on every load. @DATETIME must be replaced before @DATE, because
                    // "@DATE" is a prefix of it. Each placeholder is replaced only when it appears
                    // after the first character.
                    string sqlText = this.sql;
                    //年月日時分秒
                    if (sqlText.IndexOf("@DATETIME") > 0)
                        sqlText = sqlText.Replace("@DATETIME", "'" + DateTime.Now.ToString() + "'");
                    //年月日
                    if (sqlText.IndexOf("@DATE") > 0)
                        sqlText = sqlText.Replace("@DATE", "'" + DateTime.Now.ToShortDateString() + "'");

                    SqlDataSource source = new SqlDataSource();
                    source.Table = this.table;
                    source.SQLString = sqlText;
                    source.SQLOrderby = this.orderby;
                    source.CONNECTION = this.sqlconn;

                    string DisableFilterWhereClause = this.where.Trim();
                    // CQueryDataHelper may append a department condition to the SQLWhere text
                    // before the other clauses are added.
                    Helpers.CQueryDataHelper.AppendDepartmentFilter(this.table, ref DisableFilterWhereClause);

                    // Advanced conditions replace the locate-field and quick-filter clauses, which
                    // are added only in the else branch.
                    if (this.customfilter.Length > 0)
                    {
                        if (DisableFilterWhereClause.Length > 0)
                            DisableFilterWhereClause += " AND ";
                        DisableFilterWhereClause = DisableFilterWhereClause + this.customfilter;
                    }
                    else
                    {
                        if (DisableFilterWhereClause.Length > 0)
                        {
                            // A leading "WHERE" or "AND" is stripped so the text can be joined
                            // with " AND ". Example: "WHERE A=1" becomes " A=1".
                            string temp = DisableFilterWhereClause.ToUpper();
                            if (temp.IndexOf("WHERE") == 0)
                                DisableFilterWhereClause = DisableFilterWhereClause.Substring(temp.IndexOf("WHERE") + 5);
                            if (temp.IndexOf("AND") == 0)
                                DisableFilterWhereClause = DisableFilterWhereClause.Substring(temp.IndexOf("AND") + 3);
                        }

                        if (this.locataname.Length > 0)
                        {
                            switch (this.locadatatype)
                            {
                                case ELocateFieldType.Text:
                                    // Single quotes are doubled before quoting. LIKE mode gives
                                    // "(F LIKE '%x%')". A start and end value give "(F>='a' AND
                                    // F<='c')". A start value alone gives "(F='a')". An empty
                                    // start box adds nothing.
                                    if (this.txtOtherStart.Text.Length > 0)
                                    {
                                        string otherStart = this.txtOtherStart.Text.Replace("'", "''");
                                        string otherEnd = this.txtOtherEnd.Text.Replace("'", "''");
                                        if (DisableFilterWhereClause.Length > 0)
                                            DisableFilterWhereClause += " AND ";
                                        if (this.bDateAlways)
                                        {
                                            DisableFilterWhereClause = DisableFilterWhereClause + "(" + this.locataname + " LIKE '%" + otherStart + "%')";

                                        }
                                        else if (this.txtOtherEnd.Text.Length > 0)
                                        {
                                            DisableFilterWhereClause = DisableFilterWhereClause + "(" + this.locataname + ">='" + otherStart + "' AND " + this.locataname + "<='" + otherEnd + "')";
                                        }
                                        else
                                        {
                                            DisableFilterWhereClause = DisableFilterWhereClause + "(" + this.locataname + "='" + otherStart + "')";

                                        }
                                    }
                                    break;
                                case ELocateFieldType.DateTime:
                                    if (DisableFilterWhereClause.Length > 0)
                                        DisableFilterWhereClause += " AND ";
                                    // Date locate uses the picker text (yyyy-MM-dd) and spans from
                                    // 00:00:00 on the start day to 23:59:59 on the end day.
                                    DisableFilterWhereClause = DisableFilterWhereClause + "(" + this.locataname + " between '" + this.txtStartDate.Text + " 00:00:00' and '" + this.txtEndDate.Text + " 23:59:59')";
                                    break;
                            }
                        }
                        if (this.localfilter.Length > 0)
                        {
                            if (DisableFilterWhereClause.Length > 0)
                                DisableFilterWhereClause += " AND ";
                            DisableFilterWhereClause = DisableFilterWhereClause + "(" + this.localfilter + ")";
                        }
                    }

                    // The query is tagged with a leading SQL comment carrying the QueryWinID; the
                    // comment does not change what the query returns.
                    source.SQLString = string.Format("/*OnlineTable=Winform_QW,QueryWinID={0}*/", this.qwid) + source.SQLString;
                    Helpers.CQueryDataHelper dbHelper = new Helpers.CQueryDataHelper(pgm, source, DisableFilterWhereClause, this.customcolumns, null);
                    bool NeedCallBase = false;
                    if (customQueryWinData != null)
                    {
                        CustomQueryWinDataEventArgs e = new CustomQueryWinDataEventArgs();
                        e.RowsPerPage = rowsPerPage;
                        e.CurrentPage = this.curPage;
                        e.SqlString = source.SQLString;
                        e.Orderby = source.SQLOrderby;
                        e.TableName = CLocalDataManager.GetTableName(source.Table);

                        customQueryWinData(this, e);

                        // A handler that sets IsHandle supplies the data set and the page counts
                        // itself.
                        if (e.IsHandle)
                        {
                            this.mEditDataSet = e.DataSource;
                            this.totalPage = e.TotalPages;
                            this.totalRecord = e.TotalRows;
                            NeedCallBase = true;
                        }
                    }
                    if (!NeedCallBase)
                    {
                        this.mEditDataSet = dbHelper.DoSQLPaging(this.rowsPerPage, this.curPage, out totalPage, out totalRecord);
                    }
                    #endregion
                }

                // 若SQL語法有誤，清除自訂條件
                if (this.mEditDataSet != null && this.mEditDataSet.Tables.Contains(sTableName))
                {
                    this.FillData_DataSet();
                }
                else
                {
                    CMessageBox.Show(CResourceManager.GetValue("CQUERYFORM.DOSQLPAGINGERROR"));
                    this.customfilter = "";
                    this.customcolumns = "";
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Closing is cancelled and the form is only hidden, so the same instance, its data and its
        /// filters are reused next time. FormClose is still raised.
        /// </summary>
        private void CQueryForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            this.Visible = false;
            this.OnFormClose(EventArgs.Empty);
        }
        /// <summary>
        /// Hiding without Close skips FormClose and DataLoad.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }

        private void CQueryForm_Closed(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Copies the selected rows of the current grid into QueryWinDS, hides the form through
        /// Close/Closing, and only then raises DataLoad. Handlers therefore read QueryWinDS with
        /// the window already hidden. Nothing happens when there are no tabs or the table is not
        /// loaded.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string sTableName = CLocalDataManager.GetTableName(this.table);
            if (this.tabBody.TabCount > 0 && this.mEditDataSet != null && this.mEditDataSet.Tables[sTableName] != null)
            {
                QueryGrid cDataGrid = (QueryGrid)this.tabBody.SelectedTab.Controls[0];
                qryFormds = cDataGrid.GetSelectedDataSet();

                this.Close();
                this.onDataLoad(EventArgs.Empty);
            }
        }
        void grdData_DBGridRowDoubleClick(object sender, GridDoubleClickEventArgs e)
        {
            // A row double-click selects exactly as the OK button does.
            this.btnOK_Click(this, null);
        }

        private void btnClose1_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
        /// <summary>
        /// Tree selection. GetDetailDataSet returns null when no node is selected, and DataLoad is
        /// raised in that case too, with QueryWinDS null.
        /// </summary>
        private void btnOK1_Click(object sender, EventArgs e)
        {
            string sTableName = CLocalDataManager.GetTableName(this.table);

            if (this.mEditDataSet != null && this.mEditDataSet.Tables[sTableName] != null)
            {
                qryFormds = GetDetailDataSet();
                this.Close();
                this.onDataLoad(EventArgs.Empty);
            }
        }

        /// <summary>
        /// edit data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // The edit provider gets the item registered under QueryWinID (not CustomQueryWinItem)
            // and the selected rows. The data set is disposed as soon as OnEditing returns.
            if (Priratec.Global.QueryWinHelper.Provider != null && !string.IsNullOrEmpty(editorcode))
            {
                string sTableName = CLocalDataManager.GetTableName(this.table);
                if (this.tabBody.TabCount > 0 && this.mEditDataSet != null && this.mEditDataSet.Tables[sTableName] != null)
                {
                    QueryGrid datagrid = (QueryGrid)this.tabBody.SelectedTab.Controls[0];
                    using (DataSet Current = datagrid.GetSelectedDataSet())
                    {
                        QueryWinItem item = Priratec.Global.QueryWinHelper.ItemManager[this.qwid];
                        Priratec.Global.QueryWinHelper.Provider.OnEditing(item, Current, this);
                    }
                }
            }
        }
        private void btnEdit1_Click(object sender, EventArgs e)
        {
            if (Priratec.Global.QueryWinHelper.Provider != null && !string.IsNullOrEmpty(editorcode))
            {
                string sTableName = CLocalDataManager.GetTableName(this.table);

                if (this.tabBody.TabCount > 0 && this.mEditDataSet != null && this.mEditDataSet.Tables[sTableName] != null)
                {
                    // The tree variant passes the rows of the selected node; when no node is
                    // selected the provider receives null.
                    using (DataSet Current = GetDetailDataSet())
                    {
                        QueryWinItem item = Priratec.Global.QueryWinHelper.ItemManager[this.qwid];
                        Priratec.Global.QueryWinHelper.Provider.OnEditing(item, Current, this);
                    }
                }
            }
        }

        private void cTreeViewButton1_TreeViewButton(object sender, CTreeViewButtonEventArgs e)
        {
            // The save button opens a small menu to save or clear the tree state. The previous
            // menu is disposed and a new one is built on every click.
            if (e.EventType == ETreeViewButtonEventType.Save)
            {
                if (this.cmsTreeState != null)
                    this.cmsTreeState.Dispose();
                ContextMenuStrip menu = new ContextMenuStrip();
                this.cmsTreeState = menu;
                menu.Items.Add(CResourceManager.GetValue("CQUERYFORM.SAVESTATE"));
                menu.Items.Add(CResourceManager.GetValue("CQUERYFORM.CLEARSTATE"));
                menu.Items[0].Click += new EventHandler(this.SaveTreeState_Click);
                menu.Items[1].Click += new EventHandler(this.ClearTreeState_Click);
                menu.Show(e.Button, 30, 10);
                return;
            }
            if (e.EventType == ETreeViewButtonEventType.Refresh)
            {
                // Refresh rebinds the tree to the data it already holds; it does not reload from
                // the source.
                this.cTreeView1.DataBind();
            }
        }

        private void ClearTreeState_Click(object sender, EventArgs e)
        {
            if (cpdh != null)
            {
                // "F" and an empty expand state are written, so MakeRadioAll opens on the flat tab
                // and restores no expansion next time.
                string key = string.Format("QW_{0}_{1}", qwid, "_TVSHOW");
                cpdh.SetNonPGMPropertyData(key, "F");
                key = string.Format("QW_{0}_{1}", qwid, "_TVBTN");
                cpdh.SetNonPGMPropertyData(key, "");
                cpdh.SavePropertyData();
            }
        }

        private void SaveTreeState_Click(object sender, EventArgs e)
        {
            if (cpdh != null)
            {
                string key = string.Format("QW_{0}_{1}", qwid, "_TVSHOW");
                cpdh.SetNonPGMPropertyData(key, "T");
                key = string.Format("QW_{0}_{1}", qwid, "_TVBTN");
                // The expand state is stored as an integer, which MakeRadioAll converts back to
                // ETreeViewExpandState.
                cpdh.SetNonPGMPropertyData(key, (int)cTreeViewButton1.ExpandState);
                cpdh.SavePropertyData();
            }
        }

        private void cTreeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a double-click on the node itself selects; clicks on the expand glyph or on
                // empty space are ignored.
                if (e.Node.Bounds.Contains(e.X, e.Y))
                    this.btnOK1_Click(this, null);
            }
        }

        /// <summary>
        /// Returns a new data set with an empty copy of the main table's schema, filled with the
        /// rows whose tree key field equals the selected node's Tag. Quotes in the Tag are doubled,
        /// so "O'B" becomes ID='O''B'. Returns null when no node is selected. The table must
        /// already be loaded.
        /// </summary>
        private DataSet GetDetailDataSet()
        {
            string sTableName = CLocalDataManager.GetTableName(this.table);
            DataTable dtable = this.mEditDataSet.Tables[sTableName].Clone();
            DataSet invDs = new DataSet("QueryWinDS");
            invDs.Tables.Add(dtable);

            if (cTreeView1.SelectedNode != null)
            {
                string pkvalue = cTreeView1.SelectedNode.Tag.ToString();

                foreach (DataRow dr in mEditDataSet.Tables[sTableName].Select(string.Format("{0}='{1}'", cTreeView1.PKField, pkvalue.Replace("'", "''"))))
                {
                    dtable.ImportRow(dr);
                }

                return invDs;
            }
            return null;
        }
        /// <summary>
        /// Lists the fields the condition dialogs can offer. The first entry is the main table with
        /// its writable columns (all columns under "LOCAL_SQL") as a newline list, plus captions
        /// that differ from the column names. Then comes one entry per child table with an ANDed
        /// join condition. Example: relations "A\nB", alias H, child D give "H.A=D.A AND H.B=D.B".
        /// </summary>
        private List<CFilterFields> GetFilterFields()
        {
            List<CFilterFields> rInfo = new List<CFilterFields>();
            System.Collections.Hashtable htFieldTitle = new System.Collections.Hashtable();
            CFilterFields rFilterInfo;
            string sNameField = "";
            string tbName = CLocalDataManager.GetTableName(this.table);
            for (int i = 0; i < this.mEditDataSet.Tables[tbName].Columns.Count; i++)
            {
                System.Data.DataColumn cols = this.mEditDataSet.Tables[tbName].Columns[i];
                if (!cols.ReadOnly || sqlconn == "LOCAL_SQL")
                {
                    string colname = cols.ColumnName.Trim();
                    // No newline is written after the table's final column.
                    if (i == this.mEditDataSet.Tables[tbName].Columns.Count - 1)
                        sNameField += colname;
                    else
                        sNameField += colname + "\n";
                    if (cols.Caption != null && cols.Caption.Length > 0 && cols.Caption != colname)
                        htFieldTitle[colname] = cols.Caption;
                }
            }
            rFilterInfo = new CFilterFields();
            rFilterInfo.TableName = tbName;//主table
            rFilterInfo.NameFields = sNameField;
            rFilterInfo.IsParent = true;
            rFilterInfo.TitleFields = htFieldTitle;
            rInfo.Add(rFilterInfo);
            if (this.qconds.Count > 0)
            {
                string alstab = CLocalDataManager.GetTableAlias(this.table);//主table Alias

                foreach (ChildTable child in this.qconds)
                {
                    // A child table that fails while its join is built is skipped; the remaining
                    // tables are still listed.
                    try
                    {
                        htFieldTitle = new System.Collections.Hashtable();
                        sNameField = "";
                        System.Text.StringBuilder Relationfield = new System.Text.StringBuilder();
                        foreach (string Relationname in child.RelationFields.Split('\n'))
                        {
                            if (Relationfield.Length > 0)
                                Relationfield.Append(" AND ");
                            Relationfield.Append(alstab + "." + Relationname + "=" + child.Table + "." + Relationname);
                        }

                        rFilterInfo = new CFilterFields();
                        rFilterInfo.TableName = child.Table;
                        rFilterInfo.NameFields = child.FilterFields;
                        rFilterInfo.IsParent = false;
                        rFilterInfo.RelationColumns = Relationfield.ToString();
                        rFilterInfo.TitleFields = htFieldTitle;
                        rInfo.Add(rFilterInfo);
                    }
                    catch { }

                }
            }
            return rInfo;
        }

        /// <summary>
        /// 刷新資料
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Full reload. The fuzzy text is cleared only while the refresh button is visible, the
            // quick filter is restored from customname, and advanced conditions are discarded. The
            // page goes back to 1, the tree is marked for rebuild, and the grid is detached. The
            // caption shows the loading text while LoadData(true) runs and is then put back.
            string loading = CResourceManager.GetValue("CQUERYFORM.LOADIND");
            if (this.btnRefresh.Visible)
                this.txtFuzzy.Text = string.Empty;
            if (!string.IsNullOrEmpty(customname))
                this.localfilter = customname;
            else
                this.localfilter = string.Empty;

            string caption = this.Text;
            this.Text = loading;
            this.customfilter = string.Empty;
            this.customcolumns = string.Empty;
            this.curPage = 1;
            this.treeloaded = false;
            this.ClearGridData();
            this.LoadData(true);
            this.Text = caption;
            CLocalDataManager.SeedRegistry.ResetSeedList(this.localdataid);
        }

        private void mnuRefresh_Click(object sender, System.EventArgs e)
        {
            this.btnRefresh_Click(btnRefresh, EventArgs.Empty);
        }

        /// <summary>
        /// 重新下载
        /// 先以 CLocalDataManager.ReloadLocalDataItem 把原本的文件覆盖掉再刷新
        /// </summary>
        private void mnuDownload_Click(object sender, System.EventArgs e)
        {
            // The local file is overwritten first, so the refresh that follows reads freshly
            // downloaded data.
            CLocalDataManager.ReloadLocalDataItem(this.localdataitem.DataSetName, true);
            this.btnRefresh_Click(this.btnRefresh, EventArgs.Empty);
        }

        private void mnuExit_Click(object sender, System.EventArgs e)
        {
            this.btnClose_Click(this.btnClose, System.EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the field menu shared by the swap button and its context menu. Items are named
        /// "cms" + upper-case field and carry the field in Tag; building stops at the first empty
        /// entry, e.g. after a trailing newline. Save/clear layout items are added only when a
        /// property helper is set. The first item is checked and its text becomes the tab caption.
        /// </summary>
        private void SetCmsGridMenu()
        {
            if (this.cmsGrid != null)
            {
                this.cmsGrid.Dispose();
                this.cmsGrid = null;
            }

            QueryGrid cDataGrid = (QueryGrid)this.tabBody.SelectedTab.Controls[0];

            string[] fields = cDataGrid.DisplayFields.Split('\n');

            ToolStripMenuItem tsi;
            string sResourceID;
            this.cmsGrid = new ContextMenuStrip();
            this.btnSwap.ContextMenuStrip = this.cmsGrid;

            foreach (string field in fields)
            {
                if (string.IsNullOrEmpty(field))
                    break;
                tsi = new ToolStripMenuItem();
                tsi.Name = "cms" + field.ToUpper();
                tsi.Size = new System.Drawing.Size(93, 22);
                sResourceID = Priratec.Global.ResourceHelper.ResourceManager[this.res + "." + field.Trim(), false];
                tsi.Text = string.IsNullOrEmpty(sResourceID) ? field.Trim() : sResourceID;
                tsi.Tag = field;
                tsi.Click += new System.EventHandler(this.SingleFields_Click);
                this.cmsGrid.Items.Add(tsi);
            }
            {
                if (cpdh != null)
                {
                    ToolStripSeparator cms1 = new ToolStripSeparator();
                    cms1.Name = "toolStripMenuItem_separate1";
                    cms1.Size = new System.Drawing.Size(93, 22);
                    cms1.Text = "-";
                    this.cmsGrid.Items.Add(cms1);

                    tsi = new ToolStripMenuItem();
                    tsi.Name = "cms__SaveProp";
                    tsi.Size = new System.Drawing.Size(93, 22);
                    tsi.Text = CResourceManager.GetValue("CQUERYFORM.SAVEPROP");
                    tsi.Click += new System.EventHandler(this.SaveProp_Click);
                    this.cmsGrid.Items.Add(tsi);
                    tsi = new ToolStripMenuItem();
                    tsi.Name = "cms__ClearProp";
                    tsi.Size = new System.Drawing.Size(93, 22);
                    tsi.Text = CResourceManager.GetValue("CQUERYFORM.CLEARPROP");
                    tsi.Click += new System.EventHandler(this.ClearProp_Click);
                    this.cmsGrid.Items.Add(tsi);
                }

                ToolStripMenuItem cmsitem = this.cmsGrid.Items[0] as ToolStripMenuItem;
                cmsitem.Checked = true;
                this.tabBody.SelectedTab.Text = cmsitem.Text;
            }
        }

        /// <summary>
        /// Stores the grid's field layout under the grid-name key and the window size as
        /// "width;height;dpi", e.g. "800;480;96", which CQueryForm_Load reads back.
        /// </summary>
        private void SaveProp_Click(object sender, EventArgs e)
        {
            if (cpdh != null)
            {
                QueryGrid dg = (QueryGrid)this.tabBody.SelectedTab.Controls[0];
                string TreeVisible = string.Format("QW_{0}_{1}", this.qwid, dg.Name);
                cpdh.SetNonPGMPropertyData(TreeVisible, DataGridPersist.GetFieldInfo(dg));
                string popsize = string.Format("QW_{0}_{1}", qwid, "_SIZE");
                string propSize = string.Format("{0};{1};{2}", this.Width, this.Height, global::ControlUtils.ControlHelper.GetScreenDpi().ToString());
                cpdh.SetNonPGMPropertyData(popsize, propSize);
                cpdh.SavePropertyData();
            }
        }

        void mnuPopUp(int x, int y)
        {
            // The menu is built on first use when no field change has built it yet.
            if (this.cmsGrid == null)
            {
                this.SetCmsGridMenu();
            }
            this.cmsGrid.Show(this.btnSwap, x, y);
        }
        /// <summary>
        /// Resets the grid to the configured field list of the current page, unfreezes columns,
        /// rebuilds the menu and clears both saved keys, so the next opening uses the configured
        /// defaults.
        /// </summary>
        void ClearProp_Click(object sender, EventArgs e)
        {
            if (cpdh != null)
            {
                int idx = this.tabBody.SelectedIndex;
                string[] pages = this.pagefields.Split(';');

                QueryGrid dg = (QueryGrid)this.tabBody.SelectedTab.Controls[0];
                dg.DisplayFields = pages[idx].ToString();
                if (dg.ColumnStylesInfo != null)
                    dg.ColumnStylesInfo.ClearFrozenColumn();
                dg.RefreshDBGridColumnInfo();
                this.SetCmsGridMenu();

                string TreeVisible = string.Format("QW_{0}_{1}", this.qwid, dg.Name);
                cpdh.SetNonPGMPropertyData(TreeVisible, string.Empty);
                string popsize = string.Format("QW_{0}_{1}", qwid, "_SIZE");
                cpdh.SetNonPGMPropertyData(popsize, string.Empty);
                cpdh.SavePropertyData();
            }
        }

        /// <summary>
        /// 快速過濾與切換Tab
        /// </summary>
        void SingleFields_Click(object sender, EventArgs e)
        {
            // Moves the chosen field to the front of the grid's display fields, which makes it the
            // column keyword locate searches. Example: "CODE\nNAME\nQTY" with NAME chosen gives
            // "NAME\nCODE\nQTY\n". The other names are compared case-insensitively and kept in
            // upper case. Choosing the already checked item does nothing.
            ToolStripMenuItem cms = sender as ToolStripMenuItem;
            if (cms.Checked)
                return;
            ToolStripMenuItem menuItem;
            foreach (ToolStripItem item in cmsGrid.Items)
            {
                menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                    menuItem.Checked = false;
            }
            cms.Checked = true;

            {
                string fieldname = (string)cms.Tag;
                if (this.tabBody.TabCount > 0)
                {
                    #region 根据菜单切换表格显示字段
                    QueryGrid cDataGrid = (QueryGrid)this.tabBody.SelectedTab.Controls[0];

                    string[] fields = cDataGrid.DisplayFields.ToUpper().Split('\n');
                    System.Text.StringBuilder strFields = new System.Text.StringBuilder();
                    strFields.AppendFormat("{0}\n", fieldname);
                    foreach (string sField in fields)
                        if (!string.IsNullOrEmpty(sField) && string.Compare(sField, fieldname, true) != 0)
                            strFields.AppendFormat("{0}\n", sField);
                    cDataGrid.DisplayFields = strFields.ToString();
                    cDataGrid.RefreshDBGridColumnInfo();
                    this.txtKeyword.Text = "";
                    this.txtKeyword.Focus();
                    #endregion

                    this.tabBody.SelectedTab.Text = cms.Text;
                }
            }
        }

        private void txtStartDate_DropDown(object sender, EventArgs e)
        {
            // A date drop-down counts as a dialog, so the next auto-refresh on activation is
            // skipped.
            usecond = true;
        }

        /// <summary>
        /// 展開或收合範圍過濾區塊
        /// </summary>
        private void btnTurnOn_Click(object sender, EventArgs e)
        {
            // The button's own text holds the state: "+" expands to the measured height and "-"
            // collapses to 16 scaled.
            switch (this.btnTurnOn.Text)
            {
                case "+":
                    this.panCustomCondition.Height = this.litPanCustom_Height;
                    this.btnTurnOn.Text = "-";
                    break;
                case "-":
                    this.panCustomCondition.Height = global::ControlUtils.ControlHelper.ScaleByDefault(16);
                    this.btnTurnOn.Text = "+";
                    break;
            }
        }

        /// <summary>
        /// 模糊查詢按鈕
        /// </summary>		
        private void btnFuzzy_Click(object sender, EventArgs e)
        {
            // For SQL sources, first checks the company date-span limit (see Activated) and, when
            // it passes, runs a full refresh. That refresh resets the page and the other filters
            // before the fuzzy filter is applied.
            if (this.sourceType == ESourceType.SQLString)
            {
                if (Priratec.Global.CompHelper.Information.SPC_Comp["OL_QWDATE_CTRL"].ToString() == "2" && this.txtEndDate.Visible)
                {
                    int days = Convert.ToInt32(Priratec.Global.CompHelper.Information.SPC_Comp["OL_QWDATE_NUM"]);
                    if (Convert.ToDateTime(txtEndDate.Text).Subtract(Convert.ToDateTime(txtStartDate.Text)).TotalDays > days - 1)
                    {
                        CMessageBox.Show(string.Format(Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CQUERYFORM.DAYLIMIT"), days));
                        this.cmfStop = false;
                        return;
                    }
                }
                this.btnRefresh_Click(sender, e);
            }

            this.searchfilter = "";
            string dataToFind = this.txtFuzzy.Text;
            // "*" becomes "[*]" so the DataView LIKE treats it as a literal, and quotes are
            // doubled.
            if (this.sourceType == ESourceType.LocalData || this.sourceType == ESourceType.SQLString)
                dataToFind = dataToFind.Replace("*", "[*]");
            dataToFind = dataToFind.Replace("'", "''");
            if (!string.IsNullOrEmpty(dataToFind))
            {
                // The expression starts with the always-false "1<>1" so every column clause can
                // simply be added with " OR ". A row matches when any visible column matches.
                this.searchfilter += "(1<>1 ";
                string opr = "";
                // With BlankSearchType OR or AND the text is split on spaces and each word becomes
                // its own LIKE, joined by that operator. Otherwise the whole text is one LIKE.
                // Example with AND on NAME: "ab cd" gives NAME like '%ab%' AND NAME like '%cd%'.
                if (this.bst == EBlankSearchType.OR)
                {
                    opr = " OR ";
                }
                else if (this.bst == EBlankSearchType.AND)
                {
                    opr = " AND ";
                }

                // Only columns shown in the current tab's grid are searched.
                foreach (Priratec.Windows.Forms.CColumnStyleInfo col in ((QueryGrid)this.tabBody.SelectedTab.Controls[0]).ColumnStylesInfo)
                {
                    if (col.ColumnState == Priratec.Windows.Forms.EColumnState.Show)
                    {
                        string tmp = string.Empty;
                        if (col.DBType != typeof(DateTime))
                        {
                            tmp += " ( ";
                            // Non-string columns are compared through CONVERT(col,'System.String')
                            // so LIKE can be applied to numbers.
                            string convert = (col.DBType != typeof(string)) ? " CONVERT({0},'System.String') " : " {0} ";
                            if (string.IsNullOrEmpty(opr))
                            {
                                tmp += string.Format(convert + "like '%{1}%'", col.ColumnName, dataToFind);
                            }
                            else
                            {
                                bool first = true;
                                foreach (string key in dataToFind.Split(' '))
                                {
                                    if (!string.IsNullOrEmpty(key))
                                    {
                                        if (first)
                                        {
                                            tmp += string.Format(convert + " like '%{1}%'", col.ColumnName, key);
                                            first = false;
                                        }
                                        else
                                        {
                                            tmp += string.Format(opr + convert + " like '%{1}%'", col.ColumnName, key);
                                        }
                                    }
                                }
                            }

                            tmp += " ) ";

                            // 同時查詢該欄位對應的拼音欄位
                            if (!string.IsNullOrEmpty(this.sqlpinyin))
                            {
                                string[] pinyinregx = this.sqlpinyin.Split(',');
                                foreach (string regx in pinyinregx)
                                {
                                    List<string> pinyinsources = new List<string>(regx.Split('|')[0].Split('+'));
                                    string pinyintarget = regx.Split('|')[1];
                                    if (pinyinsources.Contains(col.ColumnName))
                                    {
                                        tmp += " OR ( ";
                                        if (string.IsNullOrEmpty(opr))
                                        {
                                            tmp += string.Format(convert + " like '%{1}%'", pinyintarget, dataToFind.ToUpper());
                                        }
                                        else
                                        {
                                            bool first = true;
                                            foreach (string key in dataToFind.Split(' '))
                                            {
                                                if (!string.IsNullOrEmpty(key))
                                                {
                                                    if (first)
                                                    {
                                                        tmp += string.Format(convert + " like '%{1}%'", pinyintarget, key.ToUpper());
                                                        first = false;
                                                    }
                                                    else
                                                    {
                                                        tmp += string.Format(opr + convert + " like '%{1}%'", pinyintarget, key.ToUpper());
                                                    }
                                                }
                                            }
                                        }

                                        tmp += " ) ";

                                        break;
                                    }
                                }

                            }
                        }
                        else if (dataToFind.Trim() != string.Empty)
                        {
                            // Date columns are matched as converted text against the whole trimmed
                            // input, ignoring the blank-split mode.
                            tmp += string.Format("(CONVERT({0},'System.String') LIKE '%{1}%')", col.ColumnName, dataToFind.Trim());
                        }
                        this.searchfilter = this.searchfilter + " OR (" + tmp + ")";
                    }
                }
                this.searchfilter += " ) ";
            }

            this.FillData_DataSet();
        }

        /// <summary>
        /// Clears the fuzzy filter and re-applies the remaining filters. SQL sources first pass the
        /// same date-span check and full refresh as btnFuzzy_Click.
        /// </summary>
        private void btnErase_Click(object sender, EventArgs e)
        {
            if (this.sourceType == ESourceType.SQLString)
            {
                if (Priratec.Global.CompHelper.Information.SPC_Comp["OL_QWDATE_CTRL"].ToString() == "2" && this.txtEndDate.Visible)
                {
                    int days = Convert.ToInt32(Priratec.Global.CompHelper.Information.SPC_Comp["OL_QWDATE_NUM"]);
                    if (Convert.ToDateTime(txtEndDate.Text).Subtract(Convert.ToDateTime(txtStartDate.Text)).TotalDays > days - 1)
                    {
                        CMessageBox.Show(string.Format(Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CQUERYFORM.DAYLIMIT"), days));
                        this.cmfStop = false;
                        return;
                    }
                }
                this.btnRefresh_Click(sender, e);
            }

            if (!string.IsNullOrEmpty(customname))
                this.localfilter = customname;
            else
                this.localfilter = string.Empty;

            this.txtFuzzy.Text = string.Empty;
            this.searchfilter = string.Empty;
            this.FillData_DataSet();
        }

        /// <summary>
        /// 模糊查詢輸入框按Enter時查詢並選取第一筆
        /// </summary>
        private void txtFuzzy_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter runs the fuzzy search through PerformClick, which raises Click only when the
            // button can be selected, and then selects the first row of the result.
            if (e.KeyData == Keys.Enter)
            {
                btnFuzzy.PerformClick();
                CurrencyManager cm;
                if (this.mEditGrid.DataMember.Trim() == string.Empty)
                {
                    cm = (CurrencyManager)this.mEditGrid.BindingContext[this.mEditGrid.DataSource];
                }
                else
                {
                    cm = (CurrencyManager)this.mEditGrid.BindingContext[this.mEditGrid.DataSource, CLocalDataManager.GetTableName(this.table)];
                }
                if (cm != null && cm.List.Count > 0)
                {
                    this.mEditGrid.Select(0);
                }
            }
        }

        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Adds one advanced condition from a reused dialog whose field table is built once. The
        /// operator choice is enabled only when conditions already exist, since the first has no
        /// AND/OR. New panels go to child index 0, so index 0 is the newest. Loops that read from
        /// Count-1 down to 0 therefore visit conditions oldest first.
        /// </summary>
        private void btnConditionAdd_Click(object sender, EventArgs e)
        {
            usecond = true;
            if (this.frmQueryCondition == null || this.frmQueryCondition.IsDisposed)
            {
                this.frmQueryCondition = new CQueryConditionForm();
                this.frmQueryCondition.FieldTable = DataGridPersist.GetFieldTable(GetFilterFields(), this.res, "");
            }

            this.frmQueryCondition.KeyDataSet = this.mEditDataSet;
            this.frmQueryCondition.EnableOperator = this.pnlCondition.Controls.Count > 0;

            this.frmQueryCondition.Clear();
            if (this.frmQueryCondition.ShowDialog() == DialogResult.OK)
            {
                if (this.frmQueryCondition.ConditionInfo != null)
                {
                    CConditionInfo conditioninfo = this.frmQueryCondition.ConditionInfo;
                    bool offline;
                    // Offline mode is detected from an "OFFLINE_MODE" extended property on the
                    // helper's init data source and passed to each condition panel.
                    if (cpdh != null && cpdh.InitDataInfo.InitDataSource != null)
                        offline = cpdh.InitDataInfo.InitDataSource.ExtendedProperties.ContainsKey("OFFLINE_MODE");
                    else
                        offline = false;
                    CConditionPanel cCondition = new CConditionPanel(conditioninfo, this.bid, offline, this.cpdh);
                    this.pnlCondition.Controls.Add(cCondition);
                    this.pnlCondition.Controls.SetChildIndex(cCondition, 0);

                    this.ConditionColorChanged(true);
                }
                this.SetTabControlSearch();
            }
        }


        private void btnConditionBatch_Click(object sender, EventArgs e)
        {
            // Like btnConditionAdd_Click but adds every condition the multi dialog returns, then
            // marks the program as changed once.
            usecond = true;
            if (this.frmMultiCondition == null || this.frmMultiCondition.IsDisposed)
            {
                this.frmMultiCondition = new CQueryConditionMultiForm(false);
                this.frmMultiCondition.FieldTable = DataGridPersist.GetFieldTable(GetFilterFields(), this.res, "");
            }

            if (this.frmMultiCondition.ShowDialog() == DialogResult.OK)
            {

                foreach (CConditionInfo condInfo in this.frmMultiCondition.LstConditionInfo)
                {
                    CConditionInfo conditioninfo = condInfo;
                    bool offline;
                    if (cpdh != null && cpdh.InitDataInfo.InitDataSource != null)
                        offline = cpdh.InitDataInfo.InitDataSource.ExtendedProperties.ContainsKey("OFFLINE_MODE");
                    else
                        offline = false;
                    CConditionPanel cCondition = new CConditionPanel(conditioninfo, this.bid, offline, this.cpdh);
                    this.pnlCondition.Controls.Add(cCondition);
                    this.pnlCondition.Controls.SetChildIndex(cCondition, 0);
                }

                this.ConditionColorChanged(true);
                this.SetTabControlSearch();
            }

        }


        private void btnConditionClear_Click(object sender, EventArgs e)
        {
            //取得真实的条件索引
            List<int> realIndex = new List<int>();
            // Indices are collected from high to low, so each RemoveAt leaves the indices still to
            // be removed valid. Every child here is expected to be a CConditionPanel.
            for (int i = this.pnlCondition.Controls.Count - 1; i >= 0; i--)
            {
                CConditionPanel pCondition = this.pnlCondition.Controls[i] as CConditionPanel;
                if (pCondition.IsSelect)
                {
                    realIndex.Add(i);
                }
            }

            if (realIndex.Count > 0)
            {
                if (CMessageBox.Show(CResourceManager.GetValue("COMMON.DELETEALERTTEXT"), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //按条件索引进行清除
                    foreach(int tempindex in realIndex)
                    {
                       this.pnlCondition.Controls.RemoveAt(tempindex);
                    }
                    //清除完后的操作
                    if (this.pnlCondition.Controls.Count > 0)
                    {
                        // The control at the highest index is now the oldest condition. Its
                        // operator is cleared because it has become the first condition.
                        CConditionPanel cd = this.pnlCondition.Controls[this.pnlCondition.Controls.Count - 1] as CConditionPanel;
                        cd.ClearOperation();
                        this.ConditionColorChanged(true);
                    }
                }
            }
            else
            {
                CMessageBox.Show(CResourceManager.GetValue("CQUERYFORM.CHOSECONDITION"));
            }
        }

        private void btnConditionAll_Click(object sender, EventArgs e)
        {
            // Drops the advanced conditions and reloads page 1 from the current source, without
            // downloading again.
            this.customfilter = "";
            this.customcolumns = "";
            this.curPage = 1;
            this.LoadData(false);
        }

        private void btnConditionSearch_Click(object sender, EventArgs e)
        {
            string strWhere = "";
            // Conditions are concatenated oldest to newest, and a leading AND or OR is cut off.
            // Example: " AND A=1 OR B=2" becomes " A=1 OR B=2". TrimStart with an empty array
            // trims whitespace.
            for (int i = this.pnlCondition.Controls.Count - 1; i >= 0; i--)
            {
                if (this.pnlCondition.Controls[i] is CConditionPanel)
                {
                    strWhere = strWhere + ((CConditionPanel)this.pnlCondition.Controls[i]).GetSqlWhereString(this.sourceType, false);
                }
            }

            if (strWhere.Length > 0)
            {
                if (strWhere.ToUpper().TrimStart(new char[] { }).StartsWith("AND"))
                {
                    strWhere = strWhere.TrimStart(new char[] { }).Substring(3);
                }
                else if (strWhere.ToUpper().TrimStart(new char[] { }).StartsWith("OR"))
                {
                    strWhere = strWhere.TrimStart(new char[] { }).Substring(2);
                }
            }
            string strInner = "";
            List<CFilterFields> fieldFilter = GetFilterFields();
            for (int i = 0; i < fieldFilter.Count; i++)
            {
                CFilterFields filterInfo = fieldFilter[i];
                if (!filterInfo.IsParent)
                {
                    bool blUsed = false;
                    if (strWhere.Length != 0)
                    {
                        // A child table is joined only when "TABLE." appears in the WHERE text,
                        // which gives " INNER JOIN D ON H.A=D.A" for each such table.
                        if (strWhere.ToUpper().IndexOf(filterInfo.TableName.ToString().ToUpper() + ".") != -1)
                        {
                            blUsed = true;
                        }
                    }
                    if (blUsed)
                    {
                        string Innerjoin = strInner + " INNER JOIN ";     
                        Innerjoin=Innerjoin+filterInfo.TableName;
                        Innerjoin=Innerjoin+" ON ";
                        Innerjoin=Innerjoin+filterInfo.RelationColumns;
                        strInner = Innerjoin;
                    }
                }
            }
            this.customfilter = strWhere;
            this.customcolumns = strInner;
            this.curPage = 1;
            this.LoadData(false);
        }

        /// <summary>
        /// 取得範圍過濾條件
        /// </summary>		
        private void panRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            // Handles only the radio that becomes checked, so one click gives one load. Its Tag
            // condition becomes the quick filter; the "all" radio's empty Tag removes it. Advanced
            // conditions are discarded.
            CRadioButton rdo = (CRadioButton)sender;
            if (rdo.Checked)
            {
                this.customfilter = "";
                this.customcolumns = "";

                this.customname = rdo.Tag.ToString();
                this.localfilter = this.customname;
                this.LoadData(false);
            }
        }

        private void cPagingButton1_MoveButton(object sender, CMoveButtonEventArgs e)
        {
            // Ignored until a load has reported at least one page. Each move reloads only when the
            // page number actually changed, so pressing next on the last page does nothing.
            if (this.totalPage <= 0)
                return;


            switch (e.EventType)
            {
                case EMoveButtonEventType.MoveTop:
                    long curTop = curPage;
                    curPage = 1;
                    if (curTop != curPage)
                        this.LoadData(false);
                    break;
                case EMoveButtonEventType.MovePrevious:
                    long curPrevious = curPage;
                    if (this.curPage > 1)
                        this.curPage = this.curPage - 1;
                    if (curPrevious != curPage)
                        this.LoadData(false);
                    break;
                case EMoveButtonEventType.MoveNext:
                    long curNext = curPage;
                    if (this.curPage < this.totalPage)
                        this.curPage = this.curPage + 1;
                    if (curNext != curPage)
                        this.LoadData(false);
                    break;
                case EMoveButtonEventType.MoveBottom:
                    long curBottom = curPage;
                    curPage = this.totalPage;
                    if (curBottom != curPage)
                        this.LoadData(false);
                    break;
                default:
                    break;
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Toggles the condition panel and switches the width between 900 and 500 scaled,
            // re-centering. The state is saved as the first letter of the boolean text ("True"
            // gives "T"), which CQueryForm_Load checks for.
            this.pnlLeft.Visible = !this.pnlLeft.Visible;
            this.Width = this.pnlLeft.Visible ? global::ControlUtils.ControlHelper.ScaleByDpi(900, .4F) : global::ControlUtils.ControlHelper.ScaleByDefault(500);
            this.Left = (SystemInformation.PrimaryMonitorSize.Width - this.Width) / 2;

            this.btnFilter.BtnStyle = this.pnlLeft.Visible ? XPStyle.Style2 : XPStyle.Style1;
            if (cpdh != null)
            {
                cpdh.SetPropertyData(string.Format("QW_{0}_STATE", qwid), this.pnlLeft.Visible.ToString().Substring(0, 1));
                cpdh.SavePropertyData();
            }
        }



        /// <summary>
        /// 清除条件
        /// </summary>
        private void btnConditionReset_Click(object sender, EventArgs e)
        {
            // Clears the values entered in each condition panel but keeps the panels.
            for (int i = this.pnlCondition.Controls.Count - 1; i >= 0; i--)
            {
                if (this.pnlCondition.Controls[i] is CConditionPanel)
                {
                    ((CConditionPanel)this.pnlCondition.Controls[i]).Reset();
                }
            }
        }

        private void cboCondiProgram_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Accepts a new selection, loads its conditions and sets the edit buttons. Public
            // programs are editable only for the company boss or when SPC_PSWD_QW_PROGRAM is "T";
            // personal programs are always editable. A refused switch puts the combo back on
            // cOldIndex.
            if (this.cboCondiProgram.SelectedIndex != this.cOldIndex)
            {
                if (this.CheckCondition())
                {
                    if (this.cboCondiProgram.SelectedIndex > -1)
                    {
                        this.cCurrProgram = this.conditionProgramCollection[cboCondiProgram.SelectedIndex];
                        this.LoadCondition();
                        if (this.cCurrProgram.IsPublic)
                        {
                            if (cpdh != null && (cpdh.IsCompBoss() || cpdh.GetSpcPswdData("SPC_PSWD_QW_PROGRAM") == "T"))
                            {
                                this.btnSaveProgram.Enabled = true;
                                this.btnSaveAsProgram.Enabled = true;
                                this.btnDeleteProgram.Enabled = true;
                            }
                            else
                            {
                                this.btnSaveProgram.Enabled = false;
                                this.btnSaveAsProgram.Enabled = false;
                                this.btnDeleteProgram.Enabled = false;
                            }
                        }
                        else
                        {
                            this.btnSaveProgram.Enabled = true;
                            this.btnSaveAsProgram.Enabled = true;
                            this.btnDeleteProgram.Enabled = true;
                        }
                    }
                    this.cOldIndex = this.cboCondiProgram.SelectedIndex;
                }
                else
                {
                    cboCondiProgram.SelectedIndex = this.cOldIndex;
                }
			}
		}

        /// <summary>
        /// 重新加载条件区块
        /// </summary>
        private void LoadCondition()
        {
            // Rebuilds the condition panels from the current program, inserting each at index 0 to
            // match the order UpdateConditionProgram saves in. It then refreshes the Enter
            // navigation order.
            this.pnlCondition.SuspendLayout();
            this.pnlCondition.Controls.Clear();

            if (this.cCurrProgram != null)
            {
                this.chkDefProgram.Checked = this.cCurrProgram.IsDefault;
                foreach (CConditionInfo conditioninfo in this.cCurrProgram.ConditionInfo)
                {
                    CConditionInfo condInfo = conditioninfo;
                    bool offline;
                    if (cpdh != null && cpdh.InitDataInfo.InitDataSource != null)
                        offline = cpdh.InitDataInfo.InitDataSource.ExtendedProperties.ContainsKey("OFFLINE_MODE");
                    else
                        offline = false;
                    CConditionPanel cCondition = new CConditionPanel(condInfo, this.bid, offline, this.cpdh);
                    this.pnlCondition.Controls.Add(cCondition);
                    this.pnlCondition.Controls.SetChildIndex(cCondition, 0);
                }
            }
            this.pnlCondition.ResumeLayout();
            this.SetTabControlSearch();
        }

        /// <summary>
        /// 将pnlCondition上的控件新增到当前的方案集对象中，用于保存
        /// </summary>
        private void UpdateConditionProgram()
        {
            // Rewrites the current program's conditions from the panels, oldest first. A new
            // program is added to the collection and selected, with the combo handler detached so
            // rebinding does not reload the panels. The currency manager is refreshed so a renamed
            // program shows its new name.
            if (this.cCurrProgram != null)
            {
                //先把此方案集清空，再把pnlCondition中的控件更新至此方案集
                this.cCurrProgram.IsDefault = this.chkDefProgram.Checked;
                this.cCurrProgram.ConditionInfo.Clear();
                for (int i = this.pnlCondition.Controls.Count - 1; i >= 0; i--)
                {
                    if (this.pnlCondition.Controls[i] is CConditionPanel)
                    {
                        this.cCurrProgram.ConditionInfo.Add(((CConditionPanel)this.pnlCondition.Controls[i]).ConditionInfo);
                    }
                }
                if (!this.conditionProgramCollection.Contains(this.cCurrProgram))
                {
                    //当集合中找不到此方案时更新一次列表
                    this.cboCondiProgram.SelectedIndexChanged -= new System.EventHandler(this.cboCondiProgram_SelectedIndexChanged);
                    this.cboCondiProgram.DataSource = null;
                    this.conditionProgramCollection.Add(this.cCurrProgram);
                    this.cboCondiProgram.DataSource = this.conditionProgramCollection;
                    this.cboCondiProgram.DisplayMember = "Name";
                    this.cboCondiProgram.SelectedIndexChanged += new System.EventHandler(this.cboCondiProgram_SelectedIndexChanged);
                    this.cboCondiProgram.SelectedIndex = this.conditionProgramCollection.Count - 1;
                }
                ((CurrencyManager)this.BindingContext[this.cboCondiProgram.DataSource]).Refresh();
                this.ConditionColorChanged(false);
            }
        }

        /// <summary>
        /// 设置进阶搜索标记的颜色
        /// </summary>
        /// <param name="b"></param>
        private void ConditionColorChanged(bool b)
        {
            // Recolors only on a real change. The save button turns red while there are unsaved
            // condition edits.
            if (this.bConditionChanged != b)
            {
                this.bConditionChanged = b;
                if (this.bConditionChanged)
                {
                    this.btnSaveProgram.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.btnSaveProgram.BackColor = Color.FromArgb(0, 189, 222, 231);
                }
            }
        }

        /// <summary>
        /// 判断当前方案是否可切换
        /// </summary>
        /// <returns></returns>
        private bool CheckCondition()
        {
            // Always returns true, so every combo selection change is accepted.
            return true;
        }

        /// <summary>
        /// 创建一个新的条件方案
        /// </summary>
        private void CreateConditionProgram()
        {
            // Starts an unnamed program that joins the collection only when it is saved; until
            // then the combo shows no selection.
            this.cboCondiProgram.SelectedIndex = -1;
            this.cCurrProgram = new CConditionProgram();
            this.LoadCondition();
            this.ConditionColorChanged(false);
            this.btnSaveProgram.Enabled = true;
            this.btnSaveAsProgram.Enabled = true;
            this.btnDeleteProgram.Enabled = true;
        }

        private void btnAddProgram_Click(object sender, EventArgs e)
        {
            CreateConditionProgram();

        }

        /// <summary>
        /// Requires at least one condition. The save buttons are enabled only in MakeRadioAll when
        /// a property helper exists, so the helper is used here without a check. When the default
        /// box is ticked, other defaults are cleared first; then the program is updated and
        /// everything is persisted.
        /// </summary>
        private void btnSaveProgram_Click(object sender, EventArgs e)
        {
            {
                if (this.pnlCondition.Controls.Count == 0)
                {
                    CMessageBox.Show(CResourceManager.GetValue("CQUERYFORM.CONDITIONALERTTEXT"));
                    return;
                }
                if (this.cCurrProgram != null)
                {
                    using (CQueryProgramForm CondiProgramForm = new CQueryProgramForm())
                    {
                        CondiProgramForm.CanPublic = cpdh.IsCompBoss() || cpdh.GetSpcPswdData("SPC_PSWD_QW_PROGRAM") == "T";
                        CondiProgramForm.ProgramName = this.cCurrProgram.Name;
                        CondiProgramForm.IsPublic = this.cCurrProgram.IsPublic;
                        if (CondiProgramForm.ShowDialog() == DialogResult.OK)
                        {
                            {
                                this.UpdateDefaultProgram();
                                this.cCurrProgram.Name = CondiProgramForm.ProgramName;
                                this.cCurrProgram.IsPublic = CondiProgramForm.IsPublic;
                                this.UpdateConditionProgram();
                                this.SavaPropertyData();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save-as always creates a new program from the current panels, so the previously selected
        /// program is left unchanged.
        /// </summary>
        private void btnSaveAsProgram_Click(object sender, EventArgs e)
        {
            if (this.pnlCondition.Controls.Count == 0)
            {
                CMessageBox.Show(CResourceManager.GetValue("CQUERYFORM.CONDITIONALERTTEXT"));
                return;
            }
            using (CQueryProgramForm CondiProgramForm = new CQueryProgramForm())
            {
                CondiProgramForm.CanPublic = cpdh.IsCompBoss() || cpdh.GetSpcPswdData("SPC_PSWD_QW_PROGRAM") == "T";
                if (CondiProgramForm.ShowDialog() == DialogResult.OK)
                {
                    this.UpdateDefaultProgram();
                    this.cCurrProgram = new CConditionProgram();
                    this.cCurrProgram.Name = CondiProgramForm.ProgramName;
                    this.cCurrProgram.IsPublic = CondiProgramForm.IsPublic;
                    this.UpdateConditionProgram();
                    this.SavaPropertyData();
                }
            }
        }
        /// <summary>
        /// 刪除方案
        /// </summary>
        private void btnDeleteProgram_Click(object sender, EventArgs e)
        {
            // Removes the current program with the combo handler detached, selects the first
            // remaining program or clears the panels, persists, reattaches the handler and sets
            // the edit buttons for the new selection.
            if (this.conditionProgramCollection.Contains(this.cCurrProgram))
            {
                if (CMessageBox.Show(CResourceManager.GetValue("COMMON.DELETEALERTTEXT"), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.cboCondiProgram.SelectedIndexChanged -= new System.EventHandler(this.cboCondiProgram_SelectedIndexChanged);
                    this.cboCondiProgram.SelectedIndex = -1;
                    this.cboCondiProgram.DataSource = null;

                    this.conditionProgramCollection.Remove(this.cCurrProgram);

                    this.cboCondiProgram.DataSource = this.conditionProgramCollection;
                    this.cboCondiProgram.DisplayMember = "Name";
                    
                    if (this.conditionProgramCollection.Count > 0)
                    {
                        this.cboCondiProgram.SelectedIndex = 0;
                        this.cCurrProgram = this.conditionProgramCollection[this.cboCondiProgram.SelectedIndex];
                        this.LoadCondition();
                    }
                    else
                    { 
                        this.pnlCondition.Controls.Clear();
                    }
                    this.SavaPropertyData();
                    this.cboCondiProgram.SelectedIndexChanged += new System.EventHandler(this.cboCondiProgram_SelectedIndexChanged);
                    if (cCurrProgram != null && cCurrProgram.IsPublic)
                    {
                        if (cpdh != null && (cpdh.IsCompBoss() || cpdh.GetSpcPswdData("SPC_PSWD_QW_PROGRAM") == "T"))
                        {
                            this.btnSaveProgram.Enabled = true;
                            this.btnSaveAsProgram.Enabled = true;
                            this.btnDeleteProgram.Enabled = true;
                        }
                        else
                        {
                            this.btnSaveProgram.Enabled = false;
                            this.btnSaveAsProgram.Enabled = false;
                            this.btnDeleteProgram.Enabled = false;
                        }
                    }

                }
            }
        }


        private void UpdateDefaultProgram()
        {
            // Clears every default flag when the box is ticked, so the program saved next is the
            // only default.
            if (this.chkDefProgram.Checked)
            {
                for (int i = 0; i < this.conditionProgramCollection.Count; i++)
                {
                    this.conditionProgramCollection[i].IsDefault = false;
                }
            }        
        }


        private string GetDefault()
        {
            // Returns the name of the first program flagged as default, or an empty string when
            // there is none.
            for (int i = 0; i < this.conditionProgramCollection.Count; i++)
            {
                if (this.conditionProgramCollection[i].IsDefault)
                {
                    return this.conditionProgramCollection[i].Name;
                }
            }
            return "";
        }
        private void SavaPropertyData()
        {
            if (this.cpdh != null)
            {
                // The collection is serialized twice, with false for the personal key and true for
                // the public key, and the default name is stored beside them.
                cpdh.SetPropertyData(string.Format("QW_{0}_PROGRAM", qwid), this.conditionProgramCollection.ToDataBaseString(false));
                cpdh.SetPublicPropertyData(string.Format("QW_{0}_PROGRAM", qwid), this.conditionProgramCollection.ToDataBaseString(true));
                cpdh.SetPropertyData(string.Format("QW_{0}_DEFAULTPROGRAM", qwid), GetDefault());
                cpdh.SavePropertyData();
            }
        }




        /// <summary>
        /// 接鍵改換到下一個控件
        /// </summary>
        private void SetTabControlSearch()
        {
            // Orders the visible non-label controls of all condition panels by screen position. A
            // key such as "0120+0045+hash" sorts top to bottom, then left to right; the D4 padding
            // makes string order match numeric order up to 9999. The handler is removed before it
            // is added, so repeated calls do not attach it twice.
            this.dicControl.Clear();
            foreach (Control c in this.pnlCondition.Controls)
            {
                if (c is CConditionPanel)
                {
                    CConditionPanel cp = (CConditionPanel)c;
                    foreach (Control ccs in cp.Controls)
                    {
                        if (ccs.Visible && !(ccs is Label))
                        {
                            System.Drawing.Point p = cp.PointToScreen(ccs.Location);
                            string keyvalue = string.Format("{0:D4}+{1:D4}+{2:D4}", p.Y, p.X, ccs.GetHashCode());
                            if (!dicControl.ContainsKey(keyvalue))
                                dicControl.Add(keyvalue, ccs);
                        }
                    }
                }
            }
            foreach (System.Collections.DictionaryEntry item in dicControl)
            {
                Control c = (Control)item.Value;
                c.KeyDown -= new KeyEventHandler(c_MyKeyDown);
                c.KeyDown += new KeyEventHandler(c_MyKeyDown);
            }
        }

        /// <summary>
        /// 每個控件被打enter時，則自動選取子後面的控件
        /// </summary>
        void c_MyKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter selects the previous control in dicControl. Enter selects the next one,
            // and from the last control it selects the search button. A button-text box that has
            // just confirmed a selection keeps its Enter.
            if (e.Control && e.KeyCode == Keys.Return)
            {
                if (dicControl != null && dicControl.Count > 0)
                {
                    int indx = dicControl.IndexOfValue(sender);
                    if (indx > 0)
                    {
                        Control c = this.dicControl.GetByIndex(indx - 1) as Control;
                        if (c != null)
                            c.Select();
                    }
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                if (sender is CTextBox4Button && ((CTextBox4Button)sender).GetSelectionConfirmed())
                    return;

                if (dicControl != null && dicControl.Count > 0)
                {
                    int indx = dicControl.IndexOfValue(sender);
                    if (indx < dicControl.Count - 1)
                    {
                        Control c = this.dicControl.GetByIndex(indx + 1) as Control;
                        if (c != null)
                            c.Select();
                    }
                    else//最后一个用户控件
                    {
                        this.btnConditionSearch.Select();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the first grid column to a fixed width of 150 after each refresh, when column
        /// styles exist.
        /// </summary>
        static void datagrid_AfterRefresh(object sender, EventArgs e)
        {
            QueryGrid grid = (QueryGrid)sender;
            if (grid.DBGridTableStyle != null && grid.DBGridTableStyle.GridColumnStyles.Count > 0)
            {
                grid.DBGridTableStyle.GridColumnStyles[0].Width = 150;
            }
        }

        /// <summary>
        /// Signature of CTreeView.DataBind, so the tree can be bound through BeginInvoke after the
        /// grid binding.
        /// </summary>
        private delegate void DataBindAction();
    }
}
