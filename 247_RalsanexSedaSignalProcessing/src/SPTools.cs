/*
 * Numeric helpers for sampled waveforms held in float or double arrays: extremum search, direct,
 * FFT and comb convolutions, a pulse-recipe correlation with peak picking, peak isolation and
 * centring, baseline removal, Fourier tools, polynomial fitting, monochromator step/wavelength
 * mapping, CSV export and a polarization-weighted time correction. Apart from the constant C
 * nothing is kept between calls, and FFT is the only method that writes into a caller's array.
 * Peak work runs as a chain: MaxIndex finds the top sample, IsolatePeak or IsolatePeakWider
 * normalizes and cuts out the span above a level, then WeightedAverage or CenterWithSpline
 * (ComputeSecondDerivative before ComputeSplineInterpolation) yields a fractional centre.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Text;
using System.IO;
using System.Threading;
using MathNet.Numerics.IntegralTransforms;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Every member is static and works only on its arguments; results are new arrays, except FFT,
    /// which overwrites the array it is given.
    /// </summary>
    public static class SPTools
    {
        /// <summary>
        /// In metres per second; TimeToDistanceNeff and DistanceToTimeNeff divide it by the index
        /// of refraction to get the speed in the medium.
        /// </summary>
        public const double C = 299792458;// Speed of Light in Vacuum 

        // MAX OPERATIONS
        public static double Max(double[] data)
        {
            // Searches the whole array; an empty array throws because MaxIndex reads data[0]
            // before its loop.
            return Max(data, 0, data.Length);
        }
        public static double Max(float[] data)
        {

            return Max(data, 0, data.Length);
        }
        public static double Max(double[] data, int startIndex, int stopIndex)
        {
            // Returns the value at the index MaxIndex picks, so the NaN and tie rules are the same
            // as there.
            int maxIndex = MaxIndex(data, startIndex, stopIndex);
            return data[maxIndex];
        }
        public static double Max(float[] data, int startIndex, int stopIndex)
        {
            int maxIndex = MaxIndex(data, startIndex, stopIndex);
            return data[maxIndex];
        }
        public static int MaxIndex(double[] data)
        {
            return SPTools.MaxIndex(data, 0, data.Length);
        }
        public static int MaxIndex(float[] data)
        {
            return SPTools.MaxIndex(data, 0, data.Length);
        }
        /// <summary>
        /// The range is half-open, [startIndex, stopIndex): a negative start is raised to 0 and
        /// stopIndex is lowered to data.Length, but a start past the end fails on the first read.
        /// Ties keep the earliest index because the comparison is strict; e.g. {1, 5, 5, 2} over
        /// the full range gives 1.
        /// </summary>
        public static int MaxIndex(double[] data, int startIndex, int stopIndex)
        {
            if (data == null)
            { throw new System.ArgumentNullException("data"); }

            if (startIndex > stopIndex)
            { throw new System.ArgumentOutOfRangeException("stopIndex"); }

            startIndex = System.Math.Max(startIndex, 0);

            // The first element in range seeds the running maximum, so a one-element range returns
            // startIndex without entering the loop.
            double maximum = data[startIndex];
            int returnIndex = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = System.Math.Min(stopIndex, data.Length);
                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    // A NaN running maximum is replaced by the next element, so a leading NaN does
                    // not stick; a NaN met later fails the less-than test and is skipped.
                    if (maximum < data[i] || double.IsNaN(maximum))
                    {
                        maximum = data[i];
                        returnIndex = i;
                    }
                }
            }            
            return returnIndex;
        }
        /// <summary>
        /// Same search over float samples; the running maximum is held as a double, so comparisons
        /// use the widened values.
        /// </summary>
        public static int MaxIndex(float[] data, int startIndex, int stopIndex)
        {
            if (data == null)
            { throw new System.ArgumentNullException("data"); }

            if (startIndex > stopIndex)
            { throw new System.ArgumentOutOfRangeException("stopIndex"); }

            startIndex = System.Math.Max(startIndex, 0);
            
            double maximum = data[startIndex];
            int returnIndex = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = System.Math.Min(stopIndex, data.Length);
                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (maximum < data[i] || double.IsNaN(maximum))
                    {
                        maximum = data[i];
                        returnIndex = i;
                    }
                }
            }
            return returnIndex;
        }

        // MIN OPERATIONS
        public static double Min(double[] data)
        {
            return SPTools.Min(data, 0, data.Length);
        }
        /// <summary>
        /// Returns the smallest value strictly greater than overValue over the whole array.
        /// </summary>
        public static double MinOver(double[] data, double overValue)
        {
            return SPTools.MinOver(data, 0, data.Length, overValue);
        }
        public static double Min(double[] data, int startIndex, int stopIndex)
        {
            int minIndex = MinIndex(data, startIndex, stopIndex);
            return data[minIndex];
        }
        public static double MinOver(double[] data, int startIndex, int stopIndex, double overValue)
        {
            // When no element qualifies, MinIndexOver falls back to index 0, so data[0] is
            // returned whatever its value.
            int minIndex = MinIndexOver(data, startIndex, stopIndex, overValue);
            return data[minIndex];
        }
        public static int MinIndex(double[] data)
        {
            return SPTools.MinIndex(data, 0, data.Length);
        }
        public static int MinIndexOver(double[] data, double overValue)
        {
            return SPTools.MinIndexOver(data, 0, data.Length, overValue);
        }
        
        /// <summary>
        /// Negative infinity as the floor lets every element except NaN compete, since NaN fails
        /// the greater-than test.
        /// </summary>
        public static int MinIndex(double[] data, int startIndex, int stopIndex)
        {
            return SPTools.MinIndexOver(data, startIndex, stopIndex, double.NegativeInfinity);
        }
        /// <summary>
        /// Unlike MaxIndex, the scan starts at startIndex itself with +∞ as the seed, and only
        /// values strictly above overValue compete. Example: {4, 1, 3} with overValue 2 skips the 1
        /// and returns index 2 (value 3). Ties keep the earliest index.
        /// </summary>
        public static int MinIndexOver(double[] data, int startIndex, int stopIndex, double overValue)
        {
            if (data == null)
            { throw new System.ArgumentNullException("data"); }

            if (startIndex > stopIndex)
            { throw new System.ArgumentOutOfRangeException("stopIndex"); }

            startIndex = System.Math.Max(startIndex, 0);

            // Stays 0, not startIndex, when nothing in the range passes the filter; e.g. the range
            // [3, 5) with every value at or below overValue still returns 0.
            int returnIndex = 0;

            double minimum = double.PositiveInfinity;

            if (startIndex < int.MaxValue)
            {
                stopIndex = System.Math.Min(stopIndex, data.Length);
                for (int i = startIndex; i < stopIndex; i++)
                {

                    if (data[i] > overValue)
                    {
                        if (minimum > data[i] || double.IsNaN(minimum))
                        {
                            minimum = data[i];
                            returnIndex = i;
                        }
                    }
                }
            }
             
            return returnIndex;
        }

        // FAST FOURIER CONVOLUTION
        public static double[] ConvolutionFFT(double[] x, double[] y)
        {
            if (x == null || y == null)
            {
                throw new System.ArgumentNullException();
            }
            int arrLength1 = x.Length;
            int arrLength2 = y.Length;

            // Doubles from 1 until the padded length covers the whole output, which keeps circular
            // wrap-around out of the kept samples and gives the radix-2 FFT a length that halves
            // evenly at every level. Example: lengths 3 and 4 need 6, so resultLength goes 1, 2,
            // 4, 8.
            int resultLength = 1;
            while (resultLength < arrLength1 + arrLength2 - 1)
            {
                resultLength = (resultLength << 1);
            }

            // Entries past each input's length keep the default Complex zero, which is the
            // padding.
            Complex[] xx = new Complex[resultLength];
            Complex[] yy = new Complex[resultLength];
            for (int i = 0; i < arrLength1; i++)
                xx[i] = new Complex(x[i], 0);
            for (int i = 0; i < arrLength2; i++)
                yy[i] = new Complex(y[i], 0);

            //Use FFT to compute convolution
            SPTools.FFT(xx, false);
            SPTools.FFT(yy, false);

            //Similar to frequency filtering, the convolution in time is the product of the FFT of x and y
            for (int i = 0; i < resultLength; i++)
                xx[i] *= yy[i];

            //Perform Inverse FFT to get back to the time domain
            SPTools.FFT(xx, true);

            // FFT applies no scaling in either direction, so the inverse holds resultLength times
            // the convolution; dividing by 8 in the example above undoes that, and only the first
            // 6 of the 8 entries are kept.
            double[] result = new double[arrLength1 + arrLength2 - 1]; // Linear convolution
            for (int i = 0; i < arrLength1 + arrLength2 - 1; i++)
                result[i] = xx[i].Real / resultLength;

            return result;
        }

        // SIMPLE CONVOLUTION
        public static float[] SimpleCombConvolutionNormalized(float[] x, int numberOfPulses, int pointsGap)
        {
            // Sums each sample with the samples that lie one, two, … gaps ahead (numberOfPulses
            // teeth pointsGap apart), a comb correlation, then scales so the largest sum becomes
            // 1.
            if (x == null)
            {
                throw new System.ArgumentNullException("x");
            }
            int dataPoints = x.Length;
            float[] result = new float[dataPoints];

            // Full-comb region: every tooth index i + comb·pointsGap stays below x.Length here.
            for (int i = 0; i < dataPoints - numberOfPulses * pointsGap; i++)
            {
                for (int comb = 0; comb < numberOfPulses; comb++)
                {
                    result[i] += x[i + comb * pointsGap];
                }
            }
            int shortenNumberPulses = numberOfPulses;
            // Example: 10 samples, 3 pulses, gap 2: indices 0 to 3 use all three teeth; index 4
            // uses (10 − 4) / 2 = 3 teeth (4, 6, 8), index 5 uses 2 (5, 7), index 8 uses 1 and
            // index 9 uses none, so it stays 0.
            for (int i = dataPoints - numberOfPulses * pointsGap; i < dataPoints; i++)
            {
                // In the tail the tooth count shrinks to the number of gaps still left. It is
                // updated before use, so each sample uses the count computed for itself.
                shortenNumberPulses = (dataPoints - i) / pointsGap;
                for (int comb = 0; comb < shortenNumberPulses; comb++)
                {
                    result[i] += x[i + comb * pointsGap];
                }
            }

            result = Normalize(result);
            return result;
        }

		/// <summary>
		/// Comb correlation in time units: tooth k lies round(k·timeBetweenPulses / resolution)
		/// samples ahead, so the spacing is rounded per tooth rather than fixed in samples.
		/// </summary>
		public static float[] SimpleCombConvolution(float[] x, int numberOfPulses, double timeBetweenPulses, double resolution)
        {
            if (x == null)
            {
                throw new System.ArgumentNullException("x");
            }
            int dataPoints = x.Length;
            float[] result = new float[dataPoints];
            int shiftPoints = 0;

            for (int i = 0; i < dataPoints; i++)
            {
                for (int comb = 0; comb < numberOfPulses; comb++)
                {
                    // Example: timeBetweenPulses 1e-6 and resolution 2.5e-7 give shifts 0, 4, 8,
                    // ….
                    shiftPoints = (int)System.Math.Round(comb * timeBetweenPulses / resolution);
                    // Stops at the first tooth reaching the last sample or beyond; with increasing
                    // shifts every later tooth would be out of range too. Because the test is >= N
                    // − 1, sample N − 1 is never added and the last result stays 0.
                    if ((i + shiftPoints) >= (dataPoints - 1))
                    {
                        break; //If we are out of data, we save some time and we quit.
                    }
                    result[i] = result[i] + x[i + shiftPoints];
                }

            }
            result = Normalize(result);
            return result;
        }

        // FASTER CONVOLUTION
        //  additionally, support for PWGE and burst
        internal static float[] ConvoluteFasterInThreeSteps(float[] x, PulseRecipeObject pulseRecipe, double timeResolution, float RMSNoise, out int maxIndexIdentification)
        {
            // Builds up to three offset lists from the recipe: the Pulse1 train, the Pulse2 train
            // and the burst spacing inside each Pulse2 repetition. The response is then a
            // two-stage comb for Pulse2 plus a Pulse1 comb, normalized by the tooth count and
            // searched for the best-scoring peak, whose index leaves through
            // maxIndexIdentification.
            List<int> indexesWithPulseRecipe1 = new List<int>(0);
            List<int> indexesWithPulseRecipe2 = new List<int>(0);
            List<int> indexWithinPulseRecipe2 = new List<int>(0);
            int i;

            bool joinRecipes = true;

            //create pulse1 index list
            if (pulseRecipe.Pulse1Count > 0)
            { indexesWithPulseRecipe1.Add(0); }
            // Pulse1 tooth k sits round(k·Pulse1RepeatDuration / timeResolution) samples after the
            // first tooth, which is at offset 0.
            for (i = 1; i < pulseRecipe.Pulse1Count; i++)
            {
                indexesWithPulseRecipe1.Add(
                    (int)Math.Round(i * pulseRecipe.Pulse1RepeatDuration / timeResolution));
            }
            //create pulse2 index list
            if (pulseRecipe.Pulse2Count > 0)
            {
                //we assume that Prepulse2Wait already has a pulse1 time inside
                double pulse1TimeWithinP2Wait = 0;
                // With a Pulse1 train present, the Pulse2 train is shifted by the summed recipe
                // durations between the two trains; without one it starts at offset 0.
                if (pulseRecipe.Pulse1Count > 0)
                {
                     pulse1TimeWithinP2Wait = 
                            pulseRecipe.Prepulse2Duration + pulseRecipe.Prepulse2Wait +
                            pulseRecipe.Pulse2EffectiveDuration / 2 +
                            (pulseRecipe.Pulse1Count - 1) * pulseRecipe.Pulse1RepeatDuration +
                            pulseRecipe.Pulse1EffectiveDuration / 2 +
                            pulseRecipe.Pulse1RechargeTime;
                }
                int indexPulse2 = (int)Math.Round(pulse1TimeWithinP2Wait / timeResolution);
                for (i = 0; i < pulseRecipe.Pulse2Count; i++)
                {
                    // Pulse2 tooth k is that start plus round(k·Pulse2RepeatDuration /
                    // timeResolution) samples.
                    indexesWithPulseRecipe2.Add(
                        indexPulse2 + (int)Math.Round(i * pulseRecipe.Pulse2RepeatDuration / timeResolution));
                }
                //create pulse2's inner-burst index list
                for (i = 0; i < pulseRecipe.Pulse2RepeatBurst; i++)
                { 
                    // Burst offsets start at 0 and are applied later to the Pulse2 sum, not to x.
                    indexWithinPulseRecipe2.Add(
                        (int)Math.Round(i * pulseRecipe.Pulse2InBurstTime / timeResolution)); 
                }
            }
            // With joinRecipes fixed to true, having both trains drops the Pulse1 offsets, so only
            // Pulse2 and its bursts are correlated; Pulse1 timing then survives only in the Pulse2
            // start offset.
            if (joinRecipes && indexesWithPulseRecipe1.Count > 0 && indexesWithPulseRecipe2.Count > 0)
            { indexesWithPulseRecipe1.Clear(); }
            // compute indices abs(max) to avoid re-reading these indices in the convolution
            int absMax1, absMax2;
            absMax1 = 0;
            // absMax1 is 0, so absMax2 equals x.Length and every working array has one entry per
            // input sample.
            absMax2 = x.Length - absMax1;
            // save space!
            double[] pulse2Convo = new double[absMax2];
            double[] burstConvo = new double[absMax2];
            int ind = 0;
            int j = 0;
            
            // compute pulse2Convo
            if (indexesWithPulseRecipe2.Count > 0)
            {
                // pulse2Convo[i] sums x at i plus each Pulse2 offset, skipping offsets that run
                // past the end of x.
                for (i = 0; i < absMax2; i++)
                {
                    for (j = 0; j < indexesWithPulseRecipe2.Count; j++)
                    {
                        ind = i + absMax1 + indexesWithPulseRecipe2[j];
                        if (ind < x.Length)
                        {
                            pulse2Convo[i] += x[ind];
                        }
                    }
                }
            }
            // compute burstConvo
            if (indexWithinPulseRecipe2.Count > 0)
            {
                // Correlating pulse2Convo with the burst offsets makes burstConvo[i] the sum of x
                // at every Pulse2 offset plus every burst offset, n2·nb terms from two short
                // loops. Example: 3 Pulse2 teeth and 2 burst teeth give 6 summed samples per
                // output.
                for (i = 0; i < absMax2; i++)
                {
                    for (j = 0; j < indexWithinPulseRecipe2.Count; j++)
                    {
                        ind = i + indexWithinPulseRecipe2[j];
                        if (ind < pulse2Convo.Length)
                        {
                            burstConvo[i] += pulse2Convo[ind];
                        }
                    }
                }
            }
            // perform pulse1 convolution
            if (indexesWithPulseRecipe1.Count > 0)
            {
                // Adds the Pulse1 comb of x straight into burstConvo; it only has terms when
                // Pulse2 is absent, since the join step clears Pulse1 otherwise.
                // pulse2Convo.Length equals x.Length, so the bound keeps x in range.
                for (i = 0; i < absMax2; i++)
                {
                    for (j = 0; j < indexesWithPulseRecipe1.Count; j++)
                    {
                        ind = i + indexesWithPulseRecipe1[j];
                        if (ind < pulse2Convo.Length)
                        {
                            burstConvo[i] += x[ind];
                        }
                    }
                }
            }
            // finally check for different types of maxima and return which one fits
            float[] convData = new float[absMax2];
            // One over the total tooth count, so a sample pattern that is 1 at every tooth scores
            // 1. Example: 4 Pulse2 teeth × 3 burst teeth give 1/12.
            double normalizationFactor = 1.0d / (indexesWithPulseRecipe1.Count + 
                            indexesWithPulseRecipe2.Count * indexWithinPulseRecipe2.Count);
            for (i = 0; i < absMax2; i++)
            {
                // normalize to 1/SNR
                convData[i] = (float)(normalizationFactor * burstConvo[i]);
            }
            // variable estack for iterations
            int maxHalfWidth = 
                    ComputePulseRecipeSNRWidth(pulseRecipe, timeResolution);

            // maxHalfWidth from ComputePulseRecipeSNRWidth sets how far left and right the scorer
            // looks for a peak's flanks, and it also keeps the search window inside the array.
            double maxValue = 0;
            double stackValue = -9999;
            float threshold = 0f;
            int maxIndex = 0;
            double scorer = 0;
            // Example: 12 teeth give 1 − 2/12 ≈ 0.83, raised to the 0.95 floor; 100 teeth give
            // 0.98. After a peak is accepted, later candidates must exceed this fraction of its
            // height.
            threshold = (float)Math.Max(1 - 2 * normalizationFactor, 0.95);
            // Only positions where i − maxHalfWidth and i + maxHalfWidth are both valid indices
            // are scanned.
            for (i = maxHalfWidth; i < absMax2 - maxHalfWidth; i++)
            {
                if (convData[i] > maxValue)
                {
                    // Height minus the two flank values at ± maxHalfWidth, each floored at
                    // RMSNoise, so a narrow isolated peak beats a wide plateau of equal height.
                    // Example: height 1.0, flanks 0.1 and 0.3, noise 0.2 give 1.0 − 0.2 − 0.3 =
                    // 0.5.
                    scorer = convData[i]
                                - Math.Max(RMSNoise, convData[i - maxHalfWidth])
                                - Math.Max(RMSNoise, convData[i + maxHalfWidth]);
                    // stackValue starts at −9999, so the first candidate above maxValue 0 is taken
                    // unless its score is lower still.
                    if (scorer > stackValue)
                    {
                        stackValue = scorer;
                        maxValue = convData[i] * threshold;
                        maxIndex = i;
                    }
                }
            }
            //double check the index
            if (maxIndex > 1 && maxIndex < absMax2 - 1)
            { 
                // Moves the index at most one step toward a larger neighbour, testing the left
                // side first. If the left step is taken, the right test then compares with the old
                // index, which is smaller, so the index never moves back.
                if (convData[maxIndex - 1] > convData[maxIndex])
                { maxIndex--; }
                if (convData[maxIndex + 1] > convData[maxIndex])
                { maxIndex++; }
            }
            // The peak index goes out separately; the returned array is the normalized correlation
            // at every sample.
            maxIndexIdentification = maxIndex;
            return convData;
        }

        /// <summary>
        /// Half-width in samples. Example at timeResolution 1e-9: the 100 ns rule gives 100; a 40
        /// ns burst spacing gives (int)(40.1) / 2 = 20, below 50, so the value becomes 50 and is
        /// then raised to half the Pulse2 effective duration, e.g. 200 ns gives 100.
        /// </summary>
        internal static int ComputePulseRecipeSNRWidth(PulseRecipeObject pulseRecipe, double timeResolution)
        {
            int halfPulse2Width = (int)(100e-9 / timeResolution); //thumb rule
            int recommendedMinHalfWidth = 0;
            if (pulseRecipe.Pulse2RepeatBurst > 1)
            {
                // Adds 0.1 before the cast and halves after it with integer division, so 39.95
                // samples become 40 and then 20, and 41 samples become 20.
                recommendedMinHalfWidth = (int)(pulseRecipe.Pulse2InBurstTime / timeResolution + 0.1) / 2;
            }
            // Recipe durations are consulted only when the burst half-spacing is below half the
            // 100 ns rule; otherwise it is returned unchanged. Pulse2 takes precedence over Pulse1
            // when both trains exist.
            if (recommendedMinHalfWidth < halfPulse2Width / 2)
            {
                recommendedMinHalfWidth = halfPulse2Width / 2;
                if (pulseRecipe.Pulse2Count > 0)
                {
                    int pulse2HalfWidth = (int)(pulseRecipe.Pulse2EffectiveDuration / 2 / timeResolution);
                    recommendedMinHalfWidth = Math.Max(recommendedMinHalfWidth, pulse2HalfWidth);
                }
                else if (pulseRecipe.Pulse1Count > 0)
                {
                    int pulse1HalfWidth = (int)(pulseRecipe.Pulse1EffectiveDuration / 2 / timeResolution);
                    recommendedMinHalfWidth = Math.Max(recommendedMinHalfWidth, pulse1HalfWidth);
                }
            }
            return recommendedMinHalfWidth;
        }

        // STANDARD CONVOLUTION
        public static double[] Convolution(double[] x, double[] y)
        {
            // Direct full convolution in O(x.Length × y.Length): result[i] sums x[i − j]·y[j] over
            // the j that keep i − j inside x. Example: x = {1, 2} and y = {1, 1} give {1, 3, 2}.
            if (x == null || y == null)
            {
                throw new System.ArgumentNullException();
            }
            int dataPoints = x.Length;
            int filterPoints = y.Length;

            int resultLength = dataPoints + filterPoints - 1;
            double[] result = new double[resultLength];

            for (int i = 0; i < resultLength; i++)
            {
                result[i] = 0;
                for (int j = 0; j < filterPoints; j++)
                {
                    if (i - j >= 0 && i - j < dataPoints)
                    {
                        result[i] += x[i - j] * y[j];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Divides every sample by the signed maximum, not the largest magnitude, so the top value
        /// becomes 1 only when it is positive; the input array is left untouched.
        /// </summary>
        public static float[] Normalize(float[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            float max = (float)SPTools.Max(data);
            float[] returnvalue = new float[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                returnvalue[i] = data[i] / max;
            }
            return returnvalue;
        }

        public static double[] Normalize(double[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            double max = SPTools.Max(data);
            double[] returnvalue = new double[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                returnvalue[i] = data[i] / max;
            }
           return returnvalue;
        }
        /// <summary>
        /// Transforms a copy and leaves the input unchanged. NoScaling means MathNet applies no 1/n
        /// factor in either direction, so an inverse after a forward returns n times the original
        /// samples.
        /// </summary>
        public static Complex[] FFT_MathNumerics(Complex[] a, bool inverse)
        {
            Complex[] result = new Complex[a.Length];
            a.CopyTo(result, 0);
            if (inverse)
            {
                Fourier.Inverse(result, FourierOptions.NoScaling);                
            }
            else
            {
                Fourier.Forward(result, FourierOptions.NoScaling);
            }
            return result;
        }
        /// <summary>
        /// Wraps real samples as complex values with zero imaginary parts before the same
        /// transform.
        /// </summary>
        public static Complex[] FFT_MathNumerics(double[] a, bool inverse)
        {
            Complex[] complexA = new Complex[a.Length];
            for (int i = 0; i < a.Length; i++)
            {
                complexA[i] = new Complex(a[i], 0);
            }

            return FFT_MathNumerics(complexA, inverse);
        }
        /// <summary>
        /// Recursive radix-2 Cooley–Tukey transform done in place on a; the length must be a power
        /// of two, since each level splits it in halves with n / 2.
        /// </summary>
        public static void FFT(Complex[] a, bool inverse)
        {
            if (a == null)
            {
                throw new System.ArgumentNullException("a");
            }
            int n = a.Length;
            if (n == 1)
            {
                return;
            }
            // Copies even and odd positions into new half-size arrays and transforms each, so
            // every level allocates two arrays of n / 2.
            Complex[] even = new Complex[n / 2];
            Complex[] odd = new Complex[n / 2];
            for (int i = 0; i < n / 2; i++)
            {
                even[i] = a[2 * i];
                odd[i] = a[2 * i + 1];
            }
            SPTools.FFT(even, inverse);
            SPTools.FFT(odd, inverse);
            Complex wb;
            // The forward pass uses the twiddle e^(+2πi/n) and the inverse e^(−2πi/n); neither
            // divides by n, so callers such as ConvolutionFFT divide by the length themselves.
            if (inverse == false)
            { wb = new Complex(System.Math.Cos(2.0 * System.Math.PI / n), System.Math.Sin(2.0 * System.Math.PI / n)); }
            else
            { wb = new Complex(System.Math.Cos(2.0 * System.Math.PI / n), -1.0 * System.Math.Sin(2.0 * System.Math.PI / n)); }
            Complex pw = new Complex(1.0, 0.0);
            for (int i = 0; i < n / 2; i++)
            {
                // Butterfly: bins i and i + n/2 share the even and odd terms and differ only in
                // the sign of the twiddled odd term; pw steps through successive powers of wb.
                a[i] = even[i] + pw * odd[i];
                a[i + n / 2] = even[i] - pw * odd[i];
                pw *= wb;
            }
        }
        public static double[] Comb(int vectorLength, int numberOfPulses, int firstPulsePosition, int pointsBetweenPulses)
        {
            // Places 1 at firstPulsePosition + k·pointsBetweenPulses for each pulse that fits and
            // skips those past the end. Example: length 10, 3 pulses, first 2, gap 4 set indices 2
            // and 6 only.
            double[] comb = new double[vectorLength];
            for (int pos = 0; pos < numberOfPulses; pos++)
            {
                if ((firstPulsePosition + pos * pointsBetweenPulses) < vectorLength)
                {
                    comb[firstPulsePosition + pos * pointsBetweenPulses] = 1;
                }
            }
            return comb;
        }
        public static double[] PulseTrain(double[] time, int numberOfPulses, double firstPulsePosition, double delayBetweenPulses, double durationOfPulses, int order)
        {
            if (time == null)
            {
                throw new System.ArgumentNullException("time");
            }

            // Sums one super-Gaussian per pulse, exp(−ln2·(4·((t − t_k)/d)²)^order) with t_k =
            // firstPulsePosition + k·delayBetweenPulses. At t − t_k = d/2 the inner term is 1 and
            // the value 0.5, so durationOfPulses is the full width at half maximum for any order;
            // a larger order flattens the top and steepens the edges. Overlapping pulses add, so
            // sums can exceed 1.
            double[] pulse = new double[time.Length];
            for (int i = 0; i < numberOfPulses; i++)
            {
                for (int j = 0; j < time.Length; j++)
                {
                    pulse[j] += System.Math.Exp(-1.0 * System.Math.Log(2) *
                                System.Math.Pow(System.Math.Pow(2, 2) * System.Math.Pow((time[j] - (firstPulsePosition + delayBetweenPulses * i)) / durationOfPulses, 2), order));
                }
            }
            return pulse;
        }
        public static int CalculateConvolutionFit(double[] theo, double[] data, double analysisLeveldB)
        {


            if (theo == null || data == null)
            {
                throw new System.ArgumentNullException();
            }

            // Converts the dB level to a linear fraction: 3 dB gives about 0.501 and 10 dB gives
            // 0.1; the sign of analysisLeveldB is ignored.
            double analysisLeveldBInv = System.Math.Pow(10.0, -1 * System.Math.Abs(analysisLeveldB) / 10);

            bool[] consideringTerm = new bool[theo.Length];
            int numberConsideredTerm = 0;
            for (int j = 0; j < theo.Length; j++)
            {
                // Compares raw theo values with the fraction, so the level is absolute unless theo
                // is already normalized.
                consideringTerm[j] = theo[j] >= analysisLeveldBInv;
                if (consideringTerm[j])
                {
                    numberConsideredTerm++;
                }
            }


            // Collects the passing positions once so the offset loop visits only them.
            int[] whereIsConsideringTerm = new int[numberConsideredTerm];
            int increment = 0;
            for (int j = 0; j < theo.Length; j++)
            {
                if (consideringTerm[j])
                {
                    whereIsConsideringTerm[increment] = j;
                    increment++;
                }
            }

            // Starting at 1000 means an offset is chosen only when its mean relative error is
            // below 1000; otherwise, and also when no theo sample passes (0/0 is NaN and never
            // compares smaller), the method returns offset 0.
            double min_error = 1000;
            int min_index = 0;
            // Slides theo over data at every offset that keeps it fully inside; data shorter than
            // theo gives no iterations.
            for (int i = 0; i <= data.Length - theo.Length; i++)
            {

                double error_tmp = 0;
                int total_error = 0;
                foreach (int k in whereIsConsideringTerm)
                {
                    // Relative error per kept sample; kept theo values are at least the positive
                    // fraction, so the division is defined.
                    error_tmp += (System.Math.Abs(theo[k] - data[k + i])) / theo[k];
                    total_error++;
                }
                error_tmp /= total_error;

                // Strict comparison, so the earliest offset wins a tie.
                if (error_tmp < min_error)
                {
                    min_error = error_tmp;
                    min_index = i;
                }
            }

            return min_index;
        }
        public static double[] Linspacenpts(double a, double b, int npts)
        {
            // npts evenly spaced values with both ends included; e.g. 0 to 4 with 5 points gives
            // 0, 1, 2, 3, 4.
            double[] x = new double[npts];
            double step = (b - a) / (npts - 1);

            for (int i = 0; i < npts; i++)
            {
                x[i] = a + i * step;
            }
            return x;
        }
        public static double[] LinspaceInclusive(double a, double b, double resolution)
        {
            // Steps from a by resolution without passing b; b itself is included only when the
            // range is a whole number of steps. Example: 0 to 1 at 0.25 gives 5 points ending at
            // 1, at 0.3 it gives 4 points ending at 0.9.
            int npts = (int)System.Math.Floor((b + 1E-20 - a) / resolution) + 1;
            double[] x = new double[npts];
            for (int i = 0; i < npts; i++)
            {
                x[i] = a + i * resolution;
            }
            return x;
        }
        public static double FindPeakCenterIndexWithSpline(float[] data, double analysisLevelLin, double dataResolution, double splineResolution)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            // Sub-sample centre: cuts the peak around the global maximum down to analysisLevelLin,
            // a linear fraction of the maximum, plus two extra samples per side, takes the spline
            // centroid of that slice, and adds the slice's first index to give a position in the
            // whole array.
            int indexOfMaximum = SPTools.MaxIndex(data);
            double[] indexes;
            double[] peakCenterInput = SPTools.IsolatePeakWider(data, analysisLevelLin, indexOfMaximum, 2, out indexes);
            double returnvalue = CenterWithSpline(peakCenterInput, analysisLevelLin, dataResolution, splineResolution);

            return returnvalue + indexes[0];
        }
        public static double FindPeakCenterIndexWithSpline(float[] data, int approxMaxIndex, double analysisLevelLin, double dataResolution, double splineResolution)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            double[] indexes;
            // Same as the other overload, but the walk starts at approxMaxIndex; the level is
            // still a fraction of the global maximum because IsolatePeakWider normalizes the whole
            // array.
            double[] peakCenterInput = SPTools.IsolatePeakWider(data, analysisLevelLin, approxMaxIndex, 2, out indexes);
            double returnvalue = CenterWithSpline(peakCenterInput, analysisLevelLin, dataResolution, splineResolution);

            return returnvalue + indexes[0];
        }
        public static double FindPeakCenterIndex(float[] data, double analysisLeveldB)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }

            // Converts dB to a linear fraction, cuts the peak around the global maximum down to
            // it, and returns the index centroid weighted by the raw sample values. Example:
            // values 1, 2, 1 at indices 4, 5, 6 give 5.
            double analysisLeveldBInv = System.Math.Pow(10.0, -1 * System.Math.Abs(analysisLeveldB) / 10);
            int indexOfMaximum = SPTools.MaxIndex(data);
            double[] indexes;
            double[] peakCenterInput = SPTools.IsolatePeak(data, analysisLeveldBInv, indexOfMaximum, out indexes);
            return SPTools.WeightedAverage(indexes, peakCenterInput);
        }

        public static double FindPeakCenterIndex(double[] data, double analysisLeveldB)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }

            double analysisLeveldBInv = System.Math.Pow(10.0, -1 * System.Math.Abs(analysisLeveldB) / 10);
            int indexOfMaximum = SPTools.MaxIndex(data);
            double[] indexes;
            double[] peakCenterInput = SPTools.IsolatePeak(data, analysisLeveldBInv, indexOfMaximum, out indexes);
            return SPTools.WeightedAverage(indexes, peakCenterInput);
        }

        public static double Average(double[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            // The count is a double, so an empty array gives 0/0, which is NaN.
            double sum = 0;
            double count = 0;
            for (int i = 0; i < data.Length; i++)
            {
                sum += data[i];
                count++;
            }
            return sum / count;
        }

        public static float Average(float[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            // Sums in float, so long arrays accumulate float rounding.
            float sum = 0;
            float count = 0;
            for (int i = 0; i < data.Length; i++)
            {
                sum += data[i];
                count++;
            }
            return sum / count;
        }

        public static double WeightedAverage(double[] data, double[] weigth)
        {
            if (data == null || weigth == null)
            {
                throw new System.ArgumentNullException();
            }
            // Loops over data.Length, so weigth must have at least that many entries.
            double sum = 0;
            double weightSum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                sum += data[i] * weigth[i];
                weightSum += weigth[i];
            }
            return sum / weightSum;
        }

        public static double CenterWithSpline(double[] data, double analysisLevelLin, double dataResolution, double splineResolution)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException();
            }

            // Resamples with a natural cubic spline at splineResolution / dataResolution sample
            // steps and returns the centroid, in input-sample units, of the resampled points at or
            // above analysisLevelLin times the maximum. Second derivatives come first because
            // ComputeSplineInterpolation needs them at both ends of each interval; the spline
            // assumes unit spacing.
            double[] secondDerivative = SPTools.ComputeSecondDerivative(data, 0, data.Length);
            double multiplicationFactor = splineResolution / dataResolution;

            // Example: 10 samples with factor 0.1 give 101 here; the loop then evaluates 100
            // points at 0, 0.1, …, 9.9, all inside the sampled range.
            int resampledLength = (int)System.Math.Floor(data.Length / multiplicationFactor) + 1;
            double resampledData = 0;//this is the "Y"
            double levelOnData = analysisLevelLin * SPTools.Max(data);
            double numerator = 0;
            double denominator = 0;

            for (int i = 0; i < resampledLength - 1; i++)
            {
                resampledData = SPTools.ComputeSplineInterpolation(data, 0, data.Length, secondDerivative, i * multiplicationFactor);
                if (resampledData >= levelOnData)
                {
                    // i counts resampled steps, so the final multiply by the factor converts back
                    // to input indices. Example: a centroid at step 45 with factor 0.1 returns
                    // 4.5.
                    numerator += resampledData * i;
                    denominator += resampledData;
                }
            }

            // Returns 0 when no resampled point reaches the level.
            if (denominator != 0)
                return multiplicationFactor * numerator / denominator;
            return 0;
        }

        public static double[] IsolatePeak(float[] data, double minPeakLevel, int peakIndex, out double[] indexes)
        {
            // Peak slice with no padding samples.
            return IsolatePeakWider(data, minPeakLevel, peakIndex, 0, out indexes);
        }

        public static double[] IsolatePeakWider(float[] data, double minPeakLevel, int peakIndex, int addedPoints, out double[] indexes)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            // Walks outward from peakIndex over the normalized data until each side reaches
            // minPeakLevel, a fraction of the maximum, widens the span by addedPoints per side,
            // clamps it to the array and returns the raw samples with their indices in indexes.
            float[] normalizedData = SPTools.Normalize(data);
            bool found = false;

            int lowerIndex = peakIndex;
            int x = 0;
            // The left walk ends on an exact match with the level, at index 0, or where the
            // current sample is above the level and its left neighbour below it.
            while (found == false)
            {
                if (normalizedData[peakIndex - x] == minPeakLevel)
                {
                    lowerIndex = peakIndex - x;
                    found = true;
                }
                else
                {
                    if ((peakIndex - x) == 0)
                    {
                        lowerIndex = 0;
                        break;
                    }
                    else if ((peakIndex - x) >= normalizedData.Length)
                    { 
                        lowerIndex = 0;
                        break; 
                    }
                    else if ((normalizedData[peakIndex - x] > minPeakLevel)
                        && (normalizedData[(peakIndex - x) - 1] < minPeakLevel))
                    {
                        // Keeps whichever of the two samples lies nearer the level: each score is
                        // 1 minus its distance to the level over the step between them. Example:
                        // current 0.6, left 0.2, level 0.5: step 0.4, scores 0.75 and 0.25, so the
                        // current index is kept.
                        double dataDifference = normalizedData[peakIndex - x] - normalizedData[(peakIndex - x) - 1];
                        double lowerLevel = 1 - System.Math.Abs(normalizedData[peakIndex - x] - minPeakLevel) / dataDifference;

                        double higherLevel = 1 - System.Math.Abs(normalizedData[(peakIndex - x) - 1] - minPeakLevel) / dataDifference;
                        if (higherLevel > lowerLevel)
                        {
                            lowerIndex = (peakIndex - x) - 1;
                        }
                        else
                        {
                            lowerIndex = peakIndex - x;
                        }
                        found = true;
                    }
                }
                x++;
            }
            bool foundAbove = false;
            int upperIndex = peakIndex;
            int y = 0;
            // The right walk mirrors the left, ending on an exact match, at the last index, or at
            // a downward crossing of the level.
            while (foundAbove == false)
            {
                if (normalizedData[peakIndex + y] == minPeakLevel)
                {
                    upperIndex = peakIndex + y;
                    foundAbove = true;
                }
                else
                {
                    if ((peakIndex + y) == ((int)normalizedData.Length - 1))
                    {
                        upperIndex = normalizedData.Length - 1;
                        break;
                    }
                    // True only when peakIndex is 0 and y is 0, so a peak at the first sample
                    // keeps upperIndex 0 unless that sample already equals the level or is the
                    // only one.
                    if ((peakIndex + y) == 0)
                    {
                        upperIndex = 0;
                        break;
                    }
                    else if ((normalizedData[peakIndex + y] > minPeakLevel)
                        && (normalizedData[(peakIndex + y) + 1] < minPeakLevel))
                    {
                        double dataDifference = normalizedData[peakIndex + y] - normalizedData[(peakIndex + y) + 1];
                        double lowerLevel = 1 - System.Math.Abs(normalizedData[peakIndex + y] - minPeakLevel) / dataDifference;
                        double higherLevel = 1 - System.Math.Abs(normalizedData[(peakIndex + y) + 1] - minPeakLevel) / dataDifference;
                        if (higherLevel > lowerLevel)
                        {
                            upperIndex = (peakIndex + y) + 1;
                        }
                        else
                        {
                            upperIndex = peakIndex + y;
                        }
                        foundAbove = true;
                    }
                }
                y++;
            }
            // Example: a span of 10 to 14 with 2 added points becomes 8 to 16, clamped to the
            // array ends.
            lowerIndex = System.Math.Max(lowerIndex - addedPoints, 0);
            upperIndex = System.Math.Min(upperIndex + addedPoints, data.Length - 1);
            double[] returnDouble = new double[upperIndex - lowerIndex + 1];
            indexes = new double[returnDouble.Length];
            for (int i = 0; i < returnDouble.Length; i++)
            {
                // Copies raw, unnormalized samples, so callers weight by true amplitudes.
                returnDouble[i] = data[lowerIndex + i];
                indexes[i] = (lowerIndex + i);
            }
            return returnDouble;
        }

        public static double[] IsolatePeak(double[] data, double minPeakLevel, int peakIndex, out double[] indexes)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            // Same walk for double samples, with no padding.
            double[] normalizedData = SPTools.Normalize(data);
            bool found = false;

            int lowerIndex = peakIndex;
            int x = 0;
            while (found == false)
            {
                if (normalizedData[peakIndex - x] == minPeakLevel)
                {
                    lowerIndex = peakIndex - x;
                    found = true;
                }
                else
                {
                    if ((peakIndex - x) == 0)
                    {
                        lowerIndex = 0;
                        break;
                    }
                    else if ((normalizedData[peakIndex - x] > minPeakLevel)
                        && (normalizedData[(peakIndex - x) - 1] < minPeakLevel))
                    {
                        double dataDifference = normalizedData[peakIndex - x] - normalizedData[peakIndex - x - 1];
                        double lowerLevel = 1 - System.Math.Abs(normalizedData[peakIndex - x] - minPeakLevel) / dataDifference;
                        double higherLevel = 1 - System.Math.Abs(normalizedData[peakIndex - x - 1] - minPeakLevel) / dataDifference;
                        if (higherLevel > lowerLevel)
                        {
                            lowerIndex = (peakIndex - x) - 1;
                        }
                        else
                        {
                            lowerIndex = peakIndex - x;
                        }
                        found = true;
                    }
                }
                x++;
            }
            bool foundAbove = false;
            int upperIndex = peakIndex;
            int y = 0;
            while (foundAbove == false)
            {
                if (normalizedData[peakIndex + y] == minPeakLevel)
                {
                    upperIndex = peakIndex + y;
                    foundAbove = true;
                }
                else
                {
                    if ((peakIndex + y) == ((int)normalizedData.Length - 1))
                    {
                        upperIndex = normalizedData.Length - 1;
                        break;
                    }
                    else if ((normalizedData[peakIndex + y] > minPeakLevel)
                        && (normalizedData[(peakIndex + y) + 1] < minPeakLevel))
                    {
                        double dataDifference = normalizedData[peakIndex + y] - normalizedData[peakIndex + y + 1];
                        double lowerLevel = 1 - System.Math.Abs(normalizedData[peakIndex + y] - minPeakLevel) / dataDifference;
                        double higherLevel = 1 - System.Math.Abs(normalizedData[peakIndex + y + 1] - minPeakLevel) / dataDifference;
                        if (higherLevel > lowerLevel)
                        {
                            upperIndex = (peakIndex + y) + 1;
                        }
                        else
                        {
                            upperIndex = peakIndex + y;
                        }
                        foundAbove = true;
                    }
                }
                y++;
            }
            lowerIndex = System.Math.Max(lowerIndex, 0);
            upperIndex = System.Math.Min(upperIndex, data.Length - 1);
            double[] returnDouble = new double[upperIndex - lowerIndex + 1];
            indexes = new double[upperIndex - lowerIndex + 1];
            for (int i = 0; i < returnDouble.Length; i++)
            {
                returnDouble[i] = data[lowerIndex + i];
                indexes[i] = (lowerIndex + i);
            }
            return returnDouble;
        }

        public static float[] RemoveBackground(float[] data, int numberOfPointsWindow)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }

            // Subtracts from each sample the mean of a window that starts at that sample and runs
            // numberOfPointsWindow samples ahead, sets negative results to 0, then normalizes to a
            // maximum of 1.
            float[] returnWaveform = new float[data.Length];
            // Full windows exist only while i + numberOfPointsWindow stays within the data.
            for (int i = 0; i < data.Length - numberOfPointsWindow; i++)
            {
                float funMean = 0;
                for (int j = 0; j < numberOfPointsWindow; j++)
                {
                    funMean += data[i + j];
                }
                funMean /= numberOfPointsWindow;
                // Samples at or below the mean of the samples ahead become 0, so only rises above
                // that local baseline survive.
                if ((data[i] - funMean) >= 0)
                {
                    returnWaveform[i] = data[i] - funMean;
                }
                else
                {
                    returnWaveform[i] = 0;
                }
            }
            // In the last numberOfPointsWindow samples the window shrinks to what remains.
            // Example: 10 samples, window 4: index 6 averages 4 samples, and index 9 averages only
            // itself, so it always becomes 0.
            for (int i = data.Length - numberOfPointsWindow; i < data.Length; i++)
            {
                float funMean = 0;
                int numPoints = 0;
                for (int j = 0; j < data.Length - i; j++)
                {
                    funMean += data[i + j];
                    numPoints++;
                }
                funMean /= numPoints;
                if ((data[i] - funMean) >= 0)
                {
                    returnWaveform[i] = data[i] - funMean;
                }
                else
                {
                    returnWaveform[i] = 0;
                }
            }
            returnWaveform = SPTools.Normalize(returnWaveform);
            return returnWaveform;
        }

        public static double[] RemoveBackground(double[] data, int numberOfPointsWindow)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            // Same baseline removal for double samples.
            double[] returnWaveform = new double[data.Length];
            for (int i = 0; i < data.Length - numberOfPointsWindow; i++)
            {
                double funMean = 0;
                for (int j = 0; j < numberOfPointsWindow; j++)
                {
                    funMean += data[i + j];
                }
                funMean /= numberOfPointsWindow;
                if ((data[i] - funMean) >= 0)
                {
                    returnWaveform[i] = data[i] - funMean;
                }
                else
                {
                    returnWaveform[i] = 0;
                }
            }
            for (int i = data.Length - numberOfPointsWindow; i < data.Length; i++)
            {
                double funMean = 0;
                int numPoints = 0;
                for (int j = 0; j < data.Length - i; j++)
                {
                    funMean += data[i + j];
                    numPoints++;
                }
                funMean /= numPoints;
                if ((data[i] - funMean) >= 0)
                {
                    returnWaveform[i] = data[i] - funMean;
                }
                else
                {
                    returnWaveform[i] = 0;
                }
            }
            returnWaveform = SPTools.Normalize(returnWaveform);
            return returnWaveform;
        }

        public static double[] Hamming(int length)
        {
            // Symmetric Hamming window, 0.08 at both ends. Example: length 5 gives 0.08, 0.54, 1,
            // 0.54, 0.08.
            double[] returnWindow = new double[length];
            for (int i = 0; i < returnWindow.Length; i++)
            {
                returnWindow[i] = (0.54 - 0.46 * System.Math.Cos(2.0 * System.Math.PI * i / (length - 1)));
            }
            return returnWindow;
        }

        public static double[] UnwrapedPhase(Complex[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            // Builds a continuous phase by summing successive phase differences; each difference
            // is the angle of data[i]·conj(data[i−1]), which Complex.Phase gives within (−π, π],
            // so 2π jumps between neighbours disappear.
            double[] argData = new double[data.Length];
            for (int i = 0; i < argData.Length; i++)
            {
                argData[i] = data[i].Phase;
            }
            double[] subArgData = new double[argData.Length];
            subArgData[0] = argData[0];
            for (int i = 1; i < argData.Length; i++)
            {
                // Example: wrapped phases 3.0 then −3.0 give a difference of 2π − 6 ≈ 0.283 rather
                // than −6, so the second unwrapped value is about 3.283. A true step larger than π
                // between samples folds into the opposite direction.
                subArgData[i] = Complex.Multiply(data[i], Complex.Conjugate(data[i - 1])).Phase;
            }
            return SPTools.Cumsum(subArgData);

        }

        public static double[] Cumsum(double[] x)
        {
            if (x == null)
            {
                throw new System.ArgumentNullException("x");
            }
            // Running total: result[i] is the sum of x[0..i]; e.g. {1, 2, 3} gives {1, 3, 6}.
            double[] result = new double[x.Length];
            double sum = 0;
            for (int i = 0; i < result.Length; i++)
            {
                sum += x[i];
                result[i] = sum;
            }
            return result;
        }

        public static Complex[] Hilbert(double[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            int n = data.Length;

            // Analytic signal via the frequency domain: keep DC and the Nyquist bin, double the
            // positive frequencies, zero the negative ones, and transform back.
            Complex[] xHat = SPTools.FFT_MathNumerics(data, false);

            Complex[] filter = new Complex[n];

            for (int i = 0; i < n; i++)
            {
                // Example for n = 8: the filter is 1, 2, 2, 2, 1, 0, 0, 0.
                if ((i == 0) || (i == (n / 2)))
                {
                    filter[i] = new Complex(1, 0);
                }
                else if ((i >= 1) && (i <= ((n / 2) - 1)))
                {
                    filter[i] = new Complex(2, 0);
                }
                else
                {
                    filter[i] = new Complex(0, 0);
                }
            }
            Complex[] proFilter = new Complex[n];
            for (int i = 0; i < n; i++)
            {
                proFilter[i] = Complex.Multiply(filter[i], xHat[i]);
            }

            // With NoScaling the inverse is not divided by n, so the output is n times the
            // analytic signal and its real part is n times data.
            return SPTools.FFT_MathNumerics(proFilter, true);

        }
        public static double TimeToDistanceNeff(double ior, double time)
        {
            // Converts a round-trip time to a one-way distance at the speed c / ior. Example: ior
            // 1.5 and 1 µs give about 99.93 m.
            return SPTools.C / ior * time / 2;
        }
        public static double DistanceToTimeNeff(double ior, double distance)
        {
            // Travel time for the distance at the speed c / ior, with no round-trip halving; ior
            // 1.5 and 100 m give about 5.0e-7 s.
            double ticks = SPTools.C / ior;
            return distance / ticks;
        }
        public static double[] PolynomialFitResult(double[] data, int order)
        {
            PolynomialFit fit = new PolynomialFit(order);
            // Fits against x = 0, 1, …, N−1 built by Linspacenpts and returns the fitted values at
            // those same x.
            fit.XData = SPTools.Linspacenpts(0, data.Length - 1, data.Length);
            fit.YData = data;
            fit.SolveParameters();
            return fit.ComputeModelValue(fit.XData);
        }
        public static PolynomialFit PolynomialFit(double[] data, int order)
        {
            PolynomialFit fit = new PolynomialFit(order);
            // Same fit, returning the PolynomialFit object after SolveParameters has run.
            fit.XData = SPTools.Linspacenpts(0, data.Length - 1, data.Length);
            fit.YData = data;
            fit.SolveParameters();
            return fit;
        }
        public static double[] PolynomialFitResult(double[] xData, double[] yData, int order)
        {
            PolynomialFit fit = new PolynomialFit(order);
            // Fit on caller-supplied abscissas, evaluated back at them.
            fit.XData = xData;
            fit.YData = yData;
            fit.SolveParameters();
            return fit.ComputeModelValue(fit.XData);
        }
        public static PolynomialFit PolynomialFit(double[] xData, double[] yData, int order)
        {
            PolynomialFit fit = new PolynomialFit(order);
            fit.XData = xData;
            fit.YData = yData;
            fit.SolveParameters();
            return fit;
        }

        public static double GetWavelengthFromMotorStep(MonoChromatorCalibrationCoefficientObjectCollection calibrationCoefficients, int motorStep)
        {
            double wavelength = 0;
            // Evaluates the calibration polynomial: the coefficient at position k multiplies
            // motorStep^k, so position 0 is the constant term. Example: coefficients 400 and 0.2
            // give 600 at step 1000.
            for (int coeff = 0; coeff < calibrationCoefficients.Count; coeff++)
            {
                wavelength += calibrationCoefficients[coeff].Coefficient * Math.Pow(motorStep, coeff);
            }

            return wavelength;
        }
        public static int GetMotorStepFromWavelength(MonoChromatorCalibrationCoefficientObjectCollection calibrationCoefficients, double wavelength)
        {
            // Inverts the polynomial numerically: a coarse pass evaluates steps 0, 100, …, 99 900,
            // then a fine pass checks 200 consecutive steps starting one coarse step before the
            // best coarse match.
            int motorStepCoarse = 0;
            int maxMotorStep = 100000;
            int stepCoarse = 100;//100 is good for a 0.5STEP/Ang calibration
            // (100 000 − 0) / 100 gives 1000 coarse candidates, each holding its absolute
            // wavelength error.
            double[] potentialStepMotorsCoarse = new double[(maxMotorStep - motorStepCoarse)/stepCoarse];

            for (int i = 0; i < potentialStepMotorsCoarse.Length; i++)
            {
                for (int j = 0; j < calibrationCoefficients.Count; j++)
                {
                    potentialStepMotorsCoarse[i] += calibrationCoefficients[j].Coefficient * Math.Pow(i*stepCoarse, j);
                }
                potentialStepMotorsCoarse[i] = Math.Abs(potentialStepMotorsCoarse[i] - wavelength);
            }
            // MinIndex returns the first of equal errors.
            int firstGuessIndex = SPTools.MinIndex(potentialStepMotorsCoarse);
            // A coarse best at index 0 starts the fine search at step 0.
            if (firstGuessIndex == 0)
            {
                firstGuessIndex = 1;
            }
            {
                // Example: a best coarse index of 37 searches steps 3600 to 3799 and returns 3600
                // plus the best fine offset; results always lie between 0 and 99 999.
                double[] potentialStepMotorsFine = new double[2*stepCoarse];

                for (int i = 0; i < potentialStepMotorsFine.Length; i++)
                {
                    for (int j = 0; j < calibrationCoefficients.Count; j++)
                    {
                        potentialStepMotorsFine[i] += calibrationCoefficients[j].Coefficient * Math.Pow((firstGuessIndex - 1) * stepCoarse+i, j);
                    }
                    potentialStepMotorsFine[i] = Math.Abs(potentialStepMotorsFine[i] - wavelength);
                }
                int fineStepMotorIndex = SPTools.MinIndex(potentialStepMotorsFine);
                return (firstGuessIndex - 1) * stepCoarse + fineStepMotorIndex;
            }
            
        }
        public static double GetWavelengthFromMotorStep(double[] calibrationCoefficients, int motorStep)
        {
            // Same evaluation with a plain coefficient array.
            double wavelength = 0;
            for (int coeff = 0; coeff < calibrationCoefficients.Length; coeff++)
            {
                wavelength += calibrationCoefficients[coeff] * Math.Pow(motorStep, coeff);
            }

            return wavelength;
        }
        public static int GetMotorStepFromWavelength(double[] calibrationCoefficients, double wavelength)
        {
            // Same two-pass search over a plain coefficient array.
            int motorStepCoarse = 0;
            int maxMotorStep = 100000;
            int stepCoarse = 100;//100 is good for a 0.5STEP/Ang calibration
            double[] potentialStepMotorsCoarse = new double[(maxMotorStep - motorStepCoarse) / stepCoarse];

            for (int i = 0; i < potentialStepMotorsCoarse.Length; i++)
            {
                for (int j = 0; j < calibrationCoefficients.Length; j++)
                {
                    potentialStepMotorsCoarse[i] += calibrationCoefficients[j] * Math.Pow(i * stepCoarse, j);
                }
                potentialStepMotorsCoarse[i] = Math.Abs(potentialStepMotorsCoarse[i] - wavelength);
            }
            int firstGuessIndex = SPTools.MinIndex(potentialStepMotorsCoarse);
            if (firstGuessIndex == 0)
            {
                firstGuessIndex = 1;
            }
            {
                double[] potentialStepMotorsFine = new double[2 * stepCoarse];

                for (int i = 0; i < potentialStepMotorsFine.Length; i++)
                {
                    for (int j = 0; j < calibrationCoefficients.Length; j++)
                    {
                        potentialStepMotorsFine[i] += calibrationCoefficients[j] * Math.Pow((firstGuessIndex - 1) * stepCoarse + i, j);
                    }
                    potentialStepMotorsFine[i] = Math.Abs(potentialStepMotorsFine[i] - wavelength);
                }
                int fineStepMotorIndex = SPTools.MinIndex(potentialStepMotorsFine);
                return (firstGuessIndex - 1) * stepCoarse + fineStepMotorIndex;
            }

        }
    

    // derivation operations
    public static double[] DerivativeSymetric(double[] X, double[] Y)
        {
            //Using analytical approach
            double[] yPrimeData = new double[X.Length - 2];

            // Central difference at each interior point, so the output has two fewer entries and
            // entry i − 1 belongs to X[i]. Example: X = {0, 1, 2}, Y = {0, 1, 4} give {2}.
            for (int i = 1; i < X.Length - 1; i++)
            {
                yPrimeData[i - 1] = (Y[i + 1] - Y[i - 1]) / (X[i + 1] - X[i - 1]);
            }
            return yPrimeData;
        }

        public static double[] DerivativeSymetric(double[] X, double[] Y, out double[] XPrime)
        {
            //Using analytical approach
            double[] yPrimeData = new double[X.Length - 2];
            // XPrime receives the matching abscissas, X without its first and last entries.
            XPrime = new double[X.Length - 2];

            for (int i = 1; i < X.Length - 1; i++)
            {
                yPrimeData[i - 1] = (Y[i + 1] - Y[i - 1]) / (X[i + 1] - X[i - 1]);
                XPrime[i - 1] = X[i];
            }
            return yPrimeData;
            
        }

        public static double FindAndInterpolate(double[] x, double[] y, double x1)
        {
            double result = 0;
            // Scans consecutive pairs of x for the first one that equals x1 or strictly brackets
            // it in either order, returning y at the match or DspTools.InterpolationLineaire over
            // the pair; returns 0 when none qualifies. The last x is used only as part of a
            // bracket, never as an exact match.
            for (int i = 0; i < x.Length - 1; i++)
            {
                if (x[i] == x1)
                {
                    result=y[i] ;
                    break;

                }
                if (x[i] > x1 && x[i+1] < x1 || x[i] < x1 && x[i + 1] > x1)
                {
                    result = DspTools.InterpolationLineaire(x[i], y[i], x[i + 1], y[i + 1], x1);
                    break;
                }
            }
            return result;
        }
        public static double ComputeSlopeToFloorIntersection(float[] data, double analysisLevelLin, double floorLevel)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            // Finds the foot of the peak's rising edge: locates where the rising flank crosses a
            // level between the floor and the maximum, then walks left to where the samples stop
            // decreasing and returns that index.
            int indexOfMax = MaxIndex(data);
            // Example: maximum 10 and fraction 0.5 give 5.
            double normalizedLevel = data[indexOfMax] * analysisLevelLin;
            // A floor above the maximum returns 0. A floor above the fraction lifts the level to
            // the same fraction of the span above the floor: floor 6 in the example gives 6 +
            // 0.5·4 = 8.
            if (floorLevel > data[indexOfMax])
            {
                return 0;
            }
            else if (floorLevel > normalizedLevel)
            {
                normalizedLevel = floorLevel + (data[indexOfMax] - floorLevel) * analysisLevelLin;
            }
            double[] indexes;
            double[] peakCenterInput = SPTools.IsolatePeakWider(data, analysisLevelLin, indexOfMax, 2, out indexes);

            // Slices of five or fewer samples return the maximum's index.
            if (peakCenterInput.Length <= 5)
            {
                return indexOfMax;
            }
            else
            {
                double[] derivativeIndexes;
                double[] dataDerivative = DerivativeSymetric(indexes, peakCenterInput, out derivativeIndexes);
                // Values and indexes are swapped here, so this interpolates the absolute index
                // where the slice values reach the level; the scan starts at the slice's low end,
                // so the first crossing from the left is found. With no crossing it yields 0.
                double inPeakIntersection = SPTools.FindAndInterpolate(peakCenterInput, indexes, normalizedLevel);
                int indexPreviousInt = (int)inPeakIntersection;
                // Walks left until a sample exceeds its right neighbour, then steps back one,
                // landing on the local minimum before the edge; reaching index 0 returns 0.
                // Example: data 0, 3, 1, 2, 5, 9 with the crossing near 4 stops at index 1 (3 > 1)
                // and returns 2.
                for (; indexPreviousInt > 0; indexPreviousInt--)
                {
                    if (data[indexPreviousInt] > data[indexPreviousInt + 1])
                    {
                        indexPreviousInt++;
                        break;
                    }
                }
                double firstDerivativeAtZero = SPTools.FindAndInterpolate(derivativeIndexes, dataDerivative, inPeakIntersection);
                double returnvalue = indexPreviousInt;
                return returnvalue;
            }
        }
        public static void SaveArrayToCSV(double[] x, string path, string fileName)
        {
            // A clone lets the decimal separator change without altering the thread's own culture
            // object.
            var currentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            currentCulture.NumberFormat.NumberDecimalSeparator = ".";
            // Replaces the calling thread's culture only while the lines are formatted, so that
            // string.Format emits '.' decimals.
            var previousCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = currentCulture;
            StringBuilder csv = new StringBuilder();
            for (int i = 0; i < x.Length; i++)
            {
                // And add the data to the stringbuilder
                
                string newLine = string.Format("{0}",  x[i]);
                csv.AppendLine(newLine);
            }
            Thread.CurrentThread.CurrentCulture = previousCulture;
            // One value per line with no header; File.WriteAllText replaces any existing file with
            // the same name.
            File.WriteAllText(Path.Combine(path, fileName), csv.ToString());
        }
        public static void SaveArrayToCSV(float[] x, string path, string fileName)
        {
            // Same export for float samples.
            var currentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            currentCulture.NumberFormat.NumberDecimalSeparator = ".";
            var previousCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = currentCulture;
            StringBuilder csv = new StringBuilder();
            for (int i = 0; i < x.Length; i++)
            {
                // And add the data to the stringbuilder

                string newLine = string.Format("{0}", x[i]);
                csv.AppendLine(newLine);
            }
            Thread.CurrentThread.CurrentCulture = previousCulture;
            File.WriteAllText(Path.Combine(path, fileName), csv.ToString());
        }
        public static void SaveArrayToCSV(int[] x, string path, string fileName)
        {
            // For integers the separator change has no visible effect on the output.
            var currentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            currentCulture.NumberFormat.NumberDecimalSeparator = ".";
            var previousCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = currentCulture;
            StringBuilder csv = new StringBuilder();
            for (int i = 0; i < x.Length; i++)
            {
                // And add the data to the stringbuilder

                string newLine = string.Format("{0}", x[i]);
                csv.AppendLine(newLine);
            }
            Thread.CurrentThread.CurrentCulture = previousCulture;
            File.WriteAllText(Path.Combine(path, fileName), csv.ToString());
        }
        private static double[] ComputeSecondDerivative(double[] data, int firstIndex, int dataLength)
        {
            /****************************************************************/
            //natural spline OpenSource solution
            double[] u = new double[dataLength];
            // Solves for natural cubic spline second derivatives M with unit spacing, M[i−1] +
            // 4M[i] + M[i+1] = 6(y[i−1] − 2y[i] + y[i+1]) and M = 0 at both ends; every row is
            // divided by 4, which is where 6/4 and the 0.25 coefficients come from.
            double[] p = new double[dataLength];
            double[] return2ndDeriv = new double[dataLength];
            return2ndDeriv[0] = 0;
            u[0] = 1;
            p[0] = 0.25;
            return2ndDeriv[dataLength - 1] = 0;
            for (int i = 1; i < dataLength - 1; i++)
            {
                // Example: samples 0, 1, 0 give 1.5·(−2) = −3, and the solve leaves M = 0, −3, 0,
                // which satisfies 4·(−3) = 6·(−2).
                double sigma = data[firstIndex+i - 1] + data[firstIndex + i + 1];
                sigma -= 2 * data[firstIndex + i];
                sigma *= 6.0 / 4;
                return2ndDeriv[i] = sigma;
                u[i] = 1;
                p[i] = 0.25;
            }

            // Forward elimination of the tridiagonal system (Thomas algorithm); row 1 needs none
            // because its left neighbour M[0] is fixed at 0. u holds the pivot and p the scaled
            // upper coefficient, and u returns to 1 once its row is divided through.
            for (int i = 2; i < dataLength - 1; i++)
            {
                return2ndDeriv[i] -= return2ndDeriv[i - 1] / 4;
                u[i] -= p[i - 1] / 4;
                return2ndDeriv[i] /= u[i];
                p[i] /= u[i];
                u[i] = 1;
            }

            // Back substitution from the second-to-last row, starting from the fixed 0 at the end.
            for (int i = (dataLength - 2); i > 0; i--)
            {
                return2ndDeriv[i] -= p[i] * return2ndDeriv[i + 1];
            }
            /****************************************************************/
            return return2ndDeriv;
        }

        private static double ComputeSplineInterpolation(double[] interpolData, int firstIndex, int dataLength, double[] secDerivsArray, double abscissa)
        {

            // klo is the left sample of the interval holding the fractional position, and b is
            // that sample's weight, 1 at klo and 0 at klo + 1.
            int klo = (int)(abscissa);

            double b = 0, retVal = 0;
            if ((klo + 1 < dataLength) && (klo >= 0))
            {
                // b is narrowed to float before use, so it carries float precision.
                b = (float)(klo + 1 - abscissa);
                // Linear blend plus the cubic term b(b−1)/6·((b+1)M[klo] − (b−2)M[klo+1]), which
                // vanishes at both ends, so the curve passes through the samples. Example: samples
                // 0, 1, 0 with M = 0, −3, 0 at position 0.5 give 0.5 + 0.1875 = 0.6875.
                retVal = b * interpolData[firstIndex + klo] + (1 - b) * interpolData[firstIndex + klo + 1] +
                                    b * (b - 1) / 6 * ((b + 1) * secDerivsArray[klo] - (b - 2) * secDerivsArray[klo + 1]);
            }
            else if ((int)abscissa == dataLength - 1)
            {
                // Positions from the last sample up to the next integer return the last sample's
                // value; any other out-of-range position returns −1000.
                retVal = interpolData[firstIndex + dataLength - 1];
            }
            else
                retVal = -1000;

            return retVal;
        }

        public static double ComputeTimeToOutput(TimeToConnectorReferenceObject applicableZeroCalib,
                                     float amplitudePolA, float amplitudePolB, float saturationLevel)
        {
            // Blends two per-polarization linear corrections, each evaluated at that
            // polarization's amplitude as a fraction of saturationLevel clamped to 0 to 1,
            // weighting by the A fraction's share of the sum.
            double stackPolRatioA = amplitudePolA / saturationLevel;
            double stackPolRatioB = amplitudePolB / saturationLevel;

            if (stackPolRatioA > 1)
                stackPolRatioA = 1;
            if (stackPolRatioB > 1)
                stackPolRatioB = 1;
            if (stackPolRatioA < 0)
                stackPolRatioA = 0;
            if (stackPolRatioB < 0)
                stackPolRatioB = 0;

            double correctionPolA = applicableZeroCalib.PolAOrd + stackPolRatioA * applicableZeroCalib.PolASlope;
            double correctionPolB = applicableZeroCalib.PolBOrd + stackPolRatioB * applicableZeroCalib.PolBSlope;

            // Example: fractions 0.6 and 0.2 give weight 0.75, so the result is
            // 0.75·correctionPolA + 0.25·correctionPolB. If both fractions are 0 the weight is
            // 0/0, which is NaN, and so is the result.
            double weight = stackPolRatioA / (stackPolRatioA + stackPolRatioB);

            return weight * correctionPolA + (1 - weight) * correctionPolB;
        }
    }
}
