using System;
using System.Collections.Generic;
using System.Linq;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// The query part of a request URL, "name=value" pairs joined with '&amp;', each escaped.
    /// </summary>
    public class WHttpRequestQuery
    {
        private readonly List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();

        public WHttpRequestQuery Add(string name, string value)
        {
            _items.Add(new KeyValuePair<string, string>(name, value));
            return this;
        }

        public override string ToString()
        {
            return string.Join("&", _items.Select(i => Uri.EscapeDataString(i.Key) + "=" + Uri.EscapeDataString(i.Value ?? "")));
        }
    }
}
