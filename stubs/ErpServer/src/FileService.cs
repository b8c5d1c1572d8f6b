// Stands in for the ERP server's attachment object (MultiUploadFile.rem): a document's files are rows
// of BIL_FILE (TF_OTHCP_FILE for rule sets), their content kept in the row's CONTENT column, written
// chunk by chunk at the offset the client sends; the upload pointer is the row's FILE_ID.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Priratec.Common.CommonVar;

namespace ErpServer
{
    public class FileService
    {
        private readonly Database db;

        public FileService(Database db)
        {
            this.db = db;
        }

        private static string Arg(Dictionary<string, object> p, string key)
        {
            return p.ContainsKey(key) && p[key] != null ? p[key].ToString() : "";
        }

        private static string Table(string name)
        {
            return name == "TF_OTHCP_FILE" ? name : "BIL_FILE";
        }

        /// <summary>GET_ALL_FILE: the document's files; FRAGMENT_UPLOAD: one chunk of a file. Null for any other call.</summary>
        public PriratecDataSet GetDataSet(Dictionary<string, object> p)
        {
            PriratecDataSet ds = new PriratecDataSet();
            if (p.ContainsKey("GET_ALL_FILE"))
            {
                DataTable t = db.Query("SELECT FILE_ID, FILE_NAME, FILE_TYPE, USR_WRITE, BIL_ID, BIL_NO, BIL_ITM, WRITE_DD, FILE_DD, FILE_SIZE FROM BIL_FILE"
                    + " WHERE BIL_ID=@id AND BIL_NO=@no AND BIL_ITM=@itm", "@id", Arg(p, "BIL_ID"), "@no", Arg(p, "BIL_NO"), "@itm", Arg(p, "BIL_ITM"));
                t.TableName = "BIL_FILE";
                t.PrimaryKey = new[] { t.Columns["FILE_ID"] };
                ds.Tables.Add(t);
                return ds;
            }
            if (p.ContainsKey("FRAGMENT_UPLOAD"))
            {
                string table = Table(Arg(p, "TABLE_NAME"));
                string fileId = Encoding.UTF8.GetString(Convert.FromBase64String(Arg(p, "POINTER")));
                byte[] old = db.Scalar("SELECT CONTENT FROM " + table + " WHERE FILE_ID=@id", "@id", fileId) as byte[] ?? new byte[0];
                byte[] chunk = Convert.FromBase64String(Arg(p, "FILE_CONTENT"));
                int offset = Convert.ToInt32(p["OFFSET"]);
                byte[] content = new byte[Math.Max(old.Length, offset + chunk.Length)];
                Buffer.BlockCopy(old, 0, content, 0, old.Length);
                Buffer.BlockCopy(chunk, 0, content, offset, chunk.Length);
                db.Execute("UPDATE " + table + " SET CONTENT=@c, FILE_SIZE=@n WHERE FILE_ID=@id", "@c", content, "@n", content.Length, "@id", fileId);
                return ds;
            }
            return null;
        }

        /// <summary>FILE_SAVE: the added and deleted file rows.</summary>
        public PriratecDataSet Save(PriratecDataSet changes)
        {
            if (changes != null && changes.Tables.Contains("BIL_FILE"))
                db.Apply(changes.Tables["BIL_FILE"]);
            return changes;
        }

        /// <summary>CHECKCANUPLOADPUBLIC: the upload pointer of the row the client's condition names, or "" when there is none.</summary>
        public string GetString(Dictionary<string, object> p)
        {
            if (!p.ContainsKey("CHECKCANUPLOADPUBLIC"))
                return null;
            object id = db.Scalar("SELECT FILE_ID FROM " + Table(Arg(p, "TABLENAEM")) + " WHERE " + Arg(p, "SQLWhere"));
            return id == null || id == DBNull.Value ? "" : Convert.ToBase64String(Encoding.UTF8.GetBytes(id.ToString()));
        }

        /// <summary>GETFILELENGTH: the stored size of a file.</summary>
        public int? GetInteger(Dictionary<string, object> p)
        {
            if (!p.ContainsKey("GETFILELENGTH"))
                return null;
            object n = db.Scalar("SELECT length(CONTENT) FROM " + Table(Arg(p, "TABLENAME")) + " WHERE FILE_ID=@id", "@id", Arg(p, "FILEID"));
            return n == null || n == DBNull.Value ? 0 : Convert.ToInt32(n);
        }
    }
}
