/*
 * Tests how WBeamerWhatIsNew fetches and caches its URL against the stub server. Each test starts
 * with the stub registered, the cached URL and its time cleared, and a German UI culture, and
 * Dispose puts all of these back. Tests seed the cache through WOptionsSettings to check the
 * twelve-hour reuse rule, the language match and the fallback when the API cannot be reached.
 */
using System;
using System.Globalization;
using System.Threading;
using StubServer;
using weldaVo.Utilities;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class WhatIsNewTests : IDisposable
    {
        private const string AGENT = "Software\\weldaVo\\Work\\10.0\\Client\\Agent\\";
        /// <summary>
        /// Captured before the constructor switches to de-DE, so Dispose can restore the thread's
        /// own culture.
        /// </summary>
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentUICulture;

        public WhatIsNewTests()
        {
            // Reading Stub starts the server and writes the registry on first use, before any
            // Fetch reads BeamerApiUrl.
            _ = TestServers.Stub;
            ClearCache();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = _culture;
            // Resets the API URL that the failure test points at a dead port; tests run serially,
            // so the next test sees the working URL.
            RegistryHandler.SetStringValue(AGENT, "BeamerApiUrl", TestServers.Stub.BaseUrl + "/beamer");
            ClearCache();
        }

        private static void ClearCache()
        {
            RegistryHandler.DeleteStringValue(AGENT, "BeamerWhatIsNew");
            RegistryHandler.DeleteStringValue(AGENT, "BeamerWhatIsNewCachedTime");
        }

        private static void Cache(string url, double hoursAgo)
        {
            WOptionsSettings.AutoUpdate.BeamerWhatIsNew = new Uri(url);
            // Back-dates the cache time, so 11.9 gives an entry 11 hours 54 minutes old.
            WOptionsSettings.AutoUpdate.BeamerWhatIsNewCachedTime = DateTime.Now.AddHours(-hoursAgo);
        }

        [Fact]
        public void FetchGivesBeamerUrlForUiLanguageAndCachesIt()
        {
            Uri url = WBeamerWhatIsNew.Fetch();

            Assert.Equal(TestServers.Stub.BaseUrl + "/whatsnew?language=de&force_filter=YOUR_BEAMER_FORCE_FILTER&custom_user_id=YOUR_BEAMER_CUSTOM_USER_ID",
                url.AbsoluteUri);
            Assert.Equal(url, WOptionsSettings.AutoUpdate.BeamerWhatIsNew);
            Assert.InRange(DateTime.Now - WOptionsSettings.AutoUpdate.BeamerWhatIsNewCachedTime, TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }

        [Theory]
        [InlineData("fr-CA", "cf")]
        [InlineData("fr-FR", "fr")]
        [InlineData("", "en")]
        public void LanguageComesFromUiCulture(string culture, string language)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);

            // The trailing "&" makes sure the whole parameter value matches and not just its first
            // letters.
            Assert.Contains("language=" + language + "&", WBeamerWhatIsNew.Fetch().Query);
        }

        [Fact]
        public void CachedUrlIsUsedForTwelveHoursInTheSameLanguage()
        {
            // Reused at 11.9 hours but fetched again at 12.1 hours, and fetched again when the
            // cached language (fr) differs from de even at 1 hour.
            Cache("http://cached.example/whatsnew?language=de", 11.9);
            Assert.Equal("http://cached.example/whatsnew?language=de", WBeamerWhatIsNew.Fetch().AbsoluteUri);

            Cache("http://cached.example/whatsnew?language=de", 12.1);
            Assert.StartsWith(TestServers.Stub.BaseUrl, WBeamerWhatIsNew.Fetch().AbsoluteUri);

            Cache("http://cached.example/whatsnew?language=fr", 1);
            Assert.StartsWith(TestServers.Stub.BaseUrl, WBeamerWhatIsNew.Fetch().AbsoluteUri);
        }

        [Fact]
        public void FailedFetchFallsBackToStaleUrlElseLaunchCancels()
        {
            // A free port with no listener makes the API fetch fail.
            RegistryHandler.SetStringValue(AGENT, "BeamerApiUrl", "http://127.0.0.1:" + StubHttpServer.FreePort());

            // At 48 hours the entry is stale, but it is still returned because the fetch failed.
            Cache("http://cached.example/whatsnew?language=de", 48);
            Assert.Equal("http://cached.example/whatsnew?language=de", WBeamerWhatIsNew.Fetch().AbsoluteUri);

            ClearCache();
            Assert.Null(WBeamerWhatIsNew.Fetch());
            Assert.Throws<OperationCanceledException>(() => WBeamerWhatIsNew.Launch());
        }
    }
}
