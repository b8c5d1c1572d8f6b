/*
 * Label that stores a data member path for outside binding code, defaults to left-middle aligned
 * text drawn with GDI+ compatible rendering, and can outline itself in a chosen colour. The border
 * is drawn in OnPaint after the base label has painted, so it sits on top of the text and
 * background.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Priratec.Windows.Forms
{
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Drawing.ToolboxBitmap(typeof(Label))]
    public class CLabel : Label
    {
        /// <summary>
        /// Starts empty and is only stored and returned; nothing in this class reads it.
        /// </summary>
        private string _dataMember = string.Empty;

        [Category("OnlineERP"), Browsable(true), DefaultValue(""),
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

        private Color _borderColor = Color.Empty;

        [Browsable(true), Description("设置或获取边框的颜色"), Category("OnlineERP"),
        DefaultValue("")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }        
        public CLabel()
            : base()
        {
            TextAlign = ContentAlignment.MiddleLeft;
            this.UseCompatibleTextRendering = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Both conditions must hold: with BorderStyle set to None, or BorderColor left at
            // Color.Empty, only the base painting shows.
            if (BorderStyle != BorderStyle.None && _borderColor != Color.Empty)
            {
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, _borderColor, ButtonBorderStyle.Solid);
            }
        }
    }
}
