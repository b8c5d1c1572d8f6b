/*
 * Builds a three-step chart wizard form. Each constructor stores the source row, dataset(s),
 * column style info, decimal precision and report key, then creates the controls, prepares the
 * image list and registers the three step controls in order. Last, it sets ActivateStep to 0,
 * which shows the first step. On load, ten list views are filled with chart kinds from
 * FcCharts.ChartKnd and GetChartDxKnd(), and one of two button sets is hidden depending on whether
 * the report key is "T". The Previous and Next buttons move between steps only through the
 * ActivateStep setter, which calls ChangeWizardStep on every assignment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Collections;
using FlashChart;
using System.Web.Services;
using Priratec.Common;

namespace Priratec.Windows.Forms
{ 
    public partial class FcSubWizard2 : Form
    {
        #region 单据主要属性声明

        /// <summary>
        /// Starts as "FL" and keeps that value unless a caller assigns CtrlType.
        /// </summary>
        private string _ctrlType = "FL";

        /// <summary>
        /// Set by every constructor; in FcSubWizard_Load, the exact value "T" selects which group
        /// of buttons and check boxes stays visible, and any other value selects the other group.
        /// </summary>
        private string NoCReportKey = "";

        #endregion

        #region 增加属性 CtrlType AddorModify
        //AddorModify add 为增加状态,modify为修改状态

        /// <summary>
        /// 图表类型为FLASH图表 or DotNet图表
        /// </summary>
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

        private string cKnd = "1";

        private string _addorModify = "A";
        /// <summary>
        /// Write-only from outside; if no caller assigns it, _addorModify keeps its starting value
        /// "A".
        /// </summary>
        public string AddorModify
        {
            set
            {
                _addorModify = value;
            }
        }

        private ToolTip tooltip = new ToolTip();

        private Hashtable _tabPageHt = new Hashtable();
        #endregion

        #region 构造函数FcSubWizard()

        /// <summary>
        /// Unlike the other overloads, leaves dsFC unassigned. The fields are stored before
        /// InitializeComponent so they are already set when the step controls exist.
        /// </summary>
        public FcSubWizard2(DataRow _dr, PriratecDataSet _dsSrc, CColumnStyleInfoCollection _columnsInfo, string decimalPrecision, string _noCReportKey)
        {
            dr = _dr;
            dsSrc = _dsSrc;
            ColumnsInfo = _columnsInfo;
            DecimalPrecision = decimalPrecision;
            NoCReportKey = _noCReportKey;
            // Must run before the image list setup and before the step controls are added below,
            // because it creates imageList1, btnSingle and the fcWizardStep controls.
            InitializeComponent();
            FcSubWizard.InitImageList(imageList1);
            setImgKey(btnSingle);

            // The order of adding defines the step index: 0 is fcWizardStep1, 1 is fcWizardStep2,
            // 2 is fcWizardStep3. ActivateStep values index into this order.
            liWizardStep = new List<FcWizardStep>();
            liWizardStep.Add(fcWizardStep1);
            liWizardStep.Add(fcWizardStep2);
            liWizardStep.Add(fcWizardStep3);

            // Assigned through the property, so ChangeWizardStep runs here. It comes last because
            // it needs the step list built above.
            ActivateStep = 0;
        }

        /// <summary>
        /// Same as the first overload, but also stores the dsFC dataset.
        /// </summary>
        public FcSubWizard2(DataRow _dr, PriratecDataSet _dsSrc, CColumnStyleInfoCollection _columnsInfo, string decimalPrecision, PriratecDataSet _dsFC,string _noCReportKey)
        {
            dr = _dr;
            dsSrc = _dsSrc;
            dsFC = _dsFC;
            ColumnsInfo = _columnsInfo;
            DecimalPrecision = decimalPrecision;
            NoCReportKey = _noCReportKey;
            InitializeComponent();
            FcSubWizard.InitImageList(imageList1);
            setImgKey(btnSingle);

            liWizardStep = new List<FcWizardStep>();
            liWizardStep.Add(fcWizardStep1);
            liWizardStep.Add(fcWizardStep2);
            liWizardStep.Add(fcWizardStep3);

            ActivateStep = 0;
        }

        /// <summary>
        /// Also stores _wcTableName, and sets the image key on btnBar instead of btnSingle.
        /// </summary>
        public FcSubWizard2(DataRow _dr, PriratecDataSet _dsSrc, CColumnStyleInfoCollection _columnsInfo, string decimalPrecision, PriratecDataSet _dsFC, string _noCReportKey,string _wcTableName)
        {
            dr = _dr;
            dsSrc = _dsSrc;
            dsFC = _dsFC;
            ColumnsInfo = _columnsInfo;
            this._wcTableName = _wcTableName;
            DecimalPrecision = decimalPrecision;
            NoCReportKey = _noCReportKey;
            InitializeComponent();
            FcSubWizard.InitImageList(imageList1);
            setImgKey(btnBar);

            liWizardStep = new List<FcWizardStep>();
            liWizardStep.Add(fcWizardStep1);
            liWizardStep.Add(fcWizardStep2);
            liWizardStep.Add(fcWizardStep3);

            ActivateStep = 0;
        }


        #endregion

        #region 向导界面激活时间

        private void FcSubWizard_Load(object sender, EventArgs e)
        {
            // Lines up the icons of every list view on the left before the items are added.
            listView1.ArrangeIcons(ListViewAlignment.Left);
            listView2.ArrangeIcons(ListViewAlignment.Left);
            listView3.ArrangeIcons(ListViewAlignment.Left);
            listView4.ArrangeIcons(ListViewAlignment.Left);
            listView5.ArrangeIcons(ListViewAlignment.Left);
            listView6.ArrangeIcons(ListViewAlignment.Left);
            listView7.ArrangeIcons(ListViewAlignment.Left);
            listView8.ArrangeIcons(ListViewAlignment.Left);
            listView9.ArrangeIcons(ListViewAlignment.Left);
            listView10.ArrangeIcons(ListViewAlignment.Left);
            // ChartKnd groups 0 to 2 fill listView1 to listView3. Each item uses the chart name as
            // its key and the resource "INV.FCHART." plus the upper-cased name as its text. For a
            // chart "x", the text comes from "INV.FCHART.X" and the image is "x_3.png".
            foreach (var chart in FcCharts.ChartKnd[0])
            {
                listView1.Items.Add(chart, ResourceCenter.ResourceManager[ "INV.FCHART." + chart.ToUpper()],chart+"_3.png");
            }
            foreach (var chart in FcCharts.ChartKnd[1])
            {
                listView2.Items.Add(chart, ResourceCenter.ResourceManager[ "INV.FCHART." + chart.ToUpper()],chart+"_3.png");
            }
            foreach (var chart in FcCharts.ChartKnd[2])
            {
                listView3.Items.Add(chart, ResourceCenter.ResourceManager[ "INV.FCHART." + chart.ToUpper()],chart+"_3.png");
            }
            // GetChartDxKnd() is called again for each group. Groups 0 to 6 go into listView4 to
            // listView10, with text from the "INV.FCHART_DX." resources, and every item shows the
            // same image, "Bar2D_3.png".
            foreach (var chart in GetChartDxKnd()[0])
            {
                listView4.Items.Add(chart, ResourceCenter.ResourceManager[ "INV.FCHART_DX." + chart.ToUpper()], "Bar2D_3.png");
            }
            foreach (var chart in GetChartDxKnd()[1])
            {
                listView5.Items.Add(chart, ResourceCenter.ResourceManager[ "INV.FCHART_DX." + chart.ToUpper()], "Bar2D_3.png");
            }
            foreach (var chart in GetChartDxKnd()[2])
            {
                listView6.Items.Add(chart, ResourceCenter.ResourceManager[ "INV.FCHART_DX." + chart.ToUpper()], "Bar2D_3.png");
            }
            foreach (var chart in GetChartDxKnd()[3])
            {
                listView7.Items.Add(chart, ResourceCenter.ResourceManager[ "INV.FCHART_DX." + chart.ToUpper()], "Bar2D_3.png");
            }
            foreach (var chart in GetChartDxKnd()[4])
            {
                listView8.Items.Add(chart, ResourceCenter.ResourceManager[ "INV.FCHART_DX." + chart.ToUpper()], "Bar2D_3.png");
            }
            foreach (var chart in GetChartDxKnd()[5])
            {
                listView9.Items.Add(chart, ResourceCenter.ResourceManager[ "INV.FCHART_DX." + chart.ToUpper()], "Bar2D_3.png");
            }
            foreach (var chart in GetChartDxKnd()[6])
            {
                listView10.Items.Add(chart, ResourceCenter.ResourceManager[ "INV.FCHART_DX." + chart.ToUpper()], "Bar2D_3.png");
            }
            // For a key other than "T", the gauge, grid, pivot, bar, line, area, pie, funnel and
            // measure buttons are hidden. For "T", btnSingle and btnMutil, the gauge, RGD, grid
            // view and pivot buttons, and every "AllRow" check box are hidden instead.
            if (NoCReportKey != "T")
            {
                btnGauge.Visible = false;
                btnGridView.Visible = false;
                btnRGD.Visible = false;
                btnGridView.Visible = false;
                btnPivotGrid.Visible = false;

                btnBar.Visible = btnPointLine.Visible = btnArea.Visible = false;
                btnPieDoughnut.Visible = btnFunnel.Visible = false;

                btnMeasure.Visible = btnGrid.Visible = false;
            }
            else
            {
                btnSingle.Visible = btnMutil.Visible = false;

                btnGauge.Visible = btnRGD.Visible = false;
                btnGridView.Visible = btnPivotGrid.Visible = false;

                chkCommonBarAllRow.Visible = chkStackedBarAllRow.Visible = chkBar3DAllRow.Visible = false;
                chkManhattanBar3DAllRow.Visible = chkLineAllRow.Visible = chkLine3DAllRow.Visible = false;
                chkAreaAllRow.Visible = chkArea3DAllRow.Visible = chkPieAllRow.Visible = false;
                chkDoughnutAllRow.Visible = chkPie3DAllRow.Visible = chkDoughnut3DAllRow.Visible = false;
                chkFunnelAllRow.Visible = chkFunnel3DAllRow.Visible = chkStackedBar3DAllRow.Visible = false;
            }

            // Called after all ten list views are filled, so it sees the complete item set.
            InitListView();

            // Runs on every load, so tabPage11 is never shown while this form is open.
            cTabControl1.TabPages.Remove(tabPage11);
        }

        #endregion

        #region activateStep Property 根据值加载步骤
        /// <summary>
        /// Gets or sets the step of wizard.
        /// </summary>
        /// <value>The activate step.</value>
        public int ActivateStep
        {
            get
            { return activateStep; }
            // Every assignment runs ChangeWizardStep, including an assignment of the current
            // value, so the step display always follows the stored index.
            set
            {
                activateStep = value;
                // Loading of step value
                ChangeWizardStep();
            }
        }
        #endregion

        #region 根据ActivateStep值，设置按钮状态

        private void PreviousButton_Click(object sender, EventArgs e)
        {
            // Goes through the setter, so the previous step is loaded right away.
            ActivateStep -= 1;
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            // At least one item must be selected in one of the ten list views. If none is
            // selected, a message is shown and the step does not change.
            if (listView1.SelectedItems.Count < 1 && listView2.SelectedItems.Count < 1 && listView3.SelectedItems.Count < 1 && listView4.SelectedItems.Count < 1 &&
                listView5.SelectedItems.Count < 1 && listView6.SelectedItems.Count < 1 && listView7.SelectedItems.Count < 1 && listView8.SelectedItems.Count < 1 &&
                listView9.SelectedItems.Count < 1 && listView10.SelectedItems.Count < 1)
            {
                CMessageBox.Show(ResourceCenter.ResourceManager[ "INV.FCHART.CHSELEMNET"]);
                return;
            }
            // Leaving step 0 prepares step 2's content before the index moves to 1.
            if (ActivateStep == 0)
            {
                fcWizardStep2_Init();
            }
            // Leaving step 1 finishes step 2 and then sets up element attributes. ActivateStep
            // does not change between the two checks, so at most one of these branches runs per
            // click.
            if (ActivateStep == 1)
            {
                fcWizardStep2_Finish();
                InitDxElemntAttribute();
            }
            // Increments through the setter, which loads the next step after the work above is
            // done.
            ActivateStep += 1;
        }
        #endregion
    }
}
