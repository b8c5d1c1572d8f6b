// Stands in for the ERP server's customer statement (DrpPrt.rem GetAcReport with CUST_DZ): the customer's
// receivable lines (CUST_AR) by the chosen date (DATE_TYPE 1 bill, 2 collection, 3 statement, 4 invoice
// date): the balance before START_DD, the lines from START_DD to END_DD with the running balance, and the
// closing balance, run as an ActiveReports document and handed back base64 under the customer number.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DataDynamics.ActiveReports;

namespace ErpServer
{
    public class CustStatementService
    {
        private static readonly string[] DateFields = { "BIL_DD", "PAY_DD", "CHK_DD", "INV_DD" };
        private readonly Database db;

        public CustStatementService(Database db)
        {
            this.db = db;
        }

        public Hashtable GetAcReport(Dictionary<string, object> args)
        {
            string cusNo = Database.Arg(args, "CUS_NO");
            int type = args.ContainsKey("DATE_TYPE") ? Convert.ToInt32(args["DATE_TYPE"]) : 1;
            string dd = DateFields[type >= 1 && type <= DateFields.Length ? type - 1 : 0];
            DateTime start = Convert.ToDateTime(args["START_DD"]), end = Convert.ToDateTime(args["END_DD"]);
            string from = start.ToString("yyyy-MM-dd"), to = end.ToString("yyyy-MM-dd HH:mm:ss");

            object open = db.Scalar("SELECT SUM(AMTN_AR - AMTN_RCV) FROM CUST_AR WHERE CUS_NO=@c AND " + dd + " < @s", "@c", cusNo, "@s", from);
            decimal balance = open == null || open == DBNull.Value ? 0m : Convert.ToDecimal(open);
            DataTable lines = db.Query("SELECT " + dd + " AS DD, BIL_NO, REM, AMTN_AR, AMTN_RCV FROM CUST_AR WHERE CUS_NO=@c AND "
                + dd + " >= @s AND " + dd + " <= @e ORDER BY " + dd + ", BIL_NO", "@c", cusNo, "@s", from, "@e", to);
            DataTable rows = new DataTable("CUST_DZ");
            foreach (string c in new[] { "DD", "BIL_NO", "REM" })
                rows.Columns.Add(c);
            foreach (string c in new[] { "AMTN_AR", "AMTN_RCV", "BALANCE" })
                rows.Columns.Add(c, typeof(decimal));
            rows.Rows.Add(from, "", "期初余额", null, null, balance);
            foreach (DataRow r in lines.Rows)
            {
                decimal ar = Convert.ToDecimal(r["AMTN_AR"]), rcv = Convert.ToDecimal(r["AMTN_RCV"]);
                balance += ar - rcv;
                rows.Rows.Add(r["DD"], r["BIL_NO"], r["REM"], ar, rcv, balance);
            }

            object name = db.Scalar("SELECT NAME FROM CUST WHERE CUS_NO=@c", "@c", cusNo);
            ActiveReport3 report = new ActiveReport3 { DataSource = rows };
            report.Sections.Add(Section(new PageHeader(), "客户对账单", cusNo + " " + name, from + " ~ " + end.ToString("yyyy-MM-dd"),
                "打印日期 " + Database.Arg(args, "PRINT_DATE")));
            report.Sections.Add(Section(new ReportHeader(), "日期", "单号", "摘要", "应收金额", "已收金额", "余额"));
            Detail detail = new Detail { Height = 0.25f };
            foreach (string c in new[] { "DD", "BIL_NO", "REM", "AMTN_AR", "AMTN_RCV", "BALANCE" })
                detail.Controls.Add(new TextBox { DataField = c, OutputFormat = c.StartsWith("AMTN") || c == "BALANCE" ? "0.00" : "" });
            report.Sections.Add(detail);
            report.Sections.Add(Section(new ReportFooter(), "期末余额", balance.ToString("0.00")));
            report.Run();

            using (MemoryStream ms = new MemoryStream())
            {
                report.Document.Save(ms);
                Hashtable result = new Hashtable();
                result[cusNo] = Convert.ToBase64String(ms.ToArray());
                return result;
            }
        }

        private static Section Section(Section section, params string[] texts)
        {
            section.Height = 0.25f;
            foreach (string text in texts)
                section.Controls.Add(new Label { Text = text });
            return section;
        }
    }
}
