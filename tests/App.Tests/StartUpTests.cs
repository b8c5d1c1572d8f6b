using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Windows.Forms;
using Xunit;

namespace App.Tests
{
    /// <summary>One stand-in for the tests that talk to it (the client's remoting set-up is kept for the process).</summary>
    public class SiteFixture : IDisposable
    {
        private readonly Process server = StartUpTests.StartSite();

        public void Dispose()
        {
            try { server.Kill(); } catch { }
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }

    [Collection("site")]
    public class StartUpTests
    {
        /// <summary>Starts the stand-in on a free port and loads the client configuration from its site.</summary>
        internal static Process StartSite()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string folder = Path.Combine(Path.GetTempPath(), "erp-app-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            Process server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(StartUpTests).Assembly.Location), "ErpServer.exe") + "\" " + port + " --db \"" + folder + "erp.db\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string site = "http://127.0.0.1:" + port + "/ERP/";
            using (WebClient client = new WebClient())
            {
                for (int i = 0; i < 100; i++)
                {
                    try { client.DownloadString(site + "Login.aspx"); break; }
                    catch (WebException) { Thread.Sleep(200); }
                }
                foreach (string name in new[] { "RmProvider.xml", "app.xml", "ResourceData.xml", "CustomResourceData.xml", "QueryWin.xml", "QueryWinField.xml", "QueryWinSearch.xml", "LocalData.xml", "DefineInfo.xml", "MobileDefineInfo.xml" })
                    File.WriteAllText(folder + name, client.DownloadString(site + "UserControls/" + name));
            }
            ApplicationHelper.InitializeConfiguration("ERP", site, folder, "ZH-CN");
            return server;
        }

        // A screen without a key (Customer statements) opened right after login loads the start-up
        // data itself: the company properties and the program's rights (no session: all refused).
        [Fact]
        public void KeylessScreenLoadsStartUpDataAfterLogin()
        {
            ApplicationHelper.InitializeLoginUser("C02", "########", "", "", "", "NOSESSION", "ADMIN", "Administrator", "admin", "0", "1", "0000", "", false, "");
            Assert.False(CompHelper.Information.DRP_Prop.ContainsKey("BILN_SEL_MODE"));

            using (Form form = new Form())
            using (CMCustDZList screen = new CMCustDZList { PGM = "CUSTDZ", Dock = DockStyle.Fill })
            {
                form.Controls.Add(screen);
                form.Show();
                Assert.True(CompHelper.Information.DRP_Prop.ContainsKey("BILN_SEL_MODE"));
                Assert.Equal(Priratec.Common.CommonVar.Rights.RangeRightsType.Deny, screen.FormRights.Query);
            }
        }
    }
}
