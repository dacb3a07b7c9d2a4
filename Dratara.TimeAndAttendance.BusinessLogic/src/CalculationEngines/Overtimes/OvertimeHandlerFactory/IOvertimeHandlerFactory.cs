/*
 * Builds an IEventsDuringOvertimesHandler from a bool float option and a list of overtime
 * intervals, the same type as that handler's Overtimes list.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.OvertimeHandlerFactory
{
    using System.Collections.Generic;
    using BusinessObjects;
    using CalculationEngines.Overtimes.EventsDuringOvertimeHandlers;

    /// <summary>
    /// Factory to create proper overtimes handler.
    /// </summary>
    public interface IOvertimeHandlerFactory
    {
        IEventsDuringOvertimesHandler CreateOvertimeGetter( bool floatoption, List<TaAttendanceInterval> ovtimes );
    }
}
