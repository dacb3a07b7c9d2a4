/*
 * Declares the state one work day carries through calculation: its start time and day definition,
 * the standard errors plus delay and early exit entries, day and per-attendance sums, any absence,
 * min and max constraint hits, registrations on a day off, and the events split into those
 * assigned to the day and those not.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using Dratara.TimeAndAttendance.BusinessObjects;
    ///<summary>
    /// Interfejs kontrolera wyboru typu pracy
    ///</summary>
    public interface ITaWorkDay
    {
        DateTime StartDateTime { get; set; }
        TaCalendarWorkDayDef WorkDayDef { get; set; }
        List<TaError> ListStandardErrors { get; set; }
        TaError Delay { get; set; }
        TaError EarlyExit { get; set; }
        TaSumResultRecord DaySums { get; set; }
        List<TaSumResultRecord> AttendancesSums { get; set; }
        TAAbsence Absence { get; set; }
        List<TaConstraint> ListMinConstraints { get; set; }
        List<TaError> RegistrationsOnDayOff { get; set; }
        List<TaConstraint> ListMaxConstraints { get; set; }
        List<TaEvent> EventsAssigned { get; set; }
        List<TaEvent> EventsNotAssigned { get; set; }
        /// <summary>
        /// Clone returns object, so callers must cast the copy back to the day type they need.
        /// </summary>
        object Clone();
    }
}
