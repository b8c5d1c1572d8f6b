/*
 * Supplies the cost, bill-of-materials and date helpers for the MRP partial class, and most of
 * them work by building a parameter dictionary and sending it to a named remote data manager. The
 * first key of each dictionary names the server operation and has an empty value, and the other
 * keys carry the arguments. The unit-cost path runs from GetCstUp or GetCstUPForLGF. When
 * CompanyInfo.OTH2 is "T" these call the server's standard-cost calculation; otherwise
 * CalcUPForBat reads stock through GetDataForPrdt1OrBat_Rec, divides the stored cost by the
 * adjusted quantity and scales it by the pack size. Dates before the 1899-12-31 sentinel count as
 * empty in the date checks, and the stock and BOM lookups send that same value as their default
 * date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
namespace Priratec.Windows.Forms
{
	public partial class MrpComm
	{
		/// <summary>
		/// Fills descriptive columns of dr from the product master row for its PRD_NO, and writes
		/// each column only if the row's table has it. If no product is found the row is left
		/// unchanged.
		/// </summary>
		public static void CalcTblField(DataRow dr)
		{
			bool hasUnit1Name = false;
			bool hasRenrafen = false;
			bool hasIsMake = false;

			// Column presence is checked once up front, because ISMAKE, PRD_NO_RENRAFEN and
			// UNIT1_NAME are tested again below.
			if (dr.Table.Columns.Contains("ISMAKE"))
			{
				hasIsMake = true;
			}
			if (dr.Table.Columns.Contains("PRD_NO_RENRAFEN"))
			{
				hasRenrafen = true;
			}
			if (dr.Table.Columns.Contains("UNIT1_NAME"))
			{
				hasUnit1Name = true;
			}
			string prdNo = dr["PRD_NO"].ToString();
			DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(prdNo);
			if (prdtByPrd_No != null)
			{
				if (dr.Table.Columns.Contains("PRD_NAME"))
				{
					dr["PRD_NAME"] = prdtByPrd_No["NAME"].ToString();
				}
				if (dr.Table.Columns.Contains("SPC"))
				{
					dr["SPC"] = prdtByPrd_No["SPC"].ToString();
				}
				if (dr.Table.Columns.Contains("PRD_NO_NO"))
				{
					dr["PRD_NO_NO"] = prdNo;
				}
				if (dr.Table.Columns.Contains("NAME_ENG"))
				{
					dr["NAME_ENG"] = prdtByPrd_No["NAME_ENG"].ToString();
				}
				if (hasIsMake)
				{
					// ISMAKE is only ever set to true here, for KND "2" or "3"; for any other KND
					// it keeps its existing value.
					if (prdtByPrd_No["KND"].ToString().Equals("2") || prdtByPrd_No["KND"].ToString().Equals("3"))
					{
						dr["ISMAKE"] = true;
					}
				}
				if (hasUnit1Name)
				{
					dr["UNIT1_NAME"] = prdtByPrd_No["UT1"].ToString();
				}
				// ISREPL is written only when the table also has ISMAKE. It is true when
				// PRD_NO_RENRAFEN exists and is non-empty, and false otherwise.
				if (hasIsMake)
				{
					if (hasRenrafen && dr["PRD_NO_RENRAFEN"].ToString().Length > 0)
					{
						dr["ISREPL"] = true;
						return;
					}
					dr["ISREPL"] = false;
					return;
				}
			}
		}
		/// <summary>
		/// True for any date strictly before the sentinel, so default(DateTime) counts as empty
		/// while the sentinel itself does not.
		/// </summary>
		public static bool DatetimeIsZero(DateTime Ps_dd)
		{
			bool result;
			if (Ps_dd < Convert.ToDateTime("1899-12-31 00:00:00"))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Uses a stricter threshold, ten days after the sentinel. A date five days after the
		/// sentinel is neither zero nor above zero.
		/// </summary>
		public static bool DatetimeAboveZero(DateTime Ps_dd)
		{
			bool result;
			if (Ps_dd > Convert.ToDateTime("1899-12-31 00:00:00").AddDays(10.0))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Returns true when PS_DD is empty. Otherwise PS_DD must not fall before St_dd or after
		/// Ed_dd, and each bound is applied only if it is above zero, so an empty bound leaves that
		/// side open.
		/// </summary>
		public static bool DataValid(DateTime PS_DD, DateTime St_dd, DateTime Ed_dd)
		{
			bool valid = true;
			bool result;
			if (MrpComm.DatetimeIsZero(PS_DD))
			{
				result = valid;
			}
			else
			{
				if (MrpComm.DatetimeAboveZero(St_dd) && PS_DD < St_dd)
				{
					valid = false;
				}
				if (MrpComm.DatetimeAboveZero(Ed_dd) && PS_DD > Ed_dd)
				{
					valid = false;
				}
				result = valid;
			}
			return result;
		}
		/// <summary>
		/// Replaces the pair rM1/rN1 with rM/rN when either of them is zero or negative; rM and rN
		/// themselves are never changed.
		/// </summary>
		public static void ExchangeM1N1(ref decimal rM, ref decimal rN, ref decimal rM1, ref decimal rN1)
		{
			if (rN1 <= 0m || rM1 <= 0m)
			{
				rN1 = rN;
				rM1 = rM;
			}
		}
		/// <summary>
		/// The argument rOS_NO is sent under the key SO_NO.
		/// </summary>
		public static decimal GetMoQty(string rOS_NO, string rPRD_NO, string rPRD_MARK, string rUNIT, int rEst_Itm)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("GetMoQty", "");
			parameters.Add("SO_NO", rOS_NO);
			parameters.Add("PRD_NO", rPRD_NO);
			parameters.Add("PRD_MARK", rPRD_MARK);
			parameters.Add("UNIT", rUNIT);
			parameters.Add("EST_ITM", rEst_Itm);
			return CDecimalDataManager.GetDecimal("Mrpcond.rem", parameters);
		}
		public static decimal CalcStdUP(string wh, string prdNo, string prdMark, string unit, DateTime bilDd, string idNo)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("CalcStdUP", "");
			parameters.Add("PRD_NO", prdNo);
			parameters.Add("PRD_MARK", prdMark);
			parameters.Add("WH", wh);
			parameters.Add("UNIT", unit);
			parameters.Add("BIL_DD", bilDd);
			parameters.Add("ID_NO", idNo);
			return CDecimalDataManager.GetDecimal("MRPHelper.rem", parameters);
		}
		/// <summary>
		/// Derives the unit cost from the product-level stock row as stored cost divided by
		/// adjusted quantity. It returns false and leaves rCst untouched when PRD_NO is empty, the
		/// stock row's FINDOK is not "T", or the adjusted quantity is zero.
		/// </summary>
		public static bool GetCstForPrdt1(string rPrd_No, string rWh, string rPrd_Mark, ref decimal rCst, string OtherQtyField, bool IsIFRS)
		{
			bool checkDep = false;
			bool result = false;
			if (rPrd_No.Length == 0)
			{
				return result;
			}
			// Flag 1 asks for product-level stock with no batch; GetCstForBat_No passes 2 together
			// with a batch number.
			DataRow stockRow = MrpComm.GetDataForPrdt1OrBat_Rec(1, "", rPrd_No, rWh, rPrd_Mark);
			if (!stockRow["FINDOK"].ToString().Equals("T"))
			{
				return result;
			}
			if (Priratec.Global.CompHelper.Information.SystemInfo.CHECK_DEP)
			{
				checkDep = true;
			}
			else
			{
				checkDep = false;
			}
			// IsIFRS picks CST_BX as the cost total instead of AMT_CST; the quantity is the same
			// either way.
			decimal qty = MrpComm.Convert2Decimal(stockRow["QTY"]);
			decimal amtCst;
			if (IsIFRS)
			{
				amtCst = MrpComm.Convert2Decimal(stockRow["CST_BX"]);
			}
			else
			{
				amtCst = MrpComm.Convert2Decimal(stockRow["AMT_CST"]);
			}
			// When the CHECK_DEP system setting is on, borrowed quantity is added and lent
			// quantity subtracted. For example QTY 10, QTY_BRW 2, QTY_LRN 4 gives 8.
			if (checkDep)
			{
				qty = qty + MrpComm.Convert2Decimal(stockRow["QTY_BRW"]) - MrpComm.Convert2Decimal(stockRow["QTY_LRN"]);
			}
			// OtherQtyField is matched by substring, so one string such as "QTY_ON_WAY,QTY_SA"
			// applies several adjustments. Adding QTY_ON_WAY 12 to a quantity of 8 gives 20, and
			// an AMT_CST of 500 then yields 25 per unit.
			if (OtherQtyField.Length > 0)
			{
				if (OtherQtyField.Contains("QTY_ON_WAY"))
				{
					qty += MrpComm.Convert2Decimal(stockRow["QTY_ON_WAY"]);
				}
				if (OtherQtyField.Contains("QTY_ON_PRC"))
				{
					qty += MrpComm.Convert2Decimal(stockRow["QTY_ON_PRC"]);
				}
				if (OtherQtyField.Contains("QTY_ON_ODR"))
				{
					qty -= MrpComm.Convert2Decimal(stockRow["QTY_ON_ODR"]);
				}
				if (OtherQtyField.Contains("QTY_ON_RSV"))
				{
					qty -= MrpComm.Convert2Decimal(stockRow["QTY_ON_RSV"]);
				}
				if (OtherQtyField.Contains("QTY_MIN"))
				{
					qty -= MrpComm.Convert2Decimal(stockRow["QTY_MIN"]);
				}
				if (OtherQtyField.Contains("QTY_SA"))
				{
					qty -= MrpComm.Convert2Decimal(stockRow["QTY_SA"]);
				}
				if (OtherQtyField.Contains("QTY_CK"))
				{
					qty -= MrpComm.Convert2Decimal(stockRow["QTY_CK"]);
				}
				if (OtherQtyField.Contains("QTY_SQ"))
				{
					qty += MrpComm.Convert2Decimal(stockRow["QTY_SQ"]);
				}
			}
			// The zero check keeps the division from throwing; a negative adjusted quantity still
			// divides and gives a negative cost.
			if (qty != 0m)
			{
				rCst = amtCst / qty;
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Works the same way as GetCstForPrdt1 but reads the batch-level stock row, so both the
		/// product and the batch number must be non-empty.
		/// </summary>
		public static bool GetCstForBat_No(string rBat_No, string rPrd_No, string rWh, string rPrd_Mark, ref decimal rCst, string OtherQtyField, bool IsIFRS)
		{
			bool checkDep = false;
			bool result = false;
			if (rPrd_No.Length == 0 || rBat_No.Length == 0)
			{
				return result;
			}
			DataRow stockRow = MrpComm.GetDataForPrdt1OrBat_Rec(2, rBat_No, rPrd_No, rWh, rPrd_Mark);
			if (!stockRow["FINDOK"].ToString().Equals("T"))
			{
				return result;
			}
			if (Priratec.Global.CompHelper.Information.SystemInfo.CHECK_DEP)
			{
				checkDep = true;
			}
			else
			{
				checkDep = false;
			}
			decimal qty = MrpComm.Convert2Decimal(stockRow["QTY"]);
			decimal amtCst;
			if (IsIFRS)
			{
				amtCst = MrpComm.Convert2Decimal(stockRow["CST_BX"]);
			}
			else
			{
				amtCst = MrpComm.Convert2Decimal(stockRow["AMT_CST"]);
			}
			if (checkDep)
			{
				qty = qty + MrpComm.Convert2Decimal(stockRow["QTY_BRW"]) - MrpComm.Convert2Decimal(stockRow["QTY_LRN"]);
			}
			if (OtherQtyField.Length > 0)
			{
				if (OtherQtyField.Contains("QTY_ON_WAY"))
				{
					qty += MrpComm.Convert2Decimal(stockRow["QTY_ON_WAY"]);
				}
				if (OtherQtyField.Contains("QTY_ON_PRC"))
				{
					qty += MrpComm.Convert2Decimal(stockRow["QTY_ON_PRC"]);
				}
				if (OtherQtyField.Contains("QTY_ON_ODR"))
				{
					qty -= MrpComm.Convert2Decimal(stockRow["QTY_ON_ODR"]);
				}
				if (OtherQtyField.Contains("QTY_ON_RSV"))
				{
					qty -= MrpComm.Convert2Decimal(stockRow["QTY_ON_RSV"]);
				}
				if (OtherQtyField.Contains("QTY_MIN"))
				{
					qty -= MrpComm.Convert2Decimal(stockRow["QTY_MIN"]);
				}
				if (OtherQtyField.Contains("QTY_SA"))
				{
					qty -= MrpComm.Convert2Decimal(stockRow["QTY_SA"]);
				}
				if (OtherQtyField.Contains("QTY_CK"))
				{
					qty -= MrpComm.Convert2Decimal(stockRow["QTY_CK"]);
				}
				if (OtherQtyField.Contains("QTY_SQ"))
				{
					qty += MrpComm.Convert2Decimal(stockRow["QTY_SQ"]);
				}
			}
			if (qty != 0m)
			{
				rCst = amtCst / qty;
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Returns the first row of the first table from the Wh.rem query and does not check for an
		/// empty result. Callers test the FINDOK column to learn whether stock was found.
		/// </summary>
		public static DataRow GetDataForPrdt1OrBat_Rec(int Flag, string rBat_No, string rPrd_No, string rWh, string rPrd_Mark)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("GetDataForPrdt1OrBat_Rec", "");
			parameters.Add("FLAG", Flag);
			parameters.Add("BAT_NO", rBat_No);
			parameters.Add("PRD_NO", rPrd_No);
			parameters.Add("WH", rWh);
			parameters.Add("PRD_MARK", rPrd_Mark);
			// This short overload sends the empty-date sentinel, an empty DEP_RK and READMODE 1;
			// the longer overload takes these from the caller.
			parameters.Add("RK_DD", Convert.ToDateTime("1899-12-31 00:00:00"));
			parameters.Add("DEP_RK", "");
			parameters.Add("READMODE", 1);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Wh.rem", parameters);
			return dataSet.Tables[0].Rows[0];
		}
		public static DataRow GetDataForPrdt1OrBat_Rec(int Flag, string rBat_No, string rPrd_No, string rWh, string rPrd_Mark, DateTime rRk_Dd, string rDep_Rk, int ReadMode)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("GetDataForPrdt1OrBat_Rec", "");
			parameters.Add("FLAG", Flag);
			parameters.Add("BAT_NO", rBat_No);
			parameters.Add("PRD_NO", rPrd_No);
			parameters.Add("WH", rWh);
			parameters.Add("PRD_MARK", rPrd_Mark);
			parameters.Add("RK_DD", rRk_Dd);
			parameters.Add("DEP_RK", rDep_Rk);
			parameters.Add("READMODE", ReadMode);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Wh.rem", parameters);
			return dataSet.Tables[0].Rows[0];
		}
		public static bool isCHk_BATForPRD(DataRow _drprdt)
		{
			return _drprdt["CHK_BAT"].ToString().Equals("T");
		}
		/// <summary>
		/// Returns false for a null or empty product number and for a product that is not found;
		/// otherwise it checks that CHK_BAT is "T".
		/// </summary>
		public static bool isCHk_BATForPRD(string rPrd_NO)
		{
			bool result;
			if (string.IsNullOrEmpty(rPrd_NO))
			{
				result = false;
			}
			else
			{
				DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(rPrd_NO);
				result = (prdtByPrd_No != null && prdtByPrd_No["CHK_BAT"].ToString().Equals("T"));
			}
			return result;
		}
		/// <summary>
		/// An empty batch number gives false without any lookup; otherwise the product's CHK_BAT
		/// flag decides.
		/// </summary>
		public static bool isBAT(string rBat_NO, string rPrd_No)
		{
			bool result = false;
			if (rBat_NO.Length > 0)
			{
				DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(rPrd_No);
				if (prdtByPrd_No != null)
				{
					result = prdtByPrd_No["CHK_BAT"].ToString().Equals("T");
				}
			}
			return result;
		}
		/// <summary>
		/// Returns 0 when the product is not found. Otherwise it returns the per-base-unit cost
		/// times the pack quantity for the unit.
		/// </summary>
		public static decimal CalcUPForBat(string rBat_No, string rWh, string rPrd_No, string rPrd_Mark, string rUnit, bool IsIFRS)
		{
			decimal packQty = 0.0m;
			decimal cst = 0.0m;
			decimal unitCst = 0m;
			DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(rPrd_No);
			if (prdtByPrd_No != null)
			{
				packQty = 1.0m;
				// Unit "2" or "3" takes PK2_QTY or PK3_QTY; any other unit keeps the factor 1. A
				// cost of 3 with PK2_QTY 12 gives 36 for unit "2".
				if (rUnit == "2")
				{
					packQty = MrpComm.Convert2Decimal(prdtByPrd_No["PK2_QTY"]);
				}
				else
				{
					if (rUnit == "3")
					{
						packQty = MrpComm.Convert2Decimal(prdtByPrd_No["PK3_QTY"]);
					}
				}
				// Batch cost is used only when a batch number is given and the product's CHK_BAT
				// is "T"; every other case falls back to product-level cost.
				if (rBat_No.Length == 0 || (rBat_No.Length > 0 && !MrpComm.isCHk_BATForPRD(prdtByPrd_No)))
				{
					// The boolean result is ignored, so when no stock or no quantity is found cst
					// stays 0 and the returned cost is 0.
					MrpComm.GetCstForPrdt1(rPrd_No, rWh, rPrd_Mark, ref cst, "", IsIFRS);
				}
				else
				{
					MrpComm.GetCstForBat_No(rBat_No, rPrd_No, rWh, rPrd_Mark, ref cst, "", IsIFRS);
				}
				unitCst = cst * packQty;
			}
			return unitCst;
		}
		/// <summary>
		/// CompanyInfo.OTH2 equal to "T" selects the server-side standard cost; any other value
		/// selects the stock-based cost from CalcUPForBat.
		/// </summary>
		public static decimal GetCstUp(string rWh, string rPrd_No, string rPrd_Mark, string rUnit, string rBat_No, DateTime Bil_DD, string sIdNO, bool IsIFRS)
		{
			decimal result = 0.0m;
			if (Priratec.Global.CompHelper.Information.CompanyInfo.OTH2.Equals("T"))
			{
				result = MrpComm.CalcStdUP(rWh, rPrd_No, rPrd_Mark, rUnit, Bil_DD, sIdNO);
			}
			else
			{
				result = MrpComm.CalcUPForBat(rBat_No, rWh, rPrd_No, rPrd_Mark, rUnit, IsIFRS);
			}
			return result;
		}
		/// <summary>
		/// Same as the longer overload with IsIFRS false, so the stock path uses AMT_CST.
		/// </summary>
		public static decimal GetCstUp(string rWh, string rPrd_No, string rPrd_Mark, string rUnit, string rBat_No, DateTime Bil_DD, string sIdNO)
		{
			return MrpComm.GetCstUp(rWh, rPrd_No, rPrd_Mark, rUnit, rBat_No, Bil_DD, sIdNO, false);

		}
		public static PriratecDataSet FillTemp(string vPRD_NO, string vPRD_MARK, string FBOM_ID)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("FillTemp", "");
			parameters.Add("PRD_NO", vPRD_NO);
			parameters.Add("PRD_MARK", vPRD_MARK);
			parameters.Add("BOM_ID", FBOM_ID);
			return CDataSetDataManager.GetDataSet("MRPBom.rem", parameters);
		}
		/// <summary>
		/// Fixes the unit to "1" and forwards to CalcStdUPForLGF.
		/// </summary>
		public static decimal GenCst_UnitFromCst_STDForLGF(string rWH, string rPRD_NO, string rPRD_MARK, DateTime rBIl_DD, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT, string sIdNo)
		{
			return MrpComm.CalcStdUPForLGF(rWH, rPRD_NO, rPRD_MARK, "1", rBIl_DD, sIdNo, out CST_STD_ML, out CST_SMAN, out CST_SPRD, out CST_SMAK, out CST_SOUT);
		}
		/// <summary>
		/// The server returns a list whose position 0 is the total, and positions 1 to 5 fill the
		/// five out components in the order they are declared. The list needs at least six entries,
		/// or indexing throws.
		/// </summary>
		public static decimal CalcStdUPForLGF(string rWH, string rPRD_NO, string rPRD_MARK, string rUNIT, DateTime rBIl_DD, string sIdNo, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("CalcStdUPForLGF", "");
			parameters.Add("PRD_NO", rPRD_NO);
			parameters.Add("PRD_MARK", rPRD_MARK);
			parameters.Add("WH", rWH);
			parameters.Add("UNIT", rUNIT);
			parameters.Add("BIL_DD", rBIl_DD);
			parameters.Add("ID_NO", sIdNo);
			ArrayList costs = CArrayListDataManager.GetArrayList("MRPHelper.rem", parameters);
			decimal result = MrpComm.Convert2Decimal(costs[0]);
			CST_STD_ML = MrpComm.Convert2Decimal(costs[1]);
			CST_SMAN = MrpComm.Convert2Decimal(costs[2]);
			CST_SPRD = MrpComm.Convert2Decimal(costs[3]);
			CST_SMAK = MrpComm.Convert2Decimal(costs[4]);
			CST_SOUT = MrpComm.Convert2Decimal(costs[5]);
			return result;
		}
		/// <summary>
		/// Matches CalcStdUPForLGF in shape, but sends its operation to MRPBom.rem rather than
		/// MRPHelper.rem.
		/// </summary>
		public static decimal CalcStdUPForLGF_MD(string rWH, string rPRD_NO, string rPRD_MARK, string rUNIT, DateTime rBIl_DD, string sIdNo, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("CalcStdUPForLGF_MD", "");
			parameters.Add("PRD_NO", rPRD_NO);
			parameters.Add("PRD_MARK", rPRD_MARK);
			parameters.Add("WH", rWH);
			parameters.Add("UNIT", rUNIT);
			parameters.Add("BIL_DD", rBIl_DD);
			parameters.Add("ID_NO", sIdNo);
			ArrayList costs = CArrayListDataManager.GetArrayList("MRPBom.rem", parameters);
			decimal result = MrpComm.Convert2Decimal(costs[0]);
			CST_STD_ML = MrpComm.Convert2Decimal(costs[1]);
			CST_SMAN = MrpComm.Convert2Decimal(costs[2]);
			CST_SPRD = MrpComm.Convert2Decimal(costs[3]);
			CST_SMAK = MrpComm.Convert2Decimal(costs[4]);
			CST_SOUT = MrpComm.Convert2Decimal(costs[5]);
			return result;
		}
		/// <summary>
		/// All outputs start at zero, so on the stock-based path the whole cost goes into
		/// CST_STD_ML and the other four components stay 0.
		/// </summary>
		public static decimal GetCstUPForLGF(string rWH, string rPRD_NO, string rPRD_MARK, string rUNIT, string rBAT_NO, DateTime BIL_DD, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT, string sIdNO, bool IsIFRS)
		{
			CST_STD_ML = 0m;
			CST_SMAN = 0m;
			CST_SPRD = 0m;
			CST_SMAK = 0m;
			CST_SOUT = 0m;
			decimal cstUp = 0m;
			if (Priratec.Global.CompHelper.Information.CompanyInfo.OTH2.Equals("T"))
			{
				cstUp = MrpComm.CalcStdUPForLGF(rWH, rPRD_NO, rPRD_MARK, rUNIT, BIL_DD, sIdNO, out CST_STD_ML, out CST_SMAN, out CST_SPRD, out CST_SMAK, out CST_SOUT);
			}
			else
			{
				cstUp = MrpComm.CalcUPForBat(rBAT_NO, rWH, rPRD_NO, rPRD_MARK, rUNIT, IsIFRS);
				CST_STD_ML = cstUp;
			}
			return cstUp;
		}
		/// <summary>
		/// Same branching as GetCstUPForLGF, but the standard path calls the MRPBom.rem variant.
		/// </summary>
		public static decimal GetCstUPForLGF_MD(string rWH, string rPRD_NO, string rPRD_MARK, string rUNIT, string rBAT_NO, DateTime BIL_DD, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT, string sIdNO, bool IsIFRS)
		{
			CST_STD_ML = 0m;
			CST_SMAN = 0m;
			CST_SPRD = 0m;
			CST_SMAK = 0m;
			CST_SOUT = 0m;
			decimal cstUp = 0m;
			if (Priratec.Global.CompHelper.Information.CompanyInfo.OTH2.Equals("T"))
			{
				cstUp = MrpComm.CalcStdUPForLGF_MD(rWH, rPRD_NO, rPRD_MARK, rUNIT, BIL_DD, sIdNO, out CST_STD_ML, out CST_SMAN, out CST_SPRD, out CST_SMAK, out CST_SOUT);
			}
			else
			{
				cstUp = MrpComm.CalcUPForBat(rBAT_NO, rWH, rPRD_NO, rPRD_MARK, rUNIT, IsIFRS);
				CST_STD_ML = cstUp;
			}
			return cstUp;
		}
		/// <summary>
		/// If rIdNo already exists as a BOM number in MF_BOM or MF_BOM_SO, it is returned
		/// unchanged. Otherwise the server resolves a BOM from the product, its mark, the end date
		/// and the OnlySH flag.
		/// </summary>
		public static string GetBomNo(string rIdNo, string rPrdNo, string rPrdMark, DateTime rEnd_DD, bool bOnlySH)
		{
			string result;
			if (MrpComm.ExistsBomNo(rIdNo, "MF_BOM") || MrpComm.ExistsBomNo(rIdNo, "MF_BOM_SO"))
			{
				result = rIdNo;
			}
			else
			{
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("GetBomNo", "");
				parameters.Add("ID_NO", rIdNo);
				parameters.Add("PRD_NO", rPrdNo);
				parameters.Add("PRD_MARK", rPrdMark);
				parameters.Add("END_DD", rEnd_DD);
				parameters.Add("OnlySH", bOnlySH);
				result = CStringDataManager.GetString("MRPBom.rem", parameters);
			}
			return result;
		}
		/// <summary>
		/// Passes the empty-date sentinel as the end date.
		/// </summary>
		public static string GetBomNo(string rIdNo, string rPrdNo, string rPrdMark, bool bOnlySH)
		{
			return MrpComm.GetBomNo(rIdNo, rPrdNo, rPrdMark, Convert.ToDateTime("1899-12-31 00:00:00"), bOnlySH);
		}
		/// <summary>
		/// Uses the sentinel end date and OnlySH true.
		/// </summary>
		public static string GetBomNo(string rIdNo, string rPrdNo, string rPrdMark)
		{
			int idLength = rIdNo.Length;
			return MrpComm.GetBomNo(rIdNo, rPrdNo, rPrdMark, Convert.ToDateTime("1899-12-31 00:00:00"), true);
		}
		/// <summary>
		/// The first query is taken only if it returns exactly one row. Zero or several rows cause
		/// a second query for sales-order BOM data, and that result is returned whatever its size.
		/// </summary>
		public static DataTable GetMF_BOMOrSO(string bomNo)
		{
			DataTable table;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("GetMF_BOMData", "");
			parameters.Add("BOM_NO", bomNo);
			DataTable bomTable = CDataSetDataManager.GetDataSet("MRPBom.rem", parameters).Tables[0];
			if (bomTable.Rows.Count == 1)
			{
				table = bomTable;
			}
			else
			{
				// Removing the first operation key before adding the second keeps the dictionary
				// naming a single operation, while BOM_NO is reused.
				parameters.Remove("GetMF_BOMData");
				parameters.Add("GetMF_BOM_SOData", "");
				table = CDataSetDataManager.GetDataSet("MRPBom.rem", parameters).Tables[0];
			}
			return table;
		}
		public static PriratecDataSet GetDataBybomNo(string bomNo)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("GetDataBybomNo", "");
			parameters.Add("BOM_NO", bomNo);
			return CDataSetDataManager.GetDataSet("MRPBom.rem", parameters);
		}
		/// <summary>
		/// Returns the first matching row, or null when the query finds none; SO_TF_BOMLocate
		/// follows the same pattern with its own operation key.
		/// </summary>
		public static DataRow Tbl_TF_BOMLocate(string rBOM_NO, string rPRD_NO)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Tbl_TF_BOMLocate", "");
			parameters.Add("BOM_NO", rBOM_NO);
			parameters.Add("PRD_NO", rPRD_NO);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
			DataRow result;
			if (dataSet.Tables[0].Rows.Count > 0)
			{
				result = dataSet.Tables[0].Rows[0];
			}
			else
			{
				result = null;
			}
			return result;
		}
		public static DataRow SO_TF_BOMLocate(string rBOM_NO, string rPRD_NO)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("SO_TF_BOMLocate", "");
			parameters.Add("BOM_NO", rBOM_NO);
			parameters.Add("PRD_NO", rPRD_NO);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
			DataRow result;
			if (dataSet.Tables[0].Rows.Count > 0)
			{
				result = dataSet.Tables[0].Rows[0];
			}
			else
			{
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Returns the first column of the first row as text, or an empty string when no row comes
		/// back.
		/// </summary>
		public static string fn_GETBOM_NO_VIRT(string rPRD_NO, string rBOM_NO)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("fn_GETBOM_NO_VIRT", "");
			parameters.Add("BOM_NO", rBOM_NO);
			parameters.Add("PRD_NO", rPRD_NO);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
			string result;
			if (dataSet.Tables[0].Rows.Count > 0)
			{
				result = dataSet.Tables[0].Rows[0][0].ToString();
			}
			else
			{
				result = string.Empty;
			}
			return result;
		}
		/// <summary>
		/// Counts weeks that start on Sunday, with the partial week holding 1 January as week 1.
		/// DayOfWeek's hash code is its integer value, from 0 for Sunday to 6 for Saturday.
		/// </summary>
		public static int WeekOfYear(DateTime dateTime)
		{
			int firstDayOfWeek = Convert.ToDateTime(dateTime.Year.ToString() + "- 1-1 ").DayOfWeek.GetHashCode();
			int dayOfYear = dateTime.DayOfYear;
			// If 1 January is a Wednesday (3), week 1 covers days 1 to 4. Day 10 gives 6, which
			// rounds up to one more week, so it falls in week 2. Day 12 gives 8, which rounds up
			// to two, so it falls in week 3.
			int daysAfterFirstWeek = dayOfYear - (7 - firstDayOfWeek);
			int result;
			if (daysAfterFirstWeek <= 0)
			{
				result = 1;
			}
			else
			{
				int weeksAfterFirst = daysAfterFirstWeek / 7;
				if (daysAfterFirstWeek % 7 != 0)
				{
					weeksAfterFirst++;
				}
				result = weeksAfterFirst + 1;
			}
			return result;
		}
		/// <summary>
		/// DaysInMonth handles leap years, so February in a leap year yields day 29. The date is
		/// then built by formatting and parsing a year-month-day string.
		/// </summary>
		public static DateTime GetLastDayOfMonth(int Year, int Month)
		{
			int lastDay = DateTime.DaysInMonth(Year, Month);
			return Convert.ToDateTime(Year.ToString() + "-" + Month.ToString() + "-" + lastDay.ToString());
		}
		public static DateTime GetFirstDayOfMonth(int Year, int Month)
		{
			return Convert.ToDateTime(Year.ToString() + "-" + Month.ToString() + "-1");
		}
		public static DateTime StartOfTheMonth(DateTime ADate)
		{
			return MrpComm.GetFirstDayOfMonth(ADate.Year, ADate.Month);
		}
		public static DateTime EndOfTheMonth(DateTime ADate)
		{
			return MrpComm.GetLastDayOfMonth(ADate.Year, ADate.Month);
		}
		/// <summary>
		/// Looks up a row by OS_ID, OS_NO and EST_ITM and returns null when none is found. The two
		/// FindKey methods below follow the same shape for their own keys.
		/// </summary>
		public static DataRow TBL_TF_POSFindKey(string rOS_ID, string rOS_NO, int rEST_ITM)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("TBL_TF_POSFindKey", "");
			parameters.Add("OS_ID", rOS_ID);
			parameters.Add("OS_NO", rOS_NO);
			parameters.Add("EST_ITM", rEST_ITM);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
			DataRow result;
			if (dataSet.Tables[0].Rows.Count > 0)
			{
				result = dataSet.Tables[0].Rows[0];
			}
			else
			{
				result = null;
			}
			return result;
		}
		public static DataRow TBL_TF_JHFindKey(string rJH_NO, int rPRE_ITM)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("TBL_TF_JHFindKey", "");
			parameters.Add("JH_NO", rJH_NO);
			parameters.Add("PRE_ITM", rPRE_ITM);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
			DataRow result;
			if (dataSet.Tables[0].Rows.Count > 0)
			{
				result = dataSet.Tables[0].Rows[0];
			}
			else
			{
				result = null;
			}
			return result;
		}
		public static DataRow PRDT_CUSFindKey(string rPRD_NO, string rCUS_NO)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("PRDT_CUSFindKey", "");
			parameters.Add("PRD_NO", rPRD_NO);
			parameters.Add("CUS_NO", rCUS_NO);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", parameters);
			DataRow result;
			if (dataSet.Tables[0].Rows.Count > 0)
			{
				result = dataSet.Tables[0].Rows[0];
			}
			else
			{
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Rounds rQTY through OrderQty, then adds whole Qty_2 steps until rMin is reached. For
		/// example, 10 with minimum 25 and step 10 becomes 30.
		/// </summary>
		public static decimal GetMaxFromMin_Low(decimal rMin, decimal rQTY, decimal Qty_2)
		{
			decimal qty = rQTY;
			qty = MrpComm.OrderQty(qty, Qty_2);
			// Requiring Qty_2 above zero keeps the loop from running forever when the step is zero
			// or negative.
			if (Qty_2 > 0m && rMin > qty)
			{
				while (rMin > qty)
				{
					qty += Qty_2;
				}
			}
			return qty;
		}
		/// <summary>
		/// Returns the customer-specific QTY_LOW value when it is positive and rQty otherwise.
		/// rQty_2 is always set by GetPrdQty_Low.
		/// </summary>
		public static decimal PrdCus_Bat(string rPRD_NO, string rCUS_NO, string rUnit, decimal rQty, out decimal rQty_2)
		{
			decimal qty = rQty;
			decimal qtyLow = 0m;
			qtyLow = MrpComm.GetPrdQty_Low(rPRD_NO, rCUS_NO, rUnit, "QTY_LOW", "", rQty, out rQty_2);
			if (qtyLow > 0m)
			{
				qty = qtyLow;
			}
			return qty;
		}
	}
}
