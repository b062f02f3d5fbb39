/*
 * Estimates speckle noise from short-pulse traces and turns it into noise sigmas in the trace's
 * 5·log10 scale. EstimateSpeckleNoise must run first. It resets the state and requires all traces
 * to share one wavelength. For each trace it measures the spread of summed samples in a window
 * ending before the remote transmitter index. It removes the unfiltered electronic noise in
 * quadrature, scales each result to a 1 ns pulse, and averages them into speckle1ns.
 * GetSpeckleSigma and GetTotalNoiseSigma reuse speckle1ns and the stored wavelength. If no trace
 * was accepted, speckle1ns is NaN and so are their results.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    public class SpeckleNoiseEstimator
    {
        /// <summary>
        /// One accepted trace: its speckle standard deviation in normalized linear units and the
        /// pulse it was measured with.
        /// </summary>
        struct SpeckleMeasurement
        {
            public double speckleStd;
            public double pulse;
        }



        /// <summary>
        /// Mean speckle sigma scaled to a 1 ns pulse; it is 0 before the first estimation and NaN
        /// after an estimation that accepted no trace.
        /// </summary>
        private double speckle1ns;
        private double wavelength;
        private List<SpeckleMeasurement> speckleMeasures = new List<SpeckleMeasurement>();

        public SpeckleNoiseEstimator()
        {
        }

        private void Clear()
        {
            speckleMeasures = new List<SpeckleMeasurement>();
            speckle1ns = double.NaN;
        }

        public void EstimateSpeckleNoise(SinglePulseTraceCollection singlePulseTraces)
        {
            Clear();
            wavelength = double.NaN;
            // The first trace fixes the wavelength; any later trace differing by more than 1e-12
            // aborts the estimation.
            foreach (SinglePulseTrace t in singlePulseTraces) {
                if (double.IsNaN(wavelength))
                    wavelength = t.Wavelength;
                if (Math.Abs(t.Wavelength - wavelength) > 1e-12)
                    throw new InvalidDataException("All singlePulseTrace must have the same wavelength.");
                if (t.Pulse < 3e-8 && t.AcquisitionOffset == 0)
                {
                    AcquisitionData dataBase = t.AcquisitionDatas[0];

                    // Sample index of the output connector time, moved back by half a pulse: a
                    // pulse of 2e-8 with DeltaT 1e-9 subtracts 10 samples.
                    int remoteTxSampleIndex = dataBase.ConvertTraceTimeToSampleIndex(-dataBase.TimeToOutputConnectorOffset) - (int)Math.Round(0.5 * t.Pulse / dataBase.DeltaT );

                    // start after 18 km
                    int idealOverlapSampleIndex = (int)Math.Round( t.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(18.0 - 3 * t.PulseWidth)/dataBase.DeltaT );

                    // The window runs from this start up to remoteTxSampleIndex, so its length is
                    // idealOverlapSampleIndex samples.
                    int localSpeckNoiseStart = remoteTxSampleIndex - idealOverlapSampleIndex;

                    // The window needs positive indices and more than 5 samples.
                    if ((remoteTxSampleIndex > 0) && (localSpeckNoiseStart > 0) && ((remoteTxSampleIndex - localSpeckNoiseStart) > 5))
                    {
                        // Injection and saturation are scaled by normalization times averages so
                        // they can be compared with the normalized mean of summed samples.
                        double factor = dataBase.NormalizationFactor * dataBase.NumberOfAverages;
                        double level = DspTools.Mean(dataBase.SummedSamples, localSpeckNoiseStart, remoteTxSampleIndex) * dataBase.NormalizationFactor;
                        double exp = dataBase.ExpectedInjectionLinear * factor;
                        double sat = dataBase.SaturationLevelLinear * factor;
                        double nfSigma = dataBase.UnfilteredRawDataRmsNoise * dataBase.NormalizationFactor;

                        // remove data which are anormal
                        if (level < sat && exp < sat)
                        {
                            // The injection must exceed the electronic noise by more than 10^1.6 ≈
                            // 39.8 times.
                            if ((exp/nfSigma) > Math.Pow(10.0,1.6))
                            {
                                double sigma = DspTools.StandardDeviation(dataBase.SummedSamples, localSpeckNoiseStart, remoteTxSampleIndex) * dataBase.NormalizationFactor;
                                // Requiring sigma above 1.5·nfSigma keeps the quadrature
                                // difference positive: sigma 5 and nfSigma 3 give sqrt(25 - 9) =
                                // 4.
                                if (sigma > 1.5 * nfSigma)
                                {
                                    double speckleStd = Math.Sqrt(sigma * sigma - nfSigma * nfSigma);
                                    speckleMeasures.Add(new SpeckleMeasurement() { speckleStd = speckleStd, pulse = t.Pulse });
                                }
                            }
                        }
                    }
                }
            }
            if (speckleMeasures.Count > 0)
            {
                double factor_sum = 0;
                foreach (SpeckleMeasurement m in speckleMeasures)
                {
                    // Dividing by sqrt(1e-9 / pulse) scales to 1 ns: a std of 2 at a 4e-9 pulse
                    // gives 2 / 0.5 = 4.
                    double speckleMeasure1ns = m.speckleStd / Math.Sqrt(1e-9 / m.pulse);
                    factor_sum += speckleMeasure1ns;
                }
                speckle1ns = factor_sum / (speckleMeasures.Count);
            }
        }


        public double GetSpeckleSigma(double curveLevel, SinglePulseTrace trace)
        {
            if (trace == null)
                return double.NaN;

            // A NaN wavelength left by an empty collection makes this comparison false, so no
            // exception is thrown then.
            if (Math.Abs(trace.Wavelength - wavelength) > 1e-12)
                throw new InvalidDataException("SinglePulseTrace was not taken with the expected wavelength.");

            // computation compensated for the raman factor
            double curveLevelLinear = Math.Pow(10, curveLevel / 5);
            double expectedLinear = Math.Pow(10, trace.ExpectedInjection / 5);
            // Speckle at this pulse is speckle1ns / sqrt(pulse / 1 ns), taken relative to the
            // linear injection. Subtracting curveLevel leaves only the rise it causes: a relative
            // term of 0.1 gives 5·log10(1.1) ≈ 0.207.
            double sigma0_db = (5 * Math.Log10(curveLevelLinear * (1 + ((speckle1ns / expectedLinear) / Math.Sqrt(trace.Pulse / 1e-9))))) - curveLevel;

            return sigma0_db; // ramanGainCorrected
        }

        public double GetTotalNoiseSigma(double curveLevel, SinglePulseTrace trace)
        {
            double curveLevelLinear = Math.Pow(10, curveLevel / 5);
            double expectedLinear = Math.Pow(10, trace.ExpectedInjection / 5);
            double rmsLinear = Math.Pow(10, trace.RmsNoise / 5);
            // Same speckle term plus the trace's RMS noise in linear units; unlike
            // GetSpeckleSigma, there is no null or wavelength check here.
            return (5 * Math.Log10(curveLevelLinear * (1 + ((speckle1ns / expectedLinear) / Math.Sqrt(trace.Pulse / 1e-9))) + rmsLinear)) - curveLevel;
        }

    }
}
