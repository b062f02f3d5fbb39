/*
 * A model provider that returns other model providers by the requested reference type
 * TModelProvider.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IProtocolModelProviderProvider : IModelProvider
    {
        TModelProvider GetModelProvider<TModelProvider>()
        where TModelProvider : class, IModelProvider;
    }
}
