/*
 * Holds one static company-number string for the whole process; ConditionType sets it from a
 * COMP_NO dropdown.
 */
namespace Priratec.Windows.Forms
{
    public static class BilCompHelper
    {

        private static string _BIl_COMP_NO = "";

        public static string BIl_COMP_NO
        {
            get { return BilCompHelper._BIl_COMP_NO; }
            set { BilCompHelper._BIl_COMP_NO = value; }
        }
    }
}
