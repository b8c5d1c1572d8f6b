/*
 * Helpers on the static CommonHelper class for a WinForms front end. They cover remote lookups
 * through the data managers (a safety-stock prompt, a minimum price), checking invoice numbers on
 * TF_EXP bill rows and adding matching rows to an INV_NO table, numeric conversions that fall back
 * to zero, blank-input checks that show a message, and spelling an amount as Chinese uppercase
 * money text. They also prepare grids so that product, mark and batch columns get read-only
 * "__NAME" companion columns. Company settings read from CompHelper.Information decide both the
 * invoice rules and which name columns are added. SaveInvNoByBodyRow hands invoices that already
 * exist to InvNoCheckExists. CreateNameFieldsForGrid attaches the static grid handlers, and
 * grid_AfterRefresh then attaches the column and menu handlers on each refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;

using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using System.Xml.Linq;
using System.Data.SqlClient;

using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        /// <summary>
        /// Puts the detail table, the localized prompt and the warehouse column name into a
        /// dictionary under the keys CHECK_PRDT1, SHOW_MSG and WHFIELDNAME. It returns whatever
        /// string CCustomDataManager.LoadString gives back for the Prdt.rem handler, and checks
        /// nothing locally.
        /// </summary>
        public static string ChkQtyMin(DataTable dtBody, string whFieldName)
        {
            //显示温馨提示忽略低于安全库存的是否选Y框
            string showMsg = ResourceCenter.ResourceManager["SYS.PRDTASST.SHOW_MSG"];
            Dictionary<String, Object> dic = new Dictionary<string, object>();
            dic.Add("CHECK_PRDT1", dtBody);
            dic.Add("SHOW_MSG", showMsg);
            dic.Add("WHFIELDNAME", whFieldName);
            return CCustomDataManager.LoadString("Prdt.rem", dic);
        }
        /// <summary>
        /// 取最低单价
        /// </summary>
        /// <param name="bil_type"></param>
        /// <param name="cus_no"></param>
        /// <param name="cur_id"></param>
        /// <param name="prd_no"></param>
        /// <param name="prd_mark"></param>
        /// <returns></returns>
        public static decimal GetMinPrice(string bil_type, string cus_no, string cur_id, string prd_no, string prd_mark, DateTime priceDate)
        {
            decimal min_price = 0.0m;
            Dictionary<String, Object> dic = new Dictionary<String, Object>();
            // The "T" flag selects the minimum-price query on the BizData.rem handler. The 0 set
            // above is always replaced by the value GetDecimal returns.
            dic["GET_MIN_PRICE"] = "T";
            dic["BIL_TYPE"] = bil_type; dic["CUS_NO"] = cus_no; dic["CUR_ID"] = cur_id; dic["PRD_NO"] = prd_no;
            dic["PRD_MARK"] = prd_mark; dic["PRICE_DATE"] = priceDate;
            min_price = CDecimalDataManager.GetDecimal("BizData.rem", dic);
            return min_price;
        }
        /// <summary>
        /// 销项发票号码数据保存 采购、销售Body
        /// </summary>
        /// <param name="DataSource"></param>
        /// <param name="_epNo">单号</param>
        /// <param name="_bilDD">单据日期</param>
        /// <param name="isGetNo">插入发票号码时是否更新明细表中号码</param>
        /// <returns></returns>
        public static bool SaveInvNoByBodyRow(DataSet DataSource, string itm, string _epNo, DateTime _bilDD, bool isGetNo)
        {
            bool result = true;
            // The leading comma puts every match at index 1 or later, so the IndexOf > 0 tests
            // below mean "found". EP_ID "ER" gives 1 and "E1" gives 4, while an empty EP_ID gives
            // 0 and counts as not found.
            string inputInvIDs = ",ER,E1";
            string outputInvIDs = ",EP,E2";
            // Only the first TF_EXP row with this ITM is used. If there is none, the method
            // returns true without changing anything.
            DataRow[] drx = DataSource.Tables["TF_EXP"].Select("ITM='" + itm + "'");
            if (drx.Length <= 0) { return result; }
            DataRow _curRow = drx[0];
            string _bilID = _curRow["EP_ID"].ToString();

            //进/出发票
            bool isInput = inputInvIDs.IndexOf(_bilID) > 0;
            //机构
            bool orgIsNoTax = false;
            bool isGroup = IsOpenGroupId();
            //源机构号
            string sourceOrgNo = _curRow.RowState == DataRowState.Added ? _curRow["DEP"].ToString() : _curRow["DEP", DataRowVersion.Original].ToString();
            string _invNo = _curRow["INV_NO"].ToString();  //发票号码
            // A row without an invoice number has nothing to check, so true is returned.
            if (string.IsNullOrEmpty(_invNo)) { return result; }

            //发票号码重复性检查
            Dictionary<String, Object> dic = new Dictionary<string, object>();
            // The same dictionary is also passed to the remote Load further down when the INV_NO
            // table has to be fetched.
            dic["INV_NO"] = _invNo;
            dic["DEP_NEW"] = _curRow["DEP"].ToString();
            dic["DEP_OLD"] = sourceOrgNo;
            dic["BIL_ID"] = _bilID;
            dic["BIL_NO"] = _epNo;
            dic["ISGROUP"] = isGroup;
            if (_curRow.RowState != DataRowState.Deleted)
            {
                // Only the answers "1" and "D" block the number here. Any other answer lets
                // processing go on.
                string result2 = CStringDataManager.GetString("DrpTaxAa.rem", dic);
                if (result2 == "1")
                {
                    bool isT, isH;
                    CompanyInfo ci = Priratec.Global.CompHelper.Information.CompanyInfo;
                    // Two settings are read from CHK_INV_NO. isT needs at least two characters
                    // ending in "T", and isH needs a leading "T". For example, "TT" sets both
                    // flags, while "T" sets only isH because its length of 1 fails the isT test.
                    isT = (ci.CHK_INV_NO.Length > 1 && ci.CHK_INV_NO.EndsWith("T"));
                    ci = Priratec.Global.CompHelper.Information.CompanyInfo;
                    isH = (ci.CHK_INV_NO.Length > 0 && ci.CHK_INV_NO.StartsWith("T"));
                    // When the setting matches the bill direction (isT for input bills, isH for
                    // output bills), the user may keep the repeated number by answering Yes. In
                    // every other case the number is rejected outright.
                    if ((isT && inputInvIDs.IndexOf(_bilID) > 0) || (isH && outputInvIDs.IndexOf(_bilID) > 0))
                    {
                        DialogResult dr = CMessageBox.Show(_curRow["INV_NO"].ToString() + ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_REDONE"], "Alert", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                        {
                            // The rejected number is cleared and EndEdit commits the cleared
                            // value, so the caller gets false and the row no longer holds that
                            // number.
                            _curRow["INV_NO"] = DBNull.Value;
                            _curRow.EndEdit();
                            return false;
                        }

                    }
                    else
                    {
                        CMessageBox.Show(_curRow["INV_NO"].ToString() + ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_EXISTS"]);
                        _curRow["INV_NO"] = DBNull.Value;
                        _curRow.EndEdit();
                        return false;
                    }
                }
                // The "D" answer has its own message but is handled like the hard rejection above.
                if (result2 == "D")
                {
                    CMessageBox.Show(_curRow["INV_NO"].ToString() + ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_EXISTS1"]);
                    _curRow["INV_NO"] = DBNull.Value;
                    _curRow.EndEdit();
                    return false;

                }
            }


            //物理机构是否是不需要增加税额
            CompanyInfo c = CompHelper.Information.CompanyInfo;

            // orgIsNoTax later decides TAX_ID1 and whether UNI_NO/CMP_ADR or NSR_CODE/RUN_ADR are
            // written into the invoice.
            orgIsNoTax = c.UP_KND == "2";


            if (!DataSource.Tables.Contains("INV_NO"))//表中没有这个表时
            {
                // The INV_NO table is loaded once per DataSet. Later calls find it already merged
                // and skip this call.
                PriratecDataSet sds = CRemotingDataManager.Load("DrpTaxAa.rem", dic);
                if (sds.Tables.Contains("INV_NO"))
                {
                    // AddWithKey brings the primary key along when Merge creates the table.
                    // preserveChanges false means incoming values overwrite local ones when rows
                    // match.
                    DataSource.Merge(sds.Tables["INV_NO"], false, MissingSchemaAction.AddWithKey);
                }
            }


            DataRow invRow = null;
            // If the server returned no INV_NO table either, no invoice row is made and result
            // stays true.
            if (DataSource.Tables.Contains("INV_NO"))
            {
                // Single quotes are doubled so the filter still parses. For example, O'1 becomes
                // the literal 'O''1'.
                DataRow[] drs = DataSource.Tables["INV_NO"].Select("INV_NO='" + _invNo.Replace("'", "''") + "' ");
                if (drs.Length > 0)
                {
                    invRow = drs[0];
                    // A number that is already marked with TAX_ID2 "D" cannot be opened again. The
                    // number is cleared and false is returned.
                    if (invRow["TAX_ID2"].ToString() == "D")
                    {
                        CMessageBox.Show("不能新开已作废的发票！");
                        _curRow["INV_NO"] = DBNull.Value;
                        _curRow.EndEdit();
                        return false;
                    }
                }

                //开新发票
                if (invRow == null)
                {
                    // No existing invoice row was found, so a new one is built from the bill row.
                    // It is added to the table only after all its fields are set.
                    invRow = DataSource.Tables["INV_NO"].NewRow();
                    invRow["INV_NO"] = _invNo;
                    invRow["BIL_ID"] = _bilID;
                    invRow["BIL_NO"] = _epNo;
                    // Input bills get INV_ID "31" and all other bills get "21".
                    invRow["INV_ID"] = isInput ? "31" : "21";
                    invRow["INV_DD"] = _bilDD;
                    DateTime _dd = _bilDD;
                    string year = "";
                    // With TIM_TAX "1", a bill dated in an odd month counts toward the next month.
                    // For example, 2024-03-15 becomes 2024-04, and December rolls into January of
                    // the next year.
                    if (CompHelper.Information.CompanyInfo.TIM_TAX == "1" && _dd.Month % 2 > 0)
                    {
                        _dd = _dd.AddMonths(1);
                    }
                    // INV_YM is year*100+month. With MNY_ID "1", 1911 is subtracted from the year
                    // first. For example, 2024-04 gives 11304 instead of 202404.
                    if (CompHelper.Information.CompanyInfo.MNY_ID == "1")
                    {
                        year = Convert.ToString((_dd.Year - 1911) * 100 + _dd.Month);
                    }
                    else
                    {
                        year = Convert.ToString(_dd.Year * 100 + _dd.Month);
                    }
                    invRow["INV_YM"] = year;  //用最终对应日期
                    invRow["CUS_NO"] = _curRow["CUS_NO"].ToString();
                    invRow["DEP"] = _curRow["DEP"].ToString();

                    //金额
                    if (_curRow.Table.Columns.Contains("AMTN"))
                    {
                        invRow["AMT"] = Convert2Decimal(_curRow["AMTN"]);
                    }
                    else if (_curRow.Table.Columns.Contains("AMTN_NET"))
                    {
                        invRow["AMT"] = Convert2Decimal(_curRow["AMTN_NET"]);
                    }
                    invRow["TAX"] = 0;
                    // When orgIsNoTax is false, TAX_ID1 is always "1". When it is true, a bill
                    // TAX_ID of "1" maps to "2" and every other value maps to "1".
                    invRow["TAX_ID1"] = (!orgIsNoTax) ? "1" : (_curRow["TAX_ID"].ToString() == "1" ? "2" : "1");
                    invRow["TAX_ID2"] = "1"; //发票状态
                    invRow["INV_NR"] = "";  //备注
                    invRow["INV_TT"] = "1"; //订单抬头
                    //往来单位开立抬头
                    if (!string.IsNullOrEmpty(invRow["CUS_NO"].ToString()))
                    {

                        Dictionary<String, Object> cmds = new Dictionary<string, object>();
                        // The query takes FP_NAME, or NAME when FP_NAME is blank, and ADR1, or
                        // ADR2 when ADR1 is blank. It also joins BANK to get the bank name, and
                        // the customer number is quote-escaped.
                        string cardSql = @"SELECT CUS_NO
                                        ,NSR_CODE,UNI_NO 
                                       ,(CASE WHEN ISNULL(CUST.FP_NAME,'') = '' THEN CUST.NAME ELSE CUST.FP_NAME END ) AS DW_NAME
                                        ,(CASE WHEN ISNULL(CONVERT(VARCHAR(500),CUST.ADR1),'') = '' THEN CUST.ADR2 ELSE CUST.ADR1 END ) AS ZC_ADR
                                        ,CUST.TEL1 AS ZC_TEL,CUST.ID_CODE,BANK.NAME AS KH_BANK
                                         FROM CUST  LEFT JOIN BANK ON CUST.BANK_NO = BANK.BNK_NO 
                                        WHERE CUS_NO = '" + invRow["CUS_NO"].ToString().Replace("'", "''") + "'";
                        cmds.Add("CARD_SQL", cardSql);
                        PriratecDataSet sdsCust = CDataSetDataManager.GetDataSet("CUST.REM", cmds);
                        // Only the first returned row is used. If nothing is found, the
                        // customer-side fields stay unset.
                        if (sdsCust != null && sdsCust.Tables.Count > 0 && sdsCust.Tables[0].Rows.Count > 0)
                        {
                            DataRow drCust = sdsCust.Tables[0].Rows[0];
                            // For input bills the customer's details fill the BUY side. For output
                            // bills they fill the PAY/SAL side.
                            if (isInput)
                            {
                                invRow["TITLE_BUY"] = drCust["DW_NAME"].ToString();
                                invRow["UNI_NO_BUY"] = orgIsNoTax ? drCust["UNI_NO"].ToString() : drCust["NSR_CODE"].ToString();
                                invRow["BUY_ADR"] = drCust["ZC_ADR"].ToString();
                                invRow["BUY_TEL"] = drCust["ZC_TEL"].ToString();
                                invRow["BUY_KH_BANK"] = drCust["KH_BANK"].ToString();
                                invRow["BUY_ID_CODE"] = drCust["ID_CODE"].ToString();

                            }
                            else
                            {
                                invRow["TITLE_PAY"] = drCust["DW_NAME"].ToString();
                                invRow["UNI_NO_PAY"] = orgIsNoTax ? drCust["UNI_NO"].ToString() : drCust["NSR_CODE"].ToString();
                                invRow["SAL_ADR"] = drCust["ZC_ADR"].ToString();
                                invRow["SAL_TEL"] = drCust["ZC_TEL"].ToString();
                                invRow["SAL_KH_BANK"] = drCust["KH_BANK"].ToString();
                                invRow["SAL_ID_CODE"] = drCust["ID_CODE"].ToString();
                            }
                        }
                    }
                    // The company's own details go on the side opposite the customer. This runs
                    // even when the customer lookup returned nothing, so the company side is
                    // always filled.
                    if (isInput)
                    {
                        invRow["UNI_NO_PAY"] = orgIsNoTax ? CompHelper.Information.CompanyInfo.UNI_NO : CompHelper.Information.CompanyInfo.NSR_CODE;
                        invRow["TITLE_PAY"] = CompHelper.Information.CompanyInfo.NAME;
                        invRow["SAL_ADR"] = orgIsNoTax ? CompHelper.Information.CompanyInfo.CMP_ADR : CompHelper.Information.CompanyInfo.RUN_ADR;
                        invRow["SAL_TEL"] = CompHelper.Information.CompanyInfo.TEL1;
                        invRow["SAL_KH_BANK"] = CompHelper.Information.CompanyInfo.KH_BANK;
                        invRow["SAL_ID_CODE"] = CompHelper.Information.CompanyInfo.ID_CODE;
                    }
                    else
                    {
                        invRow["UNI_NO_BUY"] = orgIsNoTax ? CompHelper.Information.CompanyInfo.UNI_NO : CompHelper.Information.CompanyInfo.NSR_CODE;
                        invRow["TITLE_BUY"] = CompHelper.Information.CompanyInfo.NAME;
                        invRow["BUY_ADR"] = orgIsNoTax ? CompHelper.Information.CompanyInfo.CMP_ADR : CompHelper.Information.CompanyInfo.RUN_ADR;
                        invRow["BUY_TEL"] = CompHelper.Information.CompanyInfo.TEL1;
                        invRow["BUY_KH_BANK"] = CompHelper.Information.CompanyInfo.KH_BANK;
                        invRow["BUY_ID_CODE"] = CompHelper.Information.CompanyInfo.ID_CODE;
                    }
                    DataSource.Tables["INV_NO"].Rows.Add(invRow);
                }
                else  //进销项 非新开发票状况
                {
                    // The invoice row already exists and is not void, so the bill row is checked
                    // against the other rows that use the number.
                    result = InvNoCheckExists(_curRow, DataSource, _invNo, isGetNo);
                }



            }
            return result;
        }

        /// <summary>
        /// Checks whether an invoice number that already exists may be used on this bill row. It
        /// returns true when the number is empty or the DataSet has no INV_NO table. Each failed
        /// test clears INV_NO on the row and shows a message. Both tests always run, so a row can
        /// get two messages, and false stays false.
        /// </summary>
        public static bool InvNoCheckExists(DataRow _curRow, DataSet DataSource, string _invNo, bool isGetNo)
        {
            bool result = true;
            //发票号码，当且仅当 往来单位， 金额， 机构相同是才能更改为新的号码
            if (!string.IsNullOrEmpty(_invNo) && DataSource.Tables.Contains("INV_NO"))
            {
                if (isGetNo)
                {
                    // This filter flags any TF_EXP row with the same number but a different
                    // CUS_NO, or the same CUS_NO with a different TAX_ID. For example, rows for
                    // customers A and B sharing one number fail, and so do two A rows with TAX_ID
                    // "1" and "2".
                    DataRow[] drs = DataSource.Tables["TF_EXP"].Select(string.Format("INV_NO='{0}' AND (CUS_NO <> '{1}' OR (CUS_NO = '{1}' AND TAX_ID <> '{2}' ) )", _invNo.Replace("'", "''"), _curRow["CUS_NO"].ToString(), _curRow["TAX_ID"].ToString()));
                    if (drs.Length > 0)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["INV.INV_NO.TS2"]);//同一张发票号码只能使用一个发票号码，设置的发票号码被其他单据使用。
                        _curRow["INV_NO"] = DBNull.Value;
                        _curRow.EndEdit();
                        result = false;
                    }
                    // The void test runs even after a failure above. A void number is refused
                    // whatever the other rows contain.
                    drs = DataSource.Tables["INV_NO"].Select(string.Format("INV_NO='{0}'", _invNo.Replace("'", "''")));
                    if (drs.Length > 0 && drs[0]["TAX_ID2"].ToString() == "D")
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.INV_NO_EXISTS1"]);
                        _curRow["INV_NO"] = DBNull.Value;
                        _curRow.EndEdit();
                        result = false;
                    }

                }
                else
                {
                    // The current row is in TF_EXP too, so one match is the row itself. Only a
                    // second row with the same number counts as a conflict.
                    DataRow[] drs = DataSource.Tables["TF_EXP"].Select(string.Format("INV_NO='{0}'", _invNo.Replace("'", "''")));
                    if (drs.Length > 1)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["INV.INV_NO.TS2"]);//同一张发票号码只能使用一个发票号码，设置的发票号码被其他单据使用。
                        _curRow["INV_NO"] = DBNull.Value;
                        _curRow.EndEdit();
                        result = false;
                    }
                    drs = DataSource.Tables["INV_NO"].Select(string.Format("INV_NO='{0}'", _invNo.Replace("'", "''")));
                    if (drs.Length > 0 && drs[0]["TAX_ID2"].ToString() == "D")
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.INV_NO_EXISTS1"]);
                        _curRow["INV_NO"] = DBNull.Value;
                        _curRow.EndEdit();
                        result = false;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Converts through the string form, so null and DBNull become "" and give 0.0, as does any
        /// text double.TryParse rejects. Parsing follows the current culture.
        /// </summary>
        public static double Convert2Double(object obj)
        {
            double _result = 0.0;
            if (!double.TryParse(Convert.ToString(obj), out _result))
            {
                _result = 0.0;
            }
            return _result;
        }
        /// <summary>
        /// 控件为空检查
        /// </summary>
        /// <param name="text"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool IsNull_ByText(CTextBox text, string msg)
        {
            // A blank or whitespace-only box counts as empty. The box is cleared and focused
            // before the message, so the cursor is waiting there once the message is closed. text
            // must not be null.
            if (text.Text.Trim().Length == 0)
            {
                text.Clear();
                text.Focus();
                CMessageBox.Show(msg, "提示");
                return true;
            }
            return false;
        }
        /// <summary>
        /// 字符串为空检查
        /// </summary>
        /// <param name="text"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool IsNull_ByString(string text, string msg)
        {
            // Returns true for an empty or whitespace-only string after showing the message. A
            // null string throws on Trim.
            if (text.Trim().Length == 0)
            {
                CMessageBox.Show(msg, "提示");
                return true;
            }
            return false;
        }
        /// <summary>
        /// With isBat true the message is suppressed, but a blank string is still reported as true.
        /// This lets batch callers check without a dialog.
        /// </summary>
        public static bool IsNull_ByString(bool isBat, string text, string msg)
        {
            if (text.Trim().Length == 0)
            {
                if (!isBat)
                    CMessageBox.Show(msg, "提示");
                return true;
            }
            return false;
        }
        /// <summary>
        /// null, DBNull and text that won't parse all give 0. The value is parsed with the current
        /// culture and is not rounded.
        /// </summary>
        public static decimal Convert2Decimal(object obj)
        {
            decimal _result = 0.0m;
            if (!decimal.TryParse(Convert.ToString(obj), out _result))
            {
                _result = 0.0m;
            }
            return _result;
        }
        #region 数字金额转换中文大写金额
        /// <summary>
        /// 将数字金额转换为中文大写金额
        /// </summary>
        /// <param name="LowerMoney">数字金额</param>
        /// <returns>中文大写金额</returns>
        public static string MoneyToUpper(string LowerMoney)
        {
            // A "-" sign is removed first and "负" is put back in front at the end. An empty or
            // whitespace-only string throws on Substring, and text double.Parse rejects throws as
            // well.
            string functionReturnValue = null;
            bool IsNegative = false; // 是否是负数
            if (LowerMoney.Trim().Substring(0, 1) == "-")
            {
                // 是负数则先转为正数
                LowerMoney = LowerMoney.Trim().Remove(0, 1);
                IsNegative = true;
            }
            string strLower = null;
            string strUpart = null;
            string strUpper = null;
            int iTemp = 0;
            // 保留两位小数 123.489→123.49　　123.4→123.4
            LowerMoney = Math.Round(double.Parse(LowerMoney), 2).ToString();
            if (LowerMoney.IndexOf(".") > 0)
            {
                if (LowerMoney.IndexOf(".") == LowerMoney.Length - 2)
                {
                    LowerMoney = LowerMoney + "0";
                }
            }
            else
            {
                LowerMoney = LowerMoney + ".00";
            }
            strLower = LowerMoney;
            iTemp = 1;
            strUpper = "";
            // The string is read from its right end. Position 1 is fen, 2 is jiao, 3 is the
            // decimal point (which yields 元), 4 is the units digit with no unit, and 5 onward
            // carries the 拾/佰/仟/万/亿 units. Digits past position 16 get no unit.
            while (iTemp <= strLower.Length)
            {
                switch (strLower.Substring(strLower.Length - iTemp, 1))
                {
                    case ".":
                        strUpart = "元";
                        break;
                    case "0":
                        strUpart = "零";
                        break;
                    case "1":
                        strUpart = "壹";
                        break;
                    case "2":
                        strUpart = "贰";
                        break;
                    case "3":
                        strUpart = "叁";
                        break;
                    case "4":
                        strUpart = "肆";
                        break;
                    case "5":
                        strUpart = "伍";
                        break;
                    case "6":
                        strUpart = "陆";
                        break;
                    case "7":
                        strUpart = "柒";
                        break;
                    case "8":
                        strUpart = "捌";
                        break;
                    case "9":
                        strUpart = "玖";
                        break;
                }

                switch (iTemp)
                {
                    case 1:
                        strUpart = strUpart + "分";
                        break;
                    case 2:
                        strUpart = strUpart + "角";
                        break;
                    case 3:
                        strUpart = strUpart + "";
                        break;
                    case 4:
                        strUpart = strUpart + "";
                        break;
                    case 5:
                        strUpart = strUpart + "拾";
                        break;
                    case 6:
                        strUpart = strUpart + "佰";
                        break;
                    case 7:
                        strUpart = strUpart + "仟";
                        break;
                    case 8:
                        strUpart = strUpart + "万";
                        break;
                    case 9:
                        strUpart = strUpart + "拾";
                        break;
                    case 10:
                        strUpart = strUpart + "佰";
                        break;
                    case 11:
                        strUpart = strUpart + "仟";
                        break;
                    case 12:
                        strUpart = strUpart + "亿";
                        break;
                    case 13:
                        strUpart = strUpart + "拾";
                        break;
                    case 14:
                        strUpart = strUpart + "佰";
                        break;
                    case 15:
                        strUpart = strUpart + "仟";
                        break;
                    case 16:
                        strUpart = strUpart + "万";
                        break;
                    default:
                        strUpart = strUpart + "";
                        break;
                }

                strUpper = strUpart + strUpper;
                iTemp = iTemp + 1;
            }

            // This rewrite order matters. For example, "105.50" builds 壹佰零拾伍元伍角零分, then 零拾 becomes
            // 零 and 零分 becomes 整, giving 壹佰零伍元伍角整.
            strUpper = strUpper.Replace("零拾", "零");
            strUpper = strUpper.Replace("零佰", "零");
            strUpper = strUpper.Replace("零仟", "零");
            strUpper = strUpper.Replace("零零零", "零");
            strUpper = strUpper.Replace("零零", "零");
            strUpper = strUpper.Replace("零角零分", "整");
            strUpper = strUpper.Replace("零分", "整");
            strUpper = strUpper.Replace("零角", "零");
            strUpper = strUpper.Replace("零亿零万零元", "亿元");
            strUpper = strUpper.Replace("亿零万零元", "亿元");
            strUpper = strUpper.Replace("零亿零万", "亿");
            strUpper = strUpper.Replace("零万零元", "万元");
            strUpper = strUpper.Replace("零亿", "亿");
            strUpper = strUpper.Replace("零万", "万");
            strUpper = strUpper.Replace("零元", "元");
            strUpper = strUpper.Replace("零零", "零");

            // 对壹元以下的金额的处理
            if (strUpper.Substring(0, 1) == "元")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "零")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "角")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "分")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "整")
            {
                strUpper = "零元整";
            }
            functionReturnValue = strUpper;

            if (IsNegative == true)
            {
                return "负" + functionReturnValue;
            }
            else
            {
                return functionReturnValue;
            }
        }
        #endregion 数字金额转换中文大写金额

        /// <summary>
        ///将字符串转化成Decimal
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="DecimalDigits"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static decimal Convert2Decimal(object obj, int DecimalDigits, MidpointRounding type)
        {
            // Works like the one-argument Convert2Decimal and then rounds. For example, 2.345
            // rounded to 2 digits gives 2.35 with AwayFromZero and 2.34 with ToEven. A negative
            // DecimalDigits, or one above 28, throws.
            decimal _result = 0.0m;
            if (!decimal.TryParse(Convert.ToString(obj), out _result))
            {
                _result = 0.0m;
            }
            _result = decimal.Round(_result, DecimalDigits, type);

            return _result;
        }

        public static int Convert2Int(object obj)
        {
            // Convert.ToInt32 on a decimal rounds half to even, so 2.5 gives 2 and 3.5 gives 4. A
            // value outside the int range throws OverflowException, and Convert2Short behaves the
            // same for short.
            return Convert.ToInt32(Convert2Decimal(obj));
        }
        public static short Convert2Short(object obj)
        {
            return Convert.ToInt16(Convert2Decimal(obj));
        }
        /// <summary>
        /// 把DataTable所有有数据类型decimal　并非为唯一键的column 把０值替换为Null
        /// </summary>
        /// <param name="dt"></param>
        public static void ConvertColumnValue(DataTable dt)
        {
            // Only decimal columns without a unique constraint are changed. Key columns keep their
            // zeros.
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.DataType == typeof(decimal) && !dc.Unique)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // DBNull and empty values are skipped before Convert.ToDecimal is called.
                        // Read-only columns are left as they are, so only writable cells equal to
                        // 0 become DBNull.
                        if (!dc.ReadOnly && !string.IsNullOrEmpty(dr[dc.ColumnName].ToString()) && Convert.ToDecimal(dr[dc.ColumnName]) == Convert.ToDecimal(0))
                        {
                            dr[dc.ColumnName] = DBNull.Value;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Trailing zeros after a decimal point, and then the point itself, are trimmed before a
        /// "%" is added. For example, "85.50" gives "85.5%", "90.00" gives "90%" and "80" gives
        /// "80%". A blank string gives "", and null throws on Trim.
        /// </summary>
        public static string FormatDisCount(string _discount)
        {
            //处理零售折扣
            string discount = "";
            if (!string.IsNullOrEmpty(_discount.Trim()))
            {
                string temp = _discount.Trim();
                if (_discount.IndexOf(".") > 0)
                {
                    // The loop walks backwards. It stops at the first digit that is not zero, or
                    // right after removing the point, so zeros in front of the point are kept:
                    // "100.0" gives "100%".
                    for (int length = _discount.Length - 1; length >= 0; length--)
                    {
                        if (!_discount[length].Equals('0') && !_discount[length].Equals('.'))
                        {
                            break;
                        }
                        temp = temp.Substring(0, temp.Length - 1);
                        if (_discount[length].Equals('.'))
                        {
                            break;
                        }
                    }
                }
                discount = temp + "%";
            }
            return discount;
        }

        /// <summary>
        /// 处理CGrid表中有NAME的数据列(兼容零售)
        /// </summary>
        /// <param name="grid"></param>
        public static void CreateNameFieldsForGrid(CDataGrid grid)
        {
            // Uses the default column names PRD_NO, PRD_MARK and BAT_NO.
            CreateNameFieldsForGrid(grid, "PRD_NO", "PRD_MARK", "BAT_NO");
        }

        /// <summary>
        /// 处理CGrid表中有NAME的数据列(兼容零售)
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="prdNoField"></param>
        /// <param name="prdMarkField"></param>
        /// <param name="batNoField"></param>
        public static void CreateNameFieldsForGrid(CDataGrid grid, string prdNoField, string prdMarkField, string batNoField)
        {
            // When all three name-format settings are "T", the grid is left untouched and no
            // handlers are attached.
            if ((CompHelper.Information.DRP_Prop["PRD_NO_NAME_FORMAT"] + "" == "T" && CompHelper.Information.DRP_Prop["PRD_MARK_NAME_FORMAT"] + "" == "T" && CompHelper.Information.DRP_Prop["BAT_NO_NAME_FORMAT"] + "" == "T"))
            {
                return;
            }
            // Removing each handler before adding it keeps exactly one copy on the grid, even when
            // this method runs several times for the same grid.
            grid.EnableRow -= new GridEnableEventHandler(grid_EnableRow);
            grid.EnableRow += new GridEnableEventHandler(grid_EnableRow);
            grid.AfterRefresh -= new EventHandler(grid_AfterRefresh);
            grid.AfterRefresh += new EventHandler(grid_AfterRefresh);

            // DisplayFields is newline-separated. Blank entries are dropped and repeated ones kept
            // once before the columns are inserted.
            ArrayList displayFields = new ArrayList();
            if (grid.DisplayFields.Length > 0)
            {
                foreach (string item in grid.DisplayFields.Split('\n'))
                {
                    if (item.Trim().Length == 0)
                        continue;
                    if (!displayFields.Contains(item))
                    {
                        displayFields.Add(item);
                    }
                }
            }
            //处理料号
            if (CompHelper.Information.DRP_Prop["PRD_NO_NAME_FORMAT"] + "" != "T")
            {
                // Each "__NAME" column goes right after its source column. For example,
                // "PRD_NO\nQTY" becomes "PRD_NO\nPRD_NO__NAME\nQTY". A source column that is not
                // displayed gets no name column.
                int posPrdNo = displayFields.IndexOf(prdNoField);
                if (posPrdNo >= 0)
                {
                    displayFields.Insert(++posPrdNo, prdNoField + "__NAME");
                }
            }
            if (CompHelper.Information.DRP_Prop["BAT_NO_NAME_FORMAT"] + "" != "T")
            {
                //处理批号
                int posBatNo = displayFields.IndexOf(batNoField);
                if (posBatNo >= 0)
                {
                    displayFields.Insert(++posBatNo, batNoField + "__NAME");
                }
            }
            // Mark name columns are added only when PMarkHelper.RunByPMark() is true and the mark
            // name format is not "T".
            if (CompHelper.Information.DRP_Prop["PRD_MARK_NAME_FORMAT"] + "" != "T" && PMarkHelper.RunByPMark())
            {
                if (PMarkHelper.RunBySubsection())
                {
                    // In subsection mode the mark columns are read from the local PMARK table in
                    // ITM order, and their FLDNAME is upper-cased to match the display list.
                    LocalDataAssistant dt = new DataAssistant().LocalDataAssistant("PMARK");
                    DataRow[] drs = dt.Select("", "ITM");
                    foreach (DataRow dr in drs)
                    {
                        string field = dr["FLDNAME"].ToString().ToUpper();
                        int posMark = displayFields.IndexOf(field);
                        if (posMark >= 0)
                        {
                            displayFields.Insert(++posMark, field += "__NAME");
                        }
                    }
                }
                else
                {
                    int posPrdMark = displayFields.IndexOf(prdMarkField);
                    if (posPrdMark >= 0)
                    {
                        displayFields.Insert(++posPrdMark, prdMarkField += "__NAME");
                    }
                }
            }

            // DisplayFields is rebuilt as a newline-joined list with no leading or trailing
            // separator.
            grid.DisplayFields = String.Empty;
            for (int i = 0; i < displayFields.Count; i++)
            {
                string field = displayFields[i].ToString();
                if (grid.DisplayFields.Length > 0)
                {
                    grid.DisplayFields += "\n";
                }
                grid.DisplayFields += field;
            }
        }

        /// <summary>
        /// Handles the two PRD_MARK menu items built in grid_AfterRefresh, each of which keeps its
        /// column in Tag. Item 0 sets the query window id to "PRD_MARK2" and opens the query form.
        /// Any other item opens a CMPMarkStore dialog for the column's parent grid, which the using
        /// block disposes when it closes.
        /// </summary>
        static void txtBoxPrdMark_MenuItemClick(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null)
            {
                if (mi.Index == 0)
                {

                    ((CGridTextBox4ButtonColumn)mi.Tag).QueryWinID = "PRD_MARK2";
                    ((CGridTextBox4ButtonColumn)mi.Tag).Editor.ShowQueryForm(false);
                }
                else//BOM
                {
                    CDataGrid myGrid = ((CGridTextBox4ButtonColumn)mi.Tag).Editor.Parent as CDataGrid;
                    using (CMPMarkStore bom = new CMPMarkStore(myGrid))
                    {
                        bom.StartPosition = FormStartPosition.CenterParent;
                        bom.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Runs after every refresh of a grid prepared by CreateNameFieldsForGrid. A new two-item
        /// context menu is built for a PRD_MARK button column each time. Columns whose extended
        /// properties name a product, mark or batch name field are then hooked up.
        /// </summary>
        static void grid_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid eGrid = sender as CDataGrid;
            PriratecDataSet ds = eGrid.DataSource as PriratecDataSet;
            if (eGrid.DBGridTableStyle.GridColumnStyles.Contains("PRD_MARK"))
            {
                if (eGrid.DBGridTableStyle.GridColumnStyles["PRD_MARK"] is CGridTextBox4ButtonColumn)
                {
                    CGridTextBox4ButtonColumn col = (CGridTextBox4ButtonColumn)eGrid.DBGridTableStyle.GridColumnStyles["PRD_MARK"];
                    col.Editor.PopupMenu = new CContextMenu();
                    col.Editor.PopupMenu.MenuItems.Add(ResourceHelper.ResourceManager["MRP.BTF.Q_BASE"], new EventHandler(txtBoxPrdMark_MenuItemClick));
                    col.Editor.PopupMenu.MenuItems[0].Tag = col;
                    col.Editor.PopupMenu.MenuItems.Add(ResourceHelper.ResourceManager["MRP.BTF.Q_KC"], new EventHandler(txtBoxPrdMark_MenuItemClick));
                    col.Editor.PopupMenu.MenuItems[1].Tag = col;
                }
            }
            if (ds != null)
            {
                // Looking up a missing table name in DataTableCollection returns null, so a grid
                // whose TableID is not in the DataSet is skipped.
                DataTable dt = ds.Tables[eGrid.TableID];
                if (dt != null)
                {
                    bool needBatCol = false;
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (dc.ExtendedProperties.ContainsKey("PRD_NAME_FIELD") || dc.ExtendedProperties.ContainsKey("PRD_MARK_NAME_FIELD") || dc.ExtendedProperties.ContainsKey("BAT_NAME_FIELD"))
                        {
                            CGridTextBox4ButtonColumn _cdgc4 = eGrid.DBGridTableStyle.GridColumnStyles[dc.ColumnName] as CGridTextBox4ButtonColumn;
                            if (_cdgc4 != null)
                            {
                                // The handlers are removed and added again because this runs on
                                // every refresh, which keeps a single FormatText and ExitCell
                                // handler per column.
                                _cdgc4.FormatText -= new FormatTextEventHandler(_colPrdNo_FormatText);
                                _cdgc4.FormatText += new FormatTextEventHandler(_colPrdNo_FormatText);
                                if (dc.ExtendedProperties.ContainsKey("PRD_NAME_FIELD"))
                                {
                                    _cdgc4.HeaderText = ResourceHelper.ResourceManager["PRDT.PRD_NO", false];
                                    _cdgc4.ExitCell -= new ColumnEventHandler(_colPrdNo_ExitCell);
                                    _cdgc4.ExitCell += new ColumnEventHandler(_colPrdNo_ExitCell);
                                }
                            }
                            else
                            {
                                // Plain text columns get the same formatting as button columns.
                                // Columns of any other style are left alone.
                                CGridTextBoxColumn _cdgct = eGrid.DBGridTableStyle.GridColumnStyles[dc.ColumnName] as CGridTextBoxColumn;
                                if (_cdgct != null)
                                {
                                    _cdgct.FormatText -= new FormatTextEventHandler(_colPrdNo_FormatText);
                                    _cdgct.FormatText += new FormatTextEventHandler(_colPrdNo_FormatText);
                                    if (dc.ExtendedProperties.ContainsKey("PRD_NAME_FIELD"))
                                    {
                                        _cdgct.HeaderText = ResourceHelper.ResourceManager["PRDT.PRD_NO", false];
                                        _cdgct.ExitCell -= new ColumnEventHandler(_colPrdNo_ExitCell);
                                        _cdgct.ExitCell += new ColumnEventHandler(_colPrdNo_ExitCell);
                                    }
                                }
                            }
                            if (dc.ExtendedProperties.ContainsKey("BAT_NAME_FIELD"))
                            {
                                needBatCol = true;
                            }
                        }
                    }
                    // The BAT_NO header handler is attached only when some column names a batch
                    // name field.
                    if (needBatCol)
                    {
                        eGrid.EnableRow -= new GridEnableEventHandler(_cDataGrid_EnableRow);
                        eGrid.EnableRow += new GridEnableEventHandler(_cDataGrid_EnableRow);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the PRDT.PRD_NO header back each time a cell is left. This is the same text
        /// grid_AfterRefresh sets.
        /// </summary>
        static void _colPrdNo_ExitCell(object sender, CColumnEventArgs e)
        {
            ((ICGridColumn)sender).HeaderText = ResourceHelper.ResourceManager["PRDT.PRD_NO", false];
        }

        /// <summary>
        /// Sets the BAT_NO column header to the INV.TF_PSS.BAT_NO_NO text every time EnableRow
        /// fires, when the grid shows that column.
        /// </summary>
        static void _cDataGrid_EnableRow(object sender, GridEnableEventArgs e)
        {
            CDataGrid eGrid = sender as CDataGrid;
            if (eGrid.DBGridTableStyle.GridColumnStyles.Contains("BAT_NO"))
            {
                eGrid.DBGridTableStyle.GridColumnStyles["BAT_NO"].HeaderText = ResourceHelper.ResourceManager["INV.TF_PSS.BAT_NO_NO"];
            }
        }
        /// <summary>
        /// Makes the cell show its stored value rather than a looked-up display text.
        /// </summary>
        static void _colPrdNo_FormatText(object sender, FormatTextArgs e)
        {
            e.DisplayMember = e.ValueMember;
        }
        /// <summary>
        /// Only columns ending in "__NAME" are locked. For every other column EnableCellValue is
        /// left unchanged, so other EnableRow handlers keep control of it.
        /// </summary>
        static void grid_EnableRow(object sender, GridEnableEventArgs e)
        {
            //含有NAME的项不可编辑
            if (e.ColumnName.EndsWith("__NAME"))
                e.EnableCellValue = false;
        }
        #region 处理CellText中含有PRD_NO、BAT_NO为NAME的数据列

        /// <summary>
        /// Forwards to the overload with the column names PRD_NO, PRD_NAME, PRD_MARK and BAT_NO.
        /// </summary>
        public static void CreateNameFields(DataTable dt)
        {
            CreateNameFields(dt, "PRD_NO", "PRD_NAME", "PRD_MARK", "BAT_NO");
        }
        #endregion
    }


}
