/*
 * Shapes a simulated trace for a pulse response and then rescales it. ApplyResponse convolves the
 * trace with a trapezoidal impulse response built from the acquisition's calibrated pulse width,
 * rise time and fall time. It then sets a gain so the injection level matches a target taken from
 * the expected linear injection and the two typical gains. Static helpers let callers apply the
 * same scaling, or get the pulse's equivalent width, without an instance.
 */
using System;

namespace Ralsanex.Otdr.Simulation
{
    public class PulsorResponse : ElectronicResponseBase
    {
        public PulsorResponse()
            : base()
        {
        }

        public PulsorResponse(AcquisitionData acquisitionData, ModuleInfo moduleInfo)
            : base(acquisitionData, moduleInfo)
        {
        }

        public override SimulationData ApplyResponse(SimulationData data)
        {
            data.Trace = ApplyImpulseResponse(data.Trace, data.TimeResolution);

            // The target divides the expected injection by ten raised to the summed typical gains
            // over 5; a NaN target leaves the trace convolved but unscaled.
            double wantedLinearAmplitude = AcquisitionData.ExpectedInjectionLinear / Math.Pow(10, (AcquisitionData.TypicalApdGain + AcquisitionData.TypicalAnalogGain) / 5);
            if (double.IsNaN(wantedLinearAmplitude))
                return data;

            GainModel gain = new GainModel();
            // The gain is the ratio of the target to the current injection level, so a zero
            // injection level yields an infinite or NaN gain.
            gain.Gain = wantedLinearAmplitude / data.InjectionLevel;
            gain.ApplyGain(data);

            return data;
        }

        private void AdjustLevelToExpectedInjection(SimulationData data)
        {
            double expectedLevel = AcquisitionData.ExpectedInjectionLinear / Math.Pow(10, (AcquisitionData.TypicalApdGain + AcquisitionData.TypicalAnalogGain) / 5);
            if (double.IsNaN(expectedLevel))
                return;
            GainModel gain = new GainModel();
            gain.Gain = expectedLevel / data.InjectionLevel;
            gain.ApplyGain(data);
        }

        /// <summary>
        /// Static twin of the private method, taking the acquisition data as an argument instead of
        /// reading the inherited property.
        /// </summary>
        public static void AdjustLevelToExpectedInjection(SimulationData data, AcquisitionData acquisitionData)
        {
            double expectedLevel = acquisitionData.ExpectedInjectionLinear
                / Math.Pow(10, (acquisitionData.TypicalApdGain + acquisitionData.TypicalAnalogGain) / 5);
            if (double.IsNaN(expectedLevel))
                return;

            GainModel gain = new GainModel();
            gain.Gain = expectedLevel / data.InjectionLevel;
            gain.ApplyGain(data);
        }

        private double[] ApplyImpulseResponse(double[] trace, double timeResolution)
        {
            double[] pulse = BuildImpulseResponse(timeResolution);
            double sum = SignalProcessing.DspTools.Sum(pulse);

            double theoreticalPulseWidth = GetPulseEquivalentWidth(AcquisitionData) / timeResolution;
            double observedAmplitude = SignalProcessing.DspTools.Max(pulse);

            double observedWidth = sum / observedAmplitude;
            double gainReductionRatio = observedWidth / theoreticalPulseWidth;

            double[] t = SignalProcessing.DspTools.ComputeConvolution(trace, pulse);

            return t;
        }

        /// <summary>
        /// Width of a unit-height trapezoid with the same area. Width 10, rise 2, fall 4 gives 10 -
        /// 3 = 7.
        /// </summary>
        public static double GetPulseEquivalentWidth(AcquisitionData acquisitionData)
        {
            return acquisitionData.CalibratedPulseWidth - (acquisitionData.PulseRiseTime + acquisitionData.PulseFallTime) / 2;
        }

        private double[] BuildImpulseResponse(double timeResolution)
        {
            // Rise time in samples, at least 1, which also sizes the zero tail appended after the
            // pulse.
            int riseTimeLength = Math.Max(1, (int)Math.Round(0.9 * AcquisitionData.PulseRiseTime / timeResolution));
            double gain;
            double[] filter = BuildFilter(riseTimeLength, out gain);

            // Example: resolution 1, rise 2, width 10, fall 4 gives riseTimeLength 2 and 12
            // samples.
            int responseLength = Math.Max(1, (int)Math.Round(AcquisitionData.CalibratedPulseWidth / timeResolution)) + riseTimeLength;
            double[] response = new double[responseLength];

            int i = 0;

            int impulseEnd = (int)Math.Round(AcquisitionData.PulseRiseTime / timeResolution);
            // Linear ramp from 0; with the example, samples 0 and 1 are 0 and 0.5. A rise that
            // rounds to 0 skips the ramp.
            for (; i < impulseEnd; ++i)
            {
                response[i] = (double)i / impulseEnd;
            }

            impulseEnd = Math.Max(1, (int)Math.Round((AcquisitionData.CalibratedPulseWidth - AcquisitionData.PulseFallTime) / timeResolution));
            // Flat top up to the start of the fall, here samples 2 to 5.
            for (; i < impulseEnd; ++i)
            {
                response[i] = 1.0;
            }

            int responseEnd = Math.Max(1, (int)Math.Round(AcquisitionData.CalibratedPulseWidth / timeResolution));
            // Falling edge, here 1, 0.75, 0.5, 0.25 for samples 6 to 9, and samples 10 and 11 stay
            // 0.
            for (; i < responseEnd; ++i)
            {
                response[i] = (double)(responseEnd - i) / (responseEnd - impulseEnd);
            }

            double[] t = response;
            double sum = SignalProcessing.DspTools.Sum(t);
            // Normalizing to unit sum keeps convolution from changing the trace's total energy;
            // the example's sum is 7, matching the equivalent width.
            for (i = 0; i < t.Length; ++i)
            {
                t[i] /= sum;
            }
            return t;
        }

        private double[] BuildFilter(int filterLength, out double normCoeff)
        {
            double[] filter;
            // Lengths above 5 use a Hanning window, shorter ones a boxcar of ones whose norm is
            // its length, and zero throws.
            if (filterLength > 5)
            {
                filter = SignalProcessing.DspTools.BuildHanningWindow(filterLength, out normCoeff);
            }
            else
            {
                if (filterLength == 0)
                {
                    throw new SignalProcessing.InvalidDataException();
                }
                filter = new double[filterLength];
                for (int i = 0; i < filterLength; ++i)
                {
                    filter[i] = 1.0;
                }

                normCoeff = filterLength;
            }

            return filter;
        }
    }
}
