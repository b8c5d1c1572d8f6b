/*
 * Supplies the chart-type pictures as properties that draw them on demand. Every property passes a
 * chart-type name and a variant number 1 to 3 to ChartIcon, which draws an 85×85 tile with a
 * steel-blue frame and the name centred in it. No picture is cached: each read of a property
 * builds a new Bitmap, so two reads return two different objects, and the caller owns and should
 * dispose each one. The name string drawn on the tile is the only thing that tells one chart
 * type's picture from another's.
 */
using System.Drawing;

namespace Priratec.Windows.Forms.Properties
{
    /// <summary>
    /// Chart-type pictures of the chart wizards (name_1 … name_3, sizes of one picture). The picture
    /// files are not in the sources, so each is drawn: a framed tile with the chart type's name.
    /// </summary>
    internal partial class Resources
    {
        /// <summary>
        /// Variant 1 is drawn on a white background.
        /// </summary>
        internal static Bitmap Area2D_1 { get { return ChartIcon("Area2D", 1); } }
        /// <summary>
        /// Variant 2 is the only variant with a different look: its background is light steel blue
        /// instead of white.
        /// </summary>
        internal static Bitmap Area2D_2 { get { return ChartIcon("Area2D", 2); } }
        /// <summary>
        /// Variant 3 follows the same white path as variant 1, so _1 and _3 of every type come out
        /// pixel-for-pixel the same.
        /// </summary>
        internal static Bitmap Area2D_3 { get { return ChartIcon("Area2D", 3); } }
        internal static Bitmap Bar2D_1 { get { return ChartIcon("Bar2D", 1); } }
        internal static Bitmap Bar2D_2 { get { return ChartIcon("Bar2D", 2); } }
        internal static Bitmap Bar2D_3 { get { return ChartIcon("Bar2D", 3); } }
        internal static Bitmap Candlestick_1 { get { return ChartIcon("Candlestick", 1); } }
        internal static Bitmap Candlestick_2 { get { return ChartIcon("Candlestick", 2); } }
        internal static Bitmap Candlestick_3 { get { return ChartIcon("Candlestick", 3); } }
        internal static Bitmap Col2DLineDY_1 { get { return ChartIcon("Col2DLineDY", 1); } }
        internal static Bitmap Col2DLineDY_2 { get { return ChartIcon("Col2DLineDY", 2); } }
        internal static Bitmap Col2DLineDY_3 { get { return ChartIcon("Col2DLineDY", 3); } }
        internal static Bitmap Col3DLineDY_1 { get { return ChartIcon("Col3DLineDY", 1); } }
        internal static Bitmap Col3DLineDY_2 { get { return ChartIcon("Col3DLineDY", 2); } }
        internal static Bitmap Col3DLineDY_3 { get { return ChartIcon("Col3DLineDY", 3); } }
        /// <summary>
        /// Like each group here, the three properties must pass the same name; only the variant
        /// number may change between them.
        /// </summary>
        internal static Bitmap Column2D_1 { get { return ChartIcon("Column2D", 1); } }
        internal static Bitmap Column2D_2 { get { return ChartIcon("Column2D", 2); } }
        internal static Bitmap Column2D_3 { get { return ChartIcon("Column2D", 3); } }
        internal static Bitmap Column3D_1 { get { return ChartIcon("Column3D", 1); } }
        internal static Bitmap Column3D_2 { get { return ChartIcon("Column3D", 2); } }
        internal static Bitmap Column3D_3 { get { return ChartIcon("Column3D", 3); } }
        internal static Bitmap Doughnut2D_1 { get { return ChartIcon("Doughnut2D", 1); } }
        internal static Bitmap Doughnut2D_2 { get { return ChartIcon("Doughnut2D", 2); } }
        internal static Bitmap Doughnut2D_3 { get { return ChartIcon("Doughnut2D", 3); } }
        internal static Bitmap Funnel_1 { get { return ChartIcon("Funnel", 1); } }
        internal static Bitmap Funnel_2 { get { return ChartIcon("Funnel", 2); } }
        internal static Bitmap Funnel_3 { get { return ChartIcon("Funnel", 3); } }
        internal static Bitmap Gantt_1 { get { return ChartIcon("Gantt", 1); } }
        internal static Bitmap Gantt_2 { get { return ChartIcon("Gantt", 2); } }
        internal static Bitmap Gantt_3 { get { return ChartIcon("Gantt", 3); } }
        internal static Bitmap Line2D_1 { get { return ChartIcon("Line2D", 1); } }
        internal static Bitmap Line2D_2 { get { return ChartIcon("Line2D", 2); } }
        internal static Bitmap Line2D_3 { get { return ChartIcon("Line2D", 3); } }
        /// <summary>
        /// This tile and Area2D_1 differ only in the label text drawn, since the name is the only
        /// input besides the variant.
        /// </summary>
        internal static Bitmap MSArea2D_1 { get { return ChartIcon("MSArea2D", 1); } }
        internal static Bitmap MSArea2D_2 { get { return ChartIcon("MSArea2D", 2); } }
        internal static Bitmap MSArea2D_3 { get { return ChartIcon("MSArea2D", 3); } }
        internal static Bitmap MSBar2D_1 { get { return ChartIcon("MSBar2D", 1); } }
        internal static Bitmap MSBar2D_2 { get { return ChartIcon("MSBar2D", 2); } }
        internal static Bitmap MSBar2D_3 { get { return ChartIcon("MSBar2D", 3); } }
        internal static Bitmap MSColumn2D_1 { get { return ChartIcon("MSColumn2D", 1); } }
        internal static Bitmap MSColumn2D_2 { get { return ChartIcon("MSColumn2D", 2); } }
        internal static Bitmap MSColumn2D_3 { get { return ChartIcon("MSColumn2D", 3); } }
        internal static Bitmap MSColumn3D_1 { get { return ChartIcon("MSColumn3D", 1); } }
        internal static Bitmap MSColumn3D_2 { get { return ChartIcon("MSColumn3D", 2); } }
        internal static Bitmap MSColumn3D_3 { get { return ChartIcon("MSColumn3D", 3); } }
        internal static Bitmap MSLine_1 { get { return ChartIcon("MSLine", 1); } }
        internal static Bitmap MSLine_2 { get { return ChartIcon("MSLine", 2); } }
        internal static Bitmap MSLine_3 { get { return ChartIcon("MSLine", 3); } }
        internal static Bitmap Pie2D_1 { get { return ChartIcon("Pie2D", 1); } }
        internal static Bitmap Pie2D_2 { get { return ChartIcon("Pie2D", 2); } }
        internal static Bitmap Pie2D_3 { get { return ChartIcon("Pie2D", 3); } }
        internal static Bitmap Pie3D_1 { get { return ChartIcon("Pie3D", 1); } }
        internal static Bitmap Pie3D_2 { get { return ChartIcon("Pie3D", 2); } }
        internal static Bitmap Pie3D_3 { get { return ChartIcon("Pie3D", 3); } }
        internal static Bitmap StArea2D_1 { get { return ChartIcon("StArea2D", 1); } }
        internal static Bitmap StArea2D_2 { get { return ChartIcon("StArea2D", 2); } }
        internal static Bitmap StArea2D_3 { get { return ChartIcon("StArea2D", 3); } }
        internal static Bitmap StBar2D_1 { get { return ChartIcon("StBar2D", 1); } }
        internal static Bitmap StBar2D_2 { get { return ChartIcon("StBar2D", 2); } }
        internal static Bitmap StBar2D_3 { get { return ChartIcon("StBar2D", 3); } }
        internal static Bitmap StCol2D_1 { get { return ChartIcon("StCol2D", 1); } }
        internal static Bitmap StCol2D_2 { get { return ChartIcon("StCol2D", 2); } }
        internal static Bitmap StCol2D_3 { get { return ChartIcon("StCol2D", 3); } }
        internal static Bitmap StCol3D_1 { get { return ChartIcon("StCol3D", 1); } }
        internal static Bitmap StCol3D_2 { get { return ChartIcon("StCol3D", 2); } }
        /// <summary>
        /// This is the last group. A new chart type needs three such properties, passing one name
        /// with variants 1, 2 and 3.
        /// </summary>
        internal static Bitmap StCol3D_3 { get { return ChartIcon("StCol3D", 3); } }

        /// <summary>
        /// Builds the tile in this order: background fill, frame, then the centred label, so the
        /// frame and text sit on top of the fill.
        /// </summary>
        private static Bitmap ChartIcon(string name, int variant)
        {
            // Every variant gets the same 85×85 size; the variant number changes only the
            // background colour.
            Bitmap bmp = new Bitmap(85, 85);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font f = new Font(FontFamily.GenericSansSerif, 8f))
            {
                // Clear fills the whole bitmap, so nothing of the new Bitmap's initial transparent
                // pixels is left behind the frame.
                g.Clear(variant == 2 ? Color.LightSteelBlue : Color.White);
                // DrawRectangle with width 84 covers pixels 0 to 84, exactly the 85 pixels of the
                // bitmap; passing 85 would push the right and bottom edges off the image.
                g.DrawRectangle(Pens.SteelBlue, 0, 0, 84, 84);
                // Centres the label both across and down the layout rectangle given next.
                StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                // The layout rectangle is the full 85×85 tile, so the label is centred on the
                // whole picture, frame included.
                g.DrawString(name, f, Brushes.Black, new RectangleF(0, 0, 85, 85), sf);
            }
            // The using blocks have already disposed the Graphics and the Font; the Bitmap is not
            // disposed and passes to the caller.
            return bmp;
        }
    }
}
