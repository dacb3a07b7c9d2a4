namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// An event type as read from an import source.
    /// </summary>
    public class EventTypeData
    {
        public string Name { get; set; }

        public int NumericCode { get; set; }

        public bool Predefined { get; set; }

        public bool NonStandardInput { get; set; }

        public bool NonStandardOutput { get; set; }
    }
}
