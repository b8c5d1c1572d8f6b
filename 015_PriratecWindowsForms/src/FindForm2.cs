/*
 * Implements a lookup window that queries one table, shows the rows in read-only grids and reports
 * the chosen row's key values back to its host. The host sets the query pieces first: FROM clause,
 * select columns, key columns, tab definitions, range column and extra condition. The load step
 * runs once, guarded by _isLoad. It builds one tab and QueryGrid per page definition and restores
 * saved condition programs and layout through CPropertyDataHelper. LoadPage then composes SQL,
 * fetches a page through CFindDataManager.DoSQLPaging into mEditDataSet and rebinds every grid.
 * Rows are narrowed in three ways: a range on the key column, an advanced WHERE and JOIN built
 * from condition panels, and a client-side fuzzy RowFilter applied at bind time. A row change
 * formats the key columns into KeyValue and raises the SearchDismissed handlers.
 */
namespace Priratec.Windows.Forms
{
    using ControlUtils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;
    using Priratec.Global;
    using Priratec.RemotingManagement.Data;
    using Priratec.Windows.Forms.Collections;
    using Priratec.Windows.Forms.Helpers;
    using Priratec.Windows.Forms.ResourceMng;

    /// <summary>
    /// Sealed dialog form built on CDSForm. mEditDataSet comes from that base type and holds the
    /// current page of results.
    /// </summary>
    [DesignTimeVisible(false)]
    internal sealed class FindForm2 : CDSForm, IComponent, IDisposable
    {
        // Fields
        private const string StateKey = "FW_{0}_STATE";
        /// <summary>
        /// Format strings for per-form property keys, where {0} is the form code. For form code
        /// ABC, ProgramKey gives "FW_ABC_PROGRAM". FieldKeyFormat takes a second part, either a
        /// grid name or "_SIZE".
        /// </summary>
        private const string ProgramKey = "FW_{0}_PROGRAM";
        private const string DefaultProgramKey = "FW_{0}_DEFAULTPROGRAM";
        private const string FieldKeyFormat = "FW_{0}_{1}";
        private CPanel cPanel1;
        private CPanel panALL;
        private CButtonXP btnClose;
        private CButtonXP btnFilter;
        private CPanel panTop;
        /// <summary>
        /// Re-entrancy guard for Grid_CurrentRowChanged, so a row change it triggers itself does
        /// not recompute KeyValue.
        /// </summary>
        private bool mRowChanging;
        /// <summary>
        /// Index into the selected grid's DisplayFields that the keyword box searches. Tab changes
        /// reset it to 0, and the swap menu moves the chosen field to that position.
        /// </summary>
        private int _indexOfControl;
        /// <summary>
        /// Page count filled by DoSQLPaging through a ref argument. When it is zero or less,
        /// _pageIndex is set to 0 and the paging buttons do nothing.
        /// </summary>
        private int _pageCount;
        /// <summary>
        /// Set by DoSQLPaging, then overwritten in BindGrids with the value taken from the selected
        /// grid.
        /// </summary>
        private int _recordCount;
        /// <summary>
        /// One-based page number. LoadPage turns 0 back into 1 before querying, and the condition
        /// search and condition clearing reset it to 1.
        /// </summary>
        private long _pageIndex = 1L;
        /// <summary>
        /// Rows per page. LoadPage passes -1 instead when the init data source has no FindObjectUri
        /// extended property.
        /// </summary>
        private long _pageSize = 200L;
        /// <summary>
        /// Set when the load logic has run, so the Load event and Activated do not run it twice.
        /// </summary>
        private bool _isLoad;
        /// <summary>
        /// Filter field definitions supplied by the host. They feed the condition dialogs' field
        /// tables and the INNER JOIN list built by the condition search.
        /// </summary>
        private List<CFilterFields> mFilterFields;
        /// <summary>
        /// Asks the next activation to run LoadPage again. Activated clears it after reloading.
        /// </summary>
        private bool mNeedReload;
        private string _mFormCode = "";
        private string _mFromClause = "";
        private string _mResourceId = "";
        private string _mKeyColumns = "";
        private string _mKeyValue = "";
        private string _mColumnName = "";
        private string _mSelectColumns = "";
        /// <summary>
        /// Raw text placed directly after the FROM clause. Later conditions are appended with AND,
        /// so this text must carry its own WHERE keyword.
        /// </summary>
        private string _mExtraCondition = string.Empty;
        /// <summary>
        /// WHERE text built from the condition panels. When non-empty, it replaces the key-column
        /// range filter in LoadPage.
        /// </summary>
        private string mConditionWhere = string.Empty;
        /// <summary>
        /// INNER JOIN clauses for filter tables named in mConditionWhere. When present, LoadPage
        /// switches to SELECT DISTINCT.
        /// </summary>
        private string mJoinClause = string.Empty;
        private string _mOrderBy = string.Empty;
        /// <summary>
        /// One tab per line in the form "name|col1,col2". Lines without exactly one '|' are
        /// skipped.
        /// </summary>
        private string _mPageDefinitions = string.Empty;
        private Type _mColumnType;
        /// <summary>
        /// Maps each grid's header context menu to its grid. BindGrids and MoveRecord enumerate its
        /// values.
        /// </summary>
        private Hashtable htGrids;
        /// <summary>
        /// DataSet supplied by the host. It gives condition columns their data types and is passed
        /// to the condition dialog as its key data.
        /// </summary>
        private DataSet mFindResult;
        private ContextMenuStrip cms;
        private CTextBox txtFuzzy;
        /// <summary>
        /// DataView RowFilter expression built by the fuzzy search. BindGrids passes it to each
        /// grid when non-empty.
        /// </summary>
        private string mFuzzyFilter = string.Empty;
        private EBlankSearchType mSearchMode;
        /// <summary>
        /// Saved column layout read while building the tabs. Activated applies its widths once to
        /// the selected grid and then empties it.
        /// </summary>
        private string mFieldWidth;
        private CConditionProgramCollection mlstConditionProgram;
        /// <summary>
        /// Combo index last accepted by the program-change handler. Comparing against it skips
        /// repeated events for the same index.
        /// </summary>
        private int mLastProgramIndex = -1;
        private CConditionProgram mCurrentConditionProgram;
        /// <summary>
        /// True while condition panels differ from the saved program. SetNeedSave shows this state
        /// on the save button's colour.
        /// </summary>
        private bool mNeedSave;
        private CQueryConditionForm frmCondition;
        private CQueryConditionMultiForm frmConditionMulti;
        private string mConditionContext = string.Empty;
        private CPropertyDataHelper mDataHelper;
        /// <summary>
        /// Condition input controls keyed "Y+X+hash". Keeping the keys sorted gives the order that
        /// Enter and Ctrl+Enter move through.
        /// </summary>
        private SortedList mNavigationControls = new SortedList();
        /// <summary>
        /// Handlers added with AddRecordChosenHandler. The load step raises them once when it
        /// finishes.
        /// </summary>
        private EventHandler mRecordChosen;
        /// <summary>
        /// Handlers raised whenever a row change produces a non-empty KeyValue.
        /// </summary>
        private EventHandler mSearchDismissed;
        private CPanel panButton;
        private CPanel panRight;
        private CButtonXP btnGO;
        private CButtonXP btnSwap;
        private CPanel pnlKeyword;
        private CLabel lblKeyword;
        private DelayedTextBox txtKeyword;
        private Panel panFuzzy;
        private CButtonXP btnFuzzyClear;
        private CButtonXP btnFuzzy;
        private CLabel lblFuzzy;
        private CPanel panOther;
        private CTextBox txtOtherEnd;
        private CTextBox txtOtherStart;
        private CLabel lblTo2;
        private CLabel lblOtherCaption;
        private CPanel panDate;
        private CDateTimePicker txtStartDate;
        private CLabel lblTo;
        private CLabel lblDateCaption;
        private CDateTimePicker txtEndDate;
        private CPanel pnlLeft;
        private CPanel pnlMain;
        private CGroupBox gbAdvCondition;
        private CPanel pnlCondition;
        private CPanel cPanel3;
        private CButtonXP btnConditionReset;
        private CLine cLine1;
        private CButtonXP btnConditionClear;
        private CButtonXP btnConditionAdd;
        private CPanel cPanel4;
        private CButtonXP btnConditionAll;
        private CButtonXP btnConditionSearch;
        private CPanel pnlType;
        private CCheckBox chkDefProgram;
        private CButtonXP btnDeleteProgram;
        private CButtonXP btnSaveAsProgram;
        private CButtonXP btnSaveProgram;
        private CButtonXP btnAddProgram;
        private CComboBox cboCondiProgram;
        private CLabel label1;
        private IContainer components;
        private CRoundPanel cRoundPanel1;
        private CPanel cPanel2;
        private CPanel pnlBody;
        private CTabControl tabBody;
        private CButtonXP btnConditionBatch;
        private CPagingButton cPagingButton1;
        /// <summary>
        /// Set on the first activation, so the high-DPI recentering in Activated happens only once.
        /// </summary>
        private bool _shown;

        // Methods
        public FindForm2()
        {
            // InitializeComponent leaves both date pickers on a fixed designer value, so they are
            // reset to today afterwards. KeyPreview routes function keys to ProcessKeyPreview, and
            // the width of 500 matches the narrow width used when the filter panel is hidden.
            this.InitializeComponent();
            this.btnSwap.Click += new EventHandler(this.btnSwap_Click);
            this.txtStartDate.Value = System.DateTime.Today;
            this.txtEndDate.Value = System.DateTime.Today;
            this.KeyPreview = true;
            this.Width = 500;
        }

        public EBlankSearchType SearchMode
        {
            get { return this.mSearchMode; }
            set { this.mSearchMode = value; }
        }

        public CPropertyDataHelper PropertyData
        {
            get { return this.mDataHelper; }
            set { this.mDataHelper = value; }
        }

        public DataSet ResultDataSet
        {
            get { return this.mFindResult; }
            set { this.mFindResult = value; }
        }

        public List<CFilterFields> FilterFields
        {
            set { this.mFilterFields = value; }
        }

        public bool NeedsReload
        {
            set { this.mNeedReload = value; }
        }

        public string FormCode
        {
            set { this._mFormCode = value; }
        }

        /// <summary>
        /// Forces a NOLOCK hint on the FROM text. READPAST is rewritten to NOLOCK, and if no NOLOCK
        /// remains one is appended, so "ORD" becomes "ORD WITH(NOLOCK)". The load step takes the
        /// text before the first space as the head table name.
        /// </summary>
        public string FromClause
        {
            get { return this._mFromClause; }
            set
            {
                this._mFromClause = value;
                this._mFromClause = this._mFromClause.Replace("WITH(READPAST)", "WITH(NOLOCK)");
                if (this._mFromClause.IndexOf("NOLOCK") < 0)
                {
                    this._mFromClause = this._mFromClause + " WITH(NOLOCK)";
                }
            }
        }

        public string ResourceId
        {
            get { return this._mResourceId; }
            set { this._mResourceId = value; }
        }

        /// <summary>
        /// Key column names, one per line. CRLF is normalised to LF because Grid_CurrentRowChanged
        /// splits on '\n'; null becomes empty.
        /// </summary>
        public string KeyColumns
        {
            get { return this._mKeyColumns; }
            set { this._mKeyColumns = (value != null) ? value.Replace("\r\n", "\n") : string.Empty; }
        }

        /// <summary>
        /// Assignments that are null, blank or equal to the current value after trimming are
        /// ignored. For example, " ID=5 " is ignored when the value is already "ID=5". Accepted
        /// values are stored untrimmed with CRLF turned into LF. Use ClearKeyValue to blank it.
        /// </summary>
        public string KeyValue
        {
            get { return this._mKeyValue; }
            set
            {
                if (((value != null) && (value.Trim().Length > 0)) && (this._mKeyValue != value.Trim()))
                {
                    this._mKeyValue = value.Replace("\r\n", "\n");
                }
            }
        }

        public string ColumnName
        {
            get { return this._mColumnName; }
            set { this._mColumnName = value; }
        }

        /// <summary>
        /// Type of the range column. Null hides both range panels, DateTime shows the date pickers,
        /// and any other type shows the text range boxes.
        /// </summary>
        internal Type ColumnType
        {
            set { this._mColumnType = value; }
        }

        /// <summary>
        /// Select list, one column per line. LoadPage prefixes each line with the table name unless
        /// it contains "AS ".
        /// </summary>
        public string SelectColumns
        {
            get { return this._mSelectColumns; }
            set { this._mSelectColumns = (value != null) ? value.Replace("\r\n", "\n") : string.Empty; }
        }

        /// <summary>
        /// Trims the value, so null is not accepted here.
        /// </summary>
        public string ExtraCondition
        {
            get { return this._mExtraCondition; }
            set { this._mExtraCondition = value.Trim(); }
        }

        public string OrderBy
        {
            get { return this._mOrderBy; }
            set { this._mOrderBy = value; }
        }

        /// <summary>
        /// Tab definitions with CRLF normalised to LF, because GetTableCaption and ClearProp_Click
        /// split on '\n'.
        /// </summary>
        public string PageDefinitions
        {
            get { return this._mPageDefinitions; }
            set { this._mPageDefinitions = (value != null) ? value.Replace("\r\n", "\n") : string.Empty; }
        }

        public long PageSize
        {
            get { return this._pageSize; }
            set { this._pageSize = value; }
        }

        public void AddRecordChosenHandler(EventHandler value)
        {
            this.mRecordChosen += value;
        }

        public void RemoveRecordChosenHandler(EventHandler value)
        {
            this.mRecordChosen -= value;
        }

        public void AddSearchDismissedHandler(EventHandler value)
        {
            this.mSearchDismissed += value;
        }

        public void RemoveSearchDismissedHandler(EventHandler value)
        {
            this.mSearchDismissed -= value;
        }

        /// <summary>
        /// Designer layout. pnlLeft holds the condition programs and panels and starts hidden.
        /// pnlMain holds the range inputs, the tabbed grids and the paging and button bar. Button
        /// texts set here are replaced by resources during load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cPanel1 = new CPanel();
            this.cPagingButton1 = new CPagingButton();
            this.panButton = new CPanel();
            this.btnFilter = new CButtonXP();
            this.btnClose = new CButtonXP();
            this.panALL = new CPanel();
            this.pnlBody = new CPanel();
            this.tabBody = new CTabControl();
            this.panTop = new CPanel();
            this.panDate = new CPanel();
            this.txtStartDate = new CDateTimePicker();
            this.lblTo = new CLabel();
            this.lblDateCaption = new CLabel();
            this.txtEndDate = new CDateTimePicker();
            this.panFuzzy = new Panel();
            this.btnFuzzyClear = new CButtonXP();
            this.btnFuzzy = new CButtonXP();
            this.lblFuzzy = new CLabel();
            this.txtFuzzy = new CTextBox();
            this.pnlKeyword = new CPanel();
            this.lblKeyword = new CLabel();
            this.txtKeyword = new DelayedTextBox();
            this.panRight = new CPanel();
            this.btnGO = new CButtonXP();
            this.btnSwap = new CButtonXP();
            this.panOther = new CPanel();
            this.txtOtherEnd = new CTextBox();
            this.txtOtherStart = new CTextBox();
            this.lblTo2 = new CLabel();
            this.lblOtherCaption = new CLabel();
            this.pnlLeft = new CPanel();
            this.cRoundPanel1 = new CRoundPanel(this.components);
            this.cPanel2 = new CPanel();
            this.gbAdvCondition = new CGroupBox();
            this.pnlCondition = new CPanel();
            this.cPanel3 = new CPanel();
            this.btnConditionBatch = new CButtonXP();
            this.btnConditionReset = new CButtonXP();
            this.cLine1 = new CLine();
            this.btnConditionClear = new CButtonXP();
            this.btnConditionAdd = new CButtonXP();
            this.cPanel4 = new CPanel();
            this.btnConditionAll = new CButtonXP();
            this.btnConditionSearch = new CButtonXP();
            this.pnlType = new CPanel();
            this.chkDefProgram = new CCheckBox();
            this.btnDeleteProgram = new CButtonXP();
            this.btnSaveAsProgram = new CButtonXP();
            this.btnSaveProgram = new CButtonXP();
            this.btnAddProgram = new CButtonXP();
            this.cboCondiProgram = new CComboBox();
            this.label1 = new CLabel();
            this.pnlMain = new CPanel();
            ((ISupportInitialize) this.mEditDataSet).BeginInit();
            this.cPanel1.SuspendLayout();
            this.panButton.SuspendLayout();
            this.panALL.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panDate.SuspendLayout();
            this.panFuzzy.SuspendLayout();
            this.pnlKeyword.SuspendLayout();
            this.panRight.SuspendLayout();
            this.panOther.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.cRoundPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.gbAdvCondition.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.pnlType.SuspendLayout();
            this.pnlMain.SuspendLayout();
            base.SuspendLayout();
            this.cPanel1.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.cPanel1.Controls.Add(this.cPagingButton1);
            this.cPanel1.Controls.Add(this.panButton);
            this.cPanel1.Dock = DockStyle.Bottom;
            this.cPanel1.Location = new Point(0, 418);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new Size(397, 38);
            this.cPanel1.TabIndex = 1;
            this.cPagingButton1.BackColor = Color.FromArgb(241, 241, 241);
            this.cPagingButton1.Dock = DockStyle.Fill;
            this.cPagingButton1.Font = new Font("Arial", 9.5f);
            this.cPagingButton1.LblPageBar = "";
            this.cPagingButton1.Location = new Point(0, 0);
            this.cPagingButton1.Name = "cPagingButton1";
            this.cPagingButton1.PageButtonVisible = true;
            this.cPagingButton1.Size = new Size(395, 0);
            this.cPagingButton1.TabIndex = 3;
            this.cPagingButton1.MoveButton += new MoveButtonEventHandler(this.cPagingButton1_MoveButton);
            this.panButton.BackColor = Color.FromArgb(241, 241, 241);
            this.panButton.Controls.Add(this.btnFilter);
            this.panButton.Controls.Add(this.btnClose);
            this.panButton.Dock = DockStyle.Bottom;
            this.panButton.Location = new Point(0, 0);
            this.panButton.Name = "panButton";
            this.panButton.Size = new Size(395, 36);
            this.panButton.TabIndex = 2;
            this.btnFilter.AdjustImageLocation = new Point(0, 0);
            this.btnFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnFilter.BackColor = Color.FromArgb(0, 212, 208, 200);
            this.btnFilter.ImeMode = ImeMode.NoControl;
            this.btnFilter.Location = new Point(204, 4);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(80, 27);
            this.btnFilter.TabIndex = 0;
            this.btnFilter.Text = "F4 查询方案";
            this.btnFilter.UseVisualStyleBackColor = false;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            this.btnClose.AdjustImageLocation = new Point(0, 0);
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnClose.ImeMode = ImeMode.NoControl;
            this.btnClose.Location = new Point(290, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 27);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "ESC 关闭";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.panALL.BackColor = Color.FromArgb(241, 241, 241);
            this.panALL.BorderStyle = BorderStyle.FixedSingle;
            this.panALL.Controls.Add(this.pnlBody);
            this.panALL.Controls.Add(this.panTop);
            this.panALL.Dock = DockStyle.Fill;
            this.panALL.Location = new Point(0, 0);
            this.panALL.Name = "panALL";
            this.panALL.Size = new Size(397, 418);
            this.panALL.TabIndex = 0;
            this.pnlBody.BackColor = Color.FromArgb(241, 241, 241);
            this.pnlBody.Controls.Add(this.tabBody);
            this.pnlBody.Dock = DockStyle.Fill;
            this.pnlBody.Location = new Point(0, 95);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new Size(395, 321);
            this.pnlBody.TabIndex = 1;
            this.tabBody.Dock = DockStyle.Fill;
            this.tabBody.ItemSize = new Size(0, 18);
            this.tabBody.Location = new Point(0, 0);
            this.tabBody.Name = "tabBody";
            this.tabBody.SelectedIndex = 0;
            this.tabBody.Size = new Size(395, 321);
            this.tabBody.TabIndex = 3;
            this.tabBody.TabStop = false;
            this.panTop.BackColor = Color.FromArgb(241, 241, 241);
            this.panTop.Controls.Add(this.panDate);
            this.panTop.Controls.Add(this.panFuzzy);
            this.panTop.Controls.Add(this.pnlKeyword);
            this.panTop.Controls.Add(this.panRight);
            this.panTop.Controls.Add(this.panOther);
            this.panTop.Dock = DockStyle.Top;
            this.panTop.Location = new Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new Size(395, 95);
            this.panTop.TabIndex = 0;
            this.panDate.BackColor = Color.FromArgb(241, 241, 241);
            this.panDate.Controls.Add(this.txtStartDate);
            this.panDate.Controls.Add(this.lblTo);
            this.panDate.Controls.Add(this.lblDateCaption);
            this.panDate.Controls.Add(this.txtEndDate);
            this.panDate.Dock = DockStyle.Fill;
            this.panDate.Location = new Point(0, 0);
            this.panDate.Name = "panDate";
            this.panDate.Size = new Size(313, 33);
            this.panDate.TabIndex = 11;
            this.txtStartDate.CustomFormat = "yyyy-MM-dd";
            this.txtStartDate.DataMember = null;
            this.txtStartDate.DateRangeStartID = "";
            this.txtStartDate.Format = DateTimePickerFormat.Custom;
            this.txtStartDate.Location = new Point(88, 7);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new Size(96, 22);
            this.txtStartDate.TabIndex = 1;
            this.txtStartDate.Value = new System.DateTime(2004, 4, 15, 0, 0, 0, 0);
            this.lblTo.BorderColor = Color.Empty;
            this.lblTo.DataMember = null;
            this.lblTo.ImeMode = ImeMode.NoControl;
            this.lblTo.Location = new Point(187, 7);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new Size(25, 23);
            this.lblTo.TabIndex = 1;
            this.lblTo.Text = "至";
            this.lblTo.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTo.UseCompatibleTextRendering = true;
            this.lblDateCaption.BackColor = Color.Transparent;
            this.lblDateCaption.BorderColor = Color.Empty;
            this.lblDateCaption.DataMember = null;
            this.lblDateCaption.ImeMode = ImeMode.NoControl;
            this.lblDateCaption.Location = new Point(6, 7);
            this.lblDateCaption.Name = "lblDateCaption";
            this.lblDateCaption.Size = new Size(76, 26);
            this.lblDateCaption.TabIndex = 0;
            this.lblDateCaption.Text = "日期";
            this.lblDateCaption.TextAlign = ContentAlignment.MiddleRight;
            this.lblDateCaption.UseCompatibleTextRendering = true;
            this.txtEndDate.CustomFormat = "yyyy-MM-dd";
            this.txtEndDate.DataMember = null;
            this.txtEndDate.DateRangeStartID = "txtStartDate";
            this.txtEndDate.Format = DateTimePickerFormat.Custom;
            this.txtEndDate.Location = new Point(215, 7);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new Size(96, 22);
            this.txtEndDate.TabIndex = 2;
            this.txtEndDate.Value = new System.DateTime(2004, 4, 15, 0, 0, 0, 0);
            this.panFuzzy.Controls.Add(this.btnFuzzyClear);
            this.panFuzzy.Controls.Add(this.btnFuzzy);
            this.panFuzzy.Controls.Add(this.lblFuzzy);
            this.panFuzzy.Controls.Add(this.txtFuzzy);
            this.panFuzzy.Dock = DockStyle.Bottom;
            this.panFuzzy.Location = new Point(0, 33);
            this.panFuzzy.Name = "panFuzzy";
            this.panFuzzy.Size = new Size(313, 31);
            this.panFuzzy.TabIndex = 10;
            this.btnFuzzyClear.AdjustImageLocation = new Point(0, 0);
            this.btnFuzzyClear.Location = new Point(267, 2);
            this.btnFuzzyClear.Name = "btnErase";
            this.btnFuzzyClear.Size = new Size(43, 26);
            this.btnFuzzyClear.TabIndex = 13;
            this.btnFuzzyClear.Text = "清空";
            this.btnFuzzyClear.UseVisualStyleBackColor = true;
            this.btnFuzzyClear.Click += new EventHandler(this.btnFuzzyClear_Click);
            this.btnFuzzy.AdjustImageLocation = new Point(0, 0);
            this.btnFuzzy.ImageAlign = ContentAlignment.MiddleRight;
            this.btnFuzzy.Location = new Point(224, 2);
            this.btnFuzzy.Name = "btnFuzzy";
            this.btnFuzzy.Size = new Size(43, 26);
            this.btnFuzzy.TabIndex = 12;
            this.btnFuzzy.Text = "查找";
            this.btnFuzzy.UseVisualStyleBackColor = true;
            this.btnFuzzy.Click += new EventHandler(this.btnFuzzy_Click);
            this.lblFuzzy.BorderColor = Color.Empty;
            this.lblFuzzy.DataMember = null;
            this.lblFuzzy.ImeMode = ImeMode.NoControl;
            this.lblFuzzy.Location = new Point(6, 5);
            this.lblFuzzy.Name = "lblFuzzy";
            this.lblFuzzy.Size = new Size(76, 21);
            this.lblFuzzy.TabIndex = 11;
            this.lblFuzzy.Text = "模糊筛选";
            this.lblFuzzy.TextAlign = ContentAlignment.MiddleRight;
            this.lblFuzzy.UseCompatibleTextRendering = true;
            this.txtFuzzy.BorderColor = Color.Empty;
            this.txtFuzzy.Enter2Tab = true;
            this.txtFuzzy.FormatNullText = true;
            this.txtFuzzy.Location = new Point(88, 4);
            this.txtFuzzy.Name = "txtFuzzy";
            this.txtFuzzy.Size = new Size(133, 22);
            this.txtFuzzy.TabIndex = 10;
            this.pnlKeyword.BackColor = Color.FromArgb(241, 241, 241);
            this.pnlKeyword.Controls.Add(this.lblKeyword);
            this.pnlKeyword.Controls.Add(this.txtKeyword);
            this.pnlKeyword.Dock = DockStyle.Bottom;
            this.pnlKeyword.Location = new Point(0, 64);
            this.pnlKeyword.Name = "pnlKeyword";
            this.pnlKeyword.Size = new Size(313, 31);
            this.pnlKeyword.TabIndex = 9;
            this.lblKeyword.BorderColor = Color.Empty;
            this.lblKeyword.DataMember = null;
            this.lblKeyword.ImeMode = ImeMode.NoControl;
            this.lblKeyword.Location = new Point(6, 3);
            this.lblKeyword.Name = "lblKeyword";
            this.lblKeyword.Size = new Size(76, 21);
            this.lblKeyword.TabIndex = 5;
            this.lblKeyword.Text = "关键词";
            this.lblKeyword.TextAlign = ContentAlignment.MiddleRight;
            this.lblKeyword.UseCompatibleTextRendering = true;
            this.txtKeyword.BorderStyle = BorderStyle.FixedSingle;
            this.txtKeyword.BindingManager = null;
            this.txtKeyword.Location = new Point(88, 3);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new Size(223, 22);
            this.txtKeyword.TabIndex = 6;
            this.txtKeyword.TextChanged += new EventHandler(this.txtKeyword_TextChanged);
            this.panRight.BackColor = Color.FromArgb(241, 241, 241);
            this.panRight.Controls.Add(this.btnGO);
            this.panRight.Controls.Add(this.btnSwap);
            this.panRight.Dock = DockStyle.Right;
            this.panRight.Location = new Point(313, 0);
            this.panRight.Name = "pnlRight";
            this.panRight.Size = new Size(82, 95);
            this.panRight.TabIndex = 8;
            this.btnGO.AdjustImageLocation = new Point(0, 0);
            this.btnGO.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnGO.ImeMode = ImeMode.NoControl;
            this.btnGO.Location = new Point(0, 5);
            this.btnGO.Name = "btnGO";
            this.btnGO.Size = new Size(80, 28);
            this.btnGO.TabIndex = 6;
            this.btnGO.Text = "F5 刷新";
            this.btnGO.UseVisualStyleBackColor = false;
            this.btnGO.Click += new EventHandler(this.btnFind_Click);
            this.btnSwap.AdjustImageLocation = new Point(0, 0);
            this.btnSwap.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnSwap.ImeMode = ImeMode.NoControl;
            this.btnSwap.Location = new Point(1, 65);
            this.btnSwap.Name = "btnSwap";
            this.btnSwap.Size = new Size(80, 27);
            this.btnSwap.TabIndex = 7;
            this.btnSwap.Text = "<->";
            this.btnSwap.UseVisualStyleBackColor = false;
            this.panOther.BackColor = Color.FromArgb(241, 241, 241);
            this.panOther.Controls.Add(this.txtOtherEnd);
            this.panOther.Controls.Add(this.txtOtherStart);
            this.panOther.Controls.Add(this.lblTo2);
            this.panOther.Controls.Add(this.lblOtherCaption);
            this.panOther.Dock = DockStyle.Fill;
            this.panOther.Location = new Point(0, 0);
            this.panOther.Name = "panOther";
            this.panOther.Size = new Size(395, 95);
            this.panOther.TabIndex = 12;
            this.txtOtherEnd.BorderColor = Color.Empty;
            this.txtOtherEnd.DataMember = null;
            this.txtOtherEnd.Enter2Tab = true;
            this.txtOtherEnd.FormatNullText = true;
            this.txtOtherEnd.Location = new Point(216, 7);
            this.txtOtherEnd.Name = "txtOtherEnd";
            this.txtOtherEnd.Size = new Size(96, 22);
            this.txtOtherEnd.TabIndex = 6;
            this.txtOtherStart.BorderColor = Color.Empty;
            this.txtOtherStart.DataMember = null;
            this.txtOtherStart.Enter2Tab = true;
            this.txtOtherStart.FormatNullText = true;
            this.txtOtherStart.Location = new Point(86, 7);
            this.txtOtherStart.Name = "txtOtherStart";
            this.txtOtherStart.Size = new Size(96, 22);
            this.txtOtherStart.TabIndex = 5;
            this.lblTo2.BorderColor = Color.Empty;
            this.lblTo2.DataMember = null;
            this.lblTo2.ImeMode = ImeMode.NoControl;
            this.lblTo2.Location = new Point(190, 7);
            this.lblTo2.Name = "lblTo2";
            this.lblTo2.Size = new Size(23, 23);
            this.lblTo2.TabIndex = 1;
            this.lblTo2.Text = "至";
            this.lblTo2.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTo2.UseCompatibleTextRendering = true;
            this.lblOtherCaption.BackColor = Color.Transparent;
            this.lblOtherCaption.BorderColor = Color.Empty;
            this.lblOtherCaption.DataMember = null;
            this.lblOtherCaption.ImeMode = ImeMode.NoControl;
            this.lblOtherCaption.Location = new Point(6, 7);
            this.lblOtherCaption.Name = "lblOtherCaption";
            this.lblOtherCaption.Size = new Size(74, 21);
            this.lblOtherCaption.TabIndex = 0;
            this.lblOtherCaption.Text = "栏位名称";
            this.lblOtherCaption.TextAlign = ContentAlignment.MiddleRight;
            this.lblOtherCaption.UseCompatibleTextRendering = true;
            this.pnlLeft.BackColor = Color.SteelBlue;
            this.pnlLeft.BorderStyle = BorderStyle.FixedSingle;
            this.pnlLeft.Controls.Add(this.cRoundPanel1);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(6);
            this.pnlLeft.Size = new Size(407, 456);
            this.pnlLeft.TabIndex = 2;
            this.pnlLeft.Visible = false;
            this.cRoundPanel1.BackColor = Color.FromArgb(241, 241, 241);
            this.cRoundPanel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.cRoundPanel1.Controls.Add(this.cPanel2);
            this.cRoundPanel1.Controls.Add(this.cPanel4);
            this.cRoundPanel1.Controls.Add(this.pnlType);
            this.cRoundPanel1.Dock = DockStyle.Fill;
            this.cRoundPanel1.Location = new Point(6, 6);
            this.cRoundPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cRoundPanel1.Name = "cRoundPanel1";
            this.cRoundPanel1.RoundRadius = 20;
            this.cRoundPanel1.Size = new Size(393, 442);
            this.cRoundPanel1.TabIndex = 2;
            this.cPanel2.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.gbAdvCondition);
            this.cPanel2.Dock = DockStyle.Fill;
            this.cPanel2.Location = new Point(0, 64);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.cPanel2.Size = new Size(393, 348);
            this.cPanel2.TabIndex = 2;
            this.gbAdvCondition.Controls.Add(this.pnlCondition);
            this.gbAdvCondition.Controls.Add(this.cPanel3);
            this.gbAdvCondition.Dock = DockStyle.Fill;
            this.gbAdvCondition.Location = new Point(3, 3);
            this.gbAdvCondition.Name = "gbAdvCondition";
            this.gbAdvCondition.Size = new Size(387, 345);
            this.gbAdvCondition.TabIndex = 0;
            this.gbAdvCondition.TabStop = false;
            this.gbAdvCondition.Text = "依照以下条件进行搜索";
            this.pnlCondition.AutoScroll = true;
            this.pnlCondition.BackColor = Color.FromArgb(241, 241, 241);
            this.pnlCondition.Dock = DockStyle.Fill;
            this.pnlCondition.Location = new Point(3, 49);
            this.pnlCondition.Name = "pnlCondition";
            this.pnlCondition.Size = new Size(381, 293);
            this.pnlCondition.TabIndex = 1;
            this.cPanel3.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.btnConditionBatch);
            this.cPanel3.Controls.Add(this.btnConditionReset);
            this.cPanel3.Controls.Add(this.cLine1);
            this.cPanel3.Controls.Add(this.btnConditionClear);
            this.cPanel3.Controls.Add(this.btnConditionAdd);
            this.cPanel3.Dock = DockStyle.Top;
            this.cPanel3.Location = new Point(3, 18);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new Size(381, 31);
            this.cPanel3.TabIndex = 0;
            this.btnConditionBatch.AdjustImageLocation = new Point(0, 0);
            this.btnConditionBatch.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnConditionBatch.ImeMode = ImeMode.NoControl;
            this.btnConditionBatch.Location = new Point(147, 1);
            this.btnConditionBatch.Name = "btnConditionBatch";
            this.btnConditionBatch.Size = new Size(70, 27);
            this.btnConditionBatch.TabIndex = 9;
            this.btnConditionBatch.TabStop = false;
            this.btnConditionBatch.Text = "批次添加";
            this.btnConditionBatch.UseVisualStyleBackColor = false;
            this.btnConditionBatch.Click += new EventHandler(this.btnConditionBatch_Click);
            this.btnConditionReset.AdjustImageLocation = new Point(0, 0);
            this.btnConditionReset.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnConditionReset.ImeMode = ImeMode.NoControl;
            this.btnConditionReset.Location = new Point(320, 1);
            this.btnConditionReset.Name = "btnConditionReset";
            this.btnConditionReset.Size = new Size(50, 27);
            this.btnConditionReset.TabIndex = 5;
            this.btnConditionReset.Text = "清空";
            this.btnConditionReset.UseVisualStyleBackColor = false;
            this.btnConditionReset.Click += new EventHandler(this.btnConditionReset_Click);
            this.cLine1.Dock = DockStyle.Bottom;
            this.cLine1.Location = new Point(0, 29);
            this.cLine1.Name = "cLine1";
            this.cLine1.Size = new Size(381, 2);
            this.cLine1.TabIndex = 7;
            this.cLine1.Text = "cLine1";
            this.btnConditionClear.AdjustImageLocation = new Point(0, 0);
            this.btnConditionClear.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnConditionClear.ImeMode = ImeMode.NoControl;
            this.btnConditionClear.Location = new Point(269, 1);
            this.btnConditionClear.Name = "btnConditionClear";
            this.btnConditionClear.Size = new Size(50, 27);
            this.btnConditionClear.TabIndex = 6;
            this.btnConditionClear.Text = "移除";
            this.btnConditionClear.UseVisualStyleBackColor = false;
            this.btnConditionClear.Click += new EventHandler(this.btnConditionClear_Click);
            this.btnConditionAdd.AdjustImageLocation = new Point(0, 0);
            this.btnConditionAdd.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnConditionAdd.ImeMode = ImeMode.NoControl;
            this.btnConditionAdd.Location = new Point(218, 1);
            this.btnConditionAdd.Name = "btnConditionAdd";
            this.btnConditionAdd.Size = new Size(50, 27);
            this.btnConditionAdd.TabIndex = 5;
            this.btnConditionAdd.Text = "添加";
            this.btnConditionAdd.UseVisualStyleBackColor = false;
            this.btnConditionAdd.Click += new EventHandler(this.btnConditionAdd_Click);
            this.cPanel4.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel4.Controls.Add(this.btnConditionAll);
            this.cPanel4.Controls.Add(this.btnConditionSearch);
            this.cPanel4.Dock = DockStyle.Bottom;
            this.cPanel4.Location = new Point(0, 412);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new Size(393, 30);
            this.cPanel4.TabIndex = 1;
            this.btnConditionAll.AdjustImageLocation = new Point(0, 0);
            this.btnConditionAll.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnConditionAll.ImeMode = ImeMode.NoControl;
            this.btnConditionAll.Location = new Point(188, 2);
            this.btnConditionAll.Name = "btnConditionAll";
            this.btnConditionAll.Size = new Size(70, 27);
            this.btnConditionAll.TabIndex = 4;
            this.btnConditionAll.Text = "全部";
            this.btnConditionAll.UseVisualStyleBackColor = false;
            this.btnConditionAll.Click += new EventHandler(this.btnConditionAll_Click);
            this.btnConditionSearch.AdjustImageLocation = new Point(0, 0);
            this.btnConditionSearch.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnConditionSearch.ImeMode = ImeMode.NoControl;
            this.btnConditionSearch.Location = new Point(116, 2);
            this.btnConditionSearch.Name = "btnConditionSearch";
            this.btnConditionSearch.Size = new Size(70, 27);
            this.btnConditionSearch.TabIndex = 3;
            this.btnConditionSearch.Text = "搜索";
            this.btnConditionSearch.UseVisualStyleBackColor = false;
            this.btnConditionSearch.Click += new EventHandler(this.btnConditionSearch_Click);
            this.pnlType.BackColor = Color.FromArgb(241, 241, 241);
            this.pnlType.Controls.Add(this.chkDefProgram);
            this.pnlType.Controls.Add(this.btnDeleteProgram);
            this.pnlType.Controls.Add(this.btnSaveAsProgram);
            this.pnlType.Controls.Add(this.btnSaveProgram);
            this.pnlType.Controls.Add(this.btnAddProgram);
            this.pnlType.Controls.Add(this.cboCondiProgram);
            this.pnlType.Controls.Add(this.label1);
            this.pnlType.Dock = DockStyle.Top;
            this.pnlType.Location = new Point(0, 0);
            this.pnlType.Name = "pnlType";
            this.pnlType.Size = new Size(393, 64);
            this.pnlType.TabIndex = 0;
            this.chkDefProgram.AutoSize = true;
            this.chkDefProgram.Location = new Point(296, 9);
            this.chkDefProgram.Name = "chkDefProgram";
            this.chkDefProgram.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkDefProgram.Size = new Size(70, 21);
            this.chkDefProgram.TabIndex = 9;
            this.chkDefProgram.Text = "默认否";
            this.chkDefProgram.UseCompatibleTextRendering = true;
            this.chkDefProgram.UseVisualStyleBackColor = true;
            this.btnDeleteProgram.AdjustImageLocation = new Point(0, 0);
            this.btnDeleteProgram.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnDeleteProgram.Enabled = false;
            this.btnDeleteProgram.ImeMode = ImeMode.NoControl;
            this.btnDeleteProgram.Location = new Point(238, 33);
            this.btnDeleteProgram.Name = "btnDeleteProgram";
            this.btnDeleteProgram.Size = new Size(50, 27);
            this.btnDeleteProgram.TabIndex = 8;
            this.btnDeleteProgram.Text = "删除";
            this.btnDeleteProgram.UseVisualStyleBackColor = false;
            this.btnDeleteProgram.Click += new EventHandler(this.btnDeleteProgram_Click);
            this.btnSaveAsProgram.AdjustImageLocation = new Point(0, 0);
            this.btnSaveAsProgram.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnSaveAsProgram.Enabled = false;
            this.btnSaveAsProgram.ImeMode = ImeMode.NoControl;
            this.btnSaveAsProgram.Location = new Point(187, 33);
            this.btnSaveAsProgram.Name = "btnSaveAsProgram";
            this.btnSaveAsProgram.Size = new Size(50, 27);
            this.btnSaveAsProgram.TabIndex = 7;
            this.btnSaveAsProgram.Text = "另存为";
            this.btnSaveAsProgram.UseVisualStyleBackColor = false;
            this.btnSaveAsProgram.Click += new EventHandler(this.btnSaveAsProgram_Click);
            this.btnSaveProgram.AdjustImageLocation = new Point(0, 0);
            this.btnSaveProgram.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnSaveProgram.Enabled = false;
            this.btnSaveProgram.ImeMode = ImeMode.NoControl;
            this.btnSaveProgram.Location = new Point(136, 33);
            this.btnSaveProgram.Name = "btnSaveProgram";
            this.btnSaveProgram.Size = new Size(50, 27);
            this.btnSaveProgram.TabIndex = 6;
            this.btnSaveProgram.Text = "保存";
            this.btnSaveProgram.UseVisualStyleBackColor = false;
            this.btnSaveProgram.Click += new EventHandler(this.btnSaveProgram_Click);
            this.btnAddProgram.AdjustImageLocation = new Point(0, 0);
            this.btnAddProgram.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnAddProgram.Enabled = false;
            this.btnAddProgram.ImeMode = ImeMode.NoControl;
            this.btnAddProgram.Location = new Point(85, 33);
            this.btnAddProgram.Name = "btnAddProgram";
            this.btnAddProgram.Size = new Size(50, 27);
            this.btnAddProgram.TabIndex = 5;
            this.btnAddProgram.Text = "新增";
            this.btnAddProgram.UseVisualStyleBackColor = false;
            this.btnAddProgram.Click += new EventHandler(this.btnAddProgram_Click);
            this.cboCondiProgram.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCondiProgram.FormattingEnabled = true;
            this.cboCondiProgram.Location = new Point(88, 7);
            this.cboCondiProgram.Name = "cboCondiProgram";
            this.cboCondiProgram.Size = new Size(200, 24);
            this.cboCondiProgram.TabIndex = 1;
            this.label1.BorderColor = Color.Empty;
            this.label1.Location = new Point(6, 6);
            this.label1.Name = "lblCondiProgram";
            this.label1.Size = new Size(76, 25);
            this.label1.TabIndex = 1;
            this.label1.Text = "方案:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.label1.UseCompatibleTextRendering = true;
            this.pnlMain.BackColor = Color.FromArgb(241, 241, 241);
            this.pnlMain.Controls.Add(this.panALL);
            this.pnlMain.Controls.Add(this.cPanel1);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(407, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(397, 456);
            this.pnlMain.TabIndex = 3;
            this.ClientSize = new Size(804, 456);
            base.Controls.Add(this.pnlMain);
            base.Controls.Add(this.pnlLeft);
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            base.MaximizeBox = false;
            base.MaximumSize = new Size(820, 643);
            base.MinimizeBox = false;
            base.Name = "CHBFindForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "IHBFINDFORM";
            base.TopMost = true;
            base.Activated += new EventHandler(this.IHBFINDFORM_Activated);
            base.Load += new EventHandler(this.IHBFINDFORM_Load);
            ((ISupportInitialize) this.mEditDataSet).EndInit();
            this.cPanel1.ResumeLayout(false);
            this.panButton.ResumeLayout(false);
            this.panALL.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panDate.ResumeLayout(false);
            this.panFuzzy.ResumeLayout(false);
            this.panFuzzy.PerformLayout();
            this.pnlKeyword.ResumeLayout(false);
            this.pnlKeyword.PerformLayout();
            this.panRight.ResumeLayout(false);
            this.panOther.ResumeLayout(false);
            this.panOther.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.cRoundPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.gbAdvCondition.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.pnlType.ResumeLayout(false);
            this.pnlType.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The key code is the low 16 bits of WParam, read only on WM_KEYDOWN. F8 pushes every
        /// grid's current row into KeyValue and closes the form. Escape closes, F9 toggles the
        /// condition panel and F5 requeries. Handled keys return false, so they are not reported as
        /// consumed.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            Keys keyData = (Keys) (((int) m.WParam) & 0xffff);
            if (m.Msg == CWndMsg.WM_KEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.F8:
                        this.SelectGridRows(this);
                        base.Close();
                        return false;

                    case Keys.Escape:
                        this.btnClose_Click(this, EventArgs.Empty);
                        return false;

                    case Keys.F9:
                        this.btnFilter_Click(this, EventArgs.Empty);
                        return false;

                    case Keys.F5:
                        this.btnFind_Click(this, EventArgs.Empty);
                        return false;
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Runs once per form: design mode returns before the flag is set, and _isLoad blocks
        /// repeats from Activated. It localises captions, builds the tabs, and loads public and
        /// private condition programs when a property helper exists. It then restores panel state
        /// or the saved size and raises RecordChosen.
        /// </summary>
        private void IHBFINDFORM_Load(object sender, EventArgs e)
        {
            if (base.DesignMode)
            {
                return;
            }
            this.Focus();
            if (this._isLoad)
            {
                return;
            }
            this._isLoad = true;
            base.SuspendLayout();
            this.btnConditionReset.Text = CResourceManager.GetValue("CQUERYFORM.CLEAR");
            this.gbAdvCondition.Text = CResourceManager.GetValue("CQUERYFORM.SEARCHBYCONDITION");
            this.Text = CResourceManager.GetValue("CHBFINDFORM.FORMTEXT") + this._mFormCode;
            this.btnFilter.Text = CResourceManager.GetValue("CHBFINDFORM.SEARCHPROGRAM");
            this.lblFuzzy.Text = CResourceManager.GetValue("CQUERYFORM.FUZZY");
            this.btnClose.Text = CResourceManager.GetValue("CHBFINDFORM.CLOSEBUTTONTEXT");
            this.btnGO.Text = CResourceManager.GetValue("CHBFINDFORM.REFRESHBUTTONTEXT");
            this.lblDateCaption.Text = CResourceManager.GetValue("CQUERYFORM.DATE");
            this.lblTo.Text = CResourceManager.GetValue("CHBFINDFORM.TO");
            this.lblTo2.Text = CResourceManager.GetValue("CHBFINDFORM.TO");
            this.lblOtherCaption.Text = CResourceManager.GetValue("CHBFINDFORM.STARTTITLE");
            this.lblKeyword.Text = CResourceManager.GetValue("CHBFINDFORM.KEYWORD");
            this.btnSwap.Text = CResourceManager.GetValue("CQUERYFORM.SWAPKEYWORD");
            this.btnFuzzy.HintText = CResourceManager.GetValue("CQUERYFORM.FUZZY");
            this.btnFuzzyClear.HintText = CResourceManager.GetValue("CQUERYFORM.FUZZYCLEAR");
            this.btnFuzzy.Text = CResourceManager.GetValue("CQUERYFORM.SEARCH");
            this.btnFuzzyClear.Text = CResourceManager.GetValue("CQUERYFORM.CLEAR");
            this.label1.Text = CResourceManager.GetValue("CQUERYFORM.PROGRAM");
            this.chkDefProgram.Text = CResourceManager.GetValue("CQUERYFORM.DEFAULT");
            this.btnAddProgram.Text = CResourceManager.GetValue("CQUERYFORM.NEW");
            this.btnSaveProgram.Text = CResourceManager.GetValue("CQUERYFORM.SAVE");
            this.btnSaveAsProgram.Text = CResourceManager.GetValue("CQUERYFORM.SAVEAS");
            this.btnDeleteProgram.Text = CResourceManager.GetValue("CQUERYFORM.DELETE");
            this.btnConditionAll.Text = CResourceManager.GetValue("CQUERYFORM.WHOLE");
            this.btnConditionSearch.Text = CResourceManager.GetValue("COMMON.SEARCH");
            this.btnConditionAdd.Text = CResourceManager.GetValue("CQUERYFORM.ADD");
            this.btnConditionClear.Text = CResourceManager.GetValue("COMMON.REMOVE");
            this.btnConditionBatch.Text = CResourceManager.GetValue("CQUERYFORM.BATADD");
            this.GetTableCaption();
            // A fresh collection is created even without a helper, so later program code always
            // has a list to work with.
            this.mlstConditionProgram = new CConditionProgramCollection();
            // Program buttons start disabled in the designer and are enabled only here. This is
            // why the save handlers can use mDataHelper without a null check.
            if (this.mDataHelper != null)
            {
                this.btnAddProgram.Enabled = true;
                this.btnSaveProgram.Enabled = true;
                this.btnSaveAsProgram.Enabled = true;
                this.btnDeleteProgram.Enabled = true;
                string programText = "";
                // Public programs come first, then a "\v" separator, then the user's own programs.
                // Public "A" with private "B" gives "A\vB". With no public part, the separator is
                // left out and the text is just "B".
                string savedValue = Convert.ToString(this.mDataHelper.GetPublicPropertyData(string.Format(ProgramKey, this._mFormCode)));
                if (!string.IsNullOrEmpty(savedValue))
                {
                    programText = programText + savedValue;
                }
                if (!string.IsNullOrEmpty(programText))
                {
                    programText = programText + "\v";
                }
                savedValue = Convert.ToString(this.mDataHelper.GetPropertyData(string.Format(ProgramKey, this._mFormCode)));
                if (!string.IsNullOrEmpty(savedValue))
                {
                    programText = programText + savedValue;
                }
                this.mlstConditionProgram.FromDataBaseString(programText);
                if (this.mlstConditionProgram.Count > 0)
                {
                    // The head table is the FROM text up to the first space. Condition captions
                    // for "table.column" names get an "H." prefix for that table and "B." for any
                    // other table. The column type is taken from mFindResult when that table and
                    // column exist there.
                    string headTableName = this._mFromClause.Split(new char[] {' '})[0];
                    for (int i = 0; i < this.mlstConditionProgram.Count; i++)
                    {
                        for (int conditionIndex = 0; conditionIndex < this.mlstConditionProgram[i].ConditionInfo.Count; conditionIndex++)
                        {
                            this.mlstConditionProgram[i].ConditionInfo[conditionIndex].ColumnText = ResourceHelper.ResourceManager[this.mlstConditionProgram[i].ConditionInfo[conditionIndex].ColumnName];
                            if (this.mFindResult != null)
                            {
                                string[] columnNameParts = this.mlstConditionProgram[i].ConditionInfo[conditionIndex].ColumnName.Split(new char[] {'.'});
                                if (columnNameParts.Length == 2)
                                {
                                    if (columnNameParts[0] == headTableName)
                                    {
                                        this.mlstConditionProgram[i].ConditionInfo[conditionIndex].ColumnText = "H." + this.mlstConditionProgram[i].ConditionInfo[conditionIndex].ColumnText;
                                    }
                                    else
                                    {
                                        this.mlstConditionProgram[i].ConditionInfo[conditionIndex].ColumnText = "B." + this.mlstConditionProgram[i].ConditionInfo[conditionIndex].ColumnText;
                                    }
                                    if (this.mFindResult.Tables.Contains(columnNameParts[0]) && this.mFindResult.Tables[columnNameParts[0]].Columns.Contains(columnNameParts[1]))
                                    {
                                        this.mlstConditionProgram[i].ConditionInfo[conditionIndex].ColumnType = this.mFindResult.Tables[columnNameParts[0]].Columns[columnNameParts[1]].DataType;
                                    }
                                }
                            }
                        }
                    }
                }
                // The change handler is attached after DataSource is set, so the binding's own
                // index change does not run it.
                this.cboCondiProgram.DisplayMember = "Name";
                this.cboCondiProgram.DataSource = this.mlstConditionProgram;
                this.cboCondiProgram.SelectedIndexChanged += new EventHandler(this.cboCondiProgram_SelectedIndexChanged);
                if (this.mlstConditionProgram.Count > 0)
                {
                    // The saved default name marks the matching program and selects it; with
                    // duplicate names, the last match stays selected. The explicit handler call
                    // then shows a program even when no match changed the index from the bound
                    // position.
                    savedValue = Convert.ToString(this.mDataHelper.GetPropertyData(string.Format(DefaultProgramKey, this._mFormCode)));
                    if (!string.IsNullOrEmpty(savedValue))
                    {
                        for (int programIndex = 0; programIndex < this.mlstConditionProgram.Count; programIndex++)
                        {
                            if (this.mlstConditionProgram[programIndex].Name == savedValue)
                            {
                                this.mlstConditionProgram[programIndex].IsDefault = true;
                                this.cboCondiProgram.SelectedIndex = programIndex;
                            }
                        }
                    }
                    this.cboCondiProgram_SelectedIndexChanged(this, EventArgs.Empty);
                }
                else
                {
                    // With no saved programs, an empty unsaved program is shown so conditions can
                    // still be added.
                    this.AddProgram();
                }
                // The state key stores the first letter of the panel's Visible value, so "T" means
                // the condition panel was left open. The form is widened to the scaled 900 width
                // and centred horizontally.
                if (Convert.ToString(this.mDataHelper.GetPropertyData(string.Format(StateKey, this._mFormCode))) == "T")
                {
                    this.pnlLeft.Visible = true;
                    this.Width = ControlHelper.ScaleByDpi(900, 0.4f);
                    this.Left = (SystemInformation.PrimaryMonitorSize.Width - this.Width) / 2;
                }
                else
                {
                    // Saved size text is "width;height;dpi", as written by SaveProp_Click, for
                    // example "800;500;96". Width and height are applied directly. When the
                    // recorded DPI is below 120 both are passed through ScaleByDefault, and the
                    // form is then centred horizontally. The first two parts must be integers.
                    string sizeText = Convert.ToString(this.mDataHelper.GetPropertyData(string.Format(FieldKeyFormat, this._mFormCode, "_SIZE")));
                    if (!string.IsNullOrEmpty(sizeText))
                    {
                        string[] sizeParts = sizeText.Split(new char[] {';'});
                        if (sizeParts.Length >= 2)
                        {
                            int savedWidth = Convert.ToInt32(sizeParts[0]);
                            int savedHeight = Convert.ToInt32(sizeParts[1]);
                            if (this.Width != savedWidth)
                            {
                                this.Width = savedWidth;
                            }
                            if (this.Height != savedHeight)
                            {
                                this.Height = savedHeight;
                            }
                            if (sizeParts.Length > 2)
                            {
                                decimal savedDpi = ControlHelper.ToDecimal(sizeParts[2]);
                                if (savedDpi < 120M)
                                {
                                    this.Width = ControlHelper.ScaleByDefault(this.Width);
                                    this.Height = ControlHelper.ScaleByDefault(this.Height);
                                }
                            }
                            this.Left = (SystemInformation.PrimaryMonitorSize.Width - this.Width) / 2;
                        }
                    }
                }
            }
            base.ResumeLayout(false);
            // RecordChosen is raised every time the load logic completes, whether or not a row has
            // been picked.
            this.OnRecordChosen(EventArgs.Empty);
            this.btnGO.Focus();
        }

        /// <summary>
        /// Configures the range inputs from ColumnType and captions them from the resources under
        /// ResourceId plus ColumnName. It then builds one tab and QueryGrid per valid
        /// PageDefinitions line, wires each grid's row, double-click and refresh events, and builds
        /// the swap menu from the selected tab.
        /// </summary>
        private void GetTableCaption()
        {
            if (this._mColumnType == null)
            {
                this.panDate.Visible = false;
                this.panDate.TabStop = false;
                this.panOther.Visible = false;
                this.panOther.TabStop = false;
            }
            else if (this._mColumnType == typeof(System.DateTime))
            {
                this.panDate.Visible = true;
                this.panDate.TabStop = true;
                this.lblDateCaption.Text = ResourceHelper.ResourceManager[this._mResourceId + "." + this._mColumnName, false];
                this.panOther.Visible = false;
                this.panOther.TabStop = false;
            }
            else
            {
                this.panDate.Visible = false;
                this.panDate.TabStop = false;
                this.panOther.Visible = true;
                this.panOther.TabStop = true;
                this.lblOtherCaption.Text = ResourceHelper.ResourceManager[this._mResourceId + "." + this._mColumnName, false];
            }
            // The refresh button is hidden here. btnFind_Click only clears the fuzzy text while
            // this button is visible.
            this.btnGO.Visible = false;
            string[] pages = this._mPageDefinitions.Split(new char[] {'\n'});
            this.tabBody.TabPages.Clear();
            if (pages.Length == 0)
            {
                this.tabBody.Visible = false;
            }
            else
            {
                string tableName = CLocalDataManager.GetTableName(this._mFromClause);
                this.htGrids = new Hashtable();
                for (int i = 0; i < pages.Length; i++)
                {
                    // For example, "Main|CODE,NAME" makes tab "pagMain" with grid "grdMain". The
                    // grid shows CODE and NAME unless a saved layout already set its display
                    // fields.
                    string[] parts = pages[i].Split(new char[] {'|'});
                    if ((parts != null) && (parts.Length == 2))
                    {
                        TabPage page = new TabPage();
                        page.BackColor = this.BackColor;
                        string key = this._mResourceId + "." + parts[0];
                        // A missing resource, or one that just echoes its key, falls back to the
                        // raw page name.
                        string caption = ResourceHelper.ResourceManager[key, false];
                        if (((caption == null) || (caption.Length == 0)) || caption.Equals(key))
                        {
                            caption = parts[0];
                        }
                        page.Text = caption;
                        page.Name = "pag" + parts[0];
                        QueryGrid grid = new QueryGrid();
                        grid.ReadOnly = true;
                        grid.Name = "grd" + parts[0];
                        grid.FormRights.Field = true;
                        string fieldInfo = null;
                        if (this.mDataHelper != null)
                        {
                            // Saved layout is read per grid name. mFieldWidth is overwritten on
                            // each page, so Activated later applies the value read for the last
                            // defined page.
                            fieldInfo = (string) this.mDataHelper.GetPropertyData(string.Format(FieldKeyFormat, this._mFormCode, grid.Name));
                        }
                        this.mFieldWidth = (fieldInfo == null) ? string.Empty : fieldInfo.Trim();
                        DataGridPersist.SetDisplayField(grid, this.mFieldWidth);
                        if (string.IsNullOrEmpty(grid.DisplayFields))
                        {
                            grid.DisplayFields = parts[1].Replace(",", "\n");
                        }
                        grid.Dock = DockStyle.Fill;
                        grid.DataMember = tableName;
                        grid.ResourceID = this._mResourceId;
                        grid.PopupMenuItems = 15;
                        grid.RowHeadersVisible = true;
                        grid.RowHeaderWidth = 44;
                        grid.MultiSelect = false;
                        grid.a(new EventHandler(this.Grid_CurrentRowChanged));
                        grid.DBGridRowDoubleClick += new GridDoubleClickEventHandler(this.Grid_DBGridRowDoubleClick);
                        grid.AfterRefresh += new EventHandler(this.Grid_AfterRefresh);
                        // For one company case ID, an extra refresh handler fixes the first column
                        // at 150 pixels.
                        if (Priratec.Common.CommonVar.CompInfo.CaseID == "132")
                        {
                            grid.AfterRefresh += new EventHandler(ResizeFirstColumn);
                        }
                        if (this.mDataHelper != null)
                        {
                            // grid is declared inside the loop, so each lambda adds the save and
                            // clear layout items to its own grid's header menu.
                            grid.AfterCreateHeaderContextMenu += (menuSender, menuArgs) => this.AddHeaderMenuItems(grid);
                        }
                        page.Controls.Add(grid);
                        this.tabBody.TabPages.Add(page);
                        this.htGrids[grid.HeaderCtxMenu] = grid;
                    }
                }
                this.tabBody.SelectedIndexChanged += new EventHandler(this.tabBody_SelectedIndexChanged);
            }
            // The swap menu reads SelectedTab, so at least one valid page definition is needed
            // before this point.
            this.txtEndDate.SetupQuickSelectPanel();
            this.BuildSwapMenu();
        }

        /// <summary>
        /// Appends a separator and the save and clear layout items to the grid's header menu.
        /// BarBreak starts a new menu column every PopupMenuItems entries. With 15 per column and
        /// 15 existing items, the separator gets index 15 and BarBreak true, the save item gets 16,
        /// and the clear item gets 17.
        /// </summary>
        private void AddHeaderMenuItems(QueryGrid grid)
        {
            int count = grid.HeaderCtxMenu.MenuItems.Count;
            CMenuItem separator = new CMenuItem();
            separator.Style = EVisualStyle.Plain;
            separator.Text = "-";
            separator.BarBreak = (count > 0) && ((count % grid.PopupMenuItems) == 0);
            separator.Index = count++;
            grid.HeaderCtxMenu.MenuItems.Add(separator);
            CMenuItem saveItem = new CMenuItem("cms__SaveProp", new EventHandler(this.SaveProp_Click));
            saveItem.Style = EVisualStyle.Plain;
            saveItem.Text = CResourceManager.GetValue("CQUERYFORM.SAVEPROP");
            saveItem.BarBreak = (count > 0) && ((count % grid.PopupMenuItems) == 0);
            saveItem.Index = count++;
            grid.HeaderCtxMenu.MenuItems.Add(saveItem);
            CMenuItem clearItem = new CMenuItem("cms__ClearProp", new EventHandler(this.ClearProp_Click));
            clearItem.Style = EVisualStyle.Plain;
            clearItem.Text = CResourceManager.GetValue("CQUERYFORM.CLEARPROP");
            clearItem.BarBreak = (count > 0) && ((count % grid.PopupMenuItems) == 0);
            clearItem.Index = count++;
            grid.HeaderCtxMenu.MenuItems.Add(clearItem);
        }

        /// <summary>
        /// TopMost is reasserted on each activation. If the load logic has not yet run it runs here
        /// followed by a query. Otherwise a query runs only when NeedsReload was set, so the host
        /// drives the first fetch when the Load event came first. Pending saved column widths are
        /// applied to the selected grid once.
        /// </summary>
        private void IHBFINDFORM_Activated(object sender, EventArgs e)
        {
            TopMost = true;
            if (!this._isLoad)
            {
                this.IHBFINDFORM_Load(this, EventArgs.Empty);
                this.LoadPage();
            }
            else if (this.mNeedReload)
            {
                this.LoadPage();
                this.mNeedReload = false;
            }
            if (!string.IsNullOrEmpty(this.mFieldWidth))
            {
                QueryGrid grid = (QueryGrid) this.tabBody.SelectedTab.Controls[0];
                DataGridPersist.SetFieldWidth(grid, this.mFieldWidth);
                this.mFieldWidth = string.Empty;
            }
            if (!this._shown && !base.DesignMode)
            {
                this._shown = true;
                // On screens of 120 DPI or more, the window is recentred on the primary monitor
                // the first time it is shown.
                if (ControlHelper.GetScreenDpi() >= 120f)
                {
                    this.Left = (SystemInformation.PrimaryMonitorSize.Width - this.Width) / 2;
                    this.Top = (SystemInformation.PrimaryMonitorSize.Height - this.Height) / 2;
                }
            }
        }

        /// <summary>
        /// Builds and runs the query for _pageIndex. It detaches the selected grid from the old
        /// DataSet, then composes the SELECT list, the FROM and JOIN text and a WHERE from one of
        /// three sources. It also qualifies ORDER BY words, then calls DoSQLPaging and rebinds the
        /// grids if the result holds the main table.
        /// </summary>
        private void LoadPage()
        {
            try
            {
                this.ResetGridDataSource();
                if (this._pageIndex == 0L)
                {
                    this._pageIndex = 1L;
                }
                if (this.mEditDataSet != null)
                {
                    this.mEditDataSet.Clear();
                    this.mEditDataSet.Dispose();
                }
                string tableName = CLocalDataManager.GetTableName(this._mFromClause);
                // Each select line without "AS " (checked in upper case) is qualified with the
                // table name. With table ORD, "CODE\nNAME AS N" becomes "ORD.CODE,NAME AS N".
                string[] selectColumns = this._mSelectColumns.Split(new char[] {'\n'});
                StringBuilder builder = new StringBuilder();
                foreach (string selectColumn in selectColumns)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(",");
                    }
                    if (selectColumn.ToUpper().IndexOf("AS ") == -1)
                    {
                        builder.Append(tableName + "." + selectColumn.Trim());
                    }
                    else
                    {
                        builder.Append(selectColumn.Trim());
                    }
                }
                // The key column is qualified unless it already contains "table.", so CODE becomes
                // ORD.CODE.
                string keyColumn = this._mColumnName;
                if (keyColumn.IndexOf(tableName + ".") < 0)
                {
                    keyColumn = tableName + "." + keyColumn;
                }
                // Text bounds have quotes doubled for string literals. Numeric bounds go through
                // ToSqlNumber, which quotes anything that does not parse as a number.
                string startText = this.txtOtherStart.Text.Replace("'", "''");
                string endText = this.txtOtherEnd.Text.Replace("'", "''");
                string startNumber = ToSqlNumber(this.txtOtherStart.Text);
                string endNumber = ToSqlNumber(this.txtOtherEnd.Text);
                string sql = string.Empty;
                if (builder.Length == 0)
                {
                    sql = sql + "SELECT * FROM " + this._mFromClause + " " + this.mJoinClause;
                }
                else if (!string.IsNullOrEmpty(this.mJoinClause))
                {
                    sql = sql + "SELECT DISTINCT " + builder.ToString() + " FROM " + this._mFromClause + " " + this.mJoinClause;
                }
                else
                {
                    sql = sql + "SELECT " + builder.ToString() + " FROM " + this._mFromClause + " ";
                }
                // Without an advanced condition, the range inputs filter the key column. Dates use
                // between with 00:00:00 on the start day and 23:59:59 on the end day. A start
                // value alone means equality, and start plus end means an inclusive range. For an
                // int column with 10 to 20 this gives " where (ORD.QTY>=10 AND ORD.QTY<=20)". An
                // empty start adds no filter.
                if (this.mConditionWhere.Length == 0)
                {
                    if ((this._mExtraCondition == null) || (this._mExtraCondition.Length == 0))
                    {
                        if (this._mColumnType != null)
                        {
                            if (this._mColumnType == typeof(System.DateTime))
                            {
                                sql = sql + " where (" + keyColumn + " between '" + this.txtStartDate.Text + " 00:00:00' and '" + this.txtEndDate.Text + " 23:59:59')";
                            }
                            else if (this.txtOtherStart.Text.Length > 0)
                            {
                                if (this.txtOtherEnd.Text.Length > 0)
                                {
                                    if (this._mColumnType == typeof(string))
                                    {
                                        sql = sql + " where (" + keyColumn + ">='" + startText + "' AND " + keyColumn + "<='" + endText + "')";
                                    }
                                    else
                                    {
                                        sql = sql + " where (" + keyColumn + ">=" + startNumber + " AND " + keyColumn + "<=" + endNumber + ")";
                                    }
                                }
                                else if (this._mColumnType == typeof(string))
                                {
                                    sql = sql + " where (" + keyColumn + "='" + startText + "')";
                                }
                                else
                                {
                                    sql = sql + " where (" + keyColumn + "=" + startNumber + ")";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Here ExtraCondition supplies the WHERE, so the range filter is joined to
                        // it with AND.
                        sql = sql + " " + this._mExtraCondition;
                        if (this._mColumnType == typeof(System.DateTime))
                        {
                            sql = sql + " and (" + keyColumn + " between '" + this.txtStartDate.Text + " 00:00:00' and '" + this.txtEndDate.Text + " 23:59:59')";
                        }
                        else if (this.txtOtherStart.Text.Length > 0)
                        {
                            if (this.txtOtherEnd.Text.Length > 0)
                            {
                                if (this._mColumnType == typeof(string))
                                {
                                    sql = sql + " AND (" + keyColumn + ">='" + startText + "' AND " + keyColumn + "<='" + endText + "')";
                                }
                                else
                                {
                                    sql = sql + " AND (" + keyColumn + ">=" + startNumber + " AND " + keyColumn + "<=" + endNumber + ")";
                                }
                            }
                            else if (this._mColumnType == typeof(string))
                            {
                                sql = sql + " AND (" + keyColumn + "='" + startText + "')";
                            }
                            else
                            {
                                sql = sql + " AND (" + keyColumn + "=" + startNumber + ")";
                            }
                        }
                    }
                }
                else if (this._mExtraCondition.Length > 0)
                {
                    sql = sql + " " + this._mExtraCondition + " AND " + this.mConditionWhere;
                }
                else
                {
                    sql = sql + " WHERE " + this.mConditionWhere;
                }
                StringBuilder orderBuilder = new StringBuilder();
                if (!string.IsNullOrEmpty(this._mOrderBy))
                {
                    // ORDER BY text is upper-cased, commas are padded, and each word that is not a
                    // keyword, comma or dotted name gets the table prefix. Brackets are ignored
                    // only for the keyword check. For table ORD, "code desc,name" becomes
                    // "ORD.CODE DESC , ORD.NAME" with extra spaces.
                    string[] words = this._mOrderBy.Replace(",", " , ").ToUpper().Trim().Split(new char[] {' '});
                    for (int i = 0; i < words.Length; i++)
                    {
                        string word = words[i].Replace("[", "").Replace("]", "");
                        if ((((words[i] != " ") && (words[i] != ",")) && ((words[i].Trim().Length > 0) && (word != "ORDER"))) && (((word != "BY") && (word != "DESC")) && ((word != "ASC") && (words[i].IndexOf('.') == -1))))
                        {
                            words[i] = tableName + "." + words[i];
                        }
                    }
                    foreach (string word in words)
                    {
                        orderBuilder.Append(word + " ");
                    }
                }
                long pageSize = this._pageSize;
                string objectUri = Priratec.Common.CommonVar.XmlConfig.AppSettings["FindObjectUri"];
                // The object URI comes from the FindObjectUri app setting. The init data source's
                // FindObjectUri extended property overrides it, and paging by _pageSize is used
                // only when that property exists.
                if (((this.mDataHelper != null) && (this.mDataHelper.InitDataInfo.InitDataSource != null)) && this.mDataHelper.InitDataInfo.InitDataSource.ExtendedProperties.ContainsKey("FindObjectUri"))
                {
                    objectUri = this.mDataHelper.InitDataInfo.InitDataSource.ExtendedProperties["FindObjectUri"].ToString();
                }
                else
                {
                    pageSize = -1L;
                }
                this.mEditDataSet = CFindDataManager.DoSQLPaging(objectUri, this._mFormCode, tableName, sql, orderBuilder.ToString(), pageSize, this._pageIndex, ref this._pageCount, ref this._recordCount);
                // A result with no pages sets the index to 0. The paging buttons then do nothing,
                // and the next LoadPage restarts from page 1.
                if (this._pageCount <= 0)
                {
                    this._pageIndex = 0L;
                }
                if ((this.mEditDataSet != null) && (this.mEditDataSet.Tables[tableName] != null))
                {
                    this.BindGrids();
                }
                this.txtKeyword.Focus();
            }
            catch
            {
                // The current DataSet is cleared before the exception is rethrown to the caller.
                this.mEditDataSet.Clear();
                throw;
            }
        }

        /// <summary>
        /// Parses with NumberStyles.Any in the invariant culture, so "1,234.5" returns 1234.5. Text
        /// that does not parse is returned as a quoted literal with doubled quotes, so O'Neil
        /// becomes 'O''Neil'.
        /// </summary>
        private static string ToSqlNumber(string text)
        {
            decimal number;
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "'" + text.Replace("'", "''") + "'";
        }

        private void Grid_CurrentRowChanged(object sender, EventArgs e)
        {
            if (!this.mRowChanging)
            {
                this.mRowChanging = true;
                try
                {
                    string[] keys = this._mKeyColumns.Split(new char[] {'\n'});
                    string tableName = CLocalDataManager.GetTableName(this._mFromClause);
                    if (this.mEditDataSet.Tables.Contains(tableName) && (this.mEditDataSet.Tables[tableName].Rows.Count > 0))
                    {
                        this._mKeyValue = string.Empty;
                        QueryGrid grid = (QueryGrid) sender;
                        StringBuilder builder = new StringBuilder();
                        BindingManagerBase manager = grid.BindingContext[grid.DataSource, grid.DataMember];
                        DataRow row = ((DataRowView) manager.Current).Row;
                        foreach (string key in keys)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(";");
                            }
                            builder.Append(key + "=" + row[key].ToString());
                        }
                        this._mKeyValue = builder.ToString();
                    }
                    else
                    {
                        this._mKeyValue = "";
                    }
                    if (this._mKeyValue.Length > 0)
                    {
                        this.OnSearchDismissed(EventArgs.Empty);
                    }
                }
                finally
                {
                    this.mRowChanging = false;
                }
            }
        }

        /// <summary>
        /// Walks the control tree recursively and runs the row-change logic for each control whose
        /// exact type is QueryGrid. The last grid visited decides KeyValue.
        /// </summary>
        private void SelectGridRows(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control.GetType().Equals(typeof(QueryGrid)))
                {
                    this.Grid_CurrentRowChanged(control, EventArgs.Empty);
                }
                else if (control.Controls.Count > 0)
                {
                    this.SelectGridRows(control);
                }
            }
        }

        /// <summary>
        /// 1 moves to the previous row, 2 to the next, 3 to the first and 4 to the last. A message
        /// is shown at either edge. The loop acts only on the first grid that the Hashtable
        /// enumerates, and stops early if that grid has no rows.
        /// </summary>
        internal void MoveRecord(int direction)
        {
            if (this.htGrids.Values.Count > 0)
            {
                foreach (QueryGrid grid in this.htGrids.Values)
                {
                    CurrencyManager manager = grid.BindingContext[grid.DataSource, grid.DataMember] as CurrencyManager;
                    if (manager.Count <= 0)
                    {
                        break;
                    }
                    if (direction == 1)
                    {
                        if (manager.Position > 0)
                        {
                            manager.Position -= 1;
                        }
                        else
                        {
                            CMessageBox.Show("没有上一笔资料");
                        }
                    }
                    else if (direction == 2)
                    {
                        if (manager.Position < (manager.Count - 1))
                        {
                            manager.Position += 1;
                        }
                        else
                        {
                            CMessageBox.Show("没有下一笔资料");
                        }
                    }
                    else if (direction == 3)
                    {
                        manager.Position = 0;
                    }
                    else if (direction == 4)
                    {
                        manager.Position = manager.Count - 1;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Rebinds every grid to mEditDataSet, passing the fuzzy RowFilter in the options when one
        /// is set. It then attaches the keyword box to the selected grid's currency manager and
        /// writes the page bar. Page 2 of 5 with 37 rows shows "[2/5]" followed by the total text,
        /// 37 and the record text.
        /// </summary>
        private void BindGrids()
        {
            if (this.htGrids.Values.Count > 0)
            {
                foreach (QueryGrid grid in this.htGrids.Values)
                {
                    grid.DataBindings.Clear();
                    Hashtable options = new Hashtable();
                    if (this.mFuzzyFilter.Length > 0)
                    {
                        options.Add("RowFilter", this.mFuzzyFilter);
                    }
                    grid.A(this.mEditDataSet, options);
                }
            }
            QueryGrid current = (QueryGrid) this.tabBody.SelectedTab.Controls[0];
            CurrencyManager manager = (CurrencyManager) current.BindingContext[current.DataSource, current.DataMember];
            this.txtKeyword.BindingManager = manager;
            string total = CResourceManager.GetValue("CHBFINDFORM.TOTAL");
            string record = CResourceManager.GetValue("CHBFINDFORM.RECORD");
            this._recordCount = current.cvg();
            this.cPagingButton1.LblPageBar = string.Concat(new object[] { "[", this._pageIndex.ToString(), "/", this._pageCount.ToString(), "]", total, this._recordCount, record });
        }

        /// <summary>
        /// Only the selected grid is detached from its source before LoadPage disposes the old
        /// DataSet. DataMember is restored so the next binding finds the same table name.
        /// </summary>
        private void ResetGridDataSource()
        {
            QueryGrid grid = (QueryGrid) this.tabBody.SelectedTab.Controls[0];
            if (grid != null)
            {
                string dataMember = grid.DataMember;
                grid.DataSource = null;
                grid.DataMember = dataMember;
            }
        }

        private void Grid_AfterRefresh(object sender, EventArgs e)
        {
        }

        private void OnRecordChosen(EventArgs e)
        {
            if (this.mRecordChosen != null)
            {
                this.mRecordChosen(this, e);
            }
        }

        private void OnSearchDismissed(EventArgs e)
        {
            if (this.mSearchDismissed != null)
            {
                this.mSearchDismissed(this, e);
            }
        }

        /// <summary>
        /// A double-click closes the form. KeyValue holds whatever the last row change produced.
        /// </summary>
        private void Grid_DBGridRowDoubleClick(object sender, GridDoubleClickEventArgs e)
        {
            this.btnClose_Click(this, null);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The end date's quick-select panel is closed before the form itself closes.
            this.txtEndDate.CloseSelectPanel();
            this.Close();
        }

        /// <summary>
        /// Searches the selected grid's view for the first row whose field at _indexOfControl
        /// starts with the keyword, ignoring case. Dates are compared by their yyyy-MM-dd text.
        /// Every row is unselected and only the first match is selected and made current. The field
        /// must be a column of the result table.
        /// </summary>
        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            string tableName = CLocalDataManager.GetTableName(this._mFromClause);
            if (((this.tabBody.TabCount > 0) && (this.mEditDataSet != null)) && (this.mEditDataSet.Tables[tableName] != null))
            {
                QueryGrid grid = (QueryGrid) this.tabBody.SelectedTab.Controls[0];
                string[] displayFields = grid.DisplayFields.Split(new char[] {'\n'});
                DataView view = grid.cvh();
                bool found = false;
                if ((displayFields.Length > 0) && (view != null))
                {
                    string field = displayFields[this._indexOfControl].Trim();
                    if (this.mEditDataSet.Tables[tableName].Columns[field].DataType.Equals(Type.GetType("System.DateTime")))
                    {
                        for (int i = 0; i < view.Count; i++)
                        {
                            grid.UnSelect(i);
                            if (!found && !(view[i][field] is DBNull))
                            {
                                System.DateTime value = (System.DateTime) view[i][field];
                                if (value.ToString("yyyy-MM-dd").ToUpper().StartsWith(this.txtKeyword.Text.ToUpper()))
                                {
                                    grid.Select(i);
                                    grid.CurrentRowIndex = i;
                                    found = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < view.Count; i++)
                        {
                            grid.UnSelect(i);
                            if ((!found && !(view[i][field] is DBNull)) && view[i][field].ToString().ToUpper().StartsWith(this.txtKeyword.Text.ToUpper()))
                            {
                                grid.Select(i);
                                grid.CurrentRowIndex = i;
                                found = true;
                            }
                        }
                    }
                }
                // Focus returns to the keyword box with the caret at the end, so typing continues
                // after the grid selection changes.
                this.txtKeyword.Focus();
                this.txtKeyword.SelectionStart = this.txtKeyword.Text.Length;
            }
        }

        /// <summary>
        /// Switching tabs resets the search field to the first display field and shows its caption,
        /// or the raw field name, as the tab title.
        /// </summary>
        private void tabBody_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabBody.TabCount > 0)
            {
                string[] displayFields = ((QueryGrid) this.tabBody.SelectedTab.Controls[0]).DisplayFields.Split(new char[] {'\n'});
                if (displayFields.Length > 0)
                {
                    this._indexOfControl = 0;
                    string key = this._mResourceId + "." + displayFields[this._indexOfControl].Trim();
                    string caption = ResourceHelper.ResourceManager[key, false];
                    if (((caption == null) || (caption.Trim().Length == 0)) || caption.Equals(key))
                    {
                        caption = displayFields[this._indexOfControl].Trim();
                    }
                    this.tabBody.SelectedTab.Text = caption;
                    this.txtKeyword.Focus();
                }
            }
        }

        /// <summary>
        /// A click carrying mouse coordinates opens the field menu at the click point. Any other
        /// click uses a position offset from the button's location.
        /// </summary>
        private void btnSwap_Click(object sender, EventArgs e)
        {
            if (e is MouseEventArgs)
            {
                MouseEventArgs args = (MouseEventArgs) e;
                this.ShowSwapMenu(args.X, args.Y);
                return;
            }
            this.ShowSwapMenu((this.btnSwap.Location.X - this.btnSwap.Width) + 5, (this.btnSwap.Location.Y - this.btnSwap.Height) - 7);
        }

        /// <summary>
        /// Page moves are clamped to the range 1 to _pageCount and ignored when there are no pages.
        /// The query reruns only if the index actually changed, so MovePrevious on page 1 does
        /// nothing.
        /// </summary>
        private void cPagingButton1_MoveButton(object sender, CMoveButtonEventArgs e)
        {
            if (this._pageCount <= 0)
            {
                return;
            }
            long oldPage = this._pageIndex;
            switch (e.EventType)
            {
                case EMoveButtonEventType.MoveTop:
                    this._pageIndex = 1L;
                    break;

                case EMoveButtonEventType.MovePrevious:
                    if (this._pageIndex > 1L)
                    {
                        this._pageIndex--;
                    }
                    break;

                case EMoveButtonEventType.MoveNext:
                    if (this._pageIndex < this._pageCount)
                    {
                        this._pageIndex++;
                    }
                    break;

                case EMoveButtonEventType.MoveBottom:
                    this._pageIndex = this._pageCount;
                    break;

                default:
                    return;
            }
            if (oldPage != this._pageIndex)
            {
                this.LoadPage();
            }
        }

        /// <summary>
        /// Toggles the condition panel. The width switches between the DPI-scaled 900 and 500, and
        /// the form is recentred horizontally. The helper stores the state as the first letter of
        /// the new Visible value, "T" or "F", which the load step reads back.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            this.pnlLeft.Visible = !this.pnlLeft.Visible;
            this.Width = this.pnlLeft.Visible ? ControlHelper.ScaleByDpi(900, 0.4f) : ControlHelper.ScaleByDefault(500);
            this.Left = (SystemInformation.PrimaryMonitorSize.Width - this.Width) / 2;
            if (this.mDataHelper != null)
            {
                this.mDataHelper.SetPropertyData(string.Format(StateKey, this._mFormCode), this.pnlLeft.Visible.ToString().Substring(0, 1));
                this.mDataHelper.SavePropertyData();
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // When company setting OL_QWDATE_CTRL is "2" and the end date is visible, the span
            // must stay within OL_QWDATE_NUM days inclusive. With a limit of 31, a difference of
            // 30 days passes, but 31 days exceeds 30 and is rejected.
            if ((CompHelper.Information.SPC_Comp["OL_QWDATE_CTRL"].ToString() == "2") && this.txtEndDate.Visible)
            {
                int dayLimit = Convert.ToInt32(CompHelper.Information.SPC_Comp["OL_QWDATE_NUM"]);
                if (Convert.ToDateTime(this.txtEndDate.Text).Subtract(Convert.ToDateTime(this.txtStartDate.Text)).TotalDays > (dayLimit - 1))
                {
                    CMessageBox.Show(string.Format(CResourceManager.GetValue("CQUERYFORM.DAYLIMIT"), dayLimit));
                    return;
                }
            }
            // A refresh drops the fuzzy filter and the advanced condition, so only the range
            // inputs and ExtraCondition apply. _pageIndex is kept as it is.
            this.mFuzzyFilter = string.Empty;
            if (this.btnGO.Visible)
            {
                this.txtFuzzy.Text = string.Empty;
            }
            this.mConditionWhere = string.Empty;
            this.mJoinClause = string.Empty;
            this.LoadPage();
        }

        /// <summary>
        /// Blanks KeyValue directly, because the KeyValue setter ignores empty values.
        /// </summary>
        public void ClearKeyValue()
        {
            this._mKeyValue = "";
        }

        /// <summary>
        /// Requeries first, then builds a DataView RowFilter across the selected grid's columns
        /// whose ColumnState is 0. String columns use LIKE per word, joined by the search mode.
        /// Other columns compare CONVERT(col,'System.String') to the whole text. In OR mode, "ab
        /// cd" on NAME gives "(1&lt;&gt;1 OR ( ( (NAME like '%ab%') OR (NAME like '%cd%') ) ) ) ".
        /// '*' is bracketed because it is a wildcard in DataView expressions.
        /// </summary>
        private void btnFuzzy_Click(object sender, EventArgs e)
        {
            this.btnFind_Click(sender, e);
            this.mFuzzyFilter = string.Empty;
            if (!string.IsNullOrEmpty(this.txtFuzzy.Text))
            {
                this.mFuzzyFilter = "(1<>1";
                string joiner = string.Empty;
                if (this.mSearchMode == EBlankSearchType.OR)
                {
                    joiner = " OR ";
                }
                else if (this.mSearchMode == EBlankSearchType.AND)
                {
                    joiner = " AND ";
                }
                foreach (CColumnStyleInfo info in ((QueryGrid) this.tabBody.SelectedTab.Controls[0]).ColumnStylesInfo)
                {
                    if (info.ColumnState == 0)
                    {
                        string filter = string.Empty;
                        if (info.DBType == typeof(string))
                        {
                            filter = filter + " ( ";
                            if (string.IsNullOrEmpty(joiner))
                            {
                                filter = filter + string.Format(" ({0} like '%{1}%')", info.ColumnName, this.txtFuzzy.Text.Replace("*", "[*]").Replace("'", "''"));
                            }
                            else
                            {
                                bool first = true;
                                foreach (string word in this.txtFuzzy.Text.Split(new char[] {' '}))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                    {
                                        if (first)
                                        {
                                            filter = filter + string.Format(" ({0} like '%{1}%')", info.ColumnName, word.Replace("*", "[*]").Replace("'", "''"));
                                            first = false;
                                        }
                                        else
                                        {
                                            filter = filter + string.Format(" " + joiner + " ({0} like '%{1}%')", info.ColumnName, word.Replace("*", "[*]").Replace("'", "''"));
                                        }
                                    }
                                }
                            }
                            filter = filter + " ) ";
                        }
                        else if (this.txtFuzzy.Text.Trim() != string.Empty)
                        {
                            filter = filter + string.Format("  (CONVERT({0},'System.String') LIKE '%{1}%')", info.ColumnName, this.txtFuzzy.Text.Replace("*", "[*]").Replace("'", "''").Trim());
                        }
                        this.mFuzzyFilter = this.mFuzzyFilter + " OR (" + filter + ")";
                    }
                }
                this.mFuzzyFilter = this.mFuzzyFilter + " ) ";
            }
            this.BindGrids();
        }

        private void btnFuzzyClear_Click(object sender, EventArgs e)
        {
            // Requeries, then rebinds with no fuzzy filter and an empty fuzzy box.
            this.btnFind_Click(sender, e);
            this.mFuzzyFilter = string.Empty;
            this.txtFuzzy.Text = string.Empty;
            this.BindGrids();
        }

        /// <summary>
        /// Replaces the swap button's menu with one checked item per display field of the selected
        /// grid. Building stops at the first empty entry, such as the trailing one after a final
        /// '\n'. Save and clear layout items follow. Each field item's Tag keeps the raw field
        /// name, and the first item's caption becomes the tab title.
        /// </summary>
        private void BuildSwapMenu()
        {
            if (this.cms != null)
            {
                this.cms.Dispose();
                this.cms = null;
            }
            QueryGrid grid = (QueryGrid) this.tabBody.SelectedTab.Controls[0];
            string[] fields = grid.DisplayFields.Split(new char[] {'\n'});
            this.cms = new ContextMenuStrip();
            this.btnSwap.ContextMenuStrip = this.cms;
            ToolStripMenuItem item;
            foreach (string field in fields)
            {
                if (string.IsNullOrEmpty(field))
                {
                    break;
                }
                item = new ToolStripMenuItem();
                item.Name = "cms" + field.ToUpper();
                item.Size = new Size(93, 22);
                string caption = ResourceHelper.ResourceManager[this._mResourceId + "." + field.Trim(), false];
                item.Text = string.IsNullOrEmpty(caption) ? field.Trim() : caption;
                item.Tag = field;
                item.Click += new EventHandler(this.SwapMenuItem_Click);
                this.cms.Items.Add(item);
            }
            ToolStripSeparator separator = new ToolStripSeparator();
            separator.Name = "toolStripMenuItem_separate1";
            separator.Size = new Size(93, 22);
            separator.Text = "-";
            this.cms.Items.Add(separator);
            item = new ToolStripMenuItem();
            item.Name = "cms__SaveProp";
            item.Size = new Size(93, 22);
            item.Text = CResourceManager.GetValue("CQUERYFORM.SAVEPROP");
            item.Click += new EventHandler(this.SaveProp_Click);
            this.cms.Items.Add(item);
            item = new ToolStripMenuItem();
            item.Name = "cms__ClearProp";
            item.Size = new Size(93, 22);
            item.Text = CResourceManager.GetValue("CQUERYFORM.CLEARPROP");
            item.Click += new EventHandler(this.ClearProp_Click);
            this.cms.Items.Add(item);
            ToolStripMenuItem firstItem = this.cms.Items[0] as ToolStripMenuItem;
            firstItem.Checked = true;
            this.tabBody.SelectedTab.Text = firstItem.Text;
        }

        /// <summary>
        /// Builds the menu lazily when no menu exists yet.
        /// </summary>
        private void ShowSwapMenu(int x, int y)
        {
            if (this.cms == null)
            {
                this.BuildSwapMenu();
            }
            this.cms.Show(this.btnSwap, x, y);
        }

        /// <summary>
        /// Moves the chosen field to the front of DisplayFields, so it becomes the first column and
        /// the keyword search field. Picking NAME from "CODE\nNAME\nDATE" gives
        /// "NAME\nCODE\nDATE\n". An already checked item is ignored, and the keyword box is
        /// cleared.
        /// </summary>
        private void SwapMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item.Checked)
            {
                return;
            }
            foreach (ToolStripItem other in this.cms.Items)
            {
                ToolStripMenuItem menuItem = other as ToolStripMenuItem;
                if (menuItem != null)
                {
                    menuItem.Checked = false;
                }
            }
            item.Checked = true;
            string field = (string) item.Tag;
            if (this.tabBody.TabCount > 0)
            {
                QueryGrid grid = (QueryGrid) this.tabBody.SelectedTab.Controls[0];
                string[] fields = grid.DisplayFields.Split(new char[] {'\n'});
                StringBuilder builder = new StringBuilder();
                builder.Append(field + '\n');
                foreach (string name in fields)
                {
                    if (!string.IsNullOrEmpty(name) && (name != field))
                    {
                        builder.Append(name + '\n');
                    }
                }
                grid.DisplayFields = builder.ToString();
                grid.RefreshDBGridColumnInfo();
                this.txtKeyword.Text = "";
                this.txtKeyword.Focus();
                this.tabBody.SelectedTab.Text = item.Text;
            }
        }

        /// <summary>
        /// Restores the selected grid's display fields from its PageDefinitions line and rebuilds
        /// the swap menu. It then blanks the saved layout for that grid and the saved window size.
        /// The reset applies only when a property helper exists.
        /// </summary>
        private void ClearProp_Click(object sender, EventArgs e)
        {
            if (this.mDataHelper != null)
            {
                QueryGrid grid = (QueryGrid) this.tabBody.SelectedTab.Controls[0];
                string[] pages = this._mPageDefinitions.Split(new char[] {'\n'});
                foreach (string pageDef in pages)
                {
                    string[] parts = pageDef.Split(new char[] {'|'});
                    if ((parts != null) && (parts.Length == 2) && (grid.Name == "grd" + parts[0]))
                    {
                        grid.DisplayFields = parts[1].Replace(",", "\n");
                    }
                }
                grid.RefreshDBGridColumnInfo();
                this.BuildSwapMenu();
                string key = string.Format(FieldKeyFormat, this._mFormCode, grid.Name);
                this.mDataHelper.SetPropertyData(key, string.Empty);
                this.mDataHelper.SetPropertyData(string.Format(FieldKeyFormat, this._mFormCode, "_SIZE"), string.Empty);
                this.mDataHelper.SavePropertyData();
            }
        }

        /// <summary>
        /// Saves the selected grid's field info under its grid name, and the window size as
        /// "width;height;dpi". The load step reads the size back.
        /// </summary>
        private void SaveProp_Click(object sender, EventArgs e)
        {
            if (this.mDataHelper != null)
            {
                QueryGrid grid = (QueryGrid) this.tabBody.SelectedTab.Controls[0];
                string key = string.Format(FieldKeyFormat, this._mFormCode, grid.Name);
                this.mDataHelper.SetPropertyData(key, DataGridPersist.GetFieldInfo(grid));
                this.mDataHelper.SetPropertyData(string.Format(FieldKeyFormat, this._mFormCode, "_SIZE"), string.Concat(new object[] { this.Width, ";", this.Height, ";", ControlHelper.GetScreenDpi().ToString() }));
                this.mDataHelper.SavePropertyData();
            }
        }

        /// <summary>
        /// Runs only when the index differs from the last accepted one. It loads the chosen
        /// program's panels and enables save, save-as and delete. A public program is editable only
        /// for a company boss or when SPC_PSWD_QW_PROGRAM is "T". Index -1 records the index
        /// without changing the current program.
        /// </summary>
        private void cboCondiProgram_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboCondiProgram.SelectedIndex != this.mLastProgramIndex)
            {
                if (this.CanChangeProgram())
                {
                    if (this.cboCondiProgram.SelectedIndex > -1)
                    {
                        this.mCurrentConditionProgram = this.mlstConditionProgram[this.cboCondiProgram.SelectedIndex];
                        this.ShowConditionProgram();
                        bool canEdit = !this.mCurrentConditionProgram.IsPublic || ((this.mDataHelper != null) && (this.mDataHelper.IsCompBoss() || (this.mDataHelper.GetSpcPswdData("SPC_PSWD_QW_PROGRAM") == "T")));
                        this.btnSaveProgram.Enabled = canEdit;
                        this.btnSaveAsProgram.Enabled = canEdit;
                        this.btnDeleteProgram.Enabled = canEdit;
                    }
                    this.mLastProgramIndex = this.cboCondiProgram.SelectedIndex;
                    return;
                }
                this.cboCondiProgram.SelectedIndex = this.mLastProgramIndex;
            }
        }

        /// <summary>
        /// Offline mode is signalled by the presence of an OFFLINE_MODE key in the init data
        /// source's extended properties.
        /// </summary>
        private bool IsOfflineMode()
        {
            if ((this.mDataHelper != null) && (this.mDataHelper.InitDataInfo.InitDataSource != null))
            {
                return this.mDataHelper.InitDataInfo.InitDataSource.ExtendedProperties.ContainsKey("OFFLINE_MODE");
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the condition panels from the current program. Each panel is moved to child
        /// index 0, so Controls holds them in reverse order. Code that reads conditions walks from
        /// the last index down to recover their stored order.
        /// </summary>
        private void ShowConditionProgram()
        {
            this.pnlCondition.SuspendLayout();
            this.pnlCondition.Controls.Clear();
            if (this.mCurrentConditionProgram != null)
            {
                this.chkDefProgram.Checked = this.mCurrentConditionProgram.IsDefault;
                foreach (CConditionInfo info in this.mCurrentConditionProgram.ConditionInfo)
                {
                    CConditionPanel panel = new CConditionPanel(info, this.mConditionContext, this.IsOfflineMode(), this.mDataHelper);
                    this.pnlCondition.Controls.Add(panel);
                    this.pnlCondition.Controls.SetChildIndex(panel, 0);
                }
            }
            this.pnlCondition.ResumeLayout();
            this.RegisterConditionNavigation();
        }

        /// <summary>
        /// Rebuilds the program's condition list by walking the panels from the highest index down,
        /// which restores insertion order. It copies the default flag from the checkbox. A program
        /// not yet in the list is added with the combo rebound and its handler detached, then
        /// selected as the last entry.
        /// </summary>
        private void SaveConditionProgram()
        {
            if (this.mCurrentConditionProgram != null)
            {
                this.mCurrentConditionProgram.IsDefault = this.chkDefProgram.Checked;
                this.mCurrentConditionProgram.ConditionInfo.Clear();
                for (int i = this.pnlCondition.Controls.Count - 1; i >= 0; i--)
                {
                    if (this.pnlCondition.Controls[i] is CConditionPanel)
                    {
                        this.mCurrentConditionProgram.ConditionInfo.Add(((CConditionPanel) this.pnlCondition.Controls[i]).ConditionInfo);
                    }
                }
                if (!this.mlstConditionProgram.Contains(this.mCurrentConditionProgram))
                {
                    this.cboCondiProgram.SelectedIndexChanged -= new EventHandler(this.cboCondiProgram_SelectedIndexChanged);
                    this.cboCondiProgram.DataSource = null;
                    this.mlstConditionProgram.Add(this.mCurrentConditionProgram);
                    this.cboCondiProgram.DataSource = this.mlstConditionProgram;
                    this.cboCondiProgram.DisplayMember = "Name";
                    this.cboCondiProgram.SelectedIndexChanged += new EventHandler(this.cboCondiProgram_SelectedIndexChanged);
                    this.cboCondiProgram.SelectedIndex = this.mlstConditionProgram.Count - 1;
                }
                ((CurrencyManager) this.BindingContext[this.cboCondiProgram.DataSource]).Refresh();
                this.SetNeedSave(false);
            }
        }

        /// <summary>
        /// A red save button marks unsaved condition changes, and the original colour marks a clean
        /// state.
        /// </summary>
        private void SetNeedSave(bool value)
        {
            if (this.mNeedSave != value)
            {
                this.mNeedSave = value;
                if (this.mNeedSave)
                {
                    this.btnSaveProgram.BackColor = Color.Red;
                    return;
                }
                this.btnSaveProgram.BackColor = Color.FromArgb(0, 189, 222, 231);
            }
        }

        private bool CanChangeProgram()
        {
            return true;
        }

        /// <summary>
        /// Clears the combo selection and shows a new empty program. It joins the list only when it
        /// is saved.
        /// </summary>
        private void AddProgram()
        {
            this.cboCondiProgram.SelectedIndex = -1;
            this.mCurrentConditionProgram = new CConditionProgram();
            this.ShowConditionProgram();
            this.SetNeedSave(false);
        }

        private void btnAddProgram_Click(object sender, EventArgs e)
        {
            this.AddProgram();
        }

        /// <summary>
        /// Requires at least one condition panel. The dialog supplies the name and public flag.
        /// Default flags are cleared only when the checkbox is checked, and SaveConditionProgram
        /// then sets this program's flag from it, so at most one program stays default.
        /// </summary>
        private void btnSaveProgram_Click(object sender, EventArgs e)
        {
            if (this.pnlCondition.Controls.Count == 0)
            {
                CMessageBox.Show(CResourceManager.GetValue("CHBFINDFORM.CONDITIONALERTTEXT"));
                return;
            }
            if (this.mCurrentConditionProgram != null)
            {
                using (CQueryProgramForm form = new CQueryProgramForm())
                {
                    form.CanPublic = this.mDataHelper.IsCompBoss() || (this.mDataHelper.GetSpcPswdData("SPC_PSWD_QW_PROGRAM") == "T");
                    form.ProgramName = this.mCurrentConditionProgram.Name;
                    form.IsPublic = this.mCurrentConditionProgram.IsPublic;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        this.ClearDefaultFlags();
                        this.mCurrentConditionProgram.Name = form.ProgramName;
                        this.mCurrentConditionProgram.IsPublic = form.IsPublic;
                        this.SaveConditionProgram();
                        this.SavePrograms();
                    }
                }
            }
        }

        /// <summary>
        /// Always creates a new program from the current panels under the name from the dialog,
        /// leaving the previously selected program unchanged.
        /// </summary>
        private void btnSaveAsProgram_Click(object sender, EventArgs e)
        {
            if (this.pnlCondition.Controls.Count == 0)
            {
                CMessageBox.Show(CResourceManager.GetValue("CHBFINDFORM.CONDITIONALERTTEXT"));
                return;
            }
            using (CQueryProgramForm form = new CQueryProgramForm())
            {
                form.CanPublic = this.mDataHelper.IsCompBoss() || (this.mDataHelper.GetSpcPswdData("SPC_PSWD_QW_PROGRAM") == "T");
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.ClearDefaultFlags();
                    this.mCurrentConditionProgram = new CConditionProgram();
                    this.mCurrentConditionProgram.Name = form.ProgramName;
                    this.mCurrentConditionProgram.IsPublic = form.IsPublic;
                    this.SaveConditionProgram();
                    this.SavePrograms();
                }
            }
        }

        /// <summary>
        /// After confirmation, it removes the current program with the combo's handler detached
        /// during rebinding. If programs remain, mLastProgramIndex is reset so the explicit handler
        /// call loads index 0. Otherwise the panels are cleared. The updated lists are saved in
        /// either case.
        /// </summary>
        private void btnDeleteProgram_Click(object sender, EventArgs e)
        {
            if (this.mlstConditionProgram.Contains(this.mCurrentConditionProgram) && (CMessageBox.Show(CResourceManager.GetValue("CHBFINDFORM.DELETEPROGRAMALERT"), "", MessageBoxButtons.YesNo) == DialogResult.Yes))
            {
                this.cboCondiProgram.SelectedIndexChanged -= new EventHandler(this.cboCondiProgram_SelectedIndexChanged);
                this.cboCondiProgram.SelectedIndex = -1;
                this.cboCondiProgram.DataSource = null;
                this.mlstConditionProgram.Remove(this.mCurrentConditionProgram);
                this.cboCondiProgram.DataSource = this.mlstConditionProgram;
                this.cboCondiProgram.DisplayMember = "Name";
                this.cboCondiProgram.SelectedIndexChanged += new EventHandler(this.cboCondiProgram_SelectedIndexChanged);
                if (this.mlstConditionProgram.Count > 0)
                {
                    this.mLastProgramIndex = -1;
                    this.cboCondiProgram.SelectedIndex = 0;
                    this.cboCondiProgram_SelectedIndexChanged(this, EventArgs.Empty);
                    this.mCurrentConditionProgram = this.mlstConditionProgram[this.cboCondiProgram.SelectedIndex];
                }
                else
                {
                    this.pnlCondition.Controls.Clear();
                }
                this.SavePrograms();
            }
        }

        private void ClearDefaultFlags()
        {
            if (this.chkDefProgram.Checked)
            {
                for (int i = 0; i < this.mlstConditionProgram.Count; i++)
                {
                    this.mlstConditionProgram[i].IsDefault = false;
                }
            }
        }

        /// <summary>
        /// Returns the name of the first program flagged as default, or "" when none is.
        /// </summary>
        private string GetDefaultProgramName()
        {
            for (int i = 0; i < this.mlstConditionProgram.Count; i++)
            {
                if (this.mlstConditionProgram[i].IsDefault)
                {
                    return this.mlstConditionProgram[i].Name;
                }
            }
            return "";
        }

        /// <summary>
        /// Writes the private part of the list to the user's property and the public part to the
        /// public property. These are the two halves the load step joins with "\v". It also stores
        /// the default program's name.
        /// </summary>
        private void SavePrograms()
        {
            if (this.mDataHelper != null)
            {
                this.mDataHelper.SetPropertyData(string.Format(ProgramKey, this._mFormCode), this.mlstConditionProgram.ToDataBaseString(false));
                this.mDataHelper.SetPublicPropertyData(string.Format(ProgramKey, this._mFormCode), this.mlstConditionProgram.ToDataBaseString(true));
                this.mDataHelper.SetPropertyData(string.Format(DefaultProgramKey, this._mFormCode), this.GetDefaultProgramName());
                this.mDataHelper.SavePropertyData();
            }
        }

        /// <summary>
        /// Reuses one condition dialog until it is disposed, and builds its field table from
        /// FilterFields on creation only. The operator choice is enabled only when conditions
        /// already exist, so the first condition has no leading AND or OR.
        /// </summary>
        private void btnConditionAdd_Click(object sender, EventArgs e)
        {
            if ((this.frmCondition == null) || this.frmCondition.IsDisposed)
            {
                this.frmCondition = new CQueryConditionForm();
                this.frmCondition.FieldTable = DataGridPersist.GetFieldTable(this.mFilterFields, "", "");
            }
            this.frmCondition.KeyDataSet = this.mFindResult;
            this.frmCondition.EnableOperator = this.pnlCondition.Controls.Count > 0;
            this.frmCondition.Clear();
            if (this.frmCondition.ShowDialog(this) == DialogResult.OK)
            {
                if (this.frmCondition.ConditionInfo != null)
                {
                    CConditionPanel panel = new CConditionPanel(this.frmCondition.ConditionInfo, this.mConditionContext, this.IsOfflineMode(), this.mDataHelper);
                    this.pnlCondition.Controls.Add(panel);
                    this.pnlCondition.Controls.SetChildIndex(panel, 0);
                    this.SetNeedSave(true);
                }
                this.RegisterConditionNavigation();
            }
        }

        /// <summary>
        /// Adds every condition returned by the batch dialog as panels, in the same front-insertion
        /// order as single additions.
        /// </summary>
        private void btnConditionBatch_Click(object sender, EventArgs e)
        {
            if ((this.frmConditionMulti == null) || this.frmConditionMulti.IsDisposed)
            {
                this.frmConditionMulti = new CQueryConditionMultiForm(false);
                this.frmConditionMulti.FieldTable = DataGridPersist.GetFieldTable(this.mFilterFields, "", "");
            }
            if (this.frmConditionMulti.ShowDialog(this) == DialogResult.OK)
            {
                foreach (CConditionInfo info in this.frmConditionMulti.LstConditionInfo)
                {
                    CConditionPanel panel = new CConditionPanel(info, this.mConditionContext, this.IsOfflineMode(), this.mDataHelper);
                    this.pnlCondition.Controls.Add(panel);
                    this.pnlCondition.Controls.SetChildIndex(panel, 0);
                }
                this.SetNeedSave(true);
                this.RegisterConditionNavigation();
            }
        }

        /// <summary>
        /// After confirmation, removes selected panels from the highest index down so removals do
        /// not shift indices still to visit. The panel at the highest remaining index is the
        /// earliest-added one, and its operator is cleared so the remaining conditions do not begin
        /// with AND or OR.
        /// </summary>
        private void btnConditionClear_Click(object sender, EventArgs e)
        {
            if (CMessageBox.Show(CResourceManager.GetValue("COMMON.DELETEALERTTEXT"), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                for (int i = this.pnlCondition.Controls.Count - 1; i >= 0; i--)
                {
                    CConditionPanel panel = this.pnlCondition.Controls[i] as CConditionPanel;
                    if (panel.IsSelect)
                    {
                        this.pnlCondition.Controls.RemoveAt(i);
                    }
                }
                if (this.pnlCondition.Controls.Count > 0)
                {
                    CConditionPanel last = this.pnlCondition.Controls[this.pnlCondition.Controls.Count - 1] as CConditionPanel;
                    last.ClearOperation();
                    this.SetNeedSave(true);
                }
            }
        }

        /// <summary>
        /// Resets each panel's input values but keeps the panels and their number.
        /// </summary>
        private void btnConditionReset_Click(object sender, EventArgs e)
        {
            for (int i = this.pnlCondition.Controls.Count - 1; i >= 0; i--)
            {
                if (this.pnlCondition.Controls[i] is CConditionPanel)
                {
                    ((CConditionPanel) this.pnlCondition.Controls[i]).Reset();
                }
            }
        }

        private void btnConditionSearch_Click(object sender, EventArgs e)
        {
            string where = "";
            // Panel SQL fragments are concatenated in insertion order by walking from the highest
            // index down.
            for (int i = this.pnlCondition.Controls.Count - 1; i >= 0; i--)
            {
                if (this.pnlCondition.Controls[i] is CConditionPanel)
                {
                    where = where + ((CConditionPanel) this.pnlCondition.Controls[i]).GetSqlWhereString(default(ESourceType), false);
                }
            }
            if (where.Length > 0)
            {
                // A leading operator gets "1=1" in front, so " AND ORD.CODE='A'" becomes " 1=1
                // AND ORD.CODE='A'".
                if (where.ToUpper().Trim().StartsWith("AND") || where.ToUpper().Trim().StartsWith("OR"))
                {
                    where = " 1=1 " + where;
                }
            }
            string join = "";
            List<CFilterFields> fields = this.mFilterFields;
            // Each non-parent filter table whose "TABLE." text appears in the WHERE, ignoring
            // case, adds an INNER JOIN using its relation columns. An empty WHERE adds no joins.
            // FilterFields must be set before searching.
            for (int i = 0; i < fields.Count; i++)
            {
                CFilterFields field = fields[i];
                if (!field.IsParent)
                {
                    bool used = (where.Length != 0) && (where.ToUpper().IndexOf(field.TableName.ToString().ToUpper() + ".") != -1);
                    if (used)
                    {
                        join = join + " INNER JOIN " + field.TableName + " ON " + field.RelationColumns;
                    }
                }
            }
            this.mConditionWhere = where;
            this.mJoinClause = join;
            this._pageIndex = 1L;
            this.LoadPage();
        }

        /// <summary>
        /// Drops the advanced condition and joins and requeries from page 1, so only the range
        /// inputs and ExtraCondition apply.
        /// </summary>
        private void btnConditionAll_Click(object sender, EventArgs e)
        {
            this.mConditionWhere = "";
            this.mJoinClause = "";
            this._pageIndex = 1L;
            this.LoadPage();
        }

        /// <summary>
        /// Orders the visible non-label controls in all condition panels by screen position. The
        /// key pads Y, then X, then the hash code to at least four digits, so a control at X 88, Y
        /// 120 with hash 5 gets "0120+0088+0005". Handlers are removed before being added so
        /// repeated registration leaves one subscription per control.
        /// </summary>
        private void RegisterConditionNavigation()
        {
            this.mNavigationControls.Clear();
            foreach (Control control in this.pnlCondition.Controls)
            {
                CConditionPanel panel = control as CConditionPanel;
                if (panel != null)
                {
                    foreach (Control child in panel.Controls)
                    {
                        if (child.Visible && !(child is Label))
                        {
                            Point location = panel.PointToScreen(child.Location);
                            string key = string.Format("{0:D4}+{1:D4}+{2:D4}", location.Y, location.X, child.GetHashCode());
                            if (!this.mNavigationControls.ContainsKey(key))
                            {
                                this.mNavigationControls.Add(key, child);
                            }
                        }
                    }
                }
            }
            foreach (DictionaryEntry entry in this.mNavigationControls)
            {
                Control control = (Control) entry.Value;
                control.KeyDown -= new KeyEventHandler(this.ConditionControl_KeyDown);
                control.KeyDown += new KeyEventHandler(this.ConditionControl_KeyDown);
            }
        }

        /// <summary>
        /// Ctrl+Enter selects the previous control in key order. Enter selects the next one, and
        /// from the last control it selects the search button. A sender that is not in the list
        /// gets index -1, so Enter then moves to the first control.
        /// </summary>
        private void ConditionControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.Enter))
            {
                if ((this.mNavigationControls != null) && (this.mNavigationControls.Count > 0))
                {
                    int index = this.mNavigationControls.IndexOfValue(sender);
                    if (index > 0)
                    {
                        Control previous = this.mNavigationControls.GetByIndex(index - 1) as Control;
                        if (previous != null)
                        {
                            previous.Select();
                        }
                    }
                }
            }
            else if (((e.KeyCode == Keys.Enter) && (this.mNavigationControls != null)) && (this.mNavigationControls.Count > 0))
            {
                int index = this.mNavigationControls.IndexOfValue(sender);
                if (index < (this.mNavigationControls.Count - 1))
                {
                    Control next = this.mNavigationControls.GetByIndex(index + 1) as Control;
                    if (next != null)
                    {
                        next.Select();
                    }
                }
                else
                {
                    this.btnConditionSearch.Select();
                }
            }
        }

        /// <summary>
        /// Sets the first column style to 150 pixels after each refresh, when the grid has a table
        /// style with at least one column.
        /// </summary>
        private static void ResizeFirstColumn(object sender, EventArgs e)
        {
            QueryGrid grid = (QueryGrid) sender;
            if ((grid.DBGridTableStyle != null) && (grid.DBGridTableStyle.GridColumnStyles.Count > 0))
            {
                grid.DBGridTableStyle.GridColumnStyles[0].Width = 150;
            }
        }
    }
}
