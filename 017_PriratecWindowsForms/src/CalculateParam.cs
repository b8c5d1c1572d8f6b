using System;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 会计余额条件
    /// </summary>
    public struct CalculateParam
    {
        /// <summary>
        /// 取值类型
        /// </summary>
        public CalculateType Type;
       
        /// <summary>
        /// 公司
        /// </summary>
        public string CompNo;

        /// <summary>
        /// 科目是否跨公司取值
        /// </summary>
        public string IsAccn;
        
        /// <summary>
        /// 科目起
        /// </summary>
        public string AccNoB;

        /// <summary>
        /// 科目至
        /// </summary>
        public string AccNoE;

        /// <summary>
        /// 币种
        /// </summary>
        public string CurId;

        /// <summary>
        /// 借贷
        /// </summary>
        public string AmtnType;

        /// <summary>
        /// 借
        /// </summary>
        public string IsD;

        /// <summary>
        /// 贷
        /// </summary>
        public string IsC;

        /// <summary>
        /// 是否包含币种
        /// </summary>
        public string IsCur;

        /// <summary>
        /// 是否包含下级科目
        /// </summary>
        public string IsAccnSub;

        /// <summary>
        /// 是否显示科目
        /// </summary>
        public string ShowAccn;

        /// <summary>
        /// 明细起
        /// </summary>
        public string ObjNoB;

        /// <summary>
        /// 明细止
        /// </summary>
        public string ObjNoE;

        /// <summary>
        /// 摘要
        /// </summary>
        public string Reason;

        /// <summary>
        /// 用于计算年度分析合计
        /// </summary>
        public string AddYear;

        /// <summary>
        /// 会计月
        /// </summary>
        public string SelMonth;

        /// <summary>
        /// 部门
        /// </summary>
        public string Dep;
        
        /// <summary>
        /// 是否包含下级部门
        /// </summary>
        public string IsDepSub;
        
        /// <summary>
        /// 用于取值的Text
        /// </summary>
        public string Text;
        public string BaseText;
        public string IsJSKM;
    }

    /// <summary>
    /// 取值类型
    /// </summary>
    public enum CalculateType
    {
        /// <summary>
        /// 期初余额
        /// </summary>
        QC = 1,

        /// <summary>
        /// 本期合计
        /// </summary>
        BQ = 5,

        /// <summary>
        /// 现金总帐
        /// </summary>
        XJ = 4,

        /// <summary>
        /// 发生合计
        /// </summary>
        FS = 2,

        /// <summary>
        /// 累计
        /// </summary>
        LJ = 6,

        /// <summary>
        /// 银行总帐
        /// </summary>
        XK = 7,
        
        /// <summary>
        /// 期末余额
        /// </summary>
        QM = 3,

        YS = 8
    }
}
