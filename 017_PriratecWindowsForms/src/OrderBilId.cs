/*
 * Document codes with implicit values from 0 upward in declaration order. Inserting or reordering
 * members shifts every later number, which changes any stored integer values.
 */
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 所有单据的单号
    /// </summary>
    public enum OrderBilId
    {
        BF, BN, CK, DM, DS, FH, ID, JH, LN, M4, M5, M6, TB, MO,
        PB, PC, PO, Q2, Q3, Q4, Q5, Q6, QB, QC, QG, QL, QS, SA,
        SB, SL, SO, SQ, SW, TC, TW, TZ, WS, WX, YC, YH, YI, YN,
        YQ, YX, ZG, OM, RV, MA, EA, PD, ZB, ZR, SR, KB, SD, IC,
        TI, T4, XE, XB, MD, RR, IO, IB, IM, K1, ML, M2, M3, MM,
        T6, TP, OT, QA, OI, XK, OW, OD, OR, OP, V4,
    }
}
