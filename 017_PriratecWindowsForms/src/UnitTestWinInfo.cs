namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 对应到xml文档中的一个Win节点，
    /// 一个win节点对应到系统中的一个winform窗口
    /// </summary>
    public class UnitTestWinInfo
    {
        /// <summary>
        /// DLL中的类名
        /// </summary>
        public string PGM;
        /// <summary>
        /// 窗口所在的DLL，
        /// 
        /// </summary>
        public string DLLName;
        /// <summary>
        /// 窗口的类名
        /// </summary>
        public string WinFormName;
        /// <summary>
        /// 单元测试方法的名字
        /// </summary>
        public string MethodName;
    }
}
