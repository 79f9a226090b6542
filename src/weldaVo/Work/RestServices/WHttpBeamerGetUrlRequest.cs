using System;
using System.Net;
using Newtonsoft.Json.Linq;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Asks the Beamer API for the what's-new URL: GET "&lt;base&gt;/url?&lt;query&gt;". The base
    /// is "BeamerApiUrl" in the agent's settings, else the service's public API.
    /// </summary>
    public class WHttpBeamerGetUrlRequest
    {
        private const string AGENT_KEY = "Software\\weldaVo\\Work\\10.0\\Client\\Agent\\";
        private const string DEFAULT_BEAMER_API_URL = "https://api.getbeamer.com/v0";

        public string BeamerApiKey { get; set; }

        /// <summary>
        /// HTTP status of the last call; -1 when no reply came.
        /// </summary>
        public int LastReturnCode { get; private set; } = -1;

        /// <summary>
        /// The reply's "url", or null on any failure.
        /// </summary>
        public string Execute(WHttpRequestQuery query)
        {
            Log.TraceEnter();
            LastReturnCode = -1;
            string result = null;
            try
            {
                string baseUrl = RegistryHandler.GetStringValue(AGENT_KEY, "BeamerApiUrl", DEFAULT_BEAMER_API_URL).TrimEnd('/');
                string reply = WHttpGet.Execute($"{baseUrl}/url?{query}", "Beamer-Api-Key", BeamerApiKey);
                LastReturnCode = (int)HttpStatusCode.OK;
                result = JObject.Parse(reply).Value<string>("url");
            }
            catch (WebException ex)
            {
                if (ex.Response is HttpWebResponse resp)
                {
                    LastReturnCode = (int)resp.StatusCode;
                }
                Log.PublishException(ExceptionType.NetworkError, ex, "WHttpBeamerGetUrlRequest.Execute");
            }
            catch (Exception ex)
            {
                Log.PublishException(ExceptionType.Unexpected, ex, "WHttpBeamerGetUrlRequest.Execute");
            }
            Log.TraceExit(result);
            return result;
        }
    }
}
