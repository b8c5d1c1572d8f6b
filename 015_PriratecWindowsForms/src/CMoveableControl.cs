/*
 * A bordered panel with a painted title bar, a close button and a content panel; dragging the
 * title moves the control within its owner. A drag takes three mouse events on the title:
 * left-button down stores the start location and the grab offset, move clamps the cursor to the
 * owner's screen rectangle and moves the control so the grabbed point follows, and release
 * reapplies the last computed location. The owner used for clamping is assigned in the Load
 * handler, so mouse move relies on Load having run first. The close button raises CloseForm, whose
 * handlers can cancel before the control hides. At 120 DPI or more the close button is anchored to
 * the corner; below that, Resize places it by hand.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class CMoveableControl : UserControl
    {
        /// <summary>
        /// Margin in pixels pulled back from the owner's right and bottom edges when the cursor is
        /// clamped, so the grabbed point stays inside the owner.
        /// </summary>
        private const int DISTANCE = 10;
        /// <summary>
        /// Control whose rectangle bounds a drag: the parent when there is one, otherwise this
        /// control; set in the Load handler.
        /// </summary>
        private Control owner;
        /// <summary>
        /// True from a left-button press on the title until release, or until another button
        /// cancels the drag.
        /// </summary>
        private bool move;
        /// <summary>
        /// Cursor position inside the title at mouse down; subtracted during moves so the control
        /// keeps the same offset from the cursor.
        /// </summary>
        private int mouseOffsetY;
        private int mouseOffsetX;
        /// <summary>
        /// Location before the drag, restored when another button is pressed mid-drag.
        /// </summary>
        private Point original;
        /// <summary>
        /// Last location computed during a move, reapplied on release.
        /// </summary>
        private Point current;
        private CButtonXP btnClose;
        private Label lblTitle;
        /// <summary>
        /// Protected so derived controls can place content here; also returned by MainContainer.
        /// </summary>
        protected CPanel palMain;
        private CPanel palBorder;
        /// <summary>
        /// Caption drawn by the title painter and copied to the label text on Load.
        /// </summary>
        private string _title = string.Empty;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns>CMoveableControl</returns>
        public CMoveableControl()
        {
            InitializeComponent();
            this.BackColor = AppTheme.BackColor;
            // 方便VS设计师编辑
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                this.Font = AppTheme.Font;
            // At 120 DPI or more the anchor keeps the button in the top-right corner; the Resize
            // handler then skips manual placement.
            if (global::ControlUtils.ControlHelper.GetScreenDpi() >= 120f)
            {
                this.btnClose.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            }
        }

        /// <summary>
        /// The title label is added to palBorder last, so it is lowest in z-order and docks to the
        /// top first; palMain then fills the space left below it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMoveableControl));
            this.palBorder = new CPanel();
            this.palMain = new CPanel();
            this.btnClose = new CButtonXP();
            this.lblTitle = new Label();
            this.palBorder.SuspendLayout();
            this.SuspendLayout();
            //
            // palBorder
            //
            this.palBorder.AllowDrop = true;
            this.palBorder.BackColor = Color.FromArgb(241, 241, 241);
            this.palBorder.BorderStyle = BorderStyle.FixedSingle;
            this.palBorder.Controls.Add(this.palMain);
            this.palBorder.Controls.Add(this.btnClose);
            this.palBorder.Controls.Add(this.lblTitle);
            this.palBorder.Dock = DockStyle.Fill;
            this.palBorder.Location = new Point(0, 0);
            this.palBorder.Name = "palBorder";
            this.palBorder.Size = new Size(464, 312);
            this.palBorder.TabIndex = 5;
            //
            // palMain
            //
            this.palMain.AllowDrop = true;
            this.palMain.BackColor = Color.FromArgb(241, 241, 241);
            this.palMain.Dock = DockStyle.Fill;
            this.palMain.Location = new Point(0, 27);
            this.palMain.Name = "palMain";
            this.palMain.Size = new Size(462, 283);
            this.palMain.TabIndex = 7;
            //
            // btnClose
            //
            this.btnClose.AdjustImageLocation = new Point(0, 0);
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Image = ((Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new Point(443, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(18, 18);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            //
            // lblTitle
            //
            this.lblTitle.BackColor = SystemColors.Desktop;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Arial", 9.5F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(462, 27);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "Title";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.Paint += new PaintEventHandler(this.lblTitle_Paint);
            this.lblTitle.MouseDown += new MouseEventHandler(this.lblTitle_MouseDown);
            this.lblTitle.MouseMove += new MouseEventHandler(this.lblTitle_MouseMove);
            this.lblTitle.MouseUp += new MouseEventHandler(this.lblTitle_MouseUp);
            //
            // CMoveableControl
            //
            this.Controls.Add(this.palBorder);
            this.Name = "CMoveableControl";
            this.Size = new Size(464, 312);
            this.Load += new EventHandler(this.CMoveableControl_Load);
            this.Resize += new EventHandler(this.CMoveableControl_Resize);
            this.palBorder.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The Load Event
        /// </summary>
        /// <param name="e">A System.EventArgs containing event data</param>
        /// <returns>void</returns>
        protected override void OnLoad(EventArgs e)
        {
            // Raises Load, so the handler that sets owner and the label text runs before the size
            // change below.
            base.OnLoad (e);

            // Skipped in the designer so the saved design size is not enlarged.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // change size from IsLarge
                int newLength = 0;
                // Extra-large adds 30 px to each dimension and large adds 20, e.g. 464x312 becomes
                // 494x342 under extra-large; the size change also fires Resize.
                if (AppTheme.IsExtraLarge)
                {
                    newLength = 30;
                }
                else if (AppTheme.IsLarge)
                {
                    newLength = 20;
                }
                if (newLength > 0)
                {
                    this.Width += newLength;
                    this.Height += newLength;
                }
            }
        }

        /// <summary>
        /// lblTitle_MouseDown
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A System.EventArgs containing event data</param>
        /// <returns>void</returns>
        private void lblTitle_MouseDown(Object sender, MouseEventArgs e)
        {
            // the left button
            if (e.Button == MouseButtons.Left)
            {
                // store variables
                move = true;
                this.Cursor = Cursors.Hand;
                // Because current starts equal to original, a release without any movement leaves
                // the control where it was.
                original = this.Location;
                current = original;
                // translates the current coordinates of the mouse into client coordinates
                Point point = lblTitle.PointToClient(Cursor.Position);
                // Cursor point inside the title bar, later subtracted from the clamped cursor
                // point so the grabbed spot stays under the cursor.
                mouseOffsetX = point.X;//origin to the x-position of the current coordinates
                mouseOffsetY = point.Y;//origin to the y-position of the current coordinates
            }
            // if the control is in mouse down
            else if (move)
            {
                // restore the Location of the control
                this.Location = original;
                // A press of any other button during a drag cancels it, putting the control back
                // where the drag started.
                move = false;	// restore the flag of the control
            }
        }

        /// <summary>
        /// lblTitle_MouseUp
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A System.EventArgs containing event data</param>
        /// <returns>void</returns>
        private void lblTitle_MouseUp(Object sender, MouseEventArgs e)
        {
            // the left button has released
            if (move && e.Button == MouseButtons.Left)
            {
                // restore variables
                this.Cursor = Cursors.Default;
                // Commits the last position computed in the move handler.
                move = false;					// reset the flag of the control
                this.Location = current;		// translate the actually coordinates 
            }
        }

        /// <summary>
        /// lblTitle_MouseMove
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A System.EventArgs containing event data</param>
        /// <returns>void</returns>
        private void lblTitle_MouseMove(Object sender, MouseEventArgs e)
        {
            // mouse down
            if (move && e.Button == MouseButtons.Left)
            {
                // mouse's X-axle
                int mouseScreenPointX = Cursor.Position.X;
                // mouse's Y-axle
                int mouseScreenPointY = Cursor.Position.Y;
                // current frame's upper-left corner 
                Point absolutePoint;
                // The owner's Location is in its parent's coordinates, so converting it through
                // the parent gives the owner's top-left on screen; with no parent it is converted
                // through the owner itself.
                if (owner.Parent != null) //if the owner has a container
                {
                    absolutePoint = owner.Parent.PointToScreen(owner.Location);
                }
                else
                {
                    absolutePoint = owner.PointToScreen(owner.Location);
                }
                // current frame's Y-axle
                int locationAbsoluteY = absolutePoint.Y;
                // current frame's X-axle
                int locationAbsoluteX = absolutePoint.X;
                // current frame's width
                int locationWidth = owner.Width;
                // current frame's height
                int locationHeight = owner.Height;
                // *left border restrain
                if (mouseScreenPointX < 0 ||
					mouseScreenPointX < locationAbsoluteX)
                {
                    // A cursor left of the owner's left edge, or at a negative screen X, snaps to
                    // that edge.
                    mouseScreenPointX = locationAbsoluteX;
                }
                else if (mouseScreenPointX >
						 locationAbsoluteX +
						 locationWidth)//*right border restrain
                {
                    // Past the right edge the cursor is pulled DISTANCE pixels inside, unless that
                    // would be negative. For example, with the owner at screen X 100 and width
                    // 500, cursor X 700 becomes 590 and 50 becomes 100.
                    if (locationAbsoluteX + locationWidth - DISTANCE > 0)
                        mouseScreenPointX = locationAbsoluteX + locationWidth
							- DISTANCE;
                    else
                        mouseScreenPointX = locationAbsoluteX + locationWidth;
                }
                // *top border restrain
                if (mouseScreenPointY < 0 ||
					   mouseScreenPointY < locationAbsoluteY)
                {
                    // The vertical clamp mirrors the horizontal one, using the top edge and then
                    // the bottom edge less DISTANCE.
                    mouseScreenPointY = locationAbsoluteY;
                }
                // *bottom border restrain
                else if (mouseScreenPointY >
						 locationAbsoluteY + locationHeight)
                {
                    if (locationAbsoluteY + locationHeight - DISTANCE > 0)
                        mouseScreenPointY = locationAbsoluteY + locationHeight
							- DISTANCE;
                    else
                        mouseScreenPointY = locationAbsoluteY + locationHeight;
                }
                // Converts the clamped screen point into the owner's client coordinates, the space
                // this control's Location uses when the owner is its parent.
                Point clientCurrentPoint = owner.PointToClient(
									new Point(mouseScreenPointX,
									mouseScreenPointY));
                // With a clamped client point of (300,200) and a grab offset of (40,10), the
                // control's top-left goes to (260,190).
                mouseScreenPointX = clientCurrentPoint.X - mouseOffsetX;
                mouseScreenPointY = clientCurrentPoint.Y - mouseOffsetY;
                current = new Point(mouseScreenPointX,
								mouseScreenPointY);
                // Moves the control live on each move; current is kept for the release handler.
                this.Location = current;
            }
        }

        /// <summary>
        /// lblTitle_Paint
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A PaintEventArgs containing event data</param>
        /// <returns>void</returns>
        private void lblTitle_Paint(Object sender, PaintEventArgs e)
        {
            int width = 0, height = 0;
            // the gradient size
            width = lblTitle.Width < 400 ? 400 : lblTitle.Width;
            // The gradient spans at least 400 px, so a narrower title shows only the first part of
            // the color range.
            height = lblTitle.Height;
            using (LinearGradientBrush gdi = new LinearGradientBrush(
                new System.Drawing.Point(0, height),
                new System.Drawing.Point(width, height),
                Color.FromArgb(255, 10, 36, 106),
                Color.FromArgb(255, 166, 202, 240)))
            {
                // a color-gradient gradient fill of the control
                e.Graphics.FillRectangle(gdi, 0, 0,
                    lblTitle.Width, height);
            }
            // The fill covers the whole label area, so the visible caption is the one drawn here
            // from Title.
            using (SolidBrush brush1 = new SolidBrush(Color.White))
            {
                using (StringFormat format1 = new StringFormat())
                {
                    // One line that may overflow its rectangle, left-aligned and vertically
                    // centered.
                    format1.FormatFlags = StringFormatFlags.NoClip | StringFormatFlags.NoWrap;
                    format1.Alignment = StringAlignment.Near;
                    format1.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(
                        Title, lblTitle.Font, brush1, lblTitle.ClientRectangle, format1);
                }
            }
        }

        /// <summary>
        /// CMoveableControl_Load
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A System.EventArgs containing event data</param>
        /// <returns>void</returns>
        private void CMoveableControl_Load(Object sender, EventArgs e)
        {
            // The owner sets the drag bounds: the hosting parent when there is one, otherwise the
            // control itself.
            if (this.Parent != null)
            {
                owner = this.Parent;
            }
            else
            {
                owner = this;
            }
            // The label text is copied from Title only here, once per Load.
            lblTitle.Text = Title;
        }

        /// <summary>
        /// the control should be hide
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A System.EventArgs containing event data</param>
        /// <returns>void</returns>
        private void btnClose_Click(Object sender, EventArgs e)
        {
            // Handlers receive Cancel starting as false; if the args end with Cancel true the
            // control stays visible, otherwise it is hidden but not disposed.
            bool cancel = false;
            if (CloseForm != null)
            {
                CancelEventArgs args = new CancelEventArgs(cancel);
                CloseForm(this, args);
                cancel = args.Cancel;
            }
            if (!cancel)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// resize the close button on the top-right cornet
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A System.EventArgs containing event data</param>
        /// <returns>void</returns>
        private void CMoveableControl_Resize(Object sender, EventArgs e)
        {
            // At high DPI the anchor from the constructor keeps the button placed, so manual
            // positioning is skipped.
            if (global::ControlUtils.ControlHelper.GetScreenDpi() >= 120f)
            {
                this.btnClose.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                return;
            }
            int locationX = 0;
            // The button sits 1 px inside the right edge at the top, e.g. width 464 with an 18 px
            // button gives X 445; if the control is narrower than the button, X stays 0.
            if (this.Width - this.btnClose.Width >= 0)
            {
                locationX = this.Width - this.btnClose.Width - 1;
            }
            Point location = new Point(locationX, 0);
            this.btnClose.Location = location;
        }
		/// <summary>
		/// 首层控件
		/// </summary>
		/// <returns>Control</returns>
		public Control GetTopControl() {
			// Climbs the Parent chain to the outermost control; returns null, not this control,
			// when there is no parent.
			Control top = null;
			if (this.Parent != null) { 
				top = this.Parent;
				while (top.Parent != null) { 
					top = top.Parent;
				}
			}
			return top;
		}

        /// <summary>
        /// 窗体标题
        /// </summary>
        /// <value>窗体标题</value>
        [Localizable(true)]
        [Description("窗体标题")]
        [Category("OnlineERP")]
        [Browsable(true)]
        [DefaultValue("")]
        public string Title
        {
            get
            {
                // Plain storage: setting it neither repaints the title nor updates the label text.
                return _title;
            }
            set
            {
                _title = value;
            }
        }
        /// <summary>
        /// 内容显示的容器
        /// </summary>
        /// <value>Control</value>
        [Browsable(false)]
        public Control MainContainer
        {
            get
            {
                // The content panel below the title bar.
                return this.palMain;
            }
        }

        /// <summary>
        /// Raised by the close button before hiding, with the chance to cancel.
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("窗体关闭")]
        public event CancelEventHandler CloseForm;
    }
}
