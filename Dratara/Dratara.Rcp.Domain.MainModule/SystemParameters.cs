namespace Dratara.Rcp.Domain.MainModule
{
    /// <summary>Names of the system parameters.</summary>
    public static class SystemParameters
    {
        /// <summary>A number, one of RcpMasterWorkModeTypes.</summary>
        public const string RCPMASTER_APP_WORK_MODE = "RCPMASTER_APP_WORK_MODE";
        /// <summary>A DeletedEmployeeVisibilityModeTypes member's name.</summary>
        public const string DELETED_EMPLOYEE_VISIBILITY_MODE = "DELETED_EMPLOYEE_VISIBILITY_MODE";
    }

    /// <summary>Command and command target codes of the tree nodes.</summary>
    public enum NodeCommandCodeTypes : short
    {
        AddNewEmployee = 1026,
        AllEmployeesGroup = 1027,
        Employee = 1028,
        DeletedEmployee = 1029,
        DeletedEmployeesGroup = 1030
    }

    public enum DeletedEmployeeVisibilityModeTypes
    {
        demvtWillBeVisible,
        demvtUnvisible
    }
}
