/*
 * An NUnit fixture runs WDToEventAssigner over a month of timed events for one employee and a
 * single work day, then checks the result. TestSetup builds 46 events that alternate between two
 * event types at two control points. It also builds one shifted work day definition wrapped in a
 * TaWorkDay and two fresh output lists. It writes all of these straight into the assigner's public
 * properties. The test then calls AssignWorkDaysToEvents and passes the assigner's three event
 * lists to HasComplementaryElements. TestSetup must run before AssignWorkDaysToEvents, because the
 * constructor sets none of those lists and TestSetup is an ordinary method, not an NUnit [SetUp]
 * hook.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TAAlgorithmPhases.WorkDaysToEventsAssigner
{
    /// <summary>
    /// Marks the class for NUnit discovery. It has no [SetUp] or [TearDown] methods, so each test
    /// prepares its own state by calling TestSetup itself.
    /// </summary>
    [TestFixture]
    public class WDToEventsAssignerTest
    {
        /// <summary>
        /// The object under test. The fixture reaches it only through its list properties
        /// (WorkDaysList, EventList, AssignedEvents, NotAssignedEvents) and AssignWorkDaysToEvents.
        /// </summary>
        private WDToEventAssigner _workdayToeventAssigner;
        /// <summary>
        /// NUnit by default creates one fixture instance and runs every test method on it. This
        /// single assigner is therefore shared by all tests in the class, and each test has to
        /// reset its lists through TestSetup rather than rely on a fresh object.
        /// </summary>
        public WDToEventsAssignerTest()
        {
            _workdayToeventAssigner = new WDToEventAssigner();
        }

        /// <summary>
        /// Builds the input data and installs it on the shared assigner. Each call replaces all
        /// four lists with new instances, so calling it once per test keeps earlier runs' events
        /// and work days out of the next assertion. Because it is not marked [SetUp], a new test
        /// that forgets to call it runs against null or stale lists.
        /// </summary>
        private void TestSetup()
        {
            // Holds the events in ascending EventDate order and strictly alternating between type
            // id 1 and type id 2. Any reordering here changes the sequence the assigner receives.
            var e = new List<TaEvent>();
            // A single TaEmployee built with default values. All 46 events reference this same
            // instance, so every event belongs to one employee by reference as well as by value.
            var emp = new TaEmployee();
            // Each event gets its own new TaControlPoint and TaEventType instances. Two events
            // with identical type fields are therefore still distinct objects; only EventTypeId,
            // EventCode and the other field values tie them together. This first pair runs from
            // 13:54:30 to 22:00:40 on the same calendar day, a span of 8:06:10.
            var e11 = new TaEvent {
                    EventID = 139, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-02 13:54:30"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e11);
            // Type id 2 events carry EventCode 16 and ControlPointTaid "4". Type id 1 events carry
            // EventCode 0 and ControlPointTaid "3". This split holds for every event in the list.
            var e12 = new TaEvent {
                    EventID = 140, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-02 22:00:40"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e12);
            // This event and the next are the only two whose EventDate falls on the same calendar
            // date as the work day's StartDateTime. They span 13:49:50 to 23:01:00, which is
            // 9:11:10, or 1:11:10 more than the definition's eight-hour WorkHoursNorm.
            var e13 = new TaEvent {
                    EventID = 141, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-03 13:49:50"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e13);
            var e14 = new TaEvent {
                    EventID = 142, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-03 23:01:00"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e14);
            // The third afternoon pair runs from 13:01:00 to 22:01:10, 9:00:10. After it the list
            // skips two calendar days with no events at all.
            var e15 = new TaEvent {
                    EventID = 143, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-04 13:01:00"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e15);
            var e16 = new TaEvent {
                    EventID = 144, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-04 22:01:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e16);
            // The pattern switches to morning pairs. This one runs from 05:52:50 to 14:07:00 on
            // the same day, 8:14:10. Its start falls before the 05:00 shown by the work day
            // definition's DayDefBegin time only by date, not by time of day, since 05:52:50 is
            // later than 05:00.
            var e17 = new TaEvent {
                    EventID = 145, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-07 05:52:50"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e17);
            var e18 = new TaEvent {
                    EventID = 146, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-07 14:07:00"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e18);
            var e19 = new TaEvent {
                    EventID = 147, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-08 06:02:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e19);
            var e20 = new TaEvent {
                    EventID = 148, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-08 14:20:40"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e20);
            var e21 = new TaEvent {
                    EventID = 149, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-09 05:21:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e21);
            var e22 = new TaEvent {
                    EventID = 150, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-09 13:27:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e22);
            var e23 = new TaEvent {
                    EventID = 151, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-10 13:29:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e23);
            var e24 = new TaEvent {
                    EventID = 152, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-10 22:27:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e24);
            var e25 = new TaEvent {
                    EventID = 153, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-11 13:59:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e25);
            var e26 = new TaEvent {
                    EventID = 154, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-11 22:02:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e26);
            // Morning pairs resume after another two-day gap with no events. This one runs from
            // 05:54:20 to 13:21:20, 7:27:00, which is shorter than the eight-hour WorkHoursNorm.
            var e27 = new TaEvent {
                    EventID = 155, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-14 05:54:20"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e27);
            var e28 = new TaEvent {
                    EventID = 156, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-14 13:21:20"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e28);
            var e29 = new TaEvent {
                    EventID = 157, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-15 06:01:20"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e29);
            var e30 = new TaEvent {
                    EventID = 158, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-15 14:51:20"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e30);
            var e31 = new TaEvent {
                    EventID = 159, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-16 05:50:30"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e31);
            var e32 = new TaEvent {
                    EventID = 160, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-16 14:00:40"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e32);
            var e33 = new TaEvent {
                    EventID = 161, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-17 05:39:50"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e33);
            var e34 = new TaEvent {
                    EventID = 162, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-17 14:09:00"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e34);
            var e35 = new TaEvent {
                    EventID = 163, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-18 06:01:00"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e35);
            var e36 = new TaEvent {
                    EventID = 164, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-18 14:41:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e36);
            // Overnight pairs start here. The entry at 22:01:50 is closed by the exit at 06:02:00
            // on the next calendar date, 8:00:10 later. From here, grouping events only by the
            // calendar date of EventDate would put the two halves of each pair on different dates.
            var e37 = new TaEvent {
                    EventID = 165, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-21 22:01:50"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e37);
            var e38 = new TaEvent {
                    EventID = 166, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-22 06:02:00"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e38);
            // This night pair and the next ones also start after the 22:00 NightTimeBegin time of
            // day and end near or after the 06:00 NightTimeEnd time. For example, 21:54:10 to
            // 06:02:40 is 8:08:30, and only its first 5:50 falls before 22:00.
            var e39 = new TaEvent {
                    EventID = 167, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-22 21:54:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e39);
            var e40 = new TaEvent {
                    EventID = 168, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-23 06:02:40"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e40);
            var e41 = new TaEvent {
                    EventID = 169, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-23 21:21:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e41);
            var e42 = new TaEvent {
                    EventID = 170, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-24 06:56:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e42);
            var e43 = new TaEvent {
                    EventID = 171, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-24 21:45:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e43);
            var e44 = new TaEvent {
                    EventID = 172, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-25 07:21:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e44);
            var e45 = new TaEvent {
                    EventID = 173, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-25 21:50:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e45);
            // This exit at 06:04:10 is followed on the same calendar date by a new entry at
            // 14:00:20, only 7:56:10 later. That gives two separate pairs touching one date, one
            // ending in the morning and one starting in the afternoon.
            var e46 = new TaEvent {
                    EventID = 174, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-26 06:04:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e46);
            // An afternoon pair inside the night-shift stretch, from 14:00:20 to 22:21:20,
            // 8:21:00. It is followed by a calendar day with no events.
            var e47 = new TaEvent {
                    EventID = 175, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-26 14:00:20"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e47);
            var e48 = new TaEvent {
                    EventID = 176, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-26 22:21:20"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e48);
            // Morning pairs resume and run to the end of the list. This one is 05:41:20 to
            // 14:01:20, exactly 8:20:00.
            var e49 = new TaEvent {
                    EventID = 177, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-28 05:41:20"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e49);
            var e50 = new TaEvent {
                    EventID = 178, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-28 14:01:20"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e50);
            var e51 = new TaEvent {
                    EventID = 179, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-29 05:00:30"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e51);
            var e52 = new TaEvent {
                    EventID = 180, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-29 13:20:40"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e52);
            var e53 = new TaEvent {
                    EventID = 181, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-30 05:45:50"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e53);
            var e54 = new TaEvent {
                    EventID = 182, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-30 14:09:00"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
            e.Add(e54);
            var e55 = new TaEvent {
                    EventID = 183, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 0, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-31 06:01:00"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}};
            e.Add(e55);
            // The last event, with id 184, closes the 23rd pair. Ids run from 139 to 184 without
            // gaps, which gives 46 events in total.
            var e56 = new TaEvent {
                    EventID = 184, AnEmployee = emp, EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "" ,IpPort = 0}, EventDate = DateTime.Parse("2013-01-31 13:01:10"), IsDeleted = false, TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}};
                    e.Add(e56);
            // A new list replaces any earlier one, so repeated TestSetup calls do not pile up work
            // days from previous runs.
            _workdayToeventAssigner.WorkDaysList = new List<TaWorkDay>();
            // WorkDayDate matches wd1.StartDateTime. StartWork and EndWork lie on year 1 and are
            // exactly one day apart, a 24-hour span. DayDefBegin and DayDefEnd are equal, so their
            // difference is zero. NightTimeEnd is 16 hours earlier than NightTimeBegin on the same
            // date. The "01/01/0001" strings parse to the same value in day-first and month-first
            // cultures. The precision flags are off even though both precision values are 30. All
            // breaks, overtimes, shifts and constraint lists start empty.
            var wdd1 = new TaCalendarWorkDayDef
                {
                    WorkDayDate = DateTime.Parse("2013-01-03 00:00:00"),
                    DayDefinitionId = 23,
                    Code = "DR1",
                    Name = "Dzień roboczy 3 zmiany",
                    ColorCode = 100,
                    WorkDayType = TaWorkDayType.WorkDay,
                    WorkingTimeType = TaWorkingTimeType.Shifted,
                    DayDefBegin = DateTime.Parse("2006-11-20 05:00:00"),
                    DayDefEnd = DateTime.Parse("2006-11-20 05:00:00"),
                    StartWork  = DateTime.Parse("0001-01-01 00:00:00"),
                    EndWork = DateTime.Parse("0001-01-02 00:00:00"),
                    TimeForExit = 90,
                    LaterExitTime= DateTime.Parse("01/01/0001 00:00:00"),
                    EarlierEntryTime  = DateTime.Parse("01/01/0001 00:00:00"),
                    OvertimeCalcType = 1,
                    WorkHoursNorm = TimeSpan.Parse("08:00:00"),
                    NightTimeBegin = DateTime.Parse("2006-11-20 22:00:00"),
                    NightTimeEnd  = DateTime.Parse("2006-11-20 06:00:00"),
                    NumberOfShifts  = 0,
                    BegFirstShiftDate  = DateTime.Parse("0001-01-01 00:00:00"),
                    BegEndWorkHour = DateTime.Parse("2006-11-20 05:00:00"),
                    BeginWorkPrecisionEnabled = false,
                    EndWorkPrecisionEnabled  = false,
                    BeginWorkPresision = 30,
                    EndWorkPrecision = 30,
                    BeginWorkMargin = 5,
                    EndWorkMargin = 25,
                    DelayAfterTime  = DateTime.Parse("01/01/0001 00:00:00"),
                    EarlierExitBeforeTime = DateTime.Parse("01/01/0001 00:00:00"),
                    Breaks  = new List<TaAttendanceInterval>(),
                    Overtimes  = new List<TaAttendanceInterval>(),
                    Shifts = new List<TaAttendanceInterval>(),
                    ListNormativeMinConstraints  = new List<TaConstraint>(),
                    ListNormativeMaxConstraints  = new List<TaConstraint>(),
                    
                };
            // Only StartDateTime and WorkDayDef are set; every other TaWorkDay member keeps its
            // default. StartDateTime is midnight of the same date as wdd1.WorkDayDate.
            var wd1 = new TaWorkDay
                {
                    StartDateTime = DateTime.Parse("2013-01-03 00:00:00"),
                    WorkDayDef = wdd1,
                };
            // This is the only work day in the list. 44 of the 46 events fall on other calendar
            // dates, so the data covers far more days than the assigner is given work days for.
            _workdayToeventAssigner.WorkDaysList.Add(wd1);
            // Assigns the same list object built above, not a copy. Any change the assigner makes
            // to EventList is visible through e, and the other way round.
            _workdayToeventAssigner.EventList = e;
            // Both output lists start new and empty before the run. Whatever they hold after
            // AssignWorkDaysToEvents comes only from that call.
            _workdayToeventAssigner.AssignedEvents = new List<TaEvent>();
            _workdayToeventAssigner.NotAssignedEvents = new List<TaEvent>();
        }

        /// <summary>
        /// The single test in the fixture. It checks that the assignment runs and that its output
        /// lists relate to the input list as HasComplementaryElements requires.
        /// </summary>
        [Test]
        public void HasAnythingToBeAssign()
        {
            // Must come first: it fills the input lists and clears the outputs on the shared
            // assigner instance.
            TestSetup();
            // Runs the assignment over the 46 events and the single work day installed by
            // TestSetup. Any exception it throws fails the test before the asserts run.
            _workdayToeventAssigner.AssignWorkDaysToEvents();
            // TestSetup set both input properties to non-null lists. These two checks can fail
            // only if AssignWorkDaysToEvents replaces them with null.
            Assert.IsNotNull(_workdayToeventAssigner.EventList);
            Assert.IsNotNull(_workdayToeventAssigner.WorkDaysList);
            // The test's real condition. HasComplementaryElements is called on AssignedEvents with
            // NotAssignedEvents and the full EventList as arguments, and the test passes only if
            // it returns true for the lists left after the run.
            Assert.IsTrue(_workdayToeventAssigner.AssignedEvents.HasComplementaryElements(_workdayToeventAssigner.NotAssignedEvents,_workdayToeventAssigner.EventList));
        }
    }
}
