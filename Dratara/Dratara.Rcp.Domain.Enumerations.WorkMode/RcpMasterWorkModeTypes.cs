namespace Dratara.Rcp.Domain.Enumerations.WorkMode
{
    /// <summary>
    /// The work mode system parameter's values. The parts name them in three ways; the names on
    /// one line share a value.
    /// </summary>
    public enum RcpMasterWorkModeTypes
    {
        Undefined = 0, rcpmwmUnknown = 0,
        Расчет = 1, rcpmwmStandardInput = 1, Normal = 1,
        Маршрутизатор = 2, rcpmwmStandardInputWithEmployeeControl = 2, ScheduleOnly = 2,
        Расчет_и_маршрутизатор = 3, rcpmwmMaster = 3, Logbook = 3,
        Индексация = 4, rcpmwmMasterWithEmployeeControl = 4, LogbookAndTimecard = 4
    }
}
