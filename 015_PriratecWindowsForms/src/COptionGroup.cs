/*
 * Stores a pair of strings, one for the selected state and one for the unselected state. The
 * constructor and each setter normalize both the same way: null becomes an empty string and every
 * CRLF pair becomes a single LF. The type converter and multi-line editor attributes let a
 * property grid show and edit the pair.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{	
	/// <summary>
	/// 表示各控件的有效和无效时所传递的参数值。
	/// </summary>
        [global::System.ComponentModel.TypeConverter(typeof(Priratec.Windows.Forms.COptionGroupTypeConverter))]
        public class COptionGroup
        {

            private string m_Select;
            private string m_UnSelect;

            /// <summary>
            /// 构造函数。  
            /// </summary>
            /// <param name="select">有效</param>
            /// <param name="unSelect">无效</param>
            public COptionGroup(string select,string unSelect)
            {
                // Example: "Yes\r\nNo" is stored as "Yes\nNo" and null as "", so the getters never
                // return null.
                m_Select = select != null ? select.Replace("\r\n","\n") : string.Empty;
                m_UnSelect = unSelect != null ? unSelect.Replace("\r\n", "\n") : string.Empty;
                
            }

            /// <summary>
            /// 获取或设置有效值。
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::System.ComponentModel.Editor(typeof(Priratec.Windows.Forms.MultiLineTextEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
            public string Select
            {
                get { return m_Select; }
                set { m_Select = value != null ? value.Replace("\r\n", "\n") : string.Empty; }
            }

            /// <summary>
            /// 获取或设置无效值。
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::System.ComponentModel.Editor(typeof(Priratec.Windows.Forms.MultiLineTextEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
            public string UnSelect
            {
                get { return m_UnSelect; }
                set { m_UnSelect = value != null ? value.Replace("\r\n", "\n") : string.Empty; }
            }
        }
	
}
