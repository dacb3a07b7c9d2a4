/*
 * Reads every DayDefinitions row of an Access database into a CalendarDayTypeData, then attaches
 * that day type's breaks, overtimes, shifts and hours-at-work constraints. GetCalendarDayTypes
 * drives the work. While its reader walks DayDefinitions, it calls four private helpers that query
 * DayDefinitionPeriods on the same DbConnection, each filtered by day definition id and a Type
 * value. For each period row, the helpers call GetAttendanceName and GetAttendanceCode.
 * DbConnection must be set before the first call, and only GetCalendarDayTypes closes the
 * connection, in its finally block. Null columns map to fixed defaults, with DateTime.MinValue
 * marking an unset time.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    /// <summary>
    ///  RcpMaster2 calendar type importáló 
    /// </summary>
    public class CalendarDayTypeImporter : ABCAccessDbImporter, ICalendarDayTypeImporter
    {
        /// <summary>
        /// Every query in this class uses this connection, and nothing here assigns it, so the
        /// caller must set it before calling GetCalendarDayTypes.
        /// </summary>
        public override OleDbConnection DbConnection { get; set; }

        /// <summary>
        /// Returns one entry per DayDefinitions row, in reader order, or an empty list when the
        /// table has no rows. Any parse or cast error ends the whole import with an exception, and
        /// the partly built list is discarded.
        /// </summary>
        public IList<CalendarDayTypeData> GetCalendarDayTypes()
        {
            var result = new List<CalendarDayTypeData>();

            // Values below are read through ToString and parsed again instead of cast, so a column
            // parses the same way whether it holds text or a number, as long as its text form is
            // valid.
            using (var command = new OleDbCommand("SELECT DayDefinitionId, Name, Custom1, Custom2, DayType, Code, Color, DayType, WorkingTimeType, BeginWorkTime, FinalBeginWorkTime, EarlierEntryTime, EndWorkTime, EarlyEndWorkTime,  LaterExitTime, NightTimeBegin, NightTimeEnd, OvertimeCalcType, Predefined, UnlimitedWorkTimeDayNorm, BeginWorkPrecisionEnabled, BeginWorkPrecision, EndWorkPrecisionEnabled, EndWorkPrecision, BeginWorkMargin, EndWorkMargin, BeginEndUnlimitedDay, LatestEventStillInDef, EarliestEventStillInDef, TimeForExit, EndUnlimitedDayOffset, SunAndHolidayCountBegin,NightZeroOption FROM DayDefinitions"))
            {
                try
                {
                    // The connection is attached before opening. The helper queries called inside
                    // the loop run their own commands on this same connection while this reader is
                    // still open.
                    command.Connection = this.DbConnection;
                    this.TryOpenConnection();

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader != null && reader.Read())
                        {
                            // DBNull.ToString gives an empty string, so a null id makes int.Parse
                            // throw.
                            var daydefid = int.Parse(reader["DayDefinitionId"].ToString());

                            // Name and Code are cast directly, so a null in either one throws
                            // InvalidCastException. Only Custom1 and Custom2 fall back to an empty
                            // string.
                            var name = (string)reader["Name"];

                            var comment1 = reader["Custom1"] is DBNull ? string.Empty : (string)reader["Custom1"];
                            var comment2 = reader["Custom2"] is DBNull ? string.Empty : (string)reader["Custom2"];

                            // DayType and WorkingTimeType have no default: short.Parse throws on a
                            // null or on a value outside -32768..32767.
                            var daytype = short.Parse(reader["DayType"].ToString());

                            var worktimetype = short.Parse(reader["WorkingTimeType"].ToString());

                            var code = (string)reader["Code"];

                            // The stored color is a short code, and
                            // ColorCodesConverter.ConvertToARGB turns it into the value placed in
                            // Color.
                            var rcpColor = short.Parse(reader["Color"].ToString());
                            var color = ColorCodesConverter.ConvertToARGB(rcpColor);

                            // In each time column, a null becomes DateTime.MinValue. Any other
                            // value is parsed from its ToString text, and both the formatting and
                            // the parsing use the current culture.
                            var begin_worktime = reader["BeginWorkTime"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["BeginWorkTime"].ToString());
                            var final_begin_worktime = reader["FinalBeginWorkTime"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["FinalBeginWorkTime"].ToString());
                            var earlier_entrytime = reader["EarlierEntryTime"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["EarlierEntryTime"].ToString());
                            var end_worktime = reader["EndWorkTime"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["EndWorkTime"].ToString());
                            var early_end_worktime = reader["EarlyEndWorkTime"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["EarlyEndWorkTime"].ToString());
                            var later_exittime = reader["LaterExitTime"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["LaterExitTime"].ToString());
                            var night_timebegin = reader["NightTimeBegin"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["NightTimeBegin"].ToString());
                            // NightZeroOption defaults to false when null. It is inverted into
                            // MarkAsNightHours below, so a null column gives MarkAsNightHours =
                            // true.
                            var zeronighthourbegin = reader["NightZeroOption"] is DBNull ? false : bool.Parse(reader["NightZeroOption"].ToString());

                            var night_timeend = reader["NightTimeEnd"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["NightTimeEnd"].ToString());
                            // A null OvertimeCalcType defaults to 1. The precision, margin and
                            // offset fields below default to 0 instead.
                            var overtimecalcType = reader["OvertimeCalcType"] is DBNull ? 1 : short.Parse(reader["OvertimeCalcType"].ToString());

                            var predefined = reader["Predefined"] is DBNull ? false : bool.Parse(reader["Predefined"].ToString());

                            var unlimit_daynorm = reader["UnlimitedWorkTimeDayNorm"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["UnlimitedWorkTimeDayNorm"].ToString());

                            var begintime_precision_enabled = reader["BeginWorkPrecisionEnabled"] is DBNull ? false : bool.Parse(reader["BeginWorkPrecisionEnabled"].ToString());
                            // Each precision value and its enabled flag default on their own: a
                            // null precision gives 0 and a null flag gives false, whatever the
                            // other holds.
                            var begintime_precision = reader["BeginWorkPrecision"] is DBNull ? 0 : short.Parse(reader["BeginWorkPrecision"].ToString());

                            var endtime_precision_enabled = reader["EndWorkPrecisionEnabled"] is DBNull ? false : bool.Parse(reader["EndWorkPrecisionEnabled"].ToString());
                            var endtime_precision = reader["EndWorkPrecision"] is DBNull ? 0 : short.Parse(reader["EndWorkPrecision"].ToString());

                            var begintime_margin = reader["BeginWorkMargin"] is DBNull ? 0 : short.Parse(reader["BeginWorkMargin"].ToString());
                            var endtime_margin = reader["EndWorkMargin"] is DBNull ? 0 : short.Parse(reader["EndWorkMargin"].ToString());

                            var begin_end_unlimited_day = reader["BeginEndUnlimitedDay"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["BeginEndUnlimitedDay"].ToString());

                            var latest_event_still_in_def = reader["LatestEventStillInDef"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["LatestEventStillInDef"].ToString());
                            var earliest_event_still_in_def = reader["EarliestEventStillInDef"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["EarliestEventStillInDef"].ToString());

                            var timeforexit = reader["TimeForExit"] is DBNull ? (short)0 : short.Parse(reader["TimeForExit"].ToString());

                            var sun_and_holiday_begin = reader["SunAndHolidayCountBegin"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["SunAndHolidayCountBegin"].ToString());
                            var endunlimited_offset = reader["EndUnlimitedDayOffset"] is DBNull ? 0 : short.Parse(reader["EndUnlimitedDayOffset"].ToString());

                            // These four flags are derived, not read from the database. Each is
                            // true only when its time column held a value later than
                            // DateTime.MinValue. For example, a null FinalBeginWorkTime becomes
                            // MinValue, so MarkAsLateArrival is false; 08:15 makes it true.
                            var marklaterarrival = final_begin_worktime > DateTime.MinValue;
                            var markearlyleave = early_end_worktime > DateTime.MinValue;

                            var includelatestay = later_exittime > DateTime.MinValue;
                            var includeearlystay = earlier_entrytime > DateTime.MinValue;

                            // DayDefBegin and DayDefEnd get the same values as
                            // EarliestEventStillInDef and LatestEventStillInDef, and
                            // DayDefEndOffset takes EndUnlimitedDayOffset.
                            var caldaytype = new CalendarDayTypeData
                                                 {
                                                     Name = name,
                                                     Custom1 = comment1,
                                                     Custom2 = comment2,
                                                     DayType = daytype,
                                                     WorkingTimeType = worktimetype,
                                                     Code = code,
                                                     Color = color,
                                                     BeginWorkTime = begin_worktime,
                                                     FinalBeginWorkTime = final_begin_worktime,
                                                     EarlierEntryTime = earlier_entrytime,
                                                     EndWorkTime = end_worktime,
                                                     EarlyEndWorkTime = early_end_worktime,
                                                     LaterExitTime = later_exittime,
                                                     NightTimeBegin = night_timebegin,
                                                     NightTimeEnd = night_timeend,
                                                     MarkAsNightHours = zeronighthourbegin == false,
                                                     DayDefBegin = earliest_event_still_in_def,
                                                     DayDefEnd = latest_event_still_in_def,
                                                     OvertimeCalcType = overtimecalcType,
                                                     Predefined = predefined,
                                                     UnlimitedWorkTimeDayNorm = unlimit_daynorm,
                                                     BeginWorkPrecisionEnabled = begintime_precision_enabled,
                                                     BeginWorkPrecision = begintime_precision,
                                                     EndWorkPrecisionEnabled = endtime_precision_enabled,
                                                     EndWorkPrecision = endtime_precision,
                                                     BeginWorkMargin = begintime_margin,
                                                     EndWorkMargin = endtime_margin,
                                                     BegiEndUnlimitedDay = begin_end_unlimited_day,
                                                     LatestEventStillInDef = latest_event_still_in_def,
                                                     EarliestEventStillInDef = earliest_event_still_in_def,
                                                     DayDefEndOffset = endunlimited_offset,
                                                     SunandHolidayBeginTime = sun_and_holiday_begin,
                                                     MarkAsLateArrival = marklaterarrival,
                                                     MarkAsEarlyDeparture = markearlyleave,
                                                     IncludeLateStay = includelatestay,
                                                     IncludeEarlyStay = includeearlystay
                                                 };

                            // Each helper runs one query per day definition, plus two attendance
                            // lookups per period row that has an attendance type. A definition
                            // with 3 breaks, 2 overtimes and no constraint rows therefore costs 4
                            // period queries and 10 lookups.
                            var caldaytypebreaks = this.GetCalendarDayTypeBreaks(daydefid, name);

                            var caldaytypeovertimes = this.GetCalendarDayTypeOvertimes(daydefid, name);

                            var caldaytypeshifts = this.GetCalendarDayTypeShifts(daydefid, name);

                            var daydeftypeworkconstraints = this.GetCalendarDaytypeWorkConstraints(daydefid, name);

                            // The lists are attached after the object is built. Each may be empty,
                            // but none is null, because every helper starts from a new list.
                            caldaytype.Breaks = caldaytypebreaks;
                            caldaytype.Shifts = caldaytypeshifts;
                            caldaytype.Overtimes = caldaytypeovertimes;
                            caldaytype.HoursAtWorkConstraints = daydeftypeworkconstraints;

                            result.Add(caldaytype);

                        }
                    }

                    // The return sits inside try, so the finally block still closes the connection
                    // before the caller gets the list.
                    return result;
                }
                finally
                {
                    // Runs on success and on any exception. It closes the connection that the
                    // helpers leave open, since none of them has a finally block of its own.
                    this.TryCloseConnection();
                }
            }
        }

        /// <summary>
        /// Szünetek
        /// </summary>
        /// <param name="daydefid"></param>
        /// <param name="daydefname"></param>
        /// <returns></returns>
        private List<CalendarDayTypeBreakData> GetCalendarDayTypeBreaks(int daydefid, string daydefname)
        {
            // Breaks are the DayDefinitionPeriods rows with Type 0. Each row is resolved to an
            // attendance code and name and is tagged with the owning definition's name.
            var breaks = new List<CalendarDayTypeBreakData>();

            using (var command = new OleDbCommand("SELECT AttendanceTypeId, BeginPeriod, EndPeriod FROM DayDefinitionPeriods WHERE DayDefinitionID=@DAYDEFID AND Type = 0"))
            {
                // OleDb binds parameters by position, not by name, so this one value fills the
                // single placeholder. Any parameters added later must be added in the order they
                // appear in the SQL.
                command.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                command.Connection = this.DbConnection;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        // The id is parsed as a short and widened to int for the lookups, so a
                        // null id throws here.
                        var attid = short.Parse(reader["AttendanceTypeId"].ToString());
                        var attname = GetAttendanceName(attid);
                        var attcode = GetAttendanceCode(attid);
                        // Null period bounds become DateTime.MinValue, the same rule used for the
                        // day-type time columns.
                        var beginperiod = reader["BeginPeriod"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["BeginPeriod"].ToString());
                        var endperiod = reader["EndPeriod"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["EndPeriod"].ToString());

                        breaks.Add(new CalendarDayTypeBreakData
                                       {
                                           AttendanceTypeCode = attcode,
                                           AttendanceTypeName = attname,
                                           BeginPeriod = beginperiod,
                                           EndPeriod = endperiod,
                                           DayDefinitionName = daydefname
                                       });

                    }
                }
            }

            return breaks;
        }

        /// <summary>
        /// Works the same way as the breaks query but reads Type 1 rows, producing overtime periods
        /// with the same fields.
        /// </summary>
        private List<CalendarDayTypeOvertimeData> GetCalendarDayTypeOvertimes(int daydefid, string daydefname)
        {
            var overtimes = new List<CalendarDayTypeOvertimeData>();

            using (var command = new OleDbCommand("SELECT AttendanceTypeId, BeginPeriod, EndPeriod FROM DayDefinitionPeriods WHERE DayDefinitionID=@DAYDEFID AND Type = 1"))
            {
                command.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                command.Connection = this.DbConnection;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {

                        var attid = short.Parse(reader["AttendanceTypeId"].ToString());
                        var attname = GetAttendanceName(attid);
                        var attcode = GetAttendanceCode(attid);
                        var beginperiod = reader["BeginPeriod"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["BeginPeriod"].ToString());
                        var endperiod = reader["EndPeriod"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["EndPeriod"].ToString());


                        overtimes.Add(new CalendarDayTypeOvertimeData
                        {
                            AttendanceTypeCode = attcode,
                            AttendanceTypeName = attname,
                            BeginPeriod = beginperiod,
                            EndPeriod = endperiod,
                            DayDefinitionName = daydefname
                        });

                    }
                }
            }
            return overtimes;
        }

        private List<CalendarDayTypeHoursAtWorkData> GetCalendarDaytypeWorkConstraints(int daydefid, string daydefname)
        {

            var hoursatworkconstraints = new List<CalendarDayTypeHoursAtWorkData>();

            // Type 2 rows are hours-at-work constraints. They also read Trim, where null means
            // false, and map BeginPeriod to MinConstr and EndPeriod to MaxConstr.
            using (var command = new OleDbCommand("SELECT AttendanceTypeId, BeginPeriod, EndPeriod, Trim FROM DayDefinitionPeriods WHERE DayDefinitionID=@DAYDEFID AND Type = 2"))
            {
                command.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                command.Connection = this.DbConnection;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {

                    while (reader != null && reader.Read())
                    {
                        var attid = short.Parse(reader["AttendanceTypeId"].ToString());
                        var attname = GetAttendanceName(attid);
                        var attcode = GetAttendanceCode(attid);
                        var trim = reader["Trim"] is DBNull ? false : bool.Parse(reader["Trim"].ToString());
                        var beginperiod = reader["BeginPeriod"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["BeginPeriod"].ToString());
                        var endperiod = reader["EndPeriod"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["EndPeriod"].ToString());

                        hoursatworkconstraints.Add(new CalendarDayTypeHoursAtWorkData()
                        {
                            AttendanceTypeCode = attcode,
                            MinConstr = beginperiod,
                            MaxConstr = endperiod,
                            Trim = trim,
                            AttendanceTypeName = attname,
                            DayDefinitionName = daydefname
                        });


                    }
                }
            }
            return hoursatworkconstraints;
        }

        /// <summary>
        /// Munkaidő
        /// </summary>
        /// <param name="daydefid"></param>
        /// <param name="daydefname"></param>
        /// <returns></returns>
        private List<CalendarDayTypeShiftData> GetCalendarDayTypeShifts(int daydefid, string daydefname)
        {
            // Type 3 rows are working-time shifts. Unlike the other period kinds they have no
            // attendance type, so no attendance lookups run for them.
            var shifts = new List<CalendarDayTypeShiftData>();

            using (var command = new OleDbCommand("SELECT BeginPeriod, EndPeriod FROM DayDefinitionPeriods WHERE DayDefinitionID=@DAYDEFID AND Type = 3"))
            {
                command.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                command.Connection = this.DbConnection;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        var beginperiod = reader["BeginPeriod"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["BeginPeriod"].ToString());
                        var endperiod = reader["EndPeriod"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["EndPeriod"].ToString());


                        shifts.Add(new CalendarDayTypeShiftData
                        {
                            BeginPeriod = beginperiod,
                            EndPeriod = endperiod,
                            DayDefinitionName = daydefname
                        });

                    }

                }
            }
            return shifts;
        }

        /// <summary>
        /// Looks up the Code of one attendance type and returns the value from the first matching
        /// row. If no row matches or Code is null, it returns "AttendanceCode_" plus the id; for
        /// example, id 7 gives "AttendanceCode_7".
        /// </summary>
        private string GetAttendanceCode(int attid)
        {
            var defval = string.Format("AttendanceCode_{0}", attid);
            using (var command = new OleDbCommand("SELECT Code FROM AttendanceTypes WHERE AttendanceTypeID=@ATTYPEID"))
            {
                command.Parameters.Add("@ATTYPEID", OleDbType.Integer).Value = attid;
                command.Connection = this.DbConnection;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    // The loop returns on its first row, so any further matching rows are ignored,
                    // and the using blocks dispose the reader and command as the method returns.
                    while (reader != null && reader.Read())
                    {
                        var res = reader["Code"] is DBNull ? defval : reader["Code"].ToString();

                        return res;

                    }

                }
            }
            return defval;
        }

        /// <summary>
        /// Works like GetAttendanceCode but reads Name, falling back to "AttendanceName_" plus the
        /// id. Each call is its own query, so getting both the name and the code for one id takes
        /// two round trips.
        /// </summary>
        private string GetAttendanceName(int attid)
        {
            var defval = string.Format("AttendanceName_{0}", attid);
            using (var command = new OleDbCommand("SELECT Name FROM AttendanceTypes WHERE AttendanceTypeID=@ATTYPEID"))
            {
                command.Parameters.Add("@ATTYPEID", OleDbType.Integer).Value = attid;
                command.Connection = this.DbConnection;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        var res = reader["Name"] is DBNull ? defval : reader["Name"].ToString();

                        return res;

                    }

                }
            }
            return defval;
        }

    }
}
