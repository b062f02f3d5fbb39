/*
 * Read-side Ds1 injection settings on top of IDbBaseInjection: alarm and error type choices,
 * loopback code settings, payload content both globally and per Ds0 channel, idle code and tone
 * frequency.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1Injection : IDbBaseInjection, IDbObject
    {
        IDbDataValidList<Ds1AlarmType> AlarmType { get; }

        IDbDataValidList<Ds1ErrorType> ManualErrorType { get; }
        IDbDataValidList<Ds1ErrorType> AutomatedErrorType { get; }

        /// <summary>
        /// The whole loopcode map sits inside one IDbData, so it is read as a single value;
        /// IblcLoopbackType uses the same LoopcodeIdInjection key type.
        /// </summary>
        IDbData<IDictionary<LoopcodeIdInjection, ILoopCodeContainer>> Loopcodes { get; }
        IDbDataValidList<LoopcodeIdInjection> IblcLoopbackType { get; }

        IDbDataValidList<IblcLoopbackCode> IblcLoopbackCode { get; }
        /// <summary>
        /// Up and down codes each carry a separate size value as ushort ranges; the controller sets
        /// each code together with its size.
        /// </summary>
        IDbDataValidRange<ushort> IblcLoopbackUpCode { get; }
        IDbDataValidRange<ushort> IblcLoopbackUpCodeSize { get; }
        IDbDataValidRange<ushort> IblcLoopbackDownCode { get; }
        IDbDataValidRange<ushort> IblcLoopbackDownCodeSize { get; }

        IDbDataValidList<Ds0Content> PayloadContent { get; }
        /// <summary>
        /// Unlike PayloadContent, each Ds0Channel key holds its own IDbDataValidList.
        /// </summary>
        IDictionary<Ds0Channel, IDbDataValidList<Ds0Content>> ChannelPayloadContent { get; }
        IDbDataValidRange<byte> IdleCode { get; }

        IDbDataValidList<Ds0ToneFrequency> ToneFrequency { get; }
        IDbData<bool> SyncRxTxDs0Timeslot { get; }
    }
}
