#region Using directives
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using Priratec.Design.UI;
using Priratec.Design.Xml;
#endregion

namespace Priratec.Design.Controls
{
    /// <summary>
    /// 流程方向
    /// </summary>
    public enum ShapeDirect
    {
        /// <summary> 
        /// 左至右
        /// </summary>
        Left2Right, 

        /// <summary>
        /// 右至左
        /// </summary>
        Right2Left,

        /// <summary>
        /// 上至下
        /// </summary>
        Top2Bottom,

        /// <summary>
        /// 下至上
        /// </summary>
        Bottom2Top, 

        /// <summary>
        /// 左上至右下1形
        /// </summary>
        LeftTop2RightBottom, 

        /// <summary>
        /// 左上至右下2形
        /// </summary>
        LeftTop2RightBottom2,

        /// <summary>
        /// 左下至右上1形
        /// </summary>
        LeftBottom2RightTop,

        /// <summary>
        /// 左下至右上2形
        /// </summary>
        LeftBottom2RightTop2,

        /// <summary>
        /// 右上至左下1形
        /// </summary>
        RightTop2LeftBottom,

        /// <summary>
        /// 右上至左下2形
        /// </summary>
        RightTop2LeftBottom2,

        /// <summary>
        /// 右下至左上1形
        /// </summary>
        RightBottom2LeftTop,

        /// <summary>
        /// 右下至左上2形
        /// </summary>
        RightBottom2LeftTop2,
    }
}
