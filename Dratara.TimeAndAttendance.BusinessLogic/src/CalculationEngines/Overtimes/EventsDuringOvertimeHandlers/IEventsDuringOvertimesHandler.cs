/*
 * Works over the Overtimes list of intervals: it turns an interval begin or end into a date
 * relative to a reference work begin, and picks the overtime interval that matches an event or an
 * attendance period item lying between a begin-work item and an end-work item.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers
{
    /// <summary>
    /// Handler of events made during overtime.
    /// </summary>
    public interface IEventsDuringOvertimesHandler
    {
        /// <summary>
        /// List of overtimes.
        /// </summary>
        List<TaAttendanceInterval> Overtimes { get; set; }

        DateTime GetBeginOvertime(DateTime refbeginworkdate, DateTime beginterval);
        DateTime GetEndOvertime(DateTime refbeginworkdate, DateTime endinterval);
        /// <summary>
        /// The three attendance-period lookups share one parameter order, begin work item, end work
        /// item, then the item to match, and differ in which overtime they return.
        /// </summary>
        TaAttendanceInterval GetOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem);
        TaAttendanceInterval GetOvertimeForEvent(TaEvent evt);
        TaAttendanceInterval GetEndingOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem);
        TaAttendanceInterval GetBeginningOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem);
    }
}
