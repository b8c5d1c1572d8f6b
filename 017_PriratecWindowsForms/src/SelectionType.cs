/*
 * Selection kind numbered 0 to 2, so the default value is Text, not None.
 */
namespace Priratec.Windows.Forms
{
    public enum SelectionType
    {
        Text,
        Control,
        None
    }
}
