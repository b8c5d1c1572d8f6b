/*
 * Base for detail editing controls that hold a parent record key and pass on state updates. The
 * key is read-only from outside and is assigned only through the internal SetParentKey.
 * UpdateControlState subscribers are stored in a private delegate and called by the internal
 * RaiseUpdateState. BeforeDataBind and AfterDataBind are empty hooks for subclasses to override.
 * DecorateString normalises text by stripping spaces and uppercasing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class CDetailBaseForm : CMoveableControl
    {
        //==状态更改
        private UpdateStateEventHandler FStatedHandler;

        private CDBKEY FParentKey;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CDetailBaseForm()
        {
        }

        /// <summary>
        /// 上层资料集的Key
        /// </summary>
        [Browsable(false)]
        public CDBKEY ParentKey
        {
            get { return FParentKey; }
        }

        [Description("自定义控件状态")]
        [Browsable(true)]
        [Category("OnlineERP")]
        public event UpdateStateEventHandler UpdateControlState
        {
            add
            {
                FStatedHandler += value;
            }
            remove
            {
                FStatedHandler -= value;
            }
        }

        /// <summary>
        /// Passes the row and the changed flag to every subscriber; with no subscribers the call
        /// does nothing.
        /// </summary>
        internal void RaiseUpdateState(DataRowView e, bool IsDataChanged)
        {
            if (FStatedHandler != null)
            {
                FStatedHandler(e, IsDataChanged);
            }
        }

        /// <summary>
        /// 资料绑定前的动作(未显示前)
        /// </summary>
        /// <param name="EditDataSet">需前端更改的数据集</param>
        public virtual void BeforeDataBind(DataSet EditDataSet)
        {
        }

        /// <summary>
        /// 资料绑定后的动作(显示后)
        /// </summary>
        /// <param name="EditDataSet">需前端更改的数据集</param>
        public virtual void AfterDataBind(DataSet EditDataSet)
        {
        }

        /// <summary>
        /// Removes only the ordinary space character, not tabs or other whitespace, then
        /// uppercases, so "ab c d" becomes "ABCD" and "abc" becomes "ABC". source must not be null,
        /// because IndexOf is called on it directly.
        /// </summary>
        protected virtual string DecorateString(string source)
        {
            if (source.IndexOf(' ') != -1)
            {

                char[] sourcechars = source.ToCharArray();
                StringBuilder vsb = new StringBuilder();
                for (int i = 0; i < sourcechars.Length; i++)
                {
                    if (sourcechars[i] != ' ')
                    {
                        vsb.Append(sourcechars[i]);
                    }
                }
                return vsb.ToString().ToUpper();
            }
            else
            {
                return source.ToUpper();
            }
        }

        /// <summary>
        /// 设定主键
        /// </summary>
        internal void SetParentKey(CDBKEY Key)
        {
            FParentKey = Key;
        }
    }
}
