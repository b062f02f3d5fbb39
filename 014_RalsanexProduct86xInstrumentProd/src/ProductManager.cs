/*
 * Groups read-only boolean switches by test or device feature, each interface extending
 * ICapabilities, so code holding one interface sees only that feature's flags.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Product86x.Instrument.ProductManager
{
    // This is just a collection of all the capabilities interfaces.

    public interface IPingCapabilities : ICapabilities
    {
        bool PingEnabled { get; }
        /// <summary>
        /// PassFailVerdictEnabled is also declared in the RFC 2544, smart loopback and traceroute
        /// interfaces; a class implementing several can answer them all with one public property.
        /// </summary>
        bool PassFailVerdictEnabled { get; }
    }

    public interface IRemoteSystemControlCapabilities : ICapabilities
    {
        bool RemoteLoopUpFeatureEnabled { get; }

    }

    public interface IReportGenerationCapabilities : ICapabilities
    {
        bool ReportGenerationEnabledWhenRemotelyConnected { get; }
    }

    public interface IRfc2544Capabilities : ICapabilities
    {
        bool Rfc2544Enabled { get; }
        bool Rfc2544AsRemoteEnabled { get; }
        bool PassFailVerdictEnabled { get; }
    }

    public interface IRscThirdPartyCapabilities : ICapabilities
    {
        bool RscThirdPartyEnabled { get; }
    }

    public interface ISmartLoopBackCapabilities : ICapabilities
    {
        bool SmartLoopBackEnabled { get; }
        bool PassFailVerdictEnabled { get; }
    }

    public interface ITraceRouteCapabilities : ICapabilities
    {
        bool TraceRouteEnabled { get; }
        bool PassFailVerdictEnabled { get; }
    }

    public interface ITransceiverCapabilities : ICapabilities
    {
        /// <summary>
        /// There is one flag per transceiver type, and this interface declares no combined switch.
        /// </summary>
        bool SfpEnabled { get; }
        bool SfpPlusEnabled { get; }
        bool XfpEnabled { get; }
    }
}
