/*
 * Reads and writes registry values by key path and name. Reads open keys read-only and fall back
 * to the caller's default; writes create the key path as needed.
 */
using Microsoft.Win32;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Reads and writes values under a key path, in HKEY_CURRENT_USER unless a hive is given.
    /// Reads give the default when the key or value is missing.
    /// </summary>
    public static class RegistryHandler
    {
        public static object GetDWORDValue(string path, string name, int defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
            {
                // The null-conditional covers a missing key and GetValue's default covers a
                // missing value; the stored object comes back unconverted.
                return key?.GetValue(name, defaultValue) ?? defaultValue;
            }
        }

        public static void SetDWORDValue(string path, string name, int value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                key.SetValue(name, value, RegistryValueKind.DWord);
            }
        }

        public static string GetStringValue(string path, string name, string defaultValue)
        {
            return GetStringValue(RegistryHive.CurrentUser, path, name, defaultValue);
        }

        public static string GetStringValue(RegistryHive hive, string path, string name, string defaultValue)
        {
            using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (RegistryKey key = root.OpenSubKey(path))
            {
                object value = key?.GetValue(name);
                // Any stored kind is turned into text with ToString, so a DWORD of 5 reads as "5".
                return value == null ? defaultValue : value.ToString();
            }
        }

        public static void SetStringValue(string path, string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                // A null value is stored as an empty string, since SetValue does not accept null.
                key.SetValue(name, value ?? "", RegistryValueKind.String);
            }
        }

        public static void DeleteStringValue(string path, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true))
            {
                // The false argument keeps DeleteValue from throwing when the value is already
                // gone; a missing key does nothing.
                key?.DeleteValue(name, false);
            }
        }
    }
}
