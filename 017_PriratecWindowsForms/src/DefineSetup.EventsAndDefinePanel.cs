/*
 * Supports user-defined fields on a form component. The definition tables TF_DEF and MF_DEF
 * describe the fields, and TF_FLD holds per-field labels and read-only flags. KEY_ColumnChanged
 * reruns formula and SQL lookups whenever a bound column changes. The key-control handlers fill
 * defaults on refresh and run formulas and the null check before save. InitializeDefine builds the
 * panels or tab pages that host the define controls, records them in _listDefineContaner, and
 * appends the define fields to each grid's HideFields, StyleFields and DisplayFields. Later, the
 * grid AfterRefresh handlers find those columns by the same names and set their captions, editors
 * and read-only state.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Linq;

using Priratec.Windows.Forms;
using System.Xml;
using Priratec.Windows.Forms.Helpers;
using Priratec.Global;



#endregion

namespace Priratec.Windows.Forms
{
    public sealed partial class DefineSetup : System.ComponentModel.Component
    {
        /// <summary>
        /// Runs for every column change in a bound table. It first recalculates, for the changed
        /// row, each formula whose table is the row's table and whose ContentList names the changed
        /// column. It then reruns each SQL lookup whose parameters reference that column.
        /// </summary>
        private void KEY_ColumnChanged(Object sender, DataColumnChangeEventArgs e)
        {
            if (_formulaInfo != null && _formulaInfo.Count > 0)
            {
                // FindAll returns an empty list rather than null, so the Count test below is what
                // skips the loop when nothing matches.
                List<FormulaInfo> fList = _formulaInfo.FindAll(delegate(FormulaInfo _info) { return (_info.TableName == e.Row.Table.TableName && _info.ContentList.Contains(e.Column.ColumnName)); });
                if (fList != null && fList.Count > 0)
                {
                    foreach (FormulaInfo _info in fList)
                    {
                        CalculateFormula(e.Row,_info);
                    }
                }
            }
            if (_sqlInfo != null && _sqlInfo.Count > 0)
            {
                List<SqlInfo> sList = _sqlInfo.FindAll(delegate(SqlInfo _info)
                {
                    // The head table defaults to _headTableName, but a "HEAD_TAB" extended
                    // property on the DataSet overrides it.
                    string headName = _headTableName;
                    if (e.Column.Table.DataSet.ExtendedProperties.ContainsKey("HEAD_TAB"))
                    {
                        headName = e.Column.Table.DataSet.ExtendedProperties["HEAD_TAB"].ToString();
                    }
                    // Parameters are written with a section prefix. For example, a change to QTY
                    // in a body table is searched for as ":B.QTY", and a change to a head-table
                    // column uses ":H.".
                    string prefix = e.Column.Table.TableName == headName ? ":H." : ":B.";
                    // An SQL entry matches when it targets the changed row's own table, or when
                    // the changed column belongs to the head table. A head-field change can
                    // therefore trigger lookups defined for other tables as well.
                    return ((_info.TableName == e.Row.Table.TableName || (_info.TableName != e.Row.Table.TableName && e.Column.Table.TableName == headName)) && _info.SqlParams.Contains(prefix + e.Column.ColumnName));
                });
                if (sList != null && sList.Count>0)
                {
                    foreach (SqlInfo sql in sList)
                    {
                        CalculateSql(e.Row, sql); //呼叫內容                            
                    }
                }                
            }
        }
        private void CDBKEY_AfterDataBind(object sender, CKeyEventArgs e)
        {
            CDBKEY key = sender as CDBKEY;
            // Hooks DefineSetup_PositionChanged to the currency manager of the key's edit DataSet
            // and DataMember, so define handling follows record navigation.
            _parent.BindingContext[key.EditDataSet, key.DataMember].PositionChanged += new EventHandler(DefineSetup_PositionChanged);
        }
        private void CDBKEY_CmdBeforeSave(object sender, CKeyEventArgs e)
        {
            // Blocks or flags the save through CheckNullData before the CDBKEY writes its data.
            CheckNullData(sender, e);
        }
        private void CDBKEY_CmdRefresh(object sender, EventArgs e)
        {
            // Fills the define defaults first. It then gives every define container TabIndex 9999,
            // which places them after the form's own controls in tab order.
            SetDefaultValue(sender, e);
            if (_listDefineContaner != null)
            {
                foreach (Control ct in _listDefineContaner)
                {
                    ct.TabIndex = 9999;
                }
            }
        }
        private void _chbKey_CmdAfterSave(object sender, CKeyEventArgs e)
        {
            //存檔後判斷是否有落單附件, 將落單附件複製到正式單檔下             
            GetSourceDefineAttachment();
        }

        #region 存檔前計算自動計算欄位數值
        /// <summary>
        /// Formulas are computed over the whole edit DataSet before CheckNullData runs, so
        /// calculated fields already hold values when required fields are checked.
        /// </summary>
        void CHBKEY_CmdBeforeSave(object sender, CKeyEventArgs e)
        { 
            CalculateFormula(e.EditDataSet);
            CheckNullData(sender, e);     
        }
        #endregion

        private void CHBKEY_CmdRefresh(object sender, EventArgs e)
        {
            // Same refresh sequence as the CDBKEY handler: defaults first, then the define
            // containers are pushed to the end of the tab order.
            SetDefaultValue(sender, e); 
            if (_listDefineContaner != null)
            {
                foreach (Control ct in _listDefineContaner)
                {
                    ct.TabIndex = 9999;
                }
            }
        }
        /// <summary>
        /// Relabels report-grid columns from TF_DEF. Each column style is named FLD_NAME + "_" +
        /// table name, where the table is the head table when FLD_FLAG is "1" and the body table
        /// otherwise. For example, field AMT with head table HEAD maps to the style "AMT_HEAD".
        /// </summary>
        private void _ReportGrid_AfterRefresh(object sender, EventArgs e)
        {
            DataTable dt = _defineDataSet.Tables["TF_DEF"];
            CDataGrid dataGrid = sender as CDataGrid;
            string strDBGridName;
            foreach (DataRow r in dt.Rows)
            {
                strDBGridName = "";
                if (r["FLD_FLAG"].ToString() == "1")
                {
                    strDBGridName = r["FLD_NAME"].ToString() + "_" + _headTableName;
                }
                else
                {
                    strDBGridName = r["FLD_NAME"].ToString() + "_" + _bodyTableName;
                }

                // A column is touched only when the remark text is non-empty and the named style
                // exists. Type "M" fields then also get the multiline editor form.
                if (!string.IsNullOrEmpty(r[_remField].ToString()) && dataGrid.DBGridTableStyle.GridColumnStyles[strDBGridName] != null)
                {
                    dataGrid.DBGridTableStyle.GridColumnStyles[strDBGridName].HeaderText = r[_remField].ToString();

                    if (r["FLD_TYPE"].ToString() == "M")
                    {
                        (dataGrid.DBGridTableStyle.GridColumnStyles[strDBGridName] as CGridTextBoxColumn).Editor.UseMultilineForm = true;
                    }
                }
            }
        }
        /// <summary>
        /// Configures a grid's columns after it refreshes. Definition rows set captions, editors,
        /// image/file buttons, combo lists and read-only flags, and field rows apply TF_FLD
        /// captions and read-only flags.
        /// </summary>
        private void _dataGrid_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid dataGrid = sender as CDataGrid;

            LookUpFieldInfoWithGrid(dataGrid);

            DataRow[] rows = null;
            // The grid's Tag may carry a prepared List<DataRow[]>: index 0 holds the definition
            // rows and index 1 holds the field rows. When it is present, those rows replace the
            // table lookups, and every row is used without the TABLE_NAME match.
            List<DataRow[]> tag = dataGrid.Tag as List<DataRow[]>;
            if (tag != null)
            {
                rows = tag[0];
            }
            if (rows == null && _defineDataSet != null)
            {
                // Fallback: all TF_DEF rows whose STOP_ID is not 'T', across every definition.
                rows = _defineDataSet.Tables["TF_DEF"].Select("ISNULL(STOP_ID,'')<>'T'");
            }
            if (rows != null)
            {
                foreach (DataRow r in rows)
                {
                    // Rows supplied through the Tag are not pre-filtered, so stopped fields are
                    // skipped here as well.
                    if (r["STOP_ID"].ToString() == "T") continue;
                    // Definition table names are the grid's TableID plus "_Z". For example, a grid
                    // with TableID "TF_ORD" takes rows whose TABLE_NAME is "TF_ORD_Z".
                    if (r["TABLE_NAME"].ToString() == dataGrid.TableID + "_Z" || tag != null)
                    {
                        DataGridColumnStyle gridColStyle = null;
                        // Image ("G") and file ("F") fields are shown through extra columns named
                        // "IMAGE__" or "FILE__" plus the field name. These match the names
                        // InitializeDefine adds to DisplayFields.
                        if (r["FLD_TYPE"].ToString() == "G")
                        {
                            gridColStyle = dataGrid.DBGridTableStyle.GridColumnStyles["IMAGE__" + r["FLD_NAME"].ToString()];
                        }
                        else if (r["FLD_TYPE"].ToString() == "F")
                        {
                            gridColStyle = dataGrid.DBGridTableStyle.GridColumnStyles["FILE__" + r["FLD_NAME"].ToString()];
                        }
                        else
                        {
                            gridColStyle = dataGrid.DBGridTableStyle.GridColumnStyles[r["FLD_NAME"].ToString()];
                        }
                        if (gridColStyle != null)
                        {
                            if (!string.IsNullOrEmpty(r[_remField].ToString()))
                            {
                                gridColStyle.HeaderText = r[_remField].ToString();                                
                            }
                            if (r["FLD_TYPE"].ToString() == "G")
                            {
                                if (gridColStyle is CGridTextBox4ButtonColumn)
                                {
                                    CGridTextBox4ButtonColumn _column = gridColStyle as CGridTextBox4ButtonColumn;
                                    _column.TextBoxReadOnly = true;
                                    // The editor's Tag becomes the table name without its last
                                    // "_Z", then "|", then the field name. For example, "TF_ORD_Z"
                                    // and "PIC" give "TF_ORD|PIC", which the button handler can
                                    // use to locate the field.
                                    _column.Editor.Tag = r["TABLE_NAME"].ToString().Substring(0, r["TABLE_NAME"].ToString().LastIndexOf("_Z")) + "|" + r["FLD_NAME"].ToString();
                                    // Removing the handler before adding it keeps exactly one
                                    // subscription however often the grid refreshes. Both a button
                                    // click and a double-click open the same handler.
                                    _column.Editor.ButtonClick -= new EventHandler(Editor_ButtonClick);
                                    _column.Editor.ButtonClick += new EventHandler(Editor_ButtonClick);
                                    _column.Editor.DoubleClick -= new EventHandler(Editor_ButtonClick);
                                    _column.Editor.DoubleClick += new EventHandler(Editor_ButtonClick);
                                    gridColStyle.Width = 100;
                                }
                            }
                            else if (r["FLD_TYPE"].ToString() == "F")
                            {
                                if (gridColStyle is CGridTextBox4ButtonColumn)
                                {
                                    CGridTextBox4ButtonColumn _column = gridColStyle as CGridTextBox4ButtonColumn;
                                    _column.TextBoxReadOnly = true;
                                    _column.Editor.Tag = r["TABLE_NAME"].ToString().Substring(0, r["TABLE_NAME"].ToString().LastIndexOf("_Z")) + "|" + r["FLD_NAME"].ToString();
                                    // The menu is built only once per editor. Items 0 to 3 are
                                    // upload, download, show and delete, and each item's Tag
                                    // points to the editor so its click handler knows which cell
                                    // it serves.
                                    if (_column.Editor.PopupMenu == null)
                                    {
                                        _column.Editor.PopupMenu = new CContextMenu();
                                        _column.Editor.PopupMenu.MenuItems.Add(0, new MenuItem(ResourceHelper.ResourceManager["COMMON.BUTTON.UPLOAD"]));
                                        _column.Editor.PopupMenu.MenuItems.Add(1, new MenuItem(ResourceHelper.ResourceManager["COMMON.FILE.DOWNLOAD"]));
                                        _column.Editor.PopupMenu.MenuItems.Add(2, new MenuItem(ResourceHelper.ResourceManager["COMMON.BUTTON.SHOW"]));
                                        _column.Editor.PopupMenu.MenuItems.Add(3, new MenuItem(ResourceHelper.ResourceManager["COMMON.BUTTON.DELETE"]));
                                        _column.Editor.PopupMenu.MenuItems[0].Click += new EventHandler(FileMenuItems0_Click);
                                        _column.Editor.PopupMenu.MenuItems[1].Click += new EventHandler(FileMenuItems1_Click);
                                        _column.Editor.PopupMenu.MenuItems[2].Click += new EventHandler(FileMenuItems2_Click);
                                        _column.Editor.PopupMenu.MenuItems[3].Click += new EventHandler(FileMenuItems3_Click);
                                        _column.Editor.PopupMenu.MenuItems[0].Tag = _column.Editor;
                                        _column.Editor.PopupMenu.MenuItems[1].Tag = _column.Editor;
                                        _column.Editor.PopupMenu.MenuItems[2].Tag = _column.Editor;
                                        _column.Editor.PopupMenu.MenuItems[3].Tag = _column.Editor;
                                    }
                                    gridColStyle.Width = 100;
                                }
                            }
                            else if (gridColStyle is CGridComboColumn)
                            {
                                CGridComboColumn _column = gridColStyle as CGridComboColumn;
                                string ctrlString = r["CTRL_XML"].ToString();
                                XmlDocument xmlDoc = new XmlDocument();
                                // CTRL_XML must parse as XML, otherwise LoadXml throws. The first
                                // "Atrributes" element found anywhere in the document supplies the
                                // settings.
                                xmlDoc.LoadXml(ctrlString);
                                XmlNode mainNode = xmlDoc.FirstChild;
                                string type = mainNode.Attributes["Type"].Value;
                                string valueList = "";
                                XmlNode attrsNode = mainNode.SelectSingleNode("//Atrributes");
                                foreach (XmlNode node in attrsNode.ChildNodes)
                                {
                                    string name = node.Attributes["Name"].Value;
                                    string value = node.Attributes["Value"].Value;
                                    // The Value of the child named "Collection" is the list of
                                    // choices. If several children carry that name, the last one
                                    // wins.
                                    if (name == "Collection")
                                    {
                                        valueList = value;
                                    }
                                }
                                DataTable _dt = new DataTable();
                                _dt.Columns.Add("ID", System.Type.GetType("System.String"));
                                _dt.Columns.Add("NAME", System.Type.GetType("System.String"));
                                // Normalizing CRLF to LF lets both line-ending styles split on
                                // '\n'. Blank lines are dropped, and each remaining line serves as
                                // both ID and NAME; for example, "A\r\nB\r\n" yields rows A and B.
                                valueList = valueList.Replace("\r\n", "\n");
                                foreach (string item in valueList.Split(new char[] { '\n' }))
                                {
                                    if (!String.IsNullOrEmpty(item))
                                    {
                                        _dt.Rows.Add(new object[] { item, item });
                                    }
                                }
                                _dt.AcceptChanges();
                                _dt.AcceptChanges();
                                // DropDownList limits input to the listed values, which are bound
                                // through the table's DefaultView.
                                _column.Editor.DropDownStyle = ComboBoxStyle.DropDownList;
                                _column.Editor.DataSource = _dt.DefaultView;
                                _column.Editor.DisplayMember = "NAME";
                                _column.Editor.ValueMember = "ID";
                                _column.Editor.Refresh();
                            }
                            else if (gridColStyle is CGridTextBox4ButtonColumn)
                            {
                                CGridTextBox4ButtonColumn _column = gridColStyle as CGridTextBox4ButtonColumn;
                                string ctrlString = r["CTRL_XML"].ToString();
                                XmlDocument xmlDoc = new XmlDocument();
                                xmlDoc.LoadXml(ctrlString);
                                XmlNode mainNode = xmlDoc.FirstChild;
                                XmlNode attrsNode = mainNode.SelectSingleNode("//Atrributes");
                                // The editor's Tag points back to its column before
                                // GetTextBox4ButtonProperty applies the XML attributes.
                                // Autocomplete is set up only when the parent form is not an
                                // IDefineField.
                                _column.Editor.Tag = _column;
                                GetTextBox4ButtonProperty(_column.Editor, attrsNode);
                                if (!(_parent is Priratec.Interface.IDefineField))
                                {
                                    _column.Editor.SetupAutoComplete(0, null);
                                }
                                _column.Editor.AutoValidate = true;                                
                            }
                            else if (gridColStyle is CGridTextBoxColumn)
                            {
                                if (r["FLD_TYPE"].ToString() == "M")
                                {
                                    (gridColStyle as CGridTextBoxColumn).Editor.UseMultilineForm = true;
                                }                            
                            }
                            // FLD_READONLY "T" locks the column after any type-specific editor
                            // setup.
                            if (r["FLD_READONLY"].ToString() == "T")
                            {
                                gridColStyle.ReadOnly = true;
                            }
                        }
                    }
                }
                // When the company runs in GLASSES industry mode, extra column formatting is
                // applied. This happens only when definition rows were available.
                if (CompHelper.Information.DRP_Prop["POS_INDUSTRY_MODE"].ToString() == "GLASSES")
                {
                    CommonHelper.FormatColumnGlassesForDG(dataGrid);
                }     
            }
            DataRow[] fieldRows = null;
            if (tag != null)
            {
                fieldRows = tag[1];
            }
            if (fieldRows == null && _fieldDataSet != null)
            {
                // Fallback: TF_FLD rows that have a remark caption or CHK_READONLY 'T'.
                fieldRows = _fieldDataSet.Tables["TF_FLD"].Select("ISNULL(" + _remField + ",'')<>'' OR ISNULL(CHK_READONLY,'')='T'");
            }
            if (fieldRows != null)
            {
                foreach (DataRow r in fieldRows)
                {
                    if (!string.IsNullOrEmpty(r[_remField].ToString()) && r["TABLE_NAME"].ToString() == dataGrid.TableID && dataGrid.DBGridTableStyle.GridColumnStyles.Contains(r["FLD_NAME"].ToString()))
                    {
                        // The change handler is detached while the caption is set and then
                        // reattached. The handler therefore does not run for this assignment, but
                        // it still restores the remark if anything else changes the header later.
                        dataGrid.DBGridTableStyle.GridColumnStyles[r["FLD_NAME"].ToString()].HeaderTextChanged -= new EventHandler(GridColumnStyles_HeaderTextChanged);
                        dataGrid.DBGridTableStyle.GridColumnStyles[r["FLD_NAME"].ToString()].HeaderText = r[_remField].ToString();
                        dataGrid.DBGridTableStyle.GridColumnStyles[r["FLD_NAME"].ToString()].HeaderTextChanged += new EventHandler(GridColumnStyles_HeaderTextChanged);
                    }
                    // TF_FLD read-only flags apply only to columns of this grid's own table that
                    // exist in its style.
                    if (r["CHK_READONLY"].ToString() == "T" && r["TABLE_NAME"].ToString() == dataGrid.TableID && dataGrid.DBGridTableStyle.GridColumnStyles.Contains(r["FLD_NAME"].ToString()))
                    {
                        dataGrid.DBGridTableStyle.GridColumnStyles[r["FLD_NAME"].ToString()].ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps TF_FLD captions in place. When a column header changes, it looks up the TF_FLD row
        /// by the table style's MappingName and the column's MappingName, and writes the remark
        /// back when one exists.
        /// </summary>
        private void GridColumnStyles_HeaderTextChanged(object sender, EventArgs e)
        {
            string mappingName = (sender as DataGridColumnStyle).MappingName;
            string tableName = (sender as DataGridColumnStyle).DataGridTableStyle.MappingName;
            if (_fieldDataSet != null)
            {
                DataRow[] rows = _fieldDataSet.Tables["TF_FLD"].Select("TABLE_NAME='" + tableName + "' AND FLD_NAME='" + mappingName + "'");
                if (rows.Length > 0 && !string.IsNullOrEmpty(rows[0][_remField].ToString()))
                {
                    (sender as DataGridColumnStyle).HeaderText = rows[0][_remField].ToString();
                }
            }
        }

        void Editor_ButtonClick(object sender, EventArgs e)
        {
            // Image-field clicks and double-clicks reuse the common _button_Click handling.
            _button_Click(sender, e);
        }
        #region Function

        /// <summary>
        /// 初始化自訂欄位
        /// </summary>
        private void InitializeDefine(string pgm)
        {
            #region 建立容器

            DataTable dtMF_DEF = _defineDataSet.Tables["MF_DEF"];
            DataTable dtTF_DEF = _defineDataSet.Tables["TF_DEF"];


            // Nothing is built unless both MF_DEF and TF_DEF have rows.
            if (dtMF_DEF.Rows.Count > 0 && dtTF_DEF.Rows.Count > 0)
            {
                // Fields per row default to 3. COL_COUNT applies to the main header section and
                // COL_COUNT1 to the bottom section, and both are read from the first MF_DEF row
                // whatever program is given.
                decimal row1Count = 3;
                if (!string.IsNullOrEmpty(dtMF_DEF.Rows[0]["COL_COUNT"].ToString()))
                {
                    row1Count = Convert.ToDecimal(dtMF_DEF.Rows[0]["COL_COUNT"]);
                }
                decimal row2Count = 3;
                if (!string.IsNullOrEmpty(dtMF_DEF.Rows[0]["COL_COUNT1"].ToString()))
                {
                    row2Count = Convert.ToDecimal(dtMF_DEF.Rows[0]["COL_COUNT1"]);
                }

                // With a program name, DEF_NO comes from the MF_DEF row whose PGM matches. If none
                // matches, defNo stays empty and the later selects match only rows with an empty
                // DEF_NO. Without a program name, the first MF_DEF row is used.
                string defNo = "";
                if (!string.IsNullOrEmpty(pgm))
                {
                    DataRow[] pgmRow = dtMF_DEF.Select("PGM='" + pgm + "'");
                    if (pgmRow.Length > 0)
                    {
                        defNo = pgmRow[0]["DEF_NO"].ToString();
                    }
                }
                else
                {
                    defNo = dtMF_DEF.Rows[0]["DEF_NO"].ToString();
                }

                // With SYS_Unicode on a CDetailBaseForm, four named fields are marked STOP_ID 'T'
                // in memory. Every later select and grid step then treats them as stopped.
                if (CompHelper.Information.SYS_Unicode && _parent is CDetailBaseForm)
                { DataRow[] rs = dtTF_DEF.Select("FLD_NAME IN('NCHAR_PRD_NAME','NCHAR_CUS_NAME','NCHAR_SAL_NAME','NCHAR_YG_NAME')"); if (rs.Length > 0) { foreach (DataRow r in rs) { r["STOP_ID"] = "T"; } } }
                #region 表頭欄位

                List<DataRow[]> list = new List<DataRow[]>();
                // Two header groups ordered by FLD_INDEX: fields in the main area (BOTTOM_ID not
                // 'T') and fields in the bottom area. Both exclude tab-page fields and rows
                // without CTRL_XML.
                list.Add(dtTF_DEF.Select("DEF_NO='" + defNo + "' AND ISNULL(STOP_ID,'')<>'T' AND FLD_FLAG='1' AND ISNULL(TAB_ID,'F')<>'T' AND ISNULL(BOTTOM_ID,'')<>'T' AND CTRL_XML IS NOT NULL", "FLD_INDEX")); //表頭 表格欄位
                list.Add(dtTF_DEF.Select("DEF_NO='" + defNo + "' AND ISNULL(STOP_ID,'')<>'T' AND FLD_FLAG='1' AND ISNULL(TAB_ID,'F')<>'T' AND ISNULL(BOTTOM_ID,'') ='T' AND CTRL_XML IS NOT NULL", "FLD_INDEX")); //表頭 表尾欄位
                foreach (DataRow[] rows in list)
                {
                    if (rows.Length > 0)
                    {
                        // The group's first row decides whether its fields go into the bottom
                        // container or the main container.
                        Control mdIC = rows[0]["BOTTOM_ID"].ToString() == "T" ? _bottomContainer : _container;

                        TableLayoutPanel tlp = GetTableLayoutPanel(mdIC);
                        if (tlp != null)
                        {
                            Control extC = null;
                            int hdh = 0;
                            #region 表頭 - 自訂欄位之TableLayoutPanel高度裁減為3行
                            // On detail forms, or on a CHBKEY screen without a body table,
                            // AutoSize rows of the layout panel that hold no control shrink to
                            // height 1. hdh records how much height this frees.
                            if ((_parent is CDetailBaseForm) || (_keyCtrl is CHBKEY && string.IsNullOrEmpty(_bodyTableName)))
                            {
                                int tlpHeight0 = tlp.Height;
                                #region 計算最後一行
                                // Collects every row index a control occupies, including spanned
                                // rows. For example, a control at row 2 with RowSpan 2 adds rows 2
                                // and 3.
                                List<int> lastRowList = new List<int>();
                                foreach (Control ctrl in tlp.Controls)
                                {
                                    int row = tlp.GetRow(ctrl);
                                    int rowSpan = tlp.GetRowSpan(ctrl);
                                    if (!lastRowList.Contains(row))
                                    {
                                        lastRowList.Add(row);
                                    }
                                    if (rowSpan > 1)
                                    {
                                        for (int j = 1; j < rowSpan; j++)
                                        {
                                            int jj = row + j;
                                            if (!lastRowList.Contains(jj))
                                            {
                                                lastRowList.Add(jj);
                                            }
                                        }
                                    }
                                }
                                // AutoSize is turned off while the row heights are edited and back
                                // on afterwards, so the panel recomputes its height from the
                                // reduced rows.
                                tlp.Dock = DockStyle.Top;
                                tlp.AutoSize = false;
                                for (int i = 0; i <= tlp.RowCount - 1; i++)
                                {
                                    if (tlp.RowStyles[i].SizeType == SizeType.AutoSize)
                                    {
                                        if (!lastRowList.Contains(i))   //不管是在第3行或第3行以下都要，只有是最後一行要保留
                                        {
                                            tlp.RowStyles[i].Height = 1;
                                        }
                                    }
                                }
                                tlp.AutoSize = true;
                                #endregion
                                hdh = tlpHeight0 - tlp.Height;
                            }
                            else
                            {
                                // Otherwise the current height is frozen and the panel is docked
                                // to the top. At 120 DPI or more, 6 pixels are added.
                                int height = tlp.Height;
                                tlp.Dock = DockStyle.Top;
                                tlp.AutoSize = false;
                                tlp.Height = height;
                                if (ScareDpiHelp.ScaleDipPro >= 120.0f)
                                {
                                    tlp.Height += 6;
                                }
                            }
                            #endregion
                            // maxRowCount is the number of rows these fields need at the section's
                            // column count.
                            int maxRowCount = GetRowCount(rows, Convert.ToInt16(rows[0]["BOTTOM_ID"].ToString() == "T" ? row2Count : row1Count));
                            int unusedHeight = 0;   //表示應該以TableLayoutPanel3行的固定高度均分自訂欄位數量，再預留空置欄位的高度於TableLayoutPanel上方
                            // Rows beyond two are added to hdh. For example, 5 rows give
                            // unusedHeight 3, so hdh grows by 3.
                            if (maxRowCount > 2)
                            {
                                unusedHeight = maxRowCount;
                                unusedHeight -= 2;
                            }
                            hdh += unusedHeight;
                            #region 延展表頭的Height高度能容納自訂欄位數量
                            // The outer container grows by maxRowCount × ROW_HEIGHT − hdh when
                            // that is positive. For example, 4 rows with hdh 12 grow it by 4 ×
                            // ROW_HEIGHT − 12, plus 6 at 120 DPI or more.
                            if (maxRowCount * ROW_HEIGHT - hdh > 0)
                            {
                                Control lastContainer = GetContainerParent(mdIC);
                                lastContainer.Height += (maxRowCount * ROW_HEIGHT) - hdh;
                                if (ScareDpiHelp.ScaleDipPro >= 120.0f)
                                {
                                    lastContainer.Height += 6;
                                }
                            }
                            #endregion
                            bool added = false;
                            // On a header-only screen with a CHBKEY or no key control, the define
                            // panel is docked to the top. The layout panel is removed and re-added
                            // inside a wrapper panel added after it, which changes their docking
                            // order.
                            if (_keyCtrl is CHBKEY || _keyCtrl == null)
                            {
                                if (string.IsNullOrEmpty(_bodyTableName))
                                {
                                    extC = new CPanel();
                                    extC.Height = maxRowCount * ROW_HEIGHT - unusedHeight;
                                    extC.Dock = DockStyle.Top;
                                    mdIC.Controls.Add(extC);
                                    mdIC.Controls.Remove(tlp);

                                    CPanel tempC = new CPanel();    //自訂欄位與TableLayoutPanel交換位置
                                    tempC.Height = tlp.Height;
                                    tempC.Dock = DockStyle.Top;
                                    tempC.Controls.Add(tlp);
                                    mdIC.Controls.Add(tempC);
                                    added = true; //已加入就跳過
                                }
                            }
                            // In other cases the define panel docks at the bottom. The exception
                            // is the CUST program on a detail form, where it docks at the top and
                            // is brought in front of the layout panel.
                            if (!added)
                            {
                                extC = new CPanel();
                                extC.Height = maxRowCount * ROW_HEIGHT - unusedHeight;
                                mdIC.Controls.Add(extC);
                                if (_parent is CDetailBaseForm && _pgm == "CUST")
                                {
                                    extC.Dock = DockStyle.Top;
                                    tlp.SendToBack();
                                    extC.BringToFront();
                                }
                                else
                                {
                                    extC.Dock = DockStyle.Bottom;
                                }
                            }
                            if (extC != null)
                            {
                                // The panel is filled with the group's controls and recorded in
                                // _listDefineContaner, so refresh can later move it to the end of
                                // the tab order.
                                CreateDefineControls(extC, rows[0]["BOTTOM_ID"].ToString() == "T" ? row2Count : row1Count, rows);
                                _listDefineContaner.Add(extC);
                            }
                        }
                    }
                }
                #endregion

                #region 表頭 - 自訂分頁欄位

                Control extTabC = null;

                // Header fields flagged for a separate tab page, ordered by FLD_INDEX.
                DataRow[] rows2 = dtTF_DEF.Select("DEF_NO='" + defNo + "' AND FLD_FLAG='1' AND ISNULL(STOP_ID,'')<>'T' AND ISNULL(TAB_ID,'F')='T'  AND CTRL_XML IS NOT NULL", "FLD_INDEX");
                if (rows2.Length > 0 && extTabC == null)
                {
                    // If the container already holds a tab control, a define page is appended to
                    // it. Otherwise a new two-page tab control is built: the container's existing
                    // children move to the first page and the define fields go on the second.
                    CTabControl tabControl = GetTagControl(_container);
                    if (tabControl != null)
                    {
                        TabPage tabPage = new TabPage();
                        tabPage.Name = "DefineFieldPage";
                        tabPage.Text = ResourceHelper.ResourceManager["SYS.DEFINE_FLD.DEF_FLD"];
                        tabPage.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
                        CPanel tabPanel = new CPanel();
                        tabPanel.Name = "DefineFieldPanel";
                        tabPanel.Dock = DockStyle.Fill;
                        tabPage.Controls.Add(tabPanel);
                        tabControl.TabPages.Add(tabPage);
                        extTabC = tabPanel;
                    }
                    else
                    {
                        Control tabC = _container;
                        tabControl = new CTabControl();
                        tabControl.Name = "DefineFieldTab";
                        tabControl.Dock = DockStyle.Fill;
                        //---分頁1---
                        TabPage tabPage = new TabPage();
                        tabPage.Name = "DefineFieldPage0";
                        tabPage.Text = ResourceHelper.ResourceManager["SYS.DEFINE_FLD.BILL_DATA"];
                        tabPage.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
                        CPanel tabPanel = new CPanel();
                        tabPanel.Name = "DefineFieldPanel0";
                        tabPanel.Dock = DockStyle.Fill;
                        tabPage.Controls.Add(tabPanel);
                        tabControl.TabPages.Add(tabPage);
                        //---分頁2---
                        tabPage = new TabPage();
                        tabPage.Name = "DefineFieldPage1";
                        tabPage.Text = ResourceHelper.ResourceManager["SYS.DEFINE_FLD.DEF_FLD"];
                        tabPage.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
                        CPanel tabPanel2 = new CPanel();
                        tabPanel2.Name = "DefineFieldPanel1";
                        tabPanel2.Dock = DockStyle.Fill;
                        tabPage.Controls.Add(tabPanel2);
                        tabControl.TabPages.Add(tabPage);
                        //--- 搬移欄位於第一分頁 ---
                        List<Control> controls = new List<Control>();
                        // When the container fills a CPanel parent, that parent is the one that
                        // gets rewrapped.
                        if (tabC.Dock == DockStyle.Fill && tabC.Parent is CPanel)
                        {
                            tabC = tabC.Parent;
                        }
                        foreach (Control ctrl in tabC.Controls)
                        {
                            controls.Add(ctrl);
                        }
                        // The children are copied to a list before Clear, because the collection
                        // cannot be changed while it is being enumerated. The height then grows by
                        // ROW_HEIGHT plus 10 to make room for the tab headers.
                        tabC.Controls.Clear();
                        tabC.Height += ROW_HEIGHT;   //寬高調整
                        tabC.Controls.Add(tabControl);
                        tabC.Height += 10;         //寬高調整
                        foreach (Control ctrl in controls)
                        {
                            tabPanel.Controls.Add(ctrl);
                        }
                        extTabC = tabPanel2;
                    }
                }

                if (extTabC != null && rows2.Length > 0)
                {
                    CreateDefineControls(extTabC, row1Count, rows2);
                }
                // Chooses which fields the grids receive: "2" (body fields) when a body table
                // exists, and "1" on a one-table screen. Otherwise the flag stays empty and
                // matches only rows whose FLD_FLAG is an empty string.
                string fldFlag = "";
                if (!string.IsNullOrEmpty(_bodyTableName))
                {
                    fldFlag = "2";
                }
                else if (_parent is CDetailBaseForm || _keyCtrl is CDBKEY)   // a one-table grid screen: its header fields are grid columns
                {
                    fldFlag = "1";
                }
                foreach (CDataGrid dataGrid in _listGrid)
                {
                    string display = dataGrid.DisplayFields;
                    // This select does not filter by DEF_NO, so fields with the chosen flag from
                    // every definition are applied to each grid.
                    foreach (DataRow r in dtTF_DEF.Select("FLD_FLAG='" + fldFlag + "'", "FLD_INDEX"))
                    {
                        if (r["STOP_ID"].ToString() == "T")
                        {
                            // The field lists are newline-separated, so each field name is
                            // appended after a "\n".
                            dataGrid.HideFields = dataGrid.HideFields + "\n" + r["FLD_NAME"].ToString();
                        }
                        else
                        {
                            // Image and file fields hide their raw column and show the prefixed
                            // derived column instead. A field is added to DisplayFields only when
                            // the grid already had a non-empty display list, so an empty list
                            // stays empty.
                            dataGrid.StyleFields = dataGrid.StyleFields + "\n" + GetDefineControlStyleField(r);
                            if (r["FLD_TYPE"].ToString() == "G")
                            {
                                if (!string.IsNullOrEmpty(display))
                                {
                                    dataGrid.DisplayFields = dataGrid.DisplayFields + "\n" + "IMAGE__" + r["FLD_NAME"].ToString();
                                }
                                dataGrid.HideFields = dataGrid.HideFields + "\n" + r["FLD_NAME"].ToString();
                            }
                            else if (r["FLD_TYPE"].ToString() == "F")
                            {
                                if (!string.IsNullOrEmpty(display))
                                {
                                    dataGrid.DisplayFields = dataGrid.DisplayFields + "\n" + "FILE__" + r["FLD_NAME"].ToString();
                                }
                                dataGrid.HideFields = dataGrid.HideFields + "\n" + r["FLD_NAME"].ToString();
                            }
                            else if (!string.IsNullOrEmpty(display))
                            {
                                dataGrid.DisplayFields = dataGrid.DisplayFields + "\n" + r["FLD_NAME"].ToString();
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
}
