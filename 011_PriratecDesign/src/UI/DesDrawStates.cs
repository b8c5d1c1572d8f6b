namespace Priratec.Design.UI
{
    /// <summary>
    /// 按钮绘制状态
    /// </summary>
    internal enum EButtonState
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 悬停
        /// </summary>
        Hover = 1,

        /// <summary>
        /// 按下
        /// </summary>
        Pressed = 2,
    }

    /// <summary>
    /// 边框位置
    /// </summary>
    internal enum EBorderSide
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 上
        /// </summary>
        Top = 1,

        /// <summary>
        /// 下
        /// </summary>
        Bottom = 2,

        /// <summary>
        /// 左
        /// </summary>
        Left = 3,

        /// <summary>
        /// 右
        /// </summary>
        Right = 4,

        /// <summary>
        /// 全部
        /// </summary>
        All = 5,
    }
}
