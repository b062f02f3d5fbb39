/*
 * Lets a processor be connected to and disconnected from a model provider, with IsConnected
 * reporting the current state.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface IDbModelProcessorDependenciesController<TModelProvider> where TModelProvider : IModelProvider
    {
        void ConnectModels(TModelProvider dependencies);
        void DisconnectModels();
        bool IsConnected { get; }
    }
}
