/*
 * Shows a dialog that lists document numbers in a grid and lets the user preview, print, email or
 * export the selected ones through a chosen report template. The grid is bound to a DataSet whose
 * table "YHY" holds one row per number, with SEL set to "T" when the row is picked. Every action
 * reads that shared table. The constructors fill it from a single number, an array, a DataTable or
 * the owner control, and SetAcInfo loads the template list into _dsModId and seeds the first rows.
 * Search, advanced search and BindData later rebuild the rows. Printing checks for earlier prints
 * and builds a "DT_BIL" table of numbers for the report service; Type_id, taken from the template
 * row, decides which report library's document type each result is cast to for printing and
 * export.
 */
using System;

using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.Design;
using System.Data;
using Priratec.RemotingManagement.Data;
using System.Diagnostics;
using System.IO;
using DataDynamics.ActiveReports.Export.Xls;
using Priratec.Common.CommonHelper;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CMPrintMng 系统打印选择窗体
    /// </summary>
    public class CMPrintMng : CMForm
    {
        #region Controls and Components

        /// <summary>
        /// Group box wrapping the template selector row (labAcId, txtMod, lbAcRem).
        /// </summary>
        private CGroupBox gbxBilInfo;
        private CLabel labAcId;

        private CGroupBox gbxSearch;
        private CButtonXP btnSearch;
        private CLabel cLabel1;
        private CButtonXP btnPrint;
        private CButtonXP btnView;
        /// <summary>
        /// Print-flag filter: when checked, GetBilListSql lists only numbers whose PRT_SW is 'Y' or
        /// 'T'; when unchecked, only those that are null, 'N' or 'F'. It is hidden when IsPrintLog
        /// is false.
        /// </summary>
        private CCheckBox chkPtnSw;
        /// <summary>
        /// End of the search date range; GetBilListSql adds one day and uses it as an exclusive
        /// upper bound.
        /// </summary>
        private CDateTimePicker txtEndDate;
        private CDateTimePicker txtBeginDate;

        private CPanel pnlTop;
        private CPanel pnlMiddle;
        private CPanel pnlBilInfo;
        private CPanel pnlSearch;
        private CPanel pnlCtrl;
        private CButtonXP btnClose;
        private PrintDialog printDialog1;
        /// <summary>
        /// Passed negated as the first argument of every interactive Print call, so when it is
        /// checked documents go to the default printer with no print dialog.
        /// </summary>
        private CCheckBox chkPrinterSetting;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Merge switch: when checked, all selected numbers are joined with ';' into one DT_BIL row
        /// and sent as ISMERGE "T", so the report service builds a single document for the whole
        /// set.
        /// </summary>
        private CCheckBox chkMergeBil;
        private CButtonXP btnEmail;
        private CTabControl cTabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private CPanel cPanel1;
        private TableLayoutPanel tableLayoutPanel4;
        private CPanel cPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private CLabel cLabel2;
        private CTextBox txtFilePath;
        private TableLayoutPanel tableLayoutPanel5;
        private CCheckBox cCheckBox1;
        private CLabel cLabel3;
        private CTextBox cTextBox2;
        private CButtonXP btnGetPath;
        private CLabel cLabel4;
        private FlowLayoutPanel flowLayoutPanel1;
        private CButtonXP btnExport;
        private FolderBrowserDialog folderBrowserDialog1;
        private CCheckBox cbOpen;
        private FlowLayoutPanel flowLayoutPanel2;
        private CLabel cLabel5;
        private CRadioButton cbWord;
        private CRadioButton cbExcel;
        private CRadioButton cbPdf;
        /// <summary>
        /// Holds the current template id (MOD_ID). Load makes its text box read-only, so the id
        /// changes only through the constructor presets, SetAcInfo or the picker opened by
        /// txtMod_ButtonClick.
        /// </summary>
        private CTextBox4Button txtMod;
        /// <summary>
        /// Grid over the "YHY" table; its DataSource DataSet is the state shared by every button
        /// handler in the form.
        /// </summary>
        private CDataGrid cDataGrid1;
        private CLabel lbAcRem;
        private CButtonXP btnCustomDesign;
        private CCheckBox cCheckBox2;
        private FlowLayoutPanel flowLayoutPanel3;
        private CLabel cLabel7;
        /// <summary>
        /// Chooses the export file name layout: index 0 gives "number customer", any other index
        /// gives "date customer number".
        /// </summary>
        private CComboBox txt_filenametype;
        private CButtonXP btnAdvSearch;
        /// <summary>
        /// Designer container; Dispose releases it along with the form.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 是否记录打印日志
        /// </summary>
        public bool IsPrintLog
        {
            // When false, GetBilListSql hides chkPtnSw and adds no PRT_SW condition to the search
            // SQL.
            get { return m_IsPrintLog; }
            set { m_IsPrintLog = value; }
        }

        /// <summary>
        /// Public entry that runs the same path as the Print button, including the repeat-print
        /// check and the background-thread hand-off.
        /// </summary>
        public void print(object sender, EventArgs e)
        {
            btnPrint_Click(sender, e);
        }
        /// <summary>
        /// 设定默认打印机
        /// </summary>
        public bool SetDefaultPrinter
        {
            // Write-only; true means printing skips the print dialog, because Print receives the
            // negated check state.
            set { this.chkPrinterSetting.Checked = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Upper-cased current UI language; SetAcInfo and txtMod_ButtonClick compare it with
        /// "ZH-TW" and "EN-US" to choose the remark column.
        /// </summary>
        string language = "";
        /// <summary>
        /// Name of the number field in the document table. GetBilListSql and GetIsPrinted overwrite
        /// it on every call, and it is used for the SELECT and the ORDER BY.
        /// </summary>
        string sBilNo = "";
        /// <summary>
        /// Program code that keys ArptHelper.GetBilSettings. It also selects the program-specific
        /// columns, the template lookup in GetModId and the load-time row fill.
        /// </summary>
        string sPgm = "";
        /// <summary>
        /// Single number passed to a constructor; SetAcInfo seeds it as a selected grid row, and
        /// the email and print handlers compare against it.
        /// </summary>
        string sPrintNo = "";
        private string _langId = "";
        /// <summary>
        /// Defaults to true, so the print-flag filter applies unless a caller turns it off through
        /// IsPrintLog.
        /// </summary>
        private bool m_IsPrintLog = true; //记录是否记录打印日志
        /// <summary>
        /// Set when the owner's PGM starts with "FORM_DEF_". SetAcInfo then sends no list SQL,
        /// leaves the grid empty and disables both search buttons.
        /// </summary>
        private bool _isCustomBill = false;         //是否自定义表单
        /// <summary>
        /// Key control of the owner form. It supplies the advanced query window and the single edit
        /// row that SetAcInfo reads the date and customer from.
        /// </summary>
        private CHBKEY _chbKey = null;
        /// <summary>
        /// Template list returned by SetAcInfo. Table 0 holds MOD_ID, remark columns and, when
        /// present, TYPE_ID; txtMod_ButtonClick reuses it for the picker.
        /// </summary>
        private PriratecDataSet _dsModId;
        /// <summary>
        /// Caller-supplied current row; Load copies its CUS_NO and BIL_TYPE into the first grid row
        /// for the programs that need a per-supplier template.
        /// </summary>
        private DataRow _dataRow;
        #region 构造函数
        /// <summary>
        /// 根据程序名获取对应的报表打印
        /// </summary>
        /// <param name="Pgm">程序名</param>
        /// <param name="bilNo">单据编号</param>
        public CMPrintMng(string Pgm,string bilNo)
        {
            // Controls must exist before any step below. GetLanguage must run before SetAcInfo,
            // which maps the language to a remark column, and ArptInit must set the field names
            // before SetAcInfo builds its SQL.
            InitializeComponent();
            this.sPgm = Pgm;
            this.sPrintNo = bilNo;
            GetLanguage();
            ArptInit(this.sPgm);
            this.SetAcInfo();
            // Puts the desktop folder in the export path box; Load later replaces it with the
            // saved PRN_EXP_PATH setting.
            this.SetDefaultPath();
        }
        public CMPrintMng(string Pgm, string bilNo,DataTable _dt)
        {
            InitializeComponent();
            this.sPgm = Pgm;
            this.sPrintNo = bilNo;
            GetLanguage();
            ArptInit(sPgm);
            SetAcInfo();
            SetDefaultPath();
            // An empty or null table leaves the grid exactly as SetAcInfo set it up.
            if(_dt != null && _dt.Rows.Count > 0)
            {
                DataSet _ds = this.cDataGrid1.DataSource as DataSet;
                // CreateTable_YHY clears the DataSet, so any row SetAcInfo added for bilNo is
                // dropped and only the numbers from _dt's "NO" column remain. When the grid had no
                // DataSource yet, the ref call creates a fresh DataSet.
                CreateTable_YHY(ref _ds, Pgm);
                DataRow _drNew;
                foreach (DataRow dr in _dt.Rows)
                {
                    _drNew = _ds.Tables["YHY"].NewRow();
                    _drNew["SEL"] = "F";
                    _drNew["TITLE"] = dr["NO"];
                    _ds.Tables["YHY"].Rows.Add(_drNew);
                }
                // Every row added above starts at "F"; this pass marks them all "T", so everything
                // passed in is preselected.
                for (int i = 0; i < _ds.Tables["YHY"].Rows.Count; i++)
                {
                    _ds.Tables["YHY"].Rows[i]["SEL"] = "T";
                }
                this.cDataGrid1.DataMember = "YHY";
                this.cDataGrid1.RefreshDBGrid(_ds);
                this.cDataGrid1.AllowNew(false);
            }
        }
        /// <summary>
        /// 根据窗体名和单据编号生成打印窗体
        /// </summary>
        /// <param name="usc">窗体</param>
        /// <param name="bilNo">单据编号</param>
        public CMPrintMng(CUserControl usc, string bilNo)
        {
            InitializeComponent();
            if (usc != null)
            {
                // Offline mode switches every data call in this form from the remote services to
                // the local server services and skips the online repeat-print checks.
                this._offlineMode = usc.OfflineMode;
                this.m_OwnerUserControl = usc;
                this.sPgm = usc.PGM;
                // These two menus preset a template id from the company properties before
                // SetAcInfo runs. SetAcInfo then keeps it and only looks up its remark, unless an
                // ACMOD default overrides it.
                if (m_OwnerUserControl.MenuID == "INVPOAGREE")
                {
                    this.txtMod.Text = Convert.ToString(CompHelper.Information.DRP_Prop["PO_MOB_ID"]);
                }
                if (m_OwnerUserControl.MenuID == "INVTWAGREE")
                {
                    this.txtMod.Text = Convert.ToString(CompHelper.Information.DRP_Prop["TW_MOB_ID"]);
                }
                // The prefix is stripped so GetBilSettings and the report calls see the plain
                // program code, while _isCustomBill records that the owner was a custom form.
                if (this.sPgm.StartsWith("FORM_DEF_"))
                {
                    this.sPgm = this.sPgm.Replace("FORM_DEF_", "");
                    this._isCustomBill = true;                    
                }
                this.sPrintNo = bilNo;
                GetLanguage();
                // Runs after the prefix strip, so field names come from the plain program's
                // settings.
                ArptInit(this.sPgm);
                if (usc.KeyControl != null)
                {

                    // A key control that is a CBaseKEY but not a CHBKEY leaves _chbKey null, and
                    // btnAdvSearch_Click then returns at once.
                    if (usc.KeyControl is CBaseKEY)                   
                    {
                        CHBKEY arptKey = usc.KeyControl as CHBKEY;
                        if (arptKey != null)
                        {
                            this._chbKey = arptKey;                            
                        }
                    }
                }
                else
                {
                    // With no key control there is no query window to open, so advanced search is
                    // switched off.
                    btnAdvSearch.Enabled = false;
                }
                this.SetAcInfo();
                this.SetDefaultPath();
                // Web container owners get BIL_DD and CUS_NAME hidden with zero width, so the grid
                // shows only the select flag and number.
                if (usc is WebContainer)
                {
                    this.cDataGrid1.ColumnStylesInfo["BIL_DD"].ColumnStyle.Visible = false;
                    this.cDataGrid1.ColumnStylesInfo["BIL_DD"].ColumnStyle.Width = 0;

                    this.cDataGrid1.ColumnStylesInfo["CUS_NAME"].ColumnStyle.Visible = false;
                    this.cDataGrid1.ColumnStylesInfo["CUS_NAME"].ColumnStyle.Width = 0;
                    // For these programs, and for custom-form menus, both search buttons are
                    // disabled, so the rows seeded at construction are the only ones the user can
                    // act on.
                    if (this.sPgm == "PRDFA" || this.sPgm == "DRPYH" || this.sPgm == "DRPYISHOW" || this.sPgm == "DRPYI_NP" || this.sPgm == "DRPYHB")
                    {
                        this.btnAdvSearch.Enabled = false;
                        this.btnSearch.Enabled = false;
                    }
                    else if (usc.MenuID.StartsWith("FORM_DEF"))
                    {
                        this.btnAdvSearch.Enabled = false;
                        this.btnSearch.Enabled = false;
                    }
                }

            }
            else
            {
                // A null owner only shows this message; the form stays at designer defaults with
                // no program code, template list or rows.
                CMessageBox.Show("The parameter [usc] can not be null!");
            }
        }
        /// <summary>
        /// 根据窗体名和单据编号生成打印窗体
        /// </summary>
        /// <param name="usc">窗体</param>
        /// <param name="bilNo">单据编号</param>
        public CMPrintMng(CUserControl usc, string bilNo, string printAud, string bilNoAudFlag)
        {
            InitializeComponent();
            if (usc != null)
            {
                this._offlineMode = usc.OfflineMode;
                this.m_OwnerUserControl = usc;
                this.sPgm = usc.PGM;
                this.sPrintNo = bilNo;
                GetLanguage();
                // Both audit flags are stored before ArptInit and SetAcInfo. SetAcInfo skips
                // seeding bilNo only when printAud is "T" and bilNoAudFlag is "F", and
                // GetBilListSql reads _audFlag for MF_TJ.
                this._bilNoAudFlag = bilNoAudFlag;
                this._audFlag = printAud;
                ArptInit(this.sPgm);
                // Unlike the two-argument owner constructor, this one leaves advanced search
                // enabled when the key control is null; btnAdvSearch_Click then does nothing
                // because _chbKey stays null.
                if (usc.KeyControl != null)
                {
                    if (usc.KeyControl is CBaseKEY)
                    {
                        CHBKEY arptKey = usc.KeyControl as CHBKEY;
                        if (arptKey != null)
                        {
                            this._chbKey = arptKey;
                        }
                    }
                }
                this.SetAcInfo();
                this.SetDefaultPath();
            }
            else
            {
                CMessageBox.Show("The parameter [usc] can not be null!");
            }
        }       
        /// <summary>
        /// 根据单据编号数组批量打印单据
        /// </summary>
        /// <param name="pgm">程序名</param>
        /// <param name="bilNos">单据编号数组</param>
        public CMPrintMng(string pgm, string[] bilNos)
        {
            InitializeComponent();
            this.sPgm = pgm;
            // SetAcInfo adds one unselected row per array entry and then selects only the first
            // row.
            this.sPrintNos = bilNos;
            GetLanguage();
            ArptInit(this.sPgm);
            this.SetAcInfo();
            this.SetDefaultPath();
        }
        #endregion

        /// <summary>
        /// Releases the designer components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Code

        /// <summary>
        /// "T" suppresses the seeded bilNo row when _bilNoAudFlag is "F", and for MF_TJ it limits
        /// searches to AUD_FLAG = 'T'.
        /// </summary>
        public string _audFlag = "F";
        /// <summary>
        /// Set only by the array constructor; SetAcInfo turns each entry into a grid row.
        /// </summary>
        string[] sPrintNos;
        private string _bilNoAudFlag = "F";

        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            // No CHBKEY key control means no query window, so the click is ignored.
            if (this._chbKey == null) return;
            CHBFindFormV20 form = this._chbKey.FindFormV20;
            if (form.PropertyDataHelper == null)
            {
                // Reinitialises the shared query window when it has no property data yet.
                this._chbKey.HBFindFormV20_ReInit(form);
            }
            try
            {
                form.MultiSelect = true;
                form.AutoRefresh = true;
                // Removing before adding keeps exactly one subscription, because the query window
                // belongs to the key control and outlives repeated clicks.
                form.MultiSelectDataLoad -= new EventHandler(_queryForm_DataLoad);
                form.MultiSelectDataLoad += new EventHandler(_queryForm_DataLoad);
                // While the dialog is open, each multi-select load raises MultiSelectDataLoad,
                // which routes the query result into BindData.
                form.ShowDialog();
            }
            finally
            {
                // The finally block turns multi-select off again even if ShowDialog throws, so
                // other users of the shared query window get single selection back.
                form.MultiSelect = false;
            }
        }
        /// <summary>
        /// Customer number read from the owner's edit row by SetAcInfo; btnEmail_Click passes it on
        /// only when exactly that seeded number is the single selection.
        /// </summary>
        public string _cusNo = "";
        private string _cusNoField = "";
        /// <summary>
        /// Read by cDataGrid1_AfterRefresh: while false, the CUS_NAME column is hidden with zero
        /// width. Searches and binds set it when the result has CUS_NAME, and Load resets it.
        /// </summary>
        private bool _enableCUS_NAME = false; //界面是否显示客户名称
        /// <summary>
        /// Set as soon as a print passes the repeat check, before the background print has run, so
        /// HasPrint reports an attempt and not a finished job.
        /// </summary>
        private bool bHasPrint = false;//是否已打印
        /// <summary>
        /// 客户编号在Word页面标签字段
        /// </summary>
        public string cusNoField
        {
            // Name of the customer field in the document table. A non-empty value makes
            // GetBilListSql add a CUS_NAME subquery, and it enables the customer-bound role filter
            // and the customer lookup in SetAcInfo.
            get { return this._cusNoField; }
            set { this._cusNoField = value; }
        }
        private string _bil_DDField = "";
        /// <summary>
        /// 单据日期在Word页面标签字段
        /// </summary>
        public string bil_ddField
        {
            // Name of the date field. BindData reads it from query results, and SetAcInfo copies
            // it from the edit row into BIL_DD.
            get { return this._bil_DDField; }
            set { this._bil_DDField = value; }
        }
        private string _bil_NoField = "";
        /// <summary>
        /// 单据编号在Word页面标签字段
        /// </summary>
        public string BIL_NOField
        {
            // Name of the number field. BindData reads it from each query-window row to fill
            // TITLE.
            get { return this._bil_NoField; }
            set { this._bil_NoField = value; }
        }
        /// <summary>
        /// 界面额外过滤条件
        /// </summary>
        private string m_otherWhere = "";
        /// <summary>
        /// 界面额外过滤条件
        /// </summary>        
        public string otherWhere
        {
            // Appended verbatim after the group filter in GetBilListSql, so a caller must supply a
            // leading " AND ".
            get { return this.m_otherWhere; }
            set { this.m_otherWhere = value; }
        }       
        /// <summary>
        /// 当前单据数据行
        /// </summary>
        public DataRow dataRow
        {
            // Used only by Load, for the programs that carry CUS_NO, BIL_TYPE and BIL_ID columns.
            get { return this._dataRow; }
            set { this._dataRow = value; }
        }

        void _queryForm_DataLoad(object sender, EventArgs e)
        {
            // Only results from the query window are merged; any other sender is ignored.
            if (sender is CHBFindFormV20)
            {
                this.BindData(((CHBFindFormV20)sender).QueryWinDS);
            }
        }

        /// <summary>
        /// Keeps one table "YHY" in the given DataSet and empties all of its rows before each
        /// rebuild. The ref parameter lets a null grid source be replaced by a new DataSet that the
        /// caller then binds.
        /// </summary>
        private void CreateTable_YHY(ref DataSet yhyDataSet,string pgm)
        {
            if (yhyDataSet == null)
            {
                yhyDataSet = new DataSet();
            }
            // Clear removes rows from every table but keeps the schema, so the table is created
            // only once per DataSet.
            yhyDataSet.Clear();
            if (!yhyDataSet.Tables.Contains("YHY"))
            {
                DataTable dt = new DataTable("YHY");
                dt.Columns.Add("SEL", typeof(string));
                dt.Columns.Add("TITLE", typeof(string));
                dt.Columns.Add("BIL_DD", typeof(DateTime));
                dt.Columns.Add("CUS_NAME", typeof(string));
                // Checks the field sPgm and not the pgm parameter. For DRPPC, DRPPO, MRPBE,
                // DRPTIWIN, DRPTI and MRPBF the table gets seven columns (adding CUS_NO, BIL_TYPE,
                // BIL_ID), which GetModId needs; any other program gets four.
                if(sPgm == "DRPPC"|| sPgm == "DRPPO" || sPgm == "MRPBE"||sPgm == "DRPTIWIN"||sPgm=="DRPTI"||sPgm == "MRPBF")
                {
                    dt.Columns.Add("CUS_NO", typeof(string));
                    dt.Columns.Add("BIL_TYPE", typeof(string));
                    dt.Columns.Add("BIL_ID", typeof(string));
                }
                yhyDataSet.Tables.Add(dt);
            }
        }

        /// <summary>
        /// Loads query-window rows into the grid as selected rows. An empty or missing result
        /// leaves the grid untouched.
        /// </summary>
        private void BindData(DataSet _ds)
        {
            if (_ds != null && _ds.Tables.Count > 0)
            {
                DataTable dt = _ds.Tables[0];

                DataSet _ds1 = (DataSet)this.cDataGrid1.DataSource;
                // The clear here means the grid shows only this result and not what was listed
                // before.
                CreateTable_YHY(ref _ds1, sPgm);
                if (dt.Columns.Contains("CUS_NAME")) //界面显示客户名称
                {
                    // A result carrying CUS_NAME makes the column visible on the next refresh; the
                    // flag is never turned off here.
                    this._enableCUS_NAME = true;
                }
                foreach (DataRow dr in dt.Rows)
                {
                    // Collapses repeated numbers in the result: the first occurrence adds a row,
                    // and later ones only make sure that row is selected.
                    DataRow[] _dr = _ds1.Tables[0].Select("TITLE='" + dr[_bil_NoField].ToString() + "'");
                    if (_dr.Length == 0)
                    {
                        DataRow drNew = _ds1.Tables[0].NewRow();
                        drNew["SEL"] = "T";
                        drNew["TITLE"] = dr[_bil_NoField];
                        if (dt.Columns.Contains(this.bil_ddField))
                        {
                            if (!string.IsNullOrEmpty(dr[this.bil_ddField].ToString()))
                            {
                                // Stored as text in the date pattern of the system settings; the
                                // DataTable converts it back into the DateTime column.
                                drNew["BIL_DD"] = Convert.ToDateTime(dr[this.bil_ddField]).ToString(CompHelper.Information.SystemInfo.DATEPATTERN);
                            }
                        }
                        if (_enableCUS_NAME)
                            drNew["CUS_NAME"] = dr["CUS_NAME"].ToString();
                        _ds1.Tables[0].Rows.Add(drNew);
                    }
                    else
                    {
                        if (_dr[0]["SEL"].ToString() != "T")
                        {
                            _dr[0]["SEL"] = "T";
                        }
                    }
                }
                this.cDataGrid1.DataMember = "YHY";
                this.cDataGrid1.RefreshDBGrid(_ds1);
                this.cDataGrid1.AllowNew(false);
            }
        }
               
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Runs the SQL from GetBilListSql, so the date range, print flag and filters on the
            // form at click time decide what appears.
            DataTable dt = this.GetBilList();
            DataSet _ds = new DataSet();
            // A new DataSet replaces the grid source, so earlier rows and selections are
            // discarded.
            CreateTable_YHY(ref _ds, this.sPgm);
            DataTable dtNew = _ds.Tables[0];
            if (dt.Columns.Contains("CUS_NAME")) //界面显示客户名称
            {
                this._enableCUS_NAME = true;
            }
            foreach (DataRow dr in dt.Rows)
            {
               
                DataRow drNew = dtNew.NewRow();
                drNew["SEL"] = "F";//默认未选
                // The first result column is the number, as GetBilListSql always selects the
                // number field first.
                drNew["TITLE"] = dr[0].ToString();
                if (_enableCUS_NAME)
                    drNew["CUS_NAME"] = dr["CUS_NAME"];
                // Indexes 2 to 4 rely on the column order GetBilListSql produces: number,
                // CUS_NAME, CUS_NO, BIL_TYPE, BIL_ID, and then BIL_DD.
                if (sPgm == "DRPPC" || sPgm == "DRPPO" || sPgm == "MRPBE"||sPgm == "DRPTIWIN"||sPgm == "DRPTI"||sPgm == "MRPBF")
                {
                    drNew["CUS_NO"] = dr[2].ToString();
                    drNew["BIL_TYPE"] = dr[3].ToString();
                    drNew["BIL_ID"]  = dr[4].ToString();
                }
                if (dt.Columns.Contains("BIL_DD"))
                {
                    if (!string.IsNullOrEmpty(dr["BIL_DD"].ToString()))
                    {
                        drNew["BIL_DD"] = Convert.ToDateTime(dr["BIL_DD"]).ToString(CompHelper.Information.SystemInfo.DATEPATTERN);
                    }
                }
                if (dt.Columns.Contains("CUS_NAME")) //界面显示客户名称
                {
                    drNew["CUS_NAME"] = dr["CUS_NAME"].ToString();
                }
                dtNew.Rows.Add(drNew);
            }
            // Only the first row of a new search is preselected; the others stay "F" until the
            // user ticks them.
            if (dtNew.Rows.Count > 0)
            {
                dtNew.Rows[0]["SEL"] = "T";
            }
            this.cDataGrid1.DataMember = "YHY";
            this.cDataGrid1.RefreshDBGrid(_ds);
            this.cDataGrid1.AllowNew(false);
        }

        /// <summary>
        /// 关闭当前系统窗体
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose is also the CancelButton, so Esc closes the form through the same handler.
            this.Close();
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            // GetModId shows its own message and returns null when a template-per-supplier program
            // has no selected row, so nothing is started.
            if (!string.IsNullOrEmpty(this.GetModId()))
            {
                // The STA thread only calls Invoke, which marshals PreviewBil back onto the UI
                // thread and blocks the helper until it returns. The work itself runs on the
                // form's thread.
                System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(delegate { this.Invoke(new MethodInvoker(PreviewBil)); }));
                t.SetApartmentState(System.Threading.ApartmentState.STA);
                t.Start();
            }
        }
        private bool _offlineMode = false;

        private CUserControl m_OwnerUserControl = null;
        /// <summary>
        /// 所属的USER CONTROL
        /// </summary>
        public CUserControl OwnerUserControl
        {
            get
            {
                return this.m_OwnerUserControl;
            }
            set
            {
                this.m_OwnerUserControl = value;
            }
        }

        /// <summary>
        /// 是否已打印
        /// </summary>
        public bool HasPrint
        {
            get { return this.bHasPrint; }
        }

        /// <summary>
        /// 打印按钮事件--是否判断已打印过
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            //是否重复打印
            bool bIsPrint = true;
            
            // Only online mode checks earlier prints; offline printing never stops here.
            if (!this._offlineMode)
            {
                DataSet _ds;
                _ds = this.cDataGrid1.DataSource as DataSet;
                if (_ds == null || _ds.Tables.Count <= 0) return;
                for (int i = 0; i < _ds.Tables["YHY"].Rows.Count; i++)
                {
                    // The first selected number that GetIsPrinted reports as printed shows the
                    // warning and cancels the whole print, including the other selected numbers.
                    if (_ds.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        //检查是否已经打印过
                        if (this.GetIsPrinted(_ds.Tables["YHY"].Rows[i]["TITLE"].ToString()))
                        {
                            CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.MSG.CTRL_PRT"]);
                            bIsPrint = false;
                            break;
                        }
                    }
                }
            }
            

            if (bIsPrint)
            {
                // Marked before the template check and the thread start, so HasPrint is true even
                // if GetModId then returns null.
                this.bHasPrint = true;
                if (!string.IsNullOrEmpty(this.GetModId()))
                {
                    // Same hand-off as preview: PrintBil runs on the UI thread through Invoke,
                    // started from an STA helper thread.
                    System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(delegate { this.Invoke(new MethodInvoker(PrintBil)); }));
                    t.SetApartmentState(System.Threading.ApartmentState.STA);
                    t.Start();

                    if (!string.IsNullOrEmpty(this.sPrintNo))
                    {
                        // Any number containing "EK" gets MF_CASN_SK.PRT_SW set to 'T' through the
                        // local query service. This runs right after the thread is started,
                        // without waiting for PrintBil's result.
                        if (this.sPrintNo.Contains("EK"))
                        {
                            ///客供料销退单 更新打印标识
                            string sSql = "UPDATE MF_CASN_SK SET PRT_SW='T' WHERE SK_NO='" + sPrintNo.Replace("'", "''") + "'";
                            Dictionary<string, object> args = new Dictionary<string, object>();
                            args.Add("SQLSTRING", sSql);
                            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Priratec.LocalServer.QuerySvc,LocalServer", args);
                        }
                    }
               
                }
            }
        }
        /// <summary>
        /// 系统语言
        /// </summary>
        private void GetLanguage()
        {
            // Upper-casing keeps language comparisons stable; _langId is the id form passed to the
            // report services.
            language = LanguageHelper.CurrentLanguage.ToUpper();
            _langId = LanguageHelper.CurrentLangID;
        }

        /// <summary>
        /// 单据打印
        /// </summary>
        public void PrintBil()
        {
            // Rejects an empty grid only. A grid with rows but none selected still continues, and
            // in merge mode it produces one DT_BIL row with an empty number.
            DataSet _ds = this.cDataGrid1.DataSource as DataSet;
            if (_ds == null || !_ds.Tables.Contains("YHY") || _ds.Tables["YHY"].Rows.Count == 0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);//请选择至少一份单据
                return;
            }
            string sBilNoHasPrint = "";
            // Table, number field and ID field/value from the program settings drive both the
            // already-printed check and the print-flag update.
            ArptHelper.ArptBil argsBil = ArptHelper.GetBilSettings(this.sPgm);
            string sBilTableName = argsBil.Bil_Table;
            string sBilIDFieldName = argsBil.Bil_No_Field;
            string sBilPrintName = "PRT_SW";
            

            /* dt用于保存需要打印的单据列表 */
            DataTable dt = new DataTable("DT_BIL");
            dt.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            if (this._offlineMode)
            {
                dt.ExtendedProperties["OFFLINE_MODE"] = "T";
            }
            dt.ExtendedProperties["BIL_TABLE"] = argsBil.Bil_Table;
            dt.ExtendedProperties["BIL_ID_FIELD"] = argsBil.Bil_ID_Field;
            dt.ExtendedProperties["BIL_ID_VALUE"] = argsBil.Bil_ID_Value;
            dt.ExtendedProperties["BIL_NO_FIELD"] = argsBil.Bil_No_Field;
            //POS收银单打印后不更新打印人
            if (argsBil.Bil_Table == "MF_POSJB")
            {
                // An empty HAS_PRT_USR is sent for MF_POSJB only.
                dt.ExtendedProperties["HAS_PRT_USR"] = "";
            }
            if (this.chkMergeBil.Checked ) /* 一张单 */
            {
                string s = "";
                #region 一张单
                // Selected numbers are split in two. Numbers printed before (online only) go into
                // sBilNoHasPrint, and the rest are joined with ';' into s. For example, A001 and
                // A002 selected with A002 already printed gives s "A001" and sBilNoHasPrint
                // "A002".
                for (int t = 0; t < _ds.Tables["YHY"].Rows.Count; t++)
                {
                    if (_ds.Tables["YHY"].Rows[t]["SEL"].ToString() == "T")
                    {
                        //20101029 modi 联机情况下如果单据已经打印则单据编号放入到提示信息中显示
                        if (!this._offlineMode && CommonHelper.HasPrint(argsBil.Bil_ID_Value,sBilIDFieldName, _ds.Tables["YHY"].Rows[t]["TITLE"].ToString(), sBilTableName, sBilPrintName))
                        {
                            if (sBilNoHasPrint.Length > 0)
                            {
                                sBilNoHasPrint = sBilNoHasPrint + ";";
                            }
                            sBilNoHasPrint = sBilNoHasPrint + _ds.Tables["YHY"].Rows[t]["TITLE"].ToString();
                        }
                        else //20101029 modi 如果联机下未打印或者离线则把单据编号放入到 dt中
                        {
                            if (s.Length > 0)
                            {
                                s = s + ";";
                            }
                            s = s + _ds.Tables["YHY"].Rows[t]["TITLE"].ToString();
                        }
                    }
                }
                DataRow dr = dt.NewRow();
                dr["BIL_NO"] = s; 
                dt.Rows.Add(dr);
                #endregion
            }
            else
            {
                // Without merging, each selected number that was not printed before becomes its
                // own DT_BIL row and its own document.
                for (int t = 0; t < _ds.Tables["YHY"].Rows.Count; t++)
                {
                    if (_ds.Tables["YHY"].Rows[t]["SEL"].ToString() == "T")
                    {
                        if (!this._offlineMode && CommonHelper.HasPrint(argsBil.Bil_ID_Value,sBilIDFieldName, _ds.Tables["YHY"].Rows[t]["TITLE"].ToString(), sBilTableName, sBilPrintName))
                        {
                            if (sBilNoHasPrint.Length > 0)
                            {
                                sBilNoHasPrint = sBilNoHasPrint + ";";
                            }
                            sBilNoHasPrint = sBilNoHasPrint + _ds.Tables["YHY"].Rows[t]["TITLE"].ToString();
                        }
                        else
                        {
                            DataRow dr = dt.NewRow();
                            dr["BIL_NO"] = _ds.Tables["YHY"].Rows[t]["TITLE"].ToString();
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }

            // Any earlier-printed number aborts the whole job with a list of those numbers, so
            // nothing is printed or flagged.
            if (!string.IsNullOrEmpty(sBilNoHasPrint))
            {
                CMessageBox.Show("单据[" + sBilNoHasPrint + "]已打印过");
                return;
            }



            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("BIL_NO", dt);
            args.Add("ISPRINT", "T");
            args.Add("ISVIEW", "T");
            // "True" or "False" upper-cased and cut to the first character gives "T" or "F".
            args.Add("ISMERGE", this.chkMergeBil.Checked.ToString().ToUpper().Substring(0, 1));
            args.Add("IS_PAPER_NAME", "T");
            CWaitingForm dlgWaiting = new CWaitingForm();
            dlgWaiting.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]); //报表处理数据加载中...
            // The waiting form is shown modeless and DoEvents lets it paint before the blocking
            // report calls below.
            dlgWaiting.Show(this);
            Application.DoEvents();
            try
            {
                Hashtable ht;
                Hashtable htPrint = new Hashtable();
                // For DRPIM with template "05", two documents are fetched per number, with ids
                // "01" and "02" and language "0", and both are printed in the loop below.
                if (this.sPgm == "DRPIM" && this.txtMod.Text == "05")
                {
                    ht = CommonHelper.GetPrintDoc(dt, this.sPgm, "01", "0", args);
                    htPrint = CommonHelper.GetPrintDoc(dt, this.sPgm, "02", "0", args);
                }
                else
                {
                    // Type_id "1" or empty uses GetPrintDoc; any other value uses GetPagRepPrint,
                    // which the print loop casts by type.
                    if (Type_id.Equals("1") || string.IsNullOrEmpty(Type_id))
                    {
                        ht = CommonHelper.GetPrintDoc(dt, sPgm, GetModId(), _langId, args);
                    }else
                    {
                        ht = CommonHelper.GetPagRepPrint(dt, sPgm, GetModId(), _langId, args, Type_id);
                    }
                }
                // An "ERROR" key in either table stops before any print flag is updated.
                if (ht.Contains("ERROR") || htPrint.Contains("ERROR"))
                {
                    CMessageBox.Show("The report does not exist");
                }

                else
                {
                    // Online, the flag update goes through GetAcReport with ISPRINT "T"; offline,
                    // SQL is built here and sent to the local query service.
                    if (!this._offlineMode)
                    {
                        //更新打印标识
                        Dictionary<string, object> argsN = new Dictionary<string, object>();
                        argsN.Add("BIL_NO", dt);
                        argsN.Add("ISPRINT", "T");
                        CPrintDataManager.GetAcReport("DrpPrt.rem", sPgm, this._langId, this.GetModId(), argsN);
                    }
                    else
                    {
                        string sUpdSql = "";
                        if (dt.Rows.Count > 0)
                        {
                            // Each non-empty number adds one UPDATE to a single batch. For
                            // example, two MF_JF numbers give two UPDATE statements joined by
                            // spaces in one string. The continue statements skip to the next
                            // number, not out of the switch. Tables not listed get no flag update.
                            foreach (DataRow dr in dt.Rows)
                            {
                                switch (argsBil.Bil_Table)
                                {
                                    case "MF_CASN_SK":
                                        if (string.IsNullOrEmpty(dr["BIL_NO"].ToString()))
                                        {
                                            continue;
                                        }
                                        sUpdSql = sUpdSql + " UPDATE MF_CASN_SK SET PRT_SW='Y' WHERE SK_NO='" + dr["BIL_NO"].ToString().Replace("'", "''") + "' ";
                                        break;
                                    case "MF_QTS":
                                        if (string.IsNullOrEmpty(dr["BIL_NO"].ToString()))
                                        {
                                            continue;
                                        }
                                        // MF_QTS also records the current user in PRT_USR and,
                                        // when the settings give an ID field and value, limits the
                                        // update to that ID.
                                        sUpdSql = sUpdSql + " UPDATE " + argsBil.Bil_Table + " SET PRT_SW='Y',PRT_USR='" + LoginUserHelper.USERID + "' WHERE 1=1 AND " + argsBil.Bil_No_Field + "='" + dr["BIL_NO"].ToString().Replace("'", "''") + "' ";
                                        if (!string.IsNullOrEmpty(argsBil.Bil_ID_Field) && !string.IsNullOrEmpty(argsBil.Bil_ID_Value))
                                        {
                                            sUpdSql = sUpdSql + " AND " + argsBil.Bil_ID_Field + "='" + argsBil.Bil_ID_Value + "'";
                                        }
                                        break;
                                    case "MF_JF":
                                        if (!string.IsNullOrEmpty(dr["BIL_NO"].ToString()))
                                        {
                                            sUpdSql = sUpdSql + " UPDATE " + argsBil.Bil_Table + " SET PRT_SW='Y' WHERE 1=1 AND " + argsBil.Bil_No_Field + "='" + dr["BIL_NO"].ToString().Replace("'", "''") + "' ";
                                            // For MF_JF, setting DialogResult closes the form when
                                            // it is shown modally, once this method returns.
                                            this.DialogResult = DialogResult.Yes;
                                        }
                                        
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(sUpdSql))
                        {
                            Dictionary<string, object> argsN = new Dictionary<string, object>();
                            argsN.Add("SQLSTRING", sUpdSql);
                            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Priratec.LocalServer.QuerySvc,LocalServer", argsN);
                        }
                    }

                    //针对GrapeCity.ActiveReports生成的报表
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (ht[dr["BIL_NO"].ToString()] != null)
                        {
                            // Type_id "1" or empty yields DataDynamics documents, "4" yields
                            // GrapeCity SectionDocuments, and any other value yields GrapeCity
                            // PageDocuments.
                            if (Type_id.Equals("1") || string.IsNullOrEmpty(Type_id))
                            {
                                DataDynamics.ActiveReports.Document.Document document;
                                document = (DataDynamics.ActiveReports.Document.Document)ht[dr["BIL_NO"].ToString()];
                                document.Print(!this.chkPrinterSetting.Checked, true, false);
                            }
                            else if (Type_id.Equals("4"))
                            {
                                GrapeCity.ActiveReports.Document.SectionDocument document;
                                document = (GrapeCity.ActiveReports.Document.SectionDocument)ht[dr["BIL_NO"].ToString()];
                                GrapeCity.ActiveReports.PrintExtension.Print(document, !this.chkPrinterSetting.Checked, true, false);
                            }
                            else
                            {
                                GrapeCity.ActiveReports.Document.PageDocument document;
                                document = (GrapeCity.ActiveReports.Document.PageDocument)ht[dr["BIL_NO"].ToString()];
                                GrapeCity.ActiveReports.PrintExtension.Print(document, !this.chkPrinterSetting.Checked, true, false);
                            }
                        }
                        // Second document set, filled only in the DRPIM "05" case; htPrint is
                        // empty otherwise.
                        if (htPrint[dr["BIL_NO"].ToString()] != null)
                        {
                            DataDynamics.ActiveReports.Document.Document document;
                            document = (DataDynamics.ActiveReports.Document.Document)htPrint[dr["BIL_NO"].ToString()];
                            document.Print(!this.chkPrinterSetting.Checked, true, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Report or print failures only show the message. For the online path the print
                // flags may already have been updated by then.
                CMessageBox.Show(ex.Message);
            }
            finally
            {
                // Closed in finally so a failed print still removes the waiting form.
                dlgWaiting.Close();
            }

        }
        /// <summary>
        /// 获取账样代号
        /// </summary>
        private string GetModId()
        {
            // Returns the template id in txtMod, except for the six per-supplier programs, where
            // the first selected row decides it.
            string mod_id = this.txtMod.Text;
            DataSet _ds = this.cDataGrid1.DataSource as DataSet;
            if (this.sPgm == "DRPPC" || this.sPgm == "DRPPO" || this.sPgm == "MRPBE" || this.sPgm == "DRPTIWIN" || this.sPgm == "DRPTI" || this.sPgm == "MRPBF")
            {
                DataRow drPCEdit = null;
                // Only the first selected row counts; its CUS_NO, BIL_ID and BIL_TYPE go to
                // SPMSET.rem with GET_SUPP_MOD.
                foreach (DataRow dr in _ds.Tables["YHY"].Rows)
                {
                    if (dr["SEL"].ToString() == "T")
                    {
                        drPCEdit = dr;
                        break;
                    }
                }
                if (drPCEdit != null)
                {
                    Dictionary<string, object> argsB = new Dictionary<string, object>();
                    argsB["GET_SUPP_MOD"] = "";
                    argsB["SUPP_CUS_NO"] = drPCEdit["CUS_NO"];
                    argsB["BIL_ID"] = drPCEdit["BIL_ID"];
                    argsB["BIL_TYPE"] = drPCEdit["BIL_TYPE"];
                    argsB["PGM"] = this.sPgm;
                    PriratecDataSet sdsA = CDataSetDataManager.GetDataSet("SPMSET.rem", argsB);
                    // An empty reply keeps the text-box id; otherwise the first cell of the reply
                    // replaces it. Each call repeats this lookup, and PrintBil and PreviewBil call
                    // it more than once.
                    if (sdsA.Tables[0].Rows.Count > 0)
                    {
                        mod_id = sdsA.Tables[0].Rows[0][0].ToString();
                    }
                }
                else
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["PDA.FEED_TL.SELECT_FIRST"]);
                    // Returning null makes callers that test IsNullOrEmpty stop without starting a
                    // job.
                    return null;
                }
            }
            return mod_id;
        }
        /// <summary>
        /// 保存时自动打印单据
        /// </summary>
        /// <param name="pgm">文件名</param>
        /// <param name="modId">账样代号</param>
        /// <param name="language">语言</param>
        /// <param name="bilNo">单号</param>
        public void PrintBil4Save(string pgm, string modId, string language, string bilNo)
        {
            /* dt用于保存需要打印的单据列表 */
            DataTable dt = new DataTable("DT_BIL");
            dt.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            DataRow dr = dt.NewRow();
            dr["BIL_NO"] = bilNo;
            dt.Rows.Add(dr);

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("BIL_NO", dt);
            args.Add("ISVIEW", "");
            args.Add("ISPRINT", "");
            CWaitingForm dlgWaiting = new CWaitingForm();
            dlgWaiting.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]); //报表处理数据加载中...
            dlgWaiting.Show(this);
            Application.DoEvents();
            try
            {
                Hashtable ht = CPrintDataManager.GetAcReport("DrpPrt.rem", pgm, language, modId, args);

                if (ht.Contains("ERROR"))
                {
                    CMessageBox.Show("The report does not exist");
                }

                else
                {
                    foreach (DataRow _dr in dt.Rows)
                    {
                        if (ht[_dr["BIL_NO"].ToString()] != null)
                        {
                            DataDynamics.ActiveReports.Document.Document document;
                            document = (DataDynamics.ActiveReports.Document.Document)ht[_dr["BIL_NO"].ToString()];
                            // Print(false, true) prints without a print dialog.
                            document.Print(false, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
            finally
            {
                dlgWaiting.Close();
            }
        }

        /// <summary>
        /// 预览报表
        /// </summary>
        void PreviewBil()
        {
            DataSet _ds = this.cDataGrid1.DataSource as DataSet;
            if (_ds == null || !_ds.Tables.Contains("YHY") || _ds.Tables["YHY"].Rows.Count == 0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);//请选择至少一张单据
                return;
            }

            /* dt用于保存需要打印的单据列表 */
            DataTable dt = new DataTable("DT_BIL");
            dt.Columns.Add(new DataColumn("BIL_NO", typeof(string)));

            if (this._offlineMode)
			{
                dt.ExtendedProperties["OFFLINE_MODE"] = "T";
			}

            // Merge mode joins every selected number into one row, for example "A001;A002";
            // otherwise there is one row per selected number.
            if (this.chkMergeBil.Checked ) /* 一张单 */
            {
                string s = "";
                #region 一张单
                for (int i = 0; i < _ds.Tables["YHY"].Rows.Count; i++)
                {

                    if (_ds.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        if (s.Length > 0)
                        {
                            s = s + ";";
                        }
                        s = s + _ds.Tables["YHY"].Rows[i]["TITLE"].ToString();

                    }
                }
                DataRow dr = dt.NewRow();
                dr["BIL_NO"] = s; 
                dt.Rows.Add(dr);
                #endregion
            }
            else
            {
                for (int i = 0; i < _ds.Tables["YHY"].Rows.Count; i++)
                {
                    if (_ds.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        DataRow dr = dt.NewRow();
                        dr["BIL_NO"] = _ds.Tables["YHY"].Rows[i]["TITLE"].ToString();
                        dt.Rows.Add(dr);
                    }
                }
            }
            CWaitingForm dlgWaiting = new CWaitingForm();
            dlgWaiting.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]); //报表处理数据加载中...
            dlgWaiting.Show(this);
            Application.DoEvents();
            try
            {
                string sParas = string.Empty;
                // sParas takes the form "program|template|numbers". With no owner the form's own
                // PGM is used. For example, owner PGM "X", template "01" and A001, A002 selected
                // give "X|01|A001;A002" after the trailing ';' is trimmed.
                if(this.m_OwnerUserControl == null)
                {
                    sParas = PGM + "|" + GetModId() + "|";
                }
                else{
                    sParas = m_OwnerUserControl.PGM + "|" + GetModId() + "|";
                }
                for (int i = 0; i < _ds.Tables["YHY"].Rows.Count; i++)
                {

                    if (_ds.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        sParas = sParas + _ds.Tables["YHY"].Rows[i]["TITLE"].ToString() + ";";


                    }

                }

                   
                // The viewer gets the DT_BIL table, merge flag and Type_id, so it can fetch the
                // same document kind PrintBil would print.
                CMPrintShow cPrintShow = new CMPrintShow(sPgm, GetModId(), _langId, dt, this.chkMergeBil.Checked, Type_id);
                cPrintShow.MaximizeBox = true;
                cPrintShow.WindowState = FormWindowState.Maximized;
                cPrintShow.Paras = sParas.TrimEnd(';');
                if (this.m_OwnerUserControl != null)
                {
                    // The owner's AppUrl is passed only when an owner exists; otherwise the viewer
                    // keeps its own default.
                    cPrintShow.AppUrl = this.m_OwnerUserControl.AppUrl;
                }
                // Closed before the modal viewer opens so it does not stay on screen behind it.
                dlgWaiting.Close();
                cPrintShow.ShowDialog(this);



            }
            catch (Exception e)
            {
                CMessageBox.Show(e.Message);
            }
            finally
            {
                // Closing a modeless form disposes it, so IsDisposed shows whether the earlier
                // Close already ran and avoids a second one.
                if (!dlgWaiting.IsDisposed)
                {
                    dlgWaiting.Close();
                }
            }
        }

        /// <summary>
        /// 主界面数据DataTable
        /// </summary>
        private void SetAcInfo()
        {

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("DataSetType", "ModList");
            args.Add("PGM", this.sPgm);
            // Custom forms send an empty SqlString; everything else sends the full list SQL built
            // from the current form state.
            args.Add("SqlString", this._isCustomBill ? "" : this.GetBilListSql());

            string remark = "REM_CN";
            // ZH-TW sends language 1 and reads REM_TW, EN-US sends 2 and reads REM_ENG, and any
            // other language sends _langId and reads REM_CN.
            if (CaseInsensitiveComparer.Default.Compare(language, "ZH-TW") == 0)
            {
                args["LANGUAGE"] = 1;
                remark = "REM_TW";
            }
            else if (CaseInsensitiveComparer.Default.Compare(language, "EN-US") == 0)
            {
                args["LANGUAGE"] = 2;
                remark = "REM_ENG";
            }
            else
                args["LANGUAGE"] = this._langId;

            // Offline uses the local server's report service; online uses DrpPrt.rem.
            _dsModId = CDataSetDataManager.GetDataSet(this._offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", args);



            DataTable dtX = _dsModId.Tables[0];
             
            if (_dsModId.Tables[0].Rows.Count > 0)
            {
                // An empty template box takes the first listed template. A preset id, such as one
                // from the owner menu, only gets its remark looked up, and an unknown preset keeps
                // the old remark.
                if (this.txtMod.Text == "")
                {
                    this.txtMod.Text = dtX.Rows[0]["MOD_ID"].ToString();
                    this.lbAcRem.Text = dtX.Rows[0][remark].ToString();
                }
                else
                {
                    DataRow[] DRS = dtX.Select("MOD_ID='" + this.txtMod.Text + "'");
                    if (DRS.Length > 0)
                    {
                        this.lbAcRem.Text = DRS[0][remark].ToString();
                    }
                }
                // Type_id is read from the first template row here, whichever template was kept;
                // the ACMOD block below can replace it.
                if (dtX.Columns.Contains("TYPE_ID"))
                {
                    Type_id = dtX.Rows[0]["TYPE_ID"].ToString();
                }
            }
            /* 设置默认账读样式为DocData表中保存的样式 */
            if (_dsModId.Tables.Contains("ACMOD") && _dsModId.Tables["ACMOD"].Rows.Count > 0 && _dsModId.Tables["ACMOD"].Rows[0]["MOD"] != System.DBNull.Value)
            {
                string sMod_Id = _dsModId.Tables["ACMOD"].Rows[0]["MOD"].ToString();

                for (int i = 0; i < dtX.Rows.Count; i++)
                {
                    if (dtX.Rows[i]["MOD_ID"].ToString().Trim() == sMod_Id.Trim())
                    {
                        this.txtMod.Text = dtX.Rows[i]["MOD_ID"].ToString();
                        this.lbAcRem.Text = dtX.Rows[i][remark].ToString();
                        if (dtX.Columns.Contains("TYPE_ID"))
                        {
                            Type_id = dtX.Rows[i]["TYPE_ID"].ToString();
                        }
                        break;
                    }
                }
            }
            // Custom forms get an empty, correctly shaped grid, and searching is disabled because
            // no list SQL exists for them.
            if (this._isCustomBill)
            {
                this.btnSearch.Enabled = false;
                this.btnAdvSearch.Enabled = false;
                DataSet _ds2 = new DataSet();
                this.CreateTable_YHY(ref _ds2, this.sPgm);
                this.cDataGrid1.DataMember = "YHY";
                this.cDataGrid1.RefreshDBGrid(_ds2);
            }
            else
            {
                // The default search range is from one month before today up to today, inclusive.
                this.txtBeginDate.Text = DateTime.Today.AddMonths(-1).ToShortDateString();
                this.txtEndDate.Text = DateTime.Today.ToShortDateString();
                DataSet _ds = this.cDataGrid1.DataSource as DataSet;
                CreateTable_YHY(ref _ds, sPgm);
                if (!string.IsNullOrEmpty(this.sPrintNo))
                {
                    // The row is skipped only when _audFlag is "T" and _bilNoAudFlag is "F"; with
                    // the defaults ("F" and "F") it is always added.
                    if (this._audFlag != "T" || this._bilNoAudFlag != "F")
                    {
                        string _cusName = string.Empty;
                        DataRow dr = _ds.Tables["YHY"].NewRow();
                        dr["SEL"] = "F";
                        dr["TITLE"] = this.sPrintNo;
                        // Date and customer are copied only when the key control's edit data holds
                        // exactly one row, so the values cannot come from the wrong document.
                        if (this._chbKey != null && this._chbKey.EditDataSet.Tables.Count > 0 &&
                                 this._chbKey.EditDataSet.Tables[0].Rows.Count == 1)
                        {
                            if (_ds.Tables["YHY"].Columns.Contains("BIL_DD")
                                && this._chbKey.EditDataSet.Tables[0].Columns.Contains(this._bil_DDField))
                            {
                                dr["BIL_DD"] = this._chbKey.EditDataSet.Tables[0].Rows[0][this._bil_DDField];
                            }
                            if (!string.IsNullOrEmpty(this._cusNoField))
                            {
                                if (this._chbKey.EditDataSet.Tables[0].Columns.Contains(this._cusNoField))
                                {
                                    this._cusNo = this._chbKey.EditDataSet.Tables[0].Rows[0][this._cusNoField].ToString();
                                }
                                // The customer name comes from the local CUST data. A found
                                // customer also switches the CUS_NAME column on.
                                DataRow drC = this.DataAssistant.LocalDataAssistant("CUST").Find(this._cusNo);
                                if (drC != null)
                                {
                                    _cusName = drC["NAME"].ToString();
                                    this._enableCUS_NAME = true;
                                }
                            }
                        }
                        if (_ds.Tables["YHY"].Columns.Contains("CUS_NAME"))
                            dr["CUS_NAME"] = _cusName;
                        if (_ds.Tables["YHY"].Columns.Contains("CUS_NO"))
                            dr["CUS_NO"] = this._cusNo;
                        // The seeded row is selected, so Print or Preview acts on it without any
                        // user action.
                        dr["SEL"] = "T";
                        _ds.Tables["YHY"].Rows.Add(dr);
                        this.cDataGrid1.DataMember = "YHY";
                        this.cDataGrid1.RefreshDBGrid(_ds);
                        this.cDataGrid1.AllowNew(false);
                    }
                }
                if (this.sPrintNos != null)
                {
                    for (int i = 0; i < this.sPrintNos.Length; i++)
                    {
                        DataRow dr = _ds.Tables["YHY"].NewRow();
                        dr["SEL"] = "F";
                        dr["TITLE"] = this.sPrintNos[i];
                        _ds.Tables["YHY"].Rows.Add(dr);
                    }
                    // Only the first array entry is preselected; an empty array adds no rows.
                    if (_ds.Tables["YHY"].Rows.Count > 0)
                    {
                        _ds.Tables["YHY"].Rows[0]["SEL"] = "T";
                    }
                    this.cDataGrid1.DataMember = "YHY";
                    this.cDataGrid1.RefreshDBGrid(_ds);
                    this.cDataGrid1.AllowNew(false);
                }
            }
        }
        /// <summary>
        /// 根据单据条件获取单据编号列表
        /// </summary>
        /// <returns>单据编号列表</returns>
        private DataTable GetBilList()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("DataSetType", "BilList");
            args.Add("SqlString", this.GetBilListSql());
            PriratecDataSet dsSelect = CDataSetDataManager.GetDataSet(this._offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", args);
            return dsSelect.Tables[0];
        }
        /// <summary>
        /// Builds the number-list SELECT from the program settings and the form's filters. For
        /// example, table T with number NO, customer field C and date DD starts as "SELECT
        /// NO,(SELECT TOP 1 NAME FROM CUST WHERE CUST.CUS_NO=T.C) AS CUS_NAME,DD AS BIL_DD FROM T
        /// WHERE 1=1 ".
        /// </summary>
        private string GetBilListSql()
        {
            ArptHelper.ArptBil argsBil = ArptHelper.GetBilSettings(this.sPgm);
            string sSqlBil = "";
            string sBilTableName = argsBil.Bil_Table;
            string sBilIDFieldName = argsBil.Bil_ID_Field;
            string sBilIDFieldValue = argsBil.Bil_ID_Value;
            // Side effect: the number field is stored in sBilNo for the ORDER BY here and for
            // GetIsPrinted.
            this.sBilNo = argsBil.Bil_No_Field;
            string sBilDDFieldName = argsBil.Bil_DD_Field;
            string sBilPrintName = "PRT_SW";
            string mofDIYs = "";
            // These programs add CUS_NO, BIL_TYPE and a fixed BIL_ID literal after CUS_NAME,
            // matching the positional reads in btnSearch_Click; the extra columns are only
            // attached through the CUS_NAME expression.
            if (sPgm == "DRPPO")
            {
                mofDIYs = ",CUS_NO,BIL_TYPE,'PO' AS BIL_ID";
            }
            else if (sPgm == "MRPBE")
            {
                mofDIYs = ",CUS_NO,BIL_TYPE,'TW' AS BIL_ID";
            }
            else if (sPgm == "DRPTIWIN" || sPgm == "DRPTI")
            {
                mofDIYs = ",CUS_NO,BIL_TYPE,'TI' AS BIL_ID";
            }
            else if (sPgm == "DRPPC")
            {
                mofDIYs = ",CUS_NO,BIL_TYPE,'PC' AS BIL_ID";
            }
            else if (sPgm == "MRPBF")
            {
                mofDIYs = ",CUS_NO,BIL_TYPE,'TB' AS BIL_ID";
            }

            string sDIYReturnValue = "";
            if (!string.IsNullOrEmpty(this._cusNoField))
            {
                sDIYReturnValue = ",(SELECT TOP 1 NAME FROM CUST WHERE CUST.CUS_NO=" + sBilTableName + "." + this._cusNoField + ") AS CUS_NAME" + mofDIYs;
            }
            // DRPTI always reads the customer name through MF_TI.CUS_NO, whatever cusNoField
            // holds.
            if (sPgm == "DRPTI")
            {
                sDIYReturnValue = ",(SELECT TOP 1 NAME FROM CUST WHERE CUST.CUS_NO=MF_TI.CUS_NO) AS CUS_NAME" + mofDIYs;
            }
            if (!string.IsNullOrEmpty(sBilDDFieldName))
            {
                sDIYReturnValue = sDIYReturnValue + "," + sBilDDFieldName + " AS BIL_DD";
            }
            sSqlBil = "SELECT " + this.sBilNo + sDIYReturnValue + " FROM " + sBilTableName + " WHERE 1=1 ";
            string sFilter = " ";
            // The group filter is written into sFilter. For some tables the department column it
            // uses is renamed next, for example ".DEP" becomes ".PO_DEP" for MF_POS.
            CommonHelper.SetGroupSqlWhere(sBilTableName, false, ref sFilter);
            switch (sBilTableName)
            {
                case "MF_POS":
                    sFilter = sFilter.Replace(sBilTableName + ".DEP", sBilTableName + ".PO_DEP");
                    break;
                case "MF_RCV":
                    sFilter = sFilter.Replace(sBilTableName + ".DEP", sBilTableName + ".DEP_RCV");
                    break;
                case "MF_QTS":
                    sFilter = sFilter.Replace(sBilTableName + ".DEP", sBilTableName + ".QT_DEP");
                    break;
                case "MF_IC":
                case "MF_DS":
                    if (!string.IsNullOrEmpty(sFilter) && CompHelper.Information.SPC_Comp["IO_RIGHTS_CTRL"].ToString() == "1")
                    {
                        // With IO_RIGHTS_CTRL "1", MF_IC and MF_DS pass when either department
                        // matches. For example, " AND MF_IC.DEP='D'" becomes " and ((1=1  AND
                        // MF_IC.DEP='D') or (1=1  AND MF_IC.OUTDEP='D'))".
                        sFilter = string.Format(" and ((1=1 {0}) or (1=1 {1}))", sFilter, sFilter.Replace(sBilTableName + ".DEP", sBilTableName + ".OUTDEP"));//  IC--转出部门     Ds--转出部门
                    }
                    break;
            }
            sSqlBil += sFilter;

            if (!string.IsNullOrEmpty(this.otherWhere))
                sSqlBil += this.otherWhere;

            // For login role "4" with a customer field, only rows whose CUS_NO equals the user id
            // are listed.
            if (LoginUserHelper.ROLEID == "4" && !string.IsNullOrEmpty(this._cusNoField))//客供料数据过滤
            {
                sSqlBil += " AND (ISNULL(" + sBilTableName + ".CUS_NO,'')='" + LoginUserHelper.USERID + "')";
            }
            // AREP gets no date, ID, audit or print-flag condition at all.
            if (CaseInsensitiveComparer.Default.Compare(sBilTableName, "AREP") != 0)
            {
                // The end date plus one day is an exclusive bound, so an end date on day 15 gives
                // "< day 16" and every time on day 15 is included.
                if (!string.IsNullOrEmpty(sBilDDFieldName))
                    sSqlBil = sSqlBil + string.Format(" AND {0}>='{1}' and {0} <'{2}' ", sBilDDFieldName,
                                                  Convert.ToDateTime(this.txtBeginDate.Value).ToString(CompHelper.Information.SystemInfo.DATEPATTERN),
                                                  Convert.ToDateTime(this.txtEndDate.Value).AddDays(1).ToString(CompHelper.Information.SystemInfo.DATEPATTERN));//查询加入截止日
                if (string.CompareOrdinal(sBilTableName, "MF_TJ") != 0)
                {
                    // A comma list in the ID value becomes an IN list, for example "A,B" gives IN
                    // ('A','B').
                    if (!string.IsNullOrEmpty(sBilIDFieldName) && !string.IsNullOrEmpty(sBilIDFieldValue))
                        sSqlBil += " AND " + sBilIDFieldName + " IN ('" + sBilIDFieldValue.Replace(",", "','") + "')";
                }
                else
                {
                    if (string.CompareOrdinal(this._audFlag, "T") == 0)
                        sSqlBil += " AND ISNULL(AUD_FLAG,'F')='T'";
                }
                //对于部分没有打印标志的表，将不显示打印标志控件
                chkPtnSw.Visible = this.m_IsPrintLog;
                // The print-flag condition follows chkPtnSw only while IsPrintLog is true;
                // otherwise both printed and unprinted rows are listed.
                if (this.m_IsPrintLog)
                {
                    if (this.chkPtnSw.Checked)
                    {
                        sSqlBil += string.Format(" AND ({0} = 'Y' OR {0} = 'T') ", sBilPrintName); //已打印
                    }
                    else
                    {
                        //原来只生产N或者F的，今后增加NULL的才正确
                        sSqlBil += string.Format(" AND (ISNULL({0},'N') ='N' OR {0} ='F')", sBilPrintName);//未打印
                    }
                }
            }
            // Offline SQL goes to the local service as built; online SQL is first passed to
            // Report.rem, which returns the string that is actually run, and ORDER BY is appended
            // to that result.
            if (this._offlineMode)
            {
                return (sSqlBil + " ORDER BY " + this.sBilNo);
            }
            
            Dictionary<string, object> argsSql = new Dictionary<string, object>();
            argsSql["STRING_TYPE"] = "SQL_STRING";
            argsSql["USR_PRT"] = LoginUserHelper.USERID;
            argsSql["SQL_STRING"] = sSqlBil;
            argsSql["TAB_NAME"] = sBilTableName;
            argsSql["PGM"] = sPgm;
            return CStringDataManager.GetString("Report.rem", argsSql) + " ORDER BY " + this.sBilNo;
        }
        /// <summary>
        /// 判断某些单据是否已经打印过，用于重复打印提示
        /// </summary>
        /// <param name="bilNo">单据编号</param>
        /// <returns>是否已经打印</returns>
        private bool GetIsPrinted(string bilNo)
        {
            #region
            // Starts as true, meaning the ID is outside the controlled list; only a match below
            // makes a repeat print block.
            bool bIsCtrlPrint = true;

            ArptHelper.ArptBil argsBil = ArptHelper.GetBilSettings(this.sPgm);
            string sBilTableName = argsBil.Bil_Table;
            string sBilIDFieldName = argsBil.Bil_ID_Field;
            string sBilIDFieldValue = argsBil.Bil_ID_Value;
            this.sBilNo = argsBil.Bil_No_Field;
            string sBilDDFieldName = argsBil.Bil_DD_Field;
            if (string.IsNullOrEmpty(sBilTableName))
            {
                // Programs with no table in their settings are never treated as printed.
                return false;
            }
            // Selects PRT_SW for this one number, limited to the settings' ID values when both ID
            // field and value exist.
            string sSqlBil = "SELECT PRT_SW," + this.sBilNo + " FROM " + sBilTableName + " WHERE   " + (string.IsNullOrEmpty(sBilIDFieldName) || string.IsNullOrEmpty(sBilIDFieldValue) ? "1=1" : sBilIDFieldName + " IN ('" + sBilIDFieldValue.Replace(",", "','") + "')") + " " +
            " AND " + this.sBilNo + "  = '" + (bilNo ?? "").Replace("'", "''") + "'";

            Dictionary<string, object> argsSql = new Dictionary<string, object>();
            argsSql["STRING_TYPE"] = "GetPrintSw";
            argsSql["USR_PRT"] = LoginUserHelper.USERID;
            argsSql["SQL_STRING"] = sSqlBil;
            string bil_Prt = CStringDataManager.GetString("Report.rem", argsSql);
            string sCtrlPrt = this.GetCtrlPrint();
            // IndexOf is a substring test, so an ID value such as "SA" matches a list containing
            // "SA". A null ID value becomes "", which IndexOf always finds, so any non-null list
            // then counts as controlled.
            if (sCtrlPrt != null && sCtrlPrt.IndexOf(sBilIDFieldValue ?? "") >= 0)
            {
                bIsCtrlPrint = false; //管控处理类型内
            }
            // Returns true only when the number's PRT_SW reply is exactly "Y" and its ID is in the
            // controlled list; a "T" reply or an uncontrolled ID allows printing again.
            if (bil_Prt == "Y" && !bIsCtrlPrint)       //判断是否为管控处理类型
                return true;
            else
                return false;
            #endregion//
        }

        /// <summary>
        /// Asks Report.rem for the list of controlled ID values for the current user; GetIsPrinted
        /// searches it as plain text.
        /// </summary>
        private string GetCtrlPrint()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["STRING_TYPE"] = "GetCtrlPrint";
            args["USR_PRT"] = LoginUserHelper.USERID;
            return CStringDataManager.GetString("Report.rem", args);
        }

        #region 自动生成windows component designer code
        /// <summary>
        /// Designer layout: the grid hides CUS_NO, BIL_ID and BIL_TYPE, Enter triggers Print, Esc
        /// triggers Close, the default-printer box starts checked, Word is the default export
        /// format, and each button and grid event is wired to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            CLabel cLabel6;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPrintMng));
            this.pnlTop = new CPanel();
            this.pnlBilInfo = new CPanel();
            this.gbxSearch = new CGroupBox();
            this.cDataGrid1 = new CDataGrid();
            this.cTabControl1 = new CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cPanel1 = new CPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.chkPrinterSetting = new CCheckBox();
            this.chkMergeBil = new CCheckBox();
            this.btnEmail = new CButtonXP();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cPanel2 = new CPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel2 = new CLabel();
            this.txtFilePath = new CTextBox();
            this.btnGetPath = new CButtonXP();
            this.cLabel4 = new CLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbWord = new CRadioButton();
            this.cbExcel = new CRadioButton();
            this.cbPdf = new CRadioButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbOpen = new CCheckBox();
            this.cLabel5 = new CLabel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.cLabel7 = new CLabel();
            this.txt_filenametype = new CComboBox();
            this.pnlSearch = new CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cCheckBox2 = new CCheckBox();
            this.cLabel1 = new CLabel();
            this.txtBeginDate = new CDateTimePicker();
            this.txtEndDate = new CDateTimePicker();
            this.btnCustomDesign = new CButtonXP();
            this.btnAdvSearch = new CButtonXP();
            this.chkPtnSw = new CCheckBox();
            this.btnSearch = new CButtonXP();
            this.pnlCtrl = new CPanel();
            this.btnExport = new CButtonXP();
            this.btnClose = new CButtonXP();
            this.btnPrint = new CButtonXP();
            this.btnView = new CButtonXP();
            this.pnlMiddle = new CPanel();
            this.gbxBilInfo = new CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labAcId = new CLabel();
            this.txtMod = new CTextBox4Button();
            this.lbAcRem = new CLabel();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cCheckBox1 = new CCheckBox();
            this.cLabel3 = new CLabel();
            this.cTextBox2 = new CTextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            cLabel6 = new CLabel();
            this.pnlTop.SuspendLayout();
            this.pnlBilInfo.SuspendLayout();
            this.gbxSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlCtrl.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.gbxBilInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(cLabel6, "cLabel6");
            cLabel6.BorderColor = System.Drawing.Color.Empty;
            cLabel6.Name = "cLabel6";
            ((System.Windows.Forms.Label)(cLabel6)).UseCompatibleTextRendering = true;
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTop.Controls.Add(this.pnlBilInfo);
            this.pnlTop.Controls.Add(this.pnlCtrl);
            this.pnlTop.Controls.Add(this.pnlMiddle);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            this.pnlBilInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlBilInfo.Controls.Add(this.gbxSearch);
            resources.ApplyResources(this.pnlBilInfo, "pnlBilInfo");
            this.pnlBilInfo.Name = "pnlBilInfo";
            this.gbxSearch.Controls.Add(this.cDataGrid1);
            this.gbxSearch.Controls.Add(this.cTabControl1);
            this.gbxSearch.Controls.Add(this.pnlSearch);
            resources.ApplyResources(this.gbxSearch, "gbxSearch");
            this.gbxSearch.Name = "gbxSearch";
            this.gbxSearch.TabStop = false;
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "CUS_NO\nBIL_ID\nBIL_TYPE";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "SEL=B\n";
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cTabControl1.Controls.Add(this.tabPage1);
            this.cTabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.cTabControl1, "cTabControl1");
            this.cTabControl1.Name = "cTabControl1";
            this.cTabControl1.SelectedIndex = 0;
            this.cTabControl1.TabStop = false;
            this.tabPage1.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.chkPrinterSetting, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.chkMergeBil, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnEmail, 0, 2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            resources.ApplyResources(this.chkPrinterSetting, "chkPrinterSetting");
            this.chkPrinterSetting.Checked = true;
            this.chkPrinterSetting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrinterSetting.DataMember = null;
            this.chkPrinterSetting.Name = "chkPrinterSetting";
            ((System.Windows.Forms.ButtonBase)(this.chkPrinterSetting)).UseCompatibleTextRendering = true;
            resources.ApplyResources(this.chkMergeBil, "chkMergeBil");
            this.chkMergeBil.DataMember = null;
            this.chkMergeBil.Name = "chkMergeBil";
            ((System.Windows.Forms.ButtonBase)(this.chkMergeBil)).UseCompatibleTextRendering = true;
            this.btnEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnEmail, "btnEmail");
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            this.tabPage2.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtFilePath, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnGetPath, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.cLabel4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel1, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel2, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel3, 1, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            ((System.Windows.Forms.Label)(this.cLabel2)).UseCompatibleTextRendering = true;
            this.txtFilePath.BorderColor = System.Drawing.Color.Empty;
            this.txtFilePath.Enter2Tab = true;
            this.txtFilePath.FormatNullText = true;
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            this.txtFilePath.Name = "txtFilePath";
            this.btnGetPath.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnGetPath.BtnStyle = XPStyle.Emphasized;
            resources.ApplyResources(this.btnGetPath, "btnGetPath");
            this.btnGetPath.Name = "btnGetPath";
            this.btnGetPath.UseVisualStyleBackColor = true;
            this.btnGetPath.Click += new System.EventHandler(this.btnGetPath_Click);
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            ((System.Windows.Forms.Label)(this.cLabel4)).UseCompatibleTextRendering = true;
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.tableLayoutPanel3.SetColumnSpan(this.flowLayoutPanel1, 3);
            this.flowLayoutPanel1.Controls.Add(this.cbWord);
            this.flowLayoutPanel1.Controls.Add(this.cbExcel);
            this.flowLayoutPanel1.Controls.Add(this.cbPdf);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            resources.ApplyResources(this.cbWord, "cbWord");
            this.cbWord.Checked = true;
            this.cbWord.Name = "cbWord";
            this.cbWord.TabStop = true;
            this.cbWord.UseCompatibleTextRendering = true;
            this.cbWord.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cbExcel, "cbExcel");
            this.cbExcel.Name = "cbExcel";
            this.cbExcel.UseCompatibleTextRendering = true;
            this.cbExcel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cbPdf, "cbPdf");
            this.cbPdf.Name = "cbPdf";
            this.cbPdf.UseCompatibleTextRendering = true;
            this.cbPdf.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.tableLayoutPanel3.SetColumnSpan(this.flowLayoutPanel2, 3);
            this.flowLayoutPanel2.Controls.Add(this.cbOpen);
            this.flowLayoutPanel2.Controls.Add(this.cLabel5);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            resources.ApplyResources(this.cbOpen, "cbOpen");
            this.cbOpen.DataMember = null;
            this.cbOpen.Name = "cbOpen";
            ((System.Windows.Forms.ButtonBase)(this.cbOpen)).UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.ForeColor = System.Drawing.Color.Blue;
            this.cLabel5.Name = "cLabel5";
            ((System.Windows.Forms.Label)(this.cLabel5)).UseCompatibleTextRendering = true;
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.tableLayoutPanel3.SetColumnSpan(this.flowLayoutPanel3, 3);
            this.flowLayoutPanel3.Controls.Add(this.cLabel7);
            this.flowLayoutPanel3.Controls.Add(this.txt_filenametype);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            ((System.Windows.Forms.Label)(this.cLabel7)).UseCompatibleTextRendering = true;
            this.txt_filenametype.DropDownWidth = 200;
            this.txt_filenametype.FormattingEnabled = true;
            this.txt_filenametype.Items.AddRange(new object[] {
            resources.GetString("txt_filenametype.Items"),
            resources.GetString("txt_filenametype.Items1")});
            resources.ApplyResources(this.txt_filenametype, "txt_filenametype");
            this.txt_filenametype.Name = "txt_filenametype";
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlSearch.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.pnlSearch, "pnlSearch");
            this.pnlSearch.Name = "pnlSearch";
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cCheckBox2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBeginDate, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtEndDate, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCustomDesign, 4, 0);
            this.tableLayoutPanel2.Controls.Add(cLabel6, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnAdvSearch, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkPtnSw, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnSearch, 3, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            resources.ApplyResources(this.cCheckBox2, "cCheckBox2");
            this.cCheckBox2.DataMember = null;
            this.cCheckBox2.Name = "cCheckBox2";
            ((System.Windows.Forms.ButtonBase)(this.cCheckBox2)).UseCompatibleTextRendering = true;
            this.cCheckBox2.CheckedChanged += new System.EventHandler(this.cCheckBox2_CheckedChanged);
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Name = "cLabel1";
            ((System.Windows.Forms.Label)(this.cLabel1)).UseCompatibleTextRendering = true;
            resources.ApplyResources(this.txtBeginDate, "txtBeginDate");
            this.txtBeginDate.DataMember = null;
            this.txtBeginDate.DateRangeStartID = "";
            this.txtBeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtBeginDate.Name = "txtBeginDate";
            this.txtBeginDate.Value = new System.DateTime(2004, 9, 15, 0, 0, 0, 0);
            resources.ApplyResources(this.txtEndDate, "txtEndDate");
            this.txtEndDate.DataMember = null;
            this.txtEndDate.DateRangeStartID = "";
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Value = new System.DateTime(2004, 9, 15, 0, 0, 0, 0);
            this.btnCustomDesign.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCustomDesign, "btnCustomDesign");
            this.btnCustomDesign.Name = "btnCustomDesign";
            this.btnCustomDesign.Click += new System.EventHandler(this.btnCustomDesign_Click);
            this.btnAdvSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
            this.btnAdvSearch.Name = "btnAdvSearch";
            this.btnAdvSearch.Click += new System.EventHandler(this.btnAdvSearch_Click);
            resources.ApplyResources(this.chkPtnSw, "chkPtnSw");
            this.chkPtnSw.DataMember = null;
            this.chkPtnSw.Name = "chkPtnSw";
            ((System.Windows.Forms.ButtonBase)(this.chkPtnSw)).UseCompatibleTextRendering = true;
            this.btnSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.pnlCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlCtrl.Controls.Add(this.btnExport);
            this.pnlCtrl.Controls.Add(this.btnClose);
            this.pnlCtrl.Controls.Add(this.btnPrint);
            this.pnlCtrl.Controls.Add(this.btnView);
            resources.ApplyResources(this.pnlCtrl, "pnlCtrl");
            this.pnlCtrl.Name = "pnlCtrl";
            this.btnExport.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPrint.BtnStyle = XPStyle.Emphasized;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnView.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Name = "btnView";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            this.pnlMiddle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlMiddle.Controls.Add(this.gbxBilInfo);
            resources.ApplyResources(this.pnlMiddle, "pnlMiddle");
            this.pnlMiddle.Name = "pnlMiddle";
            this.gbxBilInfo.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.gbxBilInfo, "gbxBilInfo");
            this.gbxBilInfo.Name = "gbxBilInfo";
            this.gbxBilInfo.TabStop = false;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labAcId, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtMod, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbAcRem, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this.labAcId, "labAcId");
            this.labAcId.BorderColor = System.Drawing.Color.Empty;
            this.labAcId.DataMember = null;
            this.labAcId.Name = "labAcId";
            ((System.Windows.Forms.Label)(this.labAcId)).UseCompatibleTextRendering = true;
            this.txtMod.BackColor = System.Drawing.SystemColors.Window;
            this.txtMod.BilNo = null;
            this.txtMod.BlankSearchType = EBlankSearchType.NoneData;
            this.txtMod.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMod.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtMod.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtMod.ConditionType = EConditionType.Fixed;
            this.txtMod.CustomLocalDataJoin = null;
            this.txtMod.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtMod, "txtMod");
            this.txtMod.Name = "txtMod";
            this.txtMod.SearchCaseSensitive = false;
            this.txtMod.TabStop = false;
            this.txtMod.ButtonClick += new System.EventHandler(this.txtMod_ButtonClick);
            resources.ApplyResources(this.lbAcRem, "lbAcRem");
            this.lbAcRem.BorderColor = System.Drawing.Color.Empty;
            this.lbAcRem.DataMember = null;
            this.lbAcRem.ForeColor = System.Drawing.Color.Blue;
            this.lbAcRem.Name = "lbAcRem";
            ((System.Windows.Forms.Label)(this.lbAcRem)).UseCompatibleTextRendering = true;
            this.printDialog1.UseEXDialog = true;
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.cCheckBox1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            resources.ApplyResources(this.cCheckBox1, "cCheckBox1");
            this.cCheckBox1.DataMember = null;
            this.cCheckBox1.Name = "cCheckBox1";
            ((System.Windows.Forms.ButtonBase)(this.cCheckBox1)).UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            ((System.Windows.Forms.Label)(this.cLabel3)).UseCompatibleTextRendering = true;
            this.cTextBox2.BorderColor = System.Drawing.Color.Empty;
            this.cTextBox2.Enter2Tab = true;
            this.cTextBox2.FormatNullText = true;
            resources.ApplyResources(this.cTextBox2, "cTextBox2");
            this.cTextBox2.Name = "cTextBox2";
            this.AcceptButton = this.btnPrint;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "CMPrintMng";
            this.Load += new System.EventHandler(this.CMPrintMng_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlBilInfo.ResumeLayout(false);
            this.gbxSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.pnlCtrl.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.gbxBilInfo.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
        /// <summary>
        /// Hands off to a report editor instead of printing. Any non-empty Type_id other than "1"
        /// goes to SYSAREDITOR9 and the rest go to SYSAREDITOR. Parameters are
        /// "program;template;ONLINE" or "...;OFFLINE", for example "X;01;ONLINE", and the Ignore
        /// result closes a modal form.
        /// </summary>
        private void btnCustomDesign_Click(object sender, EventArgs e)
        {
            // With no owner there is nowhere to pass the editor request, so the click is ignored.
            if (m_OwnerUserControl == null) return;
            if (this.Type_id != "1" && !string.IsNullOrEmpty(this.Type_id))
            {
                m_OwnerUserControl.OutputPGM = "SYSAREDITOR9";
                m_OwnerUserControl.OutputParameters = this.sPgm + ";" + this.txtMod.Text + ";" + (m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                this.DialogResult = DialogResult.Ignore;
                return;
            }
            m_OwnerUserControl.OutputPGM = "SYSAREDITOR";
            m_OwnerUserControl.OutputParameters = this.sPgm + ";" + this.txtMod.Text + ";" + (m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
            this.DialogResult = DialogResult.Ignore;
        }

        private void CMPrintMng_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so this clears a true value SetAcInfo may have set;
            // the next refresh hides CUS_NAME until a search or bind turns it back on.
            this._enableCUS_NAME = false;
            this.btnAdvSearch.Text = ResourceHelper.ResourceManager["INV.MF_PSS.SPC_SEARCH"];
            if (this.sPgm == "DRPPC" || this.sPgm == "DRPPO" || this.sPgm == "MRPBE" || this.sPgm == "DRPTIWIN" || this.sPgm == "DRPTI"||this.sPgm == "MRPBF")
            {
                // A caller-supplied row fills CUS_NO, BIL_TYPE and a program-specific BIL_ID into
                // the first grid row, which GetModId then uses to pick the supplier's template.
                if (this.dataRow != null)
                {
                    DataSet _ds = this.cDataGrid1.DataSource as DataSet;
                    if (_ds != null && _ds.Tables.Count > 0
                       && _ds.Tables["YHY"].Rows.Count > 0)
                    {
                        DataRow dr = _ds.Tables["YHY"].Rows[0];
                        dr["CUS_NO"] = this.dataRow["CUS_NO"];
                        dr["BIL_TYPE"] = this.dataRow["BIL_TYPE"];
                        if (this.sPgm == "DRPPO")
                        {
                            dr["BIL_ID"] = "PO";
                        }
                        else if (this.sPgm == "MRPBE")
                        {
                            dr["BIL_ID"] = "TW";
                        }
                        //增加采购重工单及非重工单的打印
                        else if (this.sPgm == "DRPTIWIN"||this.sPgm == "DRPTI")
                        {
                            dr["BIL_ID"] = "TI";
                        }
                        else if (this.sPgm == "DRPPC")
                        {
                            dr["BIL_ID"] = "PC";
                        }
                        else if (this.sPgm == "MRPBF")
                        {
                            dr["BIL_ID"] = "TB";
                        }
                    }
                }
                else
                {
                    // Without a supplied row, DRPTI reads the seeded number's customer, type and
                    // date from MF_TI and overwrites the first grid row, so a row must already
                    // exist there.
                    if (this.sPgm == "DRPTI")//增加采购重工单打印程序权限(采购重工单(DRPTI))
                    {
                        string sSql="SELECT TI_NO,(SELECT TOP 1 NAME FROM CUST WHERE CUST.CUS_NO=MF_TI.CUS_NO) AS CUS_NAME,CUS_NO,BIL_TYPE,'TI' AS BIL_ID,TI_DD FROM MF_TI WHERE TI_ID='TI' AND TI_NO='"+ (sPrintNo ?? "").Replace("'", "''") + "'";

                        Dictionary<string, object> args = new Dictionary<string, object>();
                        args.Add("DataSetType", "BilList");
                        args.Add("SqlString", sSql);
                        PriratecDataSet sds = CDataSetDataManager.GetDataSet(this._offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", args);
                        if (sds.Tables[0].Rows.Count>0)
                        {
                            DataSet _ds = this.cDataGrid1.DataSource as DataSet;
                            DataRow dr = _ds.Tables["YHY"].Rows[0];
                            this._enableCUS_NAME = true;
                            // These field names are switched to the MF_TI columns so later binds
                            // read the same columns this query used.
                            this.BIL_NOField = "TI_NO";
                            dr["TITLE"] = sds.Tables[0].Rows[0]["TI_NO"].ToString();
                            dr["CUS_NAME"] = sds.Tables[0].Rows[0]["CUS_NAME"].ToString();
                            this.bil_ddField = "TI_DD";
                            dr["BIL_DD"] = sds.Tables[0].Rows[0]["TI_DD"].ToString();
                            dr["BIL_ID"] = "TI";
                            dr["CUS_NO"] = sds.Tables[0].Rows[0]["CUS_NO"];
                            dr["BIL_TYPE"] = sds.Tables[0].Rows[0]["BIL_TYPE"];
                            this.cDataGrid1.RefreshDBGrid(_ds);
                            this.cDataGrid1.AllowNew(false);
                        }
                    }
                }
            }
            this.txtMod.TextBox.ReadOnly = true;
            // The saved export folder replaces the desktop default set in the constructor.
            txtFilePath.Text = ConfigHelper.AppSettings["PRN_EXP_PATH"];
            // Export type codes "1", "2" and "3" select Word, Excel and PDF; btnExport_Click
            // writes the same codes back.
            if (ConfigHelper.AppSettings["PRN_EXP_TYPE"] == "1")
            {
                cbWord.Checked = true;
            }
            if (ConfigHelper.AppSettings["PRN_EXP_TYPE"] == "2")
            {
                cbExcel.Checked = true;
            }
            if (ConfigHelper.AppSettings["PRN_EXP_TYPE"] == "3")
            {
                cbPdf.Checked = true;
            }
            this.cbOpen.Checked = ConfigHelper.AppSettings["PRN_EXP_OPEN"] == "T" ? true : false;

            // The saved file-name layout index is restored through CommonHelper.Convert2Int.
            this.txt_filenametype.SelectedIndex = CommonHelper.Convert2Int(ConfigHelper.AppSettings["PRN_FILENAME_TYPE"]);
        }

        /// <summary>
        /// Opens the web mail dialog for the selected numbers. Without an owner or rows it does
        /// nothing, and it needs the owner's AppUrl.
        /// </summary>
        public void btnEmail_Click(object sender, EventArgs e)
        {
            if (m_OwnerUserControl == null) return;
            string sParas = m_OwnerUserControl.PGM + "|" + this.txtMod.Text + "|";
            string sExt = ".xls";
            string _cus_no = "";
            DataSet _ds = this.cDataGrid1.DataSource as DataSet;
            if (_ds == null || !_ds.Tables.Contains("YHY") || _ds.Tables["YHY"].Rows.Count <= 0) return;
            // Selected numbers are appended with a ';' after each one, and the format and optional
            // customer follow after '|'. For example, "X|01|A001;A002;|.pdf" keeps the ';' before
            // '|', because TrimEnd only trims the very end.
            for (int i = 0; i < _ds.Tables["YHY"].Rows.Count; i++)
            {
                if (_ds.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                {
                    sParas = sParas + _ds.Tables["YHY"].Rows[i]["TITLE"] + ";";
                }
            }
            // The extension follows the export radio buttons; ".xls" is the fallback when none is
            // checked.
            if (this.cbWord.Checked)
            {
                sExt = ".doc";
            }
            else if (this.cbExcel.Checked)
            {
                sExt = ".xls";
            }
            else if (this.cbPdf.Checked)
            {
                sExt = ".pdf";
            }
            // The stored customer number goes along only when exactly one row is selected and it
            // is the number this form was opened with.
            if (_ds.Tables["YHY"].Select("SEL='T'").Length == 1
               && this.sPrintNo == _ds.Tables["YHY"].Select("SEL='T'")[0]["TITLE"].ToString())
            {
                _cus_no = this._cusNo;
            }
            if (!string.IsNullOrEmpty(_cus_no))
            {
                sParas += "|" + sExt + "|" + _cus_no;
            }
            else
            { 
                sParas += "|" + sExt;
            }
            CMWebMail mail = new CMWebMail(this.m_OwnerUserControl.AppUrl, sParas.TrimEnd(';'));
            mail.ShowDialog();
            mail.Dispose();
        }

        /// <summary>
        /// The desktop folder is the first export target until Load restores a saved path.
        /// </summary>
        private void SetDefaultPath()
        {
            txtFilePath.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }

        private void btnGetPath_Click(object sender, EventArgs e)
        {
            // Only an OK result replaces the path; a cancelled dialog keeps the current one.
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFilePath.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Exports the selected numbers' reports to Word, Excel or PDF files in the chosen folder,
        /// names each file from its grid row, and saves the export choices to the app settings.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtFilePath.Text))
            {
                CMessageBox.Show(  "请设置导出文件存放路径");
                return;
            }
            if (!this.cbExcel.Checked && !this.cbWord.Checked && !this.cbPdf.Checked)
            {
                CMessageBox.Show(  "请设置导出文件格式");
                return;
            }
            
            //sPrint[BIL_NO]         存放着单据名字
            DataTable dt = new DataTable("DT_BIL");
            dt.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            // FILE_NAME carries the base file name for each DT_BIL row; the report service also
            // receives this column.
            dt.Columns.Add("FILE_NAME");
            if (this._offlineMode)
            {
                dt.ExtendedProperties["OFFLINE_MODE"] = "T";
            }
            // In merge mode one row carries every selected number joined by ';' and every file
            // name joined by ';', so one file is written with the combined name.
            if (this.chkMergeBil.Checked ) /* 一张单 */
            {
                DataSet _ds = this.cDataGrid1.DataSource as DataSet;
                if (_ds == null || !_ds.Tables.Contains("YHY") || _ds.Tables["YHY"].Rows.Count <= 0) return;
                string bilNos = "";
                string fileNames = string.Empty;
                #region 一张单
                for (int i = 0; i < _ds.Tables["YHY"].Rows.Count; i++)
                {
                    if (_ds.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {

                        if (bilNos.Length > 0)
                        {
                            bilNos = bilNos + ";";
                            fileNames = fileNames + ";";
                        }
                        bilNos = bilNos + _ds.Tables["YHY"].Rows[i]["TITLE"].ToString();
                        // Layout 0 names files "number customer", for example "A001 C1"; any other
                        // layout gives "date customer number" with the date in the system pattern
                        // or empty.
                        if(txt_filenametype.SelectedIndex==0)
                            fileNames = fileNames + string.Format("{0} {1}", _ds.Tables["YHY"].Rows[i]["TITLE"].ToString(), _ds.Tables["YHY"].Rows[i]["CUS_NAME"].ToString());
                        else
                        {
                            string bilDate =string.Empty;
                            if (!string.IsNullOrEmpty(_ds.Tables["YHY"].Rows[i]["BIL_DD"].ToString()))
                            {
                                DateTime dd = Convert.ToDateTime(_ds.Tables["YHY"].Rows[i]["BIL_DD"]);
                                bilDate = dd.ToString(CompHelper.Information.SystemInfo.DATEPATTERN);
                            }
                            fileNames = fileNames + string.Format("{0} {1} {2}",bilDate, _ds.Tables["YHY"].Rows[i]["CUS_NAME"].ToString(), _ds.Tables["YHY"].Rows[i]["TITLE"].ToString());
                        }
                        
                        
                    }
                }
                DataRow dr = dt.NewRow();
                dr["BIL_NO"] = bilNos;              
                dr["FILE_NAME"] = fileNames;
                dt.Rows.Add(dr);
                #endregion
            }
            else
            {
                DataSet _ds = this.cDataGrid1.DataSource as DataSet;
                if (_ds == null || !_ds.Tables.Contains("YHY") || _ds.Tables["YHY"].Rows.Count <= 0) return;
                #region 多张单据
                for (int i = 0; i < _ds.Tables["YHY"].Rows.Count; i++)
                {
                    if (_ds.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        DataRow dr = dt.NewRow();
                        dr["BIL_NO"] = _ds.Tables["YHY"].Rows[i]["TITLE"].ToString();
                        if (txt_filenametype.SelectedIndex == 0)
                            dr["FILE_NAME"] = string.Format("{0} {1}", dr["BIL_NO"], _ds.Tables["YHY"].Rows[i]["CUS_NAME"].ToString());
                        else
                        {
                            string bilDate = string.Empty;
                            if (!string.IsNullOrEmpty(_ds.Tables["YHY"].Rows[i]["BIL_DD"].ToString()))
                            {
                                DateTime dd = Convert.ToDateTime(_ds.Tables["YHY"].Rows[i]["BIL_DD"]);
                                bilDate = dd.ToString(CompHelper.Information.SystemInfo.DATEPATTERN);
                            }
                            dr["FILE_NAME"] = string.Format("{0} {1} {2}", bilDate,_ds.Tables["YHY"].Rows[i]["CUS_NAME"].ToString() , dr["BIL_NO"]);
                        }
                        dt.Rows.Add(dr);
                    }
                }
                #endregion
            }
            // With nothing selected, no row is built and the method ends without a message.
            if(dt.Rows.Count>0)
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("BIL_NO", dt);
                args.Add("ISVIEW", "T");
                args.Add("ISMERGE", this.chkMergeBil.Checked.ToString().ToUpper().Substring(0, 1));
                CWaitingForm dlgWaiting = new CWaitingForm();
                dlgWaiting.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]); //报表处理数据加载中...
                dlgWaiting.Show(this);
                Application.DoEvents();
                try
                {
                    Hashtable ht = new Hashtable();
                    // The same Type_id split as printing: "1" or empty uses GetPrintDoc, and
                    // anything else uses GetPagRepPrint.
                    if (Type_id.Equals("1") || string.IsNullOrEmpty(Type_id))
                    {
                        ht = CommonHelper.GetPrintDoc(dt, this.sPgm, GetModId(), _langId, args);
                    }else
                    {
                        ht = CommonHelper.GetPagRepPrint(dt, this.sPgm, GetModId(), _langId, args, Type_id);
                    }
                    if (ht.Contains("ERROR"))
                    {
                        CMessageBox.Show("The report does not exist");
                    }
                    else
                    {
                        string sPath = txtFilePath.Text;
                        DataDynamics.ActiveReports.Export.Xls.XlsExport xls = new DataDynamics.ActiveReports.Export.Xls.XlsExport();
                        DataDynamics.ActiveReports.Export.Rtf.RtfExport rtf = new DataDynamics.ActiveReports.Export.Rtf.RtfExport();
                        DataDynamics.ActiveReports.Export.Pdf.PdfExport pdf = new DataDynamics.ActiveReports.Export.Pdf.PdfExport();
                        xls.UseCellMerging = true;
                        string s = string.Empty;
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (ht[dr["BIL_NO"].ToString()] != null)
                            {
                                // The first exported row's file name is kept so the "open after
                                // export" option opens that file.
                                if (string.IsNullOrEmpty(s))
                                {
                                    s = dr["FILE_NAME"].ToString();
                                }
                                //针对GrapeCity.ActiveReports生成的报表
                                if (Type_id.Equals("4"))
                                {
                                    GrapeCity.ActiveReports.Document.SectionDocument document;
                                    document = (GrapeCity.ActiveReports.Document.SectionDocument)ht[dr["BIL_NO"].ToString()];
                                    GrapeCity.ActiveReports.Export.Word.Section.RtfExport cp = new GrapeCity.ActiveReports.Export.Word.Section.RtfExport();
                                    GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport cx = new GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport();
                                    GrapeCity.ActiveReports.Export.Excel.Section.XlsExport cy = new GrapeCity.ActiveReports.Export.Excel.Section.XlsExport();
                                    if (this.cbWord.Checked)
                                    {
                                        cp.Export(document, sPath + "\\" + GetValidatePath(dr["FILE_NAME"].ToString()) + ".doc");
                                    }
                                    if (this.cbExcel.Checked)
                                    {
                                        cy.Export(document, sPath + "\\" + GetValidatePath(dr["FILE_NAME"].ToString()) + ".xls");
                                    }
                                    if (this.cbPdf.Checked)
                                    {
                                        cx.Export(document, sPath + "\\" + GetValidatePath(dr["FILE_NAME"].ToString()) + ".pdf");
                                    }
                                }
                                else if (Type_id.Equals("2") || Type_id.Equals("3"))
                                {
                                    GrapeCity.ActiveReports.Document.PageDocument document;
                                    document = (GrapeCity.ActiveReports.Document.PageDocument)ht[dr["BIL_NO"].ToString()];
                                    System.IO.DirectoryInfo outputPath = new DirectoryInfo(sPath);
                                    outputPath.Create();
                                    if (this.cbWord.Checked)
                                    {
                                        GrapeCity.ActiveReports.Export.Word.Page.Settings settings6 = new GrapeCity.ActiveReports.Export.Word.Page.Settings();
                                        GrapeCity.ActiveReports.Export.Word.Page.WordRenderingExtension render6 = new GrapeCity.ActiveReports.Export.Word.Page.WordRenderingExtension();
                                        GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider fileStreamProvider = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(outputPath, System.IO.Path.GetFileNameWithoutExtension(GetValidatePath(dr["FILE_NAME"].ToString())));
                                        document.Render(render6, fileStreamProvider, settings6);
                                    }
                                    if (this.cbExcel.Checked)
                                    {
                                        GrapeCity.ActiveReports.Export.Excel.Page.Settings settings = new GrapeCity.ActiveReports.Export.Excel.Page.Settings();
                                        GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtension render = new GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtension();
                                        GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider fileStreamProvider = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(outputPath, System.IO.Path.GetFileNameWithoutExtension(GetValidatePath(dr["FILE_NAME"].ToString())));
                                        document.Render(render, fileStreamProvider, settings);
                                    }
                                    if (this.cbPdf.Checked)
                                    {
                                        GrapeCity.ActiveReports.Export.Pdf.Page.Settings settings = new GrapeCity.ActiveReports.Export.Pdf.Page.Settings();
                                        GrapeCity.ActiveReports.Export.Pdf.Page.PdfRenderingExtension render = new GrapeCity.ActiveReports.Export.Pdf.Page.PdfRenderingExtension();
                                        GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider fileStreamProvider = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(outputPath, System.IO.Path.GetFileNameWithoutExtension(GetValidatePath(dr["FILE_NAME"].ToString())));
                                        document.Render(render, fileStreamProvider, settings);
                                    }
                                }
                                else
                                {
                                    // Every other type is treated as a DataDynamics document and
                                    // exported with the exporters created above the loop.
                                    DataDynamics.ActiveReports.Document.Document document;
                                    document = (DataDynamics.ActiveReports.Document.Document)ht[dr["BIL_NO"].ToString()];
                                    if (this.cbWord.Checked)
                                    {
                                        rtf.Export(document, sPath + "\\" + GetValidatePath(dr["FILE_NAME"].ToString()) + ".doc");
                                    }
                                    if (this.cbExcel.Checked)
                                    {
                                        xls.Export(document, sPath + "\\" + GetValidatePath(dr["FILE_NAME"].ToString()) + ".xls");
                                    }
                                    if (this.cbPdf.Checked)
                                    {
                                        pdf.Export(document, sPath + "\\" + GetValidatePath(dr["FILE_NAME"].ToString()) + ".pdf");
                                    }
                                }
                            }
                        }
                        // Opening starts the file with its associated application. Only the first
                        // file is opened, even when several were exported.
                        if (this.cbOpen.Checked)
                        {
                            if (this.cbWord.Checked)
                            {
                                System.Diagnostics.Process.Start(sPath + "\\" + GetValidatePath(s) + ".doc");
                            }
                            if (this.cbExcel.Checked)
                            {
                                System.Diagnostics.Process.Start(sPath + "\\" + GetValidatePath(s) + ".xls");
                            }
                            if (this.cbPdf.Checked)
                            {
                                System.Diagnostics.Process.Start(sPath + "\\" + GetValidatePath(s) + ".pdf");
                            }
                        }
                        else
                        {
                            CMessageBox.Show("导出成功！");
                        }

                    }
                }
                catch (Exception ex)
                {
                    CMessageBox.Show("导出失败！\r\n" + ex.Message);
                }
                finally
                {
                    // Runs in finally, so the path, format, open option and name layout are saved
                    // even after a failed export.
                    ConfigHelper.AppSettings["PRN_EXP_PATH"] = txtFilePath.Text;
                    if (this.cbWord.Checked)
                    {
                        ConfigHelper.AppSettings["PRN_EXP_TYPE"] = "1";
                    }
                    if (this.cbExcel.Checked)
                    {
                        ConfigHelper.AppSettings["PRN_EXP_TYPE"] = "2";
                    }
                    if (this.cbPdf.Checked)
                    {
                        ConfigHelper.AppSettings["PRN_EXP_TYPE"] = "3";
                    }
                    ConfigHelper.AppSettings["PRN_EXP_OPEN"] = this.cbOpen.Checked ? "T" : "F";
                    ConfigHelper.AppSettings["PRN_FILENAME_TYPE"] = Convert.ToString(this.txt_filenametype.SelectedIndex);
                    ConfigHelper.SaveSettings();
                    dlgWaiting.Close();
                }
            } 
        }
        /// <summary>
        /// Removes every character that is not allowed in a file name; for example "A001 X/Y"
        /// becomes "A001 XY". Characters such as ';' are kept.
        /// </summary>
        private string GetValidatePath(string _path)
        {
            char [] chars = Path.GetInvalidFileNameChars();
            foreach (char c in chars)
            {
                _path = _path.Replace(c.ToString(), string.Empty);
            }
            return _path;
        }

        private void txtMod_ButtonClick(object sender, EventArgs e)
        {
            // Opens the template picker over the list loaded by SetAcInfo, with the current id
            // preselected.
            using (CMPrintModId form = new CMPrintModId(this._dsModId, this.txtMod.Text))
            { 
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Operation 1 or 3 applies the chosen template. Custom design is enabled only
                    // when its OBJECTURI is empty, and Type_id and the remark follow the chosen
                    // row.
                    if (form.OperationType == 1 || form.OperationType == 3)
                    {
                        DataRow[] DRS = this._dsModId.Tables[0].Select(string.Format("MOD_ID='{0}'", form.SelectedModId));
                        if (DRS.Length > 0)
                        { 
                            this.btnCustomDesign.Enabled = string.IsNullOrEmpty(DRS[0]["OBJECTURI"].ToString());
                            if (DRS[0].Table.Columns.Contains("TYPE_ID"))
                            {
                                Type_id = DRS[0]["TYPE_ID"].ToString();
                            }
                            this.txtMod.Text = DRS[0]["MOD_ID"].ToString();
                            string remark = "REM_CN";
                            if (CaseInsensitiveComparer.Default.Compare(this.language, "ZH-TW") == 0)
                            {
                                remark = "REM_TW";
                            }
                            else if (CaseInsensitiveComparer.Default.Compare(this.language, "EN-US") == 0)
                            {
                                remark = "REM_ENG";
                            }
                            this.lbAcRem.Text = DRS[0][remark].ToString();
                            
                        }
                        // Operation 3 also hands off to the editor exactly as
                        // btnCustomDesign_Click does, using the template just applied.
                        if (form.OperationType == 3 && m_OwnerUserControl != null)
                        {
                            if (Type_id != "1" && !string.IsNullOrEmpty(Type_id))
                            {
                                m_OwnerUserControl.OutputPGM = "SYSAREDITOR9";
                                m_OwnerUserControl.OutputParameters = this.sPgm + ";" + this.txtMod.Text + ";" + (m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                                this.DialogResult = DialogResult.Ignore;
                            }
                            else
                            {
                                m_OwnerUserControl.OutputPGM = "SYSAREDITOR";
                                m_OwnerUserControl.OutputParameters = this.sPgm + ";" + this.txtMod.Text + ";" + (m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                                this.DialogResult = DialogResult.Ignore;
                            }
                        }
                    } 
                    else if (form.OperationType == 2 && m_OwnerUserControl != null)
                    {
                        // Operation 2 opens SYSAREDITOR9 with an empty template, for example
                        // "X;;ONLINE".
                        m_OwnerUserControl.OutputPGM = "SYSAREDITOR9";
                        m_OwnerUserControl.OutputParameters = this.sPgm + ";;" + (m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                        this.DialogResult = DialogResult.Ignore;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after every grid refresh and sets headers and widths again, since refreshes rebuild
        /// the column styles.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid _dg = sender as CDataGrid;
            foreach (CColumnStyleInfo csi in _dg.ColumnStylesInfo)
            {
                switch (csi.ColumnName)
                {
                    case "SEL":
                        csi.ColumnStyle.Width = 50;
                        csi.DefaultWidth = 50;
                        csi.HeaderText = ResourceHelper.ResourceManager["COMMON.BUTTON.SELECT"];
                        // SEL stays editable so the user can tick rows; the other columns keep the
                        // grid's defaults.
                        csi.ColumnStyle.ReadOnly = false;
                        break;
                    case "TITLE":
                        csi.ColumnStyle.Width = CompHelper.Information.ColumnWidthInfo.COMMON.BIL_NO;
                        csi.DefaultWidth = CompHelper.Information.ColumnWidthInfo.COMMON.BIL_NO;
                        csi.HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_NO"];
                        break;
                    case "CUS_NO":
                        csi.HeaderText = ResourceCenter.ResourceManager["INV.ADVRECEIVE.CUS_NO"];
                        break;
                    case "BIL_ID":
                        csi.HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"];
                        break;
                    case "BIL_TYPE":
                        csi.HeaderText = ResourceHelper.ResourceManager["INV.TF_PSS.BIL_TYPE"];
                        break;
                    case "CUS_NAME":
                        // CUS_NAME is hidden with zero width until a result or seed has turned
                        // _enableCUS_NAME on.
                        if (!this._enableCUS_NAME)
                        {
                            csi.ColumnStyle.Visible = false;
                            csi.ColumnStyle.Width = 0;
                        }
                        csi.HeaderText = ResourceCenter.ResourceManager["MON.TF_MON.CUS_NAME"];
                        break;
                    case "BIL_DD":
                        csi.HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_SC.OS_DD"];
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Select-all box: writes "T" or "F" into SEL on every row and refreshes the grid so the
        /// ticks show.
        /// </summary>
        private void cCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            DataSet _ds = this.cDataGrid1.DataSource as DataSet;
            if (_ds == null || _ds.Tables.Count <= 0 || !_ds.Tables.Contains("YHY"))
            {
                return;
            }
            string sSel = this.cCheckBox2.Checked ? "T" : "F";
            for (int i = 0; i < _ds.Tables["YHY"].Rows.Count; i++)
            {
                _ds.Tables["YHY"].Rows[i]["SEL"] = sSel;
            }
            this.cDataGrid1.DataMember = "YHY";
            this.cDataGrid1.RefreshDBGrid(_ds);
            this.cDataGrid1.AllowNew(false);
        }

        /// <summary>
        /// Copies the program's customer, date and number field names from its settings. Empty
        /// settings leave any earlier value in place.
        /// </summary>
        void ArptInit(string _pgm)
        {
            ArptHelper.ArptBil argsBil = ArptHelper.GetBilSettings(_pgm);
            if(!string.IsNullOrEmpty(argsBil.Cus_No_Field))
            {
                this.cusNoField = argsBil.Cus_No_Field;
            }
            if (!string.IsNullOrEmpty(argsBil.Bil_DD_Field))
            {
                this.bil_ddField = argsBil.Bil_DD_Field;
            }
            if (!string.IsNullOrEmpty(argsBil.Bil_No_Field))
            {
                this.BIL_NOField = argsBil.Bil_No_Field;
            }
        }
        /// <summary>
        /// Template report type from the TYPE_ID column. "1" or empty means the DataDynamics path,
        /// "4" a section document, and other values a page document; it starts empty and is set by
        /// SetAcInfo or the template picker.
        /// </summary>
        private string Type_id = "";
    }
}
