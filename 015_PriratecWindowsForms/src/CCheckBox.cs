/*
 * Paints its own check square over the standard CheckBox, with hover and pressed highlights, by
 * handling window messages in WndProc unless the border style is Fixed3D. Paint, mouse-hover,
 * mouse-leave and left-button messages first run the base handling and then redraw the square
 * through PaintCheckBoxBorder. The isMouseOnCheckBox flag is set on button down and cleared on
 * button up, and it switches the fill gradient in between. Separately, gaining focus records the
 * checked state, and losing focus commits the data bindings when that state changed. Enter is
 * turned into a Tab keystroke so focus moves on like a form field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(true), ToolboxBitmap(typeof(CheckBox)),ToolboxItem(true)]
    public class CCheckBox : CheckBox
    {
        private string datamember = string.Empty;
        private BorderStyle bs = BorderStyle.FixedSingle;
        /// <summary>
        /// True from a left button down until the following button up; PaintCheckBoxBorder then
        /// uses the darker system-color fill gradient instead of the white-to-gray one.
        /// </summary>
        private bool isMouseOnCheckBox;
        private EValueType valuetype = EValueType.T_FType;
        /// <summary>
        /// Checked state captured in OnEnter; OnLeave compares against it so bound data is only
        /// pushed when the user actually changed the value.
        /// </summary>
        private bool beforeValue;
        public CCheckBox()
        {
            // Double buffering keeps the repeated base-paint-then-overdraw sequence in WndProc
            // from showing as flicker.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.UseCompatibleTextRendering = true;
            this.Padding = new Padding(3, 0, 0, 0);
        }

        #region 隐藏
        /// <summary>
        /// Hidden and made read-only because PaintCheckBoxBorder places the square from RightToLeft
        /// alone, so a different alignment would not move the drawn box.
        /// </summary>
        [Browsable(false)]
        public new ContentAlignment CheckAlign
        {
            get
            {
                return base.CheckAlign;
            }
        } 
        #endregion

        #region 属性
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("边框样式")]
        [DefaultValue(BorderStyle.FixedSingle)]
        public new BorderStyle BorderStyle
        {
            get { return bs; }
            // Invalidate forces a repaint so WndProc redraws with the new style; Fixed3D turns off
            // all custom painting, and only FixedSingle draws the outline.
            set
            {
                bs = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        [DefaultValue(""), Browsable(true), Category("OnlineERP"), Description("数据成员(格式为: 关系名.字段名)")]
        public string DataMember
        {
            get
            {
                return datamember;
            }
            set
            {
                datamember = value;
            }
        }

        [Category("OnlineERP")]
        [Description("数值类型")]
        [DefaultValue(EValueType.T_FType)]
        [Browsable(true)]
        public EValueType ValueType
        {
            get { return valuetype; }
            set { valuetype = value; }
        }
        #endregion

        /// <summary>
        /// When the control is a tab stop, Enter is replaced by a synthetic Tab via
        /// SendKeys.SendWait, moving focus to the next control; returning true marks the key as
        /// handled so the base class does not also process it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return && TabStop)
            {
                SendKeys.SendWait("{TAB}");
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The base handler runs first, then a Return that reaches KeyDown on a tab-stop control is
        /// likewise converted into a Tab keystroke.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Return && TabStop)
            {
                SendKeys.SendWait("{TAB}");
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Snapshot taken after the base handler so it reflects the value at the moment focus
            // arrived.
            beforeValue = Checked;
            Invalidate();
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Example: unchecked on entry, toggled to checked, then left; every binding's
            // BindingManagerBase.EndCurrentEdit runs, writing the new value into the bound source.
            // If the value is unchanged or there are no bindings, nothing is committed.
            if (beforeValue != this.Checked && DataBindings != null && DataBindings.Count > 0)
            {
                for (int i = 0; i < DataBindings.Count; i++)
                {
                    DataBindings[i].BindingManagerBase.EndCurrentEdit();
                }
            }
            Invalidate();
        }

        /// <summary>
        /// With Fixed3D every message goes straight to the base class. Otherwise a whole-window DC
        /// is obtained for each message and released in the finally block, even when painting
        /// throws.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (bs == BorderStyle.Fixed3D)
            {
                base.WndProc(ref m);
                return;
            }

            IntPtr hDC = Win32.User32.GetWindowDC(Handle);
            try
            {
                using (Graphics g = Graphics.FromHdc(hDC))
                {
                    switch (m.Msg)
                    {
                        // Non-client paint: message 0x0014 is sent with the window DC, then the
                        // parameterless overload sends the client drawing request. Result is set
                        // to 1 and the base class is skipped, so the default non-client frame is
                        // not drawn.
                        case 0x0085: //WM_NCPAINT
                            Win32.User32.SendMessage(Handle, 0x0014, hDC, 0);
                            PaintCheckBoxBorder();
                            m.Result = (IntPtr)1;
                            return;
                        // The base paints text and glyph first; the custom square is then drawn
                        // over the glyph without the hover highlight.
                        case 0xF:
                            base.WndProc(ref m);
                            PaintCheckBoxBorder(g, MouseState.None);
                            return;
                        case 0x02A3:  //WM_MOUSELEAVE
                            base.WndProc(ref m);
                            PaintCheckBoxBorder(g, MouseState.None);
                            return;
                        case 0x02A1: //WM_MOUSEHOVER
                            base.WndProc(ref m);
                            PaintCheckBoxBorder(g, MouseState.MouseHover);
                            return;
                        // The flag is cleared before repainting, so the square returns to the
                        // white-to-gray gradient while keeping the hover lines.
                        case 0x0202: //WM_LBUTTONUP
                            base.WndProc(ref m);
                            isMouseOnCheckBox = false;
                            PaintCheckBoxBorder(g, MouseState.MouseHover);
                            return;
                        // The flag is set before repainting, so the pressed square shows the
                        // darker gradient immediately.
                        case 0x0201: //WM_LBUTTONDOWN
                            base.WndProc(ref m);
                            isMouseOnCheckBox = true;
                            PaintCheckBoxBorder(g, MouseState.MouseHover);
                            return;
                        default:
                            base.WndProc(ref m);
                            return;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Win32.User32.ReleaseDC(m.HWnd, hDC);
            }
        }

        /// <summary>
        /// Sends message 0x0318 with the control's client HDC. GetHdc locks the Graphics object, so
        /// ReleaseHdc must come before Dispose.
        /// </summary>
        private void PaintCheckBoxBorder()
        {
            Graphics g = this.CreateGraphics();
            IntPtr hDC = g.GetHdc();
            Priratec.Win32.User32.SendMessage(Handle, 0x0318, hDC, 0);
            g.ReleaseHdc(hDC);
            g.Dispose();
        }

        /// <summary>
        /// The square is vertically centered and uses MenuCheckSize.Width for both sides. Example:
        /// client height 17 and width 13 give top (17-13)/2=2 and bottom (17+13)/2=15, so FromLTRB
        /// yields X0 Y2 W13 H13; Inflate(1,1) gives X-1 Y1 W15 H15, and Offset(1,0) gives X0 Y1 W15
        /// H15.
        /// </summary>
        private void PaintCheckBoxBorder(Graphics graphics, MouseState IsControlMouse)
        {
            int offsetY_top = (this.ClientRectangle.Height - SystemInformation.MenuCheckSize.Width) / 2;
            int offsetY_bottom = (this.ClientRectangle.Height + SystemInformation.MenuCheckSize.Width) / 2;
            Rectangle rectangle;
            // color1 is the outline, color2 and color3 are the top and bottom of the fill
            // gradient, and color4 is the mark. When the control is disabled, all four fall back
            // to system colors.
            Color color1 = Enabled ? AppTheme.CheckBoxBorderColor : SystemColors.ControlDark;
            Color color2 = Enabled ? (isMouseOnCheckBox ? SystemColors.ControlLight : Color.White) : SystemColors.ControlLight;
            Color color3 = Enabled ? (isMouseOnCheckBox ? SystemColors.Control : Color.FromArgb(200, 200, 200)) : SystemColors.Control;
            Color color4 = Enabled ? AppTheme.CheckBoxCheckColor : SystemColors.ControlDark;
			
            if (RightToLeft == RightToLeft.No)
            {
                rectangle = Rectangle.FromLTRB(0, offsetY_top, SystemInformation.MenuCheckSize.Width, offsetY_bottom);
                rectangle.Inflate(1, 1);
                rectangle.Offset(1, 0);//偏移
            }
            else
            {
                // Right-to-left layout puts the square against the right edge, one pixel in, then
                // mirrors the inflate and offset used on the left side.
                rectangle = Rectangle.FromLTRB(ClientRectangle.Right - SystemInformation.MenuCheckSize.Width - 1, offsetY_top, ClientRectangle.Right, offsetY_bottom);
                rectangle.Inflate(1, 1);
                rectangle.Offset(-1, 0);//偏移
            }

            using (LinearGradientBrush brush = new LinearGradientBrush(rectangle, color2, color3, LinearGradientMode.Vertical))
                graphics.FillRectangle(brush, rectangle);


            if (bs == BorderStyle.FixedSingle)
                ControlPaint.DrawBorder(graphics, rectangle, color1, ButtonBorderStyle.Solid);  

            #region 输出checkbox "选中" 效果
            // Shrinks to the inner area. In the example, X0 Y1 W15 H15 becomes X2 Y3 W11 H11. The
            // hover decoration is shifted one pixel left and draws two lines at the top, two at
            // the bottom and 2-pixel-wide gradient strips at both sides, only when the control is
            // enabled.
            rectangle.Inflate(-2, -2);
            switch (IsControlMouse)
            {
                case MouseState.MouseHover:
                    if (Enabled)
                    {
                        Rectangle rectangleFirst = rectangle;
                        rectangleFirst.Offset(-1, 0);

                        using (Pen pen1 = new Pen(Color.FromArgb(255, 240, 207)))
                            graphics.DrawLine(pen1, rectangleFirst.Left, rectangleFirst.Top, rectangleFirst.Right, rectangleFirst.Top);//添加内阴影

                        using (Pen pen2 = new Pen(Color.FromArgb(253, 216, 137)))
                            graphics.DrawLine(pen2, rectangleFirst.Left, rectangleFirst.Top + 1, rectangleFirst.Right, rectangleFirst.Top + 1);//添加内阴影

                        using (Pen pen3 = new Pen(Color.FromArgb(248, 178, 48)))
                            graphics.DrawLine(pen3, rectangleFirst.Left, rectangleFirst.Bottom, rectangleFirst.Right, rectangleFirst.Bottom);//添加内阴影

                        using (Pen pen4 = new Pen(Color.FromArgb(229, 151, 0)))
                            graphics.DrawLine(pen4, rectangleFirst.Left, rectangleFirst.Bottom - 1, rectangleFirst.Right, rectangleFirst.Bottom - 1);//添加内阴影


                        Rectangle rectangleLeft = new Rectangle(rectangleFirst.Left, rectangleFirst.Top, 2, rectangleFirst.Height);
                        Rectangle rectangleRight = new Rectangle(rectangleFirst.Right, rectangleFirst.Top, 2, rectangleFirst.Height);
                        using (LinearGradientBrush lgbLeft = new LinearGradientBrush(rectangleLeft, Color.FromArgb(254, 221, 149), Color.FromArgb(249, 180, 53), LinearGradientMode.Vertical))
                        {
                            graphics.FillRectangle(lgbLeft, rectangleLeft);
                            graphics.FillRectangle(lgbLeft, rectangleRight);
                        }
                    }
                    break;
            }
            // In the example this shrinks the area again to X3 Y4 W9 H9, which bounds the mark.
            rectangle.Inflate(-1, -1);
            switch (CheckState)
            {
                case CheckState.Checked:
                    using (Pen pen = new Pen(color4, 1.0f))
                    {
                        // Each column i gets a 4-pixel vertical segment starting xbegin below the
                        // top. xbegin rises from 4 to 7 over columns 0 to 3 and then falls by one
                        // per column, reaching 2 at column 8 when the width is 9, which traces a
                        // tick.
                        int xbegin = 4;
                        for (int i = 0; i < rectangle.Width; i++)
                        {
                            graphics.DrawLine(pen, rectangle.X + i, rectangle.Y + xbegin, rectangle.X + i, rectangle.Y + xbegin + 3);
                            if (i > 2)
                                xbegin--;
                            else
                                xbegin++;
                        }
                    }
                    break;
                // The indeterminate state fills the whole inner square solid in the mark color.
                case CheckState.Indeterminate:
                    using (SolidBrush brush = new SolidBrush(color4))
                    {
                        graphics.FillRectangle(brush, rectangle);
                    }
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Selects only whether PaintCheckBoxBorder adds the hover decoration; None draws the plain
        /// square.
        /// </summary>
        private enum MouseState
        {
            None,
            MouseHover,
        }

        /// <summary>
        /// Stored through ValueType only; this class does not act on it.
        /// </summary>
        public enum EValueType
        {
            T_FType,
            Y_NType
        }
    }
}
