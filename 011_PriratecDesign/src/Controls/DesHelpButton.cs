/*
 * Paints a small round help glyph on the design surface. The control's 25-by-25 area is filled
 * with its back color, then a system-highlight circle with a white outline and a white question
 * mark is drawn at its left edge. Its rendered attributes are exactly those of the base control.
 */
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Priratec.Design.Controls
{
    public class DesHelpButton:DesIndividualControl
    {
        public DesHelpButton():base("HelpButton")
        {
            this.Width = this.Height = 25;
        }
        protected override string RenderAttributes()
        {
            string attribute = base.RenderAttributes();
            System.Text.StringBuilder sb = new System.Text.StringBuilder(attribute);
            return sb.ToString();
        }

        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // Drawing happens only when the control is enabled or the request asks for disabled
            // controls, and only when it is visible or the request asks for invisible ones.
            if (this.Enabled || eventArgs.ShowDisable)
            {
                if (this.Visible || eventArgs.ShowInvisible)
                {
                    Point loc = this.GetScreen();
                    Rectangle rectContainer = new Rectangle(loc.X, loc.Y, this.Width, this.Height);

                    using (SolidBrush brush = new SolidBrush(this.BackColor))
                    {
                        eventArgs.Graphics.FillRectangle(brush, rectContainer);
                    }
                    // The circle's diameter is the system menu check width, centred vertically.
                    // With height 25 and width 15, top is 5 and bottom is 20, giving a 15-by-15
                    // circle whose left edge is loc.X.
                    int top = (rectContainer.Height - SystemInformation.MenuCheckSize.Width) / 2;
                    int bottom = (rectContainer.Height + SystemInformation.MenuCheckSize.Width) / 2;
                    Color borderColor = Color.White;
                    Color helpButtonColor = SystemColors.MenuHighlight;
                    Rectangle rectEllipse = Rectangle.FromLTRB(loc.X, loc.Y + top, loc.X + SystemInformation.MenuCheckSize.Width, loc.Y + bottom);
                    using (SolidBrush brush = new SolidBrush(helpButtonColor))
                    {
                        eventArgs.Graphics.FillEllipse(brush, rectEllipse);
                    }
                    using (Pen pen = new Pen(borderColor))
                    {
                        eventArgs.Graphics.DrawEllipse(pen, rectEllipse);
                        using (SolidBrush brush = new SolidBrush(Color.White))
                        {
                            using (System.Drawing.StringFormat sf = new StringFormat())
                            {
                                sf.FormatFlags = System.Drawing.StringFormatFlags.NoWrap
                                    | System.Drawing.StringFormatFlags.NoClip;
                                sf.Alignment = System.Drawing.StringAlignment.Center;
                                sf.LineAlignment = System.Drawing.StringAlignment.Center;
                                
                                // With centre alignment the point is the glyph's centre, so the
                                // glyph sits 11 and 10 pixels from the circle's corner whatever
                                // the circle's size. NoClip keeps it from being cut off.
                                eventArgs.Graphics.DrawString("？", eventArgs.Font, brush, rectEllipse.X + 11, rectEllipse.Y + 10, sf);
                            }
                        }
                    }
                }
            }
        }
    }
	
}
