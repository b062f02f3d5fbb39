/*
 * Finds loss, gain and reflective events on one segment of an OTDR trace and places their cursors.
 * Set reads per-trace parameters from a TraceLayerForAnalysis and must run before either pass.
 * DetectionPassSplice and DetectionPassReflectance share one pipeline: mean and median filtering,
 * a lagged difference corrected for fibre attenuation, a noise envelope built from the quiet
 * stretches, and a detection threshold. Each pass then hands its vectors to its own event finder.
 * The finders and the Approximate/Adjust helpers share the segmentSamples copy of the trace. They
 * also share the dB vectors filterdB, filterDiffdB and seuildB, which only the reflectance pass
 * writes. Cursor indexes are segment-relative until the pass adds startIdx to them.
 */
using System;
using System.Linq;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Separate line noise analysis
    /// </summary>
    internal class Detection
    {
        #region Members

        /// <summary>
        /// detection threashold computed function [dB]
        /// </summary>        
        private float[] seuildB;

        /// <summary>
        /// diff filter function [dB]/n
        /// </summary>        
        private float[] filterDiffdB;

        /// <summary>
        /// filter function [dB]
        /// </summary>        
        private float[] filterdB;

        /// <summary>
        /// floor of baseline noise
        /// </summary>
        private float[] floor;

        /// <summary>
        /// floor of baseline noise in linear scale
        /// </summary>
        private float[] traceFloorLinear;

        /// <summary>
        /// Copy of the layer's dB samples over the current segment. Both passes replace it, and the
        /// finder and Adjust helpers index it with segment-relative positions. Other helpers add
        /// nptsStart to the index first.
        /// </summary>
        private float[] segmentSamples;

        /// <summary>
        /// Samples count out of range
        /// </summary>
        private int nptsData;

        /// <summary>
        /// Number of samples in filter_1
        /// </summary>
        private int nptsFilt_1;

        /// <summary>
        /// Number of samples in the mean filter
        /// </summary>
        private int meanFilterSize;

        /// <summary>
        /// Number of samples in filter_2
        /// </summary>
        private int nptsFilt_2;

        /// <summary>
        /// Number of samples in the rise time
        /// </summary>
        private int nptsRiseTime;

        /// <summary>
        /// Nb points to compute Level_diff
        /// </summary>
        private int nptsDiff;

        /// <summary>
        /// Number of samples of filter_k which are defined
        /// </summary>
        private int nptsDataFiltered;

        /// <summary>
        /// Number of index corresponding to one fresnel width
        /// </summary>
        private int nptsFresnel;

        /// <summary>
        /// Internal start sample index
        /// </summary>
        private int nptsStart;

        /// <summary>
        /// Internal end sample index
        /// </summary>
        private int nptsEnd;

        /// <summary>
        /// Combined analog and low-bandwidth filter widths, expressed in samples. Set computes it
        /// and never lets it fall below 1.
        /// </summary>
        private double analogLength;

        /// <summary>
        /// Trace rms noise in dB
        /// </summary>
        private double noiseRMS_dB;

        /// <summary>
        /// Trace speckle noise in dB
        /// </summary>
        private double noiseSpeckle_dB;

        /// <summary>
        /// attenuation per second, expressed in power linear scale
        /// </summary>
        private double attenuationSec;

        /// <summary>
        /// Sampling period
        /// </summary>
        private double teSec;

        /// <summary>
        /// Number of samples in the transitory region
        /// </summary>
        private int transitoire;

        /// <summary>
        /// Model error
        /// </summary>
        private double[] error;

        /// <summary>
        /// Trace Layer for analysis
        /// </summary>
        private TraceLayerForAnalysis traceLayerForAnalysis;

        /// <summary>
        /// EventAnalysisSettings
        /// </summary>
        private EventAnalysisSettings eventAnalysisSettings;

        /// <summary>
        /// Start index of the data to analyze
        /// </summary>
        private int startSegment;

        #endregion


        #region Internal properties

        internal double[] Error
        {
            get { return this.error; }
        }

        /// <summary>
        /// Threshold curve in the 5·log10 scale, written only by DetectionPassReflectance. Until
        /// that pass runs, it holds the zeros from the constructor.
        /// </summary>
        internal float[] SeuildB
        {
            get { return this.seuildB; }
        }

        internal int NptsRiseTime
        {
            get { return this.nptsRiseTime; }
        }

        /// <summary>
        /// dB version of the attenuation-corrected difference. Each value is floored at the
        /// rms-noise floor before the logarithm, so no stored value is negative.
        /// </summary>
        internal float[] FilterDiffdB
        {
            get { return this.filterDiffdB; }
        }

        /// <summary>
        /// dB version of the filtered segment, written by DetectionPassReflectance.
        /// ApproximateBeginReflectance, ApproximateEndReflectance and the amplitude measurements
        /// read it.
        /// </summary>
        internal float[] FilterdB
        {
            get { return this.filterdB; }
        }

        internal float[] Floor
        {
            get { return this.floor; }
        }

        internal float[] TraceFloorLinear
        {
            get { return this.traceFloorLinear; }
        }

        /// <summary>
        /// Number of samples between nptsStart and the end limit chosen in Set. Never negative.
        /// </summary>
        internal int NptsData
        {
            get { return this.nptsData; }
        }

        internal int NptsFilt_1
        {
            get { return this.nptsFilt_1; }
        }

        internal int MeanFilterSize
        {
            get { return this.meanFilterSize; }
        }

        internal int NptsFilt_2
        {
            get { return this.nptsFilt_2; }
        }

        internal int NptsDiff
        {
            get { return this.nptsDiff; }
        }

        /// <summary>
        /// Sample count in which the filtered vectors hold valid data. Set removes the trailing
        /// extra margin from it when the end was clipped before the trace end.
        /// </summary>
        internal int NptsDataFiltered
        {
            get { return this.nptsDataFiltered; }
        }

        internal int NptsFresnel
        {
            get { return this.nptsFresnel; }
        }

        /// <summary>
        /// First trace sample of the analysed region. Several helpers add it to segment indexes to
        /// reach trace-level indexes.
        /// </summary>
        internal int NptsStart
        {
            get { return this.nptsStart; }
        }

        internal int NptsEnd
        {
            get { return this.nptsEnd; }
        }

        internal double AnalogLength
        {
            get { return this.analogLength; }
        }

        internal double NoiseRMS_dB
        {
            get { return this.noiseRMS_dB; }
        }

        internal double NoiseSpeckle_dB
        {
            get { return this.noiseSpeckle_dB; }
        }

        internal double AttenuationSec
        {
            get { return this.attenuationSec; }
        }

        internal double TeSec
        {
            get { return this.teSec; }
        }

        internal int Transitoire
        {
            get { return this.transitoire; }
        }

        internal TraceLayerForAnalysis TraceLayerForAnalysis
        {
            get { return this.traceLayerForAnalysis; }
        }

        internal EventAnalysisSettings EventAnalysisSettings
        {
            get { return this.eventAnalysisSettings; }
        }

        internal int StartSegment
        {
            get { return this.startSegment; }
        }

        /// <summary>
        /// AKA "signalSamples"
        /// </summary>
        internal float[] SegmentSamples { get { return segmentSamples; } set { segmentSamples = value; } }

        #endregion


        #region Public Methods

        /// <summary>
        /// Class constructor.
        /// </summary>
        internal Detection(int nPtsDataMax)
        {
            /// allocate memory for float array of "the number of samples in integration" length
            this.seuildB = new float[nPtsDataMax];
            // All four buffers share the nPtsDataMax length. The reflectance pass writes one
            // element per segment sample into filterdB, filterDiffdB and seuildB, so a segment
            // longer than nPtsDataMax would run past their end.
            this.filterDiffdB = new float[nPtsDataMax];
            this.filterdB = new float[nPtsDataMax];
            this.error = new double[nPtsDataMax];
        }

        /// <summary>
        /// Set the value of samples and analysis parameters for the trace.
        /// </summary>
        /// <param name="traceLayerForAnalysisToUse">Layer which contains the trace to analyze.</param>
        internal void Set(TraceLayerForAnalysis traceLayerForAnalysisToUse)
        {
            // Keep the layer and its settings: every later method reads samples, noise levels and
            // events through these two fields.
            this.traceLayerForAnalysis = traceLayerForAnalysisToUse;
            this.eventAnalysisSettings = traceLayerForAnalysisToUse.Settings;

            ///********** Preset computing parameters **********/
            this.attenuationSec = this.traceLayerForAnalysis.AttenuationSec;
            // These values are copied once here. The passes later overwrite noiseSpeckle_dB,
            // meanFilterSize and nptsDiff from their own arguments.
            this.noiseSpeckle_dB = this.traceLayerForAnalysis.NoiseSpeckle;
            this.noiseRMS_dB = this.traceLayerForAnalysis.AcquisitionData.UnfilteredRmsNoise;
            this.floor = this.traceLayerForAnalysis.TraceFloor;
            this.traceFloorLinear = this.traceLayerForAnalysis.TraceFloorLinear;
            // Rise-time and Fresnel widths in samples size most search windows in this class, so
            // everything after this depends on the acquisition data being set on the layer.
            this.nptsRiseTime = this.traceLayerForAnalysis.GetNbrSamplesInFresnelRiseTime(this.traceLayerForAnalysis.AcquisitionData);            
            this.teSec = this.traceLayerForAnalysis.AcquisitionData.DeltaT;

            /********** Trace dependant parametres:
             * nbr of samples in FWHM */
            this.nptsFresnel = this.traceLayerForAnalysis.GetNbrSamplesInFresnel(this.traceLayerForAnalysis.AcquisitionData);

            // The number of Gaussian widths is chosen from the Fresnel width: below 7 samples it
            // is 3, below 15 it is 2, below 45 it is 1, and 0 otherwise. The first filter length
            // is then 2^n × nptsFresnel. For example, nptsFresnel = 10 gives n = 2 and a length of
            // 40.
            double nbrGausMean = 0;
            if (this.nptsFresnel < 7)
            {
                nbrGausMean = 3.0;
            }
            else if (this.nptsFresnel < 15)
            {
                nbrGausMean = 2.0;
            }
            else if (this.nptsFresnel < 45)
            {
                nbrGausMean = 1.0;
            }

            /// determine the number of points in the filter and integration
            this.nptsFilt_1 = (int)(Math.Pow(2.0, nbrGausMean)) * this.nptsFresnel;

            /// Assume that the attenuation factor exceeds 10 dB ==> looking a second
            /// reflective event 3*filter length will be far away.
            double timeLimit = this.traceLayerForAnalysis.Trace.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(10.0);
            // Converts the time of flight for a distance of 10.0 into samples by rounding
            // timeLimit / teSec. The result caps the first filter length.
            int nbrGausTimeLimit = (int)Math.Round(timeLimit / this.teSec);
            // The cap loses to the floor of two Fresnel widths. With nptsFresnel = 10, a length of
            // 40 and a cap of 25, min gives 25 and max(20, 25) keeps 25. With a cap of 15 the
            // result would be 20. A final floor of 5 samples follows.
            this.nptsFilt_1 = Math.Max(2 * this.nptsFresnel, Math.Min(nbrGausTimeLimit, this.nptsFilt_1));
            this.nptsFilt_1 = Math.Max(5, this.nptsFilt_1);

            /// points in the second filter
            this.meanFilterSize = (int)Math.Round(this.nptsFresnel / 4.0);
            // The mean filter is a quarter Fresnel width, rounded half to even by Math.Round:
            // nptsFresnel = 10 gives 2, and 14 gives 4. The second filter never exceeds either the
            // Fresnel width or the first filter.
            this.nptsFilt_2 = Math.Min(this.nptsFresnel, this.nptsFilt_1);
           
            /// compute number of points to diff the modeled signal
            this.nptsDiff = nptsFresnel;

            // Because nptsDiff was just set to nptsFresnel, the transitory length is 2 ×
            // nptsFresnel. The extra length below then comes to 4 × nptsFresnel.
            int nptsDebTrans = this.nptsDiff;
            this.transitoire = nptsDebTrans + this.nptsFresnel;
            double limitBandwidthAnalog = TraceLayerForAnalysis.GetAnalogFilterENBW(traceLayerForAnalysisToUse.AcquisitionData);
            double limitBandwidthLow = TraceLayerForAnalysis.GetLowBandwidthFilterHzENBW(traceLayerForAnalysisToUse.AcquisitionData);
            // The two bandwidth terms are combined as a root sum of squares, divided by the
            // sampling period, and floored at one sample.
            this.analogLength = Math.Sqrt(limitBandwidthAnalog * limitBandwidthAnalog + limitBandwidthLow * limitBandwidthLow) / this.teSec;
            this.analogLength = Math.Max(1.0, this.analogLength);
            int nptsExtraLength = this.transitoire + 2 * nptsFresnel;

            /// compute start position and end position in the trace
            this.nptsStart = traceLayerForAnalysis.AcquisitionData.ConvertTraceTimeToTraceSampleIndex(traceLayerForAnalysis.AcquisitionData.UsedPortionStart);
            // Start is pulled back by two transitory lengths before the used portion, but never
            // before the layer's analysis start. This leaves room for the filters to settle.
            this.nptsStart = Math.Max(traceLayerForAnalysis.AnalysisStartPosition, this.nptsStart - 2 * this.transitoire);
            // End candidate: the used-portion end plus twice the extra margin, in sample indexes.
            int nptsToUse = traceLayerForAnalysis.AcquisitionData.ConvertTraceTimeToTraceSampleIndex(traceLayerForAnalysis.AcquisitionData.UsedPortionEnd) + 2 * nptsExtraLength;
            this.nptsEnd = traceLayerForAnalysis.EndAnalysisPosition + (2 * nptsExtraLength);
            // The end is the smallest of three limits: nptsEnd, the trace length minus nptsDiff,
            // and nptsToUse. The difference cannot read past the trace with nptsDiff removed.
            // Example: start 100, limits 900, 1000 and 950 give nptsData = 800.
            int nbExtraPtsToInit = Math.Min(this.nptsEnd, traceLayerForAnalysis.Trace.NumberOfSamples - this.nptsDiff);
            nbExtraPtsToInit = Math.Min(nptsToUse, nbExtraPtsToInit);
            this.nptsData = Math.Max(0, nbExtraPtsToInit - this.nptsStart);
            // When the end was clipped before the trace end, the last nptsExtraLength samples are
            // not counted as filtered. Otherwise every sample counts. Both results are floored at
            // 0.
            if (nbExtraPtsToInit < traceLayerForAnalysis.Trace.NumberOfSamples - this.nptsDiff)
            {
                this.nptsDataFiltered = Math.Max(0, nptsData - nptsExtraLength);
            }
            else
            {
                this.nptsDataFiltered = Math.Max(0, nptsData);
            }
        }

        /// <summary>
        /// Event detection function.
        /// </summary>
        /// <param name="meanFilterSize">Mean filter size</param>
        /// <param name="medianFilterSize">Median filter size</param>
        /// <param name="diffSize">Difference size</param>
        /// <param name="linSpeckle">Speckle noise value in linear</param>
        /// <param name="startIdx">Start index in trace in point</param>
        /// <param name="endIdx">End index in trace in point</param>
        /// <param name="maskVector">Mask vector for cuttings</param>
        /// <param name="thresholdFactor">Slider factor value</param>
        /// <returns>Detected events</returns>
        internal PhysicalEventCollection DetectionPassSplice(int meanFilterSize, int medianFilterSize, int diffSize, double linSpeckle, 
            int startIdx, int endIdx, bool[] maskVector, float thresholdFactor)
        {
            // Runs the full splice pass without the multimode recovery-zone step: the flag is
            // false and both zone arrays are null.
            return this.DetectionPassSplice(meanFilterSize, medianFilterSize, diffSize, linSpeckle, startIdx, endIdx, maskVector, false, 
                null, null, thresholdFactor);
        }

        /// <summary>
        /// Event detection function.
        /// </summary>
        /// <param name="meanFilterSize">Mean filter size</param>
        /// <param name="medianFilterSize">Median filter size</param>
        /// <param name="diffSize">Difference size</param>
        /// <param name="linSpeckle">Speckle noise value in linear</param>
        /// <param name="startIdx">Start index in trace in point</param>
        /// <param name="endIdx">End index in trace in point</param>
        /// <param name="maskVector">Mask vector for cuttings</param>
        /// <param name="unusualRecoveryZoneDetection"/>
        /// <param name="baseRecoveryZone"/>
        /// <param name="unusualRecoveryZone"/>
        /// <param name="thresholdFactor">Slider factor value</param>
        /// <returns>Detected events</returns>
        internal PhysicalEventCollection DetectionPassSplice(int meanFilterSize, int medianFilterSize, int diffSize, double linSpeckle,
            int startIdx, int endIdx, bool[] maskVector, 
            bool unusualRecoveryZoneDetection, bool[] baseRecoveryZone, bool[] unusualRecoveryZone, float thresholdFactor)
        {
            // Performance counter Begin/End calls bracket the pass. A cancellation is checked
            // between stages through OtdrCancellationToken and surfaces as an exception, so on
            // cancel the End counter is not reached.
            OlmPerformanceCounterCategory.Current.DetectionPassSpliceBegin();
            OtdrCancellationToken cancellationToken = OtdrCancellationToken.CancellationToken;

            // The arguments override the values from Set, and the speckle is converted to the
            // 5·log10 scale with a floor of 0. For example, linSpeckle = 0.26 gives 5·log10(1.26)
            // ≈ 0.50 dB.
            this.startSegment = startIdx;
            this.meanFilterSize = meanFilterSize;
            this.nptsDiff = diffSize;
            this.noiseSpeckle_dB = Math.Max(0.0, 5.0 * Math.Log10(linSpeckle + 1.0));
            // The range is inclusive. endIdx < startIdx - 1 gives a negative length, and the array
            // allocation then throws.
            int nbSegSamples = endIdx - startIdx + 1;

            float[] filter = new float[nbSegSamples];
            // The filter array is replaced through ref by a freshly filtered copy. The returned
            // value is the standard deviation of the filtered offset samples and serves as the rms
            // noise in every later stage.
            double std = this.ApplyFiltersOnSegment(meanFilterSize, medianFilterSize, startIdx, endIdx, ref filter);

            cancellationToken.ThrowIfCancellationRequested();

            float[] filterDiff = new float[filter.Length];
            double[] error = new double[filter.Length];
            // filterDiff is zero at a pure fibre slope. error holds the tailing term that
            // ComputeDetectionThresholdOnSegment adds to the threshold.
            this.CreateDiffOnSegment(diffSize, filter, startIdx, ref filterDiff, ref error);

            cancellationToken.ThrowIfCancellationRequested();

            // Only multimode fibre (first fibre characteristic) with both zone arrays supplied
            // gets the tailing-signature step.
            if (unusualRecoveryZoneDetection && this.traceLayerForAnalysis.Trace.PhysicalFiberCharacteristics[0].IsMultiMode &&
                baseRecoveryZone != null && unusualRecoveryZone != null)
            {
                // The tailing mask is indexed like the caller's maskVector, from trace index 0.
                // Marked samples are removed from maskVector and recorded in unusualRecoveryZone.
                // Both caller arrays are changed in place.
                bool[] onUnusualRecovery = RecoveryAnalysis.IdentifyTailingSignature(filter, 
                    this.traceLayerForAnalysis.Trace, baseRecoveryZone);
                for (int index = 0; index < onUnusualRecovery.Length; index++)
                {
                    maskVector[index] = maskVector[index] && !onUnusualRecovery[index];
                    unusualRecoveryZone[index] = onUnusualRecovery[index];
                }
            }

            bool[] maskVectorSeg = new bool[nbSegSamples];
            // Buffer.BlockCopy counts bytes. A bool takes one byte, so startIdx and the length can
            // be used unchanged here, while the float copies below multiply by 4.
            System.Buffer.BlockCopy(maskVector, startIdx, maskVectorSeg, 0, nbSegSamples);

            float[] minNoiseVector = new float[filterDiff.Length];
            // The threshold and the minimum-noise floor grow with the filtered level. They are
            // computed on the linear filtered data before the sections are found.
            float[] thresholdVector = this.ComputeThresholdLinOnSegment(filter, std, linSpeckle, ref minNoiseVector);
            this.segmentSamples = new float[nbSegSamples];
            System.Buffer.BlockCopy(this.traceLayerForAnalysis.Samples, startIdx * 4, this.segmentSamples, 0, nbSegSamples * 4);
            // In the result, true marks quiet samples and false marks samples that belong to a
            // detected excursion of the difference.
            bool[] sectionSamples = this.FindSectionsOnSegment(this.segmentSamples, filter, filterDiff, thresholdVector, std, linSpeckle, diffSize);

            cancellationToken.ThrowIfCancellationRequested();

            /// If an event happen inside the pulse, there is no reason to mistake it for a reflectance.
            int sampleCount = 0;
            // Quiet runs shorter than one pulse width are turned into event samples, and the
            // clearing includes the first event sample after the run. With a pulse of 5 samples, a
            // quiet run of 3 samples is cleared. A run still open at the end of the segment is
            // kept as it is.
            bool startDetection = false;
            int idxOfPotentialEvent = 0;
            int minimumSignalSize = this.traceLayerForAnalysis.GetNbrSamplesInpulse(this.traceLayerForAnalysis.AcquisitionData);
            for (int index = 0; index < sectionSamples.Length; index++)
            {
                if (sectionSamples[index])
                {
                    if (!startDetection)
                    {
                        idxOfPotentialEvent = index;
                        startDetection = true;
                    }

                    sampleCount += 1;
                }
                else if (startDetection)
                {
                    if (sampleCount < minimumSignalSize)
                    {
                        for (int index2 = idxOfPotentialEvent; index2 <= index; index2++)
                        {
                            sectionSamples[index2] = false;
                        }
                    }

                    startDetection = false;
                    sampleCount = 0;
                }
            }

            float[] meanVector = new float[filterDiff.Length];
            // The filter std is passed both as the minimum noise and as the rms noise. meanVector
            // comes back filled by ComputeNoise.
            float[] noiseVector = this.ComputeNoise(filter, sectionSamples, filterDiff, diffSize, (float)std,
                minNoiseVector, std, linSpeckle, ref meanVector);

            cancellationToken.ThrowIfCancellationRequested();

            float[] segmentAdcPatchError = new float[nbSegSamples];
            // The ADC patch error is copied for the same segment window. Floats take 4 bytes each,
            // so offset and length are scaled by 4.
            System.Buffer.BlockCopy(this.traceLayerForAnalysis.AdcPatchError, startIdx * 4, segmentAdcPatchError, 0, nbSegSamples * 4);
            float[] baseDetectionThreshold;
            // The final threshold includes the model error term, and the base threshold does not.
            // FindEventsSplice uses the base one to detect where a loss flattens out.
            float[] thresholdVectorFinal = this.ComputeDetectionThresholdOnSegment(meanVector, noiseVector, diffSize, thresholdVector, (float)std, 
                segmentAdcPatchError, error, thresholdFactor, out baseDetectionThreshold);

            cancellationToken.ThrowIfCancellationRequested();

            // The finder works in segment indexes. The loop below shifts both cursors to trace
            // indexes.
            PhysicalEventCollection eventTable = this.FindEventsSplice(filterDiff, thresholdVectorFinal, noiseVector, meanVector, diffSize,
                meanFilterSize, maskVectorSeg, linSpeckle, baseDetectionThreshold, unusualRecoveryZone);
            foreach (PhysicalEvent event_i in eventTable)
            {
                event_i.CursorAIndex += startIdx;
                event_i.CursorBIndex += startIdx;
            }

            cancellationToken.ThrowIfCancellationRequested();

            // The merge gap is the smaller of one pulse width and the samples for a distance of
            // 10.0, both in samples.
            int nbrGausCursorB = Math.Min(minimumSignalSize, (int)(Math.Round(this.traceLayerForAnalysis.Trace.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(10.0) / this.traceLayerForAnalysis.AcquisitionData.DeltaT)));
            // Walks backward, so RemoveAt only shifts entries that were already visited. A
            // PositiveSplice followed closely by a NegativeSplice becomes one Reflection that
            // spans both. Past EndAnalysisPosition the allowed gap is three times larger. A merged
            // entry is typed Reflection, so it cannot be merged again as the later event of a
            // pair.
            for (int eventIndex = eventTable.Count - 1; eventIndex > 0; eventIndex--)
            {
                int numberOfCursorBGaussPulse = 1;
                if (eventTable[eventIndex - 1].CursorAIndex > this.traceLayerForAnalysis.EndAnalysisPosition)
                {
                    numberOfCursorBGaussPulse = 3;
                }

                bool mergeEventsPossible = eventTable[eventIndex - 1].Type == EventType.PositiveSplice &&
                    eventTable[eventIndex].Type == EventType.NegativeSplice &&
                    eventTable[eventIndex].CursorAIndex - eventTable[eventIndex - 1].CursorBIndex < numberOfCursorBGaussPulse * nbrGausCursorB;
                if (mergeEventsPossible)
                {
                    eventTable[eventIndex - 1].CursorBIndex = eventTable[eventIndex].CursorBIndex;
                    eventTable[eventIndex - 1].Type = EventType.Reflection;
                    eventTable.RemoveAt(eventIndex);
                }
            }

            OlmPerformanceCounterCategory.Current.DetectionPassSpliceEnd();
            return eventTable;
        }

        /// <summary>
        /// Event detection function.
        /// </summary>
        /// <param name="meanFilterSize">Mean filter size</param>
        /// <param name="medianFilterSize">Median filter size</param>
        /// <param name="diffSize">Difference size</param>
        /// <param name="linSpeckle">Speckle noise value in linear</param>
        /// <param name="startIdx">Start index in trace in point</param>
        /// <param name="endIdx">End index in trace in point</param>
        /// <param name="thresholdFactor">Slider factor value</param>
        /// <returns>Detected events</returns>
        internal PhysicalEventCollection DetectionPassReflectance(int meanFilterSize, int medianFilterSize, int diffSize, 
            double linSpeckle, int startIdx, int endIdx, float thresholdFactor)
        {
            OlmPerformanceCounterCategory.Current.DetectionPassReflectanceBegin();
            OtdrCancellationToken cancellationToken = OtdrCancellationToken.CancellationToken;

            // The speckle used for the threshold and the sections is doubled here, while
            // ComputeNoise below still gets the plain linSpeckle.
            double noiseThreshold = 2.0;
            this.startSegment = startIdx;
            this.meanFilterSize = meanFilterSize;
            this.nptsDiff = diffSize;
            this.noiseSpeckle_dB = Math.Max(0.0, 5.0 * Math.Log10(linSpeckle + 1.0));
            float normalizationFactor = (float)this.traceLayerForAnalysis.AcquisitionData.NormalizationFactor;
            // Floor for the dB conversions: one seventh of the normalised low-bandwidth rms noise,
            // but at least 1. This keeps each log10 argument ≥ 1, so every dB value written here
            // is ≥ 0.
            float rmsNoise = (float)Math.Max(1.0, this.traceLayerForAnalysis.AcquisitionData.LowBandwidthFilteredRawDataRmsNoise 
                * normalizationFactor / 7.0);
            int nbSegSamples = endIdx - startIdx + 1;

            float[] filter = new float[nbSegSamples];
            double std = this.ApplyFiltersOnSegment(meanFilterSize, medianFilterSize, startIdx, endIdx, ref filter);

            for (int i = 0; i < filter.Length; i++)
            {
                // filterdB is written only for the segment length. Entries beyond it keep values
                // from an earlier call.
                this.filterdB[i] = (float)(5.0 * Math.Log10(Math.Max(filter[i] * normalizationFactor, rmsNoise)));
            }

            cancellationToken.ThrowIfCancellationRequested();

            float[] filterDiff = new float[filter.Length];
            double[] error = new double[filter.Length];
            this.CreateDiffOnSegment(diffSize, filter, startIdx, ref filterDiff, ref error);

            for (int i = 0; i < filterDiff.Length; i++)
            {
                // A negative or small difference is clamped to the rms floor before the logarithm,
                // so filterDiffdB keeps only the magnitude of positive differences.
                this.filterDiffdB[i] = (float)(5.0 * Math.Log10(Math.Max(filterDiff[i] * normalizationFactor, rmsNoise)));
            }

            cancellationToken.ThrowIfCancellationRequested();

            float[] minNoiseVector = new float[filterDiff.Length];
            double linNoiseThreshold = noiseThreshold * linSpeckle;
            // linNoiseThreshold (2 × speckle) scales with the signal level, so strong regions get
            // a higher threshold.
            float[] thresholdVector = this.ComputeThresholdLinOnSegment(filter, std, linNoiseThreshold, ref minNoiseVector);

            this.segmentSamples = new float[nbSegSamples];
            System.Buffer.BlockCopy(this.traceLayerForAnalysis.Samples, startIdx * 4, this.segmentSamples, 0, nbSegSamples * 4);
            bool[] sectionSamples = this.FindSectionsOnSegment(this.segmentSamples, filter, filterDiff, thresholdVector, std, linNoiseThreshold, diffSize);

            cancellationToken.ThrowIfCancellationRequested();

            float[] meanVector = new float[filterDiff.Length];
            // Unlike the splice pass, short quiet runs are not removed before the noise is
            // estimated.
            float[] noiseVector = this.ComputeNoise(filter, sectionSamples, filterDiff, diffSize, (float)std,
                minNoiseVector, std, linSpeckle, ref meanVector);

            cancellationToken.ThrowIfCancellationRequested();

            float[] segmentAdcPatchError = new float[nbSegSamples];
            System.Buffer.BlockCopy(this.traceLayerForAnalysis.AdcPatchError, startIdx * 4, segmentAdcPatchError, 0, nbSegSamples * 4);
            float[] baseDetectionThreshold;
            float[] thresholdVectorFinal = this.ComputeDetectionThresholdOnSegment(meanVector, noiseVector, diffSize, thresholdVector, (float)std, 
                segmentAdcPatchError, error, thresholdFactor, out baseDetectionThreshold);
            
            for (int i = 0; i < thresholdVectorFinal.Length; i++)
            {
                // The final threshold is also stored in dB. ApproximateEndReflectance reads
                // seuildB as a cap on the amplitude threshold, and ApproximatePositionSplice and
                // ApproximateBeginSplice read it too.
                this.seuildB[i] = (float)(5.0 * Math.Log10(Math.Max(thresholdVectorFinal[i] * normalizationFactor, rmsNoise)));
            }

            cancellationToken.ThrowIfCancellationRequested();

            // FindEventsReflectance first adds the launch event through CaracteriseLaunch, then
            // appends the detected reflections.
            PhysicalEventCollection eventTable = this.FindEventsReflectance(filterDiff, filter, thresholdVectorFinal, noiseVector, meanVector, 
                diffSize, meanFilterSize, segmentAdcPatchError, linSpeckle, startIdx);
            foreach (PhysicalEvent event_i in eventTable)
            {
                event_i.CursorAIndex += startIdx;
                event_i.CursorBIndex += startIdx;
            }

            cancellationToken.ThrowIfCancellationRequested();

            OlmPerformanceCounterCategory.Current.DetectionPassReflectanceEnd();
            return eventTable;
        }

        /// <summary>
        /// Approximate position of event as first guess.
        /// </summary>
        /// <param name="index">Index of event in trace</param>
        internal int ApproximatePositionSplice(int index, PhysicalEvent physicalEvent)
        {
            // The search length is at most the mean filter size and never runs past the filtered
            // data. A negative value here would make the search range empty or reversed.
            int sizeRead = this.meanFilterSize;
            sizeRead = Math.Min(sizeRead, this.nptsDataFiltered - index);
            int pos_min_tmp = DspTools.MinIndex(this.filterDiffdB, index, index + sizeRead);
            int upperLimit = index + sizeRead;
            // A positive difference followed by a later minimum marks a loss. The maximum search
            // then stops at that minimum, so a following gain does not move the peak.
            if (pos_min_tmp > index && this.filterDiffdB[index] > 0.0f)
            {
                upperLimit = pos_min_tmp;
            }
            
            int pos_max_tmp = DspTools.MaxIndex(this.filterDiffdB, index, upperLimit);
            // The sign of filterDiffdB at its peak decides the type. Because of the dB floor,
            // values are ≥ 0, and only a value of exactly 0 gives PositiveSplice.
            if (this.filterDiffdB[pos_max_tmp] > 0.0)
            {
                physicalEvent.Type = EventType.NegativeSplice;
            }
            else
            {
                physicalEvent.Type = EventType.PositiveSplice;
            }

            // The first cursor A sits before the peak by the smaller of one Fresnel width and half
            // the mean filter size (integer division). Cursor B is first placed one Fresnel later,
            // and the two helpers below refine both cursors.
            int minFresnelMeanFilter = Math.Min(this.nptsFresnel, this.meanFilterSize / 2);
            physicalEvent.CursorAIndex = pos_max_tmp - minFresnelMeanFilter;

            // assign cursor positions of event 1
            physicalEvent.CursorBIndex = physicalEvent.CursorAIndex + this.nptsFresnel;

            // ApproximateBeginSplice overwrites both cursors, and then ApproximateEndSplice
            // searches for B from the new B. The two calls must stay in this order.
            this.ApproximateBeginSplice(index, physicalEvent);

            this.ApproximateEndSplice(physicalEvent.CursorBIndex, physicalEvent);

            // add ponderation to the event (simple reading)           
            EventParamsForAnalysis tag = (EventParamsForAnalysis)physicalEvent.Tag;
            // The Tag must already hold an EventParamsForAnalysis, otherwise the cast throws.
            // PositionMax is a segment index here.
            tag.PositionMax = pos_max_tmp;
            tag.FilterDetectSize = 1.0;
            tag.ThresholdDetection = this.seuildB[index];

            // return position of end of event 1
            int positionEnd = physicalEvent.CursorBIndex;
            // Returns cursor B, so the caller can resume its scan after this event.
            return positionEnd;
        }

        /// <summary>
        /// Approximate begin of event.
        /// </summary>
        /// <param name="index">Index of event in trace</param>
        internal void ApproximateBeginSplice(int index, PhysicalEvent physicalEvent)
        {
            // Model Fresnel width and rise time width
            int modelTransitionWidth = this.nptsFresnel + this.meanFilterSize;
            // The slope span is a tenth of the model width, at least 1 and rounded half to even.
            // Fresnel 20 plus mean 5 gives a width of 25 and a slope span of 2.
            int nptsComputeSlope = Math.Max(1, (int)Math.Round(modelTransitionWidth / 10.0));

            // find approximate position
            int begin = Math.Max(this.nptsDiff, index - this.nptsFresnel);
            // The search runs from one Fresnel before index to half a Fresnel after it. The upper
            // bound keeps i + slope + width inside the filtered data.
            int end = Math.Min(this.nptsDataFiltered - (nptsComputeSlope + modelTransitionWidth), index + 
                (int)Math.Round(this.nptsFresnel / 2.0));

            // If no candidate passes the slope test, cursor A falls back to the lower search
            // bound.
            int pos_debut_tmp = begin;

            // limit the search to previous layer
            PhysicalEvent previousLayerEvent = this.traceLayerForAnalysis.FindPreviousEvent(physicalEvent.CursorAIndex + this.nptsStart);
            if (previousLayerEvent != null)
            {
                begin = Math.Max(begin, previousLayerEvent.CursorBIndex - this.nptsStart);
            }

            // limit the search to next layer
            PhysicalEvent nextLayerEvent = this.traceLayerForAnalysis.FindNextEvent(physicalEvent.CursorAIndex + this.nptsStart);
            if (nextLayerEvent != null)
            {
                end = Math.Min(end, nextLayerEvent.CursorAIndex - modelTransitionWidth - this.nptsStart);
            }

            // Expected fibre attenuation over each span is added to the level drop, so a plain
            // fibre slope gives a drop near zero.
            double attPerSlope = this.attenuationSec * this.teSec * nptsComputeSlope;
            double attPerRiseTime = this.attenuationSec * this.teSec * modelTransitionWidth;

            // compute slope of the previous signal and shift with the size of the filter 
            double angle_pws_max = double.MinValue;
            // For each i, depi1 is the drop over the short span and deip1 the drop over the long
            // span that follows. A candidate needs the long drop to be positive and larger than
            // the short one.
            for (int i = begin; i < end; i++)
            {
                double depi1 = this.filterdB[i] - this.filterdB[i + nptsComputeSlope] + attPerSlope;
                double deip1 = this.filterdB[i + nptsComputeSlope] - this.filterdB[i + nptsComputeSlope + modelTransitionWidth] + attPerRiseTime;
                if (deip1 > 0 && depi1 < deip1 && depi1 != 0)
                {
                    // Each drop becomes an angle in degrees over its sample span. The long-span
                    // angle is reduced by a positive short-span angle, or increased by a negative
                    // one. The sharpest change from flat to falling wins, and A is placed at the
                    // knee, i + span.
                    double angle_pws_i_p1 = Math.Atan2(Math.Abs(depi1), (double)nptsComputeSlope) * 180.0 / Math.PI;
                    double angle_pws_ip1_p1k = Math.Atan2(deip1, (double)modelTransitionWidth) * 180.0 / Math.PI;
                    double angle_pws = 0;
                    if (depi1 > 0.0)
                    {
                        angle_pws = angle_pws_ip1_p1k - angle_pws_i_p1;
                    }
                    else
                    {
                        angle_pws = angle_pws_ip1_p1k + angle_pws_i_p1;
                    }

                    if (angle_pws > angle_pws_max)
                    {
                        angle_pws_max = angle_pws;
                        pos_debut_tmp = i + nptsComputeSlope;
                    }
                }
            }

            // assign cursore positions (begin starts at end (before pulse width))
            physicalEvent.CursorAIndex = Math.Max(begin, pos_debut_tmp);
            physicalEvent.CursorAIndex = Math.Min(physicalEvent.CursorAIndex, index + this.meanFilterSize);
            physicalEvent.CursorBIndex = Math.Min(physicalEvent.CursorAIndex + this.nptsFresnel, this.nptsData);

            // compute approximate end of event                    
            end = Math.Min(this.nptsDataFiltered, physicalEvent.CursorBIndex + (2 * this.nptsFresnel));
            int pos_fin_tmp = end - 1;
            // Cursor B moves to the first sample whose |filterDiffdB| falls under the dB
            // threshold. Without such a sample it is the last index inside two Fresnel widths.
            for (int i = physicalEvent.CursorBIndex; i < end; i++)
            {
                if (Math.Abs(this.filterDiffdB[i]) < this.seuildB[i])
                {
                    pos_fin_tmp = i;
                    break;
                }
            }

            physicalEvent.CursorBIndex = pos_fin_tmp;
        }

        /// <summary>
        /// Approximate end of splice event.
        /// </summary>
        /// <param name="index">Index of event in trace</param>
        internal int ApproximateEndSplice(int index, PhysicalEvent physicalEvent)
        {
            // max value for the index
            int diffSize = this.nptsDiff;
            // The default end limit is the trace length minus the difference lag, so i + diffSize
            // always stays inside the trace. The next event's cursor A lowers it further.
            int pos_fin_tmp = this.traceLayerForAnalysis.Trace.NumberOfSamples - diffSize;

            // limit the index max to the parameter CursorAIndex of event next to the current one
            PhysicalEvent nextLayerEvent = this.traceLayerForAnalysis.FindNextEvent(physicalEvent.CursorAIndex + this.nptsStart);
            if (nextLayerEvent != null)
            {
                pos_fin_tmp = Math.Min(pos_fin_tmp, nextLayerEvent.CursorAIndex);
            }

            // Fibre attenuation expected over the difference lag. A drop at or below it, plus
            // noise, means the level has returned to the fibre slope.
            double attPerDiff = this.attenuationSec * this.teSec * diffSize;

            float[] segmentSamples = this.segmentSamples;
            // index is shifted to a trace-level position and is what the method returns. The loops
            // below read segmentSamples at these shifted positions.
            index += this.nptsStart;
            int pos_fin_cond1 = index;
            double deltaCursorA = segmentSamples[physicalEvent.CursorAIndex];


            if (physicalEvent.Type == EventType.NegativeSplice)
            {
                /// step #1: find end of event
                pos_fin_cond1 = index;
                // For a loss, the walk moves forward until the drop over diffSize falls under the
                // attenuation plus twice the local noise and speckle.
                for (; pos_fin_cond1 < pos_fin_tmp; pos_fin_cond1++)
                {
                    double dep_fin_i = segmentSamples[pos_fin_cond1] - segmentSamples[pos_fin_cond1 + diffSize];
                    double noiseWinSize = 2 * (this.traceLayerForAnalysis.GetNoiseLevelAtIndex(
                        pos_fin_cond1 + this.nptsStart + this.startSegment) + this.noiseSpeckle_dB);
                    if (dep_fin_i < attPerDiff + noiseWinSize)
                    {
                        break;
                    }

                    // For pulses longer than 400 ns, a deep loss ends early once the signal sits
                    // StrongEventThreshold below cursor A and lies more than 1.5 Fresnel past A.
                    // The drop must also be under 15 times the attenuation. The next Fresnel of
                    // drops must then vary by less than SigmaNoiseRMSSplice times the noise.
                    if (this.traceLayerForAnalysis.GetPulseWidthSec(0) > 4.0e-7)
                    {
                        if (deltaCursorA - segmentSamples[pos_fin_cond1] > EventAnalysisSettings.StrongEventThreshold)
                        {
                            if (pos_fin_cond1 - physicalEvent.CursorAIndex > this.nptsFresnel * 1.5)
                            {
                                if (dep_fin_i < 15.0 * attPerDiff)
                                {
                                    int maxSearchTo_i = Math.Min(pos_fin_cond1 + this.nptsFresnel, pos_fin_tmp);
                                    double diffMinPts = dep_fin_i;
                                    double diffMaxPts = dep_fin_i;
                                    for (int i = pos_fin_cond1; i < maxSearchTo_i; i++)
                                    {
                                        double ptsDiff = segmentSamples[i] - segmentSamples[i + diffSize];
                                        diffMinPts = Math.Min(diffMinPts, ptsDiff);
                                        diffMaxPts = Math.Max(diffMaxPts, ptsDiff);
                                    }

                                    double strongEventLimit = this.eventAnalysisSettings.SigmaNoiseRMSSplice * 
                                        this.traceLayerForAnalysis.GetNoiseLevelAtIndex(pos_fin_cond1 + this.startSegment + this.startSegment);
                                    if (diffMaxPts - diffMinPts < strongEventLimit)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                if (nextLayerEvent != null)
                {
                    // When a reflection starts within one lag after the end, the end moves to the
                    // lowest slope-removed sample before that reflection.
                    if (nextLayerEvent.Type == EventType.Reflection && nextLayerEvent.CursorAIndex - pos_fin_cond1 <= diffSize &&
                        pos_fin_cond1 < pos_fin_tmp)
                    {
                        pos_fin_cond1 = DspTools.MinIndexSlopeRemoved(segmentSamples, pos_fin_cond1, 
                            nextLayerEvent.CursorAIndex, (float)attPerDiff);
                    }
                }
            }
            else
            {
                // For a gain, 70 % of the attenuation serves as the limit. The end is the first
                // position where the level drops again by more than that.
                attPerDiff = this.attenuationSec * this.teSec * diffSize * 0.7;
                /// step #1: find end of event
                pos_fin_cond1 = index;
                for (; pos_fin_cond1 < pos_fin_tmp; pos_fin_cond1++)
                {
                    double dep_fin_i = segmentSamples[pos_fin_cond1] - segmentSamples[pos_fin_cond1 + diffSize];
                    if (dep_fin_i > attPerDiff) /// Modify because the seuil_debut is higher that seuil_fin.
                    {
                        break;
                    }
                }
            }

            // Cursor B is the sample where the walk stopped. If no stop condition fired, it is the
            // end limit.
            physicalEvent.CursorBIndex = pos_fin_cond1;

            return index;
        }

        /// <summary>
        /// Skip APD protection
        /// </summary>
        /// <param name="physicalEvent">Event to review</param>
        private void SkipApdProtection(PhysicalEvent physicalEvent)
        {
            float[] segmentSamples = this.segmentSamples;

            // A saturated event whose cursors coincide is left unchanged.
            if ((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated && physicalEvent.CursorAIndex == physicalEvent.CursorBIndex)
            {
                return;
            }

            // step #2: skip apd protection using bottom of peak
            EventParamsForAnalysis eventParams = (EventParamsForAnalysis)physicalEvent.Tag;
            // zoom on the peak before cursor B
            if (segmentSamples[eventParams.PositionMax] > this.traceLayerForAnalysis.AcquisitionData.SaturationLevel)
            {
                /// define the window to search
                int nbSamples = physicalEvent.CursorBIndex;

                /// default position of cursor B does not modify
                int cursorBIndex = nbSamples;

                int maxIndex = this.segmentSamples.Length - 1;
                // The window ends at cursor A of the first listed event that lies after this one,
                // otherwise at the last segment sample. It covers at most two Fresnel widths after
                // cursor B.
                for (int evtIndex = 0; evtIndex < this.traceLayerForAnalysis.PhysicalEvents.Count; evtIndex++)
                {
                    if (this.traceLayerForAnalysis.PhysicalEvents[evtIndex].CursorAIndex > physicalEvent.CursorAIndex)
                    {
                        maxIndex = this.traceLayerForAnalysis.PhysicalEvents[evtIndex].CursorAIndex;
                        break;
                    }
                }

                int maxOffset = Math.Min(maxIndex, this.segmentSamples.Length - 1);


                int offset = Math.Min(maxOffset, nbSamples + 2 * this.nptsFresnel);
                double minValue = double.MaxValue;

                int minIndex = nbSamples;

                double maxValue = double.MinValue;
                int maxIndex2 = nbSamples;

                // Records the highest and the lowest sample after cursor B, and where each one
                // lies.
                for (int i = nbSamples + 1; i <= offset; i++)
                {
                    if (segmentSamples[i] > maxValue)
                    {
                        maxValue = segmentSamples[i];
                        maxIndex2 = i;
                    }

                    if (segmentSamples[i] < minValue)
                    {
                        minValue = segmentSamples[i];
                        minIndex = i;
                    }
                }

                /// check if there is a "valley" and a slope
                Lsa lsaCompute = new Lsa();
                // A valley followed by a rise, above the noise by 3 dB and larger than twice the
                // noise less the attenuation across the gap, suggests a second bump after the
                // peak. Cursor B then moves to the end of that bump.
                if (minIndex < maxIndex2 && segmentSamples[minIndex] > this.noiseRMS_dB + 3)
                {
                    double pwAtt = this.attenuationSec * this.traceLayerForAnalysis.AcquisitionData.DeltaT * (maxIndex2 - minIndex);

                    if (maxValue - minValue > 2.0 * this.traceLayerForAnalysis.GetNoiseLevelAtIndex(offset + this.startSegment + this.startSegment) - pwAtt)
                    {
                        cursorBIndex = offset;
                        // Steps forward one Fresnel window at a time. The first window whose
                        // least-squares line falls, with a maximum error under twice the rms
                        // error, becomes cursor B. Reaching the next event's A stops the search
                        // there.
                        for (int i = offset; i < segmentSamples.Length - 1 - this.nptsFresnel; i += this.nptsFresnel)
                        {
                            if (i >= maxIndex)
                            {
                                cursorBIndex = maxIndex;
                                break;
                            }
                            lsaCompute.Fit(i, i + this.nptsFresnel, segmentSamples);
                            lsaCompute.Errors(i, i + this.nptsFresnel, segmentSamples);
                            if (lsaCompute.Slope < 0.0 && lsaCompute.MaximumError < 2.0 * lsaCompute.RmsError)
                            {
                                cursorBIndex = i;
                                break;
                            }
                        }
                    }
                }

                //Cursor B is the minimum between the two
                physicalEvent.CursorBIndex = Math.Min(cursorBIndex, maxIndex);
            }
        }

        /// <summary>
        /// Apply filters on segment of trace and send back filtered data.
        /// </summary>
        /// <param name="meanFilterSize">Mean filter size</param>
        /// <param name="medianFilterSize">Median filter size</param>
        /// <param name="startIdx">Start index in trace in point</param>
        /// <param name="endIdx">End index in trace in point</param>
        /// <param name="filteredData">Filtered data</param>
        /// <returns>Standard deviation divided by normalisation factor of filtered data</returns>
        internal double ApplyFiltersOnSegment(int meanFilterSize, int medianFilterSize, 
            int startIdx, int endIdx, ref float[] filteredData)
        {
            OlmPerformanceCounterCategory.Current.DetectionApplyFilterBegin();

            float[] fullSummedData = this.traceLayerForAnalysis.AcquisitionData.SummedSamples;
            // The summed samples cover the whole acquisition, and the trace starts at RangeStart.
            // Trace index i is therefore summed index i + rangeStartIdx.
            int rangeStartIdx = this.traceLayerForAnalysis.AcquisitionData.ConvertTraceTimeToSampleIndex(this.traceLayerForAnalysis.AcquisitionData.RangeStart);

            int lengthToCopy = endIdx - startIdx + 1;

            // Extract segment to filter
            float[] segmentedData = new float[lengthToCopy];
            // Byte copy: offsets and lengths are scaled by 4 for float. The segment must lie
            // inside SummedSamples, or BlockCopy throws.
            System.Buffer.BlockCopy(fullSummedData, (startIdx + rangeStartIdx) * 4, segmentedData, 0, lengthToCopy * 4);

            float[] preFilterData = new float[lengthToCopy];
            float[] segmentedTailingError = new float[this.traceLayerForAnalysis.AcquisitionData.SummedOffsetSamples.Length];
            // First mean filter
            // Takes in:  summedData           [485-965nm]
            //            TailingError         [485-1650nm]
            //            mean filter width
            // Gives out: preFilterData        [485-965nm]
            //            segmentedTailing     [485-1650nm]
            if (meanFilterSize > 1)
            {
                DspTools.MeanSliding(segmentedData, 0, lengthToCopy, meanFilterSize, preFilterData);
                DspTools.MeanSliding(this.traceLayerForAnalysis.AcquisitionData.SummedOffsetSamples, 0, 
                    this.traceLayerForAnalysis.AcquisitionData.SummedOffsetSamples.Length, meanFilterSize, segmentedTailingError);
            }
            else
            {
                preFilterData = segmentedData;
                segmentedTailingError = this.traceLayerForAnalysis.AcquisitionData.SummedOffsetSamples;
            }
            
            // Second median filter
            // Takes in:  preFilterData        [485-965nm]
            //            segmentedTailing     [485-1650nm]
            // Gives out: filteredData         [485-965nm]
            //            segmentedTailing     [485-1650nm]
            float[] fullFilteredData = new float[lengthToCopy];
            float[] segmentedTailing = new float[segmentedTailingError.Length];
            if (medianFilterSize > 1)
            {
                DspTools.FastMedianSliding(preFilterData, 0, lengthToCopy, medianFilterSize, fullFilteredData);
                // The median window is cut to the length of the offset series, so a short series
                // can still be filtered.
                DspTools.FastMedianSliding(segmentedTailingError, 0, segmentedTailingError.Length,
                    Math.Min(medianFilterSize, segmentedTailingError.Length), segmentedTailing);
            }
            else
            {
                fullFilteredData = preFilterData;
                segmentedTailing = segmentedTailingError;
            }

            // compute the standard deviation of the computed tailing error
            // Takes in:  tailing              [485-1650nm]
            // Gives out: std                  [485-1650nm]
            double rmsNoise = DspTools.StandardDeviation(segmentedTailing);

            // Copy the data filtered
            // Takes in:  fullFilteredData     [485-965nm]
            //            segmentedTailing     [485-1650nm]
            // Gives out: filteredData         [485-965nm]
            //            segmentedTailing     [485-1650nm]
            filteredData = fullFilteredData;

            // Because filteredData is assigned through ref, the caller's array is replaced, not
            // filled.
            OlmPerformanceCounterCategory.Current.DetectionApplyFilterEnd();

            return rmsNoise;
        }

        /// <summary>
        /// Create diff vector on segment of trace, and postprocess tailing error.
        /// </summary>
        /// <param name="diffSize">Size of difference</param>
        /// <param name="filter">Filtered data vector to use</param>
        /// <param name="startIdx">Start index in trace in point</param>
        /// <param name="filterDiff">Diff data vector</param>
        /// <param name="error">PostProcessed tailing error vector</param>
        internal void CreateDiffOnSegment(int diffSize, float[] filter, int startIdx, ref float[] filterDiff, ref double[] error)
        {
            // compute attenuation for "nptsdiff" samples, [power ratio]
            float attFactor = (float)(1.0 - Math.Pow(10.0, -1.0 * this.attenuationSec * this.teSec * diffSize / 5.0));

            // attFactor is the fraction of power lost to attenuation over diffSize samples in the
            // 5·log10 scale. An attenuation of 0.1 dB over the lag gives 1 − 10^(−0.02) ≈ 0.045.
            int index = 0;
            // Trace index plus this offset gives the index in the full acquisition arrays, such as
            // TailingError.
            int rangeStartIdx = this.traceLayerForAnalysis.AcquisitionData.ConvertTraceTimeToSampleIndex(this.traceLayerForAnalysis.AcquisitionData.RangeStart);

            // Takes in:  teSec                [Second]
            //            attenuationSec       [1/Second]
            //            diffsize             [n]
            //            filter               [485-965nm]
            //            segmentedTailing     [485-1650nm]
            float[] segmentedTailingError = this.traceLayerForAnalysis.TailingError;

            // Gives out: filterDiff         [485-965nm]
            //            error              [485-965nm]
            while (index < filter.Length - diffSize - 1)
            {
                // The difference f[i] − f[i+d] − f[i]·attFactor equals f[i]·10^(−x/5) − f[i+d]. It
                // is zero when the signal only follows the fibre attenuation. The loop stops two
                // samples before the last full lag.
                filterDiff[index] = filter[index] - filter[index + diffSize];
                filterDiff[index] -= filter[index] * attFactor;

                // When the lagged tailing index leaves the tailing array, the loop stops. The
                // difference just written at this index is later overwritten by the zero fill.
                if (startIdx + rangeStartIdx + index + diffSize >= segmentedTailingError.Length)
                {
                    break;
                }

                // The error term is the tailing value relative to the filtered level, times the
                // tailing change over the lag. When the lagged tailing value is exactly 0, the
                // element keeps its previous content.
                double tmpError = segmentedTailingError[startIdx + rangeStartIdx + index] / filter[index];
                if (segmentedTailingError[startIdx + rangeStartIdx + index + diffSize] != 0.0)
                {
                    error[index] = tmpError * (
                        segmentedTailingError[startIdx + rangeStartIdx + index] - 
                        segmentedTailingError[startIdx + rangeStartIdx + index + diffSize]);
                }
                index++;
            }

            //Sets the end of filterDiff to zero and duplicate the last error.
            //Resulting vector starts from 0 and course upto filter.length

            int finalIndex = index - 1;
            // Samples past the last computed one get a zero difference and repeat the last error.
            // This fill happens only when at least two samples were computed.
            if (finalIndex > 0)
            {
                while (index < filterDiff.Length)
                {
                    filterDiff[index] = 0.0f;
                    error[index] = error[finalIndex];
                    index++;
                }
            }
        }

        /// <summary>
        /// Compute the post-scaling2 trace. The resulting trace illustrates the difference between 
        /// two successive averages diffSize/2, and is often used for event detection, event discrimination
        /// and event location.
        /// </summary>
        /// <param name="diffSize">Difference size</param>
        /// <param name="filter">Filtered data of post-scaling2 trace</param>
        /// <param name="startIdx">Start index in trace in point</param>
        /// <param name="filterDiff">Diff data of post-scaling1 trace</param>
        internal void CreateDiffDBOnSegment(int diffSize, float[] filter, int startIdx, ref float[] filterDiff)
        {
            // compute attenuation for "nptsdiff" samples, [power ratio]
            float attFactor = (float)(this.attenuationSec * this.teSec * diffSize);
            int index = 0;

            // Same loop bound as the linear version: the last diffSize + 1 samples are filled with
            // zeros afterwards, if at least two samples were computed.
            while (index < filter.Length - diffSize - 1)
            {
                filterDiff[index] = filter[index] - filter[index + diffSize];
                filterDiff[index] -= attFactor;

                index += 1;
            }

            //Sets the end of filterDiff to zero.
            //Resulting vector starts from 0 and course upto filter.length

            int finalIndex = index - 1;
            if (finalIndex > 0)
            {
                while (index < filterDiff.Length)
                {
                    filterDiff[index] = 0.0f;
                    index += 1;
                }
            }
        }

        /// <summary>
        /// Compute noise of filtered trace and diff trace.
        /// </summary>
        /// <param name="data">Original data</param>
        /// <param name="sectionSamples">Points which belong to sections</param>
        /// <param name="filteredDiff">Filetered difference data</param>
        /// <param name="diffSize">Difference size</param>
        /// <param name="minNoise">Minimum noise for noise computation</param>
        /// <param name="minNoiseVector">Minimum noise vector in linear power scale for noise computation</param>
        /// <param name="rmsNoise">Rms noise in linear power scale for noise estimation</param>
        /// <param name="noiseSpeckle">Noise speckle in linear power scale for noise estimation</param>
        /// <param name="meanVector">Computed mean vector</param>
        /// <returns>Computed noise on filtered difference</returns>
        internal float[] ComputeNoise(float[] data, bool[] sectionSamples, float[] filteredDiff, int diffSize, float minNoise,
            float[] minNoiseVector, double rmsNoise, double noiseSpeckle, ref float[] meanVector)
        {
            OlmPerformanceCounterCategory.Current.DetectionComputeNoiseBegin();
            float[] noiseSample = new float[data.Length];

            double normalizationFactor = this.traceLayerForAnalysis.AcquisitionData.NormalizationFactor;
            // FresnelSaturationLevel is in dB on the 5·log10 scale. It is converted to linear
            // power and divided by the normalisation factor, the same units as data.
            double saturationValueLin = Math.Pow(10.0, this.traceLayerForAnalysis.Trace.FresnelSaturationLevel / 5.0) / normalizationFactor;

            bool onSection = false;
            int sectionStartIdx = 0;
            int sectionEndIdx = 0;
            double tmpStd = 0.0;
            double mean = 0.0;
            // Time of flight for a distance of 1.0. The slope portion spans 1000 such units or one
            // pulse, whichever has more samples.
            double distance = traceLayerForAnalysis.Trace.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(1.0);
            int nbrOfSamplesToComputeSlope = Math.Max(this.traceLayerForAnalysis.GetNbrSamplesInpulse(
                this.traceLayerForAnalysis.AcquisitionData), (int)Math.Round(1000.0 * distance / this.teSec));
            // The bandwidth gives a Gaussian roll-off sigma of 1/(2π·B). Five sigmas in samples,
            // capped at a tenth of the portion length, is the shortest section that gets its own
            // noise estimate.
            double sigmaRolloff = 1.0 / (2.0 * Math.PI * this.traceLayerForAnalysis.AcquisitionData.Bandwidth);
            int rollOffWsInSampling = 5 * (int)Math.Ceiling(sigmaRolloff / this.traceLayerForAnalysis.AcquisitionData.DeltaT);
            rollOffWsInSampling = Math.Min((int)Math.Ceiling(nbrOfSamplesToComputeSlope / 10.0), rollOffWsInSampling);
            // When the difference lag is short against the roll-off and the roll-off spans under
            // 20 distance units, the minimum section length is raised to twice the lag.
            if (diffSize < 2 * rollOffWsInSampling && rollOffWsInSampling * this.teSec / distance < 20)
            {
                rollOffWsInSampling = Math.Max(rollOffWsInSampling, 2 * diffSize);
            }

            bool firstPortion = true;
            int lastSectionEndIdx = 0;
            int lastSectionStartIdx = 0;
            float previousNoise = 0;
            bool hasToHandleFullSection = true;
            bool hasDetectedRepresentativeLevel = false;
            double noiseSafetyFactor = 0.9;
            // Per-sample exponent for a noise envelope that decays like the fibre signal. A factor
            // of 0.9 is applied, so the envelope falls a little slower than the attenuation.
            double linAtt = -this.attenuationSec * noiseSafetyFactor * this.teSec / 5.0;
            int minimumSignalSize = this.traceLayerForAnalysis.GetNbrSamplesInpulse(this.traceLayerForAnalysis.AcquisitionData);
            double timeSamplingInSec = this.teSec;
            bool[] alreadyComputed = new bool[data.Length];
            float[] storedPointsLevel = new float[data.Length];
            int[] storedPointsDiff = new int[data.Length];
            for (int index = 0; index < data.Length; index++)
            {
                // True samples extend the current quiet section. A false sample moves the section
                // start past itself at the bottom of the loop.
                if (sectionSamples[index])
                {
                    onSection = true;
                    sectionEndIdx = index;
                }
                // Falling below the linear saturation level also closes a section. The level after
                // a saturated peak then gets its own estimate.
                if (index > 0 && data[index - 1] > saturationValueLin && data[index] <= saturationValueLin)
                {
                    hasDetectedRepresentativeLevel = true;
                }


                // A section is closed at an event sample, at the last sample, or after leaving
                // saturation. It must contain more than the roll-off length, and shorter runs add
                // nothing here.
                if (((!sectionSamples[index] || index == data.Length - 1) || hasDetectedRepresentativeLevel) &&
                    onSection && sectionEndIdx > sectionStartIdx && (sectionEndIdx - sectionStartIdx > rollOffWsInSampling))
                {
                    hasDetectedRepresentativeLevel = false;
                    // The last diffSize samples of a section look ahead into the next event
                    // through the difference. They are dropped only when enough remains
                    // afterwards.
                    if (sectionEndIdx - sectionStartIdx - diffSize > rollOffWsInSampling && sectionEndIdx - diffSize > sectionStartIdx)
                    {
                        sectionEndIdx -= diffSize;
                        hasToHandleFullSection = false;
                    }

                    // The section is split into whole portions, at least one, and the last portion
                    // also takes any remainder. For example, 2500 samples with portions of 1000
                    // give 2 portions, the second covering 1500.
                    int numberOfPortions = (int)Math.Floor((sectionEndIdx - sectionStartIdx) / (double)nbrOfSamplesToComputeSlope);
                    numberOfPortions = Math.Max(1, numberOfPortions);
                    double[] numeratorPortion = new double[numberOfPortions];
                    double[] denominatorPortion = new double[numberOfPortions];

                    for (int sectionPortionIndex = 0; sectionPortionIndex < numberOfPortions; sectionPortionIndex++)
                    {
                        int startPortionIdx = sectionStartIdx + sectionPortionIndex * nbrOfSamplesToComputeSlope;
                        int endPortionIdx = startPortionIdx + nbrOfSamplesToComputeSlope - 1;
                        if (sectionPortionIndex == numberOfPortions - 1)
                        {
                            // End portion has last chance to absorb the lost last points
                            endPortionIdx = sectionEndIdx;
                        }

                        int fillStartIdx = startPortionIdx;
                        int fillEndIdx = 0;
                        // Only the first portion of the whole segment fills the samples before it,
                        // from index 0 up to its own start.
                        if (firstPortion)
                        {
                            fillEndIdx = fillStartIdx;
                            fillStartIdx = 0;
                        }

                        // DiffStd -> eq. 6
                        tmpStd = ModifiedDiffStd(filteredDiff, startPortionIdx, endPortionIdx, out mean);

                        // Excess noise above the rms floor is |mean| + std − rms, floored at 0.
                        // The weight w = 10^(linAtt·Δ) models its decay from the section start.
                        double deltaIdx = startPortionIdx - sectionStartIdx;
                        double intermediateStd = Math.Max(0, Math.Abs(mean) + tmpStd - rmsNoise);

                        // allow smooth transition for mean + std
                        numeratorPortion[sectionPortionIndex] = intermediateStd *
                            Math.Pow(10.0, linAtt * deltaIdx);

                        denominatorPortion[sectionPortionIndex] = Math.Pow(10.0, 2.0 * linAtt * deltaIdx);

                        if (firstPortion)
                        {
                            // Samples before the first section get the larger of the minimum-noise
                            // floor and the portion std. Their mean is set to 0 all the way up to
                            // the current index.
                            for (int alreadyComputedIdx = fillStartIdx; alreadyComputedIdx <= index; alreadyComputedIdx++)
                            {
                                if (alreadyComputedIdx < fillEndIdx)
                                {
                                    noiseSample[alreadyComputedIdx] = Math.Max(minNoiseVector[alreadyComputedIdx],
                                        (float)tmpStd);

                                    if (noiseSample[alreadyComputedIdx] != 0.0f)
                                    {
                                        alreadyComputed[alreadyComputedIdx] = true;
                                    }
                                }

                                meanVector[alreadyComputedIdx] = 0.0f;
                            }

                        }
                        firstPortion = false;
                    }

                    // Compute weighted average by increasing number of points considered
                    // for standard deviation from left to right
                    double slopeBasedStd = DspTools.Sum(numeratorPortion) / DspTools.Sum(denominatorPortion);
                    int startSectionAdjusted = lastSectionEndIdx;
                    float maxValue = float.MinValue;
                    int allowedSeparatingIdx = 0;
                    int diffSizeToUse = diffSize;
                    // Walks back from the section start toward the previous section end and keeps
                    // the largest |difference|. It stops after diffSize samples in a row without a
                    // new maximum, so the event edge gets the same noise as the section.
                    for (int i = sectionStartIdx; i >= lastSectionEndIdx; i--)
                    {
                        float data2 = filteredDiff[i];
                        if (Math.Abs(data2) > maxValue)
                        {
                            maxValue = Math.Abs(data2);
                            startSectionAdjusted = i;
                            allowedSeparatingIdx = 0;
                        }
                        else
                        {
                            allowedSeparatingIdx += 1;
                        }

                        if (allowedSeparatingIdx >= diffSizeToUse)
                        {
                            break;
                        }
                    }

                    for (int i = startSectionAdjusted; i <= index; i++)
                    {
                        // The envelope is A·10^(linAtt·(i − start)) + rms. When the decayed part
                        // drops to half the rms or less, the undecayed A + rms is used instead.
                        // For example, with rms = 1 and A = 3, the point where w = 0.1 gets 4, not
                        // 1.3.
                        noiseSample[i] = (float)(slopeBasedStd * Math.Pow(10.0, linAtt * (i - sectionStartIdx)) + rmsNoise);
                        float noiseSampleNoBase = noiseSample[i];

                        // don't permit to have 0
                        if (noiseSampleNoBase - rmsNoise <= rmsNoise * 0.5)
                        {
                            noiseSample[i] = (float)(slopeBasedStd + rmsNoise);
                        }

                        if (noiseSample[i] != 0.0f)
                        {
                            alreadyComputed[i] = true;
                        }
                    }

                    // AdjustNoiseLevel may pull the current noise toward the previous section's
                    // when both sections lie at similar levels. A changed value triggers one of
                    // the rewrites below.
                    float adjustedNoise = AdjustNoiseLevel(previousNoise, noiseSample[index], lastSectionStartIdx,
                        lastSectionEndIdx, sectionStartIdx,
                        index, hasToHandleFullSection);

                    // The longer of four pulse widths and the samples for 100 distance units.
                    int minimumDistance = Math.Max(4 * minimumSignalSize, (int)Math.Round(100.0 * distance / timeSamplingInSec));

                    if (adjustedNoise != noiseSample[index])
                    {
                        // A long enough previous section makes the adjusted noise win. It is
                        // rewritten over the current section, decaying from the previous section's
                        // end.
                        if (2 * (lastSectionEndIdx - lastSectionStartIdx) >= Math.Min(index - sectionStartIdx, minimumDistance))
                        {
                            for (int i = startSectionAdjusted; i <= index; i++)
                            {
                                int startOffset = i - lastSectionEndIdx;
                                noiseSample[i] = (float)((adjustedNoise - rmsNoise) * 
                                    Math.Pow(10.0, linAtt * startOffset) + rmsNoise);
                                float noiseSampleNoBase = noiseSample[i];

                                //don't permit to have 0
                                if (noiseSampleNoBase - rmsNoise <= rmsNoise * 0.5)
                                {
                                    noiseSample[i] = (float)(adjustedNoise - rmsNoise + rmsNoise);
                                }

                                if (noiseSample[i] != 0.0f)
                                {
                                    alreadyComputed[i] = true;
                                }

                                meanVector[i] = 0.0f;
                                sectionStartIdx = lastSectionStartIdx;
                            }
                        }
                        else if (lastSectionEndIdx - lastSectionStartIdx - diffSize < rollOffWsInSampling)
                        {
                            for (int i = lastSectionStartIdx; i <= lastSectionEndIdx; i++)
                            {
                                int startOffset = i - index;
                                noiseSample[i] = (float)((noiseSample[index] - rmsNoise) * 
                                    Math.Pow(10.0, linAtt * startOffset) + rmsNoise);
                                float noiseSampleNoBase = noiseSample[i];

                                //don't permit to have 0
                                if (noiseSampleNoBase - rmsNoise <= rmsNoise * 0.5)
                                {
                                    noiseSample[i] = (float)(noiseSample[index] - rmsNoise + rmsNoise);
                                }

                                if (noiseSample[i] != 0.0f)
                                {
                                    alreadyComputed[i] = true;
                                }

                                meanVector[i] = 0.0f;
                            }
                        }
                    }

                    // Bookkeeping for the next section: this one becomes the previous section, and
                    // its end noise is kept for the gap fill.
                    onSection = false;
                    hasToHandleFullSection = true;
                    lastSectionStartIdx = sectionStartIdx;
                    sectionStartIdx = index + 1;
                    lastSectionEndIdx = index;
                    previousNoise = noiseSample[index];

                }
                else if (!sectionSamples[index])
                {
                    sectionStartIdx = index + 1;
                }

                // For each sample, the distance from the last section end and the level at that
                // end are recorded. The fill loop below uses them for samples no section wrote.
                storedPointsDiff[index] = index - lastSectionEndIdx;
                storedPointsLevel[index] = previousNoise;
            }

            for (int index = 0; index < data.Length; index++)
            {
                // Unwritten samples, inside events or short sections, get the previous section's
                // end noise decayed by their distance. The same half-rms fallback applies, and
                // their mean is 0. Every write to meanVector in this method stores 0.
                if (!alreadyComputed[index])
                {
                    noiseSample[index] = (float)((storedPointsLevel[index] - rmsNoise) * Math.Pow(10, linAtt * storedPointsDiff[index]) + rmsNoise);
                    float noiseSampleNoBase = noiseSample[index];

                    //don't permit to have 0
                    if (noiseSampleNoBase - rmsNoise <= rmsNoise * 0.5)
                    {
                        noiseSample[index] = (float)(storedPointsLevel[index] - rmsNoise + rmsNoise);
                    }
                    meanVector[index] = 0.0f;
                }
            }
            OlmPerformanceCounterCategory.Current.DetectionComputeNoiseEnd();
            return noiseSample;
        }

        internal static double ModifiedDiffStd(float[] data, int startIdx, int endIdx, out double mean)
        {
            // Starts from the plain std and mean of the range. These also serve as the cutoff mean
            // + std for excluding a peak.
            double std = DspTools.StandardDeviation(data, startIdx, endIdx);
            mean = DspTools.Mean(data, startIdx, endIdx);

            // Modified DiffStd
            double sumOfX = 0.0;
            double sumOfX2 = 0.0;
            int nbrPoints = 0;
            endIdx = Math.Min(endIdx, data.Length);

            // Skips leading samples above mean + std and trailing ones from endIdx downward. Only
            // the stretch between them is analysed.
            int firstIndex = startIdx;
            for (; firstIndex < endIdx; firstIndex++)
            {
                if (data[firstIndex] <= mean + std)
                {
                    break;
                }
            }
            firstIndex = Math.Min(data.Length - 1, firstIndex);

            int lastIndex = endIdx;
            for (; lastIndex > firstIndex; lastIndex--)
            {
                if (data[lastIndex] <= mean + std)
                {
                    break;
                }
            }
            lastIndex = Math.Max(0, lastIndex);

            // The highest sample in that stretch is the centre of a peak. The next two loops widen
            // it to the nearest samples on each side that are at or under mean + std.
            int maxIndex = DspTools.MaxIndex(data, firstIndex, lastIndex);

            int firstIndex2 = maxIndex;
            for (; firstIndex2 >= firstIndex; firstIndex2--)
            {
                if (data[firstIndex2] <= mean + std)
                {
                    break;
                }
            }
            firstIndex2 = Math.Max(0, firstIndex2);

            int lastIndex2 = maxIndex;
            for (; lastIndex2 <= lastIndex; lastIndex2++)
            {
                if (data[lastIndex2] <= mean + std)
                {
                    break;
                }
            }
            lastIndex2 = Math.Min(data.Length - 1, lastIndex2);

            //No signal
            for (int index = firstIndex; index < lastIndex; index++)
            {
                if (index < firstIndex2 || index > lastIndex2)
                {
                    double sampleValue = data[index];
                    sumOfX += sampleValue * sampleValue;
                    sumOfX2 += sampleValue;
                    nbrPoints++;
                }
            }

            double stdEps = 0.0;
            if (nbrPoints - 1 > 0)
            {
                // Sample variance (Σx² − (Σx)²/n)/(n − 1). Abs guards against tiny negative values
                // from rounding, and at least two points are required.
                stdEps = Math.Sqrt(Math.Abs((sumOfX - sumOfX2 * sumOfX2 / nbrPoints) / (nbrPoints - 1)));
            }

            double diffStd = std;
            // When the peak-free estimate is 0 or NaN, the plain std and mean are kept. Otherwise
            // both std and the mean output come from the samples outside the peak.
            if (!double.IsNaN(stdEps) && stdEps != 0.0)
            {
                diffStd = stdEps;
                mean = sumOfX2 / nbrPoints;
            }

            return diffStd;
        }

        /// <summary>
        /// Compute the detection threshold which will be modified local events.
        /// </summary>
        /// <param name="filter">Trace data</param>
        /// <param name="rmsNoise">Rms noise in linear power scale for noise estimation</param>
        /// <param name="noiseSpeckle">Noise speckle in linear power scale for noise estimation</param>
        /// <param name="minNoiseVector">Minimum noise vector in linear power scale for noise computation</param>
        /// <returns>Linear threshold vector</returns>
        internal float[] ComputeThresholdLinOnSegment(float[] filter, double rmsNoise, double noiseSpeckle, ref float[] minNoiseVector)
        {
            float[] thresholdVector = new float[filter.Length];

            //Standard Threshold (linear units)
            double rmsNoiseThreshold = rmsNoise;
            double noiseSpeckleThreshold = noiseSpeckle;

            // The threshold is 6 × rms plus 3 × speckle × level, and the noise floor is rms plus
            // speckle × level. With rms = 2, speckle = 0.1 and level = 100, this gives 42 and 12.
            double stdThreas = 6 * rmsNoiseThreshold;
            double specklethreas = 3 * noiseSpeckleThreshold;
            double tmpSeuil = 0.0;
            double tmpspeckle = 0.0;

            int index = 0;

            double[] absData = new double[filter.Length];

            bool sawNegativeSlope = false;

            while (index < filter.Length)
            {
                absData[index] = Math.Abs(filter[index]);

                if (index > 0)
                {
                    // After the first decrease of the filtered level, absData keeps a running
                    // minimum. A later rise in the level then cannot raise the threshold again.
                    if (filter[index] < filter[index - 1])
                    {
                        sawNegativeSlope = true;
                    }

                    if (sawNegativeSlope)
                    {
                        //If EPO is after the signal (dist < 0) do not restart searching for minimum
                        absData[index] = Math.Min(absData[index], absData[index - 1]);
                    }
                }
                //Do not permit noise to be less than 6*std if test_seuil = 1;
                tmpSeuil = specklethreas * absData[index] + stdThreas;
                thresholdVector[index] = (float)tmpSeuil;

                tmpspeckle = noiseSpeckle * absData[index] + rmsNoise;
                minNoiseVector[index] = (float)tmpspeckle;

                index++;
            }
            while (index < thresholdVector.Length)
            {
                thresholdVector[index] = (float)tmpSeuil;
                minNoiseVector[index] = (float)tmpspeckle;
                index++;
            }
            return thresholdVector;
        }

        internal bool[] FindSectionsOnSegment(float[] segmentSamples, float[] filter, float[] filterDiff, float[] thresholdVector, 
            double rmsNoise, double noiseSpeckle, int diffSize)
        {
            // The array starts all true, so every sample is quiet until an excursion is marked
            // false.
            bool[] sectionSamples = new bool[thresholdVector.Length];

            /// compute Fresnel width in samples
            int nptsFresnel = this.traceLayerForAnalysis.GetNbrSamplesInFresnel(this.traceLayerForAnalysis.AcquisitionData);

            /// init all point with no section (loss)
            for (int i = 0; i < sectionSamples.Length; i++)
            {
                sectionSamples[i] = true;
            }

            int startSample = 0;
            bool onSection = false;
            int offSection = 0;

            // An excursion closes after more than half the lag (at least 1) of samples under
            // threshold. With diffSize = 8, that is after 5 samples.
            int endSectionOffset = Math.Max(1, (int)Math.Round(diffSize / 2.0));

            for (int index = 0; index < sectionSamples.Length; index++)
            {
                // A sample whose |difference| exceeds the threshold opens a candidate excursion.
                // Samples over the threshold inside it change nothing.
                if (!onSection && Math.Abs(filterDiff[index]) > thresholdVector[index])
                {
                    //there is a potentiel event
                    startSample = index;
                    onSection = true;
                }
                else if (onSection)
                {
                    if (Math.Abs(filterDiff[index]) < thresholdVector[index] || index == filterDiff.Length - 1)
                    {
                        //at teh end of the potential event, if thre is a valley and the end of the potential event detect teh signal continues decreasing
                        bool isNegSlopeStillLow = false;
                        // Within two Fresnel widths of the start, an excursion stays open while
                        // the filtered level one lag ahead is still above the level one lag after
                        // its start.
                        if (index + diffSize < filter.Length && index - startSample < 2 * nptsFresnel && filter[index + diffSize] > filter[startSample + diffSize])
                        {
                            isNegSlopeStillLow = true;
                        }

                        if (!isNegSlopeStillLow)
                        {
                            offSection += 1;

                            //must break a section in 2 is it contains too many point (the threshold function is too depend on the data for event strongly separated)
                            if (index - startSample > diffSize || startSample == 0)
                            {
                                for (int secIndex = startSample; secIndex <= index; secIndex++)
                                {
                                    sectionSamples[secIndex] = false;
                                }

                                onSection = false;

                                offSection = 0;
                            }

                            // A short excursion that ends first is closed without marking, so its
                            // samples stay quiet.
                            if (offSection > endSectionOffset)
                            {
                                onSection = false;
                                offSection = 0;
                            }
                        }
                    }

                }
            }
            
            return sectionSamples;
        }

        /// <summary>
        /// Compute detection threshold in three steps.
        /// </summary>
        /// <param name="mean">Mean determined</param>
        /// <param name="noise">Noise determined</param>
        /// <param name="diffSize">Size of difference</param>
        /// <param name="modelThreshold">Model threshold</param>
        /// <param name="rmsNoise">Rms noise in linear power scale for noise estimation</param>
        /// <param name="segmentAdcPatchError">ADC Patch error for threshold computation</param>
        /// <param name="segmentError">Segment diff error</param>
        /// <param name="thresholdFactor">slider position</param>
        /// <param name="baseDetectionThreshold">Computed detecttion base threshold in dB</param>
        /// <returns>An array containing the threshold</returns>
        internal float[] ComputeDetectionThresholdOnSegment(float[] mean, float[] noise, int diffSize, float[] modelThreshold, 
            float rmsNoise, float[] segmentAdcPatchError, double[] segmentError,
            float thresholdFactor, out float[] baseDetectionThreshold)
        {
            //Step 1: Fuses all elements

            float[] thresholdVectorResult = new float[noise.Length];
            baseDetectionThreshold = new float[noise.Length];

            float minValue = rmsNoise;              //linear min value for threshold
            float modelWS = 10.0f;                  //model window size

            // Threshold = max(rms, mean + factor × (noise + 10·|model error| + ADC error)). The
            // ADC error is read one lag ahead and clamped to the last element. With mean 0, factor
            // 1, noise 5, error 0.2 and ADC 1, this gives 8. The base threshold leaves out the
            // model error.
            for (int index = 0; index < thresholdVectorResult.Length; index++)
            {
                //Fusion noise envelope and filter error                
                thresholdVectorResult[index] = Math.Max(minValue, mean[index] + thresholdFactor * (noise[index] + modelWS * 
                    (float)Math.Abs(segmentError[index]) + segmentAdcPatchError[Math.Min(segmentAdcPatchError.Length - 1, index + diffSize)]));
                baseDetectionThreshold[index] = Math.Max(minValue, mean[index] + thresholdFactor * 
                    (noise[index] + segmentAdcPatchError[Math.Min(segmentAdcPatchError.Length - 1, index + diffSize)]));
            }

            return thresholdVectorResult;
        }

        /// <summary>
        /// Detect events with diff filter.
        /// </summary>
        /// <param name="filteredDiff">Diff of filtered data</param>
        /// <param name="threshold">Threshold to use for comparison</param>
        /// <param name="std">Standard deviation</param>
        /// <param name="mean">Mean</param>
        /// <param name="diffLength">Size of difference</param>
        /// <param name="meanLength">Length of mean filter</param>
        /// <param name="maskVector">Mask vector for cuttings</param>
        /// <param name="linSpeckle">Speckle noise in linear power scale</param>
        /// <param name="baseDetectionThreshold">Base vector of detection threshold</param>
        /// <param name="unusualRecoveryZone">Unusual recovery zone sample list</param>
        /// <returns>Event Table</returns>
        internal PhysicalEventCollection FindEventsSplice(float[] filteredDiff, float[] threshold, float[] std, float[] mean, int diffLength, 
            int meanLength, bool[] maskVector, double linSpeckle, float[] baseDetectionThreshold, bool[] unusualRecoveryZone)
        {
            PhysicalEventCollection eventTable = new PhysicalEventCollection();

            /// save the index of the last detection
            int lastDetectionIdx = 0;

            // If the first usable sample already exceeds the threshold, the segment begins inside
            // the launch event. The scan then starts where the difference stops falling or drops
            // under threshold.
            int startIdx = diffLength;
            /// in beginning of the trace, process has to locate the end of the 
            /// launching event
            if (Math.Abs(filteredDiff[startIdx]) > threshold[startIdx])
            {
                for (int index = startIdx; index < filteredDiff.Length - 1; index++)
                {
                    if (filteredDiff[index] < filteredDiff[index + 1] || Math.Abs(filteredDiff[index]) < threshold[index])
                    {
                        startIdx = index;
                        break;
                    }
                }
            }

            int stopIdx = filteredDiff.Length - 1;
            int detectionCounter = 0;
            // Detection stops once the samples have stayed within 3 dB of the OTDR noise level for
            // more than two pulse widths in a row.
            double noiseLevel = this.traceLayerForAnalysis.RmsNoiseDbOtdr;
            int pulseWidthInSamplingUnit = this.traceLayerForAnalysis.GetNbrSamplesInpulse(this.traceLayerForAnalysis.AcquisitionData);
            for (int index = 0; index < filteredDiff.Length; index++)
            {
                if (this.segmentSamples[index] - noiseLevel < 3.0)
                {
                    detectionCounter += 1;
                }
                else
                {
                    detectionCounter = 0;
                }
                if (detectionCounter > 2 * pulseWidthInSamplingUnit)
                {
                    stopIdx = index;
                    break;
                }
            }
            // The last diffLength samples before the stop are not scanned, so index + diffLength
            // stays inside the data.
            for (int index = startIdx; index < stopIdx - diffLength; index++)
            {
                /// default value of parameter inside event
                if (Math.Abs(filteredDiff[index]) > threshold[index])
                {
                    bool isLegitimatePositive = true;
                    bool isGainerRejected = false;

                    // Inside an excursion already over threshold, it looks for a valley in
                    // |difference| with positive differences on both sides. If the valley minimum
                    // reaches the threshold, this is no new event. If not, the valley is kept as a
                    // rejected gain, and the scan moves to it.
                    if (index - 1 >= 0 && Math.Abs(filteredDiff[index - 1]) > threshold[index - 1])
                    {
                        int index1 = index;
                        int diffLengthDiv2 = (int)Math.Round((double)diffLength / 2);
                        for (; index1 < filteredDiff.Length; index1++)
                        {
                            if (Math.Abs(filteredDiff[index1]) < threshold[index1])
                            {
                                break;
                            }

                            if ((index1 - diffLengthDiv2 >= 0) && (index1 + diffLengthDiv2 < filteredDiff.Length))
                            {
                                int sign1 = Math.Sign(Math.Abs(filteredDiff[index1 - diffLengthDiv2]) - Math.Abs(filteredDiff[index1]));
                                int sign2 = Math.Sign(Math.Abs(filteredDiff[index1]) - Math.Abs(filteredDiff[index1 + diffLengthDiv2]));

                                if (sign1 > sign2 && filteredDiff[index1 - diffLengthDiv2] > 0.0f && filteredDiff[index1 + diffLengthDiv2] > 0.0f)
                                {
                                    int indexMin = index1;
                                    double valueMin = Math.Abs(filteredDiff[index1]);

                                    for (int n = index1 - diffLengthDiv2; n <= index1 + diffLengthDiv2; n++)
                                    {
                                        if (filteredDiff[n] < valueMin)
                                        {
                                            indexMin = n;
                                            valueMin = filteredDiff[n];
                                        }
                                    }

                                    if (valueMin <= threshold[index1])
                                    {
                                        isLegitimatePositive = false;
                                    }
                                    else
                                    {
                                        isGainerRejected = true;
                                        lastDetectionIdx = index1;
                                    }

                                    index = index1;
                                    break;
                                }
                            }
                        }
                    }

                    //if masked or between two fresnels -> not possible event
                    int indexUpperLimit2 = Math.Min(maskVector.Length - 1, index + diffLength);
                    int indexMax = index + 1;
                    for (; indexMax <= indexUpperLimit2; indexMax++)
                    {
                        if (!maskVector[indexMax])
                        {
                            isLegitimatePositive = false;
                            if (indexMax == index + 1)
                            {
                                if (isGainerRejected)
                                {
                                    isLegitimatePositive = true;
                                }
                                else
                                {
                                    indexMax -= 1;
                                }
                            }

                            index = indexMax;
                            break;
                        }
                    }

                    // check if negative slope detected in less than one fresnel
                    if (isLegitimatePositive)
                    {
                        bool quiteSlopeDetected = true;
                        // Over the next two lags, quiteSlopeDetected stays true only while
                        // |difference| never decreases. The flag set from a negative difference at
                        // index is not changed inside the loop, since the difference at index
                        // keeps its sign.
                        int endIdx = filteredDiff.Length - 1;
                        int avgSlope = Math.Min(index + 2 * diffLength, maskVector.Length - 1 - diffLength);
                        bool firstGainerIsGreaterThanThreshold = false;
                        bool hasDetectedGainerBeforeTheEnd = false;
                        if (filteredDiff[index] < 0.0f)
                        {
                            firstGainerIsGreaterThanThreshold = true;
                        }
                        for (int checkSlope = Math.Max(1, index); checkSlope <= avgSlope; checkSlope++)
                        {
                            if (Math.Abs(filteredDiff[checkSlope]) - Math.Abs(filteredDiff[checkSlope - 1]) < 0.0f)
                            {
                                quiteSlopeDetected = false;
                            }
                            if (filteredDiff[index] > 0.0f)
                            {
                                firstGainerIsGreaterThanThreshold = false;
                            }
                            // A masked-out sample one lag ahead, outside any unusual recovery
                            // zone, marks the end of the room the event has.
                            if (!maskVector[checkSlope + diffLength])
                            {
                                if (unusualRecoveryZone == null || !unusualRecoveryZone[checkSlope + diffLength])
                                {
                                    hasDetectedGainerBeforeTheEnd = true;
                                    endIdx = checkSlope + diffLength;
                                    break;
                                }
                            }
                        }
                        // A gain that runs into a mask, or an event whose room is under 1.5 lags
                        // while |difference| keeps rising, is rejected.
                        if (hasDetectedGainerBeforeTheEnd && firstGainerIsGreaterThanThreshold ||
                            (((endIdx - index < 1.5 * diffLength && quiteSlopeDetected))))
                        {
                            isLegitimatePositive = false;
                        }
                    }

                    if (isLegitimatePositive)
                    {
                        PhysicalEvent event_i = new PhysicalEvent();
                        EventParamsForAnalysis eventParams = new EventParamsForAnalysis();
                        event_i.Tag = eventParams;

                        int counterSlopeNegative = 0;
                        // Back-search for the start: the run length is diffLength, capped at 30.
                        // counterAboveThreshold counts consecutive samples whose |difference| is
                        // under the threshold.
                        int max = Math.Min(30, diffLength);
                        int indexFirstEvent = index;

                        bool beginNotDetectedYet = true;
                        int signFilterDiff = Math.Sign(filteredDiff[index]);
                        int temporaryIndexFirstEvent = indexFirstEvent;
                        bool constinuousEventExceedThreshold = false;
                        int counterAboveThreshold = 0;

                        // Find the closest begining available
                        for (int iCounter = indexFirstEvent; iCounter >= lastDetectionIdx; iCounter--)
                        {
                            if (Math.Abs(filteredDiff[iCounter]) <= mean[iCounter] + (2.0f * std[iCounter]))
                            {
                                counterSlopeNegative += 1;
                            }
                            else
                            {
                                counterSlopeNegative = 0;
                            }

                            if (Math.Abs(filteredDiff[iCounter]) < threshold[iCounter])
                            {
                                counterAboveThreshold++;
                                if (!constinuousEventExceedThreshold)
                                {
                                    temporaryIndexFirstEvent = iCounter;
                                    constinuousEventExceedThreshold = true;  //start
                                }
                            }
                            else
                            {
                                counterAboveThreshold = 0;
                            }

                            // The start is the end of a quiet run of max samples nearest the
                            // event, or of 2·max under-threshold samples. A masked-out sample
                            // after an under-threshold one instead returns the first such sample
                            // found.
                            if (counterSlopeNegative >= max)
                            {
                                indexFirstEvent = iCounter + max - 1;
                                beginNotDetectedYet = false;
                                break;
                            }
                            else if (counterAboveThreshold >= 2 * max)
                            {
                                indexFirstEvent = iCounter + (2 * max) - 1;
                                beginNotDetectedYet = false;
                                break;
                            }
                            else if ((!maskVector[iCounter]) && (constinuousEventExceedThreshold))
                            {
                                indexFirstEvent = temporaryIndexFirstEvent;
                                beginNotDetectedYet = false;
                                break;
                            }
                        }

                        // The start moves forward by the lag minus half the mean filter, to line
                        // up with the raw samples. It stays at least one lag after the last
                        // detection and inside the segment.
                        indexFirstEvent = Math.Max(lastDetectionIdx + diffLength, Math.Max(0, indexFirstEvent) + diffLength - (int)Math.Floor(
                            (double)meanLength / 2.0));
                        indexFirstEvent = Math.Min(indexFirstEvent, this.segmentSamples.Length - 1);

                        // Uses half a pulse width of samples and the attenuation across it to test
                        // for a bump in the raw samples at the start.
                        int nbPointsAvg = (int)Math.Round((double)pulseWidthInSamplingUnit / 2);
                        double attPointToPoint = this.traceLayerForAnalysis.AttenuationPerPoint * nbPointsAvg;
                        int consecutiveWindingPoints = 0;
                        int temporaryIndexFirstEvent2 = indexFirstEvent;
                        double threasholdVar = 5.0 * Math.Log10(linSpeckle + 1.0);

                        //Gives a better position in case there is a bump at the begining of the event. This usually happen if we are working with an amplified output and there is a second acquisition being 
                        //done.
                        if (indexFirstEvent - nbPointsAvg > 0 && Math.Abs(this.segmentSamples[indexFirstEvent] - this.segmentSamples[indexFirstEvent - nbPointsAvg]) > (
                            3 * this.traceLayerForAnalysis.GetNoiseLevelAtIndex(indexFirstEvent + this.startSegment) + attPointToPoint))
                        {
                            for (int i = indexFirstEvent; i - nbPointsAvg >= lastDetectionIdx; i--)
                            {
                                if (Math.Abs(this.segmentSamples[i] - this.segmentSamples[i - nbPointsAvg]) < 3 * (
                                    this.traceLayerForAnalysis.GetNoiseLevelAtIndex(i + startSegment) + threasholdVar) + attPointToPoint)
                                {
                                    consecutiveWindingPoints += 1;
                                    temporaryIndexFirstEvent2 = i;
                                }
                                else
                                {
                                    consecutiveWindingPoints = 0;
                                }

                                if (consecutiveWindingPoints >= nbPointsAvg / 2 || i == lastDetectionIdx)
                                {
                                    indexFirstEvent = temporaryIndexFirstEvent2 + consecutiveWindingPoints;
                                    break;
                                }
                            }
                        }

                        int potentialEnd = index;

                        //limit the search of new begining
                        if (filteredDiff[index] < 0.0f)
                        {
                            /// if it is an output peak triggered by the begining of the pulse. 
                            //  Loss surrounding cursors caused by there being a bump.
                            int fresnelWidth = this.traceLayerForAnalysis.GetNbrSamplesInFresnel(
                                this.traceLayerForAnalysis.AcquisitionData);
                            int gainerSearchWindow = Math.Min(index + (int)Math.Round(1.5 * fresnelWidth), threshold.Length - 1);
                            for (int n = index; n < gainerSearchWindow; n++)
                            {
                                if (filteredDiff[n] > threshold[n])
                                {
                                    potentialEnd = n;
                                    break;
                                }
                            }
                        }

                        bool recomputeEventStart = false;
                        int potentialBegin = index;
                        counterSlopeNegative = 0;
                        // Nominal pulse width in samples. Three eighths of it, rounded, is how
                        // many flat samples are needed before a renewed rise ends the event.
                        int minConsecutiveThresholdConsumption = (int)Math.Round((double)this.traceLayerForAnalysis.AcquisitionData.NominalPulseWidth /
                            this.traceLayerForAnalysis.AcquisitionData.DeltaT);
                        max = (int)(Math.Round(1.5 * minConsecutiveThresholdConsumption / 4));
                        bool onFlatLosses = true;
                        for (; potentialEnd < filteredDiff.Length; potentialEnd++)
                        {
                            // Looking at the flatness of the slope as the slope is approaching the noise floor
                            double baseNoiseLevel = (threshold[potentialEnd] - (mean[potentialEnd] + std[potentialEnd])) / 2.0;
                            if (Math.Abs(filteredDiff[potentialEnd]) < baseDetectionThreshold[potentialEnd] - baseNoiseLevel)
                            {
                                counterSlopeNegative += 1;
                                recomputeEventStart = true;
                                potentialBegin = potentialEnd;
                            }

                            // After enough flat samples, a difference climbing back to the base
                            // threshold ends the event at the last flat sample. Any over-base
                            // sample resets the flat count.
                            if (recomputeEventStart && counterSlopeNegative >= max &&
                                Math.Abs(filteredDiff[potentialEnd]) >= baseDetectionThreshold[potentialEnd])
                            {
                                potentialEnd = potentialBegin;
                                recomputeEventStart = false;
                                break;
                            }

                            if (Math.Abs(filteredDiff[potentialEnd]) >= baseDetectionThreshold[potentialEnd])
                            {
                                counterSlopeNegative = 0; // if threshold detected go back to zero
                                recomputeEventStart = false;
                            }

                            // A difference at or under mean + std ends the search at once.
                            if (Math.Abs(filteredDiff[potentialEnd]) <= mean[potentialEnd] + std[potentialEnd])
                            {
                                recomputeEventStart = false;
                                break;
                            }


                            // Detect change of sign and if the loss is strongly above the threshold
                            if (Math.Sign(filteredDiff[potentialEnd]) != 0)
                            {
                                // An opposite-sign difference over threshold ends the search while
                                // the event is still on flat losses and the level has risen less
                                // than MaxGainer since the start. Otherwise the search continues
                                // past it.
                                if (Math.Sign(filteredDiff[potentialEnd]) != signFilterDiff && Math.Abs(filteredDiff[potentialEnd]) >= threshold[potentialEnd])
                                {
                                    //Need to be careful in the case of dual acquisition where the first negative slope of the event
                                    //may be far from the end of the peak 
                                    if (onFlatLosses && segmentSamples[potentialEnd] - segmentSamples[indexFirstEvent] <
                                        this.traceLayerForAnalysis.Settings.MaxGainer)
                                    {
                                        break;  //It is only an initial slope before crossing over to the gainer
                                    }

                                    onFlatLosses = false;
                                }
                            }
                        }


                        int eventPositionStart = index;
                        bool whileNextPositiveIsNotSearched = true;
                        int startWhile2 = index;
                        bool firstPosHasAppeared = false;
                        int searchEnd = Math.Min(potentialEnd, filteredDiff.Length - 1);
                        // Within the event, finds the first under-threshold sample, then the next
                        // over-threshold one, then the next under-threshold one. These outline two
                        // humps of difference.
                        for (int n = index; n <= searchEnd; n++)
                        {
                            if (whileNextPositiveIsNotSearched)
                            {
                                if (filteredDiff[n] < threshold[n])
                                {
                                    eventPositionStart = n;
                                    whileNextPositiveIsNotSearched = false;
                                }
                            }

                            if (!whileNextPositiveIsNotSearched && !firstPosHasAppeared)
                            {
                                if (filteredDiff[n] > threshold[n])
                                {
                                    firstPosHasAppeared = true;
                                }
                            }

                            if (!whileNextPositiveIsNotSearched && firstPosHasAppeared)
                            {
                                if (filteredDiff[n] < threshold[n])
                                {
                                    startWhile2 = n;
                                    break;
                                }
                            }
                        }

                        float data1;
                        float data2;
                        if (startWhile2 > eventPositionStart)
                        {
                            data1 = DspTools.MaxAbs(filteredDiff, index, eventPositionStart);
                            data2 = DspTools.MaxAbs(filteredDiff, eventPositionStart, startWhile2);

                            // When both humps exceed twice the threshold, they are treated as
                            // separate events, and this one ends after the first hump.
                            if (data1 > 2.0f * threshold[eventPositionStart] && data2 > 2.0f * threshold[eventPositionStart])
                            {
                                potentialEnd = eventPositionStart;
                            }
                        }

                        /// event
                        event_i.CursorAIndex = Math.Max(0, indexFirstEvent);
                        event_i.CursorBIndex = Math.Min(potentialEnd, filteredDiff.Length - 1);
                        event_i.Type = EventType.NegativeSplice;

                        // index max for filterdiff
                        int index2 = DspTools.MaxAbsIndex(filteredDiff, Math.Max(0, event_i.CursorAIndex - diffLength), event_i.CursorBIndex);
                        eventParams.PositionMax = index2 + this.startSegment;
                        eventParams.FilterDetectSize = 1;
                        eventParams.ThresholdDetection = threshold[index];

                        bool isValidEvent = true;
                        bool isGainer = false;
                        // A negative difference at the peak, over threshold, or a negative first
                        // detection turns the event into a gain. Cursor A jumps to the peak when
                        // the lag spans at least a pulse width.
                        if (filteredDiff[index2] < 0.0f)
                        {
                            if (Math.Abs(filteredDiff[index2]) > threshold[index2] || (filteredDiff[index] < 0.0f))
                            {
                                /// correct event with gainer
                                event_i.Type = EventType.PositiveSplice;
                                isGainer = true;
                                if (diffLength >= minConsecutiveThresholdConsumption)
                                {
                                    event_i.CursorAIndex = index2;
                                }

                                AdjustGainerPosition(event_i, meanLength, lastDetectionIdx);
                                // A gain touching any masked-out sample up to one lag past cursor
                                // B is discarded.
                                int index3 = Math.Min(event_i.CursorBIndex + diffLength, maskVector.Length - 1);
                                int index4 = event_i.CursorAIndex;
                                for (; index4 <= index3; index4++)
                                {
                                    if (!maskVector[index4])
                                    {
                                        isValidEvent = false;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!isGainer)
                        {
                            if (beginNotDetectedYet)
                            {
                                /// skip sections with mean out of event
                                for (int n = Math.Max(0, index2 - diffLength); n >= indexFirstEvent - diffLength; n--)
                                {
                                    if (filteredDiff[n] <= mean[n] + std[n])
                                    {
                                        indexFirstEvent = n + diffLength;
                                        break;
                                    }
                                }
                            }

                            event_i.CursorAIndex = Math.Min(indexFirstEvent, index2);
                            this.AdjustSplicePosition(event_i, meanLength, lastDetectionIdx, threasholdVar);

                            /// ensure that the last masked point is on the fresnel edge
                            for (int n = event_i.CursorBIndex; n >= event_i.CursorAIndex; n--)
                            {
                                if (maskVector[n])
                                {
                                    event_i.CursorBIndex = n;
                                    break;
                                }
                            }

                            if (event_i.CursorBIndex + 1 < maskVector.Length)
                            {
                                if (!maskVector[event_i.CursorBIndex + 1])
                                {
                                    this.AdjustSpliceEnd(event_i);
                                }
                            }


                            // check that the event start with a significant change of level
                            int searchUntil = Math.Max(0, event_i.CursorAIndex - nptsFresnel);
                            if (eventTable.Count > 0)
                            {
                                searchUntil = Math.Max(searchUntil, eventTable[eventTable.Count - 1].CursorBIndex);
                            }

                            double minLevelBefore = DspTools.Min(this.segmentSamples, searchUntil, event_i.CursorAIndex);
                            double minLevel = DspTools.Min(this.segmentSamples, event_i.CursorAIndex, event_i.CursorBIndex);
                            // If cursor A stands above the level before it, and the rise exceeds
                            // 0.4 of the event depth plus the noise at B, then the event really
                            // starts at the search limit.
                            if (this.segmentSamples[event_i.CursorAIndex] - minLevelBefore > 0.0)
                            {
                                if (this.segmentSamples[event_i.CursorAIndex] - minLevelBefore >
                                    0.4 * Math.Abs(this.segmentSamples[event_i.CursorAIndex] - minLevel) +
                                    this.traceLayerForAnalysis.GetNoiseLevelAtIndex(event_i.CursorBIndex + this.startSegment))
                                {
                                    event_i.CursorAIndex = searchUntil;
                                }

                                // The second test uses a 0.5 dB floor, raised to 0.7 when the 10
                                // ns speckle noise is above 0.0521. It also requires A to be 6 dB
                                // above the rms noise.
                                double noiseThreshold = 0.5f;
                                // in long pulse it is easier to go below the min level in the undershoot region of the event
                                // this factors takes into account this possible error.
                                if (this.traceLayerForAnalysis.AcquisitionData.SpeckleNoiseFor10nsPulse > 0.0521)
                                {
                                    noiseThreshold = 0.7;
                                }
                                if (this.segmentSamples[event_i.CursorAIndex] - minLevelBefore < this.segmentSamples[event_i.CursorAIndex] - minLevel
                                    && this.segmentSamples[event_i.CursorAIndex] - minLevelBefore > noiseThreshold &&
                                    this.segmentSamples[event_i.CursorAIndex] > this.noiseRMS_dB + 6.0)
                                {
                                    event_i.CursorAIndex = searchUntil;
                                }
                            }
                        }

                        // A cursor B inside a saturated Fresnel peak moves forward to the first
                        // sample under the saturation level, or to the last sample.
                        if (this.segmentSamples[event_i.CursorBIndex] > this.traceLayerForAnalysis.Trace.FresnelSaturationLevel)
                        {
                            for (int index5 = event_i.CursorBIndex; index5 < this.segmentSamples.Length; index5++)
                            {
                                event_i.CursorBIndex = index5;
                                if (this.segmentSamples[event_i.CursorBIndex] < this.traceLayerForAnalysis.Trace.FresnelSaturationLevel)
                                {
                                    break;
                                }
                            }
                        }
                        // An event whose peak sample is masked out must reach three times the
                        // threshold somewhere between index and cursor B. The comparison uses the
                        // signed difference.
                        if (!maskVector[index2])
                        {
                            int maxAbsDd = DspTools.MaxAbsIndex(filteredDiff, index, event_i.CursorBIndex);
                            if (filteredDiff[maxAbsDd] < 3.0 * threshold[maxAbsDd])
                            {
                                isValidEvent = false;
                            }
                        }
                        // Only events with a positive width are kept. The scan resumes after
                        // cursor B either way, and that position becomes the new lower limit for
                        // later start searches.
                        if (isValidEvent && event_i.CursorBIndex > event_i.CursorAIndex)
                        {
                            eventTable.Add(event_i);
                        }

                        index = Math.Max(index, event_i.CursorBIndex);
                        lastDetectionIdx = index;

                    }
                    else if (index > 0)
                    {
                        // For a rejected candidate with a falling difference, index advances while
                        // the difference keeps falling and stays over threshold. The loop variable
                        // i only limits the number of steps.
                        if (filteredDiff[index] < filteredDiff[index - 1])
                        {
                            for (int i = index; i < filteredDiff.Length; i++)
                            {
                                if (Math.Abs(filteredDiff[index]) < threshold[index] || filteredDiff[index] > filteredDiff[index - 1])
                                {
                                    break;
                                }
                                else
                                {
                                    index += 1;
                                }
                            }
                        }
                    }
                }
            }
                

            return eventTable;
        }

        /// <summary>
        /// Detect events with diff filter.
        /// </summary>
        /// <param name="filteredDiff">Filetered difference data</param>
        /// <param name="filter">Filtered data</param>
        /// <param name="threshold">Threshold to use for comparison</param>
        /// <param name="std">Standard deviation</param>
        /// <param name="mean">Mean</param>
        /// <param name="diffLength">Size of difference</param>
        /// <param name="meanLength">Length of mean filter</param>
        /// <param name="adcPatchError">Horizontal ADC patch error</param>
        /// <param name="linSpeckle">Speckle noise in linear power scale</param>
        /// <param name="segmentStartIdx">Start index of segment</param>
        /// <returns>Event Table</returns>
        internal PhysicalEventCollection FindEventsReflectance(float[] filteredDiff, float[] filter, float[] threshold, 
            float[] std, float[] mean, int diffLength, int meanLength, float[] adcPatchError, double linSpeckle, 
            int segmentStartIdx)
        {
            PhysicalEventCollection eventTable = new PhysicalEventCollection();
            // The launch event is added first, unless the table already starts with a saturated
            // event.
            this.CaracteriseLaunch(eventTable, filteredDiff, threshold, segmentStartIdx);
            double normalizationFactor = this.traceLayerForAnalysis.AcquisitionData.NormalizationFactor;
            double saturationValueLin = Math.Pow(10.0, this.traceLayerForAnalysis.Trace.FresnelSaturationLevel / 5.0) / normalizationFactor;
            // The offset defaults to 2 samples. With a high-bandwidth filter above 1000, it
            // becomes half the sampling rate divided by that bandwidth, minus 1. For example,
            // DeltaT = 1e-8 s and 5 MHz give round(1e8/2/5e6 − 1) = 9.
            int lookingForGainerOffset = 2;
            if (this.traceLayerForAnalysis.AcquisitionData.HighBandwidthFilter > 1000.0)
            {
                lookingForGainerOffset =
                    (int)Math.Round(Math.Max((double)lookingForGainerOffset,
                    1 / this.traceLayerForAnalysis.AcquisitionData.DeltaT / 2.0 / 
                    this.traceLayerForAnalysis.AcquisitionData.HighBandwidthFilter - 1));
            }
            

            // A difference counts only where it exceeds six times the ADC patch error. That error
            // is read one lag ahead, less half the mean filter, and clamped to the array.
            float adcPatchErrorThresholdFactor = 6.0f;

            // Scanning starts after the launch event's cursor B, so the launch is not detected
            // twice.
            int lastDetectionIdx = 0;
            if (eventTable.Count > 0)
            {
                lastDetectionIdx = eventTable[0].CursorBIndex;
            }

            for (int index = Math.Max(lastDetectionIdx, diffLength); index < filteredDiff.Length - diffLength; index++)
            {
                bool isSignificant = false;
                if (Math.Abs(filteredDiff[index]) > threshold[index] &&
                    adcPatchErrorThresholdFactor * adcPatchError[Math.Max(0, Math.Min(adcPatchError.Length - 1, index + diffLength - 
                    (int)Math.Ceiling(meanLength / 2.0)))] < Math.Abs(filteredDiff[index]))
                {
                    // A negative difference over threshold (a rising level) is taken as it is.
                    if (-filteredDiff[index] > threshold[index])
                    {
                        isSignificant = true;
                    }
                    else
                    {
                        // A positive one looks back up to one Fresnel for a rise over threshold
                        // and larger than a third of it. The scan moves there, and the search ends
                        // early where the ADC error dominates.
                        int lookToStart = Math.Max(lastDetectionIdx, index - this.traceLayerForAnalysis.GetNbrSamplesInFresnel(
                            this.traceLayerForAnalysis.AcquisitionData));
                        for (int indexForward = index; indexForward >= lookToStart; indexForward--)
                        {
                            if (-filteredDiff[indexForward] > threshold[index] && -3f * filteredDiff[indexForward] > filteredDiff[index])
                            {
                                isSignificant = true;
                                index = indexForward;
                                break;
                            }
                            else if (adcPatchErrorThresholdFactor * 
                                adcPatchError[Math.Max(0, Math.Min(adcPatchError.Length - 1, indexForward + diffLength -
                                (int)Math.Ceiling(meanLength / 2.0)))] > Math.Abs(filteredDiff[indexForward]))
                            {
                                break;
                            }
                        }
                    }
                }

                if (isSignificant)
                {
                    // Create event
                    PhysicalEvent event_i = new PhysicalEvent();
                    EventParamsForAnalysis eventParams = new EventParamsForAnalysis();
                    event_i.Tag = eventParams;

                    // cursor A: search index before event for (std[n] <= mean[n])
                    int indexOfFirstDetectFilteredStart = index;

                    // Cursor A: walks back until the difference falls to mean + std or turns
                    // positive over threshold. It also stops where the ADC error dominates, and in
                    // the last two cases it steps one sample forward.
                    for (; indexOfFirstDetectFilteredStart >= 0; indexOfFirstDetectFilteredStart--)
                    {
                        ///ensure end of event start condition
                        if (Math.Abs(filteredDiff[indexOfFirstDetectFilteredStart]) <= mean[indexOfFirstDetectFilteredStart] + std[indexOfFirstDetectFilteredStart])
                        {
                            break;
                        }
                        else if (indexOfFirstDetectFilteredStart < index && filteredDiff[indexOfFirstDetectFilteredStart] > threshold[indexOfFirstDetectFilteredStart])
                        {
                            indexOfFirstDetectFilteredStart += 1;
                            break;
                        }
                        else if (adcPatchErrorThresholdFactor * adcPatchError[Math.Min(adcPatchError.Length - 1,
                            Math.Max(0, indexOfFirstDetectFilteredStart + diffLength -
                            (int)Math.Ceiling(meanLength / 2.0)))] > Math.Abs(filteredDiff[indexOfFirstDetectFilteredStart]))
                        {
                            indexOfFirstDetectFilteredStart += 1;
                            break;
                        }
                    }
                    // Continues back while |difference| keeps shrinking. It stops at a local
                    // minimum of |difference| or where the ADC error dominates.
                    while (indexOfFirstDetectFilteredStart > 0)
                    {
                        double differenceCurrent = Math.Abs(filteredDiff[indexOfFirstDetectFilteredStart]) - 
                            Math.Abs(filteredDiff[indexOfFirstDetectFilteredStart - 1]);
                        double differenceNext = Math.Abs(filteredDiff[indexOfFirstDetectFilteredStart + 1]) - 
                            Math.Abs(filteredDiff[indexOfFirstDetectFilteredStart]);
                        if (Math.Sign(differenceCurrent) != Math.Sign(differenceNext) && differenceNext > 0.0)
                            break;

                        // Step1: index2 search index before begin of event for (S[n-1] > S[n])
                        
                        if ((adcPatchErrorThresholdFactor * 
                            adcPatchError[Math.Min(adcPatchError.Length - 1, Math.Max(0, indexOfFirstDetectFilteredStart + diffLength - 
                            (int)Math.Ceiling(meanLength / 2.0)))]) > Math.Abs(filteredDiff[indexOfFirstDetectFilteredStart]))
                        {
                            indexOfFirstDetectFilteredStart += 1;
                            break;
                        }
                        indexOfFirstDetectFilteredStart -= 1;
                    }
                    indexOfFirstDetectFilteredStart = Math.Max(0, indexOfFirstDetectFilteredStart);
                    
                    // look between diff and samples where the slope is minimum
                    int slopeMinIndex = indexOfFirstDetectFilteredStart;
                    double slopeMin = double.MinValue;
                    double stdValue = std[indexOfFirstDetectFilteredStart];
                    float[] data = this.segmentSamples;
                    bool hasPotentiallyEncounteredADC = false;
                    // Between A and the detection, looks among under-threshold samples for the
                    // strongest upturn in |difference| with a small left step. The walk stops when
                    // two positive sample steps decay by less than the 0.75 ratio.
                    for (int n = indexOfFirstDetectFilteredStart; n < index; n++)
                    {
                        if ((n - 1 > 0) && (n + 1 < filteredDiff.Length) && (Math.Abs(filteredDiff[n]) < threshold[n]))
                        {
                            hasPotentiallyEncounteredADC = true;

                            double differenceToLeft = Math.Abs(filteredDiff[n]) - Math.Abs(filteredDiff[n - 1]);
                            double differenceToRight = Math.Abs(filteredDiff[n + 1]) - Math.Abs(filteredDiff[n]);
                            double potentialEventSlope1 = data[n] - data[n - 1];
                            double potentialEventSlope2 = data[n + 1] - data[n];
                            double slopeDiff = differenceToRight - differenceToLeft;

                            bool descendingEvent = false;
                            if (differenceToLeft < differenceToRight)
                                descendingEvent = true; // If the diff keeps increasing then the event should be decreasing following a loss.
                                                        // If the diff decreases then the event needs to be discarded because it is a 
                                                        // wander as we are gaining signal.  If the event is descending we want to improve
                                                        // the event by picking a the point with the higher difference.
                                                        // If the event is an increasing event we do not want to pick a point with a 
                                                        // higher difference as the point of interest may not have a reduced diff
                            if (slopeDiff > slopeMin && Math.Abs(differenceToLeft) < stdValue && descendingEvent)
                            {
                                slopeMinIndex = n;
                                slopeMin = slopeDiff;
                            }

                            // Stop the extension of the cursor A to the left if the rate of decay of the two previous slopes are equal.
                            const double criticalDecay = 0.75;  // 75% decay needed to consider the data to be following the sampling
                            // frequency decay
                            double segmentDecay = potentialEventSlope1 / potentialEventSlope2;
                            if (n > indexOfFirstDetectFilteredStart && Math.Sign(potentialEventSlope1) == 1 &&
                                Math.Sign(potentialEventSlope2) == 1 && segmentDecay > criticalDecay)
                            {
                                break;
                            }
                        }
                    }
                    // With such a point and no short-link demerge, A moves one lag (less half the
                    // mean filter) after it. For pulses above 3 µs, or when the samples rise by
                    // more than six noise levels across the lag, A stays on the point.
                    if (hasPotentiallyEncounteredADC && !this.traceLayerForAnalysis.ShortLinkDemergeReflectance)
                    {
                        indexOfFirstDetectFilteredStart = Math.Max(lastDetectionIdx, slopeMinIndex + diffLength - 
                            (int)Math.Ceiling(meanLength / 2.0));

                        // This conditional statement is for events following the pulse.  The diff going to a negative peak after the 
                        // pulse causes a false cursor A around the pulse width.
                        // If the event is a pulse, but the event peak starts at an increasing diff (to seperate from pulses) then 
                        // the position in samples is checked to prove that the event starts to increase sample wise
                        if (this.traceLayerForAnalysis.Trace.Pulse > 3e-6 || data[slopeMinIndex + diffLength] > data[slopeMinIndex] + 6 * 
                            this.traceLayerForAnalysis.GetNoiseLevelAtIndex(slopeMinIndex))
                        {
                            indexOfFirstDetectFilteredStart = Math.Max(lastDetectionIdx, slopeMinIndex);
                        }
                    }
                    indexOfFirstDetectFilteredStart = Math.Max(lastDetectionIdx, indexOfFirstDetectFilteredStart);
                    
                    // Step3;  search index2 after end of event  for (std[n] <= mean[n])
                    int index2 = index;
                    bool falsePositive = true;
                    // For a rise, cursor B must pass a following loss region. The event is kept
                    // only while falsePositive stays true.
                    if (filteredDiff[index] < 0.0f)
                    {
                        int lookingForGainerMinDistance = this.traceLayerForAnalysis.GetNbrSamplesInFresnel(
                            this.traceLayerForAnalysis.AcquisitionData);
                        int maxSearch = threshold.Length - 1;
                        index2 = maxSearch;
                        bool foundAllGainerPeaks = false;
                        bool searchingForGainer = false;
                        int cursorBGainerFirstPoint = index;
                        int cursorBGainerLastPoint = index;
                        double minimumFirstBeginning = double.MaxValue;
                        int firstGainerPeak = index;
                        // The loss after the rise starts at the first positive difference. The
                        // strongest rise is measured from one Fresnel before the detection onward.
                        for (int n = index; n < maxSearch; n++)
                        {
                            if (filteredDiff[n] > 0.0f)
                            {
                                firstGainerPeak = n;
                                break;
                            }
                        }

                        //search where the signal loss is the biggest and then if loss found, indentify the gainer
                        for (int n = Math.Max(lastDetectionIdx, index - lookingForGainerMinDistance); n < maxSearch; n++)
                        {
                            if (filteredDiff[n] < minimumFirstBeginning)
                            {
                                minimumFirstBeginning = filteredDiff[n];
                            }
                        }

                        // The loss region opens where the difference exceeds mean − std. It counts
                        // as found once it passes threshold − std or half the strongest rise, and
                        // it ends when it drops back under threshold − std.
                        for (int n = firstGainerPeak; n < maxSearch; n++)
                        {
                            if (!searchingForGainer)
                            {
                                if (filteredDiff[n] > mean[n] - std[n])
                                {
                                    cursorBGainerFirstPoint = n;
                                    searchingForGainer = true;
                                }
                            }

                            if (filteredDiff[n] > threshold[n] - std[n] || filteredDiff[n] > -minimumFirstBeginning / 2.0)
                            {
                                cursorBGainerLastPoint = n;
                                foundAllGainerPeaks = true;
                            }

                            if (foundAllGainerPeaks && filteredDiff[n] < threshold[n] - std[n])
                            {
                                index2 = n;
                                break;
                            }
                        }
                        int secondStart = index;
                        if (foundAllGainerPeaks)
                        {
                            // Walks back from the loss region's last point to where it dips under
                            // mean + std, to see whether the region holds two parts.
                            for (int n = cursorBGainerLastPoint; n > cursorBGainerFirstPoint; n--)
                            {
                                if (filteredDiff[n] < mean[n] + std[n])
                                {
                                    secondStart = n;
                                    break;
                                }
                            }

                            // sample level of the gainer after the event must me higher than the gainer before the event 
                            // + 6 dB or 2 fresnel
                            if (secondStart - cursorBGainerFirstPoint > Math.Max(diffLength, nptsFresnel))
                            {
                                // A long loss region with no over-threshold difference over the
                                // next two pulse widths (one pulse past its second part if the
                                // level is high) clears falsePositive. In that case no event is
                                // created.
                                bool isGainerPulseSizePassedThreshold = false;
                                int gainerPulseWidth = cursorBGainerFirstPoint + Math.Max(diffLength,
                                    2 * this.traceLayerForAnalysis.GetNbrSamplesInpulse(
                                    this.traceLayerForAnalysis.AcquisitionData));

                                int indexSegmentMin = DspTools.MinIndex(data, index, indexOfFirstDetectFilteredStart);
                                double minSegmentLevel = data[indexSegmentMin];

                                // If the minimum is on RMS noise level, the min segment level has to be set to the rms noise level because no point is below
                                if (indexSegmentMin > this.traceLayerForAnalysis.EndAnalysisPosition)
                                {
                                    minSegmentLevel = this.traceLayerForAnalysis.RmsNoiseDbOtdr;
                                }

                                if (data[cursorBGainerFirstPoint + diffLength - (int)Math.Ceiling(meanLength / 2.0)] - minSegmentLevel > 2.0 *
                                    this.eventAnalysisSettings.MaxGainer)    // use higher attenuation inside event                             
                                {
                                    gainerPulseWidth = secondStart + Math.Max(diffLength, this.traceLayerForAnalysis.GetNbrSamplesInpulse(
                                        this.traceLayerForAnalysis.AcquisitionData));
                                }

                                for (int n = cursorBGainerFirstPoint; n <= gainerPulseWidth; n++)
                                {
                                    if (Math.Abs(filteredDiff[n]) > threshold[n])
                                    {
                                        isGainerPulseSizePassedThreshold = true;
                                        break;
                                    }
                                }

                                if (!isGainerPulseSizePassedThreshold)
                                {
                                    falsePositive = false;
                                }
                            }
                        }
                        else
                        {
                            // Without any loss region after the rise, no event is created.
                            falsePositive = false;
                        }
                    }

                    // Step4:  Create event in eventTable

                    if (falsePositive)
                    {
                        // If the filtered level at the end is above saturation in linear units,
                        // the end moves past the saturated samples.
                        if (filter[index2] > saturationValueLin)
                        {
                            for (int n = index2; n < filter.Length; n++)
                            {
                                index2 += 1;
                                if (filter[n] < saturationValueLin)
                                {
                                    break;
                                }
                            }
                        }

                        bool hasFoundPossibleReflectance = false;
                        int rollbackIndexSearch = index;
                        int eventIndexCountBeforeChange = 0;
                        int consecutiveThresholdCount = diffLength;
                        int consecutiveThresholdInFresnelCount = 0;
                        // The strongest rise in the first Fresnel sets the scale. The end is at
                        // least where the difference recovers above a quarter of it (4·d > −min).
                        int maxDValueIndex = DspTools.MinIndex(filteredDiff, index, index + 
                            this.traceLayerForAnalysis.GetNbrSamplesInFresnel(this.traceLayerForAnalysis.AcquisitionData));
                        // if the difference is pretty negatif and if there is a gainer else where in the event then it shouldn't be possible.
                        for (int indexCount = maxDValueIndex; indexCount < filteredDiff.Length; indexCount++)
                        {
                            if (4f * filteredDiff[indexCount] > -filteredDiff[maxDValueIndex])
                            {
                                index2 = Math.Max(indexCount, index2);
                                break;
                            }
                        }
                        int candidatePointsOffset = (int)Math.Round(0.5 * 
                            this.traceLayerForAnalysis.GetNbrSamplesInFresnel(this.traceLayerForAnalysis.AcquisitionData));
                        double filterOnSlopePotentialAccetabilityCriteria = 6.0; // there should be only two patterns in 
                        //the slope next to a reflective event


                        // Check points until two Fresnels width after approximate position for a gainer and loss potential point.
                        for (; index2 < filteredDiff.Length; index2++)
                        {
                            // A new strong rise, half a Fresnel after A, whose level stays within
                            // six noise levels of A's level, marks a new event. The end moves back
                            // to the start of the quiet run before it.
                            if (hasFoundPossibleReflectance && -filteredDiff[index2] > threshold[index2] && index2 - indexOfFirstDetectFilteredStart >= 
                                candidatePointsOffset)
                            {
                                float sampleAtCandidatePoint = this.segmentSamples[Math.Min(index2 + lookingForGainerOffset, 
                                    filteredDiff.Length - 1)];
                                float sampleAtStart = this.segmentSamples[Math.Max(0, indexOfFirstDetectFilteredStart)];
                                double noiseAtCandidatePoint = this.traceLayerForAnalysis.GetNoiseLevelAtIndex(this.startSegment +
                                    Math.Min(index2 + lookingForGainerOffset, filteredDiff.Length - 1));
                                if (sampleAtCandidatePoint < sampleAtStart + 6.0 * noiseAtCandidatePoint)
                                {
                                    index2 = index2 - consecutiveThresholdInFresnelCount + 1;
                                    break;
                                }
                            }

                            // Samples under six standard deviations count as quiet. A long quiet
                            // run that still exceeds the detection threshold ends the event at its
                            // last quiet sample.
                            if (Math.Abs(filteredDiff[index2]) < filterOnSlopePotentialAccetabilityCriteria * std[index2])
                            {
                                eventIndexCountBeforeChange++;
                                hasFoundPossibleReflectance = true;
                                rollbackIndexSearch = index2;
                            }
                            else
                            {
                                eventIndexCountBeforeChange = 0;
                                hasFoundPossibleReflectance = false;
                            }

                            if  (hasFoundPossibleReflectance && eventIndexCountBeforeChange >= consecutiveThresholdCount &&
                                Math.Abs(filteredDiff[index2]) > threshold[index])
                            {
                                index2 = rollbackIndexSearch;
                                break;
                            }

                            // diffLength samples in a row near the mean end the event at the start
                            // of that run.
                            if (Math.Abs(filteredDiff[index2]) <= mean[index2] + filterOnSlopePotentialAccetabilityCriteria * std[index2])
                            {
                                consecutiveThresholdInFresnelCount += 1;
                                if (consecutiveThresholdInFresnelCount >= diffLength)
                                {
                                    index2 = index2 - consecutiveThresholdInFresnelCount + 1;
                                    break;
                                }
                            }
                            else
                            {
                                consecutiveThresholdInFresnelCount = 0;
                            }
                        }

                        //If the signal gets maximum attenuation, the end point has to be on the segment
                        event_i.CursorAIndex = Math.Max(0, indexOfFirstDetectFilteredStart);
                        // Cursor B is set lookingForGainerOffset samples after the end, kept
                        // inside the segment, and moved past any saturated dB samples.
                        event_i.CursorBIndex = Math.Min(index2 + lookingForGainerOffset, filteredDiff.Length - 1);

                        // CURSOR START PROTECTION ON CURSOR B
                        if (segmentSamples[event_i.CursorBIndex] > this.traceLayerForAnalysis.Trace.FresnelSaturationLevel)
                        {
                            for (int i = event_i.CursorBIndex; i < segmentSamples.Length - 1; i++)
                            {
                                event_i.CursorBIndex += 1;
                                if (segmentSamples[event_i.CursorBIndex] < this.traceLayerForAnalysis.Trace.FresnelSaturationLevel)
                                {
                                    break;
                                }
                            }
                        }

                        // The amplitude is the highest filtered dB value in the Fresnel after A,
                        // minus A's level floored at the OTDR noise. Above 5 dB, the detection
                        // size also includes the rise time.
                        double linStdThresSpeckle = 5.0 * Math.Log10(linSpeckle + 1.0);
                        double filterDB = Math.Max(this.filterdB[event_i.CursorAIndex], this.traceLayerForAnalysis.RmsNoiseDbOtdr);
                        int index3 = DspTools.MaxIndex(this.filterdB, event_i.CursorAIndex, event_i.CursorAIndex + nptsFresnel + 1);// attention sur le meanFilterSize/4
                        eventParams.PositionMax = index3;
                        eventParams.AmplitudeMaxFromFloor = this.filterdB[index3] - filterDB;
                        eventParams.FilterDetectSize = this.meanFilterSize;
                        if (eventParams.AmplitudeMaxFromFloor > 5.0)
                        {
                            eventParams.FilterDetectSize += this.nptsRiseTime;
                        }
                        eventParams.ThresholdDetection = threshold[index];

                        // start and end by steps
                        this.AdjustReflectancePosition(event_i, lastDetectionIdx, adcPatchError, linStdThresSpeckle);

                        // adjust amplitude
                        index3 = DspTools.MaxIndex(this.filterdB, event_i.CursorAIndex, event_i.CursorAIndex + nptsFresnel + 1);

                        eventParams.PositionMax = index3;
                        eventParams.AmplitudeMaxFromFloor = this.filterdB[index3] - filterDB;                 

                        // adjust end
                        this.AdjustReflectanceEnd(event_i, segmentStartIdx);

                        //recompute amplitude
                        filterDB = Math.Max(this.filterdB[event_i.CursorAIndex], this.traceLayerForAnalysis.RmsNoiseDbOtdr);
                        index3 = DspTools.MaxIndex(this.filterdB, event_i.CursorAIndex, event_i.CursorAIndex + nptsFresnel + 1);// attention sur le meanFilterSize/4
                        eventParams.PositionMax = index3;
                        eventParams.AmplitudeMaxFromFloor = this.filterdB[index3] - filterDB;
                        event_i.Type = EventType.Reflection;

                        //group multiple filter together into the same event
                        if (eventTable.Count > 0 && eventTable[0].CursorBIndex == event_i.CursorAIndex)
                        {
                            eventTable[0].CursorBIndex = Math.Max(event_i.CursorBIndex, eventTable[0].CursorBIndex);
                        }
                        else
                        {
                            eventTable.Add(event_i);
                        }
                        // The scan continues after cursor B, and lastDetectionIdx moves one sample
                        // past the scan index even when no event was created.
                        index = Math.Max(index, event_i.CursorBIndex);
                    }
                    lastDetectionIdx = index + 1;
                }
            }

            return eventTable;
        }

        /// <summary>
        /// Approximate location of reflectance
        /// </summary>
        /// <param name="index">Index of event in trace</param>
        internal void ApproximatePositionReflectance(int index, PhysicalEvent physicalEvent)
        {
            // threshold indicative of a reflectance
            float thresholdValue = this.seuildB[index];

            // search peak of diff in the defined window (begin - meanfilterSize, end + meanfilterSize)
            //In case of reflectance event (CC), The maximum of filterdiffdB should be exactly between cursors.
            int startRiseTimeIndex = 0;
            // The peak of filterDiffdB is searched from index over the mean filter plus the rise
            // time.
            int positionLimitSearchIdx = meanFilterSize + startRiseTimeIndex + nptsRiseTime;
            int index_max = DspTools.MaxIndex(this.filterDiffdB, index - startRiseTimeIndex, index - startRiseTimeIndex + positionLimitSearchIdx);

            // search begin from index_max
            physicalEvent.CursorAIndex = ApproximateBeginReflectance(index_max, this.nptsDiff, this.meanFilterSize);
            // The peak of filterdB within one Fresnel after the new cursor A gives the reflection
            // level that the amplitude below uses.
            index_max = DspTools.MaxIndex(this.filterdB, physicalEvent.CursorAIndex, physicalEvent.CursorAIndex + nptsFresnel + 1);
            double gainerFilterIndB = this.filterdB[index_max];
            // The first guess for B is half a Fresnel past A, or the peak if later, moved past any
            // samples above the Fresnel saturation level.
            int suggestedEnd = Math.Max(physicalEvent.CursorAIndex + this.nptsFresnel / 2, index_max);

            // Go the end of the gainer.  The min position and diff where updating is not done will give imprecise indexes to compute cursor B
            // when longer pulses then short duration pulse are used. Cause : set filter diff to 0 past 2 fresnels. 
            // But Fresnel is bigger for longer pulse. This will cut potential negative diffs.
            double saturationValue = this.traceLayerForAnalysis.Trace.FresnelSaturationLevel;
            if (this.filterdB[suggestedEnd] > saturationValue)
            {
                for (int i = suggestedEnd; i < this.filterdB.Length; i++)
                {
                    suggestedEnd += 1;
                    if (this.filterdB[i] < saturationValue)
                    {
                        break;
                    }
                }
            }
            physicalEvent.CursorBIndex = Math.Min(suggestedEnd, this.filterdB.Length - 1);

            // search end of event
            physicalEvent.CursorBIndex = ApproximateEndReflectance(physicalEvent.CursorBIndex, physicalEvent);
            if (this.filterdB[physicalEvent.CursorBIndex] > saturationValue)
            {
                for (int i = physicalEvent.CursorBIndex; i < this.filterdB.Length; i++)
                {
                    physicalEvent.CursorBIndex += 1;
                    if (this.filterdB[i] < saturationValue)
                    {
                        break;
                    }
                }
            }

            this.FixCursorBWithTailing(physicalEvent);

            EventParamsForAnalysis eventParams = (EventParamsForAnalysis)physicalEvent.Tag;
            double filterDB = Math.Max(this.filterdB[physicalEvent.CursorAIndex], this.traceLayerForAnalysis.RmsNoiseDbOtdr);
            // The amplitude is the peak level minus A's level floored at the OTDR noise, both in
            // dB.
            eventParams.AmplitudeMaxFromFloor = gainerFilterIndB - filterDB;

            physicalEvent.Type = EventType.Reflection;
            eventParams.FilterDetectSize = this.meanFilterSize + this.nptsRiseTime;
            eventParams.ThresholdDetection = thresholdValue;
            eventParams.PositionMax = index_max;
        }

        /// <summary>
        /// Find begin of reflectance event
        /// </summary>
        /// <param name="index">Initial index of trace to check</param>
        /// <param name="diffLength">Length of difference</param>
        /// <param name="meanFilterLength">Length of mean filter</param>        
        /// <returns>Index of begin of event</returns>
        internal int ApproximateBeginReflectance(int index, int diffLength, int meanFilterLength)
        {
            int result = index;                      //first guess based on diff computation (max)

            //find the start of the reflectance event, search window is limited from (index - meanFilter) to (index)
            int start_index = Math.Max(diffLength, index - (int)Math.Floor(meanFilterLength / 2.0));
            double prevFitPws = 0;
            // Tries spans from the mean filter length up to that length plus twice the rise time.
            // For each span it slides the start over one mean-filter width and keeps the largest
            // attenuation-corrected rise.
            for (int i = 0; i < (2 * this.nptsRiseTime); i++)
            {
                int nbr_points = meanFilterLength + i;
                float attPointToPoint = (float)(this.attenuationSec * this.teSec * nbr_points * 2);

                // The inner bound keeps j + start + span inside filterdB. Since prevFitPws starts
                // at 0, only positive rises replace the first guess.
                int stop_index_local = Math.Min(meanFilterLength, this.filterdB.Length - (1 + start_index + nbr_points));

                for (int j = 0; j < stop_index_local; ++j)
                {
                    //Try to model a positive slope followed by a negative slope
                    double fitPws = this.filterdB[j + start_index + nbr_points] - this.filterdB[j + start_index] + attPointToPoint;
                    if (fitPws > prevFitPws)
                    {
                        result = j + start_index;
                        prevFitPws = fitPws;
                    }
                }
            }

            int indexSegmentMin = 0;
            // The returned start is the lowest raw sample within one rise time after the best rise
            // start.
            indexSegmentMin = DspTools.MinIndex(segmentSamples, result, result + nptsRiseTime);

            return indexSegmentMin;
        }

        /// <summary>
        /// Find end of reflectance event
        /// </summary>
        /// <param name="idx">Initial index of trace to check</param>
        /// <param name="physicalEvent">Event of which to find end</param>
        /// <returns>Index of end of event</returns>
        internal int ApproximateEndReflectance(int idx, PhysicalEvent physicalEvent)
        {
            /// default end index value
            int windowLimit = idx + meanFilterSize;
            // The search may go one mean filter plus 50 Fresnel widths past the first guess, but
            // never past nptsData.
            int windowLimit2 = nptsFresnel * 50;
            windowLimit = Math.Min(windowLimit + windowLimit2, nptsData);

            double eventAmplitude = Math.Abs(filterdB[idx] - filterdB[physicalEvent.CursorAIndex]);
            // The flat threshold is the smaller of a quarter of the event amplitude and half the
            // dB threshold. Twice the attenuation over the search offset is then added.
            double amplitudeBasedThreshold = Math.Min(eventAmplitude / 4, seuildB[idx] / 2.0);

            // Offset from firstguess to start looking for new cursor B.
            int offsetSearch = Math.Max(this.nptsDiff, this.nptsFresnel / 2);
            offsetSearch = Math.Max(offsetSearch, 2);

            // Number of samples for the dead Zone to consider for cursor B LSA windows
            int nbSamplesDeadzone = (int)(0.5 + eventAnalysisSettings.RecoveryMinFlatLevelSec / this.teSec);
            double fixedAttenuationBetweenPoints = this.attenuationSec * this.teSec * offsetSearch;
            amplitudeBasedThreshold += 2 * fixedAttenuationBetweenPoints;

            int windowLimitStart = Math.Max(0, physicalEvent.CursorAIndex - nptsFresnel);
            Lsa lsaCompute = new Lsa();
            // A least-squares line over one Fresnel before A predicts the level at A. If that fit
            // is poor, the filtered level at A is used, at least 2 dB above the rms noise.
            lsaCompute.Fit(nptsStart + windowLimitStart, nptsStart + physicalEvent.CursorAIndex, this.segmentSamples);
            lsaCompute.Errors(nptsStart + windowLimitStart, nptsStart + physicalEvent.CursorAIndex, this.segmentSamples);
            double initialGainerFitInDb;
            if (lsaCompute.MaximumError < amplitudeBasedThreshold)
            {
                initialGainerFitInDb = lsaCompute.ValueFit(physicalEvent.CursorAIndex - windowLimitStart);
            }
            else
            {
                initialGainerFitInDb = Math.Max(this.filterdB[physicalEvent.CursorAIndex], this.noiseRMS_dB + 2.0);
            }

            // Three times the local noise plus speckle, capped at the OTDR noise level. This is
            // how far below the attenuated model the level must be before the event is over.
            double deltaNoiseFactor = 3.0 * (this.traceLayerForAnalysis.GetNoiseLevelAtIndex(
                physicalEvent.CursorAIndex + this.nptsStart + this.startSegment) + this.noiseSpeckle_dB);
            double noiseSpeckleUnifiedLimit = this.traceLayerForAnalysis.RmsNoiseDbOtdr;
            deltaNoiseFactor = Math.Min(deltaNoiseFactor, noiseSpeckleUnifiedLimit);

            // Comparison level: the Fresnel saturation level minus 0.1 dB, plus 20 dB.
            double saturationValue = this.traceLayerForAnalysis.Trace.FresnelSaturationLevel - 0.1 + 20.0;

            int pws_fin_tmp = idx;
            // Only a status equal to Saturated alone takes the saturated branch. Combined flags
            // use the normal search.
            if (physicalEvent.Status != EventStatus.Saturated)
            {
                for (pws_fin_tmp = idx; pws_fin_tmp < windowLimit - 2 * offsetSearch; pws_fin_tmp++)
                {
                    double fitPws = this.filterdB[pws_fin_tmp] - this.filterdB[pws_fin_tmp + offsetSearch];
                    double fitNext = this.filterdB[pws_fin_tmp + offsetSearch] - this.filterdB[pws_fin_tmp + (2 * offsetSearch)];
                    double maxSegmentValue = DspTools.Max(this.segmentSamples, pws_fin_tmp + this.nptsStart, 
                        pws_fin_tmp + this.nptsStart + (2 * offsetSearch));

                    // Define a slope coeffcient for adjustable threshold:
                    // Tests have shown the assymetry between the slope on the left and on the right of the central peak. The
                    // probability of detecting the end of an event increases as we are far from the first approximate which is 
                    // usually index[0]. This term attempts to account for asymmetry gotten through empirical observation.
                    double segmentSlopeCoefficient = (maxSegmentValue - initialGainerFitInDb) * 4.0 / 100.0;
                    // The flat threshold rises with the height of the window above the predicted
                    // level, by 4 % of that height.
                    double slopeOfEventBasedThreshold = Math.Max(amplitudeBasedThreshold, segmentSlopeCoefficient);

                    // Ends where two successive drops are both small and positive, or where the
                    // level falls under the attenuated model plus noise. Only samples below the
                    // predicted level plus MaxGainer count.
                    if (segmentSamples[pws_fin_tmp + nptsStart] < Math.Min(initialGainerFitInDb + 
                        eventAnalysisSettings.MaxGainer, saturationValue))
                    {

                        // If the segment value is smaller than the gainer value do not allow the cursor B to be before the gainer.
                        if (fitPws > 0)
                        {
                            //Slope is at least of a minimum twice the noise level to be considered non linear on a ws of offsetSearch.
                            if (fitNext > 0 && fitPws < slopeOfEventBasedThreshold && fitNext < slopeOfEventBasedThreshold)
                            {
                                break; // Stop as both diff at a constant level and are typical of the end of event 
                                // non-linearity                   
                            }
                            else
                            {
                                double modelOffTrack = initialGainerFitInDb - attenuationSec * teSec * (pws_fin_tmp -
                                    physicalEvent.CursorAIndex) + deltaNoiseFactor;
                                if (filterdB[pws_fin_tmp] < modelOffTrack && fitNext < slopeOfEventBasedThreshold)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // For a saturated event, the search starts one offset before the guess. It returns
                // at once when the level reaches 2 dB above the rms noise after the dead zone.
                int endSearch = Math.Max(0, idx - offsetSearch);
                bool foundFlatLevel = false;
                //When the event is saturated do not search to the right of the saturation
                for (pws_fin_tmp = endSearch; pws_fin_tmp < windowLimit - 2 * offsetSearch; pws_fin_tmp++)
                {
                    if (pws_fin_tmp > Math.Max(offsetSearch, nbSamplesDeadzone) &&
                        (segmentSamples[pws_fin_tmp + nptsStart] < this.noiseRMS_dB + 2))
                    {
                        return pws_fin_tmp;
                    }
                    double fitPws = this.filterdB[pws_fin_tmp] - this.filterdB[pws_fin_tmp + offsetSearch];
                    double fitNext = this.filterdB[pws_fin_tmp + offsetSearch] - this.filterdB[pws_fin_tmp + (2 * offsetSearch)];
                    double maxSegmentValue = DspTools.Max(this.segmentSamples, pws_fin_tmp + nptsStart, pws_fin_tmp + nptsStart + 
                        (2 * offsetSearch));
                    double minSegmentValue = DspTools.Min(this.segmentSamples, pws_fin_tmp + nptsStart, pws_fin_tmp + nptsStart + 
                        (2 * offsetSearch));
                    minSegmentValue = Math.Max(minSegmentValue, noiseRMS_dB);

                    // See comment above
                    double segmentSlopeCoefficient = (maxSegmentValue - minSegmentValue) * 4.0 / 100.0;
                    double slopeOfEventBasedThreshold = Math.Max(amplitudeBasedThreshold, segmentSlopeCoefficient);

                    if (fitPws > 0.0)
                    {
                        // Detects greater level of signal going backwards from cursor B (Reflective event recovery)
                        if (fitPws < slopeOfEventBasedThreshold)
                        {
                            // A small positive drop, with a following drop and a window range
                            // under twice the threshold, means the recovery has flattened.
                            if (fitNext > 0 && (maxSegmentValue - minSegmentValue) < (2 * amplitudeBasedThreshold))
                            {
                                //found a deep valley on the level, after the end of the event, it is generally OTDR noise
                                break;
                            }
                        }
                        else if (Math.Abs(fitNext) < slopeOfEventBasedThreshold)
                        {
                            // Detect when the level is stabilized on a small window (Reflective event recovery)
                            int minFlatSamples = (int)(0.5 + 2e-08 / this.teSec);
                            int sparseSearch = Math.Max(minFlatSamples, nptsFresnel / 8);
                            sparseSearch = Math.Min(sparseSearch, offsetSearch);
                            for (int n = pws_fin_tmp; n < pws_fin_tmp + (2 * offsetSearch) - sparseSearch; n++)
                            {
                                double limitSearchCond1 = 4 * (traceLayerForAnalysis.GetNoiseLevelAtIndex(pws_fin_tmp + 
                                    nptsStart + startSegment) + noiseSpeckle_dB) + (attenuationSec * teSec * sparseSearch * 
                                    2);
                                limitSearchCond1 = Math.Max(limitSearchCond1, slopeOfEventBasedThreshold);

                                double maxSegmentValue2 = DspTools.Max(segmentSamples, n + nptsStart, n + nptsStart + 
                                    sparseSearch);
                                double minSegmentValue2 = DspTools.Min(segmentSamples, n + nptsStart, n + nptsStart + 
                                    sparseSearch);
                                if (Math.Abs(minSegmentValue - minSegmentValue2) < limitSearchCond1 && (maxSegmentValue2 - 
                                    minSegmentValue2) < limitSearchCond1)
                                {
                                    pws_fin_tmp = n;
                                    foundFlatLevel = true;
                                    break;
                                }
                            }

                            if (foundFlatLevel)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            
            // The second pass uses a quarter Fresnel (at least 1), capped at nptsDiff and raised
            // to the dead zone. The window is the first Fresnel after A.
            offsetSearch = Math.Max(1, nptsFresnel / 4);
            offsetSearch = Math.Min(this.nptsDiff, offsetSearch);
            offsetSearch = Math.Max(offsetSearch, nbSamplesDeadzone);
            int pwsLimitEnd = Math.Min(nptsFresnel, nptsData - physicalEvent.CursorAIndex);
            double maxSegmentValueSxH = DspTools.Max(segmentSamples, physicalEvent.CursorAIndex + nptsStart, 
                physicalEvent.CursorAIndex + nptsStart + pwsLimitEnd);

            int endIndex = windowLimit;
            int indexToUse = Math.Min(pws_fin_tmp, windowLimit);
            double noiseTolerace = traceLayerForAnalysis.GetNoiseLevelAtIndex(indexToUse + nptsStart + startSegment) + noiseSpeckle_dB;
            double fixedAttenuationBetweenDiff = this.attenuationSec * this.teSec * offsetSearch * 2;
            double diffBetweenWSInLinearUnit;
            if (maxSegmentValueSxH < saturationValue)
            {
                // Unsaturated peaks: the end is where the drop over the offset is within
                // attenuation plus noise and the slope-removed spread is under eight noise levels.
                // It also ends when the level falls under the OTDR noise or rises by more than ten
                // times the attenuation.
                for (pws_fin_tmp = indexToUse; pws_fin_tmp < windowLimit - offsetSearch; pws_fin_tmp++)
                {
                    double filterValue1 = this.filterdB[pws_fin_tmp];
                    double filterValue2 = this.filterdB[pws_fin_tmp + offsetSearch];
                    diffBetweenWSInLinearUnit = filterValue1 - filterValue2;
                    noiseTolerace = traceLayerForAnalysis.GetNoiseLevelAtIndex(indexToUse + nptsStart + startSegment) + noiseSpeckle_dB;
                    if (diffBetweenWSInLinearUnit < fixedAttenuationBetweenDiff + noiseTolerace)
                    {
                        double maxSlopeRemoveValue = DspTools.MaxSlopeRemoved(this.filterdB, pws_fin_tmp, pws_fin_tmp + 
                            offsetSearch, (float)(-attenuationSec * teSec));
                        double minSlopeRemoveValue = DspTools.MinSlopeRemoved(this.filterdB, pws_fin_tmp, pws_fin_tmp + 
                            offsetSearch, (float)(-attenuationSec * teSec));
                        if (maxSlopeRemoveValue - minSlopeRemoveValue < 8 * noiseTolerace)
                        {
                            endIndex = pws_fin_tmp;
                            break;
                        }
                    }
                    if (filterValue1 < noiseSpeckleUnifiedLimit || (diffBetweenWSInLinearUnit < 0 && Math.Abs(diffBetweenWSInLinearUnit) > 
                        10 * fixedAttenuationBetweenDiff))
                    {
                        endIndex = pws_fin_tmp;
                        break;
                    }
                }
            }
            else
            {
                // Saturated peaks compare the means of three mean-filter windows, at the start,
                // half the offset and the full offset. The offset is at least 250 ns or half a
                // Fresnel.
                offsetSearch = Math.Max((int)(2.5e-07 / teSec), nptsFresnel / 2);
                // For Recoveries that are pretty fast do not go to far right from cursorB to find the end.
                int offsetEndSearch2 = offsetSearch / 2;
                int endAnalysis = segmentSamples.Length - nptsStart - offsetSearch - meanFilterSize;
                fixedAttenuationBetweenDiff = attenuationSec * teSec * offsetSearch * 2;
                double deltaNoiseDiffMeanFactor = fixedAttenuationBetweenDiff + (noiseTolerace * 2) + 0.2; // +0.2 For 
                                                                                                           // recovery 5ns pulse 
                for (pws_fin_tmp = indexToUse; pws_fin_tmp < endAnalysis; pws_fin_tmp++)
                {
                    double diffWSMean = Ralsanex.Otdr.SignalProcessing.DspTools.Mean(segmentSamples, pws_fin_tmp + nptsStart, 
                        pws_fin_tmp + nptsStart + meanFilterSize);
                    double diffPreWSMean = Ralsanex.Otdr.SignalProcessing.DspTools.Mean(segmentSamples, pws_fin_tmp + nptsStart + 
                        offsetEndSearch2, pws_fin_tmp + nptsStart + offsetEndSearch2 + meanFilterSize);
                    double diffPostWSMean = Ralsanex.Otdr.SignalProcessing.DspTools.Mean(segmentSamples, pws_fin_tmp + nptsStart + 
                        offsetSearch, pws_fin_tmp + nptsStart + offsetSearch + meanFilterSize);

                    // Trying to catch shoulders that start right away at cursor B
                    diffBetweenWSInLinearUnit = diffWSMean - diffPostWSMean;
                    double diffPreWS = diffWSMean - diffPreWSMean;
                    double diffPreWSPostWS = diffPreWSMean - diffPostWSMean;

                    // A falling later pair with a flat first pair, or a first pair under a quarter
                    // of the later one, catches a shoulder that starts at the end. Otherwise the
                    // end comes when the level stops falling or reaches the noise.
                    if (diffPreWSPostWS > deltaNoiseDiffMeanFactor)
                    {
                        // Continue search as there is an increasing diff over the defined window
                        if (diffPreWS < fixedAttenuationBetweenDiff + noiseTolerace)
                        {
                            endIndex = pws_fin_tmp;
                            break;
                        }
                        else if (diffPreWS < diffPreWSPostWS / 4)
                        {
                            endIndex = pws_fin_tmp;
                            break;
                        }
                    }
                    if (diffBetweenWSInLinearUnit < fixedAttenuationBetweenDiff + noiseTolerace)
                    {
                        endIndex = pws_fin_tmp;
                        break;
                    }
                    if (diffWSMean < noiseSpeckleUnifiedLimit)
                    {
                        endIndex = pws_fin_tmp;
                        break;
                    }
                }
            }

            // If no condition fired, the end stays at the window limit.
            return endIndex;

        }

        /// <summary>
        /// Fixes the cursor B position so that it does not overlap with the signal tailing.
        /// </summary>
        private void FixCursorBWithTailing(PhysicalEvent physicalEvent)
        {
            int rangeStartIdxInSampling = this.traceLayerForAnalysis.AcquisitionData.ConvertTraceTimeToSampleIndex(
                this.traceLayerForAnalysis.AcquisitionData.RangeStart);
            int index = physicalEvent.CursorBIndex;
            // Cursor B moves forward while the summed signal stays at or under the tailing error
            // plus the linear noise, 10^(noise/5). It stops at the first sample where the signal
            // exceeds that sum.
            while (index + this.nptsStart + rangeStartIdxInSampling < 
                this.traceLayerForAnalysis.AcquisitionData.SummedSamples.Length)
            {
                int indexStartIdx = Math.Min(index + this.startSegment, 
                    this.traceLayerForAnalysis.AcquisitionData.SummedSamples.Length - 1);
                if (this.traceLayerForAnalysis.AcquisitionData.SummedSamples[index + nptsStart + rangeStartIdxInSampling] > 
                    this.traceLayerForAnalysis.TailingError[index + nptsStart + rangeStartIdxInSampling] + Math.Pow(10.0, 
                    (this.traceLayerForAnalysis.GetNoiseLevelAtIndex(indexStartIdx) / 5.0)))
                {
                    break;
                }
                physicalEvent.CursorBIndex += 1;
                index += 1;
            }
            // The result never passes the last segment sample.
            physicalEvent.CursorBIndex = Math.Min(physicalEvent.CursorBIndex, this.segmentSamples.Length - 1);
        }

        /// <summary>
        /// Determines the start location of the laser pulse.
        /// </summary>
        /// <param name="physicalEventsList">Table of detected events</param>
        /// <param name="filteredDiff">Filtered diff data</param>
        /// <param name="threshold">Table of threshold</param>
        /// <param name="segmentStartIdx">Start of segment in trace in point</param>
        internal void CaracteriseLaunch(Ralsanex.Otdr.PhysicalEventCollection physicalEventsList, float[] filteredDiff, 
            float[] threshold, int segmentStartIdx)
        {
            // If the table already begins with a saturated event, the launch was characterised
            // earlier and nothing is added.
            if (physicalEventsList.Count > 0 && (physicalEventsList[0].Status & EventStatus.Saturated) == EventStatus.Saturated)
            {
                return;
            }

            // create event
            PhysicalEvent physicalEvent = new PhysicalEvent();
            EventParamsForAnalysis eventParams = new EventParamsForAnalysis();
            physicalEvent.Tag = eventParams;

            physicalEvent.Type = EventType.Reflection;
            // The launch is marked Saturated, which sends ApproximateEndReflectance into its
            // saturated branch.
            physicalEvent.Status = EventStatus.Saturated;

            // set cursor A at the of the pulse width length
            physicalEvent.CursorAIndex = traceLayerForAnalysis.AnalysisStartPosition;
            eventParams.FilterDetectSize = this.meanFilterSize + this.nptsRiseTime;

            // With an internal fibre the launch has zero width. Otherwise its end is approximated
            // and adjusted.
            if (this.traceLayerForAnalysis.WorkWithInternalFiber)
            {
                physicalEvent.CursorBIndex = physicalEvent.CursorAIndex;
            }
            else
            {
                this.ApproximatePositionReflectance(physicalEvent.CursorAIndex, physicalEvent);
                this.AdjustReflectanceEnd(physicalEvent, segmentStartIdx);

                //approximationposition send back  nptssrart+cursorStart, compensate here the end of cursorB to get the same ref all along fileredthe function
                //or add # like begindetection or like adjustends
                physicalEvent.CursorBIndex += nptsStart;

                physicalEvent.CursorAIndex = traceLayerForAnalysis.AnalysisStartPosition;
                int lengthPws = Math.Max(0, physicalEvent.CursorBIndex - physicalEvent.CursorAIndex);
                int indexMax = DspTools.MaxIndex(this.segmentSamples, physicalEvent.CursorAIndex, physicalEvent.CursorAIndex + 
                    lengthPws);

                eventParams.PositionMax = indexMax;
                eventParams.AmplitudeMaxFromFloor = this.segmentSamples[indexMax] - this.filterdB[physicalEvent.CursorBIndex];
            }

            // adjust limit of analysis if event start after limit of analysis
            if (traceLayerForAnalysis.EndAnalysisPosition < physicalEvent.CursorBIndex)
            {
                // The analysis end is pushed out so it never lies before the launch event's end.
                // This changes the shared layer.
                traceLayerForAnalysis.EndAnalysisPosition = physicalEvent.CursorBIndex;
            }

            physicalEventsList.Add(physicalEvent);
        }

        #region Private Methods

        /// <summary>
        /// Adjust the noise level using end level of last gainer.
        /// </summary>
        /// <param name="previousNoise">Previous noise</param>
        /// <param name="currentNoise">Current noise</param>
        /// <param name="lastSectionStartIdx">Last symptote index</param>
        /// <param name="lastSectionEndIdx">End of last position attained</param>
        /// <param name="currentSectionStartIdx">Current symptote index</param>
        /// <param name="currentSectionEndIdx">Current end of position attained</param>
        /// <param name="shortSection">Short section flag</param>
        /// <returns>Computed noise</returns>
        internal float AdjustNoiseLevel(float previousNoise, float currentNoise, int lastSectionStartIdx, int lastSectionEndIdx, 
            int currentSectionStartIdx, int currentSectionEndIdx, bool shortSection)
        {

            float noiseValue = currentNoise;

            // Without a previous section, the current noise is returned unchanged.
            if (lastSectionEndIdx > lastSectionStartIdx)
            {
                float[] data = this.segmentSamples;

                double attPointToPoint = this.traceLayerForAnalysis.AttenuationPerPoint;
                double meanGainer1 = 0.0;
                // The previous section's mean is corrected back to its end point, and the current
                // one forward to its start, by the per-point attenuation. The two levels are then
                // compared at the boundary.
                for (int idx = lastSectionStartIdx; idx <= lastSectionEndIdx; idx++)
                {
                    meanGainer1 += data[idx] - ((lastSectionEndIdx - idx) * attPointToPoint);
                }
                meanGainer1 /= lastSectionEndIdx - lastSectionStartIdx + 1;

                double meanGainer2 = 0.0;
                for (int idx = currentSectionStartIdx; idx <= currentSectionEndIdx; idx++)
                {
                    meanGainer2 += data[idx] + ((idx - currentSectionStartIdx) * attPointToPoint);
                }
                meanGainer2 /= currentSectionEndIdx - currentSectionStartIdx + 1;

                double metricInDb = 3.0;

                // Levels within 3 dB are treated as the same stretch of fibre. A rising noise, or
                // a short section whose previous noise is more than twice the current, gets the
                // midpoint. Previous 4 and current 6 give 5.
                if (Math.Abs(meanGainer1 - meanGainer2) <= metricInDb)
                {
                    if (currentNoise > previousNoise || shortSection && previousNoise / currentNoise > 2.0f)
                    {
                        float deltaNoiseFactor = (currentNoise - previousNoise) / 2.0f;
                        noiseValue = previousNoise + deltaNoiseFactor;
                    }
                }
            }

            return noiseValue;
        }

        /// <summary>
        /// Adjust splice position.
        /// </summary>
        /// <param name="physicalEvent">Event to verify</param>
        /// <param name="meanFilterSize">Size of mean filter</param>
        /// <param name="minNextIdx">Next minimum index</param>
        /// <param name="speckleDb">Speckle noise in decibel</param>
        internal void AdjustSplicePosition(PhysicalEvent physicalEvent, int meanFilterSize, int minNextIdx, double speckleDb)
        {
            int cursorAIndex = physicalEvent.CursorAIndex;

            // look for index for max of slope difference + assert constant slope
            int impulseLength = this.traceLayerForAnalysis.GetNbrSamplesInpulse(this.traceLayerForAnalysis.AcquisitionData);
            // The short span is a fifth of the pulse, at least 2 samples. The knee search runs
            // from one pulse before A to half a Fresnel past it, and stays far enough from the
            // segment end.
            int halfPulseLength = Math.Max(2, (int)(Math.Ceiling(impulseLength / 5.0)));
            int indexFirst = Math.Max(0, physicalEvent.CursorAIndex - impulseLength);
            int indexLast = Math.Min(segmentSamples.Length - (halfPulseLength + impulseLength),
                cursorAIndex + (int)Math.Round((double)nptsFresnel / 2.0) - halfPulseLength);

            int maximizationIndex = indexFirst;
            double fixedAttenuationBetweenPointsHalfPW = attenuationSec * teSec * halfPulseLength;
            double fixedAttenuationBetweenPoints = attenuationSec * teSec * impulseLength;
            double maximumOfSlopeDifference = double.MinValue;

            for (int i = indexFirst; i < indexLast; i++)
            {
                // The search stops at any sample below the OTDR noise level, since slopes there
                // are not reliable.
                if (segmentSamples[i] < this.traceLayerForAnalysis.RmsNoiseDbOtdr ||
                    segmentSamples[i + halfPulseLength] < this.traceLayerForAnalysis.RmsNoiseDbOtdr ||
                    segmentSamples[i + halfPulseLength + impulseLength] < this.traceLayerForAnalysis.RmsNoiseDbOtdr)
                {
                    break;
                }
                double slopeIHalfPW = this.segmentSamples[i] - this.segmentSamples[i + halfPulseLength] + fixedAttenuationBetweenPointsHalfPW;
                double slopeIPW = this.segmentSamples[i + halfPulseLength] - this.segmentSamples[i + halfPulseLength + impulseLength] + 
                    fixedAttenuationBetweenPoints;
                // Same angle test as ApproximateBeginSplice, but with half-pulse and pulse spans
                // on the raw samples. The best knee lies at i + half span.
                if (slopeIPW > 0.0 && Math.Abs(slopeIHalfPW) < Math.Abs(slopeIPW) && slopeIHalfPW != 0.0)
                {
                    //Using atan2 to optimize the calculation. By combining tan and Atan into one function atan2 we optimize the result
                    double angleSlopeIHalfPW = Math.Atan2(Math.Abs(slopeIHalfPW), halfPulseLength) * 180.0 / Math.PI;
                    double angleSlopeIPW = Math.Atan2(slopeIPW, impulseLength) * 180.0 / Math.PI;
                    double angleSlope = 0.0;
                    if (slopeIHalfPW > 0.0)
                    {
                        angleSlope = angleSlopeIPW - angleSlopeIHalfPW;
                    }
                    else
                    {
                        angleSlope = angleSlopeIPW + angleSlopeIHalfPW;
                    }
                    if (angleSlope > maximumOfSlopeDifference)
                    {
                        maximumOfSlopeDifference = angleSlope;
                        maximizationIndex = i + halfPulseLength;
                    }
                }
            }

            // Only a knee before cursor B is used, and A can only move later: to the knee less
            // half the mean filter.
            if (maximizationIndex < physicalEvent.CursorBIndex)
            {
                // find index of begin (max of second derivate - max of reference derivate)
                physicalEvent.CursorAIndex = Math.Max(cursorAIndex, maximizationIndex - (int)Math.Round((double)meanFilterSize / 2));
            }

            // adjust position of min with sample rolloff
            double sigmaRolloff = 1.0 / (2 * Math.PI * this.traceLayerForAnalysis.AcquisitionData.Bandwidth);
            int nbrGausSamplingRolloff = Math.Max(1, (int)Math.Round(sigmaRolloff / this.traceLayerForAnalysis.AcquisitionData.DeltaT));
            int rollOffWsInSampling = 2 * nbrGausSamplingRolloff;

            // Walks A back while the sample one roll-off window earlier is higher by at least the
            // noise plus the window's attenuation. This catches a loss that starts earlier than
            // its filtered edge.
            for (int i = physicalEvent.CursorAIndex; i >= Math.Max(rollOffWsInSampling, minNextIdx); i--)
            {
                double dataWindow = this.segmentSamples[i - rollOffWsInSampling] - this.segmentSamples[i];
                // Extending by one att point to help the model look at the signal uprising soon enough after a large loss
                double windowSnr = this.traceLayerForAnalysis.GetNoiseLevelAtIndex(i + this.startSegment) + rollOffWsInSampling 
                    * this.traceLayerForAnalysis.AttenuationPerPoint;
                if (dataWindow < windowSnr)
                {
                    break;
                }
                physicalEvent.CursorAIndex = i;
            }
            double attBPerSampling = this.traceLayerForAnalysis.AttenuationPerPoint;
            double nonBDataWindow = this.segmentSamples[Math.Max(0, physicalEvent.CursorAIndex - 1)] - attBPerSampling;
            double nonBWindowSnrAndAttenuation = this.traceLayerForAnalysis.GetNoiseLevelAtIndex(
                Math.Max(0, physicalEvent.CursorAIndex - 1) + startSegment);
            double nonBEndWindow = this.segmentSamples[physicalEvent.CursorAIndex];

            //Loss Detection and APD Protection step that checks when an APD event is getting close to the event detected in OTDR. There is
            //a moment when the event starts overlapping and we are detecting a loss. This section will force the loss to start where the signal 
            //start to pass above an acceptance threshold.
            if ((nonBDataWindow - nonBWindowSnrAndAttenuation > nonBEndWindow))
            {
                bool prevEventIsLess = false;
                for (int indexCursorA = physicalEvent.CursorAIndex; indexCursorA >= minNextIdx + 1; indexCursorA--)
                {
                    double attBPerSamplingProcess = traceLayerForAnalysis.AttenuationPerPoint;
                    double dataWindowAtA = this.segmentSamples[indexCursorA - 1] - attBPerSamplingProcess;
                    double noiseAndAttenuationOnFullWSAtA = this.traceLayerForAnalysis.GetNoiseLevelAtIndex(indexCursorA + startSegment);
                    double endWindowAtA = this.segmentSamples[indexCursorA];

                    // The walk first looks for a small step. After that, it stops where the
                    // previous sample plus attenuation and noise exceeds the current one, or where
                    // the previous sample is APD-protected.
                    if (!prevEventIsLess)
                    {
                        //condition on the a sample improve the loss detection performance.
                        bool isDataWindowSmallByNoiseRMS = dataWindowAtA < noiseAndAttenuationOnFullWSAtA + endWindowAtA;
                        if (isDataWindowSmallByNoiseRMS)
                        {
                            prevEventIsLess = true;
                        }
                    }

                    if (prevEventIsLess)
                    {
                        bool hasReacheApdThreshold = this.segmentSamples[indexCursorA - 1] + attBPerSampling + 
                            this.traceLayerForAnalysis.GetNoiseLevelAtIndex(indexCursorA + startSegment) > 
                            this.segmentSamples[indexCursorA];
                        bool isValueProtectedByAPD = this.traceLayerForAnalysis.ApdProtection[indexCursorA - 1];

                        if (hasReacheApdThreshold || isValueProtectedByAPD)
                        {
                            physicalEvent.CursorAIndex = indexCursorA;
                            break;
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Adjust gainer position.
        /// </summary>
        /// <param name="physicalEvent">Event to verify</param>
        /// <param name="meanFilterSize">Size of mean filter</param>
        /// <param name="minNextIdx">Next minimum index</param>
        internal void AdjustGainerPosition(PhysicalEvent physicalEvent, int meanFilterSize, int minNextIdx)
        {
            float[] SignalSamples = this.segmentSamples;

            int cursorAIndex = physicalEvent.CursorAIndex;
            double gainerBeforeLoss = double.MinValue;
            int BLocalEndGainer = physicalEvent.CursorAIndex;
            // Half a Fresnel after A, the highest sample marks the end of the gain.
            int nbPointsSearch = (int)Math.Floor(0.5 * nptsFresnel);
            int iterations = Math.Min(this.segmentSamples.Length - 1, cursorAIndex + nbPointsSearch);
            for (int indexGainer = cursorAIndex; indexGainer <= iterations; indexGainer++)
            {
                if (SignalSamples[indexGainer] > gainerBeforeLoss)
                {
                    gainerBeforeLoss = SignalSamples[indexGainer];
                    BLocalEndGainer = indexGainer;
                }
            }

            double attPointToPoint = this.traceLayerForAnalysis.AttenuationPerPoint * nbPointsSearch;
            int firstLowValue = cursorAIndex;
            // Walks back from that peak to where the rise over half a Fresnel, corrected for
            // attenuation, is under the noise. This is where the gain starts.
            for (int indexData = BLocalEndGainer; indexData > minNextIdx - nbPointsSearch; indexData--)
            {
                if (indexData - nbPointsSearch >= 0)
                {
                    if (SignalSamples[indexData] - SignalSamples[indexData - nbPointsSearch] + attPointToPoint <
                        this.traceLayerForAnalysis.GetNoiseLevelAtIndex(indexData + this.startSegment))
                    {
                        firstLowValue = indexData;
                        break;
                    }
                }
            }

            double minInWindow = double.MaxValue;
            // Between that start and the peak, the lowest attenuation-corrected sample becomes
            // cursor A. The correction counts from the latest minimum found.
            for (int indexDataAfterMinSearch = firstLowValue; indexDataAfterMinSearch < BLocalEndGainer; indexDataAfterMinSearch++)
            {
                if (SignalSamples[indexDataAfterMinSearch] + (this.traceLayerForAnalysis.AttenuationPerPoint * 
                    (indexDataAfterMinSearch - firstLowValue)) < minInWindow)
                {
                    minInWindow = SignalSamples[indexDataAfterMinSearch];
                    firstLowValue = indexDataAfterMinSearch;

                }
            }

            physicalEvent.CursorAIndex = firstLowValue;
        }

        /// <summary>
        /// Adjust reflectance position.
        /// </summary>
        /// <param name="physicalEvent">Event to verify</param>
        /// <param name="minNextIndex">Next minimum index</param>
        /// <param name="adcPatchError">ADC patch error</param>
        /// <param name="speckleDb">Speckle noise in decibel</param>
        internal void AdjustReflectancePosition(PhysicalEvent physicalEvent, int minNextIndex, float[] adcPatchError, double speckleDb)
        {
            float[] SignalSamples = this.segmentSamples;

            int cursorAIndex = physicalEvent.CursorAIndex;
            double multiAValueToDetermineANoise = 10.0;
            Ralsanex.Otdr.SignalProcessing.Lsa lsaCompute = new Ralsanex.Otdr.SignalProcessing.Lsa();
            // The least-squares rms error over the stretch before A tells whether that stretch is
            // a clean fibre slope.
            lsaCompute.Fit(minNextIndex, cursorAIndex, SignalSamples);
            lsaCompute.Errors(minNextIndex, cursorAIndex, SignalSamples);
            double rmsError = lsaCompute.RmsError;

            double previousDataPoints = double.MinValue;

            // find max of a potential transition fiber
            int indexOfDataPreviousPoint = physicalEvent.CursorAIndex;
            int offsetOfFresnel = (int)Math.Floor(0.5 * this.nptsFresnel);

            // Recovering the cursorAIndex as it will be overwritted in case the noise of A is greater than the noise before the
            // gainer.
            double noiseLevelEdgeOfEvent = SignalSamples[cursorAIndex] + Math.Max(0.5, 4 * this.traceLayerForAnalysis.GetNoiseLevelAtIndex(
                cursorAIndex + startSegment));
            if (SignalSamples[cursorAIndex] < this.traceLayerForAnalysis.RmsNoiseDbOtdr)
            {
                noiseLevelEdgeOfEvent = this.traceLayerForAnalysis.RmsNoiseDbOtdr + 4.0;
            }
            int cursorBIndex = physicalEvent.CursorBIndex;
            double normalizationFactor = this.traceLayerForAnalysis.AcquisitionData.NormalizationFactor;

            // Finds the peak between A and B. The walk stops at the first sample above the edge
            // level whose linear power exceeds twice ten times the ADC patch error.
            for (int i = cursorAIndex; i <= cursorBIndex; i++)
            {
                if (SignalSamples[i] > previousDataPoints)
                {
                    previousDataPoints = SignalSamples[i];
                    indexOfDataPreviousPoint = i;
                }

                if (SignalSamples[i] > noiseLevelEdgeOfEvent && Math.Pow(10.0, SignalSamples[i] / 5) / normalizationFactor > 
                    2.0 * multiAValueToDetermineANoise * adcPatchError[i])
                {
                    previousDataPoints = SignalSamples[i];
                    indexOfDataPreviousPoint = i;
                    break;
                }
            }

            // A clean slope, a level 2.5 dB over the noise, or a level under ten times the ADC
            // error leads to the refined back-search. Otherwise A goes to the last sample below
            // the noise before the peak.
            if (rmsError < 0.700000 || SignalSamples[cursorAIndex] > this.traceLayerForAnalysis.RmsNoiseDbOtdr + 2.5 || 
                SignalSamples[cursorAIndex] < multiAValueToDetermineANoise * adcPatchError[cursorAIndex])
            {
                int finalCursorAPosition = cursorAIndex;

                // if the max index is just at the extremities of the gainer (because of the rise time) use a small window 
                //to calculate the slope between Max Index and Max Index - window_size.  
                if (indexOfDataPreviousPoint - minNextIndex <= 2 * offsetOfFresnel)
                {
                    double sigmaRollOff = 1.0 / (2.0 * Math.PI * this.traceLayerForAnalysis.AcquisitionData.Bandwidth);
                    int rollOffWsInSampling = Math.Max(1, (int)Math.Round(4.0 * sigmaRollOff / 
                        this.traceLayerForAnalysis.AcquisitionData.DeltaT));
                    offsetOfFresnel = rollOffWsInSampling;
                }
                // Walking back from the peak, A settles where the level is under the edge with a
                // small rise. It also settles where the linear power falls under ten times the ADC
                // error, and then a local minimum before the peak is preferred.
                for (int j = indexOfDataPreviousPoint; j > minNextIndex + offsetOfFresnel; j--)
                {
                    double windowDifference = SignalSamples[j] - SignalSamples[j - offsetOfFresnel];
                    double speckleContribution = 2.0 * this.traceLayerForAnalysis.GetNoiseLevelAtIndex(j + this.startSegment) + speckleDb + 
                        offsetOfFresnel * this.traceLayerForAnalysis.AttenuationPerPoint;
                    double dataSamplesInLinear = Math.Pow(10.0, SignalSamples[j] / 5) / normalizationFactor;
                    double multiplierToCursorBindex = multiAValueToDetermineANoise * adcPatchError[j];
                    if (SignalSamples[j] < noiseLevelEdgeOfEvent && windowDifference < speckleContribution)
                    {
                        finalCursorAPosition = j;
                        break;
                    }
                    else if (dataSamplesInLinear < multiplierToCursorBindex)
                    {
                        finalCursorAPosition = j;
                        for (int k = indexOfDataPreviousPoint - 1; k > minNextIndex; k--)
                        {
                            if (SignalSamples[k - 1] > SignalSamples[k] || SignalSamples[k] < this.traceLayerForAnalysis.RmsNoiseDbOtdr && 
                                SignalSamples[k - 1] == SignalSamples[k])
                            {
                                finalCursorAPosition = k;
                                break;
                            }
                        }
                        break;
                    }
                }
                //If indexOfminvalue is at the end of the event, there is a problem
                double currentMinValue = double.MaxValue;
                // If A ended on the peak near the lower limit, it takes the lowest sample between
                // the limit and the peak.
                if (finalCursorAPosition == indexOfDataPreviousPoint && indexOfDataPreviousPoint <= minNextIndex + (int)Math.Floor(0.5 * 
                    nptsFresnel))
                {
                    for (int k = minNextIndex; k <= indexOfDataPreviousPoint; k++)
                    {
                        if (SignalSamples[k] < currentMinValue)
                        {
                            finalCursorAPosition = k;
                            currentMinValue = SignalSamples[k];
                        }
                    }
                }
                currentMinValue = double.MaxValue;
                noiseLevelEdgeOfEvent = SignalSamples[finalCursorAPosition] + 4 * this.traceLayerForAnalysis.GetNoiseLevelAtIndex(
                    finalCursorAPosition + this.startSegment);
                // Moves forward to the lowest sample before the peak. It stops once a sample
                // clears both the new edge level and the ADC error.
                for (int k = finalCursorAPosition; k < indexOfDataPreviousPoint; k++)
                {
                    if (SignalSamples[k] < currentMinValue)
                    {
                        currentMinValue = SignalSamples[k];
                        finalCursorAPosition = k;
                    }
                    if (SignalSamples[k] > noiseLevelEdgeOfEvent && Math.Pow(10.0, SignalSamples[k] / 5) / normalizationFactor > 
                        multiAValueToDetermineANoise * adcPatchError[k])
                    {
                        break;
                    }
                }

                // If A did not move, a drop of more than half the event depth plus noise, within
                // half a Fresnel before A, pulls A back to that minimum. The final assignment
                // below still wins when the result lies before the peak.
                if (physicalEvent.CursorAIndex == finalCursorAPosition)
                {
                    int indexOfPreviousMin = Math.Max(0, finalCursorAPosition - offsetOfFresnel);
                    if (SignalSamples[indexOfPreviousMin] > SignalSamples[finalCursorAPosition] || finalCursorAPosition - minNextIndex <= 
                        this.traceLayerForAnalysis.GetNbrSamplesInpulse(this.traceLayerForAnalysis.AcquisitionData))
                    {
                        int indexOfMin = DspTools.MinIndex(SignalSamples, indexOfPreviousMin, finalCursorAPosition);
                        double minSegmentValue = DspTools.Min(this.segmentSamples, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex);
                        if (this.segmentSamples[physicalEvent.CursorAIndex] - SignalSamples[indexOfMin] > 0.0)
                        {
                            if (this.segmentSamples[physicalEvent.CursorAIndex] - SignalSamples[indexOfMin] > 
                                .5 * Math.Abs(this.segmentSamples[physicalEvent.CursorAIndex] - minSegmentValue) +
                                this.traceLayerForAnalysis.GetNoiseLevelAtIndex(physicalEvent.CursorBIndex + this.startSegment))
                            {
                                physicalEvent.CursorAIndex = indexOfMin;
                            }
                        }
                    }
                }
                if (finalCursorAPosition < indexOfDataPreviousPoint)
                {
                    physicalEvent.CursorAIndex = finalCursorAPosition;
                    return;
                }

            }
            else
            {
                for (int j = indexOfDataPreviousPoint; j >= cursorAIndex; j--)
                {
                    if (SignalSamples[j] < this.traceLayerForAnalysis.RmsNoiseDbOtdr)
                    {
                        physicalEvent.CursorAIndex = j;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Adjust end of reflectance event
        /// </summary>
        /// <param name="physicalEvent">Event to verify</param>
        /// <param name="segmentStartIdx">Segment start in trace in point</param>
        internal void AdjustReflectanceEnd(PhysicalEvent physicalEvent, int segmentStartIdx)
        {
            float[] SignalSamples = this.segmentSamples;

            // The flatness window is half a Fresnel. Attenuation across it is added to the allowed
            // change.
            int nbPointsSearch = (int)Math.Floor(0.5 * nptsFresnel);
            double attPointToPoint = this.traceLayerForAnalysis.AttenuationPerPoint * nbPointsSearch;

            // search for cursor b
            int cursorBBetweenAdjust = physicalEvent.CursorBIndex;
            double previousBValue = SignalSamples[cursorBBetweenAdjust] + 6 * this.traceLayerForAnalysis.GetNoiseLevelAtIndex(cursorBBetweenAdjust + 
                this.startSegment);
            double nextMinFromCursorB = double.MaxValue;
            double cursorBPulseWidth = 0;
            double minLevel = double.MaxValue;
            // Short-link demerge mode tolerates at least 0.1 dB of change. It starts one Fresnel
            // after A, and treats A's level as the floor the end must reach.
            if (traceLayerForAnalysis.ShortLinkDemergeReflectance)
            {
                cursorBPulseWidth = 0.1;
                cursorBBetweenAdjust = Math.Min(physicalEvent.CursorAIndex + nptsFresnel, physicalEvent.CursorBIndex);
                minLevel = SignalSamples[physicalEvent.CursorAIndex];
            }
            // Only a cursor B more than 3 dB above the OTDR noise is refined. A B on the noise
            // floor is placed at the first sample under the noise after the peak.
            if (SignalSamples[cursorBBetweenAdjust] > this.traceLayerForAnalysis.RmsNoiseDbOtdr + 3.0)
            {
                for (int cursorBSlopeIdx = cursorBBetweenAdjust; cursorBSlopeIdx < SignalSamples.Length - nbPointsSearch; 
                    cursorBSlopeIdx++)
                {
                    // A flat window at or after B, or one below A's level, becomes the new end. In
                    // short-link mode, a flat window above A's level keeps the original B.
                    if (Math.Abs(SignalSamples[cursorBSlopeIdx] - SignalSamples[cursorBSlopeIdx + nbPointsSearch]) < 
                        Math.Max(cursorBPulseWidth, 2.0 * 
                        this.traceLayerForAnalysis.GetNoiseLevelAtIndex(cursorBSlopeIdx + this.startSegment) + attPointToPoint))
                    {
                        if (cursorBSlopeIdx >= physicalEvent.CursorBIndex || SignalSamples[cursorBSlopeIdx] < minLevel) //with a short link event, 
                            // there might be a low point before CursorBIndex
                        {
                            if (traceLayerForAnalysis.ShortLinkDemergeReflectance && SignalSamples[cursorBSlopeIdx] > minLevel)
                            {
                                cursorBBetweenAdjust = physicalEvent.CursorBIndex;
                                break;
                            }
                            else
                            {
                                cursorBBetweenAdjust = cursorBSlopeIdx;
                                break;
                            }

                        }
                    }

                    // A renewed rise above B's level plus six noise levels, past B and over the
                    // running minimum, ends the search. In short-link mode it does so only when
                    // the running minimum is well under A's level.
                    if (SignalSamples[cursorBSlopeIdx] > previousBValue && SignalSamples[cursorBSlopeIdx] > nextMinFromCursorB && 
                        cursorBSlopeIdx > physicalEvent.CursorBIndex)
                    {
                        if (traceLayerForAnalysis.ShortLinkDemergeReflectance)
                        {
                            //cannot mistake low level data as a recovery slope for short link event
                            //Condition for fast CWDM Demerge for reflectance.  When reflectance are around pretty high losses the 
                            // recovery slopes are near noise
                            // floor.  Therefore most recovery slopes where mistked for detection values 
                            if (nextMinFromCursorB + 2.0 * 
                                this.traceLayerForAnalysis.GetNoiseLevelAtIndex(cursorBSlopeIdx + this.startSegment) < minLevel)
                            {
                                if (cursorBBetweenAdjust < physicalEvent.CursorBIndex)
                                {
                                    cursorBBetweenAdjust = physicalEvent.CursorBIndex;
                                }
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }

                    }

                    if (SignalSamples[cursorBSlopeIdx] < nextMinFromCursorB)
                    {
                        nextMinFromCursorB = SignalSamples[cursorBSlopeIdx];
                    }
                }

                // make sure that last point of the event if not below noise floor
                if (cursorBBetweenAdjust > this.traceLayerForAnalysis.EndAnalysisPosition)
                {
                    for (int i = cursorBBetweenAdjust; i < SignalSamples.Length; i++)
                    {
                        if (SignalSamples[i] < this.traceLayerForAnalysis.RmsNoiseDbOtdr + 3)
                        {
                            cursorBBetweenAdjust = i;
                            break;
                        }
                    }
                }

                // physical event adjust
                physicalEvent.CursorBIndex = cursorBBetweenAdjust;
                
                return;
            }
            else
            {
                // if cursor b is on the noise floor, find a point for the last low level point reached in the saturation region of the 
                // acquisition region.  This does not take into account noise speckle.
                EventParamsForAnalysis eventParams = (EventParamsForAnalysis)physicalEvent.Tag;
                int startSearchPosition = eventParams.PositionMax;
                for (int i = startSearchPosition; i <= physicalEvent.CursorBIndex; i++)
                {
                    if (SignalSamples[i] < this.traceLayerForAnalysis.RmsNoiseDbOtdr)
                    {
                        physicalEvent.CursorBIndex = i;
                        return;
                    }
                }
            }            

        }

        /// <summary>
        /// Adjust end of splice event.
        /// </summary>
        /// <param name="physicalEvent">Event of which to adjust end</param>
        internal void AdjustSpliceEnd(PhysicalEvent physicalEvent)
        {
            float[] SignalSamples = this.segmentSamples;

            int nbPointsSearch = (int)Math.Floor(0.5 * nptsFresnel);
            double rollOffWsInSampling = this.traceLayerForAnalysis.AttenuationPerPoint * nbPointsSearch;

            // search for cursor b
            int bPrime = physicalEvent.CursorAIndex + this.traceLayerForAnalysis.GetNbrSamplesInpulse(
                this.traceLayerForAnalysis.AcquisitionData);
            int cursorBIndex = physicalEvent.CursorBIndex;
            int nbrSamplesInLINK_SEPARATION_TOL = this.traceLayerForAnalysis.GetNbrSamplesInpulse(this.traceLayerForAnalysis.AcquisitionData);
            // Only a B more than 3 dB above the OTDR noise is moved. It goes to the first sample
            // where the drop over half a Fresnel is under twice the noise plus attenuation.
            if (SignalSamples[cursorBIndex] > this.traceLayerForAnalysis.RmsNoiseDbOtdr + 3.0)
            {
                for (int i = bPrime + nbrSamplesInLINK_SEPARATION_TOL; i < cursorBIndex; i++)
                {
                    if (SignalSamples[i] - SignalSamples[Math.Min(SignalSamples.Length - 1, i + nbPointsSearch)] < 
                        (2.0 * this.traceLayerForAnalysis.GetNoiseLevelAtIndex(i + this.startSegment) + rollOffWsInSampling))
                    {
                        cursorBIndex = i;
                        break;
                    }
                }

                // physical event adjust          
                physicalEvent.CursorBIndex = cursorBIndex;
            }
        }

        /// <summary>
        /// Find sub reflectances in trace
        /// </summary>
        /// <param name="eventTable">Event table</param>
        internal void FindSubReflectance(PhysicalEventCollection eventTable)
        {
            // Uses the standard sensitivity.
            this.FindSubReflectance(eventTable, false);
        }

        /// <summary>
        /// Find sub reflectances in trace
        /// </summary>
        /// <param name="eventTable">Event table</param>
        /// <param name="increaseAggressiveness">Flag to increase agressivity</param>
        internal void FindSubReflectance(PhysicalEventCollection eventTable, bool increaseAggressiveness)
        {
            // find nbSamples for three time slope
            float[] SignalSamples = this.traceLayerForAnalysis.Samples;

            // The aggressive mode shortens the roll-off lag to 65 % and lowers the minimum step
            // from 0.2 dB to 0.12 dB.
            double sigmaRolloff = 1.0 / (Math.PI * 2.0 * this.traceLayerForAnalysis.AcquisitionData.Bandwidth);
            double minDistGausSamples = 0.2;
            if (increaseAggressiveness)
            {
                sigmaRolloff *= 0.65;
                minDistGausSamples = 0.12;

            }

            int nbrGausRollOff = Math.Max(1, (int)Math.Round(sigmaRolloff / this.traceLayerForAnalysis.AcquisitionData.DeltaT));
            double saturationValueLin = this.traceLayerForAnalysis.Trace.FresnelSaturationLevel;
            float[] segAdcPatchError = this.traceLayerForAnalysis.AdcPatchError;
            float normalizationFactor = (float)this.traceLayerForAnalysis.AcquisitionData.NormalizationFactor;
            float rmsNoise = (float)Math.Max(1.0, traceLayerForAnalysis.AcquisitionData.LowBandwidthFilteredRawDataRmsNoise * 
                normalizationFactor / 7.0);


            for (int eventIndx = 0; eventIndx < eventTable.Count; eventIndx++)
            {
                PhysicalEvent event_i = eventTable[eventIndx];

                // Resets cursor B of the layer event with the same index, from the next reflective
                // event and the recovery analysis, before the span is measured.
                TailingUpToNextReflEvent(eventIndx);

                int distBtwCursor = event_i.CursorBIndex - event_i.CursorAIndex;
                // Only reflections spanning at least 1.2 Fresnel widths are split into
                // sub-reflections.
                if (distBtwCursor >= 1.2 * nptsFresnel && event_i.Type == EventType.Reflection)
                {
                    int start = event_i.CursorAIndex;
                    int end = event_i.CursorBIndex;
                    int nbSeg = end - start + 1;

                    /// Test preliminaire

                    float[] dataModel = new float[nbSeg];

                    // Byte copy of full-trace samples from cursor A, with offsets and lengths
                    // scaled by 4 for float.
                    System.Buffer.BlockCopy(SignalSamples, start * 4, dataModel, 0, nbSeg * 4);

                    float[] filterDiff = new float[nbSeg];

                    CreateDiffDBOnSegment(nbrGausRollOff, dataModel, start, ref filterDiff);

                    // Compute the noise floor between setted points (cursorA, cursorB)
                    double noiseLevelFromCursorA = this.traceLayerForAnalysis.GetNoiseLevelAtIndex(start);
                    double thresholdTest = minDistGausSamples + 4 * noiseLevelFromCursorA;

                    int end1 = 0;

                    // Scans the dB difference. Saturated samples, samples within 6 dB of the rms
                    // noise, and samples under twelve times the ADC error floor are skipped first.
                    // Each skip loop also advances begin1.
                    for (int begin1 = 0; begin1 < filterDiff.Length; begin1++)
                    {
                        if (SignalSamples[start + begin1] >= saturationValueLin)
                        {
                            for (int l = begin1; l < filterDiff.Length; l++)
                            {
                                if (SignalSamples[start + l] < saturationValueLin)
                                    break;
                                else
                                    begin1++;

                            }
                        }
                        if (begin1 >= filterDiff.Length)
                        {
                            break;
                        }
                        // search begin 
                        if (SignalSamples[start + begin1] < noiseRMS_dB + 6.0)
                        {
                            for (int l = begin1; l < filterDiff.Length; l++)
                            {
                                if (SignalSamples[start + l] >= noiseRMS_dB + 6.0)
                                    break;
                                else
                                    begin1++;

                            }

                        }

                        if (begin1 >= filterDiff.Length)
                        {
                            break;
                        }
                        /// this enables a bit faster demerge
                        double gainFactor = 12.0;
                        if (SignalSamples[start + begin1] < 5.0 * Math.Log10(gainFactor *
                            Math.Max(segAdcPatchError[Math.Min(start + begin1 + nbrGausRollOff, segAdcPatchError.Length - 1)]
                            * normalizationFactor, rmsNoise)))
                        {

                            for (int l = begin1; l < filterDiff.Length; l++)
                            {
                                if (SignalSamples[start + l] >= 5.0 * Math.Log10(gainFactor *
                                    Math.Max(segAdcPatchError[Math.Min(start + begin1 + nbrGausRollOff, 
                                    segAdcPatchError.Length - 1)] * normalizationFactor, rmsNoise)))
                                    break;
                                else
                                    begin1++;
                            }
                        }

                        if (begin1 >= filterDiff.Length)
                        {
                            break;
                        }
                        noiseLevelFromCursorA = this.traceLayerForAnalysis.GetNoiseLevelAtIndex(start + begin1);
                        thresholdTest = minDistGausSamples + 4 * noiseLevelFromCursorA;

                        // A rise (negative difference) steeper than the minimum step plus four
                        // noise levels starts a sub-reflection.
                        if (-filterDiff[begin1] > thresholdTest)
                        {
                            // new subreflectance
                            SubEvent subEvent = new SubEvent();
                            subEvent.Type = EventType.Reflection;

                            subEvent.PositionIndex = start;

                            // The first sub-event starts at cursor A. Later ones start at the last
                            // non-negative difference before the rise.
                            if (event_i.SubEvents.Count > 0)
                            {
                                for (int i1 = begin1; i1 >= 0; i1--)
                                {
                                    if (filterDiff[i1] >= 0)
                                    {
                                        subEvent.PositionIndex = start + i1;
                                        break;
                                    }
                                }
                            }

                            bool foundBeginningOfEvent = false;
                            end1 = begin1;

                            // search end of sub reflectance
                            for (int i1 = begin1; i1 < filterDiff.Length; i1++)
                            {
                                if (filterDiff[i1] >= 0)
                                {
                                    foundBeginningOfEvent = true;
                                    end1 = i1;
                                }
                                if (foundBeginningOfEvent && -filterDiff[i1] > minDistGausSamples + 
                                    4 * traceLayerForAnalysis.GetNoiseLevelAtIndex(start + i1))
                                {
                                    begin1 = i1 - 1;
                                    break;
                                }

                                begin1++;
                            }

                            // The peak of the sub-event is the highest sample in its span. Its
                            // amplitude is taken against the lower of its start and the event
                            // start.
                            int imax = DspTools.MaxIndex(SignalSamples, subEvent.PositionIndex + 1, start + end1);
                            subEvent.PeakPositionIndex = imax;
                            subEvent.PeakPosition = traceLayerForAnalysis.Trace.ConvertSampleIndexToPosition(subEvent.PeakPositionIndex);
                            subEvent.Position = traceLayerForAnalysis.Trace.ConvertSampleIndexToPosition(subEvent.PositionIndex);

                            EventParamsForAnalysis eventParams = new EventParamsForAnalysis();
                            eventParams.PositionMax = imax;
                            eventParams.AmplitudeMaxFromFloor = SignalSamples[imax] - Math.Min(SignalSamples[subEvent.PositionIndex], 
                                SignalSamples[start]);
                            subEvent.Tag = eventParams;

                            event_i.SubEvents.Add(subEvent);
                        }
                    } // for

                    // A single sub-event adds nothing to the parent, so sub-events are kept only
                    // when there are at least two.
                    if (event_i.SubEvents.Count < 2)
                    {
                        event_i.SubEvents.Clear();
                    }

                }
            }
        }

        /// <summary>
        /// Set cursor B of an event from the cursor A of the next reflective event.
        /// </summary>
        /// <param name="idxEvent">index of event</param>
        private void TailingUpToNextReflEvent(int idxEvent)
        {
            // Initialize Cursor A of next event
            int CursorAOfNextReflEvent = traceLayerForAnalysis.Samples.Length;

            // find Cursor A of next Event
            for (int nextEvtIdx = idxEvent + 1; nextEvtIdx < traceLayerForAnalysis.PhysicalEvents.Count; nextEvtIdx++)
            {
                // Takes cursor A of the next reflective event in the layer list. Without one, the
                // limit is the sample count.
                if (traceLayerForAnalysis.PhysicalEvents[nextEvtIdx].Type == EventType.Reflection)
                {
                    // Get Cursor A of Next event from Physical Table
                    CursorAOfNextReflEvent = traceLayerForAnalysis.PhysicalEvents[nextEvtIdx].CursorAIndex;
                    break;
                }
            }

            // Cursor B becomes cursor A plus the distance the recovery analysis allows before that
            // next reflection.
            int maxClosestCursorB = RecoveryAnalysis.MinDistanceForCursorB(idxEvent, traceLayerForAnalysis, CursorAOfNextReflEvent);

            // Set Cursor B of Event as Cursor A + calculated distance
            traceLayerForAnalysis.PhysicalEvents[idxEvent].CursorBIndex = 
                traceLayerForAnalysis.PhysicalEvents[idxEvent].CursorAIndex + maxClosestCursorB;


        }

        #endregion
        #endregion
    }
}
