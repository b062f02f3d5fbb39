using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Each threshold entry holds its value together with its units, so a setter must know which
    /// unit is active before writing.
    /// </summary>
    public interface IDbOpticalConnectorThresholdInjection : IDbBaseThresholdInjection
    {
        // \brief The list of settable thresholds.  This list can be retrieved
        // from IDbOpticalConnectorThresholdCapabilities.
        //
        IDictionary<OpticalThreshold, IDbData<IThresholdContainer>> Thresholds { get; }
    }
}
