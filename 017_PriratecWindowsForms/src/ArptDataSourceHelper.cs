/*
 * Replaces the first table of a report data set with a copy of a table passed in through param,
 * but only for the three label-printing program codes checked below, so the report reads rows it
 * could not fetch itself.
 */
using System.Collections.Generic;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using System.Data;
using System.Windows.Forms;
using GrapeCity.ActiveReports;

namespace Priratec.Windows.Forms
{
    public class ArptDataSourceHelper
    {
        /// <summary>
        /// 处理dataset 弥补报表取数不足的问题
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="param"></param>
        public static void HandleDataSet(PriratecDataSet ds, Dictionary<string, object> param)
        {
            if (param.ContainsKey("PGM"))
            {
                if (param["PGM"].ToString() == "POSPrintEL" || param["PGM"].ToString() == "BARCODE_PRINT_04" || param["PGM"].ToString() == "BARPRINT_G04651")//POS小票标签打印
                {
                    if (param.ContainsKey("EXT_PARA1"))
                    {
                        System.Data.DataTable tmpdt = (System.Data.DataTable)param["EXT_PARA1"];
                        // The copy goes to the end of the collection, not back to index 0, and the
                        // caller's own table is never attached to this data set.
                        ds.Tables.RemoveAt(0);
                        ds.Tables.Add(tmpdt.Copy());
                    }
                }
            }
        }
    }
}
