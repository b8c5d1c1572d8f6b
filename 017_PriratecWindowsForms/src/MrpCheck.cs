/*
 * Validates codes and stock levels for MRP entry forms, returning true when a value passes. An
 * empty code passes without any lookup in every code check except the warehouse one. Lookups go to
 * local tables through DataAssistant, to MrpComm helpers, or to the server through "Mrpcond.rem"
 * with a parameter dictionary whose first key, with an empty value, differs per lookup. The
 * warehouse, currency, SEB, product-date, stock and expiry checks show a message box before
 * failing. The contract, document-type, MO, SO and JH checks, and a product code with no row,
 * return false silently, so callers must report those themselves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Priratec.Global;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
namespace Priratec.Windows.Forms
{
    public class MrpCheck
    {
        /// <summary>
        /// 檢查系統DEP
        /// </summary>
        /// <returns>true/false</returns>
        public static bool CheckDep()
        {
            return true;
        }


        /// <summary>
        /// 檢查重算或刪除時會不會倉庫負庫存
        /// </summary>
        /// <returns>true/false</returns>
        public static bool ReChk_StocksIsShortFall(bool ChkStock,string rBat_No,string rPrd_No,string rWH,string rPrd_Mark,bool InCludeSubWH,string OtherQtyField,DateTime rRK_DD,string rDEP_RK,decimal fOldQTY)
        {
            // The result flag stays false, meaning no shortfall, on the early return below and
            // whenever the projected balance is zero or more.
            bool ReChk_StocksIsShortFall = false;
            decimal fTmpQty=0.00M;
            // Batch-level stock is used only when a batch number is given and MrpComm reports the
            // product as batch-checked; otherwise product-level stock is read.
            bool isChk_Bat = rBat_No.Length > 0 && MrpComm.isCHk_BATForPRD(rPrd_No);
            // Nothing is checked, and no shortfall is reported, when neither batch nor plain stock
            // checking applies, or when batch checking applies but the system BATNOF8 flag is set.
            if ((!isChk_Bat && !ChkStock)||(isChk_Bat && (Priratec.Global.CompHelper.Information.SystemInfo.BATNOF8)))
	            return ReChk_StocksIsShortFall;
            if (isChk_Bat)
            {
                //取得指定批號倉庫庫存
                fTmpQty = MrpComm.GetQtyForBat_No(rBat_No, rPrd_No, rWH, rPrd_Mark, OtherQtyField, rRK_DD, rDEP_RK, 1);
            }
            else
            {
                // Both lookups take the same mark, extra quantity field, date and department, with
                // the same trailing 1, so the main and sub-warehouse figures are read alike.
                fTmpQty = MrpComm.GetQtyForPrdt1(rPrd_No,rWH,rPrd_Mark,OtherQtyField,rRK_DD,rDEP_RK,1);
            }

            // When sub-warehouses are included, the stock of each WH row that MrpComm.GetWH_DW
            // returns for rWH is added to the main warehouse figure, using the batch or product
            // lookup chosen above; a null or empty table leaves the main figure as it is.
            if (InCludeSubWH)
            {
                System.Data.DataTable subWarehouses = MrpComm.GetWH_DW(rWH);
                if (subWarehouses != null && subWarehouses.Rows.Count > 0)
                {
                    for (int i = 0; i <= subWarehouses.Rows.Count - 1; i++)
                    {
                        if (isChk_Bat)
                        {
                            fTmpQty += MrpComm.GetQtyForBat_No(rBat_No, rPrd_No, subWarehouses.Rows[i]["WH"].ToString(), rPrd_Mark, OtherQtyField, rRK_DD, rDEP_RK, 1);
                        }
                        else
                        {
                            fTmpQty += MrpComm.GetQtyForPrdt1(rPrd_No, subWarehouses.Rows[i]["WH"].ToString(), rPrd_Mark, OtherQtyField, rRK_DD, rDEP_RK, 1);
                        }
                    }
                }
            }

            


            


            // fOldQTY is added to the summed stock to give the projected balance: stock 5 with
            // fOldQTY -8 gives -3, so the message shows -3 with the product's unit and the method
            // returns true. A balance of exactly 0 passes.
            if (fTmpQty + fOldQTY < 0)
            {
                ReChk_StocksIsShortFall = true;
                CMessageBox.Show(ResourceHelper.ResourceManager["MRP.HINT.WHMINUS,PARAM=" + rPrd_No +",PARAM=" + rWH] + " " + Convert.ToString(fTmpQty + fOldQTY ) + " " + MrpComm.Unit_Name(rPrd_No,"1"));
            }
            return ReChk_StocksIsShortFall;
        }

        /// <summary>
        /// 檢查是否存在合約書編號
        /// </summary>
        /// <returns>true/false</returns>
        public static bool ExistsCntt_NO(string rCNTT_NO, string rID)
        {
            // An empty contract number counts as valid without a server call; otherwise the
            // server's answer for the number and rID is returned as is, with no message.
            if (rCNTT_NO.Length == 0)
                return true;

            Dictionary<string, object> parameters = new Dictionary<string, object>();

            parameters.Add("ExistsCntt_NO", "");
            parameters.Add("CNTT_NO", rCNTT_NO);
            parameters.Add("ID", rID);

            bool ExistsCntt_NO = CBooleanDataManager.GetBoolean("Mrpcond.rem", parameters); ;
            return ExistsCntt_NO;
        }

        /// <summary>
        /// rWh may hold several warehouse codes separated by ';'. Each is looked up in the local
        /// MY_WH table; a missing code or one with INVALID set to "T" shows a message and makes the
        /// result false, but the loop goes on, so the message appears once per bad code.
        /// </summary>
        public static bool CheckWh(string rWh)
        {
            bool boolResult = true;
            string[] strWhs = rWh.Split(';');
            DataRow whRow;
            foreach (string str in strWhs)
            {
                whRow = new DataAssistant().LocalDataAssistant("MY_WH").Find(str);
                if ((whRow == null) || (whRow["INVALID"].ToString().Equals("T")))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MRP.HINT.WH_NOTEXISTS"]);
                    boolResult = false;
                }

            }
            return boolResult;
        }

        /// <summary>
        /// 檢查單別是否存在
        /// </summary>
        public static bool CheckMD_NO(string MD_NO_Str)
        {
            // An empty document-type code passes; otherwise the server's boolean answer is
            // returned without a message.
            if (MD_NO_Str.Length == 0)
                return true;

            Dictionary<string, object> parameters = new Dictionary<string, object>();

            parameters.Add("CheckMD_NO", "");
            parameters.Add("MD_NO", MD_NO_Str);
            
            bool CheckMD_NO = CBooleanDataManager.GetBoolean("Mrpcond.rem", parameters);
            return CheckMD_NO;
        }

        /// <summary>
        /// 檢查幣別是否存在
        /// </summary>
        public static bool CheckBZ_Knd(string Bz_Knd)
        {
            bool boolResult = true;
            // An empty currency code passes; an unknown one shows a message and fails at once.
            if (Bz_Knd.Length > 0)
            {
                DataRow bzKndRow = new DataAssistant().LocalDataAssistant("BZ_KND").Find(Bz_Knd);
                if (bzKndRow == null)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MRP.HINT.BZNOTEXISTS"]);
                    return false;
                }
            }
            return boolResult;
        }

        /// <summary>
        /// Same pattern as the currency check, with the code looked up through
        /// MrpComm.TBL_SEB_STATEFindKey.
        /// </summary>
        public static bool CheckSeb_NO(string rSeb_No)
        {
            bool boolResult = true;
            if (rSeb_No.Length > 0)
            {
                DataRow sebRow = MrpComm.TBL_SEB_STATEFindKey(rSeb_No);
                if (sebRow == null)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MRP.HINT.SEBNOTEXISTS"]);
                    return false;
                }
            }
            return boolResult;
        }

        /// <summary>
        /// Resolves the code to its PRDT row and then applies the stop-use date check below. An
        /// empty code passes; a code with no row fails without any message, unlike the date check.
        /// </summary>
        public static bool CheckPRD_NO(string rPRD_NO)
        {
            bool boolResult = true;
            if (rPRD_NO.Length == 0)
            {
                return boolResult;
            } 
            DataRow prdtRow = CommonHelper.GetPrdtByPrd_No(rPRD_NO);
            if (prdtRow == null)
            {
                return false;
            }
            return CheckPRD_NO(prdtRow);
        }

        /// <summary>
        /// A product fails only when NOUSE_DD is filled and earlier than today, so one stopped
        /// today still passes; a null row also passes. The message names the product code.
        /// </summary>
        public static bool CheckPRD_NO(DataRow _drPrdt)
        {
            bool boolResult = true;
            if (_drPrdt != null && !string.IsNullOrEmpty(_drPrdt["NOUSE_DD"].ToString()) && Convert.ToDateTime(_drPrdt["NOUSE_DD"]) < DateTime.Today)
            {
                CMessageBox.Show("[" + _drPrdt["PRD_NO"].ToString() + "]" + ResourceHelper.ResourceManager["COMMON.HINT.PRDT_NO_INVALID"]);
                return false;
            }
            return boolResult;
        }

        /// <summary>
        /// 檢查工單單號
        /// </summary>
        /// <returns>true/false</returns>
        public static bool CheckMO_NO(string rMO_NO)
        {
            // Fails silently when the server returns no data set or an empty first table; an empty
            // number passes.
            bool boolResult = true;
            if (rMO_NO.Length > 0)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("Tbl_Mf_MOFindKey", "");
                parameters.Add("MO_NO", rMO_NO);

                PriratecDataSet priratecDataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
                if ((priratecDataSet == null) || (priratecDataSet.Tables[0].Rows.Count == 0))
                    boolResult = false;

            }
            return boolResult;
        }

        /// <summary>
        /// Same as the MO check, with OS_ID fixed to "SO" in the lookup.
        /// </summary>
        public static bool CheckSO_NO(string rSO_NO)
        {
            bool boolResult = true;
            if (rSO_NO.Length > 0)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("Tbl_Mf_PosFindKey", "");
                parameters.Add("OS_ID", "SO");
                parameters.Add("OS_NO", rSO_NO);

                PriratecDataSet priratecDataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
                if ((priratecDataSet == null) || (priratecDataSet.Tables[0].Rows.Count == 0))
                    boolResult = false;
                
            }
            return boolResult;
        }

        /// <summary>
        /// Same pattern for a JH number.
        /// </summary>
        public static bool CheckJH_NO(string rJH_NO)
        {
            bool boolResult = true;
            if (rJH_NO.Length > 0)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("Tbl_Mf_JHFindKey", "");
                parameters.Add("JH_NO", rJH_NO);

                PriratecDataSet priratecDataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
                if ((priratecDataSet == null) || (priratecDataSet.Tables[0].Rows.Count == 0))
                    boolResult = false;

            }
            return boolResult;
        }

		/// <summary>
		/// 檢查效期是否超商
		/// </summary>
		/// <param name="rPrd_NO">產品編號</param>
		/// <param name="Bil_DD">日期</param>
		/// <returns>true/false</returns>
		public static bool CheckPrdValid_Date(string rBat_NO,string rPrd_NO, string rWh, string rPrd_Mark, DateTime Bil_DD, DateTime rRK_DD, string rDEP_RK)
		{
            // An empty product passes. The stock row is fetched in mode 2 for the given batch,
            // warehouse and mark; when FINDOK is not "T" the check passes.
            bool boolResult = true;
            if (rPrd_NO.Length == 0)
                return boolResult;

            DataRow stockRow= MrpComm.GetDataForPrdt1OrBat_Rec(2, rBat_NO, rPrd_NO, rWh, rPrd_Mark, rRK_DD, rDEP_RK, 1);
            if (stockRow["FINDOK"].ToString().Equals("T"))
            {
                DateTime VALID_DD = MrpConvert.AsDatetime(stockRow["VALID_DD"]);
                // A VALID_DD at or before MrpComm.ZeroDate() is treated as unset and passes.
                if (VALID_DD <= MrpComm.ZeroDate())
                    return boolResult;

                // Fails only when VALID_DD is strictly before the bill date; a date equal to
                // Bil_DD passes.
                if (VALID_DD < Bil_DD)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MRP.HINT.PRDINVALID"]);
                    boolResult = false;
                }
            }
			return boolResult;
		}
    }//end class
}
