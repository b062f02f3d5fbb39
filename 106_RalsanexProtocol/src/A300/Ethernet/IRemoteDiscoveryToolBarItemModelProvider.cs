/*
 * Gives the remote discovery toolbar item access to the test injection model via the model
 * provider contract.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IRemoteDiscoveryToolBarItemModelProvider : IModelProvider
    {
        ITestInjection TestInjectionModel { get; }
    }
}
