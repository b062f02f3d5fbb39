using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using static Ralsanex.Otdr.SignalProcessing.DspTools;
using Ralsanex.Otdr.Simulation;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Provides a least square analysis tool that adapts its seed to conform to expected fiber characteristics 
    /// in the presence of large amounts of backscatter noise.  
    /// </summary>
    class RbsSmartLsa : RbsLsa
    {

        /// <summary>
        /// Being a const, any code branching on this flag is fixed when compiled; changing it means
        /// rebuilding.
        /// </summary>
        public const bool debugFunctionalityIsOn = false;
        
        #region Initialization

        /// <summary>
        /// Running sums of a linear regression. Add, Remove, Seed and Fit change them and then call
        /// Compute, so they must always describe exactly the points in the current fit.
        /// </summary>
        int count;
        /// <summary>
        /// Stored by Seed as a float cast, so it can differ slightly from the double offset passed
        /// in.
        /// </summary>
        double xOffset;
        int startIndex;
        int endIndex;

        double sx;
        double sy;
        double sxx;
        double syy;
        double sxy;

        double meanSqError;
        double correlationCoeff;
        double minRmsErrorThreshold;
        double minRmsError;

        string tag;        

        /// <summary>
        /// Sample indexes currently in the fit. Extend removes indexes by value, so each index must
        /// appear once for a removal to undo exactly one addition.
        /// </summary>
        List<int> fitIndexes;


        /// <summary>
        /// A constructor
        /// </summary>
        public RbsSmartLsa()
        {            
        }

        /// <summary>
        /// Gets/Sets the minimum RMS error threshold.
        /// </summary>
        /// <remarks>
        /// This parameter defines a RMS error threshold that is independent of the characteristics of the data being analyzed
        /// Usually, this parameter is set to double.Nan.
        /// </remarks>
        public double MinRmsErrorThreshold
        {
            get
            {
                return minRmsErrorThreshold;
            }
            set
            {
                minRmsErrorThreshold = value;
            }
        }


        /// <summary>
        /// Mean square error of the dataset from the Lsaing fit.
        /// </summary>
        public double MeanSquareError
        {
            get
            {
                return meanSqError;
            }
        }

        /// <summary>
        /// The correlation coefficient. This ranges from 0 to 1 and is a measure of how good the linear approximation is.
        /// For a perfect fit, the correlation coefficient is one.
        /// </summary>
        public double CorrelationCoeff
        {
            get
            {
                return correlationCoeff;
            }
        }

        /// <summary>
        /// The start index of the fit.
        /// </summary>
        public int StartIndex
        {
            get
            {
                return startIndex;
            }
        }

        /// <summary>
        /// The end index of the fit.
        /// </summary>
        public int EndIndex
        {
            get
            {
                return endIndex;
            }
        }

        /// <summary>
        /// The indexes of the samples used during the fit.
        /// </summary>
        public List<int> FitIndexes
        {
            get
            {
                return fitIndexes;
            }
        }

        /// <summary>
        /// A string uses as a tag to identify the current least square analysis.
        /// </summary>
        public string Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        bool allowEchoGapIntoSection;
        /// <summary>
        /// True if the lsa is allowed to penetrate into an echo gap, False otherwise.
        /// </summary>
        public bool AllowEchoGapIntoSection
        {
            get
            {
                return allowEchoGapIntoSection;
            }
            set
            {
                allowEchoGapIntoSection = value;
            }
        }

        #endregion

        #region Slope Limitation Functionality

        /// <summary>
        /// Both limits stay NaN until SetAttenuationLimits runs, and every comparison against NaN
        /// is false, so TestPoint rejects all points before then.
        /// </summary>
        double minFiberSlope = double.NaN;

        /// <summary>
        /// The fiber slope above which the lsa fit will not be allowed.
        /// </summary>
        /// <remarks>The optical fiber slope is always a negative number. The allowed range is therefore
        /// from minFiberSlope to maxFiberSlope.</remarks>
        public double MinimumAllowedFiberSlope
        {
            get
            {
                return minFiberSlope;
            }
        }

        double maxFiberSlope = double.NaN;
        /// <summary>
        /// The fiber slope below which the lsa fit will not be allowed.
        /// </summary>
        /// <remarks>The optical fiber slope is always a negative number. The allowed range is therefore
        /// from minFiberSlope to maxFiberSlope.</remarks>
        public double MaximumAllowedFiberSlope
        {
            get
            {
                return maxFiberSlope;
            }
        }

        double typicalSlope = double.NaN;

        double minValidSlope = double.NaN;

        /// <summary>
        /// The minimum slope allowed within the zone being Lsaed.
        /// </summary>
        /// <remarks>This value is calculated using the maximum fiber attenuation value.
        /// It is intentionally smaller than the minimum fiber slope.</remarks>
        public double MinimumValidSlope
        {
            get
            {
                return minValidSlope;
            }
        }

        double maxValidSlope = double.NaN;

        /// <summary>
        /// The maximum slope allowed within the zone being Lsaed.
        /// </summary>
        /// <remarks>This value is calculated using the minimum fiber attenuation value. 
        /// It is intentionally greater than the maximum fiber slope.</remarks>
        public double MaximumValidSlope
        {
            get
            {
                return maxValidSlope;
            }
        }

        /// <summary>
        /// Set to 90% of the attenuation span. IsValid widens the valid slope band by up to this
        /// much for short sections.
        /// </summary>
        double extraSlopeMarginForShortSections;
        #endregion

        #region Least Square Analysis - Smart fit functionality

        /// <summary>
        /// The width in number of samples of the RBS pulse.
        /// Used for noise averaging, curve fit, general calculations...
        /// </summary>
        /// <remarks>
        /// This variable does NOT include the samples affected by the saturation time.
        /// </remarks>
        int pulseWidth;

        /// <summary>
        /// The width in number of samples of the RBS pulse.
        /// Used for noise averaging, curve fit, general calculations...
        /// </summary>
        /// <remarks>
        /// This variable does NOT include the samples affected by the saturation time.
        /// </remarks>
        public int PulseWidth
        {
            get
            {
                return pulseWidth;
            }
            set
            {
                pulseWidth = value;
            }
        }

         /// <summary>
         /// Set by Seed through CheckIfSeedZoneIsValid. SmartFit declares a local of the same name,
         /// so that method does not change this field.
         /// </summary>
         bool seedIsValid;
        /// <summary>
        /// A Boolean indicating whether the seed selected has the characteristics of a valid optical fiber.
        /// </summary>
        public bool SeedZoneIsValid
        {
            get
            {
                return seedIsValid;
            }
        }

        /// <summary>
        /// Resets sums and count to zero before a fresh Seed or Fit. Compute divides by count, so
        /// calling it before a point is added gives NaN.
        /// </summary>
        void ClearStatistics()
        {
            sx = 0;
            sy = 0;
            sxx = 0;
            syy = 0;
            sxy = 0;
            count = 0;

            fitIndexes = new List<int>();

            seedIsValid = false;
        }



        protected void ClearValues()
        {
            slope = double.NaN;
            slopeError = double.NaN;
            offset = double.NaN;
            isInNoise = false;
        }

        /// <summary>
        /// Copies fit state back from a backup such as seedLsa. fitIndexes is shared by reference,
        /// so later changes to this fit also change the backup's list.
        /// </summary>
        protected void RestoreFit(RbsSmartLsa backupLsa)
        {
            base.RestoreFit(backupLsa);
            count = backupLsa.count;
            xOffset = backupLsa.xOffset;
            startIndex = backupLsa.startIndex;
            endIndex = backupLsa.endIndex;
            sx = backupLsa.sx;
            sy = backupLsa.sy;
            sxx = backupLsa.sxx;
            syy = backupLsa.syy;
            sxy = backupLsa.sxy;
            meanSqError = backupLsa.meanSqError;
            correlationCoeff = backupLsa.correlationCoeff;
            minRmsErrorThreshold = backupLsa.minRmsErrorThreshold;

            tag = backupLsa.tag;

            fitIndexes = backupLsa.fitIndexes;

            minFiberSlope = backupLsa.minFiberSlope;

            maxFiberSlope = backupLsa.maxFiberSlope;
            
            extraSlopeMarginForShortSections = backupLsa.extraSlopeMarginForShortSections;

            allowEchoGapIntoSection = backupLsa.allowEchoGapIntoSection;

        }

        /// <summary>
        /// LSA algorithmic sequence.
        ///     > select candidate seed index (seedPosition)
        ///     > if invallid candidate seed, try new seed guess (search algorithm)
        ///     > extend section
        ///     > try fit only the points calculated to belong to the fiber section (extract stand alone distribution feature)
        ///     > compare rms of stand alone distribution (part of fiber section) with noise articulated within that section
        ///     > if rms error is the same: keep fit and complete attenuation extracting procedure  
        ///     > if rms error shows rbs trail somewhere in the middle of that section, extrack trail mean level and subdivide section         
        ///     , in subsections.  
        /// </summary>
        /// <param name="seedPosition">The seed point.</param>
        /// <param name="minPosition">The minimum position within which the seed and all Lsa points are accepted.</param>
        /// <param name="maxPosition">The maximum position within which the seed and all Lsa points are accepted.</param>
        /// <param name="singlePulseTrace">The data series upon which the processings must be completed.</param>
        public void SmartFit(double seedPosition, double minPosition, double maxPosition, SinglePulseTrace singlePulseTrace)
        {
            SmartFit(seedPosition, minPosition, maxPosition, singlePulseTrace, minPosition, maxPosition);
        }

        /// <summary>
        /// LSA algorithmic sequence.
        ///     > select candidate seed index (seedPosition)
        ///     > if invallid candidate seed, try new seed guess (search algorithm)
        ///     > extend section
        ///     > try fit only the points calculated to belong to the fiber section (extract stand alone distribution feature)
        ///     > compare rms of stand alone distribution (part of fiber section) with noise articulated within that section
        ///     > if rms error is the same: keep fit and complete attenuation extracting procedure  
        ///     > if rms error shows rbs trail somewhere in the middle of that section, extrack trail mean level and subdivide section         
        ///     , in subsections.  
        /// </summary>
        /// <param name="seedPosition">The seed point.</param>
        /// <param name="minPosition">The minimum position within which the seed and all Lsa points are accepted.</param>
        /// <param name="maxPosition">The maximum position within which the seed and all Lsa points are accepted.</param>
        /// <param name="singlePulseTrace">The data series upon which the processings must be completed.</param>
        /// <param name="projectionLeftPosition">A length value used evaluate section matching. The seed users can define a projection to verify, if a 
        /// determined section belongs to the fiber end or not and so on -> this will be used in the rbs map generation instances.</param>
        /// <param name="projectionRightPosition">A length value used evaluate section matching. The seed users can define a projection to verify, if a 
        /// determined section belongs to the fiber end or not and so on -> this will be used in the rbs map generation instances.</param>
        public void SmartFit(double seedPosition, double minPosition, double maxPosition, SinglePulseTrace singlePulseTrace, double projectionLeftPosition, double projectionRightPosition)
        {

            ClearValues();
            // Both IsValid and the seed noise margin read rmsNoiseLevel, so it must be set before
            // any seed is tried.
            rmsNoiseLevel = singlePulseTrace.RmsNoise;

            /// The Analyzer needs to communicate with the RBS Lsa about the fibers upcoming.
            /// Normal processing is set to be accurate for serial connected fibers through limit values
            /// However, for equipment needing top performance such as the V6000, these limits
            /// can be excessively loose. Thus, the analyzer needs to broadcast to this lsa singular fiber
            /// limits information. This can only be gathered after the IODataPoints steady state values are gathered.
            PhysicalFiberCharacteristics pFiberChar = singlePulseTrace.FirstPhysicalFiberCharacteristics;
            // Slope limits must exist before the first Seed, because IsValid reads them.
            SetAttenuationLimits(pFiberChar);

            /// Ensure that the minPosition and maxPosition parameters are correctly bounded in the range of the RBS.
            maxPosition = Math.Min(maxPosition, pFiberChar.ConvertTimeOfFlightToDistance(singlePulseTrace.RangeEnd - singlePulseTrace.SamplingPeriod));
            minPosition = Math.Max(minPosition, pFiberChar.ConvertTimeOfFlightToDistance(singlePulseTrace.RangeStart + singlePulseTrace.SamplingPeriod));

            // An empty or inverted window, or a seed outside it, ends the call with the values
            // cleared by ClearValues and no section added.
            if (seedPosition < minPosition || seedPosition > maxPosition || minPosition >= maxPosition)
            {
                return;
            }

            int minIndex = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(minPosition));
            int maxIndex = Math.Min(singlePulseTrace.ConvertPositionToSampleIndex(maxPosition), singlePulseTrace.Samples.Length - 1);

            if (minIndex >= maxIndex)
            {
                return;
            }

            double samplingResolution = pFiberChar.ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod);
            double xOffset = singlePulseTrace.ConvertSampleIndexToPosition(0);
            // Clamped so a seed position that maps past the sample array still gives a valid array
            // index.
            int initialGuessIndex = Math.Min(Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(seedPosition)), singlePulseTrace.Samples.Length - 1);
            double[] data = singlePulseTrace.Samples;


            // ------------------ Try to position the seed within the valley right after the start of the RBS tail ------------------> //
            /// The following function seeks for the left border of the RBS valley in order to enhance the fitting process.
            /// The RBS valleys are always the lower part of the curve (they can be ocluded) and are located right after the initial attenuation.
            /// Such condition suggest that after the initial attenuation the RBS has a plateau, plus tail, plus trail. Because of the tail and trail, 
            /// they do not present a constant value. Tail and trail are perturbations upon the RBS and if not taken into account can affect the fit enough
            /// to affect the performance of the analysis systems.
            initialGuessIndex = AdjustSeedPositionForValidRbsLevel(minIndex, ref maxIndex, initialGuessIndex, singlePulseTrace);
            if (initialGuessIndex < 0)
            {
                return;
            }

            // Pulse width as a sample count. For example, a 100 m pulse at 0.5 m resolution gives
            // 200 samples.
            pulseWidth = (int)Math.Round(singlePulseTrace.PulseWidth / samplingResolution);

            // Calculate the initial fitting length based on the number of points in an optical pulse for minimum fit.
            int fitLength = Math.Max(2, Math.Min((2 * pulseWidth), (maxIndex - minIndex) / 3));

            int tempStartIndex = Math.Max(0, initialGuessIndex - fitLength);
            // Saturated samples at the start are skipped, and fitLength shrinks by one for each.
            // If every sample up to maxIndex is saturated, there is nothing to fit.
            while (tempStartIndex < maxIndex && data[tempStartIndex] > singlePulseTrace.SaturationLevel)
            {
                tempStartIndex++;
                fitLength--;
            }

            if (tempStartIndex == maxIndex)
            {
                return;
            }

            bool seedIsValid = false;
            // Try to see if we can simply extract the fiber reflections
            int left = initialGuessIndex;

            double typicalSlopeInSampleIndex = ((Trace)singlePulseTrace).FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation * samplingResolution;

            // Margin in dB from adding six times the noise power to the seed level, on a 5·log10
            // scale. Over strong backscatter the margin is small; near noise it grows.
            double rms = 5 * Math.Log10(Math.Pow(10, (data[initialGuessIndex] / 5)) + 6 * Math.Pow(10, ((Trace)singlePulseTrace).RmsNoise / 5)) - data[initialGuessIndex];

            // Grows left while samples stay within the margin of a line with the typical slope
            // through the seed, for at most 2 pulse widths.
            while (left > minIndex && (Math.Abs(data[left - 1] - (typicalSlopeInSampleIndex * (initialGuessIndex - left + 1)) - data[initialGuessIndex]) < rms) && left > initialGuessIndex - 2 * pulseWidth)
            {
                left--;
            }

            int right = initialGuessIndex;

            // The same test to the right. The slope term has the opposite sign because the trace
            // falls with distance.
            while (right < maxIndex && (Math.Abs(data[right + 1] + (typicalSlopeInSampleIndex * (right + 1 - initialGuessIndex)) - data[initialGuessIndex]) < rms) && right < initialGuessIndex + 2 * pulseWidth)
            {
                right++;
            }

            // This quick seed is tried only when the flat stretch is shorter than 2 pulse widths.
            if (right - left < 2 * pulseWidth)
            {
                Seed(left, right, data, samplingResolution, xOffset);
                seedIsValid = IsValid(data[right], pulseWidth);
            }

            // Proceed below with search algorithm in order to detect appropriate seed point characteristics.
            if (!seedIsValid)
            {
                // If saturation trimming left the fit length below a third of a pulse, the search
                // below is not run.
                if (3 * fitLength < pulseWidth)
                {
                    ClearValues();
                    return;
                }

                int sign = -1;
                int amount = Math.Max(fitLength, pulseWidth / 3);
                int currentAmount = 0;
                // Up to 9 trials alternating around the first guess: 0, -a, +a, -2a, +2a, and so
                // on, where a is amount.
                int count = 9;

                while (!seedIsValid && count > 0)
                {
                    // Calculate the current guessIndex point with the accumulation of points and the direction the search is processed.
                    int guessIndex = initialGuessIndex + currentAmount * sign;
                    sign = -sign;
                    count--;

                    if (count % 2 == 0)
                    {
                        currentAmount += amount;
                    }

                    if (guessIndex >= minIndex && guessIndex <= maxIndex)
                    {
                        int startIndex = Math.Max(minIndex, guessIndex - fitLength / 2);
                        // 2 * fitLength / 2 is integer division, so an odd fitLength gives a
                        // window one sample shorter.
                        int stopIndex = Math.Min(maxIndex, startIndex + 2 * fitLength / 2);

                        Seed(startIndex, stopIndex, data, samplingResolution, xOffset);

                        seedIsValid = IsValid(data[stopIndex], pulseWidth);
                        if (!seedIsValid && mean < (((Trace)singlePulseTrace).RmsNoise + 2.38) &&
                            mean > (((Trace)singlePulseTrace).RmsNoise + 5.5 * Math.Log10(9.0 / (stopIndex - startIndex + 1))))
                        {
                            // This section might be too short for RBS slope estimation.
                            // Keep it as no-slope RBS section.
                            offset = mean;
                            slope = 0;
                            slopeError = double.NaN;
                        }
                    }
                }

            }
            // ------------------ Try to position the seed within the valley right after the start of the RBS tail ------------------< //

            // Clone this object and keep it as the seedLsa.
            seedLsa = (RbsSmartLsa)this.Clone();
            // Update seedLsa start and end positions
            seedLsa.startPosition = singlePulseTrace.ConvertSampleIndexToPosition(seedLsa.startIndex);
            seedLsa.endPosition = singlePulseTrace.ConvertSampleIndexToPosition(seedLsa.endIndex);
            // The intercept is moved from the x origin to startPosition, because Get(double)
            // measures x from startPosition.
            seedLsa.offset += seedLsa.startPosition * seedLsa.slope;

            if (!seedIsValid)
            {
                ClearValues();
                return;
            }


            // Once considered a valid seed, try to extend the Lsa section

            // First calculate two Lsa conditions:
            // 1) section to be shortened - max retreat - y-axis
            // 2) section to be lengthened - max gap - x-axis
            double rateOfChangeOffset, rateOfChangeSlope;

            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];

            // Combined time constant of the two filter bandwidths, as the root sum of squares of
            // 1/(2πf).
            rateOfChangeOffset = Math.Sqrt(1 / Math.Pow(2 * Math.PI * acqData.HighBandwidthFilter, 2) +
                1 / Math.Pow(2 * Math.PI * acqData.Bandwidth, 2));

            rateOfChangeSlope = pFiberChar.ConvertTimeOfFlightToDistance(rateOfChangeOffset);

            // Gaps are capped at 1.5 pulse widths and never fall below 4 samples or 20 filter time
            // constants. Without echo gaps allowed, the cap is a third of a pulse.
            double maxGap = Math.Min(1.5 * singlePulseTrace.PulseWidth, Math.Max(20 * rateOfChangeSlope, 4 * samplingResolution));

            if (!allowEchoGapIntoSection)
            {
                maxGap = Math.Min(maxGap, singlePulseTrace.PulseWidth / 3);
            }

            // TestPoint never lets the RMS threshold drop below twice the seed error, so a very
            // clean seed does not block extension.
            minRmsErrorThreshold = 2 * RmsError;

            Extend(minIndex, maxIndex, singlePulseTrace.Samples, (int)Math.Round(maxGap / samplingResolution), (int)Math.Round(singlePulseTrace.PulseWidth / samplingResolution));

            // Update startPosition and endPosition before applying the minimum RMS criteria
            startPosition = singlePulseTrace.ConvertSampleIndexToPosition(startIndex);
            endPosition = singlePulseTrace.ConvertSampleIndexToPosition(endIndex);
            // Moves the intercept to startPosition, matching the rebase done for seedLsa.
            offset += startPosition * slope;

            // Four or fewer samples after extension give no result values, but a section is still
            // added below.
            if (endIndex - startIndex <= 3)
            {
                ClearValues();
            }
            else
            {

                // Should we ignore slope and use a fixed level instead?
                useMeanLevel = false;

                bool rmsErrorIsValid;
                if (!IsValid(data[endIndex], pulseWidth, out rmsErrorIsValid))
                {
                    // RMS is fine but slope is not, and the level is more than 3 dB above noise,
                    // so a flat mean level is reported.
                    if (rmsErrorIsValid && data[endIndex] > (rmsNoiseLevel + 3))
                    {
                        useMeanLevel = true;
                    }
                    else
                    {
                        ClearValues();
                        // Otherwise the extension is dropped and the seed's mean level is used.
                        RestoreFit(seedLsa);
                        slope = 0;
                        slopeError = 0;
                        offset = mean;
                    }
                }
                else
                {
                    double projectionError = double.NaN;
                    bool useProjectedLevel = true;
                    if (!double.IsNaN(projectionLeftPosition))
                    {
                        // Projection tolerance is the largest loss the fiber could have between
                        // the section's middle and the projected position.
                        projectionError = Math.Abs(pFiberChar.MaximumFiberAttenuation * (projectionLeftPosition - (endPosition + startPosition) / 2));
                        useProjectedLevel &= (( GetProjectedLevelError(projectionLeftPosition) ) > projectionError);
                    }
                    if (!double.IsNaN(projectionRightPosition))
                    {
                        projectionError = Math.Abs(pFiberChar.MaximumFiberAttenuation * (projectionRightPosition - (endPosition + startPosition) / 2));
                        useProjectedLevel &= ((GetProjectedLevelError(projectionRightPosition)) > projectionError);
                    }

                    // A mean level is used only if at least one projection was given and every
                    // given projection missed by more than its tolerance.
                    useMeanLevel = useProjectedLevel && !double.IsNaN(projectionError);

                }
                if (useMeanLevel)
                {
                    slope = 0;
                    slopeError = 0;
                    offset = mean;
                }
            }

            // Ok, so we have something here! (hopefully)
            rbsSections.Add(new Olm.SignalProcessing.RbsSection(startPosition, endPosition, singlePulseTrace));

        }

        /// <summary>
        /// Moves the seed to the left edge of the valley: the first samples at or below a line
        /// falling from 60 dB at the typical attenuation. Returns -1 if no such sample exists.
        /// </summary>
        int AdjustSeedPositionForValidRbsLevel(int minIndex, ref int maxIndex, int initialGuessIndex, SinglePulseTrace singlePulseTrace)
        {
            /// The initial guess index and the bundle {minIndex, maxIndex}, bundle of indexes that established the minimum and maximum valid indexes
            /// respectivelly are given as starting variables. The function has the goal to detect the left border of the rbs valley and place the out position (returnIndex)
            /// at that location.

            // Calculate compare values to evaluate the rbs pulse.
            double deltaProjection = 3 * singlePulseTrace.AcquisitionDatas[0].HighBandwidthFilteredRawDataRmsNoise * singlePulseTrace.AcquisitionDatas[0].NormalizationFactor;
            double[] data = singlePulseTrace.Samples;

            // Evaluate the guess point in order to get its power level.
            double releventPointLevel = Math.Min(60, data[initialGuessIndex]);
            // Margin in dB from adding three times the normalized filtered noise to the guess
            // level.
            double releventPointDelta = 5 * Math.Log10(Math.Pow(10, releventPointLevel / 5) + deltaProjection) - releventPointLevel;

            // Steps to construct the search mask;
            double samplingResolution = singlePulseTrace.ConvertSampleIndexToPosition(1) - singlePulseTrace.ConvertSampleIndexToPosition(0);
            double typicalFibreAttenuation = ((Trace)singlePulseTrace).FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation;

            // Compare if the guess point is located in a valid region.
            double valuePositionSelectionSearch = 60 - singlePulseTrace.ConvertSampleIndexToPosition(maxIndex) * typicalFibreAttenuation + 0.25 + releventPointDelta;
            // Moves maxIndex left past samples above the expected line, so the window end lies on
            // fiber level. The caller sees the change through ref.
            while (data[maxIndex] > valuePositionSelectionSearch && maxIndex > minIndex)
            {
                maxIndex = maxIndex - 1;
                valuePositionSelectionSearch += samplingResolution * typicalFibreAttenuation;
            }
            initialGuessIndex = Math.Min(initialGuessIndex, maxIndex);

            // Search Left: seek the left border of the valley (zone of interest)
            valuePositionSelectionSearch = 60 - singlePulseTrace.ConvertSampleIndexToPosition(initialGuessIndex) * typicalFibreAttenuation + 0.25 + releventPointDelta;
            int mIndex = initialGuessIndex;
            while (data[mIndex] > valuePositionSelectionSearch && mIndex > minIndex)
            {
                mIndex--;
                valuePositionSelectionSearch += samplingResolution * typicalFibreAttenuation;
            }

            // Search Right: seek the right border of the valley (zone of interest)
            if (data[mIndex] > valuePositionSelectionSearch)
            {
                valuePositionSelectionSearch = 60 - singlePulseTrace.ConvertSampleIndexToPosition(initialGuessIndex) * typicalFibreAttenuation + 0.25 + releventPointDelta;
                mIndex = initialGuessIndex + 1;
                while (data[mIndex] > valuePositionSelectionSearch && mIndex < maxIndex)
                {
                    mIndex++;
                    valuePositionSelectionSearch -= samplingResolution * typicalFibreAttenuation;
                }
            }

            // If a solution was found
            if (data[mIndex] <= valuePositionSelectionSearch)
            {
                // Near the window end, the lowest sample among the last 10 is chosen instead,
                // stopping at the first rise larger than the margin.
                if (mIndex >= maxIndex - 2)
                {
                    int currentBestValue, currentValue;
                    currentBestValue = currentValue = mIndex;
                    while (currentValue > Math.Max(minIndex, maxIndex - 10) && data[currentValue] <= data[currentBestValue] + releventPointDelta)
                    {
                        currentValue--;
                        if (currentValue >= 0 && data[currentValue] < data[currentBestValue])
                        {
                            currentBestValue = currentValue;
                        }
                    }

                    mIndex = currentBestValue;
                }
                return mIndex;
            }

            return -1;
        }

        /// <summary>
        /// Sets the minimum and maximum slope values expected within the section being analyzed.
        /// </summary>
        /// <remarks>
        /// The other slopes, i.e. those outside this range, indicate poor performance of the Lsa and indicate
        /// a bad local minimum, which should not be reported in the user visible RBS. 
        /// </remarks>
        public void SetAttenuationLimits(PhysicalFiberCharacteristics fiberCharacteristics)
        {

            double fiberSlopeRange = fiberCharacteristics.MaximumFiberAttenuation - fiberCharacteristics.MinimumFiberAttenuation;
            // Slopes are negative. The allowed band extends half the attenuation span beyond each
            // limit, and minFiberSlope is never above 0. For example, with attenuation 0.2 to 0.4,
            // the band is -0.5 to -0.1.
            minFiberSlope = Math.Min(0d, -fiberCharacteristics.MinimumFiberAttenuation + 0.5 * fiberSlopeRange);
            maxFiberSlope = -fiberCharacteristics.MaximumFiberAttenuation - 0.5 * fiberSlopeRange;
            typicalSlope = -fiberCharacteristics.TypicalFiberAttenuation;

            extraSlopeMarginForShortSections = fiberSlopeRange * 0.9;
        }

        /// <summary>
        /// Determines if the fit satisfies the lower RMS threshold for valid data.
        /// </summary>
        public bool IsValid(double sample, int shortLength)
        {
            bool rmsErrorIsValid;
            return IsValid(sample, shortLength, out rmsErrorIsValid);
        }


        /// <summary>
        /// Determines if the fit satisfies the lower RMS threshold for valid data.
        /// </summary>
        bool IsValid(double sample, int shortLength, out bool rmsErrorIsValid)
        {

            // Section length in multiples of shortLength. Up to one multiple gets the full extra
            // margin, which shrinks linearly to none at six multiples.
            double sectionLengthMultiplier = (double)(endIndex - startIndex) / (double)shortLength;
            double slopeCorrectionFactor = 1 - Math.Min(Math.Max(0, sectionLengthMultiplier - 1), 5) / 5;

        
            minValidSlope = minFiberSlope + slopeCorrectionFactor * extraSlopeMarginForShortSections;

            maxValidSlope = maxFiberSlope - slopeCorrectionFactor * extraSlopeMarginForShortSections;

            // The slope is valid if its 3-sigma interval overlaps the widened band.
            bool slopeIsValid = slope + 3 * slopeError > maxValidSlope &&
                slope - 3 * slopeError < minValidSlope;

            double rmsMinimumLevel = rmsNoiseLevel + 2.4;
            // Add the source noise contribuition to the rms noise level if the RBS level is not so low.
            if (sample > rmsMinimumLevel)
            {
                double rbsLevel = Math.Pow(10, sample / 5);
                double rmsLevel = Math.Pow(10, rmsNoiseLevel / 5);
                // Over strong backscatter, the RMS floor is the dB ripple caused by half the noise
                // power above and below the level.
                rmsMinimumLevel = 5 * Math.Log10((rbsLevel + rmsLevel / 2) / (rbsLevel - rmsLevel / 2));
            }

            double maximumRmsError = Math.Max(0.012, 6 * rmsMinimumLevel);

            rmsErrorIsValid = RmsError < maximumRmsError;

            // The mean must also lie above the noise level, so a fit in noise is rejected.
            return slopeIsValid && rmsErrorIsValid && mean > rmsNoiseLevel;
        }
        #endregion

        #region Least Square Analysis - complimentary fit functionality

        /// <summary>
        /// Least Square Analysis - smart fit functionality.
        /// </summary>
        /// <param name="startIndex">The index of the start point.</param>
        /// <param name="endIndex">The index of the end point.</param>
        /// <param name="data">The raw datapoints.</param>
        /// <param name="dx">The sampling resolution.</param>
        public void SmartFit(int startIndex, int endIndex, int leftLimit, int rightLimit, int maxGapWidth, double[] data, double dx, double xOffset)
        {
            Seed(startIndex, endIndex, data, dx, xOffset);
            Extend(leftLimit, rightLimit, data, maxGapWidth, maxGapWidth);

            // Uses samplingResolution, which Seed sets from dx.
            startPosition = this.startIndex * samplingResolution + xOffset;
            endPosition = this.endIndex * samplingResolution + xOffset;
        }

        public void Seed(RbsLsa lsa)
        {
            // Only a single-section RbsLsa can be a seed, since one trace supplies both the
            // indexes and the samples.
            if (lsa.RbsSections == null || lsa.RbsSections.Count != 1)
            {
                throw new ArgumentException("RbsLsa argument not suitable for use as a seed for SmartLsa.");
            }
            SinglePulseTrace singlePulseTrace = lsa.RbsSections[0].SinglePulseTrace;
            int startIndex = singlePulseTrace.ConvertPositionToSampleIndex(lsa.StartPosition);
            int endIndex = singlePulseTrace.ConvertPositionToSampleIndex(lsa.EndPosition);
            double offset = singlePulseTrace.ConvertSampleIndexToPosition(0);
            double dx = singlePulseTrace.ConvertSampleIndexToPosition(1) - offset;
            Seed(startIndex, endIndex, singlePulseTrace.Samples, dx, offset, false);
        }

        /// <summary>
        /// Least Square Analysis - smart fit functionality - seed the starting conditions for the linearization.
        /// </summary>
        /// <param name="startIndex">The index of the start point.</param>
        /// <param name="endIndex">The index of the end point.</param>
        /// <param name="data">The raw datapoints.</param>
        /// <param name="dx">The sampling resolution.</param>
        public void Seed(int startIndex, int endIndex, double[] data, double dx, double xOffset)
        {
            Seed(startIndex, endIndex, data, dx, xOffset, false);
        }

        /// <summary>
        /// Least Square Analysis - smart fit functionality - seed the starting conditions for the linearization.
        /// </summary>
        /// <param name="startIndex">The index of the start point.</param>
        /// <param name="endIndex">The index of the end point.</param>
        /// <param name="data">The raw datapoints.</param>
        /// <param name="dx">The sampling resolution.</param>
        /// <param name="useMeanFit">True if the fit to the mean level is to be used, false otherwise.</param>
        public void Seed(int startIndex, int endIndex, double[] data, double dx, double xOffset, bool useMeanFit)
        {
            ClearStatistics();

            this.xOffset = (float)xOffset;
            this.samplingResolution = dx;
            this.startIndex = startIndex;
            this.endIndex = endIndex;

            count = endIndex - startIndex + 1;
            for (int i = startIndex; i <= endIndex; i++)
            {
                double x = i * samplingResolution + xOffset;
                double y = data[i];
                sx += x;
                sy += y;
                sxx += x * x;
                syy += y * y;
                sxy += x * y;
                fitIndexes.Add(i);
            }

            Compute();

            if (useMeanFit)
            {
                slope = 0;
                slopeError = double.NaN;
                offset = mean;
            }

            seedIsValid = CheckIfSeedZoneIsValid(startIndex, endIndex, data);

        }

        /// <summary>
        /// Determines if the seed is valid.
        /// </summary>
        /// <param name="startIndex">The data sample index of the seed start location.</param>
        /// <param name="endIndex">The data sample index of the seed end location.</param>
        /// <param name="data">The datasamples within the fit.</param>
        /// <returns>True if the seed is valid. False otherwise.</returns>
        bool CheckIfSeedZoneIsValid(int startIndex, int endIndex, double[] data)
        {

            // Window of at most 1.5 pulse widths, so a local bulge in the residual is not averaged
            // away over a long seed.
            int seedMaximumLength = Math.Min(endIndex - startIndex + 1, (int)(1.5 * pulseWidth));

            CircularStatBuffer statBuffer = new CircularStatBuffer(seedMaximumLength);
            // The threshold scales with 1/sqrt(window) to match the noise of a mean. Pulses under
            // 3 distance units use 8 instead of 6.
            double localErrorThreshold = 6 * rmsError / Math.Sqrt(seedMaximumLength);

            if (pulseWidth * samplingResolution < 3)
            {
                localErrorThreshold = 8 * rmsError / Math.Sqrt(seedMaximumLength);
            }


            for (int i = startIndex; i <= endIndex; i++)
            {
                double delta = data[i] - Get(i);
                statBuffer.Set(delta);
                // Only positive mean residuals fail the seed, which catches data rising above the
                // line.
                if (statBuffer.Mean > localErrorThreshold)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Least Square Analysis Fit.
        /// </summary>
        /// <param name="x">The x coordinates.</param>
        /// <param name="y">The y coordinates.</param>
        public void Fit(float[] x, float[] y)
        {
            ClearStatistics();

            // Assumes evenly spaced x and at least two points; x[1] is read without a check.
            this.xOffset = x[0];
            this.samplingResolution = x[1] - x[0];
            this.startIndex = 0;
            this.endIndex = x.Length - 1;

            count = 0;

            while (count < x.Length)
            {
                double xVal = x[count];
                double yVal = y[count];
                sx += xVal;
                sy += yVal;
                sxx += xVal * xVal;
                syy += yVal * yVal;
                sxy += xVal * yVal;
                count++;
            }

            Compute();
        }

        /// <summary>
        /// Extends the fit on to the data.
        /// </summary>
        public void Extend(int leftLimit, int rightLimit, double[] data, int maxGapWidth, int maxRetreatWidth)
        {
            // Grows both sides one sample at a time, alternating, until each hits its limit or
            // goes maxGapWidth samples past its last good guess point.
            int currentLeft = startIndex - 1;
            int currentRight = endIndex + 1;

            int initStartIndex = startIndex;
            int initEndIndex = endIndex;
            int leftLastAcceptableGuessPoint = currentLeft;
            int rightLastAcceptableGuessPoint = currentRight;

            bool leftClusterIsRejected = false;
            bool rightClusterIsRejected = false;
            bool leftFitIsStopped = false;
            bool rightFitIsStopped = false;
            minRmsError = double.MaxValue;

            smoothedDeltaError = new CircularBuffer(pulseWidth);

            while (!leftFitIsStopped || !rightFitIsStopped)
            {
                if (!leftFitIsStopped)
                {
                    if (currentLeft >= leftLimit && (Math.Abs(leftLastAcceptableGuessPoint - currentLeft) < maxGapWidth))
                    {
                        if (TestPoint(currentLeft, data, ref leftLastAcceptableGuessPoint, ref leftClusterIsRejected))
                        {
                            startIndex = currentLeft;
                        }
                        currentLeft--;
                    }
                    else
                    {
                        leftFitIsStopped = true;

                        // back the fit up to the last accepted guess point
                        int index = currentLeft;
                        // Points tested past the last accepted index were already added to the
                        // sums, so they are removed again here.
                        while (index + 1 < startIndex)
                        {
                            index++;
                            Remove(index * samplingResolution + xOffset, data[index]);
                            fitIndexes.Remove(index);

                        }


                    }
                }

                if (!rightFitIsStopped)
                {
                    if (currentRight <= rightLimit && (Math.Abs(rightLastAcceptableGuessPoint - currentRight) < maxGapWidth))
                    {
                        if (TestPoint(currentRight, data, ref rightLastAcceptableGuessPoint, ref rightClusterIsRejected))
                        {
                            endIndex = currentRight;
                        }
                        currentRight++;
                    }
                    else
                    {
                        rightFitIsStopped = true;

                        int index = currentRight;
                        while (index - 1 > endIndex)
                        {
                            index--;
                            Remove(index * samplingResolution + xOffset, data[index]);
                            fitIndexes.Remove(index);
                        }
                    }
                }
            }

           
        }

        CircularBuffer smoothedDeltaError;

        void InitializeSmoothedDeltaError(int startIndex, int stopIndex, double[] data)
        {
            smoothedDeltaError = new CircularBuffer(pulseWidth);
            double delta=double.NaN;
            for (int i = startIndex; i <= stopIndex; i++)
            {
                delta = data[i] - Get(i);

                smoothedDeltaError.Set(delta);
            }
            
            // A section shorter than a pulse is padded with the last residual, so the buffer mean
            // is not diluted.
            if((stopIndex + 1 - startIndex)< pulseWidth)
            {
                for (int i = stopIndex + 1; i - startIndex < pulseWidth; i++)
                {
                    smoothedDeltaError.Set(delta);
                }
            }
        }

        public void ExtendLeft(int leftLimit, double[] data, int maxGapWidth, int maxRetreatWidth)
        {

            int currentLeft = startIndex - 1;
            int currentRight = endIndex + 1;

            int initStartIndex = startIndex;
            int initEndIndex = endIndex;
            int middleIndex = (endIndex - startIndex) / 2;
            int leftLastAcceptableGuessPoint = currentLeft;
            int rightLastAcceptableGuessPoint = currentRight;

            bool leftClusterIsRejected = false;
            bool leftFitIsStopped = false;
            minRmsError = double.MaxValue;

            stopCriteria = false;

            InitializeSmoothedDeltaError(startIndex, Math.Min(data.Length - 1, startIndex + pulseWidth - 1), data);


            while (!leftFitIsStopped)
            {
                if (currentLeft >= leftLimit && (Math.Abs(leftLastAcceptableGuessPoint - currentLeft) < maxGapWidth))
                {
                    if (TestPoint(currentLeft, data, ref leftLastAcceptableGuessPoint, ref leftClusterIsRejected))
                    {
                        startIndex = currentLeft;
                    }
                    currentLeft--;
                }
                else
                {
                    leftFitIsStopped = true;

                    // back the fit up to the last accepted guess point
                    int index = currentLeft;
                    while (index + 1 < startIndex)
                    {
                        index++;
                        Remove(index * samplingResolution + xOffset, data[index]);
                        fitIndexes.Remove(index);

                    }

                    // Retreat can reach at most maxRetreatWidth samples inward and never past the
                    // section's midpoint.
                    int limit = Math.Min(index + maxRetreatWidth, endIndex-middleIndex);
                    // Perform the final retreat on the initial section.
                    if (index < limit && (!slopeCriteria && rmsCriteria))
                    {
                        index++;
                        while (index < limit && data[index] > Get(index))
                        {
                            Remove(index * samplingResolution + xOffset, data[index]);
                            fitIndexes.Remove(index);
                            index++;
                        }
                        startIndex = index;
                    }
                }
            }
        }

        public void ExtendRight(int rightLimit, double[] data, int maxGapWidth, int maxRetreatWidth)
        {
            int currentLeft = startIndex - 1;
            int currentRight = endIndex + 1;

            int initStartIndex = startIndex;
            int initEndIndex = currentRight;

            int rightLastAcceptableGuessPoint = currentRight;

            bool rightClusterIsRejected = false;
            bool rightFitIsStopped = false;
            minRmsError = double.MaxValue;

            stopCriteria = false;

            InitializeSmoothedDeltaError(Math.Max(0, currentRight - pulseWidth + 1), Math.Min(rightLimit, currentRight), data);

                while (!rightFitIsStopped)
            {
                if (currentRight <= rightLimit && (Math.Abs(rightLastAcceptableGuessPoint - currentRight) < maxGapWidth) && !stopCriteria)
                {
                    if (TestPoint(currentRight, data, ref rightLastAcceptableGuessPoint, ref rightClusterIsRejected))
                    {
                        endIndex = currentRight;
                    }
                    currentRight++;
                }
                else
                {
                    rightFitIsStopped = true;

                    int index = currentRight;
                    while (index - 1 > endIndex)
                    {
                        index--;
                        Remove(index * samplingResolution + xOffset, data[index]);
                        fitIndexes.Remove(index);
                    }
                }
            }
        }


        bool rmsCriteria;
        bool slopeCriteria;
        bool deltaCriteria;
        bool stopCriteria;

        bool TestPoint(int index, double[] data, ref int lastAcceptableGuessPoint, ref bool rejectCluster)
        {
            double tempRmsError;
            double rmsThresholdRatio = 1.1;

            // The threshold is based on the lowest RMS seen in this extension, plus 10%, and never
            // below minRmsErrorThreshold.
            tempRmsError = Math.Max(RmsError, minRmsErrorThreshold);
            minRmsError = Math.Min(minRmsError, tempRmsError);

            double rmsErrorThreshold = minRmsError * rmsThresholdRatio;

            double tempSlope = slope;
            
            bool pointAccepted = false;

            double x = index * samplingResolution + xOffset;
            double delta = data[index] - Get(index);

            // The residual is measured against the fit before the point is added, then the point
            // is always added, accepted or not, and removed later if the extension ends beyond it.
            smoothedDeltaError.Set(delta);
            Add(x, data[index]);
            fitIndexes.Add(index);
            
            rmsCriteria = RmsError < rmsErrorThreshold;

            double result = Math.Abs(Slope - typicalSlope)-Math.Abs(tempSlope - typicalSlope);

            slopeCriteria = Slope < MinimumAllowedFiberSlope + slopeError && Slope > MaximumAllowedFiberSlope - slopeError;

            double deltaCriteriaRangeUpperThreshold = 2 * minRmsError;

            deltaCriteria = Math.Abs(delta) < deltaCriteriaRangeUpperThreshold;

            bool smoothedDeltaIsExceeded = smoothedDeltaError.Mean >= deltaCriteriaRangeUpperThreshold;
            pointAccepted = rmsCriteria && slopeCriteria && deltaCriteria && !stopCriteria;

            // A rejected point still counts as a guess point if it moved the slope toward typical,
            // unless the smoothed residual is too large. This lets extension bridge short noise.
            bool isGuessPoint = !smoothedDeltaIsExceeded && (pointAccepted || result < 0) ;
            if (isGuessPoint)
            {
                lastAcceptableGuessPoint = index;
            }
            else
            {
                tempSlope = slope;
            }

            return pointAccepted;

        }

        void Extend(int limit, double[] data, double maxGapWidth, ref int indexToExtend, int direction)
        {
            // Walks outward using a gap given in distance units, unlike the public Extend, which
            // uses samples.
            int lastIndex = indexToExtend + direction;
            int lastGuessableIndex = indexToExtend;

            while ((direction < 0 && lastIndex >= limit || direction > 0 && lastIndex <= limit) &&
                Math.Abs(lastGuessableIndex - lastIndex) * samplingResolution < maxGapWidth)
            {

                double rmsErrorThreshold = RmsError;

                double x = lastIndex * samplingResolution + xOffset;

                if (Math.Abs(data[lastIndex] - Get(x)) < 2 * rmsErrorThreshold)
                {
                    Add(x, data[lastIndex]);
                    if (RmsError < rmsErrorThreshold * 1.1)
                    {
                        indexToExtend = lastIndex;
                        fitIndexes.Add(lastIndex);
                        lastGuessableIndex = lastIndex;
                    }
                    else
                    {
                        Remove(x, data[lastIndex]);
                    }
                }
                else
                {
                    Math.Abs(data[lastIndex] - Get(x));
                }

                lastIndex += direction;
            }
        }

        /// <summary>
        /// Least Square Analysis - smart fit functionality - Adds a point to the fit.
        /// </summary>
        /// <param name="x">The x position.</param>
        /// <param name="y">The y position.</param>
        public void Add(double x, double y)
        {
            count++;

            sx += x;
            sy += y;
            sxx += x * x;
            syy += y * y;
            sxy += x * y;

            Compute();
        }

        /// <summary>
        /// Least Square Analysis - smart fit functionality - removes a point from the fit.
        /// </summary>
        /// <param name="x">The x position.</param>
        /// <param name="y">The y position.</param>
        public void Remove(double x, double y)
        {
            count--;

            sx -= x;
            sy -= y;
            sxx -= x * x;
            syy -= y * y;
            sxy -= x * y;

            Compute();
        }

        /// <summary>
        /// Least Square Analysis - smart fit functionality - gets the y value from a given index.
        /// </summary>
        public double Get(int i)
        {
            // The x origin here is the absolute position, while Get(double) measures from
            // startPosition, so the two give different results once offset has been rebased.
            return slope * (i * samplingResolution + xOffset) + offset;
        }


        /// <summary>
        /// Least Square Analysis - smart fit functionality - Returns the y value given an x position.
        /// </summary>
        /// <param name="x">The x position.</param>
        public double Get(double x)
        {
            return slope * (x - startPosition) + offset;
        }

        /// <summary>
        /// Least Square Analysis - smart fit functionality - Returns the y values given an array of x values.
        /// </summary>
        /// <param name="x">The x values.</param>
        public double[] Get(double[] x)
        {
            double[] y = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                y[i] = slope * (x[i] - startPosition) + offset;
            }
            return y;
        }

        void Compute()
        {
            // Centered sums: sxx4 = Σ(x−x̄)², sxy2 = Σ(x−x̄)(y−ȳ). With one point, sxx4 is 0 and
            // the slope becomes NaN or infinite.
            double sxx2 = sxx - sx * sx / count;
            double sxx4 = sxx - sx * sx / count;
            double syy2 = syy - sy * sy / count;
            double sxy2 = sxy - sx * sy / count;

            slope = sxy2 / sxx4;
            // Intercept at x = 0 in the absolute coordinates used to build the sums.
            offset = (sxx * sy - sx * sxy) / count / sxx4;
            mean = sy / count;

            // This is r², so it runs from 0 to 1. Rounding can make meanSqError slightly negative,
            // which is why it is clamped to 0 below.
            correlationCoeff = sxy2 * sxy2 / sxx4 / syy2;
            meanSqError = syy2 * (1 - correlationCoeff) / count;

            if (meanSqError > 0)
            {
                rmsError = Math.Sqrt(meanSqError);
            }
            else
            {
                rmsError = 0;
            }

            slopeError = Lsa.ComputeMaximumSlopeError(rmsError, count, samplingResolution);
        }
        #endregion

        #region Extra boiler plate

        public RbsSmartLsa seedLsa;
        public List<RbsSmartLsa> seedLsaTrials;
        #endregion
    }
}
