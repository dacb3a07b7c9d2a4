/*
 * Reads attendance-type rows from an Access database over OleDb and sorts them into three kinds of
 * import record: range attendance types, overtime types and day-long absence types. Each public
 * method runs the same SELECT over the whole AttendanceTypes table on the shared DbConnection and
 * filters the rows in C#. Each one opens the connection through TryOpenConnection and closes it in
 * a finally block. The range and overtime methods look up the start event's name through
 * GetEventTypeName. That lookup runs a second query on the same connection while the outer reader
 * is still open. Rows whose PeriodType is neither Range nor Day are returned by none of the
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.Rcp.Domain.ImportAndExport;
using Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2.Localization;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    /// <summary>
    ///   RcpMaster2 jelenlét típus importáló
    /// </summary>
    public class AttendanceTypeImporter : ABCAccessDbImporter, IAttendanceTypeImporter
    {
        /// <summary>
        /// Every query method attaches this connection to its command, so it has to be assigned
        /// before any of them is called. The methods open and close it around each call, and
        /// GetEventTypeName reuses it for its nested lookup.
        /// </summary>
        public override OleDbConnection DbConnection { get; set; }

        /// <summary>
        /// Build object infot
        /// </summary>
        /// <param name="input"></param>
        /// <param name="mainstr"></param>
        private void BuildObjectInfo(String input, ref String mainstr)
        {
            // Adds input after a space only when mainstr already holds text. When mainstr is
            // empty, nothing is added and it stays empty.
            mainstr = mainstr + ((mainstr != "") ? " " + input : String.Empty);
        }

        /// <summary>
        ///     Haladó és időszakos jelenlét típusok
        /// </summary>
        /// <returns></returns>
        public IList<RangeAttendanceTypeData> GetRangeAttendanceTypes()
        {
            // Holds only Range rows whose PredefinedCode is not one of OT1 to OT5. The list comes
            // back empty when the table has no such rows.
            var attendances = new List<RangeAttendanceTypeData>();

            // The query takes no WHERE clause, so every row is read and parsed. A malformed row
            // therefore fails this import even when the row would have been filtered out.
            // ToLeaveAllowance is selected but never read.
            using (var command =
                new OleDbCommand(
                    "SELECT Name, Custom1, Custom2, Code, ToLeaveAllowance, ToWorkTime, Color, Holiday, PeriodType, BeginEventTypeID, Predefined, PredefinedCode FROM AttendanceTypes"))
            {
                // There is no catch here, so any parse error or the row exception below reaches
                // the caller, and the finally still closes the connection first.
                try
                {
                    command.Connection = this.DbConnection;
                    // The connection has to be open before ExecuteReader, and the reader keeps it
                    // busy until the using block ends.
                    this.TryOpenConnection();
                    using (var reader = command.ExecuteReader())
                    {
                        var importLog = String.Empty;
                        while (reader != null && reader.Read())
                        {
                            importLog += String.Empty;
                            var name = reader["Name"].ToString();
                            BuildObjectInfo(name, ref importLog);

                            var code = reader["Code"].ToString();
                            BuildObjectInfo(code, ref importLog);

                            // PeriodType is stored as a number and cast to the enum. A null or
                            // non-numeric value throws FormatException, and an unknown number is
                            // kept as an undefined enum value.
                            var periodType = (TaAttendancePeriodType) short.Parse(reader["PeriodType"].ToString());
                            BuildObjectInfo(periodType.ToString(), ref importLog);

                            // Color is stored as a short in the source's own format and converted
                            // to ARGB for the import record.
                            var rcpColor = short.Parse(reader["Color"].ToString());
                            var color = ColorCodesConverter.ConvertToARGB(rcpColor);
                            BuildObjectInfo(color.ToString(), ref importLog);

                            // Custom1 and Custom2 are checked for DBNull explicitly. Name and Code
                            // are not, but DBNull's ToString already yields an empty string, so a
                            // null name or code is imported as empty.
                            var comment1 = reader["Custom1"] is DBNull ? String.Empty : reader["Custom1"].ToString();
                            var comment2 = reader["Custom2"] is DBNull ? String.Empty : reader["Custom2"].ToString();

                            // Boolean.Parse accepts only "True" or "False". A null Yes/No field
                            // becomes an empty string and throws.
                            var predefined = Boolean.Parse(reader["Predefined"].ToString());

                            // A null PredefinedCode becomes an empty string. It matches none of
                            // the OT codes, so a null-coded Range row lands in this method's list.
                            var predefinedcode = reader["PredefinedCode"] is DBNull
                                                     ? String.Empty
                                                     : reader["PredefinedCode"].ToString();

                            var toworktime = Boolean.Parse(reader["ToWorkTime"].ToString());
                                                      
                            // Predefined overtime codes OT1 to OT5 are excluded here because
                            // GetOvertimeAttendanceTypes returns them.
                            if (periodType == TaAttendancePeriodType.Range && predefinedcode != "OT1" && predefinedcode != "OT2" &&
                                predefinedcode != "OT3" && predefinedcode != "OT4" && predefinedcode != "OT5")
                            {

                                // The text form feeds TryParse below, and DBNull turns into an
                                // empty string here, which TryParse rejects.
                                string beginEventTypeIDstr = reader["BeginEventTypeID"].ToString() ;

                                // The TryParse call writes the parsed number here.
                                short seventid = -1;


                                // The indexer gives DBNull rather than null for an empty field, so
                                // the TryParse decides. A null or non-numeric BeginEventTypeID
                                // fails it and leads to the exception below.
                                if (reader["BeginEventTypeID"] != null &&
                                    short.TryParse(beginEventTypeIDstr, out seventid))
                                {

                                    // This lookup runs a second command on the same connection
                                    // while this reader is still open.
                                    var eventTypeName = GetEventTypeName(short.Parse(reader["BeginEventTypeID"].ToString()));

                                    // Unlike the absence record, this record gets no
                                    // PredefinedCode. Its StartEventTypeName is empty when the id
                                    // has no EventTypes row.
                                    var d = new RangeAttendanceTypeData
                                                {
                                                    Code = code,
                                                    ColorCode = color,
                                                    Comment1 = comment1,
                                                    Comment2 = comment2,
                                                    Name = name,
                                                    StartEventTypeName = eventTypeName,
                                                    Predefined = predefined,
                                                    ToWorkTime = toworktime
                                                };

                                    attendances.Add(d);
                                }
                                else
                                {
                                    // Placeholders {0} and {1} receive the column and table names,
                                    // and the rest of the message lists the offending row's
                                    // values. One bad row aborts the whole import.
                                    throw new Exception(
                                        string.Format(ImportSourceValidationMessages.InvalidFormatData+": code:{2}, color:{3}, attname:{4}, predefined:{5}, predefinedcode:{6}, toworktime:{7}", "BeginEventTypeID",
                                                      "AttendanceType", code, color, name, predefined,predefinedcode,toworktime
                                            ));
                                }
                            }

                        }

                        // Returning inside the using blocks still runs the finally, so the
                        // connection is closed on both success and failure.
                        return attendances;
                    }
                }
                finally
                {
                    // This runs after the return above as well as after an exception, so each call
                    // leaves the connection closed.
                    this.TryCloseConnection();
                }
            }
        }


        /// <summary>
        /// Returns the Name of the first matching event type, or an empty string when the id has no
        /// row.
        /// </summary>
        private string GetEventTypeName(short evtid)
        {
            // The event type id is bound as a parameter rather than concatenated into the SQL
            // text.
            using (var command = new OleDbCommand("SELECT Name FROM EventTypes WHERE EventTypeID=@EVTYPEID"))
            {
                // The short id is widened into an OleDb Integer parameter. For example, an id of 7
                // is sent as the 32-bit value 7.
                command.Parameters.Add("@EVTYPEID", OleDbType.Integer).Value = evtid;
                command.Connection = this.DbConnection;
                // When this runs inside one of the import loops, the connection is already open
                // from the caller's own TryOpenConnection.
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    // The loop body returns on the first row, so it acts as a single read. Any
                    // further rows with the same id are ignored.
                    while (reader != null && reader.Read())
                    {
                        var res = reader["Name"].ToString();

                        return res;
                    }
                    // Reached when the id matches no row. The connection is left open here, and
                    // the calling method's finally closes it.
                    return String.Empty;
                }
            }
        }
        
        /// <summary>
        ///     Túlóra tipusok
        /// </summary>
        /// <returns></returns>
        public IList<OvertimeTypeData> GetOvertimeAttendanceTypes()
        {
            // Collects only Range rows whose PredefinedCode exactly matches OT1, OT2, OT3, OT4 or
            // OT5. The comparison is case-sensitive and has no trimming, so "ot3" or "OT3 " fails
            // it and that row goes to GetRangeAttendanceTypes instead.
            var attendances = new List<OvertimeTypeData>();

            // This is the same full-table query as the range method, so both methods parse every
            // row and any malformed row fails either one.
            using (var command =
                new OleDbCommand(
                    "SELECT Name, Custom1, Custom2, Code, ToLeaveAllowance, ToWorkTime, Color, Holiday, PeriodType, BeginEventTypeID, Predefined, PredefinedCode FROM AttendanceTypes"))
            {
                // Exceptions propagate to the caller once the finally has closed the connection.
                try
                {
                    command.Connection = this.DbConnection;
                    this.TryOpenConnection();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader != null && reader.Read())
                        {
                            var name = reader["Name"].ToString();

                            var code = reader["Code"].ToString();

                            // The enum cast and parse behave as in the range method. A non-numeric
                            // PeriodType throws before the row is filtered.
                            var periodType = (TaAttendancePeriodType)short.Parse(reader["PeriodType"].ToString());

                            var rcpColor = short.Parse(reader["Color"].ToString());
                            var color = ColorCodesConverter.ConvertToARGB(rcpColor);

                            var comment1 = reader["Custom1"] is DBNull ? String.Empty : reader["Custom1"].ToString();
                            var comment2 = reader["Custom2"] is DBNull ? String.Empty : reader["Custom2"].ToString();

                            var predefined = Boolean.Parse(reader["Predefined"].ToString());

                            var predefinedcode = reader["PredefinedCode"] is DBNull
                                                     ? String.Empty
                                                     : reader["PredefinedCode"].ToString();

                            var toworktime = Boolean.Parse(reader["ToWorkTime"].ToString());

                            // The periodType test applies to every code from OT1 to OT5.
                            if (periodType == TaAttendancePeriodType.Range && (predefinedcode == "OT1" || predefinedcode == "OT2" ||
                                predefinedcode == "OT3" || predefinedcode == "OT4" || predefinedcode == "OT5"))
                            {

                                // This lookup has no TryParse guard. A null BeginEventTypeID
                                // becomes an empty string, and short.Parse throws FormatException
                                // rather than the descriptive exception the range method raises.
                                var eventTypeName = GetEventTypeName(short.Parse(reader["BeginEventTypeID"].ToString()));

                                // The overtime record carries the same fields as the range record,
                                // with no PredefinedCode.
                                var d = new OvertimeTypeData
                                            {
                                                Code = code,
                                                ColorCode = color,
                                                Comment1 = comment1,
                                                Comment2 = comment2,
                                                Name = name,
                                                StartEventTypeName = eventTypeName,
                                                Predefined = predefined,
                                                ToWorkTime = toworktime
                                            };

                                attendances.Add(d);
                            }

                        }

                        // Returning inside the try still runs the finally, so the connection is
                        // closed before the caller gets the list.
                        return attendances;
                    }
                }
                finally
                {
                    // This closes the connection opened above, including the period in which
                    // GetEventTypeName queried it.
                    this.TryCloseConnection();
                }
            }
        }

        /// <summary>
        ///     Távollét típusok
        /// </summary>
        /// <returns></returns>
        public IList<AbsenceTypeData> GetAbsenceAttendanceTypes()
        {
            // Collects every Day row whatever its PredefinedCode. A Day row coded OT1, for
            // example, still appears here and in neither of the other two lists.
            var attendances = new List<AbsenceTypeData>();

            // This is the same full-table query again, so a bad PeriodType, Color, Predefined or
            // ToWorkTime value in any row aborts this import too.
            using (var command =
                new OleDbCommand(
                    "SELECT Name, Custom1, Custom2, Code, ToLeaveAllowance, ToWorkTime, Color, Holiday, PeriodType, BeginEventTypeID, Predefined, PredefinedCode FROM AttendanceTypes"))
            {
                // No catch is present, so failures reach the caller after the connection is
                // closed.
                try
                {
                    command.Connection = this.DbConnection;
                    this.TryOpenConnection();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader != null && reader.Read())
                        {
                            var name = reader["Name"].ToString();

                            var code = reader["Code"].ToString();

                            // The period type decides whether the row is kept at all, but every
                            // field below is still parsed first, for every row.
                            var periodType = (TaAttendancePeriodType)short.Parse(reader["PeriodType"].ToString());

                            var rcpColor = short.Parse(reader["Color"].ToString());
                            var color = ColorCodesConverter.ConvertToARGB(rcpColor);

                            var comment1 = reader["Custom1"] is DBNull ? String.Empty : reader["Custom1"].ToString();
                            var comment2 = reader["Custom2"] is DBNull ? String.Empty : reader["Custom2"].ToString();

                            var predefined = Boolean.Parse(reader["Predefined"].ToString());

                            var predefinedcode = reader["PredefinedCode"] is DBNull
                                                     ? String.Empty
                                                     : reader["PredefinedCode"].ToString();

                            var toworktime = Boolean.Parse(reader["ToWorkTime"].ToString());

                            // Holiday is read for every row, so a null value throws even for rows
                            // that are not Day types.
                            var isholiday = Boolean.Parse(reader["Holiday"].ToString());

                            // BeginEventTypeID is not read for absence rows, so no event-name
                            // lookup runs and a null value there causes no error.
                            if (periodType == TaAttendancePeriodType.Day)
                            {
                                // The Holiday flag becomes IsLeave. Unlike the other two record
                                // kinds, PredefinedCode is copied through, with an empty string
                                // standing in for a null code.
                                var d = new AbsenceTypeData
                                            {
                                                Code = code,
                                                ColorCode = color,
                                                Comment1 = comment1,
                                                Comment2 = comment2,
                                                Name = name,
                                                Predefined = predefined,
                                                PredefinedCode = predefinedcode,
                                                ToWorkTime = toworktime,
                                                IsLeave = isholiday
                                            };

                                attendances.Add(d);
                            }
                        }

                        // The list may be empty if no rows have the Day period type. The finally
                        // below still runs after this return.
                        return attendances;
                    }
                }
                finally
                {
                    // This closes the connection opened for this query, whether the loop finished
                    // or threw.
                    this.TryCloseConnection();
                }
            }
        }
    }
}
