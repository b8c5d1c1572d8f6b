/*
 * Checks document body rows against the quantities left on the source documents they were drawn
 * from, and builds a text message about rows whose quantity is over that limit.
 * GetExceedMessageByBilListOrSql works one row at a time: it converts the row quantity to base
 * units with the product's pack quantities, loads the matching source line through the
 * "BilList.rem" data set, may raise the limit by the product's RTO_PC percent, and adds the
 * configured fields of each row that is over. GetExceedMessage3 chooses a source table, column
 * list and match condition from the bill and source ids. It fetches all referenced source lines in
 * one "Report.rem" query whose WHERE clause joins the conditions with OR, then checks added or
 * modified rows and stops at the first one that is over. FormatItemNumber writes item numbers as
 * invariant-culture literals for both the SQL text and the DataTable filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

using Priratec.Common.CommonVar;
using Priratec.Global;
using static Priratec.Global.CompHelper;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CommonHelper 類別介面，處理PRIRATEC5.0重覆的通用功能
    /// </summary>
    public static partial class CommonHelper
    {
        /// <summary>
        /// 取的超理送貨單數量訊息
        /// </summary>
        /// <param name="drExceeds">改變單身的DataRow</param>
        /// <param name="prdNoField">品號欄位</param>
        /// <param name="unitField">單位欄位</param>
        /// <param name="qtyField">可看到的數量欄位</param>
        /// <param name="qtyFieldOrignal">數量欄位的原始版本</param>
        /// <param name="lstFields">顯示訊息字段Dictionary</param>
        /// <param name="billistHt">單別字段Dictionary</param>
        /// <returns></returns>
        public static string GetExceedMessageByBilListOrSql(DataRow[] drExceeds, string prdNoField, string unitField, string qtyField, string qtyFieldOrignal, System.Collections.Generic.Dictionary<string, string> lstFields, System.Collections.Generic.Dictionary<string, object> billistHt)
        {
            // These working values are declared once for the whole loop; the pack multiplier and
            // the limit are set again at the start of each row that is checked.
            DataRow drPrdt = null;
            string prdNo = "";
            string unit = "1";
            decimal invtrPk2Qty = 1;

            decimal invtrQty = 0;
            decimal totalInvt = 0;

            string message = "";

            string qty_exceed = "";

            for (int i = 0; i < drExceeds.Length; i++)
            {
                // The QTY_EXCEED setting is read from the extended properties of the row's owning
                // DataSet. Once read, the value is kept for later rows, even when a later row's
                // data set has no such key.
                if (drExceeds[i].Table.DataSet.ExtendedProperties.ContainsKey("QTY_EXCEED"))
                {
                    qty_exceed = drExceeds[i].Table.DataSet.ExtendedProperties["QTY_EXCEED"].ToString();
                }

                // A row is skipped, and never reported, when its original-quantity field is empty
                // or not above zero. Convert.ToDecimal throws on text that is not numeric.
                if (string.IsNullOrEmpty(drExceeds[i][qtyFieldOrignal].ToString()) || (Convert.ToDecimal(drExceeds[i][qtyFieldOrignal]) <= 0))
                    continue;
                else
                {
                    // A multiplier of 1 means the quantity is already in base units; units other
                    // than "2" and "3", or a product that is not found, keep it at 1.
                    invtrPk2Qty = 1;
                    totalInvt = 0;
                    prdNo = drExceeds[i][prdNoField].ToString();
                    unit = drExceeds[i][unitField].ToString();
                    // The unit code selects PK2_QTY or PK3_QTY as the multiplier; a blank pack
                    // column leaves it at 1.
                    drPrdt = GetPrdtByPrd_No(prdNo);
                    if (drPrdt != null)
                    {
                        switch (unit)
                        {
                            case "2":
                                if (drPrdt["PK2_QTY"].ToString().Length > 0)
                                {
                                    invtrPk2Qty = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                                }
                                break;
                            case "3":
                                if (drPrdt["PK3_QTY"].ToString().Length > 0)
                                {
                                    invtrPk2Qty = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                                }
                                break;
                        }
                    }
                    // The checked quantity comes from the visible field, not the original one.
                    // Example: quantity 3 in unit "2" with PK2_QTY 12 gives invtrQty 36.
                    if (drExceeds[i][qtyField].ToString().Length > 0)
                    {
                        invtrQty = Convert.ToDecimal(drExceeds[i][qtyField]) * invtrPk2Qty;
                    }

                    //取得原始資料 對應最多的數量    
                    if (billistHt != null)
                    {
                        // The indexer throws KeyNotFoundException for any of these keys that
                        // billistHt lacks, so the caller must supply all of them. When billistHt
                        // is null this block is skipped, totalInvt stays 0, and any positive
                        // quantity counts as over.
                        string TF_TABLE_NAME = billistHt["TF_TABLE_NAME"].ToString();
                        string ORG_BIL_NO_FLD = billistHt["ORG_BIL_NO_FLD"].ToString();
                        string BIL_NO_FLD = billistHt["BIL_NO_FLD"].ToString();
                        string ORG_BIL_ITM_FLD = billistHt["ORG_BIL_ITM_FLD"].ToString();
                        string BIL_ITM_FLD = billistHt["BIL_ITM_FLD"].ToString();
                        string ORG_QTY_FLD = billistHt["ORG_YZ_QTY_FLD"].ToString();

                        // Single quotes are doubled so the values sit safely inside
                        // DataTable.Select string literals. Example: bill number O'1 becomes
                        // 'O''1'.
                        string strsql = string.Format("{0} = '{1}' AND {2} = '{3}'", ORG_BIL_NO_FLD, drExceeds[i][BIL_NO_FLD].ToString().Replace("'", "''"), ORG_BIL_ITM_FLD, drExceeds[i][BIL_ITM_FLD].ToString().Replace("'", "''"));
                        // The source data set is requested again for every row that is checked,
                        // with billistHt passed as its parameters.
                        Priratec.Common.CommonVar.PriratecDataSet sDataSet = CDataSetDataManager.GetDataSet("BilList.rem", billistHt);
                        DataRow[] drsOrg = sDataSet.Tables[billistHt["TF_TABLE_NAME"].ToString()].Select(strsql);

                        // For BIL_ID "BN" the limit comes from the QTY_KZ_ORG column; otherwise it
                        // comes from the column named by ORG_YZ_QTY_FLD. Only the first matching
                        // source row is used, and with no match the limit stays 0.
                        if (billistHt.ContainsKey("BIL_ID") && (billistHt["BIL_ID"].ToString() == "BN"))
                        {
                            // BN 取扣帳原始數量
                            if (drsOrg.Length > 0 && drsOrg[0]["QTY_KZ_ORG"] != null && !string.IsNullOrEmpty(drsOrg[0]["QTY_KZ_ORG"].ToString()))
                            {
                                totalInvt = Convert.ToDecimal(drsOrg[0]["QTY_KZ_ORG"]);
                            }
                        }
                        else
                        {
                            if (drsOrg.Length > 0 && drsOrg[0][ORG_QTY_FLD] != null && !string.IsNullOrEmpty(drsOrg[0][ORG_QTY_FLD].ToString()))
                            {
                                totalInvt = Convert.ToDecimal(drsOrg[0][ORG_QTY_FLD]);
                            }
                        }

                        // QTY_EXCEED "3" raises the limit by the product's RTO_PC percent.
                        // Example: a limit of 100 with RTO_PC 10 becomes 100 × 1.1 = 110. The
                        // product is looked up by the fixed PRD_NO column, not by prdNoField.
                        if (qty_exceed == "3")
                        {
                            LocalDataAssistant dalocal = new DataAssistant().LocalDataAssistant("PRDT");
                            drPrdt = dalocal.Find(drExceeds[i]["PRD_NO"]);
                            if (drPrdt != null)
                            {
                                decimal RTO_PC = 0;
                                if (!string.IsNullOrEmpty(drPrdt["RTO_PC"].ToString()))
                                    RTO_PC = Convert.ToDecimal(drPrdt["RTO_PC"].ToString());
                                totalInvt *= ((RTO_PC / 100) + 1);
                            }
                        }
                    }

                    // The test is strictly greater, so a quantity equal to the limit is accepted.
                    if (invtrQty > totalInvt)
                    {
                        // Each lstFields key is a column of the row and each value is the text
                        // written after it. Example: {"PRD_NO": " over"} yields "[A01] over".
                        foreach (KeyValuePair<string, string> k in lstFields)
                        {
                            message += ("[" + drExceeds[i][k.Key.ToString()] + "]" + k.Value.ToString());

                        }
                        // Each row that is over gets one line. With no such rows the result is an
                        // empty string.
                        message += "\n";
                    }
                }
            }
            return message;
        }
        /// <summary>
        /// Builds the over-limit message for a whole body table in three steps: it chooses the
        /// source table and query pieces from bilId and sourceId, runs one query for all referenced
        /// source lines, then checks added and modified rows one by one.
        /// </summary>
        public static string GetExceedMessage3(string bilId, string sourceId, DataTable BodyDt, string exceedType)
        {
            /// <summary>
            /// 訊息內容
            /// </summary>
            string message = "";
            /// <summary>
            /// 產生限制條件
            /// </summary>
            string rowCondition = "";
            /// <summary>
            /// 用來串SQL語句
            /// </summary>
            string tableName = "";
            /// <summary>
            /// 用來串SQL語句
            /// </summary>
            string condition = "";
            /// <summary>
            /// 用來表示要 加總資料的Fields的字串
            /// </summary>
            string calculateField = "";
            /// <summary>
            /// 用來串SQL語句
            /// </summary>
            string keyField = "";
            /// <summary>
            /// 用來串SQL語句
            /// </summary>
            string valueField = "";
            /// <summary>
            /// 用來表示 source 表身項次的欄位
            /// </summary>
            string sourceItemField = "";
            /// <summary>
            /// 用來表示 target 表身項次的欄位
            /// </summary>
            string targetItemField = "";

            // The "Old" variables hold the pack multiplier of the row's original unit.
            // invtrPk2QtyOld is not reset per row, so it keeps the last value set when the product
            // is not found or the original unit is not "1", "2" or "3".
            string prdNo = "";
            string unit = "1";
            decimal invtrPk2Qty = 1;
            decimal invtrQty = 1;
            string prdNoOld = "";
            string unitOld = "1";
            decimal invtrPk2QtyOld = 1;

            DataRow drPrdt = null;


            // Each pair of bilId and sourceId sets the table, the column list and a match
            // condition with placeholders {0} key, {1} bill number and {2} item. rowCondition
            // limits the check to body rows that reference a source. A keyField that starts with
            // "#" is literal text (the '#' is removed), not a column name.
            switch (bilId)
            {
                case "SA":
                    rowCondition = " ( (ISNULL(OS_NO,'')<>'') or (ISNULL(OM_NO,'')<>'') ) ";
                    if (sourceId == "SO") //訂單
                    {
                        // QTY is the source quantity minus the listed consumed columns, so it
                        // holds what remains. QTY_ORG is the full quantity, used for the
                        // percentage allowance.
                        calculateField = "OS_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_PS,0.00)-ISNULL(QTY_PS_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_POS";
                        condition = " (OS_ID='{0}' AND OS_NO='{1}' AND PRE_ITM={2}) ";
                        keyField = "OS_ID";
                        valueField = "OS_NO";
                        sourceItemField = "OTH_ITM";
                        targetItemField = "PRE_ITM";
                    }
                    else if (sourceId == "OM") //製令單
                    {
                        calculateField = "OM_NO,PRD_NO,(ISNULL(QTY,0.00)- ISNULL(QTY_SA,0.00) -ISNULL(QTY_SA_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_FMOD";
                        condition = " (OM_ID='{0}' AND OM_NO='{1}' AND KEY_ITM={2}) ";
                        keyField = "OM_ID";
                        valueField = "OM_NO";
                        sourceItemField = "OM_ITM";
                        targetItemField = "KEY_ITM";
                    }
                    else if (sourceId == "CK") // 出貨單
                    {
                        calculateField = "CK_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_PS,0.00)-ISNULL(QTY_PS_UNSH,0.00) -ISNULL(QTY_PRE,0.00) -ISNULL(QTY_PRE_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_CK";
                        condition = " (CK_ID='{0}' AND CK_NO='{1}' AND PRE_ITM={2}) ";
                        // "#CK" fills the key placeholder with the literal CK, giving CK_ID='CK'.
                        keyField = "#CK";
                        valueField = "CK_NO";
                        sourceItemField = "OTH_ITM";
                        targetItemField = "PRE_ITM";
                    }
                    else if (sourceId == "LN") //借貨單
                    {
                        calculateField = "OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RTN,0.00)-ISNULL(QTY_RTN_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_BLN";
                        condition = " ( BL_ID='{0}' AND BL_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyField = "OS_ID";
                        valueField = "OS_NO";
                        sourceItemField = "OTH_ITM";
                        targetItemField = "PRE_ITM";
                    }
                    else if (sourceId == "SB") //出貨預備單
                    {
                        calculateField = "OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_SB,0.00)-ISNULL(QTY_SB_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_PSS";
                        condition = " ( PS_ID='{0}' AND PS_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyField = "OS_ID";
                        valueField = "OS_NO";
                        sourceItemField = "OTH_ITM";
                        targetItemField = "PRE_ITM";
                    }
                    else if (sourceId == "FH")
                    {
                        calculateField = "FH_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_USE,0.00)-ISNULL(QTY_USE_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_FHJH";
                        // Here keyField "#1" turns the placeholder into 1=1, so only FH_NO and
                        // ITM_FH narrow the match.
                        condition = " ( 1={0} AND FH_NO='{1}' AND ITM_FH={2}  ) ";
                        keyField = "#1";
                        valueField = "FH_NO";
                        sourceItemField = "OTH_ITM";
                        targetItemField = "ITM_FH";
                    }
                    else if (sourceId == "PC") //請購單
                    {
                        // PS_NO is aliased to OS_NO so the result has a column named by
                        // valueField, which the later per-row filter needs.
                        calculateField = "PS_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_SB,0.00)-ISNULL(QTY_SB_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_PSS";
                        condition = " ( PS_ID='{0}' AND PS_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyField = "OS_ID";
                        valueField = "OS_NO";
                        sourceItemField = "OTH_ITM";
                        targetItemField = "PRE_ITM";
                    }
                    break;
                case "PC":
                    rowCondition = " ( (ISNULL(OS_NO,'')<>'')  ) ";
                    if (sourceId == "PO") //合約
                    {
                        calculateField = "OS_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_PS,0.00)-ISNULL(QTY_PS_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_POS";
                        condition = " (OS_ID='{0}' AND OS_NO='{1}' AND EST_ITM={2}) ";
                        keyField = "OS_ID";
                        valueField = "OS_NO";
                        sourceItemField = "EST_ITM";
                        targetItemField = "EST_ITM";
                    }
                    else if (sourceId == "ZG") //暫估單
                    {
                        calculateField = "ZG_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RTN,0.00)-ISNULL(QTY_RTN_UNSH,0.00) -ISNULL(QTY_PC,0.00)-ISNULL(QTY_PC_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_ZG";
                        condition = " (ZG_ID='{0}' AND ZG_NO='{1}' AND OTH_ITM={2}) ";
                        keyField = "OS_ID";
                        valueField = "OS_NO";
                        sourceItemField = "OTH_ITM";
                        targetItemField = "OTH_ITM";
                    }
                    else if (sourceId == "TI") //鍛造單
                    {
                        calculateField = "TI_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_PS,0.00)-ISNULL(QTY_PS_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_TI";
                        condition = " (TI_ID='{0}' AND TI_NO='{1}' AND PRE_ITM={2}) ";
                        keyField = "OS_ID";
                        valueField = "OS_NO";
                        sourceItemField = "TI_ITM";
                        targetItemField = "PRE_ITM";
                    }
                    else if (sourceId == "BN") // 借貨/還貨單
                    {
                        calculateField = "OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RTN,0.00)-ISNULL(QTY_RTN_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_BLN";
                        condition = " ( BL_ID='{0}' AND BL_NO='{1}' AND EST_ITM={2}  ) ";
                        keyField = "OS_ID";
                        valueField = "OS_NO";
                        sourceItemField = "EST_ITM";
                        targetItemField = "EST_ITM";
                    }
                    else if (sourceId == "PB") //借貨單
                    {
                        calculateField = "OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_SB,0.00)-ISNULL(QTY_SB_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        tableName = "TF_PSS";
                        condition = " ( PS_ID='{0}' AND PS_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyField = "OS_ID";
                        valueField = "OS_NO";
                        sourceItemField = "OTH_ITM";
                        targetItemField = "PRE_ITM";
                    }
                    break;
                case "PO":
                    rowCondition = " ( (FREE_ID IS NULL OR FREE_ID <> 'T') and Isnull(QT_NO,'')<>''  ) ";
                    if (sourceId == "QS") //報價
                    {
                        calculateField = " QT_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        condition = "  (  QT_ID='{0}' and QT_NO='{1}' AND OTH_ITM={2} )";
                        keyField = "BIL_ID";
                        valueField = "QT_NO";
                        sourceItemField = "OTH_ITM";
                        tableName = "TF_QTS";
                        targetItemField = "OTH_ITM";
                    }
                    else if (sourceId == "SQ") //備標單
                    {
                        calculateField = "SQ_NO,PRD_NO, (ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        // keyField "#1=1" replaces the whole {0}, giving ( 1=1 and SQ_NO='...'
                        // ...).
                        condition = "  ( {0} and SQ_NO='{1}' AND EST_ITM={2}  )";
                        keyField = "#1=1";
                        valueField = "SQ_NO";
                        sourceItemField = "SQ_ITM";
                        tableName = "TF_SQ";
                        targetItemField = "EST_ITM";
                    }
                    else if (sourceId == "SO") //訂單
                    {
                        calculateField = "QT_NO,PRD_NO, (ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        condition = "  ( OS_ID='{0}' and OS_NO='{1}' AND EST_ITM={2} )";
                        keyField = "BIL_ID";
                        valueField = "QT_NO";
                        sourceItemField = "OTH_ITM";
                        tableName = "TF_POS";
                        targetItemField = "EST_ITM";
                    }
                    else if (sourceId == "JH") //鍛造單
                    {
                        calculateField = "QT_NO,PRD_NO, (ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        condition = "  ( {0} and  JH_NO='{1}' AND PRE_ITM={2}   )";
                        keyField = "#1=1";
                        valueField = "QT_NO";
                        sourceItemField = "OTH_ITM";
                        tableName = "TF_POS";
                        targetItemField = "PRE_ITM";
                    }
                    break;
                case "SO":
                    rowCondition = " ( Isnull(QT_NO,'')<>'' ) ";
                    if (sourceId == "YH" || sourceId == "YC" || sourceId == "YN") //預約單
                    {
                        calculateField = "QT_NO,PRD_NO, (ISNULL(QTY,0.00)-ISNULL(QTY_SO,0.00)-ISNULL(QTY_SO_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        condition = "  ( YH_ID='{0}' and YH_NO='{1}' AND KEY_ITM={2})";
                        keyField = "BIL_ID";
                        valueField = "QT_NO";
                        sourceItemField = "OTH_ITM";
                        tableName = "TF_DYH";
                        targetItemField = "KEY_ITM";
                    }
                    else if (sourceId == "PO") //合約
                    {
                        calculateField = "QT_NO,PRD_NO, (ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00)) as QTY ,ISNULL(QTY,0.00) AS QTY_ORG,UNIT";
                        condition = "  ( OS_ID='{0}' and OS_NO='{1}' AND EST_ITM={2} )";
                        keyField = "BIL_ID";
                        valueField = "QT_NO";
                        sourceItemField = "OTH_ITM";
                        tableName = "TF_POS";
                        targetItemField = "EST_ITM";
                    }
                    else if (sourceId == "QC") //報價
                    {
                        calculateField = "QT_NO,PRD_NO, ( ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        condition = "  (  QT_ID='{0}' and QT_NO='{1}' AND OTH_ITM={2})";
                        keyField = "#QC";
                        valueField = "QT_NO";
                        sourceItemField = "OTH_ITM";
                        tableName = "TF_QTS";
                        targetItemField = "OTH_ITM";
                    }
                    else if (sourceId == "MA") //維護單
                    {
                        calculateField = "MA_NO as QT_NO,PRD_NO, (ISNULL(QTY,0.00)-ISNULL(QTY_MTN,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        condition = "  (   MA_ID='{0}' and MA_NO='{1}' AND KEY_ITM={2}  )";
                        keyField = "#MA";
                        valueField = "QT_NO";
                        sourceItemField = "OTH_ITM";
                        tableName = "TF_MA";
                        targetItemField = "KEY_ITM";
                    }
                    break;
            }

            // Any combination not listed leaves these pieces empty, so the method returns an empty
            // message without querying.
            if (calculateField == "" || tableName == "" || condition == "" || valueField == "" || sourceItemField == "" || targetItemField == "")
                return "";

            StringBuilder orConditionStr = new StringBuilder();
            Priratec.Common.CommonVar.PriratecDataSet sDataSet = null;
            // DataTable.Select evaluates rowCondition itself, including ISNULL. The same selection
            // is run again for the loops below.
            int sourceRowCount = BodyDt.Select(rowCondition).Length;
            int rowIndex = 0;
            if (sourceRowCount > 0)
            {
                foreach (DataRow drTarget in BodyDt.Select(rowCondition))
                {
                    // Example: keyField OS_ID, OS_ID "SO", OS_NO "A1" and OTH_ITM 3 give "
                    // (OS_ID='SO' AND OS_NO='A1' AND PRE_ITM=3) " under the "SA"/"SO" setup.
                    string keyValue = (keyField.StartsWith("#") ? keyField.Remove(0, 1) : drTarget[keyField].ToString());
                    // The item goes through FormatItemNumber, so a blank or non-numeric item
                    // becomes NULL. In SQL, a comparison with NULL is never true, so that
                    // condition matches no row.
                    string conditionStr = string.Format(condition, keyValue.Replace("'", "''"), drTarget[valueField].ToString().Replace("'", "''"), FormatItemNumber(drTarget[sourceItemField]));
                    // " or " is added after every condition except the last. AppendLine puts each
                    // condition on its own line.
                    if (rowIndex < sourceRowCount - 1)
                        orConditionStr.AppendLine(conditionStr + " or ");
                    else
                        orConditionStr.AppendLine(conditionStr);

                    rowIndex++;
                }

                //取得資料
                string strRran = "Select " + targetItemField + "," + calculateField + " From " + tableName;
                strRran += " where (1=1) and (" + orConditionStr.ToString() + ")";
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary["SQL_STRING"] = strRran;
                // The whole statement goes to "Report.rem" under SQL_STRING, and the first table
                // of the result is used below.
                sDataSet = CDataSetDataManager.GetDataSet("Report.rem", dictionary);
            }

            // bExceed is never cleared. The loop breaks at the first row that is over, so the
            // message names at most one row.
            bool bExceed = false;
            decimal totalExceedInvt = 0;


            foreach (DataRow drTarget in BodyDt.Select(rowCondition))
            {
                DataRow[] drs = null;
                // This filter runs locally on the fetched rows. Example: "PRE_ITM=3 AND OS_NO=
                // 'A1'". With no selected rows the loop body never runs, so sDataSet is not used
                // while still null.
                string filter = targetItemField + "=" + FormatItemNumber(drTarget[sourceItemField]) + " AND " + valueField + "= '" + drTarget[valueField].ToString().Replace("'", "''") + "'";
                if (sourceRowCount > 0)
                    drs = sDataSet.Tables[0].Select(filter);

                // invtrPk2Qty converts the current quantity. For a modified row, unitOrig holds
                // the unit before the edit, so the earlier quantity is converted with its own
                // multiplier.
                invtrPk2Qty = 1;
                prdNo = drTarget["PRD_NO"].ToString();
                unit = drTarget["UNIT"].ToString();
                string unitOrig = unit;
                if (drTarget.RowState == DataRowState.Modified)
                    unitOrig = drTarget["UNIT", DataRowVersion.Original].ToString();

                drPrdt = GetPrdtByPrd_No(prdNo);
                if (drPrdt != null)
                {
                    switch (unit)
                    {
                        case "2":
                            if (drPrdt["PK2_QTY"].ToString().Length > 0)
                            {
                                invtrPk2Qty = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                            }
                            break;
                        case "3":
                            if (drPrdt["PK3_QTY"].ToString().Length > 0)
                            {
                                invtrPk2Qty = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                            }
                            break;
                    }

                    // When the unit changed, the old multiplier is worked out from the original
                    // unit; otherwise both multipliers are the same.
                    if (unitOrig != unit)
                    {
                        switch (unitOrig)
                        {
                            case "1":
                                invtrPk2QtyOld = 1;
                                break;
                            case "2":
                                if (drPrdt["PK2_QTY"].ToString().Length > 0)
                                {
                                    invtrPk2QtyOld = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                                }
                                break;
                            case "3":
                                if (drPrdt["PK3_QTY"].ToString().Length > 0)
                                {
                                    invtrPk2QtyOld = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                                }
                                break;
                        }
                    }
                    else
                    {
                        invtrPk2QtyOld = invtrPk2Qty;
                    }
                }

                // A row with no matching source line is not checked at all.
                if (drs != null && drs.Length > 0)
                {
                    // invtrQty is reused here as the pack multiplier of the source line's unit,
                    // not as a quantity.
                    invtrQty = 1;
                    prdNoOld = drs[0]["PRD_NO"].ToString();
                    unitOld = drs[0]["UNIT"].ToString();
                    drPrdt = GetPrdtByPrd_No(prdNoOld);
                    if (drPrdt != null)
                    {
                        switch (unitOld)
                        {
                            case "2":
                                if (drPrdt["PK2_QTY"].ToString().Length > 0)
                                {
                                    invtrQty = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                                }
                                break;
                            case "3":
                                if (drPrdt["PK3_QTY"].ToString().Length > 0)
                                {
                                    invtrQty = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                                }
                                break;
                        }
                    }
                    // The remaining source quantity is converted to base units. Example: QTY 5 in
                    // unit "2" with PK2_QTY 12 gives 60.
                    totalExceedInvt = Convert2Decimal(drs[0]["QTY"]) * invtrQty;

                    // 超過訂購數量時，可依貨品比例增補數量
                    if (bilId == "PC" && exceedType == "3")
                    {
                        drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(drTarget["PRD_NO"]);
                        if (drPrdt != null)
                        {
                            decimal RTO_PC = 0, QTY_ORG = 0;
                            if (!string.IsNullOrEmpty(drPrdt["RTO_PC"].ToString()))
                                RTO_PC = Convert.ToDecimal(drPrdt["RTO_PC"].ToString());

                            // 增補比例以原始數量計算
                            if (!string.IsNullOrEmpty(drs[0]["QTY_ORG"].ToString()))
                                QTY_ORG = Convert.ToDecimal(drs[0]["QTY_ORG"].ToString()) * invtrQty;

                            totalExceedInvt += (QTY_ORG * (RTO_PC / 100));
                        }
                    }

                    // An added row's new base quantity is compared with the allowance. Rows in any
                    // other state than Added or Modified are not compared.
                    if (drTarget.RowState == DataRowState.Added)
                    {
                        decimal newInptQty = Convert2Decimal(drTarget["QTY"]) * invtrPk2Qty;

                        if (newInptQty.CompareTo(totalExceedInvt) > 0)
                        {
                            bExceed = true;
                        }
                    }
                    else if (drTarget.RowState == DataRowState.Modified)
                    {
                        // For a modified row, its own earlier quantity, in its earlier unit, is
                        // added to the allowance. Example: earlier 4, remaining 6, new 9 passes
                        // against 10; new 11 is over.
                        decimal invtrAmt = Convert2Decimal(drTarget["QTY", DataRowVersion.Original]) * invtrPk2QtyOld;
                        decimal totalInvtrAmt = invtrAmt + totalExceedInvt;

                        decimal newInptQty = Convert2Decimal(drTarget["QTY"]) * invtrPk2Qty;

                        if (newInptQty.CompareTo(totalInvtrAmt) > 0)
                        {
                            bExceed = true;
                        }
                    }

                    // The message combines resource texts, the bill number, the ITM column and the
                    // allowance. For a modified row, the allowance shown excludes the added-back
                    // earlier quantity.
                    if (bExceed)
                    {
                        message += (ResourceHelper.ResourceManager["COMMON.HINT.BILLONLY"] + drTarget[valueField].ToString());
                        message += (ResourceHelper.ResourceManager["COMMON.HINT.ITMPRD"] + drTarget["ITM"].ToString());
                        // The format uses POI_QTY decimal places. Example: POI_QTY 2 gives
                        // "{0:F2}", so 60 is shown as 60.00.
                        string strFormat = "{0:F" + Information.DecimalDigitsInfo.System.POI_QTY + "}";
                        message += (Priratec.Common.CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.MAXKJL"] + string.Format(strFormat, totalExceedInvt) + "\n");

                        // Only the first row that is over is reported; later rows are not checked.
                        break;
                    }
                }
            }

            return message;
        }

        /// <summary>
        /// Trims the value and parses it with NumberStyles.Number, which allows a sign, thousands
        /// separators and a decimal point. Examples: " 3 " gives "3", "1,000" gives "1000" and
        /// "2.50" gives "2.50", since decimal keeps its scale. Null, DBNull or text that is not
        /// numeric gives the literal NULL.
        /// </summary>
        private static string FormatItemNumber(object value)
        {
            decimal number;
            string text = (value == null) ? "" : value.ToString().Trim();
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "NULL";
        }
    }
}
