/*
 * Prints or exports the report that the selected template or the custom layout produces, and
 * rebuilds the editable field list from the column styles. Print and both Export overloads show a
 * waiting form, build the document with GetCustomReport or GetTemplateReport, and report any
 * exception in a message box. The public Export first selects the template row by MOD_ID, then
 * hands off to the private Export, which reads that selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Windows.Forms.Collections;

namespace Priratec.Windows.Forms
{
	public partial class CMRptPrinter1 : CMForm
	{
		private void Print(bool isCustom)
		{
			// A template export or print needs a selected template; a custom report does not, so
			// the method does nothing only when neither holds.
			bool flag = !isCustom && lstMod.SelectedIndex < 0;
			if (!flag)
			{
				// Template prints are capped at 1000 rows unless the case ID is "144"; custom
				// prints are never capped.
				if (!isCustom && Priratec.Common.CommonVar.CompInfo.CaseID != "144" && this._reportDataSet != null && this._reportDataSet.Tables[0].Rows.Count > 1000)
				{
					CMessageBox.Show("打印数量查出范围，最多一次可打印1000笔，请按报表右下方的过滤按钮重新过滤数据。");
				}
				else
				{
					CWaitingForm cWaitingForm = new CWaitingForm();
					cWaitingForm.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
					cWaitingForm.Show(this);
					// DoEvents lets the waiting form paint before the report build blocks the UI
					// thread.
					Application.DoEvents();
					try
					{
						DataDynamics.ActiveReports.Document.Document reportDocument = null;
						if (isCustom)
						{
							reportDocument = this.GetCustomReport();
						}
						else
						{
							reportDocument = this.GetTemplateReport();
						}
						// The waiting form closes before printing starts, so it is not left over
						// the print dialog.
						cWaitingForm.Close();
						if (this._printerName.Length > 0)
						{
							reportDocument.Printer.PrinterName = this._printerName;
						}
						// The first argument is the inverse of the printer-setting checkbox.
						reportDocument.Print(!this.chkPrinterSetting.Checked, true, false);
					}
					catch (Exception ex)
					{
						cWaitingForm.Close();
						CMessageBox.Show(ex.Message);
					}
				}
			}
		}
		private void Export(bool isCustom, string path, string type, bool open)
		{
			bool flag = !isCustom && lstMod.SelectedIndex < 0;
			if (!flag)
			{
				CWaitingForm cWaitingForm = new CWaitingForm();
				cWaitingForm.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
				cWaitingForm.Show(this);
				Application.DoEvents();
				try
				{
					DataDynamics.ActiveReports.Document.Document reportDocument = null;
					if (isCustom)
					{
						reportDocument = this.GetCustomReport();
					}
					else
					{
						reportDocument = this.GetTemplateReport();
					}
					// A type other than "pdf", "tif" or "xls" writes no file but still reaches the
					// open step.
					if (type == "pdf")
					{
						this.pdfExport1.Export(reportDocument, path);
					}
					else
					{
						if (type == "tif")
						{
							this.tiffExport1.Export(reportDocument, path);
						}
						else
						{
							if (type == "xls")
							{
								this.xlsExport1.Export(reportDocument, path);
							}
						}
					}
					if (open)
					{
						System.Diagnostics.Process.Start(path);
					}
					cWaitingForm.Close();
				}
				catch (Exception ex)
				{
					cWaitingForm.Close();
					CMessageBox.Show(ex.Message);
				}
			}
		}
		public void Export(string modID, bool isCustom, string path, string type, bool open)
		{
			DataTable dataTable = this.lstMod.DataSource as DataTable;
			if (dataTable != null)
			{
				bool found = false;
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					if (dataTable.Rows[i]["MOD_ID"].ToString() == modID)
					{
						this.lstMod.SelectedIndex = i;
						found = true;
						break;
					}
				}
				if (!found)
				{
					// An unknown modID clears the selection, so a template export then does
					// nothing; if DataSource is not a DataTable, the current selection is kept.
					this.lstMod.SelectedIndex = -1;
				}
			}
			this.Export(isCustom, path, type, open);
		}
		private void SetFieldList()
		{
			if (this._columnStypeCollection != null)
			{
				this._dtColumn.Clear();
				foreach (CColumnStyleInfo cColumnStyleInfo in this._columnStypeCollection)
				{
					// Only Available and Always columns are listed; COLUMN_SHOW is "T" for
					// Available and "F" for Always.
					if (cColumnStyleInfo.ColumnState == EColumnState.Available || cColumnStyleInfo.ColumnState == EColumnState.Always)
					{
						DataRow dataRow = this._dtColumn.NewRow();
						dataRow["COLUMN_SHOW"] = ((cColumnStyleInfo.ColumnState == EColumnState.Available) ? "T" : "F");
						dataRow["COLUMN_NAME"] = cColumnStyleInfo.ColumnName;
						dataRow["COLUMN_TEXT"] = cColumnStyleInfo.HeaderText;
						if (cColumnStyleInfo.ColumnStyle != null && cColumnStyleInfo.ColumnStyle.Width > 0)
						{
							dataRow["COLUMN_WIDTH"] = cColumnStyleInfo.ColumnStyle.Width;
						}
						else
						{
							// A missing style or a width of zero or less falls back to 50; FORMAT
							// stays unset when there is no style.
							dataRow["COLUMN_WIDTH"] = 50;
						}
						dataRow["UNITE_NAME"] = cColumnStyleInfo.UniteName;
						dataRow["UNITE_TEXT"] = cColumnStyleInfo.UniteText;
						dataRow["DATA_TYPE"] = cColumnStyleInfo.DataType;
						if (cColumnStyleInfo.ColumnStyle != null)
						{
							dataRow["FORMAT"] = cColumnStyleInfo.ColumnStyle.Format;
						}
						this._dtColumn.Rows.Add(dataRow);
					}
				}
				// AcceptChanges marks the rebuilt rows as unchanged before the grid is rebound to
				// their DataSet with adding and deleting disabled.
				this._dtColumn.AcceptChanges();
				this.cDataGrid1.RefreshDBGrid(this._dtColumn.DataSet);
				this.cDataGrid1.AllowNew(false);
				this.cDataGrid1.AllowDelete(false);
			}
		}
		/// <summary>
		/// Each entry of ad is a group of column names. The method returns the other members of the
		/// first group that holds columnName, so groups [["A","B","C"]] with "B" give ["A","C"]. It
		/// returns an empty list when no group holds the name.
		/// </summary>
		private List<string> GetMergeColumn(System.Collections.ArrayList ad, string columnName)
		{
			List<string> result = new List<string>();
			for (int i = 0; i < ad.Count; i++)
			{
				List<string> list = (List<string>)ad[i];
				if (list.Contains(columnName))
				{
					for (int j = 0; j < list.Count; j++)
					{
						if (list[j] != columnName)
						{
							result.Add(list[j]);
						}
					}
					break;
				}
			}
			return result;
		}
	}
}
