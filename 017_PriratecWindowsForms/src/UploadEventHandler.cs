/*
 * Delegate for one upload that takes a single UploadEventArgs and has no sender.
 */
namespace Priratec.Windows.Forms
{
    public delegate void UploadEventHandler(UploadEventArgs args);
}
