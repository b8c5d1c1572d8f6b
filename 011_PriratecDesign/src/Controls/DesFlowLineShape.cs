/*
 * Designer control that draws a thick arrow inside its bounds: either a straight line through the
 * middle or an L-shaped path around one corner, as chosen by ShapeDirect. Its line color is kept
 * in its own field behind a BackColor property. The default color changes when the low-contrast
 * display mode is on. Rendering writes an empty tag whose attributes carry the direction as an
 * integer and the color as an HTML string. The layout, naming and state properties are hidden from
 * the property grid but still work.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.ComponentModel;

namespace Priratec.Design.Controls
{
    /// <summary>
    /// Summary description for DesFlowLineShape.
    /// </summary>
    public class DesFlowLineShape : DesControl
    {
        /// <summary>
        /// Starts at the enum's zero value; values that Paint does not handle draw no line.
        /// </summary>
        private ShapeDirect direct;
        /// <summary>
        /// Default line color; the constructor replaces it only if low-contrast mode is on when the
        /// shape is created.
        /// </summary>
        private System.Drawing.Color lineColor = Color.FromArgb(123, 174, 186);
        public DesFlowLineShape()
            : base("FlowLineShape")
        {
            if (Priratec.Design.DesPublic.LowContrastDisplayMode)
            {
                lineColor = Color.FromArgb(0, 129, 255);
            }
        }

        /// <summary>
        /// Declared without override, so it hides the inherited BackColor: code holding a
        /// DesControl reference reads the inherited value, not lineColor. Change events fire only
        /// when the color differs. The stored value is read back from the event args, so a
        /// PropertyChanging handler can substitute another color.
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        public System.Drawing.Color BackColor
        {
            get { return lineColor; }
            set
            {
                if (lineColor != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("BackColor", value, lineColor, typeof(System.Drawing.Color));
                    OnPropertyChanging(e);
                    lineColor = (System.Drawing.Color)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// Set directly, without the change events that BackColor raises.
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        public ShapeDirect ShapeDirect
        {
            get { return direct; }
            set { direct = value; }
        }

        /// <summary>
        /// These overrides only hide the members from the property grid; each one forwards straight
        /// to the base.
        /// </summary>
        [Browsable(false)]
        public override string Name { get { return base.Name; } set { base.Name = value; } }
        [Browsable(false)]
        public override string Text { get { return base.Text; } set { base.Text = value; } }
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
        /// Writes an empty element; everything the shape needs is in its attributes.
        /// </summary>
        protected override void Render(TextWriter writer)
        {
            RenderBeginTag(writer);
            RenderEndTag(writer);
        }

        protected override string RenderAttributes()
        {
            // Adds to the base attributes; ColorTranslator.ToHtml turns the color 0, 129, 255 into
            // #0081FF.
            StringBuilder attrs = new StringBuilder(base.RenderAttributes());
            attrs.AppendFormat(" ShapeDirect=\"{0}\" BackColor=\"{1}\" ", (int)direct, System.Drawing.ColorTranslator.ToHtml(lineColor));
            return attrs.ToString();
        }

        public override void Paint(DesPaintEventArgs eventArgs)
        {
            if (Enabled || eventArgs.ShowDisable)
                if (Visible || eventArgs.ShowInvisible)
                {
                    Point p = GetScreen();
                    Rectangle rect = new Rectangle(p.X, p.Y, Width, Height);
                    // A 3-pixel pen created for each paint and disposed when the switch finishes.
                    using (System.Drawing.Pen target = new System.Drawing.Pen(lineColor, 3))
                    {
                        switch (direct)
                        {
                            // Straight cases run through the middle of the bounds with the
                            // arrowhead at the end. For bounds at (10, 20) sized 100 by 30, the
                            // line runs from (10, 35) to (110, 35).
                            case ShapeDirect.Left2Right:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Left, rect.Top + rect.Height / 2),
                                    new Point(rect.Right, rect.Top + rect.Height / 2));
                                break;
                            case ShapeDirect.Right2Left:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Right, rect.Top + rect.Height / 2),
                                    new Point(rect.Left, rect.Top + rect.Height / 2));
                                break;
                            case ShapeDirect.Top2Bottom:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Left + rect.Width / 2, rect.Top),
                                    new Point(rect.Left + rect.Width / 2, rect.Bottom));
                                break;
                            case ShapeDirect.Bottom2Top:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Left + rect.Width / 2, rect.Bottom),
                                    new Point(rect.Left + rect.Width / 2, rect.Top));
                                break;
                            // Two-segment cases draw the first leg with no end cap and set
                            // ArrowAnchor only before the second leg, so the arrowhead appears at
                            // the end of the path and not at the corner. This path goes down the
                            // left edge, then along the bottom.
                            case ShapeDirect.LeftTop2RightBottom:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Left, rect.Top),
                                    new Point(rect.Left, rect.Bottom));
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Left, rect.Bottom),
                                    new Point(rect.Right, rect.Bottom));
                                break;
                            // The numbered variant turns at the other corner: along the top, then
                            // down the right edge.
                            case ShapeDirect.LeftTop2RightBottom2:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Left, rect.Top),
                                    new Point(rect.Right, rect.Top));
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Right, rect.Top),
                                    new Point(rect.Right, rect.Bottom));
                                break;
                            // Along the bottom, then up the right edge.
                            case ShapeDirect.LeftBottom2RightTop:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Left, rect.Bottom),
                                    new Point(rect.Right, rect.Bottom));
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                new Point(rect.Right, rect.Bottom),
                                new Point(rect.Right, rect.Top));
                                break;
                            // Up the left edge, then along the top.
                            case ShapeDirect.LeftBottom2RightTop2:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Left, rect.Bottom),
                                    new Point(rect.Left, rect.Top));
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Left, rect.Top),
                                    new Point(rect.Right, rect.Top));
                                break;
                            // Along the top to the left, then down the left edge.
                            case ShapeDirect.RightTop2LeftBottom:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Right, rect.Top),
                                    new Point(rect.Left, rect.Top));
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Left, rect.Top),
                                    new Point(rect.Left, rect.Bottom));
                                break;
                            // Down the right edge, then along the bottom to the left.
                            case ShapeDirect.RightTop2LeftBottom2:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Right, rect.Top),
                                    new Point(rect.Right, rect.Bottom));
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Right, rect.Bottom),
                                    new Point(rect.Left, rect.Bottom));
                                break;
                            // Along the bottom to the left, then up the left edge.
                            case ShapeDirect.RightBottom2LeftTop:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Right, rect.Bottom),
                                    new Point(rect.Left, rect.Bottom));
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                new Point(rect.Left, rect.Bottom),
                                new Point(rect.Left, rect.Top));
                                break;
                            // Up the right edge, then along the top to the left.
                            case ShapeDirect.RightBottom2LeftTop2:
                                target.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Right, rect.Bottom),
                                    new Point(rect.Right, rect.Top));
                                target.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                eventArgs.Graphics.DrawLine(target,
                                    new Point(rect.Right, rect.Top),
                                    new Point(rect.Left, rect.Top));
                                break;
                        }
                    }
                    {
                        using (System.Drawing.SolidBrush channel = new System.Drawing.SolidBrush(Color.FromArgb(0, 255, 255, 255)))
                            eventArgs.Graphics.FillRectangle(channel, rect);
                        // Called after the line, so whatever it draws lies over it.
                        PaintVisible(eventArgs.Graphics);
                    }
                }
        }
    }
}
