/*
 * Handles the chart wizard form's events. Finish writes the chosen chart kind, type, caption and
 * schema into dr. For tabs 3 to 6 it also turns control values into TfChartDx records, which
 * AddModifyDxProp inserts into or updates in dsFC's TF_FCHART_DX table; Cancel rolls dr back. The
 * X/Y/Z select and unselect buttons move field rows between _unSelectDt and three per-axis tables.
 * ChangeWizardStep shows the active step and then calls DrawWizardButton to enable the navigation
 * buttons. InitDDLCol fills six combo boxes with the column names of dsSrc's first table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FlashChart;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
	public partial class FcSubWizard : System.Windows.Forms.Form
	{
		#region Form_Event

		/// <summary>
		/// Tabs 0 to 2 store a serialized chart in DATA_SCHEMA. Tabs 3 to 6 leave DATA_SCHEMA empty
		/// and store one property row per input control instead. Either way the row edit is ended
		/// and the dialog returns OK.
		/// </summary>
		private void FinishButton_Click(object sender, System.EventArgs e)
		{
			FcGraph flashGraph = Fg;
			// The kind is stored one-based, so tab index 5 is saved as CHART_KND 6.
			dr["CHART_KND"] = (tabFKnd.SelectedIndex + 1);
			if (tabFKnd.SelectedIndex < 3)
			{
				dr["CHART_TYPE"] = cType;
				dr["CAPTION"] = flashGraph.Caption;
				// The schema text comes from FcCharts.SaveChart, which is given the type resolved
				// from cType and the graph Fg.
				dr["DATA_SCHEMA"] = FcCharts.SaveChart(FcCharts.GetType(cType), flashGraph);
			}
			else
			{
				// Each entry pairs an input control with the remark text that becomes PROP_REM.
				// The list is cleared and reused for each control group.
				List<object[]> lstCtrl = new List<object[]>();
				List<TfChartDx> lstDx = new List<TfChartDx>();


				// DevExpress 仪表盘, 红绿灯控件类型
				if (tabFKnd.SelectedIndex == 3 || tabFKnd.SelectedIndex == 4)
				{
					dr["CHART_TYPE"] = tabFKnd.SelectedIndex == 3 ? "DXGauge" : "DXRGDGauge";
					dr["CAPTION"] = tabFKnd.SelectedIndex == 3 ? this.txtGaugeCaption.Text : this.txtRGDGCaption.Text;
					// Gauge settings live in TF_FCHART_DX rows, not in DATA_SCHEMA.
					dr["DATA_SCHEMA"] = string.Empty;

					#region Save DX Gauge

					// DX Gauge 文本框属性 
					if (tabFKnd.SelectedIndex == 3)
					{
						lstCtrl.Add(new object[] { this.txtGaugePerCount, "每行个数" });
						lstCtrl.Add(new object[] { this.txtGaugeRedSV, "红灯开始值" });
						lstCtrl.Add(new object[] { this.txtGaugeRedEV, "红灯区间长度值" });
						lstCtrl.Add(new object[] { this.txtGaugeYellowSV, "黄灯开始值" });
						lstCtrl.Add(new object[] { this.txtGaugeYellowEV, "黄灯区间长度值" });
						lstCtrl.Add(new object[] { this.txtGaugeGreenSV, "绿灯开始值" });
						lstCtrl.Add(new object[] { this.txtGaugeGreenEV, "绿灯区间长度值" });
					}
					else
					{
						lstCtrl.Add(new object[] { this.txtRGDGPerCount, "每行个数" });
						lstCtrl.Add(new object[] { this.txtRGDGRedSV, "红灯开始值" });
						lstCtrl.Add(new object[] { this.txtRGDGRedEV, "红灯结束值" });
						lstCtrl.Add(new object[] { this.txtRGDGYellowSV, "黄灯开始值" });
						lstCtrl.Add(new object[] { this.txtRGDGYellowEV, "黄灯结束值" });
						lstCtrl.Add(new object[] { this.txtRGDGGreenSV, "绿灯开始值" });
						lstCtrl.Add(new object[] { this.txtRGDGGreenEV, "绿灯结束值" });
					}

					// All records take FC_NO and ITM from dr, so they can be matched back to this
					// chart item.
					for (int i = 0; i < lstCtrl.Count; i++)
					{
						TfChartDx Dx = new TfChartDx();
						CTextBox ctrl = lstCtrl[i][0] as CTextBox;
						Dx.fcNo = dr["FC_NO"].ToString();
						Dx.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
						// The property name is the control name without its three-letter prefix,
						// for example "txtGaugeRedSV" becomes "GaugeRedSV".
						Dx.propName = ctrl.Name.Substring(3, ctrl.Name.Length - 3);
						Dx.propValue = ctrl.Text;
						Dx.propRem = lstCtrl[i][1].ToString();
						lstDx.Add(Dx);
					}

					// DX Gauge 下拉框属性 
					lstCtrl.Clear();
					if (tabFKnd.SelectedIndex == 3)
					{
						lstCtrl.Add(new object[] { this.ddlGaugeTargetCol, "仪表盘目标值" });
						lstCtrl.Add(new object[] { this.ddlGaugeCmpCol, "仪表盘对比字段" });
						lstCtrl.Add(new object[] { this.ddlGaugeContent, "仪表盘内容字段" });
					}
					else
					{
						lstCtrl.Add(new object[] { this.ddlRGDGTargetCol, "红绿灯目标值" });
						lstCtrl.Add(new object[] { this.ddlRGDGCmpCol, "红绿灯对比字段" });
						lstCtrl.Add(new object[] { this.ddlRGDGContent, "红绿灯内容字段" });
					}

					for (int i = 0; i < lstCtrl.Count; i++)
					{
						TfChartDx Dx = new TfChartDx();
						CComboBox ctrl = lstCtrl[i][0] as CComboBox;
						Dx.fcNo = dr["FC_NO"].ToString();
						Dx.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
						Dx.propName = ctrl.Name.Substring(3, ctrl.Name.Length - 3);
						// The stored value is the bound Value column, which InitDDLCol fills with
						// source column names.
						Dx.propValue = ctrl.SelectedValue.ToString();
						Dx.propRem = lstCtrl[i][1].ToString();
						lstDx.Add(Dx);
					}

					// Save and Update 
					if (dr.RowState == DataRowState.Detached)
					{
						// Once the row is added its state is Added rather than Modified, so the
						// Modified check below does not write the properties a second time.
						dr.Table.Rows.Add(dr);
						AddModifyDxProp(lstDx);
					}
					if (dr.RowState == DataRowState.Modified)
						AddModifyDxProp(lstDx);

					#endregion
				}

				// Both grid tabs save text, checkbox and (for pivot only) list box settings
				// through the same record-building steps.
				if (tabFKnd.SelectedIndex == 5 || tabFKnd.SelectedIndex == 6)
				{
					dr["CHART_TYPE"] = tabFKnd.SelectedIndex == 5 ? "DXGridView" : "DXPivotGrid";
					dr["CAPTION"] = tabFKnd.SelectedIndex == 5 ? this.txtGridViewCaption.Text : this.txtPivotGridCaption.Text;
					dr["DATA_SCHEMA"] = string.Empty;

					#region Save DX Grid

					// DX Grid 文本框属性 
					if (tabFKnd.SelectedIndex == 5)
					{
						lstCtrl.Add(new object[] { this.txtGridViewHeight, "普通列表高度" });
						lstCtrl.Add(new object[] { this.txtGridViewWidth, "普通列表宽度" });
						lstCtrl.Add(new object[] { this.txtGridViewRNum, "普通列表每页笔数" });
					}
					else
					{
						lstCtrl.Add(new object[] { this.txtPivotGridHeight, "透视图列表高度" });
						lstCtrl.Add(new object[] { this.txtPivotGridWidth, "透视图列表宽度" });
						lstCtrl.Add(new object[] { this.txtPivotGridRNum, "透视图列表每页笔数" });
					}

					for (int i = 0; i < lstCtrl.Count; i++)
					{
						TfChartDx Dx = new TfChartDx();
						CTextBox ctrl = lstCtrl[i][0] as CTextBox;
						Dx.fcNo = dr["FC_NO"].ToString();
						Dx.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
						Dx.propName = ctrl.Name.Substring(3, ctrl.Name.Length - 3);
						Dx.propValue = ctrl.Text;
						Dx.propRem = lstCtrl[i][1].ToString();
						lstDx.Add(Dx);
					}

					// Remove TextBox
					lstCtrl.Clear();

					#region Control Checkbox
					
					if (tabFKnd.SelectedIndex == 5)
					{
						lstCtrl.Add(new object[] { this.chkGridViewEptExcel, "普通列表导出Excel" });
						lstCtrl.Add(new object[] { this.chkGridViewAllRow, "普通列表单行显示" });
					}
					else
					{
						lstCtrl.Add(new object[] { this.chkPivotGridEptExcel, "透视图列表导出Excel" });
						lstCtrl.Add(new object[] { this.chkPivotGridAllRow, "透视图列表单行显示" });
					}

					for (int i = 0; i < lstCtrl.Count; i++)
					{
						TfChartDx Dx = new TfChartDx();
						CCheckBox ctrl = lstCtrl[i][0] as CCheckBox;
						Dx.fcNo = dr["FC_NO"].ToString();
						Dx.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
						Dx.propName = ctrl.Name.Substring(3, ctrl.Name.Length - 3);
						// Checkbox state is stored as "T" or "F".
						Dx.propValue = ctrl.Checked ? "T" : "F";
						Dx.propRem = lstCtrl[i][1].ToString();
						lstDx.Add(Dx);
					}

					#endregion

					#region Control ListBox

					// Remove CheckBox 
					lstCtrl.Clear();
					// List Group
					if (tabFKnd.SelectedIndex == 6)
					{
						lstCtrl.Add(new object[] { this.lstPivotGridFieldX, "透视图列表透视分析X轴" });
						lstCtrl.Add(new object[] { this.lstPivotGridFieldY, "透视图列表透视分析Y轴" });
						lstCtrl.Add(new object[] { this.lstPivotGridFieldZ, "透视图列表透视分析Z轴" });
					}

					// Only the pivot tab fills the list here. For the plain grid view tab the list
					// is empty, so this loop does nothing.
					for (int i = 0; i < lstCtrl.Count; i++)
					{
						TfChartDx Dx = new TfChartDx();
						CListBox ctrl = lstCtrl[i][0] as CListBox;
						string lstCtrlValue = "";
   
						Dx.fcNo = dr["FC_NO"].ToString();
						Dx.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
						Dx.propName = ctrl.Name.Substring(3, ctrl.Name.Length - 3);
						// Non-empty VALUE entries are joined with a trailing ";", so items "A",
						// "", "B" give "A;B;".
						foreach (DataRowView v in ctrl.Items)
						{
							if (string.IsNullOrEmpty(v["VALUE"].ToString()) == false)
								lstCtrlValue += v["VALUE"].ToString() + ";";
						}
						Dx.propValue = lstCtrlValue;
						Dx.propRem = lstCtrl[i][1].ToString();
						lstDx.Add(Dx);
					}

					// Save and Update 
					if (dr.RowState == DataRowState.Detached)
					{
						dr.Table.Rows.Add(dr);
						AddModifyDxProp(lstDx);
					}
					if (dr.RowState == DataRowState.Modified)
						AddModifyDxProp(lstDx);

					#endregion

					#endregion
				}
			}
			// This commits the edits made to dr above. Setting DialogResult then closes the modal
			// form.
			dr.EndEdit();
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// This discards the pending edits on dr so the row keeps its earlier values, and closes
		/// the dialog with Cancel.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			dr.CancelEdit();
			this.DialogResult = DialogResult.Cancel;
		}

		#endregion Form_Event
		#region Element_Event

		/// <summary>
		/// Shows a resource hint beside the hovered textbox for 3000 ms.
		/// </summary>
		private void txtGaugeRedSV_MouseEnter(object sender, EventArgs e)
		{
			CTextBox ctrl = sender as CTextBox;
			tooltip.Show(ResourceCenter.ResourceManager["INV.FCHART.GAUGEMAXPERCENT"], ctrl, 3000);
		}

		/// <summary>
		/// Shows the integer-input hint beside the hovered textbox for 3000 ms.
		/// </summary>
		private void txtGridViewHeight_MouseEnter(object sender, EventArgs e)
		{
			CTextBox ctrl = sender as CTextBox;
			tooltip.Show(ResourceCenter.ResourceManager["INV.FCHART.INPUTOVERINT"], ctrl, 3000);
		}

		/// <summary>
		/// Only the exact text "0" is rejected, so input like "00" passes. On rejection focus goes
		/// back to the box.
		/// </summary>
		private void txtGridViewHeight_Leave(object sender, EventArgs e)
		{
			CTextBox ctrl = sender as CTextBox;
			if (ctrl.Text == "0")
			{
				CMessageBox.Show(ResourceCenter.ResourceManager["INV.FCHART.INPUTOVERINT"]);
				ctrl.Focus();
			}
		}

		/// <summary>
		/// The limit counts bytes in Encoding.Default rather than characters, so a character that
		/// takes several bytes counts several times toward 50.
		/// </summary>
		private void txtGaugeCaption_Leave(object sender, EventArgs e)
		{
			CTextBox ctrl = sender as CTextBox;
			if (Encoding.Default.GetByteCount(ctrl.Text) > 50)
			{
				CMessageBox.Show(string.Format(ResourceCenter.ResourceManager["COMMON.HINT.CHARSIZEOVER"], "50"));
				ctrl.Focus();
			}
		}

		/// <summary>
		/// Shows the same 50-limit message as the Leave check, as a 3000 ms tooltip.
		/// </summary>
		private void txtGaugeCaption_MouseEnter(object sender, EventArgs e)
		{
			CTextBox ctrl = sender as CTextBox;
			tooltip.Show(string.Format(ResourceCenter.ResourceManager["COMMON.HINT.CHARSIZEOVER"], "50"), ctrl, 3000);
		}

		#region ListBox_Event

		/// <summary>
		/// lstPivotGridUnSelect 透視圖列表未選擇欄位清單
		/// </summary>
		private void lstPivotGridUnSelect_DragDrop(object sender, DragEventArgs e)
		{
		}

		private void lstPivotGridUnSelect_DragEnter(object sender, DragEventArgs e)
		{

		}

		private void lstPivotGridUnSelect_DragOver(object sender, DragEventArgs e)
		{

		}

		/// <summary>
		/// One handler serves the X, Y and Z select buttons. The sender's Name picks the target
		/// table, and the selected unselected fields are moved there.
		/// </summary>
		private void btnSelectX_Click(object sender, EventArgs e)
		{
			CButtonXP ctrl = sender as CButtonXP;
			if (lstPivotGridUnSelect.SelectedIndices.Count > 0)
			{
				//移動原始資料
				DataRow nRow = null;
				DataRow[] rowstodelete = new DataRow[lstPivotGridUnSelect.SelectedIndices.Count];

				for (int i = 0; i < lstPivotGridUnSelect.SelectedIndices.Count; i++)
				{
					// Selected indices refer to the list's view order, so the row is looked up
					// through DefaultView rather than Rows.
					DataRow _oRow = _unSelectDt.DefaultView[lstPivotGridUnSelect.SelectedIndices[i]].Row;
					if (ctrl.Name == "btnSelectX")
						nRow = _selectXDt.NewRow();
					else if (ctrl.Name == "btnSelectY")
						nRow = _selectYDt.NewRow();
					else if (ctrl.Name == "btnSelectZ")
						nRow = _selectZDt.NewRow();

					nRow["Index"] = _oRow["Index"];
					nRow["Text"] = _oRow["Text"];
					nRow["Value"] = _oRow["Value"];

					//第一次加入資料
					if (ctrl.Name == "btnSelectX")
						_selectXDt.Rows.Add(nRow);
					else if (ctrl.Name == "btnSelectY")
						_selectYDt.Rows.Add(nRow);
					else if (ctrl.Name == "btnSelectZ")
						_selectZDt.Rows.Add(nRow);

					// Originals are only collected here and deleted after the loop, because
					// deleting a row removes it from DefaultView and would shift the later
					// selected indices.
					rowstodelete[i] = _oRow;
				}
				//移除原始資料
				foreach (DataRow dr in rowstodelete)
				{
					dr.Delete();
				}

				// AcceptChanges commits the added rows and physically removes the deleted ones, so
				// both tables hold only current rows.
				if (ctrl.Name == "btnSelectX")
					_selectXDt.AcceptChanges();
				else if (ctrl.Name == "btnSelectY")
					_selectYDt.AcceptChanges();
				else if (ctrl.Name == "btnSelectZ")
					_selectZDt.AcceptChanges();

				_unSelectDt.AcceptChanges();
			}
		}
	   
		/// <summary>
		/// One handler serves the three unselect buttons. It moves the selected rows of the
		/// matching axis table back into _unSelectDt, copying Index, Text and Value.
		/// </summary>
		private void btnUnSelectX_Click(object sender, EventArgs e)
		{
			CButtonXP ctrl = sender as CButtonXP;
			if (ctrl.Name == "btnUnSelectX")
			{
				if (lstPivotGridFieldX.SelectedIndices.Count > 0)
				{
					DataRow nRow = null;
					DataRow[] rowstodelete = new DataRow[lstPivotGridFieldX.SelectedIndices.Count];
					for (int i = 0; i < lstPivotGridFieldX.SelectedIndices.Count; i++)
					{
						// Here the selected index is applied directly to the axis table's Rows
						// collection.
						DataRow _oRow = _selectXDt.Rows[lstPivotGridFieldX.SelectedIndices[i]];
						nRow = _unSelectDt.NewRow();

						nRow["Index"] = _oRow["Index"];
						nRow["Text"] = _oRow["Text"];
						nRow["Value"] = _oRow["Value"];

						_unSelectDt.Rows.Add(nRow);
						rowstodelete[i] = _oRow;
					}
					foreach (DataRow dr in rowstodelete)
					{
						dr.Delete();
					}
					_selectXDt.AcceptChanges();
					_unSelectDt.AcceptChanges();
				}
			}
			else if (ctrl.Name == "btnUnSelectY")
			{
				if (lstPivotGridFieldY.SelectedIndices.Count > 0)
				{
					DataRow nRow = null;
					DataRow[] rowstodelete = new DataRow[lstPivotGridFieldY.SelectedIndices.Count];
					for (int i = 0; i < lstPivotGridFieldY.SelectedIndices.Count; i++)
					{
						DataRow _oRow = _selectYDt.Rows[lstPivotGridFieldY.SelectedIndices[i]];
						nRow = _unSelectDt.NewRow();

						nRow["Index"] = _oRow["Index"];
						nRow["Text"] = _oRow["Text"];
						nRow["Value"] = _oRow["Value"];

						_unSelectDt.Rows.Add(nRow);
						rowstodelete[i] = _oRow;
					}
					foreach (DataRow dr in rowstodelete)
					{
						dr.Delete();
					}
					_selectYDt.AcceptChanges();
					_unSelectDt.AcceptChanges();
				}
			}
			else if (ctrl.Name == "btnUnSelectZ")
			{
				if (lstPivotGridFieldZ.SelectedIndices.Count > 0)
				{
					DataRow nRow = null;
					DataRow[] rowstodelete = new DataRow[lstPivotGridFieldZ.SelectedIndices.Count];
					for (int i = 0; i < lstPivotGridFieldZ.SelectedIndices.Count; i++)
					{
						DataRow _oRow = _selectZDt.Rows[lstPivotGridFieldZ.SelectedIndices[i]];
						nRow = _unSelectDt.NewRow();

						nRow["Index"] = _oRow["Index"];
						nRow["Text"] = _oRow["Text"];
						nRow["Value"] = _oRow["Value"];

						_unSelectDt.Rows.Add(nRow);
						rowstodelete[i] = _oRow;
					}
					foreach (DataRow dr in rowstodelete)
					{
						dr.Delete();
					}
					_selectZDt.AcceptChanges();
					_unSelectDt.AcceptChanges();
				}
 
			}
		}

		private void lstPivotGridFieldX_DragOver(object sender, DragEventArgs e)
		{
		}

		private void lstPivotGridFieldX_DragEnter(object sender, DragEventArgs e)
		{
		}

		private void lstPivotGridFieldX_DragDrop(object sender, DragEventArgs e)
		{
		}

		private void lstPivotGridFieldY_DragDrop(object sender, DragEventArgs e)
		{

		}

		private void lstPivotGridFieldY_DragEnter(object sender, DragEventArgs e)
		{

		}

		private void lstPivotGridFieldY_DragOver(object sender, DragEventArgs e)
		{

		}

		private void lstPivotGridFieldZ_DragOver(object sender, DragEventArgs e)
		{

		}

		private void lstPivotGridFieldZ_DragEnter(object sender, DragEventArgs e)
		{

		}

		private void lstPivotGridFieldZ_DragDrop(object sender, DragEventArgs e)
		{

		}

		#endregion ListBox_Event

		#endregion Element_Event

		#region Common_Event

		/// <summary>
		/// 繪製
		/// </summary>
		private void DrawWizardButton()
		{
			if (liWizardStep != null)
			{
				// Start has no Previous button, Finish has no Next button, and only Finish and
				// Complete enable the Finish button.
				switch (liWizardStep[ActivateStep].StepType)
				{
					case WizardStepType.Start:
						btnPrevious.Enabled = false;
						btnNext.Enabled = true;
						btnFinish.Enabled = false;
						break;
					case WizardStepType.Step:
						btnPrevious.Enabled = true;
						btnNext.Enabled = true;
						btnFinish.Enabled = false;
						break;
					case WizardStepType.Finish:
						btnPrevious.Enabled = true;
						btnNext.Enabled = false;
						btnFinish.Enabled = true;
						break;
					case WizardStepType.Complete:
						// Complete hides the navigation instead of disabling it, leaving only
						// Finish.
						btnPrevious.Visible = false;
						btnNext.Visible = false;
						btnFinish.Enabled = true;
						break;
				}
			}
		}
		/// <summary>
		///改變當前顯示文件
		/// </summary>
		private void ChangeWizardStep()
		{
			// These guards keep ActivateStep a valid index before DrawWizardButton uses it at the
			// end.
			if (liWizardStep == null) return;
			if (ActivateStep < 0 || ActivateStep >= liWizardStep.Count) return;
			if (_ctrlType == "FL")
			{
				FcWizardStep ws = liWizardStep[ActivateStep];
				ws.BringToFront();
				ws.Dock = System.Windows.Forms.DockStyle.Fill;
				// In single-step mode every shown step becomes Complete, so DrawWizardButton hides
				// Previous and Next.
				if (this.SingleStep)
					ws.StepType = WizardStepType.Complete;
				// Steps 1 and 2 refresh their content each time they are shown.
				switch (ActivateStep)
				{
					case 1:
						RefreshPropertyGrid();
						break;
					case 2:
						ChartPropSetting();
						break;
				}
			}
			// The buttons are redrawn even when _ctrlType is not "FL".
			DrawWizardButton();
		}

		// Add or Modify TF_FCHART_DX
		private void AddModifyDxProp(List<TfChartDx> lstDx)
		{
			// Each record is matched on FC_NO, TFC_ITM and PROP_NAME. A match is updated,
			// otherwise a new row is added, so saving the same chart twice updates rather than
			// duplicates.
			DataTable dt = dsFC.Tables["TF_FCHART_DX"] as DataTable;
			for (int i = 0; i < lstDx.Count; i++)
			{
				DataRow[] drs = dt.Select(string.Format("FC_NO = '{0}' AND TFC_ITM = {1}  AND PROP_NAME = '{2}'",
					lstDx[i].fcNo, lstDx[i].tfcItm, lstDx[i].propName));
				if (drs != null && drs.Length > 0)
				{
					// Only PROP_VALUE is updated, so an existing row keeps its original PROP_REM.
					drs[0]["PROP_VALUE"] = lstDx[i].propValue;
				}
				else
				{
					DataRow drNew = dt.NewRow();
					drNew["TFC_ITM"] = lstDx[i].tfcItm;
					drNew["FC_NO"] = lstDx[i].fcNo;
					drNew["PROP_NAME"] = lstDx[i].propName;
					drNew["PROP_VALUE"] = lstDx[i].propValue;
					drNew["PROP_REM"] = lstDx[i].propRem;
					dt.Rows.Add(drNew);
				}
			}
		}

		/// <summary>
		/// The method does nothing when dsSrc is null or has no tables. Otherwise it builds a
		/// Text/Value list of the first table's column names, for example columns A and B give the
		/// items "", "A", "B".
		/// </summary>
		private void InitDDLCol()
		{
			if (dsSrc != null && dsSrc.Tables.Count > 0)
			{
				DataTable dtSrc = dsSrc.Tables[0];
				DataTable dt = new DataTable("DropDownList");
				dt.Columns.Add("Text", Type.GetType("System.String"));
				dt.Columns.Add("Value", Type.GetType("System.String"));
				// 將Value欄位設定為table的主要key，因ComboBox中的
				// SelectedValue為該值，不可相同，否則將會發生錯誤
				dt.PrimaryKey = new DataColumn[] { dt.Columns["Value"] };
				// The blank first row gives every combo an empty choice ahead of the column names.
				dt.LoadDataRow(new string[] { "", "" }, true);

				foreach (DataColumn dc in dtSrc.Columns)
				{
					string s = dc.ColumnName;
					dt.LoadDataRow(new string[] { s, s }, true);
				}
				// Each combo gets its own copy, because combos bound to the same table share one
				// position and would change together.
				ddlGaugeCmpCol.DataSource = dt.Copy();
				ddlGaugeCmpCol.DisplayMember = "Text";
				ddlGaugeCmpCol.ValueMember = "Value";
				ddlGaugeCmpCol.Refresh();
				ddlGaugeContent.DataSource = dt.Copy();
				ddlGaugeContent.DisplayMember = "Text";
				ddlGaugeContent.ValueMember = "Value";
				ddlGaugeContent.Refresh();
				ddlGaugeTargetCol.DataSource = dt.Copy();
				ddlGaugeTargetCol.DisplayMember = "Text";
				ddlGaugeTargetCol.ValueMember = "Value";
				ddlGaugeTargetCol.Refresh();
				ddlRGDGCmpCol.DataSource = dt.Copy();
				ddlRGDGCmpCol.DisplayMember = "Text";
				ddlRGDGCmpCol.ValueMember = "Value";
				ddlRGDGCmpCol.Refresh();
				ddlRGDGContent.DataSource = dt.Copy();
				ddlRGDGContent.DisplayMember = "Text";
				ddlRGDGContent.ValueMember = "Value";
				ddlRGDGContent.Refresh();
				ddlRGDGTargetCol.DataSource = dt.Copy();
				ddlRGDGTargetCol.DisplayMember = "Text";
				ddlRGDGTargetCol.ValueMember = "Value";
				ddlRGDGTargetCol.Refresh();
			}
		}

		#endregion Common_Event
	}
}
