/*
 * Sends raw printer code (a label or receipt printer's own command language) straight to a
 * Windows printer queue through the spooler, bypassing the printer driver's rendering.
 */
using System;
using System.Runtime.InteropServices;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// SendStringToPrinter turns text into bytes in unmanaged memory, then SendBytesToPrinter
    /// passes them through the spooler calls in order: open, start document, start page, write, end
    /// page, end document, close.
    /// </summary>
    public class RawPrinterHelper
    {
        /// <summary>
        /// Sequential Unicode layout so the three LPWStr fields line up with the level-1 document
        /// info that StartDocPrinter receives. pOutputFile stays null, so no output file is named
        /// in it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pDocName;
            [MarshalAs(UnmanagedType.LPWStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPWStr)] public string pDataType;
        }

        /// <summary>
        /// The W entry points take UTF-16 strings, which match CharSet.Unicode and the LPWStr
        /// fields of DOCINFO.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool OpenPrinter(string printerName, out IntPtr hPrinter, IntPtr pd);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFO di);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        /// <summary>
        /// Reports through written how many bytes the spooler actually took, which may be fewer
        /// than count.
        /// </summary>
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, int count, out int written);

        /// <summary>Writes the bytes as one RAW document to the named printer; true when all were written.</summary>
        public static bool SendBytesToPrinter(string printerName, IntPtr pBytes, int count)
        {
            IntPtr hPrinter;
            int written = 0;
            bool success = false;
            DOCINFO di = new DOCINFO();
            di.pDocName = "RAW Document";
            // The RAW data type sends the bytes unchanged to the printer queue.
            di.pDataType = "RAW";

            // Normalize applies Unicode form C to the printer name before it is looked up.
            if (OpenPrinter(printerName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                // Each End or Close runs only when its matching Start succeeded, in reverse order.
                // Handles are released whichever step fails, and success stays false unless the
                // write itself succeeds.
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        // A short write counts as failure: with count 100 and written 60, the
                        // result is false.
                        success = WritePrinter(hPrinter, pBytes, count, out written) && written == count;
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }
            return success;
        }

        /// <summary>Sends the text, in the system's ANSI code page as printer languages expect.</summary>
        public static bool SendStringToPrinter(string printerName, string text)
        {
            // Encoding.Default is the system ANSI code page, so characters it cannot represent are
            // replaced rather than sent.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(text);
            // The unmanaged buffer is freed in the finally block even when sending throws.
            IntPtr pBytes = Marshal.AllocCoTaskMem(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, pBytes, bytes.Length);
                return SendBytesToPrinter(printerName, pBytes, bytes.Length);
            }
            finally
            {
                Marshal.FreeCoTaskMem(pBytes);
            }
        }
    }
}
