/*
 * Exposes the top-level fault monitoring TA through a browser, so callers reach its statistic
 * object ID via TAFaultMonitoring.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes
{
    /// <summary>
    /// Adds one read-only property to IBrowser.
    /// </summary>
    public interface IFaultMonitoring :
        IBrowser
    {
        /// <summary>
        /// The Fault Monitoring Top-level TA.
        /// </summary>
        ITAFaultMonitoring TAFaultMonitoring { get; }
    }
}
