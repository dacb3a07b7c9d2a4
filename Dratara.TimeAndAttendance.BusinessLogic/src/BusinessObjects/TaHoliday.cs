/*
 * Holds a named holiday date and writes it as C# initializer text. The date goes through
 * BoExtensions.ToCSharpCode, so seconds are kept and milliseconds dropped, and MinValue or
 * MaxValue appear by name.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaHoliday : IDumpableToCode
    {
        #region HolidayName

        public string HolidayName { get; set; }

        #endregion

        #region HolidayDate

        public DateTime HolidayDate { get; set; }

        #endregion

        #region DumpToCode

        /// <summary>
        /// A null HolidayName becomes an empty string literal, because String.Format writes null as
        /// empty text.
        /// </summary>
        public string DumpToCode()
        {
            // The name is quoted as is; a quote inside it would break the generated code.
            string result = String.Format(@"new TaHoliday {{HolidayName={0}{1}{0}, HolidayDate={2}}}",
                                                                '"',
                                                                this.HolidayName,
                                                                BoExtensions.ToCSharpCode(this.HolidayDate));
            return result;
        }

        #endregion
    }
}
