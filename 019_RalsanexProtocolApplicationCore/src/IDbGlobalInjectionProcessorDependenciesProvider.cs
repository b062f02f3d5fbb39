using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents provider for dependencies for GlobalIjectionOperation.
    /// </summary>
    public interface IDbGlobalInjectionProcessorDependenciesProvider : IModelProvider
    {
        /// <summary>
        /// Operation controlling the centralized error Injection from ERTF.
        /// </summary>
        ICentralizedErrorInjectionCtrl CentralizedErrorInjectionOperation { get; }

        /// <summary>
        /// Centralized Error injection model Id from ERTF 
        /// </summary>
        IModelID CentralizedErrorInjectionID { get; }
    }
}
