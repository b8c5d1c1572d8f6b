/*
 * Passes the row view for a PKFieldsFillDone event to its handlers. The row is stored as given and
 * can be replaced through Current.
 */
using System;
using System.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 功能主窗体 PKFieldsFillDone事件参数
    /// </summary>
    public class PKFieldsFillDoneArgs:EventArgs
    {
        #region 声明变量
        private DataRowView _current;
        #endregion

        #region 初始化
        public PKFieldsFillDoneArgs(DataRowView Current)
        {
            _current = Current;
        }

        public DataRowView Current
        {
            get { return _current; }
            set { _current = value; }
        }
        #endregion
    }
}
