using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Defines delivery conditions regarding the model provider.
    /// </summary>
    public interface IDeliveryConditions
    {
        /// <summary>
        /// Conditions is a mutable list, so the conditions can still change after the setup has
        /// been built.
        /// </summary>
        IList<IDeliveryCondition> Conditions { get; }
    }

    /// <summary>
    /// Description of delivery conditions regarding the model provider.
    /// </summary>
    public interface IDeliveryConditionsSetup : IDeliveryConditions
    {
        /// <summary>
        /// Notify the ModelDistributor to expect and process a delivery request for the specified model.
        /// </summary>
        /// <param name="modelID">The model request for delivery expectation.</param>
        IDeliveryConditionsSetup DeliveryIsRequestedFor(IModelID modelID);
    }
}
