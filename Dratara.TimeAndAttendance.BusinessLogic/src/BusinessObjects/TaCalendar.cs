/*
 * Holds a named yearly work calendar and its list of day definitions. DumpToCode writes it as a C#
 * initializer.
 */
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaCalendar : IDumpableToCode
    {
        public int CalendarId { get; set; }

        public string CalendarName { get; set; }

        public int CalendarYear { get; set; }

        public List<string> Comments { get; set; }

        /// <summary>
        /// Клас съдържащ засега работен календар за съответната организационна единица.
        /// </summary>
        public List<TaCalendarWorkDayDef> CalendarDays { get; set; }
        #region IDumpableToCode Members

        public string DumpToCode()
        {
            // Only the id, the quoted name and the year are written. CalendarDays is always
            // emitted as a new empty list, so the days are never reproduced in the text.
            var _result = String.Format("new TaCalendar {{CalendarId={1}, CalendarName ={0}{2}{0}, CalendarYear={3}, CalendarDays = new List<TaCalendarWorkDayDef>() }}",
                        '"',                    //0
                        this.CalendarId,         //1
                        this.CalendarName,       //2
                        this.CalendarYear,        //3
                        Environment.NewLine      //4
                        );
            return _result;
        }
        #endregion
    }
}
