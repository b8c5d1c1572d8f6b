/*
 * A modal picker that turns a DesDataSet's tables, relations and columns into a data-member
 * string. The caller sets DataMemberValue and IsGetTableName before showing it. OnLoad then
 * localizes captions, binds the table combo and reshapes the layout for the kind of control being
 * edited. SubmitClick writes the chosen value back and closes with OK. For a DesDataGrid the
 * result is a table name or "ParentTable.RelationName". For other controls it is "Table.Column",
 * or only a table name when IsGetTableName is true.
 */
using System;
using System.Windows.Forms;
using Priratec.Design.ResourceMng;
using Priratec.Design.Controls;

using Priratec.Design.Data;

namespace Priratec.Design.UI
{
    public partial class DesDataMemberEditorDialog : Form
    {
        /// <summary>
        /// Serves as both input and output: OnLoad reads it to preselect, and SubmitClick
        /// overwrites it. An empty string means nothing was chosen.
        /// </summary>
        public string DataMemberValue;

        private DesControl m_DesControl;
        private DesDataSet m_DataSource;
        /// <summary>
        /// When true for a non-grid control, the column group is hidden and SubmitClick returns
        /// only the selected table's name.
        /// </summary>
        public bool IsGetTableName;
        public DesDataMemberEditorDialog(DesControl desControl, DesDataSet dataSource)
        {
            InitializeComponent();
            this.m_DesControl = desControl;
            this.m_DataSource = dataSource;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            this.Text = CResourceManager.GetValue("DESDATAMEMBEREDITORDIALOG.TITLE");
            this.rbTableName.Text = CResourceManager.GetValue("DESDATAMEMBEREDITORDIALOG.TABLENAME");
            this.lblTableName.Text = CResourceManager.GetValue("DESDATAMEMBEREDITORDIALOG.TABLENAME");
            this.rbRelationName.Text = CResourceManager.GetValue("DESDATAMEMBEREDITORDIALOG.RELATIONNAME");
            this.gbColumns.Text = CResourceManager.GetValue("DESDATAMEMBEREDITORDIALOG.COLUMNS");
            this.lblKeyWord.Text = CResourceManager.GetValue("DESDATAMEMBEREDITORDIALOG.KEYWORD");
            this.btnSubmit.Text = CResourceManager.GetValue("DESDATAMEMBEREDITORDIALOG.SUBMIT");
            // The tables are bound first because selecting a table raises SelectedTableChanged,
            // which fills lstColumns. For that reason lstColumns.SelectedItem is only set after
            // the table below.
            this.cbTableName.DataSource = this.m_DataSource.Tables;
            if (this.m_DesControl is DesDataGrid)
            {
                this.rbTableName.Visible = true;
                this.lblTableName.Visible = false;
                this.gbColumns.Visible = false;
                this.panTop.Dock = System.Windows.Forms.DockStyle.Fill;
                this.cbRelationName.DataSource = this.m_DataSource.Relations;
                if (this.DataMemberValue != null && this.DataMemberValue != "")
                {
                    // A value with no dot is taken as a table name. Any dot means a relation
                    // stored as ParentTable.RelationName, which is found by rebuilding that string
                    // for each relation. For example, "Orders.Lines" selects relation Lines whose
                    // parent table is Orders.
                    if (this.DataMemberValue.IndexOf(".") < 0)
                    {
                        this.rbTableName.Checked = true;
                        this.cbTableName.SelectedItem = this.m_DataSource.Tables[this.DataMemberValue];
                    }
                    else
                    {
                        this.rbRelationName.Checked = true;
                        for (int i = 0; i < this.cbRelationName.Items.Count; i++)
                        {
                            if ((this.cbRelationName.Items[i] as DesDataRelation).ParentTable.TableName + "." + (this.cbRelationName.Items[i] as DesDataRelation).RelationName == this.DataMemberValue)
                            {
                                this.cbRelationName.SelectedIndex = i;
                            }
                        }
                    }
                }
                else
                {
                    this.rbTableName.Checked = true;
                }

                // The grid layout needs only the two radio rows, so the form is shrunk to a fixed
                // height.
                this.Height = 130;
            }
            else
            {
                this.rbTableName.Visible = false;
                this.lblTableName.Visible = true;
                this.rbRelationName.Visible = true;
                this.cbRelationName.Visible = true;
                this.panTop.Height = 32;
                if (IsGetTableName == true)
                {
                    gbColumns.Visible = false;
                    // Hiding the column group also removes its height from the form.
                    this.Height = this.Height - gbColumns.Height;
                    if (!string.IsNullOrEmpty(DataMemberValue))
                        this.cbTableName.SelectedItem = this.m_DataSource.Tables[this.DataMemberValue];
                }
                else if (this.DataMemberValue != null && this.DataMemberValue != "")
                {
                    var tableAndcolumn = this.DataMemberValue.Split('.');
                    // A three-part value is read as a dotted table name plus a column: for A.B.C
                    // the table is A.B and the column is C. Otherwise the first part is the table
                    // and an optional second part is the column.
                    if (tableAndcolumn.Length == 3)
                    {
                        this.cbTableName.SelectedItem = m_DataSource.Tables[tableAndcolumn[0] + "." + tableAndcolumn[1]];
                        this.lstColumns.SelectedItem = m_DataSource.Tables[tableAndcolumn[0] + "." + tableAndcolumn[1]].Columns[tableAndcolumn[2]];
                    }
                    else
                    {
                        this.cbTableName.SelectedItem = this.m_DataSource.Tables[tableAndcolumn[0]];
                        if (tableAndcolumn.Length > 1)
                            this.lstColumns.SelectedItem = this.m_DataSource.Tables[tableAndcolumn[0]].Columns[tableAndcolumn[1]];
                    }
                }
            }
        }

        private void SelectedTableChanged(object sender, EventArgs e)
        {
            if (!(this.m_DesControl is DesDataGrid))
            {
                // The list is reset and rebound to the selected table's columns. The first column
                // is then preselected so that a submit has a column to return; grids skip this
                // because they do not use the list.
                this.lstColumns.DataSource = null;
                this.lstColumns.DataSource = (this.cbTableName.SelectedItem as DesDataTable).Columns;
                if (this.lstColumns.Items.Count > 0)
                {
                    this.lstColumns.SelectedIndex = 0;
                }
            }
        }

        private void SubmitClick(object sender, EventArgs e)
        {
            if (this.m_DesControl is DesDataGrid)
            {
                if (this.rbTableName.Checked)
                {
                    if (this.cbTableName.SelectedItem == null)
                    {
                        this.DataMemberValue = "";
                    }
                    else
                    {
                        this.DataMemberValue = (this.cbTableName.SelectedItem as DesDataTable).TableName;
                    }
                }
                else
                {
                    if (this.cbRelationName.SelectedItem == null)
                    {
                        this.DataMemberValue = "";
                    }
                    else
                    {
                        DesDataRelation relation = this.cbRelationName.SelectedItem as DesDataRelation;
                        this.DataMemberValue = relation.ParentTable.TableName + "." + relation.RelationName;
                    }
                }
            }
            else
            {
                // In table-only mode the null test checks the combo; otherwise it checks the
                // column list. With nothing selected, the result is an empty string.
                if ((IsGetTableName ? this.cbTableName.SelectedItem : this.lstColumns.SelectedItem) == null)
                {
                    this.DataMemberValue = "";
                }
                else
                {
                    if (IsGetTableName == true)
                        this.DataMemberValue = (this.cbTableName.SelectedItem as DesDataTable).TableName;
                    else
                        this.DataMemberValue = (this.cbTableName.SelectedItem as DesDataTable).TableName +
                                           "." +
                                           (this.lstColumns.SelectedItem as DesDataColumn).ColumnName;
                }
            }
            // Setting DialogResult closes the modal form, and the editor accepts the value only
            // for OK.
            this.DialogResult = DialogResult.OK;
        }

        private void AddColumn(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A double-click on the list submits at once, as if the submit button were pressed.
            this.SubmitClick(this.btnSubmit, null);
        }

        private void TextValueChanged(object sender, System.EventArgs e)
        {
            // A blank keyword does nothing. Otherwise the first column whose name starts with the
            // upper-cased keyword is selected; for example, typing ord looks for a name starting
            // with ORD.
            if (!string.IsNullOrEmpty(this.txtKeyWord.Text.Trim()))
            {
                foreach (DesDataColumn column in this.lstColumns.Items)
                {
                    if (column.ColumnName.StartsWith(this.txtKeyWord.Text.ToUpper()))
                    {
                        this.lstColumns.SelectedItem = column;
                        break;
                    }
                }
            }
        }
    }
}
