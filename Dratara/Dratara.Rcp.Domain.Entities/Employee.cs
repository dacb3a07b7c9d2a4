namespace Dratara.Rcp.Domain.Entities
{
    public class Employee
    {
        public int ID { get; set; }
        /// <summary>The employee's number on the terminals (the export files' Evidence).</summary>
        public string RcpID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string UserFriendlyName { get { return LastName + " " + FirstName; } }
        public int? GroupID { get; set; }
        public Group Group { get; set; }
        public Calendar Calendar { get; set; }
        /// <summary>An inactive (deleted) employee, kept for the records.</summary>
        public bool IsDeleted { get; set; }
    }
}
