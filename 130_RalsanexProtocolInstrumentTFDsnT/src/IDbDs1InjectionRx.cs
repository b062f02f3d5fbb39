/*
 * Receive-side subset of Ds1 injection: payload content, globally and per Ds0 channel, plus the
 * Rx/Tx Ds0 timeslot sync flag, using the same types as IDbDs1Injection.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1InjectionRx : IDbObject
    {
        IDbDataValidList<Ds0Content> PayloadContent { get; }
        IDictionary<Ds0Channel, IDbDataValidList<Ds0Content>> ChannelPayloadContent { get; }
        IDbData<bool> SyncRxTxDs0Timeslot { get; }
    }
}
