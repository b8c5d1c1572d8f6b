/*
 * Imports rows from an Excel workbook into a row-less copy of a bill's dataset through a dialog.
 * The user picks a file, maps each sheet's columns to fields of a DB table, previews the parsed
 * rows with tick boxes, and sees rejected cells on a second tab. btnReadExcel_Click fills
 * lstExcelTable with one SOURCE_FIELD/HEAD_FIELD/TARGET_FIELD table per sheet, and cDataGrid1
 * edits a copy of the sheet on screen, so SetExcel2DbRelation must copy those edits back before
 * switching sheets, importing or saving. btnImportData_Click parses every mapped sheet into clones
 * of dsSource and dsError, merges them back and raises AfterImport or AfterImportWithInfo. On
 * confirm, only ticked rows stay in dsSource, the mapping is stored as a per-user template keyed
 * by PGM, and ValidateImport may cancel the close.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using static Priratec.Global.CompHelper;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;
using Aspose.Cells;

namespace Priratec.Windows.Forms
{
    public partial class CMBilExcelImport : CMDialogForm
    {
        /// <summary>
        /// Carries a table of rows and the position of the selected import type to ValidateImport,
        /// AfterImport and AfterImportWithInfo handlers. Cancel is read back only by
        /// btnSubmit_Click, after ValidateImport returns; setting it in an after-import handler has
        /// no effect.
        /// </summary>
        public class ExcelImportEventArgs : EventArgs
        {
            //Excel导入的数据集
            private DataTable _importDataTable;
            //单据类型下拉框的序号
            private int _importTypeIndex;
            /// <summary>
            /// Starts false; a ValidateImport handler sets it to keep the dialog open instead of
            /// returning OK.
            /// </summary>
            private bool _cancel;
            /// <summary>
            ///  是否取消导入
            /// </summary>
            public bool Cancel
            {
                get
                {
                    return _cancel;
                }
                set
                {
                    _cancel = value;
                }
            }
            /// <summary>
            /// Excel导入的数据集
            /// </summary>
            public DataTable ImportDataTable
            {
                get
                {
                    return _importDataTable;
                }
            }
            /// <summary>
            /// 单据类型下拉框的序号
            /// </summary>
            public int ImportTypeIndex
            {
                get
                {
                    return _importTypeIndex;
                }
            }
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="importDataTable"></param>
            ///<param name="importTypeIndex"></param>
            public ExcelImportEventArgs(DataTable importDataTable, int importTypeIndex)
            {
                // Only the reference is stored, so a handler that edits this table edits the table
                // the dialog itself holds.
                this._importDataTable = importDataTable;
                this._importTypeIndex = importTypeIndex;
            }
        }

        /// <summary>
        /// Signature shared by ValidateImport and AfterImport; handlers receive this dialog as
        /// sender.
        /// </summary>
        public delegate void ExcelImportEventHandler(object sender, ExcelImportEventArgs e);
        /// <summary>
        /// Used by AfterImportWithInfo when IsShowPlanel is true, adding an Infos built from the
        /// third-party payment and customer codes typed in panel1.
        /// </summary>
        public delegate void ExcelImportWithInfoEventHandler(object sender, ExcelImportEventArgs e,Infos info);

        /// <summary>
        /// Source bill dataset. When it is still null at load, CMBilExcelImport_Load takes
        /// chbkey.EditDataSet. Its tables feed the DB table combo, its structure is cloned into
        /// dsSource, and its first parent row seeds header rows during single-table imports.
        /// </summary>
        private DataSet _billDataSet;
        /// <summary>
        /// 来源单据数据集
        /// </summary>
        public DataSet BillDateSet
        {
            get { return _billDataSet; }
            set { _billDataSet = value; }
        }

        /// <summary>
        /// Supplies the bill's edit dataset and the form rights that SetColunmRight turns into
        /// hidden columns.
        /// </summary>
        private CBaseKEY chbkey;
        /// <summary>
        /// Grid of the calling form. Its DataMember picks the target table (a relation name after
        /// the dot, or a table name), and its DisplayFields, ResourceID and column header texts are
        /// reused by the preview grids and the target field list.
        /// </summary>
        private CDataGrid cDataGrid;
        /// <summary>
        /// Per-user property rows loaded from UserProperty.rem for the current pgm. The field is
        /// assigned only in LoadUserProperty, so the Find and Save helpers depend on that call
        /// having run.
        /// </summary>
        private PriratecDataSet dsUserProperty;
        /// <summary>
        /// Sheet currently shown in cDataGrid1, whose edits BindDataGrid1 copies into lstExcelTable
        /// before another sheet replaces it; an empty value means there is nothing to copy.
        /// </summary>
        private string preTable;
        /// <summary>
        /// Name of the table behind cDataGrid's DataMember. It is the default DB table in
        /// single-table mode, the DataMember of the error grid, and the only table whose target
        /// list is limited to displayed fields.
        /// </summary>
        private string grid2TableName;

        #region 构造函数
        /// <summary>
        /// Used by the designer. The working constructor below chains to it, so InitializeComponent
        /// has created every control before any field is assigned.
        /// </summary>
        public CMBilExcelImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// pgm becomes the program key under which user mapping templates are loaded and saved, and
        /// it is sent along with order queries in GetSOData.
        /// </summary>
        public CMBilExcelImport(CBaseKEY chbkey, CDataGrid cDataGrid, string pgm):this()
        {
            this.chbkey = chbkey;
            this.cDataGrid = cDataGrid;
            this.pgm = pgm;
            // Only the exact culture name en-US widens the dialog, by 150 pixels; other English
            // cultures keep the designed size.
            if (Thread.CurrentThread.CurrentUICulture.Name == "en-US")
            {
                this.Size = new Size(this.Size.Width + 150, this.Size.Height);
            }
        }
        #endregion
        /// <summary>
        /// Builds all working state in a fixed order. dsSource must be cloned before SetColunmRight
        /// and SetMfTable read it, the tick column and the dsError tables must exist before the
        /// grids refresh, and PGM must be final before LoadUserProperty looks up the template.
        /// </summary>
        private void CMBilExcelImport_Load(object sender, EventArgs e)
        {

            if (_billDataSet == null)
            {
                // A BillDateSet assigned before showing the dialog wins; otherwise the key's edit
                // dataset is used.
                _billDataSet = chbkey.EditDataSet;
            }
            // Clone copies tables, relations and constraints without rows, so parsed rows go into
            // an empty copy rather than the bill's own dataset.
            dsSource = _billDataSet.Clone() as PriratecDataSet;
            SetColunmRight();
            SetMfTable(true);
            pnlWait.Visible = false;
            //页面初始化时显示Excel待转换的栏位
            PriratecDataSet newDs = new PriratecDataSet();
            // Starts cDataGrid1 with an empty mapping table so its column styles, including the
            // TARGET_FIELD combo configured in cDataGrid1_AfterRefresh, exist before any workbook
            // is read.
            newDs.Merge(CreateWorkSheetTable(cDataGrid1.DataMember));
            cDataGrid1.RefreshDBGrid(newDs);
            if (cDataGrid != null && dsSource != null)
            {
                DataTable m = null;
                // A DataMember such as TABLE.RELATION names a relation after the dot, whose child
                // table is the import target; a name without a dot is the target table itself.
                if (cDataGrid.DataMember.IndexOf(".") >= 0)
                {
                    m = dsSource.Relations[cDataGrid.DataMember.Substring(cDataGrid.DataMember.IndexOf(".") + 1)].ChildTable;
                }
                else
                {
                    m = dsSource.Tables[cDataGrid.DataMember];
                }
                grid2TableName = m.TableName;
                // IS_CHECKED is added only to the clone, with default "T", so every parsed row
                // starts ticked and GetFilterView can later keep just the ticked ones.
                if (!m.Columns.Contains("IS_CHECKED"))
                {
                    m.Columns.Add("IS_CHECKED", typeof(string));
                    m.Columns["IS_CHECKED"].ReadOnly = false;
                    m.Columns["IS_CHECKED"].DefaultValue = "T";
                }
                // The tick column is listed first, ahead of the caller's display fields; grid
                // field lists are separated by newlines.
                cDataGrid2.DisplayFields = "IS_CHECKED" + "\n" + cDataGrid.DisplayFields;
                cDataGrid2.ResourceID = cDataGrid.ResourceID;
                cDataGrid2.DataMember = cDataGrid.DataMember;
                cDataGrid2.RefreshDBGrid(dsSource);
          
                //dsError初始化
                foreach (DataTable dt in dsSource.Tables)
                {
                    // dsError mirrors every dsSource table with all columns typed string, so a
                    // cell whose text failed conversion can still be shown as raw text on the
                    // error tab. It gets no relations or keys.
                    if (!dsError.Tables.Contains(dt.TableName))
                    {
                        DataTable newTable = new DataTable(dt.TableName);
                        foreach (DataColumn dc in dsSource.Tables[dt.TableName].Columns)
                        {
                            newTable.Columns.Add(dc.ColumnName, typeof(string));
                        }
                        dsError.Tables.Add(newTable);
                    }
                }
                
                // The error grid shows the caller's fields but binds directly to the target table
                // name, since dsError holds plain tables without relations.
                cDataGrid3.DisplayFields = cDataGrid.DisplayFields;
                cDataGrid3.ResourceID = cDataGrid.ResourceID;
                cDataGrid3.DataMember = grid2TableName;
                cDataGrid3.RefreshDBGrid(dsError);
            }

            foreach (DataTable dt in DsSource.Tables) //这边是为了排除有NULL值的主键进行导入操作,可能导致同票单多笔行项且主键为null被覆盖问题
            {
                // ZP_LIST keeps its ITM as it is; elsewhere ITM numbers from 1 in steps of 1 and
                // must be unique, settings that the clones made during import inherit.
                if (dt.Columns.Contains("ITM") && dt.TableName != "ZP_LIST")
                {
                    dt.Columns["ITM"].AutoIncrement = true;
                    dt.Columns["ITM"].AutoIncrementSeed = 1;
                    dt.Columns["ITM"].AutoIncrementStep = 1;
                    dt.Columns["ITM"].Unique = true;
                }
            }

            //初始化DB的单据Table
            DataTable tblBindTable = CreateBindTable("DB_TABLE", "TABLE");
            {
                //添加下拉菜单选项时， 在开始添加一个空choice， 以便于用户撤销此table与excel的绑定
                //解决同张excel对应多张table时分配导入table的问题
                DataRow emptyRow = tblBindTable.NewRow();
                // The blank first entry lets a sheet be left unmapped.
                // cbDbTable_SelectedIndexChanged stores "" for it, which HasSetExcel2DbRelation,
                // SaveResult and the import all skip.
                emptyRow["TABLE_NAME"] = "";
                emptyRow["TABLE_NAME_VALUE"] = "";
                tblBindTable.Rows.Add(emptyRow);

                // The DB table choices are the bill dataset's tables, in dataset order.
                foreach (DataTable tblItem in _billDataSet.Tables)
                {
                    DataRow tblRow = tblBindTable.NewRow();
                    tblRow["TABLE_NAME"] = tblItem.TableName;
                    tblRow["TABLE_NAME_VALUE"] = tblItem.TableName;
                    tblBindTable.Rows.Add(tblRow);
                }
                cbDbTable.DataSource = tblBindTable.DefaultView;
                cbDbTable.DataMember = "TABLE_NAME_VALUE";
                cbDbTable.DisplayMember = "TABLE_NAME";
                // Removing before adding keeps the handler attached exactly once even if this code
                // runs again.
                cbDbTable.SelectedIndexChanged -= new EventHandler(cbDbTable_SelectedIndexChanged);
                cbDbTable.SelectedIndexChanged += new EventHandler(cbDbTable_SelectedIndexChanged);

                // In single-table mode the sheet and table pickers are hidden and BindDataGrid1
                // maps every sheet to grid2TableName.
                if (!multiTable)
                {
                    pnlExcel2Db.Visible = false;
                }

                // Plain text items; when ImportTypeText is also set, the block below clears them
                // and binds a code list instead.
                if (importTypeTextTG != null)
                {
                    pnlImportType.Visible = true;
                    cbImportType.Items.Clear();
                    cbImportType.Items.AddRange(importTypeTextTG);
                    cbImportType.SelectedIndex = 0;
                }

                #region 增加单据类别输入
                // Builds a code and name list holding only the codes present in ImportTypeText,
                // always in the order 1, 2, 4, 5, 6, 7, 8, 9; any other code is ignored.
                if (importTypeText != null)
                {
                    pnlImportType.Visible = true;
                    cbImportType.Items.Clear();

                    DataTable dt = new DataTable();
                    dt.Columns.Add("USE_ID", Type.GetType("System.String"));
                    dt.Columns.Add("USE_NM", Type.GetType("System.String"));

                    List<string> values = new List<string>(importTypeText);

                    if (values.Contains("1"))
                    {
                        DataRow dr = dt.NewRow();
                        dr["USE_ID"] = "1";
                        // Names for codes 1 to 7 come from resources, while 8 and 9 use fixed
                        // text.
                        dr["USE_NM"] = ResourceHelper.ResourceManager["MON.TF_DZ.CODE_LIST_1"];
                        dt.Rows.Add(dr);
                    }
                    if (values.Contains("2"))
                    {
                        DataRow dr = dt.NewRow();
                        dr["USE_ID"] = "2";
                        dr["USE_NM"] = ResourceHelper.ResourceManager["MON.TF_DZ.CODE_LIST_2"];
                        dt.Rows.Add(dr);
                    }
                    if (values.Contains("4"))
                    {
                        DataRow dr = dt.NewRow();
                        dr["USE_ID"] = "4";
                        dr["USE_NM"] = ResourceHelper.ResourceManager["MON.TF_DZ.CODE_LIST_4"];
                        dt.Rows.Add(dr);
                    }
                    if (values.Contains("5"))
                    {
                        DataRow dr = dt.NewRow();
                        dr["USE_ID"] = "5";
                        dr["USE_NM"] = ResourceHelper.ResourceManager["MON.TF_DZ.CODE_LIST_5"];
                        dt.Rows.Add(dr);
                    }
                    if (values.Contains("6"))
                    {
                        DataRow dr = dt.NewRow();
                        dr["USE_ID"] = "6";
                        dr["USE_NM"] = ResourceHelper.ResourceManager["MON.TF_DZ.CODE_LIST_6"];
                        dt.Rows.Add(dr);
                    }
                    if (values.Contains("7"))
                    {
                        DataRow dr = dt.NewRow();
                        dr["USE_ID"] = "7";
                        dr["USE_NM"] = ResourceHelper.ResourceManager["MON.TF_DZ.CODE_LIST_7"];
                        dt.Rows.Add(dr);
                    }
                    if (values.Contains("8"))
                    {
                        DataRow dr = dt.NewRow();
                        dr["USE_ID"] = "8";
                        dr["USE_NM"] = "8.不限制";
                        dt.Rows.Add(dr);
                    }
                    if (values.Contains("9"))//添加零星对账补票
                    {
                        DataRow dr = dt.NewRow();
                        dr["USE_ID"] = "9";
                        dr["USE_NM"] = "9.零星对账";
                        dt.Rows.Add(dr);
                    }
                    dt.AcceptChanges();

                    cbImportType.DropDownStyle = ComboBoxStyle.DropDownList;
                    cbImportType.DataSource = dt.DefaultView;
                    cbImportType.DisplayMember = "USE_NM";
                    cbImportType.ValueMember = "USE_ID";


                    cbImportType.Refresh();
                    // Picks the entry whose USE_ID equals SelectValue.
                    cbImportType.SelectedValue = SelectValue;

                    cbImportType.SelectedIndexChanged -= new EventHandler(cbSdType_SelectedIndexChanged);
                    cbImportType.SelectedIndexChanged += new EventHandler(cbSdType_SelectedIndexChanged);
                    // PGM uses the position in the list, not USE_ID. With ImportTypeText
                    // {"2","5"}, choosing code 5 gives index 1 and PGM "MONDZ_1". Saved templates
                    // are keyed on this value.
                    PGM = "MONDZ_" + cbImportType.SelectedIndex;
                }
                #endregion

                //加载用户设置的模板
                LoadUserProperty();

                if (CompInfo.CaseID == "205" && PGM == "DRPCK")//核销导入添加费用支出按钮
                {
                    // btn_ftsd is shown only for this case ID together with PGM DRPCK; otherwise
                    // it stays hidden whatever btnImportData_Click does to its Enabled state.
                    btn_ftsd.Visible = true;
                }
            }
        }
        #region "Excel列to数据表" 集合
         /// <summary>
        /// 组装Excel绑定表格
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private System.Data.DataTable CreateWorkSheetTable(string tableName)
        {
            #region 绑定表结构
            // One mapping table per Excel sheet. SOURCE_FIELD holds the column label, HEAD_FIELD
            // the header text from the first row (blank without a header row or when restored from
            // a template), and TARGET_FIELD the chosen DB column or blank.
            System.Data.DataTable ret = new System.Data.DataTable(tableName);
            ret.Columns.Add("SOURCE_FIELD", typeof(string));
            ret.Columns.Add("HEAD_FIELD", typeof(string));
            ret.Columns.Add("TARGET_FIELD", typeof(string));
            #endregion

            return ret;
        }
        #endregion

        private void cbSdType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching import type changes PGM and therefore which template applies. All sheet
            // mappings and both grids are reset before the template for the new type is loaded.
            PGM = "MONDZ_" + cbImportType.SelectedIndex;
            preTable = string.Empty;
            lstExcelTable.Clear();
            excelDbDict.Clear();
            // Cloning the bound dataset keeps each grid's table structure but drops its rows,
            // emptying the preview and the mapping grid.
            cDataGrid2.RefreshDBGrid((((DataGrid)cDataGrid2).DataSource as PriratecDataSet).Clone());
            cDataGrid1.RefreshDBGrid((((DataGrid)cDataGrid1).DataSource as PriratecDataSet).Clone());
            //载入用户模板
            LoadUserProperty();
        }

        /// <summary>
        /// DB端table选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the TARGET_FIELD choices for the chosen DB table and records the
            // sheet-to-table mapping. BindDataGrid1 calls it after every refresh of cDataGrid1,
            // because cDataGrid1_AfterRefresh leaves the combo holding only the blank choice.
            System.Data.DataRowView drv = (System.Data.DataRowView)cbDbTable.SelectedItem;
            if (drv != null)
            {
                //设置dropdown style属性
                CGridComboColumn comboCol = (CGridComboColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["TARGET_FIELD"];
                comboCol.DropDownStyle = ComboBoxStyle.DropDownList;

                //创建过滤列表
                System.Data.DataTable tblBindTable = CreateBindTable("DB_FIELD", "TARGET");

                DataRow emptyRow = tblBindTable.NewRow();
                emptyRow["TARGET_NAME"] = "";
                emptyRow["TARGET_NAME_VALUE"] = "";
                tblBindTable.Rows.Add(emptyRow);
                // With the blank table chosen, only the empty choice is offered, so no field of
                // that sheet can be mapped.
                if (!string.IsNullOrEmpty(drv["TABLE_NAME_VALUE"].ToString()))
                {
                    // PMark descriptions replace captions only when both PMarkHelper switches are
                    // on.
                    bool RunByPMarkAndSubsection = PMarkHelper.RunByPMark() && PMarkHelper.RunBySubsection();
                    // Forced on each time, so the columns of the caller grid's own table are
                    // limited to cDataGrid.DisplayFields whatever OnlyDisplayField was set to;
                    // other tables list every column.
                    this.onlyDisplayField = true;
                    int t = 0;
                    foreach (DataColumn dc in _billDataSet.Tables[drv["TABLE_NAME_VALUE"].ToString()].Columns)
                    {
                        // Columns named in the semicolon-separated hidden list, including those
                        // SetColunmRight adds for missing rights, are never offered. With
                        // "AMT;TAX_RATE;", the test looks for ";AMT;" inside ";AMT;TAX_RATE;;".
                        if (_hidcolum == null || string.IsNullOrEmpty(_hidcolum) || (";" + _hidcolum + ";").IndexOf(";" + dc.ColumnName + ";") < 0)//不属于隐藏列的column才能设置绑定关系
                        {

                            // hideFile is compared by position. Index t advances only after a
                            // column passes every filter, and a column equal to hideFile[t] is
                            // skipped without advancing t. With hideFile {A, B} and columns X, A,
                            // B: X is kept and t becomes 1, A is kept because hideFile[1] is B,
                            // and B is skipped.
                            if (hideFile == null || t >= hideFile.Count || string.IsNullOrEmpty(hideFile[t]) || !dc.ColumnName.Equals(hideFile[t]))
                            {
                                if (drv["TABLE_NAME_VALUE"].ToString() != grid2TableName || !onlyDisplayField || Array.IndexOf(cDataGrid.DisplayFields.Split(new char[] { '\n' }), dc.ColumnName) != -1)
                                {
                                    DataRow tblRow = tblBindTable.NewRow();
                                    // The column name is both the stored value and the default
                                    // caption.
                                    tblRow["TARGET_NAME"] = (tblRow["TARGET_NAME_VALUE"] = dc.ColumnName);
                                    // resDict maps a table to a resource prefix, and the caption
                                    // becomes the resource text for "<prefix>.<column>".
                                    if(resDict.ContainsKey(drv["TABLE_NAME_VALUE"].ToString()) && !string.IsNullOrEmpty(resDict[drv["TABLE_NAME_VALUE"].ToString()].ToString()))
                                    tblRow["TARGET_NAME"] = ResourceHelper.ResourceManager[resDict[drv["TABLE_NAME_VALUE"].ToString()].ToString() + "." + dc.ColumnName];

                                    #region 获取栏位名称
                                    // If that lookup gives nothing, the caller grid's header text
                                    // for the column is used. A column that still has no caption
                                    // is left out of the list.
                                    if (string.IsNullOrEmpty(tblRow["TARGET_NAME"].ToString()))
                                    {
                                        //resDict的资源表中找不到时从from的栏位设置中取
                                        if (cDataGrid.ColumnStylesInfo[tblRow["TARGET_NAME_VALUE"].ToString()] != null)
                                        {
                                            tblRow["TARGET_NAME"] = cDataGrid.ColumnStylesInfo[tblRow["TARGET_NAME_VALUE"].ToString()].HeaderText;
                                        }
                                    }
                                    if (drv["TABLE_NAME_VALUE"].ToString() == grid2TableName)
                                    {
                                        //PMARK
                                        if (RunByPMarkAndSubsection)
                                        {
                                            if (RunByPMarkAndSubsection)
                                            {
                                                // The caption becomes the DSC of the first PMARK
                                                // local row whose FLDNAME equals the column.
                                                DataRow[] pmarks = this.DataAssistant.LocalDataAssistant("PMARK").Select("FLDNAME='" + dc.ColumnName + "'");
                                                if (pmarks.Length > 0)
                                                {
                                                    tblRow["TARGET_NAME"] = pmarks[0]["DSC"];
                                                }
                                            }
                                        }
                                    }
                                    #endregion

                                    if (!string.IsNullOrEmpty(tblRow["TARGET_NAME"].ToString()))
                                    {
                                        tblBindTable.Rows.Add(tblRow);
                                    }
                                    // t stops at the last hideFile index, so every later column
                                    // keeps being compared with the last entry.
                                    if (hideFile != null && t < hideFile.Count - 1)
                                    {
                                        t++;
                                    }
                                }
                            }
                        }
                    }
                }
                ((ComboBox)comboCol.Editor).DataSource = tblBindTable.DefaultView;
                ((ComboBox)comboCol.Editor).DisplayMember = "TARGET_NAME";
                ((ComboBox)comboCol.Editor).ValueMember = "TARGET_NAME_VALUE";
                comboCol.Editor.Refresh();

                //记录Excel与DB的导入关系
                if (cbExcelTableName.SelectedValue != null)
                {
                    // The mapping is keyed by the sheet shown in cbExcelTableName, so changing the
                    // DB table rebinds only that sheet; the blank choice stores an empty table
                    // name.
                    if (excelDbDict.ContainsKey(cbExcelTableName.SelectedValue.ToString()))
                    {
                        excelDbDict[cbExcelTableName.SelectedValue.ToString()] = drv["TABLE_NAME_VALUE"].ToString();
                    }
                    else
                    {
                        excelDbDict.Add(cbExcelTableName.SelectedValue.ToString(), drv["TABLE_NAME_VALUE"].ToString());
                    }
                }
            }
            // Runs even when no table is selected. It fills only blank targets whose header text
            // equals a caption in the new choice list.
            AutoMatchTargetField();
  
        }

        /// <summary>
        /// 导入DB table的开窗事件处理的方法
        /// </summary>
        /// <param name="isAdd"></param>
        private void SetMfTable(bool isAdd)
        {
            // With a relation DataMember, makes sure the relation's parent table holds one row,
            // prefilled from FieldDefaultDict. If no relation has the name, the parent already has
            // rows, or isAdd is false, nothing is added.
            DataRelation dr = dsSource.Relations[cDataGrid.DataMember.Substring(cDataGrid.DataMember.IndexOf(".") + 1)];
            if (dr != null)
            {
                DataTable dt = dr.ParentTable;
                if (dt != null && dt.Rows.Count == 0)
                {
                    DataRow drRow = dt.NewRow();
                    // A table with no FieldDefaultDict entry gets a row with default column values
                    // only.
                    Dictionary<string, object> fieldValues = fieldDefaultDict.ContainsKey(dt.TableName) ? fieldDefaultDict[dt.TableName] : new Dictionary<string, object>();
                    foreach (KeyValuePair<string, object> kvp in fieldValues)
                    {
                        drRow[kvp.Key] = kvp.Value;
                    }
                    if (isAdd)
                    {
                        dt.Rows.Add(drRow);
                    }
                }
            }
        }

        /// <summary>
        /// 依Sheet存储设置的表对应关系
        /// </summary>
        /// <param name="tableName"></param>
        private void SetExcel2DbRelation(string tableName)
        {
            // Copies the rows now in cDataGrid1, including the user's TARGET_FIELD choices, into
            // the lstExcelTable entry of the named sheet, replacing its rows. Anything that reads
            // lstExcelTable for the sheet on screen must run this first. An empty name or an
            // unknown sheet does nothing.
            PriratecDataSet targetds = null;
            if (!string.IsNullOrEmpty(tableName))
            {
                targetds = ((DataGrid)cDataGrid1).DataSource as PriratecDataSet;
                System.Data.DataTable thisTable = lstExcelTable.Find(table => table.TableName == tableName);
                if (thisTable != null)
                {
                    // Clear and ImportRow copy values, so later grid edits do not reach the stored
                    // table until the next call.
                    thisTable.Clear();
                    foreach (DataRow row in targetds.Tables[cDataGrid1.DataMember].Rows)
                    {
                        thisTable.ImportRow(row);
                    }
                }
            }
        }

        /// <summary>
        /// 判断是否已经转换Excel到DB的绑定
        /// </summary>
        /// <returns></returns>
        private bool HasSetExcel2DbRelation()
        {
            // True as soon as one sheet has a non-blank DB table and at least one mapped field; a
            // sheet mapped to a table with no field chosen does not count.
            bool has = false;
            foreach (DataTable dt in lstExcelTable)
            {
                if (excelDbDict.ContainsKey(dt.TableName) && !string.IsNullOrEmpty(excelDbDict[dt.TableName]))
                {
                    // ISNULL treats DBNull and empty targets alike inside the filter expression.
                    if (dt.Select("ISNULL(TARGET_FIELD,'')<>''").Length > 0)
                    {
                        has = true;
                        break;
                    }
                }
            }
            return has;
        }

        /// <summary>
        /// 保存绑定列表结果
        /// </summary>
        /// <returns></returns>
        private string SaveResult()
        {
            // Copies the edits of the sheet on screen back first, then serialises every sheet that
            // has a DB table and a mapped field. A sheet Sheet1 mapped to TF_X, with A to PRD_NO
            // and C to QTY, yields "Sheet1=TF_X|A=PRD_NO\nC=QTY\n;", the format LoadUserProperty
            // parses.
            if (cbExcelTableName.SelectedValue != null)
            {
                SetExcel2DbRelation(cbExcelTableName.SelectedValue.ToString());
            }
            //整理出User与template的属性记录格式
            StringBuilder sb = new StringBuilder();
            foreach (DataTable item in lstExcelTable)
            {
                if (excelDbDict.ContainsKey(item.TableName) && !string.IsNullOrEmpty(excelDbDict[item.TableName]))
                {
                    if (item.Select("ISNULL(TARGET_FIELD,'')<>''").Length > 0)
                    {
                        sb.Append(item.TableName).Append("=").Append(excelDbDict[item.TableName]).Append("|");
                        foreach (DataRow row in item.Select("ISNULL(TARGET_FIELD,'')<>''"))
                        {
                            sb.Append(Convert.ToString(row["SOURCE_FIELD"])).Append("=").Append(row["TARGET_FIELD"]).Append("\n");
                        }
                        sb.Append(";");
                    }
                }
            }
            return sb.ToString();
        }

        #region 取/存用户与模板绑定配置函数
        private void LoadUserProperty()
        {
            // Restores the saved mapping for the current pgm without reading any workbook. It
            // rebuilds lstExcelTable, excelDbDict and the sheet combo, then shows the selected
            // sheet through BindDataGrid1.
            this.dsUserProperty = CPropertyDataManager.Load("UserProperty.rem", pgm);
            if (dsUserProperty != null && dsUserProperty.Tables["PSWD_PROP"].Rows.Count > 0)
            {
                // The grid-specific template is tried first, then the generic BIL_EXCEL_TEMPLATE
                // entry; saving always writes the grid-specific key.
                DataRow drUserProperty = FindUserProperty("BIL_EXCEL_TEMPLATE" + cDataGrid.Name, LoginUserHelper.USERID);
                string sourceStrings = "";
                if (drUserProperty == null)//如果没有获取到，在自定义属性库中获取
                {
                    drUserProperty = FindUserProperty("BIL_EXCEL_TEMPLATE", LoginUserHelper.USERID);
                }

                // For this grid the fixed mapping is used even when a stored template was found,
                // because a non-empty sourceStrings takes precedence below.
                if (cDataGrid.Name == "TF_OTHCP_DEP")//防止用户存储的字符串与GRID名不匹配，添加一个默认匹配字符串
                {
                    sourceStrings = "Sheet1=TF_OTHCP_DEP|A=DEP;";
                }
                // && binds tighter than ||, so the fixed string alone is enough to enter.
                if (drUserProperty != null && !string.IsNullOrEmpty(drUserProperty["FLD_VALUE"].ToString()) || !string.IsNullOrEmpty(sourceStrings))
                {
                    string[] tableNames;
                    if (string.IsNullOrEmpty(sourceStrings))
                    {
                        tableNames = drUserProperty["FLD_VALUE"].ToString().Split(';');
                    }
                    else
                    {
                        tableNames = sourceStrings.Split(';');
                    }
                    #region 重载绑定表
                    DataTable tblBindTable = CreateBindTable("WorkSheet", "EXCEL");
                    foreach (String tableName in tableNames)
                    {
                        if (!string.IsNullOrEmpty(tableName))
                        {
                            // Each segment splits at its first '|'. "Sheet1=TF_X|A=PRD_NO\n" gives
                            // tb1 "Sheet1=TF_X" and tb2 "A=PRD_NO\n", and tb1 is then split on '='
                            // into sheet and table.
                            string tb1 = tableName.Substring(0, tableName.IndexOf('|'));
                            string tb2 = tableName.Replace(tb1 + "|", "");
                            string[] no_table = tb1.Split('=');
                            {
                                DataRow tblRow = tblBindTable.NewRow();//excel表名
                                tblRow["EXCEL_NAME"] = no_table[0];
                                tblRow["EXCEL_NAME_VALUE"] = no_table[0];
                                tblBindTable.Rows.Add(tblRow);
                            }
                            {
                                DataTable subTable = CreateWorkSheetTable(no_table[0]);
                                string[] fields = tb2.Split('\n');
                                foreach (string fieldTable in fields)
                                {
                                    if (!string.IsNullOrEmpty(fieldTable))
                                    {
                                        // HEAD_FIELD is left blank because templates store only
                                        // labels and targets. Each field splits at '=' into label
                                        // and target.
                                        subTable.LoadDataRow(new Object[] { fieldTable.Split('=')[0], "", fieldTable.Split('=')[1] }, true);
                                    }
                                }
                                lstExcelTable.Add(subTable);
                            }
                            // A sheet listed twice in the template keeps the table named last.
                            if (excelDbDict.ContainsKey(no_table[0]))
                            {
                                excelDbDict[no_table[0]] = no_table[1];
                            }
                            else
                            {
                                excelDbDict.Add(no_table[0], no_table[1]);
                            }
                        }
                    }
                    cbExcelTableName.DataSource = tblBindTable;
                    cbExcelTableName.DisplayMember = "EXCEL_NAME";
                    cbExcelTableName.ValueMember = "EXCEL_NAME_VALUE";
                    BindDataGrid1();
                    #endregion
                }
            }
        }
        private void SaveToUserProperty(string _fldName, object _fldValue, string _usrId)
        {
            // Updates or inserts the PSWD_PROP row keyed by company, user, pgm and field name.
            // Rows.Find needs those four columns as the table's primary key. Nothing is persisted
            // until CPropertyDataManager.Save runs in UpdateUserProperty.
            DataRow aim = dsUserProperty.Tables["PSWD_PROP"].Rows.Find(new object[] { LoginUserHelper.COMPNO, _usrId, pgm, _fldName });
            if (aim == null)
            {
                aim = dsUserProperty.Tables["PSWD_PROP"].NewRow();
                aim["COMPNO"] = LoginUserHelper.COMPNO;
                aim["USR"] = _usrId;
                aim["PGM"] = pgm;
                aim["FLD_NAME"] = _fldName;
                dsUserProperty.Tables["PSWD_PROP"].Rows.Add(aim);
            }
            aim["FLD_VALUE"] = _fldValue;
        }
        private void SaveToUserProperty(string _fldName, object _fldValue)
        {
            SaveToUserProperty(_fldName, _fldValue, LoginUserHelper.USERID);
        }
        private DataRow FindUserProperty(string _fldName, string _usrId)
        {
            // Returns null when the user has no row for this field under the current pgm.
            return dsUserProperty.Tables["PSWD_PROP"].Rows.Find(new object[] { LoginUserHelper.COMPNO, _usrId, pgm, _fldName });
        }
        private DataRow FindUserProperty(string _fldName)
        {
            return FindUserProperty(_fldName, LoginUserHelper.USERID);
        }

        private void UpdateUserProperty()
        {
            // Writes the serialised mapping under the grid-specific key, then saves the whole
            // property set back to UserProperty.rem.
            SaveToUserProperty("BIL_EXCEL_TEMPLATE" + cDataGrid.Name, SaveResult());
            CPropertyDataManager.Save("UserProperty.rem", this.dsUserProperty);
        }
        /// <summary>
        /// 绑定下拉框的表结构
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private DataTable CreateBindTable(string tableName, string prefix)
        {
            #region 绑定表结构
            // Makes the two-column list used as a combo data source: prefix_NAME for display and
            // prefix_NAME_VALUE for the stored value. Prefix TARGET gives TARGET_NAME and
            // TARGET_NAME_VALUE.
            System.Data.DataTable ret = new System.Data.DataTable(tableName);
            ret.Columns.Add(prefix + "_NAME", typeof(string));
            ret.Columns.Add(prefix + "_NAME_VALUE", typeof(string));
            #endregion
            return ret;
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the modal dialog with Cancel; the designer also sets btnCancel.DialogResult
            // and CancelButton.
            this.DialogResult = DialogResult.Cancel;
        }

        #region Tab1  进行Excel与DB表栏位的绑定设置

        /// <summary>
        /// 选择要导入的Excel档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtExcelPath_ButtonClick(object sender, EventArgs e)
        {
            // Clearing the name stops the dialog from suggesting the previous file.
            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Only the path is stored here; the workbook is read when btnReadExcel is clicked.
                txtExcelPath.Text = openFileDialog1.FileName;
            }

        }

        /// <summary>
        /// 读取Excel栏位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReadExcel_Click(object sender, EventArgs e)
        {
            // Reading replaces every sheet mapping, so when any mapping exists the user must
            // confirm first. The sheet on screen is copied back beforehand so its unsaved choices
            // count in that check.
            if (!string.IsNullOrEmpty(txtExcelPath.Text))
            {
                if (cbExcelTableName.SelectedValue != null)
                {
                    SetExcel2DbRelation(cbExcelTableName.SelectedValue.ToString());
                    if (HasSetExcel2DbRelation())
                    {//如果用户有设置绑定则读取时提示用户
                        if (CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P1"], ResourceHelper.ResourceManager["COMMON.HINT.CONFIRM"], MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }
                lbInfo.Text = ResourceHelper.ResourceManager["INV.EXCEL.P2"];//"请稍候， 读取Excel档中...";
                pnlWait.Visible = true;
                pnlWait.BringToFront();
                // DoEvents lets the wait panel paint, because the read below runs on the UI thread
                // and blocks it.
                Application.DoEvents();
                // Old sheets and mappings are discarded before the new workbook's sheets are
                // added.
                lstExcelTable.Clear();
                excelDbDict.Clear();
                //释放掉DataGrid的数据
                cDataGrid2.RefreshDBGrid((((DataGrid)cDataGrid2).DataSource as PriratecDataSet).Clone());
                cDataGrid1.RefreshDBGrid((((DataGrid)cDataGrid1).DataSource as PriratecDataSet).Clone());
                //Excel与DB绑定生成
                ExcelReadByAspose(null);
            }
        }

        /// <summary>
        /// Builds one mapping table per worksheet, with a row for each used column labelled by
        /// ExcelHelper.GetIndexChar of the 1-based column number. With chkFirst ticked, HEAD_FIELD
        /// takes the first row's text. Errors are shown rather than thrown, and BindDataGrid1 is
        /// queued in finally, so the wait panel is hidden either way.
        /// </summary>
        private void ExcelReadByAspose(object obj)
        {
            try
            {
                Aspose.Cells.Workbook book = new Aspose.Cells.Workbook();
                book.Open(txtExcelPath.Text);
                // Detached so binding the sheet combo does not rebind the grid for each item;
                // BindDataGrid1 attaches it again.
                cbExcelTableName.SelectedIndexChanged -= new EventHandler(cbExcelTableName_SelectedIndexChanged);
                WorksheetCollection sheets = book.Worksheets;
                // -1 means no header row, which leaves HEAD_FIELD blank; 0 is the first row in
                // Aspose.Cells' zero-based cells.
                int titleSsortedRow = -1;//第一行类别
                string columnHeadText = "";
                DataTable tblBindTable = CreateBindTable("WorkSheet", "EXCEL");
                for (int i = 0; i < sheets.Count; i++)
                {
                    Aspose.Cells.Worksheet sh = sheets[i];
                    DataTable subTable = CreateWorkSheetTable(sh.Name);
                    tblBindTable.LoadDataRow(new Object[] { sh.Name, sh.Name }, false);
                    if (chkFirst.Checked)
                    {
                        titleSsortedRow = 0;
                    }
                    // MaxDataColumn is zero-based, so a sheet whose data ends at index 3 gets four
                    // rows, for columns 1 to 4.
                    for (int j = 0; j < sh.Cells.MaxDataColumn + 1; j++)
                    {
                        if (titleSsortedRow != -1)
                        {
                            columnHeadText = sh.Cells[titleSsortedRow, j].StringValue;
                        }
                        subTable.LoadDataRow(new Object[] { ExcelHelper.GetIndexChar(j + 1), columnHeadText, "" }, false);
                    }
                    lstExcelTable.Add(subTable);
                }
                cbExcelTableName.DataSource = tblBindTable;
                cbExcelTableName.DisplayMember = "EXCEL_NAME";
                cbExcelTableName.ValueMember = "EXCEL_NAME_VALUE";
            }
            catch (Exception e)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P6"] + "\r\n" + e.Message);//"从Excel读取数据时出错:
            }
            finally
            {
                // Queued rather than called, so the grid refresh happens after this handler
                // returns.
                this.BeginInvoke(new MethodInvoker(BindDataGrid1));
            }
        }
        /// <summary>
        /// 读取Excel档
        /// </summary>
        /// <param name="obj"></param>
        private void ExcelRead(object obj)
        {
            // Interop variant of the same sheet scan, using Excel's 1-based rows and columns and
            // UsedRange for the column count. The workbook collection is closed and Excel shut
            // down in finally.
            Microsoft.Office.Interop.Excel.Application excelApp = null;
            Microsoft.Office.Interop.Excel.Workbook excelWb = null;
            
            try
            {
                excelApp = new Microsoft.Office.Interop.Excel.Application();
                // Workbooks.Add with a file path creates a new workbook based on that file rather
                // than opening it for editing.
                excelWb = excelApp.Workbooks.Add(txtExcelPath.Text);
                cbExcelTableName.SelectedIndexChanged -= new EventHandler(cbExcelTableName_SelectedIndexChanged);
                Microsoft.Office.Interop.Excel.Sheets sheets = excelWb.Worksheets;
                int titleSsortedRow = 0;//第一行类别
                string columnHeadText = "";
                DataTable tblBindTable = CreateBindTable("WorkSheet", "EXCEL");
                for (int i = 1; i <= sheets.Count; i++)
                {
                    Microsoft.Office.Interop.Excel.Worksheet sh = sheets.get_Item(i) as Microsoft.Office.Interop.Excel.Worksheet;
                    DataTable subTable = CreateWorkSheetTable(sh.Name);
                    tblBindTable.LoadDataRow(new Object[] { sh.Name, sh.Name }, false);
                    if (chkFirst.Checked)
                    {
                        titleSsortedRow = 1;
                    }
                    for (int j = 1; j <= sh.UsedRange.Columns.Count; j++)
                    {
                        Microsoft.Office.Interop.Excel.Range range = null;
                        if (titleSsortedRow != 0)
                        {
                            // Header text is read through the cell's Text, as displayed. Without a
                            // header row, range stays null and columnHeadText keeps its empty
                            // start value.
                            range = sh.get_Range(sh.Cells[titleSsortedRow, j], sh.Cells[titleSsortedRow, j]);
                        }
                        if (range != null)
                        {
                            columnHeadText = range.Text.ToString();
                        }
                        subTable.LoadDataRow(new Object[] { ExcelHelper.GetIndexChar(j), columnHeadText, "" }, false);
                    }
                    lstExcelTable.Add(subTable);
                }
                cbExcelTableName.DataSource = tblBindTable;
                cbExcelTableName.DisplayMember = "EXCEL_NAME";
                cbExcelTableName.ValueMember = "EXCEL_NAME_VALUE";
            }
            catch (Exception e)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P6"] + "\r\n" + e.Message);
            }
            finally
            {
                if (excelApp != null)
                {
                    excelApp.Workbooks.Close();
                    excelWb = null;
                    CloseExcel(excelApp);
                }
                this.BeginInvoke(new MethodInvoker(BindDataGrid1));
            }
        }
        /// <summary>
        /// Turns off user control so Quit can close the instance, drops the local reference, and
        /// forces a collection of the generation the proxy object was in.
        /// </summary>
        private void CloseExcel(Microsoft.Office.Interop.Excel.Application excelApp)
        {
            if (excelApp != null)
            {
                int lpdwProcessId;
                excelApp.UserControl = false;
                excelApp.Quit();
                lpdwProcessId = GC.GetGeneration(excelApp);
                excelApp = null;
                GC.Collect(lpdwProcessId);
            }
        }

        /// <summary>
        /// 绑定Excel档的栏位
        /// </summary>
        private void BindDataGrid1()
        {
            // Resets preTable so the grid's current rows, which may belong to a discarded
            // workbook, are not copied into the new sheet list. It then shows the selected sheet
            // and attaches the sheet-change handler exactly once.
            preTable = string.Empty;
            if (cbExcelTableName.SelectedValue != null)
            {
                BindDataGrid1(((System.Data.DataRowView)cbExcelTableName.SelectedItem)["EXCEL_NAME_VALUE"].ToString());
            }
            cbExcelTableName.SelectedIndexChanged -= new EventHandler(cbExcelTableName_SelectedIndexChanged);
            cbExcelTableName.SelectedIndexChanged += new EventHandler(cbExcelTableName_SelectedIndexChanged);
        }

        /// <summary>
        /// 绑定Excel档的栏位
        /// </summary>
        /// <param name="excelTableName"></param>
        private void BindDataGrid1(string excelTableName)
        {
            // Shows one sheet's mapping in cDataGrid1. The sheet still on screen is copied back to
            // lstExcelTable first, then a sorted copy of the new sheet replaces the grid rows, and
            // its DB table is selected so the target list is rebuilt.
            if (lstExcelTable.Count > 0)
            {
                DataTable dt = lstExcelTable.Find(table => table.TableName == excelTableName);
                if (dt != null)
                {
                    //清除上个表格的绑定定义
                    SetExcel2DbRelation(preTable);

                    PriratecDataSet excelDs = new PriratecDataSet();
                    // Working on a copy leaves lstExcelTable's entry unchanged until
                    // SetExcel2DbRelation copies edits back. Renaming lets the copy merge under
                    // the grid's DataMember.
                    dt = dt.Copy();
                    dt.TableName = cDataGrid1.DataMember;
                    DataView dv = dt.DefaultView;
                    // The sort compares SOURCE_FIELD as text, so labels are ordered alphabetically
                    // rather than by column position.
                    dv.Sort = "SOURCE_FIELD ASC";
                    excelDs.Merge(dv.ToTable());
                    cDataGrid1.RefreshDBGrid(excelDs);

                    // A saved mapping wins; otherwise multi-table mode starts blank and
                    // single-table mode uses the caller grid's table. The handler is called
                    // directly so the target list is rebuilt even when the selected item does not
                    // change.
                    if (excelDbDict.ContainsKey(excelTableName))
                    {
                        SetDbTableSelectValue(excelDbDict[excelTableName]);
                        cbDbTable_SelectedIndexChanged(null, null);
                    }
                    //多表绑定则默认选择空，需要用户进行绑定操作
                    else if (multiTable)
                    {
                        // Selecting the blank entry raises the handler only if the index changes.
                        // If it was already 0, the target list left by cDataGrid1_AfterRefresh
                        // holds only the blank choice.
                        cbDbTable.SelectedIndex = 0;
                    }
                    //单表绑定 则默认绑定为主Grid的Table
                    else
                    {
                        SetDbTableSelectValue(grid2TableName);
                        cbDbTable_SelectedIndexChanged(null, null);
                    }
                    // Remembered so the next sheet switch or import copies this sheet's edits
                    // back.
                    preTable = excelTableName;
                }
            }
            //显示导入数据的GRID
            HidePnlWait();
        }

        /// <summary>
        /// Refreshes the preview and error grids after an import and shows the collected error
        /// text. Submit is enabled only when the preview has rows.
        /// </summary>
        private void BindDataGrid2()
        {
            if (dsSource != null)
            {
                cDataGrid2.DataMember = cDataGrid.DataMember;
                cDataGrid2.RefreshDBGrid(dsSource);
                // Counts through the binding context, so with a relation DataMember only children
                // of the current parent row count.
                btnSubmit.Enabled = (this.BindingContext[((DataGrid)cDataGrid2).DataSource, cDataGrid2.DataMember].Count > 0);
                if (dsError != null && dsError.Tables.Count > 0)
                {
                    txtErrorMsg.Text = errorMsg;
                    cDataGrid3.DataMember = grid2TableName;
                    cDataGrid3.RefreshDBGrid(dsError);
                }
            }
            //显示导入数据的GRID
            HidePnlWait();
        }

        /// <summary>
        /// 隐藏进度栏
        /// </summary>
        private void HidePnlWait()
        {
            if (pnlWait.Visible)
            {
                pnlWait.Visible = false;
            }
        }

        /// <summary>
        /// Selects the DB table entry whose name equals tableName; an unknown name leaves the
        /// selection unchanged.
        /// </summary>
        private void SetDbTableSelectValue(string tableName)
        {
            IEnumerator enu = cbDbTable.Items.GetEnumerator();
            while (enu.MoveNext())
            {
                DataRowView drv = (DataRowView)enu.Current;
                if (drv != null)
                {
                    if (drv["TABLE_NAME"].ToString() == tableName)
                    {
                        cbDbTable.SelectedItem = enu.Current;
                        return;
                    }
                }
            }
        }

        private void cbExcelTableName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the -1 index raised while the combo is cleared or rebound.
            if (cbExcelTableName.SelectedIndex >= 0)
            {
                DataRowView drv = (DataRowView)cbExcelTableName.SelectedItem;
                if (drv != null)
                {
                    BindDataGrid1(drv["EXCEL_NAME_VALUE"].ToString());
                }
            }
        }

        #endregion

        #region 导入Excel文件内容
        /// <summary>
        /// 导入Excel数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportData_Click(object sender, EventArgs e)
        {
            // Refuses to parse until a file is chosen and at least one sheet has a DB table and a
            // mapped field. The sheet on screen is copied back first so its edits count.
            if (string.IsNullOrEmpty(txtExcelPath.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P3"]);//"请先输入要导入的Excel表格");
                return;
            }
            if (cbExcelTableName.SelectedValue != null)
            {
                SetExcel2DbRelation(cbExcelTableName.SelectedValue.ToString());
            }
            if (!HasSetExcel2DbRelation())
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P4"]);//"未设置好Excel栏位与导入栏位的对应关系，请先设置");
                return;
            }
            lbInfo.Text = ResourceHelper.ResourceManager["INV.EXCEL.P5"];//"请稍候， 导入数据中...";
            pnlWait.Visible = true;
            pnlWait.BringToFront();
            Application.DoEvents();
            // Parsing runs synchronously on the UI thread; the argument is not used.
            ExcelBind1ByAspose(new object());
            // btn_ftsd is enabled again for the freshly imported rows.
            btn_ftsd.Enabled = true;
        }
        /// <summary>
        /// Interop import that reads each mapped cell by row and column number. Rows are built in
        /// clones of dsSource and dsError, so a failure part-way still merges whatever was parsed
        /// back in finally, and then BindDataGrid2 is queued. Rows for the relation's parent table
        /// all write into its first row instead of adding new ones.
        /// </summary>
        private void ExcelBind(object obj)
        {
            // Clears earlier results; the clones below start with the same structure and no rows.
            dsSource.Clear();
            dsError.Clear();
            txtErrorMsg.Text = string.Empty;
            bool hasError = false;
            errorMsg = string.Empty;

            PriratecDataSet tempSourceDs = dsSource.Clone();
            PriratecDataSet tempErrorDs = dsError.Clone();

            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook excelWb = excelApp.Workbooks.Add(txtExcelPath.Text);
            try
            {
                Microsoft.Office.Interop.Excel.Sheets sheets = excelWb.Worksheets;
                Dictionary<string, Microsoft.Office.Interop.Excel.Worksheet> dicSheets = new Dictionary<string, Microsoft.Office.Interop.Excel.Worksheet>();
                for (int i = 1; i <= sheets.Count; i++)
                {
                    Microsoft.Office.Interop.Excel.Worksheet worksheet = sheets.get_Item(i) as Microsoft.Office.Interop.Excel.Worksheet;
                    dicSheets[worksheet.Name] = worksheet;
                }

                foreach (DataTable dtExcel in lstExcelTable)
                {
                    if (dicSheets.ContainsKey(dtExcel.TableName))
                    {
                        Microsoft.Office.Interop.Excel.Worksheet worksheet = dicSheets[dtExcel.TableName];
                        string tableName = "";
                        if (excelDbDict.ContainsKey(dtExcel.TableName))
                        {
                            tableName = excelDbDict[dtExcel.TableName];
                        }
                        if (tempSourceDs.Tables.Contains(tableName))
                        {
                            DataTable thisTable = tempSourceDs.Tables[tableName];
                            DataTable errorTable = null;
                            if (tempErrorDs.Tables.Contains(tableName))
                            {
                                errorTable = tempErrorDs.Tables[tableName];
                            }
                            // Rows are 1-based in Interop, so with a header row the data starts at
                            // row 2.
                            int current = 1;
                            if (chkFirst.Checked)
                            {
                                current = 2;
                            }
                            // The parent table comes from the relation part of the caller's
                            // DataMember.
                            DataTable parentTable = tempSourceDs.Relations[cDataGrid.DataMember.Substring(cDataGrid.DataMember.IndexOf(".") + 1)].ParentTable;
                            bool existEdit = false;
                            List<string> hasSetFields = new List<string>();//导入未设置PRD_MARK的抬头
                            for (; current <= worksheet.UsedRange.Rows.Count; current++)
                            {
                                hasError = false;
                                hasSetFields.Clear();
                                DataRow theRow = null;
                                // The parent table holds a single header row. Once it has one,
                                // every later Excel row overwrites that row's mapped fields.
                                existEdit = (tableName == parentTable.TableName && tempSourceDs.Tables[tableName].Rows.Count > 0);
                                if (existEdit)
                                {
                                    theRow = tempSourceDs.Tables[tableName].Rows[0];
                                }
                                else
                                {
                                    theRow = thisTable.NewRow();
                                }
                                DataRow errorRow = null;
                                if (errorTable != null)
                                {
                                    errorRow = errorTable.NewRow();
                                }
                                #region 为抬头设置默认值
                                // Defaults apply only to tables listed in FieldDefaultDict.
                                if (fieldDefaultDict.ContainsKey(tableName))
                                {
                                    // When a child table is imported and the parent is still
                                    // empty, a parent row is created first. In single-table mode
                                    // it copies the bill's first parent row, and FieldDefaultDict
                                    // values then override it.
                                    if (parentTable != null && tableName != parentTable.TableName)
                                    {
                                        if (parentTable.Rows.Count == 0)
                                        {
                                            DataRow theParentNewRow = parentTable.NewRow();
                                            if (!multiTable)//如果是单表导入 抬头的数据根据excel里的数据生成
                                            {
                                                foreach (DataColumn dc in _billDataSet.Tables[parentTable.TableName].Columns)
                                                {
                                                    theParentNewRow[dc.ColumnName] = _billDataSet.Tables[parentTable.TableName].Rows[0][dc.ColumnName];
                                                }
                                            }
                                            Dictionary<string, object> fieldValues = fieldDefaultDict[parentTable.TableName];
                                            foreach (KeyValuePair<string, object> kvp in fieldValues)
                                            {
                                                theParentNewRow[kvp.Key] = kvp.Value;
                                            }
                                            parentTable.Rows.Add(theParentNewRow);
                                        }
                                    }
                                    //为身体设置默认字段值
                                    Dictionary<string, object> fieldValue = fieldDefaultDict[tableName];
                                    foreach (KeyValuePair<string, object> kvp in fieldValue)
                                    {
                                        theRow[kvp.Key] = kvp.Value;
                                    }

                                }
                                #endregion
                                foreach (DataRow subrow in dtExcel.Select())
                                {
                                    // The SOURCE_FIELD label is turned back into the 1-based
                                    // column number for the cell lookup.
                                    int column = ExcelHelper.GetColumnIndex(subrow["SOURCE_FIELD"].ToString());
                                    Microsoft.Office.Interop.Excel.Range range = worksheet.get_Range(worksheet.Cells[current, column], worksheet.Cells[current, column]);
                                    object val = DBNull.Value;
                                    // Empty cell text becomes DBNull; otherwise the displayed
                                    // Text, not the underlying value, is assigned.
                                    if (!string.IsNullOrEmpty(range.Text.ToString()))
                                    {
                                        val = range.Text;
                                    }

                                    try
                                    {
                                        if (!string.IsNullOrEmpty(subrow["TARGET_FIELD"].ToString()))
                                        {
                                            // Assigning converts the text to the column's type; a
                                            // failed conversion throws into the catch, which
                                            // records the cell as an error.
                                            theRow[subrow["TARGET_FIELD"].ToString()] = val;
                                            //验证栏位是否能改
                                            if (thisTable.Columns[subrow["TARGET_FIELD"].ToString()].DataType.Equals(typeof(string)))
                                            {
                                                // Text longer than the column's MaxLength is also an
                                                // error, reported with message P12 along with the
                                                // row and column numbers.
                                                if (val.ToString().Length > thisTable.Columns[subrow["TARGET_FIELD"].ToString()].MaxLength)//判断导入的数据长度跟源数据库的列长度比较
                                                {
                                                    //栏位值超出限制
                                                    hasError = true;
                                                    hasSetFields.Add(subrow["TARGET_FIELD"].ToString());
                                                    errorRow[subrow["TARGET_FIELD"].ToString()] = val;
                                                    errorMsg += string.Format(ResourceHelper.ResourceManager["INV.EXCEL.P12"], tableName, subrow["TARGET_FIELD"], thisTable.Columns[subrow["TARGET_FIELD"].ToString()].DataType.Name, thisTable.Columns[subrow["TARGET_FIELD"].ToString()].MaxLength, current, column);
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        hasError = true;
                                        hasSetFields.Add(subrow["TARGET_FIELD"].ToString());
                                        errorRow[subrow["TARGET_FIELD"].ToString()] = val;
                                        errorMsg += string.Format(ResourceHelper.ResourceManager["INV.EXCEL.P11"], tableName, subrow["TARGET_FIELD"], thisTable.Columns[subrow["TARGET_FIELD"].ToString()].DataType.Name, current, column);
                                    }
                                }
                                // A rejected row copies every column it has not already recorded
                                // from theRow into errorRow, so the error grid shows the full row
                                // with the bad cells holding raw text. Only clean rows reach
                                // thisTable.
                                if (hasError)
                                {
                                    foreach (DataColumn col in thisTable.Columns)
                                    {
                                        if (!hasSetFields.Contains(col.ColumnName) && string.IsNullOrEmpty(errorRow[col.ColumnName].ToString()))
                                        {
                                            errorRow[col.ColumnName] = theRow[col.ColumnName];
                                        }
                                    }
                                    tempErrorDs.Tables[tableName].Rows.Add(errorRow);
                                    errorMsg += "\r\n";
                                }
                                else
                                {
                                    // Rows that reuse the parent's existing row are already in the
                                    // table and must not be added again.
                                    if (!existEdit)
                                    {
                                        thisTable.Rows.Add(theRow);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P7"] + "\r\n" + ex.Message);
            }
            finally
            {
                // Excel is closed in finally, whatever happened while reading.
                excelApp.Workbooks.Close();
                excelWb = null;
                CloseExcel(excelApp);
                // Merging in finally keeps the results parsed before an exception; BindDataGrid2
                // runs later through BeginInvoke.
                dsError.Merge(tempErrorDs);
                dsSource.Merge(tempSourceDs);
                //将导入的数据绑定到Grid
                this.BeginInvoke(new MethodInvoker(BindDataGrid2));
            }
        }
        /// <summary>
        /// Same flow as ExcelBind1ByAspose, except that each sheet is read through OLE DB in a
        /// 32-bit process and through Aspose.Cells in a 64-bit one. An Excel Interop instance is
        /// started only to list the sheet names.
        /// </summary>
        private void ExcelBind1(object obj)
        {
            dsSource.Clear();
            dsError.Clear();
            txtErrorMsg.Text = string.Empty;
            bool hasError = false;
            errorMsg = string.Empty;
            //用于表身
            PriratecDataSet tempSourceDs = dsSource.Clone();
            PriratecDataSet tempErrorDs = dsError.Clone();

            DataSet ds = new DataSet();
            string connectionString = string.Empty;
            //判断excel版本
            if (txtExcelPath.Text.LastIndexOf(".xlsx") > 0)
            {
                connectionString = ("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + (txtExcelPath.Text + (";Extended Properties=\"Excel 12.0 Xml;HDR=No;IMEX=1;\"")));
            }
            else
            {
                connectionString = ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + (txtExcelPath.Text + (";Extended Properties=\"Excel 8.0;HDR=No;IMEX=1;\"")));
            }

            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook excelWb = excelApp.Workbooks.Add(txtExcelPath.Text);
            try
            {
                Microsoft.Office.Interop.Excel.Sheets sheets = excelWb.Worksheets;
                Dictionary<string, Microsoft.Office.Interop.Excel.Worksheet> dicSheets = new Dictionary<string, Microsoft.Office.Interop.Excel.Worksheet>();
                for (int i = 1; i <= sheets.Count; i++)
                {
                    Microsoft.Office.Interop.Excel.Worksheet worksheet = sheets.get_Item(i) as Microsoft.Office.Interop.Excel.Worksheet;
                    dicSheets[worksheet.Name] = worksheet;
                }
                //为抬头设置默认值
                DataTable parentTable=null;
                if (cDataGrid.DataMember.IndexOf(".") >= 0)
                {
                    // Same header-row set-up as in the Aspose import, done on the clone of
                    // dsSource.
                    parentTable= tempSourceDs.Relations[cDataGrid.DataMember.Substring(cDataGrid.DataMember.IndexOf(".") + 1)].ParentTable;
                    if (fieldDefaultDict.ContainsKey(parentTable.TableName))
                    {
                        if (parentTable.Rows.Count == 0)
                        {
                            DataRow theParentNewRow = parentTable.NewRow();
                            if (!multiTable)//如果是单表导入 抬头的数据根据excel里的数据生成
                            {
                                foreach (DataColumn dc in _billDataSet.Tables[parentTable.TableName].Columns)
                                {
                                    theParentNewRow[dc.ColumnName] = _billDataSet.Tables[parentTable.TableName].Rows[0][dc.ColumnName];
                                }
                            }
                            Dictionary<string, object> fieldValues = fieldDefaultDict[parentTable.TableName];
                            foreach (KeyValuePair<string, object> kvp in fieldValues)
                            {
                                theParentNewRow[kvp.Key] = kvp.Value;
                            }
                            parentTable.Rows.Add(theParentNewRow);
                        } 
                    }}

                //导入的表身
                DataTable thisTable = null;
                if (cDataGrid.DataMember.IndexOf(".") >= 0)
                {
                    thisTable = tempSourceDs.Relations[cDataGrid.DataMember.Substring(cDataGrid.DataMember.IndexOf(".") + 1)].ChildTable;
                }
                else
                {
                    thisTable = tempSourceDs.Tables[cDataGrid.DataMember];
                }
                List<string> hasSetFields = new List<string>();

                foreach (DataTable dtExcel in lstExcelTable)
                {
                    if (dicSheets.ContainsKey(dtExcel.TableName))
                    {
                        Microsoft.Office.Interop.Excel.Worksheet worksheet = dicSheets[dtExcel.TableName];
                        string tableName = "";//说明在excel中的单据，单头or单身
                        if (excelDbDict.ContainsKey(dtExcel.TableName))
                        {
                            tableName = excelDbDict[dtExcel.TableName];
                        }

                        OleDbConnection oleExcelConnection = new OleDbConnection(connectionString);
                        try
                        {
                            // IntPtr.Size is 8 in a 64-bit process, where the Jet provider is not
                            // available, so Aspose.Cells exports the sheet instead.
                            if (System.IntPtr.Size == 8)
                            {
                                #region aspose.cells
                                string path = txtExcelPath.Text;
                                string sheetName = dtExcel.TableName;

                                Workbook wb = null;
                                FileInfo fileInfo = new FileInfo(path);
                                if (fileInfo.Extension.ToLower().Equals(".xlsx"))
                                {
                                    wb = new Workbook(path, new LoadOptions(LoadFormat.Xlsx));
                                }
                                else if (fileInfo.Extension.ToLower().Equals(".xls"))
                                {
                                    wb = new Workbook(path, new LoadOptions(LoadFormat.Excel97To2003));
                                }
                                if (wb != null)
                                {
                                    Worksheet sheet = null;

                                    if (sheetName != null)
                                    {
                                        sheet = wb.Worksheets[sheetName];
                                    }
                                    else
                                    {
                                        sheet = wb.Worksheets[0];
                                    }
                                    if (sheet != null && sheet.Cells.MaxDataRow > 0)
                                    {
                                        DataTable dt = sheet.Cells.ExportDataTable(0, 0, sheet.Cells.MaxRow + 1, sheet.Cells.MaxColumn + 1, false);
                                        for (int j = 0; j < dt.Columns.Count; j++)
                                        {
                                            // Renaming to F1, F2 and so on matches the names OLE
                                            // DB gives with HDR=No, so the mapping lookup works
                                            // with both readers.
                                            dt.Columns[j].ColumnName = "F" + (j + 1);
                                        }
                                        ds.Tables.Add(dt);
                                    }
                                }

                                #endregion
                            }
                            else
                            {
                                #region aso-excelquery
                                string strSelect = "SELECT * FROM [" + dtExcel.TableName + "$]";
                                OleDbDataAdapter dtExcelAdapter = new OleDbDataAdapter(strSelect, oleExcelConnection);
                                // Fill adds the sheet's rows to ds as a table.
                                dtExcelAdapter.Fill(ds);
                                #endregion
                            }
                            #region 导入DS表格处理
                            DataTable dtEcxelTable = new DataTable();
                            dtEcxelTable = ds.Tables[0]; //直接将第一个sheet
                            DataTable EcxelTable1 = dtEcxelTable.Clone();
                            foreach (DataRow drex in dtEcxelTable.Rows)
                            {
                                // Rows whose first two cells are both empty are dropped.
                                if (drex[0].ToString() != "" || drex[1].ToString() != "")
                                {
                                    EcxelTable1.Rows.Add(drex.ItemArray);
                                }
                            }
                            // The filtered copy replaces the raw table, so the row loop reads only
                            // non-blank rows.
                            ds.Tables.Remove(dtEcxelTable);
                            ds.Tables.Add(EcxelTable1);
                            #endregion

                            #region 导入SS处理处理
                            string dbTableName = "";
                            if (excelDbDict.ContainsKey(dtExcel.TableName))
                            {
                                dbTableName = excelDbDict[dtExcel.TableName];
                            }
                            DataTable errorTable = null;//错误数据DS
                            if (tempErrorDs.Tables.Contains(dbTableName))
                            {
                                errorTable = tempErrorDs.Tables[dbTableName];
                            }
                            if (tempSourceDs.Tables.Contains(dbTableName))
                            {
                                bool RunByPMarkAndSubsection = PMarkHelper.RunByPMark() && PMarkHelper.RunBySubsection();
                                bool HasConstraints = true;
                                foreach (Constraint cstr in thisTable.Constraints)
                                {
                                    UniqueConstraint uk = cstr as UniqueConstraint;
                                    if (uk != null)
                                    {
                                        foreach (DataColumn dc in uk.Columns)
                                        {
                                            if (dc.ColumnName == "PRD_MARK")
                                            {
                                                HasConstraints = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                DataRow theRow = null;
                                object val = DBNull.Value;
                                int current = 0;
                                int columnindex = 0;
                                int Itm = 0;

                                #region excel数据table STR
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    #region sub table STR
                                    if (chkFirst.Checked && current == 0)//是否包含header文字 1，header 2.data
                                    {
                                        current++;
                                        continue;
                                    }
                                    theRow = thisTable.NewRow();
                                    columnindex = 0;
                                    hasError = false;
                                    hasSetFields.Clear();
                                    DataRow errorRow = null;
                                    if (errorTable != null)
                                    {
                                        errorRow = errorTable.NewRow();
                                    }
                                    if (fieldDefaultDict.Count > 0)
                                    {
                                        Dictionary<string, object> fieldValue = fieldDefaultDict[dbTableName];
                                        foreach (KeyValuePair<string, object> kvp in fieldValue)
                                        {
                                            theRow[kvp.Key] = kvp.Value;
                                        }
                                    }

                                    foreach (DataRow drTarget in dtExcel.Select())
                                    {

                                        val = dr["F" + ExcelHelper.GetColumnIndex(drTarget["SOURCE_FIELD"].ToString())];

                                        try
                                        {
                                            if (!string.IsNullOrEmpty(drTarget["TARGET_FIELD"].ToString()) && !string.IsNullOrEmpty(val.ToString().Trim()))
                                            {
                                                theRow[drTarget["TARGET_FIELD"].ToString()] = val;
                                                //验证栏位是否能改
                                                if (thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].DataType.Equals(typeof(string)))
                                                {
                                                    if (val.ToString().Length > thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].MaxLength && thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].MaxLength != -1)//判断导入的数据长度跟源数据库的列长度比较
                                                    {
                                                        //栏位值超出限制
                                                        hasError = true;
                                                        hasSetFields.Add(drTarget["TARGET_FIELD"].ToString());
                                                        errorRow[drTarget["TARGET_FIELD"].ToString()] = val;
                                                        errorMsg += string.Format(ResourceHelper.ResourceManager["INV.EXCEL.P12"], dbTableName, drTarget["TARGET_FIELD"], thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].DataType.Name, thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].MaxLength, current, columnindex);
                                                    }
                                                }
                                            }

                                        }
                                        catch (Exception)
                                        {
                                            hasError = true;
                                            hasSetFields.Add(drTarget["TARGET_FIELD"].ToString());
                                            errorRow[drTarget["TARGET_FIELD"].ToString()] = val;
                                            errorMsg += string.Format(ResourceHelper.ResourceManager["INV.EXCEL.P11"], dbTableName, drTarget["TARGET_FIELD"], thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].DataType.Name, current, columnindex);
                                        }
                                        columnindex++;
                                    }
                                    if (hasError)
                                    {
                                        foreach (DataColumn col in thisTable.Columns)
                                        {
                                            if (!hasSetFields.Contains(col.ColumnName) && string.IsNullOrEmpty(errorRow[col.ColumnName].ToString()))
                                            {
                                                errorRow[col.ColumnName] = theRow[col.ColumnName];
                                            }
                                        }
                                        tempErrorDs.Tables[dbTableName].Rows.Add(errorRow);
                                        errorMsg += "\r\n";
                                    }
                                    else
                                    {
                                        // ITM counts accepted rows only.
                                        if (thisTable.Columns.Contains("ITM"))
                                        {
                                            Itm++;
                                            theRow["ITM"] = Itm;
                                        }
                                        thisTable.Rows.Add(theRow);
                                        if (HasConstraints && thisTable.Columns.Contains("PRD_MARK") && string.IsNullOrEmpty(theRow["PRD_MARK"].ToString()))
                                        {
                                            PMarkHelper.UpdatePrd_Mark(theRow);
                                        }
                                    }
                                    current++;
                                    #endregion
                                }
                                #endregion
                            }
                            #endregion
                        }
                        finally
                        {
                            #region HRMSET
                            if (oleExcelConnection != null)
                            {
                                oleExcelConnection.Dispose();
                            }
                            #endregion
                        }
                    }
                }
                //导入完成后的事件
                if (isShowPlanel)
                {
                    if (AfterImportWithInfo != null)
                    {
                        Infos info = new Infos(txtTP_NO.Text, txtCUS_NO.Text);
                        AfterImportWithInfo(this, new ExcelImportEventArgs(thisTable, cbImportType.SelectedIndex), info);
                    }
                }
                else if (AfterImport != null)
                {
                    AfterImport(this, new ExcelImportEventArgs(thisTable, cbImportType.SelectedIndex));
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P7"] + "\r\n" + ex.Message);
            }
            finally
            {
                // Interop served only to list sheet names and is shut down here.
                excelApp.Workbooks.Close();
                excelWb = null;
                CloseExcel(excelApp);
                dsError.Merge(tempErrorDs);
                dsSource.Merge(tempSourceDs);
                //将导入的数据绑定到Grid
                this.BeginInvoke(new MethodInvoker(BindDataGrid2));
            }
        }

        /// <summary>
        /// 通过Aspose.Cells控件，导入Excel数据
        /// </summary>
        /// <param name="obj"></param>
        private void ExcelBind1ByAspose(object obj)
        {
            // The import that btnImportData_Click runs. Every mapped sheet is re-read with
            // Aspose.Cells, blank rows are dropped, and each remaining row becomes a new row of
            // the caller grid's table, thisTable, whatever DB table the sheet is mapped to. That
            // mapping only decides whether the sheet is imported and which error table and
            // FieldDefaultDict entry apply. Clean rows get ITM from 1 per sheet; rejected rows go
            // to the error table with messages in errorMsg.
            dsSource.Clear();
            dsError.Clear();
            txtErrorMsg.Text = string.Empty;
            bool hasError = false;
            errorMsg = string.Empty;
            //用于表身
            PriratecDataSet tempSourceDs = dsSource.Clone();
            PriratecDataSet tempErrorDs = dsError.Clone();

            DataSet ds = new DataSet();

            // This workbook supplies only the sheet names; each sheet is loaded again below, in a
            // format chosen from the file extension.
            Aspose.Cells.Workbook excelWb = new Workbook();
            try
            {
                excelWb.Open(txtExcelPath.Text);
                Aspose.Cells.WorksheetCollection sheets = excelWb.Worksheets;
                Dictionary<string, Aspose.Cells.Worksheet> dicSheets = new Dictionary<string, Worksheet>();
                for (int i = 0; i < sheets.Count; i++)
                {
                    Aspose.Cells.Worksheet worksheet = sheets[i] as Aspose.Cells.Worksheet;
                    dicSheets[worksheet.Name] = worksheet;
                }
                //为抬头设置默认值
                DataTable parentTable = null;
                // A header row is created only for a relation DataMember whose parent table has
                // FieldDefaultDict values. In single-table mode it starts as a copy of the bill's
                // first parent row, which must exist.
                if (cDataGrid.DataMember.IndexOf(".") >= 0)
                {
                    parentTable = tempSourceDs.Relations[cDataGrid.DataMember.Substring(cDataGrid.DataMember.IndexOf(".") + 1)].ParentTable;
                    if (fieldDefaultDict.ContainsKey(parentTable.TableName))
                    {
                        if (parentTable.Rows.Count == 0)
                        {
                            DataRow theParentNewRow = parentTable.NewRow();
                            if (!multiTable)//如果是单表导入 抬头的数据根据excel里的数据生成
                            {
                                foreach (DataColumn dc in _billDataSet.Tables[parentTable.TableName].Columns)
                                {
                                    theParentNewRow[dc.ColumnName] = _billDataSet.Tables[parentTable.TableName].Rows[0][dc.ColumnName];
                                }
                            }
                            Dictionary<string, object> fieldValues = fieldDefaultDict[parentTable.TableName];
                            foreach (KeyValuePair<string, object> kvp in fieldValues)
                            {
                                theParentNewRow[kvp.Key] = kvp.Value;
                            }
                            parentTable.Rows.Add(theParentNewRow);
                        }
                    }
                }

                //导入的表身
                DataTable thisTable = null;
                // Every sheet writes into this one table, the relation's child or the table named
                // by DataMember.
                if (cDataGrid.DataMember.IndexOf(".") >= 0)
                {
                    thisTable = tempSourceDs.Relations[cDataGrid.DataMember.Substring(cDataGrid.DataMember.IndexOf(".") + 1)].ChildTable;
                }
                else
                {
                    thisTable = tempSourceDs.Tables[cDataGrid.DataMember];
                }
                List<string> hasSetFields = new List<string>();

                foreach (DataTable dtExcel in lstExcelTable)
                {
                    if (dicSheets.ContainsKey(dtExcel.TableName))
                    {
                        // ds holds only the current sheet, so the first table below is always this
                        // sheet's data.
                        ds.Tables.Clear();
                        #region aspose cells
                        string path = txtExcelPath.Text;
                        string sheetName = dtExcel.TableName;

                        Workbook wb = null;
                        FileInfo fileInfo = new FileInfo(path);
                        // Only .xls and .xlsx, in any letter case, are loaded; other extensions
                        // leave wb null and the sheet is skipped.
                        if (fileInfo.Extension.ToLower().Equals(".xlsx"))
                        {
                            wb = new Workbook(path, new LoadOptions(LoadFormat.Xlsx));
                        }
                        else if (fileInfo.Extension.ToLower().Equals(".xls"))
                        {
                            wb = new Workbook(path, new LoadOptions(LoadFormat.Excel97To2003));
                        }
                        if (wb != null)
                        {
                            Worksheet sheet = null;

                            // The sheet is looked up by the mapping table's name and used only if
                            // the lookup returns one.
                            if (sheetName != null)
                            {
                                sheet = wb.Worksheets[sheetName];
                            }
                            else
                            {
                                sheet = wb.Worksheets[0];
                            }
                            // MaxDataRow is -1 for a sheet without data; otherwise the whole range
                            // from the first cell is exported.
                            if (sheet != null && sheet.Cells.MaxDataRow >= 0)
                            {
                                // Exporting from row 0 and column 0 keeps cell positions, so
                                // column index i always holds Excel column i+1, whatever the first
                                // used column is.
                                DataTable dt = sheet.Cells.ExportDataTable(0, 0, sheet.Cells.MaxRow + 1, sheet.Cells.MaxColumn + 1, false);
                                for (int i = 0; i < dt.Columns.Count; i++)
                                {
                                    dt.Columns[i].ColumnName = "F" + (i + 1);
                                }
                                ds.Tables.Add(dt);
                            }
                        }
                        #endregion

                        if (ds.Tables.Count == 0)
                        {
                            continue;
                        }
                        #region 导入DS表格处理
                        DataTable dtEcxelTable = new DataTable();
                        dtEcxelTable = ds.Tables[0]; //当前sheet的数据
                        DataTable EcxelTable1 = dtEcxelTable.Clone();
                        foreach (DataRow drex in dtEcxelTable.Rows)
                        {
                            // A row is kept when its first cell, or its second cell when there is
                            // one, is non-empty; a row with values only in the third column is
                            // dropped.
                            if (drex[0].ToString() != "" || (dtEcxelTable.Columns.Count > 1 && drex[1].ToString() != ""))
                            {
                                EcxelTable1.Rows.Add(drex.ItemArray);
                            }
                        }
                        ds.Tables.Remove(dtEcxelTable);
                        ds.Tables.Add(EcxelTable1);
                        #endregion

                        #region 导入SS处理处理
                        string dbTableName = "";
                        if (excelDbDict.ContainsKey(dtExcel.TableName))
                        {
                            dbTableName = excelDbDict[dtExcel.TableName];
                        }
                        DataTable errorTable = null;//错误数据DS
                        if (tempErrorDs.Tables.Contains(dbTableName))
                        {
                            errorTable = tempErrorDs.Tables[dbTableName];
                        }
                        // Sheets mapped to the blank entry, or to a name not in the dataset, are
                        // skipped.
                        if (tempSourceDs.Tables.Contains(dbTableName))
                        {
                            bool HasConstraints = true;
                            foreach (Constraint cstr in thisTable.Constraints)
                            {
                                UniqueConstraint uk = cstr as UniqueConstraint;
                                if (uk != null)
                                {
                                    foreach (DataColumn dc in uk.Columns)
                                    {
                                        if (dc.ColumnName == "PRD_MARK")
                                        {
                                            HasConstraints = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            DataRow theRow = null;
                            object val = DBNull.Value;
                            int current = 0;
                            int columnindex = 0;
                            // Numbering restarts at 1 for each sheet and counts only accepted
                            // rows: data rows that are accepted, rejected, accepted get ITM 1 and
                            // 2.
                            int Itm = 0;

                            #region excel数据table STR
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                #region sub table STR
                                // current counts kept rows, the header included, so the first data
                                // row is reported as row 1 and rows dropped as blank are not
                                // counted.
                                if (chkFirst.Checked && current == 0)//是否包含header文字 1，header 2.data
                                {
                                    current++;
                                    continue;
                                }
                                theRow = thisTable.NewRow();
                                columnindex = 0;
                                hasError = false;
                                hasSetFields.Clear();
                                DataRow errorRow = null;
                                if (errorTable != null)
                                {
                                    errorRow = errorTable.NewRow();
                                }
                                // Defaults are written first, so a mapped non-empty cell overrides
                                // them while an empty cell leaves the default.
                                if (fieldDefaultDict.ContainsKey(dbTableName))
                                {
                                    Dictionary<string, object> fieldValue = fieldDefaultDict[dbTableName];
                                    foreach (KeyValuePair<string, object> kvp in fieldValue)
                                    {
                                        theRow[kvp.Key] = kvp.Value;
                                    }
                                }
                                foreach (DataRow drTarget in dtExcel.Select())
                                {

                                    // The label maps to the exported column name; the third
                                    // column's label becomes F3.
                                    val = dr["F" + ExcelHelper.GetColumnIndex(drTarget["SOURCE_FIELD"].ToString())];

                                    try
                                    {
                                        // Blank or whitespace-only cells are not written, and a
                                        // mapping row without a target is skipped.
                                        if (!string.IsNullOrEmpty(drTarget["TARGET_FIELD"].ToString()) && !string.IsNullOrEmpty(val.ToString().Trim()))
                                        {
                                            // Assigning converts to the column's type; when
                                            // conversion fails, the catch records the raw value in
                                            // the error row.
                                            theRow[drTarget["TARGET_FIELD"].ToString()] = val;
                                            //验证栏位是否能改
                                            if (thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].DataType.Equals(typeof(string)))
                                            {
                                                // MaxLength -1 means no limit for a DataColumn, so
                                                // only columns with a set length are checked.
                                                if (val.ToString().Length > thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].MaxLength && thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].MaxLength != -1)//判断导入的数据长度跟源数据库的列长度比较
                                                {
                                                    //栏位值超出限制
                                                    hasError = true;
                                                    hasSetFields.Add(drTarget["TARGET_FIELD"].ToString());
                                                    errorRow[drTarget["TARGET_FIELD"].ToString()] = val;
                                                    // columnindex is the position of the mapping row
                                                    // within the sheet's mapping table, not the Excel
                                                    // column.
                                                    errorMsg += string.Format(ResourceHelper.ResourceManager["INV.EXCEL.P12"], dbTableName, drTarget["TARGET_FIELD"], thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].DataType.Name, thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].MaxLength, current, columnindex);
                                                }
                                            }
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        hasError = true;
                                        hasSetFields.Add(drTarget["TARGET_FIELD"].ToString());
                                        errorRow[drTarget["TARGET_FIELD"].ToString()] = val;
                                        errorMsg += string.Format(ResourceHelper.ResourceManager["INV.EXCEL.P11"], dbTableName, drTarget["TARGET_FIELD"], thisTable.Columns[drTarget["TARGET_FIELD"].ToString()].DataType.Name, current, columnindex);
                                    }
                                    columnindex++;
                                }
                                // Cells already recorded with their raw text keep it; the rest of
                                // errorRow is filled from theRow before it is added to the error
                                // table.
                                if (hasError)
                                {
                                    foreach (DataColumn col in thisTable.Columns)
                                    {
                                        if (!hasSetFields.Contains(col.ColumnName) && string.IsNullOrEmpty(errorRow[col.ColumnName].ToString()))
                                        {
                                            errorRow[col.ColumnName] = theRow[col.ColumnName];
                                        }
                                    }
                                    tempErrorDs.Tables[dbTableName].Rows.Add(errorRow);
                                    errorMsg += "\r\n";
                                }
                                else
                                {
                                    if (thisTable.Columns.Contains("ITM"))
                                    {
                                        Itm++;
                                        theRow["ITM"] = Itm;
                                    }
                                    // PRD_MARK is filled by PMarkHelper only after the row is in
                                    // the table, and only when the sheet gave no value.
                                    thisTable.Rows.Add(theRow);
                                    if (HasConstraints && thisTable.Columns.Contains("PRD_MARK") && string.IsNullOrEmpty(theRow["PRD_MARK"].ToString()))
                                    {
                                        PMarkHelper.UpdatePrd_Mark(theRow);
                                    }
                                }
                                current++;
                                #endregion
                            }
                            #endregion
                        }
                        #endregion
                    }
                }
                //导入完成后的事件
                if (isShowPlanel)
                {
                    // With panel1 shown, only AfterImportWithInfo is considered, with the payment
                    // and customer codes; otherwise only AfterImport.
                    if (AfterImportWithInfo != null)
                    {
                        Infos info = new Infos(txtTP_NO.Text, txtCUS_NO.Text);
                        // Handlers receive the temporary table before it is merged into dsSource,
                        // so changes they make are carried over by the merge in finally.
                        AfterImportWithInfo(this, new ExcelImportEventArgs(thisTable, cbImportType.SelectedIndex), info);
                    }
                }
                else if (AfterImport != null)
                {
                    AfterImport(this, new ExcelImportEventArgs(thisTable, cbImportType.SelectedIndex));
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P7"] + "\r\n" + ex.Message);
            }
            finally
            {
                // Merging in finally keeps rows parsed before an exception; the grids refresh
                // after this handler through BeginInvoke.
                dsError.Merge(tempErrorDs);
                dsSource.Merge(tempSourceDs);
                //将导入的数据绑定到Grid
                this.BeginInvoke(new MethodInvoker(BindDataGrid2));
            }
        }
        #endregion

        /// <summary>
        /// Sets IS_CHECKED to "T" or "F" on every row of the current preview view and commits the
        /// edit so GetFilterView sees it; it does nothing when the preview is empty.
        /// </summary>
        private void cCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.BindingContext[((DataGrid)cDataGrid2).DataSource, cDataGrid2.DataMember].Count > 0)
            {
                DataView view = (DataView)((CurrencyManager)this.BindingContext[((DataGrid)cDataGrid2).DataSource, cDataGrid2.DataMember]).List;
                foreach (DataRowView drv in view)
                {
                    drv["IS_CHECKED"] = cCheckBox2.Checked ? "T" : "F";
                }
                this.BindingContext[((DataGrid)cDataGrid2).DataSource, cDataGrid2.DataMember].EndCurrentEdit();
            }
        }

        /// <summary>
        /// 确定导入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Saves the mapping template first, so it is kept even when ValidateImport cancels.
            // The target table is then emptied and refilled with only the ticked rows before
            // handlers see it, and the dialog closes with OK unless a handler sets Cancel.
            UpdateUserProperty();
            if (dsSource != null)
            {
                DataTable filteredTable = GetFilterView();
                DataTable thisTable = null;
                if (cDataGrid.DataMember.IndexOf(".") >= 0)
                {
                    thisTable = dsSource.Relations[cDataGrid.DataMember.Substring(cDataGrid.DataMember.IndexOf(".") + 1)].ChildTable;
                }
                else
                {
                    thisTable = dsSource.Tables[cDataGrid.DataMember];
                }
                thisTable.Clear();
                // Merge re-adds copies of the ticked rows. Unticked rows are gone from dsSource
                // from here on, even if validation cancels.
                thisTable.Merge(filteredTable);
                //导入到数据库之前的 逻辑检查事件
                if (ValidateImport != null)
                {
                    ExcelImportEventArgs eia = new ExcelImportEventArgs(thisTable, cbImportType.SelectedIndex);
                    ValidateImport(this, eia);
                    if (eia.Cancel)
                    {
                        return;
                    }
                }
            }
            
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 导入到数据库的 逻辑检查事件
        /// dataGrid2
        /// </summary>
        public event ExcelImportEventHandler ValidateImport;

        /// <summary>
        /// 导入到DB之后的事件,用于走Action之类的逻辑
        /// dataGrid1 成功导入的数据
        /// </summary>
        public event ExcelImportEventHandler AfterImport;

        /// <summary>
        /// 导入到DB之后的事件,用于走Action之类的逻辑
        /// dataGrid1 成功导入的数据
        /// </summary>
        public event ExcelImportWithInfoEventHandler AfterImportWithInfo;

        /// <summary>
        /// dataGrid2上对应选择的数据
        /// </summary>
        /// <returns></returns>
        private System.Data.DataTable GetFilterView()
        {
            // Copies the whole table behind the grid's view, not just the rows the view shows, and
            // keeps the rows whose IS_CHECKED is "T". The copy is detached, so clearing the target
            // table does not affect it.
            DataView dv = (DataView)((CurrencyManager)this.BindingContext[((DataGrid)cDataGrid2).DataSource, cDataGrid2.DataMember]).List;
            DataView dv1 = dv.Table.Copy().DefaultView;
            dv1.RowFilter = "IS_CHECKED='T'";
            return dv1.ToTable();
        }

        private void CMBilExcelImport_Activated(object sender, EventArgs e)
        {
            // Puts focus on the file path each time the dialog is activated.
            this.txtExcelPath.Focus();
        }

        #region 记录Excel栏位与DB表栏位的对应关系
        /// <summary>
        /// Excel文件的各sheet
        /// </summary>
        private List<DataTable> lstExcelTable = new List<DataTable>();
        #region 属性
        /// <summary>
        /// Working copy of the bill dataset's structure that receives parsed rows, exposed through
        /// DsSource.
        /// </summary>
        private PriratecDataSet dsSource;

        /// <summary>
        /// 目标结构的数据集
        /// </summary>
        public PriratecDataSet DsSource
        {
            get { return this.dsSource; }
            set { this.dsSource = value; }
        }

        /// <summary>
        /// USE_ID selected in the import type list when the dialog loads.
        /// </summary>
        private string _selectValue;

        /// <summary>
        /// 用于设置手动选择的ImportType值
        /// </summary>
        public string SelectValue
        {
            get { return _selectValue; }
            set { _selectValue = value; }
        }
        /// <summary>
        /// Maps a DB table name to the resource prefix used for its field captions in the target
        /// list.
        /// </summary>
        private Dictionary<string, string> resDict = new Dictionary<string, string>();

        /// <summary>
        /// 数据库表与表头资源的对照(用于改变绑定栏位的显示)
        /// </summary>
        public Dictionary<string, string> ResDict
        {
            get { return resDict; }
            set { resDict = value; }
        }
        /// <summary>
        /// Per-table column defaults, written into each new imported row before cell values and
        /// into the parent header row created during load or import.
        /// </summary>
        private Dictionary<string, Dictionary<string, object>> fieldDefaultDict = new Dictionary<string, Dictionary<string, object>>();
        /// <summary>
        /// 栏位的默认值
        /// </summary>
        public Dictionary<string, Dictionary<string, object>> FieldDefaultDict
        {
            get { return fieldDefaultDict; }
            set { fieldDefaultDict = value; }
        }
        /// <summary>
        /// 用于条件化读取数据的栏位
        /// </summary>
        private string pgm;
        /// <summary>
        /// 用于条件化读取数据的栏位
        /// </summary>
        public string PGM
        {
            // PGM and pgm hold the same value: the key for user templates and the PGM passed to
            // GetSOData.
            get { return pgm; }
            set { pgm = value; }
        }

        /// <summary>
        /// 是否存在多表
        /// </summary>
        private bool multiTable;

        /// <summary>
        /// 是否存在多表
        /// </summary>
        public bool MultiTable
        {
            // Read at load to show the sheet and table pickers, in BindDataGrid1 to choose the
            // default table, and during import to decide whether a new header row copies the
            // bill's first parent row.
            get { return this.multiTable; }
            set { this.multiTable = value; }
        }

        /// <summary>
        /// cbDbTable_SelectedIndexChanged sets this to true before using it.
        /// </summary>
        private bool onlyDisplayField;

        /// <summary>
        /// 是否只设置显示的栏位
        /// </summary>
        public bool OnlyDisplayField
        {
            get { return this.onlyDisplayField; }
            set { this.onlyDisplayField = value; }
        }

        /// <summary>
        /// 单据类型的下拉资料
        /// </summary>
        private string[] importTypeText;

        /// <summary>
        /// 单据类型的下拉资料
        /// </summary>
        public string[] ImportTypeText
        {
            // Codes read at load to build the import type list.
            get { return this.importTypeText; }
            set { this.importTypeText = value; }
        }

        /// <summary>
        /// 销售单 发货等情况单据类型不同，有前缀的显示
        /// </summary>
        private string[] importTypeTextTG;
        /// <summary>
        /// 销售单 发货等情况单据类型不同，有前缀的显示
        /// </summary>
        public string[] ImportTypeTextTG
        {
            // Items used as plain text when ImportTypeText is not set.
            get { return this.importTypeTextTG; }
            set { this.importTypeTextTG = value; }
        }

        /// <summary>
        /// Semicolon-separated hidden column list, extended by SetColunmRight and matched by
        /// wrapping both list and name in semicolons.
        /// </summary>
        private string _hidcolum;
        /// <summary>
        /// 不允许设置绑定关系的栏位，以;分隔
        /// </summary>
        public string Hidecolum
        {
            get { return this._hidcolum; }
            set
            {
                // Guarantees a trailing semicolon: "AMT;QTY" becomes "AMT;QTY;".
                if (value.Substring(value.Length - 1, 1) != ";")
                    value += ";";
                this._hidcolum = value;
            }
        }
        private List<string> hideFile;

        /// <summary>
        /// 依栏位顺序不允许设置绑定关系的栏位
        /// </summary>
        public List<string> HideFile
        {
            get { return this.hideFile; }
            set { this.hideFile = value; }
        }

        /// <summary>
        /// Chooses which after-import event is raised.
        /// </summary>
        bool isShowPlanel;
        /// <summary>
        /// 是否显示可扩充页面
        /// </summary>
        public bool IsShowPlanel
        {
            get{return isShowPlanel;}
            set 
            {
                isShowPlanel = value;
                // Setting the property also shows or hides panel1 immediately.
                panel1.Visible = value;
            }
        }
        #endregion

        /// <summary>
        /// Messages for every rejected cell of the last import, with a line break after each
        /// rejected row, shown in txtErrorMsg by BindDataGrid2.
        /// </summary>
        private string errorMsg = string.Empty;
        /// <summary>
        /// String-typed mirror of the dsSource tables holding rejected rows for the error tab.
        /// </summary>
        private PriratecDataSet dsError = new PriratecDataSet();
        /// <summary>
        /// Sheet name to DB table name; an empty value means the sheet is not imported.
        /// </summary>
        private Dictionary<string, string> excelDbDict = new Dictionary<string, string>();

        private bool canImporData = true;//判断是否可以导入预配额超限的数据
        #endregion

        /// <summary>
        /// 依Excel表头名称自动匹配目标栏位
        /// </summary>
        private void AutoMatchTargetField()
        {
            // Fills blank targets by matching each row's header text exactly against captions in
            // the current target list and takes the first match. A header "Qty" next to a choice
            // captioned "Qty" for column QTY sets TARGET_FIELD to QTY; targets already chosen are
            // never overwritten.
            PriratecDataSet excelDs = ((DataGrid)cDataGrid1).DataSource as PriratecDataSet;
            if (excelDs != null && excelDs.Tables.Count > 0)
            {
                CGridComboColumn comboCol = (CGridComboColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["TARGET_FIELD"];
                if (comboCol != null)
                {
                    DataView dv = (DataView)(comboCol.Editor as ComboBox).DataSource;
                    DataTable dt = dv.ToTable();
                    foreach (DataRow drExcel in excelDs.Tables[0].Select())
                    {
                        if (drExcel["TARGET_FIELD"].ToString() == "" && drExcel["HEAD_FIELD"].ToString() != "")
                        {
                            // Single quotes are doubled so header text can sit inside the filter
                            // literal.
                            DataRow[] drRows = dt.Select("TARGET_NAME='" + drExcel["HEAD_FIELD"].ToString().Replace("'", "''") + "'");
                            if (drRows.Length > 0)
                            {
                                drExcel["TARGET_FIELD"] = drRows[0]["TARGET_NAME_VALUE"];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after every refresh of the mapping grid and leaves the target combo holding only
        /// the blank choice, so the real list must be rebuilt by cbDbTable_SelectedIndexChanged
        /// afterwards, as BindDataGrid1 does. It also fixes the column widths.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            //设置dropdown style属性
            CGridComboColumn comboCol = (CGridComboColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["TARGET_FIELD"];
            comboCol.DropDownStyle = ComboBoxStyle.DropDownList;

            //创建过滤列表
            System.Data.DataTable tblBindTable = CreateBindTable("DB_FIELD", "TARGET");

            DataRow emptyRow = tblBindTable.NewRow();
            emptyRow["TARGET_NAME"] = "";
            emptyRow["TARGET_NAME_VALUE"] = "";
            tblBindTable.Rows.Add(emptyRow);

            (comboCol.Editor as ComboBox).DataSource = tblBindTable.DefaultView;
            (comboCol.Editor as ComboBox).DisplayMember = "TARGET_NAME";
            (comboCol.Editor as ComboBox).ValueMember = "TARGET_NAME_VALUE";
            comboCol.Width = 200;

            CGridTextBoxColumn excelSourceCol = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["SOURCE_FIELD"];
            excelSourceCol.Width = 80;
            CGridTextBoxColumn excelHeadCol = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["HEAD_FIELD"];
            excelHeadCol.Width = 150;
        }

        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            // Only the target column can be edited; label and header come from the workbook.
            if (e.ColumnName != "TARGET_FIELD")
            {
                e.EnableCellValue = false;
            }
        }

        private void cDataGrid2_EnableRow(object sender, GridEnableEventArgs e)
        {
            // Only the tick column can be changed in the preview.
            if (e.ColumnName != "IS_CHECKED")
            {
                e.EnableCellValue = false;
            }
        }

        #region cDataGrid2 选择Grid设置

        private void cDataGrid2_AfterRefresh(object sender, EventArgs e)
        {
            CGridBoolColumn bc = (CGridBoolColumn)cDataGrid2.DBGridTableStyle.GridColumnStyles["IS_CHECKED"];
            // IS_CHECKED holds the strings T and F, which the bool column shows as ticked and
            // unticked.
            bc.TrueValue = "T";
            bc.FalseValue = "F";
            bc.HeaderText = ResourceHelper.ResourceManager["ACC.ACCRPT.SEL"];
        }

        /// <summary>
        /// 选择单双击事件,仅选中此行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cDataGrid2_DBGridRowHeaderDoubleClick(object sender, GridDoubleClickEventArgs e)
        {
            // Marks the current row as ticked and ends its edit; other rows keep their state.
            if (this.BindingContext[((DataGrid)cDataGrid2).DataSource, cDataGrid2.DataMember].Count > 0)
            {
                DataRowView drv = (DataRowView)this.BindingContext[((DataGrid)cDataGrid2).DataSource, cDataGrid2.DataMember].Current;
                if (drv != null)
                {
                    if (drv["IS_CHECKED"].ToString() != "T")
                    {
                        drv["IS_CHECKED"] = "T";
                    }
                    drv.EndEdit();
                }
            }
        }

        /// <summary>
        /// 为两个grid批量添加自定义栏位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cDataGrid2_LoadCustomFields(object sender, EventArgs e)
        {
            // Both preview grids get their PMark custom fields from PMarkHelper.
            PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
        }

        private void cDataGrid3_LoadCustomFields(object sender, EventArgs e)
        {
            PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
        }

        private void cDataGrid3_AfterRefresh(object sender, EventArgs e)
        {
            PMarkHelper.SetPMarkColumnStyleForGrid((CDataGrid)sender);
        }

        #endregion

        #region 第三方支付与客户栏位

        private void txtTP_NO_FormatString(object sender, ConvertEventArgs e)
        {
            // Displays the NAME of the WEBPOS_TPPAY record for the typed code.
            this.DataAssistant.LocalDataAssistant("WEBPOS_TPPAY").FormatString("NAME", e);
        }

        private void txtTP_NO_Leave(object sender, EventArgs e)
        {
            // Checks only when the text changed. An unknown code clears both fields after a
            // message, and a known one fills the customer from its CUS_NO.
            if (txtTP_NO.Text != txtTP_NO.OldText)
            {
                DataRow dr = this.DataAssistant.LocalDataAssistant("WEBPOS_TPPAY").Find(new object[] { txtTP_NO.Text });
                if (dr == null)
                {
                    CMessageBox.Show("[" + txtTP_NO.Text + "]" + ResourceHelper.ResourceManager["第三方支付代号不存在"]);
                    txtTP_NO.Text = "";
                    txtCUS_NO.Text = "";
                }
                else
                {
                    txtCUS_NO.Text = dr["CUS_NO"].ToString();
                }
            }
        }

        private void txtCUS_NO_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("CUST").FormatString(null, "NAME", e);
        }
        #endregion

        #region 增加用户权限过滤
        private void SetColunmRight()
        {
            // Without the matching right, adds columns to the hidden list by uppercase prefix.
            // CST* and UP_STD need cost rights, AMT*, TAX* and DIS_CNT* amount rights, QTY*
            // quantity rights, and other UP* columns unit price rights. UP_STD with cost rights
            // but no unit price rights is still hidden, by the UP* rule.
            if (chbkey != null)
            {
                bool CST = chbkey.FormRights.Cost == Rights.ReadWriteRightsType.widely;        //成本权限
                bool AMT = chbkey.FormRights.Amount == Rights.ReadWriteRightsType.widely;      //金额权限
                bool UMT = chbkey.FormRights.UnitPrice == Rights.ReadWriteRightsType.widely;   //单价权限
                bool QTY = chbkey.FormRights.QTY == Rights.ReadWriteRightsType.widely;         //数量权限
                foreach (DataTable dt in dsSource.Tables)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        String fieldname = dt.Columns[i].ColumnName.ToUpper();

                        if (!string.IsNullOrEmpty(fieldname))
                        {
                            // A separator is appended for each non-empty column name once the list
                            // is non-empty, so runs of semicolons build up; the ";name;" lookup
                            // still matches.
                            if (!string.IsNullOrEmpty(_hidcolum))
                            {
                                _hidcolum += ";";
                            }
                            if (fieldname.StartsWith("CST") || fieldname == "UP_STD")
                            {
                                if (!CST)
                                {
                                    _hidcolum += fieldname;
                                    continue;
                                }
                            }
                            if (fieldname.StartsWith("AMT") || fieldname.StartsWith("TAX") || fieldname.StartsWith("DIS_CNT"))
                            {
                                if (!AMT)
                                {
                                    _hidcolum += fieldname;
                                    continue;
                                }
                            }
                            if (fieldname.StartsWith("QTY"))
                            {
                                if (!QTY)
                                {
                                    _hidcolum += fieldname;
                                }
                            }
                            else
                            {
                                if (fieldname.StartsWith("UP"))
                                {
                                    if (!UMT)
                                    {
                                        _hidcolum += fieldname;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 增加费用代垫物流导入

        /// <summary>
        /// Splits each imported TF_CK row across the open lines of its sales orders, fetched by
        /// GetSOData, with QTY_FT tracking quantity already allocated. Rows without OS_NO, PRD_NO
        /// or a positive QTY pass through unchanged. If any quantity cannot be covered, the
        /// messages are shown, Submit is disabled and dsSource keeps its rows; otherwise TF_CK is
        /// replaced by the split rows.
        /// </summary>
        private void btn_ftsd_Click(object sender, EventArgs e)
        {
            if (dsSource == null)
            {
                // Both checks stop before any order data is fetched.
                CMessageBox.Show("请先导入数据!");
                return;
            }
            DataTable excelTable = dsSource.Tables["TF_CK"].Copy();
            DataTable filterTable = excelTable.Clone();
            // Numbering restarts at 1 for the rebuilt rows. ITM and PRE_ITM are excluded from
            // every copy below, so new rows take generated values wherever these columns
            // auto-increment.
            filterTable.Columns["ITM"].AutoIncrementSeed = 1;
            filterTable.Columns["PRE_ITM"].AutoIncrementSeed = 1;
            if (excelTable.Rows.Count == 0)
            {
                CMessageBox.Show("请先导入数据!");
                return;
            }
            //获取销售单号
            List<string> so_list = new List<string>();
            foreach (DataRow dr in excelTable.Select())
            {
                // Distinct non-empty order numbers only, so each order is fetched once.
                if (dr["OS_NO"].ToString() != "" && !so_list.Contains(dr["OS_NO"].ToString()))
                {
                    so_list.Add(dr["OS_NO"].ToString());
                }
            }
            if (so_list.Count == 0)
            {
                // Rows exist but none names an order, so nothing can be split.
                CMessageBox.Show("来源订单号不能为空！");
                return;
            }
            // Reset for each run; any row left with uncovered quantity sets it false.
            canImporData = true;
            //获取销售单资料
            PriratecDataSet so_ds = GetSOData("SO2", so_list.ToArray());
            // QTY_FT is added to the fetched data and starts as DBNull, which the ISNULL in the
            // filter reads as 0.
            so_ds.Tables["TF_POS"].Columns.Add("QTY_FT", typeof(decimal));
            string so_no = "";
            string prd_no = "";
            decimal QTY = 0;
            StringBuilder sb=new StringBuilder();
            foreach (DataRow dr in excelTable.Select())
            {
                so_no = dr["OS_NO"].ToString();
                prd_no = dr["PRD_NO"].ToString();
                QTY = CommonHelper.Convert2Decimal(dr["QTY"]);
                if (so_no == "" || prd_no == "" || QTY <= 0)
                {
                    filterTable.ImportRow(dr);
                    continue;
                }
                // Only lines with OS_ID SO, the same order and item, and remaining quantity above
                // zero are candidates; quotes are doubled for the filter.
                DataRow[] dr_so = so_ds.Tables["TF_POS"].Select("OS_ID='SO' AND OS_NO='"+so_no.Replace("'", "''")+"' AND PRD_NO='"+prd_no.Replace("'", "''")+"' AND ISNULL(QTY,0)-ISNULL(QTY_FT,0)>0");
                DataRow newrow=null;
                foreach(DataRow drsrc in dr_so)
                {
                    decimal _qty=CommonHelper.Convert2Decimal(drsrc["QTY"]) - CommonHelper.Convert2Decimal(drsrc["QTY_FT"]);
                    // Takes a whole line when its remaining quantity fits, otherwise only what is
                    // left. Excel QTY 10 against lines with 6 and 8 remaining gives rows of 6 and
                    // 4 and leaves 4 open on the second line, which a later Excel row for the same
                    // item can still draw.
                    if (_qty <= QTY)
                    {
                        newrow = filterTable.NewRow();
                        // Order line fields are copied first and the Excel row's fields second, so
                        // Excel values win wherever both have a column.
                        CopyRowData(drsrc, newrow, ";ITM;PRE_ITM;");
                        CopyRowData(dr, newrow, ";ITM;PRE_ITM;EST_ITM;OTH_ITM;YH_NO;YH_ITM;");
                        newrow["CK_ID"] = "CK";
                        newrow["QTY"] = _qty;
                        // The order line's OTH_ITM and QT_NO go to YH_ITM and YH_NO, which the
                        // Excel copy excludes.
                        newrow["YH_ITM"] = drsrc["OTH_ITM"];
                        newrow["YH_NO"] = drsrc["QT_NO"];
                        newrow["QTY_OS"] = newrow["QTY"];
                        drsrc["QTY_FT"] = CommonHelper.Convert2Decimal(drsrc["QTY_FT"]) + _qty;
                        QTY = QTY - _qty;
                        filterTable.Rows.Add(newrow);
                  
                    }
                    else
                    {
                        newrow = filterTable.NewRow();
                        CopyRowData(drsrc, newrow, ";ITM;PRE_ITM;");
                        CopyRowData(dr, newrow, ";ITM;PRE_ITM;EST_ITM;OTH_ITM;YH_NO;YH_ITM;");
                        newrow["CK_ID"] = "CK";
                        newrow["QTY"] = QTY;
                        newrow["YH_ITM"] = drsrc["OTH_ITM"];
                        newrow["YH_NO"] = drsrc["QT_NO"];
                        newrow["QTY_OS"] = newrow["QTY"];
                        drsrc["QTY_FT"] = CommonHelper.Convert2Decimal(drsrc["QTY_FT"]) + QTY;
                        QTY = 0;
                        filterTable.Rows.Add(newrow);
                    }
                    if(QTY <= 0)
                    {
                        break;
                    }
                }
                // Quantity left after all candidate lines blocks the whole import; the leftover
                // still becomes a row with OS_ID SO and no EST_ITM.
                if (QTY > 0)
                {
                    sb.AppendFormat("品号[{0}]，数量超出，不允许导入！\n", dr["PRD_NO"].ToString());
                    canImporData = false;
                    newrow = filterTable.NewRow();
                    CopyRowData(dr, newrow, ";ITM;PRE_ITM;EST_ITM;OTH_ITM;YH_NO;YH_ITM;");
                    newrow["CK_ID"] = "CK";
                    newrow["EST_ITM"] = DBNull.Value;
                    newrow["QTY"] = QTY;
                    newrow["OS_ID"] = "SO";
                    filterTable.Rows.Add(newrow);
                }
            }
            if (!canImporData)
            {
                CMessageBox.Show(sb.ToString());
                btnSubmit.Enabled = false;
                return;
            }
            // TF_CK is replaced by the split rows, and the button stays disabled until the next
            // import enables it again.
            dsSource.Tables["TF_CK"].Clear();
            dsSource.Tables["TF_CK"].Merge(filterTable);
            cDataGrid2.RefreshDBGrid(dsSource);
            btn_ftsd.Enabled = false;
        }

        /// <summary>
        /// Copies each column present in both rows with the same data type, except names listed in
        /// exclude_fld as ";A;B;". DBNull source values are not copied, so the destination keeps
        /// its own value.
        /// </summary>
        private void CopyRowData(DataRow _source, DataRow _dest, string exclude_fld)//属性复制
        {
            foreach (DataColumn dc in _source.Table.Columns)
            {
                if (_dest.Table.Columns.Contains(dc.ColumnName) && _dest.Table.Columns[dc.ColumnName].DataType == dc.DataType && !exclude_fld.Contains(";" + dc.ColumnName + ";"))
                {
                    if (_source[dc.ColumnName] != DBNull.Value || _source[dc.ColumnName].ToString() != "")
                        _dest[dc.ColumnName] = _source[dc.ColumnName];
                }
            }
        }

        /// <summary>
        /// 获取销售单资料
        /// </summary>
        /// <returns></returns>
        private PriratecDataSet GetSOData(string bil_ID, string[] bil_No)
        {
            // Requests bills of type bil_ID for all given numbers in one call, passing the current
            // PGM, and sets the dataset's decimal digits to the system setting.
            Dictionary<string, object> ht = new Dictionary<string, object>();
            ht["BIL_ID"] = bil_ID;
            ht["BIL_NO"] = bil_No;
            ht["PGM"] = PGM;
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("BilList.rem", ht);
            ds.DecimalDigits = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System;
            return ds;
        }
                #endregion
    }
}
