// Stand-in for SQL Server, used because no SQL Server can be had here.
// Listens on 127.0.0.1 and speaks the parts of TDS 7.4 that Mono's System.Data.SqlClient uses:
// PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql, transaction manager requests, attention.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public sealed class TdsServer : IDisposable
    {
        readonly TcpListener listener;
        readonly List<TcpClient> clients = new List<TcpClient>();
        Thread acceptThread;
        volatile bool running;

        public string DataFolder { get; }
        public int Port { get; private set; }

        /// <param name="port">0 picks a free port (read Port after Start).</param>
        public TdsServer(int port, string dataFolder)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            listener = new TcpListener(IPAddress.Loopback, port);
            Port = port;
        }

        public void Start()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "tds-accept" };
            acceptThread.Start();
        }

        public void Stop()
        {
            if (!running) return;
            running = false;
            listener.Stop();
            lock (clients) { foreach (var c in clients) c.Close(); clients.Clear(); }
        }

        public void Dispose() => Stop();

        /// <summary>Runs a T-SQL script (batches split by lines holding only GO) on a catalog; throws on the first error.</summary>
        public void RunScript(string catalog, string scriptPath) => RunSql(catalog, File.ReadAllText(scriptPath));

        public void RunSql(string catalog, string script)
        {
            using (var db = new CatalogDb(DataFolder, catalog))
                foreach (string batch in SqlRewriter.SplitBatches(script))
                    foreach (var result in db.Execute(batch, null))
                        if (result.Error != null)
                            throw new InvalidOperationException($"{catalog}: {ErrorMap.Message(result.Error)}\nin batch:\n{batch}", result.Error);
        }

        void AcceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { if (running) continue; return; }
                client.NoDelay = true;
                lock (clients) clients.Add(client);
                new Thread(() =>
                {
                    try { new TdsSession(client.GetStream(), DataFolder).Run(); }
                    finally { lock (clients) clients.Remove(client); client.Close(); }
                }) { IsBackground = true, Name = "tds-connection" }.Start();
            }
        }
    }

    /// <summary>SQLite messages to SQL Server error numbers, so callers see the SqlException.Number they expect.</summary>
    static class ErrorMap
    {
        /// <summary>Set SQLSTANDIN_TRACE=1 to print every statement and error to stderr.</summary>
        public static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1";

        public static void Log(string text) { if (Trace) Console.Error.WriteLine("[sql-standin] " + text); }

        static readonly (string Text, int Number)[] Numbers =
        {
            ("UNIQUE constraint failed", 2627), ("FOREIGN KEY constraint failed", 547), ("CHECK constraint failed", 547),
            ("NOT NULL constraint failed", 515), ("no such table", 208), ("no such column", 207),
            ("syntax error", 102), ("database is locked", 1222), ("already exists", 2714),
        };

        public static string Message(Exception e)
        {
            // Mono.Data.Sqlite: "<result code text>\n<SQLite's message>"; keep SQLite's message
            string m = e.Message.Replace("\r", "").Trim();
            return e is Mono.Data.Sqlite.SqliteException && m.Contains("\n") ? m.Substring(m.LastIndexOf('\n') + 1) : m.Replace('\n', ' ');
        }

        /// <summary>
        /// Numbers come from matching SQLite message text, and anything unmatched becomes 50000,
        /// the number SQL Server keeps for user-raised messages, instead of the specific number SQL
        /// Server would report.
        /// </summary>
        public static int Number(Exception e) => Numbers.FirstOrDefault(n => e.Message.IndexOf(n.Text, StringComparison.OrdinalIgnoreCase) >= 0).Number is int n && n != 0 ? n : 50000;
    }

    /// <summary>One client connection: one thread, one SQLite connection to its catalog.</summary>
    sealed class TdsSession
    {
        const string ServerName = "SqlServerStandIn";
        readonly Stream stream;
        readonly string dataFolder;
        CatalogDb db;
        int packetSize = 4096;
        long transactionId;

        public TdsSession(Stream stream, string dataFolder) { this.stream = stream; this.dataFolder = dataFolder; }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte[] message = ReadMessage(out byte type, out byte status);
                    if (message == null) return;
                    ErrorMap.Log($"packet type {type}, {message.Length} bytes");
                    // On a reset-connection request only an open transaction is rolled back; SQL
                    // Server also resets session state such as SET options and temporary tables.
                    if ((status & 0x08) != 0 && db != null && db.InTransaction) db.Rollback();   // connection reset from the pool
                    switch (type)
                    {
                        case Tds.PreLogin: SendPreLogin(); break;
                        case Tds.Login7: Login(message); break;
                        case Tds.SqlBatch: SqlBatch(message); break;
                        case Tds.Rpc: Rpc(message); break;
                        case Tds.TransactionManager: TransactionRequest(message); break;
                        case Tds.Attention: var w = new TokenWriter(); w.Done(Tds.Done, Tds.DoneAttn, 0, 0); Send(w); break;
                        default: var e = new TokenWriter(); e.Error(50000, $"TDS packet type {type} is not handled by the stand-in", ServerName); e.Done(Tds.Done, Tds.DoneError, 0, 0); Send(e); break;
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally { db?.Dispose(); }
        }

        byte[] ReadMessage(out byte type, out byte status)
        {
            var body = new MemoryStream();
            var header = new byte[8];
            type = status = 0;
            do
            {
                if (!ReadFully(header, 8)) return null;
                type = header[0];
                status = header[1];
                int length = (header[2] << 8) | header[3];
                var data = new byte[length - 8];
                if (!ReadFully(data, data.Length)) return null;
                body.Write(data, 0, data.Length);
            } while ((status & 0x01) == 0);
            return body.ToArray();
        }

        bool ReadFully(byte[] buffer, int count)
        {
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        void Send(TokenWriter w) => Tds.Send(stream, Tds.Reply, w.ToArray(), packetSize);

        void SendPreLogin()
        {
            // options: version, encryption (2 = not supported), instance, thread id (empty), MARS (0)
            byte[][] values = { new byte[] { 11, 0, 0x08, 0x34, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            var w = new TokenWriter();
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                w.Byte((byte)i); w.Byte((byte)(offset >> 8)); w.Byte((byte)offset); w.Byte(0); w.Byte((byte)values[i].Length);
                offset += values[i].Length;
            }
            w.Byte(0xFF);
            foreach (var v in values) w.Bytes(v);
            Send(w);
        }

        void Login(byte[] m)
        {
            // The user name and password in LOGIN7 are never read, so any login succeeds, where
            // SQL Server checks them; an empty database name falls back to master rather than to
            // the login's default database.
            int requested = BitConverter.ToInt32(m, 8);
            int dbOffset = BitConverter.ToUInt16(m, 68), dbLength = BitConverter.ToUInt16(m, 70);
            string catalog = Encoding.Unicode.GetString(m, dbOffset, dbLength * 2);
            if (catalog.Length == 0) catalog = "master";
            var w = new TokenWriter();
            try { db = new CatalogDb(dataFolder, catalog); }
            catch (Exception e)
            {
                w.Error(4060, $"Cannot open database \"{catalog}\": {ErrorMap.Message(e)}", ServerName);
                w.Done(Tds.Done, Tds.DoneError, 0, 0);
                Send(w);
                return;
            }
            if (requested >= 512 && requested <= 32767) packetSize = requested;
            w.EnvChange(1, catalog, "master");
            w.EnvChange(7, Tds.Collation, new byte[0]);
            w.LoginAck("Microsoft SQL Server");
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.Done(Tds.Done, 0, 0, 0);
            Send(w);
            ErrorMap.Log($"login to {catalog}, packet size {packetSize}");
        }

        static int SkipAllHeaders(byte[] m) => m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;

        void SqlBatch(byte[] m)
        {
            int start = SkipAllHeaders(m);
            string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
            Send(Execute(sql, null, false));
        }

        void Rpc(byte[] m)
        {
            var r = new RpcReader(m, SkipAllHeaders(m));
            string proc = r.ProcedureName();
            r.UShort(); // option flags
            var values = new List<KeyValuePair<string, object>>();
            try { while (!r.AtEnd) values.Add(r.Parameter()); }
            catch (Exception e) { SendError(e, Tds.DoneProc); return; }
            if (proc != "sp_executesql" || values.Count == 0)
            {
                SendError(new InvalidOperationException($"Could not find stored procedure '{proc}' (the stand-in only serves sp_executesql)."), Tds.DoneProc, 2812);
                return;
            }
            // The first two values are the statement and its parameter declaration; the
            // declaration is dropped, so the declared parameter types are not applied as SQL
            // Server would apply them.
            var parameters = values.Skip(2).ToDictionary(p => p.Key, p => p.Value, StringComparer.OrdinalIgnoreCase);
            Send(Execute(values[0].Value as string ?? "", parameters, true));
        }

        ushort XactStatus => db != null && db.InTransaction ? Tds.DoneInXact : (ushort)0;

        TokenWriter Execute(string sql, IDictionary<string, object> parameters, bool inProc)
        {
            var w = new TokenWriter();
            if (db == null) { w.Error(4060, "Not logged in", ServerName); w.Done(Tds.Done, Tds.DoneError, 0, 0); return w; }
            var results = db.Execute(sql, parameters).ToList();
            for (int i = 0; i < results.Count; i++)
            {
                var r = results[i];
                if (r.Error == null && r.Names != null)
                {
                    var rows = new TokenWriter();
                    try { rows.ResultSet(r); w.Append(rows); }
                    catch (Exception e) { r.Error = e; }
                }
                // Any error ends the rest of the batch here, while SQL Server goes on to the next
                // statement after statement-level errors such as constraint violations unless
                // XACT_ABORT is on.
                if (r.Error != null)
                {
                    ErrorMap.Log(r.Error.ToString());
                    w.Error(ErrorMap.Number(r.Error), ErrorMap.Message(r.Error), ServerName);
                    if (inProc) { w.Done(Tds.DoneInProc, (ushort)(Tds.DoneError | XactStatus), r.Command, 0); break; }
                    w.Done(Tds.Done, (ushort)(Tds.DoneError | XactStatus), r.Command, 0);
                    return w;
                }
                bool counted = r.Command != 0 && r.Count >= 0;
                bool last = i == results.Count - 1;
                ushort status = (ushort)((counted ? Tds.DoneCount : 0) | XactStatus | (inProc || !last ? Tds.DoneMore : 0));
                w.Done(inProc ? Tds.DoneInProc : Tds.Done, status, r.Command, counted ? r.Count : 0);
            }
            if (inProc)
            {
                bool failed = results.Any(r => r.Error != null);
                w.Byte(0x79); w.Int(failed ? 1 : 0);   // RETURNSTATUS
                w.Done(Tds.DoneProc, (ushort)((failed ? Tds.DoneError : 0) | XactStatus), 0, 0);
            }
            else if (results.Count == 0) w.Done(Tds.Done, XactStatus, 0, 0);
            return w;
        }

        void SendError(Exception e, byte doneToken, int number = 0)
        {
            var w = new TokenWriter();
            ErrorMap.Log(e.ToString());
            w.Error(number != 0 ? number : ErrorMap.Number(e), ErrorMap.Message(e), ServerName);
            w.Done(doneToken, (ushort)(Tds.DoneError | XactStatus), 0, 0);
            Send(w);
        }

        void TransactionRequest(byte[] m)
        {
            int pos = SkipAllHeaders(m);
            int request = BitConverter.ToUInt16(m, pos);
            var w = new TokenWriter();
            try
            {
                byte[] descriptor = BitConverter.GetBytes(transactionId);
                // Only begin, commit and rollback are served; the isolation level and transaction
                // name sent with begin are ignored, and save-point requests, which SQL Server
                // carries out, come back as errors.
                switch (request)
                {
                    case 5: // begin
                        db.Begin();
                        transactionId++;
                        w.EnvChange(8, BitConverter.GetBytes(transactionId), new byte[0]);
                        break;
                    case 7: // commit
                        db.Commit();
                        w.EnvChange(9, new byte[0], descriptor);
                        break;
                    case 8: // rollback
                        if (db.InTransaction) db.Rollback();
                        w.EnvChange(10, new byte[0], descriptor);
                        break;
                    default: throw new NotSupportedException($"transaction request {request} is not handled by the stand-in");
                }
                w.Done(Tds.Done, XactStatus, 0, 0);
                Send(w);
            }
            catch (Exception e) { SendError(e, Tds.Done); }
        }
    }
}
