/*
 * Declares the operations on one work day's attendance history: finding first entries, last exits
 * and the last work period, inserting roundings, overtimes, periods and warnings, removing items
 * outside the day's bounds, and computing night, Sunday and holiday, and work time results. Of the
 * 53 members, 34 return void, so most steps act on the history the implementing object holds
 * rather than handing back a value. Besides the Find, Get, bool and DateTime members, results come
 * back only through the ref parameters of four members.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    using System;
    using BusinessObjects;
    ///<summary>
    /// Interfejs realizyjący historię pracy w dniu - WorkDay (dniu kalendarzowym, 
    /// dniu z normatywnymi godzinami pracy)
    ///</summary>
    public interface ISingleDayWorkHistory
    {
        TaAttendancePeriodItem FindLastExit();
        TaAttendancePeriodItem FindLastFinalExit();
        TaAttendancePeriodItem FindFirstEntry();
        TaAttendancePeriodItem FindFirstEntryAfterRounding();
        TaAttendancePeriodItem FindLastExitAfterRounding();
        TaAttendancePeriodItem FindLastWorkPeriod();
        TaAttendancePeriodItem FindWsz();
        DateTime GetFirstEntryDate();
        bool ThereIsNotAnyEntry();
        bool ThereIsNotAnyExit();
        bool ThereIsNotFinalExit();
        /// <summary>
        /// rDn is passed by ref, so the call can change the caller's TimeSpan.
        /// </summary>
        void CalculateRoundings( ref TimeSpan rDn);
        void UpdateExitWithClose( TimeSpan roundDown, TimeSpan roundUp);
        void CalculateOvertimes();
        void FillRunningSumResultsForPeriods();
        void UpdateBreaksAttendanceTypes();
        void InsertEndRounding( int precision, int margin );
        /// <summary>
        /// Unlike InsertEndRounding, which takes only precision and margin, this also takes the
        /// item to round and an earliest start time.
        /// </summary>
        void InsertBeginRounding( TaAttendancePeriodItem roundedItem, DateTime earliestStart, int precision, int margin );
        void InsertPeriodsAndAddRoundings();

        void InsertOvertimeEndInterval( DateTime date, TaAttendanceInterval interval );

        void InsertFloatOvertimes( TaWorkPeriod workPeriod );
        /// <summary>
        /// Returns the planned end and can also write back through plannedWithOvertimes, which is
        /// passed by ref, while breaksSpan is taken by value.
        /// </summary>
        DateTime CalculatePlannedDayEnd( ref DateTime plannedWithOvertimes, TimeSpan breaksSpan );
        DateTime CalculatePlannedDayBegin();
        void AddMissingKeyEvents();
        void RemoveAllMissingEvents();
        void InsertFixedOvertimesBeforeWork( TaWorkPeriod workPeriod );
        void InsertFixedOvertimesAfterWork( TaWorkPeriod workPeriod );
        void InsertFixedOvertimesDuringWork( TaWorkPeriod workPeriod );
        bool IsWithinPaidBreak( TaAttendancePeriodItem attendancePeriodItem );
        /// <summary>
        /// Beside the bool result, ovtime is passed by ref, so the call can hand an overtime
        /// interval back to the caller through it.
        /// </summary>
        bool IsWithinOvertime( TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval ovtime );
        void InsertPeriods( DateTime date, System.Collections.Generic.List<TaAttendanceInterval> listIntervals );
        void InsertDayDefIntervals( DateTime date, System.Collections.Generic.List<TaAttendanceInterval> intervals );
        void InsertDelayWarning();
        void InsertEarlierExitWarning();
        void FillMinAttendancesValuesForAttendancePeriods();
        void InsertMinAttendanceWarnings();
        void FillMaxAttendancesValuesForAttendancePeriods();
        void InsertMaxAttendanceWarnings();
        /// <summary>
        /// sunHolidayPeriod and sunHolidayPeriodTotal are nullable and passed by ref, so the call
        /// can set or clear both alongside its bool result.
        /// </summary>
        bool HasHolidayOrSundayPeriods( TaAttendancePeriodItem att, DateTime startwork, DateTime endwork, ref Nullable<TimeSpan> sunHolidayPeriod, ref Nullable<TimeSpan> sunHolidayPeriodTotal, TaWorkPeriod wrkPeriod );
        void CalculateSunAndHolidays(TaWorkPeriod wrkPeriod);
        void CalculateNightPeriods( bool zerooption );
        /// <summary>
        /// This overload adds a dorounding flag; the one below takes only the work period.
        /// </summary>
        void CalculateWorkTimeResults( TaWorkPeriod workPeriod, bool dorounding );
        void CalculateWorkTimeResults( TaWorkPeriod workPeriod );

        System.Collections.Generic.List<TaAttendancePeriodItem> GetPaidBreaks();
        void ReplaceAttendancePeriodTypesForBreaks();
        void ReplaceAttendancePeriodTypesForOvertimes();
        void RemoveItemsAfterFinalExit();
        void RemoveItemsBeforeFirstEntry();
        void RemoveItemsAfterWsz();
        void ClearAllCalculatedPeriodsBeforeAndAfterRoundings();
        void UpdateDayDefinitionsLimitsForOvertimes();

        void InsertToAndFromAreaMissingEntriesAndExits();

        void AssignHasItEntryFlagToEvents();

    }
}
