using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rsc.Presentation
{
    /// <summary>
    /// Loader for remote test-unit control, built over a ProtocolInstrument. Besides the view
    /// configuration and statistic, it exposes separate configuration objects for remote loopback
    /// and for the two DTS test setups.
    /// </summary>
    public interface IRscInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        /// <summary>
        /// Returns the instance of IRscViewStatistic
        /// </summary>
        IRscViewStatistic RscViewStatisticInstance { get; }

        /// <summary>
        /// Returns the instance of IRscViewConfiguration
        /// </summary>
        IRscViewConfiguration RscViewConfigurationInstance { get; }

        /// <summary>
        /// Returns the instance of IRemoteLoopbackConfig
        /// </summary>
        IRemoteLoopbackConfig RemoteLoopbackConfigurationInstance { get; }

        /// <summary>
        /// Returns the instance of IRFC2544DTSConfig
        /// </summary>
        IRFC2544DTSConfig RFC2544DTSConfigurationInstance { get; }

        /// <summary>
        /// Returns the instance of ISatDTSConfig
        /// </summary>
        ISatDTSConfig SatDTSConfigurationInstance { get; }
    }
}
