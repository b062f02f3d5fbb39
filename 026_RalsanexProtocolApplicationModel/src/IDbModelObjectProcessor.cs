using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Processes IDbObject data models sent across shipments: it connects to the models it needs
    /// through a model provider and hears of each shipment delivery.
    /// </summary>
    public interface IDbModelObjectProcessor<TModelProvider> : IDbObjectProcessor,
        IModelDistributionNotificationListener,
        IDbModelProcessorDependenciesController<TModelProvider>
        where TModelProvider : IModelProvider
    {
    }
}
