// STAND-IN: replaces the application server that the program reaches through IServerProxy (its
// data services and the signed-in operator's session). Everything is held in memory, seeded from
// a data file of its own (ServerData.xml beside this file); nothing is written back to it.
using System;
using System.Collections.Generic;
using System.Globalization;
using Calendar = Dratara.Rcp.Domain.Entities.Calendar;
using System.Linq;
using System.Xml.Linq;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Rcp.Domain.Entities;
using Dratara.Rcp.Domain.MainModule.Entities;

namespace Stubs.ServerProxy
{
    /// <summary>
    /// The server's data and session. The first operator in the data file is the one signed in.
    /// </summary>
    public class ServerProxy : IServerProxy
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        internal readonly List<Group> Groups = new List<Group>();
        internal readonly List<Employee> Employees = new List<Employee>();
        internal readonly List<Calendar> Calendars = new List<Calendar>();
        internal readonly List<EventLogEntry> EventLogEntries = new List<EventLogEntry>();
        internal readonly List<SystemParameter> SystemParameters = new List<SystemParameter>();
        internal readonly List<ApplicationSetting> ApplicationSettings = new List<ApplicationSetting>();
        internal readonly List<Terminal> Terminals = new List<Terminal>();
        /// <summary>The group IDs each operator may see, by operator ID.</summary>
        internal readonly Dictionary<int, List<int>> OperatorGroups = new Dictionary<int, List<int>>();

        public ServerProxy(string dataFile)
        {
            Load(XDocument.Load(dataFile).Root);
            CurrentSessionToken = Guid.NewGuid();
            Register(new GroupProxyService(this));
            Register(new EmployeeProxyService(this));
            Register(new CalendarProxyService(this));
            Register(new EventLogEntryProxyService(this));
            Register(new SystemParametersService(this));
            Register(new ApplicationSettingProxyService(this));
            Register(new TerminalProxyService(this));
        }

        /// <summary>The data file beside the program.</summary>
        public static string DefaultDataFile
        {
            get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml"); }
        }

        public Operator CurrentOperator { get; private set; }

        public Guid CurrentSessionToken { get; private set; }

        /// <summary>A service by one of the interfaces it implements.</summary>
        public T GetService<T>()
        {
            object service;
            if (!_services.TryGetValue(typeof(T), out service))
            {
                throw new NotSupportedException("The server offers no " + typeof(T).Name);
            }
            return (T)service;
        }

        private void Register(object service)
        {
            foreach (var type in service.GetType().GetInterfaces())
            {
                _services[type] = service;
            }
        }

        internal void CheckSession(Guid sessionToken)
        {
            if (sessionToken != CurrentSessionToken)
            {
                throw new UnauthorizedAccessException("Invalid session.");
            }
        }

        private void Load(XElement root)
        {
            foreach (var e in root.Elements("Operator"))
            {
                var op = new Operator { ID = Int(e, "ID"), Name = Str(e, "Name") };
                if (CurrentOperator == null)
                {
                    CurrentOperator = op;
                }
                OperatorGroups[op.ID] = (Str(e, "Groups") ?? "")
                    .Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            }
            foreach (var e in root.Elements("Calendar"))
            {
                Calendars.Add(new Calendar { ID = Int(e, "ID"), Name = Str(e, "Name"), Year = (short)Int(e, "Year") });
            }
            foreach (var e in root.Elements("CalendarDay"))
            {
                Calendars.First(c => c.ID == Int(e, "CalendarID")).Days.Add(new CalendarDay
                {
                    Date = DateTime.Parse(Str(e, "Date"), CultureInfo.InvariantCulture),
                    DayType = (CalendarDayType)Enum.Parse(typeof(CalendarDayType), Str(e, "DayType"))
                });
            }
            foreach (var e in root.Elements("Group"))
            {
                Groups.Add(new Group
                {
                    ID = Int(e, "ID"),
                    RacsID = Int(e, "RacsID"),
                    Name = Str(e, "Name"),
                    DisplayName = Str(e, "DisplayName"),
                    IsInBuild = Str(e, "IsInBuild") == "true"
                });
            }
            foreach (var e in root.Elements("Employee"))
            {
                Employees.Add(new Employee
                {
                    ID = Int(e, "ID"),
                    RcpID = Str(e, "RcpID"),
                    FirstName = Str(e, "FirstName"),
                    LastName = Str(e, "LastName"),
                    GroupID = e.Attribute("GroupID") == null ? (int?)null : Int(e, "GroupID"),
                    Calendar = e.Attribute("CalendarID") == null ? null : Calendars.First(c => c.ID == Int(e, "CalendarID")),
                    IsDeleted = Str(e, "IsDeleted") == "true"
                });
            }
            foreach (var e in root.Elements("EventLogEntry"))
            {
                EventLogEntries.Add(new EventLogEntry
                {
                    ID = Int(e, "ID"),
                    Date = DateTime.Parse(Str(e, "Date"), CultureInfo.InvariantCulture),
                    Description = Str(e, "Description")
                });
            }
            foreach (var e in root.Elements("SystemParameter"))
            {
                SystemParameters.Add(new SystemParameter { Name = Str(e, "Name"), Value = Str(e, "Value") });
            }
            foreach (var e in root.Elements("ApplicationSetting"))
            {
                ApplicationSettings.Add(new ApplicationSetting { Name = Str(e, "Name"), Value = Str(e, "Value") });
            }
            foreach (var e in root.Elements("Terminal"))
            {
                Terminals.Add(new Terminal
                {
                    ID = Int(e, "ID"),
                    Name = Str(e, "Name"),
                    IPAddress = Str(e, "IPAddress"),
                    IpPort = Int(e, "IpPort"),
                    Password = Str(e, "Password")
                });
            }
        }

        private static string Str(XElement e, string name)
        {
            var attribute = e.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        private static int Int(XElement e, string name)
        {
            return int.Parse(Str(e, name), CultureInfo.InvariantCulture);
        }

        #region Copies handed out, so a caller's changes reach the server only through Add/Update

        internal Group CopyOf(Group group, bool withEmployees)
        {
            if (group == null)
            {
                return null;
            }
            var copy = new Group
            {
                ID = group.ID,
                RacsID = group.RacsID,
                Name = group.Name,
                DisplayName = group.DisplayName,
                IsInBuild = group.IsInBuild,
                ModificationInfo = new ModificationInfo { UpdatedBy = group.ModificationInfo.UpdatedBy }
            };
            if (withEmployees)
            {
                foreach (var employee in Employees.Where(x => x.GroupID == group.ID && !x.IsDeleted))
                {
                    copy.Employees.Add(CopyOf(employee, copy));
                }
            }
            return copy;
        }

        internal Employee CopyOf(Employee employee, Group group)
        {
            if (employee == null)
            {
                return null;
            }
            return new Employee
            {
                ID = employee.ID,
                RcpID = employee.RcpID,
                FirstName = employee.FirstName,
                LastName = employee.LastName,
                GroupID = employee.GroupID,
                Group = group ?? CopyOf(Groups.FirstOrDefault(x => x.ID == employee.GroupID), false),
                Calendar = employee.Calendar,
                IsDeleted = employee.IsDeleted
            };
        }

        #endregion
    }
}
