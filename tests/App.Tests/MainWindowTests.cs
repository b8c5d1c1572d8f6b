using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Priratec.Global;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Collections;
using Xunit;
using static App.Tests.Reflect;

namespace App.Tests
{
    /// <summary>
    /// The server stand-in on a free port, with the client configured and a user logged in against it.
    /// One for the whole test run: the client keeps its remoting proxies by object name, so a second
    /// stand-in on another port would not be reached.
    /// </summary>
    public class SessionFixture : IDisposable
    {
        private readonly Process server;
        public readonly string Site;
        public readonly string Folder;

        public SessionFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string folder = Folder = Path.Combine(Path.GetTempPath(), "erp-main-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(SessionFixture).Assembly.Location), "ErpServer.exe") + "\" " + port + " --db \"" + folder + "erp.db\"") { UseShellExecute = false, RedirectStandardOutput = true });
            Site = "http://127.0.0.1:" + port + "/ERP/";
            using (WebClient client = new WebClient())
            {
                for (int i = 0; i < 100; i++)
                {
                    try { client.DownloadString(Site + "Login.aspx"); break; }
                    catch (WebException) { Thread.Sleep(200); }
                }
                foreach (string name in new[] { "RmProvider.xml", "app.xml", "ResourceData.xml", "CustomResourceData.xml", "QueryWin.xml", "QueryWinField.xml", "QueryWinSearch.xml", "LocalData.xml", "DefineInfo.xml", "MobileDefineInfo.xml" })
                    File.WriteAllText(folder + name, client.DownloadString(Site + "UserControls/" + name));
            }
            ConfigHelper.AppSettings["SystemAddress"] = Site;
            ApplicationHelper.InitializeConfiguration("ERP", Site, folder, "ZH-CN");
            ApplicationHelper.InitializeLoginUser("C01", "########", "", "", "", "NOSESSION", "ADMIN", "Administrator", "admin", "0", "1", "0000", "", false, "");
        }

        public void Dispose()
        {
            try { server.Kill(); } catch { }
        }
    }

    [CollectionDefinition("Stand-in")]
    public class StandInCollection : ICollectionFixture<SessionFixture>
    {
    }

    [Collection("Stand-in")]
    public class MainWindowTests
    {
        private readonly SessionFixture session;

        public MainWindowTests(SessionFixture session)
        {
            this.session = session;
        }

        /// <summary>The main window with the given menu bound and its home tab set, as InitializeMain leaves it.</summary>
        private static CMMain MainWindow(string menuXml)
        {
            CMMain main = new CMMain();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(menuXml);
            CMenuStripItemCollection items = new CMenuStripItemCollection();
            foreach (XmlNode module in doc.DocumentElement.ChildNodes)
                Call(main, "LoopGetMenuItems", items, module);
            Field<System.Collections.Generic.Dictionary<string, CMenuStripItemCollection>>(main, "_menuItemsHt")["M"] = items;
            Field<ToolStripComboBox>(main, "tlSelectForm").DropDownStyle = ComboBoxStyle.DropDown;
            Call(main, "SetSelectForm");
            return main;
        }

        // Web pages from the menu, and the window list: a menu entry whose HREF is a site page opens
        // in a WebContainer tab that the window list names by its title; opening it again selects
        // the same tab, and the toolbar's close button closes it.
        [Fact]
        public void SitePageFromTheMenuOpensInANamedTab()
        {
            string menu;
            using (WebClient client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                menu = client.DownloadString(session.Site + "MENU/group_0.xml");
            using (CMMain main = MainWindow(menu))
            {
                TabControl tabs = Field<TabControl>(main, "tabPage");
                ToolStripComboBox windows = Field<ToolStripComboBox>(main, "tlSelectForm");

                Call(main, "OpenForm", "CUS_QRY", "");
                Assert.Equal(2, tabs.TabPages.Count);
                Assert.Equal("客户查询", tabs.TabPages[1].Text);
                Assert.Equal("客户查询", windows.Text);
                Assert.IsType<WebContainer>(Field<FormInfo>(main, "_currentFormInfo").Control);

                Call(main, "OpenForm", "CUS_QRY", "");
                Assert.Equal(2, tabs.TabPages.Count);

                Call(main, "tlClose_Click", null, EventArgs.Empty);
                Assert.Equal(1, tabs.TabPages.Count);
                Assert.Equal(ResourceHelper.ResourceManager["SYS.MAIN.MAIN"], windows.Text);
            }
        }

        // A POS tile opens the program its Tag names; hovering swaps in the tile's second picture.
        [Fact]
        public void PosTileOpensItsProgram()
        {
            using (CMMain main = MainWindow("<MENU><MODULE TITLE='POS'><CATEGORY TITLE='C'>" +
                "<MENUITEM TITLE='销售' PGM='POSSale' VIEW='T' HREF='Login.aspx'/></CATEGORY></MODULE></MENU>"))
            {
                PictureBox sale = Field<PictureBox>(main, "pbSale");
                Call(main, "pnlSale_MouseEnter", sale, EventArgs.Empty);
                Assert.NotNull(sale.Image);

                Call(main, "btnPos_Click", sale, EventArgs.Empty);
                Assert.Equal("POSSale", Field<FormInfo>(main, "_currentFormInfo").PGM);
                Assert.Equal("销售", Field<TabControl>(main, "tabPage").TabPages[1].Text);
            }
        }

        // The customer query window (CUST_ALL) lists the stand-in's customers once it is shown.
        [Fact]
        public void QueryWindowListsTheStandInsRows()
        {
            Priratec.Windows.Forms.Helpers.CInitDataHelper.LoadInitData("", 0);
            using (CQueryForm form = new CQueryForm { QueryWinID = "CUST_ALL" })
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal(4, ((QueryGrid)typeof(CQueryForm).GetField("mEditGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Count);
            }
        }

        // The query window's provider opens the editor program in a tab, or with IsDialog="T"
        // in a modal 480x320 dialog.
        [Fact]
        public void QueryWindowEditorOpensTheEditorProgram()
        {
            System.Reflection.FieldInfo mainForm = typeof(CMMain).Assembly.GetType("Priratec.Windows.Forms.Program").GetField("_mainForm", BindingFlags.Static | BindingFlags.NonPublic);
            using (CMMain main = MainWindow("<MENU><MODULE TITLE='M'><CATEGORY TITLE='C'>" +
                "<MENUITEM TITLE='客户查询' PGM='CUS_QRY' VIEW='T' HREF='Login.aspx'/></CATEGORY></MODULE></MENU>"))
            {
                mainForm.SetValue(null, main);
                EditorProvider provider = new EditorProvider();

                provider.OnEditing(new QueryWinItem { EditorPGM = "CUS_QRY" }, null, null);
                Assert.Equal("CUS_QRY", Field<FormInfo>(main, "_currentFormInfo").PGM);

                System.Drawing.Size dialogSize = System.Drawing.Size.Empty;
                Type hosted = null;
                System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 300 };
                close.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                    dialogSize = dialog.Size;
                    hosted = dialog.Controls.Count > 0 ? dialog.Controls[0].GetType() : null;
                    close.Stop();
                    dialog.Close();
                };
                close.Start();
                provider.OnEditing(new QueryWinItem { EditorPGM = "CUS_QRY", EditorIsDialog = true }, null, null);
                Assert.Equal(new System.Drawing.Size(480, 320), dialogSize);
                Assert.Equal(typeof(WebContainer), hosted);
                mainForm.SetValue(null, null);
            }
        }
    }
}
