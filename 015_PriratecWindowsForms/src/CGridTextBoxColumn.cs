/*
 * Edits a grid text cell in a separate TextBoxCellEditor, which is parented to the owning grid,
 * placed over the cell by Edit and hidden again by Commit. Edit records the cell text and raises
 * EnterCell through _enter. It then works out read-only from the view's AllowNew/AllowEdit flags
 * and the EnableCell handlers before it shows the editor. Commit converts the editor text to the
 * TextDataType, writes it back only when it differs, then calls _leave, which raises ExitCell and
 * ends the current edit when the text changed. _showing links the two halves. Paint draws every
 * cell itself, applying Format, read-only grey, selection colours and FormatText overrides.
 */
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.ResourceMng;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// ICGridColumn is implemented explicitly at the end of the class, and its MappingName and
    /// Format pass straight through to the inherited properties.
    /// </summary>
    public class CGridTextBoxColumn : DataGridTextBoxColumn, ICGridColumn
    {
        /// <summary>
        /// Delegate behind the FormatText event; Paint invokes it for every cell it draws, so
        /// handlers run on each repaint rather than once per data load.
        /// </summary>
        protected FormatTextEventHandler _formatText;
        /// <summary>
        /// Gives the same instance as base.TextBox. The built-in box is kept read-only with empty
        /// bounds while _editor takes the typing, and the constructor swaps its context menu for
        /// the editor's clipboard menu.
        /// </summary>
        protected TextBox TextBox { get { return base.TextBox; } }

        [Browsable(false)]
        public string ColumnName
        {
            get { return this.MappingName; }
        }

        /// <summary>
        /// Stored in fZen; when true, Edit returns at once, so no cell of this column can be opened
        /// for editing.
        /// </summary>
        [Description("是否固定显示位置")]
        [System.ComponentModel.Category("OnlineERP")]
        [Browsable(true)]
        public bool Frozen
        {
            get { return fZen; }
            set { fZen = value; }
        }

        [Browsable(true)]
        [System.ComponentModel.Category("OnlineERP")]
        [Description("是否锁定大小")]
        public bool Lock
        {
            get { return fLock; }
            set { fLock = value; }
        }

        /// <summary>
        /// Backing fields: fFrozen holds Visible and starts true, fZen holds Frozen, and fLock
        /// holds Lock.
        /// </summary>
        bool fFrozen = true;
        bool fZen = false;
        bool fLock = false;
        /// <summary>
        /// Declared with new, so code that reaches the column through a base-class reference gets
        /// the inherited member, not this flag.
        /// </summary>
        [System.ComponentModel.Category("OnlineERP")]
        [Description("列是否可示")]
        [Browsable(false)]
        public new bool Visible
        {
            get { return fFrozen; }
            set { fFrozen = value; }
        }

        /// <summary>
        /// Backing field for OutOfPSWD.
        /// </summary>
        bool isFrozen = false;

        [System.ComponentModel.Category("OnlineERP")]
        [Description("脱离权限管理")]
        [Browsable(false)]
        public bool OutOfPSWD
        {
            get { return isFrozen; }
            set { isFrozen = value; }
        }

        /// <summary>
        /// Created in the constructor. TextDataType, MaxLength, ReadOnly and TextAlign all read or
        /// write through it, so they rely on the constructor having run.
        /// </summary>
        TextBoxCellEditor _editor = null;
        [System.ComponentModel.Category("OnlineERP")]
        [Browsable(false)]
        [Description("内置编辑器")]
        public new CTextBox Editor
        {
            get
            {
                return _editor;
            }
        }

        /// <summary>
        /// Commit reads this to choose the conversion from editor text; DTText stores the raw
        /// string, and the numeric types convert it.
        /// </summary>
        [System.ComponentModel.Category("OnlineERP")]
        [DefaultValue(EDataType.DTText)]
        public EDataType TextDataType
        {
            get
            {
                return _editor.TextDataType;
            }
            set
            {
                _editor.TextDataType = value;
            }
        }

        [System.ComponentModel.Category("OnlineERP")]
        public new int MaxLength
        {
            get
            {
                return _editor.MaxLength;
            }
            set
            {
                _editor.MaxLength = value;
            }
        }

        /// <summary>
        /// The setter writes both the editor and the base column, but the getter reads only the
        /// base. Edit returns early when this is true, and Paint's grey background keys off
        /// base.ReadOnly.
        /// </summary>
        [System.ComponentModel.Category("OnlineERP")]
        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                _editor.ReadOnly = value;
                base.ReadOnly = value;
            }
        }

        /// <summary>
        /// The getter reads the built-in TextBox, but Paint aligns text by _editor.TextAlign, so
        /// the setter updates both to keep painted and edited text aligned alike.
        /// </summary>
        [System.ComponentModel.Category("OnlineERP")]
        public new HorizontalAlignment TextAlign
        {
            get
            {
                return this.TextBox.TextAlign;
            }
            set
            {
                TextBox.TextAlign = value;
                _editor.TextAlign = value;
            }
        }

        public CGridTextBoxColumn()
        {
            // PaintText uses this border to push text down by 2 * borderWidth and shorten the text
            // area by the same amount.
            borderWidth = 1;
            _editor = new TextBoxCellEditor();
            this.TextBox.ContextMenu = _editor.ClipboardMenu;
        }

        /// <summary>
        /// _showing is set by _enter and cleared by _leave, so ExitCell fires only for a cell that
        /// went through _enter. _dgText holds the text on entry and _editorText the committed text
        /// on exit; both are passed in the event args.
        /// </summary>
        bool _showing = false;
        string _editorText = "";
        string _dgText = "";
        /// <summary>
        /// Row given to the last Edit; _leave only reads values and raises ExitCell when the row
        /// being committed matches it.
        /// </summary>
        int _rowNum;
        int borderWidth;

        /// <summary>
        /// The events use explicit add/remove over private delegates so this class can invoke them
        /// directly and test them for null.
        /// </summary>
        private ColumnEventHandler _enterCell;

        [Description("进入网格")]
        [System.ComponentModel.Category("OnlineERP")]
        [Browsable(true)]
        public event ColumnEventHandler EnterCell
        {
            add { _enterCell += value; }
            remove { _enterCell -= value; }
        }



        private ColumnEventHandler _exitCell;

        [Description("离开网格")]
        [System.ComponentModel.Category("OnlineERP")]
        [Browsable(true)]
        public event ColumnEventHandler ExitCell
        {
            add { _exitCell += value; }
            remove { _exitCell -= value; }
        }


        /// <summary>
        /// Edit passes handlers an args object with both flags true; clearing EnableCellValue or
        /// EnableRowValue makes the editor read-only for that cell.
        /// </summary>
        private GridEnableEventHandler _EnableCell;
        [Description("激活网格")]
        [System.ComponentModel.Category("OnlineERP")]
        [Browsable(true)]
        public event GridEnableEventHandler EnableCell
        {
            add { _EnableCell += value; }
            remove { _EnableCell -= value; }
        }

        [Description("数据载入事件")]
        [System.ComponentModel.Category("OnlineERP")]
        [Browsable(true)]
        public event FormatTextEventHandler FormatText
        {
            add { _formatText += value; }
            remove { _formatText -= value; }
        }

        /// <summary>
        /// Captures the cell's display text into _dgText before editing. DBNull, no current
        /// position, or a row past the end all give NullText. It then raises EnterCell with the
        /// three row versions.
        /// </summary>
        private void _enter(CurrencyManager source, int rowNum)
        {
            if (this.DesignMode)
            {
                return;
            }
            if (source == null)
            {
                return;
            }
            if (source.Position >= 0)
            {
                if (rowNum < source.Count)
                {
                object value = this.GetColumnValueAtRow(source, rowNum);

                if (value == Convert.DBNull)
                {
                    _dgText = NullText;
                }
                else
                {
                    _dgText = value.ToString();
                }
                }
                else
                {
                    _dgText = NullText;
                }
            }
            else
            {
                _dgText = NullText;
            }

            // Assumes the bound list yields DataRowView items, i.e. the source is a DataView.
            if (_enterCell != null && source.Position >= 0)
            {
                DataRow row = ((DataRowView)source.Current).Row;
                object Original = DBNull.Value;
                object Current = DBNull.Value;
                object Proposed = DBNull.Value;

                // Each version defaults to DBNull when absent. For example, a newly added row has
                // no Original version, and Proposed exists only while the row is in an edit.
                if (row.HasVersion(DataRowVersion.Original))
                {
                    Original = row[this.MappingName, DataRowVersion.Original];
                }

                if (row.HasVersion(DataRowVersion.Current))
                {
                    Current = row[this.MappingName, DataRowVersion.Current];
                }

                if (row.HasVersion(DataRowVersion.Proposed))
                {
                    Proposed = row[this.MappingName, DataRowVersion.Proposed];
                }

                try
                {
                    _enterCell.Invoke(this, new CColumnEventArgs((DataRowView)source.Current, this.MappingName, rowNum,
                                             Original, Current, Proposed, _dgText, _editorText));
                }
                catch (Exception ex)
                {
                    // Exceptions whose message carries this sink error text are rethrown. Any
                    // other handler exception is shown in a detail box naming the column and then
                    // swallowed, so editing continues.
                    if (ex.Message.Contains("Current error in CRMClientSink.ProcessMessage()"))
                    {
                        throw ex;
                    }
                    CMessageBox.ShowDetail(CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE"), CExceptionHelper.GetExceptionMessage(new ApplicationException("ColumnName:" + this.MappingName + "\r\n" + ex.Message, ex)));
                }
            }
            // Set even when no EnterCell handler is attached, so ExitCell can still fire on the
            // matching _leave.
            _showing = true;
        }

        /// <summary>
        /// Called from Commit after the value has been written, so _editorText reflects the
        /// committed cell. For example, entering on "5" and committing "7" gives _dgText "5" and
        /// _editorText "7"; ExitCell fires, then EndCurrentEdit pushes the change into the row.
        /// </summary>
        private void _leave(CurrencyManager source, int rowNum)
        {
            if (this.DesignMode)
            {
                return;
            }
            if (source != null && _rowNum == rowNum)
            {
                if (source.Position >= 0 && rowNum < source.Count)
                {
                    try
                    {
                        object value = this.GetColumnValueAtRow(source, rowNum);

                        if (value == Convert.DBNull)
                        {
                            _editorText = NullText;
                        }
                        else
                        {
                            _editorText = value.ToString();
                        }
                    }
                    catch
                    {
                        _editorText = NullText;
                    }
                }
                else
                {
                    _editorText = NullText;
                }

                if (_showing && _exitCell != null && source.Position >= 0)
                {
                    DataRow row = ((DataRowView)source.Current).Row;
                    object Original = DBNull.Value;
                    object Current = DBNull.Value;
                    object Proposed = DBNull.Value;

                    if (row.HasVersion(DataRowVersion.Original))
                    {
                        Original = row[this.MappingName, DataRowVersion.Original];
                    }

                    if (row.HasVersion(DataRowVersion.Current))
                    {
                        Current = row[this.MappingName, DataRowVersion.Current];
                    }

                    if (row.HasVersion(DataRowVersion.Proposed))
                    {
                        Proposed = row[this.MappingName, DataRowVersion.Proposed];
                    }

                    try
                    {
                        _exitCell.Invoke(this, new CColumnEventArgs((DataRowView)source.Current, this.MappingName, rowNum,
                                           Original, Current, Proposed, _dgText, _editorText));

                        // EndCurrentEdit is called only when the text seen on entry and on exit
                        // differ, so unchanged cells leave the row's edit open.
                        if (source != null && _dgText != _editorText)
                        {
                            source.EndCurrentEdit();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.Contains("Current error in CRMClientSink.ProcessMessage()"))
                        {
                            throw ex;
                        }
                        CMessageBox.ShowDetail(CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE"), CExceptionHelper.GetExceptionMessage(new ApplicationException("ColumnName:" + this.MappingName + "\r\n" + ex.Message, ex)));
                    }
                }
            }
            // Reset whether or not ExitCell fired, so the next Edit must pass through _enter
            // again.
            _showing = false;
        }

        /// <summary>
        /// The inherited BeginUpdate/EndUpdate are protected; these public wrappers let outside
        /// code call them.
        /// </summary>
        public new void BeginUpdate()
        {
            base.BeginUpdate();
        }

        public new void EndUpdate()
        {
            base.EndUpdate();
        }

        /// <summary>
        /// The early exits (ReadOnly or Frozen, whole-row mode, cell origin inside a non-empty
        /// EditableRegion) all happen before _enter. So for those cells no EnterCell is raised and
        /// _showing stays false.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // The owning grid is used below as a CDataGrid (EntireRow, EditableRegion,
            // SetOwningGrid).
            CDataGrid dg = this.DataGridTableStyle.DataGrid as CDataGrid;
            if (this.ReadOnly || fZen)
            {
                return;
            }

            if (dg.EntireRow)
            {
                return;
            }

            Rectangle rect = dg.EditableRegion();

            if (rect.Width > 0 && rect.Contains(bounds.Location))
                return;


            //define _dgText,_editorText 
            _enter(source, rowNum);


            bool Enabled = true;
            bool showPermission = true;
            bool EnableRow = true;

            //取新增/修改数据权限
            DataView view = ((DataView)source.List);
            // Mono's grid edits its add-new row (rowNum == view.Count) before the row is in the view.
            if (rowNum >= view.Count || view[rowNum].Row.RowState == System.Data.DataRowState.Detached)
            {
                showPermission = view.AllowNew;
            }
            else if (view[rowNum].Row.RowState == System.Data.DataRowState.Unchanged
                || view[rowNum].Row.RowState == System.Data.DataRowState.Modified)
            {
                showPermission = view.AllowEdit;
            }
            
            //是否能用此功能
            if (_EnableCell != null && source.Position != -1)
            {
                try
                {
                    GridEnableEventArgs e = new GridEnableEventArgs(
                        (DataRowView)source.Current,
                        rowNum,
                        this.MappingName,
                        Enabled,
                        EnableRow);

                    _EnableCell.Invoke(this, e);
                    Enabled = e.EnableCellValue;
                    EnableRow = e.EnableRowValue;
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("Current error in CRMClientSink.ProcessMessage()"))
                    {
                        throw ex;
                    }
                    CMessageBox.ShowDetail(CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE"), CExceptionHelper.GetExceptionMessage(new ApplicationException("ColumnName:" + this.MappingName + "\r\n" + ex.Message, ex)));
                }
            }


            // For example, readOnly false and AllowEdit true, with a handler clearing
            // EnableRowValue, gives cReadOnly true: the editor shows the value but refuses typing.
            bool cReadOnly = (readOnly || (!showPermission || !Enabled || !EnableRow));

            // The base call receives the original readOnly and fills the built-in TextBox. Its
            // text is copied into _editor, then the built-in box is made read-only and zero-sized
            // so only _editor takes input.
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            _rowNum = rowNum;
            _editor.SetOwningGrid(dg);
            _editor.Text = TextBox.Text;
            _editor.Bounds = bounds;
            TextBox.ReadOnly = true;
            _editor.ReadOnly = cReadOnly;
                        
            TextBox.Bounds = Rectangle.Empty;
            _editor.Visible = cellIsVisible;

            // Selecting all before focusing means the first keystroke replaces the whole value.
            _editor.SelectAll();
            _editor.Focus();

            // Repaints the cell area so the grid redraws around the newly placed editor.
            if (_editor.Visible && this.DataGridTableStyle.DataGrid != null)
            {
                this.DataGridTableStyle.DataGrid.Invalidate(bounds);
            }
        }

        /// <summary>
        /// Converts and writes only when the editor is mid-edit and its input validates; otherwise
        /// it goes straight to refocusing, hiding and _leave.
        /// </summary>
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if (_editor.GetIsEditing() && _editor.IsInputValid())
            {
                #region Commit

                try
                {
                    this.DataGridTableStyle.DataGrid.Focus();
                    _editor.SetIsEditing(false);

                    if (dataSource.Count > 0 && rowNum < dataSource.Count)
                    {
                        object oldValue = this.GetColumnValueAtRow(dataSource, rowNum);
                        object newValue = DBNull.Value;
                        try
                        {
                            if (_editor.TextDataType != EDataType.DTText)
                            {
                                // For numeric types, empty text or a lone "-" (after trimming)
                                // stores DBNull, so a half-typed negative sign clears the cell.
                                if (_editor.Text.Length <= 0 || _editor.Text.Trim().Equals("-"))
                                {
                                    newValue = DBNull.Value;
                                }
                                else
                                {
                                    switch (_editor.TextDataType)
                                    {
                                        case EDataType.DTInt16:
                                            newValue = Convert.ToInt16(_editor.Text);
                                            break;
                                        case EDataType.DTInt32:
                                            newValue = Convert.ToInt32(_editor.Text);
                                            break;
                                        case EDataType.DTInt64:
                                            newValue = Convert.ToInt64(_editor.Text);
                                            break;
                                        case EDataType.DTUInt16:
                                            newValue = Convert.ToUInt16(_editor.Text);
                                            break;
                                        case EDataType.DTUInt32:
                                            newValue = Convert.ToUInt32(_editor.Text);
                                            break;
                                        case EDataType.DTUInt64:
                                            newValue = Convert.ToUInt64(_editor.Text);
                                            break;
                                        case EDataType.DTDecimal:
                                            newValue = Convert.ToDecimal(_editor.Text);
                                            break;
                                        // Types not listed here keep newValue as DBNull.
                                        default:
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                newValue = _editor.Text;
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // Values are compared as strings. For example, a stored decimal 1.50
                            // against typed "1.5" gives "1.50" vs "1.5", so the value is written,
                            // while Int32 42 against typed "42" is skipped.
                            if (!oldValue.ToString().Equals(newValue.ToString()))
                            {
                                this.SetColumnValueAtRow(dataSource, rowNum, newValue);
                            }
                        }
                    }
                    this.Invalidate();
                }
                catch (Exception ex)
                {
                    // On failure (e.g. the row rejecting the value), the editor is reset to the
                    // entry text and the edit is aborted. Returning false reports the commit as
                    // failed; _leave is not called, so ExitCell does not fire and _showing stays
                    // true.
                    CMessageBox.ShowDetail(CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE"), CExceptionHelper.GetExceptionMessage(ex));
                    _editor.Text = _dgText;
                    this.Abort(rowNum);
                    return false;
                }
                #endregion
            }

            // Focus returns to the grid before the editor is hidden, so keyboard focus does not
            // stay on a control that is about to vanish.
            if (TextBox.Focused || _editor.Focused)
            {
                if (this.DataGridTableStyle.DataGrid != null)
                {
                    this.DataGridTableStyle.DataGrid.Focus();
                }
            }

            _editor.Hide();
            TextBox.Bounds = Rectangle.Empty;

            // Runs after the write so _leave reads the committed value into _editorText.
            _leave(dataSource, rowNum);
            return true;
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            // Read-only columns are painted light grey, except in a QueryGrid or a grid that is
            // itself read-only.
            if (base.ReadOnly && !this.DataGridTableStyle.DataGrid.GetType().Equals(typeof(QueryGrid))
                && !this.DataGridTableStyle.DataGrid.ReadOnly)
            {
                backBrush = Brushes.LightGray;
            }
            // With no current position nothing is drawn, not even the background.
            if (source.Position == -1)
            {
                return;
            }

            string text = this.format(this.GetColumnValueAtRow(source, rowNum));
            Brush bkBrush = backBrush, forBrush = foreBrush, selBrush = null;
            CDataGrid grid = this.DataGridTableStyle.DataGrid as CDataGrid;
            if (grid != null && grid.IsSelected(rowNum))
            {
                // The reference check against Brushes.LightGray picks the read-only selection
                // colour for grey cells and the normal one otherwise.
                forBrush = selBrush = new SolidBrush(backBrush == Brushes.LightGray ? AppTheme.GridSelectionForeColorReadOnly : AppTheme.GridSelectionForeColor);
            }
            if (this._formatText != null)
            {
                string displayMem = "";
                // The row is taken by index from the current row's view, so cells in non-current
                // rows get their own row. Handlers receive an empty DisplayMember; leaving it
                // empty keeps the formatted text, while the brushes they set are always used.
                FormatTextArgs formatArgs = new FormatTextArgs(((DataRowView)source.Current).DataView[rowNum], text, displayMem, bkBrush, forBrush, rowNum);
                this._formatText(this, formatArgs);
                displayMem = formatArgs.DisplayMember.ToString();
                if (String.IsNullOrEmpty(displayMem))
                {
                    displayMem = text.ToString();
                }
                text = displayMem;
                bkBrush = formatArgs.BackBrush;
                forBrush = formatArgs.ForeBrush;
            }
            // Alignment comes from the editor, so painted text matches the alignment seen while
            // editing.
            this.PaintText(g, bounds, text, bkBrush, forBrush, alignToRight, this._editor.TextAlign);
            if (selBrush != null)
            {
                selBrush.Dispose();
            }
        }

        /// <summary>
        /// Convenience overload that always paints left-to-right.
        /// </summary>
        public void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush)
        {
            Paint(g, bounds, source, rowNum, backBrush, foreBrush, false);
        }

        /// <summary>
        /// Fills the whole cell, then draws in a rectangle shifted down and shortened by 2 *
        /// borderWidth. With borderWidth 1 and a 20-pixel cell, the text area starts 2 pixels lower
        /// and is 18 pixels high. Left maps to Near and Right to Far, which flip under
        /// DirectionRightToLeft. NewStyle also centres the text vertically.
        /// </summary>
        protected void PaintText(System.Drawing.Graphics g, Rectangle textBounds, string text, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight, HorizontalAlignment textAlign)
        {
            Rectangle rect = textBounds;
            using (StringFormat format = new StringFormat())
            {
                if (AppTheme.NewStyle)
                {
                    format.LineAlignment = StringAlignment.Center;
                }
                if (alignToRight)
                {
                    format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                }
                format.Alignment = textAlign == HorizontalAlignment.Center ? StringAlignment.Center :
                    (textAlign == HorizontalAlignment.Left ? StringAlignment.Near : StringAlignment.Far);
                format.FormatFlags |= StringFormatFlags.NoWrap;
                g.FillRectangle(backBrush, rect);
                rect.Offset(0, 2 * borderWidth);
                rect.Height -= 2 * borderWidth;
                g.DrawString(text, this.DataGridTableStyle.DataGrid.Font, foreBrush, rect, format);
            }
        }

        /// <summary>
        /// DBNull gives NullText. An IFormattable value with a non-empty Format uses
        /// ToString(Format, FormatInfo), e.g. decimal 1234.5 with "N2" becomes "1,234.50" in a
        /// comma-grouping culture. An invalid format string falls back to the plain ToString.
        /// </summary>
        private string format(object value)
        {
            if (value is DBNull)
            {
                return this.NullText;
            }
            System.IFormattable formattable = value as System.IFormattable;
            if (!string.IsNullOrEmpty(this.Format) && formattable != null)
            {
                try
                {
                    return formattable.ToString(this.Format, this.FormatInfo);
                }
                catch
                {
                    if (value == null)
                    {
                        return "";
                    }
                    return value.ToString();
                }
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// Empties the editor's bounds before the base gives focus away, so the editor does not
        /// stay drawn over the cell.
        /// </summary>
        protected override void ConcedeFocus()
        {
            _editor.Bounds = Rectangle.Empty;

            base.ConcedeFocus();
        }

        //方便删除网格是从其Parent里解引
        protected override void SetDataGridInColumn(DataGrid value)
        {
            base.SetDataGridInColumn(value);

            if (_editor.Parent != value && _editor.Parent != null)
            {
                _editor.Parent.Controls.Remove(_editor);
                _editor.Parent = null;
            }

            if (value != null)
            {
                value.Controls.Add(_editor);
            }
        }

        /// <summary>
        /// Rows must be at least one pixel taller than the editor so it fits inside the cell.
        /// </summary>
        protected override int GetMinimumHeight()
        {
            return _editor.Height + 1;
        }

        #region ICGridColumn 成员

        /// <summary>
        /// Explicit interface members forward straight to the inherited MappingName and Format.
        /// </summary>
        string ICGridColumn.MappingName
        {
            get
            {
                return MappingName;
            }
            set
            {
                MappingName = value;
            }
        }

        string ICGridColumn.Format
        {
            get
            {
                return Format;
            }
            set
            {
                Format = value;
            }
        }

        #endregion
    }
}
