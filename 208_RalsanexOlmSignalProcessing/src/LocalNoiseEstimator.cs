/*
 * Tracks a per-sample noise sigma along one trace, in the trace's 5·log10 level scale. The
 * constructor sizes a circular statistics buffer to one pulse width in samples. It seeds the
 * buffer with an RMS noise derived from the acquisition, then with early samples that sit near the
 * expected injection level. Callers then call UpdateNoiseSigma for increasing indices, because the
 * smoothed array reads the value at index - 1. Each raw sigma is the buffer's standard deviation,
 * floored by a minimum RBS delta. Smoothing uses exponential averaging for the first 2·width
 * samples, then a running maximum of a windowed median.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;


namespace Ralsanex.Olm.SignalProcessing
{
    public class LocalNoiseEstimator
    {
        // bufffer for computing the local noise at each sample
        private DspTools.CircularStatBuffer statBuffer;

        private SinglePulseTrace trace;

        private double localNoise = double.NaN;

        private double rmsNoise = double.NaN;

        private double[] noiseSigma;
        public double[] LocalNoiseSigma
        {
            get
            {
                return noiseSigma;
            }
        }

        private double[] noiseSigmaRaw;
        public double[] LocalNoiseSigmaRaw
        {
            get
            {
                return noiseSigmaRaw;
            }
        }
        
        private int width;


        public LocalNoiseEstimator(SinglePulseTrace trace)
        {
            this.trace = trace;
            noiseSigma = new double[trace.Samples.Length];
            noiseSigmaRaw = new double[trace.Samples.Length];
            for (int i = 0; i < noiseSigma.Length; i++)
                noiseSigma[i] = double.NaN;

            // Pulse over sampling period, rounded: a pulse of 1e-6 sampled every 2.5e-7 gives a
            // width of 4.
            width = (int)Math.Round(1.0 * trace.Pulse / trace.SamplingPeriod);
            statBuffer = new DspTools.CircularStatBuffer(width);

            AcquisitionData dataBase = trace.AcquisitionDatas[0];

            double expectedInjection = trace.ExpectedInjection;

            // Noise is expressed relative to the injection in linear units and converted back: a
            // ratio of 0.1 gives 5·log10(1.1) ≈ 0.207.
            double vrms = 5 * Math.Log10(1 + dataBase.HighBandwidthFilteredRawDataRmsNoise * dataBase.NormalizationFactor / Math.Pow(10, expectedInjection / 5));
            rmsNoise = vrms;

            localNoise = vrms;
            statBuffer.Set(vrms);
            
            // Starts at 1 and stops before the last sample so that s + 1 stays in range. A
            // sample's deviation is pushed only when the next sample lies within 3 sigma of
            // injection; otherwise the last value is repeated, so outliers do not widen the
            // spread.
            for (int s = 1; s < Math.Min(width, trace.Samples.Length - 1); s++)
            {
                if (Math.Abs(trace.Samples[s + 1] - expectedInjection) < 3 * localNoise)
                    statBuffer.Set(trace.Samples[s] - expectedInjection);
                else
                    statBuffer.Set(statBuffer.GetLast());
            }
        }

        public void UpdateNoiseSigma(double rbsLevel, int index)
        {
            double deltaRbsLevelMin = Ralsanex.Olm.SignalProcessing.MultiPulseEventCharacterization.GetEstimatedRmsNoiseDelta(rbsLevel, trace, 0.8);
            double tt = trace.Samples[index];
            // The buffer and localNoise are updated only when both this sample and the next lie
            // within 4 localNoise of the RBS level; otherwise the previous localNoise is carried
            // forward.
            if ((index < trace.Samples.Length - 1) &&
                (Math.Abs(trace.Samples[index + 1] - rbsLevel) < 4 * localNoise) &&
                Math.Abs(tt - rbsLevel) < 4 * localNoise)
            { 
                // At or below RmsNoise + 4 the fixed value 2.4 is pushed instead of the measured
                // deviation.
                if (rbsLevel > trace.RmsNoise + 4)
                    statBuffer.Set(tt - rbsLevel);
                else
                    statBuffer.Set(2.4);
                localNoise = statBuffer.StandardDeviation;
            }

            // enforce delta rbs level min
            localNoise = Math.Max(localNoise, deltaRbsLevelMin);

            noiseSigmaRaw[index] = localNoise;
            if (index == 0)
                noiseSigma[index] = localNoise;
            else if (index < 2 * width)
                noiseSigma[index] = 0.95 * noiseSigma[index - 1] + 0.05 * noiseSigmaRaw[index];
            else
            {
                // From 2·width on, the median of the raw window is taken, and the max with the
                // previous value makes the smoothed sigma non-decreasing.
                double med = DspTools.Median(noiseSigmaRaw, Math.Max(0, index - 2 * width), index);
                noiseSigma[index] = Math.Max(noiseSigma[index - 1], med);
            }
        }


    }
}
