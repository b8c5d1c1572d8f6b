/*
 * String extension methods: a repeated suffix trim and two thin wrappers over CommonHelper.
 */
using System;

namespace Priratec.Windows.Forms
{
    public static class StringExtension
    {
        /// <summary>
        /// Removes every trailing copy of strTrim, so "a.b.." with "." gives "a.b". An empty
        /// strTrim returns the input at once, which also stops endless recursion.
        /// </summary>
        public static string TrimEnd(this string strSrc, string strTrim)
        {
            if (strTrim != string.Empty && strSrc.EndsWith(strTrim))
            {
                string strDst = strSrc.Substring(0, strSrc.Length - strTrim.Length);
                return TrimEnd(strDst, strTrim);
            }

            return strSrc;
        }

        /// <summary>
        /// 文字转为short(非数字为0)
        /// </summary>
        public static short Convert2Short(this string value)
        {
            return CommonHelper.Convert2Short(value);
        }

        /// <summary>
        /// 执行SQL取第一个整数值
        /// </summary>
        public static int GetInt(this string sql)
        {
            return CommonHelper.GetInt(sql);
        }
    }
}
