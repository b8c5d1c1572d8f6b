/*
 * Collects per-module table column sizes into one serializable struct whose 15 members are public
 * fields of nested structs, each holding int sizes behind get/set properties. Because these
 * members are fields rather than properties, widths.PRDT.PRD_NO = 120 on a local variable writes
 * straight into that variable's storage. The same statement on a ColumnWidthInfo taken from a
 * property or method return does not compile, since that value is a temporary copy. Assigning or
 * passing the whole struct copies every nested size, and a newly declared instance has every size
 * at 0.
 */
using System;

namespace Priratec.Common.CommonVar
{
    /// <summary>
    /// 各模块表格栏位信息类
    /// </summary>
    [System.SerializableAttribute()]
    public struct ColumnWidthInfo
    {
        /// <summary>
        /// COMMON holds the shared sizes, and each later field holds one group's sizes. None of
        /// them reads another, so changing widths.COMMON.DATE does not alter any size in PRDT or
        /// the other groups.
        /// </summary>
        public CommonWidthInfo COMMON;
        public PrdtWidthInfo PRDT;
        public SalmWidthInfo SALM;
        public AccnWidthInfo ACCN;
        /// <summary>
        /// These public fields carry no logic, so readers and writers reach the nested struct
        /// directly. Replacing one, as in widths.WH = new WhWidthInfo(), resets both WH sizes to 0
        /// while every other group keeps its values.
        /// </summary>
        public WhWidthInfo WH;
        public DeptWidthInfo DEPT;
        public CustWidthInfo CUST;
        public BilSpcWidthInfo BIL_SPC;
        public PswdWidthInfo PSWD;
        public BaccWidthInfo BACC;
        public BatNoWidthInfo BAT_NO;
        public IndxWidthInfo INDX;
        public AreaWidthInfo AREA;
        public InvNoWidthInfo INV_NO;
        /// <summary>
        /// These field names are what binary serialization records for the outer struct. Renaming
        /// CUR_ID or any sibling changes the stored member names, just as renaming a private
        /// backing field would.
        /// </summary>
        public CurIdWidthInfo CUR_ID;
        /// <summary>
        /// 单据表格栏位常用信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct CommonWidthInfo
        {
            /// <summary>
            /// Each nested property reads and writes only its own private int. Nothing clamps or
            /// rounds, so a width of 0 or a negative number set here is returned exactly as given.
            /// </summary>
            private int m_bil_no;
            /// <summary>
            /// 单号栏位宽度
            /// </summary>
            public int BIL_NO
            {
                get
                {
                    return this.m_bil_no;
                }
                set
                {
                    this.m_bil_no = value;
                }
            }
            /// <summary>
            /// UP and QTY are independent widths. Widening the price column does not widen the
            /// quantity column, since each property touches only its own field.
            /// </summary>
            private int m_up;
            /// <summary>
            /// 单价栏位宽度
            /// </summary>
            public int UP
            {
                get
                {
                    return this.m_up;
                }
                set
                {
                    this.m_up = value;
                }
            }
            private int m_qty;
            /// <summary>
            /// 数量栏位宽度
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
            /// 金额栏位宽度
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
            private int m_amtn;
            /// <summary>
            /// 本位币金额栏位宽度
            /// </summary>
            public int AMTN
            {
                get
                {
                    return this.m_amtn;
                }
                set
                {
                    this.m_amtn = value;
                }
            }
            /// <summary>
            /// AMT_LONG and AMTN_LONG are stored apart from AMT and AMTN, and setting one pair
            /// never updates the other. A caller who needs all four in step must assign all four.
            /// </summary>
            private int m_amt_long;
            /// <summary>
            /// 金额栏位长度
            /// </summary>
            public int AMT_LONG
            {
                get
                {
                    return this.m_amt_long;
                }
                set
                {
                    this.m_amt_long = value;
                }
            }
            private int m_amtn_long;
            /// <summary>
            /// 本位币金额栏位长度
            /// </summary>
            public int AMTN_LONG
            {
                get
                {
                    return this.m_amtn_long;
                }
                set
                {
                    this.m_amtn_long = value;
                }
            }
            /// <summary>
            /// TAX and TAX_RTO are two ints in the same struct. Resetting COMMON with new
            /// CommonWidthInfo() sets both, along with the other fourteen members, back to 0.
            /// </summary>
            private int m_tax;
            /// <summary>
            /// 税额栏位宽度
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
            private int m_tax_rto;
            /// <summary>
            /// 税率栏位宽度
            /// </summary>
            public int TAX_RTO
            {
                get
                {
                    return this.m_tax_rto;
                }
                set
                {
                    this.m_tax_rto = value;
                }
            }
            /// <summary>
            /// REM is an int like the numeric widths, so a remark size set to 200 is returned as
            /// 200; no upper bound is applied.
            /// </summary>
            private int m_rem;
            /// <summary>
            /// 备注栏位宽度
            /// </summary>
            public int REM
            {
                get
                {
                    return this.m_rem;
                }
                set
                {
                    this.m_rem = value;
                }
            }
            /// <summary>
            /// Normal and Long are ordinary ints like the rest. The capitalised Long does not clash
            /// with the lower-case C# keyword long, so code that refers to it needs no @ prefix.
            /// </summary>
            private int m_normal;
            /// <summary>
            /// 单位栏位
            /// </summary>
            public int Normal
            {
                get
                {
                    return this.m_normal;
                }
                set
                {
                    this.m_normal = value;
                }
            }
            private int m_long;
            /// <summary>
            /// 原币单位栏位/长度
            /// </summary>
            public int Long
            {
                get
                {
                    return this.m_long;
                }
                set
                {
                    this.m_long = value;
                }
            }

            /// <summary>
            /// DIS_CNT is reachable only as widths.COMMON.DIS_CNT. No group below has a member of
            /// that name, so the discount size is kept in one place only.
            /// </summary>
            private int m_dis_cnt;
            /// <summary>
            /// 折扣栏位
            /// </summary>
            public int DIS_CNT
            {
                get
                {
                    return this.m_dis_cnt;
                }
                set
                {
                    this.m_dis_cnt = value;
                }
            }

            /// <summary>
            /// DATE and DATETIME are separate sizes with no relation enforced between them. A
            /// caller may give the date column a larger width than the date-time column.
            /// </summary>
            private int m_date;
            /// <summary>
            /// 日期栏位
            /// </summary>
            public int DATE
            {
                get
                {
                    return this.m_date;
                }
                set
                {
                    this.m_date = value;
                }
            }
            private int m_datetime;
            /// <summary>
            /// 日期时间栏位
            /// </summary>
            public int DATETIME
            {
                get
                {
                    return this.m_datetime;
                }
                set
                {
                    this.m_datetime = value;
                }
            }
            /// <summary>
            /// EXC_RTO, like TAX_RTO, holds only an int size and no ratio value itself. Both
            /// default to 0 along with the other fifteen members of COMMON.
            /// </summary>
            private int m_exc_rto;
            /// <summary>
            /// 汇率
            /// </summary>
            public int EXC_RTO
            {
                get
                {
                    return this.m_exc_rto;
                }
                set
                {
                    this.m_exc_rto = value;
                }
            }
        }
        /// <summary>
        /// 品号表格栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct PrdtWidthInfo
        {
            /// <summary>
            /// PrdtWidthInfo holds six sizes. Because it is a struct, copying widths.PRDT into a
            /// local and changing that local's NAME leaves widths.PRDT.NAME as it was until the
            /// local is assigned back.
            /// </summary>
            private int m_prd_no;
            /// <summary>
            /// 品号栏位宽度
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
            private int m_name;
            /// <summary>
            /// 品名栏位宽度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
            private int m_snm;
            /// <summary>
            /// 简称栏位宽度
            /// </summary>
            public int SNM
            {
                get
                {
                    return this.m_snm;
                }
                set
                {
                    this.m_snm = value;
                }
            }
            private int m_name_eng;
            /// <summary>
            /// 英文名栏位宽度
            /// </summary>
            public int NAME_ENG
            {
                get
                {
                    return this.m_name_eng;
                }
                set
                {
                    this.m_name_eng = value;
                }
            }
            private int m_spc;
            /// <summary>
            /// 规格栏位宽度
            /// </summary>
            public int SPC
            {
                get
                {
                    return this.m_spc;
                }
                set
                {
                    this.m_spc = value;
                }
            }
            /// <summary>
            /// PRD_MARK is the last of the six product sizes. Adding a member to this struct also
            /// changes what the outer struct serializes, since the nested struct is stored inside
            /// the PRDT field.
            /// </summary>
            private int m_prd_mark;
            /// <summary>
            /// 备注
            /// </summary>
            public int PRD_MARK
            {
                get
                {
                    return this.m_prd_mark;
                }
                set
                {
                    this.m_prd_mark = value;
                }
            }
        }
        /// <summary>
        /// 客户表格栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct SalmWidthInfo
        {
            /// <summary>
            /// SalmWidthInfo and the two-member structs after it, such as AccnWidthInfo,
            /// WhWidthInfo and DeptWidthInfo, share the same code-plus-name pair of ints but are
            /// distinct types. One cannot be assigned to another without copying the two sizes by
            /// hand.
            /// </summary>
            private int m_sal_no;
            /// <summary>
            /// 客户栏位宽度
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
            /// <summary>
            /// NAME keeps its own storage apart from SAL_NO, so the code column and the name column
            /// sizes are set independently.
            /// </summary>
            private int m_name;
            /// <summary>
            /// 客户栏位宽度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
        /// <summary>
        /// 科目表格栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct AccnWidthInfo
        {
            /// <summary>
            /// ACC_NO here is a column size kept apart from CodingLengthInfo.SysLength.ACC_NO.
            /// Neither type reads the other, so a change to one does not reach the other.
            /// </summary>
            private int m_acc_no;
            /// <summary>
            /// 科目栏位宽度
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
            private int m_name;
            /// <summary>
            /// 名称栏位宽度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
        /// <summary>
        /// 仓库表格栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct WhWidthInfo
        {
            /// <summary>
            /// WH_NO here is likewise separate from the WH_NO members of SysLength and
            /// ReportLength, and setting any one of the three leaves the other two unchanged.
            /// </summary>
            private int m_wh_no;
            /// <summary>
            /// 仓库栏位宽度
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
            private int m_name;
            /// <summary>
            /// 仓库名称栏位宽度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
        /// <summary>
        /// 部门表格栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct DeptWidthInfo
        {
            private int m_dep_no;
            /// <summary>
            /// 部号栏位宽度
            /// </summary>
            public int DEP_NO
            {
                get
                {
                    return this.m_dep_no;
                }
                set
                {
                    this.m_dep_no = value;
                }
            }
            private int m_name;
            /// <summary>
            /// 部名栏位宽度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
        /// <summary>
        /// 员工表格栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct CustWidthInfo
        {
            /// <summary>
            /// CustWidthInfo is the one code-and-name group with a third size, SNM. Code that
            /// copies one group's sizes into another must handle this extra member.
            /// </summary>
            private int m_cus_no;
            /// <summary>
            /// 员工栏位宽度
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
            private int m_name;
            /// <summary>
            /// 员工名称栏位宽度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
            private int m_snm;
            /// <summary>
            /// 员工简称栏位宽度
            /// </summary>
            public int SNM
            {
                get
                {
                    return this.m_snm;
                }
                set
                {
                    this.m_snm = value;
                }
            }
        }
        /// <summary>
        /// 账务处理其它描述信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct BilSpcWidthInfo
        {
            /// <summary>
            /// SPC_NO and NAME live in the BIL_SPC field and never depend on the values in COMMON;
            /// each is written only through its own setter.
            /// </summary>
            private int m_spc_no;
            /// <summary>
            /// 编号栏位宽度
            /// </summary>
            public int SPC_NO
            {
                get
                {
                    return this.m_spc_no;
                }
                set
                {
                    this.m_spc_no = value;
                }
            }
            private int m_name;
            /// <summary>
            /// 名称栏位宽度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
        /// <summary>
        /// 人员自动编码信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct PswdWidthInfo
        {
            /// <summary>
            /// USR and NAME both default to 0. Since PSWD is a public field of the outer struct,
            /// widths.PSWD.USR = 80 on a local variable sets the size in place.
            /// </summary>
            private int m_usr;
            /// <summary>
            /// 人员账号栏位宽度
            /// </summary>
            public int USR
            {
                get
                {
                    return this.m_usr;
                }
                set
                {
                    this.m_usr = value;
                }
            }
            private int m_name;
            /// <summary>
            /// 名称栏位宽度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
        /// <summary>
        /// 帐本账号栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct BaccWidthInfo
        {
            /// <summary>
            /// m_bacc_no and m_name are the only state in BaccWidthInfo, so two BACC values compare
            /// equal under ValueType.Equals exactly when both sizes match.
            /// </summary>
            private int m_bacc_no;
            /// <summary>
            /// 帐本账号栏位宽度
            /// </summary>
            public int BACC_NO
            {
                get
                {
                    return this.m_bacc_no;
                }
                set
                {
                    this.m_bacc_no = value;
                }
            }
            private int m_name;
            /// <summary>
            /// 帐本账号名称栏位宽度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
        /// <summary>
        /// 批号栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct BatNoWidthInfo
        {
            /// <summary>
            /// The backing field keeps the upper-case name m_BAT_NO. Binary serialization records
            /// that exact spelling, so changing it to m_bat_no alters the stored member name.
            /// </summary>
            private int m_BAT_NO;
            /// <summary>
            /// 批号长度
            /// </summary>
            public int BAT_NO
            {
                get
                {
                    return this.m_BAT_NO;
                }
                set
                {
                    this.m_BAT_NO = value;
                }
            }
            private int m_name;
            /// <summary>
            /// 名称栏位长度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
        /// <summary>
        /// 指标栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct IndxWidthInfo
        {
            /// <summary>
            /// IndxWidthInfo is stored in the INDX field, and replacing that whole field with
            /// another IndxWidthInfo copies both of its sizes in one assignment.
            /// </summary>
            private int m_idx_no;
            /// <summary>
            /// 指标长度
            /// </summary>
            public int IDX_NO
            {
                get
                {
                    return this.m_idx_no;
                }
                set
                {
                    this.m_idx_no = value;
                }
            }
            private int m_name;
            /// <summary>
            /// 名称栏位名称
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
        /// <summary>
        /// 地区栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct AreaWidthInfo
        {
            /// <summary>
            /// ARE_NO follows the same pattern as the other groups: a private int read and written
            /// only through its property. The setter is therefore the single point where every
            /// change to this size passes.
            /// </summary>
            private int m_are_no;
            /// <summary>
            /// 地区长度
            /// </summary>
            public int ARE_NO
            {
                get
                {
                    return this.m_are_no;
                }
                set
                {
                    this.m_are_no = value;
                }
            }
            private int m_name;
            /// <summary>
            /// 名称栏位长度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
        /// <summary>
        /// 发票栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct InvNoWidthInfo
        {
            /// <summary>
            /// InvNoWidthInfo carries a single size with no NAME partner. Assigning widths.INV_NO =
            /// default(InvNoWidthInfo) sets that one size back to 0.
            /// </summary>
            private int m_inv_no;
            /// <summary>
            /// 发票号码长度
            /// </summary>
            public int INV_NO
            {
                get
                {
                    return this.m_inv_no;
                }
                set
                {
                    this.m_inv_no = value;
                }
            }
        }
        /// <summary>
        /// 币别栏位信息
        /// </summary>
        [System.SerializableAttribute()]
        public struct CurIdWidthInfo
        {
            /// <summary>
            /// The CurIdWidthInfo member is also named CUR_ID, so widths.CUR_ID.CUR_ID reads the
            /// code size and widths.CUR_ID.NAME reads the name size.
            /// </summary>
            private int m_cur_id;
            /// <summary>
            /// 币别长度
            /// </summary>
            public int CUR_ID
            {
                get
                {
                    return this.m_cur_id;
                }
                set
                {
                    this.m_cur_id = value;
                }
            }
            /// <summary>
            /// Like every member in this file, NAME defaults to 0 and is returned exactly as last
            /// set. The struct keeps no record of whether it was ever assigned.
            /// </summary>
            private int m_name;
            /// <summary>
            /// 名称栏位长度
            /// </summary>
            public int NAME
            {
                get
                {
                    return this.m_name;
                }
                set
                {
                    this.m_name = value;
                }
            }
        }
    }
}
