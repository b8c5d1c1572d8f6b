/*
 * A panel strip, 30 pixels high by default, that draws a light grey line across its top edge while
 * PaintLine is true and pads its content 2 pixels down so child controls sit below that line.
 */
using System.Windows.Forms;
using Priratec.Global;
using System.Drawing;

namespace Priratec.Windows.Forms
{
    public class ButtonPanel : CPanel
    {
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("OnlineERP")]
        [System.ComponentModel.Description("是否划线")]
        public bool PaintLine
        {
            get
            {
                return this._paintLine;
            }
            set
            {
                this._paintLine = value; 
            }
        }

        /// <summary>
        /// This default matches the DefaultValue attribute above, so the designer treats true as
        /// the unchanged setting.
        /// </summary>
        private bool _paintLine = true;

        public ButtonPanel()
        {
            this.Height = 30;
            this.Paint += new PaintEventHandler(ButtonPanel_Paint);
            this.Padding = new Padding(0, 2, 0, 0);
        }

        private void ButtonPanel_Paint(object sender, PaintEventArgs e)
        {
            if (_paintLine)
            {
                // The line runs from x=10 to Width-10 at y=0, so on a 200-pixel-wide panel it
                // spans 10 to 190; setting PaintLine does not repaint, so a change shows at the
                // next paint.
                using (Pen p = new Pen(System.Drawing.Color.FromArgb(222, 222, 222), 1.0f))
                {
                    //形象的横线
                    e.Graphics.DrawLine(p, 10, 0, this.Width-10, 0);
                }
            }
        }
     
    }
}
