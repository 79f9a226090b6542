/*
 * Tests the captive-portal probe while the http_proxy environment variable points at the shared
 * stub server, or at a one-shot listener. The constructor saves the old variable and hooks the
 * probe's two events to reset events that the tests wait on. Dispose turns the stub's portal off,
 * restores the variable and disposes the probe.
 */
using System;
using System.Net;
using System.Threading;
using StubServer;
using weldaVo.IWInterfaces;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class CaptivePortalTests : IDisposable
    {
        private readonly string _proxy = Environment.GetEnvironmentVariable("http_proxy");
        private readonly ManualResetEventSlim _activated = new ManualResetEventSlim();
        private readonly ManualResetEventSlim _deactivated = new ManualResetEventSlim();
        private readonly IWCaptivePortalProbe _probe;

        public CaptivePortalTests()
        {
            // Fix the process-wide default proxy before http_proxy points at the portal, so the
            // other tests' requests do not go through it.
            _ = WebRequest.DefaultWebProxy;
            Environment.SetEnvironmentVariable("http_proxy", TestServers.Stub.BaseUrl);
            _probe = WCaptivePortalProbe.CreateInstance();
            _probe.PortalActivated += (s, e) => _activated.Set();
            _probe.PortalDeactivated += (s, e) => _deactivated.Set();
        }

        public void Dispose()
        {
            TestServers.Stub.PortalOn = false;
            Environment.SetEnvironmentVariable("http_proxy", _proxy);
            _probe.Dispose();
        }

        [Fact]
        public void PortalIsReportedWhileItAnswersAndClearedOnceItGoes()
        {
            // With the portal on, the stub answers each request for a non-local host with a
            // Location header that points at its portal page; the probe should report this within
            // ten seconds.
            TestServers.Stub.PortalOn = true;
            _probe.CheckNowAsync();

            Assert.True(_activated.Wait(TimeSpan.FromSeconds(10)));
            Assert.True(_probe.IsPortalActivated);

            TestServers.Stub.PortalOn = false;
            // Deactivation is watched only by the monitor, which is started after the portal is
            // switched off; it is given fifteen seconds.
            _probe.StartDeactivationMonitor();

            Assert.True(_deactivated.Wait(TimeSpan.FromSeconds(15)));
            Assert.False(_probe.IsPortalActivated);
        }

        [Fact]
        public void NoPortalRaisesNothingAndStartsNoMonitor()
        {
            _probe.StartDeactivationMonitor();
            _probe.CheckNowAsync();

            // WaitAny returns WaitTimeout only when neither event fires within 6.5 seconds. The
            // monitor is started first, to show that it raises nothing while no portal is active.
            int signalled = WaitHandle.WaitAny(new[] { _activated.WaitHandle, _deactivated.WaitHandle }, TimeSpan.FromSeconds(6.5));

            Assert.Equal(WaitHandle.WaitTimeout, signalled);
            Assert.False(_probe.IsPortalActivated);
        }

        [Theory]
        [InlineData(200, "other.example", false)]
        [InlineData(302, "www.msftconnecttest.com", true)]
        public void OnlyARedirectNamingTheProbeHostIsAPortal(int status, string redirectHost, bool isPortal)
        {
            int port = StubHttpServer.FreePort();
            var served = new ManualResetEventSlim();
            using (var portal = new HttpListener())
            {
                portal.Prefixes.Add("http://*:" + port + "/");
                portal.Start();
                portal.BeginGetContext(ar =>
                {
                    HttpListenerResponse response = portal.EndGetContext(ar).Response;
                    response.StatusCode = status;
                    response.AddHeader("Location", "http://portal.example/?redirect=" + redirectHost + ",1");
                    response.Close();
                    served.Set();
                }, null);
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);

                _probe.CheckNowAsync();

                Assert.True(served.Wait(TimeSpan.FromSeconds(10)));
                // The portal case waits up to ten seconds for activation. The other case waits
                // only one second, because its request has already been served.
                Assert.Equal(isPortal, _activated.Wait(TimeSpan.FromSeconds(isPortal ? 10 : 1)));
            }
        }
    }
}
