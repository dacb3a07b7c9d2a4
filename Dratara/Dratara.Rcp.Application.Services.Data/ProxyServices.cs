using System;
using System.Collections.Generic;
using Dratara.Rcp.Domain.Entities;
using Dratara.Rcp.Domain.MainModule.Entities;

namespace Dratara.Rcp.Application.Services.Data
{
    /// <summary>
    /// Groups. "With additionals" reads come with the group's active employees, the others
    /// without.
    /// </summary>
    public interface IGroupProxyService
    {
        Group GetById(int id);

        Group GetListItemById(int id);

        Group GetByIdWithoutAdditionals(int id, Guid sessionToken);

        /// <summary>The groups the operator may see, with their employees.</summary>
        IEnumerable<Group> GetAllAssignedToSpecifiedOperatorWithAdditionals(int operatorId);

        /// <summary>Saves a new group, assigned to the operator who added it; returns its ID.</summary>
        int Add(Group group);

        void Update(Group group);

        /// <summary>
        /// Throws UnlinkRelatedObjectsException while employees belong to the group, unless
        /// autoUnlink moves them out of it first.
        /// </summary>
        void Delete(Group group, bool autoUnlink, bool withoutConcurrencyCheck);
    }

    public interface IEmployeeProxyService
    {
        Employee GetById(int id);

        /// <summary>The group's active employees.</summary>
        IEnumerable<Employee> GetByGroupId(int groupId);

        /// <summary>The inactive employees of the operator's groups.</summary>
        IList<Employee> GetAllDeletedListItems(int operatorId);

        /// <summary>Saves a new employee; returns its ID.</summary>
        int Add(Employee employee);

        void Update(Employee employee);
    }

    public interface ISystemParametersService
    {
        /// <summary>The parameter, or null when it is not set.</summary>
        SystemParameter GetByName(string name);
    }

    public interface ICalendarProxyService
    {
        int Count();

        Calendar GetById(int id);

        IEnumerable<Calendar> GetAll();

        IList<Calendar> GetByYear(short year);

        /// <summary>Saves a new calendar with its days; returns its ID.</summary>
        int Add(Calendar calendar);

        /// <summary>Saves the calendar's name, year and date list.</summary>
        void Update(Calendar calendar);
    }

    public interface IEventLogEntryProxyService
    {
        int Count();

        IEnumerable<int> GetYearsWithEntries();

        IEnumerable<int> GetYearMonthsWithEntries(int year);

        /// <summary>The entry with the highest ID, or null when the log is empty.</summary>
        EventLogEntry GetLastEntry();

        /// <summary>The entries after the given ID, in ascending ID order.</summary>
        IList<EventLogEntry> TakeEntriesStartingFromWithoutCheckingPermissions(int lastEntryId);

        /// <summary>The entries dated from dateFrom to dateTo, both included, by date.</summary>
        IList<EventLogEntry> GetByDateRange(DateTime dateFrom, DateTime dateTo);

        /// <summary>Saves a new entry under the next ID; returns that ID.</summary>
        int Add(EventLogEntry entry);
    }

    public interface IApplicationSettingProxyService
    {
        /// <summary>The setting, or null when it is not set.</summary>
        ApplicationSetting GetByName(string name);
    }
}
