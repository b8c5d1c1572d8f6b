/*
 * Models a tab control on the design surface. It owns an ordered collection of pages, paints a
 * strip of tabs above a body area, and saves itself as a markup element that nests each page's
 * markup. Two indices are kept apart. DisplayIndex picks which tab is drawn as selected and which
 * page is painted in the designer, while SelectedIndex is the value written to the saved
 * attribute. When the control is resized or moved along one axis, the same change is applied to
 * every page so the pages follow the control. Header colors come from BackColor, with a lighter
 * shade computed once in the constructor for the strip and for unselected tabs.
 */
#region NameSpaces

using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web;

using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.Design.UI;

#endregion

namespace Priratec.Design.Controls
{
    /// <summary>
    /// DesTabControl 标签页
    /// </summary>
    public class DesTabControl : DesControl
    {
        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        public DesTabControl()
            : base("TabControl")
        {
            // Starts with no tab selected. The value -1 matches the DefaultValue on SelectedIndex,
            // and RenderAttributes still writes it out.
            m_SelectedIndex = -1;
            m_pages = new DesTabPageCollection();

            // Each channel moves halfway toward 255 using integer division. For R=240 this gives
            // 255-(15/2)=248; for R=0 it gives 255-127=128. The shade uses BackColor as it is at
            // construction, and nothing else in this class recomputes it.
            int R = 255 - (255 - BackColor.R) / 2;
            int G = 255 - (255 - BackColor.G) / 2;
            int B = 255 - (255 - BackColor.B) / 2;
            m_LightBackColor = Color.FromArgb(R, G, B);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from the property grid. The field starts at 0, so the first tab is drawn as
        /// selected until this is set. Unlike SelectedIndex, it is not written by RenderAttributes.
        /// </summary>
        [Browsable(false)]
        public int DisplayIndex
        {
            get
            {
                return _displayIndex;
            }
            set
            {
                if (_displayIndex != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("DisplayIndex", value, _displayIndex, typeof(int));
                    OnPropertyChanging(eventArgs);
                    _displayIndex = (int)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置标签的索引
        /// </summary>
        [Browsable(true)]
        [DefaultValue(-1)]
        [Category("OnlineERP")]
        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
            set
            {
                // This index only affects the rendered attribute; painting uses DisplayIndex
                // instead.
                if (m_SelectedIndex != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("SelectedIndex", value, m_SelectedIndex, typeof(int));
                    OnPropertyChanging(eventArgs);
                    m_SelectedIndex = (int)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置标签页集合
        /// </summary>
        [Browsable(false)]
        [Category("OnlineERP")]
        public DesTabPageCollection Pages
        {
            get
            {
                // Get-only, so callers change pages by editing this collection rather than by
                // replacing it.
                return m_pages;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 复制
        /// </summary>
        /// <returns></returns>
        public override DesObject Clone()
        {
            // Each page is cloned on its own, reparented to the new control and appended in the
            // original order, so the copy's pages are separate objects from the source's pages.
            DesTabControl cloneControl = base.Clone() as DesTabControl;
            foreach (DesTabPage tp in Pages)
            {
                DesTabPage cloneTabPage = tp.Clone() as DesTabPage;
                cloneTabPage.Parent = cloneControl;
                cloneControl.Pages.Add(cloneTabPage);
            }
            return cloneControl;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// 设置需要呈现的属性
        /// </summary>
        /// <returns>设置好的属性</returns>
        protected override string RenderAttributes()
        {
            string r = base.RenderAttributes();
            // Always appended, including the default -1.
            r += " SelectedIndex=\"" + m_SelectedIndex + "\"";
            return r;
        }
        /// <summary>
        /// 呈现内容
        /// </summary>
        /// <param name="writer">呈现时的writer</param>
        protected override void Render(System.IO.TextWriter writer)
        {
            RenderBeginTag(writer);
            // Pages render in collection order between the control's own tags, so the saved
            // element contains the page elements.
            foreach (DesTabPage tp in m_pages)
            {
                tp.RenderControl(writer);
            }
            RenderEndTag(writer);
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="eventArgs"></param>
        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // A disabled or hidden control is skipped unless the paint args ask for such controls
            // to be shown.
            if (!Enabled && !eventArgs.ShowDisable)
            {
                return;
            }
            if (!Visible && !eventArgs.ShowInvisible)
            {
                return;
            }
            Point screenPoint = GetScreen();
            // Fixed height of the tab strip. The body rectangle starts right below it and is that
            // much shorter than Height.
            int headHeight = 21;
            Rectangle headRectangle = new Rectangle(screenPoint.X, screenPoint.Y, Width, headHeight);
            Rectangle bodyRectangle = new Rectangle(screenPoint.X, screenPoint.Y + headHeight, Width, Height - headHeight);
            using (SolidBrush bodyBrush = new SolidBrush(BackColor))
            {
                // The body is filled with BackColor first, then the header strip with the lighter
                // shade, and finally one raised 3D border is drawn around the whole control.
                eventArgs.Graphics.FillRectangle(bodyBrush, bodyRectangle);
                using (SolidBrush br = new SolidBrush(m_LightBackColor))
                {
                    eventArgs.Graphics.FillRectangle(br, headRectangle);
                }
            }
            ControlPaint.DrawBorder3D(eventArgs.Graphics, new Rectangle(screenPoint.X, screenPoint.Y, Width, Height), Border3DStyle.Raised);
            // The first tab starts 4 to the right of and 3 below the strip's corner, so each tab
            // is 18 high (21-3). Its width is set per tab inside the loop.
            Rectangle tabRectangle = new Rectangle(headRectangle.X + 4, headRectangle.Y + 3, 0, headRectangle.Height - 3);
            for (int i = 0; i < Pages.Count; i++)
            {
                DesTabPage page = Pages[i];
                // Tab width is the measured text width plus 8. For example, text measuring 40
                // gives a 48-wide tab, and with the 1-unit gap added at the end of the loop the
                // next tab starts 49 further right.
                int tabWidth = (int)eventArgs.Graphics.MeasureString(page.Text, eventArgs.Font).Width + 8;
                // A tab whose left edge is at or past the control's right edge is not drawn, but
                // the loop still advances past it. A tab that is only partly inside is drawn at
                // full width.
                if (tabRectangle.X < screenPoint.X + Width)
                {                    
                    tabRectangle.Width = tabWidth;
                    DrawTabHeader(tabRectangle, eventArgs.Graphics, (i == _displayIndex));
                    DrawTabHeaderString(tabRectangle, page.Text, eventArgs.Graphics, eventArgs.Font);
                }
                // Only the page at DisplayIndex is painted. An out-of-range DisplayIndex draws no
                // selected tab and no page.
                if (i == _displayIndex)
                {
                    page.Paint(eventArgs);
                }
                tabRectangle.Offset(tabWidth + 1, 0);
            }
            PaintVisible(eventArgs.Graphics);
        }
       
        #endregion

        #region Private Methods

        private void DrawTabHeaderString(Rectangle rc, string text, Graphics graphics, Font font)
        {
            // The text is centered both ways in the tab, kept on one line, and trimmed with an
            // ellipsis when it is wider than the tab.
            using (SolidBrush selectedtextBrush = new SolidBrush(Control.DefaultForeColor))
            {
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                    stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;

                    graphics.DrawString(text, font, selectedtextBrush, rc, stringFormat);
                }
                selectedtextBrush.Dispose();
            }
        }

        private void DrawTabHeader(Rectangle rc, Graphics graphics, bool selected)
        {
            // All edge colors are shades of BackColor derived through ControlPaint.
            Color light = ControlPaint.LightLight(BackColor); // most light
            Color dark = ControlPaint.Dark(BackColor); // dark
            Color darkdark = ControlPaint.DarkDark(BackColor); // most dark

            using (Pen lightPen = new Pen(light)) // most light
            {
                using (Pen backPen = new Pen(BackColor)) // light
                {
                    using (Pen darkPen = new Pen(dark)) // dark
                    {
                        using (Pen darkdarkPen = new Pen(darkdark)) // most dark
                        {
                            // The selected tab is filled with BackColor, the same color as the
                            // body. Its bottom edge is redrawn in BackColor so it merges with the
                            // body below, and a darkest-shade line marks its right edge.
                            if (selected)
                            {
                                using (SolidBrush selectedBrush = new SolidBrush(BackColor))
                                {
                                    graphics.FillRectangle(selectedBrush, rc);
                                }

                                graphics.DrawLine(backPen, rc.Left, rc.Bottom, rc.Right - 1, rc.Bottom);
                                graphics.DrawLine(darkdarkPen, rc.Right, rc.Top, rc.Right, rc.Bottom);
                            }
                            else
                            {
                                // Unselected tabs use the lighter strip color, with a ControlDark
                                // separator on the right inset 2 from the top and the bottom.
                                using (SolidBrush brush = new SolidBrush(m_LightBackColor))
                                {
                                    graphics.FillRectangle(brush, rc);
                                }
                                using (Pen p = new Pen(SystemColors.ControlDark))
                                {
                                    graphics.DrawLine(p, rc.Right, rc.Top + 2, rc.Right, rc.Bottom - 2);
                                }

                            }
                        }
                    }
                }
                
               

            }
        }
        #endregion

        #region Rewrite Functions

        protected override void OnResize(Size originalSize, EDirectionStyle direction)
        {
            base.OnResize(originalSize, direction);

            // metric is the old size minus the new size along the axis named by direction.
            // Shrinking from 300 to 250 wide gives 50, so each page loses 50 of width; growing to
            // 350 gives -50, so each page gains 50.
            int metric = 0;
            if (direction == EDirectionStyle.Horizontal)
            {
                metric = originalSize.Width - this.Width;
            }
            else
            {
                metric = originalSize.Height - this.Height;
            }

            foreach (DesTabPage childPage in this.Pages)
            {
                // Only the axis named by direction is changed on the pages; the other dimension is
                // left alone.
                switch (direction)
                {
                    case EDirectionStyle.Horizontal:
                        childPage.Width = childPage.Width - metric;
                        break;

                    case EDirectionStyle.Vertical:
                        childPage.Height = childPage.Height - metric;
                        break;
                }
            }
        }


        protected override void OnRelocation(Point originalPoint, EDirectionStyle direction)
        {
            base.OnRelocation(originalPoint, direction);

            // metric is the old position minus the new one. Moving from X=100 to Left=120 gives
            // -20, so each page's Left grows by 20 and the pages shift exactly as far as the
            // control did.
            int metric = 0;
            if (direction == EDirectionStyle.Horizontal)
            {
                metric = originalPoint.X - this.Left;
            }
            else
            {
                metric = originalPoint.Y - this.Top;
            }

            foreach (DesTabPage childPage in this.Pages)
            {
                switch (direction)
                {
                    case EDirectionStyle.Horizontal:
                        childPage.Left = childPage.Left - metric;
                        break;

                    case EDirectionStyle.Vertical:
                        childPage.Top = childPage.Top - metric;
                        break;
                }
            }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Created in the constructor and only read afterwards; the Pages property exposes it
        /// without a setter.
        /// </summary>
        private DesTabPageCollection m_pages;

        private int m_SelectedIndex;
        private int _displayIndex;

        /// <summary>
        /// Lighter header color, set only in the constructor.
        /// </summary>
        private Color m_LightBackColor;
        #endregion
    }
}
