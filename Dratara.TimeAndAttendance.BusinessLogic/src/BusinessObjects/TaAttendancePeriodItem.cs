/*
 * Holds the data of one attendance period item: start and end dates, calculation bounds, nullable
 * durations such as overtime, night and holiday time, the linked attendance period, warnings,
 * constraints and event details. Most values are nullable, so an item can carry only the figures
 * that apply. Items can be shallow-copied and sorted by start date and event id. They are dumped
 * to C# text through the reflective BoExtensions.ToCSharpCode, which also writes WarningList and
 * ConstraintList through its list branch.
 */
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaAttendancePeriodItem : ICloneable, IComparable<TaAttendancePeriodItem>, IDumpableToCode
    {
        #region DataTableIdx

        public int DataTableIdx { get; set; }

        #endregion

        #region BeginDateTime and EndDateTime

        /// <summary>
        /// Nullable DateTime properties appear in the dump only when they have a value, because a
        /// boxed empty nullable is null.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        #endregion

        #region StartCalculationDateTime and EndCalculationDateTime

        public DateTime? StartCalculationDateTime { get; set; }
        public DateTime? EndCalculationDateTime { get; set; }

        #endregion

        #region AttendancePeriod

        public TaAttendancePeriod AttendancePeriod { get; set; }

        #endregion

        #region WarningList

        /// <summary>
        /// When set, the reflective dump writes this list as a List&lt;&gt; entry followed by its
        /// items, each written only if it falls into one of the dumper's branches.
        /// </summary>
        public List<TaError> WarningList { get; set; }

        #endregion

        #region ConstraintList

        /// <summary>
        /// TaConstraint implements IDumpableToCode, so each constraint is dumped as an Add(new …)
        /// call built from its own DumpToCode.
        /// </summary>
        public List<TaConstraint> ConstraintList { get; set; }

        #endregion

        #region AttendanceId

        public short? AttendanceId { get; set; }

        #endregion

        #region AttendanceColor
        public short? AttendanceColor { get; set; }
        #endregion

        #region DayDefId
        public short? DayDefId { get; set; }
        #endregion
        
        #region AttendanceName

        public string AttendanceName { get; set; }

        #endregion

        #region EventName

        public string EventName { get; set; }

        #endregion

        #region ControllerName
        public string ControllerName { get; set; }
        #endregion

        #region ControllerId
        public short ControllerId { get; set; }
        #endregion

        #region ToWorkTime

        public bool? ToWorkTime { get; set; }

        #endregion

        #region TimePeriod

        public TimeSpan? TimePeriod { get; set; }

        #endregion

        #region CalcTimePeriod

        public TimeSpan? CalcTimePeriod { get; set; }

        #endregion

        #region MaxCalcTimePeriod

        public TimeSpan? MaxCalcTimePeriod { get; set; }

        #endregion

        #region SumCalcTimePeriod

        public TimeSpan? SumCalcTimePeriod { get; set; }

        #endregion

        #region AttendanceTypeRunningSum

        public TimeSpan? AttendanceTypeRunningSum { get; set; }

        #endregion

        #region EarlierExits
        public TimeSpan? EarlierExits { get; set; }
        #endregion

        #region LateComings

        public TimeSpan? LateComings { get; set; }

        #endregion

        #region NightPeriods

        public TimeSpan? NightPeriods { get; set; }

        #endregion

        #region SunAndHolidaysPeriods

        public TimeSpan? SunAndHolidaysPeriods { get; set; }

        #endregion

        #region Overtime1-5

        public TimeSpan? Overtime1 { get; set; }
        public TimeSpan? Overtime2 { get; set; }
        public TimeSpan? Overtime3 { get; set; }
        public TimeSpan? Overtime4 { get; set; }
        public TimeSpan? Overtime5 { get; set; }

        #endregion

        #region IsRounded

        public bool? IsRounded { get; set; }

        #endregion

        #region Dependency Flags

        public int Flags { get; set; }

        #endregion

        #region IsIntervalBegin and IsIntervalEnd

        public bool? IsIntervalBegin { get; set; }
        public bool? IsIntervalEnd { get; set; }

        #endregion

        #region FromDate, ToDate

        public DateTime? IntervalBegin { get; set; }
        public DateTime? IntervalEnd { get; set; }

        #endregion

        #region IntervalType
        public TaIntervalType? IntervalType {get;set;}
        #endregion

        #region HasItEntryBefore
        public bool HasItEntryBefore { get; set; }
        
        #endregion

        #region RoundType
        public Int32? RoundType { get; set; }
        #endregion

        #region True if the period was edited by the user
        public bool Edited { get; set; }
        #endregion

        #region Event details

        public int  EventId { get; set; }

        public DateTime? EventDate { get; set; }

        #endregion
        #region SunAndHolidaysPeriodsTotal
        public TimeSpan? SunAndHolidaysPeriodsTotal { get; set; }
        #endregion

        
        //for out of range event with trim attendance type
        public bool IsOutOfDefRange { get; set; }
        #region Interface Implementations/Overrides
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares the same AttendancePeriod,
        /// WarningList and ConstraintList objects, and changing a list through one item changes it
        /// for the other.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// A null other sorts after this item. Otherwise dated items come before undated ones and
        /// earlier dates come first.
        /// </summary>
        public int CompareTo(TaAttendancePeriodItem other)
        {
            if (this == other)
                return 0;

            if ((this != null) && (other == null))
                return -1;

            if ((this == null) && (other != null))
                return 1;

            // Nullable equality also holds when both dates are null, so two undated items, like
            // two items both at 8:00 with EventId 7 and 9, are ordered by EventId with 7 first.
            if (this.StartDate == other.StartDate)
            { 
                return EventId.CompareTo(other.EventId);
            }

            // An item with a null StartDate sorts after items that have a date.
            if (!StartDate.HasValue)
                return 1;

            if (!other.StartDate.HasValue)
                return -1;

            if ((StartDate < other.StartDate))
                return -1;

            return 1;
        }
        #endregion

        /// <summary>
        /// Delegates to the reflective dumper, so each public property is written or skipped by
        /// that method's branch rules.
        /// </summary>
        public string DumpToCode()
        {
            string result = BoExtensions.ToCSharpCode(this);

            return result;
        }
    }

    /// <summary>
    /// Plain holder for a day definition's name, id and calendar work time. It does not implement
    /// IDumpableToCode, so the reflective dumper cannot be called on it directly.
    /// </summary>
    public class DayDefinition
    {
        #region DayDefinitionName

        public string DayDefinitionName { get; set; }

        #endregion

        #region DayDefinitionID

        public int DayDefinitionId { get; set; }

        #endregion

        #region CalendarWorkTime

        public TimeSpan CalendarWorkTime { get; set; }

        #endregion
    }
}
