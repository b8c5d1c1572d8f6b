/*
 * Converts product quantities between a main and a secondary unit by substituting values into
 * per-product formula text and evaluating the arithmetic. The DataRow overload of Calculator reads
 * the product's semicolon-separated FORMULA and UT1 from the local PRDT table and chooses from the
 * change mode which column to recompute. It then calls the string overload, which fills in
 * quantities and mark values, lets the user enter remaining variables in a dialog, optionally
 * loads and saves them remotely, and evaluates. CalcUTQty is a separate path using
 * DataTable.Compute and FormatValue1; Test runs a formula interactively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Priratec.Common.CommonVar;
using System.Data;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Has only static members and no fields, so calls share no state; each formula method creates
    /// and disposes its own variable dialog.
    /// </summary>
    public class UnitFormulaHelper
    {
        #region 计量转换公式测试方法
        /// <summary>
        /// Evaluates a formula for trial. The quantity and third placeholder texts become 1, every
        /// other run of characters outside digits, point, operators and parentheses becomes a
        /// variable the user fills in, and the result is only shown in a message box, not returned.
        /// utType 2 picks which quantity label the dialog displays.
        /// </summary>
        public static void Test(string formula, int utType)
        {
            // Characters that may appear in an evaluable expression; any other character is
            // treated as part of a variable name.
            string CalcText = "0123456789.+-*/()";
            using (CMUnitFormulaVariable frm = new CMUnitFormulaVariable())
            {
                frm.Formula = formula;
                if (utType == 2)
                    frm.Formula1 = Priratec.Global.ResourceHelper.ResourceManager["COMMON.BUTTON.UNIT_QTY"];
                else
                    frm.Formula1 = Priratec.Global.ResourceHelper.ResourceManager["COMMON.BUTTON.UNIT_QTY1"];

                // Each placeholder text is replaced by 1 so the trial can run without real
                // quantities.
                formula = formula.Replace(Priratec.Global.ResourceHelper.ResourceManager["COMMON.BUTTON.UNIT_QTY"], "1");
                formula = formula.Replace(Priratec.Global.ResourceHelper.ResourceManager["COMMON.BUTTON.UNIT_QTY1"], "1");
                formula = formula.Replace(Priratec.Global.ResourceHelper.ResourceManager["INV.TF_PACK.PRD_MARK"], "1");

                // Splits the remaining text into variable names: consecutive non-expression
                // characters build up in sb, and the run ends at the next expression character.
                // For "L*W+2", "L" ends at '*' and "W" at '+', giving two variables, each entered
                // once with value 0.
                bool isArgBegin = false;
                StringBuilder sb = new StringBuilder();
                foreach (char chr in formula)
                {
                    if (CalcText.IndexOf(chr) < 0)
                    {
                        sb.Append(chr.ToString());
                        isArgBegin = true;
                    }
                    else if (isArgBegin && !string.IsNullOrEmpty(sb.ToString()))
                    {
                        isArgBegin = false;
                        if (!frm.VarItem.ContainsKey(sb.ToString()))
                            frm.VarItem.Add(sb.ToString(), 0);
                        sb = new StringBuilder();
                    }
                }
                // A name that runs to the end of the formula has no following operator to close
                // it, so it is added here.
                if (isArgBegin && !string.IsNullOrEmpty(sb.ToString()) && !frm.VarItem.ContainsKey(sb.ToString()))
                    frm.VarItem.Add(sb.ToString(), 0);

                if (frm.VarItem.Count > 0)
                {
                    // Only an OK result substitutes the entered values, replacing each name
                    // everywhere in the formula with its decimal text.
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        foreach (KeyValuePair<string, decimal> var in frm.VarItem)
                        {
                            formula = formula.Replace(var.Key, var.Value.ToString());
                        }
                    }
                }

                decimal Calc2 = CommonHelper.Calculator(formula);
                CMessageBox.Show("计算结果是:" + Calc2.ToString());
            }
        }

        /// <summary>
        /// Computes one converted quantity from formula text. qty and qty1 replace the two quantity
        /// placeholders, pmark replaces the feature token, saveType decides whether variable values
        /// are read from and written back to the remote store, and utType only picks the label
        /// shown in the dialog. Returns 0 if the user cancels the variable dialog, and 1 after a
        /// message when the final expression cannot be evaluated.
        /// </summary>
        public static decimal Calculator(string formula, string qty, string qty1, string prdNo, string pmark, string batNo, string saveType, int utType)
        {
            string CalcText = "0123456789.+-*/()";
            using (CMUnitFormulaVariable frm = new CMUnitFormulaVariable())
            {
                frm.Formula = formula;
                // utType 1, 2 and 3 show the texts under the PRDT1 default-unit key and the two
                // quantity keys; any other value shows no label.
                switch (utType)
                {
                    case 1:
                        frm.Formula1 = Priratec.Global.ResourceHelper.ResourceManager["SYS.PRDT1.DFU_UT"];
                        break;
                    case 2:
                        frm.Formula1 = Priratec.Global.ResourceHelper.ResourceManager["COMMON.BUTTON.UNIT_QTY"];
                        break;
                    case 3:
                        frm.Formula1 = Priratec.Global.ResourceHelper.ResourceManager["COMMON.BUTTON.UNIT_QTY1"];
                        break;
                    default:
                        frm.Formula1 = "";
                        break;
                }

                formula = CommonHelper.ConvertString(formula);
                // An empty quantity becomes 1, so a formula that multiplies the quantity by 12
                // still evaluates to 12 when no quantity is given.
                formula = formula.Replace(Priratec.Global.ResourceHelper.ResourceManager["COMMON.BUTTON.UNIT_QTY"], (string.IsNullOrEmpty(qty)) ? "1" : qty);
                formula = formula.Replace(Priratec.Global.ResourceHelper.ResourceManager["COMMON.BUTTON.UNIT_QTY1"], (string.IsNullOrEmpty(qty1)) ? "1" : qty1);

                // The feature token is matched in simplified Chinese, traditional Chinese and
                // English spellings, and all three are replaced by the same value.
                if (formula.IndexOf("特征") >= 0 || formula.IndexOf("特徵") >= 0 || formula.IndexOf("Features") >= 0)
                {
                    // A mark written as dimensions such as "10x20" becomes "10*20" and evaluates
                    // to 200, which stands in for the token. If that evaluation throws, the mark
                    // text itself is inserted unchanged. An empty mark gives 1 on either path.
                    string PMark = pmark.Replace("x","*").Replace("X","*");
                    decimal pmikq = 1;
                    try
                    {                        
                        pmikq = CommonHelper.Calculator(PMark);
                        formula = formula.Replace("特征", (string.IsNullOrEmpty(PMark)) ? "1" : Convert.ToString(pmikq));
                        formula = formula.Replace("特徵", (string.IsNullOrEmpty(PMark)) ? "1" : Convert.ToString(pmikq));                        
                        formula = formula.Replace("Features", (string.IsNullOrEmpty(PMark)) ? "1" : Convert.ToString(pmikq));
                    }
                    catch
                    {
                        formula = formula.Replace("特征", (string.IsNullOrEmpty(pmark)) ? "1" : pmark);
                        formula = formula.Replace("特徵", (string.IsNullOrEmpty(pmark)) ? "1" : pmark);
                        formula = formula.Replace("Features", (string.IsNullOrEmpty(pmark)) ? "1" : pmark);
                    }
                }

                // In local connection mode the variable values go to a local server type instead
                // of the remoting endpoint; the same name is used for both the read and the write
                // below.
                string RemoteObject = "Prdt.rem";
                if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Local)
                    RemoteObject = "Priratec.LocalServer.POSSvc,LocalServer";

                Dictionary<string, object> PrimaryKey = new Dictionary<string, object>();
                Dictionary<string, decimal> Keys = new Dictionary<string, decimal>();
                // The key identifies the stored variable set. FORMU_PARA is always empty, PRD_NO
                // is the product, and PRD_MARK and BAT_NO are added only when saving is enabled.
                PrimaryKey.Add("FORMU_PARA", "");
                PrimaryKey.Add("PRD_NO", prdNo);
                // saveType "0" skips the remote lookup, so Keys stays empty and every variable
                // starts at 0. "2" keys by product and mark with an empty batch; any other value
                // also keys by batch.
                if (saveType != "0")
                {
                    if (saveType == "2")
                    {
                        PrimaryKey.Add("PRD_MARK", pmark);
                        PrimaryKey.Add("BAT_NO", "");
                    }
                    else
                    {
                        PrimaryKey.Add("PRD_MARK", pmark);
                        PrimaryKey.Add("BAT_NO", batNo);
                    }
                    // The returned values give the starting value of each variable whose name
                    // matches a key.
                    Keys = CObjectDataManager.GetObject(RemoteObject, PrimaryKey) as Dictionary<string, decimal>;
                }


                // Same variable scan as in Test, except that each new variable starts at the
                // stored value for its name when there is one, otherwise at 0.
                bool isArgBegin = false;
                StringBuilder sb = new StringBuilder();
                foreach (char chr in formula)
                {
                    if (CalcText.IndexOf(chr) < 0)
                    {
                        sb.Append(chr.ToString());
                        isArgBegin = true;
                    }
                    else if (isArgBegin && !string.IsNullOrEmpty(sb.ToString()))
                    {
                        isArgBegin = false;
                        if (!frm.VarItem.ContainsKey(sb.ToString()))
                            frm.VarItem.Add(sb.ToString(), Keys.ContainsKey(sb.ToString()) ? Keys[sb.ToString()] : 0);
                        sb = new StringBuilder();
                    }
                }
                if (isArgBegin && !string.IsNullOrEmpty(sb.ToString()) && !frm.VarItem.ContainsKey(sb.ToString()))
                    frm.VarItem.Add(sb.ToString(), Keys.ContainsKey(sb.ToString()) ? Keys[sb.ToString()] : 0);

                // When no variables remain, the dialog is skipped and the formula is evaluated
                // directly.
                if (frm.VarItem.Count > 0)
                {
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        foreach (KeyValuePair<string, decimal> var in frm.VarItem)
                        {
                            formula = formula.Replace(var.Key, var.Value.ToString());
                        }

                        // The confirmed values are written back under the same key, so the next
                        // call for this product, mark and batch starts with them.
                        if (saveType != "0")
                        {
                            //保存模式不为0时保存
                            CObjectDataManager.UpdateObject(RemoteObject, frm.VarItem, PrimaryKey);
                        }
                    }
                    else
                    {
                        // Cancelling gives 0 without evaluating or saving anything.
                        return 0;
                    }
                }
                // An expression that cannot be evaluated yields 1 after the user is told, instead
                // of an exception reaching the caller.
                try
                {
                    return CommonHelper.Calculator(formula);
                }
                catch {
                   
                    CMessageBox.Show("表达式错误");
                    return 1;
                }
               
            }
        }

        /// <summary>
        /// 计算出转换后计量单位的数量，超范围判断
        /// </summary>
        /// <param name="dataRow">所在行DataRow对象</param>
        /// <param name="prdtField">品号</param>
        /// <param name="pmarkField">货品特征</param>
        /// <param name="batchField">批号</param>
        /// <param name="qtyField">为数量字段名</param>
        /// <param name="qty1Field">为数量1字段名</param>
        /// <param name="mode">执行模式</param>
        public static void Calculator( DataRow dataRow, string prdtField, string pmarkField, string batchField, string qtyField, string qty1Field, UFChangeMode mode, string quoteType)
        {
            // Fields of a deleted DataRow cannot be read, so such rows are left untouched.
            if (dataRow.RowState == DataRowState.Deleted)
                return;
            string formuString = "";
            string ut1 = "";
            string qty = dataRow[qtyField].ToString();
            string qty1 = "";
            // The secondary quantity column is optional; without it qty1 stays empty and the
            // formula sees 1 in its place.
            if (dataRow.Table.Columns.Contains(qty1Field))
                qty1 = dataRow[qty1Field].ToString();
            string prdNo = dataRow[prdtField].ToString();
            string pMark = dataRow[pmarkField].ToString();
            string batNo = "";
            if (!string.IsNullOrEmpty(batchField))
                batNo = dataRow[batchField].ToString();
            // Looks up the product in the local PRDT table. Without a match, FORMULA and UT1 stay
            // empty and the check on ut1 below ends the method.
            DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { dataRow[prdtField].ToString() });
            if (drPrdt != null)
            {
                formuString = drPrdt["FORMULA"].ToString();
                ut1 = drPrdt["UT1"].ToString();
                // When the row's UNIT is "2" or "3" and the product has a value in PK2_QTY or
                // PK3_QTY, the entered quantity is multiplied by that factor before any formula
                // runs. For example, 3 with PK2_QTY 12 becomes 36.
                if (dataRow.Table.Columns.Contains("UNIT") && !string.IsNullOrEmpty(qty))
                {
                    if (dataRow["UNIT"].ToString() == "2" || dataRow["UNIT"].ToString() == "3")
                    {
                        if (!string.IsNullOrEmpty(drPrdt["PK" + dataRow["UNIT"].ToString() + "_QTY"].ToString()))
                        {
                            qty = Convert.ToString(Convert.ToDecimal(qty) * Convert.ToDecimal(drPrdt["PK" + dataRow["UNIT"].ToString() + "_QTY"]));
                        }
                    }
                }
            }

            // A product without UT1 gets no conversion at all.
            if (!string.IsNullOrEmpty(ut1))
            {
                // In the None, PRDT and PMARK modes this flag picks the direction: when true the
                // quantity column is derived from slot 6, otherwise the secondary column is
                // derived from slot 5.
                bool isPrdUT2 = CommonHelper.IsPrdtUT2(dataRow[prdtField].ToString(), quoteType);
                if (!string.IsNullOrEmpty(formuString))
                {
                    // FORMULA splits on ';' into up to seven slots: [0] formula kind, [1] save
                    // mode passed on as saveType, [2] rounding type for FormatValue, [3] and [4]
                    // digits for the quantity and secondary columns, [5] the formula normally
                    // written to the secondary column, and [6] the one written to the quantity
                    // column. Missing trailing slots stay empty.
                    string[] values = new string[7] { "", "", "", "", "", "", "" };
                    string[] temp = formuString.Split(';');
                    for (int i = 0; i < temp.Length; i++)
                        values[i] = temp[i];
                    //无转换公式
                    if (values[0] == "0")
                    {
                        // For kind "0" with this flag set, quantity becomes 1 in the None and PRDT
                        // modes when slot 5 is filled. The method then returns, so no mode
                        // computes anything else.
                        if (isPrdUT2)
                        {
                            if (!string.IsNullOrEmpty(values[5]))
                            {
                                if (mode == UFChangeMode.None || mode == UFChangeMode.PRDT)
                                {
                                    dataRow[qtyField] = 1.00m;
                                }
                            }
                            return;
                        }
                    }

                    
                    // Digits default to the system POI_QTY setting when a slot is empty or not an
                    // integer.
                    int ut1point = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
                    int ut2point = global::Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
                    try { ut1point = Convert.ToInt32(values[3]); }
                    catch { }
                    try { ut2point = Convert.ToInt32(values[4]); }
                    catch { }
                    decimal result = 0;

                    // Each mode names the field that changed, and only the dependent column is
                    // recomputed.
                    switch (mode)
                    {
                        case UFChangeMode.None:
                        case UFChangeMode.PRDT:
                            //0:无公式1:单位1X=单位2Y2:单位1X+Y=单位23:单位1X=单位2Y+(Z)4:单位1X+Y=单位2Z+(V)
                            //按品号时增加2，3的判断
                            if (values[0] == "0")
                            {
                                if (string.IsNullOrEmpty(values[5])) break;
                                result = Calculator(values[5], qty, qty1, prdNo, pMark, batNo, values[1], 1);
                                dataRow[qtyField] = FormatValue(values[2], ut1point, result);
                            }
                            else if (values[0] == "1")
                            {
                                // Save modes "0", "2" and "1" compute alike. The one difference is
                                // that "0" and "2" set quantity to 1 when slot 6 is empty, while
                                // "1" then leaves the row unchanged.
                                if (values[1] == "0" || values[1] == "2")
                                {
                                    if (isPrdUT2)
                                    {
                                        if (string.IsNullOrEmpty(values[6]))
                                        {
                                            dataRow[qtyField] = 1;
                                            break;
                                        }
                                        result = Calculator(values[6], qty, qty1, prdNo, pMark, batNo, values[1], 2);

                                        // Dividing by the same UNIT factor used on input turns the
                                        // result back into the row's unit, e.g. 36 with PK2_QTY 12
                                        // gives 3.
                                        if (dataRow.Table.Columns.Contains("UNIT"))
                                        {
                                            if (dataRow["UNIT"].ToString() == "2" || dataRow["UNIT"].ToString() == "3")
                                            {
                                                if (!string.IsNullOrEmpty(drPrdt["PK" + dataRow["UNIT"].ToString() + "_QTY"].ToString()))
                                                {
                                                    result = result / Convert.ToDecimal(drPrdt["PK" + dataRow["UNIT"].ToString() + "_QTY"]);
                                                }
                                            }
                                        }
                                        dataRow[qtyField] = FormatValue(values[2], ut1point, result);

                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(values[5])) break;
                                        result = Calculator(values[5], qty, qty1, prdNo, pMark, batNo, values[1], 3);
                                        dataRow[qty1Field] = FormatValue(values[2], ut2point, result);
                                    }
                                }
                                else if (values[1] == "1")//双支持
                                {
                                    if (isPrdUT2)
                                    {
                                        if (string.IsNullOrEmpty(values[6])) break;
                                        result = Calculator(values[6], qty, qty1, prdNo, pMark, batNo, values[1], 2);

                                        if (dataRow.Table.Columns.Contains("UNIT"))
                                        {
                                            if (dataRow["UNIT"].ToString() == "2" || dataRow["UNIT"].ToString() == "3")
                                            {
                                                if (!string.IsNullOrEmpty(drPrdt["PK" + dataRow["UNIT"].ToString() + "_QTY"].ToString()))
                                                {
                                                    result = result / Convert.ToDecimal(drPrdt["PK" + dataRow["UNIT"].ToString() + "_QTY"]);
                                                }
                                            }
                                        }
                                        dataRow[qtyField] = FormatValue(values[2], ut1point, result);
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(values[5])) break;
                                        result = Calculator(values[5], qty, qty1, prdNo, pMark, batNo, values[1], 3);
                                        dataRow[qty1Field] = FormatValue(values[2], ut2point, result);
                                    }
                                }
                            }
                            break;
                        // Only a slot 5 containing the feature token depends on the mark, so other
                        // formulas are left alone. The test looks at slot 5 even when slot 6 is
                        // what gets evaluated.
                        case UFChangeMode.PMARK:
                            //不带特征时不处理
                            if (string.IsNullOrEmpty(values[5]))
                            {
                                break;
                            }
                            if ((values[5].IndexOf("特征") < 0 && values[5].IndexOf("特徵") < 0) && values[5].IndexOf("Features") < 0)
                            {
                                break;
                            }

                            if (isPrdUT2)
                            {
                                if (string.IsNullOrEmpty(values[6])) break;
                                result = Calculator(values[6], qty, qty1, prdNo, pMark, batNo, values[1], 2);

                                if (dataRow.Table.Columns.Contains("UNIT"))
                                {
                                    if (dataRow["UNIT"].ToString() == "2" || dataRow["UNIT"].ToString() == "3")
                                    {
                                        if (!string.IsNullOrEmpty(drPrdt["PK" + dataRow["UNIT"].ToString() + "_QTY"].ToString()))
                                        {
                                            result = result / Convert.ToDecimal(drPrdt["PK" + dataRow["UNIT"].ToString() + "_QTY"]);
                                        }
                                    }
                                }
                                dataRow[qtyField] = FormatValue(values[2], ut1point, result);
                            }
                            else
                            {
                                result = Calculator(values[5], qty, qty1, prdNo, pMark, batNo, values[1], 3);
                                dataRow[qty1Field] = FormatValue(values[2], ut2point, result);
                            }
                            break;
                        // Recomputes only for kind "1" with save mode "1", the mode whose stored
                        // variables are keyed by batch, and only when the product's CHK_BAT is
                        // "T".
                        case UFChangeMode.BAT:
                            //批号带入时
                            if (string.IsNullOrEmpty(values[5]))
                            {
                                break;
                            }
                            if (values[0] == "1" && values[1] == "1")
                            {
                                if (drPrdt["CHK_BAT"].ToString() != "T")
                                {
                                    break;
                                }
                                else
                                {
                                    result = Calculator(values[5], qty, qty1, prdNo, pMark, batNo, values[1], 3);
                                    dataRow[qty1Field] = FormatValue(values[2], ut2point, result);
                                }
                            }
                            break;
                        // A changed quantity recomputes the secondary column from slot 5, for kind
                        // "1" only.
                        case UFChangeMode.QTY:
                            if (values[0] != "1")
                            {
                                break;
                            }
                            if (string.IsNullOrEmpty(values[5]))
                            {
                                break;
                            }

                            result = Calculator(values[5], qty, qty1, prdNo, pMark, batNo, values[1], 3);
                            dataRow[qty1Field] = FormatValue(values[2], ut2point, result);
                            break;
                        // A changed secondary quantity recomputes the quantity column from slot 6,
                        // with the UNIT factor divided out as above.
                        case UFChangeMode.QTY1:
                            if (values[0] == "1" && !string.IsNullOrEmpty(values[6]))
                            {
                                result = Calculator(values[6], qty, qty1, prdNo, pMark, batNo, values[1], 2);

                                if (dataRow.Table.Columns.Contains("UNIT"))
                                {
                                    if (dataRow["UNIT"].ToString() == "2" || dataRow["UNIT"].ToString() == "3")
                                    {
                                        if (!string.IsNullOrEmpty(drPrdt["PK" + dataRow["UNIT"].ToString() + "_QTY"].ToString()))
                                        {
                                            result = result / Convert.ToDecimal(drPrdt["PK" + dataRow["UNIT"].ToString() + "_QTY"]);
                                        }
                                    }
                                }
                                dataRow[qtyField] = FormatValue(values[2], ut1point, result);
                            }
                            break;

                    }
                }
            }
        }

        /// <summary>
        /// Type "0" rounds to ut1point digits through fixed-point formatting. Type "2" floors and
        /// any other type ceils, both after first rounding to one extra digit. With 2 digits,
        /// 1.2345 gives 1.23 for "0". It becomes 1.235 → 1.23 for "2" and 1.235 → 1.24 for others.
        /// </summary>
        private static decimal FormatValue(string type, int ut1point, decimal value)
        {
            if (type == "0")
            {
                return Convert.ToDecimal(string.Format("{0:F" + ut1point.ToString() + "}", value));
            }
            else
            {
                decimal temp2 = Convert.ToDecimal(string.Format("{0:F" + Convert.ToString(ut1point + 1) + "}", value));

                // ut1m ends up as 10 to the power ut1point for positive digits and 1 otherwise.
                // The loop starts from 10, so with 1 digit it does not run.
                int ut1m = 10;
                if (ut1point <= 0)
                    ut1m = 1;
                for (int i = 1; i < ut1point; i++)
                {
                    ut1m = ut1m * 10;
                }
                if (type == "2")
                {
                    temp2 = Math.Floor(temp2 * ut1m) / ut1m;
                }
                else
                {
                    temp2 = Math.Ceiling(temp2 * ut1m) / ut1m;
                }
                return temp2;
            }
        }
        #endregion
        #region 单据计量转换
        /// <summary>
        /// 返回:计量转换后数量
        /// </summary>
        /// <param name="_row">行数据</param>
        /// <param name="stype">要取得的数量:1表示副单位数量,2表示主单位数量</param>
        /// <param name="prd_no">品号</param>
        /// <param name="pQty">数量:输入框数量</param>
        /// <returns></returns>
        public static string CalcUTQty(DataRow _row, string stype, string prd_no, string pQty)
        {
            
            // Returns "0" when the product is not found or has no formula, when the chosen slot is
            // empty, when stype is neither "1" nor "2", or when evaluation throws.
            string Formula = "";
            //Unit本身就是主单位，否则会按Unit的倍数领 2011/10/28
            string pUT1 = "";
            DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { prd_no });
            if (drPrdt != null)
            {
                Formula = drPrdt["FORMULA"].ToString();
                pUT1 = drPrdt["UT1"].ToString();
                // Applies the same PK2_QTY or PK3_QTY multiplication as the DataRow Calculator,
                // but only on the way in.
                if (_row.Table.Columns.Contains("UNIT") && !string.IsNullOrEmpty(pQty))
                {
                    if (_row["UNIT"].ToString() == "2" || _row["UNIT"].ToString() == "3")
                    {
                        if (!string.IsNullOrEmpty(drPrdt["PK" + _row["UNIT"].ToString() + "_QTY"].ToString()))
                        {
                            pQty = Convert.ToString(Convert.ToDecimal(pQty) * Convert.ToDecimal(drPrdt["PK" + _row["UNIT"].ToString() + "_QTY"]));
                        }
                    }
                }
            }

            string value1 = "", value2 = "";
            string Retrurn = "0";

            string UT2_FORMULA = "";
            string type = "";

            int ut1point = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
            int ut2point = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;

            // The six main and sub quantity placeholder spellings, in simplified Chinese,
            // traditional Chinese and English, all become the single marker @M. Whichever one a
            // formula uses is fed pQty.
            if (Formula.Trim() != "")
            {
                if (Formula.IndexOf("主单位数量") >= 0)
                    Formula = Formula.Replace("主单位数量", "@M");

                if (Formula.IndexOf("副单位数量") >= 0)
                    Formula = Formula.Replace("副单位数量", "@M");

                if (Formula.IndexOf("主單位數量") >= 0)
                    Formula = Formula.Replace("主單位數量", "@M");

                if (Formula.IndexOf("副單位數量") >= 0)
                    Formula = Formula.Replace("副單位數量", "@M");

                if (Formula.IndexOf("Qty of main unit") >= 0)
                    Formula = Formula.Replace("Qty of main unit", "@M");

                if (Formula.IndexOf("Sub unit Qty.") >= 0)
                    Formula = Formula.Replace("Sub unit Qty.", "@M");
            }


            // Same slot layout as in Calculator. With six or fewer slots, slot 6 stays empty. With
            // five or fewer, both formulas and the rounding type stay empty and the digits keep
            // their defaults.
            string[] values = Formula.Split(';');
            if (values.Length > 5)
            {
                value1 = values[5];
                if (values.Length > 6)
                {
                    value2 = values[6];
                }
                type = values[2];
                try { ut1point = Convert.ToInt32(values[3]); }
                catch { }
                try { ut2point = Convert.ToInt32(values[4]); }
                catch { }
            }

            //精度值

            // 判断要计算那个公式
            string value = "";
            decimal point = 0;
            // stype "1" evaluates slot 5 with the secondary digits; "2" evaluates slot 6 with the
            // quantity digits.
            if (stype == "1")
            {
                value = value1;
                point = ut2point;
            }
            else if (stype == "2")
            {
                value = value2;
                point = ut1point;
            }
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    DataTable table = new DataTable();
                    // The N format can insert group separators, e.g. 1234.5 with 2 digits as
                    // "1,234.50". Commas are therefore stripped after substitution so Compute sees
                    // 1234.50.
                    string pValue =
                    string.Format("{0:N" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + "}", CommonHelper.Convert2Decimal(pQty));

                    // DataTable.Compute evaluates the arithmetic expression; the empty filter
                    // applies it without reference to any rows.
                    string value3 = Convert.ToString(table.Compute(value.Replace("@M", pValue).Replace(",", ""), ""));
                    if (value3.Trim() != "")
                    {
                        Retrurn = FormatValue1(type, CommonHelper.Convert2Int(point), decimal.Parse(value3));
                    }
                }
                catch (System.Exception ex)
                {
                }
            }
            return Retrurn;
        }

        /// <summary>
        /// Same rounding rules as FormatValue, but it returns text padded to ut1point digits and
        /// does the floor or ceiling in double. For example, type "2", 2 digits and 1.2 gives
        /// "1.20".
        /// </summary>
        public static string FormatValue1(string type, int ut1point, decimal pvalue)
        {
            if (type == "0")
            {
                return string.Format("{0:F" + ut1point.ToString() + "}", pvalue);
            }
            else
            {
                double value = Convert.ToDouble(string.Format("{0:F" + Convert.ToString(ut1point + 1) + "}", pvalue));
                int ut1m = 10;
                if (ut1point <= 0)
                    ut1m = 1;
                else
                {
                    for (int i = 1; i < ut1point; i++)
                    {
                        ut1m = ut1m * 10;
                    }
                }
                if (type == "2")
                {
                    value = Math.Floor(value * ut1m) / ut1m;
                }
                else
                {
                    value = Math.Ceiling(value * ut1m) / ut1m;
                }
                // The final fixed-point format restores trailing zeros that the floor or ceiling
                // step dropped.
                return string.Format("{0:F" + ut1point.ToString() + "}", value);
            }
        }


        #endregion
    }
}
