/*
 * Edits a report definition made of one header row in the MF_RPT table and its field rows in
 * TF_RPT, both held in chbkey1.EditDataSet and keyed by PGM and ITM. The key control chbkey1
 * drives the record lifecycle through events: KeyInit configures the query, rights and grid
 * columns; BeforeDataBind adds helper columns; CmdAdd and CmdFind call GetFields, which merges the
 * columns of ReportDataTable into TF_RPT through AddData; CmdBeforeSave validates;
 * CustomDataReturn merges saved data back and records the ITM in ChangedItems. The grid lists
 * TF_RPT rows sorted by FLD_INDEX, the four move buttons renumber that index, and ExitCell
 * handlers keep the display, condition, statistics and sum flags consistent. ReportDataTable and
 * HeadTextResource are read without null checks, so they must be set before fields are generated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Priratec.Global;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Windows.Forms.Helpers;
using Microsoft.VisualBasic;

namespace Priratec.Windows.Forms
{
		public partial class ReportEditor : CMForm, Priratec.Design.IDesDesign
		{
				/// <summary>
				/// Set by the constructor. A non-empty CusReportId switches the form into a second
				/// mode: it shows gbPower, offers the two jump parameters in FLD_PARA, hides the
				/// language column and lets FLD_PARA be edited on every row. Its date field names
				/// decide which FLD_PARA options exist and which columns GetFields skips.
				/// </summary>
				private ReportManager _reportMgr;

				#region ** 属性 **

				/// <summary>
				/// 多语言资源（字段标签）
				/// </summary>
				public Dictionary<string, string> HeadTextResource { get; set; }

				/// <summary>
				/// Program key of the reports being edited. It is used in the SQL where clause with
				/// single quotes doubled, as the default PGM of new headers, as part of the lookup
				/// key in CmdCustom and as the Ctrl+F9 export file name.
				/// </summary>
				public string PGM { get; set; }

				/// <summary>
				/// When greater than zero, KeyInit passes it with PGM as fPKFieldRows; PGM "ABC"
				/// with ITM 3 gives "PGM=ABC;ITM=3". Zero or less leaves fPKFieldRows as the
				/// designer set it.
				/// </summary>
				public int ITM { get; set; }

				/// <summary>
				/// Its columns are the candidate report fields. GetFields iterates them, AddData
				/// reads their DataType to fill FLD_TYPE and pick a default COND_TYPE, and
				/// EnableRow uses it to decide whether CHK_SUM is editable.
				/// </summary>
				public DataTable ReportDataTable { get; set; }
				#endregion

				/// <summary>
				/// Grid row under the mouse pointer, or -1 when the pointer is not over a cell;
				/// written by cDataGrid1_MouseMove and read by _txt_FormatText to paint the hover
				/// highlight.
				/// </summary>
				private int _curMouseRow = -1;
				/// <summary>
				/// ITM values of headers that were saved or deleted, appended by
				/// chbkey1_CustomDataReturn. Each save appends again, so the same ITM can appear
				/// more than once.
				/// </summary>
				public List<int> ChangedItems = new List<int>();

				#region ** 构造函数 **
				public ReportEditor(ReportManager reportMgr)
				{
						// Controls must exist before anything else; the manager is only read
						// later, from Load and the key control events.
						InitializeComponent();
						this._reportMgr = reportMgr;
				}
				#endregion

				#region ** 函数 **

				/// <summary>
				///  窗体加载
				/// </summary>
				/// <param name="sender"></param>
				/// <param name="e"></param>
				private void ReportEditor_Load(object sender, EventArgs e)
				{
						// The grid takes the key control's rights object, so both apply the same
						// permissions; KeyInit makes the same assignment after building the
						// rights.
						cDataGrid1.FormRights = chbkey1.FormRights;
						// The user restriction group only applies to custom reports, so it is
						// hidden when CusReportId is empty.
						gbPower.Visible = !string.IsNullOrEmpty(this._reportMgr.CusReportId);
				}


				/// <summary>
				/// 自动添加一条字段记录
				/// </summary>
				/// <param name="fldName"></param>
				/// <param name="fldText"></param>
				DataRow AddData(string fldName, string fldText)
				{
						// The header key comes from the first MF_RPT row; with no header row, PGM
						// "" and ITM 0 are used.
						string _pgm = "";
						int _itm = 0;
						if (chbkey1.EditDataSet.Tables["MF_RPT"].Rows.Count > 0)
						{
								_pgm = chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0]["PGM"].ToString();
								_itm = Convert.ToInt32(chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0]["ITM"]);
						}
						// Rows.Find needs TF_RPT to have a primary key of PGM, ITM and FLD_NAME in
						// that order. An existing row is reused so repeated calls never create
						// duplicates.
						DataRow row = chbkey1.EditDataSet.Tables["TF_RPT"].Rows.Find(new object[] { _pgm, _itm, fldName });
						// 字段类型
						Type fldType = null;
						// fldType stays null for names absent from ReportDataTable, such as the
						// generated BIL__DD_YEAR or PRDT__DSC, so FLD_TYPE is left unset for them.
						if (ReportDataTable.Columns.Contains(fldName))
						{
								fldType = ReportDataTable.Columns[fldName].DataType;
						}
						if (row == null)
						{
								// A new row starts with every flag "F" and no condition type; only
								// the cases below change that.
								row = chbkey1.EditDataSet.Tables["TF_RPT"].NewRow();
								row["PGM"] = _pgm;
								row["ITM"] = _itm;
								row["FLD_NAME"] = fldName;
								// Appends after the current highest index: with indexes 1 to 5
								// present, the new row gets 6.
								row["FLD_INDEX"] = CommonHelper.Convert2Int(chbkey1.EditDataSet.Tables["TF_RPT"].Compute("MAX(FLD_INDEX)", "")) + 1;
								row["CHK_DISP"] = "F";
								row["CHK_COND"] = "F";
								row["CHK_STATS"] = "F";
								row["CHK_SUM"] = "F";
								row["COND_TYPE"] = "";
								if (fldName == "BIL__DD")
								{ // 单据日期需要显示查询条件
										// The bill date is always a condition; COND_TYPE "2" is
										// the range option in the COND_TYPE menu and FLD_PARA "1"
										// is the bill date option of the FLD_PARA list. EnableRow
										// then locks CHK_COND for this row.
										row["CHK_COND"] = "T";
										row["FLD_PARA"] = "1";
										row["COND_TYPE"] = "2";
								}
								else if (
										fldType == typeof(DateTime)
										)
								{
										// Other DateTime fields default to a range condition but
										// stay unchecked until the user enables them.
										row["COND_TYPE"] = "2";
								}
								chbkey1.EditDataSet.Tables["TF_RPT"].Rows.Add(row);
						}
						// Label and pinyin are refreshed for existing rows too, so changed labels
						// in HeadTextResource show up on the next Add or Find.
						row["FLD_TEXT"] = fldText;
						row["FLD_PY"] = CPinyinHelper.GetPYString(fldText);
						if (fldType != null)
						{
								// Keeps the type name after the namespace: "System.Int32" splits
								// to "Int32", which is one of the names DoFilter's numeric filter
								// lists.
								row["FLD_TYPE"] = fldType.ToString().Split('.')[1];
						}
						// 存在已有记录的情况下接受变更
						if (row.RowState == DataRowState.Modified)
						{
								// Refreshing label and type on an existing row must not look like
								// a user edit, so those changes are accepted. New rows stay Added,
								// which VerifyDataSetChange set in KeyInit does not count as a
								// change.
								row.AcceptChanges();
						}
						return row;
				}

				/// <summary>
				/// Paired with the end of cDataGrid1_AfterRefresh: new and delete are allowed while
				/// the grid rebuilds and switched off again once the column styles are set up.
				/// </summary>
				private void cDataGrid1_BeforeRefresh(object sender, EventArgs e)
				{
						if (cDataGrid1.DataSource != null)
						{
								cDataGrid1.AllowNew(true);
								cDataGrid1.AllowDelete(true);
						}
				}

				/// <summary>
				/// Column styles are rebuilt on refresh, so widths, editors and handlers are
				/// applied here each time.
				/// </summary>
				private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
				{
						foreach (DataGridColumnStyle _col in cDataGrid1.DBGridTableStyle.GridColumnStyles)
						{
								if (_col is CGridTextBoxColumn)
								{
										CGridTextBoxColumn _txt = _col as CGridTextBoxColumn;
										// Removing before adding keeps exactly one FormatText
										// handler per column however many refreshes occur.
										_txt.FormatText -= new FormatTextEventHandler(_txt_FormatText);
										_txt.FormatText += new FormatTextEventHandler(_txt_FormatText);
								}
								else if (_col is CGridBoolColumn)
								{
										CGridBoolColumn _chk = _col as CGridBoolColumn;
										_chk.FormatText -= new FormatTextEventHandler(_txt_FormatText);
										_chk.FormatText += new FormatTextEventHandler(_txt_FormatText);
								}
								else if (_col is CGridComboColumn)
								{
										CGridComboColumn _cbo = _col as CGridComboColumn;
										_cbo.FormatText -= new FormatTextEventHandler(_txt_FormatText);
										_cbo.FormatText += new FormatTextEventHandler(_txt_FormatText);
								}
						}

						CGridTextBoxColumn _colFldName = cDataGrid1.GetColumnStyles<CGridTextBoxColumn>("FLD_NAME");
						_colFldName.Width = 100;
						CGridTextBoxColumn _colFldText = cDataGrid1.GetColumnStyles<CGridTextBoxColumn>("FLD_TEXT");
						_colFldText.Width = 150;
						CGridTextBoxColumn _colRemGb = cDataGrid1.GetColumnStyles<CGridTextBoxColumn>("REM_GB");
						_colRemGb.Width = 150;
						// Fills REM_BIG5 with the traditional form of REM_GB only when REM_BIG5 is
						// empty, so an existing value is never overwritten.
						_colRemGb.ExitCell += (src, args) =>
								{
										if (args.CurrentRowView["REM_BIG5"].ToString() == "" &&
												args.CurrentRowView["REM_GB"].ToString() != "")
										{
												args.CurrentRowView["REM_BIG5"] =
														Strings.StrConv(
																args.CurrentRowView["REM_GB"].ToString(),
																VbStrConv.TraditionalChinese,
																0x804);
										}
								};
						CGridTextBoxColumn _colRemBig5 = cDataGrid1.GetColumnStyles<CGridTextBoxColumn>("REM_BIG5");
						_colRemBig5.Width = 150;
						// Mirror of the REM_GB rule: an empty REM_GB is filled with the simplified
						// form of REM_BIG5.
						_colRemBig5.ExitCell += (src, args) =>
								{
										if (args.CurrentRowView["REM_GB"].ToString() == "" &&
												args.CurrentRowView["REM_BIG5"].ToString() != "")
										{
												args.CurrentRowView["REM_GB"] =
														Strings.StrConv(
																args.CurrentRowView["REM_BIG5"].ToString(),
																VbStrConv.SimplifiedChinese,
																0x804);
										}
								};
						CGridTextBoxColumn _colRemEng = cDataGrid1.GetColumnStyles<CGridTextBoxColumn>("REM_ENG");
						_colRemEng.Width = 150;
						CGridBoolColumn _colChkDISP = cDataGrid1.GetColumnStyles<CGridBoolColumn>("CHK_DISP");
						_colChkDISP.Width = 80;
						CGridBoolColumn _colChkCond = cDataGrid1.GetColumnStyles<CGridBoolColumn>("CHK_COND");
						_colChkCond.Width = 80;
						// A condition field must also be displayed, so checking CHK_COND turns
						// CHK_DISP on; unchecking it clears COND_TYPE so no stale condition type
						// remains.
						_colChkCond.ExitCell += (src, args) =>
								{
										if (args.CurrentRowView["CHK_COND"].ToString() == "T")
										{
												args.CurrentRowView["CHK_DISP"] = "T";
										}
										else
										{
												args.CurrentRowView["COND_TYPE"] = "";
										}
								};
						CGridBoolColumn _colChkSTATS = cDataGrid1.GetColumnStyles<CGridBoolColumn>("CHK_STATS");
						_colChkSTATS.Width = 100;
						// Statistics and sum exclude each other: checking CHK_STATS clears CHK_SUM
						// and forces display. Unchecking changes nothing else.
						_colChkSTATS.ExitCell += (src, args) =>
								{
										if (args.CurrentRowView["CHK_STATS"].ToString() == "T")
										{
												args.CurrentRowView["CHK_SUM"] = "F";
												args.CurrentRowView["CHK_DISP"] = "T";
										}
								};
						CGridBoolColumn _colChkSUM = cDataGrid1.GetColumnStyles<CGridBoolColumn>("CHK_SUM");
						_colChkSUM.Width = 80;
						// Same rule from the sum side: checking CHK_SUM clears CHK_STATS and
						// forces display.
						_colChkSUM.ExitCell += (src, args) =>
								{
										if (args.CurrentRowView["CHK_SUM"].ToString() == "T")
										{
												args.CurrentRowView["CHK_STATS"] = "F";
												args.CurrentRowView["CHK_DISP"] = "T";
										}
								};
						// COND_TYPE is not typed in; it is chosen from a popup menu whose Tag
						// holds the editor, so _colCOND_TYPE_MenuItemClick can reach the text box
						// through the menu. Item tags are the stored codes "1", "2", "3", "5" and
						// "6".
						CGridTextBox4ButtonColumn _colCOND_TYPE = cDataGrid1.GetColumnStyles<CGridTextBox4ButtonColumn>("COND_TYPE");
						_colCOND_TYPE.Width = 100;
						_colCOND_TYPE.TextBoxReadOnly = true;
						_colCOND_TYPE.Editor.PopupMenu = new CContextMenu();
						_colCOND_TYPE.Editor.PopupMenu.Tag = _colCOND_TYPE.Editor;
						_colCOND_TYPE.Editor.PopupMenu.MenuItems.Add(ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.SINGLE_QUERY"],
								new EventHandler(_colCOND_TYPE_MenuItemClick)).Tag = "1";
						_colCOND_TYPE.Editor.PopupMenu.MenuItems.Add(ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.RANGE_QUERY"],
								new EventHandler(_colCOND_TYPE_MenuItemClick)).Tag = "2";
						_colCOND_TYPE.Editor.PopupMenu.MenuItems.Add(ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.MULTI_QUERY"],
								new EventHandler(_colCOND_TYPE_MenuItemClick)).Tag = "3";
						_colCOND_TYPE.Editor.PopupMenu.MenuItems.Add(ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.DROPDOWN_LIST"],
								new EventHandler(_colCOND_TYPE_MenuItemClick)).Tag = "5";
						_colCOND_TYPE.Editor.PopupMenu.MenuItems.Add(ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.CUSTOM_QUERY"],
								new EventHandler(_colCOND_TYPE_MenuItemClick)).Tag = "6";
						// Before showing, the item whose tag equals the current row's COND_TYPE is
						// checked and all others unchecked; an empty COND_TYPE leaves none
						// checked.
						_colCOND_TYPE.Editor.PopupMenu.Popup += (src, args) =>
								{
										CContextMenu _menu = src as CContextMenu;
										DataRowView _drv =
												this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as
												DataRowView;
										foreach (MenuItem _mi in _menu.MenuItems)
										{
												// 对条件类型进行赋值
												if (_mi.Tag.ToString() == _drv["COND_TYPE"].ToString())
												{
														_mi.Checked = true;
												}
												else
												{
														_mi.Checked = false;
												}
										}
								};
						// Maps the stored code to its localized label for display. Code "4" has a
						// label here although the menu has no item for it; values outside "1" to
						// "6", such as "", are shown unchanged.
						_colCOND_TYPE.FormatText += (src, args) =>
								{
										switch (args.ValueMember.ToString())
										{
												case "1":
														args.DisplayMember = ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.SINGLE_QUERY"];
														break;
												case "2":
														args.DisplayMember = ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.RANGE_QUERY"];
														break;
												case "3":
														args.DisplayMember = ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.MULTI_QUERY"];
														break;
												case "4":
														args.DisplayMember = ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.NUM_COMPARE"];
														break;
												case "5":
														args.DisplayMember = ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.DROPDOWN_LIST"];
														break;
												case "6":
														args.DisplayMember = ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.CUSTOM_QUERY"];
														break;
										}
								};
						// In custom report mode the options are the two jump parameters; otherwise
						// there is one option per date field configured on the manager, with
						// values "1" to "4".
						CGridComboColumn _colFLD_PARA = cDataGrid1.GetColumnStyles<CGridComboColumn>("FLD_PARA");
						_colFLD_PARA.Width = 100;
						DataTable _dt = new DataTable();
						_dt.Columns.Add("value");
						_dt.Columns.Add("text");
						if (!string.IsNullOrEmpty(this._reportMgr.CusReportId))
						{ // 跳转参数 
								_dt.Rows.Add("@JUMP_BIL_ID", "跳转单据别");
								_dt.Rows.Add("@JUMP_BIL_NO", "跳转单号");
						}
						else
						{
								if (!string.IsNullOrEmpty(this._reportMgr.BilDdField))
								{
										_dt.Rows.Add("1", ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.BIL_DD"]);
								}
								if (!string.IsNullOrEmpty(this._reportMgr.SysDateField))
								{
										_dt.Rows.Add("2", ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.SYS_DATE"]);
								}
								if (!string.IsNullOrEmpty(this._reportMgr.ClsDateField))
								{
										_dt.Rows.Add("3", ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.CLS_DATE"]);
								}
								if (!string.IsNullOrEmpty(this._reportMgr.ModifyDdField))
								{
										_dt.Rows.Add("4", ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.MODIFY_DD"]);
								}
						}
						// DropDownList restricts FLD_PARA to the values in the list.
						_colFLD_PARA.Editor.DropDownStyle = ComboBoxStyle.DropDownList;
						_colFLD_PARA.Editor.DataSource = _dt.DefaultView;
						_colFLD_PARA.Editor.DisplayMember = "text";
						_colFLD_PARA.Editor.ValueMember = "value";
						_colFLD_PARA.Editor.Refresh();
						// SUM_TYPE offers two codes, "1" and "2"; EnableRow makes it editable only
						// when CHK_SUM is "T".
						CGridComboColumn _colSUM_TYPE = cDataGrid1.GetColumnStyles<CGridComboColumn>("SUM_TYPE");
						_colSUM_TYPE.Width = 100;
						_dt = new DataTable();
						_dt.Columns.Add("value");
						_dt.Columns.Add("text");
						_dt.Rows.Add("1", "求和");
						_dt.Rows.Add("2", "求平均");
						_colSUM_TYPE.Editor.DropDownStyle = ComboBoxStyle.DropDownList;
						_colSUM_TYPE.Editor.DataSource = _dt.DefaultView;
						_colSUM_TYPE.Editor.DisplayMember = "text";
						_colSUM_TYPE.Editor.ValueMember = "value";
						_colSUM_TYPE.Editor.Refresh();
						//禁止新增、删除
						cDataGrid1.AllowNew(false);
						// Rows come only from GetFields, so the user cannot add or delete them in
						// the grid.
						cDataGrid1.AllowDelete(false);
				}

				/// <summary>
				/// 筛选条件列的选择方式
				/// </summary>
				/// <param name="sender"></param>
				/// <param name="e"></param>
				void _colCOND_TYPE_MenuItemClick(object sender, EventArgs e)
				{
						// The menu's Tag was set to the COND_TYPE editor in
						// cDataGrid1_AfterRefresh, so Parent.Tag yields the text box to update
						// along with the row.
						MenuItem _selectedMenu = sender as MenuItem;
						CTextBox4Button _txt = _selectedMenu.Parent.Tag as CTextBox4Button;
						DataRowView _drv =
												this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as
												DataRowView;
						switch (_selectedMenu.Tag.ToString())
						{
								case "1":
								case "2":
								case "3":
								case "4":
										// Plain condition types are written straight into the row
										// and the editor, then committed with EndCurrentEdit.
										_drv["COND_TYPE"] = _txt.Text = _selectedMenu.Tag.ToString();
										this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
										break;
								case "5":
								case "6":
										// Dropdown and custom lookup types need parameters: the
										// dialog starts from the current FLD_PARA, and COND_TYPE
										// and FLD_PARA are stored only on OK; cancelling leaves
										// the row unchanged.
										using (ReportEditorType _t = new ReportEditorType())
										{
												_t.Text = _selectedMenu.Tag.ToString() == "5" ? "自定义下拉列表" : "自定义速查";
												_t.Type = _selectedMenu.Tag.ToString();
												_t.Params = _drv["FLD_PARA"].ToString();
												if (_t.ShowDialog(this) == DialogResult.OK)
												{// 查询类型
														_drv["COND_TYPE"] = _txt.Text = _selectedMenu.Tag.ToString();
														// 固定参数
														_drv["FLD_PARA"] = _t.Params;
														this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
												}
										}
										break;
						}
				}

				/// <summary>
				/// Paints the row under the mouse with the grid's selection color; every other row
				/// keeps its default brush.
				/// </summary>
				void _txt_FormatText(object sender, FormatTextArgs e)
				{
						if (_curMouseRow != -1)
						{
								if (_curMouseRow == e.RowNum)
								{
										e.BackBrush = new SolidBrush(cDataGrid1.DBGridTableStyle.SelectionBackColor);
								}
						}
				}

				/// <summary>
				/// Per-cell edit rules. FLD_NAME and FLD_TEXT are never editable; CHK_COND is
				/// locked on the bill date row; FLD_PARA is editable only on that row or in custom
				/// report mode; CHK_SUM only for numeric columns of ReportDataTable, so generated
				/// fields cannot be summed; SUM_TYPE only once CHK_SUM is "T". Every other column
				/// is editable.
				/// </summary>
				private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
				{
						if (e.ColumnName == "FLD_NAME" || e.ColumnName == "FLD_TEXT")
						{
								e.EnableCellValue = false;
						}
						else if (e.ColumnName == "CHK_COND")
						{// 单据日期字段一定要作为查询条件
								e.EnableCellValue = e.CurrentRowView["FLD_NAME"].ToString() != "BIL__DD";
						}
						else if (e.ColumnName == "FLD_PARA")
						{
								// 单据日期字段以及跳转单据查询只有用参数
								e.EnableCellValue =
										e.CurrentRowView["FLD_NAME"].ToString() == "BIL__DD" ||
										!string.IsNullOrEmpty(this._reportMgr.CusReportId);
						}
						else if (e.ColumnName == "CHK_SUM")
						{
								string _fld = e.CurrentRowView["FLD_NAME"].ToString();
								e.EnableCellValue = (ReportDataTable.Columns.Contains(_fld) &&
										ReportManager.IsNumericColumn(ReportDataTable.Columns[_fld]));
						}
						else if (e.ColumnName == "SUM_TYPE")
						{
								e.EnableCellValue = e.CurrentRowView["CHK_SUM"].ToString() == "T";
						}
						else
						{
								e.EnableCellValue = true;
						}
				}

				/// <summary>
				/// Selects every visible row whose FLD_NAME, FLD_TEXT or FLD_PY contains the text,
				/// ignoring case, and moves to the first match. Typing "AMT" selects a row named
				/// "AMTN" as well as any row whose pinyin contains it. With no match, or an empty
				/// box that clears all selections, the position returns to row 0.
				/// </summary>
				private void txtSearch_TextChanged(object sender, EventArgs e)
				{
						string _txt = txtSearch.Text.ToUpper();
						DataView _dv =
								((CurrencyManager)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember]).List as
								DataView;
						int _idx = -1;
						for (int i = 0; i < _dv.Count; i++)
						{
								if (string.IsNullOrEmpty(_txt))
								{
										cDataGrid1.UnSelect(i);
								}
								else if (_dv[i]["FLD_NAME"].ToString().IndexOf(_txt, StringComparison.OrdinalIgnoreCase) >= 0 ||
										_dv[i]["FLD_TEXT"].ToString().IndexOf(_txt, StringComparison.OrdinalIgnoreCase) >= 0 ||
										_dv[i]["FLD_PY"].ToString().IndexOf(_txt, StringComparison.OrdinalIgnoreCase) >= 0)
								{
										cDataGrid1.Select(i);
										// 记录第一个匹配的行
										if (_idx < 0)
										{
												_idx = i;
										}
								}
								else
								{
										cDataGrid1.UnSelect(i);
								}
						}
						if (_idx < 0)
						{
								_idx = 0;
						}
						this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Position = _idx;
				}
				/// <summary>
				/// 置顶时选中对应的行
				/// </summary>
				/// <param name="drv"></param>
				void DoGridSelect(DataRowView drv)
				{
						//绑定当前主档和表身
						CurrencyManager _current =
								(CurrencyManager)this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember];
						//获取表身表格
						DataView _dv = (DataView)_current.List;
						// The grid is sorted by FLD_INDEX, so after renumbering the moved row has
						// a new position; this finds it by comparing row views and selects it
						// there.
						for (int i = 0; i < _dv.Count; i++)
						{ //循环判断是哪一行
								if (_dv[i].Equals(drv))
								{
										//当前行要相应的改变显示方式
										cDataGrid1.Select(i);
								}
						}
				}

				/// <summary>
				/// Moves the current row to the first position. Every row with a smaller index
				/// shifts down by one: with indexes 1,2,3,4 and the current row at 3, rows 1 and 2
				/// become 2 and 3, the current row becomes 1, and 4 stays. This keeps the order
				/// contiguous only if indexes start at 1 without gaps.
				/// </summary>
				private void btnTop_Click(object sender, EventArgs e)
				{
						if (this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0)
						{
								DataRowView _drv =
										this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as DataRowView;
								if (_drv != null)
								{
										DataRow[] _dr =
												chbkey1.EditDataSet.Tables[cDataGrid1.TableID].Select(
														"FLD_INDEX<" + _drv["FLD_INDEX"].ToString(), "FLD_INDEX");
										foreach (DataRow _row in _dr)
										{
												_row["FLD_INDEX"] = Convert.ToInt32(_row["FLD_INDEX"]) + 1;
										}
										_drv["FLD_INDEX"] = 1;
										this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
										DoGridSelect(_drv);
								}
						}
				}

				/// <summary>
				/// Swaps the index with the nearest smaller one: at 5 with the next lower row at 3,
				/// the rows exchange to 3 and 5. With no smaller index only the commit and reselect
				/// happen.
				/// </summary>
				private void btnUp_Click(object sender, EventArgs e)
				{
						if (this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0)
						{
								DataRowView _drv =
										this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as DataRowView;
								if (_drv != null)
								{
										DataRow[] _dr =
												chbkey1.EditDataSet.Tables[cDataGrid1.TableID].Select(
														"FLD_INDEX<" + _drv["FLD_INDEX"].ToString(), "FLD_INDEX DESC");
										if (_dr.Length > 0)
										{
												string _tmp = _drv["FLD_INDEX"].ToString();
												_drv["FLD_INDEX"] = _dr[0]["FLD_INDEX"];
												_dr[0]["FLD_INDEX"] = _tmp;
										}
										this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
										DoGridSelect(_drv);
								}
						}
				}

				/// <summary>
				/// Mirror of btnUp_Click: swaps with the nearest larger index, or does nothing if
				/// the row is already last.
				/// </summary>
				private void btnDown_Click(object sender, EventArgs e)
				{
						if (this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0)
						{
								DataRowView _drv =
										this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as DataRowView;
								if (_drv != null)
								{
										DataRow[] _dr =
												chbkey1.EditDataSet.Tables[cDataGrid1.TableID].Select(
														"FLD_INDEX>" + _drv["FLD_INDEX"].ToString(), "FLD_INDEX");
										if (_dr.Length > 0)
										{
												string _tmp = _drv["FLD_INDEX"].ToString();
												_drv["FLD_INDEX"] = _dr[0]["FLD_INDEX"];
												_dr[0]["FLD_INDEX"] = _tmp;
										}
										this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
										DoGridSelect(_drv);
								}
						}
				}

				/// <summary>
				/// Moves the current row last. Rows with a larger index shift up by one and the
				/// current row takes the row count: with 1,2,3,4 and the current row at 2, rows 3
				/// and 4 become 2 and 3 and the current row becomes 4. The count comes from the
				/// table, so rows hidden by the view filter are included.
				/// </summary>
				private void btnBottom_Click(object sender, EventArgs e)
				{
						if (this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0)
						{
								DataRowView _drv =
										this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as DataRowView;
								if (_drv != null)
								{
										DataRow[] _dr =
												chbkey1.EditDataSet.Tables[cDataGrid1.TableID].Select(
														"FLD_INDEX>" + _drv["FLD_INDEX"].ToString(), "FLD_INDEX");
										foreach (DataRow _row in _dr)
										{
												_row["FLD_INDEX"] = Convert.ToInt32(_row["FLD_INDEX"]) - 1;
										}
										_drv["FLD_INDEX"] = chbkey1.EditDataSet.Tables[cDataGrid1.TableID].Select("").Length;
										this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
										DoGridSelect(_drv);
								}
						}
				}

				private void rbAll_CheckedChanged(object sender, EventArgs e)
				{
						// Shared by all three filter radio buttons.
						DoFilter();
				}

				/// <summary>
				/// The "all" option leaves the filter empty. The selected option shows rows with
				/// any flag set; the numeric option matches FLD_TYPE names as AddData writes them,
				/// so rows without a FLD_TYPE, such as generated fields, are hidden.
				/// </summary>
				void DoFilter()
				{
						CurrencyManager _cm =
								this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember] as CurrencyManager;
						string _filter = "";
						if (rbSelected.Checked)
						{
								_filter = "CHK_DISP='T' OR CHK_COND='T' OR CHK_STATS='T' OR CHK_SUM='T'";
						}
						else if (rbDecimal.Checked)
						{
								_filter = "FLD_TYPE IN('Int16','Int32','Int64','Decimal','Double','Single')";
						}
						(_cm.List as DataView).RowFilter = _filter;
				}

				private void chbkey1_KeyInit(object sender, CKeyEventArgs e)
				{
						// Rights for this form: insert, export, field and property allowed, while
						// amount, cost, quantity, price, delete, lock, print, query and update are
						// set to None. The grid then takes the same object.
						AdvanceRights _ar = new AdvanceRights();
						_ar.Amount = ReadWriteRightsType.None;
						_ar.Cost = ReadWriteRightsType.None;
						_ar.Delete = RangeRightsType.None;
						_ar.Export = true;
						_ar.Field = true;
						_ar.Insert = true;
						_ar.Lock = RangeRightsType.None;
						_ar.Print = RangeRightsType.None;
						_ar.Property = true;
						_ar.QTY = ReadWriteRightsType.None;
						_ar.Query = RangeRightsType.None;
						_ar.UnitPrice = ReadWriteRightsType.None;
						_ar.Update = RangeRightsType.None;
						chbkey1.FormRights = _ar;
						cDataGrid1.FormRights = chbkey1.FormRights;
						// Restricts the key control to headers of this program; single quotes in
						// PGM are doubled so the value stays one string literal.
						chbkey1.fSQLWhere = "WHERE PGM='" + (PGM ?? "").Replace("'", "''") + "'";
						// The name column comes from ReportManager.GetNameField, so the page list,
						// the selected fields and txtName all use the same column.
						chbkey1.fSelectFields = "PGM\nITM\n" + ReportManager.GetNameField();
						chbkey1.fPageFields = "NAME|ITM," + ReportManager.GetNameField();
						chbkey1.CustomDataReturn += new CKeyEventHandler(chbkey1_CustomDataReturn);
						txtName.DataMember = "MF_RPT." + ReportManager.GetNameField();
						txtName.Leave += new EventHandler(txtName_Leave);

						// The column from ReportManager.GetRemField replaces the three language
						// remark columns listed in the designer; custom report mode drops it
						// entirely.
						cDataGrid1.DisplayFields =
								string.Format(
										"FLD_TEXT\n{0}\nFLD_PARA\nCHK_DISP\nCHK_COND\nCOND_TYPE\nCHK_STATS\nCHK_SUM",
										ReportManager.GetRemField());
						if (!string.IsNullOrEmpty(this._reportMgr.CusReportId))
						{// 如果是跳转表需要隐藏掉语言字段
								cDataGrid1.DisplayFields = "FLD_TEXT\nFLD_PARA\nCHK_DISP\nCHK_COND\nCOND_TYPE\nCHK_STATS\nCHK_SUM";
						}
						cDataGrid1.DBGridColumnHeaderDoubleClick +=
								new GridDoubleClickEventHandler(cDataGrid1_DBGridColumnHeaderDoubleClick);

						// 设置ITM
						if (ITM > 0)
						{
								chbkey1.fPKFieldRows = string.Format("PGM={0};ITM={1}", PGM, ITM);
						}
						// 自定义验证变化方法：自动添加字段不需要验证是否变化
						chbkey1.VerifyDataSetChange = s => s.HasChanges(DataRowState.Deleted | DataRowState.Modified);
						
						// 设置“复制新增”按钮文字
						chbkey1.CmdButton.btnCustom.Text = "复制新增";
				}

				/// <summary>
				/// Double-clicking a flag column header sets that flag on every visible row to the
				/// opposite of the first visible row's value: if the first row is "T", all become
				/// "F". This bypasses the per-cell rules of EnableRow and the ExitCell handlers.
				/// </summary>
				private void cDataGrid1_DBGridColumnHeaderDoubleClick(object sender, GridDoubleClickEventArgs e)
				{
						string _column = cDataGrid1.DBGridTableStyle.GridColumnStyles[e.HitTestInfo.Column].MappingName;
						if (_column == "CHK_DISP" || _column == "CHK_COND" || _column == "CHK_STATS" || _column == "CHK_SUM")
						{
								// 全选函数
								DataView _dv =
										((this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember] as CurrencyManager).List as DataView);
								if (_dv.Count == 0)
								{
										return;
								}
								string _bool = _dv[0][_column].ToString() == "T" ? "F" : "T";
								foreach (DataRowView _drv in _dv)
								{
										_drv[_column] = _bool;
								}
								this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
						}
				}

				/// <summary>
				/// When the name changed and is bound to NAME_GB, NAME_BIG5 is overwritten with its
				/// traditional form, and the reverse for NAME_BIG5. Other name columns have no
				/// counterpart, and unlike the grid remark handlers the counterpart is replaced
				/// even when it already has a value.
				/// </summary>
				void txtName_Leave(object sender, EventArgs e)
				{
						if (txtName.OldText != txtName.Text)
						{
								CurrencyManager _cm =
										this.BindingContext[chbkey1.EditDataSet, chbkey1.DataMember] as CurrencyManager;
								if (_cm != null)
								{
										if (txtName.DataMember == "MF_RPT.NAME_GB")
										{
												(_cm.Current as DataRowView)["NAME_BIG5"] =
														Strings.StrConv(txtName.Text, VbStrConv.TraditionalChinese, 0x804);
										}
										else if (txtName.DataMember == "MF_RPT.NAME_BIG5")
										{
												(_cm.Current as DataRowView)["NAME_GB"] =
														Strings.StrConv(txtName.Text, VbStrConv.SimplifiedChinese, 0x804);
										}
										_cm.EndCurrentEdit();
								}
						}
				}

				/// <summary>
				/// e.EditDataSet carries the data returned after saving. A new header first takes
				/// the returned ITM.
				/// </summary>
				private void chbkey1_CustomDataReturn(object sender, CKeyEventArgs e)
				{
						DataSet _ds = e.EditDataSet;
						if (chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0].RowState == DataRowState.Added)
						{ // 新增
								chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0]["ITM"] = _ds.Tables["MF_RPT"].Rows[0]["ITM"];
						}
						// For a live header, its ITM is recorded, every header column is copied
						// from the returned set and accepted, and each returned field row found by
						// PGM, ITM and FLD_NAME is accepted, so the form shows no pending changes.
						if (chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0].RowState != DataRowState.Deleted)
						{
								// 返回界面的时候才更新
								this.ChangedItems.Add(Convert.ToInt32(chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0]["ITM"]));
								// 复制数据
								foreach (DataColumn _c in chbkey1.EditDataSet.Tables["MF_RPT"].Columns)
								{
										chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0][_c.ColumnName] = _ds.Tables["MF_RPT"].Rows[0][_c.ColumnName];
										chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0].AcceptChanges();
								}
								// 接受更新
								foreach (DataRow _r in _ds.Tables["TF_RPT"].Rows)
								{
										DataRow _dr =
												chbkey1.EditDataSet.Tables["TF_RPT"].Rows.Find(new object[] { _r["PGM"], _r["ITM"], _r["FLD_NAME"] });
										if (_dr != null)
										{
												_dr.AcceptChanges();
										}
								}
						}
						else
						{
								// A deleted row has no current version, so its original ITM is
								// recorded instead.
								this.ChangedItems.Add(Convert.ToInt32(chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0]["ITM", DataRowVersion.Original]));
						}
				}

				private void chbkey1_BeforeDataBind(object sender, CKeyEventArgs e)
				{
						// FLD_TEXT, FLD_TYPE and FLD_PY are written by AddData but may be absent
						// from loaded data, so they are added before binding with lengths 100, 20
						// and 100.
						if (!e.EditDataSet.Tables["TF_RPT"].Columns.Contains("FLD_TEXT"))
						{
								e.EditDataSet.Tables["TF_RPT"].Columns.Add(
														new DataColumn("FLD_TEXT") { MaxLength = 100 });
						}
						if (!e.EditDataSet.Tables["TF_RPT"].Columns.Contains("FLD_TYPE"))
						{
								e.EditDataSet.Tables["TF_RPT"].Columns.Add(
														new DataColumn("FLD_TYPE") { MaxLength = 20 });
						}
						if (!e.EditDataSet.Tables["TF_RPT"].Columns.Contains("FLD_PY"))
						{
								e.EditDataSet.Tables["TF_RPT"].Columns.Add(
														new DataColumn("FLD_PY") { MaxLength = 100 });
						}
						// In browse state CAN_MODIFY is cleared, so a stale "F" cannot keep save
						// and delete disabled in chbkey1_UpdateButtonState.
						if (chbkey1.State == EDataSetState.Browse && chbkey1.EditDataSet != null &&
								chbkey1.EditDataSet.ExtendedProperties.ContainsKey("CAN_MODIFY"))
						{
								chbkey1.EditDataSet.ExtendedProperties["CAN_MODIFY"] = "";
						}
				}

				private void chbkey1_AfterDataBind(object sender, CKeyEventArgs e)
				{
						// Copying needs a header that already exists in storage, so the custom
						// button is off when there is none or it is new.
						chbkey1.CmdButton.btnCustom.Enabled =
								chbkey1.EditDataSet.Tables["MF_RPT"].Rows.Count > 0 &&
								chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0].RowState != DataRowState.Added;
						// 列表变化时重新筛选
						CurrencyManager _listCm = this.BindingContext[chbkey1.EditDataSet, chbkey1.DataMember] as CurrencyManager;
						// The handler is removed before being added so each bind leaves one
						// subscription; any change of the header list reapplies the current field
						// filter.
						_listCm.ListChanged -= new ListChangedEventHandler(_listCm_ListChanged);
						_listCm.ListChanged += new ListChangedEventHandler(_listCm_ListChanged);
						if (chbkey1.EditDataSet.Tables["MF_RPT"].Rows.Count > 0 &&
							chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0].RowState != DataRowState.Deleted)
						{
								// An empty CHK_USRS means all users, so rbUser1 is chosen; any
								// stored list selects rbUser2.
								rbUser2.Checked = !string.IsNullOrEmpty(chbkey1.EditDataSet.Tables["MF_RPT"].Rows[0]["CHK_USRS"].ToString());
								rbUser1.Checked = !rbUser2.Checked;
						}
				}

				private void _listCm_ListChanged(object sender, ListChangedEventArgs e)
				{
						DoFilter();
				}

				private void chbkey1_CmdBeforeSave(object sender, CKeyEventArgs e)
				{
						// 验证是否允许保存
						if (txtName.Text == "")
						{
								CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.NAME_NO_NULL"]);
								// Saving is refused through CanSave with focus on the name box.
								txtName.Select(); chbkey1.CanSave = false; return;
						}
						if (rbUser1.Checked)
						{// 全部用户清空
								// Clearing the box stores an empty CHK_USRS, which
								// chbkey1_AfterDataBind reads back as all users.
								txtUsers.Text = "";
						}
						// Pending edits in both the header and the field grid are committed so the
						// save includes them.
						this.BindingContext[chbkey1.EditDataSet, chbkey1.DataMember].EndCurrentEdit();
						this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
				}
		                #region ** 其他代码 **

		#region ** IDesDesign **

		public Priratec.Design.Controls.DesContainerControl GetDesignView()
		{
			// Converts this form into a design container view.
			return Priratec.Design.Windows.DesManagement.ConvertFromWindows(this);
		}

		public Control GetContainer()
		{
			// The form itself is the container for design.
			return this;
		}

		public void CustomDesignView(Priratec.Design.Controls.DesContainerControl desContainer, Priratec.Design.EActionStatus actionStatus)
		{
		}

		#endregion

		private void chbkey1_CmdRefresh(object sender, EventArgs e)
		{
			// Defaults for new headers: this program, ITM 0 until chbkey1_CustomDataReturn copies
			// the real ITM, and the logged-in user.
			chbkey1.EditDataSet.Tables["MF_RPT"].Columns["PGM"].DefaultValue = PGM;
			chbkey1.EditDataSet.Tables["MF_RPT"].Columns["ITM"].DefaultValue = 0;
			chbkey1.EditDataSet.Tables["MF_RPT"].Columns["USR"].DefaultValue = LoginUserHelper.USERID;
		}
        #endregion


        private void GetFields()
        {
            // With a bill date field, five date pseudo-fields come first: the date itself and its
            // year, season, month and week variants.
            if (!string.IsNullOrEmpty(this._reportMgr.BilDdField))
            {
                // 日期
                AddData("BIL__DD", ResourceHelper.ResourceManager["INV.REP_IJLIST.LBLREPORTDATE"]);
                AddData("BIL__DD_YEAR", ResourceHelper.ResourceManager["INV.REP_IJLIST.LBLREPORTDATE"] + "-" + ResourceHelper.ResourceManager["SYS.AREA.YEARS"]);
                AddData("BIL__DD_SEASON", ResourceHelper.ResourceManager["INV.REP_IJLIST.LBLREPORTDATE"] + "-" + ResourceHelper.ResourceManager["ACC.OTH_AREP.QUARTER"]);
                AddData("BIL__DD_MONTH", ResourceHelper.ResourceManager["INV.REP_IJLIST.LBLREPORTDATE"] + "-" + ResourceHelper.ResourceManager["SYS.DEV_CREDIT_SET.MM"]);
                AddData("BIL__DD_WEEK", ResourceHelper.ResourceManager["INV.REP_IJLIST.LBLREPORTDATE"] + "-" + ResourceHelper.ResourceManager["SYS.PUBLIC.WEEK"]);
            }
            #region ** 其他字段 **


            // Other columns are added only when HeadTextResource has a label for them, skipping
            // names starting with BIL__DD and the manager's four date fields. A column listed in
            // ReportManager.FlagColumns also adds its display column, labelled with the first
            // resource entry.
            foreach (DataColumn _fld in ReportDataTable.Columns)
            {// 添加语言字段
                string _fldName;
                string _headText;
                if (!_fld.ColumnName.StartsWith("BIL__DD") &&
                    _fld.ColumnName != this._reportMgr.BilDdField &&
                    _fld.ColumnName != this._reportMgr.SysDateField &&
                    _fld.ColumnName != this._reportMgr.ClsDateField &&
                    _fld.ColumnName != this._reportMgr.ModifyDdField &&
                    HeadTextResource.ContainsKey(_fld.ColumnName))
                {
                    _fldName = _fld.ColumnName;
                    _headText = HeadTextResource[_fld.ColumnName];
                    AddData(_fldName, _headText);
                    CFlagColumn _flagCol =
                            ReportManager.FlagColumns.Find(o => o.ColumnName == _fldName);
                    if (_flagCol != null)
                    {
                        AddData(_flagCol.DisplayName, _flagCol.Resource[0]);
                    }
                }
            }
            #region ** 其他字段 **

            // A product description field is added when the manager defines a product number
            // field.
            if (!string.IsNullOrEmpty(this._reportMgr.PrdNoField))
            {
                AddData("PRDT__DSC", ResourceHelper.ResourceManager["INV.PRDT_DSC.PRDT_DSC"]);
            }
            #endregion
            #endregion
        }


				private void chbkey1_CmdAdd(object sender, EventArgs e)
				{
						// Field rows are generated for the new header and the restriction is reset
						// to all users.
						GetFields();
						rbUser1.Checked = true;
				}

				private void chbkey1_CmdClose(object sender, EventArgs e)
				{
						// Closing reports Cancel to the caller of the dialog.
						this.DialogResult = DialogResult.Cancel;
				}

				private void chbkey1_CmdFind(object sender, EventArgs e)
				{
						// A found report gets its field rows merged with the current data columns,
						// as in chbkey1_CmdAdd.
						GetFields();
				}
				private void cDataGrid1_MouseMove(object sender, MouseEventArgs e)
				{
						DataGrid.HitTestInfo _info = cDataGrid1.HitTest(e.X, e.Y);
						// Only cells count as hover targets; headers and empty space reset the
						// value to -1.
						_curMouseRow = _info.Type == DataGrid.HitTestType.Cell ? _info.Row : -1;
				}

				private void chbkey1_CmdCustom(object sender, EventArgs e)
				{
						// The data set is copied first so the old rows stay readable after AddNew.
						using (DataSet _oldDS = chbkey1.EditDataSet.Copy())
						{
								int _itm = Convert.ToInt32(_oldDS.Tables["MF_RPT"].Rows[0]["ITM"]);
								chbkey1.AddNew();
								foreach (DataRow _row in chbkey1.EditDataSet.Tables["TF_RPT"].Select())
								{
										// Each field row of the new report takes every column
										// except the key columns from the old row with the same
										// FLD_NAME. Rows without an old counterpart keep their
										// values, and MF_RPT columns are not copied.
										DataRow _oldDR = _oldDS.Tables["TF_RPT"].Rows.Find(new object[] { PGM, _itm, _row["FLD_NAME"] });
										if (_oldDR != null)
										{
												foreach (DataColumn _c in _oldDS.Tables["TF_RPT"].Columns)
												{
														if (_c.ColumnName != "PGM" && _c.ColumnName != "ITM" && _c.ColumnName != "FLD_NAME")
														{
																_row[_c.ColumnName] = _oldDR[_c.ColumnName];
														}
												}
										}
								}
						}
				}

				protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
				{
						// Ctrl+F9 outside design mode exports the current report as XML with
						// schema to a file named after PGM in the chosen folder.
						if (!DesignMode && (keyData == (Keys.F9 | Keys.Control)))
						{
								using (FolderBrowserDialog _folderDialog = new FolderBrowserDialog())
								if (_folderDialog.ShowDialog() == DialogResult.OK)
								{
										using (DataSet _ds = chbkey1.EditDataSet.Copy())
										{
												// In the exported copy the header ITM becomes -1,
												// and Added field rows are removed, since deleting
												// an Added row detaches it. AcceptChanges then
												// leaves the rest as unchanged rows.
												_ds.Tables["MF_RPT"].Rows[0]["ITM"] = -1;
												foreach (DataRow _added in _ds.Tables["TF_RPT"].Select("", "", DataViewRowState.Added))
												{
														_added.Delete();
												}
												_ds.AcceptChanges();
												_ds.WriteXml(_folderDialog.SelectedPath + string.Format(@"\{0}.xml", PGM), XmlWriteMode.WriteSchema);
										}
								}
								// The key is consumed whether or not a folder was chosen.
								return true;
						}
						return base.ProcessCmdKey(ref msg, keyData);
				}
				/// <summary>
				/// 数据库修改完毕时修改保存/删除按钮状态
				/// </summary>
				/// <param name="sender"></param>
				/// <param name="e"></param>
				private void chbkey1_UpdateButtonState(object sender, EventArgs e)
				{
						// Only in edit state: a CAN_MODIFY of "F" disables save and delete, any
						// other value or no entry enables both. Other states leave the buttons as
						// they are.
						if (chbkey1.EditDataSet != null && chbkey1.State == EDataSetState.Edit)
						{ // 如果不允许修改
								if (chbkey1.EditDataSet.ExtendedProperties.ContainsKey("CAN_MODIFY") &&
										chbkey1.EditDataSet.ExtendedProperties["CAN_MODIFY"].ToString() == "F")
								{
										chbkey1.CmdButton.btnSave.Enabled = chbkey1.CmdButton.btnDel.Enabled = false;
								}
								else
								{
										chbkey1.CmdButton.btnSave.Enabled = chbkey1.CmdButton.btnDel.Enabled = true;
								}
						}
				}
				/// <summary>
				/// 改变控件是否可用
				/// </summary>
				/// <param name="sender"></param>
				/// <param name="e"></param>
				private void rbUser1_CheckedChanged(object sender, EventArgs e)
				{
						// Both radio handlers read rbUser1, so the user list is editable only
						// while the selected-users option is chosen.
						txtUsers.ReadOnly = rbUser1.Checked;
				}

				private void rbUser2_CheckedChanged(object sender, EventArgs e)
				{
						// Same rule as rbUser1_CheckedChanged, so either button's change updates
						// the box.
						txtUsers.ReadOnly = rbUser1.Checked;
				}

				/// <summary>
				/// Opens a multi-select over the PSWD query window limited to the current company,
				/// with single quotes doubled and the current text preselected. Only
				/// DialogResult.Yes writes the result back and commits it to the header row.
				/// </summary>
				private void txtUsers_ButtonClick(object sender, EventArgs e)
				{
						CTextBox4Button _txt = sender as CTextBox4Button;
						using (CMultiSelectForm _frm = new CMultiSelectForm())
						{
								_frm.QueryWinID = "PSWD";
								_frm.SQLWhere = " COMPNO='" + (CompHelper.Information.CompanyInfo.COMPNO + "").Replace("'", "''") + "'";
								_frm.HasNullValue = true;
								_frm.CreateByTextBox = true;
								_frm.ReturnValue = _txt.Text;

								if (_frm.ShowDialog() == DialogResult.Yes)
								{
										string _selItem = _frm.ReturnValue;
										_txt.Text = _selItem;
										this.BindingContext[chbkey1.EditDataSet, chbkey1.DataMember].EndCurrentEdit();
								}
						}
				}
				#endregion
		}
}
