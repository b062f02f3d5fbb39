/*
 * Receive-side Ds1 loopcode settings: the loopcode map keyed by LoopcodeId, the selected type and
 * id, an auto configuration flag, and the loopback type and active flag.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1LoopcodeInjectionRx : IDbObject
    {
        IDbData<IDictionary<LoopcodeId, ILoopCodeContainer>> Loopcodes { get; }

        IDbDataValidList<LoopcodeType> LoopcodeType { get; }

        IDbData<bool> LoopbackAutoConfigurationEnable { get; }

        IDbDataValidList<LoopcodeId> LoopcodeId { get; }
        /// <summary>
        /// Forced release is an operation state, not a flag; the controller starts it through
        /// ForcedLoopbackRelease.
        /// </summary>
        IDbData<IOperationState> ForcedLoopbackReleaseOperation { get; }

        IDbDataValidList<LoopbackType> LoopbackType { get; }
        IDbData<bool> LoopbackActive { get; }
    }
}
