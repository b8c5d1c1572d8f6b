/*
 * Works out order and minimum-order quantities, customer unit prices and available stock for
 * items, and opens a multi-select picker over code/name rows. Quantities are moved between unit
 * "1" and packing units "2" and "3" by ReCalcQTY, which reads the PK2_QTY and PK3_QTY factors from
 * the item master row returned by CommonHelper.GetPrdtByPrd_No. Customer-specific settings come
 * from PRDT_CUSFindKey and fall back to the item row. Server values are fetched by passing a
 * parameter dictionary to "Mrpcond.rem", "Wh.rem" or "MRPBom.rem"; the first key names the
 * operation. Convert2Decimal turns null, empty or unparsable fields into 0, which is how an unset
 * value is detected.
 */
using System; 
using System.Collections.Generic;
using System.Dynamic;
using System.Data; 
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Web.UI.HtmlControls;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public partial class MrpComm
    {
        //計價數量
        public static decimal PrdCus_HS(String rPRD_NO, String rCUS_NO, String rUnit, decimal rQty, out decimal rQty_2)
        {
            // pResult is the order quantity returned in the caller's unit rUnit; rQty_2 reports a
            // packing quantity (QTY_LOW), but some paths leave it at 0.
            Decimal pResult = 0; 
            Decimal QTY_MIN = 0;
            Decimal QTY_LOW = 0;
            Boolean ihaveorder = false;
            String pUnit_LOW = "";
            Decimal pOrderQty = 0;
            // rowPXC is the customer/item setting row, or null when none exists; rrow is the item
            // master row and is indexed without a null check, so rPRD_NO is expected to exist.
            DataRow rowPXC = PRDT_CUSFindKey(rPRD_NO, rCUS_NO);
            DataRow rrow = CommonHelper.GetPrdtByPrd_No(rPRD_NO);
            // A customer rule applies only when a customer number is given and a setting row was
            // found; rCUS_NO must not be null because its Length is read.
            ihaveorder = (rCUS_NO.Length > 0 && rowPXC != null);
            rQty_2 = 0;

            // This branch applies when the customer row sets a packing quantity. Otherwise the
            // branch at the else uses the item's own QTY_LOW.
            if (ihaveorder == true && Convert2Decimal(rowPXC["QTY_LOW"]) > 0)
            {
                //客戶MOQ的數量
                QTY_MIN = Convert2Decimal(rowPXC["QTY_MIN"]);
                //如果客別中為0則直接拿料號中的QTY_MIN
                if (QTY_MIN == 0)
                    QTY_MIN = Convert2Decimal(rrow["QTY_MIN"]);
                //客戶設定的MOQ單位
                pUnit_LOW = rowPXC["UNIT"].ToString();
                //客戶設定的一般單位
                QTY_LOW = Convert2Decimal(rowPXC["QTY_LOW"]);
                // Both sides are brought to unit "1" before comparing. When the customer's QTY_MIN
                // was 0 and the item QTY_MIN was taken instead, the conversion below is skipped
                // because it tests the customer column, so the item value is treated as already
                // being in unit "1".
                if (rUnit != pUnit_LOW)
                {
                    //如果MOQ數量不為0將其轉換為1號單位的數量                    
                    if (Convert2Decimal(rowPXC["QTY_MIN"]) > 0)
                        QTY_MIN = ReCalcQTY(rPRD_NO, pUnit_LOW, "1", QTY_MIN);
                    //將目前的數量轉換到1號單位，轉換到1號單位的目的是為了比較用的
                    rQty  = ReCalcQTY(rPRD_NO, rUnit, "1", rQty);
                    // Below the minimum: the minimum, the request and the packing quantity go to
                    // GetMaxFromMin_Low in unit "1". The result is converted back to rUnit. rQty_2
                    // is not set on this path and stays 0.
                    if (QTY_MIN > 0 && rQty < QTY_MIN)
                    {
                        pResult = QTY_MIN;
                        //客戶MOQ和件數數量中取最大值
                        pResult = GetMaxFromMin_Low(pResult, rQty, QTY_LOW);
                        pResult = ReCalcQTY(rPRD_NO, "1", rUnit, pResult);
                        //將客戶設定件數轉換到1號單位
                        QTY_LOW = ReCalcQTY(rPRD_NO, pUnit_LOW, "1", QTY_LOW);

                    }
                    else
                    {
                        // At or above the minimum: the request and the customer packing quantity,
                        // both in unit "1", go to OrderQty. Then both the result and the packing
                        // quantity are converted back to rUnit, for example 60 pieces become 5
                        // when rUnit is "2" and PK2_QTY is 12.
                        pOrderQty = rQty;
                        //目前的數量和客戶件數數量件數數量中取最大值
                        //因為都是1號單位，所以可以直接比較
                        QTY_LOW = ReCalcQTY(rPRD_NO, pUnit_LOW, "1", QTY_LOW);
                        pResult = OrderQty(pOrderQty, QTY_LOW);
                        //最大值轉換到指定單位
                        pResult = ReCalcQTY(rPRD_NO, "1", rUnit, pResult);
                        //指定單位的最後返回值
                        rQty_2 = ReCalcQTY(rPRD_NO, "1", rUnit, QTY_LOW);
                    }
                }
                else
                {
                    //如果MOQ數量不為0將其轉換為1號單位的數量                    
                    if (Convert2Decimal(rowPXC["QTY_MIN"]) > 0)
                        QTY_MIN = ReCalcQTY(rPRD_NO, pUnit_LOW, "1", QTY_MIN);
                    //將目前的數量轉換到1號單位，轉換到1號單位的目的是為了比較用的
                    rQty = ReCalcQTY(rPRD_NO, rUnit, "1", rQty);
                    // Same unit as the customer setting: the request is still converted to unit
                    // "1" before it is compared with the minimum.
                    if (QTY_MIN > 0 && rQty < QTY_MIN)
                    {
                        // The customer QTY_LOW is passed without conversion here, unlike the
                        // pUnit_LOW-to-"1" conversion done in the other-unit branch.
                        pResult = QTY_MIN;
                        //客戶設定的MOQ和客戶設定的MOQ件數中取大的
                        //此次的MOQ數量
                        pResult = GetMaxFromMin_Low(pResult, rQty, QTY_LOW);
                        //將結果轉換到RUNIT之後返回
                        pResult = ReCalcQTY(rPRD_NO, "1", rUnit, pResult);
                    }
                    else
                    {
                        // rQty_2 here is the customer QTY_LOW exactly as stored, in the customer's
                        // unit.
                        pOrderQty = rQty;
                        //客戶設定的MOQ和客戶設定的MOQ件數中取大的
                        pResult = OrderQty(pOrderQty, QTY_LOW);
                        rQty_2 = QTY_LOW;
                    }
                }
            }
            else
            {
                // With no customer packing quantity, a positive customer minimum is still
                // honoured. Otherwise the item minimum is used.
                if (ihaveorder == true && Convert2Decimal(rowPXC["QTY_MIN"]) > 0)
                {
                    QTY_MIN = Convert2Decimal(rowPXC["QTY_MIN"]);
                }
                //客戶設定的MOQ為0，拿料號設定的最低購量比較
                if (QTY_MIN.Equals(0))
                {
                    //若料號件數MOQ單位也不存在，則直接使用料號設定MOQ
                    QTY_MIN = Convert2Decimal(rrow["QTY_MIN"]);
                }
                // The packing quantity in this branch always comes from the item row, even when a
                // customer row exists.
                QTY_LOW = Convert2Decimal(rrow["QTY_LOW"]);
                // For unit "1" no conversion is needed, and rQty_2 returns the item QTY_LOW
                // unchanged on both sub-paths.
                if (rUnit.Equals("1"))
                {
                    if (QTY_MIN > 0 && rQty < QTY_MIN)
                    {
                        pResult = QTY_MIN;
                        pResult = GetMaxFromMin_Low(pResult, rQty, QTY_LOW);
                        rQty_2 = QTY_LOW;

                    }
                    else
                    {
                        pOrderQty = rQty;
                        pResult = OrderQty(pOrderQty, QTY_LOW);
                        rQty_2 = QTY_LOW;
                    }
                }
                else
                {
                    // Here rQty is compared with QTY_MIN as given. QTY_MIN is then converted from
                    // rUnit into unit "1" for GetMaxFromMin_Low, and the result is converted back
                    // to rUnit.
                    if (QTY_MIN > 0 && rQty < QTY_MIN)
                    {
                        pResult = ReCalcQTY(rPRD_NO, rUnit, "1", QTY_MIN);
                        pResult = GetMaxFromMin_Low(pResult, rQty, QTY_LOW);
                        pResult = ReCalcQTY(rPRD_NO, "1", rUnit, pResult);
                        rQty_2 = ReCalcQTY(rPRD_NO, "1", rUnit, QTY_LOW);
                    }
                    else
                    {
                        // The request is expressed in unit "1" to match the item QTY_LOW, and the
                        // result and the packing quantity are both returned in rUnit.
                        pOrderQty = ReCalcQTY(rPRD_NO, rUnit, "1", rQty);
                        pResult = OrderQty(pOrderQty, QTY_LOW);
                        pResult = ReCalcQTY(rPRD_NO, "1", rUnit, pResult);
                        rQty_2 = ReCalcQTY(rPRD_NO, "1", rUnit, QTY_LOW);
                    }
                }


            }
            return pResult;
        }

        //考慮該料號MOQ情況以及客戶MOQ情況找出最小購量戒數量 依不同單位呈現
        public static decimal GetQty_Min(string rPrd_NO, string rCus_No, string rUnit, decimal rQty, out decimal rQty_2)
        {
            // Returns the minimum order quantity expressed in rUnit. rQty_2 returns the packing
            // quantity in the unit it was stored in.
            decimal QTY_MIN = 0;
            rQty_2 = 0;//返回MOQ單位的數量

            //先找出該料號的MOQ最低購量
            DataRow row = CommonHelper.GetPrdtByPrd_No(rPrd_NO);
            // With no item row, both the minimum and rQty_2 are 0.
            if (row == null)
            {
                return QTY_MIN;
            }
            //在查sale01與product02之間有純在客戶料號QTY_MIN則使用客戶MOQ 單位)與QTY_LOW(件數)之比較 只QtyMinConvert由Unit值
            bool ihaveorder = false;
            // The customer row counts only when a customer number is given; an empty rCus_No
            // ignores any setting.
            DataRow rowPXC = PRDT_CUSFindKey(rPrd_NO, rCus_No);
            if (rCus_No.Length > 0 && rowPXC != null)
            {
                ihaveorder = true;
            }

            String pUnit_LOW = ""; ;
            // A customer row with a packing quantity takes its minimum and packing quantity from
            // that row.
            if (ihaveorder == true && Convert2Decimal(rowPXC["QTY_LOW"]) > 0)
            {
                QTY_MIN = Convert2Decimal(rowPXC["QTY_MIN"]);//客戶MOQ
                pUnit_LOW = rowPXC["UNIT"].ToString();//客戶設定的MOQ單位
                // rQty_2 is the customer QTY_LOW without conversion to rUnit.
                rQty_2 = Convert2Decimal(rowPXC["QTY_LOW"]);//客戶設定的件數購量

                if (QTY_MIN > 0)
                {
                    // The customer minimum is stored in the customer unit. For example, a minimum
                    // of 2 in unit "2" with PK2_QTY 12 and rUnit "1" gives 24.
                    QTY_MIN = ReCalcQTY(rPrd_NO, pUnit_LOW, rUnit, QTY_MIN);//改為依指定單位來換算數量 
                }
                // A customer minimum of 0 falls back to the item minimum, which is taken as unit
                // "1" before conversion.
                if (QTY_MIN == 0)
                {
                    QTY_MIN = Convert2Decimal(row["QTY_MIN"]);
                    QTY_MIN = ReCalcQTY(rPrd_NO, "1", rUnit, QTY_MIN);//改為依指定單位來換算數量 
                }
            }
            else
            {
                // A customer row without a packing quantity can still supply a positive minimum in
                // its own unit.
                if (ihaveorder == true && Convert2Decimal(rowPXC["QTY_MIN"]) > 0)
                {
                    QTY_MIN = Convert2Decimal(rowPXC["QTY_MIN"]);
                    pUnit_LOW = rowPXC["UNIT"].ToString();
                    QTY_MIN = ReCalcQTY(rPrd_NO, pUnit_LOW, rUnit, QTY_MIN);//改為依指定單位來換算數量 
                }
                if (QTY_MIN == 0)
                {
                    QTY_MIN = Convert2Decimal(row["QTY_MIN"]);
                    QTY_MIN = ReCalcQTY(rPrd_NO, "1", rUnit, QTY_MIN);//改為依指定單位來換算數量 
                }
                // In this branch the packing quantity always comes from the item row.
                rQty_2 = Convert2Decimal(row["QTY_LOW"]);
            }
            return QTY_MIN;
        }


        /// <summary>
        /// 該函數直接在存儲過程中取數量再傳回
        /// </summary>
        /// <param name="rPrd_No"></param>
        /// <param name="rCus_No"></param>
        /// <param name="rUnit"></param>
        /// <param name="rFLDQTY"></param>
        /// <param name="rSUP_PRD_NO"></param>
        /// <param name="rQTY"></param>
        /// <returns></returns>
        public static decimal GetPrdQty_Low(string rPrd_No, string rCus_No, string rUnit, string rFLDQTY, string rSUP_PRD_NO, decimal rQTY, out decimal rQty_2)
        {            
            // MOQ_QTY starts as the request, so an rFLDQTY other than the three handled names
            // returns rQTY unchanged.
            decimal MOQ_QTY = rQTY;
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            // The first entry names the server operation; the rest are its arguments, and each key
            // can be added only once.
            paraList.Add("GetPrdQty_Low", "");
            paraList.Add("PRD_NO", rPrd_No);
            paraList.Add("CUS_NO", rCus_No);
            paraList.Add("UNIT", rUnit);
            paraList.Add("FLDQTY", rFLDQTY);
            paraList.Add("SUP_PRD_NO", rSUP_PRD_NO);
            paraList.Add("QTY", rQTY);
            decimal tempResult = Priratec.RemotingManagement.Data.CDecimalDataManager.GetDecimal("Mrpcond.rem", paraList);
            // rQty_2 receives the raw server value before any rounding.
            rQty_2 = tempResult;
            long Fors = 0;
            long dd = (long)tempResult;
            if (rFLDQTY.Equals("QTY_MIN"))
            {                
                // The minimum is rounded to the POI_QTY decimal places configured for the system.
                MOQ_QTY = Math.Round(tempResult, Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
            }
            else if (rFLDQTY.Equals("QTY_LOW"))
            {
                // With a zero request, the rounded packing quantity itself is returned.
                if (rQTY == 0)
                {
                    MOQ_QTY = Math.Round(tempResult, Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
                    return MOQ_QTY; ;
                }

                int temppoi_qty;
                temppoi_qty = Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;

                // Exp(n·ln10) is 10^n, so both values become integers counted in the smallest
                // decimal step. For example, POI_QTY 2 and rQTY 12.5 give Fors 1250; rounding to
                // even absorbs floating-point error in the power.
                Fors = (long)(Math.Round(rQTY * Convert2Decimal(Math.Exp(Convert2Double(temppoi_qty) * Math.Log(10, Math.E))), MidpointRounding.ToEven));
                dd = (long)(Math.Round(tempResult * Convert2Decimal(Math.Exp(Convert2Double(temppoi_qty) * Math.Log(10, Math.E))), MidpointRounding.ToEven));

                // A packing quantity that rounds to zero cannot be used as a multiple, so the
                // request is returned as is.
                if (dd == 0)
                {
                    MOQ_QTY = rQTY;
                    return MOQ_QTY; ;
                }

                // Fors / dd is integer division, so this rounds up to the next whole lot. For
                // example, Fors 1250 and dd 600 give (2+1)·600/100 = 18.
                if ((Fors % dd) > 0)
                {
                    MOQ_QTY = (Math.Floor(Convert2Decimal(Fors / dd)) + 1) * dd / Convert2Decimal(Math.Exp(Convert2Double(temppoi_qty) * Math.Log(10, Math.E)));
                }
                else
                {
                    // An exact multiple keeps its size. For example, Fors 1200 and dd 600 give
                    // 2·600/100 = 12.
                    MOQ_QTY = Math.Floor(Convert2Decimal(Fors / dd)) * dd / Convert2Decimal(Math.Exp(Convert2Double(temppoi_qty) * Math.Log(10, Math.E)));
                }

            }
            else if (rFLDQTY == "QTY_ODR_MIN")
            {
                // QTY_ODR_MIN is only rounded, like QTY_MIN.
                MOQ_QTY = Math.Round(tempResult, Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
            }

            return MOQ_QTY;
        }

  
        /// <summary>
        /// Fetches the customer's unit price for an item from the server, and returns the discount
        /// through rDis_Rtn and the currency through rCUR_ID. READ_FLAG then selects how the price
        /// is rescaled to the unit rUNIT.
        /// </summary>
        public static decimal GetCusPrdUP1(string rCUS_NO, string rPRD_NO, string rWH, string rPRD_MARK, string rUNIT, string rBIL_TYPE, ref string rCUR_ID, decimal rQty, DateTime Bil_DD, out decimal rDis_Rtn, string rID_NO)
        {
            decimal mResult = 0;
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("GetCusPrdUP1", "");
            paraList.Add("CUS_NO", rCUS_NO);
            paraList.Add("PRD_NO", rPRD_NO);
            paraList.Add("WH", rWH);
            paraList.Add("PRD_MARK", rPRD_MARK);
            paraList.Add("UNIT", rUNIT);
            paraList.Add("BIL_TYPE", rBIL_TYPE);
            paraList.Add("CUR_ID", rCUR_ID);
            paraList.Add("QTY", rQty);
            paraList.Add("BIL_DD", Bil_DD);
            paraList.Add("ID_NO", rID_NO);
            PriratecDataSet tempDataset = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Mrpcond.rem", paraList);
            // Only the first row of the first table is read; the server call must return at least
            // one row.
            DataRow theRow = tempDataset.Tables[0].Rows[0];

            // The caller's rCUR_ID is replaced by the server's currency, or by an empty string
            // when none is returned.
            if (theRow["CUR_ID"].ToString().Length > 0)
            {
                rCUR_ID = theRow["CUR_ID"].ToString();
            }
            else
            {
                rCUR_ID = "";
            }
            rDis_Rtn = Convert2Decimal(theRow["DIS_RTN"]);
            mResult = Convert2Decimal(theRow["UP"]);
            Int32 tempReadFlag = 0;
            // READ_FLAG 2 and 3 trigger the rescaling below; any other value returns UP as
            // delivered.
            tempReadFlag = MrpConvert.AsInteger(theRow["READ_FLAG"]);
            //小計量換算
            DataRow PRDTrow = CommonHelper.GetPrdtByPrd_No(rPRD_NO);
            // The item row is read only here, and it is indexed without a null check.
            if (tempReadFlag == 2)
            {
                //報表中採用1號單位報價表達 得再將單價轉為小計量               
                if (PRDTrow["QUOTE_UT2"].ToString().Equals("2"))//是否按1號單位報價
                {
                    // When QUOTE_UT2 is "2", the price comes from UP1 instead of UP.
                    mResult = Convert2Decimal(theRow["UP1"]);
                }
                // Multiplies by the number of unit "1" in one rUNIT. For example, 3 per piece with
                // rUNIT "2" and PK2_QTY 12 gives 36. For rUNIT "1" the factor is 1.
                mResult *= ReCalcQTY(rPRD_NO, rUNIT, "1", 1);
            }
            // A positive price is divided by the exchange rate GetExc_Rto_HS returns for the
            // currency, the "PO" type and the bill date, then scaled to rUNIT like flag 2.
            if (tempReadFlag == 3 && mResult > 0)
            {
                //報表中是否有台幣單價且單價大於0
                mResult /= GetExc_Rto_HS(rCUR_ID, "PO", Bil_DD);
                mResult *= ReCalcQTY(rPRD_NO, rUNIT, "1", 1);
            }
            // The currency code "000000" is handed back to the caller as an empty string.
            if (rCUR_ID == "000000")
            {
                rCUR_ID = "";
            }
            return mResult;
        }

        /// <summary>
        /// Looks up a name in the local INDX table by key, and returns an empty string when the key
        /// is not found.
        /// </summary>
        public static string GetIdx_Name(string rIdx_No)
        {
            String rResult = string.Empty;
            DataAssistant dataAssistant = new DataAssistant();
            DataRow rrow = dataAssistant.LocalDataAssistant("INDX").Find(rIdx_No);
            if (rrow != null)
                rResult = rrow["NAME"].ToString();
            return rResult;
        }


        /// <summary>
        /// 把 object 轉型成 decimal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static decimal Convert2Decimal(object obj)
        {
            // Convert.ToString gives an empty string for null and DBNull, so missing values, empty
            // text and unparsable text all yield 0. Parsing follows the current culture.
            decimal result = 0;
            if (!string.IsNullOrEmpty(Convert.ToString(obj)))
            {
                if (!decimal.TryParse(Convert.ToString(obj), out result))
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Same rules as Convert2Decimal, producing a double.
        /// </summary>
        public static double Convert2Double(object obj)
        {
            double result = 0;
            if (!string.IsNullOrEmpty(Convert.ToString(obj)))
            {
                if (!double.TryParse(Convert.ToString(obj), out result))
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// 出貨庫別查詢
        /// </summary>
        /// <param name="rBat_No">批號</param>
        /// <param name="rPrd_No">料號</param>
        /// <param name="rWh">出貨庫別</param>
        /// <param name="rPRD_MARK">料號特徵(庫存K2)</param>
        /// <param name="rUnit">原單位</param>
        /// <param name="rRk_Dd">進貨日期</param>
        /// <param name="rDEP_RK">調撥入庫可用</param>
        /// <param name="OtherQtyField">可用量</param>
        /// <returns></returns>
        public static decimal Max_Out(string rBat_No, string rPrd_No, string rWh, string rPRD_MARK, string rUnit, DateTime rRk_Dd, string rDEP_RK, string OtherQtyField)
        {
            // Returns the quantity that can be issued, expressed in rUnit, or 0 when the item does
            // not exist.
            decimal rResult = 0;
            DataRow PRDTrow = CommonHelper.GetPrdtByPrd_No(rPrd_No);
            if (PRDTrow != null)
            {
                // The batch query is used only when a batch number is given and the item's CHK_BAT
                // is "T". Otherwise stock is taken for the whole item.
                if (string.IsNullOrEmpty(rBat_No) || (!string.IsNullOrEmpty(rBat_No) && !PRDTrow["CHK_BAT"].ToString().Equals("T")))
                {
                    rResult = GetQtyForPrdt1(rPrd_No, rWh, rPRD_MARK, OtherQtyField, rRk_Dd, rDEP_RK, 1);
                }
                else
                {
                    rResult = GetQtyForBat_No(rBat_No, rPrd_No, rWh, rPRD_MARK, OtherQtyField, rRk_Dd, rDEP_RK, 1);
                }
                // Stock is returned in unit "1" and converted here. Because ReCalcQTY returns its
                // input when the result is 0, a zero factor leaves the quantity unconverted.
                rResult = ReCalcQTY(rPrd_No, "1", rUnit, rResult);
            }
            return rResult;
        }

        /// <summary>
        /// 獲取可用量(以產品為單位的查詢)
        /// </summary>
        /// <param name="rPrd_No">料號</param>
        /// <param name="rWH">庫別</param>
        /// <param name="rPrd_Mark">料號特徵</param>
        /// <param name="OtherQtyField">額外需要算入的欄位QIT,AQI</param>
        /// <param name="rRK_DD">進貨日期</param>
        /// <param name="rDEP_RK">調撥入庫可用</param>
        /// <param name="ReadMode">費用單位使用還是費用單位2</param>
        /// <returns></returns>
        public static decimal GetQtyForPrdt1(string rPrd_No, string rWH, string rPrd_Mark, string OtherQtyField, DateTime rRK_DD, string rDEP_RK, int ReadMode)
        {
            // An empty item number returns 0 without calling the server.
            decimal rResult = 0;
            if (string.IsNullOrEmpty(rPrd_No))
            {
                return rResult;
            }
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            // FLAG 1 with an empty BAT_NO asks "Wh.rem" for item-level stock. READMODE is always
            // sent as 1.
            paraList.Add("GetDataForPrdt1OrBat_Rec", "");
            paraList.Add("FLAG", 1);
            paraList.Add("BAT_NO", "");
            paraList.Add("PRD_NO", rPrd_No);
            paraList.Add("WH", rWH);
            paraList.Add("PRD_MARK", rPrd_Mark);
            paraList.Add("RK_DD", rRK_DD);
            paraList.Add("DEP_RK", rDEP_RK);
            paraList.Add("READMODE", 1);
            DataTable theDataTable = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Wh.rem", paraList).Tables[0];
            // The first returned row carries FINDOK and the quantity columns.
            DataRow theRow = theDataTable.Rows[0];
            // Unless FINDOK is "T", no stock row was found and the result is 0.
            if (!theRow["FINDOK"].ToString().Equals("T"))
            {
                return rResult;
            }

            bool tempDEP_CHK = false;
            if (Global.CompHelper.Information.SystemInfo.DEP_CHK)
            {
                tempDEP_CHK = true;
            }
            else
            {
                tempDEP_CHK = false;
            }

            rResult = Convert2Decimal(theRow["QTY"]);

            //有多加調撥中入庫可用
            if (tempDEP_CHK == true)
            {
                // When DEP_CHK is set, QTY_BRW is added and QTY_LRN subtracted from the base QTY.
                rResult = rResult + Convert2Decimal(theRow["QTY_BRW"]) - Convert2Decimal(theRow["QTY_LRN"]);
            }

            decimal MO_Math = new decimal(0.0);
            decimal TW_Math = new decimal(0.0);
            //雙月或者單月計算在製量在查在製量(by inv)以damage出貨單的WH為條件
            if (OtherQtyField.Contains("QTY_ON_PRC_MO") || OtherQtyField.Contains("QTY_ON_PRC_TW"))
            {
                TW_Math = GetQty_On_Prc_Tw(rPrd_No, rPrd_Mark, rWH, "");
                MO_Math = Convert2Decimal(theRow["QTY_ON_PRC"]) - TW_Math;
            }

            // OtherQtyField is matched by substring, and each named field found is added or
            // subtracted once. The result can become negative.
            if (OtherQtyField.Length > 0)
            {
                if (OtherQtyField.Contains("QTY_ON_WAY"))
                {
                    rResult += Convert2Decimal(theRow["QTY_ON_WAY"]);
                }
                // The semicolons keep QTY_ON_PRC_MO and QTY_ON_PRC_TW from matching here. To
                // include the whole in-process quantity, callers must write the name between
                // semicolons.
                if (OtherQtyField.Contains(";QTY_ON_PRC;"))
                {
                    rResult += Convert2Decimal(theRow["QTY_ON_PRC"]);
                }
                if (OtherQtyField.Contains("QTY_ON_PRC_MO"))
                {
                    rResult += MO_Math;
                }
                if (OtherQtyField.Contains("QTY_ON_PRC_TW"))
                {
                    rResult += TW_Math;
                }
                if (OtherQtyField.Contains("QTY_ON_ODR"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_ON_ODR"]);
                }
                if (OtherQtyField.Contains("QTY_ON_RSV"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_ON_RSV"]);
                }
                // Subtracts the QTY_MIN column of the stock row, not the item's minimum order
                // quantity.
                if (OtherQtyField.Contains("QTY_MIN"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_MIN"]);
                }
                if (OtherQtyField.Contains("QTY_SA"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_SA"]);
                }
                if (OtherQtyField.Contains("QTY_CK"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_CK"]);
                }
                // QTY_SQ, QTY_WX and QTY_Q2_YL raise the result, while QTY_SW, QTY_Q3 and
                // QTY_WS_KC lower it.
                if (OtherQtyField.Contains("QTY_SQ"))
                {
                    rResult += Convert2Decimal(theRow["QTY_SQ"]);
                }
                if (OtherQtyField.Contains("QTY_SW"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_SW"]);
                }
                if (OtherQtyField.Contains("QTY_Q3"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_Q3"]);
                }
                if (OtherQtyField.Contains("QTY_WX"))
                {
                    rResult += Convert2Decimal(theRow["QTY_WX"]);
                }
                if (OtherQtyField.Contains("QTY_Q2_YL"))
                {
                    rResult += Convert2Decimal(theRow["QTY_Q2_YL"]);
                }
                if (OtherQtyField.Contains("QTY_WS_KC"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_WS_KC"]);
                }
            }
            return rResult;
        }

        /// <summary>
        /// Asks "Wh.rem" for the TW share of in-process quantity. An empty rBat_No requests the
        /// item-level figure.
        /// </summary>
        public static decimal GetQty_On_Prc_Tw(string rPrd_No, string rPrd_Mark, string rWh, string rBat_No)
        {
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("GetQty_On_Prc_Tw", "");
            paraList.Add("BAT_NO", rBat_No);
            paraList.Add("PRD_NO", rPrd_No);
            paraList.Add("WH", rWh);
            paraList.Add("PRD_MARK", rPrd_Mark);
            decimal tempResult = Priratec.RemotingManagement.Data.CDecimalDataManager.GetDecimal("Wh.rem", paraList);
            return tempResult;
        }

        /// <summary>
        /// 獲取可用量(以批號為單位的查詢)
        /// </summary>
        /// <param name="rPrd_No">料號</param>
        /// <param name="rWH">庫別</param>
        /// <param name="rPrd_Mark">料號特徵</param>
        /// <param name="OtherQtyField">額外需要算入的欄位QIT,AQI</param>
        /// <param name="rRK_DD">進貨日期</param>
        /// <param name="rDEP_RK">調撥入庫可用</param>
        /// <param name="ReadMode">費用單位使用還是費用單位2</param>
        /// <returns></returns>
        public static decimal GetQtyForBat_No(string rBat_No, string rPrd_No, string rWH, string rPrd_Mark, string OtherQtyField, DateTime rRK_DD, string rDEP_RK, int ReadMode)
        {
            // Works like GetQtyForPrdt1, but sends FLAG 2 with the batch number and passes the
            // batch to GetQty_On_Prc_Tw. The field-list rules are the same.
            decimal rResult = 0;
            if (string.IsNullOrEmpty(rPrd_No))
            {
                return rResult;
            }
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("GetDataForPrdt1OrBat_Rec", "");
            paraList.Add("FLAG", 2);
            paraList.Add("BAT_NO", rBat_No);
            paraList.Add("PRD_NO", rPrd_No);
            paraList.Add("WH", rWH);
            paraList.Add("PRD_MARK", rPrd_Mark);
            paraList.Add("RK_DD", rRK_DD);
            paraList.Add("DEP_RK", rDEP_RK);
            paraList.Add("READMODE", 1);
            DataTable theDataTable = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Wh.rem", paraList).Tables[0];
            // The first returned row carries FINDOK and the batch quantity columns.
            DataRow theRow = theDataTable.Rows[0];
            if (!theRow["FINDOK"].ToString().Equals("T"))
            {
                return rResult;
            }
            bool tempDEP_CHK;
            if (Global.CompHelper.Information.SystemInfo.DEP_CHK)
            {
                tempDEP_CHK = true;
            }
            else
            {
                tempDEP_CHK = false;
            }

            rResult = Convert2Decimal(theRow["QTY"]);

            //有多加調撥中入庫可用
            if (tempDEP_CHK == true)
            {
                rResult = rResult + Convert2Decimal(theRow["QTY_BRW"]) - Convert2Decimal(theRow["QTY_LRN"]);
            }

            decimal MO_Math = new decimal(0.0);
            decimal TW_Math = new decimal(0.0);
            //雙月或者單月計算在製量在查在製量(by inv)以damage出貨單的WH為條件
            if (OtherQtyField.Contains("QTY_ON_PRC_MO") || OtherQtyField.Contains("QTY_ON_PRC_TW"))
            {
                TW_Math = GetQty_On_Prc_Tw(rPrd_No, rPrd_Mark, rWH, rBat_No);
                MO_Math = Convert2Decimal(theRow["QTY_ON_PRC"]) - TW_Math;
            }

            if (OtherQtyField.Length > 0)
            {
                if (OtherQtyField.Contains("QTY_ON_WAY"))
                {
                    rResult += Convert2Decimal(theRow["QTY_ON_WAY"]);
                }
                if (OtherQtyField.Contains(";QTY_ON_PRC;"))
                {
                    rResult += Convert2Decimal(theRow["QTY_ON_PRC"]);
                }
                if (OtherQtyField.Contains("QTY_ON_PRC_MO"))
                {
                    rResult += MO_Math;
                }
                if (OtherQtyField.Contains("QTY_ON_PRC_TW"))
                {
                    rResult += TW_Math;
                }
                if (OtherQtyField.Contains("QTY_ON_ODR"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_ON_ODR"]);
                }
                if (OtherQtyField.Contains("QTY_ON_RSV"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_ON_RSV"]);
                }
                if (OtherQtyField.Contains("QTY_MIN"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_MIN"]);
                }
                if (OtherQtyField.Contains("QTY_SA"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_SA"]);
                }
                if (OtherQtyField.Contains("QTY_CK"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_CK"]);
                }
                if (OtherQtyField.Contains("QTY_SQ"))
                {
                    rResult += Convert2Decimal(theRow["QTY_SQ"]);
                }
                if (OtherQtyField.Contains("QTY_SW"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_SW"]);
                }
                if (OtherQtyField.Contains("QTY_Q3"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_Q3"]);
                }
                if (OtherQtyField.Contains("QTY_WX"))
                {
                    rResult += Convert2Decimal(theRow["QTY_WX"]);
                }
                if (OtherQtyField.Contains("QTY_Q2_YL"))
                {
                    rResult += Convert2Decimal(theRow["QTY_Q2_YL"]);
                }
                if (OtherQtyField.Contains("QTY_WS_KC"))
                {
                    rResult -= Convert2Decimal(theRow["QTY_WS_KC"]);
                }
            }
            return rResult;
        }

        public static decimal GetPK2QTY(string rPrd_No)
        {
            // Returns 1 only when the item is missing. An empty PK2_QTY column gives 0.
            decimal result = new decimal(1.0);
            DataRow PRDTrow = CommonHelper.GetPrdtByPrd_No(rPrd_No);
            if (PRDTrow != null)
                result = Convert2Decimal(PRDTrow["PK2_QTY"]);
            return result;
        }

        public static decimal GetPK3QTY(string rPrd_No)
        {
            // Returns 1 only when the item is missing. An empty PK3_QTY column gives 0.
            decimal result = new decimal(1.0);
            DataRow PRDTrow = CommonHelper.GetPrdtByPrd_No(rPrd_No);
            if (PRDTrow != null)
                result = Convert2Decimal(PRDTrow["PK3_QTY"]);
            return result;
        }

        /// <summary>
        /// 自動換算單位得到回傳數量
        /// </summary>
        /// <param name="rPrd_No"></param>
        /// <param name="OldUnit"></param>
        /// <param name="NewUnit"></param>
        /// <param name="OldQty"></param>
        /// <returns></returns>
        public static decimal ReCalcQTY(string rPrd_No, string OldUnit, string NewUnit, decimal OldQty)
        {
            // Converts through unit "1": the quantity is multiplied by the factor of the source
            // unit, then divided by the factor of the target unit. Any unit other than "2" or "3"
            // has factor 1.
            decimal pResult = 0;
            if (OldUnit == NewUnit)
            {
                pResult = OldQty;
            }
            else
            {
                decimal PK_QTY = new decimal(1.0);
                DataRow PRDTrow = CommonHelper.GetPrdtByPrd_No(rPrd_No);
                if (PRDTrow != null)
                {
                    if (OldUnit == "2")
                        PK_QTY = Convert2Decimal(PRDTrow["PK2_QTY"]);
                    else if (OldUnit == "3")
                        PK_QTY = Convert2Decimal(PRDTrow["PK3_QTY"]);
                    // For example, 5 in unit "2" with PK2_QTY 12 gives 60 in unit "1". Converting
                    // to unit "3" with PK3_QTY 6 then gives 10.
                    pResult = OldQty * PK_QTY;
                    // A zero target factor skips the division and leaves the value in unit "1".
                    if (NewUnit == "2" && Convert2Decimal(PRDTrow["PK2_QTY"]) > 0)
                        pResult = pResult / Convert2Decimal(PRDTrow["PK2_QTY"]);
                    else if (NewUnit == "3" && Convert2Decimal(PRDTrow["PK3_QTY"]) > 0)
                        pResult = pResult / Convert2Decimal(PRDTrow["PK3_QTY"]);
                }
                else
                {
                    pResult = 0;
                }
                // A zero result, from a missing item, a zero source factor or a zero input, is
                // replaced by the unconverted input.
                if (pResult == 0)
                {
                    pResult = OldQty;
                }
            }
            return pResult;
        }


        public static bool ExistsBomNo(string bomNo)
        {
            // A BOM number counts as existing if it is found in MF_BOM or, failing that, in
            // MF_BOM_SO.
            bool tempResult = false;
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("ExistsBomNo", "");
            paraList.Add("BOM_NO", bomNo);
            paraList.Add("TABLENAME", "MF_BOM");
            tempResult = Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("MRPBom.rem", paraList);
            if (!tempResult)
            {
                // Dictionary.Add throws on a duplicate key, so TABLENAME is removed before the
                // second table name is added.
                paraList.Remove("TABLENAME");
                paraList.Add("TABLENAME", "MF_BOM_SO");
                tempResult = Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("MRPBom.rem", paraList);
            }
            return tempResult;
        }

        /// <summary>
        /// Asks "Mrpcond.rem" whether the ML_NO and MLID pair exists.
        /// </summary>
        public static bool ExistsMlNo(string MlNo, string MlId)
        {
            bool tempResult = false;
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("ExistsMlNo", "");
            paraList.Add("ML_NO", MlNo);
            paraList.Add("MLID", MlId);
            tempResult = Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("Mrpcond.rem", paraList);
            return tempResult;
        }


        /// <summary>
        /// Checks a single, caller-chosen table instead of the MF_BOM then MF_BOM_SO fallback.
        /// </summary>
        public static bool ExistsBomNo(string bomNo, string tablename)
        {
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("ExistsBomNo", "");
            paraList.Add("BOM_NO", bomNo);
            paraList.Add("TABLENAME", tablename);
            return Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("MRPBom.rem", paraList);
        }

        /// <summary>
        /// Builds a distinct code/name table from the rows and shows a multi-select form preset
        /// with the current selection in sender. The form's ReturnValue is written back into
        /// sender.
        /// </summary>
        public static void SelectConditionClick(ref string sender, System.Data.DataRow[] Source, string Code, string Name)
        {
            CMultiSelectForm CMultiSelectForm = null;
            DataTable tempDt = new DataTable();
            tempDt.Columns.Add("TYPE_ID", typeof(string));
            tempDt.Columns.Add("NAME", typeof(string));
            // The primary key on TYPE_ID lets Rows.Find detect codes that were already added.
            tempDt.PrimaryKey = new DataColumn[] { tempDt.Columns["TYPE_ID"] };
            foreach (DataRow dr in Source)
            {
                string Code1 = dr[Code].ToString();
                string Name1 = dr[Name].ToString();
                // Blank codes are skipped. For duplicate codes, the name of the first row is kept.
                if (Code1.Length > 0)
                {
                    DataRow t1 = tempDt.Rows.Find(Code1);
                    if (t1 == null)
                    {
                        DataRow tempDr = tempDt.NewRow();
                        tempDr[0] = Code1;
                        tempDr[1] = Name1;
                        tempDt.Rows.Add(tempDr);
                    }
                }
            }
            // AcceptChanges marks the rows as unchanged before they are bound to the form.
            tempDt.AcceptChanges();
            if (CMultiSelectForm == null)
            {

                CMultiSelectForm = new CMultiSelectForm();
                CMultiSelectForm.DataSource = tempDt;
                CMultiSelectForm.SelectField = "TYPE_ID";
                CMultiSelectForm.DisplayFields = new string[] { "TYPE_ID", "NAME" };
                CMultiSelectForm.CreateByTextBox = false;     
            }
            // A null sender is passed to the form as an empty string.
            if (string.IsNullOrEmpty(sender))
            {
                CMultiSelectForm.ReturnValue = "";
            }
            else
            {
                CMultiSelectForm.ReturnValue = sender;
            }
            if (CMultiSelectForm.ShowDialog() == DialogResult.Yes)
            {

                sender = CMultiSelectForm.ReturnValue;

            }
            // sender receives ReturnValue whatever the dialog result is. The form is disposed
            // afterwards.
            sender = CMultiSelectForm.ReturnValue;
            CMultiSelectForm.Dispose();
        }

        /// <summary>
        /// Same as the DataRow[] overload, but reads the rows of a DataTable.
        /// </summary>
        public static void SelectConditionClick(ref string sender, System.Data.DataTable Source, string Code, string Name)
        {
            CMultiSelectForm CMultiSelectForm = null;
            DataTable tempDt = new DataTable();
            tempDt.Columns.Add("TYPE_ID", typeof(string));
            tempDt.Columns.Add("NAME", typeof(string));
            tempDt.PrimaryKey = new DataColumn[] { tempDt.Columns["TYPE_ID"] };
            // Blank codes are skipped and duplicate codes keep the first name, as in the DataRow[]
            // overload.
            foreach (DataRow dr in Source.Rows)
            {
                string Code1 = dr[Code].ToString();
                string Name1 = dr[Name].ToString();
                if (Code1.Length > 0)
                {
                    DataRow t1 = tempDt.Rows.Find(Code1);
                    if (t1 == null)
                    {
                        DataRow tempDr = tempDt.NewRow();
                        tempDr[0] = Code1;
                        tempDr[1] = Name1;
                        tempDt.Rows.Add(tempDr);
                    }
                }
            }
            tempDt.AcceptChanges();
            if (CMultiSelectForm == null)
            {

                CMultiSelectForm = new CMultiSelectForm();
                CMultiSelectForm.DataSource = tempDt;
                CMultiSelectForm.SelectField = "TYPE_ID";
                CMultiSelectForm.DisplayFields = new string[] { "TYPE_ID", "NAME" };
                CMultiSelectForm.CreateByTextBox = false;
            }
            if (string.IsNullOrEmpty(sender))
            {
                CMultiSelectForm.ReturnValue = "";
            }
            else
            {
                CMultiSelectForm.ReturnValue = sender;
            }
            if (CMultiSelectForm.ShowDialog() == DialogResult.Yes)
            {

                sender = CMultiSelectForm.ReturnValue;

            }
            // As in the first overload, sender gets ReturnValue regardless of the dialog result,
            // then the form is disposed.
            sender = CMultiSelectForm.ReturnValue;
            CMultiSelectForm.Dispose();
        }

        /// <summary>
        /// Unlike the ref overloads, this one adds no primary key, so blank and duplicate codes are
        /// all listed. sender decides where the selection goes.
        /// </summary>
        public static void SelectConditionClickRowArr(object sender, System.Data.DataRow[] Source, string Code, string Name)
        {
            CMultiSelectForm CMultiSelectForm = null;
            DataTable tempDt = new DataTable();
            tempDt.Columns.Add("TYPE_ID", typeof(string));
            tempDt.Columns.Add("NAME", typeof(string));
            foreach (DataRow dr in Source)
            {
                string Code1 = dr[Code].ToString();
                string Name1 = dr[Name].ToString();
                DataRow tempDr = tempDt.NewRow();
                tempDr[0] = Code1;
                tempDr[1] = Name1;
                tempDt.Rows.Add(tempDr);
            }
            tempDt.AcceptChanges();
            if (CMultiSelectForm == null)
            {
                CMultiSelectForm = new CMultiSelectForm();
                CMultiSelectForm.DataSource = tempDt;
                CMultiSelectForm.SelectField = "TYPE_ID";
                CMultiSelectForm.DisplayFields = new string[] { "TYPE_ID", "NAME" };
                CMultiSelectForm.CreateByTextBox = false;
            }
            // For a CTextBox4Button, the box text seeds the form, and the text changes only when
            // the dialog returns Yes.
            if (sender is CTextBox4Button)
            {
                CTextBox4Button sender1;
                sender1 = sender as CTextBox4Button;
                if (sender1 != null)
                {
                    CMultiSelectForm.ReturnValue = sender1.Text;
                    if (CMultiSelectForm.ShowDialog() == DialogResult.Yes)
                    {
                        sender1.Text = CMultiSelectForm.ReturnValue;
                    }
                }
            }
            else if (sender is string)
            {
                // A string sender seeds the form with that string as the initial selection.
                CMultiSelectForm.ReturnValue = (string)sender;
                if (CMultiSelectForm.ShowDialog() == DialogResult.Yes)
                {

                    sender = CMultiSelectForm.ReturnValue;

                }
                sender = CMultiSelectForm.ReturnValue;
            }
            // If sender is neither a CTextBox4Button nor a string, the form is never shown and is
            // only disposed.
            CMultiSelectForm.Dispose();
        }

        /// <summary>
        /// Same as SelectConditionClickRowArr, but reads the rows of a DataTable, again keeping
        /// blank and duplicate codes.
        /// </summary>
        public static void SelectConditionClick(object sender, System.Data.DataTable Source, string Code, string Name)
        {
            CMultiSelectForm CMultiSelectForm = null;
            DataTable tempDt = new DataTable();
            tempDt.Columns.Add("TYPE_ID", typeof(string));
            tempDt.Columns.Add("NAME", typeof(string));
            foreach (DataRow dr in Source.Rows)
            {
                string Code1 = dr[Code].ToString();
                string Name1 = dr[Name].ToString();
                DataRow tempDr = tempDt.NewRow();
                tempDr[0] = Code1;
                tempDr[1] = Name1;
                tempDt.Rows.Add(tempDr);
            }
            tempDt.AcceptChanges();
            if (CMultiSelectForm == null)
            {

                CMultiSelectForm = new CMultiSelectForm();
                CMultiSelectForm.DataSource = tempDt;
                CMultiSelectForm.SelectField = "TYPE_ID";
                CMultiSelectForm.DisplayFields = new string[] { "TYPE_ID", "NAME" };
                CMultiSelectForm.CreateByTextBox = false;
            }
            // Only a CTextBox4Button has its Text updated, and only when the dialog returns Yes.
            if (sender is CTextBox4Button)
            {
                CTextBox4Button sender1;
                sender1 = sender as CTextBox4Button;
                if (sender1 != null)
                {
                    CMultiSelectForm.ReturnValue = sender1.Text;
                    if (CMultiSelectForm.ShowDialog() == DialogResult.Yes)
                    {
                        sender1.Text = CMultiSelectForm.ReturnValue;
                    }
                }
            }
            else if (sender is string)
            {
                CMultiSelectForm.ReturnValue = (string)sender;
                if (CMultiSelectForm.ShowDialog() == DialogResult.Yes)
                {

                    sender = CMultiSelectForm.ReturnValue;

                }
                sender = CMultiSelectForm.ReturnValue;
            }
            // The form is disposed on every path, including when sender matches neither type.
            CMultiSelectForm.Dispose();
        }
    }
}
