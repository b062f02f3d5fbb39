/*
 * Tx model provider for Fdl bit-oriented messages, with the Ds1FdlInjectionID model ID and the
 * IDbDs1FdlInjectionCtrl object. The performance message Tx provider exposes the same pair.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IFdlBitOrientedMessagesTxModelProvider : IModelProvider
    {
        IModelID Ds1FdlInjectionID { get; }

        IDbDs1FdlInjectionCtrl Ds1FdlInjectionOperation { get; }
    }
}
