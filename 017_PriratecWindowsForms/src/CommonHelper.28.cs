namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        /// <summary>
        /// Condition "the customer in <paramref name="field"/> is one of the given customers (';' between
        /// several) or below them in the customer tree (CUST_CHK CUST_UP → CUST_DW)", for the "include
        /// lower levels" boxes. With <paramref name="excludeSelf"/> only the lower levels match.
        /// The codes are put into the SQL text quoted (the callers send the text as it is).
        /// </summary>
        public static string GetCustChkWhere(string field, string cusNo, bool excludeSelf)
        {
            string list = "N'" + (cusNo ?? string.Empty).Replace("'", "''").Replace(";", "',N'") + "'";
            string sub = field + " IN (SELECT CUST_DW FROM CUST_CHK WHERE CUST_UP IN (" + list + "))";
            return excludeSelf ? "(" + sub + ")" : "(" + sub + " OR " + field + " IN (" + list + "))";
        }
    }
}
