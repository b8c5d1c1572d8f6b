using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Data.OleDb;





namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 功能結構表單
    /// </summary>
    public partial class CMMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// 固定值
        /// </summary>
        public struct COPYDATASTRUCT2
        {
            /// <summary>
            /// 固定值
            /// </summary>
            public IntPtr dwData;
            /// <summary>
            /// 固定值
            /// </summary>
            public int cData;
            /// <summary>
            /// 固定值
            /// </summary>
            public IntPtr lpData;
        }

    }
}
