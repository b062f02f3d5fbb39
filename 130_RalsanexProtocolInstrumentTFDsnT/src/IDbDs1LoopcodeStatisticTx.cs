/*
 * Transmit-side loopcode progress: the current injection state, plus a double range percentage
 * value for that state.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1LoopcodeStatisticTx : IDbObject
    {
        IDbData<LoopcodeInjectionState> LoopcodeInjectionCurrentState { get; }

        IDbDataValidRange<double> LoopcodeCurrentStateProgressPercentage { get; }
    }
}
