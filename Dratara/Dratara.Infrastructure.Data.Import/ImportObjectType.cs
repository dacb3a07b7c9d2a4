namespace Dratara.Infrastructure.Data.Import
{
    /// <summary>
    /// A kind of object that an import source can deliver. The values are the static members of
    /// ImportObjectTypes and are compared by reference.
    /// </summary>
    public class ImportObjectType
    {
        public ImportObjectType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
