using Dratara.Rcp.Application.Services.Data;

namespace Dratara.Rcp.Infrastructure.Utils.Helpers
{
    /// <summary>
    /// The server's application settings service, set once it is known, for whoever reads a setting.
    /// </summary>
    public static class ApplicationSettingsHelper
    {
        public static IApplicationSettingProxyService ApplicationSettingsProxy { get; set; }
    }
}
