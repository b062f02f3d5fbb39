using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// This interface provider associated identifiers for model providing database error/alarm injection configuration.
    /// </summary>
    /// <remarks>
    /// Each instrument that may perform a test shall provide a model provider implementation for this interface.
    /// </remarks>
    public interface IGlobalErrorAlarmInjectionLayerConfigurationModelProvider : IModelProvider
    {
        /// <summary>
        /// Gets the identifier for the global error/alarm injection configuration operation.
        /// </summary>
        IModelID GlobalInjectionID { get; }

        /// <summary>
        /// Gets the operation giving acces to service configuring the error alarm injection.
        /// </summary>
        IDbGlobalInjectionProcessor GlobalInjectionOperation { get; }
    }
}
