/*
 * Tests the background task that places Chromium files in the folder named by EMMChromiumDirectory
 * in the client settings. Each test gets a fresh temp root and points the setting at an engine
 * folder under it that does not yet exist. Bundle lays a small Chromium folder beside the assembly
 * of ReadRegCustom. The delegate records each folder the task hands it. Dispose removes the
 * setting, the bundled folder and the temp root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using weldaVo.Utilities;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class ChromiumBinariesTests : IDisposable
    {
        private const string CLIENT = "Software\\weldaVo\\Work\\10.0\\Client\\";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "chromium-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _target;
        private readonly string _bundled = Path.Combine(Path.GetDirectoryName(typeof(ReadRegCustom).Assembly.Location), "Chromium");
        private readonly List<string> _extracted = new List<string>();

        public ChromiumBinariesTests()
        {
            _target = Path.Combine(_root, "engine");
            Directory.CreateDirectory(_root);
            RegistryHandler.SetStringValue(CLIENT, "EMMChromiumDirectory", _target);
        }

        public void Dispose()
        {
            RegistryHandler.DeleteStringValue(CLIENT, "EMMChromiumDirectory");
            if (Directory.Exists(_bundled))
                Directory.Delete(_bundled, true);
            Directory.Delete(_root, true);
        }

        private void Bundle()
        {
            Directory.CreateDirectory(Path.Combine(_bundled, "locales"));
            File.WriteAllText(Path.Combine(_bundled, "chrome.bin"), "engine");
            File.WriteAllText(Path.Combine(_bundled, "locales", "en.pak"), "en");
        }

        private void Execute()
        {
            new WAgentBackgroundExtractChromiumBinaries(_extracted.Add).Execute();
        }

        [Fact]
        public void BundledFolderIsCopiedToConfiguredFolder()
        {
            Bundle();

            Execute();

            Assert.Equal("engine", File.ReadAllText(Path.Combine(_target, "chrome.bin")));
            Assert.Equal("en", File.ReadAllText(Path.Combine(_target, "locales", "en.pak")));
            // When the bundle is copied, the delegate is not called.
            Assert.Empty(_extracted);
        }

        [Fact]
        public void WithoutBundledFolderTheDelegateGetsTheConfiguredFolder()
        {
            Assert.False(Directory.Exists(_bundled));

            Execute();

            // With no bundle, the task passes the configured folder to the delegate instead,
            // exactly once.
            Assert.Equal(new[] { _target }, _extracted);
        }

        [Fact]
        public void ExistingFolderIsLeftAlone()
        {
            // A target folder that already exists, even an empty one, stops both the copy and the
            // delegate call, with or without a bundle.
            Directory.CreateDirectory(_target);
            Execute();
            Assert.Empty(_extracted);

            Bundle();
            Execute();
            Assert.Empty(Directory.GetFileSystemEntries(_target));
            Assert.Empty(_extracted);
        }
    }
}
