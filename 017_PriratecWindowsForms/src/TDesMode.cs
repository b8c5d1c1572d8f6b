/*
 * Internal switch between two modes: dmEncry, which is 0 and the default, and dmDecry, which is 1.
 */
namespace Priratec.Windows.Forms
{
    internal enum TDesMode
    {
        dmEncry,
        dmDecry
    }
}
