namespace Dratara.Rcp.Domain.Enumerations
{
    /// <summary>
    /// The application settings of automatic import; a setting is stored under its member's name.
    /// </summary>
    public enum ConfigurationOptionsType
    {
        ImportRcpEventsAutomatic,
        ImportEmployeesFromServiceManagerAutomatic,
        AutomatiomImportRcpEventsLoop
    }
}
