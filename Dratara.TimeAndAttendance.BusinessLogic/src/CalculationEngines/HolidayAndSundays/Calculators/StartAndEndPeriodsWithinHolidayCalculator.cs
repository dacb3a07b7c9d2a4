/*
 * Computes how much of an attendance period lies within both the holiday or Sunday and the working
 * window. CalculateHolidayAndSundayWorkTimePeriod takes the raw span from
 * CalculateHolidayAndSundayPeriod, subtracts the parts before StartWork and after EndWork, then
 * clamps the result to zero and caps it at CalcTimePeriod. StartHolidayOrSunday is not read here.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;



namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators
{ 
    public class StartAndEndPeriodsWithinHolidayCalculator : IHolidayAndSundayAttendancePeriodCalculator
    {
        public DateTime? StartPeriod { get; set; }

        public DateTime? EndPeriod { get; set; }

        public DateTime? StartWork { get; set; }

        public DateTime? EndWork { get; set; }

        public DateTime StartHolidayOrSunday { get; set; }

        public TimeSpan? CalcTimePeriod { get; set; }


        public TaWorkingTimeType WorkingTimeType { get; set; } 


        public TimeSpan? CalculateHolidayAndSundayPeriod()
        {
            TimeSpan? calculatedTimePeriod = (EndPeriod - StartPeriod);

            return calculatedTimePeriod;

        }

        public TimeSpan? CalculateHolidayAndSundayWorkTimePeriod()
        {
            TimeSpan? after_start_period = null;
            TimeSpan? before_end_period = null; 


            var totalholidaypartlytime = TimeSpan.Zero;


            // A null StartWork or EndWork makes this false. A period fully inside the work window
            // returns its span without the CalcTimePeriod cap.
            if (StartPeriod >= StartWork && EndPeriod <= EndWork)
                return CalculateHolidayAndSundayPeriod();


            if (StartWork > StartPeriod)
                 after_start_period = StartWork - StartPeriod; 
            else
                after_start_period = TimeSpan.Zero;


            // For Flexible working time the tail after EndWork is kept, not subtracted.
            if (EndWork < EndPeriod && WorkingTimeType!=TaWorkingTimeType.Flexible )
                 before_end_period = EndPeriod-EndWork;
            else
                before_end_period = TimeSpan.Zero;


           after_start_period  = SecondsTrimmer.TrimSeconds(after_start_period);
           before_end_period = SecondsTrimmer.TrimSeconds(before_end_period);     
            // Ignoring trimming, period 8:00–9:15 with work 8:30–9:00 gives 1:15 − (0:30 + 0:15) =
            // 0:30.
            var untrimmedholidaypartlytime = CalculateHolidayAndSundayPeriod() - (after_start_period+before_end_period);

            totalholidaypartlytime = SecondsTrimmer.TrimSeconds(untrimmedholidaypartlytime);


            
            // A work window lying outside the period makes the difference negative.
            if (totalholidaypartlytime <= TimeSpan.Zero)
                totalholidaypartlytime = TimeSpan.Zero;



            // Throws InvalidOperationException if CalcTimePeriod is null.
            return totalholidaypartlytime < CalcTimePeriod.Value? totalholidaypartlytime:CalcTimePeriod.Value; 


        }

        


    }
}
