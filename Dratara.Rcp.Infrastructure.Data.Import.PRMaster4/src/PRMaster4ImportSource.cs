/*
 * Imports time-and-attendance data from one file named in the parameters. The constructor reads
 * the file and picks one of three kinds: text starting with "RCP Master" is an event file, and any
 * other content is parsed as XML and marked as events or configuration by its data_type parameter.
 * That choice decides which object types GetSupportedObjectTypes reports and whether GetEventLog
 * reads from a separate event log importer or from the nested PRMasterConfigParser. The parser
 * reads named tables of "field" headers and "row" elements, each holding "f" values, into small
 * record classes. It builds each table on first access and keeps it, and each record converts
 * itself into a domain import object. Employee cards merge transponder and keyboard codes, keeping
 * only codes whose user is in the non-deleted user list, and replace their user ID with that
 * user's Evidence value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using NLog;
using Dratara.Infrastructure.Data.Import;
using Dratara.Infrastructure.Utils.Extensions;
using Dratara.Rcp.Domain.ImportAndExport;
using Dratara.Rcp.Infrastructure.Data.Import.PRMaster;

using Dratara.Rcp.Domain.Entities;

namespace Dratara.Rcp.Infrastructure.Data.Import.PRMaster4
{
    /// <summary>
    /// Adapter over ImportSourceAdapter that answers every getter from a single file read once in
    /// the constructor, so a missing or unparsable file fails construction rather than a later
    /// getter call.
    /// </summary>
    public class PRMaster4ImportSource : ImportSourceAdapter
    {
        /// <summary>
        /// Holds the parameters after the cast. The constructor throws when the cast fails, so this
        /// is never null once an instance exists.
        /// </summary>
        private readonly PRMaster4ImportSourceParameters _parameters;
        /// <summary>
        /// Built even when the file is not XML, with a null document. In that case GetEventLog
        /// routes to _eventLogEntryImporter and never touches the parser.
        /// </summary>
        private readonly PRMasterConfigParser _parser;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Used only when the file kind is eventsCSV; it is given the same path so it re-reads the
        /// file itself.
        /// </summary>
        private IEventLogEntryImporter _eventLogEntryImporter;
        private string _filePath;
        private bool _overwriteData;

        /// <summary>
        /// The three file kinds the constructor can detect. eventsCSV is chosen exactly when
        /// GetXmlDocument returns null, that is, when the content begins with "RCP Master".
        /// </summary>
        private enum ImportFileTypes
        {
            configurationXML,
            eventsXML,
            eventsCSV
        }
        /// <summary>
        /// Set once in the constructor and read by GetSupportedObjectTypes and GetEventLog.
        /// </summary>
        private ImportFileTypes _importFileTypes;


        /// <summary>
        /// Order matters here: the path is copied first so the importer can be created, then the
        /// document is read, and the parser must exist before TryGetTypeOfData runs because that
        /// method reads through it. Parse errors from a file that is neither "RCP Master" text nor
        /// valid XML propagate out of the constructor.
        /// </summary>
        public PRMaster4ImportSource(Dratara.Infrastructure.Data.Import.IImportSourceParameters parameters)
            : base(parameters)
        {
            _parameters = parameters as PRMaster4ImportSourceParameters;

            if (_parameters == null)
                throw new ArgumentException("Invalid parameters type", "parameters");

			// Copied into a field so the event log importer below can be given the same path.
			_filePath = _parameters.FilePath;
            _overwriteData = _parameters.OverwriteData;
            _eventLogEntryImporter = new PRMaster4EventLogImporter()
            {
                FilePath = _filePath
            };

            // Returns null for "RCP Master" text files; otherwise XDocument.Parse either returns a
            // document or throws.
            var doc = GetXmlDocument();
            _parser = new PRMasterConfigParser(doc);

            if (doc != null)
            {
                // The comparison is exact and case-sensitive: a param with name "data_type" and
                // value "Events" selects eventsXML, while "events", any other value or a missing
                // param (null) selects configurationXML.
                var prMasterFileParams = TryGetTypeOfData();
                _importFileTypes = prMasterFileParams != null && prMasterFileParams.Equals("Events") ? ImportFileTypes.eventsXML : ImportFileTypes.configurationXML;
                if (_importFileTypes == ImportFileTypes.configurationXML)
                    _logger.Info(string.Format(Dratara.Rcp.Infrastructure.Data.Import.PRMaster4.Localization.ImportSourceLocalization.ImportSourceTypeConfigurationHasBeenSet, _parameters.FilePath));
                else
                    _logger.Info(string.Format(Dratara.Rcp.Infrastructure.Data.Import.PRMaster4.Localization.ImportSourceLocalization.ImportSourceTypeEventsFromXMLFileHasBeenSet, _parameters.FilePath));
            }
            else
            {
                _importFileTypes = ImportFileTypes.eventsCSV;
                // This call hands the path to NLog as a format argument instead of going through
                // string.Format like the two calls above; NLog fills the placeholder itself.
                _logger.Info(Dratara.Rcp.Infrastructure.Data.Import.PRMaster4.Localization.ImportSourceLocalization.ImportSourceTypeEventsFromRCPFileHasBeenSet, _parameters.FilePath);
            }
        }

        /// <summary>
        /// Calls LoadPrMasterFileParams directly rather than the cached PrMasterFileParams
        /// property, so the params are parsed again on each call. It returns null when the file has
        /// no data_type param.
        /// </summary>
        private string TryGetTypeOfData()
        {
            var prMasterFileParams = _parser.LoadPrMasterFileParams();
            return prMasterFileParams.data_type;
        }

        /// <summary>
        /// Reads the whole file as text and removes the exact stylesheet processing-instruction
        /// string before parsing; any other spelling of that instruction stays in the text. The
        /// prefix check is ordinal at the very start of the content, so text preceded by anything
        /// else is sent to XDocument.Parse.
        /// </summary>
        private XDocument GetXmlDocument()
        {
            var content = File.ReadAllText(_parameters.FilePath).Replace(@"<?xml:stylesheet type=""text/xsl"" href=""XMLtoHTMLTransform.xsl""?>", "");
            if (!content.StartsWith(@"RCP Master"))
                return XDocument.Parse(content);
            return null;
        }

        /// <summary>
        /// The getters below do not check the file kind themselves, so this list is what ties the
        /// kind to the getters that fit it. Both event kinds report only EventLog; configuration
        /// files report the five configuration types.
        /// </summary>
        public override IList<ImportObjectType> GetSupportedObjectTypes()
        {
            switch (_importFileTypes)
            {
                case ImportFileTypes.eventsCSV:
                    {
                        return new List<ImportObjectType> { ImportObjectTypes.EventLog };
                    }

                case ImportFileTypes.eventsXML:
                    {
                        return new List<ImportObjectType> { ImportObjectTypes.EventLog };
                    }

                default:
                    {
                        return new List<ImportObjectType>
                           {
                            ImportObjectTypes.Group,
                            ImportObjectTypes.Employee,
                            ImportObjectTypes.Terminal,
                            ImportObjectTypes.EventType,
                            ImportObjectTypes.EmployeeAuthenticationFactor
                        };
                    }
            }
        }

        /// <summary>
        /// The two branches fail differently. For text files, any exception from the importer is
        /// logged by message only and turned into an empty list, so a failed read looks the same as
        /// a file with no events. For XML files, parse errors from the EventsCache table propagate
        /// to the caller.
        /// </summary>
        public override IList<EventLogEntryData> GetEventLog()
        {
            if (_importFileTypes == ImportFileTypes.eventsCSV)
            {
                try
                {
                    var eventLogs = _eventLogEntryImporter.GetEventLog();
                    return eventLogs;
                }
                catch (Exception ex)
                {
                    _logger.Log(LogLevel.Error, ex.Message);
                    return new List<EventLogEntryData>();
                }
            }
            else
            {
                // A configuration file with no EventsCache table yields an empty list here,
                // because Rows finds nothing to project.
                return _parser.PRMasterEventLogs.Select(x => x.AsEventLogEntryData()).ToList();
            }
        }

        /// <summary>
        /// Maps each Groups row; the list is rebuilt from the parser's cached records on each call.
        /// </summary>
        public override IList<GroupData> GetGroups()
        {
            var list = _parser.PRMasterGroups.Select(x => x.AsGroupData()).ToList();
            return list;
        }

        /// <summary>
        /// Returns the flag copied from the parameters at construction; later changes to the
        /// parameters object are not seen.
        /// </summary>
        public override bool OverWriteData()
        {
            return _overwriteData;
        }

        /// <summary>
        /// Users flagged Deleted are already removed by the parser, so they never appear here.
        /// </summary>
        public override IList<EmployeeData> GetEmployees()
        {
            var list = _parser.PRMasterUsers.Select(x => x.AsEmployeeData()).ToList();
            return list;
        }

        /// <summary>
        /// Same employees as GetEmployees(), plus a calendar name and year copied from the first
        /// source employee with an equal RcpID. For example, source employee RcpID "17" with a
        /// calendar of year 2000 sets CalendarName and CalendarYear = 2000 on the imported "17".
        /// Imported employees with no match, or whose match has no Calendar, keep those fields
        /// unset. A null sourceEmployeeList throws.
        /// </summary>
        public override IList<EmployeeData> GetEmployees(IList<Employee> sourceEmployeeList)
        {
            var list = _parser.PRMasterUsers.Select(x => x.AsEmployeeData()).ToList();
            foreach (var employeeData in list)
                {
                    // RcpID on the imported side comes from the user's Evidence value (see
                    // AsEmployeeData), so matching is by Evidence, not by the file's numeric
                    // UserID.
                    if (sourceEmployeeList.Count(x => x.RcpID == employeeData.RcpID) > 0)
                    {
                        var sourceEmployee = sourceEmployeeList.FirstOrDefault(x => x.RcpID == employeeData.RcpID);
                        if (sourceEmployee != null && sourceEmployee.Calendar != null)
                        {
                            employeeData.CalendarName = sourceEmployee.Calendar.Name;
                            employeeData.CalendarYear = (int)sourceEmployee.Calendar.Year;
                        }
                    }
                }
            return list;
        }

        public override IList<TerminalData> GetTerminalData()
        {
            var list = _parser.PRMasterTerminals.Select(x => x.AsTerminalData()).ToList();
            return list;
        }

        public override IList<EventTypeData> GetEventTypes()
        {
            var list = _parser.PRMasterEventTypes.Select(credential => credential.AsEventType()).ToList();
            return list;
        }

        /// <summary>
        /// Transponder codes come first and keyboard codes are appended after them. Both mappers
        /// drop codes whose user is not in the non-deleted user list. The mappers overwrite UserID
        /// on the parser's cached code objects, so after the first call those cached objects hold
        /// Evidence values instead of file user IDs.
        /// </summary>
        public override IList<EmployeeTransponderData> GetEmployeesCards()
        {
            var employees = _parser.PRMasterUsers;
            var cards = MapperTransponderCodesUserIdToRcpId(_parser.PRMasterTransponderCodes, employees).Select(x => x.AsEmployeeTransponderData()).ToList();
            var keyboardCodes = MapperKeyboardCodesUserIdToRcpId(_parser.PRMasterKeyboardCodes, employees).Select(x => x.AsEmployeeTransponderData()).ToList();
            if (keyboardCodes.Any())
            {
                cards.AddRange(keyboardCodes);
            }
            return cards;
        }

        /// <summary>
        /// Matches by comparing the employee's integer UserID, turned into a string, with the
        /// code's UserID text. For example, user 42 matches "42" but not "042". Matched codes get
        /// UserID replaced by the employee's Evidence and are collected; unmatched codes are
        /// dropped, and a null employees sequence gives an empty list.
        /// </summary>
        private IEnumerable<PRMasterConfigParser.PRMasterTransponderCode> MapperTransponderCodesUserIdToRcpId(IEnumerable<PRMasterConfigParser.PRMasterTransponderCode> prmasterTransponderCodes, IEnumerable<PRMasterConfigParser.PRMasterUser> employees)
        {
            var mappedCards = new List<PRMasterConfigParser.PRMasterTransponderCode>();
            if (employees != null)
                foreach (var transponderCode in prmasterTransponderCodes)
                {
                    var employee = employees.FirstOrDefault(e => e.UserID.ToString() == transponderCode.UserID);
                    if (employee != null)
                    {
                        //user with deleted flag = true was not in imported file because isn't in Employees list
                        transponderCode.UserID = employee.Evidence;
                        mappedCards.Add(transponderCode);
                    }
                }
            return mappedCards;
        }

        /// <summary>
        /// Same matching and rewriting as the transponder mapper, applied to keyboard codes. The
        /// result feeds AsEmployeeTransponderData, which sends the rewritten UserID on as
        /// EmployeeTAID.
        /// </summary>
        private IEnumerable<PRMasterConfigParser.PRMasterKeyboardCode> MapperKeyboardCodesUserIdToRcpId(IEnumerable<PRMasterConfigParser.PRMasterKeyboardCode> prmasterKeyboardCodes, IEnumerable<PRMasterConfigParser.PRMasterUser> employees)
        {
            var mappedCards = new List<PRMasterConfigParser.PRMasterKeyboardCode>();
            if (employees != null)
                foreach (var keyboardCode in prmasterKeyboardCodes)
                {

                    var employee = employees.FirstOrDefault(e => e.UserID.ToString() == keyboardCode.UserID);
                    if (employee != null)
                    {
                        //user with deleted flag = true was not in imported file because isn't in Employees list
                        keyboardCode.UserID = employee.Evidence;
                        mappedCards.Add(keyboardCode);
                    }
                }
            return mappedCards;
        }

        /// <summary>
        /// The source employee list is ignored; the result is identical to the parameterless
        /// overload.
        /// </summary>
        public override IList<EmployeeTransponderData> GetEmployeesCards(IList<Employee> sourceEmployeeList)
        {
            return GetEmployeesCards();
        }
        
        /// <summary>
        /// Reads the XML export. Tables are "table" elements with a name attribute; their "field"
        /// elements give column names in order, and each "row" holds one "f" element per column.
        /// The literal text "null" in a value marks a missing value and is replaced during loading.
        /// Each public collection property loads its table on first access and keeps the list, so
        /// the document is walked at most once per table, except for the file params method, which
        /// is public and uncached.
        /// </summary>
        class PRMasterConfigParser
        {
            /// <summary>
            /// ID is the zero-based position of the field among the table's field elements, and it
            /// is used as the index into a row's "f" elements.
            /// </summary>
            public class CHeader
            {
                public int ID { get; set; }
                public string NAME { get; set; }
                public string TYPE { get; set; }
            }

            /// <summary>
            /// One row of the Groups table, read by fixed column positions 0 to 3.
            /// </summary>
            public class PRMasterGroup
            {
                public int GroupID { get; set; }

                public string Name { get; set; }

                public string Custom1 { get; set; }

                public string Custom2 { get; set; }

                string Description
                {
                    get
                    {
                        var sb = new StringBuilder();
                        if (!Custom1.IsNullOrEmpty()) sb.AppendLine(Custom1);
                        if (!Custom2.IsNullOrEmpty()) sb.AppendLine(Custom2);
                        return sb.ToString();
                    }
                }

                /// <summary>
                /// Custom1 and Custom2 become Comment1 and Comment2; GroupID is not passed on,
                /// because users refer to groups by the name GetGroupName resolves.
                /// </summary>
                public GroupData AsGroupData()
                {
                    return new GroupData()
                    {
                        Name = Name,
                        Comment1 = Custom1,
                        Comment2 = Custom2
                    };
                }
            }

            /// <summary>
            /// One row of the Users table, read by fixed column positions in LoadPRMasterUsers.
            /// </summary>
            public class PRMasterUser
            {
                public int UserID { get; set; }
                public string UserGUID { get; set; }
                public string FirstName { get; set; }
                public string LastName { get; set; }
                public string Evidence { get; set; }
                public string GroupName { get; set; }
                public string Custom1 { get; set; }
                public string Custom2 { get; set; }
                public string Custom3 { get; set; }
                public string Custom4 { get; set; }
                public int? Status { get; set; }
                public bool Active { get; set; }
                public bool ActiveSinceLimit { get; set; }
                public bool ActiveUntilLimit { get; set; }
                public DateTime? ActivitySince { get; set; }
                public DateTime? ActivityUntil { get; set; }
                public bool Deleted { get; set; }
                public bool Protest { get; set; }

                /// <summary>
                /// For example, UserID 7 with first name "First" and last name "Last" gives "[7]
                /// First Last".
                /// </summary>
                public string Name
                {
                    get { return "[{0}] {1}".FormatWith(UserID, FirstName + " " + LastName); }
                }

                /// <summary>
                /// Joins the non-empty custom fields, each followed by a newline. For example,
                /// Custom1 "A" and Custom3 "C" give "A", newline, "C", newline. The result is an
                /// empty string when all four fields are empty.
                /// </summary>
                string Description
                {
                    get
                    {
                        var sb = new StringBuilder();
                        if (!Custom1.IsNullOrEmpty()) sb.AppendLine(Custom1);
                        if (!Custom2.IsNullOrEmpty()) sb.AppendLine(Custom2);
                        if (!Custom3.IsNullOrEmpty()) sb.AppendLine(Custom3);
                        if (!Custom4.IsNullOrEmpty()) sb.AppendLine(Custom4);

                        return sb.ToString();
                    }
                }

                /// <summary>
                /// RcpID is taken from Evidence, the same value the card mappers write into code
                /// UserIDs, which links cards to employees. Status, Active, the activity dates and
                /// the limit flags are read but not passed on.
                /// </summary>
                public EmployeeData AsEmployeeData()
                {
                    return new EmployeeData()
                    {
                        FirstName = FirstName,
                        LastName = LastName,
                        GroupName = GroupName,
                        Description = Description,
                        RcpID = Evidence
                    };
                }
            }

            /// <summary>
            /// One row of the Transponder Codes table: Code from column 0 and UserID from column 2.
            /// </summary>
            public class PRMasterTransponderCode
            {
                public string UserID { get; set; }

                public string Code { get; set; }

                /// <summary>
                /// Code is read as hexadecimal and passed on in decimal text; for example, "1A2B"
                /// becomes "6699". If the conversion throws, for example on non-hex characters or
                /// more digits than a 64-bit value holds, the catch returns the raw Code instead.
                /// </summary>
                public EmployeeTransponderData AsEmployeeTransponderData()
                {
                    try
                    {
                        var cardNumber = Convert.ToInt64(Code, 16).ToString();
                        return new EmployeeTransponderData()
                        {
                            FactorTypeID = 0,
                            CardNumber = cardNumber,
                            EmployeeTAID = UserID

                        };
                    }
                    catch (Exception)
                    {

                        // This fallback sets no EmployeeTAID, so the card carries no link to an
                        // employee.
                        return new EmployeeTransponderData()
                        {
                            FactorTypeID = 0,
                            CardNumber = Code
                        };
                    }

                }
            }

            /// <summary>
            /// One row of the Keyboard Codes table; the loader reads UserID from column 0 and Code
            /// from column 2, the opposite layout to transponder codes.
            /// </summary>
            public class PRMasterKeyboardCode
            {

                public string UserID { get; set; }

                public string Code { get; set; }

                /// <summary>
                /// Codes that the IsNumeric extension accepts are used unchanged; any other code is
                /// treated as Base64 ciphertext and decrypted. Decryption errors propagate when
                /// AsEmployeeTransponderData is called.
                /// </summary>
                private string ValidCode
                {
                    get
                    {
                        return Code.IsNumeric() ? Code : DecryptPin(Code);
                    }
                }

                /// <summary>
                /// Picks out the first run of digits from the decrypted text.
                /// </summary>
                private static readonly Regex _numberRegex = new Regex(@"\d+");

                /// <summary>
                /// Convert.FromBase64String throws FormatException on invalid Base64 before any
                /// decryption. The cipher is Rijndael with 128-bit key and block in ECB mode, which
                /// does not use the IV passed to CreateDecryptor. With PaddingMode.Zeros, trailing
                /// zero bytes are left in the plaintext, so the regex below keeps only the first
                /// run of digits: a plaintext of "1234" followed by zero bytes yields "1234", and
                /// text with no digits yields an empty string.
                /// </summary>
                private static string DecryptPin(string base64String)
                {
                    var inputBuffer = Convert.FromBase64String(base64String);
                    using (var alg = Rijndael.Create())
                    {
                        alg.KeySize = 128;
                        alg.BlockSize = 128;
                        alg.Key = PIN_DECRYPT_KEY;
                        alg.Padding = PaddingMode.Zeros;
                        alg.Mode = CipherMode.ECB;

                        ICryptoTransform transform = alg.CreateDecryptor(alg.Key, alg.IV);

                        string decryptedKeyPadCode;
                        using (var stream = new MemoryStream(inputBuffer))
                        using (var cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Read))
                        {
                            try
                            {
                                using (var reader = new StreamReader(cryptoStream))
                                    decryptedKeyPadCode = reader.ReadToEnd();
                            }
                            catch (CryptographicException ex)
                            {
                                // Only CryptographicException is wrapped with this message; other
                                // exceptions pass through unchanged.
                                throw new CryptographicException("Can't decrypt PIN value.", ex);
                            }
                        }

                        var match = _numberRegex.Match(decryptedKeyPadCode);
                        return match.Success ? match.Value : string.Empty;
                    }
                }


                /// <summary>
                /// Keyboard codes are marked with FactorTypeID 1, and transponder codes with 0.
                /// </summary>
                public EmployeeTransponderData AsEmployeeTransponderData()
                {
                    return new EmployeeTransponderData()
                    {
                        EmployeeTAID = UserID,
                        FactorTypeID = 1,
                        CardNumber = ValidCode
                    };
                }
            }

            /// <summary>
            /// One row of the Readers table, read by header name so the column order in the file
            /// does not matter.
            /// </summary>
            public class PRMasterTerminal
            {
                public bool IsTerminal { get; set; }

                public string Name { get; set; }

                public int SectionID { get; set; }

                public int ReaderID { get; set; }

                public int CommunicationID { get; set; }

                public bool Active { get; set; }

                public string Custom1 { get; set; }

                public string Custom2 { get; set; }

                /// <summary>
                /// Built as "section/reader/flag". When IsTerminal is true, 1000 is subtracted from
                /// ReaderID and the flag is 0; otherwise ReaderID is kept and the flag is 1. For
                /// example, SectionID 2 with ReaderID 1005 and IsTerminal true gives "2/5/0", while
                /// ReaderID 7 with IsTerminal false gives "2/7/1".
                /// </summary>
                string TerminalID
                {
                    get
                    {
                        return "{0}/{1}/{2}".FormatWith(SectionID, IsTerminal ? ReaderID - 1000 : ReaderID, IsTerminal ? 0 : 1);
                    }
                }

                string Description
                {
                    get
                    {
                        var sb = new StringBuilder();
                        if (!Custom1.IsNullOrEmpty()) sb.AppendLine(Custom1);
                        if (!Custom2.IsNullOrEmpty()) sb.AppendLine(Custom2);
                        return sb.ToString();
                    }
                }

                /// <summary>
                /// The same ID is used as TerminalTaid and as a prefix of the name; for example, ID
                /// "2/5/0" with name "Door" gives "[2/5/0] Door".
                /// </summary>
                public TerminalData AsTerminalData()
                {
                    return new TerminalData()
                    {
                        IsActive = Active,
                        TerminalDescription = Description,
                        TerminalName = "[{0}] {1}".FormatWith(TerminalID, Name),
                        TerminalTaid = TerminalID,
                        IsTerminal = IsTerminal

                    };
                }
            }


            /// <summary>
            /// One row of the EventsCache table. Integer columns absent from the headers, or
            /// holding "null", are stored as -1.
            /// </summary>
            public class PRMasterEventLog
            {
                public int ECUniqueID { get; set; }

                public int ECID { get; set; }

                public string ECDate { get; set; }

                public string ECTime { get; set; }

                public int ECCode { get; set; }

                public int ECUserID { get; set; }

                public string ECUserGUID { get; set; }

                public int ECReaderID { get; set; }

                public int ECDoorType { get; set; }

                public bool ECModified { get; set; }

                public string ECModifReason { get; set; }

                /// <summary>
                /// ECDate is split on '-' into year, month and day, and ECTime on ':' into hour,
                /// minute and second, all by position. If either string is empty, the result is
                /// default(DateTime), the minimum value. Non-numeric parts, too few parts or
                /// out-of-range values throw, and the exception is rethrown to the caller.
                /// </summary>
                public DateTime ECFullDate
                {
                    get
                    {
                        var date = new DateTime();
                        if (!ECDate.IsNullOrEmpty() && !ECTime.IsNullOrEmpty())
                        {
                            try
                            {
                                var datePart = ECDate.Split('-');
                                var timePart = ECTime.Split(':');
                                date = new DateTime(int.Parse(datePart[0]), int.Parse(datePart[1]), int.Parse(datePart[2]), int.Parse(timePart[0]), int.Parse(timePart[1]), int.Parse(timePart[2]));
                            }
                            catch (Exception)
                            {

                                throw;
                            }

                        }
                        return date;
                    }
                }

                /// <summary>
                /// ECUserID and ECReaderID are turned into text, so a missing column shows up as
                /// "-1". Edited and deleted flags are always false, whatever ECModified holds.
                /// </summary>
                public EventLogEntryData AsEventLogEntryData()
                {
                    return new EventLogEntryData
                    {
                        EventDate = ECFullDate,
                        EventTypeCode = ECCode,
                        EmployeeRcpId = ECUserID.ToString(),
                        TerminalTaid = ECReaderID.ToString(),
                        IsDeleted = false,
                        IsEdited = false
                    };
                }
            }

            /// <summary>
            /// Values of the file's "param" elements; fields stay null for names that are not
            /// present.
            /// </summary>
            public class PRMasterFileParam
            {
                public string parser_version { get; set; }
                public string data_type { get; set; }
                public string created { get; set; }
                public string PRMaster_version { get; set; }

            }

            /// <summary>
            /// One row of the Reader Types table. PredefinedCode is never set by
            /// LoadPRMasterEventTypes.
            /// </summary>
            public class PRMasterEventType
            {
                public int Type { get; set; }

                public string Name { get; set; }

                public string PredefinedCode { get; set; }

                /// <summary>
                /// Type becomes NumericCode, and the predefined and non-standard flags are always
                /// false.
                /// </summary>
                public EventTypeData AsEventType()
                {
                    return new EventTypeData()
                    {
                        Name = Name,
                        NumericCode = Type,
                        Predefined = false,
                        NonStandardInput = false,
                        NonStandardOutput = false
                    };
                }
            }

            /// <summary>
            /// Key bytes for DecryptPin, sized to match the 128-bit KeySize set there.
            /// </summary>
            private static readonly byte[] PIN_DECRYPT_KEY =
                    new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            /// <summary>
            /// Null when the file is "RCP Master" text. Every table load dereferences it, so only
            /// the importer path may run in that case.
            /// </summary>
            private readonly XDocument _document;

            /// <summary>
            /// The cache fields below stay null until their first load. An empty result is still a
            /// non-null list, so a table is never re-read once loaded.
            /// </summary>
            private IList<PRMasterEventLog> _prMasterEventLogs;

            private IList<PRMasterGroup> _prMasterGroups;

            private PRMasterFileParam _prMasterFileParams;

            private IList<PRMasterEventType> _prMasterEventTypes;

            private IList<PRMasterTerminal> _prMasterTerminals;

            private IList<PRMasterUser> _prMasterUsers;

            private IList<PRMasterTransponderCode> _prMasterTransponderCodes;

            private IList<PRMasterKeyboardCode> _prMasterKeyboardCodes;

            public PRMasterConfigParser(XDocument document)
            {
                _document = document;
            }



            /// <summary>
            /// Loads once and returns the cached list afterwards.
            /// </summary>
            public IEnumerable<PRMasterEventLog> PRMasterEventLogs
            {
                get { return _prMasterEventLogs ?? (_prMasterEventLogs = LoadPRMasterEventLogs()); }
            }

            /// <summary>
            /// Each column is found by header name, and the header's position indexes the row's "f"
            /// elements. A column missing from the headers gets the default "-1" or "". For
            /// example, headers ECUniqueID and ECDate get IDs 0 and 1, so a row with f values "15"
            /// and "null" gives ECUniqueID 15 and ECDate "". int.Parse throws on non-numeric text
            /// and ElementAt throws when a row is shorter than the header index; either aborts the
            /// whole load.
            /// </summary>
            IList<PRMasterEventLog> LoadPRMasterEventLogs()
            {
                var tableHeaders = Headers("EventsCache");
                var rows = Rows("EventsCache");
                var lst = rows.Select(node => new PRMasterEventLog()
                {
                    ECUniqueID = int.Parse(tableHeaders.Count(x => x.NAME.Equals("ECUniqueID")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("ECUniqueID")).ID).Value.Replace("null", "-1") : "-1"),
                    ECID = int.Parse(tableHeaders.Count(x => x.NAME.Equals("ECID")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("ECID")).ID).Value.Replace("null", "-1") : "-1"),
                    ECDate = tableHeaders.Count(x => x.NAME.Equals("ECDate")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("ECDate")).ID).Value.Replace("null", string.Empty) : "",
                    ECTime = tableHeaders.Count(x => x.NAME.Equals("ECTime")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("ECTime")).ID).Value.Replace("null", string.Empty) : "",
                    ECCode = int.Parse(tableHeaders.Count(x => x.NAME.Equals("ECCode")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("ECCode")).ID).Value.Replace("null", "-1") : "-1"),
                    ECUserID = int.Parse(tableHeaders.Count(x => x.NAME.Equals("ECUserID")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("ECUserID")).ID).Value.Replace("null", "-1") : "-1"),
                    ECUserGUID = tableHeaders.Count(x => x.NAME.Equals("ECUserGUID")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("ECUserGUID")).ID).Value.Replace("null", string.Empty) : "",
                    ECReaderID = int.Parse(tableHeaders.Count(x => x.NAME.Equals("ECReaderID")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("ECReaderID")).ID).Value.Replace("null", "-1") : "-1"),
                    ECDoorType = int.Parse(tableHeaders.Count(x => x.NAME.Equals("ECDoorType")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("ECDoorType")).ID).Value.Replace("null", "-1") : "-1"),
                    ECModified = false,
                    ECModifReason = tableHeaders.Count(x => x.NAME.Equals("ECModifReason")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("ECModifReason")).ID).Value.Replace("null", string.Empty) : "",

                }).ToList();
                return lst;

            }

            /// <summary>
            /// Loads once and returns the cached list afterwards.
            /// </summary>
            public IEnumerable<PRMasterGroup> PRMasterGroups
            {
                get { return _prMasterGroups ?? (_prMasterGroups = LoadPRMasterGroups()); }
            }

            /// <summary>
            /// Positions are fixed: 0 is the ID, 1 the name and 2 and 3 the custom fields. A "null"
            /// or non-numeric ID makes int.Parse throw.
            /// </summary>
            IList<PRMasterGroup> LoadPRMasterGroups()
            {
                var rows = Rows("Groups");
                var lst = rows.Select(node => new PRMasterGroup()
                {
                    GroupID = int.Parse(node.Elements("f").ElementAt(0).Value),
                    Name = node.Elements("f").ElementAt(1).Value,
                    Custom1 = node.Elements("f").ElementAt(2).Value.Replace("null", string.Empty),
                    Custom2 = node.Elements("f").ElementAt(3).Value.Replace("null", string.Empty),
                }).ToList();
                return lst;
            }

            /// <summary>
            /// Cached, unlike direct calls to LoadPrMasterFileParams.
            /// </summary>
            public PRMasterFileParam PrMasterFileParams
            {
                get { return _prMasterFileParams ?? (_prMasterFileParams = LoadPrMasterFileParams()); }
            }

            /// <summary>
            /// Reads every "param" element under any "params" element. Unknown names are skipped,
            /// and when a name repeats, the last value wins. A param without a name or value
            /// attribute throws a NullReferenceException on .Value.
            /// </summary>
            public PRMasterFileParam LoadPrMasterFileParams()
            {
                var configParams = _document.Descendants("params").Descendants("param");
                var param = new PRMasterFileParam();
                foreach (var node in configParams)
                {
                    if (node.Attribute("name").Value.Equals("data_type"))
                    {
                        param.data_type = node.Attribute("value").Value;
                        continue;
                    }
                    
                    if (node.Attribute("name").Value.Equals("parser_version"))
                    {
                        param.parser_version = node.Attribute("value").Value;
                        continue;
                    }

                    if (node.Attribute("name").Value.Equals("created"))
                    {
                        param.created = node.Attribute("value").Value;
                        continue;
                    }

                    if (node.Attribute("name").Value.Equals("PRMaster_version"))
                    {
                        param.PRMaster_version = node.Attribute("value").Value;
                        continue;
                    }
                }
                return param;
            }

            /// <summary>
            /// Loads once and returns the cached list afterwards.
            /// </summary>
            public IEnumerable<PRMasterEventType> PRMasterEventTypes
            {
                get { return _prMasterEventTypes ?? (_prMasterEventTypes = LoadPRMasterEventTypes()); }
            }

            /// <summary>
            /// Only Type and Name are read, by header name. A missing Type column gives -1 and a
            /// missing Name column gives "".
            /// </summary>
            IList<PRMasterEventType> LoadPRMasterEventTypes()
            {
                var tableHeaders = Headers("Reader Types");
                var rows = Rows("Reader Types");
                var lst = rows.Select(node => new PRMasterEventType()
                {
                    Type = int.Parse(tableHeaders.Count(x => x.NAME.Equals("Type")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("Type")).ID).Value.Replace("null", "-1") : "-1"),
                    Name = tableHeaders.Count(x => x.NAME.Equals("Name")) > 0 ? node.Elements("f").ElementAt(tableHeaders.Find(x => x.NAME.Equals("Name")).ID).Value.Replace("null", string.Empty) : "",
                }).ToList();
                return lst;
            }

            /// <summary>
            /// Loads once and returns the cached list afterwards.
            /// </summary>
            public IEnumerable<PRMasterTerminal> PRMasterTerminals
            {
                get { return _prMasterTerminals ?? (_prMasterTerminals = LoadPRMasterTerminals()); }
            }

            /// <summary>
            /// Booleans go through ParseBoolean. A missing Active or IsTerminal column defaults to
            /// "false", and a "null" value becomes an empty string, which also parses as false.
            /// </summary>
            IList<PRMasterTerminal> LoadPRMasterTerminals()
            {
                var terminalTableHeaders = Headers("Readers");
                var rows = Rows("Readers");
                var lst = rows.Select(node => new PRMasterTerminal()
                {
                    ReaderID = int.Parse(terminalTableHeaders.Count(x => x.NAME.Equals("ReaderID")) > 0 ? node.Elements("f").ElementAt(terminalTableHeaders.Find(x => x.NAME.Equals("ReaderID")).ID).Value.Replace("null", "-1") : "-1"),
                    SectionID = int.Parse(terminalTableHeaders.Count(x => x.NAME.Equals("SectionID")) > 0 ? node.Elements("f").ElementAt(terminalTableHeaders.Find(x => x.NAME.Equals("SectionID")).ID).Value.Replace("null", "-1") : "-1"),
                    CommunicationID = int.Parse(terminalTableHeaders.Count(x => x.NAME.Equals("CommunicationID")) > 0 ? node.Elements("f").ElementAt(terminalTableHeaders.Find(x => x.NAME.Equals("CommunicationID")).ID).Value.Replace("null", "-1") : "-1"),
                    Name = terminalTableHeaders.Count(x => x.NAME.Equals("Name")) > 0 ? node.Elements("f").ElementAt(terminalTableHeaders.Find(x => x.NAME.Equals("Name")).ID).Value.Replace("null", string.Empty) : "",
                    Active = ParseBoolean(terminalTableHeaders.Count(x => x.NAME.Equals("Active")) > 0 ? node.Elements("f").ElementAt(terminalTableHeaders.Find(x => x.NAME.Equals("Active")).ID).Value.Replace("null", string.Empty) : "false"),
                    IsTerminal = ParseBoolean(terminalTableHeaders.Count(x => x.NAME.Equals("IsTerminal")) > 0 ? node.Elements("f").ElementAt(terminalTableHeaders.Find(x => x.NAME.Equals("IsTerminal")).ID).Value.Replace("null", string.Empty) : "false"),
                    Custom1 = terminalTableHeaders.Count(x => x.NAME.Equals("Custom1")) > 0 ? node.Elements("f").ElementAt(terminalTableHeaders.Find(x => x.NAME.Equals("Custom1")).ID).Value.Replace("null", string.Empty) : "",
                    Custom2 = terminalTableHeaders.Count(x => x.NAME.Equals("Custom2")) > 0 ? node.Elements("f").ElementAt(terminalTableHeaders.Find(x => x.NAME.Equals("Custom2")).ID).Value.Replace("null", string.Empty) : "",
                }).ToList();
                return lst;
            }

            /// <summary>
            /// Loads once and returns the cached list afterwards; GetEmployees and
            /// GetEmployeesCards share this list.
            /// </summary>
            public IEnumerable<PRMasterUser> PRMasterUsers
            {
                get { return _prMasterUsers ?? (_prMasterUsers = LoadPRMasterUsers()); }
            }

            /// <summary>
            /// Columns are read by fixed position, so each row needs at least 30 "f" elements or
            /// ElementAt throws. Column 38 is optional: rows with 38 or fewer values get Protest =
            /// true. Resolving GroupName loads the Groups table on the first user. Deleted rows are
            /// built and then filtered out, so a malformed deleted row still aborts the load.
            /// </summary>
            IList<PRMasterUser> LoadPRMasterUsers()
            {

                var rows = Rows("Users");

                var lst = rows.Select(node => new PRMasterUser()
                {
                    UserID = int.Parse(node.Elements("f").ElementAt(0).Value),
                    UserGUID = node.Elements("f").ElementAt(1).Value,
                    FirstName = node.Elements("f").ElementAt(2).Value,
                    LastName = node.Elements("f").ElementAt(3).Value,
                    Evidence = node.Elements("f").ElementAt(4).Value.Replace("null", string.Empty),
                    Status = ParseInt(node.Elements("f").ElementAt(5).Value),
                    GroupName = GetGroupName(ParseInt(node.Elements("f").ElementAt(6).Value)),
                    Active = ParseBoolean(node.Elements("f").ElementAt(8).Value),
                    Custom1 = node.Elements("f").ElementAt(11).Value.Replace("null", string.Empty),
                    Custom2 = node.Elements("f").ElementAt(12).Value.Replace("null", string.Empty),
                    Custom3 = node.Elements("f").ElementAt(13).Value.Replace("null", string.Empty),
                    Custom4 = node.Elements("f").ElementAt(14).Value.Replace("null", string.Empty),
                    ActivitySince = ParseDateTime(node.Elements("f").ElementAt(16).Value),
                    ActivityUntil = ParseDateTime(node.Elements("f").ElementAt(17).Value),
                    Deleted = ParseBoolean(node.Elements("f").ElementAt(19).Value),
                    ActiveSinceLimit = ParseBoolean(node.Elements("f").ElementAt(28).Value),
                    ActiveUntilLimit = ParseBoolean(node.Elements("f").ElementAt(29).Value),
                    Protest = node.Elements("f").Count() > 38 ? ParseBoolean(node.Elements("f").ElementAt(38).Value) : true
                }).Where(user => user.Deleted == false).ToList();
                return lst;
            }

            /// <summary>
            /// A null or unknown group ID gives an empty string; otherwise the name of the first
            /// group with that ID is returned.
            /// </summary>
            private string GetGroupName(int? groupId)
            {
                if (!groupId.HasValue)
                {
                    return string.Empty;
                }

                var item = PRMasterGroups.FirstOrDefault(g => g.GroupID == groupId.Value);

                return item == null ? string.Empty : item.Name;
            }

            /// <summary>
            /// DateTime.TryParse uses the current culture, so the accepted formats depend on the
            /// machine. Empty input or text that does not parse, such as "null", gives null.
            /// </summary>
            private DateTime? ParseDateTime(string dateTimeStr)
            {
                if (dateTimeStr.IsNullOrEmpty())
                {
                    return null;
                }
                DateTime dateTime;
                if (DateTime.TryParse(dateTimeStr, out dateTime))
                {
                    return dateTime;
                }

                return null;
            }

            /// <summary>
            /// bool.TryParse accepts "true" and "false" in any case, with surrounding whitespace.
            /// Anything else, such as "1", "null" or empty text, returns false.
            /// </summary>
            private bool ParseBoolean(string booleanStr)
            {
                if (booleanStr.IsNullOrEmpty())
                {
                    return false;
                }

                bool value;
                if (bool.TryParse(booleanStr, out value))
                {
                    return value;
                }

                return false;
            }

            /// <summary>
            /// Empty or non-integer text, including "null", gives null; GetGroupName then returns
            /// an empty group name.
            /// </summary>
            private int? ParseInt(string intStr)
            {
                if (intStr.IsNullOrEmpty())
                {
                    return null;
                }

                int value;
                if (int.TryParse(intStr, out value))
                {
                    return value;
                }

                return null;
            }

            /// <summary>
            /// Loads once and returns the cached list afterwards. GetEmployeesCards rewrites UserID
            /// on these cached objects.
            /// </summary>
            public IEnumerable<PRMasterTransponderCode> PRMasterTransponderCodes
            {
                get { return _prMasterTransponderCodes ?? (_prMasterTransponderCodes = LoadPRMasterTransponderCodes()); }
            }

            /// <summary>
            /// Keeps only rows whose column 2 (the user) is non-empty and accepted by IsNumeric.
            /// Code is taken from column 0 and UserID from column 2.
            /// </summary>
            IList<PRMasterTransponderCode> LoadPRMasterTransponderCodes()
            {
                var rows = Rows("Transponder Codes");
                var lst = rows.Where(node =>
                    !node.Elements("f").ElementAt(2).Value.IsNullOrEmpty() && node.Elements("f").ElementAt(2).Value.IsNumeric())
                    .Select(node => new PRMasterTransponderCode()
                    {
                        Code = node.Elements("f").ElementAt(0).Value,
                        UserID = node.Elements("f").ElementAt(2).Value,

                    }).ToList();
                return lst;
            }

            /// <summary>
            /// Loads once and returns the cached list afterwards. GetEmployeesCards rewrites UserID
            /// on these cached objects.
            /// </summary>
            public IEnumerable<PRMasterKeyboardCode> PRMasterKeyboardCodes
            {
                get { return _prMasterKeyboardCodes ?? (_prMasterKeyboardCodes = LoadPRMasterKeyboardCodes()); }
            }

            /// <summary>
            /// Keeps only rows whose column 0 (the user) is non-empty and accepted by IsNumeric.
            /// UserID is taken from column 0 and Code from column 2.
            /// </summary>
            IList<PRMasterKeyboardCode> LoadPRMasterKeyboardCodes()
            {
                var rows = Rows("Keyboard Codes");
                var lst = rows.Where(node =>
                    !node.Elements("f").ElementAt(0).Value.IsNullOrEmpty() && node.Elements("f").ElementAt(0).Value.IsNumeric())
                    .Select(node => new PRMasterKeyboardCode()
                    {
                        UserID = node.Elements("f").ElementAt(0).Value,
                        Code = node.Elements("f").ElementAt(2).Value
                    }).ToList();
                return lst;
            }




            /// <summary>
            /// Collects the "field" elements of every table with this name, in document order. The
            /// counter is captured by the lambda and advances while ToList enumerates once, so the
            /// IDs run 0, 1, 2 and so on. A table element without a name attribute, or a field
            /// without name or type, throws.
            /// </summary>
            List<CHeader> Headers(string tableName)
            {
                var headers = _document.Descendants("table").Where(node => tableName.Equals(node.Attribute("name").Value)).Descendants("field");
                var id = 0;
                return headers.Select(node => new CHeader
                {
                    ID = id++,
                    NAME = node.Attribute("name").Value,
                    TYPE = node.Attribute("type").Value
                }).ToList();
            }

            /// <summary>
            /// Returns the "row" elements of all tables with this name, in document order, or an
            /// empty sequence when no table matches. The sequence is lazy and runs when the caller
            /// enumerates it.
            /// </summary>
            IEnumerable<XElement> Rows(string tableName)
            {
                return _document.Descendants("table").Where(node => tableName.Equals(node.Attribute("name").Value)).Descendants("row");
            }
        }
    }
}
