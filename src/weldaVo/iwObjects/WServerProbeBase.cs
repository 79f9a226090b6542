using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Base of the probes that check the network before they send a request.
    /// </summary>
    public abstract class WServerProbeBase
    {
        /// <summary>
        /// True when an interface that is up has an IPv4 gateway.
        /// </summary>
        protected bool IsGatewayAvailable()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(ni => ni.OperationalStatus == OperationalStatus.Up)
                .Any(ni => ni.GetIPProperties().GatewayAddresses.Any(g => g.Address.AddressFamily == AddressFamily.InterNetwork));
        }
    }
}
