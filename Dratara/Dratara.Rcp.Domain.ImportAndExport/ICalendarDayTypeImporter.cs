/*
 * Reads the day definitions of an import source as a list.
 */
using System.Collections.Generic;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    public interface ICalendarDayTypeImporter
    {
        IList<CalendarDayTypeData> GetCalendarDayTypes();
    }
}
