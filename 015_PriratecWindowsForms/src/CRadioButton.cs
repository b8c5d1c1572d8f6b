/*
 * Draws a custom radio glyph on top of the stock radio button whenever the border style is not
 * Fixed3D. WndProc lets the base handle each message first. It then paints on the window DC: a
 * vertical-gradient circle, an orange hover ring, a one-pixel outline for FixedSingle, and a
 * filled dot when checked. The m_Selected flag is set between left button down and up and darkens
 * the gradient. Enter and Leave force a repaint so focus changes are redrawn. With Fixed3D, every
 * message goes straight to the base and nothing custom is drawn.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Priratec.Win32;

    [ToolboxBitmap(typeof(RadioButton)), ToolboxItem(true), DesignTimeVisible(true)]
    public class CRadioButton : RadioButton
    {
        /// <summary>
        /// Standard Win32 message identifiers. WndProc switches on most of them; WM_ERASEBKGND and
        /// WM_PRINTCLIENT are only sent, never matched.
        /// </summary>
        private const int WM_PAINT = 0x000F;
        private const int WM_ERASEBKGND = 0x0014;
        private const int WM_NCPAINT = 0x0085;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_MOUSEHOVER = 0x02A1;
        private const int WM_MOUSELEAVE = 0x02A3;
        private const int WM_PRINTCLIENT = 0x0318;

        /// <summary>
        /// True only between a left button down and the matching button up. While it is true, Draw
        /// uses the darker gradient colors to show the press.
        /// </summary>
        private bool m_Selected;
        /// <summary>
        /// Tells Draw whether to add the orange hover ring. None draws only the face, the outline
        /// and the dot.
        /// </summary>
        private enum RadioHoverState
        {
            None,
            MouseHover,
        }

        /// <summary>
        /// Draw ignores alignment and always puts the glyph at the left edge, or the right edge
        /// under RightToLeft. This read-only shadow hides the setting from code and from the
        /// property grid.
        /// </summary>
        [Browsable(false)]
        public new ContentAlignment CheckAlign
        {
            get { return base.CheckAlign; }
        }

        /// <summary>
        /// Fixed3D hands all painting back to the base control. FixedSingle adds a one-pixel
        /// outline around the glyph, and None draws the glyph with no outline. The setter
        /// invalidates so the change shows at once.
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("边框样式"),
        DefaultValue(BorderStyle.FixedSingle)
        ]
        public new BorderStyle BorderStyle
        {
            get { return m_BorderStyle; }
            set { m_BorderStyle = value; Invalidate(); }
        }
        private BorderStyle m_BorderStyle = BorderStyle.FixedSingle;

        public CRadioButton()
        {
            // Makes the base draw its text through GDI+ Graphics rather than GDI.
            UseCompatibleTextRendering = true;
            Padding = new Padding(3, 0, 0, 0);// 设置内容偏移，使Text开始地方产生缝隙
        }

        /// <summary>
        /// Repaints on focus gain and loss so the base redraws its focus cue and the custom glyph
        /// is painted over it again.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Invalidate();
        }

        [
        Browsable(true),
        Category("OnlineERP"),
        Description("数据成员(格式为: 关系名.字段名)"),
        DefaultValue("")
        ]
        public string DataMember
        {
            get
            {
                return m_DataMember;
            }
            set
            {
                m_DataMember = value;
            }
        }
        /// <summary>
        /// Starts empty to match DefaultValue(""). The setter only stores the text and does not
        /// repaint.
        /// </summary>
        private string m_DataMember = string.Empty;

        /// <summary>
        /// 接收并处理 Windows 消息。
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // 采用系统默认画法
            if (m_BorderStyle == BorderStyle.Fixed3D)
            {
                base.WndProc(ref m);
                return;
            }
            // A window DC is fetched for every message, including those passed straight to the
            // base. The finally block releases it even when drawing or the base handler throws.
            IntPtr hdc = User32.GetWindowDC(this.Handle);
            try
            {
                using (Graphics g = Graphics.FromHdc(hdc))
                {
                    switch (m.Msg)
                    {
                        case WM_NCPAINT: // nonclient paint => paint border 
                            // Replaces nonclient painting: the background is erased into the
                            // window DC and the client area is printed. Result 1 reports the
                            // message as handled, so the base nonclient painting never runs.
                            User32.SendMessage(this.Handle, WM_ERASEBKGND, hdc, 0);
                            this.AdjustPaintRect();
                            m.Result = new IntPtr(1);
                            break;

                        case WM_PAINT:
                        case WM_MOUSELEAVE: // mouse leave
                            // Base handling runs first so the custom glyph lands on top of the
                            // stock drawing instead of being painted over by it.
                            base.WndProc(ref m);
                            this.Draw(g, RadioHoverState.None);
                            break;

                        case WM_MOUSEHOVER: // mouse hover
                            base.WndProc(ref m);
                            Draw(g, RadioHoverState.MouseHover);
                            break;

                        case WM_LBUTTONDOWN: // left button down     
                            base.WndProc(ref m);
                            // Set after the base handler so the pressed colors apply to the redraw
                            // below; it is cleared again on button up.
                            m_Selected = true;
                            Draw(g, RadioHoverState.MouseHover);
                            break;

                        case WM_LBUTTONUP: // left button up
                            base.WndProc(ref m);
                            m_Selected = false;
                            Draw(g, RadioHoverState.MouseHover);
                            break;

                        default:
                            base.WndProc(ref m);
                            break;
                    }
                }
            }
            catch
            {
                //例外は呼び出し元へ再スローする
                throw;
            }
            finally
            {
                User32.ReleaseDC(m.HWnd, hdc);
            }
        }

        /// <summary>
        /// Asks the control, via WM_PRINTCLIENT, to render its client area into the HDC of a fresh
        /// client Graphics. The HDC is released before that Graphics is disposed.
        /// </summary>
        private void AdjustPaintRect()
        {
            using (Graphics g = this.CreateGraphics())
            {
                IntPtr hdc = g.GetHdc();
                User32.SendMessage(this.Handle, WM_PRINTCLIENT, hdc, 0);
                g.ReleaseHdc(hdc);
            }
        }

        private void Draw(Graphics g, RadioHoverState mouseState)
        {
            Rectangle cr = this.ClientRectangle;
            // Centers a square glyph vertically. For example, a client height of 20 and a 13-pixel
            // check size give t = 3 and b = 16, a 13-pixel-tall box. Integer division drops odd
            // remainders.
            int t = (cr.Height - SystemInformation.MenuCheckSize.Width) / 2;
            int b = (cr.Height + SystemInformation.MenuCheckSize.Width) / 2;

            // When disabled, every color becomes a system gray, and the hover ring below is
            // skipped.
            Color borderColor = this.Enabled ? AppTheme.RadioBoxBorderColor : SystemColors.ControlDark;

            Color iconBackColorUpper =
                this.Enabled ?
                (this.m_Selected ? SystemColors.ControlLight : Color.White) :
                SystemColors.ControlLight;
            Color iconBackColorLower =
                this.Enabled ?
                (this.m_Selected ? SystemColors.Control : Color.FromArgb(200, 200, 200)) :
                SystemColors.Control;
            Color iconCheckColor = this.Enabled ? AppTheme.RadioBoxCheckColor : SystemColors.ControlDark;

            // The glyph sits flush left, or flush right with one pixel spare under RightToLeft.
            // Its width equals the system check size.
            Rectangle r = (this.RightToLeft == RightToLeft.No) ?
                Rectangle.FromLTRB(0, t, SystemInformation.MenuCheckSize.Width, b) :
                Rectangle.FromLTRB(cr.Right - SystemInformation.MenuCheckSize.Width - 1, t, this.ClientRectangle.Right, b);

            // 画背景
            using (LinearGradientBrush brh = new LinearGradientBrush(r, iconBackColorUpper, iconBackColorLower, LinearGradientMode.Vertical))
            {
                g.FillEllipse(brh, r);
            }

            // 画黄色边框
            if (mouseState == RadioHoverState.MouseHover && this.Enabled)
            {
                Rectangle r2 = r;
                // Shrunk by one pixel so the 2-pixel anti-aliased ring stays within the circle's
                // box. The previous smoothing mode is restored afterwards so later drawing is
                // unaffected.
                r2.Inflate(-1, -1);
                using (Pen pen = new Pen(Color.FromArgb(248, 178, 48), 2))
                {
                    SmoothingMode preSM = g.SmoothingMode;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawEllipse(pen, r2);
                    g.SmoothingMode = preSM;
                }
            }
            //画边框
            if (this.m_BorderStyle == BorderStyle.FixedSingle)
            {
                using (Pen pen = new Pen(borderColor, 1))
                {
                    g.DrawEllipse(pen, r);
                }
            }

            // 画图标
            r.Inflate(-3, -3);
            if (this.Checked)
            {
                using (SolidBrush brh = new SolidBrush(iconCheckColor))
                {
                    g.FillEllipse(brh, r);
                }
            }
        }
    }
}
