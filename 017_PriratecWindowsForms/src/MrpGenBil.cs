/*
 * Creates empty, unkeyed DataTables with fixed column names and types. Every call returns a new
 * table with no rows, primary key or constraints, so each caller fills and owns its own copy.
 * Column order follows the initializer and matters for ItemArray or index access. DateTime,
 * numeric and bool columns hold DBNull in a new row until set, so readers must test for DBNull
 * before converting.
 */
using System;
using System.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// The class holds only static factory methods and no fields, so it carries no state between
    /// calls.
    /// </summary>
    public class MrpGenBil
    {
        /// <summary>
        /// 建立TPO_REC table structure
        /// </summary>
        public static DataTable CreateTPo_Rec()
        {
            // Each {name, type} pair in the Columns initializer is passed to
            // DataColumnCollection.Add, so a repeated name would throw DuplicateNameException when
            // the table is built. TPO_REC has int columns such as PAY_DAYS and ITEM, decimal
            // columns such as QTY, UP, AMT, EXC_RTO and TAX_RTO, and several DateTime columns.
            // HS_ID, HEADER, BAT_CHK, the three TF_*_ZZ columns, UP_DEF_F3 and CALCQTY1 are bool,
            // so they take true/false values; HIS_PRICE, IS_SP and CHK_TAX are strings.
            return new DataTable("TPO_REC")
            {
                Columns ={     {"OS_NO",typeof(string)},{"CUS_NO",typeof(string)},{"BIL_ID",typeof(string)},{"BIL_NO",typeof(string)}
                            ,{"PO_DEP",typeof(string)},{"QG_DEP",typeof(string)},{"PO_SO_NO",typeof(string)}
                            ,{"TAX_ID",typeof(string)}
                            ,{"SEND_MTH",typeof(string)},{"PAY_MTH",typeof(string)},{"PAY_REM",typeof(string)},{"SEND_WH",typeof(string)},{"REM",typeof(string)}
                            ,{"PAY_DAYS",typeof(int)},{"INT_DAYS",typeof(int)},{"CHK_DAYS",typeof(int)}
                            ,{"CLS_REM",typeof(string)},{"SAL_NO",typeof(string)},{"ITEM",typeof(int)},{"PAY_DD",typeof(DateTime)},{"CHK_DD",typeof(DateTime)},{"OS_DD",typeof(DateTime)},{"EST_DD",typeof(DateTime)},{"MP_DD",typeof(DateTime)},{"SYS_DATE",typeof(DateTime)}

                            ,{"PRD_NO",typeof(string)},{"PRD_NAME",typeof(string)} ,{"CUS_OS_NO",typeof(string)} ,{"CNTT_NO",typeof(string)}
                            ,{"BOM_ID",typeof(string)},{"WH",typeof(string)},{"PRD_MARK",typeof(string)},{"UNIT",typeof(string)},{"BAT_NO",typeof(string)},{"QT_NO_H",typeof(string)},{"QT_NO",typeof(string)}
                            ,{"CUR_ID",typeof(string)}
                            ,{"QTY",typeof(decimal)},{"QTY1",typeof(decimal)},{"UP",typeof(decimal)},{"UP_QTY1",typeof(decimal)},{"AMT",typeof(decimal)},{"AMTN",typeof(decimal)},{"DIS_CNT",typeof(decimal)},{"EXC_RTO",typeof(decimal)}
                            ,{"HIS_PRICE",typeof(string)}
                            ,{"HS_ID",typeof(bool)},{"HEADER",typeof(bool)},{"BAT_CHK",typeof(bool)},{"BIL_ID_B",typeof(string)},{"EST_ITM",typeof(int)},{"OTH_ITM1",typeof(int)},{"OTH_NO",typeof(string)},{"ITEM_S",typeof(int)}
                            ,{"BIL_TYPE",typeof(string)} 
                            ,{"CAS_NO",typeof(string)}
                            ,{"TASK_ID",typeof(string)}
                            ,{"SO_ID",typeof(string)}
                            ,{"FREE_ID",typeof(string)}
                            ,{"CHK_TAX",typeof(string)}
                            ,{"CUS_NO_BODY",typeof(string)} ,{"MO_NO",typeof(string)}
                            ,{"MO_ID",typeof(string)}
                            ,{"PRD_NO_RENRAFEN",typeof(string)}
                            ,{"SUP_PRD_NO",typeof(string)}  ,{"SUP_PRD_MARK",typeof(string)}
                            ,{"LY_ID",typeof(string)} ,{"LY_NO",typeof(string)},{"LY_ITM",typeof(int)}
                            ,{"OTH_ID",typeof(string)} 
                            ,{"TF_POS_ZZ",typeof(bool)},{"TF_SQ_ZZ",typeof(bool)},{"TF_QTS_ZZ",typeof(bool)}
                            ,{"PUR_ID",typeof(string)},{"UP_POBYDD",typeof(string)},{"MPBIL_TYPE",typeof(string)},{"UP_DEF_F3",typeof(bool)},{"CALCQTY1",typeof(bool)}
                            ,{"PRD_NO_TS",typeof(string)},{"PRD_NAME_TS",typeof(string)}  ,{"IS_SP",typeof(string)},{"MRP_NOS",typeof(string)} ,{"USR",typeof(string)}
                            ,{"UP_STD",typeof(decimal)} ,{"CST_STD",typeof(decimal)} ,{"TAX_RTO",typeof(decimal)} ,{"QUOTE_UT2",typeof(string)}
                            ,{"UNIT_NAME",typeof(string)}
                        }
            };
        }

        /// <summary>
        /// 建立TMO_REC table structure
        /// </summary>
        public static DataTable CreateTMo_Rec()
        {
            // TMO_REC has no bool column at all: PO_OK, ISSVS, NOTNEEDQTY_LOST and CONTROL are
            // strings. The CST_* columns, USED_TIME, TIME_CNT, QTY and QTY1 are decimal, EST_ITM
            // and LY_ITM are int, and MO_DD, STA_DD, END_DD, NEED_DD and SYS_DATE are DateTime.
            // TblID is the one mixed-case name; DataTable lookup by name falls back to a
            // case-insensitive match when no exact match exists.
            return new DataTable("TMO_REC")
            {
                Columns = {     { "MO_NO", typeof(string) }, { "SO_NO", typeof(string) }, { "BIL_ID", typeof(string) }, { "BIL_NO", typeof(string) },
                          { "MO_DD", typeof(DateTime) }, { "STA_DD", typeof(DateTime) }, { "END_DD", typeof(DateTime) }, { "NEED_DD", typeof(DateTime) }, { "SYS_DATE", typeof(DateTime) }
                            ,{ "MRP_NO", typeof(string) },{ "REM", typeof(string) },{ "EST_ITM", typeof(int) },{ "CST", typeof(decimal) }
                            ,{ "CONTROL", typeof(string) },{ "MM_CURML", typeof(string) },{ "USED_TIME", typeof(decimal) },{ "TIME_CNT", typeof(decimal) }
                            ,{ "SUP_PRD_NO", typeof(string) },{ "SUP_PRD_MARK", typeof(string) },{ "ML_BY_MM", typeof(string) },{ "WH", typeof(string) },{ "PRD_MARK", typeof(string) }
                            ,{ "CUS_NO", typeof(string) },{ "CUS_OS_NO", typeof(string) }
                            ,{ "CNTT_NO", typeof(string) },{ "UNIT", typeof(string) },{ "QTY", typeof(decimal) },{ "QTY1", typeof(decimal) }
                            , { "USR", typeof(string) }, { "BAT_NO", typeof(string) }, { "ID_NO", typeof(string) }, { "DEP", typeof(string) }
                            ,{ "DEP1", typeof(string) },{ "MO_NO_ADD", typeof(string) },{ "PO_OK", typeof(string) },{ "BIL_TYPE", typeof(string) }
                            ,{ "NOTNEEDQTY_LOST", typeof(string) },{ "MD_NO", typeof(string) },{ "SEB_NO", typeof(string) },{ "GRP_NO", typeof(string) }
                            ,{ "CAS_NO", typeof(string) },{ "TASK_ID", typeof(string) },{ "CF_ID", typeof(string) }
                            ,{ "QL_ID", typeof(string) }, { "Q2_ID", typeof(string) }, { "Q3_ID", typeof(string) }, { "ISSVS", typeof(string) }
                            , { "TblID", typeof(string) }, { "CST_ML_H", typeof(decimal) }, { "CST_MAN_ML_H", typeof(decimal) }, { "CST_MAK_ML_H", typeof(decimal) }
                            , { "CST_PRD_ML_H", typeof(decimal) }, { "CST_OUT_ML_H", typeof(decimal) },{ "LY_ID", typeof(string) },{ "LY_NO", typeof(string) },{ "LY_ITM", typeof(int) }
                            ,{ "MP_FIRSTWH", typeof(string) },{ "CALCDD_OPT", typeof(string) }
                            ,{ "CST_MAKE", typeof(decimal) }, { "CST_PRD", typeof(decimal) }, { "CST_MAN", typeof(decimal) }, { "CST_OUT", typeof(decimal) }    
                            ,{ "CST_MAK_ML", typeof(decimal) }, { "CST_PRD_ML", typeof(decimal) }, { "CST_MAN_ML", typeof(decimal) }, { "CST_OUT_ML", typeof(decimal) }
                }
            };
        }

        /// <summary>
        /// 建立TWo_Rec table structure
        /// </summary>
        public static DataTable CreateTWo_Rec()
        {
            // The table is named "TTw_Rec", which is the name a DataSet or any TableName check
            // sees. HEADER is its only bool column; CHK_BAT is a string here, whereas BAT_CHK in
            // TPO_REC is bool. RENRAFEN_RTO is a string, while LOS_RTO, RTO_TAX and the QTY_* and
            // CST_* columns are decimal. ITEM, ZC_ITM, EST_ITM, EST_ITMMO, TS_ITMMO, LY_ITM and
            // the three *_DAYS columns are int; TW_DD, STA_DD, EST_DD, SYS_DATE, PAY_DD and CHK_DD
            // are DateTime.
            return new DataTable("TTw_Rec")
            {
                Columns = {     { "TW_NO", typeof(string) }, { "TW_DD", typeof(DateTime) }, { "CUS_NO", typeof(string) }, { "CUS_OS_NO", typeof(string) }
                            ,{ "BIL_ID", typeof(string) },{ "BIL_NO", typeof(string) },{ "DEP", typeof(string) },{ "DEP1", typeof(string) },{ "TAX_ID", typeof(string) }
                            ,{ "CNTT_NO", typeof(string) },{ "CUR_ID", typeof(string) },{ "EXC_RTO", typeof(decimal) }
                            , { "SAL_NO", typeof(string) }, { "BAT_NO", typeof(string) }, { "CHK_BAT", typeof(string) }, { "ID_NO", typeof(string) }, { "MO_NO", typeof(string) }
                            , { "SO_NO", typeof(string) }, { "EST_ITM", typeof(int) }, { "USR", typeof(string) }, { "STA_DD", typeof(DateTime) }, { "EST_DD", typeof(DateTime) }
                            ,{ "ZC_NO", typeof(string) },{ "MRP_NO", typeof(string) },{ "WH_MRP", typeof(string) },{ "MRP_MARK", typeof(string) }
                            ,{ "UNIT", typeof(string) }
                            , { "QTY_MRP", typeof(decimal) }, { "QTY1_MRP", typeof(decimal) }, { "QTY_PRC", typeof(decimal) }, { "UP", typeof(decimal) }, { "UP_QTY1", typeof(decimal) }, { "DIS_CNT", typeof(decimal) }
                            ,{ "CUS_UP", typeof(string) },{ "CUS_DOWN", typeof(string) },{ "REM", typeof(string) },{ "ZC_ITM", typeof(int) }
                            ,{ "ZC_NO_UP", typeof(string) },{ "ZC_NO_DN", typeof(string) },{ "CHK_ID", typeof(string) },{ "MV_ID", typeof(string) }
                            ,{ "CST_ML", typeof(decimal) },{ "CONTROL", typeof(string) },{ "MM_CURML", typeof(string) },{ "WT_NO", typeof(string) }
                            , { "CF_ID", typeof(string) }, { "ISQUOTE_UT3FORPRD", typeof(string) }, { "FREE_ID", typeof(string) }, { "ITEM", typeof(int) }
                            , { "PRD_NO", typeof(string) }, { "PRD_NAME", typeof(string) }, { "WH", typeof(string) }, { "PRD_MARK", typeof(string) }
                            ,{ "UNIT1", typeof(string) },{ "ID_NO_B", typeof(string) }, { "QTY", typeof(decimal) }, { "QTY1", typeof(decimal) }, { "CST", typeof(decimal) }
                            ,{ "BAT_NOB", typeof(string) },{ "USEIN_NO", typeof(string) },{ "PRD_NO_RENRAFEN", typeof(string) },{ "RENRAFEN_RTO", typeof(string) },{ "REMB", typeof(string) }
                            , { "HEADER", typeof(bool) }, { "BIL_TYPE", typeof(string) }, { "NOTNEEDQTY_LOST", typeof(string) }, { "EST_ITMMO", typeof(int) }, { "TS_ITMMO", typeof(int) }
                            , { "LOS_RTO", typeof(decimal) }, { "QTY_STD", typeof(decimal) }, { "QTY_RSV", typeof(decimal) }, { "QTY1_RSV", typeof(decimal) }, { "QTY_LOST", typeof(decimal) }
                            , { "QTY1_LOST", typeof(decimal) }
                            ,{ "ZC_PRD", typeof(string) },{ "SYS_DATE", typeof(DateTime) },{ "CAS_NO", typeof(string) }
                            ,{ "TASK_ID", typeof(string) }
                            , { "QL_ID", typeof(string) }, { "Q2_ID", typeof(string) }, { "Q3_ID", typeof(string) }, { "ISSVS", typeof(string) }
                            ,{ "ML_BY_MM", typeof(string) },{ "MP_FIRSTWH", typeof(string) }
                            ,{ "LY_ID", typeof(string) },{ "LY_NO", typeof(string) },{ "LY_ITM", typeof(int) }
                            ,{ "PAY_DD", typeof(DateTime) },{ "CHK_DD", typeof(DateTime) },{ "PAY_MTH", typeof(string) }
                            , { "PAY_DAYS", typeof(int) }, { "CHK_DAYS", typeof(int) }, { "INT_DAYS", typeof(int) }
                            ,{ "PAY_REM", typeof(string) },{ "CLS_REM", typeof(string) },{ "ZC_REM", typeof(string) },{ "RTO_TAX", typeof(decimal) }
                            ,{ "CST_MAKE", typeof(decimal) }, { "CST_PRD", typeof(decimal) }, { "CST_MAN", typeof(decimal) }, { "CST_OUT", typeof(decimal) }    
                            ,{ "USED_TIME", typeof(decimal) },{ "TIME_CNT", typeof(decimal) },{ "CST_MAK_ML", typeof(decimal) }, { "CST_PRD_ML", typeof(decimal) }, { "CST_MAN_ML", typeof(decimal) }, { "CST_OUT_ML", typeof(decimal) }
                            ,{ "CANCUS_NOISNULL", typeof(string) }     

                }
            };
        }

        /// <summary>
        /// 建立MPo_Rec table structure
        /// </summary>
        public static DataTable CreateMPo_Rec()
        {
            // MPO_REC holds five columns: CUS_NO, PO_ID, CUR_ID and CUS_OS_NO as strings and OS_DD
            // as DateTime.
            return new DataTable("MPO_REC")
            {
                Columns = {
                           { "CUS_NO", typeof(string) }    ,{ "PO_ID", typeof(string) }    ,{ "CUR_ID", typeof(string) }   ,{ "CUS_OS_NO", typeof(string) }
                           , { "OS_DD", typeof(DateTime) }
                }
            };
        }



        /// <summary>
        /// 建立MSq_Rec table structure
        /// </summary>
        public static DataTable CreateMSq_Rec()
        {
            // MSQ_REC has the same five columns and types as MPO_REC but with PO_ID first, so rows
            // can be copied between the two by column name but not by ItemArray position.
            return new DataTable("MSQ_REC")
            {
                Columns = {
                           { "PO_ID", typeof(string) } ,{ "CUR_ID", typeof(string) }    ,{ "CUS_NO", typeof(string) }   ,{ "CUS_OS_NO", typeof(string) }
                           , { "OS_DD", typeof(DateTime) }
                }
            };
        }
    }
}
