/*
 * Both types only store strings set by callers; LocalDataSource also implements IDataSource, whose
 * members are not shown here.
 */
using CommonVar = Priratec.Common.CommonVar;
namespace Priratec.Global
{
    public class TreeInfo
    {
        /// <summary>
        /// Each field starts as an empty string, so a getter returns empty rather than null until
        /// it is set, but the setters accept null unchecked.
        /// </summary>
        private string keyName = string.Empty;
        private string upName = string.Empty;
        private string titleName = string.Empty;
        public string KeyName { get { return keyName; } set { keyName = value; } }
        public string UpName { get { return upName; } set { upName = value; } }
        public string TitleName { get { return titleName; } set { titleName = value; } }
    }
    public class LocalDataSource : IDataSource
    {
        private string localDataID = string.Empty;
        private string rowFilter = string.Empty;
        public string LocalDataID { get { return localDataID; } set { localDataID = value; } }
        public string RowFilter { get { return rowFilter; } set { rowFilter = value; } }
    }
}
