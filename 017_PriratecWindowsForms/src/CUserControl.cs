using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Interface;
using static Priratec.Common.CommonVar.Rights;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Base of the program screens the main window opens by reflection. The main window (or the
    /// loader) sets PGM, Para, InputParameters, MenuID, UserRoleId...; the screen hands a follow-up
    /// program back through OutputPGM/OutputParameters; Modified tells whether its key holds
    /// unsaved edits; CloseOnBrower runs when its tab closes.
    /// </summary>
    public class CUserControl : UserControl
    {
        private string _inputParameters = string.Empty;
        private bool _initialized;
        private IKey _keyControl;

        /// <summary>Raised when the main window passes new input parameters.</summary>
        public event EventHandler InputParametersChanged;

        [Category("OnlineERP"), DefaultValue("")]
        public string PGM { get; set; }

        /// <summary>Licence module of the program (read by CReportKEY by reflection).</summary>
        [Category("OnlineERP")]
        public LicenseModule PGM_Module { get; set; }

        [Browsable(false)] public string Para { get; set; }
        [Browsable(false)] public string MenuID { get; set; }
        [Browsable(false)] public string ProduceID { get; set; }
        [Browsable(false)] public string UserRoleId { get; set; }
        [Browsable(false)] public string LoginType { get; set; }
        [Browsable(false)] public string LoginMode { get; set; }
        [Browsable(false)] public string AppUrl { get; set; }
        [Browsable(false)] public string Help_PGM { get; set; }
        [Browsable(false)] public bool OfflineMode { get; set; }
        [Browsable(false)] public string RefreshLocalDataID { get; set; }

        /// <summary>The user data set the screens' designers initialise (BeginInit/EndInit).</summary>
        protected System.Data.DataSet _dsShUsr = new System.Data.DataSet();

        [Browsable(false)]
        public string InputParameters
        {
            get { return _inputParameters; }
            set
            {
                _inputParameters = value ?? string.Empty;
                if (InputParametersChanged != null)
                    InputParametersChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Program the main window opens next (cleared by the main window once handled).</summary>
        [Browsable(false)]
        public virtual string OutputPGM { get; set; }

        [Browsable(false)]
        public virtual string OutputParameters { get; set; }

        /// <summary>The screen's key (first IKey among its controls unless set).</summary>
        [Browsable(false)]
        public IKey KeyControl
        {
            get
            {
                if (_keyControl == null)
                    _keyControl = CKeyHelper.IsExistKey(this);
                return _keyControl;
            }
            set { _keyControl = value; }
        }

        /// <summary>True when the key's EditDataSet holds unsaved changes.</summary>
        [Browsable(false)]
        public virtual bool Modified
        {
            get
            {
                IKey key = KeyControl;
                return key != null && key.EditDataSet != null && key.EditDataSet.HasChanges();
            }
        }

        private AdvanceRights _formRights = new AdvanceRights();
        private DataSet _initDataSet;
        private readonly DataAssistant _dataAssistant = new DataAssistant();
        private readonly ErrorAssistant _errorAssistant = new ErrorAssistant();
        protected DefineSetup DefineSetup = new DefineSetup();

        /// <summary>True once the screen has been scaled for high DPI (set by hosts that scale it themselves).</summary>
        [Browsable(false)] public bool IsScaled { get; set; }

        /// <summary>Bill id of the screen (e.g. SO), used by the format setup.</summary>
        [Browsable(false)] public string BilID { get; set; }

        /// <summary>Program whose user-defined fields (MF_DEF/TF_DEF) the screen shows.</summary>
        [Browsable(false)] public string DefinePGM { get; set; }

        /// <summary>ITM of the body row being edited.</summary>
        [Browsable(false)] public int CurrentItem { get; set; }

        /// <summary>Apply the field design and user-defined fields on load.</summary>
        [Browsable(false), DefaultValue(true)] public bool InitializeFieldDesign { get; set; } = true;

        [Browsable(false)] public CPropertyDataHelper PropertyDataHelper { get; set; }

        [Browsable(false)]
        public AdvanceRights FormRights
        {
            get { return _formRights; }
            set { _formRights = value; }
        }

        /// <summary>The key's initial data (PSWD_PROP, MF_DEF, ...), or the one set for a screen without key.</summary>
        [Browsable(false)]
        public DataSet InitDataSet
        {
            get
            {
                IKey key = KeyControl;
                return key != null && key.InitDataSet != null ? key.InitDataSet : _initDataSet;
            }
            set { _initDataSet = value; }
        }

        [Browsable(false)]
        public DataAssistant DataAssistant
        {
            get { return _dataAssistant; }
        }

        [Browsable(false)]
        public ErrorAssistant ErrorAssistant
        {
            get { return _errorAssistant; }
        }

        /// <summary>True while a bill template is being copied into the screen (CMBillCopy).</summary>
        [Browsable(false)]
        public bool m_IsFromBilCopy;

        /// <summary>True when the screen closes a bill by itself once it is done.</summary>
        [Browsable(false)]
        public bool m_IsAutoEnd;

        /// <summary>Lets the screen drop data from a bill before it is saved as a template.</summary>
        public virtual void BeforeCopy(System.Data.DataSet copyData)
        {
        }

        /// <summary>Runs after a template has been copied into the key's data.</summary>
        public virtual void Copy(CHBKEY key)
        {
        }

        /// <summary>Runs after the colour/size matrix changed the quantities of the bill lines.</summary>
        public virtual void MatrixQtyChanged()
        {
        }

        /// <summary>Runs when the screen's tab is closed by the main window.</summary>
        public virtual void CloseOnBrower()
        {
        }

        /// <summary>Runs once, before the first Load handlers.</summary>
        protected virtual void OnInitialize(EventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!_initialized)
            {
                _initialized = true;
                if (!DesignMode)
                {
                    OnInitialize(e);
                    // A screen without a key loads its start-up data (company, DRP_PROP, rights) itself, as the keys do.
                    if (KeyControl == null)
                    {
                        CInitDataInfo initDataInfo = CInitDataHelper.LoadInitData(PGM, (int)PGM_Module);
                        _initDataSet = initDataInfo.InitDataSource;
                        _formRights = initDataInfo.FormRights;
                        PropertyDataHelper = new CPropertyDataHelper(initDataInfo);
                    }
                    _dataAssistant.Owner = this;
                    _dataAssistant.CommandKey = KeyControl as CBaseKEY;
                    DefineSetup.Initialize(this);
                    new FormSetup(this).Initialize();
                }
            }
            base.OnLoad(e);
        }
    }
}
