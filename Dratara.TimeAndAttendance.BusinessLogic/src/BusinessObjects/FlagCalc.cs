namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// Flagi obliczeń (TaAttendancePeriodItem.Flags)
    ///</summary>
    public enum FlagCalc
    {
        /// <summary>
        /// Set on every record made or marked by rounding.
        /// </summary>
        Invalidate = 32768
    }
}
