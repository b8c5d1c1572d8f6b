namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 单据所属的大模块
    /// </summary>
    public enum OrderBizModuleType
    {
        PO, // 采购
        SA, // 销售
        KC, // 仓储
        QC, // 品控
        MO, // 制造
        TW, // 委外
        MT, // 维修
    }
}
