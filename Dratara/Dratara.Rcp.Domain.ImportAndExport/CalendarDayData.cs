namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// One day of a calendar with the day definition assigned to it.
    /// </summary>
    public class CalendarDayData
    {
        public string CalendarName { get; set; }

        public int CalendarYear { get; set; }

        public int Month { get; set; }

        public int Day { get; set; }

        public string DayDefinitionName { get; set; }

        public string DayDefinitionCode { get; set; }

        public bool isHoliday { get; set; }
    }
}
