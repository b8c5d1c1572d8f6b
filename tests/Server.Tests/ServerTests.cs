/*
 * Starts the server under mono on a free loopback port, with a new database file in a temp folder,
 * and waits until its login page answers. It then downloads the server's remoting and app
 * configuration and applies both to this process. The tests share that one server through
 * IClassFixture and call its remoting services by name with parameter dictionaries. LOGINID is
 * global, so the session test puts the skip value back in finally for the other tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Threading;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Xunit;

namespace Server.Tests
{
    /// <summary>Starts the stand-in as the README does (mono ErpServer.exe PORT) and sets the client up as ApplicationHelper does.</summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// Base URL ending in "/ERP/"; Get appends relative paths to it.
        /// </summary>
        public readonly string Address;
        private readonly Process server;

        public ServerFixture()
        {
            // Port 0 lets the system choose a free port, and the listener is stopped so the server
            // can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string bin = Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location);
            string dir = Path.Combine(Path.GetTempPath(), "erp-server-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "ErpServer.exe") + "\" " + port + " --db \"" + Path.Combine(dir, "erp.db") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            Address = "http://127.0.0.1:" + port + "/ERP/";
            // Polls up to 100 times with 200 ms pauses, about 20 seconds in all; a WebException
            // means the server is not listening yet. If it never answers, the loop simply ends.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    Get("Login.aspx");
                    break;
                }
                catch (WebException)
                {
                    Thread.Sleep(200);
                }
            }

            // Configure and LoadXML read from files, so the downloaded text is written to disk
            // first.
            File.WriteAllText(Path.Combine(dir, "RmProvider.xml"), Get("UserControls/RmProvider.xml"));
            File.WriteAllText(Path.Combine(dir, "app.xml"), Get("UserControls/app.xml"));
            RemotingConfiguration.Configure(Path.Combine(dir, "RmProvider.xml"), false);
            XmlConfig.LoadXML(Path.Combine(dir, "app.xml"));
            // The uppercased base URL becomes the system address and, with "REMOTING/" added, the
            // service address.
            XmlConfig.AppSettings["SystemAddress"] = Address.ToUpper();
            XmlConfig.AppSettings["ServiceAddress"] = Address.ToUpper() + "REMOTING/";
            LoginUserHelper.InstallFolder = bin;
            LoginUserHelper.LOGINID = "SkipLoginCheck";
        }

        public string Get(string path)
        {
            using (WebClient client = new WebClient())
                return client.DownloadString(Address + path);
        }

        public void Dispose()
        {
            // Kill throws if the process has already exited, and that exception is ignored.
            try { server.Kill(); } catch { }
        }
    }

    public class ServerTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public ServerTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Login parameters for User.rem: a LOGIN key with a null value, plus the user, password,
        /// company C01 and DEP.
        /// </summary>
        private static Dictionary<string, object> Login(string user, string password)
        {
            return new Dictionary<string, object> { { "LOGIN", null }, { "USERID", user }, { "PSWD", password }, { "COMPNO", "C01" }, { "DEP", "########" } };
        }

        [Fact]
        public void LoginPageAnswersAndLicenceCheckRefuses()
        {
            Assert.Contains("ERP", server.Get("Login.aspx"));
            Assert.Equal("True", server.Get("\\Login.aspx?CheckDictDate=T&CompNo=C01&Dep=########"));
            Assert.NotEqual("", server.Get("public/VerifyHdl.ashx?type=authorize&compno=C01&subcompno=C01"));
        }

        [Fact]
        public void QueryServiceRunsTheGivenSqlOnTheDatabase()
        {
            // No rows are created here, so the three PRDT rows must already be in the database the
            // server opens.
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("Query_Service.rem", new Dictionary<string, object> { { "SQLSTRING", "SELECT * FROM PRDT WITH(NOLOCK) ORDER BY PRD_NO" } });
            Assert.Equal(3, ds.Tables[0].Rows.Count);
            Assert.Equal("Blue Pen", ds.Tables[0].Rows[0]["NAME"]);
        }

        [Fact]
        public void CompanyListCarriesTheLoginMode()
        {
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("SComp.rem", new Dictionary<string, object> { { "GETCOMPLIST", null } });
            Assert.Equal("1", ds.ExtendedProperties["LoginCompMode"]);
            Assert.Equal(2, ds.Tables[0].Select("DEP='########'").Length);
            Assert.Equal("Demo Trading", CStringDataManager.GetString("SComp.rem", new Dictionary<string, object> { { "GET_COMP_NAME", "C01" } }));
        }

        [Fact]
        public void LoginChecksPasswordAndLock()
        {
            // A wrong password returns false, but a locked user throws an exception whose message
            // is the hint ID.
            Assert.True(CBooleanDataManager.GetBoolean("User.rem", Login("ADMIN", "admin")));
            Assert.False(CBooleanDataManager.GetBoolean("User.rem", Login("ADMIN", "wrong")));
            Exception locked = Assert.ThrowsAny<Exception>(() => CBooleanDataManager.GetBoolean("User.rem", Login("LOCKED", "locked")));
            Assert.Equal("RCID=SYS.HINT.USER_LOCK", locked.Message);
        }

        [Fact]
        public void LoginOpensASessionThatLogoutCloses()
        {
            Dictionary<string, object> p = Login("SALES", "sales");
            p["GET_LOGIN_PARAMS"] = "T";
            p["ROLE_ID"] = "0";
            // The same parameters return the login values as a list and then the user record,
            // which includes the LOGINID used next.
            ArrayList loginParams = CArrayListDataManager.GetArrayList("User.rem", p);
            Assert.Equal(new object[] { 0, false, "SALES" }, loginParams.ToArray());
            Dictionary<string, object> user = CDictionaryDataManager.GetDictionary("User.rem", p);
            Assert.Equal("Sales Clerk", user["USERNAME"]);
            Assert.Equal("0000", user["DEPUP"]);

            // Later calls run in this session until finally restores the skip value.
            LoginUserHelper.LOGINID = (string)user["LOGINID"];
            try
            {
                Assert.Equal("2Y222NWN2NRWN", CDictionaryDataManager.GetDictionary("User.rem", new Dictionary<string, object> { { "PGM", "CUSTDZ" } })["PSWD"]);
                Assert.True(CBooleanDataManager.GetBoolean("User.rem", new Dictionary<string, object> { { "LOGOUT", null } }));
                // The second logout returns false because the session is already closed.
                Assert.False(CBooleanDataManager.GetBoolean("User.rem", new Dictionary<string, object> { { "LOGOUT", null } }));
            }
            finally
            {
                LoginUserHelper.LOGINID = "SkipLoginCheck";
            }
        }

        [Fact]
        public void ChangePasswordNeedsTheOldOne()
        {
            // A wrong old password yields the PWDERROR hint, and the right one yields an empty
            // string; after that the new password logs in. This changes stored data on the shared
            // server.
            Dictionary<string, object> p = new Dictionary<string, object> { { "RENRAFEN_PSWD", "T" }, { "PSWD_OLD", "bad" }, { "PSWD_NEW", "second" }, { "USER_ID", "NEWUSER" }, { "COMPNO", "C01" }, { "DEP", "0100" } };
            Assert.Equal("RCID=SYS.HINT.PWDERROR", CStringDataManager.GetString("User.rem", p));
            p["PSWD_OLD"] = "first";
            Assert.Equal("", CStringDataManager.GetString("User.rem", p));
            Assert.True(CBooleanDataManager.GetBoolean("User.rem", Login("NEWUSER", "second")));
        }
    }
}
