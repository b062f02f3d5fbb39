/*
 * Receive-side Ds1 Fdl statistics on top of IDbBaseStatistic. Counters and PRM containers are kept
 * in enum-keyed dictionaries, while BOM tracking keeps a last and a previous value for each of the
 * priority, command response and unassigned kinds.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1FdlStatisticRx : IDbBaseStatistic, IDbObject
    {
        /// <summary>
        /// One IDbData&lt;ICounterContainer&gt; per Ds1FdlCounterType key; through the IDictionary
        /// indexer, a key with no entry throws KeyNotFoundException.
        /// </summary>
        IDictionary<Ds1FdlCounterType, IDbData<ICounterContainer>> Counters { get; }

        IDictionary<Ds1Prm, IDbData<IPrmContainer>> Prms { get; }
        IDbData<Ds1PrmCircuit> PrmCircuit { get; }

        IDbData<Ds1Bom> LastPriorityBom { get; }
        IDbData<Ds1Bom> PreviousPriorityBom { get; }

        IDbData<Ds1Bom> LastCommandResponseBom { get; }
        IDbData<Ds1Bom> PreviousCommandResponseBom { get; }

        IDbData<Ds1Bom> LastUnassignedBom { get; }
        IDbData<Ds1Bom> PreviousUnassignedBom { get; }

        /// <summary>
        /// Activity flags: one for idle and one for each BOM kind tracked above, with PRM activity
        /// kept apart below.
        /// </summary>
        IDbData<bool> IdleActivityStatus { get; }
        IDbData<bool> PriorityBomActivityStatus { get; }
        IDbData<bool> CommandResponseBomActivityStatus { get; }
        IDbData<bool> UnassignedBomActivityStatus { get; }

        IDbData<bool> PrmActivityStatus { get; }
    }
}
