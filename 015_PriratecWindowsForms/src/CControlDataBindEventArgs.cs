/*
 * Carries a binding request for one control: the control, its type, the DataSet to bind from, and
 * the Cancel and IsBinding flags. The constructor sets nothing, so DataSource, Ctrl and CtrlType
 * start null and both flags start false until they are assigned. Nothing in this class acts on
 * Cancel or IsBinding.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class CControlDataBindEventArgs:EventArgs
    {
        #region defined var
        /// <summary>
        /// Stored independently of Ctrl. Nothing keeps it equal to Ctrl.GetType().
        /// </summary>
        private Type _CtrlType;
        private bool _Cancel;
        private Control _Ctrl;
        #endregion defined var end

        public CControlDataBindEventArgs()
        {
            
        }

        #region defined method, property, event
        /// <summary>
        /// 数据集
        /// </summary>
        public DataSet DataSource
        {
            get { return ds; }
            set { ds = value; }
        }
        /// <summary>
        /// This field and ds are declared among the properties rather than with the other fields.
        /// ds backs DataSource.
        /// </summary>
        private bool  _isBinding;
        public bool IsBinding
        {
            get { return _isBinding; }
            set { _isBinding = value; }
        }
        private DataSet ds;
        /// <summary>
        /// 控件类型
        /// </summary>
        public Type CtrlType
        {
            get
            {
                return _CtrlType;
            }
            set
            {
                _CtrlType = value;
            }
        }
        /// <summary>
        /// 是否取消
        /// </summary>
        public bool Cancel
        {
            get
            {
                return _Cancel;
            }
            set
            {
                _Cancel = value;
            }
        }

        /// <summary>
        /// 控件
        /// </summary>
        public Control Ctrl
        {
            get
            {
                return _Ctrl;
            }
            set
            {
                _Ctrl = value;
            }
        }
        #endregion defined method, property, event end
    }
}
