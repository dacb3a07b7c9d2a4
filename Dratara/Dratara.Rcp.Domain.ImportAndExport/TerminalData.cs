namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// A terminal or reader as read from an import source.
    /// </summary>
    public class TerminalData
    {
        public bool IsActive { get; set; }

        public string TerminalDescription { get; set; }

        public string TerminalName { get; set; }

        public string TerminalTaid { get; set; }

        public bool IsTerminal { get; set; }
    }
}
