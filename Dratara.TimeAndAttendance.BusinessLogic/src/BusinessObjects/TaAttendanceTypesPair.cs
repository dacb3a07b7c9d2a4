/*
 * Pairs a begin and an end attendance period under an identifier and writes both periods as C#
 * initializer text.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaAttendanceTypesPair : IDumpableToCode
    {
        #region Identifier

        public int Identifier { get; set; }

        #endregion

        #region BeginAttendancePeriod

        public TaAttendancePeriod BeginAttendancePeriod { get; set; }

        #endregion

        #region EndAttendancePeriod

        public TaAttendancePeriod EndAttendancePeriod { get; set; }

        #endregion

        #region DumpToCode
        /// <summary>
        /// Identifier is not written, and both periods must be set because DumpToCode is called on
        /// each without a null check.
        /// </summary>
        public string DumpToCode()
        {
            var result = String.Format("new TaAttendanceTypesPair{{BeginAttendancePeriod={0}, EndAttendancePeriod={1}}}",
                BeginAttendancePeriod.DumpToCode(),
                EndAttendancePeriod.DumpToCode());


            return result;
        }
        #endregion
    }
}
