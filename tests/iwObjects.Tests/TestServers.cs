using System;
using Microsoft.Win32;
using StubServer;
using weldaVo.Utilities;
using Xunit;

// The tests share the registry and the WServerMgr singleton.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace weldaVo.iwObjects.Tests
{
    /// <summary>
    /// Starts the stand-in server once and points the registry at it before the first test that
    /// reaches WServerMgr: server "Stub" online, server "Offline" on a port nothing listens on.
    /// </summary>
    internal static class TestServers
    {
        private const string CLIENT_KEY = "Software\\weldaVo\\Work\\10.0\\Client\\";
        private static StubHttpServer _stub;

        public static StubHttpServer Stub
        {
            get
            {
                if (_stub == null)
                {
                    _stub = new StubHttpServer(StubHttpServer.FreePort());
                    _stub.Start();
                    Registry.CurrentUser.DeleteSubKeyTree(CLIENT_KEY + "Servers", false);
                    RegistryHandler.SetStringValue(CLIENT_KEY + "Servers\\", "Stub", _stub.BaseUrl);
                    RegistryHandler.SetStringValue(CLIENT_KEY + "Servers\\", "Offline", "http://127.0.0.1:" + StubHttpServer.FreePort());
                    RegistryHandler.SetStringValue(CLIENT_KEY, "DriveRestUrl", _stub.BaseUrl + "/drive");
                    RegistryHandler.SetStringValue(CLIENT_KEY + "Agent\\", "BeamerApiUrl", _stub.BaseUrl + "/beamer");
                }
                return _stub;
            }
        }
    }
}
