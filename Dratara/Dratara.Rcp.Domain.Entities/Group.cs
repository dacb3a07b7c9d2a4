/*
 * An employee group with its members and its last modifier; the constructor fills both, so neither
 * starts as null.
 */
using System.Collections.Generic;

namespace Dratara.Rcp.Domain.Entities
{
    public class Group
    {
        public Group()
        {
            Employees = new List<Employee>();
            ModificationInfo = new ModificationInfo();
        }

        public int ID { get; set; }
        public int RacsID { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool IsInBuild { get; set; }
        /// <summary>
        /// Only the group service's "with additionals" reads bring the group's active employees
        /// here.
        /// </summary>
        public ICollection<Employee> Employees { get; set; }
        public ModificationInfo ModificationInfo { get; set; }
    }
}
