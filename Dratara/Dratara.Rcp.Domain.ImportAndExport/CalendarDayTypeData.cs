/*
 * Holds one day definition as an import source gives it, together with its breaks, overtime
 * windows, shifts and time-at-work limits; ICalendarDayTypeImporter returns a list of these. Each
 * child item also carries the definition's name in its own DayDefinitionName, so it still names
 * its definition when it is read apart from these lists. The many DateTime members are times of
 * the definition, while the int members hold the source's numbers as read.
 */
using System;
using System.Collections.Generic;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// A day definition; DateTime.MinValue marks a time that is not set.
    /// </summary>
    public class CalendarDayTypeData
    {
        public string Name { get; set; }

        public string Custom1 { get; set; }

        public string Custom2 { get; set; }

        /// <summary>
        /// DayType, WorkingTimeType and OvertimeCalcType keep the source's numeric codes as plain
        /// ints, not as CalendarDayType or any other enum.
        /// </summary>
        public int DayType { get; set; }

        public int WorkingTimeType { get; set; }

        public string Code { get; set; }

        public int Color { get; set; }

        public DateTime BeginWorkTime { get; set; }

        public DateTime FinalBeginWorkTime { get; set; }

        public DateTime EarlierEntryTime { get; set; }

        public DateTime EndWorkTime { get; set; }

        public DateTime EarlyEndWorkTime { get; set; }

        public DateTime LaterExitTime { get; set; }

        public DateTime NightTimeBegin { get; set; }

        public DateTime NightTimeEnd { get; set; }

        public bool MarkAsNightHours { get; set; }

        public DateTime DayDefBegin { get; set; }

        public DateTime DayDefEnd { get; set; }

        public int OvertimeCalcType { get; set; }

        public bool Predefined { get; set; }

        public DateTime UnlimitedWorkTimeDayNorm { get; set; }

        public bool BeginWorkPrecisionEnabled { get; set; }

        public int BeginWorkPrecision { get; set; }

        public bool EndWorkPrecisionEnabled { get; set; }

        public int EndWorkPrecision { get; set; }

        public int BeginWorkMargin { get; set; }

        public int EndWorkMargin { get; set; }

        public DateTime BegiEndUnlimitedDay { get; set; }

        public DateTime LatestEventStillInDef { get; set; }

        public DateTime EarliestEventStillInDef { get; set; }

        public int DayDefEndOffset { get; set; }

        public DateTime SunandHolidayBeginTime { get; set; }

        public bool MarkAsLateArrival { get; set; }

        public bool MarkAsEarlyDeparture { get; set; }

        public bool IncludeLateStay { get; set; }

        public bool IncludeEarlyStay { get; set; }

        /// <summary>
        /// The class has no constructor, so Breaks, Overtimes, Shifts and HoursAtWorkConstraints
        /// start as null, unlike Calendar.Days, and stay null unless whoever reads the source sets
        /// them.
        /// </summary>
        public List<CalendarDayTypeBreakData> Breaks { get; set; }

        public List<CalendarDayTypeOvertimeData> Overtimes { get; set; }

        public List<CalendarDayTypeShiftData> Shifts { get; set; }

        public List<CalendarDayTypeHoursAtWorkData> HoursAtWorkConstraints { get; set; }
    }
}
