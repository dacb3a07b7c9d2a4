/*
 * Picks a handler for events that fall within overtime intervals, choosing its float or fixed
 * variant from a flag and giving it the caller's overtime list.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.OvertimeHandlerFactory;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlerFactory
{
    /// <summary>
    /// Keeps no state of its own, so one instance can serve any number of calls.
    /// </summary>
    public class EventsDuringOvertimesHandlerFactory  : IOvertimeHandlerFactory
    {

        #region INterface Implementation 
    
        /// <summary>
        /// True selects the float handler, false the fixed one. Both get the same overtime list.
        /// </summary>
        public IEventsDuringOvertimesHandler CreateOvertimeGetter(bool floatoption, List<TaAttendanceInterval> ovtimes)
        {
            // A new handler object is created on every call; none is reused.
            if (floatoption)
                return new EventsDuringFloatOvertimesHandler() {Overtimes = ovtimes};
            else
                return new EventsDuringFixedOvertimeHandler() {Overtimes = ovtimes};

        }

        #endregion

    }
}
