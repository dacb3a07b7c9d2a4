/*
 * A constraint linking an attendance period to an error code, a time value, an optional actual
 * item and a trim flag, with a hand-written C# dump.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaConstraint : IDumpableToCode
    {
        #region AttendancePeriod

        public TaAttendancePeriod AttendancePeriod { get; set; }

        #endregion

        #region ErrorCode

        public TaErrorCode ErrorCode { get; set; }

        #endregion

        #region TimeValue

        public TimeSpan TimeValue { get; set; }

        #endregion

        #region ActualValue

        public TaAttendancePeriodItem ActualValue { get; set; }

        #endregion

        #region Trim

        public bool Trim { get; set; }
        #endregion

        #region DumpToCode

        /// <summary>
        /// ActualValue may be null and is then written as null, but AttendancePeriod is
        /// dereferenced directly and must be set. ErrorCode is left out of the text, and TimeValue
        /// keeps only hours, minutes and seconds.
        /// </summary>
        public string DumpToCode()
        {
            string actValueS = ActualValue == null ? "null" : ActualValue.DumpToCode();
            var result = String.Format(@"new TaConstraint{{AttendancePeriod={0}, TimeValue ={1},ActualValue={2}, Trim={3} }}",
                                                                AttendancePeriod.DumpToCode(),
                                                                BoExtensions.ToCSharpCode(TimeValue),
                                                                actValueS,
                                                                Trim.ToString().ToLower());
            return result;
        }

        #endregion

    }

}
