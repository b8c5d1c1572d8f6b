/*
 * Delegate that takes only a CMQwinEditSelectEventArgs and has no sender parameter.
 */
namespace Priratec.Windows.Forms
{
    public delegate void CMQwinEditSelectEventHandler(CMQwinEditSelectEventArgs e);
}
