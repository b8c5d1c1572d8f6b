/*
 * Checks through WMI whether a named Windows account exists, on the local machine or on a remote
 * one. It builds a WQL query against Win32_Account, optionally narrowed by domain, and runs it
 * either with the default local scope or with a remote root\cimv2 scope connected using the given
 * credentials. The result is true when the query returns at least one object. Any WMI failure is
 * rethrown to the caller.
 */
using System;
using System.Management;




namespace Priratec.Common.Utility.WMI
{
    public class Win32Account
    {
        /// <summary>
        /// 检查系统用户是否存在
        /// </summary>
        /// <param name="machinename">机器名</param>
        /// <param name="username">模拟的用户帐号</param>
        /// <param name="password">模拟的用户帐号的密码</param>
        /// <param name="domain">域</param>
        /// <param name="name">系统用户</param>
        /// <returns></returns>
        public static bool CheckAccountExist(string machinename, string username, string password, string domain, string name)
        {
            // The name and domain go through EscapeWql so a quote inside them cannot end the WQL
            // string literal.
            string querystr = "SELECT * FROM Win32_Account WHERE Name='" + EscapeWql(name) + "'";
            if (!string.IsNullOrEmpty(domain))
            {
                querystr += " AND Domain='"+ EscapeWql(domain) + "'";
            }

            bool result = false;

            try
            {
                ManagementObjectSearcher searcher;
                SelectQuery query = new SelectQuery(querystr);

                // Only the empty string selects the local machine, whose connection needs no
                // credentials; any other value, including null, is treated as a remote host name.
                if (machinename == "")
                {
                    ////本机运行
                    searcher = new ManagementObjectSearcher(query);
                }
                else
                {
                    ////远程运行
                    ConnectionOptions connoption = new ConnectionOptions();
                    connoption.Username = username;
                    connoption.Password = password;

                    ManagementScope scope = new ManagementScope("\\\\" + machinename + "\\root\\cimv2");
                    scope.Options = connoption;

                    scope.Connect();


                    searcher = new ManagementObjectSearcher(scope, query);
                }

                using (searcher)
                using (ManagementObjectCollection collection = searcher.Get())
                {
                    result = collection.Count > 0;
                }

            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        private static string EscapeWql(string value)
        {
            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote is not doubled again: O'Brien becomes O\'Brien, and a\b becomes a\\b.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
