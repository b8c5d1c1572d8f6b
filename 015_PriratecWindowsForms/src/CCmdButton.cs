/*
 * A toolbar user control that lays out a fixed set of command buttons in one row and reports every
 * click through a single CmdButton event whose arguments carry an ECmdButtonEventType. The
 * per-button visibility properties call Refresh_btnStatus, which packs the visible buttons left to
 * right and computes the width the bar wants. OnLoad and caption changes on the two custom buttons
 * also re-run that layout. A static image cache, filled by the first instance, supplies the
 * swappable Save, Audit and Invalid images and a warning icon that a timer makes blink. Captions
 * and tooltips come from CResourceManager at run time and are skipped in the designer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec;
using Priratec.Global;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// The designer places each button at a fixed position on a 1352 by 40 surface. At run time
	/// Refresh_btnStatus overwrites those positions, so the designer layout only shows until the
	/// first layout pass.
	/// </summary>
	[DesignTimeVisible(true)]
	[ToolboxBitmap(typeof(CCmdButton), "EmbeddedImages.CCmdButton.bmp")]
	[ToolboxItem(true)]
	public class CCmdButton : UserControl
	{
		/// Required designer variable.
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds the last value given to btnInvalidType. The getter returns it, and the setter uses
		/// it to choose the caption, tooltip and image of btnInvalid.
		/// </summary>
		private EInvalidType _InvalidType;

		/// <summary>
		/// The button fields are public, so a host form can reach each button directly. Every one
		/// is created in InitializeComponent and wired to its own click handler, which raises
		/// CmdButton.
		/// </summary>
		public CButtonXP btnAdd;
		public CButtonXP btnFind;
		public CButtonXP btnDel;
		public CButtonXP btnCustom;
		public CButtonXP btnProperty;
		public CButtonXP btnPrint;
		public CButtonXP btnSave;
		public CButtonXP btnExport;
		public CButtonXP btnImport;
		public CButtonXP btnCopy;
		public CButtonXP btnClose;
		public CButtonXP btnHelp;
		public CButtonXP btnAssist;
		public CButtonXP btnInvalid;
		public CButtonXP btnCustom2;

        public CButtonXP btnAudit;
        public CButtonXP btnPush;

        /// <summary>
        /// Tooltip shared by the command buttons, with a 200 ms initial delay. SetLanguageMode
        /// gives most tips a shortcut prefix such as "F2 " or "Esc ".
        /// </summary>
        protected ToolTip _showTip;
		/// <summary>
		/// A separate tooltip for the warning icon, so its warning title and icon do not appear on
		/// the ordinary button tips.
		/// </summary>
		protected ToolTip _warringTip;
		/// <summary>
		/// Ticks every 500 ms from construction on. Each tick toggles the warning icon's image,
		/// which makes the icon blink.
		/// </summary>
		private System.Windows.Forms.Timer _warringImageTimer;
		/// <summary>
		/// A 16 by 16 icon drawn over the right end of the Save button. It is visible only while
		/// btnSaveWarringText is non-empty.
		/// </summary>
		private PictureBox picWarring;
		/// <summary>
		/// Static, so the first constructed instance fills it and every later instance shares it.
		/// The setters index it by exact keys such as "Save" and "UnAudit", so a key that was never
		/// added throws KeyNotFoundException.
		/// </summary>
		private static Dictionary<String, Image> _images;
		#region 私有变量
		/// <summary>
		/// Backing delegate of the CmdButton event. It is null while no handler is attached, and
		/// each click handler checks for that before invoking it.
		/// </summary>
		protected CmdButtonEventHandler mCmdButton;
		/// <summary>
		/// Width the bar wants, already scaled, as recomputed by Refresh_btnStatus. It stays 700
		/// until the first layout pass.
		/// </summary>
		private int _width = 700;
		/// <summary>
		/// Text of the save warning. An empty string means no warning is shown.
		/// </summary>
		private string _strSaveWarring = string.Empty;
        #endregion
        #region 属性
        /// <summary>
        /// Write-only. UnAudit shows the UnAudit image and tooltip, and every other value shows the
        /// Audit image and tooltip. The button caption is left unchanged.
        /// </summary>
        [Category("OnlineERP")]
        public EAuditType btnAuditState
        {
            set
            {
                if (value == EAuditType.UnAudit)
                {
                    btnAudit.Image = _images["UnAudit"];
                    _showTip.SetToolTip(btnAudit, CResourceManager.GetValue("CCMDBUTTON.HELPBUTTONUNAUDIT"));
                }
                else
                {
                    btnAudit.Image = _images["Audit"];
                    _showTip.SetToolTip(btnAudit, CResourceManager.GetValue("CCMDBUTTON.HELPBUTTONAUDIT"));
                }

            }
        }

        /// <summary>
        /// Write-only. Changed shows the Unsave image and any other value restores the Save image.
        /// The caption and tooltip stay as they are.
        /// </summary>
        [Category("OnlineERP")]
        public EChagenType btnSaveChangState
        {
            set
            {
                if (value==EChagenType.Changed)
                {
                    btnSave.Image = _images["Unsave"];
                }
                else
                {
                    btnSave.Image = _images["Save"];

                }
            }
        }

        /// <summary>
        /// The getter returns WinForms effective visibility, which is false while this control or
        /// any parent is hidden. The setter compares the old and new values and re-runs the layout
        /// only on a real change. Showing or hiding one button shifts every button after it in the
        /// layout order.
        /// </summary>
        [Category("OnlineERP")]
        public bool btnAddVisible
        {
            get { return btnAdd.Visible; }
            set
            {
                bool visible= btnAdd.Visible;
                btnAdd.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
                    
            }
        }

        [Category("OnlineERP")]
        public bool btnFindVisible
        {
            get { return btnFind.Visible; }
            set
            {
                bool visible = btnFind.Visible;
                btnFind.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }

        [Category("OnlineERP")]
        public bool btnDelVisible
        {
            get { return btnDel.Visible; }
            set
            {
                bool visible = btnDel.Visible;
                btnDel.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }

        [Category("OnlineERP")]
        public bool btnCustom2Visible
        {
            get { return btnCustom2.Visible; }
            set
            {
                bool visible = btnCustom2.Visible;
                btnCustom2.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }

        [Category("OnlineERP")]
        public bool btnCustomVisible
        {
            get { return btnCustom.Visible; }
            set
            {
                bool visible = btnCustom.Visible;
                btnCustom.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }

        [Category("OnlineERP")]
        public bool btnPropertyVisible
        {
            get { return btnProperty.Visible; }
            set
            {
                bool visible = btnProperty.Visible;
                btnProperty.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }

        [Category("OnlineERP")]
        public bool btnPrintVisible
        {
            get { return btnPrint.Visible; }
            set
            {
                bool visible = btnPrint.Visible;
                btnPrint.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }

        [Category("OnlineERP")]
        public bool btnSaveVisible
        {
            get { return btnSave.Visible; }
            set
            {
                bool visible = btnSave.Visible;
                btnSave.Visible = value; 
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }

        [Category("OnlineERP")]
        public bool btnExportVisible
        {
            get { return btnExport.Visible; }
            set
            {
                bool visible = btnExport.Visible;
                btnExport.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }

        [Category("OnlineERP")]
        public bool btnImportVisible
        {
            get { return btnImport.Visible; }
            set
            {
                bool visible = btnImport.Visible;
                btnImport.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }
        
        [Category("OnlineERP")]
        public bool btnCopyVisible
        {
            get { return btnCopy.Visible; }
            set
            {
                bool visible = btnCopy.Visible;
                btnCopy.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }

        [Category("OnlineERP")]
        public bool btnAssistVisible
        {
            get { return btnAssist.Visible; }
            set
            {
                bool visible = btnAssist.Visible;
                btnAssist.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// This setter, like those for Audit, Close, Help and Push, invalidates on every
        /// assignment. It re-runs the layout only when visibility actually changes.
        /// </summary>
        [Category("OnlineERP")]
        public bool btnInvalidVisible
        {
            get { return btnInvalid.Visible; }
            set
            {
                bool visible = btnInvalid.Visible;
                btnInvalid.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                }
                this.Invalidate();
            }
        }

        [Category("OnlineERP")]
        public bool btnAuditVisible
        {
            get { return btnAudit.Visible; }
            set
            {
                bool visible = btnAudit.Visible;
                btnAudit.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                }
                this.Invalidate();
            }
        }

        [Category("OnlineERP")]
        public bool btnCloseVisible
        {
            get { return btnClose.Visible; }
            set
            {
                bool visible = btnClose.Visible;
                btnClose.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// The value is stored first, then used to choose the button's look. Values other than
        /// Invalid and Uninvalid are stored but change nothing. Caption and tooltip are set only
        /// outside the designer, while the image is set in both modes.
        /// </summary>
        [Category("OnlineERP")]
        public EInvalidType btnInvalidType
        {
            get { return _InvalidType; }
            set
            {
                _InvalidType = value;
                switch (_InvalidType)
                {
                    case EInvalidType.Invalid:
                        if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                        {
                            this.btnInvalid.Text = CResourceManager.GetValue("CCMDBUTTON.INVALIDBUTTONTEXT");
                            this._showTip.SetToolTip(this.btnInvalid, "F9 " + CResourceManager.GetValue("CCMDBUTTON.INVALIDBUTTONTEXT"));
                        }
                        // The null check keeps the button's current image when the cached entry is
                        // null. The key itself is always present because the constructor adds it.
                        if (_images["Invalid"] != null)
                        {
                            this.btnInvalid.Image = _images["Invalid"];
                        }
                        break;
                    case EInvalidType.Uninvalid:
                        if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                        {
                            this.btnInvalid.Text = CResourceManager.GetValue("CCMDBUTTON.UNINVALIDBUTTONTEXT");
                            this._showTip.SetToolTip(this.btnInvalid, "F9 " + CResourceManager.GetValue("CCMDBUTTON.UNINVALIDBUTTONTEXT"));
                        }
                        if (_images["Uninvalid"] != null)
                        {
                            this.btnInvalid.Image = _images["Uninvalid"];
                        }
                        break;
                }
            }
        }

        [Category("OnlineERP")]
        public bool btnHelpVisible
        {
            get { return btnHelp.Visible; }
            set
            {
                bool visible = btnHelp.Visible;
                btnHelp.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                }
                this.Invalidate();
            }
        }

        [Category("OnlineERP")]
        public bool btnPushVisible
        {
            get { return btnPush.Visible; }
            set
            {
                bool visible = btnPush.Visible;
                btnPush.Visible = value;
                if (visible != value)
                {
                    Refresh_btnStatus();
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// An empty string hides the warning icon. Any other value, null included, shows it and
        /// becomes its tooltip text. Refresh_btnStatus also re-derives the icon's visibility from
        /// this text whenever Save is visible.
        /// </summary>
        [Category("OnlineERP")]
        public string btnSaveWarringText
        {
            get { return _strSaveWarring; }
            set
            {
                _strSaveWarring = value;
                picWarring.Visible = (_strSaveWarring != string.Empty);
                this._warringTip.SetToolTip(picWarring, _strSaveWarring);
            }
        }

        /// <summary>
        /// Returns the width computed by the last Refresh_btnStatus run, already scaled, or 700 if
        /// no layout has run yet.
        /// </summary>
        internal int GetDesiredWidth()
        {
            return _width;
        }
		#endregion
		#region 事件
		/// <summary>
		/// One event serves every button. A subscriber tells the buttons apart by the
		/// ECmdButtonEventType in CCmdButtonEventArgs, and add and remove simply combine with
		/// mCmdButton.
		/// </summary>
		[Category("OnlineERP")]
		public event CmdButtonEventHandler CmdButton
		{
			add { mCmdButton += value; }
			remove { mCmdButton -= value; }
		}
        #endregion
        #region 构造函数
        /// <summary>
        /// InitializeComponent must run first, because every later step uses the buttons and
        /// picture box it creates. SetLanguageMode runs last, because it needs both tooltips
        /// already built.
        /// </summary>
        public CCmdButton()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			// Only the first instance loads the shared images. Later instances reuse the same
			// Image objects.
			if (_images == null)
			{
				_images = new Dictionary<String, Image>();

                _images["Warring"] = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.WarningHS.png");
                _images["Invalid"] = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyCancel.png");
                _images["Uninvalid"] = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyUnCancel.png");
                _images["Save"] = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeySave.png");
                _images["Unsave"] = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyUnSave.png");

                _images["Audit"] = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyAudit.png");
                _images["UnAudit"] = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyUnAudit.png");

            }

            // The tooltips and the timer are created outside the components container, which is
            // why Dispose releases each of them explicitly.
            _warringTip = new ToolTip();
			_warringTip.ToolTipTitle = "Save Warring:";
			_warringTip.ToolTipIcon = ToolTipIcon.Warning;
			_showTip = new ToolTip();
			_showTip.InitialDelay = 200;
			_warringImageTimer = new System.Windows.Forms.Timer();
			_warringImageTimer.Interval = 500;
            // The timer starts right away. Its tick handler returns without change while the icon
            // is hidden, so it costs nothing without a warning.
            _warringImageTimer.Enabled = true;
            picWarring.Image = _images["Warring"];
            picWarring.MouseLeave += PicWarring_MouseLeave;
            _warringImageTimer.Tick += _warringImageTimer_Tick;

            // Save takes its image from the cache so that btnSaveChangState can swap between the
            // Save and Unsave entries.
            btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            btnSave.Image = _images["Save"];
            btnSave.ForeColor = SystemColors.ControlText;
            // Alpha 0, the same colour the designer gives every button.
            btnSave.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);

            #region 设置图片
            // These buttons each load their own bitmap per instance instead of using _images. Only
            // images stored in _images are swapped later by the property setters.
            btnDel.ImageAlign = ContentAlignment.MiddleLeft;
            btnDel.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyDelete.png");
            btnHelp.ImageAlign = ContentAlignment.MiddleLeft;
            btnHelp.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyHelp.png");
            btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            btnPrint.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyPrint.png");
            btnFind.ImageAlign = ContentAlignment.MiddleLeft;
            btnFind.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyQuery.png");
            btnAdd.ImageAlign = ContentAlignment.MiddleLeft;
            btnAdd.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyAdd.png");
            btnProperty.ImageAlign = ContentAlignment.MiddleLeft;
            btnProperty.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyProperty.png");
            btnCustom.ImageAlign = ContentAlignment.MiddleLeft;
            btnCustom.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyFunction.png");
            btnCustom2.ImageAlign = ContentAlignment.MiddleLeft;
            btnCustom2.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyFunction.png");
            btnProperty.ImageAlign = ContentAlignment.MiddleLeft;
            btnProperty.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyProperty.png");
            btnAssist.ImageAlign = ContentAlignment.MiddleLeft;
            btnAssist.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyFunction.png");
            btnCopy.ImageAlign = ContentAlignment.MiddleLeft;
            btnCopy.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyFunction.png");
            btnClose.ImageAlign = ContentAlignment.MiddleLeft;
            btnClose.Image = CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), "Priratec.Windows.Forms.EmbeddedImages.KeyCancel.png");
            btnAudit.ImageAlign = ContentAlignment.MiddleLeft;
            // Audit and Invalid start from cache entries, so btnAuditState and btnInvalidType can
            // later swap them for their counterparts.
            btnAudit.Image = _images["Audit"];
            btnInvalid.ImageAlign = ContentAlignment.MiddleLeft;
            btnInvalid.Image = _images["Invalid"];
            #endregion

            // Sets the localized captions and tooltips, and hooks the TextChanged handlers of the
            // custom buttons.
            SetLanguageMode();
		}

		

		/// <summary>
		/// While the icon is visible and the warning image exists, each tick alternates the image
		/// between the bitmap and null. A hidden icon keeps whichever state the last tick left, so
		/// it may reappear blank for up to one tick.
		/// </summary>
		void _warringImageTimer_Tick(object sender, EventArgs e)
		{
			if (_images["Warring"] == null || !picWarring.Visible) return;
			if (picWarring.Image == null)
				picWarring.Image = _images["Warring"];
			else
				picWarring.Image = null;
		}
		#endregion
		#region 内部方法
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs only when disposing is true. It releases the container-managed components plus
			// the timer and two tooltips, which live outside that container, and then calls
			// base.Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (_warringImageTimer != null)
				{
					_warringImageTimer.Dispose();
				}
				if (_warringTip != null)
				{
					_warringTip.Dispose();
				}
				if (_showTip != null)
				{
					_showTip.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.picWarring = new System.Windows.Forms.PictureBox();
            this.btnPush = new Priratec.Windows.Forms.CButtonXP();
            this.btnAudit = new Priratec.Windows.Forms.CButtonXP();
            this.btnCustom2 = new Priratec.Windows.Forms.CButtonXP();
            this.btnInvalid = new Priratec.Windows.Forms.CButtonXP();
            this.btnHelp = new Priratec.Windows.Forms.CButtonXP();
            this.btnAssist = new Priratec.Windows.Forms.CButtonXP();
            this.btnCopy = new Priratec.Windows.Forms.CButtonXP();
            this.btnExport = new Priratec.Windows.Forms.CButtonXP();
            this.btnImport = new Priratec.Windows.Forms.CButtonXP();
            this.btnAdd = new Priratec.Windows.Forms.CButtonXP();
            this.btnSave = new Priratec.Windows.Forms.CButtonXP();
            this.btnPrint = new Priratec.Windows.Forms.CButtonXP();
            this.btnProperty = new Priratec.Windows.Forms.CButtonXP();
            this.btnCustom = new Priratec.Windows.Forms.CButtonXP();
            this.btnDel = new Priratec.Windows.Forms.CButtonXP();
            this.btnFind = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            ((System.ComponentModel.ISupportInitialize)(this.picWarring)).BeginInit();
            this.SuspendLayout();
            // 
            // picWarring
            // 
            this.picWarring.BackColor = System.Drawing.Color.FromArgb(244, 239, 221);
            this.picWarring.Location = new System.Drawing.Point(817, 8);
            this.picWarring.Name = "picWarring";
            this.picWarring.Size = new System.Drawing.Size(16, 16);
            this.picWarring.TabIndex = 14;
            this.picWarring.TabStop = false;
            // 
            // btnPush
            // 
            this.btnPush.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPush.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnPush.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnPush.Location = new System.Drawing.Point(1031, 0);
            this.btnPush.Name = "btnPush";
            this.btnPush.Size = new System.Drawing.Size(80, 40);
            this.btnPush.TabIndex = 18;
            this.btnPush.Text = "下推";
            this.btnPush.UseVisualStyleBackColor = false;
            this.btnPush.Click += new System.EventHandler(this.btnPush_Click);
            // 
            // btnAudit
            // 
            this.btnAudit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnAudit.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnAudit.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnAudit.Location = new System.Drawing.Point(952, 0);
            this.btnAudit.Name = "btnAudit";
            this.btnAudit.Size = new System.Drawing.Size(80, 40);
            this.btnAudit.TabIndex = 17;
            this.btnAudit.Text = "审核";
            this.btnAudit.UseVisualStyleBackColor = false;
            this.btnAudit.Click += new System.EventHandler(this.btnAudit_Click);
            // 
            // btnCustom2
            // 
            this.btnCustom2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCustom2.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnCustom2.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnCustom2.Location = new System.Drawing.Point(320, 0);
            this.btnCustom2.Name = "btnCustom2";
            this.btnCustom2.Size = new System.Drawing.Size(80, 40);
            this.btnCustom2.TabIndex = 16;
            this.btnCustom2.Text = "自定义2";
            this.btnCustom2.UseVisualStyleBackColor = false;
            this.btnCustom2.Click += new System.EventHandler(this.btnCustom2_Click);
            // 
            // btnInvalid
            // 
            this.btnInvalid.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnInvalid.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnInvalid.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnInvalid.Location = new System.Drawing.Point(873, 0);
            this.btnInvalid.Name = "btnInvalid";
            this.btnInvalid.Size = new System.Drawing.Size(80, 40);
            this.btnInvalid.TabIndex = 15;
            this.btnInvalid.Text = "作废";
            this.btnInvalid.UseVisualStyleBackColor = false;
            this.btnInvalid.Click += new System.EventHandler(this.btnInvalid_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnHelp.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnHelp.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnHelp.Location = new System.Drawing.Point(1189, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(80, 40);
            this.btnHelp.TabIndex = 13;
            this.btnHelp.Text = "帮助";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAssist
            // 
            this.btnAssist.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnAssist.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnAssist.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnAssist.Location = new System.Drawing.Point(1268, 0);
            this.btnAssist.Name = "btnAssist";
            this.btnAssist.Size = new System.Drawing.Size(80, 40);
            this.btnAssist.TabIndex = 11;
            this.btnAssist.Text = "功能";
            this.btnAssist.UseVisualStyleBackColor = false;
            this.btnAssist.Click += new System.EventHandler(this.btnAssist_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCopy.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnCopy.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnCopy.Location = new System.Drawing.Point(715, 0);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(80, 40);
            this.btnCopy.TabIndex = 9;
            this.btnCopy.Text = "复制";
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnExport
            // 
            this.btnExport.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnExport.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnExport.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnExport.Location = new System.Drawing.Point(557, 0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(80, 40);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "输出";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnImport.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnImport.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnImport.Location = new System.Drawing.Point(636, 0);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(80, 40);
            this.btnImport.TabIndex = 8;
            this.btnImport.Text = "输入";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnAdd.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnAdd.Location = new System.Drawing.Point(4, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 40);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSave
            // 
            this.btnSave.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnSave.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnSave.Location = new System.Drawing.Point(794, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 40);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "  存储";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnPrint.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnPrint.Location = new System.Drawing.Point(478, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(80, 40);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnProperty
            // 
            this.btnProperty.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnProperty.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnProperty.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnProperty.Location = new System.Drawing.Point(399, 0);
            this.btnProperty.Name = "btnProperty";
            this.btnProperty.Size = new System.Drawing.Size(80, 40);
            this.btnProperty.TabIndex = 5;
            this.btnProperty.Text = "属性";
            this.btnProperty.UseVisualStyleBackColor = false;
            this.btnProperty.Click += new System.EventHandler(this.btnProperty_Click);
            // 
            // btnCustom
            // 
            this.btnCustom.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCustom.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnCustom.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnCustom.Location = new System.Drawing.Point(241, 0);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new System.Drawing.Size(80, 40);
            this.btnCustom.TabIndex = 4;
            this.btnCustom.Text = "自定义";
            this.btnCustom.UseVisualStyleBackColor = false;
            this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // btnDel
            // 
            this.btnDel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnDel.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnDel.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnDel.Location = new System.Drawing.Point(162, 0);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(80, 40);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnFind
            // 
            this.btnFind.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFind.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnFind.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnFind.Location = new System.Drawing.Point(83, 0);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(80, 40);
            this.btnFind.TabIndex = 2;
            this.btnFind.Text = "速查";
            this.btnFind.UseVisualStyleBackColor = false;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnClose.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnClose.Location = new System.Drawing.Point(1110, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 40);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CCmdButton
            // 
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.btnPush);
            this.Controls.Add(this.btnAudit);
            this.Controls.Add(this.btnCustom2);
            this.Controls.Add(this.btnInvalid);
            this.Controls.Add(this.picWarring);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAssist);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnProperty);
            this.Controls.Add(this.btnCustom);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnClose);
            this.Name = "CCmdButton";
            this.Size = new System.Drawing.Size(1352, 40);
            ((System.ComponentModel.ISupportInitialize)(this.picWarring)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Turns the warning tooltip off, sets the text again and turns it back on, so picWarring
		/// is registered anew with the current _strSaveWarring.
		/// </summary>
		private void RefreshWarringTip()
		{
			this._warringTip.Active = false;
			this._warringTip.SetToolTip(picWarring, _strSaveWarring);
			this._warringTip.Active = true;
		}
		/// <summary>
		/// BeginInvoke queues the refresh on the UI message loop, so it runs after MouseLeave
		/// processing has finished rather than inside it.
		/// </summary>
		private void PicWarring_MouseLeave(object sender, System.EventArgs e)
		{
            this.BeginInvoke(new RefreshTipDelegate(this.RefreshWarringTip));
        }

    /// <summary>
    /// Parameterless delegate type needed to pass RefreshWarringTip to BeginInvoke.
    /// </summary>
    private delegate void RefreshTipDelegate();

		#region Event Handler
		/// <summary>
		/// Every click handler follows this pattern: build event arguments naming one command and
		/// invoke mCmdButton only if someone subscribed. Subscribers run synchronously on the UI
		/// thread, in the order they were added.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Add);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnFind_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Find);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Del);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnCustom_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Custom);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}
		private void btnCustom2_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Custom2);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		/// <summary>
		/// The Property button reports ECmdButtonEventType.Properties.
		/// </summary>
		private void btnProperty_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Properties);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Print);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Save);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Export);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Import);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Copy);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnAssist_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Assist);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Close);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnInvalid_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Invalid);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}
		private void btnAudit_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Audit);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Help);
			if (mCmdButton != null)
			{
				mCmdButton(this, em);
			}
		}
        #endregion
        #region 布局
        /// <summary>
        /// Widens a button when the UI collation is anything other than US and its caption is
        /// longer than two characters, adding 24 px for each character beyond two. The step ends up
        /// as 24 whichever theme is active. Example: a 6-character caption on an 80 px button gives
        /// 80 + (6 - 2) * 24 = 176 px. Only Find, Custom and Custom2 are passed here.
        /// </summary>
        private void SetMove10(CButtonXP button)
        {
            int font_xstep = AppTheme.IsLarge ? 24 : 20;
            font_xstep = 24;
            bool isEN = CollationHelper.UICollation != ECollation.US;
            if (isEN)
            {
                if (button.Text != null && button.Text.Length > 2)
                {
                    button.Size = new Size(button.Width + (button.Text.Length - 2)*font_xstep, button.Height);
                }
            }
        }

        /// <summary>
        /// Packs the visible buttons into one 40 px high row starting at x = 0. Each visible button
        /// is placed at the running x, sized, and x then advances by its width. Hidden buttons are
        /// skipped and keep their old bounds. The order comes from the sequence of checks below,
        /// not from designer positions or the Controls collection.
        /// </summary>
        private void Refresh_btnStatus()
        {
            this.Height = 40;
            int x = 0;
            int w = 40;
            int wi = 80;

            
            int y = 0;
            // Example with Add, Find and Save visible under US collation: Add at 0, Find at 80,
            // Save at 160, then x = 240. The warning icon goes to 220 and _width becomes 288
            // before scaling.
            if (btnAdd.Visible)
            {
                btnAdd.Location = new Point(x, y);
                btnAdd.Size = new Size(wi, w);
                x = x + btnAdd.Width;
            }
            if (btnFind.Visible)
            {
                btnFind.Location = new Point(x, y);
                btnFind.Size = new Size(wi, w);
                // Called after the base size is set, so any widening starts from 80 px and x
                // advances by the widened width.
                SetMove10(btnFind);
                x = x + btnFind.Width;
            }
            if (btnDel.Visible)
            {
                btnDel.Location = new Point(x, y);
                btnDel.Size = new Size(wi, w);
                x = x + btnDel.Width;
            }
            if (btnCustom.Visible)
            {
                btnCustom.Location = new Point(x, y);
                btnCustom.Size = new Size(wi, w);
                SetMove10(btnCustom);
                x = x + btnCustom.Width;
            }
            if (btnCustom2.Visible)
            {
                btnCustom2.Location = new Point(x, y);
                btnCustom2.Size = new Size(wi, w);
                SetMove10(btnCustom2);
                x = x + btnCustom2.Width;
            }
            if (btnProperty.Visible)
            {
                btnProperty.Location = new Point(x, y);
                btnProperty.Size = new Size(wi, w);
                x = x + btnProperty.Width;
            }
            if (btnPrint.Visible)
            {
                btnPrint.Location = new Point(x, y);
                btnPrint.Size = new Size(wi, w);
                x = x + btnPrint.Width;
            }
            if (btnExport.Visible)
            {
                btnExport.Location = new Point(x, y);
                btnExport.Size = new Size(wi, w);
                x = x + btnExport.Width;
            }
            if (btnImport.Visible)
            {
                btnImport.Location = new Point(x, y);
                btnImport.Size = new Size(wi, w);
                x = x + btnImport.Width;
            }
            if (btnCopy.Visible)
            {
                btnCopy.Location = new Point(x, y);
                btnCopy.Size = new Size(wi, w);
                x = x + btnCopy.Width;
            }
            if (btnSave.Visible)
            {
                btnSave.Location = new Point(x, y);
                btnSave.Size = new Size(wi, w);
                x = x + btnSave.Width;
            }
            // The icon sits 20 px left of Save's right edge and 7 px down, inside the Save button.
            // When Save is hidden, the icon keeps its previous position and visibility.
            if (btnSave.Visible)
            {
                picWarring.Location = new Point(x - 20, 7);
                picWarring.Size = new Size(16, 16);
                picWarring.Visible = _strSaveWarring != string.Empty;
            }
            // Invalid and Audit are 100 px wide, 20 px more than the other buttons.
            if (btnInvalid.Visible)
            {
                btnInvalid.Location = new Point(x, y);
                btnInvalid.Size = new Size(wi + 20, w);
                x = x + btnInvalid.Width;
            }
            if (btnAudit.Visible)
            {
                btnAudit.Location = new Point(x, y);
                btnAudit.Size = new Size(wi + 20, w);
                x = x + btnAudit.Width;
            }
            if (btnPush.Visible)
            {
                btnPush.Location = new Point(x, y);
                btnPush.Size = new Size(wi, w);
                x = x + btnPush.Width;
            }
            if (btnClose.Visible)
            {
                btnClose.Location = new Point(x, y);
                btnClose.Size = new Size(wi, w);
                x = x + btnClose.Width;
            }
            if (btnHelp.Visible)
            {
                btnHelp.Location = new Point(x, y);
                btnHelp.Size = new Size(wi, w);
                x = x + btnHelp.Width;
            }
            if (btnAssist.Visible)
            {
                btnAssist.Location = new Point(x, y);
                btnAssist.Size = new Size(wi, w);
                x = x + btnAssist.Width;
            }
            // Adds a 48 px margin after the last button, then scales the result with
            // ControlHelper.ScaleByDefault.
            _width = x + 48;
            _width = ControlUtils.ControlHelper.ScaleByDefault(_width);

            // Outside the designer the control only grows to fit, it never shrinks. In the
            // designer the width is left alone.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                if (this.Width< _width)
                {
                    this.Width = _width;
                }
            }
        }

        /// <summary>
        /// 设置多语言模式
        /// </summary>
        private void SetLanguageMode()
        {
            // In the designer the designer captions stay and no resource lookups are made.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            this.btnAdd.Text = CResourceManager.GetValue("CCMDBUTTON.ADDBUTTONTEXT");
            this._showTip.SetToolTip(this.btnAdd, "F2 " + CResourceManager.GetValue("CCMDBUTTON.ADDBUTTONTEXT"));
            this.btnFind.Text = CResourceManager.GetValue("CCMDBUTTON.FINDBUTTONTEXT");
            this._showTip.SetToolTip(this.btnFind, "F3 " + CResourceManager.GetValue("CCMDBUTTON.FINDBUTTONTEXT"));
            this.btnDel.Text = CResourceManager.GetValue("CCMDBUTTON.DELETEBUTTONTEXT");
            this._showTip.SetToolTip(this.btnDel, "F4 " + CResourceManager.GetValue("CCMDBUTTON.DELETEBUTTONTEXT"));
            this.btnCustom.Text = CResourceManager.GetValue("CCMDBUTTON.CUSTOMBUTTONTEXT");
            this._showTip.SetToolTip(this.btnCustom, "F5 " + CResourceManager.GetValue("CCMDBUTTON.CUSTOMBUTTONTEXT"));
            // Custom2 reuses the Custom caption key with "2" appended. Its tooltip uses the same
            // key without the suffix.
            this.btnCustom2.Text = CResourceManager.GetValue("CCMDBUTTON.CUSTOMBUTTONTEXT")+"2";
            this._showTip.SetToolTip(this.btnCustom2, "F10 " + CResourceManager.GetValue("CCMDBUTTON.CUSTOMBUTTONTEXT"));
            this.btnProperty.Text = CResourceManager.GetValue("CCMDBUTTON.ATTRIBUTEBUTTONTEXT");
            this._showTip.SetToolTip(this.btnProperty, "F6 " + CResourceManager.GetValue("CCMDBUTTON.ATTRIBUTEBUTTONTEXT"));
            this.btnPrint.Text = CResourceManager.GetValue("CCMDBUTTON.PRINTBUTTONTEXT");
            this._showTip.SetToolTip(this.btnPrint, "F7 " + CResourceManager.GetValue("CCMDBUTTON.PRINTBUTTONTEXT"));
            // The two leading spaces match the designer caption of Save, whose image is aligned
            // MiddleLeft.
            this.btnSave.Text = "  " + CResourceManager.GetValue("CCMDBUTTON.SAVEBUTTONTEXT");
            this._showTip.SetToolTip(this.btnSave, "F8 " + CResourceManager.GetValue("CCMDBUTTON.SAVEBUTTONTEXT"));
            this.btnInvalid.Text = CResourceManager.GetValue("CCMDBUTTON.INVALIDBUTTONTEXT");
            this._showTip.SetToolTip(this.btnInvalid, "F9 " + CResourceManager.GetValue("CCMDBUTTON.INVALIDBUTTONTEXT"));
            this.btnClose.Text = CResourceManager.GetValue("CCMDBUTTON.CLOSEBUTTONTEXT");
            this._showTip.SetToolTip(this.btnClose, "Esc " + CResourceManager.GetValue("CCMDBUTTON.CLOSEBUTTONTEXT"));
            this.btnExport.Text = CResourceManager.GetValue("CCMDBUTTON.EXPORTBUTTONTEXT");
            this._showTip.SetToolTip(this.btnExport, CResourceManager.GetValue("CCMDBUTTON.EXPORTBUTTONTEXT"));
            this.btnImport.Text = CResourceManager.GetValue("CCMDBUTTON.IMPORTBUTTONTEXT");
            this._showTip.SetToolTip(this.btnImport, CResourceManager.GetValue("CCMDBUTTON.IMPORTBUTTONTEXT"));
            this.btnCopy.Text = CResourceManager.GetValue("CCMDBUTTON.COPYBUTTONTEXT");
            this._showTip.SetToolTip(this.btnCopy, "Ctrl+A " + CResourceManager.GetValue("CCMDBUTTON.COPYBUTTONTEXT"));
            // btnAssist gets only a tooltip here, so its caption stays as the designer set it.
            this._showTip.SetToolTip(this.btnAssist, "Ctrl+Shift+A " + CResourceManager.GetValue("CCMDBUTTON.ASSISTBUTTONTEXT"));
            this.btnHelp.Text = CResourceManager.GetValue("CCMDBUTTON.HELPBUTTONTEXT");
            this._showTip.SetToolTip(this.btnHelp, CResourceManager.GetValue("CCMDBUTTON.HELPBUTTONTEXT"));
            this.btnPush.Text = CResourceManager.GetValue("CCMDBUTTON.PUSHBUTTONTEXT");
            this._showTip.SetToolTip(this.btnPush, CResourceManager.GetValue("CCMDBUTTON.PUSHBUTTONTEXT"));
            this._warringTip.SetToolTip(this.picWarring, _strSaveWarring);
            this.btnAudit.Text = CResourceManager.GetValue("CCMDBUTTON.HELPBUTTONAUDIT");
            this._showTip.SetToolTip(this.btnAudit, CResourceManager.GetValue("CCMDBUTTON.HELPBUTTONAUDIT"));
            // These are subscribed after the captions above are set, so those first assignments do
            // not trigger a layout pass. Later caption changes from a host do. The constructor
            // calls this method once, so each handler is attached once.
            this.btnCustom.TextChanged += new EventHandler(btnCustom_TextChanged);
            this.btnCustom2.TextChanged += new EventHandler(btnCustom2_TextChanged);
            
        }

        #region 事件触发
        /// <summary>
        /// The first layout pass happens on load, replacing the designer positions and updating
        /// _width.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            
            this.Refresh_btnStatus();


        }

        /// <summary>
        /// Custom's caption length drives its width through SetMove10, so a new caption re-runs the
        /// layout. While the button is hidden its caption has no effect on the layout.
        /// </summary>
        private void btnCustom_TextChanged(object sender, EventArgs e)
        {
            if (btnCustom.Visible)
            {
                Refresh_btnStatus();
            }
        }

        /// <summary>
        /// Same as btnCustom_TextChanged, applied to Custom2.
        /// </summary>
        private void btnCustom2_TextChanged(object sender, EventArgs e)
        {
            if (btnCustom2.Visible)
            {
                Refresh_btnStatus();
            }
        }
        #endregion
        #endregion
        #region push
        /// <summary>
        /// Raises CmdButton with ECmdButtonEventType.Push, following the same pattern as the other
        /// click handlers.
        /// </summary>
        private void btnPush_Click(object sender, System.EventArgs e)
        {
            CCmdButtonEventArgs em = new CCmdButtonEventArgs(ECmdButtonEventType.Push);
            if (mCmdButton != null)
            {
                mCmdButton(this, em);
            }
        }
        #endregion
        #endregion
    }
}
