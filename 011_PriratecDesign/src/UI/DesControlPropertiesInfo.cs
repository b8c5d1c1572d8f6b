using System;
using System.Windows.Forms;

namespace Priratec.Design.UI
{
    /// <summary>
    /// Des控件属性描述结构
    /// </summary>
    public struct DesControlPropertiesInfo
    {
        #region Fields
        /// <summary>
        /// 控制位置
        /// </summary>
        private bool m_bolMovable;

        /// <summary>
        /// 控制停靠的区域
        /// </summary>
        private DockStyle m_objDocker;

        /// <summary>
        /// 控制大小
        /// </summary>
        private bool m_bolResizable;

        /// <summary>
        /// 控件对象
        /// </summary>
        private DesObject m_objControl;

        #endregion


        #region Properties
        /// <summary>
        /// 控件
        /// </summary>
        public DesObject Object
        {
            get { return this.m_objControl; }
            set { this.m_objControl = value; }
        }
 
        /// <summary>
        /// 是否可以移动
        /// </summary>
        public bool Movable
        {
            get { return this.m_bolMovable; }
            set { this.m_bolMovable = value; }
        }

        /// <summary>
        /// 是否可以改变高度和宽度
        /// </summary>
        public bool Resizable
        {
            get { return this.m_bolResizable; }
            set { this.m_bolResizable = value; }
        }
        #endregion
    }

}
