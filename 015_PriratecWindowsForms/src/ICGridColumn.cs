/*
 * Declares the members that CDataGrid column styles share (mapping, format, layout flags and the
 * EnterCell and ExitCell events) so code can handle any column style through one type.
 */
namespace Priratec.Windows.Forms
{
    /// <summary>What every CDataGrid column style offers (CGridTextBoxColumn, CGridComboColumn, CGridImageColumn).</summary>
    public interface ICGridColumn
    {
        string MappingName { get; set; }
        string Format { get; set; }
        string HeaderText { get; set; }
        int Width { get; set; }
        bool Lock { get; set; }
        bool Frozen { get; set; }
        bool Visible { get; set; }
        bool ReadOnly { get; set; }
        bool OutOfPSWD { get; set; }
        event ColumnEventHandler EnterCell;
        event ColumnEventHandler ExitCell;
    }
}
