// Stands in for the ERP server (web site and .NET Remoting objects): the entry point.
// Usage: mono ErpServer.exe PORT [--site FOLDER] [--db FILE] [--packages FOLDER]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ErpServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: mono ErpServer.exe PORT [--site FOLDER] [--db FILE] [--packages FOLDER]...");
                return 2;
            }
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string site = Path.Combine(baseDir, "site");
            string db = Path.Combine(baseDir, "erp.db");
            List<string> packages = new List<string>();
            // Options are read in pairs from index 1: an unknown option is skipped along with its
            // value, and a last option with no value is ignored.
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--site": site = args[i + 1]; break;
                    case "--db": db = args[i + 1]; break;
                    case "--packages": packages.Add(args[i + 1]); break;
                }
            }
            ErpSite server = new ErpSite(port, site, db, packages);
            server.Start();
            Console.WriteLine("ERP server stand-in listening at " + server.Address);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
