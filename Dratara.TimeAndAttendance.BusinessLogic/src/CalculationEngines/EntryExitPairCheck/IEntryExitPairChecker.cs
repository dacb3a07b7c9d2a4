using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.EntryExitPairCheck
{
    /// <summary>
    /// For entries and exits  we have Entry/Exit pairs ENTRY_EXIT_SYM.
    /// Pairs describes 'what time is'.
    /// 
    /// For example: PraceWejW, PraceWyjW, World ENTRY/EXIT pair
    /// hence the name of checker: EntryExitPairChecker.
    /// </summary>
    public interface IEntryExitPairChecker
    {
        /// <summary>
        /// List of TaAttendanceTypesPair's 
        /// </summary>
        List<TaAttendanceTypesPair> AttendanceTypesPairs { get; set; }
        /// <summary>
        /// Checks if item is a Begin of any pair 
        /// (for example - entry item & PraceWejW is a begin of World pair).
        /// </summary>
        bool IsBeginOfPair(TaAttendancePeriodItem beg);
        /// <summary>
        /// Checks if item is an End of any pair.
        /// </summary>
        bool IsEndOfPair(TaAttendancePeriodItem end);
        /// <summary>
        /// Checks if there are any Begin's or End's before/after current item of attendance history.
        /// </summary>
        bool IsIncludedInAnyPair(TaAttendancePeriodItem it);
        /// <summary>
        /// Checks if there is a Begin-End pair given anattendance history items.
        /// Example: should return true if IsThisProperPair(entryitem, exititem) and
        /// false for IsThisProperPair(exititem,entryitem), IsThisProperPair(entryitem,entryitem),
        /// IsThisProperPair(exititem,exititem).
        /// </summary>
        bool IsThisProperPair(TaAttendancePeriodItem beg, TaAttendancePeriodItem end);
        /// <summary>
        /// Gets ending of a pair of any type (eg. entyr-exit pair).
        /// </summary>
        TaAttendancePeriod GetEndOfPair(TaAttendancePeriodItem beg);
        /// <summary>
        /// Gets beginning of a pair of any type (eg. entry-exit pair).
        /// </summary>
        TaAttendancePeriod GetBeginOfPair(TaAttendancePeriodItem end);
    }
}
