/*
 * Runs a three-step Windows Forms wizard for setting up a chart. Each constructor keeps the
 * caller's data row, source dataset, column styles, precision and report key, fills the chart
 * thumbnail image list, registers the three FcWizardStep panels and then sets step 0. On load,
 * three list views are filled with chart kinds from FcCharts.ChartKnd, and the gauge and grid
 * toolbar buttons stay visible only when the report key is "T". Navigation always goes through the
 * ActivateStep property, whose setter calls ChangeWizardStep, so the Previous and Next handlers
 * only move the number. Next stays on the current step until a chart kind is picked and, past step
 * 0, a Flash movie is loaded. On step 1 it also checks the graph's caption and the data members
 * that the graph's type needs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Collections;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using System.Drawing;
using FlashChart;
using AxShockwaveFlashObjects;
using System.Drawing.Design;
using Priratec.Windows.Forms.Properties;
namespace Priratec.Windows.Forms
{
    public partial class FcSubWizard : System.Windows.Forms.Form
    {
        /// <summary>
        /// Defaults to "FL"; CtrlType reads and writes this field with no checking of the value.
        /// </summary>
        private string _ctrlType = "FL";
        /// <summary>
        /// Backing field for ActivateStep; assign the property instead so ChangeWizardStep runs.
        /// NextButton_Click treats 0 as the step before a movie is required and 1 as the step whose
        /// graph settings are validated.
        /// </summary>
        int activateStep=0;
        /// <summary>
        /// Only the exact value "T" keeps the gauge, grid view, RGD and pivot grid buttons visible
        /// and runs InitDDLCol in FcSubWizard_Load; any other value, including this empty default,
        /// hides them.
        /// </summary>
        private string NoCReportKey="";
        private string cKnd = "1";
        public bool SingleStep = false;
        private string _addorModify = "A";
        private DataRow dr;
        /// <summary>
        /// Graph checked by NextButton_Click on step 1, where its runtime type decides which
        /// members must be filled; it is read there directly, so it must already be assigned by the
        /// time step 1 is validated.
        /// </summary>
        private FcGraph Fg;  
        private string DecimalPrecision;
        /// <summary>
        /// The three wizard panels in step order, fcWizardStep1 at index 0; both constructors fill
        /// it before ActivateStep is first set.
        /// </summary>
        List<FcWizardStep> liWizardStep;

        CColumnStyleInfoCollection ColumnsInfo;
        PriratecDataSet dsSrc;             //主窗体查询到的需要显示在Chart上的数据
        /// <summary>
        /// Only the six-argument constructor assigns dsFC; the other constructor leaves it null.
        /// </summary>
        PriratecDataSet dsFC;              //查询fcchart数据集

        private string cType;      //小表编号

        private DataTable _unSelectDt;
        private DataTable _selectXDt;
        private DataTable _selectYDt;
        private DataTable _selectZDt;

        /// <summary>
        /// imageList1, btnSingle and the fcWizardStep fields below have no initializers; the
        /// constructors touch them only after InitializeComponent has run.
        /// </summary>
        private CPanel cPbottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CButtonXP btnFinish;
        private CButtonXP btnNext;
        private CButtonXP btnPrevious;
        private CButtonXP btnCancel;
        private FcWizardStep fcWizardStep1;
        private System.Windows.Forms.TabControl tabFKnd;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView listView2;
        private FcWizardStep fcWizardStep2;
        private CPropertyGrid cPropertyGrid1;
        /// <summary>
        /// Its Movie must be non-empty for Next to advance from any step after step 0.
        /// </summary>
        private AxShockwaveFlash axShockwaveFlash1;
        private FcWizardStep fcWizardStep3;
        private CTabControl cTabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        /// <summary>
        /// Filled by InitImageList in each constructor; its keys follow the same
        /// "&lt;Kind&gt;_&lt;n&gt;.png" pattern that the list view items name in FcSubWizard_Load.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Shows the kinds in ChartKnd[0], while listView2 and listView3 show ChartKnd[1] and
        /// ChartKnd[2]; Next accepts a selection in any one of the three as a picked chart kind.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel9;
        private CLabel cLabel10;
        private CTextBox txtSubCaption;
        private CTextBox txtCaption;
        private CGroupBox cGroupBox2;
        private AxShockwaveFlash axShockwaveFlash2;
        private CGroupBox cGroupBox1;
        private CPanel pnl1;
        private CGroupBox gbBack;
        private CCheckBox cbShowCvBase;
        private CCheckBox cbShowCvBg;
        private CLabel cLabel5;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CGroupBox gbFlash;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private CLabel cLabel2;
        private CLabel cLabel1;
        private System.Windows.Forms.TrackBar tbBgAlpha;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private CLabel lblBgColor;
        private CLabel lblCvBgColor;
        private CLabel lblCvBaseColor;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private AxShockwaveFlash axShockwaveFlash3;
        private CPanel cPanel3;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private CTextBox txtCvBaseDepth;
        private CGroupBox cGroupBox3;
        private CPanel cPanel4;
        private AxShockwaveFlash axShockwaveFlash4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private CCheckBox ckAnimtion;
        private CLabel cLabel6;
        private CLabel cLabel12;
        private CLabel cLabel14;
        private CLabel cLabel15;
        private CLabel cLabel16;
        private CCheckBox ckShownames;
        private CCheckBox ckShowValues;
        private CCheckBox ckShowLimits;
        private CCheckBox ckRotateNames;
        private CLabel cLabel13;
        private CCheckBox ckLegend;
        /// <summary>
        /// Removed from cTabControl1 at the end of FcSubWizard_Load.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage11;
        private CTextBox txtXml;
        private System.Windows.Forms.FontDialog fontDialog1;
        private CGroupBox cGroupBox4;
        private CPanel cPanel5;
        private AxShockwaveFlash axShockwaveFlash5;
        private CPanel cPanel6;
        private CGroupBox cGroupBox5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private CLabel cLabel17;
        private CLabel cLabel19;
        private CLabel cLabel20;
        private CLabel cLabel21;
        private CLabel cLabel22;
        private CLabel cLabel24;
        private CGroupBox cGroupBox6;
        private CPanel cPanel7;
        private CGroupBox cGroupBox7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private CTextBox cTextBox1;
        private CLabel cLabel26;
        private CTextBox cTextBox2;
        private CLabel cLabel27;
        private CTextBox cTextBox3;
        private CLabel cLabel28;
        private CTextBox cTextBox5;
        private CLabel cLabel29;
        private CGroupBox cGroupBox8;
        private CPanel cPanel8;
        private CTextBox cTextBox4;
        private CTextBox cTextBox6;
        private CLabel cLabel7;
        private CCheckBox cCheckBox1;
        private CLabel cLabel8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private CButton btnC1;
        private CButton btnC2;
        private CButton btnC3;
        private CButton btnC4;
        private CButton btnC5;
        private CButton btnC6;
        private CButton btnC7;
        private System.Windows.Forms.ToolStrip toolStrip;
        /// <summary>
        /// Passed to setImgKey in both constructors right after the image list is filled.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btnSingle;
        private System.Windows.Forms.ToolStripButton btnMutil;
        private System.Windows.Forms.ToolStripButton btnOther;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.ListView listView3;
        private System.Windows.Forms.ImageList imageList2;
        private CButton btnC8;
        private CButton btnC9;
        private CButton btnC10;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private AxShockwaveFlash axShockwaveFlash6;
        private CButtonXP btnTest;
        private CLabel cLabel11;
        private CCheckBox ckShowPercentageInLabel;
        private System.Windows.Forms.TabPage tabPage8;
        /// <summary>
        /// Hidden in FcSubWizard_Load unless NoCReportKey is "T"; the same rule applies to btnRGD,
        /// btnGridView and btnPivotGrid.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btnGauge;
        private CTextBox cTextBox8;
        private CTextBox cTextBox9;
        private CPanel cPanel9;
        private CGroupBox cGroupBox10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private CGroupBox cGroupBox9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private CLabel cLabel18;
        private CTextBox txtGaugeCaption;
        private CPanel cPanel10;
        private CLabel cLabel25;
        private CLabel cLabel30;
        private CComboBox ddlGaugeCmpCol;
        private CLabel cLabel32;
        private CComboBox ddlGaugeContent;
        private System.Windows.Forms.TabPage tabPage9;
        private CPanel cPanel11;
        private System.Windows.Forms.TabPage tabPage10;
        private CPanel cPanel12;
        private System.Windows.Forms.TabPage tabPage12;
        private CPanel cPanel13;
        private CPanel cPanel14;
        private CGroupBox cGroupBox11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private CLabel cLabel35;
        private CLabel cLabel36;
        private CLabel cLabel37;
        private CTextBox txtPivotGridHeight;
        private CTextBox txtPivotGridWidth;
        private CTextBox txtPivotGridRNum;
        private CGroupBox cGroupBox12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private CLabel cLabel38;
        private CTextBox txtPivotGridCaption;
        private CPanel cPanel15;
        private CCheckBox chkPivotGridEptExcel;
        private CPanel cPanel16;
        private CGroupBox cGroupBox13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private CLabel cLabel33;
        private CLabel cLabel34;
        private CLabel cLabel39;
        private CTextBox txtGridViewHeight;
        private CTextBox txtGridViewWidth;
        private CTextBox txtGridViewRNum;
        private CCheckBox chkGridViewEptExcel;
        private CGroupBox cGroupBox14;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private CLabel cLabel40;
        private CTextBox txtGridViewCaption;
        private CPanel cPanel17;
        private System.Windows.Forms.ToolStripButton btnRGD;
        private System.Windows.Forms.ToolStripButton btnGridView;
        private System.Windows.Forms.ToolStripButton btnPivotGrid;
        private CPanel cPanel18;
        private CGroupBox cGroupBox15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private CLabel cLabel41;
        private CLabel cLabel42;
        private CLabel cLabel45;
        private CComboBox ddlRGDGCmpCol;
        private CComboBox ddlRGDGContent;
        private CGroupBox cGroupBox16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private CLabel cLabel46;
        private CTextBox txtRGDGCaption;
        private CPanel cPanel19;
        private CLabel cLabel47;
        private CTextBox txtRGDGRedSV;
        private CLabel cLabel48;
        private CLabel cLabel49;
        private CLabel cLabel50;
        private CLabel cLabel51;
        private CLabel cLabel52;
        private CTextBox txtRGDGRedEV;
        private CTextBox txtRGDGYellowSV;
        private CTextBox txtRGDGYellowEV;
        private CTextBox txtRGDGGreenSV;
        private CTextBox txtRGDGGreenEV;
        private CLabel cLabel53;
        private CTextBox txtGaugeRedSV;
        private CLabel cLabel54;
        private CLabel cLabel55;
        private CLabel cLabel56;
        private CLabel cLabel57;
        private CLabel cLabel58;
        private CTextBox txtGaugeRedEV;
        private CTextBox txtGaugeYellowSV;
        private CTextBox txtGaugeYellowEV;
        private CTextBox txtGaugeGreenSV;
        private CTextBox txtGaugeGreenEV;
        private CLabel cLabel59;
        private CLabel cLabel60;
        private CLabel cLabel61;
        private CLabel cLabel62;
        private CLabel cLabel63;
        private CLabel cLabel64;
        private CLabel cLabel43;
        private CLabel cLabel44;
        private CLabel cLabel65;
        private CLabel cLabel66;
        private CLabel cLabel67;
        private CLabel cLabel68;
        private CComboBox ddlGaugeTargetCol;
        private CComboBox ddlRGDGTargetCol;
        private CCheckBox chkPivotGridAllRow;
        private CCheckBox chkGridViewAllRow;
        private CLabel cLabel23;
        private CTextBox txtGaugePerCount;
        private CLabel cLabel31;
        private CTextBox txtRGDGPerCount;
        private CPanel cPanel21;
        private CPanel cPanel20;
        private CGroupBox cGroupBox17;
        private CPanel cPanel22;
        private CPanel cPanel23;
        private CPanel cPanel24;
        private CGroupBox gbSelectZ;
        private CListBox lstPivotGridFieldZ;
        private CPanel cPanel25;
        private CButtonXP btnSelectZ;
        private CButtonXP btnUnSelectZ;
        private CPanel cPanel26;
        private CPanel cPanel27;
        private CGroupBox gbSelectY;
        private CListBox lstPivotGridFieldY;
        private CPanel cPanel28;
        private CButtonXP btnSelectY;
        private CButtonXP btnUnSelectY;
        private CPanel cPanel29;
        private CPanel cPanel30;
        private CGroupBox gbSelectX;
        private CListBox lstPivotGridFieldX;
        private CPanel cPanel31;
        private CButtonXP btnSelectX;
        private CButtonXP btnUnSelectX;
        private CPanel cPanel32;
        private CGroupBox gbUnSelect;
        private CListBox lstPivotGridUnSelect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;

        /// <summary>
        /// Current wizard step, counted from 0. Every assignment re-runs ChangeWizardStep, even one
        /// that leaves the value unchanged, and that includes the ++ and -- in the button handlers.
        /// </summary>
        public int ActivateStep
        {
            set 
            {
                // Stored before ChangeWizardStep is called, so that method sees the new step
                // number.
                activateStep = value;
                ChangeWizardStep();
            }
            get 
            {
                return activateStep;
            }
        }
      

        public string CtrlType
        {
            get
            {
                return _ctrlType;
            }
            set
            {
                _ctrlType = value;
            }
        }

        /// <summary>
        /// Write-only; the value lands in _addorModify, which starts as "A" and has no public
        /// getter.
        /// </summary>
        public string AddorModify
        {
            set { _addorModify = value; }

        }
        System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip();

        /// <summary>
        /// Keeps the caller's row, source data, column styles, precision and report key before
        /// building the form; dsFC stays null with this overload.
        /// </summary>
        public FcSubWizard(DataRow _dr, PriratecDataSet _dsSrc, CColumnStyleInfoCollection _columnsInfo, string decimalPrecision,string _noCReportKey)
        {
            dr = _dr;
            dsSrc = _dsSrc;
            ColumnsInfo = _columnsInfo;
            DecimalPrecision = decimalPrecision;
            NoCReportKey = _noCReportKey;
            // imageList1 and btnSingle have no field initializers, so the InitImageList and
            // setImgKey calls after this line depend on it running first.
            InitializeComponent();

            InitImageList(this.imageList1);
            //列表图形UI
            setImgKey(this.btnSingle);

            // Adding in this order puts fcWizardStep1 at index 0, fcWizardStep2 at 1 and
            // fcWizardStep3 at 2.
            liWizardStep = new List<FcWizardStep>();
            liWizardStep.Add(fcWizardStep1);
            liWizardStep.Add(fcWizardStep2);
            liWizardStep.Add(fcWizardStep3);
            // Set last, once liWizardStep holds all three steps, because the setter calls
            // ChangeWizardStep at once.
            ActivateStep = 0;
        }

        /// <summary>
        /// Rebuilds the chart thumbnail list: for each chart kind, the keys "&lt;Kind&gt;_1.png" to
        /// "&lt;Kind&gt;_3.png" map to resources of the same name, e.g. "Pie2D_3.png" to
        /// Resources.Pie2D_3, which is the key FcSubWizard_Load gives a Pie2D item. Being static
        /// and internal, it can fill any ImageList in the assembly with the same keys.
        /// </summary>
        internal static void InitImageList(ImageList imageList1)
        {
            // Clearing first lets the method run on a list that already holds entries without
            // adding a second copy of each key.
            imageList1.Images.Clear();

            imageList1.Images.Add("Area2D_1.png", Properties.Resources.Area2D_1);
            imageList1.Images.Add("Area2D_2.png", Properties.Resources.Area2D_2);
            imageList1.Images.Add("Area2D_3.png", Properties.Resources.Area2D_3);

            imageList1.Images.Add("Bar2D_1.png", Properties.Resources.Bar2D_1);
            imageList1.Images.Add("Bar2D_2.png", Properties.Resources.Bar2D_2);
            imageList1.Images.Add("Bar2D_3.png", Properties.Resources.Bar2D_3);

            imageList1.Images.Add("Candlestick_1.png", Properties.Resources.Candlestick_1);
            imageList1.Images.Add("Candlestick_2.png", Properties.Resources.Candlestick_2);
            imageList1.Images.Add("Candlestick_3.png", Properties.Resources.Candlestick_3);

            imageList1.Images.Add("Col2DLineDY_1.png", Properties.Resources.Col2DLineDY_1);
            imageList1.Images.Add("Col2DLineDY_2.png", Properties.Resources.Col2DLineDY_2);
            imageList1.Images.Add("Col2DLineDY_3.png", Properties.Resources.Col2DLineDY_3);

            imageList1.Images.Add("Col3DLineDY_1.png", Properties.Resources.Col3DLineDY_1);
            imageList1.Images.Add("Col3DLineDY_2.png", Properties.Resources.Col3DLineDY_2);
            imageList1.Images.Add("Col3DLineDY_3.png", Properties.Resources.Col3DLineDY_3);
            
            imageList1.Images.Add("Column2D_1.png", Properties.Resources.Column2D_1);
            imageList1.Images.Add("Column2D_2.png", Properties.Resources.Column2D_2);
            imageList1.Images.Add("Column2D_3.png", Properties.Resources.Column2D_3);
            
            imageList1.Images.Add("Column3D_1.png", Properties.Resources.Column3D_1);
            imageList1.Images.Add("Column3D_2.png", Properties.Resources.Column3D_2);
            imageList1.Images.Add("Column3D_3.png", Properties.Resources.Column3D_3);
            
            imageList1.Images.Add("Doughnut2D_1.png", Properties.Resources.Doughnut2D_1);
            imageList1.Images.Add("Doughnut2D_2.png", Properties.Resources.Doughnut2D_2);
            imageList1.Images.Add("Doughnut2D_3.png", Properties.Resources.Doughnut2D_3);
            
            imageList1.Images.Add("Funnel_1.png", Properties.Resources.Funnel_1);
            imageList1.Images.Add("Funnel_2.png", Properties.Resources.Funnel_2);
            imageList1.Images.Add("Funnel_3.png", Properties.Resources.Funnel_3);
            
            imageList1.Images.Add("Gantt_1.png", Properties.Resources.Gantt_1);
            imageList1.Images.Add("Gantt_2.png", Properties.Resources.Gantt_2);
            imageList1.Images.Add("Gantt_3.png", Properties.Resources.Gantt_3);
            
            imageList1.Images.Add("Line2D_1.png", Properties.Resources.Line2D_1);
            imageList1.Images.Add("Line2D_2.png", Properties.Resources.Line2D_2);
            imageList1.Images.Add("Line2D_3.png", Properties.Resources.Line2D_3);
            
            imageList1.Images.Add("MSArea2D_1.png", Properties.Resources.MSArea2D_1);
            imageList1.Images.Add("MSArea2D_2.png", Properties.Resources.MSArea2D_2);
            imageList1.Images.Add("MSArea2D_3.png", Properties.Resources.MSArea2D_3);
            
            imageList1.Images.Add("MSBar2D_1.png", Properties.Resources.MSBar2D_1);
            imageList1.Images.Add("MSBar2D_2.png", Properties.Resources.MSBar2D_2);
            imageList1.Images.Add("MSBar2D_3.png", Properties.Resources.MSBar2D_3);
            
            imageList1.Images.Add("MSColumn2D_1.png", Properties.Resources.MSColumn2D_1);
            imageList1.Images.Add("MSColumn2D_2.png", Properties.Resources.MSColumn2D_2);
            imageList1.Images.Add("MSColumn2D_3.png", Properties.Resources.MSColumn2D_3);
            
            imageList1.Images.Add("MSColumn3D_1.png", Properties.Resources.MSColumn3D_1);
            imageList1.Images.Add("MSColumn3D_2.png", Properties.Resources.MSColumn3D_2);
            imageList1.Images.Add("MSColumn3D_3.png", Properties.Resources.MSColumn3D_3);
            
            imageList1.Images.Add("MSLine_1.png", Properties.Resources.MSLine_1);
            imageList1.Images.Add("MSLine_2.png", Properties.Resources.MSLine_2);
            imageList1.Images.Add("MSLine_3.png", Properties.Resources.MSLine_3);
            
            imageList1.Images.Add("Pie2D_1.png", Properties.Resources.Pie2D_1);
            imageList1.Images.Add("Pie2D_2.png", Properties.Resources.Pie2D_2);
            imageList1.Images.Add("Pie2D_3.png", Properties.Resources.Pie2D_3);
            
            imageList1.Images.Add("Pie3D_1.png", Properties.Resources.Pie3D_1);
            imageList1.Images.Add("Pie3D_2.png", Properties.Resources.Pie3D_2);
            imageList1.Images.Add("Pie3D_3.png", Properties.Resources.Pie3D_3);
            
            imageList1.Images.Add("StArea2D_1.png", Properties.Resources.StArea2D_1);
            imageList1.Images.Add("StArea2D_2.png", Properties.Resources.StArea2D_2);
            imageList1.Images.Add("StArea2D_3.png", Properties.Resources.StArea2D_3);

            imageList1.Images.Add("StBar2D_1.png", Properties.Resources.StBar2D_1);
            imageList1.Images.Add("StBar2D_2.png", Properties.Resources.StBar2D_2);
            imageList1.Images.Add("StBar2D_3.png", Properties.Resources.StBar2D_3);
            
            imageList1.Images.Add("StCol2D_1.png", Properties.Resources.StCol2D_1);
            imageList1.Images.Add("StCol2D_2.png", Properties.Resources.StCol2D_2);
            imageList1.Images.Add("StCol2D_3.png", Properties.Resources.StCol2D_3);
            
            imageList1.Images.Add("StCol3D_1.png", Properties.Resources.StCol3D_1);
            imageList1.Images.Add("StCol3D_2.png", Properties.Resources.StCol3D_2);
            imageList1.Images.Add("StCol3D_3.png", Properties.Resources.StCol3D_3);

            // ImageList draws every entry at this single size, 85 by 85 pixels, whatever the size
            // of the resource image.
            imageList1.ImageSize =  new System.Drawing.Size(85,85);
        }

        /// <summary>
        /// Same setup as the other constructor, but this one also keeps the chart dataset in dsFC.
        /// </summary>
        public FcSubWizard(DataRow _dr, PriratecDataSet _dsSrc, CColumnStyleInfoCollection _columnsInfo, string decimalPrecision, PriratecDataSet _dsFC, string _noCReportKey)
        {
            dr = _dr;
            dsSrc = _dsSrc;
            dsFC = _dsFC;
            ColumnsInfo = _columnsInfo;
            DecimalPrecision = decimalPrecision;
            NoCReportKey = _noCReportKey;
            InitializeComponent();

            InitImageList(this.imageList1);
            //列表图形UI
            setImgKey(this.btnSingle);

            liWizardStep = new List<FcWizardStep>();
            liWizardStep.Add(fcWizardStep1);
            liWizardStep.Add(fcWizardStep2);
            liWizardStep.Add(fcWizardStep3);
            ActivateStep = 0;
        }
        /// <summary>
        /// Fills the three chart-kind list views, shows or hides the extra control types by report
        /// key, then runs InitListView, RefreshPropertyGrid and ChartPropSetting in that order.
        /// </summary>
        private void FcSubWizard_Load(object sender, EventArgs e)
        {
            this.listView1.ArrangeIcons(ListViewAlignment.Left);
            this.listView2.ArrangeIcons(ListViewAlignment.Left);
            this.listView3.ArrangeIcons(ListViewAlignment.Left);
            // Each kind string serves three roles: item key, resource name after upper-casing and
            // the "INV.FCHART." prefix, and image key with "_3.png" added; e.g. "Line2D" gives
            // text key "INV.FCHART.LINE2D" and image key "Line2D_3.png".
            foreach (string knd in FcCharts.ChartKnd[0])
            {
                this.listView1.Items.Add(knd, ResourceCenter.ResourceManager["INV.FCHART." + knd.ToUpper()], knd + "_3.png");
            }
            foreach (string knd in FcCharts.ChartKnd[1])
            {
                this.listView2.Items.Add(knd, ResourceCenter.ResourceManager["INV.FCHART." + knd.ToUpper()], knd + "_3.png");
            }
            foreach (string knd in FcCharts.ChartKnd[2])
            {
                this.listView3.Items.Add(knd, ResourceCenter.ResourceManager["INV.FCHART." + knd.ToUpper()], knd + "_3.png");
            }

          
            // With any key other than "T" the gauge and grid buttons are hidden and InitDDLCol is
            // skipped, so the column drop-downs are filled only for "T".
            if (NoCReportKey != "T")
            {
                this.btnGauge.Visible = false;
                this.btnGridView.Visible = false;
                this.btnRGD.Visible = false;
                this.btnGridView.Visible = false;
                this.btnPivotGrid.Visible = false;
            }
            else
            {
               
                //初始化数据
                InitDDLCol();    
            }
            // These three calls run on both branches, after all three list views are filled.
            InitListView();
            RefreshPropertyGrid();
            ChartPropSetting();
            //隐藏xml编辑
            this.cTabControl1.TabPages.Remove(this.tabPage11);
        }
        /// <summary>
        /// Goes through ActivateStep so that ChangeWizardStep runs for the step now shown.
        /// </summary>
        private void PreviousButton_Click(object sender, EventArgs e)
        {
            this.ActivateStep--;
            
        }

        /// <summary>
        /// Validates the current step and moves forward by one only when every check passes; each
        /// failed check returns and leaves the step unchanged.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            //验证
            if (listView1.SelectedItems.Count < 1 && listView2.SelectedItems.Count < 1 && listView3.SelectedItems.Count < 1) return;
            // On step 0 no movie is required, but from step 1 on a preview movie must be loaded in
            // axShockwaveFlash1; this check and the chart-kind selection check above both return
            // without a message.
            if (string.IsNullOrEmpty(axShockwaveFlash1.Movie) && this.ActivateStep > 0) return;

            //第2步验证
            if (ActivateStep == 1)
            {
                //验证Fg是否合理
                if (string.IsNullOrEmpty(Fg.Caption))
                {
                    CMessageBox.Show("[标题]、[X轴]、[Y轴]不允许为空");
                    return;
                }
                // The type checks form an else-if chain on the graph's runtime type, so a graph is
                // held only to the first type it matches, and a type that matches none passes on
                // its caption alone. Every failure shows the same title, X axis and Y axis message
                // and stays on step 1.
                if (Fg is FcSingleSeries)
                {
                    FcSingleSeries f = Fg as FcSingleSeries;
                    // A single-series graph needs both its X and Y data members filled.
                    if (string.IsNullOrEmpty(f.DataMemberX) || string.IsNullOrEmpty(f.DataMemberY))
                    {
                        CMessageBox.Show("[标题]、[X轴]、[Y轴]不允许为空");
                        return;
                    }
                }
                else if (Fg is FcLine2D)
                {
                    // For this type only HoverTextMember is required.
                    FcLine2D f = Fg as FcLine2D;
                    if (string.IsNullOrEmpty(f.HoverTextMember))
                    {
                        CMessageBox.Show("[标题]、[X轴]、[Y轴]不允许为空");
                        return;
                    }
                }
                else if (Fg is FcMultiSeries)
                {
                    FcMultiSeries f = Fg as FcMultiSeries;
                    // Fails when DataCategory is null or empty, or when either the series member
                    // or the series value member is empty.
                    if (f.DataCategory == null || f.DataCategory.Count == 0 || string.IsNullOrEmpty(f.DataSeries) || string.IsNullOrEmpty(f.DataSeriesValue))
                    {
                        CMessageBox.Show("[标题]、[X轴]、[Y轴]不允许为空");
                        return;
                    }
                }
                else if (Fg is FcMSColumn2D)
                {
                    FcMSColumn2D f = Fg as FcMSColumn2D;
                    // Fails when DataCategoryHover is null or holds no entries.
                    if (f.DataCategoryHover == null || f.DataCategoryHover.Count == 0)
                    {
                        CMessageBox.Show("[标题]、[X轴]、[Y轴]不允许为空");
                        return;
                    }
                }
            }
            // Steps other than 1 reach this line after only the chart-kind selection and movie
            // checks.
            this.ActivateStep++;
        }        
    }
}
