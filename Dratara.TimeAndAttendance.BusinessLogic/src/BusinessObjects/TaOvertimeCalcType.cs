namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// Wartości pola TaCalendarWorkDayDef.OvertimeCalcType (int).
    /// The engine knows 0, overtimes in the day definition's fixed intervals, and 1, float
    /// overtimes (TaWorkDayHelper.HasFloatOvertimesOptionOn); every name here is the fixed kind.
    ///</summary>
    public struct TaOvertimeCalcType
    {
        public const int Common = 0;
        public const int FixedOvertimeBeforeWorktime = 0;
        public const int CalculateAllOvertimesAsSet = 0;
        public const int OverTime = 0;
        public const int OvertimeOutOfScheduleShifts = 0;

        /// <summary>
        /// default(TaOvertimeCalcType) reads as Common.
        /// </summary>
        public static implicit operator int(TaOvertimeCalcType calcType)
        {
            return Common;
        }
    }
}
