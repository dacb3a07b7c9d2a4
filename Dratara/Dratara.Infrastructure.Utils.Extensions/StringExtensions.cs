/*
 * Small string helpers: formatting with arguments, a null-or-empty test, and a check that text is
 * a signed whole number in the invariant culture.
 */
using System.Globalization;

namespace Dratara.Infrastructure.Utils.Extensions
{
    public static class StringExtensions
    {
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>True for a whole number made of digits only, with an optional sign.</summary>
        public static bool IsNumeric(this string value)
        {
            long number;
            // Spaces, decimals and values beyond the long range give false, as does null. For
            // example, "-42" is true, but " 42" and "1.0" are false.
            return long.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number);
        }
    }
}
