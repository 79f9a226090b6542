using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Runtime.InteropServices;

namespace weldaVo.Utilities
{
    public static class FileUtil
    {
        /// <summary>
        /// The source file part of an OLE link id: the text before the first '!', or the whole id.
        /// </summary>
        public static string JustFileOfLink(string linkId)
        {
            int bang = linkId.IndexOf('!');
            return bang < 0 ? linkId : linkId.Substring(0, bang);
        }
    }

    public static class MiscUtility
    {
        /// <summary>
        /// The UTC time of a Unix time in seconds.
        /// </summary>
        public static DateTime FromUnixTime(long seconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
        }
    }

    public static class Locale
    {
        public static CultureInfo EffectiveLocale => CultureInfo.CurrentUICulture;
    }

    /// <summary>
    /// A started process.
    /// </summary>
    public interface IfIWorkProcess
    {
        string ProcessName { get; }

        int Id { get; }

        IntPtr MainWindowHandle { get; }
    }

    public static class IWorkProcess
    {
        /// <summary>
        /// Opens the file or URL through the shell; null when no process was started.
        /// </summary>
        public static IfIWorkProcess Start(string fileName)
        {
            Process process = Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
            return process == null ? null : new StartedProcess(process);
        }

        private class StartedProcess : IfIWorkProcess
        {
            private readonly Process _process;

            public StartedProcess(Process process)
            {
                _process = process;
            }

            public string ProcessName => _process.ProcessName;

            public int Id => _process.Id;

            public IntPtr MainWindowHandle => _process.MainWindowHandle;
        }
    }

    public static class IWorkNativeMethods
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool AllowSetForegroundWindow(uint dwProcessId);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }

    public static class IWorkMarshal
    {
        public static int GetLastWin32Error()
        {
            return Marshal.GetLastWin32Error();
        }
    }

    public static class imWebRequest
    {
        public static IWebProxy GetSystemWebProxy()
        {
            return WebRequest.GetSystemWebProxy();
        }
    }
}
