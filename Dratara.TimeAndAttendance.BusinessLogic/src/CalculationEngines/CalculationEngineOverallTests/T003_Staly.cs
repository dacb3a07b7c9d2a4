/*
 * Holds the engine and the work period that all of the fixture's tests share. The constructor
 * creates the engine once, and SetupTest replaces WorkPeriod on each call with one built from the
 * fields SetupEmployee fills, widened by a day on each side.
 */
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public partial class T003_Staly
    {
        #region Properties
        /// <summary>
        /// Created once in the constructor, so every test calculates on the same engine object.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion Properties
        #region Constructors & Destructor
        public T003_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        #endregion Constructors & Destructor
        #region Methods
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // FromDateTime and ToDateTime are each moved one day out, so the single-day range here
            // becomes a three-day period centred on the scheduled day.
            WorkPeriod = new TaWorkPeriod
                             {
                                 Employee = _employee,
                                 FromDateTime = _fromDateTime.AddDays(-1),
                                 ToDateTime = _toDateTime.AddDays(1),
                                 Holidays = _holidays,
                                 EventsList = _events,
                                 Absences = _absences,
                                 AttendanceTypes = _attendancetypes,
                                 AttendanceTypesPairs =_attendanceTypesPairs
                             };
        }
        /// <summary>
        /// Runs the two setup steps in the order they require, without calculating anything.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }
        #endregion Methods
    }
}
