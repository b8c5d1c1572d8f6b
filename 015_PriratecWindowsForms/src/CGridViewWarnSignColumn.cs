/*
 * A general column typed to CGridViewWarnSignCell. A new cell of that type is given to the base
 * constructor as the template, and the CellTemplate setter throws InvalidCastException for any
 * other non-null cell. ToString prints the name and index.
 */
using System;
using System.Text;
using System.Globalization;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    #region CGridViewWarnSignColumn 类对象
    public class CGridViewWarnSignColumn : DataGridViewColumn
    {
        #region 建构式

        /// <summary>
        /// 建构式
        /// </summary>
        public CGridViewWarnSignColumn()
            : base(new CGridViewWarnSignCell())
        {

        }
        #endregion

        #region 类型设置

        /// <summary>
        /// CellTemplate 单元格模板
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null is accepted and forwarded without the type check.
                if (value != null)
                {
                    // Ensure that the cell used for the template is a CGridViewWarnSignCell.
                    if (!(value is CGridViewWarnSignCell))
                    {
                        throw new InvalidCastException("Can't Cast To A CGridViewWarnSignCell");
                    }
                }
                base.CellTemplate = value;
            }
        }
        #endregion

        #region ToString()

        /// <summary>
        /// 输出状态
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Example: a column named "Warn" at index 0 yields "CGridViewWarnSignCell { Name=Warn,
            // Index=0 }". Index is -1 before the column joins a grid, and 0x40 is the initial
            // capacity.
            StringBuilder builder = new StringBuilder(0x40);
            builder.Append("CGridViewWarnSignCell { Name=");
            builder.Append(this.Name);
            builder.Append(", Index=");
            builder.Append(this.Index.ToString(CultureInfo.CurrentCulture));
            builder.Append(" }");
            return builder.ToString();
        }

        #endregion
    }
    #endregion
}
