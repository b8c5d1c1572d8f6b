/*
 * Defines a design-time flow menu control. It holds a tree of DesFlowMenuItem children, writes
 * them out as nested markup and draws itself on the design surface. Its three editable properties
 * share one setter pattern: compare, raise OnPropertyChanging with the new and old values, assign,
 * then raise OnPropertyChanged. Render writes the begin tag, then asks each item to render itself,
 * then writes the end tag; items recurse into their own sub-items. RenderAttributes adds the two
 * image names to the base attributes. Paint first offers the drawing to the painter held by a
 * parent DesFlowUserControl, and draws its own rounded box with a tab beneath only when that
 * painter does not mark the job finished.
 */
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Priratec.Design.Controls
{
    public class DesFlowMenu : DesControl
    {
        /// <summary>
        /// Top-level items in display order, which Render walks front to back. The list starts
        /// empty, and Render iterates it without a null check, so it must hold a list whenever the
        /// control is rendered.
        /// </summary>
        private List<DesFlowMenuItem> items = new List<DesFlowMenuItem>();
        /// <summary>
        /// Image name written out as the FlowItemImage attribute; a null value is written as an
        /// empty attribute value.
        /// </summary>
        private string flowItemImage;
        /// <summary>
        /// Image name written out as the CustomFlowItemImage attribute, handled the same way as
        /// flowItemImage.
        /// </summary>
        private string customFlowItemImage;

        /// <summary>
        /// DesFlowMenu构造函数
        /// </summary>
        public DesFlowMenu()
            : base("FlowMenu")
        {
        }

        /// <summary>
        /// 菜单子项
        /// </summary>
        [Category("OnlineERP")]
        [Editor("Priratec.Design.DesFlowMenuEditor", typeof(System.Drawing.Design.UITypeEditor))]
        public List<DesFlowMenuItem> Items
        {
            get { return items; }
            set
            {
                // This is a reference comparison. Assigning the same list instance raises no
                // events, and neither does adding or removing entries inside the current list.
                if (this.items != value)
                {
                    // The args carry the new value first and the old value second, and the same
                    // instance is passed to both notifications.
                    DesPropertyEventArgs e = new DesPropertyEventArgs("Items", value, this.items, typeof(List<DesFlowMenuItem>));
                    OnPropertyChanging(e);
                    this.items = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 菜单图标
        /// </summary>
        [Browsable(true)]
        [Editor("Priratec.Design.DesFlowImageSelector", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("OnlineERP")]
        [DefaultValue("")]
        public virtual string FlowItemImage
        {
            get
            {
                return flowItemImage;
            }
            set
            {
                // String comparison by value, so only a real change of text notifies; null and an
                // empty string count as different values.
                if (this.flowItemImage != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("FlowItemImage", value, this.flowItemImage, typeof(string));
                    OnPropertyChanging(e);
                    this.flowItemImage = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 自定义菜单图
        /// </summary>
        [DefaultValue("")]
        [Editor("Priratec.Design.DesFlowImageSelector", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("OnlineERP")]
        [Browsable(true)]
        public virtual string CustomFlowItemImage
        {
            get
            {
                return customFlowItemImage;
            }
            set
            {
                if (this.customFlowItemImage != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("CustomFlowItemImage", value, this.customFlowItemImage, typeof(string));
                    OnPropertyChanging(e);
                    this.customFlowItemImage = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 控件名称
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            // A pure pass-through to the base. Here and in the members below, the override only
            // adds Browsable(false), which hides the member from the property grid for this
            // control.
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        /// <summary>
        /// 控件宽度
        /// </summary>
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

        /// <summary>
        /// 控件高度
        /// </summary>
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

        /// <summary>
        /// 控件距离顶端的距离
        /// </summary>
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

        /// <summary>
        /// 控件距离左边的距离
        /// </summary>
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

        /// <summary>
        /// Visible and Enabled also pass straight through and are hidden from the property grid,
        /// yet Paint still reads both to decide whether to draw.
        /// </summary>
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

        /// <summary>
        /// 输出htm到客户端
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(TextWriter writer)
        {
            // Items are written between the begin and end tags, so their markup nests inside this
            // menu's element. Each DesFlowMenuItem writes its own sub-items the same way, giving
            // one nested element per menu level.
            RenderBeginTag(writer);
            foreach (DesFlowMenuItem item in items)
            {
                item.RenderControl(writer);
            }
            RenderEndTag(writer);
        }

        /// <summary>
        /// 输出属性到客户端
        /// </summary>
        /// <returns></returns>
        protected override string RenderAttributes()
        {
            StringBuilder sb = new StringBuilder(base.RenderAttributes());
            // Appended after the base attributes with the values inserted unchanged. For example,
            // FlowItemImage "a.png" with CustomFlowItemImage null gives FlowItemImage="a.png"
            // CustomFlowItemImage="".
            sb.AppendFormat(" FlowItemImage=\"{0}\" CustomFlowItemImage=\"{1}\"", this.flowItemImage, this.customFlowItemImage);
            return sb.ToString();
        }

        /// <summary>
        /// 设计模式下的绘制控件
        /// </summary>
        /// <param name="eventArgs"></param>
        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // A disabled menu is skipped unless the caller asks to show disabled controls, and a
            // hidden one unless it asks to show invisible ones. In either case nothing at all is
            // drawn, not even PaintVisible.
            if (!Enabled && !eventArgs.ShowDisable) return;
            if (!Visible && !eventArgs.ShowInvisible) return;

            // Fresh args holding only the Graphics and Font, so the IsFinished flag checked below
            // reflects only what the parent's painter set on this object, not state carried in
            // from the caller.
            eventArgs = new DesPaintEventArgs(eventArgs.Graphics, eventArgs.Font);
            // The custom painter lives on the parent flow control. A menu placed anywhere else, or
            // under a flow control with no painter, uses the default drawing below.
            DesFlowUserControl flowUserControl = this.Parent as DesFlowUserControl;
            if (flowUserControl != null && flowUserControl.DesFlowItemPaintor != null)
            {    
                flowUserControl.DesFlowItemPaintor.PaintDesFlowMenu(this, eventArgs);
            }
            // When the painter has done the whole job, only PaintVisible is added on top and the
            // default box is skipped.
            if (eventArgs.IsFinished)
            {
                PaintVisible(eventArgs.Graphics);
                return;
            }

            // Example: at screen point (10,20) with size 100x40, the border box is (10,20,100,40)
            // and the frame box is (11,21,97,37), whose Right is 108 and Bottom is 58.
            Point screenPoint = GetScreen();
            Rectangle borderRectangle = new Rectangle(screenPoint.X, screenPoint.Y, this.Width, this.Height);
            Rectangle formRectangle = new Rectangle(borderRectangle.X + 1, borderRectangle.Y + 1, borderRectangle.Width - 3, borderRectangle.Height - 3);

            // A semi-transparent grey-to-white shadow across the whole bounds; the frame and fill
            // drawn afterwards cover all of it except its outer edge.
            using (LinearGradientBrush lgb = new LinearGradientBrush(borderRectangle, Color.FromArgb(64, 164, 164, 164), Color.FromArgb(64, Color.White), LinearGradientMode.Vertical))
            {
                eventArgs.Graphics.FillRectangle(lgb, borderRectangle);
            }

            // One pixel inside the frame, e.g. (12,22,96,36) in the example above, so the fill
            // does not paint over the frame line.
            Rectangle interRectangle = new Rectangle(formRectangle.X + 1, formRectangle.Y + 1, formRectangle.Width - 1, formRectangle.Height - 1);

            if (Enabled)
            {
                using (LinearGradientBrush lgb = new LinearGradientBrush(interRectangle, Color.FromArgb(250, 250, 248), Color.FromArgb(240, 240, 234), LinearGradientMode.Vertical))
                {
                    // With these blend points the colour moves only 8% of the way to the end
                    // colour over the top 32% of the height, and the rest of the change happens
                    // below, leaving a light band at the top.
                    float[] factors = new float[] { 0f, 0.08f, 1f };
                    float[] positions = new float[] { 0f, 0.32f, 1f };
                    Blend blend = new Blend();
                    blend.Factors = factors;
                    blend.Positions = positions;
                    lgb.Blend = blend;
                    eventArgs.Graphics.FillRectangle(lgb, interRectangle);
                }
            }
            else
            {
                Brush brush = new SolidBrush(Color.FromArgb(225, 225, 215));
                eventArgs.Graphics.FillRectangle(brush, interRectangle);
                brush.Dispose();
            }

            // The rounded frame is four straight edges joined by quarter arcs drawn in 4x4 boxes.
            // Each line stops half an arc short of its corner, and the arcs starting at 270, 0, 90
            // and 180 degrees cover the top-right, bottom-right, bottom-left and top-left corners
            // in that order.
            Pen pen = new Pen(Color.FromArgb(0, 60, 116));
            Size arcSize = new Size(4, 4);
            // Anti-aliasing is switched on only for the frame, and the previous mode is restored
            // afterwards so later drawing on the shared Graphics is unaffected.
            SmoothingMode oldmode = eventArgs.Graphics.SmoothingMode;
            eventArgs.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            eventArgs.Graphics.DrawLine(pen, formRectangle.Left + (arcSize.Width / 2), formRectangle.Top, formRectangle.Right - (arcSize.Width / 2), formRectangle.Top);
            eventArgs.Graphics.DrawArc(pen, formRectangle.Right - arcSize.Width, formRectangle.Top, arcSize.Width, arcSize.Height, 270, 90);
            eventArgs.Graphics.DrawLine(pen, formRectangle.Right, formRectangle.Top + (arcSize.Height / 2), formRectangle.Right, formRectangle.Bottom - (arcSize.Height / 2));
            eventArgs.Graphics.DrawArc(pen, formRectangle.Right - arcSize.Width, formRectangle.Bottom - arcSize.Height, arcSize.Width, arcSize.Height, 0, 90);
            eventArgs.Graphics.DrawLine(pen, formRectangle.Right - arcSize.Width / 2, formRectangle.Bottom, formRectangle.Left + arcSize.Width / 2, formRectangle.Bottom);
            eventArgs.Graphics.DrawArc(pen, formRectangle.Left, formRectangle.Bottom - arcSize.Height, arcSize.Width, arcSize.Height, 90, 90);
            eventArgs.Graphics.DrawLine(pen, formRectangle.Left, formRectangle.Bottom - (arcSize.Height / 2), formRectangle.Left, formRectangle.Top + (arcSize.Height / 2));
            eventArgs.Graphics.DrawArc(pen, formRectangle.Left, formRectangle.Top, arcSize.Width, arcSize.Height, 180, 90);
            eventArgs.Graphics.SmoothingMode = oldmode;
            pen.Dispose();

            // A tab below the bottom edge, on the right half of the control. For the 100x40
            // example at (10,20) it is (55,59,49,10): 10+50-5, 20+40-1, 50-1 and a fixed height of
            // 10.
            Rectangle tabRectangle = new Rectangle(screenPoint.X + this.Width / 2 - 5, screenPoint.Y + this.Height - 1, this.Width / 2 - 1, 10);

            // The tab gets the same enabled gradient or disabled solid fill as the inner area, so
            // both parts read as one shape.
            if (Enabled)
            {
                using (LinearGradientBrush lgb = new LinearGradientBrush(tabRectangle, Color.FromArgb(250, 250, 248), Color.FromArgb(240, 240, 234), LinearGradientMode.Vertical))
                {
                    float[] factors = new float[] { 0f, 0.08f, 1f };
                    float[] positions = new float[] { 0f, 0.32f, 1f };
                    Blend blend = new Blend();
                    blend.Factors = factors;
                    blend.Positions = positions;
                    lgb.Blend = blend;
                    eventArgs.Graphics.FillRectangle(lgb, tabRectangle);
                }
            }
            else
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(225, 225, 215)))
                    eventArgs.Graphics.FillRectangle(brush, tabRectangle);
            }

            using (Pen p = new Pen(Color.FromArgb(0, 60, 116)))
            {
                oldmode = eventArgs.Graphics.SmoothingMode;
                eventArgs.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Only the right, bottom and left edges are drawn, leaving the tab open at the top
                // where it meets the box.
                eventArgs.Graphics.DrawLine(p, new Point(tabRectangle.Right, tabRectangle.Top), new Point(tabRectangle.Right, tabRectangle.Bottom));
                eventArgs.Graphics.DrawLine(p, new Point(tabRectangle.Right, tabRectangle.Bottom), new Point(tabRectangle.Left, tabRectangle.Bottom));
                eventArgs.Graphics.DrawLine(p, new Point(tabRectangle.Left, tabRectangle.Bottom), new Point(tabRectangle.Left, tabRectangle.Top));
                eventArgs.Graphics.SmoothingMode = oldmode;
            }
            using (Brush brush = new SolidBrush(Control.DefaultForeColor))
            using (StringFormat format = new StringFormat())
            {
                // Text is centred in the bounds inset by 2 pixels on each side, e.g.
                // (12,22,96,36). NoWrap and NoClip keep it on one line and let long text run past
                // the box.
                format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Center;
                interRectangle = new Rectangle(screenPoint.X + 2, screenPoint.Y + 2, this.Width - 4, this.Height - 4);
                eventArgs.Graphics.DrawString(this.Text, eventArgs.Font, brush, interRectangle, format);
            }
            // PaintVisible runs last on both paths: here after the default drawing, and above
            // after the custom painter.
            PaintVisible(eventArgs.Graphics);
        }
    }
}
