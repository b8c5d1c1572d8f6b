/*
 * Keeps report key properties as string name/value pairs in one dictionary. GetProperty returns an
 * empty string for a name that was never set, and SetProperty adds the name or replaces its value.
 * SelectTypeValue is stored under the key "SelectTypeValue" in the same dictionary, so
 * SetProperty("SelectTypeValue", v) and SetSelectTypeValue(v) change the same entry.
 */
using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 报表主键属性
    /// </summary>
    public class CReportKEY_Info
    {
        /// <summary>
        /// 报表主键属性集合
        /// </summary>
        private Dictionary<string, string> _arr = new Dictionary<string, string>();

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="_key">属性名称</param>
        /// <returns></returns>
        public string GetProperty(string _key)
        {
            // Lookup uses the default case-sensitive string comparer, so "Key" and "key" are
            // separate entries, and a null key throws ArgumentNullException.
            if (_arr.ContainsKey(_key))
            { return _arr[_key]; }
            else
            { return string.Empty; }
        }

        /// <summary>
        /// 获取或设置属性值
        /// </summary>
        /// <param name="_key">属性名称</param>
        /// <param name="_val">属性值</param>
        public void SetProperty(string _key, string _val)
        {
            if (_arr.ContainsKey(_key))
            {
                _arr[_key] = _val;
            }
            else
            {
                _arr.Add(_key, _val);
            }
        }

        /// <summary>
        /// 选择类型值
        /// </summary>
        public string SelectTypeValue
        {
            get
            {
                if (_arr.ContainsKey("SelectTypeValue"))
                { 
                    return _arr["SelectTypeValue"]; 
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 设置类型值
        /// </summary>
        /// <param name="_val"></param>
        /// <returns></returns>
        public void SetSelectTypeValue(string _val)
        {
            if (_arr.ContainsKey("SelectTypeValue"))
            {
                _arr["SelectTypeValue"] = _val;
            }
            else
            {
                _arr.Add("SelectTypeValue", _val);
            }
        }

    }
}
