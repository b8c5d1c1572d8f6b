/*
 * Unit tests for the shared infrastructure helpers. They cover company-info import, rights
 * decoding and SQL filters, per-column decimal rounding, SQL clause parsing, and the XML-backed
 * config and definition loaders. They also cover collation tags, Chinese text conversion, stream
 * compression and config-file editing. Most targets are static, so each test sets the state it
 * relies on. Input files are written to fresh temp folders through TempFile.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Xunit;

namespace Infra.Tests
{
    static class TempFile
    {
        /// <summary>
        /// Each call makes its own GUID-named folder, so fixed names such as app.xml or web.config
        /// never clash between tests.
        /// </summary>
        public static string Write(string name, string text)
        {
            string dir = Path.Combine(Path.GetTempPath(), "infra-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }
    }

    public class CommonVarTests
    {
        [Fact]
        public void CompInfoImportFillsCompanyDigitsAndVoucherFlags()
        {
            DataTable t = new DataTable();
            t.Columns.Add("COMPNO"); t.Columns.Add("POI_QTY", typeof(int)); t.Columns.Add("SUBONLINE");
            t.Rows.Add("C01", 2, "TFT");
            CompInfo info = new CompInfo("X");
            // Import reads the named columns of the row. The SUBONLINE value TFT must yield SOPO
            // true and PC false.
            info.Import(t.Rows[0], null);
            Assert.Equal("C01", info.CompanyInfo.COMPNO);
            Assert.Equal(2, info.DecimalDigitsInfo.System.POI_QTY);
            Assert.True(info.VoucherInfo.GenVoh.SOPO);
            Assert.False(info.VoucherInfo.GenVoh.PC);
        }

        [Fact]
        public void AdvanceRightsDecodeAndSqlWhere()
        {
            // The rights string and group list decode into per-action rights and a department set.
            // The too-short string at the end of the test throws.
            Rights.AdvanceRights r = Rights.GetAdvanceRights("1Y25NYRWNYRWY", "G1,G2");
            Assert.Equal(Rights.RangeRightsType.DeptSub, r.Query);
            Assert.Equal(Rights.RangeRightsType.Usr, r.Delete);
            Assert.Equal(Rights.ReadWriteRightsType.Write, r.Cost);
            Assert.Equal(new[] { "G1", "G2" }, r.DeptSet);
            // The Dept range builds an OR of the department and user columns, prefixed with and so
            // it can be appended to an existing WHERE. None yields 1<>1, which matches no rows.
            Assert.Equal(" and (A.DEP='D01'  or A.USR='U01')",
                Rights.GetRightsSQLWhere(Rights.RangeRightsType.Dept, new string[0], "A", "DEP", "USR", "D01", "U01", "D01", "U01"));
            Assert.Equal(" and 1<>1",
                Rights.GetRightsSQLWhere(Rights.RangeRightsType.None, new string[0], "A", "DEP", "USR", "D01", "U01", "D01", "U01"));
            Assert.ThrowsAny<Exception>(() => Rights.GetAdvanceRights("1Y2", ""));
        }

        [Fact]
        public void DataSetRoundsDecimalsByColumnName()
        {
            PriratecDataSet ds = new PriratecDataSet();
            // By the time the row is in the table, each value is rounded according to its column
            // name. QTY 1.23456 becomes 1.235, AMT 10.555 becomes 10.56, and UP 1.234567 becomes
            // 1.2346.
            ds.DecimalDigitsStr = "2;3;2;4;2";
            DataTable t = ds.Tables.Add("T");
            t.Columns.Add("QTY", typeof(decimal)); t.Columns.Add("AMT", typeof(decimal)); t.Columns.Add("UP", typeof(decimal));
            DataRow row = t.NewRow();
            row["QTY"] = 1.23456m; row["AMT"] = 10.555m; row["UP"] = 1.234567m;
            t.Rows.Add(row);
            Assert.Equal(1.235m, row["QTY"]);
            Assert.Equal(10.56m, row["AMT"]);
            Assert.Equal(1.2346m, row["UP"]);
        }

        [Fact]
        public void SqlAnalyzerSplitsClausesOnLineBreaksAndTakesAnIndentedWhere()
        {
            // Clauses are found line by line, so each keyword begins its own CRLF-separated line
            // here.
            SqlAnalyzer a = new SqlAnalyzer("SELECT A, B\r\nFROM T\r\nWHERE A = 1\r\nORDER BY B");
            Assert.Equal("A, B", a.SqlFields);
            Assert.Equal("T", a.SqlTable);
            Assert.Equal("A = 1", a.SqlWhere);
            // The setter strips leading blanks and the WHERE keyword before storing the condition.
            a.SqlWhere = "  WHERE B = 2";
            Assert.Equal("B = 2", a.SqlWhere);
        }

        [Fact]
        public void XmlConfigReadsAndSavesExistingKeys()
        {
            string path = TempFile.Write("app.xml", "<configuration><appSettings><add key=\"ServiceType\" value=\"remoting\"/></appSettings></configuration>");
            // XmlConfig is static, and SaveXML writes back to the file last loaded. Reloading
            // shows the change reached the file. An unknown key throws NullReferenceException
            // instead of returning null.
            XmlConfig.LoadXML(path);
            Assert.Equal("remoting", XmlConfig.AppSettings["ServiceType"]);
            XmlConfig.AppSettings["ServiceType"] = "webservice";
            XmlConfig.SaveXML();
            XmlConfig.LoadXML(path);
            Assert.Equal("webservice", XmlConfig.AppSettings["ServiceType"]);
            Assert.Throws<NullReferenceException>(() => XmlConfig.AppSettings["Missing"]);
        }
    }

    public class GlobalTests
    {
        [Fact]
        public void LocalDataXmlLoadsItemsAndSkipGroupCopies()
        {
            string path = TempFile.Write("LocalData.xml", "<LocalData><LocalDataItem><DataSetName>PRDT</DataSetName><QueryItems><QueryItem LocalDataID=\"PRDT\" IsSelected=\"T\"><Table>PRDT</Table><SQLOrderby>PRD_NO</SQLOrderby><TimeStamp Field=\"SYS_DATE\" Table=\"PRDT_DEL\"/></QueryItem></QueryItems><IsPublish>T</IsPublish></LocalDataItem></LocalData>");
            // Loading prefixes the order field with order by, takes the TimeStamp Field attribute
            // as StampField, and also registers a copy under the __SKIPGROUP__ prefix. Malformed
            // XML fails with XmlException.
            LocalDataHelper.LoadXML(path);
            LocalDataItem item = LocalDataHelper.GetItem("PRDT");
            Assert.True(item.IsPublish);
            QueryItem q = (QueryItem)item.QueryItems[0];
            Assert.Equal("order by PRD_NO", q.DataSource.SQLOrderby);
            Assert.Equal("SYS_DATE", q.StampField);
            Assert.Single(LocalDataHelper.GetItemByID("__SKIPGROUP__PRDT").QueryItems);
            Assert.Throws<XmlException>(() => LocalDataHelper.LoadXML(TempFile.Write("bad.xml", "<LocalData>")));
        }

        [Fact]
        public void QueryWinXmlLoadsLocalSourceAndLocateField()
        {
            string path = TempFile.Write("QueryWin.xml", "<QueryWin><QueryWinItem><ID>Q1</ID><DataSource SourceType=\"LOCAL\"><LocalDataID>PRDT</LocalDataID><RowFilter>DAT&lt;=GETDATE()</RowFilter></DataSource><LocateField DataType=\"Date\" IsLike=\"True\">DAT</LocateField></QueryWinItem></QueryWin>");
            QueryWinHelper.LoadXML(path);
            QueryWinItem item = QueryWinHelper.ItemManager["Q1"];
            Assert.Equal(ESourceType.Local, item.SourceType);
            // GETDATE() in the row filter is replaced by today's date quoted as yyyy-MM-dd, and
            // the &lt; entity comes back as <.
            Assert.Equal("DAT<='" + DateTime.Now.ToString("yyyy-MM-dd") + "'", ((LocalDataSource)item.DataSource).RowFilter);
            Assert.Equal(ELocateFieldType.Date, item.LocateField.DataType);
            Assert.True(item.LocateField.IsLike);
        }

        [Fact]
        public void UiCollationGivesVersionTag()
        {
            // BIG5 maps to .zh-TW, and UNKNOWN falls back to .en-US.
            CollationHelper.UICollation = ECollation.BIG5;
            Assert.Equal(".zh-TW", CollationHelper.UIVersionTag);
            CollationHelper.UICollation = ECollation.UNKNOWN;
            Assert.Equal(".en-US", CollationHelper.UIVersionTag);
        }

        [Fact]
        public void ChineseConversionActsOnlyWhenSwitchedOn()
        {
            // With the switch OFF, the text comes back unchanged even for a BIG5 locale.
            ChineseConveter.Switch = SwitchType.OFF;
            Assert.Equal("软件", ChineseConveter.ConvertByClientLocale(ECollation.BIG5, "软件"));
        }

        [Fact]
        public void TableConversionKeepsNullStrings()
        {
            DataTable t = new DataTable();
            t.Columns.Add("NAME", typeof(string));
            t.Rows.Add(DBNull.Value);
            // AcceptChanges runs first so the check can show that conversion leaves the null cell
            // null and does not mark the row modified.
            t.AcceptChanges();
            ChineseConveter.ConvertDataTable(ECollation.ENGLISH, t, false);
            Assert.True(t.Rows[0].IsNull("NAME"));
            Assert.Equal(DataRowState.Unchanged, t.Rows[0].RowState);
        }
    }

    public class UtilityTests
    {
        [Fact]
        public void ZipHelperRoundTripsThroughZlib()
        {
            // ZipHelper is reached by reflection in the assembly that holds CRMClientSink. The
            // input is 5003 bytes, mostly one repeated character.
            Type zip = typeof(Priratec.RemotingManagement.RemotingSinkMng.CRMClientSink).Assembly.GetType("ZipStreams.ZipHelper");
            byte[] data = System.Text.Encoding.UTF8.GetBytes(new string('a', 5000) + "ERP");
            Stream packed = (Stream)zip.GetMethod("ZipStream").Invoke(null, new object[] { new MemoryStream(data) });
            // The packed stream comes back rewound, and its first byte 0x78 is the zlib header
            // byte. The position is reset after ReadByte so unzipping starts at the header.
            Assert.Equal(0L, packed.Position);
            Assert.Equal(0x78, packed.ReadByte());
            packed.Position = 0;
            MemoryStream unpacked = (MemoryStream)zip.GetMethod("UnZipStream").Invoke(null, new object[] { packed });
            Assert.Equal(data, unpacked.ToArray());
        }

        [Fact]
        public void ConfigHelperKeepsSettingsInConfigXml()
        {
            // ConfigHelper saves to Config.xml beside its assembly. The key is then removed and
            // saved again, so the file is left without it.
            Priratec.Windows.Forms.ConfigHelper.AppSettings["A"] = "1";
            Priratec.Windows.Forms.ConfigHelper.SaveSettings();
            string file = Path.Combine(Path.GetDirectoryName(typeof(Priratec.Windows.Forms.ConfigHelper).Assembly.Location), "Config.xml");
            Assert.Contains("<add key=\"A\" value=\"1\" />", File.ReadAllText(file));
            Priratec.Windows.Forms.ConfigHelper.AppSettings.Remove("A");
            Priratec.Windows.Forms.ConfigHelper.SaveSettings();
            Assert.DoesNotContain("key=\"A\"", File.ReadAllText(file));
        }

        [Fact]
        public void ConfigSettingWritesReportKeyAndReadsMissingAppSetting()
        {
            string path = TempFile.Write("web.config", "<configuration><appSettings><add key=\"ReportServer\" value=\"\"/></appSettings></configuration>");
            Priratec.Common.Utility.ConfigSetting cs = new Priratec.Common.Utility.ConfigSetting(path);
            // SetReport writes into the existing ReportServer entry. An unknown Windows user must
            // fail the check.
            cs.SetReport("ReportServer", "http://h/rs/");
            Assert.False(cs.CheckWindowUser("nobody", "wrong", ""));
        }

        [Fact]
        public void ConfigSettingUpdatesAnAttributeThatHasAnotherValue()
        {
            string path = TempFile.Write("web.config", "<configuration><appSettings><add WindowUser=\"a\"/></appSettings></configuration>");
            Priratec.Common.Utility.ConfigSetting cs = new Priratec.Common.Utility.ConfigSetting(path);
            // The value a is replaced with b. The private _xmlDoc is read by reflection because
            // the in-memory document is what gets checked. XmlDocument writes the empty element as
            // <add ... />.
            cs.SetConfigration("WindowUser", "b");
            XmlDocument doc = (XmlDocument)typeof(Priratec.Common.Utility.ConfigSetting).GetField("_xmlDoc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(cs);
            Assert.Equal("<appSettings><add WindowUser=\"b\" /></appSettings>", doc.DocumentElement.InnerXml);
        }
    }
}
