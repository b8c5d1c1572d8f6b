/*
 * Describes one column of a designer data grid as an object that is edited in the property grid
 * and saved as a markup element. Every property setter follows the same pattern. An unchanged
 * value is ignored. Otherwise OnPropertyChanging is raised, the value is read back from the event
 * args, and OnPropertyChanged follows. On save, Render writes an opening tag named after the tag
 * key a subclass passes in, followed at once by the closing tag, so a column never holds child
 * content. RenderAttributes decides which settings go into that tag and leaves out most of those
 * still at their default values.
 */
#region NameSpaces

using System;
using System.ComponentModel;
using System.Web;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;

using Priratec.Design.UI;
using Priratec.Common.Utility;

#endregion

namespace Priratec.Design.Controls
{
    /// <summary>
    /// DesGridColumn 表格列
    /// </summary>
    public abstract class DesGridColumn : DesObject
    {
        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tagKey">XML标识</param>
        protected DesGridColumn(string tagKey)
            : base()
        {
            // The tag key becomes the element name after a "Des" prefix, so a subclass passing
            // "GridBoolColumn" is saved as a DesGridBoolColumn element.
            m_tagKey = tagKey;
        }

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private DesGridColumn()
            : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// 获取或设置列名
        /// </summary>
        [Browsable(false)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        public string ColumnName
        {
            get { return m_columnName; }
            set
            {
                // Assigning the value already held returns at once, so neither event is raised.
                if (m_columnName != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("ColumnName", value, m_columnName, typeof(string));
                    OnPropertyChanging(eventArgs);
                    // The stored value is read from eventArgs.CurrentValue after
                    // OnPropertyChanging, not taken from value directly, so whatever CurrentValue
                    // holds once the changing handlers have run is what gets kept.
                    m_columnName = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置父表格
        /// </summary>
        [Browsable(false)]
        [Category("OnlineERP")]
        public DesDataGrid ParentGrid
        {
            get
            {
                return m_parentGrid;
            }
            set
            {
                // Compared by reference. The owning grid is held here only and is not written out
                // by RenderAttributes.
                if (m_parentGrid != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("ParentGrid", value, m_parentGrid, typeof(DesDataGrid));
                    OnPropertyChanging(eventArgs);
                    m_parentGrid = (DesDataGrid)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置表头文名称
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        public string HeaderText
        {
            get { return m_headerText; }
            set
            {
                // The field keeps the raw header text; HTML encoding happens only when the
                // attribute is rendered.
                if (m_headerText != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("HeaderText", value, m_headerText, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_headerText = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置列宽度
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        public int Width
        {
            get { return m_width; }
            set
            {
                // Starts at 32 (see m_width). Only a width of exactly 0 is left out of the
                // rendered attributes.
                if (m_width != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("Width", value, m_width, typeof(int));
                    OnPropertyChanging(eventArgs);
                    m_width = (int)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置列可见性
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue(true)]
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                // Defaults to true, so RenderAttributes writes Visible only after it has been
                // turned off.
                if (m_visible != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("Visible", value, m_visible, typeof(bool));
                    OnPropertyChanging(eventArgs);
                    m_visible = (bool)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置锁定列
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue(false)]
        public bool Frozen
        {
            get { return m_frozen; }
            set
            {
                // Defaults to false and is rendered only when true.
                if (m_frozen != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("Frozen", value, m_frozen, typeof(bool));
                    OnPropertyChanging(eventArgs);
                    m_frozen = (bool)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置列是否可写
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                // Defaults to true and is rendered only when false.
                if (m_enabled != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("Enabled", value, m_enabled, typeof(bool));
                    OnPropertyChanging(eventArgs);
                    m_enabled = (bool)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// 获取或设置列字段
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor(typeof(DesGridColumnDataMemberEditor), typeof(UITypeEditor))]
        public string DataMember
        {
            get { return m_dataMember; }
            set
            {
                // Null and empty both count as unset when rendering, so neither writes a
                // DataMember attribute.
                if (m_dataMember != value)
                {
                    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("DataMember", value, m_dataMember, typeof(string));
                    OnPropertyChanging(eventArgs);
                    m_dataMember = (string)eventArgs.CurrentValue;
                    OnPropertyChanged(eventArgs);
                }
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// 呈现
        /// </summary>
        /// <param name="writer"></param>
        protected override void RenderBeginTag(System.IO.TextWriter writer)
        {
            // RenderAttributes is virtual, so a subclass's attributes land here too. Example: tag
            // key GridBoolColumn, ColumnName c1, HeaderText Qty and the default width give
            // <DesGridBoolColumn ColumnName="c1" HeaderText="Qty" Width="32"> plus whatever the
            // base adds.
            StringBuilder sb = new StringBuilder();
            sb.Append("<Des" + m_tagKey + " " + RenderAttributes() + ">");
            writer.WriteLine(sb.ToString());
        }
        protected override void RenderEndTag(System.IO.TextWriter writer)
        {
            // The closing tag reuses the prefixed tag key so that it pairs with RenderBeginTag.
            writer.WriteLine("</Des" + m_tagKey + ">");
        }

        /// <summary>
        /// 设置呈现属性
        /// </summary>
        /// <returns></returns>
        protected override string RenderAttributes()
        {
            // Each attribute is appended with a trailing space, and the final Trim strips the last
            // one.
            StringBuilder sb = new StringBuilder();

            // Always written. A null column name concatenates as empty, giving ColumnName="".
            sb.Append("ColumnName=\"" + m_columnName + "\" ");
            // HtmlEncode keeps quotes and angle brackets in the header from breaking the
            // attribute; for example A&B is written as A&amp;B.
            sb.Append("HeaderText=\"" + HttpUtility.HtmlEncode(m_headerText) + "\" ");
            // Because m_width starts at 32, an untouched column still writes Width="32"; only an
            // explicit 0 is omitted.
            if (m_width != 0) sb.Append("Width=\"" + m_width + "\" ");
            // bool.ToString yields "False" here, so a disabled column writes Enabled="False".
            if (!m_enabled) sb.Append("Enabled=\"" + m_enabled.ToString() + "\" ");
            if (!m_visible) sb.Append("Visible=\"" + m_visible.ToString() + "\" ");
            // Written as Frozen="True"; an unfrozen column omits the attribute.
            if (m_frozen) sb.Append("Frozen=\"" + m_frozen.ToString() + "\" ");
            if ((m_dataMember != null) && (m_dataMember != ""))
            {
                sb.Append("DataMember=\"" + m_dataMember + "\" ");
            }
            // The base-class attributes come after all of the column's own attributes.
            sb.Append(base.RenderAttributes());
            return sb.ToString().Trim();
        }
        /// <summary>
        /// 呈现内容
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(TextWriter writer)
        {
            // The begin and end tags are written back to back, with nothing between them.
            RenderBeginTag(writer);
            RenderEndTag(writer);
        }

        /// <summary>
        /// 返回对象所需的属性
        /// </summary>
        /// <returns></returns>
        protected override DesControlPropertiesInfo GetPropertiesInfo()
        {
            // The returned info marks the column as resizable but not movable, and points back at
            // this instance.
            DesControlPropertiesInfo returnInfo = new DesControlPropertiesInfo();
            returnInfo.Object = this;
            returnInfo.Movable = false;
            returnInfo.Resizable = true;
            return returnInfo;
        }

        #endregion

        #region Variables

        private string m_headerText;
        
        /// <summary>
        /// Default width of 32. See RenderAttributes for how this default is still saved.
        /// </summary>
        private int m_width = 32;
        private bool m_visible = true;
        private bool m_frozen = false;
        private bool m_enabled = true;
        private string m_dataMember;
        /// <summary>
        /// Set only by the protected constructor. It is used as the element name by both
        /// RenderBeginTag and RenderEndTag.
        /// </summary>
        private string m_tagKey;			// 对象类型标识
        private string m_columnName;
        /// <summary>
        /// Reference to the owning grid, assigned through ParentGrid and never rendered.
        /// </summary>
        private DesDataGrid m_parentGrid = null;
        #endregion
    }
}
