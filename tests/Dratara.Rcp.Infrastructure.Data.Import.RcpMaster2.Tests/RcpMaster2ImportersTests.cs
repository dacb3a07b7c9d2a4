/*
 * Runs each RcpMaster2 importer over a SQLite database built from the RcpMaster2Database.sql
 * script and reached through AccessDbConnection.GetConnection. One shared database file is built
 * per fixture. The two tests that need altered data each build their own file and change one row
 * with a parameterised UPDATE before importing. Results are flattened into pipe-joined strings so
 * one assertion covers many fields, including how missing values come back: as empty strings, -1,
 * DateTime.MinValue or null.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using NUnit.Framework;
using Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2.Tests
{
    /// <summary>
    /// Runs each importer over a legacy database built from RcpMaster2Database.sql, reached as the
    /// program does through AccessDbConnection (the OleDb stand-in hands it on to SQLite).
    /// </summary>
    [TestFixture]
    public class RcpMaster2ImportersTests
    {
        /// <summary>
        /// Path of the shared database; set once in OneTimeSetUp and read by every test that does
        /// not build its own.
        /// </summary>
        private string _databaseFile;

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            _databaseFile = BuildDatabase("rcpmaster2.db");
        }

        private static string BuildDatabase(string fileName)
        {
            var file = Path.Combine(TestContext.CurrentContext.WorkDirectory, fileName);
            // File.Delete does nothing when the file is missing; deleting first makes each run
            // execute the script on an empty file rather than on what an earlier run left.
            File.Delete(file);
            // The whole script is run as one command; SqliteCommand executes each statement in its
            // text in turn.
            var schema = File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "RcpMaster2Database.sql"));
            using (var connection = new SqliteConnection("Data Source=" + file))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = schema;
                command.ExecuteNonQuery();
            }
            return file;
        }

        /// <summary>
        /// Lets any importer deriving from ABCAccessDbImporter that has a parameterless constructor
        /// be built the same way, with a fresh connection each time.
        /// </summary>
        private static T Importer<T>(string databaseFile) where T : ABCAccessDbImporter, new()
        {
            return new T { DbConnection = AccessDbConnection.GetConnection(databaseFile, "") };
        }

        [Test]
        public void GroupImporter_ReadsGroupsWithMissingCommentsAsEmpty()
        {
            var groups = Importer<GroupImporter>(_databaseFile).GetGroupData();

            // A null comment concatenates as empty, so missing and empty comments read the same in
            // these strings.
            Assert.AreEqual(new[] { "Production|Hall A|", "Office||" },
                groups.Select(g => g.Name + "|" + g.Comment1 + "|" + g.Comment2).ToArray());
        }

        [Test]
        public void EmployeeImporter_ReadsEmployeesWithAndWithoutGroupAndCalendar()
        {
            // Sorted by RcpID, so index 0 is 101 and index 1 is 102 whatever order the query
            // returns.
            var employees = Importer<EmployeeImporter>(_databaseFile).GetEmployeeData().OrderBy(e => e.RcpID).ToList();

            var jan = employees[0];
            Assert.AreEqual("101|Jan|Kowalski|Production|Standard|2012", string.Join("|", jan.RcpID, jan.FirstName, jan.LastName, jan.GroupName, jan.CalendarName, jan.CalendarYear));
            Assert.AreEqual(new DateTime(2010, 2, 1), jan.EmploymentDate);
            // A release date that is not set comes back as DateTime.MinValue rather than null.
            Assert.AreEqual(DateTime.MinValue, jan.ReleaseDate);
            Assert.AreEqual(new byte[] { 0xFF, 0xD8, 0xFF }, jan.Photo);
            // The joined value is "a", newline, newline, "c", newline: each stored line, the empty
            // one included, ends with a newline.
            Assert.AreEqual(string.Join(Environment.NewLine, "a", "", "c", ""), jan.Description);

            var anna = employees[1];
            // With no group or calendar, both names come back empty and CalendarYear is -1, unlike
            // the 0 that PRMaster4 leaves for an unmatched calendar.
            Assert.AreEqual("102|||-1", string.Join("|", anna.RcpID, anna.GroupName, anna.CalendarName, anna.CalendarYear));
            Assert.AreEqual(new DateTime(2012, 6, 30), anna.ReleaseDate);
            Assert.IsNull(anna.Photo);
        }

        [Test]
        public void EventLogEntryImporter_ReadsEventsInTimeOrderIncludingOneWithNoTypeOrTerminal()
        {
            var events = Importer<EventLogEntryImporter>(_databaseFile).GetEventLog();

            // Sorted by time. The earliest event has no type (code -1) and no terminal (empty name
            // and TAID) and is the deleted one; the last is the only edited one.
            Assert.AreEqual(new[]
            {
                "2012-03-15 07:55:00|-1|102|||True|False",
                "2012-03-15 08:30:05|0|101|Main gate|1/1/0|False|False",
                "2012-03-15 16:02:00|16|101|Main gate|1/1/0|False|True"
            }, events.Select(e => string.Join("|", e.EventDate.ToString("yyyy-MM-dd HH:mm:ss"), e.EventTypeCode, e.EmployeeRcpId,
                e.TerminalName, e.TerminalTaid, e.IsDeleted, e.IsEdited)).ToArray());
        }

        [Test]
        public void EventTypeImporter_MarksNonStandardEntriesAndExits()
        {
            var eventTypes = Importer<EventTypeImporter>(_databaseFile).GetEventTypes();

            // The predefined codes 0 and 16 are plain entry and exit; the two non-predefined types
            // are flagged as non-standard exit and non-standard entry respectively.
            Assert.AreEqual(new[]
            {
                "Entry|0|True|False|False",
                "Exit|16|True|False|False",
                "Custom exit|20|False|False|True",
                "Custom entry 1|21|False|True|False"
            }, eventTypes.Select(t => string.Join("|", t.Name, t.NumericCode, t.Predefined, t.NonStandardInput, t.NonStandardOutput)).ToArray());
        }

        [Test]
        public void CalendarImporter_ReadsDaysAndFlagsHolidays()
        {
            // Single also asserts that the database holds exactly one calendar.
            var calendar = Importer<CalendarImporter>(_databaseFile).GetCalendarData().Single();

            Assert.AreEqual("Standard|2012|Mon-Fri|", string.Join("|", calendar.Name, calendar.Year, calendar.Custom1, calendar.Custom2));
            // Days are sorted by Day. Each carries its calendar's name and year, and only the day
            // with code SW is flagged as a holiday.
            Assert.AreEqual(new[]
            {
                "Standard|2012|11/10|Working day 7-15|DR7|False",
                "Standard|2012|11/11|Public holiday|SW|True",
                "Standard|2012|11/12|Working day 7-15|DR7|False"
            }, calendar.CalendarDays.OrderBy(d => d.Day).Select(d => string.Join("|", d.CalendarName, d.CalendarYear, d.Month + "/" + d.Day,
                d.DayDefinitionName, d.DayDefinitionCode, d.isHoliday)).ToArray());
        }

        [Test]
        public void CalendarDayTypeImporter_ReadsDayDefinitionsWithTheirPeriods()
        {
            var dayTypes = Importer<CalendarDayTypeImporter>(_databaseFile).GetCalendarDayTypes();

            // Looked up by code, so the order in which the importer returns day types does not
            // matter.
            var workDay = dayTypes.Single(d => d.Code == "DR7");
            Assert.AreEqual("Working day 7-15|Mon-Fri||0|0", string.Join("|", workDay.Name, workDay.Custom1, workDay.Custom2, workDay.DayType, workDay.WorkingTimeType));
            // Color is a signed int, and unchecked is needed because the hex constant exceeds
            // int.MaxValue.
            Assert.AreEqual(unchecked((int)0xFFFF0000), workDay.Color);
            Assert.AreEqual(new DateTime(2000, 1, 1, 7, 0, 0), workDay.BeginWorkTime);
            Assert.AreEqual(new DateTime(2000, 1, 1, 5, 0, 0), workDay.DayDefBegin);
            Assert.AreEqual(new DateTime(2000, 1, 1, 23, 0, 0), workDay.DayDefEnd);
            // Times of day sit on one fixed date; EarlierEntryTime, which is not set, is
            // DateTime.MinValue.
            Assert.AreEqual(DateTime.MinValue, workDay.EarlierEntryTime);
            Assert.AreEqual("1|True|15|False|0", string.Join("|", workDay.OvertimeCalcType, workDay.BeginWorkPrecisionEnabled, workDay.BeginWorkPrecision,
                workDay.EndWorkPrecisionEnabled, workDay.EndWorkPrecision));
            Assert.AreEqual("True|False|True|False|True", string.Join("|", workDay.MarkAsLateArrival, workDay.MarkAsEarlyDeparture,
                workDay.IncludeLateStay, workDay.IncludeEarlyStay, workDay.MarkAsNightHours));

            // Single requires exactly one break, overtime, shift and constraint; Span compares
            // only hours and minutes.
            Assert.AreEqual("PP|Break|10:00-10:15", workDay.Breaks.Select(b => b.AttendanceTypeCode + "|" + b.AttendanceTypeName + "|" + Span(b.BeginPeriod, b.EndPeriod)).Single());
            Assert.AreEqual("N50|Overtime 50%|15:00-17:00", workDay.Overtimes.Select(o => o.AttendanceTypeCode + "|" + o.AttendanceTypeName + "|" + Span(o.BeginPeriod, o.EndPeriod)).Single());
            Assert.AreEqual("07:00-15:00", workDay.Shifts.Select(s => Span(s.BeginPeriod, s.EndPeriod)).Single());
            // The constraint's span runs from MinConstr to MaxConstr, and it carries the name of
            // its day definition.
            Assert.AreEqual("PR|Work|06:00-10:00|True|Working day 7-15", workDay.HoursAtWorkConstraints.Select(h => string.Join("|", h.AttendanceTypeCode,
                h.AttendanceTypeName, Span(h.MinConstr, h.MaxConstr), h.Trim, h.DayDefinitionName)).Single());

            var holiday = dayTypes.Single(d => d.Code == "SW");
            // The SW day definition is DayType 2, predefined, without night hours and without
            // breaks.
            Assert.AreEqual("2|True|False|0", string.Join("|", holiday.DayType, holiday.Predefined, holiday.MarkAsNightHours, holiday.Breaks.Count));
        }

        /// <summary>
        /// Formats both ends as 24-hour HH:mm, so their dates and seconds play no part in the
        /// comparison.
        /// </summary>
        private static string Span(DateTime begin, DateTime end)
        {
            return begin.ToString("HH:mm") + "-" + end.ToString("HH:mm");
        }

        [Test]
        public void AttendanceTypeImporter_RangeTypesLeaveOutOvertimeAndDayTypes()
        {
            var rangeTypes = Importer<AttendanceTypeImporter>(_databaseFile).GetRangeAttendanceTypes();

            // Range types name their start event type by name. The overtime type N50 and the day
            // types UW and CH are not among them.
            Assert.AreEqual(new[]
            {
                "PR|Work|Entry|True|True|" + unchecked((int)0xFF00FF00),
                "DS|Business trip|Custom entry 1|False|True|" + unchecked((int)0xFF0000FF),
                "PP|Break|Custom exit|True|False|" + unchecked((int)0xFFFFFFFF)
            }, rangeTypes.Select(t => string.Join("|", t.Code, t.Name, t.StartEventTypeName, t.Predefined, t.ToWorkTime, t.ColorCode)).ToArray());
            Assert.AreEqual("abroad", rangeTypes[1].Comment1);
        }

        [Test]
        public void AttendanceTypeImporter_OvertimeTypesAreThePredefinedOvertimeCodes()
        {
            var overtimeTypes = Importer<AttendanceTypeImporter>(_databaseFile).GetOvertimeAttendanceTypes();

            // N50 is the only overtime type, and its start event type is Exit.
            Assert.AreEqual("N50|Overtime 50%|Exit", overtimeTypes.Select(t => t.Code + "|" + t.Name + "|" + t.StartEventTypeName).Single());
        }

        [Test]
        public void AttendanceTypeImporter_DayTypeWithAnOvertimeCodeIsNoOvertimeType()
        {
            // A separate file, so the altered row cannot reach the shared database other tests
            // read.
            var databaseFile = BuildDatabase("rcpmaster2-day-overtime-code.db");
            using (var connection = new SqliteConnection("Data Source=" + databaseFile))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                // Gives the day type CH the predefined code OT2; the assertion below checks that
                // CH still does not appear as an overtime type.
                command.CommandText = "UPDATE AttendanceTypes SET PredefinedCode = @predefinedCode WHERE Code = @code";
                command.Parameters.AddWithValue("@predefinedCode", "OT2");
                command.Parameters.AddWithValue("@code", "CH");
                command.ExecuteNonQuery();
            }

            var overtimeTypes = Importer<AttendanceTypeImporter>(databaseFile).GetOvertimeAttendanceTypes();

            Assert.AreEqual("N50|Overtime 50%|Exit", overtimeTypes.Select(t => t.Code + "|" + t.Name + "|" + t.StartEventTypeName).Single());
        }

        [Test]
        public void AttendanceTypeImporter_AbsenceTypesAreTheDayTypes()
        {
            var absenceTypes = Importer<AttendanceTypeImporter>(_databaseFile).GetAbsenceAttendanceTypes();

            // UW has predefined code HOL and counts as leave; CH has no predefined code and does
            // not.
            Assert.AreEqual(new[] { "UW|Annual leave|HOL|True", "CH|Sick leave||False" },
                absenceTypes.Select(t => string.Join("|", t.Code, t.Name, t.PredefinedCode, t.IsLeave)).ToArray());
        }

        [Test]
        public void AttendanceTypeImporter_RangeTypeWithoutStartEventTypeStopsTheImport()
        {
            var databaseFile = BuildDatabase("rcpmaster2-no-start-event.db");
            using (var connection = new SqliteConnection("Data Source=" + databaseFile))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                // Clears the start event type of range type DS in this test's own database only.
                command.CommandText = "UPDATE AttendanceTypes SET BeginEventTypeID = NULL WHERE Code = @code";
                command.Parameters.AddWithValue("@code", "DS");
                command.ExecuteNonQuery();
            }

            // Assert.Throws<Exception> matches only the exact type Exception, not a type derived
            // from it.
            var error = Assert.Throws<Exception>(() => Importer<AttendanceTypeImporter>(databaseFile).GetRangeAttendanceTypes());

            // Only the start is checked: it holds the column BeginEventTypeID and the row's code
            // DS.
            StringAssert.StartsWith("Hiányzik egy Importálandó oszlop a paraméterben: BeginEventTypeID!: code:DS,", error.Message);
        }

        [Test]
        public void EmployeeCalendarDayImporter_ReadsDaysSetForAnEmployee()
        {
            var day = Importer<EmployeeCalendarDayImporter>(_databaseFile).GetEmployeeCalendarDayData().Single();

            // Employee 101 has one day set to the Public holiday definition with bounds
            // 08:00-16:00.
            Assert.AreEqual("101|2012-11-12|Public holiday|08:00-16:00", string.Join("|", day.RCPId, day.CorrectionDate.ToString("yyyy-MM-dd"),
                day.DayDefName, Span(day.DayDefBegin, day.DayDefEnd)));
        }

        [Test]
        public void EmployeeAbsenceImporter_ReadsAbsences()
        {
            var absence = Importer<EmployeeAbsenceImporter>(_databaseFile).GetEmployeeAbsencesData().Single();

            Assert.AreEqual("101|2012-03-20|Sick leave|flu", string.Join("|", absence.RcpID, absence.AbsenceDate.ToString("yyyy-MM-dd"),
                absence.AttendanceName, absence.Description));
        }

        [Test]
        public void EmployeeLeaveImporter_ReadsLeaveAllowances()
        {
            var leave = Importer<EmployeeLeaveImporter>(_databaseFile).GetEmployeeLeavesData().Single();

            Assert.AreEqual("101|UW|2012|26", string.Join("|", leave.EmployeeCode, leave.LeaveTypeCode, leave.Year, leave.DayCount));
        }

        [Test]
        public void EmployeeTranspondersImporter_ReadsCards()
        {
            var card = Importer<EmployeeTranspondersImporter>(_databaseFile).GetEmployeeTranspondersData().Single();

            // CardNumber is a string, so its leading zeros are kept; FactorTypeID joins as empty.
            Assert.AreEqual("101|0012345678|Blue card|", string.Join("|", card.EmployeeTAID, card.CardNumber, card.Description, card.FactorTypeID));
        }

        /// <summary>
        /// EmployeeGroups has a Custom2 column and no Custom3 column.
        /// </summary>
        [TestCase("Custom2", "EmployeeGroups", true)]
        [TestCase("Custom3", "EmployeeGroups", false)]
        public void ExistsFieldInDb_TellsWhetherTheColumnExists(string field, string table, bool exists)
        {
            var importer = Importer<GroupImporter>(_databaseFile);
            // The test opens the importer's connection itself before calling ExistsFieldInDb; the
            // using disposes it afterwards.
            using (var connection = importer.DbConnection)
            {
                connection.Open();

                Assert.AreEqual(exists, importer.ExistsFieldInDb(field, table));
            }
        }
    }
}
