/*
 * Fetches a URL with a single blocking GET and returns the whole reply body as a string.
 */
using System.IO;
using System.Net;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// One GET request whose reply is read as text. HTTP failures leave as WebException.
    /// </summary>
    internal static class WHttpGet
    {
        /// <summary>
        /// Milliseconds, so requests give up after ten seconds.
        /// </summary>
        private const int TIMEOUT = 10 * 1000;

        public static string Execute(string url, string headerName = null, string headerValue = null)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Timeout = TIMEOUT;
            req.Accept = "application/json";
            if (headerName != null)
            {
                req.Headers[headerName] = headerValue;
            }

            // GetResponse throws WebException for non-success statuses, so only success replies
            // are read.
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
