/*
 * Transmit optical statistic: an output status, the laser wavelength and the current and nominal
 * frequency as ulong.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbOpConnStatisticTx : IDbBaseStatistic
    {
        IDbData<bool> OutputStatus { get; }
        /// <summary>
        /// Typed as LaserWavelength values here, while the transmit configuration lists its
        /// wavelengths as double.
        /// </summary>
        IDbDataValidList<LaserWavelength> LaserWavelength { get; }
        IDbData<ulong> Frequency { get; }
        IDbData<ulong> NominalFrequency { get; }
    }
}
