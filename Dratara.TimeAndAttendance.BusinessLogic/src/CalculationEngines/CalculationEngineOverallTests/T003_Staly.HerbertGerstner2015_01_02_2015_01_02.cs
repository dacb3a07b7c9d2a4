/*
 * Checks the totals the calculation engine reports for one employee's single scheduled day with
 * one entry and one exit event: work time, total presence, PR time, night time, overtime overall
 * and per N1–N5 code, Sunday and holiday time, delays and earlier exits. Every test runs the same
 * sequence. SetupEmployee fills the fixture's fields, SetupTest wraps them in a new WorkPeriod,
 * CalculateWorkResults runs over it, and one getter on WorkHistory is asserted. SetupEmployee must
 * come first because SetupTest reads what it fills. The engine is the single object created in the
 * fixture's constructor, so every test reuses it.
 */
using System;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    public partial class T003_Staly
    {
        #region IsWorkTime
        /// <summary>
        /// The expected 8:20 matches the span from StartWork 07:00 to the exit at 15:20:40 with
        /// seconds dropped. The entry at 06:51:30 is earlier than StartWork, and EarlierEntryTime
        /// is left at DateTime.MinValue.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsWorkTimeOK()
        {
            // Both setup calls must come before CalculateWorkResults, which takes everything from
            // WorkPeriod; SetupTest builds WorkPeriod from the fields SetupEmployee fills.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 20, 0), resultTime);
        }
        #endregion IsWorkTime
        #region IsTotalTime
        /// <summary>
        /// Total time covers the whole presence. 15:20:40 minus 06:51:30 is 8:29:10, and the
        /// expected 8:29 drops the 10 seconds, so the test passes only if the reported span carries
        /// no seconds.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 29, 0), resultTime);
        }
        #endregion IsTotalTime

        #region IsAttendancePR
        /// <summary>
        /// The full 8:20 of work time is expected under PR. PR is the attendance type whose
        /// BeginEventCode, 0, equals the entry event's EventCode.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 20, 0), resultTime);
        }
        #endregion IsAttendancePR

        #region IsNightTime
        /// <summary>
        /// Zero fits the data. The day's night window runs from 22:00 to 06:00 across midnight, and
        /// both events, 06:51:30 and 15:20:40, fall outside it.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultTime);
        }
        #endregion IsNightTime

        #region IsOvertime
        /// <summary>
        /// No overtime is expected even though work time exceeds the 8-hour WorkHoursNorm by 20
        /// minutes. The day's Overtimes list is empty, and the exit comes before LaterExitTime
        /// 16:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultTime);
        }

        /// <summary>
        /// The N1 to N5 tests differ only in the code passed to GetAttendanceSumCalcTimePeriod.
        /// Each code matches an attendance type of kind AdditionalsType.Overtime in the setup data,
        /// and each total must be zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultTime);
        }
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultTime);
        }
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultTime);
        }
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultTime);
        }
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultTime);
        }
        #endregion IsOvertime
        #region IsSunAndHolidays
        /// <summary>
        /// Zero is expected because the day is a TaWorkDayType.WorkDay and the holiday list passed
        /// in is empty.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultTime);
        }
        #endregion IsSunAndHolidays
        #region IsDelays
        /// <summary>
        /// No delay is expected, since the entry at 06:51:30 comes before StartWork 07:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultTime);
        }
        #endregion IsDelays
        #region IsEarlierExits
        /// <summary>
        /// No earlier exit is expected, since the exit at 15:20:40 comes after EndWork 15:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var resultTime = wh.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultTime);
        }
        #endregion IsEarlierExits
    }
}
