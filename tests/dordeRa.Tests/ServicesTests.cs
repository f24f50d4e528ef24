/*
 * Tests for the services next to the fix jobs: the database check in SqlCeMethods,
 * Backup.createBackupFile, the job list from DiscriptionMethods and UpdaterService.CheckUpdate.
 * Each test collects the raised resource keys in a list and compares them in order. The update
 * test starts an HttpListener on a free local port that answers every request with a fixed
 * version, and it uses a second free port with no listener to produce a failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Threading.Tasks;
using dordeRa.Entity;
using dordeRa.Methods;
using Xunit;

namespace dordeRa.Tests
{
    public class ServicesTests
    {
        [Fact]
        public void GetPathForFileAcceptsOnlySqliteFileWithAllFrontTables()
        {
            using (FrontDb db = new FrontDb())
            {
                List<string> keys = new List<string>();
                SqlCeMethods sm = new SqlCeMethods();
                sm.Notify += (showTime, key) => keys.Add("Notify " + key);
                sm.NotifyError += (showTime, key) => keys.Add("Error " + key);
                string text = Path.Combine(Path.GetDirectoryName(db.Path), "x.db");
                // A text file with a .db name, which is not a SQLite database.
                File.WriteAllText(text, "not a database");

                Assert.True(sm.GetPathForFile("en", db.Path, FrontDb.En));
                Assert.False(sm.GetPathForFile("en", text, FrontDb.En));
                // With one table dropped, the same file must now be rejected.
                db.Execute("DROP TABLE [Reserves]");
                Assert.False(sm.GetPathForFile("en", db.Path, FrontDb.En));
                Assert.Equal(new[] { "Notify TextBaseCorrect", "Error TextBaseIncorrect", "Error TextBaseIncorrect" }, keys);
            }
        }

        [Fact]
        public void CreateBackupFileLeavesEqualCopyBesideDatabase()
        {
            using (FrontDb db = new FrontDb())
            {
                db.Queue(1, "A", "UserEvent", "<r />");
                List<string> keys = new List<string>();
                Backup backup = new Backup();
                backup.Notify += (showTime, key) => keys.Add("Notify " + key);
                backup.NotifyError += (showTime, key) => keys.Add("Error " + key);
                backup.createBackupFile(db.Path);
                // Exactly one file in the folder differs from the database, and that file is the
                // backup.
                string copy = Assert.Single(Directory.GetFiles(Path.GetDirectoryName(db.Path)), f => f != db.Path);
                // The backup name is entities_ followed by eight digits, an underscore and six
                // digits, ending in .db.
                Assert.Matches(@"entities_\d{8}_\d{6}\.db$", copy);
                Assert.Equal(File.ReadAllBytes(db.Path), File.ReadAllBytes(copy));
                Assert.Equal(new[] { "Notify TextBackupCreated" }, keys);
            }
        }

        [Theory]
        [InlineData("ru")]
        [InlineData("en")]
        public void AddMethodListsEachFixUploadNumberOnceWithItsTabAndUniqueName(string culture)
        {
            ResourceManager rm = new ResourceManager("dordeRa.Localization.Resource_" + culture, typeof(dordeRa.Resource.Resource_ru).Assembly);
            List<EntityMethod> methods = DiscriptionMethods.AddMethod(culture, rm);
            // Expected job numbers, without 11 and 13; numbers 9, 10 and 14 belong to tab 1 and
            // the rest to tab 0, giving pairs such as "9:1" and "12:0".
            int[] numbers = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 14, 15 };
            Assert.Equal(numbers.Select(n => n + ":" + (n == 9 || n == 10 || n == 14 ? 1 : 0)),
                methods.OrderBy(m => m.getNumberMethod()).Select(m => m.getNumberMethod() + ":" + m.getIndexTabFix()));
            Assert.All(methods, m => Assert.False(string.IsNullOrWhiteSpace(m.getName())));
            Assert.Equal(methods.Count, methods.Select(m => m.getName()).Distinct().Count());
        }

        [Fact]
        public async Task CheckUpdateTellsNewerSameAndUnreachablePublishedVersion()
        {
            int port = FreePort();
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add("http://localhost:" + port + "/");
                server.Start();
                // The server loop runs on a pool thread; the task is discarded, and the loop ends
                // once the listener is disposed.
                _ = Task.Run(() => Serve(server, "2.0.31"));
                // This port is freed and nobody listens on it, so the request fails and
                // CheckUpdate returns Error.
                int silent = FreePort();
                List<string> keys = new List<string>();
                UpdaterService updater = new UpdaterService();
                updater.Notify += (showTime, key) => keys.Add(key);
                string url = "http://localhost:" + port + "/version";

                // 2.0.31 is greater than 2.0.30, so True; with equal versions the next call gives
                // False.
                Assert.Equal(UpdaterStatus.True, await updater.CheckUpdate(url, "2.0.30"));
                Assert.Equal(UpdaterStatus.False, await updater.CheckUpdate(url, "2.0.31"));
                Assert.Equal(UpdaterStatus.Error, await updater.CheckUpdate("http://localhost:" + silent + "/version", "2.0.30"));
                Assert.Equal(new[] { "TextUpdateAvailable", "TextUpdateNotAvailable", "TextUpdateError" }, keys);
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port, and stopping releases it for the test to
            // use.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Answers every request with the version until the listener is closed.</summary>
        private static void Serve(HttpListener server, string version)
        {
            byte[] body = Encoding.ASCII.GetBytes(version);
            try
            {
                while (true)
                {
                    HttpListenerContext context = server.GetContext();
                    // The length is set before writing, so the client can read the whole body.
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    // Closing the response sends it and frees the context before the next
                    // GetContext.
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
