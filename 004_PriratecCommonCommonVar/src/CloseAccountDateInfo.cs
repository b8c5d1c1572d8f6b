/*
 * Keeps one closing DateTime per business module in a serializable value type. Each of its 22
 * dates sits in a private field behind a get/set property that stores and returns the value
 * unchanged, with no checks and no link between dates. Because it is a struct, assigning it or
 * passing it by value gives an independent copy, so a date set on the copy is lost unless the copy
 * is assigned back. A date never set holds default(DateTime), which is DateTime.MinValue and reads
 * the same as a date deliberately set to that minimum.
 */
using System;

namespace Priratec.Common.CommonVar 
{
    /// <summary>
    /// 关账日期类
    /// </summary>
    [System.SerializableAttribute()]
    public struct CloseAccountDateInfo
    {
        /// <summary>
        /// Binary serialization, which the Serializable attribute allows, stores private fields
        /// under their own names, not under property names. Renaming m_cls_acc, or any other
        /// backing field in this struct, means earlier serialized data no longer restores into that
        /// property.
        /// </summary>
        private DateTime m_cls_acc;
        /// <summary>
        /// 会计期间
        /// </summary>
        public DateTime CLS_ACC 
        {
            // Returns the stored DateTime exactly as set, time of day included. Nothing strips the
            // time, so a value set at 23:59 still carries 23:59 when read and compares later than
            // midnight of the same day.
            get 
            {
                return this.m_cls_acc;
            }
            // Accepts any DateTime from MinValue to MaxValue and never compares it with the other
            // module dates. Any ordering among the closing dates holds only if the caller keeps
            // it.
            set
            {
                this.m_cls_acc = value;
            }
        }
        private DateTime m_cls_apt;
        /// <summary>
        /// 应付账
        /// </summary>
        public DateTime CLS_APT
        {
            get
            {
                return this.m_cls_apt;
            }
            set
            {
                this.m_cls_apt = value;
            }
        }
        private DateTime m_cls_fix;
        /// <summary>
        /// 固定资产
        /// </summary>
        public DateTime CLS_FIX
        {
            get
            {
                return this.m_cls_fix;
            }
            set
            {
                this.m_cls_fix = value;
            }
        }
        /// <summary>
        /// Every module date, CLS_WAG included, is independent, and no member sets several dates at
        /// once. Closing several modules on the same day means assigning each property in turn.
        /// </summary>
        private DateTime m_cls_wag;
        /// <summary>
        /// 计件工资
        /// </summary>
        public DateTime CLS_WAG
        {
            get
            {
                return this.m_cls_wag;
            }
            set
            {
                this.m_cls_wag = value;
            }
        }
        private DateTime m_cls_inv;
        /// <summary>
        /// 进销存
        /// </summary>
        public DateTime CLS_INV
        {
            get
            {
                return this.m_cls_inv;
            }
            set
            {
                this.m_cls_inv = value;
            }
        }
        private DateTime m_cls_pos;
        /// <summary>
        /// 门市收银
        /// </summary>
        public DateTime CLS_POS
        {
            get
            {
                return this.m_cls_pos;
            }
            set
            {
                this.m_cls_pos = value;
            }
        }
        private DateTime m_cls_mon;
        /// <summary>
        /// 工时管理
        /// </summary>
        public DateTime CLS_MON
        {
            get
            {
                return this.m_cls_mon;
            }
            set
            {
                this.m_cls_mon = value;
            }
        }
        private DateTime m_cls_recv;
        /// <summary>
        /// 应收账
        /// </summary>
        public DateTime CLS_RECV
        {
            get
            {
                return this.m_cls_recv;
            }
            set
            {
                this.m_cls_recv = value;
            }
        }
        /// <summary>
        /// m_cls_pay and m_cls_apt are separate storage behind separate properties. Setting CLS_PAY
        /// leaves CLS_APT unchanged and the reverse, so code that needs both to agree must write
        /// both.
        /// </summary>
        private DateTime m_cls_pay;
        /// <summary>
        /// 应付账
        /// </summary>
        public DateTime CLS_PAY
        {
            get
            {
                return this.m_cls_pay;
            }
            set
            {
                this.m_cls_pay = value;
            }
        }
        private DateTime m_cls_mnu;
        /// <summary>
        /// 餐饮大师
        /// </summary>
        public DateTime CLS_MNU
        {
            get
            {
                return this.m_cls_mnu;
            }
            set
            {
                this.m_cls_mnu = value;
            }
        }
        private DateTime m_cls_prd;
        /// <summary>
        /// 订单BOM
        /// </summary>
        public DateTime CLS_PRD
        {
            get
            {
                return this.m_cls_prd;
            }
            set
            {
                this.m_cls_prd = value;
            }
        }
        private DateTime m_cls_trd;
        /// <summary>
        /// 外销
        /// </summary>
        public DateTime CLS_TRD
        {
            get
            {
                return this.m_cls_trd;
            }
            set
            {
                this.m_cls_trd = value;
            }
        }
        private DateTime m_cls_cst;
        /// <summary>
        /// 成本
        /// </summary>
        public DateTime CLS_CST
        {
            get
            {
                return this.m_cls_cst;
            }
            set
            {
                this.m_cls_cst = value;
            }
        }
        private DateTime m_cls_add;
        /// <summary>
        /// 行政人事
        /// </summary>
        public DateTime CLS_ADD
        {
            get
            {
                return this.m_cls_add;
            }
            set
            {
                this.m_cls_add = value;
            }
        }
        private DateTime m_cls_reg;
        /// <summary>
        /// 保修
        /// </summary>
        public DateTime CLS_REG
        {
            get
            {
                return this.m_cls_reg;
            }
            set
            {
                this.m_cls_reg = value;
            }
        }
        private DateTime m_cls_tax;
        /// <summary>
        /// 税务管理
        /// </summary>
        public DateTime CLS_TAX
        {
            get
            {
                return this.m_cls_tax;
            }
            set
            {
                this.m_cls_tax = value;
            }
        }
        private DateTime m_cls_fin;
        /// <summary>
        /// 成本分批
        /// </summary>
        public DateTime CLS_FIN
        {
            get
            {
                return this.m_cls_fin;
            }
            set
            {
                this.m_cls_fin = value;
            }
        }
        private DateTime m_cls_cas;
        /// <summary>
        /// 现金管理
        /// </summary>
        public DateTime CLS_CAS
        {
            get
            {
                return this.m_cls_cas;
            }
            set
            {
                this.m_cls_cas = value;
            }
        }
        /// <summary>
        /// Each backing field is the property name lower-cased with an m_ prefix, as CLS_SOPO over
        /// m_cls_sopo. Following that pattern for a new module keeps each property easy to match
        /// with its serialized field name.
        /// </summary>
        private DateTime m_cls_sopo;
        /// <summary>
        /// 订单进度报表
        /// </summary>
        public DateTime CLS_SOPO
        {
            get
            {
                return this.m_cls_sopo;
            }
            set
            {
                this.m_cls_sopo = value;
            }
        }
        private DateTime m_cls_moj;
        /// <summary>
        /// 小作业传票
        /// </summary>
        public DateTime CLS_MOJ
        {
            get
            {
                return this.m_cls_moj;
            }
            set
            {
                this.m_cls_moj = value;
            }
        }
        private DateTime m_cls_seb;
        /// <summary>
        /// 残次品
        /// </summary>
        public DateTime CLS_SEB
        {
            get
            {
                return this.m_cls_seb;
            }
            set
            {
                this.m_cls_seb = value;
            }
        }
        /// <summary>
        /// Struct equality through the inherited ValueType.Equals compares every field, so two
        /// instances are equal only when all 22 dates match. Two instances that differ only in
        /// CLS_MRP, or only in the time part of one date, are unequal.
        /// </summary>
        private DateTime m_cls_mrp;
        /// <summary>
        /// 工时检测单
        /// </summary>
        public DateTime CLS_MRP
        {
            get
            {
                return this.m_cls_mrp;
            }
            set
            {
                this.m_cls_mrp = value;
            }
        }
    }
}
