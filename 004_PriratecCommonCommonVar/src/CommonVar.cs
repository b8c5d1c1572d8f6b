/*
 * Provides shared helpers. A keyword splitter breaks a SELECT statement into clause strings and
 * can rebuild it. DataSets are kept as XML files in per-user isolated storage, and a substring is
 * cut by a UTF-8 byte budget. A DataSet subclass rounds numeric column values as they are written,
 * and two serializable classes hold settings. SqlAnalyzer keeps its clauses as state: the
 * constructor parses once, and after SqlString is reassigned Analyse must run again before the
 * clause properties match. PriratecDataSet attaches a ColumnChanging handler to each table added
 * to it, and its digit settings and masks travel through ISerializable under three extra keys that
 * its deserializing constructor reads back.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Priratec.Common.CommonVar
{
    /// <summary>
    /// Holds one SELECT statement both as full text and as separate clause strings. Analyse goes
    /// from the text to the clauses, and MakeSqlString goes back from the clauses to the text in a
    /// fixed order.
    /// </summary>
    public class SqlAnalyzer
    {
        /// <summary>
        /// Names the clause the parser is currently filling; Analyse starts in Fields and never
        /// selects None, which SetPosValue ignores.
        /// </summary>
        public enum EKeyPosition
        {
            None, Fields, Table, Join, Where, Group, Having, Order
        }

        /// <summary>
        /// Full statement text. The constructor and the SqlString setter trim it and append one
        /// space, so its last character is a space; Analyse relies on that trailing space to flush
        /// the final clause.
        /// </summary>
        private string m_sqlString = string.Empty;
        /// <summary>
        /// Clause texts filled by Analyse. Table and Where are stored without their keywords,
        /// because the parser drops the FROM and WHERE tokens. Join, Group, Having and Order keep
        /// theirs, for example "GROUP BY a".
        /// </summary>
        private string m_sqlFields = string.Empty;
        private string m_sqlTable = string.Empty;
        private string m_sqlJoin = string.Empty;
        private string m_sqlWhere = string.Empty;
        private string m_sqlGroup = string.Empty;
        private string m_sqlHaving = string.Empty;
        private string m_sqlOrder = string.Empty;

        /// <summary>
        /// SELECT ... FROM ... JOIN ... WHERE ... GROUP ... ORDER ...
        /// </summary>
        /// <param name="getSqlString"> SQL  </param>
        public SqlAnalyzer(string getSqlString)
        {
            // A null argument makes Trim throw NullReferenceException. Parsing runs at once, so
            // the clause properties are filled when construction returns.
            this.m_sqlString = getSqlString.Trim() + " ";
            this.Analyse();
        }
        /// <summary>
        /// SQL  
        /// </summary>
        public string SqlString
        {
            get { return this.m_sqlString; }
            // Assigning does not parse. Call Analyse afterwards, or the clause properties keep
            // describing the previous statement.
            set { this.m_sqlString = value.Trim() + " "; }
        }

        /// <summary>
        /// Clause setters store text as given and MakeSqlString writes it back unchanged, apart
        /// from the SELECT and FROM it adds around Fields and Table.
        /// </summary>
        public string SqlFields
        {
            get { return this.m_sqlFields; }
            set { this.m_sqlFields = value; }
        }

        public string SqlTable
        {
            get { return this.m_sqlTable; }
            set { this.m_sqlTable = value; }
        }

        /// <summary>
        /// Text assigned here must carry its own JOIN keyword, since MakeSqlString writes it as
        /// stored, the same way Analyse leaves it.
        /// </summary>
        public string SqlJoin
        {
            get { return this.m_sqlJoin; }
            set { this.m_sqlJoin = value; }
        }

        /// <summary>
        ///  Where  
        /// </summary>
        public string SqlWhere
        {
            get { return this.m_sqlWhere; }
            set
            {
                // Strips a leading WHERE keyword. The match must start within the first eight
                // characters of the trimmed, upper-cased text, and the keyword plus one separator,
                // six characters, are skipped. For example, "WHERE a = 1" gives first = 0 and
                // stores "a = 1", with the case of the remaining text kept. A later match, or
                // none, stores the value untouched.
                int first = value.Trim().ToUpper().IndexOf("WHERE");
                if (first >= 0 && first < 8)
                    this.m_sqlWhere = value.Trim().Substring(first + 6);
                else
                    this.m_sqlWhere = value;
            }
        }

        /// <summary>
        /// Like Join, text assigned here must include its own GROUP BY, and the same holds for
        /// Having and Order.
        /// </summary>
        public string SqlGroup
        {
            get { return this.m_sqlGroup; }
            set { this.m_sqlGroup = value; }
        }

        public string SqlHaving
        {
            get { return this.m_sqlHaving; }
            set { this.m_sqlHaving = value; }
        }

        public string SqlOrder
        {
            get { return this.m_sqlOrder; }
            set { this.m_sqlOrder = value; }
        }


        /// <summary>
        /// SQL  
        /// </summary>
        public void Analyse()
        {
            // Every clause is reset first, so a clause absent from the new text ends up empty
            // rather than keeping a value from an earlier parse.
            if (this.m_sqlString.Length > 0)
            {
                this.m_sqlFields = string.Empty;
                this.m_sqlTable = string.Empty;
                this.m_sqlJoin = string.Empty;
                this.m_sqlWhere = string.Empty;
                this.m_sqlGroup = string.Empty;
                this.m_sqlHaving = string.Empty;
                this.m_sqlOrder = string.Empty;

                // Skips past "SELECT" and the character after it. The search ignores case. If the
                // keyword is absent, IndexOf returns -1 and reading starts at index 6.
                string sRemainder = this.m_sqlString.Substring(this.m_sqlString.ToUpper().IndexOf("SELECT") + 7);
                // pos is the clause collecting text. posStack tracks open parentheses, so keywords
                // inside sub-selects or function calls do not end a clause. sbTemp gathers the
                // current token and sbValue the text of the current clause.
                SqlAnalyzer.EKeyPosition pos = SqlAnalyzer.EKeyPosition.Fields;
                Stack posStack = new Stack();
                StringBuilder sbValue = new StringBuilder();
                StringBuilder sbTemp = new StringBuilder();
                for (int i = 0; i < sRemainder.Length; i++)
                {
                    // CR and LF become spaces, so line breaks separate tokens as spaces do; tabs
                    // are not converted and stay inside a token.
                    char c = (sRemainder[i] == '\r' || sRemainder[i] == '\n') ? ' ' : sRemainder[i];
                    if (c == '\r' || c == '\n')
                    {
                        sbTemp.Append(c);
                    }
                    else if (c.Equals('('))
                    {
                        sbTemp.Append(c);
                        // Parentheses stay in the token text; the stack only records nesting
                        // depth. A ')' with no matching '(' makes Stack.Pop throw
                        // InvalidOperationException.
                        posStack.Push('(');
                    }
                    else if (c.Equals(')'))
                    {
                        sbTemp.Append(c);
                        posStack.Pop();
                    }
                    else if (c.Equals(' '))
                    {
                        // A space ends a token; runs of spaces leave sbTemp empty and are skipped.
                        if (sbTemp.Length > 0)
                        {
                            // Keywords count only at depth zero, so "(SELECT x FROM y)" in the
                            // field list stays in Fields. The token is upper-cased before
                            // matching, so any letter case is recognised.
                            if (posStack.Count == 0)
                            {
                                switch (sbTemp.ToString().ToUpper())
                                {
                                    // FROM and WHERE close the current clause and clear their own
                                    // token, so the keyword is not stored in Table or Where.
                                    case "FROM":
                                        this.SetPosValue(sbValue, pos);
                                        sbTemp.Remove(0, sbTemp.Length);
                                        pos = SqlAnalyzer.EKeyPosition.Table;
                                        break;
                                    // A join keyword closes the previous clause only the first
                                    // time. More INNER, LEFT or RIGHT tokens while already in Join
                                    // add to it, so all joins share one string. sbTemp is not
                                    // cleared, so the keyword starts the join text, e.g. "LEFT
                                    // JOIN u ON t.id = u.id". A bare JOIN token is not in this
                                    // list and stays in the current clause.
                                    case "INNER":
                                    case "LEFT":
                                    case "RIGHT":
                                        if (pos != SqlAnalyzer.EKeyPosition.Join)
                                        {
                                            this.SetPosValue(sbValue, pos);
                                            pos = SqlAnalyzer.EKeyPosition.Join;
                                        }
                                        break;
                                    case "WHERE":
                                        this.SetPosValue(sbValue, pos);
                                        sbTemp.Remove(0, sbTemp.Length);
                                        pos = SqlAnalyzer.EKeyPosition.Where;
                                        break;
                                    // GROUP, HAVING and ORDER keep their token, so the stored
                                    // clause begins with it. Only the first word is matched; BY is
                                    // added as ordinary text.
                                    case "GROUP":
                                        this.SetPosValue(sbValue, pos);
                                        pos = SqlAnalyzer.EKeyPosition.Group;
                                        break;
                                    case "HAVING":
                                        this.SetPosValue(sbValue, pos);
                                        pos = SqlAnalyzer.EKeyPosition.Having;
                                        break;
                                    case "ORDER":
                                        this.SetPosValue(sbValue, pos);
                                        pos = SqlAnalyzer.EKeyPosition.Order;
                                        break;
                                }
                            }
                            // Any token not consumed as FROM or WHERE is added to the clause with
                            // one trailing space, which folds runs of spaces and line breaks into
                            // single spaces.
                            if (sbTemp.Length > 0)
                            {
                                sbValue.Append(sbTemp.ToString() + " ");
                                sbTemp.Remove(0, sbTemp.Length);
                            }
                            // The last character is the space appended by the constructor or
                            // setter, so this flushes the final clause. Example: "SELECT a, b FROM
                            // t LEFT JOIN u ON t.id=u.id WHERE x=1 ORDER BY a" yields Fields "a,
                            // b", Table "t", Join "LEFT JOIN u ON t.id=u.id", Where "x=1" and
                            // Order "ORDER BY a".
                            if (i == (sRemainder.Length - 1) && sbValue.Length > 0)
                                this.SetPosValue(sbValue, pos);
                        }
                    }
                    else
                    {
                        sbTemp.Append(c);
                    }
                }
            }
        }

        /// <param name="sbValue"> POS </param>
        /// <param name="pos"> POS </param>
        private void SetPosValue(System.Text.StringBuilder sbValue, SqlAnalyzer.EKeyPosition pos)
        {
            // Copies the collected text, trimmed, into the field chosen by pos and empties the
            // builder for the next clause. An empty builder or None leaves every field unchanged.
            if (sbValue.Length > 0 && pos != SqlAnalyzer.EKeyPosition.None)
            {
                switch (pos)
                {
                    case EKeyPosition.Fields:
                        this.m_sqlFields = sbValue.ToString().Trim();
                        break;
                    case EKeyPosition.Table:
                        this.m_sqlTable = sbValue.ToString().Trim();
                        break;
                    case EKeyPosition.Join:
                        this.m_sqlJoin = sbValue.ToString().Trim();
                        break;
                    case EKeyPosition.Where:
                        this.m_sqlWhere = sbValue.ToString().Trim();
                        break;
                    case EKeyPosition.Group:
                        this.m_sqlGroup = sbValue.ToString().Trim();
                        break;
                    case EKeyPosition.Having:
                        this.m_sqlHaving = sbValue.ToString().Trim();
                        break;
                    case EKeyPosition.Order:
                        this.m_sqlOrder = sbValue.ToString().Trim();
                        break;
                }
                sbValue.Remove(0, sbValue.Length);
            }
        }

        /// <summary>
        /// SQL  
        /// </summary>
        public string MakeSqlString()
        {
            // Rebuilds only when both the field list and the table are present; otherwise the
            // current statement text is returned unchanged.
            if (this.m_sqlFields.Length > 0 && this.m_sqlTable.Length > 0)
            {
                System.Text.StringBuilder sqlStr = new System.Text.StringBuilder();

                // Clauses are written in a fixed order, and only SELECT, FROM and WHERE are added
                // here. Example: Fields "a", Table "t", Where "x=1" and Order "ORDER BY a" give
                // "SELECT a FROM t WHERE x=1 ORDER BY a ".
                sqlStr.Append("SELECT " + this.m_sqlFields + " FROM " + this.m_sqlTable + " ");
                if (this.m_sqlJoin.Length > 0)
                    sqlStr.Append(this.m_sqlJoin + " ");
                if (this.m_sqlWhere.Length > 0)
                    sqlStr.Append("WHERE " + this.m_sqlWhere + " ");
                if (this.m_sqlGroup.Length > 0)
                    sqlStr.Append(this.m_sqlGroup + " ");
                if (this.SqlHaving.Length > 0)
                    sqlStr.Append(this.SqlHaving + " ");
                if (this.m_sqlOrder.Length > 0)
                    sqlStr.Append(this.m_sqlOrder + " ");

                // The result is stored back with one trailing space, the same form the SqlString
                // setter keeps, so Analyse can parse it again.
                this.m_sqlString = sqlStr.ToString().Trim() + " ";
            }

            return this.m_sqlString;
        }

    }
    /// <summary>
    /// Saves, loads and deletes DataSets as XML files in isolated storage. All three methods use
    /// the StorageISF folder and the same rule for completing the file name, so one name resolves
    /// to one path in each.
    /// </summary>
    public class StorageFile
    {
        public static void SaveDataSetToFile(DataSet getDataSet, string FileName)
        {
            // A null DataSet is ignored without error.
            if (getDataSet != null)
            {
                // The store is scoped to the current user, application domain and assembly, so
                // another assembly or domain sees a different set of files.
                IsolatedStorageFile isf = IsolatedStorageFile.GetStore(
                    IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);

                // .XML is appended only when the upper-cased name contains ".XML" nowhere. So
                // "data" becomes "data.XML", while "data.xml" and "data.xml.bak" stay as given.
                if (FileName.ToUpper().LastIndexOf(".XML") == -1)
                {
                    FileName += ".XML";
                }
                // The file goes inside the StorageISF folder. A name with its own subfolder, such
                // as "a\\b", becomes "PriratecISF\\a\\b.XML", and that directory path is created
                // before the stream opens.
                FileName = StorageISF + "\\" + FileName;
                string DirName = Path.GetDirectoryName(FileName);
                isf.CreateDirectory(DirName);
                // FileMode.Create replaces an existing file of the same name.
                IsolatedStorageFileStream isfs = new IsolatedStorageFileStream(FileName, FileMode.Create, isf);
                // The schema is written into the same file, so loading can rebuild tables and
                // column types without a separate schema file.
                getDataSet.WriteXml(isfs, XmlWriteMode.WriteSchema);
                isfs.Close();
                isf.Close();
            }
        }

        /// <summary>
        /// Returns the stored DataSet, or null when the file is missing or any step fails; the
        /// caller cannot tell these cases apart.
        /// </summary>
        public static DataSet LoadDataSetFromFile(string FileName)
        {
            IsolatedStorageFile isf = null;
            IsolatedStorageFileStream isfs = null;
            try
            {
                isf = IsolatedStorageFile.GetStore(
                    IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);
                if (FileName.ToUpper().LastIndexOf(".XML") == -1)
                {
                    FileName += ".XML";
                }
                FileName = StorageISF + "\\" + FileName;
                // FileMode.Open throws when the file does not exist, which lands in the catch and
                // yields null.
                isfs = new IsolatedStorageFileStream(FileName, FileMode.Open, isf);

                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are rejected and no external resources are resolved while the XML is read.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                DataSet d = new DataSet();
                using (XmlReader reader = XmlReader.Create(isfs, settings))
                {
                    // ReadSchema applies the inline schema written by SaveDataSetToFile, so tables
                    // and column types come back along with the rows.
                    d.ReadXml(reader, XmlReadMode.ReadSchema);
                }

                isfs.Close();
                isf.Close();
                return d;
            }
            catch
            {
                if (isfs != null)
                    isfs.Close();
                if (isf != null)
                    isf.Close();
                return null;
            }

        }

        /// <summary>
        /// Returns true after deleting the file. It returns false when the store has no StorageISF
        /// directory or when any step throws, such as deleting a file that is not there.
        /// </summary>
        public static bool DeleteFile(string FileName)
        {
            try
            {
                IsolatedStorageFile isf = IsolatedStorageFile.GetStore(
                    IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);
                if (FileName.ToUpper().LastIndexOf(".XML") == -1)
                {
                    FileName += ".XML";
                }
                FileName = StorageISF + "\\" + FileName;
                // GetDirectoryNames treats StorageISF as a search pattern, so a non-empty result
                // means the folder exists.
                if (isf.GetDirectoryNames(StorageISF).Length > 0)
                {
                    isf.DeleteFile(FileName);
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Folder inside the isolated store that holds every file these methods touch.
        /// </summary>
        private const string StorageISF = "PriratecISF";
    }
    public class StringHelper
    {
        /// <param name="str">  </param>
        /// <param name="start">  </param>
        /// <param name="end">  </param>
        /// <returns></returns>
        public static string Substring(string str, int start, int end)
        {
            // Cuts a string by a byte budget of (end - start) * 2 UTF-8 bytes, reading from index
            // start; null or empty input comes back unchanged.
            int count = end - start;
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            // When the whole string fits in the budget, the rest of it from start is returned.
            // start is clamped to 0..Length, so a short string does not throw here.
            if (System.Text.Encoding.UTF8.GetBytes(str).Length <= count * 2)
            {
                return str.Substring(Math.Min(Math.Max(start, 0), str.Length));
            }
            // Otherwise characters are added one at a time until their UTF-8 size reaches the
            // budget. The character that crosses it is kept, so the result can pass the budget by
            // one character. Example: "中文字符串" with start 0 and end 2 has budget 4 and 15 bytes. 中
            // brings 3 bytes and 文 brings 6, which reaches 4, so "中文" is returned; "abcdefgh" with
            // the same arguments gives "abcd".
            StringBuilder strBuilder = new StringBuilder();
            int byteCount = 0;
            for (int i = start; i < str.Length; ++i)
            {
                char ch = str[i];
                strBuilder.Append(ch);
                byteCount += System.Text.Encoding.UTF8.GetBytes(new char[] { ch }).Length;
                // With end equal to start the budget is 0, so one character is returned when start
                // is inside the string.
                if (byteCount >= count * 2)
                {
                    break;
                }
            }
            return strBuilder.ToString();
        }
    }
    /// <summary>
    /// DataSet that rounds values as they are written to a column. Decimal columns are always
    /// rounded, and double columns only when DOUBLE_DIGI is set. The number of decimals comes from
    /// the column name, the five system counts, two optional callbacks and the CustomFields masks.
    /// </summary>
    [Serializable]
    public sealed class PriratecDataSet : System.Data.DataSet, ISerializable
    {
        #region Fields

        /// <summary>
        /// One parsed CustomFields rule: the text to look for, how it is matched against a column
        /// name, and the decimals for matching columns. It is serializable because GetObjectData
        /// stores the list of these.
        /// </summary>
        [Serializable]
        private struct DecimalMask
        {
            private string maskString;
            public string MaskString
            {
                get
                {
                    return maskString;
                }
                set
                {
                    maskString = value;
                }
            }

            private MaskType maskKind;
            public MaskType MaskKind
            {
                get
                {
                    return maskKind;
                }
                set
                {
                    maskKind = value;
                }
            }

            private int decimalDigits;
            public int DecimalDigits
            {
                get
                {
                    return decimalDigits;
                }
                set
                {
                    decimalDigits = value;
                }
            }
        }
        /// <summary>
        /// How BeforeChange matches a mask against a column name: Equal matches the whole name,
        /// Inside anywhere in it, Prefix at its end and Postfix at its start.
        /// </summary>
        [Serializable]
        private enum MaskType
        {
            Equal,
            Inside,
            Prefix,
            Postfix
        }

        /// <summary>
        /// Five system digit counts, each 8 until replaced, used for the column-name prefix groups
        /// in BeforeChange.
        /// </summary>
        private DecimalDigitsInfo.SysDecimalDigits decimalDigits;
        /// <summary>
        /// Static, so it applies to every instance. When true, GetObjectData switches
        /// RemotingFormat to Binary before the base writes the tables.
        /// </summary>
        private static bool enableBinaryFormat;

        /// <summary>
        /// Optional callbacks that return the digit count for one change: _WBDigitsHandlers serves
        /// AMT columns and _BWBDigitsHandlers serves AMTN and CST columns. When a callback is
        /// unset, POI_WBA or POI_AMT is used instead.
        /// </summary>
        public WBDigitsHandlers _WBDigitsHandlers;
        public WBDigitsHandlers _BWBDigitsHandlers;

        /// <summary>
        /// Raw CustomFields text and the masks parsed from it; assigning CustomFields rebuilds the
        /// list.
        /// </summary>
        private string customFieldString = string.Empty;
        private System.Collections.ArrayList customDecimalDigitInfos = new System.Collections.ArrayList();

        #endregion 

        #region Constructors
        public PriratecDataSet()
            : base()
        {
            // CaseSensitive is set before any table exists. InitializeAttribute then hooks the
            // Tables collection, so every table added later gets the rounding handler.
            this.CaseSensitive = true;
            this.InitializeAttribute();
            this.SetSysDecimalDigits();
        }

        /// <param name="getTableName"></param>
        public PriratecDataSet(string getTableName)
            : base(getTableName)
        {
            // getTableName is passed to DataSet as the DataSet name; the rest matches the default
            // constructor.
            this.CaseSensitive = true;
            this.InitializeAttribute();
            this.SetSysDecimalDigits();
        }

        /// <param name="info"></param>
        /// <param name="context"></param>
        public PriratecDataSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The base constructor restores the tables before any handler is attached. Defaults
            // are set first, so a stream without the extra entries, whose GetValue calls throw,
            // still leaves valid digit counts. Entries read before a failure are kept.
            this.CaseSensitive = true;
            this.SetSysDecimalDigits();
            try
            {
                // The key names must match those written in GetObjectData, including
                // "customFiels".
                this.SetSysDecimalDigits((string)info.GetValue("decimalDigits", typeof(string)));
                this.customFieldString = (string)info.GetValue("customFiels", typeof(string));
                // The mask list is restored as stored, not reparsed from the string.
                this.customDecimalDigitInfos = (System.Collections.ArrayList)info.GetValue("setInfos", typeof(System.Collections.ArrayList));
            }
            catch
            {
                // with out these attribute
            }
            // Tables restored by the base constructor were added before any handler existed, so
            // RebuildTableEvent attaches BeforeChange to them explicitly.
            this.InitializeAttribute();
            RebuildTableEvent();
        }
        #endregion

        #region Properties

        public static bool EnableBinaryFormat
        {
            get { return enableBinaryFormat; }
            set { enableBinaryFormat = value; }
        }

        /// <summary>
        /// Replaces all five counts at once. BeforeChange reads them on each change, so a new value
        /// affects only later writes, not values already stored.
        /// </summary>
        public DecimalDigitsInfo.SysDecimalDigits DecimalDigits
        {
            get { return this.decimalDigits; }
            set { this.decimalDigits = value; }
        }

        /// <summary>
        /// String form of DecimalDigits, five integers joined by ';', hidden from property grids.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string DecimalDigitsStr
        {
            get { return this.GetSysDecimalDigits(); }
            set { this.SetSysDecimalDigits(value); }
        }

        public string CustomFields
        {
            get
            {
                return this.customFieldString;
            }
            set
            {
                // Assigning reparses the text at once. A digit count that is not an integer throws
                // from this setter after the text has already been stored.
                this.customFieldString = value;
                this.GetCustomDecimalDigitInfo();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// DataSet→PriratecDataSet
        /// </summary>
        /// <param name="getDataSet"></param>
        /// <returns></returns>
        public static PriratecDataSet ConvertTo(System.Data.DataSet getDataSet)
        {
            // Returns null for null input and the same instance when it already is a
            // PriratecDataSet. Otherwise a new instance is filled by Merge, which adds tables
            // through the Tables collection, so they get the rounding handler. CaseSensitive is
            // copied from the source because the constructor forced it to true.
            PriratecDataSet ds = null;
            if (getDataSet != null)
            {
                ds = getDataSet as PriratecDataSet;
                if (ds == null)
                {
                    ds = new PriratecDataSet();
                    ds.CaseSensitive = getDataSet.CaseSensitive;
                    ds.Merge(getDataSet);
                }
            }
            return ds;
        }
        /// <summary>
        /// Reattaches BeforeChange to every current table. Removing before adding keeps one
        /// subscription per table even when called repeatedly, because delegates with the same
        /// target and method compare equal.
        /// </summary>
        public void RebuildTableEvent()
        {
            foreach (System.Data.DataTable dt in this.Tables)
            {
                dt.ColumnChanging -= new System.Data.DataColumnChangeEventHandler(this.BeforeChange);
                dt.ColumnChanging += new System.Data.DataColumnChangeEventHandler(this.BeforeChange);
            }
        }

        /// <summary>
        /// Sets the DateTimeMode of every DateTime column in every table to
        /// DataSetDateTime.Unspecified.
        /// </summary>
        public void SetDateTimeToUnspecified()
        {
            foreach (System.Data.DataTable dt in this.Tables)
            {
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    if (dc.DataType == typeof(DateTime))
                    {
                        dc.DateTimeMode = System.Data.DataSetDateTime.Unspecified;
                    }
                }
            }
        }

        /// <summary>
        /// Parses "AMT;QTY;TAX;UPR;WBA", the format GetSysDecimalDigits writes; for example
        /// "2;4;2;6;2" sets POI_AMT 2, POI_QTY 4, POI_TAX 2, POI_UPR 6 and POI_WBA 2. Null, empty
        /// or a count other than five falls back to all 8. A non-integer part makes int.Parse
        /// throw, and the error is rethrown with context after earlier parts were already stored.
        /// </summary>
        private void SetSysDecimalDigits(string getString)
        {
            try
            {
                if (getString != null && getString.Length > 0)
                {
                    string[] ddStr = getString.Split(';');
                    if (ddStr.Length == 5)
                    {
                        this.decimalDigits.POI_AMT = int.Parse(ddStr[0]);
                        this.decimalDigits.POI_QTY = int.Parse(ddStr[1]);
                        this.decimalDigits.POI_TAX = int.Parse(ddStr[2]);
                        this.decimalDigits.POI_UPR = int.Parse(ddStr[3]);
                        this.decimalDigits.POI_WBA = int.Parse(ddStr[4]);
                    }
                    else
                    {
                        this.SetSysDecimalDigits();
                    }
                }
                else
                {
                    this.SetSysDecimalDigits();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Current Error Occurs At PriratecDataSet.SetSysDecimalDigits()\r\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Produces the five-part string read by SetSysDecimalDigits(string); with the defaults it
        /// is "8;8;8;8;8".
        /// </summary>
        private string GetSysDecimalDigits()
        {
            string sTmp = this.decimalDigits.POI_AMT + ";";
            sTmp += this.decimalDigits.POI_QTY + ";";
            sTmp += this.decimalDigits.POI_TAX + ";";
            sTmp += this.decimalDigits.POI_UPR + ";";
            sTmp += this.decimalDigits.POI_WBA;
            return sTmp;
        }

        /// <summary>
        /// Parses CustomFields as ';'-separated "name=digits" items, skipping items with no '=' or
        /// with '=' first. A '%' at both ends gives Inside, at the start only gives Prefix, and
        /// anywhere else gives Postfix; every '%' is removed from the stored text. Example:
        /// "COLX=2;%RATE%=3;%_PR=4;DISC%=1" yields Equal COLX 2, Inside RATE 3, Prefix _PR 4 and
        /// Postfix DISC 1.
        /// </summary>
        private void GetCustomDecimalDigitInfo()
        {
            try
            {
                this.customDecimalDigitInfos.Clear();
                if (this.customFieldString != null && this.customFieldString.Length > 0)
                {
                    string[] setList = this.customFieldString.Split(';');
                    foreach (string setListItem in setList)
                    {
                        if (setListItem.Length > 0 && setListItem.IndexOf("=") > 0)
                        {
                            // Only the parts before and after the first '=' are used; text after a
                            // second '=' is ignored.
                            string[] setValue = setListItem.Split('=');
                            if (setValue[0].IndexOf("%") >= 0)
                            {
                                DecimalMask aMask = new DecimalMask();
                                aMask.MaskString = setValue[0].Replace("%", "");
                                aMask.DecimalDigits = Convert.ToInt32(setValue[1]);
                                if (setValue[0].IndexOf("%") == 0)
                                {
                                    if (setValue[0].LastIndexOf("%") + 1 == setValue[0].Length)
                                    {
                                        aMask.MaskKind = MaskType.Inside;
                                    }
                                    else
                                    {
                                        aMask.MaskKind = MaskType.Prefix;
                                    }
                                }
                                else
                                {
                                    aMask.MaskKind = MaskType.Postfix;
                                }
                                this.customDecimalDigitInfos.Add(aMask);
                            }
                            else
                            {
                                DecimalMask aMask = new DecimalMask();
                                aMask.MaskString = setValue[0];
                                aMask.DecimalDigits = Convert.ToInt32(setValue[1]);
                                aMask.MaskKind = MaskType.Equal;
                                this.customDecimalDigitInfos.Add(aMask);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A digit count that Convert.ToInt32 cannot read ends parsing, and masks added
                // before it stay in the list.
                throw new Exception("Current Error Occurs At PriratecDataSet.GetCustomDecimalDigitInfo()\r\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Resets all five system digit counts to 8.
        /// </summary>
        private void SetSysDecimalDigits()
        {
            this.decimalDigits = new DecimalDigitsInfo.SysDecimalDigits();
            this.decimalDigits.POI_AMT = 8;
            this.decimalDigits.POI_QTY = 8;
            this.decimalDigits.POI_TAX = 8;
            this.decimalDigits.POI_UPR = 8;
            this.decimalDigits.POI_WBA = 8;
        }

        /// <summary>
        /// Hooks the Tables collection; the remove-then-add pair keeps one subscription if this
        /// runs again.
        /// </summary>
        private void InitializeAttribute()
        {            
            #region Collection Changed Event Handler
            this.Tables.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler(Tables_CollectionChanging);
            this.Tables.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler(Tables_CollectionChanging);

            #endregion
        }

        /// <summary>
        /// Runs before the Tables collection changes: an added or refreshed table gets
        /// BeforeChange, and a removed one loses it. An event whose Element is null casts to null
        /// and is skipped.
        /// </summary>
        private void Tables_CollectionChanging(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            System.Data.DataTable dataTable = (System.Data.DataTable)(e.Element);
            if (dataTable != null)
            {
                if (e.Action == System.ComponentModel.CollectionChangeAction.Add ||
                    e.Action == System.ComponentModel.CollectionChangeAction.Refresh)
                {
                    dataTable.ColumnChanging -= new System.Data.DataColumnChangeEventHandler(this.BeforeChange);
                    dataTable.ColumnChanging += new System.Data.DataColumnChangeEventHandler(this.BeforeChange);

                }
                else if (e.Action == System.ComponentModel.CollectionChangeAction.Remove)
                {
                    dataTable.ColumnChanging -= new System.Data.DataColumnChangeEventHandler(this.BeforeChange);
                }
            }
        }

        /// <summary>
        /// Digit count for AMT columns: the result of _WBDigitsHandlers for this change when set,
        /// else POI_WBA.
        /// </summary>
        private int GetWlDigiWbAmt(System.Data.DataColumnChangeEventArgs e)
        {
            if (this._WBDigitsHandlers != null)
            {
                return (this._WBDigitsHandlers)(e);
            } 
            else
            {
                return this.decimalDigits.POI_WBA;
            }
        }
        /// <summary>
        /// Digit count for AMTN and CST columns: the result of _BWBDigitsHandlers for this change
        /// when set, else POI_AMT.
        /// </summary>
        private int GetWlDigiAmAmt(System.Data.DataColumnChangeEventArgs e)
        {
            if (this._BWBDigitsHandlers != null)
            {
                return (this._BWBDigitsHandlers)(e);
            }
            else
            {
                return this.decimalDigits.POI_AMT;
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeforeChange(
            object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // && binds tighter than ||, so decimal columns always qualify, while double columns
            // qualify only when the DataSet's ExtendedProperties contain the key "DOUBLE_DIGI".
            if (e.Column.DataType == typeof(decimal)
                || e.Column.DataType == typeof(double)
                && e.Row.Table.DataSet.ExtendedProperties.ContainsKey("DOUBLE_DIGI"))
            {
                // DBNull and values that are not IFormattable pass through untouched. Rounding
                // formats the value with "N" plus the digit count in the DataSet's Locale, then
                // converts the text back with Convert.ToDecimal. For example, 1234.5678 with 2
                // digits becomes "1,234.57" in an English locale and then 1234.57.
                if (e.ProposedValue != DBNull.Value && e.ProposedValue is IFormattable)
                {
                    // Name tests run in this order and the first match wins. AMTN is tested before
                    // AMT because AMTN names also start with AMT. CST names use the AMTN digits,
                    // except UP_CST, which falls to the UP branch, and CST_STD_UNIT, which uses
                    // the unit-price digits.
                    if (e.Column.ColumnName.StartsWith("AMTN")
                        || (e.Column.ColumnName.StartsWith("CST") && e.Column.ColumnName != "UP_CST" && e.Column.ColumnName != "CST_STD_UNIT"))
                    {
                        e.ProposedValue = Convert.ToDecimal(((IFormattable)e.ProposedValue).ToString("N" + this.GetWlDigiAmAmt(e), this.Locale));
                    }
                    else if (e.Column.ColumnName.StartsWith("AMT"))
                    {
                        e.ProposedValue = Convert.ToDecimal(((IFormattable)e.ProposedValue).ToString("N" + this.GetWlDigiWbAmt(e), this.Locale));
                    }
                    else if (e.Column.ColumnName.StartsWith("UP") || e.Column.ColumnName == "CST_STD_UNIT")
                    {
                        e.ProposedValue = Convert.ToDecimal(((IFormattable)e.ProposedValue).ToString("N" + this.decimalDigits.POI_UPR, this.Locale));
                    }
                    else if (e.Column.ColumnName.StartsWith("QTY"))
                    {
                        e.ProposedValue = Convert.ToDecimal(((IFormattable)e.ProposedValue).ToString("N" + this.decimalDigits.POI_QTY, this.Locale));
                    }
                    else if (e.Column.ColumnName.StartsWith("TAX"))
                    {
                        e.ProposedValue = Convert.ToDecimal(((IFormattable)e.ProposedValue).ToString("N" + this.decimalDigits.POI_TAX, this.Locale));
                    }
                    else if (this.customDecimalDigitInfos != null && this.customDecimalDigitInfos.Count > 0)
                    {
                        for (int i = 0; i < this.customDecimalDigitInfos.Count; i++)
                        {
                            DecimalMask aMask = (DecimalMask)this.customDecimalDigitInfos[i];
                            switch (aMask.MaskKind)
                            {
                                case MaskType.Equal:
                                    // Equal compares the whole name ordinally and with case.
                                    if (e.Column.ColumnName.Equals(aMask.MaskString))
                                    {
                                        e.ProposedValue = Convert.ToDecimal(((IFormattable)e.ProposedValue).ToString("N" + aMask.DecimalDigits, this.Locale));
                                    }
                                    break;
                                case MaskType.Inside:
                                    if (e.Column.ColumnName.IndexOf(aMask.MaskString) >= 0)
                                    {
                                        e.ProposedValue = Convert.ToDecimal(((IFormattable)e.ProposedValue).ToString("N" + aMask.DecimalDigits, this.Locale));
                                    }
                                    break;
                                case MaskType.Prefix:
                                    // True when the mask text ends the name: for mask "_PR" and
                                    // column "UNIT_PR", LastIndexOf gives 4, and 4 plus the mask
                                    // length 3 equals the name length 7.
                                    if (e.Column.ColumnName.LastIndexOf(aMask.MaskString) + aMask.MaskString.Length == e.Column.ColumnName.Length)
                                    {
                                        e.ProposedValue = Convert.ToDecimal(((IFormattable)e.ProposedValue).ToString("N" + aMask.DecimalDigits, this.Locale));
                                    }
                                    break;
                                case MaskType.Postfix:
                                    // True when the name starts with the mask text; for example,
                                    // mask "DISC" matches "DISC_RATE".
                                    if (e.Column.ColumnName.IndexOf(aMask.MaskString) == 0)
                                    {
                                        e.ProposedValue = Convert.ToDecimal(((IFormattable)e.ProposedValue).ToString("N" + aMask.DecimalDigits, this.Locale));
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Hides DataSet.Clone rather than overriding it, so a caller holding a DataSet reference
        /// gets the base method. The cast relies on the base creating an instance of the runtime
        /// type. Only DecimalDigits is carried over; CustomFields and the callbacks are not.
        /// </summary>
        public PriratecDataSet Clone()
        {
            PriratecDataSet ds = (PriratecDataSet)base.Clone();
            ds.DecimalDigits = this.DecimalDigits;
            return ds;
        }

        /// <summary>
        /// Same as Clone but with the rows; the copy takes its digit counts from this instance.
        /// </summary>
        public PriratecDataSet Copy()
        {
            PriratecDataSet ds = (PriratecDataSet)base.Copy();
            ds.DecimalDigits = this.DecimalDigits;
            return ds;
        }

        /// <summary>
        /// Hides the base method; base.GetChanges returns null when nothing changed, and the cast
        /// passes that null through.
        /// </summary>
        public PriratecDataSet GetChanges()
        {
            return (PriratecDataSet)base.GetChanges();
        }

        /// <summary>
        /// Same as the overload above, limited to rows in the given state.
        /// </summary>
        public PriratecDataSet GetChanges(System.Data.DataRowState rowState)
        {
            return (PriratecDataSet)base.GetChanges(rowState);
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Explicit re-implementation, so serialization through ISerializable reaches this method
        /// instead of DataSet's own. With EnableBinaryFormat set, this instance's RemotingFormat
        /// becomes Binary before the base writes the tables, and it stays Binary afterwards. The
        /// deserializing constructor reads the three extra entries back under the same names.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (enableBinaryFormat)
            {
                int rowCount = 0;
                foreach (System.Data.DataTable table in this.Tables)
                {
                    rowCount += table.Rows.Count;
                }
                base.RemotingFormat = System.Data.SerializationFormat.Binary;
            }
            base.GetObjectData(info, context);
            info.AddValue("decimalDigits", this.GetSysDecimalDigits());
            info.AddValue("customFiels", this.customFieldString);
            info.AddValue("setInfos", this.customDecimalDigitInfos);
        }
        #endregion        
    }

    /// <summary>
    /// Serializable value type carrying system settings as fields with plain get/set properties and
    /// no checks. As a struct it is copied on assignment, so changing a property on a copy leaves
    /// the original untouched.
    /// </summary>
    [Serializable]
    public struct SystemInfo
    {
        /// <summary>
        /// In a default instance every bool is false, every string null, PS1_TAX zero and OPEN_DAT
        /// DateTime.MinValue.
        /// </summary>
        private bool m_MARK_ID;
        private string m_MARK_NAME;
        private bool m_CHK_MARK;
        private string m_DATEPATTERN;
        private string m_TIMEPATTERN;
        private bool m_CHK_DRP1;
        private bool m_CHK_DRP2;
        private bool m_CHK_DRP3;
        private string m_SELTAX;
        private decimal m_PS1_TAX;
        private bool m_CHK_BILTYPE;
        private bool m_BATNOF8;
        private string m_WAG_TAX_NO;
        private bool m_CHECK_DEP;
        private string m_UP_KND;
        private string m_WH_CUS;
        private bool m_DEP_CHK;
        private System.DateTime m_OPEN_DAT;
        private string m_GET_BOM;
        private string m_CHK_CST_STD;
        private string m_CHK_BARCODE;
        private string m_CHKTAX_IDDIFF;
        private bool m_KC_FW;
        private bool m_KC_LS;
        private string m_TZ_SPLIT;
        private string m_TI_FLAG;
        private string m_T7_FLAG;

        public bool MARK_ID
        {
            get { return this.m_MARK_ID; }
            set { this.m_MARK_ID = value; }
        }

        public string MARK_NAME
        {
            get { return this.m_MARK_NAME; }
            set { this.m_MARK_NAME = value; }
        }

        public bool CHK_MARK
        {
            get { return this.m_CHK_MARK; }
            set { this.m_CHK_MARK = value; }
        }

        public string DATEPATTERN
        {
            get { return this.m_DATEPATTERN; }
            set { this.m_DATEPATTERN = value; }
        }

        public string TIMEPATTERN
        {
            get { return this.m_TIMEPATTERN; }
            set { this.m_TIMEPATTERN = value; }
        }

        public bool CHK_DRP1
        {
            get { return this.m_CHK_DRP1; }
            set { this.m_CHK_DRP1 = value; }
        }

        public bool CHK_DRP2
        {
            get { return this.m_CHK_DRP2; }
            set { this.m_CHK_DRP2 = value; }
        }

        public bool CHK_DRP3
        {
            get { return this.m_CHK_DRP3; }
            set { this.m_CHK_DRP3 = value; }
        }

        public string SELTAX
        {
            get { return this.m_SELTAX; }
            set { this.m_SELTAX = value; }
        }

        public decimal PS1_TAX
        {
            get { return this.m_PS1_TAX; }
            set { this.m_PS1_TAX = value; }
        }

        public bool CHK_BILTYPE
        {
            get { return this.m_CHK_BILTYPE; }
            set { this.m_CHK_BILTYPE = value; }
        }

        public bool BATNOF8
        {
            get { return this.m_BATNOF8; }
            set { this.m_BATNOF8 = value; }
        }

        public string WAG_TAX_NO
        {
            get { return this.m_WAG_TAX_NO; }
            set { this.m_WAG_TAX_NO = value; }
        }

        public bool CHECK_DEP
        {
            get { return this.m_CHECK_DEP; }
            set { this.m_CHECK_DEP = value; }
        }

        public string UP_KND
        {
            get { return this.m_UP_KND; }
            set { this.m_UP_KND = value; }
        }

        public string WH_CUS
        {
            get { return this.m_WH_CUS; }
            set { this.m_WH_CUS = value; }
        }

        public bool DEP_CHK
        {
            get { return this.m_DEP_CHK; }
            set { this.m_DEP_CHK = value; }
        }

        public System.DateTime OPEN_DAT
        {
            get { return this.m_OPEN_DAT; }
            set { this.m_OPEN_DAT = value; }
        }

        public string GET_BOM
        {
            get { return this.m_GET_BOM; }
            set { this.m_GET_BOM = value; }
        }

        public string CHK_CST_STD
        {
            get { return this.m_CHK_CST_STD; }
            set { this.m_CHK_CST_STD = value; }
        }

        public string CHKTAX_IDDIFF
        {
            get { return this.m_CHKTAX_IDDIFF; }
            set { this.m_CHKTAX_IDDIFF = value; }
        }

        public bool KC_FW
        {
            get { return this.m_KC_FW; }
            set { this.m_KC_FW = value; }
        }

        public bool KC_LS
        {
            get { return this.m_KC_LS; }
            set { this.m_KC_LS = value; }
        }

        public string TZ_SPLIT
        {
            get { return this.m_TZ_SPLIT; }
            set { this.m_TZ_SPLIT = value; }
        }

        public string TI_FLAG
        {
            get { return this.m_TI_FLAG; }
            set { this.m_TI_FLAG = value; }
        }

        public string T7_FLAG
        {
            get { return this.m_T7_FLAG; }
            set { this.m_T7_FLAG = value; }
        }

        public string CHK_BARCODE
        {
            get { return this.m_CHK_BARCODE; }
            set { this.m_CHK_BARCODE = value; }
        }

    }

    /// <summary>
    /// Serializable holder of voucher settings: plain flags and strings plus four BillType flag
    /// sets.
    /// </summary>
    [Serializable]
    public class VoucherInfo
    {
        /// <summary>
        /// Set of independent flags, all false on construction. As a reference type, a BillType
        /// taken from VoucherInfo is shared, so changes made through it are seen by the owner.
        /// </summary>
        [Serializable]
        public class BillType
        {
            private bool m_SOPO;
            private bool m_PC;
            private bool m_SA;
            private bool m_BN;
            private bool m_IO;
            private bool m_IJ;
            private bool m_RT;
            private bool m_PT;
            private bool m_CHK;
            private bool m_BACC;
            private bool m_EXP;
            private bool m_FIX;
            private bool m_WAG;
            private bool m_MBMD;
            private bool m_TW;
            private bool m_TAX;
            private bool m_ML;
            private bool m_MM;
            private bool m_MC;
            private bool m_SA_INVOICE;
            private bool m_PC_INVOICE;
            private bool m_FF;
            private bool m_ZG;
            private bool m_MOD;
            private bool m_SEB;
            private bool m_JK;
            private bool m_CV;
            private bool m_MTN;

            public bool SOPO
            {
                get { return this.m_SOPO; }
                set { this.m_SOPO = value; }
            }
            public bool PC
            {
                get { return this.m_PC; }
                set { this.m_PC = value; }
            }
            public bool SA
            {
                get { return this.m_SA; }
                set { this.m_SA = value; }
            }
            public bool BN
            {
                get { return this.m_BN; }
                set { this.m_BN = value; }
            }
            public bool IO
            {
                get { return this.m_IO; }
                set { this.m_IO = value; }
            }
            public bool IJ
            {
                get { return this.m_IJ; }
                set { this.m_IJ = value; }
            }
            public bool RT
            {
                get { return this.m_RT; }
                set { this.m_RT = value; }
            }
            public bool PT
            {
                get { return this.m_PT; }
                set { this.m_PT = value; }
            }
            public bool CHK
            {
                get { return this.m_CHK; }
                set { this.m_CHK = value; }
            }
            public bool BACC
            {
                get { return this.m_BACC; }
                set { this.m_BACC = value; }
            }
            public bool EXP
            {
                get { return this.m_EXP; }
                set { this.m_EXP = value; }
            }
            public bool FIX
            {
                get { return this.m_FIX; }
                set { this.m_FIX = value; }
            }
            public bool WAG
            {
                get { return this.m_WAG; }
                set { this.m_WAG = value; }
            }
            public bool MBMD
            {
                get { return this.m_MBMD; }
                set { this.m_MBMD = value; }
            }
            public bool TW
            {
                get { return this.m_TW; }
                set { this.m_TW = value; }
            }
            public bool TAX
            {
                get { return this.m_TAX; }
                set { this.m_TAX = value; }
            }
            public bool ML
            {
                get { return this.m_ML; }
                set { this.m_ML = value; }
            }
            public bool MM
            {
                get { return this.m_MM; }
                set { this.m_MM = value; }
            }
            public bool MC
            {
                get { return this.m_MC; }
                set { this.m_MC = value; }
            }
            public bool SA_INVOICE
            {
                get { return this.m_SA_INVOICE; }
                set { this.m_SA_INVOICE = value; }
            }
            public bool PC_INVOICE
            {
                get { return this.m_PC_INVOICE; }
                set { this.m_PC_INVOICE = value; }
            }
            public bool FF
            {
                get { return this.m_FF; }
                set { this.m_FF = value; }
            }
            public bool ZG
            {
                get { return this.m_ZG; }
                set { this.m_ZG = value; }
            }
            public bool MOD
            {
                get { return this.m_MOD; }
                set { this.m_MOD = value; }
            }
            public bool SEB
            {
                get { return this.m_SEB; }
                set { this.m_SEB = value; }
            }
            public bool JK
            {
                get { return this.m_JK; }
                set { this.m_JK = value; }
            }
            public bool CV
            {
                get { return this.m_CV; }
                set { this.m_CV = value; }
            }
            public bool MTN
            {
                get { return this.m_MTN; }
                set { this.m_MTN = value; }
            }
        }

        /// <summary>
        /// Each bool starts false and each string null; the properties below store and return them
        /// without checks.
        /// </summary>
        private bool m_vohPOS;

        private bool m_chk_batacc;
        private bool m_batChk;
        private bool m_chkUnshVoh;

        private bool m_swCST;

        private bool m_chkVohByDep;
        private string m_VohArpDat;
        private string m_VohBaccDepType;

        private VoucherInfo.BillType m_GenVoh;
        private VoucherInfo.BillType m_CheckVohRem;
        private VoucherInfo.BillType m_CheckVohId;

        private VoucherInfo.BillType m_GenVohByAccDep;

        private string m_SubOnLine;
        private string m_Chk_VOHID;
        private string m_GroupVohOnLine;
        /// <summary>
        /// Creates the four flag sets, so their getters return objects rather than null until a
        /// caller assigns null.
        /// </summary>
        public VoucherInfo()
        {
            this.m_GenVoh = new VoucherInfo.BillType();
            this.m_CheckVohRem = new VoucherInfo.BillType();
            this.m_CheckVohId = new VoucherInfo.BillType();
            this.m_GenVohByAccDep = new VoucherInfo.BillType();
        }

        public VoucherInfo.BillType GenVoh
        {
            set
            {
                this.m_GenVoh = value;
            }
            get
            {
                return this.m_GenVoh;
            }
        }

        public VoucherInfo.BillType CheckVohRem
        {
            set
            {
                this.m_CheckVohRem = value;
            }
            get
            {
                return this.m_CheckVohRem;
            }
        }

        public VoucherInfo.BillType CheckVohId
        {
            set
            {
                this.m_CheckVohId = value;
            }
            get
            {
                return this.m_CheckVohId;
            }
        }

        public VoucherInfo.BillType GenVohByAccDep
        {
            set
            {
                this.m_GenVohByAccDep = value;
            }
            get
            {
                return this.m_GenVohByAccDep;
            }
        }

        public bool VOH_POS
        {
            set { this.m_vohPOS = value; }
            get { return this.m_vohPOS; }
        }
        public bool CHK_BATACC
        {
            set { this.m_chk_batacc = value; }
            get { return this.m_chk_batacc; }
        }
        public bool BAT_CHK
        {
            set { this.m_batChk = value; }
            get { return this.m_batChk; }
        }

        public bool CHK_UNSH_VOH
        {
            set { this.m_chkUnshVoh = value; }
            get { return this.m_chkUnshVoh; }
        }

        public bool SW_CST
        {
            set { this.m_swCST = value; }
            get { return this.m_swCST; }
        }

        public bool ChkVohByDep
        {
            set { this.m_chkVohByDep = value; }
            get { return this.m_chkVohByDep; }
        }
        public string Voh_Arp_Dat
        {
            set { this.m_VohArpDat = value; }
            get { return this.m_VohArpDat; }
        }
        public string Voh_Bacc_DepType
        {
            set { this.m_VohBaccDepType = value; }
            get { return this.m_VohBaccDepType; }
        }
        public string SubOnLine
        {
            set { this.m_SubOnLine = value; }
            get { return this.m_SubOnLine; }
        }
        public string Chk_VOHID
        {
            set { this.m_Chk_VOHID = value; }
            get { return this.m_Chk_VOHID; }
        }
        public string GroupVohOnLine
        {
            set { this.m_GroupVohOnLine = value; }
            get
            {
                return this.m_GroupVohOnLine;
            }

        }

    }
}
