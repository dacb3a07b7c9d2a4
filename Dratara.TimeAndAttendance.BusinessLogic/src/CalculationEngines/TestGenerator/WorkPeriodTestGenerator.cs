/*
 * Builds the C# source of an NUnit test fixture from the employee work period held in WorkPeriod,
 * and saves that source to a .cs file in the temp folder. GenerateAll joins the pieces in a fixed
 * order: the header opens the namespace and class and defines SetupTest, then come
 * setupAttendanceTypes, SetupEmployee, the test methods, and the footer that closes both blocks.
 * The parts that carry data emit one statement per object, built from that object's DumpToCode
 * text, so the generated fixture rebuilds the same employee, calendar, events, absences, holidays
 * and attendance types. The generators read WorkPeriod when they are called; if it is null, the
 * header and test cases come out empty while the two setup methods still emit their method shells.
 * SaveToFile takes finished source, writes it and records a companion .rt2 path in Filename.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TestGenerator
{
    /// <summary>
    /// Klasa generuje przypadki testowe na podstawie okresu pracy pracownika.
    /// Klasa implementuje interfejs IWorkPeriodTestGenerator.
    /// </summary>
    public class WorkPeriodTestGenerator : IWorkPeriodTestGenerator
    {

        /// <summary>
        /// Okres pracy pracownika.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Ścieżka do pliku z przypadkiem testowym.
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// Metoda generuje kod źródłowy szablonu nagłówka klasy testującej.
        /// </summary>
        /// <param name="date">Data używana jako cześć nagłówka klasy.</param>
        /// <returns>Kod źródłowy nagłówka klasy testującej.</returns>
        public String GenerateHeader(DateTime date)
        {
            // Starts empty so that a null WorkPeriod gives an empty header. GenerateAll never
            // calls this method in that case, so the empty result only shows up when the method is
            // called directly.
            String src = "";
            // The class name is built from the employee's first and last names plus the date and
            // time. Spaces, hyphens, slashes, dots and colons are turned into '_' so the result is
            // a valid identifier. For first name "ab-cd", last name "ef gh" and a short time of
            // "10:30", the name begins "ab_cdef_gh_AcceptanceTest" and ends with "10_30".
            if (WorkPeriod != null)
            {
                //Tworzenie nazwy klasy 
                String className = String.Format("{0}{1}_AcceptanceTest{2}{3}",
                    WorkPeriod.Employee.FirstName.Replace(' ','_').Replace('-','_'),
                    WorkPeriod.Employee.LastName.Replace(' ','_').Replace('-','_'),
                    date.ToShortDateString().Replace('-','_').Replace('/','_').Replace('.','_'),
                    date.ToShortTimeString().Replace(':','_').Replace(' ','_'));

                
                //Definicja nagłówka klasy
                src = "using System;" + Environment.NewLine +
                    "using System.Collections.Generic;" + Environment.NewLine +
                    "using NUnit.Framework;" + Environment.NewLine +
                    "using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;" + Environment.NewLine +
                    "using Dratara.TimeAndAttendance.BusinessLogicEngine;" + Environment.NewLine +
                    "using Dratara.TimeAndAttendance.BusinessObjects;" + Environment.NewLine + Environment.NewLine +
                    "namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests" + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "[TestFixture]" + Environment.NewLine +
                    Environment.NewLine + String.Format("{0}public class {1}", src, className) + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "     public ICalculationEngine CalculationEngine { get; set; }" + Environment.NewLine +
                    "public TaWorkPeriod WorkPeriod { get; set; }" + Environment.NewLine +
                    "private TaEmployee _employee;" + Environment.NewLine +
                    "private DateTime _fromDateTime;" + Environment.NewLine +
                    "private DateTime _toDateTime;" + Environment.NewLine +
                    "private List<TaHoliday> _holidays;" + Environment.NewLine +
                    "private List<TaEvent> _events;" + Environment.NewLine +
                    "private List<TAAbsence> _absences;" + Environment.NewLine +
                    "private List<TaAttendancePeriod> _attendancetypes;" + Environment.NewLine +
                    "private List<TaAttendanceTypesPair> _attendanceTypesPairs;" + Environment.NewLine +
                    Environment.NewLine +
                    String.Format("public {0}()",className) + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "     CalculationEngine = new RmDrataraTaCalculationEngine();" + Environment.NewLine +
                    "}" + Environment.NewLine +
                    Environment.NewLine +
                    Environment.NewLine +
                    "public void InitializaData()\r\n                        {\r\n                            SetupEmployee();\r\n                            SetupTest();\r\n                        }\r\n                        private void SetupTest()" + Environment.NewLine +
                    "{" + Environment.NewLine +
                    " if (WorkPeriod != null) WorkPeriod = null;" + Environment.NewLine +
                    "    WorkPeriod = new TaWorkPeriod" + Environment.NewLine +
                    "    {" + Environment.NewLine +
                    "       Employee = _employee," + Environment.NewLine +
                    "       FromDateTime = _fromDateTime.AddDays(-1)," + Environment.NewLine +
                    "       ToDateTime = _toDateTime.AddDays(1)," + Environment.NewLine +
                    "       Holidays = _holidays," + Environment.NewLine +
                    "       EventsList = _events," + Environment.NewLine +
                    "       Absences = _absences," + Environment.NewLine +
                    "       AttendanceTypes = _attendancetypes," + Environment.NewLine +
                    "       AttendanceTypesPairs = _attendanceTypesPairs" + Environment.NewLine +
                    "    };" + Environment.NewLine +
                    "  }" + Environment.NewLine;
                                   
            }

            // The text stops inside the open class, after SetupTest, which builds a WorkPeriod one
            // day wider on each side than the dates set by SetupEmployee. For example, a span from
            // day D to day D+1 becomes D-1 to D+2. The class and namespace braces are closed only
            // by GenerateFooter.
            return src;
        }

        /// <summary>
        /// Emits the private setupAttendanceTypes method. The SetupEmployee text from
        /// GenerateSetupEmployee calls it, but only when WorkPeriod is set. Both methods must end
        /// up in the same generated class.
        /// </summary>
        public string GenerateSetupAttendancesType()
        {
            // The method shell and the list creation are emitted even when WorkPeriod is null, so
            // the generated method then just leaves an empty list.
            String src = "private void setupAttendanceTypes()" + Environment.NewLine +
                "{" + Environment.NewLine +
                " _attendancetypes = new List<TaAttendancePeriod>();" + Environment.NewLine;

            // With no work period, the shell has no Add calls and only its closing brace follows.
            if (WorkPeriod != null)
            {
                // WorkPeriod.AttendanceTypes is enumerated without a null check, so it must be set
                // whenever WorkPeriod is.
                foreach (TaAttendancePeriod att in WorkPeriod.AttendanceTypes)
                {
                    // Each element becomes one statement: "_attendancetypes.Add(" + the element's
                    // DumpToCode text + ");" and a newline. This only compiles if DumpToCode
                    // returns a single C# expression.
                    src = String.Format("{0}{1}{2});{3}",src,"_attendancetypes.Add(", att.DumpToCode(),Environment.NewLine);
                }

            }
            // In a format string "}}" is an escaped brace, so this adds a newline and one closing
            // "}" for the generated method.
            src = String.Format("{0}{1}}}",src,Environment.NewLine);

            // The result is a complete method definition that is meant to be placed inside the
            // generated class.
            return src;
        }

        /// <summary>
        /// Emits the private SetupEmployee method of the fixture. It sets the date fields from the
        /// arguments and, when WorkPeriod is set, rebuilds the employee, the calendar days, the
        /// events, absences, holidays and attendance-type pairs. GenerateAll passes WorkPeriod's
        /// own FromDateTime and ToDateTime here.
        /// </summary>
        public string GenerateSetupEmployee(DateTime fromdate, DateTime todate)
        {
           

            // The opening brace emitted here is closed by the line appended just before the
            // return.
            String src = "private void SetupEmployee()" + Environment.NewLine +
                    "{" + Environment.NewLine;
            // The ToCSharpCode helper renders each date as code text. The two date fields are
            // written before the null check, so even a fixture with no work period sets its range.
            src = String.Format("{0}_fromDateTime = {1};{2}", src, fromdate.ToCSharpCode(), Environment.NewLine);
            // _toDateTime is later used by the generated SetupTest, which adds one day to it.
            src = String.Format("{0}_toDateTime = {1};{2}", src, todate.ToCSharpCode(), Environment.NewLine);

            // Everything below depends on WorkPeriod and its Employee. Without them the method
            // holds only the two date assignments.
            if (WorkPeriod != null)
            {

                // The employee expression comes first, because the calendar-day lines below add
                // their days to _employee.Calendar.CalendarDays.
                src = String.Format("{0}_employee = {1};{2}", src, WorkPeriod.Employee.DumpToCode(), Environment.NewLine);
                // A single local variable is declared once and reassigned for each day, so the
                // generated code does not redeclare a variable inside one method.
                src = String.Format("{0}{1};{2}", src, "TaCalendarWorkDayDef calendDay", Environment.NewLine);


                // Each calendar day becomes a block: it assigns calendDay, adds the day's
                // intervals and constraints, and then appends the day to the employee's calendar.
                foreach (var day in WorkPeriod.Employee.Calendar.CalendarDays)
                {
                    // The day's DumpToCode text must produce a TaCalendarWorkDayDef whose
                    // Overtimes, Shifts, Breaks and constraint lists already exist, because the
                    // lines that follow call Add on them.
                    src = String.Format("{0}{1}{2};{3}", src, "calendDay=", day.DumpToCode(), Environment.NewLine);

                    // Overtimes, Shifts and Breaks are checked for null first. A day with null
                    // here emits no Add calls for that list.
                    if (day.Overtimes != null)
                    {
                        foreach (var attinterval in day.Overtimes)
                        {
                            // Same pattern as elsewhere in this method: "calendDay.Overtimes.Add("
                            // + the DumpToCode text + ");".
                            src = String.Format("{0}{1}{2});{3}", src, "calendDay.Overtimes.Add(", attinterval.DumpToCode(), Environment.NewLine);
                        }
                    }

                    if (day.Shifts != null)
                    {
                        foreach (var attinterval in day.Shifts)
                        {
                            // Shifts are emitted after overtimes. Within each list the elements
                            // keep the order in which the source day enumerates them.
                            src = String.Format("{0}{1}{2});{3}", src, "calendDay.Shifts.Add(", attinterval.DumpToCode(), Environment.NewLine);
                        }
                    }

                    if (day.Breaks != null)
                    {
                        foreach (var attinterval in day.Breaks)
                        {
                            // Breaks for the day are written in the same form as shifts and
                            // overtimes.
                            src = String.Format("{0}{1}{2});{3}", src, "calendDay.Breaks.Add(", attinterval.DumpToCode(), Environment.NewLine);
                        }
                    }

                   

                    // Unlike the three lists above, the constraint lists are enumerated without a
                    // null check, so each day must supply them.
                    foreach (var attinterval in day.ListNormativeMaxConstraints)
                    {
                        src = String.Format("{0}{1}{2});{3}", src, "calendDay.ListNormativeMaxConstraints.Add(", attinterval.DumpToCode(), Environment.NewLine);
                    }
                    foreach (var attinterval in day.ListNormativeMinConstraints)
                    {
                        // Minimum constraints come after the maximum ones, and both come after the
                        // intervals.
                        src = String.Format("{0}{1}{2});{3}", src, "calendDay.ListNormativeMinConstraints.Add(", attinterval.DumpToCode(), Environment.NewLine);
                    }

                    // The Add closes the block for one day. It must come after all the
                    // calendDay.*.Add lines, because from here on calendDay points to the next
                    // day.
                    src = String.Format("{0}{1});{2}", src, "_employee.Calendar.CalendarDays.Add(calendDay", Environment.NewLine);
                } 
                
                // The call to the method emitted by GenerateSetupAttendancesType is placed inside
                // SetupEmployee, so calling SetupEmployee also fills _attendancetypes.
                src = String.Format("{0} setupAttendanceTypes();{1}", src, Environment.NewLine);

                // Each list field is first set to a new list, so that repeated SetupEmployee calls
                // in the generated tests do not add to earlier data.
                src = String.Format("{0} _events = new List<TaEvent>();{1}", src, Environment.NewLine);

                // EventsList, Absences, Holidays and AttendanceTypesPairs are each enumerated
                // without a null check. All four must be set on WorkPeriod.
                foreach (TaEvent tevent in WorkPeriod.EventsList)
                {
                    src = String.Format("{0}{1}{2});{3}", src, "_events.Add(", tevent.DumpToCode(), Environment.NewLine);
                }

                // The absences follow the same pattern as the events: create a new list, then emit
                // one Add per object.
                src = String.Format("{0} _absences = new List<TAAbsence>();{1}", src, Environment.NewLine);

                foreach (TAAbsence absence in WorkPeriod.Absences)
                {
                    src = String.Format("{0}{1}{2});{3}", src, "_absences.Add(", absence.DumpToCode(), Environment.NewLine);
                }

                // Holidays are rebuilt in the same way. The generated SetupTest later hands them
                // to the new TaWorkPeriod.
                src = String.Format("{0}  _holidays = new List<TaHoliday>();{1}", src, Environment.NewLine);

                foreach (TaHoliday holiday in WorkPeriod.Holidays)
                {
                    src = String.Format("{0}{1}{2});{3}", src, "_holidays.Add(", holiday.DumpToCode(), Environment.NewLine);
                }

                // The attendance-type pairs are the last collection filled before the method is
                // closed.
                src = String.Format("{0}  _attendanceTypesPairs = new List<TaAttendanceTypesPair>();{1}", src, Environment.NewLine);

                foreach (TaAttendanceTypesPair apair in WorkPeriod.AttendanceTypesPairs)
                {
                    src = String.Format("{0}{1}{2});{3}", src, "_attendanceTypesPairs.Add(", apair.DumpToCode(), Environment.NewLine);
                }
                
            } 


      
        // Adds a newline and, through the escaped "}}", the closing brace of SetupEmployee. This
        // happens whether WorkPeriod is set or not.
        src = String.Format("{0}{1}}}",src,Environment.NewLine);

           // The result is a complete method definition, which GenerateAll places between
           // setupAttendanceTypes and the test methods.
           return src;
        }

        /// <summary>
        /// Emits the [Test] methods of the fixture. They cover worked time, total time, "PR"
        /// attendance, night time, overtime, overtime codes N1 to N5, Sundays and holidays, delays
        /// and early exits. Each test calls SetupEmployee and SetupTest, runs
        /// CalculationEngine.CalculateWorkResults on WorkPeriod and compares one TaWorkHistory
        /// figure with the fixed value new TimeSpan(16,30,0). That value is not taken from the work
        /// period.
        /// </summary>
        public string GenerateTestCases()
        {
            // With no work period the result is empty and no test methods are produced.
            String src = "";
            // Because each test name combines the employee name with the two dates, two generated
            // sets of tests for the same employee and dates would have the same method names.
            if (WorkPeriod != null)
            {
                // The prefix holds "public void " plus the first and last names with spaces and
                // hyphens turned to underscores. For "Anna Maria" and "Nowak" it gives "public void
                // Anna_MariaNowak".
                String name = String.Format("public void {0}{1}",
                    WorkPeriod.Employee.FirstName.Replace(' ', '_').Replace('-', '_'),
                    WorkPeriod.Employee.LastName.Replace(' ', '_').Replace('-', '_'));

                //Czas zaliczony
                src = "[Test]" + Environment.NewLine;
                // Each test name is the prefix, the from-date, "_", the to-date and a suffix. The
                // dates use the current culture's short date, with '-', '/' and '.' turned into '_' so
                // the name stays a valid identifier.
                src = src + "//CZAS PRACY - ZALICZONY" + Environment.NewLine + name +
                    WorkPeriod.FromDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "_" + WorkPeriod.ToDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "IsWorkTimeOK()" + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "    SetupEmployee();" + Environment.NewLine +
                    "    SetupTest();" + Environment.NewLine +
                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                    "    TimeSpan ctp = wh.GetCalcTimePeriod();" + Environment.NewLine +
                    "    Assert.AreEqual(new TimeSpan(16,30,0) ,ctp);" + Environment.NewLine +
                    "}" + 
                    Environment.NewLine + Environment.NewLine;

                //Czas łączny
                src = src +
                    "//CZAS PRACY - ŁĄCZNY" + Environment.NewLine +
                    "[Test]" + Environment.NewLine + name +
                    WorkPeriod.FromDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "_" + WorkPeriod.ToDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "IsTotalTimeOK()" + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "    SetupEmployee();" + Environment.NewLine +
                    "    SetupTest();" + Environment.NewLine +
                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                    "    TimeSpan tp = wh.GetTimePeriod();" + Environment.NewLine +
                    "    Assert.AreEqual(new TimeSpan(16,30,0), tp);" + Environment.NewLine +
                    "}" +
                    Environment.NewLine + Environment.NewLine;
 
                //Tworzenie test case dla Caltime = time atendance = 'Praca'
                src = src +
                    "//TYP OBECNOŚCI \"PRACA\"" + Environment.NewLine +
                    "[Test]" + Environment.NewLine + name +
                    WorkPeriod.FromDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "_" + WorkPeriod.ToDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "IsWorkTimeAttendanceOK()" + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "    SetupEmployee();" + Environment.NewLine +
                    "    SetupTest();" + Environment.NewLine +
                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                    "    TimeSpan prc = wh.GetAttendanceSumCalcTimePeriod(\"PR\");" + Environment.NewLine +
                    "    Assert.AreEqual(new TimeSpan(16,30,0), prc);" + Environment.NewLine +
                    "}" +
                    Environment.NewLine + Environment.NewLine;

                //Tworzenie test case'u dla Night Time 
                src = src +
                    "//GODZINY NOCNE" + Environment.NewLine +
                    "[Test]" + Environment.NewLine + name +
                    WorkPeriod.FromDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "_" + WorkPeriod.ToDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "IsNightTimeOK()" + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "    SetupEmployee();" + Environment.NewLine +
                    "    SetupTest();" + Environment.NewLine +
                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                    "    TimeSpan par = wh.GetNightTime();" + Environment.NewLine +
                    "    Assert.AreEqual(new TimeSpan(16,30,0), par);" + Environment.NewLine +
                    "}" +
                    Environment.NewLine + Environment.NewLine;


                //Tworzenie test case'u dla Overtime 
                src = src +
                    "//NADGODZINY" + Environment.NewLine +
                    "[Test]" + Environment.NewLine + name +
                    WorkPeriod.FromDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "_" + WorkPeriod.ToDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "IsOvertimeOK()" + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "    SetupEmployee();" + Environment.NewLine +
                    "    SetupTest();" + Environment.NewLine +
                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                    "    TimeSpan prc = wh.GetOvertimesSum();" + Environment.NewLine +
                    "    Assert.AreEqual(new TimeSpan(16,30,0), prc);" + Environment.NewLine +
                    "}" +
                    Environment.NewLine + Environment.NewLine;


                //Tworzenie test case'u dla Overtime N1-N5 
                for (int i = 1; i <= 5; i++)
                {
                    // Runs once for each i from 1 to 5, giving five tests named IsOvertimeN1OK to
                    // IsOvertimeN5OK. Each one asks GetAttendanceSumCalcTimePeriod for the code
                    // "N" + i. The '"' char literals are joined into the string as quote marks, so
                    // for i = 3 the generated call reads GetAttendanceSumCalcTimePeriod("N3").
                    src = src +
                        "//NADGODZINY" + " N" + i.ToString() + Environment.NewLine +
                        "[Test]" + Environment.NewLine + name +
                        WorkPeriod.FromDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                        "_" + WorkPeriod.ToDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                        "IsOvertimeN" + i.ToString() + "OK()" + Environment.NewLine +
                        "{" + Environment.NewLine +
                        "    SetupEmployee();" + Environment.NewLine +
                        "    SetupTest();" + Environment.NewLine +
                        "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                        "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                        "    TimeSpan par = wh.GetAttendanceSumCalcTimePeriod(" + '"' + "N" + i.ToString() + '"' + ");" + Environment.NewLine +
                        "    Assert.AreEqual(new TimeSpan(16,30,0), par);" + Environment.NewLine +
                        "}" +
                        Environment.NewLine + Environment.NewLine;
                }
                //Tworzenie test case'u dla Sundays and Holidays 
                src = src +
                    "//NIEDZIELE I ŚWIĘTA" + Environment.NewLine +
                    "[Test]" + Environment.NewLine + name +
                    WorkPeriod.FromDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "_" + WorkPeriod.ToDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "IsSunAndholidayOK()" + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "    SetupEmployee();" + Environment.NewLine +
                    "    SetupTest();" + Environment.NewLine +
                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                    "    TimeSpan par = wh.GetSunAndHolidays();" + Environment.NewLine +
                    "    Assert.AreEqual(new TimeSpan(16,30,0), par);" + Environment.NewLine +
                    "}" +
                    Environment.NewLine + Environment.NewLine;

                //Tworzenie test case'u dla Work Day Lateness 
                src = src +
                    "//SPÓŹNIENIA" + Environment.NewLine +
                    "[Test]" + Environment.NewLine + name +
                    WorkPeriod.FromDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "_" + WorkPeriod.ToDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "IsDelaysOK()" + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "    SetupEmployee();" + Environment.NewLine +
                    "    SetupTest();" + Environment.NewLine +
                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                    "    TimeSpan par = wh.GetDelays();" + Environment.NewLine +
                    "    Assert.AreEqual(new TimeSpan(16,30,0), par);" + Environment.NewLine +
                    "}" +
                    Environment.NewLine + Environment.NewLine;

                //Tworzenie test case'u dla Work Day Early Exit 
                src = src +
                    "//WYJŚCIA WCZEŚNIEJSZE" + Environment.NewLine +
                    "[Test]" + Environment.NewLine + name +
                    WorkPeriod.FromDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "_" + WorkPeriod.ToDateTime.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_') +
                    "IsEarlierExitsOK()" + Environment.NewLine +
                    "{" + Environment.NewLine +
                    "    SetupEmployee();" + Environment.NewLine +
                    "    SetupTest();" + Environment.NewLine +
                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                    "    TimeSpan par = wh.GetEarlierExits();" + Environment.NewLine +
                    "    Assert.AreEqual(new TimeSpan(16,30,0), par);" + Environment.NewLine +
                    "}" +
                    Environment.NewLine + Environment.NewLine;
                    
                
            }

            // The tests call SetupEmployee and SetupTest, so this text only compiles when it is
            // placed in a class that has both methods and the CalculationEngine property.
            return src;
        }

        /// <summary>
        /// Closes the generated class and then the namespace that GenerateHeader opened, so it must
        /// come last.
        /// </summary>
        public string GenerateFooter()
        {
            // Two closing braces: the first ends the test class and the second ends the namespace.
            String src =  "}" + Environment.NewLine +
                         "}";
            return src;
        }

        /// <summary>
        /// Builds the whole fixture source for WorkPeriod. The date argument is used only in the
        /// class name made by GenerateHeader.
        /// </summary>
        public string GenerateAll(DateTime date)
        {
            // Without a work period the method returns an empty string instead of a partial class.
            if (WorkPeriod != null)
            {
                // The order matters: header, attendance types, employee setup, tests, footer. The
                // header opens the braces that only the footer closes, and the methods in between
                // must fall inside the class. The employee setup receives the period's own start
                // and end dates.
                String src = GenerateHeader(date) +
                    GenerateSetupAttendancesType() +
                    GenerateSetupEmployee(WorkPeriod.FromDateTime,WorkPeriod.ToDateTime) +
                    GenerateTestCases() +
                    GenerateFooter();
                // The result is a single source file that holds one test class.
                return src;
            }
            // This is the result for a null WorkPeriod.
            return String.Empty;
            
        }


        /// <summary>
        /// Metoda wykonuje zapis do pliku kodu źródłowego przypadku testowego.
        /// </summary>
        /// <param name="srccode">Kod źródłowy przypadku testowego.</param>
        /// <param name="baseFilename">Nazwa klasy.</param>
        /// <returns>True - jeżeli zapis się powiódł. False - jeżeli zapis się nie powiódł.</returns>
        public bool SaveToFile(String srccode, String baseFilename)
        {
            // Any exception thrown in the block, whether from the path, the file write or the
            // message box, is handled by the single catch below.
            try
            {
                //Tworzenie nazwy pliku i sciezki dostępu
                String filepath = System.IO.Path.GetTempPath();

                //Zapis do pliku z roszerzeniem .cs 
                String filename = String.Format("{0}\\{1}.cs", filepath, baseFilename);
                // The StreamWriter constructor that takes a path creates the file or overwrites
                // it, and uses UTF-8. The using block closes the file before the message is shown.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filename))
                {
                    // The source is written exactly as given, with no extra line ending added.
                    writer.Write(srccode);
                }

                // Definiowanie nazwy pliku ze skompilowanym przypadkiem testowym
                Filename = String.Format("{0}\\{1}.rt2", filepath, baseFilename);

                //Informacja dla użytkownika o wykonaniu zapisu.
                System.Windows.Forms.MessageBox.Show(String.Format("Przypadek testowy zapisano w pliku {0}",filename));

                // Filename is updated only on this path, after the .cs file has been written. The
                // .rt2 name shares the folder and base name with the .cs file.
                return true;
            }
            catch 
            {
                // The user sees a fixed error message, the exception detail is not shown, and
                // Filename keeps its earlier value.
                System.Windows.Forms.MessageBox.Show(String.Format("Błąd zapisu pliku z przypadkiem testowym.", Environment.NewLine));

                // A false result only tells the caller that saving failed, not why.
                return false;
            }
            
        }
    }
}
