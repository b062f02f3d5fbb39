using System;
using Ralsanex.Otdr.Instrument.Eeprom;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// The acquisition registers the simulator and the settings validator derive from the
    /// calibration: the typical ranges of a laser, the sampling (phases interleaved below the ADC
    /// period, samples added above it) and the repetition period of the pulses.
    /// </summary>
    internal static class ComputeAcquisitionRegisters
    {
        /// <summary>The most samples a trace holds; a coarser sampling is taken beyond.</summary>
        private const double MaximumNumberOfSamples = 65536;

        public static double[] GetTypicalRanges(Calibration calibration, Pulsor pulsor)
        {
            return Instrument7000.GetTypicalRanges(calibration, pulsor, pulsor.Laser.FiberCode);
        }

        /// <summary>
        /// Samples half a pulse apart (a quarter in high resolution), never more than
        /// MaximumNumberOfSamples over the time of flight: below the ADC period the sampling
        /// interleaves that many phases, above it that many ADC samples are added into one.
        /// </summary>
        public static void FindNbPhasesAndAddedSamplesDecimation(Calibration calibration, double pulse, Pulsor pulsor,
            double timeOfFlight, AcquisitionMode acquisitionMode, bool highResolution,
            out byte numberOfPhases, out byte numberOfAddedSamples)
        {
            double adcPeriod = 1d / calibration.RxSection.HsAdcSamplingRate;
            double resolution = Math.Max(pulse / (highResolution ? 4d : 2d), timeOfFlight / MaximumNumberOfSamples);
            numberOfPhases = (byte)Math.Min(byte.MaxValue, Math.Max(1, (int)(adcPeriod / resolution)));
            numberOfAddedSamples = (byte)Math.Min(byte.MaxValue, Math.Max(1, (int)(resolution / adcPeriod)));
        }

        /// <summary>
        /// A pulse leaves once the previous one came back from the farther of the two round trip
        /// times (the fiber's end and the range's end; a period asked for is given as both), with
        /// a quarter more for the acquisition's dead time, and at least ten pulse widths apart.
        /// </summary>
        public static double ComputeRepetitionPeriodSimul(Pulsor pulsor, AcquisitionMode acquisitionMode,
            double firstTimeOfFlight, double secondTimeOfFlight, double pulseWidth)
        {
            return Math.Max(1.25 * Math.Max(firstTimeOfFlight, secondTimeOfFlight), 10d * pulseWidth);
        }
    }
}
