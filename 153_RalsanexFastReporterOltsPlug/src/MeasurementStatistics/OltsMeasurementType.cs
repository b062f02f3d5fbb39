/*
 * Interface giving per-wavelength statistics keyed by a double wavelength, plus an OLTS, ORL, Loss
 * or None measurement type.
 */
namespace Ralsanex.FastReporter.OltsPlug.MeasurementStatistics
{
    public interface IWaveLengthStatistics
    {
        System.Collections.Generic.Dictionary<double, WaveLengthStatistics> WaveLengthStatisticsBank { get; }
        OltsMeasurementType MeasurementType { get; }
    }

    public enum OltsMeasurementType{ OLTS, ORL, Loss , None}
}
