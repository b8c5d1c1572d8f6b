/*
 * Holds two groups of integer code lengths, a SysLength with five members and a ReportLength with
 * eight, each exposed from the outer serializable struct through a get/set property. Because
 * System and Report return struct values, a getter hands back a copy, so info.System.ACC_NO = 8
 * does not compile. Callers copy the inner struct to a variable, set its members and assign it
 * back through the setter. Every length is 0 until set.
 */
using System;

namespace Priratec.Common.CommonVar
{
    /// <summary>
    /// 自动编码位数信息类
    /// </summary>
    [System.SerializableAttribute()]
    public struct CodingLengthInfo
    {
        /// <summary>
        /// Inside this struct, the simple name System in an expression binds to this property
        /// before the System namespace. Code added here that calls a framework type such as
        /// System.Math must therefore write global::System.Math. Attribute names, like the one on
        /// SysLength below, are looked up as types and are unaffected.
        /// </summary>
        private SysLength m_system;
        /// <summary>
        /// 系统字段长度
        /// </summary>
        public SysLength System
        {
            get
            {
                return this.m_system;
            }
            set
            {
                this.m_system = value;
            }
        }
        /// <summary>
        /// Report and System keep separate storage even where member names repeat, such as PRD_NO
        /// and WH_NO in both inner structs. A length set through System.PRD_NO is not seen by
        /// Report.PRD_NO.
        /// </summary>
        private ReportLength m_report;
        /// <summary>
        /// 报表字段长度
        /// </summary>
        public ReportLength Report
        {
            get
            {
                return this.m_report;
            }
            set
            {
                this.m_report = value;
            }
        }
        /// <summary>
        /// 系统字段长度结构
        /// </summary>
        [System.SerializableAttribute()]
        public struct SysLength
        {
            /// <summary>
            /// Lengths are plain ints stored as given. The setters reject nothing, so 0 (the
            /// default) and negative values pass through unchanged to any reader.
            /// </summary>
            private int m_acc_no;
            /// <summary>
            /// 科目长度
            /// </summary>
            public int ACC_NO
            {
                get
                {
                    return this.m_acc_no;
                }
                set
                {
                    this.m_acc_no = value;
                }
            }
            private int m_prd_no;
            /// <summary>
            /// 品号长度
            /// </summary>
            public int PRD_NO
            {
                get
                {
                    return this.m_prd_no;
                }
                set
                {
                    this.m_prd_no = value;
                }
            }
            private int m_sal_no;
            /// <summary>
            /// 客户长度
            /// </summary>
            public int SAL_NO
            {
                get
                {
                    return this.m_sal_no;
                }
                set
                {
                    this.m_sal_no = value;
                }
            }
            private int m_wh_no;
            /// <summary>
            /// 仓库长度
            /// </summary>
            public int WH_NO
            {
                get
                {
                    return this.m_wh_no;
                }
                set
                {
                    this.m_wh_no = value;
                }
            }
            /// <summary>
            /// CUS_NO exists in SysLength only, and ReportLength has no matching member, so this
            /// type cannot hold a report-side length for it.
            /// </summary>
            private int m_cus_no;
            /// <summary>
            /// 员工长度
            /// </summary>
            public int CUS_NO
            {
                get
                {
                    return this.m_cus_no;
                }
                set
                {
                    this.m_cus_no = value;
                }
            }
        }
        /// <summary>
        /// 报表字段长度结构
        /// </summary>
        [System.SerializableAttribute()]
        public struct ReportLength
        {
            /// <summary>
            /// ReportLength is independent of SysLength. Assigning a whole inner struct, for
            /// example info.Report = r, replaces all eight report lengths at once and leaves the
            /// five system lengths as they were.
            /// </summary>
            private int m_prd_no;
            /// <summary>
            /// 品号
            /// </summary>
            public int PRD_NO
            {
                get
                {
                    return this.m_prd_no;
                }
                set
                {
                    this.m_prd_no = value;
                }
            }
            private int m_prd_name;
            /// <summary>
            /// 品名
            /// </summary>
            public int PRD_NAME
            {
                get
                {
                    return this.m_prd_name;
                }
                set
                {
                    this.m_prd_name = value;
                }
            }
            private int m_dep;
            /// <summary>
            /// 部门
            /// </summary>
            public int DEP
            {
                get
                {
                    return this.m_dep;
                }
                set
                {
                    this.m_dep = value;
                }
            }
            private int m_wh_no;
            /// <summary>
            /// 仓库
            /// </summary>
            public int WH_NO
            {
                get
                {
                    return this.m_wh_no;
                }
                set
                {
                    this.m_wh_no = value;
                }
            }
            private int m_upr;
            /// <summary>
            /// 单价长度
            /// </summary>
            public int UPR
            {
                get
                {
                    return this.m_upr;
                }
                set
                {
                    this.m_upr = value;
                }
            }
            /// <summary>
            /// QTY, UPR, AMT and TAX are four separate ints, and no relation between them is
            /// enforced. Changing the quantity length does not adjust the amount length.
            /// </summary>
            private int m_qty;
            /// <summary>
            /// 数量长度
            /// </summary>
            public int QTY
            {
                get
                {
                    return this.m_qty;
                }
                set
                {
                    this.m_qty = value;
                }
            }
            private int m_amt;
            /// <summary>
            /// 金额长度
            /// </summary>
            public int AMT
            {
                get
                {
                    return this.m_amt;
                }
                set
                {
                    this.m_amt = value;
                }
            }
            private int m_tax;
            /// <summary>
            /// 税额长度
            /// </summary>
            public int TAX
            {
                get
                {
                    return this.m_tax;
                }
                set
                {
                    this.m_tax = value;
                }
            }
        }
    }
}
