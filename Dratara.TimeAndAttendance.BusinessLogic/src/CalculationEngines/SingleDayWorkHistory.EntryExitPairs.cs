/*
 * Scans a day's attendance items to flag area entries and exits that lack their counterpart, marks
 * each item with whether an entry came before it, and works out the day's end-of-work time.
 * InsertToAndFromAreaMissingEntriesAndExits judges each item only against its direct list
 * neighbour, so the order of TaPeriodItems at call time decides which items count as pairs. Each
 * missing-counterpart warning goes both on the item's own WarningList and on the descriptor's
 * ListEntryExitWarnings, as the same object. AssignHasItEntryFlagToEvents sorts TaPeriodItems in
 * place before carrying an entry/exit state through it.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using NLog;

    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.EntryExitPairCheck;
    using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;

    /// <summary>
    /// Describes the work day, its attendances and it workdayDefDescription - to be analyzed.
    /// </summary>
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        #region Public methods

        /// <summary>
        /// Method finds and inserts entry/exit to and arrangemente for exit from area 
        /// </summary>
        public void InsertToAndFromAreaMissingEntriesAndExits()
        {
            // Pair rules come from AttendanceTypesPairs, so an item whose type appears in no pair
            // is neither begin nor end and gets no warning.
            IEntryExitPairChecker checker = new EntryExitPairChecker { AttendanceTypesPairs = this.AttendanceTypesPairs };
            
            if (this.WorkDayDefinitionDescriptor.ListEntryExitWarnings == null)
            {
                this.WorkDayDefinitionDescriptor.ListEntryExitWarnings = new List<TaError>();
            }

            // find exits without entrys (missing entry)
            foreach (var att in this.TaPeriodItems)
            {
                if (checker.IsBeginOfPair(att))
                {
                    // The neighbour is found by list position rather than time.
                    int index = this.TaPeriodItems.IndexOf(att);

                    // The count test short-circuits before indexing; with Count 3 and index 2 the
                    // begin is last, so it is reported as missing its exit.
                    if (this.TaPeriodItems.Count <= index + 1 || !checker.IsThisProperPair(att, this.TaPeriodItems[index + 1]))
                    {
                        var tmpErr = new TaError
                        {
                            ErrorCode = TaErrorCode.TaMissingExitFromArea,
                            ErrorType = TaErrorType.TaWarning,
                            InDateTime = att.StartDate.Value.AddSeconds(1),
                            TaErrorCalcTimePeriod = TimeSpan.Zero,
                            TaErrorTimePeriod = TimeSpan.Zero,
                            RelatesToPeriod = att,
                            NextOrPreviousPeriodItem = this.TaPeriodItems.Count <= index + 1 ? null : this.TaPeriodItems[index + 1],
                            MissingOppositePartOfPair = checker.GetEndOfPair(att)
                        };

                        if (att.WarningList == null)
                        {
                            att.WarningList = new List<TaError>();
                        }

                        att.WarningList.Add(tmpErr);
                        // The warning is kept out of automatic completion when the next item is
                        // itself an end, just not the matching one. Example: begin of pair A
                        // followed by end of pair B.
                        tmpErr.ExcludedFromAutomaticEventComplementProcess = this.TaPeriodItems.Count > index + 1 && checker.IsEndOfPair(this.TaPeriodItems[index + 1]);
                        this.WorkDayDefinitionDescriptor.ListEntryExitWarnings.Add(tmpErr);
                    }
                }
                else if (checker.IsEndOfPair(att))
                {
                    int index = this.TaPeriodItems.IndexOf(att);

                    // Index 0 means the end is first in the list, so it has no earlier item to
                    // pair with.
                    if (index <= 0 || !checker.IsThisProperPair(this.TaPeriodItems[index - 1], att))
                    {
                        var tmpErr = new TaError
                        {
                            ErrorCode = TaErrorCode.TaMissingEntryToArea,
                            ErrorType = TaErrorType.TaWarning,
                            InDateTime = att.StartDate.Value.AddSeconds(-1),
                            TaErrorCalcTimePeriod = TimeSpan.Zero,
                            TaErrorTimePeriod = TimeSpan.Zero,
                            RelatesToPeriod = att,
                            NextOrPreviousPeriodItem = index <= 0 ? null : this.TaPeriodItems[index - 1],
                            MissingOppositePartOfPair = checker.GetBeginOfPair(att)
                        };

                        if (att.WarningList == null)
                        {
                            att.WarningList = new List<TaError>();
                        }

                        att.WarningList.Add(tmpErr);
                        // Mirror of the begin case: a preceding begin of a different pair blocks
                        // automatic completion.
                        tmpErr.ExcludedFromAutomaticEventComplementProcess = index > 0 && checker.IsBeginOfPair(this.TaPeriodItems[index - 1]);
                        this.WorkDayDefinitionDescriptor.ListEntryExitWarnings.Add(tmpErr);
                    }
                }
            }
        }

        /// <summary>
        /// Iterates attendances, marks each attendance with item "HasItEntryBefore" as true or false.
        /// </summary>
        public void AssignHasItEntryFlagToEvents()
        {
            bool hadAnEntry = false;
            IRawEventAnalyzer rawEventAnalyzer = new RawEventsAnalyzer.RawEventAnalyzer();
            rawEventAnalyzer.EventsList = this.WorkDayDefinitionDescriptor.EventsAssigned;

            // Sorting uses the items' own comparison and reorders the shared list, which later
            // position-based pairing also reads.
            this.TaPeriodItems.Sort();

            if (this.TaPeriodItems.Any())
            {
                foreach (TaAttendancePeriodItem att in this.TaPeriodItems)
                {
                    // The flag is set before the current event updates the state, so it reflects
                    // earlier items only. Example: entry, other, exit, other gives false, true,
                    // true, false.
                    att.HasItEntryBefore = hadAnEntry;
                    // Events that are neither entry nor exit leave the state unchanged.
                    if (rawEventAnalyzer.IsItEntry(att.EventId))
                    {
                        hadAnEntry = true;
                    }
                    else if (rawEventAnalyzer.IsItExit(att.EventId))
                    {
                        hadAnEntry = false;
                    }
                }
            }
        }

        #endregion

        #region Private methods


        private DateTime GetEndWork()
        {

            // supose also that end rounding is on
            TaAttendancePeriodItem exitAfterRounding = this.FindLastExitAfterRounding();

            // EndWork is the fallback when the working-time type is the default value.
            DateTime endToUse = this.WorkDayDefinitionDescriptor.WorkDayDef.EndWork; 

            // For other types, the last exit after rounding is used only when end rounding is
            // enabled and that exit has a start date. Otherwise DayDefEnd is used.
            if (this.WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType != default(TaWorkingTimeType))
            {

                // normal, rounding on and later that day exists, use it
                if (this.WorkDayDefinitionDescriptor.WorkDayDef.EndWorkPrecisionEnabled && exitAfterRounding != null && exitAfterRounding.StartDate != null)
                {
                    endToUse = exitAfterRounding.StartDate.Value;
                }
                else
                {
                    endToUse = this.WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd;
                }

            }

            // A LaterExitTime later than DateTime.MinValue overrides both choices above.
            if (this.WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime > DateTime.MinValue)
            {
                endToUse = this.WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime;
            }

            // Only the hour and minute of the chosen time are kept, put on WorkDayDate with
            // seconds zeroed. Example: a chosen 17:42:30 on any date becomes 17:42:00 on the work
            // day.
            return new DateTime(
                this.WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Year, 
                this.WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Month, 
                this.WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Day, 
                endToUse.Hour, 
                endToUse.Minute, 
                0);
        }

        #endregion
    }
}
