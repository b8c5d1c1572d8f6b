/*
 * Represents a rounded button on the design surface that can carry a drop-down list of flow menu
 * items. Its appearance settings (radius, font, colors, link target) live in fields and change
 * through setters that raise OnPropertyChanging, store a value, then raise OnPropertyChanged.
 * Render writes the begin tag with those settings as attributes, then each item's own output, then
 * the end tag. Paint draws a vertical-gradient rounded body through DrawRoundedFill, which uses
 * Blend for the light tint and DesDrawingHelper for the outline. It then draws the centred text
 * and, when items exist, a down arrow.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System;
using System.Text;
using System.Windows;
using System.Drawing.Imaging;

namespace Priratec.Design.Controls
{
    public class DesRoundButton : DesControl
    {
        #region 字段
        private string m_linkPGM;
        /// <summary>
        /// Starts as an empty list rather than null, so Render and Paint can enumerate and count it
        /// on a new button.
        /// </summary>
        private List<DesFlowMenuItem> m_items = new List<DesFlowMenuItem>();
        /// <summary>
        /// Corner size in pixels, passed to DesDrawingHelper as the arc box size. The Radius setter
        /// keeps it at 4 or more.
        /// </summary>
        private int m_radius = 8;
        private Font m_font = DesResources.DefaultFont;
        private Color m_arrowColor = Color.FromArgb(0, 129, 255);
        private Color m_foreColor = System.Windows.Forms.Control.DefaultForeColor;
        private Color m_backColor = Color.FromArgb(255, 255, 255);
        private Color m_borderColor = Color.FromArgb(206, 206, 210);
        #endregion
        #region 构造函数

        public DesRoundButton() : base("RoundButton") { }
        public DesRoundButton(string tagKey) : base(tagKey) { }
        #endregion
        #region 属性
        /// <summary>
        /// 下拉项集合
        /// </summary>
        [Category("OnlineERP")]
        [Editor("Priratec.Design.DesFlowMenuEditor", typeof(UITypeEditor))]
        public List<DesFlowMenuItem> Items
        {
            get
            {
                return this.m_items;
            }
            set
            {
                // Compares list references, so adding or removing items inside the current list
                // raises no property events. The passed list itself is stored.
                if (this.m_items != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("Items", value, this.m_items, typeof(List<DesFlowMenuItem>));
                    this.OnPropertyChanging(e);
                    this.m_items = value;
                    this.OnPropertyChanged(e);
                }
            }
        }
        /// <summary>
        /// 圆角半径
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        public int Radius
        {
            get
            {
                return this.m_radius;
            }
            set
            {
                if (this.m_radius != value)
                {
                    // Values below 4 are raised to 4; for example, setting 2 stores 4. The
                    // inequality test uses the raw value, so setting 2 while the radius is already
                    // 4 still raises both events, with 4 as both old and new value.
                    int tmpValue = value < 4 ? 4 : value;
                    DesPropertyEventArgs e = new DesPropertyEventArgs("Radius", tmpValue, this.m_radius, typeof(int));
                    this.OnPropertyChanging(e);
                    // A handler of OnPropertyChanging may substitute e.CurrentValue, and that
                    // value is stored as given, without the clamp to 4.
                    this.m_radius = (int)e.CurrentValue;
                    this.OnPropertyChanged(e);
                }
            }
        }


        /// <summary>
        /// 内容的新样式
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        public Font Font
        {
            get
            {
                return this.m_font;
            }
            set
            {
                if (this.m_font != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("Font", value, this.m_font, typeof(Font));
                    this.OnPropertyChanging(e);
                    this.m_font = (Font)e.CurrentValue;
                    this.OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 控件右方三角形的颜色
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        public Color ArrowColor
        {
            get
            {
                return this.m_arrowColor;
            }
            set
            {
                if (this.m_arrowColor != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("ArrowColor", value, this.m_arrowColor, typeof(Color));
                    this.OnPropertyChanging(e);
                    this.m_arrowColor = (Color)e.CurrentValue;
                    this.OnPropertyChanged(e);
                }
            }
        }
        /// <summary>
        /// 控件的前景色
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        public Color ForeColor
        {
            get
            {
                return this.m_foreColor;
            }
            set
            {
                if (this.m_foreColor != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("ForeColor", value, this.m_foreColor, typeof(Color));
                    this.OnPropertyChanging(e);
                    this.m_foreColor = (Color)e.CurrentValue;
                    this.OnPropertyChanged(e);
                }
            }
        }
        /// <summary>
        /// 控件的背景色
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        public Color BackColor
        {
            get
            {
                return this.m_backColor;
            }
            set
            {
                if (this.m_backColor != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("BackColor", value, this.m_backColor, typeof(Color));
                    this.OnPropertyChanging(e);
                    this.m_backColor = (Color)e.CurrentValue;
                    this.OnPropertyChanged(e);
                }
            }
        }
        /// <summary>
        /// 控件的边框色
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        public Color BorderColor
        {
            get
            {
                return this.m_borderColor;
            }
            set
            {
                if (this.m_borderColor != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("BorderColor", value, this.m_borderColor, typeof(Color));
                    this.OnPropertyChanging(e);
                    this.m_borderColor = (Color)e.CurrentValue;
                    this.OnPropertyChanged(e);
                }
            }
        }
        [Category("OnlineERP")]
        [Browsable(true)]
        [Editor("Priratec.Design.DesFlowLinkPGMEditor", typeof(UITypeEditor))]
        [DefaultValue("")]
        public string LinkPGM
        {
            get
            {
                return this.m_linkPGM;
            }
            set
            {
                if (this.m_linkPGM != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("LinkPGM", value, this.m_linkPGM, typeof(string));
                    this.OnPropertyChanging(e);
                    // Stores value as passed rather than reading e.CurrentValue back.
                    this.m_linkPGM = value;
                    this.OnPropertyChanged(e);
                }
            }
        }
        /// <summary>
        /// These overrides keep the base behaviour and only hide the name, position, size,
        /// visibility and enabled state from the property grid.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        [Browsable(false)]
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }
        [Browsable(false)]
        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }
        [Browsable(false)]
        public override int Top
        {
            get
            {
                return base.Top;
            }
            set
            {
                base.Top = value;
            }
        }
        [Browsable(false)]
        public override int Left
        {
            get
            {
                return base.Left;
            }
            set
            {
                base.Left = value;
            }
        }
        [Browsable(false)]
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }
        [Browsable(false)]
        public override bool Enabled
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

        #region 重载
        /// <summary>
        /// Items are written in list order between the button's own tags, each through its own
        /// RenderControl.
        /// </summary>
        protected override void Render(TextWriter writer)
        {
            this.RenderBeginTag(writer);
            foreach (DesFlowMenuItem item in this.Items)
            {
                item.RenderControl(writer);
            }
            this.RenderEndTag(writer);
        }

        protected override string RenderAttributes()
        {
            System.Text.StringBuilder sb = new StringBuilder(base.RenderAttributes());
            // Colors are written as HTML color strings: the default arrow color (0,129,255)
            // becomes #0081FF and the default border (206,206,210) becomes #CECED2. The font is
            // written in invariant-culture form, or as an empty string when there is none. A null
            // link is written as an empty attribute.
            sb.AppendFormat(" LinkPGM=\"{0}\" BackColor=\"{1}\" ForeColor=\"{2}\" BorderColor=\"{3}\" Radius=\"{4}\" Font=\"{5}\" ArrowColor=\"{6}\"",
                        this.m_linkPGM,
                        System.Drawing.ColorTranslator.ToHtml(this.m_backColor),
                        System.Drawing.ColorTranslator.ToHtml(this.m_foreColor),
                        System.Drawing.ColorTranslator.ToHtml(this.m_borderColor),
                        this.m_radius,
                        this.m_font == null ? "" : new FontConverter().ConvertToInvariantString(this.m_font),
                        System.Drawing.ColorTranslator.ToHtml(this.m_arrowColor));
            return sb.ToString();
        }

        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // Drawing happens only for a control that is enabled, or when disabled ones are
            // requested, and visible, or when invisible ones are requested.
            if (this.Enabled || eventArgs.ShowDisable)
            {
                if (this.Visible || eventArgs.ShowInvisible)
                {
                    Point loc = this.GetScreen();
                    Rectangle rectContainer = new Rectangle(loc.X, loc.Y, this.Width, this.Height);
                    Rectangle content = new Rectangle(rectContainer.X + 1, rectContainer.Y + 1, rectContainer.Width - 3, rectContainer.Height - 3);

                    Graphics graphics = eventArgs.Graphics;
                    Rectangle checkRect;
                    Rectangle textRect;
                    this.PositionRectangles(out checkRect, out textRect);
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    Color fillColor;
                    Color borderColor;
                    Color disableBackColor = this.BackColor;
                    // A disabled control reaches this point only when disabled ones are shown, and
                    // it is filled and outlined in ControlDark instead of its own colors.
                    if (this.Enabled)//是否可用
                    {
                        fillColor = this.m_backColor;
                        borderColor = this.m_borderColor;
                    }
                    else
                    {
                        fillColor = System.Drawing.SystemColors.ControlDark;
                        borderColor = System.Drawing.SystemColors.ControlDark;
                    }
                    // The body uses all four rounded corners, the current radius, and a gradient
                    // whose light band ends at 35% of the height. The border flag makes
                    // DrawRoundedFill shrink the rectangle by a pixel.
                    DrawRoundedFill(graphics, rectContainer, fillColor, borderColor, disableBackColor, RoundedSide.All, this.Radius, 0.35f, true, true, LinearGradientMode.Vertical);



                    using (SolidBrush brush = new SolidBrush(this.m_foreColor))
                    {
                        using (StringFormat sf = new StringFormat())
                        {
                            sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                            sf.LineAlignment = StringAlignment.Center;
                            sf.Alignment = StringAlignment.Center;
                            // Text is centred in the control, inset by two pixels on each side. It
                            // uses the control's font or, when none is set, the paint request's
                            // font.
                            content = new Rectangle(loc.X + 2, loc.Y + 2, this.Width - 4, this.Height - 4);
                            eventArgs.Graphics.DrawString(this.Text, this.m_font == null ? eventArgs.Font : this.m_font, brush, content, sf);

                        }
                    }
                    // The arrow appears only when there is at least one item. It uses ForeColor
                    // when ArrowColor is Empty, and is right-aligned in a box six pixels narrower
                    // than the control, which leaves a six-pixel right margin.
                    if (this.m_items.Count > 0)
                    {
                        using (SolidBrush brush = new SolidBrush(this.ArrowColor == Color.Empty ? this.ForeColor : this.ArrowColor))
                        {
                            using (StringFormat arrowSf = new StringFormat()
                                {
                                    LineAlignment=StringAlignment.Center,
                                    Alignment=StringAlignment.Far
                                })
                            {
                                eventArgs.Graphics.DrawString("▼", this.m_font == null ? eventArgs.Font : this.m_font, 
                                    brush, new Rectangle(loc.X, loc.Y, this.Width - 6, this.Height),
                                    arrowSf);
                            }
                        }
                    }
                    // PaintVisible runs after all button drawing, so its output lies on top.
                    this.PaintVisible(eventArgs.Graphics);
                }
            }
        }
        #endregion
        #region RoundButton
        /// <summary>
        /// ContentAlignment members are single bits, so ANDing with these masks tells whether an
        /// alignment lies in the left or the right column.
        /// </summary>
        private static readonly ContentAlignment AnyLeftAlign = ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft;//左靠
        private static readonly ContentAlignment AnyRightAlign = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;//右靠

        /// <summary>
        /// Builds TextRenderer flags: SingleLine and WordBreak always, plus Right and RightToLeft
        /// for right-to-left, then the vertical and horizontal flags for the alignment. Top and
        /// Left are zero flags, so TopLeft adds nothing, while MiddleRight gives SingleLine |
        /// WordBreak | Right | VerticalCenter.
        /// </summary>
        private TextFormatFlags TranslateAlignmentForText(ContentAlignment align, bool rightToLeft)
        {
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;
            if (rightToLeft)
            {    //从右到左设置右环绕
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            switch (align)
            {
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                    flags |= TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
                case ContentAlignment.MiddleCenter:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleLeft:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleRight:
                    flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.TopCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopLeft:
                    break;
                case ContentAlignment.TopRight:
                    flags |= TextFormatFlags.Right;
                    break;
            }
            return flags;
        }

        /// <summary>
        /// Side length in pixels of the square box laid out by PositionRectangles. Subclasses can
        /// override it.
        /// </summary>
        protected virtual int CheckRectWidth
        {
            get { return 12; }
        }

        /// <summary>
        /// Places a square box and a text area in the control's own coordinates. With the fixed
        /// MiddleLeft alignment and left-to-right layout the first branch runs: for a 100-by-30
        /// control the box is (1,9,12,12) and the text area is (15,0,83,30).
        /// </summary>
        private void PositionRectangles(out Rectangle checkRect, out Rectangle textRect)
        {

            ContentAlignment checkAlign = ContentAlignment.MiddleLeft;
            checkRect = new Rectangle(0, 0, this.CheckRectWidth, this.CheckRectWidth);

            textRect = Rectangle.Empty;
            bool anyLeft = (checkAlign & AnyLeftAlign) != 0;
            bool anyRight = (checkAlign & AnyRightAlign) != 0;
            bool rightToLeft = false;
            // && binds before ||, so this reads as (left and not right-to-left) or (right and
            // right-to-left).
            if (anyLeft && !rightToLeft || anyRight && rightToLeft)
            {
                switch (checkAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        checkRect.Y = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        checkRect.Y = (Height - this.CheckRectWidth) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        checkRect.Y = Height - this.CheckRectWidth - 2;
                        break;
                }
                checkRect.X = 1;
                textRect = new Rectangle(checkRect.Right + 2, 0, Width - checkRect.Right - 4, Height);
            }
            else if (anyRight && !rightToLeft || anyLeft && rightToLeft)
            {
                switch (checkAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        checkRect.Y = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        checkRect.Y = (Height - this.CheckRectWidth) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        checkRect.Y = Height - this.CheckRectWidth - 2;
                        break;
                }
                // The box sits one pixel in from the right edge. The text starts at x 2 and ends
                // three pixels before the box.
                checkRect.X = Width - this.CheckRectWidth - 1;
                textRect = new Rectangle(2, 0, Width - this.CheckRectWidth - 6, Height);

            }
            else
            {
                // Centre alignments stack the box and text vertically, with the box centred
                // horizontally and the text spanning the width less two pixels on each side.
                switch (checkAlign)
                {
                    case ContentAlignment.TopCenter:
                        checkRect.Y = 2;
                        textRect.Y = checkRect.Bottom + 2;
                        textRect.Height = Height - this.CheckRectWidth - 6;
                        break;
                    case ContentAlignment.MiddleCenter:
                        checkRect.Y = (Height - this.CheckRectWidth) / 2;
                        textRect.Y = 0;
                        textRect.Height = Height;
                        break;
                    case ContentAlignment.BottomCenter:
                        checkRect.Y = Height - this.CheckRectWidth - 2;
                        textRect.Y = 0;
                        textRect.Height = Height - this.CheckRectWidth - 6;
                        break;
                }
                checkRect.X = (Width - this.CheckRectWidth) / 2;
                textRect.X = 2;
                textRect.Width = Width - 4;
            }

        }
        /// <summary>
        /// Adds the offsets to each channel of c and clamps the result to 0..255. For example, c =
        /// (255,200,100,50) with offsets (0,35,24,9) gives (255,235,124,59), and white stays white
        /// because every sum above 255 becomes 255.
        /// </summary>
        private Color Blend(Color c, int a, int r, int g, int b)
        {
            int alpha = c.A;
            int red = c.R;
            int green = c.G;
            int blue = c.B;

            if (a + alpha > 255) { a = 255; }
            else { a = Math.Max((a + alpha), 0); }

            if (r + red > 255) { r = 255; }
            else { r = Math.Max((r + red), 0); }

            if (g + green > 255) { g = 255; }
            else { g = Math.Max((g + green), 0); }

            if (b + blue > 255) { b = 255; }
            else { b = Math.Max((b + blue), 0); }

            return Color.FromArgb(a, r, g, b);
        }

        private void DrawRoundedFill(Graphics gr, Rectangle r, Color c, Color borderColor, Color bkgdColor, RoundedSide side, int cornerSize, float lightFactor, bool drawBorder, bool drawAsPressed, LinearGradientMode gradDirection)
        {

            //修改宽度和高度 以便与边界不冲突
            if (drawBorder)
            {
                // Shrinking width and height by one keeps the stroked outline from reaching past
                // the original bounds.
                r.Width -= 1;
                r.Height -= 1;
            }

            //填充颜色
            using (LinearGradientBrush brush = new LinearGradientBrush(r, Color.Transparent, Color.Transparent, gradDirection))
            {
                Color[] cols = new Color[4];
                // Only the first stop is lightened (red +35, green +24, blue +9) and the other
                // three equal c. The fill therefore fades from the tint at the top to c at
                // lightFactor and stays flat c below it.
                cols[0] = Blend(c, 0, 35, 24, 9);
                cols[1] = Blend(c, 0, 0, 0, 0);
                cols[2] = c;
                cols[3] = Blend(c, 0, 0, 0, 0);

                ColorBlend cblend = new ColorBlend();
                // Repeating lightFactor puts two stops at the same place, so the change between
                // the second and third colors is a hard edge; here both are c.
                cblend.Positions = new float[] { 0, lightFactor, lightFactor, 1 };
                cblend.Colors = cols;
                brush.InterpolationColors = cblend;
                // With RoundedSide.None nothing is filled or outlined.
                if (side != RoundedSide.None)
                {
                    // The path is built with shrink on, pulling the right and bottom edges in one
                    // more pixel, and is disposed after use.
                    using (GraphicsPath fillPath = DesDrawingHelper.CreateRoundedPath(r, cornerSize, side, true))
                    {
                        gr.FillPath(brush, fillPath);
                        // Whether an outline is drawn depends on the control's BorderColor being
                        // non-empty. The pen, however, uses the borderColor argument, which is
                        // ControlDark for a disabled control.
                        if (drawBorder && !this.m_borderColor.IsEmpty)
                        {//绘制边框
                            using (Pen pen = new Pen(borderColor))
                            {
                                gr.DrawPath(pen, fillPath);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
