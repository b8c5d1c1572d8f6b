/*
 * Container shown as a flow layout panel in the designer; it paints like any container and then
 * adds a dashed dark border.
 */
using System.Drawing;

namespace Priratec.Design.Controls
{
    /// <summary>
    /// Summary description for DesFlowLayoutPanel.
    /// </summary>
    public class DesFlowLayoutPanel : DesContainerControl
	{
        public DesFlowLayoutPanel()
            : base("FlowLayoutPanel")
        {
        }

        /// <summary>
        /// The base draws the background, grid and children first, so the border lands on top. The
        /// visibility checks are repeated because the base does not report whether it drew.
        /// </summary>
        public override void Paint(DesPaintEventArgs eventArgs)
        {
            base.Paint(eventArgs);
            if (Enabled || eventArgs.ShowDisable)
                if (Visible || eventArgs.ShowInvisible)
                {
                    Point p = GetScreen();
                    Rectangle rect = new Rectangle(p.X, p.Y, Width, Height);
                    System.Windows.Forms.ControlPaint.DrawBorder(
                        eventArgs.Graphics,
                        rect,
                        SystemColors.ControlDarkDark,
                        System.Windows.Forms.ButtonBorderStyle.Dashed);
                    PaintVisible(eventArgs.Graphics);
                }
        }
	}
}
