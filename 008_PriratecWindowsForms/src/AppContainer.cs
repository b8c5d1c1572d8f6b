/*
 * Hosts another program's main window inside a tab: Start runs AppFilename with AppArguments,
 * waits for its main window and makes it a child of this panel, sized to fill it; Stop ends it.
 * PGM is the menu program the hosted window shows now (CMMain hands later programs to the running
 * process).
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class AppContainer : Panel
    {
        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        private const int GWL_STYLE = -16;
        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CHILD = 0x40000000;

        public string PGM { get; set; }
        public string AppFilename { get; set; }
        public string AppArguments { get; set; }
        public Process AppProcess { get; private set; }

        public void Start()
        {
            AppProcess = Process.Start(new ProcessStartInfo(AppFilename, AppArguments));
            if (AppProcess == null)
                return;
            try
            {
                AppProcess.WaitForInputIdle(10000);
            }
            catch (InvalidOperationException)
            {
                // A process without a message loop, or one that already ended.
            }
            for (int i = 0; i < 100 && !AppProcess.HasExited && AppProcess.MainWindowHandle == IntPtr.Zero; i++)
            {
                System.Threading.Thread.Sleep(100);
                AppProcess.Refresh();
            }
            if (AppProcess.HasExited || AppProcess.MainWindowHandle == IntPtr.Zero)
                return;
            SetParent(AppProcess.MainWindowHandle, this.Handle);
            SetWindowLong(AppProcess.MainWindowHandle, GWL_STYLE, WS_VISIBLE | WS_CHILD);
            FitWindow();
        }

        /// <summary>
        /// Ends the hosted program: asks its window to close, then kills it if it is still running.
        /// </summary>
        public void Stop()
        {
            if (AppProcess == null || AppProcess.HasExited)
                return;
            AppProcess.CloseMainWindow();
            if (!AppProcess.WaitForExit(3000))
                AppProcess.Kill();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            FitWindow();
        }

        private void FitWindow()
        {
            if (AppProcess != null && !AppProcess.HasExited && AppProcess.MainWindowHandle != IntPtr.Zero)
                MoveWindow(AppProcess.MainWindowHandle, 0, 0, this.ClientSize.Width, this.ClientSize.Height, true);
        }
    }
}
