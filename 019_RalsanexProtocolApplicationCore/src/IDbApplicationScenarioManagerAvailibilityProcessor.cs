using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the processor handling the specialization models used to evaluate the scenario manager availability.
    /// </summary>
    /// <typeparam name="TModelProvider">Type of the provider of the specialization models.</typeparam>
    public interface IDbApplicationScenarioManagerAvailibilityProcessor<TModelProvider> where TModelProvider : IModelProvider
    {
        /// <summary>
        /// Connects the specialization models provided by the specified dependencies.
        /// </summary>
        /// <param name="dependencies">Provider of the specialization models.</param>
        void ConnectSpecializationModels(TModelProvider dependencies);

        /// <summary>
        /// Disconnects the specialization models.
        /// </summary>
        void DisconnectSpecializationModels();

        /// <summary>
        /// Gets a boolean indicating if the specialization models are connected.
        /// </summary>
        bool IsSpecializationModelsConnected { get; }
    }
}
