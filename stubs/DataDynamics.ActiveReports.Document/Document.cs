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

        /// <summary>Sends the pages to Printer.PrinterName (the default printer when empty), one text line per printed section.</summary>
        public bool Print(bool showPrintDialog, bool showStatusDialog, bool usePrintingThread)
        {
            if (this.PageLines.Count == 0)
            {
                return false;
            }
            using (System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument())
            using (System.Drawing.Font font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f))
            {
                if (!string.IsNullOrEmpty(this.printer.PrinterName))
                {
                    doc.PrinterSettings.PrinterName = this.printer.PrinterName;
                }
                int pageIndex = 0;
                doc.PrintPage += delegate(object sender, System.Drawing.Printing.PrintPageEventArgs e)
                {
                    float y = e.MarginBounds.Top;
                    foreach (string line in this.PageLines[pageIndex])
                    {
                        e.Graphics.DrawString(line.Replace('\t', ' '), font, System.Drawing.Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                    pageIndex++;
                    e.HasMorePages = pageIndex < this.PageLines.Count;
                };
                doc.Print();
            }
            return true;
        }
    }
}
