using System.Globalization;

namespace Dratara.Infrastructure.Utils.Helpers
{
    public static class CalendarHelper
    {
        /// <summary>The month's name (1 = January) in the current culture.</summary>
        public static string GetMonthName(int month)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month);
        }
    }
}
