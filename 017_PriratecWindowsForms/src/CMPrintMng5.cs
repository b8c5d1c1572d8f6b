/*
 * A dialog that lists the report templates for one program's bills and previews or prints the
 * bills passed to its constructor. Each constructor sets the program ID and the bill-number array,
 * then the language, then the customer field, and then SetAcInfo fills the template combo box from
 * a remote or local service. Print and preview both build a one-column DT_BIL table of bill
 * numbers. When more than one bill is given they are joined by ';' into a single merged row. Print
 * checks print status twice: first through GetIsPrinted, then through CommonHelper.HasPrint inside
 * PrintBil. Both PrintBil and PreviewBil run on the form's own thread, reached from the click
 * handlers through Invoke.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Common.CommonHelper;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 打印报表
    /// </summary>
    public class CMPrintMng5 : CMForm
    {
        /// <summary>
        /// 审核标志
        /// </summary>
        public string _audFlag = "F";
        /// <summary>
        /// Customer number read from the first row of the owner's first edit table that has both
        /// CHK_MAN and CUS_NO columns. SetAcInfo looks it up in the local CUST table.
        /// </summary>
        public string _cusNo = "";
        /// <summary>
        /// When this is non-empty, GetRealBilNo strips a tab suffix from bill numbers and
        /// GetBilListSql adds a CUS_NAME subquery. A Cus_No_Field from the bill settings replaces
        /// the "CUS_NO" set by the control constructor.
        /// </summary>
        private string _cusNoField = "";

        /// <summary>
        /// Appended verbatim after "WHERE 1=1 " in GetBilListSql, so it must begin with its own
        /// connective, such as " AND ...". SetAcInfo already calls GetBilListSql inside the
        /// constructor, so a value set after construction only affects later calls.
        /// </summary>
        private string m_otherWhere;
        /// <summary>
        /// 自定义where条件
        /// </summary>
        public string otherWhere
        {
            get { return this.m_otherWhere; }
            set
            {
                this.m_otherWhere = value;
            }
        }
        /// <summary>
        /// 以主机打印方式打印
        /// </summary>
        private string ck_Nolist;
        /// <summary>
        /// 以主机打印方式打印
        /// </summary>
        public string Ck_Nolist
        {
            get { return ck_Nolist; }
            set { ck_Nolist = value; }
        }
        /// <summary>
        /// 程序ID
        /// </summary>
        string sPgm = "";
        /// <summary>
        /// 语言
        /// </summary>
        string language = "";
        /// <summary>
        /// 编号字段
        /// </summary>
        string sBilNo = "";
        /// <summary>
        /// 编码
        /// </summary>
        string sPrintNo = "";
        /// <summary>
        /// 分割以主机打印方式打印的单据
        /// </summary>

        string[] strCK_NO;

        /// <summary>
        /// 分割以主机打印方式打印的单据
        /// </summary>

        string[] sPrintNos;
        /// <summary>
        /// 从库存打印
        /// </summary>
        /// <param name="Pgm">程序ID</param>
        /// <param name="bilNo">单号</param>
        public CMPrintMng5(string Pgm, string bilNo)
        {
            // Single-bill entry point. No owner control is set here, so PreviewBil and
            // btnCustomDesign_Click, which dereference m_OwnerUserControl, need OwnerUserControl
            // assigned first. GetLanguage and the Cus_No_Field lookup must run before SetAcInfo,
            // which reads language, _langId and _cusNoField.
            InitializeComponent();

            sPgm = Pgm;
            sPrintNo = bilNo;
            strCK_NO = new string[] { bilNo };
            GetLanguage();
            ArptHelper.ArptBil arptBil = ArptHelper.GetBilSettings(sPgm);
            if (!String.IsNullOrEmpty(arptBil.Cus_No_Field))
            {
                _cusNoField = arptBil.Cus_No_Field;
            }
            SetAcInfo();
            SetDefaultPath();

        }
        /// <summary>
        /// 构造函数 （USC调用）以主机打印方式打印
        /// </summary>
        /// <param name="usc"></param>
        /// <param name="bilNo"></param>
        public CMPrintMng5(CUserControl usc, string bilNo)
        {
            InitializeComponent();
            if (usc != null)
            {
                // Offline mode makes SetAcInfo and GetBilList use the local ArptSvc service
                // instead of DrpPrt.rem, and tags DT_BIL with OFFLINE_MODE.
                _offlineMode = usc.OfflineMode;

                btnCustomDesign.Visible = true;
                m_OwnerUserControl = usc;
                sPgm = usc.PGM;
                // sPgm ends up as "DRPCK" whatever usc.PGM holds. The settings lookup and report
                // loading use it, while PreviewBil's Paras and btnCustomDesign_Click read usc.PGM
                // directly.
                sPgm = "DRPCK";
                sPrintNo = bilNo;
                ck_Nolist = bilNo;
                // The bill list is comma separated, e.g. "CK1,CK2" gives two entries. Each entry
                // may still carry a tab suffix, which GetRealBilNo removes later.
                string[] NOlist = ck_Nolist.Split(',');
                strCK_NO = new string[NOlist.Length];
                for (int i = 0; i < NOlist.Length; i++)
                {
                    strCK_NO[i] = NOlist[i];
                }
                chkPrinterSetting.Enabled = false;
                GetLanguage();
                // m_ChkMan ends as 0 when no table has rows with a CHK_MAN column. It is 1 when
                // the first such table's first row has an empty CHK_MAN, and 2 otherwise.
                // SetAcInfo stops early on 1 when the service reports CTRL_USR_PRT.
                m_ChkMan = 0;
                //新增不检单不可打印及制作人与制作人所属客户须相同才可打印
                if (usc.KeyControl != null &&
                    usc.KeyControl.EditDataSet != null &&
                    usc.KeyControl.EditDataSet.Tables.Count > 0)
                {
                    foreach (DataTable dt in usc.KeyControl.EditDataSet.Tables)
                    {
                        if (dt.Columns.Contains("CHK_MAN") && dt.Rows.Count > 0)
                        {
                            m_ChkMan = 2;
                            if (String.IsNullOrEmpty(dt.Rows[0]["CHK_MAN"].ToString()))
                            {
                                m_ChkMan = 1;
                            }
                            break;
                        }
                    }
                    // This second scan needs both CHK_MAN and CUS_NO in the same table. It sets
                    // _cusNoField even when the row's CUS_NO is empty, and then _cusNo stays "".
                    foreach (DataTable dt in usc.KeyControl.EditDataSet.Tables)
                    {
                        if (dt.Columns.Contains("CHK_MAN") && dt.Columns.Contains("CUS_NO") && dt.Rows.Count > 0)
                        {
                            _cusNoField = "CUS_NO";
                            if (!String.IsNullOrEmpty(dt.Rows[0]["CUS_NO"].ToString()))
                            {
                                _cusNo = dt.Rows[0]["CUS_NO"].ToString();
                            }
                            break;
                        }
                    }
                }
                // Runs after the table scan, so a configured Cus_No_Field wins over the "CUS_NO"
                // found above.
                ArptHelper.ArptBil arptBil = ArptHelper.GetBilSettings(sPgm);
                if (!String.IsNullOrEmpty(arptBil.Cus_No_Field))
                {
                    _cusNoField = arptBil.Cus_No_Field;
                }
                SetAcInfo();
                SetDefaultPath();
            }
            else
            {
                // With a null control only this message appears; strCK_NO, the language and the
                // template list are never set.
                CMessageBox.Show("The parameter [usc] can not be null!");
            }
        }
        /// <summary>
        /// 构造函数 （USC调用）以协进程模式打印出特定PGM和单号的单据
        /// </summary>
        /// <param name="pgm"></param>
        /// <param name="bilNos"></param>
        public CMPrintMng5(string pgm, string[] bilNos)
        {
            // sPrintNos and strCK_NO share the same caller array. sPrintNo stays empty, so
            // SetAcInfo skips its customer lookup for this constructor.
            InitializeComponent();
            sPgm = pgm;
            sPrintNos = bilNos;
            strCK_NO = bilNos;
            GetLanguage();
            ArptHelper.ArptBil arptBil = ArptHelper.GetBilSettings(sPgm);
            if (!String.IsNullOrEmpty(arptBil.Cus_No_Field))
            {
                _cusNoField = arptBil.Cus_No_Field;
            }

            SetAcInfo();
            SetDefaultPath();
        }
        #region 释放资源
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit Dispose, then defers
            // to the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 窗体名称选择发生变化
        private string _ai;
        private int m_ChkMan;
        private System.ComponentModel.Container components;
        private CGroupBox gbxBilInfo;
        private CGroupBox gbxSearch;
        private CButtonXP btnPrint;
        private CButtonXP btnView;
        private CPanel pnlTop;
        private CPanel pnlMiddle;
        private CPanel pnlBilInfo;
        private CPanel pnlCtrl;
        private CButtonXP btnClose;
        private System.Windows.Forms.PrintDialog printDialog1;
        private TableLayoutPanel tableLayoutPanel1;
        private CLabel labAcId;
        private CButtonXP btnCustomDesign;
        public CComboBox lstMod;
        private TableLayoutPanel tableLayoutPanel5;
        private CCheckBox cCheckBox1;
        private CLabel cLabel3;
        private CTextBox cTextBox2;
        private FolderBrowserDialog folderBrowserDialog1;
        private bool _offlineMode;
        private CTabControl cTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private CPanel cPanel1;
        private TableLayoutPanel tableLayoutPanel4;
        private CCheckBox chkPrinterSetting;

        private void lstMod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Finds the template row whose MOD_ID equals the displayed text. The custom-design
            // button is enabled only when that row's OBJECTURI is empty. With no match or no table
            // bound, the button keeps its current state.
            DataTable dtbl = lstMod.DataSource as DataTable;
            if (dtbl != null)
            { 
                DataRow[] rws = dtbl.Select(string.Format("MOD_ID='{0}'", lstMod.Text));
                if (rws.Length > 0)
                {
                    btnCustomDesign.Enabled = string.IsNullOrEmpty(rws[0]["OBJECTURI"].ToString());
                }
            }
        }
        #endregion
        #region 查询
        private void btnSearch_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region 关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnView_Click(object sender, EventArgs e)
        {
            // Does nothing when no template is selected.
            if (lstMod.SelectedIndex >= 0)
            {
                // The worker thread only calls Invoke, so PreviewBil runs on the form's UI thread
                // while the worker blocks until it returns.
                System.Threading.Thread t = new System.Threading.Thread(delegate () { this.Invoke(new MethodInvoker(PreviewBil)); });
                t.SetApartmentState(System.Threading.ApartmentState.STA);
                t.Start();
            }
        }
        #endregion
        #region 打印
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            bool HasPrintCtrl = true;
            // Stops at the first bill that GetIsPrinted reports as blocked, shows the
            // print-control message once, and prints nothing.
            for (int i = 0; i <= strCK_NO.Length - 1; i++)
            {
                if (this.GetIsPrinted(GetRealBilNo(strCK_NO[i].ToString())))
                {
                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["COMMON.MSG.CTRL_PRT"]);
                    HasPrintCtrl = false;
                    break;
                }
            }
            if (HasPrintCtrl)
            {
                // Set before the template check, so HasPrint turns true even when no template is
                // selected and nothing is printed.
                bHasPrint = true;
                if (lstMod.SelectedIndex >= 0)
                {
                    System.Threading.Thread t = new System.Threading.Thread(delegate () { this.Invoke(new MethodInvoker(PrintBil)); });

                    t.SetApartmentState(System.Threading.ApartmentState.STA);

                    t.Start();
                }
            }
        }
        #endregion

        private bool bHasPrint = false;
        /// <summary>
        /// 是否已经打印（或者预览）
        /// </summary>
        public bool HasPrint
        {
            get { return bHasPrint; }
        }
        private CUserControl m_OwnerUserControl;
        /// <summary>
        /// USC
        /// </summary>
        public CUserControl OwnerUserControl
        {
            get { return m_OwnerUserControl; }
            set { m_OwnerUserControl = value; }
        }

        private bool m_IsPrintLog = true;
        /// <summary>
        /// 是否记录日志
        /// </summary>
        public bool IsPrintLog
        {
            get { return m_IsPrintLog; }
            set { m_IsPrintLog = value; }
        }

        /// <summary>
        /// 设置默认打印机
        /// </summary>
        public bool SetDefaultPrinter
        {
            set { chkPrinterSetting.Checked = value; }
        }


        /// <summary>
        /// 获取真正的单号
        /// </summary>
        /// <param name="bilNo">单号</param>
        /// <returns></returns>
        private string GetRealBilNo(string bilNo)
        {
            // With _cusNoField set, "CK001\tCustomer A" becomes "CK001". Without a tab, or when
            // _cusNoField is empty, only the surrounding whitespace is trimmed.
            bilNo = bilNo.Trim();
            if (!String.IsNullOrEmpty(_cusNoField))
            {
                int i = bilNo.LastIndexOf("\t");
                if (i >= 0)
                {
                    bilNo = bilNo.Substring(0, i);
                }
            }
            return bilNo;
        }

        /// <summary>
        /// 获取语言版本
        /// </summary>
        private void GetLanguage()
        {
            // Upper-cased so that SetAcInfo can compare it against "ZH-TW" and "EN-US". _langId is
            // passed as-is to the report services.
            string currentLanguage = LanguageHelper.CurrentLanguage.ToUpper();
            language = currentLanguage;
            _langId = LanguageHelper.CurrentLangID;

        }
        /// <summary>
        /// 语言版本
        /// </summary>
        private string _langId;
        /// <summary>
        /// 打印
        /// </summary>
        public void PrintBil()
        {
            // An empty bill array shows the select-one hint and stops before any service call.
            if (strCK_NO.Length == 0)
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);
                return;
            }
            string _SyNo = "";
            //要打印的表
            ArptHelper.ArptBil arptBil = ArptHelper.GetBilSettings(sPgm);
            string billTable = arptBil.Bil_Table;
            string IbillTable = arptBil.Bil_No_Field;
            // Column name handed to CommonHelper.HasPrint for the print-status check.
            string sqlPrt = "PRT_SW";
            
            //新建一个DATATABLE 传给线程
            System.Data.DataTable dt_arptBil = new System.Data.DataTable("DT_BIL");
            dt_arptBil.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            // The extended properties carry the bill settings and the offline flag along with the
            // table into GetPrintDoc.
            if (this._offlineMode) dt_arptBil.ExtendedProperties["OFFLINE_MODE"] = "T";
            dt_arptBil.ExtendedProperties["BIL_TABLE"] = arptBil.Bil_Table;
            dt_arptBil.ExtendedProperties["BIL_ID_FIELD"] = arptBil.Bil_ID_Field;
            dt_arptBil.ExtendedProperties["BIL_ID_VALUE"] = arptBil.Bil_ID_Value;
            dt_arptBil.ExtendedProperties["BIL_NO_FIELD"] = arptBil.Bil_No_Field;
            bool isMerge = false;
            // Any count above one merges all bills into one row and one document.
            if (strCK_NO.Length > 1)
                isMerge = true;
            if (isMerge)
            {
                //syn单号筛选
                string _NoSyn = "";
                for (int i = 0; i <= strCK_NO.Length - 1; i++)
                {
                    // Example with bills {A,B,C} where B is already printed: _SyNo becomes "B" and
                    // _NoSyn becomes "A;C".
                    if (CommonHelper.HasPrint(arptBil.Bil_ID_Value, IbillTable, GetRealBilNo(strCK_NO[i].ToString()), billTable, sqlPrt))
                    {
                        if (_SyNo.Length > 0)
                            _SyNo += ";";
                        _SyNo += GetRealBilNo(strCK_NO[i].ToString());
                        continue;
                    }
                    else
                    {
                        if (_NoSyn.Length > 0)
                            _NoSyn += ";";
                        _NoSyn += GetRealBilNo(strCK_NO[i].ToString());
                    }
                }
                DataRow dr = dt_arptBil.NewRow();
                dr["BIL_NO"] = _NoSyn;
                dt_arptBil.Rows.Add(dr);
            }
            else
            {
                for (int i = 0; i <= strCK_NO.Length - 1; i++)
                {
                    if (CommonHelper.HasPrint(arptBil.Bil_ID_Value, IbillTable, GetRealBilNo(strCK_NO[i].ToString()), billTable, sqlPrt))
                    {
                        if (_SyNo.Length > 0)
                            _SyNo += ";";
                        _SyNo += GetRealBilNo(strCK_NO[i].ToString());
                        continue;
                    }
                    DataRow dr = dt_arptBil.NewRow();
                    dr["BIL_NO"] = GetRealBilNo(strCK_NO[i].ToString());
                    dt_arptBil.Rows.Add(dr);
                }
            }
            // A single already-printed bill aborts the whole job, in merged and separate mode
            // alike, after listing the printed numbers.
            if (!String.IsNullOrEmpty(_SyNo))
            {
                CMessageBox.Show("单据[" + _SyNo + "]已打印过");
                return;
            }
            Dictionary<string, Object> paras = new Dictionary<string, object>();
            paras.Add("BIL_NO", dt_arptBil);
            paras.Add("ISPRINT", "T");
            paras.Add("ISVIEW", "T");
            // "True" becomes "T" and "False" becomes "F".
            paras.Add("ISMERGE", isMerge.ToString().ToUpper().Substring(0, 1));
            CWaitingForm waitFrm = new CWaitingForm();
            waitFrm.SetTips(Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            waitFrm.Show(this);
            // Lets the wait form paint before the blocking remote calls, since this method runs on
            // the UI thread.
            Application.DoEvents();
            try
            {
                Hashtable ht = new Hashtable();
                Hashtable htchanyi = new Hashtable();
                // Program DRPIM with template "05" loads two documents, from templates "01" and
                // "02", with language "0". In every other case htchanyi stays empty, so its ERROR
                // check and lookups find nothing.
                if (sPgm == "DRPIM" && (this.lstMod.Text == "05"))
                {
                    ht = CommonHelper.GetPrintDoc(dt_arptBil, sPgm, "01", "0", paras);
                    htchanyi = CommonHelper.GetPrintDoc(dt_arptBil, sPgm, "02", "0", paras);
                }
                else
                {
                    ht = CommonHelper.GetPrintDoc(dt_arptBil, sPgm, this.lstMod.Text, _langId, paras);
                }
                // The service signals a missing report by putting an ERROR key in the returned
                // table.
                if (ht.Contains("ERROR") || htchanyi.Contains("ERROR"))
                {
                    CMessageBox.Show("The report does not exist");
                    return;
                }
                //处理PrintLog
                Dictionary<String, Object> dic = new Dictionary<String, Object>();
                dic.Add("BIL_NO", dt_arptBil);
                dic.Add("ISPRINT", "T");
                // Sends the same bill table with ISPRINT "T" to DrpPrt.rem to record the print;
                // its return value is ignored.
                Priratec.RemotingManagement.Data.CPrintDataManager.GetAcReport("DrpPrt.rem", sPgm, _langId, lstMod.Text, dic);

                DataDynamics.ActiveReports.Document.Document BilDocument;
                DataDynamics.ActiveReports.Document.Document ChanYiBilDocument;
                // Documents are keyed by the BIL_NO value, so a merged job looks up the joined key
                // such as "A;C". A row with no document is skipped silently.
                foreach (DataRow dr in dt_arptBil.Rows)
                {
                    if (ht[dr["BIL_NO"].ToString()] != null)
                    {
                        BilDocument = (DataDynamics.ActiveReports.Document.Document)ht[dr["BIL_NO"].ToString()];
                        // Passes the inverse of chkPrinterSetting, which starts checked, as the
                        // first Print argument, so the printer dialog is requested only when the
                        // box is unchecked.
                        BilDocument.Print(!chkPrinterSetting.Checked, true, false);
                    }
                    if (htchanyi[dr["BIL_NO"].ToString()] != null)
                    {
                        ChanYiBilDocument = (DataDynamics.ActiveReports.Document.Document)htchanyi[dr["BIL_NO"].ToString()];
                        ChanYiBilDocument.Print(!chkPrinterSetting.Checked, true, false);

                    }

                }

            }
            catch (Exception ex)
            {
                // Errors are shown to the user; the finally block still closes the wait form.
                CMessageBox.Show(ex.Message);
            }
            finally
            {
                waitFrm.Close();
            }
        }
        /// <summary>
        /// 协进程的保存及打印方式
        /// </summary>
        public void PrintBil4Save(string pgm, string modId, string language, string bilNo)
        {
            // Prints one given bill with any program, template and language, without using the
            // constructor's bill list or the combo box. ISVIEW and ISPRINT are sent empty, the
            // report is loaded straight from GetAcReport, and no print status is checked.
            System.Data.DataTable dt_arptBil = new System.Data.DataTable("DT_BIL");
            dt_arptBil.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            DataRow dr = dt_arptBil.NewRow();
            dr["BIL_NO"] = bilNo;
            dt_arptBil.Rows.Add(dr);
            Dictionary<string, Object> paras = new Dictionary<string, object>();
            paras.Add("BIL_NO", dt_arptBil);
            paras.Add("ISVIEW", "");
            paras.Add("ISPRINT", "");
            CWaitingForm waitFrm = new CWaitingForm();
            waitFrm.SetTips(Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            waitFrm.Show(this);
            Application.DoEvents();
            try
            {
                Hashtable ht = (Hashtable)Priratec.RemotingManagement.Data.CPrintDataManager.GetAcReport("DrpPrt.rem", pgm, language, modId, paras);
                if (ht.Contains("ERROR"))
                {
                    CMessageBox.Show("The report does not exist");
                    return;
                }
                DataDynamics.ActiveReports.Document.Document BilDocument;
                foreach (DataRow dr1 in dt_arptBil.Rows)
                {
                    if (ht[dr1["BIL_NO"].ToString()] != null)
                    {
                        BilDocument = (DataDynamics.ActiveReports.Document.Document)ht[dr1["BIL_NO"].ToString()];
                        // The first argument is false, so no printer dialog is requested.
                        BilDocument.Print(false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
            finally
            {
                waitFrm.Close();
            }
        }
        /// <summary>
        /// 预览单据
        /// </summary>
        private void PreviewBil()
        {
            // Builds the same bill table as PrintBil but without any print-status filtering, then
            // opens CMPrintShow modally. It reads m_OwnerUserControl for Paras and AppUrl.
            if (strCK_NO.Length == 0)
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);
                return;
            }
            System.Data.DataTable dt_arptBil = new System.Data.DataTable("DT_BIL");
            dt_arptBil.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            if (this._offlineMode) dt_arptBil.ExtendedProperties["OFFLINE_MODE"] = "T";
            bool isMerge = false;
            if (strCK_NO.Length > 1)
                isMerge = true;
            else
                isMerge = false;
            if (!isMerge)
            {
                for (int i = 0; i <= strCK_NO.Length - 1; i++)
                {
                    DataRow dr = dt_arptBil.NewRow();
                    dr["BIL_NO"] = GetRealBilNo(strCK_NO[i].ToString());
                    dt_arptBil.Rows.Add(dr);
                }
            }
            else
            {
                // Merged preview: {A,B} becomes the single row "A;B".
                string CK_no = "";
                for (int i = 0; i <= strCK_NO.Length - 1; i++)
                {
                    if (CK_no.Length > 0)
                        CK_no += ";";
                    CK_no += GetRealBilNo(strCK_NO[i].ToString());
                }
                DataRow dr = dt_arptBil.NewRow();
                dr["BIL_NO"] = CK_no;
                dt_arptBil.Rows.Add(dr);
            }
            CWaitingForm waitFrm = new CWaitingForm();
            waitFrm.SetTips(Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            waitFrm.Show(this);
            Application.DoEvents();
            try
            {
                // Paras has the form "PGM|template|A;B". The final ';' is removed by TrimEnd.
                string ps = m_OwnerUserControl.PGM + "|" + this.lstMod.Text + "|";
                for (int i=0;i<=strCK_NO.Length-1;i++)
                {
                    ps = ps + GetRealBilNo(strCK_NO[i].ToString()) + ";";
                }
                CMPrintShow frmShow = new CMPrintShow(sPgm, this.lstMod.Text, _langId, dt_arptBil, isMerge, "1");
                frmShow.MaximizeBox = true;
                frmShow.WindowState = FormWindowState.Maximized;
                frmShow.Paras = ps.TrimEnd(';');
                frmShow.AppUrl = m_OwnerUserControl.AppUrl;
                // The wait form is closed before the modal ShowDialog, and the catch closes it on
                // failure, since there is no finally.
                waitFrm.Close();
                frmShow.ShowDialog(this);
            }
            catch (Exception ex)
            {
                waitFrm.Close();
                CMessageBox.Show(ex.Message);
            }
        }
        #region Private Method
        /// <summary>
        /// 单据名称
        /// </summary>
        private void SetAcInfo()
        {
            // Requests the "ModList" dataset of templates for sPgm. The SQL from GetBilListSql is
            // passed along with it.
            Dictionary<string, Object> paras = new Dictionary<string, object>();
            paras.Add("DataSetType", "ModList");
            paras.Add("PGM", sPgm);
            paras.Add("SqlString", GetBilListSql());
            
            string value = "REM_CN";
            // ZH-TW maps to language 1 and the REM_TW value column, and EN-US to 2 and REM_ENG.
            // Any other language sends _langId and keeps REM_CN.
            if (string.Compare(language, "ZH-TW", true) == 0)
            {
                paras["LANGUAGE"] = 1;
                value = "REM_TW";
            }
            else if (string.Compare(language, "EN-US", true) == 0)
            {
                paras["LANGUAGE"] = 2;
                value = "REM_ENG";
            }
            else
            {
                paras["LANGUAGE"] = _langId;
            }
            Priratec.Common.CommonVar.PriratecDataSet rds1 = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", paras);
            System.Data.DataTable Mods_dt = rds1.Tables[0];

            // DisplayMember is MOD_ID, so lstMod.Text is the template ID used for every report
            // call.
            this.lstMod.DataSource = Mods_dt;
            lstMod.DisplayMember = "MOD_ID";
            lstMod.ValueMember = value;
            lstMod.Refresh();
            // Called by hand so that btnCustomDesign matches the first bound row.
            this.lstMod_SelectedIndexChanged(this, EventArgs.Empty);

            // ACMOD gives a preferred template. It is matched against trimmed MOD_IDs; with no
            // match the first row is chosen, or -1 when the list is empty.
            if (rds1.Tables.Contains("ACMOD") && rds1.Tables["ACMOD"].Rows.Count > 0 && rds1.Tables["ACMOD"].Rows[0]["MOD"] != DBNull.Value)
            {
                string mod = rds1.Tables["ACMOD"].Rows[0]["MOD"].ToString();
                int i;
                bool hasRec = false;
                for (i = 0; i < Mods_dt.Rows.Count; i++)
                {
                    if (Mods_dt.Rows[i]["MOD_ID"].ToString().Trim() == mod.Trim())
                    {
                        hasRec = true;
                        break;
                    }
                }
                if (!hasRec)
                {
                    if (Mods_dt.Rows.Count > 0) i = 0;
                    else i = -1;
                }
                this.lstMod.SelectedIndex = i;
            }
            // When the service returns CTRL_USR_PRT and the owner's bill has an empty CHK_MAN, the
            // customer lookup below is skipped.
            if (rds1.ExtendedProperties.ContainsKey("CTRL_USR_PRT") && m_ChkMan == 1)
            {
                return;
            }
            if (!String.IsNullOrEmpty(sPrintNo))
            {

                string condi = "";
                if (!String.IsNullOrEmpty(_cusNoField))
                {
                    // Builds a tab plus the customer name found for _cusNo in the local CUST
                    // table; without a match it stays just the tab.
                    condi = "\t";
                    DataRow dr = this.DataAssistant.LocalDataAssistant("CUST").Find(_cusNo);
                    if (dr != null)
                    {
                        condi += dr["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 取得编号字段的资料
        /// </summary>
        private DataTable GetBilList()
        {
            // Same service choice as SetAcInfo, but with the "BilList" dataset type; returns its
            // first table.
            Dictionary<string, Object> paras = new Dictionary<string, object>();
            paras.Add("DataSetType", "BilList");
            paras.Add("SqlString", GetBilListSql());
            Priratec.Common.CommonVar.PriratecDataSet rds1 = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", paras);
            return rds1.Tables[0];
        }
        /// <summary>
        /// 编号字段的查询语句
        /// </summary>
        /// <returns></returns>
        private string GetBilListSql()
        {
            // Builds the bill-number query and returns it with " ORDER BY" on the bill-number
            // field appended.
            string sql = "";
            //要打印的表
            ArptHelper.ArptBil arptBil = ArptHelper.GetBilSettings(sPgm);
            string billTable = arptBil.Bil_Table;
            string tableId_Field = arptBil.Bil_ID_Field;
            string tableId_Value = arptBil.Bil_ID_Value;
            // Side effect: sets the shared sBilNo field that both the query and the ORDER BY use.
            sBilNo = arptBil.Bil_No_Field;
            string dateField = arptBil.Bil_DD_Field;

            string custNo_Sql = "";

            if (!String.IsNullOrEmpty(_cusNoField))
            {
                // Adds a CUS_NAME column read from CUST through the bill table's customer field.
                custNo_Sql = string.Format(",(SELECT TOP 1 NAME FROM CUST WHERE CUST.CUS_NO={0}.{1}) AS CUS_NAME", billTable, _cusNoField);
            }

            sql = "SELECT " + sBilNo + custNo_Sql + " FROM " + billTable + " WHERE 1=1 ";
            if (!String.IsNullOrEmpty(otherWhere))
            {
                sql += otherWhere;
            }

            // Extra filters apply only when the bill table is not AREP (compared
            // case-insensitively) and a date field is configured.
            if (string.Compare(billTable, "AREP",
                true) != 0 && !String.IsNullOrEmpty(dateField))
            {
                // For MF_TJ the filter is the audit flag, and only when _audFlag is exactly "T";
                // the bill-ID filter is not applied.
                if (string.CompareOrdinal(billTable, "MF_TJ") == 0)
                {
                    if (string.CompareOrdinal(_audFlag, "T") == 0)
                    {
                        sql += " AND ISNULL(AUD_FLAG,'F')='T'";
                    }
                }
                else
                {
                    //打印单号条件
                    if (!String.IsNullOrEmpty(tableId_Field) && !String.IsNullOrEmpty(tableId_Value))
                    {
                        // A comma list becomes an IN list, e.g. "SA,SB" gives IN ('SA','SB').
                        sql += " AND " + tableId_Field + " IN ('" + tableId_Value.Replace(",", "','") + "')";
                    }
                }
            }
            // Offline mode returns the raw SQL; online the text goes through Report.rem with the
            // user ID, table and program, and the ORDER BY is added to whatever string comes back.
            if (this._offlineMode) return sql + " ORDER BY " + sBilNo;
            Dictionary<string, Object> paraDic = new Dictionary<string, Object>();
            paraDic["STRING_TYPE"] = "SQL_STRING";
            paraDic["USR_PRT"] = Priratec.Global.LoginUserHelper.USERID;
            paraDic["SQL_STRING"] = sql;
            paraDic["TAB_NAME"] = billTable;
            paraDic["PGM"] = sPgm;
            return Priratec.RemotingManagement.Data.CStringDataManager.GetString("Report.rem", paraDic)
                + " ORDER BY " + sBilNo;
        }
        /// <summary>
        /// 是否已经打印
        /// </summary>
        /// <param name="bilNo"></param>
        /// <returns></returns>
        private bool GetIsPrinted(string bilNo)
        {
            // Returns true only when the server reports PRT_SW as "Y" and the print-control string
            // contains this bill type's ID value. In every other case it returns false.
            bool canPrint = true;
            ArptHelper.ArptBil arptBil = ArptHelper.GetBilSettings(sPgm);
            string billTable = arptBil.Bil_Table;
            string tableId_Field = arptBil.Bil_ID_Field;
            string tableId_Value = arptBil.Bil_ID_Value;
            sBilNo = arptBil.Bil_No_Field;
            string dateField = arptBil.Bil_DD_Field;


            // Example: bill O'1 gives "... AND <no field> = 'O''1'", with the quote doubled.
            // Without ID settings the first condition is "1=1".
            string sql = "SELECT PRT_SW," + sBilNo + " FROM " + billTable + " WHERE   " + (string.IsNullOrEmpty(tableId_Field) || string.IsNullOrEmpty(tableId_Value) ? "1=1" : tableId_Field +
                " IN ('" + tableId_Value.Replace(",", "','") + "')") + " AND " + sBilNo + "  = '" + (bilNo ?? "").Replace("'", "''") + "'";
            Dictionary<string, Object> paraDic = new Dictionary<string, Object>();
            paraDic["STRING_TYPE"] = "GetPrintSw";
            paraDic["USR_PRT"] = Priratec.Global.LoginUserHelper.USERID;
            paraDic["SQL_STRING"] = sql;
            string isPrinted = Priratec.RemotingManagement.Data.CStringDataManager.GetString("Report.rem", paraDic);
            // Fetches the user's print-control string from Report.rem on every call, so each bill
            // checked in btnPrint_Click makes two remote requests.
            string ctrlPrint = GetCtrlPrint();

            // A substring test; an empty ID value matches any non-null string, because IndexOf("")
            // returns 0.
            if (ctrlPrint != null && ctrlPrint.IndexOf(tableId_Value) >= 0)
                canPrint = false;

            if (isPrinted == "Y" && !canPrint)
                return true;
            return false;
        }
        /// <summary>
        /// 获取允许打印的单别
        /// </summary>
        /// <returns></returns>
        string GetCtrlPrint()
        {
            // Asks Report.rem for the current user's print-control string; GetIsPrinted searches
            // it for the bill-type ID.
            Dictionary<string, Object> paraDic = new Dictionary<string, Object>();
            paraDic["STRING_TYPE"] = "GetCtrlPrint";
            paraDic["USR_PRT"] = Priratec.Global.LoginUserHelper.USERID;
            return Priratec.RemotingManagement.Data.CStringDataManager.GetString("Report.rem", paraDic);
        }
        #endregion

        /// <summary>
        /// Builds the layout. chkPrinterSetting starts checked, so the printer dialog is off by
        /// default. Enter triggers btnPrint through AcceptButton and Escape triggers btnClose
        /// through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPrintMng5));
            this.pnlTop = new Priratec.Windows.Forms.CPanel();
            this.pnlBilInfo = new Priratec.Windows.Forms.CPanel();
            this.gbxSearch = new Priratec.Windows.Forms.CGroupBox();
            this.cTabControl1 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.chkPrinterSetting = new Priratec.Windows.Forms.CCheckBox();
            this.pnlCtrl = new Priratec.Windows.Forms.CPanel();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnPrint = new Priratec.Windows.Forms.CButtonXP();
            this.btnView = new Priratec.Windows.Forms.CButtonXP();
            this.pnlMiddle = new Priratec.Windows.Forms.CPanel();
            this.gbxBilInfo = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labAcId = new Priratec.Windows.Forms.CLabel();
            this.btnCustomDesign = new Priratec.Windows.Forms.CButtonXP();
            this.lstMod = new Priratec.Windows.Forms.CComboBox();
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
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Controls.Add(this.pnlBilInfo);
            this.pnlTop.Controls.Add(this.pnlCtrl);
            this.pnlTop.Controls.Add(this.pnlMiddle);
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlBilInfo
            // 
            this.pnlBilInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.pnlBilInfo, "pnlBilInfo");
            this.pnlBilInfo.Controls.Add(this.gbxSearch);
            this.pnlBilInfo.Name = "pnlBilInfo";
            // 
            // gbxSearch
            // 
            resources.ApplyResources(this.gbxSearch, "gbxSearch");
            this.gbxSearch.Controls.Add(this.cTabControl1);
            this.gbxSearch.Name = "gbxSearch";
            this.gbxSearch.TabStop = false;
            // 
            // cTabControl1
            // 
            resources.ApplyResources(this.cTabControl1, "cTabControl1");
            this.cTabControl1.Controls.Add(this.tabPage1);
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
            // pnlCtrl
            // 
            this.pnlCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlCtrl.Controls.Add(this.btnClose);
            this.pnlCtrl.Controls.Add(this.btnPrint);
            this.pnlCtrl.Controls.Add(this.btnView);
            resources.ApplyResources(this.pnlCtrl, "pnlCtrl");
            this.pnlCtrl.Name = "pnlCtrl";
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
            this.btnPrint.BtnStyle = XPStyle.XpSp2;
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
            resources.ApplyResources(this.pnlMiddle, "pnlMiddle");
            this.pnlMiddle.Controls.Add(this.gbxBilInfo);
            this.pnlMiddle.Name = "pnlMiddle";
            // 
            // gbxBilInfo
            // 
            resources.ApplyResources(this.gbxBilInfo, "gbxBilInfo");
            this.gbxBilInfo.Controls.Add(this.tableLayoutPanel1);
            this.gbxBilInfo.Name = "gbxBilInfo";
            this.gbxBilInfo.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labAcId, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCustomDesign, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstMod, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
            // CMPrintMng5
            // 
            this.AcceptButton = this.btnPrint;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "CMPrintMng5";
            this.Load += new System.EventHandler(this.CMPrintMng_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlBilInfo.ResumeLayout(false);
            this.gbxSearch.ResumeLayout(false);
            this.cTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.pnlCtrl.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.gbxBilInfo.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);

        }

        private void btnCustomDesign_Click(object sender, EventArgs e)
        {
            // Tells the owner control to open SYSAREDITOR for "PGM;template". Setting DialogResult
            // to Ignore closes the dialog when it is shown modally, and the caller can act on that
            // value.
            m_OwnerUserControl.OutputPGM = "SYSAREDITOR";
            m_OwnerUserControl.OutputParameters = m_OwnerUserControl.PGM + ";" + lstMod.Text;
            this.DialogResult = DialogResult.Ignore;
        }

        private void CMPrintMng_Load(object sender, EventArgs e)
        {

        }

        public void btnEmail_Click(object sender, EventArgs e)
        {
        }
        void SetDefaultPath()
        {
        }
        private void btnGetPath_Click(object sender, EventArgs e)
        {
        }
        private void btnExport_Click(object sender, EventArgs e)
        {
        }
    }
}
