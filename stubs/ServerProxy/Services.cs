// STAND-IN: the data services of the application server (see ServerProxy.cs), over its
// in-memory data.
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.Infrastructure.Data.Transaction;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Domain.Entities;
using Dratara.Rcp.Domain.MainModule.Entities;

namespace Stubs.ServerProxy
{
    internal class GroupProxyService : IGroupProxyService
    {
        private readonly ServerProxy _server;

        public GroupProxyService(ServerProxy server)
        {
            _server = server;
        }

        private Group Find(int id)
        {
            return _server.Groups.FirstOrDefault(x => x.ID == id);
        }

        public Group GetById(int id)
        {
            return _server.CopyOf(Find(id), true);
        }

        public Group GetListItemById(int id)
        {
            return _server.CopyOf(Find(id), true);
        }

        public Group GetByIdWithoutAdditionals(int id, Guid sessionToken)
        {
            _server.CheckSession(sessionToken);
            return _server.CopyOf(Find(id), false);
        }

        public IEnumerable<Group> GetAllAssignedToSpecifiedOperatorWithAdditionals(int operatorId)
        {
            List<int> ids;
            if (!_server.OperatorGroups.TryGetValue(operatorId, out ids))
            {
                return new Group[0];
            }
            return _server.Groups.Where(x => ids.Contains(x.ID)).Select(x => _server.CopyOf(x, true)).ToList();
        }

        public int Add(Group group)
        {
            var stored = _server.CopyOf(group, false);
            stored.ID = _server.Groups.Count == 0 ? 1 : _server.Groups.Max(x => x.ID) + 1;
            _server.Groups.Add(stored);
            _server.OperatorGroups[_server.CurrentOperator.ID].Add(stored.ID);
            return stored.ID;
        }

        public void Update(Group group)
        {
            var stored = Find(group.ID);
            if (stored == null)
            {
                throw new InvalidOperationException("Grupa nie istnieje.");
            }
            stored.Name = group.Name;
            stored.DisplayName = group.DisplayName;
            stored.IsInBuild = group.IsInBuild;
            stored.RacsID = group.RacsID;
            stored.ModificationInfo.UpdatedBy = group.ModificationInfo.UpdatedBy;
        }

        /// <summary>
        /// The stand-in keeps no row versions, so there is no concurrency check to skip.
        /// </summary>
        public void Delete(Group group, bool autoUnlink, bool withoutConcurrencyCheck)
        {
            var stored = Find(group.ID);
            if (stored == null)
            {
                throw new DatabaseDeleteTransactionException("Grupa nie istnieje.");
            }
            var employees = _server.Employees.Where(x => x.GroupID == stored.ID).ToList();
            if (employees.Count > 0 && !autoUnlink)
            {
                throw new UnlinkRelatedObjectsException(
                    string.Format("Do grupy \"{0}\" należy pracowników: {1}.", stored.Name, employees.Count));
            }
            employees.ForEach(x => x.GroupID = null);
            _server.Groups.Remove(stored);
            foreach (var ids in _server.OperatorGroups.Values)
            {
                ids.Remove(stored.ID);
            }
        }
    }

    internal class EmployeeProxyService : IEmployeeProxyService
    {
        private readonly ServerProxy _server;

        public EmployeeProxyService(ServerProxy server)
        {
            _server = server;
        }

        public Employee GetById(int id)
        {
            return _server.CopyOf(_server.Employees.FirstOrDefault(x => x.ID == id), null);
        }

        public IEnumerable<Employee> GetByGroupId(int groupId)
        {
            return _server.Employees.Where(x => x.GroupID == groupId && !x.IsDeleted)
                .Select(x => _server.CopyOf(x, null)).ToList();
        }

        public IList<Employee> GetAllDeletedListItems(int operatorId)
        {
            List<int> ids;
            _server.OperatorGroups.TryGetValue(operatorId, out ids);
            return _server.Employees.Where(x => x.IsDeleted && x.GroupID.HasValue && ids != null && ids.Contains(x.GroupID.Value))
                .Select(x => _server.CopyOf(x, null)).ToList();
        }

        public int Add(Employee employee)
        {
            var stored = _server.CopyOf(employee, null);
            stored.Group = null;
            stored.ID = _server.Employees.Count == 0 ? 1 : _server.Employees.Max(x => x.ID) + 1;
            _server.Employees.Add(stored);
            return stored.ID;
        }

        public void Update(Employee employee)
        {
            var stored = _server.Employees.FirstOrDefault(x => x.ID == employee.ID);
            if (stored == null)
            {
                throw new InvalidOperationException("Pracownik nie istnieje.");
            }
            stored.RcpID = employee.RcpID;
            stored.FirstName = employee.FirstName;
            stored.LastName = employee.LastName;
            stored.GroupID = employee.GroupID;
            stored.Calendar = employee.Calendar;
            stored.IsDeleted = employee.IsDeleted;
        }
    }

    internal class CalendarProxyService : ICalendarProxyService
    {
        private readonly ServerProxy _server;

        public CalendarProxyService(ServerProxy server)
        {
            _server = server;
        }

        public int Count()
        {
            return _server.Calendars.Count;
        }

        public Calendar GetById(int id)
        {
            return _server.Calendars.FirstOrDefault(x => x.ID == id);
        }

        public IEnumerable<Calendar> GetAll()
        {
            return _server.Calendars.ToList();
        }

        public IList<Calendar> GetByYear(short year)
        {
            return _server.Calendars.Where(x => x.Year == year).ToList();
        }

        public int Add(Calendar calendar)
        {
            var stored = new Calendar
            {
                ID = _server.Calendars.Count == 0 ? 1 : _server.Calendars.Max(x => x.ID) + 1,
                Name = calendar.Name,
                Year = calendar.Year,
                Days = CopyOf(calendar.Days)
            };
            _server.Calendars.Add(stored);
            return stored.ID;
        }

        public void Update(Calendar calendar)
        {
            var stored = GetById(calendar.ID);
            if (stored == null)
            {
                throw new InvalidOperationException("Kalendarz nie istnieje.");
            }
            stored.Name = calendar.Name;
            stored.Year = calendar.Year;
            stored.Days = CopyOf(calendar.Days);
        }

        private static IList<CalendarDay> CopyOf(IEnumerable<CalendarDay> days)
        {
            return days.OrderBy(x => x.Date).Select(x => new CalendarDay { Date = x.Date.Date, DayType = x.DayType }).ToList();
        }
    }

    internal class EventLogEntryProxyService : IEventLogEntryProxyService
    {
        private readonly ServerProxy _server;

        public EventLogEntryProxyService(ServerProxy server)
        {
            _server = server;
        }

        public int Count()
        {
            return _server.EventLogEntries.Count;
        }

        public IEnumerable<int> GetYearsWithEntries()
        {
            return _server.EventLogEntries.Select(x => x.Date.Year).Distinct().OrderBy(x => x).ToList();
        }

        public IEnumerable<int> GetYearMonthsWithEntries(int year)
        {
            return _server.EventLogEntries.Where(x => x.Date.Year == year).Select(x => x.Date.Month)
                .Distinct().OrderBy(x => x).ToList();
        }

        public EventLogEntry GetLastEntry()
        {
            return _server.EventLogEntries.OrderBy(x => x.ID).LastOrDefault();
        }

        public IList<EventLogEntry> TakeEntriesStartingFromWithoutCheckingPermissions(int lastEntryId)
        {
            return _server.EventLogEntries.Where(x => x.ID > lastEntryId).OrderBy(x => x.ID).ToList();
        }

        public IList<EventLogEntry> GetByDateRange(DateTime dateFrom, DateTime dateTo)
        {
            return _server.EventLogEntries.Where(x => x.Date >= dateFrom && x.Date <= dateTo).OrderBy(x => x.Date).ToList();
        }

        public int Add(EventLogEntry entry)
        {
            var id = _server.EventLogEntries.Count == 0 ? 1 : _server.EventLogEntries.Max(x => x.ID) + 1;
            _server.EventLogEntries.Add(new EventLogEntry { ID = id, Date = entry.Date, Description = entry.Description });
            return id;
        }
    }

    internal class SystemParametersService : ISystemParametersService
    {
        private readonly ServerProxy _server;

        public SystemParametersService(ServerProxy server)
        {
            _server = server;
        }

        public SystemParameter GetByName(string name)
        {
            return _server.SystemParameters.Where(x => x.Name == name)
                .Select(x => new SystemParameter { Name = x.Name, Value = x.Value }).FirstOrDefault();
        }
    }

    internal class ApplicationSettingProxyService : IApplicationSettingProxyService
    {
        private readonly ServerProxy _server;

        public ApplicationSettingProxyService(ServerProxy server)
        {
            _server = server;
        }

        public ApplicationSetting GetByName(string name)
        {
            return _server.ApplicationSettings.Where(x => x.Name == name)
                .Select(x => new ApplicationSetting { Name = x.Name, Value = x.Value }).FirstOrDefault();
        }
    }
}
