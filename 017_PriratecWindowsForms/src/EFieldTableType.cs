namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 标识表头或者表体
    /// </summary>
    public enum EFieldTableType
    {
        /// <summary>
        /// 表头
        /// </summary>
        Head,
        
        /// <summary>
        /// 表体
        /// </summary>
        Body,
    }
}
