/*
 * Converts loosely typed values into ints and defined enum members, and returns the caller's
 * default whenever parsing fails or the parsed value is not a defined member.
 */
#region

using System;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public static class ConversionHelper
    {
        public static int ToIntValue(object value, int defaultValue = 0)
        {
            // A null value becomes the text "0", so null yields 0 rather than defaultValue;
            // non-numeric text such as "abc" yields defaultValue.
            return int.TryParse((value ?? 0).ToString(), out var result) ? result : defaultValue;
        }

        public static TEnum ToEnumValue<TEnum>(object value, TEnum defaultValue = default(TEnum))
            where TEnum : struct, IConvertible
        {
            if (value == null)
                return defaultValue;
            if (TryParse(value.ToString(), out TEnum result))
                return Enum.IsDefined(typeof(TEnum), result) ? result : defaultValue;
            return defaultValue;
        }

        private static bool TryParse<TEnum>(string value, out TEnum result) where TEnum : struct, IConvertible
        {
            // Enum.IsDefined with a string matches member names only, case-sensitively, so numeric
            // text such as "3" fails here even when a member has value 3.
            var success = value != null && Enum.IsDefined(typeof(TEnum), value);
            result = success ? (TEnum)Enum.Parse(typeof(TEnum), value) : default(TEnum);
            return success;
        }
    }
}
