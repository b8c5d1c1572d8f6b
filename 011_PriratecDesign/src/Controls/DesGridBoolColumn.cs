/*
 * Defines the boolean grid column, which differs from its base column only in passing the tag key
 * GridBoolColumn.
 */
namespace Priratec.Design.Controls
{
    public class DesGridBoolColumn : DesGridColumn
    {
        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        public DesGridBoolColumn()
            : base("GridBoolColumn")
        {
        }

        #endregion
    }
}
