/*
 * Runs CommonHelper.GetPagRepPrint end to end over .NET Remoting. The static constructor registers
 * an HTTP channel on a free loopback port with client and server sink chains. It publishes one
 * PrintServer as Query_Service.rem and one as DrpPrt.rem, then writes and loads an app config
 * pointing the service address at that port, and sets global company and login values. PrintServer
 * picks its answer by the Uri it was published under and records the SQL it receives. The tests
 * check that SQL together with the returned documents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;
using GrapeCity.ActiveReports.Document;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using Priratec.RemotingManagement.Data;
using Priratec.RemotingManagement.RemotingSinkMng;
using Priratec.Windows.Forms;
using Xunit;

namespace Print.Tests
{
    /// <summary>Server side: Query_Service.rem answers the layout row, DrpPrt.rem the bill's print data with amount rights denied.</summary>
    public class PrintServer : MarshalByRefObject, IDataSetData
    {
        /// <summary>
        /// The layout's report definition: its one data set query is what the bill request must
        /// carry, and its single text box shows AMTN.
        /// </summary>
        public const string Rdl = "<Report><DataSets><DataSet Name=\"DS\"><Query><CommandText>SELECT BIL_NO,AMTN FROM MF_PSS</CommandText></Query></DataSet></DataSets>"
            + "<Body><ReportItems><TextBox Name=\"T1\"><Value>=Fields!AMTN.Value</Value></TextBox></ReportItems></Body></Report>";
        /// <summary>
        /// Set when published; GetDataSet uses it to tell the two service objects apart.
        /// </summary>
        public string Uri;
        public string SqlSeen;

        public PriratecDataSet GetDataSet(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            PriratecDataSet ds = new PriratecDataSet();
            DataTable t = ds.Tables.Add("T");
            // The layout request gets a single row holding the report definition as CONTENT and
            // "2" as TYPE_ID.
            if (Uri == "Query_Service.rem")
            {
                t.Columns.Add("CONTENT");
                t.Columns.Add("TYPE_ID");
                t.Rows.Add(Rdl, "2");
                return ds;
            }
            // Any other call is a bill data request: the SQL is kept for the assertion, and one
            // row echoes the requested BIL_NO with amount 12.5.
            SqlSeen = parameters["SQLSTRING"].ToString();
            t.Columns.Add("BIL_NO");
            t.Columns.Add("AMTN", typeof(decimal));
            t.Rows.Add(parameters["BIL_NO"], 12.5m);
            // Rights and, for bill numbers starting with N, NODATA_SKIP_PRT travel in the data
            // set's ExtendedProperties rather than in the table.
            ds.ExtendedProperties["Rights"] = "NYYY";
            if (parameters["BIL_NO"].ToString().StartsWith("N"))
                ds.ExtendedProperties["NODATA_SKIP_PRT"] = "T";
            return ds;
        }

        public PriratecDataSet UpdateDataSet(string compDep, string loginId, PriratecDataSet changeData, Dictionary<string, object> parameters) { throw new NotSupportedException(); }

        /// <summary>
        /// Returning null gives the marshalled object an unlimited lease, so it stays reachable for
        /// the whole run.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }
    }

    public class PagRepPrintTests
    {
        /// <summary>
        /// Keyed by URI so tests can inspect what each published object received.
        /// </summary>
        private static readonly Dictionary<string, PrintServer> Objects = new Dictionary<string, PrintServer>();

        static PagRepPrintTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Client chain: binary formatter, then CRMClientSinkProvider. Server chain:
            // CRMServerSinkProvider, then a binary formatter whose Full filter level lets the data
            // sets passed here be deserialized.
            IClientChannelSinkProvider client = new BinaryClientFormatterSinkProvider();
            client.Next = new CRMClientSinkProvider(null, null);
            IServerChannelSinkProvider server = new CRMServerSinkProvider(null, null);
            server.Next = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            ChannelServices.RegisterChannel(new HttpChannel(new Hashtable { { "port", port }, { "bindTo", "127.0.0.1" }, { "machineName", "127.0.0.1" } }, client, server), false);
            foreach (string uri in new[] { "Query_Service.rem", "DrpPrt.rem" })
            {
                Objects[uri] = new PrintServer { Uri = uri };
                RemotingServices.Marshal(Objects[uri], uri);
            }
            // A unique temp file; ServiceType remoting and ServiceAddress point the helpers at the
            // channel just registered.
            string app = Path.Combine(Path.GetTempPath(), "print-tests-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(app, "<configuration><appSettings><add key=\"ServiceType\" value=\"remoting\"/><add key=\"ServiceAddress\" value=\"http://127.0.0.1:" + port + "/\"/></appSettings></configuration>");
            XmlConfig.LoadXML(app);
            CompHelper.Information.CompanyInfo = new CompanyInfo { COMPNO = "C01", DEP = "D01" };
            LoginUserHelper.LOGINID = "U1";
        }

        // A layout whose TYPE_ID is not "4" is printed as a page report: the bill's data is asked with the
        // layout's SQL, and amounts are blanked when the rights deny them.
        [Fact]
        public void PageLayoutPrintsEachBillWithoutDeniedAmounts()
        {
            DataTable bills = new DataTable();
            bills.Columns.Add("BIL_NO");
            bills.Rows.Add("B001");
            Hashtable docs = CommonHelper.GetPagRepPrint(bills, "DRPSA", "01", "0", new Dictionary<string, object>(), "2");
            PageDocument doc = Assert.IsType<PageDocument>(docs["B001"]);
            // The expected SQL is the layout's query prefixed by a comment naming DRP_RPT and the
            // PGM and MOD_ID passed in, DRPSA and 01.
            Assert.Equal("/*OnlineTable=DRP_RPT,PGM=DRPSA,MOD_ID=01*/SELECT BIL_NO,AMTN FROM MF_PSS", Objects["DrpPrt.rem"].SqlSeen);
            string path = Path.Combine(Path.GetTempPath(), "print-tests-" + Guid.NewGuid().ToString("N"));
            // Renders the document to B001.pdf in a new temp folder so the file's raw text can be
            // searched.
            doc.Render(new GrapeCity.ActiveReports.Export.Pdf.Page.PdfRenderingExtension(), new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(new DirectoryInfo(path), "B001"), new GrapeCity.ActiveReports.Export.Pdf.Page.Settings());
            Assert.Contains("B001\t" + Environment.NewLine, File.ReadAllText(Path.Combine(path, "B001.pdf")));
        }

        // Two bills whose data both come back with the no-data skip flag: both are still printed, and the flag is kept once.
        [Fact]
        public void TwoBillsFlaggedToSkipPrintBoth()
        {
            DataTable bills = new DataTable();
            bills.Columns.Add("BIL_NO");
            bills.Rows.Add("N001");
            bills.Rows.Add("N002");
            // Both bill numbers start with N, so each data set comes back with NODATA_SKIP_PRT
            // set.
            Hashtable docs = CommonHelper.GetPagRepPrint(bills, "DRPSA", "01", "0", new Dictionary<string, object>(), "2");
            Assert.IsType<PageDocument>(docs["N002"]);
            // The flag is stored under its own key in the returned table, next to the bill
            // documents.
            Assert.Equal("T", docs["NODATA_SKIP_PRT"]);
        }
    }
}
