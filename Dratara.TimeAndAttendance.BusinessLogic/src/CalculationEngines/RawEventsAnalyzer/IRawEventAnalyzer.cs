/*
 * Queries an event list taken as read: finding first and last entries, exits and other events for
 * a date, stepping to the previous or next entry or exit from a given event or date, and checking
 * or fetching events by integer id.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer
{
    using System;
    using System.Collections.Generic;
    using BusinessObjects;
    ///<summary>
    /// Interface of an object that is a handler for the raw events list 
    /// (events from database that are taken as is).
    ///</summary>
    public interface IRawEventAnalyzer
    {
        List<TaEvent> EventsList { get; set; }
        List<TaEvent> GetPossibleDayStarts();
        TaEvent FindFirstEntryEventForDate( DateTime date);
        /// <summary>
        /// Besides the date, this variant takes the number of shifts, the list of shift intervals
        /// and the hour of the first shift.
        /// </summary>
        TaEvent FindFirstEntryEventForDateNearShift(DateTime date, int numberOfShifts, List<TaAttendanceInterval> listOfShifts, DateTime hourOfFirstShift);
        TaEvent FindFirstExitEvent();
        TaEvent FindFirstExitEventForDate( DateTime date );
        TaEvent FindPreviousEntryEvent(TaEvent evt);
        TaEvent FindPreviousExitEvent(TaEvent evt);
        TaEvent FindNextExitEvent(TaEvent evt);
        TaEvent FindFirstValidNextDayEntry( TaEvent entry, TaCalendarWorkDayDef wrkDayDef );
        TaEvent FindNextEntryEvent(DateTime evtdate);
        TaEvent FindLastExitForAdate(DateTime date);
        TaEvent FindFirstEventForAdate(DateTime date);
        TaEvent FindFirstEntryAfterDateAndTime(DateTime date);
        TaEvent FindLastValidEventForADate(DateTime dt, TaCalendarWorkDayDef wrkDayDef);
        TaEvent FindFirstWSZEventAfterDate(DateTime date);
        /// <summary>
        /// The id-based members take a plain int, while the other searches take an event, a date or
        /// a day definition.
        /// </summary>
        bool IsEventOnTheList(int evid);
        TaEvent GetEventOfThisID(int evid);
        bool IsItExit( int evid );
        bool IsItEntry( int evid );
    }
}
