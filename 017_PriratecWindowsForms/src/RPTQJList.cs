/*
 * A dialog form that splits a start-to-end date range into consecutive year, quarter, month or day
 * periods, shows them in an editable grid and hands them back to the caller as "(start,end)"
 * strings. The caller can preset ListXX before showing the form. Load builds the table that backs
 * the grid, and Shown then loads ListXX into it through ListToTable. The add button regenerates
 * the rows from the pickers and radio buttons. The confirm button checks the rows, writes them
 * back to ListXX through TableToList, and closes the dialog with DialogResult.Yes.
 */
#region 

using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using System.Collections.Generic;

#endregion

namespace Priratec.Windows.Forms
{
    public class RPTQJList : CMForm
    {
        /// <summary>
        /// Holds _DT. The grid is bound to this set, with DataMember "DATA_QJ" matching _DT's table
        /// name.
        /// </summary>
        private PriratecDataSet _DS;
        private DataTable _DT;

        /// <summary>
        /// Each entry is "(start,end)" in the current culture's short date pattern. It is both the
        /// input read on Shown and the output written on confirm.
        /// </summary>
        public List<string> ListXX = new List<string>();
        private IContainer components;
        private Panel panel2;
        private CButtonXP btnCNL;
        private CButtonXP btnCFM;
        private CButtonXP btnDEL;
        private TableLayoutPanel tableLayoutPanel1;
        private CLabel lblto;
        private CLabel cLabel1;
        private CDateTimePicker dtBgn;
        private CDateTimePicker dtEnd;
        private CButtonXP btnADD;
        private CDataGrid grid1;
        private CLabel cLabel2;
        private FlowLayoutPanel flowLayoutPanel1;
        private CRadioButton R_year;
        private CRadioButton R_Quarter;
        private CRadioButton R_month;
        private CRadioButton R_day;
        private CPanel pnl_bottom;
        private CLabel cLabel3;
        private CComboBox com_px;
        
        public RPTQJList()
        {
            this.InitializeComponent();
        }

        #region Event
        /// <summary>
        /// Creates the table before Shown runs, because ListToTable depends on _DT and _DS. It also
        /// defaults the pickers to January 1 and December 31 of the current year and selects the
        /// first sort option (ascending).
        /// </summary>
        private void RPTZFListD_QJ_Load(object sender, EventArgs e)
        {
            _DS = new PriratecDataSet();
            _DT = new DataTable("DATA_QJ");
            _DT.Columns.Add("ITM", typeof(Int32));
            _DT.Columns.Add("STA_DD", typeof(DateTime));
            _DT.Columns.Add("END_DD", typeof(DateTime));
            _DS.Tables.Add(_DT);
            grid1.DataSource = _DS;
            grid1.RefreshDBGrid(_DS);

            dtBgn.Text = DateTime.Today.Year + "-01-01";
            dtEnd.Text = DateTime.Today.Year + "-12-31";
            this.com_px.SelectedIndex = 0;
        }

        /// <summary>
        /// Replaces every row with parsed entries. An entry is used only if, after the outer
        /// parentheses are trimmed, a comma splits it into exactly two non-empty parts. ITM counts
        /// only the accepted rows, starting at 1.
        /// </summary>
        private void ListToTable(List<string> _list)
        {
            // 填充_list 到_DT
            _DT.Clear();

            DataRow dr = null;

            int itm = 1;

            for (int i = 0; i < _list.Count; i++)
            {
                string strDate = _list[i].Trim(new char[] { '(', ')' });
                string[] arrDate = strDate.Split(new char[] { ',' });
                if (arrDate.Length == 2 && arrDate[0] != "" && arrDate[1] != "")
                {
                    dr = _DT.NewRow();
                    dr["ITM"] = itm++;
                    dr["STA_DD"] = Convert.ToDateTime(arrDate[0]);
                    dr["END_DD"] = Convert.ToDateTime(arrDate[1]);
                    _DT.Rows.Add(dr);
                }
            }

            // Accepting here makes later deletions mark these rows as Deleted, so TableToList can
            // drop them with its own AcceptChanges.
            _DT.AcceptChanges();
            grid1.RefreshDBGrid(_DS);
        }

        private List<string> TableToList()
        {
            List<string> _list = new List<string>();

            // Commits pending deletes, which removes rows deleted through btnDEL or CheckData
            // before the loop sees them.
            _DT.AcceptChanges();

            foreach (DataRow dr in _DT.Rows)
            {
                if (dr["STA_DD"].ToString() != "" && dr["END_DD"].ToString() != "")
                {
                    _list.Add("("
                       + Convert.ToDateTime(dr["STA_DD"]).ToString("d")
                       + "," + Convert.ToDateTime(dr["END_DD"]).ToString("d")
                       + ")");
                }
            }
            return _list;
        }

        private void btnDEL_Click(object sender, EventArgs e)
        {
            // Works on the grid's current row through the form's BindingContext. An empty list or
            // no current row does nothing.
            if (this.BindingContext[grid1.DataSource, grid1.DataMember].Count == 0)
                return;
            DataRowView dr = (DataRowView)this.BindingContext[grid1.DataSource, grid1.DataMember].Current;
            if (dr == null)
                return;
            if (CMessageBox.Show("是否删除本行记录？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                dr.Delete();
            }
        }

        private void btnADD_Click(object sender, EventArgs e)
        {
            // Rejects a reversed range or one that would produce 60 or more periods before any
            // existing rows are touched.
            if (!CheckDateTime(Convert.ToDateTime(dtBgn.Text), Convert.ToDateTime(dtEnd.Text)))
                return;

            if (_DT.Rows.Count > 0)
            {
                if (CMessageBox.Show("是否重创建期间？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }


            List<string> _List = GenDateList();
            if (_List.Count > 0)
            {
                // Index 1 of the sort box gives descending order. Reversing before ListToTable
                // means ITM is numbered in the displayed order.
                if (com_px.SelectedIndex == 1)
                    _List.Reverse();
                ListToTable(_List);
            }
        }

        /// <summary>
        /// Each period end is computed from the original start plus k units minus one day, not from
        /// the previous end, so periods stay aligned to the start date. For example, quarters from
        /// January 1 give ends of March 31 (k=1) and June 30 (k=2), and so on. The last end is
        /// clipped to dtEnd, and the loop stops once the next start passes dtEnd.
        /// </summary>
        private List<string> GenDateList()
        {
            List<string> _List = new List<string>();

            string _rst = GetDateType();
            DateTime _sta_dd = Convert.ToDateTime(dtBgn.Text);
            DateTime _end_dd = Convert.ToDateTime(dtEnd.Text);
            
            DateTime _wrk_sta_dd = _sta_dd;
            DateTime _wrk_end_dd = _sta_dd;
            int _k = 0;

            while (_wrk_sta_dd <= _end_dd)
            {
                _k++;
                if (_rst == "Y")
                {
                    _wrk_end_dd = _sta_dd.AddYears(_k).AddDays(-1);
                }
                else if (_rst == "Q")
                {
                    _wrk_end_dd = _sta_dd.AddMonths(3 * _k).AddDays(-1);
                }
                else if (_rst == "M")
                {
                    _wrk_end_dd = _sta_dd.AddMonths(_k).AddDays(-1);
                }
                else if (_rst == "D")
                {
                    // Day mode gives one-day periods whose start and end are the same date.
                    _wrk_end_dd = _wrk_sta_dd.AddDays(1).AddDays(-1);
                }

                if(_wrk_end_dd > _end_dd)
                    _wrk_end_dd = _end_dd;

                _List.Add("(" + _wrk_sta_dd.ToString("d") + "," + _wrk_end_dd.ToString("d") + ")");
                _wrk_sta_dd = _wrk_end_dd.AddDays(1);
            }

            return _List;
        }

        /// <summary>
        /// The limit check compares the start plus 60 units with the end. A monthly range ending
        /// the day before that point gives exactly 60 periods and passes. An end on or after that
        /// point is rejected.
        /// </summary>
        private bool CheckDateTime(DateTime _sta_dd, DateTime _end_dd)
        {
            bool _rst = true;
            if (_sta_dd > _end_dd)
            {
                CMessageBox.Show("开始日期不能大于截止日期！");
                return false;
            }
            string _dd_type = GetDateType();

            int _ma_cnt = 60;

            if (_dd_type == "Y")
            {
                if (_sta_dd.AddYears(_ma_cnt) <= _end_dd)
                    _rst = false;
            }
            else if (_dd_type == "Q")
            {
                if (_sta_dd.AddMonths(3 * _ma_cnt) <= _end_dd)
                    _rst = false;
            }
            else if (_dd_type == "M")
            {
                if (_sta_dd.AddMonths(_ma_cnt) <= _end_dd)
                    _rst = false;
            }
            else if (_dd_type == "D")
            {
                if (_sta_dd.AddDays(_ma_cnt) <= _end_dd)
                    _rst = false;
            }
            if (!_rst)
            {
                CMessageBox.Show("拆分期间不能大于60笔记录！");
            }

            return _rst;
        }

        /// <summary>
        /// Maps the checked radio button to Y, Q, M or D. R_month is checked by default in the
        /// designer, so months are the initial unit.
        /// </summary>
        private string GetDateType()
        {
            string _rst = "";
            if (R_year.Checked)
                _rst = "Y";
            else if (R_Quarter.Checked)
                _rst = "Q";
            else if (R_month.Checked)
                _rst = "M";
            else if (R_day.Checked)
                _rst = "D";
            return _rst;
        }

        private void btnCFM_Click(object sender, EventArgs e)
        {
            // 判断值是否合理
            if (!CheckData())
                return;

            ListXX = TableToList();
            // Setting DialogResult closes a modally shown form, so the caller reads ListXX
            // afterwards.
            this.DialogResult = DialogResult.Yes;
        }

        private void RPTZFListD_QJ_Shown(object sender, EventArgs e)
        {
            ListToTable(ListXX);
        }

        /// <summary>
        /// Select returns a snapshot array, so rows can be deleted inside the loop. Rows with both
        /// dates blank are silently deleted. A row with only one date blank, or with a start later
        /// than its end, shows a message and stops confirmation.
        /// </summary>
        private bool CheckData()
        {
            bool _rst = true;

            DataRow[] dr1 = _DT.Select();
            foreach (DataRow dr14 in dr1)
            {
                // A DBNull cell converts to an empty string, which is how blank cells are detected
                // here.
                if (dr14["STA_DD"].ToString() == "" && dr14["END_DD"].ToString() == "")
                {
                    dr14.Delete();
                    continue;
                }

                if (dr14["STA_DD"].ToString() == "")
                {
                    CMessageBox.Show("开始日期不能为空！");
                    return false;
                }

                if (dr14["END_DD"].ToString() == "")
                {
                    CMessageBox.Show("截止日期不能为空！");
                    return false;
                }

                if (Convert.ToDateTime(dr14["STA_DD"]) > Convert.ToDateTime(dr14["END_DD"]))
                {
                    CMessageBox.Show("开始日期不能大于截止日期！");
                    return false;
                }
            }
            return _rst;
        }

        private void btnCNL_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Whenever the grid raises AfterRefresh, sets both date columns to 150 pixels wide and
        /// turns off the check box in their DateTimePicker editors.
        /// </summary>
        private void grid1_AfterRefresh(object sender, EventArgs e)
        {
            CGridDateTimeTextBoxColumn sf = grid1.DBGridTableStyle.GridColumnStyles["STA_DD"] as CGridDateTimeTextBoxColumn;
            sf.Width = 150;
            (sf.Editor as DateTimePicker).ShowCheckBox = false;

            CGridDateTimeTextBoxColumn ef = grid1.DBGridTableStyle.GridColumnStyles["END_DD"] as CGridDateTimeTextBoxColumn;
            ef.Width = 150;
            (ef.Editor as DateTimePicker).ShowCheckBox = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid hides the ITM column and binds to the "DATA_QJ" member. The cancel button
        /// closes the form through its DialogResult of No. The sort box is a drop-down list whose
        /// two items come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPTQJList));
            this.panel2 = new System.Windows.Forms.Panel();
            this.grid1 = new CDataGrid();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel3 = new CLabel();
            this.lblto = new CLabel();
            this.cLabel1 = new CLabel();
            this.dtBgn = new CDateTimePicker();
            this.dtEnd = new CDateTimePicker();
            this.cLabel2 = new CLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.R_year = new CRadioButton();
            this.R_Quarter = new CRadioButton();
            this.R_month = new CRadioButton();
            this.R_day = new CRadioButton();
            this.btnADD = new CButtonXP();
            this.com_px = new CComboBox();
            this.btnCNL = new CButtonXP();
            this.btnCFM = new CButtonXP();
            this.btnDEL = new CButtonXP();
            this.pnl_bottom = new CPanel();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnl_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grid1);
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // grid1
            // 
            this.grid1.AllowNavigation = false;
            this.grid1.AllowSorting = false;
            this.grid1.AutoFillWidth = false;
            this.grid1.BackgroundColor = System.Drawing.Color.White;
            this.grid1.CaptionVisible = false;
            this.grid1.DataMember = "DATA_QJ";
            this.grid1.DBGridTableStyle = null;
            this.grid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.grid1, "grid1");
            this.grid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HideFields = "ITM";
            this.grid1.InCellAutoComplete = false;
            this.grid1.InitWidth = true;
            this.grid1.Name = "grid1";
            this.grid1.ResourceID = "MNG.TF_JBSQ";
            this.grid1.RowHeaderWidth = 44;
            this.grid1.StyleFields = "STA_DD=G\nEND_DD=G";
            this.grid1.AfterRefresh += new System.EventHandler(this.grid1_AfterRefresh);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblto, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dtBgn, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dtEnd, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnADD, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.com_px, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // lblto
            // 
            resources.ApplyResources(this.lblto, "lblto");
            this.lblto.BorderColor = System.Drawing.Color.Empty;
            this.lblto.Name = "lblto";
            this.lblto.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // dtBgn
            // 
            resources.ApplyResources(this.dtBgn, "dtBgn");
            this.dtBgn.DataMember = "";
            this.dtBgn.DateRangeStartID = "";
            this.dtBgn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBgn.Name = "dtBgn";
            this.dtBgn.Value = new System.DateTime(2008, 7, 2, 0, 0, 0, 0);
            // 
            // dtEnd
            // 
            resources.ApplyResources(this.dtEnd, "dtEnd");
            this.dtEnd.DataMember = "";
            this.dtEnd.DateRangeStartID = "dtB";
            this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Value = new System.DateTime(2008, 7, 2, 0, 0, 0, 0);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // flowLayoutPanel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 4);
            this.flowLayoutPanel1.Controls.Add(this.R_year);
            this.flowLayoutPanel1.Controls.Add(this.R_Quarter);
            this.flowLayoutPanel1.Controls.Add(this.R_month);
            this.flowLayoutPanel1.Controls.Add(this.R_day);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // R_year
            // 
            resources.ApplyResources(this.R_year, "R_year");
            this.R_year.Name = "R_year";
            this.R_year.UseCompatibleTextRendering = true;
            this.R_year.UseVisualStyleBackColor = true;
            // 
            // R_Quarter
            // 
            resources.ApplyResources(this.R_Quarter, "R_Quarter");
            this.R_Quarter.Name = "R_Quarter";
            this.R_Quarter.UseCompatibleTextRendering = true;
            this.R_Quarter.UseVisualStyleBackColor = true;
            // 
            // R_month
            // 
            this.R_month.Checked = true;
            resources.ApplyResources(this.R_month, "R_month");
            this.R_month.Name = "R_month";
            this.R_month.TabStop = true;
            this.R_month.UseCompatibleTextRendering = true;
            this.R_month.UseVisualStyleBackColor = true;
            // 
            // R_day
            // 
            resources.ApplyResources(this.R_day, "R_day");
            this.R_day.Name = "R_day";
            this.R_day.UseCompatibleTextRendering = true;
            this.R_day.UseVisualStyleBackColor = true;
            // 
            // btnADD
            // 
            this.btnADD.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnADD, "btnADD");
            this.btnADD.Name = "btnADD";
            this.btnADD.UseVisualStyleBackColor = true;
            this.btnADD.Click += new System.EventHandler(this.btnADD_Click);
            // 
            // com_px
            // 
            this.com_px.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com_px.FormattingEnabled = true;
            this.com_px.Items.AddRange(new object[] {
            resources.GetString("com_px.Items"),
            resources.GetString("com_px.Items1")});
            resources.ApplyResources(this.com_px, "com_px");
            this.com_px.Name = "com_px";
            // 
            // btnCNL
            // 
            this.btnCNL.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCNL.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this.btnCNL, "btnCNL");
            this.btnCNL.Name = "btnCNL";
            this.btnCNL.UseVisualStyleBackColor = true;
            this.btnCNL.Click += new System.EventHandler(this.btnCNL_Click);
            // 
            // btnCFM
            // 
            this.btnCFM.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCFM.BtnStyle = XPStyle.Primary;
            resources.ApplyResources(this.btnCFM, "btnCFM");
            this.btnCFM.Name = "btnCFM";
            this.btnCFM.UseVisualStyleBackColor = true;
            this.btnCFM.Click += new System.EventHandler(this.btnCFM_Click);
            // 
            // btnDEL
            // 
            this.btnDEL.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDEL, "btnDEL");
            this.btnDEL.Name = "btnDEL";
            this.btnDEL.UseVisualStyleBackColor = true;
            this.btnDEL.Click += new System.EventHandler(this.btnDEL_Click);
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnl_bottom.Controls.Add(this.btnCFM);
            this.pnl_bottom.Controls.Add(this.btnDEL);
            this.pnl_bottom.Controls.Add(this.btnCNL);
            resources.ApplyResources(this.pnl_bottom, "pnl_bottom");
            this.pnl_bottom.Name = "pnl_bottom";
            // 
            // RPTQJList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnl_bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RPTQJList";
            this.Load += new System.EventHandler(this.RPTZFListD_QJ_Load);
            this.Shown += new System.EventHandler(this.RPTZFListD_QJ_Shown);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnl_bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
