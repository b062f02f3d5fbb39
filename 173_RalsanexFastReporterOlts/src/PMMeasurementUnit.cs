using Ralsanex.Kernos;

namespace Ralsanex.FastReporter.Olts
{
    /// <summary>
    /// The units a power meter reading's MeasurementUnit is compared with when an OLTS file is classified
    /// (OltsFileProcessing): a power in dBm. Written from its callers.
    /// </summary>
    public static class PMMeasurementUnit
    {
        public const Unit Power_dBm = Unit.dBm;

        /// <summary>A loss between a source and a meter (transmit/receive), in dB: what a certified loss test reads (153).</summary>
        public const Unit TransmitReceive = Unit.dB;
    }
}
