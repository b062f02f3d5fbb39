using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// A database object controller that connects to the models it depends on through a model
    /// provider.
    /// </summary>
    public interface IDbModelObjectController<TModelProvider> : IDbObjectController,
        IDbModelProcessorDependenciesController<TModelProvider>
        where TModelProvider : IModelProvider
    {
    }
}
