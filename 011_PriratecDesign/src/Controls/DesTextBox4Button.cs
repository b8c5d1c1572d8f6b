using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

using Priratec.Common.Utility;
using Priratec.Design.UI;
using System.Web;

namespace Priratec.Design.Controls
{
    /// <summary>
    /// Saved under the tag key TextBox4Button through the protected DesTextBox constructor. It
    /// inherits DataMember, IsRequired, MultiLine and Expression along with their rendering.
    /// </summary>
    public class DesTextBox4Button : DesTextBox
    {
        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        public DesTextBox4Button()
            : base("TextBox4Button")
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// 获取或设置查询窗口代号
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor(typeof(DesQueryWinIDEditor), typeof(UITypeEditor))]
        public string QueryWinID
        {
            get { return m_queryWinID; }
            set
            {
                // An unchanged value raises no events, and the stored value is read back from
                // CurrentValue after OnPropertyChanging.
                if (m_queryWinID != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("QueryWinID", value, m_queryWinID, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_queryWinID = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置查询窗口
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor(typeof(DesQueryWinStringEditor), typeof(UITypeEditor))]
        public string QueryWinString
        {
            // Backed by m_queryCriteria. Both the property and the rendered attribute are named
            // QueryWinString.
            get { return m_queryCriteria; }
            set
            {
                if (m_queryCriteria != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("QueryWinString", value, m_queryCriteria, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_queryCriteria = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// Backed by m_multiChecked. It is rendered only when true, as lowercase "true", unlike the
        /// base text box's "True".
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue(false)]
        public bool MultiSelect
        {
            get { return m_multiChecked; }
            set
            {
                if (m_multiChecked != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("MultiSelect", value, m_multiChecked, typeof(bool));
                    OnPropertyChanging(eventArgs);
                    m_multiChecked = (bool)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// Starts as null and is written only when it is neither null nor empty.
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        public string ReturnOtherControlID
        {
            get
            {
                return m_returnOtherControlID;
            }
            set
            {
                if (m_returnOtherControlID != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("ReturnOtherControlID", value, m_returnOtherControlID, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_returnOtherControlID = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// Uses the same data-member editor as DataMember.
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor(typeof(DesDataMemberEditor), typeof(UITypeEditor))]
        public string DisplayMember
        {
            get { return m_displayMember; }
            set
            {
                if (m_displayMember != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("DisplayMember", value, m_displayMember, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_displayMember = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// 设置呈现属性
        /// </summary>
        /// <returns></returns>
        protected override string RenderAttributes()
        {
            // Base attributes come first, so the element carries DataMember and the other text-box
            // settings ahead of these.
            string r = base.RenderAttributes();
            // QueryWinID, ReturnOtherControlID and DisplayMember are inserted as they are, while
            // QueryWinString is HTML-encoded. Each one is skipped when null or empty.
            if (!string.IsNullOrEmpty(m_queryWinID))
            {
                r += " QueryWinID=\"" + m_queryWinID + "\"";
            }
            if (!string.IsNullOrEmpty(m_queryCriteria))
            {
                // For example, a query string a<b is written as a&lt;b in the attribute.
                r += " QueryWinString=\"" + HttpUtility.HtmlEncode(m_queryCriteria) + "\"";
            }
            if (!string.IsNullOrEmpty(m_returnOtherControlID))
            {
                r += " ReturnOtherControlID=\"" + m_returnOtherControlID + "\"";
            }
            if (!string.IsNullOrEmpty(m_displayMember))
            {
                r += " DisplayMember=\"" + m_displayMember + "\"";
            }
            if (m_multiChecked)
            {
                r += " MultiSelect=\"true\"";
            }
            return r;
        }
        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="eventArgs">绘制参数</param>
        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // Paint does not call base.Paint, so none of the plain text box drawing happens. The
            // disabled and hidden checks are repeated here.
            if (!Enabled && !eventArgs.ShowDisable)
            {
                return;
            }
            if (!Visible && !eventArgs.ShowInvisible)
            {
                return;
            }

            // Fixed button width. The button sits flush with the right edge and spans the full
            // height.
            int buttonWidth = 21;

            Point screenPoint = GetScreen();
            // For Width 120 at screen X 10, the button covers X 109 to 130.
            Rectangle buttomRectangle = new Rectangle(screenPoint.X + Width - buttonWidth, screenPoint.Y, buttonWidth, Height);
            Rectangle rectangle = new Rectangle(screenPoint.X, screenPoint.Y, Width, Height);
            // The whole box is filled white whatever Enabled is, unlike the base text box, which
            // uses the control color when disabled.
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                eventArgs.Graphics.FillRectangle(brush, rectangle);
            }
            // Alpha 50 gives the button a light tint over the white painted just before.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(50, Color.IndianRed)))
            {
                eventArgs.Graphics.FillRectangle(brush, buttomRectangle);
            }
            // The raised border goes on the button first and the black border around the whole box
            // after it, so the outer edge ends up black.
            ControlPaint.DrawBorder3D(eventArgs.Graphics, buttomRectangle, Border3DStyle.RaisedOuter);
            ControlPaint.DrawBorder(eventArgs.Graphics, rectangle, Color.Black, ButtonBorderStyle.Solid);

            using (SolidBrush brush = new SolidBrush(Control.DefaultForeColor))
            {
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    // The button caption is a centered "...".
                    eventArgs.Graphics.DrawString("...", eventArgs.Font, brush, buttomRectangle, stringFormat);
                }
            }
            using (SolidBrush brush = new SolidBrush(Control.DefaultForeColor))
            {
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    // The text area is inset 2 and stops 4 before the button. For Width 120 it is
                    // 120-21-4 = 95 wide.
                    rectangle = new Rectangle(screenPoint.X + 2, screenPoint.Y + 2, this.Width - buttonWidth - 4, this.Height - 4);
                    eventArgs.Graphics.DrawString(Text, eventArgs.Font, brush, rectangle, stringFormat);
                }
            }
            PaintVisible(eventArgs.Graphics);
        }
        #endregion

        #region Variables

        private string m_queryWinID;    // 查询窗口代号
        private string m_queryCriteria; // 查询窗口条件
        /// <summary>
        /// Backs MultiSelect. It starts false, so nothing is rendered for it until it is set.
        /// </summary>
        private bool m_multiChecked;
        /// <summary>
        /// Backs ReturnOtherControlID, whose value is written to the markup unencoded.
        /// </summary>
        private string m_returnOtherControlID;
        /// <summary>
        /// Backs DisplayMember, which is rendered unencoded and only when non-empty.
        /// </summary>
        private string m_displayMember;
        #endregion
    }
}
