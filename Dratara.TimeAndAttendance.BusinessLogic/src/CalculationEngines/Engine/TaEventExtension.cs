/*
 * Finds the earliest non-deleted entry event whose EventDate lies within dateFrom and dateTo
 * inclusive; a null list or no match gives null, and entries are recognized through
 * TaEventTypeExtension.IsEntry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public static class TaEventExtension
    {
        public static TaEvent FindFirstEntry(this IList<TaEvent> events, DateTime dateFrom, DateTime dateTo)
        {
            if (events == null)
            {
                return null;
            }

            var result = events.OrderBy(o => o.EventDate).FirstOrDefault(e =>
                e.EventDate >= dateFrom && e.EventDate <= dateTo && !e.IsDeleted && e.TaType.IsEntry());

            return result;
        }
    }
}
