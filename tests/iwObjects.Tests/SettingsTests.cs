/*
 * Checks the options facade against the stub server and the local registry store. It covers typed
 * server options, an OLE linking switch that also needs the drive endpoint to answer, registry
 * fallbacks, per-user values, dates, settings that accept only absolute URIs, and the last save
 * location per server. The tests write real registry values under one client key. Dispose
 * therefore deletes each value the tests may create and points DriveRestUrl back at the stub's
 * drive path, so every test starts from the same state.
 */
using System;
using System.Threading.Tasks;
using StubServer;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Root key for client values; the other key constants sit below it.
        /// </summary>
        private const string CLIENT = "Software\\weldaVo\\Work\\10.0\\Client\\";
        private const string OFFICE = CLIENT + "Office\\";
        private const string INSTALLER = CLIENT + "Installer\\";
        private const string AGENT = CLIENT + "Agent\\";
        private const string LAST_SAVE = OFFICE + "LastSaveLocation\\";

        public SettingsTests()
        {
            // Reads the shared stub so it is available before any option is fetched.
            _ = TestServers.Stub;
        }

        public void Dispose()
        {
            // This value is restored rather than deleted, because the OLE linking test points it
            // at a port with no drive behind it.
            RegistryHandler.SetStringValue(CLIENT, "DriveRestUrl", TestServers.Stub.BaseUrl + "/drive");
            RegistryHandler.DeleteStringValue(OFFICE, "ResetWebView2CacheFolderOnStartup");
            RegistryHandler.DeleteStringValue(OFFICE, "AskBeforeConvertClassLinks");
            RegistryHandler.DeleteStringValue(CLIENT, "WebView2ExecutableFolder");
            RegistryHandler.DeleteStringValue(INSTALLER, "LastInstallTime");
            RegistryHandler.DeleteStringValue(INSTALLER, "WhatIsNew");
            RegistryHandler.DeleteStringValue(AGENT, "BeamerWhatIsNew");
            RegistryHandler.DeleteStringValue(AGENT, "BeamerWhatIsNewCachedTime");
            RegistryHandler.DeleteStringValue(AGENT, "CachedUpdateDueDate");
            RegistryHandler.DeleteStringValue(LAST_SAVE, "stub");
        }

        [Fact]
        public async Task ServerOptionsComeBackTyped()
        {
            Assert.Equal("Arial", WOptionsSettings.Footer.FontName);
            Assert.Equal(10, WOptionsSettings.Footer.FontSize);
            Assert.Equal("center", WOptionsSettings.Footer.Alignment);
            Assert.Equal(-1, WOptionsSettings.Outlook.MaxOutgoingAttachmentSizeInMB);
            Assert.True(WOptionsSettings.Accessibility.Enhanced);
            Assert.True(WOptionsSettings.OleLinking.OptionEnabled);
            Assert.True(WOptionsSettings.OleLinking.FeatureEnabledOnDrive);
            // The synchronous and asynchronous drive checks must agree.
            Assert.True(await WOptionsSettings.OleLinking.FeatureEnabledOnDriveAsync());
            Assert.True(WOptionsSettings.OleLinking.FeatureEnabled);
            Assert.False(WOptionsSettings.AutoUpdate.ChannelSelectionEnabled);
            Assert.Equal(7d, WOptionsSettings.AutoUpdate.UpdateCountdownInDays);
            // HideAutoUpdateOptionEnabled is a method, unlike the properties around it, and is
            // expected to be true with the stub's options.
            Assert.True(WOptionsSettings.AutoUpdate.HideAutoUpdateOptionEnabled());
        }

        [Fact]
        public void OleLinkingNeedsTheDriveToAnswer()
        {
            // With the drive URL pointed at that port, the drive check fails and FeatureEnabled
            // follows it to false while OptionEnabled stays true, so FeatureEnabled needs both of
            // them.
            RegistryHandler.SetStringValue(CLIENT, "DriveRestUrl", "http://127.0.0.1:" + StubHttpServer.FreePort());

            Assert.False(WOptionsSettings.OleLinking.FeatureEnabledOnDrive);
            Assert.False(WOptionsSettings.OleLinking.FeatureEnabled);
            Assert.True(WOptionsSettings.OleLinking.OptionEnabled);
        }

        [Fact]
        public void ResetWebView2CacheFallsBackToRegistryWhenServerHasNoOption()
        {
            // The stub server has no value for this option, so the result comes from the registry:
            // an absent value reads false and a DWORD of 1 reads true.
            RegistryHandler.DeleteStringValue(OFFICE, "ResetWebView2CacheFolderOnStartup");
            Assert.False(WOptionsSettings.WebView2.ResetCacheFolderOnStartup);

            RegistryHandler.SetDWORDValue(OFFICE, "ResetWebView2CacheFolderOnStartup", 1);
            Assert.True(WOptionsSettings.WebView2.ResetCacheFolderOnStartup);
        }

        [Fact]
        public void UserFlagsAndFoldersReadBack()
        {
            // With the value absent the flag defaults to true; the setter writes the new value, so
            // the next read gives false.
            RegistryHandler.DeleteStringValue(OFFICE, "AskBeforeConvertClassLinks");
            Assert.True(WOptionsSettings.OleLinking.AskBeforeConvertClassLinks);
            WOptionsSettings.OleLinking.AskBeforeConvertClassLinks = false;
            Assert.False(WOptionsSettings.OleLinking.AskBeforeConvertClassLinks);

            // An absent folder reads as an empty string, not null.
            Assert.Equal("", WOptionsSettings.WebView2.WebView2ExecutableFolder);
            RegistryHandler.SetStringValue(CLIENT, "WebView2ExecutableFolder", "/opt/webview2");
            Assert.Equal("/opt/webview2", WOptionsSettings.WebView2.WebView2ExecutableFolder);
        }

        [Fact]
        public void DatesReadBackAndRemovedDueDateReadsDefault()
        {
            // Three distinct times, one day apart, show that each property keeps its own value.
            var when = new DateTime(2024, 3, 1, 9, 30, 15, DateTimeKind.Utc);
            WOptionsSettings.Installer.LastInstallTime = when;
            WOptionsSettings.AutoUpdate.BeamerWhatIsNewCachedTime = when.AddDays(1);
            WOptionsSettings.AutoUpdate.CachedUpdateDueDate = when.AddDays(2);

            Assert.Equal(when, WOptionsSettings.Installer.LastInstallTime);
            Assert.Equal(when.AddDays(1), WOptionsSettings.AutoUpdate.BeamerWhatIsNewCachedTime);
            Assert.Equal(when.AddDays(2), WOptionsSettings.AutoUpdate.CachedUpdateDueDate);

            // After the removal, the due date reads as default(DateTime) rather than the last
            // stored time.
            WOptionsSettings.AutoUpdate.RemoveCachedUpdateDueDate();
            Assert.Equal(default(DateTime), WOptionsSettings.AutoUpdate.CachedUpdateDueDate);
        }

        [Fact]
        public void UriSettingsTakeOnlyAbsoluteUris()
        {
            // Both URI settings share one contract, which the helper below checks.
            AssertAbsoluteOnly(u => WOptionsSettings.Installer.WhatIsNew = u, () => WOptionsSettings.Installer.WhatIsNew, INSTALLER, "WhatIsNew");
            AssertAbsoluteOnly(u => WOptionsSettings.AutoUpdate.BeamerWhatIsNew = u, () => WOptionsSettings.AutoUpdate.BeamerWhatIsNew, AGENT, "BeamerWhatIsNew");
        }

        /// <summary>
        /// An absolute URI round-trips; a relative one throws ArgumentException and leaves the
        /// stored value in place; null clears it; and a relative string written straight into the
        /// registry reads back as null.
        /// </summary>
        private static void AssertAbsoluteOnly(Action<Uri> set, Func<Uri> get, string key, string name)
        {
            set(new Uri("https://example.com/new?language=en"));
            Assert.Equal("https://example.com/new?language=en", get().AbsoluteUri);

            Assert.Throws<ArgumentException>(() => set(new Uri("new/notes", UriKind.Relative)));
            Assert.NotNull(get());

            set(null);
            Assert.Null(get());

            RegistryHandler.SetStringValue(key, name, "new/notes");
            Assert.Null(get());
        }

        [Fact]
        public void LastSaveLocationIsKeptPerServerIgnoringCase()
        {
            // Only the first call is kept: an id without "!" such as "ACTIVE-202", a null object
            // and a blank server name are all expected to leave the stored location unchanged.
            WOptionsSettings.Office.SetLastSaveLocation("Stub", new WObject("ACTIVE", "ACTIVE!201"));
            WOptionsSettings.Office.SetLastSaveLocation("Stub", new WObject("ACTIVE", "ACTIVE-202"));
            WOptionsSettings.Office.SetLastSaveLocation("Stub", null);
            WOptionsSettings.Office.SetLastSaveLocation(" ", new WObject("ACTIVE", "ACTIVE!203"));

            // Server names compare without case, so "STUB" finds what was saved under "Stub".
            IWObject last = WOptionsSettings.Office.GetLastSaveLocation("STUB");
            Assert.Equal("ACTIVE!201", last.ID);
            Assert.Equal("ACTIVE", last.Database);
            // A server with nothing saved gives null, while a blank server name throws
            // ArgumentNullException.
            Assert.Null(WOptionsSettings.Office.GetLastSaveLocation("Offline"));
            Assert.Throws<ArgumentNullException>(() => WOptionsSettings.Office.GetLastSaveLocation(" "));

            // A stored value that holds only a database and no id reads as no location.
            RegistryHandler.SetStringValue(LAST_SAVE, "stub", "ACTIVE");
            Assert.Null(WOptionsSettings.Office.GetLastSaveLocation("Stub"));
        }
    }
}
