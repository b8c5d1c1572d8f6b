/*
 * Modal picker for a grid column's bound field. It lists every DesDataColumn of the given table,
 * preselects the one named by ColumnNameValue, and on a double-click or the submit button writes
 * the chosen name back and closes with OK. Captions are loaded from CResourceManager when the form
 * loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Design.ResourceMng;
using Priratec.Design.Data;

namespace Priratec.Design.UI
{
    /// <summary>
    /// 选择表格列绑定的字段（列出一个数据表的字段）
    /// </summary>
    public class DesGridColumnDataMemberEditorDialog : Form
    {
        /// <summary>
        /// 选中的字段名称（打开前设定为当前值）
        /// </summary>
        public string ColumnNameValue;

        private DesDataTable m_DataTable;
        private ListBox lstColumns;
        private FlatButton btnSubmit;

        /// <summary>
        /// The table is only stored here; its columns are read on Load.
        /// </summary>
        public DesGridColumnDataMemberEditorDialog(DesDataTable dataTable)
        {
            this.m_DataTable = dataTable;
            this.lstColumns = new ListBox();
            this.btnSubmit = new FlatButton();
            this.lstColumns.Dock = DockStyle.Fill;
            this.lstColumns.DoubleClick += new EventHandler(this.OnSubmit);
            this.btnSubmit.Dock = DockStyle.Bottom;
            this.btnSubmit.Height = 28;
            this.btnSubmit.Click += new EventHandler(this.OnSubmit);
            this.ClientSize = new Size(260, 320);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            // The list is added before the button. The later-added button is docked first, at the
            // bottom, and the list then fills the remaining space.
            this.Controls.Add(this.lstColumns);
            this.Controls.Add(this.btnSubmit);
            this.Load += new EventHandler(this.OnLoad);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            this.Text = CResourceManager.GetValue("DESDATAMEMBEREDITORDIALOG.COLUMNS");
            this.btnSubmit.Text = CResourceManager.GetValue("DESDATAMEMBEREDITORDIALOG.SUBMIT");
            // ColumnNameValue must be set before the dialog is shown for the current field to be
            // preselected. If no name matches, nothing is selected.
            foreach (DesDataColumn column in this.m_DataTable.Columns)
            {
                this.lstColumns.Items.Add(column);
                if (column.ColumnName == this.ColumnNameValue)
                {
                    this.lstColumns.SelectedItem = column;
                }
            }
        }

        /// <summary>
        /// Serves both the button and a double-click on the list.
        /// </summary>
        private void OnSubmit(object sender, EventArgs e)
        {
            DesDataColumn column = this.lstColumns.SelectedItem as DesDataColumn;
            // With no selection the dialog stays open. Setting DialogResult on a modal form closes
            // it.
            if (column != null)
            {
                this.ColumnNameValue = column.ColumnName;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
