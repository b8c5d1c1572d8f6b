/*
 * Check-box column of the classic DataGrid that lets handlers restyle and lock cells row by row.
 * Paint raises FormatText with the painted row and the cell value, then paints with whatever
 * brushes the handler left in the arguments. Edit raises EnableCell and forces the cell read-only
 * when the handler clears either the cell flag or the row flag.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Grid check-box column; EnableCell lets the screen make a cell read-only for its row.
    /// </summary>
    public class CGridBoolColumn : DataGridBoolColumn, ICGridColumn
    {
        public event GridEnableEventHandler EnableCell;

        // Column settings the grid's column list (ICGridColumn) carries for every column.
        public string Format { get; set; }
        public bool Lock { get; set; }
        public bool Frozen { get; set; }
        public bool Visible { get; set; } = true;
        public bool OutOfPSWD { get; set; }
        public event ColumnEventHandler EnterCell;
        public event ColumnEventHandler ExitCell;
        /// <summary>Raised for every cell painted; the handler may change the cell's brushes.</summary>
        public event FormatTextEventHandler FormatText;

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // The event is raised only when a handler is attached and the current item is a
            // DataRowView. Otherwise the cell paints with the brushes passed in.
            if (FormatText != null && source.Current is DataRowView)
            {
                object value = GetColumnValueAtRow(source, rowNum);
                // The row is looked up by rowNum in the current row's DataView, so the handler
                // gets the painted row rather than the current one. The text argument is empty.
                FormatTextArgs args = new FormatTextArgs(((DataRowView)source.Current).DataView[rowNum], value, "", backBrush, foreBrush, rowNum);
                FormatText(this, args);
                // A handler may replace either brush; reading both back makes base.Paint use the
                // replacements.
                backBrush = args.BackBrush;
                foreBrush = args.ForeBrush;
            }
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
            if (EnableCell != null)
            {
                // Both flags start true and a handler clears one to lock the cell. Because of the
                // as cast, a non-DataRowView item arrives as null.
                GridEnableEventArgs e = new GridEnableEventArgs(source.List[rowNum] as DataRowView, rowNum, MappingName, true, true);
                EnableCell(this, e);
                // Handlers can only add read-only: a cell that was already read-only stays so,
                // because readOnly is never set back to false.
                if (!e.EnableCellValue || !e.EnableRowValue)
                    readOnly = true;
            }
            base.Edit(source, rowNum, bounds, readOnly, displayText, cellIsVisible);
        }
    }
}
