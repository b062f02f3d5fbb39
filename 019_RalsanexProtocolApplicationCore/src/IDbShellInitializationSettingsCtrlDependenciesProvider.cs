using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the class providing dependencies to DbShellInitializationSettingsCtrl.
    /// </summary>
    public interface IDbShellInitializationSettingsCtrlDependenciesProvider : IModelProvider
    {
        /// <summary>
        /// Gets the id of the IDbActiveUnitMonitor.
        /// </summary>
        IModelID DbActiveUnitMonitorID { get; }

        /// <summary>
        /// Gets the ResourcesManagerOperation.
        /// </summary>
        IApplicationCoreResourcesManagerProcessor ResourcesManagerOperation { get; }

        /// <summary>
        /// Gets the RestoreDefaultOperation.
        /// </summary>
        IClientRestoreDefaultProcessor RestoreDefaultOperation { get; }

        /// <summary>
        /// Gets the DirectorActivationOperation.
        /// </summary>
        IDbApplicationDirectorActivationProcessor DirectorActivationOperation { get; }
    }
}
