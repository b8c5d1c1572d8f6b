/*
 * Integration tests against a running ERP server. One shared fixture starts the server on a free
 * local port and waits for its login page. It then downloads the site's XML files into a new temp
 * folder and initializes the client configuration and login user from them. Every test in the
 * class sees that one server and the client state the constructor set up.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Threading;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Windows.Forms;
using System.Windows.Forms;
using Xunit;

namespace Core.Tests
{
    /// <summary>Starts the ERP server stand-in on a free port, copies its site files to a folder as the launcher does, and starts the client.</summary>
    public class StartUpFixture : IDisposable
    {
        private readonly Process server;
        public readonly string site;
        public readonly string folder;

        public StartUpFixture()
        {
            // Binding to port 0 lets the OS pick an unused port. The listener is stopped at once
            // so the server can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The trailing separator matters because the database path and each copied file name
            // are joined to folder by plain concatenation.
            folder = Path.Combine(Path.GetTempPath(), "erp-core-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            // Runs the server executable that sits next to this test assembly under mono, passing
            // the port and a database file inside the temp folder.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(StartUpFixture).Assembly.Location), "ErpServer.exe") + "\" " + port + " --db \"" + folder + "erp.db\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            site = "http://127.0.0.1:" + port + "/ERP/";
            using (WebClient client = new WebClient())
            {
                // Polls the login page up to 100 times, 200 ms apart, which is about 20 seconds. A
                // WebException means the server is not answering yet. If it never answers, the
                // loop just ends and the downloads below throw.
                for (int i = 0; i < 100; i++)
                {
                    try
                    {
                        client.DownloadString(site + "Login.aspx");
                        break;
                    }
                    catch (WebException)
                    {
                        Thread.Sleep(200);
                    }
                }
                // Copies each of these files from UserControls/ into the folder that is then
                // passed to InitializeConfiguration.
                foreach (string name in new[] { "RmProvider.xml", "app.xml", "ResourceData.xml", "CustomResourceData.xml", "QueryWin.xml", "QueryWinField.xml", "QueryWinSearch.xml", "LocalData.xml", "DefineInfo.xml", "MobileDefineInfo.xml" })
                    File.WriteAllText(folder + name, client.DownloadString(site + "UserControls/" + name));
            }
            // The first test expects this call to register a remoting channel, set SystemAddress
            // to the upper-cased site and set ServiceAddress to that address plus REMOTING/.
            ApplicationHelper.InitializeConfiguration("ERP", site, folder, "ZH-CN");
            ApplicationHelper.InitializeLoginUser("C01", "########", "", "", "", "ADMIN", "ADMIN", "Administrator", "admin", "0", "1", "0000", "", false, "");
        }

        public void Dispose()
        {
            // Errors from Kill, such as the process having already exited, are ignored so disposal
            // cannot fail the run.
            try { server.Kill(); } catch { }
        }
    }

    /// <summary>
    /// IClassFixture builds one StartUpFixture for all tests here, so the server starts only once.
    /// </summary>
    public class CoreTests : IClassFixture<StartUpFixture>
    {
        private readonly string site;

        public CoreTests(StartUpFixture fixture)
        {
            site = fixture.site;
        }

        [Fact]
        public void StartUpLoadsTheSiteFilesAndTheLoginUser()
        {
            Assert.NotEmpty(ChannelServices.RegisteredChannels);
            Assert.Equal(site.ToUpper(), XmlConfig.AppSettings["SystemAddress"]);
            Assert.Equal(site.ToUpper() + "REMOTING/", XmlConfig.AppSettings["ServiceAddress"]);
            Assert.Equal("5000", XmlConfig.AppSettings["RecordLimit"]);
            Assert.Equal("zh-CN", ResourceHelper.ResourceManager.CurrentCultureInfo.Name);
            // The lookup on the next line runs under the manager's zh-CN culture, which is set
            // here on the test thread.
            Thread.CurrentThread.CurrentUICulture = ResourceHelper.ResourceManager.CurrentCultureInfo;
            Assert.Equal("密码错误", ResourceHelper.ResourceManager["SYS.HINT.PWDERROR"]);
            Assert.Equal("PRD_NO", QueryWinHelper.ItemManager["PRDT"].BilNoField);
            Assert.NotNull(LocalDataHelper.GetItem("DEPT"));
            Assert.Equal("C01", LoginUserHelper.COMPNO);
            Assert.Equal("ADMIN", LoginUserHelper.USERID);
            Assert.Equal("Administrator", LoginUserHelper.USERNAME);
            Assert.Equal("0000", LoginUserHelper.DEP);
            Assert.Equal("admin", LoginUserHelper.ExtendedProperties["PASSWORD"]);
        }

        private class TestForm : CMForm
        {
            public readonly CLabel lblName = new CLabel { Text = "Name" };
            public readonly CTextBox txtName = new CTextBox { Name = "txtName" };
            public readonly CLabel lblMemo = new CLabel { Text = "Memo" };
            public readonly CTextBox txtMemo = new CTextBox { Name = "txtMemo" };

            public TestForm()
            {
                TableLayoutPanel panel = new TableLayoutPanel { ColumnCount = 2, RowCount = 2, Dock = DockStyle.Fill };
                panel.Controls.Add(lblName, 0, 0);
                panel.Controls.Add(txtName, 1, 0);
                panel.Controls.Add(lblMemo, 0, 1);
                panel.Controls.Add(txtMemo, 1, 1);
                Controls.Add(panel);
                ViewPGM = "CMFORMTEST";
            }
        }

        [Fact]
        public void CMFormOpensWithItsFieldDesign()
        {
            // Window definition is switched on before the form is built. The caption, the
            // read-only name box and the hidden memo pair expected below come from the server's
            // CMFORMTEST design, not from TestForm itself.
            CompHelper.Information.DRP_Prop["ENABLE_WIN_DEFINE"] = "T";
            using (TestForm form = new TestForm())
            {
                form.Show();
                Assert.Equal("客户名称", form.lblName.Text);
                Assert.True(form.txtName.ReadOnly);
                Assert.False(form.txtMemo.Visible);
                Assert.False(form.lblMemo.Visible);
                form.Close();
            }
        }
    }
}
