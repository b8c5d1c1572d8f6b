// Stand-in for the ActiveReports 3 Pdf export: writes the run document's printed text to the file.
using System.IO;

namespace DataDynamics.ActiveReports.Export.Pdf
{
    public class PdfExport
    {
        public void Export(DataDynamics.ActiveReports.Document.Document document, string filePath)
        {
            using (FileStream file = File.Create(filePath))
            {
                document.Save(file);
            }
        }
    }
}
