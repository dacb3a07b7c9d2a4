/*
 * Splits a list of events into one WorkDayBorder per calendar day, recording the earliest and
 * latest entry and the earliest and latest exit of that day. Callers set EventList and ResultList
 * before calling SelectWorkdayBorders, which clears ResultList, fills it and returns that same
 * list instance. Days are matched by the date part of EventDate and events are compared by
 * timestamp, so the input does not need to be sorted.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RMCalculationEngine;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RMCalculationEngine.DayDefinitionValidation.Selectioner;

using System.Collections.Generic;
using System.Linq;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RMCalculationEngine.DayDefinitionValidation.Selectioner
{
    /// <summary dateConverted="2011-09-30">
    /// <para>Class for working with set of TaEvent</para>
    /// <para>DataContext and TaEvent are used from existence access layer</para>
    /// </summary>
    public class Selectioner:ISelectioner
    {
        public Selectioner()
        {
        }

        #region ISelectioner Members

        /// <summary>
        /// Read in its stored order; because events are compared by timestamp, the order only
        /// decides ties.
        /// </summary>
        public IList<TaEvent> EventList { get; set; }

        /// <summary dateConverted="2011-09-30">
        /// <para>List for result</para>
        /// </summary>
        public List<WorkDayBorder> ResultList { get; set; }

        /// <summary>
        /// A null ResultList or EventList returns null and leaves ResultList untouched. For entries
        /// at 08:00, 07:30 and 12:00 on one day, the first creates First=Last=08:00, the second
        /// moves First to 07:30 and keeps Last at 08:00, and the third sets Last to 12:00.
        /// </summary>
        public List<WorkDayBorder> SelectWorkdayBorders()
        {
            //Validation
            if (ResultList == null)
            {
                return null;
            }

            if (EventList == null)
            {
                return null;
            }

            //clear ResultList
            ResultList.Clear();

            WorkDayBorder obj;
            WorkDayBorder newworkDayBorder;

            foreach (var evt in EventList)
            {
                // A deleted event is skipped entirely, so a day with only deleted events gets no
                // border.
                if (evt.IsDeleted == false)
                {
                    // Linear search of the borders built so far, matching on the date part only.
                    obj = ResultList.FirstOrDefault(dt => dt.WorkdayDate.Date == evt.EventDate.Date);

                    if (obj == null)
                    {
                        newworkDayBorder = new WorkDayBorder()
                                          {
                                              WorkdayDate = evt.EventDate.Date,
                                              FirstEntry = null,
                                              FirstExit = null,
                                              LastExit = null,
                                              LastEntry = null
                                          };

                        // An event that is neither an entry nor an exit still creates a border for
                        // its day, with all four events null.
                        if (TaEventHelper.IsEntryEvent(evt.TaType))
                        {
                            newworkDayBorder.FirstEntry = evt;
                            newworkDayBorder.LastEntry = evt;
                        }
                        else if (TaEventHelper.IsExitEvent(evt.TaType))
                        {
                            newworkDayBorder.FirstExit = evt;
                            newworkDayBorder.LastExit = evt;
                        }

                        ResultList.Add(newworkDayBorder);
                    }
                    else
                    {
                        if (TaEventHelper.IsEntryEvent(evt.TaType))
                        {
                            if (obj.FirstEntry == null)
                            {
                                obj.LastEntry = evt;
                                obj.FirstEntry = evt;
                            }
                            else if (evt.EventDate >= obj.FirstEntry.EventDate)
                            {
                                // With equal timestamps the later-listed event replaces Last,
                                // while First keeps the earlier-listed one.
                                if (obj.LastEntry == null || evt.EventDate >= obj.LastEntry.EventDate)
                                {
                                    obj.LastEntry = evt;
                                }
                            }
                            else
                            {
                                // An event earlier than First becomes First; the latest Last is kept.
                                obj.LastEntry = obj.LastEntry ?? obj.FirstEntry;
                                obj.FirstEntry = evt;
                            }
                        }
                        else if (TaEventHelper.IsExitEvent(evt.TaType))
                        {
                            // Exits follow the same rules as entries, using FirstExit and
                            // LastExit.
                            if (obj.FirstExit == null)
                            {
                                obj.LastExit = evt;
                                obj.FirstExit = evt;
                            }
                            else if (evt.EventDate >= obj.FirstExit.EventDate)
                            {
                                if (obj.LastExit == null || evt.EventDate >= obj.LastExit.EventDate)
                                {
                                    obj.LastExit = evt;
                                }
                            }
                            else
                            {
                                obj.LastExit = obj.LastExit ?? obj.FirstExit;
                                obj.FirstExit = evt;
                            }
                        }
                    }
                }
            }

            return ResultList;
        }
        #endregion
    }
}
