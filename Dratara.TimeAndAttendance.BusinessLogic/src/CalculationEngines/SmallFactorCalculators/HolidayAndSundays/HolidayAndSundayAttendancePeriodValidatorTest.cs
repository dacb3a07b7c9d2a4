/*
 * NUnit tests of HolidayAndSundayAttendancePeriodItemValidator.IsHoliday around a 05:00 day
 * boundary. setupWorkDaydefinitionToCheck sets that boundary and a work period with holidays on 1
 * Jan, 1 May and 3 May 2014. Only the boundary's time of day is compared, so its date is
 * irrelevant. The validator is built once and shared by the tests.
 */
using NUnit.Framework;
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.HolidayAndSundays
{
    [TestFixture]
    public class HolidayAndSundayAttendancePeriodValidatorTest
    {
        private HolidayAndSundayAttendancePeriodItemValidator _sunValidator; 

        public HolidayAndSundayAttendancePeriodValidatorTest()
        {
            _sunValidator = new HolidayAndSundayAttendancePeriodItemValidator();
        }

        private void setupWorkDaydefinitionToCheck(DateTime start  )
        {
            _sunValidator.StartSundayOrHoliday = start;     
            _sunValidator.WorkPeriod  = new TaWorkPeriod() {Holidays = new List<TaHoliday>()}; 
            _sunValidator.WorkPeriod.Holidays.Add(new TaHoliday() {HolidayDate = new DateTime(2014,1,1,0,0,0)});
            _sunValidator.WorkPeriod.Holidays.Add(new TaHoliday() { HolidayDate = new DateTime(2014, 5, 1, 0, 0, 0) });
            _sunValidator.WorkPeriod.Holidays.Add(new TaHoliday() { HolidayDate = new DateTime(2014, 5, 3, 0, 0, 0) });

        }

        [Test]
        public void IsHoliday_15_07_2014_ReturnsFalse()
        {
            // Runs without setup, so the validator holds either defaults or the state left by
            // another test. Either way, Tuesday 15 Jul 2014 is neither a Sunday, a Monday, a
            // listed holiday, nor the day after one, so the result is false.
            Assert.AreEqual(_sunValidator.IsHoliday(new DateTime(2014,07, 15, 0,0,0)), false);
        }

        [Test]
        public void IsHoliday_20_07_2014_5_ReturnsTrue()
        {
            setupWorkDaydefinitionToCheck(new DateTime(2014,7,1,5,0,0)); 
            // Sunday 20 Jul at 05:00 meets the boundary, because the comparison is inclusive.
            Assert.AreEqual(_sunValidator.IsHoliday(new DateTime(2014, 07, 20, 5, 0, 0)), true);
        }

        [Test]
        public void IsHoliday_21_07_2014_6_ReturnsFalse()
        {
            setupWorkDaydefinitionToCheck(new DateTime(2014, 7, 1, 5, 0,0));
            // Monday 06:00 is past the 05:00 boundary, so it is no longer the Sunday tail, and no
            // holiday falls on 20 or 21 Jul.
            Assert.AreEqual(_sunValidator.IsHoliday(new DateTime(2014, 07, 21, 6, 0, 0)), false);
        }

        [Test]
        public void IsHoliday_01_01_2014_0_ReturnsFalse()
        {
            setupWorkDaydefinitionToCheck(new DateTime(2014,7,1,5,0,0)); 
            // 1 Jan is a listed holiday, but 00:00 is before the 05:00 start, so it does not count
            // yet.
            Assert.AreEqual(_sunValidator.IsHoliday(new DateTime(2014, 1,1,0,0,0)), false);
        }

        [Test]
        public void IsHoliday_01_01_2014_5_ReturnsTrue()
        {
            setupWorkDaydefinitionToCheck(new DateTime(2014, 7, 1, 5, 0, 0));
            Assert.AreEqual(_sunValidator.IsHoliday(new DateTime(2014, 1, 1, 5, 0, 0)), true);
        }

        [Test]
        public void IsHoliday_04_05_2014_3_ReturnsTrue()
        {
            setupWorkDaydefinitionToCheck(new DateTime(2014, 7, 1, 5, 0, 0));
            // Sunday 4 May 03:00 is before the 05:00 boundary, so it is still the tail of the
            // holiday on Saturday 3 May.
            Assert.AreEqual(_sunValidator.IsHoliday(new DateTime(2014, 5, 4, 3, 0, 0)), true);
        }
    }
}
