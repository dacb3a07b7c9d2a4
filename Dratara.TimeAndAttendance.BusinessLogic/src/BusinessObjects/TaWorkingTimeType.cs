namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// Typ czasu pracy normatywnego
    /// Fixed - stały
    /// Flexible - elastyczny
    /// Shifted - przesuwany
    ///</summary>
    public enum TaWorkingTimeType
    {
        /// <summary>
        /// Fixed is 0, the default value. The numbers match OvertimeCalcType member for member.
        /// </summary>
        Fixed = 0,
        Flexible = 1,
        Shifted = 2
    }
}
