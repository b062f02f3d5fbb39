/*
 * Write-only counterpart of the transmit optical settings; the frequency offset has no setter and
 * is written through SetFrequencyOffset with a FrequencyOffsetUnit and a double.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbOpConnConfigurationTxCtrl : IDbOpConnConfigurationCoupledCtrl
    {
        OpticalTransceiverMode TransceiverMode { set; }
        bool LaserStatus { set; }
        bool WisStatus { set; }
        double LaserWavelength { set; }
        bool InvertedPolarityStatus { set; }
        void SetFrequencyOffset(FrequencyOffsetUnit unit, double offset);
    }
}
