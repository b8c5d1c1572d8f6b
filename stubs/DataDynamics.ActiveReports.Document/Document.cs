// Stand-in for the ActiveReports 3 document (DataDynamics.ActiveReports.Document): the text a run
// report printed, page by page, and the printer it goes to.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

[assembly: InternalsVisibleTo("DataDynamics.ActiveReports")]
[assembly: InternalsVisibleTo("DataDynamics.ActiveReports.Export.Pdf")]
[assembly: InternalsVisibleTo("DataDynamics.ActiveReports.Export.Xls")]
[assembly: InternalsVisibleTo("DataDynamics.ActiveReports.Export.Rtf")]
[assembly: InternalsVisibleTo("DataDynamics.ActiveReports.Export.Tiff")]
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

        // Raised when a print of the document has ended.
        public event PrintEventHandler EndPrint;

        internal void OnEndPrint(object sender, PrintEventArgs e)
        {
            if (this.EndPrint != null)
                this.EndPrint(sender, e);
        }

        public PrinterSettings PrinterSettings { get; } = new PrinterSettings();

        private PaperSize paperSize = new PaperSize("A4", 827, 1169);

        // The paper the document prints on; a custom kind keeps the size it is given.
        public PaperKind PaperKind
        {
            get { return this.paperSize.Kind; }
            set
            {
                if (value == PaperKind.Custom)
                {
                    this.paperSize = new PaperSize("ARCustomForm", this.paperSize.Width, this.paperSize.Height);
                    return;
                }
                foreach (PaperSize size in this.PrinterSettings.PaperSizes)
                {
                    if (size.Kind == value)
                    {
                        this.paperSize = size;
                        return;
                    }
                }
                this.paperSize = new PaperSize(value.ToString(), this.paperSize.Width, this.paperSize.Height) { RawKind = (int)value };
            }
        }

        public PaperSize PaperSize
        {
            get { return this.paperSize; }
            set { this.paperSize = value; }
        }

        // Paper width and height in inches (PaperSize holds hundredths of an inch).
        public float PaperWidth
        {
            get { return this.paperSize.Width / 100f; }
        }

        public float PaperHeight
        {
            get { return this.paperSize.Height / 100f; }
        }
    }

    public class Document
    {
        private readonly Printer printer = new Printer();

        public Document()
        {
        }

        public Document(string name)
        {
            this.Name = name;
        }

        public string Name { get; set; }

        public Printer Printer
        {
            get { return this.printer; }
        }

        // Each page is the list of printed lines (one line per printed section, cells tab-separated).
        internal List<List<string>> PageLines { get; } = new List<List<string>>();

        // Reads a document written as the exports write it: UTF-8 lines, pages ended by a form feed.
        public void Load(Stream stream)
        {
            this.PageLines.Clear();
            string text = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            foreach (string page in text.Split('\f'))
            {
                if (page.Length == 0)
                    continue;
                this.PageLines.Add(new List<string>(page.TrimEnd('\r', '\n').Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None)));
            }
        }

        // Writes the document as Load reads it: UTF-8 lines, each page ended by a form feed (the exports write this too).
        public void Save(Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            foreach (List<string> page in this.PageLines)
            {
                foreach (string line in page)
                {
                    writer.WriteLine(line);
                }
                writer.Write('\f');
            }
            writer.Flush();
        }

        // Prints the pages' text on the document's printer (nothing when no printer is installed).
        public bool Print(bool showPrintDialog, bool showPrintProgressDialog, bool usePrintingThread = false)
        {
            if (this.printer.PrinterName.Length > 0)
                this.printer.PrinterSettings.PrinterName = this.printer.PrinterName;
            if (!this.printer.PrinterSettings.IsValid || this.PageLines.Count == 0)
                return false;
            using (PrintDocument doc = new PrintDocument())
            using (Font font = new Font(FontFamily.GenericMonospace, 9f))
            {
                doc.PrinterSettings = this.printer.PrinterSettings;
                int page = 0;
                doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    float y = e.MarginBounds.Top;
                    foreach (string line in this.PageLines[page])
                    {
                        e.Graphics.DrawString(line.Replace('\t', ' '), font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                    page++;
                    e.HasMorePages = page < this.PageLines.Count;
                };
                doc.EndPrint += this.printer.OnEndPrint;
                doc.Print();
            }
            return true;
        }
    }
}
