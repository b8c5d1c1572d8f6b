/*
 * The invoice-line summary (汇总) MonInteTicket1 applies when the device parameter InvNoGroupBy
 * names grouping fields: lines equal in those fields become one line (missing from the first
 * commit).
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Priratec.Windows.Forms.UC
{
    public partial class MonInteBLL
    {
        /// <summary>
        /// These are the columns added together when lines merge. A name that is not a column of
        /// the table is skipped, so a table without, say, QTY1 still merges on the rest.
        /// </summary>
        private static readonly string[] HZ_SUM_FIELDS = { "QTY", "AMT", "AMTN_NET", "TAX", "QTY1" };

        /// <summary>
        /// 按分组字段(以逗号或分号分隔)汇总发票明细:数量、金额、税额相加,单价不同时以未税金额/数量重算
        /// </summary>
        public static DataTable GetHZ(DataTable dt, string fields)
        {
            // Only names that are real columns of dt are kept, trimmed. For example, "PRD_NO; WH
            // ,XYZ" on a table without an XYZ column gives the keys PRD_NO and WH.
            List<string> keys = new List<string>();
            foreach (string f in fields.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (dt.Columns.Contains(f.Trim()))
                {
                    keys.Add(f.Trim());
                }
            }
            // Clone gives the result dt's schema with no rows.
            DataTable result = dt.Clone();
            // With no usable grouping column nothing is merged, and the rows are copied over
            // unchanged.
            if (keys.Count == 0)
            {
                result.Merge(dt);
                return result;
            }
            Dictionary<string, DataRow> groups = new Dictionary<string, DataRow>();
            foreach (DataRow row in dt.Rows)
            {
                string key = "";
                foreach (string k in keys)
                {
                    key += row[k].ToString() + "\u0001";
                }
                DataRow target;
                // The first row of a group becomes its output row with every column copied, in
                // first-seen order. Later rows only add to the summed columns, so other non-key
                // columns keep the first row's values.
                if (!groups.TryGetValue(key, out target))
                {
                    target = result.NewRow();
                    target.ItemArray = row.ItemArray;
                    result.Rows.Add(target);
                    groups.Add(key, target);
                    continue;
                }
                foreach (string f in HZ_SUM_FIELDS)
                {
                    if (result.Columns.Contains(f))
                    {
                        // For example, QTY 2 on the kept row plus QTY 3 on a later row gives 5.
                        target[f] = CommonHelper.Convert2Decimal(target[f]) + CommonHelper.Convert2Decimal(row[f]);
                    }
                }
                // When two lines of a group differ in UP, UP is cleared to DBNull as a mark that
                // the merged price must be recomputed below.
                if (result.Columns.Contains("UP") && CommonHelper.Convert2Decimal(target["UP"]) != CommonHelper.Convert2Decimal(row["UP"]))
                {
                    target["UP"] = DBNull.Value;
                }
            }
            // Every row whose UP is DBNull, whether marked above or already null in the input,
            // gets AMTN_NET / QTY. For example, 300 / 4 gives 75. A QTY of 0 gives UP 0 instead of
            // dividing by zero.
            foreach (DataRow row in result.Rows)
            {
                if (result.Columns.Contains("UP") && row["UP"] == DBNull.Value)
                {
                    decimal qty = CommonHelper.Convert2Decimal(row["QTY"]);
                    row["UP"] = qty == 0 ? 0 : CommonHelper.Convert2Decimal(row["AMTN_NET"]) / qty;
                }
            }
            return result;
        }
    }
}
