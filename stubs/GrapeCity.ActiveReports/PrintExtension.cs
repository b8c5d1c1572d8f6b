// Stand-in for the ActiveReports 9 print extension (GrapeCity.ActiveReports.PrintExtension): prints a
// section document's page text, or a page document's text (no RDL renderer here), on its printer.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using GrapeCity.ActiveReports.Document;

namespace GrapeCity.ActiveReports
{
    /// <summary>
    /// Both overloads ignore their three flags, so no dialog appears where ActiveReports would show
    /// one. Pages are drawn as monospace text, and false is returned for invalid printer settings
    /// or no pages.
    /// </summary>
    public static class PrintExtension
    {
        public static bool Print(this SectionDocument document, bool showPrintDialog, bool showPrintProgressDialog, bool usePrintingThread)
        {
            return PrintPages(document.Printer, document.PageLines);
        }

        public static bool Print(this PageDocument document, bool showPrintDialog, bool showPrintProgressDialog, bool usePrintingThread)
        {
            return PrintPages(document.Printer, document.Lines.Count == 0 ? new List<List<string>>() : new List<List<string>> { document.Lines });
        }

        private static bool PrintPages(GrapeCity.ActiveReports.Document.Section.Printer printer, List<List<string>> pages)
        {
            PrinterSettings settings = printer.PrinterSettings;
            if (printer.PrinterName.Length > 0)
                settings.PrinterName = printer.PrinterName;
            if (!settings.IsValid || pages.Count == 0)
                return false;
            using (PrintDocument doc = new PrintDocument())
            using (Font font = new Font(FontFamily.GenericMonospace, 9f))
            {
                doc.PrinterSettings = settings;
                int page = 0;
                doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    float y = e.MarginBounds.Top;
                    foreach (string line in pages[page])
                    {
                        e.Graphics.DrawString(line.Replace('\t', ' '), font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                    page++;
                    e.HasMorePages = page < pages.Count;
                };
                doc.EndPrint += printer.OnEndPrint;
                doc.Print();
            }
            return true;
        }
    }
}
