/*
 * Exercises the launcher form CMMain in process. Each test starts and ends with siteUrl.xml
 * deleted from beside the CMMain assembly, so a site list saved by one test cannot reach the next.
 * Addresses use loopback ports from FreePort. A port is either left closed to stand for a dead
 * server, or served by an HttpListener whose Answer callback replies 200 to every request. Tests
 * read the form's internal controls and binding source directly and call its click handlers
 * without user input.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Xunit;

namespace Launcher.Tests
{
    public class CMMainTests : IDisposable
    {
        static readonly string SiteFile = Path.Combine(Path.GetDirectoryName(typeof(CMMain).Assembly.Location), "siteUrl.xml");

        public CMMainTests() { File.Delete(SiteFile); }

        public void Dispose() { File.Delete(SiteFile); }

        /// <summary>
        /// Binds port 0 so the OS picks an unused loopback port, reads the number back and releases
        /// it; nothing listens there unless a test starts a server on it.
        /// </summary>
        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void ProtocolUrlIsChosenInTheShownWindow()
        {
            // No server is started on this port; the test only checks that the constructor's
            // address becomes the current selection.
            string url = "http://127.0.0.1:" + FreePort() + "/ERP/";
            using (CMMain form = new CMMain(true, url))
            {
                form.Show();
                // Processes queued window messages so work triggered by Show has run before the
                // asserts read the selection.
                Application.DoEvents();
                Assert.Equal(url, form.SelectedAddress);
                Assert.Equal(url, form.dgUrlList.CurrentRow.Cells[1].Value);
                Assert.True(form.btnStart.Enabled);
            }
            // With false and an empty address, Start stays disabled.
            using (CMMain form = new CMMain(false, ""))
                Assert.False(form.btnStart.Enabled);
        }

        [Fact]
        public void EnglishTextsUnderEnUs()
        {
            // The UI culture belongs to the thread, so it is saved here and restored in finally to
            // keep later tests on this thread unaffected.
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                using (CMMain form = new CMMain(true, ""))
                {
                    Assert.Equal("Online ERP", form.Text);
                    Assert.Equal("Start", form.btnStart.Text);
                }
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-TW");
                using (CMMain form = new CMMain(true, ""))
                    Assert.Equal("線上ERP", form.Text);
            }
            finally { Thread.CurrentThread.CurrentUICulture = old; }
        }

        [Fact]
        public void SecondSiteIsKeptAfterSave()
        {
            int port = FreePort();
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // Answer re-arms BeginGetContext itself, so this one call keeps the listener answering
            // every request until Close.
            server.BeginGetContext(Answer, server);
            try
            {
                string url = "http://127.0.0.1:" + port + "/ERP/";
                using (CMMain form = new CMMain(true, url))
                {
                    // After btnNew_Click the test writes UrlAdr on the binding source's current
                    // row and saves; the running server lets the new address answer. The address
                    // is given without a trailing slash.
                    form.btnNew_Click(null, EventArgs.Empty);
                    ((DataRowView)form.bsUrl.Current)["UrlAdr"] = "http://127.0.0.1:" + port + "/ERP2";
                    form.btnSave_Click(null, EventArgs.Empty);
                }
                // A second form with an empty address must load both sites from the saved file,
                // with the new one at index 1 and '/' appended to ERP2.
                using (CMMain form = new CMMain(true, ""))
                {
                    Assert.Equal(2, form.bsUrl.Count);
                    Assert.Equal("http://127.0.0.1:" + port + "/ERP2/", ((DataRowView)form.bsUrl[1])["UrlAdr"]);
                }
            }
            finally { server.Close(); }
        }

        static void Answer(IAsyncResult ar)
        {
            HttpListener server = (HttpListener)ar.AsyncState;
            try
            {
                // EndGetContext throws once the listener is closed, and the empty catch then ends
                // the callback chain.
                HttpListenerContext context = server.EndGetContext(ar);
                server.BeginGetContext(Answer, server);
                context.Response.StatusCode = 200;
                context.Response.Close();
            }
            catch (Exception) { }
        }

        [Fact]
        public void EmptyAndDeadAddressesAreRefused()
        {
            // CheckAddress returns the localized message from R rather than throwing: blank input
            // gives ADDRESS_EMPTY and a closed port gives ADDRESS_CONN_FAIL.
            Assert.Equal(CMMain.R("ADDRESS_EMPTY"), CMMain.CheckAddress(" "));
            Assert.Equal(CMMain.R("ADDRESS_CONN_FAIL"), CMMain.CheckAddress("http://127.0.0.1:" + FreePort() + "/ERP/"));
        }
    }
}
