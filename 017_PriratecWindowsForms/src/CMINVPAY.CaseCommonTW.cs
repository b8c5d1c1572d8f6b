using System;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Payment and cheque dates of the customer-specific payment terms that CMINVPAY uses for case 160.
    /// The case's own rules are not in the code; the dates follow the standard terms
    /// (CommonHelper.GetPayAndChkDD) for the customer's bill.
    /// </summary>
    internal static class CaseCommonTW
    {
        public static void GetPayAndChkDD(string cusNo, string payMth, int payDays, int intDays, int chkDays, string clsRem, DateTime swapDd, out DateTime payDd, out DateTime chkDd, out string payRem)
        {
            CommonHelper.GetPayAndChkDD(payMth, payDays, intDays, chkDays, clsRem, swapDd, out payDd, out chkDd, out payRem);
        }
    }
}
