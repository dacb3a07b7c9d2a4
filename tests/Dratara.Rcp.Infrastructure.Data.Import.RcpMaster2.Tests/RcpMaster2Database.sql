-- A small legacy database: the tables and columns that the importers' queries name, declared with
-- Access's types (the OleDb stand-in returns values by these declared types), and a few rows.

CREATE TABLE EmployeeGroups (EmployeeGroupID INTEGER PRIMARY KEY, Name TEXT(50), Custom1 TEXT(50), Custom2 TEXT(50));
INSERT INTO EmployeeGroups VALUES (1, 'Production', 'Hall A', NULL);
INSERT INTO EmployeeGroups VALUES (2, 'Office', NULL, NULL);

CREATE TABLE Calendars (CalendarID INTEGER PRIMARY KEY, Year SMALLINT, Name TEXT(50), Custom1 TEXT(50), Custom2 TEXT(50));
INSERT INTO Calendars VALUES (1, 2012, 'Standard', 'Mon-Fri', NULL);

CREATE TABLE Employees (EmployeeID INTEGER PRIMARY KEY, FirstName TEXT(50), LastName TEXT(50), EmployeeGroupID INTEGER, CalendarID INTEGER,
    EmployeeTAID TEXT(20), EmploymentDate DATETIME, DismissedDate DATETIME, Email TEXT(100),
    Custom1 TEXT(50), Custom2 TEXT(50), Custom3 TEXT(50), Custom4 TEXT(50), Photo LONGBINARY);
INSERT INTO Employees VALUES (1, 'Jan', 'Kowalski', 1, 1, '101', '2010-02-01 00:00:00', NULL, NULL, 'a', NULL, 'c', NULL, X'FFD8FF');
INSERT INTO Employees VALUES (2, 'Anna', 'Nowak', NULL, NULL, '102', NULL, '2012-06-30 00:00:00', NULL, NULL, NULL, NULL, NULL, NULL);

CREATE TABLE EventTypes (EventTypeID INTEGER PRIMARY KEY, EventCode SMALLINT, Name TEXT(50), Predefined BIT, PredefinedCode TEXT(10));
INSERT INTO EventTypes VALUES (1, 0, 'Entry', 1, 'IN');
INSERT INTO EventTypes VALUES (2, 16, 'Exit', 1, 'OUT');
INSERT INTO EventTypes VALUES (3, 20, 'Custom exit', 0, 'CEX');
INSERT INTO EventTypes VALUES (4, 21, 'Custom entry 1', 0, 'CE1');

CREATE TABLE ControlPoints (ControlPointID INTEGER PRIMARY KEY, Name TEXT(50), ControlPointTAID TEXT(20));
INSERT INTO ControlPoints VALUES (1, 'Main gate', '1/1/0');

CREATE TABLE Events (EventID INTEGER PRIMARY KEY, DateTime DATETIME, EmployeeID INTEGER, ControlPointID INTEGER, EventTypeID INTEGER, Deleted BIT, Edited BIT);
INSERT INTO Events VALUES (1, '2012-03-15 08:30:05', 1, 1, 1, 0, 0);
INSERT INTO Events VALUES (2, '2012-03-15 16:02:00', 1, 1, 2, 0, 1);
INSERT INTO Events VALUES (3, '2012-03-15 07:55:00', 2, NULL, NULL, NULL, NULL);

CREATE TABLE DayDefinitions (DayDefinitionID INTEGER PRIMARY KEY, Name TEXT(50), Custom1 TEXT(50), Custom2 TEXT(50), DayType SMALLINT, Code TEXT(10),
    Color SMALLINT, WorkingTimeType SMALLINT, BeginWorkTime DATETIME, FinalBeginWorkTime DATETIME, EarlierEntryTime DATETIME, EndWorkTime DATETIME,
    EarlyEndWorkTime DATETIME, LaterExitTime DATETIME, NightTimeBegin DATETIME, NightTimeEnd DATETIME, OvertimeCalcType SMALLINT, Predefined BIT,
    UnlimitedWorkTimeDayNorm DATETIME, BeginWorkPrecisionEnabled BIT, BeginWorkPrecision SMALLINT, EndWorkPrecisionEnabled BIT, EndWorkPrecision SMALLINT,
    BeginWorkMargin SMALLINT, EndWorkMargin SMALLINT, BeginEndUnlimitedDay DATETIME, LatestEventStillInDef DATETIME, EarliestEventStillInDef DATETIME,
    TimeForExit SMALLINT, EndUnlimitedDayOffset SMALLINT, SunAndHolidayCountBegin DATETIME, NightZeroOption BIT);
INSERT INTO DayDefinitions VALUES (1, 'Working day 7-15', 'Mon-Fri', NULL, 0, 'DR7', -2048, 0, '2000-01-01 07:00:00', '2000-01-01 07:15:00', NULL, '2000-01-01 15:00:00',
    NULL, '2000-01-01 17:00:00', '2000-01-01 22:00:00', '2000-01-01 06:00:00', NULL, 0,
    NULL, 1, 15, 0, NULL,
    1, 1, NULL, '2000-01-01 23:00:00', '2000-01-01 05:00:00',
    0, 0, '2000-01-01 06:00:00', NULL);
INSERT INTO DayDefinitions VALUES (2, 'Public holiday', NULL, NULL, 2, 'SW', 31, 0, NULL, NULL, NULL, NULL,
    NULL, NULL, NULL, NULL, NULL, 1,
    NULL, NULL, NULL, NULL, NULL,
    NULL, NULL, NULL, NULL, NULL,
    NULL, NULL, NULL, 1);

CREATE TABLE CalendarDays (CalendarID INTEGER, Month SMALLINT, Day SMALLINT, DayDefinitionID INTEGER);
INSERT INTO CalendarDays VALUES (1, 11, 10, 1);
INSERT INTO CalendarDays VALUES (1, 11, 11, 2);
INSERT INTO CalendarDays VALUES (1, 11, 12, 1);

CREATE TABLE AttendanceTypes (AttendanceTypeID INTEGER PRIMARY KEY, Name TEXT(50), Custom1 TEXT(50), Custom2 TEXT(50), Code TEXT(10), ToLeaveAllowance BIT,
    ToWorkTime BIT, Color SMALLINT, Holiday BIT, PeriodType SMALLINT, BeginEventTypeID INTEGER, Predefined BIT, PredefinedCode TEXT(10));
INSERT INTO AttendanceTypes VALUES (1, 'Work', NULL, NULL, 'PR', 0, 1, 2016, 0, 0, 1, 1, 'WORK');
INSERT INTO AttendanceTypes VALUES (2, 'Business trip', 'abroad', NULL, 'DS', 0, 1, 31, 0, 0, 4, 0, NULL);
INSERT INTO AttendanceTypes VALUES (3, 'Break', NULL, NULL, 'PP', 0, 0, -1, 0, 0, 3, 1, 'BREAK');
INSERT INTO AttendanceTypes VALUES (4, 'Overtime 50%', NULL, NULL, 'N50', 0, 1, -2048, 0, 0, 2, 1, 'OT1');
INSERT INTO AttendanceTypes VALUES (5, 'Annual leave', NULL, NULL, 'UW', 1, 1, 31, 1, 1, NULL, 1, 'HOL');
INSERT INTO AttendanceTypes VALUES (6, 'Sick leave', NULL, NULL, 'CH', 0, 0, -2048, 0, 1, NULL, 0, NULL);

CREATE TABLE DayDefinitionPeriods (DayDefinitionPeriodID INTEGER PRIMARY KEY, DayDefinitionID INTEGER, Type SMALLINT, AttendanceTypeId INTEGER,
    BeginPeriod DATETIME, EndPeriod DATETIME, Trim BIT);
INSERT INTO DayDefinitionPeriods VALUES (1, 1, 0, 3, '2000-01-01 10:00:00', '2000-01-01 10:15:00', NULL);
INSERT INTO DayDefinitionPeriods VALUES (2, 1, 1, 4, '2000-01-01 15:00:00', '2000-01-01 17:00:00', NULL);
INSERT INTO DayDefinitionPeriods VALUES (3, 1, 2, 1, '2000-01-01 06:00:00', '2000-01-01 10:00:00', 1);
INSERT INTO DayDefinitionPeriods VALUES (4, 1, 3, NULL, '2000-01-01 07:00:00', '2000-01-01 15:00:00', NULL);

CREATE TABLE EmployeeCalendarDays (EmployeeID INTEGER, CalendarID INTEGER, Month SMALLINT, Day SMALLINT, DayDefinitionID INTEGER,
    DayDefinitionBeginHour DATETIME, DayDefinitionEndHour DATETIME);
INSERT INTO EmployeeCalendarDays VALUES (1, 1, 11, 12, 2, '2012-11-12 08:00:00', '2012-11-12 16:00:00');

CREATE TABLE EmployeeAbsences (EmployeeAbsenceID INTEGER PRIMARY KEY, EmployeeID INTEGER, AttendanceTypeID INTEGER, AbsenceDate DATETIME, Custom1 TEXT(50));
INSERT INTO EmployeeAbsences VALUES (1, 1, 6, '2012-03-20 00:00:00', 'flu');

CREATE TABLE EmployeeHolidays (EmployeeHolidayID INTEGER PRIMARY KEY, EmployeeID INTEGER, AttendanceTypeID INTEGER, Year SMALLINT, NumDays SMALLINT);
INSERT INTO EmployeeHolidays VALUES (1, 1, 5, 2012, 26);

CREATE TABLE EmployeeTransponders (TransponderID INTEGER PRIMARY KEY, UserID INTEGER, EmployeeTAID TEXT(20), TransponderNo TEXT(20), Comment1 TEXT(50),
    DescriptiveName TEXT(50), Comment2 TEXT(50));
INSERT INTO EmployeeTransponders VALUES (1, 7, '101', '0012345678', 'c1', 'Blue card', NULL);
