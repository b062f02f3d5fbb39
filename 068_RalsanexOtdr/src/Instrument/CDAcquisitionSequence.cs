using System;
using Ralsanex.Otdr.CD;
using Ralsanex.Seda.SignalProcessing;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// Plans the acquisitions of a CD measure from the fiber end found by the fiber check: the time window around
    /// the end reflection, the pulse and gain mode (from the module's RX specifications) and one acquisition per
    /// wavelength with the averages that bring the reflection to the wanted signal to noise ratio.
    /// </summary>
    internal sealed class CDAcquisitionSequence
    {
        /// <summary>Largest dispersion expected on a fiber, in s/m² (25 ps/(nm·km)).</summary>
        internal const double MaximumDispersion = 25e-6;
        /// <summary>Signal to noise ratio wanted on the end reflection, in dB.</summary>
        internal const double TargetSnr = 30;
        /// <summary>Room kept below the receiver's saturation, in dB.</summary>
        internal const double SaturationMargin = 3;
        internal const int MinimumAverages = 64;
        internal const int MaximumAverages = 65536;

        /// <summary>
        /// When set, the acquisition range is widened to hold the analysis range and one wavelength step on each
        /// side of it, so that the fit covers the whole analysis range.
        /// </summary>
        public bool AdjustWavelengthRange { get; set; }

        /// <summary>
        /// Returns a new measure holding the plan: acquisition range, pulse, gain mode, time window (RangeStart,
        /// RangeEnd, times of flight from the output connector) and the acquisitions (wavelength, averages). The
        /// measure given holds the fiber check acquisitions, the requested ranges and, for a manual measure, the
        /// pulse and gain mode to use.
        /// </summary>
        public SingleEndedCD ComputeSequence(SingleEndedCD measure, RXSpecificationsCollection cdRxSpecs,
            RXSpecifications fiberEndRxSpecs, RXSpecifications preciseFiberEndRxSpecs, int numberOfPoints)
        {
            if (numberOfPoints < 2)
            {
                throw new ArgumentOutOfRangeException("numberOfPoints");
            }

            double first = measure.SettingAcquisitionRangeFirstWavelength;
            double last = measure.SettingAcquisitionRangeLastWavelength;
            double step = (last - first) / (numberOfPoints - 1);
            if (this.AdjustWavelengthRange && measure.AnalysisRangeLastWavelength > measure.AnalysisRangeFirstWavelength)
            {
                first = Math.Min(first, measure.AnalysisRangeFirstWavelength - step);
                last = Math.Max(last, measure.AnalysisRangeLastWavelength + step);
                step = (last - first) / (numberOfPoints - 1);
            }

            FiberEnd fiberEnd = FiberEnd.Find(measure.FiberCheckAcquisitions, measure.PhysicalFiberCharacteristic,
                preciseFiberEndRxSpecs ?? fiberEndRxSpecs);
            RXSpecifications rxSpec = ChooseRxSpecifications(cdRxSpecs, fiberEndRxSpecs == null ? double.NaN : fiberEnd.PowerDbm,
                measure.Pulse, measure.GainMode);

            SingleEndedCD sequence = new SingleEndedCD();
            sequence.AcquisitionRangeFirstWavelength = first;
            sequence.AcquisitionRangeLastWavelength = last;
            sequence.Pulse = rxSpec.Pulse;
            sequence.GainMode = rxSpec.GainMode;
            // The reflection moves with the wavelength by the fiber's dispersion; the window holds that move and
            // four pulses on each side.
            double spread = MaximumDispersion * fiberEnd.Position * (last - first);
            double margin = Math.Max(4 * rxSpec.Pulse, 200e-9);
            sequence.RangeStart = fiberEnd.TimeOfFlight - spread - margin;
            sequence.RangeEnd = fiberEnd.TimeOfFlight + spread + margin;

            int averages = ComputeAverages(rxSpec, fiberEndRxSpecs == null ? double.NaN : fiberEnd.PowerDbm);
            for (int index = 0; index < numberOfPoints; ++index)
            {
                CDAcquisitionData acquisition = new CDAcquisitionData();
                acquisition.Wavelength = first + index * step;
                acquisition.NumberOfAverages = averages;
                sequence.CDAcquisitionDatas.Add(acquisition);
            }
            return sequence;
        }

        /// <summary>
        /// A manual measure's pulse and gain mode when the module has them; otherwise the most sensitive
        /// specification that the end reflection does not saturate, or the least sensitive one when all do.
        /// </summary>
        internal static RXSpecifications ChooseRxSpecifications(RXSpecificationsCollection rxSpecs, double endPowerDbm,
            double pulse, int gainMode)
        {
            if (rxSpecs.Count == 0)
            {
                throw new InvalidOperationException("The module's calibration holds no specification for the measure.");
            }
            if (pulse > 0)
            {
                foreach (RXSpecifications rxSpec in rxSpecs)
                {
                    if (Math.Abs(rxSpec.Pulse - pulse) < 1e-11 && rxSpec.GainMode == gainMode)
                    {
                        return rxSpec;
                    }
                }
            }
            RXSpecifications best = null;
            RXSpecifications leastSensitive = rxSpecs[0];
            foreach (RXSpecifications rxSpec in rxSpecs)
            {
                if (rxSpec.SaturationLevel > leastSensitive.SaturationLevel)
                {
                    leastSensitive = rxSpec;
                }
                bool saturates = !double.IsNaN(endPowerDbm) && endPowerDbm + SaturationMargin > rxSpec.SaturationLevel;
                if (!saturates && (best == null || rxSpec.ExpectedNoise < best.ExpectedNoise ||
                    (rxSpec.ExpectedNoise == best.ExpectedNoise && rxSpec.Pulse < best.Pulse)))
                {
                    best = rxSpec;
                }
            }
            return best ?? leastSensitive;
        }

        /// <summary>
        /// Averaging N acquisitions lowers the noise by 5·log10(N) dB: the averages that bring the end reflection
        /// to TargetSnr, within MinimumAverages and MaximumAverages (1000 when the reflection's power is unknown).
        /// </summary>
        internal static int ComputeAverages(RXSpecifications rxSpec, double endPowerDbm)
        {
            if (double.IsNaN(endPowerDbm) || double.IsNaN(rxSpec.ExpectedNoise))
            {
                return 1000;
            }
            double singleSnr = endPowerDbm - rxSpec.ExpectedNoise;
            double averages = Math.Ceiling(Math.Pow(10, (TargetSnr - singleSnr) / 5));
            return (int)Math.Max(MinimumAverages, Math.Min(MaximumAverages, averages));
        }
    }
}
