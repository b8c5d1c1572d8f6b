using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// SQLite store of the local master data (local-data items marked IsSQLite). Public items live
    /// in "LocalData.db" under CLocalDataManager.GetFilePath(); a user's own items in
    /// "LocalData_&lt;user&gt;.db", attached as schema "usr". Tables are named after the query item's
    /// table (alias removed) and carry the DataTable's primary key; rows are written with
    /// INSERT OR REPLACE. One connection is shared and every call is serialised.
    /// </summary>
    public static class LocalDataSqlite
    {
        /// <summary>
        /// Monitor locks are re-entrant, so a method already holding this lock can call another
        /// method that takes it.
        /// </summary>
        private static readonly object _lock = new object();
        private static SqliteConnection _connection;
        /// <summary>
        /// The "public|user" path pair the open connection was made for, compared on every
        /// GetConnection call.
        /// </summary>
        private static string _connectedPath;

        /// <summary>Writes every SQL statement to the trace when set.</summary>
        public static bool TraceEnabled { get; set; }

        private static string GetUserID()
        {
            // A login with a LOGIN_DEP property is keyed by that department wrapped in '#' (DEP 01
            // gives #01#) instead of by the user ID.
            if (LoginUserHelper.ExtendedProperties.ContainsKey("LOGIN_DEP"))
                return "#" + LoginUserHelper.ExtendedProperties["LOGIN_DEP"].ToString() + "#";
            return LoginUserHelper.USERID;
        }

        private static string PublicFile { get { return CLocalDataManager.GetFilePath() + "LocalData.db"; } }

        private static string UserFile
        {
            get
            {
                // Characters other than letters, digits, underscore, '#' and '-' become '_'. User
                // "a.b c" gives LocalData_a_b_c.db, and a null ID gives LocalData_.db.
                string user = Regex.Replace(GetUserID() ?? string.Empty, @"[^\w#\-]", "_");
                return CLocalDataManager.GetFilePath() + "LocalData_" + user + ".db";
            }
        }

        /// <summary>Creates the database files when missing and opens the shared connection.</summary>
        public static void CreateDatabaseFile()
        {
            lock (_lock)
            {
                // Opening the connection is what creates the files: SQLite creates a missing main
                // file on open and a missing attached file on ATTACH.
                GetConnection();
            }
        }

        /// <summary>Opens (or re-opens for another company/user) the shared connection.</summary>
        public static void Noop()
        {
            CreateDatabaseFile();
        }

        private static SqliteConnection GetConnection()
        {
            // Paths are converted to the platform separator before they are compared and used, so
            // a backslash path from GetFilePath also works on Unix.
            string publicFile = PublicFile.Replace('\\', Path.DirectorySeparatorChar);
            string userFile = UserFile.Replace('\\', Path.DirectorySeparatorChar);
            // The connection is reused only while both paths are unchanged. A different user or
            // company path disposes it and opens a new one.
            if (_connection != null && _connectedPath == publicFile + "|" + userFile)
                return _connection;
            if (_connection != null)
                _connection.Dispose();
            Directory.CreateDirectory(Path.GetDirectoryName(publicFile));
            _connection = new SqliteConnection("Data Source=" + publicFile + ";Version=3;");
            _connection.Open();
            // The user file is attached under usr, which is how GetQuotedTableName's usr.[T] names
            // resolve. The path is bound as a parameter.
            using (SqliteCommand attach = new SqliteCommand("ATTACH DATABASE @file AS usr", _connection))
            {
                attach.Parameters.AddWithValue("@file", userFile);
                attach.ExecuteNonQuery();
            }
            // Set only after the open and the attach both succeed, so a failed attach leaves a
            // mismatch and the next call starts over.
            _connectedPath = publicFile + "|" + userFile;
            return _connection;
        }

        private static SqliteCommand NewCommand(string sql)
        {
            if (TraceEnabled)
                Trace.WriteLine("__LocalDataSqlite:" + sql);
            return new SqliteCommand(sql, GetConnection());
        }

        /// <summary>The item's table name as used in SQL: [TABLE] or usr.[TABLE] for a user's own data.</summary>
        public static string GetQuotedTableName(QueryItem queryItem, bool isPublish)
        {
            string table = CLocalDataManager.GetTableName(queryItem.DataSource.Table);
            // Table T becomes [T] for published data and usr.[T] otherwise.
            return (isPublish ? "" : "usr.") + "[" + table + "]";
        }

        private static void SplitName(string quotedName, out string schema, out string table)
        {
            schema = "main";
            table = quotedName;
            int dot = quotedName.IndexOf('.');
            // A name starting with '[' is not split, so [A.B] stays in main as table A.B, while
            // usr.[T] splits into usr and T.
            if (dot > 0 && !quotedName.StartsWith("["))
            {
                schema = quotedName.Substring(0, dot);
                table = quotedName.Substring(dot + 1);
            }
            table = table.Trim('[', ']');
        }

        public static bool TableExists(QueryItem queryItem, bool isPublish)
        {
            return TableExists(GetQuotedTableName(queryItem, isPublish));
        }

        private static bool TableExists(string quotedName)
        {
            string schema, table;
            SplitName(quotedName, out schema, out table);
            lock (_lock)
            {
                // Searches that schema's own sqlite_master (main or usr) with the name bound as a
                // parameter. The type filter excludes indexes and views.
                using (SqliteCommand cmd = NewCommand("SELECT COUNT(*) FROM " + schema + ".sqlite_master WHERE type='table' AND name=@name"))
                {
                    cmd.Parameters.AddWithValue("@name", table);
                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }
        }

        public static void DropTable(QueryItem queryItem, bool isPublish)
        {
            // Runs outside a transaction; IF EXISTS makes it a no-op when the table is missing.
            ExecuteCommand("DROP TABLE IF EXISTS " + GetQuotedTableName(queryItem, isPublish), false);
        }

        private static string GetSqlType(DataColumn column)
        {
            Type t = column.DataType;
            if (t == typeof(string))
                return column.MaxLength > 0 ? "VARCHAR(" + column.MaxLength + ")" : "TEXT";
            if (t == typeof(decimal))
                return "DECIMAL";
            if (t == typeof(double) || t == typeof(float))
                return "REAL";
            if (t == typeof(int) || t == typeof(short) || t == typeof(byte))
                return "INT";
            if (t == typeof(long))
                return "INTEGER";
            if (t == typeof(bool))
                return "BIT";
            if (t == typeof(DateTime))
                return "DATETIME";
            if (t == typeof(byte[]))
                return "BLOB";
            if (t == typeof(Guid))
                return "GUID";
            return "TEXT";
        }

        /// <summary>Creates the table (columns and primary key of the DataTable) when missing.</summary>
        public static void CreateTable(DataTable table, string tableName)
        {
            // tableName is used as given, so callers pass the quoted form. An ID int key plus NAME
            // of length 20 gives "CREATE TABLE IF NOT EXISTS [T] ([ID] INT, [NAME] VARCHAR(20),
            // PRIMARY KEY ([ID]))". An existing table is left as it is.
            StringBuilder sql = new StringBuilder("CREATE TABLE IF NOT EXISTS " + tableName + " (");
            for (int i = 0; i < table.Columns.Count; i++)
                sql.Append(i > 0 ? ", " : "").Append("[" + table.Columns[i].ColumnName + "] " + GetSqlType(table.Columns[i]));
            // InsertRows depends on this key: INSERT OR REPLACE replaces a row only on a key or
            // unique conflict, and otherwise appends a second row.
            if (table.PrimaryKey.Length > 0)
            {
                sql.Append(", PRIMARY KEY (");
                for (int i = 0; i < table.PrimaryKey.Length; i++)
                    sql.Append(i > 0 ? ", " : "").Append("[" + table.PrimaryKey[i].ColumnName + "]");
                sql.Append(")");
            }
            sql.Append(")");
            ExecuteCommand(sql.ToString(), false);
        }

        /// <summary>Writes the rows (not deleted ones) with INSERT OR REPLACE in one transaction.</summary>
        public static void InsertRows(DataTable table, string tableName)
        {
            // Nothing to write, so the connection is not even fetched.
            if (table == null || table.Rows.Count == 0)
                return;
            StringBuilder names = new StringBuilder();
            StringBuilder values = new StringBuilder();
            for (int i = 0; i < table.Columns.Count; i++)
            {
                names.Append(i > 0 ? ", " : "").Append("[" + table.Columns[i].ColumnName + "]");
                values.Append(i > 0 ? ", " : "").Append("@p" + i);
            }
            // Columns map by position to @p0, @p1 and so on; two columns give VALUES (@p0, @p1).
            string sql = "INSERT OR REPLACE INTO " + tableName + " (" + names + ") VALUES (" + values + ")";
            lock (_lock)
            {
                // One transaction covers all rows. If any row fails, Commit is skipped and
                // disposing the transaction rolls back the rows written so far.
                using (SqliteTransaction tran = GetConnection().BeginTransaction())
                using (SqliteCommand cmd = NewCommand(sql))
                {
                    cmd.Transaction = tran;
                    for (int i = 0; i < table.Columns.Count; i++)
                        cmd.Parameters.Add(new SqliteParameter("@p" + i));
                    foreach (DataRow row in table.Rows)
                    {
                        // Deleted rows are skipped because their current values cannot be read.
                        if (row.RowState == DataRowState.Deleted)
                            continue;
                        for (int i = 0; i < table.Columns.Count; i++)
                            cmd.Parameters[i].Value = row[i];
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
            }
        }

        /// <summary>Runs SQL (several statements allowed); returns the rows changed.</summary>
        public static int ExecuteCommand(string sql, bool useTransaction)
        {
            lock (_lock)
            {
                // Without a transaction SQLite autocommits each statement, so a failure part-way
                // through keeps the statements that ran before it.
                if (!useTransaction)
                {
                    using (SqliteCommand cmd = NewCommand(sql))
                        return cmd.ExecuteNonQuery();
                }
                using (SqliteTransaction tran = GetConnection().BeginTransaction())
                using (SqliteCommand cmd = NewCommand(sql))
                {
                    cmd.Transaction = tran;
                    int count = cmd.ExecuteNonQuery();
                    tran.Commit();
                    return count;
                }
            }
        }

        /// <summary>First column of the first row, null when there is none.</summary>
        public static object ExecuteScalarQuery(string sql)
        {
            lock (_lock)
            {
                // ISNULL is rewritten here and in FillDataSet, so SQL Server-style expressions run
                // on SQLite.
                using (SqliteCommand cmd = NewCommand(ReplaceIsNullWithIfNull(sql)))
                {
                    object value = cmd.ExecuteScalar();
                    // DBNull becomes null, so callers handle no row and a NULL value the same way.
                    return value == DBNull.Value ? null : value;
                }
            }
        }

        public static DataSet FillDataSet(string sql, MissingSchemaAction schemaAction)
        {
            DataSet ds = new DataSet();
            lock (_lock)
            {
                using (SqliteCommand cmd = NewCommand(ReplaceIsNullWithIfNull(sql)))
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                {
                    adapter.MissingSchemaAction = schemaAction;
                    adapter.Fill(ds);
                }
            }
            return ds;
        }

        /// <summary>Schema of the query's result as table tableName; an empty DataSet when the table is missing.</summary>
        public static DataSet FillSchemaFromQuery(string sql, string tableName)
        {
            DataSet ds = new DataSet();
            // Checked first so a missing table gives an empty DataSet instead of an SQL error.
            // tableName, such as usr.[T], is both the table checked and the name of the result
            // table.
            if (!TableExists(tableName))
                return ds;
            lock (_lock)
            {
                using (SqliteCommand cmd = NewCommand(sql))
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                {
                    // Adds columns only, with no rows.
                    adapter.FillSchema(ds, SchemaType.Source, tableName);
                }
            }
            ReadPrimaryKey(ds.Tables[tableName], tableName);
            return ds;
        }

        private static void ReadPrimaryKey(DataTable table, string quotedName)
        {
            if (table == null)
                return;
            string schema, name;
            SplitName(quotedName, out schema, out name);
            SortedList<int, DataColumn> keys = new SortedList<int, DataColumn>();
            lock (_lock)
            {
                // table_info gives each column's pk as its 1-based position in the primary key,
                // and 0 for columns outside the key.
                using (SqliteCommand cmd = NewCommand("PRAGMA " + schema + ".table_info([" + name + "])"))
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int pk = Convert.ToInt32(reader["pk"]);
                        string column = reader["name"].ToString();
                        if (pk > 0 && table.Columns.Contains(column))
                            keys[pk] = table.Columns[column];
                    }
                }
            }
            // A table without a key keeps whatever PrimaryKey it already had.
            if (keys.Count > 0)
                table.PrimaryKey = new List<DataColumn>(keys.Values).ToArray();
        }

        /// <summary>Adds the (empty) schema of every table of the item to ds, named as GetQuotedTableName; false when a table is missing.</summary>
        public static bool FillSchemaForItems(DataSet ds, LocalDataItem localDataItem)
        {
            try
            {
                foreach (QueryItem queryItem in localDataItem.QueryItems)
                {
                    string quoted = GetQuotedTableName(queryItem, localDataItem.IsPublish);
                    // Stops at the first missing table; tables already added for earlier items
                    // stay in ds.
                    if (!TableExists(quoted))
                        return false;
                    // LIMIT 0 returns the columns without any rows.
                    DataSet schema = FillSchemaFromQuery("SELECT * FROM " + quoted + " LIMIT 0", quoted);
                    if (schema.Tables.Contains(quoted))
                    {
                        DataTable table = schema.Tables[quoted];
                        // The table has to leave its temporary DataSet before joining ds, because
                        // a DataTable belongs to one DataSet at a time.
                        schema.Tables.Remove(table);
                        if (ds.Tables.Contains(quoted))
                            ds.Tables.Remove(quoted);
                        ds.Tables.Add(table);
                    }
                }
                return true;
            }
            catch (SqliteException)
            {
                // SQLite errors also give false; other exception types propagate.
                return false;
            }
        }

        /// <summary>Department group filter: rows of the login's departments when the table has DEP.</summary>
        private static string GetGroupFilter(DataTable schema, string alias)
        {
            // No filter when the schema lacks DEP or when the company's DEP equals the marker
            // value compared here.
            if (schema == null || !schema.Columns.Contains("DEP") || CompHelper.Information.CompanyInfo.DEP.Equals("########"))
                return string.Empty;
            if (!TableExists("[LOGIN_GROUP_DEPT]"))
                return string.Empty;
            // alias is the prefix including its dot, so "A." gives A.DEP IN (...). The subquery
            // names LOGIN_GROUP_DEPT unqualified, and the check above confirmed it exists in main.
            return alias + "DEP IN (SELECT DEP FROM LOGIN_GROUP_DEPT)";
        }

        private static DataTable Query(QueryItem queryItem, string rowFilter, string join, bool isPublish, bool useGroup, string orderBy, int limit)
        {
            string quoted = GetQuotedTableName(queryItem, isPublish);
            string tableName = queryItem.DataSource.Table;
            string alias = CLocalDataManager.GetTableAlias(tableName);
            string prefix = alias.Length > 0 ? alias + "." : string.Empty;
            // The schema, key included, is read first so the result has the stored column types
            // and key even when no rows match.
            DataSet schema = FillSchemaFromQuery("SELECT * FROM " + quoted + " LIMIT 0", quoted);
            DataTable schemaTable = schema.Tables.Count > 0 ? schema.Tables[0] : null;

            // With alias A, filter ISNULL(X,0)=1 and limit 10, the finished text is "SELECT A.*
            // FROM [T] A WHERE (IFNULL(X,0)=1) LIMIT 10".
            StringBuilder sql = new StringBuilder("SELECT " + prefix + "* FROM " + quoted + (alias.Length > 0 ? " " + alias : ""));
            if (!string.IsNullOrEmpty(join))
                sql.Append(" " + join);
            List<string> where = new List<string>();
            if (!string.IsNullOrEmpty(rowFilter))
                where.Add("(" + ReplaceIsNullWithIfNull(rowFilter) + ")");
            if (useGroup)
            {
                string group = GetGroupFilter(schemaTable, prefix);
                if (group.Length > 0)
                    where.Add(group);
            }
            if (where.Count > 0)
                sql.Append(" WHERE " + string.Join(" AND ", where.ToArray()));
            if (!string.IsNullOrEmpty(orderBy))
                sql.Append(" ORDER BY " + orderBy);
            // A limit of 0 or less adds no LIMIT clause.
            if (limit > 0)
                sql.Append(" LIMIT " + limit);

            DataSet ds = new DataSet();
            // Clone copies the columns and key without rows. Without a stored table, an empty
            // DataTable takes its columns from the reader.
            DataTable table = schemaTable != null ? schemaTable.Clone() : new DataTable();
            table.TableName = CLocalDataManager.GetTableName(tableName);
            ds.Tables.Add(table);
            lock (_lock)
            {
                using (SqliteCommand cmd = NewCommand(sql.ToString()))
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    table.BeginLoadData();
                    // Rows load as Unchanged. Because the key was cloned, a row repeating an
                    // earlier key, for example from a join, overwrites that row instead of adding
                    // a new one.
                    table.Load(reader, LoadOption.OverwriteChanges);
                    table.EndLoadData();
                }
            }
            return table;
        }

        /// <summary>Rows of the item's table matching rowFilter (SQL), joined with join; limit 0 = all.</summary>
        public static DataTable QueryTable(QueryItem queryItem, string rowFilter, string join, bool isPublish, bool useGroup, int limit)
        {
            return Query(queryItem, rowFilter, join, isPublish, useGroup, null, limit);
        }

        /// <summary>As QueryTable, ordered by orderBy, always limited to the login's department group.</summary>
        public static DataTable QueryUnionTable(QueryItem queryItem, string rowFilter, string join, bool isPublish, bool useCacheDataSet, string orderBy, int limit)
        {
            // orderBy is appended as written after any WHERE clause.
            return Query(queryItem, rowFilter, join, isPublish, true, orderBy, limit);
        }

        /// <summary>One table per query item of the data set (named by LocalDataID) with the rows matching sqlWhere.</summary>
        public static DataSet QueryDataSet(LocalDataItem localDataItem, string sqlWhere)
        {
            DataSet ds = new DataSet();
            foreach (QueryItem queryItem in localDataItem.QueryItems)
            {
                string quoted = GetQuotedTableName(queryItem, localDataItem.IsPublish);
                string sql = "SELECT * FROM " + quoted;
                // A where text that is blank or only whitespace adds no WHERE clause.
                if (!string.IsNullOrEmpty(sqlWhere) && sqlWhere.Trim().Length > 0)
                    sql += " WHERE " + ReplaceIsNullWithIfNull(sqlWhere);
                DataSet one = FillDataSet(sql, MissingSchemaAction.Add);
                // The query's only result table is moved out of its DataSet and renamed to the
                // item's LocalDataID, so ds ends with one table per query item.
                DataTable table = one.Tables[0];
                one.Tables.Remove(table);
                table.TableName = queryItem.LocalDataID;
                ds.Tables.Add(table);
            }
            return ds;
        }

        /// <summary>The row whose primary key holds the given values, null when none.</summary>
        public static DataRow FindRowByKey(QueryItem queryItem, bool useCacheDataSet, object[] keyValues)
        {
            LocalDataItem item = LocalDataHelper.GetItemByID(queryItem.LocalDataID);
            // An ID that has no LocalDataItem is treated as published data.
            bool isPublish = item == null || item.IsPublish;
            string quoted = GetQuotedTableName(queryItem, isPublish);
            DataSet schema = FillSchemaFromQuery("SELECT * FROM " + quoted + " LIMIT 0", quoted);
            // Returns null unless the stored key has exactly as many columns as keyValues.
            if (schema.Tables.Count == 0 || schema.Tables[0].PrimaryKey.Length != keyValues.Length)
                return null;
            DataColumn[] keys = schema.Tables[0].PrimaryKey;
            StringBuilder sql = new StringBuilder("SELECT * FROM " + quoted + " WHERE ");
            for (int i = 0; i < keys.Length; i++)
                sql.Append(i > 0 ? " AND " : "").Append("[" + keys[i].ColumnName + "]=@k" + i);
            DataTable table = schema.Tables[0];
            lock (_lock)
            {
                using (SqliteCommand cmd = NewCommand(sql.ToString()))
                {
                    for (int i = 0; i < keys.Length; i++)
                        cmd.Parameters.AddWithValue("@k" + i, keyValues[i]);
                    using (IDataReader reader = cmd.ExecuteReader())
                        table.Load(reader);
                }
            }
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>SQL Server's ISNULL( written as SQLite's IFNULL(.</summary>
        public static string ReplaceIsNullWithIfNull(string sql)
        {
            if (string.IsNullOrEmpty(sql))
                return sql;
            // The \b keeps names such as MYISNULL( unchanged, while case and spaces before the
            // bracket are ignored: "isnull (A,0)" becomes "IFNULL(A,0)".
            return Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
        }
    }
}
