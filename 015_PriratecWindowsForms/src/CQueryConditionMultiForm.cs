using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Adds several query conditions at once: one line per field of FieldTable (Item, Text, Value,
    /// Pinyin); every ticked line with a value becomes a CConditionInfo in LstConditionInfo when the
    /// user confirms (F8 / OK). With enableOperator the conditions are joined by And, else they carry
    /// no operator.
    /// </summary>
    public class CQueryConditionMultiForm : CForm
    {
        private readonly bool _enableOperator;
        private readonly DataGridView _grid = new DataGridView();
        private readonly List<CConditionInfo> _conditions = new List<CConditionInfo>();
        private DataTable _fieldTable;

        public CQueryConditionMultiForm(bool enableOperator)
        {
            _enableOperator = enableOperator;
            Text = CResourceManager.GetValue("CQUERYCONDITIONMULTIFORM.TITLE");
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.RowHeadersVisible = false;
            _grid.AutoGenerateColumns = false;
            DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
            check.Name = "SELECT";
            check.Width = 30;
            DataGridViewTextBoxColumn field = new DataGridViewTextBoxColumn();
            field.Name = "TEXT";
            field.HeaderText = CResourceManager.GetValue("CQUERYCONDITIONMULTIFORM.FIELD");
            field.ReadOnly = true;
            field.Width = 150;
            DataGridViewComboBoxColumn condition = new DataGridViewComboBoxColumn();
            condition.Name = "CONDITION";
            condition.HeaderText = CResourceManager.GetValue("CQUERYCONDITIONMULTIFORM.CONDITION");
            condition.Items.AddRange(new object[] { EConditionType.Equal.ToString(), EConditionType.Like.ToString(), EConditionType.StartWith.ToString(), EConditionType.EndWith.ToString() });
            condition.Width = 110;
            DataGridViewTextBoxColumn value = new DataGridViewTextBoxColumn();
            value.Name = "VALUE";
            value.HeaderText = CResourceManager.GetValue("CQUERYCONDITIONMULTIFORM.VALUE");
            value.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _grid.Columns.AddRange(new DataGridViewColumn[] { check, field, condition, value });

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            Button btnCancel = new Button();
            btnCancel.Text = CResourceManager.GetValue("CQUERYCONDITIONMULTIFORM.CANCEL");
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Button btnOK = new Button();
            btnOK.Text = CResourceManager.GetValue("CQUERYCONDITIONMULTIFORM.OK");
            btnOK.Click += delegate { Submit(); };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(_grid);
            Controls.Add(buttons);
            SubmitForm += delegate { Submit(); };
            CloseForm += delegate { DialogResult = DialogResult.Cancel; };
        }

        /// <summary>The fields offered (Item, Text, Value, Pinyin).</summary>
        public DataTable FieldTable
        {
            get { return _fieldTable; }
            set
            {
                _fieldTable = value;
                _grid.Rows.Clear();
                if (value == null)
                    return;
                foreach (DataRow row in value.Rows)
                {
                    int index = _grid.Rows.Add(false, row["Text"], EConditionType.Like.ToString(), string.Empty);
                    _grid.Rows[index].Tag = row["Value"].ToString();
                }
            }
        }

        /// <summary>The conditions chosen at the last confirm.</summary>
        public List<CConditionInfo> LstConditionInfo { get { return _conditions; } }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _conditions.Clear();
        }

        private void Submit()
        {
            _grid.EndEdit();
            _conditions.Clear();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                string text = Convert.ToString(row.Cells["VALUE"].Value);
                if (!Convert.ToBoolean(row.Cells["SELECT"].Value) || text.Length == 0)
                    continue;
                CConditionInfo info = new CConditionInfo();
                info.ColumnName = (string)row.Tag;
                info.ColumnText = Convert.ToString(row.Cells["TEXT"].Value);
                info.ConditionType = (EConditionType)Enum.Parse(typeof(EConditionType), Convert.ToString(row.Cells["CONDITION"].Value));
                info.ColumnValue = text;
                info.ColumnType = typeof(string);
                info.OperatorType = _enableOperator ? EOperatorType.And : EOperatorType.None;
                _conditions.Add(info);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
