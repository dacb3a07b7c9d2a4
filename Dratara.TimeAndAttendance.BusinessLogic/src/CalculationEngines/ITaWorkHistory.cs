namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    using System;
    using System.Collections.Generic;
    using BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessObjects;
    ///<summary>
    /// Interfejs historii czasu pracy danego pracownika w danym okresie czasu
    /// Czyli implementacja ciągu TaAttendancePeriod w PORTFOLIO.PDF
    ///</summary>
    public interface ITaWorkHistory
    {
        /// <summary>
        /// Gets or sets Employee and datae period.
        /// </summary>
        TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The key is a TaWorkDay, so lookups use its Equals and GetHashCode. A Clone of a day is a
        /// different object and finds nothing unless equality is overridden. Changing fields that
        /// feed the hash after insertion also breaks lookups.
        /// </summary>
        Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> WorkDaysEventsAssigneDictionary { get; set; }
        /// <summary>
        /// Minimalna wartosc daty poczatku w work dayach - do obliczen
        /// </summary>
        DateTime MinBeginWorkDayDefDate { get; set; }

        /// <summary>
        /// Maksymalna wartosc daty konca w work dayach
        /// </summary>
        DateTime MaxEndWorkDayDefDate { get; set; }
        List<TaAttendancePeriod> AttendanceTypesList { get; set; }
        /// <summary>
        /// Method performs entire calculation algorithm for current work period.
        /// </summary>
        void CalculateAll();

        TimeSpan GetCalcTimePeriod();
        TimeSpan GetCalcTimePeriodForDate(DateTime aDate);

        TimeSpan GetTimePeriodForDate(DateTime aDate);
        TimeSpan GetTimePeriod();
        TimeSpan GetCalendarTime();
        TimeSpan GetOvertimesSum();
        TimeSpan GetOvertimesSumForDate(DateTime aDate);

        /// <summary>
        /// Each attendance sum has a string-symbol overload and a TaAttendancePeriod overload. The
        /// Calc and non-Calc variants are distinct results.
        /// </summary>
        TimeSpan GetAttendanceSumCalcTimePeriod(string attsym);
        TimeSpan GetAttendanceSumCalcTimePeriodForDate(string attsym, DateTime aDate);


        TimeSpan GetAttendanceSumCalcTimePeriod( TaAttendancePeriod attype );
        TimeSpan GetAttendanceSumTimePeriod( TaAttendancePeriod attype );
        TimeSpan GetAttendanceSumTimePeriod( string attsym );
        TimeSpan GetAttendanceSumTimePeriodForDate( string attsym, DateTime aDate );

        /// <summary>
        /// Absences are counted in whole days as an int here, while GetHowManyAbsenceHours returns
        /// a TimeSpan.
        /// </summary>
        int GetHowManyAbsenceDays( string absssym );
        TimeSpan GetHowManyAbsenceHours( string absssym );
        int GetHowManyAbsencesOnDate( DateTime date );
        TimeSpan GetHowManyAbsenceHoursOnDate( DateTime date );
        string GetAbsenceNameForDate( DateTime date );

        /// <summary>
        /// This overload is filtered by absence code. The code comes first and the date second.
        /// </summary>
        int GetHowManyAbsencesOnDate( string absCode, DateTime aDate );

        TimeSpan GetEarlierExits();

        bool DoesItHaveAnyDelays();
        int GetHowManyMissingExits();
        int GetHowManyMissingEntries();
        bool HasHistoryForADay( DateTime ctlDate );
        bool HasRegistrationForADay( DateTime ctlDate );
        TimeSpan GetDelays();
        TimeSpan GetNightTime();
        TimeSpan GetNightTimeForDate( DateTime aDate );
        TimeSpan GetSunAndHolidays();
        TimeSpan GetSundayAndHolidaysForDate( DateTime aDate );
        TimeSpan GetSunAndHolidaysTotal();
        TimeSpan GetSundaysAndHolidaysTotalForDate( DateTime aDate );
        int GetHowManyMaxAttendanceConstraintsWarningForAttendanceType( string code );
        string GetMaxConstraintAttName( int id, string code );
        IList<DateTime> GetWarningDates();
        IList<DateTime> GetErrorDates();
    }
}
