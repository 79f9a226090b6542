using System;
using System.Globalization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Dates as stored in settings: the round-trip ("o") form.
    /// </summary>
    public static class WRestJsonConvert
    {
        public static string SerializeDateTime(DateTime value)
        {
            return value.ToString("o", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An empty or unparsable text gives default(DateTime).
        /// </summary>
        public static DateTime DeserializeDateTime(string value)
        {
            DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime result);
            return result;
        }
    }
}
