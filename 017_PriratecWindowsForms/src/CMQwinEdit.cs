/*
 * Shows a search dialog: condition controls built at load time from a newline-separated spec, a
 * grid of rows fetched through a remote data set call, and buttons to find, clear, add, edit and
 * select. On Load the layout properties choose one of two ListCondition overloads. One places
 * controls by absolute coordinates in a panel. The other places them into TableLayoutPanel cells
 * taken from the ConditonLayoutXY map, and Shown then passes each parsed ConditionType to the
 * virtual InitCondition. Find joins ConditionWhere, or a " WHERE 1 = 1 " seed, with every
 * condition's WhereStr, fetches through GetDataSource and binds through BindingData. Selecting
 * copies the chosen rows into _dtReturn, which SelectRow exposes after the form closes with OK, or
 * raises QwinEditSelect and leaves the form open. Subclasses steer the flow through virtual hooks
 * whose defaults do nothing, refuse add/edit, or allow find.
 */
namespace Priratec.Windows.Forms
{
    using Priratec.Common.CommonVar;
    using static Priratec.Common.CommonVar.Rights;
    using Priratec.Design;
    using Priratec.Design.Controls;
    using Priratec.Design.Windows;
    using Priratec.Global;
    using Priratec.RemotingManagement.Data;
    using Priratec.Windows.Forms.Helpers;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// CMQwinEdit 查询表单
    /// </summary>
	public class CMQwinEdit : CMForm, IDesDesign
	{
        /// <summary>
        /// Base width in pixels, scaled by ScareDpiHelp.ChangToScale, for generated date,
        /// text-with-button and text condition controls. Table-layout combo boxes also use it,
        /// while panel-layout combo boxes use 232 instead.
        /// </summary>
        private const int CTRL_WIDTH = 120;
		/// <summary>
		/// 选择按钮【不返回】是否可见
		/// </summary>
		private bool _buttonSelectUnReturnVisiable = false;
        /// <summary>
        /// 保存条件值按钮是否可见
        /// </summary>
        private bool _buttonSaveCndVisiable = false;
        /// <summary>
        /// 表尾CheckBox是否可见
        /// </summary>
        private bool _checkBoxVisiable = false;
        /// <summary>
        /// Parsed conditions keyed by field name, in spec order. Each ListCondition call replaces
        /// it, and Find, Clear, Shown and GetConditionControl read it. When two spec lines share a
        /// field name, only the first one is kept.
        /// </summary>
        ConditionTypeCollection _ctc = new ConditionTypeCollection();
        /// <summary>
        /// Data set from the latest fetch (Find, Add or Edit refresh, RefreshData). RowSelect and
        /// ckAll_CheckedChanged look up its CondtionBodyTableName table, so that table name must
        /// match what the server returns.
        /// </summary>
        PriratecDataSet _bindingDataSource = new PriratecDataSet();
		/// <summary>
		/// Rows picked by the last Select or Edit, held as detached copies. It starts as an empty
		/// table, so SelectRow yields an empty array until something is picked.
		/// </summary>
		DataTable _dtReturn=new DataTable();
		//自定义表尾数据源
        private DataTable _dt2 = new DataTable();

        // 条件前缀（需要再处理的条件部分）
        string _conditionBody2 = null;
		System.Data.DataRow[] _selectRow;
        private CPanel pnlTop;
        /// <summary>
        /// Protected so subclasses can reach the panel that hosts absolutely positioned condition
        /// controls in "P" layout mode.
        /// </summary>
        protected CPanel pnlTopCondition;
        private CGroupBox gbCondition;
        private CPanel pnlTopTitle;
        private CPanel pnlFill;
        private CPanel pnlBottom;
        private CPanel pnlTopButtons;
        private CButtonXP btnReturn;
        private CDataGrid cDataGrid1;
        private CButtonXP btnSelect;
        private CButtonXP btnEdit;
        private CButtonXP btnFind;
        private CButtonXP btnClear;
        private CButtonXP btnAdd;
        private CCheckBox ckAll;
        private CCheckBox ckbMTNXB;
        /// <summary>
        /// Select-without-closing button. F7 triggers it through ProcessCmdKey, but only while it
        /// is visible and enabled.
        /// </summary>
        private CButtonXP btnSelect1;
        /// <summary>
        /// Used only when ConditonLayoutStyle is "TP". Load docks it to fill pnlTopCondition before
        /// the table-layout ListCondition fills it.
        /// </summary>
        private TableLayoutPanel tlpTopCondition;
        private CButtonXP btnSaveDftCdn;

        // 主要用于界面初始化大小
        int _pnlHeight = 120;
        /// <summary>
        /// Width given to a grid column named NAME after every grid refresh; zero leaves that
        /// column alone.
        /// </summary>
        int name_length = 80;
        #region "中立化阶段性处理内容"
        /// <summary>
        /// 保存(日志、下拉列表和控件客户端布局独立性参数)布局参数[控件ID、在panel或者tableLayoutPanel的布局位置信息]
        /// </summary>
        Hashtable _layoutHash = new Hashtable();
        /// <summary>
        /// 选择后的回调
        /// </summary>
        public CMQwinEditSelectEventHandler qwinEditSelect;
        #region "处理中间结果显示下拉处理"
        /// <summary>
        /// 数据表格事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="dataGrid"></param>
        public delegate void QwinEditDataGridEventHandler(object sender, CDataGrid dataGrid);

        /// <summary>
        /// Called from cDataGrid1_AfterRefresh before the DataGrid_AfterRefresh hook. The ROW_CHK
        /// and NAME column widths are set after it runs, so width changes a handler makes to those
        /// two columns do not survive.
        /// </summary>
        public QwinEditDataGridEventHandler m_OnDataGridAfterRefresh;

        /// <summary>
        /// Called whenever the grid raises LoadCustomFields, and receives this form and the grid.
        /// </summary>
        public QwinEditDataGridEventHandler m_OnDataGridLoadCustomFields;
        #endregion
        /// <summary>
        /// 绑定数据前处理
        /// </summary>
        /// <param name="ds"></param>
        public delegate void QwinEditEventHandler(PriratecDataSet ds);

        /// <summary>
        /// Called only on the Find path, after GetDataSource and before BindingData, so a handler
        /// can change the data set before the grid sees it. Add/Edit refreshes and RefreshData do
        /// not call it.
        /// </summary>
        public QwinEditEventHandler m_OnBeforeBindData;

        /// <summary>
        /// Wraps the public qwinEditSelect field, which OnQwinEditSelect invokes with the picked
        /// rows.
        /// </summary>
        public event CMQwinEditSelectEventHandler QwinEditSelect
        {
            add { qwinEditSelect += value; }
            remove { qwinEditSelect -= value; }
        }

        public event QwinEditDataGridEventHandler OnDataGridAfterRefresh
        {
            add { m_OnDataGridAfterRefresh += value; }
            remove { m_OnDataGridAfterRefresh -= value; }
        }

        public event QwinEditDataGridEventHandler OnDataGridLoadCustomFields
        {
            add { m_OnDataGridLoadCustomFields += value; }
            remove { m_OnDataGridLoadCustomFields -= value; }
        }

        public event QwinEditEventHandler OnBeforeBindData
        {
            add { m_OnBeforeBindData += value; }
            remove { m_OnBeforeBindData -= value; }
        }
        #endregion
        private IContainer components;
        #region "【布局】条件主体属性"

        /// <summary>
        /// Table name sent to the server as TBL_NAME and used to look up the result table. It is
        /// also the middle part of every condition label resource key.
        /// </summary>
        string _conditionBodyTableName = "";
        /// <summary>
        /// 条件主体表单名称
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("条件主体名称"), DefaultValue("")]
		public string CondtionBodyTableName
		{
			get { return _conditionBodyTableName;}
			set { _conditionBodyTableName=value;}
        }
        /// <summary>
        /// Query text without a filter. GetDataSource appends a space, the where text, then GROUP
        /// BY and ORDER BY clauses when those properties are set.
        /// </summary>
        string _conditionBody = "";
        /// <summary>
        /// 主体SQL串
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("条件主体"), DefaultValue("")]
        public string ConditionBody
        {
            get { return _conditionBody; }
            set { _conditionBody = value; }
        }
        /// <summary>
        /// 主体SQL串
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("附属条件主体sql2"), DefaultValue("")]
        public string ConditionBody2
        {
            // Secondary query. When set, GetDataSource runs it with the same where text and order,
            // but no GROUP BY, and stores the first result table in Dt2.
            get { return _conditionBody2; }
            set { _conditionBody2 = value; }
        }
        /// <summary>
        /// Base filter. Find uses it in place of the " WHERE 1 = 1 " seed, so a non-empty value has
        /// to carry its own WHERE keyword for the appended fragments to form a valid clause.
        /// RefreshData and the Add/Edit refreshes pass it alone, without the condition controls.
        /// </summary>
        string _conditionWhere = "";
        /// <summary>
        /// 条件主体过滤其
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("条件主体过滤条件"), DefaultValue("")]
        public string ConditionWhere
        {
            get { return _conditionWhere; }
            set { _conditionWhere = value; }
        }
        /// <summary>
        /// Besides the SQL ORDER BY, BindingData turns it into the grid view's sort after stripping
        /// the table-alias prefix from each field.
        /// </summary>
        string _conditionOrderBy = "";
        /// <summary>
        /// 条件主体排序方式
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("条件主体排序方式"), DefaultValue("")]
        public string ConditionOrderBy
        {
            get { return _conditionOrderBy; }
            set { _conditionOrderBy = value; }
        }
        /// <summary>
        /// Added as GROUP BY before ORDER BY in the main query only; the secondary query never gets
        /// it.
        /// </summary>
        string _conditionGroupBy = "";
        /// <summary>
        /// 条件主体分组
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("条件主体分组"), DefaultValue("")]
        public string ConditionGroupBy
        {
            get { return _conditionGroupBy; }
            set { _conditionGroupBy = value; }
        }
        /// <summary>
        /// Load compares this exactly against "P" and "TP"; any other value builds no condition
        /// controls at all.
        /// </summary>
        string _conditonLayoutStyle = "P";//P:Panel方式;TP:TableLayoutPanel
        /// <summary>
        /// 条件区布局方式:Panel:P 或 TableLayoutPanel：TP
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("条件区布局方式 P:Panel方式 TP：TableLayoutPanel方式"), DefaultValue("P")]
        public string ConditonLayoutStyle
        {
            get { return _conditonLayoutStyle; }
            set { _conditonLayoutStyle = value; }
        }
        /// <summary>
        /// 条件区布局方式 TableLayoutPanel方式下的位置坐标
        /// </summary>
        string _conditonLayoutXY = "";
        /// <summary>
        /// 条件区布局方式:Panel:P 或 TableLayoutPanel：TP
        /// 范例:lblCUS_NO[1,2,1,1]#CUS_NO[1,3,1,2]
        ///  表示lblCUS_NO标签在第2行第3列占1行1列，CUS_NO在第2行第4列占1行2列
        /// </summary>
        [Description("条件控件值所处位置 适用于[布局条件区布局为 TableLayoutPanel方式] 范例: lblCUS_NO[1,2,1,1]#CUS_NO[1,3,1,2] 表示lblCUS_NO标签在第2行第3列占1行1列，CUS_NO在第2行第4列占1行2列"), DefaultValue("")]
        public string ConditonLayoutXY
        {
            // Parsed into _layoutHash by SetControlToHash, and read only in "TP" layout mode.
            get { return _conditonLayoutXY; }
            set { _conditonLayoutXY = value; }
        }
        /// <summary>
        /// The table-layout ListCondition sets RowCount to this value plus one and raises pnlTop to
        /// at least 30 px per row. For example, 3 gives RowCount 4 and a minimum height of 90.
        /// </summary>
        int _tLPanelRowCount = 1;
        /// <summary>
        /// 适用于[布局条件区布局方式 TableLayoutPanel布局方式:P]
        /// 总行数
        /// </summary>
        [Description("TableLayoutPanel布局方式 行总数 适用于[布局条件区布局为 TableLayoutPanel方式]"), DefaultValue("1")]
        public int TLPanelRowCount
        {
            get { return _tLPanelRowCount; }
            set { _tLPanelRowCount = value; }
        }
        /// <summary>
        /// Copied straight into the table layout's ColumnCount in "TP" mode.
        /// </summary>
        int _tLPanelColumnCount = 1;
        /// <summary>
        /// 总列数
        /// </summary>
        [Description("TableLayoutPanel布局方式 列总数 适用于[布局条件区布局为 TableLayoutPanel方式]"), DefaultValue("1")]
        public int TLPanelColumnCount
        {
            get { return _tLPanelColumnCount; }
            set { _tLPanelColumnCount = value; }
        }
        #endregion
        #region "【布局】条件区属性"
        /// <summary>
        /// Split on '\n' only, so any '\r' left at a line end stays in the text handed to the
        /// ConditionType constructor. An empty value builds no controls.
        /// </summary>
        string _conditionSet = "";
        /// <summary>
        /// 条件设置 
        /// CUS_NO=Q#CUST1@A
        /// PRD_NO=Q#PRDT1@B
        /// 前缀CUS_NO:要查询的字段 
        /// 前缀Q:条件中控件的类型.主要有: B:[CCheckBox] C:[CComboBox]    Q:[CTextBox4Button]    D:[CDateTimePicker]    G:[CDateTimePickerText]    T:[CTextBox]
        /// 前缀CUST1:CTextBox4Button控件中QueryWinID的值
        /// 前缀A:条件类型 .主要有:A:单一　　B:起止
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("条件设置  范例:CUS_NO=Q#CUST1@A\nPRD_NO=Q#PRDT1@B\n前缀CUS_NO:要查询的字段\n前缀Q:条件中控件的类型.主要有: B:[CCheckBox] C:[CComboBox]  Q:[CTextBox4Button]  D:[CDateTimePicker] G:[CDateTimePickerText] T:[CTextBox]\n 前缀CUST1:CTextBox4Button控件中QueryWinID的值\n前缀A:条件类型 .主要有:A:单一　　B:起止"), DefaultValue("")]
        public string CondtionSet
        {
            get { return _conditionSet; }
            set { _conditionSet = value; }
        }
        /// <summary>
        /// Prefix for resource keys. A condition label resolves as ResourceID + "." +
        /// CondtionBodyTableName + "." + label name; for example, the default "MTN" with table
        /// "CUST" and label "lblCUS_NO" gives "MTN.CUST.lblCUS_NO". The grid receives ResourceID +
        /// "." + its table name.
        /// </summary>
        string _resourceID = "MTN";
        /// <summary>
        /// 条件资源代号
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("条件资源代号"), DefaultValue("MTN")]
        public string ResourceID
        {
            get { return _resourceID; }
            set { _resourceID = value; }
        }
        /// <summary>
        /// DataGrid名称
        /// </summary>
        [Category("OnlineERP"), Browsable(false)]
        public String DataGridName
        {
            // Renames the grid control itself; nothing else in this form looks the grid up by
            // name.
            get { return cDataGrid1.Name; }
            set { cDataGrid1.Name = value; }
        }
        /// <summary>
        /// 暴露cDataGrid1给外界
        /// </summary>
        public CDataGrid m_DataGrid
        {
            // Read-only access to the grid so callers can change columns or styles directly.
            get { return this.cDataGrid1; }

        }
        /// <summary>
        /// 行字段显示串
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("条件主体显示字段"), DefaultValue("")]
        public string ConditionDisplay
        {
            // Forwards to the grid's DisplayFields. In multi-select mode BindingData puts ROW_CHK
            // in front, so a read after binding includes that entry.
            get { return cDataGrid1.DisplayFields; }
            set { cDataGrid1.DisplayFields = value; }
        }
        /// <summary>
        /// 隐藏字段显示串
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("条件主体隐藏字段"), DefaultValue("")]
        public string ConditionHide
        {
            // Forwards to the grid's HideFields without any ROW_CHK handling.
            get { return cDataGrid1.HideFields; }
            set { cDataGrid1.HideFields = value; }
        }
        /// <summary>
        /// 是否多选
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("是否多选"), DefaultValue("")]
        public Boolean MutiSelect
        {
            // Stored on the grid. It decides whether the ROW_CHK column exists, how RowSelect
            // gathers rows, whether ckAll shows, EntireRow, and whether non-check cells can be
            // edited.
            get { return cDataGrid1.MultiSelect; }
            set { cDataGrid1.MultiSelect = value; }
        }

        /// <summary>
        /// 表尾CheckBox的资源
        /// </summary>
        string _ckbResourceID = "MTN.MF_MFIN.CKBMOUT1";
        /// <summary>
        /// Resource key for the bottom checkbox text; Load resolves it once.
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("表尾CheckBox的资源"), DefaultValue("MTN.MF_MFIN.CKBMOUT1")]
        public string CkbResourceID
        {
            get { return _ckbResourceID; }
            set { _ckbResourceID = value; }
        }
        private bool _buttonAddVisiable = true;
        /// <summary>
        /// 增加按钮是否可见
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("增加按钮是否可见")]
        public bool ButtonAddVisiable
        {
            // Reading the property also pushes the stored flag onto the button. A read from the
            // property grid therefore re-syncs a button whose Visible was changed elsewhere.
            get { btnAdd.Visible = _buttonAddVisiable; return _buttonAddVisiable; }
            set { _buttonAddVisiable = value; btnAdd.Visible = _buttonAddVisiable; }
        }
        private bool _buttonEditVisiable = true;
        /// <summary>
        /// 编辑按钮是否可见
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("编辑按钮是否可见")]
        public bool ButtonEditVisiable
        {
            // Same read-also-applies pattern as ButtonAddVisiable, here for the edit button.
            get { btnEdit.Visible = _buttonEditVisiable; return _buttonEditVisiable; }
            set { _buttonEditVisiable = value; btnEdit.Visible = _buttonEditVisiable; }
        }
        private bool _buttonSelectVisiable = true;
        /// <summary>
        /// 选择按钮是否可见
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("选择按钮是否可见")]
        public bool ButtonSelectVisiable
        {
            // Same pattern for the select-and-close button. Double-clicking a row still calls its
            // handler directly, even when the button is hidden.
            get { btnSelect.Visible = _buttonSelectVisiable; return _buttonSelectVisiable; }
            set { _buttonSelectVisiable = value; btnSelect.Visible = _buttonSelectVisiable; }
        }
        /// <summary>
        /// 选择按钮【不返回】是否可见
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("选择按钮【不返回】是否可见")]
        public bool ButtonSelectUnReturnVisiable
        {
            // Same pattern for the select-without-closing button; ProcessCmdKey also checks its
            // Visible before handling F7.
            get { btnSelect1.Visible = _buttonSelectUnReturnVisiable; return _buttonSelectUnReturnVisiable; }
            set { _buttonSelectUnReturnVisiable = value; btnSelect1.Visible = _buttonSelectUnReturnVisiable; }
        }

        /// <summary>
        /// 保存条件值按钮是否可见
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("保存条件值按钮是否可见")]
        public bool ButtonSaveCndVisiable
        {
            // Same pattern for the save-condition button.
            get { btnSaveDftCdn.Visible = _buttonSaveCndVisiable; return _buttonSaveCndVisiable; }
            set { _buttonSaveCndVisiable = value; btnSaveDftCdn.Visible = _buttonSaveCndVisiable; }
        }
        /// <summary>
        /// 表尾CheckBox是否可见
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("表尾CheckBox是否可见"), DefaultValue(false)]
        public bool CheckBoxVisiable
        {
            // Unlike the button properties, the getter returns only the field and leaves the
            // checkbox untouched; the setter writes the field and the control in one chained
            // assignment.
            get { return _checkBoxVisiable; }
            set { ckbMTNXB.Visible = _checkBoxVisiable = value; }
        }

        /// <summary>
        /// 选择返回的数据
        /// </summary>
        public DataRow[] SelectRow
        {
            // Select() with no filter returns every row of _dtReturn in table order. The rows are
            // copies made by RowSelect, so edits to them do not reach the grid's data.
            get { return _dtReturn.Select(); }
        }

        /// <summary>
        /// 增加按钮默认填充值
        /// </summary>
        Dictionary<string, string> _addDefault = new Dictionary<string, string>();
        /// <summary>
        /// Passed to ButtonBeforeAdd and ButtonBeforeEdit; this class only reads it and never fills
        /// it.
        /// </summary>
        public Dictionary<string, string> AddDefault
        {
            get { return _addDefault; }
            set { _addDefault = value; }
        }
        /// <summary>
        /// 暂存参数
        /// </summary>
        Dictionary<string, object> _parameters = new Dictionary<string, object>();
        public Dictionary<string, object> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        /// <summary>
        /// Reads BilCompHelper.BIl_COMP_NO, which btnFind_Click clears before each search;
        /// GetDataSource sends it as CompNo only when it is non-empty.
        /// </summary>
        public string CompNo
        {
            get { return BilCompHelper.BIl_COMP_NO; }
        }

        /// <summary>
        /// Cached grid position; -1 means none. In design mode the getter returns the cache without
        /// touching BindingContext.
        /// </summary>
        int _positionNumber = -1;
        /// <summary>
        /// 当前行位置
        /// </summary>
        public int PostionNumber
        {
            get
            {
                if (!DesignMode)
                {
                    // Outside design mode every read refreshes the cache from the grid's currency
                    // manager.
                    _positionNumber = this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Position;
                }
                return _positionNumber;
            }
            set
            {
                _positionNumber = value;
                // -1 is stored but not applied to the grid.
                if (value == -1) return;
                // Assumes the bound list is a DataView. The bound is the underlying table's row
                // count rather than the view's Count, while Position indexes the view.
                if (((DataView)((CurrencyManager)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember]).List).Table.Rows.Count > _positionNumber)
                {
                    this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Position = _positionNumber;
                }
                else
                {
                    // An index at or past the row count is not applied, and the cache falls back
                    // to -1.
                    _positionNumber = -1;
                }
            }
        }

        /// <summary>
        /// When true, a confirmed Add or Edit refetches with ConditionWhere only, without condition
        /// values, and rebinds the grid.
        /// </summary>
        bool _refreshDataSource = true;
        /// <summary>
        /// 新增/编辑后是否重新取数
        /// </summary>
        public bool RefreshDataSource
        {
            get { return _refreshDataSource; }
            set { _refreshDataSource = value; }
        }

        /// <summary>
        /// 表尾CheckBox是否勾选
        /// </summary>
        public bool IsCkbChecked
        {
            // Live state of the bottom checkbox, read at the moment of the call.
            get { return ckbMTNXB.Checked; }
        }

        /// <summary>
        /// 附属条件主体数据
        /// </summary>
        public DataTable Dt2
        {
            // Result of the ConditionBody2 query. It stays the initial empty table while
            // ConditionBody2 is empty, and keeps the previous result until the next fetch replaces
            // it.
            get { return _dt2; }
        }
        #endregion
        #region "方法及事物处理"
        /// <summary>
        /// Parameterless constructor used by the designer and by callers that do not pass rights.
        /// </summary>
        public CMQwinEdit()
		{
            InitializeComponent();          
        }

        /// <summary>
        /// Passes program id, rights and property helper to the base form, then may replace the
        /// rights before the controls are created.
        /// </summary>
        public CMQwinEdit(string pgm, AdvanceRights formRights, Helpers.CPropertyDataHelper propertyHelper)
			: base(pgm, formRights, propertyHelper)
		{
			// When the global DRP_Prop value FINDBILL_ROLE is "T", the rights passed in are
			// discarded and looked up again by program id through CommonHelper.GetFormRights.
			if (!DesignMode && Priratec.Global.CompHelper.Information.DRP_Prop["FINDBILL_ROLE"].ToString() == "T")
			{
				this.FormRights = CommonHelper.GetFormRights(pgm);
			}
            InitializeComponent();
        }


        /// <summary>
        /// Absolute-position layout. Each condition either starts a new row, with its label in the
        /// left title panel, or continues the current row, with its label placed inline after the
        /// previous control. left, top, width and height act as a cursor that each placed control
        /// moves forward.
        /// </summary>
        private void ListCondition(string conditionSet, CPanel tabTitle, CPanel tabCondition)
        {
            if (DesignMode) return;
            if (string.IsNullOrEmpty(conditionSet)) return;
            // One spec line per condition; each line is parsed by the ConditionType constructor,
            // which also receives the host panel.
            string[] arryConditionSet = conditionSet.Split('\n');
            // Replacing the collection keeps a repeated call from stacking conditions from an
            // earlier run.
            _ctc = new ConditionTypeCollection();
            string s = "";
            ConditionType conditionType;
            for (int i = 0; i < arryConditionSet.Length; i++)
            {
                s = "";
                s = arryConditionSet[i];
                conditionType = new ConditionType(tabCondition, s);
                // Duplicate field names are dropped silently, keeping the first definition.
                if (!_ctc.IsExists(conditionType.FieldName))
                {
                    _ctc.Add(conditionType.FieldName, conditionType);
                }
            }

            // top and left locate the next control; width and height hold the previous control's
            // width plus the 15 px gap and its height, written back after each placement and read
            // by the next step.
            int top = 0;//标准位置
            int left = 5;//标准位置
            int row = 1;//行间距
            int col = 15;//列间距
            int height = 0;//行高
            int width = 0;//列宽
            int labelWidth = tabTitle.Width;
            // Removes controls from any earlier call before building; the title panel is not
            // cleared.
            tabCondition.Controls.Clear();
            for (int i = 0; i < _ctc.Count; i++)
            {
                ConditionType ct = _ctc[i];
                //是否换行
                if (ct.CTFindType != ConditionType.FindType.FTSingleFindNoWarp)
                {//不换行控件的高度不应算入换行高度计算
                    // A new row moves down by the previous control's height plus 1 px and resets
                    // the cursor to x = 5. For example, the first row lands at top 1, and after a
                    // 21 px control the next row starts at 1 + 21 + 1 = 23. An inline condition
                    // skips this and stays on the current row.
                    top = top + height + row;
                    width = 0;//下一行开始坐标应变回标准位
                    left = 5;//下一行开始坐标应变回标准位
                }
                //标题
                if (ct.CTQueryWinIDType != ConditionType.QueryWinIDType.QWTCCheckBox)
                {//normal control
                    // Checkbox conditions get no separate label because the checkbox shows its own
                    // text.
                    CLabel l = new CLabel();
                    l.Name = ct.LabelName;
                    l.Text = ResourceHelper.ResourceManager[ResourceID + "." + CondtionBodyTableName + "." + ct.LabelName];
                    l.AutoSize = true;
                    l.Top = top;
                    if (ct.CTFindType != ConditionType.FindType.FTSingleFindNoWarp)
                    {
                        l.Left = left;
                        using (Graphics g = l.CreateGraphics())
                        {
                            // Required title-panel width is the label's left plus its measured
                            // text width plus the 5 px margin again. A 60 px text gives 5 + 60 + 5
                            // = 70, and the panel widens to 70 only if it is narrower.
                            labelWidth = l.Left + Convert.ToInt32(g.MeasureString(l.Text, l.Font).Width) + left;
                        }
                        if (tabTitle.Width < labelWidth)
                        {
                            tabTitle.Width = labelWidth;
                        }
                        // Row-start labels go into the title panel at the same top as their
                        // controls, so labels and controls line up row by row across the two
                        // side-by-side panels.
                        tabTitle.Controls.Add(l);
                    }
                    else
                    {
                        // An inline label is placed after the previous control. width then becomes
                        // the label width plus the gap, so the next control lands to its right.
                        left += width;
                        l.Left = left;
                        tabCondition.Controls.Add(l);
                        width = l.Width + col;//反向赋值
                    }
                }
                switch (ct.CTQueryWinIDType)
                {
                    case ConditionType.QueryWinIDType.QWTCCheckBox:
                        #region QWTCCheckBox
                        {
                            // Only the first control name is used, and the checkbox caption comes
                            // from a resource keyed by the field name rather than the label name.
                            left += width;
                            CCheckBox c1 = new CCheckBox();
                            if (ct.ControlName.Length > 0) c1.Name = ct.ControlName[0];
                            c1.Text = ResourceHelper.ResourceManager[ResourceID + "." + CondtionBodyTableName + "." + ct.FieldName];
                            c1.AutoSize = true;
                            c1.Top = top;
                            c1.Left = left;
                            tabCondition.Controls.Add(c1);
                            height = c1.Height;//反向赋值
                            width = c1.Width + col;//反向赋值
                            break;
                        }
                    #endregion
                    case ConditionType.QueryWinIDType.QWTCComboBox:
                        #region QWTCComboBox
                        // One combo box per control name, each placed after the previous one.
                        for (int j = 0; j < ct.ControlName.Length; j++)
                        {
                            left += width;
                            CComboBox c2 = new CComboBox();
                            // A combo box named COMP_NO is filled with the company list before it
                            // is placed.
                            if (ct.ControlName[j] == "COMP_NO")
                            {
                                LoadComp(c2);
                            }
                            c2.Name = ct.ControlName[j];
                            // Combo boxes in this layout use 232 px before scaling instead of
                            // CTRL_WIDTH.
                            c2.Width = ScareDpiHelp.ChangToScale(232);
                            c2.Top = top;
                            c2.Left = left;
                            tabCondition.Controls.Add(c2);
                            width = c2.Width + col;//反向赋值
                            height = c2.Height;//反向赋值
                        }
                        break;
                    #endregion
                    case ConditionType.QueryWinIDType.QWTCDateTimePicker:
                        #region QWTCDateTimePicker
                        for (int j = 0; j < ct.ControlName.Length; j++)
                        {
                            left += width;
                            CDateTimePicker c3 = new CDateTimePicker();
                            c3.Name = ct.ControlName[j];
                            c3.Width = ScareDpiHelp.ChangToScale(CTRL_WIDTH);
                            c3.Top = top;
                            c3.Left = left;
                            tabCondition.Controls.Add(c3);
                            width = c3.Width + col;//反向赋值
                            height = c3.Height;//反向赋值
                        }
                        break;
                    #endregion
                    case ConditionType.QueryWinIDType.QWTCDateTimeTextBox:
                        #region QWTCDateTimePicker
                        for (int j = 0; j < ct.ControlName.Length; j++)
                        {
                            left += width;
                            CDateTimeTextBox c3 = new CDateTimeTextBox();
                            c3.Name = ct.ControlName[j];
                            c3.Width = ScareDpiHelp.ChangToScale(CTRL_WIDTH);
                            c3.Top = top;
                            c3.Left = left;
                            tabCondition.Controls.Add(c3);
                            width = c3.Width + col;//反向赋值
                            height = c3.Height;//反向赋值
                            // Between the first and second control of a pair, a "to" label goes 5
                            // px right of the first control. left is advanced by the label width
                            // so the next step clears it. Worked at scale 1: first control at 5
                            // with width 120 puts the label at 130; with a 20 px label left
                            // becomes 25, and the next step adds 135 to place the second control
                            // at 160.
                            if (j == 0 && ct.ControlName.Length > 1)
                            {
                                CLabel labeToC = new CLabel();
                                labeToC.Text = ResourceHelper.ResourceManager["COMMON.HINT.TO"];
                                labeToC.AutoSize = true;
                                labeToC.Top = top;
                                labeToC.Left = left + c3.Width + 5;
                                tabCondition.Controls.Add(labeToC);
                                left = left + labeToC.Width;
                            }
                        }
                        break;
                    #endregion
                    case ConditionType.QueryWinIDType.QWTQTCTextBox4Button:
                        #region CTextBox4Button
                        for (int j = 0; j < ct.ControlName.Length; j++)
                        {
                            left += width;
                            CTextBox4Button c4 = new CTextBox4Button();
                            c4.Name = ct.ControlName[j];
                            c4.Width = ScareDpiHelp.ChangToScale(CTRL_WIDTH);
                            c4.Top = top;
                            c4.Left = left;
                            c4.QueryWinID = ct.QueryWinID;
                            tabCondition.Controls.Add(c4);
                            width = c4.Width + col;//反向赋值
                            height = c4.Height;//反向赋值
                            // Sets up autocomplete, and hooks query-window creation so the popup
                            // receives this form's PropertyDataHelper.
                            c4.SetupAutoComplete(0, null);
                            c4.OnCreateQueryForm += new QueryFormEventHandler(_c_OnCreateQueryForm);
                            // Same "to" label and cursor shift as for date text boxes, so a range
                            // pair reads as first control, "to", second control.
                            if (j == 0 && ct.ControlName.Length > 1)
                            {
                                CLabel labeToC = new CLabel();
                                labeToC.Text = ResourceHelper.ResourceManager["COMMON.HINT.TO"];
                                labeToC.AutoSize = true;
                                labeToC.Top = top;
                                labeToC.Left = left + c4.Width + 5;
                                tabCondition.Controls.Add(labeToC);
                                left = left + labeToC.Width;
                            }
                        }
                        break;
                    #endregion
                    default:
                        #region CTextBox
                        // Any other control type falls back to a plain text box per control name.
                        for (int j = 0; j < ct.ControlName.Length; j++)
                        {
                            left += width;
                            CTextBox c5 = new CTextBox();
                            c5.Width = ScareDpiHelp.ChangToScale(CTRL_WIDTH);
                            c5.Name = ct.ControlName[j];
                            c5.Top = top;
                            c5.Left = left;
                            tabCondition.Controls.Add(c5);
                            width = c5.Width + col;//反向赋值
                            height = c5.Height;//反向赋值
                        }
                        break;
                        #endregion
                }
            }

            // Grows the top panel when the last row's top is past the stored height minus 40; with
            // the default 120, a top of 90 gives 140. _pnlHeight is updated too, so expanding
            // after a collapse restores the grown size.
            if (top > _pnlHeight - 40)
            {
                pnlTop.Height = _pnlHeight = top + 50;
            }
        }
        /// <summary>
        /// 公司列表
        /// </summary>
        /// <param name="ctl"></param>
        private void LoadComp(System.Windows.Forms.Control ctl)
        {
            // Fills a combo box from the SComp.rem list request. Every company except the login
            // company is added as "COMPNO-NAME" with COMPNO as the value. The first returned
            // company is preselected when it is listed; otherwise the first item is selected.
            CComboBox cbx;
            cbx = (ctl as CComboBox);
            cbx.Items.Clear();
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms["GETCOMPLIST"] = null;
            PriratecDataSet dsPara;
            string compNoFirst = "";
            dsPara = CDataSetDataManager.GetDataSet("SComp.rem", parms);
            foreach (DataRow row in dsPara.Tables[0].Rows)
            {
                if (string.IsNullOrEmpty(compNoFirst))
                {
                    // Remembers the first row's company number, whether or not it is later skipped
                    // as the login company.
                    compNoFirst = row["COMPNO"].ToString();
                }

                // The login company is never offered in the list.
                if (LoginUserHelper.COMPNO != row["COMPNO"].ToString())
                {
                    ComboBoxItem cboItem = new ComboBoxItem();
                    cboItem.Text = row["COMPNO"].ToString() + "-" + row["NAME"].ToString() ;
                    cboItem.Value = row["COMPNO"].ToString();
                    cbx.Items.Add(cboItem);
                    if (row["COMPNO"].ToString() == compNoFirst)
                    {
                        cbx.SelectedIndex = cbx.Items.Count - 1;
                    }
                }
            } 

            // Runs when the first returned company was the login company, so nothing was
            // preselected; the first listed item is chosen instead.
            if (cbx.Items.Count > 0 && cbx.SelectedIndex == -1)
            {
                cbx.SelectedIndex = 0;
                compNoFirst = cbx.SelectedItem.ToString().Split('-')[0];
            }
        }

        /// <summary>
        /// Gives each query popup opened from a condition text-with-button control this form's
        /// PropertyDataHelper.
        /// </summary>
        void _c_OnCreateQueryForm(object sender, CQueryForm queryForm)
        {
            queryForm.PropertyDataHelper = PropertyDataHelper;
        }

        /// <summary>
        /// Table-layout version. Parsing is identical, but controls named in _layoutHash go to
        /// their given cell and others go into the table's next free cell. The top and left values
        /// are still computed, but the TableLayoutPanel positions its children itself, so they do
        /// not decide placement.
        /// </summary>
        private void ListCondition(string conditionSet, CPanel tabTitle, TableLayoutPanel tabCondition)
        {
            if (DesignMode) return;
            if (string.IsNullOrEmpty(conditionSet)) return;
            string[] arryConditionSet = conditionSet.Split('\n');
            _ctc = new ConditionTypeCollection();
            string s = "";
            ConditionType conditionType;
            for (int i = 0; i < arryConditionSet.Length; i++)
            {
                s = "";
                s = arryConditionSet[i];
                conditionType = new ConditionType(tabCondition, s);
                if (!_ctc.IsExists(conditionType.FieldName))
                {
                    _ctc.Add(conditionType.FieldName, conditionType);
                }
            }
            // One more row than configured is allocated, giving controls without a position a
            // spare row to flow into.
            tabCondition.RowCount = _tLPanelRowCount+1;
            tabCondition.ColumnCount = _tLPanelColumnCount;
            // Fills _layoutHash from ConditonLayoutXY before any control is placed. Since
            // SetControlToHash uses Hashtable.Add, a second call on the same instance throws on
            // keys added earlier.
            this.SetControlToHash();
            int top = 0;//标准位置
            int left = 5;//标准位置
            int row = 1;//行间距
            int col = 15;//列间距
            int height = 0;//行高
            int width = 0;//列宽
            int labelWidth = tabTitle.Width;
            // Removes controls from an earlier run before placing new ones.
            tabCondition.Controls.Clear();
            for (int i = 0; i < _ctc.Count; i++)
            {
                ConditionType ct = _ctc[i];
                //是否换行
                if (ct.CTFindType != ConditionType.FindType.FTSingleFindNoWarp)
                {//不换行控件的高度不应算入换行高度计算
                    top = top + height + row;
                    width = 0;//下一行开始坐标应变回标准位
                    left = 5;//下一行开始坐标应变回标准位
                }
                //标题
                if (ct.CTQueryWinIDType != ConditionType.QueryWinIDType.QWTCCheckBox)
                {//normal control
                    CLabel l = new CLabel();
                    l.Name = ct.LabelName;
                    l.Text = ResourceHelper.ResourceManager[ResourceID + "." + CondtionBodyTableName + "." + ct.LabelName];
                    l.AutoSize = true;
                    // Right anchoring and right alignment keep each label against the control in
                    // the next cell; the title panel is collapsed to zero width because labels now
                    // live in the table.
                    l.Anchor = AnchorStyles.Right;
                    l.TextAlign = ContentAlignment.MiddleRight;
                    l.Margin = new Padding(3, 1, 3, 0);
                    tabTitle.Width = 0;
                    if (_layoutHash.ContainsKey(l.Name) && _layoutHash[l.Name] != null)
                    {
                        SetControlToTableLayoutPanel(tabCondition, l, _layoutHash[l.Name].ToString());
                    }
                    else
                    {
                        tabCondition.Controls.Add(l);
                    }
                }
                switch (ct.CTQueryWinIDType)
                {
                    case ConditionType.QueryWinIDType.QWTCCheckBox:
                        #region QWTCCheckBox
                        {
                            left += width;
                            CCheckBox c1 = new CCheckBox();
                            if (ct.ControlName.Length > 0) c1.Name = ct.ControlName[0];
                            c1.Text = ResourceHelper.ResourceManager[ResourceID + "." + CondtionBodyTableName + "." + ct.FieldName];
                            c1.AutoSize = true;
                            c1.Top = top;
                            c1.Left = left;
                            c1.Margin = new Padding(3, 1, 3, 0);
                            if (_layoutHash.ContainsKey(c1.Name) && _layoutHash[c1.Name] != null)
                            {
                                SetControlToTableLayoutPanel(tabCondition, c1, _layoutHash[c1.Name].ToString());
                            }
                            else
                            {
                                // A checkbox without a position spans two columns, taking the
                                // space of a label plus a control.
                                tabCondition.SetColumnSpan(c1, 2);
                                tabCondition.SetRowSpan(c1, 1);
                                tabCondition.Controls.Add(c1);
                            }
                            height = c1.Height;//反向赋值
                            width = c1.Width + col;//反向赋值
                            break;
                        }
                    #endregion
                    case ConditionType.QueryWinIDType.QWTCComboBox:
                        #region QWTCComboBox
                        for (int j = 0; j < ct.ControlName.Length; j++)
                        {
                            left += width;
                            CComboBox c2 = new CComboBox();
                            c2.Name = ct.ControlName[j];
                            c2.Width = ScareDpiHelp.ChangToScale(CTRL_WIDTH);
                            c2.Top = top;
                            c2.Left = left;
                            c2.Margin = new Padding(3, 1, 3, 0);
                            if (_layoutHash.ContainsKey(c2.Name) && _layoutHash[c2.Name] != null)
                            {
                                SetControlToTableLayoutPanel(tabCondition, c2, _layoutHash[c2.Name].ToString());
                            }
                            else
                            {
                                tabCondition.Controls.Add(c2);
                            }
                            width = c2.Width + col;//反向赋值
                            height = c2.Height;//反向赋值
                        }
                        break;
                    #endregion
                    case ConditionType.QueryWinIDType.QWTCDateTimePicker:
                        #region QWTCDateTimePicker
                        for (int j = 0; j < ct.ControlName.Length; j++)
                        {
                            left += width;
                            CDateTimePicker c3 = new CDateTimePicker();
                            c3.Name = ct.ControlName[j];
                            c3.Width = ScareDpiHelp.ChangToScale(CTRL_WIDTH);
                            c3.Top = top;
                            c3.Left = left;
                            c3.Margin = new Padding(3, 1, 3, 0);
                            if (_layoutHash.ContainsKey(c3.Name) && _layoutHash[c3.Name] != null)
                            {
                                SetControlToTableLayoutPanel(tabCondition, c3, _layoutHash[c3.Name].ToString());
                            }
                            else
                            {
                                tabCondition.Controls.Add(c3);
                            }
                            width = c3.Width + col;//反向赋值
                            height = c3.Height;//反向赋值
                        }
                        break;
                    #endregion
                    case ConditionType.QueryWinIDType.QWTCDateTimeTextBox:
                        #region QWTCDateTimePicker
                        for (int j = 0; j < ct.ControlName.Length; j++)
                        {
                            left += width;
                            CDateTimeTextBox c3 = new CDateTimeTextBox();
                            c3.Name = ct.ControlName[j];
                            c3.Width = ScareDpiHelp.ChangToScale(CTRL_WIDTH);
                            c3.Top = top;
                            c3.Left = left;
                            c3.Margin = new Padding(3, 1, 3, 0);
                            if (_layoutHash.ContainsKey(c3.Name) && _layoutHash[c3.Name] != null)
                            {
                                SetControlToTableLayoutPanel(tabCondition, c3, _layoutHash[c3.Name].ToString());
                            }
                            else
                            {
                                tabCondition.Controls.Add(c3);
                            }
                            width = c3.Width + col;//反向赋值
                            height = c3.Height;//反向赋值
                        }
                        break;
                    #endregion
                    case ConditionType.QueryWinIDType.QWTQTCTextBox4Button:
                        #region CTextBox4Button
                        for (int j = 0; j < ct.ControlName.Length; j++)
                        {
                            left += width;
                            CTextBox4Button c4 = new CTextBox4Button();
                            c4.Width = ScareDpiHelp.ChangToScale(CTRL_WIDTH);
                            c4.Name = ct.ControlName[j];
                            c4.Top = top;
                            c4.Left = left;
                            c4.Margin = new Padding(3, 1, 3, 0);
                            c4.QueryWinID = ct.QueryWinID;
                            if (_layoutHash.ContainsKey(c4.Name) && _layoutHash[c4.Name] != null)
                            {
                                SetControlToTableLayoutPanel(tabCondition, c4, _layoutHash[c4.Name].ToString());
                            }
                            else
                            {
                                tabCondition.Controls.Add(c4);
                            }
                            width = c4.Width + col;//反向赋值
                            height = c4.Height;//反向赋值
                            c4.SetupAutoComplete(0, null);
                            c4.OnCreateQueryForm += new QueryFormEventHandler(_c_OnCreateQueryForm);
                        }
                        break;
                    #endregion
                    default:
                        #region CTextBox
                        for (int j = 0; j < ct.ControlName.Length; j++)
                        {
                            left += width;
                            CTextBox c5 = new CTextBox();
                            c5.Width = ScareDpiHelp.ChangToScale(CTRL_WIDTH);
                            c5.Name = ct.ControlName[j];
                            c5.Top = top;
                            c5.Left = left;
                            c5.Margin = new Padding(3, 1, 3, 0);
                            if (_layoutHash.ContainsKey(c5.Name) && _layoutHash[c5.Name] != null)
                            {
                                SetControlToTableLayoutPanel(tabCondition, c5, _layoutHash[c5.Name].ToString());
                            }
                            else
                            {
                                tabCondition.Controls.Add(c5);
                            }
                            width = c5.Width + col;//反向赋值
                            height = c5.Height;//反向赋值
                        }
                        break;
                        #endregion
                }
            }
            // Ensures about 30 px of top panel per configured row; a taller panel is left as it
            // is.
            if (pnlTop.Height < _tLPanelRowCount * 30)
            {
                pnlTop.Height = _tLPanelRowCount * 30;
            }
        }

        /// <summary>
        /// 获取主体数据集
        /// </summary>
        /// <param name="conditionBody"></param>
        /// <param name="tableName"></param>
        /// <param name="conditionWhere"></param>
        /// <returns></returns>
        protected virtual PriratecDataSet GetDataSource(string conditionBody, string tableName, string conditionWhere)
        {
            string select_str = "";
            // The final SQL is body, space, where text, group clause, order clause. For example,
            // "SELECT * FROM CUST", " WHERE 1 = 1 " and order "CUS_NO" give "SELECT * FROM CUST
            // WHERE 1 = 1  ORDER BY CUS_NO".
            string sOrderBy = string.IsNullOrEmpty(ConditionOrderBy) ? "" : " ORDER BY " + ConditionOrderBy;
            string sGroupBy = string.IsNullOrEmpty(ConditionGroupBy) ? "" : " GROUP BY " + ConditionGroupBy;
            select_str = conditionBody + " " + conditionWhere + sGroupBy + sOrderBy;
            Dictionary<string, object> paramss = new Dictionary<string, object>();
            // The request sent to MTNMa.rem carries the flag, the SQL text and the table name; the
            // result is then indexed by that same table name.
            paramss["GET_CUSTOM_SQL"] = "T";
            paramss["SQL_STR"] = select_str;
            paramss["TBL_NAME"] = tableName;
            // CompNo is sent only when set. Find clears it first, so on that path it is present
            // only if a hook such as ButtonBeforeFind or GetWhereStr sets it again.
            if (!string.IsNullOrEmpty(BilCompHelper.BIl_COMP_NO))
            {
                paramss["CompNo"] = BilCompHelper.BIl_COMP_NO;
            }
            PriratecDataSet conditionBodyDataSource = CDataSetDataManager.GetDataSet("MTNMa.rem", paramss);
            // The secondary query reuses the where text and order but no group clause, and its
            // first table replaces Dt2.
            if (!string.IsNullOrEmpty(ConditionBody2))
            {
                paramss = new Dictionary<string, object>();
                paramss["GET_CUSTOM_SQL"] = "T";
                paramss["SQL_STR"] = ConditionBody2 + " " + conditionWhere + sOrderBy;
                paramss["TBL_NAME"] = "dt2";
                _dt2 = CDataSetDataManager.GetDataSet("MTNMa.rem", paramss).Tables[0];
            }
            // Multi-select needs a string ROW_CHK column. "T" marks a checked row, RowSelect
            // treats any other value as unchecked, and new rows default to "F".
            if (MutiSelect)
            {
                //多选增加选择一列
                if (!conditionBodyDataSource.Tables[tableName].Columns.Contains("ROW_CHK"))
                {
                    conditionBodyDataSource.Tables[tableName].Columns.Add("ROW_CHK", typeof(String));
                    conditionBodyDataSource.Tables[tableName].Columns["ROW_CHK"].DefaultValue = "F";
                }
            }
            else
            {
                // In single-select mode a ROW_CHK column from the server is removed so it never
                // reaches the grid.
                if (conditionBodyDataSource.Tables[tableName].Columns.Contains("ROW_CHK"))
                {
                    conditionBodyDataSource.Tables[tableName].Columns.Remove("ROW_CHK");
                }
            }
            return conditionBodyDataSource;
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="bindingDataSource"></param>
        private void BindingData(PriratecDataSet bindingDataSource)
        {
            // Adds "ROW_CHK=B" to StyleFields in multi-select mode, after a "\n" separator when
            // other entries exist; in single-select mode both the separated and bare forms are
            // removed.
            if (cDataGrid1.StyleFields.IndexOf("ROW_CHK") < 0)
            {
                if (MutiSelect)
                {
                    if (!string.IsNullOrEmpty(cDataGrid1.StyleFields)) cDataGrid1.StyleFields += "\n";
                    cDataGrid1.StyleFields += "ROW_CHK=B";
                }
            }
            else
            {
                if (!MutiSelect)
                {
                    cDataGrid1.StyleFields = cDataGrid1.StyleFields.Replace("\nROW_CHK=B", "");
                    cDataGrid1.StyleFields = cDataGrid1.StyleFields.Replace("ROW_CHK=B", "");
                }
            }
            // Multi-select puts ROW_CHK first in DisplayFields so the check column leads, but only
            // when DisplayFields is non-empty. For example, "CUS_NO\nNAME" becomes
            // "ROW_CHK\nCUS_NO\nNAME".
            if (cDataGrid1.DisplayFields.IndexOf("ROW_CHK") < 0)
            {
                if (MutiSelect)
                {
                    String displayFieldsTemp = "";
                    if (!string.IsNullOrEmpty(cDataGrid1.DisplayFields)) displayFieldsTemp = cDataGrid1.DisplayFields;
                    if (!string.IsNullOrEmpty(displayFieldsTemp))
                    {
                        cDataGrid1.DisplayFields = "ROW_CHK";
                        cDataGrid1.DisplayFields += "\n" + displayFieldsTemp;
                    }
                }
            }
            else
            {
                if (!MutiSelect)
                {
                    // Three removals cover ROW_CHK at the start, later in the list, and as the
                    // only entry.
                    cDataGrid1.DisplayFields = cDataGrid1.DisplayFields.Replace("ROW_CHK\n", "");
                    cDataGrid1.DisplayFields = cDataGrid1.DisplayFields.Replace("\nROW_CHK", "");
                    cDataGrid1.DisplayFields = cDataGrid1.DisplayFields.Replace("ROW_CHK", "");
                }
            }
            // Both select buttons start disabled and are enabled once a fetch returns rows; an
            // empty result leaves them as they were.
            if (bindingDataSource.Tables[0].Rows.Count > 0)
            {
                btnSelect.Enabled = true;
                btnSelect1.Enabled = true;
            }
            // The grid binds to the first table, while RowSelect clones the CondtionBodyTableName
            // table and copies grid rows into it by ItemArray, so both must be the same table.
            cDataGrid1.DataMember = bindingDataSource.Tables[0].TableName;
            cDataGrid1.ResourceID = ResourceID + "." + bindingDataSource.Tables[0].TableName;
            cDataGrid1.RefreshDBGrid(bindingDataSource);
            //排序
            if (!string.IsNullOrEmpty(ConditionOrderBy))
            {
                // DataView sorting cannot use alias-qualified names, so each comma-separated field
                // keeps only the text after its first dot. For example, "A.CUS_NO, B.NAME DESC"
                // becomes "CUS_NO,NAME DESC".
                string sortStr=""; //增加DataView排序时去掉主体相关的表名
                string[] Temp = ConditionOrderBy.Split(',');
                foreach (string field in Temp)
                {
                   if (field.IndexOf(".") > -1)
                   {
                       if (!string.IsNullOrEmpty(sortStr)) sortStr += ",";
                       sortStr += field.Substring(field.IndexOf(".") + 1);
                   }
                   else if (!string.IsNullOrEmpty(field.Trim()))
                   {
                       if (!string.IsNullOrEmpty(sortStr)) sortStr += ",";
                       sortStr += field;
                   }
                }
                // If every part was blank, the raw ORDER BY text is used as the sort before it is
                // applied to the grid's view.
                if (string.IsNullOrEmpty(sortStr)) sortStr = ConditionOrderBy;
                ((DataView)((CurrencyManager)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember]).List).Sort = sortStr;
            }
            // The grid is read-only for row count: users cannot add or delete rows here.
            cDataGrid1.AllowNew(false);
            cDataGrid1.AllowDelete(false);

         }
        /// <summary>
        /// 获取选择的行
        /// </summary>
        /// <returns></returns>
        private DataTable RowSelect(CDataGrid gridBody,PriratecDataSet gridSource,string gridTableName)
        {
            // Returns a new table of copied rows, or a column-less empty table when nothing is
            // picked or there is no data.
            DataTable rowTable = new DataTable();
            if (MutiSelect)
            {
                // Multi-select collects the view positions of rows whose ROW_CHK is "T" into a
                // comma list; for example, checked rows 0 and 2 give "0,2".
                DataView dv = ((CurrencyManager)this.BindingContext[gridBody.DataSource, gridBody.DataMember]).List as DataView;
                string bindingbyte = string.Empty;
                if (dv != null)
                {
                    bool chk = false;
                    for (int i = 0; i < dv.Count; i++)
                    {
                        chk = dv[i]["ROW_CHK"].ToString() == "T";
                        if (chk)
                        {
                            if (!string.IsNullOrEmpty(bindingbyte)) bindingbyte += ",";
                            bindingbyte += i.ToString();
                        }
                    }
                }
                if (!string.IsNullOrEmpty(bindingbyte))
                {
                    String[] indexes = bindingbyte.Split(',');
                    rowTable = _bindingDataSource.Tables[CondtionBodyTableName].Clone();
                    _selectRow=new DataRow[indexes.Length];
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        DataRow row = rowTable.NewRow();
                        // The indexes are positions in the sorted view, read back from the same
                        // view through the current row, so the copies keep the order shown on
                        // screen.
                        row.ItemArray = ((DataRowView)(this.BindingContext[gridBody.DataSource, gridBody.DataMember].Current)).DataView[Convert.ToInt32(indexes[i])].Row.ItemArray;
                        rowTable.Rows.Add(row);
                    }
                }
            }
            else
            {
                // Single-select copies only the current row, and only when the first table of the
                // given data set has rows.
                if (gridSource != null && gridSource.Tables[0].Rows.Count > 0)
                {
                    rowTable = _bindingDataSource.Tables[CondtionBodyTableName].Clone();
                    DataRow row = rowTable.NewRow();
                    row.ItemArray = ((DataRowView)(this.BindingContext[gridBody.DataSource, gridBody.DataMember].Current)).Row.ItemArray;
                    rowTable.Rows.Add(row);
                }
            }
            return rowTable;
        }

        /// <summary>
        /// 获取选择的行
        /// </summary>
        /// <returns></returns>
        private void RowChecked(Dictionary<string, string> selectFields,CDataGrid gridBody)
        {
            // Selects every row whose values, compared as strings, equal all given field values,
            // and leaves the last match as the current row. An empty dictionary matches nothing,
            // and nothing happens when the grid has no current row.
            if (this.BindingContext[gridBody.DataSource, gridBody.DataMember].Position != -1)
            {
                DataView dv = ((DataRowView)(this.BindingContext[gridBody.DataSource, gridBody.DataMember].Current)).DataView;
                for (int i = 0; i < dv.Count; i++)
                {
                    // Starts as a match only when there is at least one field to compare, so an
                    // empty key set never selects a row.
                    bool match = selectFields.Count > 0;
                    foreach (KeyValuePair<string, string> pair in selectFields)
                    {
                        if (string.Compare(dv[i][pair.Key.ToString()].ToString(), pair.Value.ToString()) != 0)
                        {
                            match = false;
                            break;
                        }
                    }
                    if (match)
                    {
                        gridBody.Select(i);
                        this.BindingContext[gridBody.DataSource, gridBody.DataMember].Position = i;
                    }
                }
            }
        }
        /// <summary>
        /// 视图单据
        /// </summary>
        private void OnImplementView()
        {
            IDesDesign des = this as IDesDesign;
            if (des != null)
            {
                System.Windows.Forms.Control view = des.GetContainer();
                ViewHelper.ImplementView(PGM, view, null);
            }
        }
        #region"中立化阶段性处理内容"

        #region "启用选择框功能及增加自定义表尾"
        /// <summary>
        /// Public entry that applies the same key-based reselection to this form's grid.
        /// </summary>
        public void RowChecked(Dictionary<string, string> selectFields)
        {
            RowChecked(selectFields, cDataGrid1);
        }
        #endregion
        /// <summary>
        /// Refetches using ConditionWhere alone, so condition control values and m_OnBeforeBindData
        /// are not applied.
        /// </summary>
        public void RefreshData()
        {
            _bindingDataSource = GetDataSource(ConditionBody, CondtionBodyTableName, ConditionWhere);
            BindingData(_bindingDataSource);
        }
        #endregion
        #endregion
        /// <summary>
        /// 设置条件标签或者条件控件到tableLayoutPanel
        /// </summary>
        /// <param name="tblPanel"></param>
        /// <param name="ctrl"></param>
        /// <param name="xyStr"></param>
        public void SetControlToTableLayoutPanel(TableLayoutPanel tblPanel, System.Windows.Forms.Control ctrl, string xyStr)
        {
            // Expects "row,column,rowSpan,columnSpan" as zero-based indexes. Empty entries are
            // dropped before the count check, so "1,,1,1" has three parts and the control is not
            // added at all. A non-numeric part makes Convert.ToInt16 throw.
            string[] arrXy = xyStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (arrXy.Length >= 4)
            {
                int rowIndex = 0;
                int columIndex = 0;
                int rowSpan = 1;
                int columSpan = 1;
                 
                if (!string.IsNullOrEmpty(arrXy[0] ))
                {
                    rowIndex = Convert.ToInt16(arrXy[0]);
                }

                if (!string.IsNullOrEmpty(arrXy[1] ))
                {
                    columIndex = Convert.ToInt16(arrXy[1]);
                }
                if (!string.IsNullOrEmpty(arrXy[2]))
                {
                    rowSpan = Convert.ToInt16(arrXy[2]);
                }
                if (!string.IsNullOrEmpty(arrXy[3]))
                {
                    columSpan = Convert.ToInt16(arrXy[3]);
                }

                tblPanel.SetRowSpan(ctrl,rowSpan);
                tblPanel.SetColumnSpan(ctrl, columSpan);
                // TableLayoutPanel takes the column before the row, which is the reverse of the
                // string's order.
                tblPanel.Controls.Add(ctrl, columIndex, rowIndex);
            }
                
        }

        public void SetControlToHash()
        {   
            // "lblCUS_NO[1,2,1,1]#CUS_NO[1,3,1,2]" splits on '#' into items. Each item splits on
            // '[' into name and "1,2,1,1]", and the trailing ']' is stripped, so key "lblCUS_NO"
            // maps to "1,2,1,1".
            if (!String.IsNullOrEmpty(_conditonLayoutXY ))
            {
                string strConditonLayoutXY = _conditonLayoutXY;
                string[] arrConditionLayoutSingle;
                foreach (string itemSingle in strConditonLayoutXY.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    arrConditionLayoutSingle = itemSingle.Split(new string[] { "[" }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrConditionLayoutSingle.Length >= 2)
                    {
                        // Hashtable.Add throws on a repeated name, so each control may appear only
                        // once, and the map is never cleared between calls.
                        _layoutHash.Add(arrConditionLayoutSingle[0], arrConditionLayoutSingle[1].Replace("[","").Replace("]",""));
                    }
                }
            }
        }



        #region CMQwinEdit事件
        /// <summary>
        /// Order matters: button texts and visibility first, then the stored top height, then
        /// condition controls, whose panel layout may grow that height, then the DPI adjustment
        /// applied to the grown size.
        /// </summary>
        private void CMQwinEdit_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;

            //resource
            btnFind.Text = "F5 " + ResourceHelper.ResourceManager["COMMON.BUTTON.FIND"];//查找(&F)
            btnClear.Text = ResourceHelper.ResourceManager["COMMON.BUTTON.CLEAR"];//清空
            btnAdd.Text = ResourceHelper.ResourceManager["COMMON.BUTTON.NEW"];//新增
            btnEdit.Text = ResourceHelper.ResourceManager["COMMON.BUTTON.EDIT"];//编辑
            btnSelect.Text = "F8 " + ResourceHelper.ResourceManager["COMMON.BUTTON.SELECT"];//选取
            btnSelect1.Text = "F7 " + ResourceHelper.ResourceManager["COMMON.BUTTON.SELECT_UNRETURN"];//选取（不返回）
            btnReturn.Text = "ESC " + ResourceHelper.ResourceManager["COMMON.BUTTON.BACK"];//返回
            ckAll.Text = ResourceHelper.ResourceManager["SYS.EVENTLOG.SELALL"];//全选
            ckbMTNXB.Text = ResourceHelper.ResourceManager[CkbResourceID];//MTN使用此视窗
            btnEdit.Visible = _buttonEditVisiable;
            btnAdd.Visible = _buttonAddVisiable;
            btnSelect.Visible = _buttonSelectVisiable;
            btnSelect1.Visible = _buttonSelectUnReturnVisiable;
            ckbMTNXB.Visible = CheckBoxVisiable;
            // Whole-row selection is on only in single-select mode, and the select-all checkbox
            // appears only in multi-select mode.
            cDataGrid1.EntireRow = !MutiSelect;
            if (MutiSelect)
            {
                ckAll.Visible = true;
            }
            else
            {
                ckAll.Visible = false;
            }
            btnSaveDftCdn.Visible = _buttonSaveCndVisiable;
            // The stored height is applied before the controls are built, so the panel layout's
            // growth check compares against the same value.
            pnlTop.Height = _pnlHeight;
            if (this._conditonLayoutStyle == "P")
            {
                this.ListCondition(this._conditionSet, this.pnlTopTitle, this.pnlTopCondition);
            }
            else if (this._conditonLayoutStyle == "TP")
            {
                this.tlpTopCondition.Dock = DockStyle.Fill;
                this.ListCondition(this._conditionSet, this.pnlTopTitle, this.tlpTopCondition );            
            }

            // At 120 DPI or more, both the current and the stored top height are rescaled, so
            // collapsing and expanding keep the scaled size.
            if (ScareDpiHelp.ScaleDipPro >= 120)
            {
                pnlTop.Height = ScareDpiHelp.ChangToScaleByRato(pnlTop.Height, 0.3F);
                _pnlHeight = ScareDpiHelp.ChangToScaleByRato(_pnlHeight, 0.3F);
            }

        }

        private void CMQwinEdit_Shown(object sender, EventArgs e)
        {
            if (_ctc != null)
            {
                // Each condition's controls exist by now, so InitCondition can set defaults on
                // them; AfterShown runs once after all of them.
                for (int i = 0; i < _ctc.Count; i++)
                {
                    InitCondition(_ctc[i]);
                }
                AfterShown();
            }
        }

        /// <summary>
        /// A click in the group box's top-left corner, within 20 px across and 10 px down, toggles
        /// the condition area. "[＋]" expands to the stored height; anything else collapses it to 20
        /// px. The designer's initial "[－]" means expanded.
        /// </summary>
        private void gbCondition_MouseClick(object sender, MouseEventArgs e)
        {
            Point p = e.Location;
            if (p.X < 20)
            {
                if (e.Location.Y < 10)
                {
                    if (gbCondition.Text == "[＋]")
                    {
                         
                         gbCondition.Text = "[－]";
                         pnlTop.Height = _pnlHeight;  
                    }
                    else
                    {
                        gbCondition.Text = "[＋]";
                        pnlTop.Height = 20;
                    }
                }
            }
        }

        private void gbCondition_Enter(object sender, EventArgs e)
        {
        }
        //初始化条件
        public virtual void InitCondition(ConditionType conditionType)
        {
        }
        public virtual void AfterShown()
        {
        }
        /// <summary>
        /// Returning true with a non-empty WhereStr supplies a custom fragment; otherwise
        /// MakeWhereStr builds it. Find presets WhereStr to " ", so returning true without setting
        /// it keeps that single space.
        /// </summary>
        public virtual bool GetWhereStr(ConditionType conditionType)
        {
            return false;
        }
        //选择按钮文字按钮
        public virtual string ButtonBeforeSelect(DataRow[] drSelect)
        {
            // A non-empty result blocks selection and is shown in a message box; an empty string
            // allows it.
            return "";
        }
        //选择按钮文字按钮
        public virtual string ButtonBeforeSaveCndValue()
        {
            // The save-condition button calls this and takes no further action on the result.
            return "";
        }
        public virtual bool ButtonBeforeAdd(Dictionary<string, string> addDefault)
        {
            // Returning false sets DialogResult to Ignore, which closes the form when it is shown
            // modally; the default therefore ends the dialog on Add unless overridden.
            return false;
        }
        public virtual bool ButtonBeforeEdit(Dictionary<string, string> editFields, Dictionary<string, string> addDefault)
        {
            // Receives the primary key values of the picked row. Returning false sets DialogResult
            // to Retry; true keeps the form open and reselects the edited row.
            return false;
        }
        public virtual bool ButtonBeforeFind()
        {
            // Returning false cancels the search entirely, leaving the grid as it was.
            return true;
        }
        

        #region 视窗查询缓行显示处理
        /// <summary>
        /// 查询前事件
        /// </summary>
        public virtual void DataGrid_BeforeRefresh(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// // 查询后数据集事件
        /// </summary>
        public virtual void DataGrid_AfterRefresh(object sender, EventArgs e)
        {
        }
        #endregion

        private void btnFind_Click(object sender, EventArgs e)
        {
            // Cleared on every search, so a company number from an earlier use does not carry into
            // the request unless a hook sets it again.
            BilCompHelper.BIl_COMP_NO = "";
            if (ButtonBeforeFind())
            {
                string conditionWhere = "";
                string il_conditionWhereTemp = "";
                // Without a base filter the always-true seed lets every fragment be appended
                // directly, so each fragment must begin with its own connector such as AND.
                if (ConditionWhere.Length > 0)
                {
                    conditionWhere += ConditionWhere;
                }
                else
                {
                    conditionWhere += " WHERE 1 = 1 ";
                }
                if (_ctc != null)
                {
                    for (int i = 0; i < _ctc.Count; i++)
                    {
                        ConditionType ct = _ctc[i];
                        // Resets the fragment before the hook so a value from the previous search
                        // is not reused.
                        ct.WhereStr = " ";
                        if (!GetWhereStr(ct) || string.IsNullOrEmpty(ct.WhereStr))
                        {
                            ct.MakeWhereStr();
                        }
                        il_conditionWhereTemp = ct.WhereStr;
                        conditionWhere+=il_conditionWhereTemp;
                    }
                }
                // Only the Find path combines condition values with the base filter.
                _bindingDataSource = GetDataSource(ConditionBody, CondtionBodyTableName, conditionWhere);
                if (this.m_OnBeforeBindData != null)
                {
                    this.m_OnBeforeBindData(_bindingDataSource);
                }
                BindingData(_bindingDataSource);
                // Reapplies the select-all state to the new rows, so a ticked "select all" stays
                // in effect after each search.
                ckAll_CheckedChanged(ckAll, null);
            }
		}
        //清空
        protected virtual void btnClear_Click(object sender, EventArgs e)
        {
            // Asks each condition to clear its own controls; the grid and its data are left
            // untouched.
            if (_ctc != null)
            {
                for (int i = 0; i < _ctc.Count; i++)
                {
                    _ctc[i].Clear();
                }
            }
        }
        //新增
		private void btnAdd_Click(object sender, EventArgs e)
        {
            // Add is delegated wholly to the hook; this form only refetches after a confirmed add
            // when RefreshDataSource is true.
            if (ButtonBeforeAdd(_addDefault))
			{
				if (RefreshDataSource)
				{
                    _bindingDataSource = GetDataSource(ConditionBody, CondtionBodyTableName, ConditionWhere);
                    BindingData(_bindingDataSource);
				}
			}
			else
			{
                DialogResult = DialogResult.Ignore;
			}
		}
        //编辑按钮
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // With no fetched data, Edit behaves exactly like Add.
            if (_bindingDataSource != null && _bindingDataSource.Tables.Count > 0 && _bindingDataSource.Tables.Contains(CondtionBodyTableName))
            {
                _dtReturn = RowSelect(cDataGrid1, _bindingDataSource, CondtionBodyTableName);
                Dictionary<string, string> editFields = new Dictionary<string, string>();
                if (_dtReturn != null && _dtReturn.Rows.Count > 0)
                {
                    // Key values come from the clone's PrimaryKey. Without a primary key the
                    // dictionary stays empty, and the later reselection matches nothing.
                    for (int i = 0; i < _dtReturn.PrimaryKey.Length; i++)
                    {
                        editFields[_dtReturn.PrimaryKey[i].ColumnName] = _dtReturn.Rows[0][_dtReturn.PrimaryKey[i].ColumnName].ToString();
                    }
                }
                if (ButtonBeforeEdit(editFields, _addDefault))
                {
                    if (RefreshDataSource)
                    {
                        _bindingDataSource = GetDataSource(ConditionBody, CondtionBodyTableName, ConditionWhere);
                        BindingData(_bindingDataSource);
                    }
                    // After a possible refetch, moves the grid back onto the edited row by its key
                    // values.
                    RowChecked(editFields, cDataGrid1);
                }
                else
                {
                    DialogResult = DialogResult.Retry;
                }
            }
            else
            {
                btnAdd_Click(btnAdd, e);
            }
        }
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Closing with OK lets the caller read the picked rows through SelectRow.
            _dtReturn = RowSelect(cDataGrid1, _bindingDataSource, CondtionBodyTableName);
            string checkString = ButtonBeforeSelect(_dtReturn.Select());
            if (checkString.Length == 0)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                CMessageBox.Show(checkString);
            }
        }
        private void btnSelect1_Click(object sender, EventArgs e)
        {
            // The hook is checked here and again inside OnQwinEditSelect, so an override runs
            // twice per click and must give the same answer both times.
            _dtReturn = RowSelect(cDataGrid1, _bindingDataSource, CondtionBodyTableName);
            string checkString = ButtonBeforeSelect(_dtReturn.Select());
            if (checkString.Length == 0)
            {
                OnQwinEditSelect();
            }
            else
            {
                CMessageBox.Show(checkString);
            }
        }

        /// <summary>
        /// 处理选择后的逻辑
        /// </summary>
        protected virtual void OnQwinEditSelect()
        {
            // Raises the selection event with copied rows while the form stays open. In
            // multi-select mode all checks are then cleared so the next pick starts empty.
            _dtReturn = RowSelect(cDataGrid1, _bindingDataSource, CondtionBodyTableName);
            DataRow[] drs = _dtReturn.Select();
            string checkString = ButtonBeforeSelect(drs);
            if (checkString.Length == 0)
            {
                CMQwinEditSelectEventArgs e1 = new CMQwinEditSelectEventArgs(drs);
                if (qwinEditSelect != null)
                {
                    qwinEditSelect(e1);
                }
                if (MutiSelect)
                {
                    DataView dv = ((CurrencyManager)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember]).List as DataView;
                    if (dv != null)
                    {
                        for (int i = 0; i < dv.Count; i++)
                        {
                            dv[i]["ROW_CHK"] = "F";
                        }
                    }
                }
            }
            else
            {
                CMessageBox.Show(checkString);
            }
        }
        //返回
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Closes with Cancel; the button is also the form's CancelButton, so Esc does the
            // same.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        //全选/全不选
        private void ckAll_CheckedChanged(object sender, EventArgs e)
        {
            // Writes "T" or "F": bool.ToString gives "True" or "False", which is uppercased and
            // cut to its first letter. Find calls this with a null EventArgs.
            if (MutiSelect && _bindingDataSource != null && _bindingDataSource.Tables.Contains(CondtionBodyTableName))
            {
                for (int i = 0; i < _bindingDataSource.Tables[CondtionBodyTableName].Rows.Count; i++)
                {
                    _bindingDataSource.Tables[CondtionBodyTableName].Rows[i]["ROW_CHK"] = ckAll.Checked.ToString().ToUpper().Substring(0, 1);
                }
            }
        }

        private void btnSaveDftCdn_Click(object sender, EventArgs e)
        {
            string checkString = ButtonBeforeSaveCndValue();
        }

        /// <summary>
        /// F5 runs Find even when the find button is hidden. F7 runs select-without-closing only
        /// while that button is visible and enabled. Every key still goes on to base processing
        /// afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!DesignMode)
            {
                if (keyData == Keys.F5)
                {
                    btnFind_Click(btnFind, EventArgs.Empty);
                }
                if (keyData == Keys.F7 && btnSelect1.Visible && btnSelect1.Enabled)
                {
                    btnSelect1_Click(btnSelect1, EventArgs.Empty);
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }


        /// <summary>
        /// Decimal digit settings are applied before the subclass hook sees the refresh.
        /// </summary>
        private void cDataGrid1_BeforeRefresh(object sender, EventArgs e)
        {
            CDataGridSetupHelper.SetBillDecimalDigits(cDataGrid1);
            DataGrid_BeforeRefresh(sender, e);
        }

        /// <summary>
        /// Order after a refresh is external handler, then subclass hook, then fixed widths: 40 px
        /// for ROW_CHK and name_length for NAME, which override any earlier width for those two
        /// columns.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            if (MutiSelect)
            {
                CGridBoolColumn col = (CGridBoolColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["ROW_CHK"];
            }
            if (this.m_OnDataGridAfterRefresh != null)
            {
                this.m_OnDataGridAfterRefresh(this, this.cDataGrid1);
            }
            DataGrid_AfterRefresh(sender, e);
            if (MutiSelect)
            {
                cDataGrid1.DBGridTableStyle.GridColumnStyles["ROW_CHK"].Width = 40;
            }
            if (name_length != 0 && cDataGrid1.DBGridTableStyle.GridColumnStyles.Contains("NAME"))
            {
                cDataGrid1.DBGridTableStyle.GridColumnStyles["NAME"].Width = name_length;
            }
        }

        /// <summary>
        /// Only in single-select mode a double-click selects the current row and runs the
        /// select-and-close path, so the dialog ends with OK if ButtonBeforeSelect allows it.
        /// </summary>
        private void cDataGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!MutiSelect)
            {
                int position = -1;
                position = this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Position;
                if (position != -1)
                {
                    cDataGrid1.Select(position);
                    btnSelect_Click(btnSelect, null);
                }
            }
        }
        /// <summary>
        /// 屏蔽其他列的点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            // In multi-select mode every cell outside ROW_CHK is made non-editable, so clicks can
            // only toggle the check column.
            if (MutiSelect)
            {
                if (e.ColumnName != "ROW_CHK")
                {
                    e.EnableCellValue = false;
                }
            }
        }

        /// <summary>
        /// NAME字段宽度
        /// </summary>
        public int Name_length
        {
            // Zero switches off the NAME column width override.
            set { name_length = value; }
            get { return name_length; }
        }

        /// <summary>
        /// Forwards the grid's custom-field loading to any external handler, together with this
        /// form and the grid.
        /// </summary>
        private void cDataGrid1_LoadCustomFields(object sender, EventArgs e)
        {
            if (this.m_OnDataGridLoadCustomFields != null)
            {
                this.m_OnDataGridLoadCustomFields(this, this.cDataGrid1);
            }
        }

        #endregion

        #region "【布局】条件项"

        #region "客户条件项"

        #endregion

        #endregion

        #region CMQwinEdit 设计器支持接口方法及属性及其他公用支持

        /// <summary>
        /// 实现自定义设计器界面
        /// </summary>
        /// <param name="desContainer"></param>
        /// <param name="actionStatus"></param>
        public void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus)
        {
        }
        /// <summary>
        /// 返回容器控件
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.Control GetContainer()
        {
            // The grid is the container handed to design and view helpers.
            return cDataGrid1;
        }
        /// <summary>
        /// 返回设计界面容器
        /// </summary>
        /// <returns></returns>
        public DesContainerControl GetDesignView()
        {
            // Builds the design surface from the grid through DesManagement.
            return DesManagement.ConvertFromDataGrid(cDataGrid1);
        }
        #endregion
  
        /// <summary>
        /// 获取含有自定义字段的自定义控件
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        protected  System.Windows.Forms.Control[] GetConditionControl(string fieldName)
        {
            // Returns the controls of the condition with the given field name, or null when none
            // matches; _ctc keeps one entry per field name.
            System.Windows.Forms.Control[] c=null  ;
            if (_ctc != null)
            {
                for (int i = 0; i < _ctc.Count; i++)
                {
                    if (_ctc[i].FieldName == fieldName)
                    {
                        c = _ctc[i].GetControl();
                    }
                }
            }
            return c;
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only during an explicit dispose, then lets the base
            // form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new Priratec.Windows.Forms.CPanel();
            this.btnSelect1 = new Priratec.Windows.Forms.CButtonXP();
            this.btnAdd = new Priratec.Windows.Forms.CButtonXP();
            this.btnEdit = new Priratec.Windows.Forms.CButtonXP();
            this.btnSelect = new Priratec.Windows.Forms.CButtonXP();
            this.btnReturn = new Priratec.Windows.Forms.CButtonXP();
            this.ckbMTNXB = new Priratec.Windows.Forms.CCheckBox();
            this.pnlTop = new Priratec.Windows.Forms.CPanel();
            this.gbCondition = new Priratec.Windows.Forms.CGroupBox();
            this.pnlTopCondition = new Priratec.Windows.Forms.CPanel();
            this.tlpTopCondition = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTopTitle = new Priratec.Windows.Forms.CPanel();
            this.pnlTopButtons = new Priratec.Windows.Forms.CPanel();
            this.btnSaveDftCdn = new Priratec.Windows.Forms.CButtonXP();
            this.btnClear = new Priratec.Windows.Forms.CButtonXP();
            this.ckAll = new Priratec.Windows.Forms.CCheckBox();
            this.btnFind = new Priratec.Windows.Forms.CButtonXP();
            this.pnlFill = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.gbCondition.SuspendLayout();
            this.pnlTopCondition.SuspendLayout();
            this.pnlTopButtons.SuspendLayout();
            this.pnlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlBottom.Controls.Add(this.btnSelect1);
            this.pnlBottom.Controls.Add(this.btnAdd);
            this.pnlBottom.Controls.Add(this.btnEdit);
            this.pnlBottom.Controls.Add(this.btnSelect);
            this.pnlBottom.Controls.Add(this.btnReturn);
            this.pnlBottom.Controls.Add(this.ckbMTNXB);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 334);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(556, 34);
            this.pnlBottom.TabIndex = 5;
            // 
            // btnSelect1
            // 
            this.btnSelect1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSelect1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect1.Enabled = false;
            this.btnSelect1.Location = new System.Drawing.Point(262, 5);
            this.btnSelect1.Name = "btnSelect1";
            this.btnSelect1.Size = new System.Drawing.Size(117, 24);
            this.btnSelect1.TabIndex = 5;
            this.btnSelect1.Text = "F7 选取[不返回]";
            this.btnSelect1.UseVisualStyleBackColor = true;
            this.btnSelect1.Click += new System.EventHandler(this.btnSelect1_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Location = new System.Drawing.Point(5, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(85, 24);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(92, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(85, 24);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "编辑";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.BtnStyle = Priratec.Windows.Forms.XPStyle.Orange;
            this.btnSelect.Enabled = false;
            this.btnSelect.Location = new System.Drawing.Point(381, 5);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(85, 24);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "F8 选取";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnReturn.Location = new System.Drawing.Point(468, 5);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(85, 24);
            this.btnReturn.TabIndex = 3;
            this.btnReturn.Text = "ESC 返回";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // ckbMTNXB
            // 
            this.ckbMTNXB.AutoSize = true;
            this.ckbMTNXB.Location = new System.Drawing.Point(6, 8);
            this.ckbMTNXB.Name = "ckbMTNXB";
            this.ckbMTNXB.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ckbMTNXB.Size = new System.Drawing.Size(101, 21);
            this.ckbMTNXB.TabIndex = 4;
            this.ckbMTNXB.Text = "MTNXB使用";
            this.ckbMTNXB.UseCompatibleTextRendering = true;
            this.ckbMTNXB.UseVisualStyleBackColor = true;
            this.ckbMTNXB.Visible = false;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTop.Controls.Add(this.gbCondition);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(556, 113);
            this.pnlTop.TabIndex = 1;
            // 
            // gbCondition
            // 
            this.gbCondition.Controls.Add(this.pnlTopCondition);
            this.gbCondition.Controls.Add(this.pnlTopTitle);
            this.gbCondition.Controls.Add(this.pnlTopButtons);
            this.gbCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCondition.Location = new System.Drawing.Point(0, 0);
            this.gbCondition.Name = "gbCondition";
            this.gbCondition.Size = new System.Drawing.Size(556, 113);
            this.gbCondition.TabIndex = 0;
            this.gbCondition.TabStop = false;
            this.gbCondition.Text = "[－]";
            this.gbCondition.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gbCondition_MouseClick);
            this.gbCondition.Enter += new System.EventHandler(this.gbCondition_Enter);
            // 
            // pnlTopCondition
            // 
            this.pnlTopCondition.AutoScroll = true;
            this.pnlTopCondition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTopCondition.Controls.Add(this.tlpTopCondition);
            this.pnlTopCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTopCondition.Location = new System.Drawing.Point(84, 18);
            this.pnlTopCondition.Name = "pnlTopCondition";
            this.pnlTopCondition.Size = new System.Drawing.Size(353, 92);
            this.pnlTopCondition.TabIndex = 2;
            // 
            // tlpTopCondition
            // 
            this.tlpTopCondition.ColumnCount = 6;
            this.tlpTopCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopCondition.Location = new System.Drawing.Point(27, 12);
            this.tlpTopCondition.Name = "tlpTopCondition";
            this.tlpTopCondition.RowCount = 8;
            this.tlpTopCondition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopCondition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopCondition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopCondition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopCondition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopCondition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopCondition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopCondition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopCondition.Size = new System.Drawing.Size(72, 38);
            this.tlpTopCondition.TabIndex = 0;
            // 
            // pnlTopTitle
            // 
            this.pnlTopTitle.AutoScroll = true;
            this.pnlTopTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTopTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTopTitle.Location = new System.Drawing.Point(3, 18);
            this.pnlTopTitle.Name = "pnlTopTitle";
            this.pnlTopTitle.Size = new System.Drawing.Size(81, 92);
            this.pnlTopTitle.TabIndex = 1;
            // 
            // pnlTopButtons
            // 
            this.pnlTopButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTopButtons.Controls.Add(this.btnSaveDftCdn);
            this.pnlTopButtons.Controls.Add(this.btnClear);
            this.pnlTopButtons.Controls.Add(this.ckAll);
            this.pnlTopButtons.Controls.Add(this.btnFind);
            this.pnlTopButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopButtons.Location = new System.Drawing.Point(437, 18);
            this.pnlTopButtons.Name = "pnlTopButtons";
            this.pnlTopButtons.Size = new System.Drawing.Size(116, 92);
            this.pnlTopButtons.TabIndex = 3;
            // 
            // btnSaveDftCdn
            // 
            this.btnSaveDftCdn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSaveDftCdn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnSaveDftCdn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSaveDftCdn.Location = new System.Drawing.Point(82, 3);
            this.btnSaveDftCdn.Name = "btnSaveDftCdn";
            this.btnSaveDftCdn.Size = new System.Drawing.Size(20, 22);
            this.btnSaveDftCdn.TabIndex = 1;
            this.btnSaveDftCdn.Text = "V ";
            this.btnSaveDftCdn.Click += new System.EventHandler(this.btnSaveDftCdn_Click);
            // 
            // btnClear
            // 
            this.btnClear.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(10, 31);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(70, 22);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // ckAll
            // 
            this.ckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ckAll.AutoSize = true;
            this.ckAll.Location = new System.Drawing.Point(48, 66);
            this.ckAll.Name = "ckAll";
            this.ckAll.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ckAll.Size = new System.Drawing.Size(55, 21);
            this.ckAll.TabIndex = 3;
            this.ckAll.Text = "全选";
            this.ckAll.UseCompatibleTextRendering = true;
            this.ckAll.UseVisualStyleBackColor = true;
            this.ckAll.CheckedChanged += new System.EventHandler(this.ckAll_CheckedChanged);
            // 
            // btnFind
            // 
            this.btnFind.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnFind.Location = new System.Drawing.Point(10, 3);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(70, 22);
            this.btnFind.TabIndex = 0;
            this.btnFind.Text = "F5 查找";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // pnlFill
            // 
            this.pnlFill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlFill.Controls.Add(this.cDataGrid1);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 113);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(556, 221);
            this.pnlFill.TabIndex = 4;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoColumnWidth = true;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.Size = new System.Drawing.Size(556, 221);
            this.cDataGrid1.TabIndex = 0;
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.BeforeRefresh += new System.EventHandler(this.cDataGrid1_BeforeRefresh);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cDataGrid1.LoadCustomFields += new System.EventHandler(this.cDataGrid1_LoadCustomFields);
            this.cDataGrid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cDataGrid1_MouseDoubleClick);
            // 
            // CMQwinEdit
            // 
            this.AcceptButton = this.btnSelect;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnReturn;
            this.ClientSize = new System.Drawing.Size(556, 368);
            this.Controls.Add(this.pnlFill);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMQwinEdit";
            this.ShowIcon = false;
            this.Text = "MTNQwinEdit";
            this.Load += new System.EventHandler(this.CMQwinEdit_Load);
            this.Shown += new System.EventHandler(this.CMQwinEdit_Shown);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.gbCondition.ResumeLayout(false);
            this.pnlTopCondition.ResumeLayout(false);
            this.pnlTopButtons.ResumeLayout(false);
            this.pnlTopButtons.PerformLayout();
            this.pnlFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }



}
