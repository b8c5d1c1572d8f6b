// Stand-in for the ActiveReports 9 documents (GrapeCity.ActiveReports.Document): the text a run
// section report printed, page by page, its printer, and the page-report document with its
// LocateDataSource event (raised by a page-report renderer, which this stand-in does not have).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GrapeCity.ActiveReports")]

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
