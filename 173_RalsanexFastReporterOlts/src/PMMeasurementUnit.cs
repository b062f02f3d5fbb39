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
    }
}
