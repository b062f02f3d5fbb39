/*
 * Sets, for each point of every non-rejected acquisition, a peak center sample index. It then sets
 * the mean power of each of the four polarization traces over a window around that center, and
 * peak-to-noise ratios for the traces. DoMagnitudeAnalysis finds the center from the data: it sums
 * the four traces and walks out from their maximum to half height. DoMagnitudeAnalysisCDCorrected
 * computes the center from pulse-recipe timing plus a chromatic-dispersion delay relative to a
 * reference wavelength. Points whose four peak powers are all non-zero are left as they are, so a
 * second pass only fills in missing points.
 */
namespace Ralsanex.Seda.SignalProcessing
{
    using System;

    internal static class PmdMagnitudeAnalysis
    {
        /// <summary>
        /// Holds a sample value and its index; GetMax returns one of these.
        /// </summary>
        private struct AcquisitionPoint
        {
            public double value;
            public int index;
        }

        /// <summary>
        /// Performe a magnitude analysis on acquisitions without acquiring the value of the reference wavelength through
        /// acquisitions made at the Fiber CD calibration stage.
        /// </summary>
        /// <remarks>
        /// This method should normally only be used in test mode when the reference value for fiber cd has not been
        /// measured beforehand. Its normal deployment is for assymetric tests configurations such as in M40.
        /// Note there should not be any CD correction in such scemario.
        /// </remarks>
        internal static void DoMagnitudeAnalysis(SopAcquisitionCollection acquisitions, PulseRecipeObject pulseRecipe,
            double timeResolution, double pbsFactor)
        {
            foreach (var acquisition in acquisitions)
            {
                if (acquisition.IsRejected)
                {
                    continue;
                }
                foreach (var acq in acquisition.PmdAcquisitionDatas)
                {
                    // Any zero among the four peak powers causes the point to be analysed again,
                    // and every power is then overwritten.
                    if (acq.Px1.PeakPower != 0 && acq.Px2.PeakPower != 0 &&
                        acq.Py1.PeakPower != 0 && acq.Py2.PeakPower != 0)
                    {
                        continue;
                    }
                    var peakCenter = GetPeakCenterPosition(acq.Px1, acq.Px2, acq.Py1, acq.Py2,
                        pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    // -1 means at least one trace had no samples; such a point keeps its old
                    // center and powers.
                    if (peakCenter < 0)
                    {
                        continue;
                    }
                    acq.PeakCenter = peakCenter;
                    acq.Px1.PeakPower = ComputePeakMagnitude(acq.Px1.Samples,
                        acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    acq.Px2.PeakPower = ComputePeakMagnitude(acq.Px2.Samples,
                        acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    acq.Py1.PeakPower = ComputePeakMagnitude(acq.Py1.Samples,
                        acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    acq.Py2.PeakPower = ComputePeakMagnitude(acq.Py2.Samples,
                        acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);

                    // The x trace is weighted by pbsFactor and added to the y trace; the same
                    // combined power is divided by each trace's own RMS noise, so a zero noise
                    // value gives infinity, or NaN when the power is also zero.
                    var power1 = ComputePeakMagnitude(AddPolarization(acq.Px1.Samples,
                        acq.Py1.Samples, pbsFactor), acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    acq.Px1.PeakToNoiseRatio = power1 / acq.Px1.RmsNoiseRawData;
                    acq.Py1.PeakToNoiseRatio = power1 / acq.Py1.RmsNoiseRawData;

                    var power2 = ComputePeakMagnitude(AddPolarization(acq.Px2.Samples,
                        acq.Py2.Samples, pbsFactor), acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    acq.Px2.PeakToNoiseRatio = power2 / acq.Px2.RmsNoiseRawData;
                    acq.Py2.PeakToNoiseRatio = power2 / acq.Py2.RmsNoiseRawData;
                }
            }
        }

        /// <summary>
        /// Performs a magnitude analysis on acquisitions using a reference value for fiber chromatic dispersion
        /// based on acquisitions made at the Fiber CD calibration stage.
        /// </summary>
        internal static void DoMagnitudeAnalysisCDCorrected(SopAcquisitionCollection acquisitions, PulseRecipeObject pulseRecipe,
            double timeResolution, double referenceWavelength, CDAnalysisIntermediateData cdData,
            double pbsFactor)
        {
            // The delay at the reference wavelength is computed once; the one-element array is
            // then reused for each point's own wavelength.
            var wavelengthArray = new[] { referenceWavelength };
            var delay = cdData.FiberCDModel.ComputeDelay(wavelengthArray)[0];

            foreach (var acquisition in acquisitions)
            {
                if (acquisition.IsRejected)
                {
                    continue;
                }
                foreach (var acq in acquisition.PmdAcquisitionDatas)
                {
                    if (acq.Px1.PeakPower != 0 && acq.Px2.PeakPower != 0 &&
                        acq.Py1.PeakPower != 0 && acq.Py2.PeakPower != 0)
                    {
                        continue;
                    }
                    wavelengthArray[0] = acq.Wavelength;
                    // Twice the delay difference between the point's wavelength and the reference;
                    // it is zero at the reference wavelength itself.
                    var cdDelta = 2.0 *
                                  (cdData.FiberCDModel.ComputeDelay(wavelengthArray)[0] - delay);

                    // Center index = round((Prepulse1Duration + Prepulse1Wait + Pulse1Duration −
                    // Pulse1EffectiveDuration / 2 + cdDelta) / timeResolution). Example: 100 + 50
                    // + 20 − 5 + 0 with resolution 1 gives 165.
                    acq.PeakCenter =
                        (int)
                            Math.Round((pulseRecipe.Prepulse1Duration + pulseRecipe.Prepulse1Wait +
                                        pulseRecipe.Pulse1Duration -
                                        pulseRecipe.Pulse1EffectiveDuration / 2 + cdDelta) / timeResolution);
                    // A negative center skips the point after PeakCenter has already been stored;
                    // its powers keep their earlier values.
                    if (acq.PeakCenter < 0)
                    {
                        continue;
                    }
                    acq.Px1.PeakPower = ComputePeakMagnitude(acq.Px1.Samples,
                        acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    acq.Px2.PeakPower = ComputePeakMagnitude(acq.Px2.Samples,
                        acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    acq.Py1.PeakPower = ComputePeakMagnitude(acq.Py1.Samples,
                        acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    acq.Py2.PeakPower = ComputePeakMagnitude(acq.Py2.Samples,
                        acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);

                    var power1 = ComputePeakMagnitude(AddPolarization(acq.Px1.Samples,
                        acq.Py1.Samples, pbsFactor), acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    acq.Px1.PeakToNoiseRatio = power1 / acq.Px1.RmsNoiseRawData;
                    acq.Py1.PeakToNoiseRatio = power1 / acq.Py1.RmsNoiseRawData;

                    var power2 = ComputePeakMagnitude(AddPolarization(acq.Px2.Samples,
                        acq.Py2.Samples, pbsFactor), acq.PeakCenter, pulseRecipe.Pulse1EffectiveDuration, timeResolution);
                    acq.Px2.PeakToNoiseRatio = power2 / acq.Px2.RmsNoiseRawData;
                    acq.Py2.PeakToNoiseRatio = power2 / acq.Py2.RmsNoiseRawData;
                }
            }
        }

        /// <summary>
        /// Only points with a zero peak power get a new center. This center is based on an absolute
        /// time, endOfFiberTime − dEP plus the delay at the point's wavelength, divided by the
        /// resolution and rounded. Negative results are not filtered.
        /// </summary>
        private static void DoCenterAnalysis(SopAcquisitionCollection acquisitions,
            PulseRecipeObject pulseRecipe, double timeResolution, double endOfFiberTime, double dEP, CDAnalysisIntermediateData cdData)
        {
            foreach (var acquisition in acquisitions)
            {
                if (acquisition.IsRejected)
                {
                    continue;
                }
                foreach (var acq in acquisition.PmdAcquisitionDatas)
                {
                    if (acq.Px1.PeakPower == 0 || acq.Px2.PeakPower == 0 ||
                        acq.Py1.PeakPower == 0 || acq.Py2.PeakPower == 0)
                    {
                        double [] w = { acq.Wavelength };
                        var dcd = cdData.FiberCDModel.ComputeDelay(w);
                        acq.PeakCenter =
                            (int)
                            Math.Round(
                                (endOfFiberTime - dEP +
                                 dcd[0]) /
                                 timeResolution);
                    }
                }
            }
        }

        /// <summary>
        /// The four traces are summed over the length of the x1 trace, so the other traces must be
        /// at least that long. The boundaries are found at half the maximum of the sum, and the
        /// search is capped at 1.5 pulse widths in samples. The result is the rounded midpoint of
        /// the two boundaries. Math.Round rounds halves to even, so boundaries 40 and 51 give 45.5,
        /// which becomes 46.
        /// </summary>
        private static int GetPeakCenterPosition(PolarizationData x1PolAcq, PolarizationData x2PolAcq,
            PolarizationData y1PolAcq, PolarizationData y2PolAcq, double pulseWidth, double timeResolution)
        {
                    if (x1PolAcq.Samples != null && x2PolAcq.Samples != null &&
                        y1PolAcq.Samples != null && y2PolAcq.Samples != null)
                    {
                        var sum = new double[x1PolAcq.Samples.Length];
                        for (var i = 0; i < sum.Length; i++)
                        {
                            //Summing up each trace to find the peak power
                            sum[i] = x1PolAcq.Samples[i] + x2PolAcq.Samples[i] +
                                     y1PolAcq.Samples[i] + y2PolAcq.Samples[i];
                        }
                        var peak = GetMax(sum);
                        //the peak center must be empirically determined.
                        //As we are digitalizing an analog signal, we don't have necessarly 
                        //an acquisition that has the same time reference than the peak end
                        //therefore we need to find the the index of the peak and then estimate
                        //the peak width as if it was filled with ADC bins
                        var width = (int)Math.Round(pulseWidth / timeResolution);
                        width = Math.Min(width, sum.Length);
                        var threshold = peak.value / 2.0;
                        // Noise of the summed trace, taken as the square root of the sum of the
                        // four squared RMS values; FindPeakLimits uses six times this as its jump
                        // limit.
                        var rmsError = Math.Sqrt(x1PolAcq.RmsNoiseRawData * x1PolAcq.RmsNoiseRawData +
                            x2PolAcq.RmsNoiseRawData * x2PolAcq.RmsNoiseRawData +
                            y1PolAcq.RmsNoiseRawData * y1PolAcq.RmsNoiseRawData +
                            y2PolAcq.RmsNoiseRawData * y2PolAcq.RmsNoiseRawData);

                        //we look up at 1.5 the pulse width
                        var peakLong = (int)(1.5 * width);
                        int peakLimitIndex0, peakLimitIndex1;
                        FindPeakLimits(sum, peak.index, threshold, rmsError,
                            peakLong, out peakLimitIndex0, out peakLimitIndex1);

                        return (int)Math.Round((peakLimitIndex0 + peakLimitIndex1) / 2.0);
                    }
            return -1;
        }

        /// <summary>
        /// The search starts from 0, so data that is never positive returns index 0 with value 0;
        /// on ties the first index wins.
        /// </summary>
        private static AcquisitionPoint GetMax(double[] data)
        {
            var peak = new AcquisitionPoint { value = 0 };
            for (var i = 0; i < data.Length; i++)
            {
                if (data[i] > peak.value)
                {
                    peak.value = data[i];
                    peak.index = i;
                }
            }
            return peak;
        }
        
        /// <summary>
        /// Averages n = round(0.75 × min(round(pulseWidth / timeResolution), length)) samples
        /// centered on peakCenter. Example: width 8 samples, center 50 gives n = 6, s = round(47.5)
        /// = 48, and the mean of indices 48 to 53.
        /// </summary>
        private static double ComputePeakMagnitude(Single[] samples, int peakCenter, double pulseWidth,
            double timeResolution)
        {
            var n = (int) Math.Round(Math.Min((int) Math.Round(pulseWidth/timeResolution), samples.Length)* 0.75);
            var s = Math.Max(0, (int)Math.Round(peakCenter - ((n - 1.0) / 2.0)));
            var f = Math.Min(samples.Length - 1, s + n - 1);
            // After clamping the end at the last sample, the start moves back to keep n samples.
            // Example: center 98 with length 100 gives f = 99 and s = 94. When n is 0 the loop
            // does not run and 0 is returned.
            s = f - n + 1;
            double x = 0;
            for (var j = s; j <= f; j++)
            {
                x += samples[j];
            }
            // With a single sample the sum is already the mean, so no division is needed.
            if (f - s > 0)
            {
                x /= (f - s + 1);
            }

            return x;
        }

        /// <summary>
        /// Find the left and right indices around an element at maxIndex
        /// which is considered the pulse peak. All samples to the left and
        /// right of maxIndex are considered to belong to the peak area until
        /// their value is smaller than the threshold.
        /// </summary>
        /// <param name="powerThreshold">Samples at or below this value end the peak area.</param>
        /// <returns>
        /// Returns the peak width in number of samples. The number
        /// of samples on the peak is equal to rightIndex - leftIndex.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if data parameter is null.
        /// </exception>
        public static int FindPeakLimits(double[] data, int maxIndex,
            double powerThreshold, double rmsNoise, int maxSearchWidth,
            out int leftIndex, out int rightIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // The two sides move outward by one sample per loop turn. Each side stops when its
            // sample is at or below the threshold, when it reaches index 1 or length − 2, or when
            // the span reaches maxSearchWidth. It also stops when the next sample outward is
            // higher by more than 6 × rmsNoise while the current sample is below three quarters of
            // the peak.
            leftIndex = maxIndex;
            rightIndex = maxIndex;
            var maxJump = 6.0 * rmsNoise;
            var maxJumpLimit = data[maxIndex] * 3.0 / 4.0;
            var leftFound = false;
            var rightFound = false;

            while (!(leftFound && rightFound))
            {
                // on the left
                if (!leftFound)
                {
                    // The index test comes before data[leftIndex − 1] is read, so that read never
                    // goes below 0; the same holds for the right side at the end of the array.
                    if (data[leftIndex] <= powerThreshold ||
                        leftIndex <= 1 || rightIndex - leftIndex >= maxSearchWidth
                        || ((data[leftIndex - 1] - data[leftIndex] > maxJump)
                            && data[leftIndex] < maxJumpLimit))
                    {
                        leftFound = true;
                    }
                    else
                    {
                        --leftIndex;
                    }
                }
                // on the right
                if (!rightFound)
                {
                    if (data[rightIndex] <= powerThreshold ||
                        rightIndex >= data.Length - 2 || rightIndex - leftIndex >= maxSearchWidth
                        || ((data[rightIndex + 1] - data[rightIndex] > maxJump)
                            && data[rightIndex] < maxJumpLimit)
                        )
                    {
                        rightFound = true;
                    }
                    else
                    {
                        ++rightIndex;
                    }
                }
            }
            return rightIndex - leftIndex;
        }

        /// <summary>
        /// A point counts as low when any of its four ratios is under 7; NaN ratios fail the
        /// comparison and are not counted. The acquisition is rejected when strictly more than half
        /// of its points are low, using integer halving: 3 of 5 points, or 3 of 4.
        /// </summary>
        private static void CheckSNR(SopAcquisition sopData)
        {
            var nbSpikeCorrectedSample = 0;
            foreach (var acq in sopData.PmdAcquisitionDatas)
            {
                if (acq.Px1.PeakToNoiseRatio < 7 ||
                    acq.Px2.PeakToNoiseRatio < 7 ||
                    acq.Py1.PeakToNoiseRatio < 7 ||
                    acq.Py2.PeakToNoiseRatio < 7)
                {
                    nbSpikeCorrectedSample++;
                }
            }
            if (nbSpikeCorrectedSample > sopData.PmdAcquisitionDatas.Count / 2)
            {
                sopData.IsRejected = true;
            }
        }

        /// <summary>
        /// The output length is taken from acquisitionA, so acquisitionB must be at least as long.
        /// The factor is narrowed to Single before the multiplication.
        /// </summary>
        private static Single[] AddPolarization(Single[] acquisitionA, Single[] acquisitionB,
            double powerFactorOnA)
        {
            var result = new Single[acquisitionA.Length];
            for (var i = 0; i < acquisitionA.Length; i++)
            {
                result[i] = (Single) powerFactorOnA*acquisitionA[i] + acquisitionB[i];
            }
            return result;
        }
    }
}
