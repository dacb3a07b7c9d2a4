namespace Dratara.Rcp.Domain.Enumerations.WorkMode
{
    /// <summary>
    /// The work mode system parameter's values. The parts name them in two ways; the names on
    /// one line share a value.
    /// </summary>
    public enum RcpMasterWorkModeTypes
    {
        Undefined = 0, rcpmwmUnknown = 0,
        rcpmwmStandardInput = 1, Normal = 1,
        rcpmwmStandardInputWithEmployeeControl = 2, ScheduleOnly = 2,
        rcpmwmMaster = 3, Logbook = 3,
        rcpmwmMasterWithEmployeeControl = 4, LogbookAndTimecard = 4
    }
}
