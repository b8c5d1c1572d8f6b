using System;

namespace Priratec.Design.Controls
{
    /// <summary>
    /// Des绑定事件
    /// </summary>
    public interface IDesBindingControl
    {
        /// <summary>
        /// 数据源集名称
        /// </summary>
        String DataMember { get; set; }
    }

}
