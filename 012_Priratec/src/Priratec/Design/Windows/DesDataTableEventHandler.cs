/*
 * Callback signature for events that carry DesDataTableEventArgs data.
 */
using Priratec.Design;

namespace Priratec.Design.Windows
{
    public delegate void DesDataTableEventHandler(object sender, DesDataTableEventArgs evnetArgs);
}
