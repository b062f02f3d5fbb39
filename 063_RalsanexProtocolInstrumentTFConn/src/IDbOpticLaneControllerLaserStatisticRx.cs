using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Aggregates receive laser results over all lanes of the controller, so values are extremes or
    /// worst cases rather than per-lane readings.
    /// </summary>
    public interface IDbOpticLaneControllerLaserStatisticRx : IDbBaseStatistic
    {
        // \brief Contains the type and status of all the alarms that can be triggered by an optic lane controller laser.
        IDictionary<OpticLaneControllerLaserAlarmType, IDbData<IAlarmContainer>> Alarms { get; }

       // \brief Returns the lowest power of any lane controller laser.
        IDbData<double> LowestLaserPower { get; }

        // \brief Returns the highest laser power status of any lane controller laser.
        IDbData<OpticalPowerStatus> PowerStatus { get; }

        //\brief Returns the highest power of any lane controller laser.
        IDbData<double> HighestLaserPower { get; }
    }
}
