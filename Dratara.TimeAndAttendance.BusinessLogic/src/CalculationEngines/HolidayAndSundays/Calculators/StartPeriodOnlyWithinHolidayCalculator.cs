/*
 * Counts holiday or Sunday time from StartPeriod to the end of the holiday day, one day after the
 * StartHolidayOrSunday boundary, capped at CalcTimePeriod. CalculateHolidayAndSundayWorkTimePeriod
 * reuses that span, subtracts any stretch before StartWork and clamps at zero.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators
{ 
    public class StartPeriodOnlyWithinHolidayCalculator : IHolidayAndSundayAttendancePeriodCalculator
    {
        public DateTime? StartPeriod { get; set; }

        public DateTime? EndPeriod { get; set; }

        public DateTime? StartWork { get; set; }

        public DateTime? EndWork { get; set; }

        public DateTime StartHolidayOrSunday { get; set; }

        public TimeSpan? CalcTimePeriod { get; set; }


        public TimeSpan? CalculateHolidayAndSundayPeriod()
        {
            // Shifts the boundary back a day at a time until it is at or before StartPeriod, and
            // leaves it shifted in the property. A boundary of 21 Jul 05:00 with a start of 21 Jul
            // 04:00 becomes 20 Jul 05:00, which gives a 1:00 span.
            while (StartHolidayOrSunday > StartPeriod)
                ShiftBackUntilBeforeStartDate();

            var endTime = StartHolidayOrSunday.AddDays(1);

            TimeSpan? holidayAndSundayPeriod = (endTime - StartPeriod);
            
            if(CalcTimePeriod!=null)
                if (holidayAndSundayPeriod > CalcTimePeriod)
                    holidayAndSundayPeriod = CalcTimePeriod.Value;


            return holidayAndSundayPeriod;
        }

        public TimeSpan? CalculateHolidayAndSundayWorkTimePeriod()
        {
            // The trimmed value is written back to StartWork, so later reads see it.
            StartWork = SecondsTrimmer.TrimSeconds(StartWork);
            if (StartPeriod >= StartWork && EndPeriod <= EndWork)
                return CalculateHolidayAndSundayPeriod();
            // EndWork is not used past the check above.
            TimeSpan? end_start = StartWork > StartPeriod?(StartWork - StartPeriod):TimeSpan.Zero; 

            var totalpartlytime = CalculateHolidayAndSundayPeriod() - (end_start);
            if (totalpartlytime < TimeSpan.Zero)
                totalpartlytime = TimeSpan.Zero;

            return totalpartlytime;


        }

        private void ShiftBackUntilBeforeStartDate()
        {
            StartHolidayOrSunday = StartHolidayOrSunday.AddDays(-1);
        }

    }
}
