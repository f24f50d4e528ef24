using System;
using System.IO;

namespace dordeRa.Methods
{
    /// <summary>
    /// Copies the database file beside itself before a fix. Messages are sent as resource keys.
    /// </summary>
    class Backup
    {
        public delegate void Message(bool showTime, string message);

        public event Message Notify;
        public event Message NotifyError;

        /// <summary>
        /// entities.db becomes entities_yyyyMMdd_HHmmss.db in the same folder.
        /// </summary>
        public void createBackupFile(string path)
        {
            try
            {
                string backupPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFileNameWithoutExtension(path) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Path.GetExtension(path));
                File.Copy(path, backupPath);
                Notify?.Invoke(true, "TextBackupCreated");
            }
            catch (Exception)
            {
                NotifyError?.Invoke(true, "TextBackupError");
            }
        }
    }
}
