/*
 * Collects report numbers into a grid, lets the user pick a report template, and then previews,
 * prints, exports or emails the matching ActiveReports documents. Each constructor stores the
 * program code and the passed number or numbers and reads the language. It then reads the
 * per-program settings from ArptHelper and calls SetAcInfo, which loads the template list into
 * _dsModId, fills txtMod and Type_id, and seeds the grid's "YHY" table (columns SEL and TITLE).
 * Every output action rebuilds a "DT_BIL" table from the rows whose SEL is "T", using GetRealBilNo
 * to cut the tab-separated customer name off TITLE. It then asks the report helpers for a
 * Hashtable of documents keyed by each BIL_NO value. Type_id decides which document class is cast
 * and which exporter is used, and _offlineMode switches the service names and skips the
 * printed-state checks.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Text;
using Priratec.Common.Utility;
using Priratec.Design;
using Priratec.Global;
using ArptHelper = Priratec.Common.CommonHelper.ArptHelper;
using static Priratec.Global.CompHelper;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Helpers;
using Priratec.Design.Controls;
using DataDynamics.ActiveReports.Export.Xls;
using GrapeCity.ActiveReports.Document;
using DataDynamics.ActiveReports.Export.Rtf;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Document;
using System.IO;
using GrapeCity.ActiveReports;
using DataDynamics.ActiveReports.Viewer;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// 输出报表设置
	/// </summary>
	public class CMPrintMng8 : CMForm, IDesDesign
	{
		#region Variables	

        private CGroupBox gbxBilInfo;
        private CLabel labAcId;
        private CGroupBox gbxSearch;
        private CButtonXP btnSearch;
        private CLabel cLabel1;
		private CButtonXP btnPrint;
		private CButtonXP btnView;
		private CCheckBox chkPtnSw;
        private CDateTimePicker txtEndDate;
        private CDateTimePicker txtBeginDate;
        private CPanel pnlTop;
        private CPanel pnlMiddle;
        private CPanel pnlBilInfo;
        private CPanel pnlSearch;
        private CPanel pnlCtrl;
        private CButtonXP btnClose;
        private PrintDialog printDialog1;
        private CCheckBox chkPrinterSetting;
		/// <summary>
		/// Language id from GetLanguage. It is passed to every report-loading call and, outside
		/// ZH-TW and EN-US, also sent as the LANGUAGE value in SetAcInfo.
		/// </summary>
		private string _langId = "";

        /// <summary>
        /// Derived by the user-control constructors: 0 when no edit table has a CHK_MAN column with
        /// rows, 1 when the first such table's first CHK_MAN value is empty, and 2 otherwise.
        /// SetAcInfo stops seeding the grid when this is 1 and the template data carries
        /// CTRL_USR_PRT.
        /// </summary>
        int m_ChkMan = 0;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel1;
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

        private CTextBox4Button txtMod;
        /// <summary>
        /// Copied from the owner control. When true, queries go to the LocalServer services instead
        /// of the remoting services, and the printed-state checks in btnPrint_Click and PrintBil
        /// are skipped.
        /// </summary>
        private bool _offlineMode = false;

        public string cusNoField
        {
            get { return _cusNoField; }
            set { _cusNoField = value; }
        }

        /// <summary>
        /// With _audFlag "T" and _bilNoAudFlag "F", SetAcInfo does not add the passed number to the
        /// grid. For the MF_TJ table, "T" also adds an AUD_FLAG='T' filter to the search SQL.
        /// </summary>
        public string _audFlag = "F";
        private string _bilNoAudFlag = "F";
        /// <summary>
        /// Customer number read from the owner's edit data. SetAcInfo looks it up in the local CUST
        /// data to build the display name, and btnEmail_Click appends it only when the single
        /// selected row is the passed number.
        /// </summary>
        public string _cusNo = "";
        /// <summary>
        /// When non-empty, TITLE values carry a tab and a customer name after the number, the
        /// search SQL gets a CUS_NAME column, and GetRealBilNo cuts everything after the last tab.
        /// When empty, TITLE is taken as the number itself.
        /// </summary>
        private string _cusNoField = "";

        /// <summary>
        /// Appended verbatim right after "WHERE 1=1 " in GetBilListSql, so it must begin with its
        /// own " AND ..." to form valid SQL.
        /// </summary>
        private string m_otherWhere = "";
        public string otherWhere
        {
            get { return m_otherWhere; }
            set { m_otherWhere = value; }
        }

        private CDataGrid cDataGrid1;
        private CLabel lbAcRem;
        private CButtonXP btnCustomDesign;
        private CCheckBox cCheckBox2;
        private CLabel cLabel7;
        private CTextBox4Button txtDep_B;
        private CTextBox4Button txtDep_E;
        private CCheckBox chk_dep_include;
        private CLabel cLabel8;
        private CLabel cLabel9;
        private CComboBox cmb_date;
        private CButtonXP btn_query;
        /// <summary>
        /// Set only by the first user-control constructor, when the owner's key control is a
        /// CHBKEY. btn_query_Click does nothing while this is null.
        /// </summary>
        private CHBKEY _chbKey;

		/// <summary>
		/// Template list loaded by SetAcInfo. Tables[0] holds MOD_ID, the REM_CN/REM_TW/REM_ENG
		/// descriptions, and optionally TYPE_ID and OBJECTURI. An optional ACMOD table names the
		/// preferred MOD_ID, and ExtendedProperties may carry CTRL_USR_PRT. The same DataSet is
		/// handed to CMPrintModId for picking.
		/// </summary>
		private Priratec.Common.CommonVar.PriratecDataSet _dsModId = null;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only by the string-array constructor. SetAcInfo adds one grid row per entry, without
        /// a customer name.
        /// </summary>
        private string[] sPrintNos = null;        			
        /// <summary>
        /// Chosen with the template. "1" or empty means the Document path, "4" means
        /// SectionDocument, and any other value means PageDocument. It also selects GetPrintDoc or
        /// GetPagRepPrint and the designer program.
        /// </summary>
        private string Type_id = "";
		#endregion
		#region Constructor, Destructor

        /// <summary>
        /// Program code used for every ArptHelper.GetBilSettings lookup and report call. PreviewBil
        /// and btnEmail_Click use m_OwnerUserControl.PGM instead.
        /// </summary>
        string sPgm = "";
        string language = "";
        /// <summary>
        /// Despite its name, GetBilListSql and GetIsPrinted overwrite this with the Bil_No_Field
        /// column name as a side effect.
        /// </summary>
        string sBilNo = "";
        string sPrintNo = "";
        /// <summary>
        /// Becomes true once printing is started from btnPrint_Click and never resets. Callers read
        /// it through HasPrint.
        /// </summary>
        private bool bHasPrint = false;
        /// <summary>
        /// Controls whether chkPtnSw is shown and whether the PRT_SW filter is added. The
        /// constructors already build the SQL once, so a later change only affects later searches.
        /// </summary>
        private bool m_IsPrintLog = true;
		/// <summary>
		/// Two program codes arrive here: the base form gets pgm, while Pgm becomes sPgm and drives
		/// every report lookup.
		/// </summary>
		public CMPrintMng8(string Pgm, string bilNo, string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper)
			: base(pgm, formRights, propertyHelper)
		{
			InitializeComponent();
            sPgm = Pgm;
            sPrintNo = bilNo;
            GetLanguage();

            // A Cus_No_Field configured for the program turns on the customer-name suffix. It must
            // be set before SetAcInfo, which builds the SQL and the grid titles from it.
            ArptHelper.ArptBil bilInfo = ArptHelper.GetBilSettings(sPgm);
            if (!string.IsNullOrEmpty(bilInfo.Cus_No_Field))
            {
                this._cusNoField = bilInfo.Cus_No_Field;
            }          
            // Order matters: SetAcInfo reads sPgm, sPrintNo, language and _cusNoField, so those
            // have to be assigned first.
            SetAcInfo();
            SetDefaultPath();
		}
        /// <summary>
        /// Uses the parameterless base constructor and appends the "NO" column of _dt to the grid,
        /// with every row selected.
        /// </summary>
        public CMPrintMng8(string Pgm, string bilNo,System.Data.DataTable _dt)
        {
            InitializeComponent();
            sPgm = Pgm;
            sPrintNo = bilNo;
            GetLanguage();

            ArptHelper.ArptBil bilInfo = ArptHelper.GetBilSettings(sPgm);
            if (!string.IsNullOrEmpty(bilInfo.Cus_No_Field))
            {
                this._cusNoField = bilInfo.Cus_No_Field;
            }
            SetAcInfo();
            SetDefaultPath();

            // A null or empty _dt leaves the grid exactly as SetAcInfo seeded it.
            if (_dt != null && _dt.Rows.Count > 0)
            {
                // SetAcInfo may already have bound a DataSet holding "YHY" and the passed number.
                // The rows from _dt are appended after it rather than replacing it.
                DataSet ds = this.cDataGrid1.DataSource as DataSet;
                if (ds == null)
                {
                    ds = new DataSet();
                }
                DataTable cGridDT;
                if (!ds.Tables.Contains("YHY"))
                {
                    cGridDT = new DataTable("YHY");
                    cGridDT.Columns.Add("SEL", typeof(string));
                    cGridDT.Columns.Add("TITLE", typeof(string));
                    ds.Tables.Add(cGridDT);
                }
                foreach (DataRow dr1 in _dt.Rows)
                {
                    DataRow r = ds.Tables["YHY"].NewRow();
                    r["SEL"] = "F";
                    r["TITLE"] = dr1["NO"];
                    ds.Tables["YHY"].Rows.Add(r);
                }               
                 // Marks every row selected, including any row SetAcInfo added. For example, a
                 // seeded number plus three from _dt gives four rows, all with SEL "T".
                 for (int k = 0; k < ds.Tables["YHY"].Rows.Count; k++)
                 {
                     ds.Tables["YHY"].Rows[k]["SEL"] = "T";
                 }
                this.cDataGrid1.DataMember = "YHY";
                this.cDataGrid1.RefreshDBGrid(ds);
                this.cDataGrid1.AllowNew(false);
            }
        }

        /// <summary>
        /// Builds the form from an owning user control, taking its offline flag, program code and
        /// edit data. A null control leaves the form without a template list or grid rows.
        /// </summary>
        public CMPrintMng8(CUserControl usc, string bilNo, string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
		{
            InitializeComponent();
            if (usc != null)
            {
                this._offlineMode = usc.OfflineMode;
                this.m_OwnerUserControl = usc;
                sPgm = usc.PGM;
                sPrintNo = bilNo;
                GetLanguage();

                m_ChkMan = 0;

                if (usc.KeyControl != null)
                {
                    #region CheckChanged
                    // Only a CHBKEY key control is kept. It supplies the multi-select query form
                    // that btn_query_Click opens.
                    if (usc.KeyControl is Priratec.Windows.Forms.CBaseKEY)
                    {
                        CHBKEY chbKey = usc.KeyControl as CHBKEY;
                        if (chbKey != null)
                        {
                            _chbKey = chbKey;
                        }
                    }


                    // Only the first table that has a CHK_MAN column and rows decides m_ChkMan. A
                    // DBNull value turns into "" through ToString, so it gives 1. Any text gives
                    // 2.
                    if (usc.KeyControl.EditDataSet != null && usc.KeyControl.EditDataSet.Tables.Count > 0)
                    {
                        foreach (DataTable dt in usc.KeyControl.EditDataSet.Tables)
                        {
                            if (dt.Columns.Contains("CHK_MAN") && dt.Rows.Count > 0)
                            {
                                m_ChkMan = 2;

                                if (string.IsNullOrEmpty(dt.Rows[0]["CHK_MAN"].ToString()))
                                {
                                    m_ChkMan = 1;
                                }

                                break;
                            }
                        }

                        // Requires both CHK_MAN and CUS_NO. It switches _cusNoField to "CUS_NO"
                        // even when the customer value is empty, in which case _cusNo stays "".
                        foreach (DataTable dt in usc.KeyControl.EditDataSet.Tables)
                        {
                            if (dt.Columns.Contains("CHK_MAN") && dt.Columns.Contains("CUS_NO") && dt.Rows.Count > 0)
                            {
                                _cusNoField = "CUS_NO";
                                if (!string.IsNullOrEmpty(dt.Rows[0]["CUS_NO"].ToString()))
                                {
                                    _cusNo = dt.Rows[0]["CUS_NO"].ToString();
                                }

                                break;

                            }

                        }

                    }

                    #endregion
                }

                // A Cus_No_Field configured for the program replaces "CUS_NO", but _cusNo keeps
                // the value read from the edit data.
                ArptHelper.ArptBil bilInfo = ArptHelper.GetBilSettings(sPgm);
                if (!string.IsNullOrEmpty(bilInfo.Cus_No_Field))
                {
                    this._cusNoField = bilInfo.Cus_No_Field;
                }


                SetAcInfo();
                SetDefaultPath();
                // Returning here skips the null-parameter message below.
                return;
            }

            CMessageBox.Show("The parameter [usc] can not be null!");
		}

        /// <summary>
        /// Same setup as the user-control constructor above, but it takes the two audit flags and
        /// does not keep the key control. As a result, btn_query_Click has no query form to open.
        /// </summary>
        public CMPrintMng8(CUserControl usc, string bilNo,string printAud,string bilNoAudFlag)
        {
            InitializeComponent();
            if (usc != null)
            {
                this._offlineMode = usc.OfflineMode;
                this.m_OwnerUserControl = usc;
                sPgm = usc.PGM;
                sPrintNo = bilNo;
                GetLanguage();

                m_ChkMan = 0;
                // Both flags must be stored before SetAcInfo, because it uses them to decide
                // whether the passed number enters the grid.
                _bilNoAudFlag = bilNoAudFlag;
                _audFlag = printAud;

                if (usc.KeyControl != null && usc.KeyControl.EditDataSet != null && usc.KeyControl.EditDataSet.Tables.Count > 0)
                {
                    foreach (DataTable dt in usc.KeyControl.EditDataSet.Tables)
                    {
                        if (dt.Columns.Contains("CHK_MAN") && dt.Rows.Count > 0)
                        {
                            m_ChkMan = 2;

                            if (string.IsNullOrEmpty(dt.Rows[0]["CHK_MAN"].ToString()))
                            {
                                m_ChkMan = 1;
                            }

                            break;
                        }
                    }

                    foreach (DataTable dt in usc.KeyControl.EditDataSet.Tables)
                    {
                        if (dt.Columns.Contains("CHK_MAN") && dt.Columns.Contains("CUS_NO") && dt.Rows.Count > 0)
                        {
                            _cusNoField = "CUS_NO";
                            if (!string.IsNullOrEmpty(dt.Rows[0]["CUS_NO"].ToString()))
                            {
                                _cusNo = dt.Rows[0]["CUS_NO"].ToString();
                            }

                            break;

                        }

                    }

                }

                ArptHelper.ArptBil bilInfo = ArptHelper.GetBilSettings(sPgm);
                if (!string.IsNullOrEmpty(bilInfo.Cus_No_Field))
                {
                    this._cusNoField = bilInfo.Cus_No_Field;
                }


                SetAcInfo();
                SetDefaultPath();
                return;
            }

            CMessageBox.Show("The parameter [usc] can not be null!");
        }

        /// <summary>
        /// Takes a list of numbers instead of one. sPrintNo stays "", so SetAcInfo adds only these
        /// entries and preselects the first.
        /// </summary>
        public CMPrintMng8(string pgm, string[] bilNos)
        {
            InitializeComponent();
            sPgm = pgm;
            sPrintNos = bilNos;
            GetLanguage();

            ArptHelper.ArptBil bilInfo = ArptHelper.GetBilSettings(sPgm);
            if (!string.IsNullOrEmpty(bilInfo.Cus_No_Field))
            {
                this._cusNoField = bilInfo.Cus_No_Field;
            }
            SetAcInfo();
            SetDefaultPath();
        }
		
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


		#region Event Handlers
        
		private void lstMod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
        /// <summary>
        /// Replaces the grid with a fresh DataSet built from GetBilList. With two columns, TITLE is
        /// "number&lt;TAB&gt;name". For example, the row ("A1", "Name") becomes "A1\tName", which
        /// GetRealBilNo turns back into "A1". Only the first row is preselected.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // Runs first because GetBilListSql reads the department boxes that this may swap.
            CheckSearchCondition();
            DataTable dt = GetBilList();

            DataTable cGridDT = new DataTable("YHY");
            cGridDT.Columns.Add("SEL", typeof(string));
            cGridDT.Columns.Add("TITLE", typeof(string));

            foreach (DataRow dr in dt.Rows)
            {
                DataRow r = cGridDT.NewRow();
                r["SEL"] = "F";
                if (dt.Columns.Count > 1)
                {
                    r["TITLE"] = dr[0].ToString() + "\t" + dr[1].ToString();
                }
                else
                {
                    r["TITLE"] = dr[0].ToString();
                }

                cGridDT.Rows.Add(r);
            }

            if (cGridDT.Rows.Count > 0)
            {
                cGridDT.Rows[0]["SEL"] = "T";
            }

            DataSet ds = new DataSet();
            ds.Tables.Add(cGridDT);
            this.cDataGrid1.DataMember = "YHY";
            this.cDataGrid1.RefreshDBGrid(ds);
            this.cDataGrid1.AllowNew(false);


        }

        /// <summary>
        /// 部门 开始小于结束
        /// </summary>
        private void CheckSearchCondition()
        {
            // Swaps the department range when the end sorts before the begin. For example, begin
            // "200" and end "100" become begin "100" and end "200". No swap happens when
            // subordinates are included, since only the begin box is used then.
            String sBpart = this.txtDep_B.Text.Trim();
            String sEpart = this.txtDep_E.Text.Trim();

            if (!this.chk_dep_include.Checked && sBpart != "" && sEpart != "")
            {
                if (string.Compare(sEpart, sBpart) < 0)
                {
                    this.txtDep_B.Text = this.txtDep_E.Text;
                    this.txtDep_E.Text = sBpart;
                }
            }
        }

		private void btnClose_Click(object sender, System.EventArgs e)
        {

            this.Close();
		}

		/// <summary>
		/// The worker thread only marshals PreviewBil back to the UI thread with Invoke. The
		/// preview therefore runs on the UI thread after this handler has returned. An empty
		/// template id does nothing.
		/// </summary>
		private void btnView_Click(object sender, System.EventArgs e)
		{
            if (!string.IsNullOrEmpty(this.txtMod.Text))
            {
                Thread th = new Thread(new System.Threading.ThreadStart(delegate { this.Invoke(new MethodInvoker(PreviewBil)); }));
                th.SetApartmentState(ApartmentState.STA);
                th.Start();
            }

        }

        //打印
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
            // Online, every selected number is checked with GetIsPrinted. The first one reported
            // as printed shows a message and blocks the whole job. Offline skips the check.
            bool _canprint = true;
            if (!this._offlineMode)
            {
                DataSet dsCGrid = this.cDataGrid1.DataSource as DataSet;
                // With no grid data, this returns before bHasPrint is set.
                if (dsCGrid == null || dsCGrid.Tables.Count <= 0)
                {
                    return;
                }

                for (int i = 0; i < dsCGrid.Tables["YHY"].Rows.Count; i++)
                {

                    if (dsCGrid.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {

                        if (GetIsPrinted(GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString())) == true)
                        {

                            CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.MSG.CTRL_PRT"]);
                            _canprint = false;
                            break;
                        }
                    }
                }
            }
            if (_canprint)
            {
                // Set before the template check, so HasPrint is true even when txtMod is empty and
                // nothing is printed.
                bHasPrint = true;

                if (!string.IsNullOrEmpty(this.txtMod.Text))
                {
                    Thread th = new Thread(new System.Threading.ThreadStart(delegate { this.Invoke(new MethodInvoker(PrintBil)); }));
                    th.SetApartmentState(ApartmentState.STA);
                    th.Start();

                    // Runs right after the thread starts, without waiting for PrintBil. It marks
                    // the passed sPrintNo, not the grid selection, and only when that number
                    // contains "EK".
                    if(!String.IsNullOrEmpty(sPrintNo) && sPrintNo.Contains("EK"))//收款余额表内容打印后将改变状态
                    {
                        String sql = "UPDATE MF_CASN_SK SET PRT_SW='T' WHERE SK_NO='"+ SqlQuote(sPrintNo) +"'";
                        Dictionary<string, object> _args = new Dictionary<string, object>();
                        _args.Add("SQLSTRING", sql);
                        Priratec.Common.CommonVar.PriratecDataSet xxDataSet = CDataSetDataManager.GetDataSet("Priratec.LocalServer.QuerySvc,LocalServer", _args);
                    }

                }
            }

        }
        #endregion

        #region --Privates---

        public bool HasPrint
        {
            get { return bHasPrint; }
        }

        /// <summary>
        /// Read by PreviewBil, btnEmail_Click, btnCustomDesign_Click and txtMod_ButtonClick for
        /// PGM, AppUrl and the Output properties. It is assigned only by the user-control
        /// constructors or through the property.
        /// </summary>
        CUserControl m_OwnerUserControl;
        public CUserControl OwnerUserControl
        {
            get { return m_OwnerUserControl; }
            set { m_OwnerUserControl = value; }
        }

        public bool IsPrintLog
        {
            get { return m_IsPrintLog; }
            set { m_IsPrintLog = value; }
        }

        /// <summary>
        /// chkPrinterSetting is passed negated as Print's first argument. Checked (the designer
        /// default) prints without a printer dialog, and unchecked shows the dialog.
        /// </summary>
        public bool SetDefaultPrinter
        {
            set { this.chkPrinterSetting.Checked = value; }
        }

        /// <summary>
        /// 获取单号，去除后面的客户名称
        /// </summary>
        /// <param name="bilNo"></param>
        /// <returns></returns>
        private string GetRealBilNo(string bilNo)
        {
            // Trims the text and, only when a customer field is active, drops everything from the
            // last tab on. For example, "A1\tName " becomes "A1". Text without a tab is returned
            // unchanged.
            bilNo = bilNo.Trim();
            if (!string.IsNullOrEmpty(_cusNoField))
            {
                int iPos = bilNo.LastIndexOf("\t");
                if (iPos >= 0)
                {
                    bilNo = bilNo.Substring(0, iPos);
                }
            }


            return bilNo;
        }

        /// <summary>
        /// Doubles single quotes for SQL literals, so "O'N" becomes "O''N". Null gives "".
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void GetLanguage()
		{
            // Upper-cased so that SetAcInfo and txtMod_ButtonClick can compare it with "ZH-TW" and
            // "EN-US".
            language = LanguageHelper.CurrentLanguage.ToUpper();
            _langId = LanguageHelper.CurrentLangID;
		}


        /// <summary>
        /// 显示、打印
        /// </summary>      
        public void PrintBil()
        {
            // Builds the DT_BIL list from the selected rows, refuses the job if any of them is
            // already printed, updates the printed state, and then prints each returned document
            // with a progress form. It is called on the UI thread through btnPrint_Click.
            DataSet dsCGrid = this.cDataGrid1.DataSource as DataSet;
            if (dsCGrid == null || !dsCGrid.Tables.Contains("YHY") || dsCGrid.Tables["YHY"].Rows.Count == 0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);
                return;
            }
            string hasPrinted = "";

            ArptHelper.ArptBil bilInfo = ArptHelper.GetBilSettings(sPgm);
            string table = bilInfo.Bil_Table;
            string bilNoField = bilInfo.Bil_No_Field;
            string ptnSwField = "PRT_SW";

            // This table is the request sent to the report helpers. BIL_NO rows name what to
            // print, and the extended properties pass the program's table and field settings
            // along.
            DataTable _dtTemp = new DataTable("DT_BIL");
            _dtTemp.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            if (this._offlineMode)
            {
                _dtTemp.ExtendedProperties["OFFLINE_MODE"] = "T";
            }

            _dtTemp.ExtendedProperties["BIL_TABLE"] = bilInfo.Bil_Table;
            _dtTemp.ExtendedProperties["BIL_ID_FIELD"] = bilInfo.Bil_ID_Field;
            _dtTemp.ExtendedProperties["BIL_ID_VALUE"] = bilInfo.Bil_ID_Value;
            _dtTemp.ExtendedProperties["BIL_NO_FIELD"] = bilInfo.Bil_No_Field;

            if (bilInfo.Bil_Table == "MF_POSJB")
            {
                _dtTemp.ExtendedProperties["HAS_PRT_USR"] = "";
            }

            // Merged mode produces a single row. Selected numbers that are not yet printed are
            // joined with ";", so A1 and A2 give "A1;A2".
            if (chkMergeBil.Checked)
            {
                string bilNoList = "";
                    for (int i = 0; i < dsCGrid.Tables["YHY"].Rows.Count; i++)
                    {
                        if (dsCGrid.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                        {
                            // The printed check runs online only. Numbers that are already printed
                            // go to hasPrinted instead of the request.
                            if (!_offlineMode && CommonHelper.HasPrint(bilInfo.Bil_ID_Value, bilNoField, GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString()), table, ptnSwField))
                            {
                                if (hasPrinted.Length > 0)
                                {
                                    hasPrinted += ";";
                                }
                                hasPrinted += GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString());
                            }
                            else
                            {
                                if (bilNoList.Length > 0)
                                {
                                    bilNoList += ";";
                                }
                                bilNoList += GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString());
                            }
                        }
                    }

                    DataRow r = _dtTemp.NewRow();
                    r["BIL_NO"] = bilNoList;
                    _dtTemp.Rows.Add(r);
            }
            else
            {
                for (int i = 0; i < dsCGrid.Tables["YHY"].Rows.Count; i++)
                {
                    if (dsCGrid.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        if (!_offlineMode && CommonHelper.HasPrint(bilInfo.Bil_ID_Value, bilNoField, GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString()), table, ptnSwField))
                        {
                            if (hasPrinted.Length > 0)
                            {
                                hasPrinted += ";";
                            }
                            hasPrinted += GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString());
                        }
                        else
                        {
                            DataRow r = _dtTemp.NewRow();
                            r["BIL_NO"] = GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString());
                            _dtTemp.Rows.Add(r);
                        }                        
                    }
                }
            }
            // A single printed number cancels the whole job. The message lists all of them
            // separated by ";", for example "[A1;A3]".
            if (!string.IsNullOrEmpty(hasPrinted))
            {
                CMessageBox.Show("单据[" + hasPrinted + "]已打印过");
                return;
            }

            Dictionary<string, object> _args = new Dictionary<string, object>();
            _args.Add("BIL_NO", _dtTemp);
            _args.Add("ISPRINT", "T");
            _args.Add("ISVIEW", "T");
            // Turns True/False into "T"/"F".
            _args.Add("ISMERGE", chkMergeBil.Checked.ToString().ToUpper().Substring(0, 1));
            _args.Add("IS_PAPER_NAME", "T");

            CWaitingForm wf = new CWaitingForm();
            wf.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            wf.Show(this);
            // DoEvents lets the waiting form paint before the blocking report calls.
            Application.DoEvents();

            PlanForm pf = new PlanForm();


            try
            {
                Hashtable reportHashtable = new Hashtable();
                Hashtable reportHashtable1 = new Hashtable();
                // For program DRPIM with template "05", templates "01" and "02" are both fetched
                // with language "0". For each number, the second set prints after the first.
                if (sPgm == "DRPIM" && this.txtMod.Text == "05")
                {
                    reportHashtable = CommonHelper.GetPrintDoc(_dtTemp, sPgm, "01", "0", _args);
                    reportHashtable1 = CommonHelper.GetPrintDoc(_dtTemp, sPgm, "02", "0", _args);
                }
                else
                {
                    if (Type_id.Equals("1") || string.IsNullOrEmpty(Type_id))
                    {
                        reportHashtable = CommonHelper.GetPrintDoc(_dtTemp, sPgm, this.txtMod.Text, _langId, _args);
                    }
                    else
                    {
                        reportHashtable = CommonHelper.GetPagRepPrint(_dtTemp, sPgm, this.txtMod.Text, _langId, _args, Type_id);
                    }
                }
                // An "ERROR" key in either table aborts the job. The finally block still closes
                // both forms.
                if (reportHashtable.Contains("ERROR") || reportHashtable1.Contains("ERROR"))
                {
                    CMessageBox.Show(@"The report does not exist");
                    return;
                }

                //不是离线模式，先更新单据打印勾打印状态，然后获取ActiveReport
                if (!_offlineMode)
                {
                    Dictionary<string, object> _args1 = new Dictionary<string, object>();
                    _args1.Add("BIL_NO", _dtTemp);
                    _args1.Add("ISPRINT", "T");
                    // The call's return value is not used; the documents printed below are the
                    // ones already held in reportHashtable.
                    CPrintDataManager.GetAcReport("DrpPrt.rem", sPgm, _langId, this.txtMod.Text, _args1);
                }
                else
                {
                    // Offline, the printed state is written through local SQL only for MF_CASN_SK
                    // and MF_QTS. MF_QTS also records PRT_USR and adds the Bil_ID filter when both
                    // of its settings exist. Other tables get no update.
                    String setPrint = "";
                    if (_dtTemp.Rows.Count > 0)
                    {
                        foreach (DataRow _drTemp in _dtTemp.Rows)
                        {
                            switch (bilInfo.Bil_Table)
                            {
                                case "MF_CASN_SK":
                                    if (String.IsNullOrEmpty(_drTemp["BIL_NO"].ToString())) continue;
                                    setPrint = "UPDATE MF_CASN_SK SET PRT_SW='Y' WHERE SK_NO='" + SqlQuote(_drTemp["BIL_NO"].ToString()) + "'";
                                    break;
                                case "MF_QTS":

                                    if (!string.IsNullOrEmpty(_drTemp["BIL_NO"].ToString()))
                                    {
                                        setPrint += " UPDATE " + bilInfo.Bil_Table + " SET PRT_SW='Y',PRT_USR='" + LoginUserHelper.USERID + "' WHERE 1=1 AND " + bilInfo.Bil_No_Field + "='" + SqlQuote(_drTemp["BIL_NO"].ToString()) + "' ";
                                        if (!string.IsNullOrEmpty(bilInfo.Bil_ID_Field) && !string.IsNullOrEmpty(bilInfo.Bil_ID_Value))
                                        {
                                            setPrint += " AND " + bilInfo.Bil_ID_Field + "='" + bilInfo.Bil_ID_Value + "'";
                                        }
                                    }
                                    break;
                            }
                        }

                    }

                    if (!string.IsNullOrEmpty(setPrint))
                    {
                        Dictionary<string, object> _argsB = new Dictionary<string, object>();
                        _argsB.Add("SQLSTRING", setPrint);

                        Priratec.Common.CommonVar.PriratecDataSet xxDataSet = CDataSetDataManager.GetDataSet("Priratec.LocalServer.QuerySvc,LocalServer", _argsB);
                    }
                }

                pf.ProgressBar1.Minimum = 0;
                // One step per DT_BIL row, so a merged job counts as one step.
                pf.ProgressBar1.Maximum = _dtTemp.Rows.Count;
                pf.Group2.Visible = false;             
                pf.Show(this); 
                Application.DoEvents();

                int printedCount = 0;
                // Rows without a document are skipped but still advance the bar.
                foreach (DataRow dr in _dtTemp.Rows)
                {
                    if (reportHashtable[dr["BIL_NO"].ToString()] != null)
                    {
                        // Cancel is only checked before a number that has a document, so a print
                        // already sent to the printer completes.
                        if (pf.Cancel)
                        {
                            pf.Close();                            
                            Application.DoEvents();
                            break;
                        }
                        // The post-increment shows the count before this one, so the first
                        // document reads "已打印:0".
                        pf.Group1.Text = "正在打印[" + dr["BIL_NO"].ToString() + "](共：" + _dtTemp.Rows.Count + " 已打印:" + printedCount++ + ")";
                        pf.Refresh();  
                        // The cast must match Type_id. Each class gets the same Print arguments,
                        // where the first one comes from the negated printer-setting box.
                        if (Type_id.Equals("1") || string.IsNullOrEmpty(Type_id))
                        {
                            Document _document = (Document)reportHashtable[dr["BIL_NO"].ToString()];

                            _document.Print(!this.chkPrinterSetting.Checked, false, false);
                        }
                        else if (Type_id.Equals("4"))
                        {
                            SectionDocument _document = (SectionDocument)reportHashtable[dr["BIL_NO"].ToString()];
                            _document.Print(!this.chkPrinterSetting.Checked, false, false);
                        }
                        else
                        {
                            GrapeCity.ActiveReports.Document.PageDocument _document = (GrapeCity.ActiveReports.Document.PageDocument)reportHashtable[dr["BIL_NO"].ToString()];

                            _document.Print(!this.chkPrinterSetting.Checked, false, false);
                        }
                    }
                    // Only the DRPIM "05" path fills this second table. Otherwise it is empty and
                    // this branch never runs.
                    if (reportHashtable1[dr["BIL_NO"].ToString()] != null)
                    {
                        Document _document = (Document)reportHashtable1[dr["BIL_NO"].ToString()];
                        _document.Print(!this.chkPrinterSetting.Checked, false, false);
                    }

                    pf.ProgressBar1.Value += 1;
                    Application.DoEvents();

                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on success, error and early return alike, so the progress and waiting forms
                // never stay open.
                pf.Dispose();
                System.GC.Collect();

                wf.Close();
            }

        }


        /// <summary>
        /// Prints one number directly with the given program, template and language, without using
        /// the grid or the printed check. It always casts to Document, whatever Type_id is, and
        /// prints without a printer dialog.
        /// </summary>
        public void PrintBil4Save(string pgm, string modId, string language, string bilNo)
        {
            DataTable _dtTemp = new DataTable("DT_BIL");
            _dtTemp.Columns.Add(new DataColumn("BIL_NO", typeof(string)));

            DataRow r = _dtTemp.NewRow();
            r["BIL_NO"] = bilNo;
            _dtTemp.Rows.Add(r);

            Dictionary<string, object> _args = new Dictionary<string, object>();
            _args.Add("BIL_NO", _dtTemp);
            _args.Add("ISVIEW", "");
            _args.Add("ISPRINT", "");


            CWaitingForm wf = new CWaitingForm();
            wf.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            wf.Show(this);
            Application.DoEvents();

            try
            {
                Hashtable reportHashtable=(Hashtable)CPrintDataManager.GetAcReport("DrpPrt.rem", pgm, language, modId, _args);
                if (reportHashtable.Contains("ERROR"))
                {
                    CMessageBox.Show(@"The report does not exist");
                    return;
                }
                foreach (DataRow dr in _dtTemp.Rows)
                {
                    if (reportHashtable[dr["BIL_NO"].ToString()] != null)
                    {
                        Document _document = (Document)reportHashtable[dr["BIL_NO"].ToString()];
                        _document.Print(false, true);                        
                    }
                } 
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
            finally
            {
               wf.Close();
            }

        }

        //显示
        private void PreviewBil()
        {
            // Builds the same DT_BIL request as printing, but without printed filtering or table
            // settings, and opens it in a maximized CMPrintShow dialog.
            DataSet dsCGrid = this.cDataGrid1.DataSource as DataSet;
            if (dsCGrid == null || !dsCGrid.Tables.Contains("YHY") || dsCGrid.Tables["YHY"].Rows.Count == 0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);
                return;
            }

            DataTable _dtTemp = new DataTable("DT_BIL");
            _dtTemp.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            if (this._offlineMode)
            {
                _dtTemp.ExtendedProperties["OFFLINE_MODE"] = "T";
            }
            if (chkMergeBil.Checked)
            {
                string bilNoList = "";

                for (int i = 0; i < dsCGrid.Tables["YHY"].Rows.Count; i++)
                {
                    if (dsCGrid.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        if (bilNoList.Length > 0)
                        {
                            bilNoList += ";";
                        }
                        bilNoList += GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString());
                    }
                }

                DataRow r = _dtTemp.NewRow();
                r["BIL_NO"] = bilNoList;
                _dtTemp.Rows.Add(r);
            }
            else
            {
                for (int i = 0; i < dsCGrid.Tables["YHY"].Rows.Count; i++)
                {
                    if (dsCGrid.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        DataRow r = _dtTemp.NewRow();
                        r["BIL_NO"] = GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString());
                        _dtTemp.Rows.Add(r);
                    }
                }
            }




            CWaitingForm wf = new CWaitingForm();
            wf.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            wf.Show(this);
            Application.DoEvents();

            try
            {
                // Builds "PGM|MOD|n1;n2;" and later trims the final ";". For example, two selected
                // numbers give "P|01|A1;A2". The PGM part comes from the owner control.
                string paraStr = m_OwnerUserControl.PGM + "|" + this.txtMod.Text + "|";
                for (int i = 0; i < dsCGrid.Tables["YHY"].Rows.Count; i++)
                {
                    if (dsCGrid.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        paraStr = paraStr + GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString()) + ";";
                    }
                }
                CMPrintShow p = new CMPrintShow(sPgm, this.txtMod.Text, _langId, _dtTemp, this.chkMergeBil.Checked, Type_id);
                p.MaximizeBox = true;
                p.WindowState = FormWindowState.Maximized;
                p.Paras = paraStr.TrimEnd(';');
                p.AppUrl = m_OwnerUserControl.AppUrl;
                // Closed before ShowDialog so the waiting form does not stay over the modal
                // preview.
                wf.Close();
                p.ShowDialog(this);
            }
            catch (Exception e)
            {
                wf.Close();
                CMessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Loads the template list and picks a default template, sets the default date range, and
        /// seeds the grid from sPrintNo or sPrintNos. It runs once from each constructor, after the
        /// fields it reads have been set.
        /// </summary>
        private void SetAcInfo()
		{
			// Query Ac-Rpt Rule.
			Dictionary<string,object> p = new Dictionary<string,object>();
            p.Add("DataSetType", "ModList");
			p.Add("PGM", this.sPgm );
			p.Add("SqlString", GetBilListSql() );
			string REM_COL = "REM_CN";
			// The language decides both the LANGUAGE sent to the service and the description
			// column. ZH-TW gives 1 and REM_TW, EN-US gives 2 and REM_ENG, and anything else gives
			// _langId and REM_CN.
			if(CaseInsensitiveComparer.Default.Compare(this.language, "ZH-TW") == 0 )
			{	
				p["LANGUAGE"] = 1; //ZH-TW
				REM_COL = "REM_TW";
			}
			else if(CaseInsensitiveComparer.Default.Compare(this.language, "EN-US") == 0 )
			{	
				p["LANGUAGE"] = 2; //EN-US
				REM_COL = "REM_ENG";
			}
			else
			{					
				p["LANGUAGE"] = _langId; //ZH-CN
			}

            _dsModId = CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", p);

            // The first template is the default. The ACMOD table below may replace it with a
            // matching MOD_ID, where both sides are compared after trimming.
            DataTable dt = _dsModId.Tables[0];
            if (_dsModId.Tables[0].Rows.Count > 0)
            {
                txtMod.Text = dt.Rows[0]["MOD_ID"].ToString();
                lbAcRem.Text = dt.Rows[0][REM_COL].ToString();
                if (dt.Columns.Contains("TYPE_ID"))
                {
                    Type_id = dt.Rows[0]["TYPE_ID"].ToString();
                }
            }

            if (_dsModId.Tables.Contains("ACMOD") && _dsModId.Tables["ACMOD"].Rows.Count > 0 && _dsModId.Tables["ACMOD"].Rows[0]["MOD"] != DBNull.Value)
            {
                String acMod = _dsModId.Tables["ACMOD"].Rows[0]["MOD"].ToString();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["MOD_ID"].ToString().Trim() == acMod.Trim())
                    {
                        txtMod.Text = dt.Rows[i]["MOD_ID"].ToString();
                        lbAcRem.Text = dt.Rows[i][REM_COL].ToString();
                        if (dt.Columns.Contains("TYPE_ID"))
                        {
                            Type_id = dt.Rows[i]["TYPE_ID"].ToString();
                        }
                        break;
                    }
                }

            }

            // Default range is one month back through today. GetBilListSql adds a day to the end
            // so the whole last day is included.
            txtBeginDate.Text = DateTime.Today.AddMonths(-1).ToShortDateString();
            txtEndDate.Text = DateTime.Today.ToShortDateString();

            // Reuses the grid's DataSet when one is already bound, so the rows added below join
            // any existing "YHY" rows.
            DataSet _ds = this.cDataGrid1.DataSource as DataSet;
            if (_ds == null)
            {
                _ds = new DataSet();
            }

            DataTable cGridDT;
            if (!_ds.Tables.Contains("YHY"))
            {
                cGridDT = new DataTable("YHY");
                cGridDT.Columns.Add("SEL",typeof(string));
				cGridDT.Columns.Add("TITLE",typeof(string));
				_ds.Tables.Add(cGridDT);
            }

            //控制传票单据打印次数
            if (_dsModId.ExtendedProperties.ContainsKey("CTRL_USR_PRT") && m_ChkMan == 1)
            {
                // Returning here leaves a newly created DataSet unbound, so print, preview and
                // export find no rows until a search is run.
                return;
            }

            // Skipped only when _audFlag is "T" and _bilNoAudFlag is "F". Every other combination
            // adds the passed number.
            if (!string.IsNullOrEmpty(sPrintNo) && (_audFlag != "T" || _bilNoAudFlag != "F"))
            {
                string cusName = "";
                if (!string.IsNullOrEmpty(_cusNoField))
                {
                    // The tab is added even when the customer is not found, giving "A1\t".
                    // GetRealBilNo removes it again, and TITLE_FormatText shows it unchanged.
                    cusName = "\t";
                    DataRow customerRow = DataAssistant.LocalDataAssistant("CUST").Find(_cusNo);
                    if (customerRow != null)
                    {
                        cusName = cusName + customerRow["NAME"].ToString();
                    }

                }
                DataRow r = _ds.Tables["YHY"].NewRow();
                r["SEL"] = "F";
                r["TITLE"] = sPrintNo + cusName;
                _ds.Tables["YHY"].Rows.Add(r);
                // Selects the table's first row, which is the row just added only when the table
                // was empty before.
                _ds.Tables["YHY"].Rows[0]["SEL"] = "T";

                this.cDataGrid1.DataMember = "YHY";
                this.cDataGrid1.RefreshDBGrid(_ds);
                this.cDataGrid1.AllowNew(false);
            }

            if (sPrintNos != null)
            {
                for (int i = 0; i < sPrintNos.Length; i++)
                {
                    DataRow r = _ds.Tables["YHY"].NewRow();
                    r["SEL"] = "F";
                    r["TITLE"] = sPrintNos[i];
                    _ds.Tables["YHY"].Rows.Add(r);
                }

                if (_ds.Tables["YHY"].Rows.Count > 0)
                {
                    _ds.Tables["YHY"].Rows[0]["SEL"] = "T";
                }
                this.cDataGrid1.DataMember = "YHY";
                this.cDataGrid1.RefreshDBGrid(_ds);
                this.cDataGrid1.AllowNew(false);
            }
            

        }

        /// <summary>
        /// Runs the search SQL through the ArptSvc or DrpPrt service and returns its first table.
        /// btnSearch_Click reads column 0 as the number and column 1, if present, as the name.
        /// </summary>
        private DataTable GetBilList()
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("DataSetType", "BilList");
            p.Add("SqlString", GetBilListSql());

            PriratecDataSet sd = CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", p);
            return sd.Tables[0];
        }

        /// <summary>
        /// Builds the search SELECT from the program's ArptHelper settings and the form's filters,
        /// then appends ORDER BY. Online, the SQL first passes through Report.rem with the user and
        /// table, and the string it returns is what gets ordered.
        /// </summary>
        private string GetBilListSql()
        {         
            ArptHelper.ArptBil bilInfo = ArptHelper.GetBilSettings(sPgm);
            String SQL_TEX = "";
            string table = bilInfo.Bil_Table;
            string bilId = bilInfo.Bil_ID_Field;
            string bilIdValue = bilInfo.Bil_ID_Value;
            sBilNo = bilInfo.Bil_No_Field;
            string bilDD = bilInfo.Bil_DD_Field;
            string department = bilInfo.Dep_Field;
            string ptnSwField = "PRT_SW";

            string orderField = this.sBilNo;         

            // For VHED, the second date-type option switches the date column to VOH_DAT and the
            // sort to VOH_NO.
            if (table == ("VHED"))
			{               
				if (this.cmb_date.SelectedIndex == 1)
				{
					bilDD = "VOH_DAT";
					orderField = "VOH_NO";
				}
            }

            // Adds a second column with the customer name, which btnSearch_Click joins to the
            // number with a tab.
            string customField = "";
            if (!string.IsNullOrEmpty(_cusNoField))
            {
                customField = ",(SELECT TOP 1 NAME FROM CUST WHERE CUST.CUS_NO=" + table + "." + _cusNoField + ") AS CUS_NAME";
            }

            // "WHERE 1=1 " lets every later clause start with AND, whether or not earlier clauses
            // were added.
            SQL_TEX = "SELECT " + sBilNo + customField + " FROM " + bilInfo.Bil_Table + " WHERE 1=1 ";
            if (!String.IsNullOrEmpty(otherWhere))
            {
                SQL_TEX += otherWhere; 
            }
            // The AREP table gets none of the date, id, audit or PRT_SW filters.
            if (CaseInsensitiveComparer.Default.Compare(bilInfo.Bil_Table, "AREP") != 0)
            {
                if (!string.IsNullOrEmpty(bilDD))
                {
                    // The end day D is turned into "< D+1", so rows at any time on D match, while
                    // the begin day stays inclusive.
                    SQL_TEX += String.Format(" AND {0}>='{1}' and {0} <'{2}' ",
                                                          bilDD,
                                                          Convert.ToDateTime(this.txtBeginDate.Value).ToString(Information.SystemInfo.DATEPATTERN),
                                                          Convert.ToDateTime(this.txtEndDate.Value).AddDays(1).ToString(Information.SystemInfo.DATEPATTERN));
                }

                if (string.CompareOrdinal(bilInfo.Bil_Table, "MF_TJ") != 0)
                {
                    if (!string.IsNullOrEmpty(bilIdValue) && !string.IsNullOrEmpty(bilInfo.Bil_ID_Field))
                    {
                        // A comma list becomes a SQL IN list, so "A,B" turns into IN ('A','B').
                        SQL_TEX += " AND " + bilInfo.Bil_ID_Field + " IN ('" + bilIdValue.Replace(",", "','") + "')";
                    }
                }
                else
                {
                    if ((string.CompareOrdinal(this._audFlag, "T") == 0))
                    {
                        SQL_TEX += " AND ISNULL(AUD_FLAG,'F')='T'";
                    }
                }
                this.chkPtnSw.Visible = this.m_IsPrintLog;
                if (this.m_IsPrintLog)
                {
                    // Checked lists only numbers with PRT_SW 'Y' or 'T'. Unchecked lists those
                    // that are NULL, 'N' or 'F'.
                    if (this.chkPtnSw.Checked)
                    {
                        SQL_TEX += string.Format(" AND ({0} = 'Y' OR {0} = 'T') ", ptnSwField);
                    }
                    else
                    {
                        SQL_TEX += string.Format(" AND (ISNULL({0},'N') ='N' OR {0} ='F')", ptnSwField);
                    }
                }
            }

            // Without subordinates, each filled box adds one bound of an inclusive range. With
            // subordinates, only the begin department is used, expanded through fn_GetDepTree.
            if (department != "")
            {                
                if (this.chk_dep_include.Checked == false)
                {
                    if (this.txtDep_B.Text != "")
                    {
                        SQL_TEX += string.Format(" AND ({0} >='{1}') ", department, SqlQuote(this.txtDep_B.Text));
                    }
                    if (this.txtDep_E.Text != "")
                    {
                        SQL_TEX += string.Format(" AND ({0} <='{1}') ", department, SqlQuote(this.txtDep_E.Text));
                    }
                }
                else
                {
                    //包括下属部门
                    if (this.txtDep_B.Text != "")
                    {
                        SQL_TEX += string.Format(" AND {0} IN (SELECT DEP FROM fn_GetDepTree('{1}'))", department, SqlQuote(this.txtDep_B.Text));
                    }
                }
            }

            if (_offlineMode)
            {
                return SQL_TEX + " ORDER BY " + orderField;
            }
            else
            {
                Dictionary<string, object> p1 = new Dictionary<string, object>();
                p1["STRING_TYPE"] = "SQL_STRING";
                p1["USR_PRT"] = LoginUserHelper.USERID;
                p1["SQL_STRING"] = SQL_TEX;
                p1["TAB_NAME"] = table;
                p1["PGM"] = sPgm;
                return CStringDataManager.GetString("Report.rem", p1) + " ORDER BY " + orderField;
            }
           
        }

        /// <summary>
        /// Returns true only when the server reports PRT_SW exactly "Y" and the user's
        /// control-print string contains this program's Bil_ID_Value. An empty Bil_ID_Value matches
        /// any non-null control string, since IndexOf of "" returns 0.
        /// </summary>
        private bool GetIsPrinted(string bilNo)
        {
            bool canprint = true;
            ArptHelper.ArptBil bilInfo = ArptHelper.GetBilSettings(sPgm);
            string table = bilInfo.Bil_Table;
            string bilId = bilInfo.Bil_ID_Field;
            string bilIdValue = bilInfo.Bil_ID_Value;
            sBilNo = bilInfo.Bil_No_Field;
            string bilDD = bilInfo.Bil_DD_Field;

            string queryPrt = "SELECT PRT_SW," + sBilNo + " FROM " + table + " WHERE   ";
            // Limits the query by the id list when both id settings exist and otherwise uses 1=1.
            // It then matches the quoted number.
            queryPrt += (string.IsNullOrEmpty(bilId) || string.IsNullOrEmpty(bilIdValue) ? "1=1" : bilId + " IN ('" + bilIdValue.Replace(",", "','") + "')") + " AND " + sBilNo + "  = '" + SqlQuote(bilNo) + "'";

            Dictionary<string, object> p = new Dictionary<string, object>();
            p["STRING_TYPE"] = "GetPrintSw";
            p["USR_PRT"] = LoginUserHelper.USERID;
            p["SQL_STRING"] = queryPrt;
            string isPrinted = CStringDataManager.GetString("Report.rem", p);
            string ctrlPrint = GetCtrlPrint();
            if (ctrlPrint != null && ctrlPrint.IndexOf(bilIdValue) >= 0)
            {
                canprint = false;
            }
            if ((isPrinted == "Y" && !canprint))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Per-user string from Report.rem. GetIsPrinted searches it for the program's id value.
        /// </summary>
        private string GetCtrlPrint()
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["STRING_TYPE"] = "GetCtrlPrint";
            p["USR_PRT"] = LoginUserHelper.USERID;
            return CStringDataManager.GetString("Report.rem", p);
        }


		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            CLabel cLabel6;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPrintMng8));
            this.pnlTop = new CPanel();
            this.pnlBilInfo = new CPanel();
            this.gbxSearch = new CGroupBox();
            this.cDataGrid1 = new CDataGrid();
            this.cTabControl1 = new CTabControl();
            this.tabPage1 = new TabPage();
            this.cPanel1 = new CPanel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.chkPrinterSetting = new CCheckBox();
            this.chkMergeBil = new CCheckBox();
            this.tabPage2 = new TabPage();
            this.cPanel2 = new CPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.cLabel2 = new CLabel();
            this.txtFilePath = new CTextBox();
            this.btnGetPath = new CButtonXP();
            this.cLabel4 = new CLabel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.cbWord = new Priratec.Windows.Forms.CRadioButton();
            this.cbExcel = new Priratec.Windows.Forms.CRadioButton();
            this.cbPdf = new Priratec.Windows.Forms.CRadioButton();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.cbOpen = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.pnlSearch = new CPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.cCheckBox2 = new CCheckBox();
            this.chkPtnSw = new CCheckBox();
            this.cLabel7 = new CLabel();
            this.btnSearch = new CButtonXP();
            this.txtDep_B = new CTextBox4Button();
            this.cLabel8 = new CLabel();
            this.cLabel1 = new CLabel();
            this.txtDep_E = new CTextBox4Button();
            this.chk_dep_include = new CCheckBox();
            this.cLabel9 = new CLabel();
            this.txtBeginDate = new CDateTimePicker();
            this.txtEndDate = new CDateTimePicker();
            cLabel6 = new CLabel();
            this.cmb_date = new CComboBox();
            this.btnCustomDesign = new CButtonXP();
            this.btn_query = new CButtonXP();
            this.pnlCtrl = new CPanel();
            this.btnExport = new CButtonXP();
            this.btnEmail = new CButtonXP();
            this.btnClose = new CButtonXP();
            this.btnPrint = new CButtonXP();
            this.btnView = new CButtonXP();
            this.pnlMiddle = new CPanel();
            this.gbxBilInfo = new CGroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.labAcId = new CLabel();
            this.txtMod = new CTextBox4Button();
            this.lbAcRem = new CLabel();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.cCheckBox1 = new CCheckBox();
            this.cLabel3 = new CLabel();
            this.cTextBox2 = new CTextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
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
            this.pnlSearch.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlCtrl.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.gbxBilInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // cLabel6
            // 
            resources.ApplyResources(cLabel6, "cLabel6");
            cLabel6.BorderColor = System.Drawing.Color.Empty;
            cLabel6.Name = "cLabel6";
            cLabel6.UseCompatibleTextRendering = true;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTop.Controls.Add(this.pnlBilInfo);
            this.pnlTop.Controls.Add(this.pnlCtrl);
            this.pnlTop.Controls.Add(this.pnlMiddle);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlBilInfo
            // 
            this.pnlBilInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlBilInfo.Controls.Add(this.gbxSearch);
            resources.ApplyResources(this.pnlBilInfo, "pnlBilInfo");
            this.pnlBilInfo.Name = "pnlBilInfo";
            // 
            // gbxSearch
            // 
            this.gbxSearch.Controls.Add(this.cDataGrid1);
            this.gbxSearch.Controls.Add(this.cTabControl1);
            this.gbxSearch.Controls.Add(this.pnlSearch);
            resources.ApplyResources(this.gbxSearch, "gbxSearch");
            this.gbxSearch.Name = "gbxSearch";
            this.gbxSearch.TabStop = false;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.Increment = true;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.PaintRowNum = true;
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "SEL=B\n";
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // cTabControl1
            // 
            this.cTabControl1.Controls.Add(this.tabPage1);
            this.cTabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.cTabControl1, "cTabControl1");
            this.cTabControl1.Name = "cTabControl1";
            this.cTabControl1.SelectedIndex = 0;
            this.cTabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.chkPrinterSetting, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.chkMergeBil, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // chkPrinterSetting
            // 
            resources.ApplyResources(this.chkPrinterSetting, "chkPrinterSetting");
            this.chkPrinterSetting.Checked = true;
            this.chkPrinterSetting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrinterSetting.DataMember = null;
            this.chkPrinterSetting.Name = "chkPrinterSetting";
            this.chkPrinterSetting.UseCompatibleTextRendering = true;
            // 
            // chkMergeBil
            // 
            resources.ApplyResources(this.chkMergeBil, "chkMergeBil");
            this.chkMergeBil.DataMember = null;
            this.chkMergeBil.Name = "chkMergeBil";
            this.chkMergeBil.UseCompatibleTextRendering = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtFilePath, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnGetPath, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.cLabel4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel1, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel2, 1, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtFilePath
            // 
            this.txtFilePath.BorderColor = System.Drawing.Color.Empty;
            this.txtFilePath.Enter2Tab = true;
            this.txtFilePath.FormatNullText = true;
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            this.txtFilePath.Name = "txtFilePath";
            // 
            // btnGetPath
            // 
            this.btnGetPath.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnGetPath.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            resources.ApplyResources(this.btnGetPath, "btnGetPath");
            this.btnGetPath.Name = "btnGetPath";
            this.btnGetPath.UseVisualStyleBackColor = true;
            this.btnGetPath.Click += new System.EventHandler(this.btnGetPath_Click);
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.tableLayoutPanel3.SetColumnSpan(this.flowLayoutPanel1, 3);
            this.flowLayoutPanel1.Controls.Add(this.cbWord);
            this.flowLayoutPanel1.Controls.Add(this.cbExcel);
            this.flowLayoutPanel1.Controls.Add(this.cbPdf);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // cbWord
            // 
            resources.ApplyResources(this.cbWord, "cbWord");
            this.cbWord.Checked = true;
            this.cbWord.Name = "cbWord";
            this.cbWord.TabStop = true;
            this.cbWord.UseCompatibleTextRendering = true;
            this.cbWord.UseVisualStyleBackColor = true;
            // 
            // cbExcel
            // 
            resources.ApplyResources(this.cbExcel, "cbExcel");
            this.cbExcel.Name = "cbExcel";
            this.cbExcel.UseCompatibleTextRendering = true;
            this.cbExcel.UseVisualStyleBackColor = true;
            // 
            // cbPdf
            // 
            resources.ApplyResources(this.cbPdf, "cbPdf");
            this.cbPdf.Name = "cbPdf";
            this.cbPdf.UseCompatibleTextRendering = true;
            this.cbPdf.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.tableLayoutPanel3.SetColumnSpan(this.flowLayoutPanel2, 3);
            this.flowLayoutPanel2.Controls.Add(this.cbOpen);
            this.flowLayoutPanel2.Controls.Add(this.cLabel5);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // cbOpen
            // 
            resources.ApplyResources(this.cbOpen, "cbOpen");
            this.cbOpen.DataMember = null;
            this.cbOpen.Name = "cbOpen";
            this.cbOpen.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.ForeColor = System.Drawing.Color.Blue;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlSearch.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.pnlSearch, "pnlSearch");
            this.pnlSearch.Name = "pnlSearch";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cCheckBox2, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.chkPtnSw, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.cLabel7, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.btnSearch, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.txtDep_B, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel8, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtDep_E, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.chk_dep_include, 4, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel9, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBeginDate, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtEndDate, 3, 2);
            this.tableLayoutPanel2.Controls.Add(cLabel6, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.cmb_date, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCustomDesign, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.btn_query, 4, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cCheckBox2
            // 
            resources.ApplyResources(this.cCheckBox2, "cCheckBox2");
            this.cCheckBox2.DataMember = null;
            this.cCheckBox2.Name = "cCheckBox2";
            this.cCheckBox2.UseCompatibleTextRendering = true;
            this.cCheckBox2.CheckedChanged += new System.EventHandler(this.cCheckBox2_CheckedChanged);
            // 
            // chkPtnSw
            // 
            resources.ApplyResources(this.chkPtnSw, "chkPtnSw");
            this.chkPtnSw.DataMember = null;
            this.chkPtnSw.Name = "chkPtnSw";
            this.chkPtnSw.UseCompatibleTextRendering = true;
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.DataMember = null;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // btnSearch
            // 
            this.btnSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtDep_B
            // 
            this.txtDep_B.BackColor = System.Drawing.SystemColors.Window;
            this.txtDep_B.BilNo = null;
            this.txtDep_B.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.txtDep_B.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDep_B.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtDep_B.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtDep_B.ConditionType = Priratec.Windows.Forms.EConditionType.Both;
            this.txtDep_B.CustomLocalDataJoin = null;
            this.txtDep_B.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtDep_B, "txtDep_B");
            this.txtDep_B.Name = "txtDep_B";
            this.txtDep_B.PGM = null;
            this.txtDep_B.QueryWinID = "DEPT";
            this.txtDep_B.RowFilter = null;
            this.txtDep_B.SearchCaseSensitive = false;
            this.txtDep_B.TabStop = false;
            // 
            // cLabel8
            // 
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtDep_E
            // 
            this.txtDep_E.BackColor = System.Drawing.SystemColors.Window;
            this.txtDep_E.BilNo = null;
            this.txtDep_E.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.txtDep_E.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDep_E.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtDep_E.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtDep_E.ConditionType = Priratec.Windows.Forms.EConditionType.Both;
            this.txtDep_E.CustomLocalDataJoin = null;
            this.txtDep_E.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtDep_E, "txtDep_E");
            this.txtDep_E.Name = "txtDep_E";
            this.txtDep_E.PGM = null;
            this.txtDep_E.QueryWinID = "DEPT";
            this.txtDep_E.RowFilter = null;
            this.txtDep_E.SearchCaseSensitive = false;
            this.txtDep_E.TabStop = false;
            this.txtDep_E.Enter += new System.EventHandler(this.txtDep_E_Enter);
            // 
            // chk_dep_include
            // 
            resources.ApplyResources(this.chk_dep_include, "chk_dep_include");
            this.chk_dep_include.DataMember = null;
            this.chk_dep_include.Name = "chk_dep_include";
            this.chk_dep_include.UseCompatibleTextRendering = true;
            this.chk_dep_include.CheckedChanged += new System.EventHandler(this.chk_dep_include_CheckedChanged);
            // 
            // cLabel9
            // 
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.DataMember = null;
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // txtBeginDate
            // 
            resources.ApplyResources(this.txtBeginDate, "txtBeginDate");
            this.txtBeginDate.DataMember = null;
            this.txtBeginDate.DateRangeStartID = "";
            this.txtBeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtBeginDate.Name = "txtBeginDate";
            this.txtBeginDate.Value = new System.DateTime(2004, 9, 15, 0, 0, 0, 0);
            // 
            // txtEndDate
            // 
            resources.ApplyResources(this.txtEndDate, "txtEndDate");
            this.txtEndDate.DataMember = null;
            this.txtEndDate.DateRangeStartID = "";
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Value = new System.DateTime(2004, 9, 15, 0, 0, 0, 0);
            // 
            // cmb_date
            // 
            this.cmb_date.FormattingEnabled = true;
            this.cmb_date.Items.AddRange(new object[] {
            resources.GetString("cmb_date.Items"),
            resources.GetString("cmb_date.Items1")});
            resources.ApplyResources(this.cmb_date, "cmb_date");
            this.cmb_date.Name = "cmb_date";
            // 
            // btnCustomDesign
            // 
            this.btnCustomDesign.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCustomDesign, "btnCustomDesign");
            this.btnCustomDesign.Name = "btnCustomDesign";
            this.btnCustomDesign.Click += new System.EventHandler(this.btnCustomDesign_Click);
            // 
            // btn_query
            // 
            this.btn_query.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn_query, "btn_query");
            this.btn_query.Name = "btn_query";
            this.btn_query.Click += new System.EventHandler(this.btn_query_Click);
            // 
            // pnlCtrl
            // 
            this.pnlCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlCtrl.Controls.Add(this.btnExport);
            this.pnlCtrl.Controls.Add(this.btnEmail);
            this.pnlCtrl.Controls.Add(this.btnClose);
            this.pnlCtrl.Controls.Add(this.btnPrint);
            this.pnlCtrl.Controls.Add(this.btnView);
            resources.ApplyResources(this.pnlCtrl, "pnlCtrl");
            this.pnlCtrl.Name = "pnlCtrl";
            // 
            // btnExport
            // 
            this.btnExport.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnEmail, "btnEmail");
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPrint.BtnStyle = Priratec.Windows.Forms.XPStyle.Vista;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnView
            // 
            this.btnView.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Name = "btnView";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlMiddle.Controls.Add(this.gbxBilInfo);
            resources.ApplyResources(this.pnlMiddle, "pnlMiddle");
            this.pnlMiddle.Name = "pnlMiddle";
            // 
            // gbxBilInfo
            // 
            this.gbxBilInfo.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.gbxBilInfo, "gbxBilInfo");
            this.gbxBilInfo.Name = "gbxBilInfo";
            this.gbxBilInfo.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labAcId, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtMod, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbAcRem, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labAcId
            // 
            this.labAcId.BorderColor = System.Drawing.Color.Empty;
            this.labAcId.DataMember = null;
            resources.ApplyResources(this.labAcId, "labAcId");
            this.labAcId.Name = "labAcId";
            this.labAcId.UseCompatibleTextRendering = true;
            // 
            // txtMod
            // 
            this.txtMod.BackColor = System.Drawing.SystemColors.Window;
            this.txtMod.BilNo = null;
            this.txtMod.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.txtMod.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMod.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtMod.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtMod.ConditionType = Priratec.Windows.Forms.EConditionType.Both;
            this.txtMod.CustomLocalDataJoin = null;
            this.txtMod.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtMod, "txtMod");
            this.txtMod.Name = "txtMod";
            this.txtMod.SearchCaseSensitive = false;
            this.txtMod.TabStop = false;
            this.txtMod.ButtonClick += new System.EventHandler(this.txtMod_ButtonClick);
            // 
            // lbAcRem
            // 
            this.lbAcRem.BorderColor = System.Drawing.Color.Empty;
            this.lbAcRem.DataMember = null;
            resources.ApplyResources(this.lbAcRem, "lbAcRem");
            this.lbAcRem.ForeColor = System.Drawing.Color.Blue;
            this.lbAcRem.Name = "lbAcRem";
            this.lbAcRem.UseCompatibleTextRendering = true;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.cCheckBox1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // cCheckBox1
            // 
            resources.ApplyResources(this.cCheckBox1, "cCheckBox1");
            this.cCheckBox1.DataMember = null;
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cTextBox2
            // 
            this.cTextBox2.BorderColor = System.Drawing.Color.Empty;
            this.cTextBox2.Enter2Tab = true;
            this.cTextBox2.FormatNullText = true;
            resources.ApplyResources(this.cTextBox2, "cTextBox2");
            this.cTextBox2.Name = "cTextBox2";
            // 
            // CMPrintMng8
            // 
            this.AcceptButton = this.btnPrint;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "CMPrintMng8";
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

        /// <summary>
        /// Hands control to the report designer by filling the owner's OutputPGM and
        /// OutputParameters ("pgm;template;ONLINE" or "OFFLINE"). Setting DialogResult then closes
        /// this modal form. A Type_id other than "1" or empty selects SYSAREDITOR9.
        /// </summary>
        private void btnCustomDesign_Click(object sender, EventArgs e)
        {
            if (Type_id != "1" && !string.IsNullOrEmpty(Type_id))
            {
                m_OwnerUserControl.OutputPGM = "SYSAREDITOR9";//转入报表设计
                m_OwnerUserControl.OutputParameters = sPgm + ";" + this.txtMod.Text + ";" + (m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                this.DialogResult = DialogResult.Ignore;
            }
            else
            {
                m_OwnerUserControl.OutputPGM = "SYSAREDITOR";//转入报表设计
                m_OwnerUserControl.OutputParameters = sPgm + ";" + this.txtMod.Text + ";" + (m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                this.DialogResult = DialogResult.Ignore;
            }
        }

        private void CMPrintMng_Load(object sender, EventArgs e)
        {
            // Read-only so the template can change only through the button and CMPrintModId, which
            // keeps Type_id and the description in step with it.
            txtMod.TextBox.ReadOnly = true;
            // Index 0 keeps the configured date column. Only index 1 changes VHED searches.
            cmb_date.SelectedIndex = 0;
        }

        //邮件
        public void btnEmail_Click(object sender, EventArgs e)
        {
            // Sends the selection to CMWebMail as "PGM|MOD|numbers;|ext", with "|customer" added
            // when known. For example, "P|01|A1;|.pdf|C1". TrimEnd only strips a ";" at the very
            // end.
            String paraStr = m_OwnerUserControl.PGM + "|" + this.txtMod.Text + "|";
            string sPath = ".xls";
            string cusNo = "";

            DataSet dsCGrid = this.cDataGrid1.DataSource as DataSet;
            if (dsCGrid == null || !dsCGrid.Tables.Contains("YHY") || dsCGrid.Tables["YHY"].Rows.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < dsCGrid.Tables["YHY"].Rows.Count; i++)
            {
                if (dsCGrid.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                {
                    paraStr = paraStr + GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString()) + ";";
                }
            }
            // Extension defaults to ".xls" if no format button is checked.
            if (cbWord.Checked)
            {
                sPath = ".doc";
            }
            else if (cbExcel.Checked)
            {
                sPath = ".xls";
            }
            else if (cbPdf.Checked)
            {
                sPath = ".pdf";
            }
            // A customer number is sent only when exactly one row is selected and it is the number
            // the form was opened with.
            if (dsCGrid.Tables["YHY"].Select("SEL='T'").Length == 1 && this.sPrintNo == GetRealBilNo(dsCGrid.Tables["YHY"].Select("SEL='T'")[0]["TITLE"].ToString()))
            {
                cusNo = this._cusNo;
            }




            if (!String.IsNullOrEmpty(cusNo))
            {
                paraStr += ("|" + sPath + "|" + cusNo);
            }
            else
            {
                paraStr = paraStr + "|" + sPath;
            }



            CMWebMail WebMail = new CMWebMail(m_OwnerUserControl.AppUrl, paraStr.TrimEnd(';'));

            WebMail.ShowDialog();
            WebMail.Dispose();
        }

        private void SetDefaultPath()
        {
            this.txtFilePath.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }

        private void btnGetPath_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtFilePath.Text =folderBrowserDialog1.SelectedPath;
            }
        }


        /// <summary>
        /// Exports each selected number, or one merged entry, to every checked format inside the
        /// chosen folder. Afterwards it either opens the first number's files or shows a success
        /// message.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtFilePath.Text))
            {
                CMessageBox.Show("请设置导出文件存放路径");
                return;
            }
            if (!cbExcel.Checked && !cbWord.Checked && !cbPdf.Checked)
            {
                CMessageBox.Show("请设置导出文件格式");
                return;
            }
            DataTable _dtTemp = new DataTable("DT_BIL");
            _dtTemp.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            if (this._offlineMode)
            {
                _dtTemp.ExtendedProperties["OFFLINE_MODE"] = "T";
            }

            if (chkMergeBil.Checked)
            {
                DataSet dsCGrid = this.cDataGrid1.DataSource as DataSet;
                if (dsCGrid == null || !dsCGrid.Tables.Contains("YHY") || dsCGrid.Tables["YHY"].Rows.Count <= 0)
                {
                    return;
                }

                string bilNoList = "";

                for (int i = 0; i < dsCGrid.Tables["YHY"].Rows.Count; i++)
                {
                    if (dsCGrid.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        if (bilNoList.Length > 0)
                        {
                            bilNoList += ";";
                        }
                        bilNoList += GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString());
                    }
                }

                DataRow r = _dtTemp.NewRow();
                r["BIL_NO"] = bilNoList;
                _dtTemp.Rows.Add(r);
            }
            else
            {
                DataSet dsCGrid = this.cDataGrid1.DataSource as DataSet;
                if (dsCGrid == null || !dsCGrid.Tables.Contains("YHY") || dsCGrid.Tables["YHY"].Rows.Count <= 0)
                {
                    return;
                }

                for (int i = 0; i < dsCGrid.Tables["YHY"].Rows.Count; i++)
                {
                    if (dsCGrid.Tables["YHY"].Rows[i]["SEL"].ToString() == "T")
                    {
                        DataRow r = _dtTemp.NewRow();
                        r["BIL_NO"] = GetRealBilNo(dsCGrid.Tables["YHY"].Rows[i]["TITLE"].ToString());
                        _dtTemp.Rows.Add(r);
                    }
                }
            }



            // An unmerged export with nothing selected does nothing. A merged export always has
            // one row, possibly with an empty number.
            if (_dtTemp.Rows.Count > 0)
            {
                Dictionary<string, object> _args = new Dictionary<string, object>();
                _args.Add("BIL_NO", _dtTemp);
                _args.Add("ISVIEW", "T");
                _args.Add("ISMERGE", chkMergeBil.Checked.ToString().ToUpper().Substring(0, 1));
                CWaitingForm wf = new CWaitingForm();
                wf.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
                wf.Show(this);
                Application.DoEvents();
                try
                {
                    Hashtable reportHashtable = new Hashtable();
                    if (Type_id.Equals("1")||string.IsNullOrEmpty(Type_id))
                    {
                        reportHashtable = CommonHelper.GetPrintDoc(_dtTemp, sPgm, this.txtMod.Text, _langId, _args);
                    }
                    else
                    {
                        reportHashtable = CommonHelper.GetPagRepPrint(_dtTemp, sPgm, this.txtMod.Text, _langId, _args, Type_id);
                    }

                    if (reportHashtable.Contains("ERROR"))
                    {
                        CMessageBox.Show(@"The report does not exist");
                        return;
                    }

                    String filePath =  txtFilePath.Text;
                    // These exporters serve the Document path and are reused for every number. The
                    // SectionDocument and PageDocument paths create their own.
                    XlsExport _xlsExport = new XlsExport();
                    RtfExport _rtfExport = new RtfExport();
                    PdfExport _pdfExport = new PdfExport();
                    _xlsExport.UseCellMerging = true;
                    String fileName = String.Empty;
                    foreach (DataRow dr in _dtTemp.Rows)
                    {
                        if (reportHashtable[dr["BIL_NO"].ToString()] != null)
                        {
                            // Remembers the first exported number, which decides the only files
                            // opened when cbOpen is checked.
                            if (String.IsNullOrEmpty(fileName))
                            {
                                fileName = dr["BIL_NO"].ToString();
                            }
                            if (Type_id.Equals("4"))
                            {
                                SectionDocument _document = (SectionDocument)reportHashtable[dr["BIL_NO"].ToString()];
                                GrapeCity.ActiveReports.Export.Word.Section.RtfExport _myRtfExport = new GrapeCity.ActiveReports.Export.Word.Section.RtfExport();
                                GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport _myPdfExport = new GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport();
                                GrapeCity.ActiveReports.Export.Excel.Section.XlsExport _myXlsExport = new GrapeCity.ActiveReports.Export.Excel.Section.XlsExport();
                                if (cbWord.Checked)
                                {                                    
                                    // Files are named after the number with invalid characters
                                    // removed. Two numbers that differ only in those characters
                                    // write to the same file.
                                    _myRtfExport.Export(_document, filePath + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".doc");
                                }
                                if (cbExcel.Checked)
                                {
                                    _myXlsExport.Export(_document, filePath + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".xls");
                                }
                                if (cbPdf.Checked)
                                {
                                    _myPdfExport.Export(_document, filePath + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".pdf");
                                }
                            }
                            else if (Type_id.Equals("2")||Type_id.Equals("3"))
                            {
                                GrapeCity.ActiveReports.Document.PageDocument _document = (GrapeCity.ActiveReports.Document.PageDocument)reportHashtable[dr["BIL_NO"].ToString()];
                                // Page documents render through a FileStreamProvider, which needs
                                // the folder to exist. Create adds it when missing.
                                DirectoryInfo directory = new DirectoryInfo(filePath);
                                directory.Create();
                                if (cbWord.Checked)
                                {
                                    GrapeCity.ActiveReports.Export.Word.Page.Settings options = new GrapeCity.ActiveReports.Export.Word.Page.Settings();
                                    GrapeCity.ActiveReports.Export.Word.Page.WordRenderingExtension renderer = new GrapeCity.ActiveReports.Export.Word.Page.WordRenderingExtension();
                                    GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider fsp = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(directory, Path.GetFileNameWithoutExtension(GetValidatePath(dr["BIL_NO"].ToString())));
                                    _document.Render(renderer, fsp, options);
                                }
                                if (cbExcel.Checked)
                                {
                                    GrapeCity.ActiveReports.Export.Excel.Page.Settings options = new GrapeCity.ActiveReports.Export.Excel.Page.Settings();
                                    GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtension renderer = new GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtension();
                                    GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider fsp = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(directory, Path.GetFileNameWithoutExtension(GetValidatePath(dr["BIL_NO"].ToString())));
                                    _document.Render(renderer, fsp, options);
                                }
                                if (cbPdf.Checked)
                                {
                                    GrapeCity.ActiveReports.Export.Pdf.Page.Settings options = new GrapeCity.ActiveReports.Export.Pdf.Page.Settings();
                                    GrapeCity.ActiveReports.Export.Pdf.Page.PdfRenderingExtension renderer = new GrapeCity.ActiveReports.Export.Pdf.Page.PdfRenderingExtension();
                                    GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider fsp = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(directory, Path.GetFileNameWithoutExtension(GetValidatePath(dr["BIL_NO"].ToString())));
                                    _document.Render(renderer, fsp, options);
                                }
                            }
                            else
                            {
                                Document _document = (Document)reportHashtable[dr["BIL_NO"].ToString()];
                                if (cbWord.Checked)
                                {
                                    _rtfExport.Export(_document, filePath + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".doc");
                                }
                                if (cbExcel.Checked)
                                {
                                    _xlsExport.Export(_document, filePath + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".xls");
                                }
                                if (cbPdf.Checked)
                                {
                                    _pdfExport.Export(_document, filePath + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".pdf");
                                }
                            }
                        }
                    }
                    // The files are opened through their shell association, one for each checked
                    // format.
                    if (cbOpen.Checked)
                    {
                        if (cbWord.Checked)
                        {
                            Process.Start(filePath + "\\" + GetValidatePath(fileName) + ".doc");
                        }
                        if (cbExcel.Checked)
                        {
                            Process.Start(filePath + "\\" + GetValidatePath(fileName) + ".xls");
                        }
                        if (cbPdf.Checked)
                        {
                            Process.Start(filePath + "\\" + GetValidatePath(fileName) + ".pdf");
                        }
                    }
                    else
                    {
                        CMessageBox.Show("导出成功！");
                    }

                }
                catch (Exception ex)
                {
                    CMessageBox.Show("导出失败！\r\n" + ex.Message);
                }
                finally
                {
                    wf.Close();
                }
            }
        }

        /// <summary>
        /// Removes every character the platform forbids in file names. For example, on Windows
        /// "A/01" becomes "A01".
        /// </summary>
        private string GetValidatePath(string _path)
        {
            foreach (char invalideChar in Path.GetInvalidFileNameChars())
            {
                _path = _path.Replace(invalideChar.ToString(), string.Empty);
            }
            return _path;
        }

        /// <summary>
        /// Opens CMPrintModId on the loaded template list. OperationType 1 or 3 adopts the picked
        /// template, and 3 then also hands over to the designer. OperationType 2 goes to
        /// SYSAREDITOR9 with an empty template id.
        /// </summary>
        private void txtMod_ButtonClick(object sender, EventArgs e)
        {
            using (CMPrintModId frm = new CMPrintModId(_dsModId, this.txtMod.Text))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    if (frm.OperationType == 1 || frm.OperationType == 3)
                    {
                        DataRow[] drArray = this._dsModId.Tables[0].Select(String.Format("MOD_ID='{0}'", frm.SelectedModId));
                        if (drArray.Length > 0)
                        {
                            // The design button is enabled only for templates whose OBJECTURI is
                            // empty.
                            this.btnCustomDesign.Enabled = string.IsNullOrEmpty(drArray[0]["OBJECTURI"].ToString());
                            if (drArray[0].Table.Columns.Contains("TYPE_ID"))
                            {
                                this.Type_id = drArray[0]["TYPE_ID"].ToString();
                            }
                            this.txtMod.Text = drArray[0]["MOD_ID"].ToString();

                            string REM_COL = "REM_CN";
                            if (CaseInsensitiveComparer.Default.Compare(this.language, "ZH-TW") == 0)
                            {
                                REM_COL = "REM_TW";
                            }
                            else if (CaseInsensitiveComparer.Default.Compare(this.language, "EN-US") == 0)
                            {
                                REM_COL = "REM_ENG";
                            }

                            this.lbAcRem.Text = drArray[0][REM_COL].ToString();
                        }
                        if (frm.OperationType == 3)
                        {
                            if (this.Type_id != "1" && !string.IsNullOrEmpty(this.Type_id))
                            {
                                m_OwnerUserControl.OutputPGM = "SYSAREDITOR9";//转入报表设计
                                m_OwnerUserControl.OutputParameters = sPgm + ";" + this.txtMod.Text + ";" + (m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                                this.DialogResult = DialogResult.Ignore;
                            }
                            else
                            {

                                m_OwnerUserControl.OutputPGM = "SYSAREDITOR";//转入报表设计
                                m_OwnerUserControl.OutputParameters = sPgm + ";" + this.txtMod.Text + ";" + (m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                                this.DialogResult = DialogResult.Ignore;
                            }
                        }
                    }
                    else if (frm.OperationType == 2)
                    {
                        m_OwnerUserControl.OutputPGM = "SYSAREDITOR9";//转入报表设计
                        m_OwnerUserControl.OutputParameters = sPgm + ";;" + (m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                        this.DialogResult = DialogResult.Ignore;
                    }
                }
            }
        }

        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            // Runs after each rebind to make SEL editable and set its header, and to widen TITLE
            // and attach the tab-to-spaces display formatting.
            CGridBoolColumn _SEL = (CGridBoolColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["SEL"];
            if (_SEL != null)
            {
                _SEL.HeaderText = "选择";    
                _SEL.ReadOnly = false;
            }
            CGridTextBoxColumn _NAME = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["TITLE"];
            if (_NAME != null)
            {
                _NAME.Width = 250;    
                _NAME.HeaderText = "内容"; 
                _NAME.FormatText += new FormatTextEventHandler(TITLE_FormatText);
               
            }
        }

        /// <summary>
        /// Display only: "A1\tName" shows as "A1   Name", while the underlying value keeps the tab
        /// that GetRealBilNo relies on. Empty parts are dropped, so "A1\t" is shown unchanged.
        /// </summary>
        private void TITLE_FormatText(object sender, FormatTextArgs e)
        {
            string mValue = (e.ValueMember).ToString();
            string[] mValueArray = mValue.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);   
            if (mValueArray.Length > 1)
            {
                e.DisplayMember = mValueArray[0] + "   " + mValueArray[1];   
            }           
        }

        private void cCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
             DataSet _ds = this.cDataGrid1.DataSource as DataSet;
             if (_ds == null || _ds.Tables.Count <= 0 || !_ds.Tables.Contains("YHY"))
             {
                 return;
             }

             // Sets every row to the box state and then rebinds, so the grid shows the change.
             string _SEL = this.cCheckBox2.Checked ? "T" : "F";
             for (int i = 0; i < _ds.Tables["YHY"].Rows.Count; i++)
             {
                 _ds.Tables["YHY"].Rows[i]["SEL"] = _SEL;
             }

             this.cDataGrid1.DataMember = "YHY";
             this.cDataGrid1.RefreshDBGrid(_ds);
             this.cDataGrid1.AllowNew(false);
         }

        /// <summary>
        /// With the box checked, the end box and its label are hidden, and the begin box spans
        /// three columns and widens to fill them. For example, an end width of 100 and a label of
        /// 20 give 100*2+20+12 = 232. Unchecking restores one column and clears both boxes.
        /// </summary>
        private void ChkDEPT(CCheckBox chk, CTextBox4Button tb1, CTextBox4Button tb2, CLabel lbl1)
        {
            if (chk.Checked)
            {
                tb2.Visible = lbl1.Visible = false;
                if (tb1.Parent != null)
                {
                    (tb1.Parent as TableLayoutPanel).SetColumnSpan(tb1, 3);
                }
                
                tb1.Width = tb2.Width * 2 + lbl1.Width + 12;
                tb2.Text = "";
            }
            else
            {
                tb1.Width = tb2.Width;
                if (tb1.Parent != null)
                {
                    (tb1.Parent as TableLayoutPanel).SetColumnSpan(tb1, 1);
                }
                tb2.Visible = lbl1.Visible = true;
                tb1.Text = tb2.Text = "";
            }
        }

        private void chk_dep_include_CheckedChanged(object sender, EventArgs e)
        {
            this.ChkDEPT(this.chk_dep_include, this.txtDep_B, this.txtDep_E, this.cLabel8);
        }

        private void txtDep_E_Enter(object sender, EventArgs e)
        {
            // Prefills the end department with the begin value, so tabbing through gives a
            // single-department range.
            if (this.txtDep_B.Text != "" && this.txtDep_E.Text == "")
            {
                this.txtDep_E.Text = this.txtDep_B.Text;
            }
        }

        private void txtDep_E_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reuses the key control's find form in multi-select mode. The handler is removed before
        /// being added so repeated clicks do not register it twice. MultiSelect is reset even if
        /// the dialog throws.
        /// </summary>
        private void btn_query_Click(object sender, EventArgs e)
        {
            if (this._chbKey == null) return;
            CHBFindFormV20 _queryForm = this._chbKey.FindFormV20;

            // A find form without property data is reinitialised through the key control before
            // use.
            if (_queryForm.PropertyDataHelper == null)
            {
                this._chbKey.HBFindFormV20_ReInit(_queryForm);
            }

            try
            {
                _queryForm.MultiSelect = true;
                _queryForm.AutoRefresh = true;
                _queryForm.MultiSelectDataLoad -= _queryForm_DataLoad;
                _queryForm.MultiSelectDataLoad += _queryForm_DataLoad;
                _queryForm.ShowDialog();
            }
            finally
            {
                _queryForm.MultiSelect = false;
            }
        }

        private void _queryForm_DataLoad(object sender, EventArgs e)
        {
            if (sender is CHBFindFormV20)
            {
                this.BindData(((CHBFindFormV20)sender).QueryWinDS);
            }
        }

        /// <summary>
        /// Replaces all grid rows with the MAK_NO values from the query result, all selected. Clear
        /// drops the earlier rows but keeps the "YHY" schema.
        /// </summary>
        private void BindData(DataSet _ds)
        { 
            if(_ds != null && _ds.Tables.Count > 0)
            {
                DataTable dt = _ds.Tables[0];
                DataSet _theds = (DataSet)this.cDataGrid1.DataSource;
                if (_theds == null)
                {
                    _theds = new DataSet();
                }
                _theds.Clear();

                DataTable cGridDT;
                if (!_theds.Tables.Contains("YHY"))
                {
                    cGridDT = new DataTable("YHY");
                    cGridDT.Columns.Add("SEL", typeof(string));
                    cGridDT.Columns.Add("TITLE", typeof(string));
                    _theds.Tables.Add(cGridDT);
                }

                foreach (DataRow dr in dt.Rows)
                {
                    // Duplicate MAK_NO values in the result collapse into one row, so A1, A1, A2
                    // give two rows. Quotes are doubled for the Select filter.
                    DataRow[] drArray = _theds.Tables[0].Select("TITLE='"+ dr["MAK_NO"].ToString().Replace("'", "''") + "'");
                    if(drArray.Length == 0)
                    {
                         DataRow r = _theds.Tables[0].NewRow();
                        r["SEL"] = "T";
                        r["TITLE"] = dr["MAK_NO"];
                         _theds.Tables[0].Rows.Add(r);
                   }
                    else if(drArray[0]["SEL"].ToString()!="T")
                    {
                        drArray[0]["SEL"] = "T";
                    }
                    
                }

                this.cDataGrid1.DataMember = "YHY";
                this.cDataGrid1.RefreshDBGrid(_theds);
                this.cDataGrid1.AllowNew(false);
            }
        }

        #region IDesDesign 成员

        public void CustomDesignView(Priratec.Design.Controls.DesContainerControl desContainer, Priratec.Design.EActionStatus actionStatus)
        {
        }

        public System.Windows.Forms.Control GetContainer()
        {
            return this;
        }

        public DesContainerControl GetDesignView()
        {
            // Converts this form into the design container used by the IDesDesign callers.
            return Priratec.Design.Windows.DesManagement.ConvertFromWindows(this);
        }
        #endregion
    }
}
