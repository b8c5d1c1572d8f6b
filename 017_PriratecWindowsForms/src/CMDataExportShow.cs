/*
 * Shows an export dialog that turns one DataTable into tab-separated text and writes it as a .txt
 * file, an Excel workbook through Aspose.Cells, or a PDF through CMRptPrinter. The table is either
 * the named table of the report DataSet or the first table of a separate subtotal DataSet.
 * btnSubmit_Click drives the flow: it resolves the target path, calls GetContent, passes the text
 * to BuildTxtFile or BuildAsposeFile, and then either opens the file or uploads it in chunks with
 * Update. GetContent also refills the five _sbrange builders with row bounds and per-column format
 * hints, which the workbook builders parse, so it must run before either of them. The Load handler
 * settles the default file name and Excel suffix, and the radio-button handlers keep the path's
 * extension and the visible panel in step with the chosen options.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using ExcelApplication = Microsoft.Office.Interop.Excel.Application;
using DataTable = System.Data.DataTable;
using System.Collections.Generic;
using Priratec.Common.CommonVar;
using Microsoft.Win32;



namespace Priratec.Windows.Forms
{
	public class CMDataExportShow : CDSForm
	{
		/// <summary>
		/// Name of the table in mEditDataSet that is exported. It also becomes the default output
		/// file name.
		/// </summary>
		string _dataMember = String.Empty;
		/// <summary>
		/// Sort specification with one entry per line, each written as COLUMN|D or COLUMN|A.
		/// GetContent drops entries whose column is missing and writes the filtered list back here.
		/// </summary>
		string _sortColumns = String.Empty;
		CPanel panMain;
		CButtonXP btnClose;
		CButtonXP btnSubmit;
        private CPanel panBottom;
        OpenFileDialog fileDialog;
        private CPanel panKM;
        private CGroupBox gbKM;
        private CTextBox txtKMPath;
        private CGroupBox gbFileName;
        private CButtonXP btnFile;
        private CTextBox txtFileName;
        private CButtonXP btnKM;
		/// <summary>
		/// Column styles for report data. Their order sets the column order, and only ReadOnly or
		/// Editable entries are written out.
		/// </summary>
		Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection _columnStylesInfo_Report;
		Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection _columnStylesInfo_Subtotal;
		CPrintDocInfo _printDocInfo;
		/// <summary>
		/// When true and sort columns are set, GetContent blanks sort-column values that repeat the
		/// row above.
		/// </summary>
		private bool _ladderView = false;
        /// <summary>
        /// Written by GetContent as firstDataRow,lastRow| followed by col,digits; entries for
        /// decimal columns formatted for a whole column. Column indexes are 0-based positions among
        /// the exported columns.
        /// </summary>
        System.Text.StringBuilder _sbrange = new System.Text.StringBuilder();
        /// <summary>
        /// Same row prefix, then col; entries for non-date text columns. These cells are kept as
        /// text in the workbook.
        /// </summary>
        System.Text.StringBuilder _sbrange1 = new System.Text.StringBuilder();
        /// <summary>
        /// Same row prefix, then row,col,digits; entries for single amount cells formatted with the
        /// POI_WBA digit setting.
        /// </summary>
        System.Text.StringBuilder _sbrange2 = new System.Text.StringBuilder();
        /// <summary>
        /// Same row prefix, then col; entries for DateTime columns whose grid format is exactly
        /// yyyy-MM-dd HH:mm:ss.
        /// </summary>
        System.Text.StringBuilder _sbrange3 = new System.Text.StringBuilder();
        /// <summary>
        /// Same row prefix, then col; entries for all other DateTime columns.
        /// </summary>
        System.Text.StringBuilder _sbrange4 = new System.Text.StringBuilder();
        /// <summary>
        /// Extension for Excel output. Load switches it to .xls when the registry lookup finds
        /// Excel.exe, and it also selects the Aspose save format.
        /// </summary>
        string _excelSuffix = ".xlsx";

		[Browsable(true)]
		[Bindable(true)] 
		[DefaultValue(false)]
		[Category("OnlineERP")]
		[Description("阶梯显示否")]
		public bool LadderView
		{
			get
			{
				return _ladderView;
			}
			set
			{
				_ladderView = value;
			}
		}

		[Browsable(true)]
		[DefaultValue("")]
		[Description("排序列名称集")]
		[Category("OnlineERP")]
		public string SortColumns
		{
			get
			{
				return _sortColumns;
			}
			set
			{
				// Converting CRLF to LF lets GetContent split on a single newline and get one
				// entry per line. Null becomes empty, which turns sorting off.
				_sortColumns = (value != null ? value.Replace("\r\n", "\n") : string.Empty);
			}
		}

		public CUserControl OwnerUserControl
		{
			get;
			set;
		}
        private CGroupBox gbDataSet;
		public CRadioButton rdoSubtotalData;
        private CRadioButton rdoReportData;
        private CGroupBox gbSetting;
        private CCheckBox chkPivoteTable;
        private CCheckBox chkOpenAtOnce;
        private CGroupBox gbDir;
        private CRadioButton rdoKM;
        private CRadioButton rdoFile;
        private CGroupBox gbExportType;
        private CRadioButton rdoExcel;
        private CRadioButton rdoTxt;
		DataSet _subTotalData;
       
        /// <summary>
        /// Selects which report digit setting (ACC, FIX, INV, and so on) GetContent applies to
        /// amount and cost columns. It defaults to INV.
        /// </summary>
        public ESysModule Module
        {
            get
            {
                return _module;
            }
            set
            {
                _module = value;
            }
        }
        
        ESysModule _module = ESysModule.INV;
        bool bDisCompany = true;
        /// <summary>
        /// When true, GetContent adds company and caption lines above the headers, and the
        /// pivot-table source range in BuildExeclFile counts those two lines.
        /// </summary>
        public bool BDisCompany
        {
            get
            {
                return bDisCompany;
            }
            set
            {
                bDisCompany = value;
            }
        }

        /// <summary>
        /// Base file name without extension. When set, Load uses it in place of the table name.
        /// </summary>
        string m_FileName;
        private System.Collections.Generic.List<string> m_AMT_WBAColumns = new List<string>();
        /// <summary>
        /// Column names that are formatted per cell with the POI_WBA digits. They are also excluded
        /// from module-based rounding in GetContent.
        /// </summary>
        public List<string> AMT_WBAColumns
        {
            get { return m_AMT_WBAColumns; }
            set { m_AMT_WBAColumns = value; }
        }
        /// <summary>
        /// Pairs of A1-style addresses such as C1 and C13, one pair per text column, added by every
        /// GetContent call. Only the fallback path of BuildExeclFile reads them.
        /// </summary>
        private List<List<string>> lstRange = new List<List<string>>();
        /// <summary>
        /// 单头导出构造函数
        /// </summary>
        /// <param name="reportData">需导出的单头dataset</param>
        /// <param name="columnStylesInfo_Report">columnstyle列表</param>
        /// <param name="dataMember">datatable名称</param>
        /// <param name="printDocInfo">导出datatable的标题</param>
        public CMDataExportShow(DataSet reportData, Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection columnStylesInfo_Report, string dataMember, CPrintDocInfo printDocInfo)
		{
			// The designer controls must exist before the radio button and the data fields below
			// are set.
			InitializeComponent();
			
			mEditDataSet = reportData;
            _dataMember = dataMember;
			
			_columnStylesInfo_Report = columnStylesInfo_Report;
			
			// This constructor leaves _subTotalData null, yet GetContent reads
			// _subTotalData.Tables[0] whenever rdoSubtotalData is checked.
			rdoReportData.Checked = true;
			_printDocInfo = printDocInfo;

            #region
            // With no styles supplied, each column of a schema copy gets an Editable Text style
            // whose header is the column name. Every column is then exported and marked as a text
            // column in the workbook.
            if (_columnStylesInfo_Report == null)
            {
                DataTable dt = mEditDataSet.Tables[_dataMember].Copy();
                _columnStylesInfo_Report = new Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection();
                foreach (DataColumn dc in dt.Columns)
                {
                    CColumnStyleInfo colstyle = new CColumnStyleInfo(dc.ColumnName);
                    colstyle.ColumnState = EColumnState.Editable;
                    colstyle.DataType = EDataType.Text;
                    colstyle.HeaderText = dc.ColumnName;
                    _columnStylesInfo_Report.Add(colstyle);
                }
            }
            #endregion

        }
        /// <summary>
        /// 单头导出构造函数
        /// </summary>
        /// <param name="reportData">需导出的单头dataset</param>
        /// <param name="columnStylesInfo_Report">columnstyle列表</param>
        /// <param name="dataMember">datatable名称</param>
        /// <param name="printDocInfo">导出datatable的标题</param>
        /// <param name="fileName">导出文件名称</param>
        public CMDataExportShow(DataSet reportData, Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection columnStylesInfo_Report, string dataMember, CPrintDocInfo printDocInfo,string fileName)
            : this(reportData,columnStylesInfo_Report,dataMember,printDocInfo)
        {
            // Assigned after the chained constructor has run. Load reads it when the form is first
            // shown.
            m_FileName = fileName;
        }
        /// <summary>
        /// 单身导出构造函数
        /// </summary>
        /// <param name="reportData">需导出的单头dataset</param>
        /// <param name="columnStylesInfo_Report">单头列CULUMSTYLE</param>
        /// <param name="subTotalData">需导出的单身dataset</param>
        /// <param name="columnStylesInfo_Subtotal">单身列CULUMSTYLE</param>
        /// <param name="dataMember">需导出的单身datatelename</param>
        /// <param name="printDocInfo">导出时页面的比例</param>
        public CMDataExportShow(DataSet reportData, Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection columnStylesInfo_Report,DataSet subTotalData, Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection columnStylesInfo_Subtotal, string dataMember, CPrintDocInfo printDocInfo)
        {
            // Unlike the first constructor, this one builds no default styles, so the style
            // collection for whichever table is exported must be supplied.
            InitializeComponent();
            mEditDataSet = reportData;
            _subTotalData = subTotalData;

            _dataMember = dataMember;

            _columnStylesInfo_Report = columnStylesInfo_Report;
            _columnStylesInfo_Subtotal = columnStylesInfo_Subtotal;
            _printDocInfo = printDocInfo;
            // With no subtotal tables, the dialog is locked to report data so GetContent never
            // reads a missing Tables[0].
            if (_subTotalData == null || _subTotalData.Tables.Count == 0)
            {
                rdoReportData.Checked = true;
                rdoSubtotalData.Checked = false;
                rdoSubtotalData.Enabled = false;
            }
           


        }

		/// <summary>
		/// Turns a 1-based column number into Excel letters. For example, 1 gives A, 26 gives Z
		/// (quotient 1, remainder 0), 27 gives AA, and 52 gives AZ (quotient 2, remainder 0, so
		/// letters[0] plus Z). Only 1 through 702 (ZZ) map to letters.
		/// </summary>
		private string GetExcelRange(int index)
		{
			string range = "";

			string[] letters = new string[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};
			int quotient = index/letters.Length;
			int remainder = index%letters.Length;
			if (quotient > 0)
			{
				if (remainder>0)
				{
					range += letters[quotient-1];
					range += letters[remainder-1];
				}
				else 
				{
					if (quotient>1)
						range += letters[quotient-2];
					range += letters[letters.Length-1];
				}
			}
			else
				 range += letters[remainder-1];

			return range;
		}

		#region InitializeComponent
		/// <summary>
		/// Builds the layout from resources. Defaults are file destination, Excel type, report
		/// data, open-at-once and thousands separator. SubmitForm and CloseForm are routed to the
		/// same handlers as the two buttons, and Load runs DataExportForm_Load.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMDataExportShow));
            this.panBottom = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnSubmit = new Priratec.Windows.Forms.CButtonXP();
            this.panMain = new Priratec.Windows.Forms.CPanel();
            this.panKM = new Priratec.Windows.Forms.CPanel();
            this.gbKM = new Priratec.Windows.Forms.CGroupBox();
            this.btnKM = new Priratec.Windows.Forms.CButtonXP();
            this.txtKMPath = new Priratec.Windows.Forms.CTextBox();
            this.gbFileName = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtFileName = new Priratec.Windows.Forms.CTextBox();
            this.btnFile = new Priratec.Windows.Forms.CButtonXP();
            this.gbSetting = new Priratec.Windows.Forms.CGroupBox();
            this.chkQty = new Priratec.Windows.Forms.CCheckBox();
            this.chkPivoteTable = new Priratec.Windows.Forms.CCheckBox();
            this.chkOpenAtOnce = new Priratec.Windows.Forms.CCheckBox();
            this.gbDir = new Priratec.Windows.Forms.CGroupBox();
            this.rdoKM = new Priratec.Windows.Forms.CRadioButton();
            this.rdoFile = new Priratec.Windows.Forms.CRadioButton();
            this.gbExportType = new Priratec.Windows.Forms.CGroupBox();
            this.rdoExcel = new Priratec.Windows.Forms.CRadioButton();
            this.rdoTxt = new Priratec.Windows.Forms.CRadioButton();
            this.gbDataSet = new Priratec.Windows.Forms.CGroupBox();
            this.rdoSubtotalData = new Priratec.Windows.Forms.CRadioButton();
            this.rdoReportData = new Priratec.Windows.Forms.CRadioButton();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.mEditDataSet)).BeginInit();
            this.panBottom.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panMain.SuspendLayout();
            this.panKM.SuspendLayout();
            this.gbKM.SuspendLayout();
            this.gbFileName.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbSetting.SuspendLayout();
            this.gbDir.SuspendLayout();
            this.gbExportType.SuspendLayout();
            this.gbDataSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panBottom.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panBottom, "panBottom");
            this.panBottom.Name = "panBottom";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnClose, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSubmit, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSubmit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnSubmit.BtnStyle = XPStyle.Submit;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // panMain
            // 
            this.panMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panMain.Controls.Add(this.panKM);
            this.panMain.Controls.Add(this.gbFileName);
            this.panMain.Controls.Add(this.gbSetting);
            this.panMain.Controls.Add(this.gbDir);
            this.panMain.Controls.Add(this.gbExportType);
            this.panMain.Controls.Add(this.gbDataSet);
            resources.ApplyResources(this.panMain, "panMain");
            this.panMain.Name = "panMain";
            // 
            // panKM
            // 
            this.panKM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panKM.Controls.Add(this.gbKM);
            resources.ApplyResources(this.panKM, "panKM");
            this.panKM.Name = "panKM";
            // 
            // gbKM
            // 
            this.gbKM.Controls.Add(this.btnKM);
            this.gbKM.Controls.Add(this.txtKMPath);
            resources.ApplyResources(this.gbKM, "gbKM");
            this.gbKM.Name = "gbKM";
            this.gbKM.TabStop = false;
            // 
            // btnKM
            // 
            this.btnKM.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnKM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnKM.BtnStyle = XPStyle.Modify;
            resources.ApplyResources(this.btnKM, "btnKM");
            this.btnKM.Name = "btnKM";
            this.btnKM.UseVisualStyleBackColor = false;
            this.btnKM.Click += new System.EventHandler(this.btnKM_Click);
            // 
            // txtKMPath
            // 
            this.txtKMPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtKMPath.BorderColor = System.Drawing.Color.Empty;
            this.txtKMPath.Enter2Tab = true;
            this.txtKMPath.FormatNullText = true;
            resources.ApplyResources(this.txtKMPath, "txtKMPath");
            this.txtKMPath.Name = "txtKMPath";
            this.txtKMPath.ReadOnly = true;
            // 
            // gbFileName
            // 
            this.gbFileName.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.gbFileName, "gbFileName");
            this.gbFileName.Name = "gbFileName";
            this.gbFileName.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtFileName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnFile, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtFileName
            // 
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.BorderColor = System.Drawing.Color.Empty;
            this.txtFileName.Enter2Tab = true;
            this.txtFileName.FormatNullText = true;
            this.txtFileName.Name = "txtFileName";
            // 
            // btnFile
            // 
            this.btnFile.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnFile.BtnStyle = XPStyle.Modify;
            resources.ApplyResources(this.btnFile, "btnFile");
            this.btnFile.Name = "btnFile";
            this.btnFile.UseVisualStyleBackColor = false;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // gbSetting
            // 
            this.gbSetting.Controls.Add(this.chkQty);
            this.gbSetting.Controls.Add(this.chkPivoteTable);
            this.gbSetting.Controls.Add(this.chkOpenAtOnce);
            resources.ApplyResources(this.gbSetting, "gbSetting");
            this.gbSetting.Name = "gbSetting";
            this.gbSetting.TabStop = false;
            // 
            // chkQty
            // 
            this.chkQty.Checked = true;
            this.chkQty.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkQty, "chkQty");
            this.chkQty.Name = "chkQty";
            this.chkQty.UseCompatibleTextRendering = true;
            this.chkQty.UseVisualStyleBackColor = true;
            // 
            // chkPivoteTable
            // 
            resources.ApplyResources(this.chkPivoteTable, "chkPivoteTable");
            this.chkPivoteTable.Name = "chkPivoteTable";
            this.chkPivoteTable.UseCompatibleTextRendering = true;
            // 
            // chkOpenAtOnce
            // 
            this.chkOpenAtOnce.Checked = true;
            this.chkOpenAtOnce.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkOpenAtOnce, "chkOpenAtOnce");
            this.chkOpenAtOnce.Name = "chkOpenAtOnce";
            this.chkOpenAtOnce.UseCompatibleTextRendering = true;
            // 
            // gbDir
            // 
            this.gbDir.Controls.Add(this.rdoKM);
            this.gbDir.Controls.Add(this.rdoFile);
            resources.ApplyResources(this.gbDir, "gbDir");
            this.gbDir.Name = "gbDir";
            this.gbDir.TabStop = false;
            // 
            // rdoKM
            // 
            resources.ApplyResources(this.rdoKM, "rdoKM");
            this.rdoKM.Name = "rdoKM";
            this.rdoKM.UseCompatibleTextRendering = true;
            this.rdoKM.CheckedChanged += new System.EventHandler(this.ExportDir_CheckedChanged);
            // 
            // rdoFile
            // 
            this.rdoFile.Checked = true;
            resources.ApplyResources(this.rdoFile, "rdoFile");
            this.rdoFile.Name = "rdoFile";
            this.rdoFile.TabStop = true;
            this.rdoFile.UseCompatibleTextRendering = true;
            this.rdoFile.CheckedChanged += new System.EventHandler(this.ExportDir_CheckedChanged);
            // 
            // gbExportType
            // 
            this.gbExportType.Controls.Add(this.rdoExcel);
            this.gbExportType.Controls.Add(this.rdoTxt);
            resources.ApplyResources(this.gbExportType, "gbExportType");
            this.gbExportType.Name = "gbExportType";
            this.gbExportType.TabStop = false;
            // 
            // rdoExcel
            // 
            this.rdoExcel.Checked = true;
            resources.ApplyResources(this.rdoExcel, "rdoExcel");
            this.rdoExcel.Name = "rdoExcel";
            this.rdoExcel.TabStop = true;
            this.rdoExcel.UseCompatibleTextRendering = true;
            this.rdoExcel.CheckedChanged += new System.EventHandler(this.rdoExcel_CheckedChanged);
            // 
            // rdoTxt
            // 
            resources.ApplyResources(this.rdoTxt, "rdoTxt");
            this.rdoTxt.Name = "rdoTxt";
            this.rdoTxt.UseCompatibleTextRendering = true;
            this.rdoTxt.CheckedChanged += new System.EventHandler(this.rdoTxt_CheckedChanged);
            // 
            // gbDataSet
            // 
            this.gbDataSet.Controls.Add(this.rdoSubtotalData);
            this.gbDataSet.Controls.Add(this.rdoReportData);
            resources.ApplyResources(this.gbDataSet, "gbDataSet");
            this.gbDataSet.Name = "gbDataSet";
            this.gbDataSet.TabStop = false;
            // 
            // rdoSubtotalData
            // 
            resources.ApplyResources(this.rdoSubtotalData, "rdoSubtotalData");
            this.rdoSubtotalData.Name = "rdoSubtotalData";
            this.rdoSubtotalData.UseCompatibleTextRendering = true;
            // 
            // rdoReportData
            // 
            this.rdoReportData.Checked = true;
            resources.ApplyResources(this.rdoReportData, "rdoReportData");
            this.rdoReportData.Name = "rdoReportData";
            this.rdoReportData.TabStop = true;
            this.rdoReportData.UseCompatibleTextRendering = true;
            // 
            // fileDialog
            // 
            this.fileDialog.CheckFileExists = false;
            resources.ApplyResources(this.fileDialog, "fileDialog");
            this.fileDialog.RestoreDirectory = true;
            // 
            // CMDataExportShow
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMDataExportShow";
            this.ShowInTaskbar = false;
            this.SubmitForm += new System.EventHandler(this.btnSubmit_Click);
            this.CloseForm += new System.EventHandler(this.btnClose_Click);
            this.Load += new System.EventHandler(this.DataExportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mEditDataSet)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.panKM.ResumeLayout(false);
            this.gbKM.ResumeLayout(false);
            this.gbKM.PerformLayout();
            this.gbFileName.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbSetting.ResumeLayout(false);
            this.gbDir.ResumeLayout(false);
            this.gbExportType.ResumeLayout(false);
            this.gbDataSet.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private CCheckBox chkQty;

		private void DataExportForm_Load(object sender, System.EventArgs e)
		{
            // Probes the registry for an Excel install path. If Excel.exe exists there, the suffix
            // becomes .xls, otherwise it stays .xlsx.
            RegistryKey officekey;
            RegistryKey excelkey;

            try
            {
                officekey = Registry.LocalMachine;
                excelkey = officekey.OpenSubKey("SOFTWARE\\\\" + "Microsoft\\\\" + "Office\\\\" + "11.0\\\\" + "Excel\\\\" + "InstallRoot\\\\");
                if (excelkey != null)
                {
                    if (File.Exists(excelkey.GetValue("Path").ToString() + "Excel.exe"))
                    {
                        _excelSuffix = ".xls";
                    }
                }
            }
            catch
            { }

            // The default path is on the desktop. For example, table ORDERS gives
            // Desktop\ORDERS.xlsx, and m_FileName Sales gives Desktop\Sales.xlsx. ReportData.txt
            // is kept only when neither name is available.
            string dirName = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string fileName = "ReportData.txt";
            if (string.IsNullOrEmpty(m_FileName))
            {
                if (mEditDataSet != null && !string.IsNullOrEmpty(_dataMember) && mEditDataSet.Tables.Contains(_dataMember))
                {
                    fileName = mEditDataSet.Tables[_dataMember].TableName + _excelSuffix;
                }
            }
            else
            {
                fileName = m_FileName + _excelSuffix;
            }
			txtFileName.Text = dirName + "\\" + fileName;
            // Both the file-name group and the upload-folder panel fill the same area, so
            // BringToFront decides which one shows. ExportDir_CheckedChanged swaps them later.
            gbFileName.Dock = DockStyle.Fill;
            panKM.Dock = DockStyle.Fill;
            gbFileName.BringToFront();

            // Hiding the subtotal option also drops the company and caption lines from the export.
            if (!this.rdoSubtotalData.Visible)
            {
                bDisCompany = false;
            }
            // In new-report mode, the Txt radio is relabelled as PDF and tagged pdf, and that tag
            // steers btnSubmit_Click and rdoTxt_CheckedChanged. The data-set and destination
            // groups are hidden, so output always goes to a local file. The subtotal choice
            // follows CALC_STATE equal to 1.
            if (this.mEditDataSet.ExtendedProperties.ContainsKey("_NEW_REPORT_"))
            {
                rdoSubtotalData.Checked = this.mEditDataSet.ExtendedProperties.ContainsKey("CALC_STATE") && this.mEditDataSet.ExtendedProperties["CALC_STATE"].ToString() == "1";
                this.gbDataSet.Visible = gbDir.Visible = false;
                this.rdoExcel.Text = "EXCEL";
                this.rdoTxt.Text = "PDF";
                this.rdoTxt.Tag = "pdf";
                // The form is shrunk by the height of the two hidden groups.
                this.Width += 100;
                this.Height -= gbDataSet.Height + gbDir.Height;
            }
        }

		/// <summary>
		/// Runs on the Submit button or SubmitForm. It resolves the path, builds the text, writes
		/// the chosen format, then opens or uploads the file. Only after all of that does it report
		/// success and close with OK.
		/// </summary>
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			try
			{
                string filePath = string.Empty;
                if (rdoFile.Checked)
                {
                    filePath = txtFileName.Text;
                    // CheckLocalFile returns false when the user refuses to create the folder or
                    // overwrite the file. The export then stops with no message.
                    if (!CheckLocalFile(filePath))
                    {
                        return;
                    }
                }
                else if (rdoKM.Checked)
                {
                    // For upload, the file is named after the table with .txt or the Excel suffix
                    // and placed in a shared temp folder under CommonApplicationData. An existing
                    // file there is deleted without asking.
                    filePath = "ReportData.txt";
                    if (mEditDataSet != null && !string.IsNullOrEmpty(_dataMember) && mEditDataSet.Tables.Contains(_dataMember))
                    {
                        if (rdoTxt.Checked)
                        {
                            filePath = mEditDataSet.Tables[_dataMember].TableName + ".txt";
                        }
                        else if (rdoExcel.Checked)
                        {
                            filePath = mEditDataSet.Tables[_dataMember].TableName + _excelSuffix;
                        }
                    }
                    if(!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+"\\Priratec_DRP_Files\\TempFiles\\"))
                        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+"\\Priratec_DRP_Files\\TempFiles\\");
                    filePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Priratec_DRP_Files\\TempFiles\\" + filePath;
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
				// GetContent runs for every format, including PDF, and refills the _sbrange
				// builders that BuildAsposeFile parses.
				string content = GetContent();
                if (rdoTxt.Checked)
                {
                    // The pdf tag is present only in new-report mode. Otherwise this branch writes
                    // plain UTF-8 text.
                    if (rdoTxt.Tag != null&&rdoTxt.Tag.ToString()== "pdf")
                    {
                        #region 转换pdf的代码
                        // The printer form is shown, exports straight to filePath, and is disposed
                        // when the using block ends.
                        using (CMRptPrinter form = new CMRptPrinter(mEditDataSet, _subTotalData, _columnStylesInfo_Report, _printDocInfo, OwnerUserControl, _dataMember, _sortColumns, "", ""))
                        {
                            form.Show();
                            form.Export("", true, filePath, rdoTxt.Tag.ToString(), false);
                        }
                        #endregion
                    }
                    else
                    {
                        BuildTxtFile(filePath, content);
                    }
                }
                else if (rdoExcel.Checked)
                {
                    // A failure while building the workbook is reported with the
                    // Excel-not-available hint. The method then returns without the success
                    // message and the dialog stays open.
                    try
                    {
                        bool b = true;
                        if (b)
                        {
                            BuildAsposeFile(filePath, content);
                        }
                        else
                        {
                            BuildExeclFile(filePath, content);
                        }
                    }
                    catch (Exception excl)
                    {
                        CMessageBox.Show(Global.ResourceHelper.ResourceManager["COMMON.HINT.EXCEL_NOT_EXIST"] + ":" + excl.Message);
                        return;
                    }
                }
                // Only local exports are opened automatically. ExportDir_CheckedChanged clears
                // chkOpenAtOnce for uploads anyway.
                if (rdoFile.Checked && chkOpenAtOnce.Checked)
                {
                    RunFile(filePath);
                }
                if (rdoKM.Checked)
                {
                    // The temp file has already been written at this point. With no folder chosen,
                    // the user sees a hint and the dialog stays open.
                    if (txtKMPath.Text.Length > 0)
                    {
                        Update(filePath, txtKMPath.Text);
                    }
                    else
                    {
                        CMessageBox.Show(Global.ResourceHelper.ResourceManager["KM.HINT.FD_ID_NULL"]);
                        return;
                    }
                }
                CMessageBox.Show(Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CEXPORTFORM.FILEEXPORTSUCCEED"));
				// Setting DialogResult closes the dialog when it is shown modally.
				this.DialogResult = DialogResult.OK;
			}
			catch(System.Exception ex)
			{
				// Exceptions from CheckLocalFile, PDF export and Update all end up here. The
				// dialog stays open for another try.
				CMessageBox.Show(Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE") + "\r\n" + ex.Message);
			}
		}

		/// <summary>
		/// Builds the export text and records formatting hints as a side effect. Layout is:
		/// optional company and caption lines, one Title :\tContent line per non-null print header,
		/// one header line, then one line per data row. Lines are separated by CRLF and cells by
		/// tabs. The local range counts lines so later code knows where data rows start and end.
		/// </summary>
		private string GetContent()
		{
            Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection columnStylesInfo = null;
            DataTable tbl = null;
            
			if (rdoReportData.Checked)
			{
                // A copy is taken for small tables and for ladder view, because ladder view writes
                // DBNull into the rows it outputs. Otherwise the table itself is used, and it is
                // disposed at the end.
                if (mEditDataSet.Tables[_dataMember].Rows.Count < 40000 || (_ladderView && !string.IsNullOrEmpty(_sortColumns)))//大于40000条， 不换贝 
                {
                    tbl = mEditDataSet.Tables[_dataMember].Copy();
                }
                else
                {
                    tbl = mEditDataSet.Tables[_dataMember];
                }
				columnStylesInfo = _columnStylesInfo_Report;
			}
			else if(rdoSubtotalData.Checked)
			{
				// Subtotal export always uses the first table of the subtotal DataSet, together
				// with the subtotal column styles.
				tbl = _subTotalData.Tables[0].Copy();
				columnStylesInfo = _columnStylesInfo_Subtotal;
			}

            // For this table, only rows with a non-empty DEP value are exported. If no such row
            // exists, tbl is left unchanged.
            if (_dataMember == "TF_OTHCP_DEP")
            {
                DataTable tbl_tmp = new DataTable();
                tbl_tmp = mEditDataSet.Tables[_dataMember].Clone();
                DataRow[] rows = mEditDataSet.Tables[_dataMember].Select("ISNULL(DEP,'')<>''");
                if (rows.Length > 0)
                {
                    foreach (DataRow rtmp in rows)
                    {
                        tbl_tmp.ImportRow(rtmp);
                    }
                    tbl = tbl_tmp;
                }
            }
			
			#region 构造整个输出字符串
											
			string result= "";
			int range = 0;
			if (tbl != null)
			{
                if (bDisCompany)
                {
                    // The leading space before five tabs keeps the line non-empty, so
                    // BuildAsposeFile does not drop it when splitting on CRLF. The text lands
                    // around the sixth column.
                    result += " \t\t\t\t\t" + _printDocInfo.Company + "\r\n";
                    range++;
                    result += " \t\t\t\t\t" + _printDocInfo.Caption + "\r\n";
                    range++;
                }
				// Null entries in PrintHeaders are skipped and add no line.
				if (_printDocInfo.PrintHeaders != null)
				{
					for (int i=0; i<_printDocInfo.PrintHeaders.Length; i++)
					{
						if (_printDocInfo.PrintHeaders[i] != null)
						{
                            Priratec.Windows.Forms.CPrintDocument.PrintParamater pp = _printDocInfo.PrintHeaders[i];
							result += pp.Title + " :\t" + pp.Content + "\r\n";
							range ++;
						}
					}
				}

				#region Lay out columns
				// Header cells follow the same visibility test as data cells, so each header lines
				// up with its data column. lstEmpRange takes Excel letters for non-date text
				// columns from their position i+1 in the full style list.
				bool b_First = true;
				List<string> lstEmpRange = new List<string>();
				for (int i=0; i<columnStylesInfo.Count; i++)
				{
					Priratec.Windows.Forms.CColumnStyleInfo cs = columnStylesInfo[i];
					if (cs.ColumnState == EColumnState.ReadOnly || cs.ColumnState == EColumnState.Editable)
					{
						if (!b_First)
							result += "\t";
						else
							b_First = false;
						result += CDataGrid.GetColumnHeaderText(cs);

                        if (cs.DataType == EDataType.Text && cs.DBType!=typeof(DateTime))
                        {

                            lstEmpRange.Add(GetExcelRange(i + 1));
                        }
					}
				}
                // Counts the column header line.
                range ++;
				#endregion

				#region lay out rows
                DataRow[] ds;
                if (_sortColumns != null && _sortColumns.Length > 0)
                {
                    string sortStr = "";
                    // Sort entries whose column is absent from tbl are dropped. For example,
                    // A|A\nX|D with no column X becomes A|A.
                    foreach (string _sortColumn in _sortColumns.Split('\n'))
                    {
                        if (tbl.Columns.Contains(_sortColumn.Split('|')[0]))
                        {
                            if (sortStr.Length > 0)
                            {
                                sortStr += "\n";
                            }
                            sortStr += _sortColumn;
                        }
                    }
                    this._sortColumns = sortStr;
                    // Turns the spec into a DataTable sort expression, so CUS_NO|A\nAMT|D becomes
                    // CUS_NO ASC,AMT DESC. An empty spec after filtering selects rows in table
                    // order.
                    ds = tbl.Select("", _sortColumns.Replace("|D", " DESC").Replace("|A", " ASC").Replace("\n", ","));
                    if (_ladderView)
                    {
                        string[] sortColumns = _sortColumns.Replace("|D", "").Replace("|A", "").Split('\n');
                        string[] ladderViewCondit = new string[sortColumns.Length];
                        for (int i = 0; i < sortColumns.Length; i++)
                        {
                            ladderViewCondit[i] = string.Empty;
                        }

                        // Example with sort columns A and B and rows (x,1),(x,1),(x,2),(y,1). The
                        // output is x 1 / blank blank / blank 2 / y 1. When A changes to y, the
                        // remembered value for B is cleared so its 1 is shown again.
                        foreach (DataRow dr in ds)
                        {
                            for (int i = 0; i < sortColumns.Length; i++)
                            {
                                if (ladderViewCondit[i] == dr[sortColumns[i]].ToString())
                                {
                                    dr[sortColumns[i]] = System.DBNull.Value;
                                }
                                else
                                {
                                    // A change at one level resets every deeper level, so lower
                                    // columns show their value again under a new parent.
                                    if (!string.IsNullOrEmpty(ladderViewCondit[i]))
                                    {
                                        for (int j = i + 1; j < sortColumns.Length; j++)
                                        {
                                            ladderViewCondit[j] = string.Empty;
                                        }
                                    }
                                    ladderViewCondit[i] = dr[sortColumns[i]].ToString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    ds = tbl.Select();
                }

				// range now counts every line. Example: company and caption (2) plus header (1)
				// plus 10 rows gives 13.
				range += ds.Length;

                // Each text column becomes an address pair covering the whole output. Column C
                // with range 13 gives C1 and C13.
                foreach (string s in lstEmpRange)
                {
                    List<string> lst = new List<string>();
                    lst.Add(s + "1");
                    lst.Add(s + range.ToString());
                    lstRange.Add(lst);
                }

				// Row counter. Format hints are recorded only while it is 0, so the first data row
				// alone decides each column's format.
				int nCountStep =0;
				_sbrange.Remove(0, _sbrange.Length);			
				_sbrange1.Remove(0, _sbrange1.Length);
				_sbrange2.Remove(0, _sbrange2.Length);
				_sbrange3.Remove(0, _sbrange3.Length);
				_sbrange4.Remove(0, _sbrange4.Length);
				// The prefix is lines before data and total lines. In the example above that is
				// 3,13|. BuildAsposeFile uses the first number as the 0-based index of the first
				// data row.
				_sbrange.Append((range-ds.Length)+","+range+"|");
				_sbrange1.Append((range-ds.Length)+","+range+"|");
				_sbrange2.Append((range-ds.Length)+","+range+"|");
				_sbrange3.Append((range-ds.Length)+","+range+"|");
				_sbrange4.Append((range-ds.Length)+","+range+"|");
				foreach (DataRow dr in ds)
				{
                    // A row counts as having no currency when CUR_ID exists and is empty. Only if
                    // CUR_ID is not in the table does an empty CUR_NAME count instead.
                    bool bCur = true;
                    if (dr.Table.Columns.Contains("CUR_ID") && string.IsNullOrEmpty(dr["CUR_ID"].ToString()))
                    {
                        bCur = false;
                    }
                    else if (dr.Table.Columns.Contains("CUR_NAME") && string.IsNullOrEmpty(dr["CUR_NAME"].ToString()))
                    {
                        bCur = false;
                    }

					b_First = true;
                    // col starts at -1 so the first exported column gets index 0, matching its tab
                    // position in the line.
                    int col = -1;
                    // The CRLF goes before each row, so the text never ends with an empty line.
                    result += "\r\n";
					for (int i=0; i<columnStylesInfo.Count; i++)
					{
						Priratec.Windows.Forms.CColumnStyleInfo cs = columnStylesInfo[i];
						if (cs.ColumnState == EColumnState.ReadOnly || cs.ColumnState == EColumnState.Editable)
						{
							if (!b_First)
								result += "\t";
							else
								b_First = false;
							col++;
							if (cs.DataType == EDataType.Text)
							{
                                // Non-empty DateTime values use the grid column's format, or
                                // yyyy-MM-dd when it has none. Empty values and other text fall to
                                // the else branch, which swaps line breaks and tabs for spaces so
                                // the tab and CRLF layout holds.
                                if (cs.DBType==typeof(DateTime)&&dr[cs.ColumnName].ToString().Length > 0)
                                    if (cs.ColumnStyle is CGridDateTimeColumn && !string.IsNullOrEmpty(((CGridDateTimeColumn)cs.ColumnStyle).Format))
                                    {
                                        result += Convert.ToDateTime(dr[cs.ColumnName]).ToString(((CGridDateTimeColumn)cs.ColumnStyle).Format);
                                    }
                                    else
                                    {
                                        result += Convert.ToDateTime(dr[cs.ColumnName]).ToString("yyyy-MM-dd");
                                    }
                                else
								result += dr[cs.ColumnName].ToString().Replace("\r\n", "    ").Replace("\t", " ").Replace("\n", "    ");
                                
                                // Text columns are sorted into the text, date-time and date
                                // builders, which BuildAsposeFile turns into cell styles.
                                if (cs.DBType != typeof(DateTime))
                                {
                                    if (nCountStep < 1)
                                    {
                                        _sbrange1.Append(col + ";");
                                    }
                                }
                                else
                                {
                                    if (nCountStep < 1)
                                    {
                                        if (cs.ColumnStyle is CGridDateTimeColumn&&((CGridDateTimeColumn)cs.ColumnStyle).Format=="yyyy-MM-dd HH:mm:ss")
                                        {
                                            _sbrange3.Append(col + ";");
                                        }
                                        else
                                            _sbrange4.Append(col + ";");
                                    }
                                }
							}
							else if (cs.DataType == EDataType.Decimal)
							{
								string amt = dr[cs.ColumnName].ToString();
                                #region old
                                // AMTN and CST columns, except UP_CST, CST_STD_UNIT and
                                // AMT_WBAColumns entries, are rounded in the text itself and
                                // formatted per column. The module picks the digit count.
                                if ((cs.ColumnName.StartsWith("AMTN")||cs.ColumnName.StartsWith("CST"))
                                    && cs.ColumnName!="UP_CST"&& cs.ColumnName != "CST_STD_UNIT" && !m_AMT_WBAColumns.Contains(cs.ColumnName))
                                {
                                    switch (_module)
                                    {
                                        case ESysModule.ACC:
                                            if (nCountStep < 1)
                                            {
                                                _sbrange.Append(
                                                        col + "," +
                                                        Global.CompHelper.Information.DecimalDigitsInfo.Report.ACC + ";"
                                                );
                                            }
                                            if (!string.IsNullOrEmpty(amt))
                                            {
                                                // Example: with 2 digits, 1234.5 becomes 1234.50.
                                                // The F format adds no thousands separator, because
                                                // that separator comes from the cell style instead.
                                                decimal dcm_amt=CommonHelper.Convert2Decimal(amt);
                                                amt = dcm_amt.ToString("F" + Global.CompHelper.Information.DecimalDigitsInfo.Report.ACC);        
                                            }
                                            break;
                                        case ESysModule.FIX:
                                            if (nCountStep < 1)
                                            {
                                                _sbrange.Append(col + "," +
                                                     Global.CompHelper.Information.DecimalDigitsInfo.Report.FIX + ";");
                                            }
                                            if (!string.IsNullOrEmpty(amt))
                                            {
                                                decimal dcm_amt = CommonHelper.Convert2Decimal(amt);
                                                amt = dcm_amt.ToString("F" + Global.CompHelper.Information.DecimalDigitsInfo.Report.FIX);
                                            }
                                            break;
                                        case ESysModule.INV:
                                            if (nCountStep < 1)
                                            {
                                                _sbrange.Append(
                                                        col + "," +
                                                        Global.CompHelper.Information.DecimalDigitsInfo.Report.INV + ";"
                                                );
                                            }
                                            if (!string.IsNullOrEmpty(amt))
                                            {
                                                decimal dcm_amt = CommonHelper.Convert2Decimal(amt);
                                                amt = dcm_amt.ToString("F" + Global.CompHelper.Information.DecimalDigitsInfo.Report.INV);
                                            }
                                            break;
                                        case ESysModule.MNG:
                                            if (nCountStep < 1)
                                            {
                                                _sbrange.Append(
                                                        col + "," +
                                                        Global.CompHelper.Information.DecimalDigitsInfo.Report.MNG + ";"
                                                );
                                            }
                                            if (!string.IsNullOrEmpty(amt))
                                            {
                                                decimal dcm_amt = CommonHelper.Convert2Decimal(amt);
                                                amt = dcm_amt.ToString("F" + Global.CompHelper.Information.DecimalDigitsInfo.Report.MNG);
                                            }
                                            break;
                                        case ESysModule.MON:
                                            if (nCountStep < 1)
                                            {
                                                _sbrange.Append(col + "," +
                                                    Global.CompHelper.Information.DecimalDigitsInfo.Report.MON + ";");
                                            }
                                            if (!string.IsNullOrEmpty(amt))
                                            {
                                                decimal dcm_amt = CommonHelper.Convert2Decimal(amt);
                                                amt = dcm_amt.ToString("F" + Global.CompHelper.Information.DecimalDigitsInfo.Report.MON);
                                            }
                                            break;
                                        case ESysModule.MRP:
                                            if (nCountStep < 1)
                                            {
                                                _sbrange.Append(col + "," +
                                                   Global.CompHelper.Information.DecimalDigitsInfo.Report.MRP + ";");
                                            }
                                            if (!string.IsNullOrEmpty(amt))
                                            {
                                                decimal dcm_amt = CommonHelper.Convert2Decimal(amt);
                                                amt = dcm_amt.ToString("F" + Global.CompHelper.Information.DecimalDigitsInfo.Report.MRP);
                                            }
                                            break;
                                        case ESysModule.POS:
                                            if (nCountStep < 1)
                                            {
                                                _sbrange.Append(col + "," +
                                                    Global.CompHelper.Information.DecimalDigitsInfo.Report.POS + ";");
                                            }
                                            if (!string.IsNullOrEmpty(amt))
                                            {
                                                decimal dcm_amt = CommonHelper.Convert2Decimal(amt);
                                                amt = dcm_amt.ToString("F" + Global.CompHelper.Information.DecimalDigitsInfo.Report.POS);
                                            }
                                            break;
                                        case ESysModule.TAX:
                                            if (nCountStep < 1)
                                            {
                                                _sbrange.Append(col + "," +
                                                    Global.CompHelper.Information.DecimalDigitsInfo.Report.TAX + ";");
                                            }
                                            if (!string.IsNullOrEmpty(amt))
                                            {
                                                decimal dcm_amt = CommonHelper.Convert2Decimal(amt);
                                                amt = dcm_amt.ToString("F" + Global.CompHelper.Information.DecimalDigitsInfo.Report.TAX);
                                            }
                                            break;
                                        case ESysModule.WAG:
                                            if (nCountStep < 1)
                                            {
                                                _sbrange.Append(col + "," +
                                                    Global.CompHelper.Information.DecimalDigitsInfo.Report.WAG + ";");
                                            }
                                            if (!string.IsNullOrEmpty(amt))
                                            {
                                                decimal dcm_amt = CommonHelper.Convert2Decimal(amt);
                                                amt = dcm_amt.ToString("F" + Global.CompHelper.Information.DecimalDigitsInfo.Report.WAG);
                                            }
                                            break;
                                    }
                                }
                                else
                                {
                                    #region 借方、贷方、本币借方、本币贷方，金额并上采购小数位数
                                    // The columns in this branch keep their raw value and only get
                                    // a format hint. With a currency, or when listed in
                                    // AMT_WBAColumns, an amount is formatted per cell with POI_WBA
                                    // digits. Without a currency, it uses the module's report
                                    // digits for the whole column.
                                    if (cs.ColumnName.StartsWith("AMT") || m_AMT_WBAColumns.Contains(cs.ColumnName))
                                    {
                                        if (nCountStep < 1)
                                        {
                                            if (bCur || m_AMT_WBAColumns.Contains(cs.ColumnName))
                                            {
                                                _sbrange2.Append(nCountStep + "," + col + "," + Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA + ";");
                                            }
                                            else
                                            {
                                                switch (_module)
                                                {
                                                    case ESysModule.ACC:
                                                        _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.Report.ACC + ";");
                                                        break;
                                                    case ESysModule.FIX:
                                                        _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.Report.FIX + ";");
                                                        break;
                                                    case ESysModule.INV:
                                                        _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.Report.INV + ";");
                                                        break;
                                                    case ESysModule.MNG:
                                                        _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.Report.MNG + ";");
                                                        break;
                                                    case ESysModule.MON:
                                                        _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.Report.MON + ";");
                                                        break;
                                                    case ESysModule.MRP:
                                                        _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.Report.MRP + ";");
                                                        break;
                                                    case ESysModule.POS:
                                                        _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.Report.POS + ";");
                                                        break;
                                                    case ESysModule.TAX:
                                                        _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.Report.TAX + ";");
                                                        break;
                                                    case ESysModule.WAG:
                                                        _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.Report.WAG + ";");
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                    else if (cs.ColumnName.StartsWith("QTY"))
                                    {
                                        if (nCountStep < 1)
                                        {
                                            _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + ";");
                                        }
                                    }
                                    else if (cs.ColumnName.StartsWith("TAX"))
                                    {
                                        if (nCountStep < 1)
                                        {
                                            _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.System.POI_TAX + ";");
                                        }
                                    }
                                    else if (cs.ColumnName.StartsWith("UP") || cs.ColumnName == "CST_STD_UNIT")
                                    {
                                        if (nCountStep < 1)
                                        {
                                            _sbrange.Append(col + "," + Global.CompHelper.Information.DecimalDigitsInfo.System.POI_UPR + ";");
                                        }
                                    }
                                }
                                #endregion

								result +=amt;
							}
							else
								result +=dr[cs.ColumnName].ToString();
						}
					}
					nCountStep++;
				}
				#endregion
				// Disposes the copy or, for a large table, the source table itself.
				tbl.Dispose();
			}

			#endregion
            return result;

		}

		/// <summary>
		/// Returns true when the export may proceed, after optionally creating the folder and
		/// deleting an existing file. A name with no file part or no folder part, or any failure
		/// while checking or creating the folder, raises DirectoryNotFoundException for
		/// btnSubmit_Click to report.
		/// </summary>
		private bool CheckLocalFile(string fileName)
		{
			bool pass = true;
			try
			{
				string directoryName = Path.GetDirectoryName(fileName);                
				if ((Path.GetFileName(fileName).Length == 0) || (directoryName.Length == 0))
				{
					throw new DirectoryNotFoundException(Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CEXPORTFORM.DIRECTORYERROR"));
				}

				// The user is asked before the folder is created. Answering No makes the method
				// return false.
				if (!Directory.Exists(directoryName))
				{
					if (CMessageBox.Show(Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CEXPORTFORM.DIRECTORYCREATE")+"(" + directoryName+")", " ",MessageBoxButtons.YesNo) ==DialogResult.Yes)
						Directory.CreateDirectory(directoryName);
					else
						pass = false;
				}

			}
			catch
			{
				// Any failure in the block above, including the exception thrown for an empty
				// name, is rethrown as the same directory error.
				pass = false;
				throw new DirectoryNotFoundException(Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CEXPORTFORM.DIRECTORYERROR"));
			}
			if (File.Exists(fileName))
			{					
				// Overwriting needs confirmation. On Yes the old file is deleted before writing.
				if (CMessageBox.Show(Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CEXPORTFORM.FILEISEXIST"), " ",MessageBoxButtons.YesNo) ==DialogResult.Yes)
					File.Delete(fileName);
				else
					pass = false;
			}	
			return pass;
		}

		/// <summary>
		/// FileMode.Create truncates any existing file. GetBytes emits no byte-order mark, so the
		/// file is raw UTF-8.
		/// </summary>
		private void BuildTxtFile(string fileName, string content)
		{
			using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
                System.Text.Encoding encoding = new System.Text.UTF8Encoding();
				byte[] value = encoding.GetBytes(content);
				fs.Write(value, 0, value.Length);
				fs.Close();
			}
		}
        #region asp.net
        /// <summary>
        /// Builds an Excel number format with num decimals. 0 gives 0, 1 gives 0.0, and 3 gives
        /// 0.000. A negative num gives an empty string.
        /// </summary>
        public string GetDecmailRange(int num)
        {
            string decmailSBOneStr = num == 0 ? "0" : "";
            for (int c = 0; c < num; c++)
            {
                if (string.IsNullOrEmpty(decmailSBOneStr))
                {
                    decmailSBOneStr = "0.0";
                }
                else
                {
                    decmailSBOneStr += "0";
                }
            }
            return decmailSBOneStr;
        }
        /// <summary>
        /// Rebuilds the sheet from the tab-separated text, then applies styles from the _sbrange
        /// builders over the data rows. It depends on GetContent having run first, because each
        /// builder is split on the pipe and its second part is read.
        /// </summary>
        private void BuildAsposeFile(string fileName, string content)
        {
            // Straight double quotes become full-width quotes before cells are written.
            content = content.Replace("\"", "＂");

            Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(); //工作簿
            Aspose.Cells.Worksheet sheet = workbook.Worksheets[0]; //工作表
            Aspose.Cells.Cells cells = sheet.Cells;//单元格

            int posY = 0;
            // Stays -1 only if the row prefix is missing. GetContent always writes one.
            int rowB = -1;
            Dictionary<int, int> ldyAmt = new Dictionary<int, int>();
            Dictionary<int, List<int>> ldyQty = new Dictionary<int, List<int>>();
            List<int> lstText = new List<int>();
            List<int> lstDatetimeType = new List<int>();
            List<int> lstDateType = new List<int>();

            string[] amt = null;
            if (_sbrange != null)
            {
                if (!string.IsNullOrEmpty(_sbrange.ToString().Split('|')[0]))
                {
                    amt = _sbrange.ToString().Split('|')[0].Split(',');
                    rowB = Convert.ToInt32(amt[0]);
                    int rowC = Convert.ToInt32(amt[1]);
                }
                if (!string.IsNullOrEmpty(_sbrange.ToString().Split('|')[1]))
                {
                    // Builds a column-to-digits map. If a column appears twice, its last entry
                    // wins.
                    string[] ldy = _sbrange.ToString().Split('|')[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in ldy)
                    {
                        string[] s2 = s.Split(',');
                        if (s2.Length == 2)
                        {
                            string column = s2[0];
                            string digits = s2[1];
                            ldyAmt[Convert.ToInt32(column)] = Convert.ToInt32(digits);
                        }
                    }
                }
            }
            string[] ldy1 = _sbrange1.ToString().Split('|')[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in ldy1)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    lstText.Add(Convert.ToInt32(s));
                }
            }

            string[] ldy2 = _sbrange2.ToString().Split('|')[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in ldy2)
            {
                string[] s2 = s.Split(',');
                if (s2.Length == 3)
                {
                    string row = s2[0];
                    string column = s2[1];
                    string digits = s2[2];
                    // Keyed by sheet row, so each row keeps only one column. Because hints come
                    // from the first data row only, every key equals rowB.
                    ldyQty[Convert.ToInt32(row) + rowB] = new List<int>(new int[] { Convert.ToInt32(column), Convert.ToInt32(digits) });
                }
            }

            string[] ldy3 = _sbrange3.ToString().Split('|')[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in ldy3)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    lstDatetimeType.Add(Convert.ToInt32(s));
                }
            }
            string[] ldy4 = _sbrange4.ToString().Split('|')[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in ldy4)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    lstDateType.Add(Convert.ToInt32(s));
                }
            }

            // Empty lines are removed here. GetContent produces none, so text line i maps to sheet
            // row i.
            string[] lines = content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            posY = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                int posX = 0;
                string line = lines[i];
                string[] cc = line.Split('\t');
                for (int j = 0; j < cc.Length; j++)
                {
                    // Empty cells stay blank. Text columns are stored as strings so codes keep
                    // their leading zeros. Other cells use the converting overload, so numbers and
                    // dates become typed values.
                    if (cc[j] != "")
                    {
                        if (lstText.Contains(j))
                        {
                            cells[posY, posX + j].PutValue(cc[j]);
                        }
                        else
                        {
                            cells[posY, posX + j].PutValue(cc[j], true);
                        }
                    }
                }
                posY++;
            }

            if (lstText.Count > 0)
            {
                Aspose.Cells.Style style1 = workbook.Styles[workbook.Styles.Add()];
                style1.Number = 49;
                lstText.ForEach(u =>
                {
                    // Styles rows rowB through posY-1 of column u, so the header lines above stay
                    // untouched.
                    Aspose.Cells.Range range = cells.CreateRange(rowB, u, posY - rowB, 1);
                    range.SetStyle(style1);
                });
            }
            if (lstDateType.Count > 0)
            {
                Aspose.Cells.Style style1 = workbook.Styles[workbook.Styles.Add()];
                // Date and date-time formats come from the system settings, not from the grid
                // column.
                style1.Custom = Global.CompHelper.Information.SystemInfo.DATEPATTERN;
                lstDateType.ForEach(u =>
                {
                    Aspose.Cells.Range range = cells.CreateRange(rowB, u, posY - rowB, 1);
                    range.SetStyle(style1);
                });
            }
            if (lstDatetimeType.Count > 0)
            {
                Aspose.Cells.Style style1 = workbook.Styles[workbook.Styles.Add()];
                style1.Custom = Global.CompHelper.Information.SystemInfo.TIMEPATTERN;
                lstDatetimeType.ForEach(u =>
                {
                    Aspose.Cells.Range range = cells.CreateRange(rowB, u, posY - rowB, 1);
                    range.SetStyle(style1);
                });
            }

            if (ldyAmt.Count > 0 || ldyQty.Count > 0)
            {
                // One style is cached per digit count, so columns sharing a precision share a
                // style.
                var decimalDic = new Dictionary<int, Aspose.Cells.Style>();
                foreach (var kv in ldyAmt)
                {
                    if (!decimalDic.ContainsKey(kv.Value))
                    {
                        var style = workbook.Styles[workbook.Styles.Add()];
                        // With thousands separators on, 2 digits gives #,##0.00. With them off it
                        // gives 0.00.
                        style.Custom = chkQty.Checked ? "#,##" + GetDecmailRange(kv.Value) : GetDecmailRange(kv.Value);
                        decimalDic[kv.Value] = style;
                    }
                    var ranged = cells.CreateRange(rowB, kv.Key, posY - rowB, 1);
                    ranged.SetStyle(decimalDic[kv.Value]);

                }
                foreach (var kv in ldyQty)
                {
                    int digits = kv.Value[1];
                    if (!decimalDic.ContainsKey(digits))
                    {
                        var style = workbook.Styles[workbook.Styles.Add()];
                        style.Custom = chkQty.Checked ? "#,##" + GetDecmailRange(digits) : GetDecmailRange(digits);
                        decimalDic[digits] = style;
                    }
                    // Formats only the single cell given by the row and column stored in ldyQty.
                    cells.CreateRange(kv.Key, kv.Value[0], 1, 1).SetStyle(decimalDic[digits]);
                }
            }
            // Saves in the older binary format when the suffix is .xls, and as xlsx otherwise.
            workbook.Save(fileName, new Aspose.Cells.XlsSaveOptions(_excelSuffix == ".xls" ? Aspose.Cells.SaveFormat.Excel97To2003 : Aspose.Cells.SaveFormat.Xlsx));
        }
        #endregion
		/// <summary>
		/// Builds the workbook through Excel automation. The text goes onto the clipboard and is
		/// pasted into the first sheet at A1, with number formats set first. An optional pivot
		/// table is added, the file is saved, and Excel quits. Clipboard content is replaced.
		/// </summary>
		private void BuildExeclFile(string fileName, string content)
		{
            content = content.Replace("\"", "＂");

		    Clipboard.SetDataObject(content);
			
			object missing = System.Reflection.Missing.Value;
			ExcelApplication excel = new ExcelApplication();
			
			Workbooks workbooks = excel.Workbooks;
			_Workbook workbook = workbooks.Add(missing);		
			Sheets worksheets = workbook.Worksheets;
			_Worksheet ws = (_Worksheet)worksheets.get_Item(1);
			Range range = ws.get_Range("A1",missing);
			#region Add Paste Functionality
			// The formats come from the _sbrange builders when the first builder has column
			// entries. Otherwise lstRange marks the text columns.
			if(! string.IsNullOrEmpty(_sbrange.ToString().Split('|')[1]))
			{
				string[] amt = _sbrange.ToString().Split('|')[0].Split(',');
				int rowB = Convert.ToInt32(amt[0]);
				int rowC = Convert.ToInt32(amt[1]);
				string[] ldy = _sbrange.ToString().Split('|')[1].Split(new string[]{";"}, StringSplitOptions.RemoveEmptyEntries);
				foreach (string s in ldy)
				{
					string[] s2 = s.Split(',');
                    if (this.chkQty.Checked)
                    {
                        // Interop Cells are 1-based, so 1 is added to the 0-based column. The rows
                        // run from rowB to rowC.
                        ws.get_Range(ws.Cells[rowB, Convert.ToInt32(s2[0]) + 1], ws.Cells[rowC, Convert.ToInt32(s2[0]) + 1]).NumberFormatLocal = "#,##" + GetDecmailRange(Convert.ToInt32(s2[1]));
                    }
                    else
                    {
                        ws.get_Range(ws.Cells[rowB, Convert.ToInt32(s2[0]) + 1], ws.Cells[rowC, Convert.ToInt32(s2[0]) + 1]).NumberFormatLocal = GetDecmailRange(Convert.ToInt32(s2[1]));
                    }
				}
				string[] ldy1 = _sbrange1.ToString().Split('|')[1].Split(new string[]{";"}, StringSplitOptions.RemoveEmptyEntries);
				foreach (string s in ldy1)
				{
					ws.get_Range(ws.Cells[rowB, Convert.ToInt32(s.Split(',')[0]) + 1], ws.Cells[rowC, Convert.ToInt32(s.Split(',')[0]) + 1]).NumberFormat = "@";
				}
				string[] ldy2 = _sbrange2.ToString().Split('|')[1].Split(new string[]{";"}, StringSplitOptions.RemoveEmptyEntries);
				foreach (string s in ldy2)
				{
					string[] s2 = s.Split(',');
                    if (s2.Length==3)
                        ws.get_Range(ws.Cells[rowB + Convert.ToInt32(s2[0]) + 1, Convert.ToInt32(s2[1]) + 1], ws.Cells[rowB + Convert.ToInt32(s2[0]) + 1, Convert.ToInt32(s2[1]) + 1]).NumberFormatLocal = GetDecmailRange(Convert.ToInt32(s2[2]));
				}
				string[] ldy3 = _sbrange3.ToString().Split('|')[1].Split(new string[]{";"}, StringSplitOptions.RemoveEmptyEntries);
				foreach (string s in ldy3)
				{
					ws.get_Range(ws.Cells[rowB, Convert.ToInt32(s.Split(',')[0]) + 1], ws.Cells[rowC, Convert.ToInt32(s.Split(',')[0]) + 1]).NumberFormat = "yyyy-MM-dd HH:mm:ss";
				}
			}
			else
			{
				// Each stored address pair, such as C1:C13, is set to text format.
				foreach (List<string> lst in lstRange)
				{
					Range ra = ws.get_Range(lst[0],lst[1]);
					ra.NumberFormat = "@";
				}
				
			}					
			#endregion
			// Pastes the clipboard text into the sheet, which splits it into cells on tabs and
			// line breaks.
			ws.Paste(range, false);
			
			if (this.chkPivoteTable.Checked)
			{
				// Counts the lines above the data: company, caption, print headers, plus one, less
				// two without the company lines. For example, with no print headers and the
				// company lines on, this is 3.
				int headerCount = 3 + (_printDocInfo.PrintHeaders != null ? _printDocInfo.PrintHeaders.Length : 0);
                if (!this.bDisCompany)
                {
                    headerCount -= 2;
                }
				// The end row uses the row count of the report table, even when subtotal data is
				// exported.
				int dataRowCount = headerCount + mEditDataSet.Tables[_dataMember].Rows.Count;
				int columnCount = 0;
				if (rdoReportData.Checked)
				{
					columnCount = _columnStylesInfo_Report.Count;
				}
				else if (rdoSubtotalData.Checked)
				{
					columnCount = _columnStylesInfo_Subtotal.Count;
				}
				// Builds an R1C1 source address. With sheet name S, headerCount 3, 10 rows and 5
				// columns it gives S!R3C1:R13C5.
				string sourceRange = ws.Name + "!R"+headerCount+"C1:R"+dataRowCount+"C"+columnCount;
				PivotTable pivotTable = workbook.PivotCaches().Add(XlPivotTableSourceType.xlDatabase, sourceRange).CreatePivotTable("", "PivotTable", true, missing);
                pivotTable.SmallGrid = false;
				((_Worksheet)workbook.ActiveSheet).Name = "PivotTable";
			}

			// Saves to fileName, then closes without saving again and quits Excel.
			workbook.SaveAs(fileName, missing, missing, missing, false, false, XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
			workbook.Close(false, missing, missing);
			excel.Quit();

        }

		

		/// <summary>
		/// Opens the file with the program the shell associates with its extension.
		/// </summary>
		private void RunFile(string fileName)
		{
			System.Diagnostics.Process.Start(fileName);
		}

		/// <summary>
		/// Setting DialogResult closes a modal dialog with Cancel.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// The filter follows the selected type. In new-report mode with the Txt radio checked it
		/// is still the txt filter, unlike in rdoTxt_CheckedChanged.
		/// </summary>
		private void btnFile_Click(object sender, System.EventArgs e)
		{
			if (rdoTxt.Checked)
			{
				fileDialog.Filter = "TXT File|*.txt";
			}
            else if (rdoExcel.Checked)
            {
                fileDialog.Filter = "Excel File|*"+ _excelSuffix;
            }

			if (fileDialog .ShowDialog()== DialogResult .OK)
			{
				txtFileName.Text= fileDialog .FileName ;
			}
		}

		/// <summary>
		/// Replaces the path's extension with txt, or pdf when tagged. For example,
		/// D:\out\ORDERS.xlsx becomes D:\out\ORDERS.txt. Pivot tables are disabled for these types.
		/// </summary>
		private void rdoTxt_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoTxt.Checked)
			{
                string fileType = "txt";
                if (rdoTxt.Tag != null)
                {
                    fileType = rdoTxt.Tag.ToString();
                }
				fileDialog.Filter = fileType + " File|*."+ fileType;
                FileInfo fi = new FileInfo(txtFileName.Text);
                txtFileName.Text = fi.Directory + "\\" + fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length) + "." + fileType;
                chkPivoteTable.Enabled = false;
			}
		}

		/// <summary>
		/// Swaps the extension back to the Excel suffix, so D:\out\ORDERS.txt becomes
		/// D:\out\ORDERS.xlsx, and re-enables the pivot-table option.
		/// </summary>
		private void rdoExcel_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoExcel.Checked)
			{
                fileDialog.Filter = "Excel File|*" + _excelSuffix;
                FileInfo fi = new FileInfo(txtFileName.Text);
                txtFileName.Text = fi.Directory + "\\" + fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length) + _excelSuffix;
                chkPivoteTable.Enabled = true;
			}
		}

        /// <summary>
        /// Both destination radios share this handler. It brings the matching input panel forward
        /// and allows open-at-once only for local files.
        /// </summary>
        private void ExportDir_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoFile.Checked)
            {
                chkOpenAtOnce.Enabled = true;
                chkOpenAtOnce.Checked = true;
                gbFileName.BringToFront();
            }
            else if (rdoKM.Checked)
            {
                chkOpenAtOnce.Enabled = false;
                chkOpenAtOnce.Checked = false;
                panKM.BringToFront();
            }
        }

        /// <summary>
        /// Stores the ID of the chosen folder, not a path, in the read-only box. btnSubmit_Click
        /// passes it to Update.
        /// </summary>
        private void btnKM_Click(object sender, EventArgs e)
        {
            CMFolderShow fd = new CMFolderShow();            
            if (fd.ShowDialog() == DialogResult.OK)
            {
                txtKMPath.Text = fd.folderID;
            }
        }
/// <summary>
/// 调用服务端将文件上传服务器,以采用断点续传的方式
/// </summary>
/// <param name="fileName">本地路径和文件名</param>
/// <param name="folder">选择的文件夹ID</param>
        private void Update(string fileName, string folder)
        {
            try
            {
                // The reader serves only to reach the underlying stream, which the BinaryReader
                // reads raw.
                using (StreamReader sr = new StreamReader(fileName))
                {
                    FileInfo fi = new FileInfo(fileName);
                    string fn = fi.Name;
                    Dictionary<string, object> para = new Dictionary<string, object>();
                    // Phase one registers the file with the server. The returned DataSet carries a
                    // base64 POINTER and the FILE_ID used in the later phases.
                    para["SAVE_FLAG"] = "ADD_FILE1";
                    para["USERID"] = Global.LoginUserHelper.USERID;
                    para["FD_ID"] = folder;
                    para["OLD_FILE_ID"] = null;
                    para["REM"] = fn;
                    para["ENG_REM"] = "";
                    para["FILE_NAME"] = fn;
                    para["VERSION"] = "";
                    para["MEDIA_ID"] = false;
                    para["MEDIA_TIME"] = "";
                    para["MEDIA_REM"] = "";
                    para["IS_SAVE"] = true;

                    PriratecDataSet pds = Priratec.RemotingManagement.Data.CRemotingDataManager.Save("KM.rem", null, para);
                    byte[] pointer = Convert.FromBase64String(pds.ExtendedProperties["POINTER"].ToString());

                    para = new Dictionary<string, object>();
                    // Phase two sends the content chunk by chunk. The same dictionary is reused
                    // with a new OFFSET and base64 FILE_CONTENT each time.
                    para["SAVE_FLAG"] = "ADD_FILE2";
                    para["USERID"] = Global.LoginUserHelper.USERID;
                    para["POINTER"] = pointer;

                    BinaryReader br = new BinaryReader(sr.BaseStream);
                    // Chunks are 102400 bytes each.
                    int iLen = 0x00019000;
                    long subLen = sr.BaseStream.Length;

                    byte[] bData = br.ReadBytes(iLen);
                    int offset = 0;
                    CGuageForm gf = new CGuageForm("上传文件");
                    gf.Minimum = 0;
                    // Sets one gauge step per chunk. A 250000-byte file needs 3 chunks: 102400,
                    // 102400 and 45200.
                    gf.Maximum = Convert.ToInt32(Math.Ceiling((decimal)subLen / iLen));
                    gf.Show(this);
                    try
                    {
                        // Lets the gauge paint once before the loop starts.
                        System.Windows.Forms.Application.DoEvents();
                        // ReadBytes returns an empty array at end of file, which ends the loop. An
                        // empty file sends no chunks.
                        while (bData.Length > 0)
                        {
                            para["OFFSET"] = offset;
                            para["FILE_CONTENT"] = Convert.ToBase64String(bData);

                            Priratec.RemotingManagement.Data.CRemotingDataManager.Save("KM.rem", null, para);
                            // The offset grows by the bytes actually sent, so each chunk's offset
                            // is the total sent before it.
                            offset += bData.Length;

                            bData = br.ReadBytes(iLen);
                            gf.Value += 1;
                        }
                        

                        // Phase three finalizes with the FILE_ID from phase one and the total
                        // size, cast to int.
                        string fileID = pds.ExtendedProperties["FILE_ID"].ToString();
                        para = new Dictionary<string, object>();
                        para["SAVE_FLAG"] = "ADD_FILE3";
                        para["USERID"] = Global.LoginUserHelper.USERID;
                        para["FILE_ID"] = fileID;
                        para["OLD_FILE_ID"] = null;
                        para["FILE_SIZE"] = (int)subLen;
                        para["IS_SAVE"] = true;
                        para["TYPE"] = null;
                        pds = Priratec.RemotingManagement.Data.CRemotingDataManager.Save("KM.rem", null, para);
                    }
                    catch (Exception em)
                    { throw em; }
                    finally
                    {
                        // The gauge closes whether the upload succeeds or fails.
                        gf.Close();
                    }

                    sr.Close();
                }
            }
            catch (Exception em)
            {
                // The error is shown here and then rethrown, so btnSubmit_Click shows a second
                // message and skips the success message.
                Priratec.Windows.Forms.CMessageBox.Show(em.Message);
                throw;
            }
        }        


	}

}
