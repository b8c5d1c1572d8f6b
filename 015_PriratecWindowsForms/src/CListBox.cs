/*
 * ListBox that only adds a designer-visible data member path; the value is stored and returned
 * unchanged, and the list box itself never uses it.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(ListBox))]
    public class CListBox : ListBox
    {
        /// <summary>
        /// Starts as an empty string, so reading DataMember before it is set gives empty, not null.
        /// </summary>
        private string _dataMember = string.Empty;
        [DefaultValue(""), Category("OnlineERP"), Description("数据成员(格式为: 关系名.字段名)"), Browsable(true)]
        public string DataMember
        {
            get
            {
                return _dataMember;
            }
            set
            {
                _dataMember = value;
            }
        }
        public CListBox()
            : base()
        {
        }
    }
}
