/*
 * An absence on a date with an attendance type, name and comment, dumped as C# initializer text.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessObjects
{
    public class TAAbsence : IDumpableToCode
    {
        #region AbsenceDate

        public DateTime AbsenceDate { get; set; }

        #endregion

        #region AttendanceType

        public TaAttendancePeriod AttendanceType { get; set; }

        #endregion

        #region name

        public String name { get; set; }

        #endregion

        #region Comment

        public string Comment { get; set; }

        #endregion


        public string DumpToCode()
        {
            // {3} is the double-quote character placed around name and Comment, and {4} adds a
            // newline after the closing brace. AttendanceType must be non-null because its
            // DumpToCode is called directly.
            string result = String.Format("new  TAAbsence{{AbsenceDate={0}, AttendanceType={1}, name = {3}{2}{3}, Comment = {3}{5}{3}}}{4}",
                BoExtensions.ToCSharpCode(AbsenceDate),
                AttendanceType.DumpToCode(),
                name,
                '"',
                Environment.NewLine,
                Comment);

            return result;
        }
    }
}
