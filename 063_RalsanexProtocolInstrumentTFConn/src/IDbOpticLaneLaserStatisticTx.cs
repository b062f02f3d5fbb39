using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        This interface provides the means to return statistical information
    //        that was obtained from Optic Transmit Lanes.

    public interface IDbOpticLaneLaserStatisticTx : IDbBaseStatistic
    {
        // \brief Returns the laser wavelength in nm.
        IDbData<double> WaveLength { get; }

        // \brief Returns the laser power in dBm.
        IDbData<double> LaserPower { get; }
    }
}
