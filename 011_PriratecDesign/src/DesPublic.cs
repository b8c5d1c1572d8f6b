namespace Priratec.Design
{
    using System.Drawing;

    /// <summary>
    /// Design 公用设定（由宿主程序设定）
    /// </summary>
    public static class DesPublic
    {
        /// <summary>
        /// 是否为低对比度显示模式（流程线改用高对比颜色）
        /// </summary>
        public static bool LowContrastDisplayMode { get; set; }
    }

    /// <summary>
    /// Design 共用资源
    /// </summary>
    public static class DesResources
    {
        /// <summary>
        /// 流程图元素的默认字体
        /// </summary>
        public static Font DefaultFont
        {
            get { return SystemFonts.DefaultFont; }
        }
    }

    /// <summary>
    /// 设计画面的表格颜色
    /// </summary>
    internal static class Global
    {
        public static readonly Color GridBackColor = Color.White;
        public static readonly Color GridHeaderBackColor = Color.FromArgb(230, 236, 242);
        public static readonly Color GridLineColor = Color.FromArgb(204, 204, 204);
    }
}
