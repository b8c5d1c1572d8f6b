// Stand-in for the ActiveReports 3 Rtf export: writes the run document's printed text to the file.
using System.IO;

namespace DataDynamics.ActiveReports.Export.Rtf
{
    public class RtfExport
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
