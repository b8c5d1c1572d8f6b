// Stand-in for the maker's Priratec.Win32 library (not in the first commit): the user32.dll and
// gdi32.dll functions its callers in 008, 015 and 016 (CInteraction) use, as plain DllImports.
// Off Windows (Mono on X11 has no user32) the calls on windows of this process act on their
// controls: a structure message goes to the window's WndProc, SetParent/MoveWindow place the
// control, a style without a caption takes the form's border off.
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

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int NativeSetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        public static int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong)
        {
            if (IsWindows)
                return NativeSetWindowLong(hWnd, nIndex, dwNewLong);
            // GWL_STYLE (-16) without WS_CAPTION (0x00C00000): a window with no title bar or frame.
            System.Windows.Forms.Form form = System.Windows.Forms.Control.FromHandle(hWnd) as System.Windows.Forms.Form;
            if (form != null && nIndex == -16 && (dwNewLong & 0x00C00000) == 0)
                form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            return 0;
        }

        [DllImport("user32.dll", EntryPoint = "MoveWindow")]
        private static extern bool NativeMoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

        public static bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint)
        {
            if (IsWindows)
                return NativeMoveWindow(hWnd, x, y, nWidth, nHeight, bRepaint);
            System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(hWnd);
            if (control == null)
                return false;
            control.SetBounds(x, y, nWidth, nHeight);
            return true;
        }

        [DllImport("user32.dll", EntryPoint = "SetParent")]
        private static extern IntPtr NativeSetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>Makes hWndChild a child window of hWndNewParent; returns the previous parent.</summary>
        public static IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent)
        {
            if (IsWindows)
                return NativeSetParent(hWndChild, hWndNewParent);
            System.Windows.Forms.Control child = System.Windows.Forms.Control.FromHandle(hWndChild);
            System.Windows.Forms.Control parent = System.Windows.Forms.Control.FromHandle(hWndNewParent);
            if (child == null || parent == null)
                return IntPtr.Zero;
            IntPtr previous = child.Parent == null ? IntPtr.Zero : child.Parent.Handle;
            parent.Controls.Add(child);
            return previous;
        }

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
                int result = IsWindows ? SendMessage(hWnd, msg, new IntPtr(wParam), p) : Deliver(hWnd, msg, new IntPtr(wParam), p);
                lParam = (T)Marshal.PtrToStructure(p, typeof(T));
                Marshal.DestroyStructure(p, typeof(T));
                return result;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        /// <summary>
        /// Off Windows: hands the message to the WndProc of the window of this process that has the
        /// handle, on that window's thread, and waits for it as SendMessage does; 0 for no such window.
        /// </summary>
        private static int Deliver(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            System.Windows.Forms.Control target = System.Windows.Forms.Control.FromHandle(hWnd);
            if (target == null)
                return 0;
            if (target.InvokeRequired)
            {
                // As a sent message, it runs in the window thread's own context (its UI culture), not the sender's.
                using (System.Threading.ExecutionContext.SuppressFlow())
                    return (int)target.Invoke(new Func<IntPtr, int, IntPtr, IntPtr, int>(Deliver), hWnd, msg, wParam, lParam);
            }
            object[] args = { System.Windows.Forms.Message.Create(hWnd, msg, wParam, lParam) };
            typeof(System.Windows.Forms.Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(target, args);
            return ((System.Windows.Forms.Message)args[0]).Result.ToInt32();
        }
    }

    public static class Gdi32
    {
        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
    }
}
