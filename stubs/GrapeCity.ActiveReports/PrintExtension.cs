// Stand-in for the ActiveReports 9 print extension (GrapeCity.ActiveReports.PrintExtension): prints a
// section document's page text on its printer; a page document has no rendered pages here (no RDL
// renderer in the stand-ins), so it prints nothing.
using System.Drawing;
using System.Drawing.Printing;
using GrapeCity.ActiveReports.Document;

namespace GrapeCity.ActiveReports
{
    public static class PrintExtension
    {
        public static bool Print(this SectionDocument document, bool showPrintDialog, bool showPrintProgressDialog, bool usePrintingThread)
        {
            PrinterSettings settings = new PrinterSettings();
            if (document.Printer.PrinterName.Length > 0)
                settings.PrinterName = document.Printer.PrinterName;
            if (!settings.IsValid || document.PageLines.Count == 0)
                return false;
            using (PrintDocument doc = new PrintDocument())
            using (Font font = new Font(FontFamily.GenericMonospace, 9f))
            {
                doc.PrinterSettings = settings;
                int page = 0;
                doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    float y = e.MarginBounds.Top;
                    foreach (string line in document.PageLines[page])
                    {
                        e.Graphics.DrawString(line.Replace('\t', ' '), font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                    page++;
                    e.HasMorePages = page < document.PageLines.Count;
                };
                doc.Print();
            }
            return true;
        }

        public static bool Print(this PageDocument document, bool showPrintDialog, bool showPrintProgressDialog, bool usePrintingThread)
        {
            return false;
        }
    }
}
