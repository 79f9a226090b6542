/*
 * Detects a captive portal by sending an unredirected HTTP request to a fixed probe address. A 200
 * or 3xx reply counts as a portal when its Location header has a "redirect=" parameter naming the
 * probe host. CheckNowAsync runs one probe in the background and raises PortalActivated.
 * StartDeactivationMonitor polls every 5 seconds while a portal is active and raises
 * PortalDeactivated once the portal is gone. Probes are serialized by a lock, and the current
 * state is kept in a lock-guarded flag that both paths share.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  using Log = weldaVo.Utilities.Log;

  public class WCaptivePortalProbe : WServerProbeBase, IWCaptivePortalProbe, IDisposable
  {
    private const string PROBE_URL = "http://www.msftconnecttest.com";
    /// <summary>
    /// All timeouts are in milliseconds: 30 s per request, a 5 s poll interval, 600 s for a whole
    /// monitoring session and 20 s to wait for the monitor to stop.
    /// </summary>
    private const int DEFAULT_TIMEOUT = 30 * 1000;
    private const int MONITOR_INTERVAL = 5 * 1000;
    private const int MONITOR_TIMEOUT = 600 * 1000;
    private const int STOP_MONITOR_TIMEOUT = 20 * 1000;

    /// <summary>
    /// Set only while the polling loop runs. StartDeactivationMonitor and Dispose use it to decide
    /// whether a running monitor must be stopped first.
    /// </summary>
    private bool _monitoring;
    /// <summary>
    /// _stopHandle tells the polling loop to end, and _exitHandle is set when the loop has
    /// finished.
    /// </summary>
    private readonly AutoResetEvent _stopHandle;
    private readonly AutoResetEvent _exitHandle;

    private bool _portalActivated;
    /// <summary>
    /// Acts as a 0/1 gate so that only one CheckNowAsync probe runs at a time.
    /// </summary>
    private int _inProgress;

    /// <summary>
    /// _lock serializes the network probes, while _lockValue guards only the cached activation
    /// flag, so reading that flag never waits on a probe in progress.
    /// </summary>
    private readonly object _lock = new object();
    private readonly object _lockValue = new object();

    public WCaptivePortalProbe()
    {
      _stopHandle = new AutoResetEvent(false);
      _exitHandle = new AutoResetEvent(false);
    }

    public IWOptions WOptions { private get; set; }

    public bool IsPortalActivated
    {
      get
      {
        bool ret;
        lock (_lockValue)
        {
          ret = _portalActivated;
        }
        return ret;
      }
      private set
      {
        lock (_lockValue)
        {
          _portalActivated = value;
        }
      }
    }

    public event EventHandler PortalActivated;
    public event EventHandler PortalDeactivated;

    /// <summary>
    /// Returns at once. A call made while an earlier check is still running is dropped by the
    /// CompareExchange gate. This path only raises PortalActivated; deactivation is reported only
    /// by the monitor.
    /// </summary>
    public void CheckNowAsync()
    {
      Log.TraceEnter();

      try
      {
        Task.Run(() =>
        {
          if (Interlocked.CompareExchange(ref _inProgress, 1, 0) == 0)
          {
            try
            {
              IsPortalActivated = Execute();
              if (IsPortalActivated)
              {
                PortalActivated?.Invoke(this, null);
              }
            }
            catch (Exception e)
            {
              Log.PublishException(ExceptionType.Unexpected, e, "CheckNowAsync...Execute");
            }
            finally
            {
              _inProgress = 0;
            }
          }
        });
      }
      catch (Exception e)
      {
        Log.PublishException(ExceptionType.Unexpected, e, "CheckNowAsync");
      }

      Log.TraceExit();
    }

    /// <summary>
    /// Does nothing unless a portal is currently active. It stops any earlier monitor, then runs a
    /// polling loop and waits at most 600 s for it. If that time runs out, the loop is told to
    /// stop.
    /// </summary>
    public void StartDeactivationMonitor()
    {
      if (!IsPortalActivated)
      {
        return;
      }

      Log.TraceEnter();

      try
      {
        Task.Run(() =>
        {
          if (_monitoring)
          {
            StopDeactivationMonitor();
          }

          // Clears a stop signal left over from an earlier Stop, which would otherwise end the new
          // loop at its first wait.
          _stopHandle.Reset();

          if (!Task.Run(() =>
          {
            try
            {
              _monitoring = true;
              // WaitOne returns true once a stop is signalled. Otherwise it times out after 5 s,
              // and the portal is probed again.
              while (!_stopHandle.WaitOne(MONITOR_INTERVAL))
              {
                IsPortalActivated = Execute();
                if (!IsPortalActivated)
                {
                  var handler = PortalDeactivated;
                  if (handler == null)
                  {
                    break;
                  }

                  handler(this, EventArgs.Empty);
                  break;
                }
              }
            }
            catch (Exception e)
            {
              Log.PublishException(ExceptionType.Unexpected, e, "status monitor");
            }
            finally
            {
              _monitoring = false;
              // Signals StopDeactivationMonitor, which waits on this handle, that the loop has
              // exited.
              _exitHandle.Set();
            }
          }).Wait(MONITOR_TIMEOUT))
          {
            StopDeactivationMonitor();
          }
        });
      }
      catch (Exception e)
      {
        Log.PublishException(ExceptionType.Unexpected, e, "StartStatusMonitor");
      }

      Log.TraceExit();
    }

    /// <summary>
    /// Asks the loop to stop, then waits up to 20 s for it to confirm. It returns even if the loop
    /// has not exited by then.
    /// </summary>
    private void StopDeactivationMonitor()
    {
      _stopHandle.Set();
      _exitHandle.WaitOne(STOP_MONITOR_TIMEOUT);
    }

    /// <summary>
    /// The background check and the monitor can both probe at the same time; this lock makes them
    /// take turns.
    /// </summary>
    private bool Execute()
    {
      bool ret;
      lock (_lock)
      {
        ret = ExecuteLocked();
      }
      return ret;
    }

    private bool ExecuteLocked()
    {
      Log.TraceEnter();

      bool portalActivated = false;

      // Any exception, such as a timeout, is swallowed and keeps the last known state.
      try
      {
        if (!IsGatewayAvailable())
        {
          // An unavailable gateway reports no portal, instead of keeping the last known state.
          return false;
        }

        // This sets the TLS protocol for the whole process, not just for this request.
        ServicePointManager.SecurityProtocol = ReadRegCustom.GetSecurityProtocolType();
        var req = (HttpWebRequest)WebRequest.Create(PROBE_URL);
        Log.Debug($"HttpWebRequest: captive portal url: {PROBE_URL}");
        req.Proxy = imWebRequest.GetSystemWebProxy();
        // Redirects are not followed, so the portal's 3xx reply and its Location header stay
        // visible here.
        req.AllowAutoRedirect = false;
        req.Timeout = DEFAULT_TIMEOUT;
        req.ServicePoint.Expect100Continue = false;

        using (var resp = (HttpWebResponse)req.GetResponse())
        {
          // Only a 200 or redirect (3xx) reply whose Location header names the probe host in a
          // redirect parameter counts as a portal.
          if (resp.StatusCode == HttpStatusCode.OK || (int)resp.StatusCode / 100 == 3)
          {
            // location example: http://172.19.120.10:8080/?redirect=www.msftconnecttest.com,1516325803362&ref=207916
            string portalLocUrl = resp.Headers["Location"]?.ToString();
            if (!string.IsNullOrEmpty(portalLocUrl))
            {
              Log.Info($"location (response headers): {portalLocUrl}");
              var p = new Uri(PROBE_URL);
              if (portalLocUrl.Contains($"redirect={p.Host}"))
              {
                Log.Info($"captive portal is activated");
                portalActivated = true;
              }
            }
          }
        }
      }
      catch
      {
        portalActivated = IsPortalActivated;
      }

      Log.TraceExit(portalActivated.ToString());

      return portalActivated;
    }

    #region IDisposable Support

    /// <summary>
    /// A replaceable factory, so callers can swap in another IWCaptivePortalProbe.
    /// </summary>
    public static Func<IWCaptivePortalProbe> CreateInstance { get; set; } =
              () => { return new WCaptivePortalProbe(); };

    private bool disposedValue = false;

    /// <summary>
    /// Stops a running monitor before closing the wait handles, so the loop does not wait on closed
    /// handles. The disposedValue flag makes repeated calls do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposedValue)
      {
        if (disposing)
        {
          if (_monitoring)
          {
            StopDeactivationMonitor();
          }
          _stopHandle.Close();
          _exitHandle.Close();
        }
        disposedValue = true;
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }
    #endregion
  }

}
