/*
 * Transmit optical settings: inherits the framing type and adds a transceiver mode, laser and Wis
 * flags, a laser wavelength from a valid list, a range-bounded frequency offset and a polarity
 * inversion flag.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbOpConnConfigurationTx : IDbOpConnConfigurationCoupled
    {
        IDbDataValidList<OpticalTransceiverMode> TransceiverMode { get; }
        IDbData<bool> LaserStatus { get; }
        IDbData<bool> WisStatus { get; }
        IDbDataValidList<double> LaserWavelength { get; }
        IDbDataValidRange<IFrequencyOffsetContainer> FrequencyOffset { get; }
        IDbData<bool> InvertedPolarityStatus { get; }
    }
}
