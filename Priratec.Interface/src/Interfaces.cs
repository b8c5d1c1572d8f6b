// Server contract (not in the first commit), written from the calls in 016 and its callers:
// every method takes compDep ("COMPNO/DEP") and loginId first, then what the client passes.

using System;
using System.Collections;
using Priratec.Common.CommonVar;

namespace Priratec.Interface
{
    /// <summary>
    /// 远程数据对象：载入与保存
    /// </summary>
    public interface IRemotingData
    {
        /// <summary>
        /// Load returns a whole PriratecDataSet. The dictionary carries any further arguments by
        /// name, so this signature does not fix which keys an implementation reads.
        /// </summary>
        PriratecDataSet Load(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
        /// <summary>
        /// Save takes the changes as a PriratecDataSet and also returns one, so the caller gets a
        /// data set back from a save; what it holds is left to the implementation.
        /// </summary>
        PriratecDataSet Save(string compDep, string loginId, PriratecDataSet changeData, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// 自定义数据对象（已过期）
    /// </summary>
    [Obsolete("该ICustomData接口已过期，请使用IBooleanData,IIntegerData,IStringData,IDataSetData,IDecimalData,IHashtableData 或 IArrayListData接口或它们对应的方法来代换。")]
    public interface ICustomData
    {
        /// <summary>
        /// The Obsolete attribute has no error flag, so code using this interface still builds,
        /// with a warning at each use.
        /// </summary>
        PriratecDataSet Load(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
        /// <summary>
        /// LoadArrayList and LoadString return the result as an untyped ArrayList or a plain
        /// string, so the caller and the implementation must agree on what it contains.
        /// </summary>
        ArrayList LoadArrayList(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
        string LoadString(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
        PriratecDataSet Save(string compDep, string loginId, PriratecDataSet changeData, System.Collections.Generic.Dictionary<string, object> parameters);
        string SaveString(string compDep, string loginId, PriratecDataSet changeData, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// 商业逻辑：单号与价格
    /// </summary>
    public interface IBizData
    {
        /// <summary>
        /// GetNo takes bilNo as well as bilDate, bilType, bilDep and userId, and returns a string.
        /// The signature does not say how the result relates to the bilNo passed in.
        /// </summary>
        string GetNo(string compDep, string loginId, string bilNo, DateTime bilDate, string bilType, string bilDep, string userId);
        /// <summary>
        /// The four GetCustPrice overloads differ only in whether prdNo and pmark are single
        /// strings or ArrayLists. Single values give one decimal, and lists give an ArrayList.
        /// </summary>
        decimal GetCustPrice(string compDep, string loginId, string prdNo, string cusNo, DateTime priceDate);
        /// <summary>
        /// Nothing in the signature ties the length or order of the returned ArrayList to prdNo,
        /// and its elements are untyped objects.
        /// </summary>
        ArrayList GetCustPrice(string compDep, string loginId, ArrayList prdNo, string cusNo, DateTime priceDate);
        decimal GetCustPrice(string compDep, string loginId, string prdNo, string pmark, string cusNo, DateTime priceDate);
        /// <summary>
        /// pmark is a separate list beside prdNo, and nothing here checks that the two lists have
        /// the same length.
        /// </summary>
        ArrayList GetCustPrice(string compDep, string loginId, ArrayList prdNo, ArrayList pmark, string cusNo, DateTime priceDate);
        /// <summary>
        /// GetPrice returns a Hashtable, so its keys and values are untyped and callers must cast
        /// them.
        /// </summary>
        Hashtable GetPrice(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// 查询模块分页
    /// </summary>
    public interface IFindData
    {
        /// <summary>
        /// IQueryData declares DoSQLPaging with the same signature, so one public method on a class
        /// implementing both interfaces satisfies both. The totals are ref, not out: callers must
        /// pass assigned int variables, and the implementation may read them as well as write them.
        /// </summary>
        PriratecDataSet DoSQLPaging(string compDep, string loginId, string pgm, string table, string sqlStr, string sqlOrderby, long rowsPerPage, long currentPage, ref int totalPageCount, ref int totalRowCount);
    }

    /// <summary>
    /// SQL查询
    /// </summary>
    public interface IQueryData
    {
        /// <summary>
        /// DoSQLString takes the same query arguments as DoSQLPaging, without the page size, the
        /// page number and the two total counts.
        /// </summary>
        PriratecDataSet DoSQLString(string compDep, string loginId, string pgm, string table, string sqlStr, string sqlOrderby);
        PriratecDataSet DoSQLPaging(string compDep, string loginId, string pgm, string table, string sqlStr, string sqlOrderby, long rowsPerPage, long currentPage, ref int totalPageCount, ref int totalRowCount);
    }

    /// <summary>
    /// 程序初始数据
    /// </summary>
    public interface IInitData
    {
        PriratecDataSet GetData(string compDep, string loginId, string userId, string pgm, int licModule);
    }

    /// <summary>
    /// 用户属性
    /// </summary>
    public interface IPropertyData
    {
        /// <summary>
        /// Load takes only pgm and Save only the changes, with no parameters dictionary, so nothing
        /// else can be passed without changing the interface.
        /// </summary>
        PriratecDataSet Load(string compDep, string loginId, string pgm);
        PriratecDataSet Save(string compDep, string loginId, PriratecDataSet changeData);
    }

    /// <summary>
    /// 基本资料分页载入与保存
    /// </summary>
    public interface IDBData
    {
        /// <summary>
        /// Here currentPage comes before rowsPerPage, the reverse of DoSQLPaging. Both are long, so
        /// swapping them still compiles: a caller meaning page 1 of 50 rows who passes (1, 50) in
        /// DoSQLPaging order asks for page 50 of 1-row pages.
        /// </summary>
        PriratecDataSet Load(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters, long currentPage, long rowsPerPage, ref int totalPageCount, ref int totalRowCount);
        /// <summary>
        /// Save takes no parameters dictionary, unlike IRemotingData.Save.
        /// </summary>
        PriratecDataSet Save(string compDep, string loginId, PriratecDataSet changeData);
    }

    /// <summary>
    /// 单据载入与保存
    /// </summary>
    public interface IHBData
    {
        PriratecDataSet Load(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters, bool onlyFillSchema);
        PriratecDataSet Save(string compDep, string loginId, PriratecDataSet changeData);
    }

    /// <summary>
    /// 报表数据
    /// </summary>
    public interface IReportData
    {
        PriratecDataSet Load(string compDep, string loginId, string sqlString, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// 授权（客户端无调用）
    /// </summary>
    public interface IAuthData
    {
    }

    /// <summary>
    /// 套版打印
    /// </summary>
    public interface IPrintData
    {
        Hashtable GetAcReport(string compDep, string loginId, string pgm, string langId, string modId, System.Collections.Generic.Dictionary<string, object> args);
    }

    /// <summary>
    /// string 类型
    /// </summary>
    public interface IStringData
    {
        string GetString(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
        /// <summary>
        /// Each Update method takes the new value and returns a value of the same type rather than
        /// void. The signature does not say whether the result equals the value sent.
        /// </summary>
        string UpdateString(string compDep, string loginId, string value, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// object 类型
    /// </summary>
    public interface IObjectData
    {
        object GetObject(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
        object UpdateObject(string compDep, string loginId, object value, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// int 类型
    /// </summary>
    public interface IIntegerData
    {
        int GetInteger(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
        int UpdateInteger(string compDep, string loginId, int value, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// Dictionary 类型
    /// </summary>
    public interface IDictionaryData
    {
        System.Collections.Generic.Dictionary<string, object> GetDictionary(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
        /// <summary>
        /// UpdateDictionary takes two dictionaries of the same type, value and parameters. Swapping
        /// them still compiles, so the argument order must be kept by hand.
        /// </summary>
        System.Collections.Generic.Dictionary<string, object> UpdateDictionary(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> value, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// decimal 类型
    /// </summary>
    public interface IDecimalData
    {
        /// <summary>
        /// IDecimalData has GetDecimal only, with no Update method, as does IArrayListData below.
        /// </summary>
        decimal GetDecimal(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// 数据集类型
    /// </summary>
    public interface IDataSetData
    {
        PriratecDataSet GetDataSet(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
        /// <summary>
        /// UpdateDataSet takes changeData together with a parameters dictionary, unlike Save on
        /// IDBData and IHBData.
        /// </summary>
        PriratecDataSet UpdateDataSet(string compDep, string loginId, PriratecDataSet changeData, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// bool 类型
    /// </summary>
    public interface IBooleanData
    {
        bool GetBoolean(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
        bool UpdateBoolean(string compDep, string loginId, bool value, System.Collections.Generic.Dictionary<string, object> parameters);
    }

    /// <summary>
    /// ArrayList 类型
    /// </summary>
    public interface IArrayListData
    {
        ArrayList GetArrayList(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters);
    }
}
