/*
 * Runs a three-step dialog that builds a chart definition. Step one picks the source data (report
 * rows, a one-row sum, subtotal rows, or custom SQL) and the fields to keep. Step two previews a
 * pivot of that data on chosen X, Y and Z columns. Step three sets the name, the layout and the
 * list of charts. The constructor decides the mode: with a CReportKEY it is the full wizard, while
 * the dataset constructor with the "T" flag opens directly on step three with most layout controls
 * hidden. On load, the definition rows are fetched by FC_NO into dsFC and bound to the controls.
 * RefreshDataGrid fills dsSrc, which feeds both the preview grids and the pivot dropdowns. Finish
 * writes the UI state back into the header row and saves dsFC through the same remote service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using System.Text;
using System.Collections;
using Priratec.Global;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Helpers;
using Priratec.RemotingManagement.Data;

namespace  Priratec.Windows.Forms
{
    /// <summary>
    /// 图表设计精灵
    /// </summary>
    public partial class FcWizard : CMForm
    {

        #region 精灵向导模块

        /// <summary>
        /// Stays empty unless FinishButton_Click sees that FC_NAME of an already saved row differs,
        /// ignoring case, from its original value.
        /// </summary>
        private string newFcName = "";
        /// <summary>
        /// Mode flag compared throughout the class. "T" means the form was built from a dataset and
        /// grid with no CReportKEY, so rptKey is null and every report-key branch must be skipped.
        /// </summary>
        private string NoCReportKey = "";
        /// <summary>
        /// Key of the chart definition. FcWizard_Load replaces it with a new GUID when no stored
        /// row matches, and btnAddC_Click stamps this value into each new chart row.
        /// </summary>
        public string fcNo = "";
        /// <summary>
        /// Static, so the value is shared by every instance. The dataset constructor overwrites it,
        /// and it is written into INFO_ID of a newly created header row.
        /// </summary>
        public static string infoID = "";
        /// <summary>
        /// Static and shared like infoID. It is passed on to the sub dialogs opened in "T" mode.
        /// </summary>
        public static string wcTableName = "";
        /// <summary>
        /// Column names that the sum source (rbData2) keeps and totals. It is reset to an empty
        /// list on load and whenever the data radio changes.
        /// </summary>
        private List<string> liFieldsItem = new List<string>();
        /// <summary>
        /// Dataset and grid passed to the "T" constructor; its table named "TABLE" is the only data
        /// source in that mode.
        /// </summary>
        private PriratecDataSet dsNoReportKey;
        private CDataGrid dgNoReportKey;
        private FcSubWizard2 SubW2;
        private FcSubWizard SubW;
        private FcSubSQLCondition SubCon;
        private string resID;
        /// <summary>
        /// Set only by the report constructor; null in "T" mode.
        /// </summary>
        private CReportKEY rptKey;
        /// <summary>
        /// Column styles of the caller's grid. In report mode only columns found here are offered
        /// in the pivot dropdowns.
        /// </summary>
        private CColumnStyleInfoCollection ColumnsInfo;
        /// <summary>
        /// Chart definition: Tables[0] holds the single header row, and the "TF_FCHART" table holds
        /// one row per chart, shown in lstCharts.
        /// </summary>
        private PriratecDataSet dsFC;
        /// <summary>
        /// Source data rebuilt by RefreshDataGrid, always under the table name "TABLE". BindDgPivot
        /// and InitDDLCol read its first table.
        /// </summary>
        private PriratecDataSet dsSrc;
        /// <summary>
        /// List index equals the step number used by ActivateStep: 0 is source, 1 is pivot, 2 is
        /// layout and charts.
        /// </summary>
        private List<FcWizardStep> liWizardStep;
        private string SrcDisplayFields;
        /// <summary>
        /// Field names joined by newlines with a trailing newline, for example "QTY\nAMT\n", used
        /// as the grid's DisplayFields and as the column filter.
        /// </summary>
        private string CurDisplayFields;
        private int activateStep;
        /// <summary>
        /// Context menu last shown on lstCharts. It is kept so it can be disposed before the next
        /// right-click builds a new one.
        /// </summary>
        private CContextMenuStrip chartsMenu;
        /// <summary>
        /// 当前活动的步骤的编号
        /// </summary>
        public int ActivateStep
        {
            get
            {
                return activateStep;
            }
            set
            {
                // The value is stored before any range check, so an out-of-range index is kept
                // even though ChangeWizardStep then shows no step.
                activateStep = value;
                // Every assignment, including += and -= from the buttons, brings the matching step
                // panel forward and redraws the buttons.
                ChangeWizardStep();
            }
        }

        /// <summary>
        /// When true, ChangeWizardStep turns whichever step it shows into a Complete step, hiding
        /// Previous and Next. Because the constructors already assign ActivateStep, setting this
        /// afterwards only affects later step changes.
        /// </summary>
        public bool SingleStep;

        /// <summary>
        /// 修改后的模版名称
        /// </summary>
        public string NewFcName
        {
            get
            {
                // Read by the caller after an OK result to learn the new template name. It stays
                // empty when the name was not changed.
                return newFcName;
            }
        }

        /// <summary>
        /// Report-key mode. The grid's column styles, display fields and resource id are captured
        /// for later filtering, previewing and formatting.
        /// </summary>
        public FcWizard(CReportKEY Key, CDataGrid dg, string _fcNo)
        {
            rptKey = Key;
            ColumnsInfo = dg.ColumnStylesInfo;
            SrcDisplayFields = dg.DisplayFields;
            fcNo = _fcNo;
            resID = dg.ResourceID;
            // Must run before the step list is built, because the three FcWizardStep fields are
            // only created inside InitializeComponent.
            InitializeComponent();
            liWizardStep = new List<FcWizardStep>();
            liWizardStep.Add(fcWizardStep1);
            liWizardStep.Add(fcWizardStep2);
            liWizardStep.Add(fcWizardStep3);
            // Assigning through the property shows step 0 and, since that step is of type Start,
            // leaves Previous and Finish disabled.
            ActivateStep = 0;
            // The subtotal option only makes sense when the report key carries a subtotal dataset
            // with at least one table.
            rbData3.Enabled = rptKey.SubtotalDataSet != null && rptKey.SubtotalDataSet.Tables.Count > 0;
        }

        /// <summary>
        /// Dataset mode: no CReportKEY is kept, so rptKey stays null and only the "T" branches may
        /// use it.
        /// </summary>
        public FcWizard(PriratecDataSet ds, CDataGrid dg, string _fcNo, string noCReportKey, string _infoID, string _wcTableName)
        {
            dsNoReportKey = ds;
            fcNo = _fcNo;
            dgNoReportKey = dg;
            ColumnsInfo = dg.ColumnStylesInfo;
            SrcDisplayFields = dg.DisplayFields;
            // Static fields, so the last constructed instance decides these values for all
            // instances.
            infoID = _infoID;
            wcTableName = _wcTableName;
            NoCReportKey = noCReportKey;
            InitializeComponent();
            liWizardStep = new List<FcWizardStep>();
            liWizardStep.Add(fcWizardStep1);
            liWizardStep.Add(fcWizardStep2);
            liWizardStep.Add(fcWizardStep3);
            // In "T" mode the wizard opens on the last step. ActivateStep = 2 lets
            // DrawWizardButton enable Previous for a Finish step, which is why Previous is
            // disabled again on the next line, after that call.
            if (noCReportKey == "T")
            {
                ActivateStep = 2;
                btnPrevious.Enabled = false;
            }
            else
            {
                ActivateStep = 0;
            }
        }

        /// <summary>
        /// Both branches load the definition, create a header row if none exists and set which
        /// controls are visible. Binding runs last because bm_AfterDataBind reads Rows[0] and so
        /// needs that row to exist.
        /// </summary>
        private void FcWizard_Load(object sender, EventArgs e)
        {
            if (NoCReportKey == "T")
            {
                dsFC = GetData(fcNo);
                liFieldsItem = new List<string>();
                // An empty result means a new definition. The header row is created with default
                // SOURCE_TYPE "1", DATA_SUM "T" and one layout column.
                if (dsFC.Tables[0].Rows.Count == 0)
                {
                    // fcNo is replaced here so that chart rows added later carry the same key as
                    // this header row.
                    fcNo = Guid.NewGuid().ToString();
                    DataRow drNew = dsFC.Tables[0].NewRow();
                    drNew["FC_NO"] = fcNo;
                    drNew["RPT_PGM"] = "WEBCHARTS";
                    drNew["RPT_TYPE"] = "WEBCHART";
                    drNew["SOURCE_TYPE"] = "1";
                    drNew["USR"] = LoginUserHelper.USERID;
                    drNew["DATA_SUM"] = "T";
                    drNew["INFO_ID"] = infoID;
                    drNew["LAYOUT_COL_NUM"] = 1;
                    dsFC.Tables[0].Rows.Add(drNew);
                }
                // "T" mode shows only the column-count setting and hides the size fields, the step
                // navigation, the subtotal option and the public and sum checkboxes.
                cLabel13.Visible = false;
                cLabel14.Visible = false;
                cLabel15.Visible = false;
                cLabel3.Visible = false;
                cLabel10.Visible = false;
                cLabel11.Visible = false;
                cLabel12.Visible = true;
                cNuDColNum.Visible = true;
                txtLayoutElement.Visible = false;
                txtRptHeight.Visible = false;
                txtRptWidth.Visible = false;
                rbData3.Visible = false;
                cbSum.Visible = false;
                ckPublic.Visible = false;
                ckSumCol.Visible = false;
                btnPrevious.Visible = false;
                btnNext.Visible = false;
                txtSplit.Visible = false;
                txtHeight.Visible = false;
                txtWidth.Visible = false;
                // With Previous and Next hidden, the Finish button acts as a plain save, so it is
                // relabelled.
                btnFinish.Text = ResourceCenter.ResourceManager["COMMON.BUTTON.SAVE"];
            }
            else
            {
                dsFC = GetData(fcNo);
                liFieldsItem = new List<string>();
                // Same creation as in "T" mode, but the program and type come from the report key
                // and no INFO_ID is set.
                if (dsFC.Tables[0].Rows.Count == 0)
                {
                    fcNo = Guid.NewGuid().ToString();
                    DataRow drNew = dsFC.Tables[0].NewRow();
                    drNew["FC_NO"] = fcNo;
                    drNew["RPT_PGM"] = rptKey.Pgm;
                    drNew["RPT_TYPE"] = rptKey.SelectTypeValue;
                    drNew["SOURCE_TYPE"] = "1";
                    drNew["USR"] = LoginUserHelper.USERID;
                    drNew["DATA_SUM"] = "T";
                    drNew["LAYOUT_COL_NUM"] = 1;
                    dsFC.Tables[0].Rows.Add(drNew);
                }
                // Report mode shows the split and size fields but hides the column count, the
                // report size fields and the layout element box.
                cLabel12.Visible = false;
                cNuDColNum.Visible = false;
                cLabel13.Visible = false;
                cLabel14.Visible = false;
                cLabel15.Visible = false;
                cLabel3.Visible = true;
                cLabel10.Visible = true;
                cLabel11.Visible = true;
                txtLayoutElement.Visible = false;
                txtRptHeight.Visible = false;
                txtRptWidth.Visible = false;
                rbData3.Visible = true;
                cbSum.Visible = true;
                ckPublic.Visible = true;
                ckSumCol.Visible = true;
                btnPrevious.Visible = true;
                btnNext.Visible = true;
                txtSplit.Visible = true;
                txtHeight.Visible = true;
                txtWidth.Visible = true;
                btnFinish.Text = ResourceCenter.ResourceManager["SYS.SCCOMMON.COMPLETE"];
            }
            // The handlers are attached before DataBind so that both run around this first bind.
            // bm_BeforeDataBind detaches the radio handlers and bm_AfterDataBind attaches them
            // again.
            CBindingManager bm = new CBindingManager(dsFC, this, "FCHART");
            bm.BeforeDataBind += new CKeyEventHandler(bm_BeforeDataBind);
            bm.AfterDataBind += new CKeyEventHandler(bm_AfterDataBind);
            bm.DataBind();
        }

        /// <summary>
        /// Rebuilds the UI from the header row in a fixed order. Radios come first, because
        /// InitCkFields picks its grid from rbData1. The field checks come next, because
        /// RefreshDataGrid reads them. The dropdowns come after the refresh, because InitDDLCol
        /// needs dsSrc. The handlers are reattached last.
        /// </summary>
        private void bm_AfterDataBind(object sender, CKeyEventArgs e)
        {
            DataRow drfc = dsFC.Tables[0].Rows[0];
            string sourceType = Convert.ToString(drfc["SOURCE_TYPE"]);
            string layoutType = Convert.ToString(drfc["LAYOUT_TYPE"]);
            // An empty SOURCE_TYPE marks custom SQL (rbSrc2); any other value means report data.
            // For example, "2" checks rbSrc1 and rbData2.
            rbSrc1.Checked = !string.IsNullOrEmpty(sourceType);
            rbSrc2.Checked = string.IsNullOrEmpty(sourceType);
            rbData1.Checked = sourceType == "1";
            rbData2.Checked = sourceType == "2";
            rbData3.Checked = sourceType == "3";
            // Only "2" selects the second layout; any other value, empty included, falls back to
            // rbLy1.
            rbLy2.Checked = layoutType == "2";
            rbLy1.Checked = !rbLy2.Checked;
            InitCkFields();
            string sourceFields = Convert.ToString(drfc["SOURCE_FIELDS"]);
            // No saved field list means all fields. Setting ckAll fires ckAll_CheckedChanged,
            // which checks every item.
            if (string.IsNullOrEmpty(sourceFields))
            {
                ckAll.Checked = true;
            }
            else
            {
                // The saved list ends with a newline, so "QTY\nAMT\n" splits into "QTY", "AMT" and
                // an empty entry that matches no field.
                List<string> liFields = new List<string>(sourceFields.Split('\n'));
                for (int i = 0; i < ckFields.Items.Count; i++)
                {
                    ckFields.SetItemChecked(i, liFields.Contains((ckFields.Items[i] as DataRowView)["Value"].ToString()));
                }
                // Overrides the value InitCkFields took from the grid, so the saved field order
                // wins.
                CurDisplayFields = sourceFields;
            }
            // Rebuilds dsSrc and the preview grid from the fields just checked.
            btnRun_Click(btnRun, null);
            InitDDLCol();
            // The dropdowns are restored only after InitDDLCol has filled them from the refreshed
            // dsSrc.
            ddlColX.SelectedValue = Convert.ToString(drfc["DATA_X"]);
            ddlColY.SelectedValue = Convert.ToString(drfc["DATA_Y"]);
            ddlColZ.SelectedValue = Convert.ToString(drfc["DATA_Z"]);
            // Draws the pivot preview only if all three columns were restored to a non-blank
            // entry.
            BindDgPivot();
            InitDefaultValue();
            // Reattached only now, so the radio changes made above did not run
            // rbData_CheckedChanged, which would have reset the restored field checks.
            rbSrc1.CheckedChanged += new EventHandler(rbSrc_CheckedChanged);
            rbSrc2.CheckedChanged += new EventHandler(rbSrc_CheckedChanged);
            rbData1.CheckedChanged += new EventHandler(rbData_CheckedChanged);
            rbData2.CheckedChanged += new EventHandler(rbData_CheckedChanged);
            rbData3.CheckedChanged += new EventHandler(rbData_CheckedChanged);
        }

        /// <summary>
        /// Runs before binding so that programmatic radio changes during DataBind do not trigger
        /// the field reset and data refresh. The preview grids are unbound here and rebound after
        /// binding.
        /// </summary>
        private void bm_BeforeDataBind(object sender, CKeyEventArgs e)
        {
            InitLstCharts();
            dg1.DataMember = "";
            cDataGrid1.DataMember = "";
            rbSrc1.CheckedChanged -= new EventHandler(rbSrc_CheckedChanged);
            rbSrc2.CheckedChanged -= new EventHandler(rbSrc_CheckedChanged);
            rbData1.CheckedChanged -= new EventHandler(rbData_CheckedChanged);
            rbData2.CheckedChanged -= new EventHandler(rbData_CheckedChanged);
            rbData3.CheckedChanged -= new EventHandler(rbData_CheckedChanged);
        }

        /// <summary>
        /// 按当前步骤设置按钮状态
        /// </summary>
        private void DrawWizardButton()
        {
            // Guards calls made before the constructor has filled the step list.
            if (liWizardStep == null)
            {
                return;
            }
            // The buttons follow the type of the step shown, not its index. For example, step 2 in
            // "T" mode is a Finish step, so Previous is enabled here.
            switch (liWizardStep[activateStep].StepType)
            {
                case WizardStepType.Start:
                    btnPrevious.Enabled = false;
                    btnNext.Enabled = true;
                    btnFinish.Enabled = false;
                    break;
                case WizardStepType.Step:
                    btnPrevious.Enabled = true;
                    btnNext.Enabled = true;
                    btnFinish.Enabled = false;
                    break;
                case WizardStepType.Finish:
                    btnPrevious.Enabled = true;
                    btnNext.Enabled = false;
                    btnFinish.Enabled = true;
                    break;
                // Complete hides Previous and Next rather than disabling them; it is set by
                // ChangeWizardStep when SingleStep is true.
                case WizardStepType.Complete:
                    btnPrevious.Visible = false;
                    btnNext.Visible = false;
                    btnFinish.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// 切换到当前步骤
        /// </summary>
        private void ChangeWizardStep()
        {
            // An index outside 0..Count-1 changes nothing on screen, although the setter has
            // already stored it.
            if (liWizardStep != null && activateStep > -1 && activateStep < liWizardStep.Count)
            {
                FcWizardStep step = liWizardStep[activateStep];
                // All steps share pnlStep, so bringing one to the front hides the other two.
                step.BringToFront();
                step.Dock = DockStyle.Fill;
                if (SingleStep)
                {
                    step.StepType = WizardStepType.Complete;
                }
                DrawWizardButton();
            }
        }

        /// <summary>
        /// 上一步按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviousButton_Click(object sender, EventArgs e)
        {
            // Step 0 is of type Start with Previous disabled, so this normally never goes below
            // zero.
            ActivateStep -= 1;
        }

        /// <summary>
        /// 下一步按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextButton_Click(object sender, EventArgs e)
        {
            // Leaving step 0 rebuilds dsSrc from the current field choice. RefreshDataGrid
            // repopulates the dropdowns, so the stored X, Y and Z columns are applied again; empty
            // stored values keep the current selection.
            if (ActivateStep == 0)
            {
                RefreshDataGrid();
                DataTable dt = dsFC.Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    string colX, colY;
                    string colZ = "";
                    colX = dt.Rows[0]["DATA_X"].ToString();
                    colY = dt.Rows[0]["DATA_Y"].ToString();
                    colZ = dt.Rows[0]["DATA_Z"].ToString();
                    if (!string.IsNullOrEmpty(colX))
                    {
                        ddlColX.SelectedValue = colX;
                    }
                    if (!string.IsNullOrEmpty(colY))
                    {
                        ddlColY.SelectedValue = colY;
                    }
                    if (!string.IsNullOrEmpty(colZ))
                    {
                        ddlColZ.SelectedValue = colZ;
                    }
                }

            }

            // In report mode, advancing requires source rows and a bound preview grid. Otherwise a
            // message is shown and the step stays as it is. The check runs on every Next, not only
            // on step 0.
            if (NoCReportKey != "T" && (dsSrc.Tables.Count<1 || dsSrc.Tables[0].Select().Length<1 || dg1.DataSource==null))
            {
               CMessageBox.Show(ResourceHelper.ResourceManager["INV.FCHART.NOFOUNDSRC"]);
               return;
           }
           
            ActivateStep += 1;
        }

        /// <summary>
        /// 完成按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FinishButton_Click(object sender, EventArgs e)
        {
            // The template name is required only when Finish is pressed on step index 2.
            if (string.IsNullOrEmpty(txtFcName.Text.Trim())&&ActivateStep==2)
            {
                CMessageBox.Show("模版名称不能为空白");
                return;
            }

            // In report mode at least one chart must exist. In "T" mode charts are required only
            // when the layout element text contains "3;".
            if ((lstCharts.Items.Count==0&&NoCReportKey!="T")||(lstCharts.Items.Count == 0 && NoCReportKey == "T"&&txtLayoutElement.Text.Contains("3;"))){
                CMessageBox.Show("请添加图表!");
                return;
            }
            //刷新查询
            if (ActivateStep == 0)
            {
                // Finishing from step 0 first refreshes the source, so the field list saved below
                // matches the preview.
                btnRun_Click(btnRun, null);
            }
            DataRow drfc = dsFC.Tables[0].Rows[0];

            // BeginEdit and EndEdit group the field writes below into a single change of the row.
            drfc.BeginEdit();
            StringBuilder sbFields = new StringBuilder();
            // Checked fields are joined in list order with a trailing newline. For example, QTY
            // and AMT checked gives "QTY\nAMT\n", the format bm_AfterDataBind splits again.
            foreach (object o in this.ckFields.CheckedItems)
            {
                sbFields.Append((o as DataRowView)["Value"]).Append('\n');
            }
            // Maps the data radio back to SOURCE_TYPE. If none is checked, "" is stored, which
            // bm_AfterDataBind reads back as custom SQL.
            if (rbData1.Checked)
            {
                drfc["SOURCE_TYPE"] = "1";
            }
            else if (rbData2.Checked)
            {
                drfc["SOURCE_TYPE"] = "2";
            }
            else if (rbData3.Checked)
            {
                drfc["SOURCE_TYPE"] = "3";
            }
            else
            {
                drfc["SOURCE_TYPE"] = "";
            }

            if (rbLy1.Checked)
            {
                drfc["LAYOUT_TYPE"] = "1";
            }
            else
            {
                drfc["LAYOUT_TYPE"] = "2";
            }
            
            drfc["SOURCE_FIELDS"] = sbFields.ToString();// 显示字段集，以换行相连
            // SelectedValue of the blank first dropdown entry is "", so an unset axis is stored as
            // an empty string.
            drfc["DATA_X"] = ddlColX.SelectedValue;
            drfc["DATA_Y"] = ddlColY.SelectedValue;
            drfc["DATA_Z"] = ddlColZ.SelectedValue;
            //重设置SORT
            if (drfc.RowState == DataRowState.Added || drfc.RowState == DataRowState.Detached)
            {
                // Select() returns only current rows, so a single new header row gets SORT 0.
                drfc["SORT"] = dsFC.Tables[0].Select().Length - 1;
            }

            drfc.EndEdit();

            //传值记录名称修改
            if (drfc.RowState == DataRowState.Modified && CaseInsensitiveComparer.Default.Compare(drfc["FC_NAME", DataRowVersion.Original], drfc["FC_NAME"]) != 0)
            {
                newFcName = drfc["FC_NAME"].ToString();
            }
            //保存
            if (dsFC.HasChanges())
            {
                UpdateData(dsFC);
            }

            // Setting DialogResult closes the modal form and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // In "T" mode the user is asked whether to save. Yes runs Finish, which may return
            // early on a validation message and leave the form open. Cancel in the prompt also
            // leaves the form open.
            if (NoCReportKey == "T")
            {
                DialogResult dr = CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.SAVEORNOT"], ResourceHelper.ResourceManager["COMMON.HINT.ALERT"],MessageBoxButtons.YesNoCancel);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    FinishButton_Click(null, null);
                }
                else if (dr == System.Windows.Forms.DialogResult.No){
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
           
        }
        #endregion
       
        #region 扩充方法
        #region 带入带出的值
        /// <summary>
        /// 填充请求数据集合
        /// </summary>
        /// <param name="fcNo"></param>
        /// <returns></returns>
        private PriratecDataSet GetData(string fcNo)
        {
            // Fetches the header and chart tables for one FC_NO through the RptChart.rem service.
            Dictionary<string, object> _parms = new Dictionary<string, object>();
            _parms["FC_NO"] = fcNo;
            return CDataSetDataManager.GetDataSet("RptChart.rem", _parms);
        }

        /// <summary>
        /// 返回一个数据集
        /// </summary>
        /// <returns></returns>
        private PriratecDataSet GetDataBySql(string sql)
        {
            // Same service, keyed by SQL instead of FC_NO. The returned tables become the
            // custom-SQL source.
            Dictionary<string, object> _parms = new Dictionary<string, object>();
            _parms["SQL"] = sql;
            return CDataSetDataManager.GetDataSet("RptChart.rem", _parms);
        }

        /// <summary>
        /// 更新数据集
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private PriratecDataSet UpdateData(PriratecDataSet ds)
        {
            // No parameters are sent besides the dataset itself; FinishButton_Click ignores the
            // returned dataset.
            Dictionary<string, object> _parms = new Dictionary<string, object>();
            return Priratec.RemotingManagement.Data.CDataSetDataManager.UpdateDataSet("RptChart.rem", ds, _parms);
        }
        #endregion

        #region 移动列表框项
        private void btnItmUp_Click(object sender, EventArgs e)
        {
            ListBoxMoveSite(2);
        }

        private void btnItmDown_Click(object sender, EventArgs e)
        {
            ListBoxMoveSite(3);
        }

        /// <summary>
        /// 移动列表框的项
        /// </summary>
        ///<param name="i">操作类型
        /// 1:置顶,2:上移,3:下移,4:置底</param>  
        private void ListBoxMoveSite(int i)
        {
            // Swaps the SORT values of the selected chart and its neighbour and writes both values
            // to the server at once. lstCharts shows a view sorted by SORT, so the selected item
            // moves immediately. For example, moving up from index 2 gives the selected row SORT 1
            // and the row at index 1 SORT 2.
            int index = lstCharts.SelectedIndex;
            if (index > -1)
            {
                object objSelected = lstCharts.SelectedItem;
                int maxIndex = lstCharts.Items.Count - 1;
                int newIndex = 0;
                switch (i)
                {
                    case 1: newIndex = 0;
                        break;
                    case 2: newIndex = index - 1;
                        break;
                    case 3: newIndex = index + 1;
                        break;
                    case 4: newIndex = maxIndex;
                        break;
                }

                // A move past either end, such as up from the first item, gives an index outside
                // 0..maxIndex and does nothing.
                if (newIndex > -1 && newIndex <= maxIndex)
                {
                    string sqlcmd = "";
                    object objChange = lstCharts.Items[newIndex];
                    
                    DataRow dr = (objSelected as DataRowView).Row;
                    // The state is read before SORT is written, because the write turns an
                    // Unchanged row into Modified.
                    bool drUnchanged = dr.RowState == DataRowState.Unchanged;
                    dr["SORT"] = newIndex;
                    // Single quotes in the key values are doubled before they are placed into the
                    // SQL text.
                    sqlcmd = string.Format("UPDATE TF_FCHART SET SORT = '{0}' WHERE FC_NO = '{1}' AND ITM = '{2}';", newIndex, dr["FC_NO"].ToString().Replace("'", "''"), dr["ITM"].ToString().Replace("'", "''"));
                    

                    DataRow dr2 = (objChange as DataRowView).Row;
                    bool dr2Unchanged = dr2.RowState == DataRowState.Unchanged;
                    dr2["SORT"] = index;
                    sqlcmd += string.Format("UPDATE TF_FCHART SET SORT = '{0}' WHERE FC_NO = '{1}' AND ITM = '{2}';", index, dr2["FC_NO"].ToString().Replace("'", "''"), dr2["ITM"].ToString().Replace("'", "''"));
                    if (dr != null)
                    {
                        Dictionary<string, object> dicParam = new Dictionary<string, object>();
                        dicParam["RUNSQL"] = sqlcmd;
                        // Both SORT updates are sent as one RUNSQL batch through the chart
                        // service.
                        CBooleanDataManager.UpdateBoolean("RptChart.rem", false, dicParam);
                        // Rows that were unchanged before the move are marked unchanged again,
                        // because the server already holds their new SORT. Rows that were already
                        // Added or Modified keep their pending state, so Finish still saves them.
                        if (drUnchanged) { dr.AcceptChanges(); }
                        if (dr2Unchanged) { dr2.AcceptChanges(); }
                       
                    }
                }
            }
        }
        #endregion

        #region 数据源
        private void btnRun_Click(object sender, EventArgs e)
        {
            RefreshDataGrid();
        }

        /// <summary>
        /// This handler is wired to both CheckedChanged and Click, so one click can run it more
        /// than once; it acts only when the sender is checked. Switching back to report data clears
        /// the SQL text.
        /// </summary>
        private void rbSrc_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CRadioButton).Checked)
            {
                if (rbSrc2.Checked)
                {
                    txtSql.BringToFront();
                    gbSrc.Text = "自定义SQL";
                }
                else
                {
                    pnlRPT.BringToFront();
                    gbSrc.Text = "报表数据";
                    txtSql.Text = "";
                }
            }
        }

        /// <summary>
        /// Switching radios fires this for the radio being unchecked as well, and that call is
        /// ignored. The field list is rebuilt from the newly chosen grid, and every field is then
        /// checked.
        /// </summary>
        private void rbData_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CRadioButton).Checked)
            {
                liFieldsItem = new List<string>();
                InitCkFields();
                // Setting ckAll false and then true makes sure CheckedChanged fires and checks
                // every field, even if ckAll was already checked.
                this.ckAll.Checked = false;
                this.ckAll.Checked = true;
                RefreshDataGrid();
            }
        }
        #endregion
        #region 选择取出数据的字段
        private void ckAll_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the ckAll state to every field.
            for (int i = 0; i < ckFields.Items.Count; i++)
            {
                ckFields.SetItemChecked(i, ckAll.Checked);
            }
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            WarpSite(1);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            WarpSite(2);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            WarpSite(3);
        }

        private void btnButtom_Click(object sender, EventArgs e)
        {
            WarpSite(4);
        }

        /// <summary>
        /// 移动字段选择列表的项，保留勾选状态
        /// </summary>
        ///<param name="i">操作类型
        /// 1:置顶,2:上移,3:下移,4:置底</param>  
        private void WarpSite(int i)
        {
            // Moves the selected field inside the DataTable behind ckFields. Check marks are not
            // stored in that table, so the checked values are collected before the move and
            // reapplied afterwards. For example, A,B,C with B moved up gives B,A,C.
            int index = ckFields.SelectedIndex;
            List<string> liChecked = new List<string>();
            if (index > -1)
            {
                object objSelected = ckFields.SelectedItem;
                int maxIndex = ckFields.Items.Count - 1;
                int newIndex = 0;
                switch (i)
                {
                    case 1: newIndex = 0;
                        break;
                    case 2: newIndex = index - 1;
                        break;
                    case 3: newIndex = index + 1;
                        break;
                    case 4: newIndex = maxIndex;
                        break;
                }

                // Moving the first item up or the last item down gives an index outside the list
                // and does nothing.
                if (newIndex > -1 && newIndex <= maxIndex)
                {
                    foreach (object o in ckFields.CheckedItems)
                    {
                        liChecked.Add((o as DataRowView)["Value"].ToString());
                    }
                    DataTable dt = ckFields.DataSource as DataTable;
                    DataRow dr = (objSelected as DataRowView).Row;
                    // A new row receives the selected row's Text and Value; it is inserted at the
                    // target position after the original row is removed.
                    DataRow drMoved = dt.NewRow();
                    drMoved["Text"] = dr["Text"];
                    drMoved["Value"] = dr["Value"];
                    dt.Rows.RemoveAt(index);
                    dt.Rows.InsertAt(drMoved, newIndex);
                    // Keeps the moved field selected, so repeated clicks keep moving the same
                    // field.
                    ckFields.SelectedIndex = newIndex;
                    // Items whose value was checked before the move are checked again.
                    for (int j = 0; j < ckFields.Items.Count; j++)
                    {
                        if (liChecked.Contains((ckFields.Items[j] as DataRowView)["Value"].ToString()))
                        {
                            ckFields.SetItemChecked(j, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化字段选择列表
        /// </summary>
        private void InitCkFields()
        {
            // Builds a Text/Value table keyed on Value. LoadDataRow with an existing key updates
            // that row, so a column name that appears twice yields one entry.
            CDataGrid cdg = new CDataGrid();
            DataTable dtSrc = new DataTable("ResDT");
            dtSrc.Columns.Add("Text", System.Type.GetType("System.String"));
            dtSrc.Columns.Add("Value", System.Type.GetType("System.String"));
            dtSrc.PrimaryKey = new DataColumn[] { dtSrc.Columns["Value"] };

            // In "T" mode every column of the given grid's first table becomes a field, with the
            // column name as both text and value.
            if (NoCReportKey == "T")
            {
                cdg = this.dgNoReportKey;
                PriratecDataSet dsNoReportKey = this.dgNoReportKey.DataSource as PriratecDataSet;
                if (dsNoReportKey != null && dsNoReportKey.Tables.Count > 0)
                {
                    foreach (DataColumn dc in dsNoReportKey.Tables[0].Columns)
                    {
                        dtSrc.LoadDataRow(new string[] { dc.ColumnName, dc.ColumnName }, true);                       
                    }
                }
            }
            else
            {
                // rbData1 lists the report grid's columns; any other choice, sum and subtotal
                // included, lists the subtotal grid's columns.
                if (rbData1.Checked)
                {
                    cdg = rptKey.ReportViewer;
                }
                else
                {
                    cdg = rptKey.SubtotalViewer;
                }
                foreach (CColumnStyleInfo csi in cdg.ColumnStylesInfo)
                {
                    // Only columns in the Normal or ReadOnly state are offered, labelled with
                    // their header text.
                    if (csi.ColumnState == EColumnState.Normal || csi.ColumnState == EColumnState.ReadOnly)
                    {
                        dtSrc.LoadDataRow(new string[] { CDataGrid.GetColumnHeaderText(csi), csi.ColumnName }, true);
                    }
                }             
            }
            // Starts from the grid's own display fields; RefreshDataGrid replaces this value with
            // the checked fields.
            CurDisplayFields = cdg.DisplayFields;
            ckFields.DataSource = dtSrc;
            ckFields.DisplayMember = "Text";
            ckFields.ValueMember = "Value";
            
        }

        /// <summary>
        /// 按选择的字段刷新查询数据
        /// </summary>
        private void RefreshDataGrid()
        {
            // Rebuilds the field string from the checked items in list order, for example
            // "QTY\nAMT\n". An empty string later clears the report-mode preview.
            CurDisplayFields = "";
            foreach (object o in this.ckFields.CheckedItems)
            {
                string value = Convert.ToString((o as DataRowView)["Value"]);
                CurDisplayFields += value + "\n";

            }

            dsSrc = new PriratecDataSet();
            if (NoCReportKey == "T")
            {
                // In "T" mode the columns are not trimmed; the field choice only sets the grid's
                // DisplayFields.
                const string TABLE_MEMBER_NAME = "TABLE";
                if (dsNoReportKey.Tables.Contains("TABLE"))
                {
                    dsSrc.Merge(dsNoReportKey.Tables["TABLE"]);
                }

                dg1.DisplayFields = CurDisplayFields;
                DataTable dt2 = dsSrc.Tables[TABLE_MEMBER_NAME];
                dt2.PrimaryKey = null;

                //取数据
                InitDDLCol();
                // The top-N trim works on a copy, so dsSrc keeps every row for the pivot and the
                // dropdowns.
                PriratecDataSet _dsSrc = dsSrc.Copy();
                if (!string.IsNullOrEmpty(txtTop.Text))
                {
                    // Convert.ToInt16 raises an exception for text that is not a whole number or
                    // lies outside the Int16 range. A value of zero or less keeps every row.
                    int n = Convert.ToInt16(txtTop.Text);
                    if (n > 0)
                    {
                        DataTable _tb = _dsSrc.Tables[0];
                        // Removes rows from the end down to n. For example, 25 rows with a top of
                        // 10 removes indexes 24 to 10 and leaves 10 rows.
                        for (int j = _tb.Rows.Count; j > n; j--)
                        {
                            _tb.Rows.RemoveAt(j - 1);
                        }
                        _tb.AcceptChanges();
                    }
                }
                if (_dsSrc.Tables.Contains(TABLE_MEMBER_NAME))
                {
                    dg1.ResourceID = resID;
                    dg1.DataMember = TABLE_MEMBER_NAME;
                    dg1.RefreshDBGrid(_dsSrc);
                    dg1.AllowEdit(false);
                    dg1.ReadOnly = true;
                }
            }
            else
            {
                const string TABLE_MEMBER_NAME = "TABLE";

                // Subtotal data is selected but none exists, so the method returns with dsSrc
                // empty and the preview grid left unchanged.
                if (rbData3.Checked && rptKey.SubtotalDataSet == null)
                {
                    return;
                }

                if (rbSrc2.Checked)
                {
                    // With no SQL text dsSrc stays empty, so the preview grid is cleared further
                    // down.
                    if (!string.IsNullOrEmpty(txtSql.Text))
                    {
                        dsSrc = GetDataBySql(txtSql.Text);

                    }
                }
                else if (rbSrc1.Checked)
                {
                    DataTable dt = new DataTable();

                    if (rbData3.Checked)
                    {
                        dt = rptKey.SubtotalDataSet.Tables[0].Copy();
                    }
                    else if (rbData1.Checked)
                    {
                        // Uses the DataView the report grid is bound through, so the rows come
                        // from that grid's view. The report's sort columns are then applied to
                        // that view.
                        CurrencyManager cmDg1 = (CurrencyManager)this.BindingContext[rptKey.EditDataSet, rptKey.ReportViewer.DataMember];
                        DataView dvDg1 = (DataView)cmDg1.List;
                        StringBuilder sbSort = new StringBuilder();
                        string tmpSortColumns = rptKey.SortColumns;
                        if (tmpSortColumns != null && tmpSortColumns.Length > 0)
                        {
                            // Sort entries are separated by newlines, each ending in "|D" or "|A".
                            // For example, "DD|D\nPRD_NO|A" becomes "DD DESC,PRD_NO ASC". Entries
                            // whose column is missing from the table are skipped.
                            foreach (string s in tmpSortColumns.Split('\n'))
                            {
                                if (dvDg1.Table.Columns.Contains(s.Replace("|D", "").Replace("|A", "")))
                                {
                                    if (sbSort.Length > 0)
                                    {
                                        sbSort.Append(",");
                                    }
                                    sbSort.Append(s.Replace("|D", " DESC").Replace("|A", " ASC"));
                                }
                            }
                        }
                        dvDg1.Sort = sbSort.ToString();
                        dt = dvDg1.ToTable(TABLE_MEMBER_NAME).Copy();
                    }
                    else if (rbData2.Checked)
                    {

                        // The sum source produces a single row. The report table's structure is
                        // cloned, columns not in liFieldsItem are dropped, and each remaining
                        // column receives the total over all rows of the edit table.
                        dt = rptKey.EditDataSet.Tables[0].Clone();
                        dt.PrimaryKey = null;
                        DataRow drSum = dt.NewRow();
                        // Walks backwards so that removing a column does not shift the columns
                        // still to be visited. With liFieldsItem empty, every column is removed.
                        for (int i = dt.Columns.Count - 1; i > -1; i--)
                        {
                            DataColumn dc = dt.Columns[i];
                            if (!liFieldsItem.Contains(dc.ColumnName))
                            {
                                dt.Columns.Remove(dc);
                            }
                        }
                        foreach (string colName in liFieldsItem)
                        {
                            if (dt.Columns.Contains(colName))
                            {
                                drSum[colName] = rptKey.EditDataSet.Tables[0].Compute("sum(" + colName + ")", "");
                            }

                        }
                        dt.Rows.Add(drSum);
                    }
                    // Renamed so that the lookups by "TABLE" below find the merged table.
                    dt.TableName = TABLE_MEMBER_NAME;
                    dsSrc.Merge(dt);
                    dg1.DisplayFields = CurDisplayFields;
                }

                //取数据
                if (!string.IsNullOrEmpty(CurDisplayFields) && dsSrc.Tables.Contains(TABLE_MEMBER_NAME))
                {
                    DataTable dt = dsSrc.Tables[TABLE_MEMBER_NAME];
                    dt.PrimaryKey = null;
                    List<string> liFields = new List<string>(CurDisplayFields.Split('\n'));
                    for (int i = dt.Columns.Count; i > 0; i--)
                    {
                        if (!liFields.Contains(dt.Columns[i - 1].ColumnName))
                        {
                            dt.Columns.RemoveAt(i - 1);
                        }
                    }
                    dt.AcceptChanges();
                    // Filled after trimming, so the pivot dropdowns offer only the kept columns.
                    InitDDLCol();

                    // Same copy-and-trim as in "T" mode, after the report grid settings of the
                    // module are applied to dg1.
                    PriratecDataSet _dsSrc = dsSrc.Copy();
                    CDataGridSetupHelper.SetupForReport(dg1, rptKey.Module);
                    if (!string.IsNullOrEmpty(txtTop.Text))
                    {
                        int n = Convert.ToInt16(txtTop.Text);
                        if (n > 0)
                        {
                            DataTable _tb = _dsSrc.Tables[0];
                            for (int j = _tb.Rows.Count; j > n; j--)
                            {
                                _tb.Rows.RemoveAt(j - 1);
                            }
                            _tb.AcceptChanges();
                        }
                    }
                    if (_dsSrc.Tables.Contains(TABLE_MEMBER_NAME))
                    {
                        dg1.ResourceID = resID;
                        dg1.FormRights = rptKey.FormRights;
                        dg1.DataMember = TABLE_MEMBER_NAME;

                        dg1.RefreshDBGrid(_dsSrc);
                        dg1.AllowEdit(false);
                        dg1.ReadOnly = true;
                    }
                }
                else
                {
                    // A null DataSource is what NextButton_Click and btnAddC_Click test to refuse
                    // to go on.
                    dg1.DataSource = null;
                }
            }
            
        }

        #endregion
        #region 数据透视
        private void btnRefrush_Click(object sender, EventArgs e)
        {
            BindDgPivot();
        }

        /// <summary>
        /// 绑定透视表
        /// </summary>
        private void BindDgPivot()
        {
            // Index 0 of each dropdown is the blank entry, so only an index above 0 counts as a
            // chosen column.
            string colX = "";
            string colY = "";
            string colZ = "";
            if (ddlColX.SelectedIndex > 0)
            {
                colX = ((ddlColX.SelectedItem as DataRowView))["Value"].ToString();
            }
            if (ddlColY.SelectedIndex > 0)
            {
                colY = ((ddlColY.SelectedItem as DataRowView))["Value"].ToString();
            }
            if (ddlColZ.SelectedIndex > 0)
            {
                colZ = ((ddlColZ.SelectedItem as DataRowView))["Value"].ToString();
            }

            if (!string.IsNullOrEmpty(colX) && !string.IsNullOrEmpty(colY) && !string.IsNullOrEmpty(colZ))
            {

                // Pivots a copy of the full dsSrc table, so the top-N limit of the preview does
                // not apply here.
                DataTable dt = GetInversedDataTable(dsSrc.Tables[0].Copy(), colX, colY, colZ, cbSum.Checked);
                PriratecDataSet ds = new PriratecDataSet();
                ds.Merge(dt);

                if (NoCReportKey == "T")
                {
                    cDataGrid1.DataMember = "TABLE";
                    cDataGrid1.ResourceID = resID;
                    cDataGrid1.RefreshDBGrid(ds);
                    cDataGrid1.AllowEdit(false);
                    cDataGrid1.ReadOnly = true;
                }
                else
                {
                    cDataGrid1.DataMember = "TABLE";
                    cDataGrid1.ResourceID = resID;
                    cDataGrid1.RefreshDBGrid(ds);
                    // Number formats depend on rptKey.Module, so they are set only in report mode,
                    // where rptKey exists.
                    SetReportDecimalDigits(cDataGrid1, rptKey.Module, colZ);
                    cDataGrid1.AllowEdit(false);
                    cDataGrid1.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// 按模块和值字段设置透视表数值列的格式
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="module"></param>
        /// <param name="colName"></param>
        private void SetReportDecimalDigits(CDataGrid dataGrid, ESysModule module, string colName)
        {
            // Every Decimal column of the pivot holds values of the Z column, so the format is
            // chosen from colName. For example, "AMT_NET", "CST_X" and "UP_STD" use the module's
            // report digits, "UP_PRC" uses the unit-price digits, and any other name uses N2. A
            // module missing from the switch leaves digits empty, and "N" then uses the culture's
            // default decimals.
            string digits = string.Empty;
            switch (module)
            {
                case ESysModule.ACC:
                    digits = CompHelper.Information.DecimalDigitsInfo.Report.ACC.ToString();
                    break;
                case ESysModule.INV:
                    digits = CompHelper.Information.DecimalDigitsInfo.Report.INV.ToString();
                    break;
                case ESysModule.MON:
                    digits = CompHelper.Information.DecimalDigitsInfo.Report.MON.ToString();
                    break;
                case ESysModule.FIX:
                    digits = CompHelper.Information.DecimalDigitsInfo.Report.FIX.ToString();
                    break;
                case ESysModule.MRP:
                    digits = CompHelper.Information.DecimalDigitsInfo.Report.MRP.ToString();
                    break;
                case ESysModule.WAG:
                    digits = CompHelper.Information.DecimalDigitsInfo.Report.WAG.ToString();
                    break;
                case ESysModule.MNG:
                    digits = CompHelper.Information.DecimalDigitsInfo.Report.MNG.ToString();
                    break;
                case ESysModule.TAX:
                    digits = CompHelper.Information.DecimalDigitsInfo.Report.TAX.ToString();
                    break;
                case ESysModule.POS:
                    digits = CompHelper.Information.DecimalDigitsInfo.Report.POS.ToString();
                    break;
            }
            // Decimal columns are right-aligned when they are text box columns.
            for (int i = 0; i < dataGrid.ColumnStylesInfo.Count; i++)
            {
                CColumnStyleInfo csi = dataGrid.ColumnStylesInfo[i];
                if (csi.DataType == EDataType.Decimal)
                {
                    if (csi.ColumnStyle is CGridTextBoxColumn)
                    {
                        ((CGridTextBoxColumn)csi.ColumnStyle).TextAlign = HorizontalAlignment.Right;
                    }
                    // "UP_STD" is tested before the "UP" prefix, so it gets the amount digits
                    // rather than the unit-price digits.
                    if (colName.StartsWith("AMT") || colName.StartsWith("CST") || colName == "UP_STD")
                    {
                        csi.ColumnStyle.Format = "N" + digits;
                    }
                    else if (colName.StartsWith("UP"))
                    {
                        csi.ColumnStyle.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_UPR.ToString();
                    }
                    else if (colName.StartsWith("QTY"))
                    {
                        csi.ColumnStyle.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString();
                    }
                    else if (colName.StartsWith("TAX"))
                    {
                        csi.ColumnStyle.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_TAX.ToString();
                    }
                    else
                    {
                        csi.ColumnStyle.Format = "N2";
                    }
                }
            }
        }

        /// <summary>
        /// 初始化透视表的数据源
        /// </summary>
        private void InitDDLCol()
        {
            // Each dropdown starts with a blank entry meaning "no column". "T" mode lists every
            // source column. Report mode lists only columns known to ColumnsInfo, by header text,
            // so with an empty ColumnsInfo only the blank entry remains.
            if (dsSrc != null && dsSrc.Tables.Count > 0)
            {

                DataTable dt = dsSrc.Tables[0];
                DataTable dtSrc = new DataTable("DropDownList");
                dtSrc.Columns.Add("Text", System.Type.GetType("System.String"));
                dtSrc.Columns.Add("Value", System.Type.GetType("System.String"));
                dtSrc.PrimaryKey = new DataColumn[] { dtSrc.Columns["Value"] };
                dtSrc.LoadDataRow(new string[] { "", "" }, true);
                if (NoCReportKey == "T")
                {
                    //显示取数SQL的所有字段 支持故事版
                    foreach (DataColumn dc in dt.Columns)
                    {
                        string fieldName = dc.ColumnName;
                        dtSrc.LoadDataRow(new string[] { fieldName, fieldName }, true);
                    }

                }
                else
                    if (ColumnsInfo.Count > 0)    //不显示取数SQL的所有字段 support 21184
                    {
                        foreach (DataColumn dc in dt.Columns)
                        {
                            string fieldName = dc.ColumnName;
                            if (ColumnsInfo.Contains(fieldName))
                            {
                                CColumnStyleInfo CsfColX = ColumnsInfo[fieldName];
                                // Skips a column that is already listed, because Value is the
                                // primary key.
                                if (dtSrc.Rows.Find(CsfColX.ColumnName) == null)
                                {
                                    dtSrc.LoadDataRow(new string[] { CDataGrid.GetColumnHeaderText(CsfColX), CsfColX.ColumnName }, true);
                                }
                            }
                        }
                    }
                // Each dropdown gets its own copy. Controls bound to the same DataTable share one
                // CurrencyManager, so they would move their selection together.
                ddlColX.DataSource = dtSrc.Copy();
                ddlColX.DisplayMember = "Text";
                ddlColX.ValueMember = "Value";
                ddlColX.Refresh();
                ddlColY.DataSource = dtSrc.Copy();
                ddlColY.DisplayMember = "Text";
                ddlColY.ValueMember = "Value";
                ddlColY.Refresh();
                ddlColZ.DataSource = dtSrc.Copy();
                ddlColZ.DisplayMember = "Text";
                ddlColZ.ValueMember = "Value";
                ddlColZ.Refresh();
            }
        }

        /// <summary>
        /// 交叉表
        /// </summary>
        /// <param name="table"></param>
        /// <param name="colX"></param>
        /// <param name="colY"></param>
        /// <param name="colZ"></param>
        /// <param name="sumValues"></param>
        /// <returns></returns>
        private DataTable GetInversedDataTable(DataTable table, string colX, string colY, string colZ, bool sumValues)
        {
            // Turns X values into columns and Y values into rows, both in first-seen order. For
            // example, rows (Jan,N,5), (Feb,N,3), (Jan,N,2) and (Jan,S,4) as X,Y,Z give columns Y,
            // Jan and Feb. With sums, row N reads Jan 7 and Feb 3 and row S reads Jan 4 and Feb 0.
            // Without sums, N/Jan holds the last value 2 and S/Feb stays empty.
            DataTable returnTable = new DataTable("TABLE");
            if (!string.IsNullOrEmpty(colX) && !string.IsNullOrEmpty(colY) && !string.IsNullOrEmpty(colZ))
            {

                //添加第一列
                returnTable.Columns.Add(colY);

                //检查需要多少列
                List<string> liColumnsName = new List<string>();
                foreach (DataRow dr in table.Rows)
                {
                    string columnsName = dr[colX].ToString();
                    if (!liColumnsName.Contains(columnsName))
                    {
                        liColumnsName.Add(columnsName);
                        DataColumn dc = new DataColumn(columnsName);
                        if (sumValues)
                        {
                            // With summing, the new columns are decimal with default 0, so a
                            // missing X/Y pair shows 0 and the first addition starts from zero.
                            dc.DefaultValue = 0m;
                            dc.DataType = typeof(decimal);
                        }
                        returnTable.Columns.Add(dc);
                    }
                }

                List<string> liRow1 = new List<string>();
                foreach (DataRow dr in table.Rows)
                {
                    if (!liRow1.Contains(dr[colY].ToString()))
                        liRow1.Add(dr[colY].ToString());
                }

                foreach (string s in liRow1)
                {
                    DataRow drn = returnTable.NewRow();
                    drn[0] = s;
                    // Single quotes in the Y value are doubled, so the filter still parses for
                    // values such as O'Neil.
                    DataRow[] drs = table.Select(colY + "='" + s.Replace("'", "''") + "'");
                    foreach (DataRow drRow in drs)
                    {
                        string columnName = drRow[colX].ToString();
                        foreach (DataColumn dc in returnTable.Columns)
                        {
                            if (dc.ColumnName == columnName)
                            {
                                if (sumValues)
                                {
                                    drn[columnName] = (Convert2Decimal(drn[columnName]) + Convert2Decimal(drRow[colZ]));
                                }
                                else
                                {
                                    drn[columnName] = drRow[colZ];
                                }
                            }
                        }
                    }
                    returnTable.Rows.Add(drn);
                }
            }
            return returnTable;
        }

        /// <summary>
        /// 转换为数值，无法转换时返回0
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private decimal Convert2Decimal(object p)
        {
            // Anything that does not parse, including DBNull, which becomes "", counts as 0. For
            // example, "12.5" gives 12.5 and "abc" gives 0.
            decimal value = 0m;
            if (!decimal.TryParse(Convert.ToString(p), out value))
            {
                value = 0m;
            }
            return value;
        }


        #endregion

        #region 图表配置
        /// <summary>
        /// 修改表达式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChartDesign1_Click(object sender, EventArgs e)
        {
            // The ChartDesign handlers pass a null row, so CreateSubWizard uses the selected
            // chart. The step number opens that page of the sub dialog, and a step above 0 makes
            // it single-step.
            CreateSubWizard(null, 0, "A");
        }

        /// <summary>
        /// 修改属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChartDesign2_Click(object sender, EventArgs e)
        {
            CreateSubWizard(null, 1, "M");
        }

        private void ChartDesign3_Click(object sender, EventArgs e)
        {
            CreateSubWizard(null, 2, "M");
        }

        private void ChartDesign4_Click(object sender, EventArgs e)
        {
            CreateSubWizard(null, 1, "M");
        }

        private void ChartDesign5_Click(object sender, EventArgs e)
        {
            CreateSubWizard(null, 2, "M");
        }

        private void lstCharts_MouseDown(object sender, MouseEventArgs e)
        {

            // A right-click over the item that is already selected shows the delete and design
            // menu; anywhere else it shows only New. The previous menu is disposed first, so at
            // most one built menu is kept.
            if (e.Button == MouseButtons.Right)
            {
                if (chartsMenu != null)
                {
                    chartsMenu.Dispose();
                }
                CContextMenuStrip cmenu = new CContextMenuStrip();
                cmenu.Items.Add(ResourceHelper.ResourceManager["INV.REPPT.FCHART4"], null, this.btnDelC_Click);
                cmenu.Items.Add(new ToolStripSeparator());
                cmenu.Items.Add(ResourceHelper.ResourceManager["INV.REPPT.FCHART2"],null, this.ChartDesign2_Click);
                cmenu.Items.Add(ResourceHelper.ResourceManager["INV.REPPT.FCHART3"], null, this.ChartDesign3_Click);

                CContextMenuStrip cmenu2 = new CContextMenuStrip();
                cmenu2.Items.Add(ResourceHelper.ResourceManager["COMMON.BUTTON.NEW"], null, this.btnAddC_Click);
                // IndexFromPoint gives -1 over empty space, which never equals a valid selection,
                // so the New menu appears there.
                int index=this.lstCharts.IndexFromPoint(e.X, e.Y);
                if (index == this.lstCharts.SelectedIndex && this.lstCharts.SelectedIndex > -1)
                {
                    cmenu2.Dispose();
                    chartsMenu = cmenu;
                    cmenu.Show(Control.MousePosition);
                }
                else
                {
                    cmenu.Dispose();
                    chartsMenu = cmenu2;
                    cmenu2.Show(Control.MousePosition);
                }
            }
        }

        //删除图表设计
        private void btnDelC_Click(object sender, EventArgs e)
        {

            // Deleting only marks the row, or drops it if it was never saved; the deletion reaches
            // the server when Finish saves dsFC. RowDeleted then runs _dtTf_RowChanged.
            if (CMessageBox.Show("真的要删除吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                DataRowView drv = this.lstCharts.SelectedItem as DataRowView;
                if (drv != null)
                {
                    drv.Delete();
                }
            }

        }

        //创建图表
        private void btnAddC_Click(object sender, EventArgs e)
        {
            // New charts need source data in the preview grid, because the sub dialog is given
            // dg1's dataset.
            if (dg1.DataSource == null)
            {
                CMessageBox.Show("请先设置数据源!");
                return;
            }
            DataTable dt = dsFC.Tables["TF_FCHART"];
            DataRow drNew = dt.NewRow();
            if (NoCReportKey != "T")
            {
                // In report mode ITM is the count of current rows plus one; for example, 3 charts
                // gives 4. In "T" mode it is the maximum ITM plus one, and 1 for an empty table.
                drNew["ITM"] = dt.Select().Length + 1;
            }
            else
            {
                int ITM = 0;
                if (dt.Compute("Max(ITM)", "") != null && !string.IsNullOrEmpty(dt.Compute("Max(ITM)", "").ToString()))
                {
                    ITM = Convert.ToInt32(dt.Compute("Max(ITM)", ""));
                }
                
                drNew["ITM"] = ITM + 1;
            }
            drNew["FC_NO"] = fcNo;
            if (NoCReportKey == "T")
            {
                drNew["CHART_KND"] = "4";
            }
            else
            {
                drNew["CHART_KND"] = "1";
            }
            // The row is not yet in the table. CreateSubWizard adds it only when the dialog
            // returns OK with CtrlType "FL", so a cancelled new chart leaves no trace.
            CreateSubWizard(drNew, 0,"A");
        }

        /// <summary>
        /// 图表设置列表菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDesign_Click(object sender, EventArgs e)
        {
            // The menu choice depends on CHART_KND of the selected chart and on the mode;
            // Convert.ToInt32 raises an exception if CHART_KND is empty. Both menus open the sub
            // dialog at step 1 or 2.
            DataRow dr = (this.lstCharts.SelectedItem as DataRowView).Row;
            CContextMenuStrip cmenu = new CContextMenuStrip();
            if (dr != null && Convert.ToInt32(dr["CHART_KND"].ToString()) <= 2 && NoCReportKey != "T")
            {
                cmenu.Items.Add(ResourceHelper.ResourceManager["INV.REPPT.FCHART2"], null, this.ChartDesign2_Click);
                cmenu.Items.Add(ResourceHelper.ResourceManager["INV.REPPT.FCHART3"], null, this.ChartDesign3_Click);
            }
            else
            {
                cmenu.Items.Add(ResourceHelper.ResourceManager["INV.FCHART.DESIGNDATASOURCE"], null, this.ChartDesign4_Click);
                cmenu.Items.Add(ResourceHelper.ResourceManager["INV.FCHART.DESIGNATTRIBUTE"], null, this.ChartDesign5_Click);
            }
            cmenu.Show(Control.MousePosition);
        }
        #endregion
        #region 显示结果
        /// <summary>
        /// 初始化已添加图表的列表
        /// </summary>
        private void InitLstCharts()
        {
            // Binds the list to the chart table's default view sorted by SORT, so swaps made by
            // ListBoxMoveSite reorder the list at once. The row handlers renumber ITM and keep the
            // design and delete buttons in step with the selection.
            DataTable dtChart = dsFC.Tables["TF_FCHART"];

            dtChart.RowDeleted += new DataRowChangeEventHandler(_dtTf_RowChanged);
            dtChart.RowChanged += new DataRowChangeEventHandler(_dtTf_RowChanged);
            lstCharts.DisplayMember = "CAPTION";
            lstCharts.ValueMember = "ITM";
            dtChart.DefaultView.Sort = "SORT ASC";
            lstCharts.DataSource = dtChart.DefaultView;
            lstCharts.Invalidate();
            this.btnDesign.Enabled = this.btnDel.Enabled = (lstCharts.SelectedIndex > -1);
        }

        /// <summary>
        /// 创建图表配置框
        /// </summary>
        private void CreateSubWizard(DataRow _dr,int step,string addOrmodify)
        {
            // With no row given, the selected chart is edited. SingleStep is set from step > 0, so
            // a new chart (step 0) walks through every page while an edit opens a single page.
            if (_dr == null)
            {
                _dr = (this.lstCharts.SelectedItem as DataRowView).Row;
            }
            // "T" mode uses FcSubWizard2, which is handed dsFC and the shared table name. A
            // FcSubSQLCondition is also prepared here with the current top-N text.
            if (NoCReportKey == "T")
            {
                SubCon = new FcSubSQLCondition();
                SubCon.DsFC = dsFC;
                SubCon.TfDr = _dr;
                SubCon.WcTableName = wcTableName;
                SubCon.TopStr = txtTop.Text;
                SubW2 = new FcSubWizard2(_dr, null, null, "2",dsFC, "T", wcTableName);
                SubW2.SingleStep = step > 0;
                SubW2.AddorModify = addOrmodify;
                SubW2.ActivateStep = step;
                if (SubW2.ShowDialog() == DialogResult.OK)
                {
                    // Only a new, still detached row is attached to the table here; an existing
                    // row is edited in place by the sub dialog.
                    if (SubW2.CtrlType == "FL" && _dr.RowState == DataRowState.Detached)
                    {
                        _dr.Table.Rows.Add(_dr);
                    }
                }
            }
            else
            {
                // Report mode hands the sub dialog the preview grid's data and column styles,
                // together with the module's decimal digits as a string.
                SubW = new FcSubWizard(_dr, this.dg1.DataSource as PriratecDataSet, this.dg1.ColumnStylesInfo, GetDecimalPrecision(), "F");
                SubW.SingleStep = step > 0;
                SubW.ActivateStep = step;
                SubW.AddorModify = addOrmodify;
                if (SubW.ShowDialog() == DialogResult.OK)
                {
                    if (SubW.CtrlType == "FL" && _dr.RowState == DataRowState.Detached)
                    {
                        _dr.Table.Rows.Add(_dr);
                    }
                }
            }
        }

        /// <summary>
        /// Modules missing from the switch keep the default of 2, so the result is "2" for them. It
        /// is only reached in report mode, because rptKey is null in "T" mode.
        /// </summary>
        private string GetDecimalPrecision()
        {
            int i = 2;
            switch (rptKey.Module)
            {
                case ESysModule.ACC:
                    i = Global.CompHelper.Information.DecimalDigitsInfo.Report.ACC;
                    break;
                case ESysModule.FIX:
                    i = Global.CompHelper.Information.DecimalDigitsInfo.Report.FIX;
                    break;
                case ESysModule.INV:
                    i = Global.CompHelper.Information.DecimalDigitsInfo.Report.INV;
                    break;
                case ESysModule.MNG:
                    i = Global.CompHelper.Information.DecimalDigitsInfo.Report.MNG;
                    break;
                case ESysModule.MON:
                    i = Global.CompHelper.Information.DecimalDigitsInfo.Report.MON;
                    break;
                case ESysModule.MRP:
                    i = Global.CompHelper.Information.DecimalDigitsInfo.Report.MRP;
                    break;
                case ESysModule.POS:
                    i = Global.CompHelper.Information.DecimalDigitsInfo.Report.POS;
                    break;
                case ESysModule.TAX:
                    i = Global.CompHelper.Information.DecimalDigitsInfo.Report.TAX;
                    break;
                case ESysModule.WAG:
                    i = Global.CompHelper.Information.DecimalDigitsInfo.Report.WAG;
                    break;
            }
            return Convert.ToString(i);
        }

        /// <summary>
        /// Handles both RowDeleted and RowChanged. In report mode, a deleted row that had been
        /// saved triggers renumbering of ITM, and a row that ends up detached triggers it in either
        /// mode. In every case the buttons follow the list selection.
        /// </summary>
        void _dtTf_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Row.RowState == DataRowState.Deleted && e.Row.Table.Columns.Contains("ITM"))
            {
                if ((NoCReportKey != "T") && e.Row.HasVersion(DataRowVersion.Original))
                {
                    ResetIncrementValue(e.Row.Table);
                }
            }
            else if (e.Row.RowState == DataRowState.Detached && e.Row.Table.Columns.Contains("ITM"))
            {
                //重置ITM
                ResetIncrementValue(e.Row.Table);
            }
            this.btnDesign.Enabled = this.btnDel.Enabled = (lstCharts.SelectedIndex > -1);
        }

        /// <summary>
        /// 重置递增值
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private Int16 ResetIncrementValue(DataTable dt)
        {
            // Renumbers ITM as 1..n in current ITM order; for example, 1, 2 and 4 become 1, 2 and
            // 3. Each write fires RowChanged again, but that row is then Modified or Added, so no
            // further renumbering starts. The return value is n + 1, and the caller ignores it.
            Int16 itmIndex = 1;
            // Select with an empty filter returns only current rows, so deleted rows are not
            // counted.
            DataRow[] drs = dt.Select("", "ITM");
            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    if (dr.HasVersion(DataRowVersion.Current))
                    {
                        Int16 itm = Convert.ToInt16(dr["ITM"]);
                        if (itm != itmIndex)
                        {
                            dr["ITM"] = itmIndex;
                        }
                    }
                    itmIndex++;
                }
            }
            return itmIndex;
        }

        #region 图表压缩
        private void InitDefaultValue()
        {
            // Zero counts as unset, so only empty settings receive defaults; values a user entered
            // stay as they are.
            if (txtSplit.Value < 1)
            {
                txtSplit.Value = rbLy1.Checked ? 180 : 495;
            }
            if (txtWidth.Value < 1)
            {
                txtWidth.Value = 482;
            }
            if (txtHeight.Value < 1)
            {
                txtHeight.Value = 380;
            }
            if (txtRptWidth.Value < 1)
            {
                txtRptWidth.Value = 482;
            }
            if (txtRptHeight.Value < 1)
            {
                txtRptHeight.Value = 380;
            }
            if (string.IsNullOrEmpty(txtLayoutElement.Text))
            {
                // A new definition starts with the layout element value "1;3;", which contains the
                // "3;" that makes Finish in "T" mode require a chart.
                this.txtLayoutElement.Text = "1;3;";
            }
        }

        private void rbLy_CheckedChanged(object sender, EventArgs e)
        {
            // Every layout switch resets the split value, replacing any value the user typed. Both
            // radios fire on a switch, and both runs give the same result.
            txtSplit.Value = rbLy1.Checked ? 180 : 495;
            // The column count can be edited only for the second layout in "T" mode, and is raised
            // to at least 1 there.
            if (rbLy2.Checked && NoCReportKey == "T")
            {
                cNuDColNum.Enabled = true;
                cNuDColNum.Minimum = 1;
                if (cNuDColNum.Value < 1)
                {
                    cNuDColNum.Value = 1;
                }
            }
            else
            {
                cNuDColNum.Enabled = false;
            }
        }
        #endregion

        #region P40025添加
        private void txtLayoutElement_ButtonClick(object sender, EventArgs e)
        {
            CMultiSelectForm msf = null;
            // Builds the four selectable layout element entries, keyed by TYPE_ID with names from
            // resources, and shows them in a multi-select dialog.
            DataTable dtItm = new DataTable();
            dtItm.Columns.Add("TYPE_ID", typeof(string));
            dtItm.Columns.Add("NAME", typeof(string));

            DataRow drItm0 = dtItm.NewRow();
            drItm0["TYPE_ID"] = "1";
            drItm0["NAME"] = ResourceHelper.ResourceManager["INV.REPPT.LAYOUTITM1"];
            dtItm.Rows.Add(drItm0);

            DataRow drItm1 = dtItm.NewRow();
            drItm1["TYPE_ID"] = "2";
            drItm1["NAME"] = ResourceHelper.ResourceManager["INV.REPPT.LAYOUTITM2"];
            dtItm.Rows.Add(drItm1);

            DataRow drItm2 = dtItm.NewRow();
            drItm2["TYPE_ID"] = "3";
            drItm2["NAME"] = ResourceHelper.ResourceManager["INV.REPPT.LAYOUTITM3"];
            dtItm.Rows.Add(drItm2);

            DataRow drItm3 = dtItm.NewRow();
            drItm3["TYPE_ID"] = "4";
            drItm3["NAME"] = ResourceHelper.ResourceManager["INV.REPPT.LAYOUTITM4"];
            dtItm.Rows.Add(drItm3);
            dtItm.AcceptChanges();
            if (msf == null)
            {
                msf = new Priratec.Windows.Forms.CMultiSelectForm();
                msf.DataSource = dtItm;
                msf.SelectField = "TYPE_ID";
                msf.DisplayFields = new string[] { "TYPE_ID", "NAME" };
                msf.CreateByTextBox = false;
            }



            CTextBox4Button txtFC_ITM = sender as CTextBox4Button;

            if (txtFC_ITM != null)
            {
                // The current text is passed in as the starting selection, and a semicolon is
                // appended to the value returned when the dialog ends with Yes.
                msf.ReturnValue = txtFC_ITM.Text ;
                if (msf.ShowDialog() == DialogResult.Yes)
                {
                    txtFC_ITM.Text = msf.ReturnValue+";";
                }
            }
        }

        #endregion

        #endregion
        #endregion
    }
}
