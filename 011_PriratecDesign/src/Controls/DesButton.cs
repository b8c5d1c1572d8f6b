/*
 * Paints a shaded, round-cornered box with a centred caption onto the Graphics carried by a
 * DesPaintEventArgs, placed by GetScreen and sized by Width and Height. The layers go down in
 * order, so each covers the one before it: a translucent gradient over the whole bounds, then an
 * inset face filled with a blended gradient when enabled or a flat colour when not, then an
 * antialiased outline, the caption, and finally PaintVisible.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Priratec.Design.Controls
{
    public class DesButton : DesIndividualControl
    {
        public DesButton()
            : base("Button")
        {
        }

        /// <summary>
        /// Disabled controls are painted only when ShowDisable is set, and hidden ones only when
        /// ShowInvisible is set; otherwise Paint draws nothing.
        /// </summary>
        public override void Paint(DesPaintEventArgs eventArgs)
        {
            if (Enabled || eventArgs.ShowDisable)
            {
                if (Visible || eventArgs.ShowInvisible)
                {
                    Point point = GetScreen();
                    Rectangle bounds = new Rectangle(point.X, point.Y, Width, Height);

                    //==========================================
                    // paint border
                    using (LinearGradientBrush brush = new LinearGradientBrush(
                        bounds,
                        Color.FromArgb(64, 164, 164, 164),
                        Color.FromArgb(64, Color.White),
                        LinearGradientMode.Vertical))
                    {
                        eventArgs.Graphics.FillRectangle(brush, bounds);
                    }

                    // inner moves in 1 px at the left and top but loses 3 px of width and height:
                    // bounds of 75x23 at (0,0) give (1,1,72,20), with Right 73 and Bottom 21.
                    Rectangle inner = new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width - 3, bounds.Height - 3);

                    //==========================================
                    // paint a face
                    Rectangle face = new Rectangle(inner.X + 1, inner.Y + 1, inner.Width - 1, inner.Height - 1);

                    // The face sits 1 px further in but keeps inner's Right and Bottom, so in that
                    // example it is (2,2,71,19) and the outline lies on its right and bottom
                    // edges.
                    if (Enabled)
                    {
                        using (LinearGradientBrush brush = new LinearGradientBrush(
                            face,
                           Color.FromArgb(250, 250, 248),
                           Color.FromArgb(240, 240, 234),
                           LinearGradientMode.Vertical))
                        {
                            // Blend positions must run from 0 to 1; index 0 of both arrays keeps
                            // its default 0, so the top of the face gets the pure start colour.
                            float[] relativeIntensities = new float[3];
                            relativeIntensities[1] = 0.08F;
                            relativeIntensities[2] = 1.00F;

                            float[] relativePositions = new float[3];
                            // With only 8% of the change reached at 32% of the height, the face
                            // stays near the light start colour through its upper third and then
                            // shades to the end colour.
                            relativePositions[1] = 0.32F;
                            relativePositions[2] = 1.00F;

                            Blend blend = new Blend();
                            blend.Factors = relativeIntensities;
                            blend.Positions = relativePositions;
                            brush.Blend = blend;

                            eventArgs.Graphics.FillRectangle(brush, face);
                        }
                    }
                    else
                    {
                        using (SolidBrush brush = new SolidBrush(Color.FromArgb(225, 225, 215)))
                        {
                            eventArgs.Graphics.FillRectangle(brush, face);
                        }
                    }

                    //==========================================
                    // paint a border
                    using (Pen pen = new Pen(Color.FromArgb(0, 60, 116)))
                    {
                        // Each straight edge stops half a corner (2 px) short of its corner, where
                        // a 4x4 quarter arc with start angle 270, 0, 90 or 180 joins it.
                        Size conerSize = new Size(4, 4);
                        // The caller's smoothing mode is restored afterwards, so antialiasing
                        // applies only to the outline.
                        SmoothingMode mode = eventArgs.Graphics.SmoothingMode;
                        eventArgs.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                        eventArgs.Graphics.DrawLine(pen, inner.Left + conerSize.Width / 2, inner.Top, inner.Right - conerSize.Width / 2, inner.Top);
                        eventArgs.Graphics.DrawArc(pen, inner.Right - conerSize.Width, inner.Top, conerSize.Width, conerSize.Height, 270, 90);
                        eventArgs.Graphics.DrawLine(pen, inner.Right, inner.Top + conerSize.Height / 2, inner.Right, inner.Bottom - conerSize.Height / 2);
                        eventArgs.Graphics.DrawArc(pen, inner.Right - conerSize.Width, inner.Bottom - conerSize.Height, conerSize.Width, conerSize.Height, 0, 90);
                        eventArgs.Graphics.DrawLine(pen, inner.Right - conerSize.Width / 2, inner.Bottom, inner.Left + conerSize.Width / 2, inner.Bottom);
                        eventArgs.Graphics.DrawArc(pen, inner.Left, inner.Bottom - conerSize.Height, conerSize.Width, conerSize.Height, 90, 90);
                        eventArgs.Graphics.DrawLine(pen, inner.Left, inner.Bottom - conerSize.Height / 2, inner.Left, inner.Top + conerSize.Height / 2);
                        eventArgs.Graphics.DrawArc(pen, inner.Left, inner.Top, conerSize.Width, conerSize.Height, 180, 90);

                        eventArgs.Graphics.SmoothingMode = mode;
                    }

                    //==========================================
                    // paint text
                    using (SolidBrush brush = new SolidBrush(Control.DefaultForeColor))
                    using (StringFormat format = new StringFormat())
                    {
                        format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Center;
                        bounds = new Rectangle(point.X + 2, point.Y + 2, Width - 4, Height - 4);
                        eventArgs.Graphics.DrawString(Text, eventArgs.Font, brush, bounds, format);

                        PaintVisible(eventArgs.Graphics);
                    }
                }
            }
        }
    }
}
