/*
 * The shared ImportObjectType values. ImportObjectType does not override Equals, so it compares by
 * reference, and a new instance with the same name does not match these fields.
 */
namespace Dratara.Infrastructure.Data.Import
{
    public static class ImportObjectTypes
    {
        public static readonly ImportObjectType EventLog = new ImportObjectType("EventLog");
        public static readonly ImportObjectType Group = new ImportObjectType("Group");
        public static readonly ImportObjectType Employee = new ImportObjectType("Employee");
        public static readonly ImportObjectType Terminal = new ImportObjectType("Terminal");
        public static readonly ImportObjectType EventType = new ImportObjectType("EventType");
        public static readonly ImportObjectType EmployeeAuthenticationFactor = new ImportObjectType("EmployeeAuthenticationFactor");
    }
}
