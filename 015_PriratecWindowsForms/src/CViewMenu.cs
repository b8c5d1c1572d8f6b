/*
 * A left-docked menu that stacks items down an auto-scrolling panel. Each item is an image label
 * acting as a button, with a centered text label below it. The labels are built only when the
 * control is created, from ViewItems, ImageList and ImageSize. Hover and press events paint a
 * one-pixel bevel directly on the image label. A click on either label finds the owning item,
 * makes it SelectedItem with a single-line border, and raises MenuClick with that item as sender.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using Priratec.Windows.Forms.Collections;

    [DesignTimeVisible(true), ToolboxBitmap(typeof(TreeView)), ToolboxItem(true)]
    public class CViewMenu : Control
    {
        /// <summary>
        /// Each value picks the two pen colors DrawButton uses for the top-left and bottom-right
        /// edges.
        /// </summary>
        private enum MouseState : byte
        {
            Normal = 0,
            Hightlight = 1,
            LeftButtonDown = 2,
            LightCheck = 3,
        }

        /// <summary>
        /// Fills the control and hosts all labels. Its auto-scroll supplies the vertical scrollbar
        /// that InitButtons leaves room for.
        /// </summary>
        private CPanel pnlMenu;
        /// <summary>
        /// The image area of each button. InitButtons pads it by 12 in width and 8 in height, so
        /// 32x32 gives 44x40 labels.
        /// </summary>
        private Size m_ImageSize = new Size(32, 32);
        private System.Windows.Forms.ImageList m_Image;
        private CViewItemCollection m_ViewItems = new CViewItemCollection();
        private CViewItem m_SelectedItem;
        /// <summary>
        /// Backing delegate for MenuClick, raised by BtnClick with the clicked item as sender.
        /// </summary>
        private EventHandler m_MenuClick;

        public CViewMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Also colors the panel, which covers the whole client area, so the new color is actually
        /// visible.
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("背景色"),
        DefaultValue("")
        ]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                pnlMenu.BackColor = value;
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Serialized as content so designer edits persist. Replacing or editing the collection
        /// after creation leaves the built labels unchanged, because only OnCreateControl builds
        /// them.
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("菜单"),
        DefaultValue(""),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public CViewItemCollection ViewItems
        {
            get
            {
                return m_ViewItems;
            }
            set
            {
                m_ViewItems = value;
            }
        }
 
        [
         Browsable(true),
        Category("OnlineERP"),
        Description("图片集"),
        DefaultValue("")
        ]
        public System.Windows.Forms.ImageList Image
        {
            get
            {
                return m_Image;
            }
            set
            {
                m_Image = value;
            }
        }

        /// <summary>
        /// Read only when the labels are built, so later changes don't resize existing buttons.
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("图片大小"),
        DefaultValue("")
        ]
        public Size ImageSize
        {
            get
            {
                return m_ImageSize;
            }
            set
            {
                m_ImageSize = value;
            }
        }

        /// <summary>
        /// Forwards to the panel; the control itself draws no border.
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("外观"),
        DefaultValue("")
        ]
        public new BorderStyle BorderStyle
        {
            get
            {
                return pnlMenu.BorderStyle;
            }
            set
            {
                pnlMenu.BorderStyle = value;
            }
        }

        /// <summary>
        /// Moves the single-line border from the previous item's image label to the new item's.
        /// Items without built labels are skipped, and null just clears the old border.
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("当前选择项")
        ]
        public CViewItem SelectedItem
        {
            get
            {
                return m_SelectedItem;
            }
            set
            {
                if (m_SelectedItem != null && m_SelectedItem.GetSecondaryLabel() != null)
                {
                    m_SelectedItem.GetSecondaryLabel().BorderStyle = BorderStyle.None;
                }
                m_SelectedItem = value;
                if (m_SelectedItem != null && m_SelectedItem.GetSecondaryLabel() != null)
                {
                    m_SelectedItem.GetSecondaryLabel().BorderStyle = BorderStyle.FixedSingle;
                }
            }
        }


        /// <summary>
        /// Explicit accessors over m_MenuClick. Handlers get the CViewItem as sender, not the
        /// clicked label.
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("菜单内容选择"),
        DefaultValue("")
        ]
        public event EventHandler MenuClick
        {
            add
            {
                m_MenuClick += value;
            }
            remove
            {
                m_MenuClick -= value;
            }
        }

        /// <summary>
        /// Creates the panel and docks the control left at 96x344 by default. ResumeLayout(false)
        /// does not force an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            pnlMenu = new CPanel();
            this.pnlMenu.BorderStyle = BorderStyle.FixedSingle;
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMenu.AutoScroll = true;
            this.Controls.Add(pnlMenu);
            this.Dock = DockStyle.Left;
            this.Size = new Size(96, 344);
 
            this.ResumeLayout(false);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Buttons are built once, when the control is first created, not each time it is
            // shown.
            if (!this.IsDisposed || !this.Disposing)
            {
                InitButtons();
            }
        }

        private void InitButtons()
        {
            // An empty collection leaves the panel's existing contents alone.
            if (this.ViewItems.Count > 0)
            {
                // Old labels are removed first, and layout stays suspended while the new ones are
                // added.
                pnlMenu.Controls.Clear();
                pnlMenu.SuspendLayout();

                Size size = new Size(ImageSize.Width + 12, ImageSize.Height + 8);
                int panelWidth = pnlMenu.Width;
                // Estimates whether the panel will scroll by assuming each item needs the button
                // height plus a text line plus 6. For example, 40 + 13 + 6 = 59, so six items need
                // 354 pixels and overflow a 340-pixel panel. Each item actually advances by the
                // button height, the text height and 4.
                bool haveVS = ViewItems.Count * (size.Height + Font.Height + 6) > pnlMenu.Height;
                int n_top = 2, n_left;
                // Buttons are centered in the leftover width, minus 21 pixels when a scrollbar is
                // expected. A 94-pixel panel with a 44-pixel button gives 25, or 14 with a
                // scrollbar; Math.Max keeps the result at 0 for narrow panels.
                if (haveVS)
                    n_left = Math.Max((panelWidth - size.Width - 21) / 2, 0);
                else
                    n_left = Math.Max((panelWidth - size.Width) / 2, 0);


                for (int i = 0; i < this.ViewItems.Count; i++)
                {
                    CViewItem item = this.ViewItems[i];
                    //按钮
                    Label label = new Label();
                    label.MouseEnter += new EventHandler(BtnMouseEnter);
                    label.MouseLeave += new EventHandler(BtnMouseLeave);
                    label.MouseDown += new MouseEventHandler(BtnMouseDown);
                    label.MouseUp += new MouseEventHandler(BtnMouseUp);
                    label.Click += new EventHandler(BtnClick);
                    // The image is set only when the list has an entry at the item's ImageIndex;
                    // otherwise the button stays blank.
                    if (this.m_Image != null && m_Image.Images.Count > 0 && m_Image.Images.Count > item.ImageIndex && m_Image.Images[item.ImageIndex] != null)
                    {
                        label.Image = m_Image.Images[item.ImageIndex];
                    }
                    label.Size = size;
                    label.Left = n_left;
                    label.Top = n_top;
                    // Items stack downward from y = 2: the button, then a full-width centered text
                    // line, then a 4-pixel gap.
                    n_top += label.Height;
                    // The item keeps both labels so BtnClick and SelectedItem can map a label back
                    // to it.
                    item.SetSecondaryLabel(label);

                    //标签
                    Label label1 = new Label();
                    // The text label gets only Click, so it shows no hover or press bevel.
                    label1.Click += new EventHandler(BtnClick);
                    label1.Font = this.Font;
                    label1.Text = item.Text;
                    label1.Width = haveVS ? panelWidth - 21 : panelWidth;
                    label1.Height = this.Font.Height;
                    label1.TextAlign = ContentAlignment.MiddleCenter;
                    label1.Left = 0;
                    label1.Top = n_top;
                    item.SetPrimaryLabel(label1);

                    pnlMenu.Controls.Add(label);
                    pnlMenu.Controls.Add(label1);

                    n_top += label1.Height + 4;
                }
                pnlMenu.ResumeLayout(false);
                this.Invalidate();
            }
        }

        void BtnMouseEnter(object sender, EventArgs e)
        {
            DrawButton(sender, MouseState.Hightlight);
        }

        void BtnMouseLeave(object sender, EventArgs e)
        {
            DrawButton(sender, MouseState.Normal);
        }

        void BtnMouseDown(object sender, MouseEventArgs e)
        {
            DrawButton(sender, MouseState.LeftButtonDown);
        }

        void BtnMouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button returns it to the flat look even while the pointer is still
            // over it.
            DrawButton(sender, MouseState.Normal);
        }

        private void DrawButton(object sender, MouseState state)
        {
            Label button = (Label)sender;
            // Draws straight onto the label outside its Paint cycle, so the bevel disappears
            // whenever the label repaints. Normal erases it by redrawing the edges in the label's
            // back color.
            Graphics g = button.CreateGraphics();

            Pen tlCenter;
            Pen brCenter;
            // Light top-left edges over dark bottom-right edges look raised on hover; reversing
            // them looks pressed.
            if (state == MouseState.Hightlight)
            {
                tlCenter = new Pen(SystemColors.ControlLightLight);
                brCenter = new Pen(SystemColors.ControlDarkDark);
            }
            else if (state == MouseState.LeftButtonDown)
            {
                tlCenter = new Pen(SystemColors.ControlDarkDark);
                brCenter = new Pen(SystemColors.ControlLightLight);
            }
            else if (state == MouseState.LightCheck)
            {
                tlCenter = new Pen(SystemColors.ActiveBorder);
                brCenter = new Pen(SystemColors.ActiveBorder);
            }
            else
            {
                tlCenter = new Pen(button.BackColor);
                brCenter = new Pen(button.BackColor);

            }

            Rectangle r = button.ClientRectangle;
            // Corners use Right - 1 and Bottom - 1 so the lines fall on the last pixel column and
            // row inside the label.
            Point p1 = new Point(r.Left, r.Top);
            Point p2 = new Point(r.Right - 1, r.Top);
            Point p3 = new Point(r.Left, r.Bottom - 1);
            Point p4 = new Point(r.Right - 1, r.Bottom - 1);
            g.DrawLine(tlCenter, p1, p2);
            g.DrawLine(tlCenter, p1, p3);
            g.DrawLine(brCenter, p2, p4);
            g.DrawLine(brCenter, p3, p4);
            tlCenter.Dispose();
            brCenter.Dispose();
            g.Dispose();
        }

        private void BtnClick(object sender, EventArgs e)
        {
            CViewItem item = null;
            for (int i = 0; i < this.ViewItems.Count; i++)
            {
                // Labels are matched by reference against both labels of each item, and the first
                // match becomes SelectedItem.
                if (this.ViewItems[i].GetPrimaryLabel().Equals(sender) || this.ViewItems[i].GetSecondaryLabel().Equals(sender))
                {
                    this.SelectedItem = item = this.ViewItems[i];
                    break;
                }
            }
            // Handlers receive the item, or null when the sender belongs to no item, together with
            // the click's EventArgs.
            if (m_MenuClick != null)
            {
                m_MenuClick(item, e);
            }
        }
    }
}
