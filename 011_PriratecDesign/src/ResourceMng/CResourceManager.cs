/*
 * Looks up display text for a key in one of three embedded resource sets, chosen by the current
 * thread's UI culture, and falls back to the key itself. The static constructor binds the three
 * ResourceManager instances once. GetValue upper-cases the key, picks a set and returns the key
 * unchanged when the lookup yields null or throws. The dialogs and property descriptors in this
 * code call it for every caption they show.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Threading;

namespace Priratec.Design.ResourceMng
{
    /// <summary>
    /// 资源管理类：支持多语言
    /// </summary>
    public class CResourceManager
    {
        #region Field
        /// <summary>
        /// 中文简体资源管理
        /// </summary>
        private static ResourceManager m_objCN;

        /// <summary>
        /// 中文繁体资源管理
        /// </summary>
        private static ResourceManager m_objTW;

        /// <summary>
        /// 英文资源管理
        /// </summary>
        private static ResourceManager m_objUS;
        #endregion

        #region Constructor
        /// <summary>
        /// 静态构造函数:初始化资源管理
        /// </summary>
        static CResourceManager()
        {
            // Resources are looked up in the assembly that holds this class. Creating a
            // ResourceManager does not load a set yet, so a missing set only shows up at the first
            // GetString, where GetValue's catch turns it into the key.
            Assembly designAssembly = Assembly.GetExecutingAssembly();
            m_objCN = new ResourceManager("Priratec.Design.ResourceMng.CResourceData_CN", designAssembly);
            m_objTW = new ResourceManager("Priratec.Design.ResourceMng.CResourceData_TW", designAssembly);
            m_objUS = new ResourceManager("Priratec.Design.ResourceMng.CResourceData_US", designAssembly);
        }

        /// <summary>
        /// 私有构造，不能创建实例
        /// </summary>
        private CResourceManager()
        {

        }
        #endregion

        #region Method
        /// <summary>
        /// 根据当前系统语系获取具体键值
        /// </summary>
        /// <param name="key">资源键</param>
        /// <returns>资源值</returns>
        public static string GetValue(string key)
        {
            // The key itself is the default result.
            string _strValue = key;

            try
            {
                #region 组装资源KEY
                // Names are matched in upper case, so "DesGridColumnEditorDialog.Text" and
                // "DESGRIDCOLUMNEDITORDIALOG.TEXT" find the same entry. A null key throws here,
                // and the catch then returns null.
                string _strResKey = key.ToUpper();
                #endregion
                #region 根据当前系统语系获取资源值
                // The culture name is lower-cased before the switch, so "en-US" becomes "en-us"
                // and selects the English set. Any other culture, such as "ja-JP", falls to the
                // simplified Chinese set.
                string _strCulture = Thread.CurrentThread.CurrentUICulture.ToString().ToLower();
                switch (_strCulture)
                {
                    case "zh-cn":
                        _strValue = m_objCN.GetString(_strResKey);
                        break;
                    case "zh-tw":
                        _strValue = m_objTW.GetString(_strResKey);
                        break;
                    case "en-us":
                        _strValue = m_objUS.GetString(_strResKey);
                        break;
                    default:
                        _strValue = m_objCN.GetString(_strResKey);
                        break;
                }
                // GetString returns null for an unknown name, and that null is mapped back to the
                // key.
                _strValue = _strValue ?? key;

                
                #endregion
            }
            catch
            {
                //赋值为原值
                _strValue = key;
            }


            return _strValue;
        } 
        #endregion
    }
}
