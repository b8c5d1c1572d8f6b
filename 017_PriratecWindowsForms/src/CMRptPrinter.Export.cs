/*
 * Exports a report to a file and can open it, builds the grid's list of selectable columns, and
 * looks up the columns grouped with a given column. The public Export selects the module whose
 * MOD_ID matches in lstMod and then calls the private Export, which reads that selection when no
 * custom report is asked for. Export shows a waiting form while it builds the custom or template
 * report and writes it as pdf, tif or xls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using Priratec.Global;
namespace Priratec.Windows.Forms
{
    public partial class CMRptPrinter : CMForm
    {
        /// <summary>
        /// 导出报表文件
        /// </summary>
        private void Export(bool isCustom, string path, string type, bool open)
        {
            // A template export needs a selected module; without one the method returns before the
            // waiting form is shown.
            if (isCustom == false && lstMod.SelectedIndex < 0)
            {
                return;
            }

            CWaitingForm waitfrm = new CWaitingForm();
            waitfrm.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            waitfrm.Show(this);
            // Lets the waiting form paint before the export blocks the UI thread.
            System.Windows.Forms.Application.DoEvents();
            try
            {
                DataDynamics.ActiveReports.Document.Document rep = null;

                if (isCustom)
                {
                    rep = this.GetCustomReport();
                }
                else
                {
                    rep = this.GetTemplateReport();
                }

                // The match is case-sensitive; any other type exports nothing, but open still
                // starts the path.
                if (type == "pdf")
                {
                    this.pdfExport1.Export(rep, path);
                }
                else if (type == "tif")
                {
                    this.tiffExport1.Export(rep, path);
                }
                else if (type == "xls")
                {
                    this.xlsExport1.Export(rep, path);
                }

                if (open)
                {
                    // Starts the file at path with the shell, so a path that cannot be opened
                    // throws into the catch below.
                    Process.Start(path);
                }
                waitfrm.Close();
            }
            catch (Exception ex)
            {
                // On failure the waiting form is closed too, and the error is shown in a message
                // box instead of being rethrown.
                waitfrm.Close();
                CMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 导出报表文件
        /// </summary>
        public void Export(string modID, bool isCustom, string path, string type, bool open)
        {
            DataTable dtModule = lstMod.DataSource as DataTable;
            if (dtModule != null)
            {
                // Clearing the selection first means an unknown modID leaves nothing selected, so
                // a template export then returns without output. If the list has no DataTable
                // source, the current selection is kept.
                lstMod.SelectedIndex = -1;
                for (int i = 0; i < dtModule.Rows.Count; ++i)
                {
                    // The first row whose MOD_ID text equals modID wins.
                    if (dtModule.Rows[i]["MOD_ID"].ToString() == modID)
                    {
                        lstMod.SelectedIndex = i;
                        break;
                    }
                }
            }

            this.Export(isCustom, path, type, open);
        }


        /// <summary>
        /// 设置字段可用字段和不可用字段列表
        /// </summary>
        private void SetFieldList()
        {
            if (this._columnStypeCollection != null)
            {
                // Clearing first makes repeated calls rebuild the list instead of appending to it.
                this._dtColumn.Clear();
                foreach (CColumnStyleInfo column in this._columnStypeCollection)
                {
                    // Only editable and hidden columns are listed: COLUMN_SHOW is "T" for editable
                    // and "F" for hidden.
                    if (column.ColumnState == EColumnState.Editable || column.ColumnState == EColumnState.Hide)
                    {
                        DataRow row = this._dtColumn.NewRow();
                        row["COLUMN_SHOW"] = column.ColumnState == EColumnState.Editable ? "T" : "F";
                        row["COLUMN_NAME"] = column.ColumnName;
                        row["COLUMN_TEXT"] = column.HeaderText;
                        if (column.ColumnStyle != null && column.ColumnStyle.Width > 0)
                        {
                            row["COLUMN_WIDTH"] = column.ColumnStyle.Width;
                        }
                        else
                        {
                            // A missing style or a width of 0 or less falls back to 50.
                            row["COLUMN_WIDTH"] = 50;
                        }
                        row["UNITE_NAME"] = column.UniteName;
                        row["UNITE_TEXT"] = column.UniteText;
                        row["DATA_TYPE"] = column.DataType;
                        if (column.ColumnStyle != null)
                        {
                            row["FORMAT"] = column.ColumnStyle.Format;
                        }
                        this._dtColumn.Rows.Add(row);
                    }
                }
                // Marks the rebuilt rows as unchanged, so later grid edits stand apart from the
                // load.
                this._dtColumn.AcceptChanges();
                this.cDataGrid1.RefreshDBGrid(this._dtColumn.DataSet);
                // Rows can't be added or deleted; only the built list can be edited.
                this.cDataGrid1.AllowNew(false);
                this.cDataGrid1.AllowDelete(false);
            }

        }
        /// <summary>
        /// 获得合计关系列
        /// </summary>
        private List<string> GetMergeColumn(ArrayList ad, string columnName)
        {
            // ad holds lists of column names. For groups [A,B,C] and [D], asking for "B" returns
            // [A,C]. It returns an empty list when no group has the column.
            List<string> result = new List<string>();
            for (int i = 0; i < ad.Count; i++)
            {
                List<string> list = (List<string>)ad[i];
                if (list.Contains(columnName))
                {
                    for (int index = 0; index < list.Count; index++)
                    {
                        if (list[index] != columnName)
                        {
                            result.Add(list[index]);
                        }
                    }
                    break;
                }
            }
            return result;
        }
    }
}
