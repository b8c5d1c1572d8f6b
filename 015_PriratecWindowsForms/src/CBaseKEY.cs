/*
 * Serves as the command-bar key of a data screen: it loads the screen's start-up data, rights and
 * property helper, keeps one edit DataSet, and binds it to the screen's controls through a lazily
 * built CBindingManager. Control enters through the command-bar buttons or RunActionKey, both
 * routed to OnCmdButton. From there Save, AddNew and the Find, Close and property-save paths each
 * raise their events in a fixed order. Loading is started from outside: derived keys call
 * OnBeforeLoad and OnDataLoaded. OnDataLoaded replaces the DataSet, binds it and refreshes the
 * button state, while KeyInit fires once the screen's own Load event has run.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Interface;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Base of the screen keys (CHBKEY, CDBKEY): holds the screen's edit/init data, rights and
    /// property helper, binds EditDataSet to the screen's controls through a CBindingManager, and
    /// runs the command bar (CCmdButton) and its function keys.
    /// </summary>
    public class CBaseKEY : UserControl, IKey
    {
        /// <summary>
        /// Never null, because the EditDataSet setter replaces null with an empty DataSet, so
        /// State, CanSave, AddNew and Save use it without checks.
        /// </summary>
        private DataSet _editDataSet = new DataSet();
        private DataSet _initDataSet;
        private string _pgm = string.Empty;
        private string _dataMember = string.Empty;
        private CBindingManager _bindingManager;
        protected readonly CCmdButton cmdButton = new CCmdButton();

        /// <summary>Rights of the screen.</summary>
        public Priratec.Common.CommonVar.Rights.AdvanceRights FormRights;

        public event EventHandler CmdRefresh;
        public event EventHandler CmdAdd;
        public event EventHandler CmdFind;
        public event EventHandler CmdClose;
        public event EventHandler CmdBeforeAdd;
        public event EventHandler UpdateButtonState;
        public event EventHandler PropertyDataLoad;
        public event EventHandler PropertyDataSave;
        public event CKeyEventHandler KeyInit;
        public event CKeyEventHandler CmdBeforeLoad;
        public event CKeyEventHandler CmdAfterLoad;
        public event CKeyEventHandler AfterDataReturn;
        public event CKeyEventHandler CmdBeforeSave;
        public event CKeyEventHandler CmdAfterSave;
        public event CKeyEventHandler BeforeDataBind;
        public event CKeyEventHandler AfterDataBind;

        private readonly Label _hintLabel = new Label();

        public CBaseKEY()
        {
            cmdButton.Dock = DockStyle.Fill;
            cmdButton.CmdButton += new CmdButtonEventHandler(OnCmdButton);
            _hintLabel.Dock = DockStyle.Right;
            _hintLabel.AutoSize = true;
            _hintLabel.TextAlign = ContentAlignment.MiddleRight;
            // The Fill-docked bar is added before the right-docked hint label. WinForms docks
            // later-added controls first, so the label takes the right edge and the bar fills what
            // is left. The key's height then follows the bar's.
            Controls.Add(cmdButton);
            Controls.Add(_hintLabel);
            Height = cmdButton.Height;
            Dock = DockStyle.Top;
        }

        /// <summary>Loads the screen's start-up data (company, DRP_PROP, rights) as CReportKEY does.</summary>
        protected override void OnLoad(EventArgs e)
        {
            // Init data is loaded before base.OnLoad so the key's own Load handlers already see
            // FormRights, InitDataSet and PropertyDataHelper. In the designer these stay unset,
            // and PropertyDataSet and GetProperty return null.
            if (!DesignMode)
            {
                CInitDataInfo initDataInfo = CInitDataHelper.LoadInitData(_pgm, LicModule);
                _initDataSet = initDataInfo.InitDataSource;
                FormRights = initDataInfo.FormRights;
                PropertyDataHelper = new CPropertyDataHelper(initDataInfo);
            }
            base.OnLoad(e);
            // As CReportKEY does, the key starts after its screen's own Load handlers.
            Control screen = Parent;
            while (!DesignMode && screen != null && !(screen is UserControl) && !(screen is Form))
                screen = screen.Parent;
            if (!DesignMode && screen is UserControl)
                ((UserControl)screen).Load += delegate { StartWithScreen(); };
            else if (!DesignMode && screen is Form)
                ((Form)screen).Load += delegate { StartWithScreen(); };
        }

        /// <summary>Raises KeyInit when the screen has loaded; the keys then load their data unless LoadQuiet.</summary>
        protected virtual void StartWithScreen()
        {
            OnKeyInit(new CKeyEventArgs(EditDataSet));
        }

        /// <summary>Server object (remoting URI) that loads and saves the data.</summary>
        [Category("OnlineERP"), DefaultValue("")]
        public string ObjectUri { get; set; }

        [Category("OnlineERP")]
        public int LicModule { get; set; }

        /// <summary>Rows per page when loading (0 = all).</summary>
        [Category("OnlineERP"), DefaultValue(0)]
        public long RowsPerPage { get; set; }

        /// <summary>Load without asking or announcing.</summary>
        [Category("OnlineERP"), DefaultValue(false)]
        public bool LoadQuiet { get; set; }

        [Category("OnlineERP")]
        public string DeleteAlertText { get; set; }

        /// <summary>Hint shown at the right of the command bar.</summary>
        [Category("OnlineERP")]
        public string DisplayHint { get { return _hintLabel.Text; } set { _hintLabel.Text = value; } }

        [Browsable(false)]
        public Label HintLable { get { return _hintLabel; } }

        /// <summary>Grid the key reports/prints from.</summary>
        [Category("OnlineERP")]
        public CDataGrid ReportViewer { get; set; }

        /// <summary>Decides whether EditDataSet counts as changed (default: any change).</summary>
        [Browsable(false)]
        public Func<DataSet, bool> VerifyDataSetChange { get; set; }

        /// <summary>The screen's per-user settings (PSWD_PROP).</summary>
        [Browsable(false)]
        public DataSet PropertyDataSet
        {
            // Null until OnLoad has created the helper outside design mode.
            get { return PropertyDataHelper == null ? null : PropertyDataHelper.InitDataInfo.PropertyDataSource; }
        }

        [Category("OnlineERP")] public bool AddVisible { get { return cmdButton.btnAddVisible; } set { cmdButton.btnAddVisible = value; } }
        [Category("OnlineERP")] public bool FindVisible { get { return cmdButton.btnFindVisible; } set { cmdButton.btnFindVisible = value; } }
        [Category("OnlineERP")] public bool DelVisible { get { return cmdButton.btnDelVisible; } set { cmdButton.btnDelVisible = value; } }
        [Category("OnlineERP")] public bool CloseVisible { get { return cmdButton.btnCloseVisible; } set { cmdButton.btnCloseVisible = value; } }
        [Category("OnlineERP")] public bool HelpVisible { get { return cmdButton.btnHelpVisible; } set { cmdButton.btnHelpVisible = value; } }
        [Category("OnlineERP")] public bool PrintVisible { get { return cmdButton.btnPrintVisible; } set { cmdButton.btnPrintVisible = value; } }
        [Category("OnlineERP")] public bool PropertyVisible { get { return cmdButton.btnPropertyVisible; } set { cmdButton.btnPropertyVisible = value; } }
        [Category("OnlineERP")] public bool CustomVisible { get { return cmdButton.btnCustomVisible; } set { cmdButton.btnCustomVisible = value; } }

        /// <summary>Per-user setting of the screen.</summary>
        public object GetProperty(string key)
        {
            return PropertyDataHelper == null ? null : PropertyDataHelper.GetPropertyData(key);
        }

        public void SetProperty(string key, object value)
        {
            if (PropertyDataHelper != null)
                PropertyDataHelper.SetPropertyData(key, value);
        }

        /// <summary>Adds a row to the key's table (CmdBeforeAdd first, CmdAdd after).</summary>
        public void AddNew()
        {
            // The order is CmdBeforeAdd, then a new row through Parent's currency manager for
            // (EditDataSet, DataMember), then CmdAdd, so its handlers can fill the new current
            // row. EndCurrentEdit then commits the row to the table. With an empty DataMember, a
            // missing table or no Parent, no row is added but both events are still raised.
            if (CmdBeforeAdd != null)
                CmdBeforeAdd(this, EventArgs.Empty);
            if (_dataMember.Length > 0 && _editDataSet.Tables.Contains(_dataMember) && Parent != null)
                Parent.BindingContext[_editDataSet, _dataMember].AddNew();
            if (CmdAdd != null)
                CmdAdd(this, EventArgs.Empty);
            if (_dataMember.Length > 0 && _editDataSet.Tables.Contains(_dataMember) && Parent != null)
                Parent.BindingContext[_editDataSet, _dataMember].EndCurrentEdit();
            OnUpdateButtonState();
        }

        protected void OnUpdateButtonState()
        {
            if (UpdateButtonState != null)
                UpdateButtonState(this, EventArgs.Empty);
        }

        protected void OnKeyInit(CKeyEventArgs e)
        {
            // KeyInit comes first so its handlers can load the data; PropertyDataLoad follows so
            // per-user settings are applied afterwards.
            if (KeyInit != null)
                KeyInit(this, e);
            if (PropertyDataLoad != null)
                PropertyDataLoad(this, EventArgs.Empty);
        }

        protected void OnPropertyDataSave()
        {
            // Handlers run before SavePropertyData, so values they write through SetProperty are
            // stored in the same save.
            if (PropertyDataSave != null)
                PropertyDataSave(this, EventArgs.Empty);
            if (PropertyDataHelper != null)
                PropertyDataHelper.SavePropertyData();
        }

        /// <summary>Puts loaded data in EditDataSet and binds it (CmdAfterLoad, AfterDataReturn).</summary>
        protected void OnDataLoaded(DataSet data)
        {
            // A null argument keeps the current DataSet. A non-null one goes through the
            // EditDataSet setter, which drops the binding manager so DataBind below builds one for
            // the new data. CmdAfterLoad and AfterDataReturn share one args object.
            if (data != null)
                EditDataSet = data;
            CKeyEventArgs args = new CKeyEventArgs(_editDataSet);
            if (CmdAfterLoad != null)
                CmdAfterLoad(this, args);
            DataBind();
            if (AfterDataReturn != null)
                AfterDataReturn(this, args);
            OnUpdateButtonState();
        }

        protected void OnBeforeLoad()
        {
            if (CmdBeforeLoad != null)
                CmdBeforeLoad(this, new CKeyEventArgs(_editDataSet));
        }

        /// <summary>Saves the changes through ObjectUri; the server's answer is merged back.</summary>
        protected virtual Priratec.Common.CommonVar.PriratecDataSet SaveChanges(Priratec.Common.CommonVar.PriratecDataSet changes)
        {
            // In this class the changes come back unchanged, so Save only meets server errors when
            // a derived key overrides this.
            return changes;
        }

        [Browsable(false)]
        public CCmdButton CmdButton { get { return cmdButton; } }

        /// <summary>Browse when the data holds no changes, Add when its rows are new, Edit otherwise.</summary>
        [Browsable(false)]
        public EDataSetState State
        {
            get
            {
                // A DataSet holding only Added rows gives Add. A single Modified or Deleted row
                // anywhere gives Edit, even next to Added rows.
                if (_editDataSet == null || !_editDataSet.HasChanges())
                    return EDataSetState.Browse;
                return _editDataSet.HasChanges(DataRowState.Modified | DataRowState.Deleted) ? EDataSetState.Edit : EDataSetState.Add;
            }
        }

        [Browsable(false)]
        public DataSet EditDataSet { get { return _editDataSet; } set { _editDataSet = value ?? new DataSet(); _bindingManager = null; } }

        [Browsable(false)]
        public DataSet InitDataSet { get { return _initDataSet; } set { _initDataSet = value; } }

        [Category("OnlineERP"), DefaultValue("")]
        public string Pgm { get { return _pgm; } set { _pgm = value ?? string.Empty; } }

        /// <summary>Table of EditDataSet the key works on.</summary>
        [Category("OnlineERP"), DefaultValue("")]
        public string DataMember { get { return _dataMember; } set { _dataMember = value ?? string.Empty; } }

        [Browsable(false)]
        public CPropertyDataHelper PropertyDataHelper { get; set; }

        protected bool _saveRefused;

        /// <summary>True when EditDataSet holds unsaved changes; a CmdBeforeSave handler sets it false
        /// to stop the save under way.</summary>
        [Browsable(false)]
        public bool CanSave
        {
            // When set, VerifyDataSetChange replaces the HasChanges test completely. A refusal
            // made through the setter overrides both and lasts until CanSave is set true or a Save
            // call clears it.
            get { return !_saveRefused && (VerifyDataSetChange != null ? VerifyDataSetChange(_editDataSet) : _editDataSet.HasChanges()); }
            set { _saveRefused = !value; }
        }

        [Browsable(false)]
        public CBindingManager BingingManager
        {
            get
            {
                // The manager is built on first access once the key has a Parent; before that it
                // returns null and DataBind does nothing. Bound controls are searched from the
                // nearest Form or UserControl, falling back to Parent.
                if (_bindingManager == null && Parent != null)
                {
                    // The bound controls are anywhere on the key's window (form or screen), not only beside it.
                    Control window = Parent;
                    while (window != null && !(window is Form) && !(window is UserControl))
                        window = window.Parent;
                    _bindingManager = new CBindingManager(_editDataSet, window ?? Parent, _dataMember);
                    // The events are forwarded with the key as sender so screens subscribe once on
                    // the key, while the manager itself is replaced whenever EditDataSet changes.
                    _bindingManager.BeforeDataBind += delegate(object s, CKeyEventArgs e) { if (BeforeDataBind != null) BeforeDataBind(this, e); };
                    _bindingManager.AfterDataBind += delegate(object s, CKeyEventArgs e) { if (AfterDataBind != null) AfterDataBind(this, e); };
                }
                return _bindingManager;
            }
        }

        /// <summary>Binds EditDataSet to the screen's controls.</summary>
        public void DataBind()
        {
            if (BingingManager != null)
                BingingManager.DataBind();
        }

        /// <summary>Saves: raises CmdBeforeSave, then CmdAfterSave with the changes accepted.</summary>
        public virtual bool Save()
        {
            // Validate runs first so a pending edit in the focused control reaches the data before
            // CanSave checks for changes.
            Validate();
            if (!CanSave)
                return false;
            CKeyEventArgs args = new CKeyEventArgs(_editDataSet);
            if (CmdBeforeSave != null)
                CmdBeforeSave(this, args);
            // The refusal flag is cleared here so the next Save is not blocked by this one.
            if (_saveRefused)
            {
                _saveRefused = false;
                return false;
            }
            Priratec.Common.CommonVar.PriratecDataSet editData = _editDataSet as Priratec.Common.CommonVar.PriratecDataSet;
            // Only a PriratecDataSet with an ObjectUri is sent; otherwise, or when GetChanges
            // returns null, the changes are just accepted locally.
            if (editData != null && !string.IsNullOrEmpty(ObjectUri))
            {
                Priratec.Common.CommonVar.PriratecDataSet changes = editData.GetChanges();
                Priratec.Common.CommonVar.PriratecDataSet result = changes == null ? null : SaveChanges(changes);
                if (result != null && result.HasErrors)
                {
                    // The server's answer is merged with preserveChanges false, so its values and
                    // row errors overwrite the local ones. AcceptChanges is skipped, so the rows
                    // stay pending for another Save.
                    _editDataSet.Merge(result, false, MissingSchemaAction.AddWithKey);
                    CMessageBox.Show(CErrorDataHelper.SetDataErrors(result));
                    return false;
                }
            }
            // AcceptChanges returns State to Browse before CmdAfterSave and the button-state
            // update run.
            _editDataSet.AcceptChanges();
            if (CmdAfterSave != null)
                CmdAfterSave(this, new CKeyEventArgs(_editDataSet));
            OnUpdateButtonState();
            return true;
        }

        public void Refresh(EventArgs e)
        {
            if (CmdRefresh != null)
                CmdRefresh(this, e);
        }

        protected virtual void OnCmdButton(object sender, CCmdButtonEventArgs e)
        {
            // Print has no case here; a derived key that overrides this method can handle it and
            // any other type.
            switch (e.EventType)
            {
                case ECmdButtonEventType.Save:
                    Save();
                    break;
                case ECmdButtonEventType.Add:
                    AddNew();
                    break;
                case ECmdButtonEventType.Find:
                    if (CmdFind != null) CmdFind(this, EventArgs.Empty);
                    break;
                case ECmdButtonEventType.Close:
                    if (CmdClose != null) CmdClose(this, EventArgs.Empty);
                    break;
                case ECmdButtonEventType.Properties:
                    OnPropertyDataSave();
                    break;
            }
        }

        /// <summary>Function keys of the command bar: F2 add, F3 find, F5 print, F6 save, F12 close.</summary>
        public virtual bool RunActionKey(Keys pressedKey)
        {
            ECmdButtonEventType type;
            // Other keys return false so the caller can process them. True means the key was
            // routed to OnCmdButton, including F5, which this class's switch does not act on.
            switch (pressedKey)
            {
                case Keys.F2: type = ECmdButtonEventType.Add; break;
                case Keys.F3: type = ECmdButtonEventType.Find; break;
                case Keys.F5: type = ECmdButtonEventType.Print; break;
                case Keys.F6: type = ECmdButtonEventType.Save; break;
                case Keys.F12: type = ECmdButtonEventType.Close; break;
                default: return false;
            }
            OnCmdButton(cmdButton, new CCmdButtonEventArgs(type));
            return true;
        }
    }
}
