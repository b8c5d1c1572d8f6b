using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>Check-box column of CDataGrid (boolean data columns, e.g. the screens' SEL / ROW_CHK).</summary>
    public class CGridBoolColumn : DataGridBoolColumn, ICGridColumn
    {
        public CGridBoolColumn()
        {
            AllowNull = false;
            Visible = true;
        }

        public string Format { get; set; }
        public bool Lock { get; set; }
        public bool Frozen { get; set; }
        public bool Visible { get; set; }
        public bool OutOfPSWD { get; set; }
        public event ColumnEventHandler EnterCell;
        public event ColumnEventHandler ExitCell;
        public event GridEnableEventHandler EnableCell;

        protected override void Edit(CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
            if (EnableCell != null)
            {
                GridEnableEventArgs e = new GridEnableEventArgs(source.List[rowNum] as System.Data.DataRowView, rowNum, MappingName, true, true);
                EnableCell(this, e);
                if (!e.EnableCellValue || !e.EnableRowValue)
                    readOnly = true;
            }
            base.Edit(source, rowNum, bounds, readOnly, displayText, cellIsVisible);
        }
    }

    /// <summary>Date column of CDataGrid: a text column whose Format is a date pattern.</summary>
    public class CGridDateTimeColumn : CGridTextBoxColumn
    {
        public CGridDateTimeColumn()
        {
            Format = "yyyy-MM-dd";
        }
    }
}
