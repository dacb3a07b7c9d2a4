/*
 * A named calendar of one year with its date list; the constructor starts Days as an empty list,
 * so days can be added at once.
 */
using System.Collections.Generic;

namespace Dratara.Rcp.Domain.Entities
{
    public class Calendar
    {
        public Calendar()
        {
            Days = new List<CalendarDay>();
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public short Year { get; set; }
        /// <summary>
        /// The name followed by the year in brackets, so same-named calendars of different years
        /// read apart.
        /// </summary>
        public string UserFriendlyName { get { return string.Format("{0} ({1})", Name, Year); } }
        /// <summary>The calendar's date list.</summary>
        public IList<CalendarDay> Days { get; set; }
    }
}
