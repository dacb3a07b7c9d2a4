/*
 * Builds a one-day work period for one employee and has WorkPeriodTestGenerator turn it into C#
 * source. The period holds a calendar day with 07:00-15:00 work, one overtime interval, two
 * attendance types, and an entry and an exit event. The source is compiled in memory, its single
 * type is instantiated, InitializaData is run and WorkPeriod is read back. Each part of the
 * rebuilt period is compared with the original through DumpToCode, so the generated source must
 * rebuild whatever DumpToCode writes out.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Microsoft.CSharp;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TestGenerator
{
    /// <summary>
    /// The generated test-case source is compiled and its InitializaData run, so the period it
    /// rebuilds can be compared with the one it was generated from.
    /// </summary>
    [TestFixture]
    public class WorkPeriodTestGeneratorTest
    {
        [Test]
        public void GenerateAllRebuildsThePeriod()
        {
            // CalendarDays starts as an empty list and gets its one day next, so that the
            // generated code has a calendar day to rebuild.
            var employee = new TaEmployee { EmployeeId = 1, EmployeeTaid = "002", FirstName = "Adam", LastName = "Nowicki",
                Calendar = new TaCalendar { CalendarName = "Kalendarz_001", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() } };
            // Day bounds and work hours carry only a time of day on a fixed date, while the
            // overtime interval lies on the working day itself and starts and ends at the same
            // minute.
            employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef { WorkDayDate = new DateTime(2013, 1, 9), Code = "DR7", Name = "Dzień roboczy 7-15",
                WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Fixed, WorkHoursNorm = new TimeSpan(8, 0, 0),
                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0), DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 7, 0, 0), EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                Breaks = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval> { new TaAttendanceInterval { AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2013, 1, 9, 6, 0, 0), EndInterval = new DateTime(2013, 1, 9, 6, 0, 0),
                    AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", PredefinedCode = "N1", ToWorkTime = true } } },
                ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>() });
            // The period covers a single day. Absences, holidays and type pairs are empty lists
            // rather than unset, so the source is generated from lists with no items.
            var period = new TaWorkPeriod { Employee = employee, FromDateTime = new DateTime(2013, 1, 9), ToDateTime = new DateTime(2013, 1, 9),
                AttendanceTypes = new List<TaAttendancePeriod> {
                    new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", PredefinedCode = "PR", BeginEventId = 1, ToWorkTime = true },
                    new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", PredefinedCode = "PP", BeginEventId = 2, BeginEventCode = 16 } },
                EventsList = new List<TaEvent> {
                    new TaEvent { EventID = 3, AnEmployee = employee, EventDate = new DateTime(2013, 1, 9, 6, 51, 10),
                        EventController = new TaControlPoint { ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro" },
                        TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } },
                    new TaEvent { EventID = 4, AnEmployee = employee, EventDate = new DateTime(2013, 1, 9, 15, 27, 10),
                        EventController = new TaControlPoint { ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro" },
                        TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } } },
                Absences = new List<TAAbsence>(), Holidays = new List<TaHoliday>(), AttendanceTypesPairs = new List<TaAttendanceTypesPair>() };

            // GenerateAll returns the whole test-case source as one string.
            var src = new WorkPeriodTestGenerator { WorkPeriod = period }.GenerateAll(new DateTime(2013, 1, 10, 12, 0, 0));

            // The references add the business-objects assembly, located through TaWorkPeriod, and
            // NUnit, located through Assert, for the generated code to compile against;
            // GenerateInMemory keeps the assembly off disk.
            var parameters = new CompilerParameters(new[] { "System.dll", "System.Core.dll",
                typeof(TaWorkPeriod).Assembly.Location, typeof(Assert).Assembly.Location }) { GenerateInMemory = true };
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, src);
            // On failure the message lists every compiler error, one per line.
            Assert.IsFalse(compiled.Errors.HasErrors, string.Join(Environment.NewLine, compiled.Errors.Cast<CompilerError>()));

            // Single requires that the generated source declare exactly one type, and
            // CreateInstance needs it to have a public parameterless constructor.
            var testCase = Activator.CreateInstance(compiled.CompiledAssembly.GetTypes().Single());
            // The method is looked up by its exact name, InitializaData, as the generated source
            // declares it.
            testCase.GetType().GetMethod("InitializaData").Invoke(testCase, null);
            var rebuilt = (TaWorkPeriod)testCase.GetType().GetProperty("WorkPeriod").GetValue(testCase);

            // The generated SetupTest widens the period by a day on each side.
            Assert.AreEqual(period.FromDateTime.AddDays(-1), rebuilt.FromDateTime);
            Assert.AreEqual(period.ToDateTime.AddDays(1), rebuilt.ToDateTime);
            // Objects are compared through their DumpToCode text, so two parts count as equal when
            // they dump the same code.
            Assert.AreEqual(period.Employee.DumpToCode(), rebuilt.Employee.DumpToCode());
            CollectionAssert.AreEqual(period.Employee.Calendar.CalendarDays.Select(d => d.DumpToCode()), rebuilt.Employee.Calendar.CalendarDays.Select(d => d.DumpToCode()));
            // The overtime intervals of the one calendar day are compared on their own as well.
            CollectionAssert.AreEqual(period.Employee.Calendar.CalendarDays[0].Overtimes.Select(o => o.DumpToCode()), rebuilt.Employee.Calendar.CalendarDays[0].Overtimes.Select(o => o.DumpToCode()));
            CollectionAssert.AreEqual(period.AttendanceTypes.Select(a => a.DumpToCode()), rebuilt.AttendanceTypes.Select(a => a.DumpToCode()));
            CollectionAssert.AreEqual(period.EventsList.Select(e => e.DumpToCode()), rebuilt.EventsList.Select(e => e.DumpToCode()));
        }
    }
}
