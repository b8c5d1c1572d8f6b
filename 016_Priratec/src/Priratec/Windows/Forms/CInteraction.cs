using System;
using System.Diagnostics;
using Priratec.Win32;
using System.Text;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// A class that encapsulate some helper methods that Microsoft have encapsulated into
    /// the Microsoft.VisualBasic.Interaction class, but who's real implementation are not present
    /// in the .Net framework. These functions are useful to not only VB developers, but C# and
    /// C developers too. 
    /// </summary>
    public static class CInteraction
    {
        /// <summary>
        /// Activates an application that is running. This method is similar to pressing alt+tab
        /// to a running application
        /// </summary>
        /// <param name="MainWindowHandle">The application's main windows handle</param>
        public static void Activate(IntPtr MainWindowHandle)
        {
            User32.ShowWindow(MainWindowHandle, WindowOptions.SW_SHOWMAXIMIZED);
            User32.SetForegroundWindow(MainWindowHandle);
        }

        /// <summary>
        /// Activates an application that is running. This method is similar to pressing alt+tab
        /// to a running application
        /// </summary>
        /// <param name="ProcessID">The process ID of the product.</param>
        public static void AppActivate(int ProcessID)
        {
            Process p = Process.GetProcessById(ProcessID);
            if (p != null)
            {
                IntPtr hWnd = p.MainWindowHandle;
                CInteraction.Activate(hWnd);
            }
        }

        /// <summary>
        /// Activates an application that is running. This method is similar to pressing alt+tab
        /// to a running application
        /// </summary>
        /// <param name="title">Title. This parameter can contain all or part of the
        ///		title bar text of the task you want to activate</param>
        public static void AppActivate(string title)
        {
            AppActivate(title, false);
        }

        /// <summary>
        /// Activates an application that is running. This method is similar to pressing alt+tab
        /// to a running application
        /// </summary>
        /// <param name="title">
        /// Title. This parameter can contain all or part of the
        ///		title bar text of the task you want to activate
        /// </param>
        /// <param name="allMatchingWindows">
        /// An optional display mode for tasks that have more than one window
        /// </param>
        public static void AppActivate(string title, bool allMatchingWindows)
        {
            // https://stackoverflow.com/questions/490749/c-sharp-get-a-list-of-all-windows
            // Iterates all the process and creates a instance call p.

            IntPtr hWnd = IntPtr.Zero;
            foreach (Process p in Process.GetProcesses())
            {
                hWnd = p.MainWindowHandle;
                if (hWnd != IntPtr.Zero)
                {
                    // https://msdn.microsoft.com/zh-tw/library/windows/desktop/ms633520%28v=vs.85%29.aspx
                    //Using User32.GetWindowText get the window text using the hWnd
                    string text = "";
                    StringBuilder sb = new StringBuilder(256);
                    sb.Length = sb.Capacity;
                    User32.GetWindowText(hWnd, sb, sb.Length);
                    text = sb.ToString();

                    //If title is matched then bring to front the windows correspond to the hWnd.
                    if (text.Length > 0 && text.IndexOf(title) >= 0)
                    {
                        CInteraction.Activate(hWnd);
                        if (!allMatchingWindows) break;
                    }
                }
            }


        }
    }
}
