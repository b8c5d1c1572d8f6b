/*
 * Tests the download components against a local TestSite. MultiDownLoader splits one file into
 * byte ranges fetched on several threads. MultiDownLoadDialog and SingleDownLoadDialog fetch file
 * lists while shown modally, and DownLoadFile on the single-file dialogs is also called directly.
 * Every modal dialog gets a 20-second WinForms timer that closes it, so a stalled download fails
 * the test instead of blocking it. Some tests set private fields by reflection to reach states
 * that are hard to produce over the network, and one tracks which thread raises control events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Priratec.Net;
using Xunit;

namespace Loader.Tests
{
    public class DownloadTests
    {
        [Fact]
        public void MultiDownLoader_FetchesFileInRangesWithSameBytes()
        {
            using (var site = new TestSite())
            {
                // 1000003 is not a multiple of 4, so the ranges cannot all be equal; the seeded
                // Random gives the same bytes on every run.
                byte[] data = new byte[1000003];
                new Random(7).NextBytes(data);
                site.Put("big.bin", data);
                string local = TestSite.NewFolder();
                int threads = 0;
                long done = 0;
                var finished = new ManualResetEvent(false);
                // The callback runs on download threads: Prepared reports the thread count and
                // Loading the bytes done in a step. Those are summed with Interlocked because
                // several threads add at once. Finished releases the wait.
                new MultiDownLoader(site.Address, local, "big.bin", 4, a =>
                {
                    if (a.Action == MultiDownLoader.EDownLoadAction.Prepared) threads = a.TotalThreads;
                    if (a.Action == MultiDownLoader.EDownLoadAction.Loading) Interlocked.Add(ref done, a.DoneData);
                    if (a.Action == MultiDownLoader.EDownLoadAction.Finished) finished.Set();
                }).Start();
                Assert.True(finished.WaitOne(30000));
                // A short pause lets Loading callbacks still running on other threads be counted
                // before the totals are read.
                Thread.Sleep(200);
                Assert.Equal(4, threads);
                // The slack of 3 allows one extra byte at each of the three boundaries between
                // four ranges.
                Assert.InRange(done, data.Length, data.Length + 3);
                Assert.Equal(data, File.ReadAllBytes(local + "big.bin"));
            }
        }

        [Fact]
        public void MultiDownLoadDialog_FetchesFiles()
        {
            using (var site = new TestSite())
            {
                site.Put("a.dll", new byte[] { 1, 2, 3 });
                site.Put("b.dll", new byte[600000]);
                site.Put("c.dll", new byte[900000]);
                string local = TestSite.NewFolder();
                using (var dialog = new MultiDownLoadDialog { RemotingPath = site.Address, LocalPath = local, FileList = new ArrayList { "a.dll", "b.dll", "c.dll" } })
                using (var guard = new System.Windows.Forms.Timer { Interval = 20000 })
                {
                    // A Close from the timer makes ShowDialog return Cancel rather than OK, so a
                    // stalled download fails the assert instead of hanging.
                    guard.Tick += (s, e) => dialog.Close();
                    guard.Start();
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                }
                // Only the two larger files' lengths are checked; they are big enough to need more
                // than one read.
                Assert.Equal(600000, new FileInfo(local + "b.dll").Length);
                Assert.Equal(900000, new FileInfo(local + "c.dll").Length);
            }
        }

        [Fact]
        public void MultiDownLoadDialog_GoesOnWhenTheLastFileFinishedBeforeItsPrepared()
        {
            using (var dialog = new MultiDownLoadDialog())
            {
                var t = typeof(MultiDownLoadDialog);
                var f = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                // The only file is in flight no more (its Finished came first): nothing is left to wait for.
                t.GetField("_monitorsHt", f).SetValue(dialog, new Hashtable());
                t.GetField("_fileList", f).SetValue(dialog, new ArrayList { "a.dll" });
                // The Prepared arguments describe a.dll as 3 bytes on one thread. The handler runs
                // on its own thread, stored as _downLoadThread, so the test can time it.
                var prepared = new MultiDownLoader.MultiThreadArgs("1", "a.dll", 0, 3, 3, MultiDownLoader.EDownLoadAction.Prepared, 0, 1);
                var loop = new Thread(() => t.GetMethod("DownLoadHandler", f).Invoke(dialog, new object[] { prepared })) { IsBackground = true };
                t.GetField("_downLoadThread", f).SetValue(dialog, loop);
                loop.Start();
                // The 3-second Join fails the test if DownLoadHandler keeps waiting for a file
                // that will never report again.
                Assert.True(loop.Join(3000));
            }
        }

        [Fact]
        public void SingleDownLoadDialog_FetchesFiles()
        {
            using (var site = new TestSite())
            {
                site.Put("a.dll", new byte[] { 1, 2, 3 });
                // The subfolder path checks that the dialog creates sub under the empty local
                // folder itself.
                site.Put("sub/b.dll", new byte[] { 4, 5 });
                string local = TestSite.NewFolder();
                using (var dialog = new SingleDownLoadDialog())
                using (var guard = new System.Windows.Forms.Timer { Interval = 20000 })
                {
                    guard.Tick += (s, e) => dialog.Close();
                    guard.Start();
                    dialog.RemotingPath = site.Address;
                    dialog.LocalPath = local;
                    dialog.FileList = new ArrayList { "a.dll", "sub/b.dll" };
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                }
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(local + "a.dll"));
                Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(local + "sub/b.dll"));
                // No BackupFiles folder appears when the local folder started empty.
                Assert.False(Directory.Exists(local + "BackupFiles"));
            }
        }

        [Fact]
        public void SingleDownLoadDialogs_ChangeTheirControlsOnTheirOwnThread()
        {
            Assert.Empty(ChangesOffOwnThread(new SingleDownLoadDialog()));
            Assert.Empty(ChangesOffOwnThread(new SingleDownLoadDialog20()));
        }

        /// <summary>
        /// Walks the dialog's control tree breadth-first, hooking TextChanged on every control and
        /// FormClosing on the form. It records the name of any event raised on a thread other than
        /// the test's, so an empty result means every change ran on the owning thread.
        /// </summary>
        private static List<string> ChangesOffOwnThread(Form dialog)
        {
            var off = new List<string>();
            using (var site = new TestSite())
            using (dialog)
            using (var guard = new System.Windows.Forms.Timer { Interval = 20000 })
            {
                site.Put("a.dll", new byte[] { 1, 2, 3 });
                Thread own = Thread.CurrentThread;
                var all = new Queue<Control>(new Control[] { dialog });
                while (all.Count > 0)
                {
                    Control c = all.Dequeue();
                    // Locked because worker threads may add to the list at the same time.
                    c.TextChanged += (s, e) => { if (Thread.CurrentThread != own) lock (off) off.Add(((Control)s).Name); };
                    foreach (Control k in c.Controls) all.Enqueue(k);
                }
                dialog.FormClosing += (s, e) => { if (Thread.CurrentThread != own) lock (off) off.Add("closing"); };
                guard.Tick += (s, e) => dialog.Close();
                guard.Start();
                // Set by reflection because the method takes a plain Form while both dialog types
                // expose these properties.
                dialog.GetType().GetProperty("RemotingPath").SetValue(dialog, site.Address);
                dialog.GetType().GetProperty("LocalPath").SetValue(dialog, TestSite.NewFolder());
                dialog.GetType().GetProperty("FileList").SetValue(dialog, new ArrayList { "a.dll" });
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }
            return off;
        }

        [Fact]
        public void SingleDownLoadDialogs_WriteAChunkedAnswer()
        {
            // Chunked makes the site omit Content-Length, so the dialogs cannot size the file from
            // the response.
            using (var site = new TestSite { Chunked = true })
            {
                site.Put("a.dll", new byte[] { 1, 2, 3 });
                string local = TestSite.NewFolder();
                // A one-byte stale copy is written first, so the assert proves the chunked answer
                // replaced it.
                File.WriteAllBytes(local + "a.dll", new byte[] { 9 });
                using (var dialog = new SingleDownLoadDialog())
                    Assert.True(dialog.DownLoadFile(site.Address, local, new ArrayList { "a.dll" }));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(local + "a.dll"));
                File.WriteAllBytes(local + "a.dll", new byte[] { 9 });
                using (var dialog = new SingleDownLoadDialog20())
                    Assert.True(dialog.DownLoadFile(site.Address, local, new ArrayList { "a.dll" }));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(local + "a.dll"));
            }
        }

        [Fact]
        public void SingleDownLoadDialog_RefusesPathOutsideLocalFolder()
        {
            string local = TestSite.NewFolder();
            using (var dialog = new SingleDownLoadDialog())
            {
                // The '..' path leads outside local. DownLoadFile throws a plain Exception whose
                // message names the invalid path, not a connection error from the port 1 address.
                var e = Assert.Throws<Exception>(() => dialog.DownLoadFile("http://127.0.0.1:1/", local, new ArrayList { "..\\x.dll" }));
                Assert.Contains("Invalid file path", e.Message);
            }
        }
    }
}
