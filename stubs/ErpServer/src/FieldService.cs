// Stands in for the ERP server's field-display object (FieldMng.rem): a screen's field list record
// (MF_FLD header, keyed FLD_NO, with its TF_FLD rows) loaded and saved by the field editor, the
// duplicate check (CHK_NS_NO) and the mobile field lists (TF_FLD_M, with Define.rem's TF_DEF_M).
using System;
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;

namespace ErpServer
{
    public class FieldService
    {
        private readonly Database db;

        public FieldService(Database db)
        {
            this.db = db;
        }

        /// <summary>The record FLD_NO with its fields (only their columns when there is no key).</summary>
        public PriratecDataSet Load(Dictionary<string, object> p, bool onlyFillSchema)
        {
            string no = onlyFillSchema ? null : Database.Arg(p, "FLD_NO");
            PriratecDataSet ds = new PriratecDataSet();
            DataTable head = db.Query("SELECT * FROM MF_FLD WHERE FLD_NO=@no", "@no", no);
            head.TableName = "MF_FLD";
            DataTable body = Database.WithIntColumn(db.Query("SELECT * FROM TF_FLD WHERE FLD_NO=@no", "@no", no), "TF_FLD", "FLD_INDEX");
            ds.Tables.Add(head);
            ds.Tables.Add(body);
            ds.Relations.Add("MF_FLDTF_FLD", head.Columns["FLD_NO"], body.Columns["FLD_NO"], false);
            return ds;
        }

        /// <summary>Writes the changed MF_FLD / TF_FLD rows; the fields take the program of their record.</summary>
        public PriratecDataSet Save(PriratecDataSet changes)
        {
            Apply(changes, "MF_FLD", "FLD_NO");
            Apply(changes, "TF_FLD", "FLD_NO", "FLD_FLAG", "TABLE_NAME", "FLD_NAME");
            db.Execute("UPDATE TF_FLD SET PGM=(SELECT PGM FROM MF_FLD M WHERE M.FLD_NO=TF_FLD.FLD_NO) WHERE FLD_NO IS NOT NULL");
            changes.AcceptChanges();
            return changes;
        }

        /// <summary>CHK_NS_NO: another record of the program under the same namespace exists.</summary>
        public bool Exists(Dictionary<string, object> p)
        {
            return db.Scalar("SELECT COUNT(*) FROM MF_FLD WHERE PGM=@pgm AND NS_NO=@ns AND FLD_NO<>@no",
                "@pgm", Database.Arg(p, "PGM"), "@ns", Database.Arg(p, "NS_NO"), "@no", Database.Arg(p, "FLD_NO")).ToString() != "0";
        }

        /// <summary>GET_DATA_MOBILE: the mobile field list of a program.</summary>
        public PriratecDataSet Mobile(Dictionary<string, object> p)
        {
            PriratecDataSet ds = new PriratecDataSet();
            ds.Tables.Add(Database.WithIntColumn(db.Query("SELECT * FROM TF_FLD_M WHERE PGM=@pgm", "@pgm", Database.Arg(p, "PGM")), "TF_FLD_M", "FLD_INDEX"));
            return ds;
        }

        /// <summary>Define.rem GET_DATA_MOBILE(_ONLY): the mobile define list (and the program's TF_DEF rows).</summary>
        public PriratecDataSet MobileDefine(Dictionary<string, object> p)
        {
            PriratecDataSet ds = new PriratecDataSet();
            ds.Tables.Add(Database.WithIntColumn(db.Query("SELECT * FROM TF_DEF_M WHERE PGM=@pgm", "@pgm", Database.Arg(p, "PGM")), "TF_DEF_M", "FLD_INDEX"));
            if (p.ContainsKey("GET_DATA_MOBILE"))
            {
                DataTable def = db.Query("SELECT T.* FROM TF_DEF T JOIN MF_DEF M ON M.DEF_NO=T.DEF_NO WHERE M.PGM=@pgm", "@pgm", Database.Arg(p, "PGM"));
                def.TableName = "TF_DEF";
                ds.Tables.Add(def);
            }
            return ds;
        }

        /// <summary>DELETE_DATA_MOBILE: drops the stored mobile field list of the program.</summary>
        public string DeleteMobile(Dictionary<string, object> p)
        {
            return db.Execute("DELETE FROM TF_FLD_M WHERE PGM=@pgm", "@pgm", Database.Arg(p, "PGM")).ToString();
        }

        /// <summary>UPDATE_DATA_MOBILE: writes the changed TF_FLD_M and TF_DEF_M rows.</summary>
        public PriratecDataSet SaveMobile(PriratecDataSet changes)
        {
            Apply(changes, "TF_FLD_M", "PGM", "TABLE_NAME", "FLD_NAME");
            Apply(changes, "TF_DEF_M", "PGM", "TABLE_NAME", "FLD_NAME");
            changes.AcceptChanges();
            return changes;
        }

        private void Apply(DataSet changes, string table, params string[] key)
        {
            if (changes == null || !changes.Tables.Contains(table))
                return;
            DataTable t = changes.Tables[table];
            t.PrimaryKey = null;
            t.PrimaryKey = Array.ConvertAll(key, k => t.Columns[k]);
            db.Apply(t);
        }
    }
}
