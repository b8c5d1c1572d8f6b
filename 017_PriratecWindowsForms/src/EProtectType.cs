namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 保护级别，现在包含只读，修改，无保护三种
    /// </summary>
    public enum EProtectType
    {
        ReadOnly = 0, // 只读
        Revise = 1, // 修改，但不能新增一行
        NoProtect = 2, // 无保护
    }
}
