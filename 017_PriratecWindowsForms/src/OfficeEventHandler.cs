/*
 * Delegate with the standard sender-plus-arguments signature that carries an OfficeEventArgs
 * payload.
 */
namespace Priratec.Windows.Forms
{
    public delegate void OfficeEventHandler(object sender, OfficeEventArgs args);
}
