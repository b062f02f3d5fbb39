/*
 * Declares the receive-side subset of E1 injection commands: payload content, Rx/Tx E0 timeslot
 * sync, and all-channel or per-channel payload content, each returned as an ISerializedCommand.
 */
#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbE1InjectionRxCommand
    {
        ISerializedCommand CreatePayloadContentCommand(E0Content payloadContent);

        ISerializedCommand CreateSyncRxTxE0TimeslotCommand(bool syncRxTxE0Timeslot);

        ISerializedCommand CreateSetAllE0ChannelPayloadContentCommand();

        ISerializedCommand CreateSetChannelPayloadContentCommand(E0Channel channel, E0Content content);
    }
}
