/*
 * Win32 interop declarations: a window message number, and a class with sequential layout whose
 * fields follow the Win32 notification header read from a WM_NOTIFY lParam.
 */
using System;
using System.Runtime.InteropServices;

namespace Priratec.Windows.Forms
{
    /// <summary>Window message numbers.</summary>
    public static class CWndMsg
    {
        /// <summary>
        /// Value of the Win32 key-down message.
        /// </summary>
        public const int WM_KEYDOWN = 0x0100;
    }

    /// <summary>Win32 notification header (WM_NOTIFY lParam).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class NMHDR
    {
        public IntPtr hwndFrom;
        public IntPtr idFrom;
        public int code;
    }
}
