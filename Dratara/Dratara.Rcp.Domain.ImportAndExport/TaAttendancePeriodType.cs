namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// How an attendance type is counted, as stored in the source's PeriodType column: 0 over a
    /// time range, 1 in whole days (the calculation engine's TaAttendancePeriodType has the same
    /// values).
    /// </summary>
    public enum TaAttendancePeriodType
    {
        Range = 0,
        Day = 1
    }
}
