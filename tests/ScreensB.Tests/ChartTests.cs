/*
 * Checks that chart settings survive a round trip through the schema string that
 * FcCharts.SaveChart writes and LoadChart reads, and that GetXml turns a DataTable into chart XML.
 * Single-series charts group rows by the X column and sum the Y column. Multi-series charts take
 * categories from one column and give one dataset per value of the series column, with an empty
 * set where a series has no value in a category. GetXml lists columns named in the settings but
 * missing from the table in LostColumns, and returns text starting with ERR: when a value is not
 * numeric.
 */
using System.Data;
using FlashChart;
using Xunit;

namespace ScreensB.Tests
{
    // Job 17: a chart designed in the wizard is stored as DATA_SCHEMA and drawn from the report's table.
    public class ChartTests
    {
        /// <summary>
        /// Customer C1 appears twice (10 and 2.5) and C2 once (5), so grouping has something to
        /// sum.
        /// </summary>
        private static DataTable Sales()
        {
            DataTable t = new DataTable("TABLE");
            t.Columns.Add("CUS_NO");
            t.Columns.Add("AMT", typeof(decimal));
            t.Rows.Add("C1", 10m);
            t.Rows.Add("C2", 5m);
            t.Rows.Add("C1", 2.5m);
            return t;
        }

        [Fact]
        public void StoredChartDrawsOneSetPerCustomerWithSummedAmounts()
        {
            // An empty schema gives a new chart of the Column2D type with default settings.
            FcSingleSeries designed = (FcSingleSeries)FcCharts.LoadChart("", FcCharts.GetType("Column2D"));
            designed.Caption = "T1";
            designed.DataMemberX = "CUS_NO";
            designed.DataMemberY = "AMT";
            string schema = FcCharts.SaveChart(FcCharts.GetType("Column2D"), designed);

            // The chart is rebuilt only from the saved schema, so the caption and the columns must
            // have survived serialization.
            FcGraph chart = (FcGraph)FcCharts.LoadChart(schema, FcCharts.GetType("Column2D"));
            chart.DataSource = Sales();
            string xml = chart.GetXml();

            Assert.Contains("caption=\"T1\"", xml);
            // C1's two rows, 10 and 2.5, sum to 12.5.
            Assert.Contains("<set name=\"C1\" value=\"12.5\" />", xml);
            Assert.Contains("<set name=\"C2\" value=\"5\" />", xml);
            Assert.Empty(chart.LostColumns);
        }

        [Fact]
        public void MissingColumnIsReportedAndTextValueGivesError()
        {
            FcSingleSeries chart = new FcSingleSeries { DataMemberX = "CUS_NO", DataMemberY = "QTY" };
            chart.DataSource = Sales();
            // The call is made for its side effect: QTY is absent from Sales, so it is recorded in
            // LostColumns.
            chart.GetXml();
            Assert.Equal(new[] { "QTY" }, chart.LostColumns.ToArray());

            DataTable t = new DataTable();
            t.Columns.Add("CUS_NO");
            t.Columns.Add("QTY");
            t.Rows.Add("C1", "abc");
            // Now QTY exists but holds "abc", so the failure is a conversion error rather than a
            // lost column.
            chart.DataSource = t;
            Assert.StartsWith("ERR:", chart.GetXml());
        }

        [Fact]
        public void MultiSeriesChartGivesOneDatasetPerSeriesValue()
        {
            DataTable t = Sales();
            t.Columns.Add("MM");
            // C1 gets 10 in category 01 and 2.5 in 02. C2 gets only 5 in 01, so its 02 set is
            // expected to be empty.
            t.Rows[0]["MM"] = "01"; t.Rows[1]["MM"] = "01"; t.Rows[2]["MM"] = "02";
            FcMultiSeries chart = (FcMultiSeries)FcCharts.LoadChart("", FcCharts.GetType("MSLine"));
            chart.DataCategory.Add("MM");
            chart.DataSeries = "CUS_NO";
            chart.DataSeriesValue = "AMT";
            chart.DataSource = t;
            string xml = chart.GetXml();
            Assert.Contains("<category name=\"01\" /><category name=\"02\" />", xml);
            Assert.Contains("<dataset seriesName=\"C1\"><set value=\"10\" /><set value=\"2.5\" /></dataset>", xml);
            Assert.Contains("<dataset seriesName=\"C2\"><set value=\"5\" /><set /></dataset>", xml);
        }
    }
}
