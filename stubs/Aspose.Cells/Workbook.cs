// Stand-in for Aspose.Cells (Workbook, WorksheetCollection, Worksheet, Cells, Cell, Range, styles,
// load and save options): the members the screens call, handing on to NPOI so that the workbooks
// read and written are real .xls / .xlsx files.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public enum LoadFormat
    {
        Auto,
        Excel97To2003,
        Xlsx
    }

    public enum SaveFormat
    {
        Excel97To2003,
        Xlsx
    }

    public class LoadOptions
    {
        public LoadOptions(LoadFormat loadFormat)
        {
            this.LoadFormat = loadFormat;
        }

        public LoadFormat LoadFormat { get; private set; }
    }

    public class XlsSaveOptions
    {
        public XlsSaveOptions(SaveFormat saveFormat)
        {
            this.SaveFormat = saveFormat;
        }

        public SaveFormat SaveFormat { get; private set; }
    }

    public class Workbook
    {
        private IWorkbook book;
        private readonly StyleCollection styles = new StyleCollection();

        public Workbook()
        {
            this.book = new XSSFWorkbook();
            this.book.CreateSheet("Sheet1");
        }

        public Workbook(string fileName, LoadOptions loadOptions)
        {
            // loadOptions is ignored. WorkbookFactory detects .xls or .xlsx from the file's
            // content, as Aspose.Cells does for LoadFormat.Auto.
            this.Open(fileName);
        }

        public void Open(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                this.book = WorkbookFactory.Create(stream);
            }
        }

        public WorksheetCollection Worksheets
        {
            get { return new WorksheetCollection(this); }
        }

        public StyleCollection Styles
        {
            get { return this.styles; }
        }

        internal IWorkbook Book
        {
            get { return this.book; }
        }

        public void Save(string fileName, XlsSaveOptions saveOptions)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                // saveOptions is ignored, so the file keeps the format the book was opened in, and
                // a new Workbook always writes .xlsx. Aspose.Cells writes the SaveFormat it is
                // given.
                this.book.Write(stream, false);
            }
        }
    }

    public class WorksheetCollection
    {
        private readonly Workbook workbook;

        internal WorksheetCollection(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count
        {
            get { return this.workbook.Book.NumberOfSheets; }
        }

        public Worksheet this[int index]
        {
            get { return new Worksheet(this.workbook, this.workbook.Book.GetSheetAt(index)); }
        }

        public Worksheet this[string sheetName]
        {
            get
            {
                ISheet sheet = this.workbook.Book.GetSheet(sheetName);
                return sheet == null ? null : new Worksheet(this.workbook, sheet);
            }
        }
    }

    public class Worksheet
    {
        private readonly ISheet sheet;
        private readonly Cells cells;

        internal Worksheet(Workbook workbook, ISheet sheet)
        {
            this.sheet = sheet;
            this.cells = new Cells(workbook, sheet);
        }

        public string Name
        {
            get { return this.sheet.SheetName; }
        }

        public Cells Cells
        {
            get { return this.cells; }
        }
    }
}
