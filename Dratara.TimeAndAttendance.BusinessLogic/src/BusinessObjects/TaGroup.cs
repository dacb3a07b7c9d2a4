/*
 * Describes a named group of employees with two free-text fields and its member list.
 */
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Клас съдържащ описанието за обекта -група служители.
    /// </summary>
    public class TaGroup
    {
        private int _id;
        private string _name;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Custom1 { get; set; }

        public string Custom2 { get; set; }

        /// <summary>
        /// Stays null until a caller assigns a list.
        /// </summary>
        public List<TaEmployee> Members { get; set; }
    }
}
