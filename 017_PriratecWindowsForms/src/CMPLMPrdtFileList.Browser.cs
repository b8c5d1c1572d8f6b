// Stands in for the PLM browser client (Priratec.PLM.Client, installed with PLMBrowser.exe and
// registered under HKLM Software\Priratec\PLM\Browser): opens a downloaded PLM file in the
// installed browser, or else with the program the system assigns to the file; prints files by URL.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Microsoft.Win32;

namespace Priratec.PLM.Client
{
    public class Browser
    {
        /// <summary>PLMBrowser.exe of the registered install, or null.</summary>
        private static string BrowserExe()
        {
            string subkey = IntPtr.Size == 8 ? @"\WOW6432Node" : string.Empty;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software" + subkey + @"\Priratec\PLM\Browser", false))
                {
                    object path = key == null ? null : key.GetValue("Path");
                    if (path == null)
                        return null;
                    string exe = Path.Combine(Path.Combine(path.ToString(), "bin"), "PLMBrowser.exe");
                    return File.Exists(exe) ? exe : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Opens the file.</summary>
        public void SetFile(string fileName)
        {
            string exe = BrowserExe();
            ProcessStartInfo psi = exe != null
                ? new ProcessStartInfo(exe, "\"" + fileName + "\"")
                : new ProcessStartInfo(fileName);
            Process.Start(psi);
        }

        /// <summary>Downloads each URL to the temp folder and sends it to the printer.</summary>
        public void BatchPrintFile(string[] urls)
        {
            if (urls == null)
                return;
            using (WebClient client = new WebClient())
            {
                foreach (string url in urls)
                {
                    string file = Path.Combine(Path.GetTempPath(), "PLM_" + Guid.NewGuid().ToString("N"));
                    client.DownloadFile(url, file);
                    string name = client.ResponseHeaders == null ? null : client.ResponseHeaders["Content-Disposition"];
                    int at = name == null ? -1 : name.IndexOf("filename=", StringComparison.OrdinalIgnoreCase);
                    if (at >= 0)
                    {
                        string target = Path.Combine(Path.GetTempPath(), Path.GetFileName(name.Substring(at + 9).Trim('"', ' ', ';')));
                        File.Copy(file, target, true);
                        File.Delete(file);
                        file = target;
                    }
                    ProcessStartInfo psi = new ProcessStartInfo(file);
                    psi.Verb = "print";
                    psi.UseShellExecute = true;
                    Process.Start(psi);
                }
            }
        }
    }
}
