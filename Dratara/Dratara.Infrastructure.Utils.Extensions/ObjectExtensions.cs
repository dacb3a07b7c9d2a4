/*
 * Converts any object to short with Convert.ToInt16; null gives 0.
 */
using System;

namespace Dratara.Infrastructure.Utils.Extensions
{
    public static class ObjectExtensions
    {
        public static short AsShortValue(this object value)
        {
            return Convert.ToInt16(value);
        }
    }
}
