/*
 * Turns a bill type code and a bill number into a program name and a parameter string, and hands
 * both to the given CUserControl through its OutputPGM and OutputParameters properties. JumpBill
 * first drops empty numbers and turns the "BLANK" marker into an empty number. A large switch on
 * bilId then picks the program and builds the parameters, mostly as semicolon-separated KEY=VALUE
 * pairs, in some cases as a page-and-query text, a constant or the bare number. When bilNo is not
 * purely ASCII letters and digits, the finished parameter string is Base64-encoded and a fixed
 * suffix is added. Codes with no case leave the program empty, and a bilId of the form
 * "program,key" then yields a keyed query parameter instead.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Priratec.Global;
using System.Data;

using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        /// <summary>
        /// 快速跳转【快速查询在此方法中也进行了设计，与下部分代码相类似】
        /// </summary>
        /// <param name="bilId">单别编码</param>
        /// <param name="bilNo">单号</param>
        /// <param name="userControl">用户控件</param>
        public static void JumpBill(string bilId, string bilNo, CUserControl userControl)
        {
            // Every case in the switch below sets this to a non-empty name, so it stays empty only
            // for codes that reach the default case. The comma fallback after the switch relies on
            // that to recognise unknown codes.
            string pgm = "";            // 程式成名
            // Usually semicolon-separated KEY=VALUE pairs such as "BIL_NO=X01", built by plain
            // concatenation with no escaping. The Base64 step after the switch covers numbers that
            // hold characters other than letters and digits, including ';' and '='.
            string sParas = "";         // 傳遞參數


            // A null or empty number returns before either output property is written, so the
            // control keeps whatever OutputPGM and OutputParameters it already held. A caller that
            // wants a screen opened with no number passes "BLANK" instead.
            if (string.IsNullOrEmpty(bilNo)) // 空字串直接返回
            {
                return;
            }

            // "BLANK" is the only way to reach the switch with an empty number. The empty string
            // always fails the letters-and-digits regex after the switch, so such parameters are
            // always encoded: for "YT" the text "YT_NO=" is sent as "WVRfTk89ISCHGBASE64".
            if (bilNo == "BLANK")
            {
                bilNo = "";
            }

            // Matching is ordinal and case-sensitive, so "sa" reaches the default case rather than
            // the SA case. A null bilId also lands in default, because no case label is null.
            switch (bilId)
            {
                // HS and HP share the HJ keys and differ only in the constant HJ_ID, "1" here and
                // "2" for HP. bilId itself is not part of the parameters, so "HS" with "H01" gives
                // "HJ_ID=1;HJ_NO=H01".
                case "HS":      // 退货申请(三联单)\MTNHS
                    {
                        pgm = "DRPHS";
                        sParas = "HJ_ID=" + "1" + ";" + "HJ_NO=" + bilNo;

                        break;
                    }

                // Same key layout as HS, with HJ_ID fixed at "2".
                case "HP":      // 采购退回(三联单)\MTNHP
                    {
                        pgm = "DRPHP";
                        sParas = "HJ_ID=" + "2" + ";" + "HJ_NO=" + bilNo;

                        break;
                    }

                // Cases of this shape send only the number, with no ID pair. For example, "YT"
                // with "Y01" gives "YT_NO=Y01".
                case "YT":      // 营业日报银行618/SYSMngBC
                    {
                        pgm = "SYSMngBC";
                        sParas = "YT_NO=" + bilNo;
                        break;
                    }

                // SAXT opens the same program as the SA case, but it sends a BIL_NO key instead of
                // the PS_ID/PS_NO pair. The two codes therefore reach DRPSA with differently
                // shaped parameters.
                case "SAXT":    // 销售系统
                    {
                        pgm = "DRPSA";
                        sParas = "BIL_NO=" + bilNo;
                        break;
                    }

                // SKXT and CN both open MONCN. SKXT sends BIL_NO, while CN sends the RP_ML pair
                // with ID 1.
                case "SKXT":    // 应收系统
                    {
                        pgm = "MONCN";
                        sParas = "BIL_NO=" + bilNo;
                        break;
                    }

                // KPXT and LO both open INVIK. KPXT sends BIL_NO, and LO sends the LZ_ID/LZ_NO
                // pair.
                case "KPXT":    // 开票系统
                    {
                        pgm = "INVIK";
                        sParas = "BIL_NO=" + bilNo;
                        break;
                    }

                case "INVEL":   // 电子发票
                    {
                        pgm = "POSPrintEL";
                        sParas = "BIL_NO=" + bilNo;
                        break;
                    }

                // The number travels under FX_NO. The FX code itself has an unrelated case further
                // down that opens DRPJF.
                case "F1":      // 固定资产系统
                    {
                        pgm = "FIXAA";
                        sParas = "FX_NO=" + bilNo;
                        break;
                    }

                // The program name here is the code itself, "CRM_CUST", and the number is carried
                // under CUS_NO.
                case "CRM_CUST":      // CRM 客户
                    {
                        pgm = bilId;
                        sParas = "CUS_NO=" + bilNo;
                        break;
                    }
                case "AY"://项目经营计划
                    {
                        pgm = "PrjMonPlan";
                        sParas = "YDJH_NO=" + bilNo;
                        break;
                    }
                // PH and SQ both send a single number key, PH_NO to EXPARL and SQ_NO to DRPSQ.
                case "PH":      // 报价单
                    {
                        pgm = "EXPARL";
                        sParas = "PH_NO=" + bilNo;
                        break;
                    }
                // From here on, many cases echo bilId as the ID value. "OY" with "N1" gives
                // "OY_ID=OY;OY_NO=N1", so the ID always equals the code that selected the case.
                case "OY":      // 商机表头
                    {
                        pgm = "BGAP";
                        sParas = "OY_ID=" + bilId + ";OY_NO=" + bilNo;
                        break;
                    }
                // DJ, HX and HF follow the same echo pattern, each with its own key prefix (CP,
                // HX, FY).
                case "DJ":      // 优惠券
                    {
                        pgm = "COUPON";
                        sParas = "CP_ID=" + bilId + ";CP_NO=" + bilNo;
                        break;
                    }
                case "HX":      // 费用核销
                    {
                        pgm = "FYHX";
                        sParas = "HX_ID=" + bilId + ";HX_NO=" + bilNo;
                        break;
                    }
                case "HF":      // 费用申请单
                    {
                        pgm = "FYSQ";
                        sParas = "FY_ID=" + bilId + ";FY_NO=" + bilNo;
                        break;
                    }
                // BA puts a fixed Para pair that names its own program after the number:
                // "BA_NO=B1;Para=PRJBA1".
                case "BA":      // 项目申请
                    {
                        pgm = "PRJBA1";
                        sParas = "BA_NO=" + bilNo + ";Para=PRJBA1";
                        break;
                    }
                // SW and WX send the same SQ keys to different programs. Only the echoed ID ("SW"
                // or "WX") tells them apart. S9 further down reuses the SQ keys for FIXAF.
                case "SW":      // 提领申请单
                    {
                        pgm = "INVXPREQ";
                        sParas = "SQ_ID=" + bilId + ";SQ_NO=" + bilNo;
                        break;
                    }

                case "WX":      // 销售申请
                    {
                        pgm = "INVTLREQ";
                        sParas = "SQ_ID=" + bilId + ";SQ_NO=" + bilNo;
                        break;
                    }

                // FZ sends only BD_NO, with no ID pair.
                case "FZ":      // 折旧单
                    {
                        pgm = "FIXBD";
                        sParas = "BD_NO=" + bilNo;
                        break;
                    }

                case "AO":      // 销贷单
                    {
                        pgm = "DRPAO";
                        sParas = "AO_ID=" + bilId + ";AO_NO=" + bilNo;
                        break;
                    }

                // AC echoes the code into AC_ID, giving "AC_ID=AC;AC_NO=...".
                case "AC":      // 会计凭证
                    {
                        pgm = "ACCAC";
                        sParas = "AC_ID=" + bilId + ";AC_NO=" + bilNo;
                        break;
                    }
                // BM and BT both use the BB keys with the code as BB_ID. The BB case below uses BL
                // keys, not BB ones.
                case "BM":      // 现金转账单
                    {
                        pgm = "MONBM";
                        sParas = "BB_ID=" + bilId + ";BB_NO=" + bilNo;
                        break;
                    }
                // BC sends the BC pair to MONCBC.
                case "BC":      // 支票到期存入
                    {
                        pgm = "MONCBC";
                        sParas = "BC_ID=" + bilId + ";BC_NO=" + bilNo;
                        break;
                    }
                // BR sends a single BR_NO key to BARCHANGE, unlike LZ further down, which sends an
                // LZ pair to INVLZ.
                case "BR":      // 调拨单
                    {
                        pgm = "BARCHANGE";
                        sParas = "BR_NO=" + bilNo;
                        break;
                    }
                // BN and BB share the BL keys and differ only by the echoed ID. LB and LN further
                // down use the same keys.
                case "BN":      // DRPBN-领货单
                    {
                        pgm = "DRPBN";
                        sParas = "BL_ID=" + bilId + ";BL_NO=" + bilNo;
                        break;
                    }
                case "BB":      // DRPBB-拨货单
                    {
                        pgm = "DRPBB";
                        sParas = "BL_ID=" + bilId + ";BL_NO=" + bilNo;
                        break;
                    }
                // The bare number becomes the whole parameter text, with no key. RETURNDEAL
                // receives exactly what the caller gave, unless the Base64 step below encodes it.
                case "BO":      // 内单审核
                    {
                        pgm = "RETURNDEAL";
                        sParas = bilNo;
                        break;
                    }
                case "BT":      // 开出支票
                    {
                        pgm = "MONBT";
                        sParas = "BB_ID=" + bilId + ";BB_NO=" + bilNo;
                        break;
                    }
                case "BX":      // 持票背书
                    {
                        pgm = "MONBX";
                        sParas = "BX_ID=" + bilId + ";BX_NO=" + bilNo;
                        break;
                    }
                // BOM and PBOM send the same BOM_NO key to different programs.
                case "BOM":     //生产bom
                    {
                        pgm = "MRPBom";
                        sParas = "BOM_NO=" + bilNo;
                        break;
                    }
                case "PBOM":    //配物bom
                    {
                        pgm = "POSBom";
                        sParas = "BOM_NO=" + bilNo;
                        break;
                    }
                // The ID key is sent empty. For example, "M5" gives "ID=;NO=M5".
                case "CARDMEMBERFIND":    //会员编号
                    {
                        pgm = "CARDMEMBERFIND";
                        sParas = "ID=;NO=" + bilNo;
                        break;
                    }

                // CB opens ACCCB with the code as CB_ID. CF below opens MTNCB and also sends CB
                // keys, but with CB_ID fixed at "CF".
                case "CB":      // 兑现支票
                    {
                        pgm = "ACCCB";
                        sParas = "CB_ID=" + bilId + ";CB_NO=" + bilNo;

                        break;
                    }

                // CC and CF hard-code their ID values instead of echoing bilId. Since the case
                // label already fixes bilId, the result is the same as an echo.
                case "CC":      // DRPCC-卡片转换
                    {
                        pgm = "CardChange";
                        sParas = "CC_ID=CC;CC_NO=" + bilNo;
                        break;
                    }
                case "CF":      // CBBBB-现金存款
                    {
                        pgm = "MTNCB";
                        sParas = "CB_ID=CF;CB_NO=" + bilNo;
                        break;
                    }
                // CK and KB share the CK keys, so "KB" gives "CK_ID=KB;CK_NO=..." for DRPKB.
                case "CK":      // 验收入库
                    {
                        pgm = "DRPCK";
                        sParas = "CK_ID=" + bilId + ";CK_NO=" + bilNo;
                        break;
                    }
                case "CH":      // 积分兑换
                    {
                        pgm = "JFCHG";
                        sParas = "CH_ID=" + bilId + ";CH_NO=" + bilNo;
                        break;
                    }
                // CHK0 and CHK1 send the code itself as CHK_ID, for example "CHK_ID=CHK0". The R0
                // to RA and P0 to P5 groups below open the same two programs with CHK_ID "0" and
                // "1".
                case "CHK0":    // 收支票
                    {
                        pgm = "MONCA";
                        sParas = "CHK_ID=" + bilId + ";CHK_NO=" + bilNo;
                        break;
                    }
                case "CHK1":    // 付支票
                    {
                        pgm = "MONCB";
                        sParas = "CHK_ID=" + bilId + ";CHK_NO=" + bilNo;
                        break;
                    }
                // ER and EP share the EP keys and differ by the echoed ID.
                case "ER":      // 费用单据
                    {
                        pgm = "MONEXR";
                        sParas = "EP_ID=" + bilId + ";EP_NO=" + bilNo;
                        break;
                    }
                case "EP":      // 费用付款单
                    {
                        pgm = "MONEXP";
                        sParas = "EP_ID=" + bilId + ";EP_NO=" + bilNo;
                        break;
                    }
                // E1 and E2 open MONAD and MONBD, but they send the ER and EP IDs used by the ER
                // and EP cases rather than their own codes.
                case "E1":		// 电子预算单ER
                    {
                        pgm = "MONAD";
                        sParas = "EP_ID=" + "ER" + ";EP_NO=" + bilNo;
                        break;
                    }
                case "E2":		// 电子预算单EP
                    {
                        pgm = "MONBD";
                        sParas = "EP_ID=" + "EP" + ";EP_NO=" + bilNo;
                        break;
                    }
                // FA, OM, ON, FK, GW, JB and JK write their ID as a literal that equals the case
                // label.
                case "FA":      // 采购变更
                    {
                        pgm = "PRDFA";
                        sParas = "FA_ID=FA" + ";FA_NO=" + bilNo;
                        break;
                    }
                case "FH":      // 供应商业务人员调整单
                    {
                        pgm = "DRPPOAD";
                        sParas = "FH_NO=" + bilNo;
                        break;
                    }

                // FT sends only FT_NO to ACCAP.
                case "FT":      // 付款通知:
                    {
                        pgm = "ACCAP";
                        sParas = "FT_NO=" + bilNo;
                        break;
                    }
                case "OM":      // 成品入库
                    {
                        pgm = "DRPOM";
                        sParas = "OM_ID=OM" + ";OM_NO=" + bilNo;
                        break;
                    }
                case "ON":      // 完工入库
                    {
                        pgm = "DRPON";
                        sParas = "ON_ID=ON" + ";ON_NO=" + bilNo;
                        break;
                    }
                // PA sends only PA_NO, with no ID.
                case "PA":      // 请购
                    {
                        pgm = "DRPPA";
                        sParas = "PA_NO=" + bilNo;
                        break;
                    }
                case "FK":      // 费用归垫
                    {
                        pgm = "MONFK";
                        sParas = "FK_ID=FK" + ";FK_NO=" + bilNo;
                        break;
                    }
                case "GW":      //工时填报
                    {
                        pgm = "DRPGW";
                        sParas = "GW_ID=GW;GW_NO=" + bilNo;
                        break;
                    }
                // KH, KH2, QA, K1 and CASN1 store a page name with a query string as the parameter
                // text instead of KEY=VALUE pairs. KH, KH1, KH2 and CASN1 all open PACT_INDX,
                // differing only in that text.
                case "KH":      //合同编辑页面
                    {
                        pgm = "PACT_INDX";
                        sParas = "CRMPactEdit.aspx?PAC_NO=" + bilNo;
                        break;
                    }
                // KL carries the number under OPN_NO.
                case "KL":      // 结算
                    {
                        pgm = "MONCJ";
                        sParas = "OPN_NO=" + bilNo;
                        break;
                    }
                // KH1 sends a plain PAC_NO pair to the same program that KH addresses with a
                // page-and-query text.
                case "KH1":      //合同维护列表页面     
                    {
                        pgm = "PACT_INDX";
                        sParas = "PAC_NO=" + bilNo;
                        break;
                    }
                case "KH2":      //合同维护列表样式 
                    {
                        pgm = "PACT_INDX";
                        sParas = "CRMPactMng.aspx?CAS_NO=" + bilNo;
                        break;
                    }
                // IB, IC, IM and IO share the IC keys, so the echoed ID is the only thing that
                // tells them apart in the parameters.
                case "IB":      // 出租出借归还单
                    {
                        pgm = "DRPIB";
                        sParas = "IC_ID=" + bilId + ";IC_NO=" + bilNo;
                        break;
                    }
                case "IC":      // 出租出借单
                    {
                        pgm = "DRPIC";
                        sParas = "IC_ID=" + bilId + ";IC_NO=" + bilNo;
                        break;
                    }
                // IJ and XC share the IJ keys, as do XB, XE, XF, XH, XK and IQ further down.
                case "IJ":      // 本厂加工发料单
                    {
                        pgm = "DRPIJ";
                        sParas = "IJ_ID=" + bilId + ";IJ_NO=" + bilNo;
                        break;
                    }
                case "XC":      // 委外发料单
                    {
                        pgm = "DRPXC";
                        sParas = "IJ_ID=" + bilId + ";IJ_NO=" + bilNo;
                        break;
                    }
                case "IM":     // 试用出库单
                    {
                        pgm = "DRPIM";
                        sParas = "IC_ID=" + bilId + ";IC_NO=" + bilNo;
                        break;
                    }
                case "IO":      // 试用入库单
                    {
                        pgm = "DRPIO";
                        sParas = "IC_ID=" + bilId + ";IC_NO=" + bilNo;
                        break;
                    }
                case "JB":      // 加班申请
                    {
                        pgm = "JB_APPLY";
                        sParas = "JB_ID=JB" + ";JB_NO=" + bilNo;
                        break;
                    }
                // JD sends only JD_NO to LEAVE_LIST.
                case "JD":		// 批量请假单
                    {
                        pgm = "LEAVE_LIST";
                        sParas = "JD_NO=" + bilNo;
                        break;
                    }
                case "JF":      // 扣薪单
                    {
                        pgm = "DRPJF";
                        sParas = "JF_NO=" + bilNo;
                        break;
                    }
                case "JK":      // 借款单
                    {
                        pgm = "MONJK";
                        sParas = "JK_ID=JK" + ";JK_NO=" + bilNo;
                        break;
                    }
                case "JS":      // 结汇
                    {
                        pgm = "MONJS";
                        sParas = "JS_NO=" + bilNo;
                        break;
                    }
                case "MA":      // 模具管理 新增
                    {
                        pgm = "MTNMa";
                        sParas = "MA_ID=" + bilId + ";MA_NO=" + bilNo;
                        break;
                    }
                // MA1 rewrites bilId to "MA" before building the parameters, so "MA1" with "M9"
                // gives "MA_ID=MA;MA_NO=M9" for MTNMa1. bilId is a local parameter, so the
                // caller's string is unchanged.
                case "MA1":
                    {
                        bilId = "MA";
                        pgm = "MTNMa1";
                        sParas = "MA_ID=" + bilId + ";MA_NO=" + bilNo;
                        break;
                    }
                // MC echoes the code into MC_ID for MRPAE.
                case "MC":      // 工时资料 新增
                    {
                        pgm = "MRPAE";
                        sParas = "MC_ID=" + bilId + ";MC_NO=" + bilNo;
                        break;
                    }
                case "MM":      // BOM 选配替代料性质
                    {
                        pgm = "MTNMM";
                        sParas = "MM_ID=" + bilId + ";MM_NO=" + bilNo;
                        break;
                    }
                // MO and MO1 produce identical program and parameters.
                case "MO":      // 生产管理
                    {
                        pgm = "MTNMO";
                        sParas = "MO_NO=" + bilNo;
                        break;
                    }
                case "MO1":      // 工单管理
                    {
                        pgm = "MTNMO";
                        sParas = "MO_NO=" + bilNo;
                        break;
                    }
                // OI and OT share the OT keys and differ by the echoed ID and the program.
                case "OI":		//每日委外订单
                    {
                        pgm = "MTNOI";
                        sParas = "OT_ID=" + bilId + ";OT_NO=" + bilNo;
                        break;
                    }
                case "OPP_CASE":      // 商机生成的项目
                    {
                        pgm = "OPP_CASE";
                        sParas = "CASE_NO=" + bilNo;
                        break;
                    }
                // The query key is lower case here ("qa_no"), unlike the upper-case keys
                // elsewhere.
                case "QA":      // 合同质量验据
                    {
                        pgm = "QUS_INDX";
                        sParas = "CRMQusEdit.aspx?qa_no=" + bilNo;
                        break;
                    }
                case "OT":      // 加工处理
                    {
                        pgm = "MTNOT";
                        sParas = "OT_ID=" + bilId + ";OT_NO=" + bilNo;
                        break;
                    }
                // OD and OW share the OW keys.
                case "OD":      // 委外验收
                    {
                        pgm = "MTNOD";
                        sParas = "OW_ID=" + bilId + ";OW_NO=" + bilNo;
                        break;
                    }
                case "OW":      // 委外进仓
                    {
                        pgm = "MTNOW";
                        sParas = "OW_ID=" + bilId + ";OW_NO=" + bilNo;
                        break;
                    }

                // PC, PB and PD share the PS keys with the echoed ID. The SA, SB and SD cases
                // below use the same keys.
                case "PC":      // 采购验收
                    {
                        pgm = "DRPPC";
                        sParas = "PS_ID=" + bilId + ";PS_NO=" + bilNo;
                        break;
                    }

                case "PB":      // 采购验退出
                    {
                        pgm = "DRPPB";
                        sParas = "PS_ID=" + bilId + ";PS_NO=" + bilNo;
                        break;
                    }

                case "PD":      // 赊购进仓
                    {
                        pgm = "DRPPD";
                        sParas = "PS_ID=" + bilId + ";PS_NO=" + bilNo;
                        break;
                    }
                // PI, PJ, VP and PQ share the PT keys.
                case "PI":      // 盘盈入库
                    {
                        pgm = "DRPPI";
                        sParas = "PT_ID=" + bilId + ";PT_NO=" + bilNo;
                        break;
                    }
                case "PJ":      // 盘亏
                    {
                        pgm = "DRPPJ";
                        sParas = "PT_ID=" + bilId + ";PT_NO=" + bilNo;
                        break;
                    }
                case "VP":      // 变更出仓(盘点?)
                    {
                        pgm = "DRPVP";//变更出仓
                        sParas = "PT_ID=" + bilId + ";PT_NO=" + bilNo;
                        break;
                    }
                case "PQ":      // 变更进仓
                    {
                        pgm = "DRPPQ";
                        sParas = "PT_ID=" + bilId + ";PT_NO=" + bilNo;
                        break;
                    }
                // PO and PR use the OS keys, which SO, SR and P9 also use.
                case "PO":      // 领退料
                    {
                        pgm = "DRPPO";
                        sParas = "OS_ID=" + bilId + ";OS_NO=" + bilNo;
                        break;
                    }
                case "PR":      // 生产用料
                    {
                        pgm = "DRPPR";
                        sParas = "OS_ID=" + bilId + ";OS_NO=" + bilNo;
                        break;
                    }
                // PT sends the constant RP_ID=2 to MONBA. RT and DR below use RP_ID=1, and DP uses
                // RP_ID=2.
                case "PT":      // 零用金暂支付
                    {
                        pgm = "MONBA";
                        sParas = "RP_ID=2;RP_NO=" + bilNo;
                        break;
                    }
                // QC, QB and QS share the QT keys.
                case "QC":      // 品质验收
                    {
                        pgm = "INVQC";
                        sParas = "QT_ID=" + bilId + ";QT_NO=" + bilNo;
                        break;
                    }
                case "QB":      // 销售验退
                    {
                        pgm = "DRPQB";
                        sParas = "QT_ID=" + bilId + ";QT_NO=" + bilNo;
                        break;
                    }
                case "QS":      // 采购退回
                    {
                        pgm = "DRPQS";
                        sParas = "QT_ID=" + bilId + ";QT_NO=" + bilNo;
                        break;
                    }

                // REC never uses bilNo in its parameters. A non-empty number is still needed to
                // get here, and that number alone decides whether this fixed text is
                // Base64-encoded.
                case "REC":     // 线索分派
                    {
                        pgm = "QUENRECALLOT";
                        sParas = "CRMQuenRecMngAllot.aspx?type=others";
                        break;
                    }
                // RV and RR share the RV keys and differ by the echoed ID and the program.
                case "RV":      // 应收收款
                    {
                        pgm = "MTNRcv";
                        sParas = "RV_ID=" + bilId + ";RV_NO=" + bilNo;
                        break;
                    }
                case "RR":      // 应收入帐
                    {
                        pgm = "MTNRR";
                        sParas = "RV_ID=" + bilId + ";RV_NO=" + bilNo;
                        break;
                    }
                case "RT":      // 实收收款
                    {
                        // CheckMONAAorMONAB is called with "1" and the number. Only a result equal
                        // to "T" selects MONAB, and any other result selects MONAA. The parameters
                        // are the same either way.
                        if (CheckMONAAorMONAB("1", bilNo) == "T")
                            pgm = "MONAB";
                        else
                            pgm = "MONAA";
                        sParas = "RP_ID=1;RP_NO=" + bilNo;
                        break;
                    }
                // CM and CN send the RP_ML keys, with ID 2 for MONCM and ID 1 for MONCN.
                case "CM":
                    {
                        pgm = "MONCM";
                        sParas = "RP_ML_ID=2;RP_ML_NO=" + bilNo;
                        break;
                    }
                case "CN":
                    {
                        pgm = "MONCN";
                        sParas = "RP_ML_ID=1;RP_ML_NO=" + bilNo;
                        break;
                    }
                // RG, RG1 and RG2 send identical parameters to three different programs.
                case "RG":      // 汇兑损益
                    {
                        pgm = "MONGAINCAL";
                        sParas = "RG_NO=" + bilNo;
                        break;
                    }
                case "RG1":
                    {
                        pgm = "MONGAINCAL1";
                        sParas = "RG_NO=" + bilNo;
                        break;
                    }
                case "RG2":
                    {
                        pgm = "MONGainCalMON";
                        sParas = "RG_NO=" + bilNo;
                        break;
                    }

                // The code is echoed as PS_ID, giving "PS_ID=SA;PS_NO=...". The check below may
                // swap only the program name, never the parameters.
                case "SA":      // 其它出仓
                    {
                        pgm = "DRPSA";	//基本资料 在POS开单
                        sParas = "PS_ID=" + bilId + ";PS_NO=" + bilNo;
                        //离线模式POSSale是DRPSA
                        if (userControl.OfflineMode && 
                            Priratec.Global.CompHelper.Information.DRP_Prop["POS_INDUSTRY_MODE"].ToString() == "GLASSES" && 
                            !string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
                        {
                            // POSSale replaces DRPSA only when all three conditions hold: the
                            // control is in offline mode, the company DRP_Prop entry
                            // POS_INDUSTRY_MODE reads "GLASSES", and an offline connection string
                            // is set. Because && short-circuits, DRP_Prop is read only in offline
                            // mode.
                            pgm = "POSSale";	//基本资料 在POS开单                        
                        }
                        break;
                    }
                // SA1 and SA2 fix PS_ID at "SA" rather than echoing their own code. They differ in
                // program, DRPSA versus MTNSA.
                case "SA1":      // 其它出入仓的作废\还原单，指向原INV程序
                    {
                        pgm = "DRPSA";
                        sParas = "PS_ID=" + "SA" + ";PS_NO=" + bilNo;
                        
                        break;
                    }

                case "SA2":      // 销售出仓
                    {
                        pgm = "MTNSA";
                        sParas = "PS_ID=" + "SA" + ";PS_NO=" + bilNo;
                        break;
                    }

                case "SB":      // 销售出仓销退
                    {
                        pgm = "DRPSB";	//基本资料 在POS开单
                        sParas = "PS_ID=" + bilId + ";PS_NO=" + bilNo;
                        //离线模式POSSale是DRPSB
                        if (userControl.OfflineMode && 
                            Priratec.Global.CompHelper.Information.DRP_Prop["POS_INDUSTRY_MODE"].ToString() == "GLASSES" && 
                            !string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
                        {
                            // Same three-part condition as the SA case. Only the program changes,
                            // and PS_ID stays "SB".
                            pgm = "POSSale";	//基本资料 在POS开单
                        }
                        break;
                    }
                case "SD":      // 销售进仓
                    {
                        // SD sends the PS keys with the code echoed, and it has no offline swap.
                        pgm = "DRPSD";  //在POS开单
                        sParas = "PS_ID=" + bilId + ";PS_NO=" + bilNo;
                        break;
                    }

                // SO, SO1 and SO2 all send OS_ID "SO". SO and SO1 reach DRPSO with identical text,
                // and SO2 goes to MTNSO.
                case "SO":      // 研发单 OK
                    {
                        pgm = "DRPSO";
                        sParas = "OS_ID=" + bilId + ";OS_NO=" + bilNo;
                        break;
                    }
                case "SO1":      // 内销订单再使用传票的查询 OK
                    {
                        pgm = "DRPSO";
                        sParas = "OS_ID=" + "SO" + ";OS_NO=" + bilNo;
                        break;
                    }
                case "SO2":      // 销售订单OK
                    {
                        pgm = "MTNSO";
                        sParas = "OS_ID=" + "SO" + ";OS_NO=" + bilNo;
                        break;
                    }
                case "SQ":      // 报价单OK
                    {
                        pgm = "DRPSQ";
                        sParas = "SQ_NO=" + bilNo;
                        break;
                    }
                case "SR":      // 内销订单OK
                    {
                        pgm = "DRPSR";
                        sParas = "OS_ID=" + bilId + ";OS_NO=" + bilNo;
                        break;
                    }
                // T6 echoes into the TI keys. MRPBLA further down sends TI_ID "T6" to a different
                // program.
                case "T6":      // 台帐替代订单确认OK
                    {
                        pgm = "MTNT6";
                        sParas = "TI_ID=" + bilId + ";TI_NO=" + bilNo;
                        break;
                    }
                case "TJ":      // 调薪
                    {
                        pgm = "DRPTJ";
                        sParas = "TJ_NO=" + bilNo;
                        break;
                    }
                // TP echoes into the TY keys. MRPBN further down sends TY_ID "TP" to MRPBN.
                case "TP":      // 台帐分配OK
                    {
                        pgm = "MTNTP";
                        sParas = "TY_ID=" + bilId + ";TY_NO=" + bilNo;
                        break;
                    }
                // TR sends only TR_NO.
                case "TR":
                    {
                        pgm = "MTNTZERR";
                        sParas = "TR_NO=" + bilNo;
                        break;
                    }
                case "TT":      // 转调
                    {
                        pgm = "DRPTT";
                        sParas = "TT_NO=" + bilNo;
                        break;
                    }
                case "XB":      // 委外验退单
                    {
                        pgm = "DRPXB";
                        sParas = "IJ_ID=" + bilId + ";IJ_NO=" + bilNo;
                        break;
                    }
                // XB_INV and XB_MTN match the XB case and add a Para pair. "XB" with "X1" gives
                // "IJ_ID=XB;IJ_NO=X1", and XB_INV gives "IJ_ID=XB;IJ_NO=X1;Para=INV".
                case "XB_INV":      //  委外验退单 
                    {
                        pgm = "DRPXB";
                        sParas = "IJ_ID=" + "XB" + ";IJ_NO=" + bilNo + ";Para=INV";
                        break;
                    }
                case "XB_MTN":      // 委外验退单
                    {
                        pgm = "DRPXB";
                        sParas = "IJ_ID=" + "XB" + ";IJ_NO=" + bilNo + ";Para=MTN";
                        break;
                    }
                case "XE":      // 委外验收单验退单
                    {
                        pgm = "DRPXE";
                        sParas = "IJ_ID=" + bilId + ";IJ_NO=" + bilNo;
                        break;
                    }
                case "XF":      // 委外赊购验退单
                    {
                        pgm = "DRPXF";
                        sParas = "IJ_ID=" + bilId + ";IJ_NO=" + bilNo;
                        break;
                    }
                case "XH":      // 委外进仓验退单
                    {
                        pgm = "DRPXH";
                        sParas = "IJ_ID=" + bilId + ";IJ_NO=" + bilNo;
                        break;
                    }
                case "XK":      // 委外销售验退单
                    {
                        pgm = "DRPXK";
                        sParas = "IJ_ID=" + bilId + ";IJ_NO=" + bilNo;
                        break;
                    }
                // YC and YCWIN both open DRPYCWIN with YH_ID "YC", so their results are identical.
                // YH and YHWIN differ in program, DRPYH versus DRPYHWIN.
                case "YC":      // 成本计算-转换成品瑕疵数
                    {
                        pgm = "DRPYCWIN";
                        sParas = "YH_ID=" + bilId + ";YH_NO=" + bilNo;
                        break;
                    }
                case "YH":      // 成本计算-转换品号
                    {
                        pgm = "DRPYH";
                        sParas = "YH_ID=" + bilId + ";YH_NO=" + bilNo;
                        break;
                    }
                case "YCWIN":      // 成本计算-转换成品瑕疵数
                    {
                        pgm = "DRPYCWIN";
                        sParas = "YH_ID=" + "YC" + ";YH_NO=" + bilNo;
                        break;
                    }
                case "YHWIN":      // 成本计算-转换品号
                    {
                        pgm = "DRPYHWIN";
                        sParas = "YH_ID=" + "YH" + ";YH_NO=" + bilNo;
                        break;
                    }
                // YI and YN, like YC and YH, send the YH keys with the code echoed.
                case "YI":      // 成本计算-成本转换单价
                    {
                        pgm = "DRPYI";
                        sParas = "YH_ID=" + bilId + ";YH_NO=" + bilNo;
                        break;
                    }
                case "YN":      // 成本计算-成本变更
                    {
                        pgm = "DRPYN";
                        sParas = "YH_ID=" + bilId + ";YH_NO=" + bilNo;
                        break;
                    }
                // The number key is MAK_NO while the ID key is MK_ID. VH and VZ fix MK_ID at "MK"
                // rather than echoing their own code.
                case "MK":      // 采购请验单
                    {
                        pgm = "VENTRYWIN";
                        sParas = "MK_ID=" + bilId + ";MAK_NO=" + bilNo;
                        break;
                    }
                case "VH":      // 报价采购请验单
                    {
                        pgm = "VENTRYWIN";
                        sParas = "MK_ID=" + "MK" + ";MAK_NO=" + bilNo;
                        break;
                    }
                case "VZ":      // 一阶订单采购请验单
                    {
                        pgm = "OVENTRYWIN";
                        sParas = "MK_ID=" + "MK" + ";MAK_NO=" + bilNo;
                        break;
                    }
                case "WC":      // 计件--生产入库单
                    {
                        pgm = "MTNWC";
                        sParas = "WC_NO=" + bilNo;
                        break;
                    }

                // CARD sends only CARD_NO to POSCustCR.
                case "CARD":    // 会员卡
                    {
                        pgm = "POSCustCR";
                        sParas = "CARD_NO=" + bilNo;
                        break;
                    }
                case "KB":      // 退仓
                    {
                        pgm = "DRPKB";
                        sParas = "CK_ID=" + bilId + ";CK_NO=" + bilNo;
                        break;
                    }
                // LI, LO, LP and LZ share the LZ keys and differ by the echoed ID and the program.
                case "LI":      // 领料单
                    {
                        pgm = "INVLI";
                        sParas = "LZ_ID=" + bilId + ";LZ_NO=" + bilNo;
                        break;
                    }
                case "LO":      // 转拨单
                    {
                        pgm = "INVIK";
                        sParas = "LZ_ID=" + bilId + ";LZ_NO=" + bilNo;
                        break;
                    }
                case "LB":      // 库账调整
                    {
                        pgm = "DRPLB";
                        sParas = "BL_ID=" + bilId + ";BL_NO=" + bilNo;
                        break;
                    }
                case "LN":      // 库账核对单
                    {
                        pgm = "DRPLN";
                        sParas = "BL_ID=" + bilId + ";BL_NO=" + bilNo;
                        break;
                    }
                case "LP":      // 报废
                    {
                        pgm = "INVLP";
                        sParas = "LZ_ID=" + bilId + ";LZ_NO=" + bilNo;
                        break;
                    }
                // The ID value is written with its quote characters, so the text is
                // "LS_ID='2';LS_NO=...".
                case "LX":      // 零用金核销单
                    {
                        pgm = "MONA2A";
                        sParas = "LS_ID=" + "'2'" + ";LS_NO=" + bilNo;
                        break;
                    }
                case "LZ":      // 调拨单
                    {
                        pgm = "INVLZ";
                        sParas = "LZ_ID=" + bilId + ";LZ_NO=" + bilNo;
                        break;
                    }
                // ZG and ZR share the ZG keys. ZB below also uses them, with ZG_ID fixed at "ZB".
                case "ZG":      // 入账通知单
                    {
                        pgm = "DRPZG";
                        sParas = "ZG_ID=" + bilId + ";ZG_NO=" + bilNo;
                        break;
                    }
                case "ZR":      // 入账扣款单
                    {
                        pgm = "DRPZR";
                        sParas = "ZG_ID=" + bilId + ";ZG_NO=" + bilNo;
                        break;
                    }
                // Eleven codes, R0 to R9 and RA, share one body with a fixed CHK_ID of "0". The
                // selecting code is not passed on, so "R3" and "RA" with the same number produce
                // the same text.
                case "R0":
                case "R1":
                case "R2":
                case "R3":
                case "R4":
                case "R5":
                case "R6":
                case "R7":
                case "R8":
                case "R9":
                case "RA":      // 计帐
                    {
                        pgm = "MONCA";
                        sParas = "CHK_ID=0;CHK_NO=" + bilNo;
                        break;
                    }
                // Six codes, P0 to P5, share one body that sends CHK_ID "1" to MONCB. The code
                // itself is dropped.
                case "P0":
                case "P1":
                case "P2":
                case "P3":
                case "P4":
                case "P5":      // 持票作帐
                    {
                        pgm = "MONCB";
                        sParas = "CHK_ID=1;CHK_NO=" + bilNo;
                        break;
                    }
                case "ZB":      // 坏帐通知单
                    {
                        pgm = "DRPZB";
                        sParas = "ZG_ID=ZB;ZG_NO=" + bilNo;
                        break;
                    }
                // EJ, EE and EA share the ME keys with literal IDs equal to their labels.
                case "EJ":      // 加班通知单
                    {
                        pgm = "DRPEJ";
                        sParas = "ME_ID=EJ" + ";ME_NO=" + bilNo;
                        break;
                    }
                case "EE":      // 加班通知单
                    {
                        pgm = "DRPEE";
                        sParas = "ME_ID=EE" + ";ME_NO=" + bilNo;
                        break;
                    }
                case "EA":      // 加班通知单
                    {
                        pgm = "DRPEA";
                        sParas = "ME_ID=EA" + ";ME_NO=" + bilNo;
                        break;
                    }
                // IZ uses IZ keys, while IZEX sends the same ID value under IJ keys to a different
                // program.
                case "IZ":      // 委外计件发料
                    {
                        pgm = "DRPIZWIN";
                        sParas = "IZ_ID=" + "IZ" + ";IZ_NO=" + bilNo;
                        break;
                    }
                case "IZEX":      // 委外计件发料
                    {
                        pgm = "DRPIZEX";
                        sParas = "IJ_ID=" + "IZ" + ";IJ_NO=" + bilNo;
                        break;
                    }
                // T4 and TI use the TI keys, and TA, TY and YB use the TY keys. Each ID is a
                // literal equal to its label.
                case "T4":      // 年度工作计划
                    {
                        pgm = "DRPT4";
                        sParas = "TI_ID=T4" + ";TI_NO=" + bilNo;
                        break;
                    }
                case "TA":      // 年度工作计划
                    {
                        pgm = "DRPTA";
                        sParas = "TY_ID=TA" + ";TY_NO=" + bilNo;
                        break;
                    }
                case "TI":      // 月工作计划
                    {
                        pgm = "DRPTIWIN";
                        sParas = "TI_ID=TI" + ";TI_NO=" + bilNo;
                        break;
                    }
                case "TY":      // 特殊班工作计划
                    {
                        pgm = "DRPTY";
                        sParas = "TY_ID=TY" + ";TY_NO=" + bilNo;
                        break;
                    }
                case "YB":      // 特殊班工作计划
                    {
                        pgm = "DRPYB";
                        sParas = "TY_ID=YB" + ";TY_NO=" + bilNo;
                        break;
                    }
                // TASB, TYPC, TYZG and TYMM send the constant "FF" and ignore the number. The
                // number still decides whether "FF" is Base64-encoded.
                case "TASB":    // 特殊班工作计划
                    {
                        pgm = "DRPTASB";
                        sParas = "FF";
                        break;
                    }
                case "TYPC":    // 特殊班工作计划
                    {
                        pgm = "DRPTYPC";
                        sParas = "FF";
                        break;
                    }
                case "TYZG":    // 特殊班工作计划
                    {
                        pgm = "DRPTYZG";
                        sParas = "FF";
                        break;
                    }
                case "TYMM":    // 特殊班工作计划
                    {
                        pgm = "MRPFQC";
                        sParas = "FF";
                        break;
                    }
                // TW, TB, TC and MP each send a single number key with no ID.
                case "TW":      // 工单领料
                    {
                        pgm = "MRPBE";
                        sParas = "TW_NO=" + bilNo;
                        break;
                    }
                // ML and M2 to M6 share the MLID and ML_NO keys. The ID key has no underscore,
                // unlike its number key.
                case "ML":      //生产维修率批量维护
                    {
                        pgm = "MRPAG";
                        sParas = "MLID=" + bilId + ";ML_NO=" + bilNo;
                        break;
                    }
                case "M2":      //计件产量单价批量维护
                    {
                        pgm = "MRPAGI";
                        sParas = "MLID=" + bilId + ";ML_NO=" + bilNo;
                        break;
                    }
                case "M3":      //计算方式费用批量维护
                    {
                        pgm = "MRPAGJ";
                        sParas = "MLID=" + bilId + ";ML_NO=" + bilNo;
                        break;
                    }
                case "M4":      // 工艺汇报数量批量维护
                    {
                        pgm = "MRPAGK";
                        sParas = "MLID=" + bilId + ";ML_NO=" + bilNo;
                        break;
                    }
                case "M5":      //工序产量考核百分比批量维护 
                    {
                        pgm = "MRPAGL";
                        sParas = "MLID=" + bilId + ";ML_NO=" + bilNo;
                        break;
                    }
                case "M6":      //工序计划性质批量修改
                    {
                        pgm = "MRPAGM";
                        sParas = "MLID=" + bilId + ";ML_NO=" + bilNo;
                        break;
                    }
                case "TB":      // 超领单
                    {
                        pgm = "MRPBF";
                        sParas = "TB_NO=" + bilNo;
                        break;
                    }
                case "TC":      // 退库单
                    {
                        pgm = "MRPBR";
                        sParas = "TC_NO=" + bilNo;
                        break;
                    }
                case "MP":      // 生产用料审核
                    {
                        pgm = "MRPABA";
                        sParas = "MP_NO=" + bilNo;
                        break;
                    }
                // MD sends the MB keys with ID "MD". MB further down sends the same keys with ID
                // "MB" to MRPBC.
                case "MD":      // 生产退料审核
                    {
                        pgm = "MRPBG";
                        sParas = "MB_ID=" + bilId + ";MB_NO=" + bilNo;
                        break;
                    }
                case "CAK":     // 项目招待费用发生单
                    {
                        pgm = "ACCAK";
                        sParas = "AK_NO=" + bilNo;
                        break;
                    }
                        
                        
                // The code here is the string "19", matched like any other label.
                case "19":      // 项目招待费用发生单
                    {
                        pgm = "CASN";
                        sParas = "CAS_NO=" + bilNo;
                        break;
                    }
                // C7, C8 and D8 send the same CAS_NO key to three programs, as the "19" case does
                // for CASN.
                case "C7":      //项目合同维护
                    {
                        pgm = "PRJC7";
                        sParas = "CAS_NO=" + bilNo;
                        break;
                    }
                case "C8":      //项目验收申报
                    {
                        pgm = "PRJC8";
                        sParas = "CAS_NO=" + bilNo;
                        break;
                    }
                case "D8":      //项目收款申请单
                    {
                        pgm = "PRJTG";
                        sParas = "CAS_NO=" + bilNo;
                        break;
                    }
                // NZ echoes into the NZ keys for MONNRON.
                case "NZ":      // 减免单
                    {
                        pgm = "MONNRON";
                        sParas = "NZ_ID=" + bilId + ";NZ_NO=" + bilNo;
                        break;
                    }
                // The number is sent under a key named FAX_ID, with no separate number key.
                case "CZ":      // 超支单
                    {
                        pgm = "FAX_REMONEY";
                        sParas = "FAX_ID=" + bilNo;
                        break;
                    }
                case "TASK":      //进销协同
                    {
                        pgm = "PrjSalCasn";
                        sParas = "TASK_NO=" + bilNo;
                        break;
                    }
                case "YX":      // 研修需求
                    {
                        pgm = "DRPYX";
                        sParas = "YH_ID=" + "YX" + ";YH_NO=" + bilNo;
                        break;
                    }
                case "WL":      // 维修申请单
                    {
                        pgm = "DRPWL";
                        sParas = "WL_ID=" + "WL" + ";WL_NO=" + bilNo;
                        break;
                    }
                // FG echoes into the FF keys. The DRPFG case further down builds the same text for
                // the same program.
                case "FG":      // 工艺变更通知单
                    {
                        pgm = "DRPFG";
                        sParas = "FF_ID=" + bilId + ";FF_NO=" + bilNo;
                        break;
                    }
                // YG opens DRPYD and echoes "YG" into the YD keys.
                case "YG":      // 设计变更申请单
                    {
                        pgm = "DRPYD";
                        sParas = "YD_ID=" + bilId + ";YD_NO=" + bilNo;
                        break;
                    }
                case "DS":      // 设计变更通知单
                    {
                        pgm = "DRPDS";
                        sParas = "DS_ID=" + bilId + ";DS_NO=" + bilNo;
                        break;
                    }
                // SYSCUSTINFO, QUS_INDX, CONTRACT, HOLIDAY_MNG and MRPAI2 pass the bare number as
                // the whole parameter text. In each of them the code is also the program name.
                case "SYSCUSTINFO":      // 客户管理
                    {
                        pgm = "SYSCUSTINFO";
                        sParas = bilNo;
                        break;
                    }
                case "QUS_INDX":      // 质量验据列表
                    {
                        pgm = "QUS_INDX";
                        sParas = bilNo;
                        break;
                    }
                case "CONTRACT":      // 质量验据列表
                    {
                        pgm = "CONTRACT";
                        sParas = bilNo;
                        break;
                    }
                case "HOLIDAY_MNG":      // 法定假日列表
                    {
                        pgm = "HOLIDAY_MNG";
                        sParas = bilNo;
                        break;
                    }
                case "MB":      // 成品入仓报检单
                    {
                        pgm = "MRPBC";
                        sParas = "MB_ID=" + "MB" + ";MB_NO=" + bilNo;
                        break;
                    }
                case "MRPAI2":      // 请购状态核准表
                    {
                        pgm = "MRPAI2";
                        sParas = bilNo;
                        break;
                    }
                // EN fixes EC_ID at "EC", a value that differs from its own code.
                case "EN":      // 电子预算调拨单
                    {
                        pgm = "MRPAIA";
                        sParas = "EC_ID=" + "EC" + ";EC_NO=" + bilNo;
                        break;
                    }
                // MRPAG, MRPAGI and MRPAGJ send the same text as the ML, M2 and M3 cases, where
                // the echoed code gives the same MLID.
                case "MRPAG":      // 生产维修率
                    {
                        pgm = "MRPAG";
                        sParas = "MLID=" + "ML" + ";ML_NO=" + bilNo;
                        break;
                    }
                case "MRPAGI":      // 计件产量单价批量维护
                    {
                        pgm = "MRPAGI";
                        sParas = "MLID=" + "M2" + ";ML_NO=" + bilNo;
                        break;
                    }
                case "MRPAGJ":      // 计算方式费用批量维护
                    {
                        pgm = "MRPAGJ";
                        sParas = "MLID=" + "M3" + ";ML_NO=" + bilNo;
                        break;
                    }
                // MRPAC sends the number under MO_NO, the key that MO and MO1 also use.
                case "MRPAC":      // 工艺汇报数量维护
                    {
                        pgm = "MRPAC";
                        sParas = "MO_NO=" + bilNo;
                        break;
                    }
                case "MRPBLA":      // 台账替代订单确认取消
                    {
                        pgm = "MRPBLA";
                        sParas = "TI_ID=T6" + ";TI_NO=" + bilNo;
                        break;
                    }
                case "MRPBN":      // 特殊班工作计划维护
                    {
                        pgm = "MRPBN";
                        sParas = "TY_ID=TP" + ";TY_NO=" + bilNo;
                        break;
                    }
                case "TZ":      // 工单耗用确认
                    {
                        pgm = "MRPEE";
                        sParas = "TZ_NO=" + bilNo;
                        break;
                    }
                case "JH":      // 重工开单维护
                    {
                        pgm = "MRPBTF";
                        sParas = "JH_NO=" + bilNo;
                        break;
                    }
                case "K1":     // 合同跟踪查询
                    {
                        pgm = "PASGERFLOW";
                        sParas = "CRMPasFlowEdit.aspx?CFL_NO=" + bilNo;
                        break;
                    }
                // MRPAFC sends MM_ID "MM", matching what the MM case sends to MTNMM.
                case "MRPAFC":     // BOM替代料性质修改单
                    {
                        pgm = "MRPAFC";
                        sParas = "MM_ID=" + "MM" + ";MM_NO=" + bilNo;
                        break;
                    }
                case "MRPEG":     // USER MNG 工单标记领料完成
                    {
                        pgm = "MRPEG";
                        sParas = "WR_NO=" + bilNo;
                        break;
                    }
                // QL and Q2 to Q6 share the QL keys with literal IDs equal to their labels. OR and
                // OP below echo the code into the same keys.
                case "QL":     // 重复订单生产工序计划批量修改
                    {
                        pgm = "MRPAGO";
                        sParas = "QL_ID=" + "QL" + ";QL_NO=" + bilNo;
                        break;
                    }
                case "Q2":     // 重复工单生产工序计划批量修改
                    {
                        pgm = "MRPAGP";
                        sParas = "QL_ID=" + "Q2" + ";QL_NO=" + bilNo;
                        break;
                    }
                case "Q3":     // 基本生产计划工序计划批量修改
                    {
                        pgm = "MRPAGQ";
                        sParas = "QL_ID=" + "Q3" + ";QL_NO=" + bilNo;
                        break;
                    }
                case "Q4":     // 重复生产日计划工序计划批量修改
                    {
                        pgm = "MRPAGR";
                        sParas = "QL_ID=" + "Q4" + ";QL_NO=" + bilNo;
                        break;
                    }
                case "Q5":     // 其它单工序计划批量修改 
                    {
                        pgm = "MRPAGS";
                        sParas = "QL_ID=" + "Q5" + ";QL_NO=" + bilNo;
                        break;
                    }
                case "Q6":     // 采购申请单BOM工序计划批量修改
                    {
                        pgm = "MRPAGT";
                        sParas = "QL_ID=" + "Q6" + ";QL_NO=" + bilNo;
                        break;
                    }
                case "OR":     // 请购单
                    {
                        pgm = "MTNPJSQ";
                        sParas = "QL_ID=" + bilId + ";QL_NO=" + bilNo;
                        break;
                    }
                case "OP":     // 购单
                    {
                        pgm = "MTNPJTH";
                        sParas = "QL_ID=" + bilId + ";QL_NO=" + bilNo;
                        break;
                    }
                case "XL":     // 计划采购订单
                    {
                        pgm = "SYSXPMB";
                        sParas = "XPM_NO=" + bilNo;
                        break;
                    }
                case "BIDDOC":     // 文档流程
                    {
                        pgm = "SYSBIDDOC";
                        // bilNo must hold at least two non-empty ';'-separated segments. Empty
                        // segments are skipped, so "P1;;M2" behaves like "P1;M2" and gives
                        // "PGM=P1;MOD_ID=M2", and segments beyond the second are dropped. With
                        // fewer than two segments the index throws IndexOutOfRangeException.
                        string _pgm = bilNo.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        // The second split uses the same options, so index 1 lines up with the
                        // index 0 taken above. Any valid number here contains ';' and therefore
                        // fails the regex below, so this text is always Base64-encoded.
                        sParas = "PGM=" + _pgm + ";MOD_ID=" + bilNo.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        break;
                    }
                // IQ uses the IJ keys, and IS and IP share the BG keys for two programs.
                case "IQ":      // 市场调研
                    {
                        pgm = "DRPIQ";
                        sParas = "IJ_ID=" + bilId + ";IJ_NO=" + bilNo;
                        break;
                    }
                case "IS":      // 市场调研
                    {
                        pgm = "BGSDD";
                        sParas = "BG_ID=" + bilId + ";BG_NO=" + bilNo;
                        break;
                    }
                case "IP":      // 市场调研
                    {
                        pgm = "BGPDD";
                        sParas = "BG_ID=" + bilId + ";BG_NO=" + bilNo;
                        break;
                    }
                // V4 and V2 share the CR keys and differ by the echoed ID and the program.
                case "V4":      // 销售订单
                    {
                        pgm = "MTNCRP";
                        sParas = "CR_ID=" + bilId + ";CR_NO=" + bilNo;
                        break;
                    }
                case "V2":      // 报价单
                    {
                        pgm = "MTNCFN";
                        sParas = "CR_ID=" + bilId + ";CR_NO=" + bilNo;
                        break;
                    }
                // YY and Y6 share the YY keys.
                case "YY":     // 预约
                    {
                        pgm = "MTNYY";
                        sParas = "YY_ID=" + bilId + ";YY_NO=" + bilNo;
                        break;
                    }
                case "Y6":     // 预约
                    {
                        pgm = "CARTDYY";
                        sParas = "YY_ID=" + bilId + ";YY_NO=" + bilNo;
                        break;
                    }
                case "Y0":     // 收支大类VIEW
                    {
                        pgm = "MONMFL";
                        sParas = "FL_NO=" + bilNo;
                        break;
                    }
                // The keys use the prefix PRJ, and the program opened is PRT_JOB.
                case "PRJ":     // 跳转到项目管理
                    {
                        pgm = "PRT_JOB";
                        sParas = "PRJ_ID=" + bilId + ";PRJ_NO=" + bilNo;
                        break;
                    }
                case "ZT":     // 跳转到POS
                    {
                        pgm = "POSSale";
                        sParas = "ZT_NO=" + bilNo;
                        break;
                    }

                // A1, A2, A3, A5 and A6 all send AV_NO and differ only by program.
                case "A1":     // 客户订单转销售出仓单
                    {
                        pgm = "POSSaleSetA";
                        sParas = "AV_NO=" + bilNo;
                        break;
                    }

                case "A2":     // 产品订金转销售出仓单
                    {
                        pgm = "POSSaleSetB";
                        sParas = "AV_NO=" + bilNo;
                        break;
                    }

                case "A3":     // 赠品订金转销售出仓单
                    {
                        pgm = "POSSaleSetC";
                        sParas = "AV_NO=" + bilNo;
                        break;
                    }

                case "A5" :      // 预约展期转销售出仓单
                    {
                        pgm = "POSSaleSetE";
                        sParas = "AV_NO=" + bilNo;
                        break;
                    }

                case "A6" :     //预约退订转销售出仓单
                    {
                        pgm = "POSSaleSetF";
                        sParas = "AV_NO=" + bilNo;
                        break;
                    }

                case "YM" :
                    {
                        pgm = "POSYM";
                        sParas = "YM_NO=" + bilNo;
                        break;
                    }
                // DN and DU send the JH and JT pairs with the code echoed. DT sends a single TD_NO
                // key.
                case "DN":      // 生产进度申报
                    {
                        pgm = "SCHT_JH";
                        sParas = "JH_ID=" + bilId + ";JH_NO=" + bilNo;
                        break;
                    }
                case "DU":      // 车间进度查询
                    {
                        pgm = "SCHT_JT";
                        sParas = "JT_ID=" + bilId + ";JT_NO=" + bilNo;
                        break;
                    }
                case "DT":      // 生产进度申报
                    {
                        pgm = "MRPBRA";
                        sParas = "TD_NO=" + bilNo;
                        break;
                    }
                // DR produces the same program and text as RT when CheckMONAAorMONAB returns "T".
                // DP pairs with MONBB under RP_ID 2.
                case "DR":      // 应收冲帐单
                    {
                        pgm = "MONAB";
                        sParas = "RP_ID=1;RP_NO=" + bilNo;
                        break;
                    }
                case "DP":      // 应付冲帐单
                    {
                        pgm = "MONBB";
                        sParas = "RP_ID=2;RP_NO=" + bilNo;
                        break;
                    }
                // CR and CP carry the number under CLS_NO instead of RP_NO, with RP_ID 1 and 2.
                case "CR":      // 应收退款
                    {
                        pgm = "MONAC";
                        sParas = "RP_ID=1;CLS_NO=" + bilNo;
                        break;
                    }
                case "CP":      // 应付退款
                    {
                        pgm = "MONBC";
                        sParas = "RP_ID=2;CLS_NO=" + bilNo;
                        break;
                    }
                // KM sends the number under KP_NO.
                case "KM":      // 报价汇总单
                    {
                        pgm = "MONCL";
                        sParas = "KP_NO=" + bilNo;
                        break;
                    }
                case "PN":      // 报价明细单
                    {
                        pgm = "MONPN";
                        sParas = "CLS_ID=PN;CLS_NO=" + bilNo;
                        break;
                    }
                // StartsWith with no comparison argument is case-sensitive and uses the current
                // culture. "SB001" gives PS_ID "SB", and anything else, including "sb001", gives
                // "SA".
                case "POSSA":      // POS下的销售出入仓，INV中无对应程式，因此进行跳转到POS中的销售出仓程式中
                    {
                        pgm = "POSSA";
                        if (bilNo.StartsWith("SB"))
                        {
                            sParas = "PS_ID=" + "SB" + ";PS_NO=" + bilNo;
                        }
                        else
                        {
                            sParas = "PS_ID=" + "SA" + ";PS_NO=" + bilNo;
                        }
                        break;
                    }
                // POSSB always sends PS_ID "SB" to POSSA, whatever the number's prefix.
                case "POSSB":      // POS下的销售出入仓，INV中无对应程式，因此进行跳转到POS中的销售出仓程式中
                    {
                        pgm = "POSSA";
                        sParas = "PS_ID=" + "SB" + ";PS_NO=" + bilNo;
                        break;
                    }
                // TX and FD fix PC_ID at "R8" and "P2" respectively.
                case "TX":
                    {
                        pgm = "MONCC45";
                        sParas = "PC_ID=R8;PC_NO=" + bilNo;
                        break;
                    }
                case "FD":      // BGMONFD 报价明细
                    {
                        pgm = "MONCC421";
                        sParas = "PC_ID=P2;PC_NO=" + bilNo;
                        break;
                    }
                // P9 and S9 send fixed IDs equal to their labels to FIXAG and FIXAF.
                case "P9":     // 维修工时审核
                    {
                        pgm = "FIXAG";
                        sParas = "OS_ID=P9;OS_NO=" + bilNo;
                        break;
                    }
                case "S9":     // 维修申请审核
                    {
                        pgm = "FIXAF";
                        sParas = "SQ_ID=S9;SQ_NO=" + bilNo;
                        break;
                    }
                case "CASN1":      // 项目合同编辑窗口
                    {
                        pgm = "PACT_INDX";
                        sParas = "CRMPactEdit.aspx?pac_no=" + bilNo;
                        break;
                    }
                // DRPFF and DRPFG send the FF keys with fixed IDs "FF" and "FG".
                case "DRPFF":      // 工艺变更通知单 
                    {
                        pgm = "DRPFF";
                        sParas = "FF_ID=FF;FF_NO=" + bilNo;
                        break;
                    }
                case "DRPFG":      // 工艺变更通知单
                    {
                        pgm = "DRPFG";
                        sParas = "FF_ID=FG;FF_NO=" + bilNo;
                        break;
                    }
                // WU uses SJ keys, while WV and WZ share DB keys. Each ID is a literal equal to
                // its label.
                case "WU":      // 超领申请单-DRPWU-配料单 2014-09-15
                    {
                        pgm = "DRPWU";
                        sParas = "SJ_ID=WU;SJ_NO=" + bilNo;
                        break;
                    }
                case "WV":      // 超领出仓单-DRPWV-出仓通知单 2014-09-15
                    {
                        pgm = "DRPWV";
                        sParas = "DB_ID=WV;DB_NO=" + bilNo;
                        break;
                    }
                case "WZ":      // 超领出仓确认单-DRPWZ-出仓确认单 2014-09-15
                    {
                        pgm = "DRPWZ";
                        sParas = "DB_ID=WZ;DB_NO=" + bilNo;
                        break;
                    }
                // FX builds exactly the same program and text as the JF case.
                case "FX":      // 加班通知单
                    {
                        pgm = "DRPJF";
                        sParas = "JF_NO=" + bilNo;
                        break;
                    }
                                
                //快速跳转-制條碼列印：
                case "MO_BAR":       
                case "TW_BAR":       
                case "MM_BAR":
                case "TB_BAR":       
                case "PO_BAR":
                case "SA_BAR":
                case "SB_BAR":
                case "PC_BAR":
                case "TI_BAR":
                case "PB_BAR":
                case "XB_BAR":
                case "CK_BAR":
                case "SO_BAR":
                case "IC_BAR":
                case "MC_BAR":
                case "MD_BAR":
                    {
                        // Sixteen *_BAR codes share this body, and the two-letter prefix is the
                        // only part of the code that reaches the parameters.
                        pgm = "BILLBAR_PRINT_R2";
                        // Substring(0, 2) keeps the prefix before the underscore. "SA_BAR" with
                        // "S1" gives "SA:S1", a colon form rather than KEY=VALUE.
                        sParas = bilId.Substring(0, 2) + ":"+ bilNo;
                        break;
                    }

                case "MO_BARBOX":
                case "TW_BARBOX":
                case "MM_BARBOX":
                case "TB_BARBOX":
                case "PO_BARBOX":
                case "SA_BARBOX":
                case "SB_BARBOX":
                case "PC_BARBOX":
                case "TI_BARBOX":
                case "PB_BARBOX":
                case "XB_BARBOX":
                case "CK_BARBOX":
                case "SO_BARBOX":
                case "IC_BARBOX":
                case "MC_BARBOX":
                case "MD_BARBOX":
                    {
                        // Same sixteen prefixes and colon form as the *_BAR group, sent to the
                        // box-label program.
                        pgm = "BILLBAR_PRINT_BOX_R2";
                        sParas = bilId.Substring(0, 2) + ":" + bilNo;
                        break;
                    }
                // Unknown codes leave pgm and sParas empty, and the comma check after the regex
                // step handles them.
                default:
                    {
                        break;
                    }
            }


            // The pattern needs one or more ASCII letters or digits and nothing else. An empty
            // number, or one containing '-', '/', ';', a space or any non-ASCII character, fails
            // it.
            Regex re = new Regex("^[A-Za-z0-9]+$");    // 验证正则式
            // Only bilNo is tested, not sParas. Fixed texts such as "CRMPactEdit.aspx?PAC_NO=" go
            // out plain whenever the number is plain.
            bool isMatched = re.IsMatch(bilNo);        // 比对单号

            // The whole parameter string is encoded, keys included, and the "ISCHGBASE64" suffix
            // is appended to mark it. An empty sParas from the default case becomes just the
            // suffix.
            if (!isMatched)         // 有百比数字英文字母混搀的情形时，转换为 Base64Strin
            {
                // 先把字串转换为 byte[] 阵列，再自阵列转为字串
                sParas = Convert.ToBase64String(Encoding.UTF8.GetBytes(sParas)) + "ISCHGBASE64";
            }

    
            // Only the default case reaches this point with an empty pgm.
            if(string.IsNullOrEmpty(pgm))
            {
                // A bilId of the form "program,key" opens that program with "QW_PK=key=bilNo":
                // "ABC,K1" with "N5" gives "ABC" and "QW_PK=K1=N5". A comma at index 0 does not
                // qualify, and "A," yields "QW_PK==N5".
                if(((bilId ?? "").IndexOf(",") > 0))
                {
                    userControl.OutputPGM = (bilId.Split(','))[0];//程序名称
                    // The raw bilNo is used here, never the Base64 sParas. For "A,B,C" the key is
                    // "B", and the part after the second comma is dropped.
                    userControl.OutputParameters = string.Format("QW_PK={0}={1}", (bilId.Split(','))[1], bilNo);//传递参数
                    // Returning skips the assignments below, which would otherwise overwrite both
                    // properties.
                    return;
                }
 
            }

            // Every matched case reaches this point, and so does an unknown code without a usable
            // comma. An unknown code sets OutputPGM to "" and the parameters to "" or
            // "ISCHGBASE64". userControl must not be null here.
            userControl.OutputPGM = pgm;//程序名称
            userControl.OutputParameters = sParas;//传递参数
        }
    }
}
