using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Resources;

namespace dordeRa.Methods
{
    /// <summary>
    /// Opens the front database: its connection string, the head of its upload queue and the check
    /// that a chosen file is a front database. Messages are sent as resource keys.
    /// </summary>
    class SqlCeMethods
    {
        public delegate void Message(bool showTime, string message);

        public event Message Notify;
        public event Message NotifyError;

        /// <summary>
        /// The tables that the fix methods read or write.
        /// </summary>
        private static readonly string[] FrontTables = { "UploadQueue", "Entities", "FrontEntities", "MenuChangeDocumentItems", "MenuChangeDocuments", "EntitiesVersion", "Products", "GroupModifiers", "Users", "Roles", "Permissions", "Reserves" };

        public static string GetSQLiteConnectionString(string path)
        {
            return new SQLiteConnectionStringBuilder { DataSource = path }.ToString();
        }

        /// <summary>
        /// The smallest [Index] of the upload queue, or 0 when the queue is empty.
        /// </summary>
        public int GetMinIndex(string path)
        {
            using (SQLiteConnection sqlCon = new SQLiteConnection(GetSQLiteConnectionString(path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand("SELECT min([Index]) FROM [UploadQueue]", sqlCon))
                {
                    sqlCon.Open();
                    object result = sqlCom.ExecuteScalar();
                    return result == null || result is DBNull ? 0 : Convert.ToInt32(result);
                }
            }
        }

        /// <summary>
        /// True when the file opens with SQLite and holds every table of FrontTables.
        /// </summary>
        public bool GetPathForFile(string culture, string path, ResourceManager rm_language)
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(GetSQLiteConnectionString(path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand("SELECT [name] FROM [sqlite_master] WHERE [type] = 'table'", sqlCon))
                    {
                        sqlCon.Open();
                        HashSet<string> tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                        {
                            while (sqlReader.Read())
                                tables.Add(sqlReader.GetString(0));
                        }
                        if (tables.IsSupersetOf(FrontTables))
                        {
                            Notify?.Invoke(true, "TextBaseCorrect");
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            NotifyError?.Invoke(true, "TextBaseIncorrect");
            return false;
        }
    }
}
