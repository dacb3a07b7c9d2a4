/*
 * A named application setting, looked up by Name, with its value kept as text.
 */
namespace Dratara.Rcp.Domain.Entities
{
    public class ApplicationSetting
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
