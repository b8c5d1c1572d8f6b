using System;
using System.ComponentModel;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Interface;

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
                    OnInitialize(e);
            }
            base.OnLoad(e);
        }
    }

    /// <summary>Dialog window of the application: CForm (F8 submit / Esc close) shown as a fixed dialog.</summary>
    public class CDialogForm : CForm
    {
        /// <summary>Button strip at the bottom and the work area above it; subclasses fill both.</summary>
        protected CPanel panButton;
        protected CPanel panMain;

        public CDialogForm()
        {
            panMain = new CPanel();
            panMain.Name = "panMain";
            panMain.Dock = DockStyle.Fill;
            panButton = new CPanel();
            panButton.Name = "panButton";
            panButton.Dock = DockStyle.Bottom;
            Controls.Add(panMain);
            Controls.Add(panButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
