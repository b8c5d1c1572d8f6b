/*
 * Hands a key table event two DataSets, the one being edited and an optional original, plus the
 * XML read and write modes to use with them. Both modes start as DiffGram, which keeps row states
 * and original values alongside current ones, and handlers can change them through the setters.
 * The one-argument constructor leaves OriginalDataSet null. Neither DataSet can be replaced after
 * construction, because those properties have no setter.
 */
using System;
using System.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 功能主键窗体KeyTable 事件参数
    /// </summary>
    public class CKeyEventArgs:EventArgs
    {
        #region 声明变量
        private DataSet _ds;
        private DataSet _originalDs;
        private XmlWriteMode _xmlWriteMode = XmlWriteMode.DiffGram;
        private XmlReadMode _xmlReadMode = XmlReadMode.DiffGram;
        #endregion

        #region 初始化
        public CKeyEventArgs(DataSet ds)
        {
            _ds = ds;
        }

        public CKeyEventArgs(DataSet ds,DataSet originalDs)
        {
            _ds = ds;
            _originalDs = originalDs;

        }

        /// <summary>
        /// 编辑用的数据集
        /// </summary>
        public DataSet EditDataSet
        {
            get { return _ds; }
        }
        /// <summary>
        /// 头档数据集
        /// </summary>
        public DataSet OriginalDataSet
        {
            get { return _originalDs; }
        }
        /// <summary>
        /// XML Write模式
        /// </summary>
        public XmlWriteMode XmlWriteMode
        {
            get { return _xmlWriteMode; }
            set { _xmlWriteMode = value; }
        }
        /// <summary>
        /// XML Read模式
        /// </summary>
        public XmlReadMode XmlReadMode
        {
            get { return _xmlReadMode; }
            set { _xmlReadMode = value; }
        }
        #endregion
    }
}
