// Stand-in for the ActiveReports 9 export assemblies (Excel, Pdf and Word exports of section documents,
// and their rendering extensions for page documents): with no renderer here, each export writes the
// document's text (section documents page by page, cells tab-separated) to the file it is given.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Extensibility.Rendering;
using GrapeCity.ActiveReports.Extensibility.Rendering.IO;

namespace GrapeCity.ActiveReports.Export
{
    /// <summary>
    /// Every export and rendering extension calls DocumentText.Write, which writes the document's
    /// text as UTF-8. The public ActiveReports exports produce real PDF, Excel and Word files. Here
    /// only the file path or extension differs between formats, and the settings argument is never
    /// read.
    /// </summary>
    internal static class DocumentText
    {
        public static void Write(SectionDocument document, string filePath)
        {
            List<string> lines = new List<string>();
            foreach (List<string> page in document.PageLines)
            {
                lines.AddRange(page);
                lines.Add("");
            }
            File.WriteAllLines(filePath, lines.ToArray(), Encoding.UTF8);
        }

        public static void Write(PageDocument document, StreamProvider streams, string extension)
        {
            using (Stream stream = streams.CreatePrimaryStream(extension))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8))
            {
                foreach (string line in document.Lines)
                    writer.WriteLine(line);
            }
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Pdf.Section
{
    public class PdfExport
    {
        public void Export(SectionDocument document, string filePath)
        {
            GrapeCity.ActiveReports.Export.DocumentText.Write(document, filePath);
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Excel.Section
{
    public class XlsExport
    {
        public void Export(SectionDocument document, string filePath)
        {
            GrapeCity.ActiveReports.Export.DocumentText.Write(document, filePath);
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Word.Section
{
    public class RtfExport
    {
        public void Export(SectionDocument document, string filePath)
        {
            GrapeCity.ActiveReports.Export.DocumentText.Write(document, filePath);
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Pdf.Page
{
    public class Settings : NameValueCollection
    {
    }

    public class PdfRenderingExtension : IRenderingExtension
    {
        public void Render(PageDocument document, StreamProvider streams, NameValueCollection settings)
        {
            GrapeCity.ActiveReports.Export.DocumentText.Write(document, streams, ".pdf");
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Excel.Page
{
    public class Settings : NameValueCollection
    {
    }

    public class ExcelRenderingExtension : IRenderingExtension
    {
        public void Render(PageDocument document, StreamProvider streams, NameValueCollection settings)
        {
            GrapeCity.ActiveReports.Export.DocumentText.Write(document, streams, ".xls");
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Word.Page
{
    public class Settings : NameValueCollection
    {
        /// <summary>
        /// UseMhtOutput is stored but never read, so Word output ignores it.
        /// </summary>
        public bool UseMhtOutput { get; set; }
    }

    public class WordRenderingExtension : IRenderingExtension
    {
        public void Render(PageDocument document, StreamProvider streams, NameValueCollection settings)
        {
            GrapeCity.ActiveReports.Export.DocumentText.Write(document, streams, ".doc");
        }
    }
}
