using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        This interface provides the means to return statistical information
    //        that was obtained from Optic Receive Lanes.

    public interface IDbOpticLaneLaserStatisticRx : IDbBaseStatistic
    {
        // \brief Contains the type and status of all the alarms that can be triggered by an optic lane laser.
        IDictionary<OpticLaneLaserAlarmType, IDbData<IAlarmContainer>> Alarms { get; }

        // \brief Returns the lane laser power in dBm.
        IDbData<double> LaserPower { get; }

        // \brief Returns the lane power alarm high level with in dBm.
        IDbData<double> PowerHighAlarmLevel { get; }

        // \brief Returns the lane power alarm low level with in dBm.
        IDbData<double> PowerLowAlarmLevel { get; }

        // \brief Returns the lane power warning high level with in dBm.
        IDbData<double> PowerHighWarningLevel { get; }

        // \brief Returns the lane power warning low level with in dBm.
        IDbData<double> PowerLowWarningLevel { get; }

        // \brief Returns the lane laser power status.
        IDbData<OpticalPowerStatus> PowerStatus { get; }

        // \brief Returns the lane laser power minimum level in dBm.
        IDbData<double> LaserPowerMin { get; }

        // \brief Returns the lane laser power maximum level in dBm.
        IDbData<double> LaserPowerMax { get; }
    }
}
