// Stands in for the ERP server's shared-document object (OfficeEdit.rem) and its download page
// (Public/KMLogin.aspx?onlineedit=T): a document is a row of OFFICE_FILE by FILE_TYPE and FILE_ID with
// its content in CONTENT; the edit lock is the user in LOCK_USR (the session's user), which another
// user sees as locked; an upload replaces CONTENT and FILE_SIZE, UPDATE_MODIFY_DD stamps MODIFY_DD.
using System;
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;

namespace ErpServer
{
    public class OfficeEditService
    {
        private const string Key = " WHERE FILE_TYPE=@t AND FILE_ID=@id";
        private readonly Database db;

        public OfficeEditService(Database db)
        {
            this.db = db;
        }

        private static object[] Args(Dictionary<string, object> p, params object[] more)
        {
            List<object> a = new List<object> { "@t", Database.Arg(p, "FILE_TYPE"), "@id", Database.Arg(p, "FILE_ID") };
            a.AddRange(more);
            return a.ToArray();
        }

        private string User(string loginId)
        {
            return Convert.ToString(db.Scalar("SELECT USR FROM LOGIN_SESSION WHERE LOGINID=@id", "@id", loginId ?? ""));
        }

        /// <summary>GET_DATA: the document's record.</summary>
        public PriratecDataSet GetDataSet(Dictionary<string, object> p)
        {
            PriratecDataSet ds = new PriratecDataSet();
            DataTable t = db.Query("SELECT FILE_ID, FILE_NAME, FILE_SIZE, FILE_TYPE, MODIFY_DD FROM OFFICE_FILE" + Key, Args(p));
            t.TableName = "OFFICE_FILE";
            ds.Tables.Add(t);
            return ds;
        }

        /// <summary>ENTER_UPLOAD: the edited copy's bytes become the document's content.</summary>
        public void Upload(Dictionary<string, object> p)
        {
            byte[] content = p["CONTENT"] as byte[] ?? new byte[0];
            db.Execute("UPDATE OFFICE_FILE SET CONTENT=@c, FILE_SIZE=@n" + Key, Args(p, "@c", content, "@n", content.Length));
        }

        /// <summary>GET_LOCK: whether a user other than the caller holds the lock.</summary>
        public bool LockedByOther(string loginId, Dictionary<string, object> p)
        {
            string holder = Convert.ToString(db.Scalar("SELECT IFNULL(LOCK_USR,'') FROM OFFICE_FILE" + Key, Args(p)));
            return holder != "" && holder != User(loginId);
        }

        /// <summary>UPDATE_LOCK (LOCK T takes the lock unless another user holds it, F releases it) and UPDATE_MODIFY_DD.</summary>
        public bool Update(string loginId, Dictionary<string, object> p)
        {
            if (p.ContainsKey("UPDATE_MODIFY_DD"))
                return db.Execute("UPDATE OFFICE_FILE SET MODIFY_DD=datetime('now','localtime')" + Key, Args(p)) > 0;
            if (Database.Arg(p, "LOCK") == "T")
                return !LockedByOther(loginId, p) && db.Execute("UPDATE OFFICE_FILE SET LOCK_USR=@u" + Key, Args(p, "@u", User(loginId))) > 0;
            return db.Execute("UPDATE OFFICE_FILE SET LOCK_USR=NULL" + Key, Args(p)) > 0;
        }

        /// <summary>GET_MODIFY_DD: the document's modify date as stored ("" when none).</summary>
        public string ModifyDd(Dictionary<string, object> p)
        {
            return Convert.ToString(db.Scalar("SELECT MODIFY_DD FROM OFFICE_FILE" + Key, Args(p)));
        }

        /// <summary>The download page: the content from startPos on, or null when there is no such document.</summary>
        public byte[] Content(string fileType, string fileId, long startPos)
        {
            DataTable t = db.Query("SELECT CONTENT FROM OFFICE_FILE" + Key, "@t", fileType ?? "", "@id", fileId ?? "");
            if (t.Rows.Count == 0)
                return null;
            byte[] content = t.Rows[0][0] as byte[] ?? new byte[0];
            long start = Math.Min(Math.Max(0, startPos), content.Length);
            byte[] rest = new byte[content.Length - start];
            Buffer.BlockCopy(content, (int)start, rest, 0, rest.Length);
            return rest;
        }
    }
}
