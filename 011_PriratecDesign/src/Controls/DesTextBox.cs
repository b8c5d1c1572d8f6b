/*
 * Describes a text box on the design surface that can be bound to a data member and can carry an
 * expression. Its properties are edited in the property grid through the shared changing/changed
 * event pattern. They are saved as extra attributes appended to the base control's attributes.
 * Paint draws a flat box with a black border and the control's Text left-aligned inside it. A
 * protected constructor lets derived controls reuse all of this under their own tag key.
 */
#region NameSpaces

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

using Priratec.Common.Utility;
using Priratec.Design.UI;

#endregion

namespace Priratec.Design.Controls
{
    /// <summary>
    /// DesTextBox 文本框
    /// </summary>
    public class DesTextBox : DesIndividualControl, IDesBindingControl
    {
        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        public DesTextBox()
            : base("TextBox")
        {
        }

        #endregion

        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tagKey">XML标识</param>
        protected DesTextBox(string tagKey)
            : base(tagKey)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// 获取或设置数据集成员（格式为：表名.字段名）
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor(typeof(DesDataMemberEditor), typeof(UITypeEditor))]
        public string DataMember
        {
            get { return m_dataMember; }
            set
            {
                // Assigning the current value again raises no events.
                if (m_dataMember != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("DataMember", value, m_dataMember, typeof(string));
                    OnPropertyChanging(eventArgs);
                    // The value kept is whatever the event args hold after OnPropertyChanging, not
                    // necessarily the value passed in.
                    m_dataMember = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置是否为必须输入值 绑定表字段的设置
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue(false)]
        public bool IsRequired
        {
            get { return m_required; }
            set
            {
                // Same pattern as DataMember: the stored flag comes from CurrentValue after the
                // changing handlers have run.
                if (m_required != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("IsRequired", value, m_required, typeof(bool));
                    OnPropertyChanging(eventArgs);
                    m_required = (bool)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置是否多行显示
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue(false)]
        public bool MultiLine
        {
            get { return m_multiLine; }
            set
            {
                if (m_multiLine != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("MultiLine", value, m_multiLine, typeof(bool));
                    OnPropertyChanging(eventArgs);
                    m_multiLine = (bool)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置表达式
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor(typeof(Priratec.Windows.Forms.MultiLineTextEditor), typeof(UITypeEditor))]
        public string Expression
        {
            get
            {
                return m_expression;
            }
            set
            {
                if (m_expression != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("Expression", value, m_expression, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_expression = (string)eventArgs.CurrentValue;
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
            string r = base.RenderAttributes();
            // DataMember is written only when it has text. SecurityElement.Escape replaces &, <,
            // >, quotes and apostrophes so the value cannot end the attribute early.
            if (!String.IsNullOrEmpty(m_dataMember))
            {
                r += " DataMember=\"" + System.Security.SecurityElement.Escape(m_dataMember) + "\"";
            }
            // Both flags are written only when true, as the literal "True"; a false flag leaves
            // its attribute out.
            if (m_required)
            {
                r += " IsRequired=\"True\"";
            }
            if (m_multiLine)
            {
                r += " MultiLine=\"True\"";
            }
            // Expression gets the same escaping; for example a > b && c becomes a &gt; b
            // &amp;&amp; c.
            if (!String.IsNullOrEmpty(m_expression))
            {
                r += " Expression=\"" + System.Security.SecurityElement.Escape(m_expression) + "\"";
            }
            // Every appended attribute starts with a space, so the result joins straight onto the
            // base string without trimming.
            return r;
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="eventArgs">绘制参数</param>
        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // A disabled or hidden box is skipped unless the paint args ask for such controls to
            // be shown.
            if (!Enabled && !eventArgs.ShowDisable)
            {
                return;
            }
            if (!Visible && !eventArgs.ShowInvisible)
            {
                return;
            }
            Point screenPoint = GetScreen();
            Rectangle rectangle = new Rectangle(screenPoint.X, screenPoint.Y, Width, Height);
            // An enabled box is white; a disabled one uses the system control color.
            using (SolidBrush brush = new SolidBrush(Enabled ? Color.White : SystemColors.Control))
            {
                eventArgs.Graphics.FillRectangle(brush, rectangle);
            }
            ControlPaint.DrawBorder(eventArgs.Graphics, rectangle, Color.Black, ButtonBorderStyle.Solid);
            using (SolidBrush brush = new SolidBrush(Control.DefaultForeColor))
            {
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    // The text is inset 2 on every side, left-aligned and vertically centered on
                    // one line. For example, a 100×20 box gives a 96×16 text area.
                    rectangle = new Rectangle(screenPoint.X + 2, screenPoint.Y + 2, this.Width - 4, this.Height - 4);
                    eventArgs.Graphics.DrawString(Text, eventArgs.Font, brush, rectangle, stringFormat);
                }
            }
            PaintVisible(eventArgs.Graphics);
        }
        #endregion 

        #region Variables

        private string m_dataMember;
        /// <summary>
        /// Both flags start false, which matches their DefaultValue attributes, so an untouched box
        /// renders neither of them.
        /// </summary>
        private bool m_required = false;
        private bool m_multiLine = false;
        private string m_expression;
        #endregion
    }
}
