/*
 * Declares, inside the partial form class, a nested enum naming the bill's modes: the plain state,
 * adding a new number, or viewing an existing one.
 */
using Priratec.Design;
using Priratec.Windows;
using Priratec.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Priratec.Windows.Forms.UC
{
    public partial class MonInteTicket1 : CMForm, IDesDesign
    {
        /// <summary>
        /// None has the value 0, so a field of this type that is never assigned reads as None.
        /// </summary>
        public enum Bil_Static
        {
            /// <summary>
            /// 一般情況。
            /// </summary>
            None = 0,
            /// <summary>
            /// 新增單號。
            /// </summary>
            Add = 1,
            /// <summary>
            /// 檢視單號。
            /// </summary>
            View = 2
        }
    }
}
