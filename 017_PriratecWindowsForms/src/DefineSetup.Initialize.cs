/*
 * Applies field designs stored in dataset tables to a screen's controls, and builds extra
 * user-defined fields when the screen loads. Initialize runs the steps in a fixed order: Prepare,
 * collecting grids, applying the TF_FLD design (hide, rename, read-only), laying out the
 * MF_DEF/TF_DEF fields, then the context menu. Grid AfterRefresh events are hooked along the way.
 * After loading, event handlers fill defaults into newly added rows, stop a save when required
 * fields are empty, and open the image viewer for picture fields. CreateDefineControls and
 * GetRowCount share one placement rule, so the layout panel gets exactly the rows the fields fill.
 * Controls are matched by name or by the DataMember they bind to, which is read through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Interface;

namespace Priratec.Windows.Forms
{
    public sealed partial class DefineSetup : System.ComponentModel.Component
    {
        /// <summary>
        /// 画面载入时套用栏位设计(TF_FLD: 停用栏位隐藏、自订名称、唯读)并产生自订栏位(TF_DEF)。
        /// </summary>
        /// <param name="parent">CMForm、CMDialogForm、CUserControl 或实作 IDefineField 的画面</param>
        public void Initialize(Control parent)
        {
            Prepare(parent);
            // Everything below uses state that Prepare sets up; when _doInitialize is false the
            // screen is left untouched and no context menu is built.
            if (!_doInitialize) return;

            // Grids come from the inner container when there is one, otherwise from the whole
            // screen; _listGridOther is gathered from the whole screen, so the loop below can tell
            // grids outside the container apart.
            GetDataGrid(_container ?? _parent);
            GetAllDataGrid(_parent);
            if (_fieldDataSet != null && _fieldDataSet.Tables.Contains("TF_FLD"))
            {
                LookUpFieldInfo(_container ?? _parent);
                ApplyFieldDesign();
                // Only grids outside the container are hooked here; grids in _listGrid are hooked
                // in the define block below, and only when both define tables exist.
                foreach (CDataGrid grid in _listGridOther)
                {
                    if (_listGrid.Contains(grid)) continue;
                    // Removing the handler before adding it leaves exactly one subscription per
                    // grid, so a second Initialize call does not make each refresh run the handler
                    // twice.
                    grid.AfterRefresh -= new EventHandler(_dataGrid_AfterRefresh);
                    grid.AfterRefresh += new EventHandler(_dataGrid_AfterRefresh);
                }
            }
            if (_defineDataSet != null && _defineDataSet.Tables.Contains("MF_DEF") && _defineDataSet.Tables.Contains("TF_DEF"))
            {
                InitializeDefine(_definePGM);
                foreach (CDataGrid grid in _listGrid)
                {
                    grid.AfterRefresh -= new EventHandler(_dataGrid_AfterRefresh);
                    grid.AfterRefresh += new EventHandler(_dataGrid_AfterRefresh);
                }
            }
            CreateContextMenu();
        }

        /// <summary>
        /// 套用表头栏位的设计: STOP_ID=T 隐藏栏位及其标签, 设计的名称改写标签, CHK_READONLY=T 设为唯读。
        /// </summary>
        private void ApplyFieldDesign()
        {
            // Each header field is matched against at most one TF_FLD row; a field with no row
            // keeps its designer settings.
            foreach (FieldInfo info in _headerFieldInfo)
            {
                // Tab pages are stored with an empty or null FLD_FLAG and other controls with
                // FLD_FLAG '1', so a tab page and a field with the same name never pick up each
                // other's row.
                string fldFlag = info.FieldControl is TabPage ? "" : "1";
                // Single quotes in the name are doubled so a name like O'K still gives a valid
                // filter expression; if several rows match, only the first is used.
                DataRow[] drs = _fieldDataSet.Tables["TF_FLD"].Select("ISNULL(FLD_FLAG,'')='" + fldFlag + "' AND FLD_NAME='" + info.FieldName.Replace("'", "''") + "'");
                if (drs.Length == 0) continue;
                DataRow dr = drs[0];
                if (info.StopId)
                {
                    // Hiding a TabPage does not hide its tab header, so a stopped page is removed
                    // from its TabControl; a page not yet placed in a TabControl is left as it is.
                    if (info.FieldControl is TabPage)
                    {
                        TabPage page = (TabPage)info.FieldControl;
                        if (page.Parent is TabControl) ((TabControl)page.Parent).TabPages.Remove(page);
                    }
                    else
                    {
                        info.FieldControl.Visible = false;
                        if (info.FieldLabel != null) info.FieldLabel.Visible = false;
                        foreach (Control control in info.RelationControls) control.Visible = false;
                    }
                    // A stopped field skips the renaming and read-only steps, since it is no
                    // longer shown.
                    continue;
                }
                // The caption is read from the _remField column; a missing column or an empty
                // value leaves the current text in place.
                string caption = dr.Table.Columns.Contains(_remField) ? dr[_remField].ToString() : "";
                if (!string.IsNullOrEmpty(caption))
                {
                    // The label takes the caption when there is one; without a label, only tab
                    // pages, check boxes and buttons, which show their own text, are renamed, and
                    // other controls keep their text.
                    if (info.FieldLabel != null)
                        info.FieldLabel.Text = caption;
                    else if (info.FieldControl is TabPage || info.FieldControl is CheckBox || info.FieldControl is Button)
                        info.FieldControl.Text = caption;
                }
                if (dr.Table.Columns.Contains("CHK_READONLY") && dr["CHK_READONLY"].ToString() == "T")
                {
                    // Text boxes become ReadOnly, so their content can still be selected and
                    // copied; any other control is disabled.
                    if (info.FieldControl is TextBoxBase)
                        ((TextBoxBase)info.FieldControl).ReadOnly = true;
                    else
                        info.FieldControl.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 新增或重整后, 为空的自订栏位填入预设值(@NOW 今日, @MONTH_START 月初, @MONTH_END 月底)。
        /// </summary>
        private void SetDefaultValue(object sender, EventArgs e)
        {
            IKey key = sender as IKey;
            // Runs only when the sender is an IKey with an edit dataset and TF_DEF is loaded;
            // otherwise no row changes.
            if (key == null || key.EditDataSet == null || _defineDataSet == null || !_defineDataSet.Tables.Contains("TF_DEF")) return;
            DataSet ds = key.EditDataSet;
            // Stopped fields and fields with no default text are excluded by the filter.
            foreach (DataRow drd in _defineDataSet.Tables["TF_DEF"].Select("ISNULL(STOP_ID,'')<>'T' AND ISNULL(FLD_DEFAULT,'')<>''"))
            {
                // FLD_FLAG '1' marks a head field; any other value, null included, points at the
                // body table.
                string tableName = drd["FLD_FLAG"].ToString() == "1" ? _headTableName : _bodyTableName;
                string fieldName = drd["FLD_NAME"].ToString();
                // Fields whose table name is unset, or whose table or column is missing from the
                // edit dataset, are skipped without error.
                if (string.IsNullOrEmpty(tableName) || !ds.Tables.Contains(tableName) || !ds.Tables[tableName].Columns.Contains(fieldName)) continue;
                DataColumn column = ds.Tables[tableName].Columns[fieldName];
                // Only rows in the Added state are filled, so loaded or edited records never
                // receive defaults; a value already entered is kept by the DBNull check.
                foreach (DataRow dr in ds.Tables[tableName].Select("", "", DataViewRowState.Added))
                {
                    if (dr[fieldName] != DBNull.Value) continue;
                    // A date column accepts only the three tokens; any other default text leaves
                    // the date null.
                    if (column.DataType == typeof(DateTime))
                    {
                        switch (drd["FLD_DEFAULT"].ToString())
                        {
                            case "@NOW":
                                dr[fieldName] = DateTime.Today;
                                break;
                            case "@MONTH_START":
                                dr[fieldName] = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                                break;
                            case "@MONTH_END":
                                // Taking the first of the month, adding one month and stepping
                                // back one day gives the month's last day, whether that is the
                                // 28th, 29th, 30th or 31st.
                                dr[fieldName] = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
                                break;
                        }
                    }
                    else
                    {
                        // Non-date columns receive the raw FLD_DEFAULT value, and the column
                        // converts it on assignment.
                        dr[fieldName] = drd["FLD_DEFAULT"];
                    }
                }
            }
        }

        /// <summary>
        /// 存档前检查必填的自订栏位(TF_DEF FLD_NULL<>T)及设计为必填的栏位(TF_FLD FLD_NOTNULL=T); 有空值时提示并不存档。
        /// </summary>
        private void CheckNullData(object sender, CKeyEventArgs e)
        {
            // Without an edit dataset or a TF_FLD dataset, no check runs and the save goes ahead.
            if (e.EditDataSet == null || _fieldDataSet == null) return;
            // When define data is loaded, the check walks the screen's controls; otherwise it
            // checks the head and body tables alone, converting the dataset first if it is not
            // already a PriratecDataSet.
            bool ok = _defineDataSet != null
                ? CheckControlEmpty(_container ?? _parent, e.EditDataSet)
                : CheckNullDataNoKey(e.EditDataSet as PriratecDataSet ?? ToPriratecDataSet(e.EditDataSet), _headTableName, _bodyTableName);
            // Only a CBaseKEY sender can be told to stop saving; for any other sender a failed
            // check changes nothing here.
            if (!ok && sender is CBaseKEY)
            {
                ((CBaseKEY)sender).CanSave = false;
            }
        }

        private static PriratecDataSet ToPriratecDataSet(DataSet ds)
        {
            // Builds a fresh PriratecDataSet and merges ds into it, so the table-based check gets
            // the type it requires.
            PriratecDataSet pds = new PriratecDataSet();
            pds.Merge(ds);
            return pds;
        }

        /// <summary>
        /// 在 container 中以表格排出自订栏位: 每列 colCount 组(标签+控件), COL_SPAN 为控件所占组数。
        /// </summary>
        private void CreateDefineControls(Control container, decimal colCount, DataRow[] rows)
        {
            // Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to the
            // even number (2.5 gives 2). A result of zero or below still gives one group per row.
            int cols = Math.Max(1, Convert.ToInt32(colCount));
            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.Name = DEFINE_PANEL_NAME;
            tlp.Dock = DockStyle.Fill;
            // Each group uses two grid columns: a fixed label column scaled for DPI, and a percent
            // column that shares the remaining width equally with the other groups.
            tlp.ColumnCount = cols * 2;
            for (int i = 0; i < cols; i++)
            {
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, ScareDpiHelp.ChangToScale(90)));
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / cols));
            }
            // Rows are counted in advance with the same placement rule, so every control added
            // below lands on a row that already has a style.
            int rowCount = GetRowCount(rows, cols);
            tlp.RowCount = rowCount;
            for (int i = 0; i < rowCount; i++)
            {
                tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            }
            int row = 0, col = 0;
            foreach (DataRow dr in rows)
            {
                // A span wider than a row is cut to the row width, so a field never spills past
                // the last group.
                int span = Math.Min(cols, GetColSpan(dr));
                // A field that does not fit in the rest of the row starts a new row. For example,
                // with 3 groups and col at 2, a span of 2 moves to group 0 of the next row.
                if (col + span > cols)
                {
                    row++;
                    col = 0;
                }
                Control box = GetDefineControl(dr);
                // When no control is made for a row, the field takes no cell and the position
                // stays where it is.
                if (box == null) continue;
                // Check boxes show their own caption, so they get no separate label.
                if (!(box is CheckBox))
                {
                    CLabel label = new CLabel();
                    label.Name = "DefineLabel" + dr["FLD_NAME"].ToString();
                    label.Text = dr[_remField].ToString();
                    label.TextAlign = ContentAlignment.MiddleRight;
                    label.Dock = DockStyle.Fill;
                    tlp.Controls.Add(label, col * 2, row);
                }
                box.Dock = DockStyle.Fill;
                tlp.Controls.Add(box, col * 2 + 1, row);
                // The box starts in its group's control column and covers span*2-1 columns, taking
                // in the label columns of the groups it spans. For example, span 2 starting at
                // group 0 covers grid columns 1 to 3.
                tlp.SetColumnSpan(box, span * 2 - 1);
                col += span;
                // A row filled exactly moves placement to group 0 of the next row.
                if (col >= cols)
                {
                    row++;
                    col = 0;
                }
            }
            container.Controls.Add(tlp);
        }

        private static int GetColSpan(DataRow dr)
        {
            // A missing, empty or non-numeric COL_SPAN gives 1: a failed TryParse sets span to 0,
            // which Max raises to 1, and zero or negative values are raised the same way.
            int span = 1;
            if (dr.Table.Columns.Contains("COL_SPAN") && !string.IsNullOrEmpty(dr["COL_SPAN"].ToString()))
                int.TryParse(dr["COL_SPAN"].ToString(), out span);
            return Math.Max(1, span);
        }

        /// <summary>
        /// 以每列 colCount 组排出 rows 所需的列数(排法同 CreateDefineControls)
        /// </summary>
        private int GetRowCount(DataRow[] rows, int colCount)
        {
            int cols = Math.Max(1, colCount);
            int row = 0, col = 0;
            foreach (DataRow dr in rows)
            {
                int span = Math.Min(cols, GetColSpan(dr));
                if (col + span > cols)
                {
                    row++;
                    col = 0;
                }
                col += span;
                if (col >= cols)
                {
                    row++;
                    col = 0;
                }
            }
            // A partly filled last row counts as a row. For example, with 2 groups and spans 1, 2,
            // 1: the first field gives col 1; the second does not fit and wraps to row 1, fills it
            // and moves to row 2; the third gives col 1; so the result is 3.
            return col > 0 ? row + 1 : row;
        }

        /// <summary>
        /// 自订栏位所在的表头容器: 自 control 往上找到第一个不填满(Dock≠Fill)的容器。
        /// </summary>
        private Control GetContainerParent(Control control)
        {
            Control current = control;
            // Climbs through Dock=Fill layers and stops at the first control that does not fill,
            // at the top of the tree, or just below _parent, so the screen itself is returned only
            // when control is already the screen.
            while (current.Dock == DockStyle.Fill && current.Parent != null && current.Parent != _parent)
            {
                current = current.Parent;
            }
            return current;
        }

        /// <summary>
        /// 未绑定栏位而名称为币别(CUR_ID)的控件
        /// </summary>
        private bool CheckCurId(Control control)
        {
            // Underscores are removed and case is ignored, so both cur_id and txtCUR_ID end in
            // CURID; the control must also have no DataMember binding.
            string name = control.Name.Replace("_", "").ToUpper();
            return name.EndsWith("CURID") && string.IsNullOrEmpty(GetDataMember(control));
        }

        private static string GetDataMember(Control control)
        {
            // DataMember is looked up by name and string type through reflection, so any control
            // type can be checked; a control without that property, or with a null value, gives an
            // empty string.
            PropertyInfo property = control.GetType().GetProperty("DataMember", typeof(string));
            return property == null ? "" : Convert.ToString(property.GetValue(control, null));
        }

        /// <summary>
        /// 在 parent 下找绑定到栏位 fieldName(DataMember 为 表名.fieldName)或名为 fieldName 的控件
        /// </summary>
        private Control FindControl(Control parent, string fieldName)
        {
            // Searches depth first in Controls order and returns the first hit. A child is tested
            // before its own descendants, and it matches on its name, on "DefineField" plus
            // fieldName, or on a DataMember ending in "." plus fieldName (HEAD.AMT matches AMT).
            foreach (Control child in parent.Controls)
            {
                string dataMember = GetDataMember(child);
                if (child.Name == fieldName || child.Name == "DefineField" + fieldName ||
                    (!string.IsNullOrEmpty(dataMember) && dataMember.EndsWith("." + fieldName)))
                    return child;
                Control found = FindControl(child, fieldName);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// 依 CTRL_XML 的 Atrributes(Name/Value)设定开窗栏位的属性, 如 QueryWinID、RowFilter、PGM。
        /// </summary>
        private void GetTextBox4ButtonProperty(CTextBox4Button box, XmlNode attributes)
        {
            if (attributes == null) return;
            foreach (XmlNode node in attributes.ChildNodes)
            {
                // Nodes without a Name or Value attribute are skipped, as are names that match no
                // writable public property of the box.
                if (node.Attributes == null || node.Attributes["Name"] == null || node.Attributes["Value"] == null) continue;
                PropertyInfo property = box.GetType().GetProperty(node.Attributes["Name"].Value);
                if (property == null || !property.CanWrite) continue;
                string value = node.Attributes["Value"].Value;
                // Strings are set directly, enum values are parsed ignoring case, and other types
                // go through Convert.ChangeType. A value that cannot be converted throws out of
                // this method, and the remaining nodes are not applied.
                if (property.PropertyType == typeof(string))
                    property.SetValue(box, value, null);
                else if (property.PropertyType.IsEnum)
                    property.SetValue(box, Enum.Parse(property.PropertyType, value, true), null);
                else
                    property.SetValue(box, Convert.ChangeType(value, property.PropertyType), null);
            }
        }

        /// <summary>
        /// 图片栏位: 取目前资料的图片显示于图片预览器, 预览器可更换后存回(_img_SaveImage)。
        /// </summary>
        private void _button_Click(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control == null || control.Tag == null || _img == null) return;
            // Tag must hold "table|field"; the part before the bar names the table and the part
            // after it names the image column.
            string tableName = control.Tag.ToString().Split('|')[0];
            string fieldName = control.Tag.ToString().Split('|')[1];
            string pkFields, pkValues;
            GetPKFieldValue(tableName, out pkFields, out pkValues);
            // The viewer carries the same table|field tag, so whatever later saves from it knows
            // which column the image belongs to.
            _img.Tag = control.Tag;
            // Clearing first means that a record with no key values, or with no stored picture,
            // opens an empty viewer instead of the previous image.
            _img.ClearImage();
            if (!string.IsNullOrEmpty(pkFields))
            {
                Dictionary<string, object> ddd = new Dictionary<string, object>();
                // The request names the table, field, key columns and key values of the current
                // record, with GETPIC sent as an empty entry beside them.
                ddd.Add("GETPIC", "");
                ddd["TABLE_NAME"] = tableName;
                ddd["FIELD_NAME"] = fieldName;
                ddd["PK_FIELDS"] = pkFields;
                ddd["PK_VALUES"] = pkValues;
                string data = CStringDataManager.GetString("Define.rem", ddd);
                // The reply is decoded as base64 image bytes; an empty reply leaves the viewer
                // cleared, and text that is not valid base64 makes Convert throw a
                // FormatException.
                if (!string.IsNullOrEmpty(data))
                {
                    _img.ShowImage(Convert.FromBase64String(data));
                }
            }
            _img.Visible = true;
            _img.BringToFront();
        }
    }
}
