/*
 * Checks whether the quantities on a bill's body rows go beyond what their source bill lines still
 * allow, and returns an empty string when they fit or a localized message for the first group that
 * does not. GetExceedMessage4 first picks, from the bill type and the source type, the source
 * detail table, a select list whose QTY column is the remaining quantity, and the column names
 * that link body rows to source lines. It then fetches those remaining quantities through
 * CDataSetDataManager, in one OR-joined statement or, for T4 from SA, one statement per row. Body
 * rows are grouped by source number and item, both sides are converted to base units with the
 * product's pack quantities, and the sums are compared. ToSqlNumberLiteral renders the item
 * numbers placed into that SQL.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;
using System.Data;
using Priratec.Global;
using Priratec.Windows.Forms;
using System.Drawing.Printing;
using System.Globalization;
using System.Text;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        /// <summary>
        /// Renders a value as a decimal literal in invariant culture, so the SQL gets a dot
        /// separator whatever the thread culture: 3 becomes "3" and 2.5 becomes "2.5".
        /// Convert.ToDecimal throws on text that is not a number, so both callers skip empty item
        /// values before calling it.
        /// </summary>
        private static string ToSqlNumberLiteral(object value)
        {
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 获取单据表身返回的是否超量原因，空表未超量， 不空，则是超量的原因
        /// </summary>
        public static string GetExceedMessage4(string bilId, string sourceId, DataTable BodyDt, string exceedType)
        {
            // The switch fills these for one bill/source pair. linkCond filters body rows that
            // point to a source, gridSql is the select list, dtSql the source table, and extraCond
            // a per-row WHERE template with {0} id, {1} number and {2} item. keyCond is the body
            // column holding the source id, queryKey the body column with the source number,
            // IsKywKey the body column with the source item, and itmField the source table's item
            // column.
            string linkCond = "";
            string gridSql = "";
            string dtSql = "";
            string extraCond = "";
            string keyCond = "";
            string queryKey = "";
            string IsKywKey = "";
            string itmField = "";
            // Conversion state shared by both loops below; PRD_NO, UNIT and drPrdt are overwritten
            // for every source or body row examined.
            decimal convertRate = 1;//默认转换率为1
            decimal useingQty = 1;
            string PRD_NO = "";
            string UNIT = "1";
            // Rate for converting a modified row's original quantity; it starts at 1, which
            // matches unit 1.
            decimal newBillNoUseQuotaQty = 1;
            DataRow drPrdt = null;
            // A bill or source type not matched here leaves the strings empty, and the guard after
            // the switch then returns an empty string, so the check applies only to the pairs
            // listed.
            switch (bilId)
            {
                case "SA"://销售发票
                    // Body rows carrying either an OS_NO or an OM_NO count as linked; the source
                    // branches below still read only the column named by queryKey.
                    linkCond = " ( (ISNULL(OS_NO,'')<>'') or (ISNULL(OM_NO,'')<>'') ) ";
                    if (sourceId == "SO")
                    {
                        // The remaining quantity is QTY minus QTY_PS and QTY_PS_UNSH, with ISNULL
                        // turning a missing amount into zero; QTY_ORG keeps the full QTY for the
                        // percentage allowance used later.
                        gridSql = "OS_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_PS,0.00)-ISNULL(QTY_PS_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_POS";
                        extraCond = " (OS_ID='{0}' AND OS_NO='{1}' AND PRE_ITM={2}) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "PRE_ITM";
                    }
                    else if (sourceId == "OM")
                    {
                        // For OM the remaining amount deducts the QTY_SA pair, and the body column
                        // OM_NO is used directly as queryKey.
                        gridSql = "OM_NO,PRD_NO,(ISNULL(QTY,0.00)- ISNULL(QTY_SA,0.00) -ISNULL(QTY_SA_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_FMOD";
                        extraCond = " (OM_ID='{0}' AND OM_NO='{1}' AND KEY_ITM={2}) ";
                        keyCond = "OM_ID";
                        queryKey = "OM_NO";
                        IsKywKey = "OM_ITM";
                        itmField = "KEY_ITM";
                    }
                    else if (sourceId == "CK")
                    {
                        // CK deducts both the QTY_PS pair and the QTY_PRE pair from the source
                        // quantity.
                        gridSql = "CK_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_PS,0.00)-ISNULL(QTY_PS_UNSH,0.00) -ISNULL(QTY_PRE,0.00) -ISNULL(QTY_PRE_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_CK";
                        extraCond = " (CK_ID='{0}' AND CK_NO='{1}' AND PRE_ITM={2}) ";
                        // A keyCond starting with # is taken literally once the # is removed, so
                        // {0} becomes CK instead of a value read from the body row.
                        keyCond = "#CK";
                        queryKey = "CK_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "PRE_ITM";
                    }
                    else if (sourceId == "LN")
                    {
                        // BL_NO is aliased as OS_NO so that result rows can later be filtered by
                        // the queryKey name OS_NO.
                        gridSql = "BL_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RTN,0.00)-ISNULL(QTY_RTN_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_BLN";
                        extraCond = " ( BL_ID='{0}' AND BL_NO='{1}' AND EST_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "EST_ITM";
                    }
                    else if (sourceId == "SB")
                    {
                        gridSql = "PS_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_SB,0.00)-ISNULL(QTY_SB_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_PSS";
                        extraCond = " ( PS_ID='{0}' AND PS_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "PRE_ITM";
                    }
                    else if (sourceId == "FH")
                    {
                        gridSql = "FH_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_USE,0.00)-ISNULL(QTY_USE_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_FHJH";
                        // With keyCond "#1" the id placeholder becomes 1, so the first term reads
                        // 1=1 and only the number and item narrow the match.
                        extraCond = " ( 1={0} AND FH_NO='{1}' AND ITM_FH={2}  ) ";
                        keyCond = "#1";
                        queryKey = "FH_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "ITM_FH";
                    }
                    else if (sourceId == "PC")
                    {
                        gridSql = "PS_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_SB,0.00)-ISNULL(QTY_SB_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_PSS";
                        extraCond = " ( PS_ID='{0}' AND PS_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "PRE_ITM";
                    }
                    break;
                case "PC":
                    linkCond = " ( (ISNULL(OS_NO,'')<>'')  ) ";
                    if (sourceId == "PO")
                    {
                        // PC from PO reads the same TF_POS remaining amount as SA from SO but
                        // matches on EST_ITM instead of PRE_ITM.
                        gridSql = "OS_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_PS,0.00)-ISNULL(QTY_PS_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_POS";
                        extraCond = " (OS_ID='{0}' AND OS_NO='{1}' AND EST_ITM={2}) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "EST_ITM";
                    }
                    else if (sourceId == "BN")
                    {
                        gridSql = "BL_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RTN,0.00)-ISNULL(QTY_RTN_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_BLN";
                        extraCond = " ( BL_ID='{0}' AND BL_NO='{1}' AND EST_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "EST_ITM";
                    }
                    else if (sourceId == "ZG")
                    {
                        // The ZG remaining amount deducts the QTY_PC pair as well as the return
                        // pair.
                        gridSql = "ZG_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RTN,0.00)-ISNULL(QTY_RTN_UNSH,0.00) -ISNULL(QTY_PC,0.00)-ISNULL(QTY_PC_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_ZG";
                        extraCond = " (ZG_ID='{0}' AND ZG_NO='{1}' AND PRE_ITM={2}) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "PRE_ITM";
                    }
                    else if (sourceId == "PB")
                    {
                        gridSql = "PS_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_SB,0.00)-ISNULL(QTY_SB_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_PSS";
                        extraCond = " ( PS_ID='{0}' AND PS_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "PRE_ITM";
                    }
                    break;
                case "PB":
                    linkCond = "(ISNULL(OS_NO,'')<>'') ";
                    if (sourceId == "PC")
                    {
                        // PB from PC deducts the return pair, where PC from PB deducts the QTY_SB
                        // pair.
                        gridSql = "PS_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RTN,0.00)-ISNULL(QTY_RTN_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_PSS";
                        extraCond = " ( PS_ID='{0}' AND PS_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "PRE_ITM";
                    }
                    break;
                case "PO"://进货单
                    linkCond = " (Isnull(QT_NO,'')<>''  ) ";
                    if (sourceId == "QS")
                    {
                        gridSql = " QT_NO AS QT_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_QTS";
                        extraCond = "  ( QT_ID='{0}' and QT_NO='{1}' AND OTH_ITM={2} )";
                        // keyCond names BIL_ID here, so each linked body row's BIL_ID value fills
                        // the QT_ID comparison.
                        keyCond = "BIL_ID";
                        queryKey = "QT_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "OTH_ITM";
                    }
                    else if (sourceId == "SQ")
                    {
                        gridSql = "SQ_NO AS QT_NO,PRD_NO, (ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_SQ";
                        // The template has a bare {0}, and keyCond "#1=1" fills it with 1=1, so
                        // the SQ id is not filtered.
                        extraCond = "  ( {0} and SQ_NO='{1}' AND EST_ITM={2}  )";
                        keyCond = "#1=1";
                        queryKey = "QT_NO";
                        IsKywKey = "SQ_ITM";
                        itmField = "EST_ITM";
                    }
                    else if (sourceId == "SO")
                    {
                        gridSql = " OS_NO AS QT_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_POS";
                        extraCond = "  ( OS_ID='{0}' and OS_NO='{1}' AND EST_ITM={2} )";
                        keyCond = "BIL_ID";
                        queryKey = "QT_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "EST_ITM";
                    }
                    break;
                case "SO":
                    linkCond = " ( Isnull(QT_NO,'')<>'' ) ";
                    // Three source types share one query against TF_DYH; the YH_ID value still
                    // comes from each body row's BIL_ID.
                    if (sourceId == "YH" || sourceId == "YC" || sourceId == "YN")
                    {
                        gridSql = "YH_NO AS QT_NO,PRD_NO, (ISNULL(QTY,0.00)-ISNULL(QTY_SO,0.00)-ISNULL(QTY_SO_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        extraCond = "  ( YH_ID='{0}' and YH_NO='{1}' AND KEY_ITM={2})";
                        keyCond = "BIL_ID";
                        queryKey = "QT_NO";
                        IsKywKey = "OTH_ITM";
                        dtSql = "TF_DYH";
                        itmField = "KEY_ITM";

                    }
                    else if (sourceId == "PO")
                    {
                        gridSql = "OS_NO AS QT_NO,PRD_NO, (ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00)) as QTY ,ISNULL(QTY,0.00) AS QTY_ORG,UNIT";
                        extraCond = "  ( OS_ID='{0}' and OS_NO='{1}' AND EST_ITM={2} )";
                        keyCond = "BIL_ID";
                        queryKey = "QT_NO";
                        IsKywKey = "OTH_ITM";
                        dtSql = "TF_POS";
                        itmField = "EST_ITM";

                    }
                    else if (sourceId == "QC")
                    {
                        gridSql = "QT_NO,PRD_NO, ( ISNULL(QTY,0.00)-ISNULL(QTY_PO,0.00)-ISNULL(QTY_PO_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        extraCond = "  (  QT_ID='{0}' and QT_NO='{1}' AND OTH_ITM={2})";
                        // #QC places the literal QC into QT_ID rather than a value from the body
                        // row.
                        keyCond = "#QC";
                        queryKey = "QT_NO";
                        IsKywKey = "OTH_ITM";
                        dtSql = "TF_QTS";
                        itmField = "OTH_ITM";

                    }
                    else if (sourceId == "MA")//组装
                    {
                        // The MA remaining amount deducts only QTY_MTN.
                        gridSql = "MA_NO as QT_NO,PRD_NO, (ISNULL(QTY,0.00)-ISNULL(QTY_MTN,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        extraCond = "  (   MA_ID='{0}' and MA_NO='{1}' AND KEY_ITM={2}  )";
                        keyCond = "#MA";
                        queryKey = "QT_NO";
                        IsKywKey = "OTH_ITM";
                        dtSql = "TF_MA";
                        itmField = "KEY_ITM";
                    }
                    else if (sourceId == "OR")//出货通知单
                    {
                        gridSql = "OR_NO AS QT_NO,PRD_NO, ( ISNULL(QTY,0.00)-ISNULL(QTY_SO,0.00)-ISNULL(QTY_SO_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_PJSQ";
                        extraCond = "  (  OR_ID='{0}' and OR_NO='{1}' AND KEY_ITM={2})";
                        keyCond = "BIL_ID";
                        queryKey = "QT_NO";
                        IsKywKey = "OR_ITM";
                        itmField = "KEY_ITM";
                    }
                    break;
                case "SQ"://销货单
                    linkCond = "(ISNULL(SO_NO,'')<>'') ";
                    if (sourceId == "SO")
                    {
                        // SQ links on SO_NO in the body while the source query returns the number
                        // as OS_NO; the later filter handles this difference.
                        gridSql = "OS_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_SQ,0.00)-ISNULL(QTY_SQ_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_POS";
                        extraCond = " (OS_ID='{0}' AND OS_NO='{1}' AND PRE_ITM={2}) ";
                        keyCond = "SO_ID";
                        queryKey = "SO_NO";
                        IsKywKey = "EST_ITM_SO";
                        itmField = "PRE_ITM";
                    }
                    break;
                case "SB":
                    linkCond = "(ISNULL(OS_NO,'')<>'') ";
                    if (sourceId == "SA" || sourceId == "PB")
                    {
                        gridSql = "PS_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RTN,0.00)-ISNULL(QTY_RTN_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_PSS";
                        extraCond = " ( PS_ID='{0}' AND PS_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "PRE_ITM";
                    }
                    else if (sourceId == "YX")
                    {
                        gridSql = "YH_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RTN,0.00)-ISNULL(QTY_RTN_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_DYH";
                        extraCond = " ( YH_ID='{0}' AND YH_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "ITM_YH";
                        itmField = "PRE_ITM";
                    }
                    else if (sourceId == "OP")
                    {
                        // OR_NO is aliased as OS_NO and matched on KEY_ITM, with ITM_YH as the
                        // body item column.
                        gridSql = "OR_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_SB,0.00)-ISNULL(QTY_SB_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_PJSQ";
                        extraCond = " ( OR_ID='{0}' AND OR_NO='{1}' AND KEY_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "ITM_YH";
                        itmField = "KEY_ITM";
                    }
                    break;
                case "CK":
                    linkCond = "(ISNULL(OS_NO,'')<>'') ";
                    if (sourceId == "SO")
                    {
                        gridSql = "OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RK,0.00)-ISNULL(QTY_RK_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_POS";
                        extraCond = " ( OS_ID='{0}' AND OS_NO='{1}' AND EST_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "EST_ITM";
                    }
                    else if (sourceId == "FH")
                    {
                        gridSql = "FH_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_USE,0.00)-ISNULL(QTY_USE_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_FHJH";
                        // Here the id placeholder is quoted, so the WHERE clause reads 1='1'.
                        extraCond = " ( 1='{0}' AND FH_NO='{1}' AND ITM_FH={2}  ) ";
                        keyCond = "#1";
                        queryKey = "FH_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "ITM_FH";
                    }
                    else if (sourceId == "OM")
                    {
                        gridSql = "OM_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RK,0.00)-ISNULL(QTY_RK_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_FMOD";
                        extraCond = " ( OM_ID='{0}' AND OM_NO='{1}' AND KEY_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "KEY_ITM";
                    }
                    break;
                case "KB":
                    linkCond = "(ISNULL(OS_NO,'')<>'') ";
                    if (sourceId == "CK")
                    {
                        // KB from CK deducts both the QTY_PRE and QTY_PS pairs, as the SA-from-CK
                        // branch does.
                        gridSql = "CK_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_PRE,0.00)-ISNULL(QTY_PRE_UNSH,0.00)-ISNULL(QTY_PS,0)-ISNULL(QTY_PS_UNSH,0)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_CK";
                        extraCond = " ( CK_ID='{0}' AND CK_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "PRE_ITM";
                    }
                    break;
                case "TI":
                    linkCond = " ( (ISNULL(BIL_NO,'')<>'')  ) ";
                    if (sourceId == "PO")
                    {
                        gridSql = "OS_NO AS BIL_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_RK,0.00)-ISNULL(QTY_RK_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_POS";
                        extraCond = " (OS_ID='{0}' AND OS_NO='{1}' AND EST_ITM={2}) ";
                        keyCond = "BIL_ID";
                        queryKey = "BIL_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "EST_ITM";
                    }
                    else if (sourceId == "PB")
                    {
                        gridSql = "PS_NO AS BIL_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_CK,0.00)-ISNULL(QTY_CK_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_PSS";
                        extraCond = " (PS_ID='{0}' AND PS_NO='{1}' AND PRE_ITM={2}) ";
                        keyCond = "BIL_ID";
                        queryKey = "BIL_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "PRE_ITM";

                    }
                    break;
                case "T4":
                    linkCond = "(ISNULL(BIL_NO,'')<>'') ";
                    if (sourceId == "SA")
                    {
                        // This select list has its own {0} and {1} placeholders for bill number
                        // and item, filled per row further down; its subquery deducts the TF_TI
                        // quantity already recorded under T4 for that line.
                        gridSql = "PS_NO AS BIL_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL((Select Sum(ISNULL(QTY,0)) From TF_TI Where TI_ID='T4' And BIL_NO='{0}' And EST_ITM={1}),0)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_PSS";
                        extraCond = " ( PS_ID='{0}' AND PS_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "BIL_ID";
                        queryKey = "BIL_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "PRE_ITM";
                    }
                    else if (sourceId == "YX")
                    {
                        gridSql = "YH_NO AS BIL_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_QC,0.00)-ISNULL(QTY_QC_UNSH,0.00) ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_DYH";
                        extraCond = " ( YH_ID='{0}' AND YH_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "BIL_ID";
                        queryKey = "BIL_NO";
                        IsKywKey = "SL_ITM";
                        itmField = "PRE_ITM";
                    }
                    break;
                case "XB":
                    linkCond = "(ISNULL(SQ_NO,'')<>'') ";
                    if (sourceId == "SW")
                    {
                        gridSql = "SQ_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_ML,0.00)-ISNULL(QTY_ML_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_SQD";
                        extraCond = " ( SQ_ID='{0}' AND SQ_NO='{1}' AND EST_ITM={2}  ) ";
                        keyCond = "SQ_ID";
                        queryKey = "SQ_NO";
                        IsKywKey = "SQ_ITM";
                        itmField = "EST_ITM";

                    }
                    else if (sourceId == "OT")
                    {
                        // OT sources deduct only QTY_OT, and the same mapping is reused for XB, XE
                        // and XK.
                        gridSql = "OT_NO AS SQ_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_OT,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_MOUT1";
                        extraCond = " ( OT_ID='{0}' AND OT_NO='{1}' AND KEY_ITM={2}  ) ";
                        keyCond = "SQ_ID";
                        queryKey = "SQ_NO";
                        IsKywKey = "SQ_ITM";
                        itmField = "KEY_ITM";
                    }
                    break;
                case "XE":
                    linkCond = "(ISNULL(SQ_NO,'')<>'') ";
                    if (sourceId == "SW")
                    {
                        // For XE from SW the QTY column is the amount already drawn, QTY_ML plus
                        // QTY_ML_UNSH, rather than what is left.
                        gridSql = "SQ_NO,PRD_NO,(ISNULL(QTY_ML,0.00)+ISNULL(QTY_ML_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_SQD";
                        extraCond = " ( SQ_ID='{0}' AND SQ_NO='{1}' AND EST_ITM={2}  ) ";
                        keyCond = "SQ_ID";
                        queryKey = "SQ_NO";
                        IsKywKey = "SQ_ITM";
                        itmField = "EST_ITM";
                    }
                    else if (sourceId == "WX")
                    {
                        gridSql = "SQ_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_ML,0.00)-ISNULL(QTY_ML_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_SQD";
                        extraCond = " ( SQ_ID='{0}' AND SQ_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "SQ_ID";
                        queryKey = "SQ_NO";
                        IsKywKey = "SQ_ITM";
                        itmField = "PRE_ITM";
                    }
                    else if (sourceId == "OT")
                    {
                        gridSql = "OT_NO AS SQ_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_OT,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_MOUT1";
                        extraCond = " ( OT_ID='{0}' AND OT_NO='{1}' AND KEY_ITM={2}  ) ";
                        keyCond = "SQ_ID";
                        queryKey = "SQ_NO";
                        IsKywKey = "SQ_ITM";
                        itmField = "KEY_ITM";
                    }
                    break;
                case "XK":
                    // XK sets no linkCond, so it stays empty and the later BodyDt.Select("")
                    // returns every current row.
                    if (sourceId == "OT")
                    {
                        gridSql = "OT_NO AS SQ_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_OT,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_MOUT1";
                        extraCond = " ( OT_ID='{0}' AND OT_NO='{1}' AND KEY_ITM={2}  ) ";
                        keyCond = "SQ_ID";
                        queryKey = "SQ_NO";
                        IsKywKey = "SQ_ITM";
                        itmField = "KEY_ITM";
                    }
                    break;
                case "BN":
                    linkCond = "(ISNULL(OS_NO,'')<>'') ";
                    if (sourceId == "PO")
                    {
                        gridSql = "OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_PS,0.00)-ISNULL(QTY_PS_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_POS";
                        extraCond = " ( OS_ID='{0}' AND OS_NO='{1}' AND EST_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "OS_ITM";
                        itmField = "EST_ITM";
                    }
                    break;
                case "LN":
                    linkCond = "(ISNULL(OS_NO,'')<>'') ";
                    if (sourceId == "SO")
                    {
                        gridSql = "OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_PS,0.00)-ISNULL(QTY_PS_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_POS";
                        extraCond = " ( OS_ID='{0}' AND OS_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "OS_ITM";
                        itmField = "PRE_ITM";
                    }
                    break;
                case "IO":
                    linkCond = "(ISNULL(BIL_NO,'')<>'') ";
                    if (sourceId == "SO")
                    {
                        gridSql = "OS_NO AS BIL_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_IC,0.00)-ISNULL(QTY_IC_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_POS";
                        extraCond = " ( OS_ID='{0}' AND OS_NO='{1}' AND EST_ITM={2}  ) ";
                        keyCond = "BIL_ID";
                        queryKey = "BIL_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "EST_ITM";
                    }

                    // This is a separate if rather than an else-if; since sourceId cannot equal
                    // both SO and CK, at most one branch applies.
                    if (sourceId == "CK")
                    {
                        // IO from CK deducts the QTY_PRE, QTY_PS and QTY_IC pairs.
                        gridSql = "CK_NO AS BIL_NO,PRD_NO,(ISNULL(QTY,0.00)-ISNULL(QTY_PRE,0.00)-ISNULL(QTY_PRE_UNSH,0.00) -ISNULL(QTY_PS,0.00) -ISNULL(QTY_PS_UNSH,0.00)-ISNULL(QTY_IC,0.00)-ISNULL(QTY_IC_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_CK";
                        extraCond = " ( CK_ID='{0}' AND CK_NO='{1}' AND PRE_ITM={2}  ) ";
                        keyCond = "BIL_ID";
                        queryKey = "BIL_NO";
                        IsKywKey = "CK_EST_ITM";
                        itmField = "PRE_ITM";
                    }
                    break;
                case "ZG":
                    linkCond = "(ISNULL(OS_NO,'')<>'') ";
                    if (sourceId == "PO")
                    {
                        gridSql = "OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_PS,0.00)-ISNULL(QTY_PS_UNSH,0.00)  ) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_POS";
                        extraCond = " ( OS_ID='{0}' AND OS_NO='{1}' AND EST_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "EST_ITM";
                        itmField = "EST_ITM";
                    }
                    break;
                case "ZR":
                    linkCond = "(ISNULL(OS_NO,'')<>'') ";
                    if (sourceId == "ZG")
                    {
                        gridSql = "ZG_NO AS OS_NO,PRD_NO,( ISNULL(QTY,0.00)-ISNULL(QTY_RTN,0.00)-ISNULL(QTY_RTN_UNSH,0.00)) as QTY,ISNULL(QTY,0.00) AS QTY_ORG,UNIT ";
                        dtSql = "TF_ZG";
                        extraCond = " ( ZG_ID='{0}' AND ZG_NO='{1}' AND OTH_ITM={2}  ) ";
                        keyCond = "OS_ID";
                        queryKey = "OS_NO";
                        IsKywKey = "OTH_ITM";
                        itmField = "OTH_ITM";
                    }
                    break;
            }

            // Any empty setting means the pair is not handled, and the method reports no excess.
            if (gridSql == "" || dtSql == "" || extraCond == "" || queryKey == "" || IsKywKey == "" || itmField == "")
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            PriratecDataSet resultSet = null;
            int m;
            // m counts the body rows that link to a source. When it is zero no query runs and
            // resultSet stays null; the group loop then skips the lookup, so the ceiling comes
            // only from modified rows' original quantities.
            m = BodyDt.Select(linkCond).Length;
            if (m > 0)
            {
                Dictionary<string, object> propertiesGetQtys = new Dictionary<string, object>();
                string mutSql = string.Empty;
                if (bilId == "T4" && sourceId == "SA")
                {
                    resultSet = new PriratecDataSet();
                    //SA T4 转单，发票的量可能大于数量，用量的前后过账作为数据源
                    foreach (DataRow dr in BodyDt.Select(linkCond))
                    {
                        // Rows without a source item are skipped, which also keeps
                        // ToSqlNumberLiteral from getting an empty value.
                        if (string.IsNullOrEmpty(dr[IsKywKey].ToString()))
                            continue;
                        // A fresh builder per row keeps each statement to that row's single
                        // condition.
                        sb = new StringBuilder();

                        // A # key is used literally; otherwise the id is read from the body row
                        // with single quotes doubled so it stays a valid SQL string literal.
                        string linkId = keyCond.StartsWith("#") ? keyCond.Remove(0, 1) : dr[keyCond].ToString().Replace("'", "''");

                        string partCond = string.Format(extraCond, linkId, dr[queryKey].ToString().Replace("'", "''"), ToSqlNumberLiteral(dr[IsKywKey]));
                        sb.AppendLine(partCond);
                        // gridSql is formatted here with the row's bill number and item, so its
                        // TF_TI subquery targets exactly this line.
                        mutSql = "Select " + itmField + "," + string.Format(gridSql, dr[queryKey].ToString().Replace("'", "''"), ToSqlNumberLiteral(dr[IsKywKey])) + " From " + dtSql;
                        mutSql += " where (1=1) and (" + sb.ToString() + ")";
                        propertiesGetQtys = new Dictionary<string, object>();

                        propertiesGetQtys["SQL_STRING"] = mutSql;
                        // The statement is passed under the SQL_STRING key, and the first returned
                        // table is merged so that resultSet.Tables[0] accumulates the rows of
                        // every per-row query.
                        resultSet.Merge(CDataSetDataManager.GetDataSet("Report.rem", propertiesGetQtys).Tables[0]);
                    }
                }
                else
                {
                    foreach (DataRow dr in BodyDt.Select(linkCond))
                    {
                        if (!string.IsNullOrEmpty(dr[IsKywKey].ToString()))
                        {
                            string linkId = keyCond.StartsWith("#") ? keyCond.Remove(0, 1) : dr[keyCond].ToString().Replace("'", "''");
                            string partCond = string.Format(extraCond, linkId, dr[queryKey].ToString().Replace("'", "''"), ToSqlNumberLiteral(dr[IsKywKey]));
                            // The first condition is appended bare and each later one is prefixed
                            // with or, so rows A and B produce (condA or condB) in one statement.
                            if (string.IsNullOrEmpty(sb.ToString()))
                            {
                                sb.AppendLine(partCond);
                            }
                            else
                            {
                                sb.AppendLine(" or " + partCond);
                            }
                        }
                    }
                    mutSql = "Select " + itmField + "," + gridSql + " From " + dtSql;
                    // If no row contributed a condition the clause becomes 1=0, which keeps the
                    // statement valid and returns no rows.
                    mutSql += " where (1=1) and (" + (sb.Length > 0 ? sb.ToString().TrimEnd("or") : "1=0") + ")";
                    propertiesGetQtys = new Dictionary<string, object>();

                    propertiesGetQtys["SQL_STRING"] = mutSql;
                    // In this branch resultSet is the single query's result rather than a merged
                    // set.
                    resultSet = CDataSetDataManager.GetDataSet("Report.rem", propertiesGetQtys);
                }
            }
            bool isExceed = false;
            // These are the grouping columns. keyCond is included only when it names a real body
            // column, because # keys name no column.
            string[] grididregion = keyCond.StartsWith("#") ? new string[]
            {
                 queryKey,
                 IsKywKey,
                 "PRD_NO"
            } : new string[]
            {
                 queryKey,
                 keyCond,
                 IsKywKey,
                 "PRD_NO"
            };
            // ToTable(true, ...) returns distinct rows over those columns from the default view,
            // so repeated body lines for one source line are checked once; BodyDt must contain
            // every named column.
            DataTable dtRe = BodyDt.DefaultView.ToTable(true, grididregion);
            foreach (DataRow dr in dtRe.Rows)
            {
                // Groups lacking a source number or item have nothing to compare against and are
                // skipped.
                if (string.IsNullOrEmpty(dr[queryKey].ToString()) || string.IsNullOrEmpty(dr[IsKywKey].ToString()))
                    continue;
                decimal maxQty = 0;
                decimal qty = 0;
                // Reset so a rate left by the previous group does not carry over.
                convertRate = 1;
                DataRow[] arrDR = null;
                // Builds the filter for the source row, comparing the item as a number and the
                // bill number as a quoted string; for number SO001, item 3, itmField PRE_ITM and
                // queryKey OS_NO it reads PRE_ITM=3 AND OS_NO= 'SO001'.
                string fileterm = itmField + "=" + dr[IsKywKey].ToString() + " AND " + queryKey + "= '" + dr[queryKey].ToString() + "'";
                // For SQ the body column is SO_NO but the source query names the number OS_NO, so
                // the filter uses OS_NO directly.
                if (bilId == "SQ")
                {
                    fileterm = itmField + "=" + dr[IsKywKey].ToString() + " AND OS_NO= '" + dr[queryKey].ToString() + "'";
                }
                // Guarded because resultSet is null when no body row linked to a source.
                if (m > 0)
                    arrDR = resultSet.Tables[0].Select(fileterm);
                if (arrDR != null && arrDR.Length > 0)
                {
                    // The ceiling is converted to base units using the source row's unit. Unit 1
                    // keeps rate 1, while units 2 and 3 use PK2_QTY or PK3_QTY when set, so 5
                    // remaining in unit 2 with PK2_QTY 12 gives maxQty 60. If the product is not
                    // found the rate stays 1.
                    useingQty = 1;
                    PRD_NO = arrDR[0]["PRD_NO"].ToString();
                    UNIT = arrDR[0]["UNIT"].ToString();
                    drPrdt = GetPrdtByPrd_No(PRD_NO);
                    if (drPrdt != null)
                    {
                        switch (UNIT)
                        {
                            case "2":
                                if (drPrdt["PK2_QTY"].ToString().Length > 0)
                                    useingQty = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                                break;
                            case "3":
                                if (drPrdt["PK3_QTY"].ToString().Length > 0)
                                    useingQty = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                                break;
                        }
                    }
                    maxQty = Convert2Decimal(arrDR[0]["QTY"]) * useingQty;
                    //采购订单的量可超入
                    if (bilId == "PC" && exceedType == "3")
                    {
                        // Takes the RTO_PC percentage from the local PRDT data for the group's
                        // product and widens the ceiling by that share of the full source quantity
                        // in base units; QTY_ORG 100 at rate 1 with RTO_PC 10 adds 100 * 10 / 100
                        // = 10.
                        DataRow prdtRow = new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]);
                        if (prdtRow != null)
                        {
                            decimal Rto_PC = 0;
                            decimal PCQty = 0;
                            if (!string.IsNullOrEmpty(prdtRow["RTO_PC"].ToString()))
                                Rto_PC = Convert.ToDecimal(prdtRow["RTO_PC"].ToString());
                            if (!string.IsNullOrEmpty(arrDR[0]["QTY_ORG"].ToString()))
                                PCQty = Convert.ToDecimal(arrDR[0]["QTY_ORG"].ToString()) * useingQty;
                            maxQty += PCQty * (Rto_PC / 100);
                        }
                    }
                }

                // Collects every current body row with the same source number and item; PRD_NO is
                // not part of this filter, and the item is compared as a quoted string.
                DataRow[] dRZs = BodyDt.Select(queryKey + "= '" + dr[queryKey].ToString() + "' AND " + IsKywKey + "='" + dr[IsKywKey].ToString() + "'");
                string BillNoIds = string.Empty;
                string BillTotalUseingQty = "";
                BillNoIds = string.Empty;
                for (int i = 0; i < dRZs.Length; i++)
                {
                    PRD_NO = dRZs[i]["PRD_NO"].ToString();
                    UNIT = dRZs[i]["UNIT"].ToString();
                    // convertRate converts the row's current unit to base units, and
                    // newBillNoUseQuotaQty converts its original unit for the add-back below.
                    convertRate = 1;
                    string OldUNIT = UNIT;
                    // Only a modified row has an original version to read; for other rows the old
                    // unit equals the current one.
                    if (dRZs[i].RowState == DataRowState.Modified)
                        OldUNIT = dRZs[i]["UNIT", DataRowVersion.Original].ToString();//原始数据取编码
                    drPrdt = GetPrdtByPrd_No(PRD_NO);
                    if (drPrdt != null)
                    {
                        switch (UNIT)
                        {
                            case "2":
                                if (drPrdt["PK2_QTY"].ToString().Length > 0)
                                    convertRate = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                                break;
                            case "3":
                                if (drPrdt["PK3_QTY"].ToString().Length > 0)
                                    convertRate = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                                break;
                        }
                        //新单据使用数
                        if (OldUNIT != UNIT)
                        {
                            switch (OldUNIT)
                            {
                                case "1":
                                    newBillNoUseQuotaQty = 1;
                                    break;
                                case "2":
                                    if (drPrdt["PK2_QTY"].ToString().Length > 0)
                                        newBillNoUseQuotaQty = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                                    break;
                                case "3":
                                    if (drPrdt["PK3_QTY"].ToString().Length > 0)
                                        newBillNoUseQuotaQty = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                                    break;
                            }
                        }
                        else
                            newBillNoUseQuotaQty = convertRate;
                    }
                    // Added rows add only to the demand. Modified rows add their new quantity to
                    // the demand and their original quantity to the ceiling, so an edit is judged
                    // against the remaining amount plus what the row held before. Unchanged rows
                    // touch neither side: with 60 remaining, a row edited from 10 to 15 in unit 1
                    // gives qty 15 against maxQty 70.
                    if (dRZs[i].RowState == DataRowState.Added)
                    {
                        qty += Convert2Decimal(dRZs[i]["QTY"]) * convertRate;
                    }
                    else if (dRZs[i].RowState == DataRowState.Modified)
                    {
                        qty += Convert2Decimal(dRZs[i]["QTY"]) * convertRate;
                        maxQty += Convert2Decimal(dRZs[i]["QTY", DataRowVersion.Original]) * newBillNoUseQuotaQty;
                    }
                    // The group's ITM values become the line list in the message, such as [1,2];
                    // only the first row's product code and name are recorded.
                    BillNoIds += dRZs[i]["ITM"].ToString() + ",";
                    if (string.IsNullOrEmpty(BillTotalUseingQty))
                        BillTotalUseingQty += dRZs[i]["PRD_NO"].ToString() + "[" + dRZs[i]["PRD_NAME"].ToString() + "]";
                }
                if (!string.IsNullOrEmpty(BillNoIds))
                    BillNoIds = "[" + BillNoIds.TrimEnd(',') + "]";
                //超量判断
                if (qty.CompareTo(maxQty) > 0)
                    isExceed = true;

                // The first group that exceeds ends the method with its message, so later groups
                // are not checked.
                if (isExceed)
                {
                    // The message names the source number, the body line numbers and the product,
                    // followed by the ceiling and the summed quantity.
                    string message = ResourceHelper.ResourceManager["COMMON.HINT.BILLONLY"] + "[" + dr[queryKey].ToString() + "]\n"
                    + BillNoIds + ResourceHelper.ResourceManager["COMMON.HINT.ITMPRD"] + BillTotalUseingQty + "\n";
                    // Both quantities use a fixed-point format whose digit count comes from the
                    // POI_QTY setting, so a setting of 2 shows 60 as 60.00.
                    message += ResourceCenter.ResourceManager["COMMON.HINT.MAXKJL"] + string.Format("{0:F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString() + "}", maxQty) + ",";

                    message += ResourceCenter.ResourceManager["EC.USERDEFINED.TABCHILD"] + ResourceCenter.ResourceManager["INV.PRDT1INFO.SUMQTY"] + string.Format("{0:F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString() + "}", qty) + "\n";
                    return message;
                }
            }
            // Reached when no group exceeds its ceiling, including when BodyDt has no group with
            // both a source number and an item.
            return "";
        }
    }
}
