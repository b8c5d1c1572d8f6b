using System;

namespace Priratec.Design.Data
{
    /// <summary>
    /// Des数据类型
    /// </summary>
    public enum DesDataType
    {
        /// <summary>
        /// 字符串
        /// </summary>
        String, 

        /// <summary>
        /// 小数
        /// </summary>
        Decimal,

        /// <summary>
        /// 整数
        /// </summary>
        Integer, 

        /// <summary>
        /// 日期
        /// </summary>
        DateTime,

        /// <summary>
        /// 布尔
        /// </summary>
        Boolean,

        /// <summary>
        /// 文本流
        /// </summary>
        Text,
    }

}
