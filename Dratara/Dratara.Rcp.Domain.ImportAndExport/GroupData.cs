namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// An employee group as read from an import source.
    /// </summary>
    public class GroupData
    {
        public string Name { get; set; }

        public string Comment1 { get; set; }

        public string Comment2 { get; set; }
    }
}
