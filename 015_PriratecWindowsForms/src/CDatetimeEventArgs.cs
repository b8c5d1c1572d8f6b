/*
 * Event arguments for the date text box that carry a settable Dropdown flag, which is true until a
 * handler sets it false.
 */
using System;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 日期文本框事件参数
    /// </summary>
    public class CDatetimeEventArgs : EventArgs
    {
        private bool dropdown = true;

        /// <summary>
        /// 是否下拉
        /// </summary>
        public bool Dropdown
        {
            get { return dropdown; }
            set { dropdown = value; }
        }
    }
}
