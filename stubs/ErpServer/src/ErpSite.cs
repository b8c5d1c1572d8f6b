// Stands in for the ERP server's web site: one HttpListener on 127.0.0.1:PORT serving, under
// /ERP/, the site files, Login.aspx (its CheckDictDate answer is GLOBAL_SET CHECK_DICT_DATE, else True), ClearCache.ashx,
// the shared-document download (KMLogin.aspx?onlineedit=T), the licence checks (always refused) and the
// .NET Remoting objects at /ERP/REMOTING/<name>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace ErpServer
{
    public class ErpSite
    {
        public const string SiteName = "ERP";

        private readonly int port;
        private readonly string siteFolder;
        private readonly List<string> packageFolders;
        private readonly HttpListener listener = new HttpListener();
        private RemotingHost remoting;

        public Database Db { get; private set; }

        /// <summary>The site address the client takes as SystemAddress.</summary>
        public string Address { get { return "http://127.0.0.1:" + port + "/" + SiteName + "/"; } }

        public ErpSite(int port, string siteFolder, string dbFile, IEnumerable<string> packageFolders)
        {
            this.port = port;
            this.siteFolder = Path.Combine(siteFolder, SiteName);
            this.packageFolders = new List<string>(packageFolders ?? new string[0]);
            Db = new Database(dbFile, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", "schema.sql"));
        }

        public void Start()
        {
            Db.Create();
            remoting = new RemotingHost(Db);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread t = new Thread(Loop) { IsBackground = true, Name = "ErpSite" };
            t.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            try
            {
                // The client joins paths with "\" and "//" (SystemAddress + @"\Login.aspx").
                string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).Replace('\\', '/');
                while (path.Contains("//"))
                    path = path.Replace("//", "/");
                string prefix = "/" + SiteName + "/";
                if (!path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    Send(ctx, 404, "text/plain", "Not found");
                    return;
                }
                string rest = path.Substring(prefix.Length);
                string lower = rest.ToLowerInvariant();
                string file = Path.GetFileName(lower);

                if (lower.StartsWith("remoting/"))
                    remoting.Handle(ctx, rest.Substring("remoting/".Length));
                else if (IsLicenceCheck(file))
                    // Licence and registration checks stay in force: this stand-in never authorises.
                    Send(ctx, 200, "text/plain", "Not authorized: no licence server.");
                else if (file == "login.aspx" || rest.Length == 0) // the site's default page
                    Send(ctx, 200, ctx.Request.QueryString["CheckDictDate"] == "T" ? "text/plain" : "text/html",
                         ctx.Request.QueryString["CheckDictDate"] == "T" ? Db.Setting("CHECK_DICT_DATE", "True") : "<html><body>ERP</body></html>");
                else if (file == "kmlogin.aspx" && ctx.Request.QueryString["onlineedit"] == "T")
                {
                    // A shared document's content for OfficeEditContainer (OfficeEdit.rem keeps it).
                    byte[] content = new OfficeEditService(Db).Content(ctx.Request.QueryString["from"], ctx.Request.QueryString["fileid"],
                                                                        Convert.ToInt64(ctx.Request.QueryString["startPos"] ?? "0"));
                    if (content == null)
                        Send(ctx, 404, "text/plain", "Not found");
                    else
                        Send(ctx, 200, "application/octet-stream", content);
                }
                else if (file == "clearcache.ashx")
                    Send(ctx, 200, "text/plain", ClearCache(ctx.Request.QueryString["is2020"]));
                else if (lower == "usercontrols/packages.xml")
                    Send(ctx, 200, "text/xml", PackagesXml());
                else if (lower == "siteurl.xml")
                    Send(ctx, 200, "text/xml", "<?xml version=\"1.0\" standalone=\"yes\"?>\r\n<NewDataSet><Table><UrlAdr>" + Address + "</UrlAdr></Table></NewDataSet>");
                else
                {
                    string found = FindFile(rest);
                    if (found == null)
                        Send(ctx, 404, "text/plain", "Not found");
                    else
                        Send(ctx, 200, ContentType(found), File.ReadAllBytes(found));
                }
            }
            catch (Exception ex)
            {
                try { Send(ctx, 500, "text/plain", ex.Message); } catch { }
            }
        }

        private static bool IsLicenceCheck(string file)
        {
            return file.StartsWith("verifyhdl") || file.Contains("register") || file.Contains("licen");
        }

        private string ClearCache(string is2020)
        {
            remoting.ClearCache();
            // Asked by the login-server path whether this is the newer service: it is not.
            return is2020 == "T" ? "" : "OK";
        }

        /// <summary>A path under the site folder, or a build DLL under UserControls/, found without regard to case.</summary>
        private string FindFile(string rest)
        {
            string found = Resolve(siteFolder, rest);
            if (found == null && rest.StartsWith("UserControls/", StringComparison.OrdinalIgnoreCase))
            {
                string name = rest.Substring("UserControls/".Length);
                foreach (string folder in packageFolders)
                    if ((found = Resolve(folder, name)) != null)
                        break;
            }
            return found;
        }

        private static string Resolve(string root, string rest)
        {
            string current = Path.GetFullPath(root);
            foreach (string part in rest.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part == ".." || part == "." || !Directory.Exists(current))
                    return null;
                string next = null;
                foreach (string entry in Directory.GetFileSystemEntries(current))
                    if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase))
                    {
                        next = entry;
                        break;
                    }
                if (next == null)
                    return null;
                current = next;
            }
            return File.Exists(current) ? current : null;
        }

        /// <summary>
        /// UserControls/Packages.xml in the form 018's AssemblyCensor reads: one Package per file of
        /// the site's UserControls folder and of each --packages folder (the build's DLLs), dated by
        /// the file's time.
        /// </summary>
        public string PackagesXml()
        {
            Dictionary<string, string> files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            List<string> folders = new List<string> { Path.Combine(siteFolder, "UserControls") };
            folders.AddRange(packageFolders);
            foreach (string folder in folders)
            {
                if (!Directory.Exists(folder))
                    continue;
                foreach (string f in Directory.GetFiles(folder))
                {
                    string ext = Path.GetExtension(f).ToLowerInvariant();
                    if (ext == ".xml" || ext == ".dll" || ext == ".exe" || ext == ".zip" || ext == ".resources" || ext == ".config")
                        if (!files.ContainsKey(Path.GetFileName(f)) && !Path.GetFileName(f).Equals("Packages.xml", StringComparison.OrdinalIgnoreCase))
                            files[Path.GetFileName(f)] = f;
                }
            }
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Packages");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, string> f in files)
            {
                XmlElement p = doc.CreateElement("Package");
                p.SetAttribute("FileName", f.Key);
                p.SetAttribute("Date", File.GetLastWriteTime(f.Value).ToString("yyyy-MM-dd HH:mm:ss"));
                XmlElement e = doc.CreateElement("File");
                e.InnerText = f.Key;
                p.AppendChild(e);
                root.AppendChild(p);
            }
            return doc.OuterXml;
        }

        private static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".xml": return "text/xml";
                case ".htm":
                case ".html": return "text/html";
                case ".js": return "application/javascript";
                default: return "application/octet-stream";
            }
        }

        private static void Send(HttpListenerContext ctx, int status, string type, string body)
        {
            Send(ctx, status, type + "; charset=utf-8", Encoding.UTF8.GetBytes(body));
        }

        private static void Send(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.OutputStream.Close();
        }
    }
}
