/*
 * A throwaway HTTP server for the loader tests. The constructor creates a fresh temp root, picks a
 * free loopback port and starts a background thread that accepts requests and answers each on the
 * thread pool. Put writes files under the root from '/'-separated paths. Answer maps request paths
 * back to those files, returns 404 for missing ones and honours one Range header with 206. Dispose
 * stops the listener and deletes the root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Loader.Tests
{
    /// <summary>Serves a temporary folder on 127.0.0.1 (with byte ranges) and counts the requests per path.</summary>
    public sealed class TestSite : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Ends with a separator so relative paths can be appended by plain concatenation.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "site" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        public readonly string Address;
        public readonly List<string> Requests = new List<string>();
        /// <summary>Answers without a content length (chunked), as a compressing server does.</summary>
        public bool Chunked;

        public TestSite()
        {
            Directory.CreateDirectory(Root);
            // Port 0 lets the OS choose; the port is released again before HttpListener claims it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Address = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Address);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Put(string path, byte[] data)
        {
            string file = Root + path.Replace('/', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, data);
            return file;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext c;
                // GetContext throws once Dispose closes the listener, which ends this loop.
                try { c = _listener.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(c));
            }
        }

        private void Answer(HttpListenerContext c)
        {
            try
            {
                // Unescaped and stripped of the leading slash, so the recorded path matches what
                // Put was given, e.g. 'UserControls/A.dll'.
                string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/');
                // Locked because answers run concurrently on pool threads.
                lock (Requests) Requests.Add(path);
                string file = Root + path.Replace('/', Path.DirectorySeparatorChar);
                if (!File.Exists(file)) { c.Response.StatusCode = 404; c.Response.Close(); return; }
                byte[] data = File.ReadAllBytes(file);
                long start = 0, end = data.Length - 1;
                string range = c.Request.Headers["Range"];
                if (range != null)
                {
                    // Parses only 'bytes=start-end' or 'bytes=start-'. For example, 'bytes=500-'
                    // on a 1000-byte file keeps end at 999 and sends 500 bytes; a larger end is
                    // capped at the last byte.
                    string[] r = range.Substring("bytes=".Length).Split('-');
                    start = long.Parse(r[0]);
                    if (r[1] != "") end = Math.Min(end, long.Parse(r[1]));
                    c.Response.StatusCode = 206;
                }
                // With SendChunked no length is sent, so a client must read until the stream ends.
                if (Chunked) c.Response.SendChunked = true;
                else c.Response.ContentLength64 = end - start + 1;
                c.Response.OutputStream.Write(data, (int)start, (int)(end - start + 1));
                c.Response.Close();
            }
            catch { try { c.Response.Abort(); } catch { } }
        }

        public void Dispose()
        {
            _listener.Close();
            // Deletion errors are ignored, for example a file still held open.
            try { Directory.Delete(Root, true); } catch { }
        }

        /// <summary>
        /// Each call makes a new empty folder ending in a separator; it is not deleted afterwards.
        /// </summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "local" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
