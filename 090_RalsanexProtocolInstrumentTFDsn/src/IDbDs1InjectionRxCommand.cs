/*
 * Declares the receive-side subset of Ds1 injection commands: payload content, Rx/Tx Ds0 timeslot
 * sync, and all-channel or per-channel payload content, each returned as an ISerializedCommand.
 */
#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbDs1InjectionRxCommand
    {
        ISerializedCommand CreatePayloadContentCommand(Ds0Content payloadContent);

        ISerializedCommand CreateSyncRxTxDs0TimeslotCommand(bool syncRxTxDs0Timeslot);

        ISerializedCommand CreateSetAllDs0ChannelPayloadContentCommand();

        ISerializedCommand CreateSetChannelPayloadContentCommand(Ds0Channel channel, Ds0Content content);
    }
}
