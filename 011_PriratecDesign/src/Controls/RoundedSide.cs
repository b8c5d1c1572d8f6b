namespace Priratec.Design.Controls
{
    /// <summary>
    /// 圆角所在的边
    /// </summary>
    public enum RoundedSide
    {
        /// <summary>
        /// 无圆角
        /// </summary>
        None,

        /// <summary>
        /// 全部
        /// </summary>
        All,

        /// <summary>
        /// 左边
        /// </summary>
        Left,

        /// <summary>
        /// 右边
        /// </summary>
        Right,

        /// <summary>
        /// 上边
        /// </summary>
        Top,

        /// <summary>
        /// 下边
        /// </summary>
        Bottom,
    }
}
