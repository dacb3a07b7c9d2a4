namespace Dratara.Rcp.Domain.Entities
{
    public class Calendar
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public short Year { get; set; }
        public string UserFriendlyName { get { return string.Format("{0} ({1})", Name, Year); } }
    }
}
