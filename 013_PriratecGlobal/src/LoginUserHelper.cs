/*
 * Holds process-wide values for the logged-in user as static properties. These cover company and
 * department codes, IDs, name, role, login mode, access time, install folder, and an open
 * dictionary for further values. Nothing here fills them in or checks them; every reader in the
 * process sees whatever was last assigned.
 */
namespace Priratec.Global
{
    using System;

    public static class LoginUserHelper
    {
        /// <summary>
        /// Like the other string fields here, this is null until something assigns it.
        /// </summary>
        private static string _COMPNO;

        public static string COMPNO
        {
            get { return _COMPNO; }
            set { _COMPNO = value; }
        }

        private static string _DEPGROUP;

        public static string DEPGROUP
        {
            get { return _DEPGROUP; }
            set { _DEPGROUP = value; }
        }

        private static string _DEPROOT;

        public static string DEPROOT
        {
            get { return _DEPROOT; }
            set { _DEPROOT = value; }
        }

        private static string _DEPRO;

        public static string DEPRO
        {
            get { return _DEPRO; }
            set { _DEPRO = value; }
        }
        private static string _DEPANDDOWN;

        public static string DEPANDDOWN
        {
            get { return _DEPANDDOWN; }
            set { _DEPANDDOWN = value; }
        }

        private static string _LOGINID;

        public static string LOGINID
        {
            get { return _LOGINID; }
            set { _LOGINID = value; }
        }

        private static string _USERID;

        public static string USERID
        {
            get { return _USERID; }
            set { _USERID = value; }
        }

        private static string _USERNAME;

        public static string USERNAME
        {
            get { return _USERNAME; }
            set { _USERNAME = value; }
        }

        private static string _DEP;

        public static string DEP
        {
            get { return _DEP; }
            set { _DEP = value; }
        }

        private static string _DEPUP;

        public static string DEPUP
        {
            get { return _DEPUP; }
            set { _DEPUP = value; }
        }

        /// <summary>
        /// This is default(DateTime), DateTime.MinValue, until it is assigned.
        /// </summary>
        private static System.DateTime _AccessDateTime;

        public static System.DateTime AccessDateTime
        {
            get { return _AccessDateTime; }
            set { _AccessDateTime = value; }
        }

        /// <summary>
        /// 软件安装地址
        /// </summary>
        private static string _InstallFolder;

        public static string InstallFolder
        {
            get { return _InstallFolder; }
            set { _InstallFolder = value; }
        }


        /// <summary>
        /// 角色ID
        /// </summary>
        private static string _ROLEID;

        public static string ROLEID
        {
            get { return _ROLEID; }
            set { _ROLEID = value; }
        }


        /// <summary>
        /// 登入模式
        /// </summary>
        private static string _LOGINMODE;

        public static string LOGINMODE
        {
            get { return _LOGINMODE; }
            set { _LOGINMODE = value; }
        }

        /// <summary>
        /// Starts as an empty dictionary with exact, case-sensitive keys.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, object> _ExtendedProperties = new System.Collections.Generic.Dictionary<string,object>();

        /// <summary>
        /// The setter can replace the whole dictionary, and readers who kept the old reference will
        /// not see the new one.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> ExtendedProperties
        {
            get { return LoginUserHelper._ExtendedProperties; }
            set { LoginUserHelper._ExtendedProperties = value; }
        }

    }
}
