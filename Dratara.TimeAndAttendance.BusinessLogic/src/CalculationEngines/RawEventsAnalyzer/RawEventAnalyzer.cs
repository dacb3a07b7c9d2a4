using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer
{
    /// <summary>
    /// Class intended to analyze a List containing Events.
    /// In this class you will find all the functionalities that helps 
    /// Recognizing the different type of events on the list, by their position and type
    /// </summary>
    public class RawEventAnalyzer:IRawEventAnalyzer
    {
        /// <summary>
        /// List of Events containing all events to be processed
        /// </summary>
        public List<TaEvent> EventsList { get; set; }

        /// <summary>
        /// FIrst entry event found in the list
        /// </summary>
        /// <returns></returns>
        public TaEvent FindFirstEntryEvent()
        {
            // All First/Last lookups take list order as time order; EventsList must be set before
            // any call.
            return EventsList.FirstOrDefault(e => (!e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType)));
        }


        public TaEvent FindFirstEntryEventForDate(DateTime date)
        {
           TaEvent ev = EventsList.FirstOrDefault(e => !e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate.Date == date.Date);
           return ev;
        }


        /// <summary>
        /// This method finds the first event for the day according to the shift hour and the day. It starts finding the shift event from the one given on the attendance interval object
        /// </summary>
        /// <param name="date"></param>
        /// <param name="hourOfFirstShit"></param>
        /// <returns></returns>
        public TaEvent FindFirstEntryEventForDateNearShift(DateTime date,int numberOfShifts,List<TaAttendanceInterval> listOfShifts, DateTime hourOfFirstShit)
        {
            int hourOffsetAfter = 4;//We offset 4 hours
            int hourOffsetBefore = 4;

            TaEvent ev = null;
            // The window is the shift's whole hour on the given day, minus and plus 4 hours;
            // minutes of the shift start are dropped. Example: a shift at 08:45 gives a window
            // from 04:00 to 12:00 inclusive.
            if(EventsList.Count(e=>!e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate >= new DateTime(date.Year,date.Month,date.Day,hourOfFirstShit.Hour,0,0).AddHours(-hourOffsetAfter) && e.EventDate <= new DateTime(date.Year, date.Month, date.Day, hourOfFirstShit.Hour, 0, 0).AddHours(hourOffsetBefore))>0)
            {
                ev = EventsList.FirstOrDefault(e => 
                    //Checks we're in the right shift time         
                    !e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate >= new DateTime(date.Year, date.Month, date.Day, hourOfFirstShit.Hour, 0, 0).AddHours(-hourOffsetAfter) && e.EventDate <= new DateTime(date.Year, date.Month, date.Day, hourOfFirstShit.Hour, 0, 0).AddHours(hourOffsetBefore));
            }
            else
            {//Another shift should match the range!!!
                // Shifts are tried in list order and the first one whose window holds an entry
                // wins, so the order of listOfShifts decides which entry is returned.
                foreach (var taAttendanceInterval in listOfShifts)
                {
              
                    if (EventsList.Count(e =>!e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) &&
                                            e.EventDate >= new DateTime(date.Year, date.Month, date.Day, taAttendanceInterval.BeginInterval.Hour, 0, 0).AddHours(-hourOffsetAfter) &&
                                            e.EventDate <= new DateTime(date.Year, date.Month, date.Day, taAttendanceInterval.BeginInterval.Hour, 0, 0).AddHours(hourOffsetBefore)) > 0)
                    {
                        ev = EventsList.FirstOrDefault(e =>
                            //Checks we're in the right shift time         
                                                       !e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate >= new DateTime(date.Year, date.Month, date.Day, taAttendanceInterval.BeginInterval.Hour, 0, 0).AddHours(-hourOffsetAfter) && e.EventDate <= new DateTime(date.Year, date.Month, date.Day, taAttendanceInterval.BeginInterval.Hour, 0, 0).AddHours(hourOffsetBefore));
                        break;
                    }
                }
            }

            if (ev != null)
            {
                return ev;
            }
            else
            {
                // Fallback when no shift window matches: the first entry of the calendar day,
                // wherever it falls. Adding zero minutes leaves the date unchanged.
                DateTime datewithoffs = date.AddMinutes(0);
                ev = EventsList.FirstOrDefault(e => !e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate.Date == datewithoffs.Date);
                return ev;
            }

        }



        /// <summary>
        /// First exit event found in the list
        /// </summary>
        /// <returns></returns>
        public TaEvent FindFirstExitEvent()
        {
            return EventsList.FirstOrDefault(e => (!e.IsDeleted && TaEventHelper.IsExitEvent(e.TaType)));
        }

        /// <summary>
        /// First Exit for the day
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public TaEvent FindFirstExitEventForDate(DateTime date)
        {
            return EventsList.FirstOrDefault(e => (!e.IsDeleted && TaEventHelper.IsExitEvent(e.TaType) && e.EventDate.Date == date.Date));            
        }

        /// <summary>
        /// Finds the previous entry event according to an event
        /// </summary>
        /// <param name="evt"></param>
        /// <returns></returns>
        public TaEvent FindPreviousEntryEvent(TaEvent evt)
        {
            // Strictly earlier than evt, so an entry at the same instant is never returned; a null
            // evt gives null.
            return evt == null ? null : EventsList.LastOrDefault(e => (!e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate < evt.EventDate));            
        }

        /// <summary>
        /// Finds the previous exit event, according to an event
        /// </summary>
        /// <param name="evt"></param>
        /// <returns></returns>
        public TaEvent FindPreviousExitEvent(TaEvent evt)
        {
            // Uses <=, so an exit at the very time of evt counts; unlike the entry lookup, a null
            // evt is not guarded here and throws.
            return EventsList.LastOrDefault(e => (!e.IsDeleted && TaEventHelper.IsExitEvent(e.TaType) && e.EventDate <= evt.EventDate));            
        }

        /// <summary>
        /// return the next exit event from the Event given
        /// </summary>
        /// <param name="evt"></param>
        /// <returns></returns>
        public TaEvent FindNextExitEvent(TaEvent evt)
        {
            // Inclusive: if evt is itself an undeleted exit, it is returned.
            return EventsList.FirstOrDefault(e => (!e.IsDeleted && TaEventHelper.IsExitEvent(e.TaType) && e.EventDate >= evt.EventDate));            
        }

        /// <summary>
        /// return next entry event from the event given
        /// </summary>
        /// <param name="evtdate"></param>
        /// <returns></returns>
        public TaEvent FindNextEntryEvent(DateTime evtdate)
        {
            return EventsList.FirstOrDefault(e => (!e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate >= evtdate));            
        }



        /// <summary>
        /// Returns the first event from a date specified plus a time
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public TaEvent FindFirstEntryAfterDateAndTime(DateTime date)
        {
            return EventsList.FirstOrDefault(e => (!e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate >= date)); 
        }

        /// <summary>
        /// Returns the first event from a date specified plus a time
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public TaEvent FindFirstWSZEventAfterDate(DateTime date)
        {
            // Compares dates only, so any matching event earlier on the same day as date also
            // qualifies.
            return EventsList.FirstOrDefault(e => (!e.IsDeleted && TaEventHelper.IsDutyExitWithClose(e.TaType) && e.EventDate.Date >= date.Date));
        }


        /// <summary>
        /// Find last exit event for a date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public TaEvent FindLastExitForAdate(DateTime date)
        {
            // A day with no undeleted events yields null before the next day is looked at.
            TaEvent firstEventForADate = FindFirstEventForAdate(date);
            if (firstEventForADate == null) return null;

            // Searches the first event of any later day, not only entries, then returns the last
            // exit at or before it.
            TaEvent firstEntryForTheNextDate = EventsList.FirstOrDefault(e => (!e.IsDeleted && e.EventDate.Date > date.Date));

            // Without a later-day event, the search is bounded by the last event of the list,
            // deleted or not; this relies on EventsList being in time order.
            return firstEntryForTheNextDate != null ? FindPreviousExitEvent(firstEntryForTheNextDate) : FindPreviousExitEvent(EventsList.Last());
        }

        /// <summary>
        /// returns the first event for a day
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public TaEvent FindFirstEventForAdate(DateTime date)
        {
            return EventsList.FirstOrDefault(e => (!e.IsDeleted && e.EventDate.Date == date.Date));
        }

        /// <summary>
        /// Method should be returning the first event that occurs between the next day after an specified date, if there are more that 1 entry considers the valid one the next to an event
        /// //  taking in consideration the min shift hour
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="wrkDayDef"></param>
        /// <returns></returns>
        public TaEvent FindFirstValidNextDayEntry(TaEvent entry,TaCalendarWorkDayDef wrkDayDef)
        {
            TimeSpan nextday = wrkDayDef.WorkHoursNorm;
            // Example: entry Mon 08:00 with an 8 hour norm gives Mon 08:00 + 8h + 4h + 3h30 = Mon
            // 23:30, and the next entry at or after that time is returned.
            DateTime dtWith4 = entry.EventDate + nextday + new TimeSpan(4,0,0) + new TimeSpan(3,30,0);//Mid of the next day minimal shift
            
            return FindNextEntryEvent(dtWith4);
        }

        /// <summary>
        /// This method should return the valid event, taking in consideration the min shifts and the WrkDayDef
        /// example Monday 8pm is invalid because the max shift is 6, therefore Mon finishes at Mon 2am, therefore the calc entry
        /// should be Tue 2am
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="wrkDayDef"></param>
        /// <returns></returns>
        public TaEvent FindLastValidEventForADate(DateTime dt, TaCalendarWorkDayDef wrkDayDef)
        {
            TimeSpan wrkHoursPlusDayAndHalf = wrkDayDef.WorkHoursNorm;
            // Example: dt Mon 20:00 with a 6 hour norm gives Tue 06:00, so the first event of
            // Tuesday is returned.
            DateTime adjustedDateTime = dt + wrkHoursPlusDayAndHalf + new TimeSpan(4, 0, 0);//the day maximal end with 4 hour buffer
            return FindFirstEventForAdate(adjustedDateTime);
        }

        /// <summary>
        /// Should return all possible day starts
        /// </summary>
        /// <returns>List of TaEvents</returns>
        public List<TaEvent> GetPossibleDayStarts()
        {
            List<TaEvent> possibleListOfEventsToBeConsideredInDaySplit = new List<TaEvent>();

            List<DateTime> possibleListOfDates = new List<DateTime>();

            // An empty list yields an empty result.
            if(EventsList.Any())
            {
                //First day is always there
                var dt = (EventsList[0].EventDate).Date;
                possibleListOfDates.Add(dt); 
            
                //loop through entire list of events
                foreach (var taEvent in EventsList)
                {
                    // Only changes from the previous event's date add a date, so the list must be
                    // in time order to avoid repeated dates; deleted events still add their dates.
                    if (taEvent.EventDate.Date != dt.Date)
                    {
                        dt = taEvent.EventDate.Date;
                        possibleListOfDates.Add(dt);
                    }
                }
            }

            foreach (var possibleDate in possibleListOfDates)
            {
                var eventForTheDay = FindFirstEntryEventForDate(possibleDate);
                // Days holding only exits, or only deleted entries, contribute nothing.
                if (eventForTheDay != null)
                {
                    possibleListOfEventsToBeConsideredInDaySplit.Add(eventForTheDay);
                }
            }
            
            return possibleListOfEventsToBeConsideredInDaySplit;
        }

        /// <summary>
        /// This method returns if an Event is an Exit
        /// If the event doesn't exist it returns false
        /// </summary>
        /// <param name="evid"></param>
        /// <returns></returns>
        public bool IsItExit(int evid)
        {
            // Deleted events count as absent, so these return false for them.
            return IsEventOnTheList(evid) ? TaEventHelper.IsExitEvent(GetEventOfThisID(evid).TaType) : false;
        }

        /// <summary>
        /// Returns true if is an entry
        /// returns false if it doesn't exist or it's not
        /// </summary>
        /// <param name="evid"></param>
        /// <returns></returns>
        public bool IsItEntry(int evid)
        {
            return IsEventOnTheList(evid) ? TaEventHelper.IsEntryEvent(GetEventOfThisID(evid).TaType) : false;
        }

        /// <summary>
        /// Returns the event of a certain id
        /// </summary>
        /// <param name="evid"></param>
        /// <returns></returns>
        public TaEvent GetEventOfThisID(int evid)
        {
            if (!IsEventOnTheList(evid)) return null;
            // IsEventOnTheList ignores deleted events, but this lookup does not, so with a
            // repeated id it can return a deleted copy that comes first.
            return EventsList.FirstOrDefault(evt => evt.EventID == evid);
        }

        /// <summary>
        /// checks if event is on the list
        /// </summary>
        /// <param name="evid"></param>
        /// <returns></returns>
        public bool IsEventOnTheList(int evid)
        {
            var ev = EventsList.FirstOrDefault(e => (!e.IsDeleted && e.EventID == evid));
            return !(ev == null);
        }
    }

    
}
