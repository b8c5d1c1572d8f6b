/*
 * Lets the user build and edit a list of named date periods in a grid, and returns them through
 * the public ConditionList dictionary. On load, any incoming ConditionList entries are parsed into
 * the SEL_DATE table that backs the grid. The add button splits the picker range into year,
 * quarter, month or day periods. GenDateList and ListToTable pass these periods as
 * "name;begin;end" strings. On OK, CheckData validates the rows and GetQueryCondition writes them
 * back into a new ConditionList, numbered from 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Priratec.Common.Utility;
using Priratec.Common.CommonVar;


namespace Priratec.Windows.Forms
{
    public partial class RPTSYSelDate : CMForm
    {


        /// <summary>
        /// Holds _DT. Each refresh passes this whole dataset to the grid, which binds to its
        /// SEL_DATE member.
        /// </summary>
        private PriratecDataSet _DS;
        private DataTable _DT;
        /// <summary>
        /// Serves as both input and output. Each value has the form name;begin;end, and the OK path
        /// replaces it with a new dictionary.
        /// </summary>
        public Dictionary<string, string> ConditionList;

        public RPTSYSelDate()
		{
			InitializeComponent();


		}

        /// <summary>
        /// Callers pass in existing periods here. They are only read on Load, so the dictionary can
        /// be replaced until the form is shown.
        /// </summary>
        public RPTSYSelDate(Dictionary<string, string> _ht)
            : this()
        {
            ConditionList = _ht;
        }

        private void RPTSYSelDate_Load(object sender, EventArgs e)
        {
            // The column names must match the grid's DisplayFields, HideFields and StyleFields set
            // in the designer. ITM is a hidden key column.
            _DS = new PriratecDataSet();
            _DT = new DataTable("SEL_DATE");
            _DT.Columns.Add("ITM", typeof(string));
            _DT.Columns.Add("NAME", typeof(string));
            _DT.Columns.Add("BEGIN_DD", typeof(DateTime));
            _DT.Columns.Add("END_DD", typeof(DateTime));
            _DS.Tables.Add(_DT);
            cDataGrid1.DataSource = _DS;
            cDataGrid1.RefreshDBGrid(_DS);

            // These defaults span the current calendar year. They go through Text, so they are
            // parsed by the picker's own conversion.
            this.dtBgn.Text = DateTime.Today.Year.ToString()+ "-01-01";
            this.dtEnd.Text = DateTime.Today.Year.ToString()+ "-12-31";
            // Index 0 keeps the generated periods in chronological order. Index 1 reverses them in
            // btnADD_Click.
            this.com_px.SelectedIndex = 0;

            SetQueryCondition();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (CheckData() == false)
            {
                return;
            }
            
             // CheckData may delete blank rows first. GetQueryCondition's AcceptChanges then
             // removes those rows before it reads the table.
             GetQueryCondition();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Validates rows in table order and stops at the first failure with a message. A row whose
        /// two dates are both empty counts as blank: it is deleted and skipped, not rejected.
        /// </summary>
        private  bool CheckData()
        {
            bool ret = true;
            DataRow[] drs = this._DT.Select();
            foreach (DataRow dr in drs)
            {
                // A DBNull field converts to an empty string, so these tests catch unset dates.
                if (dr["BEGIN_DD"].ToString() == "" && dr["END_DD"].ToString() == "")
                {
                    dr.Delete();
                    continue;
                }
                if (dr["BEGIN_DD"].ToString() == "")
                {
                    CMessageBox.Show("开始日期不能为空！");
                    return false;
                }
                if (dr["END_DD"].ToString() == "")
                {
                    CMessageBox.Show("截止日期不能为空！");
                    return false;
                }
                if (Convert.ToDateTime(dr["BEGIN_DD"]) > Convert.ToDateTime(dr["END_DD"]))
                {
                    CMessageBox.Show("开始日期不能大于截止日期！");
                    return false;
                }
                if (dr["NAME"].ToString() == "")
                {
                    CMessageBox.Show("名称不能为空！");
                    return false;
                }
                // The semicolon is the field separator in ConditionList values and in the
                // generated strings. A name containing one would split into too many parts when
                // parsed again.
                if (dr["NAME"].ToString().Contains(";"))
                {
                    CMessageBox.Show("名称不能包含分号!");
                    return false;
                }
            }
            return ret;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Each value must contain at least three semicolon-separated parts, or value[2] throws.
        /// The date strings are converted to DateTime by the column type when they are assigned.
        /// </summary>
        private void SetQueryCondition()
        {
            _DT.Clear();
            if (ConditionList != null)
            {
                foreach (KeyValuePair<string, string> kvp in ConditionList)
                {
                    DataRow dr_new = _DT.NewRow();
                    dr_new["ITM"] = kvp.Key;
                    string[] value = kvp.Value.Split(';');
                    dr_new["NAME"] = value[0];
                    dr_new["BEGIN_DD"] = value[1];
                    dr_new["END_DD"] = value[2];
                    _DT.Rows.Add(dr_new);
                }
            }

            // Marks the loaded rows as unchanged, so they start as the baseline state.
            _DT.AcceptChanges();
            cDataGrid1.RefreshDBGrid(_DS);
        }

        private void GetQueryCondition()
        {
            DataSet ds = (DataSet)cDataGrid1.DataSource;
            // Commits pending deletes from btnDEL_Click and CheckData. Deleted rows then leave
            // Rows, and reading their fields would otherwise throw.
            ds.AcceptChanges();

            ConditionList = new Dictionary<string, string>();
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dT = ds.Tables[0];
                int i = 1;
                foreach (DataRow dr in dT.Rows)
                {                    
                    string keyname = i.ToString();
                    // A row is added only when both dates are set, and the counter only moves
                    // forward on an add. So keys stay consecutive, for example "1", "2", "3", even
                    // when rows are skipped.
                    if (ConditionList.ContainsKey(keyname) == false && dr["END_DD"] != System.DBNull.Value && dr["BEGIN_DD"] != System.DBNull.Value)
                    {
                        string valuename = dr["NAME"].ToString() + ";" + dr["BEGIN_DD"].ToString() + ";" + dr["END_DD"].ToString();
                        ConditionList.Add(keyname, valuename);
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// The grid rebuilds its column styles on each RefreshDBGrid. These tweaks (a fixed NAME
        /// width and no checkbox in the date editors) must therefore be applied again after every
        /// refresh.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CGridTextBoxColumn tbc = cDataGrid1.DBGridTableStyle.GridColumnStyles["NAME"] as CGridTextBoxColumn;
            tbc.Width = 110;

            CGridDateTimeTextBoxColumn dt_sn = cDataGrid1.DBGridTableStyle.GridColumnStyles["BEGIN_DD"] as CGridDateTimeTextBoxColumn;
            dt_sn.Editor.ShowCheckBox = false;

            CGridDateTimeTextBoxColumn dt_cp = cDataGrid1.DBGridTableStyle.GridColumnStyles["END_DD"] as CGridDateTimeTextBoxColumn;
            dt_cp.Editor.ShowCheckBox = false;

        }

        /// <summary>
        /// Returns an empty string when no option is checked. R_month starts checked in the
        /// designer.
        /// </summary>
        private string GetDateType()
        {
            string date_type = "";
            if (R_year.Checked)
            {
                date_type = "Y";
            }
            else if (R_Quarter.Checked)
            {
                date_type = "Q";
            }
            else if (this.R_month.Checked)
            {
                date_type = "M";
            }
            else if (this.R_day.Checked)
            {
                date_type = "D";
            }

            return date_type;
        }

        /// <summary>
        /// Caps the range at 60 units of the selected period type, measured from the start date.
        /// The test is a strict "&lt;", so an end date exactly 60 months after the start passes
        /// with type M. A quarter counts as 3 months, so the quarter limit is 180 months.
        /// </summary>
        private bool CheckDateTime(DateTime _sta_dd, DateTime _end_dd)
        {
            bool ret = true;
            if (_sta_dd> _end_dd)
            {
                CMessageBox.Show("开始日期不能大于截止日期！");
                return false;
            }

            string date_type = GetDateType();

            int date_count = 60;
            if (date_type == "Y")
            {
                if (_sta_dd.AddYears(date_count) < _end_dd)
                {
                    ret = false;
                }
            }
            else if (date_type == "Q")
            {
                if (_sta_dd.AddMonths(3* date_count) < _end_dd)
                {
                    ret = false;
                }
            }
            else if (date_type == "M")
            {
                if (_sta_dd.AddMonths(date_count) < _end_dd)
                {
                    ret = false;
                }
            }
            else if (date_type == "D")
            {
                if (_sta_dd.AddDays(date_count) < _end_dd)
                {
                    ret = false;
                }
            }

            if (ret == false)
            {
                CMessageBox.Show("拆分期间不能大于60笔记录！");
            }
            return ret;
        }

        /// <summary>
        /// Walks forward from the start date. Each period ends one day before the same offset from
        /// its start. For example, a month period starting on the 15th ends on the 14th of the next
        /// month. The last period is cut short at the end date, and the next one starts the day
        /// after the previous end.
        /// </summary>
        private   List<string> GenDateList()
        {
            List<string> list_ret = new List<string>();

            string date_type = GetDateType();
           
         DateTime _sta_dd= Convert.ToDateTime(this.dtBgn.Text);
        DateTime _end_dd= Convert.ToDateTime(this.dtEnd.Text);
        DateTime st_dd = _sta_dd;
        DateTime et_dd = _sta_dd;
        string name = "";

        while (st_dd <= _end_dd)
        {
            if (date_type == "Y")
            {
                et_dd = st_dd.AddYears(1).AddDays(-1);
            }
            else if (date_type == "Q")
            {
                et_dd = st_dd.AddMonths(3).AddDays(-1);
            }
            else if (date_type == "M")
            {
                et_dd = st_dd.AddMonths(1).AddDays(-1);
            }
            else if (date_type == "D")
            {
                // Adding one day and then subtracting one makes each day period start and end on
                // the same date.
                et_dd = st_dd.AddDays(1).AddDays(-1);
            }

            if (et_dd >_end_dd)
            {
                et_dd = _end_dd;
            }
            // The name comes from the period's start date. So a quarter period that starts in
            // month 2 is named as quarter 1 even though it runs into month 4.
            name = GetName(date_type, st_dd);

            // Dates use the culture's short date format, and ListToTable parses them back with
            // Convert.ToDateTime in the same culture.
            list_ret.Add(name + ";" + st_dd.ToString("d") + ";" + et_dd.ToString("d"));
            st_dd = et_dd.AddDays(1);
        }

            return list_ret;
        }


        private void btnADD_Click(object sender, EventArgs e)
        {
            if (CheckDateTime(Convert.ToDateTime(dtBgn.Text), Convert.ToDateTime(dtEnd.Text)) == false)
            {
                return;
            }
            // Regenerating replaces all existing rows, so the user is asked to confirm first when
            // the table is not empty.
            if (this._DT.Rows.Count > 0)
            {
                if (CMessageBox.Show("是否重创建期间？", "提示", MessageBoxButtons.YesNo)!=DialogResult.Yes)
                {
                    return;
                }
            }

           List<string> list= GenDateList();
           if (list.Count>0)
           {
               if (com_px.SelectedIndex==1)
               {
                   list.Reverse();
               }
               ListToTable(list);
           }
        }
        /// <summary>
        /// Rebuilds _DT from "name;begin;end" strings. Entries that do not split into exactly three
        /// parts, or that have an empty date, are skipped. ITM counts only the accepted rows,
        /// starting at 1.
        /// </summary>
        private void ListToTable(List<string> _list)
        {
            _DT.Clear();
            DataRow dr = null;
            int i = 1;
            for (int j = 0; j < _list.Count; j++)
            {
                string item = _list[j].Trim();
                string[] title = item.Split(';');
                if (title.Length == 3 && title[1] != "" && title[2]!="")
                {
                    dr = _DT.NewRow();
                    dr["ITM"] = Convert.ToString(i++);
                    dr["NAME"] = title[0];
                    dr["BEGIN_DD"] = Convert.ToDateTime(title[1]);
                    dr["END_DD"] = Convert.ToDateTime(title[2]);
                    _DT.Rows.Add(dr);
                }
            }
            _DT.AcceptChanges();
            cDataGrid1.RefreshDBGrid(_DS);
        }

        /// <summary>
        /// Builds a display label from the year, plus the quarter, month or day depending on the
        /// type. An unknown type yields an empty string.
        /// </summary>
        private string GetName(string _type,DateTime _date)
        {
            string value = "";
            string strfomatter = "";

            if (_type == "Y")
            {
                strfomatter = "{0}年";
                value = string.Format(strfomatter, _date.Year);                

            }
            else if (_type == "Q")
            {
                strfomatter = "{0}年{1}季度";
                value = string.Format(strfomatter, _date.Year, Getjd(_date.Month));      

                
            }
            else if (_type == "M")
            {
                strfomatter = "{0}年{1}月";
                value = string.Format(strfomatter, _date.Year, _date.Month);
            }
            else if (_type == "D")
            {
                strfomatter = "{0}年{1}月{2}日";
                value = string.Format(strfomatter, _date.Year, _date.Month, _date.Day);
            }

            return value;
        }

        /// <summary>
        /// Maps months 1 to 3 to quarter 1, and so on in groups of three. For example, month 5
        /// gives 2 and month 10 gives 4.
        /// </summary>
        private int Getjd(int _month)
        {
            int rtn = 1;
            if (_month<=3)
            {
                rtn = 1;
            }
            else if (_month>3&& _month<=6)
            {
                rtn = 2;
            }
            else if (_month > 6 && _month <= 9)
            {
                rtn = 3; 
            }
            else if (_month > 9 && _month <= 12)
            {
                rtn = 4;;
            }
           return rtn;
        }

        private void btnDEL_Click(object sender, EventArgs e)
        {
            // A negative position means the grid has no current row, so there is nothing to
            // delete.
            if (this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember].Position < 0)
            {
                return;
            }
            DataRowView drv1 = (DataRowView)this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember].Current;

            if (drv1 != null)
            {
                if (CMessageBox.Show("是否删除本行记录？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                // This only marks the row as deleted. It leaves the table when GetQueryCondition
                // calls AcceptChanges.
                drv1.Delete();                
            }            
        }

       
    }
}
