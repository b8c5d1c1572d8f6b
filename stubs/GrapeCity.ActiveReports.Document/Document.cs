// Stand-in for the ActiveReports 9 documents (GrapeCity.ActiveReports.Document): the text a run
// section report printed, page by page, its printer, and the page-report document with its
// LocateDataSource event (raised by a page-report renderer, which this stand-in does not have), the
// page document's text and its Render through a rendering extension, and the file stream provider.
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

        // Raised when a print of the document has ended.
        public event System.Drawing.Printing.PrintEventHandler EndPrint;

        internal void OnEndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (this.EndPrint != null)
                this.EndPrint(sender, e);
        }

        public System.Drawing.Printing.PrinterSettings PrinterSettings { get; } = new System.Drawing.Printing.PrinterSettings();

        private System.Drawing.Printing.PaperSize paperSize = new System.Drawing.Printing.PaperSize("A4", 827, 1169);

        // The paper the document prints on; a custom kind keeps the size it is given.
        public System.Drawing.Printing.PaperKind PaperKind
        {
            get { return this.paperSize.Kind; }
            set
            {
                if (value == System.Drawing.Printing.PaperKind.Custom)
                {
                    this.paperSize = new System.Drawing.Printing.PaperSize("ARCustomForm", this.paperSize.Width, this.paperSize.Height);
                    return;
                }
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

        internal void OnLocateDataSource(GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            if (this.LocateDataSource != null)
                this.LocateDataSource(this, args);
        }

        // The report's text (its text boxes' values, one a line): what a renderer or viewer shows.
        internal List<string> Lines { get; } = new List<string>();

        // Hands the document to a rendering extension, which writes it through the stream provider.
        public void Render(GrapeCity.ActiveReports.Extensibility.Rendering.IRenderingExtension renderingExtension, GrapeCity.ActiveReports.Extensibility.Rendering.IO.StreamProvider streams, System.Collections.Specialized.NameValueCollection settings)
        {
            renderingExtension.Render(this, streams, settings);
        }
    }
}

namespace GrapeCity.ActiveReports.Extensibility.Rendering
{
    public interface IRenderingExtension
    {
        void Render(GrapeCity.ActiveReports.Document.PageDocument document, GrapeCity.ActiveReports.Extensibility.Rendering.IO.StreamProvider streams, System.Collections.Specialized.NameValueCollection settings);
    }
}

namespace GrapeCity.ActiveReports.Extensibility.Rendering.IO
{
    public abstract class StreamProvider
    {
        // Opens the output stream for a rendered document with the given file extension.
        public abstract System.IO.Stream CreatePrimaryStream(string extension);
    }
}

namespace GrapeCity.ActiveReports.Rendering.IO
{
    // Writes the rendered document to <folder>\<name>.<extension>.
    public class FileStreamProvider : GrapeCity.ActiveReports.Extensibility.Rendering.IO.StreamProvider
    {
        private readonly System.IO.DirectoryInfo folder;
        private readonly string name;

        public FileStreamProvider(System.IO.DirectoryInfo folder, string name)
        {
            this.folder = folder;
            this.name = name;
        }

        public override System.IO.Stream CreatePrimaryStream(string extension)
        {
            this.folder.Create();
            return System.IO.File.Create(System.IO.Path.Combine(this.folder.FullName, this.name + extension));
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
