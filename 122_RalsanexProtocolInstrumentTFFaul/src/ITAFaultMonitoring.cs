using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes
{
    /// <summary>
    /// Browsable top-level TA whose StatisticID identifies the stored Fault Monitoring statistic.
    /// </summary>
    public interface ITAFaultMonitoring :
        IBrowser
    {
        /// <summary>
        /// An object ID for the Fault Monitoring statistic.
        /// </summary>
        IDbObjectID StatisticID { get; }
    }
}
