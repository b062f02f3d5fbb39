/*
 * Read-only view of receive-side E1 payload injection as database data items. PayloadContent is
 * one valid-list, while ChannelPayloadContent holds a separate valid-list for each E0Channel key.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE1InjectionRx : IDbObject

    {
        #region Properties

        IDbDataValidList<E0Content> PayloadContent { get; }

        IDictionary<E0Channel, IDbDataValidList<E0Content>> ChannelPayloadContent { get; }

        IDbData<bool> SyncRxTxE0Timeslot { get; }

        #endregion
    }
}
