/*
 * Builds the field descriptors that let a form's layout be customised, creates the controls and
 * data columns for user-defined fields, and checks required user-defined fields before saving.
 * LookUpFieldInfo walks the control tree recursively and appends header entries to
 * _headerFieldInfo, while LookUpFieldInfoWithGrid appends one body entry per grid column to
 * _bodyFieldInfo. Both read the TF_FLD table in _fieldDataSet for stored order and stop flags, and
 * both draw group ids and flags from the shared counters _groupId and _fldFlag. Controls produced
 * by GetDefineControl are named with the "DefineField" prefix, which is how LookUpFieldInfo
 * recognises them and leaves them out. The file-menu handlers find their text box through the menu
 * item's Tag, which GetDefineControl sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Priratec.Common.CommonVar;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public sealed partial class DefineSetup : System.ComponentModel.Component
    {
        /// <summary>
        /// Returns false and shows one message box for the first required user-defined field left
        /// empty in a new or edited row, and returns true otherwise. Required fields are the TF_FLD
        /// rows whose FLD_NOTNULL is 'T' and whose STOP_ID is not 'T'.
        /// </summary>
        public bool CheckNullDataNoKey(PriratecDataSet pDs, string pHdTableName, string pBodyTableName)
        {
            //卡控表头脚位自定义栏位必填字段
            DataTable hdDefineTable = _fieldDataSet.Tables["MF_FLD"];
            DataTable bdDefineTable = _fieldDataSet.Tables["TF_FLD"];
            string tableName = "";
            // The whole check depends on MF_FLD having at least one row, even though the loop
            // reads TF_FLD. When MF_FLD is empty the method returns true without looking at the
            // data.
            if (hdDefineTable.Rows.Count > 0)
            {
                // ISNULL turns null flags into '', so a field with no FLD_NOTNULL value is not
                // required, and one with no STOP_ID value is treated as active.
                foreach (DataRow dr in bdDefineTable.Select("ISNULL(FLD_NOTNULL,'')='T' AND ISNULL(STOP_ID,'')<>'T'"))
                {
                    // FLD_FLAG "1" checks the header table and any other flag checks the body
                    // table. For example, flag "2" with an empty pBodyTableName falls back to the
                    // header table on the next line.
                    tableName = (dr["FLD_FLAG"].ToString() == "1" ? pHdTableName : pBodyTableName);
                    if (string.IsNullOrEmpty(tableName)) tableName = pHdTableName;
                    FieldInfo findedFieldInfo = null;
                    // The matching field info is used only to label the message below. A null
                    // result is allowed and leads to the raw field name being shown.
                    if (dr["FLD_FLAG"].ToString() == "1")
                    {
                        findedFieldInfo = _headerFieldInfo.Find(_field => _field.CheckFieldName(dr["FLD_NAME"].ToString()));
                    }
                    else
                    {
                        findedFieldInfo = _bodyFieldInfo.Find(_field => _field.CheckTableFieldName(dr["TABLE_NAME"].ToString(), dr["FLD_NAME"].ToString()));
                    }
                    // Select() with no filter returns the table's current rows, so deleted rows
                    // are not visited. The state test then skips unchanged rows, which leaves
                    // added and modified rows to be checked.
                    foreach (DataRow tableRow in pDs.Tables[tableName].Select())
                    {
                        if (tableRow.RowState != DataRowState.Unchanged
                            && tableRow.RowState != DataRowState.Detached
                            && string.IsNullOrEmpty(tableRow[dr["FLD_NAME"].ToString()].ToString()))
                        {
                            // The caption is chosen in order: the remark column, then the field
                            // info's original text, then the bare FLD_NAME, each wrapped in
                            // brackets ahead of the localized alert text.
                            string msg = "";
                            if (!string.IsNullOrEmpty(dr[_remField].ToString()))
                                msg = "[" + dr[_remField].ToString() + "]" + ResourceHelper.ResourceManager["SYS.ALTNEWAlert.NOTNONE"];
                            else if (findedFieldInfo != null && !string.IsNullOrEmpty(findedFieldInfo.FieldOriginalText))
                                msg = "[" + findedFieldInfo.FieldOriginalText + "]" + ResourceHelper.ResourceManager["SYS.ALTNEWAlert.NOTNONE"];
                            else
                                msg = "[" + dr["FLD_NAME"].ToString() + "]" + ResourceHelper.ResourceManager["SYS.ALTNEWAlert.NOTNONE"];
                            // Validation stops at the first missing value, so the user sees one
                            // message per save attempt.
                            CMessageBox.Show(msg);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 完善grid属性，将其的headertext等信息赋给field info
        /// </summary>
        /// <param name="cDataGrid"></param>
        private void LookUpFieldInfoWithGrid(CDataGrid cDataGrid)
        {
            // When there is no body table and the owner implements IDefineField, grid columns are
            // not registered at all.
            if (string.IsNullOrEmpty(_bodyTableName) && _parent is Priratec.Interface.IDefineField)
                return;
            // "2" is the flag used when the grid is already in _listGrid. Otherwise the grid takes
            // the next value of _fldFlag below.
            string fldFlag = "2";
            if (!_listGrid.Contains(cDataGrid))
            {
                // Flags 0 to 9 are written as digits and flags from 10 upward as letters. For
                // example, _fldFlag 12 gives index 2, which is "C", and every value of 35 or more
                // is clamped to "Z".
                if (_fldFlag > 9)
                {
                    string[] alphabet = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                    int alphabetIndex = _fldFlag - 10;
                    if (alphabetIndex > alphabet.Length - 1)
                        alphabetIndex = alphabet.Length - 1;
                    fldFlag = alphabet[alphabetIndex];
                }
                else
                    fldFlag = _fldFlag.ToString();
                // The counter advances once for each grid not found in _listGrid, so the order of
                // calls decides which flag a grid receives.
                _fldFlag++;
            }
            FieldInfo fieldInfo;
            for (int i = 0; i < cDataGrid.DBGridTableStyle.GridColumnStyles.Count; i++)
            {
                // Columns whose mapping name is listed in TF_DEF with FLD_FLAG '2' are skipped, so
                // they get no field info from this grid.
                if (_defineDataSet != null && _defineDataSet.Tables["TF_DEF"].Select("FLD_FLAG='2' AND FLD_NAME='" + cDataGrid.DBGridTableStyle.GridColumnStyles[i].MappingName + "'").Length > 0)
                    continue;
                // When _bodyFieldInfo already holds an entry that CheckTableFieldName accepts for
                // this grid's TableID and column, that entry is kept and nothing is added.
                fieldInfo = _bodyFieldInfo.Find(_field => _field.CheckTableFieldName(cDataGrid.TableID, cDataGrid.DBGridTableStyle.GridColumnStyles[i].MappingName));
                if (fieldInfo == null)
                {
                    fieldInfo = new FieldInfo();
                    fieldInfo.FieldFlag = fldFlag.ToString();
                    fieldInfo.FieldTableType = EFieldTableType.Body;
                    fieldInfo.FieldName = cDataGrid.DBGridTableStyle.GridColumnStyles[i].MappingName;
                    fieldInfo.FieldOriginalText = cDataGrid.DBGridTableStyle.GridColumnStyles[i].HeaderText;
                    // The original index is the 1-based column position, so the first grid column
                    // stores 1.
                    fieldInfo.FieldOriginaIndex = i + 1;
                    fieldInfo.TableName = cDataGrid.TableID;
                    fieldInfo.FieldControl = cDataGrid;
                    // Grid entries use the grid's TableID as both group name and group id, which
                    // gives each grid its own group.
                    fieldInfo.FieldGroupName = cDataGrid.TableID;
                    fieldInfo.FieldGroupId = cDataGrid.TableID;
                    _bodyFieldInfo.Add(fieldInfo);
                }
            }
        }
        /// <summary>
        /// Recognises the column patterns that LookUpFieldInfo treats as field layouts. It accepts
        /// 9 columns made of three absolute, absolute, percent triples, and 12 columns made of
        /// those three triples followed by three absolute columns.
        /// </summary>
        private bool CheckPanel(TableLayoutPanel _tableLayoutPanel)
        {
            if (_tableLayoutPanel.ColumnCount == 9
                 && _tableLayoutPanel.ColumnStyles[0].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[1].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[2].SizeType == SizeType.Percent
                 && _tableLayoutPanel.ColumnStyles[3].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[4].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[5].SizeType == SizeType.Percent
                 && _tableLayoutPanel.ColumnStyles[6].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[7].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[8].SizeType == SizeType.Percent)
                return true;
            else if (_tableLayoutPanel.ColumnCount == 12
                      && _tableLayoutPanel.ColumnStyles[0].SizeType == SizeType.Absolute
                      && _tableLayoutPanel.ColumnStyles[1].SizeType == SizeType.Absolute
                      && _tableLayoutPanel.ColumnStyles[2].SizeType == SizeType.Percent
                      && _tableLayoutPanel.ColumnStyles[3].SizeType == SizeType.Absolute
                      && _tableLayoutPanel.ColumnStyles[4].SizeType == SizeType.Absolute
                      && _tableLayoutPanel.ColumnStyles[5].SizeType == SizeType.Percent
                      && _tableLayoutPanel.ColumnStyles[6].SizeType == SizeType.Absolute
                      && _tableLayoutPanel.ColumnStyles[7].SizeType == SizeType.Absolute
                      && _tableLayoutPanel.ColumnStyles[8].SizeType == SizeType.Percent
                      && _tableLayoutPanel.ColumnStyles[9].SizeType == SizeType.Absolute
                      && _tableLayoutPanel.ColumnStyles[10].SizeType == SizeType.Absolute
                      && _tableLayoutPanel.ColumnStyles[11].SizeType == SizeType.Absolute)
                return true;
            // The 15-column pattern is five absolute, absolute, percent triples. It counts only
            // when a key control exists and the panel's Tag is not "SKIP_LAYOUT".
            if (_tableLayoutPanel.ColumnCount == 15
                 && _tableLayoutPanel.ColumnStyles[0].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[1].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[2].SizeType == SizeType.Percent
                 && _tableLayoutPanel.ColumnStyles[3].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[4].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[5].SizeType == SizeType.Percent
                 && _tableLayoutPanel.ColumnStyles[6].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[7].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[8].SizeType == SizeType.Percent
                 && _tableLayoutPanel.ColumnStyles[9].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[10].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[11].SizeType == SizeType.Percent
                 && _tableLayoutPanel.ColumnStyles[12].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[13].SizeType == SizeType.Absolute
                 && _tableLayoutPanel.ColumnStyles[14].SizeType == SizeType.Percent
                 && _keyCtrl != null && Convert.ToString(_tableLayoutPanel.Tag) != "SKIP_LAYOUT")
                return true;
            // Any other column count or style sequence is rejected, so nested panels inside such a
            // panel are not tagged INSIDE_TAB by the caller.
            return false;
        }
        /// <summary>
        /// 完善field info
        /// </summary>
        /// <param name="parent"></param>
        private void LookUpFieldInfo(Control parent)
        {
            // A tab page gets a header entry with an empty flag. Because a TabPage is not a
            // TableLayoutPanel, execution then also reaches the else branch and recurses into the
            // page's children.
            if (parent is TabPage)
            {
                FieldInfo fieldInfo;
                fieldInfo = new FieldInfo();
                fieldInfo.FieldName = parent.Name;
                fieldInfo.FieldControl = parent;
                fieldInfo.FieldFlag = "";
                fieldInfo.FieldOriginalText = parent.Text;
                // Only the first TF_FLD row with an empty FLD_FLAG and a matching name is read,
                // and it is used only for the stop flag.
                DataRow[] drs = _fieldDataSet.Tables["TF_FLD"].Select("FLD_FLAG='' AND FLD_NAME='" + fieldInfo.FieldName + "'");
                if (drs.Length > 0)
                {
                    if (drs[0]["STOP_ID"].ToString() == "T")
                    {
                        fieldInfo.StopId = true;
                    }
                }
                _headerFieldInfo.Add(fieldInfo);
            }
            if (parent is TableLayoutPanel)
            {
                TableLayoutPanel _tableLayoutPanel = (TableLayoutPanel)parent;
                // Each panel is processed once. A panel that is already in the list returns at
                // once, which keeps repeated or overlapping recursion from adding duplicate
                // entries.
                if (!_listTableLayoutPanel.Contains(_tableLayoutPanel))
                    _listTableLayoutPanel.Add(_tableLayoutPanel);
                else
                    return;
                int _groupId = 0;
                // A panel placed directly on _container is always group 1. Any other panel takes
                // the current class counter and then advances it; for example, a counter of 3
                // gives this panel 3 and leaves 4. The local variable shadows the field, so
                // this._groupId means the counter.
                if (_tableLayoutPanel.Parent == _container)
                    _groupId = 1;
                else
                    _groupId = this._groupId++;
                // Numbering restarts at 1 for each panel and advances only when an entry is
                // actually added.
                int _fieldIndex = 1;
                for (int row = 0; row < _tableLayoutPanel.RowCount; row++)
                {
                    for (int col = 0; col < _tableLayoutPanel.ColumnCount; col++)
                    {
                        Control childControl = _tableLayoutPanel.GetControlFromPosition(col, row);
                        // GetControlFromPosition returns a control spanning several rows for each
                        // row it covers. The position check keeps such a control to its top row.
                        if (childControl == null || _tableLayoutPanel.GetPositionFromControl(childControl).Row != row) continue; //跨行控件只在其首行取
                        // Date controls get an empty ContextMenu, which replaces whatever menu
                        // they had before.
                        if (childControl is DateTimePicker || childControl is CDateTimeTextBox)
                            childControl.ContextMenu = new ContextMenu();
                        if (childControl is TableLayoutPanel)
                        {
                            // A nested panel tagged CHILD_TAB is scanned as a separate panel, and
                            // the continue stops it from also being treated as a field here.
                            if (Convert.ToString(childControl.Tag) == "CHILD_TAB")
                            {
                                LookUpFieldInfo(childControl);
                                continue;
                            }
                            else if (CheckPanel(_tableLayoutPanel) || Convert.ToString(_tableLayoutPanel.Tag) == "INSIDE_TAB")
                            {
                                // In the other case the nested panel is tagged INSIDE_TAB before
                                // recursion, so its children follow the INSIDE_TAB rules for names
                                // and captions. With no continue, the nested panel itself still
                                // goes through the field checks below.
                                childControl.Tag = "INSIDE_TAB";
                                LookUpFieldInfo(childControl);
                            }
                        }
                        // A group box is scanned recursively and then also goes through the field
                        // checks below.
                        if (childControl is GroupBox)
                            LookUpFieldInfo(childControl);
                        Type childControlType = childControl.GetType();
                        // Controls whose names start with "DefineField" come from GetDefineControl
                        // and are not registered here.
                        if (!childControl.Name.StartsWith("DefineField")) //不是自定义栏位
                        {
                            string tableNameField = "";
                            // When there is no key control, or it is a CReportKEY, common input
                            // controls use their own Name as the field name and skip the binding
                            // lookup.
                            if (_keyCtrl is CReportKEY || _keyCtrl == null)
                            {
                                if (childControl is NumericUpDown || childControl is DateTimePicker || childControl is CDateTimeTextBox || childControl is CTextBox4Button || childControl is TextBox || childControl is Button || childControl is CheckBox || childControl is RadioButton)
                                {
                                    tableNameField = childControl.Name;
                                    goto END;
                                }
                            }
                            // These are exact type comparisons, so a subclass of one of these
                            // types does not match its branch and falls to the later checks.
                            if (childControlType == typeof(CComboBox))
                            {
                                CComboBox _cComboBox = childControl as CComboBox;
                                tableNameField = _cComboBox.DataMember;
                            }
                            else if (childControlType == typeof(CNumericUpDown))
                            {
                                CNumericUpDown _cNumericUpDown = childControl as CNumericUpDown;
                                tableNameField = _cNumericUpDown.DataMember;
                            }
                            else if (childControlType == typeof(CDateTimePicker))
                            {
                                CDateTimePicker _cDateTimePicker = childControl as CDateTimePicker;
                                tableNameField = _cDateTimePicker.DataMember;
                            }
                            else if (childControlType == typeof(CDateTimeTextBox))
                            {
                                CDateTimeTextBox _cDateTimeTextBox = childControl as CDateTimeTextBox;
                                tableNameField = _cDateTimeTextBox.DataMember;
                            }
                            else if (childControlType == typeof(CLabel))
                            {
                                CLabel _cLabel = childControl as CLabel;
                                // A label counts as a field only when its Tag is "DF", in which
                                // case it is named after the header table and the label's Name.
                                if (Convert.ToString(_cLabel.Tag) == "DF")
                                    tableNameField = _headTableName + "." + childControl.Name;
                            }
                            else if (childControlType == typeof(CTextBox4Button))
                            {
                                CTextBox4Button _cTextBox4Button = childControl as CTextBox4Button;
                                tableNameField = _cTextBox4Button.DataMember;
                            }
                            else if (childControlType == typeof(CTextBox))
                            {
                                CTextBox _cTextBox = childControl as CTextBox;
                                tableNameField = _cTextBox.DataMember;
                            }
                            else if (childControlType == typeof(CCheckBox))
                            {
                                CCheckBox _cCheckBox = childControl as CCheckBox;
                                tableNameField = _cCheckBox.DataMember;
                                // An unbound check box inside an INSIDE_TAB panel falls back to
                                // the header table and its own Name.
                                if (string.IsNullOrEmpty(tableNameField) && Convert.ToString(_tableLayoutPanel.Tag) == "INSIDE_TAB")
                                    tableNameField = _headTableName + "." + childControl.Name;
                            }
                            else if (childControlType == typeof(CCheckedListBox))
                            {
                                CCheckedListBox _cCheckedListBox = childControl as CCheckedListBox;
                                tableNameField = _cCheckedListBox.DataMember;
                            }
                            else if (childControlType == typeof(CPictureBox))
                            {
                                CPictureBox _cPictureBox = childControl as CPictureBox;
                                tableNameField = _cPictureBox.DataMember;
                            }
                            else if (childControlType != typeof(CAuditPicture))
                            {
                                // A CButtonXP inside an INSIDE_TAB panel, or in a panel whose
                                // parent is a ButtonPanel, is registered under its own Name. The
                                // jump to END bypasses the remaining type checks.
                                if (childControlType == typeof(CButtonXP))
                                {
                                    if (Convert.ToString(_tableLayoutPanel.Tag) == "INSIDE_TAB" ||
                                        _tableLayoutPanel.Parent is ButtonPanel)
                                    {
                                        tableNameField = _headTableName + "." + childControl.Name;
                                        goto END;
                                    }
                                }
                                // A FlowLayoutPanel in column 6 becomes a group of its own. Each
                                // Button child gets an entry with a fresh group id from the
                                // counter and a 1-based index within that group, and children that
                                // are not buttons are ignored.
                                if (childControlType == typeof(FlowLayoutPanel) && _tableLayoutPanel.GetColumn(childControl) == 6) //流通道
                                {
                                    int childGroupId = this._groupId++;
                                    int _childGroupFieldIndex = 1;
                                    FieldInfo childFieldInfo;
                                    foreach (Control childButton in (childControl as FlowLayoutPanel).Controls)
                                    {
                                        if (childButton is Button)
                                        {
                                            childFieldInfo = new FieldInfo();
                                            childFieldInfo.FieldGroupId = childGroupId.ToString();
                                            childFieldInfo.FieldGroupName = childControl.Name;
                                            childFieldInfo.TableName = _headTableName;
                                            childFieldInfo.FieldName = childButton.Name;
                                            childFieldInfo.FieldControl = childButton;
                                            childFieldInfo.FieldTableType = EFieldTableType.Head;
                                            childFieldInfo.FieldControlColSpan = 1;
                                            childFieldInfo.FieldControlRowSpan = 1;
                                            childFieldInfo.FieldOriginaIndex = _childGroupFieldIndex++;
                                            // TF_FLD rows with FLD_FLAG '1' supply the stored
                                            // order (FLD_INDEX) and the stop flag for the header
                                            // field with the same name. Only the first matching
                                            // row is used.
                                            DataRow[] drs = _fieldDataSet.Tables["TF_FLD"].Select("FLD_FLAG='1' AND FLD_NAME='" + childFieldInfo.FieldName + "'");
                                            if (drs.Length > 0)
                                            {
                                                if (!String.IsNullOrEmpty(drs[0]["FLD_INDEX"].ToString()))
                                                {
                                                    childFieldInfo.FieldIndex = Convert.ToInt32(drs[0]["FLD_INDEX"]);
                                                }
                                                childFieldInfo.StopId = drs[0]["STOP_ID"].ToString() == "T";
                                            }
                                            childFieldInfo.FieldOriginalText = childButton.Text;
                                            _headerFieldInfo.Add(childFieldInfo);
                                        }
                                    }
                                    // The flow panel itself is never registered. Only its buttons
                                    // are.
                                    continue;
                                }
                                else if (childControlType == typeof(FlowLayoutPanel) && childControl.Tag != null && childControl.Tag.ToString().StartsWith("FLD_NAME:")) //自行设定FieldName
                                {
                                    // A Tag of the form "FLD_NAME:X" names the field explicitly.
                                    // For example, "FLD_NAME:AMT" becomes the header table name
                                    // followed by ".AMT", because Split(':')[1] takes the text
                                    // after the first colon.
                                    tableNameField = _headTableName + "." + childControl.Tag.ToString().Split(':')[1];
                                }
                                else if (childControlType == typeof(CMCurID))
                                {
                                    CMCurID _cCMCurID = childControl as CMCurID;
                                    tableNameField = _cCMCurID.DataMember;
                                }
                                else if (CheckCurId(childControl))
                                {
                                    // Controls that CheckCurId accepts are bound to the header
                                    // table's CUR_ID column.
                                    tableNameField = _headTableName + ".CUR_ID";
                                }
                            }
                        // This is the fallback for controls that produced no name. A control that
                        // is not a label or button, sits on a panel wider than 6 columns, spans
                        // one row and is not tagged RELATIVE_CTRL is registered under its own
                        // Name.
                        END:
                            if (string.IsNullOrEmpty(tableNameField)) //tag = RELATIVE_CTRL or CLabel 就加入datamember
                            {
                                if (!(childControl is CLabel) && !(childControl is Button) &&
                                    _tableLayoutPanel.ColumnCount > 6 && _tableLayoutPanel.GetRowSpan(childControl) == 1 &&
                                    Convert.ToString(childControl.Tag) != "RELATIVE_CTRL")
                                    tableNameField = _headTableName + "." + childControl.Name;
                            }
                            if (!string.IsNullOrEmpty(tableNameField))
                            {
                                // Only bindings to the header table are accepted unless there is
                                // no key control or it is a CReportKEY. For example, with header
                                // table "HEAD", a binding to "OTHER.QTY" is dropped.
                                if (tableNameField.StartsWith(_headTableName + "." ) || _keyCtrl is CReportKEY || _keyCtrl == null)    //防止读入复合key的其他表名也存入
                                {
                                    FieldInfo fieldInfo = new FieldInfo();
                                    // This uses the local group id chosen for this panel, not the
                                    // class counter.
                                    fieldInfo.FieldGroupId = _groupId.ToString();
                                    fieldInfo.FieldGroupName = parent.Name;
                                    fieldInfo.TableName = _headTableName;
                                    // The field name is the last dot-separated segment, so
                                    // "HEAD.QTY" gives "QTY" and a bare control name stays
                                    // unchanged.
                                    fieldInfo.FieldName = tableNameField.Split('.')[tableNameField.Split('.').Length - 1];
                                    fieldInfo.FieldControl = childControl;
                                    fieldInfo.FieldTableType = EFieldTableType.Head;
                                    fieldInfo.FieldControlColSpan = _tableLayoutPanel.GetColumnSpan(fieldInfo.FieldControl);
                                    fieldInfo.FieldControlRowSpan = _tableLayoutPanel.GetRowSpan(fieldInfo.FieldControl);
                                    fieldInfo.FieldOriginaIndex = _fieldIndex++;
                                    DataRow[] drs = _fieldDataSet.Tables["TF_FLD"].Select("FLD_FLAG='1' AND FLD_NAME='" + fieldInfo.FieldName + "'");
                                    if (drs.Length > 0)
                                    {
                                        if (!String.IsNullOrEmpty(drs[0]["FLD_INDEX"].ToString()))
                                        {
                                            fieldInfo.FieldIndex = Convert.ToInt32(drs[0]["FLD_INDEX"]);
                                        }
                                        if (drs[0]["STOP_ID"].ToString() == "T")
                                        {
                                            fieldInfo.StopId = true;
                                        }
                                    }
                                    // A check box or XP button supplies its own text as the
                                    // caption. Other controls take the caption from a label in the
                                    // cell to their left, but only when that label has no
                                    // DataMember, and failing that from a button in that cell.
                                    if (childControl is CCheckBox || childControl is CButtonXP)
                                        fieldInfo.FieldOriginalText = childControl.Text;
                                    else if (Convert.ToString(_tableLayoutPanel.Tag) != "INSIDE_TAB" && col >= 1)
                                    {
                                        CLabel rowLabelControl = _tableLayoutPanel.GetControlFromPosition(col - 1, row) as CLabel;
                                        if (rowLabelControl != null && string.IsNullOrEmpty(rowLabelControl.DataMember))
                                        {
                                            fieldInfo.FieldOriginalText = rowLabelControl.Text;
                                            fieldInfo.FieldLabel = rowLabelControl;
                                        }
                                        if (fieldInfo.FieldLabel == null)
                                        {
                                            Button labelButton = _tableLayoutPanel.GetControlFromPosition(col - 1, row) as Button;
                                            if (labelButton != null)
                                            {
                                                fieldInfo.FieldOriginalText = labelButton.Text;
                                                fieldInfo.FieldLabel = labelButton;
                                            }
                                        }

                                    }
                                    if (Convert.ToString(_tableLayoutPanel.Tag) != "INSIDE_TAB")
                                    {
                                        // For fields in columns 1, 4, 7 and 10, a single-cell
                                        // control in the next column is tagged RELATIVE_CTRL and
                                        // attached to the field. The tag keeps that control from
                                        // becoming a separate field when the scan reaches its
                                        // cell, through the check at END.
                                        switch (col)
                                        {
                                            case 1:
                                            case 4:
                                            case 7:
                                            case 10:
                                                Control control = _tableLayoutPanel.GetControlFromPosition(col + 1, row);
                                                if (control != null && _tableLayoutPanel.GetColumnSpan(control) == 1 && _tableLayoutPanel.GetRowSpan(control) == 1)
                                                {
                                                    control.Tag = "RELATIVE_CTRL";
                                                    fieldInfo.RelationControls.Add(control);
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                        // A CHBKEY key control gives a resource-based caption when
                                        // none was found. Split('.')[1] is safe here because, with
                                        // a CHBKEY, the check above only lets through names that
                                        // start with the header table and a dot.
                                        if (string.IsNullOrEmpty(fieldInfo.FieldOriginalText) && _keyCtrl is CHBKEY)
                                        {
                                            fieldInfo.FieldOriginalText = ResourceHelper.ResourceManager[(_keyCtrl as CHBKEY).fResourceID + "." + tableNameField.Split('.')[1]];
                                        }
                                    }
                                    _headerFieldInfo.Add(fieldInfo);
                                    // The column index jumps past the cells a wide control covers.
                                    // For example, a control at column 1 spanning 3 columns sets
                                    // col to 3, and the loop then resumes at 4.
                                    if (fieldInfo.FieldControlColSpan > 1)
                                        col = col + fieldInfo.FieldControlColSpan - 1;
                                }
                            }                            
                        }
                    }
                }
            }
            else
            {
                Type t;
                // Other containers are searched child by child. Leaf controls, key controls,
                // CMImageShow, and types whose direct base is CDataGrid or CAssistantForm are not
                // entered.
                for (int i = 0; i < parent.Controls.Count; i++)
                {
                    t = parent.Controls[i].GetType();
                    if (t.BaseType != typeof(CDataGrid) && t.BaseType != typeof(CAssistantForm)
                        && t != typeof(CDBKEY) && t != typeof(CHBKEY) && t != typeof(CReportKEY) && t != typeof(CMImageShow) && parent.Controls[i].Controls.Count > 0)
                        LookUpFieldInfo(parent.Controls[i]);
                }
            }
        }
        /// <summary>
        /// 依栏位类型创建DataColumn
        /// </summary>
        /// <param name="fldName"></param>
        /// <param name="fldType"></param>
        /// <param name="fldLen"></param>
        /// <returns></returns>
        public DataColumn CreateDataColumn(string fldName, string fldType, string fldLen)
        {
            // Maps a one-letter field type code to a column type. Codes not listed, including "F",
            // return null, so callers must handle a missing column.
            DataColumn dataTableColumn = null;
            switch (fldType)
            {
                case "I":
                    dataTableColumn = new DataColumn(fldName, typeof(int));
                    break;
                case "A":
                    dataTableColumn = new DataColumn(fldName, typeof(string));
                    // fldLen must parse as an integer; for example, "20" gives a MaxLength of 20.
                    // The "L" code below is fixed at a length of 1.
                    dataTableColumn.MaxLength = Convert.ToInt32(fldLen);
                    break;
                case "#":
                    dataTableColumn = new DataColumn(fldName, typeof(double));
                    break;
                case "N":
                    dataTableColumn = new DataColumn(fldName, typeof(decimal));
                    break;
                case "D":
                    dataTableColumn = new DataColumn(fldName, typeof(DateTime));
                    break;
                case "L":
                    dataTableColumn = new DataColumn(fldName, typeof(string));
                    dataTableColumn.MaxLength = 1;
                    break;
                case "J":
                case "E":
                case "M":
                    dataTableColumn = new DataColumn(fldName, typeof(string));
                    break;
                case "G":
                    dataTableColumn = new DataColumn(fldName, typeof(byte[]));
                    break;
                default:
                    break;
            }
            return dataTableColumn;
        }
        /// <summary>
        /// Returns "NAME=code" for the control type held in CTRL_XML, or an empty string for any
        /// other type. For example, a ComboBox field COLOR gives "COLOR=C", and an Image field
        /// gives "IMAGE__COLOR=Q_QW".
        /// </summary>
        private string GetDefineControlStyleField(DataRow dr)
        {
            string styleField = "";
            string xmlControl = dr["CTRL_XML"].ToString();
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xmlControl);
            // FirstChild must be the element that carries the Type attribute, so the XML has to
            // start with that element.
            XmlNode childNode = xDoc.FirstChild;
            string ctrlType = childNode.Attributes["Type"].Value;
            string fieldName = dr["FLD_NAME"].ToString();
            if (ctrlType.ToString() == "TextBox4Button")
            {
                styleField = string.Format("{0}=Q_QW", fieldName);
            }
            else if (ctrlType.ToString() == "ComboBox")
            {
                styleField = string.Format("{0}=C", fieldName);
            }
            else if (ctrlType.ToString() == "CheckBox")
            {
                styleField = string.Format("{0}=B", fieldName);
            }
            else if (ctrlType.ToString() == "DateTimePicker")
            {
                styleField = string.Format("{0}=G", fieldName);
            }
            else if (ctrlType.ToString() == "Image")
            {
                styleField = string.Format("{0}=Q_QW", "IMAGE__" + fieldName);
            }
            else if (ctrlType.ToString() == "File")
            {
                styleField = string.Format("{0}=Q_QW", "FILE__" + fieldName);
            }
            return styleField;
        }
        /// <summary>
        /// 获取栏位box
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public Control GetDefineControl(DataRow dr)
        {
            string xmlControl = dr["CTRL_XML"].ToString();
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xmlControl);
            XmlNode childNode = xDoc.FirstChild;
            string ctrlType = childNode.Attributes["Type"].Value;
            string tableName = dr["TABLE_NAME"].ToString();
            // The define table must end in "_Z". The suffix is removed so the control binds to the
            // base table; for example, "ORDER_Z" becomes "ORDER".
            if (!tableName.EndsWith("_Z"))
                throw new ArgumentException("define table name is not end with Z");
            tableName = tableName.Substring(0, tableName.LastIndexOf("_Z"));
            string fieldName = dr["FLD_NAME"].ToString();
            if (dr["FLD_TYPE"].ToString() == "L" || ctrlType.ToString() == "CheckBox")
            {
                CCheckBox _box = new CCheckBox();
                _box.DataMember = tableName + "." + fieldName;
                _box.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
                // The "DefineField" prefix is what LookUpFieldInfo uses to leave these controls
                // out of the layout scan.
                _box.Name = "DefineField" + fieldName;
                _box.Text = dr[_remField].ToString();
                _box.AutoSize = true;
                return _box;
            }
            else if (dr["FLD_TYPE"].ToString() == "D" || ctrlType.ToString() == "DateTimePicker")
            {
                CDateTimeTextBox _box = new CDateTimeTextBox();
                _box.DataMember = tableName + "." + fieldName;
                _box.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
                _box.Format = DateTimePickerFormat.Custom;
                _box.Name = "DefineField" + fieldName;
                _box.Size = new System.Drawing.Size(120, 20);
                return _box;
            }
            else if (dr["FLD_TYPE"].ToString() == "G" || ctrlType.ToString() == "Image")
            {
                // An image field becomes an unbound button whose Tag holds "table|field" for the
                // click handler.
                CButtonXP _box = new CButtonXP();
                _box.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
                _box.Name = "DefineField" + fieldName;
                _box.Text = ResourceHelper.ResourceManager["SYS.DEFINE_FLD.IMG_SELECT"];
                _box.Size = new System.Drawing.Size(100, 20);
                _box.Tag = tableName + "|" + fieldName;
                _box.Click += new System.EventHandler(_button_Click);
                return _box;
            }
            else if (dr["FLD_TYPE"].ToString() == "F" || ctrlType.ToString() == "File")
            {
                // A file field binds to the FILE__ column and is read-only. Its content changes
                // only through the four popup menu items added below.
                CTextBox4Button _box = new CTextBox4Button();
                _box.TextBox.ReadOnly = true;
                _box.DataMember = tableName + ".FILE__" + fieldName;
                _box.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
                _box.Name = "DefineField" + fieldName;
                _box.Size = new System.Drawing.Size(120, 20);
                _box.Tag = tableName + "|" + fieldName;
                _box.PopupMenu = new CContextMenu();
                _box.PopupMenu.MenuItems.Add(0, new System.Windows.Forms.MenuItem(ResourceHelper.ResourceManager["COMMON.BUTTON.UPLOAD"])); //上传
                _box.PopupMenu.MenuItems.Add(1, new System.Windows.Forms.MenuItem(ResourceHelper.ResourceManager["COMMON.FILE.DOWNLOAD"])); //下载
                _box.PopupMenu.MenuItems.Add(2, new System.Windows.Forms.MenuItem(ResourceHelper.ResourceManager["COMMON.BUTTON.SHOW"])); //预览
                _box.PopupMenu.MenuItems.Add(3, new System.Windows.Forms.MenuItem(ResourceHelper.ResourceManager["COMMON.BUTTON.DELETE"])); //删除

                // The handler order matches the menu order of upload, download, preview and
                // delete. Each item's Tag points back to the box so that the handler can find it.
                _box.PopupMenu.MenuItems[0].Click += new System.EventHandler(this.FileMenuItems0_Click);
                _box.PopupMenu.MenuItems[1].Click += new System.EventHandler(this.FileMenuItems1_Click);
                _box.PopupMenu.MenuItems[2].Click += new System.EventHandler(this.FileMenuItems2_Click);
                _box.PopupMenu.MenuItems[3].Click += new System.EventHandler(this.FileMenuItems3_Click);
                _box.PopupMenu.MenuItems[0].Tag = _box;
                _box.PopupMenu.MenuItems[1].Tag = _box;
                _box.PopupMenu.MenuItems[2].Tag = _box;
                _box.PopupMenu.MenuItems[3].Tag = _box;
                return _box;
            }
            else if (ctrlType.ToString() == "TextBox")
            {
                CTextBox _box = new CTextBox();
                _box.DataMember = tableName + "." + fieldName;
                _box.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
                _box.MaxLength = 32767;
                _box.Size = new System.Drawing.Size(120, 20);
                _box.Name = "DefineField" + fieldName;
                // Type code "M" switches the text box to its multiline form, while every other
                // type uses a single line.
                if (dr["FLD_TYPE"].ToString() == "M")
                    _box.UseMultilineForm = true;
                return _box;
            }
            else if (ctrlType.ToString() == "TextBox4Button")
            {
                CTextBox4Button _box = new CTextBox4Button();
                _box.Name = "DefineField" + fieldName;
                _box.DataMember = tableName + "." + fieldName;
                _box.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
                _box.PGM = null;
                _box.QueryWinID = tableName + "_" + fieldName;
                _box.RowFilter = null;
                _box.RowsPerPage = -1;
                _box.Size = new System.Drawing.Size(120, 20);
                // XPath "//Atrributes" searches from the document root, so the first such node
                // anywhere in the XML supplies the extra properties.
                XmlNode childAtrributes = childNode.SelectSingleNode("//Atrributes");
                GetTextBox4ButtonProperty(_box, childAtrributes);
                return _box;
            }
            else if (ctrlType.ToString() == "ComboBox")
            {
                CComboBox _box = new CComboBox();
                _box.DataMember = tableName + "." + fieldName;
                _box.DropDownStyle = ComboBoxStyle.DropDownList;
                _box.ItemHeight = 12;
                string collection = "";
                XmlNode childAtrributes = childNode.SelectSingleNode("//Atrributes");
                // If several attributes are named "Collection", the last one wins. When there is
                // none, the collection stays empty and the split yields a single empty item.
                foreach (XmlNode node in childAtrributes.ChildNodes)
                {
                    string _nameAtrribute = node.Attributes["Name"].Value;
                    string _valueAtrribute = node.Attributes["Value"].Value;
                    if (_nameAtrribute == "Collection")
                    {
                        collection = _valueAtrribute;
                    }
                }
                // Items are taken one per line. For example, "Red\r\nBlue" gives the items Red and
                // Blue.
                _box.Items.AddRange(collection.Replace("\r\n", "\n").Split('\n'));
                _box.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
                _box.Size = new System.Drawing.Size(120, 20);
                _box.Name = "DefineField" + fieldName;
                _box.Tag = "DefineField";
                return _box;
            }
            return null;
        }
        #region -- Event --
        /// <summary>
        /// Opens the upload dialog, and only an OK result passes the chosen path and the box taken
        /// from the menu item's Tag to UpdateFile.
        /// </summary>
        private void FileMenuItems0_Click(object sender, EventArgs e) //上传
        {
            using (CMUpLoadFile _stockSelectForm = new CMUpLoadFile())
            {
                if (_stockSelectForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    UpdateFile((sender as MenuItem).Tag as CTextBox4Button, _stockSelectForm.FilePath);
                }
            }
        }
        /// <summary>
        /// The save dialog starts with the box's current text as the file name, and DownloadFile
        /// runs only after OK.
        /// </summary>
        private void FileMenuItems1_Click(object sender, EventArgs e) //下载
        {
            CTextBox4Button _textBox4Button = (sender as MenuItem).Tag as CTextBox4Button;
            using (SaveFileDialog _saveFileDialog = new SaveFileDialog())
            {
                _saveFileDialog.FileName = _textBox4Button.Text;
                if (_saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DownloadFile(_saveFileDialog.FileName, _textBox4Button);
                }
            }
        }
        /// <summary>
        /// Preview calls DownloadFile with an empty target path and no dialog.
        /// </summary>
        private void FileMenuItems2_Click(object sender, EventArgs e) //预览
        {
            CTextBox4Button _textBox4Button = (sender as MenuItem).Tag as CTextBox4Button;
            DownloadFile("", _textBox4Button);
        }
        #endregion
    }
}
