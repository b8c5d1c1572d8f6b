/*
 * Subclass of DataGridViewImageColumn that adds only a parameterless constructor and keeps all
 * base image-column behavior.
 */
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    #region CGridViewImageColumn 类对象

    public class CGridViewImageColumn : DataGridViewImageColumn
    {
        #region 建构式

        /// <summary>
        /// 建构式
        /// </summary>
        public CGridViewImageColumn()
            : base()
        {
        }

        #endregion
    }

    #endregion

}
