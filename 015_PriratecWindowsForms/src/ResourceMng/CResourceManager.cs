/*
 * Looks up the library's display texts by key from three embedded resource sets and picks the set
 * from the current thread's UI culture. The static constructor creates the three resource managers
 * once, before first use, and the private constructor leaves GetValue as the only entry point.
 * Whenever no text is found, the caller gets the key back, so a missing entry shows its key
 * instead of throwing.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Threading;

namespace Priratec.Windows.Forms.ResourceMng
{
    /// <summary>
    /// 资源管理类：支持多语言 (texts of the controls library; the key itself when a text is missing)
    /// </summary>
    public class CResourceManager
    {
        private static ResourceManager m_objCN;
        private static ResourceManager m_objTW;
        private static ResourceManager m_objUS;

        static CResourceManager()
        {
            Assembly formsAssembly = Assembly.GetExecutingAssembly();
            m_objCN = new ResourceManager("Priratec.Windows.Forms.ResourceMng.CResourceData_CN", formsAssembly);
            m_objTW = new ResourceManager("Priratec.Windows.Forms.ResourceMng.CResourceData_TW", formsAssembly);
            m_objUS = new ResourceManager("Priratec.Windows.Forms.ResourceMng.CResourceData_US", formsAssembly);
        }

        private CResourceManager()
        {
        }

        public static string GetValue(string key)
        {
            // The key is the fallback result, so every path that finds no text returns exactly
            // what the caller passed.
            string _strValue = key;
            try
            {
                // Resource names are looked up in upper case, so "common.ok" and "COMMON.OK" find
                // the same entry.
                string _strResKey = key.ToUpper();
                // Only "zh-tw" and "en-us" get their own sets; any other culture, such as "en-gb",
                // "zh-cn" or the invariant culture's empty name, falls to the CN set.
                switch (Thread.CurrentThread.CurrentUICulture.ToString().ToLower())
                {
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
                // ResourceManager.GetString returns null when the name is missing from the set,
                // which happens for keys absent from that language's data.
                if (_strValue == null)
                    _strValue = key;
            }
            catch
            {
                // Any exception, such as a null key failing at ToUpper or a resource set missing
                // from the assembly, also falls back to the key.
                _strValue = key;
            }
            return _strValue;
        }
    }
}
