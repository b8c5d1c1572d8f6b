/*
 * A base class for dialogs that carry a program code, rights and a property helper, and that apply
 * field design and form setup when they load. Subclasses call AddOkCancelButtons to place OK and
 * Cancel in the button bar. Outside the designer, OnLoad runs DefineSetup and FormSetup and
 * attaches the data assistant to the form.
 */
using System;
using System.ComponentModel;
using Priratec.Windows.Forms.Helpers;
using static Priratec.Common.CommonVar.Rights;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 对话框的基底: 与 CMForm 相同, 载入时套用栏位设计与画面格式(DefineSetup、FormSetup)。
    /// </summary>
    public class CMDialogForm : CDialogForm
    {
        private AdvanceRights _formRights = new AdvanceRights();
        private string _pgm = string.Empty;
        private string _viewPgm = string.Empty;
        protected DefineSetup DefineSetup = new DefineSetup();
        private CPropertyDataHelper _propertyDataHelper = null;
        private bool _initializeFieldDesign = true;
        private DataAssistant m_DataAssistant = new DataAssistant();
        private ErrorAssistant m_ErrorAssistant = new ErrorAssistant();

        public CMDialogForm()
        {
        }

        /// <summary>
        /// This constructor takes the program code, rights and property helper. The parameterless
        /// one keeps an empty program code, a new rights object and no helper.
        /// </summary>
        public CMDialogForm(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper)
        {
            _pgm = pgm;
            _formRights = formRights;
            _propertyDataHelper = propertyHelper;
        }

        public CPropertyDataHelper PropertyDataHelper { get { return _propertyDataHelper; } set { _propertyDataHelper = value; } }
        public string ViewPGM { get { return _viewPgm; } set { _viewPgm = value; } }
        public string PGM { get { return _pgm; } set { _pgm = value; } }
        [Browsable(false), Description("权限"), Category("OnlineERP")]
        public AdvanceRights FormRights { get { return _formRights; } set { _formRights = value; } }
        public bool InitializeFieldDesign { get { return _initializeFieldDesign; } set { _initializeFieldDesign = value; } }

        public DataAssistant DataAssistant
        {
            get { return m_DataAssistant; }
        }

        public ErrorAssistant ErrorAssistant
        {
            get { return m_ErrorAssistant; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Setup is skipped in the designer so it does not run while the form is being edited.
            // It runs before base.OnLoad, so Load handlers see it already done.
            if (!this.DesignMode)
            {
                this.DefineSetup.Initialize(this);
                new FormSetup(this).Initialize();
                m_DataAssistant.Owner = this;
            }
            base.OnLoad(e);
        }

        /// <summary>Puts the OK and Cancel buttons at the right of the button bar (Enter and Esc).</summary>
        protected void AddOkCancelButtons(System.Windows.Forms.Button btnOK, System.Windows.Forms.Button btnCancel, EventHandler okClick)
        {
            btnOK.Text = Priratec.Global.ResourceHelper.ResourceManager["COMMON.BUTTON.OK"];
            // The buttons are placed from the current client width. With a width of 520, OK sits
            // at x 346 and Cancel at x 426. ClientSize must therefore be set before this call, as
            // CMBarcodeCust and CMBarcodePrdt do.
            btnOK.Location = new System.Drawing.Point(ClientSize.Width - 174, 6);
            btnOK.Click += okClick;
            btnCancel.Text = Priratec.Global.ResourceHelper.ResourceManager["COMMON.BUTTON.CANCEL"];
            btnCancel.Location = new System.Drawing.Point(ClientSize.Width - 94, 6);
            // Cancel closes the dialog through its DialogResult. OK only runs okClick, which has
            // to set DialogResult itself.
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            panButton.Height = 36;
            panButton.Controls.Add(btnOK);
            panButton.Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
