// Stand-in for the maker's Priratec.Win32 library (not in the first commit): the user32.dll and
// gdi32.dll functions its callers in 008, 015 and 016 (CInteraction) use, as plain DllImports.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Priratec.Win32
{
    /// <summary>
    /// ShowWindow 的显示方式
    /// </summary>
    public enum WindowOptions
    {
        SW_SHOWMAXIMIZED = 3
    }

    public static class User32
    {
        public const int WM_COPYDATA = 0x004A;

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, WindowOptions nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr NativeGetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int NativeReleaseDC(IntPtr hWnd, IntPtr hDC);

        private static readonly System.Collections.Generic.Dictionary<IntPtr, System.Drawing.Graphics> _openDCs = new System.Collections.Generic.Dictionary<IntPtr, System.Drawing.Graphics>();

        private static bool IsWindows { get { return Environment.OSVersion.Platform == PlatformID.Win32NT; } }

        /// <summary>Device context of a window; without user32 (Mono on X11) the window's Graphics handle, which Graphics.FromHdc accepts.</summary>
        public static IntPtr GetWindowDC(IntPtr hWnd)
        {
            if (IsWindows)
                return NativeGetWindowDC(hWnd);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(hWnd);
            IntPtr hdc = g.GetHdc();
            lock (_openDCs)
                _openDCs[hdc] = g;
            return hdc;
        }

        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
        {
            if (IsWindows)
                return NativeReleaseDC(hWnd, hDC);
            System.Drawing.Graphics g;
            lock (_openDCs)
            {
                if (!_openDCs.TryGetValue(hDC, out g))
                    return 0;
                _openDCs.Remove(hDC);
            }
            g.ReleaseHdc(hDC);
            g.Dispose();
            return 1;
        }

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            return SendMessage(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam));
        }

        public static int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, int lParam)
        {
            return SendMessage(hWnd, msg, wParam, new IntPtr(lParam));
        }

        /// <summary>
        /// 以结构(如 COPYDATASTRUCT)为 lParam 发送消息：结构按其布局送入非托管内存
        /// </summary>
        public static int SendMessage<T>(IntPtr hWnd, int msg, int wParam, ref T lParam) where T : struct
        {
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            try
            {
                Marshal.StructureToPtr(lParam, p, false);
                int result = SendMessage(hWnd, msg, new IntPtr(wParam), p);
                lParam = (T)Marshal.PtrToStructure(p, typeof(T));
                Marshal.DestroyStructure(p, typeof(T));
                return result;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }
    }

    public static class Gdi32
    {
        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
    }
}
