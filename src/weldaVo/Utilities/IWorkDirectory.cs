using System.IO;

namespace weldaVo.Utilities
{
    public static class IWorkDirectory
    {
        /// <summary>
        /// False for a null or empty path.
        /// </summary>
        public static bool Exists(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>
        /// Copies every file and subfolder of source into target, creating target.
        /// </summary>
        public static void CopyDirectory(string source, string target, bool overwriteexisting)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), overwriteexisting);
            }
            foreach (string folder in Directory.GetDirectories(source))
            {
                CopyDirectory(folder, Path.Combine(target, Path.GetFileName(folder)), overwriteexisting);
            }
        }
    }
}
