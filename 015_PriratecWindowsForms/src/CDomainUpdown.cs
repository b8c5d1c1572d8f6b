/*
 * Adds a DataMember string to the standard DomainUpDown and shows it in the property grid under
 * its own category. The value is only stored and returned; this class never reads it.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(true), ToolboxBitmap(typeof(DomainUpDown)), ToolboxItem(true)]
    public class CDomainUpDown : DomainUpDown
    {
        private string datamember = string.Empty;

        [Browsable(true), Description("数据成员(格式为: 关系名.字段名)"), Category("OnlineERP")]
        public string DataMember
        {
            get
            {
                return datamember;
            }
            set
            {
                datamember = value;
            }
        }
    }
}
