// Stands in for the ERP server's bill sub-category object (SysBilSpc.rem): the BIL_SPC rows of the
// condition the screen sends (SQLWhere, " AND BIL_ID=... AND SPC_ID=..."), and the client's changes
// written back.
using System;
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;

namespace ErpServer
{
    public class BilSpcService
    {
        private readonly Database db;

        public BilSpcService(Database db)
        {
            this.db = db;
        }

        /// <summary>BIL_SPC rows under the screen's condition, keyed BIL_ID, SPC_ID, SPC_NO.</summary>
        public PriratecDataSet Load(Dictionary<string, object> p)
        {
            string where = p != null && p.ContainsKey("SQLWhere") ? Convert.ToString(p["SQLWhere"]) : "";
            DataTable t = db.Query(Database.Translate("SELECT * FROM BIL_SPC WHERE 1=1" + where + " ORDER BY SPC_NO"));
            t.TableName = "BIL_SPC";
            t.PrimaryKey = new[] { t.Columns["BIL_ID"], t.Columns["SPC_ID"], t.Columns["SPC_NO"] };
            PriratecDataSet ds = new PriratecDataSet();
            ds.Tables.Add(t);
            return ds;
        }

        /// <summary>Writes the changed BIL_SPC rows and answers the changes accepted.</summary>
        public PriratecDataSet Save(PriratecDataSet changes)
        {
            if (changes.Tables.Contains("BIL_SPC"))
                db.Apply(changes.Tables["BIL_SPC"]);
            changes.AcceptChanges();
            return changes;
        }
    }
}
