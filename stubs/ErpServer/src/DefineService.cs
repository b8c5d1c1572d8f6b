// Stands in for the ERP server's user-defined field object (Define.rem): a program's definition
// (MF_DEF) and its fields (TF_DEF) kept in the database, loaded and saved by the field editor and
// read by the screens (GET_DEFINEDATA, with the program's tables from DEF_PGM); saving a new field
// adds its column to the program's table.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Priratec.Common.CommonVar;

namespace ErpServer
{
    public class DefineService
    {
        private readonly Database db;

        public DefineService(Database db)
        {
            this.db = db;
        }

        /// <summary>GET_QUERY_WIN, GET_FACE_FLD and GET_DEFINEDATA; null for anything else.</summary>
        public PriratecDataSet GetDataSet(Dictionary<string, object> p)
        {
            PriratecDataSet ds = new PriratecDataSet();
            if (p.ContainsKey("GET_QUERY_WIN"))
                ds.Tables.Add(Named(db.Query("SELECT VALUE, NAME FROM DEF_QUERY_WIN"), "QUERY_WIN"));
            else if (p.ContainsKey("GET_FACE_FLD"))
                ds.Tables.Add(Named(db.Query("SELECT * FROM DEF_FACE_FLD WHERE BIL_ID=@bil", "@bil", Database.Arg(p, "BIL_ID")), "FACE_FLD"));
            else if (p.ContainsKey("GET_DEFINEDATA"))
            {
                string pgm = Database.Arg(p, "PGM");
                ds.Tables.Add(Named(db.Query("SELECT * FROM MF_DEF WHERE PGM=@pgm", "@pgm", pgm), "MF_DEF"));
                ds.Tables.Add(Named(db.Query("SELECT T.* FROM TF_DEF T JOIN MF_DEF M ON M.DEF_NO=T.DEF_NO WHERE M.PGM=@pgm", "@pgm", pgm), "TF_DEF"));
                DataTable tables = db.Query("SELECT * FROM DEF_PGM WHERE PGM=@pgm", "@pgm", pgm);
                foreach (DataColumn c in tables.Columns)
                    if (c.ColumnName != "PGM")
                        ds.ExtendedProperties[c.ColumnName] = tables.Rows.Count > 0 ? Convert.ToString(tables.Rows[0][c]) : "";
            }
            else
                return null;
            return ds;
        }

        /// <summary>The definition DEF_NO with its fields (only their columns when there is no key).</summary>
        public PriratecDataSet Load(Dictionary<string, object> p, bool onlyFillSchema)
        {
            string defNo = onlyFillSchema ? null : Database.Arg(p, "DEF_NO");
            PriratecDataSet ds = new PriratecDataSet();
            ds.Tables.Add(Named(db.Query("SELECT * FROM MF_DEF WHERE DEF_NO=@no", "@no", defNo), "MF_DEF"));
            ds.Tables.Add(Named(db.Query("SELECT * FROM TF_DEF WHERE DEF_NO=@no", "@no", defNo), "TF_DEF"));
            ds.Relations.Add("MF_DEFTF_DEF", ds.Tables["MF_DEF"].Columns["DEF_NO"], ds.Tables["TF_DEF"].Columns["DEF_NO"], false);
            return ds;
        }

        /// <summary>Writes the changed MF_DEF / TF_DEF rows; a new field's column is added to its table.</summary>
        public PriratecDataSet Save(PriratecDataSet changes)
        {
            Write(changes, "MF_DEF", new[] { "DEF_NO" });
            Write(changes, "TF_DEF", new[] { "DEF_NO", "FLD_FLAG", "FLD_NAME" });
            if (changes.Tables.Contains("TF_DEF"))
                foreach (DataRow r in changes.Tables["TF_DEF"].Select("", "", DataViewRowState.Added))
                    AddColumn(Convert.ToString(r["TABLE_NAME"]), Convert.ToString(r["FLD_NAME"]));
            return changes;
        }

        private void Write(DataSet changes, string table, string[] keys)
        {
            if (!changes.Tables.Contains(table))
                return;
            List<string> columns = new List<string>();
            foreach (DataColumn c in db.Query("SELECT * FROM " + table + " WHERE 1=0").Columns)
                if (changes.Tables[table].Columns.Contains(c.ColumnName))
                    columns.Add(c.ColumnName);
            foreach (DataRow r in changes.Tables[table].Rows)
            {
                DataRowVersion version = r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                List<object> args = new List<object>();
                foreach (string c in columns)
                {
                    args.Add("@" + c);
                    args.Add(r[c, version]);
                }
                string where = string.Join(" AND ", keys.Select(k => k + "=@" + k));
                if (r.RowState == DataRowState.Deleted)
                    db.Execute("DELETE FROM " + table + " WHERE " + where, args.ToArray());
                else if (r.RowState == DataRowState.Added)
                    db.Execute("INSERT INTO " + table + " (" + string.Join(",", columns) + ") VALUES (" + string.Join(",", columns.Select(c => "@" + c)) + ")", args.ToArray());
                else if (r.RowState == DataRowState.Modified)
                    db.Execute("UPDATE " + table + " SET " + string.Join(",", columns.Select(c => c + "=@" + c)) + " WHERE " + where, args.ToArray());
            }
        }

        /// <summary>The field's table is TABLE_NAME less its "_Z" ending.</summary>
        private void AddColumn(string tableName, string field)
        {
            string table = tableName.EndsWith("_Z") ? tableName.Substring(0, tableName.Length - 2) : tableName;
            if (!Regex.IsMatch(table, @"^\w+$") || !Regex.IsMatch(field, @"^\w+$"))
                return;
            if (db.Scalar("SELECT name FROM sqlite_master WHERE type='table' AND name=@t", "@t", table) == null)
                return;
            if (!db.Query("SELECT * FROM " + table + " WHERE 1=0").Columns.Contains(field))
                db.Execute("ALTER TABLE " + table + " ADD COLUMN " + field + " TEXT");
        }

        private static DataTable Named(DataTable t, string name)
        {
            t.TableName = name;
            return t;
        }
    }
}
