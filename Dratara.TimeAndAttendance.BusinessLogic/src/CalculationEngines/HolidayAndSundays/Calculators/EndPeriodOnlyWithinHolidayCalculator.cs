using System;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators
{
  /// <summary>
  /// Class EndPeriodOnlyWithinHolidayCalculator implements Strategy pattern - object that helps to calculate the work time attendance period if it contains a holiday or a sunday.
  /// It contains properties that are needed for calculation. This object works only if the beginning of  attendance period is equal or greater than the beginning of the work time
  /// and the end of attendance period is equal or less than the end of the worktime
  /// </summary>
  public class EndPeriodOnlyWithinHolidayCalculator : IHolidayAndSundayAttendancePeriodCalculator
  {
    /// <summary>
    /// Property that has the meaning of begin of attendance period
    /// </summary>
    public DateTime? StartPeriod { get; set; }

    /// <summary>
    /// Property that has the meaning of end of attendance period
    /// </summary>
    public DateTime? EndPeriod { get; set; }

    /// <summary>
    /// Property that has the meaning of the start work time period
    /// </summary>
    public DateTime? StartWork { get; set; }

    /// <summary>
    /// Property that has the meaning of the end work time period
    /// </summary>
    public DateTime? EndWork { get; set; }

    /// <summary>
    /// Property that has the meaning of the beginning of the holiday or the sunday.It is needed for some calculations.
    /// </summary>
    public DateTime StartHolidayOrSunday { get; set; }

    /// <summary>
    /// Property that has the meaning of the calculation period if the beginning of attendance period is equal the beginning of the work time period otherwise it is null
    /// </summary>
    public TimeSpan? CalcTimePeriod { get; set; }

    /// <summary>
    /// The method implements an interface method . If the attendance time period is inside the a holiday or a sunday then
    /// it returns an appropriate time span for calculation otherwise returns null
    /// </summary>
    /// <returns>The method returns the calculated time span if there is attendance period within a holiday or a sunday otherwise it returns null.</returns>
    public TimeSpan? CalculateHolidayAndSundayPeriod()
    {
      TimeSpan? timeSpan;
      // Attendance counted as holiday runs from the start of the holiday or Sunday to the end of
      // the period. StartPeriod is not used here. A null EndPeriod gives null.
      timeSpan = EndPeriod - StartHolidayOrSunday;
      
       if (CalcTimePeriod != null)
      {
        // When set, CalcTimePeriod caps the result. For example, 5:15 - 5:00 = 0:15, which stays
        // under a 2:15 cap.
        if (timeSpan > CalcTimePeriod)
        {
          timeSpan = CalcTimePeriod.Value;
        }
      }
      return timeSpan;
    }

    /// <summary>
    /// The method implements interface method. The method is responsible for the situation where the attendance period contains holiday or a sunday and the attendance period also overlaps
    /// with the normal work time period. It calculates how many time minutes and/or time hours exactly belong to the real holiday or a sunday and how many time minutes and/or time hours belong to 
    /// the normal work time period.
    /// </summary>
    /// <returns>The method returns the real number of calculated time minutes and/or time hours belonging to the holiday or a sunday.</returns>
    public TimeSpan? CalculateHolidayAndSundayWorkTimePeriod()
    {
      TimeSpan? timeSpan;
      // A period wholly inside work time is returned as the holiday part, trimmed to whole
      // seconds.
      if( StartPeriod  >= StartWork && EndPeriod <= EndWork)
      {
        return CalculateHolidayAndSundayPeriod().TrimSeconds();
      }
      // Any part of the period that runs past EndWork is taken off the holiday amount. If the
      // period ends at or before EndWork nothing is taken off.
      if(!(EndWork < EndPeriod))
      {
        timeSpan = TimeSpan.Zero;
      }
      else
      {
        timeSpan = EndPeriod - (EndWork < StartHolidayOrSunday ? StartHolidayOrSunday : EndWork);
      }
      return(CalculateHolidayAndSundayPeriod() -timeSpan).TrimSeconds();
    }
  }
}
