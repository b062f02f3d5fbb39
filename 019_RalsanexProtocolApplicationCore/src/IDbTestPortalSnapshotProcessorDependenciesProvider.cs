using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the IModelProvider handling dependenciesd needed to build a IDbTestPortalSnapshotProcessor.
    /// </summary>
    public interface IDbTestPortalSnapshotProcessorDependenciesProvider : IModelProvider
    {
        /// <summary>
        /// Gets the ITestOperation of the test portal.
        /// </summary>
        ITestOperationCtrl TestOperation { get; }

        /// <summary>
        /// Gets the model ID of the ActiveUnitMonitor.
        /// </summary>
        IModelID DbActiveUnitMonitorID { get; }
    }
}
