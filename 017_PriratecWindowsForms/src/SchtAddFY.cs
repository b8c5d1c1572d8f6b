/*
 * Copies the rows given to the constructor into an editable DZ_LIST table in ret_ds, shows it in
 * the grid, and returns OK only after every row passes validation. row_scht and mf_dz must be set
 * by the caller before the form loads, because Load, the grid events and HasErrData all read them.
 * RUN_MODE in row_scht picks which columns are shown and whether a payer is required. Fee code
 * lookup, formatting and the payer list are wired once the grid raises AfterRefresh.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.Common;

namespace Priratec.Windows.Forms
{
    public partial class SchtAddFY : CMForm
    {
        /// <summary>
        /// Source rows; Load reads KK_ITEM, IS_PK, IS_FROMDSY, AMTN_KK_SC, AMTN_KK, AMTN_KK_CY,
        /// AMTN_KK_TZ, PAY_DX, JF_STA_DD and JF_END_DD from each, so every one of those columns
        /// must exist.
        /// </summary>
        public DataTable dzmx;
        /// <summary>
        /// Holds the edited DZ_LIST table after Load; HasErrData checks its Tables[0], and the
        /// caller reads the results from here after OK.
        /// </summary>
        public PriratecDataSet ret_ds;

        /// <summary>
        /// RUN_MODE picks the shown columns and checks, SY_WAY decides whether IS_FROMDSY is
        /// editable, and CUS_NO and OWNER_NO fill the payer list.
        /// </summary>
        public DataRow row_scht;
        /// <summary>
        /// Must contain TF_SCHT_DZMX, against which HasErrData rejects fee codes that already
        /// exist.
        /// </summary>
        public DataSet mf_dz;

        #region SchtAddFY (Constructor)
        public SchtAddFY(DataTable _dt)
        {
            InitializeComponent();

            this.dzmx = _dt;
            this.ret_ds = new PriratecDataSet();
        }

        private void SchtAddFY_Load(object sender, EventArgs e)
        {
            // The name matches the grid's DataMember, so the grid binds to this table once it is
            // merged into ret_ds.
            DataTable dt = new DataTable("DZ_LIST");
            dt.Columns.Add("ITM", typeof(int));
            dt.Columns.Add("IDX_NO", typeof(string));
            dt.Columns.Add("IS_PK", typeof(string));
            dt.Columns.Add("IS_FROMDSY", typeof(string));
            dt.Columns.Add("KK_JE", typeof(decimal));
            dt.Columns.Add("AMTN_KK", typeof(decimal));
            dt.Columns.Add("AMTN_KK_CY", typeof(decimal));
            dt.Columns.Add("AMTN_KK_TZ", typeof(decimal));
            dt.Columns.Add("ADDTOHT", typeof(string));
            dt.Columns.Add("PAY_DX", typeof(string));
            dt.Columns.Add("JF_STA_DD", typeof(DateTime));
            dt.Columns.Add("JF_END_DD", typeof(DateTime));

            // These defaults fill the flag columns with "F" for rows created later without values,
            // such as rows added in the grid.
            dt.Columns["IS_PK"].DefaultValue = "F";
            dt.Columns["IS_FROMDSY"].DefaultValue = "F";
            dt.Columns["ADDTOHT"].DefaultValue = "F";
            // Rows are numbered from 1 in source order; three source rows get ITM 1, 2 and 3.
            int itm = 1;
            foreach (DataRow dr in this.dzmx.Rows)
            {
                DataRow NewRow=dt.NewRow();
                NewRow["ITM"] = itm++;
                NewRow["IDX_NO"] = dr["KK_ITEM"];
                NewRow["IS_PK"] = dr["IS_PK"];
                NewRow["IS_FROMDSY"] = dr["IS_FROMDSY"];
                NewRow["KK_JE"] = dr["AMTN_KK_SC"];
                NewRow["AMTN_KK"] = dr["AMTN_KK"];
                NewRow["AMTN_KK_CY"] = dr["AMTN_KK_CY"];
                NewRow["AMTN_KK_TZ"] = dr["AMTN_KK_TZ"];
                // ADDTOHT starts as "F" for every copied row, whatever the source holds.
                NewRow["ADDTOHT"] = "F";
                NewRow["PAY_DX"] = dr["PAY_DX"];
                NewRow["JF_STA_DD"] = dr["JF_STA_DD"];
                NewRow["JF_END_DD"] = dr["JF_END_DD"];
                dt.Rows.Add(NewRow); 
            }
            // Marks the copied rows as unchanged, so only edits made in the grid show as changes.
            dt.AcceptChanges();
            // ret_ds is still empty here, so the merged table becomes Tables[0], the table
            // HasErrData reads.
            this.ret_ds.Merge(dt);
            // These lists replace the designer's: mode "1" shows IS_PK and hides IS_FROMDSY and
            // PAY_DX, and any other mode does the reverse.
            if (this.row_scht["RUN_MODE"].ToString() == "1")
            {
                this.cDataGrid1.DisplayFields = "ITM\nIDX_NO\nIS_PK\nKK_JE\nJF_STA_DD\nJF_END_DD\nADDTOHT";
                this.cDataGrid1.HideFields = "IS_FROMDSY\nPAY_DX\nAMTN_KK\nAMTN_KK_CY\nAMTN_KK_TZ";
            }
            else
            {
                this.cDataGrid1.DisplayFields = "ITM\nIDX_NO\nIS_FROMDSY\nKK_JE\nPAY_DX\nJF_STA_DD\nJF_END_DD\nADDTOHT";
                this.cDataGrid1.HideFields = "IS_PK\nAMTN_KK\nAMTN_KK_CY\nAMTN_KK_TZ";
            }
            // Runs after the field lists are set, so the grid is built with them.
            this.cDataGrid1.RefreshDBGrid(this.ret_ds);
            (this.cDataGrid1 as DataGrid).ReadOnly = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // HasErrData has already shown its message, so the dialog simply stays open.
            if (HasErrData() == true)
                return;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }


        #endregion 

        #region cDataGrid事件
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            // ITM is the row number and is never editable.
            if (e.ColumnName == "ITM")
            {
                e.EnableCellValue = false;
            }

            if (e.ColumnName == "IS_FROMDSY")
            {
                // IS_FROMDSY is editable only when SY_WAY is "1" or "3".
                if (this.row_scht["SY_WAY"].ToString() == "1" ||
                    this.row_scht["SY_WAY"].ToString() == "3")
                {
                    e.EnableCellValue = true;
                }
                else
                {
                    e.EnableCellValue = false;
                }
            }
        }

        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CGridTextBox4ButtonColumn _c = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["IDX_NO"] as CGridTextBox4ButtonColumn;
            _c.Editor.MultiSelect = false;
            _c.FormatText += new FormatTextEventHandler(_idx_no_FormatText);
            _c.ExitCell += new ColumnEventHandler(_idx_no_ExitCell);

            // Gives the payer combo up to two choices: the customer CUS_NO, and OWNER_NO when it
            // is set, each named from the CUST lookup.
            CGridComboColumn _pay_dx = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["PAY_DX"] as CGridComboColumn;
            if (_pay_dx!=null)
            {
                DataTable _dt = new DataTable();
                _dt.Columns.Add("ID", typeof(string));
                _dt.Columns.Add("NAME", typeof(string));
                string _id="";
                string _name="";
                DataRow _row=null;
                _id = this.row_scht["CUS_NO"].ToString();
                _row = this.DataAssistant.LocalDataAssistant("CUST").Find(new object[] { _id });
                // A customer missing from CUST stays in the list with an empty name.
                if (_row != null)
                {
                    _name = _row["NAME"].ToString();
                }
                _dt.Rows.Add(new object[] { _id, _name });
                if (this.row_scht["OWNER_NO"].ToString() != "")
                {
                    _id = this.row_scht["OWNER_NO"].ToString();
                    // Reset so that an owner missing from CUST does not show the customer's name.
                    _name = "";
                  
                    _row = this.DataAssistant.LocalDataAssistant("CUST").Find(new object[] { _id });
                    if (_row != null)
                    {
                        _name = _row["NAME"].ToString();
                    }
                    _dt.Rows.Add(new object[] { _id, _name });
                }
                _dt.AcceptChanges();
                ((ComboBox)(_pay_dx.Editor)).DataSource = _dt.DefaultView;
                ((ComboBox)(_pay_dx.Editor)).DisplayMember = "NAME";
                ((ComboBox)(_pay_dx.Editor)).ValueMember = "ID";
            }
        }

        void _idx_no_ExitCell(object sender, CColumnEventArgs e)
        {
            // The lookup runs only when the value changed and is not empty, so clearing a cell or
            // leaving it unchanged does nothing here.
            if (e.EnterValue + "" != e.ExitValue + "" && e.ExitValue + "" != "")
            {
                DataRow _row = this.DataAssistant.LocalDataAssistant("INDX1").Find(new object[] { e.ExitValue });
                if (_row == null)
                {
                    CMessageBox.Show("费用代号不存在!");
                    // The unknown code is cleared, and HasErrData then rejects the empty code on
                    // OK.
                    e.CurrentRowView.Row["IDX_NO"] = "";
                }
            }
        }
        void _idx_no_FormatText(object sender, FormatTextArgs e)
        {
            // Shows the INDX1 NAME for the stored fee code instead of the code itself.
            this.DataAssistant.LocalDataAssistant("INDX1").FormatText(new object[] { e.ValueMember }, "NAME", e);
        }
        #endregion

        /// <summary>
        /// 验证数据的正确性
        /// </summary>
        /// <returns>true,存在错误,false,没有错误</returns>
        private bool HasErrData()
        {
            // Never set to true; the method returns true at the first failing row and reaches this
            // value only when all rows pass.
            bool _err = false;
            // Rows are checked in order, and only the first error found is reported.
            foreach (DataRow _row in this.ret_ds.Tables[0].Select())
            {
                if (_row["IDX_NO"].ToString() == "")
                {
                    CMessageBox.Show("费用代号不能为空！");
                    return true;
                }
                // A zero, empty or unparseable amount all count as zero through Convert2Decimal.
                if (Convert2Decimal(_row["KK_JE"]) == 0 )
                {
                    CMessageBox.Show("费用金额不能为零！");
                    return true;
                }
                // Rejects a code already held by TF_SCHT_DZMX rows of DZ_TYPE 12 or 24, leaving
                // out SA_TYPE 5 and rows whose IS_ADDBYUSR is 'T'. Quotes are doubled to keep the
                // filter literal valid, so O'K becomes O''K.
                DataRow[] rows = this.mf_dz.Tables["TF_SCHT_DZMX"].Select("KK_ITEM='" + _row["IDX_NO"].ToString().Replace("'", "''") + "' and (DZ_TYPE='"
                   + "12" + "'or DZ_TYPE='" + "24" + "') and (isnull(SA_TYPE,'')<>'"
                   + "5" + "')and (isnull(IS_ADDBYUSR,'')<>'T')");
                if (rows.Length > 0)
                {
                    CMessageBox.Show("费用代号已存在！");
                    return true;
                }
                // A payer is required only in RUN_MODE "2", the mode in which the PAY_DX column is
                // shown.
                if (this.row_scht["RUN_MODE"].ToString() == "2" && _row["PAY_DX"].ToString() == "")
                {
                    CMessageBox.Show("付款对象不能为空！");
                    return true;
                }
                if (_row["JF_STA_DD"].ToString() == "")
                {
                    CMessageBox.Show("计费起始日不能为空！");
                    return true;
                }
                if (_row["JF_END_DD"].ToString() == "")
                {
                    CMessageBox.Show("计费截止日不能为空！");
                    return true;
                }

                // Equal dates pass; the check fails only when the start date is later than the end
                // date.
                if (Convert.ToDateTime(_row["JF_STA_DD"]) > Convert.ToDateTime(_row["JF_END_DD"]))
                {
                    CMessageBox.Show("截止计费日不能小于开始计费日！");
                    return true;
                }
            }
            return _err;
        }
        #region Convert
        /// <summary>
        /// 转换成Decimal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private decimal Convert2Decimal(object obj)
        {
            // TryParse leaves 0 on failure, so DBNull, empty or non-numeric text gives 0; for
            // example "12.5" gives 12.5 and "abc" gives 0.
            decimal x = 0;
            decimal.TryParse(Convert.ToString(obj), out x);
            return x;
        }

        #endregion 

    }

}
