using System;
using System.Collections.Generic;
using System.Text;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.UC;
using Xunit;

public class MrpRulesTests
{
    [Fact]
    public void UnitTimeConvertsHoursToMinutes()
    {
        Assert.Equal(120m, MrpComm.Unit_Time(2m, "1", "2"));
        Assert.Equal(2m, MrpComm.Unit_Time(7200m, "3", "1"));
    }

    [Fact]
    public void FloatCutRoundsUpOrDownByKind()
    {
        Assert.Equal(1.24m, MrpComm.FLOAT_CUT(1.234m, 2, 2));
        Assert.Equal(1.23m, MrpComm.FLOAT_CUT(1.239m, 2, 3));
    }

    [Fact]
    public void OrderQuantityRoundsUpToWholePacks()
    {
        Assert.Equal(12m, MrpComm.OrderQty(10m, 3m));
        Assert.Equal(10m, MrpComm.OrderQty(10m, 0m));
    }

    [Fact]
    public void ProductCannotSubstituteItself()
    {
        Assert.False(MrpCtl.ChkPrdRenrafen("P1", "P1"));
        Assert.False(MrpCtl.ChkPrdRenrafen("P2;P2", "P1"));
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
        DateTime end = RPTHelper.GetFinancialDate("0401", new DateTime(2024, 2, 15), out begin);
        Assert.Equal(new DateTime(2023, 4, 1), begin);
        Assert.Equal(new DateTime(2023, 11, 15), end);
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
