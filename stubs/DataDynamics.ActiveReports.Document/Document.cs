// Stand-in for the ActiveReports 3 document (DataDynamics.ActiveReports.Document): the text a run
// report printed, page by page, and the printer it goes to.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DataDynamics.ActiveReports")]
[assembly: InternalsVisibleTo("DataDynamics.ActiveReports.Export.Pdf")]
[assembly: InternalsVisibleTo("DataDynamics.ActiveReports.Export.Xls")]
[assembly: InternalsVisibleTo("DataDynamics.ActiveReports.Export.Rtf")]
[assembly: InternalsVisibleTo("DataDynamics.ActiveReports.Viewer")]

namespace DataDynamics.ActiveReports.Document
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

    public class Document
    {
        private readonly Printer printer = new Printer();

        public Printer Printer
        {
            get { return this.printer; }
        }

        // Each page is the list of printed lines (one line per printed section, cells tab-separated).
        internal List<List<string>> PageLines { get; } = new List<List<string>>();
    }
}
