/*
 * Records one calculation error: its code and type, when it occurred, its raw and calculated
 * durations, and the attendance period items it relates to.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaError : IDumpableToCode
    {
        public TaErrorCode ErrorCode { get; set; }

        public TaErrorType ErrorType { get; set; }

        public DateTime InDateTime { get; set; }

        public TimeSpan TaErrorTimePeriod { get; set; }

        public TimeSpan TaErrorCalcTimePeriod { get; set; }

        public TaAttendancePeriodItem RelatesToPeriod { get; set; }

        public TaAttendancePeriodItem NextOrPreviousPeriodItem { get; set; }

        public TaAttendancePeriod MissingOppositePartOfPair { get; set; }

        public bool ExcludedFromAutomaticEventComplementProcess { get; set; }

        #region IDumpableToCode Members
        /// <summary>
        /// Unlike the classes with hand-written templates, this method does not build the text
        /// itself.
        /// </summary>
        public string DumpToCode()
        {
            // The cast to IDumpableToCode selects the ToCSharpCode method defined for that
            // interface, which produces the text.
            var _result = ((IDumpableToCode)this).ToCSharpCode();
            return _result;
        }
        #endregion
    }
}
