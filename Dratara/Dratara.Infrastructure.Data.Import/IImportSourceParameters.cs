namespace Dratara.Infrastructure.Data.Import
{
    /// <summary>
    /// The settings an import source is built from. Each source defines its own parameters class
    /// and checks that it was given that one.
    /// </summary>
    public interface IImportSourceParameters
    {
    }
}
