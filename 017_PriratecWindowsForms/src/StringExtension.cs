using System;

namespace Priratec.Windows.Forms
{
    public static class StringExtension
    {
        public static string TrimEnd(this string strSrc, string strTrim)
        {
            if (strSrc.EndsWith(strTrim))
            {
                string strDst = strSrc.Substring(0, strSrc.Length - strTrim.Length);
                return TrimEnd(strDst, strTrim);
            }

            return strSrc;
        }
    }
}
