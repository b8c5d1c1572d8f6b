/*
 * Runs real .NET Remoting calls over a loopback HTTP channel to check that the data-manager
 * helpers reach the right server object, passing the company/department and login set in the
 * fixture. The fixture picks a free port and builds a channel. Its client chain is the binary
 * formatter, then CRMClientSinkProvider's sink, then WireSniffer. Its server chain is
 * CRMServerSinkProvider's sink, then the binary formatter. It marshals one ServerObject per URI
 * and writes a config file that points ServiceAddress and ReportAddress at that port. Each
 * ServerObject records its caller's leading arguments in Seen, and WireSniffer keeps the first
 * byte of the last request and response so tests can check what crossed the wire.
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
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Formatters;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Interface;
using Priratec.RemotingManagement.Data;
using Priratec.RemotingManagement.RemotingSinkMng;
using Xunit;

namespace Remoting.Tests
{
    /// <summary>The server side: answers from what the client sent and notes the two leading arguments.</summary>
    public class ServerObject : MarshalByRefObject, IDataSetData, IStringData, IBooleanData, IReportData
    {
        /// <summary>
        /// Holds the last caller's compDep and loginId joined by "|", plus the SQL text for Load.
        /// Each call overwrites it, so a test reads it right after its own call.
        /// </summary>
        public string Seen;

        public PriratecDataSet GetDataSet(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            Seen = compDep + "|" + loginId;
            PriratecDataSet ds = new PriratecDataSet();
            DataTable t = ds.Tables.Add("T");
            t.Columns.Add("SQL");
            // Echoes the SQLSTRING parameter back in a one-row table, so the client can check that
            // the parameters arrived intact.
            t.Rows.Add(parameters["SQLSTRING"]);
            return ds;
        }

        public PriratecDataSet UpdateDataSet(string compDep, string loginId, PriratecDataSet changeData, Dictionary<string, object> parameters) { throw new NotSupportedException(); }

        public string GetString(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            Seen = compDep + "|" + loginId;
            return "S:" + parameters["K"];
        }

        public string UpdateString(string compDep, string loginId, string value, Dictionary<string, object> parameters) { throw new NotSupportedException(); }

        public bool GetBoolean(string compDep, string loginId, Dictionary<string, object> parameters)
        {
            Seen = compDep + "|" + loginId;
            // True only when N exceeds 1: N=2 gives true and N=1 gives false, matching the two
            // boolean asserts. N must arrive as a boxed int, or the cast throws.
            return (int)parameters["N"] > 1;
        }

        public bool UpdateBoolean(string compDep, string loginId, bool value, Dictionary<string, object> parameters) { throw new NotSupportedException(); }

        public PriratecDataSet Load(string compDep, string loginId, string sqlString, Dictionary<string, object> parameters)
        {
            Seen = compDep + "|" + loginId + "|" + sqlString;
            return new PriratecDataSet();
        }

        /// <summary>
        /// A null lease means the marshaled objects never expire during the test run.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }
    }

    /// <summary>Sits between 010's client sink and the HTTP transport and keeps the first byte each way.</summary>
    public class WireSniffer : BaseChannelSinkWithProperties, IClientChannelSinkProvider, IClientChannelSink
    {
        /// <summary>
        /// These are static because the channel creates its own sink instances. Each holds the
        /// first byte of the most recent call, and -1 before any call or for an empty stream.
        /// </summary>
        public static int RequestByte = -1, ResponseByte = -1;
        private IClientChannelSink next;

        public IClientChannelSinkProvider Next { get; set; }
        public IClientChannelSink NextChannelSink { get { return next; } }

        /// <summary>
        /// The channel fills Next with the provider after this one in the chain, and each sink made
        /// here wraps the sink that provider creates.
        /// </summary>
        public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
        {
            return new WireSniffer { next = Next.CreateSink(channel, url, remoteChannelData) };
        }

        /// <summary>
        /// Buffers the whole stream in memory, closes the original, records the first byte and
        /// rewinds the copy. Without the rewind, the next reader would start at the end and see
        /// nothing.
        /// </summary>
        private static Stream Copy(Stream s, out int first)
        {
            MemoryStream m = new MemoryStream();
            s.CopyTo(m);
            s.Close();
            first = m.Length > 0 ? m.GetBuffer()[0] : -1;
            m.Position = 0;
            return m;
        }

        public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
        {
            // The request is copied before it goes on and the response after it comes back, so
            // both bytes are as they stand between the CRM client sink and the transport.
            next.ProcessMessage(msg, requestHeaders, Copy(requestStream, out RequestByte), out responseHeaders, out responseStream);
            responseStream = Copy(responseStream, out ResponseByte);
        }

        /// <summary>
        /// Only synchronous calls are handled; an asynchronous call through this channel throws.
        /// </summary>
        public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream) { throw new NotSupportedException(); }
        public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream) { throw new NotSupportedException(); }
        /// <summary>
        /// Returning null leaves it to the formatter to create the request stream that later
        /// reaches ProcessMessage.
        /// </summary>
        public Stream GetRequestStream(IMessage msg, ITransportHeaders headers) { return null; }
    }

    public class RemotingFixture
    {
        public readonly Dictionary<string, ServerObject> Objects = new Dictionary<string, ServerObject>();

        public RemotingFixture()
        {
            // Binding port 0 lets the OS choose a free port, which is read back and released so
            // the HTTP channel can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            IClientChannelSinkProvider client = new BinaryClientFormatterSinkProvider();
            // Order matters: formatted messages pass through the CRM client sink before the
            // sniffer, so the sniffer sees what that sink hands to the transport.
            client.Next = new CRMClientSinkProvider(null, null) { Next = new WireSniffer() };
            IServerChannelSinkProvider server = new CRMServerSinkProvider(null, null);
            // Full type filtering lets the server formatter deserialize the dataset and dictionary
            // arguments without the Low level's limits.
            server.Next = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            Hashtable props = new Hashtable { { "port", port }, { "bindTo", "127.0.0.1" }, { "machineName", "127.0.0.1" } };
            // Registration is process-wide, and IClassFixture builds this fixture once for the
            // test class, so the channel is registered once.
            ChannelServices.RegisterChannel(new HttpChannel(props, client, server), false);
            // The report object lives under rpt/, matching the ReportAddress written below.
            foreach (string uri in new[] { "Query_Service.rem", "User.rem", "Mrpcond.rem", "rpt/Report.rem" })
            {
                Objects[uri] = new ServerObject();
                RemotingServices.Marshal(Objects[uri], uri);
            }

            string dir = Path.Combine(Path.GetTempPath(), "remoting-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string app = Path.Combine(dir, "app.xml");
            string address = "http://127.0.0.1:" + port + "/";
            // ServiceAddress is the channel root and ReportAddress its rpt/ path, so plain URIs
            // and the report URI resolve to different marshaled objects.
            File.WriteAllText(app, "<configuration><appSettings><add key=\"ServiceType\" value=\"remoting\"/><add key=\"ServiceAddress\" value=\"" + address
                + "\"/><add key=\"ReportAddress\" value=\"" + address + "rpt/\"/></appSettings></configuration>");
            XmlConfig.LoadXML(app);

            // These values become the first two arguments every server method records; the tests
            // expect compDep "C01/D01" and login "L-7".
            CompanyInfo company = new CompanyInfo();
            company.COMPNO = "C01";
            company.DEP = "D01";
            CompHelper.Information.CompanyInfo = company;
            LoginUserHelper.LOGINID = "L-7";
            LoginUserHelper.InstallFolder = AppDomain.CurrentDomain.BaseDirectory;
        }
    }

    public class DataManagerTests : IClassFixture<RemotingFixture>
    {
        private readonly RemotingFixture server;

        public DataManagerTests(RemotingFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void GetDataSetCrossesTheCompressedChannelWithCompanyAndLogin()
        {
            // The server's one-row table comes back through the channel with the SQL text intact.
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("Query_Service.rem", new Dictionary<string, object> { { "SQLSTRING", "select 1" } });
            Assert.Equal("select 1", ds.Tables["T"].Rows[0]["SQL"]);
            Assert.Equal("C01/D01|L-7", server.Objects["Query_Service.rem"].Seen);
            // The static bytes come from this test's own call, since xUnit runs the tests of one
            // class one after another.
            Assert.Equal(0x78, WireSniffer.RequestByte);
            Assert.Equal(0x78, WireSniffer.ResponseByte);
        }

        [Fact]
        public void StringAndBooleanCallsReachTheirObjects()
        {
            Assert.Equal("S:v", CStringDataManager.GetString("User.rem", new Dictionary<string, object> { { "K", "v" } }));
            Assert.Equal("C01/D01|L-7", server.Objects["User.rem"].Seen);
            Assert.True(CBooleanDataManager.GetBoolean("Mrpcond.rem", new Dictionary<string, object> { { "N", 2 } }));
            Assert.False(CBooleanDataManager.GetBoolean("Mrpcond.rem", new Dictionary<string, object> { { "N", 1 } }));
            Assert.Equal("C01/D01|L-7", server.Objects["Mrpcond.rem"].Seen);
        }

        [Fact]
        public void ReportObjectIsReachedAtReportAddress()
        {
            // Only the short name is passed. The manager resolves it against ReportAddress, so the
            // call lands on the object marshaled as rpt/Report.rem, which also records the SQL
            // text.
            CReportDataManager.Load("Report.rem", "select 2", new Dictionary<string, object>());
            Assert.Equal("C01/D01|L-7|select 2", server.Objects["rpt/Report.rem"].Seen);
        }
    }
}
