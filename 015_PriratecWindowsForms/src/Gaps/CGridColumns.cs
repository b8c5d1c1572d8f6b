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
        /// <summary>Raised for every cell painted; the handler may change the cell's brushes.</summary>
        public event FormatTextEventHandler FormatText;

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            if (FormatText != null && source.Current is System.Data.DataRowView)
            {
                object value = GetColumnValueAtRow(source, rowNum);
                FormatTextArgs args = new FormatTextArgs(((System.Data.DataRowView)source.Current).DataView[rowNum], value, "", backBrush, foreBrush, rowNum);
                FormatText(this, args);
                backBrush = args.BackBrush;
                foreBrush = args.ForeBrush;
            }
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }
    }

    /// <summary>Date column of CDataGrid: a text column whose Format is a date pattern.</summary>
    public class CGridDateTimeColumn : CGridDateTimeTextBoxColumn
    {
        public CGridDateTimeColumn()
        {
            Format = "yyyy-MM-dd";
        }
    }

    /// <summary>
    /// Date column of CDataGrid typed in as text (a text column with a date Format); its date
    /// picker settings (e.g. ShowCheckBox) are kept on Editor.
    /// </summary>
    public class CGridDateTimeTextBoxColumn : CGridTextBoxColumn
    {
        private readonly CDateTimePicker _picker = new CDateTimePicker();

        public CGridDateTimeTextBoxColumn()
        {
            Format = "yyyy-MM-dd";
        }

        public new CDateTimePicker Editor
        {
            get { return _picker; }
        }
    }
}
