/*
 * Pins exact results of the MRP, report, tax-device HTTP, invoice-line and leaver-filter helpers
 * for fixed inputs. Most cases call static helpers directly. The invoice and filter cases run
 * private handlers by reflection, and the filter case sets the shared date pattern before it
 * builds any control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.UC;
using Xunit;

public class MrpRulesTests
{
    [Fact]
    public void UnitTimeConvertsHoursToMinutes()
    {
        // Only the factors are fixed here: from code "1" to "2", 2 is multiplied into 120, and
        // from code "3" to "1", 7200 is divided by 3600 into 2.
        Assert.Equal(120m, MrpComm.Unit_Time(2m, "1", "2"));
        Assert.Equal(2m, MrpComm.Unit_Time(7200m, "3", "1"));
    }

    [Fact]
    public void FloatCutRoundsUpOrDownByKind()
    {
        // The third argument picks the direction: with 2, 1.234 goes up to 1.24, and with 3, 1.239
        // is cut down to 1.23, so neither is half-up rounding.
        Assert.Equal(1.24m, MrpComm.FLOAT_CUT(1.234m, 2, 2));
        Assert.Equal(1.23m, MrpComm.FLOAT_CUT(1.239m, 2, 3));
    }

    [Fact]
    public void OrderQuantityRoundsUpToWholePacks()
    {
        // 10 needs 3.33 packs of 3, which is raised to 4 packs, giving 12; a pack size of 0
        // returns 10 unchanged instead of dividing by zero.
        Assert.Equal(12m, MrpComm.OrderQty(10m, 3m));
        Assert.Equal(10m, MrpComm.OrderQty(10m, 0m));
    }

    [Fact]
    public void ProductCannotSubstituteItself()
    {
        // A semicolon list that repeats one entry is refused even though P1 itself is not in it.
        Assert.False(MrpCtl.ChkPrdRenrafen("P1", "P1"));
        Assert.False(MrpCtl.ChkPrdRenrafen("P2;P2", "P1"));
    }

    [Fact]
    public void SubstituteRatioWithZeroDenominatorIsRefused()
    {
        Assert.True(MrpCtl.CheckY("1,2"));
        Assert.False(MrpCtl.CheckY("1,0"));
    }

    [Fact]
    public void OneSubstituteRatioServesEverySubstitute()
    {
        // The single pair 1,2 becomes 1 ÷ 2 = 0.5 and is given to each name in the semicolon list.
        Dictionary<string, decimal> rto = MrpComm.DecodePrdRenrafen("P2;P3", "1,2");
        Assert.Equal(0.5m, rto["P2"]);
        Assert.Equal(0.5m, rto["P3"]);
    }

    [Fact]
    public void TaskIdRangeWithOnlyAStartFiltersFromIt()
    {
        // An empty end drops the upper bound, and the clause is led by " AND " so it can be
        // appended to a WHERE clause.
        Assert.Equal(" AND MF_MO.TASK_ID >= '5'", MrpComm.FormatBToECondition("MF_MO.TASK_ID", "5", ""));
    }

    [Fact]
    public void ClosingTermSixCarriesTwelveMonthsFromDecemberIntoNextYear()
    {
        // From 5 Dec 2024, moving 12 months (PreDD2) lands in December 2025 on day 20, the PreDD3
        // value, and the result is written back through ref.
        Cls_Mth_Rec rec = new Cls_Mth_Rec { MyDate1 = new DateTime(2024, 12, 5), PreDD1 = 15, PreDD2 = 12, PreDD3 = 20 };
        Assert.True(MrpComm.Get_Mth_DD6(ref rec));
        Assert.Equal(new DateTime(2025, 12, 20), rec.MyDate1);
    }

    [Fact]
    public void WeeklyClosingTermCarriesIntoNextYearByItsIsoWeeks()
    {
        // 18 Dec 2024 lies in ISO week 51 of a 52-week year, so 3 weeks on is week 2 of 2025,
        // which starts Mon 6 Jan; its day 5, counting Monday as 1, is Fri 10 Jan.
        Cls_Mth_Rec rec = new Cls_Mth_Rec { MyDate1 = new DateTime(2024, 12, 18), PreDD1 = 7, PreDD2 = 3, PreDD3 = 5 };
        Assert.True(MrpComm.Get_Mth_DD7(ref rec));
        Assert.Equal(new DateTime(2025, 1, 10), rec.MyDate1);
    }

    [Fact]
    public void WeeklyClosingTermRunsWeeksFromMondayToSunday()
    {
        Cls_Mth_Rec rec = new Cls_Mth_Rec { MyDate1 = new DateTime(2021, 1, 1), PreDD1 = 7, PreDD2 = 1, PreDD3 = 5 };
        Assert.True(MrpComm.Get_Mth_DD7(ref rec));
        Assert.Equal(new DateTime(2021, 1, 8), rec.MyDate1);
        // Sunday 7 Jan 2024 still belongs to week 1, which began Mon 1 Jan, so one week on gives
        // Fri 12 Jan and not a date in the week after.
        rec.MyDate1 = new DateTime(2024, 1, 7);
        Assert.True(MrpComm.Get_Mth_DD7(ref rec));
        Assert.Equal(new DateTime(2024, 1, 12), rec.MyDate1);
    }

    [Fact]
    public void EmptyDateReadsAsZeroDate()
    {
        Assert.Equal(new DateTime(1899, 12, 31), MrpConvert.AsDatetime(DBNull.Value));
    }
}

public class ReportRulesTests
{
    [Fact]
    public void FiscalYearStartingInAprilReachesBackAYear()
    {
        DateTime begin;
        // 15 Feb 2024 falls before the "0401" start, so the fiscal year holding it began on 1 Apr
        // 2023.
        DateTime end = RPTHelper.GetFinancialDate("0401", new DateTime(2024, 2, 15), out begin);
        Assert.Equal(new DateTime(2023, 4, 1), begin);
        Assert.Equal(new DateTime(2023, 11, 15), end);
    }

    [Fact]
    public void RepeatedKeyRowsAreDeletedForTheOverlayPrint()
    {
        System.Data.DataSet ds = new System.Data.DataSet();
        System.Data.DataTable t = ds.Tables.Add("TF_PSS");
        t.Columns.Add("PS_NO");
        t.Columns.Add("PRD_NO");
        t.Rows.Add("PS1", "P1");
        t.Rows.Add("PS1", "P2");
        t.Rows.Add("PS2", "P3");
        // Rows are matched on PS_NO: one of the two PS1 rows is deleted, and PS2 keeps its own
        // row.
        RPTHelper.DeleteRowData(ds, "TF_PSS", new[] { "PS_NO" });
        Assert.Equal(2, t.Rows.Count);
        Assert.Equal("PS2", t.Rows[1]["PS_NO"]);
    }

    [Fact]
    public void TrimEndRemovesEveryTrailingCopy()
    {
        Assert.Equal("a", "a..".TrimEnd("."));
    }
}

public class TaxDeviceHttpTests
{
    [Fact]
    public void EmptyDeviceUrlIsRefusedWithoutACall()
    {
        string reply = HttpWebRequestHelper.Post(" ", new Dictionary<string, string>(), Encoding.UTF8, 30);
        Assert.Equal("出错信息：URL不能为空", reply);
    }
}

public class TaxInvoiceLineTests
{
    [Fact]
    public void FractionalQuantityRecalculatesTheLineAndAmountIsSplitRounded()
    {
        PriratecDataSet ds = new PriratecDataSet();
        DataTable dt = ds.Tables.Add("TF_PSS");
        foreach (string c in new[] { "QTY", "UP", "AMT", "AMTN_NET", "TAX", "TAX_RTO" })
            dt.Columns.Add(c, typeof(decimal));
        dt.Rows.Add(1m, 10m, 10m, 8.85m, 1.15m, 13m);
        using (MonInteTicket1 form = new MonInteTicket1 { BilTaxID = 1 })
        {
            CDataGrid grid = (CDataGrid)typeof(MonInteTicket1).GetField("cDataGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            grid.DataSource = ds;
            grid.DataMember = "TF_PSS";
            // Runs the named private handler as if the cell were being left, with column event
            // args built from the text before and after editing.
            Action<string, string, string> exit = (handler, enter, value) => typeof(MonInteTicket1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { grid, new CColumnEventArgs(null, "", 0, enter, value, value, enter, value) });

            // 0.5 × 10 = 5; the net is 5 ÷ 1.13 = 4.4247, rounded to 4.42, and a tax of 0.58 keeps
            // the sum at exactly 5.
            exit("QTY_ExitCell", "1", "0.5");
            Assert.Equal(5m, dt.Rows[0]["AMT"]);
            Assert.Equal(4.42m, dt.Rows[0]["AMTN_NET"]);
            Assert.Equal(0.58m, dt.Rows[0]["TAX"]);

            // 100 ÷ 1.13 = 88.495, rounded to 88.50 net, which leaves 11.50 tax.
            exit("AMT_ExitCell", "5", "100");
            Assert.Equal(88.50m, dt.Rows[0]["AMTN_NET"]);
            Assert.Equal(11.50m, dt.Rows[0]["TAX"]);
        }
    }
}

public class LeaverFilterTests
{
    [Fact]
    public void LeaveDateFilterKeepsTheBoxFilterOnEachEntry()
    {
        Priratec.Common.CommonVar.SystemInfo info = Priratec.Global.CompHelper.Information.SystemInfo;
        info.DATEPATTERN = "yyyy-MM-dd";
        Priratec.Global.CompHelper.Information.SystemInfo = info;
        CDateTimePicker date = new CDateTimePicker();
        date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        date.CustomFormat = "yyyy-MM-dd";
        date.Value = new DateTime(2024, 1, 10);
        date.CreateControl();
        CTextBox4Button box = new CTextBox4Button();
        box.RowFilter = "DEP='1'";
        CommonHelper.SetSalm_DUT_OT_D(box, date);
        System.Reflection.MethodInfo enter = typeof(CommonHelper).GetMethod("TextSalm_Enter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        // A second entry still yields a single date clause, so each entry rebuilds the filter from
        // the box's own DEP filter instead of appending again.
        enter.Invoke(null, new object[] { box, EventArgs.Empty });
        enter.Invoke(null, new object[] { box, EventArgs.Empty });
        Assert.Equal("DEP='1' AND (DUT_OT_D IS NULL OR DUT_OT_D > '2024-01-10')", box.RowFilter);

        System.Data.DataTable salm = new System.Data.DataTable();
        salm.Columns.Add("DEP");
        salm.Columns.Add("DUT_OT_D", typeof(DateTime));
        salm.Rows.Add("1", DBNull.Value);
        salm.Rows.Add("2", new DateTime(2024, 6, 1));
        // Row "2" passes the date clause but fails DEP='1', so only the row with a null leave date
        // is left.
        Assert.Single(salm.Select(box.RowFilter));
    }
}
