namespace Priratec.Windows.Forms
{
    partial class FcSubWizard
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FcSubWizard));
            this.cPbottom = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnFinish = new Priratec.Windows.Forms.CButtonXP();
            this.btnNext = new Priratec.Windows.Forms.CButtonXP();
            this.btnPrevious = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.fcWizardStep2 = new Priratec.Windows.Forms.FcWizardStep();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.cPropertyGrid1 = new Priratec.Windows.Forms.CPropertyGrid();
            this.fcWizardStep1 = new Priratec.Windows.Forms.FcWizardStep();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnSingle = new System.Windows.Forms.ToolStripButton();
            this.btnMutil = new System.Windows.Forms.ToolStripButton();
            this.btnOther = new System.Windows.Forms.ToolStripButton();
            this.btnGauge = new System.Windows.Forms.ToolStripButton();
            this.btnRGD = new System.Windows.Forms.ToolStripButton();
            this.btnGridView = new System.Windows.Forms.ToolStripButton();
            this.btnPivotGrid = new System.Windows.Forms.ToolStripButton();
            this.tabFKnd = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listView1 = new System.Windows.Forms.ListView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listView2 = new System.Windows.Forms.ListView();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.listView3 = new System.Windows.Forms.ListView();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.cPanel9 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox10 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel53 = new Priratec.Windows.Forms.CLabel();
            this.txtGaugeRedSV = new Priratec.Windows.Forms.CTextBox();
            this.cLabel54 = new Priratec.Windows.Forms.CLabel();
            this.cLabel55 = new Priratec.Windows.Forms.CLabel();
            this.cLabel56 = new Priratec.Windows.Forms.CLabel();
            this.cLabel57 = new Priratec.Windows.Forms.CLabel();
            this.cLabel58 = new Priratec.Windows.Forms.CLabel();
            this.txtGaugeRedEV = new Priratec.Windows.Forms.CTextBox();
            this.txtGaugeYellowSV = new Priratec.Windows.Forms.CTextBox();
            this.txtGaugeYellowEV = new Priratec.Windows.Forms.CTextBox();
            this.txtGaugeGreenSV = new Priratec.Windows.Forms.CTextBox();
            this.txtGaugeGreenEV = new Priratec.Windows.Forms.CTextBox();
            this.cLabel59 = new Priratec.Windows.Forms.CLabel();
            this.cLabel60 = new Priratec.Windows.Forms.CLabel();
            this.cLabel61 = new Priratec.Windows.Forms.CLabel();
            this.cLabel62 = new Priratec.Windows.Forms.CLabel();
            this.cLabel63 = new Priratec.Windows.Forms.CLabel();
            this.cLabel64 = new Priratec.Windows.Forms.CLabel();
            this.cLabel25 = new Priratec.Windows.Forms.CLabel();
            this.ddlGaugeTargetCol = new Priratec.Windows.Forms.CComboBox();
            this.cLabel30 = new Priratec.Windows.Forms.CLabel();
            this.ddlGaugeCmpCol = new Priratec.Windows.Forms.CComboBox();
            this.cLabel32 = new Priratec.Windows.Forms.CLabel();
            this.ddlGaugeContent = new Priratec.Windows.Forms.CComboBox();
            this.cLabel23 = new Priratec.Windows.Forms.CLabel();
            this.txtGaugePerCount = new Priratec.Windows.Forms.CTextBox();
            this.cGroupBox9 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel18 = new Priratec.Windows.Forms.CLabel();
            this.txtGaugeCaption = new Priratec.Windows.Forms.CTextBox();
            this.cPanel10 = new Priratec.Windows.Forms.CPanel();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.cPanel11 = new Priratec.Windows.Forms.CPanel();
            this.cPanel18 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox15 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel45 = new Priratec.Windows.Forms.CLabel();
            this.cLabel47 = new Priratec.Windows.Forms.CLabel();
            this.txtRGDGRedSV = new Priratec.Windows.Forms.CTextBox();
            this.cLabel48 = new Priratec.Windows.Forms.CLabel();
            this.cLabel49 = new Priratec.Windows.Forms.CLabel();
            this.cLabel50 = new Priratec.Windows.Forms.CLabel();
            this.cLabel51 = new Priratec.Windows.Forms.CLabel();
            this.cLabel52 = new Priratec.Windows.Forms.CLabel();
            this.txtRGDGRedEV = new Priratec.Windows.Forms.CTextBox();
            this.txtRGDGYellowSV = new Priratec.Windows.Forms.CTextBox();
            this.txtRGDGYellowEV = new Priratec.Windows.Forms.CTextBox();
            this.txtRGDGGreenSV = new Priratec.Windows.Forms.CTextBox();
            this.txtRGDGGreenEV = new Priratec.Windows.Forms.CTextBox();
            this.cLabel42 = new Priratec.Windows.Forms.CLabel();
            this.ddlRGDGCmpCol = new Priratec.Windows.Forms.CComboBox();
            this.cLabel41 = new Priratec.Windows.Forms.CLabel();
            this.ddlRGDGContent = new Priratec.Windows.Forms.CComboBox();
            this.cLabel43 = new Priratec.Windows.Forms.CLabel();
            this.cLabel44 = new Priratec.Windows.Forms.CLabel();
            this.cLabel65 = new Priratec.Windows.Forms.CLabel();
            this.cLabel66 = new Priratec.Windows.Forms.CLabel();
            this.cLabel67 = new Priratec.Windows.Forms.CLabel();
            this.cLabel68 = new Priratec.Windows.Forms.CLabel();
            this.ddlRGDGTargetCol = new Priratec.Windows.Forms.CComboBox();
            this.cLabel31 = new Priratec.Windows.Forms.CLabel();
            this.txtRGDGPerCount = new Priratec.Windows.Forms.CTextBox();
            this.cGroupBox16 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel46 = new Priratec.Windows.Forms.CLabel();
            this.txtRGDGCaption = new Priratec.Windows.Forms.CTextBox();
            this.cPanel19 = new Priratec.Windows.Forms.CPanel();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.cPanel13 = new Priratec.Windows.Forms.CPanel();
            this.cPanel16 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox13 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel33 = new Priratec.Windows.Forms.CLabel();
            this.cLabel34 = new Priratec.Windows.Forms.CLabel();
            this.cLabel39 = new Priratec.Windows.Forms.CLabel();
            this.txtGridViewHeight = new Priratec.Windows.Forms.CTextBox();
            this.txtGridViewWidth = new Priratec.Windows.Forms.CTextBox();
            this.txtGridViewRNum = new Priratec.Windows.Forms.CTextBox();
            this.chkGridViewEptExcel = new Priratec.Windows.Forms.CCheckBox();
            this.chkGridViewAllRow = new Priratec.Windows.Forms.CCheckBox();
            this.cGroupBox14 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel40 = new Priratec.Windows.Forms.CLabel();
            this.txtGridViewCaption = new Priratec.Windows.Forms.CTextBox();
            this.cPanel17 = new Priratec.Windows.Forms.CPanel();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.cPanel12 = new Priratec.Windows.Forms.CPanel();
            this.cPanel14 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox11 = new Priratec.Windows.Forms.CGroupBox();
            this.cPanel21 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel35 = new Priratec.Windows.Forms.CLabel();
            this.cLabel36 = new Priratec.Windows.Forms.CLabel();
            this.cLabel37 = new Priratec.Windows.Forms.CLabel();
            this.txtPivotGridHeight = new Priratec.Windows.Forms.CTextBox();
            this.txtPivotGridWidth = new Priratec.Windows.Forms.CTextBox();
            this.txtPivotGridRNum = new Priratec.Windows.Forms.CTextBox();
            this.chkPivotGridEptExcel = new Priratec.Windows.Forms.CCheckBox();
            this.chkPivotGridAllRow = new Priratec.Windows.Forms.CCheckBox();
            this.cPanel20 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox17 = new Priratec.Windows.Forms.CGroupBox();
            this.cPanel22 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.cPanel29 = new Priratec.Windows.Forms.CPanel();
            this.cPanel30 = new Priratec.Windows.Forms.CPanel();
            this.gbSelectX = new Priratec.Windows.Forms.CGroupBox();
            this.lstPivotGridFieldX = new Priratec.Windows.Forms.CListBox();
            this.cPanel31 = new Priratec.Windows.Forms.CPanel();
            this.btnSelectX = new Priratec.Windows.Forms.CButtonXP();
            this.btnUnSelectX = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel23 = new Priratec.Windows.Forms.CPanel();
            this.cPanel24 = new Priratec.Windows.Forms.CPanel();
            this.gbSelectZ = new Priratec.Windows.Forms.CGroupBox();
            this.lstPivotGridFieldZ = new Priratec.Windows.Forms.CListBox();
            this.cPanel25 = new Priratec.Windows.Forms.CPanel();
            this.btnSelectZ = new Priratec.Windows.Forms.CButtonXP();
            this.btnUnSelectZ = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel26 = new Priratec.Windows.Forms.CPanel();
            this.cPanel27 = new Priratec.Windows.Forms.CPanel();
            this.gbSelectY = new Priratec.Windows.Forms.CGroupBox();
            this.lstPivotGridFieldY = new Priratec.Windows.Forms.CListBox();
            this.cPanel28 = new Priratec.Windows.Forms.CPanel();
            this.btnSelectY = new Priratec.Windows.Forms.CButtonXP();
            this.btnUnSelectY = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel32 = new Priratec.Windows.Forms.CPanel();
            this.gbUnSelect = new Priratec.Windows.Forms.CGroupBox();
            this.lstPivotGridUnSelect = new Priratec.Windows.Forms.CListBox();
            this.cGroupBox12 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel38 = new Priratec.Windows.Forms.CLabel();
            this.txtPivotGridCaption = new Priratec.Windows.Forms.CTextBox();
            this.cPanel15 = new Priratec.Windows.Forms.CPanel();
            this.fcWizardStep3 = new Priratec.Windows.Forms.FcWizardStep();
            this.cTabControl1 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.axShockwaveFlash2 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.cPanel7 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox7 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.cTextBox1 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel26 = new Priratec.Windows.Forms.CLabel();
            this.cTextBox2 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel27 = new Priratec.Windows.Forms.CLabel();
            this.cTextBox3 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel28 = new Priratec.Windows.Forms.CLabel();
            this.cTextBox5 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel29 = new Priratec.Windows.Forms.CLabel();
            this.cGroupBox6 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel10 = new Priratec.Windows.Forms.CLabel();
            this.txtSubCaption = new Priratec.Windows.Forms.CTextBox();
            this.txtCaption = new Priratec.Windows.Forms.CTextBox();
            this.cLabel9 = new Priratec.Windows.Forms.CLabel();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.axShockwaveFlash3 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.pnl1 = new Priratec.Windows.Forms.CPanel();
            this.gbBack = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cbShowCvBase = new Priratec.Windows.Forms.CCheckBox();
            this.lblCvBgColor = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cbShowCvBg = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.lblCvBaseColor = new Priratec.Windows.Forms.CLabel();
            this.txtCvBaseDepth = new Priratec.Windows.Forms.CTextBox();
            this.gbFlash = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.tbBgAlpha = new System.Windows.Forms.TrackBar();
            this.lblBgColor = new Priratec.Windows.Forms.CLabel();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.cGroupBox3 = new Priratec.Windows.Forms.CGroupBox();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.axShockwaveFlash4 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.cPanel8 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox8 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.cLabel12 = new Priratec.Windows.Forms.CLabel();
            this.cLabel14 = new Priratec.Windows.Forms.CLabel();
            this.cLabel15 = new Priratec.Windows.Forms.CLabel();
            this.cLabel16 = new Priratec.Windows.Forms.CLabel();
            this.ckShownames = new Priratec.Windows.Forms.CCheckBox();
            this.ckShowValues = new Priratec.Windows.Forms.CCheckBox();
            this.ckShowLimits = new Priratec.Windows.Forms.CCheckBox();
            this.ckRotateNames = new Priratec.Windows.Forms.CCheckBox();
            this.ckAnimtion = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel13 = new Priratec.Windows.Forms.CLabel();
            this.ckLegend = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.cCheckBox1 = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel11 = new Priratec.Windows.Forms.CLabel();
            this.ckShowPercentageInLabel = new Priratec.Windows.Forms.CCheckBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.cGroupBox4 = new Priratec.Windows.Forms.CGroupBox();
            this.cPanel5 = new Priratec.Windows.Forms.CPanel();
            this.axShockwaveFlash5 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.cPanel6 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox5 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel17 = new Priratec.Windows.Forms.CLabel();
            this.cLabel19 = new Priratec.Windows.Forms.CLabel();
            this.cLabel20 = new Priratec.Windows.Forms.CLabel();
            this.cLabel21 = new Priratec.Windows.Forms.CLabel();
            this.cLabel22 = new Priratec.Windows.Forms.CLabel();
            this.cLabel24 = new Priratec.Windows.Forms.CLabel();
            this.cTextBox4 = new Priratec.Windows.Forms.CTextBox();
            this.cTextBox6 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel8 = new Priratec.Windows.Forms.CLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnC1 = new Priratec.Windows.Forms.CButton();
            this.btnC2 = new Priratec.Windows.Forms.CButton();
            this.btnC3 = new Priratec.Windows.Forms.CButton();
            this.btnC4 = new Priratec.Windows.Forms.CButton();
            this.btnC5 = new Priratec.Windows.Forms.CButton();
            this.btnC6 = new Priratec.Windows.Forms.CButton();
            this.btnC7 = new Priratec.Windows.Forms.CButton();
            this.btnC8 = new Priratec.Windows.Forms.CButton();
            this.btnC9 = new Priratec.Windows.Forms.CButton();
            this.btnC10 = new Priratec.Windows.Forms.CButton();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtXml = new Priratec.Windows.Forms.CTextBox();
            this.axShockwaveFlash6 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.btnTest = new Priratec.Windows.Forms.CButtonXP();
            this.cTextBox8 = new Priratec.Windows.Forms.CTextBox();
            this.cTextBox9 = new Priratec.Windows.Forms.CTextBox();
            this.cPbottom.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.fcWizardStep2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
            this.fcWizardStep1.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.tabFKnd.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.cPanel9.SuspendLayout();
            this.cGroupBox10.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.cGroupBox9.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.cPanel11.SuspendLayout();
            this.cPanel18.SuspendLayout();
            this.cGroupBox15.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.cGroupBox16.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.cPanel13.SuspendLayout();
            this.cPanel16.SuspendLayout();
            this.cGroupBox13.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.cGroupBox14.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.cPanel12.SuspendLayout();
            this.cPanel14.SuspendLayout();
            this.cGroupBox11.SuspendLayout();
            this.cPanel21.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.cPanel20.SuspendLayout();
            this.cGroupBox17.SuspendLayout();
            this.cPanel22.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.cPanel29.SuspendLayout();
            this.cPanel30.SuspendLayout();
            this.gbSelectX.SuspendLayout();
            this.cPanel31.SuspendLayout();
            this.cPanel23.SuspendLayout();
            this.cPanel24.SuspendLayout();
            this.gbSelectZ.SuspendLayout();
            this.cPanel25.SuspendLayout();
            this.cPanel26.SuspendLayout();
            this.cPanel27.SuspendLayout();
            this.gbSelectY.SuspendLayout();
            this.cPanel28.SuspendLayout();
            this.cPanel32.SuspendLayout();
            this.gbUnSelect.SuspendLayout();
            this.cGroupBox12.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.fcWizardStep3.SuspendLayout();
            this.cTabControl1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash2)).BeginInit();
            this.cPanel7.SuspendLayout();
            this.cGroupBox7.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.cGroupBox6.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash3)).BeginInit();
            this.pnl1.SuspendLayout();
            this.gbBack.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gbFlash.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBgAlpha)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.cPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash4)).BeginInit();
            this.cPanel8.SuspendLayout();
            this.cGroupBox8.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            this.cPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash5)).BeginInit();
            this.cPanel6.SuspendLayout();
            this.cGroupBox5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash6)).BeginInit();
            this.SuspendLayout();
            // 
            // cPbottom
            // 
            this.cPbottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPbottom.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPbottom, "cPbottom");
            this.cPbottom.Name = "cPbottom";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnFinish, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnNext, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPrevious, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnFinish
            // 
            this.btnFinish.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.FinishButton_Click);
            // 
            // btnNext
            // 
            this.btnNext.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.PreviousButton_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // imageList1
            // 
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "Single");
            this.imageList2.Images.SetKeyName(1, "btnMutil");
            this.imageList2.Images.SetKeyName(2, "btnOther");
            this.imageList2.Images.SetKeyName(3, "btnSingle");
            this.imageList2.Images.SetKeyName(4, "Mutil");
            this.imageList2.Images.SetKeyName(5, "Other");
            // 
            // fcWizardStep2
            // 
            this.fcWizardStep2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.fcWizardStep2.Controls.Add(this.cPanel3);
            this.fcWizardStep2.Controls.Add(this.cPropertyGrid1);
            resources.ApplyResources(this.fcWizardStep2, "fcWizardStep2");
            this.fcWizardStep2.Name = "fcWizardStep2";
            this.fcWizardStep2.StepType = Priratec.Windows.Forms.WizardStepType.Step;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.axShockwaveFlash1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // axShockwaveFlash1
            // 
            resources.ApplyResources(this.axShockwaveFlash1, "axShockwaveFlash1");
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
            // 
            // cPropertyGrid1
            // 
            resources.ApplyResources(this.cPropertyGrid1, "cPropertyGrid1");
            this.cPropertyGrid1.Name = "cPropertyGrid1";
            this.cPropertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.cPropertyGrid1_PropertyValueChanged);
            // 
            // fcWizardStep1
            // 
            this.fcWizardStep1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.fcWizardStep1.Controls.Add(this.toolStrip);
            this.fcWizardStep1.Controls.Add(this.tabFKnd);
            resources.ApplyResources(this.fcWizardStep1, "fcWizardStep1");
            this.fcWizardStep1.Name = "fcWizardStep1";
            this.fcWizardStep1.StepType = Priratec.Windows.Forms.WizardStepType.Start;
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSingle,
            this.btnMutil,
            this.btnOther,
            this.btnGauge,
            this.btnRGD,
            this.btnGridView,
            this.btnPivotGrid});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // btnSingle
            // 
            this.btnSingle.CheckOnClick = true;
            resources.ApplyResources(this.btnSingle, "btnSingle");
            this.btnSingle.Name = "btnSingle";
            this.btnSingle.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnMutil
            // 
            resources.ApplyResources(this.btnMutil, "btnMutil");
            this.btnMutil.CheckOnClick = true;
            this.btnMutil.Name = "btnMutil";
            this.btnMutil.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnOther
            // 
            this.btnOther.CheckOnClick = true;
            resources.ApplyResources(this.btnOther, "btnOther");
            this.btnOther.Name = "btnOther";
            this.btnOther.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnGauge
            // 
            this.btnGauge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnGauge, "btnGauge");
            this.btnGauge.Name = "btnGauge";
            this.btnGauge.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnRGD
            // 
            this.btnRGD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnRGD, "btnRGD");
            this.btnRGD.Name = "btnRGD";
            this.btnRGD.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnGridView
            // 
            this.btnGridView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnGridView, "btnGridView");
            this.btnGridView.Name = "btnGridView";
            this.btnGridView.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnPivotGrid
            // 
            this.btnPivotGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnPivotGrid, "btnPivotGrid");
            this.btnPivotGrid.Name = "btnPivotGrid";
            this.btnPivotGrid.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // tabFKnd
            // 
            this.tabFKnd.Controls.Add(this.tabPage1);
            this.tabFKnd.Controls.Add(this.tabPage2);
            this.tabFKnd.Controls.Add(this.tabPage7);
            this.tabFKnd.Controls.Add(this.tabPage8);
            this.tabFKnd.Controls.Add(this.tabPage9);
            this.tabFKnd.Controls.Add(this.tabPage12);
            this.tabFKnd.Controls.Add(this.tabPage10);
            resources.ApplyResources(this.tabFKnd, "tabFKnd");
            this.tabFKnd.Name = "tabFKnd";
            this.tabFKnd.SelectedIndex = 0;
            this.tabFKnd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage1.Controls.Add(this.listView1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.HideSelection = false;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = false;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage2.Controls.Add(this.listView2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listView2
            // 
            this.listView2.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView2, "listView2");
            this.listView2.FullRowSelect = true;
            this.listView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView2.HideSelection = false;
            this.listView2.LargeImageList = this.imageList1;
            this.listView2.MultiSelect = false;
            this.listView2.Name = "listView2";
            this.listView2.Scrollable = false;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage7.Controls.Add(this.listView3);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // listView3
            // 
            this.listView3.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView3, "listView3");
            this.listView3.FullRowSelect = true;
            this.listView3.HideSelection = false;
            this.listView3.LargeImageList = this.imageList1;
            this.listView3.MultiSelect = false;
            this.listView3.Name = "listView3";
            this.listView3.Scrollable = false;
            this.listView3.UseCompatibleStateImageBehavior = false;
            this.listView3.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage8.Controls.Add(this.cPanel9);
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // cPanel9
            // 
            this.cPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel9.Controls.Add(this.cGroupBox10);
            this.cPanel9.Controls.Add(this.cGroupBox9);
            this.cPanel9.Controls.Add(this.cPanel10);
            resources.ApplyResources(this.cPanel9, "cPanel9");
            this.cPanel9.Name = "cPanel9";
            // 
            // cGroupBox10
            // 
            this.cGroupBox10.Controls.Add(this.tableLayoutPanel10);
            resources.ApplyResources(this.cGroupBox10, "cGroupBox10");
            this.cGroupBox10.Name = "cGroupBox10";
            this.cGroupBox10.TabStop = false;
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this.cLabel53, 3, 0);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeRedSV, 4, 0);
            this.tableLayoutPanel10.Controls.Add(this.cLabel54, 3, 1);
            this.tableLayoutPanel10.Controls.Add(this.cLabel55, 3, 2);
            this.tableLayoutPanel10.Controls.Add(this.cLabel56, 3, 3);
            this.tableLayoutPanel10.Controls.Add(this.cLabel57, 3, 4);
            this.tableLayoutPanel10.Controls.Add(this.cLabel58, 3, 5);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeRedEV, 4, 1);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeYellowSV, 4, 2);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeYellowEV, 4, 3);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeGreenSV, 4, 4);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeGreenEV, 4, 5);
            this.tableLayoutPanel10.Controls.Add(this.cLabel59, 6, 0);
            this.tableLayoutPanel10.Controls.Add(this.cLabel60, 6, 1);
            this.tableLayoutPanel10.Controls.Add(this.cLabel61, 6, 2);
            this.tableLayoutPanel10.Controls.Add(this.cLabel62, 6, 3);
            this.tableLayoutPanel10.Controls.Add(this.cLabel63, 6, 4);
            this.tableLayoutPanel10.Controls.Add(this.cLabel64, 6, 5);
            this.tableLayoutPanel10.Controls.Add(this.cLabel25, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.ddlGaugeTargetCol, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.cLabel30, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.ddlGaugeCmpCol, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.cLabel32, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.ddlGaugeContent, 1, 2);
            this.tableLayoutPanel10.Controls.Add(this.cLabel23, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugePerCount, 1, 3);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // cLabel53
            // 
            resources.ApplyResources(this.cLabel53, "cLabel53");
            this.cLabel53.Name = "cLabel53";
            this.cLabel53.UseCompatibleTextRendering = true;
            // 
            // txtGaugeRedSV
            // 
            resources.ApplyResources(this.txtGaugeRedSV, "txtGaugeRedSV");
            this.txtGaugeRedSV.Name = "txtGaugeRedSV";
            this.txtGaugeRedSV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            this.txtGaugeRedSV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // cLabel54
            // 
            resources.ApplyResources(this.cLabel54, "cLabel54");
            this.cLabel54.Name = "cLabel54";
            this.cLabel54.UseCompatibleTextRendering = true;
            // 
            // cLabel55
            // 
            resources.ApplyResources(this.cLabel55, "cLabel55");
            this.cLabel55.Name = "cLabel55";
            this.cLabel55.UseCompatibleTextRendering = true;
            // 
            // cLabel56
            // 
            resources.ApplyResources(this.cLabel56, "cLabel56");
            this.cLabel56.Name = "cLabel56";
            this.cLabel56.UseCompatibleTextRendering = true;
            // 
            // cLabel57
            // 
            resources.ApplyResources(this.cLabel57, "cLabel57");
            this.cLabel57.Name = "cLabel57";
            this.cLabel57.UseCompatibleTextRendering = true;
            // 
            // cLabel58
            // 
            resources.ApplyResources(this.cLabel58, "cLabel58");
            this.cLabel58.Name = "cLabel58";
            this.cLabel58.UseCompatibleTextRendering = true;
            // 
            // txtGaugeRedEV
            // 
            resources.ApplyResources(this.txtGaugeRedEV, "txtGaugeRedEV");
            this.txtGaugeRedEV.Name = "txtGaugeRedEV";
            this.txtGaugeRedEV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            this.txtGaugeRedEV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // txtGaugeYellowSV
            // 
            resources.ApplyResources(this.txtGaugeYellowSV, "txtGaugeYellowSV");
            this.txtGaugeYellowSV.Name = "txtGaugeYellowSV";
            this.txtGaugeYellowSV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            this.txtGaugeYellowSV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // txtGaugeYellowEV
            // 
            resources.ApplyResources(this.txtGaugeYellowEV, "txtGaugeYellowEV");
            this.txtGaugeYellowEV.Name = "txtGaugeYellowEV";
            this.txtGaugeYellowEV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            this.txtGaugeYellowEV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // txtGaugeGreenSV
            // 
            resources.ApplyResources(this.txtGaugeGreenSV, "txtGaugeGreenSV");
            this.txtGaugeGreenSV.Name = "txtGaugeGreenSV";
            this.txtGaugeGreenSV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            this.txtGaugeGreenSV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // txtGaugeGreenEV
            // 
            resources.ApplyResources(this.txtGaugeGreenEV, "txtGaugeGreenEV");
            this.txtGaugeGreenEV.Name = "txtGaugeGreenEV";
            this.txtGaugeGreenEV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            this.txtGaugeGreenEV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // cLabel59
            // 
            resources.ApplyResources(this.cLabel59, "cLabel59");
            this.cLabel59.Name = "cLabel59";
            this.cLabel59.UseCompatibleTextRendering = true;
            // 
            // cLabel60
            // 
            resources.ApplyResources(this.cLabel60, "cLabel60");
            this.cLabel60.Name = "cLabel60";
            this.cLabel60.UseCompatibleTextRendering = true;
            // 
            // cLabel61
            // 
            resources.ApplyResources(this.cLabel61, "cLabel61");
            this.cLabel61.Name = "cLabel61";
            this.cLabel61.UseCompatibleTextRendering = true;
            // 
            // cLabel62
            // 
            resources.ApplyResources(this.cLabel62, "cLabel62");
            this.cLabel62.Name = "cLabel62";
            this.cLabel62.UseCompatibleTextRendering = true;
            // 
            // cLabel63
            // 
            resources.ApplyResources(this.cLabel63, "cLabel63");
            this.cLabel63.Name = "cLabel63";
            this.cLabel63.UseCompatibleTextRendering = true;
            // 
            // cLabel64
            // 
            resources.ApplyResources(this.cLabel64, "cLabel64");
            this.cLabel64.Name = "cLabel64";
            this.cLabel64.UseCompatibleTextRendering = true;
            // 
            // cLabel25
            // 
            resources.ApplyResources(this.cLabel25, "cLabel25");
            this.cLabel25.Name = "cLabel25";
            this.cLabel25.UseCompatibleTextRendering = true;
            // 
            // ddlGaugeTargetCol
            // 
            this.ddlGaugeTargetCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlGaugeTargetCol.FormattingEnabled = true;
            resources.ApplyResources(this.ddlGaugeTargetCol, "ddlGaugeTargetCol");
            this.ddlGaugeTargetCol.Name = "ddlGaugeTargetCol";
            // 
            // cLabel30
            // 
            resources.ApplyResources(this.cLabel30, "cLabel30");
            this.cLabel30.Name = "cLabel30";
            this.cLabel30.UseCompatibleTextRendering = true;
            // 
            // ddlGaugeCmpCol
            // 
            this.ddlGaugeCmpCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlGaugeCmpCol.FormattingEnabled = true;
            resources.ApplyResources(this.ddlGaugeCmpCol, "ddlGaugeCmpCol");
            this.ddlGaugeCmpCol.Name = "ddlGaugeCmpCol";
            // 
            // cLabel32
            // 
            resources.ApplyResources(this.cLabel32, "cLabel32");
            this.cLabel32.Name = "cLabel32";
            this.cLabel32.UseCompatibleTextRendering = true;
            // 
            // ddlGaugeContent
            // 
            this.ddlGaugeContent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlGaugeContent.FormattingEnabled = true;
            resources.ApplyResources(this.ddlGaugeContent, "ddlGaugeContent");
            this.ddlGaugeContent.Name = "ddlGaugeContent";
            // 
            // cLabel23
            // 
            resources.ApplyResources(this.cLabel23, "cLabel23");
            this.cLabel23.Name = "cLabel23";
            this.cLabel23.UseCompatibleTextRendering = true;
            // 
            // txtGaugePerCount
            // 
            resources.ApplyResources(this.txtGaugePerCount, "txtGaugePerCount");
            this.txtGaugePerCount.Name = "txtGaugePerCount";
            this.txtGaugePerCount.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            this.txtGaugePerCount.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtGaugePerCount.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // cGroupBox9
            // 
            this.cGroupBox9.Controls.Add(this.tableLayoutPanel8);
            resources.ApplyResources(this.cGroupBox9, "cGroupBox9");
            this.cGroupBox9.Name = "cGroupBox9";
            this.cGroupBox9.TabStop = false;
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.cLabel18, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.txtGaugeCaption, 1, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // cLabel18
            // 
            resources.ApplyResources(this.cLabel18, "cLabel18");
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.UseCompatibleTextRendering = true;
            // 
            // txtGaugeCaption
            // 
            resources.ApplyResources(this.txtGaugeCaption, "txtGaugeCaption");
            this.txtGaugeCaption.Name = "txtGaugeCaption";
            this.txtGaugeCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtGaugeCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);
            // 
            // cPanel10
            // 
            this.cPanel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel10, "cPanel10");
            this.cPanel10.Name = "cPanel10";
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.cPanel11);
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // cPanel11
            // 
            this.cPanel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel11.Controls.Add(this.cPanel18);
            resources.ApplyResources(this.cPanel11, "cPanel11");
            this.cPanel11.Name = "cPanel11";
            // 
            // cPanel18
            // 
            this.cPanel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel18.Controls.Add(this.cGroupBox15);
            this.cPanel18.Controls.Add(this.cGroupBox16);
            this.cPanel18.Controls.Add(this.cPanel19);
            resources.ApplyResources(this.cPanel18, "cPanel18");
            this.cPanel18.Name = "cPanel18";
            // 
            // cGroupBox15
            // 
            this.cGroupBox15.Controls.Add(this.tableLayoutPanel14);
            resources.ApplyResources(this.cGroupBox15, "cGroupBox15");
            this.cGroupBox15.Name = "cGroupBox15";
            this.cGroupBox15.TabStop = false;
            // 
            // tableLayoutPanel14
            // 
            resources.ApplyResources(this.tableLayoutPanel14, "tableLayoutPanel14");
            this.tableLayoutPanel14.Controls.Add(this.cLabel45, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.cLabel47, 3, 0);
            this.tableLayoutPanel14.Controls.Add(this.txtRGDGRedSV, 4, 0);
            this.tableLayoutPanel14.Controls.Add(this.cLabel48, 3, 1);
            this.tableLayoutPanel14.Controls.Add(this.cLabel49, 3, 2);
            this.tableLayoutPanel14.Controls.Add(this.cLabel50, 3, 3);
            this.tableLayoutPanel14.Controls.Add(this.cLabel51, 3, 4);
            this.tableLayoutPanel14.Controls.Add(this.cLabel52, 3, 5);
            this.tableLayoutPanel14.Controls.Add(this.txtRGDGRedEV, 4, 1);
            this.tableLayoutPanel14.Controls.Add(this.txtRGDGYellowSV, 4, 2);
            this.tableLayoutPanel14.Controls.Add(this.txtRGDGYellowEV, 4, 3);
            this.tableLayoutPanel14.Controls.Add(this.txtRGDGGreenSV, 4, 4);
            this.tableLayoutPanel14.Controls.Add(this.txtRGDGGreenEV, 4, 5);
            this.tableLayoutPanel14.Controls.Add(this.cLabel42, 0, 1);
            this.tableLayoutPanel14.Controls.Add(this.ddlRGDGCmpCol, 1, 1);
            this.tableLayoutPanel14.Controls.Add(this.cLabel41, 0, 2);
            this.tableLayoutPanel14.Controls.Add(this.ddlRGDGContent, 1, 2);
            this.tableLayoutPanel14.Controls.Add(this.cLabel43, 5, 0);
            this.tableLayoutPanel14.Controls.Add(this.cLabel44, 5, 1);
            this.tableLayoutPanel14.Controls.Add(this.cLabel65, 5, 2);
            this.tableLayoutPanel14.Controls.Add(this.cLabel66, 5, 3);
            this.tableLayoutPanel14.Controls.Add(this.cLabel67, 5, 4);
            this.tableLayoutPanel14.Controls.Add(this.cLabel68, 5, 5);
            this.tableLayoutPanel14.Controls.Add(this.ddlRGDGTargetCol, 1, 0);
            this.tableLayoutPanel14.Controls.Add(this.cLabel31, 0, 3);
            this.tableLayoutPanel14.Controls.Add(this.txtRGDGPerCount, 1, 3);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            // 
            // cLabel45
            // 
            resources.ApplyResources(this.cLabel45, "cLabel45");
            this.cLabel45.Name = "cLabel45";
            this.cLabel45.UseCompatibleTextRendering = true;
            // 
            // cLabel47
            // 
            resources.ApplyResources(this.cLabel47, "cLabel47");
            this.cLabel47.Name = "cLabel47";
            this.cLabel47.UseCompatibleTextRendering = true;
            // 
            // txtRGDGRedSV
            // 
            resources.ApplyResources(this.txtRGDGRedSV, "txtRGDGRedSV");
            this.txtRGDGRedSV.Name = "txtRGDGRedSV";
            this.txtRGDGRedSV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            // 
            // cLabel48
            // 
            resources.ApplyResources(this.cLabel48, "cLabel48");
            this.cLabel48.Name = "cLabel48";
            this.cLabel48.UseCompatibleTextRendering = true;
            // 
            // cLabel49
            // 
            resources.ApplyResources(this.cLabel49, "cLabel49");
            this.cLabel49.Name = "cLabel49";
            this.cLabel49.UseCompatibleTextRendering = true;
            // 
            // cLabel50
            // 
            resources.ApplyResources(this.cLabel50, "cLabel50");
            this.cLabel50.Name = "cLabel50";
            this.cLabel50.UseCompatibleTextRendering = true;
            // 
            // cLabel51
            // 
            resources.ApplyResources(this.cLabel51, "cLabel51");
            this.cLabel51.Name = "cLabel51";
            this.cLabel51.UseCompatibleTextRendering = true;
            // 
            // cLabel52
            // 
            resources.ApplyResources(this.cLabel52, "cLabel52");
            this.cLabel52.Name = "cLabel52";
            this.cLabel52.UseCompatibleTextRendering = true;
            // 
            // txtRGDGRedEV
            // 
            resources.ApplyResources(this.txtRGDGRedEV, "txtRGDGRedEV");
            this.txtRGDGRedEV.Name = "txtRGDGRedEV";
            this.txtRGDGRedEV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            // 
            // txtRGDGYellowSV
            // 
            resources.ApplyResources(this.txtRGDGYellowSV, "txtRGDGYellowSV");
            this.txtRGDGYellowSV.Name = "txtRGDGYellowSV";
            this.txtRGDGYellowSV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            // 
            // txtRGDGYellowEV
            // 
            resources.ApplyResources(this.txtRGDGYellowEV, "txtRGDGYellowEV");
            this.txtRGDGYellowEV.Name = "txtRGDGYellowEV";
            this.txtRGDGYellowEV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            // 
            // txtRGDGGreenSV
            // 
            resources.ApplyResources(this.txtRGDGGreenSV, "txtRGDGGreenSV");
            this.txtRGDGGreenSV.Name = "txtRGDGGreenSV";
            this.txtRGDGGreenSV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            // 
            // txtRGDGGreenEV
            // 
            resources.ApplyResources(this.txtRGDGGreenEV, "txtRGDGGreenEV");
            this.txtRGDGGreenEV.Name = "txtRGDGGreenEV";
            this.txtRGDGGreenEV.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            // 
            // cLabel42
            // 
            resources.ApplyResources(this.cLabel42, "cLabel42");
            this.cLabel42.Name = "cLabel42";
            this.cLabel42.UseCompatibleTextRendering = true;
            // 
            // ddlRGDGCmpCol
            // 
            this.ddlRGDGCmpCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlRGDGCmpCol.FormattingEnabled = true;
            resources.ApplyResources(this.ddlRGDGCmpCol, "ddlRGDGCmpCol");
            this.ddlRGDGCmpCol.Name = "ddlRGDGCmpCol";
            // 
            // cLabel41
            // 
            resources.ApplyResources(this.cLabel41, "cLabel41");
            this.cLabel41.Name = "cLabel41";
            this.cLabel41.UseCompatibleTextRendering = true;
            // 
            // ddlRGDGContent
            // 
            this.ddlRGDGContent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlRGDGContent.FormattingEnabled = true;
            resources.ApplyResources(this.ddlRGDGContent, "ddlRGDGContent");
            this.ddlRGDGContent.Name = "ddlRGDGContent";
            // 
            // cLabel43
            // 
            resources.ApplyResources(this.cLabel43, "cLabel43");
            this.cLabel43.Name = "cLabel43";
            this.cLabel43.UseCompatibleTextRendering = true;
            // 
            // cLabel44
            // 
            resources.ApplyResources(this.cLabel44, "cLabel44");
            this.cLabel44.Name = "cLabel44";
            this.cLabel44.UseCompatibleTextRendering = true;
            // 
            // cLabel65
            // 
            resources.ApplyResources(this.cLabel65, "cLabel65");
            this.cLabel65.Name = "cLabel65";
            this.cLabel65.UseCompatibleTextRendering = true;
            // 
            // cLabel66
            // 
            resources.ApplyResources(this.cLabel66, "cLabel66");
            this.cLabel66.Name = "cLabel66";
            this.cLabel66.UseCompatibleTextRendering = true;
            // 
            // cLabel67
            // 
            resources.ApplyResources(this.cLabel67, "cLabel67");
            this.cLabel67.Name = "cLabel67";
            this.cLabel67.UseCompatibleTextRendering = true;
            // 
            // cLabel68
            // 
            resources.ApplyResources(this.cLabel68, "cLabel68");
            this.cLabel68.Name = "cLabel68";
            this.cLabel68.UseCompatibleTextRendering = true;
            // 
            // ddlRGDGTargetCol
            // 
            this.ddlRGDGTargetCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlRGDGTargetCol.FormattingEnabled = true;
            resources.ApplyResources(this.ddlRGDGTargetCol, "ddlRGDGTargetCol");
            this.ddlRGDGTargetCol.Name = "ddlRGDGTargetCol";
            // 
            // cLabel31
            // 
            resources.ApplyResources(this.cLabel31, "cLabel31");
            this.cLabel31.Name = "cLabel31";
            this.cLabel31.UseCompatibleTextRendering = true;
            // 
            // txtRGDGPerCount
            // 
            resources.ApplyResources(this.txtRGDGPerCount, "txtRGDGPerCount");
            this.txtRGDGPerCount.Name = "txtRGDGPerCount";
            this.txtRGDGPerCount.TextDataType = Priratec.Windows.Forms.EDataType.Integer;
            this.txtRGDGPerCount.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtRGDGPerCount.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // cGroupBox16
            // 
            this.cGroupBox16.Controls.Add(this.tableLayoutPanel15);
            resources.ApplyResources(this.cGroupBox16, "cGroupBox16");
            this.cGroupBox16.Name = "cGroupBox16";
            this.cGroupBox16.TabStop = false;
            // 
            // tableLayoutPanel15
            // 
            resources.ApplyResources(this.tableLayoutPanel15, "tableLayoutPanel15");
            this.tableLayoutPanel15.Controls.Add(this.cLabel46, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.txtRGDGCaption, 1, 0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            // 
            // cLabel46
            // 
            resources.ApplyResources(this.cLabel46, "cLabel46");
            this.cLabel46.Name = "cLabel46";
            this.cLabel46.UseCompatibleTextRendering = true;
            // 
            // txtRGDGCaption
            // 
            this.txtRGDGCaption.AcceptsReturn = true;
            resources.ApplyResources(this.txtRGDGCaption, "txtRGDGCaption");
            this.txtRGDGCaption.Name = "txtRGDGCaption";
            this.txtRGDGCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtRGDGCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);
            // 
            // cPanel19
            // 
            this.cPanel19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel19, "cPanel19");
            this.cPanel19.Name = "cPanel19";
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.cPanel13);
            resources.ApplyResources(this.tabPage12, "tabPage12");
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // cPanel13
            // 
            this.cPanel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel13.Controls.Add(this.cPanel16);
            resources.ApplyResources(this.cPanel13, "cPanel13");
            this.cPanel13.Name = "cPanel13";
            // 
            // cPanel16
            // 
            this.cPanel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel16.Controls.Add(this.cGroupBox13);
            this.cPanel16.Controls.Add(this.cGroupBox14);
            this.cPanel16.Controls.Add(this.cPanel17);
            resources.ApplyResources(this.cPanel16, "cPanel16");
            this.cPanel16.Name = "cPanel16";
            // 
            // cGroupBox13
            // 
            this.cGroupBox13.Controls.Add(this.tableLayoutPanel12);
            resources.ApplyResources(this.cGroupBox13, "cGroupBox13");
            this.cGroupBox13.Name = "cGroupBox13";
            this.cGroupBox13.TabStop = false;
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12");
            this.tableLayoutPanel12.Controls.Add(this.cLabel33, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.cLabel34, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.cLabel39, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.txtGridViewHeight, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.txtGridViewWidth, 1, 1);
            this.tableLayoutPanel12.Controls.Add(this.txtGridViewRNum, 1, 2);
            this.tableLayoutPanel12.Controls.Add(this.chkGridViewEptExcel, 3, 0);
            this.tableLayoutPanel12.Controls.Add(this.chkGridViewAllRow, 3, 1);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            // 
            // cLabel33
            // 
            resources.ApplyResources(this.cLabel33, "cLabel33");
            this.cLabel33.Name = "cLabel33";
            this.cLabel33.UseCompatibleTextRendering = true;
            // 
            // cLabel34
            // 
            resources.ApplyResources(this.cLabel34, "cLabel34");
            this.cLabel34.Name = "cLabel34";
            this.cLabel34.UseCompatibleTextRendering = true;
            // 
            // cLabel39
            // 
            resources.ApplyResources(this.cLabel39, "cLabel39");
            this.cLabel39.Name = "cLabel39";
            this.cLabel39.UseCompatibleTextRendering = true;
            // 
            // txtGridViewHeight
            // 
            resources.ApplyResources(this.txtGridViewHeight, "txtGridViewHeight");
            this.txtGridViewHeight.Name = "txtGridViewHeight";
            this.txtGridViewHeight.TextDataType = Priratec.Windows.Forms.EDataType.Real;
            this.txtGridViewHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtGridViewHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // txtGridViewWidth
            // 
            resources.ApplyResources(this.txtGridViewWidth, "txtGridViewWidth");
            this.txtGridViewWidth.Name = "txtGridViewWidth";
            this.txtGridViewWidth.TextDataType = Priratec.Windows.Forms.EDataType.Real;
            this.txtGridViewWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtGridViewWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // txtGridViewRNum
            // 
            resources.ApplyResources(this.txtGridViewRNum, "txtGridViewRNum");
            this.txtGridViewRNum.Name = "txtGridViewRNum";
            this.txtGridViewRNum.TextDataType = Priratec.Windows.Forms.EDataType.Real;
            this.txtGridViewRNum.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtGridViewRNum.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // chkGridViewEptExcel
            // 
            resources.ApplyResources(this.chkGridViewEptExcel, "chkGridViewEptExcel");
            this.chkGridViewEptExcel.Name = "chkGridViewEptExcel";
            this.chkGridViewEptExcel.UseCompatibleTextRendering = true;
            this.chkGridViewEptExcel.UseVisualStyleBackColor = true;
            // 
            // chkGridViewAllRow
            // 
            resources.ApplyResources(this.chkGridViewAllRow, "chkGridViewAllRow");
            this.chkGridViewAllRow.Name = "chkGridViewAllRow";
            this.chkGridViewAllRow.UseCompatibleTextRendering = true;
            this.chkGridViewAllRow.UseVisualStyleBackColor = true;
            // 
            // cGroupBox14
            // 
            this.cGroupBox14.Controls.Add(this.tableLayoutPanel13);
            resources.ApplyResources(this.cGroupBox14, "cGroupBox14");
            this.cGroupBox14.Name = "cGroupBox14";
            this.cGroupBox14.TabStop = false;
            // 
            // tableLayoutPanel13
            // 
            resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
            this.tableLayoutPanel13.Controls.Add(this.cLabel40, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.txtGridViewCaption, 1, 0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            // 
            // cLabel40
            // 
            resources.ApplyResources(this.cLabel40, "cLabel40");
            this.cLabel40.Name = "cLabel40";
            this.cLabel40.UseCompatibleTextRendering = true;
            // 
            // txtGridViewCaption
            // 
            resources.ApplyResources(this.txtGridViewCaption, "txtGridViewCaption");
            this.txtGridViewCaption.Name = "txtGridViewCaption";
            this.txtGridViewCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtGridViewCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);
            // 
            // cPanel17
            // 
            this.cPanel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel17, "cPanel17");
            this.cPanel17.Name = "cPanel17";
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.cPanel12);
            resources.ApplyResources(this.tabPage10, "tabPage10");
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // cPanel12
            // 
            this.cPanel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel12.Controls.Add(this.cPanel14);
            resources.ApplyResources(this.cPanel12, "cPanel12");
            this.cPanel12.Name = "cPanel12";
            // 
            // cPanel14
            // 
            this.cPanel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel14.Controls.Add(this.cGroupBox11);
            this.cPanel14.Controls.Add(this.cGroupBox12);
            this.cPanel14.Controls.Add(this.cPanel15);
            resources.ApplyResources(this.cPanel14, "cPanel14");
            this.cPanel14.Name = "cPanel14";
            // 
            // cGroupBox11
            // 
            this.cGroupBox11.Controls.Add(this.cPanel21);
            this.cGroupBox11.Controls.Add(this.cPanel20);
            resources.ApplyResources(this.cGroupBox11, "cGroupBox11");
            this.cGroupBox11.Name = "cGroupBox11";
            this.cGroupBox11.TabStop = false;
            // 
            // cPanel21
            // 
            this.cPanel21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel21.Controls.Add(this.tableLayoutPanel9);
            resources.ApplyResources(this.cPanel21, "cPanel21");
            this.cPanel21.Name = "cPanel21";
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.cLabel35, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.cLabel36, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.cLabel37, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.txtPivotGridHeight, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.txtPivotGridWidth, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.txtPivotGridRNum, 1, 2);
            this.tableLayoutPanel9.Controls.Add(this.chkPivotGridEptExcel, 3, 0);
            this.tableLayoutPanel9.Controls.Add(this.chkPivotGridAllRow, 3, 1);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // cLabel35
            // 
            resources.ApplyResources(this.cLabel35, "cLabel35");
            this.cLabel35.Name = "cLabel35";
            this.cLabel35.UseCompatibleTextRendering = true;
            // 
            // cLabel36
            // 
            resources.ApplyResources(this.cLabel36, "cLabel36");
            this.cLabel36.Name = "cLabel36";
            this.cLabel36.UseCompatibleTextRendering = true;
            // 
            // cLabel37
            // 
            resources.ApplyResources(this.cLabel37, "cLabel37");
            this.cLabel37.Name = "cLabel37";
            this.cLabel37.UseCompatibleTextRendering = true;
            // 
            // txtPivotGridHeight
            // 
            resources.ApplyResources(this.txtPivotGridHeight, "txtPivotGridHeight");
            this.txtPivotGridHeight.Name = "txtPivotGridHeight";
            this.txtPivotGridHeight.TextDataType = Priratec.Windows.Forms.EDataType.Real;
            this.txtPivotGridHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtPivotGridHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // txtPivotGridWidth
            // 
            resources.ApplyResources(this.txtPivotGridWidth, "txtPivotGridWidth");
            this.txtPivotGridWidth.Name = "txtPivotGridWidth";
            this.txtPivotGridWidth.TextDataType = Priratec.Windows.Forms.EDataType.Real;
            this.txtPivotGridWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtPivotGridWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // txtPivotGridRNum
            // 
            resources.ApplyResources(this.txtPivotGridRNum, "txtPivotGridRNum");
            this.txtPivotGridRNum.Name = "txtPivotGridRNum";
            this.txtPivotGridRNum.TextDataType = Priratec.Windows.Forms.EDataType.Real;
            this.txtPivotGridRNum.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtPivotGridRNum.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // chkPivotGridEptExcel
            // 
            resources.ApplyResources(this.chkPivotGridEptExcel, "chkPivotGridEptExcel");
            this.chkPivotGridEptExcel.Name = "chkPivotGridEptExcel";
            this.chkPivotGridEptExcel.UseCompatibleTextRendering = true;
            this.chkPivotGridEptExcel.UseVisualStyleBackColor = true;
            // 
            // chkPivotGridAllRow
            // 
            resources.ApplyResources(this.chkPivotGridAllRow, "chkPivotGridAllRow");
            this.chkPivotGridAllRow.Name = "chkPivotGridAllRow";
            this.chkPivotGridAllRow.UseCompatibleTextRendering = true;
            this.chkPivotGridAllRow.UseVisualStyleBackColor = true;
            // 
            // cPanel20
            // 
            this.cPanel20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel20.Controls.Add(this.cGroupBox17);
            resources.ApplyResources(this.cPanel20, "cPanel20");
            this.cPanel20.Name = "cPanel20";
            // 
            // cGroupBox17
            // 
            this.cGroupBox17.Controls.Add(this.cPanel22);
            this.cGroupBox17.Controls.Add(this.cPanel32);
            resources.ApplyResources(this.cGroupBox17, "cGroupBox17");
            this.cGroupBox17.Name = "cGroupBox17";
            this.cGroupBox17.TabStop = false;
            // 
            // cPanel22
            // 
            this.cPanel22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel22.Controls.Add(this.tableLayoutPanel16);
            resources.ApplyResources(this.cPanel22, "cPanel22");
            this.cPanel22.Name = "cPanel22";
            // 
            // tableLayoutPanel16
            // 
            resources.ApplyResources(this.tableLayoutPanel16, "tableLayoutPanel16");
            this.tableLayoutPanel16.Controls.Add(this.cPanel29, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.cPanel23, 0, 2);
            this.tableLayoutPanel16.Controls.Add(this.cPanel26, 0, 1);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            // 
            // cPanel29
            // 
            this.cPanel29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel29.Controls.Add(this.cPanel30);
            this.cPanel29.Controls.Add(this.cPanel31);
            resources.ApplyResources(this.cPanel29, "cPanel29");
            this.cPanel29.Name = "cPanel29";
            // 
            // cPanel30
            // 
            this.cPanel30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel30.Controls.Add(this.gbSelectX);
            resources.ApplyResources(this.cPanel30, "cPanel30");
            this.cPanel30.Name = "cPanel30";
            // 
            // gbSelectX
            // 
            this.gbSelectX.Controls.Add(this.lstPivotGridFieldX);
            resources.ApplyResources(this.gbSelectX, "gbSelectX");
            this.gbSelectX.Name = "gbSelectX";
            this.gbSelectX.TabStop = false;
            // 
            // lstPivotGridFieldX
            // 
            resources.ApplyResources(this.lstPivotGridFieldX, "lstPivotGridFieldX");
            this.lstPivotGridFieldX.Name = "lstPivotGridFieldX";
            this.lstPivotGridFieldX.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstPivotGridFieldX.DragOver += new System.Windows.Forms.DragEventHandler(this.lstPivotGridFieldX_DragOver);
            this.lstPivotGridFieldX.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstPivotGridFieldX_DragDrop);
            this.lstPivotGridFieldX.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstPivotGridFieldX_DragEnter);
            // 
            // cPanel31
            // 
            this.cPanel31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel31.Controls.Add(this.btnSelectX);
            this.cPanel31.Controls.Add(this.btnUnSelectX);
            resources.ApplyResources(this.cPanel31, "cPanel31");
            this.cPanel31.Name = "cPanel31";
            // 
            // btnSelectX
            // 
            this.btnSelectX.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSelectX, "btnSelectX");
            this.btnSelectX.Name = "btnSelectX";
            this.btnSelectX.Click += new System.EventHandler(this.btnSelectX_Click);
            // 
            // btnUnSelectX
            // 
            this.btnUnSelectX.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUnSelectX, "btnUnSelectX");
            this.btnUnSelectX.Name = "btnUnSelectX";
            this.btnUnSelectX.Click += new System.EventHandler(this.btnUnSelectX_Click);
            // 
            // cPanel23
            // 
            this.cPanel23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel23.Controls.Add(this.cPanel24);
            this.cPanel23.Controls.Add(this.cPanel25);
            resources.ApplyResources(this.cPanel23, "cPanel23");
            this.cPanel23.Name = "cPanel23";
            // 
            // cPanel24
            // 
            this.cPanel24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel24.Controls.Add(this.gbSelectZ);
            resources.ApplyResources(this.cPanel24, "cPanel24");
            this.cPanel24.Name = "cPanel24";
            // 
            // gbSelectZ
            // 
            this.gbSelectZ.Controls.Add(this.lstPivotGridFieldZ);
            resources.ApplyResources(this.gbSelectZ, "gbSelectZ");
            this.gbSelectZ.Name = "gbSelectZ";
            this.gbSelectZ.TabStop = false;
            // 
            // lstPivotGridFieldZ
            // 
            resources.ApplyResources(this.lstPivotGridFieldZ, "lstPivotGridFieldZ");
            this.lstPivotGridFieldZ.Name = "lstPivotGridFieldZ";
            this.lstPivotGridFieldZ.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstPivotGridFieldZ.DragOver += new System.Windows.Forms.DragEventHandler(this.lstPivotGridFieldZ_DragOver);
            this.lstPivotGridFieldZ.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstPivotGridFieldZ_DragDrop);
            this.lstPivotGridFieldZ.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstPivotGridFieldZ_DragEnter);
            // 
            // cPanel25
            // 
            this.cPanel25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel25.Controls.Add(this.btnSelectZ);
            this.cPanel25.Controls.Add(this.btnUnSelectZ);
            resources.ApplyResources(this.cPanel25, "cPanel25");
            this.cPanel25.Name = "cPanel25";
            // 
            // btnSelectZ
            // 
            this.btnSelectZ.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSelectZ, "btnSelectZ");
            this.btnSelectZ.Name = "btnSelectZ";
            this.btnSelectZ.Click += new System.EventHandler(this.btnSelectX_Click);
            // 
            // btnUnSelectZ
            // 
            this.btnUnSelectZ.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUnSelectZ, "btnUnSelectZ");
            this.btnUnSelectZ.Name = "btnUnSelectZ";
            this.btnUnSelectZ.Click += new System.EventHandler(this.btnUnSelectX_Click);
            // 
            // cPanel26
            // 
            this.cPanel26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel26.Controls.Add(this.cPanel27);
            this.cPanel26.Controls.Add(this.cPanel28);
            resources.ApplyResources(this.cPanel26, "cPanel26");
            this.cPanel26.Name = "cPanel26";
            // 
            // cPanel27
            // 
            this.cPanel27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel27.Controls.Add(this.gbSelectY);
            resources.ApplyResources(this.cPanel27, "cPanel27");
            this.cPanel27.Name = "cPanel27";
            // 
            // gbSelectY
            // 
            this.gbSelectY.Controls.Add(this.lstPivotGridFieldY);
            resources.ApplyResources(this.gbSelectY, "gbSelectY");
            this.gbSelectY.Name = "gbSelectY";
            this.gbSelectY.TabStop = false;
            // 
            // lstPivotGridFieldY
            // 
            resources.ApplyResources(this.lstPivotGridFieldY, "lstPivotGridFieldY");
            this.lstPivotGridFieldY.Name = "lstPivotGridFieldY";
            this.lstPivotGridFieldY.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstPivotGridFieldY.DragOver += new System.Windows.Forms.DragEventHandler(this.lstPivotGridFieldY_DragOver);
            this.lstPivotGridFieldY.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstPivotGridFieldY_DragDrop);
            this.lstPivotGridFieldY.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstPivotGridFieldY_DragEnter);
            // 
            // cPanel28
            // 
            this.cPanel28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel28.Controls.Add(this.btnSelectY);
            this.cPanel28.Controls.Add(this.btnUnSelectY);
            resources.ApplyResources(this.cPanel28, "cPanel28");
            this.cPanel28.Name = "cPanel28";
            // 
            // btnSelectY
            // 
            this.btnSelectY.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSelectY, "btnSelectY");
            this.btnSelectY.Name = "btnSelectY";
            this.btnSelectY.Click += new System.EventHandler(this.btnSelectX_Click);
            // 
            // btnUnSelectY
            // 
            this.btnUnSelectY.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUnSelectY, "btnUnSelectY");
            this.btnUnSelectY.Name = "btnUnSelectY";
            this.btnUnSelectY.Click += new System.EventHandler(this.btnUnSelectX_Click);
            // 
            // cPanel32
            // 
            this.cPanel32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel32.Controls.Add(this.gbUnSelect);
            resources.ApplyResources(this.cPanel32, "cPanel32");
            this.cPanel32.Name = "cPanel32";
            // 
            // gbUnSelect
            // 
            this.gbUnSelect.Controls.Add(this.lstPivotGridUnSelect);
            resources.ApplyResources(this.gbUnSelect, "gbUnSelect");
            this.gbUnSelect.Name = "gbUnSelect";
            this.gbUnSelect.TabStop = false;
            // 
            // lstPivotGridUnSelect
            // 
            resources.ApplyResources(this.lstPivotGridUnSelect, "lstPivotGridUnSelect");
            this.lstPivotGridUnSelect.Name = "lstPivotGridUnSelect";
            this.lstPivotGridUnSelect.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstPivotGridUnSelect.DragOver += new System.Windows.Forms.DragEventHandler(this.lstPivotGridUnSelect_DragOver);
            this.lstPivotGridUnSelect.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstPivotGridUnSelect_DragDrop);
            this.lstPivotGridUnSelect.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstPivotGridUnSelect_DragEnter);
            // 
            // cGroupBox12
            // 
            this.cGroupBox12.Controls.Add(this.tableLayoutPanel11);
            resources.ApplyResources(this.cGroupBox12, "cGroupBox12");
            this.cGroupBox12.Name = "cGroupBox12";
            this.cGroupBox12.TabStop = false;
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.cLabel38, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.txtPivotGridCaption, 1, 0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // cLabel38
            // 
            resources.ApplyResources(this.cLabel38, "cLabel38");
            this.cLabel38.Name = "cLabel38";
            this.cLabel38.UseCompatibleTextRendering = true;
            // 
            // txtPivotGridCaption
            // 
            resources.ApplyResources(this.txtPivotGridCaption, "txtPivotGridCaption");
            this.txtPivotGridCaption.Name = "txtPivotGridCaption";
            this.txtPivotGridCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtPivotGridCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);
            // 
            // cPanel15
            // 
            this.cPanel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel15, "cPanel15");
            this.cPanel15.Name = "cPanel15";
            // 
            // fcWizardStep3
            // 
            this.fcWizardStep3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.fcWizardStep3.Controls.Add(this.cTabControl1);
            resources.ApplyResources(this.fcWizardStep3, "fcWizardStep3");
            this.fcWizardStep3.Name = "fcWizardStep3";
            this.fcWizardStep3.StepType = Priratec.Windows.Forms.WizardStepType.Finish;
            // 
            // cTabControl1
            // 
            this.cTabControl1.Controls.Add(this.tabPage4);
            this.cTabControl1.Controls.Add(this.tabPage3);
            this.cTabControl1.Controls.Add(this.tabPage5);
            this.cTabControl1.Controls.Add(this.tabPage6);
            this.cTabControl1.Controls.Add(this.tabPage11);
            resources.ApplyResources(this.cTabControl1, "cTabControl1");
            this.cTabControl1.Name = "cTabControl1";
            this.cTabControl1.SelectedIndex = 0;
            this.cTabControl1.TabStop = false;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage4.Controls.Add(this.cGroupBox2);
            this.tabPage4.Controls.Add(this.cPanel7);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.axShockwaveFlash2);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // axShockwaveFlash2
            // 
            resources.ApplyResources(this.axShockwaveFlash2, "axShockwaveFlash2");
            this.axShockwaveFlash2.Name = "axShockwaveFlash2";
            this.axShockwaveFlash2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash2.OcxState")));
            // 
            // cPanel7
            // 
            this.cPanel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel7.Controls.Add(this.cGroupBox7);
            this.cPanel7.Controls.Add(this.cGroupBox6);
            resources.ApplyResources(this.cPanel7, "cPanel7");
            this.cPanel7.Name = "cPanel7";
            // 
            // cGroupBox7
            // 
            this.cGroupBox7.Controls.Add(this.tableLayoutPanel7);
            resources.ApplyResources(this.cGroupBox7, "cGroupBox7");
            this.cGroupBox7.Name = "cGroupBox7";
            this.cGroupBox7.TabStop = false;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.cTextBox1, 0, 7);
            this.tableLayoutPanel7.Controls.Add(this.cLabel26, 0, 6);
            this.tableLayoutPanel7.Controls.Add(this.cTextBox2, 0, 5);
            this.tableLayoutPanel7.Controls.Add(this.cLabel27, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.cTextBox3, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.cLabel28, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.cTextBox5, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.cLabel29, 0, 2);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // cTextBox1
            // 
            this.cTextBox1.DataMember = "YAxisMaxValue";
            resources.ApplyResources(this.cTextBox1, "cTextBox1");
            this.cTextBox1.Name = "cTextBox1";
            // 
            // cLabel26
            // 
            resources.ApplyResources(this.cLabel26, "cLabel26");
            this.cLabel26.Name = "cLabel26";
            this.cLabel26.UseCompatibleTextRendering = true;
            // 
            // cTextBox2
            // 
            this.cTextBox2.DataMember = "YAxisMinValue";
            resources.ApplyResources(this.cTextBox2, "cTextBox2");
            this.cTextBox2.Name = "cTextBox2";
            // 
            // cLabel27
            // 
            resources.ApplyResources(this.cLabel27, "cLabel27");
            this.cLabel27.Name = "cLabel27";
            this.cLabel27.UseCompatibleTextRendering = true;
            // 
            // cTextBox3
            // 
            this.cTextBox3.DataMember = "YAxisName";
            resources.ApplyResources(this.cTextBox3, "cTextBox3");
            this.cTextBox3.Name = "cTextBox3";
            // 
            // cLabel28
            // 
            resources.ApplyResources(this.cLabel28, "cLabel28");
            this.cLabel28.Name = "cLabel28";
            this.cLabel28.UseCompatibleTextRendering = true;
            // 
            // cTextBox5
            // 
            this.cTextBox5.DataMember = "XAxisName";
            resources.ApplyResources(this.cTextBox5, "cTextBox5");
            this.cTextBox5.Name = "cTextBox5";
            // 
            // cLabel29
            // 
            resources.ApplyResources(this.cLabel29, "cLabel29");
            this.cLabel29.Name = "cLabel29";
            this.cLabel29.UseCompatibleTextRendering = true;
            // 
            // cGroupBox6
            // 
            this.cGroupBox6.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cGroupBox6, "cGroupBox6");
            this.cGroupBox6.Name = "cGroupBox6";
            this.cGroupBox6.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cLabel10, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtSubCaption, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtCaption, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel9, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel10
            // 
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // txtSubCaption
            // 
            this.txtSubCaption.DataMember = "SubCaption";
            resources.ApplyResources(this.txtSubCaption, "txtSubCaption");
            this.txtSubCaption.Name = "txtSubCaption";
            // 
            // txtCaption
            // 
            this.txtCaption.DataMember = "Caption";
            resources.ApplyResources(this.txtCaption, "txtCaption");
            this.txtCaption.Name = "txtCaption";
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage3.Controls.Add(this.cGroupBox1);
            this.tabPage3.Controls.Add(this.pnl1);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.axShockwaveFlash3);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // axShockwaveFlash3
            // 
            resources.ApplyResources(this.axShockwaveFlash3, "axShockwaveFlash3");
            this.axShockwaveFlash3.Name = "axShockwaveFlash3";
            this.axShockwaveFlash3.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash3.OcxState")));
            // 
            // pnl1
            // 
            this.pnl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnl1.Controls.Add(this.gbBack);
            this.pnl1.Controls.Add(this.gbFlash);
            resources.ApplyResources(this.pnl1, "pnl1");
            this.pnl1.Name = "pnl1";
            // 
            // gbBack
            // 
            this.gbBack.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.gbBack, "gbBack");
            this.gbBack.Name = "gbBack";
            this.gbBack.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.cLabel4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.cbShowCvBase, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblCvBgColor, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.cbShowCvBg, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.cLabel5, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblCvBaseColor, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtCvBaseDepth, 1, 2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cbShowCvBase
            // 
            resources.ApplyResources(this.cbShowCvBase, "cbShowCvBase");
            this.cbShowCvBase.DataMember = "ShowCanvasBase";
            this.cbShowCvBase.Name = "cbShowCvBase";
            this.cbShowCvBase.UseCompatibleTextRendering = true;
            this.cbShowCvBase.UseVisualStyleBackColor = true;
            // 
            // lblCvBgColor
            // 
            this.lblCvBgColor.BackColor = System.Drawing.Color.White;
            this.lblCvBgColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCvBgColor.DataMember = "CanvasBgColor";
            resources.ApplyResources(this.lblCvBgColor, "lblCvBgColor");
            this.lblCvBgColor.Name = "lblCvBgColor";
            this.lblCvBgColor.UseCompatibleTextRendering = true;
            this.lblCvBgColor.Click += new System.EventHandler(this.BgColor_Click);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cbShowCvBg
            // 
            resources.ApplyResources(this.cbShowCvBg, "cbShowCvBg");
            this.cbShowCvBg.DataMember = "ShowCanvasBg";
            this.cbShowCvBg.Name = "cbShowCvBg";
            this.cbShowCvBg.UseCompatibleTextRendering = true;
            this.cbShowCvBg.UseVisualStyleBackColor = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // lblCvBaseColor
            // 
            this.lblCvBaseColor.BackColor = System.Drawing.Color.White;
            this.lblCvBaseColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCvBaseColor.DataMember = "CanvasBaseColor";
            resources.ApplyResources(this.lblCvBaseColor, "lblCvBaseColor");
            this.lblCvBaseColor.Name = "lblCvBaseColor";
            this.lblCvBaseColor.UseCompatibleTextRendering = true;
            this.lblCvBaseColor.Click += new System.EventHandler(this.BgColor_Click);
            // 
            // txtCvBaseDepth
            // 
            this.txtCvBaseDepth.DataMember = "CanvasBaseDepth";
            resources.ApplyResources(this.txtCvBaseDepth, "txtCvBaseDepth");
            this.txtCvBaseDepth.Name = "txtCvBaseDepth";
            this.txtCvBaseDepth.TextDataType = Priratec.Windows.Forms.EDataType.String;
            // 
            // gbFlash
            // 
            this.gbFlash.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.gbFlash, "gbFlash");
            this.gbFlash.Name = "gbFlash";
            this.gbFlash.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tbBgAlpha, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblBgColor, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // tbBgAlpha
            // 
            resources.ApplyResources(this.tbBgAlpha, "tbBgAlpha");
            this.tbBgAlpha.Maximum = 100;
            this.tbBgAlpha.Name = "tbBgAlpha";
            this.tbBgAlpha.Tag = "BgAlpha";
            this.tbBgAlpha.TickFrequency = 10;
            // 
            // lblBgColor
            // 
            this.lblBgColor.BackColor = System.Drawing.Color.White;
            this.lblBgColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBgColor.DataMember = "BgColor";
            resources.ApplyResources(this.lblBgColor, "lblBgColor");
            this.lblBgColor.Name = "lblBgColor";
            this.lblBgColor.UseCompatibleTextRendering = true;
            this.lblBgColor.Click += new System.EventHandler(this.BgColor_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage5.Controls.Add(this.cGroupBox3);
            this.tabPage5.Controls.Add(this.cPanel8);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.Controls.Add(this.cPanel4);
            resources.ApplyResources(this.cGroupBox3, "cGroupBox3");
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.TabStop = false;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.axShockwaveFlash4);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // axShockwaveFlash4
            // 
            resources.ApplyResources(this.axShockwaveFlash4, "axShockwaveFlash4");
            this.axShockwaveFlash4.Name = "axShockwaveFlash4";
            this.axShockwaveFlash4.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash4.OcxState")));
            // 
            // cPanel8
            // 
            this.cPanel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel8.Controls.Add(this.cGroupBox8);
            resources.ApplyResources(this.cPanel8, "cPanel8");
            this.cPanel8.Name = "cPanel8";
            // 
            // cGroupBox8
            // 
            this.cGroupBox8.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.cGroupBox8, "cGroupBox8");
            this.cGroupBox8.Name = "cGroupBox8";
            this.cGroupBox8.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.cLabel6, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.cLabel12, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.cLabel14, 0, 6);
            this.tableLayoutPanel5.Controls.Add(this.cLabel15, 0, 10);
            this.tableLayoutPanel5.Controls.Add(this.cLabel16, 0, 8);
            this.tableLayoutPanel5.Controls.Add(this.ckShownames, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.ckShowValues, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.ckShowLimits, 0, 7);
            this.tableLayoutPanel5.Controls.Add(this.ckRotateNames, 0, 9);
            this.tableLayoutPanel5.Controls.Add(this.ckAnimtion, 0, 11);
            this.tableLayoutPanel5.Controls.Add(this.cLabel13, 0, 12);
            this.tableLayoutPanel5.Controls.Add(this.ckLegend, 0, 13);
            this.tableLayoutPanel5.Controls.Add(this.cLabel7, 0, 14);
            this.tableLayoutPanel5.Controls.Add(this.cCheckBox1, 0, 15);
            this.tableLayoutPanel5.Controls.Add(this.cLabel11, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.ckShowPercentageInLabel, 0, 5);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // cLabel14
            // 
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // cLabel15
            // 
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // cLabel16
            // 
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // ckShownames
            // 
            resources.ApplyResources(this.ckShownames, "ckShownames");
            this.ckShownames.DataMember = "Shownames";
            this.ckShownames.Name = "ckShownames";
            this.ckShownames.UseCompatibleTextRendering = true;
            this.ckShownames.UseVisualStyleBackColor = true;
            // 
            // ckShowValues
            // 
            resources.ApplyResources(this.ckShowValues, "ckShowValues");
            this.ckShowValues.DataMember = "ShowValues";
            this.ckShowValues.Name = "ckShowValues";
            this.ckShowValues.UseCompatibleTextRendering = true;
            this.ckShowValues.UseVisualStyleBackColor = true;
            // 
            // ckShowLimits
            // 
            resources.ApplyResources(this.ckShowLimits, "ckShowLimits");
            this.ckShowLimits.DataMember = "ShowLimits";
            this.ckShowLimits.Name = "ckShowLimits";
            this.ckShowLimits.UseCompatibleTextRendering = true;
            this.ckShowLimits.UseVisualStyleBackColor = true;
            // 
            // ckRotateNames
            // 
            resources.ApplyResources(this.ckRotateNames, "ckRotateNames");
            this.ckRotateNames.DataMember = "RotateNames";
            this.ckRotateNames.Name = "ckRotateNames";
            this.ckRotateNames.UseCompatibleTextRendering = true;
            this.ckRotateNames.UseVisualStyleBackColor = true;
            // 
            // ckAnimtion
            // 
            resources.ApplyResources(this.ckAnimtion, "ckAnimtion");
            this.ckAnimtion.Checked = true;
            this.ckAnimtion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckAnimtion.DataMember = "Animation";
            this.ckAnimtion.Name = "ckAnimtion";
            this.ckAnimtion.UseCompatibleTextRendering = true;
            this.ckAnimtion.UseVisualStyleBackColor = true;
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // ckLegend
            // 
            resources.ApplyResources(this.ckLegend, "ckLegend");
            this.ckLegend.DataMember = "ShowLegend";
            this.ckLegend.Name = "ckLegend";
            this.ckLegend.UseCompatibleTextRendering = true;
            this.ckLegend.UseVisualStyleBackColor = true;
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // cCheckBox1
            // 
            resources.ApplyResources(this.cCheckBox1, "cCheckBox1");
            this.cCheckBox1.DataMember = "FormatNumberScale";
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.UseCompatibleTextRendering = true;
            this.cCheckBox1.UseVisualStyleBackColor = true;
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // ckShowPercentageInLabel
            // 
            resources.ApplyResources(this.ckShowPercentageInLabel, "ckShowPercentageInLabel");
            this.ckShowPercentageInLabel.DataMember = "ShowPercentageInLabel";
            this.ckShowPercentageInLabel.Name = "ckShowPercentageInLabel";
            this.ckShowPercentageInLabel.UseCompatibleTextRendering = true;
            this.ckShowPercentageInLabel.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage6.Controls.Add(this.cGroupBox4);
            this.tabPage6.Controls.Add(this.cPanel6);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.Controls.Add(this.cPanel5);
            resources.ApplyResources(this.cGroupBox4, "cGroupBox4");
            this.cGroupBox4.Name = "cGroupBox4";
            this.cGroupBox4.TabStop = false;
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.axShockwaveFlash5);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // axShockwaveFlash5
            // 
            resources.ApplyResources(this.axShockwaveFlash5, "axShockwaveFlash5");
            this.axShockwaveFlash5.Name = "axShockwaveFlash5";
            this.axShockwaveFlash5.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash5.OcxState")));
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel6.Controls.Add(this.cGroupBox5);
            resources.ApplyResources(this.cPanel6, "cPanel6");
            this.cPanel6.Name = "cPanel6";
            // 
            // cGroupBox5
            // 
            this.cGroupBox5.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.cGroupBox5, "cGroupBox5");
            this.cGroupBox5.Name = "cGroupBox5";
            this.cGroupBox5.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.cLabel17, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.cLabel19, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.cLabel20, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.cLabel21, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.cLabel22, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.cLabel24, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.cTextBox4, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.cTextBox6, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.cLabel8, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanel1, 0, 5);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // cLabel17
            // 
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // cLabel19
            // 
            resources.ApplyResources(this.cLabel19, "cLabel19");
            this.cLabel19.Name = "cLabel19";
            this.cLabel19.UseCompatibleTextRendering = true;
            // 
            // cLabel20
            // 
            resources.ApplyResources(this.cLabel20, "cLabel20");
            this.cLabel20.Name = "cLabel20";
            this.cLabel20.UseCompatibleTextRendering = true;
            // 
            // cLabel21
            // 
            this.cLabel21.BackColor = System.Drawing.Color.White;
            this.cLabel21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cLabel21.DataMember = "BaseFontColor";
            resources.ApplyResources(this.cLabel21, "cLabel21");
            this.cLabel21.Name = "cLabel21";
            this.cLabel21.UseCompatibleTextRendering = true;
            this.cLabel21.Click += new System.EventHandler(this.BgColor_Click);
            // 
            // cLabel22
            // 
            resources.ApplyResources(this.cLabel22, "cLabel22");
            this.cLabel22.Name = "cLabel22";
            this.cLabel22.UseCompatibleTextRendering = true;
            // 
            // cLabel24
            // 
            this.cLabel24.BackColor = System.Drawing.Color.White;
            this.cLabel24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cLabel24.DataMember = "OutCnvBaseFontColor";
            resources.ApplyResources(this.cLabel24, "cLabel24");
            this.cLabel24.Name = "cLabel24";
            this.cLabel24.UseCompatibleTextRendering = true;
            this.cLabel24.Click += new System.EventHandler(this.BgColor_Click);
            // 
            // cTextBox4
            // 
            this.cTextBox4.DataMember = "BaseFontSize";
            resources.ApplyResources(this.cTextBox4, "cTextBox4");
            this.cTextBox4.Name = "cTextBox4";
            // 
            // cTextBox6
            // 
            this.cTextBox6.DataMember = "OutCnvBaseFontSize";
            resources.ApplyResources(this.cTextBox6, "cTextBox6");
            this.cTextBox6.Name = "cTextBox6";
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // flowLayoutPanel1
            // 
            this.tableLayoutPanel6.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.flowLayoutPanel1.Controls.Add(this.btnC1);
            this.flowLayoutPanel1.Controls.Add(this.btnC2);
            this.flowLayoutPanel1.Controls.Add(this.btnC3);
            this.flowLayoutPanel1.Controls.Add(this.btnC4);
            this.flowLayoutPanel1.Controls.Add(this.btnC5);
            this.flowLayoutPanel1.Controls.Add(this.btnC6);
            this.flowLayoutPanel1.Controls.Add(this.btnC7);
            this.flowLayoutPanel1.Controls.Add(this.btnC8);
            this.flowLayoutPanel1.Controls.Add(this.btnC9);
            this.flowLayoutPanel1.Controls.Add(this.btnC10);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnC1
            // 
            resources.ApplyResources(this.btnC1, "btnC1");
            this.btnC1.Name = "btnC1";
            this.btnC1.UseVisualStyleBackColor = true;
            this.btnC1.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC2
            // 
            resources.ApplyResources(this.btnC2, "btnC2");
            this.btnC2.Name = "btnC2";
            this.btnC2.UseVisualStyleBackColor = true;
            this.btnC2.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC3
            // 
            resources.ApplyResources(this.btnC3, "btnC3");
            this.btnC3.Name = "btnC3";
            this.btnC3.UseVisualStyleBackColor = true;
            this.btnC3.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC4
            // 
            resources.ApplyResources(this.btnC4, "btnC4");
            this.btnC4.Name = "btnC4";
            this.btnC4.UseVisualStyleBackColor = true;
            this.btnC4.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC5
            // 
            resources.ApplyResources(this.btnC5, "btnC5");
            this.btnC5.Name = "btnC5";
            this.btnC5.UseVisualStyleBackColor = true;
            this.btnC5.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC6
            // 
            resources.ApplyResources(this.btnC6, "btnC6");
            this.btnC6.Name = "btnC6";
            this.btnC6.UseVisualStyleBackColor = true;
            this.btnC6.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC7
            // 
            resources.ApplyResources(this.btnC7, "btnC7");
            this.btnC7.Name = "btnC7";
            this.btnC7.UseVisualStyleBackColor = true;
            this.btnC7.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC8
            // 
            resources.ApplyResources(this.btnC8, "btnC8");
            this.btnC8.Name = "btnC8";
            this.btnC8.UseVisualStyleBackColor = true;
            this.btnC8.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC9
            // 
            resources.ApplyResources(this.btnC9, "btnC9");
            this.btnC9.Name = "btnC9";
            this.btnC9.UseVisualStyleBackColor = true;
            this.btnC9.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC10
            // 
            resources.ApplyResources(this.btnC10, "btnC10");
            this.btnC10.Name = "btnC10";
            this.btnC10.UseVisualStyleBackColor = true;
            this.btnC10.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.tabPage11, "tabPage11");
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.txtXml);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.axShockwaveFlash6);
            this.splitContainer1.Panel2.Controls.Add(this.btnTest);
            // 
            // txtXml
            // 
            resources.ApplyResources(this.txtXml, "txtXml");
            this.txtXml.Name = "txtXml";
            // 
            // axShockwaveFlash6
            // 
            resources.ApplyResources(this.axShockwaveFlash6, "axShockwaveFlash6");
            this.axShockwaveFlash6.Name = "axShockwaveFlash6";
            this.axShockwaveFlash6.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash6.OcxState")));
            // 
            // btnTest
            // 
            this.btnTest.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // cTextBox8
            // 
            resources.ApplyResources(this.cTextBox8, "cTextBox8");
            this.cTextBox8.Name = "cTextBox8";
            // 
            // cTextBox9
            // 
            resources.ApplyResources(this.cTextBox9, "cTextBox9");
            this.cTextBox9.Name = "cTextBox9";
            // 
            // FcSubWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.fcWizardStep3);
            this.Controls.Add(this.fcWizardStep2);
            this.Controls.Add(this.fcWizardStep1);
            this.Controls.Add(this.cPbottom);
            this.Name = "FcSubWizard";
            this.Load += new System.EventHandler(this.FcSubWizard_Load);
            this.cPbottom.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.fcWizardStep2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
            this.fcWizardStep1.ResumeLayout(false);
            this.fcWizardStep1.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.tabFKnd.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.cPanel9.ResumeLayout(false);
            this.cGroupBox10.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.cGroupBox9.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.cPanel11.ResumeLayout(false);
            this.cPanel18.ResumeLayout(false);
            this.cGroupBox15.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.cGroupBox16.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.tabPage12.ResumeLayout(false);
            this.cPanel13.ResumeLayout(false);
            this.cPanel16.ResumeLayout(false);
            this.cGroupBox13.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.cGroupBox14.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.tabPage10.ResumeLayout(false);
            this.cPanel12.ResumeLayout(false);
            this.cPanel14.ResumeLayout(false);
            this.cGroupBox11.ResumeLayout(false);
            this.cPanel21.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.cPanel20.ResumeLayout(false);
            this.cGroupBox17.ResumeLayout(false);
            this.cPanel22.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.cPanel29.ResumeLayout(false);
            this.cPanel30.ResumeLayout(false);
            this.gbSelectX.ResumeLayout(false);
            this.cPanel31.ResumeLayout(false);
            this.cPanel23.ResumeLayout(false);
            this.cPanel24.ResumeLayout(false);
            this.gbSelectZ.ResumeLayout(false);
            this.cPanel25.ResumeLayout(false);
            this.cPanel26.ResumeLayout(false);
            this.cPanel27.ResumeLayout(false);
            this.gbSelectY.ResumeLayout(false);
            this.cPanel28.ResumeLayout(false);
            this.cPanel32.ResumeLayout(false);
            this.gbUnSelect.ResumeLayout(false);
            this.cGroupBox12.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.fcWizardStep3.ResumeLayout(false);
            this.cTabControl1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash2)).EndInit();
            this.cPanel7.ResumeLayout(false);
            this.cGroupBox7.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.cGroupBox6.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash3)).EndInit();
            this.pnl1.ResumeLayout(false);
            this.gbBack.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gbFlash.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBgAlpha)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash4)).EndInit();
            this.cPanel8.ResumeLayout(false);
            this.cGroupBox8.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.cGroupBox4.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash5)).EndInit();
            this.cPanel6.ResumeLayout(false);
            this.cGroupBox5.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tabPage11.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash6)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
