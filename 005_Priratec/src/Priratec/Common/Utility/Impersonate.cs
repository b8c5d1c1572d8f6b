/*
 * Logs a Windows account on with LogonUser and makes the calling thread run as that account. The
 * token and the impersonation context are kept in fields, so Logout can undo the identity switch
 * and then close the token handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Priratec.Common.Utility
{
    /// <summary>
    /// Logs on a Windows account and impersonates it until Logout (ConfigSetting saves only
    /// after such a logon). Where the Windows logon API is not there, no logon succeeds.
    /// </summary>
    public class Impersonate
    {
        private const int LOGON32_LOGON_INTERACTIVE = 2;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string user, string domain, string password, int logonType, int logonProvider, out IntPtr token);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        private IntPtr _token = IntPtr.Zero;
        private WindowsImpersonationContext _context;

        public bool Logon(string userName, string domain, string password)
        {
            try
            {
                // A failed logon returns false before any impersonation starts; because
                // SetLastError is on, Marshal.GetLastWin32Error holds the reason.
                if (!LogonUser(userName, domain, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out _token))
                    return false;
                _context = new WindowsIdentity(_token).Impersonate();
                return true;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }

        public void Logout()
        {
            // The impersonation is undone before the token it came from is closed, and both fields
            // are reset, so a second Logout does nothing.
            if (_context != null)
            {
                _context.Undo();
                _context = null;
            }
            if (_token != IntPtr.Zero)
            {
                CloseHandle(_token);
                _token = IntPtr.Zero;
            }
        }
    }
}
