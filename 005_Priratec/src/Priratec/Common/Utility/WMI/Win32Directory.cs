/*
 * Checks through WMI whether a folder exists at a full path, locally or on a remote machine
 * reached with the given credentials. The path is first normalized into the escaped form that WQL
 * expects inside a Win32_Directory Name literal. The query then runs in either the default local
 * scope or a connected remote root\cimv2 scope. The result is true when any match is returned.
 */
using System;
using System.Management;





namespace Priratec.Common.Utility.WMI
{
    public class Win32Directory
    {
        /// <summary>
        /// 检查文件夹是否存在
        /// </summary>
        /// <param name="machinename"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="name">文件夹的全路径</param>
        /// <returns></returns>
        public static bool CheckNameExist(string machinename, string username, string password, string name)
        {

            // A null name throws here at Trim.
            name = name.Trim('/', '\\');
            // In a .NET replacement string a backslash is literal, so every run of separators
            // becomes two backslash characters, the WQL escape: /C:/data//logs/ becomes
            // C:\\data\\logs.
            name = System.Text.RegularExpressions.Regex.Replace(name, @"[\\/]+", @"\\");
            // Quotes are escaped after the separators are rewritten, so this backslash is not
            // itself doubled.
            name = name.Replace("'", "\\'");


            string querystr = "SELECT * FROM Win32_Directory WHERE Name='" + name + "'";

            bool result = false;

            try
            {
                ManagementObjectSearcher searcher;
                SelectQuery query = new SelectQuery(querystr);

                if (machinename == "")
                {
                    ////本机运行
                    searcher = new ManagementObjectSearcher(query);
                }
                else
                {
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
    }
}
