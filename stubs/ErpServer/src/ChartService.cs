// Stands in for the ERP server's report-chart object (RptChart.rem): a chart template is a row of
// MF_FCHART, its charts rows of TF_FCHART (chart type and DATA_SCHEMA) and their properties rows of
// TF_FCHART_DX; asked by FC_NO, saved as the changed rows.
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;

namespace ErpServer
{
    public class ChartService
    {
        private static readonly string[][] Tables =
        {
            new[] { "MF_FCHART", "FC_NO" },
            new[] { "TF_FCHART", "FC_NO", "ITM" },
            new[] { "TF_FCHART_DX", "FC_NO", "TFC_ITM", "ITM" },
        };

        private readonly Database db;

        public ChartService(Database db)
        {
            this.db = db;
        }

        /// <summary>FC_NO: the template with its charts and their properties (empty tables for a new one). Null for any other call.</summary>
        public PriratecDataSet GetDataSet(Dictionary<string, object> p)
        {
            if (!p.ContainsKey("FC_NO"))
                return null;
            PriratecDataSet ds = new PriratecDataSet();
            foreach (string[] table in Tables)
            {
                DataTable t = db.Query("SELECT * FROM " + table[0] + " WHERE FC_NO=@no", "@no", p["FC_NO"] == null ? "" : p["FC_NO"].ToString());
                t.TableName = table[0];
                List<DataColumn> key = new List<DataColumn>();
                for (int i = 1; i < table.Length; i++)
                    key.Add(t.Columns[table[i]]);
                t.PrimaryKey = key.ToArray();
                foreach (DataColumn c in t.Columns)
                    if (c.DataType == typeof(long) && !key.Contains(c))
                        c.DefaultValue = 0L;   // the tables' numeric columns default to 0
                ds.Tables.Add(t);
            }
            return ds;
        }

        public PriratecDataSet Save(PriratecDataSet changes)
        {
            if (changes != null)
                foreach (string[] table in Tables)
                    if (changes.Tables.Contains(table[0]))
                        db.Apply(changes.Tables[table[0]]);
            return changes;
        }
    }
}
