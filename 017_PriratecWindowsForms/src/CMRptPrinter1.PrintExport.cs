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
			bool flag = !isCustom && lstMod.SelectedIndex < 0;
			if (!flag)
			{
				bool flag2 = !isCustom && Priratec.Common.CommonVar.CompInfo.CaseID != "144" && this._reportDataSet != null && this._reportDataSet.Tables[0].Rows.Count > 1000;
				if (flag2)
				{
					CMessageBox.Show("打印数量查出范围，最多一次可打印1000笔，请按报表右下方的过滤按钮重新过滤数据。");
				}
				else
				{
					CWaitingForm cWaitingForm = new CWaitingForm();
					cWaitingForm.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
					cWaitingForm.Show(this);
					Application.DoEvents();
					try
					{
						DataDynamics.ActiveReports.Document.Document reportDocument = null;
						bool flag3 = isCustom;
						if (flag3)
						{
							reportDocument = this.GetCustomReport();
						}
						else
						{
							reportDocument = this.GetTemplateReport();
						}
						cWaitingForm.Close();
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
					bool flag2 = isCustom;
					if (flag2)
					{
						reportDocument = this.GetCustomReport();
					}
					else
					{
						reportDocument = this.GetTemplateReport();
					}
					bool flag3 = type == "pdf";
					if (flag3)
					{
						this.pdfExport1.Export(reportDocument, path);
					}
					else
					{
						bool flag4 = type == "tif";
						if (flag4)
						{
							this.tiffExport1.Export(reportDocument, path);
						}
						else
						{
							bool flag5 = type == "xls";
							if (flag5)
							{
								this.xlsExport1.Export(reportDocument, path);
							}
						}
					}
					bool flag6 = open;
					if (flag6)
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
			bool flag = dataTable != null;
			if (flag)
			{
				bool found = false;
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					bool flag2 = dataTable.Rows[i]["MOD_ID"].ToString() == modID;
					if (flag2)
					{
						this.lstMod.SelectedIndex = i;
						found = true;
						break;
					}
				}
				if (!found)
				{
					this.lstMod.SelectedIndex = -1;
				}
			}
			this.Export(isCustom, path, type, open);
		}
		private void SetFieldList()
		{
			bool flag = this._columnStypeCollection != null;
			if (flag)
			{
				this._dtColumn.Clear();
				foreach (CColumnStyleInfo cColumnStyleInfo in this._columnStypeCollection)
				{
					bool flag2 = cColumnStyleInfo.ColumnState == EColumnState.Available || cColumnStyleInfo.ColumnState == EColumnState.Always;
					if (flag2)
					{
						DataRow dataRow = this._dtColumn.NewRow();
						dataRow["COLUMN_SHOW"] = ((cColumnStyleInfo.ColumnState == EColumnState.Available) ? "T" : "F");
						dataRow["COLUMN_NAME"] = cColumnStyleInfo.ColumnName;
						dataRow["COLUMN_TEXT"] = cColumnStyleInfo.HeaderText;
						bool flag3 = cColumnStyleInfo.ColumnStyle != null && cColumnStyleInfo.ColumnStyle.Width > 0;
						if (flag3)
						{
							dataRow["COLUMN_WIDTH"] = cColumnStyleInfo.ColumnStyle.Width;
						}
						else
						{
							dataRow["COLUMN_WIDTH"] = 50;
						}
						dataRow["UNITE_NAME"] = cColumnStyleInfo.UniteName;
						dataRow["UNITE_TEXT"] = cColumnStyleInfo.UniteText;
						dataRow["DATA_TYPE"] = cColumnStyleInfo.DataType;
						bool flag4 = cColumnStyleInfo.ColumnStyle != null;
						if (flag4)
						{
							dataRow["FORMAT"] = cColumnStyleInfo.ColumnStyle.Format;
						}
						this._dtColumn.Rows.Add(dataRow);
					}
				}
				this._dtColumn.AcceptChanges();
				this.cDataGrid1.RefreshDBGrid(this._dtColumn.DataSet);
				this.cDataGrid1.AllowNew(false);
				this.cDataGrid1.AllowDelete(false);
			}
		}
		private List<string> GetMergeColumn(System.Collections.ArrayList ad, string columnName)
		{
			List<string> result = new List<string>();
			for (int i = 0; i < ad.Count; i++)
			{
				List<string> list = (List<string>)ad[i];
				bool flag2 = list.Contains(columnName);
				if (flag2)
				{
					for (int j = 0; j < list.Count; j++)
					{
						bool flag3 = list[j] != columnName;
						if (flag3)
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
