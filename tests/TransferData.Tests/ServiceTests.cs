using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "service start/stop" and job "schema update at start": the real service, in its own
    /// AppDomain whose config points it at the fixture's databases, applies Script.txt to the source
    /// catalog, starts its loops and stops again. Unloading the domain ends the loops.
    /// </summary>
    [Collection("databases")]
    public class ServiceTests
    {
        private readonly DatabaseFixture _fixture;

        public ServiceTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void OnStartUpdatesTheSourceSchemaAndStartsTheLoopsAndOnStopReturns()
        {
            var databases = _fixture.NewDatabases();
            string emptySource = "Service" + Guid.NewGuid().ToString("N");
            using (var service = new ServiceDomain(databases, emptySource))
            {
                service.Call("OnStart", new object[] { new string[0] });
                string played = service.WaitForFirstPasses(60, out _, "ProcessTransferBasicData", "ProcessTransferDashboard");
                service.Call("OnStop", new object[0]);

                Assert.Contains("Next play for ProcessTransferBasicData", played);
                Assert.Contains("Next play for ProcessTransferDashboard", played);
                using (var source = new SqlConnection(databases.Source.Replace(new SqlConnectionStringBuilder(databases.Source).InitialCatalog, emptySource)))
                    Assert.Equal(0, source.Query<int>("SELECT COUNT(*) FROM Closing").Single());
            }
        }
    }

    /// <summary>
    /// The real service in its own AppDomain, whose config points it at a test's destination and store and at the
    /// source catalog given; disposing unloads the domain, which ends the loops.
    /// </summary>
    public sealed class ServiceDomain : IDisposable
    {
        private readonly string _info = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Info", "Info" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
        private readonly long _infoBefore;
        private readonly string _configFile;
        private readonly AppDomain _domain;
        private readonly ServiceRunner _runner;

        public ServiceDomain(Databases databases, string sourceCatalog)
        {
            var destination = new SqlConnectionStringBuilder(databases.Destination);
            _infoBefore = File.Exists(_info) ? new FileInfo(_info).Length : 0;
            var config = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            foreach (var setting in config.Descendants("add"))
            {
                string key = (string)setting.Attribute("key");
                if (key == "ServerNameSource" || key == "ServerName" || key == "StoreServerNameSource") setting.SetAttributeValue("value", destination.DataSource);
                if (key == "DatabaseNameSource") setting.SetAttributeValue("value", sourceCatalog);
                if (key == "DatabaseName") setting.SetAttributeValue("value", destination.InitialCatalog);
                if (key == "StoreDatabaseName") setting.SetAttributeValue("value", new SqlConnectionStringBuilder(databases.Store).InitialCatalog);
            }
            _configFile = Path.Combine(Path.GetTempPath(), "service" + Guid.NewGuid().ToString("N") + ".config");
            config.Save(_configFile);
            _domain = AppDomain.CreateDomain("service", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = _configFile
            });
            _runner = (ServiceRunner)_domain.CreateInstanceAndUnwrap(typeof(ServiceRunner).Assembly.FullName, typeof(ServiceRunner).FullName);
        }

        public void Call(string method, object[] arguments) => _runner.Call(method, arguments);

        /// <summary>What the service wrote to today's Info\ file since it was made.</summary>
        public string Played()
        {
            if (!File.Exists(_info)) return "";
            using (var stream = new FileStream(_info, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(_infoBefore, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        /// <summary>
        /// Waits up to the seconds given until each loop has logged its next play; gives what was played, and in
        /// firstSeen when the first of them was seen (half a second after it was logged at the latest).
        /// </summary>
        public string WaitForFirstPasses(int seconds, out DateTime firstSeen, params string[] loops)
        {
            DateTime? first = null;
            string played = Played();
            for (int i = 0; ; i++)
            {
                if (first == null && loops.Any(loop => played.Contains("Next play for " + loop + " "))) first = DateTime.Now;
                if (i >= seconds * 2 || loops.All(loop => played.Contains("Next play for " + loop + " "))) break;
                Thread.Sleep(500);
                played = Played();
            }
            firstSeen = first ?? DateTime.Now;
            return played;
        }

        public void Dispose()
        {
            AppDomain.Unload(_domain);
            File.Delete(_configFile);
        }
    }

    /// <summary>
    /// Lives in the service's AppDomain: makes the service there and calls its protected members.
    /// </summary>
    public class ServiceRunner : MarshalByRefObject
    {
        private readonly TransferDataService _service = new TransferDataService();

        public void Call(string method, object[] arguments)
        {
            typeof(TransferDataService).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_service, arguments);
        }
    }
}
