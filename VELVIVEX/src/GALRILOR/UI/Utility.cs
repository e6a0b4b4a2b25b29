/*
 * CreateNumberString writes the text for each ValueMode, and the private TryParse, shared by
 * IsValidNumberString and GetNumberFromNumberString, reads it back; both use the invariant
 * culture.
 */
using System;
using System.Globalization;

namespace GALRILOR.UI
{
    /// <summary>
    /// Converts between numbers and the text a NumberEditor shows in each ValueMode.
    /// </summary>
    public static class Utility
    {
        public static string CreateNumberString(double value, ValueMode mode, int decimalPlaces)
        {
            switch (mode)
            {
                case ValueMode.Boolean:
                    return (value != 0) ? "1" : "0";
                case ValueMode.Hex:
                case ValueMode.HexCustom:
                    // Convert.ToInt64 rounds halves to even, so 2.5 writes "0x2"; -1 prints in
                    // two's complement as "0xFFFFFFFFFFFFFFFF", which the hex parse reads back as
                    // -1.
                    return "0x" + Convert.ToInt64(value).ToString("X");
                default:
                    // A negative decimalPlaces counts as 0; 3.14159 with 2 places gives "3.14".
                    return value.ToString("F" + Math.Max(0, decimalPlaces), CultureInfo.InvariantCulture);
            }
        }

        public static bool IsValidNumberString(string text, ValueMode mode)
        {
            double value;
            return TryParse(text, mode, out value);
        }

        /// <summary>
        /// The number the text holds, or defaultValue when it holds none.
        /// </summary>
        public static double GetNumberFromNumberString(string text, ValueMode mode, double defaultValue)
        {
            double value;
            return TryParse(text, mode, out value) ? value : defaultValue;
        }

        private static bool TryParse(string text, ValueMode mode, out double value)
        {
            value = 0;
            if (string.IsNullOrEmpty(text))
                return false;

            text = text.Trim();
            switch (mode)
            {
                case ValueMode.Boolean:
                    // Only exactly "0" or "1" after trimming is valid; "2" returns false.
                    value = (text == "1") ? 1 : 0;
                    return text == "0" || text == "1";
                case ValueMode.Hex:
                case ValueMode.HexCustom:
                    // AllowHexSpecifier accepts neither the prefix nor a sign, so the prefix goes
                    // first: " 0x1F " becomes "1F", or 31.
                    if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                        text = text.Substring(2);
                    long hex;
                    bool ok = long.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hex);
                    value = hex;
                    return ok;
                default:
                    // Float allows a sign, a decimal point and an exponent but no thousands
                    // separator, so "1e3" gives 1000 and "1,000" fails.
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            }
        }
    }
}
