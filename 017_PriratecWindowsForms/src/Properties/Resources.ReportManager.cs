using System.Drawing;

namespace Priratec.Windows.Forms.Properties
{
    /// <summary>
    /// The statistics panel's fold button of the report screens (ReportManager): arrow_1 folds (points up),
    /// arrow_2 unfolds (points down). The picture files are not in the sources, so each is drawn.
    /// </summary>
    internal partial class Resources
    {
        internal static Bitmap arrow_1 { get { return Arrow(true); } }
        internal static Bitmap arrow_2 { get { return Arrow(false); } }

        private static Bitmap Arrow(bool up)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Point[] points = up
                    ? new Point[] { new Point(3, 11), new Point(13, 11), new Point(8, 5) }
                    : new Point[] { new Point(3, 5), new Point(13, 5), new Point(8, 11) };
                g.FillPolygon(Brushes.DimGray, points);
            }
            return bitmap;
        }
    }
}
