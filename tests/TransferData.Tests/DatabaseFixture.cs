using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using SqlServerStandIn;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// One SQL Server stand-in for all tests, on a free loopback port with fresh SQLite files.
    /// Each test takes its own catalogs, made from the shipped schemas.
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        private static int _catalogNumber;
        private readonly TdsServer _server;

        public DatabaseFixture()
        {
            _server = new TdsServer(0, Path.Combine(Path.GetTempPath(), "transferdata-tests-" + Guid.NewGuid().ToString("N")));
            _server.Start();
        }

        /// <summary>
        /// A fresh source (payroll) and destination (portal) pair, with both schemas.
        /// </summary>
        public Databases NewDatabases()
        {
            int number = Interlocked.Increment(ref _catalogNumber);
            var databases = new Databases(ConnectionString("Payroll" + number), ConnectionString("Portal" + number), ConnectionString("Store" + number));
            _server.RunScript("Payroll" + number, Schema("Script.txt"));
            _server.RunScript("Portal" + number, Schema("Destination.sql"));
            _server.RunScript("Store" + number, Schema("Store.sql"));
            return databases;
        }

        /// <summary>
        /// The connection string in the form the service builds it from App.config's server
        /// settings (Enlist=false included, see there).
        /// </summary>
        private string ConnectionString(string catalog)
        {
            return "data source=127.0.0.1," + _server.Port + ";Enlist=false;initial catalog=" + catalog +
                   ";persist security info=True;user id=<db-user>;password=<db-password>; MultipleActiveResultSets=True;App=EntityFramework;";
        }

        private static string Schema(string file)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBScript", file);
        }

        /// <summary>
        /// What the repository wrote to today's Error\ file while the action ran (the tests of
        /// this collection run one at a time).
        /// </summary>
        public static string ErrorsLoggedDuring(Action action)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error", "Error" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
            long before = File.Exists(file) ? new FileInfo(file).Length : 0;
            action();
            if (!File.Exists(file)) return "";
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(before, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public void Dispose()
        {
            _server.Stop();
        }
    }

    /// <summary>
    /// The connection strings of one test's databases.
    /// </summary>
    public sealed class Databases
    {
        public Databases(string source, string destination, string store)
        {
            Source = source;
            Destination = destination;
            Store = store;
        }

        public string Source { get; }
        public string Destination { get; }
        public string Store { get; }

        public IDbConnection OpenSource() => new SqlConnection(Source);
        public IDbConnection OpenDestination() => new SqlConnection(Destination);
        public IDbConnection OpenStore() => new SqlConnection(Store);
    }

    [CollectionDefinition("databases")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
