namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// Zdefiniowanie możliwrch rodzajów czasu nadgodzin
    /// Fixed - czas pracy stały dla pracowników
    /// Flexible - czas pracy elastyczny
    /// Shifted - czas pracy przesuwany
    ///</summary>
    public enum OvertimeCalcType
    {
        /// <summary>
        /// Names and numbers match TaWorkingTimeType member for member, so casting by number keeps
        /// the name.
        /// </summary>
        Fixed = 0,
        Flexible = 1,
        Shifted = 2
    }
}
