/*
 * Keeps two process-wide collations, one for the UI and one for the database. It also derives a
 * culture suffix from the UI collation.
 */
using Priratec.Common.CommonVar;
namespace Priratec.Global
{
    public static class CollationHelper
    {
        private static ECollation _UICollation;

        public static ECollation UICollation
        {
            get { return _UICollation; }
            set { _UICollation = value; }
        }

        private static ECollation _DBCollation;

        public static ECollation DBCollation
        {
            get { return _DBCollation; }
            set { _DBCollation = value; }
        }


        /// <summary>
        /// Built on each read from UICollation. For example, BIG5 gives ".zh-TW", GB2312 gives
        /// ".zh-CN", ENGLISH or UNKNOWN gives ".en-US", and any other value falls back to ".zh-CN".
        /// </summary>
        public static string UIVersionTag
        {
            get
            {
                string m_tag = "zh-CN";
                switch (UICollation)
                {

                    case ECollation.BIG5: m_tag = "zh-TW"; break;
                    case ECollation.GB2312: m_tag = "zh-CN"; break;
                    case ECollation.ENGLISH: m_tag = "en-US"; break;
                    case ECollation.UNKNOWN: m_tag = "en-US"; break;
                    default:
                        m_tag = "zh-CN";
                        break;
                }
                m_tag = "." + m_tag;
                return m_tag;
            }
        } 
    }
}
