using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Instrument.Interop;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Throughput data history that formats values for display.
    /// </summary>
    public interface IThroughputDataHistoryModelElement : IModelElement
    {
        /// <summary>
        /// History of throughput values.
        /// </summary>
        IDataHistory GetThroughputDataHistory( );

        /// <summary>
        /// Gets the value formatted according to the provided  speed and rate unit
        /// </summary>
        /// <param name="containerRate">The bandwidth rate.</param>
        /// <param name="speed">The speed.</param>
        /// <param name="bandwidthRateUnit">The bandwidth rate unit.</param>
        string GetValue( IBandwidthRate containerRate, PortSpeed speed, BandwidthRateUnit bandwidthRateUnit );
    }
}
