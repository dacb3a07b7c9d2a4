namespace Dratara.Rcp.Domain.Entities
{
    /// <summary>
    /// A LAN terminal: its number (the controller address it answers to), its name, where it
    /// listens and the password its communication is encrypted with.
    /// </summary>
    public class Terminal
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string IPAddress { get; set; }
        public int IpPort { get; set; }
        public string Password { get; set; }
    }
}
