/*
 * Turns an employee's calendar for a work period into per-workday lists of attendance items.
 * CalculateWorkResults records the period and its attendance types. It builds one TaWorkDay per
 * calendar day definition and a separate reference day from the first calendar entry. These are
 * handed to a single TaWorkHistory, created with the engine, whose CalculateAll does the
 * calculation. Repeated calls on one engine reuse and overwrite that same history object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NLog;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public class RmDrataraTaCalculationEngine : ICalculationEngine
    {
        /// <summary>
        /// Created once per engine and reused by every CalculateWorkResults call; WorkHistory()
        /// exposes it to callers.
        /// </summary>
        private readonly TaWorkHistory _taWorkHistory;
        /// <summary>
        /// Reference day built from the first calendar entry, or null when the calendar has no
        /// days; it is passed to the history before CalculateAll.
        /// </summary>
        private TaWorkDay _workdayJustBefore;
        private readonly Logger _logger;
        public TaWorkHistory WorkHistory()
        {
            return _taWorkHistory;
        }

        public List<TaAttendancePeriod> AttendanceTypesList { get; set; }

        public TaWorkPeriod WorkPeriod
        {
            get;
            set;
        }

        public RmDrataraTaCalculationEngine()
        {
            _taWorkHistory = new TaWorkHistory();
            _logger = LogManager.GetCurrentClassLogger();
        }


        public enum RoundType
        {
            BeginUp,
            BeginDown,
            BeginDownExcl,
            EndUp,
            EndDown,
            EndDownExcl,
            EqualToLast
        } ;

        public Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> CalculateWorkResults(TaWorkPeriod wrkPeriod)
        {
            AttendanceTypesList = wrkPeriod.AttendanceTypes;
            WorkPeriod = wrkPeriod;

            int maxCapacity = wrkPeriod.Employee.Calendar.CalendarDays.Count - 2;
            maxCapacity = maxCapacity > 0 ? maxCapacity : 0;

            // The stopwatch only feeds the debug log lines below and has no effect on the result.
            var stopWatch1 = new Stopwatch();
            stopWatch1.Start();
            var wKdaysAssignedLogsDictionary = CreateListOfWorkdays(wrkPeriod.Employee.Calendar.CalendarDays);

            _taWorkHistory.WorkDaysEventsAssigneDictionary = wKdaysAssignedLogsDictionary;
            // Element 0 is taken here, so the reference day comes from the same definition as the
            // first dictionary key, but it is a separate TaWorkDay object.
            TaCalendarWorkDayDef dayDefBeforeFirst = wrkPeriod.Employee.Calendar.CalendarDays.Any() ? wrkPeriod.Employee.Calendar.CalendarDays[0] : null;
            stopWatch1.Stop();
            _logger.Log(LogLevel.Debug, string.Format("CalcEngine -> WorkPeriod -> CalculateWorkResults -> CreateListOfWorkdays in {0:0.0000}", stopWatch1.Elapsed.TotalSeconds));

            if (dayDefBeforeFirst != null)
            {
                stopWatch1.Reset();
                stopWatch1.Start();


                var dayDef = DayDefinitionHelper.ValidateDayDefinition(dayDefBeforeFirst);

                _workdayJustBefore = new TaWorkDay
                                {
                                    WorkDayDef = dayDef,
                                    WorkDayDefOryginal = new TaCalendarWorkDayDef(dayDef),
                                    StartDateTime = DayDefinitionHelper.GetStartDateTime(dayDef)
                                };
                stopWatch1.Stop();
                _logger.Log(LogLevel.Debug, string.Format("CalcEngine -> WorkPeriod -> CalculateWorkResults -> ValidateDayDefinition in {0:0.0000}", stopWatch1.Elapsed.TotalSeconds));
            }
            else
            {
                _workdayJustBefore = null;
            }

            // These assignments come before CalculateAll so that the history holds this period's
            // inputs when it runs.
            _taWorkHistory.WorkDayJustBefore = _workdayJustBefore;
            _taWorkHistory.AttendanceTypesList = AttendanceTypesList;
            _taWorkHistory.WorkPeriod = wrkPeriod;
            _taWorkHistory.CalculateAll();
            // Returns whatever dictionary the history holds after CalculateAll, which is the one
            // built above unless CalculateAll replaces it.
            return _taWorkHistory.WorkDaysEventsAssigneDictionary;
        }

        /// <summary>
        /// Each definition is validated first, and the validated result supplies both definition
        /// properties and the start time. Every day starts with an empty item list. A null list
        /// throws ArgumentNullException, and an empty one yields an empty dictionary.
        /// </summary>
        private Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> CreateListOfWorkdays(IEnumerable<TaCalendarWorkDayDef> list)
        {
            if (list == null) throw new ArgumentNullException("list");
            return list.Select(DayDefinitionHelper.ValidateDayDefinition)
                      .Select(dayDefinitionValidated => new TaWorkDay
                      {
                          WorkDayDef = dayDefinitionValidated,
                          WorkDayDefOryginal = new TaCalendarWorkDayDef(dayDefinitionValidated),
                          StartDateTime = DayDefinitionHelper.GetStartDateTime(dayDefinitionValidated)
                      })
                      .ToDictionary(wkday => wkday, wkday => new List<TaAttendancePeriodItem>());
        }


    }
}
