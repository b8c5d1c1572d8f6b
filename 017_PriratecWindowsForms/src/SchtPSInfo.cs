/*
 * Shows a read-only breakdown of sales rows, split into two groups by the IS_CX flag, with each
 * group followed by a subtotal row and a grand total at the end, and lets the user pick a document
 * number by double-clicking. The constructor keeps the caller's table. On Load, SchtPSInfo_Load
 * copies and renames its columns into a new TF_PSS table, merges that into ret_ds and binds it to
 * the grid, whose DataMember is TF_PSS. cDataGrid1_AfterRefresh handles the grid's AfterRefresh
 * event: it sets column formats and widths and wires the format and double-click handlers. A
 * double-click on PS_NO or XY_NO stores bil_id and bil_no and closes the form with
 * DialogResult.OK, so the caller can read them.
 */
using System;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Common.Utility;
using System.Data;
using Priratec.Windows.Forms.Helpers;
using Priratec.Design;
using Priratec.Design.Windows;
using Priratec.Design.Controls;

namespace Priratec.Windows.Forms
{
    public partial class SchtPSInfo : CMForm, IDesDesign
    {
        /// <summary>
        /// Source rows supplied by the caller. Load filters them by IS_CX and reads columns such as
        /// DEP, AMTN_KDJT and XY_NO from them, so the table must contain those columns.
        /// </summary>
        public DataTable _tf_pss;
        /// <summary>
        /// Set together with bil_no by the double-click handlers. The caller should read both only
        /// once the form has closed with DialogResult.OK.
        /// </summary>
        public string bil_id = "";
        public string bil_no = "";
        /// <summary>
        /// Holds the TF_PSS table built in Load. Merge adds it under that name, which is the name
        /// the grid's DataMember points at.
        /// </summary>
        public PriratecDataSet ret_ds;

        /// <summary>
        /// InitializeComponent runs first so the grid and the Load handler exist before anything
        /// else. The passed table is only stored here and is not read until Load.
        /// </summary>
        public SchtPSInfo(DataTable _dt, string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
        {
            InitializeComponent();
            _tf_pss = _dt;
            ret_ds = new PriratecDataSet();
            base.ViewPGM = pgm + "_psinfo";
        }

        /// <summary>
        /// Looks up column styles by name and casts them through Convert.ChangeType, so each named
        /// column must be a CGridTextBoxColumn. GS_DD is shown as year and month only.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            ((CGridTextBoxColumn)System.Convert.ChangeType(cDataGrid1.DBGridTableStyle.GridColumnStyles["SA_TYPE"], typeof(CGridTextBoxColumn))).FormatText += sa_typeFormatText;
            ((System.Windows.Forms.DataGridTextBoxColumn)System.Convert.ChangeType(cDataGrid1.DBGridTableStyle.GridColumnStyles["GS_DD"], typeof(CGridTextBoxColumn))).Format = "yyyy-MM";
            ((CGridTextBoxColumn)System.Convert.ChangeType(cDataGrid1.DBGridTableStyle.GridColumnStyles["LB_NO"], typeof(CGridTextBoxColumn))).FormatText += lb_noFormatText;
            ((CGridTextBoxColumn)System.Convert.ChangeType(cDataGrid1.DBGridTableStyle.GridColumnStyles["UNIT"], typeof(CGridTextBoxColumn))).FormatText += unitFormatText;
            // Eight of the amount columns get a fixed width of 70. AMTN_PKFY keeps the width the
            // grid assigned.
            cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_HQ"].Width = 70;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_BHQ"].Width = 70;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_SQ"].Width = 70;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_DSY"].Width = 70;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_KDTC"].Width = 70;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_HTKD"].Width = 70;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_XYKD"].Width = 70;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_BDKD"].Width = 70;
            ((CGridTextBoxColumn)System.Convert.ChangeType(cDataGrid1.DBGridTableStyle.GridColumnStyles["PS_NO"], typeof(CGridTextBoxColumn))).Editor.DoubleClick += _ps_no_doubleClick;
            ((CGridTextBoxColumn)System.Convert.ChangeType(cDataGrid1.DBGridTableStyle.GridColumnStyles["XY_NO"], typeof(CGridTextBoxColumn))).Editor.DoubleClick += _xy_no_doubleClick;
        }
        /// <summary>
        /// Returns the current row's XY_NO with the fixed bil_id "D5". The form closes only if the
        /// value is non-empty and contains no ';'. Otherwise it stays open, although bil_id has
        /// already been set to "D5".
        /// </summary>
        void _xy_no_doubleClick(object sender, EventArgs e)
        {
            // The current row comes from the form's currency manager for the grid's data source
            // and member, not from the clicked cell itself.
            DataRowView _drv = this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current as DataRowView;
            if (_drv != null)
            {
                this.bil_id = "D5";
                bil_no = _drv["XY_NO"].ToString();
                if (bil_no != "" && !bil_no.Contains(";")) //一个单号可以连到续约单
                {                 
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Returns the current row's hidden PS_ID and its PS_NO, and closes with OK whenever a
        /// current row exists. On a subtotal, grand total or placeholder row both columns are null,
        /// so ToString yields empty strings.
        /// </summary>
        void _ps_no_doubleClick(object sender, EventArgs e)
        {
            DataRowView _drv = this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current as DataRowView;
            if (_drv != null)
            {
                this.bil_id = _drv["PS_ID"].ToString();
                this.bil_no = _drv["PS_NO"].ToString();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// Shows the product's unit name instead of the stored value. The row's PRD_NO is found
        /// with Find in the local PRDT table, and DFU_UT 1, 2 or 3 selects UT, PK2_UT or PK3_UT. An
        /// unknown product or any other DFU_UT leaves the display unchanged.
        /// </summary>
        private void unitFormatText(object sender, FormatTextArgs e)
        {
            string prd_no = e.Current.Row["PRD_NO"].ToString();
            DataRow _prdtRow = this.DataAssistant.LocalDataAssistant("PRDT").Find(new object[] { prd_no });
            if (_prdtRow != null)
            {
                if (_prdtRow["DFU_UT"].ToString() == "1")
                {
                    e.DisplayMember = _prdtRow["UT"].ToString();
                }
                else if (_prdtRow["DFU_UT"].ToString() == "2")
                {
                    e.DisplayMember = _prdtRow["PK2_UT"].ToString();
                }
                else if (_prdtRow["DFU_UT"].ToString() == "3")
                {
                    e.DisplayMember = _prdtRow["PK3_UT"].ToString();
                }
            }
        }
        private void lb_noFormatText(object sender, FormatTextArgs e)
        {
            // Apostrophes are doubled so the value stays a single string literal in the filter
            // expression; for example, A'B becomes LB_NO='A''B'.
            DataRow[] rows = this.DataAssistant.LocalDataAssistant("PRDT_LB").Select("LB_NO='" + e.ValueMember.ToString().Replace("'", "''") + "'");
            if (rows != null && rows.Length > 0)
            {
                // Only the first match is used. With no match, the stored code stays visible.
                e.DisplayMember = rows[0]["LB_NAME"];
            }
        }
        /// <summary>
        /// Turns SA_TYPE codes into labels: 1 and 2 for the two detail groups, 3 for each group's
        /// subtotal and 4 for the grand total, matching the codes Load writes. Any other value is
        /// left as it is.
        /// </summary>
        private void sa_typeFormatText(object sender, FormatTextArgs e)
        {
            string s_sa_type = e.ValueMember.ToString();
            if (s_sa_type == "1")
            {
                e.DisplayMember = "正常销售";
            }
            else if (s_sa_type == "2")
            {
                e.DisplayMember = "商场促销";
            }
            else if (s_sa_type == "3")
            {
                e.DisplayMember = "合计";
            }
            else if (s_sa_type == "4")
            {
                e.DisplayMember = "总合计";
            }
        }
        /// <summary>
        /// Parses the value's string form. Anything that fails to parse, such as DBNull (which
        /// becomes an empty string), yields 0, because TryParse sets its out value to 0 on failure.
        /// </summary>
        private decimal Convert2Decimal(object obj)
        {
            Decimal dTemp = 0;
            Decimal.TryParse(System.Convert.ToString(obj), out dTemp);
            return dTemp;
        }
        /// <summary>
        /// Builds the display table in a fixed order: group 1 rows, group 1 subtotal, group 2 rows,
        /// group 2 subtotal, grand total. Each total is computed from rows already added, so each
        /// subtotal must be added after its group.
        /// </summary>
        private void SchtPSInfo_Load(object sender, EventArgs e)//装载流水帐
        {
            DataTable _tf_pss_dz = new DataTable("TF_PSS");
            _tf_pss_dz.Columns.Add("GS_DD", typeof(DateTime));//公司日期
            _tf_pss_dz.Columns.Add("DEP_NO", typeof(string));//部门
            _tf_pss_dz.Columns.Add("CUS_NO", typeof(string));//营运中心
            _tf_pss_dz.Columns.Add("SA_TYPE", typeof(string));//销售类别
            _tf_pss_dz.Columns.Add("PS_DD", typeof(DateTime));//销售日期
            _tf_pss_dz.Columns.Add("PS_ID", typeof(string));//单据类别
            _tf_pss_dz.Columns.Add("PS_NO", typeof(string));//单号
            _tf_pss_dz.Columns.Add("ITM", typeof(int));//项次
            _tf_pss_dz.Columns.Add("LB_NO", typeof(string));//分类
            _tf_pss_dz.Columns.Add("PRD_NO", typeof(string));//品号
            _tf_pss_dz.Columns.Add("PRD_NAME", typeof(string));//品名规格
            _tf_pss_dz.Columns.Add("PRD_MARK", typeof(string));//货位       
            _tf_pss_dz.Columns.Add("BAT_NO", typeof(string));//小票机号
            _tf_pss_dz.Columns.Add("UNIT", typeof(string));//单位
            _tf_pss_dz.Columns.Add("QTY", typeof(decimal));//数量
            _tf_pss_dz.Columns.Add("AMTN_HQ", typeof(decimal));//门市金额
            _tf_pss_dz.Columns.Add("AMTN_BHQ", typeof(decimal));//不含税金额
            _tf_pss_dz.Columns.Add("AMTN_SQ", typeof(decimal));//含税金额
            _tf_pss_dz.Columns.Add("AMTN_DSY", typeof(decimal));//代收款           
            _tf_pss_dz.Columns.Add("AMTN_KDTC", typeof(decimal));//扣点提成
            _tf_pss_dz.Columns.Add("AMTN_HTKD", typeof(decimal));//约定扣点
            _tf_pss_dz.Columns.Add("AMTN_XYKD", typeof(decimal));//新约扣点
            _tf_pss_dz.Columns.Add("AMTN_BDKD", typeof(decimal));//变动扣点
            _tf_pss_dz.Columns.Add("AMTN_PKFY", typeof(decimal));//贴码费
            _tf_pss_dz.Columns.Add("XY_NO", typeof(string));//续约单号
            DataRow[] _drs;
            // ISNULL treats a missing IS_CX as an empty string. Rows whose IS_CX is null or
            // anything other than 1 or 2 therefore appear in neither group.
            string whereStr = "ISNULL(IS_CX,'')='1'";
            _drs = _tf_pss.Select(whereStr, "PS_DD,PS_NO");
            DataRow row;
            foreach (DataRow _dr in _drs)//显示正常数据
            {
                row = _tf_pss_dz.NewRow();
                row["GS_DD"] = _dr["PS_DD"];
                // Three values are moved to new column names: DEP goes to DEP_NO, AMTN_KDJT goes
                // to AMTN_HTKD, and PS_DD also fills GS_DD.
                row["DEP_NO"] = _dr["DEP"];
                row["CUS_NO"] = _dr["CUS_NO"];
                row["SA_TYPE"] = "1";
                row["PS_DD"] = _dr["PS_DD"];
                row["PS_ID"] = _dr["PS_ID"];
                row["PS_NO"] = _dr["PS_NO"];
                row["ITM"] = _dr["ITM"];
                row["LB_NO"] = _dr["LB_NO"];
                row["PRD_NO"] = _dr["PRD_NO"];
                row["PRD_NAME"] = _dr["PRD_NAME"];
                row["PRD_MARK"] = _dr["PRD_MARK"];
                row["BAT_NO"] = _dr["BAT_NO"];
                row["UNIT"] = _dr["UNIT"];
                row["QTY"] = _dr["QTY"];
                row["AMTN_HQ"] = _dr["AMTN_HQ"];
                row["AMTN_BHQ"] = _dr["AMTN_BHQ"];
                row["AMTN_SQ"] = _dr["AMTN_SQ"];
                row["AMTN_DSY"] = _dr["AMTN_DSY"];
                row["AMTN_HTKD"] = _dr["AMTN_KDJT"];
                row["AMTN_XYKD"] = _dr["AMTN_XYKD"];
                row["AMTN_BDKD"] = _dr["AMTN_BDKD"];
                row["AMTN_PKFY"] = _dr["AMTN_PKFY"];
                row["XY_NO"] = _dr["XY_NO"];
                // AMTN_KDTC is the sum of the three point amounts; for example, HTKD 10 + XYKD 2.5
                // + BDKD 0 gives 12.5.
                row["AMTN_KDTC"] = CommonHelper.Convert2Decimal(row["AMTN_HTKD"]) + CommonHelper.Convert2Decimal(row["AMTN_XYKD"]) + CommonHelper.Convert2Decimal(row["AMTN_BDKD"]);
                _tf_pss_dz.Rows.Add(row);
            }
            // With no group 1 rows, a single zero-filled row keeps the group visible. Its text and
            // date columns stay null.
            if (_drs.Length == 0)
            {
                row = _tf_pss_dz.NewRow();
                row["SA_TYPE"] = "1";
                row["QTY"] = 0;
                row["AMTN_HQ"] = 0;
                row["AMTN_BHQ"] = 0;
                row["AMTN_SQ"] = 0;
                row["AMTN_KDTC"] = 0;
                row["AMTN_DSY"] = 0;
                row["AMTN_HTKD"] = 0;
                row["AMTN_XYKD"] = 0;
                row["AMTN_BDKD"] = 0;
                row["AMTN_PKFY"] = 0;
                _tf_pss_dz.Rows.Add(row);
            }
            // The subtotal sums only SA_TYPE '1' rows, and the zero placeholder adds nothing. For
            // example, QTY 3 and 5 gives a subtotal of 8.
            row = _tf_pss_dz.NewRow();
            row["SA_TYPE"] = "3";
            row["QTY"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(QTY)", "SA_TYPE='1'"));
            row["AMTN_HQ"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_HQ)", "SA_TYPE='1'"));
            row["AMTN_BHQ"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_BHQ)", "SA_TYPE='1'"));
            row["AMTN_SQ"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_SQ)", "SA_TYPE='1'"));
            row["AMTN_KDTC"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_KDTC)", "SA_TYPE='1'"));
            row["AMTN_DSY"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_DSY)", "SA_TYPE='1'"));
            row["AMTN_HTKD"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_HTKD)", "SA_TYPE='1'"));
            row["AMTN_XYKD"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_XYKD)", "SA_TYPE='1'"));
            row["AMTN_BDKD"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_BDKD)", "SA_TYPE='1'"));
            row["AMTN_PKFY"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_PKFY)", "SA_TYPE='1'"));
            _tf_pss_dz.Rows.Add(row);

            // The second group repeats the first with IS_CX '2' and SA_TYPE '2', reusing whereStr
            // and _drs.
            whereStr = "ISNULL(IS_CX,'')='2'";
            _drs = _tf_pss.Select(whereStr, "PS_DD,PS_NO");
            foreach (DataRow _dr in _drs)
            {
                row = _tf_pss_dz.NewRow();
                row["GS_DD"] = _dr["PS_DD"];
                row["DEP_NO"] = _dr["DEP"];
                row["CUS_NO"] = _dr["CUS_NO"];
                row["SA_TYPE"] = "2";
                row["PS_DD"] = _dr["PS_DD"];
                row["PS_ID"] = _dr["PS_ID"];
                row["PS_NO"] = _dr["PS_NO"];
                row["ITM"] = _dr["ITM"];
                row["LB_NO"] = _dr["LB_NO"];
                row["PRD_NO"] = _dr["PRD_NO"];
                row["PRD_NAME"] = _dr["PRD_NAME"];
                row["PRD_MARK"] = _dr["PRD_MARK"];
                row["BAT_NO"] = _dr["BAT_NO"];
                row["UNIT"] = _dr["UNIT"];
                row["QTY"] = _dr["QTY"];
                row["AMTN_HQ"] = _dr["AMTN_HQ"];
                row["AMTN_BHQ"] = _dr["AMTN_BHQ"];
                row["AMTN_SQ"] = _dr["AMTN_SQ"];
                row["AMTN_DSY"] = _dr["AMTN_DSY"];
                row["AMTN_HTKD"] = _dr["AMTN_KDJT"];
                row["AMTN_XYKD"] = _dr["AMTN_XYKD"];
                row["AMTN_BDKD"] = _dr["AMTN_BDKD"];
                row["AMTN_PKFY"] = _dr["AMTN_PKFY"];
                row["XY_NO"] = _dr["XY_NO"];
                row["AMTN_KDTC"] = CommonHelper.Convert2Decimal(row["AMTN_HTKD"]) + CommonHelper.Convert2Decimal(row["AMTN_XYKD"]) + CommonHelper.Convert2Decimal(row["AMTN_BDKD"]);
                _tf_pss_dz.Rows.Add(row);
            }
            if (_drs.Length == 0)
            {
                row = _tf_pss_dz.NewRow();
                row["SA_TYPE"] = "2";
                row["QTY"] = 0;
                row["AMTN_HQ"] = 0;
                row["AMTN_BHQ"] = 0;
                row["AMTN_SQ"] = 0;
                row["AMTN_KDTC"] = 0;
                row["AMTN_DSY"] = 0;
                row["AMTN_HTKD"] = 0;
                row["AMTN_XYKD"] = 0;
                row["AMTN_BDKD"] = 0;
                row["AMTN_PKFY"] = 0;
                _tf_pss_dz.Rows.Add(row);
            }
            // This subtotal uses type 3 just like the first one, so the labels do not tell the two
            // subtotals apart; only their position does.
            row = _tf_pss_dz.NewRow();
            row["SA_TYPE"] = "3";
            row["QTY"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(QTY)", "SA_TYPE='2'"));
            row["AMTN_HQ"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_HQ)", "SA_TYPE='2'"));
            row["AMTN_BHQ"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_BHQ)", "SA_TYPE='2'"));
            row["AMTN_SQ"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_SQ)", "SA_TYPE='2'"));
            row["AMTN_KDTC"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_KDTC)", "SA_TYPE='2'"));
            row["AMTN_DSY"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_DSY)", "SA_TYPE='2'"));
            row["AMTN_HTKD"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_HTKD)", "SA_TYPE='2'"));
            row["AMTN_XYKD"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_XYKD)", "SA_TYPE='2'"));
            row["AMTN_BDKD"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_BDKD)", "SA_TYPE='2'"));
            row["AMTN_PKFY"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_PKFY)", "SA_TYPE='2'"));
            _tf_pss_dz.Rows.Add(row);

            // The grand total filters on SA_TYPE 1 or 2, which leaves out both type 3 subtotal
            // rows and avoids counting amounts twice. For example, subtotals 8 and 4 give 12, not
            // 24.
            row = _tf_pss_dz.NewRow();
            row["SA_TYPE"] = "4";
            row["QTY"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(QTY)", "SA_TYPE='1' or SA_TYPE='2'"));
            row["AMTN_HQ"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_HQ)", "SA_TYPE='1' or SA_TYPE='2'"));
            row["AMTN_BHQ"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_BHQ)", "SA_TYPE='1' or SA_TYPE='2'"));
            row["AMTN_SQ"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_SQ)", "SA_TYPE='1' or SA_TYPE='2'"));
            row["AMTN_KDTC"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_KDTC)", "SA_TYPE='1' or SA_TYPE='2'"));
            row["AMTN_DSY"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_DSY)", "SA_TYPE='1' or SA_TYPE='2'"));
            row["AMTN_HTKD"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_HTKD)", "SA_TYPE='1' or SA_TYPE='2'"));
            row["AMTN_XYKD"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_XYKD)", "SA_TYPE='1' or SA_TYPE='2'"));
            row["AMTN_BDKD"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_BDKD)", "SA_TYPE='1' or SA_TYPE='2'"));
            row["AMTN_PKFY"] = Convert2Decimal(_tf_pss_dz.Compute("SUM(AMTN_PKFY)", "SA_TYPE='1' or SA_TYPE='2'"));
            _tf_pss_dz.Rows.Add(row);  

            // Marks every built row unchanged, so the copy merged into ret_ds carries no pending
            // additions.
            _tf_pss_dz.AcceptChanges();
            ret_ds.Merge(_tf_pss_dz);
            // Binds ret_ds to the grid, then makes the grid read-only.
            cDataGrid1.RefreshDBGrid(ret_ds);
            cDataGrid1.ReadOnly = true;
        }

        #region IDesDesign 成员

        /// <summary>
        /// Left empty: the form adds nothing to the design view for any action status.
        /// </summary>
        public void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus)
        {
        }

        /// <summary>
        /// The form itself serves as the design container.
        /// </summary>
        public Control GetContainer()
        {
            return this;
        }

        public DesContainerControl GetDesignView()
        {
            // The design view is built from this form by DesManagement.
            return Priratec.Design.Windows.DesManagement.ConvertFromWindows(this);
        }

        #endregion
    }
}
