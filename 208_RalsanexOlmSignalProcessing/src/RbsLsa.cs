/*
 * Fits a line, or a flat or default-slope mean level, to a stretch of a single-pulse OTDR trace,
 * and answers level, loss and error queries from that fit. The public Fit picks its method from
 * SNR figures taken at both ends of the zone. It fits either the dB samples directly or the linear
 * summed samples converted back to dB, may shorten the zone to where the signal still clears an
 * SNR limit, and falls back to a mean level when the slope is not plausible. ValueFit and its
 * variants hold every read at rmsNoiseLevel or above, and ComputeSectionLoss and
 * GetProjectedLevelError build on them. MergeRbsLsa refits the pooled sections of two fits from
 * closed-form least-squares sums and keeps the result only if it beats both fits. State sits in
 * protected fields that Fit, ForceMeanFit and RestoreFit overwrite as a whole.
 */
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;
namespace Ralsanex.Olm.SignalProcessing
{
    internal class RbsLsa : ICloneable
    {
        /// <summary>
        /// Level of the fit at startPosition; the line is read as offset + slope * (position -
        /// startPosition).
        /// </summary>
        protected double offset;
        /// <summary>
        /// Change of level per unit of position; ToString shows it multiplied by 1000 with a dB/km
        /// suffix. NaN when the fit keeps only a level.
        /// </summary>
        protected double slope;
        protected double mean;
        /// <summary>
        /// Position step between fitted samples: the zone length divided by the index span. It
        /// becomes NaN after merging fits whose steps differ.
        /// </summary>
        protected double samplingResolution;
        /// <summary>
        /// Bound on the slope error; multiplied by the distance from the zone centre it gives the
        /// projection error. NaN means no usable slope.
        /// </summary>
        protected double slopeError;
        /// <summary>
        /// Floor below which ValueFit never reports a level; Fit and ForceMeanFit set it to the
        /// trace's RmsNoise.
        /// </summary>
        protected double rmsNoiseLevel;
        /// <summary>
        /// True when the line was fitted on the linear summed samples and then converted to dB.
        /// </summary>
        private bool fitOnLinearData;
        protected bool useMeanLevel;
        protected double rmsError;
        /// <summary>
        /// Number of sign changes of the residuals, counted by ComputeFitError; few crossings on a
        /// long zone mark a systematic misfit.
        /// </summary>
        private int crossings;
        private double dataNormalizationFactor;
        protected double startPosition;
        protected double endPosition;
        protected List<RbsSection> rbsSections;
        /// <summary>
        /// NaN unless Fit finds the first sample that drops below the line after a start well above
        /// it.
        /// </summary>
        private double estimatedEndOfTailingPosition;
        /// <summary>
        /// When set, ReplaceFitByMeanForLowSnr gives the mean level the fiber's negative typical
        /// attenuation as slope instead of zero.
        /// </summary>
        private bool useDefaultSlopeForMeanFit;
        protected bool isInNoise;
        /// <summary>
        /// Set when the acquisition has no summed samples, so all work must stay on the dB samples.
        /// </summary>
        protected bool forbidLineairFit;
        /// <summary>
        /// Creates an empty fit whose numeric fields stay 0 until a Fit method runs; MergeRbsLsa
        /// uses one as a scratch fit.
        /// </summary>
        public RbsLsa()
        {
            rbsSections = new List<RbsSection>();
        }
        public RbsLsa(OlmPhysicalEvent.Rbs rbs)
        {
            // Keeps the reference to the stored event, and copies its fit values into the fields.
            this.rbs = rbs;
            offset = rbs.Offset;
            slope = rbs.Slope;
            mean = rbs.Mean;
            samplingResolution = rbs.SamplingResolution;
            slopeError = rbs.SlopeError;
            rmsNoiseLevel = rbs.RmsNoiseLevel;
            fitOnLinearData = rbs.FitOnLinearData;
            useMeanLevel = rbs.UseMeanLevel;
            rmsError = rbs.RmsError;
            crossings = rbs.Crossings;
            dataNormalizationFactor = rbs.DataNormalizationFactor;
            startPosition = rbs.StartPosition;
            endPosition = rbs.EndPosition;
            // Sections are rebuilt as new objects pointing at the same traces; isInNoise and
            // useDefaultSlopeForMeanFit keep their default false.
            rbsSections = new List<RbsSection>();
            foreach (OlmPhysicalEvent.RbsSection rbsSection in rbs.RbsSections)
            {
                rbsSections.Add(new RbsSection(rbsSection.StartPosition, rbsSection.EndPosition, rbsSection.Trace));
            }
            estimatedEndOfTailingPosition = double.NaN;
        }
        private OlmPhysicalEvent.Rbs rbs;
        public OlmPhysicalEvent.Rbs Rbs
        {
            get { return rbs; }
            set { rbs = value; }
        }
        public double Slope
        {
            get { return slope; }
            set { slope = value; }
        }
        public double SlopeError
        {
            get { return slopeError; }
        }
        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        public bool UseMeanLevel
        {
            get { return useMeanLevel; }
        }
        public double SamplingResolution
        {
            get { return samplingResolution; }
        }
        public double Mean
        {
            get { return mean; }
        }
        /// <summary>
        /// Plain difference with no absolute value, so a reversed zone gives a negative length.
        /// </summary>
        public double FitLength
        {
            get { return endPosition - startPosition; }
        }
        public int Crossings
        {
            get { return crossings; }
	        set { crossings = value; }
        }
        public double RmsError
        {
            get { return rmsError; }
        }
        public double RmsNoiseLevel
        {
            get { return rmsNoiseLevel; }
            set { rmsNoiseLevel = value; }
        }
        public double StartPosition
        {
            get { return startPosition; }
        }
        public double EndPosition
        {
            get { return endPosition; }
        }
        public bool FitOnLinearData
        {
            get { return fitOnLinearData; }
        }
        public double DataNormalizationFactor
        {
            get { return dataNormalizationFactor; }
            set { dataNormalizationFactor = value; }
        }
        public List<RbsSection> RbsSections
        {
            get { return rbsSections; }
            set { rbsSections = value; }
        }
        public double EstimatedEndOfTailingPosition
        {
            get { return estimatedEndOfTailingPosition; }
        }
        public bool UseDefaultSlopeForMeanFit
        {
            get { return useDefaultSlopeForMeanFit; }
            set { useDefaultSlopeForMeanFit = value; }
        }
        public bool IsInNoise
        {
            get { return isInNoise; }
        }
        /// <summary>
        /// Builds a short label, for example "10ns-[1234.57m-2000m]-s=-.2dB/km-off=20.5dB", from a
        /// pulse of 1e-8, a slope of -0.0002 and an offset of 20.5.
        /// </summary>
        public override string ToString()
        {
            string info = string.Empty;
            // The pulse prefix appears only when the first section holds a trace.
            if (rbsSections.Count > 0 && rbsSections[0].SinglePulseTrace != null)
            {
                info = (rbsSections[0].SinglePulseTrace.Pulse * 1e9).ToString() + "ns-";
            }
            info += "[" + startPosition.ToString("#.##m");
            info += "-" + endPosition.ToString("#.##m") + "]";
            if (useMeanLevel)
            {
                info += "-mean=" + mean.ToString("#.##dB");
	        }
	        else
	        {
                info += "-s=" + (slope*1000.0).ToString("#.###dB/km");
                info += "-off=" + offset.ToString("#.##dB");
            }
            return info;
        }

        /// <summary>
        /// Merges without forcing, so the error and slope checks decide.
        /// </summary>
        public bool MergeRbsLsa(RbsLsa lsaToMerge)
        {
            return MergeRbsLsa(lsaToMerge, false);
        }

        /// <summary>
        /// Returns true and takes on the pooled fit when it passes the checks or forceValidation is
        /// set. Otherwise it returns false and leaves this fit as it was. The section objects in
        /// the new list are shared with both inputs, not cloned.
        /// </summary>
        public bool MergeRbsLsa(RbsLsa lsaToMerge, bool forceValidation)
        {
            List<RbsSection> newRbsSections = new List<RbsSection>();
            // Only sections that hold a trace can feed the sums, so sections without one are
            // dropped from both sides.
            if (RbsSections.Count > 1)
            {
                foreach (RbsSection rbsSection in RbsSections)
                {
                    if (rbsSection.SinglePulseTrace != null)
                    {
                        newRbsSections.Add(rbsSection);
                    }
                }
            }
            else
            {
                AddRbsSection(newRbsSections, this);
            }

            AddRbsSection(newRbsSections, lsaToMerge);
            // With no traced section at all there is nothing to fit.
            if (newRbsSections.Count == 0)
            {
                return false;
            }

            // The scratch fit never sets crossings, so it stays 0. In CheckIfSlopeIsValid that
            // fails any slope outside the range -MaximumFiberAttenuation to 0 once the span
            // reaches 5 samples.
            RbsLsa ghostLsa = new RbsLsa();
            ghostLsa.Fit(newRbsSections);
            // The span in samples is measured on this fit's first section trace, so that section
            // must hold a trace.
            SinglePulseTrace singlePulseTrace = this.rbsSections[0].SinglePulseTrace;
            bool isSlopeValid = CheckIfSlopeIsValid(ghostLsa, singlePulseTrace, singlePulseTrace.ConvertPositionToSampleIndex(ghostLsa.endPosition) - singlePulseTrace.ConvertPositionToSampleIndex(ghostLsa.startPosition));
            // For example, with errors of 0.05 and 0.08 the pooled error must be below 0.08 and
            // below 0.10: 0.07 passes and 0.09 fails. useMeanLevel keeps its old value in both
            // cases.
            if ((ghostLsa.rmsError < Math.Max(rmsError, lsaToMerge.rmsError)
                && ghostLsa.rmsError < 2.0 * Math.Min(rmsError, lsaToMerge.rmsError)
                && isSlopeValid)
                || (forceValidation))
            {
                offset = ghostLsa.offset;
                slope = ghostLsa.slope;
                slopeError = ghostLsa.slopeError;
                mean = ghostLsa.mean;
                rmsError = ghostLsa.rmsError;
                // A merged zone with mixed sample steps has no single resolution.
                if (samplingResolution != lsaToMerge.samplingResolution)
                {
                    samplingResolution = double.NaN;
                }
                rmsNoiseLevel = Math.Min(rmsNoiseLevel, lsaToMerge.rmsNoiseLevel);
                fitOnLinearData = false;
                // Crossings and the normalization factor are reset because they describe a
                // single-trace fit.
                crossings = 0;
                dataNormalizationFactor = double.NaN;
                startPosition = ghostLsa.startPosition;
                endPosition = ghostLsa.endPosition;
                rbsSections = newRbsSections;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the whole fit state back from a saved fit, rebuilding the sections as new objects
        /// on the same traces. isInNoise and forbidLineairFit are not restored.
        /// </summary>
        protected void RestoreFit(RbsSmartLsa backupLsa)
        {
            rbs = backupLsa.rbs;
            offset = backupLsa.Offset;
            slope = backupLsa.Slope;
            mean = backupLsa.Mean;
            samplingResolution = backupLsa.SamplingResolution;
            slopeError = backupLsa.SlopeError;
            rmsNoiseLevel = backupLsa.RmsNoiseLevel;
            fitOnLinearData = backupLsa.FitOnLinearData;
            useMeanLevel = backupLsa.UseMeanLevel;
            rmsError = backupLsa.RmsError;
            crossings = backupLsa.Crossings;
            dataNormalizationFactor = backupLsa.DataNormalizationFactor;
            startPosition = backupLsa.StartPosition;
            endPosition = backupLsa.EndPosition;
            rbsSections = new List<RbsSection>();
            foreach (RbsSection rbsSection in backupLsa.RbsSections)
            {
                rbsSections.Add(new RbsSection(rbsSection.StartPosition, rbsSection.EndPosition, rbsSection.SinglePulseTrace));
            }
            estimatedEndOfTailingPosition = double.NaN;
            this.useDefaultSlopeForMeanFit = backupLsa.useDefaultSlopeForMeanFit;
        }

        /// <summary>
        /// Appends the sections of lsa that hold a trace; a null lsa adds nothing.
        /// </summary>
        static void AddRbsSection(List<RbsSection> rbsSections, RbsLsa lsa)
        {
            if (lsa != null)
            {
                foreach (RbsSection rbsSection in lsa.RbsSections)
                {
                    if (rbsSection.SinglePulseTrace != null)
                    {
                        rbsSections.Add(rbsSection);
                    }
                }
            }
        }

        /// <summary>
        /// Running sums for a closed-form least-squares line over several sections. x is measured
        /// from xRef, the start of the pooled zone, so the intercept is the level at startPosition.
        /// deltaX is the point-weighted mean sample spacing.
        /// </summary>
        private struct LsaStatistics
        {
            public int pointsNumber;
            public double xSum;
            public double ySum;
            public double xySum;
            public double x2Sum;
            public double y2Sum;
            public double xRef;
            public double deltaX;
        }

        /// <summary>
        /// Fits one line across all given sections and adopts the list as this fit's sections. It
        /// does not touch samplingResolution, crossings, rmsNoiseLevel or useMeanLevel.
        /// </summary>
        private void Fit(List<RbsSection> rbsSections)
        {
            slope = double.NaN;
            offset = double.NaN;
            mean = double.NaN;
            rmsError = double.NaN;
            // An empty list returns with slope, offset, mean and rmsError all NaN.
            if (rbsSections.Count == 0)
            {
                return;
            }

            this.rbsSections = rbsSections;
            double startSum = double.NaN;
            double stopSum = double.NaN;
            foreach (RbsSection rbsSection in rbsSections)
            {
                startSum = Ralsanex.Otdr.SignalProcessing.DspTools.Min(startSum, rbsSection.StartPosition);
                stopSum = Ralsanex.Otdr.SignalProcessing.DspTools.Max(stopSum, rbsSection.EndPosition);
            }
            // The pooled zone runs from the smallest section start to the largest section end.
            startPosition = startSum;
            endPosition = stopSum;

            // Build statistics
            LsaStatistics stats = new LsaStatistics();
            stats.xRef = startSum;
            foreach (RbsSection rbsSection in rbsSections)
            {
                BuildLsaStatistics(rbsSection, ref stats);
            }

            // Compute Fit
            double den = stats.pointsNumber * stats.x2Sum - stats.xSum * stats.xSum;
            // The denominator is zero when all x are equal, for instance a single point, and then
            // the outputs stay NaN. Worked case: points (0,10), (1,9), (2,8) give n=3, Σx=3,
            // Σy=27, Σxy=25 and Σx²=5. That makes den=6, slope=(75-81)/6=-1 and
            // offset=(135-75)/6=10.
            if (Math.Abs(den) > double.Epsilon)
            {
                slope = (stats.pointsNumber * stats.xySum - stats.xSum * stats.ySum) / den;
                offset = (stats.x2Sum * stats.ySum - stats.xSum * stats.xySum) / den;
                mean = stats.ySum / stats.pointsNumber;
                rmsError = ComputeRmsError(stats, slope, offset);
                slopeError = Lsa.ComputeMaximumSlopeError(rmsError, stats.pointsNumber, stats.deltaX);
            }
        }

        /// <summary>
        /// Root of the mean squared residual, rebuilt from the sums through the expansion of Σ(y -
        /// slope·x - offset)². For the three points above every term cancels to 0, an exact fit.
        /// </summary>
        private double ComputeRmsError(LsaStatistics stats, double slope, double offset)
        {
            if (stats.pointsNumber == 0)
            {
                return double.NaN;
            }
            double rmsError2 = stats.y2Sum + slope * slope * stats.x2Sum + stats.pointsNumber * offset * offset +
                               2.0 * slope * offset * stats.xSum - 2.0 * slope * stats.xySum - 2.0 * offset * stats.ySum;
            rmsError2 /= stats.pointsNumber;
            return Math.Sqrt(rmsError2);
        }

        /// <summary>
        /// Adds the samples from the index of StartPosition through the index of EndPosition, both
        /// included, to the running sums.
        /// </summary>
        private static void BuildLsaStatistics(RbsSection rbsSection, ref LsaStatistics stats)
        {
            int startIndex = rbsSection.SinglePulseTrace.ConvertPositionToSampleIndex(rbsSection.StartPosition);
            int endIndex = rbsSection.SinglePulseTrace.ConvertPositionToSampleIndex(rbsSection.EndPosition);
            int nbPoints = endIndex - startIndex + 1;
            // Spacing is read from the first two samples of the trace, so it is assumed uniform.
            double deltaX = rbsSection.SinglePulseTrace.ConvertSampleIndexToPosition(1) - rbsSection.SinglePulseTrace.ConvertSampleIndexToPosition(0);
            if (stats.pointsNumber > 0)
            {
                // Weights the spacing by point count; 100 points at 2 plus 50 at 4 gives
                // (200+200)/150 ≈ 2.67.
                stats.deltaX = (stats.deltaX * stats.pointsNumber + deltaX * nbPoints)/(stats.pointsNumber + nbPoints);
            }
            else
            {
                stats.deltaX = deltaX;
            }
            stats.pointsNumber += nbPoints;
            for (int i = startIndex; i <= endIndex; i++)
            {
                double xValue = rbsSection.SinglePulseTrace.ConvertSampleIndexToPosition(i) - stats.xRef;
                double yValue = rbsSection.SinglePulseTrace.Samples[i];
                stats.xSum += xValue;
                stats.ySum += yValue;
                stats.xySum += xValue * yValue;
                stats.x2Sum += xValue * xValue;
                stats.y2Sum += yValue * yValue;
            }
        }

        /// <summary>
        /// Replaces the fit with a mean level on the given zone, whatever the SNR; the slope then
        /// comes from useDefaultSlopeForMeanFit.
        /// </summary>
        public void ForceMeanFit(double startPosition, double endPosition, SinglePulseTrace singlePulseTrace)
        {
            // Indices are clamped into the sample array.
            int startIndex = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(startPosition));
            int endIndex = Math.Min(singlePulseTrace.ConvertPositionToSampleIndex(endPosition), singlePulseTrace.Samples.Length - 1);

            this.startPosition = startPosition;
            this.endPosition = endPosition;
            this.samplingResolution = (endPosition - startPosition) / (endIndex - startIndex);
            this.dataNormalizationFactor = 1.0; // This factor is only useful for test purpose
            this.fitOnLinearData = false;
            this.useMeanLevel = true;
            this.rmsNoiseLevel = singlePulseTrace.RmsNoise;
            this.slope = double.NaN;
            this.slopeError = double.NaN;
            this.isInNoise = false;
            // The section is replaced before the order check, so a reversed zone keeps this
            // section but leaves offset, mean and rmsError from the previous fit.
            rbsSections.Clear();
            RbsSection rbsSection = new RbsSection(startPosition, endPosition, singlePulseTrace);
            rbsSections.Add(rbsSection);
            if (startPosition > endPosition)
            {
                return;
            }

            // Fit line = mean or line
            ReplaceFitByMeanForLowSnr(startIndex, endIndex, singlePulseTrace);
            this.isInNoise = offset <= singlePulseTrace.RmsNoise;
        }

        /// <summary>
        /// A zone counts as short when it is under 300 and its expected loss, length times typical
        /// attenuation, is under 0.01. With an attenuation of 0.0002 that means lengths under 50,
        /// so the 300 limit does not bind. Without a trace only the 300 test applies.
        /// </summary>
        public bool FitZoneIsShort()
        {
            double length = endPosition - startPosition;
            if (rbsSections.Count > 0 && rbsSections[0].SinglePulseTrace != null)
            {
                SinglePulseTrace singlePulseTrace = rbsSections[0].SinglePulseTrace;
                return length < 300.0 && length * singlePulseTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation < 0.01;
            }
            return length < 300.0;
        }

        private bool FitZoneIsShort(SinglePulseTrace singlePulseTrace)
        {
            double length = endPosition - startPosition;
            return length < 300.0 && length * singlePulseTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation < 0.01;
        }

        /// <summary>
        /// Fits the zone from startPosition to endPosition on the trace and sets every fit field.
        /// The order of steps is: clamp indices, check the quick-slope case, measure SNR at both
        /// ends, choose between a dB line, a linear-data line and a mean level, then validate the
        /// slope and set slopeError.
        /// </summary>
        public void Fit(double startPosition, double endPosition, SinglePulseTrace singlePulseTrace)
        {
            int startIndex = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(startPosition));
            int endIndex = singlePulseTrace.ConvertPositionToSampleIndex(endPosition);
            // The end index is clamped to the last sample; the start index to zero.
            if (singlePulseTrace.Samples != null && endIndex >= singlePulseTrace.Samples.Length)
            {
                endIndex = singlePulseTrace.Samples.Length - 1;
            }
            // An empty index range returns before anything is changed, so the previous fit stays
            // in place.
            if (startIndex > endIndex)
            {
                return;
            }

            this.startPosition = startPosition;
            this.endPosition = endPosition;
            // Example: a zone from 0 to 1000 over indices 0 to 500 gives a step of 2.
            this.samplingResolution = (endPosition - startPosition) / (endIndex - startIndex);
            this.dataNormalizationFactor = 1.0; // This factor is only useful for test purpose
            this.fitOnLinearData = false;
            this.useMeanLevel = false;
            this.rmsNoiseLevel = singlePulseTrace.RmsNoise;
            this.slope = double.NaN;
            this.slopeError = double.NaN;
            this.estimatedEndOfTailingPosition = double.NaN;
            this.isInNoise = false;
            this.forbidLineairFit = false;

            // Without summed samples the linear-data path and the sliding-mean search cannot run.
            if (singlePulseTrace.AcquisitionDatas[0].SummedSamples == null)
            {
                forbidLineairFit = true;
	        }

            // Fields are already reset here, but offset, mean and sections keep their old values
            // on this return.
            if (startPosition > endPosition)
            {
                return;
            }
            // To avoid wrong fit when the event is the AC1 in OLM mode 5 - Probably no more usefull in OtdrTrunk
            if (Math.Abs(endPosition) < samplingResolution && endIndex > 0 && singlePulseTrace.Samples[endIndex - 1] < singlePulseTrace.Samples[endIndex] - 1.0 && endIndex > startIndex + 2)
            {
                // Drops a final sample that jumps more than 1 above its neighbour, so that rise
                // does not tilt the line.
                endIndex--;
            }

            // Check Quick Slope bug
            if (singlePulseTrace.AcquisitionDatas[0].PulseSamplingDelay < 0.0 && startPosition < 0 && endPosition < samplingResolution)
            {
                // Probably a start of fiber quick slope ? In doubt, replace by mean level if it is not a fiber
                if (singlePulseTrace.FirstPhysicalFiberCharacteristics.FiberCode == FiberCode.External || // External Fiber
                    singlePulseTrace.FirstPhysicalFiberCharacteristics.FiberCode == FiberCode.Internal)   // Internal Fiber
                {
                    if (!forbidLineairFit)
                    {
                        // This path sets offset, mean, sections and the error itself, and skips
                        // the SNR logic below.
                        ReplaceFitByMeanOnInternalFiber(startIndex, endIndex, singlePulseTrace);
                        return;
                    }
                }
            }

            // Compute fit on relative raw data mode
            double meanPower;
            double rmsNoise;
            // SNR window: the pulse width in samples, at least 10, at most the index span. A pulse
            // of 5e-9 at a period of 1e-8 rounds to 0 and is raised to 10.
            int pointsForSnr = Math.Min(endIndex - startIndex, Math.Max((int)Math.Round(singlePulseTrace.Pulse / singlePulseTrace.SamplingPeriod), 10));
            double firstSnr = ComputeSnr(singlePulseTrace, startIndex, pointsForSnr, out rmsNoise, out meanPower);
            // The second call overwrites rmsNoise and meanPower, so the line below uses the end
            // window.
            double lastSnr = ComputeSnr(singlePulseTrace, endIndex - pointsForSnr, pointsForSnr, out rmsNoise, out meanPower);
            // Noise relative to power at the zone end, in the same 5·log10 scale; a mean of 100
            // with noise 10 gives 5·log10(1.1) ≈ 0.21.
            double lastRelativePower = 5 * (Math.Log10(meanPower + rmsNoise) - Math.Log10(meanPower));
            if (forbidLineairFit)
            {
                // Fit based on raw data - Attenuation must be determined - Only rms error can be computed
                this.useMeanLevel = false; // Force a computation by the minimum square algorithm

            }
            else
            {
                // A mean level is used when the start SNR is under 2, when fewer than 3 index
                // steps remain, or when the zone is short.
                useMeanLevel |= firstSnr < 2.0 || endIndex - startIndex < 3; // not enough power to fit relative data
                double len = endPosition - startPosition;
                useMeanLevel |= FitZoneIsShort(singlePulseTrace);

            }
            if (!useMeanLevel)
            {
                // Fit based on relative data
                if (firstSnr > 6.0)
                {
                    // The end-of-fit SNR limit is the start SNR minus 5, clamped to between 1.5
                    // and 6: a start SNR of 8 gives 3, 20 gives 6, and 6.2 gives 1.5.
                    double limitSnr = Math.Max(1.5, Math.Min(firstSnr - 5.0, 6.0));
                    if (forbidLineairFit)
                    {
                        // Cuts the zone at the last dB sample above limitSnr times RmsNoise. A
                        // result equal to startIndex means none was found, and the search is
                        // retried with a factor of 1.
                        int newEndIndex = this.FindLimitSnrPositionIndexInDB(singlePulseTrace, startIndex, endIndex, pointsForSnr, limitSnr);
                        if (newEndIndex == startIndex)
                        {
                            // No point to fit, fit entire set.
                            newEndIndex = this.FindLimitSnrPositionIndexInDB(singlePulseTrace, startIndex, endIndex, pointsForSnr, 1.0);
                        }

                        endIndex = newEndIndex;
                        this.endPosition = singlePulseTrace.ConvertSampleIndexToPosition(endIndex);
                        fitOnLinearData = false;
                    }
                    else if (lastSnr < limitSnr)
                    {
                        // Same cut on the sliding mean of the summed samples. If nothing clears
                        // the limit, the linear-data fit is chosen and the search is retried at 1.
                        // When lastSnr already clears the limit, fitOnLinearData stays false and
                        // the dB samples are fitted.
                        int newEndIndex = this.FindLimitSnrPositionIndex(singlePulseTrace, startIndex, endIndex, pointsForSnr, limitSnr);
                        if (newEndIndex == startIndex)
                        {
                            // No point to fit, fit entire set.
                            fitOnLinearData = true;
                            newEndIndex = this.FindLimitSnrPositionIndex(singlePulseTrace, startIndex, endIndex, pointsForSnr, 1.0);
                        }

                        endIndex = newEndIndex;
                        this.endPosition = singlePulseTrace.ConvertSampleIndexToPosition(endIndex);
                    }
                }
                else if (forbidLineairFit)
                {
                    // Not enough SNR. Better perform a mean computation
                    // Multimode fiber case
                    if (firstSnr >= 2.0 && lastSnr < 1.0)
                    {
                        // The multimode case shortens the zone only when the signal starts above 2
                        // and ends below 1, using a factor of 1.5.
                        endIndex = this.FindLimitSnrPositionIndexInDB(singlePulseTrace, startIndex, endIndex, pointsForSnr, 1.5);
                        this.endPosition = singlePulseTrace.ConvertSampleIndexToPosition(endIndex);
                    }
                    fitOnLinearData = false;
                }
		        else
		        {
                    // Case for regular SNR
                    // Not enough SNR. Better perform a mean computation
                    fitOnLinearData = true;
                    if (firstSnr >= 2.0 && lastSnr < 1.0)
                    {
                        endIndex = this.FindLimitSnrPositionIndex(singlePulseTrace, startIndex, endIndex, pointsForSnr, 1.5);
                        this.endPosition = singlePulseTrace.ConvertSampleIndexToPosition(endIndex);
                    }
                }


                if (fitOnLinearData)
                {
                    // Summed samples are indexed with the trace's first-sample offset added, while
                    // dB samples are not.
                    AcquisitionData acquisitionData = singlePulseTrace.AcquisitionDatas[0];
                    int firstSampleOffset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(acquisitionData);
                    Lsa relativeLsa = new Lsa();
                    relativeLsa.Fit(startIndex + firstSampleOffset, endIndex + firstSampleOffset, singlePulseTrace.AcquisitionDatas[0].SummedSamples);
                    dataNormalizationFactor = acquisitionData.NormalizationFactor;
                    // The slope is per sample until divided by the step; these linear-scale values
                    // are replaced below unless the level is too low.
                    this.slope = relativeLsa.Slope / samplingResolution;
                    this.offset = relativeLsa.ValueFitAtStartPosition;
                    this.mean = relativeLsa.Mean;
                    double valueFit = relativeLsa.ValueFitAtStartPosition; // Value at beginning of fit
                    double endValue = relativeLsa.ValueFit(endIndex - startIndex);  // Value at the end of the fit
                    double mean = relativeLsa.Mean;
                    // Below 10 in linear units the data are too weak to convert, so a mean level
                    // is used instead.
                    if (valueFit < 10.0 || mean < 10.0)
                    {
                        useMeanLevel = true;
                    }
                    else
                    {
                        // Slope dB -> dB/m
                        double newSlope = double.NaN;
                        int fitEnd = endIndex;
                        if (endValue < 10.0)
                        {
                            // The fitting line is crossing the 10 dB threshold
                            fitEnd = startIndex + (int)Math.Floor((10.0 - offset) / relativeLsa.Slope);
                            endValue = relativeLsa.Slope * (fitEnd - startIndex) + offset;
                        }
                        if (fitEnd < startIndex)
                        {
                            useMeanLevel = true;
                        }
                        else
                        {
                            // dB slope per sample from the two end values. With the case above it
                            // is 5·log10(50/10)/(-20) ≈ -0.175, then divided by the step.
                            newSlope = 5.0 * Math.Log10(valueFit / endValue) / (startIndex - fitEnd);
                            double newOffset2 = 5.0 * Math.Log10(valueFit * acquisitionData.NormalizationFactor);
                            relativeLsa.Slope = newSlope;
                            relativeLsa.ValueFitAtStartPosition = newOffset2;
                            relativeLsa.Mean = 5.0 * Math.Log10(mean * acquisitionData.NormalizationFactor);

                            this.mean = 5.0 * Math.Log10(mean * acquisitionData.NormalizationFactor);
                            this.slope = newSlope / samplingResolution;
                            this.offset = newOffset2;
                            // The error is measured against the dB samples over the full index
                            // range, not only up to fitEnd.
                            ComputeFitError(startIndex, endIndex, singlePulseTrace.Samples);
                        }
                    }
                }
                else
                {
                    Lsa lsa = new Lsa();
                    lsa.Fit(startIndex, endIndex, singlePulseTrace.Samples);
                    this.slope = lsa.Slope / samplingResolution;
                    this.offset = lsa.ValueFitAtStartPosition;
                    this.mean = lsa.Mean;
                    ComputeFitError(startIndex, endIndex, singlePulseTrace.Samples);
                }

                // A slope that is implausible for the fiber turns the result into a mean level
                // below.
                bool isSlopeValid = CheckIfSlopeIsValid(this, singlePulseTrace, endIndex - startIndex);
                if (!isSlopeValid)
                {
                    this.useMeanLevel = true;
                }
            }
            double noiseLevel = TraceLayerForAnalysis.GetNoiseLevelAtIndex(endIndex, singlePulseTrace);
            if (useMeanLevel)
            {
                // A mean level needs summed samples, so on dB-only data the fiber's typical slope
                // is used, with its offset taken from the dB mean.
                if (forbidLineairFit)
                {
                    // Mean level fit cannot be used
                    // Fiber estimation is in dB. Use a default slope !
                    this.useMeanLevel = false;
                    useDefaultSlopeForMeanFit = true;
                    PhysicalFiberCharacteristics pfc = singlePulseTrace.FirstPhysicalFiberCharacteristics;
                    this.slope = -pfc.TypicalFiberAttenuation;
                    this.slopeError = 0.0;
                    ComputeOffsetOndB(startIndex, endIndex, singlePulseTrace);
                    // A level at or under the noise keeps only the noise value as level.
                    if (this.mean <= singlePulseTrace.RmsNoise)
                    {
                        // Perturbation too close to noise floor. If Echo is positive => on wants max noise also !
                        this.offset = singlePulseTrace.RmsNoise;
                        this.mean = singlePulseTrace.RmsNoise;
                        this.slope = double.NaN;
                        this.slopeError = double.NaN;
                    }

                } else {
                    ReplaceFitByMeanForLowSnr(startIndex, endIndex, singlePulseTrace);
                    // The slope is dropped when the level is above noise but the error exceeds
                    // max(0.1, 10 × noiseLevel), or when the level is above the injection level. A
                    // noise level of 0.005 gives a limit of 0.1.
                    if (((this.mean > singlePulseTrace.RmsNoise && this.rmsError > Math.Max(0.1, 10.0 * noiseLevel))
                        || this.mean > singlePulseTrace.InjectionLevel))
                    {
                        this.slopeError = double.NaN;
                        this.slope = double.NaN;
                    }
                }
	        }
            else
            {
                double noiseSigma = Math.Max(noiseLevel, rmsError);
                // The bound uses the larger of the local noise and the fit error, over the
                // inclusive point count.
                slopeError = Ralsanex.Otdr.SignalProcessing.Lsa.ComputeMaximumSlopeError(noiseSigma, endIndex - startIndex + 1, samplingResolution);

                if (rmsError > 0.025)
                {
                    // The crossing threshold is a tenth of the span, kept between 3 and 30: 200
                    // samples need 20, 20 need 3, and 1000 need 30.
                    if (rmsError > 5.0 * lastRelativePower || rmsError > 50.0 * noiseLevel || ((rmsError > 0.1) && (crossings < Math.Min(30, Math.Max(3, (endIndex - startIndex) / 10)))))
                    {
                        // Matlab original : if (LSA.fiberLSA.rmsError > 5 * snrLastLog || LSA.fiberLSA.l2q > 50 * noiseLevel || LSA.fiberLSA.nbCross > max(fiberLSA.xmax-fiberLSA.xmin, 30)) then
                        // It seems it is not working very well ! (events pass through the filters above) So, try another way
                        // One is to test if the slep is negative
                        if (singlePulseTrace.Pulse < 2e-6 || !fitOnLinearData)
                        {
                            // Si events COM ou événement court On ignore le bruit. Idem si mode différentiel. Nuance limite : 2 µs = O,417 db sur fibre à 0.2 db/km
                            // The beginning of the tailing must be detected.
                            // Istr and slope error limit : Parce qu'un slope negatif rend impossible la recherche du tailing (c'est la pente qui est utilisée) : les events de type noeud trigger systématiquement le test isSlopeWrong = (lsa.slope > minFiberSlope);
                            // Pire encore, curieusement, les events de type noeud donnent des pentes trop bien ajustées comme résultat. Peut être justement à cause de la non détection du tailing.
                            // Si l'erreur est forte, les erreurs sur les angles des extrémitées et du changement de vue diverges très vite et on ne peut plus compter sur leur somme pour identifier la fin du tailing
                            double startValue = singlePulseTrace.Samples[startIndex];
                            // ValueFit is clamped at the noise floor. A start sample more than 2
                            // rms above the line marks tailing, and the first sample that falls
                            // below the line marks its end. If none does, the position stays NaN.
                            double fitValue = ValueFit(startPosition);
                            if (startValue > fitValue + 2 * rmsError)
                            {
                                double estimatedTailing = startPosition + samplingResolution;
                                int i = startIndex + 1;
                                while (i < endIndex)
                                {
                                    if (singlePulseTrace.Samples[i] < ValueFit(estimatedTailing))
                                    {
                                        estimatedEndOfTailingPosition = estimatedTailing;
                                        break;
                                    }
                                    i++;
                                    estimatedTailing += samplingResolution;
                                }
                            }

                            if (forbidLineairFit)
                            {
                                // On dB-only data a bad slope with a short pulse is replaced by
                                // the typical fiber slope, keeping a line rather than dropping it.
                                if (!CheckIfSlopeIsValid(this, singlePulseTrace, endIndex - startIndex) && singlePulseTrace.Pulse < 2e-6)
                                {
                                    // Le slope est mauvais. On repasse un mean level pour rustine ?
                                    // Better fit a mean level !
                                    // Ce est fait pour des raisons de compatibilité entre les GuaranteedLosses et la prise en compte des coupures ou collages. Mais là, je ne comprends pas en quoi la ration est judicieuse.
                                    useDefaultSlopeForMeanFit = true;
                                    PhysicalFiberCharacteristics pfc = singlePulseTrace.FirstPhysicalFiberCharacteristics;
                                    this.slope = -pfc.TypicalFiberAttenuation;
                                    this.slopeError = 0.0;
                                    ComputeOffsetOndB(startIndex, endIndex, singlePulseTrace);
                                }
                                else if (this.mean <= singlePulseTrace.RmsNoise)
                                {
                                    this.slope = double.NaN;
                                    this.slopeError = double.NaN;
                                }
                            }
                            else
                            {
                                // On data with summed samples the level is kept and the slope
                                // discarded.
                                this.slopeError = double.NaN;
                                this.slope = double.NaN;
                            }
                        }
                    }
                }
            }
            // Reached by every path that does not return early; the fit always ends with a single
            // section on this trace.
            isInNoise = offset <= singlePulseTrace.RmsNoise;
            rbsSections.Clear();
            rbsSections.Add(new RbsSection(startPosition, endPosition, singlePulseTrace));
        }

        /// <summary>
        /// Accepts any slope from -MaximumFiberAttenuation to 0. NaN and positive slopes always
        /// fail. A slope steeper than twice the maximum fails, as does one outside the range with
        /// fewer than min(5, lsaLength/5) crossings. A multimode fiber fails anything steeper than
        /// the maximum. Example: a maximum of 0.0005, a slope of -0.0008, 10 crossings and a length
        /// of 100 pass on single-mode and fail on multimode.
        /// </summary>
        private static bool CheckIfSlopeIsValid(RbsLsa lsa, SinglePulseTrace singlePulseTrace, int lsaLength)
        {
            double maxFiberSlope = singlePulseTrace.FirstPhysicalFiberCharacteristics.MaximumFiberAttenuation;
            if (lsa.slope < -maxFiberSlope || lsa.slope > 0.0 || double.IsNaN(lsa.slope))
            {
                if (lsa.slope < -2.0 * maxFiberSlope || lsa.crossings < Math.Min(5, lsaLength / 5))
                {
                    return false;
                }

                if (lsa.slope > 0.0 || double.IsNaN(lsa.slope))
                {
                    return false;
                }

                if (singlePulseTrace.FirstPhysicalFiberCharacteristics.IsMultiMode && lsa.slope < -maxFiberSlope)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Mean level of the summed samples in dB with the fiber's typical slope; used for the
        /// quick-slope case at the fiber start.
        /// </summary>
        private void ReplaceFitByMeanOnInternalFiber(int startIndex, int endIndex, SinglePulseTrace singlePulseTrace)
        {
            AcquisitionData acquisitionData = singlePulseTrace.AcquisitionDatas[0];
            int firstSampleOffset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(acquisitionData);
            double meanRelativePower = DspTools.Mean(singlePulseTrace.AcquisitionDatas[0].SummedSamples, startIndex + firstSampleOffset, endIndex + firstSampleOffset + 1);
            double M = 5 * Math.Log10(meanRelativePower * acquisitionData.NormalizationFactor);
            // A non-positive mean cannot go through a log, so the level becomes the noise and the
            // fit is flagged as in noise.
            if (meanRelativePower <= 0.0)
            {
                // Data normalized by another trace
                M = singlePulseTrace.RmsNoise;
                this.isInNoise = true;
            }
            if (M > singlePulseTrace.RmsNoise)
            {
                // No dynamics on a mean level fit. Use default slope only if level is above the noise.
                PhysicalFiberCharacteristics pfc = singlePulseTrace.FirstPhysicalFiberCharacteristics;
                slope = -pfc.TypicalFiberAttenuation;
            }
            else
            {
                slope = 0.0;
            }
            this.slopeError = 0.0;
            if (startIndex < endIndex)
            {
                // Centres the line on the mean: M=20, a slope of -0.0002, a step of 2 and 100
                // steps give an offset of 20.02, which falls back to 20 at the middle of the zone.
                offset = M - slope * samplingResolution / 2.0 * (endIndex - startIndex);
                mean = M;
            }
            else
            {
                // Single sample event
                this.slopeError = double.NaN;
                this.mean = M;
                this.offset = M;
            }

            ComputeFitError(startIndex, endIndex, singlePulseTrace.Samples);
            rbsSections.Clear();
            rbsSections.Add(new RbsSection(startPosition, endPosition, singlePulseTrace));
        }

        /// <summary>
        /// Replaces the fit with a mean level taken from the linear summed samples. The level falls
        /// back to RmsNoise when no summed samples exist or their mean is not positive.
        /// </summary>
        private void ReplaceFitByMeanForLowSnr(int startIndex, int endIndex, SinglePulseTrace singlePulseTrace)
        {
            AcquisitionData acquisitionData = singlePulseTrace.AcquisitionDatas[0];
            int firstSampleOffset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(acquisitionData);
            double M = singlePulseTrace.RmsNoise;
            if (acquisitionData.SummedSamples != null)
            {
                double meanRelativePower = DspTools.Mean(singlePulseTrace.AcquisitionDatas[0].SummedSamples, startIndex + firstSampleOffset, endIndex + firstSampleOffset + 1);
                if (meanRelativePower > 0.0) // Authorize the case when data has been entirely filtered for instance inside a GuaranteedLossMeasure
                {
                    M = 5 * Math.Log10(meanRelativePower * acquisitionData.NormalizationFactor);
                }
            }

            // Only a level more than 3 above the unfiltered noise gets a slope error of 0, and a
            // slope that is the default one or zero.
            if (M > acquisitionData.UnfilteredRmsNoise + 3.0)
            {
                // No dynamics on a mean level fit. Use default slope only if level is above the noise.
                // Date increase the level
                if (useDefaultSlopeForMeanFit)
                {
                    PhysicalFiberCharacteristics pfc = singlePulseTrace.FirstPhysicalFiberCharacteristics;
                    slope = -pfc.TypicalFiberAttenuation;
                }
                else
                {
                    slope = 0.0;
                }
                slopeError = 0.0;
            }
            else
            {
                // The mean level fit has encountered noise. Better step back !
                this.slope = 0.0;
                this.slopeError = double.NaN;

                // Noise is not fit but can take values under the mean noise variance.
                int pointsForSnr = (int)Math.Round(singlePulseTrace.Pulse / singlePulseTrace.SamplingPeriod);
                // The level is pinned to the noise when it is within 1 of the unfiltered noise. It
                // is also pinned when the zone is under three pulse widths and ends within two
                // samples of the trace end.
                if (M < acquisitionData.UnfilteredRmsNoise + 1.0 || ((endIndex - startIndex) < 3 * pointsForSnr && endIndex >= singlePulseTrace.Samples.Length - 2))
                {
                    M = singlePulseTrace.RmsNoise;
                }
            }
            if (startIndex < endIndex)
            {
                offset = M - slope * samplingResolution / 2.0 * (endIndex - startIndex);
                mean = M;
            }
            else
            {
                // Single sample event
                this.slopeError = double.NaN;
                this.mean = M;
                this.offset = M;
            }

            if (this.mean <= singlePulseTrace.RmsNoise && this.ValueFit(this.startPosition) < singlePulseTrace.RmsNoise + 2.0)
            {
                // Perturbation too close to noise floor
                this.offset = singlePulseTrace.RmsNoise;
                this.mean = singlePulseTrace.RmsNoise;
                this.slope = 0.0;
                this.slopeError = double.NaN;
            }

            // A NaN level stops before the error and the noise flag are updated.
            if (double.IsNaN(mean))
            {
                return;
            }
            ComputeFitError(startIndex, endIndex, singlePulseTrace.Samples);
            isInNoise = offset <= singlePulseTrace.RmsNoise;
        }

        /// <summary>
        /// Sets the offset from the mean of the dB samples, with the slope already chosen by the
        /// caller. A large step between the two ends limits the mean to the first half.
        /// </summary>
        private void ComputeOffsetOndB(int startIndex, int endIndex, SinglePulseTrace singlePulseTrace)
        {
            // Fiber estimation is in dB!
            int d0samples = 0;
            // if stair case situation on printable pulse shape, meaning ev several samples are low of high... contrarly to a normal reflection : not mguch points first or last
            // so use first half to fit.
            int iMax = endIndex + d0samples + 1;
            // For example, start 100 and end 140 with ends more than 3 apart average indices 100
            // to 119 only. The offset is still centred on the full zone.
            if (Math.Abs(singlePulseTrace.Samples[startIndex] - singlePulseTrace.Samples[endIndex]) > 3)
            {
                iMax = startIndex + (endIndex - startIndex) / 2;
            }
            double M = DspTools.Mean(singlePulseTrace.Samples, startIndex + d0samples, iMax);
            if (startIndex < endIndex)
            {
                offset = M - slope * samplingResolution / 2.0 * (endIndex - startIndex);
                mean = M;
            }
            else
            {
                // Single sample event
                this.slopeError = double.NaN;
                this.mean = M;
                this.offset = M;
            }

            // Within 1 of the noise the fit is set to the noise floor and the slope is discarded.
            if (this.mean <= singlePulseTrace.RmsNoise + 1.0 || (this.mean <= singlePulseTrace.RmsNoise && this.ValueFit(this.startPosition) < singlePulseTrace.RmsNoise + 2.0))
            {
                // Perturbation too close to noise floor
                this.offset = singlePulseTrace.RmsNoise;
                this.mean = singlePulseTrace.RmsNoise;
                this.slope = double.NaN;
                this.slopeError = double.NaN;
            }

            if (double.IsNaN(mean))
            {
                return;
            }
            ComputeFitError(startIndex, endIndex, singlePulseTrace.Samples);
            if (mean > singlePulseTrace.RmsNoise)
            {
                // The slope is discarded above noise when the error is over max(0.1, 10 ×
                // RmsNoise), or when there are fewer than 2 crossings and the error is over
                // max(0.1, RmsNoise). A noise of 0.02 gives limits of 0.2 and 0.1.
                if (rmsError > Math.Max(0.1, 10.0 * singlePulseTrace.RmsNoise)
                    || (Crossings < 2 && rmsError > Math.Max(0.1, singlePulseTrace.RmsNoise)))
                {
                    // Idem SmartLsa !
                    this.slope = double.NaN;
                    this.slopeError = double.NaN;
                }
            }
            isInNoise = offset <= singlePulseTrace.RmsNoise;

        }

        /// <summary>
        /// Level of the line at a position, never below rmsNoiseLevel. A fit at or under the noise
        /// returns the floor everywhere. Example: an offset of 20, a slope of -0.0002 and a floor
        /// of 5 give 10 at 50000, and 5 at 100000 where the line reaches 0.
        /// </summary>
        public double ValueFit(double position)
        {
            if (mean <= rmsNoiseLevel)
            {
                return rmsNoiseLevel;
            }
            double value = offset + slope * (position - startPosition);
            if (value < rmsNoiseLevel)
            {
                return rmsNoiseLevel;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Raw line value with no floor; a NaN slope gives NaN.
        /// </summary>
        public double ValueFitUnconstrained(double position)
        {
            return offset + slope * (position - startPosition);
        }

        /// <summary>
        /// Same clamping as ValueFit, also reporting whether the floor was used.
        /// </summary>
        public double ValueFit(double position, out bool noiseFloorReached)
        {
            if (mean <= rmsNoiseLevel)
            {
                noiseFloorReached = true;
                return rmsNoiseLevel;
            }
            double value = offset + slope * (position - startPosition);
            if (value < rmsNoiseLevel)
            {
                noiseFloorReached = true;
                return rmsNoiseLevel;
            }
            else
            {
                noiseFloorReached = false;
                return value;
            }
        }

        /// <summary>
        /// Returns NaN when the extrapolation error at the position exceeds the tolerance. A
        /// slopeError of 1e-5 at 2000 from the centre gives 0.02, which fails a tolerance of 0.01.
        /// A NaN slopeError fails the comparison and returns the clamped level.
        /// </summary>
        public double ValueFit(double position, double errorTolerance)
        {
            double fitError = slopeError * Math.Abs(position - (startPosition + endPosition) / 2.0);
            if (fitError > errorTolerance)
            {
                return double.NaN;
            }
            else
            {
                return ValueFit(position);
            }
        }

        /// <summary>
        /// Computes the residual RMS and crossings with ValueFit at rebuilt positions. lastError
        /// starts at 0, so a nonzero first residual counts as one crossing.
        /// </summary>
        private void ComputeFitError_Old(int startIndex, int endIndex, double[] data)
        {
            double error = 0.0;
            double lastError = 0.0;
            double errorSum = 0.0;
            int numberOfCrossings = 0;
            if (startIndex < endIndex)
            {
                for (int i = startIndex; i <= endIndex; i++)
                {
                    error = data[i] - ValueFit(startPosition + (i - startIndex) * samplingResolution);
                    errorSum += error * error;
                    if (!double.IsNaN(error) && !double.IsNaN(lastError))
                    {
                        if (Math.Sign(error) != Math.Sign(lastError))
                        {
                            numberOfCrossings++;
                        }
                    }
                    lastError = error;
                }
                if (endIndex >= startIndex)
                {
                    errorSum = Math.Sqrt(errorSum / (endIndex - startIndex + 1));
                }
	        }
	        else
	        {
                errorSum = double.NaN;
                numberOfCrossings = 1;
            }
            this.rmsError = errorSum;
            this.crossings = numberOfCrossings;
        }

        /// <summary>
        /// Sets rmsError and crossings against the clamped line, stepping the slope per sample.
        /// lastError starts as NaN, so the first sample never counts. Residual signs +,+,-,+ give 2
        /// crossings, and a zero residual counts as a change on both sides. A range of one index
        /// gives a NaN error and 1 crossing.
        /// </summary>
        private void ComputeFitError(int startIndex, int endIndex, double[] data)
        {
            double error = 0.0;
            double lastError = double.NaN;
            double errorSum = 0.0;
            int numberOfCrossings = 0;
            if (startIndex < endIndex)
            {
                double deltaSlope = slope * samplingResolution;
                for (int i = startIndex; i <= endIndex; i++)
                {
                    double valueFit;
                    if (mean <= rmsNoiseLevel)
                    {
                        valueFit = rmsNoiseLevel;
                    }
                    else
                    {
                        valueFit = offset + deltaSlope * (i - startIndex);
                        if (valueFit < rmsNoiseLevel)
                        {
                            valueFit = rmsNoiseLevel;
                        }
                    }
                    // Avoid subtracting functions above this line to offer an exact C++ computation.
                    error = data[i] - valueFit;
                    errorSum += error * error;
                    if (!double.IsNaN(error) && !double.IsNaN(lastError))
                    {
                        if (Math.Sign(error) != Math.Sign(lastError))
                        {
                            numberOfCrossings++;
                        }
                    }
                    lastError = error;
                }
                if (endIndex >= startIndex)
                {
                    errorSum = Math.Sqrt(errorSum / (endIndex - startIndex + 1));
                }
	        }
	        else
	        {
                errorSum = double.NaN;
                numberOfCrossings = 1;
	        }
            this.rmsError = errorSum;
            this.crossings = numberOfCrossings;
        }

        // position is supposed to be between startPosition et endPosition
        internal double GetProjectedLevelError(double position)
        {
            // The usual error grows with distance from the zone centre through slopeError.
            double error = GetProjectionError(position);
            // Falls back to the standard error of a mean: an rms error of 0.1 over a length of
            // 1000 at step 2 gives 0.1/√500 ≈ 0.0045.
            if (double.IsNaN(error) || error == 0.0 || this.UseMeanLevel)
            {
                // In the C++ code error is RmsError / sqrt(size of fitted set) doesn't work; it is because data is not clean !
                if (FitLength > 0.0 && samplingResolution > 0.0)
                {
                    error = rmsError / Math.Sqrt(FitLength / samplingResolution);
                }
                else
                {
                    error = rmsError;
                }
                // To avoid too good level Error : 
                if (RbsSections.Count > 0 && RbsSections[0].SinglePulseTrace != null && ((Ralsanex.Otdr.Trace)RbsSections[0].SinglePulseTrace).PhysicalFiberCharacteristics.Count > 0 && this.slope == 0.0)
                {
                    // A flat fit gets an added error from the loss the fiber would show over the
                    // distance, capped at 3; 5000 × 0.0002 adds 1.
                    double distanceToFit = Math.Abs(position - (this.StartPosition + this.EndPosition) / 2.0);
                    double slopeLimit = distanceToFit * RbsSections[0].SinglePulseTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation;
                    error += Math.Min(3.0, slopeLimit);
                }
            }
            return error;
        }

        /// <summary>
        /// Slope error times distance from the zone centre.
        /// </summary>
        private double GetProjectionError(double position)
        {
            return slopeError * Math.Abs(position - (startPosition + endPosition) / 2.0);
        }

        /// <summary>
        /// Distance from the position to the farther end of the zone: start 100 and end 300 give
        /// 400 at 500, and 150 at 250.
        /// </summary>
        public double GetProjectionLength(double position)
        {
            double ladLsaLength = Math.Abs(this.endPosition - this.startPosition);
            return Math.Max(Math.Abs(position - this.startPosition), Math.Abs(position - this.endPosition));
        }

        /// <summary>
        /// The same distance divided by the zone length, so 400/200 = 2. A zero-length zone gives
        /// infinity, or NaN at that single point.
        /// </summary>
        public double GetProjectionLeverRatio(double position)
        {
            double ladLsaLength = Math.Abs(this.endPosition - this.startPosition);
            double projectionLength = Math.Max(Math.Abs(position - this.startPosition), Math.Abs(position - this.endPosition));
            return projectionLength / ladLsaLength;
        }

        /// <summary>
        /// Loss between the section cursors read from the clamped line. A fit at or under the noise
        /// reads the floor at both cursors, so its loss of 0 returns NaN.
        /// </summary>
        public double ComputeSectionLoss(FiberSection section, PhysicalFiberCharacteristics fiberCharacteristics)
        {
            double leftPower = ValueFit(section.CursorA);
            double rightPower = ValueFit(section.CursorB);
            //Indispensable car sinon il y a des calcul de loss aberants avec un slope négatif
            double loss = leftPower - rightPower;
            double projectionErrors = Math.Sqrt(Math.Pow(GetProjectionError(section.CursorA),2) + Math.Pow(GetProjectionError(section.CursorB), 2));
            // Rejects a loss hidden by extrapolation error only when that error is also large per
            // unit length. Errors of 0.01 and 0.02 give 0.022 over a separation of 1000, only
            // 2.2e-5 per unit, far under 0.002.
            if ((projectionErrors > loss && projectionErrors / Math.Abs(section.CursorB-section.CursorA) > 0.002) || loss == 0.0 || this.slope == 0.0)
            {
                return double.NaN;
            }
            // A slope far steeper than the fiber allows also makes the loss NaN.
            if (fiberCharacteristics != null && !double.IsNaN(loss) && section.Length > 0 
                && -this.slope > 1.75 * fiberCharacteristics.MaximumFiberAttenuation 
                && -this.slope + this.slopeError > 2.5 * fiberCharacteristics.MinimumFiberAttenuation)
            {
                // Semble fonctionner ok - cf événement 74 sur Bpy sMux 8 GHz RMS10
                loss = Double.NaN;
            }
            return loss;
        }

        /// <summary>
        /// Returns mean power over noise on a window of about pointsNumber samples. The noise is
        /// the smaller of the standard deviation and the residual of a line fit, so a steady slope
        /// is not counted as noise. It is raised to the acquisition's noise floor. A mean of 500
        /// with noise 50 gives 10.
        /// </summary>
        private double ComputeSnr(SinglePulseTrace singlePulseTrace, int traceIndex, int pointsNumber, out double rmsNoise, out double meanPower)
        {
            AcquisitionData acquisitionData = singlePulseTrace.AcquisitionDatas[0];
            if (acquisitionData.SummedSamples != null)
            {
                int firstSampleOffset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(acquisitionData);
                meanPower = DspTools.Mean(acquisitionData.SummedSamples, traceIndex + firstSampleOffset, traceIndex + firstSampleOffset + pointsNumber + 1);
                double rmsNoiseTmp = DspTools.StandardDeviation(singlePulseTrace.AcquisitionDatas[0].SummedSamples, traceIndex + firstSampleOffset, traceIndex + firstSampleOffset + pointsNumber + 1);
                // Compute rms noise by minimum square classic method. A linear fit is mandatory to sum anywhere the quick slope (start of fiber...)
                Lsa sLsa = new Lsa();
                sLsa.Fit(traceIndex + firstSampleOffset, traceIndex + firstSampleOffset + pointsNumber, singlePulseTrace.AcquisitionDatas[0].SummedSamples);
                sLsa.Errors(traceIndex + firstSampleOffset, traceIndex + firstSampleOffset + pointsNumber, singlePulseTrace.AcquisitionDatas[0].SummedSamples);
                rmsNoise = Math.Min(sLsa.RmsError, rmsNoiseTmp);
                //Rem : Le calcul par la méthode DSPTools (sans slope - grosse erreurs sur les premiers événements) == Lsa.rmsError * Math.Sqrt(pointsNumber / pointsNumber - 2)
                rmsNoise = Math.Max(rmsNoise, acquisitionData.UnfilteredRawDataRmsNoise);
	        }
	        else
	        {
                // Without summed samples the same ratio is taken on the dB samples, with the
                // trace's RmsNoise as floor.
                int i = traceIndex;
                meanPower = DspTools.Mean(singlePulseTrace.Samples, i, i + pointsNumber + 1);
                double rmsNoiseTmp = DspTools.StandardDeviation(singlePulseTrace.Samples, i, i + pointsNumber + 1);
                // Compute rms noise by minimum square classic method. A linear fit is mandatory to sum anywhere the quick slope (start of fiber...)
                Lsa sLsa = new Lsa();
                sLsa.Fit(i, i + pointsNumber, singlePulseTrace.Samples);
                sLsa.Errors(i, i + pointsNumber, singlePulseTrace.Samples);
                rmsNoise = Math.Min(sLsa.RmsError, rmsNoiseTmp);
                rmsNoise = Math.Max(rmsNoise, singlePulseTrace.RmsNoise);
            }
            // Mean power seems to be positive considering that nature of fiber. We shall change M to keep ln en not log definition
            // SNR Simu mafy settings :  powerToNoise = 5*Log10(M)-5*log10(rmsNoise) = 37 dB;
            return meanPower / rmsNoise;
        }

        /// <summary>
        /// Scans the sliding mean of the summed samples from the end backward. It returns the last
        /// index whose mean reaches targetSnr times the unfiltered raw noise; a target of 3 with
        /// noise 20 needs 60. startIndex is returned both when nothing qualifies and when only the
        /// first index does.
        /// </summary>
        private int FindLimitSnrPositionIndex(SinglePulseTrace singlePulseTrace, int startIndex, int endIndex, int pointsNumber, double targetSnr)
        {
            AcquisitionData acquisitionData = singlePulseTrace.AcquisitionDatas[0];
            int len = endIndex - startIndex + 1;
            float[] slidingMean = new float[len];
            int firstSampleOffset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(acquisitionData);
            DspTools.MeanSliding(acquisitionData.SummedSamples, startIndex + firstSampleOffset, len, pointsNumber, slidingMean);
            double rmsNoiseLevelInRawData = targetSnr * acquisitionData.UnfilteredRawDataRmsNoise;
            int result = startIndex;
            for (int i = len - 1; i >= 0; i--)
            {
                if (slidingMean[i] >= rmsNoiseLevelInRawData)
                {
                    result = i + startIndex;
                    break;
                }
            }
            // Possibility to do it more efficiently by a dichotomy
            return result;
        }

        /// <summary>
        /// Same backward scan on the dB samples, with no averaging, against targetSnr times
        /// RmsNoise.
        /// </summary>
        private int FindLimitSnrPositionIndexInDB(SinglePulseTrace singlePulseTrace, int startIndex, int endIndex, int pointsNumber, double targetSnr)
        {
            AcquisitionData acquisitionData = singlePulseTrace.AcquisitionDatas[0];
            int len = endIndex - startIndex + 1;
            double[] samples = singlePulseTrace.Samples;
            double rmsNoiseLevel = targetSnr * singlePulseTrace.RmsNoise;

            int result = startIndex;
            for (int i = len - 1; i >= 0; i--)
            {
                if (samples[i + startIndex] >= rmsNoiseLevel)
                {
                    result = i + startIndex;
                    break;
                }
            }
            // Possibility to do it more efficiently by a dichotomy
            return result;
        }

        /// <summary>
        /// Delegates to Lsa.ComputeMinLsaLength with the same arguments.
        /// </summary>
        public int GetMinValidLsaWidth(double noiseSigma, double maxSlopeError, double deltaX)
        {
            return Lsa.ComputeMinLsaLength(noiseSigma, maxSlopeError, deltaX);
        }

        #region ICloneable Members
        /// <summary>
        /// Two nulls or the same reference are equal. Otherwise the fit values are compared with
        /// DspTools.IsEqual and the flags exactly. Sections, rbs, the tailing position,
        /// useDefaultSlopeForMeanFit, isInNoise and forbidLineairFit are not compared.
        /// </summary>
        public static bool IsEqual(RbsLsa lsa1, RbsLsa lsa2)
        {
            if (lsa1 == null && lsa2 == null) return true;
            if (Object.ReferenceEquals(lsa1, lsa2)) return true;
            if (lsa1 == null || lsa2 == null) return false;
            return DspTools.IsEqual(lsa1.offset, lsa2.offset)
                && DspTools.IsEqual(lsa1.slope, lsa2.slope)
                && DspTools.IsEqual(lsa1.mean, lsa2.mean)
                && DspTools.IsEqual(lsa1.samplingResolution, lsa2.samplingResolution)
                && DspTools.IsEqual(lsa1.slopeError, lsa2.slopeError)
                && DspTools.IsEqual(lsa1.rmsNoiseLevel, lsa2.rmsNoiseLevel)
                && lsa1.fitOnLinearData == lsa2.fitOnLinearData
                && lsa1.useMeanLevel == lsa2.useMeanLevel
                && DspTools.IsEqual(lsa1.rmsError, lsa2.rmsError)
                && lsa1.crossings == lsa2.crossings
                && DspTools.IsEqual(lsa1.dataNormalizationFactor, lsa2.dataNormalizationFactor)
                && DspTools.IsEqual(lsa1.startPosition, lsa2.startPosition)
                && DspTools.IsEqual(lsa1.endPosition, lsa2.endPosition);
        }
        /// <summary>
        /// Memberwise copy, then the copy gets its own section list, so changing one fit's sections
        /// leaves the other's alone. rbs stays shared.
        /// </summary>
        public virtual object Clone()
        {
            RbsLsa lsa = (RbsLsa)this.MemberwiseClone();
            lsa.CloneReferenceMembers();
            return lsa;
        }
        /// <summary>
        /// Runs on the copy; a null list stays null, and each section is cloned into a new list.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.RbsSections != null)
            {
                List<RbsSection> rbsSectionsClone = new List<RbsSection>();
                foreach (RbsSection rbsSection in this.rbsSections)
                {
                    rbsSectionsClone.Add((RbsSection)rbsSection.Clone());
                }
                this.rbsSections = rbsSectionsClone;
            }
        }
        #endregion
    }
}
