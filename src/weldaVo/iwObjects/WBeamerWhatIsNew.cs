/*
 * Returns a "what's new" URL for the current UI language and opens it in a separate process. Fetch
 * reuses the URL stored in the auto-update settings while it is under 12 hours old and matches the
 * language. Otherwise it requests a fresh URL, adds extra query parameters and writes the URL and
 * its timestamp back to those settings. If the request fails, it returns the stale URL or null.
 * Launch calls Fetch, starts a process for the URL and tries to bring that process's window to the
 * front.
 */
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using System;
using System.Linq;

namespace weldaVo.iwObjects
{
  public static class WBeamerWhatIsNew
  {
    private const string BEAMER_API_KEY = "YOUR_BEAMER_API_KEY";
    private const string BEAMER_FORCE_FILTER = "YOUR_BEAMER_FORCE_FILTER";
    private const string BEAMER_CUSTOM_USER_ID = "YOUR_BEAMER_CUSTOM_USER_ID";

    private const string QUERY_LANGUAGE = "language";
    private const string QUERY_FORCE_FILTER = "force_filter";
    private const string QUERY_CUSTOM_USER_ID = "custom_user_id";
    private const string DEFAULT_LANG_ID = "en";

    public static Uri Fetch()
    {
      string lang = GetBeamerLangCode();

      Uri url = WOptionsSettings.AutoUpdate.BeamerWhatIsNew;
      // The cached URL is reused only if its query has "language=<lang>" and it is under 12 hours
      // old. For example, a cached "language=en" URL is refetched when the locale becomes "fr-FR".
      if (url?.Query?.Contains($"{QUERY_LANGUAGE}={lang}") is true
          && (DateTime.Now - WOptionsSettings.AutoUpdate.BeamerWhatIsNewCachedTime).TotalHours < 12) // NOTE: 12 hour cache
      {
        Log.Info("cached beamer what's new url: " + url.AbsoluteUri);
        return url;
      }

      var ur = new WHttpBeamerGetUrlRequest()
      {
        BeamerApiKey = BEAMER_API_KEY,
      };
      WHttpRequestQuery hrq = new WHttpRequestQuery().Add(QUERY_LANGUAGE, lang);

      string sUrl = ur.Execute(hrq);
      // On a failed or malformed reply, url keeps the cached value, which may be null. The cache
      // time is not renewed, so the next call tries the request again.
      if (string.IsNullOrEmpty(sUrl) || !Uri.IsWellFormedUriString(sUrl, UriKind.Absolute))
      {
        if (url is null)
        {
          Log.Error($"failed to fetch beamer what's new url, error code: {ur.LastReturnCode}");
        }
        else
        {
          Log.Warn($"fallback to stale what's new url, reason: failed to fetch beamer what's new url, error code: {ur.LastReturnCode}");
        }
      }
      else
      {
        // The extra parameters are joined with '&', which relies on the returned URL already
        // having a query string.
        url = new Uri(
          $"{sUrl}&{QUERY_FORCE_FILTER}={BEAMER_FORCE_FILTER}&{QUERY_CUSTOM_USER_ID}={BEAMER_CUSTOM_USER_ID}",
          UriKind.Absolute);

        WOptionsSettings.AutoUpdate.BeamerWhatIsNew = url;
        WOptionsSettings.AutoUpdate.BeamerWhatIsNewCachedTime = DateTime.Now;
      }

      Log.Info("beamer what's new url: " + url?.AbsoluteUri);
      return url;
    }

    /// <summary>
    /// Uses the lowercased first part of the locale name, so "de-DE" gives "de". "fr-CA" is mapped
    /// to "cf". A null or empty locale name falls back to "en".
    /// </summary>
    private static string GetBeamerLangCode()
    {
      string lang = string.Empty;
      try
      {
        var code = Locale.EffectiveLocale?.Name?.Split('-');
        if (code?.Any() is true)
        {
          lang = code[0].ToLowerInvariant();
          if ("fr".Equals(lang)
              && code.Length == 2
              && code[1].Equals("ca", StringComparison.OrdinalIgnoreCase))
          {
            lang = "cf";
          }
        }                
      }
      finally
      {
        if (string.IsNullOrEmpty(lang))
        {
          lang = DEFAULT_LANG_ID;
        }
      }
      return lang;
    }

    /// <summary>
    /// A null URL from Fetch, meaning neither a fresh nor a cached one exists, becomes an
    /// OperationCanceledException for the caller.
    /// </summary>
    public static void Launch()
    {
      Uri url = Fetch();
      if (url is null)
      {
        throw new OperationCanceledException("cannot fetch what-is-new url");
      }

      var IWProcess = IWorkProcess.Start(url.AbsoluteUri);
      Log.Debug($"launched url in process {IWProcess?.ProcessName} (pid: {IWProcess?.Id})", 0);

      SetWindowForeground(IWProcess);
    }

    /// <summary>
    /// Lets the launched process take the foreground, then activates its main window. Failures are
    /// only logged, and a null process is ignored.
    /// </summary>
    private static void SetWindowForeground(IfIWorkProcess p)
    {
      if (p == null)
      {
        return;
      }

      if (!IWorkNativeMethods.AllowSetForegroundWindow((uint)p.Id))
      {
        Log.Warn($"AllowSetForegroundWindow failed, error code: {IWorkMarshal.GetLastWin32Error()}");
      }
      if (!IWorkNativeMethods.SetForegroundWindow(p.MainWindowHandle))
      {
        Log.Warn($"SetForegroundWindow failed, error code: {IWorkMarshal.GetLastWin32Error()}");
      }
    }
  }
}
