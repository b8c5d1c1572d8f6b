/*
 * Draws a thin horizontal separator. The control paints a 3D border over its whole client area,
 * docks to the bottom of its parent by default, and is clamped to at most 2 pixels high on every
 * resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Priratec.Windows.Forms
{
    #region CLine
    /// <summary>
    /// CLine 的摘要说明
    /// </summary>
    public class CLine : Control
    {
        #region 构造器

        /// <summary>
        /// OLE自定义横线控件构造器
        /// </summary>
        public CLine()
        {
            base.SetStyle(ControlStyles.Opaque, false);
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.SetStyle(ControlStyles.UserPaint, true);
            // Dock is only a starting value; callers can change it after construction.
            base.Dock = DockStyle.Bottom;
        }

        #endregion

        #region 方法

        #region OnPaint(System.Windows.Forms.PaintEventArgs E)
        /// <summary>
        /// 画事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // With the height held at 2 pixels, the border fills the client rectangle and shows as
            // a single 3D line.
            ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle);
        }
        #endregion

        #region OnResize(System.EventArgs E)
        /// <summary>
        /// 调整大小事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Example: resizing to 10 pixels sets the height back to 2. Setting Height raises
            // another resize, which sees 2 and stops there. Heights from 0 to 2 are left
            // unchanged.
            if (this.Height > 2)
            {
                this.Height = 2;
            }
        }
        #endregion

        #endregion

    }
    #endregion
}
