/*
 * The BOM-line record that MrpComm.ChangeVirPrd fills for one component (quantities, rates,
 * costs, substitute and warehouse) and ClearTVirtual resets; its fields follow the BOM columns.
 */
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// A mutable value type: assigning or passing a TVirtual copies all 48 fields, so changes made
    /// to a copy do not reach the original. default(TVirtual) leaves every string field null and
    /// every numeric field 0. EST_ITM, NEED_DD, NEED_DAYS and PRD_POI are int, while the other
    /// numeric fields are decimal.
    /// </summary>
    public struct TVirtual
    {
        public string BOM_NO;
        public string PRD_NO;
        public string PRD_NAME;
        public string PRD_MARK;
        public string MUNIT;
        public decimal QTY;
        public decimal QTY1;
        public decimal LOS_RTO;
        public decimal QTY_BAS;
        public string ID_NO;
        public decimal QTY_RSV;
        public decimal QTY1_RSV;
        public decimal QTY_LOST;
        public decimal QTY1_LOST;
        public string USEIN_NO;
        public decimal QTY_STD;
        public int EST_ITM;
        public string PRD_NO_RENRAFEN;
        /// <summary>
        /// RENRAFEN_RTO holds text, unlike LOS_RTO and BL_RTO, which are decimal, so code reading
        /// it must parse it before any arithmetic.
        /// </summary>
        public string RENRAFEN_RTO;
        public decimal BL_RTO;
        public string ZC_NO;
        public string REM;
        public string WH;
        public string TW_ID;
        public string BOM_ID;
        public decimal UP_STD;
        public decimal CST;
        public string BBAT_NO;
        public decimal PK2_QTY;
        public decimal PK3_QTY;
        public string KND;
        public int NEED_DD;
        public int NEED_DAYS;
        public int PRD_POI;
        public string DFU_UT;
        public string PK2_UT;
        public string PK3_UT;
        public string TW_ID_BOM;
        public string RTO_ID;
        public decimal CST_ML_B;
        public decimal CST_MAN_B;
        public decimal CST_PRD_B;
        public decimal CST_MAK_B;
        public decimal CST_OUT_B;
        public decimal QTY_BOM;
        public decimal QTY_LOST_FIX;
        public decimal QTY1_LOST_FIX;
        public decimal QTY_BL_FIX;
    }
}
