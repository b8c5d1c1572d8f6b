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
        /// carried over: table hints, ISNULL, GETDATE() and N'' literals.
        /// </summary>
        public static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\bWITH\s*\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
            return sql;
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
