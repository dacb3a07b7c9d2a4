namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Views.TreeView.Core;

    /// <summary>
    /// The configuration tree control that the ConfigurationTreeNodes views are bound to.
    /// </summary>
    public interface IConfigurationTreeView : ITreeView
    {
    }
}
