/*
 * Carries a company's settings, identity details and option switches as one serializable struct of
 * private fields behind get/set properties that store and return values unchanged. Most switches
 * are strings; a few counts and modes are int or short, one switch is a bool and one start date is
 * a DateTime. An unset member therefore reads as null, 0, false or DateTime.MinValue according to
 * its type. As a struct it is copied whole on every assignment or by-value call, so a change made
 * on a copy does not reach the original until that copy is assigned back.
 */
using System;

namespace Priratec.Common.CommonVar
{
    /// <summary>
    /// 公司信息类
    /// </summary>
    [System.SerializableAttribute()]
    public struct CompanyInfo
    {
        /// <summary>
        /// The backing field name m_sin_group_poi_amt differs from the property name POI_AMT_GROUP.
        /// Binary serialization records field names, so serialized data carries
        /// m_sin_group_poi_amt, and the same holds for the two short fields after it.
        /// </summary>
        private short m_sin_group_poi_amt;
        /// <summary>
        /// 期末成本计量金额小数位
        /// </summary>
        public short POI_AMT_GROUP
        {
            get
            {
                return this.m_sin_group_poi_amt;
            }
            // These decimal-place settings are short, so assigning an int needs an explicit cast.
            // In an unchecked context (short)40000 wraps to -25536, because 40000 - 65536 =
            // -25536, and no setter here checks the sign.
            set
            {
                this.m_sin_group_poi_amt = value;
            }
        }
        /// <summary>
        /// POI_WBA_GROUP and POI_AMT_GROUP are separate shorts, and neither is derived from the
        /// other, so each precision must be set on its own.
        /// </summary>
        private short m_sin_group_poi_wba;
        /// <summary>
        /// 金额小数位
        /// </summary>
        public short POI_WBA_GROUP
        {
            get
            {
                return this.m_sin_group_poi_wba;
            }
            set
            {
                this.m_sin_group_poi_wba = value;
            }
        }
        /// <summary>
        /// POI_QTY_GROUP, like the other two, is 0 on a new instance. A reader cannot tell that
        /// apart from an explicit setting of 0 decimal places.
        /// </summary>
        private short m_sin_group_poi_qty;
        /// <summary>
        /// 数量小数位
        /// </summary>
        public short POI_QTY_GROUP
        {
            get
            {
                return this.m_sin_group_poi_qty;
            }
            set
            {
                this.m_sin_group_poi_qty = value;
            }
        }
        private string m_group_db_id;
        /// <summary>
        /// 集团镜像库,4.3.3.5版修改为错误发生地点
        /// </summary>
        public string GROUP_DB_ID
        {
            get
            {
                return this.m_group_db_id;
            }
            set
            {
                this.m_group_db_id = value;
            }
        }
        /// <summary>
        /// ACC_MD1 and ACC_MD1_GROUP, like ACC_MD2 and ACC_MD2_GROUP, are separate fields. Setting
        /// the company-level mode leaves the group-level one as it was, so both must be written
        /// when they are meant to agree.
        /// </summary>
        private string m_acc_md1;
        /// <summary>
        /// 科目模式一
        /// </summary>
        public string ACC_MD1
        {
            get
            {
                return this.m_acc_md1;
            }
            set
            {
                this.m_acc_md1 = value;
            }
        }
        private string m_acc_md2;
        /// <summary>
        /// 科目模式二
        /// </summary>
        public string ACC_MD2
        {
            get
            {
                return this.m_acc_md2;
            }
            set
            {
                this.m_acc_md2 = value;
            }
        }
        private string m_acc_md1_group;
        /// <summary>
        /// 科目模式一
        /// </summary>
        public string ACC_MD1_GROUP
        {
            get
            {
                return this.m_acc_md1_group;
            }
            set
            {
                this.m_acc_md1_group = value;
            }
        }
        private string m_acc_md2_group;
        /// <summary>
        /// 科目模式二
        /// </summary>
        public string ACC_MD2_GROUP
        {
            get
            {
                return this.m_acc_md2_group;
            }
            set
            {
                this.m_acc_md2_group = value;
            }
        }
        /// <summary>
        /// UP_KND is a free string, and nothing here ties it to ACC_MD1 or ACC_MD2. Any value can
        /// be stored, whether or not it names one of those modes.
        /// </summary>
        private string m_up_knd;
        /// <summary>
        /// 更新时采用的科目模式
        /// </summary>
        public string UP_KND
        {
            get
            {
                return this.m_up_knd;
            }
            set
            {
                this.m_up_knd = value;
            }
        }
        private string m_nsr_code;
        /// <summary>
        /// 公司纳税人代码
        /// </summary>
        public string NSR_CODE
        {
            get
            {
                return this.m_nsr_code;
            }
            set
            {
                this.m_nsr_code = value;
            }
        }
        private string m_kh_bank;
        /// <summary>
        /// 银行账号
        /// </summary>
        public string KH_BANK
        {
            get
            {
                return this.m_kh_bank;
            }
            set
            {
                this.m_kh_bank = value;
            }
        }
        private string m_id_code;
        /// <summary>
        /// 公司身份证/护照号
        /// </summary>
        public string ID_CODE
        {
            get
            {
                return this.m_id_code;
            }
            set
            {
                this.m_id_code = value;
            }
        }
        private string m_isict;
        /// <summary>
        /// 增强型/标准型
        /// </summary>
        public string ISICT
        {
            get
            {
                return this.m_isict;
            }
            set
            {
                this.m_isict = value;
            }
        }
        /// <summary>
        /// TIM_TAX, TAX_NO and NSR_CODE are three independent strings, and setting one updates no
        /// other. A caller that keeps the same number in several of them must assign each.
        /// </summary>
        private string m_tim_tax;
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string TIM_TAX
        {
            get
            {
                return this.m_tim_tax;
            }
            set
            {
                this.m_tim_tax = value;
            }
        }
        private string m_ARE_TAX;
        /// <summary>
        /// 是否营业税纳税人
        /// </summary>
        public string ARE_TAX
        {
            get
            {
                return this.m_ARE_TAX;
            }
            set
            {
                this.m_ARE_TAX = value;
            }
        }
        /// <summary>
        /// KND_NO and UNI_NO are free-form strings; no format or length is enforced by their
        /// setters.
        /// </summary>
        private string m_knd_no;
        /// <summary>
        /// 工商登记号
        /// </summary>
        public string KND_NO
        {
            get
            {
                return this.m_knd_no;
            }
            set
            {
                this.m_knd_no = value;
            }
        }
        private string m_bos_adr;
        /// <summary>
        /// 居住地址
        /// </summary>
        public string BOS_ADR
        {
            get
            {
                return this.m_bos_adr;
            }
            set
            {
                this.m_bos_adr = value;
            }
        }
        /// <summary>
        /// BOS_ZIP and CMP_ZIP are held as strings, so a postal code with leading zeros keeps them,
        /// which an int field would drop.
        /// </summary>
        private string m_bos_zip;
        /// <summary>
        /// 邮编
        /// </summary>
        public string BOS_ZIP
        {
            get
            {
                return this.m_bos_zip;
            }
            set
            {
                this.m_bos_zip = value;
            }
        }
        /// <summary>
        /// BOS_ADR, RUN_ADR and CMP_ADR are each paired with their own zip field. Assigning an
        /// address never touches its zip, so the pair can drift apart if only one of them is
        /// written.
        /// </summary>
        private string m_run_adr;
        /// <summary>
        /// 公司实际运营地址
        /// </summary>
        public string RUN_ADR
        {
            get
            {
                return this.m_run_adr;
            }
            set
            {
                this.m_run_adr = value;
            }
        }
        private string m_run_zip;
        /// <summary>
        /// 公司实际运营邮编
        /// </summary>
        public string RUN_ZIP
        {
            get
            {
                return this.m_run_zip;
            }
            set
            {
                this.m_run_zip = value;
            }
        }
        /// <summary>
        /// ADR_ENG and NAME_ENG are stored apart from CMP_ADR and NAME. No property fills the
        /// English value from the other one, so each must be assigned.
        /// </summary>
        private string m_adr_eng;
        /// <summary>
        /// 英文地址
        /// </summary>
        public string ADR_ENG
        {
            get
            {
                return this.m_adr_eng;
            }
            set
            {
                this.m_adr_eng = value;
            }
        }
        private string m_cmp_adr;
        /// <summary>
        /// 公司地址
        /// </summary>
        public string CMP_ADR
        {
            get
            {
                return this.m_cmp_adr;
            }
            set
            {
                this.m_cmp_adr = value;
            }
        }
        private string m_cmp_zip;
        /// <summary>
        /// 邮编
        /// </summary>
        public string CMP_ZIP
        {
            get
            {
                return this.m_cmp_zip;
            }
            set
            {
                this.m_cmp_zip = value;
            }
        }
        /// <summary>
        /// FAX1, FAX2, TEL1 and TEL2 are four independent strings, each null until set. Code that
        /// joins them for display must allow for any of them being null.
        /// </summary>
        private string m_fax2;
        /// <summary>
        /// 传真机
        /// </summary>
        public string FAX2
        {
            get
            {
                return this.m_fax2;
            }
            set
            {
                this.m_fax2 = value;
            }
        }
        private string m_fax1;
        /// <summary>
        /// 传真机
        /// </summary>
        public string FAX1
        {
            get
            {
                return this.m_fax1;
            }
            set
            {
                this.m_fax1 = value;
            }
        }
        private string m_tel2;
        /// <summary>
        /// 电话
        /// </summary>
        public string TEL2
        {
            get
            {
                return this.m_tel2;
            }
            set
            {
                this.m_tel2 = value;
            }
        }
        private string m_tel1;
        /// <summary>
        /// 电话
        /// </summary>
        public string TEL1
        {
            get
            {
                return this.m_tel1;
            }
            set
            {
                this.m_tel1 = value;
            }
        }
        private string m_BOS_ID;
        /// <summary>
        /// 负责人身份证
        /// </summary>
        public string BOS_ID
        {
            get
            {
                return this.m_BOS_ID;
            }
            set
            {
                this.m_BOS_ID = value;
            }
        }
        private string m_BOS_NAME;
        /// <summary>
        /// 负责人
        /// </summary>
        public string BOS_NAME
        {
            get
            {
                return this.m_BOS_NAME;
            }
            set
            {
                this.m_BOS_NAME = value;
            }
        }
        private string m_tax_no;
        /// <summary>
        /// 税号
        /// </summary>
        public string TAX_NO
        {
            get
            {
                return this.m_tax_no;
            }
            set
            {
                this.m_tax_no = value;
            }
        }
        private string m_uni_no;
        /// <summary>
        /// 事业单位登记证号
        /// </summary>
        public string UNI_NO
        {
            get
            {
                return this.m_uni_no;
            }
            set
            {
                this.m_uni_no = value;
            }
        }
        private string m_chk_inv_no;
        /// <summary>
        /// 发票检查密码
        /// </summary>
        public string CHK_INV_NO
        {
            get
            {
                return this.m_chk_inv_no;
            }
            set
            {
                this.m_chk_inv_no = value;
            }
        }
        private string m_sub_id;
        /// <summary>
        /// 总号
        /// </summary>
        public string SUB_ID
        {
            get
            {
                return this.m_sub_id;
            }
            set
            {
                this.m_sub_id = value;
            }
        }
        /// <summary>
        /// With this many fields, every by-value pass copies each field; for strings only the
        /// reference is copied, not the characters. Passing with ref avoids the copy and lets the
        /// callee change the caller's instance.
        /// </summary>
        private string m_name_eng;
        /// <summary>
        /// 英文名称
        /// </summary>
        public string NAME_ENG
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
        private string m_name;
        /// <summary>
        /// 公司名称
        /// </summary>
        public string NAME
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
        /// <summary>
        /// DEP is a string, so a department number such as 001 keeps its leading zeros and compares
        /// as text: 001 and 1 are different values.
        /// </summary>
        private string m_dep;
        /// <summary>
        /// 公司部号
        /// </summary>
        public string DEP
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
        /// <summary>
        /// COMPNO is stored with no formatting on set, so leading zeros and surrounding spaces are
        /// kept exactly as assigned and take part in any string comparison.
        /// </summary>
        private string m_compno;
        /// <summary>
        /// 公司号
        /// </summary>
        public string COMPNO
        {
            get
            {
                return this.m_compno;
            }
            set
            {
                this.m_compno = value;
            }
        }
        /// <summary>
        /// MNY_ID, LOC_CUR and CUR_ID_IFRS each hold their own currency string, and no property
        /// derives one from another. Changing LOC_CUR leaves the other two untouched.
        /// </summary>
        private string m_mny_id;
        /// <summary>
        /// 外币代号
        /// </summary>
        public string MNY_ID
        {
            get
            {
                return this.m_mny_id;
            }
            set
            {
                this.m_mny_id = value;
            }
        }
        /// <summary>
        /// Like most switches in this struct, CHK_PC is a string rather than a bool. It can hold
        /// any text and is null on a default instance, so calling a string method such as Trim on
        /// it before it is set throws NullReferenceException.
        /// </summary>
        private string m_chk_pc;
        /// <summary>
        /// 是否需要自动进行版本检查
        /// </summary>
        public string CHK_PC
        {
            get
            {
                return this.m_chk_pc;
            }
            set
            {
                this.m_chk_pc = value;
            }
        }
        /// <summary>
        /// CHK_TW keeps case and spaces exactly as assigned. string.Equals without a comparison
        /// option treats values that differ only in case as different.
        /// </summary>
        private string m_chk_tw;
        /// <summary>
        /// 台币是否转人民币
        /// </summary>
        public string CHK_TW
        {
            get
            {
                return this.m_chk_tw;
            }
            set
            {
                this.m_chk_tw = value;
            }
        }
        private string m_chk_batacc;
        /// <summary>
        /// 批号账号 
        /// </summary>
        public string CHK_BATACC
        {
            get
            {
                return this.m_chk_batacc;
            }
            set
            {
                this.m_chk_batacc = value;
            }
        }
        private string m_chk_biltype;
        /// <summary>
        /// 是否使用单别,各模块为'95864'
        /// </summary>
        public string CHK_BILTYPE
        {
            get
            {
                return this.m_chk_biltype;
            }
            set
            {
                this.m_chk_biltype = value;
            }
        }
        /// <summary>
        /// The field m_BarCodeUnShow sits behind the property BARCODEUNSH. Serialized data and
        /// reflection over fields see the field name, while callers see the property name.
        /// </summary>
        private string m_BarCodeUnShow;
        /// <summary>
        /// 不显示条码后台无此字段
        /// </summary>
        public string BARCODEUNSH
        {
            get
            {
                return this.m_BarCodeUnShow;
            }
            set
            {
                this.m_BarCodeUnShow = value;
            }
        }
        private string m_chk_BarCode_MU;
        /// <summary>
        /// 拆分到1件
        /// </summary>
        public string CHK_BARCODE_MU
        {
            get
            {
                return this.m_chk_BarCode_MU;
            }
            set
            {
                this.m_chk_BarCode_MU = value;
            }
        }
        /// <summary>
        /// CHKPRD_BARCODE, CHK_BARCODE_MU and BARCODEUNSH are three independent barcode switches,
        /// and none of their setters reads or changes the others.
        /// </summary>
        private string m_chkprd_barcode;
        /// <summary>
        /// 是否需要条码管理
        /// </summary>
        public string CHKPRD_BARCODE
        {
            get
            {
                return this.m_chkprd_barcode;
            }
            set
            {
                this.m_chkprd_barcode = value;
            }
        }
        /// <summary>
        /// PRDUSEBAT_NO is backed by m_prduse_batNo and BAT_CST by m_bat_cst. The two are
        /// independent, so a batch setting stored in one is not mirrored into the other.
        /// </summary>
        private string m_prduse_batNo;
        /// <summary>
        /// 是否需要批号
        /// </summary>
        public string PRDUSEBAT_NO
        {
            get
            {
                return this.m_prduse_batNo;
            }
            set
            {
                this.m_prduse_batNo = value;
            }
        }
        /// <summary>
        /// CHKQTY_KC, OUTSTOCK_BIL, CHKKCBYRK_DD and CHKKCBYDEP are separate stock switches, and no
        /// setter here reads another. Any combination of them is whatever callers assign.
        /// </summary>
        private string m_chkqty_kc;
        /// <summary>
        /// 仓库是否允许负数
        /// </summary>
        public string CHKQTY_KC
        {
            get
            {
                return this.m_chkqty_kc;
            }
            set
            {
                this.m_chkqty_kc = value;
            }
        }
        /// <summary>
        /// OUTSTOCK_BIL is backed by m_out_stock_bil, and that field spelling, not the property
        /// name, is what binary serialization stores.
        /// </summary>
        private string m_out_stock_bil;
        /// <summary>
        /// 出货单没有过账前库存是否可以为负
        /// </summary>
        public string OUTSTOCK_BIL
        {
            get
            {
                return this.m_out_stock_bil;
            }
            set
            {
                this.m_out_stock_bil = value;
            }
        }
        private string m_chkkcbyrk_dd;
        /// <summary>
        /// 库存是否只算入库到出库
        /// </summary>
        public string CHKKCBYRK_DD
        {
            get
            {
                return this.m_chkkcbyrk_dd;
            }
            set
            {
                this.m_chkkcbyrk_dd = value;
            }
        }
        private string m_chkkcbydep;
        /// <summary>
        /// 库存是否需依部门区分
        /// </summary>
        public string CHKKCBYDEP
        {
            get
            {
                return this.m_chkkcbydep;
            }
            set
            {
                this.m_chkkcbydep = value;
            }
        }
        private string m_InvalidWH_IC;
        /// <summary>
        /// 是否启用失效仓库
        /// </summary>
        public string INVALIDWH_IC
        {
            get
            {
                return this.m_InvalidWH_IC;
            }
            set
            {
                this.m_InvalidWH_IC = value;
            }
        }
        /// <summary>
        /// NEWVERSION is backed by m_new_version and CHK_PC by m_chk_pc. They are separate string
        /// switches, so setting one does not enable or disable the other.
        /// </summary>
        private string m_new_version;
        /// <summary>
        /// 是否有新版本弹出提示
        /// </summary>
        public string NEWVERSION
        {
            get
            {
                return this.m_new_version;
            }
            set
            {
                this.m_new_version = value;
            }
        }
        /// <summary>
        /// IsOpenErpMall is the only bool switch in this struct. It cannot be null and reads false
        /// on a default instance, while the neighbouring string switches read null, so code that
        /// treats all switches alike must handle both types.
        /// </summary>
        private bool m_is_openERPMall;
        /// <summary>
        /// 商城开关
        /// </summary>
        public bool IsOpenErpMall
        {
            get
            {
                return this.m_is_openERPMall;
            }
            set
            {
                this.m_is_openERPMall = value;
            }
        }
        /// <summary>
        /// CHK_SPLIT is backed by m_chkisplit and CHK_PRDOFMM by m_chkprdmm. These spellings matter
        /// wherever fields are accessed by name, such as in serialization or reflection, but not to
        /// callers using the properties.
        /// </summary>
        private string m_chkisplit;
        /// <summary>
        /// 是否可以批次分割
        /// </summary>
        public string CHK_SPLIT
        {
            get
            {
                return this.m_chkisplit;
            }
            set
            {
                this.m_chkisplit = value;
            }
        }
        private string m_chkprdmm;
        /// <summary>
        /// 是否启用明细中包含订单
        /// </summary>
        public string CHK_PRDOFMM
        {
            get
            {
                return this.m_chkprdmm;
            }
            set
            {
                this.m_chkprdmm = value;
            }
        }
        /// <summary>
        /// INV_CST, CHKWH_CST, CTRL_CST and FCPCST_TYPE each keep their own string, and this struct
        /// applies no rule linking these cost settings to each other.
        /// </summary>
        private string m_inv_cst;
        /// <summary>
        /// ERP成本管理
        /// </summary>
        public string INV_CST
        {
            get
            {
                return this.m_inv_cst;
            }
            set
            {
                this.m_inv_cst = value;
            }
        }
        private string m_chkwh_cst;
        /// <summary>
        /// 成本是否提供仓库共享
        /// </summary>
        public string CHKWH_CST
        {
            get
            {
                return this.m_chkwh_cst;
            }
            set
            {
                this.m_chkwh_cst = value;
            }
        }
        /// <summary>
        /// INVALIDWH_IC and ZERO_INVALIDWHZERO are stored apart. Setting ZERO_INVALIDWHZERO does
        /// not switch INVALIDWH_IC on, so callers decide how the two combine.
        /// </summary>
        private string m_zero_invalidwhzero;
        /// <summary>
        /// 涉及封存仓库的出入库审核，是否禁止数量等于0
        /// </summary>
        public string ZERO_INVALIDWHZERO
        {
            get
            {
                return this.m_zero_invalidwhzero;
            }
            set
            {
                this.m_zero_invalidwhzero = value;
            }
        }
        private string m_bat_cst;
        /// <summary>
        /// 成本是否需批号
        /// </summary>
        public string BAT_CST
        {
            get
            {
                return this.m_bat_cst;
            }
            set
            {
                this.m_bat_cst = value;
            }
        }
        /// <summary>
        /// CHKCSTBYMARK and BAT_CST are separate strings. The field m_chkCstByMark keeps its mixed
        /// case, which is the name binary serialization records.
        /// </summary>
        private string m_chkCstByMark;
        /// <summary>
        /// 成本是否分批
        /// </summary>
        public string CHKCSTBYMARK
        {
            get
            {
                return this.m_chkCstByMark;
            }
            set
            {
                this.m_chkCstByMark = value;
            }
        }
        /// <summary>
        /// GETSTOCKDATE is held as a string, not a DateTime, so nothing here parses or validates
        /// it. Any text is stored and returned as given.
        /// </summary>
        private string m_getstockdate;
        /// <summary>
        /// 会计期间开始至此
        /// </summary>
        public string GETSTOCKDATE
        {
            get
            {
                return this.m_getstockdate;
            }
            set
            {
                this.m_getstockdate = value;
            }
        }
        private string m_curchk;
        /// <summary>
        /// 是否允许Q-理系统更改公司资料
        /// </summary>
        public string CUR_CHK
        {
            get
            {
                return this.m_curchk;
            }
            set
            {
                this.m_curchk = value;
            }
        }
        private string m_curid_ifrs;
        /// <summary>
        /// 港新版本银本位币代号
        /// </summary>
        public string CUR_ID_IFRS
        {
            get
            {
                return this.m_curid_ifrs;
            }
            set
            {
                this.m_curid_ifrs = value;
            }
        }
        private string m_loccur;
        /// <summary>
        /// 本位币
        /// </summary>
        public string LOC_CUR
        {
            get
            {
                return this.m_loccur;
            }
            set
            {
                this.m_loccur = value;
            }
        }
        /// <summary>
        /// CHK_CLS_DATE is a string switch stored apart from the dates in CloseAccountDateInfo.
        /// Neither type reads the other, so the switch and the dates are set separately.
        /// </summary>
        private string m_chk_cls_date;
        /// <summary>
        /// 是否检查关帐日期
        /// </summary>
        public string CHK_CLS_DATE
        {
            get
            {
                return this.m_chk_cls_date;
            }
            set
            {
                this.m_chk_cls_date = value;
            }
        }
        private string m_fcp_cst_type;
        /// <summary>
        /// 成本类型
        /// </summary>
        public string FCPCST_TYPE
        {
            get
            {
                return this.m_fcp_cst_type;
            }
            set
            {
                this.m_fcp_cst_type = value;
            }
        }
        /// <summary>
        /// STDDATE_MM is the one DateTime member. When unset it holds DateTime.MinValue rather than
        /// null, so code must compare against that value, or track assignment elsewhere, to know
        /// whether it was set.
        /// </summary>
        private DateTime m_stdDate_MM;
        /// <summary>
        /// 会计期间开始日
        /// </summary>
        public DateTime STDDATE_MM
        {
            get
            {
                return this.m_stdDate_MM;
            }
            set
            {
                this.m_stdDate_MM = value;
            }
        }
        private string m_ctrl_cst;
        /// <summary>
        /// ERP成本会计分批
        /// </summary>
        public string CTRL_CST
        {
            get
            {
                return this.m_ctrl_cst;
            }
            set
            {
                this.m_ctrl_cst = value;
            }
        }
        /// <summary>
        /// MLOPTION and ML_BY_MM are ints, not strings, so they default to 0 and are compared as
        /// numbers. Their setters accept any int, negatives included.
        /// </summary>
        private int m_MLOption;
        /// <summary>
        /// 启用ML系统
        /// </summary>
        public int MLOPTION
        {
            get
            {
                return this.m_MLOption;
            }
            set
            {
                this.m_MLOption = value;
            }
        }
        /// <summary>
        /// INV_ID is an int, so values outside the range 0 to 3 listed in its summary can still be
        /// stored; the setter keeps 7, say, exactly as given.
        /// </summary>
        private int m_inv_id;
        /// <summary>
        /// %支持辅助单位 0:表示不启用 1:双单位 2:变动单位 3:固定单位
        /// </summary>
        public int INV_ID
        {
            get
            {
                return this.m_inv_id;
            }
            set
            {
                this.m_inv_id = value;
            }
        }
        private string m_group_id;
        /// <summary>
        /// 门店报表上传会员卡管理
        /// </summary>
        public string GROUP_ID
        {
            get
            {
                return this.m_group_id;
            }
            set
            {
                this.m_group_id = value;
            }
        }
        /// <summary>
        /// The setter stores the reference it is given, so OTH1 keeps null and an empty string
        /// apart, and a default instance returns null. Converting null to empty, here or in a
        /// caller, would merge the two states.
        /// </summary>
        private string m_oth1;
        /// <summary>
        /// 可为外键科目是否需要比较KND与KND_CODE一致,是的话为NULL值,否则为空值
        /// </summary>
        public string OTH1
        {
            get
            {
                return this.m_oth1;
            }
            set
            {
                this.m_oth1 = value;
            }
        }
        private string m_oth2;
        /// <summary>
        /// 供应商是否需要客户ID唯一
        /// </summary>
        public string OTH2
        {
            get
            {
                return this.m_oth2;
            }
            set
            {
                this.m_oth2 = value;
            }
        }
        private string m_bomexpchkrht;
        /// <summary>
        /// 是否控制理论用量不允许超发
        /// </summary>
        public string BOMEXPCHKRHT
        {
            get
            {
                return this.m_bomexpchkrht;
            }
            set
            {
                this.m_bomexpchkrht = value;
            }
        }
        private string m_zc_num_chk;
        /// <summary>
        /// 检查资产重复
        /// </summary>
        public string ZC_NUM_CHK
        {
            get
            {
                return this.m_zc_num_chk;
            }
            set
            {
                this.m_zc_num_chk = value;
            }
        }
        private string m_VIR_ZC;
        /// <summary>
        /// 是否使用虚拟仓
        /// </summary>
        public string VIR_ZC
        {
            get
            {
                return this.m_VIR_ZC;
            }
            set
            {
                this.m_VIR_ZC = value;
            }
        }
        /// <summary>
        /// BOMEXPCHKRHT, ZC_NUM_CHK, VIR_ZC, BOM_LOCATE and GET_BOM are plain string switches, each
        /// set on its own. The struct holds no dependency between BOM_LOCATE and GET_BOM.
        /// </summary>
        private string m_BOM_LOCATE;
        /// <summary>
        /// 一阶领料时否指定工单
        /// </summary>
        public string BOM_LOCATE
        {
            get
            {
                return this.m_BOM_LOCATE;
            }
            set
            {
                this.m_BOM_LOCATE = value;
            }
        }
        private string m_GET_BOM;
        /// <summary>
        /// 一阶领料否启用当前制令单领料
        /// </summary>
        public string GET_BOM
        {
            get
            {
                return this.m_GET_BOM;
            }
            set
            {
                this.m_GET_BOM = value;
            }
        }
        /// <summary>
        /// MPGOTOPOMO and MNGOTOPO are ints while most neighbouring switches are strings, so code
        /// that tests them compares numbers rather than text.
        /// </summary>
        private int m_MPGOTOPOMO;
        /// <summary>
        /// 工单变更未审核等于已审核单据
        /// </summary>
        public int MPGOTOPOMO
        {
            get
            {
                return this.m_MPGOTOPOMO;
            }
            set
            {
                this.m_MPGOTOPOMO = value;
            }
        }
        private int m_MNGOTOPO;
        /// <summary>
        /// 订单毛需求已审核转工单生效
        /// </summary>
        public int MNGOTOPO
        {
            get
            {
                return this.m_MNGOTOPO;
            }
            set
            {
                this.m_MNGOTOPO = value;
            }
        }
        private int m_ML_BY_MM;
        /// <summary>
        /// 按照ML会计日
        /// </summary>
        public int ML_BY_MM
        {
            get
            {
                return this.m_ML_BY_MM;
            }
            set
            {
                this.m_ML_BY_MM = value;
            }
        }
        /// <summary>
        /// CHK_CST_STD and SETBY_CST_STD are separate strings, and setting one does not set the
        /// other.
        /// </summary>
        private string m_chk_cst_std;
        /// <summary>
        /// 使用按标准成本计算
        /// </summary>
        public string CHK_CST_STD
        {
            get
            {
                return this.m_chk_cst_std;
            }
            set
            {
                this.m_chk_cst_std = value;
            }
        }
        /// <summary>
        /// SETBY_CST_STD is backed by m_SetbyCstStd, and the mixed-case field spelling, not the
        /// property name, is what reflection and binary serialization see.
        /// </summary>
        private string m_SetbyCstStd;
        /// <summary>
        /// 标准成本KC_CST_STD
        /// </summary>
        public string SETBY_CST_STD
        {
            get
            {
                return this.m_SetbyCstStd;
            }
            set
            {
                this.m_SetbyCstStd = value;
            }
        }
        /// <summary>
        /// TIME_TYPE is backed by a field named m_len. Code using the property is unaffected, but
        /// serialized data and any reflection over fields see the name m_len.
        /// </summary>
        private string m_len;
        /// <summary>
        /// 单据打印时间格式
        /// </summary>
        public string TIME_TYPE
        {
            get
            {
                return this.m_len;
            }
            set
            {
                this.m_len = value;
            }
        }
        /// <summary>
        /// KCQTYQL_BIL is backed by m_cho_branch, so the same rule applies: the field name, not the
        /// property name, is what binary serialization writes and reads.
        /// </summary>
        private string m_cho_branch;
        /// <summary>
        /// 跨账套生成单据时检查库存数量是否足够
        /// </summary>
        public string KCQTYQL_BIL
        {
            get
            {
                return this.m_cho_branch;
            }
            set
            {
                this.m_cho_branch = value;
            }
        }
        /// <summary>
        /// CHKKC_QTY_SQ is a separate switch from CHKQTY_KC and KCQTYQL_BIL, and each of their
        /// setters writes only its own field.
        /// </summary>
        private string m_ChkKC_Qty_sq;
        /// <summary>
        /// 仓储管理所有模块否开启可用量检查
        /// </summary>
        public string CHKKC_QTY_SQ
        {
            get
            {
                return this.m_ChkKC_Qty_sq;
            }
            set
            {
                this.m_ChkKC_Qty_sq = value;
            }
        }
        private string m_SELTAX;
        /// <summary>
        /// 出入商仓库商品否为同一税别
        /// </summary>
        public string SELTAX
        {
            get
            {
                return this.m_SELTAX;
            }
            set
            {
                this.m_SELTAX = value;
            }
        }
        /// <summary>
        /// CHANGUPBYTAX_ID and SELTAX are separate strings, so setting SELTAX does not affect
        /// CHANGUPBYTAX_ID.
        /// </summary>
        private string m_ChanGupByTax_id;
        /// <summary>
        /// 拷贝上笔供应商时更新税别,不更新含税/未税
        /// </summary>
        public string CHANGUPBYTAX_ID
        {
            get
            {
                return this.m_ChanGupByTax_id;
            }
            set
            {
                this.m_ChanGupByTax_id = value;
            }
        }
        /// <summary>
        /// PRD_HISBYBIL_TYPE is a string, so any text is accepted, and it stays null until
        /// assigned.
        /// </summary>
        private string m_Prd_HisByBil_Type;
        /// <summary>
        /// 供应商/客户历史单价来源
        /// </summary>
        public string PRD_HISBYBIL_TYPE
        {
            get
            {
                return this.m_Prd_HisByBil_Type;
            }
            set
            {
                this.m_Prd_HisByBil_Type = value;
            }
        }
        /// <summary>
        /// USE_IFRS and ISIFRS are independent strings behind m_use_ifrs and m_isIfrs, with no
        /// derived link to each other or to CUR_ID_IFRS; assigning one leaves the others unchanged.
        /// </summary>
        private string m_use_ifrs;
        /// <summary>
        /// 启用IFRS
        /// </summary>
        public string USE_IFRS
        {
            get
            {
                return this.m_use_ifrs;
            }
            set
            {
                this.m_use_ifrs = value;
            }
        }
        private string m_isIfrs;
        /// <summary>
        /// 外网下访问内网WEBSERVICE所设置的账套
        /// </summary>
        public string ISIFRS
        {
            get
            {
                return this.m_isIfrs;
            }
            set
            {
                this.m_isIfrs = value;
            }
        }
        private string m_ZG_ID;
        /// <summary>
        /// 外网下使用内网员工
        /// </summary>
        public string ZG_ID
        {
            get
            {
                return this.m_ZG_ID;
            }
            set
            {
                this.m_ZG_ID = value;
            }
        }
        /// <summary>
        /// MON_AMTN_CLS and HYB_ID are independent string switches. Like the others they default to
        /// null, so an equality test against any non-null string returns false on an unset
        /// instance.
        /// </summary>
        private string m_Mon_Amtn_Cls;
        /// <summary>
        /// 使用会计期间
        /// </summary>
        public string MON_AMTN_CLS
        {
            get
            {
                return this.m_Mon_Amtn_Cls;
            }
            set
            {
                this.m_Mon_Amtn_Cls = value;
            }
        }
        private string m_Hyb_ID;
        /// <summary>
        /// 使用混合计价
        /// </summary>
        public string HYB_ID
        {
            get
            {
                return this.m_Hyb_ID;
            }
            set
            {
                this.m_Hyb_ID = value;
            }
        }
        /// <summary>
        /// FIX_DPR is backed by m_fix_drp, whose letters run in a different order from the property
        /// name, so a search for the field by the property's spelling will miss it.
        /// </summary>
        private string m_fix_drp;
        /// <summary>
        /// 折旧方式　
        /// </summary>
        public string FIX_DPR
        {
            get
            {
                return this.m_fix_drp;
            }
            set
            {
                this.m_fix_drp = value;
            }
        }
        /// <summary>
        /// ISMULTICUR_ID is backed by m_IsMultiCur; as a string switch it is null until assigned.
        /// </summary>
        private string m_IsMultiCur;
        /// <summary>
        /// ERP系统是否启用多币制
        /// </summary>
        public string ISMULTICUR_ID
        {
            get
            {
                return this.m_IsMultiCur;
            }
            set
            {
                this.m_IsMultiCur = value;
            }
        }
        /// <summary>
        /// ACC_OBJ_TYPE is a string even though its summary speaks of KND values, so it must be
        /// compared as text, and an unset instance returns null.
        /// </summary>
        private string m_Acc_obj_type;
        /// <summary>
        /// 对象类型 KND=1对象类型=会计科目先[主,副]对象;KND=0对象类型<>会计科目先[主,副]对象
        /// </summary>
        public string ACC_OBJ_TYPE
        {
            get
            {
                return this.m_Acc_obj_type;
            }
            set
            {
                this.m_Acc_obj_type = value;
            }
        }
        /// <summary>
        /// T5_FLAG closes the struct. Adding a member after it changes what binary serialization
        /// writes, and data saved earlier lacks the new field.
        /// </summary>
        private string m_T5_FLAG;
        /// <summary>
        /// 会计科目表是否需要借贷方模式
        /// </summary>
        public string T5_FLAG
        {
            get
            {
                return this.m_T5_FLAG;
            }
            set
            {
                this.m_T5_FLAG = value;
            }
        }
    }
}
