/*
 * Builds closed GraphicsPath outlines for a rectangle with rounded corners on all sides, on one
 * side only, or on none. DesRoundButton's fill routine fills and strokes the result, and the
 * caller owns and disposes the returned path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Priratec.Design.Controls
{
    /// <summary>
    /// 绘图辅助
    /// </summary>
    internal class DesDrawingHelper
    {
        /// <summary>
        /// 创建圆角路径
        /// </summary>
        /// <param name="rect">区域</param>
        /// <param name="radius">圆角大小</param>
        /// <param name="side">圆角的边</param>
        /// <param name="shrink">是否向内收缩一个像素</param>
        /// <returns>路径</returns>
        public static GraphicsPath CreateRoundedPath(Rectangle rect, int radius, RoundedSide side, bool shrink)
        {
            GraphicsPath path = new GraphicsPath();
            // With shrink set, the right and bottom edges move in one pixel while the left and top
            // stay put, so a one-pixel pen stroked along the path stays inside rect.
            int offset = shrink ? 1 : 0;
            switch (side)
            {
                case RoundedSide.None:
                    path.AddRectangle(rect);
                    break;
                case RoundedSide.All:
                    // Each corner arc's bounding box is radius by radius, so the curve spans
                    // radius pixels along each edge. For rect (0,0,100,30), radius 8 and shrink,
                    // the top-right box starts at x = 100-8-1 = 91.
                    path.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
                    path.AddArc(rect.Right - radius - offset, rect.Y, radius, radius, 270f, 90f);
                    path.AddArc(rect.Right - radius - offset, rect.Bottom - radius - offset, radius, radius, 0f, 90f);
                    path.AddArc(rect.X, rect.Bottom - radius - offset, radius, radius, 90f, 90f);
                    break;
                case RoundedSide.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
                    // GraphicsPath joins consecutive arcs and lines with straight segments, so
                    // only the rounded corners and the one square side are added explicitly.
                    path.AddLine(rect.Right - offset, rect.Y, rect.Right - offset, rect.Bottom - offset);
                    path.AddArc(rect.X, rect.Bottom - radius - offset, radius, radius, 90f, 90f);
                    break;
                case RoundedSide.Right:
                    path.AddArc(rect.Right - radius - offset, rect.Y, radius, radius, 270f, 90f);
                    path.AddArc(rect.Right - radius - offset, rect.Bottom - radius - offset, radius, radius, 0f, 90f);
                    path.AddLine(rect.X, rect.Bottom - offset, rect.X, rect.Y);
                    break;
                case RoundedSide.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
                    path.AddArc(rect.Right - radius - offset, rect.Y, radius, radius, 270f, 90f);
                    path.AddLine(rect.Right - offset, rect.Bottom - offset, rect.X, rect.Bottom - offset);
                    break;
                case RoundedSide.Bottom:
                    path.AddArc(rect.Right - radius - offset, rect.Bottom - radius - offset, radius, radius, 0f, 90f);
                    path.AddArc(rect.X, rect.Bottom - radius - offset, radius, radius, 90f, 90f);
                    path.AddLine(rect.X, rect.Y, rect.Right - offset, rect.Y);
                    break;
            }
            // Closes the outline back to its first point. A side value not listed in the switch
            // adds no figure, and the path stays empty.
            path.CloseFigure();
            return path;
        }
    }
}
