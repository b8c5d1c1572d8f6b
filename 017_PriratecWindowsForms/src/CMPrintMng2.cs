/*
 * Shows a dialog that lists bill numbers for one program and lets the user pick a report layout.
 * From there it previews, prints, e-mails or exports the selected bills. A constructor stores the
 * program code and any preloaded bill numbers and reads that program's bill settings. It then
 * fills the layout combo and the bill list through SetAcInfo and sets the export folder. Searching
 * rebuilds the list from SQL text made by GetBilListSql. Each action strips list items back to
 * bill numbers with GetRealBilNo and packs them into a one-column DT_BIL table, with one row per
 * bill or one semicolon-joined row when merging, which goes to the report services with
 * lstMod.Text and _langId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using static Priratec.Global.CompHelper;
using Priratec.RemotingManagement.Data;
using System.Collections;
using System.IO;
using Priratec.Common.CommonHelper;
using GrapeCity.ActiveReports.Rendering.IO;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CMPrintMng 的摘要描述。
    /// </summary>
    public class CMPrintMng2 : CMForm
    {
        private CGroupBox gbxBilInfo;
        private CLabel labAcId;
        private CLabel labAcRem;
        private CGroupBox gbxSearch;
        private CButtonXP btnSearch;
        private CLabel cLabel1;
        private CButtonXP btnPrint;
        private CButtonXP btnView;
        private CCheckBox chkPtnSw;
        private CTextBox txtAcRem;
        private CDateTimePicker txtEndDate;
        private CDateTimePicker txtBeginDate;
        private CPanel pnlTop;
        private CPanel pnlMiddle;
        private CPanel pnlBilInfo;
        private CPanel pnlSearch;
        private CPanel pnlCtrl;
        private CButtonXP btnClose;
        public CComboBox lstMod;
        private CButtonXP btnCustomDesign;
        private System.Windows.Forms.PrintDialog printDialog1;
        private CCheckBox chkPrinterSetting;
        /// <summary>
        /// Language id from LanguageHelper, passed to every report request; SetAcInfo also sends it
        /// as LANGUAGE when the culture is neither ZH-TW nor EN-US.
        /// </summary>
        private string _langId;
        /// <summary>
        /// Confirmation state taken from the owner's edit data: 0 when no table has a CHK_MAN
        /// column with rows, 1 when that column is empty in the first such row, 2 when it holds a
        /// value. Only 1 has an effect: together with CTRL_USR_PRT from the server it stops
        /// SetAcInfo from preloading bill numbers.
        /// </summary>
        private int m_ChkMan = 0;

        /// <summary>
        /// Read only by GetBilListSql, and only for the MF_TJ table, where "T" adds the AUD_FLAG =
        /// 'T' filter.
        /// </summary>
        public string _audFlag = "F";//標記是不是紡織業
        /// <summary>
        /// Customer number from the owner's CUS_NO column; used to look up the name shown beside
        /// the preloaded bill, and passed to the e-mail dialog when only that bill is selected.
        /// </summary>
        public string _cusNo = "";
        /// <summary>
        /// Customer column of the bill table. When non-empty, GetBilListSql adds a CUS_NAME column,
        /// list items become "number&lt;TAB&gt;name", and GetRealBilNo cuts the name off again.
        /// </summary>
        private string _cusNoField = "";

        /// <summary>
        /// Appended verbatim after "WHERE 1=1 " in GetBilListSql, so any text set here has to begin
        /// with its own AND.
        /// </summary>
        private string m_otherWhere; //用來加入條件

        public string otherWhere
        {
            get { return this.m_otherWhere; }
            set { this.m_otherWhere = value; }
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CCheckBox chkMergeBil;
        private CButtonXP btnEmail;
        private CTabControl cTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private CPanel cPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private CPanel cPanel2;
        private CListBox lstBilNo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private CLabel cLabel2;
        private CTextBox txtFilePath;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private CCheckBox cCheckBox1;
        private CLabel cLabel3;
        private CTextBox cTextBox2;
        private CButtonXP btnGetPath;
        private CLabel cLabel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private CButtonXP btnExport;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private CCheckBox cbOpen;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private CLabel cLabel5;
        private CRadioButton cbWord;
        private CRadioButton cbExcel;
        private CRadioButton cbPdf;
        /// <summary>
        /// Copied from the owner control; switches the data service to the local ArptSvc, marks
        /// DT_BIL with OFFLINE_MODE, and skips the server-side rewrite of the bill-list SQL.
        /// </summary>
        private bool _offlineMode = false;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Program code used for every settings lookup and report request.
        /// </summary>
        private string sPgm = "";
        private string language = "";
        /// <summary>
        /// Bill-number column name; overwritten by GetBilListSql and GetIsPrinted each time they
        /// read the bill settings.
        /// </summary>
        private string sBilNo = "";
        /// <summary>
        /// Single bill number given to a constructor; preloaded into the list and compared with the
        /// selection when e-mailing.
        /// </summary>
        private string sPrintNo = "";

        /// <summary>
        /// 讓使用者選擇打印的單據
        /// </summary>
        /// <param name="Pgm">程式代號</param>
        /// <param name="bilNo">單據號碼</param>
        public CMPrintMng2(string Pgm, string bilNo)
        {
            //
            // Windows 窗體設計師支援所必需的
            //
            InitializeComponent();
            // This constructor has no owner control, so m_ChkMan stays 0 and _cusNo is still empty
            // when SetAcInfo runs here. PreviewBil, btnEmail_Click and btnCustomDesign_Click read
            // m_OwnerUserControl, so they depend on OwnerUserControl being set by the caller.
            sPgm = Pgm;
            sPrintNo = bilNo;

            GetLanguage();

            // A non-empty Cus_No_Field must be stored before SetAcInfo, which builds both the list
            // SQL and the preloaded item format from it.
            ArptHelper.ArptBil deBil = ArptHelper.GetBilSettings(sPgm);

            if (!string.IsNullOrEmpty(deBil.Cus_No_Field))
            {
                _cusNoField = deBil.Cus_No_Field;
            }
            // SetAcInfo binds the layouts, then fills the bill list; SetDefaultPath only seeds the
            // export folder.
            this.SetAcInfo();
            this.SetDefaultPath();
        }

        /// <summary>
        /// Constructor used from a program screen: takes the program code, offline flag,
        /// confirmation state and customer values from the owner's edit data, and shows the
        /// custom-design button. With a null owner it only shows a message, and SetAcInfo is never
        /// called, so both lists stay empty.
        /// </summary>
        public CMPrintMng2(CUserControl usc, string bilNo)
        {
            //
            // Windows 窗體設計師支援所必需的
            //
            InitializeComponent();
            if (usc != null)
            {
                _offlineMode = usc.OfflineMode;
                this.btnCustomDesign.Visible = true;

                m_OwnerUserControl = usc;
                sPgm = usc.PGM;
                sPrintNo = bilNo;                
                GetLanguage();
                m_ChkMan = 0;
                // The first table that has a CHK_MAN column and at least one row decides m_ChkMan;
                // later tables are not examined.
                if (usc.KeyControl != null && usc.KeyControl.EditDataSet != null && usc.KeyControl.EditDataSet.Tables.Count > 0)
                {
                    foreach (DataTable tal in usc.KeyControl.EditDataSet.Tables)
                    {
                        if (tal.Columns.Contains("CHK_MAN") && tal.Rows.Count > 0)
                        {
                            m_ChkMan = 2;
                            if (!string.IsNullOrEmpty(tal.Rows[0]["CHK_MAN"].ToString()))
                            {
                                //已确认 ，默认：不控制  
                                break;
                            }
                            m_ChkMan = 1;
                            break;
                        }
                    }
                    // Separately, the first table with CHK_MAN, CUS_NO and rows switches the
                    // customer column to CUS_NO and, if its first row has a value, stores that
                    // value in _cusNo.
                    foreach (DataTable tal in usc.KeyControl.EditDataSet.Tables)
                    {
                        if (tal.Columns.Contains("CHK_MAN") && tal.Columns.Contains("CUS_NO") && tal.Rows.Count > 0)
                        {
                            _cusNoField = "CUS_NO";
                            if (string.IsNullOrEmpty(tal.Rows[0]["CUS_NO"].ToString()))
                            {
                                //未指定客户不处理
                                break;
                            }
                            _cusNo = tal.Rows[0]["CUS_NO"].ToString();
                            break;
                        }
                    }
                }

                ArptHelper.ArptBil deBil = ArptHelper.GetBilSettings(sPgm);

                // The bill settings override the CUS_NO choice made from the edit data.
                if (!string.IsNullOrEmpty(deBil.Cus_No_Field))
                {
                    _cusNoField = deBil.Cus_No_Field;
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
        /// Constructor for several bill numbers: they go into sPrintNos, which SetAcInfo appends to
        /// the list as given, selecting the first item.
        /// </summary>
        public CMPrintMng2(string pgm, string[] bilNos)
        {
            InitializeComponent();
            sPgm = pgm;
            sPrintNos = bilNos;
            GetLanguage();

            ArptHelper.ArptBil deBil = ArptHelper.GetBilSettings(sPgm);

            if (!string.IsNullOrEmpty(deBil.Cus_No_Field))
            {
                _cusNoField = deBil.Cus_No_Field;
            }
            this.SetAcInfo();
            this.SetDefaultPath();
        }

        /// <summary>
        /// 清除任何使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the read-only description box in step with the layout combo; SelectedValue is the
        /// REM column chosen by language in SetAcInfo. The custom-design button is enabled only
        /// when the row whose MOD_ID equals the shown text has an empty OBJECTURI.
        /// </summary>
        private void lstMod_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lstMod.SelectedValue == null)
                txtAcRem.Text = "";
            else
                txtAcRem.Text = lstMod.SelectedValue.ToString();

            //按鈕自定義報表頁籤項目判斷
            DataTable dttempo = lstMod.DataSource as DataTable;
            if (dttempo != null)
            {
                DataRow[] dr = dttempo.Select(string.Format("MOD_ID='{0}'", lstMod.Text));
                if (dr.Length > 0)
                {
                    btnCustomDesign.Enabled = string.IsNullOrEmpty(dr[0]["OBJECTURI"].ToString());
                }
            }
        }

        // search
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // A result with more than one column carries the customer name from GetBilListSql, so
            // the item becomes "number<TAB>name", the form GetRealBilNo undoes; a one-column
            // result gives bare numbers. The first item is selected afterwards so a following
            // print or preview acts on at least one bill.
            DataTable dt;
            dt = GetBilList();
            lstBilNo.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                if (dt.Columns.Count > 1)
                {
                    lstBilNo.Items.Add(dr[0].ToString() + "\t" + dr[1]);
                }
                else
                {
                    lstBilNo.Items.Add(dr[0].ToString());
                }
            }
            if (lstBilNo.Items.Count > 0)
                lstBilNo.SelectedIndex = 0;
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnView_Click(object sender, System.EventArgs e)
        {
            // Nothing happens while no layout is selected.
            if (lstMod.SelectedIndex < 0)
            {
                return;
            }
            // The new STA thread only marshals PreviewBil back onto the form's UI thread through
            // Invoke, so the report work still runs on the UI thread; the click handler returns at
            // once and the worker thread waits until PreviewBil finishes.
            Thread t = new Thread(new ThreadStart(delegate { this.Invoke(new MethodInvoker(this.PreviewBil)); }));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>
        /// 列印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            //判断是否允许重复打印
            bool flag = true;
            // Stops at the first selected bill that GetIsPrinted reports as printed under print
            // control, shows COMMON.MSG.CTRL_PRT and prints nothing.
            for (int i = 0; i < lstBilNo.SelectedItems.Count; i++)
            {
                if (GetIsPrinted(GetRealBilNo(lstBilNo.SelectedItems[i].ToString())))
                {
                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["COMMON.MSG.CTRL_PRT"]);
                    flag = false;
                    break;
                }

            }
            if (!flag)
                return;
            // HasPrint becomes true once this check passes, before the layout test below and
            // before PrintBil makes its own checks.
            bHasPrint = true;
            if (lstMod.SelectedIndex < 0)
            {
                return;
            }
            // Same Invoke pattern as preview: PrintBil runs on the UI thread.
            Thread t = new Thread(new ThreadStart(delegate { this.Invoke(new MethodInvoker(this.PrintBil)); }));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>
        /// Set by btnPrint_Click after its already-printed check; callers read it through HasPrint.
        /// </summary>
        private bool bHasPrint = false;
        /// <summary>
        /// Bill numbers from the array constructor; null for the other constructors.
        /// </summary>
        private string[] sPrintNos;

        public bool HasPrint
        {
            get { return this.bHasPrint; }
        }

        /// <summary>
        /// Owner screen; supplies PGM and AppUrl for preview and e-mail and receives the output
        /// program and parameters from the custom-design button.
        /// </summary>
        private CUserControl m_OwnerUserControl;

        public CUserControl OwnerUserControl
        {
            get { return this.m_OwnerUserControl; }
            set { this.m_OwnerUserControl = value; }
        }

        /// <summary>
        /// When true, GetBilListSql shows chkPtnSw and filters on PRT_SW; when false, it hides the
        /// box and lists bills whatever their PRT_SW.
        /// </summary>
        private bool m_IsPrintLog = true;

        public bool IsPrintLog
        {
            get { return this.m_IsPrintLog; }
            set { this.m_IsPrintLog = value; }
        }

        /// <summary>
        /// Write-only shortcut to chkPrinterSetting, whose inverse is the first argument of each
        /// Print call in PrintBil.
        /// </summary>
        public bool SetDefaultPrinter
        {
            set { this.chkPrinterSetting.Checked = value; }
        }

        /// <summary>
        /// 获取真正的单据号码
        /// </summary>
        /// <returns></returns>
        private string GetRealBilNo(string bilNo)
        {
            // Trims the list text and, only when a customer column is in use, drops everything
            // from the last tab on: "SO001\tName" yields "SO001". A preloaded item with no
            // customer name ends in a tab, which Trim already removes.
            bilNo = bilNo.Trim();

            if (!string.IsNullOrEmpty(_cusNoField))
            {
                int iIndexSplit = bilNo.LastIndexOf("\t");

                if (iIndexSplit >= 0)
                {
                    bilNo = bilNo.Substring(0, iIndexSplit);
                }
            }
            return bilNo;
        }

        /// <summary>
        /// 得到當前語系
        /// </summary>
        private void GetLanguage()
        {
            // language holds the upper-cased culture name that SetAcInfo compares with ZH-TW and
            // EN-US; _langId is what the report calls receive.
            string sPg = LanguageHelper.CurrentLanguage.ToUpper();
            language = sPg;

            _langId = LanguageHelper.CurrentLangID;
        }

        /// <summary>
        /// 打印
        /// </summary>
        public void PrintBil()
        {
            // Runs on the UI thread through btnPrint_Click's Invoke, so it shows message boxes and
            // the waiting form directly.
            if (this.lstBilNo.SelectedItems.Count == 0)
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);
                return;
            }

            string sPrinted = "";
            #region 设置属性

            ArptHelper.ArptBil deBil = ArptHelper.GetBilSettings(sPgm);

            string bilTable = deBil.Bil_Table;
            string sBilNoField = deBil.Bil_No_Field;
            // Print-status column checked by CommonHelper.HasPrint for each selected bill.
            string prtSwFiel = "PRT_SW";

            DataRow dr;
            DataTable deParas = new DataTable("DT_BIL");
            deParas.Columns.Add(new DataColumn("BIL_NO", typeof(string)));

            if (this._offlineMode)
            {
                deParas.ExtendedProperties["OFFLINE_MODE"] = "T";
            }

            // The extended properties carry the bill table, id field, id value and number field
            // inside the DT_BIL table, so the report side receives them together with the bill
            // numbers.
            deParas.ExtendedProperties["BIL_TABLE"] = deBil.Bil_Table;
            deParas.ExtendedProperties["BIL_ID_FIELD"] = deBil.Bil_ID_Field;
            deParas.ExtendedProperties["BIL_ID_VALUE"] = deBil.Bil_ID_Value;
            deParas.ExtendedProperties["BIL_NO_FIELD"] = deBil.Bil_No_Field;

            // Merge mode builds one row whose BIL_NO joins the unprinted numbers with ';', e.g.
            // bills A and B give "A;B"; bills already printed go to sPrinted instead.
            if (this.chkMergeBil.Checked)
            {
                string lstIncluded = "";
                for (int i = 0; i < this.lstBilNo.SelectedItems.Count; i++)
                {
                    bool IsPrint = CommonHelper.HasPrint(deBil.Bil_ID_Value, sBilNoField, GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString()), bilTable, prtSwFiel);
                    if (IsPrint)
                    {
                        if (sPrinted.Length > 0)
                        {
                            sPrinted = sPrinted + ";";
                        }
                        sPrinted = sPrinted + GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString());
                    }
                    else
                    {
                        if (lstIncluded.Length > 0)
                        {
                            lstIncluded = lstIncluded + ";";
                        }
                        lstIncluded = lstIncluded + GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString());
                    }
                }
                dr = deParas.NewRow();
                dr["BIL_NO"] = lstIncluded;
                deParas.Rows.Add(dr);
            }
            else
            {
                // Otherwise each unprinted bill gets its own row, so one document per bill is
                // expected back.
                for (int i = 0; i < this.lstBilNo.SelectedItems.Count; i++)
                {
                    bool IsPrint = CommonHelper.HasPrint(deBil.Bil_ID_Value, sBilNoField, GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString()), bilTable, prtSwFiel);
                    if (IsPrint)
                    {
                        if (sPrinted.Length > 0)
                        {
                            sPrinted = sPrinted + ";";
                        }
                        sPrinted = sPrinted + GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString());
                    }
                    else
                    {
                        dr = deParas.NewRow();
                        dr["BIL_NO"] = GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString());
                        deParas.Rows.Add(dr);
                    }
                }
            }

            // If even one selected bill is already printed, the whole job stops and lists those
            // numbers, e.g. "A;C"; the rows built above are discarded.
            if (!string.IsNullOrEmpty(sPrinted))
            {
                CMessageBox.Show("单据[" + sPrinted + "]已打印过");
                return;
            }

            #endregion
            // ISMERGE becomes "T" or "F": Checked.ToString() gives "True" or "False", which is
            // upper-cased and cut to its first letter.
            Dictionary<string, object> Paras = new Dictionary<string, object>();
            Paras.Add("BIL_NO", deParas);
            Paras.Add("ISPRINT", "T"); //打印报表
            Paras.Add("ISVIEW", "T");
            Paras.Add("ISMERGE", this.chkMergeBil.Checked.ToString().ToUpper().Substring(0, 1));
            // DoEvents paints the waiting form before the blocking report request; finally closes
            // it on every path.
            CWaitingForm CC = new CWaitingForm();
            CC.SetTips(Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            CC.Show(this);
            Application.DoEvents();

            try
            {
                Hashtable ht;
                Hashtable htNext = new Hashtable();

                // Program DRPIM with layout 05 is printed as layouts 01 and 02 together, both
                // requested with language "0". In every other case htNext stays an empty table, so
                // its ERROR test is false and its lookups below return null.
                if (sPgm == "DRPIM" && lstMod.Text == "05")
                {
                    ht = CommonHelper.GetPrintDoc(deParas, sPgm, "01", "0", Paras);
                    htNext = CommonHelper.GetPrintDoc(deParas, sPgm, "02", "0", Paras);
                }
                else
                {
                    ht = CommonHelper.GetPrintDoc(deParas, sPgm, this.lstMod.Text, this._langId, Paras);
                }

                // A table containing the key ERROR means the report could not be produced; nothing
                // is printed and GetAcReport is not called.
                if (ht.Contains("ERROR") || htNext.Contains("ERROR"))
                {
                    CMessageBox.Show("The report does not exist");
                }
                else
                {
                    //call up to add print log
                    Dictionary<string, object> paras = new Dictionary<string, object>();
                    paras.Add("BIL_NO", deParas);
                    paras.Add("ISPRINT", "T");
                    CPrintDataManager.GetAcReport("DrpPrt.rem", sPgm, this._langId, lstMod.Text, paras);

                    DataDynamics.ActiveReports.Document.Document doc;
                    // Documents are keyed by each row's BIL_NO text, so in merge mode the joined
                    // string is the key; rows without a document are skipped.
                    for (int i = 0; i < deParas.Rows.Count; i++)
                    {
                        if (ht[deParas.Rows[i]["BIL_NO"].ToString()] != null)
                        {
                            doc = (DataDynamics.ActiveReports.Document.Document)ht[deParas.Rows[i]["BIL_NO"].ToString()];
                            // The first argument is the inverse of chkPrinterSetting, which the
                            // designer checks by default.
                            doc.Print(!chkPrinterSetting.Checked, true, false);
                        }
                        if (htNext[deParas.Rows[i]["BIL_NO"].ToString()] != null)
                        {
                            doc = (DataDynamics.ActiveReports.Document.Document)htNext[deParas.Rows[i]["BIL_NO"].ToString()];
                            doc.Print(!chkPrinterSetting.Checked, true, false);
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
                CC.Close();
            }
        }

        /// <summary>
        /// Prints one given bill without using the list, the already-printed check or the DRPIM
        /// special case, with ISVIEW and ISPRINT blank. The document comes straight from
        /// CPrintDataManager.GetAcReport for the given program, layout and language, and a result
        /// containing ERROR only shows a message.
        /// </summary>
        public void PrintBil4Save(string pgm, string modId, string language, string bilNo)
        {
            DataRow dr;
            DataTable deParas = new DataTable("DT_BIL");
            deParas.Columns.Add(new DataColumn("BIL_NO", typeof(string)));

            dr = deParas.NewRow();
            dr["BIL_NO"] = bilNo;
            deParas.Rows.Add(dr);

            Dictionary<string, object> Paras = new Dictionary<string, object>();
            Paras.Add("BIL_NO", deParas);
            Paras.Add("ISVIEW", "");
            Paras.Add("ISPRINT", ""); //单档保存时预览，不别列印报表
            CWaitingForm CC = new CWaitingForm();
            CC.SetTips(Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            CC.Show(this);
            Application.DoEvents();

            try
            {
                Hashtable ht = (Hashtable)CPrintDataManager.GetAcReport("DrpPrt.rem", pgm, language, modId, Paras);

                if (ht.Contains("ERROR"))
                {
                    CMessageBox.Show("The report does not exist");
                }
                else
                {
                    #region 列印
                    DataDynamics.ActiveReports.Document.Document doc;
                    for (int i = 0; i < deParas.Rows.Count; i++)
                    {
                        if (ht[deParas.Rows[i]["BIL_NO"].ToString()] != null)
                        {
                            doc = (DataDynamics.ActiveReports.Document.Document)ht[deParas.Rows[i]["BIL_NO"].ToString()];
                            doc.Print(false, true);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
            finally
            {
                CC.Close();
            }
        }

        private string Type_id = "";

        /// <summary>
        /// Builds the same DT_BIL table as PrintBil but without the already-printed filter, so
        /// printed bills can still be previewed, then opens CMPrintShow maximised as a modal child
        /// of this form.
        /// </summary>
        private void PreviewBil()
        {
            if (this.lstBilNo.SelectedItems.Count == 0)
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);
                return;
            }

            DataTable deParas = new DataTable("DT_BIL");
            deParas.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            if (_offlineMode)
                deParas.ExtendedProperties["OFFLINE_MODE"] = "T";

            DataRow dr;
            if (this.chkMergeBil.Checked)
            {
                string lstIncluded = "";
                for (int i = 0; i < this.lstBilNo.SelectedItems.Count; i++)
                {
                    if (lstIncluded.Length > 0)
                    {
                        lstIncluded = lstIncluded + ";";
                    }
                    lstIncluded = lstIncluded + GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString());
                }
                dr = deParas.NewRow();
                dr["BIL_NO"] = lstIncluded;
                deParas.Rows.Add(dr);
            }
            else
            {
                for (int i = 0; i < this.lstBilNo.SelectedItems.Count; i++)
                {
                    dr = deParas.NewRow();
                    dr["BIL_NO"] = GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString());
                    deParas.Rows.Add(dr);
                }
            }

            CWaitingForm CC = new CWaitingForm();
            CC.SetTips(Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            CC.Show(this);
            Application.DoEvents();

            try
            {
                // pars packs program, layout and bills as "PGM|layout|A;B;" and the trailing ';'
                // is trimmed before use, e.g. "SO|01|A;B". It reads PGM and AppUrl from
                // m_OwnerUserControl.
                string pars = m_OwnerUserControl.PGM + "|" + lstMod.Text + "|";
                for (int i = 0; i < this.lstBilNo.SelectedItems.Count; i++)
                {
                    pars += GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString()) + ";";
                }
                CMPrintShow DC = new CMPrintShow(sPgm, this.lstMod.Text, this._langId, deParas, this.chkMergeBil.Checked, "1");
                DC.MaximizeBox = true;
                DC.WindowState = FormWindowState.Maximized;
                DC.Paras = pars.TrimEnd(';');
                DC.AppUrl = this.m_OwnerUserControl.AppUrl;
                // The waiting form closes before ShowDialog so it is gone while the preview is
                // open; the catch closes it as well because there is no finally block here.
                CC.Close();
                DC.ShowDialog(this);
            }
            catch (Exception e)
            {
                CC.Close();
                CMessageBox.Show(e.Message);
            }
        }


        /// <summary>
        /// 設置列印格式及單據清單
        /// </summary>
        private void SetAcInfo()
        {
            // Asks the report service, the local ArptSvc offline or DrpPrt.rem otherwise, for the
            // layouts of sPgm, sending the current bill-list SQL along. It then binds them to
            // lstMod and seeds the search dates and preloaded bills.
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("DataSetType", "ModList");
            paras.Add("PGM", sPgm);
            paras.Add("SqlString", GetBilListSql());

            // Chooses the description column lstMod exposes as its value: ZH-TW sends LANGUAGE 1
            // and uses REM_TW, EN-US sends 2 and uses REM_ENG, any other culture sends _langId and
            // uses REM_CN.
            string valueMember = "REM_CN";
            if (CaseInsensitiveComparer.Default.Compare(language, "ZH-TW") == 0)
            {
                paras["LANGUAGE"] = 1;
                valueMember = "REM_TW";
            }
            else if (CaseInsensitiveComparer.Default.Compare(language, "EN-US") == 0)
            {
                paras["LANGUAGE"] = 2;
                valueMember = "REM_ENG";
            }
            else
            {
                paras["LANGUAGE"] = _langId;
            }


            PriratecDataSet DS = CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", paras);
            DataTable dtMod = DS.Tables[0];
            lstMod.DataSource = dtMod;
            lstMod.DisplayMember = "MOD_ID";
            lstMod.ValueMember = valueMember;
            lstMod.Refresh();
            // Called directly so the description box and design button reflect the bound layout
            // right after binding.
            this.lstMod_SelectedIndexChanged(this, System.EventArgs.Empty);

            //ACREP.TYPE_ID
            if (DS.Tables[0].Rows.Count > 0 && dtMod.Columns.Contains("TYPE_ID"))
            {
                #region Type_id
                // Type_id starts as the first layout's TYPE_ID; btnExport_Click refreshes it from
                // the selected layout before choosing an export path.
                Type_id = dtMod.Rows[0]["TYPE_ID"].ToString();
                #endregion
            }
            // An ACMOD table with a non-null MOD names the preferred layout. It is selected when a
            // MOD_ID matches after trimming; otherwise the first layout is selected, or none (-1)
            // when the list is empty, and Type_id follows that choice.
            if (DS.Tables.Contains("ACMOD")
                && DS.Tables["ACMOD"].Rows.Count > 0
                && DS.Tables["ACMOD"].Rows[0]["MOD"] != System.DBNull.Value
                )
            {
                string sMod = DS.Tables["ACMOD"].Rows[0]["MOD"].ToString();
                bool existACMOD = false;
                int i = 0;
                for (; i < dtMod.Rows.Count; i++)
                {
                    if (dtMod.Rows[i]["MOD_ID"].ToString().Trim() == sMod.Trim())
                    {
                        existACMOD = true;
                        break;
                    }
                }
                if (existACMOD == false)
                {
                    if (dtMod.Rows.Count > 0)
                    {
                        i = 0;
                    }
                    else
                    {
                        i = -1;
                    }
                }
                lstMod.SelectedIndex = i;
                #region Type_id
                if (i >= 0 && dtMod.Columns.Contains("TYPE_ID"))
                    Type_id = dtMod.Rows[i]["TYPE_ID"].ToString();
                #endregion
            }

            if (lstMod.SelectedValue != null)
            {
                txtAcRem.Text = lstMod.SelectedValue.ToString();
            }

            // Default search window runs from one month before today up to today.
            txtBeginDate.Text = DateTime.Today.AddMonths(-1).ToShortDateString();
            txtEndDate.Text = DateTime.Today.ToShortDateString();

            // CTRL_USR_PRT from the server together with an unconfirmed bill (m_ChkMan 1) ends
            // here, so neither the single nor the array bill numbers are preloaded and the user
            // has to search.
            if (DS.ExtendedProperties.ContainsKey("CTRL_USR_PRT")
                && m_ChkMan == 1)
            {
                return;
            }
            if (!string.IsNullOrEmpty(this.sPrintNo))
            {
                // With a customer column the item gets a tab plus the NAME found in the local CUST
                // data for _cusNo, matching the "number<TAB>name" format of search results;
                // without one it is the bare number.
                string sAdd = "";
                if (!string.IsNullOrEmpty(_cusNoField))
                {
                    sAdd = "\t";
                    DataRow drTemp = DataAssistant.LocalDataAssistant("CUST").Find(_cusNo);
                    if (drTemp != null)
                    {
                        sAdd += drTemp["NAME"].ToString();
                    }
                }
                lstBilNo.Items.Add(sPrintNo + sAdd);
                this.lstBilNo.SelectedIndex = 0;
            }

            // Array numbers are added as given, with no customer name, and the first list item is
            // selected.
            if (this.sPrintNos != null)
            {
                for (int i = 0; i < this.sPrintNos.Length; i++)
                {
                    lstBilNo.Items.Add(this.sPrintNos[i]);
                }
                if (lstBilNo.Items.Count > 0)
                {
                    this.lstBilNo.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Sends the SQL from GetBilListSql as a BilList request and returns the first table;
        /// btnSearch_Click treats column 0 as the bill number and column 1, when present, as the
        /// customer name.
        /// </summary>
        private DataTable GetBilList()
        {
            Dictionary<string, object> paras = new Dictionary<string, object>();

            paras.Add("DataSetType", "BilList");
            paras.Add("SqlString", GetBilListSql());

            PriratecDataSet DS = CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", paras);
            return DS.Tables[0];
        }

        /// <summary>
        /// Builds the bill-list SELECT from the program's bill settings and the current filter
        /// controls. Besides returning text it sets sBilNo and chkPtnSw.Visible.
        /// </summary>
        private string GetBilListSql()
        {
            ArptHelper.ArptBil deBil = ArptHelper.GetBilSettings(sPgm);

            string sSQL = "";
            string BillTable = deBil.Bil_Table;
            string BilIDField = deBil.Bil_ID_Field;
            string BilIDValue = deBil.Bil_ID_Value;
            sBilNo = deBil.Bil_No_Field;
            string BilDDField = deBil.Bil_DD_Field;
            string prtSwField = "PRT_SW";
            string addCus = "";
            if (!string.IsNullOrEmpty(_cusNoField))
            {
                // The customer name comes from a subquery on CUST keyed by the bill table's
                // customer column; this is the second column btnSearch_Click looks for.
                addCus = ",(SELECT TOP 1 NAME FROM CUST WHERE CUST.CUS_NO=" + BillTable + "." + _cusNoField + ") AS CUS_NAME";
            }

            sSQL = "SELECT " + sBilNo + addCus + " FROM " + BillTable + " WHERE 1=1 ";
            if (!string.IsNullOrEmpty(this.otherWhere))
            {
                sSQL = sSQL + this.otherWhere;
            }
            // Table AREP gets no date, bill-id or print-status filter, only otherWhere.
            if (CaseInsensitiveComparer.Default.Compare(BillTable, "AREP") != 0)
            {
                if (!string.IsNullOrEmpty(BilDDField))
                {
                    // Half-open date range: from the start date up to but excluding the day after
                    // the end date, so bills from the whole end day are included. Both bounds are
                    // formatted with the system DATEPATTERN.
                    sSQL = sSQL + " AND " + BilDDField + ">='" + Convert.ToDateTime(this.txtBeginDate.Value).ToString(Priratec.Global.CompHelper.Information.SystemInfo.DATEPATTERN) + "' and " + BilDDField + " <'" + Convert.ToDateTime(this.txtEndDate.Value).AddDays(1).ToString(Priratec.Global.CompHelper.Information.SystemInfo.DATEPATTERN) + "' ";
                }
                // Every table except MF_TJ is limited to the configured bill ids: an id value
                // "SO,SA" becomes IN ('SO','SA'). MF_TJ instead gets the audit filter when
                // _audFlag is "T".
                if (String.CompareOrdinal(BillTable, "MF_TJ") != 0)   //兩個單別的情況下
                {
                    if (!string.IsNullOrEmpty(BilIDField) && !string.IsNullOrEmpty(BilIDValue))
                    {
                        sSQL = sSQL + " AND " + BilIDField + " IN ('" + BilIDValue.Replace(",", "','") + "')";
                    }
                }
                //為紡織業增加條件,跌價調整單增加選取條件(審核過的才可列印)
                else if (String.CompareOrdinal(this._audFlag, "T") == 0)
                {
                    sSQL = sSQL + " AND ISNULL(AUD_FLAG,'F')='T'";
                }


                this.chkPtnSw.Visible = this.m_IsPrintLog;
                // Checked box lists printed bills (PRT_SW = 'Y'); unchecked lists bills whose
                // PRT_SW is 'N' or null.
                if (this.m_IsPrintLog)
                {
                    if (this.chkPtnSw.Checked)
                    {
                        sSQL = sSQL + " AND " + prtSwField + " = 'Y'";
                    }
                    else
                    {
                        sSQL = sSQL + " AND ISNULL(" + prtSwField + ", 'N') = 'N'";

                    }
                }
            }

            // Offline SQL is used as built. Online it is first passed to the Report.rem string
            // service with user, table and program, and ORDER BY on the bill-number column is
            // appended to whatever comes back.
            if (_offlineMode)
                return sSQL + " ORDER BY " + sBilNo;


            Dictionary<string, object> paras = new Dictionary<string, object>();

            paras.Add("STRING_TYPE", "SQL_STRING");
            paras.Add("USR_PRT", LoginUserHelper.USERID);
            paras.Add("SQL_STRING", sSQL);
            paras.Add("TAB_NAME", BillTable);
            paras.Add("PGM", sPgm);

            //修改原因：控制表用BILL_TABLE字段记录单据表名，而非真实表.
            return CStringDataManager.GetString("Report.rem", paras) + " ORDER BY " + sBilNo;
        }
        /// <summary>
        /// Returns true only when the server reports PRT_SW "Y" for this bill and the user's
        /// control-print text contains the program's bill id value; either condition alone gives
        /// false. With a null or empty id value IndexOf("") is 0, so any non-null control text
        /// counts as containing it.
        /// </summary>
        private bool GetIsPrinted(string bilNo)
        {
            bool canPrint = true;
            #region
            ArptHelper.ArptBil deBil = ArptHelper.GetBilSettings(sPgm);

            string BillTable = deBil.Bil_Table;
            string BilIDField = deBil.Bil_ID_Field;
            string BilIDValue = deBil.Bil_ID_Value;
            sBilNo = deBil.Bil_No_Field;
            string BilDDField = deBil.Bil_DD_Field;

            // Single quotes in the bill number are doubled inside the literal; the id filter falls
            // back to 1=1 when either id setting is empty.
            string sSQL = "SELECT PRT_SW," + sBilNo + " FROM " + BillTable + " WHERE   " + (string.IsNullOrEmpty(BilIDField) || string.IsNullOrEmpty(BilIDValue) ? "1=1" : BilIDField + " IN ('" + BilIDValue.Replace(",", "','") + "')") + " AND " + sBilNo + "  = '" + bilNo.Replace("'", "''") + "'";
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("STRING_TYPE", "GetPrintSw");
            paras.Add("USR_PRT", LoginUserHelper.USERID);
            paras.Add("SQL_STRING", sSQL);
            //修改原因：控制表用BILL_TABLE字段记录单据表名，而非真实表.
            string isPrinted = CStringDataManager.GetString("Report.rem", paras);

            string ctrlPrint = GetCtrlPrint();
            if (ctrlPrint != null && ctrlPrint.IndexOf(BilIDValue ?? "") >= 0)
            {
                canPrint = false;
            }

            if (isPrinted == "Y" && !canPrint)
                return true;
            #endregion
            return false;
        }
        /// <summary>
        /// Fetches the current user's control-print text from Report.rem; GetIsPrinted only
        /// searches it for the bill id value.
        /// </summary>
        private string GetCtrlPrint()
        {
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("STRING_TYPE", "GetCtrlPrint");
            paras.Add("USR_PRT", LoginUserHelper.USERID);
            return CStringDataManager.GetString("Report.rem", paras);
        }



        #region Windows 窗體設計師產生的程式碼
        /// <summary>
        /// 設計師支援所需的方法 - 不要使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            Priratec.Windows.Forms.CLabel cLabel6;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPrintMng2));
            this.pnlTop = new Priratec.Windows.Forms.CPanel();
            this.pnlBilInfo = new Priratec.Windows.Forms.CPanel();
            this.gbxSearch = new Priratec.Windows.Forms.CGroupBox();
            this.lstBilNo = new CListBox();
            this.cTabControl1 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.chkPrinterSetting = new Priratec.Windows.Forms.CCheckBox();
            this.chkMergeBil = new Priratec.Windows.Forms.CCheckBox();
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
            this.pnlSearch = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txtBeginDate = new Priratec.Windows.Forms.CDateTimePicker();
            this.txtEndDate = new Priratec.Windows.Forms.CDateTimePicker();
            cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.btnSearch = new Priratec.Windows.Forms.CButtonXP();
            this.chkPtnSw = new Priratec.Windows.Forms.CCheckBox();
            this.pnlCtrl = new Priratec.Windows.Forms.CPanel();
            this.btnExport = new Priratec.Windows.Forms.CButtonXP();
            this.btnEmail = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnPrint = new Priratec.Windows.Forms.CButtonXP();
            this.btnView = new Priratec.Windows.Forms.CButtonXP();
            this.pnlMiddle = new Priratec.Windows.Forms.CPanel();
            this.gbxBilInfo = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labAcId = new Priratec.Windows.Forms.CLabel();
            this.btnCustomDesign = new Priratec.Windows.Forms.CButtonXP();
            this.labAcRem = new Priratec.Windows.Forms.CLabel();
            this.txtAcRem = new Priratec.Windows.Forms.CTextBox();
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
            this.gbxSearch.Controls.Add(this.lstBilNo);
            this.gbxSearch.Controls.Add(this.cTabControl1);
            this.gbxSearch.Controls.Add(this.pnlSearch);
            resources.ApplyResources(this.gbxSearch, "gbxSearch");
            this.gbxSearch.Name = "gbxSearch";
            this.gbxSearch.TabStop = false;
            // 
            // lstBilNo
            // 
            this.lstBilNo.DataMember = null;
            resources.ApplyResources(this.lstBilNo, "lstBilNo");
            this.lstBilNo.Name = "lstBilNo";
            this.lstBilNo.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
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
            this.tableLayoutPanel3.SetColumnSpan(this.flowLayoutPanel2, 3);
            this.flowLayoutPanel2.Controls.Add(this.cbOpen);
            this.flowLayoutPanel2.Controls.Add(this.cLabel5);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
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
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBeginDate, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtEndDate, 3, 0);
            this.tableLayoutPanel2.Controls.Add(cLabel6, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSearch, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkPtnSw, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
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
            // cLabel6
            // 
            resources.ApplyResources(cLabel6, "cLabel6");
            cLabel6.BorderColor = System.Drawing.Color.Empty;
            cLabel6.Name = "cLabel6";
            cLabel6.UseCompatibleTextRendering = true;
            // 
            // btnSearch
            // 
            this.btnSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // chkPtnSw
            // 
            resources.ApplyResources(this.chkPtnSw, "chkPtnSw");
            this.chkPtnSw.DataMember = null;
            this.chkPtnSw.Name = "chkPtnSw";
            this.chkPtnSw.UseCompatibleTextRendering = true;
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
            this.btnPrint.BtnStyle = Priratec.Windows.Forms.XPStyle.Emphasized;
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
            this.tableLayoutPanel1.Controls.Add(this.btnCustomDesign, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labAcRem, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtAcRem, 1, 1);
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
            // labAcRem
            // 
            resources.ApplyResources(this.labAcRem, "labAcRem");
            this.labAcRem.BorderColor = System.Drawing.Color.Empty;
            this.labAcRem.DataMember = null;
            this.labAcRem.Name = "labAcRem";
            this.labAcRem.UseCompatibleTextRendering = true;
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
            // CMPrintMng2
            // 
            this.AcceptButton = this.btnPrint;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "CMPrintMng2";
            this.Load += new System.EventHandler(this.CMPrintMng_Load);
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
        /// Hands the owner the program SYSAREDITOR with "PGM;layout" as parameters, then sets
        /// DialogResult to Ignore, which closes the modal dialog with a result the caller can test
        /// for.
        /// </summary>
        private void btnCustomDesign_Click(object sender, EventArgs e)
        {
            m_OwnerUserControl.OutputPGM = "SYSAREDITOR";
            m_OwnerUserControl.OutputParameters = m_OwnerUserControl.PGM + ";" + lstMod.Text;
            DialogResult = DialogResult.Ignore;
        }

        private void CMPrintMng_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the CMWebMail parameter string as "PGM|layout|bills;|type|customer". For one bill
        /// A as PDF with customer C001 it is "SO|01|A;|.pdf|C001": TrimEnd only removes a ';' at
        /// the very end, so the one before the type stays.
        /// </summary>
        public void btnEmail_Click(object sender, System.EventArgs e)
        {
            string pars = m_OwnerUserControl.PGM + "|" + lstMod.Text + "|";
            // Stays .xls when no format radio is checked.
            string type = ".xls";
            string email = "";

            for (int i = 0; i < this.lstBilNo.SelectedItems.Count; i++)
            {
                pars += GetRealBilNo(lstBilNo.SelectedItems[i].ToString()) + ";";
            }
            if (this.cbWord.Checked)
            {
                type = ".doc";
            }
            else if (this.cbExcel.Checked)
            {
                type = ".xls";
            }
            else if (this.cbPdf.Checked)
            {
                type = ".pdf";
            }

            // The customer value is passed only when exactly one bill is selected and it is the
            // bill this dialog was opened with.
            if (this.lstBilNo.SelectedItems.Count == 1 
                && this.sPrintNo == GetRealBilNo(this.lstBilNo.SelectedItems[0].ToString())
                )
            {
                email = this._cusNo;
            }
            if (!string.IsNullOrEmpty(email))
            {
                pars += "|" + type + "|" + email;
            }
            else
            {
                pars += "|" + type;
            }

            CMWebMail CW = new CMWebMail(this.m_OwnerUserControl.AppUrl, pars.TrimEnd(';'));
            CW.ShowDialog();
            CW.Dispose();
        }

        private void SetDefaultPath()
        {
            // The export folder starts at the user's desktop.
            this.txtFilePath.Text=Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }

        private void btnGetPath_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtFilePath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Writes each selected bill into the chosen folder in the chosen format, one file per
        /// DT_BIL row named after its sanitised BIL_NO, and can then open the first file.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtFilePath.Text))
            {
                CMessageBox.Show("请设置导出文件存放路径");
                return;
            }

            // The three format radios share flowLayoutPanel1, so at most one is checked and each
            // document is written in a single format.
            if (!this.cbExcel.Checked && !this.cbWord.Checked && !this.cbPdf.Checked)
            {
                CMessageBox.Show("请设置导出文件格式");
                return;
            }

            // Type_id is refreshed from the selected layout row because the layout may have
            // changed since SetAcInfo; it keeps its old value when the table has no TYPE_ID
            // column.
            DataTable dttempo = lstMod.DataSource as DataTable;
            if (dttempo != null)
            {
                DataRow[] dr = dttempo.Select(string.Format("MOD_ID='{0}'", lstMod.Text));
                if (dr.Length > 0 && dttempo.Columns.Contains("TYPE_ID"))
                {
                    Type_id = dr[0]["TYPE_ID"].ToString();
                }
            }

            DataTable deParas = new DataTable("DT_BIL");
            deParas.Columns.Add(new DataColumn("BIL_NO", typeof(string)));

            if (this.chkMergeBil.Checked)
            {
                string lstIncluded = "";
                for (int i = 0; i < this.lstBilNo.SelectedItems.Count; i++)
                {
                    if (lstIncluded.Length > 0)
                    {
                        lstIncluded = lstIncluded + ";";
                    }
                    lstIncluded = lstIncluded + GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString());
                }
                DataRow dr = deParas.NewRow();
                dr["BIL_NO"] = lstIncluded;
                deParas.Rows.Add(dr);
            }
            else
            {
                for (int i = 0; i < this.lstBilNo.SelectedItems.Count; i++)
                {
                    DataRow dr = deParas.NewRow();
                    dr["BIL_NO"] = GetRealBilNo(this.lstBilNo.SelectedItems[i].ToString());
                    deParas.Rows.Add(dr);
                }
            }

            if (deParas.Rows.Count > 0)
            {
                Dictionary<string, object> Paras = new Dictionary<string, object>();
                Paras.Add("BIL_NO", deParas);
                Paras.Add("ISVIEW", "T"); //不打印报表
                Paras.Add("ISMERGE", this.chkMergeBil.Checked.ToString().ToUpper().Substring(0, 1));
                CWaitingForm CC = new CWaitingForm();
                CC.SetTips(Priratec.Global.ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
                CC.Show(this);
                Application.DoEvents();

                try
                {


                    Hashtable ht = new Hashtable();
                    // Type 1 or an empty type uses GetPrintDoc; any other type goes through
                    // GetPagRepPrint with the type passed along.
                    if (Type_id.Equals("1")||string.IsNullOrEmpty(Type_id))
                    {
                        ht = CommonHelper.GetPrintDoc(deParas, sPgm, lstMod.Text, this._langId, Paras);
                    }
                    else
                    {
                        ht = CommonHelper.GetPagRepPrint(deParas, sPgm, lstMod.Text, this._langId, Paras, Type_id);
                    }

                    if (ht.Contains("ERROR"))
                    {
                        CMessageBox.Show("The report does not exist");
                    }
                    else
                    {
                        string path = this.txtFilePath.Text;
                        DataDynamics.ActiveReports.Export.Xls.XlsExport xls = new DataDynamics.ActiveReports.Export.Xls.XlsExport();
                        DataDynamics.ActiveReports.Export.Rtf.RtfExport rtf = new DataDynamics.ActiveReports.Export.Rtf.RtfExport();
                        DataDynamics.ActiveReports.Export.Pdf.PdfExport pdf = new DataDynamics.ActiveReports.Export.Pdf.PdfExport();
                        xls.UseCellMerging = true;
                        // fileName keeps the first row that produced a document; only that file is
                        // opened afterwards.
                        string fileName = string.Empty;
                        foreach (DataRow dr in deParas.Rows)
                        {
                            if (ht[dr["BIL_NO"].ToString()] != null)
                            {
                                if (string.IsNullOrEmpty(fileName))
                                {
                                    fileName = dr["BIL_NO"].ToString();
                                }
                                // Type 4 documents are SectionDocuments written with the section
                                // exporters to path\name plus the extension.
                                if (Type_id.Equals("4"))
                                {
                                    #region 导出
                                    GrapeCity.ActiveReports.Document.SectionDocument doc = (GrapeCity.ActiveReports.Document.SectionDocument)ht[dr["BIL_NO"].ToString()];
                                    GrapeCity.ActiveReports.Export.Word.Section.RtfExport rtfExport = new GrapeCity.ActiveReports.Export.Word.Section.RtfExport();
                                    GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport pdfExport = new GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport();
                                    GrapeCity.ActiveReports.Export.Excel.Section.XlsExport xlsExport = new GrapeCity.ActiveReports.Export.Excel.Section.XlsExport();
                                    if (this.cbWord.Checked)
                                    {
                                        rtfExport.Export(doc, path + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".doc");
                                    }
                                    if (this.cbExcel.Checked)
                                    {
                                        xlsExport.Export(doc, path + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".xls");
                                    }
                                    if (this.cbPdf.Checked)
                                    {
                                        pdfExport.Export(doc, path + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".pdf");
                                    }
                                    #endregion
                                }
                                else if (this.Type_id.Equals("2") || Type_id.Equals("3"))
                                {
                                    // Types 2 and 3 are PageDocuments rendered through a rendering
                                    // extension into the folder, which is created first;
                                    // FileStreamProvider gets the sanitised bill number as its
                                    // base name.
                                    GrapeCity.ActiveReports.Document.PageDocument pageDoc = (GrapeCity.ActiveReports.Document.PageDocument)ht[dr["BIL_NO"].ToString()];
                                    DirectoryInfo directory = new System.IO.DirectoryInfo(path);
                                    directory.Create();
                                    if (this.cbWord.Checked)
                                    {
                                        GrapeCity.ActiveReports.Export.Word.Page.Settings setting = new GrapeCity.ActiveReports.Export.Word.Page.Settings();
                                        GrapeCity.ActiveReports.Export.Word.Page.WordRenderingExtension ext = new GrapeCity.ActiveReports.Export.Word.Page.WordRenderingExtension();
                                        FileStreamProvider fileProvider = new FileStreamProvider(directory, Path.GetFileNameWithoutExtension(GetValidatePath(dr["BIL_NO"].ToString())));
                                        pageDoc.Render(ext, fileProvider, setting);
                                    }
                                    if (this.cbExcel.Checked)
                                    {
                                        GrapeCity.ActiveReports.Export.Excel.Page.Settings setting = new GrapeCity.ActiveReports.Export.Excel.Page.Settings();
                                        GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtension ext = new GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtension();
                                        FileStreamProvider fileProvider = new FileStreamProvider(directory, Path.GetFileNameWithoutExtension(GetValidatePath(dr["BIL_NO"].ToString())));
                                        pageDoc.Render(ext, fileProvider, setting);
                                    }
                                    if (this.cbPdf.Checked)
                                    {
                                        GrapeCity.ActiveReports.Export.Pdf.Page.Settings setting = new GrapeCity.ActiveReports.Export.Pdf.Page.Settings();
                                        GrapeCity.ActiveReports.Export.Pdf.Page.PdfRenderingExtension ext = new GrapeCity.ActiveReports.Export.Pdf.Page.PdfRenderingExtension();
                                        FileStreamProvider fileProvider = new FileStreamProvider(directory, Path.GetFileNameWithoutExtension(GetValidatePath(dr["BIL_NO"].ToString())));
                                        pageDoc.Render(ext, fileProvider, setting);
                                    }
                                }
                                else
                                {
                                    // Any other type is a DataDynamics Document exported with the
                                    // xls, rtf and pdf exporters created above; the xls exporter
                                    // uses cell merging.
                                    DataDynamics.ActiveReports.Document.Document doc = (DataDynamics.ActiveReports.Document.Document)ht[dr["BIL_NO"].ToString()];
                                    if (this.cbWord.Checked)
                                    {
                                        rtf.Export(doc, path + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".doc");
                                    }
                                    if (this.cbExcel.Checked)
                                    {
                                        xls.Export(doc, path + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".xls");
                                    }
                                    if (this.cbPdf.Checked)
                                    {
                                        pdf.Export(doc, path + "\\" + GetValidatePath(dr["BIL_NO"].ToString()) + ".pdf");
                                    }
                                }
                            }
                        }

                        // Opening looks for the .doc or .xls file first and falls back to the
                        // .docx or .xlsx name when it does not exist; the PDF is opened without a
                        // check.
                        if (this.cbOpen.Checked)
                        {
                            if (this.cbWord.Checked)
                            {
                                if (File.Exists(path + "\\" + GetValidatePath(fileName) + ".doc"))
                                {
                                    Process.Start(path + "\\" + GetValidatePath(fileName) + ".doc");
                                }
                                else
                                {
                                    Process.Start(path + "\\" + GetValidatePath(fileName) + ".docx");
                                }

                            }
                            if (this.cbExcel.Checked)
                            {
                                if (File.Exists(path + "\\" + GetValidatePath(fileName) + ".xls"))
                                {
                                    Process.Start(path + "\\" + GetValidatePath(fileName) + ".xls");
                                }
                                else
                                {
                                    Process.Start(path + "\\" + GetValidatePath(fileName) + ".xlsx");
                                }
                               
                            }
                            if (this.cbPdf.Checked)
                            {
                                Process.Start(path + "\\" + GetValidatePath(fileName) + ".pdf");
                            }
                        }
                        else
                        {
                            CMessageBox.Show("导出成功！");
                        }
                    }

                }
                catch (Exception)
                {
                    // Any exception ends the export with a generic failure message; files already
                    // written stay in the folder.
                    CMessageBox.Show("导出失败！");
                }
                finally
                {
                    CC.Close();
                }
            }
        }

        /// <summary>
        /// Removes every character the platform forbids in file names, e.g. "A/B:01" becomes "AB01"
        /// on Windows. The same call is used when writing and when reopening a file, so the names
        /// match.
        /// </summary>
        private string GetValidatePath(string _path)
        {
            char[] invalidPathChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (char apath in invalidPathChars)
            {
                _path = _path.Replace(apath.ToString(), string.Empty);
            }
            return _path;
        }

    }
}
