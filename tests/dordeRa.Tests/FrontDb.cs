using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Resources;
using dordeRa.Methods;
using Xunit;

// Mono's runtime crashed now and then when test classes started in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dordeRa.Tests
{
    /// <summary>
    /// A fresh database made from stubs/front-db.sql, with FixMethods bound as MainForm binds it.
    /// </summary>
    internal sealed class FrontDb : IDisposable
    {
        public readonly string Path;
        public readonly FixMethods Fix = new FixMethods();
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Telemetry = new List<string>();
        /// <summary>
        /// Loads the English strings from the application assembly, located through the Resource_ru
        /// marker type.
        /// </summary>
        public static readonly ResourceManager En = new ResourceManager("dordeRa.Localization.Resource_en", typeof(dordeRa.Resource.Resource_ru).Assembly);

        public FrontDb()
        {
            // A GUID in "N" form gives each instance its own folder, so two fixtures in one test
            // (as in the Job9 test) do not collide.
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"), "entities.db");
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            // The schema script runs as a single command through Execute.
            Execute(File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "front-db.sql")));
            // The showTime flag is ignored; both kinds of message are kept in one list, in the
            // order they were raised.
            Fix.Notify += (showTime, message) => Messages.Add(message);
            Fix.NotifyError += (showTime, message) => Messages.Add(message);
            Fix.TelemetryNotify += (method, count) => Telemetry.Add(method + "=" + count);
        }

        public static string Text(string key, params object[] args)
        {
            // Formats an English resource text the way the tests expect the jobs to report it,
            // e.g. Text("TextFixExecute", 38).
            return String.Format(En.GetString(key), args);
        }

        public int Execute(string sql, params object[] values)
        {
            using (SQLiteConnection con = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            using (SQLiteCommand com = new SQLiteCommand(sql, con))
            {
                // Parameters are named @p0, @p1, … by position, so the SQL must use those names.
                for (int i = 0; i < values.Length; i++)
                    com.Parameters.AddWithValue("@p" + i, values[i]);
                con.Open();
                return com.ExecuteNonQuery();
            }
        }

        public List<object[]> Rows(string sql)
        {
            List<object[]> rows = new List<object[]>();
            using (SQLiteConnection con = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            using (SQLiteCommand com = new SQLiteCommand(sql, con))
            {
                con.Open();
                using (SQLiteDataReader reader = com.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        // A NULL column comes back as DBNull, which String.Join in Lines writes as
                        // an empty string.
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        public void Queue(long index, string id, string type, string xml)
        {
            Execute("INSERT INTO [UploadQueue] ([Index],[Id],[Type],[IsDeleted],[Xml]) VALUES (@p0,@p1,@p2,0,@p3)", index, id, type, xml);
        }

        public string QueueXml(long index)
        {
            // Takes the first column of the first row; it throws when no row has that index.
            return (string)Rows("SELECT [Xml] FROM [UploadQueue] WHERE [Index] = " + index)[0][0];
        }

        /// <summary>Each row of the query as its values joined by "|" (NULL gives "").</summary>
        public List<string> Lines(string sql)
        {
            return Rows(sql).ConvertAll(row => String.Join("|", row));
        }

        public void Front(string id, string type, string xml)
        {
            Execute("INSERT INTO [FrontEntities] ([Id],[Type],[Xml]) VALUES (@p0,@p1,@p2)", id, type, xml);
        }

        public string FrontXml(string id)
        {
            return (string)Rows("SELECT [Xml] FROM [FrontEntities] WHERE [Id] = '" + id + "'")[0][0];
        }

        public void Dispose()
        {
            // Releases pooled connections so that none keeps the database file open while the
            // folder is deleted.
            SQLiteConnection.ClearAllPools();
            // The recursive delete also removes any files a test wrote beside the database, such
            // as backup copies.
            Directory.Delete(System.IO.Path.GetDirectoryName(Path), true);
        }
    }
}
