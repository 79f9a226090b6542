/*
 * Reads an untyped value as a boolean, returning whether it could be read and passing the reading
 * out.
 */
using System;

namespace weldaVo.Utilities
{
    public static class ConversionExtensions
    {
        /// <summary>
        /// Whether the value reads as a boolean: a bool; a number (0 false, anything else true);
        /// or, ignoring case, "true"/"false", "Y"/"N", "yes"/"no", "1"/"0". Otherwise false, with
        /// result false.
        /// </summary>
        public static bool ToBoolean(this object value, out bool result)
        {
            // Set first so that each path returning false, null and unknown types included, leaves
            // result false.
            result = false;
            switch (value)
            {
                case null:
                    return false;
                case bool b:
                    result = b;
                    return true;
                case string s:
                    s = s.Trim();
                    if (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("Y", StringComparison.OrdinalIgnoreCase)
                        || s.Equals("yes", StringComparison.OrdinalIgnoreCase) || s == "1")
                    {
                        result = true;
                        return true;
                    }
                    return s.Equals("false", StringComparison.OrdinalIgnoreCase) || s.Equals("N", StringComparison.OrdinalIgnoreCase)
                        || s.Equals("no", StringComparison.OrdinalIgnoreCase) || s == "0";
                // SByte through Decimal spans the numeric type codes, so a char or DateTime falls
                // to default and fails.
                case IConvertible c when c.GetTypeCode() >= TypeCode.SByte && c.GetTypeCode() <= TypeCode.Decimal:
                    // Any nonzero number is true, 0.5 included; a double beyond the decimal range,
                    // such as 1e30, makes ToDecimal throw.
                    result = c.ToDecimal(null) != 0;
                    return true;
                default:
                    return false;
            }
        }
    }
}
