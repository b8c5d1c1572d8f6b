using System;
using System.Runtime.InteropServices;

namespace Priratec.Windows.Forms
{
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;  //ExtraData
        public int cData;      //Length of the data
        [MarshalAs(UnmanagedType.LPStr)]
        public String lpData;  //Data
    }
}
