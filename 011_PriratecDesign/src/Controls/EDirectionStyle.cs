#region Using directives
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using Priratec.Design.UI;
using Priratec.Design.Xml;
#endregion

namespace Priratec.Design.Controls
{
    /// <summary>
    /// 指向方向
    /// </summary>
    public enum EDirectionStyle
    {
        /// <summary>
        /// 垂直
        /// </summary>
        Vertical,

        /// <summary>
        /// 水平
        /// </summary>
        Horizontal,
    }
}
