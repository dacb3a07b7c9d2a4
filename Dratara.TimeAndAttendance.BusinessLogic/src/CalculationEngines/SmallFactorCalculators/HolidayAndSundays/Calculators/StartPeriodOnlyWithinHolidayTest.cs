/*
 * NUnit test of StartPeriodOnlyWithinHolidayCalculator.CalculateHolidayAndSundayPeriod for a
 * period starting one hour before the holiday day ends.
 */
using NUnit.Framework;
using System;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.HolidayAndSundays.Calculators
{
    [TestFixture]
    public class StartPeriodOnlyWithinHolidayTest
    {
        public readonly StartPeriodOnlyWithinHolidayCalculator HolidayCalculator;

        public StartPeriodOnlyWithinHolidayTest()
        {
            HolidayCalculator = new StartPeriodOnlyWithinHolidayCalculator();
        }
        [Test]
        public void StartPeriodWithinHolidayReturnsPartToTheEndOfHolidayOnly()
        {
            HolidayCalculator.StartHolidayOrSunday = new DateTime(2014, 7, 20, 5, 0, 0);
            HolidayCalculator.StartPeriod = new DateTime(2014, 7, 21, 4, 0, 0);
            HolidayCalculator.EndPeriod = new DateTime(2014, 7, 21, 5, 15, 0);
            HolidayCalculator.CalcTimePeriod = new TimeSpan(1, 15, 0); //only 01.15 hours allowed

            // The 20 Jul 05:00 boundary is not after the 21 Jul 04:00 start, so it is not shifted.
            // The holiday therefore ends 21 Jul 05:00, giving 1:00, which is under the 1:15 cap.
            // EndPeriod is not read.
            Assert.AreEqual(new TimeSpan(1, 0, 0), HolidayCalculator.CalculateHolidayAndSundayPeriod());

        }
    }
}
