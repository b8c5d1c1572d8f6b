/*
 * Checks ReportBase on the same bill. The Run tests cover padding and masking, copying the total
 * into padded rows, writing the capital amount into the DX box, keeping one invoice range and the
 * LASTPAGE box. It also checks saving and loading the layout's extra settings, and the Chinese and
 * Vietnamese amount converters. Bill also feeds the ReportBase9 tests, which rely on its five
 * rows, the AMT values of i*10 and the shared TOT_AMTN.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DataDynamics.ActiveReports;
using Priratec.ActiveReport;
using Xunit;

public class ReportBaseTests
{
    // Bill of 5 rows: Detail 0.25 in, PageHeader 1 in, 11 in paper with 1 in margins.
    internal static DataSet Bill()
    {
        DataSet ds = new DataSet();
        DataTable t = ds.Tables.Add("MF");
        t.Columns.Add("PRD_NO");
        t.Columns.Add("QTY", typeof(decimal));
        t.Columns.Add("AMT", typeof(decimal));
        t.Columns.Add("TOT_AMTN", typeof(decimal));
        t.Columns.Add("REM");
        for (int i = 1; i <= 5; i++)
        {
            // Every row carries the same TOT_AMTN of 1234.56, and the run test expects padded rows
            // to carry it too.
            t.Rows.Add("P" + i, i, i * 10m, 1234.56m, "");
        }
        return ds;
    }

    private static TextBox Field(string dataField, string tag = null)
    {
        // Tag marks boxes the report handles specially, such as DX and LASTPAGE[...].
        return new TextBox { DataField = dataField, Tag = tag };
    }

    [Fact]
    public void RunPadsToPageRowsMasksAmountsAndWritesCapitals()
    {
        ReportBase r = new ReportBase();
        PageHeader header = new PageHeader { Height = 1f };
        header.Controls.Add(Field("TOT_AMTN"));
        Detail detail = new Detail { Height = 0.25f };
        detail.Controls.Add(Field("QTY"));
        detail.Controls.Add(Field("AMT"));
        PageFooter footer = new PageFooter();
        TextBox dx = Field("TOT_AMTN", "DX");
        footer.Controls.Add(dx);
        r.Sections.Add(header);
        r.Sections.Add(detail);
        r.Sections.Add(footer);
        r.ExtendParameter = new Hashtable { { "Rights", "NYYY" } };
        DataSet ds = Bill();
        r.DataSource = ds;
        r.DataMember = "MF";
        List<string> printed = new List<string>();
        detail.BeforePrint += (s, e) => printed.Add(((TextBox) detail.Controls[0]).Text + "|" + ((TextBox) detail.Controls[1]).Text);

        r.Run();

        Assert.Equal(32, ds.Tables["MF"].Rows.Count);
        Assert.Equal(1234.56m, ds.Tables["MF"].Rows[31]["TOT_AMTN"]);
        // On the third detail row, QTY 3 shows and AMT 30 is blanked by the Rights value.
        Assert.Equal("3|", printed[2]);
        // The DX box gets the total 1234.56 in capital figures, written here with 元 rather than
        // the 圆 of ReportBase9.
        Assert.Equal("壹仟贰佰叁拾肆元伍角陆分", dx.Text);
    }

    [Fact]
    public void RunKeepsOneInvoiceRangeAndPadsAnEmptyGroupedBill()
    {
        ReportBase r = new ReportBase();
        r.Sections.Add(new Detail { Height = 0.25f });
        DataSet ds = Bill();
        ds.AcceptChanges();
        r.DataSource = ds;
        r.DataMember = "MF";
        // With InvNum 2 and InvQty 2, the test expects the kept range to start at the third row:
        // P3 and P4 move to the top and the next row is blank.
        r.InvNum = 2;
        r.InvQty = 2;
        r.Run();
        Assert.Equal("P3", ds.Tables["MF"].Rows[0]["PRD_NO"]);
        Assert.Equal("P4", ds.Tables["MF"].Rows[1]["PRD_NO"]);
        Assert.Equal(DBNull.Value, ds.Tables["MF"].Rows[2]["PRD_NO"]);

        ReportBase g = new ReportBase();
        g.Sections.Add(new PageHeader { Height = 1f });
        g.Sections.Add(new GroupHeader { DataField = "PRD_NO" });
        g.Sections.Add(new Detail { Height = 0.25f });
        DataSet empty = Bill();
        empty.Tables["MF"].Rows.Clear();
        g.DataSource = empty;
        g.DataMember = "MF";
        g.Run();
        // Even with no rows, the 1 in header and 0.25 in detail pad the table to 32 rows.
        Assert.Equal(32, empty.Tables["MF"].Rows.Count);
    }

    // Two rows a page over three pages: the LASTPAGE box shows its hint until the last page.
    [Fact]
    public void LastPageBoxShowsOnlyOnTheLastPage()
    {
        ReportBase r = new ReportBase();
        r.Sections.Add(new Detail { Height = 4f });
        PageFooter footer = new PageFooter();
        TextBox last = Field("TOT_AMTN", "LASTPAGE[续]");
        footer.Controls.Add(last);
        r.Sections.Add(footer);
        r.DataSource = Bill();
        r.DataMember = "MF";
        List<string> shown = new List<string>();
        r.ReportStart += (s, e) => footer.BeforePrint += (s2, e2) => shown.Add(last.Visible ? last.Text : "");
        r.Run();
        Assert.Equal(new[] { "续", "续", "1234.56" }, shown);
    }

    [Fact]
    public void LayoutExtendKeepsErpPropertiesAndSettings()
    {
        ReportBase r = new ReportBase();
        r.Sections.Add(new Detail { Height = 0.25f });
        // Non-default values, so the round trip is visible after loading.
        r.FillBlank = false;
        r.LadderViewColumns = new[] { "A", "B" };
        DataSet common = new DataSet();
        DataTable f = common.Tables.Add("FieldTable");
        foreach (string c in new[] { "Pgm", "Type", "DataField", "Text", "SqlItm" })
        {
            f.Columns.Add(c);
        }
        f.Rows.Add("", "1", "PRD_NO", "", "0");
        DataTable q = common.Tables.Add("SqlTable");
        q.Columns.Add("Itm");
        q.Columns.Add("Sql");
        r.CommonDataSet = common;
        MemoryStream ms = new MemoryStream();
        r.SaveLayoutExtend(ms);
        // Rewinds the stream so loading reads from the start.
        ms.Position = 0;

        ReportBase back = new ReportBase();
        back.LoadLayoutExtend(ms);

        Assert.False(back.FillBlank);
        Assert.Equal(new[] { "A", "B" }, back.LadderViewColumns);
        // NoSql was never set on either report; the load is expected to set it for settings whose
        // only field has SqlItm 0 and whose SqlTable is empty.
        Assert.True(back.NoSql);
        Assert.Equal("PRD_NO", back.CommonDataSet.Tables["FieldTable"].Rows[0]["DataField"]);
    }

    [Fact]
    public void ChineseAndVietnameseAmounts()
    {
        // The amount 100.5 yields no fen part, and FormatToNumber reads the fraction after 点.
        Assert.Equal("壹佰元伍角", ReportBase.ChineseConvert.FormatToCurrency(100.5M, "元", ReportBase.AcReportLangType.CHS));
        Assert.Equal("壹拾贰点伍", ReportBase.ChineseConvert.FormatToNumber("12.5", ReportBase.AcReportLangType.CHS));
        // The Vietnamese text keeps a trailing space.
        Assert.Equal("Một ngàn đồng chẵn ", ReportBase.VietnameseConvert.getVndmoney("1000"));
    }
}
