/*
 * Designer control for a flow item that holds a LinkPGM value and two image settings, each kept as
 * a string. The three settings raise change events around each real change. They are written out
 * as attributes of an otherwise empty tag. Painting first offers the work to a painter supplied by
 * a parent DesFlowUserControl. When that painter does not mark the paint finished, the control
 * draws its own rounded, gradient-filled box with its Text centered.
 */
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Design.Controls
{
    /// <summary>
    /// Summary description for DesFlowLink.
    /// </summary>
    public class DesFlowLink : DesControl
    {
        /// <summary>
        /// All three start null; RenderAttributes writes a null value as an empty attribute.
        /// </summary>
        private string linkPGM, itemImage, customFlowItemImage;

        /// <summary>
        /// Uses the FlowLink tag key; the other constructor lets derived types supply their own
        /// key.
        /// </summary>
        public DesFlowLink()
            : base("FlowLink")
        {
        }

        public DesFlowLink(string tagKey)
            : base(tagKey)
        {
        }

        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor("Priratec.Design.DesFlowLinkPGMEditor", typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        public string LinkPGM
        {
            get { return linkPGM; }
            // Strings compare by value, so assigning the same text raises no events, while
            // changing null to empty does. The assigned value is stored as given, not read back
            // from the event args.
            set
            {
                if (linkPGM != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("LinkPGM", value, linkPGM, typeof(string));
                    OnPropertyChanging(e);
                    this.linkPGM = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// Same change pattern as LinkPGM; virtual so that derived types can override it.
        /// </summary>
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor("Priratec.Design.DesFlowImageSelector", typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        public virtual string FlowItemImage
        {
            get { return itemImage; }
            set
            {
                if (itemImage != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("FlowItemImage", value, itemImage, typeof(string));
                    OnPropertyChanging(e);
                    itemImage = value;
                    OnPropertyChanged(e);
                }
            }
        }

        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor("Priratec.Design.DesFlowImageSelector", typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        public virtual string CustomFlowItemImage
        {
            get { return customFlowItemImage; }
            set
            {
                if (customFlowItemImage != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("CustomFlowItemImage", value, customFlowItemImage, typeof(string));
                    OnPropertyChanging(e);
                    this.customFlowItemImage = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// These overrides only hide the members from the property grid and forward to the base;
        /// Text stays visible here, unlike in DesFlowLineShape.
        /// </summary>
        [Browsable(false)]
        public override string Name { get { return base.Name; } set { base.Name = value; } }
        [Browsable(false)]
        public override int Width { get { return base.Width; } set { base.Width = value; } }
        [Browsable(false)]
        public override int Height { get { return base.Height; } set { base.Height = value; } }
        [Browsable(false)]
        public override int Top { get { return base.Top; } set { base.Top = value; } }
        [Browsable(false)]
        public override int Left { get { return base.Left; } set { base.Left = value; } }
        [Browsable(false)]
        public override bool Visible { get { return base.Visible; } set { base.Visible = value; } }
        [Browsable(false)]
        public override bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }
        /// <summary>
        /// Writes an empty element; the link's data travels in its attributes.
        /// </summary>
        protected override void Render(TextWriter writer)
        {
            RenderBeginTag(writer);
            RenderEndTag(writer);
        }

        protected override string RenderAttributes()
        {
            StringBuilder attrs = new StringBuilder(base.RenderAttributes());
            attrs.AppendFormat(" LinkPGM=\"{0}\" FlowItemImage=\"{1}\" CustomFlowItemImage=\"{2}\"", linkPGM, itemImage, customFlowItemImage);
            return attrs.ToString();
        }

        public override void Paint(DesPaintEventArgs eventArgs)
        {
            if (Enabled || eventArgs.ShowDisable)
                if (Visible || eventArgs.ShowInvisible)
                {
                    // A fresh args object built only from the caller's Graphics and Font. The
                    // painter's IsFinished flag is therefore read from this object alone, and
                    // caller flags such as ShowInvisible are not passed on.
                    eventArgs = new DesPaintEventArgs(eventArgs.Graphics, eventArgs.Font);
                    DesFlowUserControl tbab = this.Parent as DesFlowUserControl;
                    // Only a parent of type DesFlowUserControl with a painter set gets the chance
                    // to draw the link.
                    if (tbab != null && tbab.DesFlowItemPaintor != null)
                    {
                        tbab.DesFlowItemPaintor.PaintDesFlowLink(this, eventArgs);
                    }
                    // The built-in drawing runs unless the painter marked the args finished;
                    // PaintVisible below runs either way.
                    if (!eventArgs.IsFinished)
                    {
                        Point p = GetScreen();
                        Rectangle rect = new Rectangle(p.X, p.Y, Width, Height);
                        // The border box is inset by 1 and shrunk by 3: bounds at (0, 0) sized 100
                        // by 30 give (1, 1) sized 97 by 27, so its Right is 98 and its Bottom is
                        // 28.
                        Rectangle shapeBorder = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 3, rect.Height - 3);
                        // A light, translucent vertical shade over the whole bounds, under the
                        // box.
                        using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                            rect,
                            System.Drawing.Color.FromArgb(64, 164, 164, 164),
                            System.Drawing.Color.FromArgb(64, Color.White),
                            System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                            eventArgs.Graphics.FillRectangle(brush, rect);
                        // The inner fill starts one pixel inside the border box: (2, 2) sized 96
                        // by 26 in the example above.
                        Rectangle fill = new Rectangle(shapeBorder.X + 1, shapeBorder.Y + 1, shapeBorder.Width - 1, shapeBorder.Height - 1);
                        if (Enabled)
                        {
                            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                                fill,
                                System.Drawing.Color.FromArgb(250, 250, 248),
                                System.Drawing.Color.FromArgb(240, 240, 234),
                                System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                            {
                                // The blend keeps the fill near the start color in the upper part:
                                // at 32% of the height it has moved only 8% toward the end color,
                                // and it reaches the end color at the bottom.
                                float[] fc1 = new float[] { 0.0f, 0.08f, 1.0f };
                                float[] ft1 = new float[] { 0.0f, 0.32f, 1.0f };
                                System.Drawing.Drawing2D.Blend blend1 = new System.Drawing.Drawing2D.Blend();
                                blend1.Factors = fc1;
                                blend1.Positions = ft1;
                                brush.Blend = blend1;
                                eventArgs.Graphics.FillRectangle(brush, fill);
                            }
                        }
                        else
                        {
                            // Disabled links get a flat fill instead of the gradient.
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(225, 225, 215)))
                                eventArgs.Graphics.FillRectangle(brush, fill);
                        }
                        using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(0, 60, 116)))
                        {
                            // Corners are quarter arcs in a 4 by 4 box, and each straight edge
                            // stops 2 pixels short of a corner so the arcs join them.
                            Size size = new Size(4, 4);
                            // Anti-aliasing is switched on only for the border, and the caller's
                            // smoothing mode is restored afterwards.
                            System.Drawing.Drawing2D.SmoothingMode originalSM = eventArgs.Graphics.SmoothingMode;
                            eventArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                            eventArgs.Graphics.DrawLine(pen, shapeBorder.Left + size.Width / 2, shapeBorder.Top, shapeBorder.Right - size.Width / 2, shapeBorder.Top);
                            // Angles run clockwise from the positive x axis, so a start of 270
                            // with a 90-degree sweep is the top-right corner, 0 is bottom-right,
                            // 90 is bottom-left and 180 is top-left.
                            eventArgs.Graphics.DrawArc(pen, shapeBorder.Right - size.Width, shapeBorder.Top, size.Width, size.Height, 270, 90);
                            eventArgs.Graphics.DrawLine(pen, shapeBorder.Right, shapeBorder.Top + size.Height / 2, shapeBorder.Right, shapeBorder.Bottom - size.Height / 2);
                            eventArgs.Graphics.DrawArc(pen, shapeBorder.Right - size.Width, shapeBorder.Bottom - size.Height, size.Width, size.Height, 0, 90);
                            eventArgs.Graphics.DrawLine(pen, shapeBorder.Right - size.Width / 2, shapeBorder.Bottom, shapeBorder.Left + size.Width / 2, shapeBorder.Bottom);
                            eventArgs.Graphics.DrawArc(pen, shapeBorder.Left, shapeBorder.Bottom - size.Height, size.Width, size.Height, 90, 90);
                            eventArgs.Graphics.DrawLine(pen, shapeBorder.Left, shapeBorder.Bottom - size.Height / 2, shapeBorder.Left, shapeBorder.Top + size.Height / 2);
                            eventArgs.Graphics.DrawArc(pen, shapeBorder.Left, shapeBorder.Top, size.Width, size.Height, 180, 90);
                            eventArgs.Graphics.SmoothingMode = originalSM;
                        }
                        {
                            using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Windows.Forms.Control.DefaultForeColor))
                            {

                                using (StringFormat format = new StringFormat())
                                {
                                    // Text is centered both ways on one line and may run past the
                                    // box rather than wrap or be cut off.
                                    format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                                    format.LineAlignment = StringAlignment.Center;
                                    format.Alignment = StringAlignment.Center;
                                    // The text area is inset by 2 pixels on each side of the
                                    // control's bounds.
                                    rect = new Rectangle(p.X + 2, p.Y + 2,
                                        Width - 4, Height - 4);
                                    eventArgs.Graphics.DrawString(Text, eventArgs.Font, sb, rect, format);
                                }
                            }
                        }
                    }
                    // Runs whether the painter or the built-in code drew the link.
                    PaintVisible(eventArgs.Graphics);
                }
        }
    }
}
