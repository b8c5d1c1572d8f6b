/*
 * Static helpers on the shared CommonHelper class for exchange rates, customer credit settings,
 * stock quantities, tax rates, deleted-row bookkeeping and over-quantity messages. Most methods
 * build a Dictionary in which one key selects the request and the other keys carry its arguments.
 * They hand it, with a ".rem" name, to CDecimalDataManager, CStringDataManager,
 * CBooleanDataManager or CDictionaryDataManager and return the reply unchanged. Other methods read
 * locally cached tables through a new DataAssistant on each lookup. Several fall back from the
 * cache to the remote call when no row matches, as GetExcRtoNum and SetExcRtoHeadText do with
 * GetExcRto. The tax methods walk a ';'-separated priority list and keep the first nonzero rate,
 * and GetTax_Rto picks cache or remote call by connection state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;

using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 常用助手工具包（公用代码）
    /// </summary>
    public static partial class CommonHelper
    {
        /// <summary>
        /// 获取当前币种的汇率
        /// </summary>
        /// <param name="curId">币种编号</param>
        /// <param name="curType">币种汇率类型（异动日汇率/制单日汇率）</param>
        /// <param name="curDate">异动日期</param>
        /// <returns>币种汇率</returns>
        public static decimal GetExcRto(string curId, string curType, DateTime curDate)
        {
            // The currency id is the value of the "GETEXC_RTO" key, so that one entry both names
            // the rate request and carries the id; the date and the rate type go alongside. The
            // decimal returned for "SCur_id.rem" is passed back as is, so a zero reply reaches
            // callers as zero.
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GETEXC_RTO", curId);
            dicParameter.Add("CUR_DATE", curDate);
            dicParameter.Add("EXC_RTO_TYPE", curType);
            return CDecimalDataManager.GetDecimal("SCur_id.rem", dicParameter);
        }
        /// <summary>
        /// 获取当前币种的汇率
        /// </summary>
        /// <param name="curId">币种编号</param>
        /// <param name="curType">币种汇率类型（异动日汇率/制单日汇率）</param>
        /// <param name="curDate">异动日期</param>
        /// <param name="MaxDate">是否取最大的日期部分</param>
        /// <returns>币种汇率</returns>
        public static decimal GetExcRtoNum(string curId, string curType, string curDate, bool MaxDate)
        {
            decimal dec;
            DataRow[] drTemp;
            // MaxDate picks which cached currency table is read: "CUR_ID1" when true, "CUR_ID"
            // otherwise. Both queries sort by IJ_DD descending, so row 0 is the latest-dated
            // entry. Unlike SetExcRtoHeadText, neither query filters by curDate.
            if (MaxDate)
            {
                drTemp= new DataAssistant().LocalDataAssistant("CUR_ID1").Select("CUR_ID = '" + curId + "'","IJ_DD DESC");
            }
            else
            {
                drTemp=new DataAssistant().LocalDataAssistant("CUR_ID").Select("CUR_ID = '" + curId + "'", "IJ_DD DESC");
            }

            // Only the first, latest-dated row is used. curType names the column to read, so it
            // must exist in the cached table, and a DBNull in that column makes Convert.ToDecimal
            // throw.
            if (drTemp != null && drTemp.Length > 0)
            {
                dec = Convert.ToDecimal(drTemp[0][curType]);
            }
            else
            {
                // With no cached row the rate comes from the remote call. curDate is parsed only
                // on this path, so an unparsable date string throws only when the cache has no
                // match. Unlike SetExcRtoHeadText, a zero reply is returned as zero and is not
                // replaced by 1.
                dec = GetExcRto(curId, curType, Convert.ToDateTime(curDate));
            }
            return dec;
        }

        /// <summary>
        /// 得到当前币种汇率,调整 列头外币部分
        /// </summary>
        /// <param name="_amtColumnStyle">列头</param>
        /// <param name="CurId">币种编号</param>
        /// <param name="curDate">异动日期</param>
        /// <param name="TbaleID">表名</param>
        /// <param name="ExcRtoType">币种汇率类型（异动日汇率/制单日汇率）</param>
        /// <param name="OsExcRto">是否手动输入汇率</param>
        /// <param name="MaxDate">是否要显示最大日期</param>
        /// <param name="ExcRtoOld">之前币种汇率</param>
        /// <param name="ExcRto">当前币种汇率</param>
        /// <param name="CurName">当前币种汇率前缀</param>
        /// <param name="DsCurIsNull">当前币种数据集是否为空</param>
        public static void SetExcRtoHeadText(CGridTextBoxColumn _amtColumnStyle, string CurId, string curDate, string TbaleID, string ExcRtoType, bool OsExcRto, bool MaxDate,
            decimal ExcRtoOld, out decimal ExcRto, out string CurName, out bool DsCurIsNull)
        {

            // Sets three out values and the amount column's header text. DsCurIsNull always ends
            // false, whichever branch runs. exc_ToOld keeps the caller's previous rate for the
            // case where the rate was typed by hand.
            decimal excRto;
            decimal exc_ToOld = ExcRtoOld;
            DsCurIsNull = true;
            DsCurIsNull = false;
            DataRow[] drTemp;
            // With MaxDate the latest cached rate is taken whatever its date. Otherwise only rows
            // dated on or before curDate qualify, and the latest of those becomes row 0. For
            // example, if the cache holds rows dated D1 and D2 with D1 < D2, and curDate falls
            // between them, the D1 row is chosen.
            if (MaxDate)
            {
                drTemp = new DataAssistant().LocalDataAssistant("CUR_ID1").Select("CUR_ID = '" + CurId + "'", "IJ_DD DESC");
            }
            else
            {
                drTemp = new DataAssistant().LocalDataAssistant("CUR_ID").Select("CUR_ID = '" + CurId + "' AND IJ_DD <= '" + curDate + "'", "IJ_DD DESC");
            }
            // A cached row supplies both the rate and the header label. When OsExcRto is true, the
            // previous rate is kept and only the label and the prefix are refreshed.
            if (drTemp.Length > 0)
            {
                if (!OsExcRto)
                {
                    ExcRto = Convert.ToDecimal(drTemp[0][ExcRtoType]);
                }
                else
                {
                    ExcRto = exc_ToOld;
                }
                // CurName joins the id and the rate, formatted by FormattedExcRto, with " : "
                // including spaces; the other overload joins them with ":" and no spaces.
                CurName = CurId + " : " + FormattedExcRto(CurId, ExcRto.ToString());
                _amtColumnStyle.HeaderText = drTemp[0]["NAME"].ToString();
            }
            else//未找到相关币种
            {
                // With no cached currency row, the rate falls back to the remote lookup and a zero
                // reply is turned into 1. For example, a reply of 0 gives ExcRto 1, while a reply
                // of 7.1 stays 7.1. A hand-typed rate (OsExcRto) skips the lookup.
                if (!OsExcRto)
                {
                    excRto = GetExcRto(CurId, ExcRtoType, Convert.ToDateTime(curDate));// 汇率
                    ExcRto = (excRto == 0) ? 1 : excRto;
                }
                else
                {
                    ExcRto = exc_ToOld;
                }
                // CurName is left empty, and the header goes back to the resource text stored
                // under TbaleID + ".AMT", for example "T1.AMT" when TbaleID is "T1".
                CurName = ""; 
                _amtColumnStyle.HeaderText = ResourceHelper.ResourceManager[TbaleID + ".AMT", false];
            }
        }

        /// <summary>
        /// 得到当前币种汇率,调整 列头外币部分
        /// </summary>
        /// <param name="_amtColumnStyle">列头</param>
        /// <param name="CurId">币种编号</param>
        /// <param name="curDate">异动日期</param>
        /// <param name="TbaleID">表名</param>
        /// <param name="ExcRtoType">币种汇率类型（异动日汇率/制单日汇率）</param>
        /// <param name="ExcRto">当前币种汇率</param>
        /// <param name="CurName">当前币种汇率前缀</param>
        public static void SetExcRtoHeadText(CGridTextBoxColumn _amtColumnStyle, string CurId, string curDate, string TbaleID, string ExcRtoType, out decimal ExcRto, out string CurName)
        {
            // This overload always asks the remote source for the rate and never the cache, and it
            // turns a zero reply into 1. The header changes only when a column is passed and the
            // "CURID" cached table finds a row for CurId; otherwise the header keeps its current
            // text.
            decimal excRto;
            excRto = GetExcRto(CurId, ExcRtoType, Convert.ToDateTime(curDate));
            ExcRto = (excRto == 0) ? 1 : excRto;
            CurName = CurId + ":" + FormattedExcRto(CurId, ExcRto.ToString());
            if (_amtColumnStyle != null)
            {
                DataRow dr = new DataAssistant().LocalDataAssistant("CURID").Find(CurId);
                if (dr != null)
                {
                    _amtColumnStyle.HeaderText = dr["NAME"].ToString();
                }
            }
        }

        /// <summary>
        /// Sends the currency id under "CUR_ID" to the same "SCur_id.rem" name that GetExcRto uses,
        /// but through CStringDataManager, and returns the string it yields.
        /// </summary>
        public static string GetCurName(string curId)
        {
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("CUR_ID", curId);
            return CStringDataManager.GetString("SCur_id.rem", dicParameter);
        }

        /// <summary>
        /// 获得客户的信用额度
        /// </summary>
        /// <param name="CasNo"></param>
        /// <param name="cusNo"></param>
        /// <param name="pBilType">单据类型N（内销部分））R（外销部分））</param>
        /// <returns></returns>
        public static decimal GetCustLimNR(string cusNo, string CasNo,string pBilType)
        {
            // The selector "GET_CUST_LIM_NR" carries "T", and the customer, the CAS_NO value and
            // the bill type (N or R per the summary) follow. The signature takes cusNo first and
            // CasNo second.
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GET_CUST_LIM_NR", "T");
            dicParameter.Add("CUS_NO", cusNo);
            dicParameter.Add("CAS_NO", CasNo);
            dicParameter.Add("BIL_TYPE", pBilType);
            return CDecimalDataManager.GetDecimal("Cust.rem", dicParameter);
        }

        /// <summary>
        /// 获得客户的信用额度
        /// </summary>
        /// <param name="cusNo"></param>
        /// <param name="CasNo"></param>
        /// <param name="pBilType">单据类型N（内销部分））R（外销部分））</param>
        /// <returns></returns>
        public static decimal GetCustLimNR(string cusNo, string CasNo, string pBilType, DateTime date)
        {
            // Same request as the three-argument overload, plus a "DATE" entry holding date.
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GET_CUST_LIM_NR", "T");
            dicParameter.Add("CUS_NO", cusNo);
            dicParameter.Add("DATE", date);
            dicParameter.Add("CAS_NO", CasNo);
            dicParameter.Add("BIL_TYPE", pBilType);
            return CDecimalDataManager.GetDecimal("Cust.rem", dicParameter);
        }
        /// <summary>
        /// 检查配送购销单的是否全部发放
        /// </summary>
        /// <param name="lstSoNos"></param>
        /// <returns>
        /// 返回的list为未全部发放的单据，若为null，则表示已全部发放
        /// </returns>
        public static List<string> CheckFullPay(List<string> lstSoNos)
        {
            // The numbers are joined with ';' into one string; for example, ["A1","A2"] is sent as
            // "A1;A2". A null or empty reply becomes null, which per the summary means every
            // document is fully issued. Otherwise the reply is split on ';', so a reply of "A2"
            // returns a one-item list and "A2;" returns "A2" plus an empty entry. lstSoNos must
            // not be null, because ToArray is called on it.
            var dicPara = new Dictionary<string, object>();
            dicPara.Add("CHECK_FULL_PAY", String.Join(";",lstSoNos.ToArray()));
            string RtnMsg = CStringDataManager.GetString("DrpSO.rem", dicPara);

            if (String.IsNullOrEmpty(RtnMsg))
                return null;
            else
                return new List<string>(RtnMsg.Split(';'));
        }

        /// <summary>
        /// 检查样衣借货装货单是否为已转销货单
        /// </summary>
        /// <param name="lstRtnNos"></param>
        /// <returns>
        /// 返回的list为未转销货的单据，若为null，则表示已全部转销货
        /// </returns>
        public static List<string> CheckYxIsTranSBSD(List<string> lstRtnNos)
        {
            // Same protocol as CheckFullPay, sent to "DrpSO.rem" under "CHECK_YX_TRAN_SBSD". A
            // null result means every document was converted; otherwise the list holds the numbers
            // not yet converted.
            var dicPara = new Dictionary<string, object>();
            dicPara.Add("CHECK_YX_TRAN_SBSD", String.Join(";", lstRtnNos.ToArray()));
            string RtnMsg = CStringDataManager.GetString("DrpSO.rem", dicPara);

            if (String.IsNullOrEmpty(RtnMsg))
                return null;
            else
                return new List<string>(RtnMsg.Split(';'));
        }

        /// <summary>
        /// 获得客户的跳过授信额度检查开关
        /// </summary>
        /// <param name="cusNo"></param>
        /// <param name="pBilType">单据类型N（内销部分））R（外销部分））</param>
        /// <returns></returns>
        public static bool GetCustSkipLim(string cusNo, string pBilType)
        {
            // Boolean request to "Cust.rem" selected by CHK_SKIP_LIM = "T". Per the summary, true
            // means the credit-limit check is skipped for this customer and bill type.
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("CHK_SKIP_LIM", "T");
            dicParameter.Add("CUS_NO", cusNo);
            dicParameter.Add("BIL_TYPE", pBilType);
            return CBooleanDataManager.GetBoolean("Cust.rem", dicParameter);
        }

        /// <summary>
        /// 获得客户的信用币种
        /// </summary>
        /// <param name="cusNo"></param>
        /// <returns></returns>
        public static string GetCustCurId(string cusNo)
        {
            // Customer-scoped string request selected by "GET_CUST_CUR_ID" with "T"; the reply is
            // returned as is.
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GET_CUST_CUR_ID", "T");
            dicParameter.Add("CUS_NO", cusNo);
            return CStringDataManager.GetString("Cust.rem", dicParameter);
        }

        /// <summary>
        /// 获得客户表的 Chk_Cus_idx（是否供应商）
        /// </summary>
        /// <param name="cusNo"></param>
        /// <returns></returns>
        public static string GetCustChk_Cus_idx(string cusNo)
        {
            // Same shape as GetCustCurId. Only the selector key "GET_CHK_CUST_IDX" differs.
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GET_CHK_CUST_IDX", "T");
            dicParameter.Add("CUS_NO", cusNo);
            return CStringDataManager.GetString("Cust.rem", dicParameter);
        }

        /// <summary>
        /// 获取可用库存（包含代送）
        /// </summary>
        /// <param name="prdNo"></param>
        /// <param name="prd_Mark"></param>
        /// <param name="wh"></param>
        /// <param name="bat_No"></param>
        /// <returns></returns>
        public static decimal GetPrdt1Qty(string prdNo, string prd_Mark, string wh, string bat_No,bool chkUnder)
        {
            // The selector "GET_PRDT1_QTY" is added with a null value, unlike the customer
            // requests, which pass "T". All the stock requests below go to "Wh.rem" and differ
            // only in which keys they add.
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GET_PRDT1_QTY", null);
            dicParameter.Add("PRD_NO", prdNo);
            dicParameter.Add("PRD_MARK", prd_Mark);
            dicParameter.Add("WH", wh);
            dicParameter.Add("BAT_NO", bat_No);
            dicParameter.Add("CHK_UNDER", chkUnder);
            return CDecimalDataManager.GetDecimal("Wh.rem", dicParameter);
        }

        /// <summary>
        /// 获取可用库存（包含代送）*严格按过账日处理
        /// </summary>
        /// <param name="prdNo"></param>
        /// <param name="prd_Mark"></param>
        /// <param name="wh"></param>
        /// <param name="bat_No"></param>
        /// <returns></returns>
        public static decimal GetPrdt1OrBatRecQty(string prdNo, string prd_Mark, string wh, string bat_No, bool chkUnder, params bool[] isFromYhSo)
        {
            // isFromYhSo is a params array, and only its first element is used.
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GET_PRDT1_OR_BATREC_QTY", null);
            dicParameter.Add("PRD_NO", prdNo);
            dicParameter.Add("PRD_MARK", prd_Mark);
            dicParameter.Add("WH", wh);
            dicParameter.Add("BAT_NO", bat_No);
            dicParameter.Add("CHK_UNDER", chkUnder);
            // A call without the trailing flag passes an empty array, so FROM_YHSO is left out of
            // the request rather than sent as false. Passing several flags sends only the first.
            if (isFromYhSo != null && isFromYhSo.Length > 0)
            {
                dicParameter.Add("FROM_YHSO", isFromYhSo[0]);
            }
            return CDecimalDataManager.GetDecimal("Wh.rem", dicParameter);
        }

        /// <summary>
        /// 获取可用库存（包含代送）*严格按过账日处理
        /// *new参数isIncludeBatRec1
        /// </summary>
        /// <param name="prdNo"></param>
        /// <param name="prd_Mark"></param>
        /// <param name="wh"></param>
        /// <param name="bat_No"></param>
        /// <returns></returns>
        public static decimal GetPrdt1OrBatRecQty(string prdNo, string prd_Mark, string wh, string bat_No, bool chkUnder, string isIncludeBatRec1, params bool[] isFromYhSo)
        {
            var dicParameter = new Dictionary<string, object>();
            // Only the exact string "T" switches the selector to GET_PRDT1_AND_BATREC_QTY; any
            // other value, including null or "t", keeps the OR form. The flag itself is also sent
            // as IS_INCLUDE_BATREC1 in both cases.
            if (isIncludeBatRec1 == "T")
            {
                dicParameter.Add("GET_PRDT1_AND_BATREC_QTY", null);
            }
            else
            {
                dicParameter.Add("GET_PRDT1_OR_BATREC_QTY", null); 
            }
            dicParameter.Add("PRD_NO", prdNo);
            dicParameter.Add("PRD_MARK", prd_Mark);
            dicParameter.Add("WH", wh);
            dicParameter.Add("BAT_NO", bat_No);
            dicParameter.Add("CHK_UNDER", chkUnder);
            dicParameter.Add("IS_INCLUDE_BATREC1", isIncludeBatRec1);
            if (isFromYhSo != null && isFromYhSo.Length > 0)
            {
                dicParameter.Add("FROM_YHSO", isFromYhSo[0]);
            }
            return CDecimalDataManager.GetDecimal("Wh.rem", dicParameter);
        }

        /// <summary>
        /// 获取可用库存（包含代送）*严格按过账日处理
        /// *new参数isIncludeBatRec1
        /// </summary>
        /// <param name="prdNo"></param>
        /// <param name="prd_Mark"></param>
        /// <param name="wh"></param>
        /// <param name="bat_No"></param>
        /// <returns></returns>
        public static decimal GetPrdt1OrBatRecQtyTORRIVIO(string prdNo, string prd_Mark, string wh, string bat_No, bool chkUnder, string isIncludeBatRec1, string chkValue, params bool[] isFromYhSo)
        {
            // Mirrors the isIncludeBatRec1 overload of GetPrdt1OrBatRecQty, but uses the
            // ...QTYTOAOYU selector pair and adds CUST_WH_CACL holding chkValue.
            var dicParameter = new Dictionary<string, object>();
            if (isIncludeBatRec1 == "T")
            {
                dicParameter.Add("GET_PRDT1_AND_BATREC_QTYTOAOYU", null);
            }
            else
            {
                dicParameter.Add("GET_PRDT1_OR_BATREC_QTYTOAOYU", null);
            }
            dicParameter.Add("PRD_NO", prdNo);
            dicParameter.Add("PRD_MARK", prd_Mark);
            dicParameter.Add("WH", wh);
            dicParameter.Add("BAT_NO", bat_No);
            dicParameter.Add("CHK_UNDER", chkUnder);
            dicParameter.Add("IS_INCLUDE_BATREC1", isIncludeBatRec1);
            dicParameter.Add("CUST_WH_CACL", chkValue);
            if (isFromYhSo != null && isFromYhSo.Length > 0)
            {
                dicParameter.Add("FROM_YHSO", isFromYhSo[0]);
            }
            return CDecimalDataManager.GetDecimal("Wh.rem", dicParameter);
        }

        /// <summary>
        /// 获取可用库存（包含代送）
        /// *参数优化：现在库存报表和销售开单都采用的存储过程，由于公式不同，需中间参数做控制
        /// </summary>
        /// <param name="prdNo"></param>
        /// <param name="prd_Mark"></param>
        /// <param name="wh"></param>
        /// <param name="bat_No"></param>
        /// <returns></returns>
        public static decimal GetPrdt1Qty(string prdNo, string prd_Mark, string wh, string bat_No, bool chkUnder, bool isFact)
        {
            // isFact is added under the mixed-case key "isFact", unlike the upper-case keys around
            // it; the key is sent exactly as written.
            Dictionary<string, object> dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GET_PRDT1_QTY", null);
            dicParameter.Add("PRD_NO", prdNo);
            dicParameter.Add("PRD_MARK", prd_Mark);
            dicParameter.Add("WH", wh);
            dicParameter.Add("BAT_NO", bat_No);
            dicParameter.Add("CHK_UNDER", chkUnder);
            dicParameter.Add("isFact", isFact);
            return CDecimalDataManager.GetDecimal("Wh.rem", dicParameter);
        }

        /// <summary>
        /// 获取可用库存（包含代送）
        /// *参数优化
        /// </summary>
        /// <param name="prdNo"></param>
        /// <param name="prd_Mark"></param>
        /// <param name="wh"></param>
        /// <param name="bat_No"></param>
        /// <returns></returns>
        public static decimal GetPrdt1Qty(string prdNo, string prd_Mark, string wh, string bat_No, bool chkUnder, bool isFact, string whQtyOver, string whQtyCalId, string crkUnshList, string crkUnshIncList)
        {
            // Extends the isFact overload with four string settings passed through unchanged. Any
            // of them may be null, because Dictionary.Add accepts null values.
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GET_PRDT1_QTY", null);
            dicParameter.Add("PRD_NO", prdNo);
            dicParameter.Add("PRD_MARK", prd_Mark);
            dicParameter.Add("WH", wh);
            dicParameter.Add("BAT_NO", bat_No);
            dicParameter.Add("CHK_UNDER", chkUnder);
            dicParameter.Add("isFact", isFact);
            dicParameter.Add("WH_QTY_OVER", whQtyOver);
            dicParameter.Add("WH_QTY_CALID", whQtyCalId);
            dicParameter.Add("CrkUnshList", crkUnshList);
            dicParameter.Add("CrkUnshIncList", crkUnshIncList);
            return CDecimalDataManager.GetDecimal("Wh.rem", dicParameter);
        }

        /// <summary>
        /// Unlike the other stock requests, the selector GET_PRDT1_CW_QTY carries "T" and CHK_UNDER
        /// is not sent. The chuw argument goes under "CHUW".
        /// </summary>
        public static decimal GetPrdt1CwQty(string prdNo, string prdMark, string wh, string batNo, string chuw)
        {
            var dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GET_PRDT1_CW_QTY", "T");
            dicParameter.Add("PRD_NO", prdNo);
            dicParameter.Add("PRD_MARK", prdMark);
            dicParameter.Add("WH", wh);
            dicParameter.Add("BAT_NO", batNo);
            dicParameter.Add("CHUW", chuw);
            return CDecimalDataManager.GetDecimal("Wh.rem", dicParameter);
        }

        /// <summary>
        /// 获取可用库存（包含代送）不够时可以取到负数
        /// </summary>
        /// <param name="prdNo"></param>
        /// <param name="prd_Mark"></param>
        /// <param name="wh"></param>
        /// <param name="bat_No"></param>
        /// <returns></returns>
        public static decimal GetPrdt1Qty1(string prdNo, string prd_Mark, string wh, string bat_No, bool chkUnder, bool isFact)
        {
            // Differs from the isFact overload of GetPrdt1Qty only in the "GET_PRDT1_QTY1"
            // selector. Per the summary, the result can be negative when stock is short, so
            // callers should not assume it is zero or more.
            Dictionary<string, object> dicParameter = new Dictionary<string, object>();
            dicParameter.Add("GET_PRDT1_QTY1", null);
            dicParameter.Add("PRD_NO", prdNo);
            dicParameter.Add("PRD_MARK", prd_Mark);
            dicParameter.Add("WH", wh);
            dicParameter.Add("BAT_NO", bat_No);
            dicParameter.Add("CHK_UNDER", chkUnder);
            dicParameter.Add("isFact", isFact);
            return CDecimalDataManager.GetDecimal("Wh.rem", dicParameter);
        }
        /// <summary>
        /// 从进销存表里获得tf数据
        /// </summary>
        /// <param name="_dt">进销存表</param>
        /// <param name="_ds">body表集</param>
        /// <returns>整理完数据的进销存表</returns>
        public static DataTable GetTfTable(DataTable _dt, DataSet _ds)
        {
            // Walks the rows of _ds.Tables[1], so the DataSet needs at least two tables, and acts
            // only on rows marked Deleted; added, modified and unchanged rows are skipped. A
            // deleted row's fields can only be read through DataRowVersion.Original, which is why
            // every read below names it.
            for (int i = 0; i < _ds.Tables[1].Rows.Count; i++)
            {
                DataRow dr = _ds.Tables[1].Rows[i];
                if (dr.RowState == DataRowState.Deleted)
                {
                    // The warehouse is taken from WH, otherwise from WH1, otherwise it stays
                    // empty; a row with neither column is matched against WH = ''.
                    string wh = "";
                    if (dr.Table.Columns.Contains("WH"))
                    {
                        wh = dr["WH", DataRowVersion.Original].ToString();
                    }
                    else if (dr.Table.Columns.Contains("WH1"))
                    {
                        wh = dr["WH1", DataRowVersion.Original].ToString();
                    }

                    DataRow[] drSearch = null;
                    string strSea = "";
                    // The filter matches _dt on batch, product, mark and warehouse, treating a
                    // null batch or mark as ''. RK_DD joins the key only when both tables have
                    // that column; it is formatted as yyyy-MM-dd, or '' when the original value is
                    // empty.
                    if (_dt.Columns.Contains("RK_DD") && dr.Table.Columns.Contains("RK_DD"))
                    {
                        strSea = "ISNULL(BAT_NO,'')='"
                                          + dr["BAT_NO", DataRowVersion.Original].ToString()
                                          + "' AND PRD_NO='"
                                          + dr["PRD_NO", DataRowVersion.Original].ToString()
                                          + "' AND ISNULL(PRD_MARK,'')='"
                                          + dr["PRD_MARK", DataRowVersion.Original].ToString()
                                          + "' AND WH='"
                                          + wh
                                          + "' AND ISNULL(RK_DD,'')='"
                                          + (string.IsNullOrEmpty(dr["RK_DD", DataRowVersion.Original].ToString()) ? "" : Convert.ToDateTime(dr["RK_DD", DataRowVersion.Original]).ToString("yyyy-MM-dd"))
                                          + "'";
                    }
                    else
                    {
                        strSea = "ISNULL(BAT_NO,'')='"
                                          + dr["BAT_NO", DataRowVersion.Original].ToString()
                                          + "' AND PRD_NO='"
                                          + dr["PRD_NO", DataRowVersion.Original].ToString()
                                          + "' AND ISNULL(PRD_MARK,'')='"
                                          + dr["PRD_MARK", DataRowVersion.Original].ToString()
                                          + "' AND WH='"
                                          + wh
                                          + "'";
                    }

                    // Only the first match is updated, even if several rows fit the filter.
                    drSearch = _dt.Select(strSea);
                    if (drSearch != null && drSearch.Length > 0)
                    {
                        // The RowState test always holds here, because only deleted rows reach
                        // this point; the deciding condition is whether _dt has a QTY_DELETE
                        // column. The deleted quantity is added to QTY_DELETE, and a DBNull
                        // original QTY counts as 0. For example, QTY_DELETE 5 plus a deleted row
                        // of 3 gives 8, and DBNull plus 3 gives 3.
                        if (dr.RowState == DataRowState.Deleted && drSearch[0].Table.Columns.Contains("QTY_DELETE"))
                        {
                            decimal curQty = 0;
                            if (!(dr["QTY", DataRowVersion.Original] is DBNull))
                            {
                                curQty = Convert.ToDecimal(dr["QTY", DataRowVersion.Original]);
                            }
                            if (drSearch[0]["QTY_DELETE"] is DBNull)
                            {
                                drSearch[0]["QTY_DELETE"] = curQty;
                            }
                            else
                            {
                                drSearch[0]["QTY_DELETE"] = Convert.ToDecimal(drSearch[0]["QTY_DELETE"]) + curQty;
                            }
                        }
                    }
                    else
                    {
                        // With no matching row, a new row is appended with QTY 0 and the deleted
                        // row's key values and unit. The deleted amount is therefore carried only
                        // in QTY_ORIGINAL.
                        DataRow drNew = _dt.NewRow();
                        drNew["BAT_NO"] = dr["BAT_NO", DataRowVersion.Original];
                        drNew["PRD_NO"] = dr["PRD_NO", DataRowVersion.Original];
                        drNew["PRD_MARK"] = dr["PRD_MARK", DataRowVersion.Original];
                        drNew["WH"] = wh;
                        drNew["QTY"] = 0;
                        drNew["UNIT"] = dr["UNIT", DataRowVersion.Original];
                        if (drNew.Table.Columns.Contains("RK_DD") && dr.Table.Columns.Contains("RK_DD"))
                        {
                            drNew["RK_DD"] = dr["RK_DD", DataRowVersion.Original];
                        }
                        // state starts as "I" but is always set to "U" here, since the row is
                        // deleted. PRD_NO_ORIGINAL, PRD_MARK_ORIGINAL, WH_ORIGINAL, QTY_ORIGINAL
                        // and UNIT_ORIGINAL are written without a column check, so _dt must have
                        // them. BAT_NO_ORIGINAL and STATE are written only when present.
                        string state = "I";

                        if (dr.RowState == DataRowState.Deleted)
                        {
                            state = "U";
                            drNew["PRD_NO_ORIGINAL"] = dr["PRD_NO", DataRowVersion.Original];
                            if (drNew.Table.Columns.Contains("BAT_NO_ORIGINAL"))
                            {
                                drNew["BAT_NO_ORIGINAL"] = dr["BAT_NO", DataRowVersion.Original];
                            }
                            drNew["PRD_MARK_ORIGINAL"] = dr["PRD_MARK", DataRowVersion.Original];
                            drNew["WH_ORIGINAL"] = wh;
                            drNew["QTY_ORIGINAL"] = dr["QTY", DataRowVersion.Original];
                            drNew["UNIT_ORIGINAL"] = dr["UNIT", DataRowVersion.Original];
                        }

                        if (drNew.Table.Columns.Contains("STATE"))
                        {
                            drNew["STATE"] = state;
                        }
                        // Select also sees rows added here. A later deleted row with the same key
                        // therefore takes the first branch and accumulates its quantity into
                        // QTY_DELETE of this new row.
                        _dt.Rows.Add(drNew);
                    }

                }

            }
            // _dt is changed in place and returned, so the result is the same table the caller
            // passed in.
            return _dt;

        }
        /// <summary>
        /// 离线获取配送购销单税率（优先级）1、品号客户2、品目3、客户
        /// </summary>
        /// <param name="prdNo">料号</param>
        /// <returns></returns>
        public static decimal GetOFFLineTax_Rto(string prdNo, string dep, string cusNo)
        {
            // The priority order comes from SystemInfo.SELTAX, a ';' list of codes. Code 1 reads
            // PRDT_CUS.RTO_TAX for the product and customer pair, code 2 reads PRDT.SPC_TAX, and
            // code 3 reads CUST.RTO_TAX. An empty setting falls back to "1;2;3".
            string taxSet = CompHelper.Information.SystemInfo.SELTAX; //系统基本设定优先等级
            if (string.IsNullOrEmpty(taxSet)) taxSet = "1;2;3";//默认值
            string TempSet = "";
            decimal Tax_Rto = 0;
            string[] arrTemp = taxSet.Split(';');
            DataRow drTemp;
            // Each step runs only while the rate is still 0, so the first source giving a nonzero
            // value wins and later sources are not read. For example, with "2;1" a product SPC_TAX
            // of 13 returns 13 without touching PRDT_CUS. If SPC_TAX is 0 or the product is
            // absent, PRDT_CUS is tried next. Unknown codes are ignored, and if every source
            // yields 0 the result is 0.
            foreach (string temp in arrTemp)
            {
                TempSet = temp;
                if (TempSet == "1")
                {
                    if (Tax_Rto == 0)
                    {
                        drTemp = new DataAssistant().LocalDataAssistant("PRDT_CUS").Find(prdNo, cusNo);
                        if (drTemp != null)
                        {
                            Tax_Rto = Convert2Decimal(drTemp["RTO_TAX"]);
                        }
                    }
                }
                else if (TempSet == "2")
                {
                    if (Tax_Rto == 0)
                    {
                        drTemp = new DataAssistant().LocalDataAssistant("PRDT").Find(prdNo);
                        if (drTemp != null)
                        {
                            Tax_Rto = Convert2Decimal(drTemp["SPC_TAX"]);
                        }
                    }
                }
                else if (TempSet == "3")
                {
                    if (Tax_Rto == 0)
                    {
                        drTemp = new DataAssistant().LocalDataAssistant("CUST").Find(cusNo);
                        if (drTemp != null)
                        {
                            Tax_Rto = Convert2Decimal(drTemp["RTO_TAX"]);
                        }
                    }
                }
            }
            return Tax_Rto;
        }

        /// <summary>
        /// 获取配送购销单税率（优先级）1、品号客户2、品目3、客户
        /// </summary>
        /// <param name="prdNo">料号</param>
        /// <returns></returns>
        public static decimal GetTax_Rto(string prdNo, string dep, string cusNo)
        {
            // When the connection is OFFLINE or ApplicationHelper.ServerConectioning is false, the
            // rate comes from the local cache through the same priority loop as GetOFFLineTax_Rto.
            // Otherwise the remote "Tax.rem" request decides. dep is sent only on the remote path.
            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.OFFLINE || ApplicationHelper.ServerConectioning == false)
            {
                string taxSet = CompHelper.Information.SystemInfo.SELTAX; //系统基本设定优先等级
                if (string.IsNullOrEmpty(taxSet)) taxSet = "1;2;3";//默认值
                string TempSet = "";
                decimal Tax_Rto = 0;
                string[] arrTemp = taxSet.Split(';');
                DataRow drTemp;
                foreach (string temp in arrTemp)
                {
                    TempSet = temp;
                    if (TempSet == "1")
                    {
                        if (Tax_Rto == 0)
                        {
                            drTemp = new DataAssistant().LocalDataAssistant("PRDT_CUS").Find(prdNo, cusNo);
                            if (drTemp != null)
                            {
                                Tax_Rto = Convert2Decimal(drTemp["RTO_TAX"]);
                            }
                        }
                    }
                    else if (TempSet == "2")
                    {
                        if (Tax_Rto == 0)
                        {
                            drTemp = new DataAssistant().LocalDataAssistant("PRDT").Find(prdNo);
                            if (drTemp != null)
                            {
                                Tax_Rto = Convert2Decimal(drTemp["SPC_TAX"]);
                            }
                        }
                    }
                    else if (TempSet == "3")
                    {
                        if (Tax_Rto == 0)
                        {
                            drTemp = new DataAssistant().LocalDataAssistant("CUST").Find(cusNo);
                            if (drTemp != null)
                            {
                                Tax_Rto = Convert2Decimal(drTemp["RTO_TAX"]);
                            }
                        }
                    }
                }
                
                return Tax_Rto;
            }
            else
            {
                // Remote path: the GET_TAX_RTO selector with a null value, plus product,
                // department and customer.
                var dicParameter = new Dictionary<string, object>();
                dicParameter.Add("GET_TAX_RTO", null);
                dicParameter.Add("PRD_NO", prdNo);
                dicParameter.Add("DEP", dep);
                dicParameter.Add("CUS_NO", cusNo);
                return CDecimalDataManager.GetDecimal("Tax.rem", dicParameter);
            }
        }
        
        /// <summary>
        /// 批量获取配送购销单税率（优先级）1、品号客户2、品目3、客户
        /// </summary>
        /// <param name="draBody">表身</param>
        public static void SetTax_Rto(DataRow[] draBody, string dep,string cusNo)
        {
            // Builds one request for all rows. Each PRD_NO becomes a key with an empty value, and
            // the indexer is used rather than Add, so a product repeated across rows collapses
            // into one entry instead of throwing.
            var dicPara = new Dictionary<string, object>();
            dicPara.Add("DEP", dep);
            dicPara.Add("CUS_NO", cusNo);

            var dicPrdTax = new Dictionary<string, object>();
            foreach(var dr in draBody)
                dicPrdTax[dr["PRD_NO"].ToString()] = string.Empty;

            // The dictionary returned by UpdateDictionary is read by product number and applied to
            // every row with that product. Rows whose product is missing from the reply keep their
            // existing TAX_RTO.
            var dicPrdTaxRes = CDictionaryDataManager.UpdateDictionary("Tax.rem", dicPrdTax, dicPara);
            foreach(var dr in draBody)
                if(dicPrdTaxRes.ContainsKey(dr["PRD_NO"].ToString()))
                    dr["TAX_RTO"] = dicPrdTaxRes[dr["PRD_NO"].ToString()];
        }

        /// <summary>
        /// 按优先级别获取配送购销单税率
        /// </summary>
        /// <param name="prdNo">料号</param>
        /// <returns></returns>
        public static decimal GetTax_Rto_Ex(string _option,DataRow _dr,string prdNo,string dep,string cusNo)
        {
            // Starts from the row's own TAX_RTO. _option is a ';' list in which code 2 calls
            // GetTax_Rto and every other code takes the row rate, each step applying only while
            // the result is still 0. Only "" is replaced by "1;2", so a null _option throws at
            // Split.
            decimal Tax_Rto = Convert2Decimal(_dr["TAX_RTO"]);     //整单的税率
            //当前字典设置为空 暂时用这个1;2代替
            if (_option == "")
            {
                _option = "1;2";
            }
            string TempSet = "";
            decimal temp_Tax_Rto = 0;
            // Example: with "1;2" and a row TAX_RTO of 13, the result is 13 and GetTax_Rto is
            // never called; with TAX_RTO 0 the loop falls through to GetTax_Rto. With "2;1", a
            // nonzero GetTax_Rto result wins over the row rate.
            foreach (string temp in _option.Split(';'))
            {
                TempSet = temp;
                if (TempSet == "1")            //购销单
                {
                    if (temp_Tax_Rto == 0)
                    {
                        temp_Tax_Rto = Tax_Rto;
                    }
                }
                else if (TempSet == "2")      //品号表
                {
                    if (temp_Tax_Rto == 0)
                    {
                        temp_Tax_Rto = GetTax_Rto(prdNo,dep,cusNo);
                    }
                }
                else                             //整单
                {
                    if (temp_Tax_Rto == 0)
                    {
                        temp_Tax_Rto = Tax_Rto; 
                    }
                }

            }
            return temp_Tax_Rto;
        }
        /// <summary>
        /// 最大量提示:核对某料号大于身体许可量
        /// </summary>
        /// <param name="drExceeds"></param>
        /// <param name="qtyField"></param>
        /// <returns></returns>
        public static string GetExceedMessage(DataRow[] drExceeds, string prdNoField, string unitField,
                                               string qtyField, string qtyFieldOrignal, Dictionary<string, string> lstFields)
        {
            // Passes false for _isOrgQty2Main, so the qtyFieldOrignal value is used without
            // multiplying it by the pack factor.
            return GetExceedMessage(drExceeds, prdNoField, unitField, qtyField, qtyFieldOrignal, lstFields,false);
        }

        /// <summary>
        /// 最大量提示:核对某料号大于身体许可量
        /// </summary>
        /// <param name="drExceeds"></param>
        /// <param name="qtyField"></param>
        /// <param name="_isOrgQty2Main">是否原始值维护到主单位上</param>
        /// <returns></returns>
        public static string GetExceedMessage(DataRow[] drExceeds, string prdNoField, string unitField,
                                               string qtyField, string qtyFieldOrignal, Dictionary<string, string> lstFields, bool _isOrgQty2Main)
        {
            // Builds one message line for each row whose quantity, converted to the main unit,
            // exceeds its allowed quantity. Rows within their limits add nothing, so an empty
            // string means no row exceeds.
            DataRow drPrdt = null;
            string prdno = "";
            string pkUnit = "1";
            decimal pkQty = 1;
            decimal curQty = 0;
            decimal exceedQty = 0;
            string msg = "";
            string sl_exceed_type = "";
            string sl_exceed_org_all_type = "";

            for (int i = 0; i < drExceeds.Length; i++)
            {
                DataRow drExceed = drExceeds[i];
                // Both ExtendedProperties settings are read only from the first row's DataSet and
                // then applied to every row. That first row must belong to a table inside a
                // DataSet.
                if (i == 0)
                {
                    //允许溢短报表中的定义需要在主单转入时把外箱数填入库存单位中 故需判断是否为外箱
                    if (drExceed.Table.DataSet.ExtendedProperties.ContainsKey("QTY_EXCEED"))
                        sl_exceed_type = drExceed.Table.DataSet.ExtendedProperties["QTY_EXCEED"].ToString();

                    //获取品号超交允许溢短
                    if (drExceed.Table.DataSet.ExtendedProperties.ContainsKey("QTY_SO_ORG_ALL"))
                        sl_exceed_org_all_type = drExceed.Table.DataSet.ExtendedProperties["QTY_SO_ORG_ALL"].ToString();
                }

                // Per-row values are reset so nothing carries over from the previous row.
                pkQty = 1;
                curQty = 0;
                exceedQty = 0;
                prdno = drExceed[prdNoField].ToString();
                pkUnit = drExceed[unitField].ToString();
                drPrdt = GetPrdtByPrd_No(prdno);
                if (drPrdt != null)
                {
                    // Unit "2" or "3" takes PK2_QTY or PK3_QTY from the product as the factor to
                    // the main unit. Any other unit, a missing product or an empty factor leaves
                    // the factor at 1. For example, unit 2 with PK2_QTY 12 and a quantity of 5
                    // gives curQty 60.
                    switch (pkUnit)
                    {
                        case "2":
                            if (drPrdt["PK2_QTY"].ToString().Length > 0)
                                pkQty = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                            break;
                        case "3":
                            if (drPrdt["PK3_QTY"].ToString().Length > 0)
                                pkQty = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                            break;
                    }
                }

                if (drExceed[qtyField].ToString().Length > 0)
                    curQty = Convert.ToDecimal(drExceed[qtyField]) * pkQty;

                // The allowance is computed only when qtyFieldOrignal holds a value. Otherwise it
                // stays 0, and any positive current quantity is reported.
                if (drExceed[qtyFieldOrignal].ToString().Length > 0)
                {
                    if (_isOrgQty2Main)
                    {
                        exceedQty = Convert.ToDecimal(drExceed[qtyFieldOrignal]) * pkQty;
                    }
                    else
                    {
                        exceedQty = Convert.ToDecimal(drExceed[qtyFieldOrignal]);
                    } 
                    // For Modified or Unchanged rows, the row's own original quantity, in main
                    // units, is added to the allowance. For example, an allowance of 40 plus an
                    // original quantity of 5 in unit 2 with PK2_QTY 12 gives 100.
                    if (drExceed.RowState == DataRowState.Modified || drExceed.RowState == DataRowState.Unchanged)
                        if (drExceed[qtyField, DataRowVersion.Original].ToString().Length > 0)
                            exceedQty += Convert.ToDecimal(drExceed[qtyField, DataRowVersion.Original]) * pkQty;

                    // When QTY_EXCEED is "3", the product's RTO_PC percentage widens the
                    // allowance. The product is found through the fixed PRD_NO column rather than
                    // prdNoField. The base is the column named by QTY_SO_ORG_ALL when that name is
                    // set and the column has a value; otherwise it is the allowance so far. For
                    // example, an allowance of 100 with RTO_PC 5 gives 100 + 100 × 5/100 = 105.
                    if (sl_exceed_type == "3")
                    {
                        DataRow drPrdtTemp = new DataAssistant().LocalDataAssistant("PRDT").Find(drExceed["PRD_NO"]);
                        if (drPrdtTemp != null)
                        {
                            decimal rto_pc = 0;
                            decimal rtn_qty = 0;
                            if (!string.IsNullOrEmpty(drPrdtTemp["RTO_PC"].ToString()))
                                rto_pc = Convert.ToDecimal(drPrdtTemp["RTO_PC"].ToString());
                            
                            //销退提供比例给未出货量的外箱数溢短使用
                            if (!string.IsNullOrEmpty(sl_exceed_org_all_type) && drExceed[sl_exceed_org_all_type] != null && !string.IsNullOrEmpty(drExceed[sl_exceed_org_all_type].ToString()))
                                rtn_qty = Convert.ToDecimal(drExceed[sl_exceed_org_all_type].ToString());
                            else
                                rtn_qty = exceedQty;

                            exceedQty += rtn_qty * (rto_pc / 100);
                        }
                    }
                }

                // On excess, each lstFields entry is appended as [value] followed by its label,
                // then the resource hint and the allowance, then a newline.
                if (curQty > exceedQty)
                {
                    foreach (KeyValuePair<string, string> kvp in lstFields)
                    {
                        msg += "[" + drExceed[kvp.Key.ToString()] + "]" + kvp.Value.ToString();
                    }
                    // The allowance is formatted with the system's POI_QTY decimal places; for
                    // example, 2 builds "{0:F2}", so 105 prints as 105.00.
                    string f = "{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString() + "}";
                    msg += Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.MAXKJL"] + string.Format(f, exceedQty) + "\n";
                }
            }

            return msg;
        }

        /// <summary>
        /// 检查品目中是否设定了库存超卖检核
        /// </summary>
        /// <param name="drExceeds"></param>
        /// <param name="prdNoField"></param>
        /// <param name="orignalItmField"></param>
        /// <param name="lstFields"></param>
        /// <returns></returns>
        public static string GetExceedMessage2(DataRow[] drExceeds, string prdNoField, string orignalItmField, Dictionary<string, string> lstFields)
        {
            // Flags rows whose product is in the cached PRDT table with a KND other than A, B or C
            // and whose orignalItmField is empty. Each flagged row adds its lstFields values as
            // [value] followed by the label, then a newline. Products missing from the cache are
            // never flagged.
            string msg = "";
            for (int i = 0; i < drExceeds.Length; i++)
            {
                DataRow drExceed = drExceeds[i];
                string prdno = drExceed[prdNoField].ToString();
                string orgItm = drExceed[orignalItmField].ToString();
                DataRow dr = new DataAssistant().LocalDataAssistant("PRDT").Find(prdno);
                if (dr != null && dr["KND"].ToString() != "A" && dr["KND"].ToString() != "B" && dr["KND"].ToString() != "C")
                {
                    if (string.IsNullOrEmpty(orgItm))
                    {
                        foreach (KeyValuePair<string, string> kvp in lstFields)
                        {
                            msg += "[" + drExceed[kvp.Key.ToString()] + "]" + kvp.Value.ToString();

                        }
                        msg += "\n";
                    }
                }
            }

            return msg;
        }
    }
}
