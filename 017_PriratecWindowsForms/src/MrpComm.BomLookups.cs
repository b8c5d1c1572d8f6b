/*
 * Static MRP helpers that convert a quantity between a product's units using a formula stored on
 * the product, build a product-feature description, pick a unit price from an ordered list of
 * sources, and run remote lookups. GetQtyOrQty1 reads the product's formula text, splits it into
 * slots, passes the chosen formula to UnitFormulaHelper.Calculator, and rounds the result with
 * FormatValue. GetUPFromUpOrder tries the price sources in the caller's order and stops at the
 * first positive price. It draws on GetTwHisUP, GetTwCst_outFromZc, GetdrFromPrdt_Cus,
 * GetTwUpFromBOM and MF_TWFindKey, each a single remote query. The other lookups send a parameter
 * dictionary to a data manager and return the first row, a table, a string or a flag; the methods
 * here keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using DataTable = System.Data.DataTable;

namespace Priratec.Windows.Forms
{
	/// <summary>
	///是專門使用於MRP端的副程式,請勿放入CommonHelper中
	/// </summary>
	public partial class MrpComm
	{
		/// <summary>
		/// Converts rQTY into the product's other quantity. ID 0 treats rQTY as the first quantity
		/// and ID 1 as the second. The result is rQTY unchanged when no formula or no matching
		/// branch applies, 0 when the product has no UT1 value, and otherwise the formula result
		/// rounded by FormatValue.
		/// </summary>
		public static decimal GetQtyOrQty1(string rPRD_NO, string rUNIT, decimal rQTY, int ID, string sPrdMark, string sBatNo)
		{
            string UF_QTY ="", UFF_QTY="";
            string ut1="";
            string QtyData = "", Qty1Data = "";
            decimal rtn = rQTY;

            //因為算出來的Qty=1,Qty1=1,公式的反應和MCD不同 所以以兩者為真正的Qty,Qty1
            if (ID.Equals(0))
            {
               // Only one of QtyData or Qty1Data gets the input, so the formula sees the other one
               // as empty. For any ID other than 0 or 1, both stay empty.
               QtyData = rQTY.ToString();
            }
            if (ID.Equals(1))
            {
                Qty1Data = rQTY.ToString();
            }

            string prdt = rPRD_NO;
            string prdmark = sPrdMark;
            string batno = sBatNo;
            
            // The mode is only ever QTY for ID 0 or QTY1 for any other ID, and it picks the switch
            // branch further down.
            UFChangeMode UFChangeModeID=0;
            if (ID==0)
            {
                UFChangeModeID=UFChangeMode.QTY;
            }
            else 
            {
                UFChangeModeID=UFChangeMode.QTY1;
            }

            // A missing product leaves UF_QTY and ut1 empty, so the method falls through to the
            // final else and returns 0.
            LocalDataAssistant PrdtDT = new DataAssistant().LocalDataAssistant("PRDT");
            DataRow PrdtRow = PrdtDT.Find(prdt);

            if (PrdtRow != null)
            {
                UF_QTY = PrdtRow["FORMULA"].ToString();
                ut1 = PrdtRow["UT1"].ToString();
                // For pack units "2" or "3", the first quantity is scaled up by the pack size
                // before any formula runs. For example, rQTY 5 in unit "2" with PK2_QTY 12 becomes
                // QtyData "60". An empty pack size leaves QtyData as given.
                if (rUNIT.Length > 0 && !string.IsNullOrEmpty(QtyData))
                {
                    if (rUNIT=="2" || rUNIT.ToString() =="3")
                    {
                        if (!string.IsNullOrEmpty(PrdtRow["PK"+rUNIT+"_QTY"].ToString()))
                        {
                            QtyData = Convert.ToString(Convert.ToDecimal(QtyData) * Convert.ToDecimal(PrdtRow["PK" + rUNIT + "_QTY"]));

                        }
                    }
                }


            }
            // IsPrdtUT2 decides between the two formula paths below. Slot 6 with the larger digit
            // count applies when it is true, and slot 5 with the other count applies otherwise.
            if (!string.IsNullOrEmpty(ut1))
            {

                //判斷是不是考慮第二單位(是否是小KG算大KG)
                bool IsQty2Len = CommonHelper.IsPrdtUT2(rPRD_NO, "3");

                // A product with a unit but no formula returns the caller's quantity untouched.
                if (string.IsNullOrEmpty(UF_QTY)) return rtn;     //表示沒有設UF_QTY

                // The formula is a semicolon list held in seven slots; any slot the text does not
                // supply stays "". Slot 0 chooses the unit branch, slot 1 is passed to the
                // calculator and tested for "0", "1" or "2", and slot 2 is the FormatValue type.
                // Slots 3 and 4 are decimal digit counts, and slots 5 and 6 are formula texts.
                string[] TmpFu = new string[] { "", "", "", "", "","","" };
                string[] Tmpod = UF_QTY.Split(';');
                for (int i = 0; i < Tmpod.Length; i++)
                {
                    TmpFu[i] = Tmpod[i];
                }

                //判斷是第一、二單位

                if (TmpFu[0] == "0")
                {
                    // With slot 0 "0" and the second-unit check true, the method returns here. rtn
                    // is set to 1 only when the mode is PRDT or the enum's default value;
                    // otherwise the input quantity comes back.
                    if (IsQty2Len )
                    {
                        if (!string.IsNullOrEmpty(TmpFu[5]))
                        {
             
                            if ((UFChangeModeID == UFChangeMode.PRDT || UFChangeModeID == default(UFChangeMode)))
                            {
                                rtn = 1.00m;
                            }
                        }
                        return rtn;
                    }
                    
                }
                // Both digit counts start from the system quantity precision. The two try blocks
                // replace them with slots 3 and 4 when those parse as integers.
                decimal iDef_point =Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;  //取點數的預設值
                decimal _iDef_point = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
                decimal ResultData = 0;
                try
                {
                    // An empty or non-numeric slot throws inside Convert.ToInt32, and the empty
                    // catch keeps the system default. For example, formula "1;1;0" leaves slots 3
                    // and 4 empty, so both counts stay at the default.
                    iDef_point = Convert.ToInt32(TmpFu[3]);
                }
                catch { }
                try
                {
                    _iDef_point = Convert.ToInt32(TmpFu[4]);
                }
                catch { }
                
                #region 開始算公式當中有無需要用到的

                // The last Calculator argument differs by path. It is 1 for slot 5 in the
                // first-unit branch, 2 whenever slot 6 is used, and 3 for slot 5 in the
                // second-unit branches.
                switch (UFChangeModeID)
                    {
                        case UFChangeMode.None:
                        case UFChangeMode.PRDT:   //改品號

                            // In the None/PRDT branch, slot 0 "0" computes the first quantity from
                            // slot 5. Slot 0 "1" goes to the second-unit paths, which split on
                            // slot 1 and on IsQty2Len.
                            if (TmpFu[0] == "0")        //第一單位
                            {
                                if (string.IsNullOrEmpty(TmpFu[5])) return rtn;      //表示沒有設第一單位
                                ResultData = UnitFormulaHelper.Calculator(TmpFu[5], QtyData, Qty1Data, prdt, prdmark, batno,TmpFu[1], 1); //第一數量
                                rtn = FormatValue(TmpFu[2], (int)iDef_point, ResultData);
                            }
                            else if (TmpFu[0] == "1")  //第二單位
                            {
                                if (TmpFu[1] == "0" || TmpFu[1]== "2")                   //第二單位為固定/浮動
                                {
                            
                                    if (IsQty2Len) //判斷是否考慮第二單位
                                    {
                                        if (!string.IsNullOrEmpty(TmpFu[6]))
                                        {
                                            ResultData = UnitFormulaHelper.Calculator(TmpFu[6], QtyData, Qty1Data, prdt, prdmark, batno,TmpFu[1], 2); //第二數量公式
                                            if (rUNIT.Length > 0)
                                            {
                                                if (rUNIT == "2" || rUNIT == "3")
                                                {
                                                    if (!string.IsNullOrEmpty(PrdtRow["PK"+rUNIT+"_QTY"].ToString()))
                                                    {
                                                        ResultData = ResultData / Convert.ToDecimal(PrdtRow["PK"+rUNIT+"_QTY"]);
                                                    }
                                                }
                                            }
                                            rtn = FormatValue(TmpFu[2], (int)iDef_point, ResultData);
                                            break;
                                        }
                                        rtn = Convert.ToDecimal(1);
                                        break;
                                    }
                                    if (string.IsNullOrEmpty(TmpFu[5])) return rtn;  //表示沒有設第一單位公式
                                    ResultData = UnitFormulaHelper.Calculator(TmpFu[5], QtyData, Qty1Data, prdt, prdmark, batno,TmpFu[1], 3);
                                    rtn = FormatValue(TmpFu[2],(int)_iDef_point, ResultData);
                                    break;
                                }
                                if (TmpFu[1] == "1")
                                {
                                
                                    //浮動取出來的是主單位,所以判斷浮動則用改第一單位的變數
                                    if (IsQty2Len )
                                    {
                                        if (string.IsNullOrEmpty(TmpFu[6])) return rtn;  //表示沒有設第一單位公式
                                        ResultData = UnitFormulaHelper.Calculator(TmpFu[6], QtyData, Qty1Data, prdt, prdmark, batno,TmpFu[1], 2);

                                        if (rUNIT.Length > 0)
                                        {
                                            if (rUNIT == "2" || rUNIT == "3")
                                            {
                                                if (!string.IsNullOrEmpty(PrdtRow["PK" + rUNIT + "_QTY"].ToString()))
                                                {
                                                    ResultData = ResultData / Convert.ToDecimal(PrdtRow["PK" + rUNIT + "_QTY"]);
                                                }
                                            }
                                        }

                                        rtn = FormatValue(TmpFu[2], (int)iDef_point, ResultData);
                                        break;
                                    }
                                    if (string.IsNullOrEmpty(TmpFu[5])) return rtn;  //表示沒有設第一單位公式
                                    ResultData = UnitFormulaHelper.Calculator(TmpFu[5], QtyData, Qty1Data, prdt, prdmark, batno,TmpFu[1], 3);
                                    rtn = FormatValue(TmpFu[2], (int)_iDef_point, ResultData); 
                                }
                            }   

                            break;
                        case UFChangeMode.PMARK://改特徵
                            // A feature change only recalculates when slot 5 mentions one of the
                            // three feature keywords. Otherwise the input quantity is returned.
                            if (string.IsNullOrEmpty(TmpFu[5]) || (TmpFu[5].IndexOf("特征") < 0 && TmpFu[5].IndexOf("特徵") < 0 && TmpFu[5].IndexOf("Features") < 0 ) ) //表示公式不包含此參數
                            {
                                return rtn;      
                            }
                            if (IsQty2Len)   //判斷浮動用,只有浮動才需傳遞QTY --避免死結
                            {
                                ResultData = UnitFormulaHelper.Calculator(TmpFu[6], QtyData, Qty1Data, prdt, prdmark, batno,TmpFu[1], 2);

                                if (rUNIT.Length > 0)
                                {
                                    if (rUNIT == "2" || rUNIT == "3")
                                    {
                                        if (!string.IsNullOrEmpty(PrdtRow["PK" + rUNIT + "_QTY"].ToString()))
                                        {
                                            ResultData = ResultData / Convert.ToDecimal(PrdtRow["PK" + rUNIT + "_QTY"]);
                                        }
                                    }
                                }

                                rtn = FormatValue(TmpFu[2], (int)iDef_point, ResultData);
                                break;
                            }
                            ResultData = UnitFormulaHelper.Calculator(TmpFu[5], QtyData, Qty1Data, prdt, prdmark, batno,TmpFu[1], 3);
                            rtn = FormatValue(TmpFu[2], (int)_iDef_point, ResultData);
                            break;
                        case UFChangeMode.BAT:  //改批號
                            // A batch change recalculates only when all four conditions hold: slot
                            // 5 is set, slot 0 is "1", slot 1 is "1", and the product's CHK_BAT
                            // flag is "T".
                            if (string.IsNullOrEmpty(TmpFu[5]) || TmpFu[0] != "1" || TmpFu[1] != "1" || PrdtRow["CHK_BAT"].ToString() != "T") //表示公式不包含此參數
                            {
                                return rtn;      
                            }
                            ResultData = UnitFormulaHelper.Calculator(TmpFu[5], QtyData, Qty1Data, prdt, prdmark, batno,TmpFu[1], 3);//第一數量
                            rtn = FormatValue(TmpFu[2], (int)_iDef_point, ResultData);
                            break;
                        case UFChangeMode.QTY:  //改QTY
                            // In QTY mode the first quantity drives slot 5's formula, and the
                            // result is rounded with the slot 4 digit count. Without a second-unit
                            // formula, rQTY is returned as is.
                            if (TmpFu[0] != "1" || string.IsNullOrEmpty(TmpFu[5])) //表示沒有設第2單位QTY
                            {
                                return rtn;      
                            }
                            ResultData = UnitFormulaHelper.Calculator(TmpFu[5], QtyData, Qty1Data, prdt, prdmark, batno,TmpFu[1], 3);
                            rtn = FormatValue(TmpFu[2], (int)_iDef_point, ResultData);
                            break;
                        case UFChangeMode.QTY1:
                            // In QTY1 mode, slot 6 computes the first quantity from the second
                            // one, and the result is rounded with the slot 3 digit count.
                            if (TmpFu[0] != "1" || string.IsNullOrEmpty(TmpFu[6])) //表示沒有設第2單位QTY1
                            {
                                return rtn;
                            }
                            ResultData = UnitFormulaHelper.Calculator(TmpFu[6], QtyData, Qty1Data, prdt, prdmark, batno,TmpFu[1], 2);
                            // For pack units, the computed base quantity is divided back into
                            // packs. For example, a result of 60 with PK2_QTY 12 gives 5, which
                            // reverses the multiplication applied to QtyData earlier.
                            if (rUNIT.Length > 0)
                            {
                                if (rUNIT == "2" || rUNIT.ToString() == "3")
                                {
                                    if (!string.IsNullOrEmpty(PrdtRow["PK" + rUNIT + "_QTY"].ToString()))
                                    {
                                        ResultData = ResultData / Convert.ToDecimal(PrdtRow["PK" + rUNIT + "_QTY"]);
                                    }
                                }
                            }
                            rtn = FormatValue(TmpFu[2], (int)iDef_point, ResultData);
                            break;
                    }
                    #endregion
            }
            else
            {
                // An empty UT1 on the product, or no product row at all, yields 0 rather than the
                // input.
                rtn = 0;
            }
            return rtn;
        }
        /// <summary>
        /// Rounds value to ut1point decimals. Type "0" rounds normally, type "2" rounds down, and
        /// any other type rounds up. The directed cases first trim the value to one extra digit
        /// through fixed-point formatting, so noise beyond that digit cannot push it across a
        /// boundary.
        /// </summary>
        private static decimal FormatValue(string type, int ut1point, decimal value)
        {
            if (type == "0")
            {
                // Rounding here comes from "F" formatting, and Convert.ToDecimal parses the string
                // back. For example, 1.23456 with 2 digits gives 1.23.
                return Convert.ToDecimal(string.Format("{0:F" + ut1point.ToString() + "}", value));
            }

            //比較衞位數是否一樣--是否需要取大小
            decimal temp = Convert.ToDecimal(string.Format("{0:F" + Convert.ToString((ut1point + 1)) + "}", value));
            //依估點數取一位數
            int n = 1;
            // n becomes 10 raised to ut1point; with 2 digits, n is 100.
            for (int i = 0; i < ut1point; i++)
            {
                n = n * 10;
            }
            // Worked example with 1.23456 and 2 digits: temp is 1.235, and temp * 100 is 123.5.
            // Floor gives 123, so type "2" returns 1.23; Ceiling gives 124, so other types return
            // 1.24.
            if (type == "2")
            {
                temp = Math.Floor(temp * n) / n;
            }
            else
            {
                temp = Math.Ceiling(temp * n) / n;
            }
            return temp;
        }
        #region　品號特徵說明

        /// <summary>
        /// Returns "" when either argument is empty. In segmented mode, the mark is cut into
        /// consecutive pieces whose lengths come from the PMARK definition rows. The texts from
        /// PMarkHelper.GetPMarkDsc for each piece are joined in order. Otherwise one REM text is
        /// looked up for the whole mark.
        /// </summary>
        public static string GetPrdMarkDsc(string prdNo, string prdMark)
        {
            string rtnDsc = "";
            if (!string.IsNullOrEmpty(prdNo) && !string.IsNullOrEmpty(prdMark))
            {
                if (PMarkHelper.MarkRunType == PMarkHelper.EMarkRunType.Subsection)//分段
                {
                    int start = 0, len = 0;
                    PMarkHelper.EMarkType eType;
                    DataRow[] PrdMarkRows;
                    LocalDataAssistant PrdMarkDt = new DataAssistant().LocalDataAssistant("PMARK");

                    // Rows are ordered by ITM, and that order fixes where each segment starts
                    // inside the mark.
                    PrdMarkRows = PrdMarkDt.Select("", "ITM");
                    for (int i = 0; i < PrdMarkRows.Length; i++)
                    {
                        string filedName = PrdMarkRows[i]["FLDNAME"].ToString().ToUpper();

                        len = Convert.ToInt32(PrdMarkRows[i]["SIZE"]);
                        eType = PMarkHelper.EMarkType.PMark_Dsc;
                        // TYPE "0" to "3" selects the description kind; any other TYPE keeps
                        // PMark_Dsc.
                        switch (PrdMarkRows[i]["TYPE"].ToString())
                        {
                            case "0":
                                eType = PMarkHelper.EMarkType.PMark_Dsc;
                                break;
                            case "1":
                                eType = PMarkHelper.EMarkType.PMark_Dsc1;
                                break;
                            case "2":
                                eType = PMarkHelper.EMarkType.PMark_Dsc2;
                                break;
                            case "3":
                                eType = PMarkHelper.EMarkType.PMark_Dsc3;
                                break;
                        }
                        // A segment is read only if it fits completely, and start advances only
                        // then. For example, with SIZE 2 then 3, mark "AB123" yields pieces "AB"
                        // and "123", while mark "AB1" yields only "AB".
                        if (prdMark.Length >= start + len)
                        {
                            string temp = PMarkHelper.GetPMarkDsc(prdNo, PrdMarkRows[i]["FLDNAME"].ToString().ToUpper(), prdMark.Substring(start, len), eType);

                            if (!string.IsNullOrEmpty(temp))
                            {
                                rtnDsc += temp;
                            }
                            start += len;
                        }
                    }
                }
                else   //不分段
                {
                    string mobId = "";
                    // The product's MOB_ID, or "" when the product is missing, forms part of the
                    // PRD_MARK key together with the mark.
                    DataRow row = new DataAssistant().LocalDataAssistant("PRDT").Find(prdNo);
                    if (row != null)
                    {
                        mobId = row["MOB_ID"].ToString();
                    }
                    DataRow temp = new DataAssistant().LocalDataAssistant("PRD_MARK").Find(prdMark, mobId);
                    if (temp != null)
                    {
                        rtnDsc = temp["REM"].ToString();
                    }
                }
            }
            return rtnDsc;
        }
        #endregion

        #region 

        /// <summary>
        /// 返回零時間
        /// </summary>
        /// <returns>datetime</returns>
        public static DateTime ZeroDate()
        {
            // Every call parses the same fixed literal, so all results are equal to each other.
            return Convert.ToDateTime("1899-12-31 00:00:00");
        }
        #endregion


        /// <summary>
        /// 取FNC_NEW_ID_SERI中BOM_ID不為空且對照HS_ID欄位為空白（一致的）的資料
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable GetBOM_ID_HS()
        {
            // Returns null when the remote call yields no dataset, otherwise the dataset's first
            // table.
            DataTable rtnDataTable = null;
            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("GetBOM_ID_HS", "");
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null)
            {
                rtnDataTable = sds.Tables[0];
            }
            return rtnDataTable;
        }
        //公用函數:取品號的預設倉庫;如品號沒有對應倉庫,則為‘00000000’
        public static string Get_DefWh(string rPRD_NO, string rWH, string rDEP)
        {
            string rtn = string.Empty;
            string sWH = string.Empty;
            string sDEP = string.Empty;

            // An empty product number gives ""; rWH and rDEP do not affect the result. A product
            // with an empty WH column yields the fixed code below. GetPrdtByPrd_No's row is
            // indexed directly, so the product must exist.
            if (rPRD_NO.Length == 0)
            {
                sWH = "";
            }
            else
            {
                DataRow PrdtRow = CommonHelper.GetPrdtByPrd_No(rPRD_NO);
                sWH = PrdtRow["WH"].ToString();
                if (sWH.Length == 0)
                {
                    sWH = "00000000";
                }
            }
            rtn = sWH;
            return rtn;
        }

        /// <summary>
        /// Returns the whole dataset, or whatever the data manager returns when nothing is found,
        /// without looking inside it.
        /// </summary>
        public static PriratecDataSet GetBomDataforMrpABA(string sBOM_NO)
        {
            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("GetBomDataforMrpABA", "");
            _dictionary.Add("BOM_NO", sBOM_NO);
            PriratecDataSet dsDATA = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            return dsDATA;
        }

        /// <summary>
        /// Same pattern, keyed by department.
        /// </summary>
        public static PriratecDataSet GetVOC_SET(string rDep)
        {
            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("VOC_SET", "");
            _dictionary.Add("DEP", rDep);
            PriratecDataSet dsDATA = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            return dsDATA;
        }

        /// <summary>
        /// Like the other FindKey helpers, this sends a dictionary whose query key has an empty
        /// value, plus parameter keys. It returns the first row of the first table, or null when
        /// the dataset is null or that table is empty.
        /// </summary>
        public static DataRow MF_QTSFindKey(string rQT_ID,string rQT_NO)
        {
            DataRow rtn = null;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("Tbl_Mf_QtsFindKey", "");
            _dictionary.Add("QT_ID", rQT_ID);
            _dictionary.Add("QT_NO", rQT_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                rtn = sds.Tables[0].Rows[0];
            }
            return rtn;

        }

        public static DataRow MF_SQFindKey(string rSQ_NO)
        {
            DataRow rtn = null;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("Tbl_Mf_SqFindKey", "");
            _dictionary.Add("SQ_NO", rSQ_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                rtn = sds.Tables[0].Rows[0];
            }
            return rtn;

        }

        /// <summary>
        /// Shortcut for the two-argument overload with OS_ID fixed to "SO".
        /// </summary>
        public static DataRow MF_POSFindKey(string rOS_NO)
        {
            return MF_POSFindKey(rOS_NO,"SO");
        }

        public static DataRow MF_POSFindKey(string rOS_NO,string rOS_ID)
        {
            DataRow rtn = null;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("Tbl_Mf_PosFindKey", "");
            _dictionary.Add("OS_ID", rOS_ID);
            _dictionary.Add("OS_NO", rOS_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                rtn = sds.Tables[0].Rows[0];
            }
            return rtn;

        }

        public static DataRow MF_BOMFindKey(string rBom_NO)
        {
            DataRow rtn = null;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("MF_BOMFindKey", "");
            _dictionary.Add("BOM_NO", rBom_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                rtn = sds.Tables[0].Rows[0];
            }
            return rtn;

        }

        /// <summary>
        /// Queries "MrpBF.rem" instead of "Mrpcond.rem", and reads column MaxML from the first row.
        /// No dataset or no rows gives 0.
        /// </summary>
        public static decimal GetMaxCtrlQty_TW(string rTW_NO, int iQtyBase)
        {
            decimal decResult = 0;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("GetMaxCtrlQty_TW", "");
            _dictionary.Add("TW_NO", rTW_NO);
            _dictionary.Add("QTYBASE", iQtyBase);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("MrpBF.rem", _dictionary);
            if (sds == null || sds.Tables[0].Rows.Count == 0)
            {
                decResult = 0;
            }
            else
            {
                DataRow drSource = sds.Tables[0].Rows[0];
                decResult = Convert2Decimal(drSource["MaxML"]);
            }
            return decResult;
        }


        /// <summary>
        /// Returns the string produced by the data manager for this product and ID pair.
        /// </summary>
        public static string GetBomNoEX(string rID_NO, string rPRD_NO)
        {
            string rReturn = string.Empty;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("fn_GETBOMNOEX", "");
            _dictionary.Add("ID_NO", rID_NO);
            _dictionary.Add("PRD_NO", rPRD_NO);
            rReturn = CStringDataManager.GetString("Mrpcond.rem", _dictionary);

            return rReturn;
        }

        /// <summary>
        /// TBLID is passed through unchanged as a query parameter next to the product and mark.
        /// </summary>
        public static string GetBOM_NOFromID(string rPRD_NO, string rPRD_MARK, string TBLID)
        {
            string rReturn = string.Empty;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("GetBOM_NOFromID", "");
            _dictionary.Add("PRD_NO", rPRD_NO);
            _dictionary.Add("PRD_MARK", rPRD_MARK);
            _dictionary.Add("TBLID", TBLID);
            rReturn = CStringDataManager.GetString("Mrpcond.rem", _dictionary);
            return rReturn;
        }

        public static DataRow MF_BOM_SOFindKey(string rBom_NO)
        {
            DataRow rtn = null;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("MF_BOM_SOFindKey", "");
            _dictionary.Add("BOM_NO", rBom_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                rtn = sds.Tables[0].Rows[0];
            }
            return rtn;

        }

        public static DataRow TBL_SEB_STATEFindKey(string rSeb_NO)
        {
            DataRow rtn = null;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("TBL_SEB_STATEFindKey", "");
            _dictionary.Add("SEB_NO", rSeb_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                rtn = sds.Tables[0].Rows[0];
            }
            return rtn;

        }

        /// <summary>
        /// Returns the text after the first "-&gt;". For example, "B001-&gt;P9" gives "P9".
        /// </summary>
        public static string GetPF_NO(string rBOM_NO)
        {
            string rtn = string.Empty;
            int i1 = rBOM_NO.IndexOf("->");
            rtn = rBOM_NO.Substring(i1 + 2);
            return rtn;
        }

        /// <summary>
        /// Asks the MRPBom.rem query whether MF_ZC holds this BOM number and returns that flag.
        /// </summary>
        public static bool HasMF_ZC(string rBom_NO)
        {
            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("TABLENAME", "MF_ZC");
            _dictionary.Add("BOM_NO", rBom_NO);
            _dictionary.Add("ExistsBomNo", "");
            bool rtn = CBooleanDataManager.GetBoolean("MRPBom.rem", _dictionary);
            return rtn;
        }

        /// <summary>
        /// Reads the table named TF_ZC from the returned dataset; the table is not looked up by
        /// index.
        /// </summary>
        public static DataTable GetTF_ZC(string rBom_NO)
        {
            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("BOM_NO", rBom_NO);
            _dictionary.Add("GetTfZcDataByBomNo", "");
            DataTable dt = CDataSetDataManager.GetDataSet("MRPBom.rem", _dictionary).Tables["TF_ZC"];
            return dt;
        }


        /// <summary>
        /// Returns how many base units one unit holds. An empty unit or "1" gives 1 without reading
        /// the product, "2" and "3" give PK2_QTY and PK3_QTY, and any other code gives 1.
        /// </summary>
        public static decimal GetUnitQTY(string rUnit, string rPRD_NO)
        {

            decimal decResult = 1;
            if (rUnit.Length > 0)
            {
                if (rUnit.Equals("1"))
                {
                    return decResult;
                }

                DataRow Row = CommonHelper.GetPrdtByPrd_No(rPRD_NO);

                if (rUnit.Equals("2"))
                {
                    decResult = Convert2Decimal(Row["PK2_QTY"]);
                }
                else if (rUnit.Equals("3"))
                {
                    decResult = Convert2Decimal(Row["PK3_QTY"]);
                }
            }
            return decResult;
        }
        /// <summary>
        /// Takes the first row of the historical price query. When the product's QUOTE_UT3 is "2",
        /// UP1 is returned directly. Otherwise UP is scaled by ReCalcQTY, which converts from the
        /// row's UNIT to sUNIT with base 1. No rows gives 0.
        /// </summary>
        public static decimal GetTwHisUP(string sCUS_NO, string sCUR_ID, string sMRP_NO, string sBIL_TYPE, string sZC_NO, string sUNIT)
        {
            decimal rtn = 0.0m;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("GetTwHisUP", "");
            _dictionary.Add("CUS_NO", sCUS_NO);
            _dictionary.Add("CUR_ID", sCUR_ID);
            _dictionary.Add("MRP_NO", sMRP_NO);
            _dictionary.Add("BIL_TYPE", sBIL_TYPE);
            _dictionary.Add("ZC_NO", sZC_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                DataRow TempRow = sds.Tables[0].Rows[0];

                DataRow PrdtRow = CommonHelper.GetPrdtByPrd_No(sMRP_NO);


                // The product row comes from CommonHelper and is indexed directly, so the product
                // must exist.
                if (PrdtRow["QUOTE_UT3"].ToString().Equals("2"))
                {
                    rtn = Convert2Decimal(TempRow["UP1"]);
                }
                else
                {
                    rtn = Convert2Decimal(TempRow["UP"]) * ReCalcQTY(sMRP_NO,sUNIT, TempRow["UNIT"].ToString(), Convert.ToDecimal(1));

                }

            }
            return rtn;
        }
        /// <summary>
        /// CST_OUT from the first matching row is scaled by ReCalcQTY unless QUOTE_UT3 is "2"; in
        /// that case it is divided by 1 and so stays unchanged. No rows gives 0.
        /// </summary>
        public static decimal GetTwCst_outFromZc(string sBOM_NO, string sZC_NO,string sMRP_NO,string sUNIT,string sPRD_MARK)
        {
            decimal rtn = 0.0m;


            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("GetTwCst_outFromZc", "");
            _dictionary.Add("BOM_NO", sBOM_NO);
            _dictionary.Add("ZC_NO", sZC_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                DataRow TempRow = sds.Tables[0].Rows[0];
                
                DataRow PrdtRow = CommonHelper.GetPrdtByPrd_No(sMRP_NO);

                // tmpUnitQTY is always 1 here, so this branch returns CST_OUT as read.
                if (PrdtRow["QUOTE_UT3"].ToString().Equals("2"))
                {
                    decimal tmpUnitQTY = Convert.ToDecimal(1);
                    rtn = Convert2Decimal(TempRow["CST_OUT"]) / tmpUnitQTY;
                }
                else
                {
                    rtn = Convert2Decimal(TempRow["CST_OUT"]) * ReCalcQTY(sMRP_NO,sUNIT, TempRow["UNIT"].ToString(), Convert.ToDecimal(1));
                }
            }
            return rtn;
        }
        /// <summary>
        /// sUpOrder is a semicolon list of source codes tried left to right, and the loop stops at
        /// the first one that gives a positive price. For example, "2;1" tries the last sale first
        /// and then the quote. Returns false for an empty list. Up_Rtn holds the value from the
        /// last source tried, even when false is returned.
        /// </summary>
        public static bool GetUPFromUpOrder(string sUpOrder, string sBIL_TYPE, string sCUS_NO, string sCUR_ID, string sMRP_NO, string sPRD_MARK, string sZC_NO,string sUNIT, string sSUP_PRD_NO, string sBOM_NO, string sTW_NO, decimal fQTY,DateTime dBIL_DD, out decimal Up_Rtn)
        {

            bool rtn = false;
            Up_Rtn = Convert.ToDecimal(0);
            if (sUpOrder.Length == 0)
                return rtn;

            DataRow PrdtRow = CommonHelper.GetPrdtByPrd_No(sMRP_NO);
            // When QUOTE_UT3 is "2", the unit is forced to "1". The price then needs no pack
            // conversion, and dUnitQTY becomes 1.
            if (PrdtRow["QUOTE_UT3"].ToString().Equals("2"))
            {    // '若第二單位為單價單位,則不需換算,否則價錢會變N倍
                sUNIT = "1";
            }
            decimal dUnitQTY = MrpComm.GetUnitQTY(sUNIT, sMRP_NO);
            // A zero pack size, for example an empty PK2_QTY, is replaced by 1 so the quantity and
            // the later multiplications stay meaningful.
            if (dUnitQTY == 0)
            {
                dUnitQTY = Convert.ToDecimal(1);
            }
            // The quote is matched on the quantity in base units. For example, 3 packs of 12 give
            // 36.
            decimal dQuoQty = fQTY * dUnitQTY;      //fQTY * dUnitQTY
            decimal ExcRto = CommonHelper.GetExcRto(sCUR_ID, "EXC_RTO_I", dBIL_DD);
            // A missing exchange rate counts as 1, so the divisions below never divide by zero.
            if (ExcRto == 0)
                ExcRto = Convert.ToDecimal(1);
            // Codes other than "1" to "6" set rtn to false and the loop goes on to the next code.
            string[] tmp1 = sUpOrder.Split(';');
            string n = string.Empty;
            for (int i = 0; i < tmp1.Length; i++)
            {
                n = tmp1[i];
                if (n.Equals("1"))
                {      //報價單
                    
                    bool chk_qty;
                    decimal decCs_TW_NO = 0;
                    decimal Conv_Rate;
                    //從報價單的得到單價
                    if (dQuoQty > 0 && Up_DefB_Check("TW", sBIL_TYPE, sCUS_NO, sCUR_ID, sMRP_NO, sPRD_MARK, sZC_NO, sUNIT, sSUP_PRD_NO, dQuoQty, dBIL_DD, out  decCs_TW_NO, out Conv_Rate,out chk_qty,""))
                    {
                        if (decCs_TW_NO > 0)
                        {
                            Up_Rtn = decCs_TW_NO;
                            //轉回時需轉回來
                            if (!chk_qty) Up_Rtn = Up_Rtn * dUnitQTY;
                        }
                    }
                    else
                    {
                        // When the base quantity is not positive, or the quantity-based check
                        // finds nothing, the quote is checked again with quantity 0. A per-pack
                        // price is restored by multiplying by dUnitQTY when chk_qty is false.
                        if (Up_DefB_Check("TW", sBIL_TYPE, sCUS_NO, sCUR_ID, sMRP_NO, sPRD_MARK, sZC_NO, sUNIT, sSUP_PRD_NO, 0, dBIL_DD, out decCs_TW_NO, out Conv_Rate, out chk_qty,""))
                        {
                            if (decCs_TW_NO > 0)
                            {
                                Up_Rtn = decCs_TW_NO;
                                //轉回時需轉回來
                                if (!chk_qty) Up_Rtn = Up_Rtn * dUnitQTY;
                            }
                        }
                    }
                    // The quote source counts as found only for a positive price; a zero or
                    // negative price moves on to the next code.
                    rtn = Up_Rtn > 0;
                }
                else if (n.Equals("2"))
                {
                    //上次銷售單
                    Up_Rtn = GetTwHisUP(sCUS_NO, sCUR_ID, sMRP_NO, sBIL_TYPE, sZC_NO, sUNIT);
                    rtn = Up_Rtn > 0;
                }
                else if (n.Equals("3"))
                {
                    //外製廠
                    Up_Rtn = GetTwCst_outFromZc(sBOM_NO, sZC_NO, sMRP_NO, sUNIT, sPRD_MARK);
                    // Outside-processing and customer prices are divided by the exchange rate. The
                    // last-sale price (code 2) and the main-item price (code 6) are not.
                    Up_Rtn = Up_Rtn / ExcRto;
                    rtn = Up_Rtn > 0;
                }
                else if (n.Equals("4"))
                {
                    //品號客戶
                    DataRow drSource = GetdrFromPrdt_Cus(sMRP_NO, sCUS_NO);
                    if (drSource != null)
                    {
                        // UP_TW is converted from the row's UNIT to the requested unit with
                        // ReCalcQTY before the exchange-rate division.
                        Up_Rtn = Convert2Decimal(drSource["UP_TW"]) * ReCalcQTY(sMRP_NO,sUNIT,drSource["UNIT"].ToString(),Convert.ToDecimal(1));
                        Up_Rtn = Up_Rtn / ExcRto;
                        rtn = Up_Rtn > 0;
                    }
                }
                else if (n.Equals("5"))
                {
                    //BOM檔
                    DataRow drSource1 = GetTwUpFromBOM(sBOM_NO);
                    if (drSource1 != null)
                    {
                        // In second-unit pricing, the BOM cost is spread over QTY1, and a QTY1
                        // that is not positive forces the price to 0. Otherwise the cost is
                        // unit-converted and divided by QTY only when QTY is positive. For
                        // example, CST_OUT 120 with QTY1 40 gives 3.
                        if (PrdtRow["QUOTE_UT3"].ToString().Equals("2"))
                        {
                            Up_Rtn = Convert2Decimal(drSource1["CST_OUT"]);
                            if (Convert2Decimal(drSource1["QTY1"]) > 0)
                            {
                                Up_Rtn = Up_Rtn / Convert2Decimal(drSource1["QTY1"]);
                            }
                            else
                            {
                                Up_Rtn = 0;
                            }
                        }
                        else
                        {
                            // A non-positive QTY leaves the converted total cost as the price.
                            Up_Rtn = Convert2Decimal(drSource1["CST_OUT"]);
                            Up_Rtn = Up_Rtn * ReCalcQTY(sMRP_NO,sUNIT, drSource1["UNIT"].ToString(), Convert.ToDecimal(1));
                            if (Convert2Decimal(drSource1["QTY"]) > 0)
                            {
                                Up_Rtn = Up_Rtn / Convert2Decimal(drSource1["QTY"]);
                            }
                        }
                    }

                    Up_Rtn = Up_Rtn / ExcRto;
                    rtn = Up_Rtn > 0;
                }
                else if (n.Equals("6"))
                {   //從主件抓單價
                    // The main item's UP1 or UP is chosen by QUOTE_UT3, then converted from that
                    // item's UNIT to sUNIT. A missing main item leaves Up_Rtn as the previous code
                    // left it.
                    DataRow SaPs = MrpComm.MF_TWFindKey(sTW_NO);
                    if (SaPs != null)
                    {
                        if (PrdtRow["QUOTE_UT3"].ToString().Equals("2"))
                        {
                            Up_Rtn = Convert2Decimal(SaPs["UP1"]);
                        }
                        else
                        {
                            Up_Rtn = Convert2Decimal(SaPs["UP"]);
                        }
                        Up_Rtn = Up_Rtn * ReCalcQTY(sMRP_NO, sUNIT, SaPs["UNIT"].ToString(), Convert.ToDecimal(1));

                    }
                    rtn = Up_Rtn > 0;
                }
                else
                {
                    // Unknown codes do not clear Up_Rtn; they only mark this step as not found.
                    rtn = false;
                }
                // Stopping on the first success keeps the order in sUpOrder decisive; later codes
                // are never consulted once a price is found.
                if (rtn) break;
            }
            return rtn;
        }
        /// <summary>
        /// Same first-row-or-null pattern, keyed by TW_NO, and used by price code 6.
        /// </summary>
        public static DataRow MF_TWFindKey(string rTW_NO)
        {
            DataRow rtn = null;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("MF_TWFindKey", "");
            _dictionary.Add("TW_NO", rTW_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                rtn = sds.Tables[0].Rows[0];
            }
            return rtn;
        }


        // 拉取單時，資料會重複問題處理，新增判斷NumerToStr函數
        /// <summary>
        /// 數目轉字串-補零
        /// </summary>
        /// <param name="Number">數目</param>
        /// <param name="l">字串長度</param>
        /// <returns>字串</returns>
        public static string NumToStr(int Number, int l)
        {
            // Left-pads Number with zeros to length l, and values already as long as l or longer
            // are returned unchanged. For example, 42 with length 5 gives "00042". Temp keeps the
            // original length, so the loop count stays fixed while rtn grows.
            string rtn = string.Empty;
            rtn = Number.ToString();
            string Temp = rtn;
            if (rtn.Length < l)
            {
                // The loop runs l minus the original length times, adding one "0" per pass.
                for (int k = 1; k <= l - Temp.Length; k++)
                {
                    rtn = "0" + rtn;
                }
            }
            return rtn;
        }
        /// <summary>
        /// Returns the first row holding CST_OUT, QTY, QTY1 and UNIT for the BOM, or null; price
        /// code 5 reads it.
        /// </summary>
        public static DataRow GetTwUpFromBOM(string rBOM_NO)
        {
            DataRow rtn = null;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("GetTwUpFromBOM", "");
            _dictionary.Add("BOM_NO", rBOM_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                rtn = sds.Tables[0].Rows[0];
            }
            return rtn;
        }
        /// <summary>
        /// Returns the product-customer row used by price code 4 (UP_TW and UNIT), or null when the
        /// customer has no entry for the product.
        /// </summary>
        public static DataRow GetdrFromPrdt_Cus(string rPRD_NO,string rCUS_NO)
        {
            DataRow rtn = null;

            Dictionary<string, object> _dictionary = new Dictionary<string, object>();
            _dictionary.Add("GetTwUpFromPrdt_Cus", "");
            _dictionary.Add("PRD_NO", rPRD_NO);
            _dictionary.Add("CUS_NO", rCUS_NO);
            PriratecDataSet sds = CDataSetDataManager.GetDataSet("Mrpcond.rem", _dictionary);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                rtn = sds.Tables[0].Rows[0];
            }
            return rtn;
        }

	}
}
