using System.Collections.Generic;
using Dratara.Rcp.Domain.Entities;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Infrastructure.Data.Import
{
    /// <summary>
    /// Base of an import source: it tells which object types it delivers and hands them over as
    /// import records.
    /// </summary>
    public abstract class ImportSourceAdapter
    {
        protected ImportSourceAdapter(IImportSourceParameters parameters)
        {
            Parameters = parameters;
        }

        protected IImportSourceParameters Parameters { get; private set; }

        public abstract IList<ImportObjectType> GetSupportedObjectTypes();

        /// <summary>True when imported records should replace the existing ones.</summary>
        public abstract bool OverWriteData();

        public abstract IList<EventLogEntryData> GetEventLog();

        public abstract IList<GroupData> GetGroups();

        public abstract IList<EmployeeData> GetEmployees();

        /// <summary>
        /// Same as GetEmployees, completed from the employees already in the program (matched by
        /// RcpID).
        /// </summary>
        public abstract IList<EmployeeData> GetEmployees(IList<Employee> sourceEmployeeList);

        public abstract IList<TerminalData> GetTerminalData();

        public abstract IList<EventTypeData> GetEventTypes();

        public abstract IList<EmployeeTransponderData> GetEmployeesCards();

        public abstract IList<EmployeeTransponderData> GetEmployeesCards(IList<Employee> sourceEmployeeList);
    }
}
