/*
 * Change modes numbered 0 to 10, with None as 0 and the default.
 */
namespace Priratec.Windows.Forms
{
    public enum UFChangeMode
    {
        None,
        PRDT,
        PMARK,
        BAT,
        QTY,
        QTY1,
        UP,
        UP_QTY1,
        AMT,
        AMTN_NET,
        TAX,
    }
}
