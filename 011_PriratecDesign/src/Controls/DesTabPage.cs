/*
 * Represents one page of a tab control in the designer as a container. Its visibility and enabled
 * state are hidden from the property grid and the code editor but still forward to the base
 * container. Painting runs the base container's painting first. Then, if the page is shown, it
 * outlines the page area with a dashed dark border.
 */
#region NameSpaces

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.Utility;
using Priratec.Design.UI;

#endregion

namespace Priratec.Design.Controls
{
    /// <summary>
    /// DesTabPage 标签页
    /// </summary>
    public class DesTabPage : DesContainerControl
    {
        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        public DesTabPage()
            : base("TabPage")
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// 获取或设置控件可见性
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // The new modifier hides rather than overrides, so this getter and setter add
                // nothing but the attributes; both paths reach the same base value.
                base.Visible = value;
            }
        }

        /// <summary>
        /// 获取或设置控件是否启用
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="eventArgs"></param>
        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // Base painting runs before the disabled and hidden checks, so it happens even when
            // the dashed border below is then skipped.
            base.Paint(eventArgs);
            if (!Enabled && !eventArgs.ShowDisable)
            {
                return;
            }
            if (!Visible && !eventArgs.ShowInvisible)
            {
                return;
            }
            Point screenPoint = GetScreen();
            Rectangle rectangle = new Rectangle(screenPoint.X, screenPoint.Y, Width, Height);

            // The dashed border covers the full page rectangle at its screen position.
            ControlPaint.DrawBorder(eventArgs.Graphics, rectangle, System.Drawing.SystemColors.ControlDarkDark, System.Windows.Forms.ButtonBorderStyle.Dashed);
            PaintVisible(eventArgs.Graphics);
        }

        #endregion
    }
}
