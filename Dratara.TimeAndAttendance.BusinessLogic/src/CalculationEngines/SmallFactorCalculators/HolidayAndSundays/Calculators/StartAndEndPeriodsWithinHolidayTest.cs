/*
 * NUnit tests for StartAndEndPeriodsWithinHolidayCalculator that cover the raw span and the
 * CalcTimePeriod cap on the work-time result. One calculator is built in the constructor, and each
 * test overwrites the properties it reads. StartWork and EndWork are never set, so they stay null
 * and the work-time method subtracts nothing.
 */
using NUnit.Framework;
using System;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.HolidayAndSundays.Calculators
{
    [TestFixture]
    public class StartAndEndPeriodsWithinHolidayTest
    {
       public readonly StartAndEndPeriodsWithinHolidayCalculator HolidayCalculator; 

        public StartAndEndPeriodsWithinHolidayTest()
        {
            HolidayCalculator =new StartAndEndPeriodsWithinHolidayCalculator(); 
        }

        [Test]
        public void StartAndEndPeriodWithinHolidayReturns_WholeCalcTimePeriod()
        {
            //whole period... 
            HolidayCalculator.StartHolidayOrSunday = new DateTime(2014,7,20,5,0,0);
            HolidayCalculator.StartPeriod = new DateTime(2014, 7, 20,8,0,0);
            HolidayCalculator.EndPeriod = new DateTime(2014, 7, 20,9,15,0);
            HolidayCalculator.CalcTimePeriod = new TimeSpan(1, 15, 0);


            // 9:15 − 8:00 = 1:15. This method reads neither CalcTimePeriod nor
            // StartHolidayOrSunday.
            Assert.AreEqual(HolidayCalculator.CalculateHolidayAndSundayPeriod(),new TimeSpan(1,15,0));

        }

        [Test]
        public void StartAndEndPeriodWithinHolidayReturnsAtMostWholeCalcTimePeriod()
        {
            HolidayCalculator.StartHolidayOrSunday = new DateTime(2014, 7, 20, 5, 0, 0);
            HolidayCalculator.StartPeriod = new DateTime(2014, 7, 20, 8, 0, 0);
            HolidayCalculator.EndPeriod = new DateTime(2014, 7, 20, 9, 15, 0);
            HolidayCalculator.CalcTimePeriod = new TimeSpan(0, 15, 0);

            // With null StartWork and EndWork, the full-window check fails and both subtracted
            // parts are zero. That leaves 1:15, which the 0:15 cap reduces to 0:15.
            Assert.AreEqual(HolidayCalculator.CalculateHolidayAndSundayWorkTimePeriod(), new TimeSpan(0,15,0));

        }


        [Test]
        public void MuhhamadArab15_01_2013_Rounding()
        {
            //rounding problem? 
            HolidayCalculator.StartHolidayOrSunday = new DateTime(2013, 1, 15, 5, 0,0);
            HolidayCalculator.StartPeriod = new DateTime(2013, 1, 15, 6 ,0, 0);
            HolidayCalculator.EndPeriod = new DateTime(2013, 1,15, 6, 1,20);
            HolidayCalculator.CalcTimePeriod = new TimeSpan(0, 1, 0); //only 0.01 hours allowed

            // The 1:20 span is trimmed and then capped at the one-minute CalcTimePeriod, which is
            // the expected value.
            Assert.AreEqual(HolidayCalculator.CalculateHolidayAndSundayWorkTimePeriod(),new TimeSpan(0,1,0));
        }

    }
}
