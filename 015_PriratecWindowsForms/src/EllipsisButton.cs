/*
 * Draws a small button labeled with three dots and tracks a Normal, Hover or Pressed state from
 * mouse events, using CButtonXP.ControlState. Each mouse handler updates controlState and
 * invalidates. OnPaint chooses the look from that state when AppTheme.NewStyle is set, and
 * otherwise lets the base Button paint. The dots are drawn in both modes, and a Popup flat style
 * under the old theme gets an extra border and a black left edge. TabStop is turned off, so
 * keyboard navigation skips the button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(false)]
    class EllipsisButton : Button
    {
        /// <summary>
        /// Set when a captured drag re-enters the button while in Hover, so OnMouseMove switches to
        /// Pressed once per re-entry; it is cleared when the drag leaves or on click.
        /// </summary>
        private bool isMouseDown;
        private CButtonXP.ControlState controlState; 
        public EllipsisButton()
        {         
            TabStop = false;
        }

        protected override void OnClick(EventArgs ea)
        {            
            // Releases capture and rederives the state from the current cursor position: Hover if
            // the cursor is still over the button, otherwise Normal. The repaint is queued before
            // the Click event is raised.
            Capture = false;
            isMouseDown = false;
            if (ClientRectangle.Contains(PointToClient(MousePosition)))
                controlState = CButtonXP.ControlState.Hover;
            else
                controlState = CButtonXP.ControlState.Normal;
            Invalidate();
            base.OnClick(ea);
        }

        protected override void OnMouseEnter(EventArgs ea)
        {
            base.OnMouseEnter(ea);
            controlState = CButtonXP.ControlState.Hover;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);
            // Only the left button shows the pressed look.
            if (mea.Button == MouseButtons.Left)
            {
                controlState = CButtonXP.ControlState.Pressed;
                Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs mea)
        {
            base.OnMouseMove(mea);
            // While the button is captured, dragging outside turns Pressed back into Hover, and
            // dragging back inside from Hover with capture held restores Pressed.
            if (ClientRectangle.Contains(mea.X, mea.Y))
            {
                if (controlState == CButtonXP.ControlState.Hover && Capture && !isMouseDown)
                {
                    isMouseDown = true;
                    controlState = CButtonXP.ControlState.Pressed;
                    Invalidate();
                }

            }
            else if (controlState == CButtonXP.ControlState.Pressed)
            {
                isMouseDown = false;
                controlState = CButtonXP.ControlState.Hover;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs ea)
        {
            base.OnMouseLeave(ea);
            controlState = CButtonXP.ControlState.Normal;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (AppTheme.NewStyle)
            {
                OnPaintBackground(e);
                switch (controlState)
                {
                    case CButtonXP.ControlState.Normal:
                        // In the Normal state, focus or default-button status still draws the
                        // hover outline.
                        if (Focused || IsDefault)
                            DrawButton(e.Graphics, true, false);
                        else
                            DrawButton(e.Graphics, false, false);
                        break;
                    case CButtonXP.ControlState.Hover:
                        DrawButton(e.Graphics, true, false);
                        break;
                    case CButtonXP.ControlState.Pressed:
                        DrawButton(e.Graphics, false, true);
                        break;
                }
            }
            else
                base.OnPaint(e);

            using (SolidBrush brush = new SolidBrush(AppTheme.ButtonSmallForeColor))
            using (StringFormat stringFormat = new StringFormat())
            {
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Center;
                // The dots are drawn centered over whatever background was painted, in the theme's
                // small-button color and normal font.
                e.Graphics.DrawString("•••", AppTheme.NormalFont, brush, ClientRectangle, stringFormat);
            }

            // This border and left line apply only to Popup under the old theme; with NewStyle,
            // DrawButton's fill covers the client area instead.
            if (this.FlatStyle == FlatStyle.Popup && !AppTheme.NewStyle)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, this.Enabled ? this.BackColor : SystemColors.Control, ButtonBorderStyle.Solid);
                using (Pen pen = new Pen(Color.Black, 1))
                {
                    e.Graphics.DrawLine(pen, 0, 0, 0, ClientRectangle.Height);
                }
            }
        }


        /// <summary>
        /// Fills the client area light gray, or gray when pressed, and adds a 4-pixel gray outline
        /// only when hover is true. Pressed draws no outline.
        /// </summary>
        void DrawButton(Graphics graphics, bool hover, bool pressed = false)
        {
            Rectangle rect = this.ClientRectangle;
            SolidBrush brush = new SolidBrush(pressed ? Color.Gray : Color.LightGray);  //outer
            graphics.FillRectangle(brush, rect);
            brush.Dispose();

            if (hover)
            {
                Pen pen = new Pen(Color.Gray, 4);
                graphics.DrawRectangle(pen, rect);
                pen.Dispose();
            }
                
        }
    }
}
