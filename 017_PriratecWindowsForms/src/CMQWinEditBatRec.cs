/*
 * Batch-record lookup form that queries BAT_REC1 joined with BAT_NO for batch, product, mark,
 * validity date, warehouse, remaining quantity and usable quantity. A caller may set PrdNo,
 * PrdMark, WH and BatNo, or hand over a CurRow. OnLoad fills the ones still empty from CurRow, and
 * InitCondition copies them into the matching condition controls. GetWhereStr turns the ISSHOW
 * check box into a quantity filter, and ButtonBeforeSelect keeps the first chosen batch in BatNo.
 * The designer code hooks three handlers that add the PMark fields, styles and name formatting
 * around binding and grid refresh.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Global;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    public partial class CMQWinEditBatRec : CMQwinEdit
    {
        /// <summary>
        /// Initial filter values. The caller may set each one before the form loads; otherwise
        /// OnLoad takes it from CurRow.
        /// </summary>
        private string _prdNo;
        private string _prdMark;
        private string batNo;
        private string wh;
        /// <summary>
        /// Source row for default filter values. It must be assigned before OnLoad to have any
        /// effect, and only its PRD_NO, PRD_MARK, WH and BAT_NO columns are read, each only if the
        /// table has it.
        /// </summary>
        public DataRow CurRow;

        public string PrdNo
        {
            get { return _prdNo; }
            set { _prdNo = value; }
        }

        public string PrdMark
        {
            get { return _prdMark; }
            set { _prdMark = value; }
        }

        /// <summary>
        /// Also written by ButtonBeforeSelect, so after a selection it holds the chosen batch
        /// number.
        /// </summary>
        public string BatNo
        {
            get { return batNo; }
            set { batNo = value; }
        }

        public string WH
        {
            get { return wh; }
            set { wh = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pgm"></param>
        /// <param name="formRights"></param>
        /// <param name="propertyHelper"></param>
        public CMQWinEditBatRec(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Nulls count as 0, so QTY_IN 100, QTY_OUT 30, QTY_ON_WAY 10 and QTY_ON_ODR 5 give QTY
            // 70 and QTY_USE 75. A VALID_DD in year 1899 is shown as NULL, and DISTINCT drops rows
            // that the join repeats.
            ConditionBody = @"SELECT DISTINCT BAT_REC1.BAT_NO,BAT_NO.NAME,BAT_REC1.PRD_NO,BAT_REC1.PRD_MARK,
                                VALID_DD = (CASE WHEN YEAR(BAT_REC1.VALID_DD)=1899 THEN NULL ELSE BAT_REC1.VALID_DD END),
                                BAT_REC1.WH,ISNULL(BAT_REC1.QTY_IN,0) - ISNULL(BAT_REC1.QTY_OUT,0) AS QTY,ISNULL(BAT_REC1.QTY1_IN,0) - ISNULL(BAT_REC1.QTY1_OUT,0) AS QTY1,
                                ISNULL(BAT_REC1.QTY_IN,0) - ISNULL(BAT_REC1.QTY_OUT,0) + ISNULL(BAT_REC1.QTY_ON_WAY,0) - ISNULL(BAT_REC1.QTY_ON_ODR,0) AS QTY_USE 
                                FROM BAT_REC1 INNER JOIN BAT_NO ON BAT_REC1.BAT_NO = BAT_NO.BAT_NO ";
            // Rows with a null or empty batch number are left out.
            ConditionWhere = "WHERE ISNULL(BAT_REC1.BAT_NO,'')<>'' ";
            ConditionOrderBy = "BAT_REC1.BAT_NO";

            CondtionSet = @"BAT_REC1.BAT_NO=Q#BAT_NO@A
BAT_REC1.PRD_NO=Q#PRDT5@C
BAT_REC1.WH=Q#WH1@A
BAT_REC1.PRD_MARK=T#@C
BAT_REC1.VALID_DD=G#@A
ISSHOW=B#@C";
            CondtionBodyTableName = "BAT_REC1";
            // Values already set on the properties win, because CurRow only fills empty ones. A
            // column missing from CurRow's table leaves that property as it is.
            if (CurRow != null)
            {
                if (string.IsNullOrEmpty(PrdNo) && CurRow.Table.Columns.Contains("PRD_NO"))
                {
                    PrdNo = CurRow["PRD_NO"].ToString();
                }
                if (string.IsNullOrEmpty(PrdMark) && CurRow.Table.Columns.Contains("PRD_MARK"))
                {
                    PrdMark = CurRow["PRD_MARK"].ToString();
                }
                if (string.IsNullOrEmpty(WH) && CurRow.Table.Columns.Contains("WH"))
                {
                    WH = CurRow["WH"].ToString();
                }
                if (string.IsNullOrEmpty(BatNo) && CurRow.Table.Columns.Contains("BAT_NO"))
                {
                    BatNo = CurRow["BAT_NO"].ToString();
                }
            }
            // Only single selection is allowed, so ButtonBeforeSelect reads just the first row.
            // All query parts and defaults are assigned before base.OnLoad, so whatever the base
            // load triggers already sees them.
            MutiSelect = false;
            base.OnLoad(e);
        }
        /// <summary>
        /// 当条件显示时可以通过此属性初始化条件的值
        /// </summary>
        /// <param name="_ct"></param>
        public override void InitCondition(ConditionType _ct)
        {
            // Each branch matches the field name case-insensitively and acts only when the first
            // control has the expected type; fields without a branch are left untouched. The
            // FormatString handlers format the text through the NAME column of the PRDT, BAT_NO or
            // MY_WH local data.
            if (string.Compare("PRD_NO", _ct.FieldName, true) == 0)
            {
                Control[] ctls = _ct.GetControl();
                if (ctls.Length > 0 && ctls[0] is CTextBox4Button)
                {
                    CTextBox4Button txtPrdtNo = ctls[0] as CTextBox4Button;
                    txtPrdtNo.Text = PrdNo;
                    txtPrdtNo.FormatString += (sender, e) =>
                    {
                        this.DataAssistant.LocalDataAssistant("PRDT").FormatString("NAME", e);
                    };
                }
            }
           

            if (string.Compare("BAT_NO", _ct.FieldName, true) == 0)
            {
                Control[] ctls = _ct.GetControl();
                if (ctls.Length > 0 && ctls[0] is CTextBox4Button)
                {
                    CTextBox4Button txtBatNo = ctls[0] as CTextBox4Button;
                    txtBatNo.Text = BatNo;
                    txtBatNo.FormatString += (sender, e) =>
                    {
                        this.DataAssistant.LocalDataAssistant("BAT_NO").FormatString("NAME", e);
                    };

                }
            }

            if (string.Compare("WH", _ct.FieldName, true) == 0)
            {
                Control[] ctls = _ct.GetControl();
                if (ctls.Length > 0 && ctls[0] is CTextBox4Button)
                {
                    CTextBox4Button txtWh = ctls[0] as CTextBox4Button;
                    txtWh.Text = WH;
                    txtWh.FormatString += (sender, e) =>
                    {
                        this.DataAssistant.LocalDataAssistant("MY_WH").FormatString("NAME", e);
                    };

                }
            }

            if (string.Compare("PRD_MARK", _ct.FieldName, true) == 0)
            {
                Control[] ctls = _ct.GetControl();
                if (ctls.Length > 0 && ctls[0] is CTextBox)
                {
                    CTextBox txtPrdMark = ctls[0] as CTextBox;
                    txtPrdMark.Text = PrdMark;
                }
            }

            // The ISSHOW box starts checked, so GetWhereStr adds the QTY_IN > QTY_OUT filter by
            // default.
            if (string.Compare("ISSHOW", _ct.FieldName, true) == 0)
            {
                Control[] ctls = _ct.GetControl();
                if (ctls.Length > 0 && ctls[0] is CCheckBox)
                {
                    CCheckBox ckbIsShow = ctls[0] as CCheckBox;
                    ckbIsShow.Checked = true;
                }
            }
        }

        /// <summary>
        /// 利用程式控制查询条件,并自定义WhereStr的值
        /// </summary>
        /// <param name="conditionType"></param>
        /// <returns></returns>
        public override bool GetWhereStr(ConditionType conditionType)
        {
            // Only ISSHOW is handled here and returns true; any other field returns false. With
            // the value "T", rows whose QTY_IN is not above QTY_OUT are dropped, so 50 in and 50
            // out is excluded while 50 in and 49 out stays. Otherwise the clause is only blanks.
            if (string.Compare(conditionType.FieldName, "ISSHOW", true) == 0)
            {
                string value = conditionType.GetValue(conditionType.FieldName);
                if (string.Compare(value, "T", true) == 0)
                {
                    /// 如果不需要显示已经冲销完的记录
                    string strWhere = " AND "
                    + "  ISNULL(BAT_REC1.QTY_IN,0) > ISNULL(BAT_REC1.QTY_OUT,0) ";
                    conditionType.WhereStr = strWhere;
                }
                else
                {
                    conditionType.WhereStr = "  ";
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取得DataRow之后，回写数据前利用程式控制回写的值
        /// </summary>
        /// <param name="drSelect"></param>
        /// <returns></returns>
        public override string ButtonBeforeSelect(DataRow[] drSelect)
        {
            // An empty selection leaves BatNo as it was; an empty string is returned in both
            // cases.
            if (drSelect.Length > 0)
            {
                BatNo = drSelect[0]["BAT_NO"].ToString();
            }
            return "";
        }

        /// <summary>
        /// 保存条件。
        /// 在子类中覆盖此事件，重新声明保存条件时需要存储的信息。
        /// </summary>
        /// <returns></returns>
        public override string ButtonBeforeSaveCndValue()
        {
            // Shows a one-item menu at the mouse pointer, and clicking the item runs
            // SaveConditonValue. Disposal is queued with BeginInvoke from Closed, so the menu is
            // not disposed inside its own close event. Show does not wait, so the base result is
            // returned before the user picks the item.
            CContextMenuStrip cms = new CContextMenuStrip();
            cms.Closed += (s, args) => this.BeginInvoke(new MethodInvoker(cms.Dispose));
            cms.Items.Add(ResourceHelper.ResourceManager["COMMON.HINT.SAVECDTVALUE"], null, SaveConditonValue);
            cms.Show(MousePosition);
            return base.ButtonBeforeSaveCndValue();
        }
        /// <summary>
        /// 加载预设条件值。
        /// 子类中覆盖此事件，以实现更细粒度的控制。
        /// </summary>
        public override void AfterShown()
        {
            // Saved condition values are loaded only when the save-condition button is visible.
            if (this.ButtonSaveCndVisiable)
            {
                /// 加载以前保存的条件值

                this.DataAssistant.ControlDataAssistant.LoadControlData(true, null);
            }
        }

        private void SaveConditonValue(object sender, EventArgs e)
        {
            this.DataAssistant.ControlDataAssistant.SaveControlData(true, null);
        }

        private void CMQWinEditPrdt_OnDataGridAfterRefresh(object sender, CDataGrid dataGrid)
        {
            // Runs after each grid refresh. It applies the stored view layout first, then the
            // PMark column styles, then adjusts ROW_CHK if that column exists. WH and PRD_NO are
            // cast without a check, so both column styles must be present.
            ViewHelper.SetupDataGrid("CMQWINEDITBATREC", dataGrid);
            PMarkHelper.SetPMarkColumnStyleForGrid(dataGrid);
            if (dataGrid.DBGridTableStyle.GridColumnStyles["ROW_CHK"] != null)
            {
                CGridBoolColumn dcRowChk = (CGridBoolColumn)dataGrid.DBGridTableStyle.GridColumnStyles["ROW_CHK"];
                dcRowChk.HeaderText = "选择";
                dcRowChk.Lock = true;
                dcRowChk.Width = 40;
            }


            CGridTextBoxColumn dcWh = (CGridTextBoxColumn)dataGrid.DBGridTableStyle.GridColumnStyles["WH"];
            dcWh.FormatText += new FormatTextEventHandler(_dcWh_FormatText);

            CGridTextBoxColumn dcPrd = (CGridTextBoxColumn)dataGrid.DBGridTableStyle.GridColumnStyles["PRD_NO"];
            dcPrd.FormatText += new FormatTextEventHandler(_dcPrd_FormatText);
        }
        /// <summary>
        /// Shows the warehouse through the NAME column of MY_WH; the PRD_NO column does the same
        /// through PRDT.
        /// </summary>
        private void _dcWh_FormatText(object sender, FormatTextArgs e)
        {
            this.DataAssistant.LocalDataAssistant("MY_WH").FormatText("NAME", e);
        }
        private void _dcPrd_FormatText(object sender, FormatTextArgs e)
        {
            this.DataAssistant.LocalDataAssistant("PRDT").FormatText("NAME", e);
        }
        /// <summary>
        /// 加载自定义列。
        /// 当子类需要通过自行编写代码加载Grid的CustomFields时，可实现此事件。
        /// </summary>
        /// <param name="dataGrid"></param>
        private void CMQWinEditPrdt_OnDataGridLoadCustomFields(object sender, CDataGrid dataGrid)
        {
            // Adds the PMark fields to the grid's custom fields, matching the table that
            // CreatePMark prepares in OnBeforeBindData before binding.
            PMarkHelper.CreateFieldsForGrid(dataGrid);
        }

        private void CMQWinEditPrdt_OnBeforeBindData(PriratecDataSet ds)
        {
            PMarkHelper.CreatePMark(ds.Tables[0]);
        }
    }
}
