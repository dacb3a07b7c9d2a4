namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// An attendance type counted over a time range, started by an event type.
    /// </summary>
    public class RangeAttendanceTypeData
    {
        public string Code { get; set; }

        public int ColorCode { get; set; }

        public string Comment1 { get; set; }

        public string Comment2 { get; set; }

        public string Name { get; set; }

        public string StartEventTypeName { get; set; }

        public bool Predefined { get; set; }

        public bool ToWorkTime { get; set; }
    }
}
