using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Interface;
using Priratec.Windows.Forms.ResourceMng;

using Priratec.Global;

namespace Priratec.Windows.Forms
{
	[ToolboxItem(true)]
	[DefaultEvent("KeyLoad")]
	[DesignTimeVisible(true)]
	public class CReportKEY : System.Windows.Forms.UserControl, IKey
	{
		#region Private Constants

		private const string cREP_SELETTYPE = "REP_SELETTYPE";
		private const string cREP_SUBTOTBG = "REP_SUBTOTBG";
		private const string cREP_CLEARDATA = "REP_CLEARDATA";
		private const string cREP_CUSTOMCOLUMNS = "REP_CUSTOMCOLUMNS";
		private const string cREP_CUSTOMSQL = "REP_CUSTOMSQL";
		private const string cPRN_PAGEBORDER = "PRN_PAGEBORDER";
		private const string cPRN_STARTINDEX = "PRN_STARTINDEX";
		private const string cPRN_FONT_COMPANY = "PRN_FONT_COMPANY";
		private const string cPRN_FONT_CAPTION = "PRN_FONT_CAPTION";
		private const string cPRN_FONT_CONTENT = "PRN_FONT_CONTENT";
		private const string cPRN_FONT_TAIL = "PRN_FONT_TAIL";
		private const string cREP_SELECTCOLUMNS = "REP_SELECTCOLUMNS";
		private const string cUSE_SLAVE_CONN = "USE_SLAVE_CONN";

		private const string cREP_COLUMNVIEW = "REP_COLUMNVIEW";
		private const string cCV = "CV__";
        private const string cREP_STATSUBTOTAL = "REP_STATSUBTOTAL";

		private const string EVENT_CUSTOMSTATS = "CReportKEY.EVENT_CUSTOMSTATS";
		private const string EVENT_CUSTOMPRINT = "CReportKEY.EVENT_CUSTOMPRINT";
		private const string EVENT_KEYLOAD = "CReportKEY.EVENT_KEYLOAD";
		private const string EVENT_MAKEPRINTDOCUMENT = "CReportKEY.EVENT_MAKEPRINTDOCUMENT";
		private const string EVENT_SELECTTYPEVALUECHANGED = "CReportKEY.EVENT_SELECTTYPEVALUECHANGED";
		private const string EVENT_MAKEREPORT = "CReportKEY.EVENT_MAKEREPORT";
		private const string EVENT_CONDITIONFORMLOAD = "CReportKEY.EVENT_CONDITIONFORMLOAD";
		private const string EVENT_CONDITIONVALUECHANGED = "CReportKEY.EVENT_CONDITIONVALUECHANGED";
		private const string EVENT_PLOT = "CReportKEY.EVENT_PLOT";
		private const string EVENT_EXPORT = "CReportKEY.EVENT_EXPORT";
		private const string EVENT_CUSTOM = "CReportKEY.EVENT_CUSTOM";
		private const string EVENT_HELP = "CReportKEY.EVENT_HELP";
        #endregion 

		//分析模板权限
		public AdvanceRights FormRights;
		private CPropertyDataHelper mPropertyDataHelper;
		protected DataSet _initDataSet;
		protected DataSet _propertyDataSet;

		private CReportParameter mReportParameter;

		private DataSet mDataSet;
		private PriratecDataSet mDataSetSubtotal;
		private CDataGrid mReportViewer;
		private bool mClearNullData;
		private bool mLadderView;
		private CConditionForm mConditionForm;
		private FilterForm2 mFilterForm;
		private DataPreviewForm mFormSaveAs;
		private CReportTypeValue[] mReportTypeValues;
		private CPrintDocument mPrintDocument;
		private LayoutState mLayoutState;
		private CCustomColumnCollection mCustomColumnCollection;
		private List<CCustomSql> mCustomSqlList;
		private ArrayList bakDisplayFields;
		private ScrollableControl mConditionPlat;
		private Hashtable mConditionControlTable;
		private ArrayList mTimeTest;
		private bool mOfflineMode;
        private bool mEnableDataColumnSet;

		private System.Windows.Forms.Panel panKey;
		private CButtonXP btnFilter;
		private CNaviButton NaviButton1;
		private CLabel lblRowsBar;
		private System.Windows.Forms.Panel panButtons;
		private CButtonXP btnClose;
		private CButtonXP btnTable;
		private CButtonXP btnPrint;
		private CButtonXP btnPreview;
		private CButtonXP btnExport;
		private CButtonXP btnPlot;
		private CButtonXP btnCondition;
		private CButtonXP btnType;
		private System.Windows.Forms.Panel panStat;
		private CSplitter spLine;
		private CPanel panTotalStat;
		private CGroupBox gbSubTotal;
		private CDataGrid gridStat;
		private CDataGrid mCustomStatGrid;
		private CMagicTabControl tabStat;
		private CMagicTabPage tpTotalStat;
		private CMagicTabPage tpSubTotal;
		private CButtonXP btnCustom;
		private CButtonXP btnHelp;
		private CButtonXP btnStat;

		private int mLicModule;
		private bool mUseSlaveConnection;
		private bool mSplitterDragging;
		private bool mFillCustomColumns = true;
        private int mSelectBatchSize = 50;
		private string mObjectUri = string.Empty;
		private string mPgm = string.Empty;
		private string mReportTypeValueString = string.Empty;
		private string mConditionStringList = string.Empty;
		private string mConditionCatalogList = string.Empty;
		private string mNecessaryColumns = string.Empty;
		private string mSortColumns = string.Empty;
		private COptionGroup mSubTotalColumnOptionGroup = new COptionGroup(string.Empty, string.Empty);
		private bool mCustomSort = true;
		private bool mCustomField = true;
		private bool mCustomSummary = true;
		private string mSelectTypeValue = string.Empty;
		private ESysModule mModule = ESysModule.INV;
		private Dictionary<string, string> mSystemProperty = new Dictionary<string, string>();
		private string mHideFields = string.Empty;
		private bool mStatSubTotal = true;
		private List<DataColumn> mReportColumns = new List<DataColumn>();
		private string mFilterString = "";

		private string stopSql
		{
			get { return mHideFields; }
			set { mHideFields = value == null ? "" : value; }
		}

		#region Constructor and Distractor

		public CReportKEY()
		{
			mPrintDocument = new CPrintDocument();
			SetStyle(ControlStyles.DoubleBuffer, true);
			InitializeComponent();
            this.Dock = DockStyle.Bottom;

            btnHelp.ImageAlign = ContentAlignment.MiddleLeft;
            btnHelp.Image = CEmbedResourceHelper.LoadBitmap(typeof(Priratec.Windows.Forms.CButtonXP), 
                "Priratec.Windows.Forms.EmbeddedImages.ReportHelp.png");
            btnPreview.ImageAlign = ContentAlignment.MiddleLeft;
            btnPreview.Image = CEmbedResourceHelper.LoadBitmap(typeof(Priratec.Windows.Forms.CButtonXP),
                "Priratec.Windows.Forms.EmbeddedImages.ReportImage.png");
            btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            btnPrint.Image = CEmbedResourceHelper.LoadBitmap(typeof(Priratec.Windows.Forms.CButtonXP),
                "Priratec.Windows.Forms.EmbeddedImages.ReportPrint.png");
            btnCondition.ImageAlign = ContentAlignment.MiddleLeft;
            btnCondition.Image = CEmbedResourceHelper.LoadBitmap(typeof(Priratec.Windows.Forms.CButtonXP),
                "Priratec.Windows.Forms.EmbeddedImages.ReportCondition.png");
            btnPlot.ImageAlign = ContentAlignment.MiddleLeft;
            btnPlot.Image = CEmbedResourceHelper.LoadBitmap(typeof(Priratec.Windows.Forms.CButtonXP),
                "Priratec.Windows.Forms.EmbeddedImages.ReportImage.png");
             btnType.ImageAlign = ContentAlignment.MiddleLeft;
             btnType.Image = CEmbedResourceHelper.LoadBitmap(typeof(Priratec.Windows.Forms.CButtonXP),
                "Priratec.Windows.Forms.EmbeddedImages.ReportType.png");
            btnTable.ImageAlign = ContentAlignment.MiddleLeft;
            btnTable.Image = CEmbedResourceHelper.LoadBitmap(typeof(Priratec.Windows.Forms.CButtonXP),
                "Priratec.Windows.Forms.EmbeddedImages.ReportTable.png");
            btnStat.ImageAlign = ContentAlignment.MiddleLeft;
            btnStat.Image = CEmbedResourceHelper.LoadBitmap(typeof(Priratec.Windows.Forms.CButtonXP),
                "Priratec.Windows.Forms.EmbeddedImages.ReportStats.png");
            btnExport.ImageAlign = ContentAlignment.MiddleLeft;
            btnExport.Image = CEmbedResourceHelper.LoadBitmap(typeof(Priratec.Windows.Forms.CButtonXP),
                "Priratec.Windows.Forms.EmbeddedImages.ReportExport.png");
            btnCustom.ImageAlign = ContentAlignment.MiddleLeft;
            btnCustom.Image = CEmbedResourceHelper.LoadBitmap(typeof(Priratec.Windows.Forms.CButtonXP),
                "Priratec.Windows.Forms.EmbeddedImages.KeyFunction.png");
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                btnCustom.TextChanged += new EventHandler(btnCustom_TextChanged);
            this.Font = AppTheme.Font;
            tabStat.Font = AppTheme.Font;
            this.BackColor = AppTheme.BackColor;
            tabStat.BackColor = AppTheme.BackColor;
        }

		#endregion

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CReportKEY));
			this.panKey = new System.Windows.Forms.Panel();
			this.btnFilter = new CButtonXP();
			this.NaviButton1 = new CNaviButton();
			this.lblRowsBar = new CLabel();
			this.panButtons = new System.Windows.Forms.Panel();
			this.btnHelp = new CButtonXP();
			this.btnCustom = new CButtonXP();
			this.btnStat = new CButtonXP();
			this.btnClose = new CButtonXP();
			this.btnTable = new CButtonXP();
			this.btnPrint = new CButtonXP();
			this.btnPreview = new CButtonXP();
			this.btnExport = new CButtonXP();
			this.btnPlot = new CButtonXP();
			this.btnCondition = new CButtonXP();
			this.btnType = new CButtonXP();
			this.panStat = new System.Windows.Forms.Panel();
			this.tabStat = new CMagicTabControl();
			this.tpTotalStat = new CMagicTabPage();
			this.panTotalStat = new CPanel();
			this.tpSubTotal = new CMagicTabPage();
			this.gbSubTotal = new CGroupBox();
			this.gridStat = new CDataGrid();
			this.spLine = new CSplitter();
			this.panKey.SuspendLayout();
			this.panButtons.SuspendLayout();
			this.panStat.SuspendLayout();
			this.tabStat.SuspendLayout();
			this.tpTotalStat.SuspendLayout();
			this.tpSubTotal.SuspendLayout();
			this.gbSubTotal.SuspendLayout();
			((ISupportInitialize)this.gridStat).BeginInit();
			this.SuspendLayout();
			// 
			// panKey
			// 
			this.panKey.Controls.Add(this.btnFilter);
			this.panKey.Controls.Add(this.NaviButton1);
			this.panKey.Controls.Add(this.lblRowsBar);
			this.panKey.Controls.Add(this.panButtons);
			this.panKey.Dock = DockStyle.Bottom;
			this.panKey.Location = new Point(0, 128);
			this.panKey.Name = "panKey";
			this.panKey.Size = new Size(1254, 40);
			this.panKey.TabIndex = 8;
			// 
			// btnFilter
			// 
			this.btnFilter.AdjustImageLocation = new Point(0, 0);
			this.btnFilter.BtnStyle = XPStyle.Material;
			this.btnFilter.Dock = DockStyle.Right;
			this.btnFilter.Image = (Image)resources.GetObject("btnFilter.Image");
			this.btnFilter.Location = new Point(942, 0);
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new Size(32, 40);
			this.btnFilter.TabIndex = 10;
			this.btnFilter.Text = "Filter";
			this.btnFilter.UseVisualStyleBackColor = false;
			this.btnFilter.ShowHint += new HintEventHandler(this.Toolbar_buttonEnter);
			this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
			// 
			// NaviButton1
			// 
			this.NaviButton1.BackColor = Color.Transparent;
			this.NaviButton1.BtnShape = BtnShape.Rectangle;
			this.NaviButton1.BtnStyle = XPStyle.Material;
			this.NaviButton1.Dock = DockStyle.Right;
			this.NaviButton1.Location = new Point(974, 0);
			this.NaviButton1.Name = "NaviButton1";
			this.NaviButton1.NaviButtonType = ENaviButtonType.Record;
			this.NaviButton1.Size = new Size(182, 40);
			this.NaviButton1.TabIndex = 9;
			this.NaviButton1.NaviButton += new NaviButtonEventHandler(this.NaviButton1_NaviButton);
			// 
			// lblRowsBar
			// 
			this.lblRowsBar.BorderColor = Color.Empty;
			this.lblRowsBar.DataMember = null;
			this.lblRowsBar.Dock = DockStyle.Right;
			this.lblRowsBar.Location = new Point(1156, 0);
			this.lblRowsBar.Name = "lblRowsBar";
			this.lblRowsBar.Size = new Size(98, 40);
			this.lblRowsBar.TabIndex = 8;
			this.lblRowsBar.TextAlign = ContentAlignment.MiddleCenter;
			this.lblRowsBar.UseCompatibleTextRendering = true;
			// 
			// panButtons
			// 
			this.panButtons.Controls.Add(this.btnHelp);
			this.panButtons.Controls.Add(this.btnCustom);
			this.panButtons.Controls.Add(this.btnStat);
			this.panButtons.Controls.Add(this.btnClose);
			this.panButtons.Controls.Add(this.btnTable);
			this.panButtons.Controls.Add(this.btnPrint);
			this.panButtons.Controls.Add(this.btnPreview);
			this.panButtons.Controls.Add(this.btnExport);
			this.panButtons.Controls.Add(this.btnPlot);
			this.panButtons.Controls.Add(this.btnCondition);
			this.panButtons.Controls.Add(this.btnType);
			this.panButtons.Dock = DockStyle.Left;
			this.panButtons.Location = new Point(0, 0);
			this.panButtons.Name = "btnButton";
			this.panButtons.Size = new Size(850, 40);
			this.panButtons.TabIndex = 11;
			// 
			// btnHelp
			// 
			this.btnHelp.AdjustImageLocation = new Point(0, 0);
			this.btnHelp.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnHelp.BtnStyle = XPStyle.Material;
			this.btnHelp.Location = new Point(720, 2);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new Size(80, 40);
			this.btnHelp.TabIndex = 11;
			this.btnHelp.Text = "帮助";
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
			// 
			// btnCustom
			// 
			this.btnCustom.AdjustImageLocation = new Point(0, 0);
			this.btnCustom.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnCustom.BtnStyle = XPStyle.Material;
			this.btnCustom.Location = new Point(560, 2);
			this.btnCustom.Name = "btnCustom";
			this.btnCustom.Size = new Size(80, 40);
			this.btnCustom.TabIndex = 9;
			this.btnCustom.Text = "自定义";
			this.btnCustom.UseVisualStyleBackColor = false;
			this.btnCustom.Visible = false;
			this.btnCustom.Click += new EventHandler(this.btnCustom_Click);
			// 
			// btnStat
			// 
			this.btnStat.AdjustImageLocation = new Point(0, 0);
			this.btnStat.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnStat.BtnStyle = XPStyle.Material;
			this.btnStat.Location = new Point(480, 2);
			this.btnStat.Name = "btnStat";
			this.btnStat.Size = new Size(80, 40);
			this.btnStat.TabIndex = 8;
			this.btnStat.Text = "统计";
			this.btnStat.UseVisualStyleBackColor = false;
			this.btnStat.ShowHint += new HintEventHandler(this.Toolbar_buttonEnter);
			this.btnStat.Click += new EventHandler(this.btnStat_Click);
			// 
			// btnClose
			// 
			this.btnClose.AdjustImageLocation = new Point(0, 0);
			this.btnClose.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnClose.BtnStyle = XPStyle.Material;
			this.btnClose.Location = new Point(640, 2);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(80, 40);
			this.btnClose.TabIndex = 10;
			this.btnClose.Text = "关闭";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.ShowHint += new HintEventHandler(this.Toolbar_buttonEnter);
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// btnTable
			// 
			this.btnTable.AdjustImageLocation = new Point(0, 0);
			this.btnTable.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnTable.BtnStyle = XPStyle.Material;
			this.btnTable.Location = new Point(400, 2);
			this.btnTable.Name = "btnTable";
			this.btnTable.Size = new Size(80, 40);
			this.btnTable.TabIndex = 7;
			this.btnTable.Text = "制表";
			this.btnTable.UseVisualStyleBackColor = false;
			this.btnTable.ShowHint += new HintEventHandler(this.Toolbar_buttonEnter);
			this.btnTable.Click += new EventHandler(this.btnTable_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.AdjustImageLocation = new Point(0, 0);
			this.btnPrint.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnPrint.BtnStyle = XPStyle.Material;
			this.btnPrint.Location = new Point(320, 2);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(80, 40);
			this.btnPrint.TabIndex = 6;
			this.btnPrint.Text = "打印";
			this.btnPrint.UseVisualStyleBackColor = false;
			this.btnPrint.ShowHint += new HintEventHandler(this.Toolbar_buttonEnter);
			this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
			// 
			// btnPreview
			// 
			this.btnPreview.AdjustImageLocation = new Point(0, 0);
			this.btnPreview.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnPreview.BtnStyle = XPStyle.Material;
			this.btnPreview.Location = new Point(240, 2);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new Size(80, 40);
			this.btnPreview.TabIndex = 5;
			this.btnPreview.Text = "预览";
			this.btnPreview.UseVisualStyleBackColor = false;
			this.btnPreview.ShowHint += new HintEventHandler(this.Toolbar_buttonEnter);
			this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
			// 
			// btnExport
			// 
			this.btnExport.AdjustImageLocation = new Point(0, 0);
			this.btnExport.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnExport.BtnStyle = XPStyle.Material;
			this.btnExport.Location = new Point(160, 2);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new Size(80, 40);
			this.btnExport.TabIndex = 4;
			this.btnExport.Text = "转出";
			this.btnExport.UseVisualStyleBackColor = false;
			this.btnExport.ShowHint += new HintEventHandler(this.Toolbar_buttonEnter);
			this.btnExport.Click += new EventHandler(this.btnExport_Click);
			// 
			// btnPlot
			// 
			this.btnPlot.AdjustImageLocation = new Point(0, 0);
			this.btnPlot.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnPlot.BtnStyle = XPStyle.Material;
			this.btnPlot.Location = new Point(80, 2);
			this.btnPlot.Name = "btnPlot";
			this.btnPlot.Size = new Size(80, 40);
			this.btnPlot.TabIndex = 3;
			this.btnPlot.Text = "绘图";
			this.btnPlot.UseVisualStyleBackColor = false;
			this.btnPlot.ShowHint += new HintEventHandler(this.Toolbar_buttonEnter);
			this.btnPlot.Click += new EventHandler(this.btnPlot_Click);
			// 
			// btnCondition
			// 
			this.btnCondition.AdjustImageLocation = new Point(0, 0);
			this.btnCondition.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnCondition.BtnStyle = XPStyle.Material;
			this.btnCondition.Location = new Point(97, 2);
			this.btnCondition.Name = "btnCondition";
			this.btnCondition.Size = new Size(80, 40);
			this.btnCondition.TabIndex = 2;
			this.btnCondition.Text = "条件";
			this.btnCondition.UseVisualStyleBackColor = false;
			this.btnCondition.ShowHint += new HintEventHandler(this.Toolbar_buttonEnter);
			this.btnCondition.Click += new EventHandler(this.btnCondition_Click);
			// 
			// btnType
			// 
			this.btnType.AdjustImageLocation = new Point(0, 0);
			this.btnType.BackColor = Color.FromArgb(0, 189, 222, 231);
			this.btnType.BtnStyle = XPStyle.Material;
			this.btnType.Location = new Point(4, 2);
			this.btnType.Name = "btnType";
			this.btnType.Size = new Size(80, 40);
			this.btnType.TabIndex = 1;
			this.btnType.Text = "种类";
			this.btnType.UseVisualStyleBackColor = false;
			this.btnType.ShowHint += new HintEventHandler(this.Toolbar_buttonEnter);
			this.btnType.Click += new EventHandler(this.btnType_Click);
			// 
			// panStat
			// 
			this.panStat.Controls.Add(this.tabStat);
			this.panStat.Controls.Add(this.spLine);
			this.panStat.Dock = DockStyle.Fill;
			this.panStat.Location = new Point(0, 0);
			this.panStat.Name = "panStat";
			this.panStat.Size = new Size(1254, 128);
			this.panStat.TabIndex = 14;
			// 
			// tabStat
			// 
			this.tabStat.Appearance = CMagicTabControl.EVisualAppearance.MultiForm;
			this.tabStat.BackColor = Color.FromArgb(242, 242, 242);
			this.tabStat.Dock = DockStyle.Fill;
			this.tabStat.Font = new Font("Arial", 9.5F);
			this.tabStat.Location = new Point(0, 2);
			this.tabStat.Name = "tabStat";
			this.tabStat.SelectedIndex = 0;
			this.tabStat.SelectedTab = this.tpTotalStat;
			this.tabStat.Size = new Size(1254, 126);
			this.tabStat.TabIndex = 14;
			this.tabStat.TabPages.AddRange(new CMagicTabPage[] { this.tpTotalStat, this.tpSubTotal });
			// 
			// tpTotalStat
			// 
			this.tpTotalStat.Controls.Add(this.panTotalStat);
			this.tpTotalStat.Location = new Point(2, 2);
			this.tpTotalStat.Name = "tpTotalStat";
			this.tpTotalStat.Size = new Size(1250, 99);
			this.tpTotalStat.TabIndex = 3;
			this.tpTotalStat.Title = "合计";
			// 
			// panTotalStat
			// 
			this.panTotalStat.AutoScroll = true;
			this.panTotalStat.BackColor = Color.FromArgb(241, 241, 241);
			this.panTotalStat.Dock = DockStyle.Fill;
			this.panTotalStat.Location = new Point(0, 0);
			this.panTotalStat.Name = "panTotalStat";
			this.panTotalStat.Size = new Size(1250, 99);
			this.panTotalStat.TabIndex = 0;
			// 
			// tpSubTotal
			// 
			this.tpSubTotal.Controls.Add(this.gbSubTotal);
			this.tpSubTotal.Location = new Point(2, 2);
			this.tpSubTotal.Name = "tpSubTotal";
			this.tpSubTotal.Selected = false;
			this.tpSubTotal.Size = new Size(1250, 99);
			this.tpSubTotal.TabIndex = 4;
			this.tpSubTotal.Title = "小计";
			// 
			// gbSubTotal
			// 
			this.gbSubTotal.Controls.Add(this.gridStat);
			this.gbSubTotal.Dock = DockStyle.Fill;
			this.gbSubTotal.Location = new Point(0, 0);
			this.gbSubTotal.Name = "gbSubTotal";
			this.gbSubTotal.Size = new Size(1250, 99);
			this.gbSubTotal.TabIndex = 5;
			this.gbSubTotal.TabStop = false;
			// 
			// gridStat
			// 
			this.gridStat.AllowNavigation = false;
			this.gridStat.AllowSorting = false;
			this.gridStat.AutoFillWidth = false;
			this.gridStat.BackgroundColor = Color.White;
			this.gridStat.CaptionVisible = false;
			this.gridStat.DBGridTableStyle = null;
			this.gridStat.DisableGetColumnStylesInfo = false;
			this.gridStat.Dock = DockStyle.Fill;
			this.gridStat.HeaderForeColor = SystemColors.ControlText;
			this.gridStat.InCellAutoComplete = false;
			this.gridStat.InitWidth = true;
			this.gridStat.Location = new Point(3, 18);
			this.gridStat.Name = "gridStat";
			this.gridStat.RowHeaderWidth = 44;
			this.gridStat.Size = new Size(1244, 78);
			this.gridStat.TabIndex = 0;
			// 
			// spLine
			// 
			this.spLine.BackColor = Color.FromArgb(241, 241, 241);
			this.spLine.Dock = DockStyle.Top;
			this.spLine.Location = new Point(0, 0);
			this.spLine.Name = "spLine";
			this.spLine.Size = new Size(1254, 2);
			this.spLine.TabIndex = 13;
			this.spLine.TabStop = false;
			this.spLine.MouseDown += new MouseEventHandler(this.spLine_MouseDown);
			this.spLine.MouseUp += new MouseEventHandler(this.spLine_MouseUp);
			// 
			// CReportKEY
			// 
			this.BackColor = Color.FromArgb(242, 242, 242);
			this.Controls.Add(this.panStat);
			this.Controls.Add(this.panKey);
			this.Font = new Font("Arial", 9.5F);
			this.Name = "CReportKEY";
			this.Size = new Size(1254, 168);
			this.panKey.ResumeLayout(false);
			this.panButtons.ResumeLayout(false);
			this.panStat.ResumeLayout(false);
			this.tabStat.ResumeLayout(false);
			this.tpTotalStat.ResumeLayout(false);
			this.tpSubTotal.ResumeLayout(false);
			this.gbSubTotal.ResumeLayout(false);
			((ISupportInitialize)this.gridStat).EndInit();
			this.ResumeLayout(false);
		}

		#region Private Method

		private void OnMakeReport()
		{
			ReportEventHandler handler =
				(ReportEventHandler) Events[EVENT_MAKEREPORT];
			if (handler != null)
			{
				ReportEventArgs e = new ReportEventArgs(mDataSet, null, mReportParameter,
					mSelectTypeValue, mSortColumns,this.ReportViewer.DisplayFields, stopSql,mSubTotalColumnOptionGroup );
				handler( this, e );
				this.SortColumns = e.SortColumns;
				this.ReportViewer.DisplayFields = e.DisplayFields;
                this.stopSql = e.HideFields;
			}
		}
		
		private void OnMakePrintDocument(DataSet exportDataSet, ReportEventHandler saveAsHandler)
		{
			ReportEventHandler handler =
				(ReportEventHandler) Events[EVENT_MAKEPRINTDOCUMENT];
			ReportEventArgs e = new ReportEventArgs(mDataSet, exportDataSet, mReportParameter,
				mSelectTypeValue, mSortColumns,this.ReportViewer.DisplayFields, stopSql,mSubTotalColumnOptionGroup );
            e.PrintDocInfo = PrintDocumentInfo();
			if (handler != null)
				handler(this, e);
            OnMakePrintDocument(e);
            if (saveAsHandler != null)
            {
                ReportEventArgs ereEventArgs = new ReportEventArgs(this.EditDataSet, exportDataSet, mReportParameter,
                    mSelectTypeValue, mSortColumns, this.ReportViewer.DisplayFields, stopSql, mSubTotalColumnOptionGroup);
                ereEventArgs.PrintDocInfo = e.PrintDocInfo;
                saveAsHandler(this, ereEventArgs);
            }
		}

		private void OnSelectTypeValueChanged()
		{
			ReportEventHandler handler =
				(ReportEventHandler) Events[EVENT_SELECTTYPEVALUECHANGED];
			if (handler != null)
			{
				ReportEventArgs e = new ReportEventArgs(mDataSet, null, mReportParameter,
					mSelectTypeValue, mSortColumns, ReportViewer.DisplayFields, stopSql, mSubTotalColumnOptionGroup);
				handler( this, e );
			    GetProperty("REP_SORTCOLS_" + mSelectTypeValue);
                bool fieldChanged = ReportViewer.DisplayFields.GetHashCode() != e.DisplayFields.GetHashCode() ||
                    stopSql.GetHashCode() != e.HideFields.GetHashCode();
				this.SortColumns = e.SortColumns;
				this.ReportViewer.DisplayFields = e.DisplayFields;
                this.ReportViewer.SortFields = e.SortColumns;
                this.stopSql = e.HideFields;
                if (fieldChanged)
                {
                    if (mReportViewer.ColumnStylesInfo != null)
                    {
                        mReportViewer.ColumnStylesInfo.ClearFrozenColumn();
                    }
                    if (mDataSet != null && mDataSet.ExtendedProperties.ContainsKey("_NEW_REPORT_"))
                    {
                        mReportViewer.RefreshDBGridColumnInfo();
                        return;
                    }
                    mReportViewer.InitWidth = true;
                    RefreshReport(null);
                }
			}
		}

		/// <summary>
		/// 触发KeyLoad事件，当所有属性处理完成后出发
		/// </summary>
		private void _OnKeyLoad()
		{
            mTimeTest.Add("KeyLoad Start " + DateTime.Now.ToString("HH:mm:ss ffff"));
			ReportEventHandler handler =
				(ReportEventHandler) Events[EVENT_KEYLOAD];
			if (handler != null)
			{
				if (!string.IsNullOrEmpty(mReportViewer.HideFields) && string.IsNullOrEmpty(mHideFields))
				{
					mHideFields = mReportViewer.HideFields;
				}
				ReportEventArgs e = new ReportEventArgs(mDataSet, null, mReportParameter,
					mSelectTypeValue, mSortColumns, ReportViewer.DisplayFields, stopSql, mSubTotalColumnOptionGroup);
				handler( this, e );
				this.SortColumns = e.SortColumns;
				this.ReportViewer.DisplayFields = e.DisplayFields;
                this.ReportViewer.SortFields = e.SortColumns;
                this.stopSql = e.HideFields;
				ReportViewer.AfterSort -= new System.EventHandler(ReportViewer_AfterColumnSorted);
				ReportViewer.AfterSort += new System.EventHandler(ReportViewer_AfterColumnSorted);
			}
		    if (CompHelper.Information.SPC_Comp.ContainsKey("OL_SLAVE_CONN_NO") &&
		        !string.IsNullOrEmpty(CompHelper.Information.SPC_Comp["OL_SLAVE_CONN_NO"].ToString()))
		    {
		        mUseSlaveConnection = true;
		    }
            mTimeTest.Add("KeyLoad End " + DateTime.Now.ToString("HH:mm:ss ffff"));
		}

		private void ReportViewer_AfterColumnSorted(object sender, EventArgs e)
		{
			SortColumns = ReportViewer.SortFields;
		}

		private void OnConditionValueChanged()
		{
			ReportEventHandler handler =
				(ReportEventHandler) Events[EVENT_CONDITIONVALUECHANGED];
			if (handler != null)
			{
				ReportEventArgs e = new ReportEventArgs(mDataSet, null, mReportParameter,
					mSelectTypeValue, mSortColumns, ReportViewer.DisplayFields , stopSql, mSubTotalColumnOptionGroup);
				handler( this, e );
				this.SortColumns = e.SortColumns;
				this.ReportViewer.DisplayFields = e.DisplayFields;
                this.ReportViewer.SortFields = e.SortColumns;
                this.stopSql = e.HideFields;
                try
                {
                    this.mFillCustomColumns = false;
			        RefreshReport(null);
			    }
			    finally
			    {
			        this.mFillCustomColumns = true;
                }
			}
		}

		private void OnConditionFormLoad()
		{
			ReportEventHandler handler =
				(ReportEventHandler) Events[EVENT_CONDITIONFORMLOAD];
			if (handler != null)
			{
				handler(this,new ReportEventArgs(mDataSet, null,
					mReportParameter, mSelectTypeValue, mSortColumns, ReportViewer.DisplayFields, stopSql, mSubTotalColumnOptionGroup));
			}
		}

		private void OnPlot()
		{
			ReportEventHandler handler =
				(ReportEventHandler) Events[EVENT_PLOT];
			if (handler != null)
			{
				handler(this,new ReportEventArgs(mDataSet, null,
					mReportParameter, mSelectTypeValue, mSortColumns, ReportViewer.DisplayFields, stopSql, mSubTotalColumnOptionGroup));
			}
		}

		private void OnExport()
		{
            ReportEventHandler handler = (ReportEventHandler)Events[EVENT_EXPORT];
            using (DataSet exportDataSet = this.GetExportDataSet())
            {
                if (handler != null)
                {
                    ReportEventHandler printHandler = (ReportEventHandler)Events[EVENT_MAKEPRINTDOCUMENT];
                    var args = new ReportEventArgs(mDataSet, exportDataSet, mReportParameter,
                        mSelectTypeValue, mSortColumns, ReportViewer.DisplayFields, this.stopSql, this.mSubTotalColumnOptionGroup);
                    args.PrintDocInfo = PrintDocumentInfo();
                    if (printHandler != null)
                        printHandler(this, args);
                    handler(this, args);
                }
                else if (mDataSet.Tables[mReportViewer.DataMember].Rows.Count > 0)
                {
                    CColumnStyleInfoCollection exportColumns = mReportViewer.ColumnStylesInfo.GetDisplayList();
                    mFormSaveAs = new DataPreviewForm(this.EditDataSet, mReportViewer.DataMember, exportColumns);
                    mFormSaveAs.ShowDialog();
                    mFormSaveAs.Dispose();
                    GC.Collect(GC.GetGeneration(exportColumns));
                }
            }
		}

		private void OnCustom()
		{
			ReportEventHandler handler =
				(ReportEventHandler) Events[EVENT_CUSTOM];
			if (handler != null)
			{
				using (DataSet exportDataSet = this.GetExportDataSet())
				{
					handler(this, new ReportEventArgs(mDataSet, exportDataSet, mReportParameter,
						mSelectTypeValue, mSortColumns, ReportViewer.DisplayFields, this.stopSql, this.mSubTotalColumnOptionGroup));
				}
            }
        }

        private void OnHelp()
        {
            ReportEventHandler handler =
                (ReportEventHandler)Events[EVENT_HELP];
            if (handler != null)
            {
                using (DataSet exportDataSet = this.GetExportDataSet())
                {
                    handler(this, new ReportEventArgs(mDataSet, exportDataSet, mReportParameter,
                        mSelectTypeValue, mSortColumns, ReportViewer.DisplayFields, this.stopSql, this.mSubTotalColumnOptionGroup));
                }
            }
        }
		#endregion

		#region Protected Method

		protected override void OnLoad(EventArgs e)
		{
			if (!DesignMode)
			{
				InitData();
			}
			base.OnLoad(e);
            LayoutButtons();
		}

		#endregion

		/// <summary>
		/// 初始化报表数据操作
		/// </summary>
		public void InitData()
		{
			Control control = this;
			while (control.Parent != null)
			{
				control = control.Parent;
				UserControl userControl = control as UserControl;
				if (userControl != null)
				{
					PropertyInfo p = userControl.GetType().GetProperty("PGM_Module");
					mLicModule = (int)p.GetValue(userControl, null);
					try
					{
						p = userControl.GetType().GetProperty("OfflineMode");
						mOfflineMode = (bool)p.GetValue(userControl, null);
					}
					catch { }
					userControl.Load -= new System.EventHandler(ReportKEY_Load);
					userControl.Load += new System.EventHandler(ReportKEY_Load);
					break;
				}
				Form tform = control as Form;
				if (tform != null)
				{
					tform.Load -= new System.EventHandler(ReportKEY_Load);
					tform.Load += new System.EventHandler(ReportKEY_Load);
					break;
				}
			}
			if (mConditionPlat == null)
			{
				mConditionPlat = control as ScrollableControl;
			}

			btnType.Text = CResourceManager.GetValue("CREPORTKEY.TYPEBUTTONTEXT");
			btnCondition.Text = CResourceManager.GetValue("CREPORTKEY.CONDITIONBUTTONTEXT");
			btnPlot.Text = CResourceManager.GetValue("CREPORTKEY.PLOTBUTTONTEXT");
			btnExport.Text = CResourceManager.GetValue("CREPORTKEY.EXPORTBUTTONTEXT");
			btnPreview.Text = CResourceManager.GetValue("CREPORTKEY.PREVIEWBUTTONTEXT");
			btnPrint.Text = CResourceManager.GetValue("CREPORTKEY.PRINTBUTTONTEXT");
			btnTable.Text = CResourceManager.GetValue("CREPORTKEY.TABLEBUTTONTEXT");
			btnStat.Text = CResourceManager.GetValue("CREPORTKEY.STATBUTTONTEXT");
			btnCustom.Text = CResourceManager.GetValue("CREPORTKEY.CUSTOMBUTTONTEXT");
			btnClose.Text = CResourceManager.GetValue("CREPORTKEY.CLOSEBUTTONTEXT");
			btnHelp.Text = CResourceManager.GetValue("CREPORTKEY.HELPBUTTONTEXT");
			tpTotalStat.Title = CResourceManager.GetValue("CREPORTKEY.TOTALSTATTEXT");
			tpSubTotal.Title = CResourceManager.GetValue("CREPORTKEY.SUBTOTALTEXT");
			ToggleStatPanel();

			mTimeTest = new ArrayList();
			mConditionControlTable = new Hashtable();
            bakDisplayFields = new ArrayList();
            mCustomColumnCollection = new CCustomColumnCollection();
            mCustomSqlList = new List<CCustomSql>();

			mReportParameter = new CReportParameter();
			mDataSet = new PriratecDataSet(Pgm);
            mDataSet.CaseSensitive = true;

            mPrintDocument.PrintDate = DateTime.Today;
			mPrintDocument.Caption = mPgm;
            mPrintDocument.Company = CompHelper.Information.CompanyInfo.COMPNO;

            var initDataInfo = mOfflineMode ? CInitDataHelper.LoadLocalInitData(mPgm, mLicModule) :
                CInitDataHelper.LoadInitData(mPgm, mLicModule);
			_propertyDataSet = initDataInfo.PropertyDataSource;
			_initDataSet = initDataInfo.InitDataSource; 
			FormRights = initDataInfo.FormRights;
            mPropertyDataHelper = new CPropertyDataHelper(initDataInfo);
            InitRight(FormRights);

			mReportTypeValues = GetReportTypeValues();

			mSelectTypeValue = (string)GetProperty(cREP_SELETTYPE);
			if (mSelectTypeValue == null || mSelectTypeValue.Length == 0)
			{
				if (mReportTypeValues != null && mReportTypeValues.Length > 0)
				{
					mSelectTypeValue = mReportTypeValues[0].Value;
				}
			}

            mPropertyDataHelper.InitPropertyData(mConditionStringList);

			mCustomColumnCollection.Clear();
			string ps = (string)GetPublicProperty(cREP_CUSTOMCOLUMNS);
			InitCustomColumns(true, ps);
            if (!string.IsNullOrEmpty(ps))
            {
                ps += "\v";
            }
            ps += (string)GetProperty(cREP_CUSTOMCOLUMNS);
			InitCustomColumns(false, ps);

			mCustomSqlList.Clear();
			ps = (string)GetPublicProperty(cREP_CUSTOMSQL);
			CCustomSql.DBStringToCustomSqlList(ps, mCustomSqlList);
            if (!string.IsNullOrEmpty(ps))
            {
                ps += "\v";
            }
            ps += (string)GetProperty(cREP_CUSTOMSQL);
            CCustomSql.DBStringToCustomSqlList(ps, mCustomSqlList);

			string p2 = null;
			p2 = (string)GetProperty(cPRN_STARTINDEX);
			mPrintDocument.StartIndex = !string.IsNullOrEmpty(p2) ? int.Parse(p2) : 1;
			p2 = (string)GetProperty(cREP_SUBTOTBG);
			mPrintDocument.SubTotalBG = p2 != null && p2 != "F";
            p2 = (string)GetProperty(cREP_CLEARDATA);
            mClearNullData = p2 != null && p2 != "F";
            p2 = (string)GetProperty(cREP_SELETTYPE + "_" + mSelectTypeValue);
            mLadderView = p2 != null && p2 != "F";
            p2 = (string)GetProperty(cPRN_PAGEBORDER);
			mPrintDocument.PageBorder = p2 != null && p2 != "F";
			p2 = (string)GetProperty(cPRN_FONT_COMPANY);
			if (!string.IsNullOrEmpty(p2))
			{
				mPrintDocument.CompanyFont = FontStringConverter.ParseFontString(p2);
			}
			p2 = (string)GetProperty(cPRN_FONT_CAPTION);
			if (!string.IsNullOrEmpty(p2))
			{
				mPrintDocument.CaptionFont = FontStringConverter.ParseFontString(p2);
			}
			p2 = (string)GetProperty(cPRN_FONT_CONTENT);
			if (!string.IsNullOrEmpty(p2))
			{
				mPrintDocument.ContentFont = FontStringConverter.ParseFontString(p2);
			}
			p2 = (string)GetProperty(cPRN_FONT_TAIL);
			if (!string.IsNullOrEmpty(p2))
			{
				mPrintDocument.TailFont = FontStringConverter.ParseFontString(p2);
			}
            p2 = (string)GetProperty(cREP_STATSUBTOTAL);
            if ((!string.IsNullOrEmpty(p2)) && (p2 == "F"))
            {
                mStatSubTotal = false;
            }
			ClearReportBinding();
			_OnKeyLoad();
		}

        public void QuickInit()
        {
        }

		private void ReportKEY_Load(object sender, EventArgs e)
		{
			mReportColumns.Clear();
			for (int i = 0; i < this.mDataSet.Tables[0].Columns.Count; i++)
			{
				mReportColumns.Add(this.mDataSet.Tables[0].Columns[i]);
            }
            SetDGDisplayField();
			ShowReport();
			BindStatData();
			CollectConditionControls();
		}

		private void InitRight(AdvanceRights rights)
		{
			if (rights.Query != RangeRightsType.None)
			{
				this.Enabled = true;
				btnFilter.AdjustImageLocation = new Point(0, 0);
			}
			else
			{
				this.Enabled = false;
				btnFilter.AdjustImageLocation = new Point(8, 8);
			}
			FormRights = rights;
		}

		private void LayoutButtons()
		{
			panKey.Height = 40;
			int left = 4;
			int height = 40;
			int width = 80;
			int top = 0;
			btnFilter.Size = new Size(height, height);
			if (btnType.Visible)
			{
				btnType.Location = new Point(left, top);
				btnType.Size = new Size(width, height);
				left += btnType.Width;
			}
			if (btnCondition.Visible)
			{
				btnCondition.Location = new Point(left, top);
				btnCondition.Size = new Size(width, height);
				left += btnCondition.Width;
			}
			if (btnPlot.Visible)
			{
				btnPlot.Location = new Point(left, top);
				btnPlot.Size = new Size(width, height);
				left += btnPlot.Width;
			}
			if (btnExport.Visible)
			{
				btnExport.Location = new Point(left, top);
				btnExport.Size = new Size(width, height);
				left += btnExport.Width;
			}
			if (btnPreview.Visible)
			{
				btnPreview.Location = new Point(left, top);
				btnPreview.Size = new Size(width, height);
				left += btnPreview.Width;
			}
			if (btnPrint.Visible)
			{
				btnPrint.Location = new Point(left, top);
				btnPrint.Size = new Size(width, height);
				left += btnPrint.Width;
			}
			if (btnTable.Visible)
			{
				btnTable.Location = new Point(left, top);
				btnTable.Size = new Size(width, height);
				left += btnTable.Width;
			}
			if (btnStat.Visible)
			{
				btnStat.Location = new Point(left, top);
				btnStat.Size = new Size(width, height);
				left += btnStat.Width;
			}
			if (btnCustom.Visible)
			{
				btnCustom.Location = new Point(left, top);
				btnCustom.Size = new Size(width, height);
				if (btnCustom.Text != null && btnCustom.Text.Length > 3)
				{
					btnCustom.Size = new Size(width + (btnCustom.Text.Length - 3) * 10, height);
				}
				left += btnCustom.Width;
			}
			if (btnClose.Visible)
			{
				btnClose.Location = new Point(left, top);
				btnClose.Size = new Size(width, height);
				left += btnClose.Width;
			}
			if (btnHelp.Visible)
			{
				btnHelp.Location = new Point(left, top);
				btnHelp.Size = new Size(width, height);
				left += btnClose.Width;
			}
			this.Invalidate();
		}

		private void ShowReport()
		{
			using (CWaitingForm waitingForm = new CWaitingForm())
			{
				waitingForm.SetTips(CResourceManager.GetValue("CBASEKEY.LOADINGALERT"));
				waitingForm.TopMost = true;
				waitingForm.Show();
				Application.DoEvents();
				if (mReportViewer == null || mReportViewer.DataMember == null || mReportViewer.DataMember.Length == 0)
				{
					throw new ApplicationException("ReportViewer Don't Set, Please Check Your Setting.");
				}
				if (mDataSet == null || mDataSet.Tables.Count == 0)
				{
					throw new ApplicationException("ReportData Is Null Or Empty, Please Check Your SQL Setting.");
				}
				if (!mDataSet.Tables.Contains(mReportViewer.DataMember))
				{
					throw new ApplicationException("ReportData Don't Contain The Table Named The ReportViewer DataMember, Please Check Your Setting.");
				}
				if (mFillCustomColumns)
				{
					FillCustomColumns(waitingForm, null);
				}
				ResourceHelper.UpdateDataForUI(mDataSet, new string[] { mReportViewer.DataMember }, true);
				if (ClearNullData)
				{
					SetNullValue();
				}
				if (mDataSet.HasChanges())
				{
					mDataSet.AcceptChanges();
				}
				mReportViewer.TabStop = mDataSet.Tables[mReportViewer.DataMember].Rows.Count > 0;
				mReportViewer.DisplayFields = ReportViewer.DisplayFields != null ? ReportViewer.DisplayFields : "";
				mReportViewer.HideFields = mHideFields != null ? mHideFields : "";
				mReportViewer.FormRights = FormRights;
				mReportViewer.RefreshDBGrid(mDataSet);
				CurrencyManager cm = (CurrencyManager)this.BindingContext[mDataSet, mReportViewer.DataMember];
				cm.SuspendBinding();
				if (mSortColumns != null && mSortColumns.Length > 0)
				{
					DataView dv = (DataView)cm.List;
					StringBuilder ss = new StringBuilder();
					foreach (string sort in mSortColumns.Split(new char[] { '\n' }))
					{
						if (dv.Table.Columns.Contains(sort.Replace("|D", "").Replace("|A", "")))
						{
							if (ss.Length > 0)
								ss.Append(",");
							ss.Append(sort.Replace("|D", " DESC").Replace("|A", " ASC"));
						}
					}
					dv.Sort = ss.ToString();
				}
				if (!string.IsNullOrEmpty(mFilterString))
				{
					((DataView)cm.List).RowFilter = mFilterString;
				}
				cm.ResumeBinding();
				waitingForm.Close();
			}
		}

		private void ClearReportBinding()
		{
			mTimeTest.Clear();
			mFilterForm = null;
			if (mReportViewer != null)
			{
				CDataGridSetupHelper.SetupForReport(mReportViewer, mModule);
				CDataGridSetupHelper.SetupForReport(gridStat, mModule);
				if (mReportViewer.DataSource != null)
				{
					string dataMember = mReportViewer.DataMember;
					mReportViewer.DataSource = null;
					mReportViewer.DataMember = dataMember;
					mReportViewer.Invalidate();
				}
				if (mDataSet != null && mDataSet.Tables.Contains(mReportViewer.DataMember))
				{
					CurrencyManager cm = (CurrencyManager)this.BindingContext[mDataSet, mReportViewer.DataMember];
					if (cm != null)
					{
						DataView dv = cm.List as DataView;
						dv.Sort = "";
						dv.RowFilter = "";
						cm.PositionChanged -= new EventHandler(CurrencyManager_PositionChanged);
					}
					mReportViewer.VisibleChanged -= new EventHandler(Grid_VisibleChanged);
				}
			}
			if (mCustomStatGrid != null && mCustomStatGrid.DataSource != null)
			{
				CurrencyManager childCm = this.BindingContext[mCustomStatGrid.DataSource, mCustomStatGrid.DataMember] as CurrencyManager;
				if (childCm != null)
				{
					UpdateRowsBar(childCm, true);
					childCm.PositionChanged -= new EventHandler(CurrencyManager_PositionChanged);
				}
				mCustomStatGrid.VisibleChanged -= new EventHandler(Grid_VisibleChanged);
			}
		}

		private void BindStatData()
		{
			if (mDataSet != null && mReportViewer != null && mDataSet.Tables.Contains(mReportViewer.DataMember))
			{
				CurrencyManager cm = (CurrencyManager)this.BindingContext[mDataSet, mReportViewer.DataMember];
				if (cm != null)
				{
					UpdateRowsBar(cm, true);
					cm.PositionChanged += new EventHandler(CurrencyManager_PositionChanged);
				}
				ReportEventHandler handler = (ReportEventHandler)Events[EVENT_CUSTOMSTATS];
				if (handler != null)
				{
					ReportEventArgs args = new ReportEventArgs(EditDataSet, null, mReportParameter,
						mSelectTypeValue, mSortColumns, ReportViewer.DisplayFields, stopSql, mSubTotalColumnOptionGroup);
					handler(this, args);
					mDataSetSubtotal = PriratecDataSet.ConvertTo(args.ExportDataSet);
					if (mCustomStatGrid != null && mCustomStatGrid.DataSource != null)
					{
						CurrencyManager childCm = this.BindingContext[mCustomStatGrid.DataSource, mCustomStatGrid.DataMember] as CurrencyManager;
						UpdateRowsBar(childCm, true);
						childCm.PositionChanged += new EventHandler(CurrencyManager_PositionChanged);
						mCustomStatGrid.VisibleChanged += new EventHandler(Grid_VisibleChanged);
					}
					mReportViewer.VisibleChanged += new EventHandler(Grid_VisibleChanged);
					return;
				}
				StatData();
			}
		}

		private void Grid_VisibleChanged(object sender, EventArgs e)
		{
			CDataGrid grid = sender as CDataGrid;
			if (grid != null && grid.Visible && grid.DataSource != null)
			{
				UpdateRowsBar(this.BindingContext[grid.DataSource, grid.DataMember] as CurrencyManager, false);
			}
		}

		private string ReplaceSqlParameters(string sqlString, ArrayList parameters, DataRow row)
		{
			string sql = sqlString;
			for (int i = 0; i < parameters.Count; i++)
			{
				string value = "NULL";
				string parameter = parameters[i].ToString();
				string name = parameter.Substring(1);
				if (name.IndexOf("ED_") == 0)
				{
					if (mConditionControlTable[name] != null)
					{
						Control control = (Control)mConditionControlTable[name];
						Type controlType = control.GetType();
						if (controlType == typeof(CTextBox))
						{
							if (((CTextBox)control).TextDataType == EDataType.DTText)
							{
								value = (CompHelper.EnableUnicode ? "N" : "") + "'" + control.Text.Replace("'", "''") + "'";
							}
							else
							{
								value = NumericSqlLiteral(control.Text);
							}
						}
						else if (controlType == typeof(CTextBox4Button))
						{
							if (((CTextBox4Button)control).TextDataType == EDataType.DTText)
							{
								value = "N'" + control.Text.Replace("'", "''") + "'";
							}
							else
							{
								value = NumericSqlLiteral(control.Text);
							}
						}
						else if (controlType == typeof(CComboBox))
						{
							CComboBox comboBox = (CComboBox)control;
							if (comboBox.DropDownStyle == ComboBoxStyle.DropDownList)
							{
								value = (CompHelper.EnableUnicode ? "N" : "") + "'" +
									Convert.ToString(comboBox.SelectedValue).Replace("'", "''") + "'";
							}
							else
							{
								value = (CompHelper.EnableUnicode ? "N" : "") + "'" + comboBox.Text.Replace("'", "''") + "'";
							}
						}
						else if (controlType == typeof(CDateTimePicker))
						{
							value = "'" + control.Text.Replace("'", "''") + "'";
						}
						else if (controlType == typeof(CDateTimeTextBox))
						{
							value = "'" + control.Text.Replace("'", "''") + "'";
						}
					}
				}
				else
				{
					DataTable table = row.Table;
					if (table.Columns.Contains(name) && row[name] != DBNull.Value)
					{
						if (table.Columns[name].DataType == typeof(string))
						{
							value = (CompHelper.EnableUnicode ? "N" : "") + "'" + row[name].ToString().Replace("'", "''") + "'";
						}
						else if (table.Columns[name].DataType == typeof(DateTime))
						{
							value = "'" + row[name].ToString() + "'";
						}
						else
						{
							value = row[name].ToString();
						}
					}
				}
				sql = sql.Replace(parameter, value);
			}
			return sql;
		}

		private static string NumericSqlLiteral(string text)
		{
			decimal number;
			if (text != null && decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				return text.Trim();
			}
			return "NULL";
		}

		private static string ReplaceFieldName(string fields, string oldName, string newName)
		{
			string[] parts = fields.Split(new char[] { '\n' });
			for (int i = 0; i < parts.Length; i++)
			{
				if (parts[i].TrimEnd('\r') == oldName)
				{
					parts[i] = newName + (parts[i].EndsWith("\r") ? "\r" : "");
				}
			}
			return string.Join("\n", parts);
		}

		public void FillCustomColumns(CWaitingForm waitingForm, DataTable externalData = null)
		{
			mTimeTest.Add("FillCustomColumns Start " + DateTime.Now.ToString("HH:mm:ss ffff"));
			string oldTips = waitingForm.GetTips();
			waitingForm.SetTips(CResourceManager.GetValue("CREPORTKEY.FILLCUSTOMCOLUMNSTITLE1"));
			StringBuilder styleFields = new StringBuilder();
			DataTable table = externalData != null ? externalData : mDataSet.Tables[mReportViewer.DataMember];
			RemoveBackupColumns();
			List<string> displayFields = new List<string>(ReportViewer.DisplayFields.Split(
				new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));

			foreach (CCustomSql customSql in mCustomSqlList)
			{
				bool displayed = false;
				foreach (CCustomColumn column in customSql.ColumnCollection)
				{
					displayed = displayed || displayFields.Contains(column.ColumnName);
					DataColumn dataColumn = null;
					if (!table.Columns.Contains(column.ColumnName))
					{
						Type columnType = typeof(string);
						switch (column.DataType)
						{
							case ECustomColumnDataType.Text:
							case ECustomColumnDataType.Percent:
								columnType = typeof(string);
								break;
							case ECustomColumnDataType.ATM_Decimal:
							case ECustomColumnDataType.UP_Decimal:
							case ECustomColumnDataType.TAX_Decimal:
							case ECustomColumnDataType.QTY_Decimal:
								columnType = typeof(decimal);
								break;
							case ECustomColumnDataType.WarnSign:
								columnType = typeof(int);
								break;
						}
						dataColumn = table.Columns.Add(column.ColumnName, columnType);
					}
					else
					{
						dataColumn = table.Columns[column.ColumnName];
					}
					dataColumn.Caption = column.HeaderText;
					dataColumn.ExtendedProperties["_DEFINE_"] = "T";
				}
				if (!displayed)
				{
					continue;
				}
				waitingForm.Value = 0;
				waitingForm.Maximum = table.Rows.Count;
				waitingForm.ShowProgressBar();
				Application.DoEvents();
				waitingForm.SetTips(CResourceManager.GetValue("CREPORTKEY.FILLCUSTOMCOLUMNSTITLE2"));
				Dictionary<string, DataTable> resultTables = new Dictionary<string, DataTable>();
				Dictionary<string, StringBuilder> rowIndexes = new Dictionary<string, StringBuilder>();
				List<string> keys = new List<string>();
				ArrayList parameters = CKeyHelper.GetParameters(customSql.SqlString);
				Stopwatch watch = new Stopwatch();
				watch.Start();
				StringBuilder batchSql = new StringBuilder();
				int batchCount = 0;
				int loadedCount = 0;
				for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
				{
					waitingForm.Value += 1;
					DataRow row = table.Rows[rowIndex];
					foreach (CCustomColumn column in customSql.ColumnCollection)
					{
						if (table.Columns.Contains(column.ColumnName))
						{
							row[column.ColumnName] = DBNull.Value;
						}
					}
					string sql = ReplaceSqlParameters(customSql.SqlString, parameters, row);
					string key = sql.GetHashCode().ToString().Replace("-", "N");
					if (rowIndexes.ContainsKey(key))
					{
						StringBuilder indexes = rowIndexes[key];
						if (indexes.Length > 0)
						{
							indexes.Append(";");
						}
						indexes.Append(rowIndex);
					}
					else
					{
						rowIndexes.Add(key, new StringBuilder(rowIndex.ToString()));
						resultTables.Add(key, null);
						keys.Add(key);
						if (batchSql.Length > 0)
						{
							batchSql.Append(";");
						}
						batchSql.Append(sql);
						batchCount++;
					}
					if ((batchCount > 0 && batchCount % mSelectBatchSize == 0) || rowIndex == table.Rows.Count - 1)
					{
						if (batchSql.Length > 0)
						{
							CQueryDataHelper queryHelper = new CQueryDataHelper(
								string.Format("/*OnlineTable=REPORT,PGM={0}*/", mPgm) + batchSql.ToString(), true, mOfflineMode);
							if (UseSlaveConnection)
							{
								queryHelper.connectionString = "Slave";
							}
							DataSet result = queryHelper.GetData();
							try
							{
								if (result != null && result.Tables.Count > 0)
								{
									for (int t = 0; t < result.Tables.Count; t++)
									{
										DataTable resultTable = result.Tables[t];
										ResourceHelper.UpdateDataForUI(result, new string[] { resultTable.TableName }, true);
										resultTables[keys[t + loadedCount]] = resultTable;
									}
									loadedCount += result.Tables.Count;
								}
								else
								{
									throw new DataException("Can't Load Data By SQL String.");
								}
							}
							finally
							{
								if (result != null)
								{
									result.Dispose();
								}
							}
							batchSql.Remove(0, batchSql.Length);
							batchCount = 0;
						}
					}
				}
				Trace.WriteLine("ReportPart1:" + watch.ElapsedMilliseconds.ToString());
				watch = new Stopwatch();
				watch.Start();
				waitingForm.SetTips(CResourceManager.GetValue("CREPORTKEY.FILLCUSTOMCOLUMNSTITLE3"));
				foreach (KeyValuePair<string, StringBuilder> pair in rowIndexes)
				{
					string[] indexes = pair.Value.ToString().Split(new char[] { ';' });
					if (indexes != null && indexes.Length > 0)
					{
						for (int i = 0; i < indexes.Length; i++)
						{
							int rowIndex = Convert.ToInt32(indexes[i]);
							DataTable resultTable = resultTables[pair.Key];
							if (resultTable != null)
							{
								for (int c = 0; c < resultTable.Columns.Count; c++)
								{
									DataColumn resultColumn = resultTable.Columns[c];
									string columnName = customSql.ColumnCollection[c].ColumnName;
									if (table.Columns.Contains(columnName))
									{
										if (resultTable.Rows.Count > 0)
										{
											table.Rows[rowIndex][columnName] = resultTable.Rows[0][resultColumn.ColumnName];
											DefaultNumericFormat(table.Rows[rowIndex], columnName);
										}
										else
										{
											table.Rows[rowIndex][columnName] = DBNull.Value;
										}
									}
								}
							}
						}
					}
				}
				Trace.WriteLine("ReportPart2:" + watch.ElapsedMilliseconds.ToString());
			}

			ArrayList customColumns = new ArrayList();
			ArrayList otherHeaders = new ArrayList();
			for (int i = 0; i < mCustomColumnCollection.Count; i++)
			{
				if (mCustomColumnCollection[i].FromSql)
				{
					customColumns.Add(mCustomColumnCollection[i]);
				}
				else
				{
					otherHeaders.Add(mCustomColumnCollection[i].HeaderText);
				}
			}
			for (int i = 0; i < otherHeaders.Count; i++)
			{
				customColumns.Add(mCustomColumnCollection[otherHeaders[i].ToString()]);
			}
			for (int n = 0; n < customColumns.Count; n++)
			{
				CCustomColumn column = (CCustomColumn)customColumns[n];
				DataColumn dataColumn = null;
				if (!table.Columns.Contains(column.ColumnName))
				{
					Type columnType = typeof(string);
					switch (column.DataType)
					{
						case ECustomColumnDataType.Text:
						case ECustomColumnDataType.Percent:
							columnType = typeof(string);
							break;
						case ECustomColumnDataType.ATM_Decimal:
						case ECustomColumnDataType.UP_Decimal:
						case ECustomColumnDataType.TAX_Decimal:
						case ECustomColumnDataType.QTY_Decimal:
							columnType = typeof(decimal);
							break;
						case ECustomColumnDataType.WarnSign:
							columnType = typeof(int);
							break;
					}
					dataColumn = table.Columns.Add(column.ColumnName, columnType);
				}
				else
				{
					dataColumn = table.Columns[column.ColumnName];
				}
				dataColumn.Caption = column.HeaderText;
				dataColumn.ExtendedProperties["_DEFINE_"] = "T";
				if (column.DataType == ECustomColumnDataType.WarnSign)
				{
					GridLayoutSpec spec = column.Content as GridLayoutSpec;
					if (styleFields.Length > 0)
					{
						styleFields.Append("\n");
					}
					styleFields.Append(column.ColumnName + "=W_" + spec.GetItem1Value() + "|" + spec.GetItem2Value() + "|" +
						spec.GetItem3Value() + "|");
				}
				if (column.OldColumnName.Length > 0 && ReportViewer.DisplayFields.IndexOf(column.OldColumnName) > -1)
				{
					ReportViewer.DisplayFields = ReplaceFieldName(ReportViewer.DisplayFields, column.OldColumnName, column.ColumnName);
				}
				if (!displayFields.Contains(column.ColumnName) || table.Rows.Count <= 0)
				{
					continue;
				}
				int rowIndex = 0;
				try
				{
					if (table.HasErrors)
					{
						CErrorDataHelper.ClearAllErrors(table.DataSet);
					}
					if (column.FromSql)
					{
						waitingForm.Value = 0;
						waitingForm.Maximum = table.Rows.Count;
						waitingForm.ShowProgressBar();
						Application.DoEvents();
						waitingForm.SetTips(CResourceManager.GetValue("CREPORTKEY.FILLCUSTOMCOLUMNSTITLE2") + " [" + column.HeaderText + "]");
						Hashtable values = new Hashtable();
						Hashtable rowIndexes = new Hashtable();
						List<string> keys = new List<string>();
						ArrayList parameters = CKeyHelper.GetParameters(column.Content.ToString());
						StringBuilder batchSql = new StringBuilder();
						int batchCount = 0;
						int loadedCount = 0;
						for (rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
						{
							waitingForm.Value += 1;
							DataRow row = table.Rows[rowIndex];
							row[column.ColumnName] = DBNull.Value;
							string sql = ReplaceSqlParameters(column.Content.ToString(), parameters, row);
							string key = sql.GetHashCode().ToString().Replace("-", "N");
							if (rowIndexes.ContainsKey(key))
							{
								StringBuilder indexes = new StringBuilder(rowIndexes[key].ToString());
								if (indexes.Length > 0)
								{
									indexes.Append(";");
								}
								indexes.Append(rowIndex);
								rowIndexes[key] = indexes.ToString();
							}
							else
							{
								rowIndexes.Add(key, rowIndex.ToString());
								values.Add(key, DBNull.Value);
								keys.Add(key);
								if (batchSql.Length > 0)
								{
									batchSql.Append(";");
								}
								batchSql.Append(sql);
								batchCount++;
							}
							if ((batchCount > 0 && batchCount % mSelectBatchSize == 0) || rowIndex == table.Rows.Count - 1)
							{
								if (batchSql.Length > 0)
								{
									CQueryDataHelper queryHelper = new CQueryDataHelper(
										string.Format("/*OnlineTable=REPORT,PGM={0}*/", mPgm) + batchSql.ToString(), true, mOfflineMode);
									if (UseSlaveConnection)
									{
										queryHelper.connectionString = "Slave";
									}
									DataSet result = queryHelper.GetData();
									try
									{
										if (result != null && result.Tables.Count > 0)
										{
											for (int t = 0; t < result.Tables.Count; t++)
											{
												DataTable resultTable = result.Tables[t];
												if (resultTable.Rows.Count > 0)
												{
													ResourceHelper.UpdateDataForUI(result, new string[] { resultTable.TableName }, true);
													values[keys[t + loadedCount]] = resultTable.Rows[0][0];
												}
											}
											loadedCount += result.Tables.Count;
										}
										else
										{
											throw new DataException("Can't Load Data By SQL String.");
										}
									}
									finally
									{
										if (result != null)
										{
											result.Dispose();
										}
									}
									batchSql.Remove(0, batchSql.Length);
									batchCount = 0;
								}
							}
						}
						waitingForm.SetTips(CResourceManager.GetValue("CREPORTKEY.FILLCUSTOMCOLUMNSTITLE3") + " [" + column.HeaderText + "]");
						foreach (DictionaryEntry entry in rowIndexes)
						{
							string key = entry.Key.ToString();
							string[] indexes = entry.Value.ToString().Split(new char[] { ';' });
							if (indexes != null && indexes.Length > 0)
							{
								for (int i = 0; i < indexes.Length; i++)
								{
									rowIndex = Convert.ToInt32(indexes[i]);
									table.Rows[rowIndex][dataColumn] = values[key];
									DefaultNumericFormat(table.Rows[rowIndex], dataColumn.ColumnName);
								}
							}
						}
						waitingForm.HideProgressBar();
						waitingForm.SetTips(CResourceManager.GetValue("CREPORTKEY.FILLCUSTOMCOLUMNSTITLE1"));
					}
					else if (column.DataType == ECustomColumnDataType.WarnSign)
					{
						GridLayoutSpec spec = column.Content as GridLayoutSpec;
						string[] operands = new string[3];
						string[] operators = new string[2];
						for (int level = 0; level < 3; level++)
						{
							string condition = string.Empty;
							switch (level)
							{
								case 0:
									condition = spec.GetItem1Key();
									break;
								case 1:
									condition = spec.GetItem2Key();
									break;
								case 2:
									condition = spec.GetItem3Key();
									break;
							}
							if (condition.Length <= 0)
							{
								continue;
							}
							CKeyHelper.SplitArithmeticTokens(condition, operands, operators);
							string compare = operators[0];
							if (compare == null || compare.Length == 0)
							{
								continue;
							}
							for (rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
							{
								DataRow row = table.Rows[rowIndex];
								if (level == 0)
								{
									row[dataColumn] = DBNull.Value;
								}
								else if (row[dataColumn].ToString().Length > 0)
								{
									continue;
								}
								if (row[operands[0]].ToString().Length <= 0)
								{
									continue;
								}
								object leftValue = row[operands[0]];
								object rightValue = null;
								if (table.Columns.Contains(operands[1]))
								{
									rightValue = row[operands[1]];
								}
								else
								{
									rightValue = operands[1];
								}
								if (operators[1] != null && operands[2] != null)
								{
									decimal operand = 0;
									if (table.Columns.Contains(operands[2]))
									{
										operand = Convert.ToDecimal(row[operands[2]]);
									}
									else
									{
										operand = decimal.Parse(operands[2]);
									}
									switch (operators[1])
									{
										case "+":
											rightValue = Convert.ToDecimal(rightValue) + operand;
											break;
										case "-":
											rightValue = Convert.ToDecimal(rightValue) - operand;
											break;
										case "*":
											rightValue = Convert.ToDecimal(rightValue) * operand;
											break;
										case "/":
											if (operand == 0)
											{
												rightValue = 0;
											}
											else
											{
												rightValue = Convert.ToDecimal(rightValue) / operand;
											}
											break;
									}
								}
								Type leftType = table.Columns[operands[0]].DataType;
								if (leftType == typeof(string) || leftType == typeof(DateTime))
								{
									switch (compare)
									{
										case "=":
											if (leftValue.ToString().Equals(rightValue.ToString()))
											{
												row[dataColumn] = level;
											}
											break;
										case "<>":
											if (!leftValue.ToString().Equals(rightValue.ToString()))
											{
												row[dataColumn] = level;
											}
											break;
									}
									continue;
								}
								switch (compare)
								{
									case ">":
										if (Convert.ToDecimal(leftValue) > Convert.ToDecimal(rightValue))
										{
											row[dataColumn] = level;
										}
										break;
									case ">=":
										if (Convert.ToDecimal(leftValue) >= Convert.ToDecimal(rightValue))
										{
											row[dataColumn] = level;
										}
										break;
									case "<":
										if (Convert.ToDecimal(leftValue) < Convert.ToDecimal(rightValue))
										{
											row[dataColumn] = level;
										}
										break;
									case "<=":
										if (Convert.ToDecimal(leftValue) <= Convert.ToDecimal(rightValue))
										{
											row[dataColumn] = level;
										}
										break;
									case "=":
										if (Convert.ToDecimal(leftValue) == Convert.ToDecimal(rightValue))
										{
											row[dataColumn] = level;
										}
										break;
									case "<>":
										if (Convert.ToDecimal(leftValue) != Convert.ToDecimal(rightValue))
										{
											row[dataColumn] = level;
										}
										break;
								}
							}
						}
					}
					else
					{
						string[] operands = new string[6];
						string[] operators = new string[5];
						CKeyHelper.SplitContentToArrayForArithmetic(column.Content.ToString(), operands, operators);
						for (rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
						{
							DataRow row = table.Rows[rowIndex];
							if (column.DataType != ECustomColumnDataType.Text)
							{
								decimal result = 0;
								decimal.TryParse(row[operands[0]].ToString(), out result);
								for (int i = 0; i < operators.Length; i++)
								{
									if (operators[i] == null || operands[i + 1] == null)
									{
										break;
									}
									decimal operand = 0;
									if (table.Columns.Contains(operands[i + 1]))
									{
										decimal.TryParse(row[operands[i + 1]].ToString(), out operand);
									}
									else
									{
										operand = decimal.Parse(operands[i + 1]);
									}
									switch (operators[i])
									{
										case "+":
											result += operand;
											break;
										case "-":
											result -= operand;
											break;
										case "*":
											result *= operand;
											break;
										case "/":
											if (operand == 0)
											{
												result = 0;
											}
											else
											{
												result /= operand;
											}
											break;
									}
								}
								if (column.DataType == ECustomColumnDataType.Percent)
								{
									row[dataColumn] = result.ToString("P");
								}
								else
								{
									row[dataColumn] = result;
									DefaultNumericFormat(row, dataColumn.ColumnName);
								}
							}
							else
							{
								StringBuilder text = new StringBuilder(row[operands[0]].ToString());
								for (int i = 0; i < operators.Length; i++)
								{
									if (operators[i] == null || operands[i + 1] == null)
									{
										break;
									}
									string value = string.Empty;
									if (table.Columns.Contains(operands[i + 1]))
									{
										value = row[operands[i + 1]].ToString();
									}
									else
									{
										value = operands[i + 1];
									}
									if (operators[i] == "+")
									{
										text.Append(value);
									}
								}
								row[dataColumn] = text.ToString();
							}
						}
					}
				}
				catch (Exception ex)
				{
					table.Rows[rowIndex].SetColumnError(dataColumn, ex.Message);
				}
			}
			if (styleFields.Length > 0)
			{
				if (mReportViewer.StyleFields != null && mReportViewer.StyleFields.Length > 0)
				{
					styleFields.Append("\n" + mReportViewer.StyleFields);
				}
				mReportViewer.StyleFields = styleFields.ToString();
			}
			OnDisplayFieldChanged(mReportViewer, new CDisplayFieldEventArgs("", ReportViewer.DisplayFields));
			waitingForm.SetTips(oldTips);
			mTimeTest.Add("FillCustomColumns End " + DateTime.Now.ToString("HH:mm:ss ffff"));
		}

		private void BackupCustomColumns()
		{
			bakDisplayFields.Clear();
			if (mCustomColumnCollection != null)
			{
				for (int i = 0; i < mCustomColumnCollection.Count; i++)
				{
					CCustomColumn column = mCustomColumnCollection[i];
					column.Backup();
					bakDisplayFields.Add(column.ColumnName);
				}
			}
			if (mCustomSqlList != null)
			{
				for (int i = 0; i < mCustomSqlList.Count; i++)
				{
					foreach (CCustomColumn column in mCustomSqlList[i].ColumnCollection)
					{
						column.Backup();
						bakDisplayFields.Add(column.ColumnName);
					}
				}
			}
		}

		private void RemoveBackupColumns()
		{
			DataTable table = mDataSet.Tables[mReportViewer.DataMember];
			for (int i = 0; i < bakDisplayFields.Count; i++)
			{
				string columnName = bakDisplayFields[i] as string;
				if (!mCustomColumnCollection.Contains(columnName) && table.Columns.Contains(columnName))
				{
					table.Columns.Remove(columnName);
				}
			}
		}

		private void SetNullValue()
		{
			mTimeTest.Add("SetNullValue Start " + DateTime.Now.ToString("HH:mm:ss ffff"));
			DataTable table = mDataSet.Tables[mReportViewer.DataMember];
			if (table.Rows.Count > 0)
			{
				foreach (DataColumn column in table.Columns)
				{
					bool isKey = false;
					for (int i = 0; i < table.PrimaryKey.Length; i++)
					{
						if (column == table.PrimaryKey[i])
						{
							isKey = true;
						}
					}
					if (isKey)
					{
						continue;
					}
					if ((column.DataType == typeof(decimal) || column.DataType == typeof(int)) && string.IsNullOrEmpty(column.Expression))
					{
						column.ReadOnly = false;
						foreach (DataRow row in table.Rows)
						{
							if (row[column] != DBNull.Value)
							{
								if (column.DataType == typeof(decimal) && Convert.ToDecimal(row[column]) == 0)
								{
									row[column] = DBNull.Value;
								}
								else if (column.DataType == typeof(int) && Convert.ToInt32(row[column]) == 0)
								{
									row[column] = DBNull.Value;
								}
							}
						}
					}
				}
			}
			mTimeTest.Add("SetNullValue End " + DateTime.Now.ToString("HH:mm:ss ffff"));
		}

		private void UpdateRowsBar(CurrencyManager cm, bool checkVisible)
		{
			if (cm == null)
			{
				return;
			}
			if (checkVisible)
			{
				DataView dv = cm.List as DataView;
				if (dv.Table.TableName == mReportViewer.TableID)
				{
					if (!mReportViewer.Visible)
					{
						return;
					}
				}
				else if (mReportViewer.Visible)
				{
					return;
				}
			}
			int position = cm.Position + 1;
			int count = cm.Count;
			lblRowsBar.Text = "[" + position.ToString() + "/" + count.ToString() + "]";
			Graphics g = lblRowsBar.CreateGraphics();
			int width = (int)g.MeasureString(lblRowsBar.Text, lblRowsBar.Font).Width + 10;
			lblRowsBar.Width = Math.Max(width, 60);
			g.Dispose();
		}

		private void CurrencyManager_PositionChanged(object sender, EventArgs e)
		{
			UpdateRowsBar((CurrencyManager)sender, true);
		}

		private void CollectConditionControls()
		{
			if (mConditionPlat != null)
			{
				mConditionControlTable.Clear();
				Stack stack = new Stack();
				Control parent = mConditionPlat;
				while (parent != null)
				{
					foreach (Control control in parent.Controls)
					{
						if (control is CTextBox || control is CTextBox4Button || control is CDateTimePicker ||
							control is CDateTimeTextBox || control is CComboBox)
						{
							mConditionControlTable["ED_" + control.Name] = control;
						}
						else if ((!(control is IKey) && control is ScrollableControl && control.Controls.Count > 0) || control is CTabControl)
						{
							stack.Push(control);
						}
					}
					parent = stack.Count > 0 ? (Control)stack.Pop() : null;
				}
			}
		}

		private CPrintDocInfo PrintDocumentInfo()
		{
			CPrintDocInfo info = new CPrintDocInfo();
			info.Caption = mPrintDocument.Caption.Length > 0 ? mPrintDocument.Caption : mPgm;
			info.Company = mPrintDocument.Company.Length > 0 ? mPrintDocument.Company : CompHelper.Information.CompanyInfo.NAME;
			info.CaptionFont = mPrintDocument.CaptionFont;
			info.CompanyFont = mPrintDocument.CompanyFont;
			info.ContentFont = mPrintDocument.ContentFont;
			info.TailFont = mPrintDocument.TailFont;
			info.ClearNullData = mClearNullData;
			info.LadderView = mLadderView;
			info.SortColumns = mSortColumns;
			info.PrintDate = mPrintDocument.PrintDate;
			info.StartIndex = mPrintDocument.StartIndex;
			info.SubTotalColumns = mSubTotalColumnOptionGroup.Select;
			info.PrintHeaders = null;
			info.PrintTails = null;
			CPrintDocument.PrintField[] printFields = null;
			if (mReportViewer != null)
			{
				CColumnStyleInfoCollection displayList = mReportViewer.ColumnStylesInfo.GetDisplayList();
				Hashtable uniteIndexes = new Hashtable();
				ArrayList fields = new ArrayList();
				for (int i = 0; i < displayList.Count; i++)
				{
					CPrintDocument.PrintField field = null;
					CColumnStyleInfo styleInfo = displayList[i];
					if (styleInfo.ColumnHeaderType == EColumnHeaderType.Unite)
					{
						CPrintDocument.PrintField uniteField = null;
						int uniteIndex = -1;
						if (!uniteIndexes.ContainsKey(styleInfo.UniteName))
						{
							uniteField = new CPrintDocument.PrintField(styleInfo.UniteName, styleInfo.UniteText, -1);
						}
						else
						{
							uniteIndex = (int)uniteIndexes[styleInfo.UniteName];
							uniteField = (CPrintDocument.PrintField)fields[uniteIndex];
						}
						field = new CPrintDocument.PrintField(styleInfo.ColumnName, styleInfo.HeaderText,
							styleInfo.ColumnStyle != null ? styleInfo.ColumnStyle.Width : styleInfo.Width);
						if (styleInfo.ColumnStyle != null && styleInfo.ColumnStyle.Format != null && styleInfo.ColumnStyle.Format.Length > 0)
						{
							field.Format = "{0:" + styleInfo.ColumnStyle.Format + "}";
						}
						CPrintDocument.PrintField[] underling = uniteField.Underling;
						CPrintDocument.PrintField[] newUnderling = null;
						if (underling == null)
						{
							newUnderling = new CPrintDocument.PrintField[] { field };
						}
						else
						{
							newUnderling = new CPrintDocument.PrintField[underling.Length + 1];
							underling.CopyTo(newUnderling, 0);
							newUnderling[underling.Length] = field;
						}
						uniteField.Underling = newUnderling;
						if (uniteIndex > -1)
						{
							fields[uniteIndex] = uniteField;
						}
						else
						{
							uniteIndex = fields.Add(uniteField);
							uniteIndexes[styleInfo.UniteName] = uniteIndex;
						}
					}
					else if (styleInfo.ColumnHeaderType == EColumnHeaderType.Spilt)
					{
						field = new CPrintDocument.PrintField(styleInfo.ColumnName, styleInfo.VerticalText + "/" + styleInfo.HorizontalText,
							styleInfo.ColumnStyle != null ? styleInfo.ColumnStyle.Width : styleInfo.Width);
						if (styleInfo.ColumnStyle != null && styleInfo.ColumnStyle.Format != null && styleInfo.ColumnStyle.Format.Length > 0)
						{
							field.Format = "{0:" + styleInfo.ColumnStyle.Format + "}";
						}
						fields.Add(field);
					}
					else
					{
						field = new CPrintDocument.PrintField(styleInfo.ColumnName, styleInfo.HeaderText,
							styleInfo.ColumnStyle != null ? styleInfo.ColumnStyle.Width : styleInfo.Width);
						if (styleInfo.ColumnStyle != null && styleInfo.ColumnStyle.Format != null && styleInfo.ColumnStyle.Format.Length > 0)
						{
							field.Format = "{0:" + styleInfo.ColumnStyle.Format + "}";
						}
						fields.Add(field);
					}
				}
				printFields = new CPrintDocument.PrintField[fields.Count];
				fields.CopyTo(printFields, 0);
			}
			info.PrintFields = printFields;
			return info;
		}

		private void InitCustomColumns(bool isPublic, string value)
		{
			mCustomColumnCollection.Clear();
			if (value != null && value.Length > 0)
			{
				string[] items = value.Split(new char[] { '\v' });
				for (int i = 0; i < items.Length; i++)
				{
					if (items[i].Length <= 0)
					{
						continue;
					}
					string[] parts = items[i].Split(new char[] { ';' });
					if (parts != null && parts.Length >= 4)
					{
						CCustomColumn column = new CCustomColumn();
						column.HeaderText = parts[0];
						switch (parts[1])
						{
							case "Text":
								column.DataType = ECustomColumnDataType.Text;
								break;
							case "AMT_Decimal":
								column.DataType = ECustomColumnDataType.ATM_Decimal;
								break;
							case "UP_Decimal":
								column.DataType = ECustomColumnDataType.UP_Decimal;
								break;
							case "TAX_Decimal":
								column.DataType = ECustomColumnDataType.TAX_Decimal;
								break;
							case "QTY_Decimal":
								column.DataType = ECustomColumnDataType.QTY_Decimal;
								break;
							case "Percent":
								column.DataType = ECustomColumnDataType.Percent;
								break;
							case "WarnSign":
								column.DataType = ECustomColumnDataType.WarnSign;
								break;
						}
						if (parts.Length == 5)
						{
							column.Public = parts[4] == "T";
						}
						column.FromSql = parts[2] == "T";
						column.Content = parts[3];
						if (column.DataType == ECustomColumnDataType.WarnSign)
						{
							GridLayoutSpec spec = new GridLayoutSpec();
							spec.Parse(parts[3]);
							column.Content = spec;
						}
						else
						{
							column.Content = parts[3];
						}
						mCustomColumnCollection.Add(column);
					}
				}
			}
		}

		private string GetCustomColumns(bool isPublic)
		{
			StringBuilder sb = new StringBuilder();
			if (mCustomColumnCollection != null && mCustomColumnCollection.Count > 0)
			{
				for (int i = 0; i < mCustomColumnCollection.Count; i++)
				{
					CCustomColumn column = mCustomColumnCollection[i];
					if (column.Public != isPublic)
					{
						continue;
					}
					if (sb.Length > 0)
					{
						sb.Append("\v");
					}
					sb.Append(column.HeaderText + ";");
					switch (column.DataType)
					{
						case ECustomColumnDataType.Text:
							sb.Append("Text;");
							break;
						case ECustomColumnDataType.ATM_Decimal:
							sb.Append("AMT_Decimal;");
							break;
						case ECustomColumnDataType.UP_Decimal:
							sb.Append("UP_Decimal;");
							break;
						case ECustomColumnDataType.TAX_Decimal:
							sb.Append("TAX_Decimal;");
							break;
						case ECustomColumnDataType.QTY_Decimal:
							sb.Append("QTY_Decimal;");
							break;
						case ECustomColumnDataType.Percent:
							sb.Append("Percent;");
							break;
						case ECustomColumnDataType.WarnSign:
							sb.Append("WarnSign;");
							break;
					}
					sb.Append(column.FromSql ? "T;" : "F;");
					if (column.DataType == ECustomColumnDataType.WarnSign)
					{
						sb.Append((column.Content as GridLayoutSpec).Serialize() + ";");
					}
					else
					{
						sb.Append(string.Concat(column.Content, ";"));
					}
					sb.Append(column.Public ? "T" : "F");
				}
			}
			return sb.ToString();
		}

		private void OnMakePrintDocument(ReportEventArgs e)
		{
			mPrintDocument.Caption = e.PrintDocInfo.Caption;
			mPrintDocument.Company = e.PrintDocInfo.Company;
			mPrintDocument.CaptionFont = e.PrintDocInfo.CaptionFont;
			mPrintDocument.CompanyFont = e.PrintDocInfo.CompanyFont;
			mPrintDocument.ContentFont = e.PrintDocInfo.ContentFont;
			mPrintDocument.TailFont = e.PrintDocInfo.TailFont;
			mClearNullData = e.PrintDocInfo.ClearNullData;
			mPrintDocument.LadderView = mLadderView = e.PrintDocInfo.LadderView;
			mPrintDocument.SortColumns = e.PrintDocInfo.SortColumns;
			mPrintDocument.PrintDate = e.PrintDocInfo.PrintDate;
			mPrintDocument.StartIndex = e.PrintDocInfo.StartIndex;
			mPrintDocument.SubTotalColumns = e.PrintDocInfo.SubTotalColumns;
			mPrintDocument.PrintHeaders = e.PrintDocInfo.PrintHeaders;
			mPrintDocument.PrintTails = e.PrintDocInfo.PrintTails;
			mPrintDocument.PrintFields = e.PrintDocInfo.PrintFields;
			mPrintDocument.DataMember = mReportViewer != null ? mReportViewer.DataMember : "";
			mPrintDocument.DataSource = e.ExportDataSet;
		}

		private DataSet GetExportDataSet()
		{
			DataSet exportDataSet = mDataSet.Clone();
			CurrencyManager cm = (CurrencyManager)this.BindingContext[mDataSet, mReportViewer.DataMember];
			DataView dv = (DataView)cm.List;
			for (int i = 0; i < dv.Count; i++)
			{
				exportDataSet.Tables[mReportViewer.DataMember].ImportRow(dv[i].Row);
			}
			exportDataSet.AcceptChanges();
			return exportDataSet;
		}

		public Control GetConditionCtrl(string key)
		{
			if (mConditionForm == null)
			{
				return null;
			}
			return mConditionForm[key];
		}

		private CReportTypeValue[] GetReportTypeValues()
		{
			CReportTypeValue[] values = null;
			if (mReportTypeValueString != null && mReportTypeValueString.Length > 0)
			{
				string[] lines = mReportTypeValueString.Split(new char[] { '\n' });
				if (lines != null && lines.Length > 0)
				{
					values = new CReportTypeValue[lines.Length];
					for (int i = 0; i < lines.Length; i++)
					{
						string[] parts = lines[i].Split(new char[] { '=' });
						if (parts.Length == 2)
						{
							values[i].Value = parts[0];
							values[i].Text = parts[1];
						}
					}
				}
			}
			return values;
		}

		private void OnDisplayFieldChanged(object sender, CDisplayFieldEventArgs e)
		{
		}

		public void RefreshReport(PriratecDataSet newDataSet = null)
		{
			if (newDataSet != null)
			{
				mDataSet = newDataSet;
			}
			ClearReportBinding();
			ShowReport();
			BindStatData();
		}

		private void ToggleStatPanel()
		{
			if (mLayoutState == LayoutState.None)
			{
				panStat.Visible = false;
				this.Height = 40;
				mLayoutState = LayoutState.Stat;
				return;
			}
			if (mLayoutState == LayoutState.Stat)
			{
				panStat.Visible = true;
				this.Height = 168;
				mLayoutState = LayoutState.None;
			}
		}

		private void panTotalStat_SizeChanged(object sender, EventArgs e)
		{
			Point loc = new Point(4, 4);
			for (int i = 0; i < panTotalStat.Controls.Count; i += 2)
			{
				CLabel lbl = (CLabel)panTotalStat.Controls[i];
				lbl.Location = new Point(loc.X, loc.Y);
				loc = new Point(loc.X + lbl.Width, loc.Y);
				CTextBox txt = (CTextBox)panTotalStat.Controls[i + 1];
				txt.Location = new Point(loc.X, loc.Y);
				if (loc.X + 2 * lbl.Width + txt.Width > panTotalStat.Width)
				{
					loc = new Point(4, loc.Y + 22);
				}
				else
				{
					loc = new Point(loc.X + txt.Width, loc.Y);
				}
			}
		}

		private void spLine_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				mSplitterDragging = true;
			}
		}

		private void spLine_MouseUp(object sender, MouseEventArgs e)
		{
			if (mSplitterDragging)
			{
				this.Height -= e.Y;
				mSplitterDragging = false;
			}
		}

		#region Overwrite Property

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("类型按钮可见性")]
		[DefaultValue(true)]
		public bool TypeVisible
		{
			get { return btnType.Visible; }
			set
			{
				btnType.Visible = value;
				LayoutButtons();
			}
		}

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("条件按钮可见性")]
		[DefaultValue(true)]
		public bool ConditionVisible
		{
			get { return btnCondition.Visible; }
			set
			{
				btnCondition.Visible = value;
				LayoutButtons();
			}
		}

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("绘制按钮可见性")]
		[DefaultValue(true)]
		public bool PlotVisible
		{
			get { return btnPlot.Visible; }
			set
			{
				btnPlot.Visible = value;
				LayoutButtons();
			}
		}

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("输出按钮可见性")]
		[DefaultValue(true)]
		public bool ExportVisible
		{
			get { return btnExport.Visible; }
			set
			{
				btnExport.Visible = value;
				LayoutButtons();
			}
		}

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("预览按钮可见性")]
		[DefaultValue(true)]
		public bool PreviewVisible
		{
			get { return btnPreview.Visible; }
			set
			{
				btnPreview.Visible = value;
				LayoutButtons();
			}
		}

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("打印按钮可见性")]
		[DefaultValue(true)]
		public bool PrintVisible
		{
			get { return btnPrint.Visible; }
			set
			{
				btnPrint.Visible = value;
				LayoutButtons();
			}
		}

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("制表按钮可见性")]
		[DefaultValue(true)]
		public bool TableVisible
		{
			get { return btnTable.Visible; }
			set
			{
				btnTable.Visible = value;
				LayoutButtons();
			}
		}

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("统计按钮可见性")]
		[DefaultValue(true)]
		public bool StatVisible
		{
			get { return btnStat.Visible; }
			set
			{
				btnStat.Visible = value;
				LayoutButtons();
			}
		}

        [Browsable(true)]
        [Category("OnlineERP-CmdButton")]
        [Description("自定义按钮可见性")]
        [DefaultValue(false)]
        public bool CustomVisible
        {
            get { return btnCustom.Visible; }
            set
            {
                btnCustom.Visible = value;
                LayoutButtons();
            }
        }

		[Browsable(false)]
		public int LicModule
		{
			get { return mLicModule; }
			set { mLicModule = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("关闭按钮可见性")]
		[DefaultValue(true)]
		public bool CloseVisible
		{
			get { return btnClose.Visible; }
			set
			{
				btnClose.Visible = value;
				LayoutButtons();
			}
		}

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("帮助按钮可见性")]
		[DefaultValue(true)]
		public bool HelpVisible
		{
			get { return btnHelp.Visible; }
			set
			{
				btnHelp.Visible = value;
				LayoutButtons();
			}
		}

		[Browsable(true)]
		[Category("OnlineERP-CmdButton")]
		[Description("过滤按钮可见性")]
		[DefaultValue(true)]
		public bool FilterVisible
		{
			get { return btnFilter.Visible; }
			set
			{
				btnFilter.Visible = value;
            }
        }

        [Browsable(true)]
        [Category("OnlineERP-CmdButton")]
        [Description("导航按钮可见性")]
        [DefaultValue(true)]
        public bool NavigationVisible
        {
            get { return NaviButton1.Visible; }
            set
            {
                NaviButton1.Visible = lblRowsBar.Visible = value;
            }
        }

		#region CommandButton

		[Browsable(false)]
		public CButtonXP TypeButton
		{
			get { return btnType; }
		}

		[Browsable(false)]
		public CButtonXP ConditionButton
		{
			get { return btnCondition; }
		}

		[Browsable(false)]
		public CButtonXP PlotButton
		{
			get { return btnPlot; }
		}

		[Browsable(false)]
		public CButtonXP ExportButton
		{
			get { return btnExport; }
		}

		[Browsable(false)]
		public CButtonXP PreviewButton
		{
			get { return btnPreview; }
		}

		[Browsable(false)]
		public CButtonXP PrintButton
		{
			get { return btnPrint; }
		}

		[Browsable(false)]
		public CButtonXP TableButton
		{
			get { return btnTable; }
		}

		[Browsable(false)]
		public CButtonXP StatButton
		{
			get { return btnStat; }
		}

		[Browsable(false)]
		public CButtonXP CustomButton
		{
			get { return btnCustom; }
		}

		[Browsable(false)]
		public CButtonXP CloseButton
		{
			get { return btnClose; }
		}

        [Browsable(false)]
        public CButtonXP HelpButton
        {
            get { return btnHelp; }
        }

		[Browsable(false)]
		public CButtonXP FilterButton
		{
			get { return btnFilter; }
		}
		#endregion

		/// <summary>
		/// 滚动的控件(报表控件集默认为ScrollableControl)
		/// </summary>
		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("条件板面区")]
		[DefaultValue(null)]
		public ScrollableControl ConditionPlat
		{
			get { return mConditionPlat; }
			set { mConditionPlat = value; }
		}

		[Browsable(false)]
		public bool UseSlaveConnection
		{
			get { return mUseSlaveConnection; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("报表小数位数归属模块")]
		[DefaultValue(ESysModule.INV)]
		public ESysModule Module
		{
			get { return mModule; }
			set { mModule = value; }
		}

		#region PrintDocument

        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("批量数")]
        [DefaultValue(50)]
        public int SelectBatchSize
        {
            get { return mSelectBatchSize; }
            set { mSelectBatchSize = value; }
        }

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("页次管理")]
		[DefaultValue(1)]
		public int StartIndex
		{
			get { return mPrintDocument.StartIndex; }
			set { mPrintDocument.StartIndex = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("报表加边框")]
		[DefaultValue(false)]
		public bool PageBorder
		{
			get { return mPrintDocument.PageBorder; }
			set { mPrintDocument.PageBorder = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("小计(合计)加网点")]
		[DefaultValue(false)]
		public bool SubTotalBG
		{
			get { return mPrintDocument.SubTotalBG; }
			set { mPrintDocument.SubTotalBG = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("打印日期")]
		public DateTime PrintDate
		{
			get { return mPrintDocument.PrintDate; }
			set { mPrintDocument.PrintDate = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("报表标题字体设置")]
		public Font CaptionFont
		{
			get { return mPrintDocument.CaptionFont; }
			set { mPrintDocument.CaptionFont = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("公司名称字体设置")]
		public Font CompanyFont
		{
			get { return mPrintDocument.CompanyFont; }
			set { mPrintDocument.CompanyFont = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("报表内容字体设置")]
		public Font ContentFont
		{
			get { return mPrintDocument.ContentFont; }
			set { mPrintDocument.ContentFont = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("表尾字体设置")]
		public Font TailFont
		{
			get { return mPrintDocument.TailFont; }
			set { mPrintDocument.TailFont = value; }
		}

		#endregion

		[Browsable(false)]
		[DefaultValue("")]
		public String SelectTypeValue
		{
			get { return mSelectTypeValue; }
			set
			{
				if (value != mSelectTypeValue)
				{
					mSelectTypeValue = value;
					OnSelectTypeValueChanged();
				}
			}
		}

        [Browsable(false)]
        [DefaultValue(true)]
        public bool StatSubTotal
        {
            get { return mStatSubTotal; }
            set { mStatSubTotal = value; }
        }

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("阶梯显示否")]
		[DefaultValue(false)]
		public bool LadderView
		{
			get { return mLadderView; }
			set { mLadderView = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("零值清空否")]
		[DefaultValue(false)]
		public bool ClearNullData
		{
			get { return mClearNullData; }
			set { mClearNullData = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("排序列名称集")]
		[DefaultValue("")]
		[Editor("System.ComponentModel.Design.MultilineStringEditor", typeof(UITypeEditor))]
		public string SortColumns
		{
			get { return mSortColumns; }
			set { mSortColumns = (value != null) ? value.Replace("\r\n", "\n") : string.Empty; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("必要保留的栏位，在设置数据源栏位是不能移除")]
		[DefaultValue("")]
		[Editor("System.ComponentModel.Design.MultilineStringEditor", typeof(UITypeEditor))]
		public string NecessaryColumns
		{
			get { return mNecessaryColumns; }
			set { mNecessaryColumns = (value != null) ? value.Replace("\r\n", "\n") : string.Empty; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("小计列名称集")]
		public COptionGroup SubTotalColumns
		{
			get { return mSubTotalColumnOptionGroup; }
			set { mSubTotalColumnOptionGroup = value; }
		}

		[Browsable(true)]
		public bool CustomSort
		{
			set
			{
				mCustomSort = value;
			}
		}

		[Browsable(true)]
		public bool CustomField
		{
			set
			{
				mCustomField = value;
			}
		}

		[Browsable(true)]
		public bool CustomSummary
		{
			set
			{
				mCustomSummary = value;
			}
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("报表内容显示控件")]
		[DefaultValue(null)]
		public CDataGrid ReportViewer
		{
			get { return mReportViewer; }
			set { mReportViewer = value; }
		}

		[Browsable(false)]
		public CDataGrid SubtotalViewer
		{
			get
			{
                if (mCustomStatGrid != null)
                {
                    return mCustomStatGrid;
                }
                return gridStat;
            }
        }

		[Browsable(true)]
		[Category("OnlineERP")]
        [Editor("System.ComponentModel.Design.MultilineStringEditor", typeof(UITypeEditor))]
        [Description("类型内容字符串集\r\n格式:IDX=中类\\nWH_IDX=中类+库位")]
		[DefaultValue("")]
        [Localizable(true)]
		public string TypeStringList
		{
			get { return mReportTypeValueString; }
			set { mReportTypeValueString = (value != null) ? value.Replace("\r\n", "\n") : string.Empty; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("包括五段:key(关键值),type(型别),resourceid(资源标签),value(当前值),defaultvalue(缺省值).\r\n For example, 1,CCheckBox,SO_ADDNEW,,T\r\n 2,CTextBox4Button,SO_DEPT,DEPT,\r\n 3,CComboBox,SO_TAX,1.SO_NO_TAX;2.SO_IN_TAX;3.SO_OUT_TAX,0\r\n 4,CDateTimePicker,SO_DD,,\r\n 5,CTextBox,SO_UP,,")]
		[DefaultValue("")]
		[Localizable(true)]
		[Editor("Priratec.Windows.Forms.PropertyStringListEditor", typeof(UITypeEditor))]
        public string ConditionStringList
        {
            get { return mConditionStringList; }
            set { mConditionStringList = value; }
        }

        [Browsable(true)]
        [Category("OnlineERP[PropertyForm]")]
        [Description("数据控制器的属性窗体目录信息集\r\n格式:目录代号|目录名称(资源代号或文字)")]
        [DefaultValue("")]
        [Localizable(true)]
        [Editor("System.ComponentModel.Design.MultilineStringEditor", typeof(UITypeEditor))]
        public string ConditionCatalogList
        {
            get { return mConditionCatalogList; }
            set { mConditionCatalogList = value; }
        }

        [Browsable(false)]
        public CReportParameter ReportParameter
        {
            get { return mReportParameter; }
        }

        public CPropertyDataHelper PropertyDataHelper
        {
            get { return mPropertyDataHelper; }
        }

		[Browsable(false)]
		public DataSet InitDataSet
        {
            get { return _initDataSet; }
            set
            {
                _initDataSet = value;
            }
		}	

		[Browsable(false)]
		public DataSet PropertyDataSet
		{
			get { return _propertyDataSet; }
			set { _propertyDataSet = value; }
		}

		[Browsable(false)]
		public DataSet EditDataSet
		{
			get { return mDataSet; }
		}

        /// <summary>
        /// 统计的数据集
        /// </summary>
        [Browsable(false)]
		public DataSet SubtotalDataSet
		{
            get { return mDataSetSubtotal; }
		}

		[Browsable(false)]
		public string ObjectUri
		{
			get { return mObjectUri; }
			set { mObjectUri = value; }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[DefaultValue("")]
		[Description("程序代号")]
		public string Pgm
		{
			get { return mPgm; }
			set { mPgm = value; }
		}

        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Description("启用数据字段设置")]
        public bool EnableDataColumnSet
        {
            get { return mEnableDataColumnSet; }
            set { mEnableDataColumnSet = value; }
        }

        #region 自定义事件

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("自定义统计事件")]
		public event ReportEventHandler CustomStats
		{
			add { Events.AddHandler(EVENT_CUSTOMSTATS, value); }
			remove { Events.RemoveHandler(EVENT_CUSTOMSTATS, value); }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("自定义打印事件")]
		public event ReportEventHandler CustomPrint
		{
			add { Events.AddHandler(EVENT_CUSTOMPRINT, value); }
			remove { Events.RemoveHandler(EVENT_CUSTOMPRINT, value); }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("加载用户设置事件")]
		public event ReportEventHandler KeyLoad
		{
			add { Events.AddHandler(EVENT_KEYLOAD, value); }
			remove { Events.RemoveHandler(EVENT_KEYLOAD, value); }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("生成打印内容文档")]
		public event ReportEventHandler MakePrintDocument
		{
			add { Events.AddHandler(EVENT_MAKEPRINTDOCUMENT, value); }
			remove { Events.RemoveHandler(EVENT_MAKEPRINTDOCUMENT, value); }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("类型发生改变后触发的事件")]
		public event ReportEventHandler SelectTypeValueChanged
		{
			add { Events.AddHandler(EVENT_SELECTTYPEVALUECHANGED, value); }
			remove { Events.RemoveHandler(EVENT_SELECTTYPEVALUECHANGED, value); }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("制表事件")]
		public event ReportEventHandler MakeReport
		{
			add { Events.AddHandler(EVENT_MAKEREPORT, value); }
			remove { Events.RemoveHandler(EVENT_MAKEREPORT, value); }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("条件选择窗体加载完成后发生的事件")]
		public event ReportEventHandler ConditionFormLoad
		{
			add { Events.AddHandler(EVENT_CONDITIONFORMLOAD, value); }
			remove { Events.RemoveHandler(EVENT_CONDITIONFORMLOAD, value); }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("选择条件后发生的事件")]
		public event ReportEventHandler ConditionValueChanged
		{
			add { Events.AddHandler(EVENT_CONDITIONVALUECHANGED, value); }
			remove { Events.RemoveHandler(EVENT_CONDITIONVALUECHANGED, value); }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("绘图事件")]
		public event ReportEventHandler Plot
		{
			add { Events.AddHandler(EVENT_PLOT, value); }
			remove { Events.RemoveHandler(EVENT_PLOT, value); }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("输出事件")]
		public event ReportEventHandler Export
		{
			add { Events.AddHandler(EVENT_EXPORT, value); }
			remove { Events.RemoveHandler(EVENT_EXPORT, value); }
		}

		[Browsable(true)]
		[Category("OnlineERP")]
		[Description("自定义事件")]
		public event ReportEventHandler Custom
		{
			add { Events.AddHandler(EVENT_CUSTOM, value); }
			remove { Events.RemoveHandler(EVENT_CUSTOM, value); }
		}

        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("帮助事件")]
        public event ReportEventHandler Help
        {
            add { Events.AddHandler(EVENT_HELP, value); }
            remove { Events.RemoveHandler(EVENT_HELP, value); }
        }
        #endregion
        #endregion

		#region Control Event Handler

		private void btnType_Click(object sender, System.EventArgs e)
		{
			if (InitDataSet.ExtendedProperties.ContainsKey("CUSTOM_TYPE"))
			    mReportTypeValues = GetReportTypeValues(); 
			using (TypeSelectForm typeForm = new TypeSelectForm(this.mReportTypeValues, mSelectTypeValue))
			if (typeForm.ShowDialog() == DialogResult.OK && typeForm.SelectedValue != this.mSelectTypeValue)
			{
				mSelectTypeValue = typeForm.SelectedValue;
				OnSelectTypeValueChanged();
				mPropertyDataHelper.SetPropertyData(cREP_SELETTYPE, mSelectTypeValue);
				mPropertyDataHelper.SavePropertyData();
			}
			btnType.Focus();
		}

		private void btnCondition_Click(object sender, System.EventArgs e)
		{
			if (mConditionForm == null)
			{
				mConditionForm = new CConditionForm();
				mConditionForm.ConditionStringList = mConditionStringList;
				mConditionForm.ConditionCatalogList = mConditionCatalogList;
				mConditionForm.ControlsInCondPlat = mConditionControlTable;
				mConditionForm.Pgm = mPgm;
				mConditionForm.DataLoad += new System.EventHandler(ccf_DataLoad);
				mConditionForm.DataSave += new System.EventHandler(ccf_DataSave);
			}
			mConditionForm.StatSubTotal = mStatSubTotal;
			mConditionForm.PropertyDataHelper = mPropertyDataHelper;
            mConditionForm.CustomSort = mCustomSort;
            mConditionForm.CustomSummary = mCustomSummary;
			mConditionForm.CustomField = mCustomField;
            mConditionForm.ColumnsInfo = mReportViewer.ColumnStylesInfo;
            mConditionForm.UseSlaveConnection = mUseSlaveConnection;
			if (mEnableDataColumnSet)
			{
			    var replaceColumn = new Dictionary<string, string>();
			    var nColumn = NecessaryColumns;
				var columnList = new List<string>(nColumn.Split(new char[] { '\n' }));
			    var hideFields = this.stopSql;
			    var hideFieldList = new List<string>(hideFields.Split(new char[] { '\n' }));
                Dictionary<string, List<string>> groupColumns = null;
                if (!string.IsNullOrEmpty(mReportViewer.GroupFields))
                {
                    groupColumns = new Dictionary<string, List<string>>();
                    foreach (var groupS in mReportViewer.GroupFields.Split(new char[] { '\n' }))
                    {
                        if (groupS.IndexOf("=") > 0)
                        {
                            var groupSs = groupS.Split(new char[] { '=' });
                            if (groupSs.Length == 2 && !groupColumns.ContainsKey(groupSs[0]) && groupSs[1].Length > 0)
                            {
                                var tList = new List<string>();
                                foreach (var temC in groupSs[1].Split(new char [] {'+'}))
                                {
                                    if (!tList.Contains(temC))
                                    {
                                        tList.Add(temC);
                                    }
                                }
                                groupColumns.Add(groupSs[0], tList);
                            }
                        }
                    }
                }
                foreach (DataColumn rc in mReportColumns)
				{
				    if (!columnList.Contains(rc.ColumnName) && 
				        !hideFieldList.Contains(rc.ColumnName))
				    {
				        var cap = rc.Caption;
				        if (string.IsNullOrEmpty(cap) || cap == rc.ColumnName)
				        {
				            if (ReportViewer.ColumnStylesInfo.Contains(rc.ColumnName))
				            {
				                cap = CDataGrid.GetColumnHeaderText(mReportViewer.ColumnStylesInfo[rc.ColumnName]);
				            }
				            else if (ReportViewer.ResourceTable.ContainsKey(rc.ColumnName))
				            {
				                cap = ReportViewer.ResourceTable[rc.ColumnName];
				            }
				            else
				            {
				                cap = ResourceHelper.ResourceManager[mReportViewer.ResourceID + "." + rc.ColumnName];
                                if (groupColumns != null)
                                {
                                    foreach (KeyValuePair<string, List<string>> keyValuePair in groupColumns)
                                    {
                                        if (keyValuePair.Value.Contains(rc.ColumnName))
                                        {
                                            cap = ResourceHelper.ResourceManager[mReportViewer.ResourceID + "." + keyValuePair.Key] + cap;
                                            break;
                                        }
                                    }
                                }
				            }
				            if (string.IsNullOrEmpty(cap))
				            {
				                cap = rc.ColumnName;
				            }
				        }
				        replaceColumn[rc.ColumnName] = cap;
				    }
				}
                
				mConditionForm.InitReplaceName(replaceColumn);
                
				var replaceColumn2 = new Dictionary<string, List<string>>();
				var pfs = _propertyDataSet.Tables["PSWD_PROP"].Select("FLD_NAME LIKE 'CV__%'");
				foreach (var dr in pfs)
				{
					replaceColumn2[dr["FLD_NAME"].ToString().Replace(cCV, "")] =
						new List<string>(dr["FLD_VALUE"].ToString().Split(new [] {','}));
				}
				mConditionForm.InitColumnSelect(replaceColumn2);
				mConditionForm.InitColumnSelectCombox(Convert.ToString(mPropertyDataHelper.GetPropertyData(cREP_COLUMNVIEW)));
                var columnSelectFlag = "";
                var rt = _initDataSet.ExtendedProperties.ContainsKey("COMP_BOSS") && _initDataSet.ExtendedProperties["COMP_BOSS"].ToString() == "T";
                if (rt)
				{
                    columnSelectFlag = "TTT";
                }
				else
				{
				    var dr = _initDataSet.Tables["FX_SPC_PSWD"].Rows.Find(new object[] { LoginUserHelper.USERID, "RPT_COLUMN_RT1" });
				    if (dr != null && dr["SPC_ID"].ToString() == "T")
				    {
                        columnSelectFlag += "T";
                    }
				    else
				    {
                        columnSelectFlag += "F";
                    }

                    dr = _initDataSet.Tables["FX_SPC_PSWD"].Rows.Find(new object[] { LoginUserHelper.USERID, "RPT_COLUMN_RT2" });
                    if (dr != null && dr["SPC_ID"].ToString() == "T")
                    {
                        columnSelectFlag += "T";
                    }
                    else
                    {
                        columnSelectFlag += "F";
                    }

                    dr = _initDataSet.Tables["FX_SPC_PSWD"].Rows.Find(new object[] { LoginUserHelper.USERID, "RPT_COLUMN_RT3" });
                    if (dr != null && dr["SPC_ID"].ToString() == "T")
                    {
                        columnSelectFlag += "T";
                    }
                    else
                    {
                        columnSelectFlag += "F";
                    }
                }
				mConditionForm.InitColumnSelectFlag(columnSelectFlag);
			}
			mConditionForm.ReportResourceID = ReportViewer.ResourceID;
			if (sender == null)
			{
				mConditionForm.EditCustomFields();
				return;
			}
			mConditionForm.ShowDialog();
			btnCondition.Focus();
		}

		private void btnPlot_Click(object sender, System.EventArgs e)
		{
			OnPlot();
			btnPlot.Focus();
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			OnExport();
			btnExport.Focus();
		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
            if (mDataSet.Tables[mReportViewer.DataMember].Rows.Count > 0)
            {
				using (DataSet dsCopy = this.GetExportDataSet())
				{
					ReportEventHandler handler =
						(ReportEventHandler) Events[EVENT_CUSTOMPRINT];
					OnMakePrintDocument(dsCopy, handler);
					if (handler == null)
					{
						using (CPrintPreviewDialog dlg = new CPrintPreviewDialog())
						{
							dlg.Document = mPrintDocument;
							dlg.Focus();
							dlg.TopLevel = true;
							dlg.ShowDialog();
						}
					}
					btnPreview.Focus();
				}
            }
        }

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
            if (mDataSet.Tables[mReportViewer.DataMember].Rows.Count > 0)
            {
				using (DataSet dsCopy = this.GetExportDataSet())
				{
					ReportEventHandler handler =
						(ReportEventHandler) Events[EVENT_CUSTOMPRINT];
					OnMakePrintDocument(dsCopy, handler);
					this.Enabled = false;
					btnFilter.AdjustImageLocation = new Point(8, 8);
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					try
					{
						if (handler == null)
						{
							PrintDialog dlg = new PrintDialog();
							dlg.Document = mPrintDocument;
							dlg.AllowPrintToFile = false;
							if (dlg.ShowDialog() == DialogResult.OK)
							{
								mPrintDocument.DefaultPageSettings.PrinterSettings = dlg.PrinterSettings;
								mPrintDocument.Print();
							}
							dlg.Dispose();
						}
					}
					finally
					{
						this.Enabled = true;
						btnPrint.Focus();
						btnFilter.AdjustImageLocation = new Point(0, 0);
						System.Windows.Forms.Cursor.Current = Cursors.Default;
					}
					btnPrint.Focus();
				}
            }
        }

		private void btnTable_Click(object sender, System.EventArgs e)
		{
			btnFilter.AdjustImageLocation = new Point(8, 8);
			this.Enabled = false;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			try
			{
				mDataSet.Clear();
				ClearReportBinding();
				OnMakeReport();
                ShowReport();
				BindStatData();
			}
			finally
			{
				//制表之后，需要清除审计事件
				ClearProperty();
				this.Enabled = true;
				btnTable.Focus();
				btnFilter.AdjustImageLocation = new Point(0, 0);
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
			btnTable.Focus();
		}

        private void btnStat_Click(object sender, System.EventArgs e)
        {
            ReportEventHandler handler =
                (ReportEventHandler)Events[EVENT_CUSTOMSTATS];
            if (handler != null)
            {
                ReportEventArgs args = new ReportEventArgs(EditDataSet, null, mReportParameter,
                    mSelectTypeValue, mSortColumns, ReportViewer.DisplayFields, stopSql, mSubTotalColumnOptionGroup);
                handler(this, args);
                mDataSetSubtotal = PriratecDataSet.ConvertTo(args.ExportDataSet);
                return;
            }
            ToggleStatPanel();
        }

		private void btnCustom_Click(object sender, System.EventArgs e)
		{
			OnCustom();
			btnCustom.Focus();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			OnHelp();
			btnHelp.Focus();
		}

		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			if (mReportViewer != null)
			{
				if (mFilterForm == null || mFilterForm.IsDisposed)
				{
					mFilterForm = new FilterForm2(mReportViewer.ColumnStylesInfo, mDataSet.Tables[mReportViewer.DataMember]);
				}
				else
				{
					mFilterForm.SetColumnStyles(mReportViewer.ColumnStylesInfo);
					mFilterForm.SetSourceTable(mDataSet.Tables[mReportViewer.DataMember]);
				}
			}
			CurrencyManager cm = (CurrencyManager)ReportViewer.BindingContext[mDataSet, mReportViewer.DataMember];
			if (mFilterForm != null && cm != null && cm.List != null && mFilterForm.ShowDialog() == DialogResult.OK)
			{
				((DataView)cm.List).RowFilter = mFilterForm.GetFilterExpression();
				StatData();
				UpdateRowsBar(cm, true);
				if (mCustomStatGrid != null && mCustomStatGrid.DataSource != null)
				{
					CurrencyManager childCm = this.BindingContext[mCustomStatGrid.DataSource, mCustomStatGrid.DataMember] as CurrencyManager;
					UpdateRowsBar(childCm, true);
				}
			}
			btnFilter.Focus();
		}

		private void NaviButton1_NaviButton(object sender, CNaviButtonEventArgs e)
		{
			CurrencyManager cm = (CurrencyManager)this.BindingContext[mDataSet, mReportViewer.DataMember];
			CDataGrid grid = mReportViewer;
			if (mCustomStatGrid != null && mCustomStatGrid.DataSource != null && mCustomStatGrid.Visible)
			{
				cm = (CurrencyManager) this.BindingContext[mCustomStatGrid.DataSource, mCustomStatGrid.DataMember];
				grid = mCustomStatGrid;
			}
			if (cm != null && (((DataView) cm.List).Count) > 0)
			{
				var dataView = (DataView)cm.List;
				switch (e.EventType)
				{
					case ENaviButtonEventType.First:
						grid.UnSelect(cm.Position);
						cm.Position = 0;
						grid.Select(0);
						break;
					case ENaviButtonEventType.Prev:
						if (cm.Position > 0)
                        {
							grid.UnSelect(cm.Position);
							cm.Position--;
							grid.Select(cm.Position);
						}
						break;
					case ENaviButtonEventType.Next:
                        if (cm.Position + 1 < dataView.Count)
                        {
							grid.UnSelect(cm.Position);
							cm.Position++;
							grid.Select(cm.Position);
						}
						break;
					case ENaviButtonEventType.Last:
						grid.UnSelect(cm.Position);
						cm.Position = dataView.Count - 1;
						grid.Select(cm.Position);
						break;
				}
			}
		}

		private void Toolbar_buttonEnter(object sender, HintEventArgs e)
		{
			if (sender == this.btnType)
			{
				e.Hint = "F2 " + CResourceManager.GetValue("CREPORTKEY.TYPEBUTTONTEXT");
			}
			else if (sender == this.btnCondition)
			{
				e.Hint = "F3 " + CResourceManager.GetValue("CREPORTKEY.CONDITIONBUTTONTEXT");
			}
			else if (sender == this.btnPlot)
			{
				e.Hint = "F4 " + CResourceManager.GetValue("CREPORTKEY.PLOTBUTTONTEXT");
			}
			else if (sender == this.btnExport)
			{
				e.Hint = "F5 " + CResourceManager.GetValue("CREPORTKEY.EXPORTBUTTONTEXT");
			}
			else if (sender == this.btnPreview)
			{
				e.Hint = "F6 " + CResourceManager.GetValue("CREPORTKEY.PREVIEWBUTTONTEXT");
			}
			else if (sender == this.btnPrint)
			{
				e.Hint = "F7 " + CResourceManager.GetValue("CREPORTKEY.PRINTBUTTONTEXT");
			}
			else if (sender == this.btnTable)
			{
				e.Hint = "F8 " + CResourceManager.GetValue("CREPORTKEY.TABLEBUTTONTEXT");
			}
			else if (sender == this.btnStat)
			{
				e.Hint = "F11 " + CResourceManager.GetValue("CREPORTKEY.STATBUTTONTEXT");
			}
			else if (sender == this.btnFilter)
			{
				e.Hint = "Ctrl+Q " + CResourceManager.GetValue("CREPORTKEY.FILTERBUTTONTEXT");
			}
			else if (sender == this.btnClose)
			{
				e.Hint = "ESC " + CResourceManager.GetValue("CREPORTKEY.CLOSEBUTTONTEXT");
			}
			else if (sender == this.btnHelp)
			{
				e.Hint = CResourceManager.GetValue("CREPORTKEY.HELPBUTTONTEXT");
			}
		}

		private void btnCustom_TextChanged(object sender, EventArgs e)
		{
			if (btnCustom.Visible)
			{
				LayoutButtons();
			}
		}

		private void CustomStatGrid_DataSourceChanged(object sender, EventArgs e)
		{
			mDataSetSubtotal = mCustomStatGrid.DataSource as PriratecDataSet;
		}
		#endregion

		#region IKEY 成员

		/// <summary>
		/// 系统快捷键
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		public bool RunActionKey(Keys keyData)
		{
			bool retValue = false;
			switch (keyData)
			{
				case Keys.T | Keys.Control | Keys.Shift:
					ShowTimeTest();
					retValue = true;
					break;
				case Keys.F2:
					retValue = this.btnType_F2(retValue);
					break;
				case Keys.F3:
					retValue = this.btnCondition_F3(retValue);
					break;
				case Keys.F4:
					retValue = this.btnPlot_F4(retValue);
					break;
				case Keys.F5:
					retValue = this.btnExport_F5(retValue);
					break;
				case Keys.F6:
					retValue = this.btnPreview_F6(retValue);
					break;
				case Keys.F7:
					retValue = this.btnPrint_F7(retValue);
					break;
				case Keys.F8:
					retValue = this.btnTable_F8(retValue);
					break;
				case Keys.F11:
					retValue = this.btnStat_F11(retValue);
					break;
				case Keys.Control | Keys.S:
					retValue = this.btnCustom_F13(retValue);
					break;
				case Keys.Escape:
					retValue = btnClose_F5(retValue);
					break;
				default:
					break;
			}
			return retValue;
		}

        private bool btnClose_F5(bool retValue)
        {
            if (btnClose.Visible && btnClose.Enabled)
            {
                btnClose.Focus();
                btnClose_Click(this, EventArgs.Empty);
                retValue = true;
            }
            return retValue;
        }

        private bool btnCustom_F13(bool retValue)
        {
            if (btnCustom.Visible && btnCustom.Enabled)
            {
                btnCustom.Focus();
                btnCustom_Click(this, EventArgs.Empty);
                retValue = true;
            }
            return retValue;
        }

        private bool btnStat_F11(bool retValue)
        {
            if (btnStat.Visible && btnStat.Enabled)
            {
                btnStat.Focus();
                btnStat_Click(this, EventArgs.Empty);
                retValue = true;
            }
            return retValue;
        }

        private bool btnTable_F8(bool retValue)
        {
            if (btnTable.Visible && btnTable.Enabled)
            {
                btnTable.Focus();
                btnTable_Click(this, EventArgs.Empty);
                retValue = true;
            }
            return retValue;
        }

        private bool btnPrint_F7(bool retValue)
        {
            if (btnPrint.Visible && btnPrint.Enabled)
            {
                btnPrint.Focus();
                btnPrint_Click(this, EventArgs.Empty);
                retValue = true;
            }
            return retValue;
        }

        private bool btnPreview_F6(bool retValue)
        {
            if (btnPreview.Visible && btnPreview.Enabled)
            {
                btnPreview.Focus();
                btnPreview_Click(this, EventArgs.Empty);
                retValue = true;
            }
            return retValue;
        }

        private bool btnExport_F5(bool retValue)
        {
            if (btnExport.Visible && btnExport.Enabled)
            {
                btnExport.Focus();
                btnExport_Click(this, EventArgs.Empty);
                retValue = true;
            }
            return retValue;
        }

        private bool btnPlot_F4(bool retValue)
        {
            if (btnPlot.Visible && btnPlot.Enabled)
            {
                btnPlot.Focus();
                btnPlot_Click(this, EventArgs.Empty);
                retValue = true;
            }
            return retValue;
        }

        private bool btnCondition_F3(bool retValue)
        {
            if (btnCondition.Visible && btnCondition.Enabled)
            {
                btnCondition.Focus();
                btnCondition_Click(this, EventArgs.Empty);
                retValue = true;
            }
            return retValue;
        }

        private bool btnType_F2(bool retValue)
        {
            if (btnType.Visible && btnType.Enabled)
            {
                btnType.Focus();
                btnType_Click(this, EventArgs.Empty);
                retValue = true;
            }
            return retValue;
        }

		private void ShowTimeTest()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < mTimeTest.Count; i++)
			{
				if (sb.Length > 0)
					sb.Append("\r\n");
				sb.Append(mTimeTest[i].ToString());
			}
			CMessageBox.Show(sb.ToString(),"Times");
		}

		public object GetProperty(string key)
		{
            if (mSystemProperty.ContainsKey(key))
            {
                return mSystemProperty[key];
            }
            return mPropertyDataHelper.GetPropertyData(key);
		}

		public object GetPublicProperty(string key)
		{
		    return mPropertyDataHelper.GetPublicPropertyData(key);
		}

		public void SetProperty(string key, object value)
		{
			mPropertyDataHelper.SetPropertyData(key, value);
		}
		#endregion

        private void ccf_DataLoad(object sender, EventArgs e)
        {
            BackupCustomColumns();
            mConditionForm.SetControlsValue(_propertyDataSet);
            mConditionForm.SortColumns = this.mSortColumns;
            mConditionForm.PrintDocument = this.mPrintDocument;
            mConditionForm.SubTotalColumns = this.mSubTotalColumnOptionGroup;
            mConditionForm.ClearNullData = this.mClearNullData;
            mConditionForm.LadderView = this.mLadderView;
            mConditionForm.CustomColumnList = mCustomColumnCollection;
            mConditionForm.CustomSqlList = mCustomSqlList;
            OnConditionFormLoad();
        }

        private void ccf_DataSave(object sender, EventArgs e)
        {
            mConditionForm.GetControlsValue(_propertyDataSet);
            this.SortColumns = mConditionForm.SortColumns;
            this.mPrintDocument = mConditionForm.PrintDocument;
            this.SubTotalColumns = mConditionForm.SubTotalColumns;
            this.mStatSubTotal = mConditionForm.StatSubTotal;
            this.mClearNullData = mConditionForm.ClearNullData;
            this.mLadderView = mConditionForm.LadderView;
            this.mCustomColumnCollection = mConditionForm.CustomColumnList;
            this.mCustomSqlList = mConditionForm.CustomSqlList;

            mPropertyDataHelper.SetPropertyData("REP_SORTCOLS_" + mSelectTypeValue, this.mSortColumns);
            mPropertyDataHelper.SetPropertyData(cPRN_STARTINDEX, mPrintDocument.StartIndex);
            mPropertyDataHelper.SetPropertyData(cREP_SUBTOTBG, mPrintDocument.SubTotalBG ? "T" : "F");
            mPropertyDataHelper.SetPropertyData("REP_SUBTOTCOLS_" + mSelectTypeValue, this.mSubTotalColumnOptionGroup.Select);
            mPropertyDataHelper.SetPropertyData(cREP_CLEARDATA, mClearNullData ? "T" : "F");
            mPropertyDataHelper.SetPropertyData("REP_SELETTYPE_" + mSelectTypeValue, mLadderView ? "T" : "F");
            mPropertyDataHelper.SetPropertyData(cPRN_PAGEBORDER, mPrintDocument.PageBorder ? "T" : "F");
            mPropertyDataHelper.SetPropertyData(cPRN_FONT_COMPANY, FontStringConverter.FontToString(mPrintDocument.CompanyFont));
            mPropertyDataHelper.SetPropertyData(cPRN_FONT_CAPTION, FontStringConverter.FontToString(mPrintDocument.CaptionFont));
            mPropertyDataHelper.SetPropertyData(cPRN_FONT_CONTENT, FontStringConverter.FontToString(mPrintDocument.ContentFont));
            mPropertyDataHelper.SetPropertyData(cPRN_FONT_TAIL, FontStringConverter.FontToString(mPrintDocument.TailFont));
            mPropertyDataHelper.SetPropertyData(cREP_STATSUBTOTAL, mConditionForm.StatSubTotal ? "T" : "F");
            //保存设定的常用统计栏位
			mPropertyDataHelper.SetPropertyData(cREP_CUSTOMCOLUMNS, GetCustomColumns(false));
			mPropertyDataHelper.SetPublicPropertyData(cREP_CUSTOMCOLUMNS, GetCustomColumns(true));
			mPropertyDataHelper.SetPropertyData(cREP_CUSTOMSQL, CCustomSql.SqlColumnListToDBString(false, mCustomSqlList));
			mPropertyDataHelper.SetPublicPropertyData(cREP_CUSTOMSQL, CCustomSql.SqlColumnListToDBString(true, mCustomSqlList));
			if (mEnableDataColumnSet)
			{
				var rows = _propertyDataSet.Tables[0].Select("FLD_NAME LIKE 'CV__%'");
				foreach (var row in rows)
				{
					row.Delete();
				}
				foreach (var kvPair in mConditionForm.SelectFromColumns())
				{
					mPropertyDataHelper.SetPublicPropertyData(cCV + kvPair.Key, string.Join(",", kvPair.Value.ToArray()));
				}
				mPropertyDataHelper.SetPropertyData(cREP_COLUMNVIEW, mConditionForm.GetSelectForColumns());
			}
            SetDGDisplayField();
            OnConditionValueChanged();
            mPropertyDataHelper.SavePropertyData();
        }

        private void SetDGDisplayField()
        {
            if (mEnableDataColumnSet)
            {
                var addList = new List<string>();
                var nameView = Convert.ToString(mPropertyDataHelper.GetPropertyData(cREP_COLUMNVIEW));
                if (!string.IsNullOrEmpty(nameView))
                {
                    nameView = Convert.ToString(mPropertyDataHelper.GetPublicPropertyData(cCV + nameView));
                }
                if (!string.IsNullOrEmpty(nameView))
                {
                    addList.AddRange(nameView.Split(new[] { ',' }));
                }
                ReportViewer.SuspendLayout();
                var nColumn = NecessaryColumns;
                var columnList = new List<string>(nColumn.Split(new char[] { '\n' }));
                foreach (var rc in mReportColumns)
                {
                    if ((!addList.Contains(rc.ColumnName)) && (addList.Count > 0) && (!columnList.Contains(rc.ColumnName)))
                    {
                        if (mDataSet.Tables[0].Columns.Contains(rc.ColumnName))
                        {
                            mDataSet.Tables[0].Columns.Remove(rc.ColumnName);
                        }
                    }
                    else
                    {
                        if (!mDataSet.Tables[0].Columns.Contains(rc.ColumnName))
                        {
                            mDataSet.Tables[0].Columns.Add(rc);
                        }
                    }
                }
                ReportViewer.ResumeLayout();
            }
        }

		#region 报表CurrencyManager方法

		public void StatData()
		{
			mTimeTest.Add("StatData Start " + DateTime.Now.ToString("HH:mm:ss ffff"));
			var filter = string.Empty;
			if (mFilterForm != null && !mFilterForm.IsDisposed)
			{
				filter = mFilterForm.GetFilterExpression();
			}
			var dt = mDataSet.Tables[mReportViewer.DataMember];
			var totalColumnList = new ArrayList();

            if (this.SubTotalColumns.Select.Length > 0)
            {
				foreach (var s in this.SubTotalColumns.Select.Split(new char[] {'\n'}))
				{
                    if (s.Length > 0 && mReportViewer.ColumnStylesInfo.Contains(s))
					{
						totalColumnList.Add(s);
					}
				}
			}
			#region Total
			panTotalStat.SizeChanged -= new EventHandler(panTotalStat_SizeChanged);
			panTotalStat.Controls.Clear();
			int cPosiX1 = 100;
			int cPosiX2 = 100;

            using (Graphics g = panTotalStat.CreateGraphics())
            {
                for (int i = 0; i < totalColumnList.Count; i++)
                {
                    string sCol = totalColumnList[i].ToString();

                    SizeF sz = g.MeasureString(CDataGrid.GetColumnHeaderText(mReportViewer.ColumnStylesInfo[sCol]), panTotalStat.Font);

                    int intWidth = Convert.ToInt32(Math.Floor(sz.Width)) + 4;

                    if (intWidth > cPosiX1)
                    {
                        cPosiX1 = intWidth;
                    }
                }
            }

            mDataSetSubtotal = new PriratecDataSet();
            int dispLength = 8;
            bool dispZero = false;
            switch (mModule)
            {
                case ESysModule.ACC:
                    dispLength = CompHelper.Information.DecimalDigitsInfo.Report.ACC;
                    dispZero = CompHelper.Information.DecimalDigitsInfo.Report.CHK_ACC;
                    break;
                case ESysModule.FIX:
                    dispLength = CompHelper.Information.DecimalDigitsInfo.Report.FIX;
                    dispZero = CompHelper.Information.DecimalDigitsInfo.Report.CHK_FIX;
                    break;
                case ESysModule.INV:
                    dispLength = CompHelper.Information.DecimalDigitsInfo.Report.INV;
                    dispZero = CompHelper.Information.DecimalDigitsInfo.Report.CHK_INV;
                    break;
                case ESysModule.MNG:
                    dispLength = CompHelper.Information.DecimalDigitsInfo.Report.MNG;
                    dispZero = CompHelper.Information.DecimalDigitsInfo.Report.CHK_MNG;
                    break;
                case ESysModule.MON:
                    dispLength = CompHelper.Information.DecimalDigitsInfo.Report.MON;
                    dispZero = CompHelper.Information.DecimalDigitsInfo.Report.CHK_MON;
                    break;
                case ESysModule.MRP:
                    dispLength = CompHelper.Information.DecimalDigitsInfo.Report.MRP;
                    dispZero = CompHelper.Information.DecimalDigitsInfo.Report.CHK_MRP;
                    break;
                case ESysModule.POS:
                    dispLength = CompHelper.Information.DecimalDigitsInfo.Report.POS;
                    dispZero = CompHelper.Information.DecimalDigitsInfo.Report.CHK_POS;
                    break;
                case ESysModule.TAX:
                    dispLength = CompHelper.Information.DecimalDigitsInfo.Report.TAX;
                    dispZero = CompHelper.Information.DecimalDigitsInfo.Report.CHK_TAX;
                    break;
                case ESysModule.WAG:
                    dispLength = CompHelper.Information.DecimalDigitsInfo.Report.WAG;
                    dispZero = CompHelper.Information.DecimalDigitsInfo.Report.CHK_WAG;
                    break;
            }                
            DecimalDigitsInfo.SysDecimalDigits ddi = mDataSetSubtotal.DecimalDigits;
            ddi.POI_AMT = dispLength;
            ddi.POI_QTY = CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
            ddi.POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
            ddi.POI_UPR = CompHelper.Information.DecimalDigitsInfo.System.POI_UPR;
            ddi.POI_WBA = CompHelper.Information.DecimalDigitsInfo.System.POI_WBA;                
            ddi.CHK_POI_AMT = dispZero;                
            ddi.CHK_POI_QTY = CompHelper.Information.DecimalDigitsInfo.System.CHK_POI_QTY;
            ddi.CHK_POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.CHK_POI_TAX;
            ddi.CHK_POI_UPR = CompHelper.Information.DecimalDigitsInfo.System.CHK_POI_UPR;
            ddi.CHK_POI_WBA = CompHelper.Information.DecimalDigitsInfo.System.CHK_POI_WBA;
            mDataSetSubtotal.DecimalDigits = ddi;
            mDataSetSubtotal.CaseSensitive = true;

			Point loc = new Point(4, 4);
            for (int i = 0; i < totalColumnList.Count; i++)
            {
                string sCol = totalColumnList[i].ToString();
                if (((!sCol.StartsWith("CST") && sCol != "UP_STD" && sCol != "UP_MAIN" && sCol != "UP_CST") ||
					FormRights.Cost != ReadWriteRightsType.None) &&
                    (!sCol.StartsWith("UP") || FormRights.UnitPrice != ReadWriteRightsType.None) &&
                    (!sCol.StartsWith("QTY") || FormRights.QTY != ReadWriteRightsType.None) &&
                    ((!sCol.StartsWith("AMT") && !sCol.StartsWith("TAX") && !sCol.Equals("DIS_CNT")) || FormRights.Amount != ReadWriteRightsType.None))
				{
                    var lbl = new CLabel();
					lbl.Location = new Point(loc.X, loc.Y);
					lbl.Size = new Size(cPosiX1, 20);
                    lbl.Text = CDataGrid.GetColumnHeaderText(mReportViewer.ColumnStylesInfo[sCol]);
					lbl.TextAlign = ContentAlignment.MiddleRight;
					panTotalStat.Controls.Add(lbl);
					loc = new Point(loc.X + cPosiX1, loc.Y);
                    var txt = new CTextBox();
					txt.Location = new Point(loc.X, loc.Y);
					txt.BackColor = Color.WhiteSmoke;
					txt.BorderStyle = BorderStyle.FixedSingle;
					txt.TextAlign = HorizontalAlignment.Right;
					txt.Size = new Size(cPosiX2, 20);
					txt.ReadOnly = true;
					txt.TabStop = false;
                    var bakFormat = mReportViewer.ColumnStylesInfo[sCol].ColumnStyle.Format;
                    decimal decValue = 0;
                    var bHasValue = false;
                    foreach (DataRow row in dt.Select(filter))
                    {
                        string sVal = row[sCol].ToString();
						if (!string.IsNullOrEmpty(sVal))
						{
                            if ((sCol.StartsWith("AMT") || sCol.StartsWith("CST")) && sCol != "UP_CST" && sCol != "CST_STD_UNIT")
                            {
                                var t = Convert.ToDecimal(row[sCol]);
                                sVal = t.ToString(DecimalDigitsInfo.GetFormatString(dispLength, dispZero));
                            }
                            else if (sCol.StartsWith("UP") || sCol == "CST_STD_UNIT")
                            {
                                sVal = Convert.ToDecimal(row[sCol]).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_UPR_FORMAT);
                            }
                            else if (sCol.StartsWith("QTY"))
                            {
                                sVal = Convert.ToDecimal(row[sCol]).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_QTY_FORMAT);
                            }
                            else if (sCol.StartsWith("TAX"))
                            {
                                sVal = Convert.ToDecimal(row[sCol]).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_TAX_FORMAT);
                            }
                            else if (sCol.IndexOf("EXC_RTO") >= 0)
                            {
                                sVal = Convert.ToDecimal(row[sCol]).ToString("0.########");
                            }
						}
                        if (!string.IsNullOrEmpty(sVal))
						{
							decValue += Convert.ToDecimal(sVal);
                            bHasValue = true;
						}
					}
                    var outString = bHasValue ? decValue.ToString() : "";
                    if (outString.Length > 0 && bakFormat != null && bakFormat.Length > 0)
                    {
                        txt.Text = Convert.ToDecimal(outString).ToString(bakFormat);
                    }
                    else
                    {
                        txt.Text = outString;
                    }
					panTotalStat.Controls.Add(txt);
					if (loc.X + cPosiX2 + 2*cPosiX1 > panTotalStat.Width)
					{
						loc = new Point(4, loc.Y + 22);
					}
					else
					{
						loc = new Point(loc.X + cPosiX2, loc.Y);
					}
				}
            }
            panTotalStat.SizeChanged += new EventHandler(panTotalStat_SizeChanged);

			if (mStatSubTotal && (this.mSortColumns != null) && (this.mSortColumns.Length > 0)) //生成小计数据
			{
				DataTable dt2 = new DataTable(mReportViewer.DataMember + "_SUBTOTAL");
                mDataSetSubtotal.Tables.Add(dt2);
                StringBuilder sb = new StringBuilder();
				var groupByColumnList = new ArrayList();
                foreach (var s in this.mSortColumns.Split(new char[] { '\n' }))
				{
                    string sCol = s.Replace("|D", "").Replace("|A", "");

					if (dt.Columns.Contains(sCol) && mReportViewer.ColumnStylesInfo[sCol] != null)
					{
                        DataColumn col = new DataColumn(sCol, dt.Columns[sCol].DataType);
                        col.Caption = CDataGrid.GetColumnHeaderText(mReportViewer.ColumnStylesInfo[sCol]);
						col.AllowDBNull = true;
						dt2.Columns.Add(col);
						groupByColumnList.Add(sCol);
						if (sb.Length > 0)
							sb.Append("+");
						sb.Append(col.Caption);
					}
				}
                dt2.Columns.Add("HASHCODE", typeof(int));
                dt2.PrimaryKey = new DataColumn[] { dt2.Columns["HASHCODE"] };
                this.gbSubTotal.Text = sb.ToString();
                for (int j = 0; j < totalColumnList.Count; j ++)
				{
                    var sCol = totalColumnList[j].ToString();
                    if (!dt2.Columns.Contains(sCol) && dt.Columns.Contains(sCol))
                    {
                        DataColumn col = new DataColumn(sCol, dt.Columns[sCol].DataType);
                        col.Caption = CDataGrid.GetColumnHeaderText(mReportViewer.ColumnStylesInfo[sCol]);
                        col.AllowDBNull = true;
                        dt2.Columns.Add(col);
                    }
				}
				DataRow[] rows = dt.Select(filter);
				if (rows != null && rows.Length > 0)
				{
					//将数据根据维护的排序和过滤字段处理汇总生成SubTotal
					foreach (DataRow row in rows)
					{
                        sb = new StringBuilder(filter);
                        object[] valueArr = new object[groupByColumnList.Count];
                        for (int i = 0; i < groupByColumnList.Count; i++)
                        {
                            string sCol = groupByColumnList[i].ToString();
                            if (dt.Columns.Contains(sCol))
                            {
                                valueArr[i] = row[sCol];
                                if (sb.Length > 0)
								{
                                    sb.Append(" AND ");
								}
                                if (row[sCol] == DBNull.Value)
                                {
                                    if (dt2.Columns[sCol].DataType == typeof(string))
                                    {
                                        sb.Append("(" + sCol + "='' OR " + sCol + " IS NULL)");
                                    }
                                    else
                                    {
                                        sb.Append("(" + sCol + " IS NULL)");
                                    }
                                }
                                else
                                {
                                    if (dt2.Columns[sCol].DataType == typeof(string))
                                    {
                                        sb.Append(sCol + "='" + row[sCol].ToString() + "'");
                                    }
                                    else if (dt2.Columns[sCol].DataType == typeof(DateTime))
                                    {
                                        sb.Append(sCol + "='" + Convert.ToDateTime(row[sCol]).ToString("yyyy-MM-dd HH:mm:ss") + "'");
                                    }
                                    else
                                    {
                                         sb.Append(sCol + "=" + row[sCol].ToString());
                                    }
                                }
                            }
						}
						int tHashCode = sb.ToString().GetHashCode();
                        DataRow row2 = dt2.Rows.Find(tHashCode);
						if (row2 == null)
						{
                            row2 = dt2.NewRow();
							for (int i = 0; i < valueArr.Length; i++)
							{
                                row2[i] = valueArr[i];
							}
                            row2["HASHCODE"] = tHashCode;
                            dt2.Rows.Add(row2);
						}
						//处理统计金额的累计
                        for (int i = 0; i < totalColumnList.Count; i++)
                        {
                            string sCol = totalColumnList[i].ToString();

							if (((!sCol.StartsWith("CST") && sCol != "UP_STD" && sCol != "UP_MAIN" && sCol != "UP_CST") ||
								FormRights.Cost != ReadWriteRightsType.None) &&
								(!sCol.StartsWith("UP") || FormRights.UnitPrice != ReadWriteRightsType.None) &&
								(!sCol.StartsWith("QTY") || FormRights.QTY != ReadWriteRightsType.None) &&
								((!sCol.StartsWith("AMT") && !sCol.StartsWith("TAX") && !sCol.Equals("DIS_CNT")) || FormRights.Amount != ReadWriteRightsType.None))
							{
								decimal tDValue = 0;
								bool bHasValue = false;
								DataRow t_row = row;
                                var sVal = t_row[sCol].ToString();
								if (!string.IsNullOrEmpty(sVal))
								{
									if ((sCol.StartsWith("AMT") || sCol.StartsWith("CST")) && sCol != "UP_CST" && sCol != "CST_STD_UNIT")
									{
                                        var t = Convert.ToDecimal(t_row[sCol]);
                                        sVal = t.ToString(DecimalDigitsInfo.GetFormatString(dispLength, dispZero));
									}
                                    else if (sCol.StartsWith("UP") || sCol == "CST_STD_UNIT")
                                    {
                                        sVal = Convert.ToDecimal(t_row[sCol]).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_UPR_FORMAT);
									}
									else if (sCol.StartsWith("QTY"))
									{
                                        sVal = Convert.ToDecimal(t_row[sCol]).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_QTY_FORMAT);
                                    }
									else if (sCol.StartsWith("TAX"))
									{
                                        sVal = Convert.ToDecimal(t_row[sCol]).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_TAX_FORMAT);
                                    }
                                    else if (sCol.IndexOf("EXC_RTO") >= 0)
                                    {
                                        sVal = Convert.ToDecimal(t_row[sCol]).ToString("0.########");
                                    }
								}
                                if (!string.IsNullOrEmpty(sVal))
								{
                                    tDValue += Convert.ToDecimal(sVal);
									bHasValue = true;
								}
								if (bHasValue)
                                {
                                    decimal tOValue = 0;
                                    decimal.TryParse(row2[sCol].ToString(), out tOValue);
                                    row2[sCol] = tDValue + tOValue;
                                }
							}
                        }
                    }
				}
				mDataSetSubtotal.AcceptChanges();
				this.gridStat.HideFields = "HASHCODE";
                this.gridStat.DataSource = null;
                this.gridStat.DataMember = dt2.TableName;
				this.gridStat.HasContentMenu = false;
				this.gridStat.ResourceID = this.mReportViewer.ResourceID;
				this.gridStat.FormRights = FormRights;
                this.gridStat.RefreshDBGrid(mDataSetSubtotal);
                CurrencyManager cm = (CurrencyManager) BindingContext[mDataSetSubtotal, dt2.TableName];
                cm.SuspendBinding();
                //对生成的小计数据表按照排序字段排序
                if (this.mSortColumns != null && this.mSortColumns.Length > 0)
                {
                    DataView dv = (DataView)cm.List;
                    StringBuilder ss = new StringBuilder();
                    foreach (string sort in this.mSortColumns.Split(new char[] { '\n' }))
                    {
                        if (dv.Table.Columns.Contains(sort.Replace("|D", "").Replace("|A", "")))
                        {
                            if (ss.Length > 0)
                                ss.Append(",");
                            ss.Append(sort.Replace("|D", " DESC").Replace("|A", " ASC"));
                        }
                    }
                    dv.Sort = ss.ToString();
				}
                cm.ResumeBinding();
            }

			totalColumnList = null;
			GC.Collect();
            #endregion
			mTimeTest.Add("StatData End " + DateTime.Now.ToString("HH:mm:ss ffff"));
		}
		#endregion

        public void EditCustomFields() { this.btnCondition_Click(null, null); }

		#region CResultDataSetForm成员
		public string GetFilterString()
		{
			string filter = string.Empty;
			if (mFilterForm != null && !mFilterForm.IsDisposed)
			{
				filter = mFilterForm.GetFilterExpression();
			}
			return filter;
		}

        public void SetCustomFilter(string filterString)
        {
            this.mFilterString = filterString;
        }

        public void SetCustomStatGrid(CDataGrid grid)
        {
            mCustomStatGrid = grid;
            mCustomStatGrid.DataSourceChanged += new EventHandler(CustomStatGrid_DataSourceChanged);
        }
		#endregion

		public void SetTempProperty(string key, string value)
		{
            mSystemProperty[key] = value;
		}

		private void ClearProperty()
		{
            mSystemProperty.Clear();
		}

        public void SetSelectTypeValue(string selectTypeValue)
        {
            mSelectTypeValue = selectTypeValue;
            btnType.Visible = false;
        }

		private void DefaultNumericFormat(DataRow row, string columnName)
		{
			if (row.Table.Columns[columnName].DataType == typeof(decimal)
				&& row[columnName] != null && !string.IsNullOrEmpty(row[columnName].ToString()))
			{
				var value = row[columnName];
                var decimalDigit = 3;
                var checking = false;
				switch (mModule)
				{
					case ESysModule.ACC:
                        decimalDigit = CompHelper.Information.DecimalDigitsInfo.Report.ACC;
                        checking = CompHelper.Information.DecimalDigitsInfo.Report.CHK_ACC;
						break;
					case ESysModule.FIX:
                        decimalDigit = CompHelper.Information.DecimalDigitsInfo.Report.FIX;
                        checking = CompHelper.Information.DecimalDigitsInfo.Report.CHK_FIX;
						break;
					case ESysModule.INV:
                        decimalDigit = CompHelper.Information.DecimalDigitsInfo.Report.INV;
                        checking = CompHelper.Information.DecimalDigitsInfo.Report.CHK_INV;
						break;
					case ESysModule.MNG:
                        decimalDigit = CompHelper.Information.DecimalDigitsInfo.Report.MNG;
                        checking = CompHelper.Information.DecimalDigitsInfo.Report.CHK_MNG;
						break;
					case ESysModule.MON:
                        decimalDigit = CompHelper.Information.DecimalDigitsInfo.Report.MON;
                        checking = CompHelper.Information.DecimalDigitsInfo.Report.CHK_MON;
		                break;
					case ESysModule.MRP:
                        decimalDigit = CompHelper.Information.DecimalDigitsInfo.Report.MRP;
                        checking = CompHelper.Information.DecimalDigitsInfo.Report.CHK_MRP;
						break;
					case ESysModule.POS:
                        decimalDigit = CompHelper.Information.DecimalDigitsInfo.Report.POS;
                        checking = CompHelper.Information.DecimalDigitsInfo.Report.CHK_POS;
						break;
					case ESysModule.TAX:
                        decimalDigit = CompHelper.Information.DecimalDigitsInfo.Report.TAX;
                        checking = CompHelper.Information.DecimalDigitsInfo.Report.CHK_TAX;
						break;
					case ESysModule.WAG:
                        decimalDigit = CompHelper.Information.DecimalDigitsInfo.Report.WAG;
                        checking = CompHelper.Information.DecimalDigitsInfo.Report.CHK_WAG;
                        break;
				}

                if ((columnName.StartsWith("AMT") || columnName.StartsWith("CST")) &&
                    (columnName != "UP_CST") && (columnName != "CST_STD_UNIT"))
                {
					var t = Convert.ToDecimal(value);
					value = t.ToString(DecimalDigitsInfo.GetFormatString(decimalDigit, checking));
				}
                else if (columnName.StartsWith("UP") || (columnName == "CST_STD_UNIT"))
                {
                    value = Convert.ToDecimal(value).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_UPR_FORMAT);
                }
				else if (columnName.StartsWith("QTY"))
				{
					value = Convert.ToDecimal(value).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_QTY_FORMAT);
				}
				else if (columnName.StartsWith("TAX"))
				{
					value = Convert.ToDecimal(value).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_TAX_FORMAT);
				}
				else if (columnName.IndexOf("EXC_RTO") >= 0)
				{
					value = Convert.ToDecimal(value).ToString("0.########");
				}
				row[columnName] = value;
			}
		}

		private static class FontStringConverter
		{
			public static string FontToString(Font font)
			{
				if (font != null)
				{
					return string.Concat(new object[]
					{
						font.Name, "\n", font.Size, "\n", font.Bold ? "T" : "F", "\n", font.Underline ? "T" : "F"
					});
				}
				return "";
			}

			public static Font ParseFontString(string value)
			{
				Font font = Control.DefaultFont;
				try
				{
					string[] parts = value.Split(new char[] { '\n' });
					if (parts[2] == "T" && parts[3] == "T")
					{
						font = new Font(parts[0], float.Parse(parts[1]), FontStyle.Bold | FontStyle.Underline);
					}
					else if (parts[2] == "T")
					{
						font = new Font(parts[0], float.Parse(parts[1]), FontStyle.Bold);
					}
					else if (parts[3] == "T")
					{
						font = new Font(parts[0], float.Parse(parts[1]), FontStyle.Underline);
					}
					else
					{
						font = new Font(parts[0], float.Parse(parts[1]));
					}
				}
				catch
				{
					font = Control.DefaultFont;
				}
				return font;
			}
		}

		public class CReportParameter
		{
			private string mSQLString;
			private Hashtable mParameters;

			public CReportParameter()
			{
				mParameters = new Hashtable();
			}

			public string SQLString
			{
				get { return mSQLString; }
				set { mSQLString = value; }
			}

			public Hashtable Parameters
			{
				get { return mParameters; }
				set { mParameters = value; }
			}
		}

		private enum LayoutState
		{
			None = 0,
			Stat = 1,
		}
    }
}
