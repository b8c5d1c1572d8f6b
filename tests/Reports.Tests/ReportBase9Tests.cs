/*
 * Runs ReportBase9 section reports over the shared five-row bill. It checks that the data table is
 * padded to a full page, the blank hint and amount masking, the LASTPAGE footer box, and the
 * static helpers for page-report settings, paper names, capital amounts and XML lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using Priratec.ActiveReport9;
using Xunit;

public class ReportBase9Tests
{
    [Fact]
    public void RunPadsWithBlankHintAndMasksAmounts()
    {
        ReportBase9 r = new ReportBase9();
        r.Sections.Add(new PageHeader { Height = 1f });
        Detail detail = new Detail { Name = "BH_REM", Height = 0.25f };
        TextBox amt = new TextBox { DataField = "AMT" };
        detail.Controls.Add(amt);
        r.Sections.Add(detail);
        // With this Rights value, the run is expected to blank the AMT text, so the first detail
        // row's amount prints empty.
        r.ExtendParameter = new Hashtable { { "Rights", "NYYY" } };
        DataSet ds = ReportBaseTests.Bill();
        r.DataSource = ds;
        r.DataMember = "MF";
        string firstAmt = null;
        // Keeps only the first detail row's text; later rows leave it unchanged.
        detail.BeforePrint += (s, e) => firstAmt = firstAmt ?? amt.Text;

        r.Run();

        // Worked size: 11 in paper less 2 in margins leaves 9 in, less the 1 in header leaves 8
        // in. Then 8 / 0.25 gives 32 rows, so 27 blank rows are added to the five.
        Assert.Equal(32, ds.Tables["MF"].Rows.Count);
        // Only the first padded row, index 5, carries the blank hint in REM; the next one is
        // empty.
        Assert.Equal("以下空白", ds.Tables["MF"].Rows[5]["REM"]);
        Assert.Equal("", ds.Tables["MF"].Rows[6]["REM"].ToString());
        Assert.Equal("", firstAmt);
    }

    [Fact]
    public void LastPageBoxShowsOnlyOnTheLastPage()
    {
        ReportBase9 r = new ReportBase9();
        r.Sections.Add(new Detail { Height = 4f });
        PageFooter footer = new PageFooter();
        TextBox last = new TextBox { DataField = "TOT_AMTN", Tag = "LASTPAGE[续]" };
        footer.Controls.Add(last);
        r.Sections.Add(footer);
        r.DataSource = ReportBaseTests.Bill();
        r.DataMember = "MF";
        List<string> shown = new List<string>();
        // Each 4 in detail fits twice in the 9 in body, so five rows take three pages and the
        // footer prints three times; a hidden box is recorded as empty.
        r.ReportStart += (s, e) => footer.BeforePrint += (s2, e2) => shown.Add(last.Visible ? last.Text : "");
        r.Run();
        Assert.Equal(new[] { "续", "续", "1234.56" }, shown);
    }

    [Fact]
    public void RunPadsAnEmptyGroupedBill()
    {
        ReportBase9 g = new ReportBase9();
        g.Sections.Add(new PageHeader { Height = 1f });
        g.Sections.Add(new GroupHeader { DataField = "PRD_NO" });
        g.Sections.Add(new Detail { Height = 0.25f });
        DataSet empty = ReportBaseTests.Bill();
        empty.Tables["MF"].Rows.Clear();
        g.DataSource = empty;
        g.DataMember = "MF";
        g.Run();
        Assert.Equal(32, empty.Tables["MF"].Rows.Count);
    }

    [Fact]
    public void PageReportErpSettingsRoundTrip()
    {
        DataSet common = new DataSet();
        // GetDataType returns 2 for null settings and, below, 1 once FieldTable and SqlTable each
        // hold a row.
        Assert.Equal(2, ReportBase9.GetDataType(null));
        DataTable f = common.Tables.Add("FieldTable");
        foreach (string c in new[] { "Pgm", "Type", "DataField", "Text", "SqlItm" })
        {
            f.Columns.Add(c);
        }
        f.Rows.Add("", "3", "CUS_NO", "Name", "1");
        DataTable q = common.Tables.Add("SqlTable");
        q.Columns.Add("Itm");
        q.Columns.Add("Sql");
        q.Rows.Add("1", "SELECT NAME FROM CUST");
        Assert.Equal(1, ReportBase9.GetDataType(common));
        PageReport report = new PageReport(new StringReader("<Report><DataSets><DataSet Name=\"D\"><Query><CommandText>SELECT 1</CommandText></Query></DataSet></DataSets></Report>"));

        // The ERP tables travel inside the RDL text and are read back into the given DataSet;
        // SqlItm returns as the int 1, not the string that was written.
        string rdl = ReportBase9.ToPageReportString(report, common);
        DataSet back = new DataSet();
        PageReport read = ReportBase9.FromPageReportString(rdl, back);

        Assert.Equal("SELECT 1", read.Report.DataSets[0].Query.CommandText);
        Assert.Single(back.Tables["FieldTable"].Rows);
        Assert.Equal(1, back.Tables["FieldTable"].Rows[0]["SqlItm"]);
        Assert.Equal("SELECT NAME FROM CUST", back.Tables["SqlTable"].Rows[0]["Sql"]);
        Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-16\"?><R PaperName=\"ARCustomForm\"/>",
            ReportBase9.ConvertFromAR3Content("<?xml version=\"1.0\" encoding=\"UTF-8\"?><R PaperName=\"Custom paper\"/>"));
    }

    [Fact]
    public void TextHelpers()
    {
        ReportBase9 r = new ReportBase9();
        // Cap writes the amount in capital figures with 圆, and GetUpAmtn ends a whole amount with
        // 整.
        Assert.Equal("壹仟贰佰叁拾肆圆伍角陆分", r.Cap("1234.56", true));
        Assert.Equal("壹佰圆整", r.GetUpAmtn(100M));
        Exception e = Assert.ThrowsAny<Exception>(() => r.GetUpAmtn(-5M));
        Assert.Equal("不允许人民币为负值。", e.Message);
        Assert.Equal("x", r.GetXML("<a><b>x</b></a>", "b"));
        // GetXML returns NULL for a missing element and ERROR for text that does not parse.
        Assert.Equal("NULL", r.GetXML("<a><b>x</b></a>", "c"));
        Assert.Equal("ERROR", r.GetXML("<a>", "b"));
    }
}
