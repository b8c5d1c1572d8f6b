/*
 * Edits one DesDataTable in a modal dialog. On Load it copies the table's name and caption into
 * text boxes, lists its columns, and builds a context menu for adding and removing columns. Column
 * changes go straight into the table's Columns collection, whether a column is added, removed or
 * edited in the property grid for the selected list item. The name and caption are written back
 * only when the submit handler passes its checks, which then sets DialogResult to OK; closing the
 * dialog sets Cancel.
 */
namespace App.Design
{
    using Priratec.Windows.Forms;
    using Priratec.Design;
    using Priratec.Design.Windows;
    using Priratec.Design.Data;
    using System;
    using System.Collections.Generic;

    internal class DataTableEditorForm : CDialogForm
    {
        private DesDataTable _table;
        private System.ComponentModel.IContainer components;
        private CLabel lblTableName;
        private CTextBox txtTableName;
        private CTextBox txtCaption;
        private CLabel lblCaption;
        private CButtonXP btnRelations;
        private CButtonXP btnSubmit;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private CPanel cPanel1;
        private CGroupBox gbColumns;
        private CListBox lstColumns;
        private CSplitter cSplitter1;
        private System.Windows.Forms.PropertyGrid pgControlProp;
        private CContextMenu cmColumns;
        /// <summary>
        /// The table must be non-null and belong to a DataSet before the form loads, because the
        /// Load handler reads _table.DataSet.Tables.
        /// </summary>
        public DataTableEditorForm(DesDataTable desTable)
        {
            this.InitializeComponent();
            this._table = desTable;
        }

        private void DataTableEditorForm_Load(object sender, EventArgs e)
        {
            txtTableName.Text = _table.TableName;
            txtCaption.Text = _table.Caption;
            this.BindColumns();
            InitContextMenu();
            // Relations need another table to link to, so the button is enabled here only when the
            // owning DataSet holds at least two tables.
            if (_table.DataSet.Tables.Count > 1)
            {
                btnRelations.Enabled = true;
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            if (String.IsNullOrEmpty(txtTableName.Text))
            {
                errorProvider1.SetError(txtTableName, "表名不能为空，请输入！");
                txtTableName.Focus();
                return;
            }
            else
            {
                // Each character is tested on its own against the single-character class, so one
                // character outside the class rejects the whole name.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[A-Za-z0-9-_]");
                for (int i = 0; i < txtTableName.Text.Length; i++)
                {
                    if (!regex.IsMatch(txtTableName.Text[i].ToString()))
                    {
                        errorProvider1.SetError(txtTableName, "输入无效名称，请重新输入！");
                        txtTableName.Focus();
                        return;
                    }
                }
            }
            if (String.IsNullOrEmpty(txtCaption.Text))
            {
                errorProvider1.SetError(txtCaption, "标题不能为空，请输入！");
                txtCaption.Focus();
                return;
            }
            // Checks run in the order name, caption, columns; the first failure marks its control
            // and returns without changing the table.
            if (_table.Columns.Count == 0)
            {
                errorProvider1.SetError(lstColumns, "数据表必须最少具有一个栏位，请输入！");
                return;
            }
            _table.TableName = txtTableName.Text;
            _table.Caption = txtCaption.Text;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void DataTableEditorForm_CloseForm(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnRelations_Click(object sender, EventArgs e)
        {
            using (DesDataRelationEditor deditor = new DesDataRelationEditor(_table))
            {
                deditor.ShowDialog(this);
            }
        }

        private void BindColumns()
        {
            // Clearing DataSource first makes the list rebind to the same collection instance
            // after it has changed. Selecting the last index shows a newly added column at once;
            // with no columns the index becomes -1 and nothing is selected.
            lstColumns.DataSource = null;
            lstColumns.DataSource = _table.Columns;
            lstColumns.SelectedIndex = this._table.Columns.Count - 1;
        }

        private void InitContextMenu()
        {
            CMenuItem menuItem1 = new CMenuItem("新建");
            menuItem1.Click += new EventHandler(NewColumn_Click);
            cmColumns.MenuItems.Add(menuItem1);
            CMenuItem menuItem2 = new CMenuItem("删除");
            menuItem2.Click += new EventHandler(DeleteColumn_Click);
            cmColumns.MenuItems.Add(menuItem2);
            lstColumns.ContextMenu = cmColumns;
        }

        private void NewColumn_Click(object sender, EventArgs e)
        {
            DesDataColumn column = new DesDataColumn();
            column.Virtual = true;
            // Finds the lowest free ColumnN name: with Column1 and Column2 present, i climbs to 3
            // and the new column is named Column3.
            int i = 1;
            string name = null;
            while (true)
            {
                name = string.Format("Column{0}", i);
                if (this._table.Columns.Contains(name))
                {
                    i++;
                    continue;
                }
                break;
            }
            column.ColumnName = name;
            column.Caption = name;
            this._table.Columns.Add(column);
            this.BindColumns();
        }

        private void DeleteColumn_Click(object sender, EventArgs e)
        {
            if (this.lstColumns.SelectedItem != null)
            {
                // After removal, the rebind moves the selection to the last column rather than to
                // a neighbour of the removed one.
                this._table.Columns.Remove(this.lstColumns.SelectedItem as DesDataColumn);
                this.BindColumns();
            }
        }

        private void lstColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid edits the selected column object itself, so its changes need no copying
            // back into the table.
            this.pgControlProp.SelectedObject = this.lstColumns.SelectedItem;
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The dialog's SubmitForm event is wired to the same handler as the submit button, so both
        /// paths go through the same checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTableName = new CLabel();
            this.txtTableName = new CTextBox();
            this.txtCaption = new CTextBox();
            this.lblCaption = new CLabel();
            this.btnRelations = new CButtonXP();
            this.btnSubmit = new CButtonXP();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.cPanel1 = new CPanel();
            this.gbColumns = new CGroupBox();
            this.lstColumns = new CListBox();
            this.cSplitter1 = new CSplitter();
            this.pgControlProp = new System.Windows.Forms.PropertyGrid();
            this.cmColumns = new CContextMenu();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.cPanel1.SuspendLayout();
            this.gbColumns.SuspendLayout();
            this.SuspendLayout();
            //
            // panButton
            //
            this.panButton.Controls.Add(this.btnSubmit);
            this.panButton.Location = new System.Drawing.Point(0, 345);
            this.panButton.Padding = new System.Windows.Forms.Padding(6, 6, 16, 6);
            this.panButton.Size = new System.Drawing.Size(436, 37);
            //
            // panMain
            //
            this.panMain.Controls.Add(this.gbColumns);
            this.panMain.Controls.Add(this.cPanel1);
            this.panMain.Size = new System.Drawing.Size(436, 343);
            //
            // lblTableName
            //
            this.lblTableName.BorderColor = System.Drawing.Color.Empty;
            this.lblTableName.Location = new System.Drawing.Point(13, 13);
            this.lblTableName.Margin = new System.Windows.Forms.Padding(2);
            this.lblTableName.Name = "lblTableName";
            this.lblTableName.Size = new System.Drawing.Size(70, 24);
            this.lblTableName.TabIndex = 0;
            this.lblTableName.Text = "表名";
            this.lblTableName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTableName.UseCompatibleTextRendering = true;
            //
            // txtTableName
            //
            this.txtTableName.BorderColor = System.Drawing.Color.Empty;
            this.txtTableName.Enter2Tab = true;
            this.txtTableName.FormatNullText = true;
            this.txtTableName.Location = new System.Drawing.Point(87, 13);
            this.txtTableName.Margin = new System.Windows.Forms.Padding(2);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new System.Drawing.Size(197, 22);
            this.txtTableName.TabIndex = 1;
            //
            // txtCaption
            //
            this.txtCaption.BorderColor = System.Drawing.Color.Empty;
            this.txtCaption.Enter2Tab = true;
            this.txtCaption.FormatNullText = true;
            this.txtCaption.Location = new System.Drawing.Point(87, 41);
            this.txtCaption.Margin = new System.Windows.Forms.Padding(2);
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Size = new System.Drawing.Size(197, 22);
            this.txtCaption.TabIndex = 3;
            //
            // lblCaption
            //
            this.lblCaption.BorderColor = System.Drawing.Color.Empty;
            this.lblCaption.Location = new System.Drawing.Point(13, 41);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(2);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(70, 24);
            this.lblCaption.TabIndex = 2;
            this.lblCaption.Text = "标题";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCaption.UseCompatibleTextRendering = true;
            //
            // btnRelations
            //
            this.btnRelations.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnRelations.Location = new System.Drawing.Point(317, 40);
            this.btnRelations.Name = "btnRelations";
            this.btnRelations.Size = new System.Drawing.Size(65, 26);
            this.btnRelations.TabIndex = 7;
            this.btnRelations.Text = "关联";
            this.btnRelations.UseVisualStyleBackColor = true;
            this.btnRelations.Click += new System.EventHandler(this.btnRelations_Click);
            //
            // btnSubmit
            //
            this.btnSubmit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSubmit.BtnStyle = Priratec.Windows.Forms.XPStyle.Flat;
            this.btnSubmit.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSubmit.Location = new System.Drawing.Point(333, 6);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(87, 25);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "F8 确定";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            //
            // errorProvider1
            //
            this.errorProvider1.ContainerControl = this;
            //
            // cPanel1
            //
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.txtCaption);
            this.cPanel1.Controls.Add(this.btnRelations);
            this.cPanel1.Controls.Add(this.lblTableName);
            this.cPanel1.Controls.Add(this.txtTableName);
            this.cPanel1.Controls.Add(this.lblCaption);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(436, 74);
            this.cPanel1.TabIndex = 8;
            //
            // gbColumns
            //
            this.gbColumns.Controls.Add(this.lstColumns);
            this.gbColumns.Controls.Add(this.cSplitter1);
            this.gbColumns.Controls.Add(this.pgControlProp);
            this.gbColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbColumns.Location = new System.Drawing.Point(0, 74);
            this.gbColumns.Name = "gbColumns";
            this.gbColumns.Size = new System.Drawing.Size(436, 269);
            this.gbColumns.TabIndex = 10;
            this.gbColumns.TabStop = false;
            this.gbColumns.Text = "栏位";
            //
            // lstColumns
            //
            this.lstColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstColumns.FormattingEnabled = true;
            this.lstColumns.ItemHeight = 16;
            this.lstColumns.Location = new System.Drawing.Point(3, 18);
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.Size = new System.Drawing.Size(217, 248);
            this.lstColumns.TabIndex = 4;
            this.lstColumns.SelectedIndexChanged += new System.EventHandler(this.lstColumns_SelectedIndexChanged);
            //
            // cSplitter1
            //
            this.cSplitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cSplitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.cSplitter1.Location = new System.Drawing.Point(220, 18);
            this.cSplitter1.Name = "cSplitter1";
            this.cSplitter1.Size = new System.Drawing.Size(3, 248);
            this.cSplitter1.TabIndex = 3;
            this.cSplitter1.TabStop = false;
            //
            // pgControlProp
            //
            this.pgControlProp.CommandsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pgControlProp.Dock = System.Windows.Forms.DockStyle.Right;
            this.pgControlProp.HelpVisible = false;
            this.pgControlProp.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgControlProp.Location = new System.Drawing.Point(223, 18);
            this.pgControlProp.Name = "pgControlProp";
            this.pgControlProp.Size = new System.Drawing.Size(210, 248);
            this.pgControlProp.TabIndex = 2;
            this.pgControlProp.ToolbarVisible = false;
            //
            // DesDataTableEditor
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 382);
            this.Name = "DesDataTableEditor";
            this.Text = "数据表编辑器";
            this.SubmitForm += new System.EventHandler(this.btnSubmit_Click);
            this.CloseForm += new System.EventHandler(this.DataTableEditorForm_CloseForm);
            this.Load += new System.EventHandler(this.DataTableEditorForm_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.gbColumns.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
