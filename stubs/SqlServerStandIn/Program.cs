// Stand-in for SQL Server, used because no SQL Server can be had here.
// Command line: SqlServerStandIn.exe --port N --data DIR [--script catalog=path ...]
// Runs the scripts, then serves on 127.0.0.1:N until killed (SIGTERM or Ctrl-C).
using System;
using System.Collections.Generic;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>
    /// Parses --port, --data and catalog=path pairs, runs every script before serving, and then
    /// waits for Ctrl-C. An odd argument count or an unknown switch exits with code 2, and a
    /// failing script exits with code 1.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 1433;
            string data = "data";
            var scripts = new List<KeyValuePair<string, string>>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--script":
                        int eq = args[i + 1].IndexOf('=');
                        if (eq <= 0) return Usage();
                        scripts.Add(new KeyValuePair<string, string>(args[i + 1].Substring(0, eq), args[i + 1].Substring(eq + 1)));
                        break;
                    default: return Usage();
                }
            }
            if (args.Length % 2 != 0) return Usage();

            var server = new TdsServer(port, data);
            try
            {
                foreach (var script in scripts) server.RunScript(script.Key, script.Value);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("script failed: " + e.Message);
                return 1;
            }
            server.Start();
            Console.WriteLine($"listening on 127.0.0.1:{server.Port}");
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: SqlServerStandIn.exe --port N --data DIR [--script catalog=path ...]");
            return 2;
        }
    }
}
