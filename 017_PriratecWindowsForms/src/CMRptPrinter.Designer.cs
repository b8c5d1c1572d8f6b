using System;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using DataDynamics.ActiveReports.Export.Pdf;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 報表列印與匯出
    /// </summary>
    /// <remarks>
    /// 提供基礎報表列印與輸出功能
    /// </remarks>
    public partial class CMRptPrinter : CMForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMRptPrinter));
            this.cTabControl1 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.template01 = new System.Windows.Forms.ToolStripButton();
            this.template02 = new System.Windows.Forms.ToolStripButton();
            this.template03 = new System.Windows.Forms.ToolStripButton();
            this.template04 = new System.Windows.Forms.ToolStripButton();
            this.template05 = new System.Windows.Forms.ToolStripButton();
            this.btnModNew = new Priratec.Windows.Forms.CButtonXP();
            this.btnCustomDesign = new Priratec.Windows.Forms.CButtonXP();
            this.lstMod = new Priratec.Windows.Forms.CComboBox();
            this.txtAcRem = new Priratec.Windows.Forms.CTextBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cPanel9 = new Priratec.Windows.Forms.CPanel();
            this.cPanel7 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox5 = new Priratec.Windows.Forms.CGroupBox();
            this.cTabControl3 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.cPanel14 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel11 = new Priratec.Windows.Forms.CPanel();
            this.btnSort = new Priratec.Windows.Forms.CButtonXP();
            this.btnMerge = new Priratec.Windows.Forms.CButtonXP();
            this.btnAutoWidth = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel13 = new Priratec.Windows.Forms.CPanel();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.rbExportType2 = new Priratec.Windows.Forms.CRadioButton();
            this.rbExportType1 = new Priratec.Windows.Forms.CRadioButton();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.cPanel6 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox3 = new Priratec.Windows.Forms.CGroupBox();
            this.pnlStyle2 = new Priratec.Windows.Forms.CPanel();
            this.cPictureBox1 = new Priratec.Windows.Forms.CPictureBox();
            this.pnlStyle1 = new Priratec.Windows.Forms.CPanel();
            this.cbBorder = new Priratec.Windows.Forms.CCheckBox();
            this.cbLadder = new Priratec.Windows.Forms.CCheckBox();
            this.cbColor = new Priratec.Windows.Forms.CCheckBox();
            this.cbTotal = new Priratec.Windows.Forms.CCheckBox();
            this.cbSubTotal = new Priratec.Windows.Forms.CCheckBox();
            this.cbHline = new Priratec.Windows.Forms.CCheckBox();
            this.cbSubColor = new Priratec.Windows.Forms.CCheckBox();
            this.cbAutoBL = new Priratec.Windows.Forms.CCheckBox();
            this.cPanel8 = new Priratec.Windows.Forms.CPanel();
            this.lstStyle = new Priratec.Windows.Forms.CComboBox();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cGroupBox4 = new Priratec.Windows.Forms.CGroupBox();
            this.btnTailsFont = new Priratec.Windows.Forms.CButton();
            this.btnContentFont = new Priratec.Windows.Forms.CButton();
            this.btnCompanyFont = new Priratec.Windows.Forms.CButton();
            this.btnTitleFont = new Priratec.Windows.Forms.CButton();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.cPanel12 = new Priratec.Windows.Forms.CPanel();
            this.cCheckISSysDate = new Priratec.Windows.Forms.CCheckBox();
            this.txtNewPage = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel14 = new Priratec.Windows.Forms.CLabel();
            this.cLabel13 = new Priratec.Windows.Forms.CLabel();
            this.rbDirection1 = new Priratec.Windows.Forms.CRadioButton();
            this.rbDirection2 = new Priratec.Windows.Forms.CRadioButton();
            this.txtPrintDate = new Priratec.Windows.Forms.CDateTimePicker();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.numMartinBottom = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel11 = new Priratec.Windows.Forms.CLabel();
            this.numMartinTop = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel12 = new Priratec.Windows.Forms.CLabel();
            this.numMartinRight = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel10 = new Priratec.Windows.Forms.CLabel();
            this.numMartinLeft = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel9 = new Priratec.Windows.Forms.CLabel();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.lstPaperKind = new Priratec.Windows.Forms.CComboBox();
            this.cPanel5 = new Priratec.Windows.Forms.CPanel();
            this.btnModule = new Priratec.Windows.Forms.CButtonXP();
            this.btnExport1 = new Priratec.Windows.Forms.CButtonXP();
            this.btnDelete = new Priratec.Windows.Forms.CButtonXP();
            this.btnSaveAs = new Priratec.Windows.Forms.CButtonXP();
            this.btnSave = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel10 = new Priratec.Windows.Forms.CPanel();
            this.txtRptName = new Priratec.Windows.Forms.CTextBox();
            this.cLabel8 = new Priratec.Windows.Forms.CLabel();
            this.lstRpt = new Priratec.Windows.Forms.CComboBox();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.btnExport = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.btnEmail = new Priratec.Windows.Forms.CButtonXP();
            this.chkPrinterSetting = new Priratec.Windows.Forms.CCheckBox();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnPreview = new Priratec.Windows.Forms.CButtonXP();
            this.btnPrint = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.tiffExport1 = new DataDynamics.ActiveReports.Export.Tiff.TiffExport();
            this.pdfExport1 = new DataDynamics.ActiveReports.Export.Pdf.PdfExport();
            this.xlsExport1 = new DataDynamics.ActiveReports.Export.Xls.XlsExport();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.cTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel9.SuspendLayout();
            this.cPanel7.SuspendLayout();
            this.cGroupBox5.SuspendLayout();
            this.cTabControl3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.cPanel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel11.SuspendLayout();
            this.cPanel13.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.pnlStyle2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox1)).BeginInit();
            this.pnlStyle1.SuspendLayout();
            this.cPanel8.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.cPanel12.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMartinBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMartinTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMartinRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMartinLeft)).BeginInit();
            this.cPanel5.SuspendLayout();
            this.cPanel10.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.SuspendLayout();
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
            this.cPanel1.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.toolStrip1);
            this.cGroupBox1.Controls.Add(this.btnModNew);
            this.cGroupBox1.Controls.Add(this.btnCustomDesign);
            this.cGroupBox1.Controls.Add(this.lstMod);
            this.cGroupBox1.Controls.Add(this.txtAcRem);
            this.cGroupBox1.Controls.Add(this.cLabel2);
            this.cGroupBox1.Controls.Add(this.cLabel1);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.template01,
            this.template02,
            this.template03,
            this.template04,
            this.template05});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // template01
            // 
            this.template01.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.template01, "template01");
            this.template01.Name = "template01";
            // 
            // template02
            // 
            this.template02.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.template02, "template02");
            this.template02.Name = "template02";
            // 
            // template03
            // 
            this.template03.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.template03, "template03");
            this.template03.Name = "template03";
            // 
            // template04
            // 
            this.template04.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.template04, "template04");
            this.template04.Name = "template04";
            // 
            // template05
            // 
            this.template05.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.template05, "template05");
            this.template05.Name = "template05";
            // 
            // btnModNew
            // 
            this.btnModNew.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnModNew, "btnModNew");
            this.btnModNew.Name = "btnModNew";
            this.btnModNew.UseVisualStyleBackColor = true;
            this.btnModNew.Click += new System.EventHandler(this.btnModNew_Click);
            // 
            // btnCustomDesign
            // 
            this.btnCustomDesign.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCustomDesign, "btnCustomDesign");
            this.btnCustomDesign.Name = "btnCustomDesign";
            this.btnCustomDesign.UseVisualStyleBackColor = true;
            this.btnCustomDesign.Click += new System.EventHandler(this.btnCustomDesign_Click);
            // 
            // lstMod
            // 
            this.lstMod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstMod.FormattingEnabled = true;
            resources.ApplyResources(this.lstMod, "lstMod");
            this.lstMod.Name = "lstMod";
            this.lstMod.SelectedIndexChanged += new System.EventHandler(this.lstMod_SelectedIndexChanged);
            // 
            // txtAcRem
            // 
            this.txtAcRem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtAcRem.BorderColor = System.Drawing.Color.Empty;
            this.txtAcRem.Enter2Tab = true;
            this.txtAcRem.FormatNullText = true;
            resources.ApplyResources(this.txtAcRem, "txtAcRem");
            this.txtAcRem.Name = "txtAcRem";
            this.txtAcRem.ReadOnly = true;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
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
            this.cPanel2.Controls.Add(this.cPanel9);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cPanel9
            // 
            this.cPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel9.Controls.Add(this.cPanel7);
            this.cPanel9.Controls.Add(this.cPanel5);
            this.cPanel9.Controls.Add(this.cPanel10);
            resources.ApplyResources(this.cPanel9, "cPanel9");
            this.cPanel9.Name = "cPanel9";
            // 
            // cPanel7
            // 
            this.cPanel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel7.Controls.Add(this.cGroupBox5);
            resources.ApplyResources(this.cPanel7, "cPanel7");
            this.cPanel7.Name = "cPanel7";
            // 
            // cGroupBox5
            // 
            this.cGroupBox5.Controls.Add(this.cTabControl3);
            resources.ApplyResources(this.cGroupBox5, "cGroupBox5");
            this.cGroupBox5.Name = "cGroupBox5";
            this.cGroupBox5.TabStop = false;
            // 
            // cTabControl3
            // 
            this.cTabControl3.Controls.Add(this.tabPage5);
            this.cTabControl3.Controls.Add(this.tabPage6);
            this.cTabControl3.Controls.Add(this.tabPage7);
            resources.ApplyResources(this.cTabControl3, "cTabControl3");
            this.cTabControl3.Name = "cTabControl3";
            this.cTabControl3.SelectedIndex = 0;
            this.cTabControl3.TabStop = false;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.cPanel14);
            this.tabPage5.Controls.Add(this.cPanel11);
            this.tabPage5.Controls.Add(this.cPanel13);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // cPanel14
            // 
            this.cPanel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel14.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel14, "cPanel14");
            this.cPanel14.Name = "cPanel14";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "COLUMN_TABLE";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "COLUMN_SHOW\nCOLUMN_NAME\nCOLUMN_TEXT\nCOLUMN_WIDTH\nCOLUMN_WRAP";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "COLUMN_SHOW=B\nCOLUMN_WRAP=B";
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // cPanel11
            // 
            this.cPanel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel11.Controls.Add(this.btnSort);
            this.cPanel11.Controls.Add(this.btnMerge);
            this.cPanel11.Controls.Add(this.btnAutoWidth);
            resources.ApplyResources(this.cPanel11, "cPanel11");
            this.cPanel11.Name = "cPanel11";
            // 
            // btnSort
            // 
            this.btnSort.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSort, "btnSort");
            this.btnSort.Name = "btnSort";
            this.btnSort.UseVisualStyleBackColor = true;
            this.btnSort.Click += new System.EventHandler(this.btnSort_Click);
            // 
            // btnMerge
            // 
            this.btnMerge.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnMerge, "btnMerge");
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.UseVisualStyleBackColor = true;
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // btnAutoWidth
            // 
            this.btnAutoWidth.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnAutoWidth, "btnAutoWidth");
            this.btnAutoWidth.Name = "btnAutoWidth";
            this.btnAutoWidth.UseVisualStyleBackColor = true;
            this.btnAutoWidth.Click += new System.EventHandler(this.btnAutoWidth_Click);
            // 
            // cPanel13
            // 
            this.cPanel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel13.Controls.Add(this.cLabel5);
            this.cPanel13.Controls.Add(this.rbExportType2);
            this.cPanel13.Controls.Add(this.rbExportType1);
            resources.ApplyResources(this.cPanel13, "cPanel13");
            this.cPanel13.Name = "cPanel13";
            // 
            // cLabel5
            // 
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // rbExportType2
            // 
            resources.ApplyResources(this.rbExportType2, "rbExportType2");
            this.rbExportType2.Name = "rbExportType2";
            this.rbExportType2.UseCompatibleTextRendering = true;
            this.rbExportType2.UseVisualStyleBackColor = true;
            this.rbExportType2.CheckedChanged += new System.EventHandler(this.rbExportType2_CheckedChanged);
            // 
            // rbExportType1
            // 
            this.rbExportType1.Checked = true;
            resources.ApplyResources(this.rbExportType1, "rbExportType1");
            this.rbExportType1.Name = "rbExportType1";
            this.rbExportType1.TabStop = true;
            this.rbExportType1.UseCompatibleTextRendering = true;
            this.rbExportType1.UseVisualStyleBackColor = true;
            this.rbExportType1.CheckedChanged += new System.EventHandler(this.rbExportType1_CheckedChanged);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.cPanel6);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel6.Controls.Add(this.cGroupBox3);
            this.cPanel6.Controls.Add(this.cGroupBox4);
            resources.ApplyResources(this.cPanel6, "cPanel6");
            this.cPanel6.Name = "cPanel6";
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.Controls.Add(this.pnlStyle2);
            this.cGroupBox3.Controls.Add(this.pnlStyle1);
            this.cGroupBox3.Controls.Add(this.cPanel8);
            resources.ApplyResources(this.cGroupBox3, "cGroupBox3");
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.TabStop = false;
            // 
            // pnlStyle2
            // 
            this.pnlStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlStyle2.Controls.Add(this.cPictureBox1);
            resources.ApplyResources(this.pnlStyle2, "pnlStyle2");
            this.pnlStyle2.Name = "pnlStyle2";
            // 
            // cPictureBox1
            // 
            resources.ApplyResources(this.cPictureBox1, "cPictureBox1");
            this.cPictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cPictureBox1.Name = "cPictureBox1";
            this.cPictureBox1.TabStop = false;
            // 
            // pnlStyle1
            // 
            this.pnlStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlStyle1.Controls.Add(this.cbBorder);
            this.pnlStyle1.Controls.Add(this.cbLadder);
            this.pnlStyle1.Controls.Add(this.cbColor);
            this.pnlStyle1.Controls.Add(this.cbTotal);
            this.pnlStyle1.Controls.Add(this.cbSubTotal);
            this.pnlStyle1.Controls.Add(this.cbHline);
            this.pnlStyle1.Controls.Add(this.cbSubColor);
            this.pnlStyle1.Controls.Add(this.cbAutoBL);
            resources.ApplyResources(this.pnlStyle1, "pnlStyle1");
            this.pnlStyle1.Name = "pnlStyle1";
            // 
            // cbBorder
            // 
            resources.ApplyResources(this.cbBorder, "cbBorder");
            this.cbBorder.Name = "cbBorder";
            this.cbBorder.UseCompatibleTextRendering = true;
            this.cbBorder.UseVisualStyleBackColor = true;
            // 
            // cbLadder
            // 
            resources.ApplyResources(this.cbLadder, "cbLadder");
            this.cbLadder.Name = "cbLadder";
            this.cbLadder.UseCompatibleTextRendering = true;
            this.cbLadder.UseVisualStyleBackColor = true;
            // 
            // cbColor
            // 
            resources.ApplyResources(this.cbColor, "cbColor");
            this.cbColor.Name = "cbColor";
            this.cbColor.UseCompatibleTextRendering = true;
            this.cbColor.UseVisualStyleBackColor = true;
            // 
            // cbTotal
            // 
            resources.ApplyResources(this.cbTotal, "cbTotal");
            this.cbTotal.Name = "cbTotal";
            this.cbTotal.UseCompatibleTextRendering = true;
            this.cbTotal.UseVisualStyleBackColor = true;
            // 
            // cbSubTotal
            // 
            resources.ApplyResources(this.cbSubTotal, "cbSubTotal");
            this.cbSubTotal.Name = "cbSubTotal";
            this.cbSubTotal.UseCompatibleTextRendering = true;
            this.cbSubTotal.UseVisualStyleBackColor = true;
            // 
            // cbHline
            // 
            resources.ApplyResources(this.cbHline, "cbHline");
            this.cbHline.Name = "cbHline";
            this.cbHline.UseCompatibleTextRendering = true;
            this.cbHline.UseVisualStyleBackColor = true;
            // 
            // cbSubColor
            // 
            resources.ApplyResources(this.cbSubColor, "cbSubColor");
            this.cbSubColor.Name = "cbSubColor";
            this.cbSubColor.UseCompatibleTextRendering = true;
            this.cbSubColor.UseVisualStyleBackColor = true;
            // 
            // cbAutoBL
            // 
            resources.ApplyResources(this.cbAutoBL, "cbAutoBL");
            this.cbAutoBL.Name = "cbAutoBL";
            this.cbAutoBL.UseCompatibleTextRendering = true;
            this.cbAutoBL.UseVisualStyleBackColor = true;
            // 
            // cPanel8
            // 
            this.cPanel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel8.Controls.Add(this.lstStyle);
            this.cPanel8.Controls.Add(this.cLabel4);
            resources.ApplyResources(this.cPanel8, "cPanel8");
            this.cPanel8.Name = "cPanel8";
            // 
            // lstStyle
            // 
            this.lstStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstStyle.FormattingEnabled = true;
            this.lstStyle.Items.AddRange(new object[] {
            resources.GetString("lstStyle.Items"),
            resources.GetString("lstStyle.Items1"),
            resources.GetString("lstStyle.Items2"),
            resources.GetString("lstStyle.Items3"),
            resources.GetString("lstStyle.Items4"),
            resources.GetString("lstStyle.Items5")});
            resources.ApplyResources(this.lstStyle, "lstStyle");
            this.lstStyle.Name = "lstStyle";
            this.lstStyle.SelectedIndexChanged += new System.EventHandler(this.lstStyle_SelectedIndexChanged);
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.Controls.Add(this.btnTailsFont);
            this.cGroupBox4.Controls.Add(this.btnContentFont);
            this.cGroupBox4.Controls.Add(this.btnCompanyFont);
            this.cGroupBox4.Controls.Add(this.btnTitleFont);
            resources.ApplyResources(this.cGroupBox4, "cGroupBox4");
            this.cGroupBox4.Name = "cGroupBox4";
            this.cGroupBox4.TabStop = false;
            // 
            // btnTailsFont
            // 
            this.btnTailsFont.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.btnTailsFont, "btnTailsFont");
            this.btnTailsFont.Name = "btnTailsFont";
            this.btnTailsFont.UseVisualStyleBackColor = false;
            this.btnTailsFont.Click += new System.EventHandler(this.btnRptFont1_Click);
            // 
            // btnContentFont
            // 
            this.btnContentFont.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.btnContentFont, "btnContentFont");
            this.btnContentFont.Name = "btnContentFont";
            this.btnContentFont.UseVisualStyleBackColor = false;
            this.btnContentFont.Click += new System.EventHandler(this.btnRptFont1_Click);
            // 
            // btnCompanyFont
            // 
            this.btnCompanyFont.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.btnCompanyFont, "btnCompanyFont");
            this.btnCompanyFont.Name = "btnCompanyFont";
            this.btnCompanyFont.UseVisualStyleBackColor = false;
            this.btnCompanyFont.Click += new System.EventHandler(this.btnRptFont1_Click);
            // 
            // btnTitleFont
            // 
            this.btnTitleFont.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.btnTitleFont, "btnTitleFont");
            this.btnTitleFont.Name = "btnTitleFont";
            this.btnTitleFont.UseVisualStyleBackColor = false;
            this.btnTitleFont.Click += new System.EventHandler(this.btnRptFont1_Click);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.cPanel12);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // cPanel12
            // 
            this.cPanel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel12.Controls.Add(this.cCheckISSysDate);
            this.cPanel12.Controls.Add(this.txtNewPage);
            this.cPanel12.Controls.Add(this.cLabel14);
            this.cPanel12.Controls.Add(this.cLabel13);
            this.cPanel12.Controls.Add(this.rbDirection1);
            this.cPanel12.Controls.Add(this.rbDirection2);
            this.cPanel12.Controls.Add(this.txtPrintDate);
            this.cPanel12.Controls.Add(this.cGroupBox2);
            this.cPanel12.Controls.Add(this.cLabel6);
            this.cPanel12.Controls.Add(this.cLabel3);
            this.cPanel12.Controls.Add(this.lstPaperKind);
            resources.ApplyResources(this.cPanel12, "cPanel12");
            this.cPanel12.Name = "cPanel12";
            // 
            // cCheckISSysDate
            // 
            resources.ApplyResources(this.cCheckISSysDate, "cCheckISSysDate");
            this.cCheckISSysDate.Name = "cCheckISSysDate";
            this.cCheckISSysDate.UseCompatibleTextRendering = true;
            this.cCheckISSysDate.UseVisualStyleBackColor = true;
            // 
            // txtNewPage
            // 
            this.txtNewPage.BackColor = System.Drawing.SystemColors.Window;
            this.txtNewPage.BilNo = null;
            this.txtNewPage.BlankSearchType = EBlankSearchType.NoSearch;
            this.txtNewPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNewPage.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtNewPage.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtNewPage.ConditionType = EConditionType.Normal;
            this.txtNewPage.CustomLocalDataJoin = null;
            this.txtNewPage.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtNewPage, "txtNewPage");
            this.txtNewPage.Name = "txtNewPage";
            this.txtNewPage.SearchCaseSensitive = false;
            this.txtNewPage.TabStop = false;
            this.txtNewPage.ButtonClick += new System.EventHandler(this.txtNewPage_ButtonClick);
            // 
            // cLabel14
            // 
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // cLabel13
            // 
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // rbDirection1
            // 
            this.rbDirection1.Checked = true;
            resources.ApplyResources(this.rbDirection1, "rbDirection1");
            this.rbDirection1.Name = "rbDirection1";
            this.rbDirection1.TabStop = true;
            this.rbDirection1.UseCompatibleTextRendering = true;
            this.rbDirection1.UseVisualStyleBackColor = true;
            // 
            // rbDirection2
            // 
            resources.ApplyResources(this.rbDirection2, "rbDirection2");
            this.rbDirection2.Name = "rbDirection2";
            this.rbDirection2.UseCompatibleTextRendering = true;
            this.rbDirection2.UseVisualStyleBackColor = true;
            // 
            // txtPrintDate
            // 
            resources.ApplyResources(this.txtPrintDate, "txtPrintDate");
            this.txtPrintDate.DataMember = "";
            this.txtPrintDate.DateRangeStartID = "";
            this.txtPrintDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtPrintDate.Name = "txtPrintDate";
            this.txtPrintDate.Value = new System.DateTime(2009, 7, 31, 0, 0, 0, 0);
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.numMartinBottom);
            this.cGroupBox2.Controls.Add(this.cLabel11);
            this.cGroupBox2.Controls.Add(this.numMartinTop);
            this.cGroupBox2.Controls.Add(this.cLabel12);
            this.cGroupBox2.Controls.Add(this.numMartinRight);
            this.cGroupBox2.Controls.Add(this.cLabel10);
            this.cGroupBox2.Controls.Add(this.numMartinLeft);
            this.cGroupBox2.Controls.Add(this.cLabel9);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // numMartinBottom
            // 
            resources.ApplyResources(this.numMartinBottom, "numMartinBottom");
            this.numMartinBottom.Name = "numMartinBottom";
            // 
            // cLabel11
            // 
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // numMartinTop
            // 
            resources.ApplyResources(this.numMartinTop, "numMartinTop");
            this.numMartinTop.Name = "numMartinTop";
            // 
            // cLabel12
            // 
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // numMartinRight
            // 
            resources.ApplyResources(this.numMartinRight, "numMartinRight");
            this.numMartinRight.Name = "numMartinRight";
            // 
            // cLabel10
            // 
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // numMartinLeft
            // 
            resources.ApplyResources(this.numMartinLeft, "numMartinLeft");
            this.numMartinLeft.Name = "numMartinLeft";
            // 
            // cLabel9
            // 
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // lstPaperKind
            // 
            this.lstPaperKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstPaperKind.FormattingEnabled = true;
            this.lstPaperKind.Items.AddRange(new object[] {
            resources.GetString("lstPaperKind.Items"),
            resources.GetString("lstPaperKind.Items1"),
            resources.GetString("lstPaperKind.Items2")});
            resources.ApplyResources(this.lstPaperKind, "lstPaperKind");
            this.lstPaperKind.Name = "lstPaperKind";
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.btnModule);
            this.cPanel5.Controls.Add(this.btnExport1);
            this.cPanel5.Controls.Add(this.btnDelete);
            this.cPanel5.Controls.Add(this.btnSaveAs);
            this.cPanel5.Controls.Add(this.btnSave);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // btnModule
            // 
            this.btnModule.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnModule, "btnModule");
            this.btnModule.Name = "btnModule";
            this.btnModule.UseVisualStyleBackColor = true;
            this.btnModule.Click += new System.EventHandler(this.btnModule_Click);
            // 
            // btnExport1
            // 
            this.btnExport1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnExport1, "btnExport1");
            this.btnExport1.Name = "btnExport1";
            this.btnExport1.UseVisualStyleBackColor = true;
            this.btnExport1.Click += new System.EventHandler(this.btnExport1_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnSave
            // 
            this.btnSave.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cPanel10
            // 
            this.cPanel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel10.Controls.Add(this.txtRptName);
            this.cPanel10.Controls.Add(this.cLabel8);
            this.cPanel10.Controls.Add(this.lstRpt);
            this.cPanel10.Controls.Add(this.cLabel7);
            resources.ApplyResources(this.cPanel10, "cPanel10");
            this.cPanel10.Name = "cPanel10";
            // 
            // txtRptName
            // 
            this.txtRptName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtRptName.BorderColor = System.Drawing.Color.Empty;
            this.txtRptName.Enter2Tab = true;
            this.txtRptName.FormatNullText = true;
            resources.ApplyResources(this.txtRptName, "txtRptName");
            this.txtRptName.Name = "txtRptName";
            this.txtRptName.ReadOnly = true;
            // 
            // cLabel8
            // 
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // lstRpt
            // 
            this.lstRpt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstRpt.FormattingEnabled = true;
            resources.ApplyResources(this.lstRpt, "lstRpt");
            this.lstRpt.Name = "lstRpt";
            // 
            // cLabel7
            // 
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // btnExport
            // 
            this.btnExport.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.btnEmail);
            this.cPanel3.Controls.Add(this.chkPrinterSetting);
            this.cPanel3.Controls.Add(this.btnClose);
            this.cPanel3.Controls.Add(this.btnExport);
            this.cPanel3.Controls.Add(this.btnPreview);
            this.cPanel3.Controls.Add(this.btnPrint);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // btnEmail
            // 
            this.btnEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnEmail, "btnEmail");
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // chkPrinterSetting
            // 
            resources.ApplyResources(this.chkPrinterSetting, "chkPrinterSetting");
            this.chkPrinterSetting.Checked = true;
            this.chkPrinterSetting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrinterSetting.Name = "chkPrinterSetting";
            this.chkPrinterSetting.UseCompatibleTextRendering = true;
            this.chkPrinterSetting.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPrint.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.cTabControl1);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Paint += new System.Windows.Forms.PaintEventHandler(this.cPanel4_Paint);
            // 
            // tiffExport1
            // 
            this.tiffExport1.Dither = false;
            // 
            // xlsExport1
            // 
            this.xlsExport1.Tweak = 0;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.Name = "toolStripButton4";
            // 
            // CMRptPrinter
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel4);
            this.Controls.Add(this.cPanel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "CMRptPrinter";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CMRptPrinter_Load);
            this.cTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel9.ResumeLayout(false);
            this.cPanel7.ResumeLayout(false);
            this.cGroupBox5.ResumeLayout(false);
            this.cTabControl3.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.cPanel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel11.ResumeLayout(false);
            this.cPanel13.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.cPanel6.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.pnlStyle2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox1)).EndInit();
            this.pnlStyle1.ResumeLayout(false);
            this.pnlStyle1.PerformLayout();
            this.cPanel8.ResumeLayout(false);
            this.cGroupBox4.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.cPanel12.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMartinBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMartinTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMartinRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMartinLeft)).EndInit();
            this.cPanel5.ResumeLayout(false);
            this.cPanel10.ResumeLayout(false);
            this.cPanel10.PerformLayout();
            this.cPanel3.ResumeLayout(false);
            this.cPanel3.PerformLayout();
            this.cPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
