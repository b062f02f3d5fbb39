/*
 * Statistics with nothing in them: the bank is an empty dictionary and MeasurementType is always
 * None, so callers find no wavelength entries.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OltsPlug.MeasurementStatistics
{
    public class NullWaveLengthStatistics : IWaveLengthStatistics
    {
        private Dictionary<double, WaveLengthStatistics> waveLengthStatisticsBank = new Dictionary<double, WaveLengthStatistics>();

        public Dictionary<double, WaveLengthStatistics> WaveLengthStatisticsBank => waveLengthStatisticsBank;
        public OltsMeasurementType MeasurementType => OltsMeasurementType.None;
    }
}
