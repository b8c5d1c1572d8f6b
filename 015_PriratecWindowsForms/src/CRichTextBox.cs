/*
 * A RichTextBox that adds only a DataMember string, shown in the property grid, for recording a
 * relation.field path.
 */
namespace Priratec.Windows.Forms
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    [
    ToolboxBitmap(typeof(System.Windows.Forms.RichTextBox)),
    ToolboxItem(true),
    DesignTimeVisible(true),
    ]
    public class CRichTextBox : System.Windows.Forms.RichTextBox
    {
        /// <summary>
        /// Starts empty to match DefaultValue(""), so the designer does not serialize an unchanged
        /// value.
        /// </summary>
        private string m_strDataMember = string.Empty;
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("数据成员(格式为: 关系名.字段名)"),
        DefaultValue("")
        ]
        public string DataMember
        {
            get
            {
                return m_strDataMember;
            }
            set
            {
                m_strDataMember = value;
            }
        }
        public CRichTextBox()
        {
        }
    }
}
