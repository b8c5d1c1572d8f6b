/*
 * Builds the component records used when a bill of materials line is planned, and supplies
 * pricing, tax and rounding helpers used elsewhere in the same class. ChangeVirPrd fills a
 * TVirtual record from a BOM row. When the row has no ID_NO and its BOM_ID flag is Y or C, it
 * looks up a saved replacement through GetDataVirPRD, asks the user in Chgprdfrm when none exists,
 * and saves the choice with INSERTVIRPRD so later calls with the same key reuse it. It then
 * derives standard, reserved and loss quantities and costs, and may convert them to the product's
 * default unit through Unit_check. Data access passes a named operation as the first dictionary
 * key to the MRPBom.rem and Mrpcond.rem data managers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using Priratec.Design;
namespace Priratec.Windows.Forms
{
    public partial class MrpComm
    {
        /// <summary>
        /// 清除bomRecord结构体中的数据。
        /// </summary>
        /// <param name="bomRec">结构体</param>
        public static void ClearTVirtual(out TVirtual bomRec)
        {
            // Resets every field of the record to an empty string or zero. ChangeVirPrd calls it
            // before filling the record and again on each path that returns false, so a failed
            // call leaves no half-filled record; a field added to TVirtual needs a reset line here
            // too.
            bomRec.BOM_NO = "";
            bomRec.PRD_NO = "";
            bomRec.PRD_NAME = "";
            bomRec.PRD_MARK = "";
            bomRec.MUNIT = "";
            bomRec.QTY = 0;
            bomRec.QTY1 = 0;
            bomRec.LOS_RTO = 0;
            bomRec.QTY_BAS = 0;
            bomRec.ID_NO = "";
            bomRec.QTY_RSV = 0;
            bomRec.QTY1_RSV = 0;
            bomRec.QTY_LOST = 0;
            bomRec.QTY1_LOST = 0;
            bomRec.USEIN_NO = "";
            bomRec.QTY_STD = 0;
            bomRec.EST_ITM = 0;
            bomRec.PRD_NO_RENRAFEN = "";
            bomRec.RENRAFEN_RTO = "";
            bomRec.BL_RTO = 0;
            bomRec.ZC_NO = "";
            bomRec.REM = "";
            bomRec.WH = "";
            bomRec.TW_ID = "";
            bomRec.BOM_ID = "";
            bomRec.UP_STD = 0;
            bomRec.CST = 0;
            bomRec.BBAT_NO = "";
            bomRec.PK2_QTY = 0;
            bomRec.PK3_QTY = 0;
            bomRec.KND = "";
            bomRec.NEED_DD = 0;
            bomRec.NEED_DAYS = 0;
            bomRec.PRD_POI = 0;
            bomRec.DFU_UT = "";
            bomRec.PK2_UT = "";
            bomRec.PK3_UT = "";
            bomRec.TW_ID_BOM = "";
            bomRec.RTO_ID = "";
            bomRec.CST_ML_B = 0;
            bomRec.CST_MAN_B = 0;
            bomRec.CST_PRD_B = 0;
            bomRec.CST_MAK_B = 0;
            bomRec.CST_OUT_B = 0;
            bomRec.QTY_BOM = 0;
            bomRec.QTY_LOST_FIX = 0;
            bomRec.QTY1_LOST_FIX = 0;
            bomRec.QTY_BL_FIX = 0;
            
        }
        /// <summary>
        /// 产品需求计划版本档查找，按照MRPBIL_NO、BOM_NO、PRD_NO、PRD_MARK、EST_ITM，搜寻符合DATAROW
        /// </summary>
        /// <param name="Bil_Str">单据号</param>
        /// <param name="rBOM_NO">bom单号</param>
        /// <param name="rPRD_NO">品号</param>
        /// <param name="rPRD_MARK">特征码</param>
        /// <param name="Est_Itm">行</param>
        /// <returns>返回DataRow，如果没有找到则返回Null</returns>
        public static DataRow TBL_VIRPRDFindKey(string Bil_Str, string rBOM_NO, string rPRD_NO, string rPRD_MARK, int Est_Itm)
        {
            // Returns only the first matching row of the query, or null when the table is empty;
            // any extra matches are ignored.
            PriratecDataSet Newds = GetDataVirPRD(Bil_Str, rBOM_NO, rPRD_NO, rPRD_MARK, Est_Itm);
            DataTable TransTemp = Newds.Tables[0];
            DataRow ResultRow;
            if (TransTemp.Rows.Count > 0)
            {
                ResultRow = TransTemp.Rows[0];
            }
            else
            {
                ResultRow = null;
            }
            return ResultRow;
        }
        /// <summary>
        /// 产品需求计划版本档查找，按照MRPBIL_NO、BOM_NO、PRD_NO、PRD_MARK、EST_ITM，搜寻符合DATAROW
        /// </summary>
        /// <param name="Bil_Str">单据号</param>
        /// <param name="rBOM_NO">bom单号</param>
        /// <param name="rPRD_NO">品号</param>
        /// <param name="rPRD_MARK">特征码</param>
        /// <param name="Est_Itm">行</param>
        /// <returns>返回符合条件的DATATABLE</returns>
        public static DataTable TBL_VIRPRDFindKeyA(string Bil_Str, string rBOM_NO, string rPRD_NO, string rPRD_MARK, int Est_Itm)
        {
            // Runs the same query as TBL_VIRPRDFindKey but returns the whole first table, so
            // callers can see every match and add rows to it.
            PriratecDataSet Newds = GetDataVirPRD(Bil_Str, rBOM_NO, rPRD_NO, rPRD_MARK, Est_Itm);
            DataTable TransTemp = Newds.Tables[0];
            return TransTemp;
        }
        /// <summary>
        /// ECN取代和bom资料bomID综合检查
        /// </summary>
        /// <param name="rBIL_NO">单据号</param>
        /// <param name="dr">主件的dr</param>
        /// <param name="M">主件需求量</param>
        /// <param name="N">主件底数</param>
        /// <param name="M1">主件需求量</param>
        /// <param name="N1">主件底数</param>
        /// <param name="BomRec">结构体,送出去用用的</param>
        /// <param name="rEST_ITM">行</param>
        /// <param name="IsBL_Rto">是否使用备料损耗</param>
        /// <returns>是否赋值成功</returns>
        public static bool ChangeVirPrd(string rBIL_NO, DataRow dr, decimal M, decimal N, decimal M1, decimal N1, out TVirtual BomRec, int rEST_ITM, Boolean IsBL_Rto, Boolean IsGenMO)
        {
            // The second pair of factors falls back to M and N as a pair when either M1 or N1 is
            // zero or negative, so the QTY1 formulas below use M1 and N1 only when both are
            // positive; for example M1 = 5, N1 = 0 replaces both with M and N.
            decimal Ass_M1 = M1;
            decimal Ass_N1 = N1;
            if (Ass_N1 <= 0 || Ass_M1 <= 0)
            {
                Ass_M1 = M;
                Ass_N1 = N;
            }
            ClearTVirtual(out BomRec);
            // Without a bill number the record line is fixed at 1, and that line is also the one
            // used for the lookup below.
            if (rBIL_NO.Length == 0)
            {
                BomRec.EST_ITM = 1;
            }
            else
            {
                BomRec.EST_ITM = rEST_ITM;
            }
            BomRec.BOM_NO = dr["BOM_NO"].ToString();
            BomRec.PRD_NO = dr["PRD_NO"].ToString();
            BomRec.PRD_NAME = dr["NAME"].ToString();
            BomRec.MUNIT = dr["UNIT"].ToString();
            BomRec.QTY = MrpComm.Convert2Decimal(dr["QTY"]);
            BomRec.QTY1 = MrpComm.Convert2Decimal(dr["QTY1"]);
            BomRec.QTY_BAS = MrpComm.Convert2Decimal(dr["QTY_BAS"]);
            // A zero QTY_BAS is taken as 1 because it is a divisor in every quantity formula
            // below.
            if (BomRec.QTY_BAS == 0)
            {
                BomRec.QTY_BAS = 1;
            }
            BomRec.ID_NO = dr["ID_NO"].ToString();
            BomRec.USEIN_NO = dr["USEIN_NO"].ToString();
            BomRec.ZC_NO = dr["ZC_NO"].ToString();
            BomRec.WH = dr["WH_NO"].ToString();
            // An empty warehouse falls back to GetWHRoot.
            if (BomRec.WH.Length == 0) { BomRec.WH = MrpComm.GetWHRoot(); }
            BomRec.RENRAFEN_RTO = dr["RENRAFEN_RTO"].ToString();
            BomRec.PRD_NO_RENRAFEN = dr["PRD_NO_RENRAFEN"].ToString();
            BomRec.REM = dr["REM"].ToString();
            BomRec.UP_STD = MrpComm.Convert2Decimal(dr["UP_STD"].ToString());
            BomRec.CST = Convert2Decimal(dr["CST"]);
            // The BOM_ID flag from the row decides below whether a replacement must be chosen; it
            // is also copied into BomRec.BOM_ID, and the chosen product's own BOM_ID may later
            // overwrite it.
            string Tbom_id = dr["BOM_ID"].ToString();//是不是有bom资料

            BomRec.TW_ID = dr["TW_ID"].ToString();
            BomRec.BOM_ID = Tbom_id;
            BomRec.QTY_LOST_FIX = Convert2Decimal(dr["QTY_LOST_FIX"]);
            BomRec.QTY_BL_FIX = Convert2Decimal(dr["QTY_BL_FIX"]);
            // The secondary fixed loss is reset to zero here, unlike QTY_LOST_FIX and QTY_BL_FIX,
            // which come from the row.
            BomRec.QTY1_LOST_FIX = 0;
            BomRec.PRD_MARK = dr["PRD_MARK"].ToString();
            DataRow drt = null;
            // A replacement is only considered when the row carries no ID_NO and its flag is Y or
            // C; any other row keeps its own product.
            if (BomRec.ID_NO.Length == 0)
            {
                if (Tbom_id.Equals("Y") || Tbom_id.Equals("C"))//有限制选主件
                {
                    // Looks for a previously saved choice for this bill, BOM, product, mark and
                    // line.
                    PriratecDataSet NewDS = GetDataVirPRD(rBIL_NO, BomRec.BOM_NO, BomRec.PRD_NO, BomRec.PRD_MARK, BomRec.EST_ITM);
                    DataTable TransTemp = NewDS.Tables[0];
                    // With flag C and IsGenMO set, the method clears the record and returns false
                    // before the lookup result is used or any dialog is shown.
                    if (Tbom_id.Equals("C"))//没资料bomid在生产工单中开启，直接过。
                    {
                        if (IsGenMO)
                        {
                            BomRec.PRD_NO = "";
                            BomRec.PRD_MARK = "";
                            BomRec.ID_NO = "";
                            MrpComm.ClearTVirtual(out BomRec);
                            return false;
                        }
                    }
                    // With no saved choice, the user picks one in Chgprdfrm, which is seeded with
                    // the current BOM, bill, product and mark and with the row's PRD_NO_RENRAFEN
                    // and RENRAFEN_RTO.
                    if (TransTemp.Rows.Count == 0)//没资料
                    {
                        Chgprdfrm frm = new Chgprdfrm();
                        try
                        {
                            frm.FBOM_ID = Tbom_id;
                            frm.MBOM_NO.Text = BomRec.BOM_NO;
                            frm.MBIL_NO.Text = rBIL_NO;
                            frm.vPrdNo.Text = BomRec.PRD_NO;
                            frm.vPrdMark.Text = BomRec.PRD_MARK;
                            frm.FPRD_NO_RENRAFEN = BomRec.PRD_NO_RENRAFEN;
                            frm.FCHG_RTO = BomRec.RENRAFEN_RTO;
                            frm.ShowDialog();
                            // With flag Y, the picked product, mark and ID_NO are taken as they
                            // are, even if empty; name, kind and BOM_ID are refreshed only when
                            // the product lookup finds a row.
                            if (Tbom_id.Equals("Y"))
                            {
                                BomRec.PRD_NO = frm.NPRD_NO.Text;
                                BomRec.PRD_MARK = frm.NPRD_MARK.Text;
                                BomRec.ID_NO = frm.NID_NO.Text;
                                drt = CommonHelper.GetPrdtByPrd_No(BomRec.PRD_NO);
                                if (drt != null)
                                {
                                    BomRec.PRD_NAME = drt["NAME"].ToString();
                                    BomRec.KND = drt["KND"].ToString();
                                    BomRec.BOM_ID = drt["BOM_ID"].ToString();
                                }
                            }
                            else if (Tbom_id.Equals("C"))
                            {
                                // With flag C, an empty pick clears the record and returns false.
                                // A non-empty pick is taken as with flag Y and also blanks
                                // PRD_NO_RENRAFEN and RENRAFEN_RTO.
                                if (frm.NPRD_NO.Text.Length > 0)
                                {
                                    BomRec.PRD_NO = frm.NPRD_NO.Text;
                                    BomRec.PRD_MARK = frm.NPRD_MARK.Text;
                                    BomRec.ID_NO = frm.NID_NO.Text;
                                    drt = CommonHelper.GetPrdtByPrd_No(BomRec.PRD_NO);
                                    if (drt != null)
                                    {
                                        BomRec.PRD_NAME = drt["NAME"].ToString();
                                        BomRec.KND = drt["KND"].ToString();
                                        BomRec.BOM_ID = drt["BOM_ID"].ToString();
                                    }
                                    BomRec.PRD_NO_RENRAFEN = "";
                                    BomRec.RENRAFEN_RTO = "";//没取代的话，就要清空chg_RTO为0
                                }
                                else
                                {
                                    BomRec.PRD_NO = "";
                                    BomRec.PRD_MARK = "";
                                    BomRec.ID_NO = "";
                                    BomRec.LOS_RTO = 0;
                                    BomRec.MUNIT = "";
                                    MrpComm.ClearTVirtual(out BomRec);
                                    return false;
                                }
                            }

                            // With a bill number the choice is saved. PRD_NO and PRD_MARK hold the
                            // original product from the form, and the chosen product goes into the
                            // _RENRAFEN columns, which the else branch reads back, so the next
                            // call with the same key skips the dialog. The row is added to
                            // TransTemp first because INSERTVIRPRD sends its DataSet's pending
                            // changes.
                            if (rBIL_NO.Length > 0)
                            {
                                DataRow vdr = TransTemp.NewRow();
                                vdr["BIL_NO"] = rBIL_NO;
                                vdr["BOM_NO"] = BomRec.BOM_NO;
                                vdr["PRD_NO"] = frm.vPrdNo.Text;
                                vdr["PRD_MARK"] = frm.vPrdMark.Text;
                                vdr["EST_ITM"] = BomRec.EST_ITM;
                                vdr["PRD_NO_RENRAFEN"] = BomRec.PRD_NO;
                                vdr["PRD_MARK_RENRAFEN"] = BomRec.PRD_MARK;
                                vdr["ID_NO"] = BomRec.ID_NO;
                                TransTemp.Rows.Add(vdr);
                                INSERTVIRPRD(vdr);
                            }
                        }
                        finally
                        {
                            // The form is disposed even if the dialog or the save throws.
                            frm.Dispose();
                        }
                    }
                    else//有纪录
                    {
                        // A saved choice is used directly: its _RENRAFEN columns become the
                        // record's product and mark.
                        DataRow tdr = TransTemp.Rows[0];
                        BomRec.PRD_NO = tdr["PRD_NO_RENRAFEN"].ToString();
                        BomRec.PRD_MARK = tdr["PRD_MARK_RENRAFEN"].ToString();
                        BomRec.ID_NO = tdr["ID_NO"].ToString();
                        drt = CommonHelper.GetPrdtByPrd_No(BomRec.PRD_NO);
                        if (drt != null)
                        {
                            BomRec.PRD_NAME = drt["NAME"].ToString();
                            BomRec.KND = drt["KND"].ToString();
                            BomRec.BOM_ID = drt["BOM_ID"].ToString();
                        }
                    }
                }
            }
            // Per-unit usage is QTY / (N × QTY_BAS), and the reserved quantity is M times that.
            // For example QTY = 2, N = 1, QTY_BAS = 1 and M = 100 give QTY_STD = 2 and QTY_RSV =
            // 200. N must be non-zero, since decimal division by zero throws.
            BomRec.QTY_STD = BomRec.QTY / (N * BomRec.QTY_BAS);
            BomRec.QTY_RSV = M * BomRec.QTY_STD;
            // The secondary reserved quantity uses the pair chosen at the top; for example QTY1 =
            // 3, M1 = 10, N1 = 2 and QTY_BAS = 1 give 15.
            BomRec.QTY1_RSV = (Ass_M1 * BomRec.QTY1) / (Ass_N1 * BomRec.QTY_BAS);
            BomRec.QTY_LOST = 0;
            BomRec.BL_RTO = 0;
            BomRec.LOS_RTO = 0;
            // The rates come from the product actually used, which may be the replacement; if no
            // product row is found, LOS_RTO and BL_RTO both stay 0.
            drt = CommonHelper.GetPrdtByPrd_No(BomRec.PRD_NO);
            if (drt != null)
            {
                BomRec.RTO_ID = drt["RTO_ID"].ToString();
                // RTO_ID 2 takes the rates from the SP_GETBL_RTO query, which receives M and the
                // reserved quantity; otherwise they come from the BOM row. An empty query result
                // leaves both rates at 0.
                if (BomRec.RTO_ID.Equals("2"))
                {
                    DataTable dsBL_Rto = SP_GETBL_RTO(BomRec.PRD_NO, M, BomRec.QTY_RSV);
                    if (dsBL_Rto.Rows.Count > 0)
                    {
                        BomRec.LOS_RTO = Convert2Decimal(dsBL_Rto.Rows[0]["LOS_RTO"]);
                        BomRec.BL_RTO = Convert2Decimal(dsBL_Rto.Rows[0]["BL_RTO"]);
                    }
                }
                else
                {
                    BomRec.LOS_RTO = Convert2Decimal(dr["LOS_RTO"]);
                    BomRec.BL_RTO = Convert2Decimal(dr["BL_RTO"]);
                }
            }
            BomRec.CST = (M) * BomRec.CST / N;
            // IsBL_Rto chooses BL_RTO over LOS_RTO. Both are percentages, hence the 0.01; with QTY
            // = 2, N = 1, QTY_BAS = 1 and a rate of 5, QTY_LOST is 0.1 per unit at this point.
            if (IsBL_Rto) //使用备料损耗
            {
                BomRec.QTY_LOST = BomRec.QTY * BomRec.BL_RTO * 0.01M / (N * BomRec.QTY_BAS);
                BomRec.QTY1_LOST = (BomRec.QTY1 * BomRec.BL_RTO * 0.01M) / (Ass_N1 * BomRec.QTY_BAS);
            }
            else
            {
                BomRec.QTY_LOST = BomRec.QTY * BomRec.LOS_RTO * 0.01M / (N * BomRec.QTY_BAS);
                BomRec.QTY1_LOST = BomRec.QTY1 * BomRec.LOS_RTO * 0.01M / (Ass_N1 * BomRec.QTY_BAS);
            }
            // Temp_Qty_STD must be taken before QTY_LOST is multiplied by M on the next line,
            // because it is the per-unit total. The fixed amount matching IsBL_Rto is added
            // unscaled to both totals. Continuing the example with a fixed amount of 0:
            // Temp_Qty_STD = 2.1, QTY_LOST becomes 10 and Temp_Qty_RSV = 210.
            decimal Temp_Qty_STD = (BomRec.QTY_STD + BomRec.QTY_LOST + (IsBL_Rto ? BomRec.QTY_BL_FIX : BomRec.QTY_LOST_FIX));
            BomRec.QTY_LOST = M * BomRec.QTY_LOST;
            BomRec.QTY1_LOST = Ass_M1 * BomRec.QTY1_LOST;
            decimal Temp_Qty_RSV = (BomRec.QTY_RSV + BomRec.QTY_LOST + (IsBL_Rto ? BomRec.QTY_BL_FIX : BomRec.QTY_LOST_FIX));
            // A zero per-unit total is replaced by 1 because it divides the split costs below.
            if (Temp_Qty_STD == 0)
            {
                Temp_Qty_STD = 1;
            }
            // The cost is the standard unit price times the total reserved quantity including
            // loss, so 210 × UP_STD in the example.
            BomRec.CST = BomRec.UP_STD * Temp_Qty_RSV;
            // When the company's CHK_SPLIT setting is T, each cost component of the row is scaled
            // by Temp_Qty_RSV / Temp_Qty_STD, which is 210 / 2.1 = 100 in the example.
            if (Priratec.Global.CompHelper.Information.CompanyInfo.CHK_SPLIT.Equals("T"))//split数据计算
            {
                BomRec.CST_ML_B = (Convert2Decimal(dr["CST_ML"]) * Temp_Qty_RSV / Temp_Qty_STD);
                BomRec.CST_MAN_B = (Convert2Decimal(dr["CST_MAN"]) * Temp_Qty_RSV / Temp_Qty_STD);
                BomRec.CST_MAK_B = (Convert2Decimal(dr["CST_MAK"]) * Temp_Qty_RSV / Temp_Qty_STD);
                BomRec.CST_PRD_B = (Convert2Decimal(dr["CST_PRD"]) * Temp_Qty_RSV / Temp_Qty_STD);
                BomRec.CST_OUT_B = (Convert2Decimal(dr["CST_OUT"]) * Temp_Qty_RSV / Temp_Qty_STD);
            }
            // Units 2 and 3 are converted. Unit_check with an empty unit yields the product's
            // default unit (or 1), and ReCalcQTY converts the reserved, loss and standard
            // quantities to it. MUNIT is updated last because those calls need the old unit. The
            // QTY1 figures are not converted.
            if (BomRec.MUNIT.Equals("2") || BomRec.MUNIT.Equals("3"))
            {
                string DMunit = Unit_check(BomRec.PRD_NO, "");
                BomRec.QTY_RSV = ReCalcQTY(BomRec.PRD_NO, BomRec.MUNIT, DMunit, BomRec.QTY_RSV);
                BomRec.QTY_LOST = ReCalcQTY(BomRec.PRD_NO, BomRec.MUNIT, DMunit, BomRec.QTY_LOST);
                BomRec.QTY_STD = ReCalcQTY(BomRec.PRD_NO, BomRec.MUNIT, DMunit, BomRec.QTY_STD);
                BomRec.MUNIT = DMunit;
            }
            // True means the record was filled; each false path above clears it first.
            return true;
        }
        /// <summary>
        /// 检查取不取得到包装单位，取不得到就回去基本单位
        /// </summary>
        /// <param name="rPrd_No">品号</param>
        /// <param name="rUnit">单位</param>
        /// <returns>单位码</returns>
        public static string Unit_check(string rPrd_No, string rUnit)
        {
            // Starts from unit 1, which is also the result when the product is not found.
            string Dmunit = "1";
            DataRow dr = CommonHelper.GetPrdtByPrd_No(rPrd_No);
            if (dr != null)
            {
                // An empty request falls back to the product's DFU_UT. So does unit 2 or 3 when
                // its PK2_UT or PK3_UT is blank on the product; for example rUnit = 2 with a blank
                // PK2_UT returns DFU_UT. Any result other than 1, 2 or 3 then becomes 1.
                if (rUnit.Length == 0 || (rUnit.Equals("2") && dr["PK2_UT"].ToString().Length == 0) || (rUnit.Equals("3") && dr["PK3_UT"].ToString().Length == 0))
                {
                    Dmunit = dr["DFU_UT"].ToString();
                }
                else
                {
                    Dmunit = rUnit;
                }
                if (!Dmunit.Equals("1") && !Dmunit.Equals("2") && !Dmunit.Equals("3"))
                {
                    Dmunit = "1";
                }
            }
            if (Dmunit.Length == 0)
            {
                Dmunit = "1";
            }
            return Dmunit;
        }
        /// <summary>
        /// Runs the SP_GETBL_RTO operation on MRPBom.rem with the product and the two quantities
        /// and returns the first table; ChangeVirPrd reads LOS_RTO and BL_RTO from its first row.
        /// As in the other data methods, the first dictionary key names the operation and carries
        /// an empty value.
        /// </summary>
        public static DataTable SP_GETBL_RTO(string rPRD_NO, decimal QTY, decimal QTY_RSV)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("SP_GETBL_RTO", "");
            parameters.Add("PRD_NO", rPRD_NO);
            parameters.Add("QTY", QTY);
            parameters.Add("QTY_RSV", QTY_RSV);
            PriratecDataSet dSet = CDataSetDataManager.GetDataSet("MRPBom.rem", parameters);
            return dSet.Tables[0];

        }
        /// <summary>
        /// 插入virPrd
        /// </summary>
        /// <param name="_dr">被插入的DATAROW</param>
        public static void INSERTVIRPRD(System.Data.DataRow _dr)
        {
            // Sends every pending change of the row's whole DataSet, not just this row, to
            // UpdateDataSet on Mrpcond.rem under the INSERTVIRPRD operation. The cast requires
            // that DataSet to be a PriratecDataSet.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("INSERTVIRPRD", "");
            PriratecDataSet dSet = (PriratecDataSet)(Object)_dr.Table.DataSet.GetChanges();
            CDataSetDataManager.UpdateDataSet("Mrpcond.rem", dSet, parameters);
        }
        /// <summary>
        /// 查询VirPrd
        /// </summary>
        /// <param name="rBIL_NO">单号</param>
        /// <param name="BOM_NO">bomNo</param>
        /// <param name="PRD_NO">品号</param>
        /// <param name="PRD_MARK">特征码</param>
        /// <param name="EST_ITM">行</param>
        /// <returns>返回符合条件的数据集</returns>
        public static PriratecDataSet GetDataVirPRD(string rBIL_NO, string BOM_NO, string PRD_NO, string PRD_MARK, int EST_ITM)
        {
            // Queries saved choices on MRPBom.rem by bill, BOM, product, mark and line; both
            // FindKey methods and ChangeVirPrd read its first table.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("GetDataVirPRD", "");
            parameters.Add("BIL_NO", rBIL_NO);
            parameters.Add("BOM_NO", BOM_NO);
            parameters.Add("PRD_NO", PRD_NO);
            parameters.Add("PRD_MARK", PRD_MARK);
            parameters.Add("EST_ITM", EST_ITM);
            return CDataSetDataManager.GetDataSet("MRPBom.rem", parameters);
        }
        /// <summary>
        /// 按照rID_NO、rPRD_NO查找ECN资料
        /// </summary>
        /// <param name="rID_NO">rID_NO</param>
        /// <param name="rPRD_NO">rPRD_NO</param>
        /// <returns>返回符合条件的数据集</returns>
        public static PriratecDataSet TBL_PRD_ECNFindKey(string rID_NO, string rPRD_NO)
        {
            // Passes rID_NO under the BOM_NO key, so the operation matches it against that
            // parameter; the result comes from Mrpcond.rem rather than MRPBom.rem.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("TBL_PRD_ECNFindKey", "");
            parameters.Add("BOM_NO", rID_NO);
            parameters.Add("PRD_NO", rPRD_NO);
            return CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);

        }
        /// <summary>
        /// virPrd按照bom_No,prd_No,prd_Mark查找
        /// </summary>
        /// <param name="BOM_NO">BOM_No</param>
        /// <param name="PRD_NO">PRD_No</param>
        /// <param name="PRD_MARK">特征码</param>
        /// <returns>返回DataRow，无则返回Null</returns>
        public static System.Data.DataRow TBL_VIRPRDLocate(string BOM_NO, string PRD_NO, string PRD_MARK)
        {
            // Looks up by BOM, product and mark only, without bill or line. It returns the first
            // row, or null when the DataSet is null or its first table is empty.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("TBL_VIRPRDLocate", "");
            parameters.Add("BOM_NO", BOM_NO);
            parameters.Add("PRD_NO", PRD_NO);
            parameters.Add("PRD_MARK", PRD_MARK);
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("MRPBom.rem", parameters);
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0];
                }
            }
            return null;
        }
        /// <summary>
        /// 按包装数量向上取整的订单数量
        /// </summary>
        /// <param name="rQty">p_qty</param>
        /// <param name="cQty">pk3_qty</param>
        /// <returns>订单数量</returns>
        public static decimal OrderQty(decimal rQty, decimal cQty)
        {
            // Rounds rQty up to a whole multiple of cQty, and a cQty of zero or less returns rQty
            // unchanged. For rQty = 10 and cQty = 4 the ratio 2.5 has a fraction, so it becomes 3
            // and the result is 12; rQty = 8 gives exactly 2 and stays 8. A negative rQty is not
            // rounded: -10 / 4 = -2.5 leaves a negative fraction, so -10 is returned.
            decimal orderQty = rQty;
            if (cQty <= 0) { return orderQty; }
            decimal Qty_cnt = rQty / cQty;
            decimal tmpQty = Qty_cnt - Math.Truncate(Qty_cnt);
            if (tmpQty > 0) { Qty_cnt = Math.Truncate(Qty_cnt) + 1; }
            orderQty = Qty_cnt * cQty;
            return orderQty;
        }
        /// <summary>
        /// 更新virtualprd
        /// </summary>
        /// <param name="ds">dataset</param>
        /// <returns>是否成功</returns>
        public static bool UpdateVirPRD(PriratecDataSet ds)
        {
            // Sends the whole DataSet as the VIRPRD parameter and returns the boolean reported by
            // the MRPBom.rem operation.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("UpdateVirPRD", "");
            parameters.Add("VIRPRD", ds);
            return CBooleanDataManager.GetBoolean("MRPBom.rem", parameters);
        }
        /// <summary>
        /// 根据WH转换为WH_NAME
        /// </summary>
        /// <param name="wh">wh</param>
        /// <returns>wh_name</returns>
        public static string WH_Name(string wh)//根据WH转换为WH_NAME
        {
            // Finds the warehouse by primary key in the local MY_WH table and returns its NAME, or
            // an empty string when no row matches.
            DataRow dr = new DataAssistant().LocalDataAssistant("MY_WH").Find(new object[] { wh });
            return (dr != null) ? dr["NAME"].ToString() : string.Empty;
        }

        public static string GetWHByCus(string cus_no)
        {
            // A null code is treated as empty, and single quotes are doubled so the value stays
            // one literal in the Select filter. Returns the WH of the first matching warehouse, or
            // an empty string when none matches.
            DataRow[] dr1 = new DataAssistant().LocalDataAssistant("MY_WH").Select(" CUS_NO='" + (cus_no ?? "").Replace("'", "''") + "'");
            if (dr1.Length > 0)
            {
                DataRow dr = dr1[0];
                if (dr != null)
                    return dr["WH"].ToString();
                else
                    return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
        public static string GetWHByDep(string dep)
        {
            // Same lookup as GetWHByCus, but filtering MY_WH on the DEP column.
            DataRow[] dr1 = new DataAssistant().LocalDataAssistant("MY_WH").Select(" DEP='" + (dep ?? "").Replace("'", "''") + "'");
            if (dr1.Length > 0)
            {
                DataRow dr = dr1[0];
                if (dr != null)
                    return dr["WH"].ToString();
                else
                    return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }

        public static void RecalcuUpByTax_ID(DataRow dr, string ssUpFieldName, string ssAmtnFieldName, string ssAmtnNetFieldName, string ssTaxFieldName, int iTaxMod, int OldTaxMod, decimal iTaxRate, decimal dfExchangRate, out bool ChkUpValidate)
        {
            // Converts a row's unit price by the tax rate when the tax mode switches to or from 2,
            // then rebuilds the amount from the new price. RecalcuTax then splits the amount into
            // net and tax, and the original net-plus-tax total is kept. ChkUpValidate reports
            // whether the price path ran.
            decimal fUnitPrice = 0;

            decimal sPar_UPR = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_UPR;
            // The rate arrives as a percentage, so 13 becomes 0.13.
            decimal fTaxRate = iTaxRate / 100;

            ChkUpValidate = false;

            bool NoNeedRecalc = false;

            // No price change is made when the company's CHANGUPBYTAX_ID setting is not T, when
            // the mode is unchanged, or when neither the old nor the new mode is 2. In those cases
            // only the amounts are recalculated, with 1 as iWhichOneChanged, and ChkUpValidate
            // stays false.
            NoNeedRecalc = (Priratec.Global.CompHelper.Information.CompanyInfo.CHANGUPBYTAX_ID.Equals("T") == false || iTaxMod == OldTaxMod || (OldTaxMod != 2 && iTaxMod != 2));
            if (NoNeedRecalc)
            {
                RecalcuTax(dr, ssAmtnFieldName, ssAmtnNetFieldName, ssTaxFieldName, 1, iTaxMod, iTaxRate, dfExchangRate, true);
                return;
            }
            else
            {
                // 进行含税和不含税间转换            
                fUnitPrice = Convert2Decimal(dr[ssUpFieldName]);
                // The original net and tax are kept so their sum can be restored after the
                // recalculation.
                decimal iOrgAmtn = Convert2Decimal(dr[ssAmtnNetFieldName]);
                decimal iOrgTax = Convert2Decimal(dr[ssTaxFieldName]);
                // ChkUpValidate was set to false above, so this makes it true on the conversion
                // path.
                ChkUpValidate = !ChkUpValidate;
                // Leaving mode 2 multiplies the price by 1 + rate, and entering mode 2 divides by
                // it; at 13 percent, 100 becomes 113 or 113 becomes 100. Only one direction runs,
                // since the case where both modes are 2 was excluded above.
                if (OldTaxMod == 2)
                {
                    // 将税过的值变为没有过税的值.
                    fUnitPrice = Convert2Decimal(fUnitPrice * (1 + fTaxRate));
                    dr[ssUpFieldName] = fUnitPrice;
                }
                else if (iTaxMod == 2)
                {
                    // 将没有过税的值变为过税的值
                    fUnitPrice = Convert2Decimal(fUnitPrice / (1 + fTaxRate));
                    dr[ssUpFieldName] = fUnitPrice;
                }
                // The amount is rebuilt only when the row has a QTY column; otherwise the stored
                // amount is kept.
                if (dr.Table.Columns.Contains("QTY"))
                {
                    dr[ssAmtnFieldName] = Convert2Decimal(dr[ssUpFieldName]) * Convert2Decimal(dr["QTY"]);

                    // DIS_CNT is a percentage. A negative value is taken as a reduction from 100,
                    // so -10 gives 90, and 0 is treated as 100.
                    decimal DCRate;
                    DCRate = 100;
                    if (dr.Table.Columns.Contains("DIS_CNT"))
                    {
                        DCRate = Convert2Decimal(dr["DIS_CNT"]);
                        if (DCRate < 0) { DCRate = 100 + DCRate; }
                        if (DCRate == 0)
                        {
                            DCRate = 100;
                        }
                    }
                    // UP_QTY1 is the discounted amount divided by QTY1. It is set only when all
                    // the needed columns exist and QTY1 is non-zero, which keeps the division from
                    // failing.
                    if (dr.Table.Columns.Contains("QTY1"))
                        if (dr.Table.Columns.Contains("UP_QTY1"))
                            if (Convert2Decimal(dr["QTY1"]) != 0)
                                dr["UP_QTY1"] = ((Convert2Decimal(dr[ssUpFieldName]) * Convert2Decimal(dr["QTY"])) * (DCRate / 100)) / (Convert2Decimal(dr["QTY1"]));
                    // UP_QTY1_LOST divides UP_LOST × QTY_LOST by QTY1_LOST, under the same column
                    // and non-zero checks.
                    if (dr.Table.Columns.Contains("QTY1_LOST"))
                        if (dr.Table.Columns.Contains("UP_QTY1_LOST"))
                            if (dr.Table.Columns.Contains("UP_LOST"))
                                if (Convert2Decimal(dr["QTY1_LOST"]) != 0 && dr.Table.Columns.Contains("QTY_LOST"))
                                    dr["UP_QTY1_LOST"] = (Convert2Decimal(dr["UP_LOST"]) * Convert2Decimal(dr["QTY_LOST"])) / Convert2Decimal(dr["QTY1_LOST"]);
                    // For rows with a PRD_NO column, the discount percentage and the fixed
                    // AMT_DIS_CNT are applied only when an AMT_DIS_CNT column exists. UP_LOST ×
                    // QTY_LOST is then subtracted from whatever amount stands. For example price
                    // 113, QTY 10, DIS_CNT 90 and AMT_DIS_CNT 17 give 1017 - 17 = 1000.
                    if (dr.Table.Columns.Contains("PRD_NO"))
                    {
                        if (dr.Table.Columns.Contains("AMT_DIS_CNT"))
                        {
                            dr[ssAmtnFieldName] = Convert2Decimal(dr[ssUpFieldName]) * Convert2Decimal(dr["QTY"]) * (DCRate / 100) - Convert2Decimal(dr["AMT_DIS_CNT"]);
                        }
                        if (dr.Table.Columns.Contains("UP_LOST"))
                        {
                            if (dr.Table.Columns.Contains("QTY_LOST"))
                            {
                                dr[ssAmtnFieldName] = Convert2Decimal(dr[ssAmtnFieldName]) - Convert2Decimal(dr["UP_LOST"]) * Convert2Decimal(dr["QTY_LOST"]);
                            }
                        }
                    }
                }
                // Once the amount is rebuilt, RecalcuTax splits it into net and tax, with 1 as
                // iWhichOneChanged.
                RecalcuTax(dr, ssAmtnFieldName, ssAmtnNetFieldName, ssTaxFieldName, 1, iTaxMod, iTaxRate, dfExchangRate, true);
                // If the total changed, the tax absorbs the difference so that net plus tax equals
                // the original, and the amounts are recomputed with 3 as iWhichOneChanged. For
                // example an original 100 + 13 against a new net of 100.01 sets the tax to 12.99.
                if (iOrgAmtn + iOrgTax != Convert2Decimal(dr[ssAmtnNetFieldName]) + Convert2Decimal(dr[ssTaxFieldName]))
                {
                    dr[ssTaxFieldName] = iOrgAmtn + iOrgTax - Convert2Decimal(dr[ssAmtnNetFieldName]);
                    RecalcuTax(dr, ssAmtnFieldName, ssAmtnNetFieldName, ssTaxFieldName, 3, iTaxMod, iTaxRate, dfExchangRate, true);
                }
            }
        }
        public static void RecalcuTax(DataRow dr, string ssAmtnFieldName, string ssAmtnNetFieldName, string ssTaxFieldName, int iWhichOneChanged, int iTaxMod, decimal iTaxRate, decimal dfExchangRate, Boolean NeedRefineDEC)
        {
            // Forwards every argument unchanged to CommonHelper.RecalcuAmt.
            CommonHelper.RecalcuAmt(dr, ssAmtnFieldName, ssAmtnNetFieldName, ssTaxFieldName, iWhichOneChanged, iTaxMod, iTaxRate, dfExchangRate, NeedRefineDEC);
        }
        /// <summary>
        /// 应该在写给客户看的报价单据中写，品号是否采用"报价单位"
        /// </summary>
        /// <param name="BilID">bil_id</param>
        /// <param name="rPrd_NO">prd_no</param>
        /// <param name="_drprdt">指定的即时dr_prdt</param>
        /// <returns>True 或 false</returns>
        public static Boolean isQUOTE_UTForPRD(int BilID, string rPrd_NO, System.Data.DataRow _drprdt)
        {
            // An empty product number returns false without any lookup, and a null _drprdt is
            // replaced by a fresh product lookup.
            Boolean bR = false;
            if (rPrd_NO.Length == 0) { return bR; }
            if (_drprdt == null)
            {
                _drprdt = CommonHelper.GetPrdtByPrd_No(rPrd_NO);
            }
            if (_drprdt != null)
            {
                // BilID 1 to 3 selects the QUOTE_UT1 to QUOTE_UT3 column, and the answer is true
                // when that column holds 2. Any other BilID, or a product that cannot be found,
                // gives false.
                switch (BilID)
                {
                    case 1:
                        bR = _drprdt["QUOTE_UT1"].ToString().Equals("2");
                        break;
                    case 2:
                        bR = _drprdt["QUOTE_UT2"].ToString().Equals("2");
                        break;
                    case 3:
                        bR = _drprdt["QUOTE_UT3"].ToString().Equals("2");
                        break;
                }
            }
            return bR;
        }
        /// <summary>
        /// Rounds rather than truncates: both branches call Math.Round, whose default midpoint rule
        /// rounds to even. So 2.345 at 2 places gives 2.34 and 2.355 gives 2.36, and Position 0
        /// rounds to a whole number the same way.
        /// </summary>
        public static decimal FloatCut(decimal fVar, int Position)
        {
            // 返回浮点运算截位的结果

            if (Position == 0) { return Math.Round(fVar, 0); }
            else
            {
                return Math.Round(fVar, Position);
            }
        }
        /// <summary>
        /// 尾数分摊
        /// </summary>
        /// <param name="TotalAmt">总金额</param>
        /// <param name="FieldName">分摊的字段名</param>
        /// <param name="ReferFieldName">参照的字段名</param>
        /// <param name="_dt">DataTable</param>
        /// <param name="iDecType">0为AMT精度1为税金精度</param>
        /// <param name="PNeedExitSrch">保留参数</param>
        public static void AllotAmtns1(decimal TotalAmt, string FieldName, string ReferFieldName, System.Data.DataTable _dt, int iDecType, Boolean PNeedExitSrch)
        {
            // Spreads TotalAmt over the current, non-deleted rows in proportion to ReferFieldName.
            // Each share is rounded to the amount or tax precision, and the last row gets the
            // remainder so the shares add up to TotalAmt. For example 100 over three rows with
            // equal reference values writes 33.33, 33.33 and 33.34 at two places.
            decimal ReferAmtnSum;
            decimal AllotedAmt;
            decimal OneItemAmtn;
            int n = 0;
            int i;
            Priratec.Common.CommonVar.DecimalDigitsInfo lInfo = Priratec.Global.CompHelper.Information.DecimalDigitsInfo;
            Priratec.Common.CommonVar.DecimalDigitsInfo.SysDecimalDigits sInfo = lInfo.System;
            int sPar_AMT = sInfo.POI_AMT;
            int sPar_TAX = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
            n = 1;
            ReferAmtnSum = 0;
            AllotedAmt = 0;
            // iDecType 0 picks the amount precision POI_AMT; any other value picks POI_TAX.
            i = sPar_AMT;
            if (iDecType == 0)
            {
                i = sPar_AMT;
            }
            else
            {
                i = sPar_TAX;
            }

            DataRow[] rows = _dt.Select("", "", DataViewRowState.CurrentRows);
            n = rows.Length;
            // No rows, or a reference sum of zero, leaves the table untouched; the zero check also
            // keeps the division below from failing.
            if (n == 0)
            {
                return;
            }
            for (int j = 0; j <= n - 1; j++)
            {
                DataRow dr = rows[j];
                ReferAmtnSum = ReferAmtnSum + Convert2Decimal(dr[ReferFieldName]);
            }
            if (ReferAmtnSum == 0)
            {
                return;
            }
            bool NeedRefineDEC = false;
            // The loop is 1-based, so rows[j - 1] is the current row and j == n marks the last
            // one.
            for (int j = 1; j <= n; j++)
            {
                if (j == n)
                {
                    OneItemAmtn = TotalAmt - AllotedAmt;
                    // When TAX is being spread and the last row's tax is 0, the unrounded
                    // remainder goes to the nearest earlier row with non-zero tax. Only if no such
                    // row exists is it added to the last row. NeedRefineDEC here just records
                    // whether such a row was found.
                    if (FieldName.Equals("TAX") && Convert2Decimal(rows[j - 1][FieldName]) == 0)
                    {
                        // 当最后一行的税为0时,尾数分摊要放在最后一个带税的行里处理
                        NeedRefineDEC = false;
                        for (int k = (j); k >= 1; k--)
                        {
                            if (Convert2Decimal(rows[k - 1][FieldName]) != 0)
                            {
                                NeedRefineDEC = true;
                                rows[k - 1][FieldName] = Convert2Decimal(rows[k - 1][FieldName]) + OneItemAmtn;
                                break;
                            }
                        }
                        if (!NeedRefineDEC)
                            rows[j - 1][FieldName] = Convert2Decimal(rows[j - 1][FieldName]) + OneItemAmtn;
                    }
                    else
                    {
                        // Otherwise the rounded remainder replaces the last row's value, except
                        // that a TAX value of zero or below is left as it is.
                        OneItemAmtn = FloatCut(OneItemAmtn, i);
                        if (!FieldName.Equals("TAX") || Convert2Decimal(rows[j - 1][FieldName]) > 0)
                        {
                            rows[j - 1][FieldName] = OneItemAmtn;
                        }
                    }
                }
                else
                {
                    // When TAX is spread, rows with zero tax keep zero tax and take no share;
                    // their share ends up in the last-row remainder.
                    if (FieldName.Equals("TAX") && Convert2Decimal(rows[j - 1][FieldName]) == 0)
                    {
                        // 当当前行税为0时,无需计算,继续下一行
                        continue;
                    }
                    else
                    {
                        // A row's share is its reference value times TotalAmt divided by the
                        // reference sum. Only written shares count toward AllotedAmt, so a TAX row
                        // with negative tax is skipped and its share also lands in the remainder.
                        OneItemAmtn = Convert2Decimal(rows[j - 1][ReferFieldName]) * TotalAmt / ReferAmtnSum;
                        OneItemAmtn = FloatCut(OneItemAmtn, i);
                        if (!FieldName.Equals("TAX") || Convert2Decimal(rows[j - 1][FieldName]) > 0)
                        {
                            rows[j - 1][FieldName] = OneItemAmtn;
                            AllotedAmt = AllotedAmt + OneItemAmtn;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 尾数分摊
        /// </summary>
        /// <param name="_dt">DataTable</param>
        /// <param name="OldAmtn_Net">未税总金额</param>
        /// <param name="OldTax">税金</param>
        /// <param name="OldTotal">总金额</param>
        /// <param name="SameTaxRatio">相同的税</param>
        /// <param name="fTempDis_Cnt">折扣</param>
        /// <param name="Amtn_NetFldName">未税金额</param>
        /// <param name="TaxFldName">税金字段名</param>
        public static void AllotAmtns2(DataTable _dt, decimal OldAmtn_Net, decimal OldTax, decimal OldTotal, decimal SameTaxRatio, decimal fTempDis_Cnt, string Amtn_NetFldName, string TaxFldName)
        {
            // Compares the stored net total with the net derived from OldTotal at rate
            // SameTaxRatio, and moves the rounding gap onto one row. Net shifts one way and tax
            // the other, so that row's net plus tax is unchanged.
            decimal nByTaxID_Amtn_Net;
            decimal nNewNetAmtn;
            decimal nByTaxID_anst_Net;
            Boolean AlloweNeg;

            // For example OldTotal 113 at a ratio of 13 gives 100.00; if OldAmtn_Net is already
            // 100.00, nothing is changed.
            nByTaxID_Amtn_Net = (Math.Round(OldTotal / (1 + SameTaxRatio / 100), Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT));

            // 找出原先未税对应的含税价和现在的含税价的差额，修正到该数字
            if (nByTaxID_Amtn_Net == OldAmtn_Net)
                return;
            // The gap is scaled by fTempDis_Cnt and rounded to amount precision. With OldAmtn_Net
            // 99.99 and fTempDis_Cnt 1, net moves by +0.01 and tax by -0.01.
            nNewNetAmtn = (Math.Round((nByTaxID_Amtn_Net - OldAmtn_Net) * fTempDis_Cnt, Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT));
            nByTaxID_anst_Net = -nNewNetAmtn;

            AlloweNeg = false;
            DataRow[] rows = _dt.Select("", "", DataViewRowState.CurrentRows);
            int n = rows.Length;
            int index = 0;
            // Searches from the last row backwards for a row whose net keeps its sign after the
            // shift and whose tax stays at or above zero.
            for (int j = n - 1; j >= 0; j--)
            {
                DataRow dr = rows[j];
                if (((Convert2Decimal(dr[Amtn_NetFldName]) >= 0 && (Convert2Decimal(dr[Amtn_NetFldName]) + nNewNetAmtn) >= 0) && ((Convert2Decimal(dr[TaxFldName]) + nByTaxID_anst_Net) >= 0)) ||
                    ((Convert2Decimal(dr[Amtn_NetFldName]) <= 0 && (Convert2Decimal(dr[Amtn_NetFldName]) + nNewNetAmtn) <= 0) && ((Convert2Decimal(dr[TaxFldName]) + nByTaxID_anst_Net) >= 0)))
                {
                    AlloweNeg = true;
                    index = j;
                    break;
                }
            }
            // When no row qualifies, the last row takes the shift anyway.
            if (!AlloweNeg)
            {
                index = n - 1;
            }
            rows[index][Amtn_NetFldName] = Convert2Decimal(rows[index][Amtn_NetFldName]) + nNewNetAmtn;
            rows[index][TaxFldName] = Convert2Decimal(rows[index][TaxFldName]) + nByTaxID_anst_Net;
        }
        /// <summary>
        /// 按照仓库代号查找仓库资料
        /// </summary>
        /// <param name="wh">仓库代号</param>
        /// <returns>返回符合条件的DataRow，无则Null</returns>
        public static System.Data.DataRow GetWhInfobyWh(string wh)
        {
            // Returns the MY_WH row whose primary key is this warehouse code, or null when none
            // matches.
            DataRow dr = new DataAssistant().LocalDataAssistant("MY_WH").Find(new object[] { wh });
            return dr;
        }
        /// <summary>
        /// 重写，如果isTrue为真反回前者， 否则返回后者值
        /// </summary>
        /// <param name="isTrue">判断是否为真</param>
        /// <param name="LeftValue">为真返回的值</param>
        /// <param name="RightValue">否则返回的值</param>
        /// <returns>返回数值</returns>
        public static System.Decimal IIF(bool isTrue, System.Decimal LeftValue, System.Decimal RightValue)
        {
            // Unlike the ?: operator, both values are evaluated by the caller before IIF picks
            // one, so neither may rely on the condition to be valid.
            return isTrue ? LeftValue : RightValue;
        }
        /// <summary>
        /// 重写，如果isTrue为真反回前者， 否则返回后者值
        /// </summary>
        /// <param name="isTrue">判断是否为真</param>
        /// <param name="LeftValue">为真返回的值</param>
        /// <param name="RightValue">否则返回的值</param>
        /// <returns>返回字符串</returns>
        public static System.String IIF(bool isTrue, System.String LeftValue, System.String RightValue)
        {
            // Makes the same choice for strings; a null on the chosen side is returned as null.
            return isTrue ? LeftValue : RightValue;
        }

    }
}
