/*
 * A Windows Forms user control that prints, previews or exports one report document for each
 * customer that matches the entered filters. On load it fills a printer list from the installed
 * printers and a module list from a data set service, then enables or disables buttons according
 * to the form rights. Each output button calls GetCusNo to query customer numbers from the entered
 * range. It then calls GetReport for each number, which fetches a base64-encoded report and loads
 * it into a document set up with the chosen printer and copy count. Print sends each document at
 * once, while view and export collect the documents keyed by customer number and pass them to a
 * dialog. The checkbox switches the customer input between a range and a single condition field,
 * which changes the query that GetCusNo builds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using Priratec.Common.CommonVar;
using CommonVar = Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using DataDynamics.ActiveReports;                                       //V6
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Document;                              // 報表
using DataDynamics.ActiveReports.Viewer;                                // 報表
using Priratec.Common.Utility;                                           // 報表 -> CCA

namespace Priratec.Windows.Forms
{
    public class CMCustDZList : CUserControl
    {
        /// <summary>
        /// Language code read by GetLanguage. The load handler compares it, uppercased, with
        /// "ZH-TW" and "EN-US" to choose the module display column.
        /// </summary>
        string language = "";
        /// <summary>
        /// Language id sent as the LANGUAGE parameter when the code matches neither of those two.
        /// </summary>
        string _langId = "";
        /// <summary>
        /// Copied from OfflineMode at load. It makes the module list come from the local server
        /// type name instead of "DrpPrt.rem". GetReport still always calls "DrpPrt.rem".
        /// </summary>
        private bool _offlineMode = false;

        #region 註冊所有畫面中使用到的Control，以供多語系轉換
        private System.ComponentModel.IContainer components;
        private CButtonXP btnExport;
        private CButtonXP btnPrint;
        private CButtonXP btnView;
        private CLabel cLabel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel6;
        private CLabel cLabel7;
        private CComboBox cobDate;
        private CDateTimePicker txtDzB;
        private CDateTimePicker txtDzE;
        private CLabel cLabel8;
        private CCheckBox chkIs;
        private CTextBox4Button txtCustB;
        private CTextBox4Button txtCustE;
        private CLabel cLabel9;
        private CGroupBox cGroupBox2;
        private CComboBox cbPrinter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CDateTimePicker txtPrintDate;
        private CTextBox txtPrintCount;
        private CLabel cLabel2;
        private CLabel cLabel1;
        private CGroupBox cGroupBox1;
        private System.Windows.Forms.Panel panel1;

        #endregion

        #region CMCustDZList() 建構式
        /// <summary>
        /// Sets the license module, then builds the controls. PGM itself is assigned inside
        /// InitializeComponent.
        /// </summary>
        public CMCustDZList()
        {
            //指定產品模組代號
            PGM_Module = LicenseModule.MON;
            

            //
            // Windows Form 設計工具需要此項呼叫。
            //
            InitializeComponent();
        }

        #endregion

        private void CMCustDZList_Load(object sender, EventArgs e)
        {
            // Printer names go into a one-column table so the combo can bind to it with
            // DisplayMember PRN_NAME.
            DataTable prnDT = new DataTable("PRN");
            prnDT.Columns.Add("PRN_NAME");
            foreach (string sPrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                prnDT.Rows.Add(sPrinterName);
            }

            // A new PrinterSettings reports the system default printer, whose name becomes the
            // combo's initial text.
            PrinterSettings printDefault = new PrinterSettings();
            string defaultPrinter = printDefault.PrinterName;

            this.cbPrinter.DataSource = prnDT;
            this.cbPrinter.DisplayMember = "PRN_NAME";
            this.cbPrinter.Text = defaultPrinter;

            this.txtPrintDate.Text = this.txtDzB.Text = this.txtDzE.Text = DateTime.Today.ToString("yyyy-MM-dd");



            // GetReport sends SelectedIndex + 1, so this default sends DATE_TYPE 1. The four
            // resource items give values 1 to 4.
            this.cobDate.SelectedIndex = 0;

            // When query is denied, all three output buttons are disabled whatever the print and
            // export rights say. Otherwise print and export are checked one by one.
            // btnCustomDesign is never touched here.
            if (FormRights.Query == CommonVar.Rights.RangeRightsType.Deny)
            {
                this.btnExport.Enabled = false;
                this.btnPrint.Enabled = false;
                this.btnView.Enabled = false;
            }
            else
            {
                if (FormRights.Print == CommonVar.Rights.RangeRightsType.Deny)
                {
                    this.btnPrint.Enabled = false;
                }
                if (!FormRights.Export)
                {
                    this.btnExport.Enabled = false;
                }
            }

            // Offline mode and language must be read before the parameters are built, because they
            // select the service and the LANGUAGE value.
            _offlineMode = OfflineMode;
            GetLanguage();//存取目前選擇的語系

            Dictionary<string, object> parms = null;
            parms = new Dictionary<string, object>();
            parms.Add("DataSetType", "ModList");
            parms.Add("PGM", this.PGM);
            parms.Add("SqlString", "");
            // REM_CN is the fallback display column. For example, "zh-tw" uppercases to ZH-TW and
            // gives LANGUAGE 1 with REM_TW, and "en-us" gives 2 with REM_ENG. Any other code keeps
            // REM_CN and sends _langId.
            string val = "REM_CN";
            if (System.Collections.CaseInsensitiveComparer.Default.Compare(language.ToString().ToUpper(), "ZH-TW") == 0)
            {
                parms["LANGUAGE"] = 1;
                val = "REM_TW";
            }
            else if(System.Collections.CaseInsensitiveComparer.Default.Compare(language.ToString().ToUpper(), "EN-US") == 0)
            {
                parms["LANGUAGE"] = 2;
                val = "REM_ENG";
            }
            else
            {
                parms["LANGUAGE"] = _langId;
            }

            // Only the first table is used. Its MOD_ID values become the combo's SelectedValue,
            // which later feeds GetReport's modId and the custom design parameters.
            CommonVar.PriratecDataSet aDataSet = CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", parms);
            DataTable dt = aDataSet.Tables[0];
            this.lstMod.DataSource = dt;
            this.lstMod.DisplayMember = val;
            this.lstMod.ValueMember = "MOD_ID";
            this.lstMod.Refresh();

            
        }

        private void GetLanguage()
        {
            language = LanguageHelper.CurrentLanguage;
            _langId = LanguageHelper.CurrentLangID;
        }

        /// <summary>
        /// Clears both customer boxes on every toggle, so a range never carries over into
        /// single-condition mode or back. When checked, the end box and its label are hidden and
        /// the start box spans three columns at 270 px. When unchecked, the start box takes the end
        /// box's width and a one-column span.
        /// </summary>
        private void chkIs_CheckedChanged(object sender, EventArgs e)
        {
            this.txtCustB.Text = this.txtCustE.Text = "";
            if (this.chkIs.Checked)
            {
                this.txtCustE.Visible = this.cLabel9.Visible = false;
                if (this.txtCustB.Parent != null)
                {
                    TableLayoutPanel tl = this.txtCustB.Parent as TableLayoutPanel;
                    tl.SetColumnSpan(this.txtCustB, 3);
                    this.txtCustB.Width = 270;
                }
            }
            else
            {
                this.txtCustB.Width = this.txtCustE.Width;
                if (this.txtCustB.Parent != null)
                {
                    TableLayoutPanel tl = this.txtCustB.Parent as TableLayoutPanel;
                    tl.SetColumnSpan(this.txtCustB, 1);
                }
                this.txtCustE.Visible = this.cLabel9.Visible = true;
            }
        }

        #region GetReport 取得報表
        /// <summary>
        /// Builds the report request for one customer and date range, and returns a loaded document
        /// with the form's printer name and copy count applied.
        /// </summary>
        private DataDynamics.ActiveReports.Document.Document GetReport(string cusNo, DateTime startDd,DateTime endDd , string modId)
        {
            try
            {
                // Adding 86399 seconds moves a midnight end date to 23:59:59 on the same day, so
                // the whole last day falls in range.
                endDd = endDd.AddSeconds(86399);

                Dictionary<string, object> parms = new Dictionary<string, object>();
                parms["CUST_DZ"] = "T";
                parms["CUS_NO"] = cusNo;
                parms["START_DD"] = startDd;
                parms["END_DD"] = endDd;
                parms["DATE_TYPE"] = this.cobDate.SelectedIndex + 1;//對帳單日期的選擇
                parms["PRINT_DATE"] = this.txtPrintDate.Text;//列印日期
                // The collation argument is "1" for Chinese, "2" for English and "0" otherwise.
                // The returned Hashtable is indexed by cusNo, and that entry holds the report as
                // base64 text.
                Hashtable rptTable = (Hashtable)CPrintDataManager.GetAcReport("DrpPrt.rem", this.PGM, (CollationHelper.UICollation == ECollation.Chinese) ? ("1") : (CollationHelper.UICollation == ECollation.English ? ("2") : ("0")), modId, parms);

                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(rptTable[cusNo].ToString())))
                {
                    ms.Seek(0, SeekOrigin.Begin);

                    DataDynamics.ActiveReports.Document.Document document = new DataDynamics.ActiveReports.Document.Document();
                    document.Load(ms);

                    document.Printer.PrinterName = this.cbPrinter.Text; //V6
                    // Convert.ToInt16 throws on an empty or non-numeric copy count, and the
                    // exception reaches the button handler through the catch below.
                    document.Printer.PrinterSettings.Copies = Convert.ToInt16(this.txtPrintCount.Text); //V6
                    return document;
                }
            }
            catch (Exception ex)
            {
                // Rethrows the exception unchanged to the calling button handler.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Shows a waiting form and calls DoEvents so it can paint before the blocking report
        /// calls. The finally block closes it on every exit path, including the early return and
        /// any exception.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            CWaitingForm bak = new CWaitingForm();
            bak.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            bak.Show(this);
            Application.DoEvents();

            DataDynamics.ActiveReports.Document.Document document = new DataDynamics.ActiveReports.Document.Document();
            try
            {
                    if (!string.IsNullOrEmpty(this.lstMod.Text ))
                    {
                            if (this.txtCustB.Text.Length == 0)//表示是從客戶區域選的（因為去掉了端點控件）V2.632.04
                            {
                                return;
                            }

                            CommonVar.PriratecDataSet aDataSet = new CommonVar.PriratecDataSet();

                            aDataSet = GetCusNo();

                            // Each customer's document is printed as soon as it is built, to the
                            // printer set in GetReport, so nothing accumulates across the loop.
                            foreach (DataRow row in aDataSet.Tables[0].Rows)
                            {
                                document = GetReport(row["CUS_NO"].ToString(), Convert.ToDateTime(this.txtDzB.Text), Convert.ToDateTime(this.txtDzE.Text), this.lstMod.SelectedValue.ToString());

                                document.Print(false, false, false);  //V6
                            }
                    }
                    else
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.SELECTMOD"]);
                    }
            }
            finally
            {
                bak.Close();
            }
        }

        /// <summary>
        /// Unlike print, there is no check for an empty start customer. In that case GetCusNo
        /// returns no rows and the preview dialog receives an empty table.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
                if (!string.IsNullOrEmpty(this.lstMod.Text ))
                {
                        DataDynamics.ActiveReports.Document.Document document = new DataDynamics.ActiveReports.Document.Document();
                        CommonVar.PriratecDataSet aDataSet = new CommonVar.PriratecDataSet();

                        aDataSet = GetCusNo();

                        Hashtable hash = new Hashtable();
                        foreach (DataRow row in aDataSet.Tables[0].Rows)
                        {
                            document = GetReport(row["CUS_NO"].ToString(), Convert.ToDateTime(this.txtDzB.Text), Convert.ToDateTime(this.txtDzE.Text), this.lstMod.SelectedValue.ToString());
                            // Keyed by customer number, so a repeated number keeps only its last
                            // document.
                            hash[row["CUS_NO"].ToString()] = document;
                        }

                        CMPrintShow printShow = new CMPrintShow(hash);
                        printShow.ShowDialog();
                }
                else
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.SELECTMOD"]);
                }
        }

        /// <summary>
        /// Builds the same customer-to-document table as view, but hands it to CMCustDZExport
        /// instead of the preview dialog.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
                if (!string.IsNullOrEmpty(this.lstMod.Text ))
                {
                        DataDynamics.ActiveReports.Document.Document document = new DataDynamics.ActiveReports.Document.Document();
                        CommonVar.PriratecDataSet aDataSet = new CommonVar.PriratecDataSet();

                        aDataSet = GetCusNo();

                        Hashtable hash = new Hashtable();
                        foreach (DataRow row in aDataSet.Tables[0].Rows)
                        {
                            document = GetReport(row["CUS_NO"].ToString(), Convert.ToDateTime(this.txtDzB.Text), Convert.ToDateTime(this.txtDzE.Text), this.lstMod.SelectedValue.ToString());
                            hash[row["CUS_NO"].ToString()] = document;
                        }

                            CMCustDZExport printShow = new CMCustDZExport(hash);
                            printShow.ShowDialog();
                }
                else
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.SELECTMOD"]);
                }
        }

        /// <summary>
        /// Entering an empty end box copies the start value. For example, start C001 gives end
        /// C001, a one-customer range.
        /// </summary>
        private void txtCustE_Enter(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtCustB.Text) && string.IsNullOrEmpty(txtCustE.Text))
            {
                txtCustE.Text = txtCustB.Text;
            }
        }

        /// <summary>
        /// Chooses one of three queries. When both boxes are filled it uses a BETWEEN range with
        /// single quotes doubled, so O'Neil becomes O''Neil. When only the start box is filled and
        /// the box is checked, the WHERE clause comes from CommonHelper.GetCustChkWhere on the
        /// trimmed text.
        /// </summary>
        private CommonVar.PriratecDataSet GetCusNo()
        {
            string val = "";
            if (this.txtCustE.Text.Length > 0 && this.txtCustB.Text.Length > 0)
            {
                val += "SELECT CUS_NO FROM dbo.CUST WHERE CUS_NO BETWEEN '" + this.txtCustB.Text.Replace("'", "''") + "' AND '" + this.txtCustE.Text.Replace("'", "''") + "'";
            }
            else if (this.txtCustB.Text.Length > 0 && this.chkIs.Checked)
            {
                val += "SELECT CUS_NO FROM dbo.CUST WHERE "+CommonHelper.GetCustChkWhere("CUS_NO",this.txtCustB.Text.ToString().Trim(),false);
            }
            else
            {
                // Any other combination, such as a start value with no end while unchecked, gives
                // a query that returns no rows, so the callers loop zero times.
                val += "SELECT CUS_NO FROM dbo.CUST WHERE 1<>1";
            }


            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("SQLSTRING", val);

            var aDataSet = new CommonVar.PriratecDataSet();
            aDataSet = CDataSetDataManager.GetDataSet("Query_Service.rem", parms);

            return aDataSet;
        }

        private CComboBox lstMod;

        /// <summary>
        /// Sets OutputPGM and OutputParameters as a semicolon-joined string, for example
        /// "CUSDZLIST;&lt;module id&gt;;ONLINE".
        /// </summary>
        private void btnCustomDesign_Click(object sender, EventArgs e)
        {
            OutputPGM = "SYSAREDITOR";
            OutputParameters = PGM + ";" + lstMod.SelectedValue + ";" + (OfflineMode ? "OFFLINE" : "ONLINE");
        }
        private CButtonXP btnCustomDesign;

        #region "Windows Form 設計工具產生的程式碼"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. tableLayoutPanel2 holds the date type, date range, customer range and
        /// button panel. tableLayoutPanel1 holds the module, printer, copy count, print date and
        /// custom design button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMCustDZList));
            panel1 = new System.Windows.Forms.Panel();
            btnPrint = new Priratec.Windows.Forms.CButtonXP();
            btnExport = new Priratec.Windows.Forms.CButtonXP();
            btnView = new Priratec.Windows.Forms.CButtonXP();
            cLabel5 = new Priratec.Windows.Forms.CLabel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            cLabel6 = new Priratec.Windows.Forms.CLabel();
            cLabel7 = new Priratec.Windows.Forms.CLabel();
            cobDate = new Priratec.Windows.Forms.CComboBox();
            txtDzB = new Priratec.Windows.Forms.CDateTimePicker();
            txtDzE = new Priratec.Windows.Forms.CDateTimePicker();
            cLabel8 = new Priratec.Windows.Forms.CLabel();
            chkIs = new Priratec.Windows.Forms.CCheckBox();
            txtCustB = new Priratec.Windows.Forms.CTextBox4Button();
            txtCustE = new Priratec.Windows.Forms.CTextBox4Button();
            cLabel9 = new Priratec.Windows.Forms.CLabel();
            cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            cbPrinter = new Priratec.Windows.Forms.CComboBox();
            cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            btnCustomDesign = new Priratec.Windows.Forms.CButtonXP();
            cLabel3 = new Priratec.Windows.Forms.CLabel();
            cLabel4 = new Priratec.Windows.Forms.CLabel();
            txtPrintDate = new Priratec.Windows.Forms.CDateTimePicker();
            txtPrintCount = new Priratec.Windows.Forms.CTextBox();
            cLabel2 = new Priratec.Windows.Forms.CLabel();
            cLabel1 = new Priratec.Windows.Forms.CLabel();
            lstMod = new Priratec.Windows.Forms.CComboBox();
            ((System.ComponentModel.ISupportInitialize)(_dsShUsr)).BeginInit();
            panel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            cGroupBox2.SuspendLayout();
            cGroupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            tableLayoutPanel2.SetColumnSpan(panel1, 4);
            panel1.Controls.Add(btnPrint);
            panel1.Controls.Add(btnExport);
            panel1.Controls.Add(btnView);
            panel1.Name = "panel1";
            // 
            // btnPrint
            // 
            btnPrint.AdjustImageLocation = new Point(0, 0);
            btnPrint.BtnStyle = XPStyle.Alternate;
            resources.ApplyResources(btnPrint, "btnPrint");
            btnPrint.Name = "btnPrint";
            btnPrint.Click += new EventHandler(btnPrint_Click);
            // 
            // btnExport
            // 
            btnExport.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(btnExport, "btnExport");
            btnExport.Name = "btnExport";
            btnExport.Click += new EventHandler(btnExport_Click);
            // 
            // btnView
            // 
            btnView.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(btnView, "btnView");
            btnView.Name = "btnView";
            btnView.Click += new EventHandler(btnView_Click);
            // 
            // cLabel5
            // 
            resources.ApplyResources(cLabel5, "cLabel5");
            cLabel5.BorderColor = Color.Empty;
            cLabel5.Name = "cLabel5";
            cLabel5.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            // The counts stood in the form resources (LayoutSettings), which Mono cannot apply; panel1 spans columns 1-4.
            tableLayoutPanel2.ColumnCount = 5;
            tableLayoutPanel2.RowCount = 5;
            tableLayoutPanel2.Controls.Add(cLabel5, 0, 0);
            tableLayoutPanel2.Controls.Add(cLabel6, 0, 2);
            tableLayoutPanel2.Controls.Add(cLabel7, 0, 1);
            tableLayoutPanel2.Controls.Add(cobDate, 1, 0);
            tableLayoutPanel2.Controls.Add(txtDzB, 1, 1);
            tableLayoutPanel2.Controls.Add(txtDzE, 3, 1);
            tableLayoutPanel2.Controls.Add(cLabel8, 2, 1);
            tableLayoutPanel2.Controls.Add(chkIs, 4, 2);
            tableLayoutPanel2.Controls.Add(txtCustB, 1, 2);
            tableLayoutPanel2.Controls.Add(txtCustE, 3, 2);
            tableLayoutPanel2.Controls.Add(cLabel9, 2, 2);
            tableLayoutPanel2.Controls.Add(panel1, 1, 4);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel6
            // 
            resources.ApplyResources(cLabel6, "cLabel6");
            cLabel6.BorderColor = Color.Empty;
            cLabel6.Name = "cLabel6";
            cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel7
            // 
            resources.ApplyResources(cLabel7, "cLabel7");
            cLabel7.BorderColor = Color.Empty;
            cLabel7.Name = "cLabel7";
            cLabel7.UseCompatibleTextRendering = true;
            // 
            // cobDate
            // 
            tableLayoutPanel2.SetColumnSpan(cobDate, 3);
            cobDate.DropDownStyle = ComboBoxStyle.DropDownList;
            cobDate.FormattingEnabled = true;
            cobDate.Items.AddRange(new object[] { resources.GetString("cobDate.Items"), resources.GetString("cobDate.Items1"), resources.GetString("cobDate.Items2"), resources.GetString("cobDate.Items3") });
            resources.ApplyResources(cobDate, "cobDate");
            cobDate.Name = "cobDate";
            // 
            // txtDzB
            // 
            resources.ApplyResources(txtDzB, "txtDzB");
            txtDzB.DataMember = "";
            txtDzB.DateRangeStartID = "";
            txtDzB.Format = DateTimePickerFormat.Custom;
            txtDzB.Name = "txtDzB";
            txtDzB.Value = new DateTime(2015, 6, 11, 0, 0, 0, 0);
            // 
            // txtDzE
            // 
            resources.ApplyResources(txtDzE, "txtDzE");
            txtDzE.DataMember = "";
            txtDzE.DateRangeStartID = "";
            txtDzE.Format = DateTimePickerFormat.Custom;
            txtDzE.Name = "txtDzE";
            txtDzE.Value = new DateTime(2015, 6, 11, 0, 0, 0, 0);
            // 
            // cLabel8
            // 
            cLabel8.BorderColor = Color.Empty;
            resources.ApplyResources(cLabel8, "cLabel8");
            cLabel8.Name = "cLabel8";
            cLabel8.UseCompatibleTextRendering = true;
            // 
            // chkIs
            // 
            resources.ApplyResources(chkIs, "chkIs");
            chkIs.Name = "chkIs";
            chkIs.UseCompatibleTextRendering = true;
            chkIs.UseVisualStyleBackColor = true;
            chkIs.CheckedChanged += new EventHandler(chkIs_CheckedChanged);
            // 
            // txtCustB
            // 
            txtCustB.BackColor = SystemColors.Window;
            txtCustB.BilNo = null;
            txtCustB.BlankSearchType = EBlankSearchType.All;
            txtCustB.BorderStyle = BorderStyle.None;
            txtCustB.ButtonBackColor = Color.IndianRed;
            txtCustB.ButtonForeColor = SystemColors.ControlText;
            txtCustB.ConditionType = EConditionType.Condition1;
            txtCustB.CustomLocalDataJoin = null;
            txtCustB.CustomQueryWinItem = null;
            resources.ApplyResources(txtCustB, "txtCustB");
            txtCustB.Name = "txtCustB";
            txtCustB.QueryWinID = "CUST_ALL";
            txtCustB.SearchCaseSensitive = false;
            txtCustB.TabStop = false;
            // 
            // txtCustE
            // 
            txtCustE.BackColor = SystemColors.Window;
            txtCustE.BilNo = null;
            txtCustE.BlankSearchType = EBlankSearchType.All;
            txtCustE.BorderStyle = BorderStyle.None;
            txtCustE.ButtonBackColor = Color.IndianRed;
            txtCustE.ButtonForeColor = SystemColors.ControlText;
            txtCustE.ConditionType = EConditionType.Condition1;
            txtCustE.CustomLocalDataJoin = null;
            txtCustE.CustomQueryWinItem = null;
            resources.ApplyResources(txtCustE, "txtCustE");
            txtCustE.Name = "txtCustE";
            txtCustE.QueryWinID = "CUST_ALL";
            txtCustE.SearchCaseSensitive = false;
            txtCustE.TabStop = false;
            txtCustE.Enter += new EventHandler(txtCustE_Enter);
            // 
            // cLabel9
            // 
            cLabel9.BorderColor = Color.Empty;
            resources.ApplyResources(cLabel9, "cLabel9");
            cLabel9.Name = "cLabel9";
            cLabel9.UseCompatibleTextRendering = true;
            // 
            // cGroupBox2
            // 
            cGroupBox2.Controls.Add(tableLayoutPanel2);
            resources.ApplyResources(cGroupBox2, "cGroupBox2");
            cGroupBox2.Name = "cGroupBox2";
            cGroupBox2.TabStop = false;
            // 
            // cbPrinter
            // 
            tableLayoutPanel1.SetColumnSpan(cbPrinter, 3);
            cbPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPrinter.FormattingEnabled = true;
            resources.ApplyResources(cbPrinter, "cbPrinter");
            cbPrinter.Name = "cbPrinter";
            // 
            // cGroupBox1
            // 
            cGroupBox1.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(cGroupBox1, "cGroupBox1");
            cGroupBox1.Name = "cGroupBox1";
            cGroupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.RowCount = 4;
            // Its boxes all span columns 1-3, which Mono sizes by single-column controls only: column 1 takes their width.
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 276F));
            tableLayoutPanel1.Controls.Add(btnCustomDesign, 4, 0);
            tableLayoutPanel1.Controls.Add(cLabel3, 0, 2);
            tableLayoutPanel1.Controls.Add(cLabel4, 0, 3);
            tableLayoutPanel1.Controls.Add(txtPrintDate, 1, 3);
            tableLayoutPanel1.Controls.Add(txtPrintCount, 1, 2);
            tableLayoutPanel1.Controls.Add(cLabel2, 0, 1);
            tableLayoutPanel1.Controls.Add(cLabel1, 0, 0);
            tableLayoutPanel1.Controls.Add(cbPrinter, 1, 1);
            tableLayoutPanel1.Controls.Add(lstMod, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnCustomDesign
            // 
            btnCustomDesign.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(btnCustomDesign, "btnCustomDesign");
            btnCustomDesign.Name = "btnCustomDesign";
            btnCustomDesign.Click += new EventHandler(btnCustomDesign_Click);
            // 
            // cLabel3
            // 
            resources.ApplyResources(cLabel3, "cLabel3");
            cLabel3.BorderColor = Color.Empty;
            cLabel3.Name = "cLabel3";
            cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(cLabel4, "cLabel4");
            cLabel4.BorderColor = Color.Empty;
            cLabel4.Name = "cLabel4";
            cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtPrintDate
            // 
            tableLayoutPanel1.SetColumnSpan(txtPrintDate, 3);
            resources.ApplyResources(txtPrintDate, "txtPrintDate");
            txtPrintDate.DataMember = "";
            txtPrintDate.DateRangeStartID = "";
            txtPrintDate.Format = DateTimePickerFormat.Custom;
            txtPrintDate.Name = "txtPrintDate";
            txtPrintDate.Value = new DateTime(2015, 6, 11, 0, 0, 0, 0);
            // 
            // txtPrintCount
            // 
            txtPrintCount.BorderColor = Color.Empty;
            tableLayoutPanel1.SetColumnSpan(txtPrintCount, 3);
            txtPrintCount.Enter2Tab = true;
            txtPrintCount.FormatNullText = true;
            resources.ApplyResources(txtPrintCount, "txtPrintCount");
            txtPrintCount.Name = "txtPrintCount";
            txtPrintCount.TextDataType = EDataType.Int;
            // 
            // cLabel2
            // 
            resources.ApplyResources(cLabel2, "cLabel2");
            cLabel2.BorderColor = Color.Empty;
            cLabel2.Name = "cLabel2";
            cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(cLabel1, "cLabel1");
            cLabel1.BorderColor = Color.Empty;
            cLabel1.Name = "cLabel1";
            cLabel1.UseCompatibleTextRendering = true;
            // 
            // lstMod
            // 
            tableLayoutPanel1.SetColumnSpan(lstMod, 3);
            lstMod.DropDownStyle = ComboBoxStyle.DropDownList;
            lstMod.FormattingEnabled = true;
            resources.ApplyResources(lstMod, "lstMod");
            lstMod.Name = "lstMod";
            // 
            // CMCustDZList
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = Color.FromArgb(241, 241, 241);
            Controls.Add(cGroupBox2);
            Controls.Add(cGroupBox1);
            Name = "CMCustDZList";
            PGM = "CUSDZLIST";
            resources.ApplyResources(this, "$this");
            Load += new EventHandler(CMCustDZList_Load);
            ((System.ComponentModel.ISupportInitialize)(_dsShUsr)).EndInit();
            panel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            cGroupBox2.ResumeLayout(false);
            cGroupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
