namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// Rodzaje dni w kalendarzu
    ///</summary>
    public enum TaWorkDayType
    {
        /// <summary>
        /// WorkDay is 0, so an unset day type reads as WorkDay.
        /// </summary>
        WorkDay = 0,
        AdditionalWorkDay = 1,
        Holiday = 2,
        DayOff = 3
    }
}
