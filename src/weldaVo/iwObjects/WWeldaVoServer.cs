/*
 * One document server, known by display name and REST host URL, that tracks whether it is
 * reachable. Connect fetches the server's options through its REST client. On success it stores
 * the options and marks the server online. On any exception it logs the failure and marks the
 * server offline.
 */
using System;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// A document server: online with its options once its REST API has answered, else offline.
    /// </summary>
    public class WWeldaVoServer : IWWeldaVoServer
    {
        private readonly WRestClientV2 _restService;

        public WWeldaVoServer(string displayName, string restHostUrl)
        {
            Display_name = displayName;
            RestHostUrl = restHostUrl.TrimEnd('/');
            _restService = new WRestClientV2(RestHostUrl);
        }

        public string Display_name { get; }

        public string RestHostUrl { get; }

        public IWEnumConnectionMode IsConnected { get; private set; } = IWEnumConnectionMode.WSConnectionModeOffline;

        public IiClientV2 RestService => _restService;

        public IWOptions Options { get; private set; }

        /// <summary>
        /// Reads the server's options; any failure leaves the server offline.
        /// </summary>
        public void Connect()
        {
            Log.TraceEnter(Display_name);
            try
            {
                Options = new WOptions(_restService.GetOptions());
                // Online is set only after the options were both read and wrapped, so a failure in
                // either step leaves the server offline.
                IsConnected = IWEnumConnectionMode.WSConnectionModeOnline;
            }
            catch (Exception ex)
            {
                Log.PublishException(ExceptionType.NetworkError, ex, "connect to " + RestHostUrl);
                IsConnected = IWEnumConnectionMode.WSConnectionModeOffline;
            }
            Log.TraceExit(IsConnected.ToString());
        }
    }
}
