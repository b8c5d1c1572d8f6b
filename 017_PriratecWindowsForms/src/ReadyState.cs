/*
 * Load states numbered 0 to 4 in declaration order, from Uninitialized to Complete.
 */
namespace Priratec.Windows.Forms
{
    public enum ReadyState
    {
        Uninitialized,
        Loading,
        Loaded,
        Interactive,
        Complete,
    }
}
