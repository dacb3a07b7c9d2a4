/*
 * Runs PRMaster4ImportSource over fixture files in the test directory. Each test builds a source
 * for one file with OverwriteData on, calls one Get method and flattens the results into
 * pipe-joined strings, so a single AreEqual compares every field in order. The kind of file
 * decides which object types the source reports. The configuration export feeds the group,
 * employee, terminal, event type and card readers, while both events files feed only the event
 * log. The last test checks the constructor's parameter check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NUnit.Framework;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.Entities;
using Dratara.Rcp.Infrastructure.Data.Import.PRMaster;
using Dratara.Rcp.Infrastructure.Data.Import.PRMaster4;

namespace Dratara.Rcp.Infrastructure.Data.Import.PRMaster4.Tests
{
    /// <summary>
    /// Runs PRMaster4ImportSource over the three kinds of export file beside these tests: a
    /// configuration export, an events export (both XML) and an events text file.
    /// </summary>
    [TestFixture]
    public class PRMaster4ImportSourceTests
    {
        /// <summary>
        /// The file name is resolved against TestDirectory, so the fixture files must be copied
        /// beside the test assembly.
        /// </summary>
        private static PRMaster4ImportSource Source(string fileName)
        {
            return new PRMaster4ImportSource(new PRMaster4ImportSourceParameters
            {
                FilePath = Path.Combine(TestContext.CurrentContext.TestDirectory, fileName),
                OverwriteData = true
            });
        }

        /// <summary>
        /// The type names are joined in the order GetSupportedObjectTypes returns them, so the
        /// order is checked as well as the set.
        /// </summary>
        [TestCase("configuration.xml", "Group,Employee,Terminal,EventType,EmployeeAuthenticationFactor")]
        [TestCase("events.xml", "EventLog")]
        [TestCase("events.txt", "EventLog")]
        public void GetSupportedObjectTypes_FollowsTheKindOfFile(string fileName, string expected)
        {
            var types = Source(fileName).GetSupportedObjectTypes();

            Assert.AreEqual(expected, string.Join(",", types.Select(t => t.Name)));
        }

        [Test]
        public void GetGroups_ReadsGroups()
        {
            var groups = Source("configuration.xml").GetGroups();

            // String concatenation turns a null comment into an empty string, so a null comment
            // and an empty one read the same here.
            Assert.AreEqual(new[] { "Production|Hall A|", "Office||" }, groups.Select(g => g.Name + "|" + g.Comment1 + "|" + g.Comment2).ToArray());
        }

        [Test]
        public void GetEmployees_ReadsUsersNotDeletedWithTheirGroups()
        {
            var employees = Source("configuration.xml").GetEmployees();

            // Each employee carries its group's name, and the two expected users are listed in
            // file order.
            Assert.AreEqual(new[] { "101|Jan|Kowalski|Production", "102|Anna|Nowak|Office" },
                employees.Select(e => string.Join("|", e.RcpID, e.FirstName, e.LastName, e.GroupName)).ToArray());
            // Every description line, including the last, ends with Environment.NewLine.
            Assert.AreEqual("Hall A" + Environment.NewLine + "night shifts" + Environment.NewLine, employees[0].Description);
            // Without a list of the program's employees, no calendar is set.
            Assert.IsNull(employees[0].CalendarName);
        }

        [Test]
        public void GetEmployees_TakesTheCalendarOfTheProgramsEmployeeWithTheSameRcpId()
        {
            // Only RcpID and Calendar are filled; the match is made on RcpID "102".
            var programEmployees = new List<Employee>
            {
                new Employee { RcpID = "102", Calendar = new Calendar { Name = "Office hours", Year = 2012 } }
            };

            var employees = Source("configuration.xml").GetEmployees(programEmployees);

            // 101 has no matching program employee, so its CalendarName joins as empty and its
            // CalendarYear stays 0.
            Assert.AreEqual(new[] { "101||0", "102|Office hours|2012" },
                employees.Select(e => string.Join("|", e.RcpID, e.CalendarName, e.CalendarYear)).ToArray());
        }

        [Test]
        public void GetTerminalData_NamesTerminalsAndReadersBySectionAndNumber()
        {
            var terminals = Source("configuration.xml").GetTerminalData();

            // Each name is the TAID in brackets followed by the reader's name; the second reader
            // is neither active nor a terminal.
            Assert.AreEqual(new[] { "1/1/0|[1/1/0] Main entrance|True|True", "1/3/1|[1/3/1] Store door|False|False" },
                terminals.Select(t => string.Join("|", t.TerminalTaid, t.TerminalName, t.IsActive, t.IsTerminal)).ToArray());
            Assert.AreEqual("Ground floor" + Environment.NewLine, terminals[0].TerminalDescription);
        }

        [Test]
        public void GetEventTypes_ReadsReaderTypes()
        {
            var eventTypes = Source("configuration.xml").GetEventTypes();

            Assert.AreEqual(new[] { "1|Entry", "2|Exit" }, eventTypes.Select(t => t.NumericCode + "|" + t.Name).ToArray());
        }

        [Test]
        public void GetEmployeesCards_ReadsCardsAndNumericAndEncryptedKeypadPins()
        {
            var cards = Source("configuration.xml").GetEmployeesCards();

            // 101 has two factors, a card of FactorTypeID 0 and a keypad PIN of type 1; 102 has
            // only a PIN.
            Assert.AreEqual(new[] { "101|12345678|0", "101|4321|1", "102|1234|1" },
                cards.Select(c => string.Join("|", c.EmployeeTAID, c.CardNumber, c.FactorTypeID)).ToArray());
        }

        [Test]
        public void GetEventLog_ReadsEventsFromTheXmlExport()
        {
            var events = Source("events.xml").GetEventLog();

            // The XML export gives event codes 1 and 2, employee 1 and terminal 1001 for its two
            // events.
            Assert.AreEqual(new[] { "2012-03-15 08:30:05|1|1|1001", "2012-03-15 16:02:00|2|1|1001" },
                events.Select(e => string.Join("|", e.EventDate.ToString("yyyy-MM-dd HH:mm:ss"), e.EventTypeCode, e.EmployeeRcpId, e.TerminalTaid)).ToArray());
        }

        [Test]
        public void GetEventLog_ReadsEventsFromTheTextFileSkippingTheHeaderAndBlankLines()
        {
            var events = Source("events.txt").GetEventLog();

            // The text file gives the same two times but its own codes: 0 and 16, employee 101 and
            // terminal 1.
            Assert.AreEqual(new[] { "2012-03-15 08:30:05|0|101|1", "2012-03-15 16:02:00|16|101|1" },
                events.Select(e => string.Join("|", e.EventDate.ToString("yyyy-MM-dd HH:mm:ss"), e.EventTypeCode, e.EmployeeRcpId, e.TerminalTaid)).ToArray());
        }

        /// <summary>
        /// An empty parameters type that is not PRMaster4ImportSourceParameters.
        /// </summary>
        private class OtherParameters : IImportSourceParameters
        {
        }

        [Test]
        public void Constructor_RejectsParametersOfAnotherSource()
        {
            var error = Assert.Throws<ArgumentException>(() => new PRMaster4ImportSource(new OtherParameters()));

            // ParamName shows that the rejection names the constructor's parameters argument.
            Assert.AreEqual("parameters", error.ParamName);
        }
    }
}
