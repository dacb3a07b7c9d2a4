/*
 * A named system parameter; Value holds its text, such as a work-mode number.
 */
namespace Dratara.Rcp.Domain.MainModule.Entities
{
    public class SystemParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
