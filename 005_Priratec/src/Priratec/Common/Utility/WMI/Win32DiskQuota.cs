/*
 * Creates a Win32_DiskQuota entry through WMI that limits one account's usage on one volume. On a
 * remote machine it connects with the given credentials, finds the account by a Name query and
 * binds the volume inside that scope. Locally it binds the account directly by the host name as
 * Domain together with the name. Both branches then fill one new quota instance and save it with
 * Put. Failures are rethrown.
 */
using System;
using System.Management;





namespace Priratec.Common.Utility.WMI
{
    public class Win32DiskQuota
    {
        public static void Create(string machinename,string username, string password, string quoteUser, int size, string volume)
        {
            ManagementObject win32AccountUser = null;
            try
            {
                if (machinename != "")
                {
                    ////远端
                    ConnectionOptions connoption = new ConnectionOptions();
                    connoption.Username = username;
                    connoption.Password = password;

                    ManagementScope scope = new ManagementScope("\\\\" + machinename + "\\root\\cimv2");
                    scope.Options = connoption;

                    scope.Connect();

                    SelectQuery querystr = new SelectQuery("SELECT * FROM Win32_Account WHERE Name='" + EscapeWql(quoteUser) + "'");

                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, querystr);

                    foreach (ManagementObject wmi_HD in searcher.Get())
                    {
                        // The first match is kept unless a later one is flagged LocalAccount, in
                        // which case the last local account wins; if nothing matches, User stays
                        // null.
                        if (win32AccountUser == null || true.Equals(wmi_HD["LocalAccount"]))
                            win32AccountUser = wmi_HD;

                    }

                    // The volume is a drive letter without the colon, so "C" binds DeviceId 'C:';
                    // Get fails if no such disk exists.
                    ManagementObject objVolume = new ManagementObject(scope, new ManagementPath("Win32_LogicalDisk.DeviceId='" + EscapeWql(volume) + ":'"), null);
                    objVolume.Get();


                    ManagementClass objQuota = new ManagementClass(scope, new ManagementPath("Win32_DiskQuota"), null);




                    ManagementObject newQuota = objQuota.CreateInstance();
                    // The one size value sets both the hard limit and the warning threshold.
                    newQuota["Limit"] = size;
                    newQuota["WarningLimit"] = size;
                    newQuota["QuotaVolume"] = objVolume;
                    newQuota["User"] = win32AccountUser;

                    newQuota.Put();



                }
                else
                {
                    ////本机
                    win32AccountUser = new ManagementObject("Win32_Account.Domain='" + System.Net.Dns.GetHostName() + "',Name='" + EscapeWql(quoteUser) + "'");
                    // Get binds the object now, so a missing account fails before any quota is
                    // created.
                    win32AccountUser.Get();


                    ManagementObject objVolume = new ManagementObject("Win32_LogicalDisk.DeviceId='" + EscapeWql(volume) + ":'");
                    objVolume.Get();

                    ManagementClass objQuota = new ManagementClass("Win32_DiskQuota");
                    ManagementObject newQuota = objQuota.CreateInstance();
                    newQuota["Limit"] = size;
                    newQuota["WarningLimit"] = size;
                    newQuota["QuotaVolume"] = objVolume;
                    newQuota["User"] = win32AccountUser;

                    newQuota.Put();


                }



            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Doubles backslashes, then escapes single quotes, matching the helper used for account
        /// names.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

    }
}
