/*
 * Declares an engine contract that maps a work period to attendance period items grouped by work
 * day, and exposes a work history.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;

namespace Dratara.TimeAndAttendance.BusinessLogicEngine
{
    public interface ICalculationEngine
    {
        Dictionary<TaWorkDay, System.Collections.Generic.List<TaAttendancePeriodItem>> CalculateWorkResults(TaWorkPeriod wrkPeriod);

        TaWorkHistory WorkHistory();
    }
}
