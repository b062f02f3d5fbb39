using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        This class provides the means to get information obtained from an optical lane
    //       about threshold crossings.
    //
    public interface IDbOpticalConnectorThresholdStatistic : IDbBaseThresholdStatistic
    {
        // \brief The list of threshold alarms detected by the optical lane and their statuses.
        // This list must be a subset of the list provided by IDbOpticalTransceiverThresholdCapabilities.
        //
        // NOTE that this property overwrites the Alarms property
        // provided by IDbStatisticalObject.
        //
        IDictionary<OpticalThreshold, IDbData<ThresholdCrossingIndication>> Alarms { get; }
    }
}
