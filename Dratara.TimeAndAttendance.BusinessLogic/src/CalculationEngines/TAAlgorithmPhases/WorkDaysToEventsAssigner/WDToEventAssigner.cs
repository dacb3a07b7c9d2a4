/*
 * Splits a list of time events among work days by computing each day's begin and end window and
 * claiming the events that fall inside it. AssignWorkDaysToEvents first marks every event
 * unassigned, then walks WorkDaysList in its given order. For each day it picks a begin/end
 * calculator by working time type and clamps the window against the previous day's end. It then
 * moves events inside the window from NotAssignedEvents to AssignedEvents. The end of each day is
 * carried to the next iteration, so every day's window depends on the days processed before it.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TAAlgorithmPhases.WorkDaysToEventsAssigner
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BusinessObjects;
    using RawEventsAnalyzer;
    using DayDefBeginEndSetter;
    using DayDefBeginEndCalculators;
    /// <summary>
    /// The class assigns the EventList to WorkDaysList 
    /// </summary>
    public class WDToEventAssigner : IWorkDayToEventsAssigner
    {
        /// <summary>
        /// Processed in its stored order, which is not re-sorted here; each day's WorkDayDef begin,
        /// end, breaks, overtimes and move warning are overwritten.
        /// </summary>
        public List<TaWorkDay> WorkDaysList { get; set; }
        public List<TaEvent> EventList { get; set; }
        /// <summary>
        /// Must be non-null before the call; it is appended to and never cleared.
        /// </summary>
        public List<TaEvent> AssignedEvents { get; set; }
        /// <summary>
        /// Must be non-null before the call; every event is appended first, then removed again when
        /// a day claims it.
        /// </summary>
        public List<TaEvent> NotAssignedEvents { get; set; }
        /// <summary>
        /// The method Assigns the Workdays to events collected.
        ///           1)Calculate Start and End of each TaWorkDay in WorkDaysList
        ///           and validate its Breaks and Overtimes.
        ///           2)Assign the events between Start and End to the TaWorkDay.
        ///     
        ///       Methodology:
        ///           1)Selects the events of the work day, the previous day and the next day.
        ///           2)The begin/end calculator is chosen by the working time type of the day.
        ///   Rules for Events Outside of WorkingDayDef
        ///           1)If all selected events are assigned and the last one is not a duty exit with close,
        ///           the end of the work day is moved just after the last event.
        /// </summary>
        public void AssignWorkDaysToEvents()
        {
            if (this.EventList == null)
            {
                throw new ArgumentNullException("listEvents");
            }
            // Sorting by TaEvent's own ordering makes FirstOrDefault and Last below pick the first
            // and last events in that order.
            this.EventList.Sort();
            
            //Initialize the NotAssignedEvents
            foreach (var evt in this.EventList)
            {
                // Resetting the flags means a repeated run starts from scratch on the events,
                // although the two output lists keep what they already hold.
                evt.Assigned = false;
                this.NotAssignedEvents.Add(evt);
                evt.AssignedTo = null;
            }
            
            DateTime dayDefBegin;
            DateTime dayDefEnd;
            TaEvent probableStart;
            TaEvent probableEnd;
            // Holds the previous day's final DayDefEnd; MinValue means no day has been processed
            // yet, which disables every clamp below for the first day.
            DateTime lastDayWorkDayDefEnd = DateTime.MinValue;
            
            foreach (var wrkDay in this.WorkDaysList)
            {
                // For non-shifted days, a stored begin before the previous end is pushed just past
                // it, for example a previous end of 18:00 and a begin of 17:30 become a begin of
                // 18:01.
                if (wrkDay.WorkDayDef.WorkingTimeType != TaWorkingTimeType.Shifted && lastDayWorkDayDefEnd != DateTime.MinValue &&
                    wrkDay.WorkDayDef.DayDefBegin < lastDayWorkDayDefEnd )
                {
                    //Dont Assign any event outside the end of the in previous day end.
                    wrkDay.WorkDayDef.DayDefBegin = lastDayWorkDayDefEnd.AddMinutes(1);
                }
            
                //Events of the work day, the previous day and the next day.
                var tmpListEvents =
                    this.EventList.Where(evt => (!evt.Assigned) &&
                        evt.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date ||
                        evt.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date.AddDays(1).Date ||
                        evt.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date.AddDays(-1).Date)
                        .ToList();
                IRawEventAnalyzer rawEventAnalyzer = new RawEventAnalyzer { EventsList = tmpListEvents };
                // Create Start end end calculator
                IDayDefBeginEndCalculator calculator;
                // Only the shifted and fixed calculators receive the candidate events. Any type
                // other than the three named ones falls back to the fixed calculator.
                if (wrkDay.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted)
                {
                    calculator = new ShiftedDayDefBeginEndCalculator { WorkDayDefinition = wrkDay, ProbableEvents = tmpListEvents };
                }
                else if (wrkDay.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Flexible)
                {
                    calculator = new FlexibleDayDefBeginEndCalculator { WorkDayDefinition = wrkDay };
                }
                else if (wrkDay.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed)
                {
                    calculator = new FixedDayDefBeginEndCalculator { WorkDayDefinition = wrkDay, ProbableEvents = tmpListEvents };
                }
                else
                {
                    calculator = new FixedDayDefBeginEndCalculator { WorkDayDefinition = wrkDay, ProbableEvents = tmpListEvents };
                }
                // Setup runs before DayDefBegin and DayDefEnd are read.
                calculator.CalculatorSetup();
                wrkDay.WorkDayDef.DayDefBeginMoveWarning = false;
                dayDefBegin = calculator.DayDefBegin();
                // The first unassigned entry event dated on the work day itself.
                probableStart = tmpListEvents.FirstOrDefault<TaEvent>(ev => ((!ev.Assigned) &&
                             (ev.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date) && (TaEventHelper.IsEntryEvent(ev.TaType))));
                // Only for flexible additional work days, an early entry after the previous end
                // widens the window. For example, an entry at 06:50 against a calculated begin of
                // 08:00 gives a begin of 06:49.
                if (probableStart != null && probableStart.EventDate < dayDefBegin &&
                    probableStart.EventDate > lastDayWorkDayDefEnd && TaEventHelper.IsEntryEvent(probableStart.TaType)
                    && probableStart.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date
                    && wrkDay.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Flexible && wrkDay.WorkDayDef.WorkDayType == TaWorkDayType.AdditionalWorkDay)
                {
                    dayDefBegin = probableStart.EventDate.AddMinutes(-1);
                }
                // Flags the day when the begin stored in the database overlaps the previous day's
                // end.
                if (lastDayWorkDayDefEnd > DateTime.MinValue &&
                    (wrkDay.WorkDayDef.DayDefBeginInDB > DateTime.MinValue && wrkDay.WorkDayDef.DayDefBeginInDB < lastDayWorkDayDefEnd))
                {
                    wrkDay.WorkDayDef.DayDefBeginMoveWarning = true;
                }
                else
                {
                    wrkDay.WorkDayDef.DayDefBeginMoveWarning = false;
                }
                // Keeps windows from overlapping, so a begin of 17:30 after a previous end of
                // 18:00 becomes exactly 18:00.
                wrkDay.WorkDayDef.DayDefBegin = dayDefBegin >= lastDayWorkDayDefEnd ? dayDefBegin : lastDayWorkDayDefEnd;
                // Falls back to the work day's date when neither the calculator nor a previous day
                // supplied a begin.
                if (wrkDay.WorkDayDef.DayDefBegin == DateTime.MinValue)
                {
                    wrkDay.WorkDayDef.DayDefBegin = wrkDay.WorkDayDef.WorkDayDate;
                }
                if (wrkDay.Absence != null)
                {
                    // An absence day begins at its own start time, still clamped to the previous
                    // end.
                    wrkDay.WorkDayDef.DayDefBegin = (wrkDay.StartDateTime >= lastDayWorkDayDefEnd) ? wrkDay.StartDateTime : lastDayWorkDayDefEnd;
                }
                wrkDay.WorkDayDef.DayDefEnd = calculator.DayDefEnd();
                // An end earlier than the previous end keeps its time of day but takes the begin's
                // date. For example, a begin on day D at 22:00 with a calculated end of 06:00 on
                // D-1 first becomes D 06:00. That is still before the begin, so the end becomes
                // D+1 22:00.
                if (wrkDay.WorkDayDef.DayDefEnd < lastDayWorkDayDefEnd)
                {
                    wrkDay.WorkDayDef.DayDefEnd = new DateTime(wrkDay.WorkDayDef.DayDefBegin.Year,
                                    wrkDay.WorkDayDef.DayDefBegin.Month, wrkDay.WorkDayDef.DayDefBegin.Day, wrkDay.WorkDayDef.DayDefEnd.Hour,
                                    wrkDay.WorkDayDef.DayDefEnd.Minute, wrkDay.WorkDayDef.DayDefEnd.Second);
                    if (wrkDay.WorkDayDef.DayDefEnd < wrkDay.WorkDayDef.DayDefBegin)
                    {
                        wrkDay.WorkDayDef.DayDefEnd = wrkDay.WorkDayDef.DayDefBegin.AddDays(1);
                    }
                }
                if (wrkDay.WorkDayDef.Breaks != null && wrkDay.WorkDayDef.Breaks.Count > 0)
                {
                    // Breaks and overtimes are replaced with the result of validating them against
                    // the day definition and work day date.
                    wrkDay.WorkDayDef.Breaks = DayDefinitionHelper.ValidateFixedIntervals(wrkDay.WorkDayDef,
                        wrkDay.WorkDayDef.WorkDayDate, wrkDay.WorkDayDef.Breaks);
                }
                if (wrkDay.WorkDayDef.Overtimes != null && wrkDay.WorkDayDef.Overtimes.Count > 0)
                {
                    wrkDay.WorkDayDef.Overtimes = DayDefinitionHelper.ValidateFixedIntervals(wrkDay.WorkDayDef,
                        wrkDay.WorkDayDef.WorkDayDate, wrkDay.WorkDayDef.Overtimes);
                }

                if (probableStart != null && TaEventHelper.IsEntryEvent(probableStart.TaType)
                    && probableStart.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date.AddDays(1))
                {
                    wrkDay.WorkDayDef.DayDefEnd = probableStart.EventDate.AddMinutes(-30);
                }
                dayDefEnd = wrkDay.WorkDayDef.DayDefEnd;

                // The window is inclusive at both ends, and an event claimed here is skipped by
                // later days because of its Assigned flag.
                foreach (TaEvent evt in tmpListEvents)
                {
                    if (!evt.Assigned && evt.EventDate >= wrkDay.WorkDayDef.DayDefBegin && evt.EventDate <= dayDefEnd)
                    {
                        evt.Assigned = true;
                        evt.AssignedTo = wrkDay;
                        this.NotAssignedEvents.Remove(evt);
                        this.AssignedEvents.Add(evt);
                    }
                }
                // When every candidate event is claimed and the last one in sort order is not a
                // duty exit with close, the end is moved just after it, for example a last event
                // at 19:10 gives an end of 19:12.
                probableEnd = tmpListEvents.FirstOrDefault<TaEvent>(ev => (!ev.Assigned));
                if (probableEnd == null && tmpListEvents.Any() &&
                    !TaEventHelper.IsDutyExitWithClose(tmpListEvents.Last().TaType))
                {
                    wrkDay.WorkDayDef.DayDefEnd = tmpListEvents.Last().EventDate.AddMinutes(2);
                }
                // This final end becomes the lower bound used by the clamps for the next day in
                // the list.
                lastDayWorkDayDefEnd = wrkDay.WorkDayDef.DayDefEnd;
            }
        }       
    }
}
