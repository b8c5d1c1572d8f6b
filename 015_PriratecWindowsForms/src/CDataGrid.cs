/*
 * A WinForms DataGrid that binds one DataSet table and builds its own column styles. RefreshDBGrid
 * raises LoadCustomFields and BeforeRefresh, binds, and calls RefreshDBGridColumnInfo. That method
 * turns DisplayFields, HideFields and StyleFields into a table style, ColumnStylesInfo entries and
 * the header context menu. Back in RefreshDBGrid, the allow flags, sort and PrepareView are
 * applied to the bound DataView, the auto-number handler is hooked, and AfterRefresh is raised.
 * Clicking a header menu item rewrites DisplayFields and rebuilds the columns. QueryGrid is a
 * read-only subclass that stores a row filter for PrepareView and copies the chosen rows out into
 * new DataSets.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Windows.Forms.Collections;

namespace Priratec.Windows.Forms
{
    public delegate void GridDoubleClickEventHandler(object sender, GridDoubleClickEventArgs e);
    public delegate void DisplayFieldChangedEventHandler(object sender, CDisplayFieldEventArgs e);
    /// <summary>
    /// Its signature matches QueryGrid.BindDataSource and SetDataGridValue, so either can be passed
    /// as this delegate.
    /// </summary>
    public delegate void DataSetParamsHandler(DataSet dataSet, Hashtable parameters);

    /// <summary>
    /// DataGrid bound to one table of a DataSet ("TABLE" or "TABLE.RELATION" in DataMember). The
    /// shown columns come from DisplayFields ("\n" list; all columns when empty) less HideFields,
    /// each as a CGridTextBoxColumn (CGridImageColumn for byte[]), described in ColumnStylesInfo.
    /// The other columns not in HideFields get a style of width 0 that a screen may widen.
    /// StyleFields ("COL=B\nCOL2=Q_QWIN") picks the kind: B check box (T/F for text columns),
    /// C combo box, D date, Q_&lt;query window&gt; text box with a query button.
    /// </summary>
    public class CDataGrid : DataGrid
    {
        private string _displayFields = string.Empty;
        private string _hideFields = string.Empty;
        private string _styleFields = string.Empty;
        private string _sortFields = string.Empty;
        private string _groupFields = string.Empty;
        private string _resourceID = string.Empty;
        /// <summary>
        /// When false and AutoColumnWidth is also false, GetInitialWidth skips measuring and gives
        /// each shown column 75 pixels.
        /// </summary>
        private bool _initWidth = true;
        private bool _inCellAutoComplete;
        private bool _autoFillWidth;
        private bool _autoColumnWidth;
        private bool _disableGetColumnStylesInfo;
        private bool _multiSelect = true;
        private bool _entireRow;
        private bool _paintRowNum;
        private bool _showRowHeaderCheckBox;
        private bool _hasContentMenu = true;
        private bool _allowNew = true;
        private bool _allowDelete = true;
        private bool _allowEdit = true;
        private bool _increment;
        /// <summary>
        /// Read when each new row is created, so changing it needs no re-hooking; a table without
        /// this column gets no number.
        /// </summary>
        private string _incrementField = "ITM";
        private bool _pkIsValid = true;
        /// <summary>
        /// Explicit table name; while it is null or empty, the TableID getter derives the name from
        /// DataMember on every read.
        /// </summary>
        private string _tableID;
        /// <summary>
        /// Remembered so that ResetIncrementValue can unhook its TableNewRow handler before hooking
        /// the next table; otherwise the old table would keep numbering rows and repeated refreshes
        /// would subscribe twice.
        /// </summary>
        private DataTable _incrementTable;
        private int _popupMenuItems = 15;
        private EGridCellMove _cellMove = EGridCellMove.None;
        private DataGridTableStyle _tableStyle;
        /// <summary>
        /// Cleared and refilled on each RefreshDBGridColumnInfo call, with one entry per table
        /// column not in HideFields, zero-width columns included, in grid column order.
        /// </summary>
        private readonly CColumnStyleInfoCollection _columnStylesInfo = new CColumnStyleInfoCollection();
        private readonly ContextMenu _headerCtxMenu = new ContextMenu();
        private readonly System.Collections.Generic.Dictionary<string, string> _resourceTable = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>Rights of the screen (Field = column rights apply).</summary>
        public Priratec.Common.CommonVar.Rights.AdvanceRights FormRights;

        /// <summary>Licence module of the screen (number formats).</summary>
        public int LicenseModule;

        /// <summary>
        /// BeforeRefresh fires after LoadCustomFields and before the binding changes; AfterRefresh
        /// fires once the view has its flags, sort and PrepareView applied.
        /// </summary>
        public event EventHandler BeforeRefresh;
        public event EventHandler AfterRefresh;
        public event EventHandler AfterCreateTableStyle;
        public event EventHandler AfterSort;
        public event EventHandler AfterCreateHeaderContextMenu;
        public event EventHandler ShowAdvancedDlg;
        public event GridEnableEventHandler EnableRow;
        /// <summary>Raised when the user presses Delete on selected rows; a handler that sets IsHandled
        /// deletes them itself (DeleteRows), otherwise the grid deletes them.</summary>
        public event GridRowDeleteEventHandler DBGridCustomRowDelete;
        /// <summary>Raised at the start of RefreshDBGrid so that screens can add their own fields.</summary>
        public event EventHandler LoadCustomFields;
        public event GridDoubleClickEventHandler DBGridRowDoubleClick;
        public event GridDoubleClickEventHandler DBGridRowHeaderDoubleClick;
        public event GridDoubleClickEventHandler DBGridCellDoubleClick;
        public event GridDoubleClickEventHandler DBGridColumnHeaderDoubleClick;
        public event DisplayFieldChangedEventHandler DisplayFieldChanged;

        public CDataGrid()
        {
            FormRights.Field = true;
        }

        #region properties
        /// <summary>
        /// The field-list properties turn null into an empty string, so the parsing code never
        /// meets null. DisplayFields and HideFields names may be split by newlines or commas.
        /// </summary>
        [Category("OnlineERP"), DefaultValue("")]
        public string DisplayFields { get { return _displayFields; } set { _displayFields = value ?? string.Empty; } }

        [Category("OnlineERP"), DefaultValue("")]
        public string HideFields { get { return _hideFields; } set { _hideFields = value ?? string.Empty; } }

        [Category("OnlineERP"), DefaultValue("")]
        public string StyleFields { get { return _styleFields; } set { _styleFields = value ?? string.Empty; } }

        /// <summary>Sort order, "COL|D\nCOL2|A" (or plain column names).</summary>
        [Category("OnlineERP"), DefaultValue("")]
        public string SortFields { get { return _sortFields; } set { _sortFields = value ?? string.Empty; } }

        [Category("OnlineERP"), DefaultValue("")]
        public string GroupFields { get { return _groupFields; } set { _groupFields = value ?? string.Empty; } }

        [Category("OnlineERP"), DefaultValue("")]
        public string ResourceID { get { return _resourceID; } set { _resourceID = value ?? string.Empty; } }

        [Category("OnlineERP"), DefaultValue(true)] public bool InitWidth { get { return _initWidth; } set { _initWidth = value; } }
        [Category("OnlineERP"), DefaultValue(false)] public bool InCellAutoComplete { get { return _inCellAutoComplete; } set { _inCellAutoComplete = value; } }
        [Category("OnlineERP"), DefaultValue(false)] public bool AutoFillWidth { get { return _autoFillWidth; } set { _autoFillWidth = value; } }
        [Category("OnlineERP"), DefaultValue(false)] public bool AutoColumnWidth { get { return _autoColumnWidth; } set { _autoColumnWidth = value; } }
        [Category("OnlineERP"), DefaultValue(false)] public bool DisableGetColumnStylesInfo { get { return _disableGetColumnStylesInfo; } set { _disableGetColumnStylesInfo = value; } }
        [Category("OnlineERP"), DefaultValue(true)] public bool MultiSelect { get { return _multiSelect; } set { _multiSelect = value; } }
        [Category("OnlineERP"), DefaultValue(false)] public bool EntireRow { get { return _entireRow; } set { _entireRow = value; } }
        [Category("OnlineERP"), DefaultValue(false)] public bool PaintRowNum { get { return _paintRowNum; } set { _paintRowNum = value; Invalidate(); } }
        [Category("OnlineERP"), DefaultValue(false)] public bool ShowRowHeaderCheckBox { get { return _showRowHeaderCheckBox; } set { _showRowHeaderCheckBox = value; Invalidate(); } }
        [Category("OnlineERP"), DefaultValue(true)] public bool HasContentMenu { get { return _hasContentMenu; } set { _hasContentMenu = value; } }
        /// <summary>
        /// Zero or negative values fall back to 15, so the modulo in BuildHeaderMenu never divides
        /// by zero.
        /// </summary>
        [Category("OnlineERP"), DefaultValue(15)] public int PopupMenuItems { get { return _popupMenuItems; } set { _popupMenuItems = value <= 0 ? 15 : value; } }
        [Category("OnlineERP")] public EGridCellMove CellMove { get { return _cellMove; } set { _cellMove = value; } }

        /// <summary>New rows get IncrementField = largest value + 1.</summary>
        [Category("OnlineERP"), DefaultValue(false)] public bool Increment { get { return _increment; } set { _increment = value; } }
        [Category("OnlineERP"), DefaultValue("ITM")] public string IncrementField { get { return _incrementField; } set { _incrementField = value ?? string.Empty; } }
        /// <summary>Whether the table's primary key is kept as a valid (checked) column set.</summary>
        [Category("OnlineERP"), DefaultValue(true)] public bool PKIsValid { get { return _pkIsValid; } set { _pkIsValid = value; } }

        [Browsable(false)]
        public DataGridTableStyle DBGridTableStyle { get { return _tableStyle; } set { _tableStyle = value; } }

        [Browsable(false)]
        public CColumnStyleInfoCollection ColumnStylesInfo { get { return _columnStylesInfo; } }

        /// <summary>Layout kept with the grid by its owner (the designer's DesDataGrid).</summary>
        [Browsable(false)]
        public object ExtendedValue { get; set; }

        /// <summary>Column name → caption found in the resources for ResourceID.</summary>
        [Browsable(false)]
        public System.Collections.Generic.Dictionary<string, string> ResourceTable { get { return _resourceTable; } }

        [Browsable(false)]
        public ContextMenu HeaderCtxMenu { get { return _headerCtxMenu; } }

        /// <summary>Name of the table the grid shows (the child table when DataMember follows a relation).</summary>
        [Browsable(false)]
        public string TableID
        {
            set { _tableID = value; }
            get
            {
                // An explicitly set name wins over anything derived from the binding.
                if (!string.IsNullOrEmpty(_tableID))
                    return _tableID;
                string member = DataMember ?? string.Empty;
                // Example: DataMember "ORDER.ORDER_LINE", with relation ORDER_LINE whose child
                // table is LINES, walks ORDER → LINES and returns "LINES".
                string[] parts = member.Split('.');
                DataSet ds = DataSource as DataSet;
                // Unbound, or the first part is not a table: the text after the last dot is
                // returned as is.
                if (ds == null || ds.Tables[parts[0]] == null)
                    return parts[parts.Length - 1];
                DataTable table = ds.Tables[parts[0]];
                for (int i = 1; i < parts.Length; i++)
                {
                    // A part that names no relation leaves the current table unchanged, and the
                    // walk continues with the next part.
                    DataRelation relation = ds.Relations[parts[i]];
                    if (relation != null)
                        table = relation.ChildTable;
                }
                return table.TableName;
            }
        }
        #endregion

        #region data view helpers
        private CurrencyManager GetCurrencyManager()
        {
            if (DataSource == null || BindingContext == null)
                return null;
            // The binding context creates or returns the manager for this DataSource/DataMember
            // pair, the same one the grid itself navigates with.
            return (CurrencyManager)BindingContext[DataSource, DataMember];
        }

        /// <summary>The view the grid shows (null when unbound).</summary>
        public DataView GetDataView()
        {
            CurrencyManager cm = GetCurrencyManager();
            return cm == null ? null : cm.List as DataView;
        }

        /// <summary>Deletes the selected rows (or the current row when none is selected) of the bound view.</summary>
        public void DeleteRows()
        {
            // Rows are gathered first and deleted afterwards, because deleting while walking the
            // indexes would shift the rows still to be checked out of the view.
            CurrencyManager cm = DataSource == null ? null : BindingContext[DataSource, DataMember] as CurrencyManager;
            if (cm == null || cm.Count == 0) return;
            System.Collections.Generic.List<DataRowView> rows = new System.Collections.Generic.List<DataRowView>();
            for (int i = 0; i < cm.Count; i++)
                if (IsSelected(i) && cm.List[i] is DataRowView) rows.Add((DataRowView)cm.List[i]);
            // With nothing selected, only the current row goes; an empty list or no position
            // deletes nothing.
            if (rows.Count == 0 && cm.Position >= 0 && cm.Current is DataRowView) rows.Add((DataRowView)cm.Current);
            foreach (DataRowView row in rows) row.Delete();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only the Delete key is intercepted, and only when a handler exists and the grid is
            // editable. A handler that leaves IsHandled false lets the base DataGrid process the
            // key as usual.
            if (keyData == Keys.Delete && DBGridCustomRowDelete != null && !ReadOnly)
            {
                GridRowDeleteEventArgs e = new GridRowDeleteEventArgs();
                DBGridCustomRowDelete(this, e);
                if (e.IsHandled) return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>The grid's horizontal scroll bar.</summary>
        public ScrollBar GetHorScrollBar()
        {
            return HorizScrollBar;
        }

        public void AllowNew(bool allow)
        {
            // The flag is kept so that RefreshDBGrid applies it to the new view after each
            // rebinding; a view already bound changes at once.
            _allowNew = allow;
            DataView view = GetDataView();
            if (view != null) view.AllowNew = allow;
        }

        public void AllowDelete(bool allow)
        {
            _allowDelete = allow;
            DataView view = GetDataView();
            if (view != null) view.AllowDelete = allow;
        }

        public void AllowEdit(bool allow)
        {
            _allowEdit = allow;
            DataView view = GetDataView();
            if (view != null) view.AllowEdit = allow;
        }

        /// <summary>Area where a cell does not start editing (none).</summary>
        public Rectangle EditableRegion()
        {
            return Rectangle.Empty;
        }

        /// <summary>
        /// Returns the same empty rectangle as EditableRegion.
        /// </summary>
        public Rectangle cvd()
        {
            return EditableRegion();
        }

        /// <summary>
        /// Public wrapper so that code outside the grid can call the protected
        /// DataGrid.ColumnStartedEditing.
        /// </summary>
        public new void ColumnStartedEditing(Rectangle bounds)
        {
            base.ColumnStartedEditing(bounds);
        }

        /// <summary>Mouse wheel turned over a cell editor scrolls the grid.</summary>
        public void ForwardControlMouseWheelMessage(MouseEventArgs e)
        {
            OnMouseWheel(e);
        }

        public static string GetColumnHeaderText(CColumnStyleInfo info)
        {
            if (info == null)
                return string.Empty;
            // Unite headers join the two texts with no separator: UniteText "Tax" and HeaderText
            // "Rate" give "TaxRate". Without UniteText, only HeaderText is shown.
            if (info.ColumnHeaderType == EColumnHeaderType.Unite && !string.IsNullOrEmpty(info.UniteText))
                return info.UniteText + info.HeaderText;
            return info.HeaderText;
        }

        private static string[] SplitFields(string fields)
        {
            ArrayList list = new ArrayList();
            // Splits on both newline and comma and trims each name; empty pieces are dropped, so
            // "A, B\n\nC" gives A, B, C.
            foreach (string f in (fields ?? string.Empty).Split('\n', ','))
            {
                string name = f.Trim();
                if (name.Length > 0)
                    list.Add(name);
            }
            return (string[])list.ToArray(typeof(string));
        }

        /// <summary>DataView sort text from SortFields ("COL|D" = descending).</summary>
        internal static string GetSortExpression(string sortFields, DataTable table)
        {
            ArrayList parts = new ArrayList();
            foreach (string f in (sortFields ?? string.Empty).Split('\n'))
            {
                string[] p = f.Trim().Split('|');
                // Names are not trimmed after the split, and names the table lacks are skipped;
                // with a null table every name is kept.
                if (p[0].Length == 0 || (table != null && !table.Columns.Contains(p[0])))
                    continue;
                // Example: "NAME|D\nCODE\nQTY|a" gives "NAME DESC,CODE,QTY", because only D (any
                // case) means descending.
                parts.Add(p.Length > 1 && p[1].Trim().ToUpper() == "D" ? p[0] + " DESC" : p[0]);
            }
            return string.Join(",", (string[])parts.ToArray(typeof(string)));
        }
        #endregion

        #region refresh
        /// <summary>Binds the grid to the DataSet and builds the column styles.</summary>
        public void RefreshDBGrid(DataSet dataSet)
        {
            // Custom fields are loaded before binding so that the column styles built below
            // include them.
            if (LoadCustomFields != null)
                LoadCustomFields(this, EventArgs.Empty);
            if (BeforeRefresh != null)
                BeforeRefresh(this, EventArgs.Empty);
            // Rebinds with the current DataMember, so a DataMember set beforehand chooses the
            // table; the steps below need this binding.
            SetDataBinding(dataSet, DataMember);
            RefreshDBGridColumnInfo();
            DataView view = GetDataView();
            if (view != null)
            {
                // A read-only grid only keeps its own editing closed; the screen still adds and deletes rows through the view.
                view.AllowNew = _allowNew;
                view.AllowDelete = _allowDelete;
                view.AllowEdit = _allowEdit;
                // The sort is rebuilt from SortFields on every refresh, which replaces any sort
                // the user made by clicking headers.
                view.Sort = GetSortExpression(_sortFields, view.Table);
                // PrepareView runs after the flags and sort, so an override such as the QueryGrid
                // row filter works on the final view.
                PrepareView(view);
                // The view's table may differ after rebinding, so the new-row handler moves to it.
                ResetIncrementValue();
            }
            if (AfterRefresh != null)
                AfterRefresh(this, EventArgs.Empty);
        }

        /// <summary>
        /// Follows the bound table again for Increment: each new row gets IncrementField set to the
        /// largest value in the table plus one.
        /// </summary>
        public void ResetIncrementValue()
        {
            if (_incrementTable != null)
                _incrementTable.TableNewRow -= IncrementTable_TableNewRow;
            DataView view = GetDataView();
            _incrementTable = view == null ? null : view.Table;
            if (_incrementTable != null)
                _incrementTable.TableNewRow += IncrementTable_TableNewRow;
        }

        private void IncrementTable_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            DataTable table = e.Row.Table;
            // Increment is checked here rather than when hooking, so switching it takes effect on
            // the next new row.
            if (!_increment || string.IsNullOrEmpty(_incrementField) || !table.Columns.Contains(_incrementField))
                return;
            int max = 0;
            // TableNewRow fires from NewRow before the row is added to Rows, so the new row itself
            // is not counted.
            foreach (DataRow row in table.Rows)
            {
                // Deleted rows are skipped because reading their current values throws.
                if (row.RowState == DataRowState.Deleted)
                    continue;
                int value;
                // Values that are not integers, such as DBNull or text, are ignored. For example
                // 3, 7 and DBNull give 8, and an empty table gives 1.
                if (int.TryParse(Convert.ToString(row[_incrementField]), out value) && value > max)
                    max = value;
            }
            e.Row[_incrementField] = max + 1;
        }

        /// <summary>Last changes to the bound view before AfterRefresh.</summary>
        protected virtual void PrepareView(DataView view)
        {
        }

        /// <summary>Rebuilds the table style and ColumnStylesInfo from DisplayFields/HideFields.</summary>
        public void RefreshDBGridColumnInfo()
        {
            DataSet ds = DataSource as DataSet;
            // Looks the table up by TableID first, so DataMember paths through relations resolve
            // to the child table; otherwise it uses the bound view's table.
            DataTable table = ds == null ? null : ds.Tables[TableID];
            if (table == null)
            {
                DataView dv = GetDataView();
                table = dv == null ? null : dv.Table;
            }
            if (table == null)
                return;

            ArrayList hidden = new ArrayList(SplitFields(_hideFields));
            string[] shown = SplitFields(_displayFields);
            // Column order is the DisplayFields order first, then the remaining table columns in
            // table order. DisplayFields names the table lacks are dropped later by the null
            // column check.
            ArrayList all = new ArrayList(shown);
            foreach (DataColumn c in table.Columns)
                if (!all.Contains(c.ColumnName))
                    all.Add(c.ColumnName);
            string[] fields = (string[])all.ToArray(typeof(string));
            System.Collections.Generic.Dictionary<string, string> kinds = new System.Collections.Generic.Dictionary<string, string>();
            // Each "NAME=KIND" line maps NAME to KIND, both trimmed, splitting at the first '='.
            // Lines starting with '=' or without one are skipped, and a later line for the same
            // name wins.
            foreach (string pair in (_styleFields ?? string.Empty).Split('\n'))
                if (pair.IndexOf('=') > 0)
                    kinds[pair.Substring(0, pair.IndexOf('=')).Trim()] = pair.Substring(pair.IndexOf('=') + 1).Trim();

            DataGridTableStyle style = new DataGridTableStyle();
            style.MappingName = table.TableName;
            // The new table style takes the grid's ReadOnly, row header width and header colour at
            // the time of the call; later grid changes do not reach it until the next rebuild.
            style.ReadOnly = ReadOnly;
            style.RowHeaderWidth = RowHeaderWidth;
            style.HeaderForeColor = HeaderForeColor;
            if (RowHeadersVisible == false)
                style.RowHeadersVisible = false;
            _columnStylesInfo.Clear();
            foreach (string field in fields)
            {
                DataColumn column = table.Columns[field];
                // HideFields columns get no style or info entry at all, unlike the other
                // undisplayed columns, which get width 0.
                if (column == null || hidden.Contains(field))
                    continue;
                DataGridColumnStyle col;
                string kind = kinds.ContainsKey(field) ? kinds[field] : string.Empty;
                // The data type is checked before the StyleFields kind, so byte[] and bool columns
                // ignore any kind given for them.
                if (column.DataType == typeof(byte[]))
                    col = new CGridImageColumn();
                else if (column.DataType == typeof(bool))
                    col = new CGridBoolColumn();
                else if (kind == "B")
                {
                    // Kind B stores the strings "T"/"F" in a non-bool column, and null is not
                    // offered as a third state.
                    CGridBoolColumn check = new CGridBoolColumn { TrueValue = "T", FalseValue = "F", AllowNull = false };
                    // Cell enabling is forwarded to the grid's EnableRow with the grid as sender,
                    // so one handler serves every check and text column.
                    check.EnableCell += delegate(object s, GridEnableEventArgs e)
                    {
                        if (EnableRow != null)
                            EnableRow(this, e);
                    };
                    col = check;
                }
                else if (kind == "C")
                    col = new CGridComboColumn();
                else
                {
                    CGridTextBoxColumn text = column.DataType == typeof(DateTime) || kind == "D" ? new CGridDateTimeColumn() : new CGridTextBoxColumn();
                    // A Q kind replaces the text or date column with the button column, so Q wins
                    // over D. "Q_QWIN" sets QueryWinID to "QWIN", while a bare "Q" leaves it
                    // empty.
                    if (kind.StartsWith("Q"))
                    {
                        CGridTextBox4ButtonColumn query = new CGridTextBox4ButtonColumn();
                        query.Editor.QueryWinID = kind.StartsWith("Q_") ? kind.Substring(2) : string.Empty;
                        text = query;
                    }
                    // Decimal and double get decimal input, and int gets Int32 input. DateTime
                    // columns instead get the "yyyy-MM-dd" display format.
                    if (column.DataType == typeof(decimal) || column.DataType == typeof(double))
                        text.TextDataType = EDataType.DTDecimal;
                    else if (column.DataType == typeof(int))
                        text.TextDataType = EDataType.DTInt32;
                    else if (column.DataType == typeof(DateTime))
                        text.Format = "yyyy-MM-dd";
                    text.EnableCell += delegate(object s, GridEnableEventArgs e)
                    {
                        if (EnableRow != null)
                            EnableRow(this, e);
                    };
                    col = text;
                }
                col.MappingName = column.ColumnName;
                col.HeaderText = GetResourceText(column.ColumnName);
                // Columns from DisplayFields, or every column when DisplayFields is empty, get a
                // measured width; the rest get width 0 and so start hidden.
                col.Width = Array.IndexOf(shown, field) >= 0 || shown.Length == 0 ? GetInitialWidth(col.HeaderText, table, column) : 0;
                col.NullText = string.Empty;
                style.GridColumnStyles.Add(col);

                CColumnStyleInfo info = new CColumnStyleInfo(column.ColumnName);
                info.ColumnStyle = (ICGridColumn)col;
                info.DBType = column.DataType;
                info.DataType = GetDataType(column.DataType);
                info.MaxLength = column.MaxLength;
                // Primary key membership is by column object in table.PrimaryKey, so it holds for
                // each column of a compound key.
                info.IsPrimaryKey = Array.IndexOf(table.PrimaryKey, column) >= 0;
                // Bool, date and query columns are all recorded as Text; only image and combo
                // columns get their own style type.
                info.StyleType = col is CGridImageColumn ? EColumnStyleType.Image : col is CGridComboColumn ? EColumnStyleType.Combo : EColumnStyleType.Text;
                // Show or Hide follows only the width given above.
                info.ColumnState = col.Width > 0 ? EColumnState.Show : EColumnState.Hide;
                _columnStylesInfo.Add(info);
            }
            // Old styles are removed first because the DataGrid rejects a second table style with
            // the same MappingName.
            TableStyles.Clear();
            TableStyles.Add(style);
            _tableStyle = style;
            if (AfterCreateTableStyle != null)
                AfterCreateTableStyle(this, EventArgs.Empty);
            BuildHeaderMenu(table);
        }

        /// <summary>Fills ColumnStylesInfo from the bound table without rebinding.</summary>
        public void InitializeColumnStylesInfo()
        {
            // Runs the full rebuild, so the table style and header menu are replaced as well, and
            // AfterCreateTableStyle fires.
            RefreshDBGridColumnInfo();
        }

        /// <summary>Shows the widths and states set on the column styles.</summary>
        public void RefreshDBGridColumn()
        {
            // Only repaints; it does not rebuild any style.
            Invalidate();
        }

        /// <summary>Shows the Frozen flags set on the column styles.</summary>
        public void RefreshDBGridFrozen()
        {
            Invalidate();
        }

        private static EDataType GetDataType(Type type)
        {
            // Float shares the decimal type with decimal and double. Types not listed here, such
            // as byte or string, fall back to text.
            if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                return EDataType.DTDecimal;
            if (type == typeof(short)) return EDataType.DTInt16;
            if (type == typeof(int)) return EDataType.DTInt32;
            if (type == typeof(long)) return EDataType.DTInt64;
            if (type == typeof(ushort)) return EDataType.DTUInt16;
            if (type == typeof(uint)) return EDataType.DTUInt32;
            if (type == typeof(ulong)) return EDataType.DTUInt64;
            return EDataType.DTText;
        }

        private string GetResourceText(string column)
        {
            if (_resourceID.Length == 0)
                return column;
            // The caption key is ResourceID, a dot and the column name, for example "ORDERS.QTY".
            string key = _resourceID + "." + column;
            string caption = ResourceHelper.ResourceManager[key, false];
            // A missing caption, or one equal to the key itself, falls back to the column name and
            // leaves ResourceTable unchanged.
            if (string.IsNullOrEmpty(caption) || caption == key)
                return column;
            // Found captions are added or overwritten here and never removed, so entries from
            // earlier resource IDs stay in the table.
            _resourceTable[column] = caption;
            return caption;
        }

        private int GetInitialWidth(string header, DataTable table, DataColumn column)
        {
            int width = 75;
            if (!_initWidth && !_autoColumnWidth)
                return width;
            using (Graphics g = CreateGraphics())
            {
                // The header needs its measured text width plus 10 pixels, but never less than 75:
                // a header measuring 120 gives 130.
                width = Math.Max(width, (int)g.MeasureString(header, Font).Width + 10);
                if (_autoColumnWidth)
                {
                    // Only the first 200 rows of the table are measured, in table order rather
                    // than view order, with deleted rows skipped.
                    int count = Math.Min(table.Rows.Count, 200);
                    for (int i = 0; i < count; i++)
                        if (table.Rows[i].RowState != DataRowState.Deleted)
                            width = Math.Max(width, (int)g.MeasureString(Convert.ToString(table.Rows[i][column]), Font).Width + 10);
                }
            }
            // Widths are capped at 400, so a value measuring 500 still gives a 400-pixel column.
            return Math.Min(width, 400);
        }

        private void BuildHeaderMenu(DataTable table)
        {
            // The menu is cleared even when it is turned off, so stale items from an earlier table
            // do not remain.
            _headerCtxMenu.MenuItems.Clear();
            if (!_hasContentMenu)
                return;
            int index = 0;
            foreach (DataColumn column in table.Columns)
            {
                string name = column.ColumnName;
                // An item is checked when the column has an info entry; columns listed in
                // HideFields have none, so they appear unchecked.
                bool shown = _columnStylesInfo.Contains(name);
                MenuItem item = new MenuItem(GetResourceText(name));
                item.Checked = shown;
                // Every PopupMenuItems-th item starts a new menu column: with 15, items 15, 30 and
                // so on break.
                item.BarBreak = index > 0 && index % _popupMenuItems == 0;
                // Each click handler captures its own name variable, since it is declared inside
                // the loop body.
                item.Click += delegate { ToggleDisplayField(name, table); };
                _headerCtxMenu.MenuItems.Add(item);
                index++;
            }
            // The advanced item always comes last, after all column items.
            MenuItem advanced = new MenuItem(ResourceMng.CResourceManager.GetValue("CDATAGRID.ADVANCED"));
            advanced.Click += delegate { if (ShowAdvancedDlg != null) ShowAdvancedDlg(this, EventArgs.Empty); };
            _headerCtxMenu.MenuItems.Add(advanced);
            if (AfterCreateHeaderContextMenu != null)
                AfterCreateHeaderContextMenu(this, EventArgs.Empty);
        }

        private void ToggleDisplayField(string name, DataTable table)
        {
            ArrayList fields = new ArrayList();
            // Starts from every name that has an info entry, in grid order. The clicked name is
            // removed when present, otherwise appended at the end.
            foreach (CColumnStyleInfo info in _columnStylesInfo)
                fields.Add(info.ColumnName);
            if (fields.Contains(name))
                fields.Remove(name);
            else
                fields.Add(name);
            // Writes the field directly, then rebuilds the columns and reports the new
            // newline-joined list with the DataMember.
            _displayFields = string.Join("\n", (string[])fields.ToArray(typeof(string)));
            RefreshDBGridColumnInfo();
            if (DisplayFieldChanged != null)
                DisplayFieldChanged(this, new CDisplayFieldEventArgs(DataMember, _displayFields));
        }
        #endregion

        #region mouse and selection
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            // A right click on a header opens the column menu and skips the base handler, so no
            // sort or selection happens.
            if (e.Button == MouseButtons.Right && hit.Type == HitTestType.ColumnHeader && _hasContentMenu)
            {
                _headerCtxMenu.Show(this, e.Location);
                return;
            }
            // A header double click is consumed only when someone listens; without a handler it
            // falls through to the base handler.
            if (e.Clicks == 2 && hit.Type == HitTestType.ColumnHeader && DBGridColumnHeaderDoubleClick != null)
            {
                DBGridColumnHeaderDoubleClick(this, new GridDoubleClickEventArgs(hit));
                return;
            }
            // A double click on a cell or row header raises the specific event first, then
            // DBGridRowDoubleClick, and skips the base handler.
            if (e.Clicks == 2 && (hit.Type == HitTestType.Cell || hit.Type == HitTestType.RowHeader))
            {
                GridDoubleClickEventArgs args = new GridDoubleClickEventArgs(hit);
                if (hit.Type == HitTestType.RowHeader && DBGridRowHeaderDoubleClick != null)
                    DBGridRowHeaderDoubleClick(this, args);
                if (hit.Type == HitTestType.Cell && DBGridCellDoubleClick != null)
                    DBGridCellDoubleClick(this, args);
                if (DBGridRowDoubleClick != null)
                    DBGridRowDoubleClick(this, args);
                return;
            }
            base.OnMouseDown(e);
            // The base handler runs first so that its own selection is replaced by a single
            // selected row.
            if ((_entireRow || !_multiSelect) && hit.Type == HitTestType.Cell)
                SelectOnly(hit.Row);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The hit is taken before the base handler, so AfterSort is raised after the base
            // handler has applied the header click. It fires on every left release over a header
            // while AllowSorting is on.
            HitTestInfo hit = HitTest(e.X, e.Y);
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && hit.Type == HitTestType.ColumnHeader && AllowSorting && AfterSort != null)
                AfterSort(this, EventArgs.Empty);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            // Keyboard moves also keep exactly the current row selected in EntireRow mode.
            if (_entireRow && CurrentRowIndex >= 0)
                SelectOnly(CurrentRowIndex);
        }

        private void SelectOnly(int row)
        {
            DataView view = GetDataView();
            // Out-of-range rows, or no bound view, change nothing.
            if (view == null || row < 0 || row >= view.Count)
                return;
            // Other rows are unselected only in single-select or whole-row mode; otherwise the row
            // is added to the selection.
            if (!_multiSelect || _entireRow)
                for (int i = 0; i < view.Count; i++)
                    if (i != row) UnSelect(i);
            Select(row);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // Numbers are drawn only with PaintRowNum on and row headers visible, after the base
            // paint so they sit on top.
            if (!_paintRowNum || !RowHeadersVisible)
                return;
            DataView view = GetDataView();
            if (view == null)
                return;
            for (int i = 0; i < view.Count; i++)
            {
                Rectangle cell = GetCellBounds(i, 0);
                // Rows whose cell lies wholly above or below the control are skipped.
                if (cell.Bottom < 0 || cell.Top > Height)
                    continue;
                // The text fills the row header minus its first 12 pixels, right-aligned. With
                // RowHeaderWidth 35 and the cell starting at x 35, the box runs from x 12 and is
                // 23 pixels wide.
                Rectangle header = new Rectangle(cell.Left - RowHeaderWidth + 12, cell.Top, RowHeaderWidth - 12, cell.Height);
                TextRenderer.DrawText(pe.Graphics, (i + 1).ToString(), Font, header, HeaderForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
        }
        #endregion

        /// <summary>The grid's AfterRefresh handlers, so that another grid can run them as its own (a no-op when none).</summary>
        public EventHandler GetAfterRefreshHandler()
        {
            // Returns the handlers subscribed at call time; delegates are immutable, so later
            // subscriptions are not included.
            return AfterRefresh ?? delegate { };
        }

        /// <summary>Makes every cell of the grid read-only.</summary>
        public void DisableAll()
        {
            ReadOnly = true;
        }
    }

    /// <summary>Read-only CDataGrid of the query windows: binds with a row filter, returns the chosen rows.</summary>
    public class QueryGrid : CDataGrid
    {
        public QueryGrid()
        {
            // Query grids start read-only; RefreshDBGrid copies this into each new table style.
            ReadOnly = true;
        }

        /// <summary>Binds the DataSet; parameters may hold "RowFilter".</summary>
        private string _rowFilter = string.Empty;

        public void BindDataSource(DataSet dataSet, Hashtable parameters)
        {
            // A null parameter table or a missing "RowFilter" key gives an empty filter, which
            // clears any filter set before.
            _rowFilter = parameters != null && parameters["RowFilter"] != null ? parameters["RowFilter"].ToString() : string.Empty;
            RefreshDBGrid(dataSet);
        }

        protected override void PrepareView(DataView view)
        {
            view.RowFilter = _rowFilter;
        }

        /// <summary>
        /// Binds exactly as BindDataSource does.
        /// </summary>
        public void A(DataSet dataSet, Hashtable parameters)
        {
            BindDataSource(dataSet, parameters);
        }

        public void SetDataGridValue(DataSet dataSet, Hashtable parameters)
        {
            BindDataSource(dataSet, parameters);
        }

        public void SetValueMember(string value)
        {
            Query(value);
        }

        /// <summary>
        /// Applies the filter at once when bound, and stores it for later refreshes.
        /// </summary>
        public void SetRowFilter(string rowFilter)
        {
            _rowFilter = rowFilter ?? string.Empty;
            DataView view = GetDataView();
            if (view != null)
                view.RowFilter = _rowFilter;
        }

        /// <summary>Adds a handler run when the current row changes.</summary>
        public void a(EventHandler handler)
        {
            // CurrentCellChanged also fires when only the column changes within the same row.
            CurrentCellChanged += handler;
        }

        [Browsable(false)]
        public DataView DataView { get { return GetDataView(); } }

        [Browsable(false)]
        public int Count { get { DataView view = GetDataView(); return view == null ? 0 : view.Count; } }

        public int cvg()
        {
            return Count;
        }

        public DataView cvh()
        {
            return GetDataView();
        }

        /// <summary>Selects the first row whose first shown column equals value.</summary>
        public void Query(string value)
        {
            DataView view = GetDataView();
            if (view == null || string.IsNullOrEmpty(value) || ColumnStylesInfo.Count == 0)
                return;
            // The first info entry is the first DisplayFields column, or the first table column,
            // even when its width is 0.
            string column = ColumnStylesInfo[0].ColumnName;
            for (int i = 0; i < view.Count; i++)
            {
                // The comparison is on string forms and case-sensitive; only the first match is
                // selected, and with no match nothing changes.
                if (Convert.ToString(view[i][column]) == value)
                {
                    CurrentRowIndex = i;
                    Select(i);
                    return;
                }
            }
        }

        private ArrayList GetChosenRows()
        {
            ArrayList rows = new ArrayList();
            DataView view = GetDataView();
            if (view == null)
                return rows;
            // Selected rows come back in view order; with none, the current row is used, and with
            // neither the list is empty.
            for (int i = 0; i < view.Count; i++)
                if (IsSelected(i))
                    rows.Add(view[i].Row);
            if (rows.Count == 0 && CurrentRowIndex >= 0 && CurrentRowIndex < view.Count)
                rows.Add(view[CurrentRowIndex].Row);
            return rows;
        }

        /// <summary>The chosen rows (selected, else current), full columns.</summary>
        public DataSet GetSelectedDataSet()
        {
            DataSet result = new DataSet();
            DataView view = GetDataView();
            if (view == null)
                return result;
            // Clone copies only the schema, and ImportRow then copies each row's values and row
            // state.
            DataTable table = view.Table.Clone();
            foreach (DataRow row in GetChosenRows())
                table.ImportRow(row);
            result.Tables.Add(table);
            return result;
        }

        /// <summary>The chosen rows with the shown columns, in shown order.</summary>
        public DataSet GetSelectedValue()
        {
            DataSet result = new DataSet();
            // The copy is named by TableID and has one column per info entry, zero-width ones
            // included. A column with no recorded DBType is typed as string.
            DataTable table = new DataTable(TableID);
            foreach (CColumnStyleInfo info in ColumnStylesInfo)
                table.Columns.Add(info.ColumnName, info.DBType ?? typeof(string));
            foreach (DataRow row in GetChosenRows())
            {
                DataRow copy = table.NewRow();
                foreach (DataColumn c in table.Columns)
                    copy[c.ColumnName] = row[c.ColumnName];
                // Copied rows enter the new table with the Added state.
                table.Rows.Add(copy);
            }
            result.Tables.Add(table);
            return result;
        }
    }
}
