/*
 * Builds a modal dialog that summarizes bill lines and lets the user review and adjust
 * promotion-style activity lines before accepting. On load it turns the passed bill, activity and
 * temp tables into six in-memory tables inside one PriratecDataSet: bill amounts totalled per
 * product index and per product, plus type "1" activities (ACT_DZ) and other activities (ACT_ZH),
 * each with its product lines. Three pairs of master/detail grids are bound to these tables
 * through named relations. Editing an ACT_DZ multiplier rescales its lines, and ticking an
 * activity selects or clears all of its lines. On OK the selected ACT_DZ lines are written back to
 * the bill table and into the two public collections that the caller reads after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
	public class POSActDZList1 : CMForm
	{
		private System.ComponentModel.IContainer components;

		private CPanel cPanel1;

		private CButtonXP btnCancel;

		private CButtonXP btnOK;

		private CPanel cPanel2;

		private CPanel cPanel5;

		private CGroupBox cGroupBox2;

		private CPanel cPanel4;

		private CGroupBox cGroupBox3;

		private CPanel cPanel3;

		private CGroupBox cGroupBox1;

		private CPanel cPanel7;

		private CDataGrid dgPrdtDz;

		private CPanel cPanel6;

		private CDataGrid dgActDz;

		private CPanel cPanel9;

		private CDataGrid dgPrdtZh;

		private CPanel cPanel8;

		private CDataGrid dgActZh;

		private CDataGrid dgIndx;

		private CSplitter cSplitter3;

		private CSplitter cSplitter1;

		private CSplitter cSplitter2;

		private CSplitter cSplitter4;

		private CSplitter cSplitter5;

		private CPanel cPanel11;

		private CDataGrid dbPrdt;

		private CPanel cPanel10;

		/// <summary>
		/// Extra lines fed in by the caller; Load reads DEF_NO, QTY, PRD_NO, PRD_MARK, UP and
		/// PRE_ITM from it.
		/// </summary>
		private DataTable m_dtDzTemp;

		/// <summary>
		/// Activity definitions looked up by DEF_NO; ACT_TYPE "1" decides which of the two activity
		/// grids a definition lands in, and NAME becomes its description.
		/// </summary>
		private DataTable m_dtAct;

		/// <summary>
		/// Bill lines; Load only reads them, and btnOK_Click overwrites QTY on rows matched by ITM.
		/// </summary>
		private DataTable m_dtBil;

		/// <summary>
		/// Rebuilt on every OK click; holds the ITM of each selected ACT_DZ line whose UP is empty
		/// or not positive.
		/// </summary>
		private List<int> listSelectItem = new List<int>();

		/// <summary>
		/// Maps ITM to integer quantity for selected ACT_DZ lines with a positive UP, which in Load
		/// come only from the temp table.
		/// </summary>
		private Dictionary<int, int> listSelectItemTemp = new Dictionary<int, int>();

		public List<int> ListSelectItem
		{
			get
			{
				return listSelectItem;
			}
		}

		public Dictionary<int, int> ListSelectItemTemp
		{
			get
			{
				return listSelectItemTemp;
			}
		}

		public DataTable DtDzTemp
		{
			get
			{
				return m_dtDzTemp;
			}
			set
			{
				m_dtDzTemp = value;
			}
		}

		public DataTable DtAct
		{
			get
			{
				return m_dtAct;
			}
			set
			{
				m_dtAct = value;
			}
		}

		public DataTable DtBil
		{
			get
			{
				return m_dtBil;
			}
			set
			{
				m_dtBil = value;
			}
		}

		/// <summary>
		/// Keeps the three tables as passed and builds nothing yet; the grids are filled in the
		/// Load handler. AcceptButton and CancelButton make Enter and Escape trigger the OK and
		/// Cancel handlers.
		/// </summary>
		public POSActDZList1(DataTable dtAct, DataTable dtBil, DataTable dtTempDz)
		{
			InitializeComponent();
			m_dtBil = dtBil;
			m_dtAct = dtAct;
			m_dtDzTemp = dtTempDz;
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>
		/// Builds every grid table from the three input tables in a fixed order: totals first, then
		/// the activity headers, then the activity lines, then the grid bindings. Activity lines
		/// are collected only after all headers exist, because each header row drives the lookup of
		/// its own lines.
		/// </summary>
		private void POSActDZList1_Load(object sender, EventArgs e)
		{
			DataTable indxTable = new DataTable("INDX");
			indxTable.Columns.Add("IDX_NO");
			indxTable.Columns.Add("AMTN", typeof(decimal));
			DataTable prdtTable = new DataTable("PRDT");
			prdtTable.Columns.Add("IDX_NO");
			prdtTable.Columns.Add("PRD_NO");
			prdtTable.Columns.Add("PRD_MARK");
			prdtTable.Columns.Add("QTY", typeof(decimal));
			prdtTable.Columns.Add("AMTN", typeof(decimal));
			// QTY is the activity multiplier the user may edit, and QTY_OLD keeps its starting
			// value as the base for rescaling lines.
			DataTable actDzTable = new DataTable("ACT_DZ");
			actDzTable.Columns.Add("SEL_ID");
			actDzTable.Columns.Add("QTY", typeof(decimal));
			actDzTable.Columns.Add("ACT_DSC");
			actDzTable.Columns.Add("DEF_NO");
			actDzTable.Columns.Add("QTY_OLD", typeof(decimal));
			// QTY_OLD keeps each line's starting quantity so that repeated multiplier edits always
			// scale from the original value, not from the last result.
			DataTable dzPrdtTable = new DataTable("DZ_PRDT");
			dzPrdtTable.Columns.Add("ITM", typeof(int));
			dzPrdtTable.Columns.Add("SEL_ID");
			dzPrdtTable.Columns.Add("PRD_NO");
			dzPrdtTable.Columns.Add("PRD_MARK");
			dzPrdtTable.Columns.Add("QTY", typeof(decimal));
			dzPrdtTable.Columns.Add("DEF_NO");
			dzPrdtTable.Columns.Add("QTY_OLD", typeof(decimal));
			dzPrdtTable.Columns.Add("UP", typeof(decimal));
			DataTable actZhTable = new DataTable("ACT_ZH");
			actZhTable.Columns.Add("SEL_ID");
			actZhTable.Columns.Add("QTY", typeof(decimal));
			actZhTable.Columns.Add("ACT_DSC");
			actZhTable.Columns.Add("DEF_NO");
			DataTable zhPrdtTable = new DataTable("ZH_PRDT");
			zhPrdtTable.Columns.Add("SEL_ID");
			zhPrdtTable.Columns.Add("PRD_NO");
			zhPrdtTable.Columns.Add("PRD_MARK");
			zhPrdtTable.Columns.Add("UP", typeof(decimal));
			zhPrdtTable.Columns.Add("DEF_NO");
			PriratecDataSet priratecDataSet = new PriratecDataSet();
			priratecDataSet.Tables.Add(prdtTable);
			priratecDataSet.Tables.Add(indxTable);
			priratecDataSet.Tables.Add(actDzTable);
			priratecDataSet.Tables.Add(dzPrdtTable);
			priratecDataSet.Tables.Add(actZhTable);
			priratecDataSet.Tables.Add(zhPrdtTable);
			// Passing false skips constraint creation, so the child tables may hold keys with no
			// parent row; the relation names are reused below as grid DataMember paths.
			priratecDataSet.Relations.Add("INDXPRDT", indxTable.Columns["IDX_NO"], prdtTable.Columns["IDX_NO"], false);
			priratecDataSet.Relations.Add("ACT_DZDZ_PRDT", actDzTable.Columns["DEF_NO"], dzPrdtTable.Columns["DEF_NO"], false);
			priratecDataSet.Relations.Add("ACT_ZHZH_PRDT", actZhTable.Columns["DEF_NO"], zhPrdtTable.Columns["DEF_NO"], false);
			// First pass totals every line whose FREE_ID is not "T"; a null FREE_ID counts as not
			// free.
			foreach (DataRow bilRow in m_dtBil.Select("ISNULL(FREE_ID,'')<>'T'"))
			{
				// Lines whose PRD_NO is missing from the local product cache are left out of both
				// totals.
				DataRow prdtRow = DataAssistant.LocalDataAssistant("PRDT").Find(new object[] { bilRow["PRD_NO"] });
				if (prdtRow == null)
				{
					continue;
				}
				decimal qty = default(decimal);
				// TryParse leaves 0 when the text is empty or not numeric, so such a line adds
				// nothing.
				decimal.TryParse(bilRow["QTY"].ToString(), out qty);
				decimal amt = default(decimal);
				decimal.TryParse(bilRow["AMT"].ToString(), out amt);
				string idxNo = prdtRow["IDX1"].ToString();
				string prdNo = prdtRow["PRD_NO"].ToString();
				// One INDX row per product index. For example, two lines in the same index with
				// AMT 10 and 15 give a single row with AMTN 25.
				DataRow[] indxRows = indxTable.Select("IDX_NO='" + idxNo + "'");
				if (indxRows.Length > 0)
				{
					decimal indxAmtn = default(decimal);
					if (!string.IsNullOrEmpty(indxRows[0]["AMTN"].ToString()))
					{
						indxAmtn = Convert.ToDecimal(indxRows[0]["AMTN"]);
					}
					indxRows[0]["AMTN"] = indxAmtn + amt;
				}
				else
				{
					indxTable.Rows.Add(idxNo, amt);
				}
				// One PRDT row per product, summing QTY and AMT; its IDX_NO and PRD_MARK come from
				// the first line seen for that product.
				DataRow[] prdtRows = prdtTable.Select("PRD_NO='" + prdNo + "'");
				if (prdtRows.Length > 0)
				{
					decimal prdtQty = default(decimal);
					decimal prdtAmtn = default(decimal);
					if (!string.IsNullOrEmpty(prdtRows[0]["QTY"].ToString()))
					{
						prdtQty = Convert.ToDecimal(prdtRows[0]["QTY"]);
					}
					if (!string.IsNullOrEmpty(prdtRows[0]["AMTN"].ToString()))
					{
						prdtAmtn = Convert.ToDecimal(prdtRows[0]["AMTN"]);
					}
					prdtRows[0]["AMTN"] = prdtAmtn + amt;
					prdtRows[0]["QTY"] = prdtQty + qty;
				}
				else
				{
					prdtTable.Rows.Add(idxNo, prdNo, bilRow["PRD_MARK"], qty, amt);
				}
			}
			// Second pass collects activity headers from free lines that carry a DEF_NO, and from
			// any line with ZH_ITMS set.
			foreach (DataRow freeRow in m_dtBil.Select("(ISNULL(FREE_ID,'')='T' AND ISNULL(DEF_NO,'')<>'') OR ISNULL(ZH_ITMS,'')<>''"))
			{
				string defNo = freeRow["DEF_NO"].ToString();
				if (string.IsNullOrEmpty(defNo))
				{
					continue;
				}
				// Activities start selected unless the bill line's IS_SELECT is "F".
				string selId = "T";
				if (freeRow["IS_SELECT"].ToString() == "F")
				{
					selId = "F";
				}
				DataRow[] actRows = m_dtAct.Select("DEF_NO='" + defNo + "'");
				if (actRows.Length > 0)
				{
					// Each DEF_NO is added once, so the first matching bill line decides its
					// selection state and multiplier.
					if (actRows[0]["ACT_TYPE"].ToString() == "1")
					{
						if (actDzTable.Select("DEF_NO='" + defNo + "'").Length <= 0)
						{
							// DOUBLE gives the starting multiplier (default 1) and is stored as
							// both QTY and QTY_OLD.
							decimal times = new decimal(1L);
							if (!string.IsNullOrEmpty(freeRow["DOUBLE"].ToString()))
							{
								times = Convert.ToDecimal(freeRow["DOUBLE"]);
							}
							actDzTable.Rows.Add(selId, times, actRows[0]["NAME"], defNo, times);
						}
					}
					else if (actZhTable.Select("DEF_NO='" + defNo + "'").Length <= 0)
					{
						// ACT_ZH rows always get QTY 1, and that column is hidden in its grid.
						actZhTable.Rows.Add(selId, 1, actRows[0]["NAME"], defNo);
					}
				}
			}
			// Adds type "1" activities that appear only in the temp table, for rows with positive
			// QTY, as unselected with multiplier 1.
			foreach (DataRow dzTempRow in m_dtDzTemp.Select("ISNULL(QTY,0)>0"))
			{
				string defNo = dzTempRow["DEF_NO"].ToString();
				if (string.IsNullOrEmpty(defNo))
				{
					continue;
				}
				string selId = "F";
				DataRow[] actRows = m_dtAct.Select("DEF_NO='" + defNo + "'");
				if (actRows.Length <= 0 || !(actRows[0]["ACT_TYPE"].ToString() == "1") || actDzTable.Select("DEF_NO='" + defNo + "'").Length > 0)
				{
					continue;
				}
				decimal times = new decimal(1L);
				actDzTable.Rows.Add(selId, times, actRows[0]["NAME"], defNo, times);
			}
			// Fills each ACT_DZ activity's lines. Bill lines with that DEF_NO inherit the
			// activity's SEL_ID and get UP 0. Temp lines with a PRD_NO are always unselected, use
			// PRE_ITM as ITM, and keep their own UP.
			DataRow[] actTableRows = actDzTable.Select();
			foreach (DataRow actDzRow in actTableRows)
			{
				string selId = actDzRow["SEL_ID"].ToString();
				DataRow[] bilRows = m_dtBil.Select("DEF_NO='" + actDzRow["DEF_NO"].ToString() + "'");
				foreach (DataRow bilRow in bilRows)
				{
					dzPrdtTable.Rows.Add(bilRow["ITM"], selId, bilRow["PRD_NO"], bilRow["PRD_MARK"], bilRow["QTY"], bilRow["DEF_NO"], bilRow["QTY"], 0);
				}
				DataRow[] dzTempRows = m_dtDzTemp.Select("DEF_NO='" + actDzRow["DEF_NO"].ToString() + "'");
				foreach (DataRow dzTempRow in dzTempRows)
				{
					if (!string.IsNullOrEmpty(dzTempRow["PRD_NO"].ToString()))
					{
						dzPrdtTable.Rows.Add(dzTempRow["PRE_ITM"], "F", dzTempRow["PRD_NO"], dzTempRow["PRD_MARK"], dzTempRow["QTY"], dzTempRow["DEF_NO"], dzTempRow["QTY"], dzTempRow["UP"]);
					}
				}
			}
			// Each ACT_ZH activity lists every bill line with its DEF_NO, with no quantity column.
			actTableRows = actZhTable.Select();
			foreach (DataRow actZhRow in actTableRows)
			{
				string selId = actZhRow["SEL_ID"].ToString();
				DataRow[] bilRows = m_dtBil.Select("DEF_NO='" + actZhRow["DEF_NO"].ToString() + "'");
				foreach (DataRow bilRow in bilRows)
				{
					object[] values = new object[5]
					{
						selId,
						bilRow["PRD_NO"],
						bilRow["PRD_MARK"],
						bilRow["UP"],
						bilRow["DEF_NO"]
					};
					zhPrdtTable.Rows.Add(values);
				}
			}
			// Each detail grid uses a "table.relation" path, so it shows only the children of the
			// row current in its master grid.
			dgIndx.DataMember = "INDX";
			dbPrdt.DataMember = "INDX.INDXPRDT";
			dgActDz.DataMember = "ACT_DZ";
			dgPrdtDz.DataMember = "ACT_DZ.ACT_DZDZ_PRDT";
			dgActZh.DataMember = "ACT_ZH";
			dgPrdtZh.DataMember = "ACT_ZH.ACT_ZHZH_PRDT";
			dbPrdt.RefreshDBGrid(priratecDataSet);
			dgIndx.RefreshDBGrid(priratecDataSet);
			dgActDz.RefreshDBGrid(priratecDataSet);
			dgPrdtDz.RefreshDBGrid(priratecDataSet);
			dgActZh.RefreshDBGrid(priratecDataSet);
			dgPrdtZh.RefreshDBGrid(priratecDataSet);
			// All six grids are locked against adding or deleting rows; only the cells opened by
			// the EnableRow handlers can be edited.
			dbPrdt.AllowDelete(false);
			dbPrdt.AllowNew(false);
			dgIndx.AllowDelete(false);
			dgIndx.AllowNew(false);
			dgActDz.AllowDelete(false);
			dgActDz.AllowNew(false);
			dgPrdtDz.AllowDelete(false);
			dgPrdtDz.AllowNew(false);
			dgActZh.AllowDelete(false);
			dgActZh.AllowNew(false);
			dgPrdtZh.AllowDelete(false);
			dgPrdtZh.AllowNew(false);
			// If both activity tables are empty, the layout is left as designed. Otherwise the
			// panel of an empty activity table is hidden, and when ACT_DZ is empty cPanel4 is
			// docked to fill the freed space.
			if (actDzTable.Rows.Count != 0 || actZhTable.Rows.Count != 0)
			{
				if (actDzTable.Rows.Count == 0)
				{
					cPanel5.Visible = false;
					cPanel4.Dock = DockStyle.Fill;
				}
				if (actZhTable.Rows.Count == 0)
				{
					cPanel4.Visible = false;
				}
			}
		}

		/// <summary>
		/// Only DZ_PRDT is read here; ACT_ZH rows and unselected lines are ignored.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			listSelectItem = new List<int>();
			PriratecDataSet priratecDataSet = dgPrdtDz.DataSource as PriratecDataSet;
			DataRow[] dzPrdtRows = priratecDataSet.Tables["DZ_PRDT"].Select();
			foreach (DataRow dzPrdtRow in dzPrdtRows)
			{
				if (dzPrdtRow["SEL_ID"].ToString() == "T")
				{
					object up = dzPrdtRow["UP"];
					if (!string.IsNullOrEmpty(up.ToString()) && Convert.ToDecimal(dzPrdtRow["UP"]) > 0m)
					{
						// Convert.ToInt32 rounds a decimal quantity to the nearest even integer on
						// a tie, e.g. 2.5 becomes 2.
						listSelectItemTemp.Add(Convert.ToInt32(dzPrdtRow["ITM"]), Convert.ToInt32(dzPrdtRow["QTY"]));
						continue;
					}
					listSelectItem.Add(Convert.ToInt32(dzPrdtRow["ITM"]));
					// ITM is placed unquoted in the filter, so it is matched as a number.
					DataRow[] bilRows = m_dtBil.Select("ITM=" + dzPrdtRow["ITM"].ToString());
					if (bilRows.Length > 0)
					{
						bilRows[0]["QTY"] = dzPrdtRow["QTY"];
					}
				}
			}
			// Setting DialogResult closes the dialog when it is shown modally.
			base.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Shows the index name in place of the raw IDX_NO code and marks AMTN as editable in the
		/// column style.
		/// </summary>
		private void dgIndx_AfterRefresh(object sender, EventArgs e)
		{
			CGridTextBoxColumn cGridTextBoxColumn = dgIndx.DBGridTableStyle.GridColumnStyles["IDX_NO"] as CGridTextBoxColumn;
			cGridTextBoxColumn.Width = CompHelper.Information.ColumnWidthInfo.COMMON.Long;
			cGridTextBoxColumn.FormatText += _dcIndx_FormatText;
			(dgIndx.DBGridTableStyle.GridColumnStyles["AMTN"] as CGridTextBoxColumn).OutOfPSWD = true;
			(dgIndx.DBGridTableStyle.GridColumnStyles["AMTN"] as CGridTextBoxColumn).ReadOnly = false;
		}

		private void _dcIndx_FormatText(object sender, FormatTextArgs e)
		{
			DataAssistant.LocalDataAssistant("INDX").FormatText("NAME", e);
		}

		/// <summary>
		/// Hooks the two ACT_DZ cell handlers: a multiplier edit rescales the lines, and a
		/// selection change cascades to the lines.
		/// </summary>
		private void dgActDz_AfterRefresh(object sender, EventArgs e)
		{
			(dgActDz.DBGridTableStyle.GridColumnStyles["SEL_ID"] as CGridBoolColumn).Width = 30;
			(dgActDz.DBGridTableStyle.GridColumnStyles["SEL_ID"] as CGridBoolColumn).ExitCell += dcSelIdDz_ExitCell;
			dgActDz.DBGridTableStyle.GridColumnStyles["ACT_DSC"].Width = 350;
			CGridTextBoxColumn cGridTextBoxColumn = dgActDz.DBGridTableStyle.GridColumnStyles["QTY"] as CGridTextBoxColumn;
			cGridTextBoxColumn.ExitCell += dcDzQty_ExitCell;
			cGridTextBoxColumn.OutOfPSWD = true;
			cGridTextBoxColumn.ReadOnly = false;
		}

		/// <summary>
		/// Rescales every line of the edited activity as QTY_OLD × new ÷ activity QTY_OLD. For
		/// example, a line starting at 4 under a starting multiplier of 2 becomes 4 × 3 ÷ 2 = 6
		/// when the user enters 3. Text that does not parse gives 0, which sets every line of the
		/// activity to 0.
		/// </summary>
		private void dcDzQty_ExitCell(object sender, CColumnEventArgs e)
		{
			if (e.EnterValue != e.ExitValue)
			{
				PriratecDataSet priratecDataSet = dgActDz.DataSource as PriratecDataSet;
				decimal times = default(decimal);
				object exitValue = e.ExitValue;
				decimal.TryParse(exitValue.ToString(), out times);
				DataRowView currentRowView = e.CurrentRowView;
				decimal oldTimes = new decimal(1L);
				object oldTimesValue = currentRowView["QTY_OLD"];
				if (!string.IsNullOrEmpty(oldTimesValue.ToString()))
				{
					oldTimes = Convert.ToDecimal(oldTimesValue);
				}
				string defNo = currentRowView["DEF_NO"].ToString();
				DataTable dzPrdtTable = priratecDataSet.Tables["DZ_PRDT"];
				DataRow[] dzPrdtRows = dzPrdtTable.Select("DEF_NO='" + defNo + "'");
				decimal lineQtyOld;
				foreach (DataRow dzPrdtRow in dzPrdtRows)
				{
					lineQtyOld = default(decimal);
					decimal.TryParse(dzPrdtRow["QTY_OLD"].ToString(), out lineQtyOld);
					dzPrdtRow["QTY"] = lineQtyOld * times / oldTimes;
				}
			}
		}

		/// <summary>
		/// Copies the activity's tick to every DZ_PRDT line with the same DEF_NO, including temp
		/// lines, overriding any earlier per-line choice. The values are compared as strings
		/// because the cell holds boxed booleans.
		/// </summary>
		private void dcSelIdDz_ExitCell(object sender, CColumnEventArgs e)
		{
			if (e.EnterValue.ToString() != e.ExitValue.ToString())
			{
				DataRowView currentRowView = e.CurrentRowView;
				string defNo = currentRowView["DEF_NO"].ToString();
				object dataSource = dgPrdtDz.DataSource;
				DataTable dzPrdtTable = (dataSource as PriratecDataSet).Tables["DZ_PRDT"];
				if (e.ExitValue.ToString() == "True")
				{
					DataRow[] dzPrdtRows = dzPrdtTable.Select("DEF_NO='" + defNo + "'");
					foreach (DataRow dzPrdtRow in dzPrdtRows)
					{
						dzPrdtRow["SEL_ID"] = "T";
					}
				}
				else
				{
					DataRow[] dzPrdtRows = dzPrdtTable.Select("DEF_NO='" + defNo + "'");
					foreach (DataRow dzPrdtRow in dzPrdtRows)
					{
						dzPrdtRow["SEL_ID"] = "F";
					}
				}
			}
		}

		/// <summary>
		/// Lines show the product name and allow per-line quantity edits, independent of the
		/// activity multiplier.
		/// </summary>
		private void dgPrdtDz_AfterRefresh(object sender, EventArgs e)
		{
			CGridBoolColumn cGridBoolColumn = dgPrdtDz.DBGridTableStyle.GridColumnStyles["SEL_ID"] as CGridBoolColumn;
			cGridBoolColumn.Width = 30;
			CGridTextBoxColumn cGridTextBoxColumn = (CGridTextBoxColumn)dgPrdtDz.DBGridTableStyle.GridColumnStyles["PRD_NO"];
			cGridTextBoxColumn.FormatText += dcDzPrdNo_FormatText;
			CGridTextBoxColumn cGridTextBoxColumn2 = (CGridTextBoxColumn)dgPrdtDz.DBGridTableStyle.GridColumnStyles["QTY"];
			cGridTextBoxColumn2.OutOfPSWD = true;
			cGridTextBoxColumn2.ReadOnly = false;
		}

		private void dcDzPrdNo_FormatText(object sender, FormatTextArgs e)
		{
			DataAssistant.LocalDataAssistant("PRDT").FormatText("NAME", e);
		}

		private void dgActZh_AfterRefresh(object sender, EventArgs e)
		{
			dgActZh.DBGridTableStyle.GridColumnStyles["ACT_DSC"].Width = 400;
		}

		private void dgPrdtZh_AfterRefresh(object sender, EventArgs e)
		{
			CGridTextBoxColumn cGridTextBoxColumn = (CGridTextBoxColumn)dgPrdtZh.DBGridTableStyle.GridColumnStyles["PRD_NO"];
			cGridTextBoxColumn.FormatText += dcZhPrdNo_FormatText;
		}

		private void dcZhPrdNo_FormatText(object sender, FormatTextArgs e)
		{
			DataAssistant.LocalDataAssistant("PRDT").FormatText("NAME", e);
		}

		/// <summary>
		/// Only SEL_ID may be edited here; every other INDX column is closed.
		/// </summary>
		private void dgIndx_EnableRow(object sender, GridEnableEventArgs e)
		{
			if (e.ColumnName == "SEL_ID")
			{
				e.EnableCellValue = true;
			}
			else
			{
				e.EnableCellValue = false;
			}
		}

		/// <summary>
		/// Only the selection and the multiplier may be edited.
		/// </summary>
		private void dgActDz_EnableRow(object sender, GridEnableEventArgs e)
		{
			if (e.ColumnName == "SEL_ID" || e.ColumnName == "QTY")
			{
				e.EnableCellValue = true;
			}
			else
			{
				e.EnableCellValue = false;
			}
		}

		/// <summary>
		/// Only per-line selection and quantity may be edited.
		/// </summary>
		private void dgPrdtDz_EnableRow(object sender, GridEnableEventArgs e)
		{
			if (e.ColumnName == "SEL_ID" || e.ColumnName == "QTY")
			{
				e.EnableCellValue = true;
			}
			else
			{
				e.EnableCellValue = false;
			}
		}

		/// <summary>
		/// Lists SEL_ID and QTY, but both are hidden in this grid.
		/// </summary>
		private void dgActZh_EnableRow(object sender, GridEnableEventArgs e)
		{
			if (e.ColumnName == "SEL_ID" || e.ColumnName == "QTY")
			{
				e.EnableCellValue = true;
			}
			else
			{
				e.EnableCellValue = false;
			}
		}

		/// <summary>
		/// Lists SEL_ID and QTY; SEL_ID is hidden in this grid, and ZH_PRDT has no QTY column.
		/// </summary>
		private void dgPrdtZh_EnableRow(object sender, GridEnableEventArgs e)
		{
			if (e.ColumnName == "SEL_ID" || e.ColumnName == "QTY")
			{
				e.EnableCellValue = true;
			}
			else
			{
				e.EnableCellValue = false;
			}
		}

		/// <summary>
		/// The three product-line grids use the same helper to add their extra columns.
		/// </summary>
		private void dgPrdtDz_LoadCustomFields(object sender, EventArgs e)
		{
			PMarkHelper.CreateFieldsForGrid(sender as CDataGrid);
		}

		private void dgPrdtZh_LoadCustomFields(object sender, EventArgs e)
		{
			PMarkHelper.CreateFieldsForGrid(sender as CDataGrid);
		}

		/// <summary>
		/// Reuses the ZH product formatter, which does the same product-name lookup.
		/// </summary>
		private void dbPrdt_AfterRefresh(object sender, EventArgs e)
		{
			CGridTextBoxColumn cGridTextBoxColumn = (CGridTextBoxColumn)dbPrdt.DBGridTableStyle.GridColumnStyles["PRD_NO"];
			cGridTextBoxColumn.FormatText += dcZhPrdNo_FormatText;
		}

		/// <summary>
		/// The product totals grid is fully read-only.
		/// </summary>
		private void dbPrdt_EnableRow(object sender, GridEnableEventArgs e)
		{
			e.EnableCellValue = false;
		}

		private void dbPrdt_LoadCustomFields(object sender, EventArgs e)
		{
			PMarkHelper.CreateFieldsForGrid(sender as CDataGrid);
		}

		/// <summary>
		/// Shared BeforeRefresh handler for all six grids, so they share one decimal-digit setup.
		/// </summary>
		private void dgIndx_BeforeRefresh(object sender, EventArgs e)
		{
			CDataGridSetupHelper.SetBillDecimalDigits(sender as CDataGrid);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. HideFields hides key and base-value columns such as DEF_NO and QTY_OLD,
		/// and each grid's events are wired here, so renaming a handler means changing its wiring
		/// too.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POSActDZList1));
			cPanel1 = new Priratec.Windows.Forms.CPanel();
			btnCancel = new Priratec.Windows.Forms.CButtonXP();
			btnOK = new Priratec.Windows.Forms.CButtonXP();
			cPanel2 = new Priratec.Windows.Forms.CPanel();
			cSplitter4 = new Priratec.Windows.Forms.CSplitter();
			cSplitter3 = new Priratec.Windows.Forms.CSplitter();
			cPanel5 = new Priratec.Windows.Forms.CPanel();
			cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
			cSplitter1 = new Priratec.Windows.Forms.CSplitter();
			cPanel7 = new Priratec.Windows.Forms.CPanel();
			dgPrdtDz = new Priratec.Windows.Forms.CDataGrid();
			cPanel6 = new Priratec.Windows.Forms.CPanel();
			dgActDz = new Priratec.Windows.Forms.CDataGrid();
			cPanel4 = new Priratec.Windows.Forms.CPanel();
			cGroupBox3 = new Priratec.Windows.Forms.CGroupBox();
			cSplitter2 = new Priratec.Windows.Forms.CSplitter();
			cPanel9 = new Priratec.Windows.Forms.CPanel();
			dgPrdtZh = new Priratec.Windows.Forms.CDataGrid();
			cPanel8 = new Priratec.Windows.Forms.CPanel();
			dgActZh = new Priratec.Windows.Forms.CDataGrid();
			cPanel3 = new Priratec.Windows.Forms.CPanel();
			cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
			cSplitter5 = new Priratec.Windows.Forms.CSplitter();
			cPanel11 = new Priratec.Windows.Forms.CPanel();
			dbPrdt = new Priratec.Windows.Forms.CDataGrid();
			cPanel10 = new Priratec.Windows.Forms.CPanel();
			dgIndx = new Priratec.Windows.Forms.CDataGrid();
			cPanel1.SuspendLayout();
			cPanel2.SuspendLayout();
			cPanel5.SuspendLayout();
			cGroupBox2.SuspendLayout();
			cPanel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgPrdtDz).BeginInit();
			cPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgActDz).BeginInit();
			cPanel4.SuspendLayout();
			cGroupBox3.SuspendLayout();
			cPanel9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgPrdtZh).BeginInit();
			cPanel8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgActZh).BeginInit();
			cPanel3.SuspendLayout();
			cGroupBox1.SuspendLayout();
			cPanel11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dbPrdt).BeginInit();
			cPanel10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgIndx).BeginInit();
			SuspendLayout();
			cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel1.Controls.Add(btnCancel);
			cPanel1.Controls.Add(btnOK);
			resources.ApplyResources(cPanel1, "cPanel1");
			cPanel1.Name = "cPanel1";
			btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.Name = "btnCancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
			btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.MyOrange;
			resources.ApplyResources(btnOK, "btnOK");
			btnOK.Name = "btnOK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel2.Controls.Add(cSplitter4);
			cPanel2.Controls.Add(cSplitter3);
			cPanel2.Controls.Add(cPanel5);
			cPanel2.Controls.Add(cPanel4);
			cPanel2.Controls.Add(cPanel3);
			resources.ApplyResources(cPanel2, "cPanel2");
			cPanel2.Name = "cPanel2";
			cSplitter4.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			resources.ApplyResources(cSplitter4, "cSplitter4");
			cSplitter4.Name = "cSplitter4";
			cSplitter4.TabStop = false;
			cSplitter3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			resources.ApplyResources(cSplitter3, "cSplitter3");
			cSplitter3.Name = "cSplitter3";
			cSplitter3.TabStop = false;
			cPanel5.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel5.Controls.Add(cGroupBox2);
			resources.ApplyResources(cPanel5, "cPanel5");
			cPanel5.Name = "cPanel5";
			cGroupBox2.Controls.Add(cSplitter1);
			cGroupBox2.Controls.Add(cPanel7);
			cGroupBox2.Controls.Add(cPanel6);
			resources.ApplyResources(cGroupBox2, "cGroupBox2");
			cGroupBox2.Name = "cGroupBox2";
			cGroupBox2.TabStop = false;
			cSplitter1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			resources.ApplyResources(cSplitter1, "cSplitter1");
			cSplitter1.Name = "cSplitter1";
			cSplitter1.TabStop = false;
			cPanel7.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel7.Controls.Add(dgPrdtDz);
			resources.ApplyResources(cPanel7, "cPanel7");
			cPanel7.Name = "cPanel7";
			dgPrdtDz.AllowNavigation = false;
			dgPrdtDz.AllowSorting = false;
			dgPrdtDz.AutoFillWidth = false;
			dgPrdtDz.BackgroundColor = System.Drawing.Color.White;
			dgPrdtDz.CaptionVisible = false;
			dgPrdtDz.DBGridTableStyle = null;
			dgPrdtDz.DisableGetColumnStylesInfo = false;
			resources.ApplyResources(dgPrdtDz, "dgPrdtDz");
			dgPrdtDz.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dgPrdtDz.HideFields = "DEF_NO\nQTY_OLD\nITM";
			dgPrdtDz.InCellAutoComplete = false;
			dgPrdtDz.InitWidth = true;
			dgPrdtDz.Name = "dgPrdtDz";
			dgPrdtDz.ResourceID = "INV.POS_DZ";
			dgPrdtDz.RowHeaderWidth = 44;
			dgPrdtDz.StyleFields = "SEL_ID=B";
			dgPrdtDz.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(dgPrdtDz_EnableRow);
			dgPrdtDz.BeforeRefresh += new System.EventHandler(dgIndx_BeforeRefresh);
			dgPrdtDz.AfterRefresh += new System.EventHandler(dgPrdtDz_AfterRefresh);
			dgPrdtDz.LoadCustomFields += new System.EventHandler(dgPrdtDz_LoadCustomFields);
			cPanel6.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel6.Controls.Add(dgActDz);
			resources.ApplyResources(cPanel6, "cPanel6");
			cPanel6.Name = "cPanel6";
			dgActDz.AllowNavigation = false;
			dgActDz.AllowSorting = false;
			dgActDz.AutoFillWidth = false;
			dgActDz.BackgroundColor = System.Drawing.Color.White;
			dgActDz.CaptionVisible = false;
			dgActDz.DBGridTableStyle = null;
			dgActDz.DisableGetColumnStylesInfo = false;
			resources.ApplyResources(dgActDz, "dgActDz");
			dgActDz.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dgActDz.HideFields = "DEF_NO\nQTY_OLD";
			dgActDz.InCellAutoComplete = false;
			dgActDz.InitWidth = true;
			dgActDz.Name = "dgActDz";
			dgActDz.ResourceID = "INV.POS_DZ";
			dgActDz.RowHeaderWidth = 44;
			dgActDz.StyleFields = "SEL_ID=B";
			dgActDz.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(dgActDz_EnableRow);
			dgActDz.BeforeRefresh += new System.EventHandler(dgIndx_BeforeRefresh);
			dgActDz.AfterRefresh += new System.EventHandler(dgActDz_AfterRefresh);
			cPanel4.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel4.Controls.Add(cGroupBox3);
			resources.ApplyResources(cPanel4, "cPanel4");
			cPanel4.Name = "cPanel4";
			cGroupBox3.Controls.Add(cSplitter2);
			cGroupBox3.Controls.Add(cPanel9);
			cGroupBox3.Controls.Add(cPanel8);
			resources.ApplyResources(cGroupBox3, "cGroupBox3");
			cGroupBox3.Name = "cGroupBox3";
			cGroupBox3.TabStop = false;
			cSplitter2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			resources.ApplyResources(cSplitter2, "cSplitter2");
			cSplitter2.Name = "cSplitter2";
			cSplitter2.TabStop = false;
			cPanel9.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel9.Controls.Add(dgPrdtZh);
			resources.ApplyResources(cPanel9, "cPanel9");
			cPanel9.Name = "cPanel9";
			dgPrdtZh.AllowNavigation = false;
			dgPrdtZh.AllowSorting = false;
			dgPrdtZh.AutoFillWidth = false;
			dgPrdtZh.BackgroundColor = System.Drawing.Color.White;
			dgPrdtZh.CaptionVisible = false;
			dgPrdtZh.DBGridTableStyle = null;
			dgPrdtZh.DisableGetColumnStylesInfo = false;
			resources.ApplyResources(dgPrdtZh, "dgPrdtZh");
			dgPrdtZh.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dgPrdtZh.HideFields = "DEF_NO\nSEL_ID";
			dgPrdtZh.InCellAutoComplete = false;
			dgPrdtZh.InitWidth = true;
			dgPrdtZh.Name = "dgPrdtZh";
			dgPrdtZh.ResourceID = "INV.POS_DZ";
			dgPrdtZh.RowHeaderWidth = 44;
			dgPrdtZh.StyleFields = "SEL_ID=B";
			dgPrdtZh.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(dgPrdtZh_EnableRow);
			dgPrdtZh.BeforeRefresh += new System.EventHandler(dgIndx_BeforeRefresh);
			dgPrdtZh.AfterRefresh += new System.EventHandler(dgPrdtZh_AfterRefresh);
			dgPrdtZh.LoadCustomFields += new System.EventHandler(dgPrdtZh_LoadCustomFields);
			cPanel8.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel8.Controls.Add(dgActZh);
			resources.ApplyResources(cPanel8, "cPanel8");
			cPanel8.Name = "cPanel8";
			dgActZh.AllowNavigation = false;
			dgActZh.AllowSorting = false;
			dgActZh.AutoFillWidth = false;
			dgActZh.BackgroundColor = System.Drawing.Color.White;
			dgActZh.CaptionVisible = false;
			dgActZh.DBGridTableStyle = null;
			dgActZh.DisableGetColumnStylesInfo = false;
			resources.ApplyResources(dgActZh, "dgActZh");
			dgActZh.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dgActZh.HideFields = "DEF_NO\nSEL_ID\nQTY";
			dgActZh.InCellAutoComplete = false;
			dgActZh.InitWidth = true;
			dgActZh.Name = "dgActZh";
			dgActZh.ResourceID = "INV.POS_DZ";
			dgActZh.RowHeaderWidth = 44;
			dgActZh.StyleFields = "SEL_ID=B";
			dgActZh.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(dgActZh_EnableRow);
			dgActZh.BeforeRefresh += new System.EventHandler(dgIndx_BeforeRefresh);
			dgActZh.AfterRefresh += new System.EventHandler(dgActZh_AfterRefresh);
			cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel3.Controls.Add(cGroupBox1);
			resources.ApplyResources(cPanel3, "cPanel3");
			cPanel3.Name = "cPanel3";
			cGroupBox1.Controls.Add(cSplitter5);
			cGroupBox1.Controls.Add(cPanel11);
			cGroupBox1.Controls.Add(cPanel10);
			resources.ApplyResources(cGroupBox1, "cGroupBox1");
			cGroupBox1.Name = "cGroupBox1";
			cGroupBox1.TabStop = false;
			cSplitter5.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			resources.ApplyResources(cSplitter5, "cSplitter5");
			cSplitter5.Name = "cSplitter5";
			cSplitter5.TabStop = false;
			cPanel11.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel11.Controls.Add(dbPrdt);
			resources.ApplyResources(cPanel11, "cPanel11");
			cPanel11.Name = "cPanel11";
			dbPrdt.AllowNavigation = false;
			dbPrdt.AllowSorting = false;
			dbPrdt.AutoFillWidth = false;
			dbPrdt.BackgroundColor = System.Drawing.Color.White;
			dbPrdt.CaptionVisible = false;
			dbPrdt.DBGridTableStyle = null;
			dbPrdt.DisableGetColumnStylesInfo = false;
			resources.ApplyResources(dbPrdt, "dbPrdt");
			dbPrdt.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dbPrdt.HideFields = "DEF_NO\nIDX_NO";
			dbPrdt.InCellAutoComplete = false;
			dbPrdt.InitWidth = true;
			dbPrdt.Name = "dbPrdt";
			dbPrdt.ResourceID = "INV.POS_DZ";
			dbPrdt.RowHeaderWidth = 44;
			dbPrdt.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(dbPrdt_EnableRow);
			dbPrdt.BeforeRefresh += new System.EventHandler(dgIndx_BeforeRefresh);
			dbPrdt.AfterRefresh += new System.EventHandler(dbPrdt_AfterRefresh);
			dbPrdt.LoadCustomFields += new System.EventHandler(dbPrdt_LoadCustomFields);
			cPanel10.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			cPanel10.Controls.Add(dgIndx);
			resources.ApplyResources(cPanel10, "cPanel10");
			cPanel10.Name = "cPanel10";
			dgIndx.AllowNavigation = false;
			dgIndx.AllowSorting = false;
			dgIndx.AutoFillWidth = false;
			dgIndx.BackgroundColor = System.Drawing.Color.White;
			dgIndx.CaptionVisible = false;
			dgIndx.DBGridTableStyle = null;
			dgIndx.DisableGetColumnStylesInfo = false;
			resources.ApplyResources(dgIndx, "dgIndx");
			dgIndx.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dgIndx.HideFields = "DEF_NO";
			dgIndx.InCellAutoComplete = false;
			dgIndx.InitWidth = true;
			dgIndx.Name = "dgIndx";
			dgIndx.ResourceID = "INV.POS_DZ";
			dgIndx.RowHeaderWidth = 44;
			dgIndx.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(dgIndx_EnableRow);
			dgIndx.BeforeRefresh += new System.EventHandler(dgIndx_BeforeRefresh);
			dgIndx.AfterRefresh += new System.EventHandler(dgIndx_AfterRefresh);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			base.Controls.Add(cPanel2);
			base.Controls.Add(cPanel1);
			base.Name = "POSActDZList1";
			base.ShowInTaskbar = false;
			base.Load += new System.EventHandler(POSActDZList1_Load);
			cPanel1.ResumeLayout(false);
			cPanel2.ResumeLayout(false);
			cPanel5.ResumeLayout(false);
			cGroupBox2.ResumeLayout(false);
			cPanel7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgPrdtDz).EndInit();
			cPanel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgActDz).EndInit();
			cPanel4.ResumeLayout(false);
			cGroupBox3.ResumeLayout(false);
			cPanel9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgPrdtZh).EndInit();
			cPanel8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgActZh).EndInit();
			cPanel3.ResumeLayout(false);
			cGroupBox1.ResumeLayout(false);
			cPanel11.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dbPrdt).EndInit();
			cPanel10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgIndx).EndInit();
			ResumeLayout(false);
		}
	}
}
