/*
 * Provides one server for every test class in the "server" collection, then tests the field
 * definitions stored through Define.rem and the DefineEditor screen. The fixture picks a free
 * port, starts ErpServer.exe under mono with a new database, waits for the login page, copies the
 * client's XML files locally and sets ADMIN of C01 as the logged-in user. One test saves a
 * definition with two fields directly through the data manager and checks that a report-group
 * screen's grid lists them after setup. The others host DefineEditor on a form to add, save and
 * reload a field and its drop-down items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    /// <summary>The ERP server stand-in on a free port, with the client set up against it.</summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// Kept so that Dispose can end the server after the collection's last test.
        /// </summary>
        private readonly Process server;

        public ServerFixture()
        {
            // Port 0 lets the OS choose a free loopback port, which is released for the server to
            // bind.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // A GUID folder per run keeps the database and configuration files separate between
            // runs.
            string folder = Path.Combine(Path.GetTempPath(), "erp-screensb-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location), "ErpServer.exe") + "\" " + port + " --db \"" + folder + "erp.db\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string site = "http://127.0.0.1:" + port + "/ERP/";
            using (WebClient client = new WebClient())
            {
                // Up to 100 tries, 200 ms apart, until the login page answers.
                for (int i = 0; i < 100; i++)
                {
                    try { client.DownloadString(site + "Login.aspx"); break; }
                    catch (WebException) { Thread.Sleep(200); }
                }
                // The configuration files are copied before the client is pointed at this folder.
                foreach (string name in new[] { "RmProvider.xml", "app.xml", "ResourceData.xml", "CustomResourceData.xml", "QueryWin.xml", "QueryWinField.xml", "QueryWinSearch.xml", "LocalData.xml", "DefineInfo.xml", "MobileDefineInfo.xml" })
                    File.WriteAllText(folder + name, client.DownloadString(site + "UserControls/" + name));
            }
            ApplicationHelper.InitializeConfiguration("ERP", site, folder, "ZH-CN");
            // Sets ADMIN of company C01 as the logged-in user.
            ApplicationHelper.InitializeLoginUser("C01", "########", "", "", "", "ADMIN", "ADMIN", "Administrator", "admin", "0", "1", "0000", "", false, "");
        }

        public void Dispose()
        {
            // Exceptions from Kill, such as those for an already exited process, are ignored.
            try { server.Kill(); } catch { }
        }
    }

    /// <summary>One stand-in for every test class that talks to the server (the client keeps its first address).</summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }

    // Job 14: a field saved through the field editor's key (Define.rem) shows in the report-group grid.
    [Collection("server")]
    public class DefineTests
    {
        [Fact]
        public void SavedFieldsAreAddedToTheScreensGrid()
        {
            // Loaded with no key values, the data set supplies the empty MF_DEF and TF_DEF tables
            // that the new rows go into.
            PriratecDataSet ds = CHBDataManager.Load("Define.rem", new Dictionary<string, object>(), true);
            // A fresh GUID keeps this definition from colliding with one saved by an earlier run
            // against the same database.
            string defNo = Guid.NewGuid().ToString();
            DataRow mf = ds.Tables["MF_DEF"].NewRow();
            // PGM RPTGRP is what ties the definition to the report-group screen checked below.
            mf["DEF_NO"] = defNo; mf["PGM"] = "RPTGRP"; mf["COL_COUNT"] = "3";
            ds.Tables["MF_DEF"].Rows.Add(mf);
            foreach (string fld in new[] { "ZZ_TXT", "ZZ_MEMO" })
            {
                DataRow tf = ds.Tables["TF_DEF"].NewRow();
                tf["DEF_NO"] = defNo; tf["NS_NO"] = "ZZ"; tf["FLD_FLAG"] = "1"; tf["FLD_NAME"] = fld; tf["FLD_TYPE"] = "A";
                tf["FLD_LEN"] = 20; tf["REM_GB"] = fld; tf["TABLE_NAME"] = "RPT_GRP_Z";
                // Each field's control XML describes a TextBox bound to the field on RPT_GRP.
                tf["CTRL_XML"] = "<DefineControl FieldName=\"" + fld + "\" TableName=\"RPT_GRP\" Type=\"TextBox\" ></DefineControl>";
                ds.Tables["TF_DEF"].Rows.Add(tf);
            }
            // GetChanges sends only the added rows to the server.
            CHBDataManager.Save("Define.rem", (PriratecDataSet)ds.GetChanges());

            using (SYSRptGRP screen = new SYSRptGRP())
            {
                // DefineSetup applies the saved definitions to the screen. The "\n" in the
                // assertions shows that each field is appended after an earlier entry in the
                // newline-separated DisplayFields.
                new DefineSetup().Initialize(screen);
                CDataGrid grid = (CDataGrid)typeof(SYSRptGRP).GetField("cdbGrid1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
                Assert.Contains("\nZZ_TXT", grid.DisplayFields);
                Assert.Contains("\nZZ_MEMO", grid.DisplayFields);
            }
        }
    }
    // Job 14: the field editor opens on a new definition of its program (no "list position" error), takes a field and saves it.
    [Collection("server")]
    public class DefineEditorTests
    {
        [Fact]
        public void NewDefinitionTakesAFieldAndSaves()
        {
            // DefineEditor is a control, so it needs a host form that is shown before its load
            // code runs.
            using (CMForm host = new CMForm(false))
            using (DefineEditor screen = new DefineEditor { BilPgm = "ZZPGM", HeadTableName = "RPT_GRP", BodyTableName = "", Dock = DockStyle.Fill })
            {
                host.Controls.Add(screen);
                host.Show();
                Application.DoEvents();
                CHBKEY key = (CHBKEY)typeof(DefineEditor).GetField("chbkey1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
                // Adding on a new definition of ZZPGM is the case that must not raise a
                // list-position error. It leaves a first TF_DEF row to fill.
                typeof(DefineEditor).GetMethod("btnAdd_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { screen, EventArgs.Empty });
                DataRow tf = key.EditDataSet.Tables["TF_DEF"].Rows[0];
                tf["FLD_NAME"] = "ZZ_NEW";
                tf["NS_NO"] = "ZZ";
                // Save returns true only when the record was stored.
                Assert.True(key.Save());

                // The definition number is read from the header row the editor created, then used
                // to reload the record from the server.
                string defNo = key.EditDataSet.Tables["MF_DEF"].Rows[0]["DEF_NO"].ToString();
                PriratecDataSet saved = CHBDataManager.Load("Define.rem", new Dictionary<string, object> { { "DEF_NO", defNo } }, false);
                Assert.Equal("ZZPGM", saved.Tables["MF_DEF"].Rows[0]["PGM"]);
                Assert.Equal("ZZ_NEW", saved.Tables["TF_DEF"].Rows[0]["FLD_NAME"]);
            }
        }

        // A drop-down field's items are kept in the field's control XML and shown again when the field is selected.
        [Fact]
        public void ComboItemsComeBackWhenTheFieldIsSelectedAgain()
        {
            using (CMForm host = new CMForm(false))
            using (DefineEditor screen = new DefineEditor { BilPgm = "ZZPGM", HeadTableName = "RPT_GRP", BodyTableName = "", Dock = DockStyle.Fill })
            {
                host.Controls.Add(screen);
                host.Show();
                Application.DoEvents();
                CHBKEY key = (CHBKEY)typeof(DefineEditor).GetField("chbkey1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
                typeof(DefineEditor).GetMethod("btnAdd_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { screen, EventArgs.Empty });
                RadioButton comboType = (RadioButton)typeof(DefineEditor).GetField("rbCtrlType3", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
                TextBox items = (TextBox)typeof(DefineEditor).GetField("txtCBItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
                // Choosing the third control type marks the field as a drop-down, which is what
                // makes the items box count.
                comboType.Checked = true;
                // Two items on separate lines. The ampersand also checks that escaping survives
                // the trip through XML.
                items.Text = "R&D\r\nSales";
                // GetCtrlXMl writes the current choices into the field's CTRL_XML. The items box
                // is emptied afterwards, so only a real restore can refill it.
                typeof(DefineEditor).GetMethod("GetCtrlXMl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, null);
                items.Text = "";

                string xml = key.EditDataSet.Tables["TF_DEF"].Rows[0]["CTRL_XML"].ToString();
                // SetCtrlXML reads the stored XML back into the controls, as selecting the field
                // again would.
                typeof(DefineEditor).GetMethod("SetCtrlXML", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { xml });
                Assert.Equal("R&D\r\nSales", items.Text);
            }
        }
    }
}
