/*
 * Part of a partial class that holds two static data tables and a public static case identifier.
 */
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;

namespace Priratec.Windows.Forms.UC
{
    public partial class MonInteBLL
    {
        #region 私有静态成员
        private static DataTable dtDep;
        private static DataTable dtParam;
        /// <summary>
        /// Public and static, so one value is shared by every instance.
        /// </summary>
        public static string CaseId;
        #endregion
    }
}
