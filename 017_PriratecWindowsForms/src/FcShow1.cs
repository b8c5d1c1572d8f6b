/*
 * Builds a report panel from one saved chart template. RefreshData fetches the template row and
 * its chart rows through the RptChart.rem data manager, builds a source table from stored SQL or
 * from the host report's data, optionally pivots it and adds a totals row, binds it to the grid,
 * and renders one Flash movie per chart row into fpnlChart. The toolbar buttons reopen FcWizard at
 * a chosen step, delete the template row, show who designed it and when, or write lost columns
 * back into the report's sort columns and rebuild. Export pastes the visible grid into a new Excel
 * sheet and places a bitmap snapshot of each Flash control beside it. dsFC, _fcDS and FcName are
 * filled by RefreshData, so the delete, info and export handlers expect it to have run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using FlashChart;
using Microsoft.Office.Core;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Helpers;
using Data = System.Data;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// FcContainer.
	/// </summary>
	public class FcShow1 : CContainer
	{
		/// <summary>
		/// Wizard built once in the constructor for the same report key, grid and template number,
		/// and reused by NavWizard for every step rather than recreated per click.
		/// </summary>
		private FcWizard fw;
		/// <summary>
		/// Template data set returned by GetData. The first row of table 0 holds the layout,
		/// source, pivot and display settings, and table 1 has one row per chart. btnDel and
		/// btnInfo read it as well.
		/// </summary>
		private PriratecDataSet dsFC;
		/// <summary>
		/// Copy of the source data taken before the pivot and before the totals row is added, and
		/// the only copy trimmed by DATA_TOP. Every chart is fed its first table, so charts see
		/// unpivoted data while the grid may show the pivoted, untrimmed one.
		/// </summary>
		private PriratecDataSet _fcDS;

		/// <summary>
		/// 
		/// </summary>
		private CReportKEY rptKey;
		/// <summary>
		/// 
		/// </summary>
		private CDataGrid rptDg;
		/// <summary>
		/// 当前图表无法表示的列集合
		/// </summary>
		private List<string> AllLostColumns;
		/// <summary>
		/// 
		/// </summary>
		private string FcNo;
		/// <summary>
		/// 
		/// </summary>
		private string FcName;

		private System.ComponentModel.IContainer components;
		private CPanel cPanel1;
		private CPanel pnlMain;
		private FlowLayoutPanel fpnlChart;
		private GroupBox gbData;
		private SplitContainer pnlShow;
		private CDataGrid cDataGrid1;
		private ImageList imageList1;
		private CButtonXP btnSrc;
		private TableLayoutPanel tableLayoutPanel1;
		private CButtonXP btnPivot;
		private CButtonXP btnChart;
		private CButtonXP btnInfo;
		private CButtonXP btnDel;
		private CLabel lblMsg;
		private CButtonXP btnExport;
		private FlowLayoutPanel flowLayoutPanel1;
		private CButtonXP btnFix;

		/// <summary>
		/// Default size in pixels of each Flash control. RefreshData replaces these only with
		/// positive LAYOUT_W and LAYOUT_H values and never resets them, so a template without sizes
		/// keeps whatever an earlier refresh set.
		/// </summary>
		private int flashWidth = 482;
		private int flashHeight = 380;

		/// <summary>
		/// 
		/// </summary>
		public FcShow1(CReportKEY key, CDataGrid _dg, string fcNo)
		{
			FcNo = fcNo;
			rptKey = key;
			rptDg = _dg;
			AllLostColumns = new List<string>();
			fw = new FcWizard(key, _dg, fcNo);

			InitializeComponent();
			// Source, pivot, chart and delete follow the host report's PlotButton state, read once
			// at construction; export and info are not gated by it.
			btnChart.Enabled = btnDel.Enabled = btnSrc.Enabled = btnPivot.Enabled = key.PlotButton.Enabled;
		}

		/// <summary>
		/// Rebuilds the whole panel from the stored template. It reads the layout, prepares the
		/// source table, pivots when X, Y and Z are all set, adds a totals row when SHOWSUM is T,
		/// and binds the grid. It then recreates every Flash chart and finally decides whether to
		/// offer the fix button. When the template has no row, it only clears the message and
		/// resets the grid to report defaults.
		/// </summary>
		public void RefreshData()
		{
            // The message and the lost-column list start empty on every refresh, so both reflect
            // only the current template.
            lblMsg.Text = "";
			AllLostColumns = new List<string>();
            // The host report grid's column styles decide below which source columns survive. The
            // panel's own grid is reset to the report defaults for the module.
            CColumnStyleInfoCollection infos = rptDg.ColumnStylesInfo;
			CDataGridSetupHelper.SetupForReport(cDataGrid1, rptKey.Module);
			string resid = rptDg.ResourceID;
			dsFC = GetData(FcNo);
            if (dsFC != null && dsFC.Tables[0].Rows.Count > 0)  //当数据存在时才生成
			{
				DataRow dr = dsFC.Tables[0].Rows[0];
				DataTable di = dsFC.Tables[1];

				FcName = Convert.ToString(dr["FC_NAME"]);
				// A LAYOUT_TYPE of "2", compared case-insensitively, puts the grid and charts side
				// by side; any other value stacks them.
				pnlShow.Orientation = (System.Collections.CaseInsensitiveComparer.Default.Compare(Convert.ToString(dr["LAYOUT_TYPE"]), "2") == 0 ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal);

				// Layout values are stored as text and parsed with Convert.ToInt16, so each must
				// fit in -32768..32767, and non-numeric text throws. An empty split keeps the
				// designer distance, and a zero or negative size keeps the current chart size.
				string layout_split = Convert.ToString(dr["LAYOUT_SPLIT"]);
				string layout_h = Convert.ToString(dr["LAYOUT_H"]);
				string layout_w = Convert.ToString(dr["LAYOUT_W"]);
				if (!string.IsNullOrEmpty(layout_split))
				{
					pnlShow.SplitterDistance = Convert.ToInt16(layout_split);
				}
				if (!string.IsNullOrEmpty(layout_h) && Convert.ToInt16(layout_h) > 0)
				{
					flashHeight = Convert.ToInt16(layout_h);
				}
				if (!string.IsNullOrEmpty(layout_w) && Convert.ToInt16(layout_w) > 0)
				{
					flashWidth = Convert.ToInt16(layout_w);
				}

				#region 数据准备
				PriratecDataSet ds = new PriratecDataSet();
				string tableName = "TABLE";
				// A non-empty SOURCE_SQL wins. That data comes from the server and skips both
				// column filtering and DATA_TOP trimming. Otherwise SOURCE_TYPE picks data from
				// the host report.
				string sql = Convert.ToString(dr["SOURCE_SQL"]);
				if (string.IsNullOrEmpty(sql))
				{
					string type = Convert.ToString(dr["SOURCE_TYPE"]);
					string str_cols = Convert.ToString(dr["SOURCE_FIELDS"]);
					// SOURCE_FIELDS is a newline-separated field list. The same string later
					// becomes the grid's DisplayFields.
					List<string> cols = new List<string>(str_cols.Split('\n'));
					DataTable tbl = new DataTable();
					// An unknown SOURCE_TYPE leaves an empty table with no columns.
					switch (type)
					{
						case "1":
							// Type 1 copies the rows currently visible through the report viewer's
							// binding, so the DataView's row filter and sort order carry over into
							// the table.
							CurrencyManager cm = (CurrencyManager)this.BindingContext[rptKey.EditDataSet, rptKey.ReportViewer.DataMember];
							DataView dv = (cm.List) as DataView;
							tbl = dv.ToTable(tableName).Copy();
							break;
						case "2":
							// Type 2 builds one row that holds, for each listed field present in
							// the edit table, the column sum over all rows. For example, AMT
							// values 10 and 20 give a single row with AMT 30. Unlisted columns
							// keep their defaults.
							tbl = rptKey.EditDataSet.Tables[0].Clone();
							DataRow newRow = tbl.NewRow();
							foreach (string field in cols)
							{
								if (tbl.Columns.Contains(field))
								{
									newRow[field] = rptKey.EditDataSet.Tables[0].Compute("sum(" + field + ")", "");
								}
							}
							tbl.Rows.Add(newRow);
							break;
						case "3":
							// Type 3 copies the report's subtotal table as is.
							tbl = rptKey.SubtotalDataSet.Tables[0].Copy();
							break;
					}
					// Column names are gathered first because removing from tbl.Columns while
					// enumerating it would throw.
					List<string> colNames = new List<string>();
					foreach (DataColumn col in tbl.Columns)
					{
						colNames.Add(col.ColumnName);
					}
					foreach (string field in colNames)
					{
                        // A column is kept only when the host grid knows it, SOURCE_FIELDS lists
                        // it, and its state is VISIBLE or HIDE. A column that disallows nulls is
                        // kept regardless.
                        if (!infos.Contains(field) || !cols.Contains(field) || (infos[field].ColumnState != EColumnState.VISIBLE && infos[field].ColumnState != EColumnState.HIDE))
						{
							if (tbl.Columns[field].AllowDBNull)
							{
								tbl.Columns.Remove(field);
							}
						}
					}
					tbl.TableName = tableName;
					// Merging into a fresh data set under the name TABLE matches the DataMember
					// that the grid is given later.
					ds.Merge(tbl);
					cDataGrid1.DisplayFields = str_cols;
					_fcDS = ds.Copy();

					string _top = Convert.ToString(dr["DATA_TOP"]);
					if (!string.IsNullOrEmpty(_top))
					{
						int top = Convert.ToInt16(_top);
						if (top > 0)
						{
							DataTable myTbl = _fcDS.Tables[0];
							// Rows are removed from the end down to the DATA_TOP count. For
							// example, 10 rows with DATA_TOP 3 remove indexes 9 down to 3, leaving
							// the first three.
							for (int i = myTbl.Rows.Count; i > top; i--)
							{
								myTbl.Rows.RemoveAt(i - 1);
							}
							myTbl.AcceptChanges();
						}
					}
				}
				else
				{
					// The stored SQL is passed to GetDataBySql, and its first table serves both
					// the grid and the charts.
					ds = GetDataBySql(sql);
					_fcDS = ds.Copy();
				}
				#endregion

				#region inversed data
				// DATA_X, DATA_Y and DATA_Z name the pivot's header, row and value columns. A
				// DATA_SUM of T adds up repeated cells; otherwise the last matching row's value is
				// kept.
				string colX = Convert.ToString(dr["DATA_X"]);
				string colY = Convert.ToString(dr["DATA_Y"]);
				string colZ = Convert.ToString(dr["DATA_Z"]);
				bool sumValues = System.Collections.CaseInsensitiveComparer.Default.Compare(Convert.ToString(dr["DATA_SUM"]), "T") == 0;
				StringBuilder msg = new StringBuilder();
				// The pivot runs only when all three columns are set and present in the source.
				// Otherwise the missing ones are listed by header text in the message, and the
				// grid shows the unpivoted data.
				if (!string.IsNullOrEmpty(colX) && !string.IsNullOrEmpty(colY) && !string.IsNullOrEmpty(colZ))
				{
					if (!ds.Tables[0].Columns.Contains(colX)) { msg.Append(GetColName(colX) + " "); }
					if (!ds.Tables[0].Columns.Contains(colY)) { msg.Append(GetColName(colY) + " "); }
					if (!ds.Tables[0].Columns.Contains(colZ)) { msg.Append(GetColName(colZ) + " "); }
					if (string.IsNullOrEmpty(msg.ToString()))
					{
						DataTable tbl = GetInversedDataTable(ds.Tables[0].Copy(), colX, colY, colZ, sumValues);
						ds = new PriratecDataSet();
						ds.Merge(tbl);
						// Clearing DisplayFields lets the grid show every pivoted column, since
						// their names are data values rather than source fields. It also sends the
						// totals label to column 0.
						cDataGrid1.DisplayFields = "";
					}
					else
					{
						lblMsg.Text = ResourceHelper.ResourceManager["RCID=COMMON.HINT.CHKDATASRC,PARAM=" + msg.ToString()];
					}
				}
				#endregion


				#region DG display
				// SHOWSUM T adds a totals row to the grid's table only. Each decimal column gets
				// the sum of its non-null values, so 5, null and 7 give 12. Non-decimal columns
				// stay null, which is why the primary key is dropped and AllowDBNull is relaxed
				// before the row is added.
				string showSum = Convert.ToString(dr["SHOWSUM"]);
				if (System.Collections.CaseInsensitiveComparer.Default.Compare(showSum, "T") == 0)
				{
					DataTable tbl = ds.Tables[0];
					tbl.PrimaryKey = null;
					DataRow newRow = tbl.NewRow();
					foreach (DataColumn col in tbl.Columns)
					{
						if (col.DataType == typeof(decimal))
						{
							newRow[col.ColumnName] = Convert2Decimal(tbl.Compute("SUM([" + col.ColumnName + "])", "[" + col.ColumnName + "] IS NOT NULL"));
						}
						col.AllowDBNull = true;
					}
					try
					{
						bool bl = false;
						if (!string.IsNullOrEmpty(cDataGrid1.DisplayFields))
						{
							// The label goes into the first listed display field when that column
							// exists, and into column 0 otherwise. Any failure while placing it is
							// rethrown as a plain Exception that carries only the message.
							string firstDisplayField = cDataGrid1.DisplayFields.Split('\n')[0];
							if (newRow.Table.Columns.Contains(firstDisplayField))
							{
								newRow[firstDisplayField] = ResourceHelper.ResourceManager["ACC.ACCN.AMTN_SUM"];
								bl = true;
							}
						}
						if (!bl)
						{
							newRow[0] = ResourceHelper.ResourceManager["ACC.ACCN.AMTN_SUM"];
						}
					}
					catch (Exception ex)
					{
						throw new Exception(ex.Message);
					}
					tbl.Rows.Add(newRow);
					tbl.AcceptChanges();
				}

				// The resource ID and rights come from the host grid and report, so headers and
				// permissions match it. The grid is then bound to TABLE and made read-only.
				cDataGrid1.ResourceID = resid;
				cDataGrid1.FormRights = rptKey.FormRights;
				cDataGrid1.DataMember = tableName;
				cDataGrid1.RefreshDBGrid(ds);
				cDataGrid1.AllowEdit(false);
				cDataGrid1.ReadOnly = true;
				// Decimal formats are chosen from the Z column's name, so they are applied
				// whenever a value column is configured, even if the pivot did not run.
				if (!string.IsNullOrEmpty(colZ))
				{
					SetReportDecimalDigits(cDataGrid1, rptKey.Module, colZ);
				}
				#endregion

				#region chart
				// All existing Flash controls are removed before the rebuild, which creates one
				// control per chart row in table 1.
				fpnlChart.Controls.Clear();
				foreach (DataRow f in di.Select())
				{
					string chartType = Convert.ToString(f["CHART_TYPE"]);

					string chartSchema = Convert.ToString(f["DATA_SCHEMA"]);
					// FcCharts resolves CHART_TYPE to a chart class and loads DATA_SCHEMA into it.
					// Each chart then gets the unpivoted _fcDS table, the host grid's column
					// styles and the module's decimal precision as text.
					Type t = FcCharts.GetType(chartType);
					FcGraph chart = FcCharts.LoadChart(chartSchema, t) as FcGraph;
					chart.DataSource = _fcDS.Tables[0];
					chart.ColumnsInfo = rptDg.ColumnStylesInfo;
					chart.DecimalPrecision = GetDecimalPrecision();
					if (!string.IsNullOrEmpty(chartType) && chart != null)
					{
						try
						{
							#region chart set
							// GetXml produces the chart data and reports any columns it could not
							// find through LostColumns. A result starting with ERR: carries an
							// error text instead.
							string xmlStr = chart.GetXml();
							List<string> lostColumns = chart.LostColumns;

							AxShockwaveFlash af = new AxShockwaveFlash();
							fpnlChart.Controls.Add(af);
							// The control is named after the chart caption, which export later
							// uses as the bitmap file name.
							af.Name = chart.Caption;
							af.BeginInit();
							af.EndInit();
							af.Width = flashWidth;
							af.Height = flashHeight;
							af.Enabled = true;
							#endregion

							if (!string.IsNullOrEmpty(xmlStr))
							{
								// A chart with lost columns stays an empty control, and its
								// columns are collected for the fix check. Only charts with no
								// lost columns get a movie.
								if (lostColumns.Count > 0)
								{
									foreach (string s in lostColumns)
									{
										if (!AllLostColumns.Contains(s)) { AllLostColumns.Add(s); }
									}
								}
								else
								{
									// An ERR: result shows its text and returns from RefreshData
									// at once, so later charts and the fix-button check are
									// skipped for this refresh.
									if (xmlStr.StartsWith("ERR:"))  //check
									{
										lblMsg.Text = xmlStr.Replace("ERR:", "");
										return;
									}
									else
									{
										// The movie is built by FcCharts from the chart type, the
										// XML and the current size.
										af.Movie = FcCharts.GetChartXML(chartType, xmlStr, flashWidth, flashHeight);
										fpnlChart.Refresh();
									}
								}
							}
						}
						catch (Exception ex)
						{
							// Any other failure only shows its message, and the loop carries on
							// with the next chart.
							lblMsg.Text = ex.Message;
						}
					}
				}
				#endregion

				#region fix btn (missed columns check)
				// The fix button is offered only for subtotal sources (type 3) that have lost
				// columns, with those columns listed by header text in the message.
				btnFix.Visible = false;
				if (System.Collections.CaseInsensitiveComparer.Default.Compare(Convert.ToString(dr["SOURCE_TYPE"]), "3") == 0
					 && AllLostColumns.Count > 0)
				{
					StringBuilder ex = new StringBuilder();
					foreach (string s in AllLostColumns)
					{
						ex.Append(GetColName(s) + " ");
					}
					lblMsg.Text = ResourceHelper.ResourceManager["RCID=COMMON.HINT.CHKDATASRC,PARAM=" + ex.ToString()];
					btnFix.Visible = true;
				}
				#endregion
			}
		}

		/// <summary>
		/// 
		/// </summary>
		private string GetColName(string field)
		{
			// Maps a field to the host grid's header text, falling back to the field name itself
			// when no style is known for it.
			CColumnStyleInfoCollection infos = rptDg.ColumnStylesInfo;
			if (infos != null && infos.Contains(field))
			{
				return infos[field].HeaderText;
			}
			return field;
		}

		/// <summary>
		/// 
		/// </summary>
		private string GetDecimalPrecision()
		{
			// Returns the module's report decimal digits as text, or "2" for a module without a
			// case here.
			int decimalPrecision = 2;
			switch (rptKey.Module)
			{
				case ESysModule.ACC:
					decimalPrecision = CompHelper.Information.DecimalDigitsInfo.Report.ACC;
					break;
				case ESysModule.FIX:
					decimalPrecision = CompHelper.Information.DecimalDigitsInfo.Report.FIX;
					break;
				case ESysModule.INV:
					decimalPrecision = CompHelper.Information.DecimalDigitsInfo.Report.INV;
					break;
				case ESysModule.MNG:
					decimalPrecision = CompHelper.Information.DecimalDigitsInfo.Report.MNG;
					break;
				case ESysModule.MON:
					decimalPrecision = CompHelper.Information.DecimalDigitsInfo.Report.MON;
					break;
				case ESysModule.MRP:
					decimalPrecision = CompHelper.Information.DecimalDigitsInfo.Report.MRP;
					break;
				case ESysModule.POS:
					decimalPrecision = CompHelper.Information.DecimalDigitsInfo.Report.POS;
					break;
				case ESysModule.TAX:
					decimalPrecision = CompHelper.Information.DecimalDigitsInfo.Report.TAX;
					break;
				case ESysModule.WAG:
					decimalPrecision = CompHelper.Information.DecimalDigitsInfo.Report.WAG;
					break;
				default:
					break;
			}

			return Convert.ToString(decimalPrecision);
		}

		/// <summary>
		/// 配置报表小数位数
		/// </summary>
		/// <param name="dataGrid"></param>
		/// <param name="module"></param>
		/// <param name="colName"></param>
		private void SetReportDecimalDigits(CDataGrid dataGrid, ESysModule module,string colName)
		{
			// Every decimal column in the grid gets the same format, chosen from colName's prefix
			// rather than from each column's own name. AMT, CST or exactly UP_STD use the module
			// report digits; other UP names use the system unit-price digits; QTY and TAX use
			// their own digits; anything else gets N2. For example, colName AMT_SUM with ACC
			// digits 3 formats all decimal columns as N3.
			string digits = string.Empty;
			switch (module)
			{
				case ESysModule.ACC:
					digits = CompHelper.Information.DecimalDigitsInfo.Report.ACC.ToString();
					break;
				case ESysModule.INV:
					digits = CompHelper.Information.DecimalDigitsInfo.Report.INV.ToString();
					break;
				case ESysModule.MON:
					digits = CompHelper.Information.DecimalDigitsInfo.Report.MON.ToString();
					break;
				case ESysModule.FIX:
					digits = CompHelper.Information.DecimalDigitsInfo.Report.FIX.ToString();
					break;
				case ESysModule.MRP:
					digits = CompHelper.Information.DecimalDigitsInfo.Report.MRP.ToString();
					break;
				case ESysModule.WAG:
					digits = CompHelper.Information.DecimalDigitsInfo.Report.WAG.ToString();
					break;
				case ESysModule.MNG:
					digits = CompHelper.Information.DecimalDigitsInfo.Report.MNG.ToString();
					break;
				case ESysModule.TAX:
					digits = CompHelper.Information.DecimalDigitsInfo.Report.TAX.ToString();
					break;
				case ESysModule.POS:
					digits = CompHelper.Information.DecimalDigitsInfo.Report.POS.ToString();
					break;
			}

			// For a module without a case, digits stays empty, and the resulting format "N" uses
			// the culture's default digit count.
			for(int i=0;i<dataGrid.ColumnStylesInfo.Count;i++)
			{
				CColumnStyleInfo info = dataGrid.ColumnStylesInfo[i];
				if (info.DataType == EDataType.Decimal)
				{
					if (info.ColumnStyle is CGridTextBoxColumn)
					{
						((CGridTextBoxColumn)info.ColumnStyle).TextAlign = HorizontalAlignment.Right;
					}

					if (colName.StartsWith("AMT") || colName.StartsWith("CST") || colName == "UP_STD")
					{
						info.ColumnStyle.Format = "N" + digits;
					}
					else if (colName.StartsWith("UP"))
					{
						info.ColumnStyle.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_UPR.ToString();
					}
					else if (colName.StartsWith("QTY"))
					{
						info.ColumnStyle.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString();
					}
					else if (colName.StartsWith("TAX"))
					{
						info.ColumnStyle.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_TAX.ToString();
					}
					else
					{
						info.ColumnStyle.Format = "N2";
					}
				}
			}
		}

		#region Methods
		/// <summary>
		/// 
		/// </summary>
		private void NavWizard(int actStep)
		{
            // Opens the shared wizard on a single step: 0 for source, 1 for pivot, 2 for chart, as
            // the buttons pass them. Only OK rebuilds the panel. A new name from the wizard then
            // retitles the parent control, which must exist.
            fw.SingleStep = true;
            fw.ActivateStep = actStep;
            if (fw.ShowDialog() == DialogResult.OK)
            {
                this.RefreshData();
                if (!string.IsNullOrEmpty(fw.NewFcName))
                {
                    this.Parent.Text = fw.NewFcName;
                }
            }
		}

		/// <summary>
		/// 行列互换算法
		/// </summary>
		private DataTable GetInversedDataTable(DataTable table, string colX, string colY, string colZ, bool sumValues)
		{
			// Turns rows into columns. The first result column is named after colY and holds each
			// distinct Y value. One column follows per distinct X value, in order of first
			// appearance, and is typed decimal with default 0 when sumValues is set. For example,
			// summing rows X=Jan,Y=A,Z=5; X=Feb,Y=A,Z=3; X=Jan,Y=A,Z=2 gives one row A with Jan 7
			// and Feb 3. An X value equal to colY's name would repeat a column name and throw.
			DataTable result = new DataTable("TABLE");
			if (!string.IsNullOrEmpty(colX) && !string.IsNullOrEmpty(colY) && !string.IsNullOrEmpty(colZ))
			{
				result.Columns.Add(colY);
				List<string> columns = new List<string>();
				foreach (DataRow dr in table.Rows)
				{
					string x = dr[colX].ToString();
					if (!columns.Contains(x))
					{
						columns.Add(x);
						DataColumn col = new DataColumn(x);
						if (sumValues)
						{
							col.DefaultValue = 0m;
							col.DataType = typeof(decimal);
						}
						result.Columns.Add(col);
					}

				}

				List<string> values = new List<string>();
				foreach (DataRow dr in table.Rows)
				{
					if (!values.Contains(dr[colY].ToString()))
					{
						values.Add(dr[colY].ToString());
					}
				}
				foreach (string value in values)
				{
					DataRow newRow = result.NewRow();
					newRow[0] = value;
					// Apostrophes in the Y value are doubled so the quoted filter stays valid for
					// values such as O'Neil.
					DataRow[] rows = table.Select(colY + "='" + value.Replace("'", "''") + "'");
					foreach (DataRow dr in rows)
					{
						string rowX = dr[colX].ToString();
						foreach (DataColumn col in result.Columns)
						{
							if (col.ColumnName == rowX)
							{
								if (sumValues)
								{
									// Convert2Decimal turns null or non-numeric Z values into 0,
									// so they add nothing to the sum.
									newRow[rowX] = Convert2Decimal(newRow[rowX]) + Convert2Decimal(dr[colZ]);
								}
								else
								{
									newRow[rowX] = dr[colZ];
								}
							}
						}
					}
					result.Rows.Add(newRow);
				}
			}
			return result;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		private decimal Convert2Decimal(object p)
		{
			// Parses the value's text under the current culture. Null, DBNull, empty and
			// unparsable input all give 0.
			decimal s = 0;
			if (!decimal.TryParse(Convert.ToString(p), out s))
			{
				s = 0;
			}

			return s;
		}
		#endregion

		/// <summary>
		/// 取图表数据
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		private PriratecDataSet GetDataBySql(string sql)
		{
			// Calls the same remote service as GetData and differs only in the parameter passed.
			Dictionary<string, object> param = new Dictionary<string, object>();
			param["SQL"] = sql;
			return CDataSetDataManager.GetDataSet("RptChart.rem", param);
		}

		/// <summary>
		/// 取图表样板，图表数据源
		/// </summary>
		/// <param name="fcNo"></param>
		/// <returns></returns>
		private PriratecDataSet GetData(string fcNo)
		{
			Dictionary<string, object> param = new Dictionary<string, object>();
			param["FC_NO"] = fcNo;
			return CDataSetDataManager.GetDataSet("RptChart.rem", param);
		}

		/// <summary>
		/// 更新图表样板
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		private PriratecDataSet UpdateData(PriratecDataSet ds)
		{
			// Sends the changed data set with no extra parameters; btnDel relies on it to store a
			// deleted row.
			Dictionary<string, object> param = new Dictionary<string, object>();
			return CDataSetDataManager.UpdateDataSet("RptChart.rem", ds, param);
		}
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			RefreshData();
		}

		private void btnDel_Click(object sender, EventArgs e)
		{
            // After confirmation, the client marks only the template row in table 0 as deleted and
            // saves it. It then asks the host to refresh through RefreshTabMainHandler, passing
            // null as the sender.
            if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.ALERTDELETEETE"], ResourceHelper.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
                if (dsFC.Tables[0].Select().Length > 0) //当数据存在时才删除
				{
					dsFC.Tables[0].Rows[0].Delete();
					UpdateData(dsFC);
                    if (RefreshTabMainHandler != null)
                    {
                        RefreshTabMainHandler(null, e);
                    }
				}
			}
		}

		private void btnSrc_Click(object sender, EventArgs e)
		{
			NavWizard(0);
		}

		private void btnPivot_Click(object sender, EventArgs e)
		{
			NavWizard(1);
		}

		private void btnChart_Click(object sender, EventArgs e)
		{
			NavWizard(2);
		}

		private void btnInfo_Click(object sender, EventArgs e)
		{
            if (dsFC.Tables[0].Select().Length > 0) //当数据存在时才产生图形提示
			{
				DataRow dr = dsFC.Tables[0].Rows[0];
				// The date pattern applies only when SYS_DATE holds a DateTime value.
				Priratec.Windows.Forms.CMessageBox.Show(string.Format("绘图设计者:{0} 设计时间{1:yyyy-MM-dd HH:mm:ss} ", dr["USR"], dr["SYS_DATE"]));
			}
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			FC_Print();
		}

		private void btnFix_Click(object sender, EventArgs e)
		{
			//处理排序字段及图表栏位
			if (!string.IsNullOrEmpty(rptKey.SortColumns))
			{
				// Report sort columns that this grid knows are appended to the lost columns. The
				// whole list then replaces SortColumns, so sort columns unknown to the grid are
				// dropped. For example, lost QTY plus sort column AMT gives "QTY\nAMT\n". StatData
				// then recomputes the report before the rebuild.
				foreach (string s in rptKey.SortColumns.Split('\n'))
				{
                    if (cDataGrid1.ColumnStylesInfo.Contains(s) && !AllLostColumns.Contains(s))
					{
						AllLostColumns.Add(s);
					}
				}
			}
			StringBuilder colStrs = new StringBuilder();
			foreach (string s in AllLostColumns)
			{
				colStrs.Append(s + "\n");
			}
			rptKey.SortColumns = colStrs.ToString();
			rptKey.StatData();
			RefreshData();
		}

        #region 修正分页问题后导出图表2013-05-27
        /// <summary>
        /// 刷新主窗体
        /// </summary>
        public event EventHandler RefreshTabMainHandler;

        /// <summary>
        /// 
        /// </summary>
        private void cDataGrid1_BeforeRefresh(object sender, EventArgs e)
        {
            // Before each grid refresh, widths are reformatted, and any column at the common Long
            // width is narrowed to Normal.
            CommonHelper.FormatColumnWidthForDG(cDataGrid1);
            foreach (CColumnStyleInfo info in cDataGrid1.ColumnStylesInfo)             
            {
                if (info.ColumnStyle.Width == CompHelper.Information.ColumnWidthInfo.COMMON.Long)
                {
                    info.ColumnStyle.Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
                }
            }
        }

        /// <summary>
        /// 图表打印
        /// </summary>
        private void FC_Print()
        {
            // Export works in one pass. It builds tab-separated text of the visible grid columns,
            // pastes it into a new sheet through the clipboard, saves each chart as a bitmap,
            // inserts the picture at the chart's on-screen offset and deletes the file, then saves
            // the workbook at the chosen path.
            bool isRunFile = false;
            //要保存的EXCEL文件名
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel 文件(*.xls)|*.xls";
            sfd.AddExtension = true;
            sfd.DefaultExt = "xls";
            sfd.FileName = FcName + ".xls";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // The grid's DataSource is expected to be the data set bound by RefreshData; its
                // first table holds what the grid shows, including any totals row.
                DataTable table = ((cDataGrid1.DataSource as PriratecDataSet)).Tables[0];
                // The text opens with the template name, then the visible headers. Each data row
                // starts on a new line, and every cell ends with a tab.
                StringBuilder strData = new StringBuilder(FcName + "\r\n");
                CColumnStyleInfoCollection styleInfos = cDataGrid1.ColumnStylesInfo;
                foreach (CColumnStyleInfo styleInfo in styleInfos)
                {
                    if (styleInfo.ColumnState == EColumnState.VISIBLE)
                    {
                        strData.AppendFormat("{0}\t", styleInfo.HeaderText);
                    }
                }
                foreach (DataRow dr in table.Rows)
                {
                    strData.Append("\r\n");
                    foreach (CColumnStyleInfo styleInfo in styleInfos)
                    {
                        if (styleInfo.ColumnState == EColumnState.VISIBLE)
                        {
                            if (styleInfo.DataType == EDataType.String)
                            {
                                strData.AppendFormat("\u007F{0}\t", dr[styleInfo.ColumnName].ToString());   //导出到excel时，证件号码里的"="会导致出错，前面加"\u007F"
                            }
                            else
                            {
                                // Non-string cells use the column's grid format, so exported
                                // numbers show the same digits as on screen.
                                strData.AppendFormat("{0:" + styleInfo.ColumnStyle.Format + "}\t", dr[styleInfo.ColumnName]);
                            }
                        }
                    }
                }

                object XlsMissing = System.Reflection.Missing.Value;   //office2003专用EXCEL对象
                //===提前开始Excel服务================================
                Microsoft.Office.Interop.Excel.Application xlsApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                Microsoft.Office.Interop.Excel.Workbook prtWorkBook = xlsApp.Workbooks.Add(true); //新建工作簿1
                Microsoft.Office.Interop.Excel.Worksheet prtSheet = (Microsoft.Office.Interop.Excel.Worksheet)prtWorkBook.Worksheets.get_Item(1);  //新建sheet1
                //下面的xlsApp是整个EXCEL进程

                try
                {
                    prtSheet.Name = FcName;
                    //=====================================================================
                    //1、直接打印表格数据
                    //=====================================================================
                    //<处理数据>
                    Clipboard.SetText(strData.ToString());
                    //</处理数据>

                    //1、剪切表格数据到sheet1===============================================
                    prtSheet.Paste(prtSheet.get_Range("A1", Missing.Value), false);  //把数据写到第一个单元格里去
                    //End:1、剪切表格数据到sheet1===============================================


                    //2、将图表作为图片插入到sheet中=============================================
                    //2.1、先计算应保存到哪个路径
                    string Dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Charts\";

                    // Every chart's location is recorded before any is moved, because each capture
                    // reparents a control and re-adding it changes the panel's flow order and
                    // positions.
                    Dictionary<AxShockwaveFlash, System.Drawing.Point> charts = new Dictionary<AxShockwaveFlash, System.Drawing.Point>();
                    //2.2、获取当前窗口已存在的图表并记录
                    foreach (Control chart in fpnlChart.Controls)
                    {
                        charts.Add(chart as AxShockwaveFlash, chart.Location);
                    }
                    //===完整程序
                    Form form = new Form();//一个全屏空白，用于取图片
                    try
                    {
                        // A borderless, maximized form hosts each chart in turn at its top-left
                        // corner, so the chart is painted on screen when its pixels are copied.
                        form.FormBorderStyle = FormBorderStyle.None;
                        form.WindowState = FormWindowState.Maximized;
                        //开始逐个转换
                        foreach (KeyValuePair<AxShockwaveFlash, System.Drawing.Point> kvp in charts)
                        {
                            AxShockwaveFlash chart = kvp.Key;
                            if (chart != null)
                            {
                                Panel panel = new Panel();
                                panel.Name = "pnlMain";

                                // The original offsets are kept so the picture lands where the
                                // chart sat in the panel.
                                int chartXPoint = kvp.Value.X;
                                int chartYPoint = kvp.Value.Y;
                                chart.Left = 0;
                                chart.Top = 0;
                                form.Show();
                                panel.Dock = DockStyle.Fill;
                                panel.Controls.Add(chart);
                                form.Controls.Add(panel);
                                panel.Refresh();

                                //打印FLASH图表为BMP图片文件
                                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(chart.Width, chart.Height, chart.CreateGraphics());
                                System.Drawing.Graphics g1 = System.Drawing.Graphics.FromImage(bmp);
                                // The chart's window device context is copied into a bitmap of the
                                // same size with BitBlt. Both DCs are released straight after the
                                // copy.
                                IntPtr ptr1 = GetWindowDC(chart.Handle);
                                IntPtr ptr2 = g1.GetHdc();
                                //复制图片   
                                BitBlt(ptr2, 0, 0, chart.Width, chart.Height, ptr1, 0, 0, 0xcc0020);
                                //释放资源   
                                ReleaseDC(chart.Handle, ptr1);
                                g1.ReleaseHdc(ptr2);
                                g1.Dispose();
                                // The file goes into the Charts folder next to the assembly, which
                                // must already exist for Save to succeed. Charts with the same
                                // caption reuse one file name in turn.
                                string photoname = chart.Name + ".bmp";
                                bmp.Save(Dir + photoname);

                                //2.3、将BMP文件插入到当前SHEET区域移动bmp文件到sheet中
                                fpnlChart.Controls.Add(chart);//需要把图表重新加回去原窗口(因为原窗口为当前操作窗体的子类，在这个SHEET输出过程里不能同时存在一个窗体里)
                                // Clearing the form removes the now-empty panel before the next
                                // chart is captured.
                                form.Controls.Clear();

                                // The picture position adds the splitter distance on the axis
                                // where the chart panel follows the grid: stacked panels shift Y,
                                // and side-by-side panels shift X. For example, a chart at (0,10)
                                // with a splitter of 200 in horizontal mode goes to (0,210).
                                if (pnlShow.Orientation == Orientation.Horizontal)
                                {
                                    chartYPoint += pnlShow.SplitterDistance;
                                }
                                else
                                {
                                    chartXPoint += pnlShow.SplitterDistance;
                                }
                                Microsoft.Office.Interop.Excel.Shape shape = prtSheet.Shapes.AddPicture(Dir + photoname, (Microsoft.Office.Core.MsoTriState)Microsoft.Office.Core.MsoTriState.msoFalse,
                                     (Microsoft.Office.Core.MsoTriState)Microsoft.Office.Core.MsoTriState.msoTrue, chartXPoint, chartYPoint, chart.Width, chart.Height);
                                // Scaling by 1.0 relative to the original size sets the shape to
                                // the image's native dimensions.
                                shape.ScaleWidth(1.0f, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoScaleFrom.msoScaleFromTopLeft);
                                shape.ScaleHeight(1.0f, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoScaleFrom.msoScaleFromTopLeft);

                                shape = null;
                                chart = null;

                                //2.4、删除临时文件bmp图片
                                File.Delete(Dir + photoname);
                            }
                        }
                    }
                    finally
                    {
                        if (form != null)
                        {
                            form.Dispose();
                        }
                    }
                    //2、将图表作为图片插入到sheet中=============================================
                    xlsApp.AlertBeforeOverwriting = false;
                    // With alerts off, Excel does not prompt. Any existing file at the chosen path
                    // is also deleted first, so SaveAs writes a new one.
                    xlsApp.DisplayAlerts = false;//设置删除excel提醒
                    if (File.Exists(sfd.FileName))
                        File.Delete(sfd.FileName);//删除老excel文件

                    prtWorkBook.SaveAs(sfd.FileName, XlsMissing, XlsMissing, XlsMissing, XlsMissing,
                       XlsMissing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, XlsMissing,
                       XlsMissing, XlsMissing, XlsMissing, XlsMissing); //保存excel文件       
                    prtWorkBook.Close(false, XlsMissing, XlsMissing);

                    prtSheet = null;
                    prtWorkBook = null;

                    // The user decides whether to open the file. It is launched only after the
                    // finally block has closed Excel.
                    if (CMessageBox.Show(ResourceHelper.ResourceManager["INV.FCHART.EXPORTOK2"] + ResourceHelper.ResourceManager["INV.FCHART.OPENNOW"], "Info", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        isRunFile = true;
                    }
                    else
                    {
                        isRunFile = false;
                    }
                }
                catch (Exception exp)
                {
                    // Any failure during export is shown to the user, and clearing the clipboard
                    // and closing Excel still run afterwards.
                    CMessageBox.Show("在该页面上发生了一个非预期的错误,请联络并告诉我们以下的详细错误信息.\n请在关闭Excel进程后重试.\n异常信息描述:" + exp.Message);
                }
                finally
                {
                    //清空剪切板数据
                    Clipboard.Clear();

                    //释放excel进程
                    CloseExcel(xlsApp);
                }
                if (isRunFile)
                {
                    RunFile(sfd.FileName);
                }
            }
        }
        /// <summary>
        /// 执行文件
        /// </summary>
        /// <param name="fileName"></param>
        private void RunFile(string fileName)
        {
            // Opens the file with the program the shell associates with it.
            System.Diagnostics.Process.Start(fileName);
        }
        /// <summary>
        /// 关闭Excel
        /// </summary>
        /// <param name="_xlApp"></param>
        private void CloseExcel(Microsoft.Office.Interop.Excel.Application _xlApp)
        {
            // Quits Excel and releases the COM reference until ReleaseComObject reports a count of
            // 1. The forced collection and finalizer wait then let the remaining runtime wrappers
            // go.
            if (_xlApp != null)
            {
                try
                {
                    _xlApp.Quit();//此句必须执行
                    while (System.Runtime.InteropServices.Marshal.ReleaseComObject(_xlApp) > 1) { }
                }
                finally
                {
                    _xlApp = null;
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        /// <summary>
        /// 底图复制上桌面
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);
        /// <summary>
        /// 释放底图
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="hdc"></param>
        /// <returns></returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);
        /// <summary>
        /// 图片复制
        /// </summary>
        /// <param name="hdcDest"></param>
        /// <param name="nXDest"></param>
        /// <param name="nYDest"></param>
        /// <param name="nWidth"></param>
        /// <param name="nHeight"></param>
        /// <param name="hdcSrc"></param>
        /// <param name="nXSrc"></param>
        /// <param name="nYSrc"></param>
        /// <param name="dwRop"></param>
        /// <returns></returns>
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
  IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
        #endregion

        private void FcShow1_Load(object sender, EventArgs e)
        {
            // At 120 DPI or more, as reported by ScareDpiHelp, the button bar is scaled up by 20
            // percent once on load.
            if (ScareDpiHelp.ScaleDipPro >= 120)
            {
                tableLayoutPanel1.Scale(new SizeF(1.2f, 1.2f));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns imageList1, before the base control is
            // disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid sits in the splitter's first panel and the charts in the
        /// second, and the toolbar buttons share imageList1. Sizes, positions and texts come from
        /// the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FcShow1));
            this.cPanel1 = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFix = new CButtonXP();
            this.lblMsg = new CLabel();
            this.btnSrc = new CButtonXP();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnPivot = new CButtonXP();
            this.btnInfo = new CButtonXP();
            this.btnDel = new CButtonXP();
            this.btnChart = new CButtonXP();
            this.btnExport = new CButtonXP();
            this.pnlMain = new CPanel();
            this.pnlShow = new System.Windows.Forms.SplitContainer();
            this.gbData = new System.Windows.Forms.GroupBox();
            this.cDataGrid1 = new CDataGrid();
            this.fpnlChart = new System.Windows.Forms.FlowLayoutPanel();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlShow.Panel1.SuspendLayout();
            this.pnlShow.Panel2.SuspendLayout();
            this.pnlShow.SuspendLayout();
            this.gbData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSrc, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnPivot, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnInfo, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnDel, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnChart, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnExport, 5, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.btnFix);
            this.flowLayoutPanel1.Controls.Add(this.lblMsg);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnFix
            // 
            this.btnFix.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnFix, "btnFix");
            this.btnFix.Name = "btnFix";
            this.btnFix.UseVisualStyleBackColor = true;
            this.btnFix.Click += new System.EventHandler(this.btnFix_Click);
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.BorderColor = System.Drawing.Color.Empty;
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.UseCompatibleTextRendering = true;
            // 
            // btnSrc
            // 
            this.btnSrc.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSrc, "btnSrc");
            this.btnSrc.ImageList = this.imageList1;
            this.btnSrc.Name = "btnSrc";
            this.btnSrc.UseVisualStyleBackColor = true;
            this.btnSrc.Click += new System.EventHandler(this.btnSrc_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "btnChart");
            this.imageList1.Images.SetKeyName(1, "btnDel");
            this.imageList1.Images.SetKeyName(2, "btnInfo");
            this.imageList1.Images.SetKeyName(3, "btnPivot");
            this.imageList1.Images.SetKeyName(4, "btnSrc");
            this.imageList1.Images.SetKeyName(5, "btnPrint");
            this.imageList1.Images.SetKeyName(6, "btnExport");
            // 
            // btnPivot
            // 
            this.btnPivot.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPivot, "btnPivot");
            this.btnPivot.ImageList = this.imageList1;
            this.btnPivot.Name = "btnPivot";
            this.btnPivot.UseVisualStyleBackColor = true;
            this.btnPivot.Click += new System.EventHandler(this.btnPivot_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.ImageList = this.imageList1;
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnDel
            // 
            this.btnDel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.ImageList = this.imageList1;
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnChart
            // 
            this.btnChart.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnChart, "btnChart");
            this.btnChart.ImageList = this.imageList1;
            this.btnChart.Name = "btnChart";
            this.btnChart.UseVisualStyleBackColor = true;
            this.btnChart.Click += new System.EventHandler(this.btnChart_Click);
            // 
            // btnExport
            // 
            this.btnExport.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.ImageList = this.imageList1;
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlMain.Controls.Add(this.pnlShow);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlShow
            // 
            resources.ApplyResources(this.pnlShow, "pnlShow");
            this.pnlShow.Name = "pnlShow";
            this.pnlShow.Panel1.Controls.Add(this.gbData);
            this.pnlShow.Panel2.Controls.Add(this.fpnlChart);
            // 
            // gbData
            // 
            this.gbData.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.gbData, "gbData");
            this.gbData.Name = "gbData";
            this.gbData.TabStop = false;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.BeforeRefresh += new System.EventHandler(this.cDataGrid1_BeforeRefresh);
            // 
            // fpnlChart
            // 
            resources.ApplyResources(this.fpnlChart, "fpnlChart");
            this.fpnlChart.Name = "fpnlChart";
            // 
            // FcShow1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.cPanel1);
            this.Name = "FcShow1";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.FcShow1_Load);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlShow.Panel1.ResumeLayout(false);
            this.pnlShow.Panel2.ResumeLayout(false);
            this.pnlShow.ResumeLayout(false);
            this.gbData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
