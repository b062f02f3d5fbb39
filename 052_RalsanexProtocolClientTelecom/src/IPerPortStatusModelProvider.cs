/*
 * Root interface the Rx transport per-port status providers inherit to get interface name
 * globalization.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IPerPortStatusModelProvider : IModelProvider
    {
        Ralsanex.Protocol.Client.Connectors.IDbConnectorInterfaceNameGlobalizationProcessor
        InterfaceNameGlobalizationProcessor { get; }
    }
}
