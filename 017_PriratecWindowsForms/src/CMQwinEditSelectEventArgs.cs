/*
 * Event arguments that carry the data rows chosen in a selection window; the constructor stores
 * the array reference as given, and SelectRow returns that same array.
 */
using System;
using System.Data;
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 主窗口选择完成后的事件参数
    /// </summary>
    public class CMQwinEditSelectEventArgs : EventArgs
    {
        private DataRow[] _selectRows;
        /// <summary>
        /// 主窗口选择完成后的事件参数
        /// </summary>
        /// <param name="selectRows">选择完成后的数据行</param>
        public CMQwinEditSelectEventArgs(DataRow[] selectRows)
        {
            this._selectRows = selectRows;
        }
        /// <summary>
        /// 选择完成后的数据行
        /// </summary>
        public DataRow[] SelectRow
        {
            get { return this._selectRows; }
        }
    }
}
