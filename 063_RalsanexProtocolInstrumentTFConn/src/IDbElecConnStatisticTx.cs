/*
 * Transmit electrical statistic: an output status plus the current and nominal frequency as plain
 * ulong data, not range-bounded as they are on the receive side.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnStatisticTx : IDbBaseStatistic
    {
        IDbData<bool> OutputStatus { get; }
        IDbData<ulong> Frequency { get; }
        IDbData<ulong> NominalFrequency { get; }
    }
}
