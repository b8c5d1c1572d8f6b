/*
 * A cell type for CGridViewWarnSignColumn whose value type is int and whose value in a new row is
 * DBNull.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    #region CGridViewWarnSignCell
    public class CGridViewWarnSignCell : DataGridViewCell
    {
        #region 建构式

        /// <summary>
        /// 建构式
        /// </summary>
        public CGridViewWarnSignCell()
            : base()
        {
        }

        #endregion

        #region Property

        /// <summary>
        /// 单元格类型
        /// </summary>
        public override Type ValueType
        {
            get
            {
                // The grid treats this cell's values as int when it converts and formats them.
                return typeof(int);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                // A new row starts with a database null instead of 0, so an unset value stays
                // distinct from zero.
                return DBNull.Value;
            }
        }

        #endregion
    }
    #endregion

}
