/*
 * Follows a source record to one related bill. The program code pgm picks which column of the
 * first row holds the bill number, where the bill id comes from, and what a chooser dialog shows.
 * The switch on pgm only fills in local settings: jump columns, display and hidden columns, a
 * resource id, and the columns read back after a choice. The distinct non-empty values of the jump
 * columns are then collected. If more than one remains, a CMBilToSub dialog lets the user pick
 * one; otherwise the single remaining value is used. Either way, the id and number go to
 * CommonHelper.JumpBill together with userControl, but only when both are non-empty.
 */
using Priratec.Common.CommonVar;
using Priratec.Design;
using System;
using System.Windows.Forms;
using System.Data;
namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        /// <summary>
        ///帳務跟出幣查單據
        /// </summary>
        public static void MulBillJumpSubByBillNo(DataTable dtSource, string pgm, CUserControl userControl)
        {
            // strBillId and strBillNo are the pair that finally reaches JumpBill. Both start
            // empty, and the jump is skipped unless both are non-empty, so any path that never
            // fills them ends with no visible effect.
            string strBillId = "";
            string strBillNo = "";
            // rid is used only as the dialog's ResourceID, so it matters only when more than one
            // distinct bill number survives.
            string rid = "";
            // These default to a one-element array holding an empty name rather than an empty
            // array. The FYHX case never sets hideFields, so the dialog receives that default.
            string[] displayFields = new string[] { "" };
            string[] hideFields = new string[] { "" };
            // A null jumpFields means there is nothing to do. An unknown pgm, an empty table, or a
            // guarded case whose first-row column is empty all leave it null, and the method then
            // returns without a dialog or a jump.
            string[] jumpFields = null;
            //如果有一筆資料
            string idCol = "";
            // idCol names the column read for the bill number after the distinct step; seqCol,
            // when non-empty, names the column read for the bill id. Both must be among
            // jumpFields, because ToTable below keeps only those columns and reading any other
            // column from its rows would throw.
            string seqCol = "";
            // Select() with no filter returns the table's current rows as an array. Nearly every
            // case inspects only drs[0] when deciding which column to follow.
            DataRow[] drs = dtSource.Select();
            // On an empty table the switch is skipped, jumpFields stays null and the method ends
            // without doing anything.
            if (drs.Length > 0)
            {
                // The code is upper-cased and trimmed before matching, so " drpzb " selects the
                // DRPZB case. A null pgm throws here, but only once the table has rows.
                switch (pgm.ToUpper().Trim())
                {
                    // The id is the fixed code "SO", and the case applies only when the first
                    // row's OS_NO is non-empty; hideFields is not set here.
                    case "FYHX"://費用領用
                        rid = "INV.TF_POS";
                        // Reading a column by name throws ArgumentException when dtSource has no
                        // such column. The caller's table must therefore carry every column the
                        // chosen case touches, including columns only tested in a condition.
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = "SO";
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            idCol = "OS_NO";
                        }
                        break;
                    // This case tries CK_NO, then FH_NO, then OM_NO on the first row, each paired
                    // with its own fixed id. The first non-empty one wins, even if later rows hold
                    // values in the other columns.
                    case "DRPSA"://領料單
                        rid = "INV.TF_POS";
                        if (!string.IsNullOrEmpty(drs[0]["CK_NO"].ToString()))
                        {
                            strBillId = "CK";
                            strBillNo = drs[0]["CK_NO"].ToString();
                            jumpFields = new string[] { "CK_NO" };
                            displayFields = new string[] { "CK_NO" };
                            hideFields = new string[] { "" };
                            idCol = "CK_NO";
                        }
                        else if (!string.IsNullOrEmpty(drs[0]["FH_NO"].ToString()))
                        {
                            // This branch is reached only when CK_NO on the first row is empty, so
                            // a row with both numbers always follows CK_NO.
                            strBillId = "FH";
                            strBillNo = drs[0]["FH_NO"].ToString();
                            jumpFields = new string[] { "FH_NO" };
                            displayFields = new string[] { "FH_NO" };
                            hideFields = new string[] { "" };
                            idCol = "FH_NO";
                        }
                        else if (!string.IsNullOrEmpty(drs[0]["OM_NO"].ToString()))
                        {
                            strBillId = "OM";
                            strBillNo = drs[0]["OM_NO"].ToString();
                            jumpFields = new string[] { "OM_NO" };
                            displayFields = new string[] { "OM_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OM_NO";
                        }
                        else
                        {
                            // In the last fallback every row is scanned for the first one where
                            // both OS_ID and OS_NO are non-empty, and the scan stops there. If no
                            // row qualifies, the loop leaves the last row's values, which may be
                            // empty.
                            foreach (DataRow dr in drs)
                            {
                                strBillId = dr["OS_ID"].ToString();
                                strBillNo = dr["OS_NO"].ToString();
                                if (!string.IsNullOrEmpty(strBillId) && !string.IsNullOrEmpty(strBillNo))
                                {
                                    break;
                                }
                            }
                            // The distinct step works on the (OS_ID, OS_NO) pair here. For
                            // example, rows (SO, A) and (SA, A) stay as two rows and both display
                            // as "A", since OS_ID is hidden.
                            jumpFields = new string[] { "OS_ID", "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "OS_ID" };
                            idCol = "OS_NO";
                            // With seqCol set, the bill id is re-read from whichever row is picked
                            // or remains, instead of the value found by the scan above.
                            seqCol = "OS_ID";
                        }
                        break;
                    // This case has no emptiness guard, so jumpFields is always set. An empty
                    // OS_NO still reaches the distinct step, where empty rows are dropped and
                    // JumpBill is skipped if nothing usable is left.
                    case "MTNSA"://委外領料單  +委外轉撥單  +委外退回單
                        rid = "INV.TF_POS";
                        strBillId = "SO2";
                        strBillNo = drs[0]["OS_NO"].ToString();
                        jumpFields = new string[] { "OS_NO" };
                        displayFields = new string[] { "OS_NO" };
                        hideFields = new string[] { "" };
                        idCol = "OS_NO";
                        break;
                    // The id comes from the first row's BIL_ID while the number comes from QT_NO.
                    case "MTNSO"://生產備耗回沖
                        rid = "INV.TF_POS";
                        // seqCol stays empty in this case, so a QT_NO picked in the dialog is
                        // paired with this first-row BIL_ID.
                        strBillId = drs[0]["BIL_ID"].ToString();
                        strBillNo = drs[0]["QT_NO"].ToString();
                        jumpFields = new string[] { "QT_NO" };
                        displayFields = new string[] { "QT_NO" };
                        hideFields = new string[] { "" };
                        idCol = "QT_NO";
                        break;
                    // This case is unguarded and uses the fixed id "MA" with MA_NO as the number
                    // column.
                    case "MTNRCV"://生產入庫則跟到入庫單
                        rid = "INV.TF_POS";
                        strBillId = "MA";
                        strBillNo = drs[0]["MA_NO"].ToString();
                        jumpFields = new string[] { "MA_NO" };
                        displayFields = new string[] { "MA_NO" };
                        hideFields = new string[] { "" };
                        idCol = "MA_NO";
                        break;
                    // This case is unguarded and takes its number from BIL_NO under the fixed id
                    // "OR".
                    case "MTNPJTH"://保固退還拆件單跟到销退單
                        rid = "INV.TF_POS";
                        strBillId = "OR";
                        strBillNo = drs[0]["BIL_NO"].ToString();
                        jumpFields = new string[] { "BIL_NO" };
                        displayFields = new string[] { "BIL_NO" };
                        hideFields = new string[] { "" };
                        idCol = "BIL_NO";
                        break;
                    // The id is the first row's MA_ID and is not re-read per row, so a different
                    // MA_NO picked in the dialog still carries this id.
                    case "MTNOT"://委外入庫單
                        rid = "INV.TF_POS";
                        strBillId = drs[0]["MA_ID"].ToString();
                        strBillNo = drs[0]["MA_NO"].ToString();
                        jumpFields = new string[] { "MA_NO" };
                        displayFields = new string[] { "MA_NO" };
                        hideFields = new string[] { "" };
                        idCol = "MA_NO";
                        break;
                    // This is the only case using resource id MTN.TF_MFIN. The id comes from
                    // OT_ID, while the MTNFIN case below uses a fixed code for the same OT_NO
                    // column.
                    case "MTNOW"://委外加工費跳到委外加工費單
                        rid = "MTN.TF_MFIN";
                        strBillId = drs[0]["OT_ID"].ToString();
                        strBillNo = drs[0]["OT_NO"].ToString();
                        jumpFields = new string[] { "OT_NO" };
                        displayFields = new string[] { "OT_NO" };
                        hideFields = new string[] { "" };
                        idCol = "OT_NO";
                        break;
                    // This case is unguarded and uses the fixed id "OT" with OT_NO.
                    case "MTNFIN"://委外退貨  
                        rid = "INV.TF_POS";
                        strBillId = "OT";
                        strBillNo = drs[0]["OT_NO"].ToString();
                        jumpFields = new string[] { "OT_NO" };
                        displayFields = new string[] { "OT_NO" };
                        hideFields = new string[] { "" };
                        idCol = "OT_NO";
                        break;
                    // This case is unguarded and uses the fixed id "SA" with SA_NO.
                    case "MTNOI"://委外檢驗
                        rid = "INV.TF_POS";
                        strBillId = "SA";
                        strBillNo = drs[0]["SA_NO"].ToString();
                        jumpFields = new string[] { "SA_NO" };
                        displayFields = new string[] { "SA_NO" };
                        hideFields = new string[] { "" };
                        idCol = "SA_NO";
                        break;
                    // This case is guarded on the first row's BIL_NO and pairs it with the fixed
                    // id "MO1".
                    case "MTNT6":////入庫單跳轉到採購單
                        rid = "INV.DRPTA";
                        if (!string.IsNullOrEmpty(drs[0]["BIL_NO"].ToString()))
                        {
                            strBillId = "MO1";
                            strBillNo = drs[0]["BIL_NO"].ToString();
                            jumpFields = new string[] { "BIL_NO" };
                            displayFields = new string[] { "BIL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "BIL_NO";
                        }
                        break;
                    // This case is guarded on TI_NO and uses the fixed id "T6".
                    case "MTNTP":////入庫單跳轉到採購單
                        rid = "INV.DRPTA";
                        if (!string.IsNullOrEmpty(drs[0]["TI_NO"].ToString()))
                        {
                            strBillId = "T6";
                            strBillNo = drs[0]["TI_NO"].ToString();
                            jumpFields = new string[] { "TI_NO" };
                            displayFields = new string[] { "TI_NO" };
                            hideFields = new string[] { "" };
                            idCol = "TI_NO";
                        }
                        break;
                    // Under this guard the id is read from BIL_ID rather than fixed.
                    case "DRPSO"://銷貨開單
                        rid = "INV.TF_POS";
                        if (!string.IsNullOrEmpty(drs[0]["QT_NO"].ToString()))
                        {
                            strBillId = drs[0]["BIL_ID"].ToString();
                            // Only the exact ids "YH" and "YC" are rewritten. For example, "YH"
                            // becomes "YHWIN", while "yh" or any other id passes through
                            // unchanged.
                            if (strBillId == "YH" || strBillId == "YC")
                            {
                                strBillId += "WIN";
                            }
                            strBillNo = drs[0]["QT_NO"].ToString();
                            jumpFields = new string[] { "QT_NO" };
                            displayFields = new string[] { "QT_NO" };
                            hideFields = new string[] { "" };
                            idCol = "QT_NO";

                        }
                        break;
                    // This case is guarded on ON_NO and uses the fixed id "ON" with resource id
                    // INV.TF_FMOD.
                    case "DRPOM"://調撥單
                        rid = "INV.TF_FMOD";
                        if (!string.IsNullOrEmpty(drs[0]["ON_NO"].ToString()))
                        {
                            strBillId = "ON";
                            strBillNo = drs[0]["ON_NO"].ToString();
                            jumpFields = new string[] { "ON_NO" };
                            displayFields = new string[] { "ON_NO" };
                            hideFields = new string[] { "" };
                            idCol = "ON_NO";
                        }
                        break;
                    // From here on, many guarded cases follow OS_NO and take the id from the first
                    // row's OS_ID. Because seqCol stays empty, that single id is reused for any
                    // OS_NO chosen later.
                    case "DRPPA"://拆件入庫單
                        rid = "INV.TF_PACK1";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    // DRPBB and DRPLB both read PRE_BL_NO and differ only in the fixed id, "BN"
                    // here and "LN" in DRPLB.
                    case "DRPBB"://寄保固單銷退單
                        rid = "INV.TF_BLN";
                        if (!string.IsNullOrEmpty(drs[0]["PRE_BL_NO"].ToString()))
                        {
                            strBillId = "BN";
                            strBillNo = drs[0]["PRE_BL_NO"].ToString();
                            jumpFields = new string[] { "PRE_BL_NO" };
                            displayFields = new string[] { "PRE_BL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "PRE_BL_NO";
                        }
                        break;
                    // DRPBN and DRPLN follow OS_NO with OS_ID as the id, unlike their DRPBB/DRPLB
                    // counterparts, which use fixed codes.
                    case "DRPBN"://保固寄回單跳銷貨單
                        rid = "INV.TF_BLN";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    case "DRPLB"://寄保固單銷退單
                        rid = "INV.TF_BLN";
                        if (!string.IsNullOrEmpty(drs[0]["PRE_BL_NO"].ToString()))
                        {
                            strBillId = "LN";
                            strBillNo = drs[0]["PRE_BL_NO"].ToString();
                            jumpFields = new string[] { "PRE_BL_NO" };
                            displayFields = new string[] { "PRE_BL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "PRE_BL_NO";
                        }
                        break;
                    case "DRPLN"://保固寄回單跳銷貨單
                        rid = "INV.TF_BLN";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    // This case is guarded on SQ_NO and takes its id from the first row's SQ_ID.
                    case "DRPXC"://需求單
                        rid = "INV.TF_IJ";
                        if (!string.IsNullOrEmpty(drs[0]["SQ_NO"].ToString()))
                        {
                            strBillId = drs[0]["SQ_ID"].ToString();
                            strBillNo = drs[0]["SQ_NO"].ToString();
                            jumpFields = new string[] { "SQ_NO" };
                            displayFields = new string[] { "SQ_NO" };
                            hideFields = new string[] { "" };
                            idCol = "SQ_NO";
                        }

                        break;
                    // This case is guarded on IC_NO and takes its id from IC_ID.
                    case "DRPIZWIN":// 調整單單號
                        rid = "INV.TF_IZ";
                        if (!string.IsNullOrEmpty(drs[0]["IC_NO"].ToString()))
                        {
                            strBillId = drs[0]["IC_ID"].ToString();
                            strBillNo = drs[0]["IC_NO"].ToString();
                            jumpFields = new string[] { "IC_NO" };
                            displayFields = new string[] { "IC_NO" };
                            hideFields = new string[] { "" };
                            idCol = "IC_NO";
                        }
                        break;
                    // The choice of column pair depends on the first row only.
                    case "DRPIO"://調整單
                        rid = "INV.TF_IC";
                        // The guard tests CK_BIL_ID, not CK_BIL_NO. A row with an id but an empty
                        // number still takes this branch, and the distinct step then finds nothing
                        // usable in CK_BIL_NO.
                        if (!string.IsNullOrEmpty(drs[0]["CK_BIL_ID"].ToString()))
                        {
                            strBillId = drs[0]["CK_BIL_ID"].ToString();
                            strBillNo = drs[0]["CK_BIL_NO"].ToString();
                            jumpFields = new string[] { "CK_BIL_NO" };
                            displayFields = new string[] { "CK_BIL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "CK_BIL_NO";
                        }
                        else
                        {
                            // The fallback is unguarded: BIL_ID and BIL_NO are used even when both
                            // are empty.
                            strBillId = drs[0]["BIL_ID"].ToString();
                            strBillNo = drs[0]["BIL_NO"].ToString();
                            jumpFields = new string[] { "BIL_NO" };
                            displayFields = new string[] { "BIL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "BIL_NO";
                        }

                        break;
                    // This case is unguarded and reads BIL_ID and BIL_NO from the first row.
                    case "DRPIM"://調整單
                        rid = "INV.TF_IC";
                        strBillId = drs[0]["BIL_ID"].ToString();
                        strBillNo = drs[0]["BIL_NO"].ToString();
                        jumpFields = new string[] { "BIL_NO" };
                        displayFields = new string[] { "BIL_NO" };
                        hideFields = new string[] { "" };
                        idCol = "BIL_NO";
                        break;
                    case "DRPPB"://拼版出庫單
                        rid = "INV.TF_PSS";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    // The number comes from QT_NO and the id from BIL_ID, without the YH/YC
                    // rewrite that DRPSO applies.
                    case "DRPPO"://報價單
                        rid = "INV.TF_POS";
                        if (!string.IsNullOrEmpty(drs[0]["QT_NO"].ToString()))
                        {
                            strBillId = drs[0]["BIL_ID"].ToString();
                            strBillNo = drs[0]["QT_NO"].ToString();
                            jumpFields = new string[] { "QT_NO" };
                            displayFields = new string[] { "QT_NO" };
                            hideFields = new string[] { "" };
                            idCol = "QT_NO";
                        }
                        break;
                    case "DRPPC"://拼版借出單
                        rid = "INV.TF_PSS";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    case "DRPPD"://拼版出庫單
                        rid = "INV.TF_PSS";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    // DRPPR and DRPSR both follow QT_NO and differ only in the fixed id, "PO" here
                    // and "SO" in DRPSR.
                    case "DRPPR"://採購單查詢
                        rid = "INV.TF_POS";
                        if (!string.IsNullOrEmpty(drs[0]["QT_NO"].ToString()))
                        {
                            strBillId = "PO";
                            strBillNo = drs[0]["QT_NO"].ToString();
                            jumpFields = new string[] { "QT_NO" };
                            displayFields = new string[] { "QT_NO" };
                            hideFields = new string[] { "" };
                            idCol = "QT_NO";
                        }
                        break;
                    case "DRPQS"://檢驗單
                        rid = "INV.TF_QTS";
                        if (!string.IsNullOrEmpty(drs[0]["SQ_NO"].ToString()))
                        {
                            strBillId = drs[0]["SQ_ID"].ToString();
                            strBillNo = drs[0]["SQ_NO"].ToString();
                            jumpFields = new string[] { "SQ_NO" };
                            displayFields = new string[] { "SQ_NO" };
                            hideFields = new string[] { "" };
                            idCol = "SQ_NO";
                        }
                        break;
                    // This case is guarded on SO_NO and takes its id from SO_ID.
                    case "DRPSQ"://請購單
                        rid = "INV.TF_SQ";
                        if (!string.IsNullOrEmpty(drs[0]["SO_NO"].ToString()))
                        {
                            strBillId = drs[0]["SO_ID"].ToString();
                            strBillNo = drs[0]["SO_NO"].ToString();
                            jumpFields = new string[] { "SO_NO" };
                            displayFields = new string[] { "SO_NO" };
                            hideFields = new string[] { "" };
                            idCol = "SO_NO";
                        }
                        break;
                    // DRPZB, DRPZG and DRPZR share one body: resource id INV.TF_ZG with OS_ID and
                    // OS_NO.
                    case "DRPZB"://整包入庫單
                        rid = "INV.TF_ZG";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    case "DRPZG"://整包入库單
                        rid = "INV.TF_ZG";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    case "DRPZR"://整包入库單
                        rid = "INV.TF_ZG";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    // This case prefers FH_NO with the fixed id "FH". Otherwise it falls back to
                    // OS_ID and OS_NO with no emptiness check.
                    case "DRPCK"://寄回單
                        rid = "INV.TF_CK";
                        if (!string.IsNullOrEmpty(drs[0]["FH_NO"].ToString()))
                        {
                            strBillId = "FH";
                            strBillNo = drs[0]["FH_NO"].ToString();
                            jumpFields = new string[] { "FH_NO" };
                            displayFields = new string[] { "FH_NO" };
                            hideFields = new string[] { "" };
                            idCol = "FH_NO";
                        }
                        else
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    // This case uses the same resource id as DRPCK but only the guarded OS_NO
                    // path.
                    case "DRPKB"://寄用單
                        rid = "INV.TF_CK";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    // This case prefers YH_ID/YH_NO when the first row's YH_NO is non-empty.
                    // Otherwise it falls back to OS_ID/OS_NO unconditionally.
                    case "DRPSB"://送修單
                        rid = "INV.TF_PSS";
                        if (!string.IsNullOrEmpty(drs[0]["YH_NO"].ToString()))
                        {
                            strBillId = drs[0]["YH_ID"].ToString();
                            strBillNo = drs[0]["YH_NO"].ToString();
                            jumpFields = new string[] { "YH_NO" };
                            displayFields = new string[] { "YH_NO" };
                            hideFields = new string[] { "" };
                            idCol = "YH_NO";
                        }
                        else
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    case "DRPSD"://送修單
                        rid = "INV.TF_PSS";
                        if (!string.IsNullOrEmpty(drs[0]["OS_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["OS_NO"].ToString();
                            jumpFields = new string[] { "OS_NO" };
                            displayFields = new string[] { "OS_NO" };
                            hideFields = new string[] { "" };
                            idCol = "OS_NO";
                        }
                        break;
                    case "DRPSR"://請購單查詢
                        rid = "INV.TF_POS";
                        if (!string.IsNullOrEmpty(drs[0]["QT_NO"].ToString()))
                        {
                            strBillId = "SO";
                            strBillNo = drs[0]["QT_NO"].ToString();
                            jumpFields = new string[] { "QT_NO" };
                            displayFields = new string[] { "QT_NO" };
                            hideFields = new string[] { "" };
                            idCol = "QT_NO";
                        }
                        break;
                    // This case is guarded on BIL_NO with BIL_ID as the id, under resource id
                    // INV.TF_DYH.
                    case "DRPYX"://盤點單
                        rid = "INV.TF_DYH";
                        if (!string.IsNullOrEmpty(drs[0]["BIL_NO"].ToString()))
                        {
                            strBillId = drs[0]["BIL_ID"].ToString();
                            strBillNo = drs[0]["BIL_NO"].ToString();
                            jumpFields = new string[] { "BIL_NO" };
                            displayFields = new string[] { "BIL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "BIL_NO";
                        }
                        break;
                    // This case uses the same columns as DRPT4 below, under resource id MTN.TF_TI.
                    case "DRPTIWIN"://換裝單表頭單號
                        rid = "MTN.TF_TI";
                        if (!string.IsNullOrEmpty(drs[0]["BIL_NO"].ToString()))
                        {
                            strBillId = drs[0]["BIL_ID"].ToString();
                            strBillNo = drs[0]["BIL_NO"].ToString();
                            jumpFields = new string[] { "BIL_NO" };
                            displayFields = new string[] { "BIL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "BIL_NO";
                        }
                        break;
                    // This case is guarded on TI_NO and uses the fixed id "TI".
                    case "DRPTY"://換裝單
                        rid = "INV.DRPTA";
                        if (!string.IsNullOrEmpty(drs[0]["TI_NO"].ToString()))
                        {
                            strBillId = "TI";
                            strBillNo = drs[0]["TI_NO"].ToString();
                            jumpFields = new string[] { "TI_NO" };
                            displayFields = new string[] { "TI_NO" };
                            hideFields = new string[] { "" };
                            idCol = "TI_NO";
                        }
                        break;
                    // MRPAFC and MTNMM share this body through the stacked case labels.
                    case "MRPAFC"://加工單
                    case "MTNMM"://加工單
                        rid = "INV.DRPTA";
                        if (!string.IsNullOrEmpty(drs[0]["MO_NO"].ToString()))
                        {
                            strBillId = "MO";
                            strBillNo = drs[0]["MO_NO"].ToString();
                            jumpFields = new string[] { "MO_NO" };
                            displayFields = new string[] { "MO_NO" };
                            hideFields = new string[] { "" };
                            idCol = "MO_NO";
                        }
                        break;
                    // This case is guarded on TW_NO and uses the fixed id "TW".
                    case "MRPBF"://申请单维护
                        rid = "INV.DRPTA";
                        if (!string.IsNullOrEmpty(drs[0]["TW_NO"].ToString()))
                        {
                            strBillId = "TW";
                            strBillNo = drs[0]["TW_NO"].ToString();
                            jumpFields = new string[] { "TW_NO" };
                            displayFields = new string[] { "TW_NO" };
                            hideFields = new string[] { "" };
                            idCol = "TW_NO";
                        }
                        break;
                    // MRPBR and MRPBRA share this body and use the fixed id "TB".
                    case "MRPBR"://追加申请单
                    case "MRPBRA"://追加申请单
                        rid = "INV.DRPTA";
                        if (!string.IsNullOrEmpty(drs[0]["TB_NO"].ToString()))
                        {
                            strBillId = "TB";
                            strBillNo = drs[0]["TB_NO"].ToString();
                            jumpFields = new string[] { "TB_NO" };
                            displayFields = new string[] { "TB_NO" };
                            hideFields = new string[] { "" };
                            idCol = "TB_NO";
                        }
                        break;
                    // This case is guarded on TI_NO, but its fixed id "MRPBLA" is longer than the
                    // two- or three-letter codes used elsewhere. It is passed unchanged to
                    // JumpBill.
                    case "MRPBN"://补料单
                        rid = "INV.DRPTA";
                        if (!string.IsNullOrEmpty(drs[0]["TI_NO"].ToString()))
                        {
                            strBillId = "MRPBLA";
                            strBillNo = drs[0]["TI_NO"].ToString();
                            jumpFields = new string[] { "TI_NO" };
                            displayFields = new string[] { "TI_NO" };
                            hideFields = new string[] { "" };
                            idCol = "TI_NO";
                        }
                        break;
                    // This case is guarded on TI_NO and uses the fixed id "TY".
                    case "DRPYB"://连板单
                        rid = "INV.DRPTA";
                        if (!string.IsNullOrEmpty(drs[0]["TI_NO"].ToString()))
                        {
                            strBillId = "TY";
                            strBillNo = drs[0]["TI_NO"].ToString();
                            jumpFields = new string[] { "TI_NO" };
                            displayFields = new string[] { "TI_NO" };
                            hideFields = new string[] { "" };
                            idCol = "TI_NO";
                        }
                        break;
                    case "DRPT4"://入库单
                        rid = "MTN.TF_TI";
                        if (!string.IsNullOrEmpty(drs[0]["BIL_NO"].ToString()))
                        {
                            strBillId = drs[0]["BIL_ID"].ToString();
                            strBillNo = drs[0]["BIL_NO"].ToString();
                            jumpFields = new string[] { "BIL_NO" };
                            displayFields = new string[] { "BIL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "BIL_NO";
                        }
                        break;
                    // This case is guarded on TI_NO and uses the fixed id "T4".
                    case "DRPTA":
                        rid = "INV.DRPTA";
                        if (!string.IsNullOrEmpty(drs[0]["TI_NO"].ToString()))
                        {
                            strBillId = "T4";
                            strBillNo = drs[0]["TI_NO"].ToString();
                            jumpFields = new string[] { "TI_NO" };
                            displayFields = new string[] { "TI_NO" };
                            hideFields = new string[] { "" };
                            idCol = "TI_NO";
                        }
                        break;
                    // This case is unguarded and has the same body as DRPIM.
                    case "DRPIB"://条码调整单
                        rid = "INV.TF_IC";
                        strBillId = drs[0]["BIL_ID"].ToString();
                        strBillNo = drs[0]["BIL_NO"].ToString();
                        jumpFields = new string[] { "BIL_NO" };
                        displayFields = new string[] { "BIL_NO" };
                        hideFields = new string[] { "" };
                        idCol = "BIL_NO";
                        break;
                    // This case is guarded on BIL_NO with BIL_ID as the id, under resource id
                    // INV.TF_ME.
                    case "DRPEE"://条码调整单
                        rid = "INV.TF_ME";
                        if (!string.IsNullOrEmpty(drs[0]["BIL_NO"].ToString()))
                        {
                            strBillId = drs[0]["BIL_ID"].ToString();
                            strBillNo = drs[0]["BIL_NO"].ToString();
                            jumpFields = new string[] { "BIL_NO" };
                            displayFields = new string[] { "BIL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "BIL_NO";
                        }
                        break;
                    // MONEXR and MONEXP have identical column logic and differ only in resource
                    // id.
                    case "MONEXR"://汇率维护
                        rid = "MON.TF_EXR";
                        if (!string.IsNullOrEmpty(drs[0]["BIL_NO"].ToString()))
                        {
                            strBillId = drs[0]["BIL_ID"].ToString();
                            strBillNo = drs[0]["BIL_NO"].ToString();
                            jumpFields = new string[] { "BIL_NO" };
                            displayFields = new string[] { "BIL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "BIL_NO";
                        }
                        break;
                    case "MONEXP":
                        rid = "MON.TF_EXP";
                        if (!string.IsNullOrEmpty(drs[0]["BIL_NO"].ToString()))
                        {
                            strBillId = drs[0]["BIL_ID"].ToString();
                            strBillNo = drs[0]["BIL_NO"].ToString();
                            jumpFields = new string[] { "BIL_NO" };
                            displayFields = new string[] { "BIL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "BIL_NO";
                        }
                        break;
                    // This case has the same column logic as DRPQS and the same resource id.
                    case "INVQC":
                        rid = "INV.TF_QTS";
                        if (!string.IsNullOrEmpty(drs[0]["SQ_NO"].ToString()))
                        {
                            strBillId = drs[0]["SQ_ID"].ToString();
                            strBillNo = drs[0]["SQ_NO"].ToString();
                            jumpFields = new string[] { "SQ_NO" };
                            displayFields = new string[] { "SQ_NO" };
                            hideFields = new string[] { "" };
                            idCol = "SQ_NO";
                        }
                        break;
                    // The id comes from OS_ID while the number comes from BX_NO, a pairing of
                    // columns that no other case uses.
                    case "MONBT"://费用报销
                        rid = "MON.TF_BAC";
                        if (!string.IsNullOrEmpty(drs[0]["BX_NO"].ToString()))
                        {
                            strBillId = drs[0]["OS_ID"].ToString();
                            strBillNo = drs[0]["BX_NO"].ToString();
                            jumpFields = new string[] { "BX_NO" };
                            displayFields = new string[] { "BX_NO" };
                            hideFields = new string[] { "" };
                            idCol = "BX_NO";
                        }
                        break;
                    // DRPXB is unguarded, while DRPXE and DRPXF below check SQ_NO first. All three
                    // share resource id MNU.MF_SQD.
                    case "DRPXB"://修边单
                        rid = "MNU.MF_SQD";
                        strBillId = drs[0]["SQ_ID"].ToString();
                        strBillNo = drs[0]["SQ_NO"].ToString();
                        jumpFields = new string[] { "SQ_NO" };
                        displayFields = new string[] { "SQ_NO" };
                        hideFields = new string[] { "" };
                        idCol = "SQ_NO";
                        break;
                    case "DRPXE"://修边单
                        rid = "MNU.MF_SQD";
                        if (!string.IsNullOrEmpty(drs[0]["SQ_NO"].ToString()))
                        {
                            strBillId = drs[0]["SQ_ID"].ToString();
                            strBillNo = drs[0]["SQ_NO"].ToString();
                            jumpFields = new string[] { "SQ_NO" };
                            displayFields = new string[] { "SQ_NO" };
                            hideFields = new string[] { "" };
                            idCol = "SQ_NO";
                        }
                        break;
                    case "DRPXF"://修边单
                        rid = "MNU.MF_SQD";
                        if (!string.IsNullOrEmpty(drs[0]["SQ_NO"].ToString()))
                        {
                            strBillId = drs[0]["SQ_ID"].ToString();
                            strBillNo = drs[0]["SQ_NO"].ToString();
                            jumpFields = new string[] { "SQ_NO" };
                            displayFields = new string[] { "SQ_NO" };
                            hideFields = new string[] { "" };
                            idCol = "SQ_NO";
                        }
                        break;
                    // This case is guarded on QT_NO with BIL_ID as the id.
                    case "DRPYCWIN":// 调出单单头单号
                        rid = "INV.TF_DYH";
                        if (!string.IsNullOrEmpty(drs[0]["QT_NO"].ToString()))
                        {
                            strBillId = drs[0]["BIL_ID"].ToString();
                            strBillNo = drs[0]["QT_NO"].ToString();
                            jumpFields = new string[] { "QT_NO" };
                            displayFields = new string[] { "QT_NO" };
                            hideFields = new string[] { "" };
                            idCol = "QT_NO";
                        }
                        break;
                    // Like the DRPSA fallback, this case distinguishes on the (BIL_ID, BIL_NO)
                    // pair.
                    case "DRPXQ":
                        rid = "INV.TF_XQ1";
                        if (!string.IsNullOrEmpty(drs[0]["BIL_NO"].ToString()))
                        {
                            strBillId = drs[0]["BIL_ID"].ToString();
                            strBillNo = drs[0]["BIL_NO"].ToString();
                            jumpFields = new string[] { "BIL_ID", "BIL_NO" };
                            displayFields = new string[] { "BIL_NO" };
                            hideFields = new string[] { "" };
                            idCol = "BIL_NO";
                            // With seqCol set, the picked or remaining row supplies its own
                            // BIL_ID, so each number travels with its own id.
                            seqCol = "BIL_ID";
                        }
                        break;
                }
            }
            //表身去重复后
            if (jumpFields != null)
            {
                // ToTable(true, jumpFields) projects the table's default view onto just the jump
                // columns and keeps one row per distinct combination; for example, OS_NO values A,
                // A, B give two rows. Any RowFilter or sort on the default view applies here,
                // though it did not apply to drs above.
                DataTable bilNos = dtSource.DefaultView.ToTable(true, jumpFields);
                //清除为空的行
                foreach (DataRow dr in bilNos.Select())
                {
                    // Only the first jump column decides whether a row is dropped. In the
                    // two-column cases that is the id column (OS_ID or BIL_ID), so a row with a
                    // filled id and an empty number survives.
                    if (jumpFields.Length > 0)
                    {
                        string key = jumpFields[0];
                        // DBNull.Value.ToString() returns an empty string, so database nulls are
                        // caught by the IsNullOrEmpty check.
                        if (dr[key] == null || string.IsNullOrEmpty(dr[key].ToString()))
                        {
                            // Rows produced by ToTable are in the Added state, so Delete removes
                            // them from the table at once and Rows.Count below counts only the
                            // survivors. Iterating the array from Select(), rather than Rows
                            // itself, is what allows deleting inside the loop.
                            dr.Delete();
                        }
                    }
                }
                // More than one surviving row means the user must choose. For example, A, A and ""
                // reduce to A and "", and then to A alone, so no dialog opens.
                if (bilNos.Rows.Count > 1)
                {
                    // The dialog name appends the raw pgm, not the trimmed upper-case form used by
                    // the switch.
                    CMBilToSub dialog = new CMBilToSub("CMBilToSub" + pgm);
                    PriratecDataSet sDataSet = new PriratecDataSet();
                    // The fixed table name is what lets DataMember below point the dialog at this
                    // table inside the new data set.
                    bilNos.TableName = "TABLE_JUMP_BY_BILNO";
                    sDataSet.Tables.Add(bilNos);
                    dialog.ContentDataSet = sDataSet;
                    dialog.DataMember = bilNos.TableName;
                    // The display and hidden columns come from the switch. In the two-column cases
                    // the id column is hidden, so rows with the same number look identical.
                    dialog.DisplayFields = displayFields;
                    dialog.HideFields = hideFields;
                    // rid is consumed only here, so the resource id matters only when a choice has
                    // to be made.
                    dialog.ResourceID = rid;
                    // ShowDialog blocks until the dialog closes. Any result other than OK skips
                    // the jump, but the dialog is still disposed and the method still returns.
                    DialogResult dr1 = dialog.ShowDialog();
                    if (dr1 == DialogResult.OK)
                    {
                        // SelectBilDr is read as a row carrying idCol and, when set, seqCol, which
                        // are all columns of the jump table.
                        DataRow dr = dialog.SelectBilDr;
                        strBillNo = dr[idCol].ToString();
                        // Without seqCol, strBillId keeps the value set in the switch, either a
                        // fixed code or the first row's id, whichever number the user picked.
                        if (!string.IsNullOrEmpty(seqCol))
                        {
                            strBillId = dr[seqCol].ToString();
                        }
                        // As on the direct path, an empty number or id suppresses the jump without
                        // any message.
                        if (!string.IsNullOrEmpty(strBillNo) && !string.IsNullOrEmpty(strBillId))
                        {
                            CommonHelper.JumpBill(strBillId, strBillNo, userControl);
                        }
                    }
                    // Returning here keeps the single-row path below from also running after the
                    // dialog.
                    dialog.Dispose();
                    return;
                }
                //只有一笔时不弹框直接跳转
                foreach (DataRow dr in bilNos.Select())
                {
                    // At most one row remains at this point. When exactly one does, its number
                    // replaces the switch value; when none remain, the loop body never runs and
                    // the values from the switch stand.
                    strBillNo = dr[idCol].ToString();
                    // As in the dialog branch, only the two-column cases refresh the id from the
                    // row; the other cases keep the switch's id.
                    if (!string.IsNullOrEmpty(seqCol))
                    {
                        strBillId = dr[seqCol].ToString();
                    }
                }
                // For example, under MTNSA with every OS_NO empty, all rows were dropped,
                // strBillNo is still empty and no jump happens.
                if (!string.IsNullOrEmpty(strBillNo) && !string.IsNullOrEmpty(strBillId))
                {
                    // This is the same call as in the dialog branch, reached without user
                    // interaction when there is exactly one usable bill.
                    CommonHelper.JumpBill(strBillId, strBillNo, userControl);
                }
            }
        }
    }
}
