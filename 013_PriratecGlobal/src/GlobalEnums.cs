namespace Priratec.Global
{
    /// <summary>
    /// Collation (language) of the UI and the database. The code names each language under
    /// several spellings; the spellings of one language share one value.
    /// </summary>
    public enum ECollation
    {
        UNKNOWN = 0,
        GB2312 = 1, GB = GB2312, CN = GB2312, cn = GB2312, Zh_CN = GB2312, ZhCN = GB2312,
        SimplifiedChinese = GB2312, SimpleChinese = GB2312, ChinaSimply = GB2312, Chinese = GB2312, N1 = GB2312, 中国简体 = GB2312,
        LatinStroke = GB2312,
        BIG5 = 2, TW = BIG5, Tw = BIG5, tw = BIG5, ZH_TW = BIG5, Zh_TW = BIG5, ZhTW = BIG5, TaiWan = BIG5, Taiwan = BIG5,
        TraditionalChinese = BIG5, ChinaTraditional = BIG5, N2 = BIG5, TaiwanStroke = BIG5,
        ENGLISH = 3, English = ENGLISH, En = ENGLISH, en = ENGLISH, EN_US = ENGLISH, En_US = ENGLISH, EnUS = ENGLISH,
        US = ENGLISH, USA = ENGLISH, Vietnam = ENGLISH,
        HK = 4,
        KOREAN = 6,
        UTF8 = 7,
        SQLITE = 10,
        AUTO = 11,
        CompareDBCulture = 12,
        Default = 13
    }

    /// <summary>Automatic Simplified/Traditional conversion switch.</summary>
    public enum SwitchType
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// How the client reaches its data. The code names each mode under several spellings;
    /// the spellings of one mode share one value.
    /// </summary>
    public enum ConnectionState
    {
        Online = 0, OnLine = Online, ONLINE = Online, Remote = Online, Internet = Online, Service = Online,
        OnlineServ = Online, Connected = Online, Success = Online, AlreadyOpen = Online, SQL = Online,
        Offline = 1, OFFLINE = Offline, OfflineMode = Offline, Standalone = Offline, Local = Offline, local = Offline
    }

    /// <summary>Data type of a query window's locate field.</summary>
    public enum ELocateFieldType
    {
        String = 0, Text = String,
        Date = 1,
        DateTime = 2,
        Int = 3
    }

    /// <summary>Where a query window takes its rows from.</summary>
    public enum ESourceType
    {
        Sql = 0, SQLString = Sql, SqlString = Sql, Server = Sql, SqlConn = Sql,
        Local = 1, LocalData = Local, LOCALFILE = Local, ACCESSTABLEORVIEW = Local,
        Sqlite = 2
    }

    /// <summary>The data source of a query window item (SqlDataSource, LocalDataSource).</summary>
    public interface IDataSource
    {
    }
}
