/*
 * Exercises CMultiUploadFile by calling its load, upload, delete and view handlers through
 * reflection against the running server, while a timer closes and counts message boxes. One test
 * swaps the cached remoting object for MultiUploadFile.rem so that the save answers no tables, and
 * restores it in finally. Another checks that the upload button is disabled for a reviewed bill or
 * one with a source bill. The last runs a local HttpListener that fails once and then answers, to
 * check that viewing retries and replaces the local copy.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    // Job 6: the attachment uploader stores a file in 51,200-byte chunks and lists it; a cancelled document's file is not deleted.
    [Collection("server")]
    public class UploadTests
    {
        private static object Field(CMultiUploadFile form, string name)
        {
            // A wrong field name makes GetField return null, so GetValue throws
            // NullReferenceException here.
            return typeof(CMultiUploadFile).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void Click(CMultiUploadFile form, string handler)
        {
            typeof(CMultiUploadFile).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        // Closes each message box over the form as it shows, telling shown of it.
        private static Timer DismissMessages(Form form, Action shown)
        {
            // A 100 ms tick closes a box soon after it appears; the caller's using disposes the
            // timer, which ends the polling.
            Timer dismiss = new Timer { Interval = 100 };
            dismiss.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f != form && f.Modal) { shown(); f.Close(); break; }
            };
            dismiss.Start();
            return dismiss;
        }

        [Fact]
        public void UploadedFileIsStoredAndListed()
        {
            string path = Path.Combine(Path.GetTempPath(), "erp-upload-" + Guid.NewGuid().ToString("N") + ".pdf");
            // 60,000 zero bytes span two 51,200-byte chunks, 51,200 then 8,800.
            File.WriteAllBytes(path, new byte[60000]);
            int messages = 0;
            using (CMultiUploadFile form = new CMultiUploadFile { BilId = "SO", BilNo = "SO2401001", BilPgm = "DRPSO", IsCancel = "F" })
            // Each message box (upload done, delete refused) is closed as it shows.
            using (DismissMessages(form, () => messages++))
            {
                // Load is called directly because the form is never shown; it fills the file list,
                // which is empty for this new bill number.
                Click(form, "CMultiUploadFile_Load");
                Assert.Equal(0, form.FileCount);

                ((Control)Field(form, "txtPath")).Text = path;
                Click(form, "btnUpload_Click");
                // The one message is the upload-done box, and exactly one file is then listed.
                Assert.Equal(1, messages);
                Assert.Equal(1, form.FileCount);
                DataRow file = ((DataSet)Field(form, "_dsBilFile")).Tables["BIL_FILE"].Rows[0];
                Assert.Equal(".pdf", file["FILE_TYPE"]);
                Assert.Equal(60000L, Convert.ToInt64(file["FILE_SIZE"]));
                // The stored row takes its type from the extension and its size from the file
                // length, and the file gets a 36-character identifier.
                Assert.Equal(36, file["FILE_ID"].ToString().Length);

                form.IsCancel = "T";
                // With IsCancel set to T the delete is refused with a second box, and reloading
                // still lists the file.
                Click(form, "_del_Click");
                Assert.Equal(2, messages);
                Click(form, "CMultiUploadFile_Load");
                Assert.Equal(1, form.FileCount);
            }
            File.Delete(path);
        }

        /// <summary>The attachment object with a save that answers a data set without tables.</summary>
        private class EmptySave : Priratec.Interface.IDataSetData
        {
            public Priratec.Interface.IDataSetData Server;
            /// <summary>
            /// Reads go to the real server object so the form loads as usual; only the save is
            /// replaced.
            /// </summary>
            public PriratecDataSet GetDataSet(string compDep, string loginId, System.Collections.Generic.Dictionary<string, object> parameters) { return Server.GetDataSet(compDep, loginId, parameters); }
            public PriratecDataSet UpdateDataSet(string compDep, string loginId, PriratecDataSet changeData, System.Collections.Generic.Dictionary<string, object> parameters) { return new PriratecDataSet(); }
        }

        [Fact]
        public void UploadWhoseSaveAnswersNoTablesIsNotGoneOn()
        {
            string path = Path.Combine(Path.GetTempPath(), "erp-upload-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(path, new byte[100]);
            int messages = 0;
            // RemotingFactory keeps a private static map from an interface-and-object key to the
            // object it hands out, so editing it changes what later calls for that key receive.
            System.Collections.Generic.Dictionary<string, object> cache = (System.Collections.Generic.Dictionary<string, object>)typeof(Priratec.RemotingManagement.Data.CDataSetDataManager).Assembly
                .GetType("RemotingAccess.RemotingFactory").GetField("RemotingObjectList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            using (CMultiUploadFile form = new CMultiUploadFile { BilId = "SO", BilNo = "SO2401002", BilPgm = "DRPSO", IsCancel = "F" })
            using (DismissMessages(form, () => messages++))
            {
                Click(form, "CMultiUploadFile_Load");
                // The load above must already have put the MultiUploadFile.rem entry into the map;
                // otherwise this indexer throws KeyNotFoundException.
                Priratec.Interface.IDataSetData server = (Priratec.Interface.IDataSetData)cache["IDataSetData_MultiUploadFile.rem"];
                cache["IDataSetData_MultiUploadFile.rem"] = new EmptySave { Server = server };
                try
                {
                    ((Control)Field(form, "txtPath")).Text = path;
                    Click(form, "btnUpload_Click");
                }
                finally
                {
                    // Restored in finally, so later tests reach the real object again even if the
                    // upload throws.
                    cache["IDataSetData_MultiUploadFile.rem"] = server;
                }
                // Neither the upload's success nor an error is shown, and no file is listed.
                Assert.Equal(0, messages);
                Assert.Equal(0, form.FileCount);
            }
            File.Delete(path);
        }

        // A reviewed document, or one brought in from another, takes no new file.
        [Fact]
        public void ReviewedOrBroughtInDocumentTakesNoUpload()
        {
            // HasCheck marks a reviewed bill and SrcBilNo one brought in from another; calling
            // load alone sets the button state checked below.
            using (CMultiUploadFile reviewed = new CMultiUploadFile { BilId = "SO", BilNo = "SO2401003", BilPgm = "DRPSO", IsCancel = "F", HasCheck = true })
            using (CMultiUploadFile brought = new CMultiUploadFile { BilId = "SO", BilNo = "SO2401003", BilPgm = "DRPSO", IsCancel = "F", SrcBilNo = "SA2401001" })
            {
                Click(reviewed, "CMultiUploadFile_Load");
                Click(brought, "CMultiUploadFile_Load");
                Assert.False(((Control)Field(reviewed, "btnUpload")).Enabled);
                Assert.False(((Control)Field(brought, "btnUpload")).Enabled);
            }
        }

        // Viewing a file asks again after a failed request and writes just its bytes over an older, longer copy, and not over one still held open.
        [Fact]
        public void ViewedFileIsAskedAgainAndReplacesAnOlderCopy()
        {
            // Binding port 0 lets the OS pick a free port, which is released at once so
            // HttpListener can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string name = "erp-view-" + Guid.NewGuid().ToString("N") + ".txt";
            // The local copy is longer than the three bytes the listener answers, so writing over
            // it without truncating would leave a tail and fail the equality check.
            File.WriteAllText(Path.GetTempPath() + name, "an older, longer copy");
            string site = XmlConfig.AppSettings["SystemAddress"];
            MethodInfo dowdLoad = typeof(CMultiUploadFile).GetMethod("DowdLoad", BindingFlags.Instance | BindingFlags.NonPublic);
            using (HttpListener web = new HttpListener())
            using (CMultiUploadFile form = new CMultiUploadFile { BilPgm = "DRPSO" })
            {
                web.Prefixes.Add("http://127.0.0.1:" + port + "/");
                web.Start();
                // The first request fails, the next answers the file.
                new System.Threading.Thread(() => { try { foreach (int status in new[] { 500, 200 }) { HttpListenerContext c = web.GetContext(); c.Response.StatusCode = status; c.Response.OutputStream.Write(new byte[] { 110, 101, 119 }, 0, 3); c.Response.Close(); } } catch { } }).Start();
                // SystemAddress is global configuration, so it points at the local listener only
                // for this call and is put back in finally.
                XmlConfig.AppSettings["SystemAddress"] = "http://127.0.0.1:" + port + "/ERP/";
                // Reflection writes the method's out or ref value back into args, so args[0] holds
                // the local path after the call.
                object[] args = { null, "F1", name, "Read" };
                try { Assert.True((bool)dowdLoad.Invoke(form, args)); }
                finally { XmlConfig.AppSettings["SystemAddress"] = site; }
                Assert.Equal("new", File.ReadAllText((string)args[0]));
                // While a viewer holds the copy open, viewing it again tells the user and goes no further.
                int messages = 0;
                // FileShare.None makes any other open of the copy fail, as when a viewer holds it.
                using (File.Open((string)args[0], FileMode.Open, FileAccess.Read, FileShare.None))
                using (DismissMessages(form, () => messages++))
                    Assert.False((bool)dowdLoad.Invoke(form, new object[] { null, "F1", name, "Read" }));
                Assert.Equal(1, messages);
            }
            File.Delete(Path.GetTempPath() + name);
        }
    }
}
