/*
 * Paints a group box with a border in a chosen colour: it clears the background, draws the caption
 * at (10, 1) in ForeColor, then draws the frame at half the caption's height, leaving a gap for
 * the text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class CGroupBoxEx : CGroupBox
    {
        private Color _BorderColor = System.Drawing.Color.Black;
        public Color BorderColor
        {
            set
            {
                _BorderColor = value;
                // Requests a repaint so OnPaint redraws the frame with the new colour.
                this.Invalidate();
            }
            get
            {
                return _BorderColor;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {            
            SizeF size = e.Graphics.MeasureString(this.Text, this.Font);
            e.Graphics.Clear(this.BackColor);
            using (SolidBrush brush = new System.Drawing.SolidBrush(this.ForeColor))
                e.Graphics.DrawString(this.Text, this.Font, brush, 10f, 1f);
            Pen pen = new Pen(_BorderColor);            
            e.Graphics.DrawLine(pen, 1, size.Height / 2, 8, size.Height / 2);
            // The top edge resumes after the caption, so text 40 wide leaves the gap from 8 to 48.
            e.Graphics.DrawLine(pen, size.Width + 8, size.Height / 2, this.Width - 2, size.Height / 2);            
            // These three lines draw the left, bottom and right edges, two pixels inside the
            // control's size.
            e.Graphics.DrawLine(pen, 1, size.Height / 2, 1, this.Height - 2);
            e.Graphics.DrawLine(pen, 1, this.Height - 2,this.Width - 2, this.Height - 2);
            e.Graphics.DrawLine(pen, this.Width - 2, size.Height / 2, this.Width - 2, this.Height - 2);
            pen.Dispose();
        }
    }
}
