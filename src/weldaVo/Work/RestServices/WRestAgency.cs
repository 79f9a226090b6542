using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// The clients of the local agents.
    /// </summary>
    public static class WRestAgency
    {
        public static WDriveAgent DriveAgent { get; } = new WDriveAgent();
    }

    /// <summary>
    /// The drive agent's client, at "DriveRestUrl" in the client's settings.
    /// </summary>
    public class WDriveAgent
    {
        private const string CLIENT_KEY = "Software\\weldaVo\\Work\\10.0\\Client\\";

        /// <summary>
        /// True when the drive's features say "integrated_ole_linking"; false on any failure or
        /// with no drive address.
        /// </summary>
        public bool IsIntegratedOleLinkingFeatureSupported
        {
            get
            {
                try
                {
                    string driveUrl = RegistryHandler.GetStringValue(CLIENT_KEY, "DriveRestUrl", "");
                    if (string.IsNullOrEmpty(driveUrl))
                    {
                        return false;
                    }
                    JObject reply = JObject.Parse(WHttpGet.Execute(driveUrl.TrimEnd('/') + "/features"));
                    return reply.SelectToken("data.integrated_ole_linking")?.Type == JTokenType.Boolean
                        && (bool)reply.SelectToken("data.integrated_ole_linking");
                }
                catch (Exception ex)
                {
                    Log.PublishException(ExceptionType.NetworkError, ex, "IsIntegratedOleLinkingFeatureSupported");
                    return false;
                }
            }
        }

        public Task<bool> IsIntegratedOleLinkingFeatureSupportedAsync()
        {
            return Task.Run(() => IsIntegratedOleLinkingFeatureSupported);
        }
    }
}
