using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sdt.Presentation
{
    /// <summary>
    /// Loader for the receive-side configuration of the service disruption test, built over a
    /// ProtocolInstrument. It also exposes pattern injection and traffic stream injection, so those
    /// settings can be read from this screen.
    /// </summary>
    public interface ISdtConfigurationInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        /// <summary>
        /// Gets ISdtConfigurationRx instance
        /// </summary>
        ISdtConfigurationRx SdtConfigurationRxInstance { get; }

        /// <summary>
        /// Gets ISdtInjectionRx instance
        /// </summary>
        ISdtInjectionRx SdtInjectionRxInstance { get; }

        /// <summary>
        /// Gets ISdtThresholdInjectionRx instance
        /// </summary>
        ISdtThresholdInjectionRx SdtThresholdInjectionRxInstance { get; }

        /// <summary>
        /// Gets IPatternInjection instance
        /// </summary>
        IPatternInjection PatternInjectionInstance { get; }

        /// <summary>
        /// Gets ITrafficStreamInjection instance
        /// </summary>
        ITrafficStreamInjection TrafficStreamInjectionInstance { get; }       
    }
}
