/*
 * Lets a user pick a report template for one or more documents of a program, then either hands the
 * choice back to the caller or prints, previews, mails or exports the documents itself. Each
 * constructor stores the program code and document numbers in strCK_NO, reads the current
 * language, and then calls SetAcInfo to fill lstMod from the report service before setting the
 * export folder to the desktop. The View, Print and design buttons only set MOD_ID, SHOW_PRINTER,
 * the owner's output fields and DialogResult, so the caller decides what happens next. PrintBil,
 * PreviewBil and btn_export_Click each build a one-column DT_BIL table of document numbers and
 * pass it to the report helpers, which return documents keyed by those numbers. Template type
 * (Type_id), language id, offline mode and the customer field are shared state that these paths
 * read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.IO;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

using Priratec.Global;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using Priratec.Common.CommonHelper;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// PreviewBil, btnCustomDesign_Click and btn_mail_Click read m_OwnerUserControl, so a form
    /// built with a string program code needs OwnerUserControl set before those paths run.
    /// </summary>
    public class CMPrintMng7 : CMForm
    {        
        private CGroupBox gbxBilInfo;
        private CLabel labAcId;
        private CGroupBox gbxSearch;
        private CButtonXP btnPrint;
        private CButtonXP btnView;
        private CPanel pnlTop;
        private CPanel pnlMiddle;
        private CPanel pnlBilInfo;
        private CPanel pnlCtrl;
        private CButtonXP btnClose;
        public CComboBox lstMod;
        private CButtonXP btnCustomDesign;
        private PrintDialog printDialog1;
        private string _langId;

        /// <summary>
        /// Flag set in the CUserControl constructor from the first edit table that has a CHK_MAN
        /// column and rows: 2 when its first row has a value, 1 when it is empty, 0 when no such
        /// table exists; SetAcInfo stops early when the service reports CTRL_USR_PRT and this is 1.
        /// </summary>
        private int m_ChkMan = 0;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel5;
        private CCheckBox cCheckBox1;
        private CLabel cLabel3;
        private CTextBox cTextBox2;
        private FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Switches SetAcInfo and GetBilList to the local service name, tags DT_BIL tables with
        /// OFFLINE_MODE, and makes GetBilListSql append ORDER BY itself instead of asking the
        /// service for the final SQL.
        /// </summary>
        private bool _offlineMode = false; 
        /// <summary>
        /// Appended as-is right after "WHERE 1=1 " in GetBilListSql, so a caller must start it with
        /// its own " AND ".
        /// </summary>
        private string m_otherWhere = "";
        private string ck_Nolist = "";
        /// <summary>
        /// Document numbers that PrintBil and PreviewBil act on; every constructor sets it, and a
        /// length above one puts both methods into merge mode. Entries may carry a tab and a
        /// suffix, which GetRealBilNo strips when _cusNoField is set.
        /// </summary>
        private string[] strCK_NO;
        /// <summary>
        /// Set from lstMod.Text by btnView_Click and btnPrint_Click so the caller can read the
        /// chosen template after the dialog closes.
        /// </summary>
        private string _mod_id = "";
        /// <summary>
        /// Template the Shown handler selects in lstMod when it is not empty, overriding the
        /// selection SetAcInfo made.
        /// </summary>
        private string _sel_mod_id = "";
        private System.ComponentModel.Container components;
        #region ***属性***        
        public string otherWhere
        {
            get
            {
                return m_otherWhere;
            }
            set
            {
                m_otherWhere = value;
            }
        }

        public string Ck_Nolist
        {
            get
            {
                return ck_Nolist;
            }
            set
            {
                ck_Nolist = value;
            }
        }

        public string MOD_ID
        {
            get { return _mod_id; }
            set { _mod_id = value; }
        }

        public string SEL_MOD_ID
        {
            get { return _sel_mod_id; }
            set { _sel_mod_id = value; }
        }
        #endregion
        #region *** 模板是否选择打印机 ***
        /// <summary>
        /// btnPrint_Click sets this to the inverse of chkPrinterSetting; btnView_Click always sets
        /// it to false.
        /// </summary>
        private bool _sel_printer = false;

        public bool SHOW_PRINTER
        {
            get { return _sel_printer; }
            set { _sel_printer = value; }
        }
        #endregion

        #region *** 单据号 ***
        /// <summary>
        /// Number used by btn_mail_Click and btn_export_Click; those paths read this property, not
        /// strCK_NO, so the caller must set it.
        /// </summary>
        private string _bil_no;

        public string BIL_NO
        {
            get { return _bil_no; }
            set { _bil_no = value; }
        }
        #endregion
        
        /// <summary>
        /// Only read by GetBilListSql for the MF_TJ table, where "T" adds a filter on AUD_FLAG.
        /// </summary>
        public string _audFlag = "F";
        /// <summary>
        /// Taken from CUS_NO in the first row of the first edit table with both CHK_MAN and CUS_NO
        /// columns; SetAcInfo looks it up in the CUST local data.
        /// </summary>
        public string _cusNo = "";
        /// <summary>
        /// When non-empty, GetRealBilNo cuts the tab suffix off numbers and GetBilListSql adds a
        /// CUS_NAME subquery on this column.
        /// </summary>
        private string _cusNoField = "";//客户代号字段

        #region ***控件***

        private CButtonXP btn_export;
        private CButtonXP btn_mail;
        private CTextBox txtAcRem;
        private CLabel labAcRem;
     
        private CTabControl cTabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private CPanel cPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private CLabel cLabel2;
        private CTextBox txtFilePath;
        private CButtonXP btnGetPath;
        private CLabel cLabel4;
        private FlowLayoutPanel flowLayoutPanel1;
        private CRadioButton cbWord;
        private CRadioButton cbExcel;
        private CRadioButton cbPdf;
        private FlowLayoutPanel flowLayoutPanel2;
        private CCheckBox cbOpen;
        private CLabel cLabel5;
        private System.Windows.Forms.TabPage tabPage1;
        private CPanel cPanel1;
        private TableLayoutPanel tableLayoutPanel4;
        private CCheckBox chkPrinterSetting;
        private string sPgm = "";
        /// <summary>
        /// Read from the TYPE_ID column of the template rows, first in SetAcInfo and again for the
        /// selected template in btn_export_Click, where it picks the export route.
        /// </summary>
        private string Type_id = "";//报表类型 "1"表格类型、"2"标签类型，"3"条码专用报表， "4" 套打报表 
        #endregion
        #region ***多语言***
        private string language = "";
        #endregion

        #region ***constructor/init/dispose***
	    /// <summary>
	    /// Overwritten with the bill number field name from the bill settings each time
	    /// GetBilListSql or GetIsPrinted runs.
	    /// </summary>
	    private string sBilNo = "";
        /// <summary>
        /// Only the single-number constructors set this; SetAcInfo runs its customer lookup only
        /// when it is non-empty.
        /// </summary>
        private string sPrintNo = "";	//当前单号
        private string[] sPrintNos;	//所有单号
        private bool m_IsPrintLog = true;
	    /// <summary>
	    /// GetLanguage must run before SetAcInfo because SetAcInfo reads language and _langId;
	    /// _cusNoField stays empty here, so GetRealBilNo only trims numbers.
	    /// </summary>
	    public CMPrintMng7(string Pgm,string bilNo)
	    {
            InitializeComponent();
            sPgm = Pgm;
            sPrintNo = bilNo;
            strCK_NO = new string[] { bilNo };

            GetLanguage();
            SetAcInfo();

            SetDefaultPath();
	    }

        /// <summary>
        /// With a null usc only a message is shown: the template list is not loaded and strCK_NO
        /// stays null, so the print and preview paths cannot run on that form.
        /// </summary>
        public CMPrintMng7(CUserControl usc,string bilNo)
        {
            InitializeComponent();
            if (usc != null)
            {
                _offlineMode = usc.OfflineMode;
                btnCustomDesign.Visible = true;
                m_OwnerUserControl = usc;
                sPgm = usc.PGM;
                sPrintNo = bilNo;
                strCK_NO = new string[] { bilNo };

                GetLanguage();

                m_ChkMan = 0;

                // Both loops scan the owner's edit data set in table order and take the first
                // matching table only, because each branch ends with break.
                if (usc.KeyControl != null && usc.KeyControl.EditDataSet != null && usc.KeyControl.EditDataSet.Tables.Count > 0)
                {
                    //检查是否存在审核码字段
                    foreach (DataTable dt in usc.KeyControl.EditDataSet.Tables)
                    {
                        // Example: with tables A (no CHK_MAN) and B (CHK_MAN, first row empty), A
                        // is skipped, B sets 2, the empty value falls through and the result is 1.
                        if (dt.Columns.Contains("CHK_MAN") && dt.Rows.Count > 0)
                        {
                            m_ChkMan = 2;
                            if (!String.IsNullOrEmpty(dt.Rows[0]["CHK_MAN"].ToString()))
                            {
                                break;
                            }
                            m_ChkMan = 1;
                            break;    
                        }
                    }

                    //设置客户字段
                    foreach (DataTable dt in usc.KeyControl.EditDataSet.Tables)
                    {
                        // The customer field is recorded as soon as a table with both columns and
                        // rows is found, even when its first CUS_NO is empty; _cusNo is only
                        // filled when that value is present.
                        if (dt.Columns.Contains("CHK_MAN") && dt.Columns.Contains("CUS_NO") && dt.Rows.Count > 0)
                        {
                            _cusNoField = "CUS_NO";
                            if (String.IsNullOrEmpty(dt.Rows[0]["CUS_NO"].ToString()))
                            {
                                break;
                            }
                            _cusNo = dt.Rows[0]["CUS_NO"].ToString();
                            break;
                        }
                    }
                }

                // Called after m_ChkMan and _cusNo are set because SetAcInfo reads both.
                SetAcInfo();
               
                SetDefaultPath();

            }
            else
            {
                CMessageBox.Show("The parameter [usc] can not be null!");
            }

        }

        /// <summary>
        /// strCK_NO and sPrintNos refer to the same array, and sPrintNo stays empty, so SetAcInfo
        /// skips its customer lookup; the customer field comes from the program's bill settings
        /// instead of an edit table.
        /// </summary>
        public CMPrintMng7(string pgm, string[] bilNos)
        {
            InitializeComponent();
            sPgm = pgm;
            sPrintNos = bilNos;
            strCK_NO = bilNos;

            GetLanguage();

            //设置客户字段
            ArptHelper.ArptBil bilSet = ArptHelper.GetBilSettings(sPgm);
            if (!String.IsNullOrEmpty(bilSet.Cus_No_Field))
            {
                _cusNoField = bilSet.Cus_No_Field;
            }

            SetAcInfo();

            SetDefaultPath();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void CMPrintMng_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// True only after PrintBil has finished its print loop without an exception.
        /// </summary>
        public bool HasPrint
        {
            get { return bHasPrint; }
        }

        /// <summary>
        /// Shows the language-specific description (the ValueMember column chosen in SetAcInfo) and
        /// enables the design button only when the row for the selected MOD_ID has an empty
        /// OBJECTURI. SetAcInfo also calls this directly after binding, so it must cope with a null
        /// selection.
        /// </summary>
        private void lstMod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstMod.SelectedValue == null)
            {
                txtAcRem.Text = "";
            }
            else
            {
                txtAcRem.Text =  lstMod.SelectedValue.ToString();
            }

            DataTable table = lstMod.DataSource as DataTable;
            if (table != null)
            {
                DataRow[] rows = table.Select(string.Format("MOD_ID='{0}'", lstMod.Text));
                if (rows.Length > 0)
                {
                    btnCustomDesign.Enabled = String.IsNullOrEmpty(rows[0]["OBJECTURI"].ToString());
                }
            }

        }

        private void btnSearch_Click(object sender, EventArgs e)
        {

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The chained assignment unticks chkPrinterSetting and sets SHOW_PRINTER to false; Yes
        /// tells the caller to preview. With no template chosen, a message is shown and the dialog
        /// stays open.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            MOD_ID = lstMod.Text;
            this.SHOW_PRINTER = chkPrinterSetting.Checked = false;
            if (MOD_ID == "")
            {
                CMessageBox.Show(global::Priratec.Global.ResourceHelper.ResourceManager["PDA.HINT.MOD_NULL"]);
                return;
            }
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// chkPrinterSetting starts checked in InitializeComponent, so a plain print returns
        /// SHOW_PRINTER false; unticking it makes the caller show the printer choice. OK tells the
        /// caller to print.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            MOD_ID = lstMod.Text;
            this.SHOW_PRINTER = !chkPrinterSetting.Checked;
            if (MOD_ID == "")
            {
                CMessageBox.Show(global::Priratec.Global.ResourceHelper.ResourceManager["PDA.HINT.MOD_NULL"]);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        //打印完毕后是否更新打印状态
        public bool IsPrintLog
        {
            get
            {
                return m_IsPrintLog;
            }
            set
            {
                m_IsPrintLog = value;
            }
        }
        #endregion

        #region *** 对外开放的方法和对内开放的方法***

        /// <summary>
        /// Set at the end of PrintBil's print loop and exposed through HasPrint.
        /// </summary>
        private bool bHasPrint = false;		//是否已打印过
        private CUserControl m_OwnerUserControl;
        public CUserControl OwnerUserControl
        {
            get
            {
                return m_OwnerUserControl;
            }
            set
            {
                m_OwnerUserControl = value;
            }
        }
        #endregion

        #region ***各方法***

        /// <summary>
        /// Example with _cusNoField set: " SO001\tABC " trims to "SO001\tABC", the last tab is at
        /// index 5, giving "SO001". Only the text after the last tab is removed, so "A\tB\tC"
        /// becomes "A\tB"; without a customer field the number is only trimmed.
        /// </summary>
        private string GetRealBilNo(string bilNo)
        {
            bilNo = bilNo.Trim();
            if (!string.IsNullOrEmpty(_cusNoField))
            {
                int i = bilNo.LastIndexOf("\t");
                if (i >= 0)
                {
                    bilNo = bilNo.Substring(0, i);
                }
            }
            return bilNo;
        }

        #endregion
        /// <summary>
        /// language holds the upper-cased culture name that SetAcInfo compares, and _langId the id
        /// passed to the report calls and compared in GetSerBilMod.
        /// </summary>
        private void GetLanguage()
        {
            string sLanguage = LanguageHelper.CurrentLanguage.ToUpper();
            language = sLanguage;
            _langId = LanguageHelper.CurrentLangID; 
        }

        /// <summary>
        /// 打印前，检查是否已经打印过
        /// 如果没有打印过，就直接打印
        /// 如果已经打印过，就给予提示
        /// </summary>
        public void PrintBil()
        {
            // An empty selection shows a hint and prints nothing; strCK_NO must not be null here.
            if (strCK_NO.Length == 0)
            {
                CMessageBox.Show(global::Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);
                return;
            }

            string sNoList = "";

            #region   检查是否已打印过
            // Bill settings for the program give the table, number field, id field and id value
            // that HasPrint and the print-log data need.
            ArptHelper.ArptBil bilSet = ArptHelper.GetBilSettings(sPgm);
            string sBilTable = bilSet.Bil_Table;
            string sBilNoField = bilSet.Bil_No_Field;
            string sBilPrtSw = "PRT_SW";//单据是否打印（0：表示为打印过，计算打印次数时加1 ；1：以打印过，在计算打印时不加1）

            //构建Printsw更新日志需要传入的数据
            DataTable dt = new DataTable("DT_BIL");
            // DT_BIL is both the row source for the report calls and the carrier of the bill
            // settings, which travel in ExtendedProperties rather than columns.
            dt.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            if (_offlineMode)
            {
                dt.ExtendedProperties["OFFLINE_MODE"] = "T";
            }
            dt.ExtendedProperties["BIL_TABLE"] = bilSet.Bil_Table;
            dt.ExtendedProperties["BIL_ID_FIELD"] = bilSet.Bil_ID_Field;
            dt.ExtendedProperties["BIL_ID_VALUE"] = bilSet.Bil_ID_Value;
            dt.ExtendedProperties["BIL_NO_FIELD"] = bilSet.Bil_No_Field;//更新日志的时候需要

            bool IsMerge = false;
            // More than one number means all of them go into a single merged report.
            if (strCK_NO.Length > 1) // Merge All Selected
            {
                IsMerge = true;
            }

            // Example with A, B and C where only B has printed: sNoList becomes "B" and the row
            // holds "A;C". Since any printed number aborts below, the merged row is only used when
            // none have printed, e.g. "A;B;C".
            if (IsMerge)
            {
                string sNoListUnPrint = "";
                for (int i = 0; i <= strCK_NO.Length - 1; i++)
                {
                    if (CommonHelper.HasPrint(bilSet.Bil_ID_Value, sBilNoField, GetRealBilNo(strCK_NO[i].ToString()), sBilTable, sBilPrtSw))
                    {
                        if (sNoList.Length > 0)
                        {
                            sNoList += ";";
                        }
                        sNoList += GetRealBilNo(strCK_NO[i].ToString());
                    }
                    else
                    {
                        if (sNoListUnPrint.Length > 0)
                        {
                            sNoListUnPrint += ";";
                        }
                        sNoListUnPrint += GetRealBilNo(strCK_NO[i].ToString());
                    }
                }

                 DataRow dr = dt.NewRow();
                 dr["BIL_NO"] = sNoListUnPrint;
                 dt.Rows.Add(dr);
            }
            else
            {
                // Without merging, each unprinted number gets its own row, so each yields its own
                // document.
                for (int i = 0; i <= strCK_NO.Length - 1; i++)
                {
                    if (CommonHelper.HasPrint(bilSet.Bil_ID_Value, sBilNoField, GetRealBilNo(strCK_NO[i].ToString()), sBilTable, sBilPrtSw))
                    {
                        if (sNoList.Length > 0)
                        {
                            sNoList += ";";
                        }
                        sNoList += GetRealBilNo(strCK_NO[i].ToString());
                    }
                    else
                    {
                        DataRow dr = dt.NewRow();
                        dr["BIL_NO"] = GetRealBilNo(strCK_NO[i].ToString());
                        dt.Rows.Add(dr);            
                    }
                }
            }
            #endregion

            // One printed number blocks the whole job: nothing is printed and the message lists
            // all the printed numbers joined by ";".
            if (!string.IsNullOrEmpty(sNoList))
            {
                CMessageBox.Show("单据["+ sNoList +"]已打印过" );
                return;
            }

            #region   直接打印  

            Dictionary<string, object> dataParameters = new Dictionary<string, object>();
            dataParameters.Add("BIL_NO", dt);
            dataParameters.Add("ISPRINT", "T");
            dataParameters.Add("ISVIEW", "T");
            // Reduces the bool to its first upper-case letter: True gives "T", False gives "F".
            dataParameters.Add("ISMERGE", IsMerge.ToString().ToUpper().Substring(0,1));

            // The waiting form is modeless, and DoEvents lets it paint before the blocking report
            // calls; the outer finally always closes it, including on the early return.
            CWaitingForm frmW = new CWaitingForm();
            frmW.SetTips(global::Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            frmW.Show(this);
            System.Windows.Forms.Application.DoEvents();

            try
            {
                try
                {
                    Hashtable hashTable = new Hashtable();
                    Hashtable hashTable1 = new Hashtable();
                    // For program DRPIM with template "05", two documents are fetched from
                    // templates "01" and "02" with language "0"; every other case uses the
                    // selected template and the current language id.
                    if (sPgm == "DRPIM" && lstMod.Text == "05")
                    {
                        hashTable = CommonHelper.GetPrintDoc(dt,sPgm, "01", "0", dataParameters);
                        hashTable1 = CommonHelper.GetPrintDoc(dt,sPgm, "02", "0", dataParameters);                
                    }
                    else
                    {
                        hashTable = CommonHelper.GetPrintDoc(dt, sPgm, lstMod.Text, _langId, dataParameters);//先用缺省的报表格式
                    }                                                                                      
                    
                    // In the single-template branch hashTable1 stays empty, so only the first
                    // table can report ERROR.
                    if (hashTable.Contains("ERROR") || hashTable1.Contains("ERROR"))
                    {
                        CMessageBox.Show("The report does not exist");
                        return;
                    }

                    Dictionary<string , object> parautPrint = new Dictionary<string , object>();
                    parautPrint.Add("BIL_NO", dt);
                    parautPrint.Add("ISPRINT", "T");
                    
                    CPrintDataManager.GetAcReport("DrpPrt.rem", sPgm, _langId, lstMod.Text, parautPrint);

                    // Documents are keyed by the BIL_NO text of each row; in merge mode that key
                    // is the whole joined string, so one merged document prints.
                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        if (hashTable[row["BIL_NO"].ToString()] != null)
                        {
                            DataDynamics.ActiveReports.Document.Document report
                               = (DataDynamics.ActiveReports.Document.Document)hashTable[row["BIL_NO"].ToString()];
                            report.Print(false, true, false);
                        }
                        if (hashTable1[row["BIL_NO"].ToString()] != null)
                        {
                            DataDynamics.ActiveReports.Document.Document report
                               = (DataDynamics.ActiveReports.Document.Document)hashTable1[row["BIL_NO"].ToString()];
                            report.Print(false, true, false);
                        }
                    } 
                    // Reached even when no row had a matching document; an exception above skips
                    // this and leaves the flag false.
                    bHasPrint = true;
                }
                catch (System.Exception err)
                {
                    CMessageBox.Show(err.Message);
                }
            }
            finally
            {

                frmW.Close();
            }
            #endregion
        }
        /// <summary>
        /// 单据填写完成，直接打印输出报表
        /// </summary>
        /// <param name="bilNo">打印单号</param>
        public void PrintBil4Save(string pgm, string modId, string language, string bilNo)
        {
            #region  直接打印
            // Works from its arguments alone, not from the form's selection or strCK_NO, and
            // checks no print status. It sends empty ISVIEW and ISPRINT values and casts the
            // service result straight to a Hashtable; a failed cast is caught below and shown as a
            // message.
            DataTable table = new DataTable("DT_BIL");
            table.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            DataRow row = table.NewRow();
            row["BIL_NO"] = bilNo;
            table.Rows.Add(row);

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("BIL_NO", table);
            parameters.Add("ISVIEW", "");
            parameters.Add("ISPRINT", "");

            CWaitingForm frmW = new CWaitingForm();
            frmW.SetTips(global::Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            frmW.Show(this);
            System.Windows.Forms.Application.DoEvents();
            try
            {
                try
                {
                    Hashtable hashTable = (Hashtable)CPrintDataManager.GetAcReport("DrpPrt.rem", pgm, language, modId, parameters);
                    if (hashTable.Contains("ERROR"))
                    {
                        CMessageBox.Show("The report does not exist");
                        return;
                    }
                    foreach (System.Data.DataRow row1 in table.Rows)
                    {
                        if (hashTable[row1["BIL_NO"].ToString()] != null)
                        {
                            DataDynamics.ActiveReports.Document.Document report
                               = (DataDynamics.ActiveReports.Document.Document)hashTable[row1["BIL_NO"].ToString()];
                            // Uses the two-argument Print overload, unlike PrintBil's
                            // three-argument call.
                            report.Print(false, true);
                        }
                    }
                }
                catch (System.Exception err)
                {
                    CMessageBox.Show(err.Message);
                }
            }
            finally
            {
                frmW.Close();
            }

            #endregion
        }
        //==========================================================
        /// <summary>
        /// 套打预览
        /// </summary>
        private void PreviewBil()
        {
            // Preview does not check print status; it only needs at least one number.
            if (strCK_NO.Length == 0)
            {
                CMessageBox.Show(global::Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);
                return;
            }

            DataTable dt = new DataTable("DT_BIL");
            dt.Columns.Add(new DataColumn("BIL_NO", typeof(string)));

            if (_offlineMode)
            {
                dt.ExtendedProperties["OFFLINE_MODE"] = "T";
            }
            //strNoList 单号中有 \t
            bool IsMerge = false;
            if (strCK_NO.Length > 1) // Merge All Selected
            {
                IsMerge = true;
            }
            else
            {
                IsMerge = false;
            }

            // Merge mode joins every number into one row, e.g. "A;B;C"; otherwise each number gets
            // its own row.
            if (IsMerge)
            {
                string sNoList = "";
                for (int i = 0; i <= strCK_NO.Length - 1; i++)
                {
                    if (sNoList.Length > 0)
                    {
                        sNoList += ";";
                    }
                    sNoList += GetRealBilNo(strCK_NO[i].ToString());
                }

                DataRow dr = dt.NewRow();
                dr["BIL_NO"] = sNoList;
                dt.Rows.Add(dr);
            }
            else
            {
                for (int i = 0; i <= strCK_NO.Length - 1; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["BIL_NO"] = GetRealBilNo(strCK_NO[i].ToString());
                    dt.Rows.Add(dr);
                }
            }
            CWaitingForm frmW = new CWaitingForm();
            frmW.SetTips(global::Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            frmW.Show(this);
            System.Windows.Forms.Application.DoEvents();
            try
            {
                //报表生成后确认发送邮件地址为所选择的选中条目的客户
                string sPara = m_OwnerUserControl.PGM + "|" + lstMod.Text + "|";
                // Example: program SO, template 01 and numbers A and B give "SO|01|A;B;", trimmed
                // to "SO|01|A;B" before it is handed to the viewer.
                for (int i = 0; i <= strCK_NO.Length - 1; i++)
                {
                    sPara += GetRealBilNo(strCK_NO[i].ToString()) + ";";

                }
                // The waiting form is closed before ShowDialog so it does not stay over the modal
                // viewer; the catch closes it too when building the viewer fails.
                CMPrintShow vc = new CMPrintShow(sPgm, lstMod.Text, _langId, dt, IsMerge, "1");
                vc.MaximizeBox = true;
                vc.WindowState = FormWindowState.Maximized; //最大化
                vc.Paras = sPara.TrimEnd(';');
                vc.AppUrl = m_OwnerUserControl.AppUrl;

                frmW.Close();

                vc.ShowDialog(this);

            }
            catch (System.Exception err)
            {
                frmW.Close();
                CMessageBox.Show(err.Message);
            }
        }

        private void SetAcInfo()
        {
          
            // Language mapping: ZH-TW sends 1 and shows REM_TW, EN-US sends 2 and shows REM_ENG,
            // anything else sends _langId and shows REM_CN.
            Dictionary<string, object> dataParameters = new Dictionary<string, object>();
            dataParameters.Add("DataSetType", "ModList");
            dataParameters.Add("PGM", sPgm);

            string sField = "REM_CN";
            if (CaseInsensitiveComparer.Default.Compare(language, "ZH-TW") == 0)
            {
                dataParameters["LANGUAGE"] = 1;
                sField = "REM_TW";
            }
            else if (CaseInsensitiveComparer.Default.Compare(language, "EN-US") == 0)
            {
                dataParameters["LANGUAGE"] = 2;
                sField = "REM_ENG";
            }
            else
            {
                dataParameters["LANGUAGE"] = _langId;
            }

            //为了兼容之前的调用方式
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", dataParameters);
            
            // Binding shows MOD_ID in the combo while the description column is its value; the
            // direct call afterwards refreshes the description box and design button, since
            // binding may not raise the event.
            DataTable table = dataSet.Tables[0];
         
            lstMod.DataSource = table;
            lstMod.DisplayMember = "MOD_ID";
            lstMod.ValueMember = sField;
            lstMod.Refresh();
            lstMod_SelectedIndexChanged(this, EventArgs.Empty);

            // Type_id first comes from the first row; a stored template found below replaces it.
            if (dataSet.Tables[0].Rows.Count > 0 && (table.Columns.Contains("TYPE_ID")))
            {
                Type_id = table.Rows[0]["TYPE_ID"].ToString();
            }
            // ACMOD holds the stored template. Matching trims both sides, e.g. rows "01" and "02 "
            // with stored "02" select index 1; no match falls back to index 0, or -1 when the list
            // is empty.
            if (dataSet.Tables.Contains("ACMOD") && dataSet.Tables["ACMOD"].Rows.Count > 0 && dataSet.Tables["ACMOD"].Rows[0]["MOD"] != DBNull.Value)
            {
                string dispValue = dataSet.Tables["ACMOD"].Rows[0]["MOD"].ToString();
                int selIndex = 0;
                bool hasValue = false;
                for (selIndex = 0; selIndex < table.Rows.Count; selIndex++)
                {
                    if (table.Rows[selIndex]["MOD_ID"].ToString().Trim() == dispValue.Trim())
                    {
                        hasValue = true;
                        break;
                    }
                }
                //未找到指定的模板记录，则使用第一条记录
                if (!hasValue)
                {
                    if (table.Rows.Count > 0)
                    {
                        selIndex = 0;
                    }
                    else
                    {
                        selIndex = -1;
                    }
                }
                //选择模板
                lstMod.SelectedIndex = selIndex;
                if (selIndex >= 0 && (table.Columns.Contains("TYPE_ID")))
                {
                    Type_id = table.Rows[selIndex]["TYPE_ID"].ToString();
                }
            }
            // When the service marks the user as print-controlled and the document's CHK_MAN was
            // empty, setup stops here.
            if (dataSet.ExtendedProperties.ContainsKey("CTRL_USR_PRT") && m_ChkMan == 1)
            {
                return;
            }

            // For a single number with a customer field, builds a tab-prefixed customer name from
            // the CUST local data found by _cusNo.
            if (!String.IsNullOrEmpty(sPrintNo))
            {
                string s = "";
                if (!String.IsNullOrEmpty(_cusNoField))
                {
                    s += "\t";
                    DataRow dr = DataAssistant.LocalDataAssistant("CUST").Find(_cusNo);
                    if (dr != null)
                    {
                        s += dr["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the SQL from GetBilListSql through the same service switch as SetAcInfo and returns
        /// its first table.
        /// </summary>
        private DataTable GetBilList()
        {
            Dictionary<string, object> dataParameters = new Dictionary<string, object>();
            dataParameters.Add("DataSetType", "BilList");
            dataParameters.Add("SqlString", GetBilListSql());

            //为了兼容之前的调用方式
           
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", dataParameters);
            return dataSet.Tables[0];  

        }

        private string GetBilListSql()
        {
            // Selects the number field (plus CUS_NAME when a customer field is set) from the bill
            // table, then appends otherWhere and the filters below.
            ArptHelper.ArptBil bilSet = ArptHelper.GetBilSettings(sPgm);
            string sSql = "";
            string sBilTable = bilSet.Bil_Table;
            string sIdField = bilSet.Bil_ID_Field;
            string sIdValue = bilSet.Bil_ID_Value;
            sBilNo = bilSet.Bil_No_Field;
            string sOrderField = bilSet.Bil_DD_Field;
            string strCusName = "";
            if (!string.IsNullOrEmpty(_cusNoField))
            {
                // TOP 1 keeps the subquery to one name even if CUST holds duplicate CUS_NO rows.
                strCusName = ",(SELECT TOP 1 NAME FROM CUST WHERE CUST.CUS_NO=" + sBilTable + "." + _cusNoField + ") AS CUS_NAME";
            }

            sSql = "SELECT " + sBilNo + strCusName + " FROM " + sBilTable + " WHERE 1=1 ";
            if (!String.IsNullOrEmpty(otherWhere))
            {
                sSql += otherWhere;
            }

            // No filter is added for AREP or when the settings have no date field; MF_TJ filters
            // on AUD_FLAG, every other table filters on its id field.
            if (CaseInsensitiveComparer.Default.Compare(sBilTable, "AREP") != 0)
            {
                if (!string.IsNullOrEmpty(sOrderField))
                {
                    if (string.CompareOrdinal(sBilTable, "MF_TJ") == 0)
                    {
                        if (string.CompareOrdinal(_audFlag, "T") == 0)
                        {
                            sSql += " AND ISNULL(AUD_FLAG,'F')='T'";
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(sIdField) && !string.IsNullOrEmpty(sIdValue))
                        {
                            // Turns a comma list into quoted SQL items, e.g. "SA,SB" gives "IN
                            // ('SA','SB')".
                            sSql += " AND " + sIdField + " IN ('" + sIdValue.Replace(",", "','") + "')";
                        }
                    }
                }
            }

            // Offline, ORDER BY is appended at once; online, the service rewrites the SQL for the
            // user, table and program first, and ORDER BY is appended to the string it returns.
            if (_offlineMode)
            {
                return sSql + " ORDER BY " + sBilNo;
            }
            else
            {
                //为了兼容之前的调用方式
                Dictionary<string, object> dataParameters = new Dictionary<string, object>();
                dataParameters["STRING_TYPE"] = "SQL_STRING";
                dataParameters["USR_PRT"] = LoginUserHelper.USERID;
                dataParameters["SQL_STRING"] = sSql;
                dataParameters["TAB_NAME"] = sBilTable;
                dataParameters["PGM"] = sPgm;
                return CStringDataManager.GetString("Report.rem", dataParameters) + " ORDER BY " + sBilNo;        
            }
        }

        /// <summary>
        /// Returns true only when the service answers "Y" for the number and the user's control
        /// string contains the id value. An empty id value matches any non-null control string,
        /// because IndexOf of an empty string returns 0.
        /// </summary>
        private bool GetIsPrinted(string bilNo)
        {
            bool UserCtrl = true;
            ArptHelper.ArptBil bilSet = ArptHelper.GetBilSettings(sPgm);
            string sBilTable = bilSet.Bil_Table;
            string sIdField = bilSet.Bil_ID_Field;
            string sIdValue = bilSet.Bil_ID_Value;
            sBilNo = bilSet.Bil_No_Field;
            string sOrderField = bilSet.Bil_DD_Field;
            // Single quotes in the number are doubled, so O'1 is sent as O''1; a null number
            // compares as an empty string.
            string sSql = "SELECT PRT_SW," + sBilNo + " FROM " + sBilTable +
                 " WHERE   " + (string.IsNullOrEmpty(sIdField) || string.IsNullOrEmpty(sIdValue) ? "1=1" : sIdField + " IN ('" + sIdValue.Replace(",", "','") + "')") + " AND " + sBilNo + "  = '" + (bilNo ?? "").Replace("'", "''") + "'";

            //为了兼容之前的调用方式
            Dictionary<string, object> dataParameters = new Dictionary<string, object>();
            dataParameters["STRING_TYPE"] = "GetPrintSw";
            dataParameters["USR_PRT"] = LoginUserHelper.USERID;
            dataParameters["SQL_STRING"] = sSql;
            string isPrinted = CStringDataManager.GetString("Report.rem", dataParameters);
            string pstr = GetCtrlPrint();
            if ( pstr!= null)
            {
                if (pstr.IndexOf(sIdValue) >= 0)
                {
                    UserCtrl = false;
                }
            }
            if (isPrinted == "Y" && !UserCtrl)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks the report service for the current user's print-control string, which GetIsPrinted
        /// searches for the id value.
        /// </summary>
        private string GetCtrlPrint()
        {
            //为了兼容之前的调用方式
            Dictionary<string, object> dataParameters = new Dictionary<string, object>();
            dataParameters["STRING_TYPE"] = "GetCtrlPrint";
            dataParameters["USR_PRT"] = LoginUserHelper.USERID;
            return CStringDataManager.GetString("Report.rem", dataParameters);    
        }

        #region ***控件定义/声明***
        /// <summary>
        /// Enter triggers btnPrint and Esc btnClose through AcceptButton and CancelButton; btnClose
        /// also carries DialogResult Cancel, and chkPrinterSetting and the Word radio button start
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPrintMng7));
            this.pnlTop = new Priratec.Windows.Forms.CPanel();
            this.pnlBilInfo = new Priratec.Windows.Forms.CPanel();
            this.gbxSearch = new Priratec.Windows.Forms.CGroupBox();
            this.cTabControl1 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.chkPrinterSetting = new Priratec.Windows.Forms.CCheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.txtFilePath = new Priratec.Windows.Forms.CTextBox();
            this.btnGetPath = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbWord = new Priratec.Windows.Forms.CRadioButton();
            this.cbExcel = new Priratec.Windows.Forms.CRadioButton();
            this.cbPdf = new Priratec.Windows.Forms.CRadioButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbOpen = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.pnlCtrl = new Priratec.Windows.Forms.CPanel();
            this.btn_export = new Priratec.Windows.Forms.CButtonXP();
            this.btn_mail = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnPrint = new Priratec.Windows.Forms.CButtonXP();
            this.btnView = new Priratec.Windows.Forms.CButtonXP();
            this.pnlMiddle = new Priratec.Windows.Forms.CPanel();
            this.gbxBilInfo = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labAcRem = new Priratec.Windows.Forms.CLabel();
            this.labAcId = new Priratec.Windows.Forms.CLabel();
            this.btnCustomDesign = new Priratec.Windows.Forms.CButtonXP();
            this.lstMod = new Priratec.Windows.Forms.CComboBox();
            this.txtAcRem = new Priratec.Windows.Forms.CTextBox();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cCheckBox1 = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cTextBox2 = new Priratec.Windows.Forms.CTextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlTop.SuspendLayout();
            this.pnlBilInfo.SuspendLayout();
            this.gbxSearch.SuspendLayout();
            this.cTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.pnlCtrl.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.gbxBilInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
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
            this.gbxSearch.Controls.Add(this.cTabControl1);
            resources.ApplyResources(this.gbxSearch, "gbxSearch");
            this.gbxSearch.Name = "gbxSearch";
            this.gbxSearch.TabStop = false;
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
            this.btnGetPath.BtnStyle = XPStyle.Glass;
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
            // pnlCtrl
            // 
            this.pnlCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlCtrl.Controls.Add(this.btn_export);
            this.pnlCtrl.Controls.Add(this.btn_mail);
            this.pnlCtrl.Controls.Add(this.btnClose);
            this.pnlCtrl.Controls.Add(this.btnPrint);
            this.pnlCtrl.Controls.Add(this.btnView);
            resources.ApplyResources(this.pnlCtrl, "pnlCtrl");
            this.pnlCtrl.Name = "pnlCtrl";
            // 
            // btn_export
            // 
            this.btn_export.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn_export, "btn_export");
            this.btn_export.Name = "btn_export";
            this.btn_export.Click += new System.EventHandler(this.btn_export_Click);
            // 
            // btn_mail
            // 
            this.btn_mail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn_mail, "btn_mail");
            this.btn_mail.Name = "btn_mail";
            this.btn_mail.Click += new System.EventHandler(this.btn_mail_Click);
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
            this.btnPrint.BtnStyle = XPStyle.Envelop;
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
            this.tableLayoutPanel1.Controls.Add(this.labAcRem, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labAcId, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCustomDesign, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstMod, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtAcRem, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labAcRem
            // 
            resources.ApplyResources(this.labAcRem, "labAcRem");
            this.labAcRem.BorderColor = System.Drawing.Color.Empty;
            this.labAcRem.DataMember = null;
            this.labAcRem.Name = "labAcRem";
            this.labAcRem.UseCompatibleTextRendering = true;
            // 
            // labAcId
            // 
            resources.ApplyResources(this.labAcId, "labAcId");
            this.labAcId.BorderColor = System.Drawing.Color.Empty;
            this.labAcId.DataMember = null;
            this.labAcId.Name = "labAcId";
            this.labAcId.UseCompatibleTextRendering = true;
            // 
            // btnCustomDesign
            // 
            this.btnCustomDesign.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCustomDesign, "btnCustomDesign");
            this.btnCustomDesign.Name = "btnCustomDesign";
            this.btnCustomDesign.Click += new System.EventHandler(this.btnCustomDesign_Click);
            // 
            // lstMod
            // 
            this.lstMod.DataMember = null;
            this.lstMod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstMod, "lstMod");
            this.lstMod.Name = "lstMod";
            this.lstMod.SelectedIndexChanged += new System.EventHandler(this.lstMod_SelectedIndexChanged);
            // 
            // txtAcRem
            // 
            this.txtAcRem.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtAcRem, "txtAcRem");
            this.txtAcRem.Enter2Tab = true;
            this.txtAcRem.FormatNullText = true;
            this.txtAcRem.Name = "txtAcRem";
            this.txtAcRem.ReadOnly = true;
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
            // CMPrintMng7
            // 
            this.AcceptButton = this.btnPrint;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "CMPrintMng7";
            this.Load += new System.EventHandler(this.CMPrintMng_Load);
            this.Shown += new System.EventHandler(this.CMPrintMng7_Shown);
            this.pnlTop.ResumeLayout(false);
            this.pnlBilInfo.ResumeLayout(false);
            this.gbxSearch.ResumeLayout(false);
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
        /// Puts the program and template into the owner's output fields as "PGM;template" and
        /// returns Ignore so the caller can open the designer. The button is only visible through
        /// the CUserControl constructor and only enabled when the template has no OBJECTURI.
        /// </summary>
        private void btnCustomDesign_Click(object sender, EventArgs e)
        {
            m_OwnerUserControl.OutputPGM = "SYSAREDITOR";
            m_OwnerUserControl.OutputParameters = m_OwnerUserControl.PGM + ";" + lstMod.Text;
            this.DialogResult = DialogResult.Ignore;
        }

        public void btnEmail_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The export folder starts as the user's desktop and can be changed through btnGetPath.
        /// </summary>
        private void SetDefaultPath()
        {
            this.txtFilePath.Text = Environment.GetFolderPath(  Environment.SpecialFolder.DesktopDirectory);
        }

        /// <summary>
        /// The path changes only when the folder dialog returns OK.
        /// </summary>
        private void btnGetPath_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFilePath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Loads the template list with NO_DEFAULT set. Mapping on _langId: ZH-TW sends 1 with
        /// REM_TW, EN-US sends 2 with REM_ENG, VI-VN sends 3, and anything else sends 0; the last
        /// two keep REM_CN.
        /// </summary>
        private DataTable GetSerBilMod(string pPgm)
        {
            Dictionary<string, object> dataParameters = new Dictionary<string, object>();
            dataParameters.Add("DataSetType", "ModList");
            dataParameters.Add("NO_DEFAULT", "T");
            dataParameters.Add("PGM", pPgm);

            string sField = "REM_CN";

            if (CaseInsensitiveComparer.Default.Compare(_langId, "ZH-TW") == 0)
            {
                dataParameters["LANGUAGE"] = 1;
                sField = "REM_TW";
            }
            else if (CaseInsensitiveComparer.Default.Compare(_langId, "EN-US") == 0)
            {
                dataParameters["LANGUAGE"] = 2;
                sField = "REM_ENG";
            }
            else if (CaseInsensitiveComparer.Default.Compare(_langId, "VI-VN") == 0)
            {
                dataParameters["LANGUAGE"] = 3;
            }
            else
            {
                dataParameters["LANGUAGE"] = 0;
            }

            //为了兼容之前的调用方式
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("DrpPrt.rem", dataParameters);   
            DataTable dt = dataSet.Tables[0];
            // Renaming fails if the service returned no column of that name; callers then read one
            // fixed REM column.
            dt.Columns[sField].ColumnName = "REM";
            // ISNULL catches both DBNull and empty descriptions, which fall back to the template
            // id, e.g. an empty REM on "01" becomes "01".
            foreach (DataRow row in dt.Select("ISNULL(REM,'')=''"))
            {
                row["REM"] = row["MOD_ID"];
            }

            DataRow dr2 = dt.NewRow();
            dr2["PGM"] = pPgm;
            dr2["LANG_ID"] = "1";
            dr2["MOD_ID"] = "";
            dr2["REM"] = "";
            // Adds an empty choice at index 0; AcceptChanges then marks every row unchanged.
            dt.Rows.InsertAt(dr2, 0);
            dt.AcceptChanges();

            return dt;
        }

        /// <summary>
        /// Runs after the constructor's SetAcInfo, so SEL_MOD_ID overrides the stored template; if
        /// nothing ends up selected and the list has rows, the first one is chosen.
        /// </summary>
        private void CMPrintMng7_Shown(object sender, EventArgs e)
        {
            if (SEL_MOD_ID != "")
            {
                lstMod.Text = SEL_MOD_ID;
            }
            if (lstMod.Items.Count > 0 && lstMod.SelectedIndex < 0)
            {
                lstMod.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Builds "PGM|template|BIL_NO|.ext", e.g. "SO|01|A|.pdf"; .xls is used when no format is
        /// checked. The mail dialog is modal and is disposed once it closes.
        /// </summary>
        private void btn_mail_Click(object sender, EventArgs e)
        {
            string sPara = m_OwnerUserControl.PGM + "|" + lstMod.Text + "|";
            string sFileFormat = ".xls";
            string strCustNo = "";
            sPara +=  BIL_NO;
            //生成文件供下载
            if (cbWord.Checked)
            {
                sFileFormat = ".doc";
            }
            else if (cbExcel.Checked)
            {
                sFileFormat = ".xls";
            }
            else if (cbPdf.Checked)
            {
                sFileFormat = ".pdf";
            }

            if (!string.IsNullOrEmpty(strCustNo))
            {
                sPara += "|" + sFileFormat + "|" + strCustNo;
            }
            else
            {
                sPara += "|" + sFileFormat;
            }
            CMWebMail email = new CMWebMail(m_OwnerUserControl.AppUrl, sPara.TrimEnd(';'));
            email.ShowDialog();
            email.Dispose();
        }

        /// <summary>
        /// Removes every character the file system forbids in names; the digit-only timestamp used
        /// as the export name passes through unchanged.
        /// </summary>
        private string GetValidatePath(string _path)
        {
            foreach (char _c in Path.GetInvalidFileNameChars())
            {
                _path = _path.Replace(_c.ToString(), string.Empty);
            }
            return _path;
        }

        /// <summary>
        /// Exports the single BIL_NO, not strCK_NO. The path and at least one format are checked
        /// first, then Type_id is refreshed from the selected template row so the export route
        /// matches the current choice.
        /// </summary>
        private void btn_export_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtFilePath.Text))
            {
                CMessageBox.Show("请设置导出文件存放路径");
                return;
            }

            if (!(cbExcel.Checked || cbWord.Checked || cbPdf.Checked))
            {
                CMessageBox.Show("请设置导出文件格式");
                return;
            }

            DataTable table = lstMod.DataSource as DataTable;
            DataRow[] rows;
            if (table != null)
            {
                rows = table.Select(string.Format("MOD_ID='{0}'", lstMod.Text));
                if (rows.Length > 0 && (table.Columns.Contains("TYPE_ID")))
                {
                    Type_id = rows[0]["TYPE_ID"].ToString();
                }
            }

            DataTable dt = new DataTable("DT_BIL");
            dt.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            string  noList = BIL_NO;
            DataRow dr = dt.NewRow();
            dr["BIL_NO"] = noList;
            dt.Rows.Add(dr);
            
            if (dt.Rows.Count > 0)
            {
                Dictionary<string, object> dataParameters = new Dictionary<string, object>();
                dataParameters.Add("BIL_NO", dt);
                dataParameters.Add("ISVIEW", "T");
                // ISMERGE is a bool here, while PrintBil sends "T" or "F" text.
                dataParameters.Add("ISMERGE", true);

                CWaitingForm frmW = new CWaitingForm();
                frmW.SetTips(global::Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
                frmW.Show(this);
                System.Windows.Forms.Application.DoEvents();

                try
                {
                    try
                    {
                        Hashtable hashTable = new Hashtable();
                        // Type "1", or an empty type, goes through GetPrintDoc; every other type
                        // goes through GetPagRepPrint with the type passed on.
                        if (Type_id.Equals("1") || String.IsNullOrEmpty(Type_id))//针对报表类型Type_id为空时的处理
                        {
                            hashTable = CommonHelper.GetPrintDoc(dt, sPgm, lstMod.Text, _langId, dataParameters);//先用缺省的报表格式
                        }
                        else//"2"标签类型，"3"条码专用报表
                        {
                            hashTable = CommonHelper.GetPagRepPrint(dt, sPgm, lstMod.Text, _langId, dataParameters, Type_id);
                        }
                        if (hashTable.Contains("ERROR"))
                        {
                            CMessageBox.Show("The report does not exist");
                            return;
                        }

                        string sPath = txtFilePath.Text;
                        string formFirstBil = string.Empty;
                        // One timestamp (to a ten-thousandth of a second) names every file of this
                        // export, and only the extension differs per format, so the open step
                        // below can rebuild each path.
                        string strNeedTime = System.DateTime.Now.ToString("yyyyMMddHHmmssffff").ToString();//用于当做文件名
                        foreach (System.Data.DataRow row in dt.Rows)
                        {
                            // A number without a document is skipped without a message, and the
                            // success message still follows.
                            if (hashTable[row["BIL_NO"].ToString()] != null)
                            {
                                if (string.IsNullOrEmpty(formFirstBil))
                                {
                                    formFirstBil = row["BIL_NO"].ToString();
                                }
                                // Type "4" returns a section document; the Word option writes RTF
                                // under a .doc name.
                                if (Type_id.Equals("4"))//套打格式直接导出
                                {
                                    GrapeCity.ActiveReports.Document.SectionDocument report
                                   = (GrapeCity.ActiveReports.Document.SectionDocument)hashTable[row["BIL_NO"].ToString()];
                                    GrapeCity.ActiveReports.Export.Word.Section.RtfExport rtfExport = new GrapeCity.ActiveReports.Export.Word.Section.RtfExport();
                                    GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport pdfExport = new GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport();
                                    GrapeCity.ActiveReports.Export.Excel.Section.XlsExport xlsExport = new GrapeCity.ActiveReports.Export.Excel.Section.XlsExport();

                                    if (cbWord.Checked)
                                    {
                                        rtfExport.Export(report, sPath + "\\" + GetValidatePath(strNeedTime) + ".doc");
                                    }
                                    if (cbExcel.Checked)
                                    {
                                        xlsExport.Export(report, sPath + "\\" + GetValidatePath(strNeedTime) + ".xls");
                                    }
                                    if (cbPdf.Checked)
                                    {
                                        pdfExport.Export(report, sPath + "\\" + GetValidatePath(strNeedTime) + ".pdf");
                                    }
                                }
                                else if (Type_id.Equals("2")||Type_id.Equals("3"))// 标签类型、条码专用报表的处理
                                {
                                    GrapeCity.ActiveReports.Document.PageDocument report
                                    = (GrapeCity.ActiveReports.Document.PageDocument)hashTable[row["BIL_NO"].ToString()];


                                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(sPath);
                                    di.Create();

                                    if (cbWord.Checked)
                                    {
                                        GrapeCity.ActiveReports.Export.Word.Page.Settings wordSetting = new GrapeCity.ActiveReports.Export.Word.Page.Settings();
                                        wordSetting.UseMhtOutput = true;
                                        GrapeCity.ActiveReports.Export.Word.Page.WordRenderingExtension wordRenderingExtension = new GrapeCity.ActiveReports.Export.Word.Page.WordRenderingExtension();
                                        GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider wordProvider = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(di, Path.GetFileNameWithoutExtension(GetValidatePath(strNeedTime)));
                                        report.Render(wordRenderingExtension, wordProvider, (System.Collections.Specialized.NameValueCollection)wordSetting);
                                    }
                                    if (cbExcel.Checked)
                                    {
                                        GrapeCity.ActiveReports.Export.Excel.Page.Settings excelSetting = new GrapeCity.ActiveReports.Export.Excel.Page.Settings();
                                        GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtension excelRenderingExtension = new GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtension();
                                        GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider excelProvider = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(di, Path.GetFileNameWithoutExtension(GetValidatePath(strNeedTime)));
                                        report.Render(excelRenderingExtension, excelProvider, (System.Collections.Specialized.NameValueCollection)excelSetting);
                                    }
                                    if (cbPdf.Checked)
                                    {
                                        GrapeCity.ActiveReports.Export.Pdf.Page.Settings pdfSetting = new GrapeCity.ActiveReports.Export.Pdf.Page.Settings();
                                        GrapeCity.ActiveReports.Export.Pdf.Page.PdfRenderingExtension pdfRenderingExtension = new GrapeCity.ActiveReports.Export.Pdf.Page.PdfRenderingExtension();
                                        GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider pdfProvider = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(di, Path.GetFileNameWithoutExtension(GetValidatePath(strNeedTime)));
                                        report.Render(pdfRenderingExtension, pdfProvider, (System.Collections.Specialized.NameValueCollection)pdfSetting);
                                    }
                                }
                                else
                                {
                                    // Other types use the DataDynamics exporters; cell merging
                                    // keeps merged report cells merged in the sheet.
                                    DataDynamics.ActiveReports.Export.Xls.XlsExport xlsExport = new DataDynamics.ActiveReports.Export.Xls.XlsExport();
                                    xlsExport.UseCellMerging = true;
                                    DataDynamics.ActiveReports.Export.Rtf.RtfExport rtfExport = new DataDynamics.ActiveReports.Export.Rtf.RtfExport();
                                    DataDynamics.ActiveReports.Export.Pdf.PdfExport pdfExport = new DataDynamics.ActiveReports.Export.Pdf.PdfExport(); 
                                    DataDynamics.ActiveReports.Document.Document report
                                    = (DataDynamics.ActiveReports.Document.Document)hashTable[row["BIL_NO"].ToString()];
                                    if (cbWord.Checked)
                                    {
                                        rtfExport.Export(report, sPath + "\\" + GetValidatePath(strNeedTime) + ".doc");
                                    }
                                    if (cbExcel.Checked)
                                    {
                                        
                                        xlsExport.Export(report, sPath + "\\" + GetValidatePath(strNeedTime) + ".xls");
                                    }
                                    if (cbPdf.Checked)
                                    {
                                        pdfExport.Export(report, sPath + "\\" + GetValidatePath(strNeedTime) + ".pdf");
                                    }
                               
                                }
                            }
                        }

                        // Opening uses the shell's file association; it runs inside the try, so a
                        // failure to open is reported with the same failure message as the export.
                        if (cbOpen.Checked)
                        {
                            if (cbWord.Checked)
                            {
                                if (File.Exists(sPath + "\\" + GetValidatePath(strNeedTime) + ".doc"))
                                {
                                    System.Diagnostics.Process.Start(sPath + "\\" + GetValidatePath(strNeedTime) + ".doc");
                                }
                                else
                                {  
                                    //导出组件生成的word文档后缀可能是.docx，找不到.doc时打开.docx
                                    System.Diagnostics.Process.Start(sPath + "\\" + GetValidatePath(strNeedTime) + ".docx");
                                }
                            }
                            if (cbExcel.Checked)
                            {
                                if (File.Exists(sPath + "\\" + GetValidatePath(strNeedTime) + ".xls"))
                                {
                                    System.Diagnostics.Process.Start(sPath + "\\" + GetValidatePath(strNeedTime) + ".xls");
                                }
                                else
                                {
                                    //导出组件生成的excel文档后缀可能是.xlsx，找不到.xls时打开.xlsx
                                    System.Diagnostics.Process.Start(sPath + "\\" + GetValidatePath(strNeedTime) + ".xlsx");
                                }
                            }
                            if (cbPdf.Checked)
                            {
                                System.Diagnostics.Process.Start(sPath + "\\" + GetValidatePath(strNeedTime) + ".pdf");
                            }
                        }
                        else
                        {
                            // The success message appears only when the files are not opened.
                            CMessageBox.Show("导出成功！");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The inner return still passes through the outer finally, which closes
                        // the waiting form.
                        CMessageBox.Show("导出失败！\r\n" + ex.Message);
                        return;
                    }
                }
                finally
                {

                    frmW.Close();
                }
            }
        }

    }

}
