/*
 * Controller for the receive-side Ds1 injection values, with the same payload and sync members as
 * IDbDs1InjectionCtrl but no alarm, error or loopback code members.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1InjectionRxCtrl : IDbObjectController, IDbObjectProcessor
    {
        Ds0Content PayloadContent { set; }

        void SetAllDs0ChannelPayloadContent();

        void SetChannelPayloadContent(Ds0Channel channel, Ds0Content content);

        bool SyncRxTxDs0Timeslot { set; }
    }
}
