namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 当 COMP_MAKE_ID = 0 时，
    /// 1：生产计划开立的工单  2：制造部门手开的工单  3：两种工单都有
    /// 
    /// 生产订单类型（ORDER_MAKE_ID）1：生产计划开立  2：制造部门手开
    /// </summary>
    public enum MAKE_ID
    {
        /// <summary>
        /// 生产计划开立（SC）
        /// </summary>
        SC = 1,

        /// <summary>
        /// 制造部门手开（GL）
        /// </summary>
        GL = 2,

        /// <summary>
        /// 生产计划开立和制造部门手开（SC_GL）
        /// </summary>
        SC_GL = 3,
    }
}
