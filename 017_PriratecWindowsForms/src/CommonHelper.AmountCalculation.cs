/*
 * Keeps a document line's quantities, two unit prices, amount, base-currency net amount and tax
 * consistent after one of them is edited. The public RecalcuAmt entry points first call
 * CalculateAmt1 to sync the two unit prices and CalculateAmt with the amount, quantity, price and
 * discount fields. The order of those two calls depends on the edit mode and on whether IsPrdtUT2
 * says the product quotes in its second unit. They then map the mode to an edited-column code and
 * call the tax overload of RecalcuAmt, which splits the converted amount into net and tax by tax
 * mode. RefineDEC and FloatCut round those parts so they stay in line with the total. Decimal
 * places come from system settings unless the row's PriratecDataSet overrides them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using static Priratec.Common.Utility.Security;

namespace Priratec.Windows.Forms
{
	public static partial class CommonHelper
	{
		#region 全局方法

		/// <summary>
		/// 自动化合计
		/// </summary>
		/// <param name="dataRow"></param>
		/// <param name="prdNoField"></param>
		/// <param name="qtyField"></param>
		/// <param name="qty1Field"></param>
		/// <param name="upField"></param>
		/// <param name="up1Field"></param>
		/// <param name="quoteType"></param>
		/// <param name="mode"></param>
		public static void CalculateAmt1(DataRow dataRow, string prdNoField, string qtyField, string qty1Field, string upField, string up1Field, string quoteType, UFChangeMode mode)
		{
			// Blank cells read as "0". The strings are parsed later with Convert.ToDecimal, so a
			// cell whose text is not a number throws there. The secondary quantity and price stay
			// "0" when their columns are absent.
			string qty = string.IsNullOrEmpty(dataRow[qtyField].ToString()) ? "0" : dataRow[qtyField].ToString();
			string qty1 = "0";
			// Only the quantity × price amount is rounded, to the system's POI_AMT places; the
			// price quotient written back is not rounded here.
			int SysPOI_AMT = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;
			decimal value = 0m;
			if (dataRow.Table.Columns.Contains(qty1Field))
				qty1 = string.IsNullOrEmpty(dataRow[qty1Field].ToString()) ? "0" : dataRow[qty1Field].ToString();

			string up = string.IsNullOrEmpty(dataRow[upField].ToString()) ? "0" : dataRow[upField].ToString();
			string up1 = "0";
			if (dataRow.Table.Columns.Contains(up1Field))
				up1 = string.IsNullOrEmpty(dataRow[up1Field].ToString()) ? "0" : dataRow[up1Field].ToString();
			// Picks which price is derived. For a product not quoted in its second unit, mode
			// UP_QTY1 rebuilds the primary price from the secondary pair, and any other mode
			// rebuilds the secondary price from the primary pair. For a second-unit product the
			// roles flip: only mode UP rebuilds the secondary price.
			if (!IsPrdtUT2(dataRow[prdNoField].ToString(), quoteType))
			{
				if (mode == UFChangeMode.UP_QTY1)
				{
					// A zero primary quantity skips the update rather than divide by zero, leaving
					// the price column as it was.
					if (Convert.ToDecimal(qty) != 0)
					{
						// The target may be a semicolon list; each listed column present in the
						// table gets the same value, and missing ones are skipped.
						if (upField.IndexOf(";") >= 0)
						{
							foreach (string item in upField.Split(';'))
							{
								if (dataRow.Table.Columns.Contains(item))
								{
									// Example with POI_AMT 2: qty1 2 and up1 1.115 give 2.23; with
									// qty 3 the price becomes 0.74333…, unrounded.
									value = Convert.ToDecimal(qty1) * Convert.ToDecimal(up1);
									FloatCut(ref value, SysPOI_AMT);
									dataRow[item] = value / Convert.ToDecimal(qty);
								}
							}
						}
						else
						{
							if (dataRow.Table.Columns.Contains(upField))
							{
								value = Convert.ToDecimal(qty1) * Convert.ToDecimal(up1);
								FloatCut(ref value, SysPOI_AMT);
								dataRow[upField] = value / Convert.ToDecimal(qty);
							}
						}
					}
				}
				else
				{
					// A zero secondary quantity skips the update.
					if (Convert.ToDecimal(qty1) != 0)
					{
						if (up1Field.IndexOf(";") >= 0)
						{
							foreach (string item in up1Field.Split(';'))
							{
								if (dataRow.Table.Columns.Contains(item))
								{
									// Example with POI_AMT 2: qty 3 and up 1.115 give 3.345,
									// rounded away from zero to 3.35; qty1 2 then gives up1 1.675.
									value = Convert.ToDecimal(qty) * Convert.ToDecimal(up);
									FloatCut(ref value, SysPOI_AMT);
									dataRow[item] = value / Convert.ToDecimal(qty1);
								}
							}

						}
						else
						{
                            // Unlike the list branch, this write also needs the primary price
                            // column to exist.
                            if (dataRow.Table.Columns.Contains(upField) && dataRow.Table.Columns.Contains(up1Field))
                            {
                                value = Convert.ToDecimal(qty) * Convert.ToDecimal(up);
                                FloatCut(ref value, SysPOI_AMT);
                                dataRow[up1Field] = value / Convert.ToDecimal(qty1);
                            }
						}
					}
				}
			}
			else
			{
				// Second-unit product: an edit of the primary price (mode UP) rebuilds the
				// secondary price, and any other mode rebuilds the primary price from the
				// secondary pair.
				if (mode == UFChangeMode.UP)
				{
					if (Convert.ToDecimal(qty1) != 0)
					{
						if (up1Field.IndexOf(";") >= 0)
						{
							foreach (string item in up1Field.Split(';'))
							{
								if (dataRow.Table.Columns.Contains(item))
								{
									value = Convert.ToDecimal(qty) * Convert.ToDecimal(up);
									FloatCut(ref value, SysPOI_AMT);
									dataRow[item] = value / Convert.ToDecimal(qty1);
								}
							}
						}
						else
						{
                            if (dataRow.Table.Columns.Contains(upField) && dataRow.Table.Columns.Contains(up1Field))
                            {
                                value = Convert.ToDecimal(qty) * Convert.ToDecimal(up);
                                FloatCut(ref value, SysPOI_AMT);
                                dataRow[up1Field] = value / Convert.ToDecimal(qty1);
                            }
						}
					}
				}
				else
				{
					// The primary price is rebuilt from the secondary amount, skipped when the
					// primary quantity is 0.
					if (Convert.ToDecimal(qty) != 0)
					{
						if (upField.IndexOf(";") >= 0)
						{
							foreach (string item in upField.Split(';'))
							{
								if (dataRow.Table.Columns.Contains(item))
								{
									value = Convert.ToDecimal(qty1) * Convert.ToDecimal(up1);
									FloatCut(ref value, SysPOI_AMT);
									dataRow[item] = value / Convert.ToDecimal(qty);
								}
							}
						}
						else
						{
							if (dataRow.Table.Columns.Contains(upField))
							{
								value = Convert.ToDecimal(qty1) * Convert.ToDecimal(up1);
								FloatCut(ref value, SysPOI_AMT);
								dataRow[upField] = value / Convert.ToDecimal(qty);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 自动计算数量
		/// </summary>
		/// <param name="dataRow"></param>
		/// <param name="prdNoField"></param>
		/// <param name="qtyField"></param>
		/// <param name="qty1Field"></param>
		/// <param name="upField"></param>
		/// <param name="up1Field"></param>
		/// <param name="quoteType"></param>
		/// <param name="mode"></param>
		public static void CalculateAmt2(DataRow dataRow, string prdNoField, string qtyField, string qty1Field, string upField, string up1Field, string quoteType,UFChangeMode mode)
		{
			// Reads the four values as CalculateAmt1 does, with blank cells taken as "0".
			string qty = string.IsNullOrEmpty(dataRow[qtyField].ToString()) ? "0" : dataRow[qtyField].ToString();
			string qty1 = "0";
			if (dataRow.Table.Columns.Contains(qty1Field))
				qty1 = string.IsNullOrEmpty(dataRow[qty1Field].ToString()) ? "0" : dataRow[qty1Field].ToString();

			string up = string.IsNullOrEmpty(dataRow[upField].ToString()) ? "0" : dataRow[upField].ToString();
			string up1 = "0";
			if (dataRow.Table.Columns.Contains(up1Field))
				up1 = string.IsNullOrEmpty(dataRow[up1Field].ToString()) ? "0" : dataRow[up1Field].ToString();

			// Before a price is derived, a zero quantity in the quoting unit is replaced by 1, and
			// the other quantity is computed from it through UnitFormulaHelper.CalcUTQty, with "2"
			// or "1" passed as the unit code. These substitutes live only in locals: the row's
			// quantity columns are not changed, but the derived price is based on them.
			if (IsPrdtUT2(dataRow[prdNoField].ToString(), quoteType))
			{
				if (Convert2Decimal(qty1) == 0)
				{
					qty1 = "1";
					qty = UnitFormulaHelper.CalcUTQty(dataRow, "2", dataRow[prdNoField].ToString(), qty1);
				}
			}
			else
			{
				if (Convert2Decimal(qty) == 0)
				{
					qty = "1";
					qty1 = UnitFormulaHelper.CalcUTQty(dataRow, "1", dataRow[prdNoField].ToString(), qty);
				}
			}
			// Same branch choice as CalculateAmt1, but quantity × price is divided without being
			// rounded first, so the result keeps full decimal precision.
			if (!IsPrdtUT2(dataRow[prdNoField].ToString(), quoteType))
			{
				if (mode == UFChangeMode.UP_QTY1)
				{
					if (Convert.ToDecimal(qty) != 0)
					{
						if (upField.IndexOf(";") >= 0)
						{
							foreach (string item in upField.Split(';'))
							{
								if (dataRow.Table.Columns.Contains(item))
									dataRow[item] = Convert.ToDecimal(qty1) * Convert.ToDecimal(up1) / Convert.ToDecimal(qty);
							}
						}
						else
						{
							if (dataRow.Table.Columns.Contains(upField))
								dataRow[upField] = Convert.ToDecimal(qty1) * Convert.ToDecimal(up1) / Convert.ToDecimal(qty);
						}
					}
				}
				else
				{
					if (Convert.ToDecimal(qty1) != 0)
					{
						if (up1Field.IndexOf(";") >= 0)
						{
							foreach (string item in up1Field.Split(';'))
							{
								if (dataRow.Table.Columns.Contains(item))
									dataRow[item] = Convert.ToDecimal(qty) * Convert.ToDecimal(up) / Convert.ToDecimal(qty1);
							}
						}
						else
						{
							// Here only the secondary price column has to exist.
							if (dataRow.Table.Columns.Contains(up1Field))
								dataRow[up1Field] = Convert.ToDecimal(qty) * Convert.ToDecimal(up) / Convert.ToDecimal(qty1);
						}
					}
				}
			}
			else
			{
				if (mode == UFChangeMode.UP)
				{
					if (Convert.ToDecimal(qty1) != 0)
					{
						if (up1Field.IndexOf(";") >= 0)
						{
							foreach (string item in up1Field.Split(';'))
							{
								if (dataRow.Table.Columns.Contains(item))
									dataRow[item] = Convert.ToDecimal(qty) * Convert.ToDecimal(up) / Convert.ToDecimal(qty1);
							}
						}
						else
						{
							if (dataRow.Table.Columns.Contains(up1Field))
								dataRow[up1Field] = Convert.ToDecimal(qty) * Convert.ToDecimal(up) / Convert.ToDecimal(qty1);
						}
					}
				}
				else
				{
					if (Convert.ToDecimal(qty) != 0)
					{
						if (upField.IndexOf(";") >= 0)
						{
							foreach (string item in upField.Split(';'))
							{
								if (dataRow.Table.Columns.Contains(item))
									dataRow[item] = Convert.ToDecimal(qty1) * Convert.ToDecimal(up1) / Convert.ToDecimal(qty);
							}

						}
						else
						{
							if (dataRow.Table.Columns.Contains(upField))
								dataRow[upField] = Convert.ToDecimal(qty1) * Convert.ToDecimal(up1) / Convert.ToDecimal(qty);
						}
					}
				}
			}
		}

		/// <summary>
		/// True only when the product is found in the local PRDT data, has a non-empty UT1, and its
		/// QUOTE_UT column for this quote type equals "2"; for quoteType "1" that column is
		/// QUOTE_UT1. A product that isn't found gives false. Each call creates a DataAssistant and
		/// runs a Find, and the methods here may call it several times for one row.
		/// </summary>
		public static bool IsPrdtUT2(string prdNo, string quoteType)
		{
			//PRDT
			DataAssistant DA = new DataAssistant();
			DataRow dr = DA.LocalDataAssistant("PRDT").Find(prdNo);
			return (dr != null && !string.IsNullOrEmpty(dr["UT1"].ToString())) && dr["QUOTE_UT" + quoteType].ToString() == "2";
		}

		/// <summary>
		/// 自动计算金额/折扣处理
		/// </summary>
		/// <param name="dr">CommonVar.PriratecDataSet
		/// 
		/// (备参数供外部调用 ) , ssAmtnFieldName 明细金额栏位名稱 , ssAmtnNetFieldName 本位金额栏位名稱 , ssTaxFieldName 税额栏位名称 
		/// </param>
		/// <param name="ssAmtnFieldName"></param>
		/// <param name="ssAmtnNetFieldName"></param>
		/// <param name="ssTaxFieldName"></param>
		/// <param name="iWhichOneChanged">当前是何栏位在修改，1：AMT 2:AMTN 3:TAX
		/// 
		/// ( 备参数供外部调用 ) iWhichOneChanged 當前是何欄位在修改 , 1 : AMT , 2 : AMTN , 3:TAX , 
		/// </param>
		/// <param name="iTaxMod">税别</param>
		/// <param name="iTaxRate">税率</param>
		/// <param name="dfExchangRate">汇率</param>
		/// <param name="NeedRefineDEC">是否需按进位方式微调金额				
		/// ( 备参数供外部调用 ) iTaxRate 税率 
		/// ( 备参数供外部调用 ) dfExchangRate 汇率 , NeedRefineDEC 是否需按进位方式微调金额
		/// </param>
		public static void RecalcuAmt(DataRow dr
			, string ssAmtnFieldName                //明细金额栏位
			, string ssAmtnNetFieldName             //本位金额栏位
			, string ssTaxFieldName                 //本位税额栏位
			, int iWhichOneChanged                  //当前是何栏位在修改 , 1 : AMT , 2 : AMTN , 3:TAX
			, int iTaxMod                           //税别
			, decimal iTaxRate                      //
			, decimal dfExchangRate                 //本位币汇率
			, bool NeedRefineDEC)                   //是否需按进位方式微调金额
		{
			// The system decimal places are the defaults. A value of 8 in the row's
			// PriratecDataSet is treated as not set; any other value there overrides the default.
			Priratec.Common.CommonVar.DecimalDigitsInfo.SysDecimalDigits SysDgt = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System;
			int POI_TAXPoi = SysDgt.POI_TAX;
			int POI_AMTPoi = SysDgt.POI_AMT;
			if ((dr.Table) != null)
			{
				PriratecDataSet myDs = (dr.Table.DataSet as PriratecDataSet);
				if (myDs != null)
				{
					if (myDs.DecimalDigits.POI_AMT != 8)
					{
						POI_AMTPoi = myDs.DecimalDigits.POI_AMT;
					}
					if (myDs.DecimalDigits.POI_TAX != 8)
					{
						POI_TAXPoi = myDs.DecimalDigits.POI_TAX;
					}
				}
			}

			// The rate arrives as a percentage: 5 becomes 0.05.
			decimal fTaxRate = iTaxRate / 100, fValue = 0, fLocalVar = 0, fLocalVar2 = 0;

			// A zero exchange rate is taken as 1, so amounts pass through unconverted.
			if (dfExchangRate == 0)
				dfExchangRate = 1;                      //user havn't set ExchangeRate? assume 1

			fValue = 0; fLocalVar = 0;
			decimal fAmtn = 0;
			switch (iWhichOneChanged)				//当前修改的栏位
			{
				// The edited amount is multiplied by the exchange rate to get the base-currency
				// value that is split into net and tax.
				case 1:			//明细金额
					if (dr[ssAmtnFieldName] != DBNull.Value)
					{
						fValue = Convert.ToDecimal(dr[ssAmtnFieldName]);
						fValue *= dfExchangRate;
					}
					switch (iTaxMod)
					{
						case 0:         //免税
							dr[ssAmtnNetFieldName] = fValue;
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = 0;
							break;
						// Tax-inclusive: net = value / (1 + rate), then RefineDEC sets tax = value
						// − net, rounded to POI_TAX places. Example with two places each: value 10
						// at rate 0.05 gives 9.5238…, which rounds to 9.52, so tax is 0.48.
						case 1:         //含税
							if (fTaxRate + 1 != 0)          //检查，防止除数为0
								fLocalVar = fValue / (fTaxRate + 1);
							// When NeedRefineDEC is false, net goes into RefineDEC unrounded, and
							// RefineDEC then re-derives it from the rounded tax.
							if (NeedRefineDEC)
								FloatCut(ref fLocalVar, POI_AMTPoi);        //微调数据
							RefineDEC(fValue, ref fLocalVar, ref fLocalVar2, POI_AMTPoi, POI_TAXPoi, NeedRefineDEC);
							dr[ssAmtnNetFieldName] = fLocalVar;         //本位金额设定
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = fLocalVar2;        //本位税额设定
							break;
						// Tax-exclusive: the whole value is net, and tax is net × rate rounded to
						// POI_TAX places; 100 at 5% gives tax 5.
						case 2:         //未税
							if (NeedRefineDEC)
								FloatCut(ref fValue, POI_AMTPoi);
							dr[ssAmtnNetFieldName] = fValue;
							fLocalVar = fValue * fTaxRate;
							FloatCut(ref fLocalVar, POI_TAXPoi);		//微调数据
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = fLocalVar;
							break;
						// Mode 9 takes tax as value × rate, rounded, and stores the remainder as
						// net: 100 at 5% gives tax 5 and net 95. Tax-mode values without a case
						// write nothing in this switch.
						case 9:
							if (NeedRefineDEC)
								FloatCut(ref fValue, POI_AMTPoi);
							fLocalVar = fValue * fTaxRate;
							FloatCut(ref fLocalVar, POI_TAXPoi);		//微调数据
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = fLocalVar;
							dr[ssAmtnNetFieldName] = fValue - fLocalVar;
							break;
					}
					break;
				// The edited base-currency net is used as entered; no exchange rate applies to it.
				case 2:			//本位金额
					if (dr[ssAmtnNetFieldName] != DBNull.Value)
					{
						fValue = Convert.ToDecimal(dr[ssAmtnNetFieldName]);
					}
					switch (iTaxMod)
					{
						case 0:         //免税
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = 0;
							break;
						// Tax-inclusive: tax becomes the converted line amount minus the entered
						// net, so net plus tax matches that amount. Example with exchange rate 1
						// and two places: amount 105 and net 100.004 give net 100.00 and tax 5.00.
						// The amount is read only when the net cell is not blank; otherwise the
						// total is 0.
						case 1:         //含税
							fLocalVar = fValue;
							if (NeedRefineDEC)
								FloatCut(ref fLocalVar, POI_AMTPoi);
							fAmtn = 0;
							if (!string.IsNullOrEmpty(dr[ssAmtnNetFieldName].ToString()))
							{
								if (!string.IsNullOrEmpty(dr[ssAmtnFieldName].ToString()))
									fAmtn = Convert.ToDecimal(dr[ssAmtnFieldName]);
								else
									fAmtn = 0;
							}
							RefineDEC(fAmtn * dfExchangRate, ref fLocalVar, ref fLocalVar2, POI_AMTPoi, POI_TAXPoi, NeedRefineDEC);
							dr[ssAmtnNetFieldName] = fLocalVar;         //本位金额设定
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = fLocalVar2;        //本位税额设定
							break;
						// Tax-exclusive: only tax changes, set to the entered net × rate rounded
						// to POI_TAX places.
						case 2:         //未税
							fLocalVar = fValue * fTaxRate;
							FloatCut(ref fLocalVar, POI_TAXPoi);		//微调数据
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = fLocalVar;
							break;
						// Mode 9 stores the rounded net and then derives tax as converted amount
						// minus net, the same split as mode 1 except that the amount is read
						// whether or not the net cell is blank.
						case 9:
							fLocalVar = fValue;
							if (NeedRefineDEC)
								FloatCut(ref fLocalVar, POI_AMTPoi);
							dr[ssAmtnNetFieldName] = fLocalVar;
							fAmtn = 0;
							if (!string.IsNullOrEmpty(dr[ssAmtnFieldName].ToString()))
								fAmtn = Convert.ToDecimal(dr[ssAmtnFieldName]);
							RefineDEC(fAmtn * dfExchangRate, ref fLocalVar, ref fLocalVar2, POI_AMTPoi, POI_TAXPoi, NeedRefineDEC);
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = fLocalVar2; //RefineDEC 是防止微调后的数据和含税金额不一致 以免用户觉得计算不精准
							break;
					}
					break;
				// The entered tax is read only when a tax column is named; otherwise the value
				// stays 0.
				case 3:			//本位税额
					if (!string.IsNullOrEmpty(ssTaxFieldName) && dr[ssTaxFieldName] != DBNull.Value)
					{
						fValue = Convert.ToDecimal(dr[ssTaxFieldName]);
					}
					switch (iTaxMod)
					{
						case 0:         //免税
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = 0;
							break;
						// Tax-inclusive: the rounded tax is kept, and net becomes the converted
						// amount minus tax, rounded to POI_AMT places. That is why RefineDEC gets
						// the tax as its first part, with POI_TAX and POI_AMT swapped. Example
						// with exchange rate 1: amount 105 and tax 5.2 give net 99.80.
						case 1:         //含税
							//录入的税额亦需依据小数定义微调
							fLocalVar = fValue;
							if (NeedRefineDEC)
								FloatCut(ref fLocalVar, POI_TAXPoi);               //微调数据
							fAmtn = 0;
							if (dr[ssAmtnFieldName] != DBNull.Value)
								fAmtn = Convert.ToDecimal(dr[ssAmtnFieldName]);
							RefineDEC(fAmtn * dfExchangRate, ref fLocalVar, ref fLocalVar2, POI_TAXPoi, POI_AMTPoi, NeedRefineDEC);
							dr[ssAmtnNetFieldName] = fLocalVar2;
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = fLocalVar;
							break;
						// Mode 9 writes the rounded tax first and then the remainder as net, the
						// same split as mode 1.
						case 9:
							fLocalVar = fValue;
							if (NeedRefineDEC)
								FloatCut(ref fLocalVar, POI_TAXPoi);               //微调数据
							if (!string.IsNullOrEmpty(ssTaxFieldName))
								dr[ssTaxFieldName] = fLocalVar;
							fAmtn = 0;
							if (dr[ssAmtnFieldName] != DBNull.Value)
								fAmtn = Convert.ToDecimal(dr[ssAmtnFieldName]);
							RefineDEC(fAmtn * dfExchangRate, ref fLocalVar, ref fLocalVar2, POI_TAXPoi, POI_AMTPoi, NeedRefineDEC);
							dr[ssAmtnNetFieldName] = fLocalVar2;
							break;
					}
					break;
			}

			// A rate whose text form is "0" forces tax to 0 after every case. Otherwise the
			// tax-check flag below may replace the split.
			if (string.Compare(fTaxRate.ToString(), "0") == 0)
			{
				if (!string.IsNullOrEmpty(ssTaxFieldName))
					dr[ssTaxFieldName] = 0;
			}
			else
			{
				bool hasPrd_No = false;
				if (dr.Table.Columns.Contains("PRD_NO"))
					hasPrd_No = true;
				bool hasChk_Tax = false;
				if (dr.Table.Columns.Contains("CHK_TAX"))
					hasChk_Tax = true;

				// The check runs only when the row carries PRD_NO. The row's own CHK_TAX column
				// decides when it is present; only without it is the product's Chk_Tax from PRDT
				// used.
				if (hasPrd_No)
				{
					string chk_tax = "";
					DataAssistant DA = new DataAssistant();
					DataRow dr_prdt = DA.LocalDataAssistant("PRDT").Find(dr["PRD_NO"].ToString());
					if (dr_prdt != null)
						if (dr_prdt.Table.Columns.Contains("Chk_Tax"))
						{
							chk_tax = dr_prdt["Chk_Tax"].ToString();
						}

					// When the flag is "T", whatever the tax mode, tax is recomputed as converted
					// amount × rate with no rounding, and net as the remainder, replacing what the
					// switch wrote: 100 at 5% gives tax 5 and net 95. Nothing is written when no
					// tax column is named.
					if ((hasChk_Tax && dr["CHK_TAX"].ToString() == "T") || (!hasChk_Tax && chk_tax == "T"))//要检查
					{
						if (dr[ssAmtnFieldName] != DBNull.Value)
							fValue = Convert.ToDecimal(dr[ssAmtnFieldName]);
						fValue *= dfExchangRate;
						if (!string.IsNullOrEmpty(ssTaxFieldName))
						{
							dr[ssTaxFieldName] = fValue * fTaxRate;
							dr[ssAmtnNetFieldName] = fValue - Convert.ToDecimal(dr[ssTaxFieldName]);
						}
					}
				}
			}
		}

		/// <summary>
		/// 自动计算金额/折扣处理
		/// </summary>
		/// <param name="dr"></param>
		/// <param name="prdNoField"></param>
		/// <param name="qtyField"></param>
		/// <param name="qty1Field"></param>
		/// <param name="upField"></param>
		/// <param name="up1Field"></param>
		/// <param name="amtField"></param>
		/// <param name="amtnNetField"></param>
		/// <param name="taxField"></param>
		/// <param name="taxRtoField"></param>
		/// <param name="disCntField"></param>
		/// <param name="amtDisCntField"></param>
		/// <param name="quoteType"></param>
		/// <param name="excRto"></param>
		/// <param name="taxId"></param>
		/// <param name="mode"></param>
		public static void RecalcuAmt(DataRow dr, string prdNoField, string qtyField, string qty1Field, string upField, string up1Field, string amtField, string amtnNetField
			, string taxField, string taxRtoField, string disCntField, string amtDisCntField, string quoteType, decimal excRto, int taxId, UFChangeMode mode, string changeAmt)
        {
            // A negative tax id is treated as 0, which the tax overload handles as tax-exempt.
            if (taxId < 0)
            {
                taxId = 0;
            }
			// Deleted or detached rows are left untouched.
			if (dr.RowState==DataRowState.Deleted || dr.RowState==DataRowState.Detached)
			{
				return;
			}
			decimal taxRto = 0;
            // Without a rate column, or with a blank rate, the tax rate is 0.
            if (dr.Table.Columns.Contains(taxRtoField) && !string.IsNullOrEmpty(dr[taxRtoField].ToString()))
                taxRto = Convert.ToDecimal(dr[taxRtoField]);
			int amtFlag = 0;

			//不用调用RecalcuAmt1
			if (IsPrdtUT2(dr[prdNoField].ToString(), quoteType) && mode==UFChangeMode.UP)
			{
				// For a second-unit product whose primary price was edited, CalculateAmt1 first
				// rebuilds the secondary price. CalculateAmt, called next with the secondary
				// quantity and price, then works from the new price.
				CalculateAmt1(dr, prdNoField, qtyField, qty1Field, upField, up1Field, quoteType, mode);
				if (mode == UFChangeMode.AMT && !string.IsNullOrEmpty(changeAmt))
				{
					amtFlag = Convert.ToInt32(changeAmt) + 1;
				}
				if (IsPrdtUT2(dr[prdNoField].ToString(), quoteType))
				{
					CalculateAmt(dr, amtField, qty1Field, up1Field, disCntField, amtDisCntField, amtFlag);
				}
				else
				{
					CalculateAmt(dr, amtField, qtyField, upField, disCntField, amtDisCntField, amtFlag);
				}
			}
			else
			{
				// changeAmt is parsed as an integer and passed on plus one, so "0" becomes flag 1.
				// With no change text, or in another mode, the flag is 0. Convert.ToInt32 throws
				// on text that is not an integer.
				if (mode == UFChangeMode.AMT && !string.IsNullOrEmpty(changeAmt))
				{
					amtFlag = Convert.ToInt32(changeAmt) + 1;
				}

				// Second-unit products and secondary-price edits give CalculateAmt the secondary
				// quantity and price; everything else uses the primary pair. CalculateAmt1 runs
				// afterwards so that the other unit's price follows the edited one.
				if (IsPrdtUT2(dr[prdNoField].ToString(), quoteType) || mode == UFChangeMode.UP_QTY1)
				{
					CalculateAmt(dr, amtField, qty1Field, up1Field, disCntField, amtDisCntField, amtFlag);
				}
				else
				{
					CalculateAmt(dr, amtField, qtyField, upField, disCntField, amtDisCntField, amtFlag);
				}
				//calculateAmt1 写在calculateAmt 下面
				CalculateAmt1(dr, prdNoField, qtyField, qty1Field, upField, up1Field, quoteType, mode);
			}

			// Maps the edit mode to the code the tax overload expects: 1 for edits that change the
			// line amount (product, quantity, price or the amount itself), 2 for net and 3 for
			// tax. A mode not listed leaves 0, which matches no case there, so only the closing
			// tax-rate step runs.
			int iWhichOneChanged = 0;
			switch (mode)
			{
				case UFChangeMode.None:
				case UFChangeMode.PRDT:
				case UFChangeMode.PMARK:
				case UFChangeMode.BAT:
				case UFChangeMode.QTY:
				case UFChangeMode.QTY1:
				case UFChangeMode.UP:
				case UFChangeMode.UP_QTY1:
				case UFChangeMode.AMT:	//明细金额
					iWhichOneChanged = 1;
					break;
				case UFChangeMode.AMTN_NET://本位金额
					iWhichOneChanged = 2;
					break;
				case UFChangeMode.TAX://税额
					iWhichOneChanged = 3;
					break;
			}
			//计算并处理税额
			RecalcuAmt(dr, amtField, amtnNetField, taxField, iWhichOneChanged, taxId, taxRto, excRto, true);
		}

		/// <summary>
		/// Uses the standard column names, with TAX as the tax column and AMTN_NET as the net
		/// column.
		/// </summary>
		public static void RecalcuAmt(DataRow dataRow, string quoteType, decimal excRto, int taxId, UFChangeMode mode, string changeAmt)
		{
			RecalcuAmt(dataRow, "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1"
				, "AMT", "AMTN_NET", "TAX", "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT", quoteType, excRto, taxId, mode, changeAmt);

		}

		/// <summary>
		/// Same flow, but net goes to AMTN and the tax, rate and discount field names are empty, so
		/// no tax column is ever written.
		/// </summary>
		public static void RecalcuAmt1(DataRow dataRow, string quoteType, decimal excRto, int taxId, UFChangeMode mode, string changeAmt)
		{
			RecalcuAmt(dataRow, "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1", "AMT", "AMTN", "", "", "", "", quoteType, excRto, taxId, mode, changeAmt);
		}
		#endregion

		/// <summary>
		/// 用最小单位除以最大单位的差数,在是否重设较大幣别的数值,进而得到除法计算后,用较小幣别的储存微调数值,关连到进位方上
		/// </summary>
		/// <param name="Total"></param>
		/// <param name="fSVar">较小幣別數值</param>
		/// <param name="fDVar">较大權值</param>
		/// <param name="iSDec">小數define POI_AMT、POI_TAX</param>
		/// <param name="iDDec">大數define POI_AMT、POI_TAX</param>
		/// <param name="ReSetfSVar">是否重设较大幣别数值</param>
		/// 
		/// 此为按进位方式微调数据:亦视ReSetfSVar而定。			
		/// Total:总数,较小幣別數值(fSVar),较大幣別數值(fDvar),小數define POI_AMT、POI_TAX
		/// 大數define POI_AMT、POI_TAX,是否重设较大币别数值(ReSetfSVar)
		public static void RefineDEC(decimal Total, ref decimal fSVar, ref decimal fDVar, int iSDec, int iDDec, bool ReSetfSVar)
		{
			// The second part is Total minus the first, rounded to iDDec places. When the first
			// part keeps more places (iSDec > iDDec) or ReSetfSVar is false, the first part is
			// then re-derived as Total minus the rounded second, rounded to iSDec places. Example:
			// Total 10, fSVar 9.5238, iSDec 4, iDDec 2 give fDVar 0.48 and fSVar 9.5200.
			decimal TmpVar = Total - fSVar;
			FloatCut(ref TmpVar, iDDec);
			fDVar = TmpVar;		//大數
			if (iSDec > iDDec || !ReSetfSVar)
			{
				TmpVar = Total - fDVar;
				FloatCut(ref TmpVar, iSDec);
				fSVar = TmpVar;	//小數
			}
		}
		/// <summary>
		/// 微调原数据,到小数定义储存
		/// </summary>
		/// <param name="TmpVar">要被经数储存的(原)数据</param>
		/// <param name="iDecOfAmtn">小数定义(额定储存的小数部分)</param>
		private static void FloatCut(ref decimal TmpVar, int iDecOfAmtn)
		{
			// Rounds half away from zero: 2.345 at two places becomes 2.35, and −2.345 becomes
			// −2.35. Math.Round throws for digit counts outside 0 to 28.
			TmpVar = Math.Round(TmpVar, iDecOfAmtn, MidpointRounding.AwayFromZero);
		}
	}
}
