/*
 * Reads server options from a JSON object of sections, where each section is a JSON object of keys
 * holding plain JSON scalars. WOptions finds a section and wraps it in WOption. WOptionKeys finds
 * a key in that section and wraps its raw value in WContextItem. Section and key names match
 * ignoring case. WOptionsManager walks this chain with a null check at each step. A missing
 * options object, section or key, a section that is not an object, or a key that is JSON null, an
 * array or an object all give the caller's default.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The server's options, one section per property of the JSON object. Names match ignoring
    /// case.
    /// </summary>
    public class WOptions : IWOptions
    {
        private readonly JObject _sections;

        public WOptions(JObject sections)
        {
            // A null object gives an empty set, so Count is 0 and every lookup returns null.
            _sections = sections ?? new JObject();
        }

        public int Count => _sections.Count;

        public IWOption ItemByName(string name)
        {
            // A section whose value is not a JSON object, such as a string, is treated as missing.
            return _sections.GetValue(name, StringComparison.OrdinalIgnoreCase) is JObject section ? new WOption(section) : null;
        }
    }

    public class WOption : IWOption
    {
        public WOption(JObject keys)
        {
            OptionNameValueCollection = new WOptionKeys(keys);
        }

        public IWOptionKeys OptionNameValueCollection { get; }
    }

    public class WOptionKeys : IWOptionKeys
    {
        private readonly JObject _keys;

        public WOptionKeys(JObject keys)
        {
            _keys = keys;
        }

        public int Count => _keys.Count;

        public IWContextItem ItemByName(string name)
        {
            return _keys.GetValue(name, StringComparison.OrdinalIgnoreCase) is JValue value && value.Value != null ? new WContextItem(value.Value) : null;
        }
    }

    /// <summary>
    /// One option value as the JSON gives it: string, number or bool.
    /// </summary>
    public class WContextItem : IWContextItem
    {
        public WContextItem(object value)
        {
            Object = value;
        }

        public object Object { get; }
    }

    /// <summary>
    /// Reads one option of a section; the default when there are no options or no such item.
    /// </summary>
    public static class WOptionsManager
    {
        public static string GetOptionValue(IWOptions options, string section, string key, string defaultValue)
        {
            object value = options?.ItemByName(section)?.OptionNameValueCollection?.ItemByName(key)?.Object;
            // The invariant culture keeps the text independent of the machine's locale: a JSON 30
            // becomes "30", 2.5 becomes "2.5" and true becomes "True".
            return value == null ? defaultValue : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static int GetOptionValueAsInt(IWOptions options, string section, string key, int defaultValue)
        {
            // The null default makes an absent key fail TryParse and so fall back to defaultValue;
            // a present value such as 2.5 or "abc" falls back the same way.
            return int.TryParse(GetOptionValue(options, section, key, null), out int result) ? result : defaultValue;
        }

        public static bool GetOptionValueAsBoolean(IWOptions options, string section, string key, bool defaultValue)
        {
            return weldaVo.Utilities.ConversionExtensions.ToBoolean(GetOptionValue(options, section, key, null), out bool result) ? result : defaultValue;
        }
    }
}
