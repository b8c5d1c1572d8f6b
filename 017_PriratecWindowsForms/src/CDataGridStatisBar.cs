/*
 * Paints a footer row under a CDataGrid with per-column sums or averages and the row count.
 * Setting DataGrid hooks the grid's refresh, horizontal-scroll and table-style events. Each
 * refresh recomputes the figures from the bound DataView and subscribes to list, row and column
 * changes, so later edits also recalculate and repaint. SummaryFields and AverageFields hold
 * newline-separated column names that Calculate turns into dictionary keys. OnPaint draws one cell
 * per visible column style, shifted by the scroll value so cells line up under grid columns, then
 * a row-header cell with the count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CDataGrid的统计栏
    /// </summary>
    public class CDataGridStatisBar : Panel
    {
        /// <summary>
        /// Docks to the bottom at 26 px high with a bold copy of the inherited font; the styles
        /// make OnPaint do all drawing, double-buffered, and repaint on every resize.
        /// </summary>
        public CDataGridStatisBar()
        {
            Dock = DockStyle.Bottom;
            Size = new Size(600, 26);
            Font = new Font(Font.Name, Font.Size, FontStyle.Bold, Font.Unit, Font.GdiCharSet,
                Font.GdiVerticalFont);
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }

        /// <summary>
        /// Null until DataGrid is assigned; Initialize and OnPaint both check it before touching
        /// the grid.
        /// </summary>
        private CDataGrid _grid;

        /// <summary>
        /// Keys are configured column names; a value is the formatted result, or an empty string
        /// when there is nothing to show for that column.
        /// </summary>
        private Dictionary<string, string> _summaryInfo = new Dictionary<string, string>();
        private Dictionary<string, string> _averageInfo = new Dictionary<string, string>();
        /// <summary>
        /// Taken from the currency manager's Count and drawn in the row-header cell only when
        /// greater than zero.
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// 关联的CDataGrid
        /// </summary>
        [Category("OnlineERP"), Browsable(true)]
        public CDataGrid DataGrid
        {
            get { return _grid; }
            set
            {
                // Only a different instance triggers wiring, so assigning the same grid again does
                // nothing.
                if (_grid != value)
                {
                    _grid = value;
                    // In the designer no grid events are hooked, so nothing is calculated at
                    // design time.
                    if (!DesignMode)
                    {
                        Initialize();
                    }
                }
            }
        }

        /// <summary>
        /// 平均值字段
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("平均值字段")]
        [Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
        public String AverageFields
        {
            get
            {
                return _averageFields;
            }
            set
            {
                // Windows line breaks from the multi-line editor are reduced to "\n" so
                // Split('\n') in Calculate gives bare names, e.g. "Qty\r\nAmount" becomes
                // "Qty\nAmount"; null is stored as empty.
                _averageFields = value != null ? value.Replace("\r\n", "\n") : string.Empty;
            }
        }

        /// <summary>
        /// 求和字段
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("求和字段")]
        [Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
        public String SummaryFields
        {
            get
            {
                return _summaryFields;
            }
            set
            {
                _summaryFields = value != null ? value.Replace("\r\n", "\n") : string.Empty;
            }
        }

        private string _summaryFields = string.Empty;
        private string _averageFields = string.Empty;

        private void Initialize()
        {
            if (_grid == null)
            {
                return;
            }
            // Removing each handler before adding it keeps a single registration if Initialize
            // runs again for the same grid.
            _grid.AfterRefresh -= _grid_AfterRefresh;
            _grid.AfterRefresh += _grid_AfterRefresh;
            _grid.GetHorScrollBar().ValueChanged -= _scroll_ValueChanged;
            _grid.GetHorScrollBar().ValueChanged += _scroll_ValueChanged;
            _grid.AfterCreateTableStyle -= _grid_AfterCreateTableStyle;
            _grid.AfterCreateTableStyle += _grid_AfterCreateTableStyle;
        }

        /// <summary>
        /// Runs once the grid has built its table style; width changes on any column and additions
        /// or removals of columns repaint the footer so cells keep matching the column layout.
        /// </summary>
        void _grid_AfterCreateTableStyle(object sender, EventArgs e)
        {
            foreach (DataGridColumnStyle style in _grid.DBGridTableStyle.GridColumnStyles)
            {
                style.WidthChanged += (a, b) => Invalidate();
            }
            _grid.DBGridTableStyle.GridColumnStyles.CollectionChanged += (a, b) => Invalidate();
        }

        void _grid_AfterRefresh(object sender, EventArgs e)
        {
            Calculate();

            // Uses the same DataSource/DataMember pair as the grid so the footer reads exactly the
            // list the grid shows.
            var cm = _grid.BindingContext[_grid.DataSource, _grid.DataMember] as CurrencyManager;
            if (cm != null)
            {
                cm.ListChanged -= _cm_ListChanged;
                cm.ListChanged += _cm_ListChanged;
                var dv = cm.List as DataView;
                // Table-level events are hooked only for editable views, so in-place cell edits
                // also refresh the totals.
                if (dv != null && dv.AllowEdit)
                {
                    dv.Table.ColumnChanged -= Table_ColumnChanged;
                    dv.Table.ColumnChanged += Table_ColumnChanged;
                    dv.Table.RowChanged -= Table_RowChanged;
                    dv.Table.RowChanged += Table_RowChanged;
                }
            }
        }

        void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            Calculate();
            Invalidate();
        }

        void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            Calculate();
            Invalidate();
        }

        /// <summary>
        /// Rebuilds both dictionaries from the field strings on every call, so a field removed from
        /// the configuration no longer shows. An empty field string still yields one empty key,
        /// which matches no column and stays blank.
        /// </summary>
        private void Calculate()
        {
            if (_grid.DataSource == null)
            {
                return;
            }

            var cm = _grid.BindingContext[_grid.DataSource, _grid.DataMember] as CurrencyManager;
            if (cm == null)
            {
                return;
            }

            _averageInfo.Clear();
            if (_averageFields != null)
            {
                foreach (var column in _averageFields.Split('\n'))
                {
                    _averageInfo[column] = "";
                }
            }
            _summaryInfo.Clear();
            if (_summaryFields != null)
            {
                foreach (var column in _summaryFields.Split('\n'))
                {
                    _summaryInfo[column] = "";
                }
            }
            
            DataView dv = cm.List as DataView;

            // Set before the DataView check, so a list that is not a DataView still shows its
            // count while sums and averages stay blank.
            _totalCount = cm.Count;
            if (dv == null)
            {
                return;
            }

            // Iterates a copy of the keys because the loop writes values back into the same
            // dictionary.
            foreach (string fieldName in _summaryInfo.Keys.ToArray())
            {
                decimal sum = new decimal(0);
                if (dv.Table.Columns.Contains(fieldName))
                {
                    foreach (DataRowView drv in dv)
                    {
                            decimal item = new decimal(0);
                            // Each cell is parsed from its ToString text; DBNull gives an empty
                            // string and, like any non-numeric text, fails to parse and is
                            // skipped.
                            if (decimal.TryParse(drv[fieldName].ToString(), out item))
                            {
                                sum += item;
                            }
                    }
                    
                }
               
                // A total of exactly zero leaves the cell blank rather than showing 0.
                if (sum != 0)
                {
                    ICGridColumn column = _grid.DBGridTableStyle.GridColumnStyles[fieldName] as ICGridColumn;
                    // Uses the column's own Format when it is an ICGridColumn with one, otherwise
                    // "F3", e.g. 12.5 becomes "12.500".
                    string format = (column != null && !string.IsNullOrEmpty(column.Format)) ? column.Format : "F3";
                    _summaryInfo[fieldName] = sum.ToString(format);
                }
            }

            foreach (string fieldName in _averageInfo.Keys.ToArray())
            {
                decimal sum = new decimal(0);
                decimal count = new decimal(0);
                if (dv.Table.Columns.Contains(fieldName))
                {
                    foreach (DataRowView drv in dv)
                    {
                            decimal item = new decimal(0);
                            if (decimal.TryParse(drv[fieldName].ToString(), out item))
                            {
                                sum += item;
                            }
                        // Counted for every row, parsed or not, so blanks act as zero: 10, blank,
                        // 20 gives sum 30, count 3, average "10.000".
                        count++;
                    }
                    
                }

                // As with sums, an average whose sum is zero is left blank.
                if (sum != 0 && count != 0)
                {
                    ICGridColumn column = _grid.DBGridTableStyle.GridColumnStyles[fieldName] as ICGridColumn;
                    string format = (column != null && !string.IsNullOrEmpty(column.Format)) ? column.Format : "F3";
                    _averageInfo[fieldName] = (sum / count).ToString(format);
                }
            }
        }

        void _cm_ListChanged(object sender, ListChangedEventArgs e)
        {
            Calculate();
            Invalidate();
        }

        /// <summary>
        /// Scrolling moves the grid columns, so the footer must repaint to move its cells with
        /// them.
        /// </summary>
        void _scroll_ValueChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        void _grid_Layout(object sender, LayoutEventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Paints nothing custom until a grid with a data source is attached.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_grid == null || _grid.DataSource == null)
            {
                base.OnPaint(e);
                return;
            }
            int height = Height;
            Graphics g = e.Graphics;

            ScrollBar hScrollBar = _grid.GetHorScrollBar();
            // Cells start right of the row header and slide left by the scroll value; e.g. row
            // header 40, scroll 100, non-flat mode gives x = 40 - 100 + 2 = -58, so the first cell
            // is partly off-screen.
            int scrollingOffset = hScrollBar.Visible ? hScrollBar.Value : 0;
            int x = _grid.DBGridTableStyle.RowHeaderWidth - scrollingOffset + (_grid.FlatMode ? 0 : 2);
            int y = 0;

            using (SolidBrush _BackBrush = new SolidBrush(Color.White))
            using (SolidBrush _ForeBrush = new SolidBrush(ForeColor))
            using (Pen _EndLinePen = new Pen(Color.Gray, 1))
            using (StringFormat _StringFormat = new StringFormat())
            {
                _StringFormat.Alignment = StringAlignment.Far;
                _StringFormat.LineAlignment = StringAlignment.Center;
                _StringFormat.FormatFlags =  StringFormatFlags.NoWrap | StringFormatFlags.NoClip;

                using (Bitmap _Buffer = new Bitmap(Width, height))
                {
                    {

                        for (int i = 0; i < _grid.DBGridTableStyle.GridColumnStyles.Count; i++)
                        {
                            // Hidden columns of zero or negative width are skipped and do not
                            // advance x, matching the grid's layout.
                            if (_grid.DBGridTableStyle.GridColumnStyles[i].Width <= 0)
                            {
                                continue;
                            }
                            // ColumnStylesInfo is keyed by the style's MappingName; its ColumnName
                            // is what the dictionaries are looked up by.
                            var columnStyleInfo = _grid.ColumnStylesInfo[_grid.DBGridTableStyle.GridColumnStyles[i].MappingName];
                            using (Image _SubBuffer = new Bitmap(columnStyleInfo.ColumnStyle.Width, height))
                            using (Graphics _SubBufferGraphics = Graphics.FromImage(_SubBuffer))
                            {
                                Rectangle _Rectangle = new Rectangle(0, 0, _SubBuffer.Width, _SubBuffer.Height);

                                _SubBufferGraphics.FillRectangle(_BackBrush, _Rectangle);
                                if (!_grid.FlatMode)
                                {
                                    ControlPaint.DrawBorder3D(_SubBufferGraphics, _Rectangle, Border3DStyle.RaisedInner);
                                }
                                // A column named in both lists shows its sum; the average is drawn
                                // only when no sum entry exists.
                                if (_summaryInfo != null && _summaryInfo.ContainsKey(columnStyleInfo.ColumnName))
                                {
                                    _SubBufferGraphics.DrawString(_summaryInfo[columnStyleInfo.ColumnName],
                                        Font, _ForeBrush, _Rectangle, _StringFormat);
                                }
                                else if (_averageInfo != null && _averageInfo.ContainsKey(columnStyleInfo.ColumnName))
                                {
                                    _SubBufferGraphics.DrawString(_averageInfo[columnStyleInfo.ColumnName],
                                        Font, _ForeBrush, _Rectangle, _StringFormat);
                                }

                                _SubBufferGraphics.Save();

                                // Each cell is rendered into its own bitmap and copied at x, so
                                // text is clipped to the column width.
                                g.DrawImage(_SubBuffer, x, y, _SubBuffer.Width, _SubBuffer.Height);

                                x += columnStyleInfo.ColumnStyle.Width;
                            }
                        }
                    }
                }

                // Drawn after the column cells so the row-header cell covers any cell that
                // scrolled under it at the left; the count is centred.
                _StringFormat.Alignment = StringAlignment.Center;
                if (_grid.DBGridTableStyle.GridColumnStyles.Count > 0)
                {
                    using (Image _SubBuffer = new Bitmap(_grid.RowHeaderWidth + (_grid.FlatMode ? 0 : 2), height))
                    using (Graphics _SubBufferGraphics = Graphics.FromImage(_SubBuffer))
                    {
                        Rectangle _Rectangle = new Rectangle(0, 0, _SubBuffer.Width, _SubBuffer.Height);

                        _SubBufferGraphics.FillRectangle(_BackBrush, _Rectangle);
                        if (!_grid.FlatMode)
                        {
                            ControlPaint.DrawBorder3D(_SubBufferGraphics, _Rectangle, Border3DStyle.RaisedInner);
                        }
                        // The gray line marks the left edge of the row-header cell.
                        _SubBufferGraphics.DrawLine(_EndLinePen, 0, 0, 0, _SubBuffer.Height);
                        if (_totalCount> 0)
                        {
                            _SubBufferGraphics.DrawString(_totalCount.ToString(), Font, _ForeBrush, _Rectangle, _StringFormat);
                        }

                        _SubBufferGraphics.Save();

                        // Always placed at x 0, independent of the horizontal scroll offset.
                        g.DrawImage(_SubBuffer, x: 0, y: y, width: _SubBuffer.Width, height: _SubBuffer.Height);
                    }
                }
            }
        }
    }
}
