// Stands in for the ERP server's remoting objects: one object per name ("User.rem", ...), each
// answering every Priratec.Interface contract. The start-path objects (User, SComp, UPDATEMENU)
// work in UserService; a call that carries SQL or names a table is answered from the database;
// anything else gets an empty answer of the type its callers expect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.Interface;

namespace ErpServer
{
#pragma warning disable 618
    public class ServerObject : MarshalByRefObject, IRemotingData, ICustomData, IBizData, IFindData, IQueryData,
        IInitData, IPropertyData, IDBData, IHBData, IReportData, IAuthData, IPrintData, IStringData, IObjectData,
        IIntegerData, IDictionaryData, IDecimalData, IDataSetData, IBooleanData, IArrayListData
#pragma warning restore 618
    {
        private readonly string name;
        private readonly Database db;
        private readonly UserService users;
        private readonly DefineService defines;

        public ServerObject(string name, Database db)
        {
            this.name = name.ToUpperInvariant();
            this.db = db;
            users = new UserService(db);
            defines = new DefineService(db);
        }

        /// <summary>
        /// Null gives the object an infinite lease, so it stays published until ClearCache
        /// disconnects it; MarshalByRefObject's own default grants a lease that lapses after a few
        /// idle minutes.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }

        private bool Is(string objectName) { return name == objectName.ToUpperInvariant(); }

        // ---- data sets -------------------------------------------------------------------

        public PriratecDataSet GetDataSet(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            if (Is("SComp.rem"))
                return users.CompanyDataSet(parameters);
            if (Is("FieldMng.rem") && parameters.ContainsKey("GET_DATA_MOBILE"))
                return new FieldService(db).Mobile(parameters);
            if (Is("Define.rem") && (parameters.ContainsKey("GET_DATA_MOBILE") || parameters.ContainsKey("GET_DATA_MOBILE_ONLY")))
                return new FieldService(db).MobileDefine(parameters);
            if (Is("Define.rem") && parameters.ContainsKey("GET_FIELDDATA"))
                return FieldDesign(parameters["PGM"]);
            if (Is("Define.rem") && defines.GetDataSet(parameters) != null)
                return defines.GetDataSet(parameters);
            if (Is("DrpPrt.rem") && parameters.ContainsKey("DataSetType") && "ModList".Equals(parameters["DataSetType"]))
            {
                // The print modules (formats) of the program the print screens list.
                PriratecDataSet mods = new PriratecDataSet();
                mods.Tables.Add(db.Query("SELECT * FROM PRT_MOD WHERE PGM=@pgm", "@pgm", Convert.ToString(parameters["PGM"])));
                return mods;
            }
            if (Is("FIXBA.rem") && parameters.ContainsKey("SQLStr"))
                return Run(Convert.ToString(parameters["SQLStr"]));   // the asset card and its change records
            if (Is("RptChart.rem") && parameters.ContainsKey("FC_NO"))
                return new ChartService(db).GetDataSet(parameters);
            if (Is("OfficeEdit.rem") && parameters.ContainsKey("GET_DATA"))
                return new OfficeEditService(db).GetDataSet(parameters);
            PriratecDataSet file = Is("MultiUploadFile.rem") ? new FileService(db).GetDataSet(parameters) : null;
            if (file != null)
                return file;
            PriratecDataSet mrp = new MrpService(db).GetDataSet(name, parameters);
            if (mrp != null)
                return mrp;
            return Load(compDep, loginId, parameters);
        }

        public PriratecDataSet UpdateDataSet(string compDep, string loginId, PriratecDataSet changeData, Dictionary<string, object> parameters)
        {
            if (Is("MultiUploadFile.rem"))
                return new FileService(db).Save(changeData);
            if (Is("RptChart.rem"))
                return new ChartService(db).Save(changeData);
            if (Is("FieldMng.rem") && parameters.ContainsKey("UPDATE_DATA_MOBILE"))
                return new FieldService(db).SaveMobile(changeData);
            if (Is("OfficeEdit.rem") && parameters.ContainsKey("ENTER_UPLOAD"))
                new OfficeEditService(db).Upload(parameters);
            return changeData;
        }

        /// <summary>SQL in the parameters (SQLSTRING, SQL_STRING or SQL) or a named table; else an empty set.</summary>
        public PriratecDataSet Load(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            string sql = SqlOf(parameters);
            if (sql == null && Is("RptGRP.rem"))
                return Run("SELECT * FROM RPT_GRP", "RPT_GRP");   // the report groups' one table
            if (sql == null && Is("SysBilSpc.rem"))
                return new BilSpcService(db).Load(parameters);
            return sql != null ? Run(sql) : new PriratecDataSet();
        }

        public PriratecDataSet Save(string compDep, string loginId, PriratecDataSet changeData, Dictionary<string, object> parameters)
        {
            return changeData;
        }

        public PriratecDataSet Load(string compDep, string loginId, string sqlString, Dictionary<string, object> parameters)
        {
            return Run(sqlString);
        }

        public PriratecDataSet Load(string compDep, string loginId, Dictionary<string, object> parameters, bool onlyFillSchema)
        {
            if (Is("Report.rem"))
                return new ReportService(db).Load(parameters, onlyFillSchema);
            if (Is("Define.rem"))
                return defines.Load(parameters, onlyFillSchema);
            if (Is("FieldMng.rem"))
                return new FieldService(db).Load(parameters, onlyFillSchema);
            return Load(compDep, loginId, parameters);
        }

        public PriratecDataSet Load(string compDep, string loginId, Dictionary<string, object> parameters, long currentPage, long rowsPerPage, ref int totalPageCount, ref int totalRowCount)
        {
            PriratecDataSet ds = Load(compDep, loginId, parameters);
            return ds.Tables.Count == 0 ? ds : Page(ds, rowsPerPage, currentPage, ref totalPageCount, ref totalRowCount);
        }

        public PriratecDataSet Save(string compDep, string loginId, PriratecDataSet changeData)
        {
            if (Is("Report.rem"))
                return new ReportService(db).Save(changeData);
            if (Is("UserProperty.rem") && changeData != null && changeData.Tables.Contains("PSWD_PROP"))
            {
                // The user's settings of a program: one row per company, user, program and field.
                foreach (DataRow row in changeData.Tables["PSWD_PROP"].Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    object[] key = { "@c", row["COMPNO"], "@u", row["USR"], "@p", row["PGM"], "@f", row["FLD_NAME"] };
                    db.Execute("DELETE FROM PSWD_PROP WHERE COMPNO=@c AND USR=@u AND PGM=@p AND FLD_NAME=@f", key);
                    db.Execute("INSERT INTO PSWD_PROP (COMPNO, USR, PGM, FLD_NAME, FLD_VALUE) VALUES (@c, @u, @p, @f, @v)",
                        "@c", row["COMPNO"], "@u", row["USR"], "@p", row["PGM"], "@f", row["FLD_NAME"], "@v", Convert.ToString(row["FLD_VALUE"]));
                }
            }
            if (Is("Define.rem"))
                return defines.Save(changeData);
            if (Is("SysBilSpc.rem"))
                return new BilSpcService(db).Save(changeData);
            if (Is("FieldMng.rem"))
                return new FieldService(db).Save(changeData);
            return changeData;
        }

        public PriratecDataSet Load(string compDep, string loginId, string pgm)
        {
            PriratecDataSet ds = new PriratecDataSet();
            if (Is("UserProperty.rem"))
            {
                // The user settings of the program, keyed as the screens look them up (Rows.Find).
                DataTable prop = db.Query("SELECT COMPNO, USR, PGM, FLD_NAME, FLD_VALUE FROM PSWD_PROP WHERE PGM=@p", "@p", pgm ?? "");
                prop.TableName = "PSWD_PROP";
                prop.PrimaryKey = new[] { prop.Columns["COMPNO"], prop.Columns["USR"], prop.Columns["PGM"], prop.Columns["FLD_NAME"] };
                ds.Tables.Add(prop);
            }
            return ds;
        }

        public PriratecDataSet DoSQLString(string compDep, string loginId, string pgm, string table, string sqlStr, string sqlOrderby)
        {
            // sqlStr is either a whole statement (a query window's is led by a /*OnlineTable=...*/ comment)
            // or the WHERE clause of table ("connection:TABLE").
            string tableName = string.IsNullOrEmpty(table) ? "" : table.Substring(table.LastIndexOf(':') + 1);
            string sql = (sqlStr ?? "").TrimStart();
            string head = System.Text.RegularExpressions.Regex.Replace(sql, @"^(/\*.*?\*/\s*)+", "", System.Text.RegularExpressions.RegexOptions.Singleline);
            if (!head.StartsWith("SELECT", StringComparison.OrdinalIgnoreCase) && !head.StartsWith("WITH", StringComparison.OrdinalIgnoreCase))
                sql = "SELECT * FROM " + tableName + (sql.Length == 0 ? "" : " WHERE " + sql);
            // The order is the bare field list or, from the local-data loader, "order by <fields>".
            if (!string.IsNullOrEmpty(sqlOrderby) && !System.Text.RegularExpressions.Regex.IsMatch(sqlOrderby, @"^\s*ORDER\s+BY\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                sqlOrderby = "ORDER BY " + sqlOrderby;
            return Run(sql + (string.IsNullOrEmpty(sqlOrderby) ? "" : " " + sqlOrderby), tableName);
        }

        public PriratecDataSet DoSQLPaging(string compDep, string loginId, string pgm, string table, string sqlStr, string sqlOrderby, long rowsPerPage, long currentPage, ref int totalPageCount, ref int totalRowCount)
        {
            return Page(DoSQLString(compDep, loginId, pgm, table, sqlStr, sqlOrderby), rowsPerPage, currentPage, ref totalPageCount, ref totalRowCount);
        }

        public PriratecDataSet GetData(string compDep, string loginId, string userId, string pgm, int licModule)
        {
            return Is("InitData.rem") ? users.InitData(compDep, loginId) : new PriratecDataSet();
        }

        // ---- scalars -----------------------------------------------------------------------

        public bool GetBoolean(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            if (Is("User.rem"))
                return users.GetBoolean(compDep, loginId, parameters);
            if (Is("FieldMng.rem") && parameters.ContainsKey("CHK_NS_NO"))
                return new FieldService(db).Exists(parameters);
            if (Is("OfficeEdit.rem") && parameters.ContainsKey("GET_LOCK"))
                return new OfficeEditService(db).LockedByOther(loginId, parameters);
            return false;
        }

        public bool UpdateBoolean(string compDep, string loginId, bool value, Dictionary<string, object> parameters)
        {
            if (Is("OfficeEdit.rem"))
                return new OfficeEditService(db).Update(loginId, parameters);
            return value;
        }

        public string GetString(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            if (Is("User.rem") || Is("SComp.rem") || Is("UPDATEMENU.rem"))
                return users.GetString(name, compDep, loginId, parameters);
            if (Is("MultiUploadFile.rem") && parameters.ContainsKey("CHECKCANUPLOADPUBLIC"))
                return new FileService(db).GetString(parameters);
            if (Is("OfficeEdit.rem") && parameters.ContainsKey("GET_MODIFY_DD"))
                return new OfficeEditService(db).ModifyDd(parameters);
            if (Is("DrpPrt.rem") && Database.Arg(parameters, "IS_REPORT") == "T")   // the print module's layout
                return Convert.ToString(db.Scalar("SELECT LAYOUT FROM PRT_LAYOUT WHERE PGM=@p AND MOD_ID=@m", "@p", Database.Arg(parameters, "PGM"), "@m", Database.Arg(parameters, "MOD_ID")));
            return Convert.ToString(ScalarOf(parameters));
        }

        public string UpdateString(string compDep, string loginId, string value, Dictionary<string, object> parameters)
        {
            if (Is("FieldMng.rem") && parameters.ContainsKey("DELETE_DATA_MOBILE"))
                return new FieldService(db).DeleteMobile(parameters);
            return value;
        }

        public Dictionary<string, object> GetDictionary(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            if (Is("User.rem"))
                return users.GetDictionary(compDep, loginId, parameters);
            return new Dictionary<string, object>();
        }

        public Dictionary<string, object> UpdateDictionary(string compDep, string loginId, Dictionary<string, object> value, Dictionary<string, object> parameters)
        {
            return value;
        }

        public ArrayList GetArrayList(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            if (Is("User.rem") && parameters.ContainsKey("GET_LOGIN_PARAMS"))
                return users.LoginParams(parameters);
            return new ArrayList();
        }

        public ArrayList LoadArrayList(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            return new ArrayList();
        }

        public string LoadString(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            return GetString(compDep, loginId, parameters);
        }

        public string SaveString(string compDep, string loginId, PriratecDataSet changeData, Dictionary<string, object> parameters)
        {
            return "";
        }

        public object GetObject(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            if (Is("User.rem") && parameters.ContainsKey("ReInitB2CCompInfo"))
                return users.ReInitB2C(compDep);
            return null;
        }

        public object UpdateObject(string compDep, string loginId, object value, Dictionary<string, object> parameters)
        {
            return value;
        }

        public int GetInteger(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            if (Is("MultiUploadFile.rem") && parameters.ContainsKey("GETFILELENGTH"))
                return new FileService(db).GetInteger(parameters).Value;
            object v = ScalarOf(parameters);
            return v == null || v == DBNull.Value ? 0 : Convert.ToInt32(v);
        }

        public int UpdateInteger(string compDep, string loginId, int value, Dictionary<string, object> parameters)
        {
            return value;
        }

        public decimal GetDecimal(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            object v = ScalarOf(parameters);
            return v == null || v == DBNull.Value ? 0m : Convert.ToDecimal(v);
        }

        public Hashtable GetAcReport(string compDep, string loginId, string pgm, string langId, string modId, Dictionary<string, object> args)
        {
            if (Is("DrpPrt.rem") && args != null && args.ContainsKey("CUST_DZ"))
                return new CustStatementService(db).GetAcReport(args);
            return new Hashtable();
        }

        // ---- business ----------------------------------------------------------------------

        public string GetNo(string compDep, string loginId, string bilNo, DateTime bilDate, string bilType, string bilDep, string userId)
        {
            return bilNo;
        }

        public decimal GetCustPrice(string compDep, string loginId, string prdNo, string cusNo, DateTime priceDate)
        {
            return 0m;
        }

        public ArrayList GetCustPrice(string compDep, string loginId, ArrayList prdNo, string cusNo, DateTime priceDate)
        {
            return new ArrayList();
        }

        public decimal GetCustPrice(string compDep, string loginId, string prdNo, string pmark, string cusNo, DateTime priceDate)
        {
            return 0m;
        }

        public ArrayList GetCustPrice(string compDep, string loginId, ArrayList prdNo, ArrayList pmark, string cusNo, DateTime priceDate)
        {
            return new ArrayList();
        }

        public Hashtable GetPrice(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            return new Hashtable();
        }

        // ---- helpers -------------------------------------------------------------------------

        private static string SqlOf(Dictionary<string, object> parameters)
        {
            if (parameters == null)
                return null;
            foreach (string key in new[] { "SQLSTRING", "SQL_STRING", "SQL" })
                if (parameters.ContainsKey(key) && parameters[key] != null)
                    return parameters[key].ToString();
            foreach (string key in new[] { "TABLE", "TABLE_NAME", "TABLENAME" })
                if (parameters.ContainsKey(key) && parameters[key] != null && System.Text.RegularExpressions.Regex.IsMatch(parameters[key].ToString(), @"^\w+$"))
                    return "SELECT * FROM " + parameters[key];
            return null;
        }

        /// <summary>The first value the parameters' SQL gives, or null without SQL or rows.</summary>
        private object ScalarOf(Dictionary<string, object> parameters)
        {
            string sql = SqlOf(parameters);
            return sql == null ? null : db.Scalar(Database.Translate(sql));
        }

        /// <summary>GET_FIELDDATA: the field design (TF_FLD rows) of a window's program code.</summary>
        private PriratecDataSet FieldDesign(object pgm)
        {
            PriratecDataSet ds = new PriratecDataSet();
            DataTable t = db.Query("SELECT * FROM TF_FLD WHERE PGM=@pgm", "@pgm", pgm);
            t.TableName = "TF_FLD";
            ds.Tables.Add(t);
            return ds;
        }

        private PriratecDataSet Run(string sql, string tableName = null)
        {
            // Statements separated by ';' give one table each.
            PriratecDataSet ds = new PriratecDataSet();
            foreach (DataTable t in db.QueryAll(Database.Translate(sql)))
            {
                if (ds.Tables.Count == 0 && !string.IsNullOrEmpty(tableName))
                    t.TableName = tableName;
                ds.Tables.Add(t);
            }
            return ds;
        }

        private static PriratecDataSet Page(PriratecDataSet ds, long rowsPerPage, long currentPage, ref int totalPageCount, ref int totalRowCount)
        {
            DataTable all = ds.Tables[0];
            totalRowCount = all.Rows.Count;
            totalPageCount = rowsPerPage > 0 ? (int)((totalRowCount + rowsPerPage - 1) / rowsPerPage) : 1;
            if (rowsPerPage <= 0)
                return ds;
            DataTable page = all.Clone();
            long first = Math.Max(0, currentPage - 1) * rowsPerPage;
            for (long i = first; i < Math.Min(first + rowsPerPage, all.Rows.Count); i++)
                page.ImportRow(all.Rows[(int)i]);
            PriratecDataSet result = new PriratecDataSet();
            result.Tables.Add(page);
            return result;
        }
    }
}
