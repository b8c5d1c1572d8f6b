namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Excel打开模式
    /// </summary>
    public enum ExcelOpenMode
    {
        /// <summary>
        /// 以新建模式打开
        /// </summary>
        New = 0,
        /// <summary>
        /// 以只读模式打开
        /// </summary>
        Open,
        /// <summary>
        /// 以打印预览模式打开
        /// Excel关闭窗口时，预览窗口也会关闭
        /// </summary>
        PrintView,
    }
}
