/*
 * Supplies a laser toolbar item with the optical connector injection model through the model
 * provider contract.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface ILaserToolBarItemModelProvider : IModelProvider
    {
        IOpticalConnectorInjection OpticalConnectorInjectionModel { get; }
    }
}
