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
		public static void CalcTblField(DataRow dr)
		{
			bool flag = false;
			bool hasUnit1Name = flag;
			bool hasRenrafen = flag;
			bool hasIsMake = flag;

				bool flag5 = dr.Table.Columns.Contains("ISMAKE");
			if (flag5)
			{
				hasIsMake = true;
			}
			bool flag6 = dr.Table.Columns.Contains("PRD_NO_RENRAFEN");
			if (flag6)
			{
				hasRenrafen = true;
			}
			bool flag7 = dr.Table.Columns.Contains("UNIT1_NAME");
			if (flag7)
			{
				hasUnit1Name = true;
			}
			string prdNo = dr["PRD_NO"].ToString();
			DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(prdNo);
			bool flag8 = prdtByPrd_No != null;
			if (flag8)
			{
				bool flag9 = dr.Table.Columns.Contains("PRD_NAME");
				if (flag9)
				{
					dr["PRD_NAME"] = prdtByPrd_No["NAME"].ToString();
				}
				bool flag10 = dr.Table.Columns.Contains("SPC");
				if (flag10)
				{
					dr["SPC"] = prdtByPrd_No["SPC"].ToString();
				}
				bool flag11 = dr.Table.Columns.Contains("PRD_NO_NO");
				if (flag11)
				{
					dr["PRD_NO_NO"] = prdNo;
				}
				bool flag12 = dr.Table.Columns.Contains("NAME_ENG");
				if (flag12)
				{
					dr["NAME_ENG"] = prdtByPrd_No["NAME_ENG"].ToString();
				}
				bool flag13 = hasIsMake;
				if (flag13)
				{
					bool flag14 = prdtByPrd_No["KND"].ToString().Equals("2") || prdtByPrd_No["KND"].ToString().Equals("3");
					if (flag14)
					{
						dr["ISMAKE"] = true;
					}
				}
				bool flag15 = hasUnit1Name;
				if (flag15)
				{
					dr["UNIT1_NAME"] = prdtByPrd_No["UT1"].ToString();
				}
				bool flag16 = hasIsMake;
				if (flag16)
				{
					bool flag17 = hasRenrafen && dr["PRD_NO_RENRAFEN"].ToString().Length > 0;
					if (flag17)
					{
						dr["ISREPL"] = true;
						return;
					}
					dr["ISREPL"] = false;
					return;
				}
			}
		}
		public static bool DatetimeIsZero(DateTime Ps_dd)
		{
			bool result;
			bool flag = Ps_dd < Convert.ToDateTime("1899-12-31 00:00:00");
			if (flag)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		public static bool DatetimeAboveZero(DateTime Ps_dd)
		{
			bool result;
			bool flag = Ps_dd > Convert.ToDateTime("1899-12-31 00:00:00").AddDays(10.0);
			if (flag)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		public static bool DataValid(DateTime PS_DD, DateTime St_dd, DateTime Ed_dd)
		{
			bool valid = true;
			bool flag2 = MrpComm.DatetimeIsZero(PS_DD);
			bool result;
			if (flag2)
			{
				result = valid;
			}
			else
			{
				bool flag3 = MrpComm.DatetimeAboveZero(St_dd) && PS_DD < St_dd;
				if (flag3)
				{
					valid = false;
				}
				bool flag4 = MrpComm.DatetimeAboveZero(Ed_dd) && PS_DD > Ed_dd;
				if (flag4)
				{
					valid = false;
				}
				result = valid;
			}
			return result;
		}
		public static void ExchangeM1N1(ref decimal rM, ref decimal rN, ref decimal rM1, ref decimal rN1)
		{
			bool flag = rN1 <= 0m || rM1 <= 0m;
			if (flag)
			{
				rN1 = rN;
				rM1 = rM;
			}
		}
		public static decimal GetMoQty(string rOS_NO, string rPRD_NO, string rPRD_MARK, string rUNIT, int rEst_Itm)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("GetMoQty", "");
			dictionary.Add("SO_NO", rOS_NO);
			dictionary.Add("PRD_NO", rPRD_NO);
			dictionary.Add("PRD_MARK", rPRD_MARK);
			dictionary.Add("UNIT", rUNIT);
			dictionary.Add("EST_ITM", rEst_Itm);
			return CDecimalDataManager.GetDecimal("Mrpcond.rem", dictionary);
		}
		public static decimal CalcStdUP(string wh, string prdNo, string prdMark, string unit, DateTime bilDd, string idNo)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("CalcStdUP", "");
			dictionary.Add("PRD_NO", prdNo);
			dictionary.Add("PRD_MARK", prdMark);
			dictionary.Add("WH", wh);
			dictionary.Add("UNIT", unit);
			dictionary.Add("BIL_DD", bilDd);
			dictionary.Add("ID_NO", idNo);
			return CDecimalDataManager.GetDecimal("MRPHelper.rem", dictionary);
		}
		public static bool GetCstForPrdt1(string rPrd_No, string rWh, string rPrd_Mark, ref decimal rCst, string OtherQtyField, bool IsIFRS)
		{
			bool flag = false;
			bool result = false;
			bool flag2 = rPrd_No.Length == 0;
			if (flag2)
			{
				return result;
			}
			DataRow dataForPrdt1OrBat_Rec = MrpComm.GetDataForPrdt1OrBat_Rec(1, "", rPrd_No, rWh, rPrd_Mark);
			bool flag3 = !dataForPrdt1OrBat_Rec["FINDOK"].ToString().Equals("T");
			if (flag3)
			{
				return result;
			}
			bool cHECK_DEP = Priratec.Global.CompHelper.Information.SystemInfo.CHECK_DEP;
			if (cHECK_DEP)
			{
				flag = true;
			}
			else
			{
				flag = false;
			}
			decimal num = MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY"]);
			decimal num2;
			bool flag4 = IsIFRS;
			if (flag4)
			{
				num2 = MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["CST_BX"]);
			}
			else
			{
				num2 = MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["AMT_CST"]);
			}
			bool flag5 = flag;
			if (flag5)
			{
				num = num + MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_BRW"]) - MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_LRN"]);
			}
			bool flag6 = OtherQtyField.Length > 0;
			if (flag6)
			{
				bool flag7 = OtherQtyField.Contains("QTY_ON_WAY");
				if (flag7)
				{
					num += MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_ON_WAY"]);
				}
				bool flag8 = OtherQtyField.Contains("QTY_ON_PRC");
				if (flag8)
				{
					num += MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_ON_PRC"]);
				}
				bool flag9 = OtherQtyField.Contains("QTY_ON_ODR");
				if (flag9)
				{
					num -= MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_ON_ODR"]);
				}
				bool flag10 = OtherQtyField.Contains("QTY_ON_RSV");
				if (flag10)
				{
					num -= MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_ON_RSV"]);
				}
				bool flag11 = OtherQtyField.Contains("QTY_MIN");
				if (flag11)
				{
					num -= MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_MIN"]);
				}
				bool flag12 = OtherQtyField.Contains("QTY_SA");
				if (flag12)
				{
					num -= MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_SA"]);
				}
				bool flag13 = OtherQtyField.Contains("QTY_CK");
				if (flag13)
				{
					num -= MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_CK"]);
				}
				bool flag14 = OtherQtyField.Contains("QTY_SQ");
				if (flag14)
				{
					num += MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_SQ"]);
				}
			}
			bool flag15 = num != 0m;
			if (flag15)
			{
				rCst = num2 / num;
				result = true;
			}
			return result;
		}
		public static bool GetCstForBat_No(string rBat_No, string rPrd_No, string rWh, string rPrd_Mark, ref decimal rCst, string OtherQtyField, bool IsIFRS)
		{
			bool flag = false;
			bool result = false;
			bool flag2 = rPrd_No.Length == 0 || rBat_No.Length == 0;
			if (flag2)
			{
				return result;
			}
			DataRow dataForPrdt1OrBat_Rec = MrpComm.GetDataForPrdt1OrBat_Rec(2, rBat_No, rPrd_No, rWh, rPrd_Mark);
			bool flag3 = !dataForPrdt1OrBat_Rec["FINDOK"].ToString().Equals("T");
			if (flag3)
			{
				return result;
			}
			bool cHECK_DEP = Priratec.Global.CompHelper.Information.SystemInfo.CHECK_DEP;
			if (cHECK_DEP)
			{
				flag = true;
			}
			else
			{
				flag = false;
			}
			decimal num = MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY"]);
			decimal num2;
			bool flag4 = IsIFRS;
			if (flag4)
			{
				num2 = MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["CST_BX"]);
			}
			else
			{
				num2 = MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["AMT_CST"]);
			}
			bool flag5 = flag;
			if (flag5)
			{
				num = num + MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_BRW"]) - MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_LRN"]);
			}
			bool flag6 = OtherQtyField.Length > 0;
			if (flag6)
			{
				bool flag7 = OtherQtyField.Contains("QTY_ON_WAY");
				if (flag7)
				{
					num += MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_ON_WAY"]);
				}
				bool flag8 = OtherQtyField.Contains("QTY_ON_PRC");
				if (flag8)
				{
					num += MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_ON_PRC"]);
				}
				bool flag9 = OtherQtyField.Contains("QTY_ON_ODR");
				if (flag9)
				{
					num -= MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_ON_ODR"]);
				}
				bool flag10 = OtherQtyField.Contains("QTY_ON_RSV");
				if (flag10)
				{
					num -= MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_ON_RSV"]);
				}
				bool flag11 = OtherQtyField.Contains("QTY_MIN");
				if (flag11)
				{
					num -= MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_MIN"]);
				}
				bool flag12 = OtherQtyField.Contains("QTY_SA");
				if (flag12)
				{
					num -= MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_SA"]);
				}
				bool flag13 = OtherQtyField.Contains("QTY_CK");
				if (flag13)
				{
					num -= MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_CK"]);
				}
				bool flag14 = OtherQtyField.Contains("QTY_SQ");
				if (flag14)
				{
					num += MrpComm.Convert2Decimal(dataForPrdt1OrBat_Rec["QTY_SQ"]);
				}
			}
			bool flag15 = num != 0m;
			if (flag15)
			{
				rCst = num2 / num;
				result = true;
			}
			return result;
		}
		public static DataRow GetDataForPrdt1OrBat_Rec(int Flag, string rBat_No, string rPrd_No, string rWh, string rPrd_Mark)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("GetDataForPrdt1OrBat_Rec", "");
			dictionary.Add("FLAG", Flag);
			dictionary.Add("BAT_NO", rBat_No);
			dictionary.Add("PRD_NO", rPrd_No);
			dictionary.Add("WH", rWh);
			dictionary.Add("PRD_MARK", rPrd_Mark);
			dictionary.Add("RK_DD", Convert.ToDateTime("1899-12-31 00:00:00"));
			dictionary.Add("DEP_RK", "");
			dictionary.Add("READMODE", 1);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Wh.rem", dictionary);
			return dataSet.Tables[0].Rows[0];
		}
		public static DataRow GetDataForPrdt1OrBat_Rec(int Flag, string rBat_No, string rPrd_No, string rWh, string rPrd_Mark, DateTime rRk_Dd, string rDep_Rk, int ReadMode)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("GetDataForPrdt1OrBat_Rec", "");
			dictionary.Add("FLAG", Flag);
			dictionary.Add("BAT_NO", rBat_No);
			dictionary.Add("PRD_NO", rPrd_No);
			dictionary.Add("WH", rWh);
			dictionary.Add("PRD_MARK", rPrd_Mark);
			dictionary.Add("RK_DD", rRk_Dd);
			dictionary.Add("DEP_RK", rDep_Rk);
			dictionary.Add("READMODE", ReadMode);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Wh.rem", dictionary);
			return dataSet.Tables[0].Rows[0];
		}
		public static bool isCHk_BATForPRD(DataRow _drprdt)
		{
			return _drprdt["CHK_BAT"].ToString().Equals("T");
		}
		public static bool isCHk_BATForPRD(string rPrd_NO)
		{
			bool result;
			bool flag = string.IsNullOrEmpty(rPrd_NO);
			if (flag)
			{
				result = false;
			}
			else
			{
				DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(rPrd_NO);
				bool flag2 = prdtByPrd_No != null;
				result = (flag2 && prdtByPrd_No["CHK_BAT"].ToString().Equals("T"));
			}
			return result;
		}
		public static bool isBAT(string rBat_NO, string rPrd_No)
		{
			bool result = false;
			bool flag = rBat_NO.Length > 0;
			if (flag)
			{
				DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(rPrd_No);
				bool flag2 = prdtByPrd_No != null;
				if (flag2)
				{
					result = prdtByPrd_No["CHK_BAT"].ToString().Equals("T");
				}
			}
			return result;
		}
		public static decimal CalcUPForBat(string rBat_No, string rWh, string rPrd_No, string rPrd_Mark, string rUnit, bool IsIFRS)
		{
			decimal num = 0.0m;
			decimal num2 = 0.0m;
			decimal num3 = 0m;
			DataRow prdtByPrd_No = CommonHelper.GetPrdtByPrd_No(rPrd_No);
			bool flag = prdtByPrd_No != null;
			if (flag)
			{
				num = 1.0m;
				bool flag2 = rUnit == "2";
				if (flag2)
				{
					num = MrpComm.Convert2Decimal(prdtByPrd_No["PK2_QTY"]);
				}
				else
				{
					bool flag3 = rUnit == "3";
					if (flag3)
					{
						num = MrpComm.Convert2Decimal(prdtByPrd_No["PK3_QTY"]);
					}
				}
				bool flag4 = rBat_No.Length == 0 || (rBat_No.Length > 0 && !MrpComm.isCHk_BATForPRD(prdtByPrd_No));
				if (flag4)
				{
					MrpComm.GetCstForPrdt1(rPrd_No, rWh, rPrd_Mark, ref num2, "", IsIFRS);
				}
				else
				{
					MrpComm.GetCstForBat_No(rBat_No, rPrd_No, rWh, rPrd_Mark, ref num2, "", IsIFRS);
				}
				num3 = num2 * num;
			}
			return num3;
		}
		public static decimal GetCstUp(string rWh, string rPrd_No, string rPrd_Mark, string rUnit, string rBat_No, DateTime Bil_DD, string sIdNO, bool IsIFRS)
		{
			decimal result = 0.0m;
			bool flag = Priratec.Global.CompHelper.Information.CompanyInfo.OTH2.Equals("T");
			if (flag)
			{
				result = MrpComm.CalcStdUP(rWh, rPrd_No, rPrd_Mark, rUnit, Bil_DD, sIdNO);
			}
			else
			{
				result = MrpComm.CalcUPForBat(rBat_No, rWh, rPrd_No, rPrd_Mark, rUnit, IsIFRS);
			}
			return result;
		}
		public static decimal GetCstUp(string rWh, string rPrd_No, string rPrd_Mark, string rUnit, string rBat_No, DateTime Bil_DD, string sIdNO)
		{
			return MrpComm.GetCstUp(rWh, rPrd_No, rPrd_Mark, rUnit, rBat_No, Bil_DD, sIdNO, false);

		}
		public static PriratecDataSet FillTemp(string vPRD_NO, string vPRD_MARK, string FBOM_ID)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("FillTemp", "");
			dictionary.Add("PRD_NO", vPRD_NO);
			dictionary.Add("PRD_MARK", vPRD_MARK);
			dictionary.Add("BOM_ID", FBOM_ID);
			return CDataSetDataManager.GetDataSet("MRPBom.rem", dictionary);
		}
		public static decimal GenCst_UnitFromCst_STDForLGF(string rWH, string rPRD_NO, string rPRD_MARK, DateTime rBIl_DD, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT, string sIdNo)
		{
			return MrpComm.CalcStdUPForLGF(rWH, rPRD_NO, rPRD_MARK, "1", rBIl_DD, sIdNo, out CST_STD_ML, out CST_SMAN, out CST_SPRD, out CST_SMAK, out CST_SOUT);
		}
		public static decimal CalcStdUPForLGF(string rWH, string rPRD_NO, string rPRD_MARK, string rUNIT, DateTime rBIl_DD, string sIdNo, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("CalcStdUPForLGF", "");
			dictionary.Add("PRD_NO", rPRD_NO);
			dictionary.Add("PRD_MARK", rPRD_MARK);
			dictionary.Add("WH", rWH);
			dictionary.Add("UNIT", rUNIT);
			dictionary.Add("BIL_DD", rBIl_DD);
			dictionary.Add("ID_NO", sIdNo);
			ArrayList arrayList = CArrayListDataManager.GetArrayList("MRPHelper.rem", dictionary);
			decimal result = MrpComm.Convert2Decimal(arrayList[0]);
			CST_STD_ML = MrpComm.Convert2Decimal(arrayList[1]);
			CST_SMAN = MrpComm.Convert2Decimal(arrayList[2]);
			CST_SPRD = MrpComm.Convert2Decimal(arrayList[3]);
			CST_SMAK = MrpComm.Convert2Decimal(arrayList[4]);
			CST_SOUT = MrpComm.Convert2Decimal(arrayList[5]);
			return result;
		}
		public static decimal CalcStdUPForLGF_MD(string rWH, string rPRD_NO, string rPRD_MARK, string rUNIT, DateTime rBIl_DD, string sIdNo, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("CalcStdUPForLGF_MD", "");
			dictionary.Add("PRD_NO", rPRD_NO);
			dictionary.Add("PRD_MARK", rPRD_MARK);
			dictionary.Add("WH", rWH);
			dictionary.Add("UNIT", rUNIT);
			dictionary.Add("BIL_DD", rBIl_DD);
			dictionary.Add("ID_NO", sIdNo);
			ArrayList arrayList = CArrayListDataManager.GetArrayList("MRPBom.rem", dictionary);
			decimal result = MrpComm.Convert2Decimal(arrayList[0]);
			CST_STD_ML = MrpComm.Convert2Decimal(arrayList[1]);
			CST_SMAN = MrpComm.Convert2Decimal(arrayList[2]);
			CST_SPRD = MrpComm.Convert2Decimal(arrayList[3]);
			CST_SMAK = MrpComm.Convert2Decimal(arrayList[4]);
			CST_SOUT = MrpComm.Convert2Decimal(arrayList[5]);
			return result;
		}
		public static decimal GetCstUPForLGF(string rWH, string rPRD_NO, string rPRD_MARK, string rUNIT, string rBAT_NO, DateTime BIL_DD, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT, string sIdNO, bool IsIFRS)
		{
			CST_STD_ML = 0m;
			CST_SMAN = 0m;
			CST_SPRD = 0m;
			CST_SMAK = 0m;
			CST_SOUT = 0m;
			decimal num = 0m;
			bool flag = Priratec.Global.CompHelper.Information.CompanyInfo.OTH2.Equals("T");
			if (flag)
			{
				num = MrpComm.CalcStdUPForLGF(rWH, rPRD_NO, rPRD_MARK, rUNIT, BIL_DD, sIdNO, out CST_STD_ML, out CST_SMAN, out CST_SPRD, out CST_SMAK, out CST_SOUT);
			}
			else
			{
				num = MrpComm.CalcUPForBat(rBAT_NO, rWH, rPRD_NO, rPRD_MARK, rUNIT, IsIFRS);
				CST_STD_ML = num;
			}
			return num;
		}
		public static decimal GetCstUPForLGF_MD(string rWH, string rPRD_NO, string rPRD_MARK, string rUNIT, string rBAT_NO, DateTime BIL_DD, out decimal CST_STD_ML, out decimal CST_SMAN, out decimal CST_SPRD, out decimal CST_SMAK, out decimal CST_SOUT, string sIdNO, bool IsIFRS)
		{
			CST_STD_ML = 0m;
			CST_SMAN = 0m;
			CST_SPRD = 0m;
			CST_SMAK = 0m;
			CST_SOUT = 0m;
			decimal num = 0m;
			bool flag = Priratec.Global.CompHelper.Information.CompanyInfo.OTH2.Equals("T");
			if (flag)
			{
				num = MrpComm.CalcStdUPForLGF_MD(rWH, rPRD_NO, rPRD_MARK, rUNIT, BIL_DD, sIdNO, out CST_STD_ML, out CST_SMAN, out CST_SPRD, out CST_SMAK, out CST_SOUT);
			}
			else
			{
				num = MrpComm.CalcUPForBat(rBAT_NO, rWH, rPRD_NO, rPRD_MARK, rUNIT, IsIFRS);
				CST_STD_ML = num;
			}
			return num;
		}
		public static string GetBomNo(string rIdNo, string rPrdNo, string rPrdMark, DateTime rEnd_DD, bool bOnlySH)
		{
			bool flag = MrpComm.ExistsBomNo(rIdNo, "MF_BOM") || MrpComm.ExistsBomNo(rIdNo, "MF_BOM_SO");
			string result;
			if (flag)
			{
				result = rIdNo;
			}
			else
			{
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("GetBomNo", "");
				dictionary.Add("ID_NO", rIdNo);
				dictionary.Add("PRD_NO", rPrdNo);
				dictionary.Add("PRD_MARK", rPrdMark);
				dictionary.Add("END_DD", rEnd_DD);
				dictionary.Add("OnlySH", bOnlySH);
				result = CStringDataManager.GetString("MRPBom.rem", dictionary);
			}
			return result;
		}
		public static string GetBomNo(string rIdNo, string rPrdNo, string rPrdMark, bool bOnlySH)
		{
			return MrpComm.GetBomNo(rIdNo, rPrdNo, rPrdMark, Convert.ToDateTime("1899-12-31 00:00:00"), bOnlySH);
		}
		public static string GetBomNo(string rIdNo, string rPrdNo, string rPrdMark)
		{
			int idLength = rIdNo.Length;
			return MrpComm.GetBomNo(rIdNo, rPrdNo, rPrdMark, Convert.ToDateTime("1899-12-31 00:00:00"), true);
		}
		public static DataTable GetMF_BOMOrSO(string bomNo)
		{
			DataTable table;
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("GetMF_BOMData", "");
			dictionary.Add("BOM_NO", bomNo);
			DataTable tables = CDataSetDataManager.GetDataSet("MRPBom.rem", dictionary).Tables[0];
			bool flag = tables.Rows.Count == 1;
			if (flag)
			{
				table = tables;
			}
			else
			{
				dictionary.Remove("GetMF_BOMData");
				dictionary.Add("GetMF_BOM_SOData", "");
				DataTable tables2 = CDataSetDataManager.GetDataSet("MRPBom.rem", dictionary).Tables[0];
				table = tables2;
			}
			return table;
		}
		public static PriratecDataSet GetDataBybomNo(string bomNo)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("GetDataBybomNo", "");
			dictionary.Add("BOM_NO", bomNo);
			return CDataSetDataManager.GetDataSet("MRPBom.rem", dictionary);
		}
		public static DataRow Tbl_TF_BOMLocate(string rBOM_NO, string rPRD_NO)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("Tbl_TF_BOMLocate", "");
			dictionary.Add("BOM_NO", rBOM_NO);
			dictionary.Add("PRD_NO", rPRD_NO);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", dictionary);
			bool flag = dataSet.Tables[0].Rows.Count > 0;
			DataRow result;
			if (flag)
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
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("SO_TF_BOMLocate", "");
			dictionary.Add("BOM_NO", rBOM_NO);
			dictionary.Add("PRD_NO", rPRD_NO);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", dictionary);
			bool flag = dataSet.Tables[0].Rows.Count > 0;
			DataRow result;
			if (flag)
			{
				result = dataSet.Tables[0].Rows[0];
			}
			else
			{
				result = null;
			}
			return result;
		}
		public static string fn_GETBOM_NO_VIRT(string rPRD_NO, string rBOM_NO)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("fn_GETBOM_NO_VIRT", "");
			dictionary.Add("BOM_NO", rBOM_NO);
			dictionary.Add("PRD_NO", rPRD_NO);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", dictionary);
			bool flag = dataSet.Tables[0].Rows.Count > 0;
			string result;
			if (flag)
			{
				result = dataSet.Tables[0].Rows[0][0].ToString();
			}
			else
			{
				result = string.Empty;
			}
			return result;
		}
		public static int WeekOfYear(DateTime dateTime)
		{
			int hashCode = Convert.ToDateTime(dateTime.Year.ToString() + "- 1-1 ").DayOfWeek.GetHashCode();
			int dayOfYear = dateTime.DayOfYear;
			int num = dayOfYear - (7 - hashCode);
			bool flag = num <= 0;
			int result;
			if (flag)
			{
				result = 1;
			}
			else
			{
				int num2 = num / 7;
				bool flag2 = num % 7 != 0;
				if (flag2)
				{
					num2++;
				}
				result = num2 + 1;
			}
			return result;
		}
		public static DateTime GetLastDayOfMonth(int Year, int Month)
		{
			int num = DateTime.DaysInMonth(Year, Month);
			return Convert.ToDateTime(Year.ToString() + "-" + Month.ToString() + "-" + num.ToString());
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
		public static DataRow TBL_TF_POSFindKey(string rOS_ID, string rOS_NO, int rEST_ITM)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("TBL_TF_POSFindKey", "");
			dictionary.Add("OS_ID", rOS_ID);
			dictionary.Add("OS_NO", rOS_NO);
			dictionary.Add("EST_ITM", rEST_ITM);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", dictionary);
			bool flag = dataSet.Tables[0].Rows.Count > 0;
			DataRow result;
			if (flag)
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
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("TBL_TF_JHFindKey", "");
			dictionary.Add("JH_NO", rJH_NO);
			dictionary.Add("PRE_ITM", rPRE_ITM);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", dictionary);
			bool flag = dataSet.Tables[0].Rows.Count > 0;
			DataRow result;
			if (flag)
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
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("PRDT_CUSFindKey", "");
			dictionary.Add("PRD_NO", rPRD_NO);
			dictionary.Add("CUS_NO", rCUS_NO);
			PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Mrpcond.rem", dictionary);
			bool flag = dataSet.Tables[0].Rows.Count > 0;
			DataRow result;
			if (flag)
			{
				result = dataSet.Tables[0].Rows[0];
			}
			else
			{
				result = null;
			}
			return result;
		}
		public static decimal GetMaxFromMin_Low(decimal rMin, decimal rQTY, decimal Qty_2)
		{
			decimal num = rQTY;
			num = MrpComm.OrderQty(num, Qty_2);
			bool flag = Qty_2 > 0m && rMin > num;
			if (flag)
			{
				while (rMin > num)
				{
					num += Qty_2;
				}
			}
			return num;
		}
		public static decimal PrdCus_Bat(string rPRD_NO, string rCUS_NO, string rUnit, decimal rQty, out decimal rQty_2)
		{
			decimal num = rQty;
			decimal num2 = 0m;
			num2 = MrpComm.GetPrdQty_Low(rPRD_NO, rCUS_NO, rUnit, "QTY_LOW", "", rQty, out rQty_2);
			bool flag = num2 > 0m;
			if (flag)
			{
				num = num2;
			}
			return num;
		}
	}
}
