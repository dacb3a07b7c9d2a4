/*
 * Declares a contract that returns the attendance period items of a single day's work history as a
 * list.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public interface ISingleDayWorkHistory
    {
        IList<TaAttendancePeriodItem> GetAttendancePeriodItems();
    }
}
