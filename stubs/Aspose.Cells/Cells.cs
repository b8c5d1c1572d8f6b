// Stand-in for Aspose.Cells cells, cell ranges and styles, handing on to NPOI (see Workbook.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class Cells
    {
        private readonly Workbook workbook;
        private readonly ISheet sheet;

        internal Cells(Workbook workbook, ISheet sheet)
        {
            this.workbook = workbook;
            this.sheet = sheet;
        }

        public Cell this[int row, int column]
        {
            get { return new Cell(this.workbook, this.sheet, row, column); }
        }

        // Index of the last row holding a value; -1 for an empty sheet.
        public int MaxDataRow
        {
            get
            {
                for (int r = this.sheet.LastRowNum; r >= 0; r--)
                {
                    if (LastValueColumn(this.sheet.GetRow(r)) >= 0)
                    {
                        return r;
                    }
                }
                return -1;
            }
        }

        // Index of the last column holding a value in any row; -1 for an empty sheet.
        public int MaxDataColumn
        {
            get
            {
                int max = -1;
                for (int r = 0; r <= this.sheet.LastRowNum; r++)
                {
                    max = Math.Max(max, LastValueColumn(this.sheet.GetRow(r)));
                }
                return max;
            }
        }

        public int MaxRow
        {
            get { return this.sheet.PhysicalNumberOfRows == 0 ? -1 : this.sheet.LastRowNum; }
        }

        public int MaxColumn
        {
            get
            {
                int max = -1;
                for (int r = 0; r <= this.sheet.LastRowNum; r++)
                {
                    IRow row = this.sheet.GetRow(r);
                    if (row != null && row.LastCellNum > 0)
                    {
                        max = Math.Max(max, row.LastCellNum - 1);
                    }
                }
                return max;
            }
        }

        public DataTable ExportDataTable(int firstRow, int firstColumn, int totalRows, int totalColumns, bool exportColumnName)
        {
            DataTable table = new DataTable();
            int start = firstRow;
            for (int c = 0; c < totalColumns; c++)
            {
                string name = exportColumnName ? this[firstRow, firstColumn + c].StringValue : "";
                table.Columns.Add(string.IsNullOrEmpty(name) || table.Columns.Contains(name) ? "Column" + (c + 1) : name, typeof(object));
            }
            if (exportColumnName)
            {
                start++;
            }
            for (int r = start; r < firstRow + totalRows; r++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < totalColumns; c++)
                {
                    object value = this[r, firstColumn + c].Value;
                    row[c] = value ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        public Range CreateRange(int firstIndex, int number, bool isVertical)
        {
            return isVertical
                ? new Range(this, 0, firstIndex, this.sheet.Workbook.SpreadsheetVersion.LastRowIndex + 1, number)
                : new Range(this, firstIndex, 0, number, this.sheet.Workbook.SpreadsheetVersion.LastColumnIndex + 1);
        }

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            return new Range(this, firstRow, firstColumn, totalRows, totalColumns);
        }

        internal int LastRowIndex
        {
            get { return this.sheet.LastRowNum; }
        }

        private static int LastValueColumn(IRow row)
        {
            if (row == null)
            {
                return -1;
            }
            for (int c = row.LastCellNum - 1; c >= 0; c--)
            {
                ICell cell = row.GetCell(c);
                if (cell != null && cell.CellType != CellType.Blank && !(cell.CellType == CellType.String && cell.StringCellValue.Length == 0))
                {
                    return c;
                }
            }
            return -1;
        }
    }

    public class Cell
    {
        private readonly Workbook workbook;
        private readonly ISheet sheet;
        private readonly int row;
        private readonly int column;

        internal Cell(Workbook workbook, ISheet sheet, int row, int column)
        {
            this.workbook = workbook;
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        private ICell Existing
        {
            get
            {
                IRow r = this.sheet.GetRow(this.row);
                return r == null ? null : r.GetCell(this.column);
            }
        }

        private ICell Made
        {
            get
            {
                IRow r = this.sheet.GetRow(this.row) ?? this.sheet.CreateRow(this.row);
                return r.GetCell(this.column) ?? r.CreateCell(this.column);
            }
        }

        public object Value
        {
            get
            {
                ICell cell = this.Existing;
                if (cell == null)
                {
                    return null;
                }
                CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (type)
                {
                    case CellType.Numeric:
                        if (DateUtil.IsCellDateFormatted(cell))
                        {
                            return cell.DateCellValue;
                        }
                        return cell.NumericCellValue;
                    case CellType.String:
                        return cell.StringCellValue;
                    case CellType.Boolean:
                        return cell.BooleanCellValue;
                    default:
                        return null;
                }
            }
        }

        public string StringValue
        {
            get
            {
                ICell cell = this.Existing;
                return cell == null ? "" : new DataFormatter(CultureInfo.CurrentCulture).FormatCellValue(cell);
            }
        }

        public void PutValue(object value)
        {
            ICell cell = this.Made;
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
                cell.SetCellValue((string) value);
            }
            else if (value is IConvertible && IsNumber(value))
            {
                cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }
            else
            {
                cell.SetCellValue(value.ToString());
            }
        }

        public void PutValue(string value, bool isConverted)
        {
            double number;
            DateTime date;
            if (isConverted && double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
            {
                this.PutValue(number);
            }
            else if (isConverted && DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                this.PutValue(date);
            }
            else
            {
                this.PutValue(value);
            }
        }

        public void SetStyle(Style style)
        {
            this.Made.CellStyle = style.For(this.workbook.Book);
        }

        private static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }

    public class Range
    {
        private readonly Cells cells;
        private readonly int firstRow;
        private readonly int firstColumn;
        private readonly int totalRows;
        private readonly int totalColumns;

        internal Range(Cells cells, int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            this.cells = cells;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.totalRows = totalRows;
            this.totalColumns = totalColumns;
        }

        // Styles every cell of the range that lies within the rows written so far.
        public void SetStyle(Style style)
        {
            // This stub skips cells beyond the last written row and the widest used column.
            // Aspose.Cells Range.SetStyle covers the whole range it was given.
            int lastRow = Math.Min(this.firstRow + this.totalRows - 1, this.cells.LastRowIndex);
            int lastColumn = Math.Min(this.firstColumn + this.totalColumns - 1, Math.Max(this.cells.MaxColumn, this.firstColumn));
            for (int r = this.firstRow; r <= lastRow; r++)
            {
                for (int c = this.firstColumn; c <= lastColumn; c++)
                {
                    this.cells[r, c].SetStyle(style);
                }
            }
        }
    }

    public enum BackgroundType
    {
        None,
        Solid
    }

    public class Font
    {
        public bool IsBold { get; set; }
    }

    public class Style
    {
        private readonly Font font = new Font();
        private readonly Dictionary<IWorkbook, ICellStyle> made = new Dictionary<IWorkbook, ICellStyle>();

        public Font Font
        {
            get { return this.font; }
        }

        public BackgroundType Pattern { get; set; }
        public System.Drawing.Color ForegroundColor { get; set; }
        public int Number { get; set; }
        public string Custom { get; set; }

        internal ICellStyle For(IWorkbook book)
        {
            ICellStyle style;
            // Once a style has been made for a book, later changes to this Style's properties are
            // ignored for that book. In Aspose.Cells, each SetStyle applies the style's current
            // settings.
            if (this.made.TryGetValue(book, out style))
            {
                return style;
            }
            style = book.CreateCellStyle();
            if (this.font.IsBold)
            {
                IFont bold = book.CreateFont();
                bold.IsBold = true;
                style.SetFont(bold);
            }
            if (this.Pattern == BackgroundType.Solid)
            {
                style.FillPattern = FillPattern.SolidForeground;
                XSSFCellStyle xssf = style as XSSFCellStyle;
                if (xssf != null)
                {
                    xssf.SetFillForegroundColor(new XSSFColor(new byte[] { this.ForegroundColor.R, this.ForegroundColor.G, this.ForegroundColor.B }));
                }
                else
                {
                    // In .xls books, every solid fill becomes 25% grey whatever ForegroundColor
                    // holds. Aspose.Cells keeps the chosen colour in both formats.
                    style.FillForegroundColor = IndexedColors.Grey25Percent.Index;
                }
            }
            if (!string.IsNullOrEmpty(this.Custom))
            {
                style.DataFormat = book.CreateDataFormat().GetFormat(this.Custom);
            }
            else if (this.Number != 0)
            {
                style.DataFormat = (short) this.Number;
            }
            this.made[book] = style;
            return style;
        }
    }

    public class StyleCollection
    {
        private readonly List<Style> items = new List<Style>();

        public int Add()
        {
            this.items.Add(new Style());
            return this.items.Count - 1;
        }

        public Style this[int index]
        {
            get { return this.items[index]; }
        }
    }
}
