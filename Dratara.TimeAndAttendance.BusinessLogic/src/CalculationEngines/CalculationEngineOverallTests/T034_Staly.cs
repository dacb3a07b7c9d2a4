/*
 * Checks what the attendance calculation engine produces for one employee on a single fixed-shift
 * day with three recorded events. SetupEmployee fills private fields with the date range, the
 * employee and its one-day calendar, the attendance-type table and the events. SetupTest then
 * packs those fields into a TaWorkPeriod, so the two must run in that order. Each test rebuilds
 * this data and passes the period to CalculateWorkResults on the fixture's shared engine. It then
 * reads the TaWorkHistory and compares one figure (work, presence, PR time, night time, overtime,
 * holiday time, delays or earlier exits) with an expected TimeSpan.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using System;
using System.Collections.Generic;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit runs each [Test] method below. Every one rebuilds its inputs before calculating, so no
    /// test relies on input data left behind by another.
    /// </summary>
    [TestFixture]
    public class T034_Staly
    {
        #region Constructors

        /// <summary>
        /// The engine is created once per fixture instance. Every test then calls
        /// CalculateWorkResults on this same object with freshly built input.
        /// </summary>
        public T034_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion

        #region Private fields
       
        /// <summary>
        /// These inputs are filled by SetupEmployee and read by SetupTest. Each call to
        /// SetupEmployee replaces all eight with new objects, so they never carry over from an
        /// earlier test.
        /// </summary>
        private TaEmployee _employee;
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion

        #region Public properties

        /// <summary>
        /// The property is settable, so a different ICalculationEngine can be assigned. The tests
        /// only call CalculateWorkResults and then WorkHistory on it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Built by SetupTest from the private fields and handed to CalculateWorkResults in each
        /// test.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion


        #region ------------ oooo Setup ooooo ------------
        /// <summary>
        /// Wraps the current field values in a new TaWorkPeriod. The lists are assigned by
        /// reference, not copied, so anything added to them after this call is seen through the
        /// period.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The range is widened by one day on each side. With both dates set to 22 Jan 2015,
            // the period runs from 21 Jan 00:00 to 23 Jan 00:00. If SetupEmployee has not run,
            // _fromDateTime is still DateTime.MinValue and AddDays(-1) throws
            // ArgumentOutOfRangeException.
            WorkPeriod = new TaWorkPeriod()
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };


        }

        /// <summary>
        /// Runs the two setup steps in the order they depend on. The tests below make the same two
        /// calls inline.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills the attendance-type table the engine receives as AttendanceTypes. Period types
        /// name the event type that starts them in BeginEventId and BeginEventCode, while day-based
        /// absences use -1 for both. Ids are not in code order (31 and 32 come before 26), and the
        /// tests look types up by Code string, not by id.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so running setup again does not append duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR starts on event type 1 with code 0, the same pair as the entry event below. It
            // counts to work time and is not a break.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1 , Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false , AttendanceType = AdditionalsType.Attendace});
            // PP pairs with event type 2 and code 16, which is the type of the exit event at
            // 14:02:40.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2 , Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false,IsBreak = false , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3 , Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4 , Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = true    , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5 , Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false,IsBreak = true , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6 , Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false,IsBreak = false    , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7 , Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false    , AttendanceType = AdditionalsType.Attendace});
            // WSZ pairs with event type 18 and code 150, the type of the 11:13 event. ToWorkTime
            // is true, and the 8:06 expectations include the time after 11:13, which fits this
            // flag.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8 , Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false    , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9 , Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = true    , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Attendace});
            // N1 to N5 are the only types with AttendanceType Overtime. Their begin codes 20 to 24
            // appear on no event in this data, and each has a test that expects 0:00.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Overtime});
            // From here on the types are day-based absences (PeriodType Day) with no starting
            // event. The absences list handed to the engine stays empty in this fixture.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false , AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false,IsBreak = false    , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false   , AttendanceType = AdditionalsType.Absence});
        }

        /// <summary>
        /// Builds every input except the work period itself: the date range, the employee with a
        /// one-day calendar, the attendance types, the three events, and then empty absence,
        /// holiday and pair lists. It must run before SetupTest, which reads all of these fields.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same day. SetupTest adds the one-day margin on each side.
            _fromDateTime = new DateTime(2015, 01, 22);
            _toDateTime = new DateTime(2015, 01, 22);


            // CalendarDays starts empty and receives the single day definition below.
            // EmploymentDate and DismissDate are left at DateTime.MinValue.
            _employee = new TaEmployee()
            {
                EmployeeId = 15,
                EmployeeTaid = "100",
                LastName = "Kowalczyk",
                FirstName = "Adam",
                Calendar = new TaCalendar() { CalendarId = 0, 
                                           CalendarName = "Kalendarz_001", 
                                           CalendarYear = 2015, 
                                           CalendarDays = new List<TaCalendarWorkDayDef>(), 
                                           
                },
                Groupid = 8,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue

            };

            TaCalendarWorkDayDef workDayDef_17;
            // Definiujemy dni z kalendarza
            {
                // Defines a fixed shift from 06:00 to 14:00 with an 8-hour norm. The day window
                // runs 04:00–18:00, the earliest entry is 05:00 and the latest exit 18:00. Night
                // time runs from 22:00 on this day to 06:00 the next. The entry at 05:54:10 falls
                // between EarlierEntryTime and StartWork. Both precision flags are false even
                // though precision and margin values are filled in, and the break, overtime, shift
                // and constraint lists are empty.
                workDayDef_17 = new TaCalendarWorkDayDef()
                {
                    WorkDayDate = new DateTime(2015, 01, 22,0,0,0),
                    DayDefinitionId = 17,
                    Code = "RZ1",
                    Name = "Zmiana pierwsza",
                    ColorCode = -14513374,
                    WorkDayType = TaWorkDayType.WorkDay,
                    WorkingTimeType = TaWorkingTimeType.Fixed,
                    DayDefBegin = new DateTime(2015, 01, 22,4,0,0),
                    DayDefEnd = new DateTime(2015, 01, 22,18,0,0),
                    StartWork = new DateTime(2015,01,22,6,0,0),
                    EndWork = new DateTime(2015, 01, 22,14,0,0),
                    TimeForExit = 0,
                    LaterExitTime = new DateTime(2015, 01, 22,18,0,0),
                    EarlierEntryTime = new DateTime(2015, 01 ,22,5,0,0),
                    OvertimeCalcType = 0,
                    WorkHoursNorm = new TimeSpan(8,0,0),
                    NightTimeBegin = new DateTime(2015, 01 ,22,22,0,0),
                    NightTimeEnd = new DateTime(2015, 01 ,23, 6, 0, 0),
                    NumberOfShifts = 0,
                    BegFirstShiftDate = new DateTime(2015,01,22, 0,0,0),
                    BegEndWorkHour = new DateTime(2015, 01 ,23,4,0,0),
                    BeginWorkPrecisionEnabled = false,
                    EndWorkPrecisionEnabled = false,
                    BeginWorkPresision = 30,
                    EndWorkPrecision = 15,
                    BeginWorkMargin = 5,
                    EndWorkMargin = 3,
                    DelayAfterTime = DateTime.MinValue,
                    EarlierExitBeforeTime = DateTime.MinValue,
                    SunAndHolidayCountBegin = new DateTime(2015, 01 ,22,5,0,0),
                    Breaks = new List<TaAttendanceInterval>(),
                    Overtimes = new List<TaAttendanceInterval>(),
                    Shifts = new List<TaAttendanceInterval>(),
                    ListNormativeMinConstraints = new List<TaConstraint>(),
                    ListNormativeMaxConstraints = new List<TaConstraint>()
                        
                };
            }

            // This is the only calendar day, and its WorkDayDate matches _fromDateTime.
            _employee.Calendar.CalendarDays.Add(workDayDef_17);
            // Called here so that _attendancetypes is set before SetupTest reads it.
            this.setupAttendanceTypes();

            // Three events are added out of time order: the entry at 05:54:10, the exit at
            // 14:02:40 flagged IsDeleted, and the WSZ event at 11:13:00. All three reference
            // _employee, the employee of the work period.
            _events = new List<TaEvent>();

            //Wejście: 22-01-2015 05:54:10
            _events.Add(new TaEvent()
            {
                EventID = 427,
                AnEmployee = _employee,
                EventController = new TaControlPoint(){ControlPointId= 0,ControlPointTaid ="1",  Address = 1,Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2015, 01, 22,05,54,10),
                IsDeleted = false,
                TaType =
                new TaEventType(){ EventTypeId = 1,EventCode = 0,EventName = "Wejście",Predefined = true}
            });

            //Wyjście: 22-01-2015 14:02:40
            _events.Add(new TaEvent()
            {
                EventID = 445,
                AnEmployee = _employee,
                EventController =new TaControlPoint(){ControlPointId= 0,ControlPointTaid ="2", Address = 2,Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2015, 01, 22,14,02,40),
                IsDeleted = true,
                TaType =
                new TaEventType() { EventTypeId = 2,EventCode = 16,EventName = "Wyjście",Predefined = true }
            });



            //Wyjście z automatycznym zamknięciem włączone: 22-01-2015 11:13
            _events.Add(new TaEvent()
            {
                EventID = 688,
                AnEmployee = _employee,
                EventController = new TaControlPoint() { ControlPointId= 0,ControlPointTaid ="2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 01, 22,11,13,00),
                IsDeleted = false,
                TaType =
                new TaEventType() { EventTypeId = 18, EventCode = 150, EventName = "Wyjście służbowe z automatycznym zamknięciem", Predefined = true }
            });




            // Empty rather than null lists: no absences, no holidays and no attendance-type pairs
            // for this day.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }
        #endregion

        #region [T-034] 2015-01-22 - 2015-01-22
        /// <summary>
        /// wykonanie czasu pracy  8:06
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsWorkTimeOK()
        {
            // Setup runs inside the test, in the required order, so each test starts from newly
            // built inputs.
            this.SetupEmployee(); this.SetupTest();

            // Results exist only after this call. WorkHistory is read from the engine afterwards,
            // so the two calls must stay in this order.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            TimeSpan worktime = wrkhist.GetCalcTimePeriod();
            
            // 8:06 equals 5:19 of PR plus 2:47 from the 11:13 event to EndWork at 14:00. A total
            // ending at the deleted exit at 14:02:40 would be 8:08:30, so the expectation does not
            // include time up to that event.
            Assert.AreEqual(new System.TimeSpan(8, 06, 0), worktime );
        }

        /// <summary>
        /// Wykonanie  całkowity czas obecności  8:06
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsTotalTimeOK()
        {
            // Same inputs as the work-time test; only the figure read from the history differs.
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            // The presence total is read here, while the work-time test reads GetCalcTimePeriod.
            TimeSpan totaltime = wrkhist.GetTimePeriod();
            
            // Presence and work time are both expected to be 8:06. The only types started by the
            // events, PR and WSZ, both have ToWorkTime set.
            Assert.AreEqual(new System.TimeSpan(8, 06, 0), totaltime); 
        }

        /// <summary>
        /// Wykonanie czasu pracy PR 5:19
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsWorkTimeAttendanceOK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            // Sums only the time recorded under code PR. The span from the entry at 05:54:10 to
            // the WSZ event at 11:13:00 is 5:18:50, which the expectation states as 5:19.
            TimeSpan worktimeat = wrkhist.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new System.TimeSpan(5, 19, 0), worktimeat);
        }

        /// <summary>
        /// wykonanie nocy  0:06
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsNightTimeOK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            TimeSpan nighttime = wrkhist.GetNightTime();
            
            // 0:06 matches the span from the entry at 05:54:10 to 06:00, which is 5:50. The
            // widened work period starts on the 21st, so the night before this day lies inside it,
            // and 06:00 is the hour of NightTimeEnd.
            Assert.AreEqual(new System.TimeSpan(0, 6, 0), nighttime);
        }

        /// <summary>
        /// wykonanie N  0:00
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeOK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            TimeSpan overtime = wrkhist.GetOvertimesSum();
            
            // Work runs from 05:54 to 14:00, giving 8:06 against an 8:00 WorkHoursNorm. The six
            // minutes above the norm all fall before StartWork at 06:00, and none of them is
            // expected as overtime.
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtime);
        }


        /// <summary>
        /// wykonanie N1  0:00
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeN1OK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            // N1 is looked up by code. No event carries its begin code 20, and the expected sum is
            // zero.
            TimeSpan overtimeN1 = wrkhist.GetAttendanceSumCalcTimePeriod("N1");
            
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtimeN1);
        }

        /// <summary>
        /// wykonanie N2  0:00
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeN2OK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            // N2 begins on event code 21, which no event here has.
            TimeSpan overtimeN2 = wrkhist.GetAttendanceSumCalcTimePeriod("N2");
            
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtimeN2);
        }


        /// <summary>
        /// wykonanie N3  0:00
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeN3OK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            // N3 begins on event code 22, absent from the events.
            TimeSpan overtimeN3 = wrkhist.GetAttendanceSumCalcTimePeriod("N3");
            
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtimeN3);
        }
        /// <summary>
        /// wykonanie N4  0:00
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeN4OK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            // N4 begins on event code 23, absent from the events.
            TimeSpan overtimeN4 = wrkhist.GetAttendanceSumCalcTimePeriod("N4");
            
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtimeN4);
        }
        /// <summary>
        /// wykonanie N5  0:00
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeN5OK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            // N5 begins on event code 24, absent from the events. This closes the five per-code
            // overtime checks.
            TimeSpan overtimeN5 = wrkhist.GetAttendanceSumCalcTimePeriod("N5");
            
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtimeN5);
        }

        /// <summary>
        /// wykonanie NS  0:00
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsSunAndholidayOK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            // The holiday list is empty, and the expected Sunday-and-holiday time is zero.
            TimeSpan overtimeNS = wrkhist.GetSunAndHolidays();
            
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtimeNS);
        }

        /// <summary>
        /// wykonanie SPOZ  0:00
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsDelaysOK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            // The entry at 05:54:10 is before StartWork at 06:00, and the expected delay is zero.
            TimeSpan delays = wrkhist.GetDelays();
            
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), delays);
        }

        /// <summary>
        /// wykonanie wcześniejsze wyjście  0:00
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsEarlierExitsOK()
        {
            this.SetupEmployee(); this.SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wrkhist = CalculationEngine.WorkHistory();
            // The WSZ event at 11:13 comes before EndWork at 14:00, yet zero earlier-exit time is
            // expected. This agrees with the 8:06 work totals, which run to 14:00.
            TimeSpan earlierExits = wrkhist.GetEarlierExits();
            
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), earlierExits);
        }
        #endregion
    }
}
