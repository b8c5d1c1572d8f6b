// Stand-in for the ActiveReports 3 Rtf export: writes the run document's printed text to the file.
using System.IO;
using System.Text;

namespace DataDynamics.ActiveReports.Export.Rtf
{
    public class RtfExport
    {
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
