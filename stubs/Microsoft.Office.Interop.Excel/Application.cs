// Stand-in for Excel automation (Microsoft.Office.Interop.Excel): Excel is a host program that is
// not here, so Application, Workbooks, Workbook, Sheets and Worksheet are a plain workbook model
// kept in NPOI; Workbooks.Add(path) reads a real file and SaveAs/SaveCopyAs write one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATChart = -4109,
        xlWBATExcel4IntlMacroSheet = 4,
        xlWBATExcel4MacroSheet = 3,
        xlWBATWorksheet = -4167
    }

    public enum XlSaveAsAccessMode
    {
        xlExclusive = 3,
        xlNoChange = 1,
        xlShared = 2
    }

    public enum XlLineStyle
    {
        xlContinuous = 1,
        xlLineStyleNone = -4142
    }

    public enum XlBorderWeight
    {
        xlHairline = 1,
        xlThin = 2,
        xlMedium = -4138,
        xlThick = 4
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105,
        xlColorIndexNone = -4142
    }

    public enum XlPivotTableSourceType
    {
        xlDatabase = 1
    }

    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return this.workbooks; }
        }

        /// <summary>
        /// DisplayAlerts and AlertBeforeOverwriting are only stored here, so no prompt ever
        /// appears, whereas Excel asks before discarding or overwriting when they are true.
        /// </summary>
        public bool DisplayAlerts { get; set; } = true;
        public bool AlertBeforeOverwriting { get; set; } = true;
        public bool UserControl { get; set; }
        public bool Visible { get; set; }

        // No Excel window exists.
        public int Hwnd
        {
            get { return 0; }
        }

        /// <summary>
        /// Open workbooks are dropped without saving and without the save prompt Excel would show
        /// for changed workbooks.
        /// </summary>
        public void Quit()
        {
            this.workbooks.Close();
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly List<Workbook> open = new List<Workbook>();

        public int Count
        {
            get { return this.open.Count; }
        }

        // A file name opens that file as a new workbook; anything else makes a one-sheet workbook.
        public Workbook Add(object Template)
        {
            Workbook book = Template is string ? new Workbook((string) Template) : new Workbook();
            this.open.Add(book);
            return book;
        }

        public void Close()
        {
            this.open.Clear();
        }
    }

    public class _Workbook
    {
        private IWorkbook book;
        private readonly string path;
        private int active;

        internal _Workbook()
        {
            this.book = new XSSFWorkbook();
            this.book.CreateSheet("Sheet1");
        }

        internal _Workbook(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                this.book = WorkbookFactory.Create(stream);
            }
            this.path = fileName;
        }

        internal IWorkbook Book
        {
            get { return this.book; }
        }

        internal int Active
        {
            get { return this.active; }
            set { this.active = value; }
        }

        public Sheets Worksheets
        {
            get { return new Sheets(this); }
        }

        public object ActiveSheet
        {
            get { return new Worksheet(this, this.book.GetSheetAt(this.active)); }
        }

        public bool Saved { get; set; }

        public PivotCaches PivotCaches()
        {
            return new PivotCaches(this);
        }

        public void Save()
        {
            this.Write(this.path);
        }

        /// <summary>
        /// Only Filename is used, and the format follows its extension; FileFormat, passwords,
        /// access mode and the other arguments are ignored. Unlike Excel, the workbook's own path
        /// does not change, so a later Save still writes the first file.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            this.Write((string) Filename);
        }

        /// <summary>
        /// Unlike Excel's SaveCopyAs, which leaves the open workbook untouched, this marks it
        /// Saved.
        /// </summary>
        public void SaveCopyAs(object Filename)
        {
            this.Write((string) Filename);
        }

        /// <summary>
        /// The workbook stays in its Workbooks list, unlike Excel, and unsaved changes are dropped
        /// without Excel's prompt when SaveChanges is omitted.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (SaveChanges is bool && (bool) SaveChanges)
            {
                this.Write(Filename is string ? (string) Filename : this.path);
            }
        }

        // An .xls name is written in the Excel 97-2003 format, any other name as .xlsx.
        private void Write(string fileName)
        {
            IWorkbook target = this.book;
            bool xls = fileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase);
            // When the formats differ, only cell values go to the new file, so number formats,
            // fills, fonts and borders are lost, whereas Excel converts them.
            if (xls != (this.book is HSSFWorkbook))
            {
                target = xls ? (IWorkbook) new HSSFWorkbook() : new XSSFWorkbook();
                CopyValues(this.book, target);
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                target.Write(stream, false);
            }
            this.Saved = true;
        }

        private static void CopyValues(IWorkbook from, IWorkbook to)
        {
            for (int s = 0; s < from.NumberOfSheets; s++)
            {
                ISheet source = from.GetSheetAt(s);
                ISheet sheet = to.CreateSheet(source.SheetName);
                for (int r = 0; r <= source.LastRowNum; r++)
                {
                    IRow row = source.GetRow(r);
                    if (row == null)
                    {
                        continue;
                    }
                    IRow copy = sheet.CreateRow(r);
                    for (int c = 0; c < row.LastCellNum; c++)
                    {
                        ICell cell = row.GetCell(c);
                        if (cell != null)
                        {
                            Range.Put(copy.CreateCell(c), Range.Get(cell));
                        }
                    }
                }
            }
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook()
        {
        }

        internal Workbook(string fileName) : base(fileName)
        {
        }
    }

    public class Sheets
    {
        private readonly _Workbook workbook;

        internal Sheets(_Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count
        {
            get { return this.workbook.Book.NumberOfSheets; }
        }

        // Index is 1-based, or a sheet name.
        public object get_Item(object Index)
        {
            ISheet sheet = Index is string ? this.workbook.Book.GetSheet((string) Index) : this.workbook.Book.GetSheetAt(Convert.ToInt32(Index) - 1);
            // A sheet name that does not exist gives null here; Excel throws.
            return sheet == null ? null : new Worksheet(this.workbook, sheet);
        }

        // The new sheet goes before Before, after After, or else before the active sheet, and
        // becomes the active sheet.
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            IWorkbook book = this.workbook.Book;
            int at = this.workbook.Active;
            if (Before is _Worksheet)
            {
                at = book.GetSheetIndex(((_Worksheet) Before).Sheet);
            }
            else if (After is _Worksheet)
            {
                at = book.GetSheetIndex(((_Worksheet) After).Sheet) + 1;
            }
            int n = book.NumberOfSheets + 1;
            while (book.GetSheet("Sheet" + n) != null)
            {
                n++;
            }
            ISheet sheet = book.CreateSheet("Sheet" + n);
            book.SetSheetOrder(sheet.SheetName, at);
            this.workbook.Active = at;
            return new Worksheet(this.workbook, sheet);
        }
    }

    public class PivotCaches
    {
        private readonly _Workbook workbook;

        internal PivotCaches(_Workbook workbook)
        {
            this.workbook = workbook;
        }

        public PivotCache Add(XlPivotTableSourceType SourceType, object SourceData)
        {
            return new PivotCache(this.workbook);
        }
    }

    // Pivot tables need Excel: the stand-in gives the new, empty, active sheet Excel would put one on.
    public class PivotCache
    {
        private readonly _Workbook workbook;

        internal PivotCache(_Workbook workbook)
        {
            this.workbook = workbook;
        }

        public PivotTable CreatePivotTable(object TableDestination, object TableName, object ReadData, object DefaultVersion)
        {
            this.workbook.Worksheets.Add();
            return new PivotTable();
        }
    }

    public class PivotTable
    {
        public bool SmallGrid { get; set; }
    }
}
