using System;
using System.IO;
using System.Net;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Client settings kept under the client's registry key.
    /// </summary>
    public class ReadRegCustom
    {
        private const string CLIENT_KEY = "Software\\weldaVo\\Work\\10.0\\Client\\";

        /// <summary>
        /// The folder of the browser engine's binaries; by default "weldaVo\Chromium" in the
        /// local application data folder.
        /// </summary>
        public string EMMChromiumDirectory
        {
            get
            {
                string defaultFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "weldaVo", "Chromium");
                return RegistryHandler.GetStringValue(CLIENT_KEY, "EMMChromiumDirectory", defaultFolder);
            }
        }

        /// <summary>
        /// The security protocols for HTTPS requests, Tls12 unless set.
        /// </summary>
        public static SecurityProtocolType GetSecurityProtocolType()
        {
            return (SecurityProtocolType)Convert.ToInt32(RegistryHandler.GetDWORDValue(CLIENT_KEY, "SecurityProtocol", (int)SecurityProtocolType.Tls12));
        }
    }
}
