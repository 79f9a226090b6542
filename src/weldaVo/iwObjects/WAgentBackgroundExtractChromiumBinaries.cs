/*
 * Run-once background task that makes sure the Chromium directory named by ReadRegCustom exists.
 * When it is missing, a Chromium folder beside the assembly that holds ReadRegCustom is copied
 * there; failing that, the injected delegate fills it.
 */
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using System;
using System.IO;

namespace weldaVo.iwObjects
{
    public class WAgentBackgroundExtractChromiumBinaries : IWAgentBackgroundRunOnceTask
    {
        private const string CHROMIUM_FOLDER_NAME = "Chromium";

        public string Name { get; private set; } = "extract chromium binaries";

        /// <summary>
        /// The delegate receives the target directory path and runs only when no bundled folder
        /// exists.
        /// </summary>
        public WAgentBackgroundExtractChromiumBinaries(Action<string> extract)
        {
            Extract = extract;
        }

        private Action<string> Extract { get; }

        public int DelayInSeconds { get; set; }

        public string FileName { get; set; }

        public void Execute()
        {
            Log.TraceEnter();

            string pathtochromium = new ReadRegCustom().EMMChromiumDirectory;

            // An existing directory is kept as is; its contents are not checked.
            if (!IWorkDirectory.Exists(pathtochromium))
            {
                string chromiumPath = Path.Combine(Path.GetDirectoryName(typeof(ReadRegCustom).Assembly.Location), CHROMIUM_FOLDER_NAME);
                if (IWorkDirectory.Exists(chromiumPath))
                {
                    IWorkDirectory.CopyDirectory(chromiumPath, pathtochromium, overwriteexisting: true);
                }
                else
                {
                    Extract(pathtochromium);
                }
            }

            Log.TraceExit();
        }
    }
}
