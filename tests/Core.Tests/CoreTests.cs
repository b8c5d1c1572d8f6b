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
using Xunit;

namespace Core.Tests
{
    public class CoreTests : IDisposable
    {
        private readonly Process server;
        private readonly string site;
        private readonly string folder;

        /// <summary>Starts the ERP server stand-in on a free port and copies its site files to a folder, as the launcher does.</summary>
        public CoreTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            folder = Path.Combine(Path.GetTempPath(), "erp-core-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErpServer.exe") + "\" " + port + " --db \"" + folder + "erp.db\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            site = "http://127.0.0.1:" + port + "/ERP/";
            using (WebClient client = new WebClient())
            {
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
                foreach (string name in new[] { "RmProvider.xml", "app.xml", "ResourceData.xml", "CustomResourceData.xml", "QueryWin.xml", "QueryWinField.xml", "QueryWinSearch.xml", "LocalData.xml", "DefineInfo.xml", "MobileDefineInfo.xml" })
                    File.WriteAllText(folder + name, client.DownloadString(site + "UserControls/" + name));
            }
        }

        public void Dispose()
        {
            try { server.Kill(); } catch { }
        }

        [Fact]
        public void StartUpLoadsTheSiteFilesAndTheLoginUser()
        {
            ApplicationHelper.InitializeConfiguration("ERP", site, folder, "ZH-CN");

            Assert.NotEmpty(ChannelServices.RegisteredChannels);
            Assert.Equal(site.ToUpper(), XmlConfig.AppSettings["SystemAddress"]);
            Assert.Equal(site.ToUpper() + "REMOTING/", XmlConfig.AppSettings["ServiceAddress"]);
            Assert.Equal("5000", XmlConfig.AppSettings["RecordLimit"]);
            Assert.Equal("zh-CN", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("密码错误", ResourceHelper.ResourceManager["SYS.HINT.PWDERROR"]);
            Assert.Equal("PRD_NO", QueryWinHelper.ItemManager["PRDT"].BilNoField);
            Assert.NotNull(LocalDataHelper.GetItem("DEPT"));

            ApplicationHelper.InitializeLoginUser("C01", "########", "", "", "", "ADMIN", "ADMIN", "Administrator", "admin", "0", "1", "0000", "", false, "");

            Assert.Equal("C01", LoginUserHelper.COMPNO);
            Assert.Equal("ADMIN", LoginUserHelper.USERID);
            Assert.Equal("Administrator", LoginUserHelper.USERNAME);
            Assert.Equal("0000", LoginUserHelper.DEP);
            Assert.Equal("admin", LoginUserHelper.ExtendedProperties["PASSWORD"]);
        }
    }
}
