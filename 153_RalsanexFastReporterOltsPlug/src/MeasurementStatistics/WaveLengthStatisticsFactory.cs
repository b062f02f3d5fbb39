using Ralsanex.Umm;

namespace Ralsanex.FastReporter.OltsPlug.MeasurementStatistics
{
    /// <summary>
    /// WaveLengthStatisticsFactory class provides a creator method
    /// to get a custom wavelength-statistic instance from a given measure instance.
    /// Wavelength-statistic collection will contain from available information all wavelengths
    /// and measured values with their statustics from a given measure instance.
    /// </summary>
    public static class WaveLengthStatisticsFactory
    {
        /// <summary>
        /// Creates a wavelength-statistic instance of a measure instance
        /// which holds: all available wavelengths 
        /// with its measured values and their statistics.
        /// </summary>
        /// <param name="aMeasure">Ralsanex.Umm.Measure.</param>
        /// <returns><see cref="IWaveLengthStatistics"/>WaveLengthStatistics of all wavelengths of measure instance.</returns>
        public static IWaveLengthStatistics CreateStatistics(IMeasure aMeasure)
        {
            // Dispatches on the declared MeasureType only. Each constructor casts the measure to
            // its own interface.
            IWaveLengthStatistics waveLengthStatistics = null;
            switch (aMeasure.MeasureType)
            {
                case MeasureType.OTDR:
                    waveLengthStatistics = new FasTesTWaveLengthStatistics(aMeasure);
                    break;
                case MeasureType.ORL:
                    waveLengthStatistics = new OrlWaveLengthStatistics(aMeasure);
                    break;
                // Reference, OLTS and loss measures all share the PM builder. Its MeasurementType
                // property then separates Loss from OLTS.
                case MeasureType.InsertionLoss:
                case MeasureType.PM_REFERENCE:
                case MeasureType.PM:
                    waveLengthStatistics = new PmInsertionLossWaveLengthStatistics(aMeasure);
                    break;
                default:
                    // Unknown types get a NullWaveLengthStatistics instead of null, so callers
                    // need no null check.
                    waveLengthStatistics = new NullWaveLengthStatistics();
                    break;
            }

            return waveLengthStatistics;
        }
    }
}
