// Stand-in for the ActiveReports 3 Tiff export: draws the run document's printed text, one page
// under the other, into a TIFF image.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace DataDynamics.ActiveReports.Export.Tiff
{
    public class TiffExport
    {
        private const int PageWidth = 850;
        private const int PageHeight = 1100;
        private const int LineHeight = 16;

        public bool Dither { get; set; }

        public void Export(DataDynamics.ActiveReports.Document.Document document, string filePath)
        {
            List<List<string>> pages = document.PageLines;
            int count = pages.Count == 0 ? 1 : pages.Count;
            // All pages go into one tall single-frame image, and Dither is never read; the real
            // export writes one TIFF frame per page.
            using (Bitmap bitmap = new Bitmap(PageWidth, PageHeight * count))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericMonospace, 9f))
            {
                g.Clear(Color.White);
                for (int p = 0; p < pages.Count; p++)
                {
                    float y = p * PageHeight + 20;
                    foreach (string line in pages[p])
                    {
                        g.DrawString(line, font, Brushes.Black, 20, y);
                        y += LineHeight;
                    }
                    if (p > 0)
                        g.DrawLine(Pens.Gray, 0, p * PageHeight, PageWidth, p * PageHeight);
                }
                bitmap.Save(filePath, ImageFormat.Tiff);
            }
        }
    }
}
