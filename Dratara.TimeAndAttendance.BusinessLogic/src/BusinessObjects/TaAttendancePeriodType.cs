/*
 * Tells apart two kinds of attendance period, Period with value 0 and Day with value 1.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public enum TaAttendancePeriodType
    {
        Period = 0,
        Day = 1
    }
}
