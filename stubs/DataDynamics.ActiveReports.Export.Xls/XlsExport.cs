// Stand-in for the ActiveReports 3 Xls export: writes the run document's printed text to the file.
using System.IO;

namespace DataDynamics.ActiveReports.Export.Xls
{
    public class XlsExport
    {
        // Layout options of the real export; the text export does not use them.
        public bool UseCellMerging { get; set; }
        public int Tweak { get; set; }

        public void Export(DataDynamics.ActiveReports.Document.Document document, string filePath)
        {
            using (FileStream file = File.Create(filePath))
            {
                document.Save(file);
            }
        }
    }
}
