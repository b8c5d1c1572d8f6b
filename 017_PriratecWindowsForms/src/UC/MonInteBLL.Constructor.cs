namespace Priratec.Windows.Forms.UC
{
    /// <summary>
    /// 防伪税控接口业务类
    /// </summary>
    public partial class MonInteBLL
    {
        #region 构造函数
        /// <summary>
        /// 防伪税控接口业务类
        /// </summary>
        public MonInteBLL()
        {

        }
        #endregion
    }
}
