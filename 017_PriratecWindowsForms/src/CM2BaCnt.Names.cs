namespace Priratec.Windows.Forms
{
    /// <summary>Program codes of the receipt/payment notes that CM2BaCnt lists.</summary>
    internal static class COM
    {
        public const string MONCM = "MONCM";
        public const string MONCN = "MONCN";
        public const string MONAA = "MONAA";
        public const string MONBA = "MONBA";
    }

    /// <summary>Keys of CompHelper.Information.DRP_Prop.</summary>
    internal static class DRP
    {
        public const string FINDBILL_ROLE = "FINDBILL_ROLE";
        public const string ENABLE_WIN_DEFINE = "ENABLE_WIN_DEFINE";
    }

    /// <summary>Names of local data tables (DataAssistant.LocalDataAssistant).</summary>
    internal static class CACHE
    {
        public const string CURID = "CURID";
    }
}
