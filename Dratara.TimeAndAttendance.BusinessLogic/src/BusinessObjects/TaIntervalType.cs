namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// Rodzają okresów atestacyjnych:
    /// Przerwa (TaBreak)
    /// Nadgodziny (TaOvertime)
    /// Przedział clezasu pracy (TaInterval)
    /// Przesunięcie dnia na osi czasu (TaShift)
    ///</summary>
    public enum TaIntervalType
    {
        /// <summary>
        /// TaBreak is 0, so a default-initialized interval type reads as a break. Set it
        /// explicitly.
        /// </summary>
        TaBreak = 0,
        TaOvertime = 1,
        TaInterval = 2,
        TaShift = 3
    }
}
