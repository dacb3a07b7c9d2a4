/*
 * Reads calendars from the DbConnection into CalendarData objects, each holding its full list of
 * days. GetCalendarData drives the work. For each row of Calendars it first calls GetHolidays to
 * collect that calendar's days whose day definition has DayType 2. It then calls GetCalendarDays,
 * which loads every day of the calendar and flags a day as holiday when CheckIfThisIsHoliday finds
 * the same month and day in that holiday list. All queries share one connection: the helpers only
 * open it, and GetCalendarData closes it once in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    /// <summary>
    ///   Class for importing calendar data
    /// </summary>
    public class CalendarImporter : ABCAccessDbImporter, ICalendarImporter
    {
        /// <summary>
        ///   Gets or sets the DB Connection
        /// </summary>
        public override OleDbConnection DbConnection { get; set; }

        #region Implementation of ICalendarImporter
        /// <summary>
        ///   Gets the calendar data to be exported
        /// </summary>
        /// <returns>a calendar data list</returns>
        public IList<CalendarData> GetCalendarData()
        {
            var calendarDataList = new List<CalendarData>();
            // Only Custom1 and Custom2 are checked for DBNull below. Year, Name and CalendarID are
            // read directly, so they must be present.
            const string calendarSqlStatement = "SELECT CalendarID, Year, Name, Custom1, Custom2 FROM Calendars";
            using (var getCalendarDataCommand = new OleDbCommand(calendarSqlStatement))
            {
                try
                {
                    getCalendarDataCommand.Connection = DbConnection;
                    // Does nothing when the connection is already open or its connection string is
                    // empty (see Extensions).
                    this.TryOpenConnection();
                    using (var calendarsDataReader = getCalendarDataCommand.ExecuteReader())
                    {
                        while (calendarsDataReader != null && calendarsDataReader.Read())
                        {
                            // Year goes through ToString and Int16.Parse, so any numeric column
                            // type works. For example, 2015 becomes short 2015, while a value
                            // above 32767 throws OverflowException.
                            var year = Int16.Parse(calendarsDataReader["Year"].ToString());
                            var name = (string) calendarsDataReader["Name"];
                            // A DBNull custom field becomes string.Empty, so CalendarData gets no
                            // null from these two columns.
                            var comment1 = calendarsDataReader["Custom1"] is DBNull ? string.Empty : (string) calendarsDataReader["Custom1"];
                            var comment2 = calendarsDataReader["Custom2"] is DBNull ? string.Empty : (string) calendarsDataReader["Custom2"];

                            var calendarDataItem = new CalendarData {Year = year, Name = name, Custom1 = comment1, Custom2 = comment2};

                            var calendarId = Int16.Parse(calendarsDataReader["CalendarID"].ToString());
                            // Holidays are loaded before the days because GetCalendarDays marks
                            // each day by looking it up in this list.
                            var holidaysList = GetHolidays(name, year, calendarId);

                            // Both helpers run while calendarsDataReader is still open on the same
                            // connection; they reopen nothing and close nothing.
                            calendarDataItem.CalendarDays = GetCalendarDays(name, year, calendarId, holidaysList);


                            calendarDataList.Add(calendarDataItem);
                        }

                        // Returning inside the using and the try disposes the reader first; the
                        // connection is then closed in the finally block.
                        return calendarDataList;
                    }
                }
                finally
                {
                    // Runs on success and on any exception, such as a failed Int16.Parse, and does
                    // nothing if the connection is not open.
                    this.TryCloseConnection();
                }
            }
        }

        /// <summary>
        /// Turns each day row of one calendar, joined to its day definition, into a
        /// CalendarDayData. The calendar name and year come from the parameters, not from the
        /// query.
        /// </summary>
        private List<CalendarDayData> GetCalendarDays(string calname, int year, short calid, List<CalendarDayData> holidaylist)
        {
            var resultList = new List<CalendarDayData>();
            const string calendarDaySqlStatement = "SELECT CalendarDays.CalendarID As CalendarID, CalendarDays.[Month] As CalMonth, CalendarDays.[Day] As CalDay, DayDefinitions.DayType AS DayType, " +
                                                   "DayDefinitions.[Code] as DayDefCode, DayDefinitions.Name As DayDefName " +
                                                   "FROM DayDefinitions INNER JOIN CalendarDays ON DayDefinitions.DayDefinitionID = CalendarDays.DayDefinitionID WHERE CalendarDays.CalendarID=@CALID";
            using (var getCalendarDayDataCommand = new OleDbCommand(calendarDaySqlStatement))
            {
                // OleDbCommand binds parameters by position, so this one value fills the single
                // @CALID placeholder. The short id is widened to an OLE DB Integer.
                getCalendarDayDataCommand.Parameters.Add("@CALID", OleDbType.Integer).Value = calid;
                getCalendarDayDataCommand.Connection = DbConnection;
                // When called from GetCalendarData the connection is already open, so this is a
                // no-op there; this helper never closes it.
                this.TryOpenConnection();
                using (var calendarDaysReader = getCalendarDayDataCommand.ExecuteReader())
                {
                    while (calendarDaysReader !=null && calendarDaysReader.Read())
                    {
                        var month = Int16.Parse(calendarDaysReader["CalMonth"].ToString());
                        var day = Int16.Parse(calendarDaysReader["CalDay"].ToString());
                        // DayDefCode may be null and becomes string.Empty. DayDefName is cast
                        // directly and must not be null.
                        var code = calendarDaysReader["DayDefCode"] is DBNull ? string.Empty : (string) calendarDaysReader["DayDefCode"];
                        var dayDef = (string)calendarDaysReader["DayDefName"];
                        var dayType = Int16.Parse(calendarDaysReader["DayType"].ToString());

                        // For example, a holiday list holding month 12, day 25 gives the row with
                        // Month 12 and Day 25 isHoliday true; every other day gets false.
                        var holiday = CheckIfThisIsHoliday(holidaylist, month, day);

                        var calendarDayDataItem = new CalendarDayData
                        {
                            CalendarName = calname,
                            CalendarYear = year,
                            Month = month,
                            Day = day,
                            DayDefinitionName = dayDef,
                            DayDefinitionCode = code,
                            isHoliday = holiday
                        };

                        resultList.Add(calendarDayDataItem);
                    }
                    return resultList;
                }
            }
        }

        /// <summary>
        /// Returns true when any holiday entry has the same month and day. Year and name are not
        /// compared; the only caller passes holidays of the same calendar.
        /// </summary>
        private bool CheckIfThisIsHoliday(List<CalendarDayData> holidaylist, int month, int day)
        {
            var dd = holidaylist.FirstOrDefault(cd => cd.Month == month && cd.Day == day);

            if (dd != null)
                return true;

            return false;

        }

        /// <summary>
        /// Uses the same join as GetCalendarDays, filtered to day definitions whose DayType equals
        /// 2. CheckIfThisIsHoliday reads only the Month and Day of these items.
        /// </summary>
        private List<CalendarDayData> GetHolidays(string calname, int year, short calid)
        {
            var resultList = new List<CalendarDayData>();
            const string calendarDaySqlStatement = "SELECT CalendarDays.CalendarID AS CalendarID, CalendarDays.Month AS CalMonth, " +
                "CalendarDays.Day AS CalDay, DayDefinitions.Name AS DayDefName, DayDefinitions.DayType " +
                "FROM DayDefinitions INNER JOIN CalendarDays ON DayDefinitions.DayDefinitionID = CalendarDays.DayDefinitionID " +
                "WHERE (((CalendarDays.CalendarID)=@CALID) AND ((DayDefinitions.DayType)=2))";
            using (var getCalendarDayDataCommand = new OleDbCommand(calendarDaySqlStatement))
            {
                // Binds the calendar id by position, the same way as in GetCalendarDays.
                getCalendarDayDataCommand.Parameters.Add("@CALID", OleDbType.Integer).Value = calid;
                getCalendarDayDataCommand.Connection = DbConnection;
                this.TryOpenConnection();
                using (var calendarDaysReader = getCalendarDayDataCommand.ExecuteReader())
                {
                    while (calendarDaysReader != null && calendarDaysReader.Read())
                    {
                        var month = Int16.Parse(calendarDaysReader["CalMonth"].ToString());
                        var day = Int16.Parse(calendarDaysReader["CalDay"].ToString());
                        var dayDef = (string)calendarDaysReader["DayDefName"];

                        var calendarDayDataItem = new CalendarDayData
                        {
                            CalendarName = calname,
                            CalendarYear = year,
                            Month = month,
                            Day = day,
                            DayDefinitionName = dayDef,
                        };

                        resultList.Add(calendarDayDataItem);
                    }
                    return resultList;
                }
            }
        }


        #endregion
    }
}
