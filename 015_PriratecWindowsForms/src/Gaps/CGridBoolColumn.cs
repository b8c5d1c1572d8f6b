using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Grid check-box column; EnableCell lets the screen make a cell read-only for its row.
    /// </summary>
    public class CGridBoolColumn : DataGridBoolColumn
    {
        public event GridEnableEventHandler EnableCell;

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
            if (EnableCell != null)
            {
                GridEnableEventArgs e = new GridEnableEventArgs(source.List[rowNum] as DataRowView, rowNum, MappingName, true, true);
                EnableCell(this, e);
                if (!e.EnableCellValue || !e.EnableRowValue)
                    readOnly = true;
            }
            base.Edit(source, rowNum, bounds, readOnly, displayText, cellIsVisible);
        }
    }
}
