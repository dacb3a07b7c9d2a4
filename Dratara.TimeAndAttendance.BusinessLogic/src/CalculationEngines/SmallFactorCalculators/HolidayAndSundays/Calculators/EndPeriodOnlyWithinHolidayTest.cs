using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.HolidayAndSundays.Calculators
{
  using System;
  using NUnit.Framework;

  /// <summary>
  /// The class EndPeriodOnlyWithinHolidayTest is responsilbe for testing one of the HolidayCalculators. It tests the EndPeriodOnlyWithinHolidayCalculator.
  /// </summary>
  [TestFixture]
  public class EndPeriodOnlyWithinHolidayTest
  {    
    /// <summary>
    /// Variable of a specific type - EndPeriodOnlyWithinHolidayCalculator
    /// </summary>
    public readonly EndPeriodOnlyWithinHolidayCalculator HolidayCalculator;
    public EndPeriodOnlyWithinHolidayTest()
    {     
      // One calculator instance is shared by the tests in this fixture, so each test must set
      // every property it relies on.
      HolidayCalculator = new EndPeriodOnlyWithinHolidayCalculator();
    }
    [Test]
    public void EndPeriodWithinHolidayReturns_SunHoliday_TimeSpanFromBeginningOfHoliday()
    {
      //Arrange
      HolidayCalculator.StartHolidayOrSunday = new DateTime(2014,7,20,5,0,0);
      // StartPeriod is set but does not affect the result, which is measured from the holiday
      // start.
      HolidayCalculator.StartPeriod = new DateTime(2014, 7, 20, 3, 0, 0);
      HolidayCalculator.EndPeriod = new DateTime(2014, 7, 20, 5, 15, 0);
      // The cap of 2:15 is larger than the raw 0:15, so the expected value is the uncapped
      // difference from 05:00 to 05:15.
      HolidayCalculator.CalcTimePeriod = new TimeSpan(2, 15, 0);

      //Assert
      Assert.AreEqual(HolidayCalculator.CalculateHolidayAndSundayPeriod(),new TimeSpan(0,15,0));
    }   
  }
}
