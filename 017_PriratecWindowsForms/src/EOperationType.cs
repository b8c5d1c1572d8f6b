namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 编辑状态控制用
    /// </summary>
    public enum EOperationType
    {
        /// <summary>
        /// 刚录入一张新单据
        /// </summary>
        Save = 0,

        /// <summary>
        /// 正在编辑单据
        /// </summary>
        Modify = 1,

        /// <summary>
        /// 正在修改单据
        /// </summary>
        Revise = 2,

        Close = 3,

        /// <summary>
        /// 解开当前已关闭单据
        /// </summary>
        UnLock = 4,

        /// <summary>
        /// 上传已编辑的文件
        /// </summary>
        Upload = 5,
    }
}
