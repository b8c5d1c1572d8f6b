using System.Drawing;
using System.Drawing.Drawing2D;

namespace Priratec.Windows.Forms.Properties
{
    /// <summary>
    /// Button backgrounds of the template selector (CMBilMbSelector): btn normal, btn1 under the mouse.
    /// The picture files are not in the sources, so each is drawn as a plain gradient.
    /// </summary>
    internal partial class Resources
    {
        internal static Bitmap btn { get { return ButtonFace(Color.WhiteSmoke, Color.Gainsboro); } }
        internal static Bitmap btn1 { get { return ButtonFace(Color.AliceBlue, Color.LightSteelBlue); } }

        private static Bitmap ButtonFace(Color top, Color bottom)
        {
            Bitmap bitmap = new Bitmap(80, 24);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, 80, 24), top, bottom, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, 0, 0, 80, 24);
                g.DrawRectangle(Pens.Silver, 0, 0, 79, 23);
            }
            return bitmap;
        }
    }
}
