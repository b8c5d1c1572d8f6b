namespace Priratec.Windows.Forms
{
    /// <summary>
    /// The items of a grid's popup menu, as bits of CDataGrid.PopupMenuItems (all four make its default 15).
    /// </summary>
    public static class PopupMenuClick
    {
        public const int ExportData = 1;
        public const int CopyData = 2;
        public const int ExportSummary = 4;
        public const int PrintData = 8;
    }
}
