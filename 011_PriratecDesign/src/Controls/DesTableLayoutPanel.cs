/*
 * Paints a table layout container on the design surface. After the base container has painted, a
 * dashed dark border is drawn around the container's screen bounds, subject to the same enabled
 * and visible checks, and PaintVisible is called last.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Design.Controls
{
    public class DesTableLayoutPanel : DesContainerControl
    {
        #region 构造函数
        /// <summary>
        /// DesTableLayoutPanel的构造
        /// </summary>
        public DesTableLayoutPanel():base("TableLayoutPanel"){ }
        #endregion
        #region 重载

        public override void Paint(DesPaintEventArgs eventArgs)
        {
            base.Paint(eventArgs);

            if (this.Enabled || eventArgs.ShowDisable)
            {
                if (this.Visible || eventArgs.ShowInvisible)
                {
                    Point loc = this.GetScreen();
                    Rectangle rect = new Rectangle(loc.X, loc.Y, this.Width, this.Height);
                    ControlPaint.DrawBorder(eventArgs.Graphics, rect, SystemColors.ControlDarkDark, ButtonBorderStyle.Dashed);
                    this.PaintVisible(eventArgs.Graphics);
                }
            }
        }
        #endregion
    }
	
}
