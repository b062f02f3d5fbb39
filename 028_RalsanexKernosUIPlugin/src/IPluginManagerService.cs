using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Plugin
{
    /// <summary>
    /// Classes implementing this interface would be used for loading and unloading plug-ins on the fly.
    /// </summary>
    public interface IPluginManagerService
    {
        /// <summary>
        /// The plug service that the manager loads or unloads.
        /// </summary>
        IPlugService SupportedPlugService { get; set; }
    }
}
