/*
 * Describes a tree view on the design surface that is configured through bound data: a data
 * member, a primary-key field, a relation field, the fields to display and a display format. These
 * settings go through the shared changing/changed property pattern. They are saved as attributes
 * appended to the base control's attributes. In the designer the tree is drawn only as an empty
 * sunken box, with no nodes.
 */
#region NameSpaces

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;

using Priratec.Common.Utility;
using Priratec.Design.UI;

#endregion

namespace Priratec.Design.Controls
{
    /// <summary>
    /// DesTreeView 树型框
    /// </summary>
    public class DesTreeView : DesIndividualControl, IDesBindingControl
    {
        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        public DesTreeView()
            : base("TreeView")
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// 获取或设置数据成员
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        public string DataMember
        {
            get { return m_dataMember; }
            set 
            {
                // Assigning the current value again raises no events. Otherwise the stored value
                // is read back from CurrentValue after OnPropertyChanging.
                if (m_dataMember != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("DataMember", value, m_dataMember, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_dataMember = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置显示的格式
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        public string DisplayFormat
        {
            get { return m_displayFormat; }
            set 
            {
                if (m_displayFormat != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("DisplayFormat", value, m_displayFormat, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_displayFormat = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置树结构中的主键名
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        public string PKField
        {
            get
            {
                return m_pkFieldName;
            }
            set
            {
                // Stored as given, so assigning null replaces the empty-string default with null.
                if (m_pkFieldName != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("PKField", value, m_pkFieldName, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_pkFieldName = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置树结构中的表现关系字段
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        public string RelationField
        {
            get
            {
                return m_relationFieldName;
            }
            set
            {
                if (m_relationFieldName != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("RelationField", value, m_relationFieldName, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_relationFieldName = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置需要显示的字段集
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [Editor(typeof(Priratec.Windows.Forms.MultiLineTextEditor), typeof(UITypeEditor))]
        public string DisplayField
        {
            get
            {
                return m_displayFieldName;
            }
            set
            {
                if (m_displayFieldName != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("DisplayField", value, m_displayFieldName, typeof(string));
                    OnPropertyChanging(eventArgs);
                    // Unlike the other setters, this one turns null into an empty string and CRLF
                    // line breaks from the multi-line editor into LF. For example, "Name\r\nCode"
                    // is kept as "Name\nCode".
                    m_displayFieldName = eventArgs.CurrentValue == null ? string.Empty : eventArgs.CurrentValue.ToString().Replace("\r\n", "\n");
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="eventArgs"></param>
        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // A disabled or hidden tree is skipped unless the paint args ask for such controls to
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
            // White when enabled, system control color when disabled.
            using (SolidBrush brush = new SolidBrush(Enabled ? Color.White : SystemColors.Control))
            {
                eventArgs.Graphics.FillRectangle(brush, rectangle);
            }
            // A sunken 3D border, with no nodes or text drawn inside.
            ControlPaint.DrawBorder3D(eventArgs.Graphics, rectangle, Border3DStyle.Sunken);
            PaintVisible(eventArgs.Graphics);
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
            // DataMember is written unencoded and only when non-empty.
            if (!String.IsNullOrEmpty(m_dataMember))
            {
                r += " DataMember=\"" + m_dataMember + "\"";
            }
            // DisplayFormat and DisplayField are always written, even when empty.
            // HtmlAttributeEncode escapes quotes, ampersands and less-than signs, while the \n
            // separators in DisplayField pass through unchanged.
            r += " DisplayFormat=\"" + HttpUtility.HtmlAttributeEncode(m_displayFormat) + "\"";
            r += " DisplayField=\"" + HttpUtility.HtmlAttributeEncode(m_displayFieldName) + "\"";
            // PKField and RelationField are always written without encoding. Since they start as
            // empty strings, an unset field saves as an empty attribute.
            r += " PKField=\"" + m_pkFieldName + "\"";
            r += " RelationField=\"" + m_relationFieldName + "\"";
            return r;
        }

        #endregion

        #region Variables
        private string m_dataMember;
        /// <summary>
        /// All fields but m_dataMember start as empty strings, which RenderAttributes writes out as
        /// empty attributes.
        /// </summary>
        private string m_displayFormat = string.Empty;
        private string m_pkFieldName = string.Empty;
        private string m_relationFieldName = string.Empty;
        private string m_displayFieldName = string.Empty;
        #endregion

 
    }
}
