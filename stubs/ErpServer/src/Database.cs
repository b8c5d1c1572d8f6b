// Stands in for the ERP server's SQL Server database: an SQLite file (Mono.Data.Sqlite) created
// afresh at each start from db/schema.sql (schema and seed rows).
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace ErpServer
{
    public class Database
    {
        private readonly string file;
        private readonly string script;
        private readonly object gate = new object();

        public Database(string file, string script)
        {
            this.file = file;
            this.script = script;
        }

        private string ConnectionString { get { return "Data Source=" + file + ";Version=3"; } }

        public void Create()
        {
            if (File.Exists(file))
                File.Delete(file);
            SqliteConnection.CreateFile(file);
            Execute(File.ReadAllText(script));
        }

        /// <summary>
        /// The client's SQL is SQL Server's dialect; only what the seeded start path uses is
        /// carried over: table hints, ISNULL, the dbo. owner, GETDATE(), N'' literals and CONVERT(varchar(n), x).
        /// </summary>
        public static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\bWITH\s*\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
            // SQL Server's GETDATE() gives a datetime value with fractional seconds, while
            // SQLite's datetime('now','localtime') gives the local time as text of the form
            // yyyy-MM-dd HH:mm:ss, so anything that reads the result here gets a string.
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
            // In SQL Server, CONVERT(varchar(n), x) cuts the result to n characters, but CAST(x AS
            // TEXT) here drops the length, so a value longer than n comes back whole.
            sql = Regex.Replace(sql, @"\bCONVERT\s*\(\s*N?VARCHAR\s*\(\s*\d+\s*\)\s*,\s*([^()]+?)\s*\)", "CAST($1 AS TEXT)", RegexOptions.IgnoreCase);
            return sql;
        }

        /// <summary>The rows with intColumn as a whole number (so they sort by it) and the given key.</summary>
        internal static DataTable WithIntColumn(DataTable source, string name, string intColumn, params string[] key)
        {
            DataTable t = source.Clone();
            t.TableName = name;
            t.Columns[intColumn].DataType = typeof(int);
            foreach (DataRow r in source.Rows)
                t.ImportRow(r);
            t.AcceptChanges();
            t.PrimaryKey = Array.ConvertAll(key, k => t.Columns[k]);
            return t;
        }

        /// <summary>A call parameter as text ("" when it is missing or null).</summary>
        internal static string Arg(System.Collections.Generic.Dictionary<string, object> p, string key)
        {
            return p != null && p.ContainsKey(key) && p[key] != null ? p[key].ToString() : "";
        }

        public DataTable Query(string sql, params object[] nameValues)
        {
            lock (gate)
            using (SqliteConnection conn = new SqliteConnection(ConnectionString))
            using (SqliteCommand cmd = Command(conn, sql, nameValues))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
            {
                DataTable table = new DataTable("Table");
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>Every result set of the SQL, one table each (at least one).</summary>
        public DataTable[] QueryAll(string sql)
        {
            lock (gate)
            using (SqliteConnection conn = new SqliteConnection(ConnectionString))
            using (SqliteCommand cmd = Command(conn, sql, new object[0]))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
            {
                DataSet set = new DataSet();
                adapter.Fill(set);
                if (set.Tables.Count == 0)
                    set.Tables.Add("Table");
                DataTable[] tables = new DataTable[set.Tables.Count];
                set.Tables.CopyTo(tables, 0);
                set.Tables.Clear();
                return tables;
            }
        }

        /// <summary>Writes a changed table's added, modified and deleted rows to the table of the same
        /// name (its primary key finds the rows; columns the table lacks are left out).</summary>
        public void Apply(DataTable changes)
        {
            DataTable info = Query("PRAGMA table_info(" + changes.TableName + ")");
            System.Collections.Generic.List<string> cols = new System.Collections.Generic.List<string>();
            foreach (DataRow c in info.Rows)
                if (changes.Columns.Contains(c["name"].ToString()))
                    cols.Add(c["name"].ToString());
            System.Collections.Generic.List<DataColumn> keyCols = new System.Collections.Generic.List<DataColumn>(changes.PrimaryKey);
            if (keyCols.Count == 0)
                foreach (DataRow c in info.Select("pk > 0", "pk"))
                    keyCols.Add(changes.Columns[c["name"].ToString()]);
            DataColumn[] key = keyCols.ToArray();
            foreach (DataRow row in changes.Rows)
            {
                System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
                string where = "";
                if (row.RowState == DataRowState.Modified || row.RowState == DataRowState.Deleted)
                    for (int i = 0; i < key.Length; i++)
                    {
                        where += (i == 0 ? " WHERE " : " AND ") + key[i].ColumnName + "=@k" + i;
                        args.Add("@k" + i);
                        args.Add(row[key[i], DataRowVersion.Original]);
                    }
                if (row.RowState == DataRowState.Deleted)
                {
                    Execute("DELETE FROM " + changes.TableName + where, args.ToArray());
                    continue;
                }
                if (row.RowState != DataRowState.Added && row.RowState != DataRowState.Modified)
                    continue;
                string[] names = new string[cols.Count];
                for (int i = 0; i < cols.Count; i++)
                {
                    names[i] = "@c" + i;
                    args.Add("@c" + i);
                    args.Add(row[cols[i]]);
                }
                if (row.RowState == DataRowState.Added)
                    Execute("INSERT INTO " + changes.TableName + " (" + string.Join(",", cols) + ") VALUES (" + string.Join(",", names) + ")", args.ToArray());
                else
                {
                    string set = "";
                    for (int i = 0; i < cols.Count; i++)
                        set += (i == 0 ? "" : ",") + cols[i] + "=" + names[i];
                    Execute("UPDATE " + changes.TableName + " SET " + set + where, args.ToArray());
                }
            }
        }

        public int Execute(string sql, params object[] nameValues)
        {
            lock (gate)
            using (SqliteConnection conn = new SqliteConnection(ConnectionString))
            using (SqliteCommand cmd = Command(conn, sql, nameValues))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] nameValues)
        {
            DataTable t = Query(sql, nameValues);
            return t.Rows.Count > 0 && t.Columns.Count > 0 ? t.Rows[0][0] : null;
        }

        /// <summary>The value of a GLOBAL_SET item, or the default when there is none.</summary>
        public string Setting(string item, string defaultValue)
        {
            object v = Scalar("SELECT VALUE FROM GLOBAL_SET WHERE ITEM=@item", "@item", item);
            return v == null || v == DBNull.Value ? defaultValue : v.ToString();
        }

        private static SqliteCommand Command(SqliteConnection conn, string sql, object[] nameValues)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            return cmd;
        }
    }
}
