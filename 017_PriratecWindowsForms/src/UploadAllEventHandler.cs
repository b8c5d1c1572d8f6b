/*
 * Delegate that takes a list of UploadEventArgs and has no sender parameter.
 */
using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
    public delegate void UploadAllEventHandler(List<UploadEventArgs> args);
}
