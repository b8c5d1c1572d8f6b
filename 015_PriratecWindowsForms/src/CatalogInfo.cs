/*
 * Holds a catalog entry's code and title as a mutable pair of strings. Equals, == and != all
 * compare both strings, so the three always agree.
 */
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Priratec.Windows.Forms.CatalogInfo 的摘要描述。
    /// </summary>
    public struct CatalogInfo
    {
        /// <summary>
        /// Backing field for Catalog, null in a default-constructed value.
        /// </summary>
        string ssCatalog;
        string ssTitle;
        /// <summary>
        /// 目錄代號
        /// </summary>
        public string Catalog
        {
            get{return ssCatalog;}
            set{ssCatalog=value;}
        }
        /// <summary>
        /// 目錄名稱
        /// </summary>
        public string Title
        {
            get{return ssTitle;}
            set{ssTitle=value;}
        }
        /// <summary>
        /// 判斷兩個目錄是否相等
        /// </summary>
        /// <param name="obj">要比較的object</param>
        /// <returns>相等為true</returns>
        public override bool Equals(object obj)
        {
            if ((obj != null) && (obj is CatalogInfo))
            {
                CatalogInfo OP = (CatalogInfo)obj;
                // String == compares ordinally and case-sensitively, so ("A01","Desk") and
                // ("A01","desk") differ. Two nulls match, which makes two default instances equal.
                if ((this.ssCatalog == OP.ssCatalog) && (this.ssTitle == OP.ssTitle))
                {
                    return true;
                }
            }
            // Reached for null, for any object that is not a boxed CatalogInfo, and when either
            // field differs.
            return false;
        }
        /// <summary>
        /// 比較相等
        /// </summary>
        public static bool operator ==(CatalogInfo value1, CatalogInfo value2)
        {
            if ( (value1.ssCatalog == value2.ssCatalog) && (value1.ssTitle == value2.ssTitle))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 比較不相等
        /// </summary>
        public static bool operator !=(CatalogInfo value1, CatalogInfo value2)
        {
            // True as soon as either field differs, which is exactly the negation of ==.
            if ((value1.ssCatalog != value2.ssCatalog) || (value1.ssTitle != value2.ssTitle))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 取得這個物件的Hash Code
        /// </summary>
        /// <returns>Hash Code</returns>
        public override int GetHashCode()
        {
            // Uses the runtime's default value-type hash rather than combining the two fields
            // here.
            return base.GetHashCode();
        }
    }
}
