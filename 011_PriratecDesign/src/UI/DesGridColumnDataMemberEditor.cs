/*
 * A property-grid editor for a grid column's column-name property. For a DesGridTextBoxColumn
 * whose Virtual flag is set, it first reads the DataMember of the column's ParentGrid. It then
 * climbs to the nearest DesUserControl to get its DesDataSet, resolves DataMember to a
 * DesDataTable, and opens DesGridColumnDataMemberEditorDialog on that table. If any link in that
 * chain is missing, the value passed in is returned unchanged.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Priratec.Design.Controls;
using Priratec.Design.Data;

namespace Priratec.Design.UI
{
    /// <summary>
    /// The data member editor.
    /// </summary>
    public sealed class DesGridColumnDataMemberEditor : UITypeEditor
    {
        /// <summary>
        /// 取得编辑的值.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // This value is returned as is whenever a check fails or the dialog is cancelled.
            var propertyValue = (string)value;
            if (context != null && provider != null)
            {
                var editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (editorService != null)
                {
                    if (context.Instance is DesGridTextBoxColumn && ((DesGridTextBoxColumn)context.Instance).Virtual)
                    {
                        var column = context.Instance as DesGridTextBoxColumn;
                        DesControl control = column.ParentGrid;
                        // Only a DesDataGrid carries the DataMember that selects the table. A null
                        // or empty DataMember ends the edit without a dialog.
                        if (control is DesDataGrid)
                        {
                            string datamember = (control as DesDataGrid).DataMember;
                            if (datamember != null && datamember != "")
                            {
                                // The climb starts from the grid, so the data set comes from the
                                // user control that contains the grid.
                                while (control != null && !(control is DesUserControl))
                                {
                                    control = control.Parent;
                                }

                                if (control is DesUserControl )
                                {
                                    var dataset = (control as DesUserControl).DataSource;
                                    DesDataTable dataTable = null;
                                    // This is the format DesDataMemberEditorDialog writes for
                                    // grids. No dot means a table name. Otherwise the value is
                                    // ParentTable.RelationName, which resolves to that relation's
                                    // ChildTable; for example, "Orders.Lines" gives the child
                                    // table of relation Lines under Orders.
                                    if (datamember.IndexOf(".") < 0)
                                    {
                                        dataTable = dataset.Tables[datamember];
                                    }
                                    else
                                    {
                                        for (int i = 0; i < dataset.Relations.Count; i++)
                                        {
                                            if (dataset.Relations[i].ParentTable.TableName + "." + dataset.Relations[i].RelationName == datamember)
                                            {
                                                dataTable = dataset.Relations[i].ChildTable;

                                                break;
                                            }
                                        }
                                    }

                                    // When no table or relation matches, dataTable stays null and
                                    // no dialog opens. When several relations match, the first one
                                    // wins.
                                    if (dataTable != null)
                                    {
                                        using (DesGridColumnDataMemberEditorDialog f = new DesGridColumnDataMemberEditorDialog(dataTable))
                                        {
                                            f.ColumnNameValue = propertyValue;
                                            if (editorService.ShowDialog(f) == DialogResult.OK)
                                            {
                                                propertyValue = f.ColumnNameValue;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return propertyValue;
        }

        /// <summary>
        /// Determine whether to include value.
        /// </summary>
        /// <param name="context">
        /// Context information. 
        /// </param>
        /// <returns>
        /// The include value.
        /// </returns>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // This is the same test as in EditValue, so the ellipsis button is offered only to
            // Virtual text box columns. The data-member checks happen later, so the button can
            // still end without a dialog.
            if (context.Instance is DesGridTextBoxColumn && ((DesGridTextBoxColumn)context.Instance).Virtual)
            {
                return UITypeEditorEditStyle.Modal;
            }
            else
            {
                return UITypeEditorEditStyle.None;
            }
        }
    }
}
