using Dratara.Infrastructure.Data.Import;

namespace Dratara.Rcp.Infrastructure.Data.Import.PRMaster
{
    /// <summary>
    /// Parameters of PRMaster4ImportSource: the export file to read (configuration XML, events
    /// XML or events text file) and whether imported data overwrites existing data.
    /// </summary>
    public class PRMaster4ImportSourceParameters : IImportSourceParameters
    {
        public string FilePath { get; set; }

        public bool OverwriteData { get; set; }
    }
}
