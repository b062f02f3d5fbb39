/*
 * Read-side E1 injection settings on top of IDbBaseInjection: alarm and error choices, spare bit
 * values with masks, per-channel and global E0 payload content, an idle code, a tone frequency and
 * the Rx/Tx E0 timeslot sync flag.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE1Injection : IDbBaseInjection, IDbObject
    {
        IDbDataValidList<E1AlarmType> AlarmType { get; }

        IDbDataValidList<E1ErrorType> ManualErrorType { get; }
        IDbDataValidList<E1ErrorType> AutomatedErrorType { get; }


        /// <summary>
        /// Each spare bit value has a sibling mask of the same byte range type; Si0, Si1, Sa4
        /// through Sa8 and Ts16 each form such a pair.
        /// </summary>
        IDbDataValidRange<byte> SpareBitSi0 { get; }
        IDbDataValidRange<byte> SpareBitSi0Mask { get; }
        IDbDataValidRange<byte> SpareBitSi1 { get; }
        IDbDataValidRange<byte> SpareBitSi1Mask { get; }

        IDbDataValidRange<byte> SpareBitSa4 { get; }
        IDbDataValidRange<byte> SpareBitSa4Mask { get; }
        IDbDataValidRange<byte> SpareBitSa5 { get; }
        IDbDataValidRange<byte> SpareBitSa5Mask { get; }
        IDbDataValidRange<byte> SpareBitSa6 { get; }
        IDbDataValidRange<byte> SpareBitSa6Mask { get; }
        IDbDataValidRange<byte> SpareBitSa7 { get; }
        IDbDataValidRange<byte> SpareBitSa7Mask { get; }
        IDbDataValidRange<byte> SpareBitSa8 { get; }
        IDbDataValidRange<byte> SpareBitSa8Mask { get; }

        IDbDataValidRange<byte> SpareBitTs16 { get; }
        /// <summary>
        /// This mask name uses the plural Bits, unlike the other mask names, so searches for
        /// SpareBitTs16Mask will not find it.
        /// </summary>
        IDbDataValidRange<byte> SpareBitsTs16Mask { get; }

        /// <summary>
        /// Per-channel content keyed by E0Channel, each key with its own IDbDataValidList, kept
        /// apart from the single PayloadContent value below.
        /// </summary>
        IDictionary<E0Channel, IDbDataValidList<E0Content>> ChannelPayloadContent { get; }
        IDbDataValidList<E0Content> PayloadContent { get; }
        IDbDataValidRange<byte> IdleCode { get; }

        IDbDataValidList<E0ToneFrequency> ToneFrequency { get; }
        IDbData<bool> SyncRxTxE0Timeslot { get; }
    }
}
