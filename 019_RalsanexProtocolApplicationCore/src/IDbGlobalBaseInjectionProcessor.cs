using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the injection processor of a layer taking part in the global injection.
    /// </summary>
    /// <typeparam name="TModelProvider">Type of the provider of the processor dependencies.</typeparam>
    public interface IDbGlobalBaseInjectionProcessor<TModelProvider> :
            IDbInjectionProcessor,
            IDbModelObjectProcessor<TModelProvider>,
            IDbModelProcessorDependenciesController<TModelProvider>
        where TModelProvider : IInjectionProcessorDependenciesModelProvider
    {
        /// <summary>
        /// Gets the id of the layer handled by this processor.
        /// </summary>
        OrganizationID LayerId { get; }
    }
}
