// Stands in for the ERP server's MRP objects (MRPBom.rem, Wh.rem): a BOM's component lines and a
// product's stock per warehouse, computed from the MF_BOM/TF_BOM and PRDT1 tables.
using System;
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;

namespace ErpServer
{
    public class MrpService
    {
        private readonly Database db;

        public MrpService(Database db)
        {
            this.db = db;
        }

        private static string Arg(Dictionary<string, object> p, string key)
        {
            return p.ContainsKey(key) && p[key] != null ? p[key].ToString() : "";
        }

        /// <summary>The answer to a call this object serves, or null for any other call.</summary>
        public PriratecDataSet GetDataSet(string objectName, Dictionary<string, object> p)
        {
            DataTable t;
            if (objectName == "MRPBOM.REM" && p.ContainsKey("GetDataBybomNo"))
                // GetDataBybomNo: the BOM's component lines with each component's name.
                t = db.Query("SELECT B.*, P.NAME FROM TF_BOM B LEFT JOIN PRDT P ON P.PRD_NO=B.PRD_NO WHERE B.BOM_NO=@bom ORDER BY B.ITM",
                    "@bom", Arg(p, "BOM_NO"));
            else if (objectName == "WH.REM" && p.ContainsKey("GetDataForPrdt1OrBat_Rec"))
            {
                // GetDataForPrdt1OrBat_Rec: one stock row of a product, mark and warehouse, FINDOK T/F.
                t = db.Query("SELECT 'T' AS FINDOK, * FROM PRDT1 WHERE PRD_NO=@prd AND IFNULL(PRD_MARK,'')=@mark AND WH=@wh",
                    "@prd", Arg(p, "PRD_NO"), "@mark", Arg(p, "PRD_MARK"), "@wh", Arg(p, "WH"));
                if (t.Rows.Count == 0)
                {
                    DataRow none = t.NewRow();
                    none["FINDOK"] = "F";
                    t.Rows.Add(none);
                }
            }
            else
                return null;
            PriratecDataSet ds = new PriratecDataSet();
            ds.Tables.Add(t);
            return ds;
        }
    }
}
