// Stand-in for the ActiveReports 9 documents (GrapeCity.ActiveReports.Document): the text a run
// section report printed, page by page, its printer, and the page-report document with its
// LocateDataSource event (raised by a page-report renderer, which this stand-in does not have).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GrapeCity.ActiveReports")]
[assembly: InternalsVisibleTo("GrapeCity.ActiveReports.Viewer.Win")]

namespace GrapeCity.ActiveReports.Document.Section
{
    public enum PageOrientation
    {
        Default,
        Portrait,
        Landscape
    }

    public class Printer
    {
        public string PrinterName { get; set; } = "";

        public System.Drawing.Printing.PrinterSettings PrinterSettings { get; } = new System.Drawing.Printing.PrinterSettings();

        private System.Drawing.Printing.PaperSize paperSize = new System.Drawing.Printing.PaperSize("A4", 827, 1169);

        // The paper the document prints on (PaperSize in hundredths of an inch, width and height in inches).
        public System.Drawing.Printing.PaperKind PaperKind
        {
            get { return this.paperSize.Kind; }
            set
            {
                foreach (System.Drawing.Printing.PaperSize size in this.PrinterSettings.PaperSizes)
                {
                    if (size.Kind == value)
                    {
                        this.paperSize = size;
                        return;
                    }
                }
                this.paperSize = new System.Drawing.Printing.PaperSize(value.ToString(), this.paperSize.Width, this.paperSize.Height) { RawKind = (int)value };
            }
        }

        public float PaperWidth
        {
            get { return this.paperSize.Width / 100f; }
        }

        public float PaperHeight
        {
            get { return this.paperSize.Height / 100f; }
        }
    }
}

namespace GrapeCity.ActiveReports.Document
{
    public class SectionDocument
    {
        private readonly GrapeCity.ActiveReports.Document.Section.Printer printer = new GrapeCity.ActiveReports.Document.Section.Printer();

        public GrapeCity.ActiveReports.Document.Section.Printer Printer
        {
            get { return this.printer; }
        }

        // Each page is the list of printed lines (one line per printed section, cells tab-separated).
        internal List<List<string>> PageLines { get; } = new List<List<string>>();
    }

    public class PageDocument
    {
        private readonly GrapeCity.ActiveReports.Document.Section.Printer printer = new GrapeCity.ActiveReports.Document.Section.Printer();

        public GrapeCity.ActiveReports.Document.Section.Printer Printer
        {
            get { return this.printer; }
        }

        public event GrapeCity.ActiveReports.LocateDataSourceEventHandler LocateDataSource;

        // Asks the handlers for a data set's data (as a page-report run does); null when none answers.
        internal object OnLocateDataSource(string dataSetName)
        {
            GrapeCity.ActiveReports.LocateDataSourceEventArgs args = new GrapeCity.ActiveReports.LocateDataSourceEventArgs(dataSetName);
            if (this.LocateDataSource != null)
                this.LocateDataSource(this, args);
            return args.Data;
        }
    }
}

namespace GrapeCity.ActiveReports
{
    public class LocateDataSourceEventArgs : EventArgs
    {
        public LocateDataSourceEventArgs(string dataSetName)
        {
            this.DataSetName = dataSetName;
        }

        public string DataSetName { get; private set; }

        public object Data { get; set; }
    }

    public delegate void LocateDataSourceEventHandler(object sender, LocateDataSourceEventArgs args);
}
