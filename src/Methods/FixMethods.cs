/*
 * Repairs and inspects records in a SQLite database file, mostly the XML stored in the
 * UploadQueue, Entities and FrontEntities tables. Most public JobN methods read rows, edit the XML
 * as plain strings or through XmlDocument, and write changed rows back with parameterized
 * commands, opening a new connection for nearly every statement. Job14 chains private search and
 * repair pairs: each search reads FrontEntities, reports what it found and returns a list, and the
 * matching repair uses that list to load, edit and save orders, so later searches see what earlier
 * repairs saved. Results reach the caller only through the Notify, NotifyError and TelemetryNotify
 * events. No job uses a transaction, so a failure partway leaves earlier writes in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Data;
using System.Data.SQLite;
using System.Resources;
using System.Globalization;
using System.Windows.Forms;
using dordeRa.Entity;

namespace dordeRa.Methods
{
    /// <summary>
    /// Holds no state besides the three events, so one instance can run any job, in any order and
    /// any number of times. Every job builds its own connections from the database path it is given
    /// and closes them before returning.
    /// </summary>
    class FixMethods
    {
        #region Events

        /// <summary>
        /// Signature shared by Notify and NotifyError. Callers in this class pass showTime as true
        /// for headings and result messages, and as false for the per-record lines listed under
        /// them, such as the dates in Job7 or the duplicate ids printed by Job14's searches.
        /// </summary>
        public delegate void Message(bool showTime, string message);
        /// <summary>
        /// Carries the name of a repair step and, as text, the number of records it wrote. It is
        /// raised only by the order repair steps reached from Job14, and only on the branch where
        /// at least one record was counted.
        /// </summary>
        public delegate void Telemetry(string method, string count);

        /// <summary>
        /// Raised for progress and results, mostly with text looked up in rm_language under the
        /// invariant culture. Handlers run synchronously inside the job, so a slow handler holds
        /// the job up, and an exception from a handler propagates from that point like any other.
        /// </summary>
        public event Message Notify;
        /// <summary>
        /// Raised only from the catch blocks of Job1 to Job6, with the localized error heading, a
        /// line break and the exception message. The other jobs have no catch, so their exceptions
        /// reach the caller instead.
        /// </summary>
        public event Message NotifyError;
        public event Telemetry TelemetryNotify;
        #endregion

        /// <summary>
        /// Copies one CloseSessionEvent row of the upload queue for the given session back into the
        /// queue under a new Index and leaves the row it found untouched. The new Index is one less
        /// than the value SqlCeMethods.GetMinIndex returns for the same database. Id, Type,
        /// IsDeleted and Xml are copied as they are.
        /// </summary>
        public void Job1(string localization, string Path, string SessionId, ResourceManager rm_language)
        {
            int result = 0;
            // The non-short-circuit & still evaluates both comparisons, but comparing a null
            // string with != never throws, so an empty SessionId and a null one both end in the
            // TextSessionIdNotSelect message.
            if (SessionId != "" & SessionId != null)
            {
                SqlCeMethods sm = new SqlCeMethods();
                // Computed before the try, so an exception from GetMinIndex reaches the caller
                // rather than NotifyError. Example: if GetMinIndex returns 1, the copy is inserted
                // with Index 0.
                int QueueCount = sm.GetMinIndex(Path) - 1;
                try
                {
                    using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                    {
                        // The new Index is formatted into the SQL text, while the session pattern
                        // is bound as a parameter. INSERT ... SELECT with ORDER BY [Index] LIMIT 1
                        // copies at most one row, the matching row with the lowest Index, so
                        // result can only be 0 or 1.
                        using (SQLiteCommand Com = new SQLiteCommand($"INSERT INTO [UploadQueue] ([Index],[Id],[Type],[IsDeleted],[Xml]) SELECT  {Convert.ToString(QueueCount)},[Id],[Type],[IsDeleted],[Xml] FROM [UploadQueue] WHERE [Type] = 'CloseSessionEvent' AND [XML] like @Pattern ORDER BY [Index] LIMIT 1;", sqlCon))
                        {
                            // LIKE pattern that finds the session's id element anywhere in the
                            // XML: for SessionId "S1" it is "%<id>S1</id>%". A % or _ inside
                            // SessionId acts as a LIKE wildcard, and SQLite's LIKE ignores case
                            // for ASCII letters.
                            Com.Parameters.Add(new SQLiteParameter("@Pattern", "%<id>" + SessionId + "</id>%"));
                            sqlCon.Open();
                            result = Com.ExecuteNonQuery();
                            sqlCon.Close();
                        }
                        // A row count above zero means the copy was inserted. Zero means no
                        // CloseSessionEvent row carried that session id, and this is reported as
                        // an ordinary message rather than an error.
                        if (result > 0)
                        {
                            Notify?.Invoke(true, String.Format(rm_language.GetString("TextFixExecute", CultureInfo.InvariantCulture), 38));
                        }
                        else
                        {
                            Notify?.Invoke(true, rm_language.GetString("TextSessionIdNotFound", CultureInfo.InvariantCulture));
                        }
                    }          
                }
                catch (Exception ex)
                {
                    NotifyError?.Invoke(true, rm_language.GetString("TextErrorMethodFix", CultureInfo.InvariantCulture) + Environment.NewLine + ex.Message);
                }
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("TextSessionIdNotSelect", CultureInfo.InvariantCulture));
            }
        }
        /// <summary>
        /// Inserts an empty discountsAndAdditions element after the items element of the queue rows
        /// chosen by SqlCeScripts.GetOldUpload, then saves them with SqlCeScripts.UpdateUpload. It
        /// runs three passes on separate connections: count the rows, read Index, Id and Xml into
        /// an array sized by that count, then edit and update each row.
        /// </summary>
        public void Job2(string localization, string Path, ResourceManager rm_language)
        {
            string Query = null;
            int count = 0;
            // The count query and GetOldUpload have to select the same rows. The array is sized by
            // this count, so a read that returned more rows would index past its end, and both
            // read passes sit outside the try, so such an exception would reach the caller.
            Query = SqlCeScripts.GetCountOldUpload();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // If the count query returns several rows, the last value read is
                            // kept. A count of zero takes the else branch and touches nothing.
                            count = Convert.ToInt32(sqlReader[0]);
                        }
                    }
                }
            } 
            if (count != 0)
            {
                string[,] OldUplodID = new string[count, 3];
                Query = SqlCeScripts.GetOldUpload();
                int OldUploadCount = 0;
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        sqlCon.Open();
                        using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                OldUplodID[OldUploadCount, 0] = Convert.ToString(sqlReader[0]);
                                OldUplodID[OldUploadCount, 1] = Convert.ToString(sqlReader[1]);
                                OldUplodID[OldUploadCount, 2] = Convert.ToString(sqlReader[2]);
                                OldUploadCount++;
                            }
                        }
                    }
                }
                // Both replacements apply to every occurrence in the text. Example:
                // "<items><i/></items>" becomes "<items><i/></items><discountsAndAdditions />",
                // and an empty "<items />" gains the same sibling. The text is not checked for an
                // existing discountsAndAdditions, so whether a row is selected again depends only
                // on GetOldUpload.
                for (int i = 0; i < count; i++)
                {
                    OldUplodID[i, 2] = OldUplodID[i, 2].Replace("</items>", "</items><discountsAndAdditions />");
                    OldUplodID[i, 2] = OldUplodID[i, 2].Replace("<items />", "<items /><discountsAndAdditions />");
                }
                try
                {
                    // Each row is updated on a fresh connection without a transaction. An
                    // exception stops the loop with the earlier rows already saved, and the catch
                    // reports it instead of the success message.
                    for (int i = 0; i < count; i++)
                    { 
                        Query = SqlCeScripts.UpdateUpload();
                        using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                        {
                            using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                            {
                                // The three values are bound by name to UpdateUpload's script.
                                // Job3 and Job5 add the same three in a different order.
                                SQLiteParameter Index = new SQLiteParameter("@Index", OldUplodID[i, 0]);
                                sqlCom.Parameters.Add(Index);
                                SQLiteParameter Id = new SQLiteParameter("@Id", OldUplodID[i, 1]);
                                sqlCom.Parameters.Add(Id);
                                SQLiteParameter Xml = new SQLiteParameter("@Xml", OldUplodID[i, 2]);
                                sqlCom.Parameters.Add(Xml);
                                sqlCon.Open();
                                sqlCom.ExecuteNonQuery();
                                sqlCon.Close();
                            }
                        }
                    }
                    // Sent after the loop whatever ExecuteNonQuery returned, because the row
                    // counts are not summed here.
                    Notify?.Invoke(true, String.Format(rm_language.GetString("TextFixExecute", CultureInfo.InvariantCulture), 155));
                }
                catch (Exception ex)
                {
                    NotifyError?.Invoke(true, rm_language.GetString("TextErrorMethodFix", CultureInfo.InvariantCulture) + Environment.NewLine + ex.Message);
                }
            }
            else
            {
                Notify?.Invoke(true, String.Format(rm_language.GetString("TextErrorNotFound", CultureInfo.InvariantCulture), 155));
            }
        }

        /// <summary>
        /// Rewrites one date into another in every upload queue XML that contains it, then reports
        /// whether any row was updated. Both inputs get a trailing "T", so only a date written
        /// directly before a time part is matched: with oldDate X and newDate Y, each "XT" in the
        /// text becomes "YT". Matching is on plain text, so the date has to be given in the form
        /// stored in the XML.
        /// </summary>
        public void Job3(string localization, string Path, string oldDate, string newDate, ResourceManager rm_language)
        {
            string Query;
            int result = 0;
            // && short-circuits here. An empty or null value for either date goes to
            // TextDatesNotSelected, and nothing is read.
            if (oldDate != "" && newDate != "" && oldDate != null && newDate != null)
            {
                oldDate = oldDate + "T";
                newDate = newDate + "T";
                // The count and the read below use the same pattern, so both passes see the same
                // rows as long as the table does not change between them. The array sized by this
                // count depends on that.
                Query = "SELECT count([Index]) FROM [UploadQueue] where xml like @Pattern";
                int count = 0;
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        // The pattern "%XT%" finds the text anywhere in the XML. LIKE ignores
                        // ASCII case, while the Replace below matches case exactly, so a row
                        // matched only through a lower-case "t" is written back unchanged.
                        sqlCom.Parameters.Add(new SQLiteParameter("@Pattern", "%" + oldDate + "%"));
                        sqlCon.Open();
                        using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                count = Convert.ToInt32(sqlReader[0]);
                            }
                        }
                    }
                }
                if (count != 0)
                {
                    string[,] OldUpload = new string[count, 3];
                    Query = "SELECT[Index],[Id],[Xml] FROM [UploadQueue] where xml like @Pattern";
                    int OldUploadCount = 0;
                    using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                    {
                        using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                        {
                            sqlCom.Parameters.Add(new SQLiteParameter("@Pattern", "%" + oldDate + "%"));
                            sqlCon.Open();
                            using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                            {
                                while (sqlReader.Read())
                                {
                                    OldUpload[OldUploadCount, 0] = Convert.ToString(sqlReader[0]);
                                    OldUpload[OldUploadCount, 1] = Convert.ToString(sqlReader[1]);
                                    OldUpload[OldUploadCount, 2] = Convert.ToString(sqlReader[2]);
                                    OldUploadCount++;
                                }
                            }
                        }
                    }
                    // String.Replace changes every occurrence in the row, so a date repeated in
                    // several elements is rewritten in all of them.
                    for (int i = 0; i < count; i++)
                    {
                        OldUpload[i, 2] = OldUpload[i, 2].Replace(oldDate, newDate);
                    }
                    try
                    {
                        // result sums the rows reported by every UPDATE. Each connection closes
                        // when its using block ends, so only one connection is open at a time.
                        for (int i = 0; i < count; i++)
                        {
                            Query = SqlCeScripts.UpdateUpload();
                            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                            {
                                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                                {
                                    SQLiteParameter Id = new SQLiteParameter("@Id", OldUpload[i, 1]);
                                    sqlCom.Parameters.Add(Id);
                                    SQLiteParameter Index = new SQLiteParameter("@Index", OldUpload[i, 0]);
                                    sqlCom.Parameters.Add(Index);
                                    SQLiteParameter Xml = new SQLiteParameter("@Xml", OldUpload[i, 2]);
                                    sqlCom.Parameters.Add(Xml);
                                    sqlCon.Open();
                                    result += sqlCom.ExecuteNonQuery();
                                }
                            }
                        }
                        // result is zero only if no UPDATE matched its Index and Id, for example
                        // when the rows were removed after being read. A row whose text did not
                        // change still counts, because the UPDATE rewrites it.
                        if (result > 0)
                        {
                            Notify?.Invoke(true, String.Format(rm_language.GetString("TextFixExecute", CultureInfo.InvariantCulture), 156));
                        }
                        else
                        {
                            Notify?.Invoke(true, rm_language.GetString("TextDateNotFoundQueue", CultureInfo.InvariantCulture));
                        }
                    }
                    catch (Exception ex)
                    {
                        NotifyError?.Invoke(true, rm_language.GetString("TextErrorMethodFix", CultureInfo.InvariantCulture) + Environment.NewLine + ex.Message);
                    }
                }
                else
                {
                    // No row held the date followed by "T", so the queue is left untouched.
                    Notify?.Invoke(true, rm_language.GetString("TextDateNotFoundQueue", CultureInfo.InvariantCulture));
                    return;
                }
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("TextDatesNotSelected", CultureInfo.InvariantCulture));
            }

        }

        /// <summary>
        /// Rewrites one number string into another in every upload queue XML that contains it. The
        /// text is used as given, with no delimiter added, so oldNumber "12" also matches inside
        /// "3120", which becomes "3450" when newNumber is "45".
        /// </summary>
        public void Job4(string localization, string Path, string oldNumber, string newNumber, ResourceManager rm_language)
        {
            string Query;
            int result = 0;
            // The non-short-circuit & evaluates all four comparisons. A != comparison against null
            // never throws, so any empty or null input ends at TextNumbersNotSelected.
            if (oldNumber != "" & newNumber != "" & oldNumber != null & newNumber != null)
            {

                Query = "SELECT count([Index]) FROM [UploadQueue] where xml like @Pattern";
                int count = 0;
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        // The pattern finds the number anywhere, in any element or attribute. A %
                        // or _ inside oldNumber acts as a LIKE wildcard, while Replace below
                        // treats them as plain characters.
                        sqlCom.Parameters.Add(new SQLiteParameter("@Pattern", "%" + oldNumber + "%"));
                        sqlCon.Open();
                        using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                count = Convert.ToInt32(sqlReader[0]);
                            }
                        }
                    }
                }
                if (count != 0)
                {
                    // Sized by the count. The read below must not return more rows than were
                    // counted, because the array index would then run past its end outside the
                    // try.
                    string[,] OldUpload = new string[count, 3];
                    Query = "SELECT[Index],[Id],[Xml] FROM [UploadQueue] where xml like @Pattern";
                    int OldUploadCount = 0;
                    using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                    {
                        using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                        {
                            sqlCom.Parameters.Add(new SQLiteParameter("@Pattern", "%" + oldNumber + "%"));
                            sqlCon.Open();
                            using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                            {
                                while (sqlReader.Read())
                                {
                                    OldUpload[OldUploadCount, 0] = Convert.ToString(sqlReader[0]);
                                    OldUpload[OldUploadCount, 1] = Convert.ToString(sqlReader[1]);
                                    OldUpload[OldUploadCount, 2] = Convert.ToString(sqlReader[2]);
                                    OldUploadCount++;
                                }
                            }
                        }
                    }
                    for (int i = 0; i < count; i++)
                    {
                        // Every occurrence in the row is replaced, including those inside longer
                        // numbers or ids.
                        OldUpload[i, 2] = OldUpload[i, 2].Replace(oldNumber, newNumber);
                    }
                    try
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // The statement matches on both Index and Id, so a row is updated only
                            // if both still equal the values that were read.
                            Query = "UPDATE [UploadQueue] SET[Xml] = @Xml WHERE [Index] = @Index and [Id] = @Id;";
                            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                            {
                                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                                {
                                    SQLiteParameter Id = new SQLiteParameter("@Id", OldUpload[i, 1]);
                                    sqlCom.Parameters.Add(Id);
                                    SQLiteParameter Index = new SQLiteParameter("@Index", OldUpload[i, 0]);
                                    sqlCom.Parameters.Add(Index);
                                    SQLiteParameter Xml = new SQLiteParameter("@Xml", OldUpload[i, 2]);
                                    sqlCom.Parameters.Add(Xml);
                                    sqlCon.Open();
                                    result += sqlCom.ExecuteNonQuery();
                                }
                            }
                        }
                        // result adds up the rows changed across all updates, so one report is
                        // sent after the loop.
                        if (result > 0)
                        {
                            Notify?.Invoke(true, String.Format(rm_language.GetString("TextFixExecute", CultureInfo.InvariantCulture), 198));
                        }
                        else
                        {
                            Notify?.Invoke(true, rm_language.GetString("TextNumbersNotFoundQueue", CultureInfo.InvariantCulture));
                        }
                    }
                    catch (Exception ex)
                    {
                        NotifyError?.Invoke(true, rm_language.GetString("TextErrorMethodFix", CultureInfo.InvariantCulture) + Environment.NewLine + ex.Message);
                    }
                }
                else
                {
                    // Nothing matched the number, so nothing is read or written.
                    Notify?.Invoke(true, rm_language.GetString("TextNumbersNotFoundQueue", CultureInfo.InvariantCulture));
                    return;
                }
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("TextNumbersNotSelected", CultureInfo.InvariantCulture));
            }
        }
        /// <summary>
        /// Adds a role element in front of each id element in EmployeeAttendanceCreator and
        /// PersonalSessionClosedEvent queue rows whose XML has no &lt;role&gt; text. The role value
        /// is a fixed literal in the replacement text. As in Job2, the rows are counted, read into
        /// an array sized by the count, edited as strings and updated one by one.
        /// </summary>
        public void Job5(string localization, string Path, ResourceManager rm_language)
        {
            string Query = null;
            int count = 0;
            // NOT LIKE '%<role>%' excludes rows that already hold a role opening tag, so rows that
            // received a role are not selected again. A row without any "<id>" text gains nothing
            // and is selected on every run. A row with an empty <role/> has no "<role>" text and
            // is selected too.
            Query = "SELECT count([Index]) FROM [UploadQueue] where [type] in ('EmployeeAttendanceCreator', 'PersonalSessionClosedEvent') and [xml] not like '%<role>%'";
            
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            count = Convert.ToInt32(sqlReader[0]);
                        }
                    }
                }
            }

            if (count != 0)
            {
                string[,] UplodID = new string[count, 3];
                Query = "SELECT[Index],[Id],[Xml] FROM [UploadQueue] where [type] in ('EmployeeAttendanceCreator', 'PersonalSessionClosedEvent') and [xml] not like '%<role>%'";
                int Count = 0;
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        sqlCon.Open();
                        using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                UplodID[Count, 0] = Convert.ToString(sqlReader[0]);
                                UplodID[Count, 1] = Convert.ToString(sqlReader[1]);
                                UplodID[Count, 2] = Convert.ToString(sqlReader[2]);
                                Count++;
                            }
                        }
                    }
                }
                for (int i = 0; i < count; i++)
                {
                    // The replacement applies to every "<id>" in the text, so an XML with id
                    // elements in two places receives two role elements. An id tag that carries
                    // attributes is not matched, because its text differs.
                    UplodID[i, 2] = UplodID[i, 2].Replace("<id>", "<role>9915b1a0-adbe-61e7-bfff-50d712561aaa</role><id>");                
                }
                try
                {
                    for (int i = 0; i < count; i++)
                    {
                      
                        Query = SqlCeScripts.UpdateUpload();
                        using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                        {
                            using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                            {
                                SQLiteParameter Id = new SQLiteParameter("@Id", UplodID[i, 1]);
                                sqlCom.Parameters.Add(Id);
                                SQLiteParameter Index = new SQLiteParameter("@Index", UplodID[i, 0]);
                                sqlCom.Parameters.Add(Index);
                                SQLiteParameter Xml = new SQLiteParameter("@Xml", UplodID[i, 2]);
                                sqlCom.Parameters.Add(Xml);
                                sqlCon.Open();
                                // The row count is not checked, so the success message below is
                                // sent even if an UPDATE matched nothing.
                                sqlCom.ExecuteNonQuery();
                            }
                        }
                    }
                    Notify?.Invoke(true, String.Format(rm_language.GetString("TextFixExecute", CultureInfo.InvariantCulture), 503));
                }
                catch (Exception ex)
                {
                    NotifyError?.Invoke(true, rm_language.GetString("TextErrorMethodFix", CultureInfo.InvariantCulture) + Environment.NewLine + ex.Message);
                }
            }
            else
            {
                Notify?.Invoke(true, String.Format(rm_language.GetString("TextErrorNotFound", CultureInfo.InvariantCulture), 503));
            }
        }
        /// <summary>
        /// Scans every upload queue row and cleans its XML text, then deletes the rows that cannot
        /// be parsed and writes back the rows whose cleaned text parses. Each row carries a Check
        /// code through three stages: it is read with "0", classified while being cleaned, and then
        /// acted on if it is "1" or "2". Rows that stay "0" are not written.
        /// </summary>
        public void Job6(string localization, string Path, ResourceManager rm_language)
        {
            string Query;
            XmlDocument doc = new XmlDocument();
            List<EntityUploadQueue> Queue = new List<EntityUploadQueue>();
            // Check codes used below: "0" leaves the row alone, "1" deletes it, and "2" writes the
            // cleaned XML back.
            string Check = "0";
            Query = "SELECT [Index],[Id],[Xml] FROM [UploadQueue]";

            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            Queue.Add(new EntityUploadQueue(Convert.ToString(sqlReader[0]),
                               Convert.ToString(sqlReader[1]),
                               Convert.ToString(sqlReader[2]),
                               Check));
                        }
                    }
                }
            }




            for (int i = 0; i < Queue.Count; i++)
            {
                try
                {
                    string Data = Queue[i].Xml;
                    // NUL characters become spaces and the ends are trimmed. Replacing alone keeps
                    // the length, so only the trimming changes it: "<r/>\0\0" (6 characters)
                    // becomes "<r/>" (4) and is marked "2", while a NUL in the middle stays as a
                    // space and leaves the mark at "0". Ordinary leading or trailing whitespace
                    // also changes the length and marks the row "2".
                    string testNoFoundSymbol = Data.Replace('\0', ' ').Trim();
                    if (Data.Length != testNoFoundSymbol.Length) Queue[i].Check = "2";
                    else Queue[i].Check = "0";
                    Queue[i].Xml = testNoFoundSymbol;
                    // A failed parse here marks the row "1", and the second parse below may still
                    // save it. An empty Xml fails both parses and ends as "1", so such a row is
                    // deleted.
                    doc.LoadXml(Queue[i].Xml);
                }
                catch (Exception)
                {
                    Queue[i].Check = "1";
                }
                // The pattern @"&#\w\w;" removes two-character numeric character references, for
                // example "&#1A;". Splitting on the pattern and concatenating the parts deletes
                // every match.
                string s = @"&#\w\w;";
                string[] strLinks = Regex.Split(Queue[i].Xml, s);
                // Then every '#' that is left is removed the same way. A longer reference such as
                // "&#123;" does not match the first pattern, so only its '#' goes, it becomes
                // "&123;", and it is then parsed like any other text.
                s = "#";
                string[] strLinks1 = Regex.Split(String.Concat(strLinks), s);
                Queue[i].Xml = String.Concat(strLinks1);
                // The text is cut just after the first "</r>", which drops anything after the
                // root's end tag. If "</r>" is absent, IndexOf gives -1 and the cut keeps the
                // first 3 characters. A row that stays "0" keeps its stored text, because the cut
                // only changes the copy in memory.
                if (Queue[i].Xml.Length > 0)
                {
                    Queue[i].Xml = Queue[i].Xml.Substring(0, Queue[i].Xml.IndexOf("</r>") + 4);
                };
                // A row stays "0" only when neither split found anything and the first parse
                // succeeded without trimming. Every other row is parsed again after cleaning and
                // cutting, and is marked "2" if it now loads or "1" if it still fails. So a row
                // that only had trailing whitespace trimmed is rewritten.
                if ((strLinks1.Length == 1) && (strLinks.Length == 1) && (Queue[i].Check == "0"))
                {
                    Queue[i].Check = "0";
                }
                else
                {
                    try
                    {
                        doc.LoadXml(Queue[i].Xml);
                        Queue[i].Check = "2";                      
                    }
                    catch(Exception)
                    {
                        Queue[i].Check = "1";
                    }
                }
            }


            // Count sums the rows updated and Count2 the rows deleted. Both come from
            // ExecuteNonQuery, so a row that disappeared after the read adds nothing.
            int Count = 0;
            int Count2 = 0;
            try
            {
                // One exception from either statement stops the whole pass. Rows handled before it
                // stay deleted or updated, and the catch reports the error without the count
                // messages.
                foreach (EntityUploadQueue Q in Queue)
                {
                    // Deletes match on both Index and Id.
                    if (Q.Check == "1")
                    {  
                        Query = "DELETE FROM [UploadQueue] WHERE [Index] = @Index and [id] = @Id;";
                        using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                        {
                            using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                            {
                                SQLiteParameter Id = new SQLiteParameter("@Id", Q.Id);
                                sqlCom.Parameters.Add(Id);
                                SQLiteParameter Index = new SQLiteParameter("@Index", Q.Index);
                                sqlCom.Parameters.Add(Index);
                                sqlCon.Open();
                                Count2 += sqlCom.ExecuteNonQuery();
                            }
                        }
                    }
                    // An updated row keeps its Index and Id; only the Xml column changes.
                    if (Q.Check == "2")
                    {
                        Query = "UPDATE [UploadQueue]  SET [xml] = @Xml WHERE [Index] = @Index and [id] = @Id;";
                        using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                        {
                            using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                            {
                                SQLiteParameter Id = new SQLiteParameter("@Id", Q.Id);
                                sqlCom.Parameters.Add(Id);
                                SQLiteParameter Index = new SQLiteParameter("@Index", Q.Index);
                                sqlCom.Parameters.Add(Index);
                                SQLiteParameter Xml = new SQLiteParameter("@Xml", Q.Xml);
                                sqlCom.Parameters.Add(Xml);
                                sqlCon.Open();
                                Count += sqlCom.ExecuteNonQuery();
                            }
                        }
                    }

                }
                // Any change produces two messages: the first gives the table name and the total,
                // the second gives updates and deletes separately. For example, 3 updated and 2
                // deleted give a total of 5.
                if ((Count2 + Count) > 0)
                {
                    Notify?.Invoke(true, String.Format(rm_language.GetString("TextUploadQueueDeleteBadXml", CultureInfo.InvariantCulture), "UploadQueue", Count + Count2));
                    Notify?.Invoke(true, String.Format(rm_language.GetString("TextUploadQueueUpdateOrDeleteBadXml", CultureInfo.InvariantCulture), Count, Count2));
                }
                else
                {
                    Notify?.Invoke(true, String.Format(rm_language.GetString("TextNotBadXml", CultureInfo.InvariantCulture), "UploadQueue"));
                }
            }
            catch (Exception ex)
            {
                NotifyError?.Invoke(true, rm_language.GetString("TextErrorMethodFix", CultureInfo.InvariantCulture) + Environment.NewLine + ex.Message);
            }
        }
        /// <summary>
        /// Lists every distinct text in the upload queue XML that looks like a year-month-day date,
        /// sorted, as a report only; nothing is written. The reader loop first gathers the matches
        /// from every row, and then Distinct and OrderBy run once over the whole list.
        /// </summary>
        public void Job7(string localization, string Path, ResourceManager rm_language)
        {
            List<string> dates = new List<string>();
            // The pattern is four digits, a month from 01 to 12 and a day from 01 to 31, joined by
            // hyphens. The day is not checked against the month. The pattern is not anchored, so
            // it also matches inside a longer run of digits or inside a timestamp.
            Regex reg = new Regex(@"[0-9]{4}-(0[1-9]|1[012])-(0[1-9]|1[0-9]|2[0-9]|3[01])");
            string Query = "SELECT[Index],[Id],[Xml] FROM [UploadQueue]";
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            MatchCollection matches = reg.Matches(Convert.ToString(sqlReader[2]));
                            foreach (Match M in matches)
                            {
                                dates.Add(M.ToString());
                            }
                        }
                    }
                }
            }
            // Distinct removes repeated strings, and OrderBy sorts with the default string
            // comparer, which for this fixed-width form of digits and hyphens puts the dates in
            // chronological order. OrderBy is deferred and runs in the foreach below.
            var sortedDates = dates.Distinct().OrderBy(s => s);
            Notify?.Invoke(true, rm_language.GetString("TextListOfDates", CultureInfo.InvariantCulture));
            foreach(string M in sortedDates)
            {
                // Each date goes out with showTime false, as a plain line under the heading.
                Notify?.Invoke(false, M);
            }
        }
        /// <summary>
        /// Deletes the oldest UserEvent rows from the upload queue, at most 2000 per run unless
        /// Index values repeat. One query finds the cut-off Index, and a second deletes the
        /// UserEvent rows below it, so rows of other types are never deleted. Example: UserEvent
        /// rows with Index 5, 9 and 12 give a cut-off of 13 and are all deleted, while a row of
        /// another type at Index 7 stays.
        /// </summary>
        public void Job8(string localization, string Path, ResourceManager rm_language)
        {
            string Query;
            string deleteBelowIndex = "0";
            // The inner query takes the first 2000 UserEvent indexes in Index order, and MAX + 1
            // over them is the cut-off. When there are more than 2000 UserEvent rows, the ones
            // after the 2000th stay in the queue.
            Query = "select max ([Index])+1 from  UploadQueue where [Index] in (SELECT [Index]FROM [UploadQueue] where type = 'UserEvent' order by [Index] limit 2000)";
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // With no UserEvent rows MAX returns NULL, which arrives as DBNull.
                            // Convert.ToString turns DBNull into an empty string, so the condition
                            // below skips the delete.
                            deleteBelowIndex = Convert.ToString(sqlReader[0]);
                        }
                    }


                }
                sqlCon.Close();
            }
            if(deleteBelowIndex != "NULL" && deleteBelowIndex != "null" && deleteBelowIndex != "")
            {
                Query = "DELETE FROM [UploadQueue] WHERE [Index] < @Index and type = 'UserEvent';";
                using (SQLiteConnection sqlCon1 = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom1 = new SQLiteCommand(Query, sqlCon1))
                    {
                        // The cut-off is bound as the string read above. The delete also filters
                        // on type, so rows of other types below the cut-off are kept.
                        SQLiteParameter Index = new SQLiteParameter("@Index", deleteBelowIndex);
                        sqlCom1.Parameters.Add(Index);
                        sqlCon1.Open();
                        sqlCom1.ExecuteNonQuery();
                        sqlCon1.Close();
                        
                    }
                }
            }
            // Sent whether or not anything was deleted, and no count is given.
            Notify?.Invoke(true, rm_language.GetString("TextCompressionFix", CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Copies every upload queue row from the OldDB file into the NewDB file, keeping Index,
        /// Id, Type, IsDeleted and Xml as they were read. Rows are only added to NewDB; nothing in
        /// either file is deleted or updated.
        /// </summary>
        public void Job9(string localization, string NewDB, string OldDB, ResourceManager rm_language)
        {
            // Both paths must be non-empty and name existing files. && short-circuits and
            // File.Exists returns false for null, so a null path also lands in the else branch and
            // nothing is copied.
            if ((NewDB != "") && (File.Exists(NewDB)) && (OldDB != "") && (File.Exists(OldDB)))
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(OldDB)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand("SELECT [Index],[id], [type], [isDeleted], [XML] FROM [UploadQueue];", sqlCon))
                    {
                        // The source connection and its reader stay open for the whole copy, while
                        // the destination connection is opened and closed around each insert.
                        using (SQLiteConnection destination_dbConn = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(NewDB)))
                        {
                            sqlCon.Open();
                            using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                            {
                                while (sqlReader.Read())
                                {
                                    // Values pass from the reader as objects, so types and NULLs
                                    // carry over unchanged. There is no catch: if an insert
                                    // throws, for example on a constraint in NewDB, the copy
                                    // stops, earlier rows stay in NewDB, and neither message is
                                    // sent.
                                    using (SQLiteCommand sqlCom1 = new SQLiteCommand("INSERT INTO [UploadQueue]([Index],[Id],[Type],[IsDeleted],[Xml])VALUES (@Index,@Id,@Type,@IsDeleted,@Xml);", destination_dbConn))
                                    {
                                        SQLiteParameter Index = new SQLiteParameter("@Index", sqlReader[0]);
                                        sqlCom1.Parameters.Add(Index);
                                        SQLiteParameter Id = new SQLiteParameter("@Id", sqlReader[1]);
                                        sqlCom1.Parameters.Add(Id);
                                        SQLiteParameter Type = new SQLiteParameter("@Type", sqlReader[2]);
                                        sqlCom1.Parameters.Add(Type);
                                        SQLiteParameter IsDeleted = new SQLiteParameter("@IsDeleted", sqlReader[3]);
                                        sqlCom1.Parameters.Add(IsDeleted);
                                        SQLiteParameter Xml = new SQLiteParameter("@Xml", sqlReader[4]);
                                        sqlCom1.Parameters.Add(Xml);
                                        destination_dbConn.Open();
                                        sqlCom1.ExecuteNonQuery();
                                        destination_dbConn.Close();
                                    }
                                }
                            }
                        }
                    }
                }
                // Sent after all rows are copied; it gives no row count.
                Notify?.Invoke(true, rm_language.GetString("TextQueueCopied", CultureInfo.InvariantCulture));
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("TextQueueNotCopied", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Empties the menu change document tables and resets their revision data. The three
        /// statements run in order on separate connections with no transaction:
        /// MenuChangeDocumentItems first, then MenuChangeDocuments, then EntitiesVersion.
        /// </summary>
        public void Job10(string localization, string Path, ResourceManager rm_language)
        {
            // DELETE without WHERE removes every row. If a later statement fails, the rows removed
            // by earlier ones stay deleted, and no exception is caught here.
            string Query = "DELETE FROM [MenuChangeDocumentItems];";
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand Com = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    Com.ExecuteNonQuery();
                    sqlCon.Close();
                }
            }
            Query = "DELETE FROM [MenuChangeDocuments];";
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand Com = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    Com.ExecuteNonQuery();
                    sqlCon.Close();
                }
            }
            // There is no WHERE clause, so every EntitiesVersion row gets the revision '-1' as
            // text and a NULL target day.
            Query = @"UPDATE [EntitiesVersion] 
            SET [MenuChangeDocumentsRevision] = '-1'
           ,[MenuChangeDocumentsTargetDay] = NULL";
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand Com = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    Com.ExecuteNonQuery();
                    sqlCon.Close();
                }
            }
            Notify?.Invoke(true, rm_language.GetString("TextDeletedTreeMenu", CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Deletes the rows of Entities, and then of FrontEntities, whose Xml XmlDocument cannot
        /// load, with one result message per table. Each table is read fully into a list first,
        /// then parsed row by row, with a delete on a new connection for each failure.
        /// </summary>
        public void Job11(string localization, string Path, ResourceManager rm_language)
        {
            string Query = "SELECT [Id], [Type], [Xml] FROM [Entities]";
            List<EntityFront> Entities = new List<EntityFront>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            Entities.Add(new EntityFront(Convert.ToString(sqlReader[0]),
                                Convert.ToString(sqlReader[1]),
                                Convert.ToString(sqlReader[2]),
                                true));
                        }
                    }
                }
            }
            // One document object is reused. Each LoadXml replaces its content, and only whether
            // the call throws matters.
            XmlDocument doc = new XmlDocument();
            int Count = 0;
            foreach (EntityFront Entity in Entities)
            {
                try
                {
                    // Any exception from LoadXml sends the row to the delete, including the one
                    // thrown for an empty Xml column, which is read as an empty string.
                    doc.LoadXml(Entity.getXml());
                }
                catch (Exception)
                {
                    // Deletes by id alone, so every Entities row sharing that id is removed, and
                    // Count adds the rows actually deleted. A second bad row with the same id then
                    // deletes nothing.
                    Query = "DELETE FROM [Entities] WHERE [id] = @Id;";
                    using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                    {
                        using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                        {
                            SQLiteParameter Id = new SQLiteParameter("@Id", Entity.getId());
                            sqlCom.Parameters.Add(Id);
                            sqlCon.Open();
                            Count += sqlCom.ExecuteNonQuery();
                        }
                    }
                }
            }
            if (Count > 0)
            {
                Notify?.Invoke(true, String.Format(rm_language.GetString("TextDeleteBadXml", CultureInfo.InvariantCulture), "Entities", Count));
            }
            else
            {
                Notify?.Invoke(true, String.Format(rm_language.GetString("TextNotBadXml", CultureInfo.InvariantCulture), "Entities"));
            }
            // FrontEntities is handled by the same steps, after the Entities messages have been
            // sent.
            Query = "SELECT [Id], [Type], [Xml] FROM [FrontEntities]";
            List<EntityFront> FrontEntities = new List<EntityFront>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            FrontEntities.Add(new EntityFront(Convert.ToString(sqlReader[0]),
                                Convert.ToString(sqlReader[1]),
                                Convert.ToString(sqlReader[2]),
                                true));
                        }
                    }
                }
            }

           
            int Count1 = 0;
            foreach (EntityFront Entity in FrontEntities)
            {
                try
                {
                    doc.LoadXml(Entity.getXml());
                }
                catch (Exception)
                {
                    Query = "DELETE FROM [FrontEntities] WHERE [id] = @Id;";
                    using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                    {
                        using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                        {
                            SQLiteParameter Id = new SQLiteParameter("@Id", Entity.getId());
                            sqlCom.Parameters.Add(Id);
                            sqlCon.Open();
                            Count1 += sqlCom.ExecuteNonQuery();
                        }
                    }
                }
            }

            if (Count1 > 0)
            {
                Notify?.Invoke(true, String.Format(rm_language.GetString("TextDeleteBadXml", CultureInfo.InvariantCulture), "FrontEntities", Count1));
            }
            else
            {
                Notify?.Invoke(true, String.Format(rm_language.GetString("TextNotBadXml", CultureInfo.InvariantCulture), "FrontEntities"));
            }
        }

        /// <summary>
        /// Shortens the text of every element named tag to at most length characters in each upload
        /// queue XML, then writes every row back. With the defaults, tag is the empty string, which
        /// no element name equals, so nothing is cut but every row is still rewritten with its
        /// reserialized XML.
        /// </summary>
        public void Job13(string localization, string Path, ResourceManager rm_language, string tag = "", int length = 1000)
        {
            string Query = "SELECT [Index], [id], [Type], [IsDeleted], [Xml] FROM [UploadQueue]";
            // Updates match on Index alone, unlike the jobs that also match Id, so every row
            // sharing an Index ends up with the text of the last row written for it.
            string Query1 = "UPDATE [UploadQueue] SET [Xml] = @Xml WHERE [Index] = @Index";
            string Data;
            List<EntityUploadQueue> QueueList = new List<EntityUploadQueue>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            Data = sqlReader[4].ToString();
                            XmlDocument doc = new XmlDocument();
                            // No try: one row whose XML does not load throws out of the reader
                            // loop before any update runs, so no row is changed.
                            doc.LoadXml(Data);
                            // recursionXmljob13 edits doc in place and returns the node it was
                            // given, so this assignment reparses the document's own text.
                            doc.InnerXml = recursionXmljob13(doc, tag, length).InnerXml;
                            // The stored text is the reserialized document, so even a row with
                            // nothing cut may differ from what was read in whitespace or attribute
                            // quoting.
                            QueueList.Add(new EntityUploadQueue(sqlReader[0].ToString(), sqlReader[1].ToString(), doc.InnerXml, "true"));
                        }
                    }
                }
            }
            // All updates share one connection and one command, and the parameters are cleared and
            // added again for each row. No transaction wraps them, so a failure leaves the earlier
            // rows updated.
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query1, sqlCon))
                {
                    sqlCon.Open();
                    foreach (EntityUploadQueue Q in QueueList)
                    {
                        sqlCom.Parameters.Clear();
                        sqlCom.Parameters.AddWithValue("@Index", Q.Index);
                        sqlCom.Parameters.AddWithValue("@Xml", Q.Xml);
                        sqlCom.ExecuteNonQuery();
                    }
                    Notify?.Invoke(true, rm_language.GetString("TextFinishCropTags", CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Walks the children of xmlNode. Each element named tag whose content is flat enough has
        /// its text cut to length characters; elsewhere the walk descends into children whose first
        /// child has children of its own. The tree is edited in place and the same node is
        /// returned.
        /// </summary>
        public XmlNode recursionXmljob13(XmlNode xmlNode, string tag, int length)
        {
            foreach (XmlNode node in xmlNode)
            {
                if (node.Name == tag)
                {
                    // An element qualifies when it has no first child or its first child has no
                    // children. "<tag>text</tag>" qualifies, and so does "<tag><a/><b>long
                    // text</b></tag>"; when the latter's text is longer than length, setting
                    // InnerText replaces both child elements with a single cut text node.
                    if (node.FirstChild == null || !(node.FirstChild.HasChildNodes))
                    {
                        // An empty element has no InnerXml and falls through to the descent check,
                        // which does nothing for it.
                        if (node.InnerXml.Length > 0)
                        {
                            // The cut works on the text, so an entity or a child element is never
                            // split. For example, with length 1000 and 1500 characters of inner
                            // text, the first 1000 are kept; a shorter element is left as it is.
                            if (node.InnerText.Length > length)
                                node.InnerText = node.InnerText.Substring(0, length);
                            // A qualifying element with content is not descended into, whether or
                            // not it was cut.
                            continue;
                        }
                    }
                }
                // The walk descends only when the first child has children of its own. In
                // "<a>note<tag>...</tag></a>" the first child of a is a text node without
                // children, so the tag inside a is never visited.
                if (node.FirstChild != null && (node.FirstChild.HasChildNodes))
                    node.InnerXml = recursionXmljob13(node, tag, length).InnerXml;
            }
            // Returns xmlNode itself, so a caller that assigns the result's InnerXml copies the
            // node's own edited content back.
            return xmlNode;
        }

        //Все для job14
        public void Job14(string localization, string Path, ResourceManager rm_language)
        {
            // Runs the order checks in a fixed order. Each search reads FrontEntities afresh and
            // so sees what earlier steps saved; for example, items removed by this first repair
            // are no longer found by the cross-order search. A repair runs only when its search
            // returned entries, and none of these calls catches exceptions, so a failure in one
            // step skips all later ones.
            var itemsInOneOrder = SearchForIdenticalItemsInOneOrder(localization, Path, rm_language);
            if (itemsInOneOrder.Count > 0)
            {
                FixingTheOrderWhereIdenticalItemsInOneOrder(itemsInOneOrder, localization, Path, rm_language);
            }

            // Duplicates across orders are searched only after the in-order step has saved its
            // changes.
            var itemsInDifferentOrders = SearchForIdenticalProductsInDifferentOrders(localization, Path, rm_language);
            if (itemsInDifferentOrders.Count > 0)
            {
                FixingForIdenticalProductsInDifferentOrders(itemsInDifferentOrders, localization, Path, rm_language);
            }


            // Kitchen orders are checked next, by the baseOrderItemId of their items and
            // modifiers.
            var kitchenOrders = SearchForIdenticalItemsInKitchenOrders(localization, Path, rm_language);
            if (kitchenOrders.Count > 0)
            {
                FixingForIdenticalItemsInKitchenOrders(kitchenOrders, localization, Path, rm_language);
            }


            // Guests are compared only within one order.
            var guestsInOneOrder = SearchForIdenticalGuestsInOneOrder(localization, Path, rm_language);
            if (guestsInOneOrder.Count > 0)
            {
                FixingTheOrderWhereIdenticalGuestsInOneOrder(guestsInOneOrder, localization, Path, rm_language);
            }


            // Orders whose service items hold more than one startTime in total are returned whole
            // and passed on as they are.
            var twoService = SearchForTwoRunningServicesInOneOrder(localization, Path, rm_language);
            if (twoService.Count > 0)
            {
                FixingTwoRunningServicesInOneOrder(twoService, localization, Path, rm_language);
            }

            // The last four steps run every time and return nothing. The first only reports
            // products, and each of the other three searches and saves in one call.
            SearchDishDublicateGroupModifier(localization, Path, rm_language);
            FixingOrderDublicateGroupModifier(localization, Path, rm_language);
            SearchingAndFixedForOrdersWithoutAWaiter(localization, Path, rm_language);
            FixingTheBrokenOrderFromTheBanquetWasFound(localization, Path, rm_language);
        }

        /// <summary>
        /// Collects kitchen-order item ids that repeat, either within the same kitchen order or
        /// across different kitchen orders. The collected entries, one for each copy after the
        /// first, are the ones later removed.
        /// </summary>
        private List<EntityOrderAndItem> SearchForIdenticalItemsInKitchenOrders(string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("SearchForIdenticalItemsInKitchenOrders", CultureInfo.InvariantCulture));
            string Query = "SELECT [Id],[Xml] FROM [FrontEntities] WHERE [Type] = 'Resto.CashServer.Data.Kitchen.KitchenOrder'";
            List<EntityOrderAndItem> ordersAndItems = new List<EntityOrderAndItem>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // Each kitchen order adds one entry for each baseOrderItemId on its
                            // items and on their modifiers. An XML that fails to load adds
                            // nothing, because GetItemsFromKitchenOrder swallows the error.
                            ordersAndItems.AddRange(GetItemsFromKitchenOrder(sqlReader[1].ToString()));
                        }
                    }
                }
            }

            List<EntityOrderAndItem> DuplicatesInItems = new List<EntityOrderAndItem>();

            // Every pair of entries is compared, and each matching pair also scans the result
            // list, so the work grows at least with the square of the entry count.
            for (int selectedElement = 0; selectedElement < ordersAndItems.Count; selectedElement++)
            {
                int i = 0;
                while (i < ordersAndItems.Count)
                {
                    // Within one order, each later copy of an item id is added once, so the first
                    // copy is never listed.
                    if (selectedElement < i
                        && ordersAndItems[selectedElement].Orderid == ordersAndItems[i].Orderid
                        && ordersAndItems[selectedElement].Itemid == ordersAndItems[i].Itemid
                        && !DuplicatesInItems.Contains(ordersAndItems[i]))
                    {
                        
                        DuplicatesInItems.Add(ordersAndItems[i]);
                    }

                    i++;
                }

                // Across orders, likewise, only the copy in the later kitchen order is added, once,
                // so an id shared by two orders stays in the first.
                for (int m = 0; m < ordersAndItems.Count; m++)
                {
                    if (selectedElement < m
                        && ordersAndItems[selectedElement].Orderid != ordersAndItems[m].Orderid
                        && ordersAndItems[selectedElement].Itemid == ordersAndItems[m].Itemid
                        && !DuplicatesInItems.Contains(ordersAndItems[m]))
                    {
                        DuplicatesInItems.Add(ordersAndItems[m]);
                    }
                }
            }


            if (DuplicatesInItems.Count > 0)
            {
                foreach (var x in DuplicatesInItems)
                {
                    // Order ids are shown upper-cased, the same form
                    // FixingForIdenticalItemsInKitchenOrders uses to look the rows up.
                    Notify?.Invoke(false, "Id = " + x.Orderid.ToUpper() + ",ItemId = " + x.Itemid);
                }
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("DuplicatesNotFound", CultureInfo.InvariantCulture));
            }

            return DuplicatesInItems;
        }
        /// <summary>
        /// Parses one kitchen order and returns an entry pairing the root's eid with a
        /// baseOrderItemId, for each item in the root's items element and for each modifier of
        /// those items. The expected shape is a root with an eid attribute, then items, then item,
        /// then either baseOrderItemId or modifiers, modifier, baseOrderItemId.
        /// </summary>
        private static List<EntityOrderAndItem> GetItemsFromKitchenOrder(string xml)
        {
            List<EntityOrderAndItem> itemsInOneOrder = new List<EntityOrderAndItem>();
            // The empty catch returns whatever was gathered before an error, so a bad order yields
            // an empty or partial list instead of stopping the search.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNode idOrder = null;
                // Each foreach typed as XmlElement casts every child node, so a top-level XML
                // declaration or comment, or a text or comment child at any level walked, throws;
                // the catch absorbs it.
                foreach (XmlElement element in doc)
                {
                    // GetNamedItem returns null when the root has no eid attribute, so
                    // idOrder.Value throws at the first entry and the list stays empty.
                    idOrder = element.Attributes.GetNamedItem("eid");
                    foreach (XmlElement element1 in element)
                    {
                        if (element1.Name == "items")
                        {
                            foreach (XmlElement element3 in element1)
                            {
                                //element3 - item
                                foreach (XmlElement element2 in element3)
                                {

                                    if (element2.Name == "baseOrderItemId")
                                    {
                                        itemsInOneOrder.Add(new EntityOrderAndItem(idOrder.Value, element2.InnerText));
                                    }
                                    
                                    if(element2.Name == "modifiers")
                                    {
                                        foreach(XmlElement element4 in element2)
                                        {
                                            foreach (XmlElement element5 in element4)
                                            {
                                                if (element5.Name == "baseOrderItemId")
                                                {
                                                    itemsInOneOrder.Add(new EntityOrderAndItem(idOrder.Value, element5.InnerText));
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }


            }
            catch (Exception) { }
            return itemsInOneOrder;
        } 
        /// <summary>
        /// Loads each kitchen order named in the list once, strips the listed surplus items from it
        /// with DeleteItemInKitchenOrder, and writes every loaded order back, with one connection
        /// per query.
        /// </summary>
        private void FixingForIdenticalItemsInKitchenOrders(List<EntityOrderAndItem> kitchenOrder, string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("FixingForIdenticalItemsInKitchenOrders", CultureInfo.InvariantCulture));
            List<EntityFront> kitchenOrders = new List<EntityFront>();
            string Query;
            foreach (var e in kitchenOrder)
            {
                
                Query = "SELECT [Id],[Type],[Xml] FROM [FrontEntities] WHERE [Id] = @Id";
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        // The lookup uses the upper-cased Orderid. DeleteItemInKitchenOrder
                        // matches entries against getId() in the same upper-cased form.
                        sqlCom.Parameters.Add(new SQLiteParameter("@Id", e.Orderid.ToUpper()));
                        sqlCon.Open();
                        using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                // Keeps one copy of each order even when many entries name it.
                                // Exists tests with Contains, a substring check, so an id
                                // contained in an id already loaded is also treated as loaded.
                                if (!kitchenOrders.Exists(x => x.getId().Contains(sqlReader[0].ToString())))
                                {
                                    kitchenOrders.Add(new EntityFront(sqlReader[0].ToString(), sqlReader[1].ToString(), sqlReader[2].ToString(), false));
                                }
                            }
                        }
                    }
                }
            }




            List<EntityFront> ordersFixed = new List<EntityFront>();
            foreach (var order in kitchenOrders)
            {
                ordersFixed.Add(DeleteItemInKitchenOrder(order, kitchenOrder));
            }



            // Every loaded order is written back, whether or not an item was removed from it.
            Query = "UPDATE [FrontEntities] SET [Xml] = @Xml WHERE [Id] = @Id;";
            foreach (var item in ordersFixed)
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        SQLiteParameter EntityId = new SQLiteParameter("@Id", item.getId());
                        sqlCom.Parameters.Add(EntityId);
                        SQLiteParameter EntityXml = new SQLiteParameter("@Xml", item.getXml());
                        sqlCom.Parameters.Add(EntityXml);
                        sqlCon.Open();
                        sqlCom.ExecuteNonQuery();
                    }
                }
            }
            // ordersFixed.Count is the number of orders written, not of items removed, and it is
            // above zero whenever at least one listed order was found.
            if (ordersFixed.Count > 0)
            {
                Notify?.Invoke(true, string.Format(rm_language.GetString("FixedForIdenticalItemsInKitchenOrders", CultureInfo.InvariantCulture), ordersFixed.Count));
                TelemetryNotify?.Invoke("FixedForIdenticalItemsInKitchenOrders", ordersFixed.Count.ToString());
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("DuplicatesNotFound", CultureInfo.InvariantCulture));
            }
        } 
        /// <summary>
        /// Removes from the kitchen order one item for each entry listed for this order, an item
        /// whose baseOrderItemId, or the baseOrderItemId of one of its modifiers, is that entry's
        /// id. The list is filtered on Orderid.ToUpper() == getId().
        /// </summary>
        private EntityFront DeleteItemInKitchenOrder(EntityFront order, List<EntityOrderAndItem> itemsInDifferentKitchenOrders)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(order.getXml());
            var remove = new List<XmlElement>();
            // Each listed entry stands for one surplus copy and is used up by the item it removes.
            var listed = itemsInDifferentKitchenOrders.Where(p => p.Orderid.ToUpper() == order.getId()).ToList();
            foreach (XmlElement temp in doc)
            {
                foreach (XmlElement element in temp)
                {
                    // remove is reset for each child of the root, so removals stay within the
                    // items element being walked.
                    remove.Clear();
                    if (element.Name == "items")
                    {
                        // The items are walked from the last, so the surplus copies go and the
                        // first copy of an id stays.
                        foreach (XmlElement Item in element.ChildNodes.Cast<XmlElement>().Reverse())
                        {
                            foreach (XmlElement element1 in Item)
                            {
                                if(element1.Name == "baseOrderItemId")
                                {
                                    // Find takes the first remaining entry for this id, and Remove
                                    // uses it up. Example: with three items of id A and two
                                    // entries for A, the walk from the last item removes the third
                                    // and the second, and the first stays.
                                    var kitchenOrderAndItem = listed.Find(p => p.Itemid == element1.InnerText);
                                    if (kitchenOrderAndItem != null)
                                    {
                                        listed.Remove(kitchenOrderAndItem);
                                        remove.Add(Item);
                                    }
                                }
                                if (element1.Name == "modifiers")
                                {
                                    foreach(XmlElement element5 in element1)
                                    {
                                        foreach(XmlElement element6 in element5)
                                        {
                                            if (element6.Name == "baseOrderItemId")
                                            {
                                                // A modifier's id uses up an entry as well, and the
                                                // same item can be collected once for itself and
                                                // once for a modifier. Distinct below removes each
                                                // item only once.
                                                var kitchenOrderAndItem = listed.Find(p => p.Itemid == element6.InnerText);
                                                if (kitchenOrderAndItem != null)
                                                {
                                                    listed.Remove(kitchenOrderAndItem);
                                                    remove.Add(Item);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (remove.Count > 0)
                        {
                            foreach (var item in remove.Distinct())
                            {
                                foreach (XmlElement items in item)
                                {
                                    if (items.Name == "baseOrderItemId")
                                    {
                                        // Logs the id of each removed item with showTime false.
                                        Notify?.Invoke(false, "delete: " + items.InnerText);
                                    }
                                }
                                // Removal waits until every item of this items element has been
                                // checked.
                                element.RemoveChild(item);
                            }
                        }
                    }
                }
            }
            // The caller's entity is changed in place as well as returned.
            order.setXml(doc.OuterXml);
            return order;
        } 
        /// <summary>
        /// Finds delivery and common orders in which an item eid repeats, with choice binding
        /// entries counted as items. The Exists test on Orderid lets in only the first repeat found
        /// in an order, so the result holds at most one entry per order and serves to name the
        /// orders to load.
        /// </summary>
        private List<EntityOrderAndItem> SearchForIdenticalItemsInOneOrder(string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("DuplicateItemInOneOrder", CultureInfo.InvariantCulture));
            // The NOT LIKE filter skips any XML containing the exact text <status>DELETE</status>.
            string Query = "SELECT [Id],[Xml] FROM [FrontEntities] WHERE [Type] in ('Resto.CashServer.Data.Deliveries.DeliveryOrder','Resto.CashServer.Data.Orders.CommonOrder') and [xml] not like '%<status>DELETE</status>%'";
            List<EntityOrderAndItem> ordersAndItems = new List<EntityOrderAndItem>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            ordersAndItems.AddRange(GetItemsFromOrder(sqlReader[1].ToString()));
                        }
                    }
                }
            }

            List<EntityOrderAndItem> itemsInOneOrders = new List<EntityOrderAndItem>();

            for (int selectedElement = 0; selectedElement < ordersAndItems.Count; selectedElement++)
            {
                int i = 0;
                while (i < ordersAndItems.Count)
                {
                    // Because of selectedElement != i, each pair is compared in both directions,
                    // but Exists keeps the result to one entry per order. Example: an order O with
                    // item eids A, B, A gives the single entry (O, A).
                    if (selectedElement != i
                        && ordersAndItems[selectedElement].Orderid == ordersAndItems[i].Orderid
                        && ordersAndItems[selectedElement].Itemid == ordersAndItems[i].Itemid
                        && !itemsInOneOrders.Exists(x => x.Orderid.Contains(ordersAndItems[i].Orderid)))
                    {

                        itemsInOneOrders.Add(ordersAndItems[i]);
                    }

                    i++;
                }
            }

            if (itemsInOneOrders.Count > 0)
            {
                foreach (var x in itemsInOneOrders)
                {
                    Notify?.Invoke(false, "id = " + x.Orderid + ", itemid = " + x.Itemid);
                }
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("DuplicatesNotFound", CultureInfo.InvariantCulture));
            }

            return itemsInOneOrders;
        }
        /// <summary>
        /// Loads each order named in the list once, passes it to FixEmptyItems, which removes
        /// entries without child nodes from its items and guests elements, and then writes every
        /// loaded order back.
        /// </summary>
        private void FixingTheOrderWhereIdenticalItemsInOneOrder(List<EntityOrderAndItem> itemsInOneOrders, string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("FixingTheOrderWhereIdenticalItemsInOneOrder", CultureInfo.InvariantCulture));
            List<EntityFront> orders = new List<EntityFront>();
            string Query;
            foreach (EntityOrderAndItem e in itemsInOneOrders)
            {
                //Достаем всю инфу из БД по странице DeliveryOrder
                Query = "SELECT [Id],[Type],[Xml] FROM [FrontEntities] WHERE [Id] = @Id";
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        // The order is looked up by its upper-cased id.
                        sqlCom.Parameters.Add(new SQLiteParameter("@Id", e.Orderid.ToUpper()));
                        sqlCon.Open();
                        using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                // Each order id is loaded once, however many entries name it.
                                if (!orders.Exists(x => x.getId().Contains(sqlReader[0].ToString())))
                                {
                                    orders.Add(new EntityFront(sqlReader[0].ToString(), sqlReader[1].ToString(), sqlReader[2].ToString(), false));
                                }
                            }
                        }
                    }
                }
            }


            //Метод исправления 

            List<EntityFront> ordersFixed = new List<EntityFront>();
            foreach (var order in orders)
            {
                // FixEmptyItems works on structure, not on eids: it removes items and guests that
                // have no child nodes and leaves in place repeated eids that have content.
                ordersFixed.Add(FixEmptyItems(order));
            }

            //Сохранение в базу

            Query = "UPDATE [FrontEntities] SET [Xml] = @Xml WHERE [Id] = @Id;";
            foreach (var item in ordersFixed)
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        SQLiteParameter EntityId = new SQLiteParameter("@Id", item.getId());
                        sqlCom.Parameters.Add(EntityId);
                        SQLiteParameter EntityXml = new SQLiteParameter("@Xml", item.getXml());
                        sqlCom.Parameters.Add(EntityXml);
                        sqlCon.Open();
                        sqlCom.ExecuteNonQuery();
                    }
                }
            }



            // Reports the number of orders written, whether or not FixEmptyItems removed anything.
            if (ordersFixed.Count > 0)
            {
                Notify?.Invoke(true, string.Format(rm_language.GetString("FixedTheOrderWhereIdenticalItemsInOneOrder", CultureInfo.InvariantCulture), ordersFixed.Count));
                TelemetryNotify?.Invoke("FixedTheOrderWhereIdenticalItemsInOneOrder", ordersFixed.Count.ToString());
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("DuplicatesNotFound", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Lists each (order, item) entry whose item eid already appears in an earlier order, once,
        /// so the first order keeps its copy. The comparison ignores case.
        /// </summary>
        private List<EntityOrderAndItem> SearchForIdenticalProductsInDifferentOrders(string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("DuplicateItemInDifferentOrders", CultureInfo.InvariantCulture));
            string Query = "SELECT [Id],[Xml] FROM [FrontEntities] WHERE [Type] in ('Resto.CashServer.Data.Deliveries.DeliveryOrder','Resto.CashServer.Data.Orders.CommonOrder')  and [xml] not like '%<status>DELETE</status>%'";
            List<EntityOrderAndItem> IdAndItemID = new List<EntityOrderAndItem>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // The entries come from GetItemsFromOrder, so choice binding entry
                            // eids are compared along with item eids.
                            IdAndItemID.AddRange(GetItemsFromOrder(sqlReader[1].ToString()));
                        }
                    }
                }
            }

            List<EntityOrderAndItem> itemsInDifferentOrders = new List<EntityOrderAndItem>();

            for (int selectednum = 0; selectednum < IdAndItemID.Count; selectednum++)
            {
                for (int num = 0; num < IdAndItemID.Count; num++)
                {
                    // Example: entries (O1, A), (O2, a), (O3, A) in that order give (O2, a) and
                    // (O3, A), because ids are compared after ToUpper, and O1 keeps its copy. Two
                    // copies inside one order are not listed here.
                    if (selectednum < num
                        && IdAndItemID[selectednum].Orderid.ToUpper() != IdAndItemID[num].Orderid.ToUpper()
                        && IdAndItemID[selectednum].Itemid.ToUpper() == IdAndItemID[num].Itemid.ToUpper()
                        && !itemsInDifferentOrders.Contains(IdAndItemID[num]))
                    {

                        itemsInDifferentOrders.Add(IdAndItemID[num]);
                    }
                }
            }


            if (itemsInDifferentOrders.Count > 0)
            {
                foreach (var x in itemsInDifferentOrders)
                {
                    Notify?.Invoke(false, "id = " + x.Orderid + ", itemid = " + x.Itemid);
                }
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("DuplicatesNotFound", CultureInfo.InvariantCulture));
            }

            return itemsInDifferentOrders;
        }
        /// <summary>
        /// Loads each order named in the list once, removes one listed item per items element with
        /// DeleteItemInOrder, and writes every loaded order back.
        /// </summary>
        private void FixingForIdenticalProductsInDifferentOrders(List<EntityOrderAndItem> itemsInDifferentOrders, string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("FixingForIdenticalProductsInDifferentOrders", CultureInfo.InvariantCulture));
            List<EntityFront> orders = new List<EntityFront>();
            string Query;
            foreach (var e in itemsInDifferentOrders)
            {
                //Достаем всю инфу из БД по странице DeliveryOrder
                Query = "SELECT [Id],[Type],[Xml] FROM [FrontEntities] WHERE [Id] = @Id";
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        // The lookup uses the upper-cased Orderid, matching the upper-case
                        // comparison inside DeleteItemInOrder.
                        sqlCom.Parameters.Add(new SQLiteParameter("@Id", e.Orderid.ToUpper()));
                        sqlCon.Open();
                        using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                if (!orders.Exists(x => x.getId().Contains(sqlReader[0].ToString())))
                                {
                                    orders.Add(new EntityFront(sqlReader[0].ToString(), sqlReader[1].ToString(), sqlReader[2].ToString(), false));
                                }
                            }
                        }
                    }
                }
            }
            List<EntityFront> ordersFixed = new List<EntityFront>();
            foreach (var order in orders)
            {
                // Each order gets the whole list, and DeleteItemInOrder keeps only the entries for
                // its own id.
                ordersFixed.Add(DeleteItemInOrder(order, itemsInDifferentOrders));
            }
            Query = "UPDATE [FrontEntities] SET [Xml] = @Xml WHERE [Id] = @Id;";
            foreach (var item in ordersFixed)
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        SQLiteParameter EntityId = new SQLiteParameter("@Id", item.getId());
                        sqlCom.Parameters.Add(EntityId);
                        SQLiteParameter EntityXml = new SQLiteParameter("@Xml", item.getXml());
                        sqlCom.Parameters.Add(EntityXml);
                        sqlCon.Open();
                        sqlCom.ExecuteNonQuery();
                    }
                }
            }
            // The count is of orders written, not of items removed.
            if (ordersFixed.Count > 0)
            {
                Notify?.Invoke(true, string.Format(rm_language.GetString("FixedForIdenticalItemIdInDifferentOrders", CultureInfo.InvariantCulture), ordersFixed.Count));
                TelemetryNotify?.Invoke("FixedForIdenticalItemIdInDifferentOrders", ordersFixed.Count.ToString());
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("DuplicatesNotFound", CultureInfo.InvariantCulture));
            }
        }
        /// <summary>
        /// Removes at most one item per items block, namely the first collected item whose eid, or
        /// the eid of one of its choiceBindingEntries, is listed for this order. The list is
        /// filtered on Orderid.ToUpper() == getId().
        /// </summary>
        private static EntityFront DeleteItemInOrder(EntityFront order, List<EntityOrderAndItem> itemsInDifferentOrders)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(order.getXml());
            var remove = new List<XmlElement>();
            var listed = itemsInDifferentOrders.Where(p => p.Orderid.ToUpper() == order.getId()).ToList();
            foreach (XmlElement temp in doc)
            {
                foreach (XmlElement element in temp)
                {
                    remove.Clear();
                    if (element.Name == "items")
                    {
                        foreach (XmlElement Item in element)
                        {
                            foreach (var orderAndItem in listed)
                            {
                                // Item eids are compared exactly here, while the search compared
                                // them upper-cased. An item without an eid attribute makes
                                // GetNamedItem return null and .Value throw, and nothing here
                                // catches it.
                                if (orderAndItem.Itemid == Item.Attributes.GetNamedItem("eid").Value)
                                {
                                    remove.Add(Item);
                                }
                            }
                            foreach (XmlElement element1 in Item)
                            {
                                if (element1.Name == "choiceBindingEntries")
                                {
                                    foreach (XmlElement element2 in element1)
                                    {
                                        foreach (var orderAndItem in listed)
                                        {
                                            if (orderAndItem.Itemid == element2.Attributes.GetNamedItem("eid").Value)
                                            {
                                                // An item is collected once for each matching entry
                                                // and once for each matching choice binding, so
                                                // remove can hold it several times. Only the first
                                                // element of the list is used below.
                                                remove.Add(Item);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (remove.Count > 0)
                        {
                            // Only remove[0], the first item collected in document order, is
                            // removed. With two listed items in one block, the second stays until
                            // a later run lists it again.
                            element.RemoveChild(remove[0]);
                        }
                    }
                }
            }
            // The caller's entity is changed in place and also returned.
            order.setXml(doc.OuterXml);
            return order;
        } 
        /// <summary>
        /// Finds guest eids that repeat within one order, among delivery and common orders whose
        /// XML does not contain &lt;status&gt;DELETE&lt;/status&gt;. The Exists test is on Itemid,
        /// so each repeated guest eid is listed once in total, even if it repeats in several
        /// orders.
        /// </summary>
        private List<EntityOrderAndItem> SearchForIdenticalGuestsInOneOrder(string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("DuplicateGuestInOneOrder", CultureInfo.InvariantCulture));
            string Query = "SELECT [Id],[Xml] FROM [FrontEntities] WHERE [Type] in ('Resto.CashServer.Data.Deliveries.DeliveryOrder','Resto.CashServer.Data.Orders.CommonOrder') and [xml] not like '%<status>DELETE</status>%'";
            List<EntityOrderAndItem> ordersAndItems = new List<EntityOrderAndItem>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            ordersAndItems.AddRange(GetGuestsFromOrder(sqlReader[1].ToString()));
                        }
                    }
                }
            }

            List<EntityOrderAndItem> guestsInOneOrders = new List<EntityOrderAndItem>();

            for (int selectedElement = 0; selectedElement < ordersAndItems.Count; selectedElement++)
            {
                int i = 0;
                while (i < ordersAndItems.Count)
                {
                    // Example: an order O with guests G1 and G1 yields (O, G1) once.
                    if (selectedElement != i
                        && ordersAndItems[selectedElement].Orderid == ordersAndItems[i].Orderid
                        && ordersAndItems[selectedElement].Itemid == ordersAndItems[i].Itemid
                        && !guestsInOneOrders.Exists(x => x.Itemid.Contains(ordersAndItems[i].Itemid)))
                    {

                        guestsInOneOrders.Add(ordersAndItems[i]);
                    }

                    i++;
                }
            }

            if (guestsInOneOrders.Count > 0)
            {
                foreach (var x in guestsInOneOrders)
                {
                    Notify?.Invoke(false, "orderid = " + x.Orderid + ", guest = " + x.Itemid);
                }
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("DuplicatesNotFound", CultureInfo.InvariantCulture));
            }

            return guestsInOneOrders;
        }
        /// <summary>
        /// Loads each order named in the list once, applies FixEmptyItems, which removes items and
        /// guests that have no child nodes, and writes every loaded order back.
        /// </summary>
        private void FixingTheOrderWhereIdenticalGuestsInOneOrder(List<EntityOrderAndItem> guestsInOneOrders, string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("FixingTheOrderWhereIdenticalGuestsInOneOrder", CultureInfo.InvariantCulture));
            List<EntityFront> orders = new List<EntityFront>();
            string Query;
            foreach (var e in guestsInOneOrders)
            {
                Query = "SELECT [Id],[Type],[Xml] FROM [FrontEntities] WHERE [Id] = @Id";
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        sqlCom.Parameters.Add(new SQLiteParameter("@Id", e.Orderid.ToUpper()));
                        sqlCon.Open();
                        using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                if (!orders.Exists(x => x.getId().Contains(sqlReader[0].ToString())))
                                {
                                    orders.Add(new EntityFront(sqlReader[0].ToString(), sqlReader[1].ToString(), sqlReader[2].ToString(), false));
                                }
                            }
                        }
                    }
                }
            }


            

            List<EntityFront> ordersFixed = new List<EntityFront>();
            foreach (var order in orders)
            {
                // The same structural clean-up as the in-order item step; guest eids are not
                // compared here.
                ordersFixed.Add(FixEmptyItems(order));
            }



            Query = "UPDATE [FrontEntities] SET [Xml] = @Xml WHERE [Id] = @Id;";
            foreach (var item in ordersFixed)
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                {
                    using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                    {
                        SQLiteParameter EntityId = new SQLiteParameter("@Id", item.getId());
                        sqlCom.Parameters.Add(EntityId);
                        SQLiteParameter EntityXml = new SQLiteParameter("@Xml", item.getXml());
                        sqlCom.Parameters.Add(EntityXml);
                        sqlCon.Open();
                        sqlCom.ExecuteNonQuery();
                    }
                }
            }



            // Counts the orders written, not the guests removed.
            if (ordersFixed.Count > 0)
            {
                Notify?.Invoke(true, string.Format(rm_language.GetString("FixedTheOrderWhereIdenticalGuestsInOneOrder", CultureInfo.InvariantCulture), ordersFixed.Count));
                TelemetryNotify?.Invoke("FixedTheOrderWhereIdenticalGuestsInOneOrder", ordersFixed.Count.ToString());
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("DuplicatesNotFound", CultureInfo.InvariantCulture));
            }
        }
        /// <summary>
        /// Returns the common orders whose TimePayServiceOrderItem items hold more than one
        /// startTime in total across their rateScheduleEntries, and reports each one with its
        /// count. The LIKE filters only narrow the rows; the XML walk makes the decision.
        /// </summary>
        private List<EntityFront> SearchForTwoRunningServicesInOneOrder(string localization, string Path, ResourceManager rm_language)
        {
            // Both LIKE terms must appear: the item class attribute text and the word startTime,
            // anywhere in the XML. The trailing line break in the text is just whitespace to
            // SQLite.
            string Query = "select [id],[type],[xml] from [FrontEntities] where [type] = 'Resto.CashServer.Data.Orders.CommonOrder' and [xml] like '%i cls=\"Resto.CashServer.Data.Orders.TimePayServiceOrderItem\"%' and [xml] like '%startTime%' \r\n";
            Notify?.Invoke(true, rm_language.GetString("ServiceSearch", CultureInfo.InvariantCulture));
            List<EntityFront> ordersAndItems = new List<EntityFront>();
            List<EntityFront> invalidOrders = new List<EntityFront>();

            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            ordersAndItems.Add(new EntityFront(sqlReader[0].ToString(), sqlReader[1].ToString(), sqlReader[2].ToString(), false));
                        }
                    }
                }
            }
            int count = 0;
            bool result = false;
            foreach (EntityFront order in ordersAndItems)
            {
                count = 0;
                XmlDocument doc = new XmlDocument();
                // No try: an order whose XML does not load throws out of the search and out of
                // Job14.
                doc.LoadXml(order.getXml());
                foreach (XmlElement temp in doc)
                {
                    foreach (XmlElement element in temp)
                    {
                        if (element.Name == "items")
                        {
                            foreach (XmlElement Item in element)
                            {
                                // Items are matched by their cls attribute, and items without one
                                // are skipped.
                                if ((Item.Attributes.GetNamedItem("cls") != null) && (Item.Attributes.GetNamedItem("cls").Value == "Resto.CashServer.Data.Orders.TimePayServiceOrderItem"))

                                {

                                    foreach (XmlElement element1 in Item)
                                    {
                                        if (element1.Name == "rateScheduleEntries")
                                        {
                                            foreach (XmlElement element2 in element1)
                                            {
                                                if (element2.Name == "i")
                                                {
                                                    foreach (XmlElement element2Child in element2)
                                                    {
                                                        if (element2Child.Name == "startTime")
                                                        {
                                                            // count runs over the whole order, not per item, so
                                                            // two service items with one startTime each give 2.
                                                            count++;
                                                        }
                                                    }
                                                }                         
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                // Example: one entry with two startTime children, or two items with one each, both
                // give a count of 2 and put the order in the list.
                if (count > 1)
                {
                    invalidOrders.Add(order);
                    result = true;
                    Notify?.Invoke(true, String.Format(rm_language.GetString("TextServiceSearch", CultureInfo.InvariantCulture), order.getId(), count));
                }
            }
            if (result)
            {
                Notify?.Invoke(true, rm_language.GetString("ServiceSearchFinish", CultureInfo.InvariantCulture));
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("ServiceSearchNotFound", CultureInfo.InvariantCulture));
            }
            return invalidOrders;
        }
        /// <summary>
        /// Removes from each given order every startTime after the first, counting across all
        /// service items in document order, and saves each order for which getCorrectXml returns
        /// false afterwards.
        /// </summary>
        public void FixingTwoRunningServicesInOneOrder(List<EntityFront> orders, string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("FixService", CultureInfo.InvariantCulture));
            int count = 0;
            int saved = 0;
            bool msg = false;
            foreach (EntityFront order in orders)
            {
                count = 0;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(order.getXml());
                foreach (XmlElement temp in doc)
                {
                    foreach (XmlElement element in temp)
                    {
                        if (element.Name == "items")
                        {
                            foreach (XmlElement Item in element)
                            {
                                if ((Item.Attributes.GetNamedItem("cls") != null) && (Item.Attributes.GetNamedItem("cls").Value == "Resto.CashServer.Data.Orders.TimePayServiceOrderItem"))

                                {

                                    foreach (XmlElement element1 in Item)
                                    {
                                        if (element1.Name == "rateScheduleEntries")
                                        {
                                            foreach (XmlElement element2 in element1)
                                            {
                                                if (element2.Name == "i")
                                                {
                                                    foreach (XmlElement element2Child in element2)
                                                    {
                                                        if(element2Child.Name == "startTime")
                                                        {
                                                            // count is reset for each order, so the first
                                                            // startTime met in the order is kept and later ones
                                                            // are removed.
                                                            count++;
                                                            if(count > 1)
                                                            {
                                                                // The save below depends on getCorrectXml, and this
                                                                // call comes before each removal.
                                                                order.setFalseCorrectXml();
                                                                // Removing the current child ends the walk of
                                                                // element2's live child list, so at most one
                                                                // startTime per schedule entry is removed in one
                                                                // run; a third one in the same entry stays.
                                                                element2Child.ParentNode.RemoveChild(element2Child);
                                                                msg = true;
                                                            }
                                                        }                                                      
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // saved counts the orders written back over the whole list.
                if (!order.getCorrectXml())
                {
                    // The saved text is the edited document, serialized.
                    order.setXml(doc.OuterXml);
                    Notify?.Invoke(true, String.Format(rm_language.GetString("TextFixService", CultureInfo.InvariantCulture), order.getId()));
                    string Query = "UPDATE [FrontEntities] SET[Xml] = @Xml WHERE[Id] = @Id";
                    using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                    {
                        using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                        {
                            SQLiteParameter Id = new SQLiteParameter("@Id", order.getId());
                            sqlCom.Parameters.Add(Id);
                            SQLiteParameter Xml = new SQLiteParameter("@Xml", order.getXml());
                            sqlCom.Parameters.Add(Xml);
                            sqlCon.Open();
                            sqlCom.ExecuteNonQuery();
                            saved++;
                        }
                    }
                }               
            }
            // msg is set by any removal in any of the orders.
            if (msg)
            {
                Notify?.Invoke(true, rm_language.GetString("FixServiceFinish", CultureInfo.InvariantCulture));
                TelemetryNotify?.Invoke("FixingTwoRunningServicesInOneOrder", saved.ToString());
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("ServiceSearchNotFound", CultureInfo.InvariantCulture));
            }
        }
        /// <summary>
        /// Returns an entry pairing the order's eid with an eid, for every child of the root's
        /// items element and for every child of each item's choiceBindingEntries element, in
        /// document order. Example: an order with eid O, an item A and a choice binding B under A
        /// gives (O, A) and then (O, B).
        /// </summary>
        private static List<EntityOrderAndItem> GetItemsFromOrder(string xml)
        {
            List<EntityOrderAndItem> itemsInOneOrder = new List<EntityOrderAndItem>();
            // The empty catch returns the entries gathered before an error, such as a missing eid
            // attribute or a child that fails the XmlElement cast. A document that does not load
            // gives an empty list.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNode idOrder = null;
                foreach (XmlElement temp in doc)
                {
                    idOrder = temp.Attributes.GetNamedItem("eid");
                    foreach (XmlElement element in temp)
                    {
                        if (element.Name == "items")
                        {
                            foreach (XmlElement Item in element)
                            {
                                itemsInOneOrder.Add(new EntityOrderAndItem(idOrder.Value, Item.Attributes.GetNamedItem("eid").Value));
                                foreach (XmlElement element1 in Item)
                                {
                                    if (element1.Name == "choiceBindingEntries")
                                    {
                                        foreach (XmlElement element2 in element1)
                                        {
                                            itemsInOneOrder.Add(new EntityOrderAndItem(idOrder.Value, element2.Attributes.GetNamedItem("eid").Value));
                                        }
                                    }
                                }                             
                            }
                        }
                    }
                }            
            }
            catch (Exception) { }
            return itemsInOneOrder;
        }
        /// <summary>
        /// Returns an entry for each child of the root's guests element, reusing EntityOrderAndItem
        /// with the order's eid in Orderid and the guest's eid in Itemid. Errors end the walk
        /// silently, as in GetItemsFromOrder.
        /// </summary>
        private static List<EntityOrderAndItem> GetGuestsFromOrder(string xml)
        {
            List<EntityOrderAndItem> itemsInOneOrder = new List<EntityOrderAndItem>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNode idOrder = null;
                foreach (XmlElement temp in doc)
                {
                    idOrder = temp.Attributes.GetNamedItem("eid");
                    foreach (XmlElement element in temp)
                    {
                        if (element.Name == "guests")
                        {
                            foreach (XmlElement Item in element)
                            {
                                itemsInOneOrder.Add(new EntityOrderAndItem(idOrder.Value, Item.Attributes.GetNamedItem("eid").Value));
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            return itemsInOneOrder;
        } 
        /// <summary>
        /// Removes from the root's items and guests elements every child that has no child nodes.
        /// Attributes are not child nodes, so &lt;i eid="x"/&gt; is removed, while an entry holding
        /// text or elements stays.
        /// </summary>
        private static EntityFront FixEmptyItems(EntityFront order)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(order.getXml());
            var remove = new List<XmlElement>();
            foreach (XmlElement temp in doc)
            {
                foreach (XmlElement element in temp)
                {
                    // remove is cleared for each child of the root, so the entries of items and of
                    // guests are gathered and removed separately.
                    remove.Clear();
                    if (element.Name == "items")
                    {
                        foreach (XmlElement Item in element)
                        {
                            if (!Item.HasChildNodes)
                            {
                                remove.Add(Item);
                            }
                        }
                        // Removal waits until the gathering pass has ended, because removing
                        // during the walk of the live child list would end it early.
                        foreach (var item in remove)
                        {
                            element.RemoveChild(item);
                        }
                    }
                    if (element.Name == "guests")
                    {
                        foreach (XmlElement Item in element)
                        {
                            if (!Item.HasChildNodes)
                            {
                                remove.Add(Item);
                            }
                        }
                        foreach (var item in remove)
                        {
                            element.RemoveChild(item);
                        }
                    }
                }
            }

            // The caller's entity is updated in place and also returned.
            order.setXml(doc.OuterXml);
            return order;
        }

        /// <summary>
        /// Reports products that have more than one GroupModifiers row for the same product and
        /// product group, one line per product with NameValue and Num joined by a comma. It writes
        /// nothing.
        /// </summary>
        private void SearchDishDublicateGroupModifier(string localization, string Path, ResourceManager rm_language)
        {
            // The subquery groups GroupModifiers by ProductId and ProductGroupId and keeps the
            // pairs seen more than once. A product appears once in the result however many of its
            // groups repeat.
            string Query = "select [NameValue], [Num], [Type]  from [Products] where [id] in (SELECT [ProductId] FROM [GroupModifiers] group by [ProductId],[ProductGroupId] having count(*) >1)";
            Notify?.Invoke(true, rm_language.GetString("SearchDishDublicateGroupModifier", CultureInfo.InvariantCulture));
            List<string> dishes = new List<string>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            dishes.Add(String.Format("{0},{1}", sqlReader[0], sqlReader[1]));
                        }
                    }
                }
                if (dishes.Count > 0)
                {
                    Notify?.Invoke(true, rm_language.GetString("FoundDishDublicateGroupModifier", CultureInfo.InvariantCulture));
                    for (int i = 0; i < dishes.Count; i++)
                    {
                        Notify?.Invoke(false, dishes[i]);
                    }
                }
                else
                {
                    Notify?.Invoke(true, rm_language.GetString("NotFoundDishDublicateGroupModifier", CultureInfo.InvariantCulture));
                }
             }
        }

        /// <summary>
        /// Removes repeated productGroup entries from fixedGroupModifiers elements in FrontEntities
        /// XML and saves the rows that changed. Rows are picked by the text
        /// &lt;fixedGroupModifiers&gt;, whatever their entity type, and each is parsed without a
        /// try, so a row that does not load stops this step and Job14.
        /// </summary>
        private void FixingOrderDublicateGroupModifier(string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("SearchOrderDublicateGroupModifier", CultureInfo.InvariantCulture));
            string Query = @"SELECT [Id],[Type],[Xml] FROM [FrontEntities] where [xml] like '%<fixedGroupModifiers>%'";
            List<EntityFront> idOrderAndItemIDFlag = new List<EntityFront>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            idOrderAndItemIDFlag.Add(new EntityFront(sqlReader[0].ToString(), sqlReader[1].ToString(), sqlReader[2].ToString(), true));
                        }
                    }
                }
            }

            List<GroupModifier> seenGroupModifiers = new List<GroupModifier>();


            foreach (EntityFront s in idOrderAndItemIDFlag)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(s.getXml());



                foreach (XmlElement temp in doc)
                {
                    foreach (XmlElement element in temp)
                    {
                        if (element.Name == "items")
                        {
                            foreach (XmlElement item in element)
                            {
                                foreach (XmlElement item1 in item)
                                {
                                    // The seen list is rebuilt for every child of an item, so
                                    // repeats are looked for only inside one fixedGroupModifiers
                                    // element.
                                    seenGroupModifiers = new List<GroupModifier>();
                                    if (item1.Name == "fixedGroupModifiers")
                                    {
                                        // The entries are walked from a copy, because removing the
                                        // current entry would end a walk of the live list.
                                        foreach (XmlElement fixedGroupModifier in item1.ChildNodes.Cast<XmlElement>().ToList())
                                        {
                                            bool isDuplicate = false;
                                            foreach (XmlElement modifierField in fixedGroupModifier)
                                            {
                                                if (modifierField.Name == "productGroup")
                                                {                                                   
                                                    if (seenGroupModifiers.Count == 0)
                                                    {
                                                        // The first group in the element is recorded
                                                        // together with the item eid, though only the group
                                                        // text is compared later.
                                                        seenGroupModifiers.Add(new GroupModifier(item.Attributes.GetNamedItem("eid").Value, modifierField.InnerText));
                                                    }
                                                    else
                                                    {                                                     
                                                        // Example: for groups A, B, A, the first A is
                                                        // recorded; B differs from A and is recorded; the
                                                        // second A equals the first, so it is marked a
                                                        // duplicate and removed, and because it also differs
                                                        // from B it is recorded again.
                                                        bool differs = false;
                                                        foreach (var GroupMod in seenGroupModifiers)
                                                        {
                                                            
                                                            if (GroupMod.productGroup == modifierField.InnerText)
                                                            {
                                                                isDuplicate = true;                                        
                                                            }
                                                            else
                                                            {
                                                                // differs becomes true as soon as one known group
                                                                // differs. A productGroup that is already known is
                                                                // still added again if some other known group
                                                                // differs from it.
                                                                differs = true;                                                            
                                                            }
                                                        }
                                                        if (differs)
                                                        {
                                                            seenGroupModifiers.Add(new GroupModifier(item.Attributes.GetNamedItem("eid").Value, modifierField.InnerText));
                                                        }
                                                    }                                                       
                                                }
                                            }
                                            if (isDuplicate == true)
                                            {
                                                item1.RemoveChild(fixedGroupModifier);
                                                // Flags the row so that the loop below writes it.
                                                s.setFalseCorrectXml();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // setXml runs for every row, changed or not, but only flagged rows are saved.
                s.setXml(doc.OuterXml);
            }
            int count = 0;
            foreach (EntityFront x in idOrderAndItemIDFlag)
            {
                if (!x.getCorrectXml())
                {
                    Notify?.Invoke(true, String.Format(rm_language.GetString("FixOrderDublicateGroupModifier", CultureInfo.InvariantCulture), x.getId()));
                    Query = "UPDATE [FrontEntities] SET [Xml] = @Xml WHERE [Id] = @Id;";
                    using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                    {
                        using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                        {
                            SQLiteParameter ID = new SQLiteParameter("@Id", x.getId());
                            sqlCom.Parameters.Add(ID);
                            SQLiteParameter Xml = new SQLiteParameter("@Xml", x.getXml());
                            sqlCom.Parameters.Add(Xml);
                            sqlCon.Open();
                            sqlCom.ExecuteNonQuery();
                            count++;
                        }
                    }
                }
            }
            // count is the number of rows written.
            if (count > 0)
            {
                Notify?.Invoke(true, String.Format(rm_language.GetString("FoundOrderDublicateGroupModifier", CultureInfo.InvariantCulture), count));
                TelemetryNotify?.Invoke("FoundOrderDublicateGroupModifier", count.ToString());
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("NotFoundOrderDublicateGroupModifier", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Gives a waiter to every common order whose XML lacks the text &lt;reserveId&gt;: an
        /// empty waiter element gets the chosen user id, and an order with no waiter element gets
        /// one appended at the end of the root. Orders whose waiter already has content are left
        /// unchanged and are not saved.
        /// </summary>
        private void SearchingAndFixedForOrdersWithoutAWaiter(string localization, string Path, ResourceManager rm_language)
        {
            // SELECT * is read by position as Id, Type and Xml, so the table's first three columns
            // must be in that order.
            string Query = "SELECT * FROM [FrontEntities] WHERE [Type] = 'Resto.CashServer.Data.Orders.CommonOrder' AND [Xml] NOT LIKE '%<reserveId>%'";
            Notify?.Invoke(true, rm_language.GetString("SearchingForOrdersWithoutAWaiter", CultureInfo.InvariantCulture));
            List<EntityFront> orders = new List<EntityFront>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            orders.Add(new EntityFront(sqlReader[0].ToString(), sqlReader[1].ToString(), sqlReader[2].ToString(), true));
                        }
                    }
                }
            }

            // Picks one user who can hold orders, or who has the listed fixed main role, and who
            // is active, can log in by PIN or card, is not plugin-only, belongs to this department
            // and has no name resource. LIMIT 1 makes the choice the first row the database
            // returns. If no user qualifies, waiterId stays null and the waiter elements are
            // written empty.
            Query = @"SELECT [Id] FROM [Users] where [MainRoleId] in (SELECT [Id] FROM [Roles] WHERE [id] IN ((SELECT [PermissionOwnerId] FROM [Permissions] WHERE [Permission] = 'CAN_HAVE_ORDERS'), '96E9FD57-67E7-7BEB-B97A-9537D1C2AFE7')) AND [Deleted] = 0 AND ( [Pin] !='' OR [CardSlip]!='') AND [OnlyForPlugins] = 0 AND [AssignedToCurrentDepartment] = 1  AND [NameResourceId] IS NULL LIMIT 1";
            string waiterId = null;


            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            waiterId = sqlReader[0].ToString();
                        }
                    }
                }
            }



            foreach (EntityFront order in orders)
            {
                bool hasWaiter = false;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(order.getXml());
                foreach (XmlElement temp in doc)
                {
                    foreach (XmlElement element in temp)
                    {
                        if (element.Name == "waiter")
                        {
                            // InnerXml is empty for both <waiter/> and <waiter></waiter>. LoadXml
                            // does not keep whitespace by default, so a waiter holding only
                            // whitespace counts as empty too.
                            if (element.InnerXml.Length == 0)
                            {
                                // If no user qualified, the waiter stays empty, but the order is
                                // still flagged and saved below.
                                element.InnerText = waiterId;
                                // For a document, InnerXml is the whole serialized document, the
                                // same text OuterXml gives.
                                order.setXml(doc.InnerXml);
                                order.setFalseCorrectXml();
                                hasWaiter = true;
                            }
                            else
                            {
                                hasWaiter = true;
                            }
                        }
                    }
                }
                if (!hasWaiter)
                {
                    XmlElement waiter = doc.CreateElement("waiter");
                    // InnerXml parses the id as markup, and a plain id becomes a single text node.
                    waiter.InnerXml = waiterId;
                    doc.DocumentElement.AppendChild(waiter);
                    order.setXml(doc.InnerXml);
                    order.setFalseCorrectXml();
                }
            }

            int count = 0;
            {
                foreach (var order in orders)
                {
                    // Only flagged orders are written, each on its own connection.
                    if (!order.getCorrectXml())
                    {
                        Notify?.Invoke(true, String.Format(rm_language.GetString("ProblemOrder", CultureInfo.InvariantCulture), order.getId()));
                        Query = "UPDATE [FrontEntities] SET [Xml] = @Xml WHERE [Id] = @Id;";
                        using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                        {
                            using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                            {
                                SQLiteParameter Id = new SQLiteParameter("@Id", order.getId());
                                sqlCom.Parameters.Add(Id);
                                SQLiteParameter Xml = new SQLiteParameter("@Xml", order.getXml());
                                sqlCom.Parameters.Add(Xml);
                                sqlCon.Open();
                                sqlCom.ExecuteNonQuery();
                                count++;
                            }
                        }
                    }
                }
                if (count > 0)
                {
                    Notify?.Invoke(true, String.Format(rm_language.GetString("FixProblemOrder", CultureInfo.InvariantCulture), count));
                    TelemetryNotify?.Invoke("SearchingAndFixedForOrdersWithoutAWaiter", count.ToString());
                }
                else
                {
                    Notify?.Invoke(true, rm_language.GetString("NoProblemsFoundWithOrders", CultureInfo.InvariantCulture));
                }
            }

        }

        /// <summary>
        /// Repairs common orders whose XML has a closing reserveId tag while their Id is not an
        /// OrderId in Reserves. It removes every reserveId element, replaces the tables element
        /// with one holding only the first table, and appends a waiter when there is none.
        /// </summary>
        private void FixingTheBrokenOrderFromTheBanquetWasFound(string localization, string Path, ResourceManager rm_language)
        {
            Notify?.Invoke(true, rm_language.GetString("SearchProblemOrders", CultureInfo.InvariantCulture));

            List<EntityFront> orders = new List<EntityFront>();
            // The same user choice as in SearchingAndFixedForOrdersWithoutAWaiter. If no user
            // qualifies, waiterId stays null and any waiter element added here is empty.
            string Query = @"SELECT [Id] FROM [Users] where [MainRoleId] in (SELECT [Id] FROM [Roles] WHERE [id] IN ((SELECT [PermissionOwnerId] FROM [Permissions] WHERE [Permission] = 'CAN_HAVE_ORDERS'), '96E9FD57-67E7-7BEB-B97A-9537D1C2AFE7')) AND [Deleted] = 0 AND ( [Pin] !='' OR [CardSlip]!='') AND [OnlyForPlugins] = 0 AND [AssignedToCurrentDepartment] = 1  AND [NameResourceId] IS NULL LIMIT 1";
            string waiterId = null;

            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            waiterId = sqlReader[0].ToString();
                        }
                    }
                }
            }


            // Only a reserveId written with an end tag matches '%</reserveId>%', so <reserveId/>
            // is not selected. By the rules of SQL NOT IN, if any Reserves.OrderId is NULL, no
            // order is selected.
            Query = "select [Id], [Type], [Xml] from [FrontEntities] where  [Type] = 'Resto.CashServer.Data.Orders.CommonOrder' and [Id] not in (select [OrderId] from [Reserves]) and [Xml] like '%</reserveId>%'";
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            orders.Add(new EntityFront(sqlReader[0].ToString(), sqlReader[1].ToString(), sqlReader[2].ToString(), true));
                        }
                    }
                }
            }


            foreach (EntityFront order in orders)
            {
                bool hasWaiter = false;
                bool hasTables = false;
                string firstTableId = null;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(order.getXml());
                foreach (XmlElement temp in doc)
                {
                    // The children are walked from a copy, because removing the current child
                    // would end a walk of the live list.
                    foreach (XmlElement element in temp.ChildNodes.Cast<XmlElement>().ToList())
                    {
                        // Every reserveId child of the root is removed, but this alone does not
                        // flag the order for saving.
                        if (element.Name == "reserveId")
                        {
                            temp.RemoveChild(element);
                        }
                    }
                }
                foreach (XmlElement temp in doc)
                {
                    // This walk also uses a copy, because tables elements are removed inside it.
                    foreach (XmlElement element in temp.ChildNodes.Cast<XmlElement>().ToList())
                    {
                        if (element.Name == "waiter")
                        {
                            hasWaiter = true;
                        }
                        // Each tables element is removed, and the text of the first child of the
                        // first non-empty one is kept.
                        if (element.Name == "tables")
                        {
                            foreach (XmlElement element1 in element)
                            {
                                if (firstTableId == null)
                                {
                                    firstTableId = element1.InnerText;
                                    hasTables = true;
                                }

                            }
                            temp.RemoveChild(element);
                        }

                    }
                }
                // The new tables element, holding a single <i>, goes at the end of the root. If
                // the old tables element had no children, hasTables stays false and the order is
                // left with no tables element at all.
                if (hasTables == true)
                {
                    XmlElement tables = doc.CreateElement("tables");
                    tables.InnerXml = "<i>" + firstTableId + "</i>";
                    doc.DocumentElement.AppendChild(tables);
                    order.setXml(doc.InnerXml);
                    order.setFalseCorrectXml();
                }
                // A waiter element counts as present whatever its content, and an empty one is not
                // filled here.
                if (hasWaiter == false)
                {
                    XmlElement waiter = doc.CreateElement("waiter");
                    waiter.InnerXml = waiterId;
                    doc.DocumentElement.AppendChild(waiter);
                    order.setXml(doc.InnerXml);
                    order.setFalseCorrectXml();
                }
                // setXml runs for every order, but only flagged orders are saved, so an order
                // whose only change was the reserveId removal keeps its stored text.
                order.setXml(doc.InnerXml);
            }

            int count = 0;
            foreach (EntityFront order in orders)
            {

                if (!order.getCorrectXml())
                {
                    Notify?.Invoke(true, String.Format(rm_language.GetString("TheBrokenOrderFromTheBanquetWasFound", CultureInfo.InvariantCulture), order.getId()));
                    Query = "UPDATE [FrontEntities] SET [Xml] = @Xml WHERE [Id] = @Id;";
                    using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
                    {
                        using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                        {
                            SQLiteParameter Id = new SQLiteParameter("@Id", order.getId());
                            sqlCom.Parameters.Add(Id);
                            SQLiteParameter Xml = new SQLiteParameter("@Xml", order.getXml());
                            sqlCom.Parameters.Add(Xml);
                            sqlCon.Open();
                            sqlCom.ExecuteNonQuery();
                            count++;
                        }
                    }
                }
            }
            if (count > 0)
            {
                Notify?.Invoke(true, String.Format(rm_language.GetString("TheBrokenOrderFromTheBanquetWasFoundAndCorrected", CultureInfo.InvariantCulture), count));
                TelemetryNotify?.Invoke("TheBrokenOrderFromTheBanquetWasFoundAndCorrected", count.ToString());
            }
            else
            {
                Notify?.Invoke(true, rm_language.GetString("TheBrokenOrderFromTheBanquetWasNotFound", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Sets valueNumber to "0" in Decimal attributes of UserEvent queue records when the value
        /// has an integer part of nine or more digits. For example, "1234567890.5" matches and becomes
        /// "0", and "12345678" and "0.123456789" do not match.
        /// </summary>
        public void Job15(string localization, string Path, ResourceManager rm_language)
        {
            // LIKE narrows the rows to UserEvent records that mention a Decimal type, and the XML
            // walk below makes the exact test for each attribute.
            string Query = "SELECT [Index], [id], [Type], [IsDeleted], [Xml] FROM [UploadQueue] where type = 'UserEvent' and xml like '%<type>Decimal</type>%'";
            // Updates match on Index alone, as in Job13.
            string Query1 = "UPDATE [UploadQueue] SET [Xml] = @Xml WHERE [Index] = @Index";
            string Data;
            int count = 0;
            List<EntityUploadQueue> QueueList = new List<EntityUploadQueue>();

            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query, sqlCon))
                {
                    sqlCon.Open();
                    using (SQLiteDataReader sqlReader = sqlCom.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            Data = sqlReader[4].ToString();
                            XmlDocument doc = new XmlDocument();
                            // No try: a row that does not load throws out of the job before any
                            // update.
                            doc.LoadXml(Data);

                            // The regex is anchored at the start, so only an integer part of nine or more
                            // digits, with or without a sign, matches, and never the decimal part.
                            Regex regex = new Regex(@"^-?\d{9,}\.?");

                            // Expected path: root r, then attributes, then i entries, each holding
                            // a type child and a valueNumber child.
                            foreach (XmlNode temp in doc)
                            {
                                if (temp.Name == "r")
                                {
                                    foreach (XmlNode element in temp.ChildNodes)
                                    {
                                        if (element.Name == "attributes")
                                        {
                                            foreach (XmlNode element1 in element.ChildNodes)
                                            {
                                                if(element1.Name == "i")
                                                {
                                                    bool flag = false;
                                                    foreach(XmlNode element2 in element1.ChildNodes)
                                                    {
                                                        // flag is set if any type child of this i reads
                                                        // exactly Decimal.
                                                        if(element2.Name == "type" & element2.InnerText == "Decimal")
                                                        {

                                                            flag = true;
                                                        }
                                                    }

                                                    if (flag)
                                                    {
                                                        foreach (XmlNode element2 in element1.ChildNodes)
                                                        {
                                                            // count adds one for each value set to 0, summed
                                                            // over all rows.
                                                            if(element2.Name == "valueNumber" & regex.Match(element2.InnerText).Length>0)
                                                            {
                                                                element2.InnerText = "0";
                                                                count++;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Every selected row is queued and rewritten as the reserialized
                            // document, whether or not a value changed.
                            QueueList.Add(new EntityUploadQueue(sqlReader[0].ToString(), sqlReader[1].ToString(), doc.InnerXml, "true"));
                        }
                    }
                }
            }
            // One connection and one command serve all updates, with the parameters rebuilt for
            // each row and no transaction.
            using (SQLiteConnection sqlCon = new SQLiteConnection(SqlCeMethods.GetSQLiteConnectionString(Path)))
            {
                using (SQLiteCommand sqlCom = new SQLiteCommand(Query1, sqlCon))
                {
                    sqlCon.Open();
                    foreach (EntityUploadQueue Q in QueueList)
                    {
                        sqlCom.Parameters.Clear();
                        sqlCom.Parameters.AddWithValue("@Index", Q.Index);
                        sqlCom.Parameters.AddWithValue("@Xml", Q.Xml);
                        sqlCom.ExecuteNonQuery();
                    }
                    
                    // count is the number of values set to 0, not the number of rows.
                    Notify?.Invoke(true, String.Format(rm_language.GetString("TextFinishJob15", CultureInfo.InvariantCulture), count));
                }
            }
        }
    }
}
