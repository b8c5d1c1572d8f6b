/*
 * Storage-location lookup form over PRDT1_CW for the single product and mark taken from
 * CurrentRow. OnLoad reads the product number and mark through configurable column names and
 * declares the warehouse, storage-location and batch conditions. InitCondition then wires the
 * enter, leave and formatting handlers for those conditions. Changing the warehouse clears the
 * storage location, because that location is checked against the current warehouse and product.
 * Before every search, ButtonBeforeFind rebuilds the whole select, including an available-quantity
 * expression shaped by company settings. GetWhereStr appends the warehouse, customer, user and
 * equality filters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Global;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 选择储位的通用查询窗体
    /// </summary>
    public partial class CMQWinEditChuw : CMQwinEdit
    {
        /// <summary>
        /// DataRow对象。当前行数据。
        /// </summary>
        private DataRow _drBill;
        /// <summary>
        /// 料号字段列名称
        /// </summary>
        private string _prdNoFieldName = "PRD_NO";
        /// <summary>
        /// 特征字段列名称
        /// </summary>
        private string _prdMarkFieldName = "PRD_MARK";
        /// <summary>
        /// 仓库字段列名称
        /// </summary>
        private string _whFieldName = "WH";
        /// <summary>
        /// 储位字段列名称
        /// </summary>
        private string _chuwFieldName = "CHUW";
        /// <summary>
        /// 客户编号
        /// </summary>
        private string _cusNo;
        /// <summary>
        /// 料号
        /// </summary>
        private string _prdNo = string.Empty;
        /// <summary>
        /// 特征
        /// </summary>
        private string _prdMark = string.Empty;
        /// <summary>
        /// 是否取批号
        /// </summary>
        private bool _isGetBatNo = false;

        #region 属性

        /// <summary>
        /// 当前行数据
        /// </summary>
        public DataRow CurrentRow
        {
            // OnLoad reads the product number and mark from this row, and InitCondition reads the
            // default warehouse. If it is left null, both values stay empty and ButtonBeforeFind
            // filters on PRD_NO='' and PRD_MARK=''.
            get { return _drBill; }
            set
            {
                _drBill = value;
            }
        }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string CusNo
        {
            // When set, the warehouse picker is filtered to this customer, and GetWhereStr keeps
            // only rows with an empty warehouse or a warehouse carrying this CUS_NO.
            get { return _cusNo; }
            set { _cusNo = value; }
        }
        /// <summary>
        /// 料号字段列名称
        /// </summary>
        public string PrdNoFieldName
        {
            // An empty name makes OnLoad skip that value. A non-empty name must be a column of
            // CurrentRow, because it is read without the Contains check used for the warehouse
            // column.
            get { return _prdNoFieldName; }
            set { _prdNoFieldName = value; }
        }
        /// <summary>
        /// 特征字段列名称
        /// </summary>
        public string PrdMarkFieldName
        {
            get { return _prdMarkFieldName; }
            set { _prdMarkFieldName = value; }
        }
        /// <summary>
        /// 仓库字段列名称
        /// </summary>
        public string WhFieldName
        {
            get { return _whFieldName; }
            set { _whFieldName = value; }
        }
        /// <summary>
        /// 储位字段列名称
        /// </summary>
        public string ChuwFieldName
        {
            get { return _chuwFieldName; }
            set { _chuwFieldName = value; }
        }
        /// <summary>
        /// 是否取批号
        /// </summary>
        public bool IsGetBatNo
        {
            // When true, ButtonBeforeFind adds CW.BAT_NO<>'' and keeps only rows that have a batch
            // number.
            get { return _isGetBatNo; }
            set { _isGetBatNo = value; }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pgm"></param>
        /// <param name="formRights"></param>
        /// <param name="propertyHelper"></param>
        public CMQWinEditChuw(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
        {
            InitializeComponent();
            // Derives this form's own view key from the calling program, e.g. pgm "P1" gives
            // "P1_CMQWINEDITCHUW".
            this.ViewPGM = pgm + "_CMQWINEDITCHUW";
        }

        #region UI事件

        /// <summary>
        /// 窗体载入
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            this.Text = ResourceHelper.ResourceManager["INV.PRDT1_CW.TEXT"];
            // Product number and mark are read only here, so changes to CurrentRow after loading
            // do not reach ButtonBeforeFind.
            if (_drBill != null)
            {
                if (!string.IsNullOrEmpty(_prdNoFieldName))
                {
                    _prdNo = _drBill[_prdNoFieldName].ToString();
                }
                if (!string.IsNullOrEmpty(_prdMarkFieldName))
                {
                    _prdMark = _drBill[_prdMarkFieldName].ToString();
                }
            }

            this.ButtonAddVisiable = false;
            this.ButtonEditVisiable = false;
            this.MutiSelect = false;

            this.ConditonLayoutStyle = "TP";
            this.TLPanelColumnCount = 6;
            this.TLPanelRowCount = 5;

            // GetWhereStr reads WH_UP as a check box that only widens the WH filter; WH_UP's own
            // clause is blank.
            this.CondtionSet = "CW.WH=Q#WH1@A"
                 + "\nCW.WH_UP=B#@C"
                 + "\nCW.CHUW=Q#CW_WH@A"
                 + "\nCW.BAT_NO=Q#BAT_NO@A";

            this.CondtionBodyTableName = "PRDT1_CW";

            ConditionDisplay = "ROW_CHK\nWH\nCHUW\nBAT_NO\nLST_SFD\nQTY_WH\nQTY_WH_KY";

            this.ResourceID = "INV";

            // Settings are assigned before base.OnLoad so the base load already sees them.
            base.OnLoad(e);
        }

        #endregion

        #region 实现接口

        /// <summary>
        /// 初始化窗体中所有的条件。
        /// </summary>
        /// <param name="conditionType"></param>
        public override void InitCondition(ConditionType conditionType)
        {
            // Field names are matched case-sensitively here. Each case casts only the first
            // control and skips the wiring when it is not a CTextBox4Button; base.InitCondition
            // then runs for every field.
            switch (conditionType.FieldName)
            {
                case "WH":

                    CTextBox4Button wh = (conditionType.GetControl()[0] as CTextBox4Button);
                    if (wh != null)
                    {
                        if (!string.IsNullOrEmpty(_cusNo))
                        {
                            // Quotes are doubled so the value stays inside the filter literal,
                            // e.g. A'1 gives CUS_NO='A''1'.
                            wh.RowFilter = "CUS_NO='" + _cusNo.Replace("'", "''") + "'";
                        }
                        wh.Focus();
                        wh.Enter += new EventHandler(_txtWh_Enter);
                        wh.FormatString += new ConvertEventHandler(_txtWh_FormatString);
                        wh.Leave += new EventHandler(_txtWh_Leave);
                        // The default warehouse comes from the bill row only when that column
                        // exists.
                        if (_drBill != null && !string.IsNullOrEmpty(_whFieldName) && _drBill.Table.Columns.Contains(_whFieldName))
                        {
                            wh.Text = _drBill[_whFieldName].ToString();
                        }
                        // A BIL_WH_DETAIL value of "T" selects the WH_DETAIL query window, and any
                        // other value selects WH1. _txtWh_Enter repeats this choice on each entry.
                        if (CompHelper.Information.DRP_Prop["BIL_WH_DETAIL"].ToString() == "T")
                        {
                            wh.QueryWinID = "WH_DETAIL";
                        }
                        else
                        {
                            wh.QueryWinID = "WH1";
                        }
                    }

                    break;
                case "CHUW":

                    CTextBox4Button chuw = (conditionType.GetControl()[0] as CTextBox4Button);
                    if (chuw != null)
                    {
                        // The storage-location box starts disabled.
                        chuw.Enabled = false;
                        chuw.Enter += new EventHandler(_txtChuw_Enter);
                        chuw.FormatString += new ConvertEventHandler(_txtChuw_FormatString);
                        chuw.Leave += new EventHandler(_txtChuw_Leave);
                    }
                    break;
                case "BAT_NO":

                    CTextBox4Button batNo = (conditionType.GetControl()[0] as CTextBox4Button);
                    if (batNo != null)
                    {
                        batNo.FormatString += new ConvertEventHandler(_txtBatNo_FormatString);
                        batNo.Leave += new EventHandler(_txtBatNo_Leave);
                    }

                    break;
                default:
                    break;
            }
            base.InitCondition(conditionType);
        }

        /// <summary>
        /// 当条件控件进入时更改仓库查询窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _txtWh_Enter(object sender, EventArgs e)
        {
            CTextBox4Button txt = sender as CTextBox4Button;
            if (CompHelper.Information.DRP_Prop["BIL_WH_DETAIL"].ToString() == "T")
            {
                txt.QueryWinID = "WH_DETAIL";
            }
            else
            {
                txt.QueryWinID = "WH1";
            }
        }

        /// <summary>
        /// 格式化转换仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _txtWh_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("MY_WH").FormatString("NAME", e);
        }

        /// <summary>
        /// 仓库条件控件失去焦点时检查仓库是否有效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _txtWh_Leave(object sender, EventArgs e)
        {
            CTextBox4Button txt = sender as CTextBox4Button;
            // Only an actual change is handled. A non-empty warehouse missing from MY_WH shows a
            // hint and restores the old text. Any change, including clearing or that revert, also
            // empties the storage location, since the location is validated against the warehouse.
            if (txt.OldText != txt.Text)
            {
                if (!string.IsNullOrEmpty(txt.Text))
                {
                    DataRow dr = this.DataAssistant.LocalDataAssistant("MY_WH").Find(new object[] { txt.Text });
                    if (dr == null)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.WHNOEXITST"]);
                        txt.Text = txt.OldText;
                    }
                }
                CTextBox4Button txtChuw = GetConditionControl("CHUW")[0] as CTextBox4Button;
                txtChuw.Text = string.Empty;
            }
        }

        /// <summary>
        /// 当储位控件进入时检查是否已经选择料号,应将仓库数据传入储位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _txtChuw_Enter(object sender, EventArgs e)
        {
            // Hands the picker setup the product number read in OnLoad and the warehouse text
            // currently entered.
            CommonHelper.SetChuwColumnEnter(sender as CTextBox4Button, this._prdNo, GetConditionControl("WH")[0].Text);
        }

        /// <summary>
        /// 格式化储位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _txtChuw_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("CW_WH").FormatString("NAME", e);
        }

        /// <summary>
        /// 储位条件控件失去焦点时检查储位是否有效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _txtChuw_Leave(object sender, EventArgs e)
        {
            CTextBox4Button txt = sender as CTextBox4Button;
            // A changed, non-empty location that IsExistsChuw rejects for this product and
            // warehouse goes back to its old text. ReadOnly is cleared on every leave.
            if (txt.OldText != txt.Text && !string.IsNullOrEmpty(txt.Text))
            {
                if (!CommonHelper.IsExistsChuw(this._prdNo, GetConditionControl("WH")[0].Text, txt.Text))
                {
                    txt.Text = txt.OldText;
                }
            }
            txt.ReadOnly = false;
        }

        /// <summary>
        /// 格式化批号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _txtBatNo_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("BAT_NO").FormatString("NAME", e);
        }

        /// <summary>
        /// 批号控件失去焦点时检查批号是否有效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _txtBatNo_Leave(object sender, EventArgs e)
        {
            CTextBox4Button txt = sender as CTextBox4Button;
            // Only a changed, non-empty batch number is checked against the BAT_NO local data, and
            // the batch-not-found hint is passed along.
            if (txt.OldText != txt.Text && !string.IsNullOrEmpty(txt.Text))
            {
                this.DataAssistant.LocalDataAssistant("BAT_NO").IsExists(sender, new object[] { txt.Text }, ResourceHelper.ResourceManager["COMMON.HINT.BATNONOTEXIST"]);
            }
        }

        /// <summary>
        /// 刷新表格前重填sql语句中的条件部分
        /// </summary>
        /// <returns></returns>
        public override bool ButtonBeforeFind()
        {
            // This clause is rebuilt on every search. Product and mark always filter by equality,
            // so product A1 with no mark gives where CW.PRD_NO='A1' and CW.PRD_MARK='', and only
            // rows with an empty mark match.
            string whereSentence = "where CW.PRD_NO='" + _prdNo.Replace("'", "''") + "' and CW.PRD_MARK='" + _prdMark.Replace("'", "''") + "'";
            if (this._isGetBatNo)
            {
                whereSentence = whereSentence + " and CW.BAT_NO<>''";
            }

            // The aliases P and MW match the PRDT and MY_WH joins in the body below, so whatever
            // these calls append to whereSentence can refer to them.
            CommonHelper.SetGroupSqlWhere("P", true, ref whereSentence);
            CommonHelper.SetGroupSqlWhere("MW", true, ref whereSentence);

            // The base expression is QTY + QTY_ON_PRC + QTY_ON_WAY - QTY_ON_RSV - QTY_ON_ODR, with
            // nulls as 0. The parenthesis is left open so the optional terms can be appended
            // before it is closed.
            string qty_WH_KY = ",(isnull(CW.QTY,0)+isnull(CW.QTY_ON_PRC,0)+isnull(CW.QTY_ON_WAY,0)-isnull(CW.QTY_ON_RSV,0)-isnull(CW.QTY_ON_ODR,0)";
            if (!string.IsNullOrEmpty(CompHelper.Information.CompanyInfo.KCQTYQL_BIL))
            {
                // The setting is split on semicolons and matched by whole token, so each exact
                // code adds or subtracts one column. For example, "Q3;WX" appends
                // -isnull(CW.QTY_Q3,0)+isnull(CW.QTY_WX,0). Unknown codes are ignored, and a
                // repeated code still adds its term only once.
                List<string> kcqtyql = new List<string>(CompHelper.Information.CompanyInfo.KCQTYQL_BIL.Split(new char[] { ';' }));
                if (kcqtyql.Contains("Q2"))
                {
                    qty_WH_KY += "+isnull(CW.QTY_Q2_YL,0)";
                }
                
                if (kcqtyql.Contains("Q3"))
                {
                    qty_WH_KY += "-isnull(CW.QTY_Q3,0)";
                }
                               
                if (kcqtyql.Contains("SQC"))
                {
                    qty_WH_KY += "-isnull(CW.QTY_SQC,0)";
                }
                               
                if (kcqtyql.Contains("SQR"))
                {
                    qty_WH_KY += "+isnull(CW.QTY_SQR,0)";
                }
                               
                if (kcqtyql.Contains("SW"))
                {
                    qty_WH_KY += "-isnull(CW.QTY_SW,0)";
                }
                               
                if (kcqtyql.Contains("WS"))
                {
                    qty_WH_KY += "-isnull(CW.QTY_WS_KC,0)";
                }
                               
                if (kcqtyql.Contains("WX"))
                {
                    qty_WH_KY += "+isnull(CW.QTY_WX,0)";
                }
            }
            // Closes the expression opened above. QTY_WH is QTY minus QTY_OUT, so 80 and 20 give
            // 60.
            qty_WH_KY += ") as QTY_WH_KY";
            this.ConditionBody = "select CW.PRD_NO,CW.PRD_MARK,CW.WH,CW.CHUW,CW.BAT_NO,CW.LST_SFD,(isnull(CW.QTY,0)-isnull(CW.QTY_OUT,0)) as QTY_WH" + qty_WH_KY + Environment.NewLine
                + " from PRDT1_CW CW" + Environment.NewLine
                + " left join PRDT P on P.PRD_NO=CW.PRD_NO" + Environment.NewLine
                + " left join MY_WH MW on MW.WH=CW.WH";
            this.ConditionWhere = whereSentence;
            this.CondtionBodyTableName = "PRDT1_CW";
            // Body, where clause and table are all replaced before the base search runs, so a
            // change to IsGetBatNo or the company settings applies from the next search.
            return base.ButtonBeforeFind();
        }
        /// <summary>
        /// 利用程式控制查询条件,并自定义WhereStr的值
        /// </summary>
        /// <param name="conditionType"></param>
        /// <returns></returns>
        public override bool GetWhereStr(ConditionType conditionType)
        {
            // done becomes true for WH when its control is a CTextBox4Button, even if the text is
            // empty, and for WH_UP; every other field returns false.
            bool done = false;
            Control[] ctls = conditionType.GetControl();
            if (ctls.Length > 0)
            {
                switch (conditionType.FieldName)
                {
                    case "WH":
                        CTextBox4Button wh = ctls[0] as CTextBox4Button;
                        if (wh != null)
                        {
                            if (!string.IsNullOrEmpty(wh.Text))
                            {
                                // 查找仓库及下级仓库
                                conditionType.WhereStr += " and (CW.WH = '" + wh.Text.Replace("'", "''") + "'";
                                Control[] ctlsWhUp = GetConditionControl("WH_UP");
                                if (ctlsWhUp != null && ctlsWhUp.Length > 0)
                                {
                                    CCheckBox chkWhUp = ctlsWhUp[0] as CCheckBox;
                                    if (chkWhUp != null && chkWhUp.Checked == true)
                                    {
                                        conditionType.WhereStr += " or CW.WH in (select WH_DW from MY_W_CHK where WH_UP='" + wh.Text.Replace("'", "''") + "')";
                                    }
                                }
                                conditionType.WhereStr += ")";
                            }
                            // The customer and user limits apply even when no warehouse is
                            // entered, and both still let rows with an empty warehouse through.
                            if (!string.IsNullOrEmpty(_cusNo))
                            {
                                conditionType.WhereStr += " and (CW.WH='' or CW.WH in (select WH from MY_WH where CUS_NO='" + _cusNo.Replace("'", "''") + "'))";
                            }
                            if (CommonHelper.HasFxSpcPswd(LoginUserHelper.USERID, true))
                            {
                                //有方向特规性密码的只能看属于他授权仓库里的东西
                                conditionType.WhereStr += " and (CW.WH='' or CW.WH in (select WH from dbo.fn_GetMy_Wh('" + LoginUserHelper.USERID.Replace("'", "''") + "')))";
                            }
                            done = true;
                        }
                        break;
                    case "WH_UP":
                        // WH_UP gets a blank clause and counts as handled, since its effect is
                        // already inside the WH clause.
                        conditionType.WhereStr = " ";
                        done = true;
                        break;
                    case "CHUW":
                    case "BAT_NO":
                        CTextBox4Button ctrl = ctls[0] as CTextBox4Button;
                        if (ctrl != null)
                        {
                            // Appends an equality test on the CW column of the same name, even
                            // when the text is empty, and leaves done false.
                            conditionType.WhereStr += " and CW." + conditionType.FieldName + "='" + ctrl.Text.Replace("'", "''") + "'";
                        }
                        break;
                    default: break;
                }
            }
            return done;
        }
        #endregion
    }
}
