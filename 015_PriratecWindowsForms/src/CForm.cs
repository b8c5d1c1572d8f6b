/*
 * A base form that applies the application theme's font and background colour and gives derived
 * forms keyboard handling and a one-time size adjustment. On each key-down during key preview, a
 * key handler that CKeyHelper finds for the form gets the first chance at the key. Otherwise F8
 * raises SubmitForm and Esc raises CloseForm, but only when something has subscribed to them.
 * OnLoad attaches CForm_Load before calling base.OnLoad, so the handler runs during that same
 * Load, and then sets the window icon from an embedded resource when one exists. CForm_Load
 * enlarges the form once according to the theme's size, unless autoSizeEnabled is cleared or a
 * background image is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Priratec.Windows.Forms.Interface;
using Priratec.Windows.Forms.Helpers;
using System.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Cform
    /// </summary>
    public class CForm : System.Windows.Forms.Form
    {
        #region Events

        /// <summary>
        /// F8提交窗体时运行的动作
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("F8提交窗体时运行的动作")]
        public event System.EventHandler SubmitForm;

        /// <summary>
        /// Esc关闭窗体时运行的动作
        /// </summary>
        [Browsable(true), Category("OnlineERP"), Description("Esc关闭窗体时运行的动作")]
        public event System.EventHandler CloseForm;

        #endregion

        #region Member Variables

        private System.ComponentModel.Container components = null;
        private CPropertyDataHelper propertyDataHelper;
        private CTextBox teTotalRecordCount;
        private CQueryForm myQueryForm;

        // flag whether this form has been loaded, so that the load
        // handling runs only once.
        private bool blnActived = false;
        /// <summary>
        /// Internal, so code in this assembly can turn off the theme-based enlargement in
        /// CForm_Load; to take effect it must be cleared before the form loads.
        /// </summary>
        internal bool autoSizeEnabled = true;

        #endregion

        /// <summary>
        /// Initializes a new instance of the CForm class.
        /// </summary>
        public CForm()
        {
            InitializeComponent();

            // Theme values are applied after InitializeComponent, so they override the fixed
            // background colour set there.
            Visible = false;
            Font = AppTheme.Font;
            BackColor = AppTheme.BackColor;
        }

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// This is a custom function
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CForm
            //
            this.BackColor =  Color.FromArgb(241, 241, 241);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "CForm";
            this.Text = "CForm";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 增加一行资料
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="textItem"></param>
        /// <param name="valueItem"></param>
        protected virtual void AddRow(DataTable dt, string textItem, string valueItem)
        {
            // The table must already have Text and Value columns; if either is missing, the
            // DataRow indexer throws ArgumentException before the row is added.
            DataRow row = dt.NewRow();
            row["Text"] = textItem;
            row["Value"] = valueItem;
            dt.Rows.Add(row);
        }

        /// <summary>
        ///  Preprocess input messages before they are dispatched.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // get the pressed keys or system value
            System.Windows.Forms.Keys pressedKey = (System.Windows.Forms.Keys)((int)m.WParam & 0xFFFF);

            //It should been overrited and defined specialized treatment for pressing a spec key.
            IKey key = null;
            key = CKeyHelper.IsExistKey(this);

            if (m.Msg == CWndMsg.WM_KEYDOWN)
            {
                if (key != null)
                {
                    // A true result from the form's key handler consumes the key, so F8 and Esc
                    // never reach SubmitForm or CloseForm when that handler claims them.
                    if (key.RunActionKey(pressedKey) == true)
                        return true;
                }

                if (pressedKey == Keys.F8)
                {
                    // With no subscriber, F8 is not consumed and falls through to
                    // base.ProcessKeyPreview; Esc behaves the same way with CloseForm.
                    if (SubmitForm != null)
                    {
                        SubmitForm(this, EventArgs.Empty);
                        return true;
                    }
                }
                if (pressedKey == Keys.Escape)
                {
                    if (CloseForm != null)
                    {
                        CloseForm(this, EventArgs.Empty);
                        return true;
                    }
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// 载入窗体时设定缩放模式与图标
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Subscribing here, before base.OnLoad raises Load, lets CForm_Load run within this
            // load. If OnLoad runs again and adds another subscription, the blnActived flag still
            // limits the work to one pass.
            this.Load += new EventHandler(CForm_Load);

            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Automatic scaling is switched off outside the designer, which leaves size
                // changes to the fixed increments in CForm_Load.
                this.AutoScaleMode = AutoScaleMode.None;
            }

            base.OnLoad(e);

            if (!this.DesignMode)
            {
                // GetExecutingAssembly returns the assembly that contains CForm, so derived forms
                // in other assemblies still take the icon from this one. A missing resource gives
                // a null stream and leaves the default icon.
                Assembly a = Assembly.GetExecutingAssembly();
                using (Stream stream = a.GetManifestResourceStream(a.GetName().Name + ".EmbeddedImages.App.ico"))
                {
                    if (stream != null)
                        this.Icon = new Icon(stream);
                }
            }
        }


        // This event is handed right after this form is fully loaded.
        private void CForm_Load(object sender, EventArgs e) 
        {
            if (blnActived)
                return;
            blnActived = true;

            //依字体大小调整form的大小
            if (autoSizeEnabled
                && this.BackgroundImage == null
                && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                int plusSize = 0;
                // Extra large is checked first: that theme grows the form by 30 pixels in both
                // width and height, the large theme by 20, and any other theme not at all. For
                // example, a form 400 pixels wide becomes 430 under extra large.
                if (AppTheme.IsExtraLarge)
                    plusSize = 30;
                else if (AppTheme.IsLarge)
                    plusSize = 20;

                if (plusSize > 0)
                {
                    this.Width += plusSize;
                    this.Height += plusSize;
                }

            }
        }

    }
}
