/*
 * Groups the data for one employee over the range FromDateTime to ToDateTime: attendance types,
 * holidays, absences, events, per-attendance sums, attendance type pairs and one global sum
 * record. Every member is an auto-property with no checks, so lists are null until assigned and
 * nothing ensures that FromDateTime is not after ToDateTime.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaWorkPeriod : IDumpableToCode
    {
        /// <summary dateConverted="2010-08-12">
        /// Employee
        /// </summary>
        public TaEmployee Employee
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-08-12">
        /// Beginning date
        /// </summary>
        public DateTime FromDateTime
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-08-12">
        /// ending date
        /// </summary>
        public DateTime ToDateTime
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-08-12">
        /// colelcion of aggregated attendance types
        /// </summary>
        public List<TaAttendancePeriod> AttendanceTypes
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-08-17">
        /// collection of holidays
        /// </summary>
        public List<TaHoliday> Holidays
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-08-17">
        /// collection of absences
        /// </summary>
        public List<TAAbsence> Absences
        {
            get;
            set;
        }






        //events

        public List<TaEvent> EventsList
        {
            get;
            set;
        }


        public List<TaSumResultRecord> AttendancesSums{
            get;set;
        }

        public List<TaAttendanceTypesPair> AttendanceTypesPairs
        {
            get;set;
        }

        /// <summary>
        /// GlobalSumRecord is a separate record from the AttendancesSums list, and nothing here
        /// derives one from the other.
        /// </summary>
        public TaSumResultRecord GlobalSumRecord
        {
            get;
            set;
        }

        public bool ShowEnevtsUnderRangeDefinition
        {
            get;set;
        }

        #region IDumpableToCode Members

        /// <summary>
        /// Satisfies IDumpableToCode by returning the string from the ToCSharpCode call on this
        /// instance unchanged.
        /// </summary>
        public string DumpToCode()
        {
            String ret = this.ToCSharpCode();
            return ret;
        }

        #endregion
    }
}
