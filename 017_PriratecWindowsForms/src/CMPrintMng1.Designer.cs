namespace Priratec.Windows.Forms
{
    partial class CMPrintMng1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

                #region Windows 窗体设计器生成的代码

        /// 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPrintMng1));
            this.pnlTop = new Priratec.Windows.Forms.CPanel();
            this.pnlBilInfo = new Priratec.Windows.Forms.CPanel();
            this.gbxSearch = new Priratec.Windows.Forms.CGroupBox();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.pnlSearch = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.txtFhNoE = new Priratec.Windows.Forms.CTextBox();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.txtFhNoB = new Priratec.Windows.Forms.CTextBox();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cCheckBox2 = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txtBeginDate = new Priratec.Windows.Forms.CDateTimePicker();
            this.txtEndDate = new Priratec.Windows.Forms.CDateTimePicker();
            this.txtCusNoKd = new Priratec.Windows.Forms.CTextBox4Button();
            this.btnSearch = new Priratec.Windows.Forms.CButtonXP();
            this.lblCount = new Priratec.Windows.Forms.CLabel();
            this.btnCustomDesign = new Priratec.Windows.Forms.CButtonXP();
            this.pnlCtrl = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnView = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.chkPrinterSetting = new Priratec.Windows.Forms.CCheckBox();
            this.chkPtnSw = new Priratec.Windows.Forms.CCheckBox();
            this.chkMergeBil = new Priratec.Windows.Forms.CCheckBox();
            this.btnPrint = new Priratec.Windows.Forms.CButtonXP();
            this.pnlMiddle = new Priratec.Windows.Forms.CPanel();
            this.gbxBilInfo = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labAcId = new Priratec.Windows.Forms.CLabel();
            this.txtMod = new Priratec.Windows.Forms.CTextBox4Button();
            this.lbAcRem = new Priratec.Windows.Forms.CLabel();
            this.pnlTop.SuspendLayout();
            this.pnlBilInfo.SuspendLayout();
            this.gbxSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlCtrl.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.gbxBilInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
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
            this.gbxSearch.Controls.Add(this.cDataGrid1);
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
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "SEL=B\n";
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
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
            this.tableLayoutPanel2.Controls.Add(this.cLabel7, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtFhNoE, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel4, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtFhNoB, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.cCheckBox2, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBeginDate, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtEndDate, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtCusNoKd, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnSearch, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblCount, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnCustomDesign, 4, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.DataMember = null;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // txtFhNoE
            // 
            resources.ApplyResources(this.txtFhNoE, "txtFhNoE");
            this.txtFhNoE.BorderColor = System.Drawing.Color.Empty;
            this.txtFhNoE.Enter2Tab = true;
            this.txtFhNoE.FormatNullText = true;
            this.txtFhNoE.Name = "txtFhNoE";
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.DataMember = null;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtFhNoB
            // 
            resources.ApplyResources(this.txtFhNoB, "txtFhNoB");
            this.txtFhNoB.BorderColor = System.Drawing.Color.Empty;
            this.txtFhNoB.Enter2Tab = true;
            this.txtFhNoB.FormatNullText = true;
            this.txtFhNoB.Name = "txtFhNoB";
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.DataMember = null;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.DataMember = null;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cCheckBox2
            // 
            resources.ApplyResources(this.cCheckBox2, "cCheckBox2");
            this.cCheckBox2.DataMember = null;
            this.cCheckBox2.Name = "cCheckBox2";
            this.cCheckBox2.UseCompatibleTextRendering = true;
            this.cCheckBox2.CheckedChanged += new System.EventHandler(this.cCheckBox2_CheckedChanged);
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
            // txtCusNoKd
            // 
            this.txtCusNoKd.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNoKd.BilNo = null;
            this.txtCusNoKd.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.QueryWin;
            this.txtCusNoKd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusNoKd.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusNoKd.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusNoKd.ConditionType = EConditionType.None;
            this.txtCusNoKd.CustomLocalDataJoin = null;
            this.txtCusNoKd.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusNoKd, "txtCusNoKd");
            this.txtCusNoKd.Name = "txtCusNoKd";
            this.txtCusNoKd.QueryWinID = "CUST2";
            this.txtCusNoKd.RowFilter = "OBJ_ID<>1 AND ISNULL(CHK_KD,\'\')=\'T\'";
            this.txtCusNoKd.SearchCaseSensitive = false;
            this.txtCusNoKd.TabStop = false;
            this.txtCusNoKd.Leave += new System.EventHandler(this.txtCusNoKd_Leave);
            this.txtCusNoKd.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCusNoKd_FormatString);
            // 
            // btnSearch
            // 
            this.btnSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSearch.BtnStyle = Priratec.Windows.Forms.XPStyle.Highlight;
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblCount
            // 
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.BorderColor = System.Drawing.Color.Empty;
            this.lblCount.DataMember = null;
            this.lblCount.Name = "lblCount";
            this.lblCount.UseCompatibleTextRendering = true;
            // 
            // btnCustomDesign
            // 
            this.btnCustomDesign.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCustomDesign, "btnCustomDesign");
            this.btnCustomDesign.Name = "btnCustomDesign";
            this.btnCustomDesign.Click += new System.EventHandler(this.btnCustomDesign_Click);
            // 
            // pnlCtrl
            // 
            this.pnlCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlCtrl.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.pnlCtrl, "pnlCtrl");
            this.pnlCtrl.Name = "pnlCtrl";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.btnView, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.btnClose, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.chkPrinterSetting, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.chkPtnSw, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.chkMergeBil, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnPrint, 2, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // btnView
            // 
            this.btnView.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Name = "btnView";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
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
            // chkPtnSw
            // 
            resources.ApplyResources(this.chkPtnSw, "chkPtnSw");
            this.chkPtnSw.DataMember = null;
            this.chkPtnSw.Name = "chkPtnSw";
            this.chkPtnSw.UseCompatibleTextRendering = true;
            this.chkPtnSw.CheckedChanged += new System.EventHandler(this.btnSearch_Click);
            // 
            // chkMergeBil
            // 
            resources.ApplyResources(this.chkMergeBil, "chkMergeBil");
            this.chkMergeBil.DataMember = null;
            this.chkMergeBil.Name = "chkMergeBil";
            this.chkMergeBil.UseCompatibleTextRendering = true;
            // 
            // btnPrint
            // 
            this.btnPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPrint.BtnStyle = Priratec.Windows.Forms.XPStyle.Action;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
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
            resources.ApplyResources(this.labAcId, "labAcId");
            this.labAcId.BorderColor = System.Drawing.Color.Empty;
            this.labAcId.DataMember = null;
            this.labAcId.Name = "labAcId";
            this.labAcId.UseCompatibleTextRendering = true;
            // 
            // txtMod
            // 
            this.txtMod.BackColor = System.Drawing.SystemColors.Window;
            this.txtMod.BilNo = null;
            this.txtMod.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.QueryWin;
            this.txtMod.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMod.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtMod.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtMod.ConditionType = EConditionType.None;
            this.txtMod.CustomLocalDataJoin = null;
            this.txtMod.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtMod, "txtMod");
            this.txtMod.Name = "txtMod";
            this.txtMod.SearchCaseSensitive = false;
            this.txtMod.TabStop = false;
            this.txtMod.ButtonClick += new System.EventHandler(this.txtMod_ButtonClick_1);
            // 
            // lbAcRem
            // 
            resources.ApplyResources(this.lbAcRem, "lbAcRem");
            this.lbAcRem.BorderColor = System.Drawing.Color.Empty;
            this.lbAcRem.DataMember = null;
            this.lbAcRem.ForeColor = System.Drawing.Color.Blue;
            this.lbAcRem.Name = "lbAcRem";
            this.lbAcRem.UseCompatibleTextRendering = true;
            // 
            // CMPrintMng1
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMPrintMng1";
            this.pnlTop.ResumeLayout(false);
            this.pnlBilInfo.ResumeLayout(false);
            this.gbxSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.pnlCtrl.ResumeLayout(false);
            this.pnlCtrl.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.gbxBilInfo.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
                #endregion

        private CPanel pnlTop;
        private CPanel pnlBilInfo;
        private CGroupBox gbxSearch;
        private CPanel pnlSearch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel7;
        private CTextBox txtFhNoE;
        private CLabel cLabel4;
        private CTextBox txtFhNoB;
        private CLabel cLabel3;
        private CLabel cLabel2;
        private CLabel cLabel1;
        private CDateTimePicker txtBeginDate;
        private CDateTimePicker txtEndDate;
        private CTextBox4Button txtCusNoKd;
        private CButtonXP btnSearch;
        private CLabel lblCount;
        private CPanel pnlCtrl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private CButtonXP btnView;
        private CButtonXP btnClose;
        private CCheckBox chkPrinterSetting;
        private CCheckBox chkPtnSw;
        private CCheckBox chkMergeBil;
        private CButtonXP btnPrint;
        private CPanel pnlMiddle;
        private CGroupBox gbxBilInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel labAcId;
        private CTextBox4Button txtMod;
        private CLabel lbAcRem;
        private CButtonXP btnCustomDesign;
        private CDataGrid cDataGrid1;
        private CCheckBox cCheckBox2;
    }
}
