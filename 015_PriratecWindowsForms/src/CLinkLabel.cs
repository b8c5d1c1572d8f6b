/*
 * LinkLabel that carries a data member path for outside binding code and turns on GDI+ compatible
 * text rendering in its constructor.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Priratec.Windows.Forms
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Drawing.ToolboxBitmap(typeof(LinkLabel))]
    [System.ComponentModel.ToolboxItem(true)]
    public class CLinkLabel : LinkLabel
    {
        /// <summary>
        /// Kept exactly as assigned; the control itself never reads it, and it starts empty rather
        /// than null.
        /// </summary>
        private string _dataMember = string.Empty;

        [Category("OnlineERP"), DefaultValue(""), Browsable(true),
        Description("数据成员(格式为: 关系名.字段名)")]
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
        public CLinkLabel()
            : base()
        {
            this.UseCompatibleTextRendering = true;
        }
    }
}
