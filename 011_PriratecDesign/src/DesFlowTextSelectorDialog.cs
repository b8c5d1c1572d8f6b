/*
 * Offers the keys of a string dictionary as single-column grid rows, and reports a click on a row
 * through SelectedValue and the OnSelected event. DataSource must be set before the Load event,
 * since the table is built only then. Each row's ID and displayed CONTENT are both the key, and
 * dictionary values are not shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Priratec.Design
{
    public partial class DesFlowTextSelectorDialog : UserControl
    {
        public DesFlowTextSelectorDialog()
        {
            InitializeComponent();
            // Turned off so that only the designer's CONTENT column appears and the ID column of
            // the bound table stays hidden.
            this.dataGridView1.AutoGenerateColumns = false;
        }

        private Dictionary<string, string> m_dict = new Dictionary<string, string>();

        public Dictionary<string, string> DataSource
        {
            get { return m_dict; }
            set { m_dict = value; }
        }

        public event EventHandler OnSelected;

        private string m_selectedValue;

        public string SelectedValue
        {
            get { return m_selectedValue; }
            set { m_selectedValue = value; }
        }

        private void DesFlowTextSelectorDialog_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ID", typeof(string)));
            dt.Columns.Add(new DataColumn("CONTENT", typeof(string)));
            if (m_dict.Count > 0)//变量下拉项
            {
                DataRow row;
                foreach (var kv in m_dict)
                {
                    row = dt.NewRow();
                    row["ID"] = kv.Key;
                    row["CONTENT"] = kv.Key;
                    dt.Rows.Add(row);
                }
            }
            this.dataGridView1.DataSource = dt;
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The binding context's current row follows the clicked row. Its ID is stored before
            // OnSelected fires, so handlers can read SelectedValue.
            DataRowView drView = (DataRowView)(this.BindingContext[this.dataGridView1.DataSource].Current);//当前选中的行

            this.m_selectedValue = drView["ID"].ToString();
            //选择操作
            if (OnSelected != null)
            {
                OnSelected(this,EventArgs.Empty);
            }
        }
    }
}
