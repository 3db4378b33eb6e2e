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
            var destination = new SqlConnectionStringBuilder(databases.Destination);
            string emptySource = "Service" + Guid.NewGuid().ToString("N");
            string info = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Info", "Info" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
            long infoBefore = File.Exists(info) ? new FileInfo(info).Length : 0;

            var config = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            foreach (var setting in config.Descendants("add"))
            {
                string key = (string)setting.Attribute("key");
                if (key == "ServerNameSource" || key == "ServerName" || key == "StoreServerNameSource") setting.SetAttributeValue("value", destination.DataSource);
                if (key == "DatabaseNameSource") setting.SetAttributeValue("value", emptySource);
                if (key == "DatabaseName") setting.SetAttributeValue("value", destination.InitialCatalog);
                if (key == "StoreDatabaseName") setting.SetAttributeValue("value", new SqlConnectionStringBuilder(databases.Store).InitialCatalog);
            }
            string configFile = Path.Combine(Path.GetTempPath(), emptySource + ".config");
            config.Save(configFile);

            var domain = AppDomain.CreateDomain("service", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configFile
            });
            try
            {
                var runner = (ServiceRunner)domain.CreateInstanceAndUnwrap(typeof(ServiceRunner).Assembly.FullName, typeof(ServiceRunner).FullName);
                runner.Call("OnStart", new object[] { new string[0] });
                string played = "";
                for (int i = 0; i < 120 && !(played.Contains("ProcessTransferBasicData") && played.Contains("ProcessTransferDashboard")); i++)
                {
                    Thread.Sleep(500);
                    played = ReadFrom(info, infoBefore);
                }
                runner.Call("OnStop", new object[0]);

                Assert.Contains("Next play for ProcessTransferBasicData", played);
                Assert.Contains("Next play for ProcessTransferDashboard", played);
                using (var source = new SqlConnection(databases.Source.Replace(new SqlConnectionStringBuilder(databases.Source).InitialCatalog, emptySource)))
                    Assert.Equal(0, source.Query<int>("SELECT COUNT(*) FROM Closing").Single());
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(configFile);
            }
        }

        private static string ReadFrom(string file, long offset)
        {
            if (!File.Exists(file)) return "";
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(offset, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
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
