/*
 * Through-mode variant of the laser toolbar provider, exposing the port optical connector
 * injection model instead.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IThroughModeLaserToolBarItemModelProvider : IModelProvider
    {
        IOpticalConnectorInjection PortOpticalConnectorInjectionModel { get; }
    }
}
