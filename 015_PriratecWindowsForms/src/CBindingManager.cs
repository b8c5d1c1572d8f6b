/*
 * Binds a tree of WinForms controls to a DataSet and removes those bindings again. The exact
 * control type picks the bound property and the Format/Parse converters, and for text boxes the
 * column's type and name pick a display format and a length limit. DataBind(Control) raises
 * BeforeDataBind, then the recursive LookupDataBind binds simple controls, queues grids in
 * _gridList and records screen positions in _tabOrderList. It then runs DataBindForGrid, raises
 * AfterDataBind and lets LookupTabIndex renumber TabIndex. Bound controls are collected in
 * BindingControls, and FormRights limits text boxes by column-name prefix.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

using Priratec.Common.CommonVar;
using static Priratec.Global.CompHelper;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Designer component that holds the DataSet, the top-level control and the per-run state
    /// shared by the binding and clearing passes: the tab-order list, the grid queue and the
    /// registry of bound controls. One instance can run DataBind repeatedly, because DataBind
    /// empties the registry first and the tab and grid lists are emptied by the methods that
    /// consume them.
    /// </summary>
    [ToolboxBitmap(typeof(DataSet))]
    [DesignTimeVisible(true), ToolboxItem(true)]
    public class CBindingManager : Component
    {
        #region Events
        /// <summary>
        /// Backing delegates for the explicit event accessors below. Each is null while nothing is
        /// subscribed, and the binding methods test it for null before invoking it directly.
        /// </summary>
        private ControlDataBindEventHandler _beforeControlDataBind;
        private ControlDataBindEventHandler _afterControlDataBind;
        private ExpandDataBindEventHandler _expandDataBind;
        private CKeyEventHandler _beforeDataBind;
        private CKeyEventHandler _afterDataBind;

        /// <summary>
        /// *說明:在系統進行控件與資料源的繫結前,引發 BeforeControlDataBind 事件.
        /// *<br><br>細節可參閱相關文件檔
        /// </summary>
        public event ControlDataBindEventHandler BeforeControlDataBind
        {
            // Delegate.Combine and Delegate.Remove return a new multicast delegate, so subscribing
            // or unsubscribing replaces the field instead of changing the old invocation list.
            // Removing the last handler sets the field back to null, which the binding methods
            // read as "no subscriber".
            add { _beforeControlDataBind = (ControlDataBindEventHandler)Delegate.Combine(_beforeControlDataBind, value); }
            remove { _beforeControlDataBind = (ControlDataBindEventHandler)Delegate.Remove(_beforeControlDataBind, value); }
        }
        /// <summary>
        /// *說明:在系統完成控件與資料源的繫結後,引發 AfterControlDataBind 事件;在此事件中, 使用者可以透過控件類型與控件物件
        /// 得知目前控件各種屬性的繫結狀況.
        /// *<br><br>細節可參閱相關文件檔
        /// </summary>
        public event ControlDataBindEventHandler AfterControlDataBind
        {
            add { _afterControlDataBind = (ControlDataBindEventHandler)Delegate.Combine(_afterControlDataBind, value); }
            remove { _afterControlDataBind = (ControlDataBindEventHandler)Delegate.Remove(_afterControlDataBind, value); }
        }
        /// <summary>
        /// *說明:遇到非內建繫結的控件時發生的事件;使用者可藉此事件自行擴充該控件的資料繫結.
        /// *<br><br>細節可參閱相關文件檔
        /// </summary>
        [Description("扩充数据绑定事件"), Browsable(true), Category("OnlineERP")]
        public event ExpandDataBindEventHandler ExpandDataBind
        {
            add { _expandDataBind = (ExpandDataBindEventHandler)Delegate.Combine(_expandDataBind, value); }
            remove { _expandDataBind = (ExpandDataBindEventHandler)Delegate.Remove(_expandDataBind, value); }
        }
        /// <summary>
        /// *說明:資料繫結之前發生.
        /// *<br><br>細節可參閱相關文件檔
        /// </summary>
        [Browsable(true), Category("OnlineERP"), Description("数据绑定之前发生")]
        public event CKeyEventHandler BeforeDataBind
        {
            add { _beforeDataBind = (CKeyEventHandler)Delegate.Combine(_beforeDataBind, value); }
            remove { _beforeDataBind = (CKeyEventHandler)Delegate.Remove(_beforeDataBind, value); }
        }
        /// <summary>
        /// *說明:資料繫結之後發生.
        /// *<br><br>細節可參閱相關文件檔
        /// </summary>
        [Description("数据绑定之后发生"), Category("OnlineERP"), Browsable(true)]
        public event CKeyEventHandler AfterDataBind
        {
            add { _afterDataBind = (CKeyEventHandler)Delegate.Combine(_afterDataBind, value); }
            remove { _afterDataBind = (CKeyEventHandler)Delegate.Remove(_afterDataBind, value); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the first editable control in screen order found by the most recent
        /// LookupTabIndex run. It is null before the first DataBind and when no control of the six
        /// types that LookupTabIndex checks was collected.
        /// </summary>
        internal Control CurrentControl { get { return _firstEditControl; } }
        /// <summary>
        /// Holds the CTreeView controls bound with a non-null DataGrid. LookupDataBind adds them
        /// without duplicates, and LookupClear empties the list at the start of each call,
        /// including its recursive calls on nested containers.
        /// </summary>
        internal ArrayList TreeViewList { get { return _treeViewList; } }
        protected ArrayList _treeViewList = new ArrayList();
        /// <summary>
        /// Dispose disposes this DataSet, so the component acts as its owner; a DataSet assigned
        /// here should not be used elsewhere once the component has been disposed.
        /// </summary>
        private DataSet _dataSource = null;
        /// <summary>
        /// *說明:DataSet的資料來源
        /// </summary>
        [Description("数据源"), Category("OnlineERP"), Browsable(true)]
        public DataSet DataSource { get { return _dataSource; } set { _dataSource = value; } }
        private Control _parentControl = null;
        /// <summary>
        /// *說明:表單的最上層控制項(通常是 this 或 GroupPanel,主要是為了處理資料綁定時的 TabIndex 屬性設定; 表單內控制項
        /// 在繫結之前,系統會先依 TabIndex 屬性由小而大進行排序;不過進行繫結時,也需指定最上層控制項.
        /// </summary>
        [Description("最上层控件"), Category("OnlineERP"), Browsable(true)]
        public Control ParentControl { get { return _parentControl; } set { _parentControl = value; } }
        // Bind 之前控制項先放到 SortedList, 待 Bind 之後要設定 TabIndex
        private SortedList _tabOrderList = new SortedList();
        /// <summary>
        /// *說明:已繫結的控制項
        /// *<br>Key:指定控制項的實體名稱(不包含 "DF_" 前置字)
        /// *<br>Value:已繫結的控制項實體
        /// </summary>
        public Dictionary<string, Control> BindingControls { get { return _bindingControls; } }
        /// <summary>
        /// Cleared at the start of every DataBind(Control) call. When two bound controls map to the
        /// same key, for example "DF_QTY" and "QTY", the one visited first is kept and the later
        /// one is skipped without notice.
        /// </summary>
        private Dictionary<string, Control> _bindingControls = new Dictionary<string, Control>();

        /// <summary>
        /// Grids found by LookupDataBind are queued here by control Name instead of being bound at
        /// once. DataBindForGrid binds them after the recursive pass and then empties the
        /// dictionary. A second grid whose Name is already queued is not added.
        /// </summary>
        private Dictionary<string, CDataGrid> _gridList = new Dictionary<string, CDataGrid>();

        /// <summary>
        /// *說明:表單授權資料(依 proginfo 欄位名稱; FormRights.Browsable = false 無使用權)
        /// </summary>
        public Priratec.Common.CommonVar.Rights.AdvanceRights FormRights;

        /// <summary>
        /// 功能模組授权码
        /// </summary>
        public int LicenseModule;
        #endregion

        #region Constructor
        /// <summary>
        /// Designer constructor. DataSource and ParentControl must be set through their properties
        /// before DataBind() has any effect, because DataBind(Control) returns without doing
        /// anything on a null DataSet or parent.
        /// </summary>
        public CBindingManager()
            : base()
        {
        }

        /// <summary>
        /// Stores the DataSet, the top-level control used by the parameterless DataBind and Clear
        /// overloads, and the program code in _pgm.
        /// </summary>
        public CBindingManager(DataSet dataSource, Control parentControl, string pgm)
        {
            this._dataSource = dataSource;
            this._parentControl = parentControl;
            this._pgm = pgm;
        }
        #endregion

        #region Protected Members
        /// <summary>
        /// 程式代號
        /// </summary>
        private string _pgm = "";
        /// <summary>
        /// 用以放置 Tab 順序中第一個可編輯的控制項
        /// </summary>
        private Control _firstEditControl = null;
        #endregion

        /// <summary>
        /// When disposing is true, the bound DataSet is disposed along with the component and the
        /// reference is dropped, so a later DataBind call finds a null DataSource and returns
        /// without binding.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _dataSource != null)
            {
                _dataSource.Dispose();
                _dataSource = null;
            }
            base.Dispose(disposing);
        }

        #region Private Function
        /// <summary>
        /// 重新設定 TabIndex -- 在進行資料連結之後才可設定 TabIndex, 否則 TabIndex 會被系統重新排序.
        /// </summary>
        protected virtual void LookupTabIndex(Control aControl)
        {
            // tabindex numbers ordinary controls from 0 upward. begin starts at the number of
            // collected controls, so each TableLayoutPanel is numbered after all of them. For
            // example, with a sorted list of TextBox A, TableLayoutPanel P and Label B, A gets 0,
            // P gets 3 and B gets 1.
            int tabindex = 0;
            int begin = _tabOrderList.Count;
            _firstEditControl = null;
            // SortedList enumerates by key in string order. The keys built in LookupDataBind start
            // with the screen Y and then X coordinate, so controls are visited top to bottom and,
            // within one row, left to right. Controls from nested containers share this list, so
            // the numbering runs across nesting levels.
            foreach (DictionaryEntry i in _tabOrderList)
            {
                Control o = (Control)i.Value;

                // Only the first match in screen order is kept, and only these six custom types
                // count as editable; a plain TextBox or a CComboBox does not become
                // CurrentControl.
                if (_firstEditControl == null)
                {
                    if (o is Priratec.Windows.Forms.CTextBox || o is Priratec.Windows.Forms.CTextBox4Button || o is Priratec.Windows.Forms.CDateTimePicker
                        || o is Priratec.Windows.Forms.CDateTimeTextBox || o is Priratec.Windows.Forms.CDataGrid || o is Priratec.Windows.Forms.CCheckBox)
                        _firstEditControl = o;
                }
                if (!(o is TableLayoutPanel))
                    o.TabIndex = tabindex++;
                else
                    o.TabIndex = begin++;
            }
            // Emptying the list after use means each DataBind builds its tab order only from the
            // controls collected in that run.
            _tabOrderList.Clear();
        }

        /// <summary>
        /// 個別 Control 屬性與 DataSource 的連結
        /// </summary>
        /// <param name="TopLevelControl">要連結的 Control 名稱</param>
        protected virtual void LookupDataBind(Control TopLevelControl)
        {
            // process means the control was bound and belongs in BindingControls. cancel means a
            // BeforeControlDataBind handler vetoed the built-in binding. Both are reset for each
            // child, so one control's outcome does not carry over to the next.
            bool process = false;
            bool cancel = false;
            string controlName;
            Point po;
            Type ctrlType = null;
            CControlDataBindEventArgs eventArgs = null;

            // Only direct children are visited here; nested containers are reached through the
            // recursive call in the final else branch.
            foreach (Control aControl in TopLevelControl.Controls)
            {
                cancel = false;
                process = false;
                controlName = "";

                #region 依 Screen 座標, 放入 Tab Order 暫存區
                // PointToScreen converts the child's Location from the parent's client
                // coordinates. This lets controls inside different containers be ordered against
                // each other on one screen-wide grid.
                po = TopLevelControl.PointToScreen(aControl.Location);
                // D4 pads each number to at least four digits, so string order matches numeric
                // order for coordinates from 0 to 9999. For Y=120, X=35 and hash code 4711 the key
                // is "0120+0035+4711". The hash code keeps two controls at the same position
                // apart.
                controlName = string.Format("{0:D4}+{1:D4}+{2:D4}", po.Y, po.X, aControl.GetHashCode());

                // The check keeps SortedList.Add from throwing ArgumentException on a key that is
                // already present; the existing entry stays.
                if (!_tabOrderList.ContainsKey(controlName))
                    _tabOrderList.Add(controlName, aControl);
                #endregion

                #region Lookup Control Types and Do BindAttribute Accordingly
                ctrlType = aControl.GetType();

                // The handler receives the current flags. It may set Cancel to skip the built-in
                // binding, or IsBinding to have the control registered. A control that falls to
                // the final else branch is registered only when a handler set IsBinding to true,
                // because that branch does not set process itself.
                if (_beforeControlDataBind != null)
                {
                    eventArgs = new CControlDataBindEventArgs();
                    eventArgs.Ctrl = aControl;
                    eventArgs.CtrlType = ctrlType;
                    eventArgs.Cancel = cancel;
                    eventArgs.IsBinding = process;
                    eventArgs.DataSource = _dataSource;
                    _beforeControlDataBind(this, eventArgs);

                    // All subscribers share one event-args object, so with several handlers the
                    // last one to write Cancel or IsBinding decides the outcome.
                    cancel = eventArgs.Cancel;
                    process = eventArgs.IsBinding;
                }

                // Type comparison is exact. A class derived from one of these controls matches no
                // branch: it falls to the final else branch, is offered to ExpandDataBind and has
                // its children searched.
                if (ctrlType == typeof(CComboBox))
                {
                    try
                    {
                        CComboBox cmb = aControl as CComboBox;

                        if (!string.IsNullOrEmpty(cmb.DataMember))
                        {
                            if (!cancel)
                            {
                                // Existing bindings are removed first. This keeps a rebind from
                                // adding a second binding to the same property, which
                                // ControlBindingsCollection rejects with an exception.
                                aControl.DataBindings.Clear();
                                // A DropDownList combo binds SelectedIndex with a pair of
                                // CConvertHelper converters, while an editable combo binds Text
                                // without converters. Resetting SelectedIndex to -1 first leaves
                                // nothing selected until the binding pushes the current row's
                                // value.
                                if (cmb.DropDownStyle == ComboBoxStyle.DropDownList)
                                {
                                    cmb.SelectedIndex = -1;
                                    Binding idIndex = new Binding("SelectedIndex", _dataSource, cmb.DataMember);
                                    // OnPropertyChanged pushes each change to the DataSet as soon
                                    // as the property changes, instead of waiting for the control
                                    // to be validated.
                                    idIndex.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                                    // Only a Tag of exactly "DefineField" selects the alternate
                                    // converter pair. Convert.ToString turns a null Tag into an
                                    // empty string, so an untagged combo uses the default pair.
                                    if (Convert.ToString(cmb.Tag) != "DefineField")
                                    {
                                        idIndex.Format += new ConvertEventHandler(CConvertHelper.SetComboIndex);
                                        idIndex.Parse += new ConvertEventHandler(CConvertHelper.GetComboIndex);
                                    }
                                    else
                                    {
                                        idIndex.Format += new ConvertEventHandler(CConvertHelper.SetComboIndex1);
                                        idIndex.Parse += new ConvertEventHandler(CConvertHelper.GetComboIndex1);
                                    }
                                    aControl.DataBindings.Add(idIndex);
                                }
                                else
                                {
                                    // An editable combo has its Text emptied, so the previous
                                    // row's text does not linger before the new Text binding
                                    // supplies a value.
                                    cmb.Text = string.Empty;
                                    Binding idIndex = new Binding("Text", _dataSource, cmb.DataMember);
                                    idIndex.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                                    aControl.DataBindings.Add(idIndex);
                                }
                            }
                            // process is set whenever DataMember is present, even when a handler
                            // cancelled the binding, so a cancelled combo is still registered in
                            // BindingControls. AfterControlDataBind is still skipped because it
                            // also checks cancel.
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The wrapper adds the control type and Name and keeps the original
                        // exception as InnerException. Throwing here ends the whole DataBind run,
                        // so later controls stay unbound and the tab and grid lists keep their
                        // entries.
                        throw new ApplicationException("Binding Setup Error [CComboBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CNumericUpDown))
                {
                    try
                    {
                        CNumericUpDown cud = aControl as CNumericUpDown;

                        // Here a cancel skips both the binding and the registration, unlike the
                        // CComboBox branch.
                        if (!string.IsNullOrEmpty(cud.DataMember) && !cancel)
                        {
                            aControl.DataBindings.Clear();
                            // Value is reset to zero so the control starts from a known number
                            // before the new binding takes effect.
                            cud.Value = new Decimal(0);
                            Binding binding1 = new Binding("Value", _dataSource, cud.DataMember);
                            binding1.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                            binding1.Format += new ConvertEventHandler(CConvertHelper.IntegerToDecimal);
                            binding1.Parse += new ConvertEventHandler(CConvertHelper.DecimalToInteger);
                            aControl.DataBindings.Add(binding1);
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CNumericUpDown(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CDateTimePicker))
                {
                    try
                    {
                        CDateTimePicker dtp = aControl as CDateTimePicker;

                        if (!string.IsNullOrEmpty(dtp.DataMember) && !cancel)
                        {
                            aControl.DataBindings.Clear();
                            dtp.Text = string.Empty;
                            // Switching to Custom makes CustomFormat govern the display.
                            dtp.Format = DateTimePickerFormat.Custom;
                            // The test uses the current CustomFormat length. The 19-character
                            // "yyyy-MM-dd HH:mm:ss" keeps the date-and-time pattern on later
                            // rebinds, while a 10-character "yyyy-MM-dd" is replaced by the system
                            // date pattern.
                            if (dtp.CustomFormat.Length > 10)
                                dtp.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                            else
                                dtp.CustomFormat = Information.SystemInfo.DATEPATTERN;
                            Binding binding1 = new Binding("Value", _dataSource, dtp.DataMember);
                            binding1.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                            aControl.DataBindings.Add(binding1);
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CDateTimePicker(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CDateTimeTextBox))
                {
                    try
                    {
                        // Same setup as the CDateTimePicker branch, applied through
                        // CDateTimeTextBox's own Format and CustomFormat properties. A change to
                        // one branch should be carried over to the other.
                        CDateTimeTextBox dtp = aControl as CDateTimeTextBox;

                        if (!string.IsNullOrEmpty(dtp.DataMember) && !cancel)
                        {
                            aControl.DataBindings.Clear();
                            dtp.Text = string.Empty;
                            dtp.Format = DateTimePickerFormat.Custom;
                            if (dtp.CustomFormat.Length > 10)
                                dtp.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                            else
                                dtp.CustomFormat = Information.SystemInfo.DATEPATTERN;
                            Binding binding1 = new Binding("Value", _dataSource, dtp.DataMember);
                            binding1.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                            aControl.DataBindings.Add(binding1);
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CDateTimeTextBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CLabel))
                {
                    try
                    {
                        CLabel lbl = aControl as CLabel;

                        if (!string.IsNullOrEmpty(lbl.DataMember) && !cancel)
                        {
                            aControl.DataBindings.Clear();
                            aControl.Text = string.Empty;
                            // The label uses the DataBindings.Add shorthand, which keeps the
                            // default update mode and attaches no converters.
                            aControl.DataBindings.Add("Text", _dataSource, lbl.DataMember);
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CLabel(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CTextBox4Button))
                {
                    try
                    {
                        CTextBox4Button tb4Btn = aControl as CTextBox4Button;

                        if (!string.IsNullOrEmpty(tb4Btn.DataMember) && !cancel)
                        {
                            string tableName;
                            string columnName;
                            // The DataMember path is split to find the table and column whose
                            // DataType drives the format. A path with fewer than two dot-separated
                            // parts throws here and is rethrown as a binding setup error.
                            SplitBindingPath(_dataSource, tb4Btn.DataMember, out tableName, out columnName);
                            aControl.DataBindings.Clear();
                            tb4Btn.Text = string.Empty;

                            Binding _binding = new Binding("Text", _dataSource, tb4Btn.DataMember);
                            _binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                            // Format and Parse handlers are attached before the binding is added,
                            // so the first value pushed into the control already goes through
                            // them.
                            ApplyTextBox4ButtonFormat(tb4Btn, columnName, tableName, _binding, LicenseModule);

                            aControl.DataBindings.Add(_binding);
                            process = true;

                            // In this branch column rights are applied only when the binding was
                            // actually set up. A cancelled CTextBox4Button keeps its current
                            // ReadOnly, Enabled and Visible state.
                            ReadWriteOutOfLicense(tb4Btn, columnName, tb4Btn.OutOfPSWD);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CTextBox4Button(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CTextBox))
                {
                    try
                    {
                        CTextBox tb = aControl as CTextBox;
                        string TableName;
                        string columnName;

                        // For CTextBox the path is split and rights are applied whenever
                        // DataMember is set, even if a handler cancelled the binding. So a
                        // cancelled text box can still become read-only or hidden, while
                        // registration happens only when the binding runs.
                        if (!string.IsNullOrEmpty(tb.DataMember))
                        {
                            SplitBindingPath(_dataSource, tb.DataMember, out TableName, out columnName);

                            if (!cancel)
                            {
                                aControl.DataBindings.Clear();
                                tb.Text = string.Empty;

                                Binding _binding = new Binding("Text", _dataSource, tb.DataMember);
                                _binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                                ApplyTextBoxFormat(tb, columnName, TableName, _binding, LicenseModule);

                                aControl.DataBindings.Add(_binding);
                                process = true;
                            }
                            // Rights are applied after the binding decision. ReadWriteOutOfLicense
                            // leaves the control alone when its OutOfPSWD flag is true.
                            ReadWriteOutOfLicense(tb, columnName, tb.OutOfPSWD);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CTextBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CCheckBox))
                {
                    try
                    {
                        CCheckBox chk = aControl as CCheckBox;

                        if (!string.IsNullOrEmpty(chk.DataMember) && !cancel)
                        {
                            aControl.DataBindings.Clear();
                            Binding idChecked = new Binding("Checked", _dataSource, chk.DataMember);
                            idChecked.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                            // Y_NType selects the converter pair ending in 1; other value types
                            // use the default pair. In both cases the Format handler has to supply
                            // the boolean that Checked accepts.
                            if (chk.ValueType == CCheckBox.EValueType.Y_NType)
                            {
                                idChecked.Format += new ConvertEventHandler(CConvertHelper.StringToBoolean1);
                                idChecked.Parse += new ConvertEventHandler(CConvertHelper.BooleanToString1);
                            }
                            else
                            {
                                idChecked.Format += new ConvertEventHandler(CConvertHelper.StringToBoolean);
                                idChecked.Parse += new ConvertEventHandler(CConvertHelper.BooleanToString);
                            }
                            aControl.DataBindings.Add(idChecked);
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CCheckBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CCheckedListBox))
                {
                    try
                    {
                        CCheckedListBox chklist = aControl as CCheckedListBox;

                        if (!string.IsNullOrEmpty(chklist.DataMember) && !cancel)
                        {
                            aControl.DataBindings.Clear();
                            chklist.Items.Clear();
                            // The checked list box fills its own items from the DataSet. No
                            // Binding object is created, so DataBindings.Clear above only removes
                            // earlier bindings.
                            chklist.DataBind(_dataSource);
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CCheckedListBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CDataGrid))
                {
                    // Grids are not bound here and have no try block. They are queued so
                    // DataBindForGrid can bind them after the whole tree has been searched, when
                    // every queued grid can be found by the others.
                    CDataGrid grd = aControl as CDataGrid;
                    if (!string.IsNullOrEmpty(grd.DataMember))
                    {
                        if (!_gridList.ContainsKey(aControl.Name))
                            _gridList.Add(aControl.Name, grd);

                        // Setting process to false discards any IsBinding a handler returned for
                        // this grid. The grid is registered later by DataBindForGrid, which raises
                        // BeforeControlDataBind for it a second time.
                        process = false;
                    }
                }
                else if (ctrlType == typeof(CPictureBox))
                {
                    try
                    {
                        CPictureBox pic = aControl as CPictureBox;
                        if (!string.IsNullOrEmpty(pic.DataMember) && !cancel)
                        {
                            aControl.DataBindings.Clear();
                            pic.Image = null;
                            // The current image is dropped first, and Image is bound with the
                            // BytesToImage and ImageToBytes converters for the two directions.
                            Binding _binding = new Binding("Image", _dataSource, pic.DataMember);
                            _binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                            _binding.Format += new ConvertEventHandler(CConvertHelper.BytesToImage);
                            _binding.Parse += new ConvertEventHandler(CConvertHelper.ImageToBytes);
                            aControl.DataBindings.Add(_binding);
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CPictureBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CAuditPicture))
                {
                    try
                    {
                        CAuditPicture pic = aControl as CAuditPicture;
                        if (!string.IsNullOrEmpty(pic.DataMember) && !cancel)
                        {
                            aControl.DataBindings.Clear();
                            pic.Image = null;
                            // CAuditPicture binds its Text property and attaches only a Format
                            // handler, so no Parse conversion is applied to values written back to
                            // the DataSet.
                            Binding _binding = new Binding("Text", _dataSource, pic.DataMember);
                            _binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                            _binding.Format += new ConvertEventHandler(CConvertHelper.AuditTextToImage);
                            aControl.DataBindings.Add(_binding);
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CAuditPicture(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CTreeView))
                {
                    try
                    {
                        CTreeView tree = aControl as CTreeView;
                        // A tree view is bound only when DataMember, DisplayField, RelationField
                        // and PKField are all set. If any of them is empty nothing happens, and
                        // the tree is not registered unless a handler set IsBinding.
                        if (!string.IsNullOrEmpty(tree.DataMember)
                            && !string.IsNullOrEmpty(tree.DisplayField) && !string.IsNullOrEmpty(tree.RelationField)
                            && !string.IsNullOrEmpty(tree.PKField) && !cancel)
                        {
                            aControl.DataBindings.Clear();
                            tree.DataSource = _dataSource;
                            tree.DataBind();
                            // Trees are listed only when they have an associated DataGrid.
                            // Contains prevents a second entry when the same tree is bound again
                            // before LookupClear empties the list.
                            if (tree.DataGrid != null && !_treeViewList.Contains(aControl))
                                _treeViewList.Add(aControl);
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CTreeView(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CListView))
                {
                    try
                    {
                        CListView lst = aControl as CListView;
                        // CListView needs both DataMember and DisplayFields and, like the checked
                        // list box, fills its items itself instead of using a Binding.
                        if (!string.IsNullOrEmpty(lst.DataMember) && !string.IsNullOrEmpty(lst.DisplayFields) && !cancel)
                        {
                            lst.DataBindings.Clear();
                            lst.Items.Clear();
                            lst.DataBind(_dataSource);
                            process = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Setup Error [CListView(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else
                {
                    // ExpandDataBind is raised with the control itself as sender and the DataSet
                    // as the second argument. This happens for every control of an unhandled type,
                    // containers included, before the recursion below.
                    if (_expandDataBind != null)
                        _expandDataBind(aControl, _dataSource);

                    // Recursion skips CDetailBaseForm and its subclasses (tested with is), classes
                    // whose direct base is CAssistantForm, the three key controls and controls
                    // without children. A class two levels below CAssistantForm passes the
                    // BaseType test and is searched.
                    if (!(aControl is CDetailBaseForm)
                        && ctrlType.BaseType != typeof(Priratec.Windows.Forms.CAssistantForm)  // Assistant Form 必需在呼叫端 Detail Form 自行 Create 與 DataBind
                        && ctrlType != typeof(CDBKEY)   // 比照 Assistant Form 方式進行 New 與 DataBind
                        && ctrlType != typeof(CHBKEY)
                        && ctrlType != typeof(CReportKEY)
                        && aControl.Controls.Count > 0)
                        LookupDataBind(aControl);
                }
                #endregion

                if (process)
                {
                    #region Save to Hashtable

                    // "DF_" is removed from the key, so "DF_CUS_NO" is stored as "CUS_NO"; other
                    // names are used unchanged. Both the prefix test and the dictionary lookup are
                    // case-sensitive.
                    string htName = aControl.Name;
                    if (htName.StartsWith("DF_"))
                        htName = htName.Substring(3, htName.Length - 3);

                    if (!_bindingControls.ContainsKey(htName))
                        _bindingControls.Add(htName, aControl);

                    #endregion
                }

                // The after event fires for controls whose binding ran or that a handler marked as
                // binding, but not for a cancelled control.
                if (process && _afterControlDataBind != null && !cancel)
                {
                    eventArgs = new CControlDataBindEventArgs();
                    eventArgs.Ctrl = aControl;
                    eventArgs.CtrlType = ctrlType;
                    eventArgs.DataSource = _dataSource;
                    _afterControlDataBind(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Must run after LookupDataBind, which fills _gridList. It raises the same per-control
        /// events as LookupDataBind and registers each grid it refreshes.
        /// </summary>
        protected void DataBindForGrid(Control TopLevelControl)
        {
            //已規劃「無新增權限」的明細表
            bool process = false;
            bool cancel = false;
            // The grids are copied into a list so that the parent grid can be searched with Find
            // while the loop runs.
            List<CDataGrid> dgs = new List<CDataGrid>(_gridList.Values);

            Type controlType;
            CControlDataBindEventArgs eventArgs;
            foreach (CDataGrid dg in dgs)
            {
                cancel = false;
                process = false;
                controlType = dg.GetType();

                #region Lookup Control Types and Do BindAttribute Accordingly

                // With Cancel set, the grid is not refreshed but is still registered if the
                // handler set IsBinding. Without Cancel, a successful refresh registers the grid
                // whatever IsBinding was.
                if (_beforeControlDataBind != null)
                {
                    eventArgs = new CControlDataBindEventArgs();
                    eventArgs.Ctrl = dg;
                    eventArgs.CtrlType = controlType;
                    eventArgs.Cancel = cancel;
                    eventArgs.IsBinding = process;
                    eventArgs.DataSource = _dataSource;
                    _beforeControlDataBind(this, eventArgs);

                    cancel = eventArgs.Cancel;
                    process = eventArgs.IsBinding;
                }

                try
                {
                    // The license module and form rights are assigned to each grid before its
                    // RefreshDBGrid call.
                    if (!cancel)
                    {
                        //指派GridBase的權限控管屬性
                        dg.LicenseModule = this.LicenseModule;
                        dg.FormRights = this.FormRights;

                        CDataGrid aDg = null;
                        // On a detail form without the Insert right, a grid whose DataMember has
                        // exactly three dot-separated parts is handled as a child grid. Its third
                        // part names a DataRelation, and the queued grid whose TableID equals that
                        // relation's parent table may add rows only while the child grid
                        // refreshes. For example, "X.Y.R" with relation R whose parent table is
                        // "HDR" enables AllowNew on the grid with TableID "HDR".
                        if (TopLevelControl is Priratec.Windows.Forms.CDetailBaseForm && !FormRights.Insert)
                        {
                            //新增時
                            if ((dg.DataMember).Split('.').Length == 3)
                            {
                                string relationName = (dg.DataMember).Split('.')[2];

                                // The DataRelationCollection string indexer returns null for an
                                // unknown name, so a missing relation skips the parent lookup
                                // instead of throwing.
                                if (_dataSource.Relations[relationName] != null)
                                {
                                    string parentTableName = _dataSource.Relations[relationName].ParentTable.TableName;

                                    // Find returns the first queued grid with that TableID, or
                                    // null when no queued grid shows the parent table.
                                    aDg = dgs.Find(delegate(CDataGrid a) { return a.TableID == parentTableName; });
                                    if (aDg != null)
                                        aDg.AllowNew(true);
                                }
                            }
                        }

                        // Layout is suspended around the refresh, so the grid does not lay itself
                        // out repeatedly while RefreshDBGrid changes it.
                        dg.SuspendLayout();
                        dg.RefreshDBGrid(_dataSource);
                        dg.ResumeLayout();

                        // The parent grid's temporary permission is withdrawn right after the
                        // child refresh. If RefreshDBGrid throws, the catch rethrows before this
                        // line runs, and the parent grid keeps AllowNew(true).
                        if (aDg != null)
                            aDg.AllowNew(false);

                        process = true;
                    }
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("Binding Setup Error [CDataGrid(" + dg.Name + ")]\r\n" + ex.Message, ex);
                }
                #endregion

                // Same key rule as in LookupDataBind: "DF_" is stripped and the first control
                // registered under a key is kept.
                if (process)
                {
                    #region Save to Hashtable
                    string htName = dg.Name;
                    if (htName.StartsWith("DF_"))
                        htName = htName.Substring(3, htName.Length - 3);

                    if (!_bindingControls.ContainsKey(htName))
                        _bindingControls.Add(htName, dg);
                    #endregion
                }

                if (process && _afterControlDataBind != null && !cancel)
                {
                    eventArgs = new CControlDataBindEventArgs();
                    eventArgs.Ctrl = dg;
                    eventArgs.CtrlType = controlType;
                    eventArgs.DataSource = _dataSource;
                    _afterControlDataBind(this, eventArgs);
                }
            }
            // Emptying the queue keeps grids from this run out of the next one. If a refresh
            // throws, the queue is not emptied and its grids are processed again by the next
            // DataBind.
            _gridList.Clear();
        }

        /// <summary>
        /// *說明:進行資料繫結
        /// </summary>
        public void DataBind()
        {
            DataBind(_parentControl);
        }

        /// <summary>
        /// *說明:指定繫結時的上層控制項
        /// </summary>
        public void DataBind(Control parentControl)
        {
            // Returns without raising any event when DataSource is null, has no tables, or no
            // parent is given.
            if (_dataSource != null && _dataSource.Tables.Count > 0 && parentControl != null)
            {
                if (_beforeDataBind != null)
                {
                    CKeyEventArgs a = new CKeyEventArgs(_dataSource);
                    _beforeDataBind(this, a);
                }
                // The registry is rebuilt from scratch on each run, so a control bound in an
                // earlier run but skipped now no longer appears in BindingControls.
                _bindingControls.Clear();
                // LookupDataBind must come first, because it fills _gridList for DataBindForGrid
                // and _tabOrderList for LookupTabIndex.
                LookupDataBind(parentControl);
                DataBindForGrid(parentControl);
                if (_afterDataBind != null)
                {
                    CKeyEventArgs a = new CKeyEventArgs(_dataSource);
                    _afterDataBind(this, a);
                }
                // TabIndex is assigned last, after the AfterDataBind handlers have run, from the
                // positions collected during this run.
                LookupTabIndex(parentControl);
                //清除不再被參考到的記憶體
                GC.Collect();
            }
        }
        /// <summary>
        /// *說明:清除資料繫結
        /// </summary>
        public void Clear()
        {
            Clear(_parentControl);
        }
        /// <summary>
        /// *說明:指定繫結要清除的上層控制項
        /// </summary>
        public void Clear(Control parentControl)
        {
            LookupClear(parentControl);
        }

        /// <summary>
        /// Uses the same type dispatch as LookupDataBind but raises no events and leaves
        /// BindingControls and _tabOrderList untouched. It recurses into every container of an
        /// unhandled type, including the forms and key controls that the binding pass skips.
        /// </summary>
        protected virtual void LookupClear(Control TopLevelControl)
        {
            // Runs again on each recursive call, so nested calls empty the tree list too; the list
            // is empty after any Clear.
            _treeViewList.Clear();
            string detailName = "";

            foreach (Control aControl in TopLevelControl.Controls)
            {
                Type ctrlType = aControl.GetType();

                #region Lookup Control Types and Do BindAttribute Accordingly

                if (ctrlType == typeof(CComboBox))
                {
                    try
                    {
                        CComboBox cmb = aControl as CComboBox;

                        if (!string.IsNullOrEmpty(cmb.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            // SelectedIndex -1 together with an empty Text blanks both kinds of
                            // combo, whichever property was bound.
                            cmb.SelectedIndex = -1;
                            cmb.Text = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CComboBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CNumericUpDown))
                {
                    try
                    {
                        CNumericUpDown cud = aControl as CNumericUpDown;

                        if (!string.IsNullOrEmpty(cud.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            cud.Value = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CNumericUpDown(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CDateTimePicker))
                {
                    try
                    {
                        CDateTimePicker dtp = aControl as CDateTimePicker;

                        if (!string.IsNullOrEmpty(dtp.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            dtp.Text = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CDateTimePicker(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CDateTimeTextBox))
                {
                    try
                    {
                        CDateTimeTextBox dtp = aControl as CDateTimeTextBox;

                        if (!string.IsNullOrEmpty(dtp.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            dtp.Text = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CDateTimeTextBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CLabel))
                {
                    try
                    {
                        CLabel lbl = aControl as CLabel;

                        if (!string.IsNullOrEmpty(lbl.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            lbl.Text = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CLabel(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CTextBox4Button))
                {
                    try
                    {
                        CTextBox4Button tb4Btn = aControl as CTextBox4Button;

                        if (!string.IsNullOrEmpty(tb4Btn.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            tb4Btn.Text = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CTextBox4Button(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CTextBox))
                {
                    try
                    {
                        CTextBox tb = aControl as CTextBox;

                        if (!string.IsNullOrEmpty(tb.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            tb.Text = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CTextBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CCheckBox))
                {
                    try
                    {
                        CCheckBox chk = aControl as CCheckBox;

                        if (!string.IsNullOrEmpty(chk.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            // A cleared check box is set to Indeterminate rather than unchecked,
                            // so it shows neither a true nor a false value.
                            chk.CheckState = CheckState.Indeterminate;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CCheckBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CCheckedListBox))
                {
                    try
                    {
                        CCheckedListBox chklist = aControl as CCheckedListBox;

                        if (!string.IsNullOrEmpty(chklist.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            chklist.Items.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CCheckedListBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CDataGrid))
                {
                    try
                    {
                        CDataGrid grd = (aControl as CDataGrid);

                        // A grid is reset only when it has both a table style and a DataMember.
                        // Its column styles are removed and its data source is detached.
                        if (grd.DBGridTableStyle != null && !string.IsNullOrEmpty(grd.DataMember))
                        {
                            grd.DBGridTableStyle.GridColumnStyles.Clear();
                            // DataMember is saved before DataSource is nulled and written back
                            // afterwards. This keeps it non-empty for the next DataBind, where
                            // LookupDataBind queues only grids that have a DataMember.
                            detailName = grd.DataMember;
                            grd.DataSource = null;
                            grd.DataMember = detailName; // 需在進行 DataBinding 之前指定
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CDataGrid(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CPictureBox))
                {
                    try
                    {
                        CPictureBox pic = aControl as CPictureBox;

                        if (!string.IsNullOrEmpty(pic.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            pic.Image = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CPictureBox(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CAuditPicture))
                {
                    try
                    {
                        CAuditPicture pic = aControl as CAuditPicture;

                        if (!string.IsNullOrEmpty(pic.DataMember))
                        {
                            aControl.DataBindings.Clear();
                            pic.Image = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CAuditPicture(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CTreeView))
                {
                    try
                    {
                        CTreeView tree = aControl as CTreeView;

                        if (!string.IsNullOrEmpty(tree.DataMember)
                            && !string.IsNullOrEmpty(tree.DisplayField) && !string.IsNullOrEmpty(tree.RelationField)
                            && !string.IsNullOrEmpty(tree.PKField))
                        {
                            aControl.DataBindings.Clear();
                            tree.Nodes.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CTreeView(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else if (ctrlType == typeof(CListView))
                {
                    try
                    {
                        CListView lst = aControl as CListView;
                        if (!string.IsNullOrEmpty(lst.DataMember) && !string.IsNullOrEmpty(lst.DisplayFields))
                        {
                            lst.DataBindings.Clear();
                            lst.Items.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Binding Clear Error [CListView(" + aControl.Name + ")]\r\n" + ex.Message, ex);
                    }
                }
                else
                {
                    // Unlike the binding pass, this method raises no ExpandDataBind, so controls
                    // bound through that event are not cleared here.
                    if (aControl.Controls.Count > 0)
                        LookupClear(aControl);
                }

                #endregion
            }
        }
        /// <summary>
        /// Resolves a binding path into the table and column whose schema is looked up. If the
        /// second part equals a relation name (case-sensitive), the table is that relation's child
        /// table and the column is the third part: "ORD.ORD_ITEM.QTY" with a relation named
        /// "ORD_ITEM" yields the child table and "QTY". Otherwise "ORD.QTY" yields "ORD" and "QTY".
        /// The path needs at least two parts, and three when its second part names a relation.
        /// </summary>
        internal static void SplitBindingPath(DataSet ds, string pDataMember, out string pTableName, out string pColumnName)
        {
            string[] keys = pDataMember.Split(new char[] { '.' });
            if (ds.Relations.Count > 0)
            {
                foreach (DataRelation relation in ds.Relations)
                {
                    if (relation.RelationName.Equals(keys[1]))
                    {
                        pTableName = relation.ChildTable.TableName;
                        pColumnName = keys[2];

                        return;
                    }
                }
            }
            // On this fallback path any parts after the second are ignored.
            pTableName = keys[0];
            pColumnName = keys[1];
        }
        /// <summary>
        /// Sets MaxLength, TextDataType and Format on the text box and attaches converters to the
        /// binding, based on the column's DataType and, for decimals, on the column name and
        /// LicenseModule. The DataSet is taken from the binding, so the binding must have been
        /// created on a DataSet. The table and column must exist, because the collection indexers
        /// return null for unknown names and the DataType access then fails.
        /// </summary>
        internal static void ApplyTextBoxFormat(CTextBox pControl, string pColumnName, string pTableName, Binding _binding, int LicenseModule)
        {
            DataSet dataSource = _binding.DataSource as DataSet;

            Type pType = dataSource.Tables[pTableName].Columns[pColumnName].DataType;
            if (pType == typeof(decimal))
            {
                pControl.MaxLength = 28;
                pControl.TextDataType = EDataType.DTDecimal;

                // Branch order matters: the AMTN and CST prefixes are tested before the broader
                // AMT and UP prefixes. "AMTN_X" gets the amount format, "AMT_X" gets the format of
                // the AMT branch, and "CST_STD_UNIT" skips the first test and lands in the UP
                // branch.
                if ((pColumnName.StartsWith("AMTN") || pColumnName.StartsWith("CST"))
                    && pColumnName != "UP_CST" && pColumnName != "CST_STD_UNIT")
                {
                    // When LicenseModule is 9 and the SPC_Comp entry for this column group is
                    // non-empty, the format is "N" followed by that entry; for example, 2 gives
                    // "N2", two decimals with group separators. Convert.ToString turns a null
                    // entry into an empty string, so a null entry falls back to the system format.
                    if (LicenseModule == 9 && !string.IsNullOrEmpty(Convert.ToString(Information.SPC_Comp["OL_POI_AMT_POS"])))
                    {
                        pControl.Format = "N" + Information.SPC_Comp["OL_POI_AMT_POS"].ToString();
                    }
                    else pControl.Format = Information.DecimalDigitsInfo.System.POI_AMT_FORMAT;
                }
                else if (pColumnName.StartsWith("AMT"))
                {
                    pControl.Format = Information.DecimalDigitsInfo.System.POI_WBA_FORMAT;
                }
                else if (pColumnName.StartsWith("UP") || pColumnName == "CST_STD_UNIT")
                {
                    if (LicenseModule == 9 && !string.IsNullOrEmpty(Convert.ToString(Information.SPC_Comp["OL_POI_UPR_POS"])))
                    {
                        pControl.Format = "N" + Information.SPC_Comp["OL_POI_UPR_POS"].ToString();
                    }
                    else pControl.Format = Information.DecimalDigitsInfo.System.POI_UPR_FORMAT;
                }
                else if (pColumnName.StartsWith("QTY"))
                {
                    // The QTY branch tests LicenseModule 21 and 22 before 9, so those two modules
                    // use the MRP quantity format whatever SPC_Comp holds.
                    if (LicenseModule == 21 || LicenseModule == 22)
                    {
                        pControl.Format = Information.DecimalDigitsInfo.Mrp.POI_QTY_MRP_FORMAT;
                    }
                    else if (LicenseModule == 9 && !string.IsNullOrEmpty(Convert.ToString(Information.SPC_Comp["OL_POI_QTY_POS"])))
                    {
                        pControl.Format = "N" + Information.SPC_Comp["OL_POI_QTY_POS"].ToString();
                    }
                    else pControl.Format = Information.DecimalDigitsInfo.System.POI_QTY_FORMAT;
                }
                else if (pColumnName.StartsWith("TAX"))
                {
                    if (LicenseModule == 9 && !string.IsNullOrEmpty(Convert.ToString(Information.SPC_Comp["OL_POI_TAX_POS"])))
                    {
                        pControl.Format = "N" + Information.SPC_Comp["OL_POI_TAX_POS"].ToString();
                    }
                    else pControl.Format = Information.DecimalDigitsInfo.System.POI_TAX_FORMAT;
                }
                else if (string.IsNullOrEmpty(pControl.Format))
                {
                    // The fallback keeps any Format already set on the control. Otherwise, a
                    // column name containing "EXC_RTO" anywhere gets "0.########", up to eight
                    // decimals without grouping, so 1.5 shows as "1.5". Any other column gets
                    // "N3", so 1234.5 shows as "1,234.500" with the current culture's separators.
                    if (pColumnName.IndexOf("EXC_RTO") >= 0)
                        pControl.Format = "0.########";
                    else
                        pControl.Format = "N3";
                }

                // Every decimal column gets the same converter pair whichever format was chosen;
                // only the Format property differs.
                _binding.Format += new ConvertEventHandler(CConvertHelper.DecimalToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToDecimal);
            }
            else if (pType == typeof(short))
            {
                // Integer MaxLength values match the digit count of each type's MaxValue: 32767
                // and 65535 have 5 digits, 2147483647 and 4294967295 have 10, 9223372036854775807
                // has 19 and 18446744073709551615 has 20. Format "G" shows the plain number, and
                // all integer widths share one converter pair.
                pControl.MaxLength = 5;
                pControl.TextDataType = EDataType.DTInt16;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else if (pType == typeof(int))
            {
                pControl.MaxLength = 10;
                pControl.TextDataType = EDataType.DTInt32;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else if (pType == typeof(long))
            {
                pControl.MaxLength = 19;
                pControl.TextDataType = EDataType.DTInt64;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else if (pType == typeof(ushort))
            {
                pControl.MaxLength = 5;
                pControl.TextDataType = EDataType.DTUInt16;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else if (pType == typeof(uint))
            {
                pControl.MaxLength = 10;
                pControl.TextDataType = EDataType.DTUInt32;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else if (pType == typeof(ulong))
            {
                pControl.MaxLength = 20;
                pControl.TextDataType = EDataType.DTUInt64;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else
            {
                // Other types, strings included, get no converters and no Format.
                // DataColumn.MaxLength is -1 for an unlimited column, so only a positive limit is
                // copied and an unlimited column leaves the control's MaxLength as it was.
                if (dataSource.Tables[pTableName].Columns[pColumnName].MaxLength > 0)
                    pControl.MaxLength = dataSource.Tables[pTableName].Columns[pColumnName].MaxLength;
            }
        }
        /// <summary>
        /// Applies the same rules and branch order as ApplyTextBoxFormat, to a CTextBox4Button. A
        /// change to one method should be made to the other, so both controls format a given column
        /// alike.
        /// </summary>
        internal static void ApplyTextBox4ButtonFormat(CTextBox4Button pControl, string pColumnName, string pTableName, Binding _binding, int LicenseModule)
        {
            DataSet dataSource = _binding.DataSource as DataSet;

            Type pType = dataSource.Tables[pTableName].Columns[pColumnName].DataType;

            if (pType == typeof(decimal))
            {
                pControl.MaxLength = 28;
                pControl.TextDataType = EDataType.DTDecimal;

                if ((pColumnName.StartsWith("AMTN") || pColumnName.StartsWith("CST"))
                    && pColumnName != "UP_CST" && pColumnName != "CST_STD_UNIT")
                {
                    if (LicenseModule == 9 && !string.IsNullOrEmpty(Convert.ToString(Information.SPC_Comp["OL_POI_AMT_POS"])))
                    {
                        pControl.Format = "N" + Information.SPC_Comp["OL_POI_AMT_POS"].ToString();
                    }
                    else pControl.Format = Information.DecimalDigitsInfo.System.POI_AMT_FORMAT;
                }
                else if (pColumnName.StartsWith("AMT"))
                {
                    pControl.Format = Information.DecimalDigitsInfo.System.POI_WBA_FORMAT;
                }
                else if (pColumnName.StartsWith("UP") || pColumnName == "CST_STD_UNIT")
                {
                    if (LicenseModule == 9 && !string.IsNullOrEmpty(Convert.ToString(Information.SPC_Comp["OL_POI_UPR_POS"])))
                    {
                        pControl.Format = "N" + Information.SPC_Comp["OL_POI_UPR_POS"].ToString();
                    }
                    else pControl.Format = Information.DecimalDigitsInfo.System.POI_UPR_FORMAT;
                }
                else if (pColumnName.StartsWith("QTY"))
                {
                    if (LicenseModule == 21 || LicenseModule == 22)
                    {
                        pControl.Format = Information.DecimalDigitsInfo.Mrp.POI_QTY_MRP_FORMAT;
                    }
                    else if (LicenseModule == 9 && !string.IsNullOrEmpty(Convert.ToString(Information.SPC_Comp["OL_POI_QTY_POS"])))
                    {
                        pControl.Format = "N" + Information.SPC_Comp["OL_POI_QTY_POS"].ToString();
                    }
                    else pControl.Format = Information.DecimalDigitsInfo.System.POI_QTY_FORMAT;
                }
                else if (pColumnName.StartsWith("TAX"))
                {
                    if (LicenseModule == 9 && !string.IsNullOrEmpty(Convert.ToString(Information.SPC_Comp["OL_POI_TAX_POS"])))
                    {
                        pControl.Format = "N" + Information.SPC_Comp["OL_POI_TAX_POS"].ToString();
                    }
                    else pControl.Format = Information.DecimalDigitsInfo.System.POI_TAX_FORMAT;
                }
                else if (string.IsNullOrEmpty(pControl.Format))
                {
                    if (pColumnName.IndexOf("EXC_RTO") >= 0)
                        pControl.Format = "0.########";
                    else
                        pControl.Format = "N3";

                }

                _binding.Format += new ConvertEventHandler(CConvertHelper.DecimalToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToDecimal);

            }
            else if (pType == typeof(short))
            {
                pControl.MaxLength = 5;
                pControl.TextDataType = EDataType.DTInt16;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else if (pType == typeof(int))
            {
                pControl.MaxLength = 10;
                pControl.TextDataType = EDataType.DTInt32;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else if (pType == typeof(long))
            {
                pControl.MaxLength = 19;
                pControl.TextDataType = EDataType.DTInt64;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else if (pType == typeof(ushort))
            {
                pControl.MaxLength = 5;
                pControl.TextDataType = EDataType.DTUInt16;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else if (pType == typeof(uint))
            {
                pControl.MaxLength = 10;
                pControl.TextDataType = EDataType.DTUInt32;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else if (pType == typeof(ulong))
            {
                pControl.MaxLength = 20;
                pControl.TextDataType = EDataType.DTUInt64;
                pControl.Format = "G";
                _binding.Format += new ConvertEventHandler(CConvertHelper.IntegerToString);
                _binding.Parse += new ConvertEventHandler(CConvertHelper.StringToInteger);
            }
            else
            {
                if (dataSource.Tables[pTableName].Columns[pColumnName].MaxLength > 0)
                    pControl.MaxLength = dataSource.Tables[pTableName].Columns[pColumnName].MaxLength;
            }
        }

        #endregion

        #region Private Member
        /// <summary>
        /// Applies one right to one control. ReadOnly makes a text box read-only, so it can still
        /// take focus and selection, and disables any other control. None hides the control, and
        /// any other value leaves it unchanged. Nothing here re-enables or shows a control, so a
        /// restriction from an earlier bind stays in place on later binds.
        /// </summary>
        private void WriteProperties(Control pControl, Priratec.Common.CommonVar.Rights.ReadWriteRightsType pRight, bool IsOutPsw)
        {
            switch (pRight)
            {
                case Priratec.Common.CommonVar.Rights.ReadWriteRightsType.ReadOnly:
                    {
                        if (pControl is TextBoxBase)
                            ((TextBoxBase)pControl).ReadOnly = true;
                        else
                            pControl.Enabled = false;

                        break;
                    }
                case Priratec.Common.CommonVar.Rights.ReadWriteRightsType.None:
                    pControl.Visible = false;
                    break;
            }
        }

        private void ReadWriteOutOfLicense(Control pControl, string pColumnName, bool IsOutPsw)
        {
            // A control whose OutOfPSWD flag is true keeps its state whatever the rights say.
            if (!IsOutPsw)
            {
                // The order decides which right applies. The CST prefix and the exact names
                // UP_STD, UP_MAIN and UP_CST use the Cost right before the general UP prefix is
                // tested, so "UP_CST" follows Cost while "UP_PRICE" follows UnitPrice. The AMT and
                // TAX prefixes and DIS_CNT use Amount, QTY uses QTY, and other columns keep their
                // state. FormRights must be assigned before binding reaches a text box bound to
                // such a column.
                if (pColumnName.StartsWith("CST") || pColumnName == "UP_STD" || pColumnName == "UP_MAIN" || pColumnName == "UP_CST")
                    WriteProperties(pControl, FormRights.Cost, true);
                else if (pColumnName.StartsWith("AMT") || pColumnName.StartsWith("TAX") || pColumnName == "DIS_CNT")
                    WriteProperties(pControl, FormRights.Amount, true);
                else if (pColumnName.StartsWith("UP"))
                    WriteProperties(pControl, FormRights.UnitPrice, true);
                else if (pColumnName.StartsWith("QTY"))
                    WriteProperties(pControl, FormRights.QTY, true);
            }
        }
        #endregion
    }
}
