/*
 * Carries no data, so raising an event with it only signals that the event occurred.
 */
using System;

namespace Priratec.Windows.Forms
{
    public class SetDetailEventArgs : EventArgs
    {
        public SetDetailEventArgs()
        {
        }
    }
}
