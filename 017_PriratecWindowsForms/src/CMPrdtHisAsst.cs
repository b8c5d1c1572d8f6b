/*
 * Shows an item's past receiving and issuing document lines in two read-only grids, one per tab.
 * The filter properties are backed directly by the condition text boxes, so a caller can set them
 * and the user can edit them. GetData runs from the query button or the UpdateData override. It
 * sends the filter texts to a remote "Prdt.rem" call, binds table PRD_HIS_I to the receiving grid
 * and PRD_HIS_O to the issuing grid, and picks the tab by IS_IN. Each grid's AfterRefresh hooks
 * code-to-name lookups onto its columns and sets column widths. A permission row under control id
 * ASSTHISPRICE is read both on load and on every query.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.CommonVar;

using Priratec.Global;
using Priratec.Design;
using Priratec.Design.Controls;
using Priratec.Design.Windows;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CMPrdtHisAsst ，所需输入参数：
    ///     PRD_NO 料号
    ///     CUR_BIL_ID  当前单据
    ///     BIL_ID 查询的单据ID
    ///     SPC_ID  查询的单据特征，从单据维护方法中传入。
    /// </summary>
    public class CMPrdtHisAsst : CAssistantForm, IDesDesign
    {
        CHBKEY _chbkey;

        #region 控件

        private System.ComponentModel.IContainer components;
        private CPanel panCondition;
        private TableLayoutPanel tableLayoutPanel1;
        private CLabel lblPRD_NO;
        private CTextBox4Button txtPRD_NO;
        private CLabel lblWH;
        private CTextBox4Button txtWH;
        private CLabel lblPRDT_LIST;
        private CButtonXP btnSubmit;
        private CMagicTabControl tabMain;
        private CMagicTabPage tpHisIn;
        private CDataGrid gridIn;
        private CMagicTabPage tbHisOut;
        private CDataGrid gridOut;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CTextBox4Button txtCusNo;
        private CTextBox4Button txtCurId;
        private CLabel cLabel3;
        private CTextBox txtPrdMark;
        private CTextBox4Button txtBilType;

        #endregion

        #region 自有属性

        /// <summary>
        /// Chooses which tab GetData leaves selected: true gives the receiving tab (index 0), false
        /// gives the issuing tab (index 1). It defaults to false, so the issuing tab shows unless
        /// the caller sets it.
        /// </summary>
        private bool _isIn;

        /// <summary>
        /// Exchange rate kept between openings of the currency dialog. It starts at 1, and 1 is
        /// treated as "no rate picked", so the dialog gets no preset until a rate has been chosen.
        /// It is not sent with the query.
        /// </summary>
        decimal _excRto = 1;
        /// <summary>
        /// Document date as text. When it is non-empty it must parse with Convert.ToDateTime,
        /// because the currency dialog uses it as the rate date.
        /// </summary>
        private string _bilDD;

        /// <summary>
        /// Current document id, used only in the filter of the document-type picker, to find the
        /// user's own type rows.
        /// </summary>
        private string _curBilId = "";
        /// <summary>
        /// Id of the documents being queried. It is the first key part of every BIL_SPC name lookup
        /// and the BIL_ID filter of the type picker.
        /// </summary>
        private string _billId = "";
        /// <summary>
        /// Second key part of the BIL_SPC name lookups, after BIL_ID and before the type code.
        /// </summary>
        private string _spcId = "";


        public bool IS_IN
        {
            set
            {
                this._isIn = value;
            }
            get
            {
                return this._isIn;
            }
        }

        [DefaultValue("")]
        public string CUR_BIL_ID//当前单据
        {
            set
            {
                this._curBilId = value;
            }
            get
            {
                return this._curBilId;
            }
        }

        [DefaultValue("")]
        public string BIL_ID//查询的单据ID
        {
            set
            {
                this._billId = value;
            }
            get
            {
                return this._billId;
            }
        }

        [DefaultValue("")]
        public string SPC_ID//查询的单据特征
        {
            set
            {
                this._spcId = value;
            }
            get
            {
                return this._spcId;
            }
        }

        /// <summary>
        /// Backed by the item text box rather than a field, so a value set by the caller shows in
        /// the box and a user edit changes what GetData sends. Unless the filters are locked,
        /// GetData does nothing while this is empty.
        /// </summary>
        [DefaultValue("")]
        public string PRD_NO//料号
        {
            set
            {
                txtPRD_NO.Text = value;
            }
            get
            {
                return txtPRD_NO.Text;
            }
        }

        /// <summary>
        /// Like PRD_NO, this and the following filters live only in their text boxes; an empty box
        /// is sent as an empty string.
        /// </summary>
        [DefaultValue("")]
        public string CUS_NO//客户编码
        {
            set
            {
                txtCusNo.Text = value;
            }
            get
            {
                return txtCusNo.Text;
            }
        }

        [DefaultValue("")]
        public string CUR_ID//币种
        {
            set
            {
                txtCurId.Text = value;
            }
            get
            {
                return txtCurId.Text;
            }
        }

        /// <summary>
        /// Plain text box with no picker and no name lookup, so the text is sent exactly as typed.
        /// </summary>
        [DefaultValue("")]
        public string PRD_MARK//特征码
        {
            set
            {
                txtPrdMark.Text = value;
            }
            get
            {
                return txtPrdMark.Text;
            }
        }

        [DefaultValue("")]
        public string WH//仓库
        {
            set
            {
                txtWH.Text = value;
            }
            get
            {
                return txtWH.Text;
            }
        }

        [DefaultValue("")]
        public string BIL_TYPE//单据形态
        {
            set
            {
                txtBilType.Text = value;
            }
            get
            {
                return txtBilType.Text;
            }
        }

        /// <summary>
        /// Used only as the rate date in the currency dialog; it is not a query filter.
        /// </summary>
        [DefaultValue("")]
        public string BIL_DD//单据日期
        {
            set
            {
                _bilDD = value;
            }
            get
            {
                return _bilDD;
            }
        }

        private decimal ExcRto//汇率
        {
            set {
                _excRto = value;
            }
            get {
                return _excRto;
            }
        }

        #endregion

        public CMPrdtHisAsst()
        {
            InitializeComponent();

            // The panel title comes from the resource key for the price history text.
            this.Title = Priratec.Global.ResourceHelper.ResourceManager["SYS.CST_STD.PRICE_HIS"];
        }

        #region IDesDesign 成员

        public void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus)
        {
        }

        /// <summary>
        /// Returns the grid on the selected tab; any index other than 1 falls back to the receiving
        /// grid. During Load the index is still the designer's 0 unless GetData has already
        /// switched tabs, so the view layout applied there goes to the grid chosen here.
        /// </summary>
        public Control GetContainer()
        {
            CDataGrid dataContainer = gridIn;
            if (tabMain.SelectedIndex == 0)
            {
                dataContainer = gridIn;
            }
            else if (tabMain.SelectedIndex == 1)
            {
                dataContainer = gridOut;
            }

            return dataContainer;
        }

        /// <summary>
        /// Uses the same tab-to-grid choice as GetContainer and converts that grid into a design
        /// container.
        /// </summary>
        public DesContainerControl GetDesignView()
        {
            CDataGrid dataContainer = gridIn;
            if (tabMain.SelectedIndex == 0)
            {
                dataContainer = gridIn;
            }
            else if (tabMain.SelectedIndex == 1)
            {
                dataContainer = gridOut;
            }

            return DesManagement.ConvertFromDataGrid(dataContainer);
        }

        #endregion

        #region 事件

        /// <summary>
        /// 查询
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // This button is disabled under the locked "F" setting, so this handler only runs
            // while the filters are editable.
            GetData();
        }
        /// <summary>
        /// 加载
        /// </summary>
        private void CMPrdtHisAsst_Load(object sender, EventArgs e)
        {
            //使用后台公式设计器
            IDesDesign designer = this;
            if (designer != null)
            {
                // Applies the stored "PrdtHisAsst" view layout to the grid that GetContainer
                // picks.
                Control control = designer.GetContainer();
                ViewHelper.ImplementView("PrdtHisAsst", control, null);
            }

            //密码特征中，FX_SPC_PSWD    ASSTHISPRICE
            //特征码"T"时，完全开放权限。
            //特征码"F"时，使用默认查询条件。
            DataRow[] drTF = ((CBaseKEY)this.ParentKey).InitDataSet.Tables["FX_SPC_PSWD"].Select("CTRL_ID='ASSTHISPRICE'");

            // The rows come from the FX_SPC_PSWD table of the parent's init data. ParentKey must
            // be a CBaseKEY holding that table, or the cast or the Select call throws. Only the
            // first matching row counts. With no row, or any value other than "F", the filters
            // stay editable.
            if (drTF != null && drTF.Length > 0)
            {
                if (drTF[0]["SPC_ID"].ToString() == "F")
                {
                    // "F" disables every filter box and the query button, so only the values the
                    // caller passed in stay in the boxes.
                    this.txtCusNo.Enabled = false;
                    this.txtWH.Enabled = false;
                    this.txtCurId.Enabled = false;
                    this.txtBilType.Enabled = false;
                    this.txtPRD_NO.Enabled = false;
                    this.txtPrdMark.Enabled = false;
                    this.btnSubmit.Enabled = false;
                }
            }   
        }
        #endregion

        /// <summary>
        /// Refresh hook of the base assistant form. It runs the same query as the button.
        /// </summary>
        protected override void UpdateData()
        {
            GetData();
        }
        /// <summary>
        /// Validates the permission setting and the item code, queries both histories in one remote
        /// call, binds each grid to its own table, then selects the tab.
        /// </summary>
        public void GetData()
        {
            //特征码"T"时，完全开放权限，查询界面开启，查询结果开启。
            //特征码"F"时，使用默认查询条件。查询界面关闭，查询结果开启。
            DataRow[] drTF = ((CBaseKEY)this.ParentKey).InitDataSet.Tables["FX_SPC_PSWD"].Select("CTRL_ID='ASSTHISPRICE'");
            if (drTF != null && drTF.Length > 0)
            {
                // Under "F" the query runs with the filters the caller set; without an item code
                // this method only picks the tab from IS_IN and returns before querying.
                if (drTF[0]["SPC_ID"].ToString() == "F")
                {
                    if (IS_IN == true)
                    {
                        tabMain.SelectedIndex = 0;//入库
                    }
                    else
                    {
                        tabMain.SelectedIndex = 1;//出库
                    }
                    if (string.IsNullOrEmpty(PRD_NO))
                        return;
                }
                else
                {
                    // With editable filters, an empty item code skips the query. All other filters
                    // may be empty.
                    if (string.IsNullOrEmpty(PRD_NO))
                        return;
                }
            }
            else
            {
                // The same item-code requirement applies when no permission row exists.
                if (string.IsNullOrEmpty(PRD_NO))
                    return;
            }

            PriratecDataSet dsResult = new PriratecDataSet();
            Dictionary<string, object> dicParams = new Dictionary<string, object>();
            // The "T" flag plus the six filter texts make up the whole request. Empty boxes are
            // sent as empty strings rather than left out.
            dicParams.Add("GET_PRDT_HISPRICE", "T");
            dicParams.Add("CUS_NO", this.CUS_NO);
            dicParams.Add("CUR_ID", this.CUR_ID);
            dicParams.Add("PRD_NO", this.PRD_NO);
            dicParams.Add("PRD_MARK", this.PRD_MARK);
            dicParams.Add("WH", this.WH);
            dicParams.Add("BIL_TYPE", this.BIL_TYPE);

            // The result must contain PRD_HIS_I and PRD_HIS_O, the two tables the grids are bound
            // to below.
            dsResult = CDataSetDataManager.GetDataSet("Prdt.rem", dicParams);

            // Both tables pass through the item-mark report helper before either grid is refreshed
            // with them.
            PMarkHelper.CreatePMarkForReport(dsResult.Tables["PRD_HIS_I"]);
            PMarkHelper.CreatePMarkForReport(dsResult.Tables["PRD_HIS_O"]);

            // DataMember is set before each refresh, so each grid binds its own table of the
            // shared result set.
            gridIn.DataMember = "PRD_HIS_I";
            gridIn.RefreshDBGrid(dsResult);

            gridOut.DataMember = "PRD_HIS_O";
            gridOut.RefreshDBGrid(dsResult);

            // The tab is chosen last, so the user sees receiving history when IS_IN is true and
            // issuing history otherwise.
            if (IS_IN == true)
            {
                tabMain.SelectedIndex = 0;//入库
            }
            else
            {
                tabMain.SelectedIndex = 1;//出库
            }
        }

        //汇率
        private void txtCurId_ButtonClick(object sender, EventArgs e)
        {
            // The button opens the currency dialog rather than a lookup window. The dialog is
            // preset with the box's code, the document date (or the current time when BIL_DD is
            // empty) and the issuing rate type.
            CMCurrencyEdit frmCurrencyEdit = new CMCurrencyEdit();
            frmCurrencyEdit.CUR_ID = txtCurId.Text;
                                   
            DateTime dtTmp = !string.IsNullOrEmpty(this.BIL_DD) ? Convert.ToDateTime(this.BIL_DD) : DateTime.Now;
            frmCurrencyEdit.CUR_DATE = dtTmp;

            frmCurrencyEdit.EXC_TYPE = CMCurrencyEdit.ExcType.OUT;

            // A rate of 1 is never passed, so the dialog keeps its own default. For example, after
            // 7.1 was picked once, 7.1 is passed back on the next opening.
            if (this.ExcRto != 1)
            {
                frmCurrencyEdit.EXC_RTO_O = this.ExcRto;
            }

            // Only OK writes back. Cancelling keeps both the currency code and the stored rate.
            if (frmCurrencyEdit.ShowDialog() == DialogResult.OK)
            {
                txtCurId.Text = frmCurrencyEdit.CUR_ID;
                this.ExcRto = frmCurrencyEdit.EXC_RTO_O;
            }                
        }

        /// <summary>
        /// Shows the type name instead of the code, found in local BIL_SPC data by BIL_ID, SPC_ID
        /// and the code. With an empty box, no matching row or no NAME column, the code shows
        /// unchanged.
        /// </summary>
        private void txtBilType_FormatString(object sender, ConvertEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtBilType.Text))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("BIL_SPC");
                DataRow curRow = dataAssistant.Find(new object[] { this.BIL_ID, this.SPC_ID, e.Value.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.Value = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Same display rule for the item box, keyed by item code alone in the local PRDT data.
        /// </summary>
        private void txtPRD_NO_FormatString(object sender, ConvertEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtPRD_NO.Text))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("PRDT");
                DataRow curRow = dataAssistant.Find(new object[] { e.Value.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.Value = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Same display rule for the warehouse box, using the local MY_WH data.
        /// </summary>
        private void txtWH_FormatString(object sender, ConvertEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtWH.Text))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("MY_WH");
                DataRow curRow = dataAssistant.Find(new object[] { e.Value.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.Value = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Same display rule for the customer box, using the local CUST data.
        /// </summary>
        private void txtCusNo_FormatString(object sender, ConvertEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtCusNo.Text))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("CUST");
                DataRow curRow = dataAssistant.Find(new object[] { e.Value.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.Value = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the type picker's filter each time the box gets focus, so the current BIL_ID,
        /// CUR_BIL_ID and login user are always used.
        /// </summary>
        private void txtBilType_Enter(object sender, EventArgs e)
        {
            //通过单据ID类型查询相关维护的单据类型
            string bilId = (this.BIL_ID ?? "").Replace("'", "''");
            // Single quotes are doubled before the values are placed inside quoted SQL literals,
            // and null becomes empty.
            string userId = (LoginUserHelper.USERID ?? "").Replace("'", "''");
            string curBilId = (CUR_BIL_ID ?? "").Replace("'", "''");
            // Types must belong to BIL_ID. If the user has any BIL_TYPE rows for the current
            // document, only codes listed there (matched against BIL_SPC.SPC_NO) are allowed;
            // otherwise every type is allowed. For example, a user with rows for types A and B
            // sees only A and B, while a user with no rows sees all types.
            string sqlWhere = "((BIL_ID='" + bilId + "') And "
                + "( (Not Exists(Select BIL_TYPE.USR From BIL_TYPE Where BIL_TYPE.USR='" + userId + "' And BIL_TYPE.BIL_ID='" + curBilId + "')) Or "
                + "Exists(Select BIL_TYPE.BIL_TYPE From BIL_TYPE Where BIL_TYPE.USR='" + userId + "' And BIL_TYPE.BIL_ID='" + curBilId + "' And BIL_TYPE.BIL_TYPE=BIL_SPC.SPC_NO)) ) ";

            this.txtBilType.SQLWhere = sqlWhere;
        }
        /// <summary>
        /// Styles the receiving grid after each refresh in this order: fitted widths, name lookups
        /// on the code columns, the item-mark column style, then fixed widths.
        /// </summary>
        private void gridIn_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid tmpGrid = sender as CDataGrid;
            CommonHelper.FormatColumnWidthForDG(tmpGrid);

            // Each named column must exist in the table style as a CGridTextBoxColumn. The names
            // match the grid's DisplayFields.
            CGridTextBoxColumn tempPrdNoColumnStyle = (CGridTextBoxColumn)tmpGrid.DBGridTableStyle.GridColumnStyles["PRD_NO"];
            tempPrdNoColumnStyle.FormatText += new FormatTextEventHandler(this._prdNoColumnStyle_FormatText);

            CGridTextBoxColumn tempCusNoColumnStyle = (CGridTextBoxColumn)tmpGrid.DBGridTableStyle.GridColumnStyles["CUS_NO"];
            tempCusNoColumnStyle.FormatText += new FormatTextEventHandler(this._cusNoColumnStyle_FormatText);

            CGridTextBoxColumn tempWhColumnStyle = (CGridTextBoxColumn)tmpGrid.DBGridTableStyle.GridColumnStyles["WH"];
            tempWhColumnStyle.FormatText += new FormatTextEventHandler(this._whColumnStyle_FormatText);

            CGridTextBoxColumn tempBilTypeStyle = (CGridTextBoxColumn)tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_TYPE"];
            tempBilTypeStyle.FormatText += new FormatTextEventHandler(this._bilTypeColumnStyle_FormatText);

            //设置特征码类型
            PMarkHelper.SetPMarkColumnStyleForGrid(tmpGrid);

            // The fixed widths come after FormatColumnWidthForDG, so they replace the fitted ones:
            // 80 for the date, document number and BIL_TYPE1 columns, and 50 for the rest.
            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_DD"].Width = 80;
            tmpGrid.DBGridTableStyle.GridColumnStyles["CUR_ID"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["UPN"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["QTY"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["DIS_CNT"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["UNIT"].Width = 50;

            tmpGrid.DBGridTableStyle.GridColumnStyles["CUS_NO"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["PRD_NO"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["WH"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["QTY1"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["UPN1"].Width = 50;

            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_TYPE"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_NO"].Width = 80;
            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_ID"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_ITM"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_TYPE1"].Width = 80;

        }

        /// <summary>
        /// Grid version of the type-name lookup. The cell's code stays as ValueMember, and only
        /// DisplayMember gets the name. Missing rows or a missing NAME column leave the code shown.
        /// </summary>
        private void _bilTypeColumnStyle_FormatText(object sender, FormatTextArgs e)
        {
            if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("BIL_SPC");
                DataRow curRow = dataAssistant.Find(new object[] { this.BIL_ID, this.SPC_ID, e.ValueMember.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.DisplayMember = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Warehouse code to name through the local MY_WH data, with the same fallback to the code.
        /// </summary>
        private void _whColumnStyle_FormatText(object sender, FormatTextArgs e)
        {
            if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("MY_WH");
                DataRow curRow = dataAssistant.Find(new object[] { e.ValueMember.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.DisplayMember = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Customer code to name through the local CUST data, with the same fallback.
        /// </summary>
        private void _cusNoColumnStyle_FormatText(object sender, FormatTextArgs e)
        {
            if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("CUST");
                DataRow curRow = dataAssistant.Find(new object[] { e.ValueMember.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.DisplayMember = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Item code to name through the local PRDT data, with the same fallback.
        /// </summary>
        private void _prdNoColumnStyle_FormatText(object sender, FormatTextArgs e)
        {
            if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("PRDT");
                DataRow curRow = dataAssistant.Find(new object[] { e.ValueMember.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.DisplayMember = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Lets the item-mark helper add its fields to the grid when the grid loads custom fields.
        /// </summary>
        private void gridIn_LoadCustomFields(object sender, EventArgs e)
        {
            PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
        }


        private void gridOut_LoadCustomFields(object sender, EventArgs e)
        {
            PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
        }

        /// <summary>
        /// Same styling as the receiving grid, but through its own set of handlers, so any change
        /// to columns or widths must be made in both methods.
        /// </summary>
        private void gridOut_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid tmpGrid = sender as CDataGrid;
            CommonHelper.FormatColumnWidthForDG(tmpGrid);

            CGridTextBoxColumn tempPrdNoColumnStyle = (CGridTextBoxColumn)tmpGrid.DBGridTableStyle.GridColumnStyles["PRD_NO"];
            tempPrdNoColumnStyle.FormatText += new FormatTextEventHandler(this._prdNoColumnStyle1_FormatText);

            CGridTextBoxColumn tempCusNoColumnStyle = (CGridTextBoxColumn)tmpGrid.DBGridTableStyle.GridColumnStyles["CUS_NO"];
            tempCusNoColumnStyle.FormatText += new FormatTextEventHandler(this._cusNoColumnStyle1_FormatText);

            CGridTextBoxColumn tempWhColumnStyle = (CGridTextBoxColumn)tmpGrid.DBGridTableStyle.GridColumnStyles["WH"];
            tempWhColumnStyle.FormatText += new FormatTextEventHandler(this._whColumnStyle1_FormatText);

            CGridTextBoxColumn tempBilTypeStyle = (CGridTextBoxColumn)tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_TYPE"];
            tempBilTypeStyle.FormatText += new FormatTextEventHandler(this._bilTypeColumnStyle1_FormatText);

            //设置特征码类型
            PMarkHelper.SetPMarkColumnStyleForGrid(tmpGrid);

            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_DD"].Width = 80;
            tmpGrid.DBGridTableStyle.GridColumnStyles["CUR_ID"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["UPN"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["QTY"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["DIS_CNT"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["UNIT"].Width = 50;

            tmpGrid.DBGridTableStyle.GridColumnStyles["CUS_NO"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["PRD_NO"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["WH"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["QTY1"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["UPN1"].Width = 50;

            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_TYPE"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_NO"].Width = 80;
            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_ID"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_ITM"].Width = 50;
            tmpGrid.DBGridTableStyle.GridColumnStyles["BIL_TYPE1"].Width = 80;
        }

        /// <summary>
        /// Issuing-grid copy of the type-name lookup, keyed by BIL_ID, SPC_ID and the cell code.
        /// </summary>
        private void _bilTypeColumnStyle1_FormatText(object sender, FormatTextArgs e)
        {
            if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("BIL_SPC");
                DataRow curRow = dataAssistant.Find(new object[] { this.BIL_ID, this.SPC_ID, e.ValueMember.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.DisplayMember = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Issuing-grid copy of the warehouse-name lookup.
        /// </summary>
        private void _whColumnStyle1_FormatText(object sender, FormatTextArgs e)
        {
            if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("MY_WH");
                DataRow curRow = dataAssistant.Find(new object[] { e.ValueMember.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.DisplayMember = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Issuing-grid copy of the customer-name lookup.
        /// </summary>
        private void _cusNoColumnStyle1_FormatText(object sender, FormatTextArgs e)
        {
            if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("CUST");
                DataRow curRow = dataAssistant.Find(new object[] { e.ValueMember.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.DisplayMember = curRow["NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Issuing-grid copy of the item-name lookup.
        /// </summary>
        private void _prdNoColumnStyle1_FormatText(object sender, FormatTextArgs e)
        {
            if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
            {
                DataAssistant da = new DataAssistant();
                LocalDataAssistant dataAssistant = da.LocalDataAssistant("PRDT");
                DataRow curRow = dataAssistant.Find(new object[] { e.ValueMember.ToString() });
                if (curRow != null)
                {
                    if (curRow.Table.Columns.Contains("NAME"))
                    {
                        e.DisplayMember = curRow["NAME"].ToString();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Builds the condition table (labels, pickers and the query button in columns 0 to 8)
        /// above the two-tab grid area. Each grid is bound to its result table name, shows the same
        /// DisplayFields and hides ITM. All handlers are wired here; text, sizes and positions come
        /// from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPrdtHisAsst));
            this.panCondition = new CPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.txtCusNo = new CTextBox4Button();
            this.cLabel1 = new CLabel();
            this.lblPRDT_LIST = new CLabel();
            this.txtCurId = new CTextBox4Button();
            this.txtWH = new CTextBox4Button();
            this.lblWH = new CLabel();
            this.txtPRD_NO = new CTextBox4Button();
            this.lblPRD_NO = new CLabel();
            this.cLabel2 = new CLabel();
            this.cLabel3 = new CLabel();
            this.txtPrdMark = new CTextBox();
            this.txtBilType = new CTextBox4Button();
            this.btnSubmit = new CButtonXP();
            this.tabMain = new CMagicTabControl();
            this.tpHisIn = new CMagicTabPage();
            this.gridIn = new CDataGrid();
            this.tbHisOut = new CMagicTabPage();
            this.gridOut = new CDataGrid();
            this.palMain.SuspendLayout();
            this.panCondition.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tpHisIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridIn)).BeginInit();
            this.tbHisOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOut)).BeginInit();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.tabMain);
            this.palMain.Controls.Add(this.panCondition);
            resources.ApplyResources(this.palMain, "palMain");
            // 
            // panCondition
            // 
            this.panCondition.BackColor = Color.FromArgb(241, 241, 241);
            this.panCondition.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panCondition, "panCondition");
            this.panCondition.Name = "panCondition";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtCusNo, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPRDT_LIST, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtCurId, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtWH, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblWH, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPRD_NO, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPRD_NO, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdMark, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtBilType, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSubmit, 8, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtCusNo
            // 
            this.txtCusNo.BackColor = SystemColors.Window;
            this.txtCusNo.BilNo = null;
            this.txtCusNo.BlankSearchType = default(EBlankSearchType);
            this.txtCusNo.BorderStyle = BorderStyle.None;
            this.txtCusNo.ButtonBackColor = Color.IndianRed;
            this.txtCusNo.ButtonForeColor = SystemColors.ControlText;
            this.txtCusNo.ConditionType = default(EConditionType);
            this.txtCusNo.CustomLocalDataJoin = null;
            this.txtCusNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusNo, "txtCusNo");
            this.txtCusNo.Name = "txtCusNo";
            this.txtCusNo.QueryWinID = "CUST_ALL";
            this.txtCusNo.SearchCaseSensitive = false;
            this.txtCusNo.TabStop = false;
            this.txtCusNo.FormatString += new ConvertEventHandler(this.txtCusNo_FormatString);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // lblPRDT_LIST
            // 
            resources.ApplyResources(this.lblPRDT_LIST, "lblPRDT_LIST");
            this.lblPRDT_LIST.BorderColor = Color.Empty;
            this.lblPRDT_LIST.Name = "lblPRDT_LIST";
            this.lblPRDT_LIST.UseCompatibleTextRendering = true;
            // 
            // txtCurId
            // 
            this.txtCurId.BackColor = SystemColors.Window;
            this.txtCurId.BilNo = null;
            this.txtCurId.BlankSearchType = default(EBlankSearchType);
            this.txtCurId.BorderStyle = BorderStyle.None;
            this.txtCurId.ButtonBackColor = Color.IndianRed;
            this.txtCurId.ButtonForeColor = SystemColors.ControlText;
            this.txtCurId.ConditionType = default(EConditionType);
            this.txtCurId.CustomLocalDataJoin = null;
            this.txtCurId.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCurId, "txtCurId");
            this.txtCurId.Name = "txtCurId";
            this.txtCurId.QueryWinID = " ";
            this.txtCurId.SearchCaseSensitive = false;
            this.txtCurId.TabStop = false;
            this.txtCurId.ButtonClick += new EventHandler(this.txtCurId_ButtonClick);
            // 
            // txtWH
            // 
            this.txtWH.BackColor = SystemColors.Window;
            this.txtWH.BilNo = null;
            this.txtWH.BlankSearchType = default(EBlankSearchType);
            this.txtWH.BorderStyle = BorderStyle.None;
            this.txtWH.ButtonBackColor = Color.IndianRed;
            this.txtWH.ButtonForeColor = SystemColors.ControlText;
            this.txtWH.ConditionType = default(EConditionType);
            this.txtWH.CustomLocalDataJoin = null;
            this.txtWH.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtWH, "txtWH");
            this.txtWH.Name = "txtWH";
            this.txtWH.QueryWinID = "WH1";
            this.txtWH.SearchCaseSensitive = false;
            this.txtWH.TabStop = false;
            this.txtWH.FormatString += new ConvertEventHandler(this.txtWH_FormatString);
            // 
            // lblWH
            // 
            resources.ApplyResources(this.lblWH, "lblWH");
            this.lblWH.BorderColor = Color.Empty;
            this.lblWH.Name = "lblWH";
            this.lblWH.UseCompatibleTextRendering = true;
            // 
            // txtPRD_NO
            // 
            this.txtPRD_NO.BackColor = SystemColors.Window;
            this.txtPRD_NO.BilNo = null;
            this.txtPRD_NO.BlankSearchType = default(EBlankSearchType);
            this.txtPRD_NO.BorderStyle = BorderStyle.None;
            this.txtPRD_NO.ButtonBackColor = Color.IndianRed;
            this.txtPRD_NO.ButtonForeColor = SystemColors.ControlText;
            this.txtPRD_NO.ConditionType = default(EConditionType);
            this.txtPRD_NO.CustomLocalDataJoin = null;
            this.txtPRD_NO.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPRD_NO, "txtPRD_NO");
            this.txtPRD_NO.Name = "txtPRD_NO";
            this.txtPRD_NO.QueryWinID = "PRDT_ALL";
            this.txtPRD_NO.SearchCaseSensitive = false;
            this.txtPRD_NO.TabStop = false;
            this.txtPRD_NO.FormatString += new ConvertEventHandler(this.txtPRD_NO_FormatString);
            // 
            // lblPRD_NO
            // 
            resources.ApplyResources(this.lblPRD_NO, "lblPRD_NO");
            this.lblPRD_NO.BorderColor = Color.Empty;
            this.lblPRD_NO.Name = "lblPRD_NO";
            this.lblPRD_NO.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtPrdMark
            // 
            resources.ApplyResources(this.txtPrdMark, "txtPrdMark");
            this.txtPrdMark.BorderColor = Color.Empty;
            this.txtPrdMark.DataMember = "MF_POS.REM";
            this.txtPrdMark.Enter2Tab = true;
            this.txtPrdMark.FormatNullText = true;
            this.txtPrdMark.Name = "txtPrdMark";
            this.txtPrdMark.UseMultilineForm = true;
            // 
            // txtBilType
            // 
            this.txtBilType.BackColor = SystemColors.Window;
            this.txtBilType.BilNo = null;
            this.txtBilType.BlankSearchType = default(EBlankSearchType);
            this.txtBilType.BorderStyle = BorderStyle.None;
            this.txtBilType.ButtonBackColor = Color.IndianRed;
            this.txtBilType.ButtonForeColor = SystemColors.ControlText;
            this.txtBilType.ConditionType = default(EConditionType);
            this.txtBilType.CustomLocalDataJoin = null;
            this.txtBilType.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBilType, "txtBilType");
            this.txtBilType.Name = "txtBilType";
            this.txtBilType.PGM = null;
            this.txtBilType.QueryWinID = "BIL_SPC_ALL";
            this.txtBilType.RowFilter = null;
            this.txtBilType.SearchCaseSensitive = false;
            this.txtBilType.TabStop = false;
            this.txtBilType.Enter += new EventHandler(this.txtBilType_Enter);
            this.txtBilType.FormatString += new ConvertEventHandler(this.txtBilType_FormatString);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new Point(0, 0);
            this.btnSubmit.BtnStyle = XPStyle.Silver;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // tabMain
            // 
            this.tabMain.BackColor = Color.FromArgb(241, 241, 241);
            this.tabMain.ButtonActiveColor = Color.FromArgb(128, 0, 0, 0);
            this.tabMain.ButtonInactiveColor = Color.FromArgb(128, 0, 0, 0);
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.HotTextColor = SystemColors.ActiveCaption;
            this.tabMain.ImageList = null;
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.SelectedTab = this.tpHisIn;
            this.tabMain.ShowArrows = false;
            this.tabMain.ShowClose = false;
            this.tabMain.TabPages.AddRange(new CMagicTabPage[] {
            this.tpHisIn,
            this.tbHisOut});
            this.tabMain.TextColor = SystemColors.ControlText;
            this.tabMain.TextInactiveColor = Color.FromArgb(128, 0, 0, 0);
            // 
            // tpHisIn
            // 
            this.tpHisIn.Controls.Add(this.gridIn);
            resources.ApplyResources(this.tpHisIn, "tpHisIn");
            this.tpHisIn.Name = "tpHisIn";
            // 
            // gridIn
            // 
            this.gridIn.AllowNavigation = false;
            this.gridIn.AllowSorting = false;
            this.gridIn.AutoFillWidth = false;
            this.gridIn.BackgroundColor = Color.White;
            this.gridIn.CaptionVisible = false;
            this.gridIn.DataMember = "PRD_HIS_I";
            this.gridIn.DBGridTableStyle = null;
            this.gridIn.DisableGetColumnStylesInfo = false;
            this.gridIn.DisplayFields = "BIL_DD\nCUR_ID\nUPN\nDIS_CNT\nQTY\nCUS_NO\nPRD_NO\nPRD_MARK\nUNIT\nWH\nQTY1\nUPN1\nBIL_TYPE\nBIL_NO\nBIL_ID\nBIL_ITM\nBIL_TYPE1\n";
            resources.ApplyResources(this.gridIn, "gridIn");
            this.gridIn.HeaderForeColor = SystemColors.ControlText;
            this.gridIn.HideFields = "ITM";
            this.gridIn.InCellAutoComplete = false;
            this.gridIn.InitWidth = true;
            this.gridIn.MultiSelect = false;
            this.gridIn.Name = "gridIn";
            this.gridIn.ReadOnly = true;
            this.gridIn.ResourceID = "INV.PRD_HIS_I";
            this.gridIn.RowHeaderWidth = 44;
            this.gridIn.AfterRefresh += new EventHandler(this.gridIn_AfterRefresh);
            this.gridIn.LoadCustomFields += new EventHandler(this.gridIn_LoadCustomFields);
            // 
            // tbHisOut
            // 
            this.tbHisOut.Controls.Add(this.gridOut);
            resources.ApplyResources(this.tbHisOut, "tbHisOut");
            this.tbHisOut.Name = "tbHisOut";
            this.tbHisOut.Selected = false;
            // 
            // gridOut
            // 
            this.gridOut.AllowNavigation = false;
            this.gridOut.AllowSorting = false;
            this.gridOut.AutoFillWidth = false;
            this.gridOut.BackgroundColor = Color.White;
            this.gridOut.CaptionVisible = false;
            this.gridOut.DataMember = "PRD_HIS_O";
            this.gridOut.DBGridTableStyle = null;
            this.gridOut.DisableGetColumnStylesInfo = false;
            this.gridOut.DisplayFields = "BIL_DD\nCUR_ID\nUPN\nDIS_CNT\nQTY\nCUS_NO\nPRD_NO\nPRD_MARK\nUNIT\nWH\nQTY1\nUPN1\nBIL_TYPE\nBIL_NO\nBIL_ID\nBIL_ITM\nBIL_TYPE1";
            resources.ApplyResources(this.gridOut, "gridOut");
            this.gridOut.HeaderForeColor = SystemColors.ControlText;
            this.gridOut.HideFields = "ITM";
            this.gridOut.InCellAutoComplete = false;
            this.gridOut.InitWidth = true;
            this.gridOut.Name = "gridOut";
            this.gridOut.ReadOnly = true;
            this.gridOut.ResourceID = "INV.PRD_HIS_O";
            this.gridOut.RowHeaderWidth = 44;
            this.gridOut.AfterRefresh += new EventHandler(this.gridOut_AfterRefresh);
            this.gridOut.LoadCustomFields += new EventHandler(this.gridOut_LoadCustomFields);
            // 
            // CMPrdtHisAsst
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "CMPrdtHisAsst";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.CMPrdtHisAsst_Load);
            this.palMain.ResumeLayout(false);
            this.panCondition.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tpHisIn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridIn)).EndInit();
            this.tbHisOut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridOut)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }//Class
}//namespace
