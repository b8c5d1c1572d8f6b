namespace Priratec.Windows.Forms
{
    partial class CMBilExcelImport
    {
        /// <summary>
        /// 必要的設計工具變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼
        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMBilExcelImport));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txtExcelPath = new Priratec.Windows.Forms.CTextBox4Button();
            this.chkFirst = new Priratec.Windows.Forms.CCheckBox();
            this.btnReadExcel = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cbExcelTableName = new Priratec.Windows.Forms.CComboBox();
            this.btnImportData = new Priratec.Windows.Forms.CButtonXP();
            this.cbDbTable = new Priratec.Windows.Forms.CComboBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.pnlExcel2Db = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnSubmit = new Priratec.Windows.Forms.CButtonXP();
            this.cCheckBox2 = new Priratec.Windows.Forms.CCheckBox();
            this.cDataGrid2 = new Priratec.Windows.Forms.CDataGrid();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pnlWait = new Priratec.Windows.Forms.CPanel();
            this.lbInfo = new Priratec.Windows.Forms.CLabel();
            this.cTabControl1 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid3 = new Priratec.Windows.Forms.CDataGrid();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.txtErrorMsg = new Priratec.Windows.Forms.CTextBox();
            this.pnlImportType = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cbImportType = new Priratec.Windows.Forms.CComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.txtTP_NO = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.txtCUS_NO = new Priratec.Windows.Forms.CTextBox();
            this.btn_ftsd = new Priratec.Windows.Forms.CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.pnlExcel2Db.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).BeginInit();
            this.pnlWait.SuspendLayout();
            this.cTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.cPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid3)).BeginInit();
            this.cGroupBox2.SuspendLayout();
            this.pnlImportType.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btn_ftsd);
            this.panButton.Controls.Add(this.cCheckBox2);
            this.panButton.Controls.Add(this.btnImportData);
            this.panButton.Controls.Add(this.btnCancel);
            this.panButton.Controls.Add(this.btnSubmit);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cTabControl1);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtExcelPath, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkFirst, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnReadExcel, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtExcelPath
            // 
            resources.ApplyResources(this.txtExcelPath, "txtExcelPath");
            this.txtExcelPath.BackColor = System.Drawing.SystemColors.Window;
            this.txtExcelPath.BilNo = null;
            this.txtExcelPath.BlankSearchType = EBlankSearchType.None;
            this.txtExcelPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtExcelPath.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtExcelPath.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtExcelPath.ConditionType = EConditionType.None;
            this.txtExcelPath.CustomLocalDataJoin = null;
            this.txtExcelPath.CustomQueryWinItem = null;
            this.txtExcelPath.Name = "txtExcelPath";
            this.txtExcelPath.SearchCaseSensitive = false;
            this.txtExcelPath.TabStop = false;
            this.txtExcelPath.ButtonClick += new System.EventHandler(this.txtExcelPath_ButtonClick);
            // 
            // chkFirst
            // 
            resources.ApplyResources(this.chkFirst, "chkFirst");
            this.chkFirst.Checked = true;
            this.chkFirst.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFirst.Name = "chkFirst";
            this.chkFirst.UseCompatibleTextRendering = true;
            this.chkFirst.UseVisualStyleBackColor = true;
            // 
            // btnReadExcel
            // 
            this.btnReadExcel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnReadExcel, "btnReadExcel");
            this.btnReadExcel.Name = "btnReadExcel";
            this.btnReadExcel.UseVisualStyleBackColor = true;
            this.btnReadExcel.Click += new System.EventHandler(this.btnReadExcel_Click);
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cbExcelTableName
            // 
            this.cbExcelTableName.FormattingEnabled = true;
            resources.ApplyResources(this.cbExcelTableName, "cbExcelTableName");
            this.cbExcelTableName.Name = "cbExcelTableName";
            // 
            // btnImportData
            // 
            this.btnImportData.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnImportData, "btnImportData");
            this.btnImportData.Name = "btnImportData";
            this.btnImportData.UseVisualStyleBackColor = true;
            this.btnImportData.Click += new System.EventHandler(this.btnImportData_Click);
            // 
            // cbDbTable
            // 
            this.cbDbTable.FormattingEnabled = true;
            resources.ApplyResources(this.cbDbTable, "cbDbTable");
            this.cbDbTable.Name = "cbDbTable";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.cDataGrid1);
            this.cGroupBox1.Controls.Add(this.pnlExcel2Db);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "ExcelSheetTable";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "INV.BILEXCEL";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "TARGET_FIELD=C";
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // pnlExcel2Db
            // 
            this.pnlExcel2Db.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlExcel2Db.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.pnlExcel2Db, "pnlExcel2Db");
            this.pnlExcel2Db.Name = "pnlExcel2Db";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cbDbTable, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel4, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbExcelTableName, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSubmit.BtnStyle = XPStyle.Black;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // cCheckBox2
            // 
            resources.ApplyResources(this.cCheckBox2, "cCheckBox2");
            this.cCheckBox2.Checked = true;
            this.cCheckBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cCheckBox2.ForeColor = System.Drawing.Color.Blue;
            this.cCheckBox2.Name = "cCheckBox2";
            this.cCheckBox2.UseCompatibleTextRendering = true;
            this.cCheckBox2.UseVisualStyleBackColor = true;
            this.cCheckBox2.CheckedChanged += new System.EventHandler(this.cCheckBox2_CheckedChanged);
            // 
            // cDataGrid2
            // 
            this.cDataGrid2.AllowNavigation = false;
            this.cDataGrid2.AllowSorting = false;
            this.cDataGrid2.AutoFillWidth = false;
            this.cDataGrid2.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid2.CaptionVisible = false;
            this.cDataGrid2.DBGridTableStyle = null;
            this.cDataGrid2.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid2, "cDataGrid2");
            this.cDataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid2.InCellAutoComplete = false;
            this.cDataGrid2.InitWidth = true;
            this.cDataGrid2.Name = "cDataGrid2";
            this.cDataGrid2.RowHeaderWidth = 44;
            this.cDataGrid2.StyleFields = "IS_CHECKED=B";
            this.cDataGrid2.DBGridRowHeaderDoubleClick += new Priratec.Windows.Forms.GridDoubleClickEventHandler(this.cDataGrid2_DBGridRowHeaderDoubleClick);
            this.cDataGrid2.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid2_EnableRow);
            this.cDataGrid2.AfterRefresh += new System.EventHandler(this.cDataGrid2_AfterRefresh);
            this.cDataGrid2.LoadCustomFields += new System.EventHandler(this.cDataGrid2_LoadCustomFields);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // pnlWait
            // 
            this.pnlWait.BackColor = System.Drawing.Color.LightGray;
            this.pnlWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWait.Controls.Add(this.lbInfo);
            resources.ApplyResources(this.pnlWait, "pnlWait");
            this.pnlWait.Name = "pnlWait";
            // 
            // lbInfo
            // 
            this.lbInfo.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.ForeColor = System.Drawing.Color.Red;
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.UseCompatibleTextRendering = true;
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
            this.tabPage1.Controls.Add(this.cPanel3);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cDataGrid2);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cPanel4);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.cDataGrid3);
            this.cPanel4.Controls.Add(this.cGroupBox2);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // cDataGrid3
            // 
            this.cDataGrid3.AllowNavigation = false;
            this.cDataGrid3.AllowSorting = false;
            this.cDataGrid3.AutoFillWidth = false;
            this.cDataGrid3.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid3.CaptionVisible = false;
            this.cDataGrid3.DBGridTableStyle = null;
            this.cDataGrid3.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid3, "cDataGrid3");
            this.cDataGrid3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid3.InCellAutoComplete = false;
            this.cDataGrid3.InitWidth = true;
            this.cDataGrid3.Name = "cDataGrid3";
            this.cDataGrid3.RowHeaderWidth = 44;
            this.cDataGrid3.AfterRefresh += new System.EventHandler(this.cDataGrid3_AfterRefresh);
            this.cDataGrid3.LoadCustomFields += new System.EventHandler(this.cDataGrid3_LoadCustomFields);
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.txtErrorMsg);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // txtErrorMsg
            // 
            this.txtErrorMsg.BorderColor = System.Drawing.Color.Empty;
            this.txtErrorMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtErrorMsg, "txtErrorMsg");
            this.txtErrorMsg.Enter2Tab = true;
            this.txtErrorMsg.FormatNullText = true;
            this.txtErrorMsg.Name = "txtErrorMsg";
            // 
            // pnlImportType
            // 
            this.pnlImportType.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.pnlImportType, "pnlImportType");
            this.pnlImportType.Name = "pnlImportType";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cLabel3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbImportType, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cbImportType
            // 
            this.cbImportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImportType.FormattingEnabled = true;
            this.cbImportType.Items.AddRange(new object[] {
            resources.GetString("cbImportType.Items"),
            resources.GetString("cbImportType.Items1"),
            resources.GetString("cbImportType.Items2"),
            resources.GetString("cbImportType.Items3"),
            resources.GetString("cbImportType.Items4"),
            resources.GetString("cbImportType.Items5")});
            resources.ApplyResources(this.cbImportType, "cbImportType");
            this.cbImportType.Name = "cbImportType";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.cLabel5, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtTP_NO, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.cLabel6, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtCUS_NO, 3, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // cLabel5
            // 
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // txtTP_NO
            // 
            this.txtTP_NO.BackColor = System.Drawing.SystemColors.Window;
            this.txtTP_NO.BilNo = null;
            this.txtTP_NO.BlankSearchType = EBlankSearchType.None;
            this.txtTP_NO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTP_NO.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtTP_NO.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTP_NO.ConditionType = EConditionType.None;
            this.txtTP_NO.CustomLocalDataJoin = null;
            this.txtTP_NO.CustomQueryWinItem = null;
            this.txtTP_NO.DataMember = "MF_SKZF.TP_NO";
            resources.ApplyResources(this.txtTP_NO, "txtTP_NO");
            this.txtTP_NO.Name = "txtTP_NO";
            this.txtTP_NO.PGM = null;
            this.txtTP_NO.QueryWinID = "WEBPOS_TPPAY";
            this.txtTP_NO.RowFilter = "PAY_TYPE=\'3\'";
            this.txtTP_NO.SearchCaseSensitive = false;
            this.txtTP_NO.SQLWhere = "PAY_TYPE=\'3\'";
            this.txtTP_NO.TabStop = false;
            this.txtTP_NO.Leave += new System.EventHandler(this.txtTP_NO_Leave);
            this.txtTP_NO.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtTP_NO_FormatString);
            // 
            // cLabel6
            // 
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // txtCUS_NO
            // 
            this.txtCUS_NO.BorderColor = System.Drawing.Color.Empty;
            this.txtCUS_NO.DataMember = "MF_SKZF.CUS_NO";
            this.txtCUS_NO.Enter2Tab = true;
            this.txtCUS_NO.FormatNullText = true;
            resources.ApplyResources(this.txtCUS_NO, "txtCUS_NO");
            this.txtCUS_NO.Name = "txtCUS_NO";
            this.txtCUS_NO.ReadOnly = true;
            this.txtCUS_NO.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCUS_NO_FormatString);
            // 
            // btn_ftsd
            // 
            this.btn_ftsd.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn_ftsd, "btn_ftsd");
            this.btn_ftsd.Name = "btn_ftsd";
            this.btn_ftsd.UseVisualStyleBackColor = true;
            this.btn_ftsd.Click += new System.EventHandler(this.btn_ftsd_Click);
            // 
            // CMBilExcelImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlWait);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.pnlImportType);
            this.Controls.Add(this.panel1);
            this.Name = "CMBilExcelImport";
            this.Activated += new System.EventHandler(this.CMBilExcelImport_Activated);
            this.Load += new System.EventHandler(this.CMBilExcelImport_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.pnlImportType, 0);
            this.Controls.SetChildIndex(this.cPanel1, 0);
            this.Controls.SetChildIndex(this.cPanel2, 0);
            this.Controls.SetChildIndex(this.pnlWait, 0);
            this.Controls.SetChildIndex(this.panButton, 0);
            this.Controls.SetChildIndex(this.panMain, 0);
            this.panButton.ResumeLayout(false);
            this.panButton.PerformLayout();
            this.panMain.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.pnlExcel2Db.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).EndInit();
            this.pnlWait.ResumeLayout(false);
            this.pnlWait.PerformLayout();
            this.cTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid3)).EndInit();
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox2.PerformLayout();
            this.pnlImportType.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CPanel cPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel1;
        private CTextBox4Button txtExcelPath;
        private CCheckBox chkFirst;
        private CLabel cLabel2;
        private CComboBox cbExcelTableName;
        private CComboBox cbDbTable;
        private CPanel cPanel2;
        private CGroupBox cGroupBox1;
        private CDataGrid cDataGrid1;
        private CButtonXP btnCancel;
        private CButtonXP btnSubmit;
        private CDataGrid cDataGrid2;
        private CCheckBox cCheckBox2;
        private CButtonXP btnImportData;
        private CPanel pnlExcel2Db;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel4;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private CButtonXP btnReadExcel;
        private CPanel pnlWait;
        private CLabel lbInfo;
        private CTabControl cTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private CGroupBox cGroupBox2;
        private CDataGrid cDataGrid3;
        private CTextBox txtErrorMsg;
        private CPanel cPanel3;
        private CPanel cPanel4;
        private System.Windows.Forms.Panel pnlImportType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private CLabel cLabel3;
        private CComboBox cbImportType;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private CLabel cLabel5;
        private CTextBox4Button txtTP_NO;
        private CLabel cLabel6;
        private CTextBox txtCUS_NO;
        private CButtonXP btn_ftsd;
    }
}
