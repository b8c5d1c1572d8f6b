/*
 * Provides shared helpers for the form layer, most of them working on DataRow and DataSet values.
 * They cover setting jump targets on a user control, a three-query e-invoice check, and remote
 * price lookup with local clean-up. They also split a quantity into package units, convert
 * quantities to base units, handle voucher flags kept in dataset extended properties, convert
 * accounting periods to dates and clear columns. The rest moves template data between Access .mdb
 * files, the remote AccessTemplate service and in-memory datasets. Many helpers look up product
 * rows in the locally cached PRDT table through DataAssistant; when the product is missing, most
 * of them skip their work, while GetPrice shows a hint and still queries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        /// <summary>
        /// Passes a jump target to the caller through the control's OutputPGM and OutputParameters.
        /// Only four program codes produce a target, each carrying the key as
        /// "SYS_JUMP=&lt;key&gt;", so "CARMTNINFO" with key "A01" yields OutputParameters
        /// "SYS_JUMP=A01". A null or empty pgm returns without touching the control.
        /// </summary>
        public static void JumpSysBill(string pgm, string pkvalue, CUserControl userControl)
        {
            string tempPgm = "";
            string tempPara = "";
            if (string.IsNullOrEmpty(pgm))
            {
                return;
            }

            // "BLANK" becomes empty so it falls through the switch and clears both outputs,
            // instead of returning early like a truly empty code.
            if (pgm == "BLANK")
            {
                pgm = "";
            }

            switch (pgm)
            {
                case "CARSTOREINFO":
                    tempPgm = "CARSTOREINFO";
                    tempPara = "SYS_JUMP=" + pkvalue;
                    break;
                case "CARMTNINFO":
                    tempPgm = "CARMTNINFO";
                    tempPara = "SYS_JUMP=" + pkvalue;
                    break;
                case "WEBPOS_SET":
                    tempPgm = "WEBPOS_SET";
                    tempPara = "SYS_JUMP=" + pkvalue;
                    break;
                case "WEBPOS_DEP":
                    tempPgm = "WEBPOS_DEP";
                    tempPara = "SYS_JUMP=" + pkvalue;
                    break;
            }

            // Also reached for codes the switch does not match, which write empty strings to both
            // properties.
            userControl.OutputPGM = tempPgm;
            userControl.OutputParameters = tempPara;
        }

        /// <summary>
        /// Returns "T" only when the EL_STR setting's SPC_ID is "T", the invoice number's INV_ID is
        /// "39" and the customer's FP_TYPE is "1" or "2"; every other combination returns an empty
        /// string.
        /// </summary>
        public static string InvNoELSW(string cusNo, string invNo)
        {
            // The three statements go out as one batch, so the result is read by position: table 0
            // is the setting, table 1 the customer and table 2 the invoice number.
            string sql = "SELECT * FROM ELINV_SET WHERE CTRL_ID='EL_STR';";
            // Doubling single quotes keeps an apostrophe in the code inside the SQL literal; a
            // null code is sent as an empty string.
            sql += "SELECT CUS_NO,FP_TYPE FROM CUST WHERE CUS_NO='" + (cusNo ?? "").Replace("'", "''") + "';";
            sql += "SELECT INV_NO,INV_ID FROM INV_NO WHERE INV_NO='" + (invNo ?? "").Replace("'", "''") + "'";
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("SQLSTRING", sql);
            Priratec.Common.CommonVar.PriratecDataSet dsSql = RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", paras);

            string SPC_ID = "";
            string FP_TYPE="";
            string INV_ID = "";
            // A table with no rows leaves its value empty, which makes the test below fail and
            // return "".
            if (dsSql != null && dsSql.Tables.Count > 0 && dsSql.Tables[0].Rows.Count > 0)
            {
                SPC_ID = dsSql.Tables[0].Rows[0]["SPC_ID"].ToString();
            }
            if (dsSql != null && dsSql.Tables.Count > 0 && dsSql.Tables[1].Rows.Count > 0)
            {
                FP_TYPE = dsSql.Tables[1].Rows[0]["FP_TYPE"].ToString();
            }
            if (dsSql != null && dsSql.Tables.Count > 0 && dsSql.Tables[2].Rows.Count > 0)
            {
                INV_ID = dsSql.Tables[2].Rows[0]["INV_ID"].ToString();
            }
            if (SPC_ID == "T" && INV_ID == "39")
            {
                if (FP_TYPE == "1" || FP_TYPE == "2")
                {
                    return "T";
                }
            }
            return "";
        }

        /// <summary>
        /// 获得各种价格信息。如果价格码不存在，价格返回为0。
        /// </summary>
        /// <param name="fieldCurrent">最后输入项</param>
        /// <param name="USR">操作人员</param>
        /// <param name="PRD_NO">货品代号</param>
        /// <param name="PRD_MARK">特性代号</param>
        /// <param name="ADATE">日期</param>
        /// <param name="WH">仓库</param>
        /// <param name="FORDERS">货品资料等号</param>
        /// <param name="CUST">客户代号</param>
        /// <param name="O_M">买卖码:O买M卖</param>
        /// <param name="PRONM">交易货币代号</param>
        /// <param name="PCUR">交易货币汇率</param>
        /// <param name="UP">原币单价</param>
        /// <returns>各价格返回哈希表中: 
        /// ApPrice1[2-5]代表交易价1,2,3,4,5单价
        /// ApPrice1[2-5]_L代表交易价1,2,3,4,5单价是否来自客户单价
        /// APOUNT折扣后金额
        /// DIS_CNT=折扣（格式为3%或者105/100）
        /// APAMT=折扣后金额
        /// LAPAMT=折扣后金额(本币)
        /// UDPRICE[1-5]=未税单价[1-5]
        /// ODPRICE[1-5]=未折扣单价[1-5]
        /// LODPRICE[1-5]=未折扣单价[1-5]（本币）
        /// PP=计价计量数量（客户定价）
        /// </returns>
        public static Hashtable GetPrice(string fieldCurrent, Dictionary<string, object> pricePara)
        {
            // Adds the product's IDX1 value as KND, asks the remote BizData service for prices,
            // then normalizes UP and DIS_CNT in the returned table.
            Hashtable dtResult = new Hashtable(3);
            Dictionary<string, object> paramList = null;

            // paramList is the same dictionary the caller passed, so the KND entry written below
            // stays visible to the caller afterwards.
            paramList = pricePara;
            DataRow prdtRow = new DataAssistant().LocalDataAssistant("PRDT").Find(pricePara["PRD_NO"]);
            if (prdtRow != null)
            {
                paramList["KND"] = prdtRow["IDX1"].ToString();
            }
            else
            {
                // Only a hint is shown; the price request still goes out, without a KND entry.
                CMessageBox.Show(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.PRDTNOTEXIST"] + Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.HINT.UPDATE_LOCALDATA"]);
            }

            dtResult = CBizDataManager.GetPrice("BizData.rem", paramList);

            // When the last field entered was WH and the ORDERS list lacks price code "3", the
            // remote UP is replaced by UP_ORG, or by 0 when UP_ORG is absent or empty. With ORDERS
            // "1;2" the price is replaced; with "1;3" it is kept. paramList must hold an ORDERS
            // entry.
            if ((string.Compare(fieldCurrent, "WH") == 0) && !HasPriceProperty("3", paramList["ORDERS"].ToString()))
            {
                if( pricePara.ContainsKey("UP_ORG")&& !string.IsNullOrEmpty(pricePara["UP_ORG"].ToString()))
                {
                    dtResult["UP"] = pricePara["UP_ORG"];
                }
                else
                {
                    dtResult["UP"] = 0;
                }
            }
            // An empty UP becomes 0 so callers can convert it to a number.
            if (string.IsNullOrEmpty(dtResult["UP"].ToString()))
            {
                dtResult["UP"] = 0;
            }
            // DIS_CNT is set to the string "0" only when the key is present and empty; an absent
            // key stays absent.
            if (dtResult.ContainsKey("DIS_CNT") && string.IsNullOrEmpty(dtResult["DIS_CNT"].ToString()))
            {
                dtResult["DIS_CNT"] = "0";
            }
            return dtResult;
        }

        /// <summary>
        /// 判定运算后的价格是否价格码已存在的价格特性
        /// </summary>
        /// <param name="priceCode">价格码</param>
        /// <param name="priceSelected">特性优选</param>
        /// <returns>true 存在, false 不存在</returns>
        private static bool HasPriceProperty(string priceCode, string priceSelected)
        {
            // Splits the list on ';' and compares each whole entry with case-sensitive
            // string.Compare, so "13" does not match "3" and " 3" with a leading space does not
            // match either; an empty list gives false.
            bool hasPriceProperty = false;
            string[] priceSelectedArr = priceSelected.Split(';');
            foreach (string s in priceSelectedArr)
            {
                if (string.Compare(priceCode, s) == 0)
                {
                    hasPriceProperty = true;
                    break;
                }
            }
            return hasPriceProperty;
        }

        /// <summary>
        /// 将Data中的UT,UT1,SPC的值更新成适用于货品资料单位名称对应的(适用于分批回填)
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="fields"></param>
        public static void UpdateUT1SPC(DataSet ds, string[] fields)
        {
            // Works only on the first table, and only when it has a PRD_NO column.
            DataTable dtCommon = ds.Tables[0];
            if (dtCommon.Columns.Contains("PRD_NO"))
            {
                // Select() returns a snapshot of the current rows, leaving out deleted ones.
                foreach (DataRow dr in dtCommon.Select())
                {
                    DataRow t = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { dr["PRD_NO"] });
                    if (t != null)
                    {
                        // Copies each listed column that exists in both the row and the PRDT row;
                        // rows whose product is not cached are left unchanged.
                        foreach (string col in fields)
                        {
                            if (dr.Table.Columns.Contains(col)&&t.Table.Columns.Contains(col))
                            {
                                dr[col] = t[col];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置T100表头
        /// </summary>
        /// <param name="dg"></param>
        public static void SetUT1ForDG(CDataGrid dg)
        {
            // Each of UT, UT1 and SPC is handled only if the grid style holds it as a
            // CGridTextBoxColumn. The header and the grid's ResourceTable entry get the same
            // resource text.
            CGridTextBoxColumn depCol = dg.DBGridTableStyle.GridColumnStyles["UT"] as CGridTextBoxColumn;
            if (depCol != null)
            {
                depCol.HeaderText = ResourceHelper.ResourceManager["SYS.PRDT.UT"];
                dg.ResourceTable["UT"] = ResourceHelper.ResourceManager["SYS.PRDT.UT"];
            }

            depCol = dg.DBGridTableStyle.GridColumnStyles["UT1"] as CGridTextBoxColumn;
            if (depCol != null)
            {
                depCol.HeaderText = ResourceHelper.ResourceManager["SYS.PRDT.UT1"];
                dg.ResourceTable["UT1"] = ResourceHelper.ResourceManager["SYS.PRDT.UT1"];
            }

            depCol = dg.DBGridTableStyle.GridColumnStyles["SPC"] as CGridTextBoxColumn;
            if (depCol != null)
            {
                depCol.HeaderText = ResourceHelper.ResourceManager["COMMON.HINT.SPC"];
                dg.ResourceTable["SPC"] = ResourceHelper.ResourceManager["COMMON.HINT.SPC"];
            }
        }

        /// <summary>
        /// 解析DB错误信息
        /// </summary>
        /// <param name="errorStr"></param>
        /// <returns></returns>
        public static string ShowDBError(string errorStr)
        {
            // Splits the message on ';', drops blank pieces and joins the rest with CRLF. A piece
            // containing "RCID=" is used, untrimmed, as a resource key, so "RCID=X; ;Dup key"
            // gives two lines: the resource text for "RCID=X", then "Dup key".
            StringBuilder sbMessage = new StringBuilder();
            foreach (string eStr in errorStr.Split(';'))
            {
                if (eStr.Trim() != "")
                {
                    if (sbMessage.Length > 0)
                        sbMessage.Append("\r\n");
                    if (eStr.IndexOf("RCID=") >= 0)
                        sbMessage.Append(ResourceHelper.ResourceManager[eStr]);
                    else
                        sbMessage.Append(eStr);
                }
            }
            return sbMessage.ToString();
        }

        /// <summary>
        /// Applies the default column names to every row; deleted rows are skipped by the row
        /// overload.
        /// </summary>
        public static void SetSplitQty(DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                SetSplitQty(dr);
            }
        }

       /// <summary>
       /// Applies the caller's column names to every row of the table.
       /// </summary>
       public static void SetSplitQty(DataTable dt, string prdNoCol, string qtyCol, string unitCol, string cjCol,
        string cj1Col, string cj2Col, string cj3Col)
    {
        foreach (DataRow dr in dt.Rows)
        {
            SetSplitQty(dr, prdNoCol, qtyCol, unitCol, cjCol,
        cj1Col, cj2Col, cj3Col);
        }
    }

    /// <summary>
    /// Uses the default columns: PRD_NO, QTY, UNIT, QTY_SPLIT_DSC and QTY1_SPLIT to QTY3_SPLIT.
    /// </summary>
    public static void SetSplitQty(DataRow dr)
    {
        SetSplitQty(dr, "PRD_NO", "QTY", "UNIT", "QTY_SPLIT_DSC","QTY1_SPLIT", "QTY2_SPLIT", "QTY3_SPLIT");
    }

        /// <summary>
        /// 根据货品资料设置（市乘）
        /// </summary>
        /// <param name="dr"></param>
        public static void SetSplitQty(DataRow dr, string prdNoCol, string qtyCol, string unitCol, string cjCol,
            string cj1Col, string cj2Col, string cj3Col)
        {
            // Deleted rows are skipped because reading their current values would throw.
            if (dr.RowState == DataRowState.Deleted)
                return;
            // Nothing is written when the product column is missing or the product is not in the
            // PRDT cache.
            if (dr.Table.Columns.Contains(prdNoCol))
            {
                DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { dr[prdNoCol] });
                if (drPrdt != null)
                {
                    dr[prdNoCol].ToString();//货品代号
                    // Unit "2" or "3" means the quantity is stated in PK2 or PK3 packages; any
                    // other value counts as the base unit.
                    string unit = "1";//单位 (1基本单位)
                    if (dr.Table.Columns.Contains(unitCol)&& !string.IsNullOrEmpty(unitCol))
                    {
                        unit = dr[unitCol].ToString();
                    }
                    string text = "";//显示字符串
                    decimal oldQty = 0;//数量（基本单位）
                    // An empty or DBNull quantity counts as 0, which makes all three outputs 0 and
                    // the text empty.
                    if(dr.Table.Columns.Contains(qtyCol)&&! string.IsNullOrEmpty(dr[qtyCol].ToString()))
                    {
                        oldQty = Convert.ToDecimal(dr[qtyCol]);//数量
                    }
                    decimal unit1Qty = 0;//单位1数量
                    decimal unit2Qty = 0;//单位2数量
                    decimal unit3Qty = 0;//单位3数量

                    string ut = drPrdt["UT"].ToString();
                    string ut1 = drPrdt["PK2_UT"].ToString();
                    string ut2 = drPrdt["PK3_UT"].ToString();
                    // An empty PK2_QTY or PK3_QTY leaves its factor at 0.
                    decimal per1 = 0;
                    decimal per2 = 0;
                    if (!string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                    {
                        per1 = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                    }
                    if (!string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                    {
                        per2 = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                    }

                    // Converts to base units first; with unit "2" and an empty PK2_QTY, the
                    // quantity becomes 0.
                    if (unit == "2")
                    {
                        oldQty *= per1;
                    }
                    else if (unit == "3")
                    {
                        oldQty *= per2;
                    }

                    // The sign is removed so Math.Floor, which rounds toward negative infinity,
                    // counts whole packages on a positive value; it is put back afterwards.
                    int negative = 1;//正负号   分批在处理
                    if (oldQty < 0)
                    {
                        negative = -1;
                        oldQty *= -1;
                    }
                    // With PK3_QTY 0 there are no large packages, and the whole quantity is passed
                    // on as the remainder.
                    if (per2 != 0)
                    {
                        unit1Qty = Math.Floor(Math.Abs(oldQty / per2));
                    }

                    // Example with PK2_QTY 12 and PK3_QTY 144: quantity 300 gives 2 PK3 packages
                    // and a remainder of 12, then 1 PK2 package and a remainder of 0, so the base
                    // part stays 0.
                    oldQty = oldQty - unit1Qty * per2;
                    // Once the remainder reaches 0, the smaller parts stay 0. A fractional
                    // remainder such as 13.5 with PK2_QTY 12 gives 1 PK2 package and 1.5 in base
                    // units.
                    if (oldQty > 0)
                    {
                        if (per1 != 0)
                        {
                            unit2Qty = Math.Floor(Math.Abs(oldQty / per1));
                        }
                        oldQty = oldQty - unit2Qty * per1;
                        if (oldQty > 0)
                        {
                            unit3Qty = oldQty;
                        }
                    }
                    // Every part gets the original sign, so -300 in the example above gives -2, -1
                    // and 0.
                    unit1Qty *= negative;
                    unit2Qty *= negative;
                    unit3Qty *= negative;

                    // Converting through double drops the trailing zeros a decimal may carry, so
                    // 2.0000 prints as 2. The text joins only the nonzero parts, each followed by
                    // its unit name: PK3_UT, then PK2_UT, then UT.
                    if (unit1Qty != 0)
                    {
                        text = text + double.Parse(unit1Qty.ToString()).ToString() + ut2;
                    }
                    if (unit2Qty != 0)
                    {
                        text = text + double.Parse(unit2Qty.ToString()).ToString() + ut1;
                    }
                    if (unit3Qty != 0)
                    {
                        text = text + double.Parse(unit3Qty.ToString()).ToString() + ut;
                    }

                    // Each output is written only when its column exists. cj1 receives the PK3
                    // count, cj2 the PK2 count, cj3 the base remainder, and cjCol the text.
                    if (dr.Table.Columns.Contains(cjCol) && !string.IsNullOrEmpty(cjCol))
                    {
                        dr[cjCol] = text;
                    }
                    if (dr.Table.Columns.Contains(cj1Col) && !string.IsNullOrEmpty(cj1Col))
                    {
                        dr[cj1Col] = unit1Qty;
                    }
                    if (dr.Table.Columns.Contains(cj2Col) && !string.IsNullOrEmpty(cj2Col))
                    {
                        dr[cj2Col] = unit2Qty;
                    }
                    if (dr.Table.Columns.Contains(cj3Col) && !string.IsNullOrEmpty(cj3Col))
                    {
                        dr[cj3Col] = unit3Qty;
                    }
                }
            }
        }

        #region 设置分批数量用的

        /// <summary>
        /// Builds a per-row dictionary of user, product, mark and warehouse and passes it on; the
        /// pmark and warehouse columns must exist, because the row indexer throws otherwise.
        /// </summary>
        public static void SetSplitQty(DataTable dt, string prdNoCol, string qtyCol, string unitCol, string cjCol,
          string cj1Col, string cj2Col, string cj3Col,string pmarkCol,string whCol)
        {
            foreach (DataRow dr in dt.Rows)
            {
                Dictionary<string, object> pricePara = new Dictionary<string, object>();
                pricePara.Add("USR", Priratec.Global.LoginUserHelper.USERID);
                pricePara.Add("PRD_NO", dr[prdNoCol].ToString());
                pricePara.Add("PRD_MARK", dr[pmarkCol].ToString());
                pricePara.Add("WH", dr[whCol].ToString());
                SetSplitQty(dr, prdNoCol, qtyCol, unitCol, cjCol,
            cj1Col, cj2Col, cj3Col,pricePara);
            }
        }
        /// <summary>
        /// 根据货品资料设置（市乘）
        /// </summary>
        /// <param name="dr"></param>
        public static void SetSplitQty(DataRow dr, string prdNoCol, string qtyCol, string unitCol, string cjCol,
            string cj1Col, string cj2Col, string cj3Col, Dictionary<string, object> paras)
        {
            // Performs the same split as the overload above, but checks no column: every non-empty
            // column name must exist in the table, and an empty name turns that input or output
            // off.
            if (dr.RowState == DataRowState.Deleted)
                return;
            DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { dr[prdNoCol] });
            if (drPrdt != null)
            {
                dr[prdNoCol].ToString();//货品代号
                string unit = "1";//单位 (1基本单位)
                // With an empty unitCol the quantity is taken as base units.
                if (!string.IsNullOrEmpty(unitCol))
                {
                    unit = dr[unitCol].ToString();
                }
                string text = "";//显示字符串
                decimal oldQty = 0;//数量（基本单位）
                // The quantity column must exist; an empty value counts as 0.
                if (!string.IsNullOrEmpty(dr[qtyCol].ToString()))
                {
                    oldQty = Convert.ToDecimal(dr[qtyCol]);//数量
                }
                decimal unit1Qty = 0;//单位1数量
                decimal unit2Qty = 0;//单位2数量
                decimal unit3Qty = 0;//单位3数量

                string ut = drPrdt["UT"].ToString();
                string ut1 = drPrdt["PK2_UT"].ToString();
                string ut2 = drPrdt["PK3_UT"].ToString();
                decimal per1 = 0;
                decimal per2 = 0;
                if (!string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                {
                    per1 = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                }
                if (!string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                {
                    per2 = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                }

                // Same conversion: unit "2" multiplies by PK2_QTY and "3" by PK3_QTY. The steps
                // below mirror the other overload, including its sign handling and remainder
                // rules.
                if (unit == "2")
                {
                    oldQty *= per1;
                }
                else if (unit == "3")
                {
                    oldQty *= per2;
                }

                int negative = 1;//正负号   分批在处理
                if (oldQty < 0)
                {
                    negative = -1;
                    oldQty *= -1;
                }
                if (per2 != 0)
                {
                    unit1Qty = Math.Floor(Math.Abs(oldQty / per2));
                }

                oldQty = oldQty - unit1Qty * per2;
                if (oldQty > 0)
                {
                    if (per1 != 0)
                    {
                        unit2Qty = Math.Floor(Math.Abs(oldQty / per1));
                    }
                    oldQty = oldQty - unit2Qty * per1;
                    if (oldQty > 0)
                    {
                        unit3Qty = oldQty;
                    }
                }
                unit1Qty *= negative;
                unit2Qty *= negative;
                unit3Qty *= negative;

                if (unit1Qty != 0)
                {
                    text = text + double.Parse(unit1Qty.ToString()).ToString() + ut2;
                }
                if (unit2Qty != 0)
                {
                    text = text + double.Parse(unit2Qty.ToString()).ToString() + ut1;
                }
                if (unit3Qty != 0)
                {
                    text = text + double.Parse(unit3Qty.ToString()).ToString() + ut;
                }

                // Outputs are written by name without checking the column, so a named column that
                // is missing throws.
                if (!string.IsNullOrEmpty(cjCol))
                {
                    dr[cjCol] = text;
                }
                if (!string.IsNullOrEmpty(cj1Col))
                {
                    dr[cj1Col] = unit1Qty;
                }
                if (!string.IsNullOrEmpty(cj2Col))
                {
                    dr[cj2Col] = unit2Qty;
                }
                if (!string.IsNullOrEmpty(cj3Col))
                {
                    dr[cj3Col] = unit3Qty;
                }
            }
        }
        #endregion

        #region 计算数量
        /// <summary>
        /// Returns the quantity in base units as read from the given row version;
        /// DataRowVersion.Original reads the values as they were before editing. An empty quantity
        /// returns 0.
        /// </summary>
        public static decimal GetPKQty(DataRow dr, DataRowVersion rowVersion, string qtyField, string prdNoField, string uintField)
        {
            decimal qty = 0;
            if (!string.IsNullOrEmpty(dr[qtyField, rowVersion].ToString()))
            {
                string prdNo = dr[prdNoField, rowVersion].ToString();
                string unit = dr[uintField, rowVersion].ToString();
                qty = Convert.ToDecimal(dr[qtyField, rowVersion]);
                // Only units "2" and "3" are scaled. For example, QTY 5 with UNIT "2" and PK2_QTY
                // 12 returns 60.
                if (unit == "2" || unit == "3")
                {
                    DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { prdNo });
                    // The factor column name is built from the unit ("PK2_QTY" or "PK3_QTY"). A
                    // product that is not cached, or an empty factor, returns the quantity
                    // unchanged.
                    if (drPrdt != null && !string.IsNullOrEmpty(drPrdt["PK" + unit + "_QTY"].ToString()))
                    {
                        qty *= Convert.ToDecimal(drPrdt["PK" + unit + "_QTY"]);
                    }
                }
            }
            return qty;
        }
        public static decimal GetPKQty(DataRow dr, string qtyField, string prdNoField, string uintField)
        {
            // Reads DataRowVersion.Default: the proposed value during an edit, otherwise the
            // current value.
            return GetPKQty(dr, DataRowVersion.Default, qtyField, prdNoField, uintField);
        }
        public static decimal GetPKQty(DataRow dr)
        {
            return GetPKQty(dr, "QTY", "PRD_NO", "UNIT");
        }
        public static decimal GetPKQty(DataRow dr, DataRowVersion rowVersion)
        {
            return GetPKQty(dr, rowVersion, "QTY", "PRD_NO", "UNIT");
        }
        #endregion

        #region 检查凭证状态
        /// <summary>
        /// Returns true when the dataset carries no BILL_VOH_AC_CONTROL flag; otherwise it returns
        /// the flag's value, after showing one of two messages that include VOH_AC_NO.
        /// </summary>
        public static bool GetVohAc(CHBKEY chbkey)
        {
            bool isControl = true;
            // When this flag is present, VOH_AC_NO must also be present, because its value is read
            // for the message.
            if (chbkey.EditDataSet.ExtendedProperties.ContainsKey("BILL_VOH_AC_CONTROL"))
            {
                isControl = Convert.ToBoolean(chbkey.EditDataSet.ExtendedProperties["BILL_VOH_AC_CONTROL"]);
                if (isControl)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.BILL_VOH_CONTRL1", chbkey.EditDataSet.ExtendedProperties["VOH_AC_NO"].ToString()]);
                }
                else
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.BILL_VOH_CONTRL2", chbkey.EditDataSet.ExtendedProperties["VOH_AC_NO"].ToString()]);
                }
                // A false flag also blocks saving through CanSave, so the caller's save is
                // refused.
                if (!isControl)
                {
                    chbkey.CanSave = false;
                }
            }
            return isControl;
        }
        #endregion

        #region 是否重置VOH_NO
        /// <summary>
        /// 是否重置VOH_NO
        /// </summary>
        /// <param name="headDt"></param>
        public static void CheckReSet_VohNo(DataTable headDt)
        {
            // On this early exit RESET_VOH_NO is never written, so callers may find no entry at
            // all.
            if (headDt == null || headDt.Rows.Count == 0 || headDt.DataSet == null)
                return;
            // Writing true first means an empty VOH_NO below leaves the flag true without asking
            // the user.
            headDt.DataSet.ExtendedProperties["RESET_VOH_NO"] = true;
            string vohNo = "";
            if (headDt.Columns.Contains("VOH_NO"))
            {
                vohNo = headDt.Rows[0]["VOH_NO"].ToString();
            }
            if (string.IsNullOrEmpty(vohNo))
                return;
            // When a voucher control flag exists with a non-empty VOH_AC_NO, the voucher number is
            // kept without a prompt.
            if (headDt.DataSet.ExtendedProperties.ContainsKey("BILL_VOH_AC_CONTROL") && headDt.DataSet.ExtendedProperties.ContainsKey("VOH_AC_NO") && !string.IsNullOrEmpty(headDt.DataSet.ExtendedProperties["VOH_AC_NO"].ToString()))
            {
                headDt.DataSet.ExtendedProperties["RESET_VOH_NO"] = false;
                return;
            }
            // Otherwise the user decides: Yes stores true and No stores false.
            headDt.DataSet.ExtendedProperties["RESET_VOH_NO"] = CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.RESET_VOH_NO"], ResourceHelper.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.YesNo) == DialogResult.Yes;
        }
        #endregion

        #region 日期转换
        /// <summary>
        /// 会计期间转日期
        /// </summary>
        /// <param name="year">会计年</param>
        /// <param name="month">会计月</param>
        /// <param name="accMd1">月起始日</param>
        /// <param name="dtBegin">会计起始</param>
        /// <param name="dtEnd">会计结束</param>
        public static void AccToFact(int year, int month, string accMd1, out DateTime dtBegin, out DateTime dtEnd)
        {
            // Turns an accounting period into its first and last calendar day. accMd1 is "MMDD":
            // the period starts MM-1 months and DD-1 days after the first of the given calendar
            // month, and ends one day before the next start.
            int addMonth = 0;
            int addDay = 0;
            // The date string is parsed under the current culture.
            DateTime tempbenginDate = Convert.ToDateTime(year.ToString() + "-" + month.ToString() + "-01");
            // An empty accMd1 means "0101", which adds no offset, so each period equals its
            // calendar month.
            if (string.IsNullOrEmpty(accMd1))
                accMd1 = "0101";
            // accMd1 must have at least four digits, because Substring throws on a shorter string.
            addMonth = Convert.ToInt32(accMd1.Substring(0, 2));
            addMonth--;
            addDay = Convert.ToInt32(accMd1.Substring(2, 2));
            addDay--;
            dtBegin = tempbenginDate.AddMonths(addMonth).AddDays(addDay);//起始日期
            // This first step gives the last day of the start date's month, so dtEnd.Day is the
            // number of days in that month.
            dtEnd = Convert.ToDateTime(dtBegin.AddMonths(1).Year.ToString() + "-" + dtBegin.AddMonths(1).Month.ToString() + "-01").AddDays(-1);//每个月月底
            // Adds that many days minus one. A start on day 26 of a 31-day month ends 30 days
            // later, on day 25 of the next month.
            dtEnd = dtBegin.AddDays(dtEnd.Day).AddDays(-1);//会计末日
        }
        /// <summary>
        /// 会计期间转日期
        /// </summary>
        /// <param name="year">会计年</param>
        /// <param name="accMd1">月起始日</param>
        /// <param name="dtBegin">会计起始日</param>
        /// <param name="dtEnd">会计结束日</param>
        public static void AccToFact(int year, string accMd1, out DateTime dtBegin, out DateTime dtEnd)
        {
            // These initial values are overwritten by the two calls below.
            DateTime benginDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            // The year begins with period 1 and ends with period 12, each computed with the same
            // accMd1 offset.
            AccToFact(year, 1, accMd1, out benginDate, out endDate);
            dtBegin = benginDate;
            AccToFact(year, 12, accMd1, out benginDate, out endDate);
            dtEnd = endDate;
        }
        #endregion

        /// <summary>
        /// 根据DataTamble的数组清空相关字段（主要去除带有默认值的字段）
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="fields"></param>
        public static void ClearColumnData(DataTable dataTable, string[] fields)
        {
            // Passing false means the listed fields are the ones cleared.
            ClearColumnData(dataTable, fields, false);
        }


        /// <summary>
        /// 把一个数组。和Dataset关联行组合。清除里面的字段
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="fields"></param>
        /// <param name="drs"></param>
        /// <param name="isExclu"></param>
        public static void ClearColumnData(DataTable dataTable, string[] fields, DataRow[] drs, bool isExclu)
        {
            // Appends each related row's FLD_NAME to the field list and delegates; drs may be
            // null, but fields must not be.
            int allCount = fields.Length + (drs == null ? 0 : drs.Length);
            string[] fieldsTemp = new string[allCount];

            for (int i = 0; i < fields.Length; i++)
            {
                fieldsTemp[i] = fields[i];
            }

            if (drs != null)
                for (int i = 0; i < drs.Length; i++)
                {
                    fieldsTemp[fields.Length + i] = drs[i]["FLD_NAME"].ToString();
                }
            ClearColumnData(dataTable, fieldsTemp, isExclu);
        }


        /// <summary>
        /// 根据DataTamble的数组清空相关字段（主要去除带有默认的字段）
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="fields"></param>
        public static void ClearColumnData(DataTable dataTable, string[] fields, bool isExclu)
        {
            // Primary key columns are collected first, so they are never cleared when isExclu is
            // true and get "" instead of DBNull when isExclu is false.
            System.Collections.Hashtable htExclu = new System.Collections.Hashtable();
            foreach (DataColumn c in dataTable.PrimaryKey)
            {
                if (!htExclu.ContainsKey(c.ColumnName))
                    htExclu.Add(c.ColumnName, "");
            }
            foreach (DataRow dr in dataTable.Rows)
            {
                // With isExclu true the listed fields are kept, and every other column holding a
                // non-empty value is set to DBNull after its read-only flag is lifted.
                if (isExclu)
                {
                    foreach (string field in fields)//需要排除的数组
                    {
                        // The set of kept names grows only on the first row; later rows find each
                        // name already present.
                        if (dataTable.Columns.Contains(field.Trim()) && !htExclu.ContainsKey(field.Trim()))
                        {
                            htExclu.Add(field, dr[field]);
                        }
                    }
                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        if (!htExclu.ContainsKey(dataTable.Columns[i].ColumnName))
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(dr[i].ToString()))
                                {
                                    dataTable.Columns[i].ReadOnly = false;
                                    dr[i] = System.DBNull.Value;
                                }                              
                            }
                            catch (System.Exception)
                            {
                                dr[i] = System.DBNull.Value;
                            }
                        }
                    }
                }
                else
                {
                    foreach (string field in fields)//需要被清除的数组
                    {
                        if (dataTable.Columns.Contains(field.Trim()))
                        {
                            // Read-only is lifted on the column itself, so it stays writable after
                            // this call.
                            dataTable.Columns[field].ReadOnly = false;
                            // Primary key columns do not allow DBNull, so they get an empty string
                            // instead.
                            if (htExclu.ContainsKey(field))
                            {
                                dr[field.Trim()] = "";
                            }
                            else
                            {
                                dr[field.Trim()] = System.DBNull.Value;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 设置DataGrid的错误提示
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colName"></param>
        /// <param name="errorMsg"></param>
        public static void SetDataGridError(CDataGrid dataGrid, int rowIndex, string colName, string errorMsg)
        {

            // The message box is modal, so the grid moves to the row only after the user closes
            // it.
            CMessageBox.Show(errorMsg);
            // Moving the current row first makes the binding manager's Current point at the target
            // row, so the error is set on that row.
            dataGrid.CurrentRowIndex = rowIndex;
            DataRowView currentRowView = (DataRowView)dataGrid.BindingContext[dataGrid.DataSource, dataGrid.DataMember].Current;
            // Clears earlier errors so only this column's error shows on the row.
            currentRowView.Row.ClearErrors();
            currentRowView.Row.SetColumnError(colName, errorMsg);
            dataGrid.Focus();
        }
        #region 模板的数据导入、到出和恢复
        #region 本地数据库模板导入、导出
        /// <summary>
        /// 文本模板的数据导入
        /// </summary>
        /// <returns>导入的数据</returns>
        public static DataSet InputLocalTemplate(string[] tableNameArr, string[] sqlStrArr, DataSet dsClone, bool needSave, bool isSunsystem)
        {
            // Refuses while the template has unsaved changes. When isSunsystem is true, the user
            // must also confirm overwriting with OK; Cancel returns null.
            if (needSave)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.MUSTSAVETEMPLATE"]);
                return null;
            }
            if (isSunsystem)
            {
                DialogResult dr = CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.OVERWRITESUNSYSTM"], ResourceHelper.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.OKCancel);
                if (dr == DialogResult.Cancel)
                {
                    return null;
                }
            }
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Filter = "Access 文件(*.mdb)|*.mdb";

            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                string MdbAdd = dlgOpen.FileName;
                // Fills a schema copy of dsClone, so the caller's dataset itself stays untouched.
                DataSet dsNew = dsClone.Clone();
                using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + @MdbAdd))
                {
                    // Table names and queries are paired by index, so sqlStrArr must be at least
                    // as long as tableNameArr.
                    for (int i = 0; i < tableNameArr.Length; i++)
                    {
                        string sqlString = sqlStrArr[i];

                        OleDbDataAdapter adapter = new OleDbDataAdapter(sqlString, conn);
                        // AddWithKey adds columns and key information missing from the copy.
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        // Fill opens and closes the connection itself and leaves the loaded rows
                        // Unchanged.
                        adapter.Fill(dsNew, tableNameArr[i]);
                        DataRow[] dtRowValue = dsNew.Tables[tableNameArr[i]].Select();
                        foreach (DataRow dr in dtRowValue)
                        {
                            // Rows of MF_FCHART get the current user. AcceptChanges then returns
                            // the edited row to Unchanged, because SetAdded throws on any other
                            // state.
                            if (tableNameArr[i] == "MF_FCHART")
                            {
                                dr["USR"] = Priratec.Global.LoginUserHelper.USERID;
                                dr.AcceptChanges();
                            }
                            // Marking every row Added makes a later save insert them as new
                            // records.
                            dr.SetAdded();
                        }
                    }
                }
                return dsNew;
            }
            // Cancelling the file dialog also returns null.
            return null;
        }

        /// <summary>
        /// 文本模板的数据导出
        /// </summary>
        public static void ExportLocalTemplate(string[] tableNameArr, string[] creatTableSqlArr, string[] sqlStrArr, DataSet exportDs, string resourceName, string mainTableName, bool needSave)
        {

            // Refuses while there are unsaved changes or when the main table has no rows.
            if (needSave == true)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.MUSTSAVETEMPLATE"]);
                return;
            }
            if (exportDs.Tables[mainTableName].Select().Length < 1)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.FCHART.NOFOUNDTEMP"]);
                return;
            }
            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.Filter = "Access 文件(*.mdb)|*.mdb";
            dlgSave.AddExtension = true;
            dlgSave.DefaultExt = "mdb";
            if (dlgSave.ShowDialog() == DialogResult.OK)
            {
                DataSet ds = exportDs;
                // The resource name is prefixed with the namespace of this class, and the
                // resource's bytes become the new file before any table is created.
                Type t = MethodInfo.GetCurrentMethod().DeclaringType;
                string tn = t.Namespace;
                Assembly a = Assembly.GetExecutingAssembly();
                resourceName = tn + "." + resourceName;
                byte[] buffer;
                using (Stream s = a.GetManifestResourceStream(resourceName))
                {
                    buffer = new byte[s.Length];
                    s.Read(buffer, 0, buffer.Length);
                }
                using (FileStream fs = new FileStream(dlgSave.FileName, FileMode.Create))
                {
                    if (buffer != null)
                        fs.Write(buffer, 0, buffer.Length);
                }
                // Arrays are paired by index: a CREATE statement and a SELECT for each table;
                // tables absent from the dataset are skipped.
                for (int k = 0; k < tableNameArr.Length; k++)
                {
                    string tableName = tableNameArr[k];
                    string creatTableAccessStr = creatTableSqlArr[k];
                    DataTable exportTemplateDT = ds.Tables[tableName];
                    if (exportTemplateDT != null)
                    {
                        // SetAdded needs Unchanged rows, which the unsaved-changes check above is
                        // meant to ensure; Added rows make Update issue an INSERT for each one.
                        foreach (DataRow dr in exportTemplateDT.Rows)
                        {
                            dr.SetAdded();
                        }
                        try
                        {
                            using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + @dlgSave.FileName))
                            {
                                // Each table runs on its own connection: create the table, then
                                // let OleDbCommandBuilder derive the INSERT, UPDATE and DELETE
                                // commands from the SELECT.
                                OleDbCommand SheetCommand = conn.CreateCommand();
                                conn.Open();
                                SheetCommand.CommandText = creatTableAccessStr;
                                SheetCommand.ExecuteNonQuery();
                                SheetCommand.CommandText = sqlStrArr[k];
                                OleDbDataAdapter adapter = new OleDbDataAdapter(SheetCommand);
                                OleDbCommandBuilder odb = new OleDbCommandBuilder(adapter);
                                odb.GetInsertCommand();
                                odb.GetUpdateCommand();
                                odb.GetDeleteCommand();
                                adapter.Update(exportTemplateDT);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The first failure stops the export; tables already written stay in
                            // the file, and the success message is not shown.
                            CMessageBox.Show(ex.Message);
                            return;
                        }
                    }
                }
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.FCHART.EXPORTOK"]);
            }
        }
        #endregion

        #region 远端数据库模板导入、导出

        /// <summary>
        /// 从远端数据库获取模板
        /// </summary>
        /// <returns>模板数据</returns>
        public static DataSet GetDefaultTemplate(string[] dbTableName, string[] templateTableName, string[] templateSqlStr, bool needSave, bool isSunsystem)
        {

            // Uses the same unsaved-changes and overwrite checks as the local import.
            if (needSave)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.MUSTSAVETEMPLATE"]);
                return null;
            }
            if (isSunsystem)
            {
                DialogResult dr = CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.OVERWRITESUNSYSTM"], ResourceHelper.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.OKCancel);
                if (dr == DialogResult.Cancel)
                {
                    return null;
                }
            }
            // The remote service receives the three name and SQL arrays as they are, together with
            // the request flag and language id.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters["GET_ACCESS_TEMPLATE"] = "T";
            parameters["LANG_ID"] = "DBLNG";
            parameters["DBTABLENAME"] = dbTableName;
            parameters["TEMPLATETABLENAME"] = templateTableName;
            parameters["TEMPLATESQLSTR"] = templateSqlStr;
            return CDataSetDataManager.GetDataSet("AccessTemplate.rem", parameters);
        }
           #endregion
        #endregion

        #region RPX模板
        /// <summary>
        /// RPX模板的数据导入
        /// </summary>
        public static void InputLocalRpx()
        {
        }

        /// <summary>
        /// RPX模板的数据导出
        /// </summary>
        public static void ExportLocalRpx()
        {
        }


        /// <summary>
        /// 从远端获取RPX模板
        /// </summary>
        /// <returns>是否更新成功</returns>
        public static bool ImportDefaultRpx()
        {
            // Asks the remote template service to refresh the RPX templates and files, and returns
            // its boolean result.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters["UPDATE_RPX_TEMPLATE"] = "T";
            parameters["UPDATE_RPX_FILES"] = "T";
            bool result = RemotingManagement.Data.CBooleanDataManager.UpdateBoolean("AccessTemplate.rem", false,
                                                      parameters);
            return result;
        }
        #endregion

        #region UserView模板
        /// <summary>
        /// UserView模板的数据导入
        /// </summary>
        public static void InputLocalUserView()
        {
        }

        /// <summary>
        /// UserView模板的数据导出
        /// </summary>
        public static void ExportLocalUserView()
        {
        }

        /// <summary>
        /// 从远端获取UserView模板
        /// </summary>
        /// <returns>是否更新成功</returns>
        public static bool ImportDefaultUserView()
        {
            // Asks the remote template service to refresh user views, and returns its boolean
            // result.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters["UPDATE_USER_VIEW"] = "T";
            bool result = RemotingManagement.Data.CBooleanDataManager.UpdateBoolean("AccessTemplate.rem", false,
                                                      parameters);
            return result;
        }
        #endregion

        #region UserRpt模板
        /// <summary>
        /// 用户报表导入
        /// </summary>
        public static void InputLocalUserRpt()
        {
        }

        /// <summary>
        /// 用户报表导出
        /// </summary>
        public static void ExportLocalUserRpt()
        {
        }

        /// <summary>
        /// 从远端获取用户RPT
        /// </summary>
        /// <returns>是否更新成功</returns>
        public static bool ImportDefaultUserRpt()
        {
            // Asks the remote template service to refresh user reports, and returns its boolean
            // result.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters["UPDATE_USER_RPT"] = "T";
            bool result = RemotingManagement.Data.CBooleanDataManager.UpdateBoolean("AccessTemplate.rem", false,
                                                      parameters);
            return result;
        }
        #endregion

        #region UserAlert模板
        /// <summary>
        /// 用户自定义预警设置导入
        /// </summary>
        public static void InputLocalUserAlert()
        {
        }

        /// <summary>
        /// 用户自定义预警导出
        /// </summary>
        public static void ExportLocalUserAlert()
        {
        }
        #endregion
    }
}
