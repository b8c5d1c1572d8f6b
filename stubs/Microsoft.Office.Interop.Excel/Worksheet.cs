// Stand-in for Excel automation worksheets and ranges (see Application.cs): cells, addresses,
// values, number formats, fill, bold and borders kept in NPOI; Paste writes the clipboard's
// tab-separated text as Excel would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public class _Worksheet
    {
        private readonly _Workbook workbook;
        private readonly ISheet sheet;

        internal _Worksheet(_Workbook workbook, ISheet sheet)
        {
            this.workbook = workbook;
            this.sheet = sheet;
        }

        internal ISheet Sheet
        {
            get { return this.sheet; }
        }

        public string Name
        {
            get { return this.sheet.SheetName; }
            set { this.workbook.Book.SetSheetName(this.workbook.Book.GetSheetIndex(this.sheet), value); }
        }

        public Range Cells
        {
            get { return new Range(this.sheet, 1, 1, this.sheet.Workbook.SpreadsheetVersion.MaxRows, this.sheet.Workbook.SpreadsheetVersion.MaxColumns); }
        }

        /// <summary>
        /// The range always starts at A1 and reaches the last row and widest row written, whereas
        /// Excel's UsedRange starts at the first used cell.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                int lastColumn = 0;
                for (int r = 0; r <= this.sheet.LastRowNum; r++)
                {
                    IRow row = this.sheet.GetRow(r);
                    if (row != null)
                    {
                        lastColumn = Math.Max(lastColumn, (int) row.LastCellNum);
                    }
                }
                return new Range(this.sheet, 1, 1, this.sheet.PhysicalNumberOfRows == 0 ? 1 : this.sheet.LastRowNum + 1, Math.Max(lastColumn, 1));
            }
        }

        public Shapes Shapes
        {
            get { return new Shapes(); }
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            Range first = this.At(Cell1);
            Range last = Cell2 == null || Cell2 == Type.Missing || Cell2 is System.Reflection.Missing ? first : this.At(Cell2);
            return new Range(this.sheet, Math.Min(first.Row, last.Row), Math.Min(first.Column, last.Column),
                Math.Max(first.LastRow, last.LastRow), Math.Max(first.LastColumn, last.LastColumn));
        }

        // Writes the clipboard's text, one line per row and tab-separated cells, from Destination down.
        public void Paste(object Destination, object Link)
        {
            Range at = Destination as Range ?? this.get_Range("A1", null);
            string text = System.Windows.Forms.Clipboard.GetText();
            string[] lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split('\t');
                for (int j = 0; j < cells.Length; j++)
                {
                    double number;
                    object value = double.TryParse(cells[j], NumberStyles.Float, CultureInfo.CurrentCulture, out number) ? (object) number : cells[j];
                    if (cells[j].Length > 0)
                    {
                        new Range(this.sheet, at.Row + i, at.Column + j, at.Row + i, at.Column + j).Value2 = value;
                    }
                }
            }
        }

        private Range At(object cell)
        {
            Range range = cell as Range;
            if (range != null)
            {
                return range;
            }
            string[] parts = ((string) cell).Split(':');
            CellReference a = new CellReference(parts[0]);
            CellReference b = parts.Length > 1 ? new CellReference(parts[1]) : a;
            return new Range(this.sheet, a.Row + 1, a.Col + 1, b.Row + 1, b.Col + 1);
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(_Workbook workbook, ISheet sheet) : base(workbook, sheet)
        {
        }
    }

    // Pictures need Excel's drawing layer: the stand-in keeps the shape's place only.
    public class Shapes
    {
        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            return new Shape { Left = Left, Top = Top, Width = Width, Height = Height };
        }
    }

    public class Shape
    {
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        /// <summary>
        /// The current width is multiplied whatever RelativeToOriginalSize and Scale say, so Left
        /// and Top never move; Excel can scale from the original size and from the middle or
        /// bottom-right.
        /// </summary>
        public void ScaleWidth(float Factor, MsoTriState RelativeToOriginalSize, object Scale)
        {
            this.Width *= Factor;
        }

        /// <summary>
        /// As with ScaleWidth, the original size and the scale origin are ignored.
        /// </summary>
        public void ScaleHeight(float Factor, MsoTriState RelativeToOriginalSize, object Scale)
        {
            this.Height *= Factor;
        }
    }

    public class Interior
    {
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        // Excel's palette index n is the file palette's n + 7 (15, grey 25%, is 22).
        public object ColorIndex
        {
            // Reading always gives null here, whereas Excel returns the range's colour index.
            get { return null; }
            set
            {
                short index = (short) (Convert.ToInt32(value) + 7);
                this.range.Restyle("fill" + index, s => { s.FillForegroundColor = index; s.FillPattern = FillPattern.SolidForeground; });
            }
        }
    }

    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public object Bold
        {
            // Reading always gives null here, unlike Excel.
            get { return null; }
            set
            {
                bool bold = Convert.ToBoolean(value);
                IWorkbook book = this.range.Sheet.Workbook;
                // The new font has only its bold flag set, so the cells' font name, size and
                // colour return to the workbook default, whereas Excel changes bold alone.
                IFont font = book.CreateFont();
                font.IsBold = bold;
                this.range.Restyle("bold" + bold, s => s.SetFont(font));
            }
        }
    }

    public class Range
    {
        private readonly ISheet sheet;

        internal Range(ISheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            this.Row = row;
            this.Column = column;
            this.LastRow = lastRow;
            this.LastColumn = lastColumn;
        }

        internal ISheet Sheet
        {
            get { return this.sheet; }
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        internal int LastRow { get; private set; }
        internal int LastColumn { get; private set; }

        public int Count
        {
            get { return (this.LastRow - this.Row + 1) * (this.LastColumn - this.Column + 1); }
        }

        /// <summary>
        /// Only the Count matches Excel's Rows: the range is just its first column, so writing a
        /// value through it reaches only that column, not whole rows.
        /// </summary>
        public Range Rows
        {
            get { return new Range(this.sheet, this.Row, this.Column, this.LastRow, this.Column); }
        }

        /// <summary>
        /// Only the Count matches Excel's Columns: the range is just its first row, so a value
        /// written through it reaches only that row.
        /// </summary>
        public Range Columns
        {
            get { return new Range(this.sheet, this.Row, this.Column, this.Row, this.LastColumn); }
        }

        // The cell at RowIndex, ColumnIndex (1-based) from the range's top-left; setting writes its value.
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = this.Row + Convert.ToInt32(RowIndex) - 1;
                int c = this.Column + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(this.sheet, r, c, r, c);
            }
            set
            {
                ((Range) this[RowIndex, ColumnIndex]).Value2 = value;
            }
        }

        /// <summary>
        /// Only the top-left cell is read, whereas Excel returns a two-dimensional array for a
        /// range of several cells.
        /// </summary>
        public object Value2
        {
            get
            {
                ICell cell = this.Existing(this.Row, this.Column);
                return cell == null ? null : Get(cell);
            }
            set
            {
                foreach (ICell cell in this.Made())
                {
                    Put(cell, value);
                }
            }
        }

        // The value of the range's top-left cell (RangeValueDataType is not used).
        public object get_Value(object RangeValueDataType)
        {
            // A date cell gives its serial number here, as Value2 does, whereas Excel's Value
            // gives a date.
            return this.Value2;
        }

        public object Text
        {
            get
            {
                ICell cell = this.Existing(this.Row, this.Column);
                return cell == null ? "" : new DataFormatter(CultureInfo.CurrentCulture).FormatCellValue(cell);
            }
        }

        public object NumberFormat
        {
            // Reading always gives null here, whereas Excel returns the format code.
            get { return null; }
            set
            {
                string format = Convert.ToString(value);
                short index = this.sheet.Workbook.CreateDataFormat().GetFormat(format);
                this.Restyle("fmt" + format, s => s.DataFormat = index);
            }
        }

        /// <summary>
        /// Local format codes are taken as the same codes as NumberFormat, while Excel reads them
        /// in the user's locale.
        /// </summary>
        public object NumberFormatLocal
        {
            get { return this.NumberFormat; }
            set { this.NumberFormat = value; }
        }

        public Interior Interior
        {
            get { return new Interior(this); }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        public object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color)
        {
            // LineStyle, ColorIndex and Color are ignored, so even xlLineStyleNone draws a line,
            // and xlThick is drawn as medium, unlike Excel.
            BorderStyle border = Weight == XlBorderWeight.xlThin || Weight == XlBorderWeight.xlHairline ? BorderStyle.Thin : BorderStyle.Medium;
            foreach (ICell cell in this.Made())
            {
                int r = cell.RowIndex + 1;
                int c = cell.ColumnIndex + 1;
                string key = "border" + (r == this.Row) + (r == this.LastRow) + (c == this.Column) + (c == this.LastColumn) + border;
                new Range(this.sheet, r, c, r, c).Restyle(key, s =>
                {
                    if (r == this.Row) s.BorderTop = border;
                    if (r == this.LastRow) s.BorderBottom = border;
                    if (c == this.Column) s.BorderLeft = border;
                    if (c == this.LastColumn) s.BorderRight = border;
                });
            }
            return true;
        }

        // Gives every cell of the range a copy of its style changed by change; copies are shared
        // by cells that had the same style and get the same change (key).
        internal void Restyle(string key, Action<ICellStyle> change)
        {
            Dictionary<string, ICellStyle> made = StyleCache(this.sheet.Workbook);
            foreach (ICell cell in this.Made())
            {
                string id = cell.CellStyle.Index + "|" + key;
                ICellStyle style;
                if (!made.TryGetValue(id, out style))
                {
                    style = this.sheet.Workbook.CreateCellStyle();
                    style.CloneStyleFrom(cell.CellStyle);
                    change(style);
                    made[id] = style;
                }
                cell.CellStyle = style;
            }
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IWorkbook, Dictionary<string, ICellStyle>> Styles = new System.Runtime.CompilerServices.ConditionalWeakTable<IWorkbook, Dictionary<string, ICellStyle>>();

        private static Dictionary<string, ICellStyle> StyleCache(IWorkbook book)
        {
            return Styles.GetOrCreateValue(book);
        }

        private ICell Existing(int row, int column)
        {
            IRow r = this.sheet.GetRow(row - 1);
            return r == null ? null : r.GetCell(column - 1);
        }

        // The range's cells, made where missing; the whole-sheet range (Cells) stops at the cells written.
        private IEnumerable<ICell> Made()
        {
            bool whole = this.LastRow >= this.sheet.Workbook.SpreadsheetVersion.MaxRows;
            int lastRow = whole ? Math.Max(this.sheet.LastRowNum + 1, this.Row) : this.LastRow;
            for (int r = this.Row; r <= lastRow; r++)
            {
                IRow row = this.sheet.GetRow(r - 1) ?? this.sheet.CreateRow(r - 1);
                int lastColumn = whole ? Math.Max((int) row.LastCellNum, this.Column) : this.LastColumn;
                for (int c = this.Column; c <= lastColumn; c++)
                {
                    yield return row.GetCell(c - 1) ?? row.CreateCell(c - 1);
                }
            }
        }

        internal static object Get(ICell cell)
        {
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    return cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                // Error cells give null here, whereas Excel's Value2 gives an error code number.
                default:
                    return null;
            }
        }

        internal static void Put(ICell cell, object value)
        {
            if (value == null || value == DBNull.Value)
            {
                cell.SetBlank();
            }
            else if (value is bool)
            {
                cell.SetCellValue((bool) value);
            }
            else if (value is DateTime)
            {
                cell.SetCellValue((DateTime) value);
            }
            else if (value is string)
            {
                // Text is stored exactly as given, whereas Excel turns a string such as "=A1+1"
                // into a formula and a numeric string into a number.
                cell.SetCellValue((string) value);
            }
            else if (value is IConvertible && !(value is char))
            {
                cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }
            else
            {
                cell.SetCellValue(value.ToString());
            }
        }
    }
}
