/*
 * The argument of UploadEventHandler/UploadAllEventHandler (one file to upload). Nothing raises
 * these events in the first commit, so it carries no data of its own.
 */
using System;

namespace Priratec.Windows.Forms
{
    public class UploadEventArgs : EventArgs
    {
    }
}
