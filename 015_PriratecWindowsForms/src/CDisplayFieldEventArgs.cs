/*
 * Pairs a data-member name with the name of the field to display on a control. The constructor
 * stores both strings without checks, and either can later be replaced through its setter.
 */
using System;

namespace Priratec.Windows.Forms
{
    public class CDisplayFieldEventArgs : EventArgs
    {
        #region defined var
        private string _DataMember;
        private string _DisplayField;
        #endregion defined var end

        #region defined method, property, event
        /// <summary>
        /// 数据来源成员名称
        /// </summary>
        public string DataMember
        {
            get
            {
                return _DataMember;
            }
            set
            {
                _DataMember = value;
            }
        }
        /// <summary>
        /// 要显示在控件上的字段名
        /// </summary>
        public string DisplayField
        {
            get
            {
                return _DisplayField;
            }
            set
            {
                _DisplayField = value;
            }
        }
        #endregion defined method, property, event end

        #region Constructor
        /// <summary>
        /// The parameter names match the properties, so the fields are assigned directly. Null or
        /// empty names are kept as given.
        /// </summary>
        public CDisplayFieldEventArgs(string DataMember, string DisplayField)
        {
            _DataMember = DataMember;
            _DisplayField = DisplayField;
        }
        #endregion Constructor end
    }
}
