using System;
using System.Net;
using System.Threading.Tasks;
using dordeRa.Entity;

namespace dordeRa.Methods
{
    /// <summary>
    /// Asks the update server for the published version. Messages are sent as resource keys.
    /// </summary>
    class UpdaterService
    {
        public delegate void Message(bool showTime, string message);

        public event Message Notify;

        /// <summary>
        /// Reads the version text at url and compares it with currentVersion: True when the
        /// published one is newer, False when not, Error when the server or its answer fails.
        /// </summary>
        public async Task<UpdaterStatus> CheckUpdate(string url, string currentVersion)
        {
            UpdaterStatus status;
            try
            {
                using (WebClient client = new WebClient())
                {
                    string published = await client.DownloadStringTaskAsync(url);
                    status = new Version(published.Trim()) > new Version(currentVersion) ? UpdaterStatus.True : UpdaterStatus.False;
                }
            }
            catch (Exception)
            {
                status = UpdaterStatus.Error;
            }
            switch (status)
            {
                case UpdaterStatus.True:
                    Notify?.Invoke(true, "TextUpdateAvailable");
                    break;
                case UpdaterStatus.False:
                    Notify?.Invoke(true, "TextUpdateNotAvailable");
                    break;
                default:
                    Notify?.Invoke(true, "TextUpdateError");
                    break;
            }
            return status;
        }
    }
}
