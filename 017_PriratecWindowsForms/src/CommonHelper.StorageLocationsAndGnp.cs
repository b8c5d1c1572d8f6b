/*
 * Provides static helpers for sales and stock screens. The first helper reads the settings for an
 * external member and coupon interface from locally cached tables, calls the GetEzrData overload,
 * and turns the JSON reply into CUST or COUPON tables; failures go into the Msg extended property
 * instead of being thrown. The storage-location (CHUW) helpers use the warehouse's CW_FLAG and the
 * company parameters SelWHCWCtlPrdt and CW_PRDT_CTRL_BY to decide whether a location editor is
 * enabled, which lookup window and filter it gets, and whether an entered location passes
 * validation. A further group links grid rows through FUN_ITM_HZ and a pre-item field and acts
 * only when CompInfo.CaseID is "132". Two flags come from server queries, and one of them stays
 * cached in m_UseOldSh until ClearSpcUseOldSh empties it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        #region 外部接口获取资料（会员号/优惠券）

        /// <summary>
        /// 获取外部数据接口资料（UserControls需要用，错误信息写入Msg）
        /// </summary>
        /// <param name="cpifID">接口ID</param>
        /// <returns>接口资料(Table名称为CUST,会员资料; COUPON,优惠资料或核销资料)</returns>
        public static PriratecDataSet GetEzrData(string cpifID, int typeID, string args)
        {
            // The empty data set is returned unchanged when the interface is missing, is not of
            // type EZR, or is stopped, so the caller then gets neither a table nor a Msg.
            PriratecDataSet priratecDs = new PriratecDataSet();

            // WEBPOS_CPIFS holds one row per interface ID, and its NAME becomes the bracketed
            // prefix of most messages below.
            DataRow dr = new DataAssistant().LocalDataAssistant("WEBPOS_CPIFS").Find(cpifID);
            if (dr != null && dr["TYPE_ID"].ToString() == "EZR")
            {
                // WEBPOS_CPIF stores settings as rows found by interface ID plus setting name,
                // each with a VALUE. The interface is skipped when STOP_ID is "T", and also when
                // the STOP_ID row is missing, because a null row fails this test.
                DataRow drPara = new DataAssistant().LocalDataAssistant("WEBPOS_CPIF").Find(cpifID, "STOP_ID");
                if (drPara != null && drPara["VALUE"].ToString() != "T")
                {
                    // APP_ID, TOKEN and URL stay empty strings when their setting rows are absent,
                    // and the call is still attempted with those values.
                    string appId = string.Empty;
                    drPara = new DataAssistant().LocalDataAssistant("WEBPOS_CPIF").Find(cpifID, "APP_ID");
                    if (drPara != null)
                    { appId = drPara["VALUE"].ToString(); }

                    string token = string.Empty;
                    drPara = new DataAssistant().LocalDataAssistant("WEBPOS_CPIF").Find(cpifID, "TOKEN");
                    if (drPara != null)
                    { token = drPara["VALUE"].ToString(); }

                    string url = string.Empty;
                    drPara = new DataAssistant().LocalDataAssistant("WEBPOS_CPIF").Find(cpifID, "URL");
                    if (drPara != null)
                    { url = drPara["VALUE"].ToString(); }

                    // Exceptions from the remote call or from reading the reply, such as a cast or
                    // a missing field, are caught below and turned into a Msg, so none of them
                    // leaves this method.
                    try
                    {
                        // typeID 1 looks up a member, typeID 2 resolves one coupon number to its
                        // promotion code, and typeID 3 sends args unchanged as the request body
                        // and expects an array of coupon results; any other typeID returns the
                        // empty set.
                        if (typeID == 1)
                        {
                            JObject rtnResult = null;
                            bool isMobile = true;
                            //GET_FROM_MOBILE
                            if (args.Length <= 11)
                            {
                                rtnResult = GetEzrData(appId, token, url, typeID, "{\"MobileNo\":\"" + args + "\"}");
                            }

                            // The lookup falls back to the member code when no mobile lookup was
                            // made or when its Status was false; isMobile records which request
                            // produced the final reply.
                            if (rtnResult == null || !Convert.ToBoolean(rtnResult["Status"]))
                            {
                                isMobile = false;
                                rtnResult = GetEzrData(appId, token, url, typeID, "{\"Code\":\"" + args + "\"}");
                            }

                            // If Status is still false after both attempts, the reply's Msg is
                            // stored with the interface-name prefix.
                            if (Convert.ToBoolean(rtnResult["Status"]))
                            {
                                JObject jsonObj = rtnResult["Result"] as JObject;

                                if (jsonObj == null)
                                {
                                    priratecDs.ExtendedProperties["Msg"] = "【" + dr["NAME"].ToString() + "】：驿氪会员资料异常！";
                                    return priratecDs;
                                }

                                // CUST is built with CARD_NO as its primary key and holds exactly
                                // one row, the found member.
                                priratecDs.Tables.Add("CUST");
                                priratecDs.Tables["CUST"].Columns.Add("CARD_NO");
                                priratecDs.Tables["CUST"].Columns.Add("NAME");
                                priratecDs.Tables["CUST"].Columns.Add("CELL_NO");
                                priratecDs.Tables["CUST"].Columns.Add("E_MAIL");
                                priratecDs.Tables["CUST"].Columns.Add("CARD_CLS");
                                // JF and BTH_DAY are typed columns, so Bonus and Birthday are
                                // assigned below only when non-empty; otherwise they stay DBNull
                                // instead of converting an empty string.
                                priratecDs.Tables["CUST"].Columns.Add("JF", typeof(decimal));
                                priratecDs.Tables["CUST"].Columns.Add("BTH_DAY", typeof(DateTime));
                                priratecDs.Tables["CUST"].PrimaryKey = new DataColumn[] { priratecDs.Tables["CUST"].Columns["CARD_NO"] };

                                DataRow dr1 = priratecDs.Tables["CUST"].NewRow();
                                dr1["CARD_NO"] = jsonObj["Code"];
                                dr1["NAME"] = jsonObj["Name"];
                                dr1["CELL_NO"] = jsonObj["MobileNo"];
                                dr1["E_MAIL"] = jsonObj["Email"];
                                dr1["CARD_CLS"] = jsonObj["Grade"];
                                // The null check on Bonus and Birthday covers only empty text;
                                // reading these fields assumes the reply contains them.
                                if (!string.IsNullOrEmpty(jsonObj["Bonus"].ToString())) { dr1["JF"] = jsonObj["Bonus"]; }
                                if (!string.IsNullOrEmpty(jsonObj["Birthday"].ToString())) { dr1["BTH_DAY"] = jsonObj["Birthday"]; }

                                priratecDs.Tables["CUST"].Rows.Add(dr1);

                                // GET_FROM_MOBILE is true when the member was found by mobile
                                // number and false when found by code.
                                priratecDs.ExtendedProperties["GET_FROM_MOBILE"] = isMobile;
                            }
                            else
                            {
                                // This message carries the reply's own Msg text after the
                                // interface name.
                                priratecDs.ExtendedProperties["Msg"] = "【" + dr["NAME"].ToString() + "】：" + rtnResult["Msg"].ToString();
                            }
                        }
                        else if (typeID == 2)
                        {
                            // The coupon number is placed inside the JSON text as a CouponNo
                            // string value.
                            JObject rtnResult = GetEzrData(appId, token, url, typeID, "{\"CouponNo\":\"" + args + "\"}");
                            if (Convert.ToBoolean(rtnResult["Status"]))
                            {
                                JObject jsonObj = rtnResult["Result"] as JObject;

                                if (jsonObj == null)
                                {
                                    priratecDs.ExtendedProperties["Msg"] = "【" + dr["NAME"].ToString() + "】：驿氪优惠券资料异常！";
                                    return priratecDs;
                                }

                                // A true Status only means the call succeeded. The coupon's own
                                // outcome is in Code: "200" means usable, and any other value
                                // reports the reply's Message without the interface-name prefix.
                                if (jsonObj["Code"].ToString() == "200")
                                {
                                    // A usable coupon with an empty PromotionCode yields a message
                                    // and no COUPON table.
                                    if (string.IsNullOrEmpty(jsonObj["PromotionCode"].ToString()))
                                    {
                                        priratecDs.ExtendedProperties["Msg"] = "【" + dr["NAME"].ToString() + "】：优惠券未设置促销代号，请联系商家！"; //促销代号为空
                                    }
                                    else
                                    {
                                        // This COUPON layout has SERIAL_NO as primary key plus
                                        // CPR_NO, unlike the typeID 3 layout, which has REM.
                                        priratecDs.Tables.Add("COUPON");
                                        priratecDs.Tables["COUPON"].Columns.Add("SERIAL_NO");
                                        priratecDs.Tables["COUPON"].Columns.Add("CPR_NO");
                                        priratecDs.Tables["COUPON"].PrimaryKey = new DataColumn[] { priratecDs.Tables["COUPON"].Columns["SERIAL_NO"] };

                                        DataRow dr1 = priratecDs.Tables["COUPON"].NewRow();
                                        dr1["SERIAL_NO"] = jsonObj["CouponNo"];
                                        dr1["CPR_NO"] = jsonObj["PromotionCode"];
                                        priratecDs.Tables["COUPON"].Rows.Add(dr1);
                                    }
                                }
                                else
                                {
                                    priratecDs.ExtendedProperties["Msg"] = jsonObj["Message"].ToString();
                                }
                            }
                            else
                            {
                                // Unlike the member and write-off branches, this failure message
                                // has no interface-name prefix.
                                priratecDs.ExtendedProperties["Msg"] = rtnResult["Msg"].ToString();
                            }
                        }
                        else if (typeID == 3)
                        {
                            // args is the whole request body here, so the caller builds the JSON
                            // itself.
                            JObject rtnResult = GetEzrData(appId, token, url, typeID, args);
                            if (Convert.ToBoolean(rtnResult["Status"]))
                            {
                                // Result must be a JSON array; each element becomes one row
                                // holding the coupon number and its Message in REM.
                                JArray jsonArray = rtnResult["Result"] as JArray;

                                if (jsonArray == null)
                                {
                                    priratecDs.ExtendedProperties["Msg"] = "【" + dr["NAME"].ToString() + "】：驿氪优惠券核销资料异常！";
                                    return priratecDs;
                                }
                                priratecDs.Tables.Add("COUPON");
                                priratecDs.Tables["COUPON"].Columns.Add("SERIAL_NO");
                                priratecDs.Tables["COUPON"].Columns.Add("REM");
                                priratecDs.Tables["COUPON"].PrimaryKey = new DataColumn[] { priratecDs.Tables["COUPON"].Columns["SERIAL_NO"] };

                                // SERIAL_NO is the primary key, so a repeated CouponNo or a
                                // non-object element raises an exception during the loop, which
                                // the catch turns into a Msg; rows added before that point stay in
                                // the table.
                                foreach (JToken jt in jsonArray)
                                {
                                    JObject jo = (JObject)jt;
                                    DataRow dr1 = priratecDs.Tables["COUPON"].NewRow();
                                    dr1["SERIAL_NO"] = jo["CouponNo"];
                                    dr1["REM"] = jo["Message"];
                                    priratecDs.Tables["COUPON"].Rows.Add(dr1);
                                }
                            }
                            else
                            {
                                priratecDs.ExtendedProperties["Msg"] = "【" + dr["NAME"].ToString() + "】：" + rtnResult["Msg"].ToString();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message joins the interface name with the exception text.
                        priratecDs.ExtendedProperties["Msg"] = "【" + dr["NAME"].ToString() + "】：" + ex.Message;
                    }
                }
            }

            return priratecDs;
        }

        #endregion 外部接口获取资料（会员号/优惠券）

        /// <summary>
        /// 获取是否使用sh assist: SPC_COMP F4 = T and "USE_OLD_SH"= T
        /// </summary>
        /// <returns></returns>
        public static string SpcUseOldSh
        {
            get
            {
                // m_UseOldSh works as a lazy cache. An empty string means not yet loaded; after
                // the first read it holds "T" or "F" until ClearSpcUseOldSh empties it again.
                if (m_UseOldSh == "")
                {
                    // The User.rem dictionary query asks for the USE_OLD_SH field of the company
                    // parameters. Only an exact "T" sets the flag, and a null dictionary gives
                    // "F".
                    Dictionary<string, object> pPar1 = new Dictionary<string, object>();
                    pPar1.Add("GET_SPCDROPINFO", "T");
                    pPar1.Add("SPC_COMP", "T");
                    pPar1.Add("FIELDS", "USE_OLD_SH");
                    Dictionary<string, object> ApdDic = CDictionaryDataManager.GetDictionary("User.rem", pPar1);
                    if (ApdDic != null && ApdDic["USE_OLD_SH"].ToString() == "T")
                    {
                        m_UseOldSh = "T";
                    }
                    else
                    {
                        m_UseOldSh = "F";
                    }
                }

                return m_UseOldSh;
            }
        }

        /// <summary>
        /// 徐州新用打印模式：PSWD_PROP_PRT_MODID_PDA_SER_BILMOD
        /// </summary>
        /// <returns></returns>
        public static string UseOldPdaPrint
        {
            get
            {
                // Unlike SpcUseOldSh, this value is not cached, so each read makes a server query.
                // The result is "T" when the first returned table has at least one row, and "F"
                // otherwise, including for a null or table-less data set.
                string rtnStr = "";
                Dictionary<string, object> pPara = new Dictionary<string, object>();
                pPara.Add("PSWD_PROP_PRT_MODID_PDA_SER_BILMOD", "T");
                PriratecDataSet ds = CDataSetDataManager.GetDataSet("Query_Service.rem", pPara);//BC_PDA发货单据打印
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    rtnStr = "T";
                }
                else
                {
                    rtnStr = "F";
                }
                return rtnStr;
            }
        }

        public static void ClearSpcUseOldSh()
        {
            // Emptying the cache makes the next SpcUseOldSh read query the server again, for
            // example after parameters change.
            m_UseOldSh = "";
        }

        /// <summary>
        /// 获取簇号
        /// </summary>
        /// <param name="dtBody"></param>
        public static string GetBilNos(DataTable dtBody, string bilNoFieldName)
        {
            // The method builds a short label for the distinct non-empty bill numbers in the
            // column: the first one in row order, plus a count when there are several. For
            // example, A001, A002, A001 gives "A001-2"; a single distinct value gives just that
            // value; no values give an empty string.
            string returnValue = string.Empty;

            // hBilNo only records values already seen, so each bill number is counted once.
            Hashtable hBilNo = new Hashtable();
            // The filter expression skips null and empty values. The column name is concatenated
            // into it without brackets.
            DataRow[] drs = dtBody.Select("isnull(" + bilNoFieldName + ",'')<>''");
            foreach (DataRow dr in drs)
            {
                if (!hBilNo.ContainsKey(dr[bilNoFieldName].ToString()))
                {
                    hBilNo.Add(dr[bilNoFieldName].ToString(), "");

                    if (string.IsNullOrEmpty(returnValue))
                    {
                        returnValue = dr[bilNoFieldName].ToString();
                    }
                }
            }

            // The suffix is the number of distinct values, counting the first one.
            if (!string.IsNullOrEmpty(returnValue) && hBilNo.Count > 1)
            {
                returnValue = returnValue + "-" + hBilNo.Count.ToString();
            }

            return returnValue;
        }

        /// <summary>
        /// 设置库位栏位（Enter控制）
        /// </summary>
        /// <param name="cpn">控件</param>
        /// <param name="prdNo">品号</param>
        /// <param name="wh">仓库</param>
        public static void SetChuwColumnEnter(System.ComponentModel.Component cpn, string prdNo, string wh)
        {
            // The location editor is usable only when the warehouse exists in MY_WH with CW_FLAG
            // "T". An unknown warehouse disables the editor the same way as a warehouse without
            // locations.
            DataRow row = new DataAssistant().LocalDataAssistant("MY_WH").Find(wh);
            if (row != null && row["CW_FLAG"].ToString() == "T")
            {
                // Only these two control types are handled; any other component is left unchanged,
                // here and in the filter setters.
                if (cpn is CGridTextBox4ButtonColumn)
                {
                    (cpn as CGridTextBox4ButtonColumn).Editor.Enabled = true;
                }
                else if (cpn is CTextBox4Button)
                {
                    (cpn as CTextBox4Button).ReadOnly = false;
                }

                // The choice list is limited to locations assigned to the product only when
                // SelWHCWCtlPrdt is "3" and the product's CWCTRL_ID is not "1". Every other case,
                // including an unknown product, lists all locations of the warehouse.
                if (CompHelper.Information.SPC_Comp["SelWHCWCtlPrdt"].ToString() == "3")
                {//检测库位必需输入
                    DataRow prdtRow = new DataAssistant().LocalDataAssistant("PRDT").Find(prdNo);
                    if (prdtRow != null && prdtRow["CWCTRL_ID"].ToString() != "1")
                    {
                        //不使用库位管理，并且检测库位必需输入时才过滤
                        SetChuwColumnRowFilterByPrdt(cpn, prdNo, wh);
                    }
                    else
                    {
                        //使用库位或不检查库位输入时，只过滤仓库
                        SetChuwColumnRowFilterByWh(cpn, wh);
                    }
                }
                else
                {
                    //只根据品号、仓库过滤时，只过滤仓库
                    SetChuwColumnRowFilterByWh(cpn, wh);
                }
            }
            else
            {
                // When locations are not used, the editor is locked but not cleared, so a value
                // already entered remains.
                if (cpn is CGridTextBox4ButtonColumn)
                {
                    (cpn as CGridTextBox4ButtonColumn).Editor.Enabled = false;
                }
                else if (cpn is CTextBox4Button)
                {
                    (cpn as CTextBox4Button).ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// 设置库位栏位，只根据仓库过滤（Enter控制库是否可输入）
        /// </summary>
        /// <param name="cpn">控件</param>
        /// <param name="wh">仓库</param>
        public static void SetChuwColumnRowFilterByWh(System.ComponentModel.Component cpn, string wh)
        {
            // The lookup lists CW_WH rows of the given warehouse and returns their CHUW. Single
            // quotes in the warehouse code are doubled so the filter literal stays well-formed.
            string queryWinID = "CW_WH";
            string sourceColumn = "CHUW";
            string rowFilter = "WH='" + wh.Replace("'", "''") + "'";

            if (cpn is CGridTextBox4ButtonColumn)
            {
                CGridTextBox4ButtonColumn gtb4b = cpn as CGridTextBox4ButtonColumn;
                gtb4b.QueryWinID = queryWinID;
                gtb4b.ReturnFieldName = sourceColumn;
                gtb4b.RowFilter = rowFilter;
            }
            else if (cpn is CTextBox4Button)
            {
                // The stand-alone box receives the same three settings as the grid column.
                CTextBox4Button tb4b = cpn as CTextBox4Button;
                tb4b.QueryWinID = queryWinID;
                tb4b.ReturnFieldName = sourceColumn;
                tb4b.RowFilter = rowFilter;
            }
        }

        /// <summary>
        /// 设置库位栏位，根据品号和仓库过滤（注意，是过滤能选择的库位）
        /// </summary>
        /// <param name="cpn">控件</param>
        /// <param name="prdNo">品号</param>
        /// <param name="wh">仓库</param>
        public static void SetChuwColumnRowFilterByPrdt(System.ComponentModel.Component cpn, string prdNo, string wh)
        {
            // The method builds a WHERE clause for the product-location lookup. A product-specific
            // assignment is tried first, and when the local SQLite data has none for this
            // warehouse, the clause falls back to the product's group.
            string queryWinID = string.Empty;
            string sourceColumn = "CHUW";
            string sqlWhere = string.Empty;

            DataRow dr = new DataAssistant().LocalDataAssistant("PRDT").Find(prdNo);

            // CW_PRDT_CTRL_BY "2" reads assignments from PRDT_CW_XZ grouped by CWXZ_NO; any other
            // value reads PRDT_CW grouped by IDX_NO and the product's IDX1.
            if (CompHelper.Information.SPC_Comp["CW_PRDT_CTRL_BY"].ToString() == "2")
            {//分类控制库位
                queryWinID = "PRDT_CW_XZ";
                if (dr == null)
                {
                    // An unknown product gets a condition that is never true, so the lookup lists
                    // nothing.
                    sqlWhere = "1<>1";
                }
                else
                {
                    // Rows with an empty CWXZ_NO are assignments made for the single product. The
                    // join to CW_WH keeps only locations of the chosen warehouse, and the DEP test
                    // uses LoginUserHelper.DEPROOT.
                    sqlWhere = "CWXZ.DEP='" + LoginUserHelper.DEPROOT.Replace("'", "''")
                        + "' and CWXZ.PRD_NO='" + prdNo.Replace("'", "''")
                        + "' and CWXZ.CWXZ_NO='' and CW.WH='" + wh.Replace("'", "''") + "'";
                    // This probe runs the same condition against local data only to see whether
                    // product-level rows exist. The group fallback is used even if it also matches
                    // nothing, so the lookup can end up empty.
                    if (CLocalDataManager.GetSQLiteForSql("select CWXZ.CHUW from PRDT_CW_XZ CWXZ left join CW_WH CW on CW.CHUW=CWXZ.CHUW where " + sqlWhere).Tables[0].Rows.Count == 0)
                    {
                        // The fallback takes rows with an empty PRD_NO that match the product's
                        // CWXZ_NO group in this warehouse.
                        sqlWhere = "CWXZ.DEP='" + LoginUserHelper.DEPROOT.Replace("'", "''")
                       + "' and CWXZ.PRD_NO='' and CWXZ.CWXZ_NO='" + dr["CWXZ_NO"].ToString().Replace("'", "''")
                       + "' and CW.WH='" + wh.Replace("'", "''") + "'";
                    }
                }
            }
            else
            {//类别控制库位
                queryWinID = "PRDT_CW";
                if (dr == null)
                {
                    sqlWhere = "1<>1";
                }
                else
                {
                    // In this mode, product-specific rows are those with an empty IDX_NO, again
                    // limited by warehouse and DEPROOT.
                    sqlWhere = "PCW.DEP='" + LoginUserHelper.DEPROOT.Replace("'", "''")
                        + "' and PCW.PRD_NO='" + prdNo.Replace("'", "''")
                        + "' and PCW.IDX_NO='' and CW.WH='" + wh.Replace("'", "''") + "'";
                    // If no product-level PRDT_CW row exists locally for this warehouse, the
                    // condition switches to the product's IDX1 category.
                    if (CLocalDataManager.GetSQLiteForSql("select PCW.CHUW from PRDT_CW PCW left join CW_WH CW on CW.CHUW=PCW.CHUW where " + sqlWhere).Tables[0].Rows.Count == 0)
                    {
                        sqlWhere = "PCW.DEP='" + LoginUserHelper.DEPROOT.Replace("'", "''")
                       + "' and PCW.PRD_NO='' and PCW.IDX_NO='" + dr["IDX1"].ToString().Replace("'", "''")
                       + "' and CW.WH='" + wh.Replace("'", "''") + "'";
                    }
                }
            }

            // Both branches always set sqlWhere, so the WHERE keyword is always prefixed here.
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sqlWhere = " where " + sqlWhere;
            }

            // This sets SQLWhere instead of RowFilter. A RowFilter left by an earlier
            // SetChuwColumnRowFilterByWh call is not cleared here.
            if (cpn is CGridTextBox4ButtonColumn)
            {
                CGridTextBox4ButtonColumn gtb4b = cpn as CGridTextBox4ButtonColumn;
                gtb4b.QueryWinID = queryWinID;
                gtb4b.ReturnFieldName = sourceColumn;
                gtb4b.SQLWhere = sqlWhere;
            }
            else if (cpn is CTextBox4Button)
            {
                CTextBox4Button tb4b = cpn as CTextBox4Button;
                tb4b.QueryWinID = queryWinID;
                tb4b.ReturnFieldName = sourceColumn;
                tb4b.SQLWhere = sqlWhere;
            }
        }

        /// <summary>
        /// 检测该仓库品号下该库位是否存在（先库位主档检查库位是否存在与仓库这不，再在库位品控档中检查库位是否存在与品号下）
        /// </summary>
        /// <param name="prdNo">品号</param>
        /// <param name="wh">仓库</param>
        /// <param name="chuw">库位</param>
        /// <returns></returns>
        public static bool IsExistsChuw(string prdNo, string wh, string chuw)
        {
            string msg = string.Empty;
            // This overload shows any message to the user and discards its text.
            return IsExistsChuw(prdNo, wh, chuw, true, out msg);
        }

        /// <summary>
        /// 检测该仓库品号下该库位是否存在（先库位主档检查库位是否存在与仓库这不，再在库位品控档中检查库位是否存在与品号下）
        /// </summary>
        /// <param name="prdNo">品号</param>
        /// <param name="wh">仓库</param>
        /// <param name="chuw">库位</param>
        /// <returns></returns>
        public static bool IsExistsChuw(string prdNo, string wh, string chuw, bool isShowMessage, out string msg)
        {
            // False means a hard failure. A missing product-location assignment under
            // SelWHCWCtlPrdt "2" fills msg but still returns true, so it acts as a warning.
            bool isNotError = true;
            msg = string.Empty;

            //检查库位存不存在
            DataRow row = new DataAssistant().LocalDataAssistant("CW_WH").Find(chuw);
            // The location must exist in CW_WH and belong to the given warehouse; this check runs
            // whatever the company parameters are.
            if (row == null || row["WH"].ToString() != wh)
            {//库位不存在，或者库位不属于该仓库
                msg = ResourceHelper.ResourceManager["COMMON.HINT.CHUW_NOTEXIST"];
                isNotError = false;
            }
            else if (CompHelper.Information.SPC_Comp["SelWHCWCtlPrdt"].ToString() == "2" || CompHelper.Information.SPC_Comp["SelWHCWCtlPrdt"].ToString() == "3")
            {//输入库位必需检测库位，需要检查品号库位控制
                // Product checks run only when SelWHCWCtlPrdt is "2" or "3"; an unknown product is
                // then an error at both levels.
                DataRow prdtRow = new DataAssistant().LocalDataAssistant("PRDT").Find(prdNo);
                if (prdtRow == null)
                {//品号不存在
                    msg = ResourceHelper.ResourceManager["COMMON.HINT.PRDT_NOT_EXIST"];
                    isNotError = false;
                }
                else if (prdtRow["CWCTRL_ID"].ToString() != "1")
                {//启用了库位管理时才检查
                    // Only products whose CWCTRL_ID is not "1" are checked against assignments. A
                    // product-specific row is tried first, then the row for the product's group
                    // (CWXZ_NO in this mode, IDX1 in the other), in the same order as the lookup
                    // filter in SetChuwColumnRowFilterByPrdt.
                    if (CompHelper.Information.SPC_Comp["CW_PRDT_CTRL_BY"].ToString() == "2")
                    {//分类控制库位
                        row = new DataAssistant().LocalDataAssistant("PRDT_CW_XZ").Find(LoginUserHelper.DEPROOT, prdNo, "", chuw);
                        if (row == null)
                        {//该品号库位不存在
                            row = new DataAssistant().LocalDataAssistant("PRDT_CW_XZ").Find(LoginUserHelper.DEPROOT, "", prdtRow["CWXZ_NO"], chuw);
                            if (row == null)
                            {//该品号库位不存在
                                msg = ResourceHelper.ResourceManager["SYS.SETPARA.SEL_WHCWCTLPRDT"];
                                // Level "3" makes the missing assignment an error, while level "2"
                                // leaves it as a warning message.
                                if (CompHelper.Information.SPC_Comp["SelWHCWCtlPrdt"].ToString() == "3")
                                {
                                    isNotError = false;
                                }
                            }
                        }
                    }
                    else
                    {//类别控制库位
                        // The PRDT_CW key has one more part than PRDT_CW_XZ; the product-specific
                        // row has empty values in both middle parts.
                        row = new DataAssistant().LocalDataAssistant("PRDT_CW").Find(LoginUserHelper.DEPROOT, prdNo, "", "", chuw);
                        if (row == null)
                        {//该品号库位不存在
                            row = new DataAssistant().LocalDataAssistant("PRDT_CW").Find(LoginUserHelper.DEPROOT, "", "", prdtRow["IDX1"], chuw);
                            if (row == null)
                            {//该品号库位不存在
                                msg = ResourceHelper.ResourceManager["SYS.SETPARA.SEL_WHCWCTLPRDT"];
                                if (CompHelper.Information.SPC_Comp["SelWHCWCtlPrdt"].ToString() == "3")
                                {
                                    isNotError = false;
                                }
                            }
                        }
                    }
                }
            }

            // When isShowMessage is true, a warning is shown too, even though the method then
            // returns true.
            if (isShowMessage && !string.IsNullOrEmpty(msg))
            {
                CMessageBox.Show(msg);
            }

            return isNotError;
        }

        /// <summary>
        /// 检查是否禁用批号
        /// </summary>
        /// <param name="pPrdNo"></param>
        /// <returns></returns>
        public static bool IsDisableBatNo(string pPrdNo)
        {
            //参数设定檔UNBAT_NOINPUT=T时
            //禁用条件：1)品號不管控批號，主檔CHK_BAT!=T;
            //说明：启用时批号输入框：不能输入，单身没有批号栏位时增加批号栏位，Enter/tab移位方式跳过批号栏位

            if (CompHelper.Information.SPC_Comp["UNBAT_NOINPUT"].ToString() == "T"
                && pPrdNo != "")
            {
                // Batch entry is disabled only when UNBAT_NOINPUT is "T", the product code is
                // non-empty, the product exists, and its CHK_BAT is not "T". An unknown product
                // keeps batch input enabled.
                DataRow prdtRow = new DataAssistant().LocalDataAssistant("PRDT").Find(pPrdNo);
                if (prdtRow != null && prdtRow["CHK_BAT"].ToString() != "T")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 包含镜片检材
        /// </summary>
        /// <returns>/returns>
        public static bool CheckIsJingPianMarkX(string pPrdNo)
        {
            if (CompInfo.CaseID == "132")
            {
                // The result is true only when CaseID is "132" and the product's PRDT_GLASSES row
                // has PRD_TYPE "3"; a product missing from that table gives false.
                DataRow dr = new DataAssistant().LocalDataAssistant("PRDT_GLASSES").Find(pPrdNo);
                if (dr != null && dr["PRD_TYPE"].ToString() == "3")
                {//镜片类型为3时才显示
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 检查是否笛躯上的字段
        /// </summary>
        /// <returns>/returns>
        public static bool CheckIsGnpSpeField(string pFieldName)
        {
            // The fixed list is rebuilt on every call and matched by exact, case-sensitive name;
            // any name not listed gives false.
            List<string> fieldList = new List<string>() { "RS_NO", "COR_NO", "FUN_TYPE_HZ", "FUN_ITM_HZ", "MC_HZ", "JIA_G_HZ", "XJG_HZ", "SJ_HZ", "JW_HZ",
                "MB_NO", "BS_NO", "TD_NO", "ZJ_NO", "QT_NO", "MC_NO", "JIA_G_NO", "XJG_NO", "SJ_NO", "JW_NO", "PX_HZ", "ZDZJ_HZ", "TD_ID" };//上隻
            if (fieldList.Contains(pFieldName))
            { return true; }

            return false;
        }

        /// <summary>
        /// 检查业务配件笛躯上的字段是否可编辑
        /// </summary>
        /// <returns>/returns>
        public static bool CheckSerPrdCanEditField(string pFieldName)
        {
            // UP is the only field in this list; the match is exact and case-sensitive.
            List<string> fieldList = new List<string>() { "UP" };
            if (fieldList.Contains(pFieldName))
            { return true; }

            return false;
        }

        /// <summary>
        /// 检测笛躯是业务配件还是主件
        /// </summary>
        public static string CheckGnpMainOrSerPrd(DataRow row, string preItmFieldName)
        {
            // A row with a non-empty FUN_ITM_HZ is classed as an accessory (SER_PRD) without
            // further checks.
            if (row["FUN_ITM_HZ"].ToString() != "")
            { return "SER_PRD"; }

            DataRow[] drs = null;
            if (row[preItmFieldName].ToString() != "")
            {
                // Otherwise, the row is MAIN when another row in its table has FUN_ITM_HZ equal to
                // this row's pre-item value. For example, a row with PRE_ITM 3 is MAIN if some row
                // has FUN_ITM_HZ 3, and gets "" when none does or when its pre-item is empty.
                drs = row.Table.Select("FUN_ITM_HZ=" + row[preItmFieldName].ToString());
            }
            if (drs != null && drs.Length > 0)
            {
                return "MAIN";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 重选笛架业务配件
        /// </summary>
        public static bool ReSelectGnpPrd(CDataGrid cDataGrid1, System.Windows.Forms.CurrencyManager _cm)
        {
            // This overload uses PRE_ITM as the pre-item field.
            return ReSelectGnpPrd(cDataGrid1, _cm, "PRE_ITM");
        }

        /// <summary>
        /// 重选笛架业务配件
        /// </summary>
        public static bool ReSelectGnpPrd(CDataGrid cDataGrid1, System.Windows.Forms.CurrencyManager _cm, string preItmFieldName)
        {
            // For CaseID "132", the grid selection is kept consistent between main rows and their
            // accessories. Accessories whose main row is not selected are unselected, and every
            // accessory of a selected main row is selected. In other cases the method returns true
            // without changes.
            if (CompInfo.CaseID == "132")
            {
                // dicMain maps each FUN_ITM_HZ value to the row indexes of all its accessories,
                // and dicSelSerPrdMain maps it to the selected ones. allSelMain collects the
                // pre-item values of selected main rows.
                Dictionary<string, List<int>> dicMain = new Dictionary<string, List<int>>();
                List<string> allSelMain = new List<string>();
                Dictionary<string, List<int>> dicSelSerPrdMain = new Dictionary<string, List<int>>();

                // Row indexes are positions in this DataView and are passed as they are to
                // IsSelected, Select and UnSelect.
                DataView data = _cm.List as DataView;
                if (data.Count > 0)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        DataRowView rowView = data[i];
                        if (rowView["FUN_ITM_HZ"].ToString() != "")
                        {
                            if (dicMain.ContainsKey(rowView["FUN_ITM_HZ"].ToString()))
                            {
                                dicMain[rowView["FUN_ITM_HZ"].ToString()].Add(i);
                            }
                            else
                            {
                                dicMain.Add(rowView["FUN_ITM_HZ"].ToString(), new List<int>() { i });
                            }

                            if (cDataGrid1.IsSelected(i))
                            {
                                if (dicSelSerPrdMain.ContainsKey(rowView["FUN_ITM_HZ"].ToString()))
                                {
                                    dicSelSerPrdMain[rowView["FUN_ITM_HZ"].ToString()].Add(i);
                                }
                                else
                                {
                                    dicSelSerPrdMain.Add(rowView["FUN_ITM_HZ"].ToString(), new List<int>() { i });
                                }
                            }
                        }
                        else
                        {
                            if (cDataGrid1.IsSelected(i))
                            {
                                allSelMain.Add(rowView[preItmFieldName].ToString());
                            }
                        }
                    }
                }

                // Selecting accessories with no main row selected is rejected with a message and
                // returns false, leaving the selection untouched.
                if (dicSelSerPrdMain.Count > 0 && allSelMain.Count <= 0)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HZ_RSGRP.DELGNPSERPRDERR"]);
                    return false;
                }

                // An accessory keeps its selection only if its FUN_ITM_HZ equals the pre-item
                // value of some selected main row.
                foreach (KeyValuePair<string, List<int>> kvPair in dicSelSerPrdMain)
                {
                    if (!allSelMain.Contains(kvPair.Key))
                    {//主件是否还选择着，否则取消勾勾
                        foreach (int rowNo in kvPair.Value)
                        {
                            cDataGrid1.UnSelect(rowNo);
                        }
                    }
                }

                // Every accessory of each selected main row is then selected, even ones the user
                // had not ticked. For example, selecting a main row with PRE_ITM 2 selects all
                // rows whose FUN_ITM_HZ is 2.
                foreach (string rowStr in allSelMain)
                {
                    if (dicMain.ContainsKey(rowStr))
                    {
                        foreach (int rowNo in dicMain[rowStr])
                        {
                            cDataGrid1.Select(rowNo);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 更新笛躯上的字段值
        /// </summary>
        public static void SetGnpFieldValue(DataRow row, string preItmFieldName, List<string> updateFieldNameList)
        {
            if (CompInfo.CaseID == "132")
            {
                // Each listed field is copied from the main row to every row whose FUN_ITM_HZ
                // equals the main row's pre-item value; the value goes into the filter unquoted.
                DataRow[] drs = row.Table.Select("FUN_ITM_HZ=" + row[preItmFieldName].ToString());
                if (drs.Length > 0)
                {
                    foreach (DataRow drChild in drs)
                    {
                        foreach (string fieldName in updateFieldNameList)
                        {
                            drChild[fieldName] = row[fieldName];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 给笛架子项赋主件上的值
        /// </summary>
        public static void SetGnpFunTypeValue(DataRow row, DataRow rowSource)
        {
            if (CompInfo.CaseID == "132")
            {
                // The two values are copied as they are, so the row joins the same group as
                // rowSource; no other fields change.
                row["FUN_TYPE_HZ"] = rowSource["FUN_TYPE_HZ"];
                row["FUN_ITM_HZ"] = rowSource["FUN_ITM_HZ"];
            }
        }

        /// <summary>
        /// 配件转移用品号+仓库+笛架序号做主键，单据+项次作下从表关系
        /// </summary>
        public static void SetGnpSerPrdWHItm(DataTable dtTf, string preItmFieldName, string sourBilNo, string sourItm)
        {
            if (CompInfo.CaseID == "132")
            {
                // The method works in two passes. First, main rows are indexed by source bill
                // number and source item joined with "^"; then each accessory finds its main row
                // by the same bill number and its own FUN_ITM_HZ.
                Dictionary<string, DataRow> dic = new Dictionary<string, DataRow>();
                List<DataRow> drList = new List<DataRow>();
                foreach (DataRow dr in dtTf.Select())
                {
                    if (dr["FUN_ITM_HZ"].ToString() != "")
                    {
                        drList.Add(dr);
                    }
                    else
                    {
                        // Dictionary.Add throws if two main rows share the same bill number and
                        // item.
                        dic.Add(dr[sourBilNo].ToString() + "^" + dr[sourItm].ToString(), dr);
                    }
                }

                foreach (DataRow dr in drList)
                {
                    // Accessories whose main row is not in this table are left unchanged.
                    if (dic.ContainsKey(dr[sourBilNo].ToString() + "^" + dr["FUN_ITM_HZ"].ToString()))
                    {
                        DataRow drSer = dic[dr[sourBilNo].ToString() + "^" + dr["FUN_ITM_HZ"].ToString()];
                        // The accessory takes the main row's warehouse, and its FUN_ITM_HZ is
                        // rewritten from the source item to the main row's pre-item value. For
                        // example, a main row with source item 5 and PRE_ITM 2 moves its
                        // accessories from FUN_ITM_HZ 5 to 2.
                        dr["WH"] = drSer["WH"].ToString();
                        dr["FUN_ITM_HZ"] = drSer[preItmFieldName].ToString();
                    }
                }
            }
        }


        /// <summary>
        /// 检测仓库库位和库存量控管
        /// </summary>
        /// <param name="isDel">是否为删除</param>
        /// <param name="dtHead">表头</param>
        /// <param name="dtBody">表身</param>
        /// <param name="onlyCheckChuw">是否只检测库位</param>
        /// <param name="isQtyOut">是否出货</param>
        /// <returns>检测结果 "": 检测通过, : 错误信息</returns>
        public static string CheckWh(bool isDel, DataTable dtHead, DataTable dtBody, bool onlyCheckChuw, bool isQtyOut)
        { return CheckWh(isDel, dtHead, dtBody, "PRD_NO", "PRD_MARK", "WH", "CHUW", "BAT_NO", "RK_DD", "QTY", "UNIT", onlyCheckChuw, isQtyOut); }
    }
}
