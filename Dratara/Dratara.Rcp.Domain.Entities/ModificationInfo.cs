namespace Dratara.Rcp.Domain.Entities
{
    /// <summary>Who changed a record last (an operator's ID).</summary>
    public class ModificationInfo
    {
        public int UpdatedBy { get; set; }
    }
}
