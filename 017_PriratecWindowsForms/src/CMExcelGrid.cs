/*
 * Lets the user pick a target table from the data set given to the constructor, then choose a
 * target value for each row of a mapping table shown in a three-column grid. InitializeData lists
 * the tables, restores the saved choice from the mapping table's "TargetTable" extended property
 * and binds the grid. Later selection changes clear every TargetField and save the new table name
 * back into that property.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
namespace Priratec.Windows.Forms
{
    public class CMExcelGrid : Priratec.Windows.Forms.CUserControl
    {
        public CMExcelGrid(DataSet ds)
        {
            InitializeComponent();
            _myDs = ds;
        }

        private DataSet _myDs;
        public DataSet MyDs
        {
            get
            {
                return this._myDs;
            }
        }

        public void InitializeData(System.Data.DataTable table)
        {
            // Detached so that setting cbTable.Text during restore doesn't run the handler, which
            // would wipe saved mappings.
            this.cbTable.SelectedIndexChanged -= new System.EventHandler(cbTable_SelectedIndexChanged);
            FillCbTable();
            if (table != null)
            {
                // Precondition: the mapping table carries a "TargetTable" extended property.
                string TargetTable = table.ExtendedProperties["TargetTable"].ToString();
                // An unknown name leaves the combo unselected and the target column without
                // choices.
                if (MyDs.Tables.Contains(TargetTable))
                {
                    this.cbTable.Text = TargetTable;
                    FillTargetDataColumn(TargetTable);
                }
                this.cGrid1.DataSource = table;
                // Grid columns are bound by position, so the mapping table needs SourceField,
                // HeadField and TargetField columns.
                this.cGrid1.Columns[0].DataPropertyName = "SourceField";
                this.cGrid1.Columns[1].DataPropertyName = "HeadField";
                this.cGrid1.Columns[2].DataPropertyName = "TargetField";
            }
            this.cbTable.SelectedIndexChanged += new System.EventHandler(cbTable_SelectedIndexChanged);
        }

        private void FillCbTable()
        {
            this.cbTable.Items.Clear();
            if (MyDs != null)
            {
                foreach (System.Data.DataTable table in MyDs.Tables)
                {
                    this.cbTable.Items.Add(table.TableName);
                }
            }
        }

        private void FillTargetDataColumn(string tablename)
        {
            // Each target cell stores a row's "Value" and shows its "Display", so every listed
            // table needs both columns.
            TargetField.DisplayMember = "Display";
            TargetField.ValueMember = "Value";
            TargetField.DataSource = MyDs.Tables[tablename];
        }

        private void cbTable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            System.Data.DataTable Source_DT = this.cGrid1.DataSource as System.Data.DataTable;
            if (Source_DT == null)
            {
                FillTargetDataColumn(this.cbTable.SelectedItem.ToString());
                return;
            }
            foreach (System.Data.DataRow row in Source_DT.Rows)
            {
                // Old entries hold values from the previous table, so they are blanked before the
                // choices change.
                row["TargetField"] = "";
            }
            string TableName = this.cbTable.SelectedItem.ToString();
            // Saved on the mapping table so the next InitializeData call can restore it.
            Source_DT.ExtendedProperties["TargetTable"] = TableName;
            FillTargetDataColumn(TableName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMExcelGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTop = new CPanel();
            this.cbTable = new CComboBox();
            this.cLabel1 = new CLabel();
            this.cGrid1 = new CDataGridView();
            this.SourceField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new CGridViewTextBoxColumn();
            this.TargetField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlTop.Controls.Add(this.cbTable);
            this.pnlTop.Controls.Add(this.cLabel1);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // cbTable
            // 
            resources.ApplyResources(this.cbTable, "cbTable");
            this.cbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTable.Name = "cbTable";
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cGrid1
            // 
            this.cGrid1.AllowUserToAddRows = false;
            this.cGrid1.AllowUserToDeleteRows = false;
            this.cGrid1.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(148, 199, 199);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cGrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.cGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cGrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SourceField,
            this.Column1,
            this.TargetField});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(178, 178, 255);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.cGrid1.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.cGrid1, "cGrid1");
            this.cGrid1.GridColor = System.Drawing.Color.FromArgb(176, 176, 176);
            this.cGrid1.Name = "cGrid1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(148, 199, 199);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cGrid1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.cGrid1.RowTemplate.Height = 23;
            // 
            // SourceField
            // 
            resources.ApplyResources(this.SourceField, "SourceField");
            this.SourceField.Name = "SourceField";
            this.SourceField.ReadOnly = true;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // TargetField
            // 
            resources.ApplyResources(this.TargetField, "TargetField");
            this.TargetField.Name = "TargetField";
            // 
            // CMExcelGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cGrid1);
            this.Controls.Add(this.pnlTop);
            this.Name = "CMExcelGrid";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private CPanel pnlTop;
        private CComboBox cbTable;
        private CLabel cLabel1;
        private CDataGridView cGrid1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SourceField;
        private CGridViewTextBoxColumn Column1;
        /// <summary>
        /// Its choices are replaced by FillTargetDataColumn on every table change.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn TargetField;
    }
}
