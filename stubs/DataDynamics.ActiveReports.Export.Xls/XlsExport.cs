// Stand-in for the ActiveReports 3 Xls export: writes the run document's printed text to the file.
using System.IO;
using System.Text;

namespace DataDynamics.ActiveReports.Export.Xls
{
    public class XlsExport
    {
        // Layout options of the real export; the text export does not use them.
        public bool UseCellMerging { get; set; }
        public int Tweak { get; set; }

        public void Export(DataDynamics.ActiveReports.Document.Document document, string filePath)
        {
            StringBuilder text = new StringBuilder();
            foreach (var page in document.PageLines)
            {
                foreach (string line in page)
                {
                    text.AppendLine(line);
                }
                text.Append('\f');
            }
            File.WriteAllText(filePath, text.ToString(), Encoding.UTF8);
        }
    }
}
