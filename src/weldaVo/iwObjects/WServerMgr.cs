using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The document servers listed in the registry, each a value under the Servers key: its name
    /// is the server's display name, its data the REST host URL. The one manager is made on first
    /// use, and each server is connected then.
    /// </summary>
    public sealed class WServerMgr
    {
        private const string SERVERS_KEY = "Software\\weldaVo\\Work\\10.0\\Client\\Servers\\";

        private static readonly object _lock = new object();
        private static WServerMgr _instance;

        private readonly List<WWeldaVoServer> _servers = new List<WWeldaVoServer>();

        private WServerMgr()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SERVERS_KEY))
            {
                foreach (string name in key?.GetValueNames() ?? new string[0])
                {
                    var server = new WWeldaVoServer(name, key.GetValue(name)?.ToString() ?? "");
                    server.Connect();
                    _servers.Add(server);
                }
            }
        }

        public static WServerMgr Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new WServerMgr();
                    }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// Instance, after connecting again the servers that are offline.
        /// </summary>
        public static WServerMgr InstanceEx
        {
            get
            {
                WServerMgr mgr = Instance;
                foreach (WWeldaVoServer server in mgr._servers.Where(s => s.IsConnected == IWEnumConnectionMode.WSConnectionModeOffline))
                {
                    server.Connect();
                }
                return mgr;
            }
        }

        /// <summary>
        /// The server whose display name is the object's ServerName (ignoring case); the first
        /// server when that is empty; else null.
        /// </summary>
        public IWWeldaVoServer GetServer(IWObject obj)
        {
            if (string.IsNullOrEmpty(obj?.ServerName))
            {
                return _servers.FirstOrDefault();
            }
            return _servers.FirstOrDefault(s => string.Equals(s.Display_name, obj.ServerName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The options of the first online server; null when none is online.
        /// </summary>
        public IWOptions Options
        {
            get
            {
                return _servers.FirstOrDefault(s => s.IsConnected == IWEnumConnectionMode.WSConnectionModeOnline)?.Options;
            }
        }
    }
}
