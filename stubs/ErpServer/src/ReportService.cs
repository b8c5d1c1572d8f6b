// Stands in for the ERP server's report-type object (Report.rem): loads one report type of a
// program (MF_RPT with its fields TF_RPT, keyed PGM+ITM) and writes the client's changes back.
using System;
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;

namespace ErpServer
{
    public class ReportService
    {
        private readonly Database db;

        public ReportService(Database db)
        {
            this.db = db;
        }

        /// <summary>The report type named by PGM and ITM (no rows for a schema-only load).</summary>
        public PriratecDataSet Load(Dictionary<string, object> p, bool onlyFillSchema)
        {
            string pgm = p.ContainsKey("PGM") ? Convert.ToString(p["PGM"]) : "";
            int itm = p.ContainsKey("ITM") ? Convert.ToInt32(p["ITM"]) : 0;
            string where = onlyFillSchema ? " WHERE 1=0" : " WHERE PGM=@pgm AND ITM=@itm";
            PriratecDataSet ds = new PriratecDataSet();
            DataTable head = Database.WithIntColumn(db.Query("SELECT * FROM MF_RPT" + where, "@pgm", pgm, "@itm", itm), "MF_RPT", "ITM", "PGM", "ITM");
            DataTable body = Database.WithIntColumn(db.Query("SELECT * FROM TF_RPT" + where + " ORDER BY FLD_INDEX", "@pgm", pgm, "@itm", itm), "TF_RPT", "ITM", "PGM", "ITM", "FLD_NAME");
            ds.Tables.Add(head);
            ds.Tables.Add(body);
            ds.Relations.Add("MF_RPTTF_RPT", new[] { head.Columns["PGM"], head.Columns["ITM"] }, new[] { body.Columns["PGM"], body.Columns["ITM"] });
            return ds;
        }

        /// <summary>Writes the changed rows of MF_RPT and TF_RPT and answers the changes accepted.</summary>
        public PriratecDataSet Save(PriratecDataSet changes)
        {
            foreach (string table in new[] { "MF_RPT", "TF_RPT" })
                if (changes.Tables.Contains(table))
                    db.Apply(changes.Tables[table]);
            changes.AcceptChanges();
            return changes;
        }
    }
}
