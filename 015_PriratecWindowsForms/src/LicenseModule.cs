using System.ComponentModel;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 授权模块名称
    /// </summary>
    public enum LicenseModule
    {
        /// <summary>
        /// 无此项功能
        /// </summary>
        [Description("")]
        None = 0,

        /// <summary>
        /// 成本会计制
        /// </summary>
        [Description("Chk1")]
        CWORK = 1,

        /// <summary>
        /// 精算会计制（不动机可不做授权) 。
        /// </summary>
        [Description("Chk2")]
        KM = 2,

        /// <summary>
        /// 资产管理系统（不动机可不做授权)
        /// </summary>
        [Description("Chk3")]
        AMS = 3,

        /// <summary>
        /// 客人流水号
        /// </summary>
        [Description("Chk4")]
        CUSTOM = 4,

        /// <summary>
        /// 经营智慧系统(BI)（不动机可不做授权)
        /// </summary>
        [Description("Chk5")]
        BIREPORT = 5,

        /// <summary>
        /// 采购系统
        /// </summary>
        [Description("Chk6")]
        INV_PO = 6,

        /// <summary>
        /// 销售系统
        /// </summary>
        [Description("Chk7")]
        INV_SO = 7,

        /// <summary>
        /// 库存系统
        /// </summary>
        [Description("Chk8")]
        INV_STOCK = 8,

        /// <summary>
        /// 门店系统
        /// </summary>
        [Description("Chk9")]
        POS = 9,

        [Description("Chk16")]
        ACC = 16,

        [Description("Chk17")]
        ENTERPRISE_ACC = 17,

        [Description("Chk18")]
        MON = 18,

        /// <summary>
        /// 现金计划
        /// </summary>
        [Description("Chk19")]
        FUND = 19,

        /// <summary>
        /// 固定资产（不动机可不做授权)
        /// </summary>
        [Description("Chk20")]
        FIX = 20,

        /// <summary>
        /// 外销出货管理
        /// </summary>
        [Description("Chk26")]
        INV_FX = 26,

        /// <summary>
        /// 供应链（不动机可不做授权）
        /// </summary>
        [Description("Chk27")]
        SCM = 27,

        /// <summary>
        /// RoHS功能
        /// </summary>
        [Description("Chk28")]
        GREEN = 28,

        /// <summary>
        /// 客户管理系统
        /// </summary>
        [Description("Chk31")]
        CRM = 31,

        /// <summary>
        /// 客户服务系统（不动机可不做授权）
        /// </summary>
        [Description("Chk32")]
        CRM_SERVICE = 32,

        /// <summary>
        /// 企业生产管理系统（不动机可不做授权）
        /// </summary>
        [Description("Chk36")]
        MTN_FACTORY = 36,

        /// <summary>
        /// 生产制造管理系统（含OR版）
        /// </summary>
        [Description("Chk37")]
        MTN = 37,

        /// <summary>
        /// （生产）委外加工-由于功能复杂较多，耦合度高，无法单独授权销售和采购委外加
        /// 工，作化整为零，统一并入委外加工模块中。
        /// 授权后外包商分类有效，拥有外包供应商功能按钮。
        /// </summary>
        [Description("Chk38")]
        MTN_OR = 38,

        /// <summary>
        /// BOM
        /// </summary>
        [Description("Chk41")]
        BOM = 41,

        /// <summary>
        /// MRP桶格式 (桶大小设置,Message选项)  
        /// </summary>
        [Description("Chk42")]
        MRP_TG = 42,

        /// <summary>
        /// MRP组装式   
        /// </summary>
        [Description("Chk43")]
        MRP_ZZ = 43,

        /// <summary>
        /// MRP 组成式
        /// </summary>
        [Description("Chk44")]
        MRP_ZC = 44,

        /// <summary>
        /// MRP（含TG，ZZ，ZC）
        /// </summary>
        [Description("Chk45")]
        MRP = 45,

        /// <summary>
        /// 桃宝费用系统
        /// </summary>
        [Description("Chk46")]
        TAOBAO = 46,

        /// <summary>
        /// 序列号管理
        /// </summary>
        [Description("Chk47")]
        SERIALNO = 47,

        /// <summary>
        /// 信平台【工作流】
        /// </summary>
        [Description("Chk48")]
        WORKFLOW = 48,

        /// <summary>
        /// 项目管理
        /// </summary>
        [Description("Chk49")]
        PM = 49,

        /// <summary>
        /// B2C商城方案（旗舰版）
        /// </summary>
        [Description("Chk50")]
        B2C = 50,

        /// <summary>
        /// ATTNMall
        /// </summary>
        [Description("Chk51")]
        ATTNMALL = 51,
        /// <summary>
        /// 条码-APP 功能库
        /// </summary>
        [Description("Chk53")]
        BAR_APP_ALLOW = 53,
        /// <summary>
        /// 条码-系统管理
        /// </summary>
        [Description("Chk54")]
        BAR_SYS = 54,
        /// <summary>
        /// 条码-资料维护
        /// </summary>
        [Description("Chk55")]
        BAR_PC = 55,
        /// <summary>
        /// 条码-销售单据
        /// </summary>
        [Description("Chk56")]
        BAR_SA = 56,
        /// <summary>
        /// 条码-采购单据
        /// </summary>
        [Description("Chk57")]
        BAR_MM = 57,
        /// <summary>
        /// 条码-仓储单据
        /// </summary>
        [Description("Chk58")]
        BAR_STOCK = 58,
        /// <summary>
        /// 条码-生产/工序
        /// </summary>
        [Description("Chk59")]
        BAR_ML = 59,
        /// <summary>
        /// 条码-报表查询
        /// </summary>
        [Description("Chk60")]
        BAR_TY = 60,
        /// <summary>
        /// 条码-MES功能
        /// </summary>
        [Description("Chk61")]
        BAR_MES = 61,
        /// <summary>
        /// 条码-箱标装箱
        /// </summary>
        [Description("Chk62")]
        BAR_BOX = 62,
        /// <summary>
        /// 条码-首件检验
        /// </summary>
        [Description("Chk63")]
        BAR_QC = 63,
        /// <summary>
        /// 条码-E标签
        /// </summary>
        [Description("Chk64")]
        E_TICKET = 64,
    }
}
