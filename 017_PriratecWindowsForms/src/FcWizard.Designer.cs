using Priratec.Common.CommonVar;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    partial class FcWizard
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FcWizard));
            this.cPbottom = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnFinish = new CButtonXP();
            this.btnNext = new CButtonXP();
            this.btnPrevious = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.cPmain = new CPanel();
            this.pnlStep = new CPanel();
            this.fcWizardStep3 = new FcWizardStep();
            this.cPanel1 = new CPanel();
            this.cGroupBox4 = new CGroupBox();
            this.pnlButtom = new CPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lstCharts = new CListBox();
            this.cLabel9 = new CLabel();
            this.btnDesign = new CButtonXP();
            this.btnDel = new CButtonXP();
            this.btnAddC = new CButtonXP();
            this.cPanel3 = new CPanel();
            this.btnItmDown = new CButtonXP();
            this.btnItmUp = new CButtonXP();
            this.cGroupBox3 = new CGroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel15 = new CLabel();
            this.txtLayoutElement = new CTextBox4Button();
            this.cNuDColNum = new CNumericUpDown();
            this.cLabel12 = new CLabel();
            this.rbLy1 = new CRadioButton();
            this.rbLy2 = new CRadioButton();
            this.cLabel3 = new CLabel();
            this.cLabel10 = new CLabel();
            this.cLabel11 = new CLabel();
            this.txtHeight = new CNumericUpDown();
            this.txtWidth = new CNumericUpDown();
            this.txtSplit = new CNumericUpDown();
            this.ckSumCol = new CCheckBox();
            this.cLabel13 = new CLabel();
            this.cLabel14 = new CLabel();
            this.txtRptWidth = new CNumericUpDown();
            this.txtRptHeight = new CNumericUpDown();
            this.cGroupBox1 = new CGroupBox();
            this.ckPublic = new CCheckBox();
            this.txtFcName = new CTextBox();
            this.cLabel2 = new CLabel();
            this.rbFlow1 = new CRadioButton();
            this.fcWizardStep2 = new FcWizardStep();
            this.cDataGrid1 = new CDataGrid();
            this.gb1 = new CGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel6 = new CLabel();
            this.ddlColX = new CComboBox();
            this.cLabel7 = new CLabel();
            this.cLabel8 = new CLabel();
            this.ddlColY = new CComboBox();
            this.ddlColZ = new CComboBox();
            this.cbSum = new CCheckBox();
            this.btnRefrush = new CButtonXP();
            this.fcWizardStep1 = new FcWizardStep();
            this.pnlRight = new CPanel();
            this.cGroupBox2 = new CGroupBox();
            this.dg1 = new CDataGrid();
            this.pnlLeft = new CPanel();
            this.gbSrc = new CGroupBox();
            this.pnlSql = new CPanel();
            this.pnlRPT = new CPanel();
            this.ckFields = new System.Windows.Forms.CheckedListBox();
            this.cPanel2 = new CPanel();
            this.btnDown = new CButtonXP();
            this.btnButtom = new CButtonXP();
            this.btnUp = new CButtonXP();
            this.btnTop = new CButtonXP();
            this.cPanel10 = new CPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.txtTop = new CTextBox();
            this.ckAll = new CCheckBox();
            this.cLabel5 = new CLabel();
            this.cLabel4 = new CLabel();
            this.cPanel9 = new CPanel();
            this.rbData3 = new CRadioButton();
            this.rbData2 = new CRadioButton();
            this.rbData1 = new CRadioButton();
            this.txtSql = new CTextBox();
            this.cPanel5 = new CPanel();
            this.btnRun = new CButtonXP();
            this.cPnlTop = new CPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new CLabel();
            this.rbSrc1 = new CRadioButton();
            this.rbSrc2 = new CRadioButton();
            this.cPbottom.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPmain.SuspendLayout();
            this.pnlStep.SuspendLayout();
            this.fcWizardStep3.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            this.pnlButtom.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cNuDColNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRptWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRptHeight)).BeginInit();
            this.cGroupBox1.SuspendLayout();
            this.fcWizardStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.gb1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.fcWizardStep1.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg1)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.gbSrc.SuspendLayout();
            this.pnlSql.SuspendLayout();
            this.pnlRPT.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel10.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.cPanel9.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.cPnlTop.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPbottom
            // 
            this.cPbottom.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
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
            // cPmain
            // 
            this.cPmain.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPmain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPmain.Controls.Add(this.pnlStep);
            resources.ApplyResources(this.cPmain, "cPmain");
            this.cPmain.Name = "cPmain";
            // 
            // pnlStep
            // 
            this.pnlStep.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlStep.Controls.Add(this.fcWizardStep3);
            this.pnlStep.Controls.Add(this.fcWizardStep2);
            this.pnlStep.Controls.Add(this.fcWizardStep1);
            resources.ApplyResources(this.pnlStep, "pnlStep");
            this.pnlStep.Name = "pnlStep";
            // 
            // fcWizardStep3
            // 
            this.fcWizardStep3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.fcWizardStep3.Controls.Add(this.cPanel1);
            this.fcWizardStep3.Controls.Add(this.rbFlow1);
            resources.ApplyResources(this.fcWizardStep3, "fcWizardStep3");
            this.fcWizardStep3.Name = "fcWizardStep3";
            this.fcWizardStep3.StepType = WizardStepType.Finish;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.cGroupBox4);
            this.cPanel1.Controls.Add(this.cGroupBox3);
            this.cPanel1.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.Controls.Add(this.pnlButtom);
            resources.ApplyResources(this.cGroupBox4, "cGroupBox4");
            this.cGroupBox4.Name = "cGroupBox4";
            this.cGroupBox4.TabStop = false;
            // 
            // pnlButtom
            // 
            this.pnlButtom.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlButtom.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.pnlButtom, "pnlButtom");
            this.pnlButtom.Name = "pnlButtom";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            // The column count stood in the form resources (LayoutSettings), which Mono cannot apply.
            this.tableLayoutPanel4.ColumnCount = 6;
            this.tableLayoutPanel4.Controls.Add(this.lstCharts, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.cLabel9, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnDesign, 3, 2);
            this.tableLayoutPanel4.Controls.Add(this.btnDel, 4, 2);
            this.tableLayoutPanel4.Controls.Add(this.btnAddC, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.cPanel3, 5, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lstCharts
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.lstCharts, 4);
            resources.ApplyResources(this.lstCharts, "lstCharts");
            this.lstCharts.FormattingEnabled = true;
            this.lstCharts.Name = "lstCharts";
            this.lstCharts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstCharts_MouseDown);
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel4.SetColumnSpan(this.cLabel9, 4);
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // btnDesign
            // 
            this.btnDesign.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDesign, "btnDesign");
            this.btnDesign.Name = "btnDesign";
            this.btnDesign.UseVisualStyleBackColor = true;
            this.btnDesign.Click += new System.EventHandler(this.btnDesign_Click);
            // 
            // btnDel
            // 
            this.btnDel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDelC_Click);
            // 
            // btnAddC
            // 
            this.btnAddC.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnAddC, "btnAddC");
            this.btnAddC.Name = "btnAddC";
            this.btnAddC.UseVisualStyleBackColor = true;
            this.btnAddC.Click += new System.EventHandler(this.btnAddC_Click);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.btnItmDown);
            this.cPanel3.Controls.Add(this.btnItmUp);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // btnItmDown
            // 
            this.btnItmDown.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnItmDown, "btnItmDown");
            this.btnItmDown.Name = "btnItmDown";
            this.btnItmDown.UseVisualStyleBackColor = true;
            this.btnItmDown.Click += new System.EventHandler(this.btnItmDown_Click);
            // 
            // btnItmUp
            // 
            this.btnItmUp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnItmUp, "btnItmUp");
            this.btnItmUp.Name = "btnItmUp";
            this.btnItmUp.UseVisualStyleBackColor = true;
            this.btnItmUp.Click += new System.EventHandler(this.btnItmUp_Click);
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.cGroupBox3, "cGroupBox3");
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.cLabel15, 0, 8);
            this.tableLayoutPanel6.Controls.Add(this.txtLayoutElement, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.cNuDColNum, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.cLabel12, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.rbLy1, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.rbLy2, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.cLabel3, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.cLabel10, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.cLabel11, 0, 6);
            this.tableLayoutPanel6.Controls.Add(this.txtHeight, 1, 5);
            this.tableLayoutPanel6.Controls.Add(this.txtWidth, 1, 6);
            this.tableLayoutPanel6.Controls.Add(this.txtSplit, 1, 4);
            this.tableLayoutPanel6.Controls.Add(this.ckSumCol, 1, 10);
            this.tableLayoutPanel6.Controls.Add(this.cLabel13, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.cLabel14, 0, 7);
            this.tableLayoutPanel6.Controls.Add(this.txtRptWidth, 1, 8);
            this.tableLayoutPanel6.Controls.Add(this.txtRptHeight, 1, 7);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // cLabel15
            // 
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // txtLayoutElement
            // 
            this.txtLayoutElement.BackColor = System.Drawing.SystemColors.Window;
            this.txtLayoutElement.BilNo = null;
            this.txtLayoutElement.BlankSearchType = EBlankSearchType.None;
            this.txtLayoutElement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLayoutElement.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtLayoutElement.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLayoutElement.ConditionType = EConditionType.None;
            this.txtLayoutElement.CustomLocalDataJoin = null;
            this.txtLayoutElement.CustomQueryWinItem = null;
            this.txtLayoutElement.DataMember = "MF_FCHART.LAYOUT_ELEMEMT";
            resources.ApplyResources(this.txtLayoutElement, "txtLayoutElement");
            this.txtLayoutElement.Name = "txtLayoutElement";
            this.txtLayoutElement.SearchCaseSensitive = false;
            this.txtLayoutElement.TabStop = false;
            this.txtLayoutElement.ButtonClick += new System.EventHandler(this.txtLayoutElement_ButtonClick);
            // 
            // cNuDColNum
            // 
            resources.ApplyResources(this.cNuDColNum, "cNuDColNum");
            this.cNuDColNum.DataMember = "MF_FCHART.LAYOUT_COL_NUM";
            this.cNuDColNum.InterceptArrowKeys = false;
            this.cNuDColNum.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.cNuDColNum.Name = "cNuDColNum";
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // rbLy1
            // 
            resources.ApplyResources(this.rbLy1, "rbLy1");
            this.rbLy1.Name = "rbLy1";
            this.rbLy1.TabStop = true;
            this.rbLy1.UseCompatibleTextRendering = true;
            this.rbLy1.UseVisualStyleBackColor = true;
            this.rbLy1.CheckedChanged += new System.EventHandler(this.rbLy_CheckedChanged);
            // 
            // rbLy2
            // 
            resources.ApplyResources(this.rbLy2, "rbLy2");
            this.rbLy2.Name = "rbLy2";
            this.rbLy2.TabStop = true;
            this.rbLy2.UseCompatibleTextRendering = true;
            this.rbLy2.UseVisualStyleBackColor = true;
            this.rbLy2.CheckedChanged += new System.EventHandler(this.rbLy_CheckedChanged);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel10
            // 
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // txtHeight
            // 
            resources.ApplyResources(this.txtHeight, "txtHeight");
            this.txtHeight.DataMember = "MF_FCHART.LAYOUT_H";
            this.txtHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.txtHeight.Name = "txtHeight";
            // 
            // txtWidth
            // 
            resources.ApplyResources(this.txtWidth, "txtWidth");
            this.txtWidth.DataMember = "MF_FCHART.LAYOUT_W";
            this.txtWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.txtWidth.Name = "txtWidth";
            // 
            // txtSplit
            // 
            resources.ApplyResources(this.txtSplit, "txtSplit");
            this.txtSplit.DataMember = "MF_FCHART.LAYOUT_SPLIT";
            this.txtSplit.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.txtSplit.Name = "txtSplit";
            // 
            // ckSumCol
            // 
            resources.ApplyResources(this.ckSumCol, "ckSumCol");
            this.ckSumCol.DataMember = "MF_FCHART.SHOWSUM";
            this.ckSumCol.Name = "ckSumCol";
            this.ckSumCol.UseCompatibleTextRendering = true;
            this.ckSumCol.UseVisualStyleBackColor = true;
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // cLabel14
            // 
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // txtRptWidth
            // 
            resources.ApplyResources(this.txtRptWidth, "txtRptWidth");
            this.txtRptWidth.DataMember = "MF_FCHART.LAYOUT_RPT_W";
            this.txtRptWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.txtRptWidth.Name = "txtRptWidth";
            // 
            // txtRptHeight
            // 
            resources.ApplyResources(this.txtRptHeight, "txtRptHeight");
            this.txtRptHeight.DataMember = "MF_FCHART.LAYOUT_RPT_H";
            this.txtRptHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.txtRptHeight.Name = "txtRptHeight";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.ckPublic);
            this.cGroupBox1.Controls.Add(this.txtFcName);
            this.cGroupBox1.Controls.Add(this.cLabel2);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // ckPublic
            // 
            resources.ApplyResources(this.ckPublic, "ckPublic");
            this.ckPublic.DataMember = "MF_FCHART.ISPUBLIC";
            this.ckPublic.Name = "ckPublic";
            this.ckPublic.UseCompatibleTextRendering = true;
            this.ckPublic.UseVisualStyleBackColor = true;
            // 
            // txtFcName
            // 
            this.txtFcName.BorderColor = System.Drawing.Color.Empty;
            this.txtFcName.DataMember = "MF_FCHART.FC_NAME";
            this.txtFcName.Enter2Tab = true;
            this.txtFcName.FormatNullText = true;
            resources.ApplyResources(this.txtFcName, "txtFcName");
            this.txtFcName.Name = "txtFcName";
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // rbFlow1
            // 
            this.rbFlow1.Checked = true;
            resources.ApplyResources(this.rbFlow1, "rbFlow1");
            this.rbFlow1.Name = "rbFlow1";
            this.rbFlow1.TabStop = true;
            this.rbFlow1.UseCompatibleTextRendering = true;
            this.rbFlow1.UseVisualStyleBackColor = true;
            // 
            // fcWizardStep2
            // 
            this.fcWizardStep2.BackColor = System.Drawing.SystemColors.Control;
            this.fcWizardStep2.Controls.Add(this.cDataGrid1);
            this.fcWizardStep2.Controls.Add(this.gb1);
            resources.ApplyResources(this.fcWizardStep2, "fcWizardStep2");
            this.fcWizardStep2.Name = "fcWizardStep2";
            this.fcWizardStep2.StepType = WizardStepType.Step;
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
            // 
            // gb1
            // 
            this.gb1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.gb1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.gb1, "gb1");
            this.gb1.Name = "gb1";
            this.gb1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cLabel6, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ddlColX, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel7, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel8, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.ddlColY, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.ddlColZ, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.cbSum, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnRefrush, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // ddlColX
            // 
            this.ddlColX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlColX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlColX, "ddlColX");
            this.ddlColX.Name = "ddlColX";
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // ddlColY
            // 
            this.ddlColY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlColY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlColY, "ddlColY");
            this.ddlColY.Name = "ddlColY";
            // 
            // ddlColZ
            // 
            this.ddlColZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlColZ.FormattingEnabled = true;
            resources.ApplyResources(this.ddlColZ, "ddlColZ");
            this.ddlColZ.Name = "ddlColZ";
            // 
            // cbSum
            // 
            resources.ApplyResources(this.cbSum, "cbSum");
            this.cbSum.Checked = true;
            this.cbSum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSum.DataMember = "MF_FCHART.DATA_SUM";
            this.cbSum.Name = "cbSum";
            this.cbSum.UseCompatibleTextRendering = true;
            this.cbSum.UseVisualStyleBackColor = true;
            // 
            // btnRefrush
            // 
            this.btnRefrush.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnRefrush, "btnRefrush");
            this.btnRefrush.Name = "btnRefrush";
            this.btnRefrush.UseVisualStyleBackColor = true;
            this.btnRefrush.Click += new System.EventHandler(this.btnRefrush_Click);
            // 
            // fcWizardStep1
            // 
            this.fcWizardStep1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.fcWizardStep1.Controls.Add(this.pnlRight);
            this.fcWizardStep1.Controls.Add(this.pnlLeft);
            this.fcWizardStep1.Controls.Add(this.cPnlTop);
            resources.ApplyResources(this.fcWizardStep1, "fcWizardStep1");
            this.fcWizardStep1.Name = "fcWizardStep1";
            this.fcWizardStep1.StepType = WizardStepType.Start;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlRight.Controls.Add(this.cGroupBox2);
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Name = "pnlRight";
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.dg1);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // dg1
            // 
            this.dg1.AllowNavigation = false;
            this.dg1.AllowSorting = false;
            this.dg1.AutoFillWidth = false;
            this.dg1.BackgroundColor = System.Drawing.Color.White;
            this.dg1.CaptionVisible = false;
            this.dg1.DBGridTableStyle = null;
            this.dg1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.dg1, "dg1");
            this.dg1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dg1.InCellAutoComplete = false;
            this.dg1.InitWidth = true;
            this.dg1.Name = "dg1";
            this.dg1.RowHeaderWidth = 44;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlLeft.Controls.Add(this.gbSrc);
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            // 
            // gbSrc
            // 
            this.gbSrc.Controls.Add(this.pnlSql);
            resources.ApplyResources(this.gbSrc, "gbSrc");
            this.gbSrc.Name = "gbSrc";
            this.gbSrc.TabStop = false;
            // 
            // pnlSql
            // 
            this.pnlSql.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlSql.Controls.Add(this.pnlRPT);
            this.pnlSql.Controls.Add(this.txtSql);
            this.pnlSql.Controls.Add(this.cPanel5);
            resources.ApplyResources(this.pnlSql, "pnlSql");
            this.pnlSql.Name = "pnlSql";
            // 
            // pnlRPT
            // 
            this.pnlRPT.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlRPT.Controls.Add(this.ckFields);
            this.pnlRPT.Controls.Add(this.cPanel2);
            this.pnlRPT.Controls.Add(this.cPanel10);
            this.pnlRPT.Controls.Add(this.cPanel9);
            resources.ApplyResources(this.pnlRPT, "pnlRPT");
            this.pnlRPT.Name = "pnlRPT";
            // 
            // ckFields
            // 
            resources.ApplyResources(this.ckFields, "ckFields");
            this.ckFields.FormattingEnabled = true;
            this.ckFields.Name = "ckFields";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.btnDown);
            this.cPanel2.Controls.Add(this.btnButtom);
            this.cPanel2.Controls.Add(this.btnUp);
            this.cPanel2.Controls.Add(this.btnTop);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // btnDown
            // 
            this.btnDown.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnButtom
            // 
            this.btnButtom.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnButtom, "btnButtom");
            this.btnButtom.Name = "btnButtom";
            this.btnButtom.UseVisualStyleBackColor = true;
            this.btnButtom.Click += new System.EventHandler(this.btnButtom_Click);
            // 
            // btnUp
            // 
            this.btnUp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnTop
            // 
            this.btnTop.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnTop, "btnTop");
            this.btnTop.Name = "btnTop";
            this.btnTop.UseVisualStyleBackColor = true;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // cPanel10
            // 
            this.cPanel10.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel10.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.cPanel10, "cPanel10");
            this.cPanel10.Name = "cPanel10";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.txtTop, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.ckAll, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.cLabel5, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.cLabel4, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // txtTop
            // 
            this.txtTop.BorderColor = System.Drawing.Color.Empty;
            this.txtTop.DataMember = "MF_FCHART.DATA_TOP";
            this.txtTop.Enter2Tab = true;
            this.txtTop.FormatNullText = true;
            resources.ApplyResources(this.txtTop, "txtTop");
            this.txtTop.Name = "txtTop";
            this.txtTop.TextDataType = EDataType.String;
            // 
            // ckAll
            // 
            resources.ApplyResources(this.ckAll, "ckAll");
            this.ckAll.Name = "ckAll";
            this.ckAll.UseCompatibleTextRendering = true;
            this.ckAll.UseVisualStyleBackColor = true;
            this.ckAll.CheckedChanged += new System.EventHandler(this.ckAll_CheckedChanged);
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cPanel9
            // 
            this.cPanel9.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel9.Controls.Add(this.rbData3);
            this.cPanel9.Controls.Add(this.rbData2);
            this.cPanel9.Controls.Add(this.rbData1);
            resources.ApplyResources(this.cPanel9, "cPanel9");
            this.cPanel9.Name = "cPanel9";
            // 
            // rbData3
            // 
            resources.ApplyResources(this.rbData3, "rbData3");
            this.rbData3.Name = "rbData3";
            this.rbData3.UseCompatibleTextRendering = true;
            this.rbData3.UseVisualStyleBackColor = true;
            this.rbData3.CheckedChanged += new System.EventHandler(this.rbData_CheckedChanged);
            // 
            // rbData2
            // 
            resources.ApplyResources(this.rbData2, "rbData2");
            this.rbData2.Name = "rbData2";
            this.rbData2.UseCompatibleTextRendering = true;
            this.rbData2.UseVisualStyleBackColor = true;
            this.rbData2.CheckedChanged += new System.EventHandler(this.rbData_CheckedChanged);
            // 
            // rbData1
            // 
            resources.ApplyResources(this.rbData1, "rbData1");
            this.rbData1.Checked = true;
            this.rbData1.Name = "rbData1";
            this.rbData1.TabStop = true;
            this.rbData1.UseCompatibleTextRendering = true;
            this.rbData1.UseVisualStyleBackColor = true;
            this.rbData1.CheckedChanged += new System.EventHandler(this.rbData_CheckedChanged);
            // 
            // txtSql
            // 
            this.txtSql.BorderColor = System.Drawing.Color.Empty;
            this.txtSql.DataMember = "MF_FCHART.SOURCE_SQL";
            resources.ApplyResources(this.txtSql, "txtSql");
            this.txtSql.Enter2Tab = true;
            this.txtSql.FormatNullText = true;
            this.txtSql.Name = "txtSql";
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel5.Controls.Add(this.btnRun);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // btnRun
            // 
            this.btnRun.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Name = "btnRun";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // cPnlTop
            // 
            this.cPnlTop.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPnlTop.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.cPnlTop, "cPnlTop");
            this.cPnlTop.Name = "cPnlTop";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cLabel1, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.rbSrc1, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.rbSrc2, 2, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // rbSrc1
            // 
            resources.ApplyResources(this.rbSrc1, "rbSrc1");
            this.rbSrc1.Checked = true;
            this.rbSrc1.Name = "rbSrc1";
            this.rbSrc1.TabStop = true;
            this.rbSrc1.UseCompatibleTextRendering = true;
            this.rbSrc1.UseVisualStyleBackColor = true;
            this.rbSrc1.CheckedChanged += new System.EventHandler(this.rbSrc_CheckedChanged);
            this.rbSrc1.Click += new System.EventHandler(this.rbSrc_CheckedChanged);
            // 
            // rbSrc2
            // 
            resources.ApplyResources(this.rbSrc2, "rbSrc2");
            this.rbSrc2.Name = "rbSrc2";
            this.rbSrc2.UseCompatibleTextRendering = true;
            this.rbSrc2.UseVisualStyleBackColor = true;
            this.rbSrc2.CheckedChanged += new System.EventHandler(this.rbSrc_CheckedChanged);
            this.rbSrc2.Click += new System.EventHandler(this.rbSrc_CheckedChanged);
            // 
            // FcWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPmain);
            this.Controls.Add(this.cPbottom);
            this.Name = "FcWizard";
            this.Load += new System.EventHandler(this.FcWizard_Load);
            this.cPbottom.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.cPmain.ResumeLayout(false);
            this.pnlStep.ResumeLayout(false);
            this.fcWizardStep3.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cGroupBox4.ResumeLayout(false);
            this.pnlButtom.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.cPanel3.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cNuDColNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRptWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRptHeight)).EndInit();
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.fcWizardStep2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.gb1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.fcWizardStep1.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg1)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.gbSrc.ResumeLayout(false);
            this.pnlSql.ResumeLayout(false);
            this.pnlSql.PerformLayout();
            this.pnlRPT.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel10.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.cPanel9.ResumeLayout(false);
            this.cPanel9.PerformLayout();
            this.cPanel5.ResumeLayout(false);
            this.cPnlTop.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        private CPanel cPbottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CButtonXP btnFinish;
        private CButtonXP btnCancel;
        private CButtonXP btnNext;
        private CButtonXP btnPrevious;
        private CPanel cPmain;
        private CPanel pnlStep;
        private FcWizardStep fcWizardStep1;
        private CGroupBox gbSrc;
        private CRadioButton rbSrc1;
        private CRadioButton rbSrc2;
        private FcWizardStep fcWizardStep2;
        private CGroupBox cGroupBox1;
        private CLabel cLabel2;
        private CPanel cPanel1;
        private CPanel pnlSql;
        private CPanel cPanel5;
        private CButtonXP btnRun;
        private CTextBox txtSql;
        private CPanel pnlRPT;
        private CRadioButton rbData3;
        private CRadioButton rbData2;
        private CRadioButton rbData1;
        private FcWizardStep fcWizardStep3;
        private CRadioButton rbFlow1;
        private CPanel cPnlTop;
        private CGroupBox cGroupBox2;
        private CDataGrid dg1;
        private CPanel pnlLeft;
        private CPanel pnlRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private CPanel cPanel10;
        private CPanel cPanel9;
        private CLabel cLabel1;
        private CDataGrid cDataGrid1;
        private CGroupBox gb1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel6;
        private CComboBox ddlColX;
        private CLabel cLabel7;
        private CLabel cLabel8;
        private CComboBox ddlColY;
        private CComboBox ddlColZ;
        private CCheckBox cbSum;
        private CButtonXP btnRefrush;
        private CLabel cLabel9;
        private CPanel pnlButtom;
        private CListBox lstCharts;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private CButtonXP btnAddC;
        private CTextBox txtFcName;
        private CGroupBox cGroupBox3;
        private CRadioButton rbLy1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private CTextBox txtTop;
        private CCheckBox ckAll;
        private CLabel cLabel5;
        private CLabel cLabel4;
        private CRadioButton rbLy2;
        private CLabel cLabel3;
        private CGroupBox cGroupBox4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private CCheckBox ckPublic;
        private CLabel cLabel10;
        private CLabel cLabel11;
        private CNumericUpDown txtHeight;
        private CNumericUpDown txtWidth;
        private CNumericUpDown txtSplit;
        private CButtonXP btnDel;
        private CButtonXP btnDesign;
        private CPanel cPanel2;
        private CButtonXP btnDown;
        private CButtonXP btnButtom;
        private CButtonXP btnUp;
        private CButtonXP btnTop;
        private System.Windows.Forms.CheckedListBox ckFields;
        private CCheckBox ckSumCol;
        private CNumericUpDown cNuDColNum;
        private CLabel cLabel12;
        private CLabel cLabel13;
        private CTextBox4Button txtLayoutElement;
        private CLabel cLabel15;
        private CLabel cLabel14;
        private CNumericUpDown txtRptWidth;
        private CNumericUpDown txtRptHeight;
        private CPanel cPanel3;
        private CButtonXP btnItmDown;
        private CButtonXP btnItmUp;
    }
}
