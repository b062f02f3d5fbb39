/*
 * Estimates a fiber's attenuation per second of time of flight and its speckle level from a
 * single-pulse OTDR trace. The constructor sets typical values and allowed bounds from the fiber
 * characteristics and the acquisition's speckle figure. Compute then cuts the trace from the first
 * point over noise down to the part still above noise plus 6, and returns early if that part is
 * too short. Otherwise EstimateValues builds a histogram of sliding-mean drops over a fixed lag,
 * and replaces the typical values with the histogram results when they pass validation.
 */
#region Using Directives

using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Otdr.SignalProcessing;

#endregion

namespace Ralsanex.Olm.SignalProcessing
{
    internal class ComputeTraceCharacteristics
    {
        #region Class Internal Fields

        /// <summary>
        /// Time spans below are turned into point counts by dividing by samplingPeriod, e.g. 0.5e-6
        /// s at 10 ns sampling gives 50 points.
        /// </summary>
        private const double cTimeMinForDiffHistogramSec = 0.5e-6;
        private const double cTimeMinForHistogramSec = 2.0e-6;
        private const int cNbrFreneslMinForHistogram = 8;
        private const int cNptsMinForHistogram = 100;
        private const double cTimeMaxForHistogram = 0.8e-3;
        private const int cNptsDataMaxForHistogram = 4000;

        #endregion


        #region Class Fields

        /// <summary>
        /// Lag in points between the two sliding-mean samples whose difference forms one histogram
        /// entry.
        /// </summary>
        private int nptsDiff;
        private int nptsForHistogram;
        private double samplingPeriod;
        private double globalAttenuationSec;
        private double globalSpeckle;
        private double fresnelWidthSec;

        /// <summary>
        /// Bounds in attenuation per second, checked by AttenuationValidation and used to size the
        /// histogram range.
        /// </summary>
        private double theoricAttenuationMinSec;
        private double theoricAttenuationMaxSec;
        private double theoricSpeckelMin;
        private double theoricSpeckelMax;

        private double[] vDiff;

        #endregion


        #region Internal Class Properties

        internal double GlobalAttenuationSec
        {
            get { return globalAttenuationSec; }
        }
        
        internal double GlobalSpeckle
        {
            get { return globalSpeckle; }
        }
        
        #endregion


        #region Class Internal Contructor

        internal ComputeTraceCharacteristics(double fresnelWidthSec, SinglePulseTrace trace)
        {
            this.fresnelWidthSec = fresnelWidthSec;
            samplingPeriod = trace.SamplingPeriod;
            // Speckle is measured for a 10 ns pulse; multimode fibers get 0.005, and any smaller
            // value is raised to 0.005.
            double experimentalSpeckle = trace.AcquisitionDatas[0].SpeckleNoiseFor10nsPulse;

            if ( trace.PhysicalFiberCharacteristics[0].IsMultiMode )
                experimentalSpeckle = 0.005;

            experimentalSpeckle = Math.Max(experimentalSpeckle, 0.005);

            const double pulsewidthForExperimentalSpeckle = 10.0E-9;
            // Speckle scales by the inverse square root of the width ratio: a 40 ns Fresnel width
            // divides the 10 ns figure by 2.
            theoricSpeckelMin = 1.0 * experimentalSpeckle / Math.Sqrt(fresnelWidthSec / pulsewidthForExperimentalSpeckle);
            theoricSpeckelMax = 20.0 * experimentalSpeckle / Math.Sqrt(fresnelWidthSec / pulsewidthForExperimentalSpeckle);

            // Dividing per-distance attenuation by the flight time of one distance unit gives
            // attenuation per second.
            double fct = trace.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(1.0);
            globalAttenuationSec = trace.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation / fct;
            theoricAttenuationMinSec = trace.PhysicalFiberCharacteristics[0].MinimumFiberAttenuation / fct;
            theoricAttenuationMaxSec = trace.PhysicalFiberCharacteristics[0].MaximumFiberAttenuation / fct;
            // Default speckle, kept when Compute returns early.
            globalSpeckle = theoricSpeckelMin + (globalAttenuationSec * fresnelWidthSec * 1E-3);
        }

        #endregion

 
        #region Class Internal Methods

        internal void Compute(SinglePulseTrace trace, int firstPointOverNoiseIndex)
        {
            int nbrPoints = trace.RawSamples.Length - firstPointOverNoiseIndex;
            ushort[] vData = new ushort[nbrPoints];
            
            // BlockCopy counts bytes, so the point offset and count are doubled for the 2-byte
            // samples.
            System.Buffer.BlockCopy(trace.RawSamples, firstPointOverNoiseIndex * 2, vData, 0, nbrPoints * 2);
            // Minimum useful length: the larger of 8 Fresnel widths and 2 us, and at least 100
            // points. At 10 ns sampling and a 100 ns width this gives 200 points.
            int tempnptsForHistogram = (int)Math.Ceiling(Math.Max(cNbrFreneslMinForHistogram * fresnelWidthSec, cTimeMinForHistogramSec) / samplingPeriod);
            nptsDiff = (int)Math.Ceiling(Math.Max(fresnelWidthSec, cTimeMinForDiffHistogramSec) / samplingPeriod);
            nptsDiff = (int)Math.Max(nptsDiff, nptsForHistogram * 0.01);
            tempnptsForHistogram = Math.Max(cNptsMinForHistogram, tempnptsForHistogram);
            double meanDynamicSNRMin = trace.RmsNoise + 6.0;

            // We look for the first sample value under the RMS noise plus 6.
            nptsForHistogram = 0;
            // Counts leading samples until the first one whose scaled value falls below RmsNoise +
            // 6; if none does, all nbrPoints count.
            while ( nptsForHistogram < nbrPoints )
            {
                if ( (vData[nptsForHistogram]/trace.RawSamplesFactor) < meanDynamicSNRMin )
                    break;

                nptsForHistogram++;
            }

            int nptsMax = (int)(cTimeMaxForHistogram / samplingPeriod);
            nptsForHistogram = Math.Min(nptsForHistogram, nptsMax);
            // Leaves nptsDiff points after the last histogram point so each difference has a
            // partner sample.
            nptsForHistogram = Math.Min(nptsForHistogram, nbrPoints - nptsDiff);

            // Too little signal above noise: the constructor defaults stay in place.
            if ( nptsForHistogram <= tempnptsForHistogram )
                return;

            EstimateValues(vData, trace);
        }

        #endregion


        #region Class Private Methods

        /// <summary>
        /// Clamps the histogram's speckle into [theoricSpeckelMin, theoricSpeckelMax].
        /// </summary>
        private void SpeckleValidation(double speckel)
        {
            globalSpeckle = speckel;

            if ( speckel < theoricSpeckelMin )
                globalSpeckle = theoricSpeckelMin;

            if ( speckel > theoricSpeckelMax )
                globalSpeckle = theoricSpeckelMax;
        }

        
        private void AttenuationValidation(double attenuationSec)
        {
            // Out-of-range or boundary values are ignored, keeping the prior attenuation.
            if ((theoricAttenuationMinSec < attenuationSec ) && (theoricAttenuationMaxSec > attenuationSec ))
               globalAttenuationSec = attenuationSec;
        }
        
        private void EstimateValues(ushort[] vData, SinglePulseTrace trace)
        {
            int n;

            int i= 0;
            // Skips leading saturated samples; if every sample is saturated, i stays 0.
            for ( n=0; n < vData.Length; n++ )
            {
                if ( (vData[n]/trace.RawSamplesFactor) < trace.SaturationLevel )
                {
                    i = n;
                    break;
                }
            }

            nptsForHistogram = Math.Min(nptsForHistogram, vData.Length - i - nptsDiff);

            if (nptsForHistogram <= 0)
                return;
            vDiff = new double[nptsForHistogram];
            float[] vSliding = new float[nptsForHistogram + nptsDiff]; 

            // Averaging window of half a Fresnel width, at least one point.
            int nWindow = (int)(fresnelWidthSec / (2.0 * samplingPeriod));
            nWindow = Math.Max(1, nWindow);
            Ralsanex.Otdr.SignalProcessing.DspTools.MeanSliding(vData, i, nptsForHistogram + nptsDiff, nWindow, vSliding);
            // Spreads the capped 4000 entries over the whole span: 10000 points give nstep 2, so
            // indexes reach 7998 plus nptsDiff, still inside vSliding.
            int nstep = (int)Math.Floor(nptsForHistogram / 4000.0);
            nstep = Math.Max(1, nstep);

            // We take only 4000 histogram points. Because it is more faster.
            nptsForHistogram = Math.Min(nptsForHistogram, cNptsDataMaxForHistogram);

            for (int j = 0; j < nptsForHistogram; j++)
            {
                int index = j * nstep;
                // Drop of the smoothed signal over nptsDiff points, in unscaled units.
                vDiff[j] = (vSliding[index] - vSliding[index + nptsDiff]) / trace.RawSamplesFactor;
            }

            // Histogram range covers the drops expected over the lag for the attenuation bounds,
            // widened by 20 times the minimum speckle on each side.
            double xmin = (theoricAttenuationMinSec * samplingPeriod * (double)nptsDiff) - (theoricSpeckelMin * 20.0);
            double xmax = (theoricAttenuationMaxSec * samplingPeriod * (double)nptsDiff) + (theoricSpeckelMin * 20.0);
            Histogram h = new Histogram(vDiff, nptsForHistogram);
            h.DoHistogram(xmin, xmax, cNptsMinForHistogram);

            double massCenter = h.PeakMassCenter();
            double speckle = h.PeakCenterDeviation();
            SpeckleValidation(speckle);

            // Converts the peak drop per lag into attenuation per second by dividing by the lag's
            // duration.
            double value = massCenter / (samplingPeriod * (double)nptsDiff);
            AttenuationValidation(value);
        }

        #endregion
    }
}
