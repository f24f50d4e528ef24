using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Threading.Tasks;

namespace dordeRa.Methods
{
    /// <summary>
    /// Sends the program's id with the name and count of each fix to the telemetry address of
    /// the settings. A failed send is dropped.
    /// </summary>
    class Telemetry
    {
        private readonly string id;
        private readonly string url = ConfigurationManager.AppSettings["TelemetryUrl"];

        public Telemetry(string id)
        {
            this.id = id;
        }

        public void send_telemetry(string method, string count)
        {
            Task.Run(() =>
            {
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        client.UploadValues(url, new NameValueCollection { { "id", id }, { "method", method }, { "count", count } });
                    }
                }
                catch (Exception)
                {
                }
            });
        }
    }
}
